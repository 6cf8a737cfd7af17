using LandeLix.Otp;

namespace DraraRix
{
    /// <summary>
    /// An OTP module as the OTP dialogs show it.
    /// </summary>
    public class OtpModuleInfo
    {
        private Module _module;

        public OtpModuleInfo(Module module)
        {
            _module = module;
        }

        public ModuleType Type
        {
            get { return _module.Type; }
        }

        public string ImportDescription
        {
            get { return _module.ImportDescription; }
        }

        /// <summary>
        /// The same placeholder image for every module.
        /// </summary>
        public string VendorLogo
        {
            get { return "pack://application:,,,/rsc/otplogo.png"; }
        }

        public Module Module
        {
            get { return _module; }
        }
    }
}
