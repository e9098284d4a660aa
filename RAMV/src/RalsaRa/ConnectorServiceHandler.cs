/*
 * Looks up a panel's cellular connection record (connection ID, SIM ID, phone number, public IP,
 * port and VPN settings) in a remote HTTP connection service and writes what it finds back to the
 * panel's database row. The constructor settles the service URL, resource and client credentials,
 * taking them from CredentialServiceHandler's static values or from named shared memory, then from
 * the CONNECTOR_SERVICE section of ExtraFields.INI. GetProxysettings must run before any request,
 * because every call passes the proxy fields it fills to NetworkTest.SetUpProxy. GetCellularData
 * and IsConnectionIDAvailable drive a chain of searches through SearchInConnectionService: by
 * connection ID, then by dealer and SIM ID, then by dealer and IP address. Each successful search
 * copies the response into both the PanelCellularInformation object and this class's public
 * fields. bUpdateAllCellularDetails decides whether a success rewrites all stored cellular columns
 * or only the SIM ID and connection ID.
 */
using RAMV.Encryption;
using RAMV.GlobalSettings;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using RAMV.DataBaseManager;
using RAMV.ConfigurationSettings;
using RAMV.DataStorage;
using System.Net;
using System.IO;
using RAMV.UTIL;
using System.Windows.Forms;
using GraphQL;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;

using Newtonsoft.Json;
using System.Net.Mime;
using Newtonsoft.Json.Linq;
using System.IO.MemoryMappedFiles;


namespace RalsaRa
{
    /// <summary>
    /// Gets the data based on the SIM ID from the Connection Service
    /// </summary>
    public class ConnectorServiceHandler
    {
        /// <summary>
        /// Set by GetProxysettings from the online proxy data and passed to NetworkTest.SetUpProxy
        /// before every request this class sends.
        /// </summary>
        private bool bUseProxy;
        /// <summary>
        /// Taken from the operator's proxy credentials and passed to SetUpProxy together with the
        /// user, password and domain fields.
        /// </summary>
        private bool bUseDefaultCredentials;
        /// <summary>
        /// Set true by SearchInConnectionService only when the service returns a non-empty VPN
        /// server, user and password. GetCellularData clears it when the user declines, or restores
        /// the panel's own value.
        /// </summary>
        public bool bUseVPN;
        /// <summary>
        /// Assigned only at the start of GetCellularData, so the message texts that use it are only
        /// reachable from that method.
        /// </summary>
        RAMV.CResourceManger m_oResourceManger;
        /// <summary>
        /// Created in the constructor and used there to decrypt the CLIENT_SECRET and CLIENT_ID
        /// values read from the INI file.
        /// </summary>
        RAMV.Encryption.CCrypt m_oEncrypt;

        /// <summary>
        /// Supplies the bearer token for service calls and the status-code check used by
        /// SearchInConnectionService and PingConnectionService.
        /// </summary>
        RPSOnlineServiceHandler objRPSOnlineServiceHandler;

        /// <summary>
        /// Win32 call that copies a whole INI section into the buffer as NUL-separated "key=value"
        /// strings, ending with an extra NUL.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileSection(string lpAppName, byte[] lpszReturnBuffer, int nSize, string lpFileName);

        /// <summary>
        /// Reads the config section. 
        /// </summary>
        /// <param name="iniFilePath">The ini file path.</param>
        /// <param name="sectionName">Name of the section.</param>
        /// <returns></returns>
        public Dictionary<string, string> ReadConfigSection(string iniFilePath, string sectionName)
        {
            // Returned even when reading fails, so callers get an empty or partly filled
            // dictionary rather than an exception.
            var configSectionValues = new Dictionary<string, string>();
            try
            {
                // The buffer holds 4096 bytes, and the API truncates a larger section to fit it.
                byte[] buffer = new byte[4096];
                GetPrivateProfileSection(sectionName, buffer, 4096, iniFilePath);
                // Trim('\0') drops the unused zero bytes at the end, and splitting on NUL leaves
                // one "key=value" per element; "URL=a\0RESOURCE=b\0\0..." becomes ["URL=a",
                // "RESOURCE=b"]. An empty section leaves the single element "", whose missing '='
                // makes Substring throw, so the catch returns an empty dictionary.
                string[] tmp = Encoding.ASCII.GetString(buffer).Trim('\0').Split('\0');

                foreach (string entry in tmp)
                {
                    int index = entry.IndexOf("=");
                    // The text is split at the first '=', so a value may itself contain '='. An
                    // entry without '=' or a repeated key throws and ends the loop, and the keys
                    // added before it are kept.
                    configSectionValues.Add(entry.Substring(0, index).Trim(), entry.Substring(index + 1).Trim());
                }
            }
            catch (Exception ex)
            {
            }
            return configSectionValues;
        }

        #region Private variables
        /// <summary>
        /// Proxy details filled by GetProxysettings; they keep their previous values when no proxy
        /// or credential record exists.
        /// </summary>
        string sProxyURL = string.Empty;
        string sProxyPort = string.Empty;
        string sProxyUser = string.Empty;
        string sProxyPassword = string.Empty;
        string sProxyDomain = string.Empty;

        /// <summary>
        /// VPN details copied from the last successful service response, or restored from the
        /// panel's snapshot when the user rejects a new SIM ID in GetCellularData.
        /// </summary>
        public string sVPNGateway = string.Empty;
        public string sVPNUserName = string.Empty;
        public string sVPNPassword = string.Empty;

        /// <summary>
        /// Read by callers after a lookup; sConnectionID and sCellularPort are set from the
        /// response, and GetCellularData also clears sConnectionID on some paths.
        /// </summary>
        public string sCellularPort = string.Empty;
        public string sConnectionID = string.Empty;
        public string sCellularIP = string.Empty;
        /// <summary>
        /// Holds the name of a ConnectorServiceResponse value when a lookup fails. It is reset only
        /// at the start of GetCellularData, so IsConnectionIDAvailable can leave an older value in
        /// place.
        /// </summary>
        public string sErrorText = string.Empty;
     
        #endregion

        #region Enum ConnectionService Status
        /// <summary>
        /// Outcome of SearchInConnectionService. The two CONNECTION_FAILED values are never
        /// returned by it and serve only as sErrorText strings in GetCellularData.
        /// </summary>
        public enum ConnectorServiceResponse
        {
            /// <summary>
            /// Returned when the SIM ID passed in equals the MEID in the first connection of the
            /// response.
            /// </summary>
            SIM_MATCH,
            /// <summary>
            /// Returned for any successful response whose MEID differs from the SIM ID passed in,
            /// including a null SIM ID when the service returns an MEID.
            /// </summary>
            SIM_MISMATCH,
            /// <summary>
            /// Also returned for a status outside the success range and for any exception,
            /// including network and parsing failures.
            /// </summary>
            RECORD_NOT_FOUND,
            CONNECTION_FAILED_PROXY,
            CONNECTION_FAILED_INTERNET
        }

        /// <summary>
        /// to confirm weather proxy connection is successfull. 
        /// </summary>
        public enum ProxyConnectionStatus
        {
            OK,
            NO_PROXY_CREDENTIALS,         // Credentials are not found in the table
            WRONG_URL,                    // Bad format exception
            BAD_PROXY_PORT,           // Bad port exception
            BAD_PROXY_CREDENTIALS,   // Proxy authentication required exception
            ERROR                   // All other exceptions - like bad port, bad IP, etc
        }
        #endregion

        #region Private Data members

        /// <summary>
        /// True on the GetCellularData path, where a success runs UpdateCellularDetails;
        /// IsConnectionIDAvailable sets it false so a success runs only
        /// UpdateConnectionIdAndSIMOnly. The value persists on the instance until one of them sets
        /// it again.
        /// </summary>
        bool bUpdateAllCellularDetails = true;
        /// <summary>
        /// Set to the panel object's MEID after a successful SIM or IP search.
        /// </summary>
        public string sSIMID = string.Empty;

        /// <summary>
        /// Base address of the service; the request paths are appended with no separator (url +
        /// "v1/ping"), so the base has to end with a slash. The INI key URL replaces it.
        /// </summary>
        string url = "%AZURE_URL_CONNECTOR_SERVICE%";

        /// <summary>
        /// Replaced in the constructor by the dynamic credential value, the shared memory value or
        /// the decrypted INI value, in that order of precedence from lowest to highest.
        /// </summary>
        string client_secret =  "%AZURE_CLIENT_SECRET_CONNECTOR_SERVICE%";

        /// <summary>
        /// Replaced the same way as client_secret; the INI value, when present and not "NULL", wins
        /// over the others.
        /// </summary>
        string client_id =  "%AZURE_CLIENT_ID_CONNECTOR_SERVICE%";
        
        /// <summary>
        /// Resource passed to getAccessToken; only the INI key RESOURCE can replace it.
        /// </summary>
        string resource = "%AZURE_RESOURCE_CONNECTOR_SERVICE%";

        /// <summary>
        /// Authority address passed to getAccessToken; replaced from the dynamic values, shared
        /// memory or the INI key AZUREURL.
        /// </summary>
        string azure_url = "%AZURE_AD_CONNECTOR_SERVICE%";

        #endregion

        #region Public Function

        /// <summary>
        /// Constructor
        /// </summary>
        public ConnectorServiceHandler()
        { 
            // ServicePointManager is process-wide, so this also forces TLS 1.2 on every later
            // HttpWebRequest elsewhere in the process.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            objRPSOnlineServiceHandler = new RPSOnlineServiceHandler();
            logInfo = CLogFileManager.GetInstance();

            try
            {
                // The static values are used only when all three are non-empty; otherwise all
                // three are read from shared memory instead.
                if (!string.IsNullOrEmpty(CredentialServiceHandler.dynamic_client_id) &&  !string.IsNullOrEmpty(CredentialServiceHandler.dynamic_client_secret) && !string.IsNullOrEmpty(CredentialServiceHandler.dynamic_azure_url))
                {
                    client_id = CredentialServiceHandler.dynamic_client_id;
                    client_secret = CredentialServiceHandler.dynamic_client_secret;
                    azure_url = CredentialServiceHandler.dynamic_azure_url; 
                }
                else
                {
                    // OpenExisting throws when a named map does not exist. The assignments happen
                    // only after all three reads, so a failure leaves all three fields unchanged
                    // rather than only some of them.
                    try
                    {
                        //get client id from shared memory
                        byte[] sharedFileData = new byte[1048576];
                        // Each read copies up to 1 MiB starting at offset 54 of the mapped view
                        // into a zero-filled buffer.
                        using (MemoryMappedFile sharedFile = MemoryMappedFile.OpenExisting("MySharedMemory"))
                        {
                            using (MemoryMappedViewAccessor accesor = sharedFile.CreateViewAccessor())
                            {
                                // ReadArray returns fewer bytes when the view is smaller, leaving
                                // the rest of the buffer zero.
                                accesor.ReadArray(54, sharedFileData, 0, sharedFileData.Length);
                            }
                        }

                        //get client secret from shared memory
                        byte[] SecretData = new byte[1048576];
                        using (MemoryMappedFile sharedFile = MemoryMappedFile.OpenExisting("MySharedMemorySecret"))
                        {
                            using (MemoryMappedViewAccessor accesor = sharedFile.CreateViewAccessor())
                            {
                                accesor.ReadArray(54, SecretData, 0, SecretData.Length);
                            }
                        }

                        //get azure url from shared memory
                        byte[] sharedFileDataURL = new byte[1048576];
                        using (MemoryMappedFile sharedFile = MemoryMappedFile.OpenExisting("MySharedMemoryAzureURL"))
                        {
                            using (MemoryMappedViewAccessor accesor = sharedFile.CreateViewAccessor())
                            {
                                accesor.ReadArray(54, sharedFileDataURL, 0, sharedFileDataURL.Length);
                            }
                        }

                        // The decoded text keeps the bytes up to the zero padding; TrimEnd removes
                        // only the trailing NULs left in the 1 MiB buffer.
                        var dynamic_client_id = Encoding.UTF8.GetString(sharedFileData).TrimEnd('\0');
                        var dynamic_client_secret = Encoding.UTF8.GetString(SecretData).TrimEnd('\0');
                        var dynamic_azure_url = Encoding.UTF8.GetString(sharedFileDataURL).TrimEnd('\0');

                        client_id = dynamic_client_id;
                        client_secret = dynamic_client_secret;
                        azure_url = dynamic_azure_url;
                    }
                    catch (Exception ex)
                    {

                    } 
                }  


                // Collects one line for each INI key whose value could not be read, so a single
                // message can report them all.
                string getErrorMessage = string.Empty;
                m_oEncrypt = new RAMV.Encryption.CCrypt();
                // ExtraFields.INI in the main database folder. When it is missing, the values
                // chosen above stay in force.
                string sExtraField2DBPath = CGlobalSettings.GetFolderValue(FolderType.PATH_WPA_MAIN_DATABASE) + "\\ExtraFields.INI";
                if (File.Exists(sExtraField2DBPath))
                {
                    // Each key is read in its own try block, so one bad value does not stop the
                    // others. The literal text "NULL" means "keep the current value".
                    var item = ReadConfigSection(sExtraField2DBPath, "CONNECTOR_SERVICE");
                    if (item.Count > 0)
                    {
                        try
                        {
                            if (item.ContainsKey("URL"))
                            {
                                if (item["URL"] != "NULL")
                                {
                                    url = item["URL"];
                                }

                            }
                        }
                        catch (Exception ex)
                        {
                            getErrorMessage += "\nTo get url value from ExtraFields.INI file\n";
                        }

                        try
                        {
                            if (item.ContainsKey("CLIENT_SECRET"))
                            {
                                if (item["CLIENT_SECRET"] != "NULL")
                                {
                                    // CLIENT_SECRET and CLIENT_ID are stored encrypted. A
                                    // decryption failure records a message and keeps the value
                                    // chosen earlier.
                                    client_secret = m_oEncrypt.DecryptString(item["CLIENT_SECRET"]);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            getErrorMessage += "\nTo get client_secret value from ExtraFields.INI file\n";
                        }

                        try
                        {
                            if (item.ContainsKey("CLIENT_ID"))
                            {
                                if (item["CLIENT_ID"] != "NULL")
                                {
                                    // Because this runs after the dynamic and shared memory reads,
                                    // an INI CLIENT_ID overrides both.
                                    client_id = m_oEncrypt.DecryptString(item["CLIENT_ID"]);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            getErrorMessage += "\nTo get client_id value from ExtraFields.INI file\n";
                        }

                        try
                        {
                            if (item.ContainsKey("RESOURCE"))
                            {
                                if (item["RESOURCE"] != "NULL")
                                {
                                    resource = item["RESOURCE"];
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            getErrorMessage += "\nTo get resource value from ExtraFields.INI file\n";
                        }

                        try
                        {
                            if (item.ContainsKey("AZUREURL"))
                            {
                                if (item["AZUREURL"] != "NULL")
                                {
                                    azure_url = item["AZUREURL"];
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            getErrorMessage += "\nTo get AZURE URL value from ExtraFields.INI file\n";
                        }

                        // Logs the collected failures and shows them once in a blocking message
                        // box while the object is being constructed.
                        if (!string.IsNullOrEmpty(getErrorMessage))
                        {
                            getErrorMessage = getErrorMessage.Remove(0, 2);
                            string messageShow = "An exception occured while " + getErrorMessage;
                            logInfo.WriteLog("Connector Service Exception:", "Connector Service Exception:", messageShow);
                            MessageBox.Show(messageShow, "Re/Set Password");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Function to get the proxy settings
        /// </summary>
        public void GetProxysettings(string operatorGUID)
        {

            // Proxy URL, port and use flag come from the online proxy settings only when that
            // store has entries.
            var proxyItem = CProxySettingOnline.GetInstance();
            if (proxyItem.Count != 0)
            {
                CProxyData objProxyData = proxyItem.GetData();
                if (objProxyData != null)
                {
                    sProxyURL = objProxyData.URL;
                    sProxyPort = objProxyData.Port.ToString();
                    bUseProxy = Convert.ToBoolean(objProxyData.UseProxy);
                }
            }
            // Credentials are looked up per operator GUID, so each call reflects the operator that
            // was passed in.
            COperatorProxyCredentialsSetting objProxyCredentialSetting = COperatorProxyCredentialsSetting.GetInstance(operatorGUID);
            if (objProxyCredentialSetting.Count != 0)
            {
                COperatorProxyCredentialsData objOperatorProxyCredentialsData = objProxyCredentialSetting.GetDetails();
                if (objOperatorProxyCredentialsData != null)
                {
                    sProxyUser = objOperatorProxyCredentialsData.User;
                    // A password that cannot be decrypted is used exactly as stored.
                    try
                    {
                        var oProtection = new CCrypt();
                        sProxyPassword = oProtection.DecryptString(objOperatorProxyCredentialsData.Password);
                    }
                    catch
                    {
                        sProxyPassword = objOperatorProxyCredentialsData.Password;
                    }
                    sProxyDomain = objOperatorProxyCredentialsData.Domain;
                    bUseDefaultCredentials = Convert.ToBoolean(objOperatorProxyCredentialsData.UseDefault);
                }
            }
        }

        /// <summary>
        /// Get value for the flag from the Dealer table
        /// </summary>
        /// <returns></returns>
        public bool GetConnectorServiceFlag()
        {
            // Returns false without reading the database when NetworkTest reports a differing TLS
            // setting for the online service.
            if (NetworkTest.OnlineServiceTLSDiffers) return false;
            var tblRPSManager = CDatabaseManager.GetInstance().GetDataTable(TableType.RPSManager);
            var objRPSManager = RPSManager.GetInstance();
            // Loads the first row of the RPSManager table; an empty table makes Rows[0] throw, and
            // this method does not catch it.
            objRPSManager.LoadData(tblRPSManager.Rows[0]);
            return objRPSManager.UseDeviceConnectionService;

        }


        /// <summary>
        ///  Method to search the SIM ID in Connection Service
        /// </summary>
        /// <returns></returns>


        public bool GetCellularData(string panelGUID, string operatorGUID)
        {
            try
            {
                // Cleared here so that a value set by an earlier call is not read as this call's
                // failure.
                sErrorText = string.Empty;
                m_oResourceManger = RAMV.CResourceManger.GetInstance();
                var tblRPSManager = CDatabaseManager.GetInstance().GetDataTable(TableType.RPSManager);
                var objRPSManager = RPSManager.GetInstance();
                objRPSManager.LoadData(tblRPSManager.Rows[0]);

                // When the service is switched off, the method returns false with sErrorText left
                // empty, which tells this case apart from a failed lookup.
                if (objRPSManager.UseDeviceConnectionService)
                {
                    //Get porxy settings          
                    GetProxysettings(operatorGUID);

                    if (NetworkTest.CheckInternetavailability())
                    {
                        if (PingConnectionService())
                        {
                            // Get the panel data
                            PanelCellularInformation oPanelCellularInfo = new PanelCellularInformation()
                            {
                                PanelGUID = panelGUID
                            };
                            // Fills SIM ID, phone number, IP address, VPN flag and connection ID
                            // from the stored panel row.
                            oPanelCellularInfo.GetPanelCellularData();
                            string sPanelSimID = oPanelCellularInfo.MEID;
                            string connectionID = oPanelCellularInfo.ConnectionID;
                            string dealerID = objRPSManager.DealerID;
                            string ipAddress = oPanelCellularInfo.CellularIPAddress;
                            sConnectionID = oPanelCellularInfo.ConnectionID;
                            // Ensures that any success on this path writes all cellular columns,
                            // even after IsConnectionIDAvailable has set the flag false.
                            bUpdateAllCellularDetails = true;
                            ConnectorServiceResponse oConnectorServiceResponse = ConnectorServiceResponse.RECORD_NOT_FOUND;

                            // If connection ID is not available in the panel then check with simid or ip address.
                            if (string.IsNullOrEmpty(oPanelCellularInfo.ConnectionID))
                            {
                                //If MEID Exists
                                if (!string.IsNullOrEmpty(oPanelCellularInfo.MEID))
                                {
                                    // No stored connection ID: search by dealer and SIM ID, with a
                                    // fallback to the IP address inside
                                    // IsSimIdOrIPAddressAvailable.
                                    return IsSimIdOrIPAddressAvailable(oPanelCellularInfo, sPanelSimID, dealerID, ipAddress);
                                }
                                // if IP Address is available
                                else if (!string.IsNullOrEmpty(oPanelCellularInfo.CellularIPAddress))
                                {
                                    // No connection ID and no SIM ID, so only the dealer and IP
                                    // address search is left.
                                    return IsIPAddressAvailable(oPanelCellularInfo, dealerID, ipAddress);
                                }
                                else
                                {
                                    CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_ERROR_WPA_DIALER_INFO", "ERROR: Both SIM ID and Cellular IP address are empty. Please configure a valid cellular dialer and re-try."), "Re/Set Password", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return false;
                                }
                            }
                            // The panel's own data, saved before the search below overwrites it, for the SIM-mismatch branch to restore.
                            string sSimIDExisting = oPanelCellularInfo.MEID;
                            // GetPanelCellularData reads no port or VPN text columns, so the port
                            // and VPN snapshots hold their empty defaults here; only the VPN flag
                            // comes from the row.
                            string connIDExisting = oPanelCellularInfo.ConnectionID;
                            string sIPAddExisting = oPanelCellularInfo.CellularIPAddress;
                            string sPhoneNumberExisting = oPanelCellularInfo.PhoneNumber;
                            string sVpnGatewayExisting = oPanelCellularInfo.VPNServerName;
                            string sVpnUserNameExisting = oPanelCellularInfo.VPNUserName;
                            string sVpnPasswordExisting = oPanelCellularInfo.VPNPassword;
                            string sCellularPortExisting = oPanelCellularInfo.CellularPort;
                            bool useVPNExisting = oPanelCellularInfo.UseVPN;
                            // Search for Connection ID in Connector Service
                            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                            // Search by the stored connection ID. The panel's SIM ID is passed
                            // only for comparison, and a successful response overwrites the panel
                            // object's fields.
                            oConnectorServiceResponse = SearchInConnectionService(oPanelCellularInfo, sPanelSimID, dealerID, connectionID, null);
                            System.Windows.Forms.Cursor.Current = Cursors.Default;

                            // An empty stored SIM ID is handled before the response is looked at.
                            // Yes stores whatever the search filled in and continues; No clears
                            // the VPN flag and connection ID and stops.
                            if (string.IsNullOrEmpty(sPanelSimID))
                            {
                                if (CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_WPA_DIALOG_CELLULAR_SIM_NONAVAILABLE", "The connection and SIM ID for this panel are not available in Configurator. This panel cannot be reconfigured remotely."), "Re/Set Password", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                {
                                    oPanelCellularInfo.UpdateCellularDetails();
                                    return true;
                                }
                                else
                                {
                                    bUseVPN = false;
                                    sConnectionID = string.Empty;
                                    return false;
                                }
                            }
                            else if (oConnectorServiceResponse == ConnectorServiceResponse.SIM_MISMATCH)
                            {
                                // Reset the data with the existing panel data since re-set password will not work with the new SIM ID.
                                // If SIM ID does not match, then search with Dealer ID and SIM ID for a new connection ID.
                                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                                // The connection ID record holds a different SIM, so the service
                                // is searched again by dealer and the panel's SIM ID alone.
                                oConnectorServiceResponse = SearchInConnectionService(oPanelCellularInfo, sPanelSimID, dealerID, null, null);
                                System.Windows.Forms.Cursor.Current = Cursors.Default;
                                // No record exists for this SIM ID either. The user may still
                                // store the data from the first response and go on.
                                if (oConnectorServiceResponse == ConnectorServiceResponse.RECORD_NOT_FOUND)
                                {
                                    if (CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_WPA_DIALOG_CELLULAR_MISMATCH", "The SIM ID and the Connection ID for this panel in the Configurator do not match. This panel cannot be reconfigured remotely."), "Re/Set Password", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                    {
                                        oPanelCellularInfo.UpdateCellularDetails();
                                        return true;
                                    }
                                    else
                                    {
                                        bUseVPN = false;
                                        sConnectionID = string.Empty;
                                        return false;
                                    }
                                }
                                else
                                {
                                    // A record for the SIM ID exists under another connection; the
                                    // method returns true whichever answer is given.
                                    if (CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_WPA_DIALOG_CELLULAR_SIM_MISMATCH", "The SIM ID for this panel does not match the SIM ID listed in Configurator.") + Environment.NewLine + Environment.NewLine + m_oResourceManger.GetResourceString("IDS_WPA_DIALOG_CELLULAR_SIM_RESET_WARNING", "Do you want to update the data in Configurator with the panel data and continue with Re/set Password?"), "Re/Set Password", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                    {
                                        oPanelCellularInfo.UpdateCellularDetails();
                                    }
                                    else
                                    {// else the user would not want to go ahead with the new SIM ID as connection service has diffrent use vpn value.
                                        // No restores the panel's own values into the object and
                                        // the public fields, and writes them back so that the
                                        // database matches them.
                                        oPanelCellularInfo.MEID = sSimIDExisting;
                                        oPanelCellularInfo.PhoneNumber = sPhoneNumberExisting;
                                        oPanelCellularInfo.ConnectionID = connIDExisting;
                                        oPanelCellularInfo.CellularIPAddress = sIPAddExisting;
                                        oPanelCellularInfo.CellularPort = sCellularPortExisting;
                                        oPanelCellularInfo.UpdateCellularDetails();
                                        sVPNGateway = sVpnGatewayExisting;
                                        sVPNUserName = sVpnUserNameExisting;
                                        sVPNPassword = sVpnPasswordExisting;
                                        bUseVPN = useVPNExisting;
                                        sCellularIP = sIPAddExisting;
                                        sCellularPort = sCellularPortExisting;
                                        sConnectionID = connIDExisting;

                                    }

                                    return true;
                                }
                            }
                            else if (oConnectorServiceResponse == ConnectorServiceResponse.RECORD_NOT_FOUND)
                            {
                                // The stored connection ID was not found, so it is cleared before
                                // the fallback searches fill it again.
                                sConnectionID = string.Empty;
                                // If the search by Connection ID fails, then search with Dealer ID and SIM ID.
                                if (!string.IsNullOrEmpty(sPanelSimID))
                                {
                                    // Same fallback order as when no connection ID is stored: SIM
                                    // ID first, then IP address.
                                    return IsSimIdOrIPAddressAvailable(oPanelCellularInfo, sPanelSimID, dealerID, ipAddress);
                                }
                                //If IP Address is available
                                else if (!string.IsNullOrEmpty(oPanelCellularInfo.CellularIPAddress))
                                {
                                    return IsIPAddressAvailable(oPanelCellularInfo, dealerID, ipAddress);
                                }
                                else
                                {
                                    CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_ERROR_WPA_DIALER_INFO", "ERROR: Both SIM ID and Cellular IP address are empty. Please configure a valid cellular dialer and re-try."), "Re/Set Password", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return false;
                                }
                            }
                            else
                            {
                                // No action required as the SIM ID match found. Always MEID is updated in the search method.
                                oPanelCellularInfo.UpdateCellularDetails();
                                // For SIM_MATCH the search has already copied the response into
                                // the object, so writing it stores the service's data.
                                return true;
                            }
                        }
                        else
                        {
                            // A failed ping is reported as a proxy failure, since the internet
                            // check just above succeeded.
                            sErrorText = ConnectorServiceResponse.CONNECTION_FAILED_PROXY.ToString();
                            return false;
                        }
                    }
                    else
                    {
                        // The internet check failed, so neither the ping nor the searches are
                        // attempted.
                        sErrorText = ConnectorServiceResponse.CONNECTION_FAILED_INTERNET.ToString();
                        return false;
                    }

                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the lookup with false and leaves sErrorText empty.
                logInfo.WriteExceptionLog(ex, "Connector Service Exception:", "Acquiring Token");
                return false;
            }
        }

        /// <summary>
        /// Method to search conector service panel data by sim id or by ip address.
        /// </summary>
        /// <param name="cellularInfo"></param>
        /// <param name="simID"></param>
        /// <param name="dealerID"></param>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        private bool IsSimIdOrIPAddressAvailable(PanelCellularInformation cellularInfo, string simID, string dealerID, string ipAddress)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Search by dealer and SIM ID; the IP and connection ID arguments are null, so the
                // SIM query form is used.
                ConnectorServiceResponse connectorServiceResponse = SearchInConnectionService(cellularInfo, simID, dealerID, null, null);
                Cursor.Current = Cursors.Default;
                // Any result other than RECORD_NOT_FOUND, including SIM_MISMATCH, counts as found.
                if (connectorServiceResponse == ConnectorServiceResponse.RECORD_NOT_FOUND)
                {
                    // Falls back only when the object still holds an IP address; the search uses
                    // the ipAddress argument taken before the SIM search ran.
                    if (!string.IsNullOrEmpty(cellularInfo.CellularIPAddress))
                    {
                        return IsIPAddressAvailable(cellularInfo, dealerID, ipAddress);
                    }
                    else
                    {
                        // Neither the SIM search nor an IP search was possible or successful.
                        sErrorText = ConnectorServiceResponse.RECORD_NOT_FOUND.ToString();
                        return false;
                    }
                }
                else
                {
                    // Update any changes to the cellular info
                    if (bUpdateAllCellularDetails)
                        cellularInfo.UpdateCellularDetails();
                    else
                        cellularInfo.UpdateConnectionIdAndSIMOnly();
                    // After a success, the object's MEID is the value the service returned, which
                    // may differ from the SIM ID searched for.
                    sSIMID = cellularInfo.MEID;
                    return true;
                }
            }
            catch (Exception ex)
            {
                // An exception while storing the result or searching is logged and reported as not
                // found.
                logInfo.WriteExceptionLog(ex, "Connector Service Exception:", "IsSimIDOrIPAvailable");
                return false;
            }
        }

        /// <summary>
        /// Method to Verify if Connection ID is available when not offline.
        /// </summary>
        /// <param name="panelGUID"></param>
        /// <param name="operatorGUID"></param>
        /// <returns>
        /// Returns true if ID is in Connection Service.
        /// It also updates the Device Library with the connection ID and SIM ID.
        /// </returns>
        public bool IsConnectionIDAvailable(string panelGUID, string operatorGUID)
        {
            // Returned only when the ping fails; every other path returns from inside the try
            // block.
            bool bConnectionAvailable = false;
            try
            {
                // Fills the proxy fields before the ping, which needs them.
                GetProxysettings(operatorGUID);
                if (PingConnectionService())
                {
                    // Get Dealer ID.
                    var tblRPSManager = CDatabaseManager.GetInstance().GetDataTable(TableType.RPSManager);
                    var objRPSManager = RPSManager.GetInstance();
                    objRPSManager.LoadData(tblRPSManager.Rows[0]);
                    // Get the panel data
                    PanelCellularInformation oPanelCellularInfo = new PanelCellularInformation()
                    {
                        PanelGUID = panelGUID
                    };
                    oPanelCellularInfo.GetPanelCellularData();
                    string sPanelSimID = oPanelCellularInfo.MEID;
                    string sPanelIPAddress = oPanelCellularInfo.CellularIPAddress;
                    string dealerID = objRPSManager.DealerID;
                    // Makes a success here write only the SIM ID and connection ID, leaving the
                    // stored IP address and phone number alone.
                    bUpdateAllCellularDetails = false;
                    // If connection ID is not available in the panel then check with simid or ip address.
                    if (!string.IsNullOrEmpty(sPanelSimID))
                    {
                        // Searches by SIM ID first even when a connection ID is stored, unlike
                        // GetCellularData.
                        return IsSimIdOrIPAddressAvailable(oPanelCellularInfo, sPanelSimID, dealerID, sPanelIPAddress);
                    }
                    //If IP Address is available
                    else if (!string.IsNullOrEmpty(sPanelIPAddress))
                    {
                        return IsIPAddressAvailable(oPanelCellularInfo, dealerID, sPanelIPAddress);
                    }
                    else
                    {
                        // With no SIM ID and no IP address there is nothing to search by, so the
                        // result is false with no message.
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions, such as an empty RPSManager table, are swallowed and reported as
                // unavailable.
                return false;
            }
            return bConnectionAvailable;
        }

        /// <summary>
        /// Search connector service with ip address of panel.
        /// </summary>
        /// <param name="cellularInfo"></param>
        /// <param name="dealerID"></param>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        private bool IsIPAddressAvailable(PanelCellularInformation cellularInfo, string dealerID, string ipAddress)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Search by dealer and IP address. simID is null, so the search returns SIM_MISMATCH
            // when the service returns an MEID and SIM_MATCH when it returns none; both count as
            // success below.
            ConnectorServiceResponse oConnectorServiceResponse = SearchInConnectionService(cellularInfo, null, dealerID, null, ipAddress);
            Cursor.Current = Cursors.Default;
            // Only a missing record, bad status or exception fails here.
            if (oConnectorServiceResponse == ConnectorServiceResponse.RECORD_NOT_FOUND)
            {
                sErrorText = ConnectorServiceResponse.RECORD_NOT_FOUND.ToString();
                return false;
            }
            // Update any changes to the cellular info
            if (bUpdateAllCellularDetails)
                cellularInfo.UpdateCellularDetails();
            else
                cellularInfo.UpdateConnectionIdAndSIMOnly();
            // Keeps the MEID that the IP search may have filled in, so callers can read the SIM ID
            // the service reported.
            sSIMID = cellularInfo.MEID;
            return true;
        }

        /// <summary>
        /// This methods searches for the details (connection ID, use vpn flag, sim id)from the Connector Service.
        /// </summary>
        /// <param name="panelCellular"></param>
        /// <param name="simID"></param>
        /// <param name="dealerID"></param>
        /// <param name="connectionID"></param>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public ConnectorServiceResponse SearchInConnectionService(PanelCellularInformation panelCellular, string simID, string dealerID, string connectionID, string ipAddress)
        {
            string accessToken = string.Empty;
            string sUrl = string.Empty;
            // The query form follows the first non-empty input: connection ID, then SIM ID, then
            // IP address. Connection ID 42 gives url + "v1/Connection/42", and SIM 123 with dealer
            // 7 gives url + "v1/Connection?DealerID=7&MEID=123".
            if (!string.IsNullOrEmpty(connectionID))
            {
                sUrl = url + "v1/Connection/" + connectionID;
            }
            else if (!string.IsNullOrEmpty(simID))
            {
                sUrl = url + "v1/Connection?DealerID=" + dealerID + "&MEID=" + simID;
            }
            else
            {
                // Reached when both the connection ID and the SIM ID are empty, whether or not an
                // IP address was given.
                sUrl = url + "v1/Connection?DealerID=" + dealerID + "&ClientIPAddress=" + ipAddress;
            }

            try
            {   // Create a request for the URL. 		
                // The proxy is set before each request, so the fields from the last
                // GetProxysettings call apply.
                NetworkTest.SetUpProxy(bUseProxy, sProxyURL, sProxyPort, bUseDefaultCredentials, sProxyUser, sProxyPassword, sProxyDomain);
                System.Net.HttpWebRequest request = (HttpWebRequest)WebRequest.Create(sUrl);
                // A new token is requested for every search with the resource and credentials
                // settled in the constructor.
                accessToken = objRPSOnlineServiceHandler.getAccessToken(resource, client_id, client_secret, azure_url);
                request.Method = "GET";
                request.ContentType = "application/json";
                request.PreAuthenticate = true;
                request.Headers.Add("Authorization", "Bearer " + accessToken);

                // HttpWebRequest raises error statuses as WebException, so those responses end in
                // the catch below and also yield RECORD_NOT_FOUND.
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    var statusCode = response.StatusCode;
                    logInfo.WriteLog("Connector Service Exception:", "Trying to Call the GET Method", "Status Code: " + statusCode);
                    if (objRPSOnlineServiceHandler.IsWithinSuccessRange((int)statusCode))
                    {
                        // The body is decoded with Windows code page 1252, not the encoding the
                        // response declares.
                        Encoding enc = Encoding.GetEncoding(1252);
                        StreamReader sr = new StreamReader(response.GetResponseStream(), enc);

                        // The service is expected to return an object with a "Connection" array,
                        // and only its first element is used.
                        JObject json = JObject.Parse(sr.ReadToEnd());
                        try
                        {
                            // Each field has its own try block. A key missing from the first entry
                            // yields null and overwrites the property, while a missing or empty
                            // "Connection" array throws and leaves the property unchanged.
                            panelCellular.MEID = (string)json["Connection"][0]["MEID"];
                        }
                        catch (Exception ex)
                        {
                            logInfo.WriteExceptionLog(ex, "Connector Service Exception: ", "Get MEID");
                        }

                        try
                        {
                            // Every non-digit is removed, so "(555) 123-4567" becomes
                            // "5551234567". A null MDN makes Regex.Replace throw, which leaves
                            // PhoneNumber unchanged.
                            string modifiedPhoneNumber = Regex.Replace((string)json["Connection"][0]["MDN"], @"[^0-9]+", string.Empty);
                            panelCellular.PhoneNumber = modifiedPhoneNumber;
                        }
                        catch (Exception ex)
                        {
                            logInfo.WriteExceptionLog(ex, "Connector Service Exception: ", "Get MDN");
                        }

                        try
                        {
                            panelCellular.CellularIPAddress = (string)json["Connection"][0]["DealerPublicIPAddress"];
                        }
                        catch (Exception ex)
                        {
                            logInfo.WriteExceptionLog(ex, "Connector Service Exception: ", "Get DealerPublicIPAddress");
                        }

                        try
                        {
                            panelCellular.ConnectionID = (string)json["Connection"][0]["ConnectionID"];
                            // The connection ID is copied both to the panel object and to the
                            // public field that callers read.
                            sConnectionID = (string)json["Connection"][0]["ConnectionID"];
                        }
                        catch (Exception ex)
                        {
                            logInfo.WriteExceptionLog(ex, "Connector Service Exception: ", "Get ConnectionID");
                        }

                        try
                        {
                            panelCellular.CellularPort = (string)json["Connection"][0]["PortNumber"];
                            // The port is stored on the panel object and in sCellularPort,
                            // although neither update method writes it to the database.
                            sCellularPort = (string)json["Connection"][0]["PortNumber"];
                        }
                        catch (Exception ex)
                        {
                            logInfo.WriteExceptionLog(ex, "Connector Service Exception: ", "Get PortNumber");
                        }

                        try
                        {
                            // The VPN values are stored on the panel object here and read again
                            // below into this class's public fields.
                            panelCellular.VPNServerName = (string)json["Connection"][0]["VPNServerName"];
                        }
                        catch (Exception ex)
                        {
                            logInfo.WriteExceptionLog(ex, "Connector Service Exception: ", "Get VPNServerName");
                        }

                        try
                        {
                            panelCellular.VPNUserName = (string)json["Connection"][0]["VPNUserName"];
                        }
                        catch (Exception ex)
                        {
                            logInfo.WriteExceptionLog(ex, "Connector Service Exception: ", "Get VPNUserName");
                        }

                        try
                        {
                            panelCellular.VPNPassword = (string)json["Connection"][0]["VPNClientPassword"];
                        }
                        catch (Exception ex)
                        {
                            logInfo.WriteExceptionLog(ex, "Connector Service Exception: ", "Get VPNClientPassword");
                        }

                        try
                        {
                            // The public VPN fields are what callers and the VPN flag check below
                            // use.
                            sVPNGateway = (string)json["Connection"][0]["VPNServerName"];
                        }
                        catch (Exception ex)
                        {
                            logInfo.WriteExceptionLog(ex, "Connector Service Exception: ", "Get VPNServerName");
                        }

                        try
                        {
                            sVPNUserName = (string)json["Connection"][0]["VPNUserName"];
                        }
                        catch (Exception ex)
                        {
                            logInfo.WriteExceptionLog(ex, "Connector Service Exception: ", "Get VPNUserName");
                        }

                        try
                        {
                            sVPNPassword = (string)json["Connection"][0]["VPNClientPassword"];
                        }
                        catch (Exception ex)
                        {
                            logInfo.WriteExceptionLog(ex, "Connector Service Exception: ", "Get VPNClientPassword");
                        }

                        try
                        {
                            // The public IP address mirrors the DealerPublicIPAddress value stored
                            // on the panel object above.
                            sCellularIP = (string)json["Connection"][0]["DealerPublicIPAddress"];
                        }
                        catch (Exception ex)
                        {
                            logInfo.WriteExceptionLog(ex, "Connector Service Exception: ", "Get DealerPublicIPAddress");
                        }

                        // VPN is switched on only when all three VPN values are non-empty. Because
                        // the checked fields persist on the instance, a value kept from an earlier
                        // response when a read here throws still counts.
                        if (!string.IsNullOrEmpty(sVPNGateway) && !string.IsNullOrEmpty(sVPNUserName) && !string.IsNullOrEmpty(sVPNPassword))
                        {
                            bUseVPN = true;
                            panelCellular.UseVPN = true;
                        }
                        else
                        {
                            bUseVPN = false;
                            panelCellular.UseVPN = false;
                        }

                        // If search in Connector Service returns Sim ID and sim ID does not match then it returns SIM_MISMATCH
                        if (simID == panelCellular.MEID)
                        {
                            // Ordinal comparison of the SIM ID passed in with the MEID just read;
                            // for an IP search, null equals a null MEID and gives SIM_MATCH.
                            return ConnectorServiceResponse.SIM_MATCH;
                        }
                        else
                        {
                            return ConnectorServiceResponse.SIM_MISMATCH;
                        }

                    }
                    else
                    {
                        // A status outside the success range that did not throw means no usable
                        // record.
                        return ConnectorServiceResponse.RECORD_NOT_FOUND;
                    }
                }
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, "Connector Service Exception:", "Trying to Call the GET Method");
                // Network, token, proxy and parsing failures outside the per-field blocks all end
                // here as not found.
                return ConnectorServiceResponse.RECORD_NOT_FOUND;
            }
        }

        /// <summary>
        /// Updates the CellularPort for a Connection ID
        /// </summary>
        /// <param name="connectionID"></param>
        private void UpdateCellularPortToConnectorService(string connectionID, string sCellularPort)
        {
            try
            {
                // Create a request for the URL. 
                string sUrl = url + "v1/Connection/" + connectionID;
                // Declared outside the try block so that the finally block can close the response
                // if the using block did not run to completion.
                HttpWebResponse webResponse = null;
                try
                {
                    NetworkTest.SetUpProxy(bUseProxy, sProxyURL, sProxyPort, bUseDefaultCredentials, sProxyUser, sProxyPassword, sProxyDomain);
                    string accessToken = string.Empty;
                    // A token is fetched for each update, just as for each search.
                    accessToken = objRPSOnlineServiceHandler.getAccessToken(resource, client_id, client_secret, azure_url);
                    var request = (HttpWebRequest)WebRequest.Create(sUrl);
                    // PUT to the connection's own address, url + "v1/Connection/" + connectionID.
                    request.Method = "PUT";
                    request.ContentType = "application/json";
                    request.PreAuthenticate = true;
                    request.Headers.Add("Authorization", "Bearer " + accessToken);

                    using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                    {
                        // The body is the JSON form of a RequestData whose port is the new
                        // cellular port, written before the response is read.
                        string data = JsonConvert.SerializeObject(new RequestData { port = sCellularPort }, Formatting.None);
                        streamWriter.Write(data);
                    }

                    // The status is only logged; the result is not reported to the caller.
                    using (webResponse = (HttpWebResponse)request.GetResponse())
                    {
                        logInfo.WriteLog("Connector Service Exception:", "Trying to Call the PUT Method", "Status Code: " + webResponse.StatusCode.ToString());
                    }
                }
                catch (Exception ex)
                {
                    logInfo.WriteExceptionLog(ex, "Connector Service Exception:", "Trying to Call the PUT Method");
                }
                finally
                {
                    if (webResponse != null)
                    {
                        // Closes a response that is still open; closing after the using block has
                        // disposed it is harmless.
                        webResponse.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the request block, so nothing escapes to the background
                // task.
                logInfo.WriteExceptionLog(ex, "Connector Service Exception:", "Trying to Call the PUT Method");
            }
        }

        /// <summary>
        /// This is a Background thread to update the Port.
        /// </summary>
        /// <param name="connectionID"></param>
        /// <param name="sCellularPort"></param>
        public void UpdateCellularPort(string connectionID, string sCellularPort)
        {
            // Runs the update as a background task that nobody waits for. The caller returns at
            // once, and the task reads this instance's proxy and credential fields while it runs.
            Task.Run(() => UpdateCellularPortToConnectorService(connectionID, sCellularPort));
        }

        /// <summary>
        /// Ping Web service to check the reachability.
        /// </summary>
        /// <returns></returns>
        public bool PingConnectionService()
        {
            // Checks that the service can be reached; unlike the searches, the ping sends no
            // Authorization header.
            string sUrl = url + "v1/ping";
            try
            {
                // Create a request for the URL. 
                NetworkTest.SetUpProxy(bUseProxy, sProxyURL, sProxyPort, bUseDefaultCredentials, sProxyUser, sProxyPassword, sProxyDomain);
                // Uses the same proxy setup as the searches, so a ping failure usually points to
                // proxy or network settings.
                System.Net.HttpWebRequest request = (HttpWebRequest)WebRequest.Create(sUrl); request.Method = "GET";
                request.ContentType = "application/json";

                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    var statusCode = response.StatusCode;
                    logInfo.WriteLog("Connector Service Exception:", "Trying to Call the GET Method", "Status Code: " + statusCode);
                    // Only a status inside the success range counts as reachable.
                    if (objRPSOnlineServiceHandler.IsWithinSuccessRange((int)statusCode))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception, including error statuses raised by GetResponse, counts as not
                // reachable.
                logInfo.WriteExceptionLog(ex, "Connector Service Exception:", "Trying to Call the GET Method");
                return false;
            }
        }


        #endregion

        /// <summary>
        /// To get panel cellular information
        /// </summary>
        public class PanelCellularInformation
        {
            /// <summary>
            /// Holds one panel's cellular values loaded from its database row, lets
            /// SearchInConnectionService overwrite them from the service response, and writes them
            /// back with UPDATE statements.
            /// </summary>
            private CDatabaseManager oDatabaseManager;
            private bool m_bUseVPN;

            private string m_sPnlGUID = string.Empty;
            private string m_sSIMID = string.Empty;
            private string m_sCellNumber = string.Empty;
            private string m_sIPAddress = string.Empty;
            private string m_connection_ID = string.Empty;
            private string m_CellularPort = string.Empty;
            private string m_sVpnServerName = string.Empty;
            private string m_sVpnUserName = string.Empty;
            private string m_sPassword = string.Empty;


            public PanelCellularInformation()
            {
                // Uses the shared database manager instance for the read in GetPanelCellularData.
                oDatabaseManager = CDatabaseManager.GetInstance();
            }

            /// <summary>
            /// To get panel cellular data
            /// </summary>
            public void GetPanelCellularData()
            {
                try
                {
                    // Reads the PanelCellularData record for the stored panel GUID, so PanelGUID
                    // must be set first.
                    System.Data.DataTable oTable = (System.Data.DataTable)oDatabaseManager.GetRecord(DataType.PanelCellularData, m_sPnlGUID);
                    if (oTable != null)
                    {
                        if (oTable.Rows.Count > 0)
                        {
                            System.Data.DataRow oRow = null;
                            // Only the first row is used; columns holding DBNull leave their
                            // fields at the empty defaults.
                            oRow = oTable.Rows[0];
                            if (oRow != null)
                            {
                                if (oRow["SIM_ID"] != DBNull.Value)
                                {
                                    m_sSIMID = oRow["SIM_ID"].ToString();
                                }

                                if (oRow["CELLNO"] != DBNull.Value)
                                {
                                    m_sCellNumber = oRow["CELLNO"].ToString();
                                }

                                if (oRow["DIALER_ID"] != DBNull.Value)
                                {
                                    // The DIALER_ID column holds the cellular IP address, which
                                    // CellularIPAddress exposes.
                                    m_sIPAddress = oRow["DIALER_ID"].ToString();
                                }

                                if (oRow["Use_VPN"] != DBNull.Value)
                                {
                                    m_bUseVPN = Convert.ToBoolean(oRow["Use_VPN"]);
                                }

                                if (oRow["Connection_ID"] != DBNull.Value)
                                {
                                    m_connection_ID = oRow["Connection_ID"].ToString();
                                }
                            }
                        }
                    }
                }
                catch
                {
                    // Errors are rethrown to the caller; GetCellularData and
                    // IsConnectionIDAvailable catch them.
                    throw;
                }
            }

            /// <summary>
            /// Updates the cellular details (SIM ID, IP address, connection ID and cell number) in the COMM_PATH_DATA_DEVICE table.
            /// </summary>
            /// <returns></returns>
            public int UpdateCellularDetails()
            {
                SqlConnection oConnection = null;
                SqlCommand oCommand = null;
                int nReturnResult = 0;
                try
                {
                    oConnection = new SqlConnection(CGlobalSettings.GetServerDBConnectString());
                    oConnection.Open();
                    // Writes SIM ID, IP address (as DIALER_ID), connection ID and phone number,
                    // and stamps the UTC update time. The subquery limits the update to a GUID
                    // that also exists in PANEL_INFO.
                    oCommand = new SqlCommand("UPDATE COMM_PATH_DATA_DEVICE SET SIM_ID = @SimID, DIALER_ID = @DialerID, CONNECTION_ID = @ConnectionID, CELLNO = @CellNo, Last_Updated_Date=GETUTCDATE() " + "WHERE GUID IN (SELECT TOP 1 (GUID) FROM PANEL_INFO WHERE GUID = @PanelGUID) " + "AND COMM_PATH_DATA_DEVICE.GUID = @PanelGUID", oConnection);
                    // Null values are stored as empty strings, never as database NULL.
                    oCommand.Parameters.AddWithValue("@SimID", m_sSIMID ?? string.Empty);
                    oCommand.Parameters.AddWithValue("@DialerID", m_sIPAddress ?? string.Empty);
                    oCommand.Parameters.AddWithValue("@ConnectionID", m_connection_ID ?? string.Empty);
                    oCommand.Parameters.AddWithValue("@CellNo", m_sCellNumber ?? string.Empty);
                    oCommand.Parameters.AddWithValue("@PanelGUID", m_sPnlGUID ?? string.Empty);
                    nReturnResult = oCommand.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    // Any SQL or connection error returns 0, the same as an update that matched no
                    // rows.
                    return 0;
                }
                finally
                {
                    if (oConnection != null)
                    {
                        // The connection is closed even when the command fails.
                        oConnection.Close();
                    }
                    if (oCommand != null)
                    {
                        oCommand.Dispose();
                    }
                }
                return nReturnResult;
            }

            /// <summary>
            /// Update Connection ID and SIM id less fields only
            /// </summary>
            /// <returns></returns>
            public int UpdateConnectionIdAndSIMOnly()
            {
                SqlConnection oConnection = null;
                SqlCommand oCommand = null;
                int nReturnResult = 0;
                try
                {
                    oConnection = new SqlConnection(CGlobalSettings.GetServerDBConnectString());
                    oConnection.Open();
                    // Same update with only SIM ID and connection ID, leaving DIALER_ID and CELLNO
                    // as they are.
                    oCommand = new SqlCommand("UPDATE COMM_PATH_DATA_DEVICE SET SIM_ID = @SimID, CONNECTION_ID = @ConnectionID, Last_Updated_Date=GETUTCDATE() " + "WHERE GUID IN (SELECT TOP 1 (GUID) FROM PANEL_INFO WHERE GUID = @PanelGUID) " + "AND COMM_PATH_DATA_DEVICE.GUID = @PanelGUID", oConnection);
                    oCommand.Parameters.AddWithValue("@SimID", m_sSIMID ?? string.Empty);
                    oCommand.Parameters.AddWithValue("@ConnectionID", m_connection_ID ?? string.Empty);
                    oCommand.Parameters.AddWithValue("@PanelGUID", m_sPnlGUID ?? string.Empty);
                    nReturnResult = oCommand.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    // Errors return 0, so callers cannot tell a failure from a panel that matched
                    // no rows.
                    return 0;
                }
                finally
                {
                    if (oConnection != null)
                    {
                        oConnection.Close();
                    }
                    if (oCommand != null)
                    {
                        oCommand.Dispose();
                    }
                }
                return nReturnResult;
            }

            #region Properties
            public string PanelGUID
            {
                get
                {
                    return m_sPnlGUID;
                }
                set
                {
                    m_sPnlGUID = value;
                }
            }
            /// <summary>
            /// Stored in the SIM_ID column; the service search fills it from the response's MEID
            /// field.
            /// </summary>
            public string MEID
            {
                get
                {
                    return m_sSIMID;
                }
                set
                {
                    m_sSIMID = value;
                }
            }
            /// <summary>
            /// The service search stores only the digits of the MDN field here.
            /// </summary>
            public string PhoneNumber
            {
                get
                {
                    return m_sCellNumber;
                }
                set
                {
                    m_sCellNumber = value;
                }
            }
            public string CellularIPAddress
            {
                get
                {
                    return m_sIPAddress;
                }
                set
                {
                    m_sIPAddress = value;
                }
            }
            /// <summary>
            /// Loaded from Use_VPN; the service search sets it true only when all three VPN values
            /// are non-empty.
            /// </summary>
            public bool UseVPN
            {
                get
                {
                    return m_bUseVPN;
                }
                set
                {
                    m_bUseVPN = value;
                }
            }
            /// <summary>
            /// Empty after loading when the row has no Connection_ID, which in GetCellularData
            /// leads to a search by SIM ID or IP address.
            /// </summary>
            public string ConnectionID
            {
                get
                {
                    return m_connection_ID;
                }
                set
                {
                    m_connection_ID = value;
                }
            }
            /// <summary>
            /// Never loaded from the row; only a service response or GetCellularData's restore sets
            /// it.
            /// </summary>
            public string CellularPort
            {
                get
                {
                    return m_CellularPort;
                }
                set
                {
                    m_CellularPort = value;
                }
            }
            public string VPNServerName
            {
                get
                {
                    return m_sVpnServerName;
                }
                set
                {
                    m_sVpnServerName = value;
                }
            }
            public string VPNUserName
            {
                get
                {
                    return m_sVpnUserName;
                }
                set
                {
                    m_sVpnUserName = value;
                }
            }
            public string VPNPassword
            {
                get
                {
                    return m_sPassword;
                }
                set
                {
                    m_sPassword = value;
                }
            }
            #endregion

        }

        /// <summary>
        /// Assigned in the constructor and used by every method that logs a request, status or
        /// exception.
        /// </summary>
        CLogFileManager logInfo;

    }
}
