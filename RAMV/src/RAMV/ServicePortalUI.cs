using System;
using System.Diagnostics;
using System.Net;
using RalsaRa;

namespace RAMV
{
    /// <summary>
    /// The service portal, the web site where the installer manages a panel's online services,
    /// opened in the default browser at the panel a ServicePortalHandler describes.
    /// </summary>
    public class ServicePortalUI
    {
        /// <summary>The portal's address, as the sign-in and the main window set it.</summary>
        public static string url = string.Empty;

        private readonly ServicePortalHandler m_oHandler;

        public ServicePortalUI(ServicePortalHandler oHandler)
        {
            m_oHandler = oHandler;
        }

        /// <summary>The portal for no panel in particular (the configuration dialog's link to a new online-service key).</summary>
        public ServicePortalUI() : this(new ServicePortalHandler())
        {
        }

        /// <summary>
        /// False when the portal's server answers with a certificate that does not validate; an
        /// unreachable portal or one without TLS gives no certificate to refuse.
        /// </summary>
        public static bool IsValidServicePortalCertificate()
        {
            if (!Uri.IsWellFormedUriString(url, UriKind.Absolute))
                return true;
            bool bValid = true;
            HttpWebRequest oRequest = WebRequest.CreateHttp(url);
            oRequest.ServerCertificateValidationCallback = (sender, certificate, chain, errors) =>
            {
                bValid = errors == System.Net.Security.SslPolicyErrors.None;
                return bValid;
            };
            try
            {
                oRequest.GetResponse().Close();
            }
            catch (WebException)
            {
            }
            return bValid;
        }

        /// <summary>
        /// Opens the portal with the panel's details as query values.
        /// </summary>
        public void OpenServicePortalInDefaultBrowser()
        {
            string sQuery = "deviceId=" + Uri.EscapeDataString(m_oHandler.DeviceID ?? string.Empty)
                + "&panelName=" + Uri.EscapeDataString(m_oHandler.PanelName ?? string.Empty)
                + "&accountGuid=" + Uri.EscapeDataString(m_oHandler.AccountGUID ?? string.Empty)
                + "&accountNumber=" + Uri.EscapeDataString(m_oHandler.AccountNumber ?? string.Empty)
                + "&panelType=" + Uri.EscapeDataString(m_oHandler.Paneltype ?? string.Empty)
                + "&firmware=" + Uri.EscapeDataString(m_oHandler.FirmwareVersion ?? string.Empty);
            Process.Start(url + (url.Contains("?") ? "&" : "?") + sQuery);
        }
    }
}
