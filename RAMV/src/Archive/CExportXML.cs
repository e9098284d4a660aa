using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;


using RAMV.DataBaseManager;
using RAMV.ExceptionHandler;
using RAMV.DatFileIntegration;
using RAMV.ConfigurationSettings;
using RAMV.Encryption;
using RAMV.RAMVControls;
using RAMV.DataStorage;
using RAMV.UTIL;
using RAMV.GlobalSettings;


using RPSCellular;
using System.Xml;
using System.Linq;

namespace RAMV.Archive
{
    /// <summary>
    /// Writes the database to an RPS XML file on a BackgroundWorker. Export writes panels only;
    /// backup adds operators, history, security and the other sections; a separate path writes
    /// connection details only.
    /// </summary>
    public class CExportXML : CExport
    { 
        private CResourceManger m_oResourceManger;
        static private DataTable m_oPanelType; 

        XmlTextWriter m_MyXmlWriter;
        private System.Text.StringBuilder m_sPIFData = new System.Text.StringBuilder();
        private string m_sDataBaseFolder = "";
        DataTable m_oDataTable, m_oPanelNotes, m_oPnlActs;
        private bool m_bFirstPanelNote = true;
        BackgroundWorker m_oBackgroundWorker = new BackgroundWorker();

        CProgress m_oProgress = new CProgress();

        /// <summary>
        /// When false, the run shows no completion dialogs and writes no activity records. DoWork
        /// signals resetEvent so ExportDBDataOnRPSUpgrade can continue.
        /// </summary>
        public bool isExistingFlow = true; //For switching between flow controlling 
        public bool isDBBackupCreated = true;
        AutoResetEvent resetEvent = new AutoResetEvent(false);

        int m_nPanelExpCount = 0;
        int m_nTemplateExpCount = 0;
        /// <summary>
        /// The quoted '/' and ':' are literals, so the output always uses those characters whatever
        /// the current culture's date and time separators are. Seconds are the finest unit kept.
        /// </summary>
        private const string EXPORT_DATE_FORMAT_XML = "dd'/'MM'/'yyyy HH':'mm':'ss"; //do not change this format ever
        /// <summary>
        /// Here ':' is unquoted and "tt" is the AM/PM designator, so both come from the culture used
        /// to format; FillXMLDataWithMilliSeconds formats with the invariant culture. hh is a
        /// 12-hour clock: 14:30:05.123 renders as
        /// 02:30:05.123 PM under an English culture.
        /// </summary>
        private const string EXPORT_DATE_FORMAT_WITH_MS_XML = "yyyy-MM-dd hh:mm:ss.fff tt"; //do not change this format ever
        private CCrypt m_oEncrypt;
        public string mServerName = string.Empty;
        public string mDbName = string.Empty;
        public string mUserName = string.Empty;
        public string mPassword = string.Empty;
        public string mSqlMode = string.Empty;
        int prog_Val = 0;
        public int ProgressValue;
        Version ver;
        /// <summary>
        /// When true, PIF data is read through the explicit connection fields, the database's own
        /// version is stamped, the progress dialog stays hidden and resetEvent is signalled.
        /// </summary>
        public bool isMigration = false;

        WSStateInfo objWSStateinfo;

        public CExportXML()
        {
            m_oResourceManger = CResourceManger.GetInstance();
            m_sDataBaseFolder = CGlobalSettings.GetTempDATFolder();
            m_oEncrypt = new CCrypt();

            // m_oPanelType is static. The first instance loads it and later instances reuse it, so
            // panel types added after that are not seen by StartPanelExport in this process.
            if (m_oPanelType == null)
            {
                m_oPanelType = new DataTable();
                m_oPanelType = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelType);
            }
            objWSStateinfo = new WSStateInfo();
        }

        public override void ExportData(string sExportFileName)
        {
            m_oBackgroundWorker.DoWork += new DoWorkEventHandler(m_oBackgroundWorker_DoWork);
            m_oBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(m_oBackgroundWorker_ProgressChanged);
            m_oBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_oBackgroundWorker_RunWorkerCompleted);

            m_oBackgroundWorker.WorkerReportsProgress = true;
            m_oBackgroundWorker.WorkerSupportsCancellation = true;
            m_oBackgroundWorker.RunWorkerAsync(sExportFileName);
        }

        private void m_oBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            sExportFilePath = e.Argument as string;

            // Only connection details export for the whole panel list
            if (CExportSelection.EnableOnlyConnectionDataExport)
            {
                exportOnlyConnectionDetails(e);
                // The flag is reset here, so the next export takes the full path unless a caller
                // sets it again.
                CExportSelection.EnableOnlyConnectionDataExport = false;
                // This path returns before the try, so the finally below (flush, close,
                // resetEvent) does not run. exportOnlyConnectionDetails closes its own writer.
                return;
            }
            try
            {
                // The database's stored version drives the feature gates below and in
                // StartPanelExport. A VersionNo that Version cannot parse throws, which lands in
                // the catch and marks the backup as not created.
                CVersionData softwareVersionBackupDB = (CVersionData)CDatabaseManager.GetInstance().GetRecord(DataType.tblVersion, "");
                ver = new Version(softwareVersionBackupDB.VersionNo.Trim());

                // Encoding.Unicode writes UTF-16 with a byte order mark, so readers of the file
                // must accept that encoding.
                m_MyXmlWriter = new XmlTextWriter(sExportFilePath, Encoding.Unicode);
                m_MyXmlWriter.WriteStartDocument();
                m_MyXmlWriter.Formatting = System.Xml.Formatting.Indented;

                m_MyXmlWriter.WriteStartElement("RPS");
                // Interactive runs stamp the installed product version. Upgrade and migration runs
                // stamp the version stored in the database being backed up.
                if (isExistingFlow && !isMigration)
                    m_MyXmlWriter.WriteElementString("ExportVersion", CGlobalSettings.GetFolderValue(FolderType.PRODUCT_VERSION));
                else
                    m_MyXmlWriter.WriteElementString("ExportVersion", softwareVersionBackupDB.VersionNo.Trim());

                // Panels are written for both export and backup. Every other section below is
                // written only for backup.
                ExportEnterpriseData();//exporting panel data
                if (BackUp == true)
                {
                    ExportOperatorData();//From 4.18 (107399): Exporting operator

                    ExportDataLockData();//From 4.18 (107400): Exporting DataLock data

                    ExportActivityData();//From 4.18 (107401): Exporting Activity

                    ExportHistoryData();//From 4.18 (107402) : Exporting History

                    ExportTimeWindowsData();//From 4.10 : Exporting TimeWindows

                    ExportSecurityData();//From 4.21 (14-842) : Exporting Security Data

                    ExportEncryptionData();

                    if (ver != null)
                    {
                        // These sections need database version 6.2 or later. 6.1 skips them; 6.2
                        // and 7.0 include them.
                        if (ver.Major > 6 || (ver.Major == 6 && ver.Minor >= 2))
                        {
                            ExportWebProxy();

                            ExportOperatorProxyCredentials();

                            ExportWSCredentials();

                            ExportWebServiceURLs();
                        }
                    }

                    ExportVPNSettings();

                    ExportCallBackSetting();

                    //For 7.1 -> To Export OSK Data
                    if (ver != null)
                    {
                        // Online service keys need database version 6.8 or later. 6.7 skips them;
                        // 6.8 and 7.0 include them.
                        if (ver.Major > 6 || (ver.Major == 6 && ver.Minor >= 8))
                        {
                            BackupOSKData();
                        }
                    }

                    if (ver != null)
                    {
                        // User attributes and area-level mapping need database version 6.4 or
                        // later. 6.3 skips them; 6.4 includes them.
                        if (ver.Major > 6 || (ver.Major == 6 && ver.Minor >= 4))
                        {
                            ExportUMMUserAttributes();
                            ExportUMMUserArealevelmapping();
                        }
                    }

                    ExportUMMUsers();
                    ExportUserMapping();
                    ExportUMMOptions();
                    ExportUMMChangeLog();

                    m_oBackgroundWorker.ReportProgress(100, "Backing up is completed");
                }

                m_MyXmlWriter.WriteEndElement();

                m_MyXmlWriter.WriteEndDocument();
            }
            catch (Exception ex)
            {
                isDBBackupCreated = false;
                // Marks the run as cancelled. RunWorkerCompleted then sees e.Cancelled and skips
                // the completion message.
                e.Cancel = true;

                if (this.isExistingFlow == true)
                {
                    if (BackUp == true)
                        CErrorLog.GetInstance().ShowMessage(new RAMVGeneralException(m_oResourceManager.GetResourceString("R5M_EXPORT_XML_7", "Cannot Backup the data into XML file"), ex));
                    else
                        CErrorLog.GetInstance().ShowMessage(new RAMVGeneralException(m_oResourceManager.GetResourceString("R5M_EXPORT_XML_6", "Cannot Export the data into XML file"), ex));
                }
            }
            finally
            {

                // ExportDBDataOnRPSUpgrade waits on this event. It is set before the flush and
                // close below, so the waiting thread can resume while the file is still being
                // closed.
                if (this.isExistingFlow == false || isMigration == true)
                    resetEvent.Set();

                if (m_MyXmlWriter != null)
                {
                    m_MyXmlWriter.Flush();
                    m_MyXmlWriter.Close();
                }
            }
        }

        // Export only connection data

        public void exportOnlyConnectionDetails(DoWorkEventArgs e)
        {
            try
            {
                string fileName = e.Argument as string;
                string logMessage = null;
                CVersionData softwareVersionBackupDB = (CVersionData)CDatabaseManager.GetInstance().GetRecord(DataType.tblVersion, "");
                Version exportVersion = new Version(softwareVersionBackupDB.VersionNo.Trim());

                XmlTextWriter myXmlWriter = new XmlTextWriter(fileName, Encoding.Unicode);

                CExportSelection objExportSelection = new CExportSelection();


                myXmlWriter.WriteStartDocument();
                myXmlWriter.Formatting = System.Xml.Formatting.Indented;


                myXmlWriter.WriteStartElement("RPS");

                CCrypt encryptR5MConnection = new CCrypt();

                myXmlWriter.WriteElementString("ExportVersion", CGlobalSettings.GetFolderValue(FolderType.PRODUCT_VERSION));
                myXmlWriter.WriteStartElement("Panel");
                // Rows for each listed panel are picked out of this table by KeyValue. Only the
                // first matching row is read per panel.
                DataTable dt = dvConnectionDetailsOnly.Table;
                int i = 0;
                foreach (object item in m_oPanelList)
                {
                    // CopyToDataTable throws when no row has this KeyValue. That ends the whole
                    // export through the outer catch.
                    DataTable sortedRows = dt.AsEnumerable()
                                             .Where(row => row.Field<string>("KeyValue") == item.ToString())
                                             .CopyToDataTable();
                    try
                    {
                        myXmlWriter.WriteStartElement("PanelData");
                        this.ExportPanelConnectionDetails(myXmlWriter, sortedRows);
                        myXmlWriter.WriteEndElement();
                        i++;
                        logMessage = "Exporting Panel(s) " + i + " of " + m_oPanelList.Count;
                        // Uses the one-based count. For example, 3 panels report 33, 66 and 100.
                        ProgressValue = (i * 100 / m_oPanelList.Count);
                        m_oBackgroundWorker.ReportProgress(ProgressValue, logMessage);
                    }
                    catch (Exception e2)
                    {
                        // WriteEndDocument closes every open element, so the file written so far
                        // stays well-formed before the error is rethrown.
                        myXmlWriter.WriteEndDocument();
                        myXmlWriter.Close();
                        throw e2;
                    }

                }

                m_oBackgroundWorker.ReportProgress(100, "Exporting is completed");

                // Reached only when every panel succeeded, so the list count equals the number
                // exported.
                string message = "Connection details export: No.of panels exported: " + m_oPanelList.Count;
                CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.ExportDBSelected, LoggedUser, message);
                // This also closes the Panel and RPS elements, which have no explicit
                // WriteEndElement.
                myXmlWriter.WriteEndDocument();
                myXmlWriter.Close();
            }
            catch (Exception ex)
            {
                CErrorLog.GetInstance().ShowMessage(new RAMVGeneralException(m_oResourceManager.GetResourceString("R5M_EXPORT_XML_6", "Cannot Export the data into XML file"), ex));
            }
        }


        private void ExportPanelConnectionDetails(XmlTextWriter xmlTextWriter, DataTable sortedRows)
        {
            bool isDeveloperMode = false;

            // A registry value of "1" writes every value below as plain text. Any other value, or
            // none, encrypts each non-empty value.
            isDeveloperMode = CUOMSettings.ReadRegistry(@"SOFTWARE\Ixdalin\RPS\Setup", "Developer") == "1" ? true : false;

            // Empty values are written as plain empty elements in both modes.
            if (String.IsNullOrEmpty(Convert.ToString(sortedRows.Rows[0]["Name"])))
            {
                xmlTextWriter.WriteElementString("DeviceName", string.Empty);
            }
            else
            {
                if (isDeveloperMode)
                    xmlTextWriter.WriteElementString("DeviceName", Convert.ToString(sortedRows.Rows[0]["Name"]));
                else
                {
                    xmlTextWriter.WriteElementString("DeviceName", m_oEncrypt.EncryptString(Convert.ToString(sortedRows.Rows[0]["Name"])));

                }
            }
            if (String.IsNullOrEmpty(Convert.ToString(sortedRows.Rows[0]["KeyValue"])))
            {
                xmlTextWriter.WriteElementString("DeviceId", string.Empty);
            }
            else
            {

                if (isDeveloperMode)
                    xmlTextWriter.WriteElementString("DeviceId", Convert.ToString(sortedRows.Rows[0]["KeyValue"]));
                else
                {
                    xmlTextWriter.WriteElementString("DeviceId", m_oEncrypt.EncryptString(Convert.ToString(sortedRows.Rows[0]["KeyValue"])));

                }
            }

            if (String.IsNullOrEmpty(Convert.ToString(sortedRows.Rows[0]["PanelTypeID"])))
            {
                xmlTextWriter.WriteElementString("Model", string.Empty);
            }
            else
            {
                if (isDeveloperMode)
                    xmlTextWriter.WriteElementString("Model", Convert.ToString(sortedRows.Rows[0]["PanelTypeID"]));
                else
                {
                    xmlTextWriter.WriteElementString("Model", m_oEncrypt.EncryptString(Convert.ToString(sortedRows.Rows[0]["PanelTypeID"])));

                }
            }

            if (String.IsNullOrEmpty(Convert.ToString(sortedRows.Rows[0]["RomRevision"])))
            {
                xmlTextWriter.WriteElementString("RomRevision", string.Empty);
            }
            else
            {
                if (isDeveloperMode)
                    xmlTextWriter.WriteElementString("RomRevision", Convert.ToString(sortedRows.Rows[0]["RomRevision"]));
                else
                {
                    xmlTextWriter.WriteElementString("RomRevision", m_oEncrypt.EncryptString(Convert.ToString(sortedRows.Rows[0]["RomRevision"])));

                }
            }



            if (String.IsNullOrEmpty(Convert.ToString(sortedRows.Rows[0]["LastCommunication"])))
            {
                xmlTextWriter.WriteElementString("LastCommunication", string.Empty);
            }
            else
            {

                if (isDeveloperMode)
                    xmlTextWriter.WriteElementString("LastCommunication", Convert.ToString(sortedRows.Rows[0]["LastCommunication"]));
                else
                {
                    xmlTextWriter.WriteElementString("LastCommunication", m_oEncrypt.EncryptString(Convert.ToString(sortedRows.Rows[0]["LastCommunication"])));

                }
            }

            if (String.IsNullOrEmpty(Convert.ToString(sortedRows.Rows[0]["IPAddress"])))
            {
                xmlTextWriter.WriteElementString("IPAddress", string.Empty);
            }
            else
            {
                if (isDeveloperMode)
                    xmlTextWriter.WriteElementString("IPAddress", Convert.ToString(sortedRows.Rows[0]["IPAddress"]));
                else
                {
                    xmlTextWriter.WriteElementString("IPAddress", m_oEncrypt.EncryptString(Convert.ToString(sortedRows.Rows[0]["IPAddress"])));

                }
            }


            int panelTypeId = int.Parse(Convert.ToString(sortedRows.Rows[0]["PanelTypeID"]));

            String passcode = CAccountData.GetRPSPasscodeAndPortNumberDetails(Convert.ToString(sortedRows.Rows[0]["KeyValue"]), panelTypeId);
            // TempPassCode must contain a comma. The text after the first comma is the fallback
            // port; GetPanelDataQuery reads the text before it as the IP address.
            String ipportno = sortedRows.Rows[0]["TempPassCode"].ToString().Split(',')[1].ToString();
            string[] RPSpasscodeAndPortNumber = new string[2];

            if (!String.IsNullOrEmpty(passcode))
            {
                // passcode has the form "passcode,port". Index 1 exists only when a comma is
                // present.
                RPSpasscodeAndPortNumber = passcode.Split(',');

                if (isDeveloperMode)
                {
                    // Port order: the port from the passcode first, then the TempPassCode port for
                    // the listed panel types, otherwise an empty PortNo.
                    if (!string.IsNullOrEmpty(RPSpasscodeAndPortNumber[1]))
                        xmlTextWriter.WriteElementString("PortNo", RPSpasscodeAndPortNumber[1]);
                    else if (panelTypeId == 49 || panelTypeId == 50 || panelTypeId == 51 || panelTypeId == 53 || panelTypeId == 56 || panelTypeId == 59 || panelTypeId == 69 || panelTypeId == 70 || panelTypeId == 71 || panelTypeId == 72 || panelTypeId == 73 || panelTypeId == 63 || panelTypeId == 64 || panelTypeId == 65 || panelTypeId == 66 || panelTypeId == 67 || panelTypeId == 68 || panelTypeId == 71 || panelTypeId == 59 || panelTypeId == 2 || panelTypeId == 1 || panelTypeId == 3 || panelTypeId == 4 || panelTypeId == 53 || panelTypeId == 19 || panelTypeId == 46 || panelTypeId == 54 || panelTypeId == 52 || panelTypeId == 47 || panelTypeId == 43 || panelTypeId == 55 || panelTypeId == 44 || panelTypeId == 45)
                        xmlTextWriter.WriteElementString("PortNo", ipportno);
                    else
                        xmlTextWriter.WriteElementString("PortNo", null);
                    xmlTextWriter.WriteElementString("RPSPasscode", RPSpasscodeAndPortNumber[0]);
                }
                else
                {
                    if (!string.IsNullOrEmpty(RPSpasscodeAndPortNumber[1]))
                        xmlTextWriter.WriteElementString("PortNo", m_oEncrypt.EncryptString(RPSpasscodeAndPortNumber[1]));
                    else if (panelTypeId == 49 || panelTypeId == 50 || panelTypeId == 51 || panelTypeId == 53 || panelTypeId == 56 || panelTypeId == 59 || panelTypeId == 69 || panelTypeId == 70 || panelTypeId == 71 || panelTypeId == 72 || panelTypeId == 73 || panelTypeId == 63 || panelTypeId == 64 || panelTypeId == 65 || panelTypeId == 66 || panelTypeId == 67 || panelTypeId == 68 || panelTypeId == 71 || panelTypeId == 59 || panelTypeId == 2 || panelTypeId == 1 || panelTypeId == 3 || panelTypeId == 4 || panelTypeId == 53 || panelTypeId == 19 || panelTypeId == 46 || panelTypeId == 54 || panelTypeId == 52 || panelTypeId == 47 || panelTypeId == 43 || panelTypeId == 55 || panelTypeId == 44 || panelTypeId == 45)
                    {
                        // In encrypted mode, a listed panel type with no TempPassCode port gets no
                        // PortNo element at all.
                        if (!string.IsNullOrEmpty(ipportno))
                            xmlTextWriter.WriteElementString("PortNo", m_oEncrypt.EncryptString(ipportno));
                    }
                    else
                        xmlTextWriter.WriteElementString("PortNo", null);

                    xmlTextWriter.WriteElementString("RPSPasscode", m_oEncrypt.EncryptString(RPSpasscodeAndPortNumber[0]));
                }
            }
            else
            {
                // With no passcode, both elements are written empty and TempPassCode's port is not
                // used.
                xmlTextWriter.WriteElementString("PortNo", string.Empty);
                xmlTextWriter.WriteElementString("RPSPasscode", string.Empty);
            }



            // CloudID is written only when a cloud record with rows exists. Otherwise the element
            // is absent.
            DataTable dt = (DataTable)CDatabaseManager.GetInstance().GetRecord(DataType.AccountPanelMapping, Convert.ToString(sortedRows.Rows[0]["KeyValue"]));

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                if (string.IsNullOrEmpty(Convert.ToString(row["PanelID"])))
                {
                    xmlTextWriter.WriteElementString("CloudID", string.Empty);
                }
                else
                {
                    if (isDeveloperMode)
                        xmlTextWriter.WriteElementString("CloudID", row["PanelID"].ToString());
                    else
                    {
                        xmlTextWriter.WriteElementString("CloudID", m_oEncrypt.EncryptString(row["PanelID"].ToString()));

                    }
                }


            }
            DataTable Cellulardt = (DataTable)CDatabaseManager.GetInstance().GetRecord(DataType.PanelCellularData, Convert.ToString(sortedRows.Rows[0]["KeyValue"]));


            if (Cellulardt != null && Cellulardt.Rows != null && Cellulardt.Rows.Count > 0)
            {
                // Each cellular row adds the same element names at the same level, so a panel with
                // two rows repeats every name.
                foreach (DataRow row in Cellulardt.Rows)
                {
                    if (String.IsNullOrEmpty(Convert.ToString(row["MEID"])))
                    {
                        xmlTextWriter.WriteElementString("Cellular" + CellularData.MEID.ToString(), string.Empty);
                    }
                    else
                    {
                        if (isDeveloperMode)
                            xmlTextWriter.WriteElementString("Cellular" + CellularData.MEID.ToString(), row["MEID"].ToString());
                        else
                        {
                            xmlTextWriter.WriteElementString("Cellular" + CellularData.MEID.ToString(), m_oEncrypt.EncryptString(row["MEID"].ToString()));

                        }
                    }

                    if (String.IsNullOrEmpty(Convert.ToString(row["PhoneNumber"])))
                    {
                        xmlTextWriter.WriteElementString("Cellular" + CellularData.CellNumber.ToString(), string.Empty);
                    }
                    else
                    {
                        if (isDeveloperMode)
                            xmlTextWriter.WriteElementString("Cellular" + CellularData.CellNumber.ToString(), row["PhoneNumber"].ToString());
                        else
                        {
                            xmlTextWriter.WriteElementString("Cellular" + CellularData.CellNumber.ToString(), m_oEncrypt.EncryptString(row["PhoneNumber"].ToString()));

                        }
                    }

                    if (String.IsNullOrEmpty(Convert.ToString(row["IPAddress"])))
                    {
                        xmlTextWriter.WriteElementString("Cellular" + CellularData.IPAddress.ToString(), string.Empty);
                    }
                    else
                    {
                        if (isDeveloperMode)
                            xmlTextWriter.WriteElementString("Cellular" + CellularData.IPAddress.ToString(), row["IPAddress"].ToString());
                        else
                        {
                            xmlTextWriter.WriteElementString("Cellular" + CellularData.IPAddress.ToString(), m_oEncrypt.EncryptString(row["IPAddress"].ToString()));

                        }
                    }

                    if (String.IsNullOrEmpty(Convert.ToString(row["Port"])))
                    {
                        xmlTextWriter.WriteElementString("Cellular" + CellularData.Port.ToString(), string.Empty);
                    }
                    else
                    {
                        if (isDeveloperMode)
                            xmlTextWriter.WriteElementString("Cellular" + CellularData.Port.ToString(), row["Port"].ToString());
                        else
                        {
                            xmlTextWriter.WriteElementString("Cellular" + CellularData.Port.ToString(), m_oEncrypt.EncryptString(row["Port"].ToString()));

                        }
                    }

                    if (String.IsNullOrEmpty(Convert.ToString(row["UseVPN"])))
                    {
                        xmlTextWriter.WriteElementString("Cellular" + CellularData.UseVPN.ToString(), string.Empty);
                    }
                    else
                    {

                        if (isDeveloperMode)
                            xmlTextWriter.WriteElementString("Cellular" + CellularData.UseVPN.ToString(), row["UseVPN"].ToString());
                        else
                        {
                            xmlTextWriter.WriteElementString("Cellular" + CellularData.UseVPN.ToString(), m_oEncrypt.EncryptString(row["UseVPN"].ToString()));

                        }
                    }

                    // ConnectionID carries no "Cellular" prefix, unlike the fields above it.
                    if (String.IsNullOrEmpty(Convert.ToString(row["ConnectionID"])))
                    {
                        xmlTextWriter.WriteElementString("ConnectionID", string.Empty);
                    }
                    else
                    {
                        if (isDeveloperMode)
                            xmlTextWriter.WriteElementString("ConnectionID", row["ConnectionID"].ToString());
                        else
                        {
                            xmlTextWriter.WriteElementString("ConnectionID", m_oEncrypt.EncryptString(row["ConnectionID"].ToString()));

                        }
                    }

                }

            }



            // CustomerID and DealerID come from the first UOMWebServices row, so they are
            // identical for every panel in the file.
            DataTable uomWebServices = CDatabaseManager.GetInstance().GetDataTable(TableType.RPSManager);
            if (uomWebServices != null && uomWebServices.Rows != null && uomWebServices.Rows.Count > 0)
            {
                DataRow row = uomWebServices.Rows[0];
                if (string.IsNullOrEmpty(Convert.ToString(row["CustomerID"])))
                {
                    xmlTextWriter.WriteElementString("CustomerID", string.Empty);
                }
                else
                {
                    if (isDeveloperMode)
                        xmlTextWriter.WriteElementString("CustomerID", row["CustomerID"].ToString());
                    else
                    {
                        xmlTextWriter.WriteElementString("CustomerID", m_oEncrypt.EncryptString(row["CustomerID"].ToString()));

                    }
                }


                if (string.IsNullOrEmpty(Convert.ToString(row["DealerID"])))
                {
                    xmlTextWriter.WriteElementString("DealerID", string.Empty);
                }
                else
                {
                    if (isDeveloperMode)
                        xmlTextWriter.WriteElementString("DealerID", row["DealerID"].ToString());
                    else
                    {
                        xmlTextWriter.WriteElementString("DealerID", m_oEncrypt.EncryptString(row["DealerID"].ToString()));

                    }
                }
            }

        }

        private void ExportCallBackSetting()
        {
            try
            {
                // The callback IP and port come from WSCredentials.ini in the report folder, not
                // from the database.
                objWSStateinfo.INIFilePath = CGlobalSettings.GetFolderValue(FolderType.REPORT) + "\\WSCredentials.ini";
                objWSStateinfo.ReadSettingsFromINI();
                if (objWSStateinfo != null)
                {
                    m_MyXmlWriter.WriteStartElement("CallBackSettings");
                    m_MyXmlWriter.WriteElementString(CallBackSettings.IPAddress.ToString(), m_oEncrypt.EncryptString(objWSStateinfo.GlobalIP));
                    m_MyXmlWriter.WriteElementString(CallBackSettings.Port.ToString(), m_oEncrypt.EncryptString(objWSStateinfo.GlobalPort));
                    m_MyXmlWriter.WriteEndElement();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BackupOSKData()
        {
            try
            {
                DataTable dtOSKDetails = CDatabaseManager.GetInstance().GetDataTable(TableType.RPSManager);
                DataRow dr = (dtOSKDetails != null && dtOSKDetails.Rows.Count > 0) ? dtOSKDetails.Rows[0] : null;
                int counter = 0;
                // Only the first row's key is checked. When it is null, no OnlineServiceKey
                // section is written, even if later rows hold keys.
                if (dtOSKDetails != null && dtOSKDetails.Rows.Count > 0 && dr["OnlineServiceKey"] != System.DBNull.Value)
                {
                    foreach (DataRow datarow in dtOSKDetails.Rows)
                    {
                        m_MyXmlWriter.WriteStartElement("OnlineServiceKey");
                        if (datarow["OnlineServiceKey"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString("OnlineServiceKey", m_oEncrypt.EncryptString(datarow["OnlineServiceKey"].ToString()));
                            // counter counts only rows with a key. Rows without one still get an
                            // encrypted empty element.
                            counter++;
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString("OnlineServiceKey", m_oEncrypt.EncryptString(String.Empty));
                        }
                        m_MyXmlWriter.WriteEndElement();
                    }
                    string i = m_oResourceManger.GetResourceString("R5M_Backup_XML_OSK", "No. of Installer Service Key records backed up: ") + " " + counter.ToString();
                    if (this.isExistingFlow == true)
                        CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DatabaseBackup, LoggedUser, i);
                }
            }
            catch (NoRecordException)
            {
                // This placeholder is written as plain empty text, while normal keys are
                // encrypted.
                m_MyXmlWriter.WriteStartElement("OnlineServiceKey");
                FillXMLData(new string[] { "OnlineServiceKey" }, 1);
                m_MyXmlWriter.WriteEndElement();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ExportUMMChangeLog()
        {
            int ummChangeLogCount = 0;
            string logMessage = "";
            try
            {
                DataTable tblUMMChangeLog = CDatabaseManager.GetInstance().GetDataTable(TableType.BackUpUMMChangeLog);
                int rowCount = tblUMMChangeLog.Rows.Count;
                // An empty table still writes one UMMChangeLogData element with empty children.
                // The early return also keeps the percentage below from dividing by zero.
                if (rowCount == 0)
                {
                    m_MyXmlWriter.WriteStartElement("UMMChangeLog");
                    m_MyXmlWriter.WriteStartElement("UMMChangeLogData");
                    string[] UMMChangeLogNodeNames = System.Enum.GetNames(typeof(UMMChangeLogData));
                    FillXMLData(UMMChangeLogNodeNames, UMMChangeLogNodeNames.Length);

                    m_MyXmlWriter.WriteEndElement();
                    m_MyXmlWriter.WriteEndElement();
                    string message = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_34", "No. of UMMChangeLog backed up: ") + " " + rowCount.ToString();
                    if (this.isExistingFlow == true)
                        CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DatabaseBackup, LoggedUser, message);

                    return;
                }


                m_MyXmlWriter.WriteStartElement("UMMChangeLog");

                foreach (DataRow drUMMChangeLog in tblUMMChangeLog.Rows)
                {
                    m_MyXmlWriter.WriteStartElement("UMMChangeLogData");
                    string[] UMMChangeLogNodeNames = System.Enum.GetNames(typeof(UMMChangeLogData));
                    // Change log dates keep milliseconds. Every other section uses the
                    // second-resolution format.
                    FillXMLDataWithMilliSeconds(UMMChangeLogNodeNames, drUMMChangeLog);

                    m_MyXmlWriter.WriteEndElement();

                    ummChangeLogCount++;
                    logMessage = "Backing up UMMChangeLog data " + ummChangeLogCount.ToString() + " of " + rowCount.ToString();

                    // The percentage restarts for each section. For example, 1 of 3 reports 33 and
                    // 3 of 3 reports 100.
                    ProgressValue = (ummChangeLogCount * 100 / rowCount);
                    m_oBackgroundWorker.ReportProgress(ProgressValue, logMessage);
                }

                m_MyXmlWriter.WriteEndElement();
                m_MyXmlWriter.Flush();

                string message1 = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_34", "No. of UMMChangeLog backed up: ") + " " + rowCount.ToString();
                if (this.isExistingFlow == true)
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DatabaseBackup, LoggedUser, message1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ExportUMMOptions()
        {
            int ummOptionsCount = 0;
            string logMessage = "";
            try
            {
                DataTable tbl = CDatabaseManager.GetInstance().GetDataTable(TableType.BackUpUMMOptions);
                int rowCount = tbl.Rows.Count;
                // An empty table writes one placeholder UMMOptionsData, and the return keeps the
                // division below off a zero count.
                if (rowCount == 0)
                {


                    m_MyXmlWriter.WriteStartElement("UMMOptions");
                    m_MyXmlWriter.WriteStartElement("UMMOptionsData");
                    string[] UMMOptionsNodeNames = System.Enum.GetNames(typeof(UMMOptionsData));
                    FillXMLData(UMMOptionsNodeNames, UMMOptionsNodeNames.Length);
                    m_MyXmlWriter.WriteEndElement();
                    m_MyXmlWriter.WriteEndElement();
                    string message = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_33", "No. of UMMOptions backed up: ") + " " + rowCount.ToString();
                    if (this.isExistingFlow == true)
                        CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DatabaseBackup, LoggedUser, message);

                    return;
                }
                m_MyXmlWriter.WriteStartElement("UMMOptions");


                foreach (DataRow dr in tbl.Rows)
                {
                    m_MyXmlWriter.WriteStartElement("UMMOptionsData");
                    FillXMLData(System.Enum.GetNames(typeof(UMMOptionsData)), dr);
                    m_MyXmlWriter.WriteEndElement();

                    ummOptionsCount++;
                    logMessage = "Backing up UMMOptions data " + ummOptionsCount.ToString() + " of " + rowCount.ToString();

                    ProgressValue = (ummOptionsCount * 100 / rowCount);
                    m_oBackgroundWorker.ReportProgress(ProgressValue, logMessage);
                }

                m_MyXmlWriter.WriteEndElement();
                m_MyXmlWriter.Flush();

                string message1 = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_33", "No. of UMMOptions backed up: ") + " " + rowCount.ToString();
                if (this.isExistingFlow == true)
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DatabaseBackup, LoggedUser, message1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ExportUMMUserAttributes()
        {
            int ummUserAttributesCount = 0;
            string logMessage = "";
            try
            {
                DataTable tbl;
                try
                {
                    tbl = CDatabaseManager.GetInstance().GetDataTable(TableType.BackUpUMMUserAttributes);
                }
                catch (Exception)
                {
                    // The fallback is a plain query for when the typed load throws. Its columns
                    // arrive in the table's own order, which FillXMLData maps by position.
                    tbl = CDatabaseManager.GetInstance().GetDataTable("SELECT * FROM UMMUserAttributes", TableType.BackUpUMMUserAttributes);
                }
                int rowCount = tbl.Rows.Count;
                // An empty table writes one placeholder UMMUserAttributesData and returns before
                // any division by rowCount.
                if (rowCount == 0)
                {
                    m_MyXmlWriter.WriteStartElement("UMMUserAttributes");
                    m_MyXmlWriter.WriteStartElement("UMMUserAttributesData");
                    string[] UMMUserAttributesNodeNames = System.Enum.GetNames(typeof(UMMUserAttributesData));
                    FillXMLData(UMMUserAttributesNodeNames, UMMUserAttributesNodeNames.Length);
                    m_MyXmlWriter.WriteEndElement();
                    m_MyXmlWriter.WriteEndElement();

                    string message = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_29", "No. of UMMUserAttributes backed up: ") + " " + rowCount.ToString();
                    if (this.isExistingFlow == true)
                        CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DatabaseBackup, LoggedUser, message);

                    return;
                }

                m_MyXmlWriter.WriteStartElement("UMMUserAttributes");

                foreach (DataRow drUMMUserAttributes in tbl.Rows)
                {
                    m_MyXmlWriter.WriteStartElement("UMMUserAttributesData");
                    string[] UMMUserAttributesNodeNames = System.Enum.GetNames(typeof(UMMUserAttributesData));

                    FillXMLData(UMMUserAttributesNodeNames, drUMMUserAttributes);
                    m_MyXmlWriter.WriteEndElement();

                    ummUserAttributesCount++;
                    logMessage = "Backing up UMMUserAttributes data " + ummUserAttributesCount.ToString() + " of " + rowCount.ToString();

                    ProgressValue = (ummUserAttributesCount * 100 / rowCount);

                    m_oBackgroundWorker.ReportProgress(ProgressValue, logMessage);
                }

                m_MyXmlWriter.WriteEndElement();
                m_MyXmlWriter.Flush();
                string message1 = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_29", "No. of UMMUserAttributes backed up: ") + " " + rowCount.ToString();
                if (this.isExistingFlow == true)
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DatabaseBackup, LoggedUser, message1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ExportUMMUserArealevelmapping()
        {
            int ummUserArealevelmappingCount = 0;
            string logMessage = "";
            try
            {
                DataTable tbl = CDatabaseManager.GetInstance().GetDataTable(TableType.BackUpUMMUserArealevelmapping);
                int rowCount = tbl.Rows.Count;
                // An empty table writes one placeholder UMMUserArealevelmappingData and returns
                // before any division by rowCount.
                if (rowCount == 0)
                {
                    m_MyXmlWriter.WriteStartElement("UMMUserArealevelmapping");
                    m_MyXmlWriter.WriteStartElement("UMMUserArealevelmappingData");
                    string[] UMMUserArealevelmappingNodeNames = System.Enum.GetNames(typeof(UMMUserArealevelmappingData));
                    FillXMLData(UMMUserArealevelmappingNodeNames, UMMUserArealevelmappingNodeNames.Length);
                    m_MyXmlWriter.WriteEndElement();
                    m_MyXmlWriter.WriteEndElement();
                    string message = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_30", "No. of UMMUserArealevelmapping backed up: ") + " " + rowCount.ToString();
                    if (this.isExistingFlow == true)
                        CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DatabaseBackup, LoggedUser, message);

                    return;
                }


                m_MyXmlWriter.WriteStartElement("UMMUserArealevelmapping");

                foreach (DataRow dr in tbl.Rows)
                {
                    m_MyXmlWriter.WriteStartElement("UMMUserArealevelmappingData");
                    string[] UMMUserArealevelmappingNodeNames = System.Enum.GetNames(typeof(UMMUserArealevelmappingData));
                    FillXMLData(UMMUserArealevelmappingNodeNames, dr);

                    m_MyXmlWriter.WriteEndElement();

                    ummUserArealevelmappingCount++;
                    logMessage = "Backing up UMMUserArealevelmapping data " + ummUserArealevelmappingCount.ToString() + " of " + rowCount.ToString();

                    ProgressValue = (ummUserArealevelmappingCount * 100 / rowCount);
                    m_oBackgroundWorker.ReportProgress(ProgressValue, logMessage);
                }

                m_MyXmlWriter.WriteEndElement();
                m_MyXmlWriter.Flush();

                string message1 = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_30", "No. of UMMUserArealevelmapping backed up: ") + " " + rowCount.ToString();
                if (this.isExistingFlow == true)
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DatabaseBackup, LoggedUser, message1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ExportUMMUsers()
        {
            int ummUsersCount = 0;
            string logMessage = "";
            try
            {
                DataTable tbl = CDatabaseManager.GetInstance().GetDataTable(TableType.BackUpUMMUsers);
                int rowCount = tbl.Rows.Count;
                // An empty table writes one placeholder UMMUsersData and returns before any
                // division by rowCount.
                if (rowCount == 0)
                {
                    m_MyXmlWriter.WriteStartElement("UMMUsers");
                    m_MyXmlWriter.WriteStartElement("UMMUsersData");
                    string[] UMMUsersNodeNames = System.Enum.GetNames(typeof(UMMUsersData));
                    FillXMLData(UMMUsersNodeNames, UMMUsersNodeNames.Length);
                    m_MyXmlWriter.WriteEndElement();
                    m_MyXmlWriter.WriteEndElement();
                    string message = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_31", "No. of UMMUsers backed up: ") + " " + rowCount.ToString();
                    if (this.isExistingFlow == true)
                        CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DatabaseBackup, LoggedUser, message);

                    return;
                }

                m_MyXmlWriter.WriteStartElement("UMMUsers");


                foreach (DataRow dr in tbl.Rows)
                {
                    m_MyXmlWriter.WriteStartElement("UMMUsersData");
                    string[] UMMUsersNodeNames = System.Enum.GetNames(typeof(UMMUsersData));
                    FillXMLData(UMMUsersNodeNames, dr);

                    m_MyXmlWriter.WriteEndElement();

                    ummUsersCount++;
                    logMessage = "Backing up UMMUsers data " + ummUsersCount.ToString() + " of " + rowCount.ToString();

                    ProgressValue = (ummUsersCount * 100 / rowCount);

                    m_oBackgroundWorker.ReportProgress(ProgressValue, logMessage);
                }

                m_MyXmlWriter.WriteEndElement();
                m_MyXmlWriter.Flush();

                string message1 = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_31", "No. of UMMUsers backed up: ") + " " + rowCount.ToString();
                if (this.isExistingFlow == true)
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DatabaseBackup, LoggedUser, message1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ExportUserMapping()
        {
            int userMappingCount = 0;
            string logMessage = "";
            try
            {
                DataTable tbl = CDatabaseManager.GetInstance().GetDataTable(TableType.BackUpUserMapping);
                int rowCount = tbl.Rows.Count;
                // An empty table writes one placeholder UserMappingData and returns before any
                // division by rowCount.
                if (rowCount == 0)
                {
                    m_MyXmlWriter.WriteStartElement("UserMapping");
                    m_MyXmlWriter.WriteStartElement("UserMappingData");
                    string[] UserMappingNodeNames = System.Enum.GetNames(typeof(UserMappingData));
                    FillXMLData(UserMappingNodeNames, UserMappingNodeNames.Length);
                    m_MyXmlWriter.WriteEndElement();
                    m_MyXmlWriter.WriteEndElement();
                    string message = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_32", "No. of UserMapping backed up: ") + " " + rowCount.ToString();
                    if (this.isExistingFlow == true)
                        CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DatabaseBackup, LoggedUser, message);

                    return;
                }

                m_MyXmlWriter.WriteStartElement("UserMapping");


                foreach (DataRow dr in tbl.Rows)
                {
                    m_MyXmlWriter.WriteStartElement("UserMappingData");
                    string[] UserMappingNodeNames = System.Enum.GetNames(typeof(UserMappingData));
                    FillXMLData(UserMappingNodeNames, dr);

                    m_MyXmlWriter.WriteEndElement();

                    userMappingCount++;
                    logMessage = "Backing up UserMapping data " + userMappingCount.ToString() + " of " + rowCount.ToString();

                    ProgressValue = (userMappingCount * 100 / rowCount);

                    m_oBackgroundWorker.ReportProgress(ProgressValue, logMessage);
                }

                m_MyXmlWriter.WriteEndElement();
                m_MyXmlWriter.Flush();

                string message1 = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_32", "No. of UserMapping backed up: ") + " " + rowCount.ToString();
                if (this.isExistingFlow == true)
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DatabaseBackup, LoggedUser, message1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        void m_oBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //Close progress control instance created
            if (m_oProgress != null)
                m_oProgress.Close();
            m_oProgress.Dispose();

            // The completion message and EnableControls run only in interactive, non-migration
            // runs. Upgrade and migration callers rely on resetEvent instead.
            if (this.isExistingFlow == true && isMigration == false)
            {
                if (!e.Cancelled)
                {
                    if (BackUp == true)
                        RAMV.UTIL.CMessageBox.Show(m_oResourceManager.GetResourceString("R5M_CRUX_30", "Backup Complete"), m_oResourceManager.GetResourceString("R5M_CRUX_29", "Backup"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else if (PifUpgradeFailedAccountsSkipped == true)
                        RAMV.UTIL.CMessageBox.Show(string.Format("{0} {1}", m_oResourceManager.GetResourceString("R5M_COMMON_152", "Export partially complete."), m_oResourceManager.GetResourceString("R5M_COMMON_151", "RPS Panel/Template account records with remaining errors from last RPS upgrade have not been included. See RPS Config>System>Database options or RPSApplication.log for details")), m_oResourceManager.GetResourceString("R5M_CRUX_26", "Export"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        RAMV.UTIL.CMessageBox.Show(m_oResourceManager.GetResourceString("R5M_CRUX_28", "Export Complete"), m_oResourceManager.GetResourceString("R5M_CRUX_26", "Export"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                this.EnableControls();
            }
        }

        void m_oBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The dialog is shown again on every report, but never during migration.
            if (isMigration == false)
                m_oProgress.Show();

            // Set user-friendly message, based on operation selected.
            if (BackUp == true)
            {
                m_oProgress.Text = m_oResourceManager.GetResourceString("R5M_BACKUP_XML_1", "Backup XML");
                m_oProgress.ProgressText = m_oResourceManager.GetResourceString("R5M_BACKUP_XML_2", "Backing up to XML...") + " " + sExportFilePath + "...";
            }
            else
            {
                m_oProgress.Text = m_oResourceManager.GetResourceString("R5M_EXPORT_XML_1", "Export XML");
                m_oProgress.ProgressText = m_oResourceManager.GetResourceString("R5M_EXPORT_XML_2", "Exporting to XML...") + " " + sExportFilePath + "...";
            }

            //NOTE : e.UserState is updated in DoWork method.
            m_oProgress.ProgressStatusText = e.UserState.ToString();

            // The bar value is kept in 0-99. Percentages are taken modulo 100, so a report of 100
            // shows as 0 and 99 stays 99.
            if ((e.ProgressPercentage > 100) && prog_Val > 98)
            {
                prog_Val = 0;
            }
            else
            {
                prog_Val = (e.ProgressPercentage % 100);
            }
            m_oProgress.ProgressValue = prog_Val;
        }

        private void GetPifData(string sPifFile, string sGUID)
        {
            byte[] buffer;
            int length;
            DatFileOperations m_oPhpDatFileOperation = new DatFileOperations();
            string sPanel = string.Empty;

            // During migration, CreateTempDat gets the explicit server, database and credential
            // fields. Otherwise it uses its own default connection.
            if (isMigration)
                sPanel = m_oPhpDatFileOperation.CreateTempDat(sGUID, "temp_export.dat", mServerName, mDbName, mUserName, mPassword, mSqlMode);
            else
                sPanel = m_oPhpDatFileOperation.CreateTempDat(sGUID, "temp_export.dat");

            m_sPIFData.Remove(0, m_sPIFData.Length);
            if (File.Exists(sPanel))
            {
                BinaryReader oReader = new BinaryReader(File.Open(sPanel, FileMode.Open));
                length = (int)oReader.BaseStream.Length;
                buffer = new byte[length];
                oReader.Read(buffer, 0, length);
                oReader.Close();
                int msn, lsn;
                // Hex-encodes the temp DAT file: two characters per byte, plus one slot at the end
                // for a NUL. A 3-byte file gives a 7-character buffer.
                char[] chars = new char[length * 2 + 1];
                int j = 0;
                for (int i = 0; i < length; i++)
                {
                    // The high nibble is written first. Adding 48 maps 0-9 onto '0'-'9'. Results
                    // above 57 get 7 more, which lands 10-15 on 'A'-'F'. Byte 0x3C becomes '3'
                    // then 'C'.
                    msn = (buffer[i] >> 4) & 0xF;
                    lsn = buffer[i] & 0xF;
                    msn += 48;
                    lsn += 48;
                    if (msn > 57)
                        msn += 7;
                    if (lsn > 57)
                        lsn += 7;
                    chars[j++] = (char)msn;
                    chars[j++] = (char)lsn;
                }
                // The trailing NUL is appended to m_sPIFData as well. Its Length is therefore 2 *
                // bytes + 1, always odd.
                chars[j] = (char)0;

                // The builder is a field shared by every panel in the run, so it is emptied before
                // this panel's data is added.
                m_sPIFData.Remove(0, m_sPIFData.Length);
                m_sPIFData.Append(chars);
                File.Delete(sPanel);
            }
        }

        private void ExportEnterpriseData()
        {
            ExportPanelData();
        }

        private void ExportUserData(int nNodeCount)
        {
            m_MyXmlWriter.WriteStartElement("Users");
            m_MyXmlWriter.WriteStartElement("User");

            // nNodeCount is not used here. Every User name is written as an empty element.
            string[] sNodeNames = System.Enum.GetNames(typeof(User));

            FillXMLData(sNodeNames, sNodeNames.Length);

            m_MyXmlWriter.WriteEndElement();
            m_MyXmlWriter.WriteEndElement();

            m_MyXmlWriter.Flush();
        }

        private void ExportHolidayData(int nNodeCount)
        {
            m_MyXmlWriter.WriteStartElement("Holidays");
            m_MyXmlWriter.WriteStartElement("Holiday");
            FillXMLData(System.Enum.GetNames(typeof(Holiday)), nNodeCount);

            m_MyXmlWriter.WriteEndElement();
            m_MyXmlWriter.WriteEndElement();

            m_MyXmlWriter.Flush();
        }

        private void ExportScheduleData(int nNodeCount)
        {
            m_MyXmlWriter.WriteStartElement("Schedules");
            m_MyXmlWriter.WriteStartElement("Schedule");
            FillXMLData(System.Enum.GetNames(typeof(Schedule)), nNodeCount);
            // A schedule placeholder nests one Holidays/Holiday holding only the first Holiday
            // name.
            ExportHolidayData(1);

            m_MyXmlWriter.WriteEndElement();
            m_MyXmlWriter.WriteEndElement();

            m_MyXmlWriter.Flush();
        }

        private void ExportUserGroupData(int nNodeCount)
        {
            m_MyXmlWriter.WriteStartElement("UserGroups");
            m_MyXmlWriter.WriteStartElement("UserGroup");

            FillXMLData(System.Enum.GetNames(typeof(UserGroup)), nNodeCount);
            // A user group placeholder nests one User placeholder and one Schedule placeholder,
            // which itself holds a Holiday placeholder.
            ExportUserData(1);
            ExportScheduleData(1);

            m_MyXmlWriter.WriteEndElement();
            m_MyXmlWriter.WriteEndElement();

            m_MyXmlWriter.Flush();
        }

        private void ExportPanelData()
        {
            try
            {
                string logMessage = ""; int i;
                bool templatenotexported = false;
                int k = 0;

                m_MyXmlWriter.WriteStartElement("Panels");

                m_oDataTable = CDatabaseManager.GetInstance().GetDataTable(TableType.AllAccounts);
                m_oPanelNotes = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelNotes);
                m_oPnlActs = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelAccounts);

                if (ExportAll == false)
                {
                    for (i = 0; i < m_oPanelList.Count; i++)
                    {
                        // Each panel list entry is placed inside single quotes in the filter
                        // expression, so entries are expected to be plain GUID strings.
                        DataRow[] drPanel = m_oDataTable.Select("GUID = '" + m_oPanelList[i] + "'");
                        foreach (DataRow dr in drPanel)
                        {
                            m_MyXmlWriter.WriteStartElement("Panel");
                            StartPanelExport(dr);
                            m_MyXmlWriter.WriteEndElement();
                        }

                        if (BackUp == true)
                        {
                            logMessage = "Backing up Account(s) " + (i).ToString() + " of " + m_oPanelList.Count.ToString();
                        }
                        else
                        {
                            try
                            {
                                // drPanel[0] throws when no row matched the GUID. The catch then
                                // falls back to the panel wording.
                                if (drPanel[0]["Category"].ToString() == "T")
                                    logMessage = "Exporting Templates(s) " + (i).ToString() + " of " + m_oPanelList.Count.ToString();
                                else
                                    logMessage = "Exporting Panel(s) " + (i).ToString() + " of " + m_oPanelList.Count.ToString();
                            }
                            catch (Exception)
                            {
                                logMessage = "Exporting Panel(s) " + (i).ToString() + " of " + m_oPanelList.Count.ToString();
                            }
                        }

                        // The zero-based index is used, so 4 panels report 0, 25, 50 and 75. An
                        // empty list never enters the loop, so Count is never zero here.
                        ProgressValue = (i * 100 / m_oPanelList.Count);
                        m_oBackgroundWorker.ReportProgress(ProgressValue, logMessage);
                    }
                }
                else
                {
                    templatenotexported = false;
                    k = 0;
                    string sType = "Panel(s)";
                    DataRow[] dr = null;
                    // With ExportAll, only one category is exported: templates when ExportTemplate
                    // is set, otherwise panels.
                    if (ExportTemplate)
                    {
                        dr = m_oDataTable.Select("Category= 'T'");
                        sType = "Template(s)";
                    }
                    else
                    {
                        dr = m_oDataTable.Select("Category= 'U'");
                        sType = "Panel(s)";
                    }

                    foreach (DataRow drow in dr)
                    {
                        // Set once any row is written. When no row matched the category, the block
                        // below writes one placeholder Panel with encrypted empty fields, so
                        // Panels never ends up empty.
                        templatenotexported = true;
                        m_MyXmlWriter.WriteStartElement("Panel");
                        StartPanelExport(drow);
                        m_MyXmlWriter.WriteEndElement();
                        k++;
                        if (BackUp == true)
                        {
                            logMessage = "Backing up Panel(s) " + (k).ToString() + " of " + m_oDataTable.Rows.Count.ToString();
                        }
                        else
                        {
                            logMessage = "Exporting " + sType + " " + (k).ToString() + " of " + dr.Length.ToString();
                        }

                        // Computed only inside the loop, so dr.Length is at least 1. For example,
                        // 2 rows report 50 then 100.
                        ProgressValue = (k * 100 / dr.Length);
                        m_oBackgroundWorker.ReportProgress(ProgressValue, logMessage);
                    }

                    if (!templatenotexported)
                    {
                        m_MyXmlWriter.WriteStartElement("Panel");
                        m_MyXmlWriter.WriteStartElement("PanelData");
                        string[] array = System.Enum.GetNames(typeof(PanelData));
                        FillEncryptedXMLData(array, array.Length);
                        m_MyXmlWriter.WriteEndElement();

                        m_MyXmlWriter.WriteStartElement("PifData");
                        string[] array1 = System.Enum.GetNames(typeof(PifData));
                        FillEncryptedXMLData(array1, array1.Length);
                        m_MyXmlWriter.WriteEndElement();

                        m_MyXmlWriter.WriteStartElement("PanelNotes");
                        string[] array2 = System.Enum.GetNames(typeof(PanelNotes));
                        FillEncryptedXMLData(array2, array2.Length);
                        m_MyXmlWriter.WriteEndElement();

                        m_MyXmlWriter.WriteStartElement("AccountInfo");
                        m_MyXmlWriter.WriteStartElement("Account");
                        string[] array3 = System.Enum.GetNames(typeof(Account));
                        FillEncryptedXMLData(array3, array3.Length);
                        m_MyXmlWriter.WriteEndElement();
                        m_MyXmlWriter.WriteEndElement();

                        m_MyXmlWriter.WriteEndElement();

                    }
                }

                // Export logs under ExportDBSelected and backup under DatabaseBackup. Both use
                // counts gathered in StartPanelExport.
                if (this.isExistingFlow == true)
                {
                    if (BackUp == false)
                    {
                        string message = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_8", "No. of panels exported: ") + " " + m_nPanelExpCount.ToString();
                        CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.ExportDBSelected, LoggedUser, message);
                    }
                    else
                    {
                        string message = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_9", "No. of panels backed up: ") + " " + m_nPanelExpCount.ToString() + " " + m_oResourceManger.GetResourceString("R5M_EXPORT_XML_10", "and  No.of templates restored: ") + " " + m_nTemplateExpCount.ToString();
                        CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DatabaseBackup, LoggedUser, message);
                    }
                }

                m_MyXmlWriter.WriteEndElement();

                // 99 marks the end of the panel section before the backup-only sections start
                // again from 0.
                m_oBackgroundWorker.ReportProgress(99, logMessage);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                throw;
            }
        }

        private void FillXMLData(string[] sNodeNames, DataRow oDataRow)
        {
            int m = sNodeNames.Length;
            int k = 0;

            for (k = 0; k < m; k++)
            {
                string strVal = "";

                // Columns are matched to names by position: column k is written under name k. The
                // table's column order must follow the enum's order, and the row needs at least as
                // many columns as there are names.
                if (oDataRow[k] is System.DateTime)
                {
                    strVal = ((System.DateTime)oDataRow[k]).ToString(EXPORT_DATE_FORMAT_XML);
                }

                else
                {
                    strVal = oDataRow[k].ToString();
                }
                m_MyXmlWriter.WriteElementString(sNodeNames[k], strVal);
            }
        }

        private void FillXMLDataWithOldDB(string[] sNodeNames, DataRow oDataRow)
        {
            int k = 0;

            // The loop is bounded by the row's column count rather than the names. This suits a
            // table with fewer columns than the enum has names. The enum must have at least as
            // many names as the table has columns.
            for (k = 0; k < oDataRow.Table.Columns.Count; k++)
            {
                string strVal = "";

                if (oDataRow[k] is System.DateTime)
                {
                    strVal = ((System.DateTime)oDataRow[k]).ToString(EXPORT_DATE_FORMAT_XML);
                }

                else
                {
                    strVal = oDataRow[k].ToString();
                }
                m_MyXmlWriter.WriteElementString(sNodeNames[k], strVal);
            }
        }
        private void FillXMLDataWithMilliSeconds(string[] sNodeNames, DataRow oDataRow)
        {
            int m = sNodeNames.Length;
            int k = 0;

            for (k = 0; k < m; k++)
            {
                string strVal = "";

                // Same positional mapping as FillXMLData, but with the millisecond date format.
                if (oDataRow[k] is System.DateTime)
                {
                    strVal = ((System.DateTime)oDataRow[k]).ToString(EXPORT_DATE_FORMAT_WITH_MS_XML, System.Globalization.CultureInfo.InvariantCulture);
                }

                else
                {
                    strVal = oDataRow[k].ToString();
                }
                m_MyXmlWriter.WriteElementString(sNodeNames[k], strVal);
            }
        }
        private void FillEncryptedXMLData(string[] sNodeNames, DataRow oDataRow)
        {
            int m = sNodeNames.Length;
            int k = 0;

            for (k = 0; k < m; k++)
            {
                string strVal = "";

                // Same positional mapping, but every value is encrypted, including dates after
                // formatting.
                if (oDataRow[k] is System.DateTime)
                {
                    strVal = ((System.DateTime)oDataRow[k]).ToString(EXPORT_DATE_FORMAT_XML);
                }

                else
                {
                    strVal = oDataRow[k].ToString();
                }
                m_MyXmlWriter.WriteElementString(sNodeNames[k], m_oEncrypt.EncryptString(strVal));
            }
        }

        /// <summary>
        /// Writes the first nNodeCount names as empty elements. nNodeCount must not exceed the
        /// array length.
        /// </summary>
        private void FillXMLData(string[] sNodeNames, int nNodeCount)
        {
            for (int nCount = 0; nCount < nNodeCount; nCount++)
            {
                m_MyXmlWriter.WriteElementString(sNodeNames[nCount], "");
            }
        }

        /// <summary>
        /// Writes an encrypted empty string for each name, so placeholder sections have the same
        /// encrypted layout as real ones.
        /// </summary>
        private void FillEncryptedXMLData(string[] sNodeNames, int nNodeCount)
        {
            for (int nCount = 0; nCount < nNodeCount; nCount++)
            {
                m_MyXmlWriter.WriteElementString(sNodeNames[nCount], m_oEncrypt.EncryptString(""));
            }
        }

        private void ExportPanelNotes(DataRow oPanelNote, int nPanelNoteCount)
        {
            m_MyXmlWriter.WriteStartElement("PanelNotes");
            // Nothing in this class clears m_bFirstPanelNote, so every PanelNotes element carries
            // the count attribute. A panel with 3 notes writes three PanelNotes elements, each
            // with PanelNoteCount="3".
            if (m_bFirstPanelNote == true)
            {
                m_MyXmlWriter.WriteAttributeString("PanelNoteCount", nPanelNoteCount.ToString());
            }
            string[] array2 = System.Enum.GetNames(typeof(PanelNotes));
            FillEncryptedXMLData(array2, oPanelNote);

            m_MyXmlWriter.WriteEndElement();

            m_MyXmlWriter.Flush();
        }

        private void ExportPIFData(DataRow oDataRow)
        {
            GetPifData(oDataRow["PIFDataFile"].ToString(), oDataRow["GUID"].ToString());
            m_MyXmlWriter.WriteStartElement("PifData");

            // Integer division drops the trailing NUL and gives back the original byte count. For
            // example, 7 characters / 2 = 3 bytes.
            int iNodeValue = m_sPIFData.Length / 2;
            m_MyXmlWriter.WriteElementString(PifData.Length.ToString(), iNodeValue.ToString());
            m_MyXmlWriter.WriteElementString(PifData.PifBinToHexData.ToString(), m_oEncrypt.EncryptString(m_sPIFData.ToString()));

            m_MyXmlWriter.WriteEndElement();
        }

        private void ExportUOMPanelSettings(DataRow oDataRow)
        {
            try
            {
                // The PanelID element carries the row's PanelType value, not the panel's GUID.
                CUOMData objUOMDetails = (CUOMData)CDatabaseManager.GetInstance().GetRecord(DataType.UOM_PanelSettings, oDataRow["GUID"].ToString());

                m_MyXmlWriter.WriteStartElement("UOMPanelSettings");
                m_MyXmlWriter.WriteElementString(UOMPanelSettings.ActionMask.ToString(), m_oEncrypt.EncryptString(objUOMDetails.ActionMask.ToString()));
                m_MyXmlWriter.WriteElementString(UOMPanelSettings.PanelID.ToString(), m_oEncrypt.EncryptString(oDataRow["PanelType"].ToString()));
                m_MyXmlWriter.WriteElementString(UOMPanelSettings.ZoneOffset.ToString(), m_oEncrypt.EncryptString(objUOMDetails.UOMZoneOffset.ToString()));

                m_MyXmlWriter.WriteEndElement();
            }
            catch (NoRecordException)
            {
                // No UOM record writes the same element with encrypted empty values for every
                // UOMPanelSettings name.
                m_MyXmlWriter.WriteStartElement("UOMPanelSettings");
                string[] array5 = System.Enum.GetNames(typeof(UOMPanelSettings));
                FillEncryptedXMLData(array5, array5.Length);

                m_MyXmlWriter.WriteEndElement();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void ExportPanelViewData(DataRow oDataRow)
        {
            // Any failure in this block is swallowed. The panel is still written, with whatever
            // Description the row holds at that point.
            try
            {
                // Panels with PanelType 77 or above that have PIF log rows get an "Error" marker
                // in Description. The change is made on the row itself, which belongs to the table
                // that ExportPanelData selected from.
                if (Convert.ToInt32(oDataRow["PanelType"]) >= 77)
                {
                    string strGUID = oDataRow["GUID"].ToString();
                    DataTable oDs = (DataTable)CDatabaseManager.GetInstance().GetRecord(DataType.PIFUpgradeFailedAccounts, strGUID);
                    if (oDs != null && oDs.Rows.Count > 0)
                    {
                        string Exdesc = oDataRow["Description"].ToString().Trim();
                        if (Exdesc.Length == 0)
                        {
                            oDataRow["Description"] = "Error";
                        }
                        else if (Exdesc.Length <= (3994))
                            oDataRow["Description"] = "Error_" + Exdesc;
                        else
                            oDataRow["Description"] = "Error_" + Exdesc.Substring(0, Exdesc.Length - 6);
                    }
                }
            }
            catch (Exception)
            {
            }

            int i = 0;
            int k = 0;
            m_MyXmlWriter.WriteStartElement("PanelData");
            string[] array4 = System.Enum.GetNames(typeof(PanelData));
            if (BackUp == false)
            {
                // Export (not backup) fills only the first 42 PanelData names from the row,
                // encrypted. Every later name is written as a plain empty element. Backup writes
                // every name from the row. The row needs at least 42 columns, and PanelData at
                // least 42 names.
                int m = 42; // Item count may change in future, please change this value
                string[] subArray = new string[m];
                for (i = 0; i < m; i++)
                {
                    subArray[i] = array4[i];
                }

                FillEncryptedXMLData(subArray, oDataRow);
                // After the loop, i equals m, so the empty elements start at index 42 and run to
                // the end of the enum.
                for (k = i; k < array4.Length; k++)
                {
                    m_MyXmlWriter.WriteElementString(array4[k], "");
                }
            }
            else
                FillEncryptedXMLData(array4, oDataRow);
            m_MyXmlWriter.WriteEndElement();
        }

        private void ExportAccountInfo(DataRow oDataRow)
        {
            m_MyXmlWriter.WriteStartElement("Account");
            FillEncryptedXMLData(System.Enum.GetNames(typeof(Account)), oDataRow);

            m_MyXmlWriter.WriteEndElement();
        }

        private void ExportAreaData()
        {
            m_MyXmlWriter.WriteStartElement("Area");

            string[] sNodeNames = System.Enum.GetNames(typeof(Area));

            FillXMLData(sNodeNames, sNodeNames.Length);

            m_MyXmlWriter.WriteStartElement("UserGroups");
            m_MyXmlWriter.WriteStartElement("UserGroup");
            FillXMLData(System.Enum.GetNames(typeof(UserGroup)), 1);
            ExportScheduleData(1);
            m_MyXmlWriter.WriteEndElement();
            m_MyXmlWriter.WriteEndElement();

            m_MyXmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Child order inside each Panel element: PanelData, PifData, one or more PanelNotes,
        /// AccountInfo, UOMPanelSettings. CellularSettings and CloudSettings follow when the panel
        /// type supports them.
        /// </summary>
        private void StartPanelExport(DataRow oDataRow)
        {
            if (oDataRow != null)
            {
                ExportPanelViewData(oDataRow);
                ExportPIFData(oDataRow);

                DataRow[] oPanelNoteRows = m_oPanelNotes.Select("PanelGUID = '" + oDataRow["GUID"].ToString() + "'");

                if (oPanelNoteRows.Length != 0)
                {
                    foreach (DataRow dr in oPanelNoteRows)
                    {
                        ExportPanelNotes(dr, oPanelNoteRows.Length);
                    }
                }
                else
                {
                    m_MyXmlWriter.WriteStartElement("PanelNotes");
                    // For a panel without notes, only the first three PanelNotes names are
                    // written.
                    FillEncryptedXMLData(System.Enum.GetNames(typeof(PanelNotes)), 3);
                    m_MyXmlWriter.WriteEndElement();
                }

                DataRow[] oPnlActRows = m_oPnlActs.Select("PanelGUID = '" + oDataRow["GUID"].ToString() + "'");

                m_MyXmlWriter.WriteStartElement("AccountInfo");

                // Each account row becomes one Account element. With none, one encrypted
                // placeholder Account is written below, so AccountInfo is never empty.
                foreach (DataRow dr in oPnlActRows)
                {
                    ExportAccountInfo(dr);
                }

                if (oPnlActRows.Length == 0)
                {
                    m_MyXmlWriter.WriteStartElement("Account");
                    string[] array3 = System.Enum.GetNames(typeof(Account));
                    FillEncryptedXMLData(array3, array3.Length);

                    m_MyXmlWriter.WriteEndElement();
                }

                m_MyXmlWriter.WriteEndElement();

                // Exceptions other than NoRecordException are rethrown here. They reach
                // ExportPanelData's catch, which ends the panel loop for the rest of the list.
                ExportUOMPanelSettings(oDataRow);

                //Export Cellular Data Settings
                if (m_oPanelType != null)
                {
                    // A DataRow lookup falls back to a case-insensitive column match, so
                    // "PanelTYpe" resolves to the PanelType column. Each extra section below needs
                    // exactly one matching panel type row.
                    DataRow[] rw = m_oPanelType.Select("PanelTypeID = " + oDataRow["PanelTYpe"].ToString());
                    if (rw != null && rw.Length == 1 && Convert.ToBoolean(rw[0]["IsCellularSupported"]))
                    {
                        ExportCellularData(oDataRow);
                    }
                    // Cloud settings need both a cloud-capable panel type and database version 6.2
                    // or later.
                    if (rw != null && rw.Length == 1 && Convert.ToBoolean(rw[0]["IsCloudSupported"]) && ver != null)
                    {
                        if (ver.Major > 6 || (ver.Major == 6 && ver.Minor >= 2))
                        {
                            ExportCloudData(oDataRow);
                        }
                    }
                }

                m_MyXmlWriter.Flush();

                // Category "U" counts as a panel and anything else as a template. These totals
                // feed the activity message written at the end of ExportPanelData.
                if (oDataRow["Category"].ToString() == "U")
                    m_nPanelExpCount++;
                else
                    m_nTemplateExpCount++;
            }
        }

        private void ExportOperatorData()
        {
            int operatorCount = 0;
            string logMessage = "";

            try
            {
                DataTable tbl;
                try
                {
                    tbl = CDatabaseManager.GetInstance().GetDataTable(TableType.BackUpOperator);
                }
                catch (Exception)
                {
                    tbl = CDatabaseManager.GetInstance().GetDataTable("select * from operator", TableType.Operator);
                    // The fallback query returns every column. These two are dropped before the
                    // column count is compared below.
                    if (tbl.Columns.Contains("CIAMGlobalGUID"))
                        tbl.Columns.Remove("CIAMGlobalGUID");

                    if (tbl.Columns.Contains("CIAMUserEmailAddress"))
                        tbl.Columns.Remove("CIAMUserEmailAddress");
                }

                int rowCount = tbl.Rows.Count;
                // No rows means no Operators element at all, unlike the sections that write a
                // placeholder.
                if (rowCount == 0)
                {
                    return;
                }

                m_MyXmlWriter.WriteStartElement("Operators");


                foreach (DataRow dr in tbl.Rows)
                {
                    m_MyXmlWriter.WriteStartElement("OperatorData");
                    // The full enum mapping is used only when the column count equals the enum's
                    // name count exactly. Any other count is mapped by column count.
                    if (System.Enum.GetNames(typeof(OperatorData)).Length == dr.Table.Columns.Count)
                        FillXMLData(System.Enum.GetNames(typeof(OperatorData)), dr);
                    else
                        FillXMLDataWithOldDB(System.Enum.GetNames(typeof(OperatorData)), dr);

                    m_MyXmlWriter.WriteEndElement();//operatordata
                    operatorCount++;
                    logMessage = "Backing up Operator(s) data " + operatorCount.ToString() + " of " + rowCount.ToString();


                    ProgressValue = (operatorCount * 100 / rowCount);
                    m_oBackgroundWorker.ReportProgress(ProgressValue, logMessage);
                }

                m_MyXmlWriter.WriteEndElement();//operators
                m_MyXmlWriter.Flush();
                int N = rowCount - 1;
                string message = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_11", "No. of operators backed up: ") + " " + N.ToString();
                if (this.isExistingFlow == true)
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DatabaseBackup, LoggedUser, message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                throw;
            }

        }

        private void ExportDataLockData()
        {
            int dataLockCount = 0;
            string logMessage = "";

            try
            {
                DataTable tbl = CDatabaseManager.GetInstance().GetDataTable(TableType.DatalockSettings);

                int rowCount = tbl.Rows.Count;
                if (rowCount == 0)
                {
                    // No rows means no DataLock element at all.
                    return;
                }
                m_MyXmlWriter.WriteStartElement("DataLock");

                foreach (DataRow dr in tbl.Rows)
                {
                    m_MyXmlWriter.WriteStartElement("DataLockData");

                    FillXMLData(System.Enum.GetNames(typeof(DataLockData)), dr);
                    m_MyXmlWriter.WriteEndElement();//DataLockData

                    dataLockCount++;
                    logMessage = "Backing up DataLock(s) data " + dataLockCount.ToString() + " of " + rowCount.ToString();

                    ProgressValue = (dataLockCount * 100 / rowCount);
                    m_oBackgroundWorker.ReportProgress(ProgressValue, logMessage);
                }

                m_MyXmlWriter.WriteEndElement();//DataLock
                m_MyXmlWriter.Flush();
                string message = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_12", "No. of DataLock records backed up: ") + " " + rowCount.ToString();
                if (this.isExistingFlow == true)
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DatabaseBackup, LoggedUser, message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ExportActivityData()
        {
            int activityCount = 0;
            string logMessage = "";

            try
            {
                DataTable tbl = CDatabaseManager.GetInstance().GetDataTable(TableType.BackUpActivity);
                int rowCount = tbl.Rows.Count;
                // An empty table writes one placeholder ActivityData and returns before any
                // division by rowCount.
                if (rowCount == 0)
                {
                    m_MyXmlWriter.WriteStartElement("Activities");

                    m_MyXmlWriter.WriteStartElement("ActivityData");
                    string[] array1 = System.Enum.GetNames(typeof(ActivityData));
                    FillXMLData(array1, array1.Length);

                    m_MyXmlWriter.WriteEndElement();
                    m_MyXmlWriter.WriteEndElement();

                    string message = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_14", "No. of Activities backed up: ") + " " + rowCount.ToString();
                    if (this.isExistingFlow == true)
                        CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DatabaseBackup, LoggedUser, message);

                    return;
                }
                m_MyXmlWriter.WriteStartElement("Activities");


                foreach (DataRow dr in tbl.Rows)
                {
                    m_MyXmlWriter.WriteStartElement("ActivityData");
                    FillXMLData(System.Enum.GetNames(typeof(ActivityData)), dr);

                    m_MyXmlWriter.WriteEndElement();
                    activityCount++;
                    logMessage = "Backing up Activity(ies) data " + activityCount.ToString() + " of " + rowCount.ToString();


                    ProgressValue = (activityCount * 100 / rowCount);
                    m_oBackgroundWorker.ReportProgress(ProgressValue, logMessage);
                }

                m_MyXmlWriter.WriteEndElement();
                m_MyXmlWriter.Flush();

                string message1 = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_14", "No. of Activities backed up: ") + " " + rowCount.ToString();
                if (this.isExistingFlow == true)
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DatabaseBackup, LoggedUser, message1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                throw;
            }
        }

        private void ExportHistoryData()
        {
            int historyCount = 0;
            string logMessage = "";
            try
            {
                DataTable tbl = CDatabaseManager.GetInstance().GetDataTable(TableType.BackUpHistory);

                int rowCount = tbl.Rows.Count;
                // An empty table writes one placeholder HistoryData and returns before any
                // division by rowCount.
                if (rowCount == 0)
                {
                    m_MyXmlWriter.WriteStartElement("History");
                    m_MyXmlWriter.WriteStartElement("HistoryData");
                    string[] array2 = System.Enum.GetNames(typeof(HistoryData));
                    FillXMLData(array2, array2.Length);

                    m_MyXmlWriter.WriteEndElement();
                    m_MyXmlWriter.WriteEndElement();

                    string message = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_13", "No. of History records  backed up: ") + " " + rowCount.ToString();
                    if (this.isExistingFlow == true)
                        CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DatabaseBackup, LoggedUser, message);
                    return;
                }
                  
          

                m_MyXmlWriter.WriteStartElement("History");

                foreach (DataRow dr in tbl.Rows)
                {
                    m_MyXmlWriter.WriteStartElement("HistoryData");
                    FillXMLData(System.Enum.GetNames(typeof(HistoryData)), dr);

                    m_MyXmlWriter.WriteEndElement();
                    historyCount++;
                    logMessage = "Backing up History event(s) " + historyCount.ToString() + " of " + rowCount.ToString();


                    ProgressValue = (historyCount * 100 / rowCount);
                    m_oBackgroundWorker.ReportProgress(ProgressValue, logMessage);
                }

                m_MyXmlWriter.WriteEndElement();
                m_MyXmlWriter.Flush();
                string message1 = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_13", "No. of History records  backed up: ") + " " + rowCount.ToString();
                if (this.isExistingFlow == true)
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DatabaseBackup, LoggedUser, message1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ExportTimeWindowsData()
        {
            int timeWindowsCount = 0;
            string logMessage = "";



            try
            {
                DataTable tbl = CDatabaseManager.GetInstance().GetDataTable(TableType.BackUpTimeWindow);
                int rowCount = tbl.Rows.Count;
                // An empty table writes one placeholder TimeWindowData and returns before any
                // division by rowCount.
                if (rowCount == 0)
                {

                    m_MyXmlWriter.WriteStartElement("TimeWindows");
                    m_MyXmlWriter.WriteStartElement("TimeWindowData");
                    string[] array3 = System.Enum.GetNames(typeof(TimeWindowData));
                    FillXMLData(array3, array3.Length);

                    m_MyXmlWriter.WriteEndElement();
                    m_MyXmlWriter.WriteEndElement();

                    string message = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_15", "No. of Time Window records  backed up: ") + " " + rowCount.ToString();
                    if (this.isExistingFlow == true)
                        CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DatabaseBackup, LoggedUser, message);

                    return;
                }


                m_MyXmlWriter.WriteStartElement("TimeWindows");

                foreach (DataRow dr in tbl.Rows)
                {
                    m_MyXmlWriter.WriteStartElement("TimeWindowData");
                    FillXMLData(System.Enum.GetNames(typeof(TimeWindowData)), dr);
                    m_MyXmlWriter.WriteEndElement();
                    timeWindowsCount++;
                    logMessage = "Backing up Time Window(s) data " + timeWindowsCount.ToString() + " of " + rowCount.ToString();

                    ProgressValue = (timeWindowsCount * 100 / rowCount);

                    m_oBackgroundWorker.ReportProgress(ProgressValue, logMessage);
                }

                m_MyXmlWriter.WriteEndElement();
                m_MyXmlWriter.Flush();
                string message1 = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_15", "No. of Time Window records  backed up: ") + " " + rowCount.ToString();
                if (this.isExistingFlow == true)
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DatabaseBackup, LoggedUser, message1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        private void ExportSecurityData()
        {
            int securityCount = 0;
            string logMessage = "";



            try
            {
                DataTable tbl = CDatabaseManager.GetInstance().GetDataTable(TableType.SecuritySettings);
                int rowCount = tbl.Rows.Count;
                // No rows means no Security element at all.
                if (rowCount == 0)
                {
                    return;
                }


                m_MyXmlWriter.WriteStartElement("Security");

                foreach (DataRow dr in tbl.Rows)
                {
                    m_MyXmlWriter.WriteStartElement("SecurityData");
                    FillXMLData(System.Enum.GetNames(typeof(SecurityData)), dr);
                    m_MyXmlWriter.WriteEndElement();
                    securityCount++;
                    logMessage = "Backing up Security(s) data " + securityCount.ToString() + " of " + rowCount.ToString();

                    ProgressValue = (securityCount * 100 / rowCount);

                    m_oBackgroundWorker.ReportProgress(ProgressValue, logMessage);
                }

                m_MyXmlWriter.WriteEndElement();
                m_MyXmlWriter.Flush();
                string message1 = m_oResourceManger.GetResourceString("R5M_EXPORT_XML_24", "No. of Security records backed up: ") + " " + rowCount.ToString();
                if (this.isExistingFlow == true)
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DatabaseBackup, LoggedUser, message1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                throw;
            }

        }

        private void ExportCloudData(DataRow oDataRow)
        {
            try
            {
                DataTable dt = (DataTable)CDatabaseManager.GetInstance().GetRecord(DataType.AccountPanelMapping, oDataRow["GUID"].ToString());

                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow row = dt.Rows[0];

                    m_MyXmlWriter.WriteStartElement("CloudSettings");
                    // Each null column is written as an encrypted empty string, except the two
                    // flags below, which default to "0".
                    if (row["PanelID"] != System.DBNull.Value)
                    {
                        m_MyXmlWriter.WriteElementString(CloudData.PanelProductID.ToString(), m_oEncrypt.EncryptString(row["PanelID"].ToString()));
                    }
                    else
                    {
                        m_MyXmlWriter.WriteElementString(CloudData.PanelProductID.ToString(), m_oEncrypt.EncryptString(String.Empty));
                    }

                    if (row["RSCToken"] != System.DBNull.Value)
                    {
                        m_MyXmlWriter.WriteElementString(CloudData.RSCToken.ToString(), m_oEncrypt.EncryptString(row["RSCToken"].ToString()));
                    }
                    else
                    {
                        m_MyXmlWriter.WriteElementString(CloudData.RSCToken.ToString(), m_oEncrypt.EncryptString(String.Empty));
                    }

                    if (row["IsRegistered"] != System.DBNull.Value)
                    {
                        m_MyXmlWriter.WriteElementString(CloudData.IsRegistered.ToString(), m_oEncrypt.EncryptString(row["IsRegistered"].ToString()));
                    }
                    else
                    {
                        m_MyXmlWriter.WriteElementString(CloudData.IsRegistered.ToString(), m_oEncrypt.EncryptString("0")); //Default value = 0
                    }

                    if (row["IsConnected"] != System.DBNull.Value)
                    {
                        m_MyXmlWriter.WriteElementString(CloudData.IsConnected.ToString(), m_oEncrypt.EncryptString(row["IsConnected"].ToString()));
                    }
                    else
                    {
                        m_MyXmlWriter.WriteElementString(CloudData.IsConnected.ToString(), m_oEncrypt.EncryptString("0")); //Default value is 0
                    }

                    if (row["LicenseExpiration"] != System.DBNull.Value)
                    {
                        m_MyXmlWriter.WriteElementString(CloudData.LicenseExpiration.ToString(), m_oEncrypt.EncryptString(row["LicenseExpiration"].ToString()));
                    }
                    else
                    {
                        m_MyXmlWriter.WriteElementString(CloudData.LicenseExpiration.ToString(), m_oEncrypt.EncryptString(String.Empty));
                    }

                    if (row["LastStatusDateTime"] != System.DBNull.Value)
                    {
                        m_MyXmlWriter.WriteElementString(CloudData.LastStatusDateTime.ToString(), m_oEncrypt.EncryptString(row["LastStatusDateTime"].ToString()));
                    }
                    else
                    {
                        m_MyXmlWriter.WriteElementString(CloudData.LastStatusDateTime.ToString(), m_oEncrypt.EncryptString(String.Empty));
                    }

                    m_MyXmlWriter.WriteEndElement();
                }
            }
            catch (NoRecordException)
            {
                // The NoRecordException placeholder holds plain empty elements, while real values
                // are encrypted.
                m_MyXmlWriter.WriteStartElement("CloudSettings");
                string[] array3 = System.Enum.GetNames(typeof(CloudData));
                FillXMLData(array3, array3.Length);
                m_MyXmlWriter.WriteEndElement();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void ExportCellularData(DataRow oDataRow)
        {
            try
            {
                DataTable dt = (DataTable)CDatabaseManager.GetInstance().GetRecord(DataType.PanelCellularData, oDataRow["GUID"].ToString());

                if (dt != null && dt.Rows.Count > 0)
                {
                    m_MyXmlWriter.WriteStartElement("CellularSettings");
                    foreach (DataRow row in dt.Rows)
                    {
                        m_MyXmlWriter.WriteStartElement("CellularData");
                        // Each null column gets an encrypted default: Port 7700, UseVPN "false",
                        // plan ID and both maxima "0", plan name "None", simple name "No Plan",
                        // and empty strings for the rest.
                        if (row["MEID"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(CellularData.MEID.ToString(), m_oEncrypt.EncryptString(row["MEID"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(CellularData.MEID.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }

                        if (row["PhoneNumber"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(CellularData.CellNumber.ToString(), m_oEncrypt.EncryptString(row["PhoneNumber"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(CellularData.CellNumber.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }

                        if (row["IPAddress"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(CellularData.IPAddress.ToString(), m_oEncrypt.EncryptString(row["IPAddress"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(CellularData.IPAddress.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }

                        if (row["Port"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(CellularData.Port.ToString(), m_oEncrypt.EncryptString(row["Port"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(CellularData.Port.ToString(), m_oEncrypt.EncryptString("7700"));
                        }

                        if (row["UseVPN"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(CellularData.UseVPN.ToString(), m_oEncrypt.EncryptString(row["UseVPN"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(CellularData.UseVPN.ToString(), m_oEncrypt.EncryptString("false"));
                        }

                        if (row["DataPlanID"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(CellularData.DataPlanID.ToString(), m_oEncrypt.EncryptString(row["DataPlanID"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(CellularData.DataPlanID.ToString(), m_oEncrypt.EncryptString("0"));
                        }

                        if (row["DataPlanName"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(CellularData.DataPlanName.ToString(), m_oEncrypt.EncryptString(row["DataPlanName"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(CellularData.DataPlanName.ToString(), m_oEncrypt.EncryptString("None"));
                        }

                        if (row["SimpleName"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(CellularData.SimpleName.ToString(), m_oEncrypt.EncryptString(row["SimpleName"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(CellularData.SimpleName.ToString(), m_oEncrypt.EncryptString("No Plan"));
                        }

                        if (row["DataPlanMax"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(CellularData.DataPlanMax.ToString(), m_oEncrypt.EncryptString(row["DataPlanMax"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(CellularData.DataPlanMax.ToString(), m_oEncrypt.EncryptString("0"));
                        }

                        if (row["SMSMax"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(CellularData.SMSMax.ToString(), m_oEncrypt.EncryptString(row["SMSMax"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(CellularData.SMSMax.ToString(), m_oEncrypt.EncryptString("0"));
                        }

                        if (row["Description"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(CellularData.Description.ToString(), m_oEncrypt.EncryptString(row["Description"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(CellularData.Description.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }

                        m_MyXmlWriter.WriteEndElement();
                    }
                    m_MyXmlWriter.WriteEndElement();
                }
            }
            catch (NoRecordException)
            {
                // The placeholder lists the CellularData names directly under CellularSettings,
                // with no CellularData wrapper.
                m_MyXmlWriter.WriteStartElement("CellularSettings");
                string[] array3 = System.Enum.GetNames(typeof(CellularData));
                FillXMLData(array3, array3.Length);
                m_MyXmlWriter.WriteEndElement();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void ExportEncryptionData()
        {
            int encryptionKeyCount = 0;
            string logMessage = "";



            try
            {
                DataTable tbl = CDatabaseManager.GetInstance().GetDataTable(TableType.EncryptionSettings);
                int rowCount = tbl.Rows.Count;
                // The Encryption section is written only when key rows exist. There is no
                // placeholder.
                if (rowCount > 0)
                {
                    m_MyXmlWriter.WriteStartElement("Encryption");

                    foreach (DataRow dr in tbl.Rows)
                    {
                        m_MyXmlWriter.WriteStartElement("EncryptionData");
                        FillXMLData(System.Enum.GetNames(typeof(EncryptionData)), dr);

                        m_MyXmlWriter.WriteEndElement();
                        encryptionKeyCount++;
                        logMessage = "Backing up Encryption Key(s) data " + encryptionKeyCount.ToString() + " of " + rowCount.ToString();


                        ProgressValue = (encryptionKeyCount * 100 / rowCount);
                        m_oBackgroundWorker.ReportProgress(ProgressValue, logMessage);
                    }

                    m_MyXmlWriter.WriteEndElement();
                    m_MyXmlWriter.Flush();

                    string message = m_oResourceManger.GetResourceString("", "No. of Encryption Keys backed up: ") + " " + rowCount.ToString();
                    if (this.isExistingFlow == true)
                        CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DatabaseBackup, LoggedUser, message);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ExportWebProxy()
        {
            try
            {
                DataTable dt = CDatabaseManager.GetInstance().GetDataTable(TableType.Proxy);
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        m_MyXmlWriter.WriteStartElement("WebProxy");

                        // Null columns are written as encrypted empty strings. One WebProxy
                        // element is written per row.
                        if (row["ID"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(WebProxy.ID.ToString(), m_oEncrypt.EncryptString(row["ID"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(WebProxy.ID.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }

                        if (row["Name"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(WebProxy.Name.ToString(), m_oEncrypt.EncryptString(row["Name"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(WebProxy.Name.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }

                        if (row["UseProxy"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(WebProxy.UseProxy.ToString(), m_oEncrypt.EncryptString(row["UseProxy"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(WebProxy.UseProxy.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }


                        if (row["URL"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(WebProxy.URL.ToString(), m_oEncrypt.EncryptString(row["URL"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(WebProxy.URL.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }

                        if (row["Port"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(WebProxy.Port.ToString(), m_oEncrypt.EncryptString(row["Port"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(WebProxy.Port.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }

                        m_MyXmlWriter.WriteEndElement();
                    }
                }
            }
            catch (NoRecordException)
            {
                m_MyXmlWriter.WriteStartElement("WebProxy");
                string[] array3 = System.Enum.GetNames(typeof(WebProxy));
                FillXMLData(array3, array3.Length);
                m_MyXmlWriter.WriteEndElement();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ExportOperatorProxyCredentials()
        {
            try
            {
                DataTable dt = CDatabaseManager.GetInstance().GetDataTable(TableType.OperatorProxyCredentials);
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        m_MyXmlWriter.WriteStartElement("OperatorProxyCredentials");

                        // One OperatorProxyCredentials element is written per row. The password is
                        // encrypted like every other field.
                        if (row["OperatorGUID"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(OperatorProxyCredentials.OperatorGUID.ToString(), m_oEncrypt.EncryptString(row["OperatorGUID"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(OperatorProxyCredentials.OperatorGUID.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }

                        if (row["UseDefault"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(OperatorProxyCredentials.UseDefault.ToString(), m_oEncrypt.EncryptString(row["UseDefault"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(OperatorProxyCredentials.UseDefault.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }

                        if (row["User"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(OperatorProxyCredentials.User.ToString(), m_oEncrypt.EncryptString(row["User"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(OperatorProxyCredentials.User.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }


                        if (row["Password"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(OperatorProxyCredentials.Password.ToString(), m_oEncrypt.EncryptString(row["Password"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(OperatorProxyCredentials.Password.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }

                        if (row["Domain"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(OperatorProxyCredentials.Domain.ToString(), m_oEncrypt.EncryptString(row["Domain"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(OperatorProxyCredentials.Domain.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }


                        m_MyXmlWriter.WriteEndElement();
                    }
                }
            }
            catch (NoRecordException)
            {
                m_MyXmlWriter.WriteStartElement("OperatorProxyCredentials");
                string[] array3 = System.Enum.GetNames(typeof(OperatorProxyCredentials));
                FillXMLData(array3, array3.Length);
                m_MyXmlWriter.WriteEndElement();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ExportWSCredentials()
        {
            try
            {
                DataTable dt = CDatabaseManager.GetInstance().GetDataTable(TableType.OperatorWSCredentials);
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        m_MyXmlWriter.WriteStartElement("OperatorWSCredentials");

                        // One OperatorWSCredentials element is written per row. Null columns
                        // become encrypted empty strings.
                        if (row["OperatorGUID"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(OperatorWSCredentials.OperatorGUID.ToString(), m_oEncrypt.EncryptString(row["OperatorGUID"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(OperatorWSCredentials.OperatorGUID.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }

                        if (row["WSUserName"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(OperatorWSCredentials.WSUserName.ToString(), m_oEncrypt.EncryptString(row["WSUserName"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(OperatorWSCredentials.WSUserName.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }


                        if (row["WSPassword"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(OperatorWSCredentials.WSPassword.ToString(), m_oEncrypt.EncryptString(row["WSPassword"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(OperatorWSCredentials.WSPassword.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }

                        if (row["WSDealerdID"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(OperatorWSCredentials.WSDealerdID.ToString(), m_oEncrypt.EncryptString(row["WSDealerdID"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(OperatorWSCredentials.WSDealerdID.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }

                        if (row["WebServiceType"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(OperatorWSCredentials.WebServiceType.ToString(), m_oEncrypt.EncryptString(row["WebServiceType"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(OperatorWSCredentials.WebServiceType.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }

                        m_MyXmlWriter.WriteEndElement();
                    }
                }
            }
            catch (NoRecordException)
            {
                m_MyXmlWriter.WriteStartElement("OperatorWSCredentials");
                string[] array3 = System.Enum.GetNames(typeof(OperatorWSCredentials));
                FillXMLData(array3, array3.Length);
                m_MyXmlWriter.WriteEndElement();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ExportWebServiceURLs()
        {
            try
            {
                DataTable dt = CDatabaseManager.GetInstance().GetDataTable(TableType.WebServices);
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        m_MyXmlWriter.WriteStartElement("WebServices");

                        if (row["ID"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(WebServices.ID.ToString(), m_oEncrypt.EncryptString(row["ID"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(WebServices.ID.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }

                        if (row["Name"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(WebServices.Name.ToString(), m_oEncrypt.EncryptString(row["Name"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(WebServices.Name.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }



                        if (row["URL"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(WebServices.URL.ToString(), m_oEncrypt.EncryptString(row["URL"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(WebServices.URL.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }


                        if (row["Port"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(WebServices.Port.ToString(), m_oEncrypt.EncryptString(row["Port"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(WebServices.Port.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }


                        if (row["DefaultURL"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(WebServices.DefaultURL.ToString(), m_oEncrypt.EncryptString(row["DefaultURL"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(WebServices.DefaultURL.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }


                        m_MyXmlWriter.WriteEndElement();
                    }
                }
            }
            catch (NoRecordException)
            {
                m_MyXmlWriter.WriteStartElement("WebServices");
                string[] array3 = System.Enum.GetNames(typeof(WebServices));
                FillXMLData(array3, array3.Length);
                m_MyXmlWriter.WriteEndElement();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ExportRSCDealerInfo()
        {
            try
            {
                DataTable dt = CDatabaseManager.GetInstance().GetDataTable(TableType.RSCDealerInfo);

                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        m_MyXmlWriter.WriteStartElement("RSCDealerInfo");

                        if (row["ID"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(RSCDealerInfo.ID.ToString(), m_oEncrypt.EncryptString(row["ID"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(RSCDealerInfo.ID.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }

                        if (row["Name"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(RSCDealerInfo.Name.ToString(), m_oEncrypt.EncryptString(row["Name"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(RSCDealerInfo.Name.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }

                        if (row["Phone"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(RSCDealerInfo.Phone.ToString(), m_oEncrypt.EncryptString(row["Phone"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(RSCDealerInfo.Phone.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }

                        if (row["Address"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(RSCDealerInfo.Address.ToString(), m_oEncrypt.EncryptString(row["Address"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(RSCDealerInfo.Address.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }

                        if (row["Email"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(RSCDealerInfo.Email.ToString(), m_oEncrypt.EncryptString(row["Email"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(RSCDealerInfo.Email.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }

                        if (row["WebSite"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(RSCDealerInfo.WebSite.ToString(), m_oEncrypt.EncryptString(row["WebSite"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(RSCDealerInfo.WebSite.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }

                        if (row["ContactName"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(RSCDealerInfo.ContactName.ToString(), m_oEncrypt.EncryptString(row["ContactName"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(RSCDealerInfo.ContactName.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }

                        if (row["LogoByteArray"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(RSCDealerInfo.LogoByteArray.ToString(), m_oEncrypt.EncryptString(row["LogoByteArray"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(RSCDealerInfo.LogoByteArray.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }

                        m_MyXmlWriter.WriteEndElement();
                    }
                }
            }
            catch (NoRecordException)
            {
                m_MyXmlWriter.WriteStartElement("RSCDealerInfo");
                string[] array3 = System.Enum.GetNames(typeof(RSCDealerInfo));
                FillXMLData(array3, array3.Length);
                m_MyXmlWriter.WriteEndElement();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Export the VPN setting details
        /// </summary>
        private void ExportVPNSettings()
        {
            try
            {
                // Columns added without a type are string columns, so each VPN value is stored in
                // its string form before being written.
                DataTable dt = new DataTable("VPNTable");
                dt.Columns.Add("VPNID");
                dt.Columns.Add("ConnectionName");
                dt.Columns.Add("VPNName");
                dt.Columns.Add("UserName");
                dt.Columns.Add("VPNPassword");

                CVPNSettings vpnSettings = CVPNSettings.GetInstance();

                // VPN data is read from CVPNSettings rather than a database table. An empty
                // collection writes no VPNSettings element.
                for (short i = 0; i < vpnSettings.Count; i++)
                {
                    CVPNData vpnData = vpnSettings.Items(i);
                    DataRow row = dt.NewRow();
                    row["VPNID"] = vpnData.VPNID;
                    row["ConnectionName"] = vpnData.VPNConnectionName;
                    row["VPNName"] = vpnData.VPNServerName;
                    row["UserName"] = vpnData.VPNUserName;
                    row["VPNPassword"] = vpnData.VPNPassword;
                    dt.Rows.Add(row);
                }
                if (dt != null && dt.Rows.Count > 0)
                {
                    m_MyXmlWriter.WriteStartElement("VPNSettings");

                    foreach (DataRow row in dt.Rows)
                    {
                        m_MyXmlWriter.WriteStartElement("VPNSetting");
                        if (row["VPNID"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(VPNSettings.VPNID.ToString(), m_oEncrypt.EncryptString(row["VPNID"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(VPNSettings.VPNID.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }

                        if (row["ConnectionName"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(VPNSettings.ConnectionName.ToString(), m_oEncrypt.EncryptString(row["ConnectionName"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(VPNSettings.ConnectionName.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }

                        if (row["VPNName"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(VPNSettings.VPNName.ToString(), m_oEncrypt.EncryptString(row["VPNName"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(VPNSettings.VPNName.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }

                        if (row["UserName"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(VPNSettings.UserName.ToString(), m_oEncrypt.EncryptString(row["UserName"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(VPNSettings.UserName.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }

                        if (row["VPNPassword"] != System.DBNull.Value)
                        {
                            m_MyXmlWriter.WriteElementString(VPNSettings.VPNPassword.ToString(), m_oEncrypt.EncryptString(row["VPNPassword"].ToString()));
                        }
                        else
                        {
                            m_MyXmlWriter.WriteElementString(VPNSettings.VPNPassword.ToString(), m_oEncrypt.EncryptString(String.Empty));
                        }

                        m_MyXmlWriter.WriteEndElement();
                    }

                    m_MyXmlWriter.WriteEndElement();
                }
            }
            catch (NoRecordException)
            {
                m_MyXmlWriter.WriteStartElement("VPNSettings");
                string[] array3 = System.Enum.GetNames(typeof(VPNSettings));
                FillXMLData(array3, array3.Length);
                m_MyXmlWriter.WriteEndElement();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void ExportDBDataOnRPSUpgrade(string fileName, bool isExisting = false)
        {
            try
            {
                DataTable panelTable = null;
                ArrayList panelDAList = new ArrayList();
                try
                {
                    // If the typed view load throws, the table is built from GetPanelDataQuery
                    // instead.
                    panelTable = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelAccount);
                }
                catch (Exception)
                {
                    string query = GetPanelDataQuery();
                    panelTable = CDatabaseManager.GetInstance().GetDataTable(query, TableType.PanelAccount);
                }
                foreach (DataRow panelDataRow in panelTable.Rows)
                {
                    panelDAList.Add(panelDataRow["KeyValue"]);
                }

                DataTable templateTable = CDatabaseManager.GetInstance().GetDataTable(TableType.TemplateAccount);
                foreach (DataRow templateDataRow in templateTable.Rows)
                {
                    panelDAList.Add(templateDataRow["KeyValue"]);
                }

                // Panel and template keys go into one list. BackUp selects the full backup path,
                // and isExisting decides whether DoWork signals resetEvent.
                PanelList = panelDAList;
                isExistingFlow = isExisting;
                BackUp = true;
                isDBBackupCreated = true;
                ExportData(fileName);
                // Blocks the calling thread until DoWork's finally sets resetEvent. That happens
                // only when isExistingFlow is false or isMigration is true.
                resetEvent.WaitOne();
            }
            catch (Exception)
            {
                isDBBackupCreated = false;
            }
        }

        private string GetPanelDataQuery()
        {
            // Returns only Category 'U' panels, each joined to the account row for area 1 or for
            // no area (AreaNumber 1, 0 or null). The IPaddress column is TempPassCode up to its
            // first comma, so every TempPassCode must contain one.
            return "SELECT Panel.GUID as KeyValue, Panel.Name, PanelTypes.Name AS PanelType,PanelTypes.IsCellularSupported,PanelTypes.CellularCount,PanelTypes.IsCloudSupported, tPnlActs.AccountID, Panel.Description, Panel.Contact, Panel.ROMRevision, Panel.UnattendedStatus, Panel.PanelType AS PanelTypeID, Panel.Address,Panel.City,Panel.State,Panel.ZipCode, Panel.CreateDate,Panel.LastModified,Panel.LastCommunication, Panel.VoicePhone,Panel.Dataphone,Panel.Template,Panel.Active, Panel.Locked,Panel.ModemID,Panel.TempPassCode,Panel.Category, Panel.LastReceive,Panel.LastSend,Panel.EncryptionType,Panel.UnattendedStatus, Panel.ZoneOffset,Panel.EncryptionKeyID,Panel.DatalockID,Panel.EntId,Panel.ConnectionType, WorkList.GUID AS WorkListGUID, WorkList.TimeWindowGUID, WorkList.ProcessDate,WorkList.Priority, WorkList.ActionMask ,WorkList.ActionMask as PanelSyncOption,WorkList.ActionMask as HistoryRetrievalOption,WorkList.ActionMask as SetPointer,WorkList.ActionMask as SetDateTime, WorkList.Status ,PanelCellularData.MEID as CellularMEID,PanelCellularData.PhoneNumber as CellularPhone,PanelCellularData.IPAddress as CellularIPAddress ,PanelCellularData.Port as CellularPort,PanelCellularData.UseVPN as CellularUseVPN,PanelCellularData.Description as Description,PanelCellularData.SimpleName,PanelCellularData.DataPlanName as DataPlanName,PanelCellularData.DataPlanMax as DataMax,PanelCellularData.SMSMax as SMSMax,PanelCellularData.DataPlanID,UOM_PnlSettings.ActionMask,UOM_PnlSettings.ZoneOffset as UOMZoneOffset, CASE WHEN PanelTypes.PanelTypeID=83 AND Panel.RomRevision!='' AND PanelTypes.isCloudSupported=1  THEN 'Not supported' WHEN PanelTypes.PanelTypeID<>83 AND Panel.RomRevision!='' AND PanelTypes.isCloudSupported=1  THEN 'Not supported' WHEN PanelTypes.isCloudSupported=1 THEN 'Unregistered' WHEN PanelTypes.isCloudSupported=0 THEN'Not supported' ELSE 'Unregistered' END  AS Cloud, rtrim(ltrim(Substring(Panel.TempPassCode, 1, charindex(',', Panel.TempPassCode) - 1))) as IPaddress  FROM ((Panel LEFT JOIN WorkList ON Panel.GUID = WorkList.PanelGUID)  INNER JOIN PanelTypes ON Panel.PanelType = PanelTypes.PanelTypeID ) LEFT JOIN tPnlActs ON Panel.GUID = tPnlActs.PanelGUID LEFT JOIN (select * from (select *, ROW_NUMBER() over (partition by PanelGUID order by PanelCellularID) as CellularRowNo from PanelCellularData) as CellularRows where CellularRowNo = 1) as PanelCellularData  ON Panel.GUID = PanelCellularData.PanelGUID LEFT JOIN UOM_PnlSettings on panel.GUID = UOM_PnlSettings.GUID LEFT JOIN PanelCloudData on panel.GUID = PanelCloudData.PanelGUID  WHERE Panel.Category = 'U' AND(tPnlActs.AreaNumber = 1 OR tPnlActs.AreaNumber Is Null Or tPnlActs.AreaNumber = 0)";
        }
    }
}
