namespace RalsaRa
{
    /// <summary>
    /// The panel the service portal is opened for: its device (cloud or cellular ID), name, account
    /// GUID and number, type and firmware; and the signed-in user's profile page (SSOurl), which the
    /// sign-in reads from Cloud.ini's [SSO] section or the online service's settings.
    /// </summary>
    public partial class ServicePortalHandler
    {
        /// <summary>The address of the signed-in user's profile page.</summary>
        public static string SSOurl = string.Empty;

        public string DeviceID { get; set; }
        public string PanelName { get; set; }
        public string AccountGUID { get; set; }
        public string AccountNumber { get; set; }
        public string Paneltype { get; set; }
        public string FirmwareVersion { get; set; }

        /// <summary>
        /// Opens the signed-in user's profile page (My Profile) in the default browser.
        /// </summary>
        public void SSOMyProfilePageURL()
        {
            if (System.Uri.IsWellFormedUriString(SSOurl, System.UriKind.Absolute))
                System.Diagnostics.Process.Start(SSOurl);
        }
    }
}
