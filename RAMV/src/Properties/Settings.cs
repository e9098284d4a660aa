namespace RAMV.Properties
{
    // The program's settings; PasswordPolicyHandler names its log entries with PasswordPolicyHandler.
    internal sealed partial class Settings
    {
        private static readonly Settings defaultInstance = new Settings();

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        public string PasswordPolicyHandler
        {
            get { return "PasswordPolicyHandler"; }
        }
    }
}
