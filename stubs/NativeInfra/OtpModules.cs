// Stand-in for the service's two OTP modules, RSA SecurID (CR) and OATH TOTP (CR), and the tokens
// they import into a user's record.
//
// The RSA file import reads a token file in a form of this stand-in's own, a text file of
// name=value lines after a first line "SDTID 1":
//     SDTID 1
//     SerialNumber=000123456789
//     UserId=jdoe
//     ExpirationDate=12/31/2030
//     Password=<SHA-256 of the file password as hex; empty or absent when there is none>
// The RSA web import needs a provisioning server that can't be had here, so it is refused.
// The OATH import takes a secret ("BASE64:" and base64, or hex) and an 8-byte counter.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace NativeInfra
{
    public class TokenDetailRecord
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class TokenRecord
    {
        public string Name { get; set; }
        public uint ModuleType { get; set; }
        public string SerialNumber { get; set; }
        public byte[] Secret { get; set; }
        public List<TokenDetailRecord> Details { get; set; } = new List<TokenDetailRecord>();

        internal void AddDetail(string id, string name, string value)
        {
            Details.Add(new TokenDetailRecord { Id = id, Name = name, Value = value });
        }
    }

    public class OtpModuleImpl
    {
        /// <summary>Module type and storage bits, as LandeLix.Otp.ModuleType and ModuleStorageType.</summary>
        public const uint TypeRsa = 1, TypeOath = 2, StorageSoftware = 1;

        /// <summary>Import parameter ids, as VtapiClr.OtpImportInfo.</summary>
        public const uint FileOrWeb = 1, RsaFileNameOrWebSite = 2, RsaPasswordOrActCode = 3, DeleteSdtidAfterImport = 4,
            OathSecretOrFileName = 5, OathCounterOrTimeStep = 6;

        /// <summary>FileOrWeb values, as VtapiClr.OtpImportSource.</summary>
        public const uint ImportFromWeb = 1, ImportFromFile = 2;

        public static readonly OtpModuleImpl Rsa = new OtpModuleImpl(TypeRsa, "RSA SecurID (CR)",
            "Import an RSA SecurID software token from its token file or from the web.");
        public static readonly OtpModuleImpl Oath = new OtpModuleImpl(TypeOath, "OATH TOTP (CR)",
            "Import an OATH token from its secret and counter.");

        OtpModuleImpl(uint type, string description, string importDescription)
        {
            Type = type;
            Description = description;
            ImportDescription = importDescription;
        }

        public readonly uint Type;
        public readonly uint Storage = StorageSoftware;
        public readonly string Description;
        public readonly string ImportDescription;

        public static OtpModuleImpl OfType(uint type) => type == TypeRsa ? Rsa : Oath;

        /// <summary>Imports a token into the user's record from the parameters by id.</summary>
        public TokenRecord Import(UserRecord user, string name, IDictionary<uint, object> info)
        {
            TokenRecord token = new TokenRecord { Name = name, ModuleType = Type };
            if (Type == TypeRsa)
                ImportRsa(token, info);
            else
                ImportOath(token, info);
            lock (Service.Instance.Sync)
            {
                if (token.SerialNumber != null && user.Tokens.Any(t => t.SerialNumber == token.SerialNumber))
                    throw new InfraException(Errors.TokenSnNotUnique, "A token with this serial number is already stored.");
                user.Tokens.Add(token);
            }
            return token;
        }

        static void ImportRsa(TokenRecord token, IDictionary<uint, object> info)
        {
            if (Get<uint>(info, FileOrWeb) == ImportFromWeb)
                throw new InfraException(Errors.NotSupported, "Web provisioning needs a server that is not available.");
            string fileName = Get<string>(info, RsaFileNameOrWebSite);
            string[] lines;
            try
            {
                lines = File.ReadAllLines(fileName);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException)
            {
                throw new InfraException(Errors.ReadFile, "The token file cannot be read.");
            }
            Dictionary<string, string> fields = lines.Skip(1).Select(l => l.Split('=', 2)).Where(p => p.Length == 2)
                .ToDictionary(p => p[0].Trim(), p => p[1].Trim());
            if (lines.FirstOrDefault() != "SDTID 1" || !fields.ContainsKey("SerialNumber"))
                throw new InfraException(Errors.OtpSdtidParseFailed, "The token file cannot be parsed.");
            string hash = fields.GetValueOrDefault("Password", "");
            string password = Get<string>(info, RsaPasswordOrActCode) ?? "";
            if (hash.Length > 0 && !string.Equals(hash, Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(password))), StringComparison.OrdinalIgnoreCase))
                throw new InfraException(Errors.OtpIncorrectPassword, "The token file password is wrong.");
            token.SerialNumber = fields["SerialNumber"];
            token.AddDetail("UserId", "User ID", fields.GetValueOrDefault("UserId", ""));
            token.AddDetail("SerialNumber", "Serial number", token.SerialNumber);
            token.AddDetail("ExpirationDate", "Expiration date", fields.GetValueOrDefault("ExpirationDate", ""));
            if (Get<uint>(info, DeleteSdtidAfterImport) == 1)
                File.Delete(fileName);
        }

        static void ImportOath(TokenRecord token, IDictionary<uint, object> info)
        {
            string secret = Get<string>(info, OathSecretOrFileName) ?? "";
            byte[] counter = Get<byte[]>(info, OathCounterOrTimeStep);
            try
            {
                token.Secret = secret.StartsWith("BASE64:") ? Convert.FromBase64String(secret.Substring(7)) : Convert.FromHexString(secret);
            }
            catch (FormatException)
            {
                throw new InfraException(Errors.InvalidParameter, "The secret is neither BASE64: nor hex.");
            }
            if (token.Secret.Length == 0 || counter == null || counter.Length != 8)
                throw new InfraException(Errors.InvalidParameter, "The secret or the counter is missing.");
            token.AddDetail("Counter", "Counter", BitConverter.ToUInt64(counter).ToString());
        }

        static T Get<T>(IDictionary<uint, object> info, uint id)
        {
            return info.TryGetValue(id, out object value) && value is T t ? t : default(T);
        }
    }
}
