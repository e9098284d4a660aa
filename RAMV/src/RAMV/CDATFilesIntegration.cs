/*
 * A modal Windows Forms dialog that takes a folder of .dat files and stores their text in the SQL
 * Server database, one value per account. DisplayDialog saves the connection string and version
 * and shows the form. btnOK_Click checks the folder, runs CreateTables to apply the schema script
 * and load default files, then calls ShowDATFileConversion. ShowDATFileConversion reads every
 * account whose NDATFILE is 0 and passes each to WriteDATFileInDatabase, which fills
 * Accounts.BINDATA from the folder's file or from a default file. The counter fields and the
 * default-file list are shared by these two methods, and they feed a summary that goes to a
 * temporary log, which is then appended to a master log.
 */
using System;
using System.Text;
using System.Data.SqlClient;               
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Collections.Generic;
using RAMV.DataBaseManager;
using RAMV.GlobalSettings;
using RAMV.UTIL;
using RAMV.DataStorage;

using RAMV.RAMVControls;
using Bosch.CertMakerComponent.Api;
using RpsConfigurationServices;
using Bosch.CertMakerComponent.CustomControl;

namespace RAMV
{
	/// <summary>
	/// Summary description for CDATFilesIntegration.
	/// </summary>
	public class CDATFilesIntegration : Form
	{
		#region Data

		
		/// <summary>
		/// Designer container released in Dispose; the InitializeComponent shown here never assigns
		/// it, so the null check in Dispose is what runs.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Singleton set in InitializeScreenText from the constructor; every message box, log line
		/// and caption in the class reads through it.
		/// </summary>
		private CResourceManger m_oResourceManger;
       
        private System.Windows.Forms.TextBox txtDatLocation;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        
        private System.Windows.Forms.Label lblDatLocation;
        /// <summary>
        /// Set to true only at the end of a full run of ShowDATFileConversion; cancel, schema
        /// failure and any exception leave it false.
        /// </summary>
        private bool m_success;
        /// <summary>
        /// Filled by DisplayDialog, or by btnOK_Click from the automation command string.
        /// </summary>
        private string m_sqlConnectionString = String.Empty;
        /// <summary>
        /// The run first writes to the temporary log, then appends it to this master log; the
        /// finally block of ShowDATFileConversion deletes the temporary file.
        /// </summary>
        private const string DATFILE_CONVERSIONLOG = "DatFileConversion.log";
        private const string TEMPDATFILE_CONVERSIONLOG="TempDatFileConversion.log";
        /// <summary>
        /// nAccountDat is used to count the .dat files(txt file from the database) used in intrusion conversion.
        /// </summary>
        private int m_accountDat;
        /// <summary>
        /// nAccountDat is used to count the .dat files used in intrusion conversion.
        /// </summary>
        private int m_defaultAccountDat;
        /// <summary>
        /// Set to true at the start of each conversion, so the heading for the list of default
        /// files is written once, whether the summary comes from the success path or the catch
        /// block.
        /// </summary>
        private bool flag;
        /// <summary>
        /// Kept as a field so the catch block of ShowDATFileConversion can still add the failure
        /// summary to the same log writer.
        /// </summary>
        private StreamWriter sw;
        /// <summary>
        /// Gets one entry, in processing order, for each account that fell back to a default file;
        /// the summary prints them numbered from 1.
        /// </summary>
        private List<string> m_defaultAccountDatList;
        /// <summary>
        /// Total row count of dbo.Accounts, used as the progress maximum and in both summaries.
        /// </summary>
        private int m_totalAccounts;
        /// <summary>
        /// Number of accounts with NDATFILE &gt; 0; these are counted but never sent to
        /// WriteDATFileInDatabase.
        /// </summary>
        private int m_datAccounts;
        /// <summary>
        /// Lets the caller tell a user cancel apart from a failure, since Success is false in both
        /// cases.
        /// </summary>
        private bool m_cancel;
        /// <summary>
        /// When this is empty, the log writes VERSIONLESSTHAN in place of a version.
        /// </summary>
        private string m_old_RPS_version = String.Empty;
        private const string VERSIONLESSTHAN = "<= 5.4.2";
        /// <summary>
        /// Set when btnOK_Click is called with null EventArgs. It suppresses the results dialog and
        /// also appends the temporary log to UpgradeCpAndDatLog.log.
        /// </summary>
        private bool Automation=false;
        #endregion Data

        #region Constructor 
        public CDATFilesIntegration()
        {
            // Controls must exist before InitializeScreenText assigns their localized text.
            InitializeComponent();
            InitializeScreenText();
        }
        #endregion Constructor

        #region Properties
        
        /// <summary>
        /// Read by the caller after the dialog closes.
        /// </summary>
        public bool Success
        {
            get
            {
                return m_success;
            }
        }

        /// <summary>
        /// True after the Cancel button, or after a failure that happened once the progress form
        /// was already disposed.
        /// </summary>
        public bool CancelClicked
        {
            get 
            {
                return m_cancel;
            }        
        }
        #endregion

        /// <summary>
        /// Replaces the designer's placeholder captions with resource strings for the current
        /// language.
        /// </summary>
        private void InitializeScreenText()
        {   
            //Localizing the labels of this screen
            m_oResourceManger = CResourceManger.GetInstance();

            //Assign the language specific resource text to the this screens controls
            lblMsg.Text = m_oResourceManger.GetResourceString("IDS_LBL_DATMESSAGE");	                			
            lblDatLocation.Text = m_oResourceManger.GetResourceString("IDS_LBL_BROWSELOCATION");			
            Text = m_oResourceManger.GetResourceString("IDS_LBL_DATFILECONVERSION"); 
            btnBrowse.Text = m_oResourceManger.GetResourceString("IDS_LBL_BROWSE"); //"B&rowse";
            btnOK.Text = m_oResourceManger.GetResourceString("IDS_BTN_CAPTION_OK");
            btnCancel.Text = m_oResourceManger.GetResourceString("IDS_BTN_CAPTION_CANCEL");
        }

        /// <summary>
        /// Standard form cleanup; only the designer container is released here.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }

            base.Dispose( disposing );
        }

        #region User functions

        /// <summary>
        /// Shows the form modally and returns its DialogResult. The conversion itself runs inside
        /// btnOK_Click while ShowDialog is still on the stack.
        /// </summary>
        public DialogResult DisplayDialog(string sqlConnString, string rpsVersion)
        {
            m_sqlConnectionString = sqlConnString;
            m_old_RPS_version = rpsVersion;
            //default disabled
            txtDatLocation.ReadOnly = true;
            // The read-only box and its empty context menu mean the path can only come from Browse
            // or from the DatFileLocation setter.
            txtDatLocation.ContextMenu = new ContextMenu();

            //Loading Icons 
            Icon = CGlobalSettings.GetProjectIcon();

            CUtility.SetUniCodeFont(Controls);    //added to support multi lingual fonts

            // Sets the OK button state once before showing, because TextChanged has not fired for
            // a path that was set earlier.
            EnableControls();			
            return ShowDialog();
        }

        /// <summary>
        /// Closing the form ends the ShowDialog call started in DisplayDialog.
        /// </summary>
        public void DestroyDialog()
        {
            Close();
        }

        /// <summary>
        /// Serves both the OK button and a direct automated call. With null EventArgs, sender's
        /// text is split on '|' into connection string and version; for example,
        /// "Server=a;Database=b|5.5 " gives "Server=a;Database=b" and "5.5". The folder itself must
        /// already be in DatFileLocation.
        /// </summary>
        public void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (e == null)
                {
                    Automation = true;
                    String command = sender.ToString();
                    string[] commandArray = command.Split('|');
                    m_sqlConnectionString = commandArray[0];
                    m_old_RPS_version = commandArray[1].Trim();
                }
                // The folder must exist and hold at least one *.dat file directly inside it. Both
                // failures show the same message and keep the dialog open for a new choice.
                DirectoryInfo dInfo = 
                    new DirectoryInfo(txtDatLocation.Text);
                if (!Directory.Exists(txtDatLocation.Text))
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString("IDP_WRONG_DAT_PATH_SELECTED"),
                        m_oResourceManger.GetResourceString("IDS_EXCEPTION2"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (dInfo.GetFiles("*.dat").Length == 0)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString("IDP_WRONG_DAT_PATH_SELECTED"),
                        m_oResourceManger.GetResourceString("IDS_EXCEPTION2"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                m_cancel = false;
                // The form is hidden, not closed, during the long work, so the progress form
                // stands alone; DestroyDialog closes it afterwards.
                Hide();
                // Conversion runs only when the schema script succeeded; otherwise the run ends as
                // a failure without touching account data.
                if (CreateTables(m_sqlConnectionString))
                {
                    ShowDATFileConversion(m_sqlConnectionString);
                }
                else
                {
                    m_success = false;
                }

                DestroyDialog();
            }
            catch (Exception ex)
            {
                // Any exception closes the dialog and is reported through the shared error log,
                // with Success left false.
                m_success = false;
                DestroyDialog();
                CErrorLog.GetInstance().ShowMessage(ex);              
            }
        }

        /// <summary>
        /// Sets both flags before closing so the caller sees a cancel, not an open state.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {

            try
            {
                m_cancel = true;
                m_success = false;
                DestroyDialog();
            }
            catch (Exception ex)
            {
                m_success = false;
                CErrorLog.GetInstance().ShowMessage(ex);
            }
        }

        /// <summary>
        /// Opens the folder picker at the current path and replaces the path only when the user
        /// confirms.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                string strPath = "";
                FolderBrowserDialog oFolderBrowserDialog = new FolderBrowserDialog();
                oFolderBrowserDialog.Description =
                    m_oResourceManger.GetResourceString("IDS_TIP_ADD_RESTORE");
                oFolderBrowserDialog.ShowNewFolderButton = false;
                oFolderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
                strPath = txtDatLocation.Text;
                oFolderBrowserDialog.SelectedPath = strPath;
                if (oFolderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    // The trailing backslash is needed because WriteDATFileInDatabase joins folder
                    // and file name directly, e.g. "C:\Data" becomes "C:\Data\" + "eng.dat".
                    txtDatLocation.Text = oFolderBrowserDialog.SelectedPath + "\\";
                }
            }
            catch (Exception ex)
            {
                CErrorLog.GetInstance().ShowMessage(ex);
            }
        }

        #endregion User functions

        #region DATFileConversion

        /// <summary>
        /// This method is used to Convert .dat file to .txt file
        /// </summary>
        public void ShowDATFileConversion(string sSQLServerConnectString)
        {
            SqlCommand SQLCmd = null;
            SqlConnection SQLConn = null;
            CProgress SQLConversion = null;

            string strlogPath = "";
            try
            {   //taking default account dat list

                // A fresh list for each run; the per-account method adds to it through the field.
                m_defaultAccountDatList = new List<string>();
                SQLConn = new SqlConnection(sSQLServerConnectString);
                SQLConn.Open();
                flag = true;
                //creating log file 
                //get logPath
                strlogPath = CGlobalSettings.GetFolderValue(FolderType.LogFileLocation) + "DATFileConversion\\";
                if (!System.IO.Directory.Exists(strlogPath))
                    System.IO.Directory.CreateDirectory(strlogPath);
                // Opened in append mode; the finally block deletes this file, so each run's report
                // is appended to the master log only once.
                sw = new StreamWriter(strlogPath + TEMPDATFILE_CONVERSIONLOG, true);
                //Conversion statistics
                sw.WriteLine(m_oResourceManger.GetResourceString("IDS_CONVERSION_STATUS_REPORT"));
                sw.WriteLine(m_oResourceManger.GetResourceString("IDS_CONVERSION_DATETIME") + " " + DateTime.Now);
                
                // An empty version stands for an older installation and is logged as
                // VERSIONLESSTHAN.
                if (!string.IsNullOrEmpty(m_old_RPS_version))
                {
                    sw.WriteLine(m_oResourceManger.GetResourceString("IDS_RPS_VERSION") + " " + m_old_RPS_version);
                }
                else
                {
                    sw.WriteLine(m_oResourceManger.GetResourceString("IDS_RPS_VERSION") + " " + VERSIONLESSTHAN);
                }
                sw.WriteLine(m_oResourceManger.GetResourceString("IDS_SAVE_DATABASE_FOLDER") + " " + CGlobalSettings.GetFolderValue(FolderType.UserDatabase));
                sw.WriteLine();
                // Logs the same folder that WriteDATFileInDatabase will read from: the chosen
                // path, or the database folder when the path is empty.
                if (txtDatLocation.Text.Length != 0)
                {
                    sw.WriteLine(m_oResourceManger.GetResourceString("IDS_SELECTED_LOCATION") + " " + txtDatLocation.Text.Trim());
                }
                else
                {
                    sw.WriteLine(m_oResourceManger.GetResourceString("IDS_SELECTED_LOCATION") + " " + CGlobalSettings.GetDataBaseFolder());
                }
                sw.WriteLine();
                SQLConversion = new CProgress();
                SQLConversion.Text = m_oResourceManger.GetResourceString("IDS_LBL_DATFILECONVERSION");
                // Executing query to count total account records
                SQLCmd = new SqlCommand("select count(*) from dbo.Accounts", SQLConn);
                // count(*) returns an int, so the direct cast holds.
                m_totalAccounts = (int)SQLCmd.ExecuteScalar();
                SQLCmd.Dispose();

                // Executing query to count total account records with non empty dat files
                SQLCmd = new SqlCommand("select count(*) from dbo.Accounts where NDATFILE>0", SQLConn);
                m_datAccounts = (int)SQLCmd.ExecuteScalar();
                SQLCmd.Dispose();

                // To get IntrusionPanelGUID and NDatfile from the Account table                                              
                SQLCmd = new SqlCommand("select IntrusionPanelGUID, NDATFILE from dbo.Accounts where NDATFILE  = 0 order by NDATFILE", SQLConn);

                // SQLConn stays busy with this open reader, so WriteDATFileInDatabase opens its
                // own connection for each account.
                SqlDataReader oSQLDataRead = SQLCmd.ExecuteReader();
                if (oSQLDataRead.HasRows)
                {

                    int nStep = 0;
                    SQLConversion.ProgressValue = nStep;
                    // The maximum counts every account, but only rows with NDATFILE = 0 advance
                    // the bar; with 10 accounts and 3 having NDATFILE > 0, it stops at "7 of 10".
                    SQLConversion.ProgressMax = m_totalAccounts;
                    while (oSQLDataRead.Read())
                    {
                        string sPanelGUID = oSQLDataRead[0].ToString(); // Panel guid
                        string sNDatFile = oSQLDataRead[1].ToString(); // dat file

                        nStep++;
                        SQLConversion.ProgressValue = SQLConversion.ProgressValue + 1;
                        SQLConversion.Show();
                        SQLConversion.ProgressText = nStep.ToString() + " " + "of" + " " + m_totalAccounts.ToString();

                        // Any exception thrown here leaves the loop and goes to the catch block
                        // below, which writes the failure summary.
                        WriteDATFileInDatabase(sPanelGUID, sNDatFile, sSQLServerConnectString);


                        // Application.DoEvents() is to get the control in executing proper sequence
                        Application.DoEvents();

                    }
                }

                SQLConn.Close();
                SQLCmd.Dispose();
                // Summary of the successful run: total, accounts with NDATFILE > 0, files read
                // from the folder, then accounts that used a default file.
                sw.WriteLine(m_oResourceManger.GetResourceString("IDS_RUN_SUMMARY"));
                sw.WriteLine(m_oResourceManger.GetResourceString("IDS_TOTAL_NUMBER_ACCOUNT") + " " + m_totalAccounts);
                if (m_datAccounts > 0)
                {
                    sw.WriteLine(m_datAccounts + " " + m_oResourceManger.GetResourceString("IDS_SUMMARY_ACCOUNT_CONTAIN_DATFILE"));
                }
                sw.WriteLine(m_accountDat + " " + m_oResourceManger.GetResourceString("IDS_SUMMARY_ACCOUNT_UPDATED"));
                if (m_defaultAccountDat > 0)
                {
                    sw.WriteLine(m_defaultAccountDat + " " + m_oResourceManger.GetResourceString("IDS_SUMMARY_ACCOUNT_DEFALT_DATFILE"));
                    // The flag makes sure the heading above the list of default files appears
                    // once.
                    if (flag)
                    {
                        sw.WriteLine();
                        sw.WriteLine(m_oResourceManger.GetResourceString("IDS_BELOW_PANELS_DEFAULT_DATFILE"));
                        flag = false;
                    }
                    for (int i = 0; i < m_defaultAccountDatList.Count; i++)
                    {
                        sw.WriteLine((i + 1) + ")" + m_defaultAccountDatList[i].ToString());
                    }
                }                
                sw.WriteLine(m_oResourceManger.GetResourceString("IDS_CONVERSION_SUCCESS_MESSAGE"));
                sw.WriteLine();
                
                // The writer must be closed before AppendMasterFileWithChild reads the temporary
                // file.
                sw.Close(); 
                // Closing the progress bar pseudo dialog box
                SQLConversion.Close();
                SQLConversion = null;

                string txtFile = strlogPath + TEMPDATFILE_CONVERSIONLOG;
                string destinationFile = strlogPath + DATFILE_CONVERSIONLOG;

                if (File.Exists(txtFile))
                {
                    AppendMasterFileWithChild(destinationFile, txtFile);
                }

                // Automated runs skip the results dialog and only log.
                if (!Automation)
                {
                    // Displaying the summary when the conversion is completed
                    CDATFileIntegrationResults oDATResults = new CDATFileIntegrationResults(m_totalAccounts, m_accountDat, m_defaultAccountDat, m_datAccounts, true);
                    oDATResults.DisplayDialog();
                }
                m_success = true;
            }

            catch (Exception ex)
            {
                // Failure path: release the database objects, then finish the log with a failure
                // summary, as long as the writer was created.
                if (SQLConn != null)
                    SQLConn.Close();
                if (SQLCmd != null)
                    SQLCmd.Dispose();
                if (sw != null)
                {

                    // A progress form that was already disposed when the failure happened turns
                    // the result into a cancel for CancelClicked.
                    if (SQLConversion.IsDisposed == true)
                    {
                        m_cancel = true;
                    }

                    sw.WriteLine(m_oResourceManger.GetResourceString("IDS_RUN_SUMMARY"));
                    sw.WriteLine(m_oResourceManger.GetResourceString("IDS_CONVERSION_FAILED_MESSAGE"));
                    sw.WriteLine(m_oResourceManger.GetResourceString("IDS_TOTAL_NUMBER_ACCOUNT") + " " + m_totalAccounts);

                    if (m_datAccounts > 0)
                    {
                        sw.WriteLine(m_datAccounts + " " + m_oResourceManger.GetResourceString("IDS_SUMMARY_ACCOUNT_CONTAIN_DATFILE"));
                    }
                    sw.WriteLine(m_accountDat + " " + m_oResourceManger.GetResourceString("IDS_SUMMARY_ACCOUNT_UPDATED"));
                    int TotalProcessed=0;
                    if (m_defaultAccountDat > 0)
                    {
                        sw.WriteLine(m_defaultAccountDat + " " + m_oResourceManger.GetResourceString("IDS_SUMMARY_ACCOUNT_DEFALT_DATFILE"));
                        // Accounts left unhandled, e.g. 10 total minus (4 read + 2 default + 3
                        // with NDATFILE > 0) gives 1 reported as not upgraded.
                        TotalProcessed = (m_totalAccounts - (m_accountDat + m_defaultAccountDat + m_datAccounts));
                        sw.WriteLine(TotalProcessed.ToString() + " " + m_oResourceManger.GetResourceString("IDS_SUMMARY_ACCOUNT_NOT_UPGRADED"));
                        if (flag)
                        {
                            sw.WriteLine();
                            sw.WriteLine(m_oResourceManger.GetResourceString("IDS_BELOW_PANELS_DEFAULT_DATFILE"));
                            flag = false;
                        }
                        for (int i = 0; i < m_defaultAccountDatList.Count; i++)
                        {
                            sw.WriteLine((i + 1) + ")" + m_defaultAccountDatList[i].ToString());

                        }
                        
                    }
                    else
                    {
                        TotalProcessed = (m_totalAccounts - (m_accountDat + m_defaultAccountDat + m_datAccounts));
                        sw.WriteLine(TotalProcessed.ToString() + " " + m_oResourceManger.GetResourceString("IDS_SUMMARY_ACCOUNT_NOT_UPGRADED"));
                    }
                    
                    sw.WriteLine(m_oResourceManger.GetResourceString("IDS_CONVERT_AGAIN_PROPOST"));
                    sw.WriteLine();                    
                    sw.Close();

                    // The false argument marks the results dialog as a failed run; the log is
                    // merged into the master log before the dialog shows.
                    CDATFileIntegrationResults oDATResults = new CDATFileIntegrationResults(m_totalAccounts, m_accountDat, m_defaultAccountDat, m_datAccounts, false);
                    string txtFile = strlogPath + TEMPDATFILE_CONVERSIONLOG;
                    string destinationFile = strlogPath + DATFILE_CONVERSIONLOG;
                    if (File.Exists(txtFile))
                    {
                        AppendMasterFileWithChild(destinationFile, txtFile);
                    }                   
                    oDATResults.DisplayDialog();
                    SQLConversion.Close();
                    SQLConversion.Dispose();
                    m_success = false;
                }

            }
            finally
            {
                // Runs on both paths. In automation the temporary report is also appended to
                // UpgradeCpAndDatLog.log, but only if that file already exists. The temporary file
                // is then deleted so the next run starts empty.
                string tempText = strlogPath + TEMPDATFILE_CONVERSIONLOG;
                if (Automation)
                {
                    string txtFile = strlogPath + "UpgradeCpAndDatLog.log";
                    if (File.Exists(txtFile))
                    {
                        AppendMasterFileWithChild(txtFile, tempText);
                    }
                }

                if (File.Exists(tempText))
                {
                    File.Delete(tempText);
                }
            }
        }

        /// <summary>
        /// This method is used to append child text with master text
        /// </summary>
        /// <param name="sMaster"></param>
        /// <param name="sChild"></param>
        private void AppendMasterFileWithChild(string sMaster, string sChild)
        {
            // Reads the whole child file and appends it to the master with Encoding.Default on
            // both sides, so text passes through unchanged; an append-mode StreamWriter creates a
            // missing master. Errors are shown, not thrown, so the caller continues.
            try
            {
                StreamReader objReader = new StreamReader(sChild, Encoding.Default);
                string strtext = objReader.ReadToEnd();
                objReader.Close();
                StreamWriter swriter = new StreamWriter(sMaster, true, Encoding.Default);
                swriter.Write(strtext);
                swriter.Close();
            }
            catch (Exception e)
            {
                CErrorLog.GetInstance().ShowMessage(e);
            }
        }

        /// <summary>
        /// This method is used to update dat file to the specified IntrusionPanelGUID
        /// </summary>
        /// <param name="sPanelGUID">variable used to hold the IntrusionPanelGUID</param>
        /// <param name="sDatFileName">variable used to hold the dat file from the Accounts table</param>
        /// <param name="sSQLConnection">variable holds the connection string</param>
        private void WriteDATFileInDatabase(string sPanelGUID, string sDatFileName, string sSQLConnection)
        {
            SqlConnection SQLConn = null;
            SqlCommand SQLCmd = null;
            string filename = String.Empty;
            try
            {
                // Panels with a row in IC520SubType are skipped entirely and change no counter.
                SQLConn = new SqlConnection(sSQLConnection);
                SQLConn.Open();
                // To find out whether the panel is 520
                SQLCmd = new SqlCommand("select count(*) from IC520SubType where IntrusionPanelGUID=@IntrusionPanelGUID", SQLConn);
                SQLCmd.Parameters.AddWithValue("@IntrusionPanelGUID", sPanelGUID);
                int nCount = (int)SQLCmd.ExecuteScalar();
                SQLCmd.Dispose();
                SQLConn.Close();

                // For 520 panels .dat file not required
                if (nCount == 0)
                {
                    string strFilePath = "";
                    // The stored file name is appended to the chosen folder, or to the database
                    // folder when no folder is set.
                    if (txtDatLocation.Text.Length != 0)
                    {
                        strFilePath = txtDatLocation.Text.Trim() + sDatFileName;
                    }
                    else
                    {
                        strFilePath = CGlobalSettings.GetDataBaseFolder() + sDatFileName;
                    }

                    //checking for file existance
                    if (!File.Exists(strFilePath))
                    {
                        // When the file is missing, the panel's type selects a default file path
                        // in accountsDatFiles, and that path's Data is read from
                        // CONFIGMANAGERFILES.
                        SQLConn.Open();
                        SQLCmd = new SqlCommand("select panelType from panel where IntrusionPanelGUID=@IntrusionPanelGUID", SQLConn);
                        SQLCmd.Parameters.AddWithValue("@IntrusionPanelGUID", sPanelGUID);
                        int panelType = (int)SQLCmd.ExecuteScalar();
                        SQLCmd.Dispose();
                        SQLCmd = new SqlCommand("select AccountDat from accountsDatFiles where PanelType=@PanelType", SQLConn);
                        SQLCmd.Parameters.AddWithValue("@PanelType", panelType);
                        string defaultdatFile = SQLCmd.ExecuteScalar().ToString();
                        SQLCmd.Dispose();
                        // Reads the content of the dat file from the database
                        SQLCmd = new SqlCommand("select Data from CONFIGMANAGERFILES where Path=@Path", SQLConn);
                        SQLCmd.Parameters.AddWithValue("@Path", defaultdatFile);
                        SqlDataReader oFileData = SQLCmd.ExecuteReader();
                        // If several rows match the path, the last one read is the value stored.
                        while (oFileData.Read())
                        {
                            filename = oFileData[0].ToString();
                        }
                        SQLConn.Close();
                        SQLCmd.Dispose();
                        //incrementing the no of acc files with demo .dat files
                        m_defaultAccountDat++;
                        m_defaultAccountDatList.Add(defaultdatFile);
                    }
                    else
                    {
                        //Read the contents of the .dat file
                        StreamReader oStreamRead = new StreamReader(strFilePath, Encoding.Default);
                        filename = oStreamRead.ReadToEnd();
                        oStreamRead.Close();
                        m_accountDat++;
                    }
                    // uploads the file
                    SQLConn.Open();
                    SQLCmd = new SqlCommand("update dbo.Accounts set BINDATA=@BinData where IntrusionPanelGUID=@IntrusionPanelGUID", SQLConn);
                    SQLCmd.Parameters.AddWithValue("@BinData", filename);
                    SQLCmd.Parameters.AddWithValue("@IntrusionPanelGUID", sPanelGUID);
                    SQLCmd.ExecuteNonQuery();
                    SQLCmd.Dispose();
                    SQLConn.Close();
                }
            }
            // When any exception occurs close all the open connection and throw the exception
            catch (SqlException exe)
            {
                if (SQLConn != null)
                    SQLConn.Close();

                if (SQLCmd != null)
                    SQLCmd.Dispose();
                throw exe;
            }
        }

        #endregion DATFileConversion

        #region SchemaChanges   
	   
        /// <summary>
        /// This method is used to change schema in database
        /// </summary>
        /// <param name="sSQLServerConnectString"></param>
        /// <returns>true if schema changes are successful, else false</returns>
        private bool CreateTables(string sSQLServerConnectString)
        {
            // Runs the hybrid SQL script through CConfigurationDialog. If that succeeds, each row
            // of CONFIGMANAGERFILES is passed back to it as a path and text pair. The return value
            // decides whether btnOK_Click goes on to the conversion.
            SqlCommand SQLCmd = null;
            SqlConnection SQLConn = null;

            try
            {
                SQLConn = new SqlConnection(sSQLServerConnectString);
                string sSQLScriptPath = CGlobalSettings.GetFolderValue(FolderType.SQLServerRoot) + CConstClass.SQL_SCRIPT_HYBIRD_FILE;
                CConfigurationDialog cs = new CConfigurationDialog();
                bool result = cs.ExecuteSql(SQLConn, sSQLScriptPath);
                if (result)
                {
                    SQLConn.Open();
                    //getting the data of .dat file from database
                    SQLCmd = new SqlCommand("select Path,cast(convert(varbinary(max),Data) as varchar(max)) from CONFIGMANAGERFILES", SQLConn);

                    SqlDataReader oSQLDataReader = SQLCmd.ExecuteReader();
                    if (oSQLDataReader.HasRows)
                    {
                        while (oSQLDataReader.Read())
                        {
                            string path = oSQLDataReader[0].ToString();
                            string data = oSQLDataReader[1].ToString();
                            cs.WriteDefaultDATFileInDatabase(path, data, sSQLServerConnectString);
                        }
                    }
                    SQLCmd.Dispose();
                    oSQLDataReader.Close();
                    SQLConn.Close();
                }
                cs.Dispose();

                return result;

            }
            catch (Exception)
            {
                if (SQLConn != null)
                    SQLConn.Close();

                if (SQLCmd != null)
                    SQLCmd.Dispose();

                // Any exception, including one from the script run, reports a schema failure
                // instead of propagating.
                return false;
            }
        }
        #endregion SchemaChanges 

        #region EventHandlers

        /// <summary>
        /// Keeps the OK button state in step with the path, including paths set by Browse or by
        /// DatFileLocation.
        /// </summary>
        private void txtDatLocation_TextChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        /// <summary>
        /// OK is enabled for any non-empty path; btnOK_Click checks whether the folder exists.
        /// </summary>
        private void EnableControls()
        {
             if (txtDatLocation.Text == String.Empty)
             {
                 btnOK.Enabled = false;
             }
             else 
             {
                 btnOK.Enabled = true;
             }

          }
        #endregion EventHandlers

        #region Accessors

        /// <summary>
        /// Lets callers, such as an automated run, supply the folder that the read-only text box
        /// would otherwise only get from Browse; setting it raises TextChanged and enables OK.
        /// </summary>
        public string DatFileLocation 
        {
            get
            {
                return txtDatLocation.Text;
            }
            set
            {
                txtDatLocation.Text = value;
            }
        }
        
        #endregion Accessors

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtDatLocation = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblMsg = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblDatLocation = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtDatLocation
            // 
            this.txtDatLocation.BackColor = System.Drawing.SystemColors.Control;
            this.txtDatLocation.Location = new System.Drawing.Point(32, 85);
            this.txtDatLocation.Name = "txtDatLocation";
            this.txtDatLocation.ReadOnly = true;
            this.txtDatLocation.Size = new System.Drawing.Size(299, 20);
            this.txtDatLocation.TabIndex = 0;
            this.txtDatLocation.TabStop = false;
            this.txtDatLocation.TextChanged += new System.EventHandler(this.txtDatLocation_TextChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(337, 82);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 25);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.Location = new System.Drawing.Point(29, 7);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(383, 57);
            this.lblMsg.TabIndex = 2;
            this.lblMsg.Text = "These conversion utilities will convert your eng.dat file to a database. This is " +
                "a one-time process and cannot be undone. Do you want to continue?";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(32, 111);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(113, 111);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblDatLocation
            // 
            this.lblDatLocation.Location = new System.Drawing.Point(29, 66);
            this.lblDatLocation.Name = "lblDatLocation";
            this.lblDatLocation.Size = new System.Drawing.Size(106, 13);
            this.lblDatLocation.TabIndex = 4;
            this.lblDatLocation.Text = "lblDatLocation";
            // 
            // CDATFilesIntegration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(427, 141);
            this.Controls.Add(this.lblDatLocation);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtDatLocation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CDATFilesIntegration";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dat File Conversion";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        

	}

}
