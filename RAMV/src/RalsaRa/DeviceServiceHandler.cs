/*
 * Assembles a panelConnector description of one panel from the panel's settings, a PIF parameter
 * file and several database tables. DeviceInfo copies the selected panel's identity and looks up
 * per-model text counts in a fixed table. It resolves a DAT path from the registry, or creates a
 * temporary DAT, and passes that path to a PIF reader chosen by PanelPifFile. The US1A reader
 * loads the file and fills primary- and secondary-language text lists and account display names,
 * each cut at its first NUL character. DeviceInfo then adds customer, connection and SAP data and
 * deletes any temporary DAT it created. SelectedPanelInfo, PanelGuid, PanelPifFile and the
 * connection properties must be set before DeviceInfo is called; failures are logged and shown,
 * and the partly filled result is still returned.
 */
using Newtonsoft.Json;
using RAMV;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Cache;
using System.Runtime.InteropServices;

namespace RalsaRa
{
    /// <summary>
    /// DeviceServiceHandler class is used to get the panels information and respectively push the panel data into cloud storage based on requirement.
    /// It deals with the entire operations of cloud services and panel.
    /// </summary>
    public partial class DeviceServiceHandler
    {
        private string ProxyURL;
        private string ProxyPort;
        private bool UseProxy;

        private RAMV.DataStorage.CAccountData pdata;

        private RPSOnlineServiceHandler objRPSOnlineServiceHandler;
        private RAMV.Encryption.CCrypt m_oEncrypt;
        private CResourceManger m_oResourceManger;

        /// <summary>
        /// Win32 API that copies every key=value pair of one section of an INI-format file into the
        /// buffer, separated by NUL characters, and returns the number of characters written.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileSection(string lpAppName, byte[] lpszReturnBuffer, int nSize, string lpFileName);

        #region Private Members Functions

        /// This method gets the RpsDatPath registry key path value and then returns its value
        private string GetPath(string sDatFileName)
        {
            // The empty string is the fallback returned when any step of the registry read throws.
            string DatFileName = string.Empty;
            try
            {
                // Opens the subkey read-only under HKLM and appends \Files\, so a stored value of
                // C:\Data gives C:\Data\Files\. A missing key makes OpenSubKey return null and a
                // missing value makes GetValue return null, so the chained call throws and the
                // catch below handles it.
                DatFileName = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Robert Ixdalin GmbH\RPS", false).GetValue(@"RpsDatPath").ToString() + @"\Files\";
            }
            catch (Exception pfException)
            {
                // The error is shown through the shared error log, and the method goes on to
                // return the empty path.
                CErrorLog.GetInstance().ShowMessage(pfException);
            }

            return DatFileName;
        }

        /// <summary>
        /// Delegates to DatFileOperations to build a temporary DAT from the key and file name and
        /// returns its path. If creation throws, the error is shown and an empty string is
        /// returned.
        /// </summary>
        private string CreateTempPath(string key, string sDatFileName)
        {
            string TempDAT = string.Empty;
            try
            {
                TempDAT = new RAMV.DatFileIntegration.DatFileOperations().CreateTempDat(key, sDatFileName);
            }
            catch (Exception pfException)
            {
                CErrorLog.GetInstance().ShowMessage(pfException);
            }

            return TempDAT;
        }

        /// This function defines the parameter ranges of each panel type in a list.
        private static List<PanelParameterMeasurements> DefinePanelsParametersRange()
        {
            // A new list is built on each call, so every PanelParamsRange lookup creates six
            // entries. The counts bound the read loops of US1APanelInfo: for PANEL_5 it reads 48
            // point texts, 4 area texts and no door texts.
            return new List<PanelParameterMeasurements>(){
                new PanelParameterMeasurements(){PanelTypeID = Constants.PANEL_1_G, TotalAreaTextCount = 32, TotalDoorsTextCount = 32, TotalOutputsTextCount = 599, TotalPointsTextCount = 599, TotalIPCameraTextCount = 32, TotalCustomeFunctionTextCount = 32, TotalAccountsDataCount = 2000},
                new PanelParameterMeasurements(){PanelTypeID = Constants.PANEL_7_G, TotalAreaTextCount = 8, TotalDoorsTextCount = 8, TotalOutputsTextCount = 99, TotalPointsTextCount = 99, TotalIPCameraTextCount = 8, TotalCustomeFunctionTextCount = 8, TotalAccountsDataCount = 500},
                new PanelParameterMeasurements(){PanelTypeID = Constants.PANEL_5, TotalAreaTextCount = 4, TotalDoorsTextCount = 0, TotalOutputsTextCount = 58, TotalPointsTextCount = 48, TotalIPCameraTextCount = 4, TotalCustomeFunctionTextCount = 4, TotalAccountsDataCount = 50},
                new PanelParameterMeasurements(){PanelTypeID = Constants.PANEL_4, TotalAreaTextCount = 2, TotalDoorsTextCount = 0, TotalOutputsTextCount = 38, TotalPointsTextCount = 28, TotalIPCameraTextCount = 2, TotalCustomeFunctionTextCount = 2, TotalAccountsDataCount = 32},
                new PanelParameterMeasurements(){PanelTypeID = Constants.PANEL_3, TotalAreaTextCount = 1, TotalDoorsTextCount = 0, TotalOutputsTextCount = 3, TotalPointsTextCount = 16, TotalIPCameraTextCount = 0, TotalCustomeFunctionTextCount = 1, TotalAccountsDataCount = 10},
                new PanelParameterMeasurements(){PanelTypeID = Constants.PANEL_6_G, TotalAreaTextCount = 6, TotalDoorsTextCount = 4, TotalOutputsTextCount = 96, TotalPointsTextCount = 96, TotalIPCameraTextCount = 6, TotalCustomeFunctionTextCount = 6, TotalAccountsDataCount = 100}
            };
        }

        /// This function read PanelParams range based on the PanelTypeId.
        private PanelParameterMeasurements PanelParamsRange(string panelTypeID)
        {
            // Matches by exact string equality on the type ID. FirstOrDefault yields null when no
            // entry matches, and the first count read in US1APanelInfo then throws into that
            // method's handler.
            return DefinePanelsParametersRange().Where(x => x.PanelTypeID == panelTypeID).FirstOrDefault();
        }

        /// This function gets the Panel Name from the panelTypeId.
        public string PanelTypeIDName(string PanelType)
        {
            // A null or unknown type falls through every branch, and an empty string is returned.
            string PanelTypeName = string.Empty;
            if (PanelType == Constants.PANEL_1_G)
            {
                // ToString on an enum member gives its name, not its numeric value.
                PanelTypeName = ePanelTypeId.B9512G.ToString();
            }
            else if (PanelType == Constants.PANEL_7_G)
            {
                PanelTypeName = ePanelTypeId.B8512G.ToString();
            }
            else if (PanelType == Constants.PANEL_5)
            {
                PanelTypeName = ePanelTypeId.B5512.ToString();
            }
            else if (PanelType == Constants.PANEL_4)
            {
                PanelTypeName = ePanelTypeId.B4512.ToString();
            }
            else if (PanelType == Constants.PANEL_3)
            {
                PanelTypeName = ePanelTypeId.B3512.ToString();
            }
            else if (PanelType == Constants.PANEL_6_G)
            {
                PanelTypeName = ePanelTypeId.B6512.ToString();
            }
            return PanelTypeName;
        }

        #endregion Private Members Functions
        #region Properties

        /// <summary>
        /// DeviceInfo reads the dealer info, account-panel mapping and RPS manager tables through
        /// this object.
        /// </summary>
        private CDatabaseManager oDatabase { get; set; }

        /// <summary>
        /// Used twice by DeviceInfo: as the key when a temporary DAT is created, and as the lookup
        /// value in the account-panel mapping.
        /// </summary>
        public string PanelGuid { get; set; }

        public string PanelDeviceID { get; set; }

        /// <summary>
        /// DeviceInfo compares this with the US1B and US1A PIF constants to choose a reader; any
        /// other value leaves panelData and passcodes unset.
        /// </summary>
        public string PanelPifFile { get; set; }

        public string PanelDescription { get; set; }

        /// <summary>
        /// When this is null or empty, DeviceInfo sets directIpConnection to null and ignores
        /// PanelPort and PanelTimeout.
        /// </summary>
        public string PanelIpAddress { get; set; }

        public string PanelPort { get; set; }

        public string PanelTimeout { get; set; }

        private string m_CiamToken { get; set; }

        /// This property defines the [panelConnector] class.
        public panelConnector SelectedPanelInfo { get; set; }

        /// <summary>
        /// Every exception handler in this code writes through this logger.
        /// </summary>
        private CLogFileManager logInfo { get; set; }

        private string m_DeviceID { get; set; }

        /// <summary>
        /// Set by DeviceInfo from RPSManager.CustomerID at the same time as the result's
        /// sapCustomerId.
        /// </summary>
        private string m_SapCustomerId { get; set; }

        /// <summary>
        /// Set by DeviceInfo from RPSManager.DealerID at the same time as the result's sapDealerId.
        /// </summary>
        private string m_SapDealerId { get; set; }

        private RAMV.DataStorage.CRASDealerInfoData m_DealerInfo { get; set; }

        public string PanelCategory { get; set; }

        public string PanelName { get; set; }

        public bool AllowRPSUploadtoService { get; set; }

        #endregion Properties

        #region Public Functions

        /// This function returns the relevant panel data.
        public panelConnector DeviceInfo()
        {
            // Created first so the method never returns null; if SelectedPanelInfo is null, an
            // empty object is returned.
            panelConnector PanelInfo = new panelConnector();
            try
            {
                if (SelectedPanelInfo != null)
                {
                    PanelInfo.panelName = SelectedPanelInfo.panelName;
                    PanelInfo.panelProductId = SelectedPanelInfo.panelProductId;
                    PanelInfo.firmwareVersion = SelectedPanelInfo.firmwareVersion;
                    PanelInfo.panelType = SelectedPanelInfo.panelType;
                    // May be null when the panel type is not in the range table.
                    PanelParameterMeasurements subitemInfo = PanelParamsRange(SelectedPanelInfo.panelType);
                    string datFileName = Constants.B888_DAT_FILENAME;
                    string path = GetPath(datFileName);
                    //Temp path to create a DAT file based on the byte stream stored in DAT file
                    string strGuid = string.Empty;
                    // When File.Exists reports no file at the resolved path, a temporary DAT is
                    // created instead. Setting strGuid here is what later triggers deletion of
                    // that temporary file.
                    if (!System.IO.File.Exists(path))
                    {
                        strGuid = Constants.TEMP_DAT_GUID;
                        path = CreateTempPath(this.PanelGuid, strGuid);
                    }

                    // Each reader fills and returns the same object it is given, so reassigning
                    // PanelInfo keeps the fields set above.
                    if (this.PanelPifFile == Constants.US1B_PIF)
                    {
                        PanelInfo = US1BPanelPifInfo(PanelInfo, path, subitemInfo);
                    }
                    else if (this.PanelPifFile == Constants.US1A_PIF)
                    {
                        PanelInfo = US1APanelInfo(PanelInfo, path, subitemInfo);
                    }

                    // Must come after the readers. US1APanelInfo compares panelType with the
                    // PANEL_7_G and PANEL_1_G IDs, and those comparisons would no longer match
                    // once the ID is replaced by its enum name.
                    PanelInfo.panelType = PanelTypeIDName(SelectedPanelInfo.panelType);

                    //Include SAP Customer ID information
                    DataTable odtCustomerId = oDatabase.GetDataTable(TableType.RSCDealerInfo);
                    PanelInfo.customer = new Customer();
                    // Only the first row is read. A null table or a DBNull value gives the
                    // fallback customer ID "0".
                    if (odtCustomerId != null && odtCustomerId.Rows[0][Constants.ID_COUNTRYTABLE] != DBNull.Value)
                    {
                        PanelInfo.customer.CustomerId = odtCustomerId.Rows[0][Constants.ID_COUNTRYTABLE].ToString();
                    }
                    else
                    {
                        PanelInfo.customer.CustomerId = "0";
                    }

                    // Code snippet to retrieve the connectionDetail by using panelGuid.
                    try
                    {
                        // This lookup sits in its own try block, so a failure here is logged and
                        // the remaining steps still run.
                        DataTable panelGuidResult = (DataTable)oDatabase.GetRecord(DataType.AccountPanelMapping, this.PanelGuid);
                        if (panelGuidResult != null && panelGuidResult.Rows.Count > 0)
                        {
                            // Convert.ToString turns DBNull into an empty string, so a row without
                            // an ID leaves connections unset.
                            string getConnId = Convert.ToString(panelGuidResult.Rows[0][Constants.CONNECTION_ID]);
                            if (!string.IsNullOrEmpty(getConnId))
                            {
                                // connections stays null unless a mapping row with a non-empty ID
                                // exists; in that case it holds exactly one mobile connection.
                                PanelInfo.connections = new Connections();
                                PanelInfo.connections.mobileConnection = new List<MobileConnections>();
                                PanelInfo.connections.mobileConnection.Add(new MobileConnections() { ConnectionId = getConnId });
                            }
                        }
                    }
                    catch (Exception pfException)
                    {
                        this.logInfo.WriteExceptionLog(pfException, Constants.RPS_ONLINE_SERVICE_MANAGER, Constants.DEVICES_SERVICE_HANDLER);
                    }

                    //Include ipdirect connection
                    // Validation for the direct connection
                    PanelInfo.directIpConnection = new DirectIpConnection();
                    if (!string.IsNullOrEmpty(this.PanelIpAddress))
                    {
                        // Port and timeout are copied only when an address is present. An empty
                        // address sets the whole object to null instead of leaving it empty.
                        PanelInfo.directIpConnection.iPAddress = this.PanelIpAddress;
                        PanelInfo.directIpConnection.port = this.PanelPort;
                        PanelInfo.directIpConnection.timeout = this.PanelTimeout;
                    }
                    else
                    {
                        PanelInfo.directIpConnection = null;
                    }

                    //Adding SAP Customer Id and SAP Dealer Id information.
                    RAMV.DataStorage.RPSManager objRPSManager = RAMV.DataStorage.RPSManager.GetInstance();
                    // The RPSManager singleton is reloaded from the first row of its table, so
                    // CustomerID and DealerID reflect the current database values.
                    DataTable objDataTable = oDatabase.GetDataTable(TableType.RPSManager);
                    objRPSManager.LoadData(objDataTable.Rows[0]);
                    // The chained assignment stores each ID in both the result and this handler's
                    // field.
                    PanelInfo.sapCustomerId = m_SapCustomerId = objRPSManager.CustomerID;
                    PanelInfo.sapDealerId = m_SapDealerId = objRPSManager.DealerID;
                    // Deletion is the last step of the try block, so it runs only when every
                    // earlier step succeeded.
                    if (!string.IsNullOrEmpty(strGuid))
                    {
                        RAMV.DatFileIntegration.DatFileOperations objDatFileOperations = new RAMV.DatFileIntegration.DatFileOperations();
                        objDatFileOperations.DeleteTempDatFile(strGuid);
                    }
                }
            }
            catch (Exception pfException)
            {
                // The error is both logged and shown, and the partly filled PanelInfo is still
                // returned.
                this.logInfo.WriteExceptionLog(pfException, Constants.RPS_ONLINE_SERVICE_MANAGER, Constants.DEVICE_INFO);
                CErrorLog.GetInstance().ShowMessage(pfException);
            }
            return PanelInfo;
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// This method is used to get the panel data by read the .PIF file.
        /// </summary>
        private panelConnector US1APanelInfo(panelConnector PanelDataInfo, string strPifDatFile, PanelParameterMeasurements subItemInfo)
        {
            try
            {
                PDUS1A.clsPif objUS1A;
                // Reads one PIF file through the PIF component. It fills the remote app passcode,
                // text lists for two languages and account display names, with counts taken from
                // subItemInfo and from panel-type checks.
                objUS1A = new PDUS1A.clsPif();
                short indexOne;
                short indexZero;
                short filePifEntriesCount;
                // One output object serves every call. Each GetParam call writes into it by ref
                // before it is read. If it stays null, ToString throws and the handler below runs.
                object parameterKeyValue = null;

                // Loading the PIF
                objUS1A.IPifDef_LoadPIF(ref strPifDatFile);

                // Fresh containers replace any panelData already on the object passed in.
                PanelDataInfo.panelData = new PanelData();
                PanelDataInfo.panelData.PanelTextData = new PanelTextData();

                string strField = string.Empty;

                // Read Remote App Passcode
                indexOne = 3;
                filePifEntriesCount = 63;
                indexZero = 0;
                // A single read with the entry index fixed at zero, unlike the loops below, which
                // step the entry index.
                objUS1A.IPifDef_GetParam(ref indexOne, ref indexZero, ref filePifEntriesCount, ref parameterKeyValue);
                // Keeps the text before the first NUL character, so "Front\0\0\0" becomes "Front";
                // a value with no NUL is kept whole.
                strField = parameterKeyValue.ToString().Split('\0')[0];
                
                PanelDataInfo.passcodes = new Passcodes();
                PanelDataInfo.passcodes.RemoteApp = strField;

                #region Primary Language

                // Read Text for points
                indexOne = 8;
                // indexOne, the loop index and filePifEntriesCount are passed by ref, so they are
                // reset before each block.
                filePifEntriesCount = 5;

                
                PanelDataInfo.panelData.PanelTextData.PrimaryLanguage = new PrimaryLanguage();
                PanelDataInfo.panelData.PanelTextData.PrimaryLanguage.PointTextList = new List<Text>();
                // The loop variable is passed by ref as the entry index. Stored indexes are
                // 1-based, so entry 0 becomes text index 1.
                for (short i = 0; i < subItemInfo.TotalPointsTextCount; ++i)
                {
                    objUS1A.IPifDef_GetParam(ref indexOne, ref i, ref filePifEntriesCount, ref parameterKeyValue);
                    strField = parameterKeyValue.ToString().Split('\0')[0];
                    PanelDataInfo.panelData.PanelTextData.PrimaryLanguage.PointTextList.Add(new Text() { index = (i + 1), text = strField });
                }

                // Read Text for Partitions
                indexOne = 1;
                filePifEntriesCount = 62;
                PanelDataInfo.panelData.PanelTextData.PrimaryLanguage.PartitionTextList = new List<Text>();
                for (short i = 0; i < subItemInfo.TotalAreaTextCount; ++i)
                {
                    objUS1A.IPifDef_GetParam(ref indexOne, ref i, ref filePifEntriesCount, ref parameterKeyValue);
                    strField = parameterKeyValue.ToString().Split('\0')[0];
                    PanelDataInfo.panelData.PanelTextData.PrimaryLanguage.PartitionTextList.Add(new Text() { index = (i + 1), text = strField });
                }

                // Read Text for Outputs
                indexOne = 32;
                filePifEntriesCount = 1;
                PanelDataInfo.panelData.PanelTextData.PrimaryLanguage.OutputTextList = new List<Text>();
                for (short i = 0; i < subItemInfo.TotalOutputsTextCount; ++i)
                {
                    objUS1A.IPifDef_GetParam(ref indexOne, ref i, ref filePifEntriesCount, ref parameterKeyValue);
                    strField = parameterKeyValue.ToString().Split('\0')[0];
                    PanelDataInfo.panelData.PanelTextData.PrimaryLanguage.OutputTextList.Add(new Text() { index = (i + 1), text = strField });
                }

                //Add relay modules.
                if (PanelDataInfo.panelType == Constants.PANEL_7_G)
                {
                    // For PANEL_7_G, three more entries (252 to 254) are read with the output
                    // settings still in place and appended as indexes 253 to 255. With 99 regular
                    // outputs, the list ends with 102 items.
                    for (short i = 252; i < 255; ++i)
                    {
                        objUS1A.IPifDef_GetParam(ref indexOne, ref i, ref filePifEntriesCount, ref parameterKeyValue);
                        strField = parameterKeyValue.ToString().Split('\0')[0];
                        PanelDataInfo.panelData.PanelTextData.PrimaryLanguage.OutputTextList.Add(new Text() { index = (i + 1), text = strField });
                    }
                }

                // Read Text for Doors 
                indexOne = 45;
                filePifEntriesCount = 1;
                PanelDataInfo.panelData.PanelTextData.PrimaryLanguage.DoorTextList = new List<Text>();
                for (short i = 0; i < subItemInfo.TotalDoorsTextCount; ++i)
                {
                    objUS1A.IPifDef_GetParam(ref indexOne, ref i, ref filePifEntriesCount, ref parameterKeyValue);
                    strField = parameterKeyValue.ToString().Split('\0')[0];
                    PanelDataInfo.panelData.PanelTextData.PrimaryLanguage.DoorTextList.Add(new Text() { index = (i + 1), text = strField });
                }

                // Read Text for IP Cameras
                indexOne = 38;
                filePifEntriesCount = 4;
                PanelDataInfo.panelData.PanelTextData.PrimaryLanguage.CameraTextList = new List<Text>();
                for (short i = 0; i < subItemInfo.TotalIPCameraTextCount; ++i)
                {
                    objUS1A.IPifDef_GetParam(ref indexOne, ref i, ref filePifEntriesCount, ref parameterKeyValue);
                    strField = parameterKeyValue.ToString().Split('\0')[0];
                    PanelDataInfo.panelData.PanelTextData.PrimaryLanguage.CameraTextList.Add(new Text() { index = (i + 1), text = strField });
                }
               
                if(PanelDataInfo.panelType == Constants.PANEL_1_G)
                {   
                    //Read IPCAM relay 33 - 60 textname.
                    indexOne = 59;
                    filePifEntriesCount = 4;
                    // For PANEL_1_G, 27 entries are read from group 59 and appended after the 32
                    // regular camera texts as indexes 33 to 59, giving 59 camera items.
                    for (short i = 0; i < 27; ++i)
                    {
                        objUS1A.IPifDef_GetParam(ref indexOne, ref i, ref filePifEntriesCount, ref parameterKeyValue);
                        strField = parameterKeyValue.ToString().Split('\0')[0];
                        PanelDataInfo.panelData.PanelTextData.PrimaryLanguage.CameraTextList.Add(new Text() { index = (i + 33), text = strField });
                    }
                }
                // Read Text for Custom Function
                indexOne = 5;
                filePifEntriesCount = 1;
                PanelDataInfo.panelData.PanelTextData.PrimaryLanguage.CustomfunctionTextList = new List<Text>();
                for (short i = 0; i < subItemInfo.TotalCustomeFunctionTextCount; ++i)
                {
                    objUS1A.IPifDef_GetParam(ref indexOne, ref i, ref filePifEntriesCount, ref parameterKeyValue);
                    strField = parameterKeyValue.ToString().Split('\0')[0];
                    PanelDataInfo.panelData.PanelTextData.PrimaryLanguage.CustomfunctionTextList.Add(new Text() { index = (i + 1), text = strField });
                }
                #endregion Primary Language

                #region Secondary Language

                // Read Text for points
                indexOne = 8;
                // Each secondary block uses the same indexOne as its primary counterpart; only
                // filePifEntriesCount differs (points 5 to 16, partitions 62 to 63, outputs 1 to
                // 2, doors 1 to 2, cameras 4 to 5, custom functions 1 to 3).
                filePifEntriesCount = 16;
                PanelDataInfo.panelData.PanelTextData.SecondaryLanguage = new SecondaryLanguage();
                PanelDataInfo.panelData.PanelTextData.SecondaryLanguage.PointTextList = new List<Text>();
                for (short i = 0; i < subItemInfo.TotalPointsTextCount; i++)
                {
                    objUS1A.IPifDef_GetParam(ref indexOne, ref i, ref filePifEntriesCount, ref parameterKeyValue);
                    strField = parameterKeyValue.ToString().Split('\0')[0];
                    PanelDataInfo.panelData.PanelTextData.SecondaryLanguage.PointTextList.Add(new Text() { index = (i + 1), text = strField });
                }

                // Read Text for Partitions
                indexOne = 1;
                filePifEntriesCount = 63;
                PanelDataInfo.panelData.PanelTextData.SecondaryLanguage.PartitionTextList = new List<Text>();
                for (short i = 0; i < subItemInfo.TotalAreaTextCount; i++)
                {
                    objUS1A.IPifDef_GetParam(ref indexOne, ref i, ref filePifEntriesCount, ref parameterKeyValue);
                    strField = parameterKeyValue.ToString().Split('\0')[0];
                    PanelDataInfo.panelData.PanelTextData.SecondaryLanguage.PartitionTextList.Add(new Text() { index = (i + 1), text = strField });
                }

                // Read Text for Outputs
                indexOne = 32;
                filePifEntriesCount = 2;
                PanelDataInfo.panelData.PanelTextData.SecondaryLanguage.OutputTextList = new List<Text>();
                for (short i = 0; i < subItemInfo.TotalOutputsTextCount; ++i)
                {
                    objUS1A.IPifDef_GetParam(ref indexOne, ref i, ref filePifEntriesCount, ref parameterKeyValue);
                    strField = parameterKeyValue.ToString().Split('\0')[0];
                    PanelDataInfo.panelData.PanelTextData.SecondaryLanguage.OutputTextList.Add(new Text() { index = (i + 1), text = strField });
                }

                //Add relay modules.
                if (PanelDataInfo.panelType == Constants.PANEL_7_G)
                {
                    // Same three appended relay entries as in the primary section, read here with
                    // the secondary output setting of 2.
                    for (short i = 252; i < 255; ++i)
                    {
                        objUS1A.IPifDef_GetParam(ref indexOne, ref i, ref filePifEntriesCount, ref parameterKeyValue);
                        strField = parameterKeyValue.ToString().Split('\0')[0];
                        PanelDataInfo.panelData.PanelTextData.SecondaryLanguage.OutputTextList.Add(new Text() { index = (i + 1), text = strField });
                    }
                }

                // Read Text for Doors 
                indexOne = 45;
                filePifEntriesCount = 2;
                PanelDataInfo.panelData.PanelTextData.SecondaryLanguage.DoorTextList = new List<Text>();
                for (short i = 0; i < subItemInfo.TotalDoorsTextCount; ++i)
                {
                    objUS1A.IPifDef_GetParam(ref indexOne, ref i, ref filePifEntriesCount, ref parameterKeyValue);
                    strField = parameterKeyValue.ToString().Split('\0')[0];
                    PanelDataInfo.panelData.PanelTextData.SecondaryLanguage.DoorTextList.Add(new Text() { index = (i + 1), text = strField });
                }

                // Read Text for IP Cameras
                indexOne = 38;
                filePifEntriesCount = 5;
                PanelDataInfo.panelData.PanelTextData.SecondaryLanguage.CameraTextList = new List<Text>();
                for (short i = 0; i < subItemInfo.TotalIPCameraTextCount; ++i)
                {
                    objUS1A.IPifDef_GetParam(ref indexOne, ref i, ref filePifEntriesCount, ref parameterKeyValue);
                    strField = parameterKeyValue.ToString().Split('\0')[0];
                    PanelDataInfo.panelData.PanelTextData.SecondaryLanguage.CameraTextList.Add(new Text() { index = (i + 1), text = strField });
                }

                if(PanelDataInfo.panelType == Constants.PANEL_1_G)
                {
                    //Read IPCAM relay 33 - 60 textname.
                    indexOne = 59;
                    filePifEntriesCount = 5;
                    // Same 27 appended camera texts as in the primary section, read here with
                    // filePifEntriesCount 5.
                    for (short i = 0; i < 27; ++i)
                    {
                        objUS1A.IPifDef_GetParam(ref indexOne, ref i, ref filePifEntriesCount, ref parameterKeyValue);
                        strField = parameterKeyValue.ToString().Split('\0')[0];
                        PanelDataInfo.panelData.PanelTextData.SecondaryLanguage.CameraTextList.Add(new Text() { index = (i + 33), text = strField });
                    }
                }
                // Read Text for Custom Function
                indexOne = 5;
                filePifEntriesCount = 3;
                PanelDataInfo.panelData.PanelTextData.SecondaryLanguage.CustomfunctionTextList = new List<Text>();
                for (short i = 0; i < subItemInfo.TotalCustomeFunctionTextCount; ++i)
                {
                    objUS1A.IPifDef_GetParam(ref indexOne, ref i, ref filePifEntriesCount, ref parameterKeyValue);
                    strField = parameterKeyValue.ToString().Split('\0')[0];
                    PanelDataInfo.panelData.PanelTextData.SecondaryLanguage.CustomfunctionTextList.Add(new Text() { index = (i + 1), text = strField });
                }

                #endregion Secondary Language

                #region Account datas

                // Read Account name.
                PanelDataInfo.panelData.PanelTextData.PanelAccountData = new PanelAccountData();
                indexOne = 17;
                filePifEntriesCount = 1;
                PanelDataInfo.panelData.PanelTextData.PanelAccountData.DisplayNameList = new List<DisplayName>();
                // The bound is inclusive, so one more name than TotalAccountsDataCount is read.
                // For PANEL_3 (10), entries 0 to 10 give 11 names indexed 1 to 11.
                for (short i = 0; i <= subItemInfo.TotalAccountsDataCount; ++i)
                {
                    objUS1A.IPifDef_GetParam(ref indexOne, ref i, ref filePifEntriesCount, ref parameterKeyValue);
                    strField = parameterKeyValue.ToString().Split('\0')[0];
                    PanelDataInfo.panelData.PanelTextData.PanelAccountData.DisplayNameList.Add(new DisplayName() { index = (i + 1), displayName = strField });
                }
                #endregion Account datas

            }
            catch (Exception ex)
            {
                // A failure stops reading at that point. The lists filled so far stay on
                // PanelDataInfo, and later ones remain null.
                this.logInfo.WriteExceptionLog(ex, Constants.RPS_ONLINE_SERVICE_MANAGER, Constants.US1A_PANEL_INFO);
                CErrorLog.GetInstance().ShowMessage(ex);
            }
            // Returns the same instance it was given, so the caller also sees partial results
            // after an error.
            return PanelDataInfo;
        }
        #endregion Private Functions
    }
}
