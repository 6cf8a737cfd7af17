using System;
using System.Security;
using NativeInfra;

namespace DraraRix
{
    /// <summary>
    /// Drives the external CSS product for the current Windows user. Here the product is the
    /// stand-in NativeInfra.CssProduct.
    /// </summary>
    class CssApi
    {
        public bool IsCSSPresent()
        {
            return CssProduct.Present;
        }

        public bool IsCSSLogon()
        {
            return CssProduct.Present && CssProduct.LogonEnabled;
        }

        /// <summary>
        /// Whether CSS enrollment is offered: CSS is present and the user is not enrolled in it
        /// yet. If so, fills in the window title, the heading, the text and the check box label
        /// that CSSDialog shows.
        /// </summary>
        public bool ShowCSSEnrollment(ref string title, ref string subtitle, ref string text, ref string checkbox)
        {
            if (!CssProduct.Present || CssProduct.IsEnrolled(CurrentUser))
                return false;

            title = App.GetString("CSSEnrollTitle");
            subtitle = App.GetString("CSSEnrollSubtitle");
            text = App.GetString("CSSEnrollText");
            checkbox = App.GetString("CSSEnrollCheckbox");
            return true;
        }

        /// <summary>
        /// Enrolls the current user in CSS with their Windows password.
        /// </summary>
        public void EnrollUserInCSS(SecureString password)
        {
            CssProduct.Enroll(CurrentUser, password);
        }

        /// <summary>
        /// Shows the help on CSS enrollment. Help.ShowHelp needs a Windows Forms control as parent.
        /// </summary>
        public void ShowCSSHelp()
        {
            System.Windows.Forms.Form f = new System.Windows.Forms.Form();
            f.CreateControl();

            System.Windows.Forms.Help.ShowHelp(f, HelpProvider.HelpNamespace, System.Windows.Forms.HelpNavigator.KeywordIndex, "CSS");
        }

        private static string CurrentUser
        {
            get { return Environment.UserDomainName + "\\" + Environment.UserName; }
        }
    }
}
