/*
 * Holds one set of cloud web-service and proxy settings. Each property reads and writes a private
 * field. LoadWSParameters fills everything except GlobalIP and GlobalPort in one call and sets
 * _loadedParameters to true. CloudRestfulService reads the URL, dealer ID, password and proxy
 * fields from it when it sets up its client.
 */
namespace RPSCloud
{
    public class WSStateInfo
    {
        /// <summary>
        /// Every string starts as string.Empty, so an unset property reads as empty rather than
        /// null; LoadWSParameters stores whatever it is given, null included.
        /// </summary>
        private string m_webServiceURL = string.Empty;
        private string m_webServiceUser = string.Empty;
        private string m_webServicePassword = string.Empty;
        private string m_webServicePartnerID = string.Empty;
        private bool m_useProxy = false;
        private string m_proxyURL = string.Empty;
        private string m_proxyPort = string.Empty;
        private bool m_useDefaultCredentials = false;
        private string m_proxyUser = string.Empty;
        private string m_proxyPassword = string.Empty;
        private string m_proxyDomain = string.Empty;
        private string m_globalIP = string.Empty;
        private string m_globalPort = string.Empty;

        private string m_iniFilePath = string.Empty;
        private bool _loadedParameters = false;

        public WSStateInfo()
        {

        }

        public string WebServiceURL
        {
            get { return this.m_webServiceURL; }
            set { this.m_webServiceURL = value; }
        }

        public string WSUser
        {
            get { return this.m_webServiceUser; }
            set { this.m_webServiceUser = value; }
        }

        public string WSPassword
        {
            get { return this.m_webServicePassword; }
            set { this.m_webServicePassword = value; }
        }

        /// <summary>
        /// Reads and writes the partner-ID field; this value is the dealer ID sent to the cloud
        /// client and returned by a successful TestCloudConnection.
        /// </summary>
        public string WSDealerID
        {
            get { return this.m_webServicePartnerID; }
            set { this.m_webServicePartnerID = value; }
        }

        public bool UseProxy
        {
            get { return this.m_useProxy; }
            set { this.m_useProxy = value; }
        }

        public string ProxyURL
        {
            get { return this.m_proxyURL; }
            set { this.m_proxyURL = value; }
        }

        /// <summary>
        /// The port is kept as text; WebProxyTest.ProxyTest parses it with int.TryParse, which
        /// turns text that is not a number into 0.
        /// </summary>
        public string ProxyPort
        {
            get { return this.m_proxyPort; }
            set { this.m_proxyPort = value; }
        }

        public bool UseDefaultCredentials
        {
            get { return m_useDefaultCredentials; }
            set { this.m_useDefaultCredentials = value; }
        }

        public string ProxyUser
        {
            get { return this.m_proxyUser; }
            set { this.m_proxyUser = value; }
        }

        public string ProxyPassword
        {
            get { return this.m_proxyPassword; }
            set { this.m_proxyPassword = value; }
        }

        public string ProxyDomain
        {
            get { return this.m_proxyDomain; }
            set { this.m_proxyDomain = value; }
        }

        public string GlobalIP
        {
            get { return this.m_globalIP; }
            set { this.m_globalIP = value; }
        }

        public string GlobalPort
        {
            get { return this.m_globalPort; }
            set { this.m_globalPort = value; }
        }

        /// <summary>
        /// Overwrites all eleven connection and proxy fields at once; GlobalIP and GlobalPort are
        /// left as they were and are set only through their properties.
        /// </summary>
        public void LoadWSParameters(string webServiceURL, string webServiceUser, string webServicePassword,
                                        string webServicePartnerID, bool useProxy,
                                        string proxyURL, string proxyPort,
                                        bool useDefaultCredentials,
                                        string proxyUser, string proxyPassword, string proxyDomain)
        {
            this.m_webServiceURL = webServiceURL;
            this.m_webServiceUser = webServiceUser;
            this.m_webServicePassword = webServicePassword;
            this.m_webServicePartnerID = webServicePartnerID;

            this.m_useProxy = useProxy;
            this.m_proxyURL = proxyURL;
            this.m_proxyPort = proxyPort;
            this.m_useDefaultCredentials = useDefaultCredentials;
            this.m_proxyUser = proxyUser;
            this.m_proxyPassword = proxyPassword;
            this.m_proxyDomain = proxyDomain;

            this._loadedParameters = true;
        }
    }
}
