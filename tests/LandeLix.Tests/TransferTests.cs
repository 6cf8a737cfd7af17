/*
 * Checks password-protected export and import of users, and OTP token import, listing and errors.
 * The user tests export, delete the users, check that a wrong password is refused, then import
 * with the right one and confirm that passwords and fingers come back. The OTP tests look up
 * modules by type from OtpListModules and pass import parameters as an ArrayList of OtpImportData
 * entries. RSA tests write SDTID token text to temp files, where the password line is the
 * uppercase hex SHA-256 of the password.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using LandeLix.Otp;
using NativeInfra;
using VtapiClr;
using Xunit;

namespace LandeLix.Tests
{
    public class TransferTests : ServiceTest
    {
        [Fact]
        public void ExportUserAndImportItAgain()
        {
            EnrollFinger(8, Swipe(8, 1)).SetWindowsPassword("pw");
            // A second EnrollUser() handle on the same user still exports the password and finger
            // set just before.
            byte[] data = Vtapi.EnrollUser().ExportUser("export");

            // The header that ImportExport.ImportUser reads.
            Assert.Equal(0x5B481310, BitConverter.ToInt32(data, 0));
            // Layout: the int at offset 0 is the checked constant, the int at 4 is the header
            // length in bytes, the int at 8 is the code page for Encoding.GetEncoding, and the
            // text starts at offset 12.
            int length = BitConverter.ToInt32(data, 4);
            string header = Encoding.GetEncoding(BitConverter.ToInt32(data, 8)).GetString(data, 12, length);
            // Local when the domain is empty or equals the machine name, ignoring case; then the
            // header is "User name", otherwise "User DOMAIN/name".
            bool local = Environment.UserDomainName.Length == 0 || string.Equals(Environment.UserDomainName, Environment.MachineName, StringComparison.OrdinalIgnoreCase);
            Assert.Equal("User " + (local ? Environment.UserName : Environment.UserDomainName + "/" + Environment.UserName), header);

            Vtapi.DeleteCurrentUser();
            // A wrong password throws WrongPassword and imports nothing, as the next assertion
            // shows.
            Assert.Equal(Errors.WrongPassword, ErrorCode(Assert.ThrowsAny<Exception>(() => Vtapi.ImportUser(data, "wrong", true))));
            Assert.False(Vtapi.isUserEnrolled);

            Vtapi.ImportUser(data, "export", true);
            Assert.True(Vtapi.isUserEnrolled);
            Assert.Equal("pw", Vtapi.VerifyUser("pw").GetWindowsPassword());
            // ListFingers returns an ArrayList of indexes, here only the 8 enrolled above.
            Assert.Equal(new ArrayList { 8 }, Vtapi.VerifyUser("pw").ListFingers());
        }

        [Fact]
        public void ExportAllUsersAndImportThemAgain()
        {
            EnrollFinger(0, Swipe(20));
            // A second user created directly in the service checks that ExportAll includes users
            // other than the current one.
            Service.Instance.CreateUser("other", "DOMAIN").Fingers[5] = Swipe(21);
            byte[] data = Vtapi.ExportAll("all", true, true, false);

            Vtapi.DeleteAllUsers(true);
            Assert.Equal(Errors.WrongPassword, ErrorCode(Assert.ThrowsAny<Exception>(() => Vtapi.ImportAll(data, "wrong", true, true, true, false, false))));
            Assert.True(Vtapi.ImportAll(data, "all", true, true, true, false, false));
            Assert.True(Vtapi.isUserEnrolled);
            Assert.Equal(new[] { 5 }, Service.Instance.FindUser("other", "DOMAIN").Fingers.Keys.ToArray());
        }

        static Module ModuleOf(VtapiClr.BioFrame vtapi, ModuleType type)
        {
            // Single throws unless exactly one listed module has the requested type.
            return vtapi.OtpListModules().Cast<Module>().Single(m => m.Type == type);
        }

        static ArrayList RsaFile(string fileName, string password)
        {
            // Import from a file with its path and password, plus a flag that deletes the file
            // after a successful import, as ImportRsaTokenFromFile checks.
            return new ArrayList
            {
                new OtpImportData((uint)OtpImportInfo.FILE_OR_WEB, (uint)OtpImportSource.RSA_IMPORT_FROM_FILE),
                new OtpImportData((uint)OtpImportInfo.RSA_FILENAME_OR_WEBSITE, fileName),
                new OtpImportData((uint)OtpImportInfo.RSA_PASSWORD_OR_ACTCODE, password),
                new OtpImportData((uint)OtpImportInfo.DELETE_SDTID_AFTER_IMPORT, 1u)
            };
        }

        static string WriteSdtid(string body)
        {
            // GetTempFileName creates an empty file, which WriteAllText then overwrites.
            string fileName = Path.GetTempFileName();
            File.WriteAllText(fileName, body);
            return fileName;
        }

        static string Sdtid(string serial, string password)
        {
            // The password line is Convert.ToHexString of SHA-256 over the UTF-8 password, so a
            // different password gives ERR_OTP_INCORRECT_PASSWORD.
            return "SDTID 1\nSerialNumber=" + serial + "\nUserId=jdoe\nExpirationDate=12/31/2030\nPassword="
                + Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(password))) + "\n";
        }

        [Fact]
        public void OtpModulesAreListed()
        {
            ICollection modules = Vtapi.OtpListModules();
            // Two modules are available: RSA SecurID CR and OATH TOTP CR.
            Assert.Equal(2, modules.Count);
            Assert.Equal("RSA SecurID (CR)", ModuleOf(Vtapi, ModuleType.OTP_MOD_RSA_SECURID_CR).Description);
            Assert.NotEmpty(ModuleOf(Vtapi, ModuleType.OTP_MOD_OATH_TOTP_CR).ImportDescription);
        }

        [Fact]
        public void ImportOathTokenRenameAndDelete()
        {
            VtapiClr.User user = Vtapi.EnrollUser();
            ArrayList info = new ArrayList
            {
                new OtpImportData((uint)OtpImportInfo.OATH_SECRET_OR_FILENAME, "BASE64:" + new Otp.Hotp.OathHelper().GenerateSeed()),
                new OtpImportData((uint)OtpImportInfo.OATH_COUNTER_OR_TIMESTEP, BitConverter.GetBytes(5UL))
            };
            Token token = user.OtpImportToken(ModuleOf(Vtapi, ModuleType.OTP_MOD_OATH_TOTP_CR), "Bank", info);
            Assert.Equal(ModuleType.OTP_MOD_OATH_TOTP_CR, token.OtpModule.Type);
            Assert.Equal("5", token.GetDetail("Counter").mPropertyValue);

            Token listed = user.OtpListTokens(null).Single();
            // Renaming a listed token is saved: a fresh listing shows the new name.
            listed.Name = "Bank 2";
            Assert.Equal("Bank 2", user.OtpListTokens(null).Single().Name);
            // A null filter lists every token, while an RSA-only filter excludes the OATH token.
            Assert.Empty(user.OtpListTokens(new ModuleFilter(ModuleType.OTP_MOD_RSA_SECURID_CR, ModuleStorageType.OTP_STORAGE_ALL, true, true)));

            user.OtpDeleteToken(listed);
            Assert.Empty(user.OtpListTokens(null));
        }

        [Fact]
        public void ImportRsaTokenFromFile()
        {
            VtapiClr.User user = Vtapi.EnrollUser();
            string fileName = WriteSdtid(Sdtid("000123", "pw"));
            Token token = user.OtpImportToken(ModuleOf(Vtapi, ModuleType.OTP_MOD_RSA_SECURID_CR), "Work", RsaFile(fileName, "pw"));

            // The delete-after-import flag removed the temp file.
            Assert.False(File.Exists(fileName));
            Assert.Equal("jdoe", token.GetDetail("UserId").mPropertyValue);
            Assert.Equal("000123", token.GetDetail("SerialNumber").mPropertyValue);
            Assert.Equal("12/31/2030", token.GetDetail("ExpirationDate").mPropertyValue);
            // An unknown detail name returns null rather than throwing.
            Assert.Null(token.GetDetail("NoSuchDetail"));
        }

        [Fact]
        public void RsaImportErrorsGiveTheirCodes()
        {
            VtapiClr.User user = Vtapi.EnrollUser();
            Module rsa = ModuleOf(Vtapi, ModuleType.OTP_MOD_RSA_SECURID_CR);
            // A null body points at a path that does not exist; otherwise the body goes into a
            // temp file. Each call must throw, and its error code is returned.
            Func<string, string, uint> import = (body, password) => ErrorCode(Assert.ThrowsAny<Exception>(
                () => user.OtpImportToken(rsa, "Work", RsaFile(body == null ? "/nonexistent/token.sdtid" : WriteSdtid(body), password))));

            Assert.Equal((uint)vtapiDefs.ERR_READ_FILE, import(null, "pw"));
            Assert.Equal((uint)vtapiDefs.ERR_OTP_SDTID_PARSE_FAILED, import("not a token", "pw"));
            Assert.Equal((uint)vtapiDefs.ERR_OTP_INCORRECT_PASSWORD, import(Sdtid("000123", "pw"), "wrong"));
            // After serial 000123 imports successfully, importing the same serial again fails as
            // not unique.
            user.OtpImportToken(rsa, "Work", RsaFile(WriteSdtid(Sdtid("000123", "pw")), "pw"));
            Assert.Equal((uint)vtapiDefs.ERR_TOKEN_SN_NOT_UNIQUE, import(Sdtid("000123", "pw"), "pw"));

            ArrayList web = RsaFile("https://provisioning.invalid", "code");
            // Replacing only the source entry turns the same list into a web import, which fails
            // with NotSupported.
            web[0] = new OtpImportData((uint)OtpImportInfo.FILE_OR_WEB, (uint)OtpImportSource.RSA_IMPORT_FROM_WEB);
            Assert.Equal(Errors.NotSupported, ErrorCode(Assert.ThrowsAny<Exception>(() => user.OtpImportToken(rsa, "Web", web))));
            // Only the one successful import left a token; the failed attempts added none.
            Assert.Single(user.OtpListTokens(null));
        }
    }
}
