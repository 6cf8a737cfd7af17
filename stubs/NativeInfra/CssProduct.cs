// Stand-in for the external CSS product, which no machine here has. The program's CssApi drives
// it. It holds, in memory, whether CSS is present, whether its logon is on, and the users
// enrolled in it with the Windows password each one was enrolled with.
using System.Collections.Generic;
using System.Security;

namespace NativeInfra
{
    public static class CssProduct
    {
        /// <summary>
        /// Whether CSS is installed. The stand-in stands for an installed product.
        /// </summary>
        public static bool Present = true;

        /// <summary>
        /// Whether CSS does the Windows logon.
        /// </summary>
        public static bool LogonEnabled = false;

        /// <summary>
        /// Enrolled users by "DOMAIN\user", each with its own copy of the password.
        /// </summary>
        public static readonly Dictionary<string, SecureString> Users = new Dictionary<string, SecureString>();

        public static bool IsEnrolled(string user)
        {
            lock (Users)
            {
                return Users.ContainsKey(user);
            }
        }

        /// <summary>
        /// Enrolls the user, or enrolls them again with a new password. Refused when CSS is not
        /// present.
        /// </summary>
        public static void Enroll(string user, SecureString password)
        {
            if (!Present)
                throw new System.InvalidOperationException("CSS is not present.");

            lock (Users)
            {
                Users[user] = password.Copy();
            }
        }
    }
}
