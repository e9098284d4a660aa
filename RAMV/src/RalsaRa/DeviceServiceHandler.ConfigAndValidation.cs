/*
 * Builds the panel text, passcode and account-name structure from a stored panel programming file,
 * loads the online-service endpoints and client credentials when the handler is built, and guards
 * the calls that fetch a panel's device record. The constructor fills the credential fields in
 * layers: values from CredentialServiceHandler when all three are present, otherwise three
 * shared-memory maps, and then any non-empty INI entries on top, so an INI value wins over both.
 * GetDeviceInformation runs Validation first, then DeviceIDInfo, which may ping the GraphQL
 * endpoint and store a newly fetched device ID, and only then requests an access token and calls
 * the device endpoint. The proxy fields, m_CiamToken and m_DeviceID are instance state, so a value
 * one method sets is what the next method reads.
 */
using System;
using System.Collections.Generic;
using System.IO.MemoryMappedFiles;
using System.Reflection;

namespace RalsaRa
{
    public partial class DeviceServiceHandler
    {
        #region Private Variables

        private string m_sServiceInput = string.Empty;
        
        //readdata from ini file
        #region Configurable data
        private string client_secret = CRpsOnlserviceVariableConstant.ClientSecretDefault;
        /// <summary>
        /// client_id, client_secret, azure_url and graphazure_url start from these constants, but
        /// the constructor may replace them from CredentialServiceHandler, from shared memory and
        /// then from the INI file, in that order.
        /// </summary>
        private string client_id = CRpsOnlserviceVariableConstant.ClientIdDefaultValue;
        private string url = CRpsOnlserviceVariableConstant.urlDefault;
        private string resource = CRpsOnlserviceVariableConstant.resourceDefault;
        private string azure_url = CRpsOnlserviceVariableConstant.azure_url;
        private string graphql_url = CRpsOnlserviceVariableConstant.graphql_url;
        private string graph_resource = CRpsOnlserviceVariableConstant.graph_resource;
        private string graphazure_url = CRpsOnlserviceVariableConstant.graphazure_url;
        
        #endregion

        #endregion Private Variables

        #region Private Methods

        #region US1B_V2

        /// <summary>
        /// Fills PanelDataInfo from the programming file at strPifDatFile, using the counts in
        /// subItemInfo to decide how many items of each text kind to read. Every value is fetched
        /// by a triple of parameter index, item index and page index, so each block below first
        /// sets PifParameterIndex and PageIndex and then loops over the item index. The same
        /// PanelDataInfo object is returned on success and on failure.
        /// </summary>
        private panelConnector US1BPanelPifInfo(panelConnector PanelDataInfo, string strPifDatFile, PanelParameterMeasurements subItemInfo)
        { 
            try
            {

                short PifParameterIndex;
                short PageIndex;

                // One definition object serves every read below; the file must be loaded into it
                // before the first IPifDef_GetParam call, or no parameter can be read.
                PDUS1B_V2.clsPif PanelPifD = new PDUS1B_V2.clsPifClass();

                object RetValue = null;
                string PifPINString = String.Empty;

                PanelPifD.IPifDef_LoadPIF(ref strPifDatFile);

                // Any panelData the caller passed in is replaced here, so the text lists are
                // always rebuilt from the file and never merged with earlier content.
                PanelDataInfo.panelData =new PanelData();
                PanelDataInfo.panelData.PanelTextData = new PanelTextData();

                string TextValue = String.Empty;

                #region General Passcode
                //Remote application password
                PifParameterIndex = 3;
                PageIndex = 63;
                short ParamItemIndex = 0;
                // RetValue is reused for every read and overwritten on each call; if a read leaves
                // it null, the ToString on the next line throws and control jumps to the catch
                // with the lists built so far.
                PanelPifD.IPifDef_GetParam(ref PifParameterIndex, ref ParamItemIndex, ref PageIndex, ref RetValue);
                // The stored value is cut at the first NUL, so only the text before it is kept;
                // for example "1234\0\0\0" becomes "1234", and a value that starts with NUL
                // becomes an empty string.
                PifPINString = RetValue.ToString().Split('\0')[0];
                // Passcodes is replaced as well, so RemoteApp is the only passcode set on the
                // returned object.
                PanelDataInfo.passcodes = new Passcodes();
                PanelDataInfo.passcodes.RemoteApp = PifPINString;               
                #endregion

                #region Texts
                PifParameterIndex = 8;
                PageIndex = 5;


                // PrimaryLanguage
                PanelDataInfo.panelData.PanelTextData.PrimaryLanguage = new PrimaryLanguage();
                #region point texts
                PanelDataInfo.panelData.PanelTextData.PrimaryLanguage.PointTextList = new List<Text>();
                // Item indexes are zero-based when read and one-based when stored: item 0 is added
                // with index 1, item 1 with index 2. A count of zero leaves an empty list, not
                // null.
                for (short PointTextCount = 0; PointTextCount < subItemInfo.TotalPointsTextCount; PointTextCount++)
                {
                    PanelPifD.IPifDef_GetParam(ref PifParameterIndex, ref PointTextCount, ref PageIndex, ref RetValue);
                    TextValue = RetValue.ToString().Split('\0')[0];
                    PanelDataInfo.panelData.PanelTextData.PrimaryLanguage.PointTextList.Add(new Text { index = PointTextCount + 1, text = TextValue });
                }
                #endregion


                PifParameterIndex = 1;
                PageIndex = 62;
                #region partition texts
                PanelDataInfo.panelData.PanelTextData.PrimaryLanguage.PartitionTextList = new List<Text>();
                // Partition texts are read the same way as point texts, over TotalAreaTextCount
                // items.
                for (short PartitionTextCount = 0; PartitionTextCount < subItemInfo.TotalAreaTextCount; PartitionTextCount++)
                {
                    PanelPifD.IPifDef_GetParam(ref PifParameterIndex, ref PartitionTextCount, ref PageIndex, ref RetValue);
                    TextValue= RetValue.ToString().Split('\0')[0];
                    PanelDataInfo.panelData.PanelTextData.PrimaryLanguage.PartitionTextList.Add(new Text { index = PartitionTextCount + 1, text = TextValue });
                }
                #endregion


                PifParameterIndex = 32;
                PageIndex = 1;
                #region output texts
                PanelDataInfo.panelData.PanelTextData.PrimaryLanguage.OutputTextList = new List<Text>();
                for (short OutputTextCount = 0; OutputTextCount < subItemInfo.TotalOutputsTextCount; OutputTextCount++)
                {
                    //3,4,5,6,7--blank
                    if (OutputTextCount >= 3 && OutputTextCount < 8)
                    {
                        continue;
                    }

                    PanelPifD.IPifDef_GetParam(ref PifParameterIndex, ref OutputTextCount, ref PageIndex, ref RetValue);
                    TextValue = RetValue.ToString().Split('\0')[0];
                    PanelDataInfo.panelData.PanelTextData.PrimaryLanguage.OutputTextList.Add(new Text { index = OutputTextCount + 1, text = TextValue });
                }
                #endregion

                #region door texts
                PanelDataInfo.panelData.PanelTextData.PrimaryLanguage.DoorTextList = new List<Text>();
                // Primary-language door texts are read for every panel type, as in the
                // secondary-language door loop below.
                PifParameterIndex = 45;
                PageIndex = 1;
                for (short DoorTextCount = 0; DoorTextCount < subItemInfo.TotalDoorsTextCount; DoorTextCount++)
                {
                    PanelPifD.IPifDef_GetParam(ref PifParameterIndex, ref DoorTextCount, ref PageIndex, ref RetValue);
                    TextValue = RetValue.ToString().Split('\0')[0];
                    PanelDataInfo.panelData.PanelTextData.PrimaryLanguage.DoorTextList.Add(new Text { index = DoorTextCount + 1, text = TextValue});
                }
                #endregion


                PifParameterIndex = 38;
                PageIndex = 4;
                #region camera texts
                PanelDataInfo.panelData.PanelTextData.PrimaryLanguage.CameraTextList = new List<Text>();
                // Camera texts use TotalIPCameraTextCount as the item count and follow the same
                // one-based index scheme.
                for (short CameraTextCount = 0; CameraTextCount < subItemInfo.TotalIPCameraTextCount; CameraTextCount++)
                {
                    PanelPifD.IPifDef_GetParam(ref PifParameterIndex, ref CameraTextCount, ref PageIndex, ref RetValue);
                    TextValue = RetValue.ToString().Split('\0')[0];       
                    PanelDataInfo.panelData.PanelTextData.PrimaryLanguage.CameraTextList.Add(new Text { index = CameraTextCount + 1, text = TextValue });
                }
                #endregion

                PifParameterIndex = 5;
                PageIndex = 1;
                #region custom function texts
                PanelDataInfo.panelData.PanelTextData.PrimaryLanguage.CustomfunctionTextList = new List<Text>();
                // Custom function texts are read over TotalCustomeFunctionTextCount items with the
                // same parameter index as the primary block but on their own page.
                for (short CustomfunctionTextCount = 0; CustomfunctionTextCount < subItemInfo.TotalCustomeFunctionTextCount; CustomfunctionTextCount++)
                {
                    PanelPifD.IPifDef_GetParam(ref PifParameterIndex, ref CustomfunctionTextCount, ref PageIndex, ref RetValue);
                    TextValue = RetValue.ToString().Split('\0')[0];
                    PanelDataInfo.panelData.PanelTextData.PrimaryLanguage.CustomfunctionTextList.Add(new Text { index = CustomfunctionTextCount + 1, text = TextValue });
                }
                #endregion


                //SecondaryLanguage
                PifParameterIndex = 8;
                // The secondary-language block reuses the primary parameter indexes with different
                // page numbers, and each loop mirrors its primary counterpart, including the gap
                // in output texts.
                PageIndex = 16;
                PanelDataInfo.panelData.PanelTextData.SecondaryLanguage = new SecondaryLanguage();
                 #region point texts
                PanelDataInfo.panelData.PanelTextData.SecondaryLanguage.PointTextList = new List<Text>();
                for (short PointTextCount = 0; PointTextCount < subItemInfo.TotalPointsTextCount; PointTextCount++)
                {
                    PanelPifD.IPifDef_GetParam(ref PifParameterIndex, ref PointTextCount, ref PageIndex, ref RetValue);
                    TextValue = RetValue.ToString().Split('\0')[0];
                    PanelDataInfo.panelData.PanelTextData.SecondaryLanguage.PointTextList.Add(new Text { index = PointTextCount + 1, text = TextValue });
                }
                #endregion

                PifParameterIndex = 1;
                PageIndex = 63;
                #region partition texts
                PanelDataInfo.panelData.PanelTextData.SecondaryLanguage.PartitionTextList = new List<Text>();
                for (short PartitionTextCount = 0; PartitionTextCount < subItemInfo.TotalAreaTextCount; PartitionTextCount++)
                {
                    PanelPifD.IPifDef_GetParam(ref PifParameterIndex, ref PartitionTextCount, ref PageIndex, ref RetValue);
                    TextValue = RetValue.ToString().Split('\0')[0];
                    PanelDataInfo.panelData.PanelTextData.SecondaryLanguage.PartitionTextList.Add(new Text { index = PartitionTextCount + 1, text = TextValue });
                }
                #endregion

                PifParameterIndex = 32;
                PageIndex = 2;
                #region output texts
                PanelDataInfo.panelData.PanelTextData.SecondaryLanguage.OutputTextList = new List<Text>();
                for (short OutputTextCount = 0; OutputTextCount < subItemInfo.TotalOutputsTextCount; OutputTextCount++)
                {
                    //3,4,5,6,7--blank
                    if (OutputTextCount >=3 && OutputTextCount < 8)
                    {
                        continue;
                    }
                    PanelPifD.IPifDef_GetParam(ref PifParameterIndex, ref OutputTextCount, ref PageIndex, ref RetValue);
                    TextValue = RetValue.ToString().Split('\0')[0];
                    PanelDataInfo.panelData.PanelTextData.SecondaryLanguage.OutputTextList.Add(new Text { index = OutputTextCount + 1, text = TextValue });
                }
                #endregion

                PifParameterIndex = 45;
                PageIndex = 2;
                #region door texts
                PanelDataInfo.panelData.PanelTextData.SecondaryLanguage.DoorTextList = new List<Text>();
                for (short DoorTextCount = 0; DoorTextCount < subItemInfo.TotalDoorsTextCount; DoorTextCount++)
                {
                    PanelPifD.IPifDef_GetParam(ref PifParameterIndex, ref DoorTextCount, ref PageIndex, ref RetValue);
                    TextValue = RetValue.ToString().Split('\0')[0];
                    PanelDataInfo.panelData.PanelTextData.SecondaryLanguage.DoorTextList.Add(new Text { index = DoorTextCount + 1, text = TextValue });
                }
                #endregion

                PifParameterIndex = 38;
                PageIndex = 5;
                #region camera texts
                PanelDataInfo.panelData.PanelTextData.SecondaryLanguage.CameraTextList = new List<Text>();
                for (short CameraTextCount = 0; CameraTextCount < subItemInfo.TotalIPCameraTextCount; CameraTextCount++)
                {
                    PanelPifD.IPifDef_GetParam(ref PifParameterIndex, ref CameraTextCount, ref PageIndex, ref RetValue);
                    TextValue = RetValue.ToString().Split('\0')[0];
                    PanelDataInfo.panelData.PanelTextData.SecondaryLanguage.CameraTextList.Add(new Text { index = CameraTextCount + 1, text = TextValue});
                }
                #endregion

                PifParameterIndex = 5;
                PageIndex = 3;
                #region custom function texts
                PanelDataInfo.panelData.PanelTextData.SecondaryLanguage.CustomfunctionTextList = new List<Text>();
                for (short CustomfunctionTextCount = 0; CustomfunctionTextCount < subItemInfo.TotalCustomeFunctionTextCount; CustomfunctionTextCount++)
                {
                    PanelPifD.IPifDef_GetParam(ref PifParameterIndex, ref CustomfunctionTextCount, ref PageIndex, ref RetValue);
                    TextValue = RetValue.ToString().Split('\0')[0];
                    PanelDataInfo.panelData.PanelTextData.SecondaryLanguage.CustomfunctionTextList.Add(new Text { index = CustomfunctionTextCount + 1, text = TextValue });
                }
                #endregion


                // Account display names are stored under PanelAccountData, separate from the two
                // language objects.
                PanelDataInfo.panelData.PanelTextData.PanelAccountData = new PanelAccountData();
                PifParameterIndex = 17;
                PageIndex = 1;
                #region mobile display name
                PanelDataInfo.panelData.PanelTextData.PanelAccountData.DisplayNameList=new List<DisplayName>();
                // Each entry becomes a DisplayName whose index is the item index plus one, as for
                // the text lists.
                for (short DisplayNameCount = 0; DisplayNameCount <= subItemInfo.TotalAccountsDataCount; DisplayNameCount++)
                {
                    PanelPifD.IPifDef_GetParam(ref PifParameterIndex, ref DisplayNameCount, ref PageIndex, ref RetValue);
                    TextValue = RetValue.ToString().Split('\0')[0];
                    PanelDataInfo.panelData.PanelTextData.PanelAccountData.DisplayNameList.Add(new DisplayName { index = DisplayNameCount + 1, displayName = TextValue });
                }
                #endregion

                #endregion
            }
            catch (Exception ResponseSVCException)
            {
                // Errors are logged and shown to the user but not rethrown, so the caller receives
                // a partly filled object whose later lists may still be null.
                logInfo.WriteExceptionLog(ResponseSVCException, ClassName, MethodBase.GetCurrentMethod().Name);
                RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(ResponseSVCException);
            }
            return PanelDataInfo;

        }

        #endregion  
        
        /// <summary>
        /// Responsible to open manage mobile user windows
        /// </summary>
        /// <seealso cref="VSP DEVICE SERVICE HANDLER"/>
        public void Display()
        {
            // Start-of-method log entry; there is no matching end entry.
            logInfo.WriteLog(ClassName, MethodBase.GetCurrentMethod().Name, CLogMessageConstant.LOG_METHOD_STARTS);
            try
            {
                // GetPanelAccountInfo catches its own errors, so the dialog always receives an
                // account object, possibly the default one, for the current PanelGuid; this
                // handler is passed in alongside it.
                CManageMobileUsers manageMobileUsers = new CManageMobileUsers(GetPanelAccountInfo(PanelGuid),this);
                // ShowDialog is modal and blocks until the user closes the window.
                manageMobileUsers.ShowDialog();
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, ClassName, MethodBase.GetCurrentMethod().Name);
                RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(ex);
            }
        }

        /// <summary>
        /// Responsible for retriving panel account data from database
        /// </summary>
        /// <seealso cref="VSP DEVICE SERVICE HANDLER"/>
        /// <param name="panelGUID"></param>
        /// <returns>
        /// CAccount data
        /// </returns>
        private RAMV.DataStorage.CAccountData GetPanelAccountInfo(string panelGUID)
        {
            // Created up front so that a failed lookup still returns a default account object
            // instead of null.
            RAMV.DataStorage.CAccountData AccountData = RAMV.DataStorage.CAccountData.Create();
            try
            {
                // The database record is cast to CAccountData; a null panelGUID or a record of
                // another type throws and falls to the catch, which keeps the default.
                AccountData = (RAMV.DataStorage.CAccountData)RAMV.DataBaseManager.CDatabaseManager.GetInstance().GetRecord(RAMV.DataBaseManager.DataType.Account, panelGUID.ToString());
            }
            catch (Exception Ex)
            {
                // Only logged, not shown, so callers cannot tell a failed lookup from a default
                // account.
                logInfo.WriteExceptionLog(Ex, ClassName, MethodBase.GetCurrentMethod().Name);
            }
            return AccountData;
        }

        #endregion Private Methods

        #region Public Methods
        /// <summary>
        /// Reads every entry of one INI section into a dictionary of trimmed keys and values
        /// through the Windows profile API.
        /// </summary>
        public Dictionary<string, string> ReadConfigSection(string iniFilePath, string sectionName)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            try
            {
                // The section is read into a fixed 4096-byte buffer; a longer section is truncated
                // by GetPrivateProfileSection to what fits.
                byte[] buffer = new byte[4096];
                GetPrivateProfileSection(sectionName, buffer, 4096, iniFilePath);
                // The API writes NUL-separated entries followed by NUL padding; trimming NULs from
                // both ends and splitting on NUL gives one string per entry.
                string[] tmp = System.Text.Encoding.ASCII.GetString(buffer).Trim('\0').Split('\0');
                foreach (string entry in tmp)
                {
                    // Each entry is split at the first occurrence of the separator constant, so an
                    // entry of the form key, separator, a, separator, b gives the key "key" and
                    // the value "a", separator, "b".
                    int index = entry.IndexOf(CRpsOnlserviceVariableConstant.UNDER_SCORE);
                    // An entry without the separator gives index -1 and Substring throws; a
                    // repeated key makes Add throw. Either way the empty catch returns only the
                    // entries added before that point, and an empty section yields an empty
                    // dictionary.
                    values.Add(entry.Substring(0, index).Trim(), entry.Substring(index + 1).Trim());
                }
            }
            catch (Exception) 
            { 
            }
            
            return values;
        }


        /// <summary>
        /// Constructor of DeviceServiceHandler
        /// </summary>
        /// <seealso cref="VSP DEVICE SERVICE HANDLER"/>
        public DeviceServiceHandler()
        {
            // The database, log and resource managers are singletons fetched once and used by
            // every other method of the handler.
            oDatabase = RAMV.DataBaseManager.CDatabaseManager.GetInstance();
            logInfo = CLogFileManager.GetInstance();
            m_oResourceManger = RAMV.CResourceManger.GetInstance();
            // Setting SecurityProtocol is process-wide, so it applies to every later
            // ServicePointManager-based connection, not only those made by this handler.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            objRPSOnlineServiceHandler = new RPSOnlineServiceHandler();
            // Proxy settings are copied once at construction; the ping and device requests below
            // use these copies, so later changes to the stored proxy settings are not seen by this
            // instance.
            ProxyData value = objRPSOnlineServiceHandler.GetProxysettings();
            ProxyURL = value.sProxyURL;
            ProxyPort = value.sProxyPort;
            UseProxy = value.bUseProxy;            
            m_DeviceID = string.Empty;

            try
            {              
                // All three dynamic values must be non-empty to be used; if any one is missing,
                // all three are ignored and the shared-memory maps are tried instead.
                if (!string.IsNullOrEmpty(CredentialServiceHandler.dynamic_client_id) && !string.IsNullOrEmpty(CredentialServiceHandler.dynamic_client_secret) && !string.IsNullOrEmpty(CredentialServiceHandler.dynamic_azure_url))
                {
                    client_id = CredentialServiceHandler.dynamic_client_id;
                    client_secret = CredentialServiceHandler.dynamic_client_secret;
                    azure_url = CredentialServiceHandler.dynamic_azure_url;
                    // graphazure_url takes the same endpoint as azure_url here; the INI file can
                    // still set it separately below.
                    graphazure_url = CredentialServiceHandler.dynamic_azure_url;
                }
                else
                {
                    try
                    {
                        // Each map is read from offset 54 for up to 1 MiB into its own buffer, and
                        // whatever part of the buffer is not filled stays zero.
                        var data = new byte[1048576];
                        // OpenExisting throws when no map of that name exists; the empty catch
                        // then leaves the credential fields at their defaults.
                        using (var mappedFile = MemoryMappedFile.OpenExisting("smclientId"))
                        {
                            using (var accessor = mappedFile.CreateViewAccessor())
                            {
                                accessor.ReadArray(54L, data, 0, data.Length);
                            }
                        }

                        var data1 = new byte[1048576];
                        using (var mappedFile = MemoryMappedFile.OpenExisting("smsecret"))
                        {
                            using (var accessor = mappedFile.CreateViewAccessor())
                            {
                                accessor.ReadArray(54L, data1, 0, data1.Length);
                            }
                        }
                        var data2 = new byte[1048576];

                        using (var mappedFile = MemoryMappedFile.OpenExisting("azureUrl"))
                        {
                            using (var accessor = mappedFile.CreateViewAccessor())
                            {
                                accessor.ReadArray(54L, data2, 0, data2.Length);
                            }
                        }

                        // Bytes are decoded as UTF-8, and trailing NULs from the unused part of
                        // the buffer are removed, so a short value such as "abc" followed by zeros
                        // becomes "abc".
                        string sdata = System.Text.Encoding.UTF8.GetString(data);
                        sdata = sdata.TrimEnd('\0');

                        string s1data = System.Text.Encoding.UTF8.GetString(data1);
                        s1data = s1data.TrimEnd('\0');

                        string s2data = System.Text.Encoding.UTF8.GetString(data2);
                        s2data = s2data.TrimEnd('\0');

                        // The fields are assigned only after all three maps have been read, so if
                        // any one map is missing none of the four fields changes.
                        client_id = sdata;
                        client_secret = s1data;
                        azure_url = s2data;
                        graphazure_url = s2data;
                    }
                    catch (Exception)
                    {

                    }
                }

                // Collects one message constant for each INI key whose value could not be applied,
                // so all problems are shown together at the end.
                string sRecStr = string.Empty;
                m_oEncrypt = new RAMV.Encryption.CCrypt();
                string filepath = RAMV.GlobalSettings.CGlobalSettings.GetFolderValue(RAMV.GlobalSettings.FolderType.Init) + CRpsOnlserviceVariableConstant.urlconfigini;
                // Without the INI file the credential and endpoint fields keep the values set
                // above.
                if (System.IO.File.Exists(filepath))
                {
                    Dictionary<string, string> iniSettings = ReadConfigSection(filepath, CRpsOnlserviceVariableConstant.INI1_SECTION);
                    if (iniSettings.Count > 0)
                    {
                        try
                        {
                            // Each key is handled in its own try so one bad value does not stop
                            // the remaining keys; a missing key or a value equal to EMPTY_VALUE
                            // leaves the current value in place.
                            if (iniSettings.ContainsKey(CRpsOnlserviceVariableConstant.URLVALUE) && iniSettings[CRpsOnlserviceVariableConstant.URLVALUE] != CRpsOnlserviceVariableConstant.EMPTY_VALUE)
                            {
                                url = iniSettings[CRpsOnlserviceVariableConstant.URLVALUE]; 
                            }
                        }
                        catch (Exception)
                        {                            
                            sRecStr += CRpsOnlserviceVariableConstant.URL_EXCEPTION_STRING;
                        }

                        try
                        {
                            if (iniSettings.ContainsKey(CRpsOnlserviceVariableConstant.RESOURCE) && iniSettings[CRpsOnlserviceVariableConstant.RESOURCE] != CRpsOnlserviceVariableConstant.EMPTY_VALUE)
                            {
                                resource = iniSettings[CRpsOnlserviceVariableConstant.RESOURCE];
                            }
                        }
                        catch (Exception)
                        {                            
                            sRecStr += CRpsOnlserviceVariableConstant.RESOURCE_EXCEPTION_STRING;
                        }

                        try
                        {
                            if (iniSettings.ContainsKey(CRpsOnlserviceVariableConstant.AZURE_URL) && iniSettings[CRpsOnlserviceVariableConstant.AZURE_URL] != CRpsOnlserviceVariableConstant.EMPTY_VALUE)
                            {
                                azure_url = iniSettings[CRpsOnlserviceVariableConstant.AZURE_URL];
                            }
                        }
                        catch (Exception)
                        {
                            sRecStr += CRpsOnlserviceVariableConstant.AZUREURL_EXCEPTION_STRING;
                        }

                        try
                        {
                            if (iniSettings.ContainsKey(CRpsOnlserviceVariableConstant.GRAPHQLURL) && iniSettings[CRpsOnlserviceVariableConstant.GRAPHQLURL] != CRpsOnlserviceVariableConstant.EMPTY_VALUE)
                            {
                                graphql_url = iniSettings[CRpsOnlserviceVariableConstant.GRAPHQLURL];
                            }
                        }
                        catch (Exception)
                        {
                            sRecStr += CRpsOnlserviceVariableConstant.GOLBALAPI_EXCEPTION_STRING;
                        }

                        try
                        {
                            if (iniSettings.ContainsKey(CRpsOnlserviceVariableConstant.GRAPHQLRESOURCE) && iniSettings[CRpsOnlserviceVariableConstant.GRAPHQLRESOURCE] != CRpsOnlserviceVariableConstant.EMPTY_VALUE)
                            {
                                graph_resource = iniSettings[CRpsOnlserviceVariableConstant.GRAPHQLRESOURCE];
                            }
                        }
                        catch (Exception)
                        {
                            sRecStr += CRpsOnlserviceVariableConstant.RESOURCEVALUE_EXCEPTION_STRING;
                        }

                        try
                        {
                            if (iniSettings.ContainsKey(CRpsOnlserviceVariableConstant.GRAPHQLAZURE_URL) && iniSettings[CRpsOnlserviceVariableConstant.GRAPHQLAZURE_URL] != CRpsOnlserviceVariableConstant.EMPTY_VALUE)
                            {
                                graphazure_url = iniSettings[CRpsOnlserviceVariableConstant.GRAPHQLAZURE_URL];
                            }
                        }
                        catch (Exception)
                        {                            
                            sRecStr += CRpsOnlserviceVariableConstant.GRAPHQLAZUREULR_EXCEPTION_STRING;
                        }

                        try
                        {
                            if (iniSettings.ContainsKey(CRpsOnlserviceVariableConstant.SECRET) && iniSettings[CRpsOnlserviceVariableConstant.SECRET] != CRpsOnlserviceVariableConstant.EMPTY_VALUE)
                            {
                                // The secret and the ID are stored encrypted in the INI file and
                                // decrypted here; a decryption failure keeps the value from the
                                // dynamic or shared-memory step and adds its message to sRecStr.
                                client_secret = m_oEncrypt.DecryptString(iniSettings[CRpsOnlserviceVariableConstant.SECRET]);
                            }
                        }
                        catch (Exception)
                        {                            
                            sRecStr += CRpsOnlserviceVariableConstant.SCRETKEY_EXCEPTION_STRING;
                        }

                        try
                        {
                            if (iniSettings.ContainsKey(CRpsOnlserviceVariableConstant.ID) && iniSettings[CRpsOnlserviceVariableConstant.ID] != CRpsOnlserviceVariableConstant.EMPTY_VALUE)
                            {
                                client_id = m_oEncrypt.DecryptString(iniSettings[CRpsOnlserviceVariableConstant.ID]);
                            }
                        }
                        catch (Exception)
                        {
                            sRecStr += CRpsOnlserviceVariableConstant.IDKEY_EXCEPTION_STRING;
                        }

                        // This message box is shown while the handler is being constructed, so
                        // creating the handler can block until the user dismisses it.
                        if (!string.IsNullOrEmpty(sRecStr))
                        {
                            // The first two characters of the joined text are removed before it is
                            // appended to the message; text shorter than two characters would
                            // throw and reach the outer catch.
                            sRecStr = sRecStr.Remove(0, 2);
                            string sErrMess = CRpsOnlserviceVariableConstant.INVALID_VALUE_MESSAGE + sRecStr;
                            logInfo.WriteLog(ClassName, ClassName, sErrMess);
                            System.Windows.Forms.MessageBox.Show(sErrMess, RPSOnlineServiceMessageConstants.ERROR_CAPTION);
                        }
                    }
                }

                // Read last, after all endpoints are set, and not reached if an earlier step
                // throws to the outer catch.
                AllowRPSUploadtoService = objRPSOnlineServiceHandler.GetAllowRPSUploadPanelInfoFlag();
            }
            catch (Exception Ex)
            {
                // The constructor does not rethrow, so the object is still created with whatever
                // fields were set before the failure.
                logInfo.WriteExceptionLog(Ex, ClassName, ClassName);
                RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(Ex);
            }
        }

        /// <summary>
        /// Asks the user to confirm when the product ID received from the panel differs from the stored one
        /// </summary>
        public bool GetPanelPIDChangeConfirmation(string panelGUID, string panelRecievedPID)
        {
            // An empty string here also covers a failed lookup, since GetPanelProductIdFromDB
            // returns empty on any error.
            string StoredProductId = GetPanelProductIdFromDB(panelGUID);
            // No stored ID, or a match with the received ID, needs no confirmation and counts as
            // accepted.
            if (string.IsNullOrEmpty(StoredProductId) || panelRecievedPID == StoredProductId)
            {
                return true;
            }

            // The second button, No, is the default, so pressing Enter rejects the change; only an
            // explicit No returns false, and any other result counts as accepted.
            if (RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceData.PanelPIDChangeKey, ResourceData.PanelPIDChangeMessage),
                m_oResourceManger.GetResourceString(ResourceData.RPSOnlineCaptionKey, ResourceData.RPSOnlineCaption),
                System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk,
                System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the stored product ID of the panel from database
        /// </summary>
        private string GetPanelProductIdFromDB(string panelGUID)
        {
            string ProductId = string.Empty;
            try
            {
                // A missing panel returns a null row or a non-row object, which throws here or on
                // the next line and leaves ProductId empty.
                System.Data.DataRow PanelRow = (System.Data.DataRow)oDatabase.GetRecord(RAMV.DataBaseManager.DataType.GetPanelNameByGuid, panelGUID);
                // The column value is converted with ToString, so a DBNull value becomes an empty
                // string.
                ProductId = PanelRow[CRpsOnlserviceVariableConstant.PANEL_PRODUCT_ID_COLUMN].ToString();
            }
            catch (Exception Ex)
            {
                logInfo.WriteExceptionLog(Ex, ClassName, MethodBase.GetCurrentMethod().Name);
            }
            return ProductId;
        }

        /// <summary>
        /// Checks that the invite service is reachable
        /// </summary>
        public bool PingInviteSVC()
        {
            try
            {
                logInfo.WriteLog(ClassName, MethodBase.GetCurrentMethod().Name, CLogMessageConstant.PING_INVITE_SVC_STARTS);
                // The proxy data is rebuilt from the fields copied in the constructor on each
                // ping.
                ProxyData proxyData = new ProxyData();
                proxyData.sProxyURL = ProxyURL;
                proxyData.sProxyPort = ProxyPort;
                proxyData.bUseProxy = UseProxy;
                // Pings the base url; the boolean result comes straight from PingSVC.
                return objRPSOnlineServiceHandler.PingSVC(proxyData, url);
            }
            catch (RPSOnlineServiceException serviceEx)
            {
                // Service exceptions pass through unchanged so their message reaches the caller as
                // it was built.
                throw serviceEx;
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, CRpsOnlserviceVariableConstant.SERVICE_CLASS_NAME, MethodBase.GetCurrentMethod().Name);
                // Any other error is logged and wrapped in a service exception carrying the
                // localized ping-failed message.
                throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(ResourceData.PingServiceFailedKey, ResourceData.PingServiceFailedMessage), ex);
            }
            finally
            {
                // The end entry is logged whether the ping returns or throws.
                logInfo.WriteLog(ClassName, MethodBase.GetCurrentMethod().Name, CLogMessageConstant.PING_INVITE_SVC_ENDS);
            }
        }

        /// <summary>
        /// Checks that the GraphQL api is reachable
        /// </summary>
        public bool PingInviteGraphqlApi()
        {
            // Unlike PingInviteSVC, the start entry is written before the try block.
            logInfo.WriteLog(ClassName, MethodBase.GetCurrentMethod().Name, CLogMessageConstant.PING_GRAPHQL_API_STARTS);
            try
            {
                ProxyData proxyData = new ProxyData();
                proxyData.sProxyURL = ProxyURL;
                proxyData.sProxyPort = ProxyPort;
                proxyData.bUseProxy = UseProxy;
                // The GraphQL ping target is graphql_url with the ping path appended, so a
                // graphql_url set from the INI file changes this target.
                return objRPSOnlineServiceHandler.PingSVC(proxyData, graphql_url + CRpsOnlserviceVariableConstant.GRAPHQL_PING_PATH);
            }
            catch (RPSOnlineServiceException serviceEx)
            {
                throw serviceEx;
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, CRpsOnlserviceVariableConstant.SERVICE_CLASS_NAME, MethodBase.GetCurrentMethod().Name);
                throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(ResourceData.PingServiceFailedKey, ResourceData.PingServiceFailedMessage), ex);
            }
            finally
            {
                logInfo.WriteLog(ClassName, MethodBase.GetCurrentMethod().Name, CLogMessageConstant.PING_GRAPHQL_API_ENDS);
            }
        }

        /// <summary>
        /// Checks online setting, login token, panel product ID and internet connection
        /// </summary>
        private bool Validation()
        {
            // Errors about the token and the product ID are collected here so both can be shown in
            // one message.
            string ErrorMessage = string.Empty;
            bool IsValid = false;
            try
            {
                // The online setting is read from HKLM, and the key is opened for reading. A
                // missing key or value throws, and the error is then reported as a validation
                // failure, not as "disabled".
                if (!Convert.ToBoolean(Microsoft.Win32.Registry.LocalMachine.OpenSubKey(CRpsOnlserviceVariableConstant.ONLINE_REGISTRY_KEY, false).GetValue(CRpsOnlserviceVariableConstant.ONLINE_ENABLED_VALUE)))
                {
                    logInfo.WriteLog(ClassName, MethodBase.GetCurrentMethod().Name, CLogMessageConstant.ONLINE_SERVICE_DISABLED);
                    // A disabled online setting returns false without any message to the user,
                    // only a log entry.
                    return IsValid;
                }

                // The token is read fresh on each validation.
                string CiamToken = objRPSOnlineServiceHandler.ReadCiamToken();
                if (string.IsNullOrEmpty(CiamToken))
                {
                    logInfo.WriteLog(ClassName, MethodBase.GetCurrentMethod().Name, CLogMessageConstant.CIAM_TOKEN_EMPTY);
                    ErrorMessage = m_oResourceManger.GetResourceString(ResourceData.LoginRequiredKey, ResourceData.LoginRequiredMessage);
                }
                else
                {
                    // m_CiamToken is updated only when a token was found, so an empty read leaves
                    // the earlier token in the field.
                    m_CiamToken = CiamToken;
                }

                // The product ID is taken from SelectedPanelInfo, not from the database.
                if (string.IsNullOrEmpty(SelectedPanelInfo.panelProductId))
                {
                    logInfo.WriteLog(ClassName, MethodBase.GetCurrentMethod().Name, CLogMessageConstant.PANEL_PRODUCT_ID_EMPTY);
                    if (string.IsNullOrEmpty(ErrorMessage))
                    {
                        ErrorMessage = m_oResourceManger.GetResourceString(ResourceData.PanelProductIdMissingKey, ResourceData.PanelProductIdMissingMessage);
                    }
                    else
                    {
                        // When the token message is already set, the product ID message is
                        // appended on a new line, so the user sees both problems in one box.
                        ErrorMessage = ErrorMessage + Environment.NewLine + m_oResourceManger.GetResourceString(ResourceData.PanelProductIdMissingKey, ResourceData.PanelProductIdMissingMessage);
                    }
                }

                // Any collected error stops validation before the internet check, so that check
                // only runs when token and product ID are both present.
                if (!string.IsNullOrEmpty(ErrorMessage))
                {
                    RAMV.UTIL.CMessageBox.Show(ErrorMessage, ResourceData.RPSOnlineCaption);
                    return IsValid;
                }

                // Internet availability is checked last, after the cheaper local checks.
                if (!NetworkTest.CheckInternetavailability())
                {
                    logInfo.WriteLog(ClassName, MethodBase.GetCurrentMethod().Name, CLogMessageConstant.NO_INTERNET_CONNECTION);
                    RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceData.NoInternetKey, ResourceData.NoInternetMessage), ResourceData.RPSOnlineCaption);
                    return IsValid;
                }
            }
            catch (RPSOnlineServiceException serviceEx)
            {
                // Service exceptions pass through unchanged; any other error is logged and wrapped
                // with the validation-failed message.
                throw serviceEx;
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, ClassName, MethodBase.GetCurrentMethod().Name);
                throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(ResourceData.ValidationFailedKey, ResourceData.ValidationFailedMessage), ex);
            }
            // Reached only when every check above has passed.
            IsValid = true;
            return IsValid;
        }

        /// <summary>
        /// Reads the login token and checks the panel product ID before managing mobile users
        /// </summary>
        public bool MobileUserValidation(string panelProductId)
        {
            try
            {
                // Unlike Validation, an empty token is only logged and does not block managing
                // mobile users.
                string CiamToken = objRPSOnlineServiceHandler.ReadCiamToken();
                if (string.IsNullOrEmpty(CiamToken))
                {
                    // The log entry is written under the name of Validation, not this method.
                    logInfo.WriteLog(ClassName, nameof(Validation), CLogMessageConstant.CIAM_TOKEN_EMPTY);
                }
                // m_CiamToken is overwritten even when the read token is empty.
                m_CiamToken = CiamToken;

                // Only the product ID passed in is checked, not SelectedPanelInfo.
                if (string.IsNullOrEmpty(panelProductId))
                {
                    logInfo.WriteLog(ClassName, nameof(Validation), CLogMessageConstant.PANEL_PRODUCT_ID_EMPTY);
                    // The message and caption both come from resources with defaults, and the
                    // method returns false after the box is closed.
                    RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceData.PanelProductIdMissingKey, ResourceData.PanelProductIdMissingMessage),
                        m_oResourceManger.GetResourceString(ResourceData.RPSOnlineCaptionKey, ResourceData.RPSOnlineCaption));
                    return false;
                }
                return true;
            }
            catch (RPSOnlineServiceException serviceEx)
            {
                // Errors are shown here and turned into false, so callers never see an exception
                // from this method.
                RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(serviceEx);
                return false;
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, ClassName, MethodBase.GetCurrentMethod().Name);
                RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(new RPSOnlineServiceException(m_oResourceManger.GetResourceString(ResourceData.ValidationFailedKey, ResourceData.ValidationFailedMessage), ex));
                return false;
            }
        }

        /// <summary>
        /// Returns the device ID of the panel, fetching and storing it when not known yet
        /// </summary>
        public string DeviceIDInfo()
        {
            logInfo.WriteLog(ClassName, MethodBase.GetCurrentMethod().Name, CLogMessageConstant.DEVICE_ID_INFO_STARTS);
            // Cleared first so a result from an earlier call is never returned by mistake.
            m_DeviceID = string.Empty;
            // A device ID already known for the panel is used as is; only when it is empty is the
            // service asked.
            if (string.IsNullOrEmpty(PanelDeviceID))
            {
                // Without both product ID and firmware version the service is not called and an
                // empty string is returned without error.
                if (!string.IsNullOrEmpty(SelectedPanelInfo.panelProductId) && !string.IsNullOrEmpty(SelectedPanelInfo.firmwareVersion))
                {
                    try
                    {
                        // A ping that returns false is turned into a service exception with the
                        // device-information message.
                        if (!PingInviteGraphqlApi())
                        {
                            logInfo.WriteLog(ClassName, MethodBase.GetCurrentMethod().Name, CLogMessageConstant.GRAPHQL_API_NOT_REACHABLE);
                            throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(ResourceData.DeviceInformationFailedKey, ResourceData.DeviceInformationFailedMessage));
                        }

                        // The device ID is left in m_DeviceID by this call, which is why the field
                        // is checked after it and not a return value.
                        GetDeviceIDByPIDUsingGraphApi();
                        if (!string.IsNullOrEmpty(m_DeviceID))
                        {
                            RAMV.DataStorage.CPanelDeviceData PanelDeviceData = new RAMV.DataStorage.CPanelDeviceData();
                            PanelDeviceData.DeviceID = m_DeviceID;
                            PanelDeviceData.GUID = PanelGuid;
                            // The fetched ID is stored against the panel GUID; an empty result is
                            // not stored and is returned as empty.
                            oDatabase.SetRecord(RAMV.DataBaseManager.DataType.PanelProductID, PanelDeviceData);
                        }
                    }
                    catch (RPSOnlineServiceException serviceEx)
                    {
                        // Service exceptions, including the one from a failed ping, pass through;
                        // others are logged and wrapped.
                        throw serviceEx;
                    }
                    catch (Exception ex)
                    {
                        logInfo.WriteExceptionLog(ex, ClassName, MethodBase.GetCurrentMethod().Name);
                        throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(ResourceData.DeviceInformationFailedKey, ResourceData.DeviceInformationFailedMessage), ex);
                    }
                }
            }
            else
            {
                // The log entry names the device ID taken from the known value.
                logInfo.WriteLog(ClassName, MethodBase.GetCurrentMethod().Name, CLogMessageConstant.DEVICE_ID_FROM_DATABASE + PanelDeviceID);
                m_DeviceID = PanelDeviceID;
            }
            logInfo.WriteLog(ClassName, MethodBase.GetCurrentMethod().Name, CLogMessageConstant.DEVICE_ID_INFO_ENDS);
            return m_DeviceID;
        }

        /// <summary>
        /// Fetches the device information of the panel from the service
        /// </summary>
        public panelConnector GetDeviceInformation()
        {
            try
            {
                logInfo.WriteLog(ClassName, MethodBase.GetCurrentMethod().Name, CLogMessageConstant.GET_DEVICE_INFORMATION_STARTS);
                panelConnector DeviceInformation = new panelConnector();
                // A failed validation returns an empty connector object, not null, and no request
                // is made.
                if (!Validation())
                {
                    return DeviceInformation;
                }

                // DeviceIDInfo runs after validation and may call the service and write to the
                // database; an empty device ID leaves the URL ending in the device-information
                // path.
                string RequestUrl = string.Concat(url + CRpsOnlserviceVariableConstant.DEVICE_INFORMATION_PATH, DeviceIDInfo());
                // The proxy is set up before the token request so both the token call and the
                // device request can go through it.
                NetworkTest.SetUpProxy(UseProxy, ProxyURL, ProxyPort, true, CRpsOnlserviceVariableConstant.EMPTY_VALUE, CRpsOnlserviceVariableConstant.EMPTY_VALUE, CRpsOnlserviceVariableConstant.EMPTY_VALUE);
                // The token is requested with the resource, client ID, secret and endpoint chosen
                // in the constructor.
                string AccessToken = objRPSOnlineServiceHandler.getAccessToken(resource, client_id, client_secret, azure_url);

                System.Net.HttpWebRequest Request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(RequestUrl);
                Request.Method = CRpsOnlserviceVariableConstant.REQUEST_METHOD_GET;
                Request.ContentType = CRpsOnlserviceVariableConstant.CONTENT_TYPE_JSON;
                Request.PreAuthenticate = true;
                // The token is sent as a bearer value in the authorization header on the first
                // request.
                Request.Headers.Add(CRpsOnlserviceVariableConstant.AUTHORIZATION_HEADER, CRpsOnlserviceVariableConstant.BEARER_PREFIX + AccessToken);

                // HttpWebRequest throws a WebException for 4xx and 5xx responses, so those end in
                // the general catch and are wrapped with the device-information message.
                System.Net.HttpWebResponse Response = (System.Net.HttpWebResponse)Request.GetResponse();
                logInfo.WriteLog(ClassName, MethodBase.GetCurrentMethod().Name, CLogMessageConstant.RESPONSE_STATUS_CODE + Response.StatusCode.ToString());
                // A status outside the success range returns the empty connector.
                if (objRPSOnlineServiceHandler.IsWithinSuccessRange((int)Response.StatusCode))
                {
                    System.Text.Encoding ResponseEncoding = System.Text.Encoding.GetEncoding(CRpsOnlserviceVariableConstant.RESPONSE_ENCODING);
                    System.IO.StreamReader ResponseReader = new System.IO.StreamReader(Response.GetResponseStream(), ResponseEncoding);
                    string ResponseText = ResponseReader.ReadToEnd();
                    // The response is closed only on this branch, after the body is fully read.
                    Response.Close();
                    if (!string.IsNullOrEmpty(ResponseText))
                    {
                        // Parsing into a JObject first throws for text that is not a single JSON
                        // object, and the re-serialized text is then deserialized.
                        string DeviceJson = Convert.ToString(Newtonsoft.Json.Linq.JObject.Parse(ResponseText));
                        if (!string.IsNullOrEmpty(DeviceJson))
                        {
                            // Deserialization replaces the empty connector; an empty body keeps
                            // the empty one.
                            DeviceInformation = Newtonsoft.Json.JsonConvert.DeserializeObject<panelConnector>(DeviceJson);
                        }
                    }
                }
                return DeviceInformation;
            }
            catch (RPSOnlineServiceException serviceEx)
            {
                throw serviceEx;
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, ClassName, MethodBase.GetCurrentMethod().Name);
                // Any other error, including network and JSON errors, is logged and wrapped with
                // the localized device-information message.
                throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(ResourceData.DeviceInformationFailedKey, ResourceData.DeviceInformationFailedMessage), ex);
            }
        }
        #endregion Public Methods 
    }
}
