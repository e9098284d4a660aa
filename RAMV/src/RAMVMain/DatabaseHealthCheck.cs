/*
 * Runs up to eight readiness checks on a background worker and shows each result as an icon beside
 * its row. Three checks concern this PC (OS and virtual machine, system locale, TLS), and five
 * concern the SQL Server described by the constructor arguments (instance, create permission,
 * upgrade permission, collation, backup space). The two check boxes choose which groups run.
 * btnCheckStatus_Click resets icons, flags and borders, then starts a fresh BackgroundWorker whose
 * DoWork calls PerformPCChecks and then PerformDatabaseChecks for the ticked groups. Each check
 * reports a tuple of success, target picture box and exception flag; the progress path counts
 * successes and loads a green, yellow or red icon, and the completion handler writes a pass
 * message or the number of failures. After a run, clicking a yellow or red icon shows its
 * recommendation or the internal-error text, chosen by comparing the box's ImageLocation with the
 * icon paths.
 */
using Microsoft.Win32;
using RAMV.GlobalSettings;
using RAMV.UTIL;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Management;
using System.Windows.Forms;

namespace RAMVMain
{
    /// <summary>
    /// This class will check all the RPS Recommended settings are available in the System.
    /// </summary>
    /// 
    public class DatabaseHealthCheck : Form
    {
        #region "Properties and Constants"
        
        /// <summary>
        /// SetFileName maps PassResult to the green tick and FailResult to the yellow icon;
        /// SystemException, like any other string, falls to the default branch and yields the red
        /// error icon.
        /// </summary>
        private const string PassResult = "pass";
        private const string FailResult = "fail";
        private const string SystemException = "Error";

        #region "Recommendation Messages"

        /// <summary>
        /// Recommendation texts shown by the picture box click handlers when a row shows the yellow
        /// icon; this one belongs to the upgrade permission row, while CreateDatabaseFailed belongs
        /// to the create permission row.
        /// </summary>
        private const string DBPermissionsFailed = 
            "The logged in Database User does not have permissions to upgrade the database.\n" +
            "The user must have db_owner permission to upgrade the database.\n" +
            "See the RPS Help for more information.";

        private const string TLSSettingsFailed = 
            "TLS 1.2 is not enabled on your system. Please enable it to " +
            "ensure secure communication.";

        private const string BackupSpaceFailed = 
            "RPS Database PC does not have sufficient space for database " +
            "backup. Make sure enough space is available before " +
            "upgrading the database.";

        private const string SQLInstanceFailed = 
            "RPS does not support the current Microsoft SQL Instance.\nPlease make sure to " +
            "install SQL Server 2012/2014/2016/2017 for a more efficient RPS Upgrade.\n" +
            "See the RPS Help for more information.";

        private const string SystemLocaleFailed = 
            "RPS does not support the current System Locale. " +
            "Please apply the En-US as your System Locale for a more efficient RPS Upgrade.\n";

        private const string OSSupportedFailed =
            "This OS is not recommended for RPS Installation. " +
            "See the RPS Help for more information";

        private const string RPSInstalledInVM =
            "Installing RPS in Virtual Machine is not recommended. " +
            "See the RPS Help for more information";

        private const string CreateDatabaseFailed =
           "The logged in Database User does not have permissions to create a new " +
           "database.\nThe user must have sysadmin or Control server permission to " +
           "create a new database.\nSee the RPS Help for more information.";

        private const string CollationFailed =
            "RPS does not support Server Collation other than " +
            "SQL_Latin1_General_CP1_CI_AI. Please make sure that the Server Collation " +
            "is set to SQL_Latin1_General_CP1_CI_AI.";

        #endregion

        #region "Tooltip Messages"

        private const string SystemExceptionMessage = 
            "RPS failed to perform this check due to an internal error. Please refer " +
            "RPSApplication.log file for more details";

        #endregion

        /// <summary>
        /// Totals used by the progress text and the summary: 3 PC checks, 5 database checks, and 8
        /// when both groups run. They must equal the number of ReportProgress calls in
        /// PerformPCChecks and PerformDatabaseChecks, and the database indices start after 3 when
        /// both run, so adding a check means changing these values and that offset together.
        /// </summary>
        private const int RPSPCChecks = 3;
        private const int RPSDatabaseChecks = 5;
        private const int NumberOfChecks = 8;

        private bool makeGifVisible = false;
        /// <summary>
        /// Singletons fetched in the constructor; the resource manager supplies the F1 help keyword
        /// and the log manager records every caught check failure.
        /// </summary>
        private RAMV.CResourceManger m_oResourceManger;
         private RalsaRa.CLogFileManager m_logFileManager;
        /// <summary>
        /// Worker of the current run, or null when no run has started or the last one has finished,
        /// since BgwRunWorkerCompleted clears it. The icon click handlers act only when it is null
        /// or not busy, so results cannot be opened while a run is still writing them.
        /// </summary>
        private BackgroundWorker m_oBackgroundWorker = null;
        /// <summary>
        /// Per-check results written on the worker thread. InitializeFlags sets them all to false
        /// before each run; an exception report reuses whatever value its flag holds when the check
        /// throws, and pbOSVersion_Click reads isRPSinstalledInVM after the run to pick its
        /// message.
        /// </summary>
        private bool isOSSupported = false;
        private bool isRPSinstalledInVM = false;
        private bool isLocaleSupported = false;
        private bool isInstanceSupported = false;
        private bool isCollationSupported = false;
        private bool isTLSVerfied = false;
        private bool isDiskSpaceAvailable = false;
        private bool isCreateDatabasePermissionsAvailable = false;
        private bool isUpgradeDatabasePermissionsAvailable = false;
        /// <summary>
        /// One success counter per check-box combination: successCount when both groups run,
        /// pcCheckSuccessCount for PC only, databaseCheckSuccessCount for database only. Only the
        /// counter for the current combination is incremented, and all three are zeroed in the
        /// finally block of BgwRunWorkerCompleted.
        /// </summary>
        private int successCount = 0;
        private int pcCheckSuccessCount = 0;
        private int databaseCheckSuccessCount = 0;
        /// <summary>
        /// Connection parameters kept from the constructor and passed unchanged to the
        /// DBHealthValidation that performs the database checks.
        /// </summary>
        private readonly string ServerName = string.Empty;
        private readonly string DatabaseName = string.Empty;
        private readonly string UserName = string.Empty;
        private readonly string Password = string.Empty;
        private readonly string AuthMode = string.Empty;
        private readonly string sConnectionString = string.Empty;
        /// <summary>
        /// Supplies F1 help for the form; its namespace, navigator and topic keyword are set in the
        /// constructor.
        /// </summary>
        private HelpProvider oHelp = new HelpProvider();
        #endregion

        #region "Constructor"
        /// <summary>
        /// Constructor
        /// </summary>
        public DatabaseHealthCheck(string serverName, string databaseName,
            string userName, string password, string authMode)
        {
            // Every step sits in one try with an empty catch, so a failure ends construction
            // silently and the steps after it are skipped. The credentials are stored before the
            // progress image is loaded, so a missing image file does not lose them, but it does
            // skip the F1 help setup.
            try
            {
                //Initialize the Controls
                InitializeComponent();

                // Must follow InitializeComponent, which creates the picture boxes; the eight
                // result boxes then stay hidden until a check reports into them.
                DisablePictureBox();

                m_oResourceManger = RAMV.CResourceManger.GetInstance();
                m_logFileManager = RalsaRa.CLogFileManager.GetInstance();

                ServerName = serverName;
                DatabaseName = databaseName;
                UserName = userName;
                Password = password;
                AuthMode = authMode;

                // Load the progress gif
                string sGifFilePath = CGlobalSettings.GetResourcesFolder()
                    + Resources.ProgressGif;

                // Image.FromFile throws when the file is missing or is not a valid image, which
                // lands in the empty catch below and leaves pbGIF without an animation.
                pbGIF.Image = Image.FromFile(sGifFilePath);

                #region "F1 help"
                // With HelpNavigator.Topic, pressing F1 on the form opens the help file named by
                // HelpNamespace at the topic given by the keyword resource.
                oHelp.HelpNamespace =
                    CGlobalSettings.HelpNamespace;

                oHelp.SetHelpNavigator(this, HelpNavigator.Topic);

                oHelp.SetHelpKeyword(this,
                                    m_oResourceManger.GetResourceString(Resources.ApplicationResource,
                                                                        Resources.DBHealthCheckFormKeyword));
                #endregion
            }
            catch (Exception /*ex*/)
            {
            }
        }


        /// <summary>
        /// Method to set all pictureboxes to invisible.
        /// </summary>
        private void DisablePictureBox()
        {
            // Covers the eight result boxes but not pbGIF. Called at construction, at the start of
            // each run and on close, so icons from a previous run disappear before new results
            // arrive.
            pbCollation.Visible = false;
            pbInstance.Visible = false;
            pbOSVersion.Visible = false;
            pbPermission.Visible = false;
            pbSystemLocale.Visible = false;
            pbTLSSettings.Visible = false;
            pbBAKSpace.Visible = false;
            pbUpgradePermission.Visible = false;
        }

        /// <summary>
        /// Method to set border to none.
        /// </summary>
        private void SetDefaultBorderStyle()
        {
            // Removes the FixedSingle border that M_oBackgroundWorker_ProgressChanged adds to
            // failed or errored rows, so only rows failing in the new run are outlined; passed
            // rows never receive a border.
            pbCollation.BorderStyle = BorderStyle.None;
            pbInstance.BorderStyle = BorderStyle.None;
            pbBAKSpace.BorderStyle = BorderStyle.None;
            pbUpgradePermission.BorderStyle = BorderStyle.None;
            pbPermission.BorderStyle = BorderStyle.None;
            pbTLSSettings.BorderStyle = BorderStyle.None;
            pbSystemLocale.BorderStyle = BorderStyle.None;
            pbOSVersion.BorderStyle = BorderStyle.None;
        }


        /// <summary>
        /// Method to handle the close button click.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // CancelAsync only sets the worker's CancellationPending flag; it is allowed because
            // WorkerSupportsCancellation is set to true when the worker is created, and without
            // that the call would throw InvalidOperationException.
            if (m_oBackgroundWorker != null && m_oBackgroundWorker.IsBusy)
            {
                m_oBackgroundWorker.CancelAsync();
            }

            DisablePictureBox();
            // btnClose is also the form's CancelButton, so pressing Esc runs this same handler.
            Close();
        }

        /// <summary>
        /// Method to set filename.
        /// </summary>
        private string SetFileName(string result)
        {
            string sFileName;
            try
            {
                // Example: "fail" selects Resources.YellowInfo, while "Error" or any unknown
                // string selects Resources.RedError.
                switch (result)
                {
                    case PassResult:
                        sFileName = Resources.GreenTick;
                        break;
                    case FailResult:
                        sFileName = Resources.YellowInfo;
                        break;
                    default:
                        sFileName = Resources.RedError;
                        break;
                }
                // Path.Combine with a single argument returns that argument unchanged, so the
                // result is the resources folder and file name joined by plain concatenation. The
                // click handlers compare ImageLocation with Path.Combine(folder, name), which
                // produces the same string only when the folder string already ends with a
                // directory separator.
                return System.IO.Path.Combine(CGlobalSettings.GetResourcesFolder() + sFileName);
            }
            catch (Exception)
            {
                // If building the path throws, the red error icon path is returned instead, so the
                // row still shows an icon when the file exists.
                return CGlobalSettings.GetResourcesFolder() + Resources.RedError;
            }
        }

        /// <summary>
        /// Method to initialize controls.
        /// </summary>
        private void InitializeControls()
        {
            try
            {
                // Locks the check boxes for the whole run. DoWork, the progress handler and the
                // completion handler each read their Checked states and rely on the same
                // combination throughout; BgwRunWorkerCompleted unlocks them.
                btnCheckStatus.Enabled = false;
                lblProgress.Visible = false;
                pbGIF.Visible = true;
                // X 50 places the label to the right of the progress image at X 8; on completion
                // the image is hidden and the label moves back to the image's X.
                lblProgress.Location = new Point(50, lblProgress.Location.Y);
                chkDatabaseCheck.Enabled = false;
                chkRPSCheck.Enabled = false;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Method to initialize all boolean flags.
        /// </summary>
        private void InitializeFlags()
        {
            // Without this reset a value from the previous run would carry into the next, for
            // example a stale VM flag choosing the OS row message or supplying an exception
            // report's success value.
            isOSSupported = false;
            isRPSinstalledInVM = false;
            isLocaleSupported = false;
            isInstanceSupported = false;
            isCollationSupported = false;
            isTLSVerfied = false;
            isDiskSpaceAvailable = false;
            isCreateDatabasePermissionsAvailable = false;
            isUpgradeDatabasePermissionsAvailable = false;
        }

        /// <summary>
        /// Method to handle the check button click.
        /// </summary>
        private void btnCheckStatus_Click(object sender, EventArgs e)
        {
            try
            {
                //Disable all pictureboxes before show progress GIF.
                DisablePictureBox();

                InitializeControls();

                InitializeFlags();

                //Set default border style to none.
                SetDefaultBorderStyle();

                if (m_oBackgroundWorker != null && m_oBackgroundWorker.IsBusy)
                {
                    m_oBackgroundWorker.CancelAsync();
                    successCount = 0;
                }
                // A new worker is built for every run and its three events are wired before
                // RunWorkerAsync. WorkerReportsProgress must be true, or the ReportProgress calls
                // in the check methods throw InvalidOperationException.
                m_oBackgroundWorker = new BackgroundWorker();
                m_oBackgroundWorker.WorkerReportsProgress = true;
                m_oBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(BgwCheckUpgradeHealth_DoWork);
                m_oBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
                m_oBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BgwRunWorkerCompleted);
                m_oBackgroundWorker.WorkerSupportsCancellation = true;
                // Called on the UI thread, so ProgressChanged and RunWorkerCompleted are raised
                // back on that thread through the synchronization context captured here.
                m_oBackgroundWorker.RunWorkerAsync();

                // The wait cursor is reset to the default in the finally block of
                // BgwCheckUpgradeHealth_DoWork.
                Cursor.Current = Cursors.WaitCursor;
            }
            catch (Exception ex)
            {
                // If setup throws, the failure is logged and the check button is re-enabled so
                // another run can be started.
                m_logFileManager.WriteExceptionLog(ex, Resources.DatabaseHealthCheckStatus,
                    Resources.SystemExceptionOccured);
                btnCheckStatus.Enabled = true;
            }
        }

        /// <summary>
        /// Updates the progress text for the current check.
        /// </summary>
        private void UpdateWorkInProgressText(int progress)
        {
            // progress is the index passed to ReportProgress, not a percentage, and it is
            // formatted together with the total of the running group. Example: the first database
            // check with both groups ticked has index 4, so the arguments are 4 and 8. With
            // neither box ticked, the label text is left unchanged.
            try
            {
                if (chkRPSCheck.Checked && !chkDatabaseCheck.Checked)
                {
                    lblProgress.Text = String.Format(Resources.CurrentlyCheckedSystemCount,
                                                    progress, RPSPCChecks);
                }
                else if (!chkRPSCheck.Checked && chkDatabaseCheck.Checked)
                {
                    lblProgress.Text = String.Format(Resources.CurrentlyCheckedDatabaseCount,
                                                    progress, RPSDatabaseChecks);
                }
                else if (chkRPSCheck.Checked && chkDatabaseCheck.Checked)
                {
                    lblProgress.Text = String.Format(Resources.CurrentlyCheckedRPSCount,
                                                    progress, NumberOfChecks);
                }
            }
            catch (Exception)
            {
                // A formatting failure is only logged; the label keeps its previous text and the
                // run continues.
                m_logFileManager.WriteLog(Resources.DatabaseHealthCheckStatus, 
                    Resources.SystemExceptionOccured, 
                    Resources.UpdateProgressTextFailure);
            }
        }
        //NOSONAR - ProgressChanged handled based on the UI thread availability.
        /* Changed to fix UI controls cross thread operations between BackGroundWorker and Main Form to avoid invalid cross threat exception*/
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Because the worker was started on the UI thread, InvokeRequired is normally false
            // and the direct call runs. Invoke handles the case where the event arrives on another
            // thread, and it blocks until the UI thread has applied the update.
            try
            {
                #region Set STA Thread
                // Marshal the update to the UI thread.
                if (this.InvokeRequired)
                {
                    this.Invoke((MethodInvoker)(() => M_oBackgroundWorker_ProgressChanged(sender, e)));
                    return;
                }
                else
                    M_oBackgroundWorker_ProgressChanged(sender, e);
                #endregion
                
            }
            catch (Exception ex)
            {
                m_logFileManager.WriteExceptionLog(ex, Resources.DatabaseHealthCheckStatus, Resources.SystemExceptionOccured);
            }
        }

        /// <summary>
        /// Method to Update Main Form UI based on user state from the worker function
        /// </summary>
        private void M_oBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                lblProgress.Visible = true;
                UpdateWorkInProgressText(e.ProgressPercentage);

                // Every ReportProgress call in this class passes a Tuple<bool, PictureBox, bool>
                // holding success, target row and exception flag. Any other UserState makes result
                // null, so the next line throws, and the catch below only logs it.
                var result = e.UserState as Tuple<bool, PictureBox, bool>;
                bool isSuccess = result.Item1;
                PictureBox pictureBox = result.Item2;
                bool isException = result.Item3;

                // Success is taken from Item1 even when Item3 marks an exception, so an exception
                // report whose flag happens to be true is counted while its row shows the red
                // icon.
                if (isSuccess)
                {
                    // Only the counter for the current check-box combination grows;
                    // BgwRunWorkerCompleted compares that same counter with the matching total.
                    if (chkRPSCheck.Checked && !chkDatabaseCheck.Checked)
                    {
                        pcCheckSuccessCount = pcCheckSuccessCount + 1;
                    }
                    else if (!chkRPSCheck.Checked && chkDatabaseCheck.Checked)
                    {
                        databaseCheckSuccessCount = databaseCheckSuccessCount + 1;
                    }

                    else if (chkRPSCheck.Checked && chkDatabaseCheck.Checked)
                    {
                        successCount = successCount + 1;
                    }
                }

                // Exception gives the red error icon with a border, failure gives the yellow icon
                // with a border, and success gives the green tick without one. These icon paths
                // later decide what the row's click handler shows.
                if (isException)
                {
                    UpdatePictureBox(pictureBox, SystemException);
                    pictureBox.BorderStyle = BorderStyle.FixedSingle;
                }
                else
                {
                    if (!isSuccess)
                    {
                        pictureBox.BorderStyle = BorderStyle.FixedSingle;
                    }
                    UpdatePictureBox(pictureBox, isSuccess ? PassResult : FailResult);
                }             
            }
            catch (Exception ex)
            {
                // A failure here loses only this row's update and is logged; the worker keeps
                // running the remaining checks.
                m_logFileManager.WriteExceptionLog(ex, Resources.DatabaseHealthCheckStatus, Resources.SystemExceptionOccured);
            }
        }

        /// <summary>
        /// Method to handle work once background process has completed
        /// </summary>
        private void BgwRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The progress image is hidden and the label is moved to its X, so the summary
                // starts at the left edge where the image was.
                pbGIF.Visible = false;
                lblProgress.Location = new Point(pbGIF.Location.X, lblProgress.Location.Y);
                // The failure count is the total minus the matching success counter. Example: both
                // groups ticked and six reports succeeded, so LevelSummary is formatted with 8 - 6
                // = 2. If the DBHealthValidation constructor throws in a database-only run,
                // nothing is reported, the counter stays 0, and DatabaseSummary receives 5 and 5.
                if (chkRPSCheck.Checked && chkDatabaseCheck.Checked)
                {
                    if (successCount == NumberOfChecks)
                    {
                        lblProgress.Text = Resources.AllLevelSuccessfulMessage;
                    }
                    else
                    {
                        lblProgress.Text = String.Format(
                                        Resources.LevelSummary, NumberOfChecks - successCount);
                    }
                }
                else if (chkRPSCheck.Checked && !chkDatabaseCheck.Checked)
                {
                    if (pcCheckSuccessCount == RPSPCChecks)
                    {
                        lblProgress.Text = Resources.SystemSucessMessage;
                    }
                    else
                    {
                        lblProgress.Text = String.Format(
                                        Resources.SystemSummary, RPSPCChecks - pcCheckSuccessCount, RPSPCChecks);
                    }
                }
                else if (!chkRPSCheck.Checked && chkDatabaseCheck.Checked)
                {
                    if (databaseCheckSuccessCount == RPSDatabaseChecks)
                    {
                        lblProgress.Text = Resources.DatabaseSucessMessage;
                    }
                    else
                    {
                        lblProgress.Text = String.Format(
                            Resources.DatabaseSummary, RPSDatabaseChecks - databaseCheckSuccessCount, RPSDatabaseChecks);
                    }
                }
                // Re-enabled only when the try completes; the finally block below always clears
                // the counters, drops the worker and unlocks the check boxes.
                btnCheckStatus.Enabled = true;
            }
            catch (Exception)
            {
            }
            finally
            {
                // Zeroing the counters lets the next run start from nothing, and nulling the
                // worker lets the icon click handlers respond again.
                successCount = 0;
                databaseCheckSuccessCount = 0;
                pcCheckSuccessCount = 0;
                m_oBackgroundWorker = null;
                chkDatabaseCheck.Enabled = true;
                chkRPSCheck.Enabled = true;
            }
        }

        /// <summary>
        /// Method to handle the doWork of background process
        /// </summary>
        private void BgwCheckUpgradeHealth_DoWork(object sender, EventArgs e)
        {
            // Both locals stay null: each Perform method assigns a new validator to its own
            // by-value parameter, which does not reach these variables.
            DBHealthValidation dBHealthValidation = null;
            DBHealthValidation oPCStatusValidation = null;
            try
            {
                // Runs on the worker thread. The check boxes were disabled before the run, so the
                // user cannot change their states while they are read here. PC checks always run
                // first, which is why the database indices start at 4 when both groups run.
                if (chkRPSCheck.Checked)
                {
                    PerformPCChecks(oPCStatusValidation);
                }
                if (chkDatabaseCheck.Checked)
                {
                    PerformDatabaseChecks(dBHealthValidation);
                }
            }
            catch (Exception /*ex*/)
            {
                // Any exception thrown while running the checks is reported to the user.
                CMessageBox.Show(Resources.SystemExceptionMessage,
                        Resources.SQLServerCompatibilityCheckTitle, 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Restores the cursor that btnCheckStatus_Click set to WaitCursor, whether or not
                // the checks threw.
                Cursor.Current = Cursors.Default;
                makeGifVisible = false;
            }
        }

        /// <summary>
        /// Executes RPS PC checks.
        /// </summary>
        private void PerformPCChecks(DBHealthValidation oPCStatusValidation)
        {
            // Each of the three checks sits in its own try, so one failing check still lets the
            // others run. Each check reports its fixed index 1, 2 or 3 and then sleeps 500 ms, so
            // a PC-only run takes at least 1.5 seconds.
            try
            {
                oPCStatusValidation = new DBHealthValidation();

                #region "OS recommendations"

                try
                {
                    // The OS row combines two results and passes only when the OS is supported and
                    // RPS is not in a virtual machine. Example: a supported OS inside a VM gives
                    // true && !true = false, which shows the yellow icon.
                    isOSSupported = oPCStatusValidation.IsSupportedOSVersion();
                    isRPSinstalledInVM = oPCStatusValidation.IsRPSInstalledinVM();
                    m_oBackgroundWorker.ReportProgress(1, Tuple.Create(
                                            (isOSSupported && !isRPSinstalledInVM), pbOSVersion, false));
                    System.Threading.Thread.Sleep(500);
                }
                catch (Exception ex)
                {
                    // The exception report reuses the flags as they stood at the throw. Both were
                    // reset to false for this run, so a throw from IsSupportedOSVersion reports
                    // false, while a throw from IsRPSInstalledinVM after a supported OS reports
                    // true.
                    m_logFileManager.WriteExceptionLog(ex, Resources.DatabaseHealthCheckStatus,
                        Resources.OSVersionCheckFailure);
                    m_oBackgroundWorker.ReportProgress(1, Tuple.Create((isOSSupported && !isRPSinstalledInVM), pbOSVersion, true));
                    System.Threading.Thread.Sleep(500);
                }

                #endregion

                #region "System Locale"

                try
                {
                    isLocaleSupported = oPCStatusValidation.IsSystemLocaleSupported();
                    m_oBackgroundWorker.ReportProgress(2, Tuple.Create(isLocaleSupported, pbSystemLocale, false));
                    System.Threading.Thread.Sleep(500);
                }
                catch (Exception ex)
                {
                    m_logFileManager.WriteExceptionLog(ex, Resources.DatabaseHealthCheckStatus,
                        Resources.SystemLocaleCheckFailure);
                    m_oBackgroundWorker.ReportProgress(2, Tuple.Create(isLocaleSupported, pbSystemLocale, true));
                    System.Threading.Thread.Sleep(500);
                }
                #endregion

                #region "Database recommendations"

                #region "TLS Settings"

                try
                {
                    // TLS is reported as the third PC check and fills pbTLSSettings, whose click
                    // handler shows TLSSettingsFailed when the icon is yellow.
                    isTLSVerfied = oPCStatusValidation.CheckTLSSettings();
                    m_oBackgroundWorker.ReportProgress(3, Tuple.Create(isTLSVerfied, pbTLSSettings, false));
                    System.Threading.Thread.Sleep(500);
                }
                catch (Exception ex)
                {
                    m_logFileManager.WriteExceptionLog(ex, Resources.DatabaseHealthCheckStatus,
                        Resources.TLSSettingsCheckFailure);
                    m_oBackgroundWorker.ReportProgress(3, Tuple.Create(isTLSVerfied, pbTLSSettings, true));
                    System.Threading.Thread.Sleep(500);
                }
                #endregion

                #endregion
            }
            catch (Exception ex)
            {
                // Reached only by failures outside the per-check blocks, such as the
                // DBHealthValidation constructor or a throw inside a catch block; the remaining PC
                // rows are then not reported.
                m_logFileManager.WriteExceptionLog(ex, Resources.DatabaseHealthCheckStatus,
                        Resources.SystemExceptionOccured);
            }
        }

        /// <summary>
        /// Executes RPS database checks.
        /// </summary>
        private void PerformDatabaseChecks(DBHealthValidation dBHealthValidation)
        {
            try
            {
                // index continues the progress numbering: 0 when only the database group runs,
                // giving checks 1 to 5, and 3 when both run, giving checks 4 to 8, which matches
                // the totals used in UpdateWorkInProgressText.
                int index = 0;
                if (chkRPSCheck.Checked && chkDatabaseCheck.Checked)
                {
                    index = 3;
                }

                //Initialize health validation (for Database recommendations).
                dBHealthValidation = new DBHealthValidation(ServerName, DatabaseName, UserName,
                    Password, AuthMode);

                #region "SQL Server Instance"

                try
                {
                    // index grows before the check runs, so the report in the catch carries the
                    // same index as a normal report would.
                    index = index + 1;
                    isInstanceSupported = dBHealthValidation.IsInstanceSupported();
                    m_oBackgroundWorker.ReportProgress(index, Tuple.Create(isInstanceSupported, pbInstance, false));
                    System.Threading.Thread.Sleep(500);
                }
                catch (Exception ex)
                {
                    m_logFileManager.WriteExceptionLog(ex, Resources.DatabaseHealthCheckStatus,
                        Resources.IsInstanceSupportedFailure);
                    m_oBackgroundWorker.ReportProgress(index, Tuple.Create(isInstanceSupported, pbInstance, true));
                    System.Threading.Thread.Sleep(500);
                }
                #endregion

                #region "Permission"

                try
                {
                    index = index + 1;
                    // This result feeds the next block, so create permission must be checked
                    // before upgrade permission.
                    isCreateDatabasePermissionsAvailable = dBHealthValidation.IsCreateDatabasePermissionAvailable();
                    m_oBackgroundWorker.ReportProgress(index, Tuple.Create(isCreateDatabasePermissionsAvailable, pbPermission, false));
                    System.Threading.Thread.Sleep(500);
                }
                catch (Exception ex)
                {
                    m_logFileManager.WriteExceptionLog(ex, Resources.DatabaseHealthCheckStatus,
                        Resources.IsDBPermissionsAvailableFailure);
                    m_oBackgroundWorker.ReportProgress(index, Tuple.Create(isCreateDatabasePermissionsAvailable, pbPermission, true));
                    System.Threading.Thread.Sleep(500);
                }

                #endregion

                #region "Upgrade Permission"

                try
                {
                    // With create permission, IsUpgradePermissionsAvailable is not called: the
                    // upgrade row is reported as passed using the create result, and
                    // isUpgradeDatabasePermissionsAvailable stays false. Without create
                    // permission, the upgrade check runs on its own. Both branches advance index
                    // once, so the later indices do not shift.
                    if (isCreateDatabasePermissionsAvailable)
                    {
                        index = index + 1;
                        m_oBackgroundWorker.ReportProgress(index, Tuple.Create(isCreateDatabasePermissionsAvailable, pbUpgradePermission, false));
                        System.Threading.Thread.Sleep(500);
                    }
                    else
                    {
                        index = index + 1;
                        isUpgradeDatabasePermissionsAvailable = dBHealthValidation.IsUpgradePermissionsAvailable();
                        m_oBackgroundWorker.ReportProgress(index, Tuple.Create(isUpgradeDatabasePermissionsAvailable, pbUpgradePermission, false));
                        System.Threading.Thread.Sleep(500);
                    }
                }
                catch (Exception ex)
                {
                    m_logFileManager.WriteExceptionLog(ex, Resources.DatabaseHealthCheckStatus,
                        Resources.IsUpgradePermissionsAvailableFailure);
                    // If IsUpgradePermissionsAvailable throws, its flag still holds the reset
                    // value false, so the row is not counted as a success and shows the red icon.
                    m_oBackgroundWorker.ReportProgress(index, Tuple.Create(isUpgradeDatabasePermissionsAvailable, pbUpgradePermission, true));
                    System.Threading.Thread.Sleep(500);
                }

                #endregion

                #region "Collation"

                try
                {
                    index = index + 1;
                    // Fourth database check; when it fails, pbCollation_Click shows
                    // CollationFailed.
                    isCollationSupported = dBHealthValidation.IsDBCollationSupported();
                    m_oBackgroundWorker.ReportProgress(index, Tuple.Create(isCollationSupported, pbCollation, false));
                    System.Threading.Thread.Sleep(500);
                }
                catch (Exception ex)
                {
                    m_logFileManager.WriteExceptionLog(ex, Resources.DatabaseHealthCheckStatus,
                        Resources.IsSupportedCollationAvailableFailure);
                    m_oBackgroundWorker.ReportProgress(index, Tuple.Create(isCollationSupported, pbCollation, true));
                    System.Threading.Thread.Sleep(500);
                }
                #endregion

                #region "Database Backup Space"
                try
                {
                    index = index + 1;
                    // Last database check; with both groups ticked it carries index 8, equal to
                    // NumberOfChecks.
                    isDiskSpaceAvailable = dBHealthValidation.IsBackupSpaceAvailable();
                    m_oBackgroundWorker.ReportProgress(index, Tuple.Create(isDiskSpaceAvailable, pbBAKSpace, false));
                    System.Threading.Thread.Sleep(500);
                }
                catch (Exception ex)
                {
                    m_logFileManager.WriteExceptionLog(ex, Resources.DatabaseHealthCheckStatus,
                        Resources.DBBackupSpaceFailure);
                    m_oBackgroundWorker.ReportProgress(index, Tuple.Create(isDiskSpaceAvailable, pbBAKSpace, true));
                    System.Threading.Thread.Sleep(500);
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Catches failures outside the per-check blocks, chiefly the DBHealthValidation
                // constructor. No database row is then reported, their icons stay hidden, and the
                // completion summary counts all five checks as failed.
                m_logFileManager.WriteExceptionLog(ex, Resources.DatabaseHealthCheckStatus,
                        Resources.SystemExceptionOccured);
            }
        }

        /// <summary>
        /// Method to update picture box.
        /// </summary>
        private void UpdatePictureBox(PictureBox pictureBox, string result)
        {
            //To set the pictureboxes.
            string fileName = SetFileName(result);
            // A missing icon file leaves the box hidden, as DisablePictureBox left it.
            // PictureBox.Load also stores the path in ImageLocation, which the click handlers
            // compare against the icon paths.
            if (System.IO.File.Exists(fileName))
            {
                pictureBox.Load(fileName);
                pictureBox.Visible = true;
            }
        }
        /// <summary>
        /// Method to hadle OS Version picture box click.
        /// </summary>
        private void pbOSVersion_Click(object sender, EventArgs e)
        {
            try
            {
                // Ignored while a run is active, so a click cannot read results that are still
                // being written; null means no run has started yet or the last one has completed.
                if (m_oBackgroundWorker == null || !m_oBackgroundWorker.IsBusy)
                {
                    string resourcePath = CGlobalSettings.GetResourcesFolder();
                    // ImageLocation holds the path given to Load in UpdatePictureBox, so this
                    // string comparison tells which icon the row shows. A green tick matches
                    // neither branch, and before the first load ImageLocation is null, so nothing
                    // is shown in either case.
                    if (pbOSVersion != null && pbOSVersion.ImageLocation ==
                        System.IO.Path.Combine(resourcePath, Resources.RedError))
                    {
                        CMessageBox.Show(Resources.SystemExceptionMessage,
                            Resources.SQLServerCompatibilityCheckTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (pbOSVersion != null && pbOSVersion.ImageLocation ==
                        System.IO.Path.Combine(resourcePath, Resources.YellowInfo))
                    {
                        // The VM message wins when both causes apply, because this row merges the
                        // OS and VM results into one icon.
                        if (isRPSinstalledInVM)
                        {
                            CMessageBox.Show(RPSInstalledInVM,
                                Resources.SQLServerCompatibilityCheckTitle,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            CMessageBox.Show(OSSupportedFailed,
                                Resources.SQLServerCompatibilityCheckTitle,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            catch (Exception /*ex*/)
            {
            }
        }
        /// <summary>
        /// Method to hadle Permission picture box click.
        /// </summary>
        private void pbPermission_Click(object sender, EventArgs e)
        {
            try
            {
                // Same pattern as pbOSVersion_Click: red shows the shared internal-error message
                // and yellow the create-permission recommendation.
                if (m_oBackgroundWorker == null || !m_oBackgroundWorker.IsBusy)
                {
                    string resourcePath = CGlobalSettings.GetResourcesFolder();
                    if (pbPermission != null && pbPermission.ImageLocation ==
                        System.IO.Path.Combine(resourcePath, Resources.RedError))
                    {
                        CMessageBox.Show(Resources.SystemExceptionMessage,
                            Resources.SQLServerCompatibilityCheckTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (pbPermission != null && pbPermission.ImageLocation ==
                        System.IO.Path.Combine(resourcePath, Resources.YellowInfo))
                    {
                        CMessageBox.Show(CreateDatabaseFailed,
                            Resources.SQLServerCompatibilityCheckTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception /*ex*/)
            {
            }
        }
        /// <summary>
        /// Method to hadle RPS System Check box Changed event.
        /// </summary>
        private void chkRPSCheck_CheckedChanged(object sender, EventArgs e)
        {
            // The check button is usable only while at least one group is ticked, and it starts
            // disabled in the designer. A run therefore cannot start with neither group ticked, a
            // case the progress and summary code would leave without any text.
            if (chkRPSCheck.Checked || chkDatabaseCheck.Checked)
            {
                btnCheckStatus.Enabled = true;
            }
            else
            {
                btnCheckStatus.Enabled = false;
            }
        }
        /// <summary>
        /// Method to hadle RPS Database Check box Changed event.
        /// </summary>
        private void chkDatabaseCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as chkRPSCheck_CheckedChanged; both handlers are needed because either box
            // can be the one that changes.
            if (chkRPSCheck.Checked || chkDatabaseCheck.Checked)
            {
                btnCheckStatus.Enabled = true;
            }
            else
            {
                btnCheckStatus.Enabled = false;
            }
        }
        /// <summary>
        /// Method to hadle System Locale picture box click.
        /// </summary>
        private void pbSystemLocale_Click(object sender, EventArgs e)
        {
            try
            {
                // Yellow shows SystemLocaleFailed and red the shared internal-error message; a
                // green tick shows nothing.
                if (m_oBackgroundWorker == null || !m_oBackgroundWorker.IsBusy)
                {
                    string resourcePath = CGlobalSettings.GetResourcesFolder();
                    if (pbSystemLocale != null && pbSystemLocale.ImageLocation ==
                        System.IO.Path.Combine(resourcePath, Resources.RedError))
                    {
                        CMessageBox.Show(Resources.SystemExceptionMessage,
                            Resources.SQLServerCompatibilityCheckTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (pbSystemLocale != null && pbSystemLocale.ImageLocation ==
                        System.IO.Path.Combine(resourcePath, Resources.YellowInfo))
                    {
                        CMessageBox.Show(SystemLocaleFailed,
                            Resources.SQLServerCompatibilityCheckTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Method to hadle TLS Settings picture box click.
        /// </summary>
        private void pbTLSSettings_Click(object sender, EventArgs e)
        {
            try
            {
                // Yellow shows TLSSettingsFailed and red the shared internal-error message; a
                // green tick shows nothing.
                if (m_oBackgroundWorker == null || !m_oBackgroundWorker.IsBusy)
                {
                    string resourcePath = CGlobalSettings.GetResourcesFolder();
                    if (pbTLSSettings != null && pbTLSSettings.ImageLocation ==
                        System.IO.Path.Combine(resourcePath, Resources.RedError))
                    {
                        CMessageBox.Show(Resources.SystemExceptionMessage,
                            Resources.SQLServerCompatibilityCheckTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (pbTLSSettings != null && pbTLSSettings.ImageLocation ==
                        System.IO.Path.Combine(resourcePath, Resources.YellowInfo))
                    {
                        CMessageBox.Show(TLSSettingsFailed,
                            Resources.SQLServerCompatibilityCheckTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Method to hadle SQL Instance picture box click.
        /// </summary>
        private void pbInstance_Click(object sender, EventArgs e)
        {
            try
            {
                // Yellow shows SQLInstanceFailed and red the shared internal-error message; a
                // green tick shows nothing.
                if (m_oBackgroundWorker == null || !m_oBackgroundWorker.IsBusy)
                {
                    string resourcePath = CGlobalSettings.GetResourcesFolder();
                    if (pbInstance != null && pbInstance.ImageLocation ==
                        System.IO.Path.Combine(resourcePath, Resources.RedError))
                    {
                        CMessageBox.Show(Resources.SystemExceptionMessage,
                            Resources.SQLServerCompatibilityCheckTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (pbInstance != null && pbInstance.ImageLocation ==
                        System.IO.Path.Combine(resourcePath, Resources.YellowInfo))
                    {
                        CMessageBox.Show(SQLInstanceFailed,
                            Resources.SQLServerCompatibilityCheckTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Method to hadle Upgrade Permission picture box click.
        /// </summary>
        private void pbUpgradePermission_Click(object sender, EventArgs e)
        {
            try
            {
                // Yellow here shows DBPermissionsFailed. When create permission was present, this
                // row was reported green without running its own check, so the message only
                // appears when the separate upgrade check failed.
                if (m_oBackgroundWorker == null || !m_oBackgroundWorker.IsBusy)
                {
                    string resourcePath = CGlobalSettings.GetResourcesFolder();
                    if (pbUpgradePermission != null && pbUpgradePermission.ImageLocation ==
                        System.IO.Path.Combine(resourcePath, Resources.RedError))
                    {
                        CMessageBox.Show(Resources.SystemExceptionMessage,
                            Resources.SQLServerCompatibilityCheckTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (pbUpgradePermission != null && pbUpgradePermission.ImageLocation ==
                        System.IO.Path.Combine(resourcePath, Resources.YellowInfo))
                    {
                        CMessageBox.Show(DBPermissionsFailed,
                            Resources.SQLServerCompatibilityCheckTitle, 
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Method to hadle Collation picture box click.
        /// </summary>
        private void pbCollation_Click(object sender, EventArgs e)
        {
            try
            {
                // Yellow shows CollationFailed and red the shared internal-error message; a green
                // tick shows nothing.
                if (m_oBackgroundWorker == null || !m_oBackgroundWorker.IsBusy)
                {
                    string resourcePath = CGlobalSettings.GetResourcesFolder();
                    if (pbCollation != null && pbCollation.ImageLocation ==
                        System.IO.Path.Combine(resourcePath, Resources.RedError))
                    {
                        CMessageBox.Show(Resources.SystemExceptionMessage,
                            Resources.SQLServerCompatibilityCheckTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (pbCollation != null && pbCollation.ImageLocation ==
                        System.IO.Path.Combine(resourcePath, Resources.YellowInfo))
                    {
                        CMessageBox.Show(CollationFailed,
                            Resources.SQLServerCompatibilityCheckTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Method to hadle Backup Space picture box click.
        /// </summary>
        private void pbBAKSpace_Click(object sender, EventArgs e)
        {
            try
            {
                // Yellow shows BackupSpaceFailed and red the shared internal-error message; a
                // green tick shows nothing.
                if (m_oBackgroundWorker == null || !m_oBackgroundWorker.IsBusy)
                {
                    string resourcePath = CGlobalSettings.GetResourcesFolder();
                    if (pbBAKSpace != null && pbBAKSpace.ImageLocation ==
                        System.IO.Path.Combine(resourcePath, Resources.RedError))
                    {
                        CMessageBox.Show(Resources.SystemExceptionMessage,
                            Resources.SQLServerCompatibilityCheckTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (pbBAKSpace != null && pbBAKSpace.ImageLocation ==
                        System.IO.Path.Combine(resourcePath, Resources.YellowInfo))
                    {
                        CMessageBox.Show(BackupSpaceFailed,
                            Resources.SQLServerCompatibilityCheckTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region "Windows generated designer code"

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes tpInfo, which InitializeComponent created with
            // that container; base.Dispose then releases the form and its child controls.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Container for components created with it, here the tooltip, so Dispose can release them
        /// together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GroupBox gbRPSRecom;
        private Label lblOSVersion;
        private Label lblSystemLocale;
        private Label lblDBCol;
        private Label lblSQLInstance;
        private Label lblTLSSettings;
        private Label lblBackUp;
        private Label lblCreatePermission;
        private Button btnCheckStatus;
        private Button btnClose;
        /// <summary>
        /// Result boxes, one per check. Each gets a Click handler in InitializeComponent and is
        /// hidden by DisablePictureBox until its check reports.
        /// </summary>
        private PictureBox pbSystemLocale;
        private PictureBox pbBAKSpace;
        private PictureBox pbTLSSettings;
        private PictureBox pbCollation;
        private PictureBox pbPermission;
        private PictureBox pbInstance;
        private PictureBox pbOSVersion;
        private ToolTip tpInfo;
        /// <summary>
        /// Shows the progress animation loaded in the constructor. The designer hides it,
        /// InitializeControls shows it for a run, and BgwRunWorkerCompleted hides it again.
        /// </summary>
        private PictureBox pbGIF;
        private Panel pnlSeparator;
        private Panel pnl2;
        private Panel panel1;
        /// <summary>
        /// Shows the running count during a run and the pass or failure summary after it.
        /// </summary>
        private Label lblProgress;
        private PictureBox pbUpgradePermission;
        private Label lblUpgradePermission;
        /// <summary>
        /// These two boxes select the check groups; their Checked states are read on the worker
        /// thread and in the progress and completion handlers.
        /// </summary>
        private CheckBox chkDatabaseCheck;
        private CheckBox chkRPSCheck;

        public delegate void UpdateProgressDelegate(ProgressChangedEventArgs e);

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseHealthCheck));
            this.gbRPSRecom = new System.Windows.Forms.GroupBox();
            this.chkDatabaseCheck = new System.Windows.Forms.CheckBox();
            this.chkRPSCheck = new System.Windows.Forms.CheckBox();
            this.pbUpgradePermission = new System.Windows.Forms.PictureBox();
            this.lblUpgradePermission = new System.Windows.Forms.Label();
            this.pnl2 = new System.Windows.Forms.Panel();
            this.pnlSeparator = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pbBAKSpace = new System.Windows.Forms.PictureBox();
            this.pbTLSSettings = new System.Windows.Forms.PictureBox();
            this.pbCollation = new System.Windows.Forms.PictureBox();
            this.pbPermission = new System.Windows.Forms.PictureBox();
            this.pbInstance = new System.Windows.Forms.PictureBox();
            this.pbOSVersion = new System.Windows.Forms.PictureBox();
            this.pbSystemLocale = new System.Windows.Forms.PictureBox();
            this.lblCreatePermission = new System.Windows.Forms.Label();
            this.lblBackUp = new System.Windows.Forms.Label();
            this.lblTLSSettings = new System.Windows.Forms.Label();
            this.lblDBCol = new System.Windows.Forms.Label();
            this.lblSQLInstance = new System.Windows.Forms.Label();
            this.lblSystemLocale = new System.Windows.Forms.Label();
            this.lblOSVersion = new System.Windows.Forms.Label();
            this.btnCheckStatus = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.tpInfo = new System.Windows.Forms.ToolTip(this.components);
            this.pbGIF = new System.Windows.Forms.PictureBox();
            this.lblProgress = new System.Windows.Forms.Label();
            this.gbRPSRecom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbUpgradePermission)).BeginInit();
            this.pnlSeparator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbBAKSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTLSSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCollation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPermission)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbInstance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOSVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSystemLocale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbGIF)).BeginInit();
            this.SuspendLayout();
            // 
            // gbRPSRecom
            // 
            this.gbRPSRecom.Controls.Add(this.chkDatabaseCheck);
            this.gbRPSRecom.Controls.Add(this.chkRPSCheck);
            this.gbRPSRecom.Controls.Add(this.pbUpgradePermission);
            this.gbRPSRecom.Controls.Add(this.lblUpgradePermission);
            this.gbRPSRecom.Controls.Add(this.pnl2);
            this.gbRPSRecom.Controls.Add(this.pnlSeparator);
            this.gbRPSRecom.Controls.Add(this.pbBAKSpace);
            this.gbRPSRecom.Controls.Add(this.pbTLSSettings);
            this.gbRPSRecom.Controls.Add(this.pbCollation);
            this.gbRPSRecom.Controls.Add(this.pbPermission);
            this.gbRPSRecom.Controls.Add(this.pbInstance);
            this.gbRPSRecom.Controls.Add(this.pbOSVersion);
            this.gbRPSRecom.Controls.Add(this.pbSystemLocale);
            this.gbRPSRecom.Controls.Add(this.lblCreatePermission);
            this.gbRPSRecom.Controls.Add(this.lblBackUp);
            this.gbRPSRecom.Controls.Add(this.lblTLSSettings);
            this.gbRPSRecom.Controls.Add(this.lblDBCol);
            this.gbRPSRecom.Controls.Add(this.lblSQLInstance);
            this.gbRPSRecom.Controls.Add(this.lblSystemLocale);
            this.gbRPSRecom.Controls.Add(this.lblOSVersion);
            this.gbRPSRecom.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbRPSRecom.Location = new System.Drawing.Point(8, 12);
            this.gbRPSRecom.Name = "gbRPSRecom";
            this.gbRPSRecom.Size = new System.Drawing.Size(644, 366);
            this.gbRPSRecom.TabIndex = 0;
            this.gbRPSRecom.TabStop = false;
            this.gbRPSRecom.Text = "RPS Recommendations";
            // 
            // chkDatabaseCheck
            // 
            this.chkDatabaseCheck.AutoSize = true;
            this.chkDatabaseCheck.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkDatabaseCheck.Location = new System.Drawing.Point(10, 241);
            this.chkDatabaseCheck.Name = "chkDatabaseCheck";
            this.chkDatabaseCheck.Size = new System.Drawing.Size(128, 22);
            this.chkDatabaseCheck.TabIndex = 29;
            this.chkDatabaseCheck.Text = "Database Check";
            this.chkDatabaseCheck.UseVisualStyleBackColor = true;
            this.chkDatabaseCheck.CheckedChanged += new System.EventHandler(this.chkDatabaseCheck_CheckedChanged);
            // 
            // chkRPSCheck
            // 
            this.chkRPSCheck.AutoSize = true;
            this.chkRPSCheck.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkRPSCheck.Location = new System.Drawing.Point(10, 74);
            this.chkRPSCheck.Name = "chkRPSCheck";
            this.chkRPSCheck.Size = new System.Drawing.Size(86, 22);
            this.chkRPSCheck.TabIndex = 28;
            this.chkRPSCheck.Text = "RPS Check";
            this.chkRPSCheck.UseVisualStyleBackColor = true;
            this.chkRPSCheck.CheckedChanged += new System.EventHandler(this.chkRPSCheck_CheckedChanged);
            // 
            // pbUpgradePermission
            // 
            this.pbUpgradePermission.Location = new System.Drawing.Point(589, 243);
            this.pbUpgradePermission.Name = "pbUpgradePermission";
            this.pbUpgradePermission.Size = new System.Drawing.Size(20, 20);
            this.pbUpgradePermission.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbUpgradePermission.TabIndex = 27;
            this.pbUpgradePermission.TabStop = false;
            this.pbUpgradePermission.Click += new System.EventHandler(this.pbUpgradePermission_Click);
            // 
            // lblUpgradePermission
            // 
            this.lblUpgradePermission.AutoSize = true;
            this.lblUpgradePermission.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUpgradePermission.Location = new System.Drawing.Point(161, 243);
            this.lblUpgradePermission.Name = "lblUpgradePermission";
            this.lblUpgradePermission.Size = new System.Drawing.Size(194, 16);
            this.lblUpgradePermission.TabIndex = 26;
            this.lblUpgradePermission.Text = "Upgrade permissions available?";
            // 
            // pnl2
            // 
            this.pnl2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pnl2.Location = new System.Drawing.Point(10, 146);
            this.pnl2.Name = "pnl2";
            this.pnl2.Size = new System.Drawing.Size(625, 1);
            this.pnl2.TabIndex = 25;
            // 
            // pnlSeparator
            // 
            this.pnlSeparator.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.pnlSeparator.Controls.Add(this.panel1);
            this.pnlSeparator.Location = new System.Drawing.Point(142, 23);
            this.pnlSeparator.Name = "pnlSeparator";
            this.pnlSeparator.Size = new System.Drawing.Size(1, 330);
            this.pnlSeparator.TabIndex = 24;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlText;
            this.panel1.Location = new System.Drawing.Point(53, 338);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(706, 47);
            this.panel1.TabIndex = 25;
            // 
            // pbBAKSpace
            // 
            this.pbBAKSpace.Location = new System.Drawing.Point(589, 323);
            this.pbBAKSpace.Name = "pbBAKSpace";
            this.pbBAKSpace.Size = new System.Drawing.Size(20, 20);
            this.pbBAKSpace.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbBAKSpace.TabIndex = 21;
            this.pbBAKSpace.TabStop = false;
            this.pbBAKSpace.Click += new System.EventHandler(this.pbBAKSpace_Click);
            // 
            // pbTLSSettings
            // 
            this.pbTLSSettings.Location = new System.Drawing.Point(589, 113);
            this.pbTLSSettings.Name = "pbTLSSettings";
            this.pbTLSSettings.Size = new System.Drawing.Size(20, 20);
            this.pbTLSSettings.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbTLSSettings.TabIndex = 20;
            this.pbTLSSettings.TabStop = false;
            this.pbTLSSettings.Click += new System.EventHandler(this.pbTLSSettings_Click);
            // 
            // pbCollation
            // 
            this.pbCollation.Location = new System.Drawing.Point(589, 283);
            this.pbCollation.Name = "pbCollation";
            this.pbCollation.Size = new System.Drawing.Size(20, 20);
            this.pbCollation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbCollation.TabIndex = 19;
            this.pbCollation.TabStop = false;
            this.pbCollation.Click += new System.EventHandler(this.pbCollation_Click);
            // 
            // pbPermission
            // 
            this.pbPermission.Location = new System.Drawing.Point(589, 203);
            this.pbPermission.Name = "pbPermission";
            this.pbPermission.Size = new System.Drawing.Size(20, 20);
            this.pbPermission.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbPermission.TabIndex = 18;
            this.pbPermission.TabStop = false;
            this.pbPermission.Click += new System.EventHandler(this.pbPermission_Click);
            // 
            // pbInstance
            // 
            this.pbInstance.Location = new System.Drawing.Point(589, 163);
            this.pbInstance.Name = "pbInstance";
            this.pbInstance.Size = new System.Drawing.Size(20, 20);
            this.pbInstance.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbInstance.TabIndex = 17;
            this.pbInstance.TabStop = false;
            this.pbInstance.Click += new System.EventHandler(this.pbInstance_Click);
            // 
            // pbOSVersion
            // 
            this.pbOSVersion.Location = new System.Drawing.Point(589, 32);
            this.pbOSVersion.Name = "pbOSVersion";
            this.pbOSVersion.Size = new System.Drawing.Size(20, 20);
            this.pbOSVersion.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbOSVersion.TabIndex = 16;
            this.pbOSVersion.TabStop = false;
            this.pbOSVersion.Click += new System.EventHandler(this.pbOSVersion_Click);
            // 
            // pbSystemLocale
            // 
            this.pbSystemLocale.Location = new System.Drawing.Point(589, 76);
            this.pbSystemLocale.Name = "pbSystemLocale";
            this.pbSystemLocale.Size = new System.Drawing.Size(20, 20);
            this.pbSystemLocale.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbSystemLocale.TabIndex = 15;
            this.pbSystemLocale.TabStop = false;
            this.pbSystemLocale.Click += new System.EventHandler(this.pbSystemLocale_Click);
            // 
            // lblCreatePermission
            // 
            this.lblCreatePermission.AutoSize = true;
            this.lblCreatePermission.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCreatePermission.Location = new System.Drawing.Point(161, 203);
            this.lblCreatePermission.Name = "lblCreatePermission";
            this.lblCreatePermission.Size = new System.Drawing.Size(180, 16);
            this.lblCreatePermission.TabIndex = 13;
            this.lblCreatePermission.Text = "Create permissions available?";
            // 
            // lblBackUp
            // 
            this.lblBackUp.AutoSize = true;
            this.lblBackUp.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBackUp.Location = new System.Drawing.Point(161, 323);
            this.lblBackUp.Name = "lblBackUp";
            this.lblBackUp.Size = new System.Drawing.Size(206, 16);
            this.lblBackUp.TabIndex = 11;
            this.lblBackUp.Text = "PC has enough backup space?";
            // 
            // lblTLSSettings
            // 
            this.lblTLSSettings.AutoSize = true;
            this.lblTLSSettings.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTLSSettings.Location = new System.Drawing.Point(161, 116);
            this.lblTLSSettings.Name = "lblTLSSettings";
            this.lblTLSSettings.Size = new System.Drawing.Size(105, 16);
            this.lblTLSSettings.TabIndex = 9;
            this.lblTLSSettings.Text = "TLS Settings?";
            // 
            // lblDBCol
            // 
            this.lblDBCol.AutoSize = true;
            this.lblDBCol.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDBCol.Location = new System.Drawing.Point(161, 283);
            this.lblDBCol.Name = "lblDBCol";
            this.lblDBCol.Size = new System.Drawing.Size(185, 16);
            this.lblDBCol.TabIndex = 7;
            this.lblDBCol.Text = "Server Collation supported?";
            // 
            // lblSQLInstance
            // 
            this.lblSQLInstance.AutoSize = true;
            this.lblSQLInstance.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSQLInstance.Location = new System.Drawing.Point(161, 163);
            this.lblSQLInstance.Name = "lblSQLInstance";
            this.lblSQLInstance.Size = new System.Drawing.Size(196, 16);
            this.lblSQLInstance.TabIndex = 5;
            this.lblSQLInstance.Text = "Is SQL Instance supported?";
            // 
            // lblSystemLocale
            // 
            this.lblSystemLocale.AutoSize = true;
            this.lblSystemLocale.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSystemLocale.Location = new System.Drawing.Point(161, 76);
            this.lblSystemLocale.Name = "lblSystemLocale";
            this.lblSystemLocale.Size = new System.Drawing.Size(140, 16);
            this.lblSystemLocale.TabIndex = 3;
            this.lblSystemLocale.Text = "Is System Locale?";
            // 
            // lblOSVersion
            // 
            this.lblOSVersion.AutoSize = true;
            this.lblOSVersion.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOSVersion.Location = new System.Drawing.Point(161, 36);
            this.lblOSVersion.Name = "lblOSVersion";
            this.lblOSVersion.Size = new System.Drawing.Size(106, 16);
            this.lblOSVersion.TabIndex = 1;
            this.lblOSVersion.Text = "Supported OS?";
            // 
            // btnCheckStatus
            // 
            this.btnCheckStatus.Enabled = false;
            this.btnCheckStatus.Location = new System.Drawing.Point(394, 400);
            this.btnCheckStatus.Name = "btnCheckStatus";
            this.btnCheckStatus.Size = new System.Drawing.Size(126, 30);
            this.btnCheckStatus.TabIndex = 1;
            this.btnCheckStatus.Text = "Check Status";
            this.btnCheckStatus.UseVisualStyleBackColor = true;
            this.btnCheckStatus.Click += new System.EventHandler(this.btnCheckStatus_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(526, 400);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(126, 30);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pbGIF
            // 
            this.pbGIF.Location = new System.Drawing.Point(8, 398);
            this.pbGIF.Name = "pbGIF";
            this.pbGIF.Size = new System.Drawing.Size(35, 29);
            this.pbGIF.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbGIF.TabIndex = 3;
            this.pbGIF.TabStop = false;
            this.pbGIF.Visible = false;
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Location = new System.Drawing.Point(50, 407);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(128, 16);
            this.lblProgress.TabIndex = 4;
            this.lblProgress.Text = "reports remaining";
            this.lblProgress.Visible = false;
            // 
            // DatabaseHealthCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(665, 439);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.pbGIF);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnCheckStatus);
            this.Controls.Add(this.gbRPSRecom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DatabaseHealthCheck";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SQL Server compatibility check";
            this.gbRPSRecom.ResumeLayout(false);
            this.gbRPSRecom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbUpgradePermission)).EndInit();
            this.pnlSeparator.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbBAKSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTLSSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCollation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPermission)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbInstance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOSVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSystemLocale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbGIF)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
