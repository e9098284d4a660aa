/*
 * Shows a read-only summary of a .dat file integration run. The caller passes the account counts
 * and a success flag to the constructor, then calls DisplayDialog. DisplayDialog localizes the
 * form, builds a multi-line report in txtResult and shows it modally. The log button opens the
 * conversion log unless a Notepad window with one of two exact titles is already open, and OK
 * closes the form. DisplayDialog must come after the constructor, because the counts and the
 * success flag are only stored there.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RAMV.DataBaseManager;
using RAMV.GlobalSettings;

namespace RAMV
{
    /// <summary>
    /// Created as a part of the user story 441139-  .dat file integration
    /// When user chooses to integrate databases,the conversion results will be 
    /// displayed in a window
    /// </summary>
    public partial class CDATFileIntegrationResults : System.Windows.Forms.Form
    {
        
        /// <summary>
        /// Stays null until InitializeScreenText runs, and DisplayDialog reads it right after that
        /// call to build the report lines.
        /// </summary>
        CResourceManger m_oResourceManger = null;
        int totalAccounts=0;
        int accountsConverted=0;
        int accountsReplaced = 0;
        const string DATFILE_CONVERSIONLOG = "DatFileConversion.log";        
        bool integrationSuccess = false;
        int datAccounts = 0; //User story 443568
        /// <summary>
        /// Derived in DisplayDialog from the other counts; it has no value until then.
        /// </summary>
        int notConvertedAccs = 0;
        /// <summary>
        /// Only stores the values; no text is built until DisplayDialog runs.
        /// </summary>
        public CDATFileIntegrationResults(int totalAccs, int accsConverted, int accsReplaced, int datAccs, bool success)
        {
            InitializeComponent();
            totalAccounts = totalAccs;
            accountsConverted = accsConverted;
            accountsReplaced = accsReplaced;
            integrationSuccess = success;
            datAccounts = datAccs;//User story 443568
        }

        /// <summary>
        /// Method to initialize the resource strings
        /// </summary>
        private void InitializeScreenText()
        {
            m_oResourceManger = CResourceManger.GetInstance();            
            // Replaces any earlier text, so the report always begins with the completion sentence;
            // on failure DisplayDialog appends the error sentence after it.
            txtResult.Text = m_oResourceManger.GetResourceString("RAMV::10513", "The .dat file integration completed successfully.");
            btnViewCoversionLog.Text = m_oResourceManger.GetResourceString("RAMV::10514", "&View Conversion Log");           
            btnOK.Text = m_oResourceManger.GetResourceString("RAMV::10045", "OK");

            if (integrationSuccess)
            {
                Text = m_oResourceManger.GetResourceString("RAMV::10515", "DAT File Integration Results");
            }
            else
            {
                Text = m_oResourceManger.GetResourceString("RAMV::10516", "DAT File Integration Failed");
            }
        }

        /// <summary>
        /// Used to display the .dat integration results dialog
        /// </summary>
        public DialogResult DisplayDialog()
        {
            Icon = CGlobalSettings.GetProjectIcon();
            CUtility.SetUniCodeFont(this.Controls);
            // Must run before the lines below, because it resets txtResult.Text and assigns
            // m_oResourceManger, which the appends use.
            InitializeScreenText();

            if (!integrationSuccess)
            {
                txtResult.Text = txtResult.Text + "\r\n" + m_oResourceManger.GetResourceString("RAMV::10517", "The .dat file integration completed with some errors.");
            }
            txtResult.Text = txtResult.Text + "\r\n" + m_oResourceManger.GetResourceString("RAMV::10518", "Accounts in the database") + ":  " + totalAccounts.ToString();

            //User story 443568
            if (datAccounts > 0)
            {
                txtResult.Text = txtResult.Text + "\r\n" + datAccounts.ToString() + "  " +  m_oResourceManger.GetResourceString("RAMV::10519","account(s) present in the .dat file and already configured in the RPS database have been skipped.");
            }

            // Each count line is added only when its count is above zero, so a zero count leaves
            // no line.
            if (accountsConverted > 0)
            {
                txtResult.Text = txtResult.Text + "\r\n" + accountsConverted.ToString() + "  " + m_oResourceManger.GetResourceString("RAMV::10520", "account(s) from the .dat file have been added to the RPS database.");
            }
            if (accountsReplaced > 0)
            {
                txtResult.Text = txtResult.Text + "\r\n" + accountsReplaced.ToString() + "  " + m_oResourceManger.GetResourceString("RAMV::10521", "account(s) in the RPS database have been replaced with those in the .dat file.");
            }

            // Example: 10 total, 4 converted, 2 replaced and 1 skipped gives 10 - 7 = 3. If the
            // parts add up to more than the total, the result is negative, and the check below
            // drops that line just as it does for zero.
            notConvertedAccs = (totalAccounts - (accountsConverted + accountsReplaced + datAccounts));//User story 443568
            // The not-integrated line appears only for a failed run, even when the count is
            // positive.
            if (notConvertedAccs > 0 && !integrationSuccess)
            {
                txtResult.Text = txtResult.Text + "\r\n" + notConvertedAccs.ToString() + "  " + m_oResourceManger.GetResourceString("RAMV::10522", "account(s) from the .dat file  have not been integrated with the RPS database due to corrupt file or invalid data.");
            }
            // Returns the ShowDialog result; the OK button calls Close without setting a result,
            // and WinForms then reports Cancel.
            return ShowDialog();
        }

        /// <summary>
        /// Handles the Click event of the btnViewCoversionLog control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnViewCoversionLog_Click(object sender, EventArgs e)
        {
            try
            {
                // The file name is joined straight onto the folder value, so that value must end
                // with a path separator.
                string LogFilePath = CGlobalSettings.GetFolderValue(FolderType.LogFile) + DATFILE_CONVERSIONLOG;
                bool isNotepadProcess = false;
                Process[] processlist = Process.GetProcesses();

                //If Untitled-Notepad or DatFileConversion.log-Notepad is already opened, do not open notepad again
                for (int i = 0; i < processlist.Length; i++)
                {
                    // Window titles must match exactly; if either title is found, nothing is
                    // opened.
                    if (processlist[i].MainWindowTitle.Equals(DATFILE_CONVERSIONLOG + "-Notepad")
                        || processlist[i].MainWindowTitle.Equals("Untitled-Notepad"))
                    {
                        isNotepadProcess = true;
                        break;
                    }
                }
                if (!isNotepadProcess)
                {
                    // If the log file does not exist, the click does nothing and shows no message.
                    if (System.IO.File.Exists(LogFilePath))
                    {
                        Process objNotepad = new Process();
                        // The log path itself is started, so the system opens it with the program
                        // associated with the file type.
                        ProcessStartInfo objNotepadStart = new ProcessStartInfo(LogFilePath);
                        objNotepad.StartInfo = objNotepadStart;
                        objNotepad.Start();
                    }
                }
            }
            catch (Exception exc)
            {
                // Any failure while listing processes or starting the viewer is reported to the
                // user instead of being raised.
                CErrorLog.GetInstance().ShowMessage(exc);
            }
        }

        /// <summary>
        /// Public so that callers can also close the dialog; it only calls Close.
        /// </summary>
        public void DestroyDialog()
        {
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DestroyDialog();
        }
    }
}
