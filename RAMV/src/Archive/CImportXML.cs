/*
 * Reads an exported XML file and writes its panel and template accounts, with their notes, panel
 * data files and cellular and cloud rows, into the database; in restore mode it then also restores
 * operators, settings and user-management tables. ImportData hands the file list to a
 * BackgroundWorker whose DoWork first counts records with two extra readers, then walks one
 * forward-only reader through the Panel elements and the restore sections. Every Read* and
 * Restore* helper moves that shared reader, so they must run in file order. Fields such as
 * m_oPnlAccountChanges and the UMM user-ID lists carry data from one section to a later one.
 */
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.ConfigurationSettings;
using RAMV.RAMVControls;
using RAMV.GlobalSettings;
using RAMV.ExceptionHandler;
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace RAMV.Archive
{
    /// <summary>
    /// Derives from CImport, whose members (Restore, LoggedUser, SkipAll, isExistingFlow,
    /// isMigration, the iTotal*Count totals and the imported, skipped and restricted counters)
    /// carry the run's settings in and its results out; this class reads and writes them throughout
    /// DoWork.
    /// </summary>
    public class CImportXML : CImport
    {
        /// <summary>
        /// Singleton source of localized strings; every GetResourceString call in this class passes
        /// a key together with an English default text.
        /// </summary>
        private CResourceManger m_oResourceManger;
        /// <summary>
        /// Largest block, in bytes, that ReadPifFile copies from the companion .Data file in one
        /// pass; longer panel data is copied in several passes of this size followed by one shorter
        /// final pass.
        /// </summary>
        private const int MAX_READBINHEX_BYTES = 600000;
        /// <summary>
        /// Static, so the panel type table is queried once per process by the first constructor and
        /// shared by every later instance; DoWork looks up IsCellularSupported, IsCloudSupported
        /// and CellularCount in it by PanelTypeID.
        /// </summary>
        private static DataTable m_oPanelType;
        /// <summary>
        /// Last value shown on the bar, kept between reports so the progress handler can wrap
        /// counts above 100 back to zero once the bar is nearly full.
        /// </summary>
        public int prog_Val;
        private const int ProxyFields = 5;
        private const int OperatorProxyCredentialsFields = 5;
        private const int OperatorWSCredentialsFields = 5;
        private const int WebServiceFields = 5;
        private const int VPNSettingsFields = 5;
        private const int RSCDealerInfoFields = 8;
        private const int CallbackSettingsFields = 2;

        /// <summary>
        /// Besides the change-log restore, RestoreActivityData also uses this count, reading ten
        /// fields for each ActivityData record.
        /// </summary>
        public const int UMMChangeLogFields = 10;
        public const int UMMOptionsFields = 4;
        public const int UMMUserArealevelmappingFields = 3;
        public const int UMMUserAttributesFields = 7;
        public const int UMMUsersFields = 5;
        public const int UserMappingFields = 3;

        /// <summary>
        /// Decrypts element text. Panel, note, account, UOM and cellular or cloud values pass
        /// through it only when IS_ENCRYPTED is set, while the proxy, credential, web-service, VPN
        /// and service-key sections are always decrypted with it.
        /// </summary>
        private RAMV.Encryption.CCrypt m_oEncrypt;
        /// <summary>
        /// Set in DoWork when the ExportVersion text compares above 5.14.21; it decides whether
        /// panel records and their child values are decrypted before use.
        /// </summary>
        private bool IS_ENCRYPTED;

        /// <summary>
        /// Old-to-new ID tables. The four integer tables are filled by the Fill*Data helpers, keyed
        /// by the old ID parsed from field 0 and holding the ID just allocated; Hashtable.Add
        /// throws ArgumentException if the same old ID arrives twice.
        /// </summary>
        private Hashtable m_oUserChanges = new Hashtable();
        private Hashtable m_oHolidayChanges = new Hashtable();
        private Hashtable m_oScheduleChanges = new Hashtable();
        private Hashtable m_oUserGrpChanges = new Hashtable();
        /// <summary>
        /// Maps the old account ID (panel field 30) to the GUID assigned by FillAccountData. DoWork
        /// consults it to detect an account already written in this run, and FillHistoryDataObject
        /// uses it to point restored history at the new GUID, so panels must be processed before
        /// history.
        /// </summary>
        private Hashtable m_oPnlAccountChanges = new Hashtable();

        private XmlNode m_oXmlOperatorsNode;
        private XmlNode m_oXmlDataLocksNode;
        private XmlNode m_oXmlActivityNode;
        private XmlNode m_oXmlHistoryNode;
        private XmlNode m_oXmlTimeWindowNode;
        private XmlNode m_oXmlSecurityNode;
        /// <summary>
        /// Version text of the export, taken from the ExportVersion element. Several restore and
        /// upgrade steps pass it to the Version constructor, so those steps expect a dotted numeric
        /// string.
        /// </summary>
        private string sExpVersion = string.Empty;
        /// <summary>
        /// Day-first pattern in which the export writes dates; GetDateInPCFormat hands it to the
        /// conversion helper for every date field read from the file.
        /// </summary>
        const string EXPORT_DATE_FORMAT_XML = "dd/MM/yyyy HH:mm:ss";
        /// <summary>
        /// Percentage computed for the current step and sent with ReportProgress; each restore loop
        /// overwrites it for its own section.
        /// </summary>
        public int ProgressValue;
        /// <summary>
        /// Runs DoWork off the calling thread; ImportData attaches the three handlers and starts
        /// it.
        /// </summary>
        private BackgroundWorker m_oBackgroundWorker = new BackgroundWorker();
        /// <summary>
        /// Progress window updated by the ProgressChanged handler and disposed when the worker
        /// completes.
        /// </summary>
        private CProgress oProgress = new CProgress();

        /// <summary>
        /// Signalled from DoWork's finally block in the non-interactive and migration flows, and on
        /// a cancelled migration restore, so that RPSDatabaseRestoreOnRPSUpgrade can stop blocking
        /// on WaitOne.
        /// </summary>
        public AutoResetEvent resetEvent = new AutoResetEvent(false);
        /// <summary>
        /// Starts true and is cleared by a failure while counting, by an exception during the
        /// import, or by an exception in the upgrade wrapper; nothing in this class sets it back to
        /// true.
        /// </summary>
        public bool isDBRestoreComplete = true;

        /// <summary>
        /// User IDs restored by RestoreUMMUserAttributesData; RestoreUMMUserArealevelmappingData
        /// narrows the list against the database, uses it to filter mapping rows, then replaces it
        /// with an empty list.
        /// </summary>
        private List<string> UmmUAUserIdList { get; set; } = new List<string>();
        /// <summary>
        /// User IDs restored by RestoreUMMUsersData, narrowed and consumed the same way by
        /// RestoreUserMappingData.
        /// </summary>
        private List<string> UmmUserIdList { get; set; } = new List<string>();

        #region Constructor
        /// <summary>
        /// Creates the resource manager and decryptor for this instance and, for the first instance
        /// only, loads the shared panel type table.
        /// </summary>
        public CImportXML()
        {
            m_oResourceManger = CResourceManger.GetInstance();
            m_oEncrypt = new RAMV.Encryption.CCrypt();
            // The null test makes later instances reuse the table; the empty table created first
            // is replaced at once by the query result.
            if (m_oPanelType == null)
            {
                m_oPanelType = new DataTable();
                m_oPanelType = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelType);
            }
        }
        #endregion

        #region Import Data

        /// <summary>
        /// Handles the background process to Import and Restore data from xml files and creates folders and files apt.
        /// </summary>
        /// <param name="m_sFilenamesXML">Filepath with filename.</param>
        /// <param name="iDSFCount">DSF Count</param>
        public override void ImportData(ref string sPanelGUID, List<String> m_sFilenamesXML, int iDSFCount)
        {
            // Each call subscribes the three handlers anew. RunWorkerAsync throws
            // InvalidOperationException while the worker is still busy, so one import runs at a
            // time per instance.
            m_oBackgroundWorker.DoWork += new DoWorkEventHandler(m_oBackgroundWorker_DoWork);
            m_oBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(m_oBackgroundWorker_ProgressChanged);
            m_oBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_oBackgroundWorker_RunWorkerCompleted);
            m_oBackgroundWorker.WorkerReportsProgress = true;
            m_oBackgroundWorker.WorkerSupportsCancellation = true;
            // Stored for RunWorkerCompleted, which passes the result to Displaymessages only when
            // this count is zero.
            DSFFilesCount = iDSFCount;
            // The file list becomes the worker argument; ImportData returns right away while
            // DoWork processes the files one after another on a pool thread.
            m_oBackgroundWorker.RunWorkerAsync(m_sFilenamesXML);
        }

        /// <summary>
        /// Handles the background process to Import and Restore data from xml files and creates folders and files apt.
        /// </summary>
        private void m_oBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Each file gets its own readers, log writer, counters and result. The finally block
            // closes them even when a return leaves the method early, and such a return also ends
            // the loop, so files still in the list are not processed.
            foreach (String FilesArg in (List<String>)e.Argument)
            {
                // gFileName is shared with the progress handler, which shows it in the dialog
                // text, and is used to derive the companion .Data file name and path.
                gFileName = FilesArg;
                string sPanelGUID = "";
                bool bIsTemplate = false;
                StreamWriter oSW = null;
                FileStream oFS = null;
                DataRow[] oArrayRow = null;
                XmlTextReader oXR = null;
                XmlTextReader oXR_PanelCount = null;
                XmlTextReader oXR_NonPanelData = null;
                int importedPanelsCount = 0;
                int importedTemplatesCount = 0;

                try
                {
                    String[] sPanelData = new string[3], sAccountData = new string[2];

                    bool isAccountRestored = false;
                    // Three independent readers over the same file: oXR performs the import,
                    // oXR_NonPanelData counts panels and restore sections, and oXR_PanelCount
                    // counts the user-management sections. Counting can therefore scan ahead
                    // without moving the import reader.
                    oXR = new XmlTextReader(FilesArg);
                    oXR_PanelCount = new XmlTextReader(FilesArg);
                    oXR_NonPanelData = new XmlTextReader(FilesArg);

                    int RestoreCountPanel = 0, RestoreCountTemplate = 0;
                    int nOperatorCount = 0, nDatalockCount = 0, nActivityCount = 0, nHistoryCount = 0, nTimeWindowsCount = 0, nSecuritiesCount = 0, nEncryptionCount = 0;
                    int nVPNSettingsCount = 0;
                    int nUMMUserAttributesCount = 0, nUMMUserArealevelmappingCount = 0, nUMMUsersCount = 0, nUserMappingCount = 0, nUMMOptionsCount = 0, nUMMChangeLogCount = 0;
                    string sRPSCalculate;
                    // The log folder is a Log directory under the system-drive folder setting,
                    // created when missing; Import.log is opened for appending so every run adds
                    // to the same file.
                    string newFileName = RAMV.GlobalSettings.CGlobalSettings.GetFolderValue(RAMV.GlobalSettings.FolderType.SYSTEM_DRIVE) + @"\Log";
                    string logFileLocation = newFileName + @"\Import.log";
                    if (!Directory.Exists(newFileName))
                    {
                        Directory.CreateDirectory(newFileName);
                    }
                    // FileShare.Write lets other writers open the log while this stream holds it.
                    oFS = new FileStream(logFileLocation, FileMode.Append, FileAccess.Write, FileShare.Write);
                    oSW = new StreamWriter(oFS);

                    if (Restore)
                        oSW.WriteLine("The following Panels/Templates/Enterprises were restored :\r\nFrom File : " + FilesArg + "\r\nDate      : " + DateTime.Now.ToString());
                    else
                        oSW.WriteLine("The following Panels/Enterprises were imported :\r\nFrom File : " + gFileName + "\r\nDate      : " + DateTime.Now.ToString());

                    // Each PanelData record holds 42 child elements, read by position into this
                    // array; FillAccountData uses indices up to 41.
                    int nPanelDataFields = 42;
                    string[] saPanelData = new string[nPanelDataFields];
                    // OK is the starting result; the checks below may switch it to Cancel, which
                    // skips the import block for this file.
                    e.Result = DialogResult.OK;
                    //added below lines for 34265
                    if (Restore && !String.IsNullOrEmpty(LoggedUser))
                    {
                        // A restore run by a logged-in user must be confirmed first. Cancelling
                        // sets Cancel and returns, which ends the whole worker; in the migration
                        // flow the caller blocked on resetEvent is also released here.
                        CWarningDlg oWarningMsg = new CWarningDlg();
                        if (oWarningMsg.ShowWarningDialog() == DialogResult.Cancel)
                        {
                            e.Result = DialogResult.Cancel;
                            if (isMigration)
                            {
                                isRestoreCancelled = false;
                                resetEvent.Set();
                            }
                            return;
                        }
                        else
                        {
                            isRestoreCancelled = true;
                        }
                    }
                    //ended
                    Application.DoEvents();
                    // bHistoryData is set when the export carries an ExportVersion element, and
                    // such exports embed panel data as hex text; without it the binary data must
                    // come from a companion .Data file.
                    bool bHistoryData = false;

                    //RBHH added extra read due to page 1 of xml is empty
                    ReadLines(oXR, 5);
                    string sPRODUCTNAME = "";
                    ValidXMLtoImport = false;
                    // After the preceding five-node skip the reader should sit on the first
                    // element of the export. A History element marks a history-only export:
                    // ImportHistory is flagged and the result becomes Cancel, so nothing is
                    // imported from it here.
                    if (oXR.Name == "History")
                    {
                        ImportHistory = true;
                        e.Result = DialogResult.Cancel;
                    }

                    // The ExportVersion text drives every version check that follows. Example:
                    // text 5.14.22 against 5.14.21 gives 1, so IS_ENCRYPTED turns on; 5.14.21
                    // gives 0 and leaves it off.
                    if (oXR.Name == "ExportVersion")
                    {
                        oXR.Read();
                        sPRODUCTNAME = oXR.Value;
                        sExpVersion = sPRODUCTNAME;
                        if (VersionComparator(sPRODUCTNAME, "5.14.21") > 0)
                        {
                            IS_ENCRYPTED = true;
                        }
                        bHistoryData = true;
                    }
                    else
                        bHistoryData = false;

                    //To validate whether the selected file is valid
                    if (!bHistoryData && !File.Exists(gFileName.Substring(0, gFileName.Length - 4) + ".Data"))
                        e.Result = DialogResult.Cancel;

                    // Reaching the import needs either an ExportVersion element or a companion
                    // file named like the XML with its last four characters replaced by .Data, for
                    // example export.xml needs export.Data in the same folder; otherwise the
                    // result was set to Cancel above.
                    if (e.Result.ToString() != "Cancel")
                    {
                        try
                        {
                            // First pass: count panels and templates so the import can later
                            // report n of m and compute percentages.
                            if (Restore)
                                sRPSCalculate = "Calculating the number of Accounts to be Restored.";
                            else
                                sRPSCalculate = "Calculating the number of Accounts to be Imported.";
                            // Resets the bar to 0 and shows the counting message before the scan
                            // starts.
                            m_oBackgroundWorker.ReportProgress(0, sRPSCalculate);

                            ReadTillString(oXR_NonPanelData, "Panels");
                            //end 34265
                            #region Calculate to Panel Count
                            while (oXR_NonPanelData.Read() && (!oXR_NonPanelData.EOF && oXR_NonPanelData.Name != "Panels"))
                            {
                                // Each panel record has a Category element. Its value is decrypted
                                // when possible; if decryption throws, the plain text is used, so
                                // both encrypted and older plain exports count correctly. U counts
                                // as a panel, anything else as a template.
                                if (oXR_NonPanelData.Name == "Category")
                                {
                                    oXR_NonPanelData.Read();
                                    string sCategory = "";
                                    // A text value equal to this line break and indentation means
                                    // the element had no real content, so it is not counted.
                                    if (oXR_NonPanelData.Value != "\r\n        ")
                                    {
                                        try
                                        {
                                            sCategory = m_oEncrypt.DecryptString(oXR_NonPanelData.Value);
                                        }
                                        catch
                                        {
                                            sCategory = oXR_NonPanelData.Value;
                                        }
                                        if (sCategory == "U")
                                        {
                                            RestoreCountPanel++;
                                            // The running count goes out as the percentage; the
                                            // progress handler reduces values over 100 modulo 100.
                                            m_oBackgroundWorker.ReportProgress(RestoreCountPanel, sRPSCalculate);
                                        }
                                        else
                                        {
                                            RestoreCountTemplate++;
                                            m_oBackgroundWorker.ReportProgress(RestoreCountPanel, sRPSCalculate);
                                        }
                                    }
                                }
                            }
                            #endregion
                            // A restore also counts every restore section with the same reader,
                            // which only moves forward, so the sections must occur in this order:
                            // Operators, DataLock, Activities, History, TimeWindows, Security,
                            // Encryption, then VPNSettings.
                            if (Restore)
                            {

                                #region Calculate to Operator
                                sRPSCalculate = "Calculating the number of Opertor(s) to be Imported.";
                                m_oBackgroundWorker.ReportProgress(0, sRPSCalculate);

                                ReadTillString(oXR_NonPanelData, "Operators");

                                while (oXR_NonPanelData.Read() && (!oXR_NonPanelData.EOF && oXR_NonPanelData.Name != "Operators"))
                                {
                                    // Only start elements count, since the closing GUID tag has
                                    // the same name; a GUID whose text is only whitespace is not
                                    // counted.
                                    if (oXR_NonPanelData.Name == "GUID" && oXR_NonPanelData.IsStartElement())
                                    {
                                        oXR_NonPanelData.Read();
                                        if (oXR_NonPanelData.Value != "\r\n      ")
                                        {
                                            nOperatorCount++;
                                            m_oBackgroundWorker.ReportProgress(nOperatorCount, sRPSCalculate);
                                        }
                                    }
                                }
                                //since the first row is dummy and set to empty guid calc_total-1
                                iTotalOperatorsCount = nOperatorCount - 1;
                                // Each section ends with a report of 100 so the bar shows the
                                // count as finished before the next count begins.
                                m_oBackgroundWorker.ReportProgress(100, sRPSCalculate);
                                #endregion

                                #region Calculate to Datalock
                                sRPSCalculate = "Calculating the number of DataLock(s) to be Imported.";
                                m_oBackgroundWorker.ReportProgress(0, sRPSCalculate);

                                ReadTillString(oXR_NonPanelData, "DataLock");

                                // Data locks, activities, security entries, encryption keys and
                                // the later sections are counted by their record start elements
                                // rather than by GUID text.
                                while (oXR_NonPanelData.Read() && (!oXR_NonPanelData.EOF && oXR_NonPanelData.Name != "DataLock"))
                                {
                                    if (oXR_NonPanelData.Name == "DataLockData" && oXR_NonPanelData.IsStartElement())
                                    {
                                        nDatalockCount++;
                                        m_oBackgroundWorker.ReportProgress(nDatalockCount, sRPSCalculate);
                                    }
                                }

                                iTotalDataLocksCount = nDatalockCount;
                                m_oBackgroundWorker.ReportProgress(100, sRPSCalculate);
                                #endregion

                                #region Calculate to Activity
                                sRPSCalculate = "Calculating the number of Activity(ies) to be Imported.";
                                m_oBackgroundWorker.ReportProgress(0, sRPSCalculate);

                                ReadTillString(oXR_NonPanelData, "Activities");

                                while (oXR_NonPanelData.Read() && (!oXR_NonPanelData.EOF && oXR_NonPanelData.Name != "Activities"))
                                {
                                    if (oXR_NonPanelData.Name == "ActivityData" && oXR_NonPanelData.IsStartElement())
                                    {
                                        nActivityCount++;
                                        m_oBackgroundWorker.ReportProgress(nActivityCount, sRPSCalculate);
                                    }
                                }

                                iTotalActivitiesCount = nActivityCount;
                                m_oBackgroundWorker.ReportProgress(100, sRPSCalculate);
                                #endregion

                                #region Calculate to History
                                sRPSCalculate = "Calculating the number of History Event(s) to be Imported.";
                                m_oBackgroundWorker.ReportProgress(0, sRPSCalculate);

                                ReadTillString(oXR_NonPanelData, "History");

                                while (oXR_NonPanelData.Read() && (!oXR_NonPanelData.EOF && oXR_NonPanelData.Name != "History"))
                                {
                                    // History events and time windows are counted by non-empty
                                    // GUID elements, like operators, but their totals are stored
                                    // without subtracting one.
                                    if (oXR_NonPanelData.Name == "GUID" && oXR_NonPanelData.IsStartElement())
                                    {
                                        oXR_NonPanelData.Read();
                                        if (oXR_NonPanelData.Value != "\r\n      ")
                                        {
                                            nHistoryCount++;
                                            m_oBackgroundWorker.ReportProgress(nHistoryCount, sRPSCalculate);
                                        }
                                    }
                                }

                                iTotalHistoryCount = nHistoryCount;
                                m_oBackgroundWorker.ReportProgress(100, sRPSCalculate);
                                #endregion

                                #region Calculate to TimeWindow
                                sRPSCalculate = "Calculating the number of Time Window(s) to be Imported.";
                                m_oBackgroundWorker.ReportProgress(0, sRPSCalculate);

                                ReadTillString(oXR_NonPanelData, "TimeWindows");

                                while (oXR_NonPanelData.Read() && (!oXR_NonPanelData.EOF && oXR_NonPanelData.Name != "TimeWindows"))
                                {
                                    if (oXR_NonPanelData.Name == "GUID" && oXR_NonPanelData.IsStartElement())
                                    {
                                        oXR_NonPanelData.Read();
                                        if (oXR_NonPanelData.Value != "\r\n      ")
                                        {
                                            nTimeWindowsCount++;
                                            m_oBackgroundWorker.ReportProgress(nTimeWindowsCount, sRPSCalculate);
                                        }
                                    }
                                }

                                iTotalTimeWindowsCount = nTimeWindowsCount;
                                m_oBackgroundWorker.ReportProgress(100, sRPSCalculate);
                                #endregion

                                #region Calculate to Security
                                sRPSCalculate = "Calculating the number of Security(ies) data to be Imported.";
                                m_oBackgroundWorker.ReportProgress(0, sRPSCalculate);

                                ReadTillString(oXR_NonPanelData, "Security");

                                while (oXR_NonPanelData.Read() && (!oXR_NonPanelData.EOF && oXR_NonPanelData.Name != "Security"))
                                {
                                    if (oXR_NonPanelData.Name == "SecurityData" && oXR_NonPanelData.IsStartElement())
                                    {
                                        nSecuritiesCount++;
                                        m_oBackgroundWorker.ReportProgress(nSecuritiesCount, sRPSCalculate);
                                    }
                                }

                                iTotalSecurityCount = nSecuritiesCount;
                                m_oBackgroundWorker.ReportProgress(100, sRPSCalculate);
                                #endregion

                                #region Encryption
                                sRPSCalculate = "Calculating the number of Encryption Key(s) to be Imported.";
                                m_oBackgroundWorker.ReportProgress(0, sRPSCalculate);

                                ReadTillString(oXR_NonPanelData, "Encryption");

                                while (oXR_NonPanelData.Read() && (!oXR_NonPanelData.EOF && oXR_NonPanelData.Name != "Encryption"))
                                {
                                    if (oXR_NonPanelData.Name == "EncryptionData" && oXR_NonPanelData.IsStartElement())
                                    {
                                        nEncryptionCount++;
                                        m_oBackgroundWorker.ReportProgress(nEncryptionCount, sRPSCalculate);
                                    }
                                }
                                iTotalEncryptionCount = nEncryptionCount;
                                m_oBackgroundWorker.ReportProgress(100, sRPSCalculate);
                                #endregion

                                #region VPNSettings
                                // VPN settings exist only in exports newer than 6.03.23, so older
                                // files skip this count and iTotalVPNSettingsCount keeps its
                                // earlier value.
                                if (VersionComparator(sPRODUCTNAME, "6.03.23") > 0)
                                {
                                    sRPSCalculate = "Calculating the number of VPNSettings to be Imported.";
                                    m_oBackgroundWorker.ReportProgress(0, sRPSCalculate);

                                    ReadTillString(oXR_NonPanelData, "VPNSettings");

                                    while (oXR_NonPanelData.Read() && (!oXR_NonPanelData.EOF && oXR_NonPanelData.Name != "VPNSettings"))
                                    {
                                        if (oXR_NonPanelData.Name == "VPNSetting" && oXR_NonPanelData.IsStartElement())
                                        {
                                            nVPNSettingsCount++;
                                            m_oBackgroundWorker.ReportProgress(nEncryptionCount, sRPSCalculate);
                                        }
                                    }

                                    iTotalVPNSettingsCount = nVPNSettingsCount;
                                    m_oBackgroundWorker.ReportProgress(100, sRPSCalculate);
                                }
                                #endregion

                                #region UMM Data
                                // User-management counts use oXR_PanelCount, which has not moved
                                // since it was opened, so it searches from the start of the file;
                                // the sections are expected in the order counted here. Example:
                                // 6.10.706 compares as 0 and is included, 6.10.705 gives -1 and is
                                // not.
                                if (VersionComparator(sPRODUCTNAME, "6.10.706") >= 0)
                                {
                                    #region UMMUserAttributesData
                                    sRPSCalculate = "Calculating the number of UMMAttributes records to be Imported.";
                                    m_oBackgroundWorker.ReportProgress(0, sRPSCalculate);

                                    // Seeks the section start; the loop below counts data records
                                    // until it meets the section's end tag.
                                    ReadTillString(oXR_PanelCount, "UMMUserAttributes");

                                    while (oXR_PanelCount.Read() && (!oXR_PanelCount.EOF && oXR_PanelCount.Name != "UMMUserAttributes"))
                                    {
                                        if (oXR_PanelCount.Name == "UMMUserAttributesData" && oXR_PanelCount.IsStartElement())
                                        {
                                            nUMMUserAttributesCount++;
                                            m_oBackgroundWorker.ReportProgress(nUMMUserAttributesCount, sRPSCalculate);
                                        }
                                    }

                                    iTotalUMMUserAttributesCount = nUMMUserAttributesCount;
                                    m_oBackgroundWorker.ReportProgress(100, sRPSCalculate);
                                    #endregion

                                    #region UMMUserArealevelmappingData
                                    sRPSCalculate = "Calculating the number of UMMUserArealevelmapping records to be Imported.";
                                    m_oBackgroundWorker.ReportProgress(0, sRPSCalculate);

                                    ReadTillString(oXR_PanelCount, "UMMUserArealevelmapping");

                                    while (oXR_PanelCount.Read() && (!oXR_PanelCount.EOF && oXR_PanelCount.Name != "UMMUserArealevelmapping"))
                                    {
                                        if (oXR_PanelCount.Name == "UMMUserArealevelmappingData" && oXR_PanelCount.IsStartElement())
                                        {
                                            nUMMUserArealevelmappingCount++;
                                            m_oBackgroundWorker.ReportProgress(nUMMUserArealevelmappingCount, sRPSCalculate);
                                        }
                                    }

                                    iTotalUMMAreaLevelMappingCount = nUMMUserArealevelmappingCount;
                                    m_oBackgroundWorker.ReportProgress(100, sRPSCalculate);
                                    #endregion

                                    #region UMMUsersData
                                    sRPSCalculate = "Calculating the number of UMMUsers records to be Imported.";
                                    m_oBackgroundWorker.ReportProgress(0, sRPSCalculate);

                                    ReadTillString(oXR_PanelCount, "UMMUsers");

                                    while (oXR_PanelCount.Read() && (!oXR_PanelCount.EOF && oXR_PanelCount.Name != "UMMUsers"))
                                    {
                                        if (oXR_PanelCount.Name == "UMMUsersData" && oXR_PanelCount.IsStartElement())
                                        {
                                            nUMMUsersCount++;
                                            m_oBackgroundWorker.ReportProgress(nUMMUsersCount, sRPSCalculate);
                                        }
                                    }

                                    iTotalUMMUsersCount = nUMMUsersCount;
                                    m_oBackgroundWorker.ReportProgress(100, sRPSCalculate);
                                    #endregion

                                    #region UserMappingData
                                    sRPSCalculate = "Calculating the number of UserMapping records to be Imported.";
                                    m_oBackgroundWorker.ReportProgress(0, sRPSCalculate);

                                    ReadTillString(oXR_PanelCount, "UserMapping");

                                    while (oXR_PanelCount.Read() && (!oXR_PanelCount.EOF && oXR_PanelCount.Name != "UserMapping"))
                                    {
                                        if (oXR_PanelCount.Name == "UserMappingData" && oXR_PanelCount.IsStartElement())
                                        {
                                            nUserMappingCount++;
                                            m_oBackgroundWorker.ReportProgress(nUserMappingCount, sRPSCalculate);
                                        }
                                    }

                                    iTotalUserMappingCount = nUserMappingCount;
                                    m_oBackgroundWorker.ReportProgress(100, sRPSCalculate);
                                    #endregion

                                    #region UMMOptionsData
                                    sRPSCalculate = "Calculating the number of UMMOptions records to be Imported.";
                                    m_oBackgroundWorker.ReportProgress(0, sRPSCalculate);

                                    ReadTillString(oXR_PanelCount, "UMMOptions");

                                    while (oXR_PanelCount.Read() && (!oXR_PanelCount.EOF && oXR_PanelCount.Name != "UMMOptions"))
                                    {
                                        if (oXR_PanelCount.Name == "UMMOptionsData" && oXR_PanelCount.IsStartElement())
                                        {
                                            nUMMOptionsCount++;
                                            m_oBackgroundWorker.ReportProgress(nUMMOptionsCount, sRPSCalculate);
                                        }
                                    }

                                    iTotalUMMOptionsCount = nUMMOptionsCount;
                                    m_oBackgroundWorker.ReportProgress(100, sRPSCalculate);
                                    #endregion

                                    #region UMMChangeLogData
                                    sRPSCalculate = "Calculating the number of UMMChangeLog records to be Imported.";
                                    m_oBackgroundWorker.ReportProgress(0, sRPSCalculate);

                                    ReadTillString(oXR_PanelCount, "UMMChangeLog");

                                    while (oXR_PanelCount.Read() && (!oXR_PanelCount.EOF && oXR_PanelCount.Name != "UMMChangeLog"))
                                    {
                                        if (oXR_PanelCount.Name == "UMMChangeLogData" && oXR_PanelCount.IsStartElement())
                                        {
                                            nUMMChangeLogCount++;
                                            m_oBackgroundWorker.ReportProgress(nUMMChangeLogCount, sRPSCalculate);
                                        }
                                    }

                                    iTotalUMMChangeLogCount = nUMMChangeLogCount;
                                    m_oBackgroundWorker.ReportProgress(100, sRPSCalculate);
                                    #endregion
                                }
                                #endregion
                            }
                        }
                        catch
                        {
                            // Any failure while counting marks the restore incomplete and leaves
                            // the worker; e.Cancel reaches RunWorkerCompleted as a cancelled run.
                            isDBRestoreComplete = false;
                            e.Cancel = true;
                            return;
                        }
                        finally
                        {
                            // Counting readers are closed whether counting succeeded or not; only
                            // oXR stays open for the import.
                            oXR_NonPanelData.Close();
                            oXR_PanelCount.Close();
                        }
                        bool ENT_PROD_ALLOWED = false;

                        // Exports after 5.9.1 carry a UOMPanelSettings block for each panel, read
                        // below when this flag is set.
                        if (VersionComparator(sPRODUCTNAME, "5.9.1") > 0)
                        {
                            ENT_PROD_ALLOWED = true;
                        }

                        bool isEmpty = false;

                        bool isTemplatesEmpty = false;
                        if (Restore)
                        {
                            // When the Panel or Template table is empty before a restore, name
                            // checks against that table are skipped, saving a query per account.
                            isEmpty = CDatabaseManager.GetInstance().GetRowCount(TableType.Panel_RowCount) == 0;
                            isTemplatesEmpty = CDatabaseManager.GetInstance().GetRowCount(TableType.Template_RowCount) == 0;
                        }
                        #region To Import Panel Data
                        // One pass per panel record; the loop continues while the reader finishes
                        // on a node named Panel and leaves when PanelData can no longer be found.
                        do
                        {
                            ReadTillString(oXR, "PanelData");
                            //if file has wrong data that is Panel Data is absent then come out of import
                            if (oXR.Name != "PanelData") break;

                            // Steps past the PanelData start tag so that ReadNextElement reaches
                            // the first field.
                            oXR.Read();
                            try
                            {
                                // Any PanelData found marks the file as valid import input.
                                ValidXMLtoImport = true;
                                // Fields are read in order by position; a failure part-way is
                                // swallowed, and processing continues with the values already held
                                // in the array.
                                for (int l = 0; l < nPanelDataFields; l++)
                                {
                                    if (IS_ENCRYPTED)
                                    {
                                        saPanelData[l] = m_oEncrypt.DecryptString(ReadNextElement(oXR));
                                    }
                                    else
                                    {
                                        saPanelData[l] = ReadNextElement(oXR);
                                    }
                                }

                            }
                            catch
                            {
                                ///break for incorect XML
                            }
                            // Panel type is field 1; an empty value is treated as type 0.
                            String s_PanelType = saPanelData[1];
                            if (s_PanelType == "")
                                s_PanelType = "0";

                            #region  Skip a panel if iot is not allowed for current product
                            // A panel type missing from the PanelType table is not licensed for
                            // this product: the panel is logged and counted as restricted, unless
                            // the type was 0, and the reader moves on to the next Panel node.
                            if ((CDatabaseManager.GetInstance().GetDataTable(TableType.PanelType)).Select("PanelTypeId = '" + s_PanelType + "'").Length == 0)
                            {
                                if (s_PanelType != "0")
                                {
                                    oSW.WriteLine("\t\tThe Panel " + saPanelData[2] + " was not imported due to license restriction.");
                                    m_iRestrictedAcctsCount++;
                                }
                                ReadTillString(oXR, "Panel");
                                ReadLines(oXR, 2);

                            }
                            #endregion
                            else if (saPanelData[0] != "")
                            {
                                #region FillData
                                string sAccountGUID = "";

                                // Field 18 is replaced through the ref parameter of
                                // FillAccountData with the new data file name before the panel
                                // data is written.
                                string sPifData_FileName = saPanelData[18];
                                bool ok = true;
                                bool Skipped = false;
                                bool isTemplateConvert = false;
                                bool isNameChanged = false;

                                // The original name is kept for the log, even if the user renames
                                // the account in the dialog below.
                                string sOrgName = saPanelData[2];
                                String sChangedName = "";
                                // Repeats the duplicate check until the name is free, the account
                                // is skipped, or the run is cancelled. CheckDuplicateRecord
                                // returns true when no record of that name exists, so ok false
                                // means a name clash.
                                do
                                {
                                    // Category U is checked against panel accounts. bIsTemplate is
                                    // set true for this category, and the log later calls these
                                    // entries Panel.
                                    if (saPanelData[22] == "U")
                                    {
                                        ok = true;
                                        if (!isEmpty)
                                        {
                                            // Panel type 48 is checked against all accounts rather
                                            // than only against panels.
                                            if (Int16.Parse(saPanelData[1]) == 48)
                                                ok = CDatabaseManager.GetInstance().CheckDuplicateRecord(TableType.AllAccounts, saPanelData[2].Trim());
                                            else
                                                ok = CDatabaseManager.GetInstance().CheckDuplicateRecord(TableType.PanelAccount, saPanelData[2].Trim());
                                        }
                                        // After a rename, the new name that passed the check is
                                        // kept for the log line.
                                        if (ok && isNameChanged)
                                        {
                                            sChangedName = saPanelData[2];
                                        }

                                        bIsTemplate = true;
                                    }
                                    else if (saPanelData[22] == "T")
                                    {
                                        // Category T is checked against template accounts, with
                                        // bIsTemplate false.
                                        ok = true;
                                        if (!isEmpty)
                                        {
                                            if (Int16.Parse(saPanelData[1]) == 48)
                                                ok = CDatabaseManager.GetInstance().CheckDuplicateRecord(TableType.AllAccounts, saPanelData[2].Trim());
                                            else
                                                ok = CDatabaseManager.GetInstance().CheckDuplicateRecord(TableType.TemplateAccount, saPanelData[2].Trim());
                                        }
                                        if (ok && isNameChanged)
                                        {
                                            sChangedName = saPanelData[2];
                                        }

                                        bIsTemplate = false;
                                    }
                                    else
                                    {
                                        bIsTemplate = false;
                                        ok = true;
                                        // Other categories: during a restore they are checked
                                        // against templates, but only when that table has rows.
                                        if (Restore)
                                        {
                                            if (!isTemplatesEmpty)
                                            {
                                                if (Int16.Parse(saPanelData[1]) == 48)
                                                    ok = CDatabaseManager.GetInstance().CheckDuplicateRecord(TableType.AllAccounts, saPanelData[2].Trim());
                                                else
                                                    ok = CDatabaseManager.GetInstance().CheckDuplicateRecord(TableType.TemplateAccount, saPanelData[2].Trim());
                                                if (ok && isNameChanged)
                                                {
                                                    sChangedName = saPanelData[2];
                                                }
                                            }
                                        }
                                        else//conversion of Templates to Panel only in case of import
                                        {
                                            ReadTillString(oXR, "Panel");
                                            isTemplateConvert = true;
                                            isNameChanged = true;
                                            break;
                                        }
                                    }
                                    // An old account ID already mapped in m_oPnlAccountChanges
                                    // means this account was written earlier in the run; ok is
                                    // forced true, nothing is written for it, and the reader moves
                                    // to the next Panel or Enterprise node.
                                    if (m_oPnlAccountChanges.ContainsKey(saPanelData[30]))
                                    {
                                        ok = true;
                                        isAccountRestored = true;
                                        ReadTillString(oXR, "Panel", "Enterprise");
                                    }
                                    else if (Restore)
                                    {
                                        // A restore replaces a clashing account: the stored
                                        // account with that name and category is deleted, ok stays
                                        // false, and the next pass repeats the check against the
                                        // database.
                                        if (!ok)
                                        {
                                            ArrayList rowarray = new ArrayList();
                                            rowarray.Add(saPanelData[2]);
                                            if (bIsTemplate)
                                                DeletePanelByName(saPanelData[2], "U");
                                            else
                                                DeletePanelByName(saPanelData[2], "T");
                                        }
                                    }
                                    else
                                        if (!ok)
                                        {
                                            // Import with a clash. After an earlier Skip All
                                            // choice, clashes are skipped silently; otherwise the
                                            // rename dialog asks the user once per clash.
                                            if (SkipAll)
                                            {
                                                //skip the panel
                                                ReadTillString(oXR, "Panel");
                                                Skipped = true;
                                                break;
                                            }
                                            CChangeImportPanelName oChangeImportPanel = new CChangeImportPanelName(saPanelData[2]);
                                            oChangeImportPanel.PanelType = Int16.Parse(saPanelData[1]);
                                            oChangeImportPanel.IsPanel = bIsTemplate;
                                            switch (oChangeImportPanel.DisplayDialog())
                                            {
                                                // Ok puts the new name into field 2 and the loop
                                                // re-checks it; isNameChanged makes a passing name
                                                // be recorded for the log.
                                                case ChangeImportPanelNameResults.Ok:
                                                    saPanelData[2] = oChangeImportPanel.NewPanelName.Trim();
                                                    isNameChanged = true;
                                                    break;

                                                // Cancel logs the cancellation and returns from
                                                // DoWork, ending the run; accounts already written
                                                // stay in the database.
                                                case ChangeImportPanelNameResults.Cancel:
                                                    oSW.WriteLine("\t\tThe import/restore of panels was cancelled");
                                                    oSW.WriteLine();
                                                    e.Result = DialogResult.Cancel;

                                                    return;

                                                // Skip moves the reader to the next Panel node or
                                                // the Panels end tag, marks the account as skipped
                                                // and leaves the loop.
                                                case ChangeImportPanelNameResults.Skip:
                                                    sRPSCalculate = "Skipping the Panel.";
                                                    m_oBackgroundWorker.ReportProgress(CImport.m_iSkippedAcctsCount, sRPSCalculate);
                                                    ReadTillString(oXR, "Panel", "Panels");
                                                    Skipped = true;
                                                    ok = true;
                                                    break;

                                                // SkipAll does the same and sets SkipAll, so later
                                                // clashes in this run are skipped without asking.
                                                case ChangeImportPanelNameResults.SkipAll:
                                                    sRPSCalculate = "Skipping the Panels.";
                                                    m_oBackgroundWorker.ReportProgress(CImport.m_iSkippedAcctsCount, sRPSCalculate);
                                                    ReadTillString(oXR, "Panel", "Panels");
                                                    ok = true;
                                                    SkipAll = true;
                                                    Skipped = true;
                                                    break;
                                            }
                                        }
                                } //do
                                while (!ok);



                                //Code added after writing the error log.
                                if (isAccountRestored)
                                {
                                    //Account restored. So again get the fields
                                    isAccountRestored = false;
                                }
                                else if (Skipped)
                                {
                                    // Skipped accounts are logged under their original name;
                                    // bIsTemplate true logs as Panel. Template conversions are not
                                    // added to the skipped count.
                                    if (bIsTemplate)
                                        WriteToImportLog(sOrgName, "", "Panel", oSW, false);
                                    else
                                        WriteToImportLog(sOrgName, "", "Template", oSW, false);
                                    if (!isTemplateConvert)
                                        m_iSkippedAcctsCount++;
                                }
                                else
                                {
                                    //FOR REPORT
                                    FillAccountData(saPanelData, ref sAccountGUID, ref sPifData_FileName);

                                    // FillAccountData has just written the account and assigned a
                                    // new GUID and data file name; that GUID keys every child row
                                    // below and is reported as gGUID when the file finishes.
                                    sPanelGUID = sAccountGUID;

                                    oXR.Read();

                                    #region To read Pif Data
                                    // Exports with a version embed the panel data as hex in the
                                    // XML; older ones store its length and a byte offset into the
                                    // companion .Data file.
                                    if (bHistoryData)
                                        ReadPifData(oXR, sPifData_FileName, sAccountGUID, System.Convert.ToInt32(s_PanelType));
                                    else
                                        ReadPifFile(oXR, sPifData_FileName, gFileName.Substring(0, gFileName.Length - 4) + ".Data", sAccountGUID);
                                    #endregion

                                    // Notes section: each record has three fields (note type,
                                    // header, memo); the loop goes on while the reader lands on
                                    // another PanelNotes element.
                                    ReadTillString(oXR, "PanelNotes");

                                    do
                                    {
                                        oXR.Read();
                                        for (int l = 0; l < 3; l++)
                                        {
                                            if (IS_ENCRYPTED)
                                            {
                                                sPanelData[l] = m_oEncrypt.DecryptString(ReadNextElement(oXR));
                                            }
                                            else
                                            {
                                                sPanelData[l] = ReadNextElement(oXR);
                                            }
                                        }

                                        WritePanelNotes(sPanelData, sAccountGUID);
                                        ReadLines(oXR, 2);
                                    }
                                    while (oXR.Name == "PanelNotes");

                                    // Account notes: two fields each (account ID and area number),
                                    // decrypted when needed; the loop goes on while the reader
                                    // lands on another Account element.
                                    ReadTillString(oXR, "Account");

                                    do
                                    {
                                        oXR.Read();
                                        for (int l = 0; l < 2; l++)
                                        {
                                            if (IS_ENCRYPTED)
                                            {
                                                sAccountData[l] = m_oEncrypt.DecryptString(ReadNextElement(oXR));
                                            }
                                            else
                                            {
                                                sAccountData[l] = ReadNextElement(oXR);
                                            }
                                        }
                                        WriteAccountNotes(sAccountData, sAccountGUID, s_PanelType);
                                        ReadLines(oXR, 3);
                                    }
                                    while (oXR.Name == "Account");

                                    // task 34265
                                    if (ENT_PROD_ALLOWED)
                                    {
                                        // Reads action mask, panel type ID and, for exports after
                                        // 5.12.28, zone offset; otherwise the offset is 0. Because
                                        // encryption implies a version above 5.14.21, the offset
                                        // was always read from the file whenever it is decrypted
                                        // below.
                                        ReadTillString(oXR, "UOMPanelSettings");
                                        oXR.Read();
                                        string ActionMask = ReadNextElement(oXR);
                                        string PanelTypeID = ReadNextElement(oXR);
                                        string ZoneOffset = "0";
                                        if (VersionComparator(sPRODUCTNAME, "5.12.28") > 0)
                                        {
                                            ZoneOffset = ReadNextElement(oXR);
                                        }
                                        if (IS_ENCRYPTED)
                                        {
                                            ActionMask = m_oEncrypt.DecryptString(ActionMask);
                                            PanelTypeID = m_oEncrypt.DecryptString(PanelTypeID);
                                            ZoneOffset = m_oEncrypt.DecryptString(ZoneOffset);
                                        }
                                        WriteUOMPanelSettings(ActionMask, PanelTypeID, ZoneOffset, sAccountGUID);
                                    }



                                    #region Inserting Cellular Details
                                    // Uses the static panel type table; Select returns the rows
                                    // for this type ID. Cellular and cloud rows are written only
                                    // when exactly one row matches and its flag is true.
                                    if (m_oPanelType != null)
                                    {
                                        oArrayRow = m_oPanelType.Select("PanelTypeID = " + s_PanelType);
                                    }
                                    if (oArrayRow != null && oArrayRow.Length == 1 && System.Convert.ToBoolean(oArrayRow[0]["IsCellularSupported"]))
                                    {
                                        // Default row for this account: empty identifiers, port
                                        // 7700, VPN off and a no-plan data plan.
                                        DataRow dRow = GetCellularDataRow(ref sAccountGUID);
                                        // ReadCellularString scans forward until CellularSettings
                                        // is found or the reader reaches the end tag of
                                        // CellularSettings or Panel.
                                        if (ReadCellularString(oXR, "CellularSettings"))
                                        {
                                            //Add check for RPS Version
                                            if (VersionComparator(sExpVersion, "5.19.25") > 0)
                                            {
                                                // Exports after 5.19.25 hold one CellularData
                                                // element per device. CellularCount from the panel
                                                // type decides how many rows are written, and a
                                                // missing device gets a fresh default row. Example:
                                                // a count of 2 with one CellularData gives one read
                                                // row and one default row.
                                                int iCellularDeviceCount = System.Convert.ToInt32(oArrayRow[0]["CellularCount"]);

                                                if (oXR.Depth > 0)
                                                {
                                                    for (int i = 0; i < iCellularDeviceCount; i++)
                                                    {
                                                        if (ReadCellularString(oXR, "CellularData"))
                                                        {
                                                            // ReadOuterXml returns the whole element and moves
                                                            // the reader past it, so the next ReadCellularString
                                                            // looks at the following device.
                                                            dRow = ReadCellularSettings(oXR.ReadOuterXml(), dRow, IS_ENCRYPTED);
                                                            CDatabaseManager.GetInstance().InsertRecord(DataType.PanelCellularData, dRow);
                                                        }
                                                        else
                                                        {
                                                            dRow = GetCellularDataRow(ref sAccountGUID);
                                                            CDatabaseManager.GetInstance().InsertRecord(DataType.PanelCellularData, dRow);
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Older exports keep one flat CellularSettings
                                                // block, written as a single row.
                                                if (oXR.Depth > 0)
                                                {
                                                    dRow = ReadCellularSettings(oXR.ReadOuterXml(), dRow, IS_ENCRYPTED);
                                                    CDatabaseManager.GetInstance().InsertRecord(DataType.PanelCellularData, dRow);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // No cellular block: a default row is written so every
                                            // cellular-capable account has one; the two panel
                                            // types whose second column matches the names below
                                            // get a second default row.
                                            CDatabaseManager.GetInstance().InsertRecord(DataType.PanelCellularData, dRow);
                                            //Add extra row to handle old data
                                            //110 PanelTypeID in the new ST PanelTypEId for SD75 Description is UD / EVO HD
                                            // adding oarrayrow != Null && oarrayrow.length != since it was throwing object reference error
                                            if (oArrayRow != null && oArrayRow.Length != 0)
                                            {
                                                if (oArrayRow[0].ItemArray[1].ToString() == "B9512G" || oArrayRow[0].ItemArray[1].ToString() == "B8512G")
                                                {
                                                    CDatabaseManager.GetInstance().InsertRecord(DataType.PanelCellularData, dRow);
                                                }
                                            }
                                        }
                                    }
                                    #endregion
                                    #region Inserting Cloud Details

                                    // Same pattern for cloud settings: an exported block
                                    // overwrites the defaults in the row, otherwise the default
                                    // row is written as it is.
                                    if (oArrayRow != null && oArrayRow.Length == 1 && System.Convert.ToBoolean(oArrayRow[0]["IsCloudSupported"]))
                                    {
                                        DataRow dRow = GetCloudDataRow(ref sAccountGUID);

                                        if (ReadCloudString(oXR, "CloudSettings"))
                                        {
                                            if (oXR.Depth > 0)
                                            {

                                                dRow = ReadCloudSettings(oXR.ReadOuterXml(), dRow, IS_ENCRYPTED);
                                                CDatabaseManager.GetInstance().InsertRecord(DataType.AccountPanelMapping, dRow);
                                            }
                                        }
                                        else
                                        {
                                            CDatabaseManager.GetInstance().InsertRecord(DataType.AccountPanelMapping, dRow);
                                        }
                                    }
                                    #endregion

                                    // Moves to the Panel end tag and then two nodes on, toward the
                                    // next Panel or the section end; the loop test below depends
                                    // on where this leaves the reader.
                                    ReadTillString(oXR, "Panel");

                                    ReadLines(oXR, 2);
                                    if (bIsTemplate)
                                    {

                                        // Progress: a restore reports panels and templates
                                        // together against the combined count, e.g. 3 panels and 2
                                        // templates out of 10 + 10 gives 5 × 100 / 20 = 25; an
                                        // import reports each kind against its own count.
                                        importedPanelsCount += 1;
                                        WriteToImportLog(sOrgName, sChangedName, "Panel", oSW, true);
                                        CImport.m_iImportedAcctsCount++;
                                        if (Restore)
                                        {
                                            sRPSCalculate = "Restoring Panel(s) " + importedPanelsCount.ToString() + " of " + RestoreCountPanel.ToString();
                                            this.ProgressValue = (importedPanelsCount + importedTemplatesCount) * 100 / (RestoreCountPanel + RestoreCountTemplate);
                                        }
                                        else
                                        {
                                            sRPSCalculate = "Importing Panel(s) " + importedPanelsCount.ToString() + " of " + RestoreCountPanel.ToString();
                                            this.ProgressValue = importedPanelsCount * 100 / RestoreCountPanel;
                                        }
                                        m_oBackgroundWorker.ReportProgress(ProgressValue, sRPSCalculate);
                                    }
                                    else
                                    {
                                        importedTemplatesCount += 1;
                                        WriteToImportLog(sOrgName, sChangedName, "Template", oSW, true);
                                        CImport.m_iImportedAcctsCount++;
                                        if (Restore)
                                        {
                                            sRPSCalculate = "Restoring Template(s) " + importedTemplatesCount.ToString() + " of " + RestoreCountTemplate.ToString();
                                            this.ProgressValue = (importedPanelsCount + importedTemplatesCount) * 100 / (RestoreCountPanel + RestoreCountTemplate);
                                        }
                                        else
                                        {
                                            sRPSCalculate = "Importing Template(s) " + importedTemplatesCount.ToString() + " of " + RestoreCountTemplate.ToString();
                                            this.ProgressValue = importedTemplatesCount * 100 / RestoreCountTemplate;
                                        }
                                        m_oBackgroundWorker.ReportProgress(ProgressValue, sRPSCalculate);
                                    }
                                }
                                #endregion
                            }

                        }
                        while (oXR.Name == "Panel");
                        #endregion
                        // Marks the panel phase as finished before any restore sections begin.
                        sRPSCalculate = "Restored Panel(s)";
                        m_oBackgroundWorker.ReportProgress(100, sRPSCalculate);
                        if (Restore)
                        {

                            // Restore sections follow the panels; if no Operators element is
                            // found, nothing else is restored. Each helper starts by seeking or
                            // checking its own element, so their call order must match the file.
                            ReadTillString(oXR, "Operators");

                            if (oXR.Name == "Operators")
                            {
                                // Restore Operator data
                                RestoreOperatorData(oXR);
                                // Restore Datalock data
                                RestoreDataLockData(oXR);
                                // Restore Activity data
                                RestoreActivityData(oXR);
                                // Restore History data
                                RestoreHistoryData(oXR);
                                // Restore Time Window data
                                RestoreTimeWindowData(oXR);
                                // Restore Securities data
                                RestoreSecurityData(oXR);
                                // Restore Encryption data
                                RestoreEncryptionData(oXR);

                                // Later sections depend on the export version, each threshold
                                // including all newer versions: web proxy and credentials from
                                // 6.3.11, VPN and callback from 6.3.23, the service key from
                                // 6.7.100, user-management data from 6.10.706. Example: 6.10.706
                                // meets all four; 6.3.20 gets only the first group.
                                Version a_expVersion = new Version(sExpVersion);

                                if (a_expVersion != null)
                                {
                                    if (a_expVersion.Major > 6 || (a_expVersion.Major == 6 && a_expVersion.Minor > 3 || (a_expVersion.Major == 6 && a_expVersion.Minor == 3 && a_expVersion.Build >= 11)))
                                    {
                                        // Restore Web Proxy Data
                                        RestoreWebProxyData(oXR);
                                        // Restore Operator Proxy Credentials Data
                                        RestoreOperatorProxyCredentials(oXR);
                                        // Restore Operator Web Services Credentials Data
                                        RestoreOperatorWSCredentials(oXR);
                                        // Restore WebServices URLs Data
                                        RestoreWebServiceURLs(oXR);
                                        if (a_expVersion != null)
                                        {
                                            if (a_expVersion.Major > 6 || (a_expVersion.Major == 6 && a_expVersion.Minor > 3 || (a_expVersion.Major == 6 && a_expVersion.Minor == 3 && a_expVersion.Build >= 23)))
                                            {
                                                // VPNSettings Data
                                                RestoreVPNSettings(oXR);
                                                // CallbackSettings Data
                                                RestoreCallbackSettings(oXR);
                                            }
                                        }
                                        if (a_expVersion != null)
                                        {
                                            if (a_expVersion.Major > 6 || (a_expVersion.Major == 6 && a_expVersion.Minor > 7 || (a_expVersion.Major == 6 && a_expVersion.Minor == 7 && a_expVersion.Build >= 100)))
                                            {
                                                // Restore Installer Service Key
                                                RestoreOSKData(oXR);
                                            }
                                        }
                                        if (a_expVersion != null)
                                        {
                                            if (a_expVersion.Major > 6 || (a_expVersion.Major == 6 && a_expVersion.Minor > 10 || (a_expVersion.Major == 6 && a_expVersion.Minor == 10 && a_expVersion.Build >= 706)))
                                            {
                                                // Restore UMM data
                                                RestoreUMMUserAttributesData(oXR);
                                                RestoreUMMUserArealevelmappingData(oXR);
                                                RestoreUMMUsersData(oXR);
                                                RestoreUserMappingData(oXR);
                                                RestoreUMMOptionsData(oXR);
                                                RestoreUMMChangeLogData(oXR);

                                            }
                                        }
                                    }
                                }
                            }

                            sRPSCalculate = "Restore Completed";
                            m_oBackgroundWorker.ReportProgress(100, sRPSCalculate);
                        }
                        // Blank lines separate this file's entries from the next in the shared
                        // log.
                        oSW.WriteLine();
                        oSW.WriteLine();
                        if (!ValidXMLtoImport)
                            e.Result = DialogResult.Cancel;
                        // In the interactive flow the totals go to the log and to the activity
                        // record; an import reports importedPanelsCount, and a restore adds
                        // importedTemplatesCount to the same text.
                        if (isExistingFlow)
                        {
                            if (!Restore)
                            {
                                oSW.WriteLine("Import Complete" + "\t" + "Date      : " + DateTime.Now.ToString());
                                String textToWrite = m_oResourceManger.GetResourceString("R5M_IMPORT_XML_2", "No.of panels imported: ") + " " + importedPanelsCount.ToString();
                                CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.PANELSIMPORTED, LoggedUser, textToWrite);
                            }
                            else
                            {
                                oSW.WriteLine("Restore Complete" + "\t" + "Date      : " + DateTime.Now.ToString());
                                String textToWrite = m_oResourceManger.GetResourceString("R5M_RESTORE_XML_1", "No.of panels restored: ") + " " + importedPanelsCount.ToString() + " " + m_oResourceManger.GetResourceString("R5M_RESTORE_XML_2", " and  No.of templates restored:") + " " + importedTemplatesCount.ToString();
                                // RBSR-32162      
                                CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DATABASERESTORED, LoggedUser, textToWrite);
                            }
                        }

                        e.Result = DialogResult.OK;
                    }
                    // GUID of the last account written from this file, or empty if none;
                    // RunWorkerCompleted passes it to the list refresh.
                    gGUID = sPanelGUID;
                }

                catch (Exception oException)
                {
                    // Any exception ends this file's import. In the interactive flow it is wrapped
                    // in RAMVGeneralException and shown, and the result becomes Retry; throwing
                    // and catching at once only builds the exception object passed to ShowMessage.
                    isDBRestoreComplete = false;
                    if (isExistingFlow)
                    {
                        try
                        {
                            throw new RAMVGeneralException(m_oResourceManger.GetResourceString("R5M_IMPORT_XML_1", "Not a valid XML file to import!"), oException);
                        }
                        catch (RAMVGeneralException ex)
                        {
                            CErrorLog.GetInstance().ShowMessage(ex);
                            e.Result = DialogResult.Retry;
                        }
                    }
                }
                finally
                {
                    // Releases the reader and log handles in every case, including the early
                    // returns above.
                    if (oXR != null)
                        oXR.Close();

                    if (oSW != null)
                        oSW.Close();

                    if (oFS != null)
                        oFS.Close();

                    //Fix TT900248935 hung the restore flow while restoring a corrupted file.
                    if (!isExistingFlow || isMigration)
                    {
                        // Signalling here releases RPSDatabaseRestoreOnRPSUpgrade even when the
                        // file failed.
                        resetEvent.Set();
                    }

                }
            }//End of Loop for Files selected.
        }


        /// <summary>
        /// Runs when DoWork ends: closes the progress dialog, passes the result to Displaymessages
        /// only for an interactive, non-migration run with a zero DSF count, and in the interactive
        /// flow refreshes the account list with the last GUID.
        /// </summary>
        private void m_oBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            oProgress.Dispose();

            if ((DSFFilesCount == 0) && isExistingFlow && !isMigration)
            {
                Displaymessages(e);
            }

            RefreshListEventArgs oRLEventArgs = new RefreshListEventArgs();
            oRLEventArgs.sPanleGUID = gGUID;
            oRLEventArgs.bRestore = Restore;

            if (isExistingFlow)
                RefreshGrid(oRLEventArgs);
        }

        private void m_oBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The dialog is shown only in the interactive, non-migration flow; in other flows its
            // texts are still set.
            if (isExistingFlow && !isMigration)
                oProgress.Show();

            if (Restore)
            {
                oProgress.Text = m_oResourceManger.GetResourceString("R5M_CRUX_23", "Restore");
                oProgress.ProgressText = m_oResourceManger.GetResourceString("R5M_CRUX_24", "Restoring ") + "  " + gFileName + "...";
            }
            else
            {
                oProgress.Text = m_oResourceManger.GetResourceString("R5M_CRUX_12", "Import");
                oProgress.ProgressText = m_oResourceManger.GetResourceString("R5M_CRUX_13", "Importing ") + "  " + gFileName + "...";
            }
            // UserState carries the status text passed with ReportProgress; every call in this
            // class supplies one.
            oProgress.ProgressStatusText = e.UserState.ToString();

            //In the minimized mode multiple panels imported so based on percentage calculating
            if (e.ProgressPercentage > 100 && prog_Val > 98)
                prog_Val = 0;
            else
                prog_Val = e.ProgressPercentage % 100;

            // prog_Val, computed just above, wraps large counts: 150 gives 50 while the bar stood
            // at 98 or less, and 250 gives 0 once it already stood above 98.
            oProgress.ProgressValue = prog_Val;
        }

        /// <summary>
        ///  ReadCloudSettings 
        /// </summary>
        private DataRow ReadCloudSettings(String strXML, DataRow row, bool isEncrypted)
        {
            var RSCVersion = new Version(sExpVersion);
            // Parses a CloudSettings fragment produced by ReadOuterXml and copies matching child
            // elements into the given row by element name, decrypting when isEncrypted is true;
            // the same row object is returned, and unknown elements are ignored.
            using (XmlTextReader oXmlCellNodeLists = new XmlTextReader(new System.IO.StringReader(strXML)))
            {
                while (oXmlCellNodeLists.Read())
                {
                    if (oXmlCellNodeLists.IsStartElement() && oXmlCellNodeLists.NodeType == XmlNodeType.Element)
                    {
                        if (oXmlCellNodeLists.Name == CloudData.PanelProductID.ToString())
                        {
                            if (isEncrypted)
                            {
                                row["PanelID"] = m_oEncrypt.DecryptString(oXmlCellNodeLists.ReadString());
                            }
                            else
                            {
                                row["PanelID"] = oXmlCellNodeLists.ReadString();
                            }
                        }
                        else if (oXmlCellNodeLists.Name == CloudData.RSCToken.ToString())
                        {

                            if (isEncrypted)
                            {
                                row["RSCToken"] = m_oEncrypt.DecryptString(oXmlCellNodeLists.ReadString());
                            }
                            else
                            {
                                row["RSCToken"] = oXmlCellNodeLists.ReadString();
                            }

                        }
                        else if (oXmlCellNodeLists.Name == CloudData.IsRegistered.ToString())
                        {
                            if (isEncrypted)
                            {
                                row["IsRegistered"] = m_oEncrypt.DecryptString(oXmlCellNodeLists.ReadString());
                            }
                            else
                            {
                                row["IsRegistered"] = oXmlCellNodeLists.ReadString();
                            }
                        }
                        else if (oXmlCellNodeLists.Name == CloudData.IsConnected.ToString())
                        {
                            // IsConnected is reset to false and LicenseExpiration cleared whatever
                            // the export held, so a restored account starts with no connection
                            // state.
                            row["IsConnected"] = false;
                        }
                        else if (oXmlCellNodeLists.Name == CloudData.LicenseExpiration.ToString())
                        {
                            row["LicenseExpiration"] = DBNull.Value;
                        }
                        else if (oXmlCellNodeLists.Name == CloudData.LastStatusDateTime.ToString())
                        {
                            row["LicenseExpiration"] = DBNull.Value;
                        }
                    }
                }
            }
            return row;
        }
        /// <summary>
        /// Blocking entry point for a restore: it starts the asynchronous import of one file and
        /// waits on resetEvent until DoWork signals it. Failures only clear isDBRestoreComplete,
        /// which the caller can read afterwards.
        /// </summary>
        public void RPSDatabaseRestoreOnRPSUpgrade(String filePath, bool isExisting = false)
        {
            try
            {
                CActivityTypeSettings.GetInstance(); // Ensure that the activity records are available prior to the select all restore.
                List<String> fileList = new List<String>();
                fileList.Add(filePath);
                String sAccountGUID = String.Empty;

                // A Skip All choice left from an earlier run must not carry into this one.
                SkipAll = false;
                // The same flag sets both the interactive and the migration flow. Either way
                // DoWork's finally block signals resetEvent, so WaitOne returns once the file is
                // done.
                isExistingFlow = isExisting;
                isMigration = isExisting;
                ImportData(ref sAccountGUID, fileList, 0);
                // Blocks the calling thread until the worker signals; an exception raised before
                // the worker starts is caught below.
                resetEvent.WaitOne();
            }
            catch (Exception)
            {
                isDBRestoreComplete = false;
            }
        }
        /// <summary>
        /// Detached default cloud row for one account. Columns added by name are string columns, so
        /// false is stored as its text form; the row is not added to its table, and the caller
        /// passes it to InsertRecord.
        /// </summary>
        private DataRow GetCloudDataRow(ref String s_PanelGUID)
        {

            DataTable table = new DataTable
            {
                Columns = { "AccountGUID", "PanelID", "RSCToken","IsRegistered" , "IsConnected","LicenseExpiration","LastStatusDateTime"}
            };

            DataRow dRow = table.NewRow(); /// empty Row here

            dRow["AccountGUID"] = s_PanelGUID;
            dRow["PanelID"] = string.Empty;
            dRow["RSCToken"] = string.Empty;
            dRow["IsRegistered"] = false;
            dRow["IsConnected"] = false;
            dRow["LicenseExpiration"] = null;
            dRow["LastStatusDateTime"] = null;
            return dRow;
        }
        /// <summary>
        /// Empty detached rows giving the column layout of the proxy, credential, web-service, VPN
        /// and dealer-info records; no values are set in them.
        /// </summary>
        private DataRow GetProxyDataRow()
        {
            DataTable table = new DataTable
            {
                Columns = { "ID", "Name", "UseProxy", "URL", "Port" }
            };

            DataRow dRow = table.NewRow(); /// empty Row here
            return dRow;
        }
        private DataRow GetOperatorProxyCredentials()
        {
            DataTable table = new DataTable
            {
                Columns = { "OperatorGUID", "UseDefault", "User", "Password", "Domain" }
            };

            DataRow dRow = table.NewRow(); /// empty Row here
            return dRow;
        }
        private DataRow GetOperatorWSCredentials()
        {
            DataTable table = new DataTable
            {
                Columns = { "OperatorGUID", "WSUserName", "WSPassword", "WSDealerdID", "WebServiceType" }
            };

            DataRow dRow = table.NewRow(); /// empty Row here
            return dRow;
        }
        private DataRow GetWebServices()
        {
            DataTable table = new DataTable
            {
                Columns = { "ID", "Name", "URL", "Port", "DefaultURL" }
            };

            DataRow dRow = table.NewRow(); /// empty Row here
            return dRow;
        }
        private DataRow GetVPNSettings()
        {
            DataTable table = new DataTable
            {
                Columns = { "VPNID", "ConnectionName", "VPNName", "UserName", "VPNPassword" }
            };

            DataRow dRow = table.NewRow(); /// empty Row here
            return dRow;
        }
        private DataRow GetRSCDealerInfo()
        {
            DataTable table = new DataTable
            {
                Columns = { "ID", "Name", "Phone", "Address", "Email", "WebSite", "ContactName", "LogoByteArray" }
            };

            DataRow dRow = table.NewRow(); /// empty Row here
            return dRow;
        }

        /// <summary>
        /// Checks the current node first, then reads forward; it returns true on a node named
        /// sStringName and false on an end tag of CloudSettings or Panel or at end of file. On
        /// false the reader is left on that end tag, so a later seek for Panel finds it at once.
        /// </summary>
        private bool ReadCloudString(XmlTextReader oXmlTextReader, string sStringName)
        {
            do
            {
                if (sStringName == oXmlTextReader.Name)
                    return true;
            }

            while (oXmlTextReader.Read() && !(oXmlTextReader.NodeType == XmlNodeType.EndElement &&
                                             (oXmlTextReader.Name == "CloudSettings" || oXmlTextReader.Name == "Panel")));
            return false;
        }
        /// <summary>
        /// Handles the writing of operations performed to log file
        /// </summary>
        /// <param name="sOrigName">File containing operations performed</param>
        /// <param name="sChangedName"></param>
        /// <param name="sAccountType"></param>
        /// <param name="oSW">Stream writer object</param>
        /// <param name="bImported"></param>
        private void WriteToImportLog(String sOrigName, String sChangedName, String sAccountType, StreamWriter oSW, bool bImported)
        {
            // Writes one log line; import runs do not log templates. Example: a restored panel
            // renamed from A to B gives "The Panel A was restored as B.", and a skipped import
            // gives "The import of Panel A was skipped.". Write errors are swallowed.
            try
            {
                String logMsg = "";
                String importOrRestoreMsg = "";
                if (!this.Restore && "Template".Equals(sAccountType))
                {
                    return;
                }
                if (Restore)
                {
                    importOrRestoreMsg = "\t\tThe restore of ";
                }
                else
                {
                    importOrRestoreMsg = "\t\tThe import of ";
                }

                if (bImported)
                {
                    if (Restore)
                    {
                        logMsg = " was restored";
                    }
                    else
                    {
                        logMsg = " was imported";
                    }
                    importOrRestoreMsg = "\t\tThe ";
                }
                else
                {
                    logMsg = " was skipped";
                }
                if (sChangedName != "")
                    sChangedName = " as " + sChangedName;
                oSW.WriteLine(importOrRestoreMsg + sAccountType + " " + sOrigName + logMsg + sChangedName + ".");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles Cellular Details to write into database
        /// </summary>
        /// <param name="strXML"></param>
        /// <param name="row"></param>
        /// <param name="isEncrypted"></param>
        /// <returns></returns>
        private DataRow ReadCellularSettings(String strXML, DataRow row, bool isEncrypted)
        {
            // Parses a CellularSettings or CellularData fragment into the given row by element
            // name, decrypting values when isEncrypted is true; the CellNumber element fills the
            // PhoneNumber column. Values absent from the fragment keep the defaults already in the
            // row.
            using (XmlTextReader oXmlCellNodeLists = new XmlTextReader(new System.IO.StringReader(strXML)))
            {
                while (oXmlCellNodeLists.Read())
                {
                    if (oXmlCellNodeLists.IsStartElement() && oXmlCellNodeLists.NodeType == XmlNodeType.Element)
                    {
                        if (oXmlCellNodeLists.Name == CellularData.MEID.ToString())
                        {
                            if (isEncrypted)
                            {
                                row["MEID"] = m_oEncrypt.DecryptString(oXmlCellNodeLists.ReadString());
                            }
                            else
                            {
                                row["MEID"] = oXmlCellNodeLists.ReadString();
                            }
                        }
                        else if (oXmlCellNodeLists.Name == CellularData.CellNumber.ToString())
                        {
                            if (isEncrypted)
                            {
                                row["PhoneNumber"] = m_oEncrypt.DecryptString(oXmlCellNodeLists.ReadString());
                            }
                            else
                            {
                                row["PhoneNumber"] = oXmlCellNodeLists.ReadString();
                            }
                        }
                        else if (oXmlCellNodeLists.Name == CellularData.IPAddress.ToString())
                        {
                            if (isEncrypted)
                            {
                                row["IPAddress"] = m_oEncrypt.DecryptString(oXmlCellNodeLists.ReadString());
                            }
                            else
                            {
                                row["IPAddress"] = oXmlCellNodeLists.ReadString();
                            }
                        }
                        else if (oXmlCellNodeLists.Name == CellularData.Port.ToString())
                        {
                            if (isEncrypted)
                            {
                                row["Port"] = m_oEncrypt.DecryptString(oXmlCellNodeLists.ReadString());
                            }
                            else
                            {
                                row["Port"] = oXmlCellNodeLists.ReadString();
                            }
                        }
                        else if (oXmlCellNodeLists.Name == CellularData.UseVPN.ToString())
                        {
                            if (isEncrypted)
                            {
                                row["UseVPN"] = m_oEncrypt.DecryptString(oXmlCellNodeLists.ReadString());
                            }
                            else
                            {
                                row["UseVPN"] = oXmlCellNodeLists.ReadString();
                            }
                        }
                        else if (oXmlCellNodeLists.Name == CellularData.Port.ToString())
                        {
                            if (isEncrypted)
                            {
                                row["DataPlanID"] = m_oEncrypt.DecryptString(oXmlCellNodeLists.ReadString());
                            }
                            else
                            {
                                row["DataPlanID"] = oXmlCellNodeLists.ReadString();
                            }

                        }
                        else if (oXmlCellNodeLists.Name == CellularData.DataPlanName.ToString())
                        {
                            if (isEncrypted)
                            {
                                row["DataPlanName"] = m_oEncrypt.DecryptString(oXmlCellNodeLists.ReadString());
                            }
                            else
                            {
                                row["DataPlanName"] = oXmlCellNodeLists.ReadString();
                            }
                        }
                        else if (oXmlCellNodeLists.Name == CellularData.SimpleName.ToString())
                        {
                            if (isEncrypted)
                            {
                                row["SimpleName"] = m_oEncrypt.DecryptString(oXmlCellNodeLists.ReadString());
                            }
                            else
                            {
                                row["SimpleName"] = oXmlCellNodeLists.ReadString();
                            }
                        }
                        else if (oXmlCellNodeLists.Name == CellularData.DataPlanMax.ToString())
                        {
                            if (isEncrypted)
                            {
                                row["DataPlanMax"] = m_oEncrypt.DecryptString(oXmlCellNodeLists.ReadString());
                            }
                            else
                            {
                                row["DataPlanMax"] = oXmlCellNodeLists.ReadString();
                            }
                        }
                        else if (oXmlCellNodeLists.Name == CellularData.SMSMax.ToString())
                        {
                            if (isEncrypted)
                            {
                                row["SMSMax"] = m_oEncrypt.DecryptString(oXmlCellNodeLists.ReadString());
                            }
                            else
                            {
                                row["SMSMax"] = oXmlCellNodeLists.ReadString();
                            }
                        }
                        else if (oXmlCellNodeLists.Name == CellularData.Description.ToString())
                        {
                            if (isEncrypted)
                            {
                                row["Description"] = m_oEncrypt.DecryptString(oXmlCellNodeLists.ReadString());
                            }
                            else
                            {
                                row["Description"] = oXmlCellNodeLists.ReadString();
                            }
                        }
                    }
                }
            }
            return row;

        }

        /// <summary>
        /// Returns the trimmed text of the next element. The leading Read steps off the node left
        /// by the previous call; ReadElementString then skips whitespace, requires a text-only
        /// element and leaves the reader after its end tag. An empty element gives an empty string,
        /// and a nested element throws.
        /// </summary>
        private String ReadNextElement(XmlTextReader oXmlTextReader)
        {
            oXmlTextReader.Read();
            return oXmlTextReader.ReadElementString().Trim();
        }

        /// <summary>
        /// Moves forward a fixed number of nodes so that loops land on the next record. Landing on
        /// CIAMGlobalGUID or CIAMUserEmailAddress breaks off the count: the reader seeks the next
        /// node named OperatorData, reads two more nodes and returns at once.
        /// </summary>
        private void ReadLines(XmlTextReader oXmlTextReader, int nNumberOfLines)
        {
            for (int i = 0; i < nNumberOfLines; i++)
            {
                oXmlTextReader.Read();
                if (oXmlTextReader.Name == "CIAMGlobalGUID" || oXmlTextReader.Name == "CIAMUserEmailAddress")
                {
                    // RBSR-33861 For web work flow ,added extra tag in xml .so adding additional xml reading to avoid parsing error to insert to installerusers data table.
                    ReadTillString(oXmlTextReader, "OperatorData");
                    oXmlTextReader.Read();
                    oXmlTextReader.Read();
                    return;
                }
            }
        }

        /// <summary>
        /// Allocates a new enterprise ID and inserts the enterprise. The next ID comes from the
        /// first row of the Lottery table: the stored counter plus one is saved back before the
        /// insert, e.g. counter 7 gives ID 8. The other Fill*Data helpers use the same
        /// read-increment-save pattern.
        /// </summary>
        private void FillEntData(String[] sEntData, ref int nEntId)
        {
            DataRow dRow = (CDatabaseManager.GetInstance().GetDataTable(TableType.Lottery)).Rows[0];

            CLottery oLotteryData;
            oLotteryData = CLottery.Create();
            oLotteryData.LoadData(dRow);

            nEntId = oLotteryData.EntID + 1;
            oLotteryData.EntID = nEntId;

            CDatabaseManager.GetInstance().SetRecord(DataType.Lottery, oLotteryData);

            short nEntType = Int16.Parse(sEntData[0]);

            CEnterpriseData oEntData;
            oEntData = CEnterpriseData.Create();
            oEntData.EntID = nEntId;
            oEntData.Name = sEntData[1];
            oEntData.Description = sEntData[2];

            CDatabaseManager.GetInstance().InsertRecord(DataType.Enterprise, oEntData);
        }

        /// <summary>
        /// Inserts a user under the given enterprise with a newly allocated user ID, recording old
        /// ID (field 0) to new ID in m_oUserChanges. Fields: 1 name, 2 description, 3 pass code, 4
        /// card data, 5 checksum, trimmed. Int16.Parse throws on a non-numeric old ID.
        /// </summary>
        private void FillUserData(String[] sUserData, ref int nNewId, int nEntId)
        {
            int nId;

            DataRow dRow = (CDatabaseManager.GetInstance().GetDataTable(TableType.Lottery)).Rows[0];

            CLottery oLotteryData;
            oLotteryData = CLottery.Create();
            oLotteryData.LoadData(dRow);

            nNewId = oLotteryData.UserID + 1;
            oLotteryData.UserID = nNewId;

            CDatabaseManager.GetInstance().SetRecord(DataType.Lottery, oLotteryData);

            CUserData oUserData;
            oUserData = CUserData.Create();

            nId = Int16.Parse(sUserData[0]);
            m_oUserChanges.Add(nId, nNewId);
            oUserData.UserID = nNewId;
            oUserData.Name = sUserData[1];
            oUserData.Description = sUserData[2];
            oUserData.PassCode = sUserData[3];
            oUserData.AccessCardData = sUserData[4];
            oUserData.EntID = nEntId;
            oUserData.CheckSum = sUserData[5].Trim();

            CDatabaseManager.GetInstance().InsertRecord(DataType.User, oUserData);
        }

        /// <summary>
        /// Inserts a holiday with a new ID and records the ID change. Field 3 is a date in the
        /// export pattern; field 4 must be True or False for bool.Parse.
        /// </summary>
        private void FillHolidayData(String[] sHolidayData, ref int nNewId, int nEntId)
        {
            int nId;

            DataRow dRow = (CDatabaseManager.GetInstance().GetDataTable(TableType.Lottery)).Rows[0];

            CLottery oLotteryData;
            oLotteryData = CLottery.Create();
            oLotteryData.LoadData(dRow);

            nNewId = oLotteryData.HolidayID + 1;
            oLotteryData.HolidayID = nNewId;

            CDatabaseManager.GetInstance().SetRecord(DataType.Lottery, oLotteryData);

            CHolidayData oHolidayData;
            oHolidayData = CHolidayData.Create();

            nId = Int16.Parse(sHolidayData[0]);
            m_oHolidayChanges.Add(nId, nNewId);

            oHolidayData.HolidayID = nNewId;
            oHolidayData.Name = sHolidayData[1];
            oHolidayData.Description = sHolidayData[2];
            oHolidayData.Date = this.GetDateInPCFormat(sHolidayData[3]);
            oHolidayData.YearlyRecursion = bool.Parse(sHolidayData[4]);
            oHolidayData.EntID = nEntId;

            CDatabaseManager.GetInstance().InsertRecord(DataType.Holiday, oHolidayData);
        }

        /// <summary>
        /// Inserts a schedule with a new ID. Fields 3 to 16 are start and end times from Monday to
        /// Sunday, in pairs; field 17 is the day-of-week byte and field 18 the single-slot flag.
        /// </summary>
        private void FillScheduleData(String[] sScheduleData, ref int nNewId, int nEntId)
        {
            int nId;

            DataRow dRow = (CDatabaseManager.GetInstance().GetDataTable(TableType.Lottery)).Rows[0];

            CLottery oLotteryData;
            oLotteryData = CLottery.Create();
            oLotteryData.LoadData(dRow);

            nNewId = oLotteryData.ScheduleID + 1;
            oLotteryData.ScheduleID = nNewId;

            CDatabaseManager.GetInstance().SetRecord(DataType.Lottery, oLotteryData);

            CScheduleData oScheduleData;
            oScheduleData = CScheduleData.Create();

            nId = Int16.Parse(sScheduleData[0]);
            m_oScheduleChanges.Add(nId, nNewId);

            oScheduleData.ScheduleID = nNewId;
            oScheduleData.Name = sScheduleData[1];
            oScheduleData.Description = sScheduleData[2];
            oScheduleData.MondayStartTime = this.GetDateInPCFormat(sScheduleData[3]);
            oScheduleData.MondayEndTime = this.GetDateInPCFormat(sScheduleData[4]);
            oScheduleData.TuesdayStartTime = this.GetDateInPCFormat(sScheduleData[5]);
            oScheduleData.TuesdayEndTime = this.GetDateInPCFormat(sScheduleData[6]);
            oScheduleData.WednesdayStartTime = this.GetDateInPCFormat(sScheduleData[7]);
            oScheduleData.WednesdayEndTime = this.GetDateInPCFormat(sScheduleData[8]);
            oScheduleData.ThursdayStartTime = this.GetDateInPCFormat(sScheduleData[9]);
            oScheduleData.ThursdayEndTime = this.GetDateInPCFormat(sScheduleData[10]);
            oScheduleData.FridayStartTime = this.GetDateInPCFormat(sScheduleData[11]);
            oScheduleData.FridayEndTime = this.GetDateInPCFormat(sScheduleData[12]);
            oScheduleData.SaturdayStartTime = this.GetDateInPCFormat(sScheduleData[13]);
            oScheduleData.SaturdayEndTime = this.GetDateInPCFormat(sScheduleData[14]);
            oScheduleData.SundayStartTime = this.GetDateInPCFormat(sScheduleData[15]);
            oScheduleData.SundayEndTime = this.GetDateInPCFormat(sScheduleData[16]);
            oScheduleData.DayOfWeek = Byte.Parse(sScheduleData[17]);
            oScheduleData.SingleSlot = bool.Parse(sScheduleData[18]);
            oScheduleData.EntID = nEntId;

            CDatabaseManager.GetInstance().InsertRecord(DataType.Schedule, oScheduleData);
        }

        /// <summary>
        /// Inserts a user group with a new ID and records the ID change; field 3 is the authority
        /// level, parsed as a 16-bit number.
        /// </summary>
        private void FillUserGrpData(String[] sUserGrpData, ref int nNewId, int nEntId)
        {
            int nId;

            DataRow dRow = (CDatabaseManager.GetInstance().GetDataTable(TableType.Lottery)).Rows[0];

            CLottery oLotteryData;
            oLotteryData = CLottery.Create();
            oLotteryData.LoadData(dRow);

            nNewId = oLotteryData.UserGroupID + 1;
            oLotteryData.UserGroupID = nNewId;

            CDatabaseManager.GetInstance().SetRecord(DataType.Lottery, oLotteryData);

            nId = Int16.Parse(sUserGrpData[0]);
            m_oUserGrpChanges.Add(nId, nNewId);



            CUserGroupData oUserGrpData;
            oUserGrpData = CUserGroupData.Create();

            oUserGrpData.EntID = nEntId;
            oUserGrpData.UserGroupID = nNewId;
            oUserGrpData.Name = sUserGrpData[1];
            oUserGrpData.Description = sUserGrpData[2];
            oUserGrpData.Authority = Int16.Parse(sUserGrpData[3]);

            CDatabaseManager.GetInstance().InsertRecord(DataType.UserGroup, oUserGrpData);
        }

        /// <summary>
        /// Writes embedded panel data to disk and registers it. It seeks PifData, steps two nodes
        /// to the Length element, seeks PifBinToHexData, decodes the hex text (decrypting it first
        /// when IS_ENCRYPTED) and writes the bytes under the data file name chosen by
        /// FillAccountData.
        /// </summary>
        private void ReadPifData(XmlTextReader oXmlTextReader, String sPifFileName, string sGUID, int panelType)
        {
            ReadTillString(oXmlTextReader, "PifData");

            int nLength = 0;

            ReadLines(oXmlTextReader, 2);

            if ("Length" == oXmlTextReader.Name)
            {
                nLength = int.Parse(oXmlTextReader.ReadElementString());
            }

            ReadTillString(oXmlTextReader, "PifBinToHexData");

            // GetPifFilePath rejects a name that would resolve outside the base folder;
            // FileInfo.Create then truncates any existing file of that name.
            string SavePath = GetPifFilePath(sPifFileName);
            FileInfo oPifData = new FileInfo(SavePath);
            FileStream NewPifStream = oPifData.Create();
            BinaryWriter NewBinFile = new BinaryWriter(NewPifStream);

            string filestring = oXmlTextReader.ReadElementContentAsString();
            if (IS_ENCRYPTED)
            {
                filestring = m_oEncrypt.DecryptString(filestring);
            }
            NewBinFile.Write(StringToByteArray(filestring));
            // Closing flushes the bytes before the upgrade steps below reopen the file by path.
            // They run in the order written, and each checks the export version and panel type
            // itself, so a step may do nothing for a given file.
            NewPifStream.Close();

            // convert panels into the latest version panel if version is lesser, else just copy
            UpgradeStep4PanelsTo517(panelType, SavePath);
            //change code for Convert FPD 7024 Panels 
            UpgradeFPDPanels(panelType, SavePath);
            Upgrade3_XXTO3_02(panelType, SavePath);
            Upgrade3_02TO3_03(panelType, SavePath);
            UpgradeToLatestPIFDefault(panelType, SavePath);
            // RBSR-27212: need to add logic to for DAT files import to work
            RAMV.DatFileIntegration.DatFileOperations OdatFileOperations = new RAMV.DatFileIntegration.DatFileOperations();
            // Registers the finished file against the new account GUID.
            OdatFileOperations.AddDATFileInDatabase(sGUID, oPifData.FullName);
        }

        /// <summary>
        /// Hanldes the conversion of pif file to byte array
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        private Byte[] StringToByteArray(String hex)
        {
            // Converts pairs of hex digits into bytes, e.g. "0A1f" gives {0x0A, 0x1F}. An odd
            // trailing digit is ignored. On a bad pair the array filled so far is returned with
            // the rest zero, and a null input returns null.
            Byte[] subarr = null;
            try
            {
                int array_length = hex.Length;
                // One byte per two characters; integer division drops an odd last character.
                subarr = new byte[array_length / 2];

                for (int i = 0; i < array_length - 1; i += 2)
                {
                    subarr[i / 2] = System.Convert.ToByte(hex.Substring(i, 2), 16);
                }

                return subarr;
            }
            catch (Exception)
            {
                return subarr;
            }
        }
        /// <summary>
        /// Copies panel data out of the companion .Data file. Length and PifBinToHexData give the
        /// byte count and the starting offset, and the bytes are copied in blocks of at most
        /// MAX_READBINHEX_BYTES into the new data file. The gFileName parameter is the .Data path,
        /// not the field of that name.
        /// </summary>
        private void ReadPifFile(XmlTextReader oXmlTextReader, String sPifFileName, string gFileName, string sGUID)
        {
            int nLength = 0;
            Int64 nBinHexPosition = 0;

            ReadTillString(oXmlTextReader, "PifData");

            ReadLines(oXmlTextReader, 2);

            if ("Length" == oXmlTextReader.Name)
            {
                nLength = int.Parse(oXmlTextReader.ReadElementString());
            }

            ReadTillString(oXmlTextReader, "PifBinToHexData");

            if ("PifBinToHexData" == oXmlTextReader.Name)
            {
                // In this layout the PifBinToHexData element holds a byte offset into the .Data
                // file rather than hex text.
                nBinHexPosition = Int64.Parse(oXmlTextReader.ReadElementString());
            }

            Byte[] Buffer = null;
            int nReadBytes = nLength;

            if (nLength > MAX_READBINHEX_BYTES)
            {
                nReadBytes = MAX_READBINHEX_BYTES; // 600000
            }

            FileInfo oPifData = new FileInfo(GetPifFilePath(sPifFileName));
            FileStream NewPifStream = oPifData.Create();

            FileStream OldPifStream = new FileStream(gFileName, FileMode.Open, FileAccess.Read);

            BinaryReader BinDataFile = new BinaryReader(OldPifStream);

            // Trace: 1,000,000 bytes at offset 5,000 copies 600,000 bytes from 5,000, then 400,000
            // from 605,000, and stops. A length of zero writes an empty file after one pass.
            do
            {
                if (nLength < MAX_READBINHEX_BYTES)
                {
                    nReadBytes = nLength;
                    Buffer = new byte[nReadBytes];
                }
                else
                {
                    Buffer = new byte[MAX_READBINHEX_BYTES];
                }

                // Each pass seeks to the running offset, so the blocks are read back to back.
                BinDataFile.BaseStream.Seek(nBinHexPosition, SeekOrigin.Begin);
                BinDataFile.Read(Buffer, 0, nReadBytes);

                BinaryWriter NewBinFile = new BinaryWriter(NewPifStream);
                NewBinFile.Write(Buffer);

                nLength = nLength - nReadBytes;
                nBinHexPosition += nReadBytes;
            }
            while (nLength > 0);

            //close StreamWriter
            NewPifStream.Close();

            // Close BinaryReader.  This will also close 
            // the input file 
            OldPifStream.Close();

            // RBSR-27212: adding logic to for DAT files import to work
            RAMV.DatFileIntegration.DatFileOperations OdatFileOperations = new RAMV.DatFileIntegration.DatFileOperations();
            OdatFileOperations.AddDATFileInDatabase(sGUID, oPifData.FullName);
        }

        /// <summary>
        /// Builds the data file path under the system-drive folder and throws InvalidDataException
        /// when the full path falls outside it, for example a name containing ..\ segments. The
        /// prefix comparison ignores case.
        /// </summary>
        private string GetPifFilePath(string sPifFileName)
        {
            string sBaseFolder = RAMV.GlobalSettings.CGlobalSettings.GetFolderValue(RAMV.GlobalSettings.FolderType.SYSTEM_DRIVE) + @"\";
            string sPifPath = sBaseFolder + sPifFileName;
            if (!Path.GetFullPath(sPifPath).StartsWith(Path.GetFullPath(sBaseFolder), StringComparison.OrdinalIgnoreCase))
                throw new InvalidDataException("Invalid panel data file name: " + sPifFileName);
            return sPifPath;
        }

        /// <summary>
        /// Works like ReadCloudString but stops on the end tag of CellularSettings or Panel.
        /// </summary>
        private bool ReadCellularString(XmlTextReader oXmlTextReader, string sStringName)
        {
            do
            {
                if (sStringName == oXmlTextReader.Name)
                    return true;
            }
            while (oXmlTextReader.Read() && !(oXmlTextReader.NodeType == XmlNodeType.EndElement &&
                                             (oXmlTextReader.Name == "CellularSettings" || oXmlTextReader.Name == "Panel")));
            return false;
        }

        /// <summary>
        /// Leaves the reader where it is if it is already on the name; otherwise reads until a node
        /// with that name, start or end tag alike, or end of file. Callers compare Name afterwards
        /// to see whether it was found.
        /// </summary>
        private void ReadTillString(XmlTextReader oXmlTextReader, string sStringName)
        {
            while (!(sStringName == oXmlTextReader.Name))
            {
                if (!oXmlTextReader.Read())
                    break;
                if (oXmlTextReader.EOF)
                    break;
            }
        }

        /// <summary>
        /// Stops on the first node named either value, checking the current node first; at end of
        /// file Read fails and the loop ends.
        /// </summary>
        private void ReadTillString(XmlTextReader oXmlTextReader, string sStringName1, string sStringName2)
        {
            do
            {
                if (sStringName1 == oXmlTextReader.Name)
                    break;
                if (sStringName2 == oXmlTextReader.Name)
                    break;
            }
            while (oXmlTextReader.Read());
        }

        /// <summary>
        /// Creates the account row for one panel record. A new file number is taken from the
        /// Lottery counter and a new GUID generated; the old account ID is mapped to that GUID, and
        /// the data file name and GUID return through the ref parameters.
        /// </summary>
        private void FillAccountData(String[] sPanelData, ref String s_PanelGUID, ref String sPifFileName)
        {
            string sPnlAcntOldId;

            DataRow dRow = (CDatabaseManager.GetInstance().GetDataTable(TableType.Lottery)).Rows[0];

            CLottery oLotteryData;
            oLotteryData = CLottery.Create();
            oLotteryData.LoadData(dRow);

            int nFileId = oLotteryData.FileID + 1;
            s_PanelGUID = CUtility.GetGUID();
            oLotteryData.FileID = nFileId;

            CDatabaseManager.GetInstance().SetRecord(DataType.Lottery, oLotteryData);

            sPnlAcntOldId = sPanelData[30];
            // Hashtable.Add throws ArgumentException if this old ID is already mapped.
            m_oPnlAccountChanges.Add(sPnlAcntOldId, s_PanelGUID);

            // Panel type 48 keeps its data in a file named after the panel with .xml; other types
            // use the file number zero-padded to eight digits, e.g. 42 gives 00000042.dat.
            if (Int16.Parse(sPanelData[1]) == 48)
            {
                sPifFileName = sPanelData[2] + ".xml";
            }
            else
            {
                sPifFileName = string.Format("{0,0:00000000}", nFileId) + ".dat";
            }

            CAccountData oAccountData;
            oAccountData = CAccountData.Create();

            oAccountData.GUID = s_PanelGUID;

            oAccountData.PanelType = Int16.Parse(sPanelData[1]);
            oAccountData.Name = sPanelData[2];
            oAccountData.Description = sPanelData[3];
            oAccountData.Address = sPanelData[5];
            oAccountData.Contact = sPanelData[9];
            oAccountData.CreateDate = GetDateInPCFormat(sPanelData[10]);
            oAccountData.LastModified = GetDateInPCFormat(sPanelData[11]);
            oAccountData.VoicePhone = sPanelData[14];
            oAccountData.DataPhone = sPanelData[15];
            oAccountData.PifDataFile = sPifFileName;
            oAccountData.Locked = -1;

            // For these panel types field 21 is three comma-separated values whose third is capped
            // at 15, e.g. 1,2,20 becomes 1,2,15, and the firmware text is normalised by
            // FormatFirmwareVersion. A value with fewer than three parts throws.
            if (oAccountData.PanelType == 69
                || oAccountData.PanelType == 70
                || oAccountData.PanelType == 71
                || oAccountData.PanelType == 72
                || oAccountData.PanelType == 73
                || oAccountData.PanelType == 74
                || oAccountData.PanelType == 75
                || oAccountData.PanelType == 77
                || oAccountData.PanelType == 78
                || oAccountData.PanelType == 82
                || oAccountData.PanelType == 83)
            {
                string[] sValues = sPanelData[21].ToString().Split(',');
                if (int.Parse(sValues[2]) > 15)
                {
                    sValues[2] = "15";
                }

                oAccountData.TempPassCode = sValues[0] + "," + sValues[1] + "," + sValues[2];
                oAccountData.RomRevision = FormatFirmwareVersion(sPanelData[17]);
            }
            else
            {
                oAccountData.RomRevision = sPanelData[17];
                oAccountData.TempPassCode = sPanelData[21];
            }

            oAccountData.Category = sPanelData[22];
            oAccountData.AccountID = sPanelData[23];
            oAccountData.TwoFishKey = sPanelData[26];
            // Fields 22, 23, 26 and 27: category, account ID, key text and encryption type, the
            // last of which must parse as an integer.
            oAccountData.EncryptionType = Int32.Parse(sPanelData[27]);

            // Field 28. Values 5 and 6 are kept only when the registry reports pairing; otherwise
            // 2 is stored.
            short nUnattendedStatsu = Int16.Parse(sPanelData[28]);

            if (nUnattendedStatsu == 5 || nUnattendedStatsu == 6)
            {
                string sValues = "2";
                oAccountData.UnattendedStatus = GetOSTPairedStatus() ? nUnattendedStatsu : Int16.Parse(sValues);
            }
            else
                oAccountData.UnattendedStatus = nUnattendedStatsu;

            // Types 77 to 82 support remote users from firmware 3.2 on, and an unparsable revision
            // leaves it false. Example: 3.02.001 parses as 3.2.1 and qualifies, while 3.01.010
            // does not.
            if (oAccountData.PanelType >= 77 && oAccountData.PanelType <= 82)
            {
                bool isUserSupport = false;
                Version firmWareVer;
                Version.TryParse(oAccountData.RomRevision, out firmWareVer);
                if (firmWareVer != null)
                {
                    if (firmWareVer.Major > 3 || (firmWareVer.Major == 3 && firmWareVer.Minor >= 2))
                        isUserSupport = true;
                }

                oAccountData.IsRemoteUserSupport = isUserSupport;
            }

            // An empty zone offset leaves the property at its default.
            String sZoneOffset = sPanelData[29];
            if (sZoneOffset != "")
                oAccountData.ZoneOffset = Int16.Parse(sZoneOffset);

            // by default set to NO Enterprise
            oAccountData.EntID = 0;
            // Fields 13, 25 and 24 hold last communication, last send and last receive in the
            // export date pattern; fields 31 and 32 must be integers.
            oAccountData.LastCommunication = GetDateInPCFormat(sPanelData[13]);
            oAccountData.LastSend = GetDateInPCFormat(sPanelData[25]);
            oAccountData.LastRecieve = GetDateInPCFormat(sPanelData[24]);
            oAccountData.EncryptionKey = int.Parse(sPanelData[31]);
            oAccountData.Datalock = int.Parse(sPanelData[32]);

            // Worklist and sync fields 34 to 41 are optional: they are set in the order shown, and
            // the first failure skips the rest, e.g. a bad priority in field 39 leaves 40, 41 and
            // 34 unset.
            try
            {
                oAccountData.WorkListGUID = sPanelData[35];
                oAccountData.TimeWindowAssignment = sPanelData[37];
                oAccountData.WorkListProcessDate = GetDateInPCFormat(sPanelData[38]);

                String sPriority = sPanelData[39];
                if (sPriority != "")
                    oAccountData.WorkListPriority = Int32.Parse(sPriority);

                String sSyncOption = sPanelData[40];
                if (sSyncOption != "")
                    oAccountData.PanelSyncOption = Int32.Parse(sSyncOption);

                String sWorkListStatus = sPanelData[41];
                if (sWorkListStatus != "")
                    oAccountData.WorkListStatus = Int32.Parse(sWorkListStatus);
                //RBHH To get panel connection type for DSF type of transportation
                String strConnectType = sPanelData[34];
                if (strConnectType != "")
                    oAccountData.ConnectionType = Int32.Parse(strConnectType);

            }
            catch
            {
                //error reading the fields
            }
            // The account row is inserted even when some optional fields failed above.
            CDatabaseManager.GetInstance().InsertRecord(DataType.Account, oAccountData);
            // Add to the updated table if the worklist guid is not null.
            try
            {
                // Links the account to its worklist. When CheckDuplicateRecord returns false, the
                // matching RestoreWorkList record is deleted before the link is inserted.
                if ((oAccountData.WorkListGUID != "") && (oAccountData.WorkListGUID != null))
                {
                    if (CDatabaseManager.GetInstance().CheckDuplicateRecord(TableType.WorkList, oAccountData.WorkListGUID))
                    {
                        CDatabaseManager.GetInstance().InsertRecord(DataType.AccountWorkList, oAccountData);
                    }
                    else
                    {
                        ArrayList arlst = new ArrayList();
                        arlst.Add(oAccountData.WorkListGUID);
                        CDatabaseManager.GetInstance().DeleteRecord(DataType.RestoreWorkList, arlst);
                        CDatabaseManager.GetInstance().InsertRecord(DataType.AccountWorkList, oAccountData);
                    }
                }
            }
            catch
            {
                // the wl guid is null do not add to the updated table.
            }
        }

        /// <summary>
        /// Reads the IsOSTPaired value from the product's Setup key under HKEY_LOCAL_MACHINE; a
        /// missing key gives false. The key is opened for writing.
        /// </summary>
        private bool GetOSTPairedStatus()
        {
            bool osType = false;
            Microsoft.Win32.RegistryKey productConfigKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Ixdalin\RPS\Setup", true);
            if (productConfigKey != null)
            {
                osType = System.Convert.ToBoolean(productConfigKey.GetValue("IsOSTPaired", false));
            }
            return osType;
        }

        ///        <summary>
        /// Writes panel notes to database
        ///        </summary>
        ///        <param name="sPanelNotesData">Panel data to be written into database</param>
        ///        <param name="sPanelId">Panel associated with notes</param>
        ///        <returns></returns>
        /// <remarks>Not inserted if system notes data is empty and not null</remarks>
        private void WritePanelNotes(String[] sPanelNotesData, String sPanelId)
        {
            // A record with no note type is skipped; otherwise the type must be numeric.
            if (sPanelNotesData[0] == "")
                return;

            CSystemNotesData oSystemData;
            oSystemData = CSystemNotesData.Create();

            oSystemData.PanelGUID = sPanelId;
            oSystemData.NoteTypeID = Int32.Parse(sPanelNotesData[0]);
            oSystemData.NoteHeader = sPanelNotesData[1];
            oSystemData.Memo = sPanelNotesData[2];

            CDatabaseManager.GetInstance().InsertRecord(DataType.SystemNotes, oSystemData);
        }

        /// <summary>
        /// Handles Account Notes to be written to Database.
        /// </summary>
        /// <param name="sPnlAcctsData"></param>
        /// <param name="sPanelId"></param>
        /// <param name="s_PanelType"></param>
        private void WriteAccountNotes(String[] sPnlAcctsData, String sPanelId, String s_PanelType)
        {
            // Skipped when both fields are empty. For panel type 53 an account ID shorter than ten
            // characters gets six leading zeros, e.g. 1234 becomes 0000001234; the area number
            // must parse as an integer.
            if ((sPnlAcctsData[0] == "") && (sPnlAcctsData[1] == ""))
                return;

            CPnlAcctsData oPnlAcctsData;
            oPnlAcctsData = CPnlAcctsData.Create();

            oPnlAcctsData.PanelGUID = sPanelId;
            // to pad the leading zeroes accordingly.
            if ((System.Convert.ToInt32(s_PanelType) == 53 && sPnlAcctsData[0].Length < 10))
            {
                oPnlAcctsData.AccountID = "000000" + sPnlAcctsData[0];
            }
            else
            {
                oPnlAcctsData.AccountID = sPnlAcctsData[0];
            }

            oPnlAcctsData.AreaNumber = Int32.Parse(sPnlAcctsData[1]);

            CDatabaseManager.GetInstance().InsertRecord(DataType.PnlActs, oPnlAcctsData);
        }

        /// <summary>
        /// Restores operators. Each record has 19 fixed fields followed by fields present only in
        /// newer exports; a missing one gets a default, so the list always holds 24 values. An
        /// operator that already exists is deleted and inserted again. Errors are shown in a
        /// message box and end only this section.
        /// </summary>
        private void RestoreOperatorData(XmlTextReader oXmlTextReader)
        {
            try
            {
                string sTemp;

                int nRestoredOperatorsProgressValue = 0;
                String sRestoreMsg;
                ReadTillString(oXmlTextReader, "OperatorData");

                // Each pass handles one OperatorData element; the loop ends when ReadLines leaves
                // the reader on any other node.
                while (oXmlTextReader.Name == "OperatorData")
                {
                    ArrayList oArrayOperatorList = new ArrayList();

                    oXmlTextReader.Read();


                    // 19  fields //Deleted = 0,
                    for (int l = 0; l < 19; l++)
                    {
                        oArrayOperatorList.Add(ReadNextElement(oXmlTextReader));
                    }

                    // The version text is parsed per record; each gate below reads one more
                    // element only if the export is at least that version, e.g. 6.8.0 reads the
                    // supervisor, hardware-menu and data-lock values but not the last two.
                    Version expVersion = new Version(sExpVersion);
                    string sSupervisor = "1";
                    if (null != expVersion)
                    {
                        if (expVersion.Major > 6 || (expVersion.Major == 6 && expVersion.Minor > 3 || (expVersion.Major == 6 && expVersion.Minor == 3 && expVersion.Build >= 11)))
                            sSupervisor = ReadNextElement(oXmlTextReader);
                    }
                    // Values added from here land at indices 19 to 23, which
                    // FillOperatorDataObject reads as DefaultViewer, HideIntroPagesInAssistant,
                    // EnableCloudRefresh, ForceChangeAtNextLogin and PasswordModifyDate.
                    oArrayOperatorList.Add(sSupervisor);

                    string showHardwareMenu = "false";
                    if (null != expVersion)
                    {
                        if (expVersion.Major > 6 || (expVersion.Major == 6 && expVersion.Minor > 4 || (expVersion.Major == 6 && expVersion.Minor == 4 && expVersion.Build >= 0)))
                            showHardwareMenu = ReadNextElement(oXmlTextReader);
                    }
                    oArrayOperatorList.Add(showHardwareMenu);

                    string showDataLock = "True";
                    if (null != expVersion)
                    {
                        if (expVersion.Major > 6 || (expVersion.Major == 6 && expVersion.Minor > 8 || (expVersion.Major == 6 && expVersion.Minor == 8 && expVersion.Build >= 0)))
                            showDataLock = ReadNextElement(oXmlTextReader);
                    }
                    oArrayOperatorList.Add(showDataLock);

                    string IsVerificationNeeded = "False";
                    if (null != expVersion)
                    {
                        if (expVersion.Major > 6 || (expVersion.Major == 6 && expVersion.Minor > 14 || (expVersion.Major == 6 && expVersion.Minor == 14 && expVersion.Build >= 61)))
                            IsVerificationNeeded = ReadNextElement(oXmlTextReader);
                    }
                    oArrayOperatorList.Add(IsVerificationNeeded);

                    //newly added passwordmodifydate 03Jun2014
                    DateTime newPasswordDate = new DateTime(1900, 1, 1, 0, 0, 0);
                    // Default used when the export lacks the field: the fixed early date above,
                    // formatted in invariant culture.
                    string passwordModifyDate = newPasswordDate.ToString(@"dd/MM/yyyy HH:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
                    if (null != expVersion)
                    {
                        if (expVersion.Major > 6 || (expVersion.Major == 6 && expVersion.Minor > 14 || (expVersion.Major == 6 && expVersion.Minor == 14 && expVersion.Build >= 61)))
                            passwordModifyDate = ReadNextElement(oXmlTextReader);
                    }

                    oArrayOperatorList.Add(passwordModifyDate);

                    // handling case of conflicting operator passwords
                    if (((String)oArrayOperatorList[0]) != "")
                    {
                        // The fixed GUID below is restored but not counted in the progress or
                        // activity totals.
                        if (((String)oArrayOperatorList[0]) != "{96A61CB2-0DE8-11D7-8D73-00400533224E}")
                        {
                            // for calculating the no. of imported operator string
                            nRestoredOperatorsProgressValue += 1;
                        }

                        COperatorData oOperatorData = COperatorData.Create();
                        FillOperatorDataObject(oArrayOperatorList, oOperatorData);
                        // CheckDuplicateRecord true means no such operator, so it is inserted;
                        // otherwise the stored one is deleted first.
                        if (CDatabaseManager.GetInstance().CheckDuplicateRecord(TableType.RestoreOperatorData, oOperatorData))
                        {
                            CDatabaseManager.GetInstance().InsertRecord(DataType.Operator, oOperatorData);
                        }
                        else
                        {
                            CDatabaseManager.GetInstance().DeleteRecord(DataType.RestoreOperatorData, oArrayOperatorList);
                            CDatabaseManager.GetInstance().InsertRecord(DataType.Operator, oOperatorData);
                        }
                    }

                    ReadLines(oXmlTextReader, 3);
                    sTemp = "Restoring Operator(s) data " + nRestoredOperatorsProgressValue.ToString() + " of " + iTotalOperatorsCount.ToString();
                    // Progress is restored × 100 / total, e.g. 3 restored of 12 gives 25; a total
                    // of zero shows 100.
                    if (iTotalOperatorsCount != 0)
                    {
                        ProgressValue = nRestoredOperatorsProgressValue * 100 / iTotalOperatorsCount;
                    }
                    else
                    {
                        ProgressValue = 100;
                    }
                    m_oBackgroundWorker.ReportProgress(ProgressValue, sTemp);
                }

                sTemp = "Restored Operator(s) data";

                m_oBackgroundWorker.ReportProgress(100, sTemp);

                // The activity text records the restored count for the logged-in user; without a
                // user nothing is recorded. The other sections follow the same pattern.
                sRestoreMsg = m_oResourceManger.GetResourceString("R5M_IMPORT_XML_3", " No.of Operators  restored: ") + " " + nRestoredOperatorsProgressValue.ToString();
                if (!String.IsNullOrEmpty(LoggedUser))
                {
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DATABASERESTORED, LoggedUser, sRestoreMsg);
                }
            }
            catch (Exception ExceptionMessage)
            {
                // The error is shown and the method returns normally, so DoWork continues with the
                // next section from the reader's current position.
                MessageBox.Show(ExceptionMessage.Message);
            }
        }

        /// <summary>
        /// Restores data locks of four fields: ID, type, value and name. Every record with an ID
        /// replaces any stored record for it by delete then insert, and the data-lock settings are
        /// reloaded afterwards.
        /// </summary>
        private void RestoreDataLockData(XmlTextReader oXmlTextReader)
        {
            try
            {
                // Read and give to Database to Restore
                string sTemp;
                int nRestoredDataLocksProgressValue = 0;
                String sRestoreMsg;
                ReadTillString(oXmlTextReader, "DataLockData");
                while (oXmlTextReader.Name == "DataLockData")
                {
                    //4 Descri and History ID
                    ArrayList oArrayDataLockList = new ArrayList();
                    oXmlTextReader.Read();
                    for (int l = 0; l < 4; l++)
                    {
                        oArrayDataLockList.Add(ReadNextElement(oXmlTextReader));
                    }

                    CDatalock oDataLock = CDatalock.Create();
                    FillDataLockObject(oArrayDataLockList, oDataLock);
                    if (((string)oArrayDataLockList[0]) != "")
                    {
                        // just delete the existing records in the databse which is having the same GUID.
                        CDatabaseManager.GetInstance().DeleteRecord(DataType.Datalock, oArrayDataLockList);
                        CDatabaseManager.GetInstance().InsertRecord(DataType.Datalock, oDataLock);
                        // for calculating the no. of imported DataLock string
                        nRestoredDataLocksProgressValue += 1;
                    }


                    //3 Fields  //Deleted = 0,
                    ReadLines(oXmlTextReader, 3);
                    sTemp = "Restoring DataLock(s) data " + nRestoredDataLocksProgressValue.ToString() + " of " + iTotalDataLocksCount.ToString();
                    if (iTotalDataLocksCount != 0)
                    {
                        ProgressValue = nRestoredDataLocksProgressValue * 100 / iTotalDataLocksCount;
                    }
                    else
                    {
                        ProgressValue = 100;
                    }
                    m_oBackgroundWorker.ReportProgress(ProgressValue, sTemp);
                }

                sTemp = "Restored DataLock(s) data";

                m_oBackgroundWorker.ReportProgress(100, sTemp);

                CDatalockSettings.ReloadData();
                sRestoreMsg = m_oResourceManger.GetResourceString("R5M_IMPORT_XML_4", " No.of DataLock records restored:") + " " + nRestoredDataLocksProgressValue.ToString();
                if (!String.IsNullOrEmpty(LoggedUser))
                {
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DATABASERESTORED, LoggedUser, sRestoreMsg);
                }
            }
            catch (Exception ExceptionMessage)
            {
                MessageBox.Show(ExceptionMessage.Message);
            }
        }

        /// <summary>
        /// Restores security entries of three fields: ID, name and minimum level. IDs 36 and 40
        /// take their names from resources instead of the export; each entry is deleted and
        /// inserted again, and the security settings are reloaded at the end.
        /// </summary>
        private void RestoreSecurityData(XmlTextReader oXmlTextReader)
        {
            try
            {
                // Read and give to Database to Restore
                ReadTillString(oXmlTextReader, "SecurityData");

                string sTemp;
                int nRestoredSecuritiesProgressValue = 0;
                String sRestoreMsg;

                while (oXmlTextReader.Name == "SecurityData")
                {
                    //3 Fields  
                    ArrayList oArraySecurityList = new ArrayList();
                    oXmlTextReader.Read();
                    for (int l = 0; l < 3; l++)
                    {
                        oArraySecurityList.Add(ReadNextElement(oXmlTextReader));
                    }
                    CSecurity oSecurity = CSecurity.Create();
                    if (((string)oArraySecurityList[0]) == "36") //RBMSG-847 because the Development Word is replaced with Diagnostics on Diagnostics page.
                        oArraySecurityList[1] = m_oResourceManger.GetResourceString("Diagnostics: Basic", "Diagnostics: Basic");
                    if (((string)oArraySecurityList[0]) == "40")
                        oArraySecurityList[1] = m_oResourceManger.GetResourceString("Remote Access Profile Builder", "Remote Access Profile Builder, Manage Ixdalin Security Manager Users");

                    FillSecurityObject(oArraySecurityList, oSecurity);
                    if (((string)oArraySecurityList[0]) != "")
                    {
                        CDatabaseManager.GetInstance().DeleteRecord(DataType.Security, oArraySecurityList);
                        CDatabaseManager.GetInstance().InsertRecord(DataType.Security, oSecurity);

                        // for calculating the no. of imported Security string
                        nRestoredSecuritiesProgressValue += 1;
                    }


                    //3 Fields  
                    ReadLines(oXmlTextReader, 3);
                    sTemp = "Restoring Security(ies) data " + nRestoredSecuritiesProgressValue.ToString() + " of " + iTotalSecurityCount.ToString();
                    if (iTotalSecurityCount != 0)
                    {
                        ProgressValue = nRestoredSecuritiesProgressValue * 100 / iTotalSecurityCount;
                    }
                    else
                    {
                        ProgressValue = 100;
                    }
                    m_oBackgroundWorker.ReportProgress(ProgressValue, sTemp);
                }

                sTemp = "Restored Security(ies) data";

                m_oBackgroundWorker.ReportProgress(100, sTemp);

                CSecuritySettings.ReloadData();
                sRestoreMsg = m_oResourceManger.GetResourceString("R5M_IMPORT_XML_8", " No.of Security records restored:") + " " + nRestoredSecuritiesProgressValue.ToString();
                if (!String.IsNullOrEmpty(LoggedUser))
                {
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DATABASERESTORED, LoggedUser, sRestoreMsg);
                }
            }
            catch (Exception ExceptionMessage)
            {
                MessageBox.Show(ExceptionMessage.Message);
            }
        }

        /// <summary>
        /// Restores activity records of ten fields, field 1 unused; an activity that already exists
        /// is deleted and inserted again.
        /// </summary>
        private void RestoreActivityData(XmlTextReader oXmlTextReader)
        {
            try
            {

                string sTemp;
                int nRestoredActivitiesProgressValue = 0;
                String sRestoreMsg;

                ReadTillString(oXmlTextReader, "ActivityData");

                while (oXmlTextReader.Name == "ActivityData")
                {
                    //10 Fields
                    ArrayList oArrayActivityList = new ArrayList();
                    oXmlTextReader.Read();
                    for (int l = 0; l < UMMChangeLogFields; l++)
                    {
                        oArrayActivityList.Add(ReadNextElement(oXmlTextReader));
                    }
                    if (((string)oArrayActivityList[0]) != "")
                    {
                        // for calculating the no. of imported Activity string
                        nRestoredActivitiesProgressValue += 1;
                        CActivityData oActivityData = CActivityData.Create();
                        FillActivityDataObject(oArrayActivityList, oActivityData);
                        if (CDatabaseManager.GetInstance().CheckDuplicateRecord(TableType.Activity, (string)oArrayActivityList[0]))
                        {
                            CDatabaseManager.GetInstance().InsertRecord(DataType.Activity, oActivityData);
                        }
                        else
                        {
                            CDatabaseManager.GetInstance().DeleteRecord(DataType.RestoreActivityData, oArrayActivityList);
                            CDatabaseManager.GetInstance().InsertRecord(DataType.Activity, oActivityData);
                        }
                    }

                    //3 Fields  
                    ReadLines(oXmlTextReader, 3);
                    sTemp = "Restoring Activity(ies) data " + nRestoredActivitiesProgressValue.ToString() + " of " + iTotalActivitiesCount.ToString();
                    if (iTotalActivitiesCount != 0)
                    {
                        ProgressValue = nRestoredActivitiesProgressValue * 100 / iTotalActivitiesCount;
                    }
                    else
                    {
                        ProgressValue = 100;
                    }
                    m_oBackgroundWorker.ReportProgress(ProgressValue, sTemp);
                }

                sTemp = "Restored Activity(ies) data";

                m_oBackgroundWorker.ReportProgress(100, sTemp);

                sRestoreMsg = m_oResourceManger.GetResourceString("R5M_IMPORT_XML_5", " No.of Activity records restored: ") + " " + nRestoredActivitiesProgressValue.ToString();
                if (!String.IsNullOrEmpty(LoggedUser))
                {
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DATABASERESTORED, LoggedUser, sRestoreMsg);
                }
            }
            catch (Exception ExceptionMessage)
            {
                MessageBox.Show(ExceptionMessage.Message);
            }
        }

        /// <summary>
        /// Restores history events of thirteen fields. FillHistoryDataObject points each event at
        /// the new GUID of its account when that account was written in this run, so this section
        /// depends on the panel pass having filled m_oPnlAccountChanges.
        /// </summary>
        private void RestoreHistoryData(XmlTextReader oXmlTextReader)
        {
            try
            {
                string sTemp;
                int nRestoredHistoriesProgressValue = 0;
                String sRestoreMsg;

                ReadTillString(oXmlTextReader, "HistoryData");

                while (oXmlTextReader.Name == "HistoryData")
                {
                    ArrayList oArrayHistoryList = new ArrayList();
                    oXmlTextReader.Read();
                    //13 Fields
                    for (int l = 0; l < 13; l++)
                    {
                        oArrayHistoryList.Add(ReadNextElement(oXmlTextReader));
                    }

                    if (((string)oArrayHistoryList[0]) != "")
                    {
                        // for calculating the no. of imported History string
                        nRestoredHistoriesProgressValue += 1;
                        CHistoryData oHistoryData = CHistoryData.Create();
                        FillHistoryDataObject(oArrayHistoryList, oHistoryData);
                        if (CDatabaseManager.GetInstance().CheckDuplicateRecord(TableType.History, (string)oArrayHistoryList[0]))
                        {
                            CDatabaseManager.GetInstance().InsertRecord(DataType.History, oHistoryData);
                        }
                        else
                        {
                            // fix to the issue for removal of records.
                            CDatabaseManager.GetInstance().DeleteRecord(DataType.RestoreHistoryData, oArrayHistoryList);
                            CDatabaseManager.GetInstance().InsertRecord(DataType.History, oHistoryData);
                        }
                    }

                    //3 Fields 
                    ReadLines(oXmlTextReader, 3);
                    sTemp = "Restoring History event(s) " + nRestoredHistoriesProgressValue.ToString() + " of " + iTotalHistoryCount.ToString();
                    if (iTotalHistoryCount != 0)
                    {
                        ProgressValue = nRestoredHistoriesProgressValue * 100 / iTotalHistoryCount;
                    }
                    else
                    {
                        ProgressValue = 100;
                    }
                    m_oBackgroundWorker.ReportProgress(ProgressValue, sTemp);
                }

                sTemp = "Restored History event(s)";
                m_oBackgroundWorker.ReportProgress(100, sTemp);
                sRestoreMsg = m_oResourceManger.GetResourceString("R5M_IMPORT_XML_6", "No.of History records restored: ") + " " + nRestoredHistoriesProgressValue.ToString();
                if (!String.IsNullOrEmpty(LoggedUser))
                {
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DATABASERESTORED, LoggedUser, sRestoreMsg);
                }
            }
            catch (Exception ExceptionMessage)
            {
                MessageBox.Show(ExceptionMessage.Message);
            }
        }

        /// <summary>
        /// Restores time windows of nine fields, replacing any stored window that
        /// CheckDuplicateRecord reports as existing.
        /// </summary>
        private void RestoreTimeWindowData(XmlTextReader oXmlTextReader)
        {
            String sTemp = "Restoring Time Window Data" ;
            try
            {

                ReadTillString(oXmlTextReader, "TimeWindowData");

                int nRestoredTimeWindowProgressValue = 0;
                String sRestoreMsg;

                while (oXmlTextReader.Name == "TimeWindowData")
                {
                    ArrayList oArraySecurityList = new ArrayList();
                    oXmlTextReader.Read();
                    //8+1 Fields
                    for (int l = 0; l < 9; l++)
                    {
                        oArraySecurityList.Add(ReadNextElement(oXmlTextReader));
                    }

                    if (((string)oArraySecurityList[0]) != "")
                    {
                        // for calculating the no. of imported Time Window string
                        nRestoredTimeWindowProgressValue += 1;
                        CTimeWindowData oTimeWindow = CTimeWindowData.Create();
                        FillTimeWindowDataObject(oArraySecurityList, oTimeWindow);
                        if (CDatabaseManager.GetInstance().CheckDuplicateRecord(TableType.RestoreTimeWindow, oTimeWindow))
                        {
                            CDatabaseManager.GetInstance().InsertRecord(DataType.TimeWindow, oTimeWindow);
                        }
                        else
                        {
                            CDatabaseManager.GetInstance().DeleteRecord(DataType.RestoreTimeWindowData, oArraySecurityList);
                            CDatabaseManager.GetInstance().InsertRecord(DataType.TimeWindow, oTimeWindow);
                        }

                        //3 Fields
                        ReadLines(oXmlTextReader, 3);
                        sTemp = "Restoring Time Window(s) " + nRestoredTimeWindowProgressValue.ToString() + " of " + iTotalTimeWindowsCount.ToString();
                        if (iTotalTimeWindowsCount != 0)
                        {
                            ProgressValue = nRestoredTimeWindowProgressValue * 100 / iTotalTimeWindowsCount;
                        }
                        else
                        {
                            ProgressValue = 100;
                        }
                        m_oBackgroundWorker.ReportProgress(ProgressValue, sTemp);
                    }
                }

                sTemp = "Restored Time Window(s)";
                m_oBackgroundWorker.ReportProgress(100, sTemp);
                sRestoreMsg = m_oResourceManger.GetResourceString("R5M_IMPORT_XML_7", "No.of Time Window records restored: ") + " " + nRestoredTimeWindowProgressValue.ToString();
                if (!String.IsNullOrEmpty(LoggedUser))
                {
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DATABASERESTORED, LoggedUser, sRestoreMsg);
                }
            }
            catch (Exception ExceptionMessage)
            {
                MessageBox.Show(ExceptionMessage.Message);
            }

        }

        /// <summary>
        /// Restores web proxy entries, reached right after the encryption section. It looks one
        /// node ahead; if that is not WebProxy the section is absent and nothing is read. All five
        /// fields are decrypted, and an entry whose ID stays -1 is not saved.
        /// </summary>
        private void RestoreWebProxyData(XmlTextReader oXmlTextReader)
        {
            try
            {
                // Read and give to Database to Restore
                string sTemp;
                int nRestoredWebProxyProgressValue = 0;
                String sRestoreMsg;

                ReadLines(oXmlTextReader, 1);
                if (oXmlTextReader.Name != "WebProxy")
                {
                    //No web proxy tag found, so returning
                    return;
                }
                ReadTillString(oXmlTextReader, "WebProxy");
                while (oXmlTextReader.Name == "WebProxy")
                {
                    ArrayList oArrayDataLockList = new ArrayList();
                    oXmlTextReader.Read();
                    for (int l = 0; l < 5; l++)
                    {
                        oArrayDataLockList.Add(m_oEncrypt.DecryptString(ReadNextElement(oXmlTextReader)));
                    }

                    if (((string)oArrayDataLockList[0]) != "")
                    {
                        // for calculating the no. of imported Web Proxy string
                        nRestoredWebProxyProgressValue += 1;
                        CProxyData ProxyData = CProxyData.Create();
                        FillProxyData(oArrayDataLockList, ProxyData);
                        if (ProxyData.ID != -1)
                        {
                            if (CDatabaseManager.GetInstance().CheckDuplicateRecord(TableType.Proxy, (string)oArrayDataLockList[0]))
                            {
                                CDatabaseManager.GetInstance().SetRecord(DataType.Proxy, ProxyData);
                            }
                            else
                            {
                                CDatabaseManager.GetInstance().SetRecord(DataType.Proxy, ProxyData);
                            }
                        }
                    }

                    //5 Fields  
                    ReadLines(oXmlTextReader, 3);
                }

                sTemp = "Restored Proxy data";
                m_oBackgroundWorker.ReportProgress(100, sTemp);

                sRestoreMsg = m_oResourceManger.GetResourceString("R5M_IMPORT_XML_9", " No.of Web Proxy records restored: ") + " " + nRestoredWebProxyProgressValue.ToString();
                if (!String.IsNullOrEmpty(LoggedUser))
                {
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DATABASERESTORED, LoggedUser, sRestoreMsg);
                }
            }
            catch (Exception ExceptionMessage)
            {
                MessageBox.Show(ExceptionMessage.Message);
            }
        }

        /// <summary>
        /// Checks the current node only; returning without reading leaves the reader in place for
        /// the next section's own check. Each record's five fields are decrypted and saved with
        /// SetRecord.
        /// </summary>
        private void RestoreOperatorProxyCredentials(XmlTextReader oXmlTextReader)
        {
            try
            {
                // Read and give to Database to Restore
                string sTemp;
                int nRestoredOperatorProxyCredentialsProgressValue = 0;
                String sRestoreMsg;

                if (oXmlTextReader.Name != "OperatorProxyCredentials")
                {
                    //No operator proxy credentials tag found, so returning
                    return;
                }
                ReadTillString(oXmlTextReader, "OperatorProxyCredentials");
                while (oXmlTextReader.Name == "OperatorProxyCredentials")
                {
                    ArrayList oOperatorProxyCredentialsList = new ArrayList();
                    oXmlTextReader.Read();
                    for (int l = 0; l < 5; l++)
                    {
                        oOperatorProxyCredentialsList.Add(m_oEncrypt.DecryptString(ReadNextElement(oXmlTextReader)));
                    }

                    if (((string)oOperatorProxyCredentialsList[0]) != "")
                    {
                        // for calculating the no. of imported Operator Proxy Credentials string
                        nRestoredOperatorProxyCredentialsProgressValue += 1;
                        COperatorProxyCredentialsData OperatorProxyCredentialsData = COperatorProxyCredentialsData.Create();
                        FillOperatorProxyCredentialsData(oOperatorProxyCredentialsList, OperatorProxyCredentialsData);
                        CDatabaseManager.GetInstance().SetRecord(DataType.ProxyCredentials, OperatorProxyCredentialsData);
                    }

                    //5 Fields  
                    ReadLines(oXmlTextReader, 3);
                }

                sTemp = "Restored Operator Proxy Credentials data";
                m_oBackgroundWorker.ReportProgress(100, sTemp);

                sRestoreMsg = m_oResourceManger.GetResourceString("R5M_IMPORT_XML_10", " No. of Operator Proxy Credentials restored: ") + " " + nRestoredOperatorProxyCredentialsProgressValue.ToString();
                if (!String.IsNullOrEmpty(LoggedUser))
                {
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DATABASERESTORED, LoggedUser, sRestoreMsg);
                }
            }
            catch (Exception ExceptionMessage)
            {
                MessageBox.Show(ExceptionMessage.Message);
            }
        }

        /// <summary>
        /// Same pattern for operator web-service credentials: operator GUID, user name, password,
        /// dealer ID and service type.
        /// </summary>
        private void RestoreOperatorWSCredentials(XmlTextReader oXmlTextReader)
        {
            try
            {
                // Read and give to Database to Restore
                string sTemp;
                int nRestoredOperatorWSCredentialsProgressValue = 0;
                String sRestoreMsg;

                if (oXmlTextReader.Name != "OperatorWSCredentials")
                {
                    //No operator web service credentials tag found, so returning
                    return;
                }
                ReadTillString(oXmlTextReader, "OperatorWSCredentials");
                while (oXmlTextReader.Name == "OperatorWSCredentials")
                {
                    ArrayList oOperatorWSCredentialsList = new ArrayList();
                    oXmlTextReader.Read();
                    for (int l = 0; l < 5; l++)
                    {
                        oOperatorWSCredentialsList.Add(m_oEncrypt.DecryptString(ReadNextElement(oXmlTextReader)));
                    }

                    if (((string)oOperatorWSCredentialsList[0]) != "")
                    {
                        // for calculating the no. of imported Web Services Credentials string
                        nRestoredOperatorWSCredentialsProgressValue += 1;
                        COperatorWSCredentialsData OperatorWSCredentialsData = COperatorWSCredentialsData.Create();
                        FillOperatorWSCredentialsData(oOperatorWSCredentialsList, OperatorWSCredentialsData);
                        CDatabaseManager.GetInstance().SetRecord(DataType.WSCredentials, OperatorWSCredentialsData);
                    }

                    //5 Fields  
                    ReadLines(oXmlTextReader, 3);
                }

                sTemp = "Restored Web Services Credential(s) data";
                m_oBackgroundWorker.ReportProgress(100, sTemp);

                sRestoreMsg = m_oResourceManger.GetResourceString("R5M_IMPORT_XML_11", " No. of Web Services Credential(s) records restored: ") + " " + nRestoredOperatorWSCredentialsProgressValue.ToString();
                if (!String.IsNullOrEmpty(LoggedUser))
                {
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DATABASERESTORED, LoggedUser, sRestoreMsg);
                }
            }
            catch (Exception ExceptionMessage)
            {
                MessageBox.Show(ExceptionMessage.Message);
            }
        }

        /// <summary>
        /// Same pattern for web-service URLs; a record whose parsed ID is -1 is not saved.
        /// </summary>
        private void RestoreWebServiceURLs(XmlTextReader oXmlTextReader)
        {
            try
            {
                // Read and give to Database to Restore
                string sTemp;
                int nRestoredWebServiceURLsProgressValue = 0;
                String sRestoreMsg;

                if (oXmlTextReader.Name != "WebServices")
                {
                    //No web services tag found, so returning
                    return;
                }
                ReadTillString(oXmlTextReader, "WebServices");
                while (oXmlTextReader.Name == "WebServices")
                {
                    ArrayList oWebServicesURLList = new ArrayList();
                    oXmlTextReader.Read();
                    for (int l = 0; l < 5; l++)
                    {
                        oWebServicesURLList.Add(m_oEncrypt.DecryptString(ReadNextElement(oXmlTextReader)));
                    }

                    if (((string)oWebServicesURLList[0]) != "")
                    {
                        // for calculating the no. of imported Web Services URL string
                        nRestoredWebServiceURLsProgressValue += 1;
                        CWebServicesData WebServicesURLData = CWebServicesData.Create();
                        FillWebServiceURLData(oWebServicesURLList, WebServicesURLData);
                        if (Int16.Parse(WebServicesURLData.ID.ToString()) != -1)
                        {
                            CDatabaseManager.GetInstance().SetRecord(DataType.Webservice, WebServicesURLData);
                        }
                    }

                    //5 Fields  
                    ReadLines(oXmlTextReader, 3);
                }

                sTemp = "Restored Web Services URLs data";
                m_oBackgroundWorker.ReportProgress(100, sTemp);

                sRestoreMsg = m_oResourceManger.GetResourceString("R5M_IMPORT_XML_12", " No. of Web Services URL records restored: ") + " " + nRestoredWebServiceURLsProgressValue.ToString();
                if (!String.IsNullOrEmpty(LoggedUser))
                {
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DATABASERESTORED, LoggedUser, sRestoreMsg);
                }
            }
            catch (Exception ExceptionMessage)
            {
                MessageBox.Show(ExceptionMessage.Message);
            }
        }

        private void RestoreVPNSettings(XmlTextReader oXmlTextReader)
        {
            // refreshing vpn table with vpn data coming from xml
            CVPNSettings oCVPNSettings = CVPNSettings.GetInstance();

            // Restores VPN settings. Records are collected first; when at least one exists, each
            // configuration in the current settings is deleted through VPNService, then each
            // restored entry is added to the settings object and created in the service.
            try
            {
                // Read and give to Database to Restore
                string sTemp;
                int nVPNSettingsProgressValue = 0;
                String sRestoreMsg;

                if (oXmlTextReader.Name != "VPNSettings")
                {
                    //No VPNSettings tag found, so returning
                    return;
                }
                ReadTillString(oXmlTextReader, "VPNSetting");
                List<CVPNData> vpnDataList = new List<CVPNData>();

                while (oXmlTextReader.Name == "VPNSetting")
                {
                    ArrayList oArrayVPNSettingsList = new ArrayList();
                    oXmlTextReader.Read();
                    //5 Fields
                    for (int l = 0; l < 5; l++)
                    {
                        oArrayVPNSettingsList.Add(m_oEncrypt.DecryptString(ReadNextElement(oXmlTextReader)));
                    }

                    if (((string)oArrayVPNSettingsList[0]) != "")
                    {
                        // for calculating the no. of imported VPN settings string
                        nVPNSettingsProgressValue += 1;
                        DataRow drVPNSettingsData = GetVPNSettings();

                        if (((string)oArrayVPNSettingsList[0]) != null)
                        {
                            CVPNData VPNSettingsData = CVPNData.Create();
                            VPNSettingsData.VPNID = oArrayVPNSettingsList[0].ToString();
                            VPNSettingsData.VPNConnectionName = oArrayVPNSettingsList[1].ToString();
                            VPNSettingsData.VPNServerName = oArrayVPNSettingsList[2].ToString();
                            VPNSettingsData.VPNUserName = oArrayVPNSettingsList[3].ToString();
                            VPNSettingsData.VPNPassword = oArrayVPNSettingsList[4].ToString();
                            vpnDataList.Add(VPNSettingsData);
                        }
                    }

                    //5 Fields  
                    ReadLines(oXmlTextReader, 5);
                    sTemp = "Restoring VPNSetting data " + nVPNSettingsProgressValue.ToString() + " of " + iTotalVPNSettingsCount.ToString();

                    if (iTotalVPNSettingsCount != 0)
                    {
                        ProgressValue = nVPNSettingsProgressValue * 100 / iTotalVPNSettingsCount;
                    }
                    else
                    {
                        ProgressValue = 100;
                    }
                    m_oBackgroundWorker.ReportProgress(ProgressValue, sTemp);

                }

                // Nothing is deleted when the file holds no usable VPN entry.
                if ((!vpnDataList.TrueForAll(x => x == null)) && vpnDataList.Count > 0)
                {
                    RPSCellular.VPNService vpnService = new RPSCellular.VPNService();
                    vpnService.ConfigPath = RAMV.GlobalSettings.CGlobalSettings.GetFolderValue(RAMV.GlobalSettings.FolderType.SYSTEM_ARGH) + @"\RPSSettings.xml";

                    //Removes all existing VPN Configuration files

                    if (oCVPNSettings.m_oVPNSetting.Count > 0)  // First go delete VPN records if available
                    {
                        for (int count = 0; count < oCVPNSettings.m_oVPNSetting.Count; count++)
                        {
                            vpnService.DeleteVPNData(((RAMV.DataStorage.CVPNData)oCVPNSettings.m_oVPNSetting[count]).VPNID);
                        }
                    }

                    foreach (var item in vpnDataList)
                    {
                        oCVPNSettings.AddData(item);
                        vpnService.CreateVPNData(item);
                    }
                }

                sTemp = "Restored VPNSettings data";
                m_oBackgroundWorker.ReportProgress(100, sTemp);

                sRestoreMsg = m_oResourceManger.GetResourceString("R5M_IMPORT_XML_5", " No.of VPNSettig records restored: ") + " " + nVPNSettingsProgressValue.ToString();
                if (!String.IsNullOrEmpty(LoggedUser))
                {
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DATABASERESTORED, LoggedUser, sRestoreMsg);
                }
            }
            catch (Exception ExceptionMessage)
            {
                MessageBox.Show(ExceptionMessage.Message);
            }
        }

        private void RestoreCallbackSettings(XmlTextReader oXmlTextReader)
        {
            // Read and give to Database to Restore
            try
            {
                // Checks the current node only, like the other optional sections.
                if (oXmlTextReader.Name != "CallBackSettings")
                {
                    //No callback settings tag found, so returning
                    return;
                }
                ReadTillString(oXmlTextReader, "CallBackSettings");
                while (oXmlTextReader.Name == "CallBackSettings")
                {
                    ArrayList oCallbackSettingsList = new ArrayList();
                    oXmlTextReader.Read();
                    for (int l = 0; l < 2; l++)
                    {
                        oCallbackSettingsList.Add(ReadNextElement(oXmlTextReader));
                    }

                    // The callback address and port go to the Global Exposed Address section of
                    // WSCredentials.ini in the system folder, as Global_IP and Global_Port.
                    RPSCellular.WSStateInfo wsstateinfoTemp = new RPSCellular.WSStateInfo
                    {
                        INIFilePath = RAMV.GlobalSettings.CGlobalSettings.GetFolderValue(RAMV.GlobalSettings.FolderType.SYSTEM_ARGH) + @"\WSCredentials.ini",
                    };


                    wsstateinfoTemp.WriteSettingsIntoINI("Global Exposed Address", "Global_IP", (string)oCallbackSettingsList[0]);
                    wsstateinfoTemp.WriteSettingsIntoINI("Global Exposed Address", "Global_Port", (string)oCallbackSettingsList[1]);
                }

                ReadLines(oXmlTextReader, 3);

                string sTemp = "Restored Callback Settings data";
                m_oBackgroundWorker.ReportProgress(100, sTemp);
                // The reported count is the fixed number of values written to the INI file.
                string sRestoreMsg = m_oResourceManger.GetResourceString("R5M_IMPORT_XML_10", " No. of Callback Settings restored: ") + " " + 2.ToString();
                if (!String.IsNullOrEmpty(LoggedUser))
                {
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DATABASERESTORED, LoggedUser, sRestoreMsg);
                }
            }
            catch (Exception ExceptionMessage)
            {
                MessageBox.Show(ExceptionMessage.Message);
            }
        }

        /// <summary>
        /// Handles restoring the Installer Service Key information while restoring.
        /// </summary>
        /// <param name="oXmlTextReader"></param>
        private void RestoreOSKData(XmlTextReader oXmlTextReader)
        {
            // Read and give to Database to Restore
            try
            {
                // Restores the installer service key. The decrypted key is stored on the
                // RPSManager singleton with OSKMapped cleared; outside the interactive flow the
                // singleton is first loaded from the database. The record is saved only when
                // RPSIdentifier is set, and hasValidOSK ends up true when the last key read is
                // non-empty.
                string sTemp;
                int nRestoredDealerInfoProgressValue = 0;
                String sRestoreMsg;
                String sInstallerServiceKey = "";// for OSK
                if (oXmlTextReader.Name != "OnlineServiceKey")
                {
                    //No online service key tag found, so returning
                    return;
                }
                ReadTillString(oXmlTextReader, "OnlineServiceKey");
                while (oXmlTextReader.Name == "OnlineServiceKey")
                {
                    oXmlTextReader.Read();
                    sInstallerServiceKey = m_oEncrypt.DecryptString(ReadNextElement(oXmlTextReader));

                    //6.07.690
                    if (String.IsNullOrEmpty(sInstallerServiceKey) == false)
                    {
                        nRestoredDealerInfoProgressValue += 1;
                        RPSManager oRPSManager = RPSManager.GetInstance();
                        if (!isExistingFlow)//only for restore flow need to load data into ram
                        {
                            DataTable dtRPSData = CDatabaseManager.GetInstance().GetDataTable(TableType.RPSManager);
                            oRPSManager.LoadData(dtRPSData.Rows[0]);
                        }
                        oRPSManager.OnlineServiceKey = sInstallerServiceKey;
                        oRPSManager.OSKMapped = false;
                        if (!String.IsNullOrEmpty(oRPSManager.RPSIdentifier))
                        {
                            // Here t should overwrite , dont check for duplicate.
                            CDatabaseManager.GetInstance().CheckDuplicateRecord(TableType.RPSManager, oRPSManager);
                            CDatabaseManager.GetInstance().SetRecord(DataType.RPSManager, oRPSManager);
                        }
                    }

                    ReadLines(oXmlTextReader, 3);
                } //while

                if (!string.IsNullOrEmpty(sInstallerServiceKey))
                    hasValidOSK = true;
                else
                    hasValidOSK = false;
                sTemp = "Restored Installer Service Key data";
                m_oBackgroundWorker.ReportProgress(100, sTemp);

                sRestoreMsg = m_oResourceManger.GetResourceString("R5M_Restore_XML_OSK", "No. of Installer Service Key record restored: ") + " " + nRestoredDealerInfoProgressValue.ToString();
                if (!String.IsNullOrEmpty(LoggedUser))
                {
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DATABASERESTORED, LoggedUser, sRestoreMsg);
                }
            } //try
            catch (Exception ExceptionMessage)
            {
                MessageBox.Show(ExceptionMessage.Message);
            }
        }

        #region  UMM functions

        /// <summary>
        /// Restores user attributes, seven fields per record keyed by user ID: inserted when the ID
        /// is new, updated otherwise. Each restored ID is added to UmmUAUserIdList for the
        /// area-level mapping step that follows.
        /// </summary>
        private void RestoreUMMUserAttributesData(XmlTextReader oXmlTextReader)
        {
            try
            {
                // Read and give to Database to Restore
                string sTemp;
                int nRestoredUMMUserAttributesProgressValue = 0;
                String sRestoreMsg;

                ReadTillString(oXmlTextReader, "UMMUserAttributesData");

                while (oXmlTextReader.Name == "UMMUserAttributesData")
                {
                    ArrayList oUMMUserAttributesList = new ArrayList();
                    oXmlTextReader.Read();
                    //7 Fields
                    for (int l = 0; l < UMMUserAttributesFields; l++)
                    {
                        oUMMUserAttributesList.Add(ReadNextElement(oXmlTextReader));
                    }
                    string sUMMUserId = oUMMUserAttributesList[0].ToString();
                    if (!string.IsNullOrEmpty(sUMMUserId))
                    {
                        CUMMUserAttributesData oUMMUserAttributesData = CUMMUserAttributesData.Create();
                        FillUMMUserAttributesObject(oUMMUserAttributesList, oUMMUserAttributesData);
                        // CheckDuplicateRecord true means the user ID is not stored yet.
                        if (CDatabaseManager.GetInstance().CheckDuplicateRecord(TableType.BackUpUMMUserAttributes, sUMMUserId))
                        {
                            //If the user ID does not exist already
                            CDatabaseManager.GetInstance().InsertRecord(DataType.UMMUserAttributes, oUMMUserAttributesData);
                        }
                        else
                        {
                            //If the user ID is already existing in the table
                            CDatabaseManager.GetInstance().SetRecord(DataType.UMMUserAttributes, oUMMUserAttributesData);
                        }

                        // for calculating the no. of imported UMMUserAttributes string
                        nRestoredUMMUserAttributesProgressValue += 1;
                        // Add the user ID to checklist
                        UmmUAUserIdList.Add(sUMMUserId);
                    }

                    //3 Fields
                    ReadLines(oXmlTextReader, 3);
                    sTemp = "Restoring UMMUserAttributes data " + nRestoredUMMUserAttributesProgressValue.ToString() + " of " + iTotalUMMUserAttributesCount.ToString();
                    if (iTotalUMMUserAttributesCount != 0)
                    {
                        ProgressValue = nRestoredUMMUserAttributesProgressValue * 100 / iTotalUMMUserAttributesCount;
                    }
                    else
                    {
                        ProgressValue = 100;
                    }
                    m_oBackgroundWorker.ReportProgress(ProgressValue, sTemp);
                }

                sTemp = "Restored UMMUserAttributes data";

                m_oBackgroundWorker.ReportProgress(100, sTemp);

                sRestoreMsg = m_oResourceManger.GetResourceString("R5M_IMPORT_XML_13", "No.of UMMUserAttributes records restored: ") + " " + nRestoredUMMUserAttributesProgressValue.ToString();
                if (!String.IsNullOrEmpty(LoggedUser))
                {
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DATABASERESTORED, LoggedUser, sRestoreMsg);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Restores area-level mappings only for users whose attributes were just restored. When
        /// the mapping table already has rows, the list is cut to IDs present in its first column.
        /// If the list ends empty the section is not read at all, and the next step's seek moves
        /// past it.
        /// </summary>
        private void RestoreUMMUserArealevelmappingData(XmlTextReader oXmlTextReader)
        {
            try
            {
                string sTemp;

                //To avoid the issue with reading the table data everytime with hitting DB, we will be reading the 130 records 
                //before this function and make the list of user IDs

                //If 130 table in the RPS has atleast 1 record we need to do the following
                DataTable installerusersTableData = CDatabaseManager.GetInstance().GetDataTable(TableType.BackUpUMMUserArealevelmapping);
                if (installerusersTableData != null && installerusersTableData.Rows.Count > 0)
                {
                    List<string> usersListToOperate = new List<string>();

                    foreach (var user in installerusersTableData.Rows)
                    {
                        if (UmmUAUserIdList.Contains(((DataRow)user)[0].ToString()))
                        {
                            usersListToOperate.Add(((DataRow)user)[0].ToString());
                        }
                    }

                    if (usersListToOperate.Count > 0)
                    {
                        UmmUAUserIdList = usersListToOperate;
                    }
                    else
                    {
                        UmmUAUserIdList = new List<string>();
                    }
                }

                //If the table data already present or any records matching user IDs in the list length are matched then need to process
                if (UmmUAUserIdList.Count > 0)
                {
                    int nRestoredUMMUserArealevelmappingProgressValue = 0;
                    String sRestoreMsg;

                    ReadTillString(oXmlTextReader, "UMMUserArealevelmappingData");

                    while (oXmlTextReader.Name == "UMMUserArealevelmappingData")
                    {
                        ArrayList oUMMUALM = new ArrayList();
                        oXmlTextReader.Read();

                        //3 Fields
                        for (int l = 0; l < UMMUserArealevelmappingFields; l++)
                        {
                            oUMMUALM.Add(ReadNextElement(oXmlTextReader));
                        }

                        // A row needs all three fields and a user in the list; the field order is
                        // mapping ID, user ID, levels. A mapping ID of 0, from an empty or bad
                        // value, is skipped.
                        if (UmmUAUserIdList.Count > 0 && UmmUAUserIdList.Contains(oUMMUALM[1].ToString()) && oUMMUALM[1].ToString() != ""
                            && oUMMUALM[0].ToString() != "" && oUMMUALM[2].ToString() != "")
                        {
                            CUMMUserArealevelmappingData oUMMUALMappingData = CUMMUserArealevelmappingData.Create();
                            FillUMMUALMappingObject(oUMMUALM, oUMMUALMappingData);

                            //Ideally if we do not find something available in the XML, the value returns as 0
                            if (oUMMUALMappingData.UserArealevelMappingID > 0)
                            {
                                //if this ID is already present, we need to clear the existing records
                                CDatabaseManager.GetInstance().DeleteRecord(DataType.UMMUserArealevelmapping, oUMMUALM);
                                // Stored rows for the mapping were deleted just before this
                                // insert, so restoring twice leaves one row.
                                CDatabaseManager.GetInstance().InsertRecord(DataType.UMMUserArealevelmapping, oUMMUALMappingData);

                                // for calculating the no. of imported UMMUserArealevelmapping string
                                nRestoredUMMUserArealevelmappingProgressValue += 1;
                            }
                        }

                        //3 Fields  
                        ReadLines(oXmlTextReader, 3);
                        sTemp = "Restoring UMMUserArealevelmapping data " + nRestoredUMMUserArealevelmappingProgressValue.ToString() + " of " + iTotalUMMAreaLevelMappingCount.ToString();
                        if (iTotalUMMAreaLevelMappingCount != 0)
                        {
                            ProgressValue = nRestoredUMMUserArealevelmappingProgressValue * 100 / iTotalUMMAreaLevelMappingCount;
                        }
                        else
                        {
                            ProgressValue = 100;
                        }
                        m_oBackgroundWorker.ReportProgress(ProgressValue, sTemp);
                    }

                    sTemp = "Restored UMMUserArealevelmapping data";

                    m_oBackgroundWorker.ReportProgress(100, sTemp);

                    sRestoreMsg = m_oResourceManger.GetResourceString("R5M_IMPORT_XML_14", "No.of UMMUserArealevelmapping records restored: ") + " " + nRestoredUMMUserArealevelmappingProgressValue.ToString();
                    if (!String.IsNullOrEmpty(LoggedUser))
                    {
                        CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DATABASERESTORED, LoggedUser, sRestoreMsg);
                    }

                    //Since we are done, we can close the UmmUAUserIdList variable and make it as new list
                    UmmUAUserIdList = new List<string>();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Restores users of five fields (ID, first name, last name, middle initial, description),
        /// insert or update by ID, and records each ID for RestoreUserMappingData.
        /// </summary>
        private void RestoreUMMUsersData(XmlTextReader oXmlTextReader)
        {
            try
            {
                // Read and give to Database to Restore
                string sTemp;
                int nRestoredUMMUsersProgressValue = 0;
                String sRestoreMsg;

                ReadTillString(oXmlTextReader, "UMMUsersData");

                while (oXmlTextReader.Name == "UMMUsersData")
                {
                    ArrayList oUMMUsers = new ArrayList();
                    oXmlTextReader.Read();
                    //5 Fields
                    for (int l = 0; l < UMMUsersFields; l++)
                    {
                        oUMMUsers.Add(ReadNextElement(oXmlTextReader));
                    }

                    string sInstallerUser = oUMMUsers[0].ToString();
                    if (!string.IsNullOrEmpty(sInstallerUser))
                    {
                        CUMMUsersData oUMMUsersData = CUMMUsersData.Create();
                        FillUMMUsersObject(oUMMUsers, oUMMUsersData);
                        if (CDatabaseManager.GetInstance().CheckDuplicateRecord(TableType.BackUpUMMUsers, sInstallerUser))
                        {
                            //If the user ID does not exist already
                            CDatabaseManager.GetInstance().InsertRecord(DataType.UMMUsers, oUMMUsersData);
                        }
                        else
                        {
                            //If the user ID is already existing in the table
                            CDatabaseManager.GetInstance().SetRecord(DataType.UMMUsers, oUMMUsersData);
                        }

                        // for calculating the no. of imported UMMUsers string
                        nRestoredUMMUsersProgressValue += 1;

                        // Add the user ID to checklist
                        UmmUserIdList.Add(sInstallerUser);
                    }

                    //3 Fields  
                    ReadLines(oXmlTextReader, 3);
                    sTemp = "Restoring UMMUsers data " + nRestoredUMMUsersProgressValue.ToString() + " of " + iTotalUMMUsersCount.ToString();
                    if (iTotalUMMUsersCount != 0)
                    {
                        ProgressValue = nRestoredUMMUsersProgressValue * 100 / iTotalUMMUsersCount;
                    }
                    else
                    {
                        ProgressValue = 100;
                    }
                    m_oBackgroundWorker.ReportProgress(ProgressValue, sTemp);
                }

                sTemp = "Restored UMMUsers data";

                m_oBackgroundWorker.ReportProgress(100, sTemp);

                sRestoreMsg = m_oResourceManger.GetResourceString("R5M_IMPORT_XML_15", "No.of UMMUsers records restored: ") + " " + nRestoredUMMUsersProgressValue.ToString();
                if (!String.IsNullOrEmpty(LoggedUser))
                {
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DATABASERESTORED, LoggedUser, sRestoreMsg);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Restores user-to-panel mappings for users just restored, narrowing UmmUserIdList against
        /// the existing mapping table as the area-level step does; an empty list skips the section.
        /// </summary>
        private void RestoreUserMappingData(XmlTextReader oXmlTextReader)
        {
            try
            {
                //To avoid the issue with reading the table data everytime with hitting DB, we will be reading the 130 records 
                //before this function and make the list of user IDs

                //If 130 table in the RPS has atleast 1 record we need to do the following
                DataTable umm130Data = CDatabaseManager.GetInstance().GetDataTable(TableType.BackUpUserMapping);
                if (umm130Data != null && umm130Data.Rows.Count > 0)
                {
                    List<string> usersListToOperate = new List<string>();

                    foreach (var user in umm130Data.Rows)
                    {
                        if (UmmUserIdList.Contains(((DataRow)user)[0].ToString()))
                        {
                            usersListToOperate.Add(((DataRow)user)[0].ToString());
                        }
                    }

                    if (usersListToOperate.Count > 0)
                    {
                        UmmUserIdList = usersListToOperate;
                    }
                    else
                    {
                        UmmUserIdList = new List<string>();
                    }
                }

                //If the table data already present or any records matching user IDs in the list length are matched then need to process
                if (UmmUserIdList.Count > 0)
                {
                    // Read and give to Database to Restore
                    string sTemp;
                    int nRestoredUserMappingsProgressValue = 0;
                    String sRestoreMsg;

                    ReadTillString(oXmlTextReader, "UserMappingData");

                    while (oXmlTextReader.Name == "UserMappingData")
                    {
                        ArrayList alUserMapping = new ArrayList();
                        oXmlTextReader.Read();
                        //3 Fields
                        for (int l = 0; l < UserMappingFields; l++)
                        {
                            alUserMapping.Add(ReadNextElement(oXmlTextReader));
                        }

                        // Fields: user ID, panel name, user number; all three must be present and
                        // the user number above 0, and any stored mapping is deleted before the
                        // insert.
                        if (UmmUserIdList.Count > 0 && UmmUserIdList.Contains(alUserMapping[0].ToString()) && alUserMapping[0].ToString() != ""
                            && alUserMapping[1].ToString() != "" && alUserMapping[2].ToString() != "")
                        {
                            CUserMappingData oUserMappingData = CUserMappingData.Create();
                            FillUserMappingObject(alUserMapping, oUserMappingData);

                            //Ideally if we do not find something available in the XML, the value returns as 0
                            if (oUserMappingData.UserNumber > 0)
                            {
                                //if the same user is already present, we need to clear the existing records
                                CDatabaseManager.GetInstance().DeleteRecord(DataType.UserMapping, alUserMapping);
                                // then insert the new records
                                CDatabaseManager.GetInstance().InsertRecord(DataType.UserMapping, oUserMappingData);

                                // for calculating the no. of imported UserMapping string
                                nRestoredUserMappingsProgressValue += 1;
                            }
                        }

                        //3 Fields  
                        ReadLines(oXmlTextReader, 3);
                        sTemp = "Restoring UMMUsers data " + nRestoredUserMappingsProgressValue.ToString() + " of " + iTotalUserMappingCount.ToString();
                        if (iTotalUserMappingCount != 0)
                        {
                            ProgressValue = nRestoredUserMappingsProgressValue * 100 / iTotalUserMappingCount;
                        }
                        else
                        {
                            ProgressValue = 100;
                        }
                        m_oBackgroundWorker.ReportProgress(ProgressValue, sTemp);
                    }

                    sTemp = "Restored UserMapping data";

                    m_oBackgroundWorker.ReportProgress(100, sTemp);

                    sRestoreMsg = m_oResourceManger.GetResourceString("R5M_IMPORT_XML_16", "No.of UserMapping records restored: ") + " " + nRestoredUserMappingsProgressValue.ToString();
                    if (!String.IsNullOrEmpty(LoggedUser))
                    {
                        CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DATABASERESTORED, LoggedUser, sRestoreMsg);
                    }

                    //Since we are done, we can close the UmmUserIdList variable and make it as new list
                    UmmUserIdList = new List<string>();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Restores options of four fields keyed by option name, inserting new names and updating
        /// existing ones.
        /// </summary>
        private void RestoreUMMOptionsData(XmlTextReader oXmlTextReader)
        {
            try
            {
                // Read and give to Database to Restore
                string sTemp;
                int nRestoredUMMOptionsProgressValue = 0;
                String sRestoreMsg;

                ReadTillString(oXmlTextReader, "UMMOptionsData");

                while (oXmlTextReader.Name == "UMMOptionsData")
                {
                    ArrayList oUMMOptions = new ArrayList();
                    oXmlTextReader.Read();
                    //4 Fields
                    for (int l = 0; l < UMMOptionsFields; l++)
                    {
                        oUMMOptions.Add(ReadNextElement(oXmlTextReader));
                    }

                    if (oUMMOptions[0].ToString() != "")
                    {
                        CUMMOptionsData oUMMOptionsData = CUMMOptionsData.Create();
                        FillUMMOptionsObject(oUMMOptions, oUMMOptionsData);
                        if (CDatabaseManager.GetInstance().CheckDuplicateRecord(TableType.BackUpUMMOptions, oUMMOptionsData.OptionName))
                        {
                            //If the option does not exist already
                            CDatabaseManager.GetInstance().InsertRecord(DataType.UMMOptions, oUMMOptionsData);
                        }
                        else
                        {
                            //If the option name is already existing in the table
                            CDatabaseManager.GetInstance().SetRecord(DataType.UMMOptions, oUMMOptionsData);
                        }

                        // for calculating the no. of imported UMMOptions string
                        nRestoredUMMOptionsProgressValue += 1;
                    }

                    //3 Fields  
                    ReadLines(oXmlTextReader, 3);
                    sTemp = "Restoring UMMOptions data " + nRestoredUMMOptionsProgressValue.ToString() + " of " + iTotalUMMOptionsCount.ToString();
                    if (iTotalUMMOptionsCount != 0)
                    {
                        ProgressValue = nRestoredUMMOptionsProgressValue * 100 / iTotalUMMOptionsCount;
                    }
                    else
                    {
                        ProgressValue = 100;
                    }
                    m_oBackgroundWorker.ReportProgress(ProgressValue, sTemp);
                }

                sTemp = "Restored UMMOptions data";

                m_oBackgroundWorker.ReportProgress(100, sTemp);

                sRestoreMsg = m_oResourceManger.GetResourceString("R5M_IMPORT_XML_17", "No.of UMMOptions records restored: ") + " " + nRestoredUMMOptionsProgressValue.ToString();
                if (!String.IsNullOrEmpty(LoggedUser))
                {
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DATABASERESTORED, LoggedUser, sRestoreMsg);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Restores change-log entries of ten fields, insert or update by ID. A record counts
        /// toward progress even when its time field is empty and it is not written.
        /// </summary>
        private void RestoreUMMChangeLogData(XmlTextReader oXmlTextReader)
        {
            try
            {
                // Read and give to Database to Restore
                string sTemp;
                int nRestoredUMMCLProgressValue = 0;
                String sRestoreMsg;

                ReadTillString(oXmlTextReader, "UMMChangeLogData");

                while (oXmlTextReader.Name == "UMMChangeLogData")
                {
                    ArrayList oUMMChangeLogList = new ArrayList();
                    oXmlTextReader.Read();
                    //10 Fields
                    for (int l = 0; l < UMMChangeLogFields; l++)
                    {
                        oUMMChangeLogList.Add(ReadNextElement(oXmlTextReader));
                    }

                    if (oUMMChangeLogList[1].ToString() != "")
                    {
                        CUMMChangeLogData oUMMChangeLogData = CUMMChangeLogData.Create();
                        FillUMMChangeLogObject(oUMMChangeLogList, oUMMChangeLogData);
                        if (CDatabaseManager.GetInstance().CheckDuplicateRecord(TableType.BackUpUMMChangeLog, oUMMChangeLogData.ID))
                        {
                            //If the data change log does not exist already
                            CDatabaseManager.GetInstance().InsertRecord(DataType.UMMChangeLog, oUMMChangeLogData);
                        }
                        else
                        {
                            //If the change log ID is already existing in the table
                            CDatabaseManager.GetInstance().SetRecord(DataType.UMMChangeLog, oUMMChangeLogData);
                        }
                    }

                    // for calculating the no. of read UMMChangeLog records
                    nRestoredUMMCLProgressValue += 1;

                    //3 Fields  
                    ReadLines(oXmlTextReader, 3);
                    sTemp = "Restoring UMMChangeLog data " + nRestoredUMMCLProgressValue.ToString() + " of " + iTotalUMMChangeLogCount.ToString();
                    if (iTotalUMMChangeLogCount != 0)
                    {
                        ProgressValue = nRestoredUMMCLProgressValue * 100 / iTotalUMMChangeLogCount;
                    }
                    else
                    {
                        ProgressValue = 100;
                    }
                    m_oBackgroundWorker.ReportProgress(ProgressValue, sTemp);
                }

                sTemp = "Restored UMMChangeLog data";

                m_oBackgroundWorker.ReportProgress(100, sTemp);

                sRestoreMsg = m_oResourceManger.GetResourceString("R5M_IMPORT_XML_18", "No.of UMMChangeLog records restored: ") + " " + nRestoredUMMCLProgressValue.ToString();
                if (!String.IsNullOrEmpty(LoggedUser))
                {
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DATABASERESTORED, LoggedUser, sRestoreMsg);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        #endregion
        /// <summary>
        /// Maps the 24 operator values by position; index 1 is not used. The password is decrypted
        /// with CEncryption, a different class from m_oEncrypt. Optional flags and numbers are
        /// parsed only when non-empty, and a bad password date falls back to the same early default
        /// the reader uses.
        /// </summary>
        private void FillOperatorDataObject(ArrayList oArrayList, COperatorData oOperatorData)
        {
            oOperatorData.GUID = oArrayList[0].ToString();
            oOperatorData.Name = (String)oArrayList[2];
            oOperatorData.Description = (String)oArrayList[3];
            oOperatorData.Address = (String)oArrayList[4];
            oOperatorData.City = (String)oArrayList[5];
            oOperatorData.State = (String)oArrayList[6];
            oOperatorData.ZipCode = (String)oArrayList[7];
            oOperatorData.UserName = (String)oArrayList[8];
            RAMV.Encryption.CEncryption oEncrypt = new RAMV.Encryption.CEncryption();
            oOperatorData.Password = oEncrypt.DecryptString((String)oArrayList[9]);
            oOperatorData.CreateDate = this.GetDateInPCFormat(oArrayList[10].ToString());
            oOperatorData.LastModified = this.GetDateInPCFormat(oArrayList[11].ToString());

            if ("" != (String)oArrayList[12])
                oOperatorData.Active = bool.Parse((String)oArrayList[12]);

            oOperatorData.Note = (String)oArrayList[13];
            oOperatorData.Phone = (String)oArrayList[14];

            if ("" != (String)oArrayList[15])
                oOperatorData.AuthorityLevel = (short)int.Parse((String)oArrayList[15]);

            if ("" != (String)oArrayList[16])
                oOperatorData.Builtin = bool.Parse((String)oArrayList[16]);

            oOperatorData.CheckSum = (String)oArrayList[17];

            if ("" != (String)oArrayList[18])
                oOperatorData.Language = int.Parse((String)oArrayList[18]);

            if ("" != (String)oArrayList[19])
                oOperatorData.DefaultViewer = (int)Int32.Parse((String)oArrayList[19]);

            if ("" != (String)oArrayList[20])
                oOperatorData.HideIntroPagesInAssistant = Boolean.Parse((String)oArrayList[20]);

            //New table fields
            if ("" != (String)oArrayList[21])
                oOperatorData.EnableCloudRefresh = Boolean.Parse((String)oArrayList[21]);

            if ("" != (String)oArrayList[22])
                oOperatorData.ForceChangeAtNextLogin = Boolean.Parse((String)oArrayList[22]);

            try
            {
                oOperatorData.PasswordModifyDate = this.GetDateInPCFormat(oArrayList[23].ToString());
            }
            catch (Exception)
            {
                oOperatorData.PasswordModifyDate = new DateTime(1900, 1, 1, 0, 0, 0);
            }

        }

        /// <summary>
        /// Four fields: ID, type, value, name. int.Parse followed by a cast to short wraps
        /// out-of-range values in the default unchecked context, e.g. 70000 becomes 4464.
        /// </summary>
        private void FillDataLockObject(ArrayList oArrayList, CDatalock oDataLock)
        {
            //4 fields
            if ("" != (String)oArrayList[0])
                oDataLock.ID = (short)int.Parse((String)oArrayList[0]);
            if ("" != (String)oArrayList[1])
                oDataLock.Type = (short)int.Parse((String)oArrayList[1]);
            if ("" != (String)oArrayList[2])
                oDataLock.Value = (String)oArrayList[2];

            oDataLock.Name = (String)oArrayList[3];
        }

        /// <summary>
        /// Three fields; empty values leave the object's defaults untouched.
        /// </summary>
        private void FillSecurityObject(ArrayList oArrayList, CSecurity oSecurity)
        {
            //3 fields
            if ("" != (String)oArrayList[0])
                oSecurity.SecurityID = (short)int.Parse((String)oArrayList[0]);
            if ("" != (String)oArrayList[1])
                oSecurity.SecurityName = (String)oArrayList[1];
            if ("" != (String)oArrayList[2])
                oSecurity.MinimumLevel = (short)int.Parse((String)oArrayList[2]);
        }

        private void FillActivityDataObject(ArrayList oArrayList, CActivityData oActivityData)
        {
            oActivityData.GUID = (String)oArrayList[0];
            oActivityData.CreateDate = this.GetDateInPCFormat(oArrayList[2].ToString());

            if ("" != (String)oArrayList[3])
                oActivityData.ActivityTypeID = (short)int.Parse((String)oArrayList[3]);

            oActivityData.Category = (String)oArrayList[4];
            oActivityData.Group = (String)oArrayList[5];
            oActivityData.Details = (String)oArrayList[6];
            oActivityData.PanelName = (String)oArrayList[7];
            oActivityData.AccountNum = (String)oArrayList[8];
            oActivityData.PanelType = (String)oArrayList[9];
        }

        /// <summary>
        /// Fields by index: 0 history ID, 2 event ID, 3 date, 4 time text, 5 panel GUID, 7 account,
        /// 8 area, 9 details, 10 create date, 11 event name, 12 panel name. Field 5 is looked up in
        /// m_oPnlAccountChanges, whose keys are old account IDs, and replaced by the new GUID when
        /// found.
        /// </summary>
        private void FillHistoryDataObject(ArrayList oArrayList, CHistoryData oHistoryData)
        {
            oHistoryData.HistoryID = (String)oArrayList[0];
            if ("" != (String)oArrayList[2])
                oHistoryData.EventID = (long)int.Parse((String)oArrayList[2]);

            oHistoryData.EventDate = this.GetDateInPCFormat(oArrayList[3].ToString());
            oHistoryData.EventTime = (String)oArrayList[4];

            //Write the Panel guid of restored accounts - Task 32162
            if (m_oPnlAccountChanges.ContainsKey((String)oArrayList[5]))
                oHistoryData.PanelGUID = (String)m_oPnlAccountChanges[(String)oArrayList[5]];
            else
                oHistoryData.PanelGUID = (String)oArrayList[5];

            oHistoryData.AccountNum = (String)oArrayList[7];
            oHistoryData.AreaNum = (String)oArrayList[8];
            oHistoryData.Details = (String)oArrayList[9];
            oHistoryData.CreateDate = this.GetDateInPCFormat(oArrayList[10].ToString());
            //History Name added as part module level RM License
            oHistoryData.EventName = (String)oArrayList[11];

            oHistoryData.PanelName = (String)oArrayList[12];
        }

        /// <summary>
        /// Nine fields: GUID, then name and description at 2 and 3, start and end times, type,
        /// status and day of week; empty values keep the defaults.
        /// </summary>
        private void FillTimeWindowDataObject(ArrayList oArrayList, CTimeWindowData oTimeWindow)
        {
            //9 Fields
            oTimeWindow.GUID = (String)oArrayList[0];
            oTimeWindow.WindowName = (String)oArrayList[2];
            oTimeWindow.Description = (String)oArrayList[3];

            if ("" != (String)oArrayList[4])
                oTimeWindow.StartTime = this.GetDateInPCFormat(oArrayList[4].ToString());

            if ("" != (String)oArrayList[5])
                oTimeWindow.EndTime = this.GetDateInPCFormat(oArrayList[5].ToString());

            if ("" != (String)oArrayList[6])
                oTimeWindow.Type = (short)int.Parse((String)oArrayList[6]);

            if ("" != (String)oArrayList[7])
                oTimeWindow.Status = (short)int.Parse((String)oArrayList[7]);

            if ("" != (String)oArrayList[8])
                oTimeWindow.DayOfWeek = (byte)int.Parse((String)oArrayList[8]);
        }

        /// <summary>
        /// Builds a proxy record. An empty ID keeps -1, which makes the caller skip the record,
        /// while a non-empty ID that fails TryParse becomes 0. UseProxy is 1 only when field 2
        /// parses as true.
        /// </summary>
        private void FillProxyData(ArrayList oArrayList, CProxyData oProxyData)
        {
            int Id = -1; /* -1 */
            short IsUseProxy = 0;  /* false */
            int usePort = 8080;
            Boolean blnIsUseProxy = false;
            if (oArrayList[0].ToString() != "")
                int.TryParse(oArrayList[0].ToString(), out Id);
            oProxyData.ID = Id;
            oProxyData.Name = oArrayList[1].ToString();
            if (oArrayList[2].ToString() != null)
            {
                Boolean.TryParse(oArrayList[2].ToString(), out blnIsUseProxy);
                IsUseProxy = (short)(blnIsUseProxy == true ? 1 : 0);
            }
            oProxyData.UseProxy = IsUseProxy;
            oProxyData.URL = oArrayList[3].ToString();
            if (oArrayList[4].ToString() != null)
                int.TryParse(oArrayList[4].ToString(), out usePort);
            oProxyData.Port = usePort;

        }

        /// <summary>
        /// UseDefault is stored as 1 for true and 0 for anything else.
        /// </summary>
        private void FillOperatorProxyCredentialsData(ArrayList oArrayList, COperatorProxyCredentialsData oOperatorProxyCredentialsRow)
        {
            short UseDefault = 0;
            Boolean blnUseDefault = false;
            oOperatorProxyCredentialsRow.OperatorGUID = (String)oArrayList[0];
            if (oArrayList[1].ToString() != null)
            {
                Boolean.TryParse(oArrayList[1].ToString(), out blnUseDefault);
                UseDefault = (short)(blnUseDefault == true ? 1 : 0);
            }
            oOperatorProxyCredentialsRow.UseDefault = UseDefault;
            oOperatorProxyCredentialsRow.User = (String)oArrayList[2];
            oOperatorProxyCredentialsRow.Password = (String)oArrayList[3];
            oOperatorProxyCredentialsRow.Domain = (String)oArrayList[4];
        }

        /// <summary>
        /// A service type that fails to parse becomes 0, since TryParse writes 0 on failure.
        /// </summary>
        private void FillOperatorWSCredentialsData(ArrayList oArrayList, COperatorWSCredentialsData oOperatorWSCredentialsRow)
        {
            short iWSType = 0;
            oOperatorWSCredentialsRow.OperatorGUID = (String)oArrayList[0];
            oOperatorWSCredentialsRow.WSUserName = (String)oArrayList[1];
            oOperatorWSCredentialsRow.WSPassword = (String)oArrayList[2];
            oOperatorWSCredentialsRow.WSDealerID = (String)oArrayList[3];
            if (oArrayList[4].ToString() != null)
                short.TryParse(oArrayList[4].ToString(), out iWSType);
            oOperatorWSCredentialsRow.WebServiceType = (int)iWSType;

        }

        /// <summary>
        /// TryParse writes 0 on failure, so an empty ID becomes 0 and an empty port "0"; the caller
        /// skips a record only when its ID parses as -1.
        /// </summary>
        private void FillWebServiceURLData(ArrayList oArrayList, CWebServicesData oWebServicesURLRow)
        {
            short Id = -1; /* -1 */
            int useport = 8080;
            if (oArrayList[0].ToString() != null)
                short.TryParse(oArrayList[0].ToString(), out Id);
            oWebServicesURLRow.ID = Id;
            oWebServicesURLRow.URL = (String)oArrayList[2];
            oWebServicesURLRow.Name = (String)oArrayList[1];
            if (oArrayList[3].ToString() != null)
                int.TryParse(oArrayList[3].ToString(), out useport);
            oWebServicesURLRow.Port = useport.ToString();
            oWebServicesURLRow.DefaultURL = (String)oArrayList[4];

        }

        /// <summary>
        /// Copies the five VPN values into a row with the GetVPNSettings layout.
        /// </summary>
        private void FillVPNSettingsData(ArrayList oArrayList, DataRow oVPNSettingsRow)
        {
            oVPNSettingsRow["VPNID"] = (String)oArrayList[0];
            oVPNSettingsRow["ConnectionName"] = (String)oArrayList[1];
            oVPNSettingsRow["VPNName"] = (String)oArrayList[2];
            oVPNSettingsRow["UserName"] = (String)oArrayList[3];
            oVPNSettingsRow["VPNPassword"] = (String)oArrayList[4];
        }

        /// <summary>
        /// Parses an export date with EXPORT_DATE_FORMAT_XML through
        /// CUtility.ConvertCustomToPCFormat and returns what that call produces.
        /// </summary>
        private DateTime GetDateInPCFormat(String sDateTime)
        {
            DateTime dtResult;
            dtResult = new DateTime();
            // use the format as EXPORT_DATE_FORMAT_XML for chinese and other languages.
            // because with system generic date format conversion oes not happen well.
            CUtility.ConvertCustomToPCFormat(sDateTime, EXPORT_DATE_FORMAT_XML, out dtResult);
            return dtResult;
        }

        /// <summary>
        /// Deletes an account found by name and category together with its dependent rows: account
        /// notes, area data, worklist entry, worklist actions, UOM settings and cellular rows, then
        /// the account itself and its cloud mapping.
        /// </summary>
        private void DeletePanelByName(string sPanelName, string sCategory)
        {
            ArrayList oArraySelectedRow1 = new ArrayList();
            oArraySelectedRow1.Add(sPanelName);
            oArraySelectedRow1.Add(sCategory);

            CPanelSelectedFieldsData oAccountData = (CPanelSelectedFieldsData)CDatabaseManager.GetInstance().GetRecord(DataType.PanelByName, oArraySelectedRow1);

            // The same list is cleared and refilled for each key; worklist actions are keyed by
            // the account's worklist GUID, the other deletions by the account GUID.
            oArraySelectedRow1.Clear();
            oArraySelectedRow1.Add(oAccountData.GUID);
            // Delete selected rows from the account notes
            CDatabaseManager.GetInstance().DeleteRecord(DataType.PnlActs, oArraySelectedRow1);
            // Delete selected  rows from AreaNameData
            CDatabaseManager.GetInstance().DeleteRecord(DataType.UserGrp_PnlActs_Delete_For_Panel, oArraySelectedRow1);
            // OpenByPanel
            ArrayList oArraySelectedRow3 = new ArrayList();
            oArraySelectedRow3.Add(oAccountData.GUID);
            CDatabaseManager.GetInstance().DeleteRecord(DataType.WorkList, oArraySelectedRow3);

            // DoNotCloseActIfOpents
            oArraySelectedRow1.Clear();
            oArraySelectedRow1.Add(oAccountData.WorkListGUID);
            CDatabaseManager.GetInstance().DeleteRecord(DataType.WorkActions, oArraySelectedRow1);

            // RelayData
            oArraySelectedRow1.Clear();
            oArraySelectedRow1.Add(oAccountData.GUID);
            CDatabaseManager.GetInstance().DeleteRecord(DataType.UOM_PanelSettings, oArraySelectedRow1);

            // Cellular details
            oArraySelectedRow1.Clear();
            oArraySelectedRow1.Add(oAccountData.GUID);
            CDatabaseManager.GetInstance().DeleteRecord(DataType.PanelCellularData, oArraySelectedRow1);

            // Panel account data
            CDatabaseManager.GetInstance().DeleteRecord(DataType.Account, oArraySelectedRow1);

            // Delete selected GUID row from CLOUDCONFIGURATION     
            CDatabaseManager.GetInstance().DeleteRecord(DataType.AccountPanelMapping, oArraySelectedRow1);
        }


        /// <summary>
        /// Stores UOM settings only when the action mask is present; a non-numeric value in any
        /// field is swallowed and nothing is stored.
        /// </summary>
        private void WriteUOMPanelSettings(string sActionMask, string sPanelTypeID, string sZoneOffset, string s_PanelGUID)
        {
            try
            {
                if ("" != sActionMask)
                {
                    CUOMData oUMData;
                    oUMData = CUOMData.Create();
                    oUMData.ActionMask = int.Parse(sActionMask);
                    oUMData.GUID = s_PanelGUID;
                    oUMData.PanelID = int.Parse(sPanelTypeID);
                    oUMData.UOMZoneOffset = int.Parse(sZoneOffset);

                    CDatabaseManager.GetInstance().InsertRecord(DataType.UOM_PanelSettings, oUMData);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Converts panel data files from 5.x exports: 5.14, 5.15 and 5.16 up to build 22 for types
        /// 63 to 76, and 5.17 up to build 21 or 5.18 up to build 2 for types 69 to 76. The
        /// reference file for the type is named in PanelTypes and found in the temporary DAT
        /// folder.
        /// </summary>
        private void UpgradeStep4PanelsTo517(int panelType, string strPIFPath)
        {
            string connString = GlobalSettings.CGlobalSettings.GetServerDBConnectString();

            Version expVersion = new Version(sExpVersion);
            if (null != expVersion && expVersion.Major == 5)
            {
                if ((expVersion.Minor == 14 || expVersion.Minor == 15 || (expVersion.Minor == 16 && expVersion.Build <= 22))
                        && (panelType >= 63 && panelType <= 76 && (panelType != 65 || panelType != 68))
                    || ((expVersion.Minor == 17 && expVersion.Build <= 21) || (expVersion.Minor == 18 && expVersion.Build <= 2))
                    && (panelType >= 69 && panelType <= 76))
                {
                    using (SqlConnection connection = new SqlConnection(connString))
                    {
                        // Parameterised query for the panel type's rows; each row found runs the
                        // conversion with its PIFDataFile reference file.
                        SqlCommand sqlComm = new SqlCommand("select * from [dbo].[PanelTypes] where PanelTypeID= @PanelTypeID", connection);
                        sqlComm.CommandType = CommandType.Text;
                        sqlComm.Parameters.AddWithValue("@PanelTypeID", panelType);
                        connection.Open();
                        SqlDataReader rdr = sqlComm.ExecuteReader();
                        if (rdr.HasRows)
                        {
                            while (rdr.Read())
                            {
                                string sPifDataFileName = System.Convert.ToString(rdr["PIFDataFile"]);
                                string PIFDATPath = "";

                                PIFDATPath = CGlobalSettings.GetTempDATFolder() + sPifDataFileName;

                                PIFConvert.UpgradeUS1B_2_0_To_2_01 oObject = new PIFConvert.UpgradeUS1B_2_0_To_2_01Class();

                                // For the first three groups the minor version picks the
                                // converter: below 17 a type-specific upgrade, 17 and 18 the
                                // matching later-version upgrades; the two remaining groups each
                                // have one converter. Other types are left unchanged.
                                switch (panelType)
                                {
                                    case (int)RAMV.DataBaseManager.PanelTypes.US1B_520:// GV4V2-USIB_520 // Duress Flag update(US1B_501 & US1B_585)
                                    case (int)RAMV.DataBaseManager.PanelTypes.US1B_581:// GV4V2-USIB_501 // Updated based on Item No.32535.
                                    case (int)RAMV.DataBaseManager.PanelTypes.US1B_582:
                                        if (expVersion.Minor < 17)
                                            oObject.UpgradeUS1BAccounts(PIFDATPath, strPIFPath, (short)panelType);// PIFDATPath , PIFPath
                                        else if (expVersion.Minor == 17)
                                            oObject.UpgradeGV4V2_US1B_517_Accounts(PIFDATPath, strPIFPath, (short)panelType);// PIFDATPath , PIFPath
                                        else
                                            oObject.UpgradeGV4V2_US1B_518_Accounts(PIFDATPath, strPIFPath, (short)panelType);// PIFDATPath , PIFPath
                                        break;
                                    case (int)RAMV.DataBaseManager.PanelTypes.TPLUS4V2:// GV4V2-USIB_520 // Duress Flag update(US1B_501 & US1B_585)
                                    case (int)RAMV.DataBaseManager.PanelTypes.ADVANCED8_XL: // Updated based on Item No.32535.
                                        if (expVersion.Minor < 17)
                                            oObject.UpgradeGV4V2Accounts(PIFDATPath, strPIFPath, (short)panelType);// PIFDATPath , PIFPath
                                        else if (expVersion.Minor == 17)
                                            oObject.UpgradeGV4V2_US1B_517_Accounts(PIFDATPath, strPIFPath, (short)panelType);// PIFDATPath , PIFPath
                                        else
                                            oObject.UpgradeGV4V2_US1B_518_Accounts(PIFDATPath, strPIFPath, (short)panelType);// PIFDATPath , PIFPath
                                        break;
                                    case (int)RAMV.DataBaseManager.PanelTypes.TPLUS4V1: //GV4V1
                                    case (int)RAMV.DataBaseManager.PanelTypes.Integrator3232TwoDoor: // Updated based on Item No.32535.
                                    case (int)RAMV.DataBaseManager.PanelTypes.Integrator3232: // added as part for ticket RBSR-2321
                                        if (expVersion.Minor < 17)
                                            oObject.UpgradeGV4V1Accounts(PIFDATPath, strPIFPath, (short)panelType);// PIFDATPath , PIFPath
                                        else if (expVersion.Minor == 17)
                                            oObject.UpgradeGV4V2_US1B_517_Accounts(PIFDATPath, strPIFPath, (short)panelType);// PIFDATPath , PIFPath
                                        else
                                            oObject.UpgradeGV4V2_US1B_518_Accounts(PIFDATPath, strPIFPath, (short)panelType);// PIFDATPath , PIFPath
                                        break;
                                    case (int)RAMV.DataBaseManager.PanelTypes.GV3V1:
                                    case (int)RAMV.DataBaseManager.PanelTypes.Advanced6:
                                        oObject.UpgradeGV3V1Accounts(PIFDATPath, strPIFPath, (short)panelType);// PIFDATPath , PIFPath
                                        break;
                                    case (int)RAMV.DataBaseManager.PanelTypes.GV3V2:
                                    case (int)RAMV.DataBaseManager.PanelTypes.Advanced9_XL:
                                        oObject.UpgradeGV3V2Accounts(PIFDATPath, strPIFPath, (short)panelType);// PIFDATPath , PIFPath
                                        break;
                                }

                            }
                        }
                        connection.Close();
                    }
                }
            }
        }
        /// <summary>
        /// Converts files from 6.0 exports and 6.1 exports up to build 26 for panel types 69 to 81.
        /// </summary>
        private void Upgrade3_XXTO3_02(int panelType, string strPIFPath)
        {
            string connString = GlobalSettings.CGlobalSettings.GetServerDBConnectString();

            Version expVersion = new Version(sExpVersion);
            if (null != expVersion && expVersion.Major == 6)
            {
                if (expVersion.Minor == 0 || (expVersion.Minor == 1 && expVersion.Build <= 26))
                {
                    if ((panelType >= 69 && panelType <= 76)
                        || (panelType >= 77 && panelType <= 81))
                    {
                        using (SqlConnection connection = new SqlConnection(connString))
                        {
                            SqlCommand sqlComm = new SqlCommand("select * from [dbo].[PanelTypes] where PanelTypeID= @PanelTypeID", connection);
                            sqlComm.CommandType = CommandType.Text;
                            sqlComm.Parameters.AddWithValue("@PanelTypeID", panelType);
                            connection.Open();
                            SqlDataReader rdr = sqlComm.ExecuteReader();
                            if (rdr.HasRows)
                            {
                                while (rdr.Read())
                                {
                                    string sPifDataFileName = System.Convert.ToString(rdr["PIFDataFile"]);
                                    string PIFDATPath = "";

                                    PIFDATPath = CGlobalSettings.GetTempDATFolder() + sPifDataFileName;

                                    PIFConvert.US1B_V2_To_US1B_V3 oObject = new PIFConvert.US1B_V2_To_US1B_V3Class();
                                    oObject.Upgrade3_XXto3_02(PIFDATPath, strPIFPath, (short)panelType);
                                }
                            }
                            connection.Close();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Converts files from 6.2 exports up to build 22 and all 6.3 exports, for types 77 to 81.
        /// </summary>
        private void Upgrade3_02TO3_03(int panelType, string strPIFPath)
        {
            string connString = GlobalSettings.CGlobalSettings.GetServerDBConnectString();

            Version expVersion = new Version(sExpVersion);
            if (null != expVersion && expVersion.Major == 6)
            {
                if (expVersion.Minor == 3 || (expVersion.Minor == 2 && expVersion.Build <= 22))
                {
                    if (panelType >= 77 && panelType <= 81)
                    {
                        using (SqlConnection connection = new SqlConnection(connString))
                        {
                            SqlCommand sqlComm = new SqlCommand("select * from [dbo].[PanelTypes] where PanelTypeID= @PanelTypeID", connection);
                            sqlComm.CommandType = CommandType.Text;
                            sqlComm.Parameters.AddWithValue("@PanelTypeID", panelType);
                            connection.Open();
                            SqlDataReader rdr = sqlComm.ExecuteReader();
                            if (rdr.HasRows)
                            {
                                while (rdr.Read())
                                {
                                    string sPifDataFileName = System.Convert.ToString(rdr["PIFDataFile"]);
                                    string PIFDATPath = "";

                                    PIFDATPath = CGlobalSettings.GetTempDATFolder() + sPifDataFileName;

                                    PIFConvert.US1B_V2_To_US1B_V3 oObject = new PIFConvert.US1B_V2_To_US1B_V3Class();
                                    oObject.Upgrade3_02to3_03(PIFDATPath, strPIFPath, (short)panelType);
                                }
                            }
                            connection.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For panel type 53 in 5.x, 6.0 and 6.1 exports: build 22 or lower runs both conversions,
        /// builds 23 to 28 only the account number update, later builds neither.
        /// </summary>
        private void UpgradeFPDPanels(int panelType, string strPIFPath)
        {
            string connString = GlobalSettings.CGlobalSettings.GetServerDBConnectString();

            Version expVersion = new Version(sExpVersion);
            if (null != expVersion)
            {
                if (expVersion.Major == 5 || (expVersion.Major == 6 && expVersion.Minor <= 1))
                {
                    if (panelType == 53)
                    {
                        using (SqlConnection connection = new SqlConnection(connString))
                        {
                            SqlCommand sqlComm = new SqlCommand("select * from [dbo].[PanelTypes] where PanelTypeID= @PanelTypeID", connection);
                            sqlComm.CommandType = CommandType.Text;
                            sqlComm.Parameters.AddWithValue("@PanelTypeID", panelType);
                            connection.Open();
                            SqlDataReader rdr = sqlComm.ExecuteReader();
                            if (rdr.HasRows)
                            {
                                while (rdr.Read())
                                {
                                    string sPifDataFileName = System.Convert.ToString(rdr["PIFDataFile"]);
                                    string PIFDATPath = "";

                                    PIFDATPath = CGlobalSettings.GetTempDATFolder() + sPifDataFileName;

                                    PIFConvert.clsFPD7024_Upgrade oObject = new PIFConvert.clsFPD7024_UpgradeClass();
                                    // Example: build 20 runs both calls, build 25 only the second,
                                    // build 30 neither.
                                    if (expVersion.Build <= 22)
                                    {
                                        oObject.UpgradeFPD7024Accounts(PIFDATPath, strPIFPath, (short)panelType);
                                    }

                                    if (expVersion.Build <= 28)
                                    {
                                        oObject.UpdateHigherOrderAccountNumber(PIFDATPath, strPIFPath, (short)panelType);
                                    }
                                }
                            }
                            connection.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For types 77 to 82 in exports before 6.11.500: exports up to 6.5 are first raised to the
        /// 3.06 format, then every such file receives the latest defaults, with the export's major,
        /// minor and build passed in.
        /// </summary>
        private void UpgradeToLatestPIFDefault(int panelType, string strPIFPath)
        {
            string connString = GlobalSettings.CGlobalSettings.GetServerDBConnectString();

            Version expVersion = new Version(sExpVersion);
            if (null != expVersion && expVersion.Major <= 6)
            {
                if (expVersion.Major < 6 || (expVersion.Major == 6 && expVersion.Minor < 11 || (expVersion.Major == 6 && expVersion.Minor == 11 && expVersion.Build < 500)))
                {
                    if (panelType >= 77 && panelType <= 82)
                    {
                        using (SqlConnection connection = new SqlConnection(connString))
                        {
                            SqlCommand sqlComm = new SqlCommand("select * from [dbo].[PanelTypes] where PanelTypeID= @PanelTypeID", connection);
                            sqlComm.CommandType = CommandType.Text;
                            sqlComm.Parameters.AddWithValue("@PanelTypeID", panelType);
                            connection.Open();
                            SqlDataReader rdr = sqlComm.ExecuteReader();
                            if (rdr.HasRows)
                            {
                                while (rdr.Read())
                                {
                                    PIFConvert.US1B_V2_To_US1B_V3 oObject = new PIFConvert.US1B_V2_To_US1B_V3Class();
                                    // Upgrade to 3.06 only for exports older than or equal to 6.5
                                    if (expVersion.Major < 6 || (expVersion.Major == 6 && expVersion.Minor <= 5))
                                    {
                                        oObject.UpgradeTo_3_06(strPIFPath, (short)panelType);
                                    }

                                    // Call the UpgradeToLatestPIFDefault method for all versions-This will be necessary till RPS v3.08, but might not in v3.09 on wards
                                    oObject.UpgradeToLatestPIFDefault(strPIFPath, (short)panelType, (short)expVersion.Major, (short)expVersion.Minor, (short)expVersion.Build);
                                }
                            }
                            connection.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compares two three-part versions numerically part by part: 1 when the first is newer, 0
        /// when equal, -1 when older. Any other part count or a non-numeric part gives -2, which
        /// callers testing &gt; 0 or &gt;= 0 treat as older. Example: 6.10.706 against 6.03.23
        /// gives 1, since 10 &gt; 3.
        /// </summary>
        private int VersionComparator(string sVersion1, string sVersion2)
        {
            try
            {
                string[] aszVersion1 = sVersion1.Split('.');
                string[] aszVersion2 = sVersion2.Split('.');
                int iReturnValue = -2; // a default value (not inteented return value should not out Of the rane of the normal values)

                // check versions for value
                if (aszVersion1.Length == 3 && aszVersion2.Length == 3)
                {
                    if (Int32.Parse(aszVersion1[0]) > Int32.Parse(aszVersion2[0]))
                        iReturnValue = 1;
                    else if (Int32.Parse(aszVersion1[0]) == Int32.Parse(aszVersion2[0]))
                    {
                        if (Int32.Parse(aszVersion1[1]) > Int32.Parse(aszVersion2[1]))
                            iReturnValue = 1;
                        else if (Int32.Parse(aszVersion1[1]) == Int32.Parse(aszVersion2[1]))
                        {
                            if (Int32.Parse(aszVersion1[2]) > Int32.Parse(aszVersion2[2]))
                                iReturnValue = 1;
                            else if (Int32.Parse(aszVersion1[2]) == Int32.Parse(aszVersion2[2]))
                                iReturnValue = 0;
                            else
                                iReturnValue = -1;
                        }
                        else
                            iReturnValue = -1;
                    }
                    else
                        iReturnValue = -1;
                }
                // return value
                return iReturnValue;
            }
            catch
            {
                return -2;
            }
        }

        /// <summary>
        /// Default cellular row for one account, detached from its string-typed table; DoWork
        /// inserts it as it is or after ReadCellularSettings overwrites some values.
        /// </summary>
        private DataRow GetCellularDataRow(ref String s_PanelGUID)
        {

            DataTable table = new DataTable
            {
                Columns = { "PanelGUID", "MEID", "PhoneNumber", "IPAddress", "Port", "UseVPN", "DataPlanID", "DataPlanName", "SimpleName", "DataPlanMax", "SMSMax", "Description" }
            };

            DataRow dRow = table.NewRow(); /// empty Row here

            dRow["PanelGUID"] = s_PanelGUID;
            dRow["MEID"] = string.Empty;
            dRow["PhoneNumber"] = string.Empty;
            dRow["IPAddress"] = string.Empty;
            dRow["Port"] = "7700";
            dRow["UseVPN"] = "false";
            dRow["DataPlanID"] = "0";
            dRow["DataPlanName"] = "None";
            dRow["SimpleName"] = "No Plan";
            dRow["DataPlanMax"] = "0";
            dRow["SMSMax"] = "0";
            dRow["Description"] = string.Empty;
            return dRow;
        }

        /// <summary>
        /// Restores encryption keys. The whole Encryption element is passed as XML to SetRecord,
        /// which returns the number of keys stored; ReadOuterXml also moves the reader past the
        /// element, ready for the web proxy check. Unlike the other sections, errors are rethrown
        /// to DoWork's outer handler, ending this file's import.
        /// </summary>
        private void RestoreEncryptionData(XmlTextReader oXmlTextReader)
        {
            // Read and give to Database to Restore
            try
            {
                string sTemp;
                int row = 0;
                ReadTillString(oXmlTextReader, "Encryption");
                if ((null != oXmlTextReader) && (oXmlTextReader.Name.Equals("Encryption")))
                {
                    row = CDatabaseManager.GetInstance().SetRecord(DataType.EncryptionKeys, System.Convert.ToString(oXmlTextReader.ReadOuterXml()));
                    RAMV.ConfigurationSettings.CEncryptionSettings.ReloadData();
                    String sRestoreMsg = m_oResourceManger.GetResourceString("", "No.of Encryption Keys restored:") + " " + row.ToString();
                    if (!String.IsNullOrEmpty(LoggedUser))
                    {
                        CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DATABASERESTORED, LoggedUser, sRestoreMsg);
                    }
                    sTemp = "Restoring Encryption Key(s) Data " + row.ToString() + " of " + iTotalEncryptionCount.ToString();
                    if (iTotalEncryptionCount != 0)
                    {
                        ProgressValue = row * 100 / iTotalEncryptionCount;
                    }
                    else
                    {
                        ProgressValue = 100;
                    }
                    m_oBackgroundWorker.ReportProgress(ProgressValue, sTemp);
                }
                sTemp = "Restored Encryption Key(s) Data";
                m_oBackgroundWorker.ReportProgress(100, sTemp);
            }
            catch (Exception ExceptionMessage)
            {
                throw ExceptionMessage;
            }
        }

        /// <summary>
        /// To fill the Changelog data list for UMM 
        /// </summary>
        /// <param name="oArrayList">Array List with Data</param>
        /// <param name="oUMMCLData">Object of UMM Change Log Data</param>
        private void FillUMMChangeLogObject(ArrayList oArrayList, CUMMChangeLogData oUMMCLData)
        {
            // Builds a change-log entry with fallbacks: an empty ID gives -1 and a bad one 0; a
            // missing or bad time gives the current time, DateTime.Parse using the current
            // culture; empty text fields become Unknown and the index fields -1.
            try
            {
                oUMMCLData.ID = (!string.IsNullOrEmpty(oArrayList[0].ToString())) ? int.Parse(oArrayList[0].ToString()) : -1;
            }
            catch
            {
                oUMMCLData.ID = 0;
            }
            try
            {
                oUMMCLData.TimeOfChange = (!string.IsNullOrEmpty(oArrayList[1].ToString())) ? DateTime.Parse(oArrayList[1].ToString()) : DateTime.Now;
            }
            catch
            {
                oUMMCLData.TimeOfChange = DateTime.Now;
            }
            try
            {
                oUMMCLData.ChangedBy = oArrayList[2].ToString();
            }
            catch
            {
                oUMMCLData.ChangedBy = "Unknown";
            }
            if (string.IsNullOrEmpty(oUMMCLData.ChangedBy))
            {
                oUMMCLData.ChangedBy = "Unknown";
            }
            try
            {
                oUMMCLData.PanelName = oArrayList[3].ToString();
            }
            catch
            {
                oUMMCLData.PanelName = "Unknown";
            }
            if (string.IsNullOrEmpty(oUMMCLData.PanelName))
            {
                oUMMCLData.PanelName = "Unknown";
            }
            try
            {
                oUMMCLData.ItemChanged = oArrayList[4].ToString();
            }
            catch
            {
                oUMMCLData.ItemChanged = "Unknown";
            }
            if (string.IsNullOrEmpty(oUMMCLData.ItemChanged))
            {
                oUMMCLData.ItemChanged = "Unknown";
            }
            try
            {
                oUMMCLData.ItemIndex = (!string.IsNullOrEmpty(oArrayList[5].ToString())) ? int.Parse(oArrayList[5].ToString()) : -1;
            }
            catch
            {
                oUMMCLData.ItemIndex = -1;
            }
            try
            {
                oUMMCLData.PropertyChanged = oArrayList[6].ToString();
            }
            catch
            {
                oUMMCLData.PropertyChanged = "Unknown";
            }
            if (string.IsNullOrEmpty(oUMMCLData.PropertyChanged))
            {
                oUMMCLData.PropertyChanged = "Unknown";
            }
            try
            {
                oUMMCLData.PropertyIndex = (!string.IsNullOrEmpty(oArrayList[7].ToString())) ? int.Parse(oArrayList[7].ToString()) : -1;
            }
            catch (Exception)
            {
                oUMMCLData.PropertyIndex = -1;
            }
            try
            {
                oUMMCLData.FromValue = oArrayList[8].ToString();
            }
            catch
            {
                oUMMCLData.FromValue = "Unknown";
            }
            if (string.IsNullOrEmpty(oUMMCLData.FromValue))
            {
                oUMMCLData.FromValue = "Unknown";
            }
            try
            {
                oUMMCLData.ToValue = oArrayList[9].ToString();
            }
            catch
            {
                oUMMCLData.ToValue = "Unknown";
            }
            if (string.IsNullOrEmpty(oUMMCLData.ToValue))
            {
                oUMMCLData.ToValue = "Unknown";
            }
        }

        /// <summary>
        /// To fill the UMM Options for UMM 
        /// </summary>
        /// <param name="oArrayList">Array List with Data</param>
        /// <param name="oUMMOptionsData">Object of UMM Options</param>
        private void FillUMMOptionsObject(ArrayList oArrayList, CUMMOptionsData oUMMOptionsData)
        {
            // Copies the four option values; for the customer-ID and licence-email options an
            // empty type becomes string and an empty default a fixed digit string, and for the
            // tips-at-startup option they become bool and true.
            try
            {
                if (!string.IsNullOrEmpty(oArrayList[0].ToString()))
                {
                    oUMMOptionsData.OptionName = oArrayList[0].ToString();
                }
            }
            catch
            {
                oUMMOptionsData.OptionName = string.Empty;
            }
            try
            {
                oUMMOptionsData.OptionType = oArrayList[1].ToString();
            }
            catch
            {
                oUMMOptionsData.OptionType = string.Empty;
            }
            try
            {
                oUMMOptionsData.OptionValue = oArrayList[2].ToString();
            }
            catch
            {
                oUMMOptionsData.OptionValue = string.Empty;
            }
            try
            {
                oUMMOptionsData.DefaultValue = oArrayList[3].ToString();
            }
            catch
            {
                oUMMOptionsData.DefaultValue = string.Empty;
            }

            if (!string.IsNullOrEmpty(oUMMOptionsData.OptionName))
            {
                if (oUMMOptionsData.OptionName.ToUpper() == "BOSCHCUSTOMERID" || oUMMOptionsData.OptionName.ToUpper() == "LICENSEEMAIL")
                {
                    if (string.IsNullOrEmpty(oUMMOptionsData.OptionType))
                    {
                        oUMMOptionsData.OptionType = "string";
                    }
                    if (string.IsNullOrEmpty(oUMMOptionsData.DefaultValue))
                    {
                        oUMMOptionsData.DefaultValue = "11111111";
                    }
                }
                else if (oUMMOptionsData.OptionName.ToUpper() == "SHOWTIPSATSTARTUP")
                {
                    if (string.IsNullOrEmpty(oUMMOptionsData.OptionType))
                    {
                        oUMMOptionsData.OptionType = "bool";
                    }
                    if (string.IsNullOrEmpty(oUMMOptionsData.DefaultValue))
                    {
                        oUMMOptionsData.DefaultValue = "true";
                    }
                }
            }
        }

        /// <summary>
        /// To fill the UserAttributes for UMM 
        /// </summary>
        /// <param name="oArrayList">Array List with Data</param>
        /// <param name="oUMMUserAttributesData">Object of UMM User Attribuatble</param>
        private void FillUMMUserAttributesObject(ArrayList oArrayList, CUMMUserAttributesData oUMMUserAttributesData)
        {
            // Field order: 0 user ID, 1 passcode, 3 card data, 4 card type, 2 site code, 5 key
            // data, 6 key type. Card type is filled before the site code because a site code of 0
            // is then replaced by a value chosen from the card type.
            try
            {
                if (!string.IsNullOrEmpty(oArrayList[0].ToString()))
                {
                    oUMMUserAttributesData.UserID = oArrayList[0].ToString();
                }
            }
            catch
            {
                oUMMUserAttributesData.UserID = string.Empty;
            }
            try
            {
                oUMMUserAttributesData.Passcode = oArrayList[1].ToString();
            }
            catch
            {
                oUMMUserAttributesData.Passcode = string.Empty;
            }
            try
            {
                oUMMUserAttributesData.Carddata = oArrayList[3].ToString();
            }
            catch
            {
                oUMMUserAttributesData.Carddata = string.Empty;
            }
            try
            {
                oUMMUserAttributesData.CardType = oArrayList[4].ToString();
            }
            catch
            {
                oUMMUserAttributesData.CardType = string.Empty;
            }
            if (string.IsNullOrEmpty(oUMMUserAttributesData.CardType))
            {
                oUMMUserAttributesData.CardType = "Wiegand 26 Bit";
            }
            try
            {
                oUMMUserAttributesData.Sitecode = (!string.IsNullOrEmpty(oArrayList[2].ToString())) ? int.Parse(oArrayList[2].ToString()) : 0;
            }
            catch
            {
                oUMMUserAttributesData.Sitecode = 0;
            }
            // Site code 0: 65535 for both 37-bit Wiegand types, with card data 524287 for the one
            // with site code, and 255 for every other type, including the 26-bit default.
            if (oUMMUserAttributesData.Sitecode == 0)
            {
                if (oUMMUserAttributesData.CardType == "Wiegand 37 Bit")
                {
                    oUMMUserAttributesData.Sitecode = 65535;
                }
                else if (oUMMUserAttributesData.CardType == "Wiegand 37 Bit w/Sitecode")
                {
                    oUMMUserAttributesData.Sitecode = 65535;
                    oUMMUserAttributesData.Carddata = "524287";
                }
                else
                {
                    oUMMUserAttributesData.Sitecode = 255;
                }
            }
            try
            {
                oUMMUserAttributesData.Keydata = oArrayList[5].ToString();
            }
            catch
            {
                oUMMUserAttributesData.Keydata = string.Empty;
            }
            try
            {
                oUMMUserAttributesData.KeyType = oArrayList[6].ToString();
            }
            catch
            {
                oUMMUserAttributesData.KeyType = string.Empty;
            }
            if (string.IsNullOrEmpty(oUMMUserAttributesData.KeyType))
            {
                //Default is RADION
                oUMMUserAttributesData.KeyType = "RADION";
            }
        }

        /// <summary>
        /// To fill the UMM Users for UMM 
        /// </summary>
        /// <param name="oArrayList">Array List with Data</param>
        /// <param name="oUMMUsersData">Object of UMM Users</param>
        private void FillUMMUsersObject(ArrayList oArrayList, CUMMUsersData oUMMUsersData)
        {
            // Five fields copied by position; an empty user ID leaves the property unchanged.
            try
            {
                if (!string.IsNullOrEmpty(oArrayList[0].ToString()))
                {
                    oUMMUsersData.UserID = oArrayList[0].ToString();
                }
            }
            catch
            {
                oUMMUsersData.UserID = string.Empty;
            }
            try
            {
                oUMMUsersData.FirstName = oArrayList[1].ToString();
            }
            catch
            {
                oUMMUsersData.FirstName = string.Empty;
            }
            try
            {
                oUMMUsersData.LastName = oArrayList[2].ToString();
            }
            catch
            {
                oUMMUsersData.LastName = string.Empty;
            }
            try
            {
                oUMMUsersData.MiddleInitial = oArrayList[3].ToString();
            }
            catch
            {
                oUMMUsersData.MiddleInitial = string.Empty;
            }
            try
            {
                oUMMUsersData.Description = oArrayList[4].ToString();
            }
            catch
            {
                oUMMUsersData.Description = string.Empty;
            }
        }

        /// <summary>
        /// To fill the UMM-Area/leve mapping for UMM 
        /// </summary>
        /// <param name="oArrayList">Array List with Data</param>
        /// <param name="oUMMUALMappingData">Object of UMM User Area Level Mappping</param>
        private void FillUMMUALMappingObject(ArrayList oArrayList, CUMMUserArealevelmappingData oUMMUALMappingData)
        {
            // Field 0 is the mapping ID, 1 the user, 2 the levels; a missing or bad ID becomes 0,
            // which the caller skips.
            try
            {
                if (!string.IsNullOrEmpty(oArrayList[1].ToString()))
                {
                    oUMMUALMappingData.UserID = oArrayList[1].ToString();
                }
            }
            catch
            {
                oUMMUALMappingData.UserID = string.Empty;
            }
            try
            {
                if (!string.IsNullOrEmpty(oArrayList[2].ToString()))
                {
                    oUMMUALMappingData.AreaLevels = oArrayList[2].ToString();
                }
            }
            catch
            {
                oUMMUALMappingData.AreaLevels = string.Empty;
            }
            try
            {
                oUMMUALMappingData.UserArealevelMappingID = (!string.IsNullOrEmpty(oArrayList[0].ToString())) ? int.Parse(oArrayList[0].ToString()) : 0;
            }
            catch
            {
                oUMMUALMappingData.UserArealevelMappingID = 0;
            }
        }

        /// <summary>
        /// To fill the User Mapping for UMM 
        /// </summary>
        /// <param name="oArrayList">Array List with Data</param>
        /// <param name="oUserMappingData">Object of UMM User Mapping</param>
        private void FillUserMappingObject(ArrayList oArrayList, CUserMappingData oUserMappingData)
        {
            // A user number of 0, from an empty or bad field, makes the caller skip the record.
            try
            {
                if (!string.IsNullOrEmpty(oArrayList[0].ToString()))
                {
                    oUserMappingData.UserID = oArrayList[0].ToString();
                }
            }
            catch
            {
                oUserMappingData.UserID = string.Empty;
            }
            try
            {
                if (!string.IsNullOrEmpty(oArrayList[1].ToString()))
                {
                    oUserMappingData.PanelName = oArrayList[1].ToString();
                }
            }
            catch
            {
                oUserMappingData.PanelName = string.Empty;
            }
            try
            {
                oUserMappingData.UserNumber = (!string.IsNullOrEmpty(oArrayList[2].ToString())) ? int.Parse(oArrayList[2].ToString()) : 0;
            }
            catch
            {
                oUserMappingData.UserNumber = 0;
            }
        }

        /// <summary>
        /// Normalises a version string to a two-digit minor and three-digit build, e.g. 3.2.1
        /// becomes 3.02.001; text that does not parse is returned unchanged.
        /// </summary>
        private string FormatFirmwareVersion(string ver)
        {
            Version firmwareVer;
            if (Version.TryParse(ver, out firmwareVer))
            {
                return firmwareVer.Major.ToString() + "." + firmwareVer.Minor.ToString("00") + "." + firmwareVer.Build.ToString("000");
            }
            else
            {
                return ver;
            }
        }
        #endregion
    }
}
