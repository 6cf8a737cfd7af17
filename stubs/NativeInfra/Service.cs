// Stand-in for the native biometric service: its state lives in memory for the life of the
// process. It keeps the user records, the named numeric settings values, the TBX, POA and LED
// flags, and one sensor device with its pre-boot fingerprint store. Export and import write the
// records as JSON sealed with AES-GCM under a key derived from the password given.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace NativeInfra
{
    /// <summary>The service's error codes, carried in Data["ERRCODE"] as a boxed uint.</summary>
    public static class Errors
    {
        public const uint Failed = 0xE7170001;
        public const uint Cancelled = 0xE7170002;
        public const uint UserNotFound = 0xE7170003;
        public const uint WrongPassword = 0xE7170004;
        public const uint NotRecognised = 0xE7170005;
        public const uint FingerExists = 0xE7170006;
        public const uint NoDevice = 0xE7170007;
        public const uint NoFreeSlots = 0xE7170008;
        public const uint NotSupported = 0xE7170009;
        public const uint TokenSnNotUnique = 0xE7170010;
        public const uint ReadFile = 0xE7170011;
        public const uint OtpIncorrectPassword = 0xE7170012;
        public const uint OtpSdtidParseFailed = 0xE7170013;
        public const uint InvalidParameter = 0xE7170014;
    }

    public class InfraException : Exception
    {
        public InfraException(uint code, string message) : base(message)
        {
            Data["ERRCODE"] = code;
        }
    }

    public class GeneratedPasswordRecord
    {
        public string Name { get; set; }
        public string Password { get; set; }
        public DateTime DateTime { get; set; }
        public string WebSite { get; set; }
    }

    public class UserRecord
    {
        public string UserName { get; set; }
        public string Domain { get; set; }
        /// <summary>Enrolled fingers 0 to 9 and their templates.</summary>
        public SortedDictionary<int, byte[]> Fingers { get; set; } = new SortedDictionary<int, byte[]>();
        public string WindowsPassword { get; set; }
        public List<GeneratedPasswordRecord> GeneratedPasswords { get; set; } = new List<GeneratedPasswordRecord>();
        public List<TokenRecord> Tokens { get; set; } = new List<TokenRecord>();

        public bool Matches(byte[] sample) => Fingers.Values.Any(t => t.AsSpan().SequenceEqual(sample));

        /// <summary>The name in an export header: bare for a local account, DOMAIN/name otherwise.</summary>
        public string HeaderName => Domain.Length == 0 || string.Equals(Domain, Environment.MachineName, StringComparison.OrdinalIgnoreCase)
            ? UserName : Domain + "/" + UserName;
    }

    /// <summary>One fingerprint in the sensor's pre-boot store.</summary>
    public class DeviceEntry
    {
        public string UserName;
        public string Domain;
        public int Finger;
        public bool PowerOn;
        public bool App;
    }

    public class SensorDevice
    {
        public uint Usage;
        public uint Version = 1;
        /// <summary>Bit 0 (value 1): the sensor can be calibrated.</summary>
        public uint Functionality = 1;
        public uint Type = 1;
        public uint Vendor;
        public uint FirmwareConfig;
        public uint ModuleId = 1;
        public string InstanceId = "USB\\VID_0000&PID_0001\\SENSOR0";
        public int PreBootCapacity = 10;
        public readonly List<DeviceEntry> PreBoot = new List<DeviceEntry>();
        public int? CalibrationMode;

        public uint FreeSlots => (uint)Math.Max(0, PreBootCapacity - PreBoot.Count);
        public bool CanCalibrate => (Functionality & 1) != 0;

        public void Calibrate(int mode)
        {
            if (!CanCalibrate)
                throw new InfraException(Errors.NotSupported, "The sensor cannot be calibrated.");
            CalibrationMode = mode;
        }
    }

    public class Service
    {
        public static readonly Service Instance = new Service();

        public readonly object Sync = new object();
        /// <summary>Named values; LEDPresent says that the sensor has LEDs, as its captures use them.</summary>
        public readonly Dictionary<string, uint> Values = new Dictionary<string, uint>(StringComparer.OrdinalIgnoreCase) { ["LEDPresent"] = 1 };
        public readonly List<UserRecord> Users = new List<UserRecord>();
        public readonly OtpModuleImpl[] OtpModules = { OtpModuleImpl.Rsa, OtpModuleImpl.Oath };
        public SensorDevice Device = new SensorDevice();
        public bool TbxPresent = true, TbxEnabled, TbxAvailable = true, PoaEnabled, PoaPossible = true, LedEnabled;

        public uint GetValue(string name, uint defaultValue)
        {
            lock (Sync)
                return Values.TryGetValue(name, out uint value) ? value : defaultValue;
        }

        public void SetValue(string name, uint value)
        {
            lock (Sync)
                Values[name] = value;
        }

        public SensorDevice RequireDevice()
        {
            return Device ?? throw new InfraException(Errors.NoDevice, "No fingerprint sensor is connected.");
        }

        public UserRecord FindUser(string userName, string domain)
        {
            lock (Sync)
                return Users.FirstOrDefault(u => string.Equals(u.UserName, userName, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(u.Domain, domain, StringComparison.OrdinalIgnoreCase));
        }

        public UserRecord CreateUser(string userName, string domain)
        {
            lock (Sync)
            {
                UserRecord record = FindUser(userName, domain);
                if (record == null)
                {
                    record = new UserRecord { UserName = userName, Domain = domain };
                    Users.Add(record);
                }
                return record;
            }
        }

        public void DeleteUser(UserRecord record)
        {
            lock (Sync)
            {
                Users.Remove(record);
                Device?.PreBoot.RemoveAll(e => IsOwner(record, e));
            }
        }

        public void DeleteAllUsers()
        {
            lock (Sync)
            {
                Users.Clear();
                Device?.PreBoot.Clear();
            }
        }

        public void DeleteFinger(UserRecord record, int finger)
        {
            lock (Sync)
            {
                if (!record.Fingers.Remove(finger))
                    throw new InfraException(Errors.InvalidParameter, "The finger is not enrolled.");
                Device?.PreBoot.RemoveAll(e => IsOwner(record, e) && e.Finger == finger);
            }
        }

        public List<int> ListPreBootFingers(UserRecord record)
        {
            lock (Sync)
                return Device == null ? new List<int>() : Device.PreBoot.Where(e => IsOwner(record, e)).Select(e => e.Finger).ToList();
        }

        public void AddPreBootFinger(UserRecord record, int finger)
        {
            lock (Sync)
            {
                SensorDevice device = RequireDevice();
                if (!record.Fingers.ContainsKey(finger))
                    throw new InfraException(Errors.InvalidParameter, "The finger is not enrolled.");
                if (device.PreBoot.Any(e => IsOwner(record, e) && e.Finger == finger))
                    return;
                if (device.FreeSlots == 0)
                    throw new InfraException(Errors.NoFreeSlots, "The sensor has no free pre-boot slot.");
                device.PreBoot.Add(new DeviceEntry { UserName = record.UserName, Domain = record.Domain, Finger = finger, PowerOn = true, App = true });
            }
        }

        public void DeletePreBootFinger(UserRecord record, int finger)
        {
            lock (Sync)
                RequireDevice().PreBoot.RemoveAll(e => IsOwner(record, e) && e.Finger == finger);
        }

        /// <summary>Deletes the pre-boot entries at the given positions of the store's list.</summary>
        public void DeletePreBootEntries(IEnumerable<int> indexes)
        {
            lock (Sync)
            {
                SensorDevice device = RequireDevice();
                foreach (DeviceEntry entry in indexes.Select(i => device.PreBoot[i]).ToList())
                    device.PreBoot.Remove(entry);
            }
        }

        /// <summary>The first user with a template equal to the sample, or null.</summary>
        public UserRecord Identify(byte[] sample)
        {
            lock (Sync)
                return Users.FirstOrDefault(u => u.Matches(sample));
        }

        public byte[] ExportUser(UserRecord record, string password)
        {
            byte[] header;
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(ms))
            {
                byte[] name = Encoding.UTF8.GetBytes("User " + record.HeaderName);
                writer.Write(ExportCookie);
                writer.Write(name.Length);
                writer.Write(Encoding.UTF8.CodePage);
                writer.Write(name);
                header = ms.ToArray();
            }
            lock (Sync)
                return header.Concat(Seal(new[] { record }, password)).ToArray();
        }

        public UserRecord ImportUser(byte[] data, string password)
        {
            int offset = 0;
            if (data.Length >= 12 && BitConverter.ToInt32(data, 0) == ExportCookie)
                offset = 12 + BitConverter.ToInt32(data, 4);
            UserRecord[] records = Open(data.AsSpan(offset).ToArray(), password);
            if (records.Length != 1)
                throw new InfraException(Errors.Failed, "The file holds no single user.");
            Replace(records);
            return records[0];
        }

        public byte[] ExportAll(string password)
        {
            lock (Sync)
                return Seal(Users.ToArray(), password);
        }

        public void ImportAll(byte[] data, string password)
        {
            UserRecord[] records = Open(data, password);
            lock (Sync)
            {
                Users.Clear();
                Replace(records);
            }
        }

        const int ExportCookie = 0x5B481310;

        static bool IsOwner(UserRecord record, DeviceEntry entry)
        {
            return string.Equals(entry.UserName, record.UserName, StringComparison.OrdinalIgnoreCase)
                && string.Equals(entry.Domain, record.Domain, StringComparison.OrdinalIgnoreCase);
        }

        void Replace(UserRecord[] records)
        {
            lock (Sync)
            {
                foreach (UserRecord record in records)
                {
                    Users.RemoveAll(u => string.Equals(u.UserName, record.UserName, StringComparison.OrdinalIgnoreCase)
                        && string.Equals(u.Domain, record.Domain, StringComparison.OrdinalIgnoreCase));
                    Users.Add(record);
                }
            }
        }

        /// <summary>salt(16) | nonce(12) | tag(16) | AES-GCM ciphertext of the JSON records.</summary>
        static byte[] Seal(UserRecord[] records, string password)
        {
            byte[] plain = JsonSerializer.SerializeToUtf8Bytes(records);
            byte[] salt = RandomNumberGenerator.GetBytes(16), nonce = RandomNumberGenerator.GetBytes(12);
            byte[] tag = new byte[16], cipher = new byte[plain.Length];
            using (AesGcm aes = new AesGcm(DeriveKey(password, salt), 16))
                aes.Encrypt(nonce, plain, cipher, tag);
            return salt.Concat(nonce).Concat(tag).Concat(cipher).ToArray();
        }

        static UserRecord[] Open(byte[] data, string password)
        {
            if (data.Length < 44)
                throw new InfraException(Errors.Failed, "The data is not an export.");
            byte[] plain = new byte[data.Length - 44];
            try
            {
                using (AesGcm aes = new AesGcm(DeriveKey(password, data.AsSpan(0, 16).ToArray()), 16))
                    aes.Decrypt(data.AsSpan(16, 12), data.AsSpan(44), data.AsSpan(28, 16), plain);
            }
            catch (CryptographicException)
            {
                throw new InfraException(Errors.WrongPassword, "The password is wrong or the data is damaged.");
            }
            return JsonSerializer.Deserialize<UserRecord[]>(plain);
        }

        static byte[] DeriveKey(string password, byte[] salt)
        {
            return Rfc2898DeriveBytes.Pbkdf2(password ?? "", salt, 10000, HashAlgorithmName.SHA256, 32);
        }
    }
}
