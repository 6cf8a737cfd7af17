/*
 * Exposes a native OTP module and token through reference-counted handles. Each public property
 * reads through Native, which dereferences the handle to reach the OtpModuleImpl or TokenRecord
 * behind it. Token.OtpModule looks the module up again from the token's ModuleType on every read
 * and wraps it in a new Module. Token's Name setter takes the service's Sync lock before writing.
 * OathHelper makes random seeds.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using NativeInfra;

namespace LandeLix.Otp
{
    public partial class Module
    {
        public ModuleType Type
        {
            get
            {
                return (ModuleType)this.Native.Type;
            }
        }

        public ModuleStorageType Storage
        {
            get
            {
                return (ModuleStorageType)this.Native.Storage;
            }
        }

        public string Description
        {
            get
            {
                return this.Native.Description;
            }
        }

        public string ImportDescription
        {
            get
            {
                return this.Native.ImportDescription;
            }
        }

        /// <summary>The module's icon of the given size; the service's modules ship none, so zero.</summary>
        public IntPtr GetIcon(uint size)
        {
            return IntPtr.Zero;
        }

        internal static unsafe Module Create(OtpModuleImpl module)
        {
            // The handle built here is disposed when the block ends, after the Module has been
            // constructed from it.
            using (OtpModuleHandle handle = new OtpModuleHandle(NativeMethods.Create<global::Otp.OtpModule>(module)))
            {
                return new Module(handle);
            }
        }

        internal OtpModuleImpl Native
        {
            get
            {
                unsafe
                {
                    return this.mpOtpModule.op_MemberSelection()->Module;
                }
            }
        }
    }

    public partial class Token
    {
        public string Name
        {
            get
            {
                return this.Native.Name;
            }
            set
            {
                lock (Service.Instance.Sync)
                {
                    this.Native.Name = value;
                }
            }
        }

        public Module OtpModule
        {
            get
            {
                // Each read builds a fresh Module for the token's module type, so two reads give
                // distinct objects.
                return Module.Create(OtpModuleImpl.OfType(this.Native.ModuleType));
            }
        }

        public List<TokenDetail> Details
        {
            get
            {
                // ConvertAll gives a new list on each read; adding to it or changing it does not
                // reach the token's record.
                return this.Native.Details.ConvertAll(d => new TokenDetail(d.Id, d.Name, d.Value));
            }
        }

        /// <summary>The token's icon of the given size; the service's tokens ship none, so zero.</summary>
        public IntPtr GetIcon(uint size)
        {
            return IntPtr.Zero;
        }

        internal static unsafe Token Create(TokenRecord token)
        {
            // Unlike Module.Create, the new handle is handed to the Token and not disposed here.
            return new Token(new OtpTokenHandle(NativeMethods.Create<global::Otp.Token>(token)));
        }

        internal TokenRecord Native
        {
            get
            {
                unsafe
                {
                    return this.mpToken.op_MemberSelection()->Record;
                }
            }
        }
    }
}

namespace LandeLix.Otp.Hotp
{
    public class OathHelper
    {
        /// <summary>A random 20-byte seed, in base64.</summary>
        public string GenerateSeed()
        {
            // Twenty random bytes encode to 28 base64 characters, the last of them one padding
            // sign.
            return Convert.ToBase64String(RandomNumberGenerator.GetBytes(20));
        }
    }
}
