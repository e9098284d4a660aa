/*
 * Windows Forms dialog for the selected panel that invites people as mobile users, lists the users
 * who already have access, revokes selected users, and uploads device metadata to the online
 * service. Each long job runs on its own BackgroundWorker (invite, user list, metadata upgrade,
 * revoke, refresh), and the click handlers refuse to start a job while another worker is busy. The
 * invite and revoke workers read and write the grids only through RunOnUI and ReadOnUI. The invite
 * grid works by fixed column positions (0 first name, 1 last name, 2 email, 3 country code, 4
 * phone, 5 status), and the Status name in column 5 drives progress, cancel and retry. The users
 * grid is bound to usersList, and the count of checked rows is kept in step through the
 * setCellCheckbox and setHeadercheckbox flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using RAMV;
using RAMV.DataStorage;
using RAMV.DataBaseManager;
using RAMV.GlobalSettings;
using RAMV.UTIL;

namespace RalsaRa
{
    /// <summary>
    /// Holds the state of both grids and of the five workers, and builds the invite and users grids
    /// in code rather than in InitializeComponent, so column indices used across the class depend
    /// on the order of the Columns.Add calls below.
    /// </summary>
    public class CManageMobileUsers : Form
    {
        #region Constructor
        /// <summary>
        /// Builds the dialog in its collapsed state: the users grid and its count label are hidden
        /// and the group box is shrunk to a header strip until the first user list load finishes.
        /// The CIAM token is read here once, and the invite grid columns are created before the
        /// Load event adds rows.
        /// </summary>
        public CManageMobileUsers(CAccountData oAccount, DeviceServiceHandler deviceService)
        {
            // Must run first, because every following line reads or writes designer-created
            // controls.
            InitializeComponent();
            logInfo = CLogFileManager.GetInstance();
            m_oResourceManger = CResourceManger.GetInstance();
            this.Icon = CGlobalSettings.GetProjectIcon();
            CUtility.SetUniCodeFont(this.Controls);
            // Overwrites the designer texts with localized strings from the resource manager;
            // m_oResourceManger must already be set by the line above.
            InitializeResourceData();
            // OnFormLoad fills the panel labels and adds the invite rows; it runs after
            // construction, once the columns from InitializeInviteGridView exist.
            this.Load += new System.EventHandler(OnFormLoad);
            oAccountData = oAccount;
            SelectedPanelInfo = deviceService;
            // bCollapsed true makes the first completed user list load expand the group box and
            // build the users grid; later loads only rebind.
            bCollapsed = true;
            gvManageUsersGridView.Visible = false;
            lblUserCount.Visible = false;
            gpManageUsers.Height = 35;
            // With the designer Y of 625 for the group box and its height of 35, the form becomes
            // 625 + 35 + 70 = 730 high and the Close button is moved to Y 665, just under the
            // collapsed box.
            this.Height = gpManageUsers.Location.Y + gpManageUsers.Height + 70;
            btnClose.Location = new System.Drawing.Point(btnClose.Location.X, gpManageUsers.Location.Y + 40);
            RPSOnlineServiceHandler objRPSOnlineHandler = new RPSOnlineServiceHandler();
            // The token is cached for the life of the form; the invite, user list, refresh and
            // remove paths all test m_sCiamToken and stop with a message when it is empty.
            m_sCiamToken = objRPSOnlineHandler.ReadCiamToken();
            // The same loading animation is shown by both spinners, one under the invite grid and
            // one under the users grid.
            string sPath = CGlobalSettings.GetResourcesFolder() + Constants.SMALL_BLACK_OVERLAY_LOADING_GIF_FILE;
            pbInviteProgress.Image = Image.FromFile(sPath);
            pbDeleteUserProgress.Image = Image.FromFile(sPath);
            // Columns have to exist before OnFormLoad calls Rows.Add, since each added row gets
            // one cell per column and DgvUserInvite_RowsAdded writes into cell 3.
            InitializeInviteGridView();
        }
        #endregion

        #region Invite Status
        /// <summary>
        /// Invite row states. The member names, not their numbers, are written into the status cell
        /// with ToString and later compared as strings, so renaming a member changes both what is
        /// shown and what the retry and cancel logic matches.
        /// </summary>
        public enum Status
        {
            Success = 0,
            Failed = 1,
            Processing = 2,
            Pending = 3,
            Cancelled = 4
        }
        #endregion

        #region Members Variable
        /// <summary>
        /// Account whose name, type, first account id and description feed the panel labels and
        /// tooltips, and which is passed to each confirmation dialog.
        /// </summary>
        private CAccountData oAccountData;
        /// <summary>
        /// Service object for the selected panel; every remote call in this form (ping, device id,
        /// invite, list, remove, metadata upload) goes through it.
        /// </summary>
        private DeviceServiceHandler SelectedPanelInfo;
        private CResourceManger m_oResourceManger;
        private CLogFileManager logInfo;
        /// <summary>
        /// True until the first user list load completes; guards the one-time expansion and
        /// InitializeGridView.
        /// </summary>
        private bool bCollapsed;
        /// <summary>
        /// Each worker is created anew for every run, so a null field means that job has never run;
        /// the busy checks test null before IsBusy.
        /// </summary>
        private BackgroundWorker bgWorkerInvite;
        private BackgroundWorker bgWorkerUserList;
        private BackgroundWorker bgWorkerUpgradeOnly;
        private BackgroundWorker bgWorkerRevoke;
        private BackgroundWorker bgWorkerRefreshUser;
        /// <summary>
        /// Data source of the users grid. Sorting replaces it with a plain List, and the list and
        /// refresh loads replace it with whatever GetMobileUsers returns.
        /// </summary>
        IList<MobileUser> usersList = new BindingList<MobileUser>();
        /// <summary>
        /// Set by ValidateInputs to the number of invite rows whose first name, last name and email
        /// are all blank; BtnSendInvite_Click subtracts it from the row count.
        /// </summary>
        private int m_iInvalidUsersRecords;
        /// <summary>
        /// Number of invites a run will try, shown as the denominator in the progress and result
        /// labels.
        /// </summary>
        private int m_iTotalInvitesToBeAttempted;
        /// <summary>
        /// Incremented on the worker thread for each accepted invite and read on the UI thread once
        /// the run ends or is cancelled.
        /// </summary>
        private int m_iInviteSuccessCount;
        /// <summary>
        /// Plain CheckBox placed over the header of the selection column to check or clear every
        /// row at once.
        /// </summary>
        private CheckBox dgv_headercheckbox;
        private string m_sCiamToken = "";
        /// <summary>
        /// Revoke counters, reset when a removal starts and filled by BgWorkerRevoke_DoWork; the
        /// cancel branch and the completed handler build their labels from them.
        /// </summary>
        private int m_iSuccessDeletedCount;
        /// <summary>
        /// Holds the list that was shown before a refresh, so successfully revoked users can be
        /// removed locally when the reload fails.
        /// </summary>
        private IList<MobileUser> updated_userslist = new BindingList<MobileUser>();
        /// <summary>
        /// When false, gvManageUsersGridView_CellValueChanged ignores value changes; it is cleared
        /// before the code sets check boxes itself and set again when the user toggles a box.
        /// </summary>
        private bool setCellCheckbox = true;
        /// <summary>
        /// Number of checked rows in the users grid, changed by the header check box and by each
        /// user toggle, and compared with m_iMaxLength_Mobile to enable removal.
        /// </summary>
        private int iSelectedUserCount;
        private int m_iFailedDeletedCount;
        /// <summary>
        /// Text lines for the summary box: one line per failed removal and, after a cancel, one per
        /// selection that was not processed.
        /// </summary>
        private List<string> oUserRevokeInfo;
        private string resultTitle = "";
        /// <summary>
        /// Running position shown in the removal progress label; users without a global id are
        /// skipped and not counted.
        /// </summary>
        private int m_iValiduserForRevoke;
        private int m_iTotalSelectedUserForDeletion;
        /// <summary>
        /// Saved enabled and read-only states, taken before an invite or removal locks the form so
        /// the same states can be put back afterwards.
        /// </summary>
        private bool m_bRemoveButtonEnabled;
        private bool m_bGvManageUsersGridViewEnabled;
        private bool m_bInviteButtonEnabled;
        private bool m_bDgvUserInviteReadOnly;
        /// <summary>
        /// Global ids that were removed, or failed, in the last revoke run; the cancel branch uses
        /// both to find checked users that were never tried, and the refresh worker uses the
        /// success list.
        /// </summary>
        private List<string> oUserRevokeGlobalID_Success;
        private List<string> oUserRevokeGlobalID_Failed;
        /// <summary>
        /// Number of rows the invite grid is filled to on load and the last row index a paste may
        /// write into.
        /// </summary>
        private int m_iMaxUserInviteLimit = 20;
        /// <summary>
        /// Per sortable column, Constants.C_N means the next header click sorts ascending; any
        /// other value means descending.
        /// </summary>
        private Dictionary<string, string> sortDirection = new Dictionary<string, string>();
        /// <summary>
        /// True while gvManageUsersGridView_CellValueChanged changes the header check box, so
        /// Headercheckbox_Checkchange does not rewrite every row.
        /// </summary>
        private bool setHeadercheckbox = false;
        /// <summary>
        /// Shared between the revoke worker and the cancel branch of BtnRemoveUser_Click; both
        /// overwrite them for each row they look at.
        /// </summary>
        private string user_info;
        private string ixdalinGlobalId, email;
        #endregion

        #region Constants

        /// <summary>
        /// These limits serve both as MaxLength of the editing text box and as the checks in
        /// ValidateInputs and DgvUserInvite_CellEndEdit.
        /// </summary>
        private const int m_iMaxLength_FirstNameOrLastName = 32;
        private const int m_iMaxLength_Email = 128;
        /// <summary>
        /// Besides the phone length, this value also caps how many users may be checked for removal
        /// in one run.
        /// </summary>
        private const int m_iMaxLength_Mobile = 10;
        /// <summary>
        /// Set when Tab is pressed while editing the phone column, so that entering the read-only
        /// status column sends one more Tab and focus moves past it.
        /// </summary>
        private bool bTabKeyPressed = false;
        #endregion

        #region Dataset of User Invite GridView
        /// <summary>
        /// Creates the six invite columns in a fixed order; every index used later (0 first name, 1
        /// last name, 2 email, 3 country code, 4 phone, 5 status) depends on it. Sorting is turned
        /// off on each column so row positions never change under the worker.
        /// </summary>
        private void InitializeInviteGridView()
        {
            try
            {
                dgvUserInvite.AutoGenerateColumns = false;
                dgvUserInvite.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                dgvUserInvite.AllowUserToResizeColumns = false;
                dgvUserInvite.AllowUserToResizeRows = false;
                dgvUserInvite.AllowUserToAddRows = false;
                // Selection colours are set equal to the normal colours, so a selected cell looks
                // unselected and the row tint applied during an invite stays visible.
                dgvUserInvite.DefaultCellStyle.SelectionBackColor = dgvUserInvite.DefaultCellStyle.BackColor;
                dgvUserInvite.DefaultCellStyle.SelectionForeColor = dgvUserInvite.DefaultCellStyle.ForeColor;
                // The row header is kept visible and 32 pixels wide because
                // dgvUserInvite_RowPostPaint draws the row number into it.
                dgvUserInvite.RowHeadersVisible = true;
                dgvUserInvite.RowHeadersWidth = 32;
                dgvUserInvite.RowHeadersDefaultCellStyle.SelectionBackColor = Control.DefaultBackColor;

                DataGridViewColumn firstNameCol = new DataGridViewTextBoxColumn();
                firstNameCol.Name = Constants.dgvUserInvite_FIRST_NAME;
                firstNameCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                firstNameCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.dgvUserInvite.Columns.Add(firstNameCol);

                DataGridViewColumn lastNameCol = new DataGridViewTextBoxColumn();
                lastNameCol.Name = Constants.dgvUserInvite_LAST_NAME;
                lastNameCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                lastNameCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.dgvUserInvite.Columns.Add(lastNameCol);

                DataGridViewColumn EmailCol = new DataGridViewTextBoxColumn();
                EmailCol.Name = Constants.dgvUserInvite_EMAIL;
                EmailCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                EmailCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.dgvUserInvite.Columns.Add(EmailCol);

                // Combo box column at index 3; its items are the ISO2 strings of TelephoneCodes,
                // and the invite worker later takes the dial code from the selected text.
                DataGridViewComboBoxColumn cmbCountryCodeCol = new DataGridViewComboBoxColumn();
                cmbCountryCodeCol.Width = 90;
                cmbCountryCodeCol.Name = Constants.dgvUserInvite_COUNTRY_CODE;
                cmbCountryCodeCol.DropDownWidth = 170;
                TelephoneCodes telCode = new TelephoneCodes();
                // A cell value has to match one of these items, so DgvUserInvite_RowsAdded and the
                // paste code only assign ISO2 values from the same list.
                foreach (TelephoneCodes.CountryTelCode code in telCode.Codes)
                    cmbCountryCodeCol.Items.Add(code.ISO2);
                cmbCountryCodeCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.dgvUserInvite.Columns.Add(cmbCountryCodeCol);

                DataGridViewColumn PhCol = new DataGridViewTextBoxColumn();
                PhCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                PhCol.Name = Constants.dgvUserInvite_PHONE;
                PhCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.dgvUserInvite.Columns.Add(PhCol);

                // Status column at index 5 is read-only for the user; only the worker and the
                // cancel and retry handlers write to it.
                DataGridViewColumn StatusCol = new DataGridViewTextBoxColumn();
                StatusCol.Width = 80;
                StatusCol.Name = Constants.dgvUserInvite_STATUS;
                StatusCol.ReadOnly = true;
                StatusCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.dgvUserInvite.Columns.Add(StatusCol);
            }
            catch (Exception e)
            {
                // Column setup failures are only logged, which leaves the grid with whatever
                // columns were added before the exception.
                this.logInfo.WriteExceptionLog(e, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.DATASET_DGVUSERINVITE_FUNC_EXCEP);
            }
        }
        #endregion

        #region Numbering Rows of User Invite GridView
        /// <summary>
        /// Draws the one-based row number in the row header after each row paints; for RowIndex 0
        /// it draws "1" at 10 pixels right and 4 pixels down from the row's top-left corner.
        /// </summary>
        private void dgvUserInvite_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            using (var b = new SolidBrush(dgvUserInvite.RowHeadersDefaultCellStyle.ForeColor))
            {
                e.Graphics.DrawString((e.RowIndex + 1).ToString(), e.InheritedRowStyle.Font, b, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 4);
            }
        }
        #endregion

        #region BgWorker Completed for Users List - Manage Users GridView
        /// <summary>
        /// Runs on the UI thread after the user list worker. The first time it expands the group
        /// box and builds the users grid; afterwards it only rebinds usersList. In both cases the
        /// checked count restarts at zero.
        /// </summary>
        private void BgWorkerUserList_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // InitializeGridView adds the sortDirection keys with Dictionary.Add, which throws on
            // a second call, so the bCollapsed flag keeps it to the first completion.
            if (bCollapsed == true)
            {
                this.gpManageUsers.Text = Constants.C_USERS_WITH_ACCESS_STRING;
                // The list button is hidden after the first load; later reloads go through the
                // refresh link instead.
                this.btnUsersWithAccess.Visible = false;
                bCollapsed = false;
                this.lblUserCount.Visible = true;
                // Expanded layout: with the designer Y of 625, the form becomes 625 + 215 + 70 =
                // 910 high and the Close button moves to Y 845.
                this.gpManageUsers.Height = 215;
                this.Height = gpManageUsers.Location.Y + gpManageUsers.Height + 70;
                this.btnClose.Location = new System.Drawing.Point(btnClose.Location.X, gpManageUsers.Location.Y + 220);
                CenterToScreen();
                InitializeGridView();
                iSelectedUserCount = 0;
            }
            else
            {
                // Reassigning the data source picks up the new list object that
                // LoadUserAccessInformation placed in usersList.
                gvManageUsersGridView.DataSource = usersList;
                iSelectedUserCount = 0;
            }
            // Count label is updated after the binding so it reflects the list just bound.
            UpdateUserCount();
        }
        #endregion

        #region BgWorker DoWork for Users List - Manage Users GridView
        /// <summary>
        /// LoadUserAccessInformation runs on the worker thread and sets usersList; any exception
        /// that escapes it is logged here, and the completed handler still runs and binds whatever
        /// usersList holds.
        /// </summary>
        private void BgWorkerUserList_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                LoadUserAccessInformation();
            }
            catch (Exception ex)
            {
                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.USERACCESSLOAD_FUNC_EXP);
            }
        }
        #endregion

        #region BgWorker Completed for Upgrade Only Option
        /// <summary>
        /// Uploads device metadata for the panel: network check, device id lookup, ping of the
        /// GraphQL invite API, then UpdateDeviceInfoByGraphApi. Results are shown through message
        /// boxes only; this worker has no completed handler, so the cursor reset in finally is the
        /// only cleanup.
        /// </summary>
        private void BgWorkerUpgradeOnly_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.logInfo.WriteLog(Localization.StringTable.LookupText919(), Constants.BTN_UPGRADE_CLICK, Constants.START);
                this.Cursor = Cursors.WaitCursor;
                // Without a network connection the job stops before any service call; the return
                // still runs the finally block, which logs the end and restores the cursor.
                if (!NetworkTest.CheckInternetavailability())
                {
                    this.logInfo.WriteLog(Localization.StringTable.LookupText919(), Constants.BTN_UPGRADE_CLICK, Constants.NETWORK_NOT_AVAILABLE);
                    CMessageBox.Show(m_oResourceManger.GetResourceString(Constants.STRID_NETWORK_NOT_AVAILABLE, Constants.CIAM_NETWORK_NOT_AVAILABLE), Constants.PRODUCT_NAME);
                    return;
                }

                string DevID = null;
                try
                {
                    // DeviceIDInfo is called here on each run; unlike the user list path, the
                    // result is not stored in PanelDeviceID.
                    DevID = SelectedPanelInfo.DeviceIDInfo();
                }
                catch (RPSOnlineServiceException rpsex)
                {
                    this.logInfo.WriteExceptionLog(rpsex, Localization.StringTable.LookupText919(), Constants.BTN_UPGRADE_CLICK);
                    // For an inner message containing
                    // Constants.CLOUD_ACCOUNT_GRAPH_API_ASSIGNMENT_ERROR, the shown error is
                    // rebuilt with the text from Localization.StringTable.GetString272 removed
                    // from that inner message; any other service error is shown as it came.
                    if (rpsex.InnerException != null && rpsex.InnerException.Message.Contains(Constants.CLOUD_ACCOUNT_GRAPH_API_ASSIGNMENT_ERROR))
                        CErrorLog.GetInstance().ShowMessage((System.Exception)new RPSOnlineServiceException(rpsex.Message, new Exception(rpsex.InnerException.Message.Replace(Localization.StringTable.GetString272(), System.String.Empty))));
                    else
                        CErrorLog.GetInstance().ShowMessage((System.Exception)rpsex);
                    return;
                }
                // An empty device id only produces a message; the ping and upload are skipped.
                if (String.IsNullOrEmpty(DevID))
                {
                    this.logInfo.WriteLog(Localization.StringTable.LookupText919(), Constants.BTN_UPGRADE_CLICK, Constants.DEVID_NOT_AVAILABLE);
                    CMessageBox.Show(m_oResourceManger.GetResourceString(Constants.STRID_DEVICEID_NOT_AVAILABLE, Constants.DEVICEID_NOT_AVAILABLE), Constants.PRODUCT_NAME);
                }
                else if (!SelectedPanelInfo.PingInviteGraphqlApi())
                {
                    this.logInfo.WriteLog(Localization.StringTable.LookupText919(), Constants.BTN_UPGRADE_CLICK, Constants.CUSTOM_API_NOT_REACHABLE);
                    string sErrorMessage = m_oResourceManger.GetResourceString(Constants.STRID_INVITE_SVC_NOT_WORKING, Constants.PING_INVITE_GRAPHQL_SVC_ERROR);
                    // A failed ping is reported as an RPSOnlineServiceException whose inner
                    // exception carries the invite service message, so CErrorLog shows both.
                    CErrorLog.GetInstance().ShowMessage((System.Exception)new RPSOnlineServiceException(m_oResourceManger.GetResourceString(Constants.STRID_DEVICEID_NOT_AVAILABLE, Constants.DEVICEID_NOT_AVAILABLE), new Exception(sErrorMessage)));
                }
                else
                {
                    try
                    {
                        // Only after this call returns without an exception is the success box
                        // shown; a service exception is logged, shown and ends the job.
                        SelectedPanelInfo.UpdateDeviceInfoByGraphApi();
                        CMessageBox.Show(m_oResourceManger.GetResourceString(Constants.STRID_SUCCESS_UPLOAD_METADATA, Constants.SUCCESS_UPLOAD_METADATA), Constants.PRODUCT_NAME);
                    }
                    catch (RPSOnlineServiceException rpsEX)
                    {
                        this.logInfo.WriteExceptionLog(rpsEX, Localization.StringTable.LookupText919(), Constants.BTN_UPGRADE_CLICK);
                        if (rpsEX.InnerException != null && rpsEX.InnerException.Message.Contains(Constants.CLOUD_ACCOUNT_GRAPH_API_ASSIGNMENT_ERROR))
                            CErrorLog.GetInstance().ShowMessage((System.Exception)new RPSOnlineServiceException(rpsEX.Message, new Exception(rpsEX.InnerException.Message.Replace(Localization.StringTable.GetString272(), System.String.Empty))));
                        else
                            CErrorLog.GetInstance().ShowMessage((System.Exception)rpsEX);
                        return;
                    }
                }
            }
            catch (RPSOnlineServiceException ex)
            {
                // Outer handlers catch anything not handled above; a non-service exception is
                // wrapped with the device-id-not-available text before it is shown.
                this.logInfo.WriteExceptionLog(ex, Localization.StringTable.LookupText919(), Constants.BTN_UPGRADE_CLICK);
                CErrorLog.GetInstance().ShowMessage((System.Exception)ex);
            }
            catch (System.Exception ex)
            {
                this.logInfo.WriteExceptionLog(ex, Localization.StringTable.LookupText919(), Constants.BTN_UPGRADE_CLICK);
                CErrorLog.GetInstance().ShowMessage((System.Exception)new RPSOnlineServiceException(m_oResourceManger.GetResourceString(Constants.STRID_DEVICEID_NOT_AVAILABLE, Constants.DEVICEID_NOT_AVAILABLE), ex));
            }
            finally
            {
                // Logs the end marker on every path, including the early returns.
                this.logInfo.WriteLog(Localization.StringTable.LookupText919(), Constants.BTN_UPGRADE_CLICK, Constants.END);
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region BgWorker DoWork for Invite User Site
        /// <summary>
        /// Sends the invites for the filled rows one at a time on a worker thread. A first pass
        /// marks each row holding a first name, last name or email as Pending; the second pass
        /// handles every row whose status is non-empty, shows Processing, calls SendSMSInvite and
        /// writes Success or Failed. Every grid access is marshalled through RunOnUI or ReadOnUI,
        /// and cancellation is checked before each row and again before each network call.
        /// </summary>
        private void BgWorkerInvite_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                RunOnUI(() =>
                {
                    this.Cursor = Cursors.WaitCursor;
                    lblUserInviteProgress.Text = m_oResourceManger.GetResourceString(Constants.STRID_INVITE_REGISTERING, Constants.INVITE_REGISTERING);
                });
                // Without a device id the run cannot start; the button and grids are restored here
                // and e.Cancel is set, so the completed handler does nothing.
                string DevID = SelectedPanelInfo.GetDeviceID();
                if (String.IsNullOrEmpty(DevID))
                {
                    RunOnUI(() =>
                    {
                        btnSendInvite.Text = Constants.INVITE_CAPTION;
                        btnSendInvite.Enabled = true;
                        dgvUserInvite.Enabled = true;
                        ResetInviteRelatedControls();
                        EnableNonInviteRelatedControls();
                    });
                    e.Cancel = true;
                    return;
                }
                // The whole Pending pass runs in one Invoke on the UI thread, so the user cannot
                // change cells while it marks rows.
                RunOnUI(() =>
                {
                    for (int i = 0; i < dgvUserInvite.Rows.Count; i++)
                    {
                        if (bgWorkerInvite.CancellationPending == true)
                        {
                            // Return here leaves only the lambda, not DoWork, which is why
                            // e.Cancel is tested again right after the Invoke.
                            e.Cancel = true;
                            return;
                        }
                        // A row counts as filled if any one of first name, last name or email is
                        // non-blank; the phone alone does not count. This matches the rows
                        // ValidateInputs does not skip.
                        if (!String.IsNullOrEmpty(Convert.ToString(dgvUserInvite.Rows[i].Cells[0].Value).Trim())
                            || !String.IsNullOrEmpty(Convert.ToString(dgvUserInvite.Rows[i].Cells[1].Value).Trim())
                            || !String.IsNullOrEmpty(Convert.ToString(dgvUserInvite.Rows[i].Cells[2].Value).Trim()))
                        {
                            dgvUserInvite.Rows[i].Cells[5].Value = Status.Pending.ToString();
                            dgvUserInvite.CurrentCell = dgvUserInvite.Rows[i].Cells[5];
                            dgvUserInvite.CurrentCell.Selected = true;
                        }
                    }
                });
                // Stops when the Pending pass saw a cancel request.
                if (e.Cancel)
                    return;

                int iProgress = 0;
                // Rows are tinted light steel blue while their invite is in progress and put back
                // to white afterwards in the finally block.
                DataGridViewCellStyle changeRowColorStyle = new DataGridViewCellStyle();
                changeRowColorStyle.BackColor = Color.LightSteelBlue;
                changeRowColorStyle.SelectionBackColor = Color.LightSteelBlue;
                DataGridViewCellStyle normalStyle = new DataGridViewCellStyle();
                normalStyle.BackColor = Color.White;
                normalStyle.SelectionBackColor = Color.White;
                // The row count and every cell value are read through ReadOnUI. Invoke is
                // synchronous, so each lambda reads the loop variable i before the loop moves on.
                for (int i = 0; i < ReadOnUI(() => dgvUserInvite.Rows.Count); i++)
                {
                    string sSelectedPhoneCountryCode = String.Empty;
                    if (bgWorkerInvite.CancellationPending == true)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // Only rows given a status by the Pending pass are sent; blank rows keep an
                    // empty status and are skipped.
                    if (!String.IsNullOrEmpty(ReadOnUI(() => Convert.ToString(dgvUserInvite.Rows[i].Cells[5].Value))))
                    {
                        RunOnUI(() =>
                        {
                            dgvUserInvite.Rows[i].Cells[5].Value = Status.Processing.ToString();
                            dgvUserInvite.CurrentCell = dgvUserInvite.Rows[i].Cells[5];
                            dgvUserInvite.CurrentCell.Selected = true;
                            // iProgress changes only inside this UI lambda; for the second of
                            // three invites the label ends with 2, the separator and 3.
                            iProgress += 1;
                            lblUserInviteProgress.Text = Constants.C_INVITE_USERS_PROGRESSBAR_STRING + iProgress + Constants.C_INVITE_USERS_PROGRESSBAR_SEPARATOR + m_iTotalInvitesToBeAttempted;
                        });

                        try
                        {
                            // Names and email are read trimmed from columns 0 to 2 in a single UI
                            // call.
                            Input input = new Input();
                            RunOnUI(() =>
                            {
                                dgvUserInvite.Rows[i].DefaultCellStyle = changeRowColorStyle;
                                dgvUserInvite.Rows[i].Selected = true;
                                input.firstName = Convert.ToString(dgvUserInvite.Rows[i].Cells[0].Value).Trim();
                                input.lastName = Convert.ToString(dgvUserInvite.Rows[i].Cells[1].Value).Trim();
                                input.emailAddress = Convert.ToString(dgvUserInvite.Rows[i].Cells[2].Value).Trim();
                            });
                            try
                            {
                                // The dial code is the text between the first '(' and the next ')'
                                // of the combo value; a value "A (1) B" splits into "A ", "1" and
                                // " B" and gives "1". Without a '(' the split yields one element,
                                // index 1 throws, the error is logged and the code stays empty.
                                sSelectedPhoneCountryCode = (ReadOnUI(() => Convert.ToString(dgvUserInvite.Rows[i].Cells[3].Value)).Split(new char[] { '(', ')' }))[1];
                            }
                            catch (Exception ex)
                            {
                                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.INVITE_PHONE_CODE);
                            }
                            // An empty phone sends the value from
                            // Localization.StringTable.LookupText933 instead of a number; a phone
                            // without a parsed dial code gets Constants.PHONE_CODE_TOBEPREFIXED in
                            // front; otherwise the dial code is prefixed to the trimmed number.
                            if (String.IsNullOrEmpty(Convert.ToString(ReadOnUI(() => Convert.ToString(dgvUserInvite.Rows[i].Cells[4].Value)).Trim())))
                                input.phoneNo = Localization.StringTable.LookupText933();
                            else if (String.IsNullOrEmpty(sSelectedPhoneCountryCode))
                                input.phoneNo = Constants.PHONE_CODE_TOBEPREFIXED + ReadOnUI(() => Convert.ToString(dgvUserInvite.Rows[i].Cells[4].Value)).Trim();
                            else
                                input.phoneNo = sSelectedPhoneCountryCode + ReadOnUI(() => Convert.ToString(dgvUserInvite.Rows[i].Cells[4].Value)).Trim();
                            input.method = Constants.INVITE_CAPTION;

                            InviteRequestData obRequest = new InviteRequestData();
                            obRequest.input = input;

                            // Checked again just before the network call, so a cancel issued while
                            // this row was being read stops before the invite is sent.
                            if (bgWorkerInvite.CancellationPending == true)
                            {
                                e.Cancel = true;
                                return;
                            }

                            // A false result marks the row Failed without a tooltip; only the
                            // exception paths below attach a tooltip with the reason.
                            bool check = SelectedPanelInfo.SendSMSInvite(obRequest, DevID);
                            if (check)
                            {
                                // The success count is kept on the worker thread and read later on
                                // the UI thread for the result label.
                                m_iInviteSuccessCount += 1;
                                RunOnUI(() => dgvUserInvite.Rows[i].Cells[5].Value = Status.Success.ToString());
                            }
                            else
                                RunOnUI(() => dgvUserInvite.Rows[i].Cells[5].Value = Status.Failed.ToString());

                        }
                        catch (RPSOnlineServiceException rpsex)
                        {
                            // A service exception ends this row only: it is logged with its inner
                            // exception, the row becomes Failed with the message as tooltip, and
                            // the loop goes on with the next row.
                            this.logInfo.WriteExceptionLog(rpsex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.INVITE_SENDER);
                            if (rpsex.InnerException != null)
                                this.logInfo.WriteExceptionLog(rpsex.InnerException, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.INVITE_SENDER);
                            RunOnUI(() =>
                            {
                                dgvUserInvite.Rows[i].Cells[5].Value = Status.Failed.ToString();
                                dgvUserInvite.Rows[i].Cells[5].ToolTipText = rpsex.Message;
                            });
                        }
                        catch (Exception ee)
                        {
                            // Any other exception also fails just this row, with a generic invite
                            // error text as its tooltip.
                            this.logInfo.WriteExceptionLog(ee, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.INVITE_SENDER);
                            if (ee.InnerException != null)
                                this.logInfo.WriteExceptionLog(ee.InnerException, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.INVITE_SENDER);
                            RunOnUI(() =>
                            {
                                dgvUserInvite.Rows[i].Cells[5].Value = Status.Failed.ToString();
                                dgvUserInvite.Rows[i].Cells[5].ToolTipText = CResourceManger.GetInstance().GetResourceString(Constants.STRID_INVITE_USER_GRAPHQL_ERROR_TITLE, Constants.INVITE_USER_GRAPHQL_ERROR_TITLE);
                            });
                        }
                        finally
                        {
                            // Runs for each processed row, including the cancel return above, so a
                            // row never stays tinted.
                            RunOnUI(() =>
                            {
                                dgvUserInvite.Rows[i].DefaultCellStyle = normalStyle;
                                dgvUserInvite.Rows[i].Selected = true;
                            });
                        }
                    }
                }
            }
            catch (RPSOnlineServiceException rpsex)
            {
                // Reached when an error escapes the per-row handlers, for example from
                // GetDeviceID; the controls are restored and e.Cancel set, so
                // BgWorkerInvite_RunWorkerCompleted skips its work.
                CErrorLog.GetInstance().ShowMessage((System.Exception)rpsex);
                RunOnUI(() =>
                {
                    btnSendInvite.Text = Constants.INVITE_CAPTION;
                    btnSendInvite.Enabled = true;
                    dgvUserInvite.Enabled = true;
                    ResetInviteRelatedControls();
                    EnableNonInviteRelatedControls();
                });
                e.Cancel = true;
                return;
            }
            catch (Exception ex)
            {
                CErrorLog.GetInstance().ShowMessage((System.Exception)new RPSOnlineServiceException(RAMV.CResourceManger.GetInstance().GetResourceString((Constants.STRID_INVITE_USER_GRAPHQL_ERROR_TITLE), Constants.INVITE_USER_GRAPHQL_ERROR_TITLE), ex));
                RunOnUI(() =>
                {
                    btnSendInvite.Text = Constants.INVITE_CAPTION;
                    btnSendInvite.Enabled = true;
                    dgvUserInvite.Enabled = true;
                    ResetInviteRelatedControls();
                    EnableNonInviteRelatedControls();
                });
                e.Cancel = true;
                return;
            }
            finally
            {
                // If the grid is still disabled when the worker ends, it is enabled but read-only,
                // so results can be scrolled but not edited until the retry or new batch links set
                // ReadOnly back to false.
                RunOnUI(() =>
                {
                    if (!dgvUserInvite.Enabled)
                    {
                        dgvUserInvite.Enabled = true;
                        dgvUserInvite.ReadOnly = true;
                    }
                    this.Cursor = Cursors.Default;
                });
            }
        }
        #endregion

        #region BgWorker: RunWorker Completed for Invite User Site
        /// <summary>
        /// Shows the result of an invite run that was not cancelled: the count of successes out of
        /// the attempted total, a link for a new batch, and the retry link when any invite did not
        /// succeed. Cancelled runs are finished by the cancel branch of BtnSendInvite_Click or by
        /// the worker's own restore code.
        /// </summary>
        private void BgWorkerInvite_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (!e.Cancelled)
                {
                    ResetInviteRelatedControls();
                    EnableNonInviteRelatedControls();
                    btnSendInvite.Text = Constants.INVITE_CAPTION;
                    // The send button stays disabled after a run, so the same rows cannot be sent
                    // twice; the new batch and retry links enable it again.
                    btnSendInvite.Enabled = false;
                    this.linklblStartNewBatch.Visible = true;
                    this.lblUserInviteSuccess.Visible = true;
                    // With 3 attempted and 2 accepted the label reads 2, the separator, 3 and the
                    // success text.
                    this.lblUserInviteSuccess.Text = m_iInviteSuccessCount + Constants.C_INVITE_USERS_PROGRESSBAR_SEPARATOR + m_iTotalInvitesToBeAttempted + Constants.C_INVITE_USERS_SUCCESS_STRING;
                    // Any difference between attempted and successful invites means at least one
                    // row Failed, so the retry link is shown with its default caption set by
                    // ResetInviteRelatedControls.
                    if (m_iTotalInvitesToBeAttempted != m_iInviteSuccessCount)
                        this.linklblRetryFailed.Visible = true;
                    this.linklblStartNewBatch.Focus();
                }
            }
            catch (Exception ex)
            {
                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.INVITE_DONE);
            }
        }
        #endregion

        #region Initializing Resource Data
        /// <summary>
        /// Replaces designer texts with localized strings; GetResourceString receives a resource id
        /// and the fallback constant.
        /// </summary>
        private void InitializeResourceData()
        {
            lblInfoText.Text = m_oResourceManger.GetResourceString(Constants.STRID_MANAGE_MOBILE_USERS_WELCOME_INFO, Constants.C_MANAGE_MOBILE_USERS_WELCOME_INFO);
            // The note label stacks three strings, reminder header and two notes, separated by
            // Constants.NEW_LINE.
            lblNoteText.Text = m_oResourceManger.GetResourceString(Constants.STRID_REMINDER_LABEL, Constants.C_REMINDER_HEADER) + Constants.NEW_LINE +
                               m_oResourceManger.GetResourceString(Constants.STRID_MANAGE_MOBILE_USERS_NOTE_INFO1, Constants.C_MANAGE_MOBILE_USERS_NOTE_INFO1) + Constants.NEW_LINE +
                               m_oResourceManger.GetResourceString(Constants.STRID_MANAGE_MOBILE_USERS_NOTE_INFO2, Constants.C_MANAGE_MOBILE_USERS_NOTE_INFO2);
            UpdradeMetadata.Text = m_oResourceManger.GetResourceString(Constants.STRID_UPGRADE_MOBILE_USERS_INFO, Constants.UPGRADE_MOBILE_USERS_INFO);
            toolTip1.SetToolTip(this.UpdradeMetadata, m_oResourceManger.GetResourceString(Constants.STRID_UPGRADE_MOBILE_USERS_TITLE, Constants.UPGRADE_MOBILE_USERS_TITLE));
        }

        #endregion

        #region Form Load
        /// <summary>
        /// Runs when the form loads: fills the panel labels, hides the invite and removal status
        /// controls, disables removal until users are checked, and fills the invite grid to
        /// m_iMaxUserInviteLimit rows.
        /// </summary>
        private void OnFormLoad(object source, EventArgs e)
        {
            InitializePanelInfo();
            ResetInviteRelatedControls();
            pbDeleteUserProgress.Visible = false;
            linklblDeleteUser.Visible = false;
            lblUserDeleteUpdate.Visible = false;
            lblUserDeletionStatus.Visible = false;
            btnRemoveUser.Enabled = false;
            // A do-while adds at least one row; with an empty grid and a limit of 20 it adds rows
            // until the count reaches 20. Each Add raises DgvUserInvite_RowsAdded, which sets the
            // default country code.
            do
            {
                dgvUserInvite.Rows.Add();
            }
            while (dgvUserInvite.Rows.Count < m_iMaxUserInviteLimit);
        }

        /// <summary>
        /// Fills the four panel labels, shortening long values, and then attaches the account
        /// tooltips. Any exception is swallowed, leaving the labels with whatever was set before
        /// it.
        /// </summary>
        private void InitializePanelInfo()
        {
            try
            {
                string Description = String.Empty;
                bool Multiline = false;

                // A name over 20 characters shows its first 20 characters and "...."; a 25
                // character name loses its last 5.
                if (SelectedPanelInfo.SelectedPanelInfo.panelName.Length > 20)
                    lbPanelName.Text = Constants.C_LABEL_NAME + SelectedPanelInfo.SelectedPanelInfo.panelName.Substring(0, 20) + "....";
                else
                    lbPanelName.Text = Constants.C_LABEL_NAME + SelectedPanelInfo.SelectedPanelInfo.panelName;

                lbPanelType.Text = Constants.C_LABEL_TYPE + SelectedPanelInfo.PanelTypeIDName(SelectedPanelInfo.SelectedPanelInfo.panelType);
                // Only the part before the first comma of AccountID is shown; "A,B" shows "A".
                lbPanelAccount.Text = Constants.C_LABEL_ACCOUNT + System.Linq.Enumerable.ElementAt(oAccountData.AccountID.Split(','), 0);

                // For a description containing Constants.C_LINEBREAK only the part before the
                // first '\n' is kept, minus the one character right before that '\n', and the text
                // is marked as multiline.
                if (SelectedPanelInfo.PanelDescription.Contains(Constants.C_LINEBREAK))
                {
                    Description = SelectedPanelInfo.PanelDescription.Substring(0, SelectedPanelInfo.PanelDescription.IndexOf('\n') - 1);
                    Multiline = true;
                }
                else
                    Description = SelectedPanelInfo.PanelDescription;

                // Descriptions over 26 characters keep their first 23 plus "...."; a shorter first
                // line of a multiline text also gets "...." to show that more follows.
                if (Description.Length > 26)
                    this.lbPanelDescription.Text = Constants.C_LABEL_DESCRIPTION + Description.Substring(0, 23) + "....";
                else if (Multiline)
                    this.lbPanelDescription.Text = Constants.C_LABEL_DESCRIPTION + Description + "....";
                else
                    this.lbPanelDescription.Text = Constants.C_LABEL_DESCRIPTION + Description;

                // Tooltips are attached after the labels so they can show the full account values
                // behind the shortened texts.
                SetToolTipToControls(oAccountData);
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Tooltip For Panel Info
        /// <summary>
        /// Attaches tooltips with the account's name, type, first account id and description to the
        /// panel labels; nothing is set when the account is null, and any exception is swallowed.
        /// </summary>
        private void SetToolTipToControls(CAccountData oAccountData)
        {
            try
            {
                if (oAccountData != null)
                {
                    // A new ToolTip component is created here rather than reusing the designer's
                    // toolTip1.
                    System.Windows.Forms.ToolTip toolTip1 = new System.Windows.Forms.ToolTip();
                    toolTip1.SetToolTip(this.lbPanelName, oAccountData.Name);
                    toolTip1.SetToolTip(this.lbPanelType, oAccountData.Type);
                    toolTip1.SetToolTip(this.lbPanelAccount, System.Linq.Enumerable.ElementAt(oAccountData.AccountID.Split(','), 0));
                    toolTip1.SetToolTip(this.lbPanelDescription, oAccountData.Description);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region User Management Group Box

        #region Grid View
        /// <summary>
        /// Builds the users grid once, on the first list load: binds usersList, adds the columns in
        /// the order hidden global id (0), selection check box (1), first name (2), last name (3)
        /// and email (4), and places the select-all box over the check box header. The revoke code
        /// reads Cells[0] as the id and Cells[4] as the email, so this order must not change.
        /// </summary>
        private void InitializeGridView()
        {
            try
            {
                gvManageUsersGridView.Visible = true;
                gvManageUsersGridView.AutoGenerateColumns = false;
                // AutoGenerateColumns is off, so only the columns added below appear, each tied to
                // a MobileUser property through DataPropertyName.
                gvManageUsersGridView.DataSource = usersList;
                gvManageUsersGridView.ReadOnly = false;
                gvManageUsersGridView.AllowUserToResizeColumns = false;
                gvManageUsersGridView.AllowUserToResizeRows = false;
                gvManageUsersGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Header clicks sort by name or email through
                // GvManageUsersGridView_ColumnHeaderMouseClick; the handler is attached here once,
                // guarded by bCollapsed.
                gvManageUsersGridView.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(GvManageUsersGridView_ColumnHeaderMouseClick);
                gvManageUsersGridView.RowHeadersVisible = false;
                gvManageUsersGridView.DefaultCellStyle.SelectionBackColor = Color.White;
                gvManageUsersGridView.DefaultCellStyle.SelectionForeColor = Color.Black;
                // One entry per sortable column, all starting at Constants.C_N so the first click
                // on each sorts ascending.
                sortDirection.Add(Constants.dgvManageUsers_FIRST_NAME, Constants.C_N);
                sortDirection.Add(Constants.dgvManageUsers_LAST_NAME, Constants.C_N);
                sortDirection.Add(Constants.dgvManageUsers_EMAIL, Constants.C_N);

                // Global id column at index 0 is hidden but kept so revoke and sort code can
                // identify each row.
                DataGridViewColumn GlobalIDCol = new DataGridViewTextBoxColumn();
                GlobalIDCol.DataPropertyName = Constants.dgvManageUsers_GLOBAL_ID_PROPERTY_NAME;
                GlobalIDCol.Name = Constants.dgvManageUsers_GLOBAL_ID;
                gvManageUsersGridView.Columns.Add(GlobalIDCol);
                gvManageUsersGridView.Columns[0].Visible = false;
                gvManageUsersGridView.Columns[Convert.ToString(Constants.dgvManageUsers_GLOBAL_ID)].ReadOnly = false;

                // The unbound check box column at index 1 is the only editable column; the text
                // columns after it are set read-only.
                DataGridViewCheckBoxColumn selectCol = new DataGridViewCheckBoxColumn();
                selectCol.Name = Constants.dgvManageUsers_REVOKE;
                selectCol.Width = 40;
                selectCol.HeaderText = "";
                selectCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                gvManageUsersGridView.Columns.Add(selectCol);
                // Unbound check box cells start with no value; setting them to false is needed
                // because the sort handler casts each value to bool.
                InitializeRowCheckBox();
                this.dgv_headercheckbox = new CheckBox();
                Point headerCellLocation;
                headerCellLocation = new Point();
                // The select-all box is positioned from the header rectangle reported for column
                // 0, offset 15 pixels right and 4 down, and sized 12 by 12.
                headerCellLocation = this.gvManageUsersGridView.GetCellDisplayRectangle(0, -1, true).Location;
                this.dgv_headercheckbox.Location = new Point(headerCellLocation.X + 15, headerCellLocation.Y + 4);
                this.dgv_headercheckbox.Size = new System.Drawing.Size(12, 12);
                this.gvManageUsersGridView.Controls.Add(this.dgv_headercheckbox);
                // Set to false after the handler is attached; the handler only acts on rows when
                // there are any.
                this.dgv_headercheckbox.CheckedChanged += new System.EventHandler(Headercheckbox_Checkchange);
                this.dgv_headercheckbox.Checked = false;

                DataGridViewColumn firstNameCol = new DataGridViewTextBoxColumn();
                firstNameCol.DataPropertyName = Constants.dgvManageUsers_FIRST_NAME_PROPERTY_NAME;
                firstNameCol.Name = Constants.dgvManageUsers_FIRST_NAME;
                firstNameCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                gvManageUsersGridView.Columns.Add(firstNameCol);
                gvManageUsersGridView.Columns[Convert.ToString(Constants.dgvManageUsers_FIRST_NAME)].ReadOnly = true;

                DataGridViewColumn lastNameCol = new DataGridViewTextBoxColumn();
                lastNameCol.DataPropertyName = Constants.dgvManageUsers_LAST_NAME_PROPERTY_NAME;
                lastNameCol.Name = Constants.dgvManageUsers_LAST_NAME;
                lastNameCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                gvManageUsersGridView.Columns.Add(lastNameCol);
                gvManageUsersGridView.Columns[Convert.ToString(Constants.dgvManageUsers_LAST_NAME)].ReadOnly = true;

                // Email column at index 4, with a fixed width of 250 instead of fill mode.
                DataGridViewColumn EmailCol = new DataGridViewTextBoxColumn();
                EmailCol.DataPropertyName = Constants.dgvManageUsers_EMAIL_PROPERTY_NAME;
                EmailCol.Name = Constants.dgvManageUsers_EMAIL;
                EmailCol.Width = 250;
                gvManageUsersGridView.Columns.Add(EmailCol);
                gvManageUsersGridView.Columns[Convert.ToString(Constants.dgvManageUsers_EMAIL)].ReadOnly = true;

            }
            catch (Exception ex)
            {
                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.DATASET_MANAGEUSERS_FUNC_EXP);
            }
        }
        /// <summary>
        /// Checks or clears every row when the header box changes, and updates the removal button
        /// and limit message. When the change comes from gvManageUsersGridView_CellValueChanged
        /// (setHeadercheckbox true) the rows are left as they are.
        /// </summary>
        private void Headercheckbox_Checkchange(object sender, EventArgs e)
        {
            try
            {

                if (gvManageUsersGridView.Rows.Count > 0)
                {
                    // Cleared so the value writes below do not also pass through the per-cell
                    // counting in gvManageUsersGridView_CellValueChanged; the count is set
                    // directly instead.
                    setCellCheckbox = false;
                    if (setHeadercheckbox == false)
                    {
                        if (dgv_headercheckbox.Checked == true)
                        {
                            for (int i = 0; i < gvManageUsersGridView.Rows.Count; i++)
                            {
                                gvManageUsersGridView.Rows[i].Cells[1].Value = true;
                            }
                            iSelectedUserCount = gvManageUsersGridView.Rows.Count;
                            // The limit is m_iMaxLength_Mobile: with 12 rows all checked, 12 > 10
                            // disables removal and shows the delete limit message; with 8 rows
                            // removal is enabled.
                            if (iSelectedUserCount > m_iMaxLength_Mobile)
                            {
                                btnRemoveUser.Enabled = false;
                                lblUserDeletionStatus.Visible = true;
                                lblUserDeletionStatus.Text = m_oResourceManger.GetResourceString(Constants.STRID_USER_MANAGEMENT_MOBILE_USER_DELETE_LIMIT, Constants.USER_MANAGEMENT_MOBILE_USER_DELETE_LIMIT);
                            }
                            else
                            {
                                lblUserDeletionStatus.Visible = false;
                                lblUserDeletionStatus.Text = String.Empty;
                                btnRemoveUser.Enabled = true;
                            }
                        }
                        else
                        {
                            // Clearing the header unchecks every row, sets the count to zero and
                            // disables removal.
                            iSelectedUserCount = 0;
                            for (int i = 0; i < gvManageUsersGridView.Rows.Count; i++)
                            {
                                gvManageUsersGridView.Rows[i].Cells[1].Value = false;
                            }
                            lblUserDeletionStatus.Visible = false;
                            lblUserDeletionStatus.Text = String.Empty;
                            btnRemoveUser.Enabled = false;
                        }
                    }
                    // Commits the edit so the new check values are shown.
                    gvManageUsersGridView.EndEdit();
                }
            }
            catch (Exception ex)
            {
                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.REMOVEHEADERCHK_FUNC_EXP);
            }
        }
        #endregion

        #region Check CIAM Availability
        /// <summary>
        /// Returns true only when a CIAM token is cached, the network is reachable and the invite
        /// service answers its ping. Each failure is logged, shown with the
        /// CIAM-token-not-available title and returns false.
        /// </summary>
        private bool ValidateOnlineServiceData()
        {

            if (String.IsNullOrEmpty(m_sCiamToken))
            {
                this.logInfo.WriteLog(Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.CHECK_ONLINESRVC_DATA, Constants.CIAM_TOKEN_NOT_AVAILABLE);
                CErrorLog.GetInstance().ShowMessage((System.Exception)new RPSOnlineServiceException(m_oResourceManger.GetResourceString(Constants.STRID_CIAM_AUTHTOKEN_NOT_AVAILABLE, Constants.CIAM_AUTHTOKEN_NOT_AVAILABLE), new Exception(m_oResourceManger.GetResourceString(Constants.STRID_CIAM_AUTHTOKEN_NOT_AVAILABLE_MSG, Constants.CIAM_AUTHTOKEN_NOT_AVAILABLE_MSG))));
                return false;
            }
            if (!NetworkTest.CheckInternetavailability())
            {
                this.logInfo.WriteLog(Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.CHECK_ONLINESRVC_DATA, Constants.NETWORK_NOT_AVAILABLE);
                CErrorLog.GetInstance().ShowMessage((System.Exception)new RPSOnlineServiceException(m_oResourceManger.GetResourceString(Constants.STRID_CIAM_AUTHTOKEN_NOT_AVAILABLE, Constants.CIAM_AUTHTOKEN_NOT_AVAILABLE), new Exception(m_oResourceManger.GetResourceString(Constants.STRID_NETWORK_NOT_AVAILABLE, Constants.CIAM_NETWORK_NOT_AVAILABLE))));
                return false;
            }
            try
            {
                // The ping is inside a try because it can throw; a thrown exception counts as a
                // failed check rather than escaping the caller.
                if (!SelectedPanelInfo.PingInviteSVC())
                {
                    this.logInfo.WriteLog(Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.CHECK_ONLINESRVC_DATA, Constants.PING_INVITE_API_ERROR);
                    CErrorLog.GetInstance().ShowMessage((System.Exception)new RPSOnlineServiceException(m_oResourceManger.GetResourceString(Constants.STRID_CIAM_AUTHTOKEN_NOT_AVAILABLE, Constants.CIAM_AUTHTOKEN_NOT_AVAILABLE), new Exception(m_oResourceManger.GetResourceString(Constants.STRID_INVITE_SVC_NOT_WORKING, Constants.PING_INVITE_GRAPHQL_SVC_ERROR))));
                    return false;
                }
            }
            catch (RPSOnlineServiceException ex)
            {
                this.logInfo.WriteExceptionLog(ex, Constants.CHECK_ONLINESRVC_DATA, Constants.DELETE_USER_FUNC_EXCEP);
                CErrorLog.GetInstance().ShowMessage((System.Exception)new RPSOnlineServiceException(m_oResourceManger.GetResourceString(Constants.STRID_CIAM_AUTHTOKEN_NOT_AVAILABLE, Constants.CIAM_AUTHTOKEN_NOT_AVAILABLE), ex));
                return false;
            }
            catch (System.Exception ex)
            {
                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.CHECK_ONLINESRVC_DATA);
                CErrorLog.GetInstance().ShowMessage((System.Exception)new RPSOnlineServiceException(m_oResourceManger.GetResourceString(Constants.STRID_CIAM_AUTHTOKEN_NOT_AVAILABLE, Constants.CIAM_AUTHTOKEN_NOT_AVAILABLE), ex));
                return false;
            }

            return true;
        }
        #endregion

        #region Update User Count
        /// <summary>
        /// Shows the title constant followed by the number of entries in usersList.
        /// </summary>
        private void UpdateUserCount()
        {
            this.lblUserCount.Text = Constants.USERS_WITH_ACCESS_COUNT_TITLE + usersList.Count;
        }
        #endregion

        #region UI Thread Access
        /// <summary>
        /// Runs the action on the UI thread. From a worker, Invoke blocks until the UI thread has
        /// run it; on the UI thread the action runs directly.
        /// </summary>
        private void RunOnUI(Action action)
        {
            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }

        /// <summary>
        /// Same as RunOnUI but returns the value the delegate reads; Invoke returns object, hence
        /// the cast back to T.
        /// </summary>
        private T ReadOnUI<T>(Func<T> read)
        {
            return InvokeRequired ? (T)Invoke(read) : read();
        }
        #endregion

        #region Remove User from Mobile Service API
        /// <summary>
        /// Asks the service to remove one mobile user by global id for the panel's device, with the
        /// cached token. Returns the service result; service exceptions pass through and any other
        /// exception is logged and rethrown wrapped in an RPSOnlineServiceException, so callers
        /// handle just one exception type.
        /// </summary>
        private bool RemoveUserFromList(string ixdalinGlobalId)
        {
            try
            {
                RemoveUser newUserToRevoke = new RemoveUser();
                newUserToRevoke.ixdalinGlobalId = ixdalinGlobalId;
                RemoveRequestData obRemoveRequest = new RemoveRequestData();
                obRemoveRequest.input = newUserToRevoke;
                // Uses PanelDeviceID, which LoadUserAccessInformation fills before any user can be
                // listed and checked.
                if (SelectedPanelInfo.RemoveMobileUser(obRemoveRequest, SelectedPanelInfo.PanelDeviceID, m_sCiamToken))
                    return true;
                else
                    return false;
            }
            catch (RPSOnlineServiceException rpsex)
            {
                throw rpsex;
            }
            catch (Exception ex)
            {
                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.DELETE_USER_FUNC_EXCEP);
                throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(Constants.STRID_CIAM_AUTHTOKEN_NOT_AVAILABLE, Constants.CIAM_AUTHTOKEN_NOT_AVAILABLE), ex);
            }
        }
        #endregion

        #region Validate Input

        /// <summary>
        /// Checks every invite row before sending and marks bad cells light yellow. Rows with first
        /// name, last name and email all blank are counted in m_iInvalidUsersRecords and skipped.
        /// Returns false, after a message, when any filled row has a bad cell or when every row is
        /// blank.
        /// </summary>
        private bool ValidateInputs()
        {
            try
            {
                DataGridViewCellStyle normalStyle = new DataGridViewCellStyle();
                normalStyle.BackColor = Color.White;
                normalStyle.ForeColor = Color.Black;
                bool bResult = true;
                // Reset on each call, because BtnSendInvite_Click uses the count from this run to
                // compute the number of invites.
                this.m_iInvalidUsersRecords = 0;
                DataGridViewCellStyle invalidStyle = new DataGridViewCellStyle();
                invalidStyle.BackColor = Color.LightYellow;
                invalidStyle.ForeColor = Color.Black;
                for (int i = 0; i < dgvUserInvite.Rows.Count; ++i)
                {
                    string firstName = string.Empty;
                    string lastName = string.Empty;
                    string EmailId = string.Empty;
                    string phoneNumber = string.Empty;
                    DataGridViewTextBoxCell tbcFirstName = dgvUserInvite.Rows[i].Cells[0] as DataGridViewTextBoxCell;
                    DataGridViewTextBoxCell tbclastName = dgvUserInvite.Rows[i].Cells[1] as DataGridViewTextBoxCell;
                    DataGridViewTextBoxCell tbcEmail = dgvUserInvite.Rows[i].Cells[2] as DataGridViewTextBoxCell;
                    DataGridViewTextBoxCell tbcPhone = dgvUserInvite.Rows[i].Cells[4] as DataGridViewTextBoxCell;
                    firstName = Convert.ToString(tbcFirstName.Value).Trim();
                    lastName = Convert.ToString(tbclastName.Value).Trim();
                    EmailId = Convert.ToString(tbcEmail.Value).Trim();
                    phoneNumber = Convert.ToString(tbcPhone.Value).Trim();

                    // All four cells get the normal style first, so marks from an earlier check
                    // disappear once a value is fixed.
                    tbcFirstName.Style = normalStyle;
                    tbclastName.Style = normalStyle;
                    tbcEmail.Style = normalStyle;
                    tbcPhone.Style = normalStyle;
                    // A row with only a phone number is also skipped, since the phone is not part
                    // of this test.
                    if (String.IsNullOrEmpty(firstName) && String.IsNullOrEmpty(lastName) && String.IsNullOrEmpty(EmailId))
                    {
                        m_iInvalidUsersRecords += 1;
                        continue;
                    }

                    // First and last name are both required, each at most 32 characters after
                    // trimming.
                    if (String.IsNullOrEmpty(firstName) || firstName.Length > m_iMaxLength_FirstNameOrLastName)
                    {
                        tbcFirstName.Style = invalidStyle;
                        bResult = false;
                    }
                    if (String.IsNullOrEmpty(lastName) || lastName.Length > m_iMaxLength_FirstNameOrLastName)
                    {
                        tbclastName.Style = invalidStyle;
                        bResult = false;
                    }
                    // Email is required, at most 128 characters, and must match
                    // Constants.REGEX_EMAIL without regard to case; the pattern is only tried when
                    // the length check passes.
                    if (String.IsNullOrEmpty(EmailId) || EmailId.Length > m_iMaxLength_Email)
                    {
                        tbcEmail.Style = invalidStyle;
                        bResult = false;
                    }
                    else if (!Regex.IsMatch(EmailId, Constants.REGEX_EMAIL, RegexOptions.IgnoreCase))
                    {
                        tbcEmail.Style = invalidStyle;
                        bResult = false;
                    }

                    // The phone is optional; when given it must be at most 10 characters and must
                    // not match Constants.REGEX_PHONE_NUMBER, since a match marks the cell
                    // invalid.
                    if (!String.IsNullOrEmpty(phoneNumber))
                    {
                        if (phoneNumber.Length > m_iMaxLength_Mobile || Regex.IsMatch(phoneNumber, Constants.REGEX_PHONE_NUMBER))
                        {
                            tbcPhone.Style = invalidStyle;
                            bResult = false;
                        }
                    }
                }

                // When all rows are blank, the three required cells of row 0 are marked so the
                // user sees where to start.
                if (m_iInvalidUsersRecords == dgvUserInvite.Rows.Count)
                {
                    dgvUserInvite.Rows[0].Cells[0].Style = invalidStyle;
                    dgvUserInvite.Rows[0].Cells[1].Style = invalidStyle;
                    dgvUserInvite.Rows[0].Cells[2].Style = invalidStyle;
                    bResult = false;
                }

                if (!bResult)
                {
                    // Ends and restarts the edit on the current cell so the grid redraws the new
                    // styles before the message box opens.
                    dgvUserInvite.CurrentCell.Selected = true;
                    dgvUserInvite.EndEdit();
                    dgvUserInvite.BeginEdit(false);
                    CMessageBox.Show(m_oResourceManger.GetResourceString(Constants.STRID_USER_MANAGEMENT_INVITE_ERROR_HEADER, Constants.USER_MANAGEMENT_INVITE_ERROR_HEADER) + Constants.C_DOUBLE_LINEBREAK +
                                   m_oResourceManger.GetResourceString(Constants.STRID_USER_MANAGEMENT_INVITE_ERROR1, Constants.USER_MANAGEMENT_INVITE_ERROR1) + Constants.C_LINEBREAK +
                                   m_oResourceManger.GetResourceString(Constants.STRID_USER_MANAGEMENT_INVITE_ERROR2, Constants.USER_MANAGEMENT_INVITE_ERROR2) + Constants.C_LINEBREAK +
                                   m_oResourceManger.GetResourceString(Constants.STRID_USER_MANAGEMENT_INVITE_ERROR3, Constants.USER_MANAGEMENT_INVITE_ERROR3) + Constants.C_LINEBREAK +
                                   m_oResourceManger.GetResourceString(Constants.STRID_USER_MANAGEMENT_INVITE_ERROR4, Constants.USER_MANAGEMENT_INVITE_ERROR4), m_oResourceManger.GetResourceString((Constants.STRID_INFORMATION_MESSAGE_TITLE), Constants.INFORMATION_MESSAGE_TITLE)
                                   );
                }

                return bResult;
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported as failed validation, so no invite starts.
                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.VALIDATE_INPUT_FUNC_EXCEP);
                return false;
            }
        }
        private void TxtMobile_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !Char.IsDigit(e.KeyChar) && !(e.KeyChar == 8);
        }
        #endregion

        #region To Sort Users
        /// <summary>
        /// Sorts the users list by first name, last name or email, alternating ascending and
        /// descending per column, and rebinds the grid. The checked state and the selected row are
        /// keyed by global id before sorting and put back afterwards, so row positions may change
        /// without losing selections.
        /// </summary>
        private void GvManageUsersGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Commits a pending check box edit so its value is part of the snapshot.
                gvManageUsersGridView.EndEdit();
                var userSelections = new Dictionary<string, bool>();
                string globalID;
                bool isSelected = false;
                // Cleared so restoring check values below does not change the selection count.
                setCellCheckbox = false;
                for (int i = 0; i < gvManageUsersGridView.Rows.Count; i++)
                {
                    globalID = gvManageUsersGridView.Rows[i].Cells[Constants.dgvManageUsers_GLOBAL_ID].Value.ToString();
                    // The cast requires every selection cell to hold a bool, which
                    // InitializeRowCheckBox guarantees. The global ids are the dictionary keys, so
                    // two rows sharing one id make Add throw, and the catch below rethrows.
                    isSelected = (bool)gvManageUsersGridView.Rows[i].Cells[Constants.dgvManageUsers_REVOKE].Value;
                    userSelections.Add(globalID, isSelected);
                }
                // With zero or one row there is nothing to sort; the snapshot above has no effect
                // in that case.
                if (gvManageUsersGridView.Rows.Count <= 1)
                {
                    return;
                }

                var globalIDOfSelectedCell = String.Empty;
                if (gvManageUsersGridView.SelectedCells.Count > 0)
                {
                    // Remembers the global id of the row that owns the first selected cell so it
                    // can be selected again after rebinding.
                    globalIDOfSelectedCell = gvManageUsersGridView.SelectedCells[0].OwningRow.Cells[0].Value.ToString();
                }
                var selectedDataGridView = sender as DataGridView;
                var columnName = selectedDataGridView.Columns[e.ColumnIndex].Name;
                // Clicks on the check box or hidden id column match none of the branches and only
                // rebind the existing order.
                if (columnName == Constants.dgvManageUsers_FIRST_NAME)
                {
                    if (sortDirection[columnName] == Constants.C_N)
                    {
                        sortDirection[columnName] = Localization.StringTable.LookupText988();
                        // OrderBy and ToList produce a new plain List, which replaces usersList
                        // and becomes the data source below.
                        usersList = usersList.OrderBy(i => i.FirstName).ToList();
                        // The sort glyph is set through BeginInvoke so it is applied after the
                        // rebinding, which would otherwise reset the header glyph.
                        BeginInvoke(new Action(() => gvManageUsersGridView.Columns[columnName].HeaderCell.SortGlyphDirection = SortOrder.Ascending));
                    }
                    else
                    {
                        sortDirection[columnName] = Constants.C_N;
                        usersList = usersList.OrderByDescending(i => i.FirstName).ToList();
                        BeginInvoke(new Action(() => gvManageUsersGridView.Columns[columnName].HeaderCell.SortGlyphDirection = SortOrder.Descending));
                    }
                }

                if (columnName == Constants.dgvManageUsers_LAST_NAME)
                {
                    if (sortDirection[columnName] == Constants.C_N)
                    {
                        sortDirection[columnName] = Localization.StringTable.LookupText988();
                        usersList = usersList.OrderBy(i => i.LastName).ToList();
                        BeginInvoke(new Action(() => gvManageUsersGridView.Columns[columnName].HeaderCell.SortGlyphDirection = SortOrder.Ascending));
                    }
                    else
                    {
                        sortDirection[columnName] = Constants.C_N;
                        usersList = usersList.OrderByDescending(i => i.LastName).ToList();
                        BeginInvoke(new Action(() => gvManageUsersGridView.Columns[columnName].HeaderCell.SortGlyphDirection = SortOrder.Descending));
                    }
                }

                if (columnName == Constants.dgvManageUsers_EMAIL)
                {
                    if (sortDirection[columnName] == Constants.C_N)
                    {
                        sortDirection[columnName] = Localization.StringTable.LookupText988();
                        usersList = usersList.OrderBy(i => i.Email).ToList();
                        BeginInvoke(new Action(() => gvManageUsersGridView.Columns[columnName].HeaderCell.SortGlyphDirection = SortOrder.Ascending));
                    }
                    else
                    {
                        sortDirection[columnName] = Constants.C_N;
                        usersList = usersList.OrderByDescending(i => i.Email).ToList();
                        BeginInvoke(new Action(() => gvManageUsersGridView.Columns[columnName].HeaderCell.SortGlyphDirection = SortOrder.Descending));
                    }
                }

                // Rebinding recreates the rows in the new order; the check values are gone until
                // the loop below restores them.
                gvManageUsersGridView.DataSource = usersList;


                if (!String.IsNullOrEmpty(globalIDOfSelectedCell))
                {
                    var index = -1;
                    // First throws when no row carries the remembered id; the catch below rethrows
                    // it.
                    index = (gvManageUsersGridView.Rows.Cast<DataGridViewRow>().Where(r => r.Cells[0].Value.ToString().Equals(globalIDOfSelectedCell))).First().Index;
                    gvManageUsersGridView.ClearSelection();
                    gvManageUsersGridView.Rows[index].Selected = true;
                    gvManageUsersGridView.FirstDisplayedScrollingRowIndex = index;
                }


                // Restores each row's check by global id, e.g. a checked user that moved from row
                // 0 to row 3 is checked again at row 3.
                for (int i = 0; i < gvManageUsersGridView.Rows.Count; i++)
                {
                    globalID = gvManageUsersGridView.Rows[i].Cells[Constants.dgvManageUsers_GLOBAL_ID].Value.ToString();
                    isSelected = Convert.ToBoolean(userSelections[globalID]);
                    gvManageUsersGridView.Rows[i].Cells[Constants.dgvManageUsers_REVOKE].Value = isSelected;
                }
                // Makes the grid show the restored check values in the cell being edited.
                gvManageUsersGridView.RefreshEdit();

            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #endregion

        #region Invite User - Btn Click

        /// <summary>
        /// One button with two roles chosen by its caption. As "Invite" it validates the rows,
        /// checks the token, asks for confirmation and starts bgWorkerInvite; as "Cancel" it stops
        /// the worker, waits for it, marks unfinished rows Cancelled and offers the retry link.
        /// </summary>
        private void BtnSendInvite_Click(object sender, EventArgs e)
        {
            if (btnSendInvite.Text == Constants.INVITE_CAPTION)
            {
                try
                {
                    // No invite starts while any of the five workers is running.
                    if (bgWorkerUpgradeOnly != null && bgWorkerUpgradeOnly.IsBusy || bgWorkerUserList != null && bgWorkerUserList.IsBusy
                        || bgWorkerInvite != null && bgWorkerInvite.IsBusy || bgWorkerRevoke != null && bgWorkerRevoke.IsBusy
                        || bgWorkerRefreshUser != null && bgWorkerRefreshUser.IsBusy)
                        return;

                    // Clears the progress and result labels left from a previous run before
                    // validation can show a message.
                    ResetInviteRelatedControls();
                 
                    if (!ValidateInputs())
                        return;

                    // Only the cached token is checked here; network and service are not pinged
                    // before an invite.
                    if (String.IsNullOrEmpty((m_sCiamToken)))
                    {
                        this.logInfo.WriteLog(Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.BTN_INVITE_CLICK, Constants.CIAM_TOKEN_NOT_AVAILABLE);
                        CErrorLog.GetInstance().ShowMessage((System.Exception)new RPSOnlineServiceException(m_oResourceManger.GetResourceString(Constants.STRID_INVITE_USER_GRAPHQL_ERROR_TITLE, Constants.INVITE_USER_GRAPHQL_ERROR_TITLE), new Exception(m_oResourceManger.GetResourceString(Constants.STRID_CIAM_AUTHTOKEN_NOT_AVAILABLE_MSG, Constants.CIAM_AUTHTOKEN_NOT_AVAILABLE_MSG))));
                        return;
                    }
                    // The run starts only when the confirmation dialog returns Yes; any other
                    // result leaves the form unchanged.
                    if (new CMobileUserInviteConfirmation(CMobileUserInviteConfirmation.ConfirmType.Invite, String.Empty, String.Empty, String.Empty, oAccountData) { StartPosition = FormStartPosition.CenterParent }.ShowDialog() == DialogResult.Yes)
                    {
                        // Must follow ValidateInputs, which sets m_iInvalidUsersRecords: with 20
                        // rows of which 17 are blank, 20 - 17 = 3 invites are expected.
                        m_iTotalInvitesToBeAttempted = dgvUserInvite.Rows.Count - m_iInvalidUsersRecords;
                        m_iInviteSuccessCount = 0;
                        pbInviteProgress.Visible = true;
                        lblUserInviteProgress.Visible = true;
                        // The grid is disabled during the run so the worker's row indices stay
                        // valid; DisableNonInviteRelatedControls also saves states for later
                        // restoring.
                        dgvUserInvite.Enabled = false;
                        DisableNonInviteRelatedControls();

                        // Switching the caption turns the next click into the cancel branch below.
                        btnSendInvite.Text = Constants.CANCEL_CAPTION;
                        // A new worker per run, with handlers attached each time; cancellation
                        // must be enabled or CancelAsync would throw.
                        bgWorkerInvite = new BackgroundWorker();
                        bgWorkerInvite.DoWork += new DoWorkEventHandler(BgWorkerInvite_DoWork);
                        bgWorkerInvite.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BgWorkerInvite_RunWorkerCompleted);
                        bgWorkerInvite.WorkerSupportsCancellation = true;
                        bgWorkerInvite.RunWorkerAsync();
                    }
                }
                catch (System.Exception ex)
                {
                    RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage((System.Exception)new RPSOnlineServiceException(RAMV.CResourceManger.GetInstance().GetResourceString(Constants.STRID_INVITE_USER_GRAPHQL_ERROR_TITLE, Constants.INVITE_USER_GRAPHQL_ERROR_TITLE), ex));
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
            else
            {

                // Cancel path: asks the worker to stop, waits until it has, then works out from
                // the status cells which rows were left unfinished.
                try
                {
                    if (bgWorkerInvite != null)
                    {
                        // CancelAsync only sets CancellationPending; the worker stops at its next
                        // check, so the current invite can still complete.
                        bgWorkerInvite.CancelAsync();
                        bgWorkerInvite.Dispose();
                    }

                    lblUserInviteProgress.Text = Constants.C_INVITE_USERS_CANCELLING_STRING;
                    btnSendInvite.Enabled = false;

                    // The worker's RunOnUI and ReadOnUI calls use Invoke and wait for this UI
                    // thread, so the wait loop pumps messages with Application.DoEvents; without
                    // it the UI thread would wait for the worker while the worker waited for the
                    // UI thread.
                    while (bgWorkerInvite != null && bgWorkerInvite.IsBusy)
                    {
                        Application.DoEvents();
                    }


                    btnSendInvite.Text = Constants.INVITE_CAPTION;
                    ResetInviteRelatedControls();
                    EnableNonInviteRelatedControls();

                    // The two flags decide the retry link caption below.
                    bool isAnyInProcess = false;
                    bool isAnyInFailedState = false;
                    for (int i = 0; i < dgvUserInvite.Rows.Count; i++)
                    {
                        if (!String.IsNullOrEmpty(Convert.ToString(dgvUserInvite.Rows[i].Cells[5].Value)))
                        {
                            // Rows that reached Success or Failed keep their status; a Failed row
                            // sets the failed flag.
                            if (Convert.ToString(dgvUserInvite.Rows[i].Cells[5].Value) == Status.Success.ToString() || Convert.ToString(dgvUserInvite.Rows[i].Cells[5].Value) == Status.Failed.ToString())
                            {
                                if (Convert.ToString(dgvUserInvite.Rows[i].Cells[5].Value) == Status.Failed.ToString())
                                {
                                    if (!isAnyInFailedState)
                                    {
                                        isAnyInFailedState = true;
                                    }
                                }
                                continue;
                            }
                            else
                            {
                                // Any other non-empty status, Pending or Processing, means the row
                                // was never finished and it becomes Cancelled.
                                if (!isAnyInProcess)
                                {
                                    isAnyInProcess = true;
                                }
                                dgvUserInvite.Rows[i].Cells[5].Value = Status.Cancelled.ToString();
                            }
                        }
                        else if (!String.IsNullOrEmpty(Convert.ToString(dgvUserInvite.Rows[i].Cells[0].Value))
                           && !String.IsNullOrEmpty(Convert.ToString(dgvUserInvite.Rows[i].Cells[1].Value))
                           && !String.IsNullOrEmpty(Convert.ToString(dgvUserInvite.Rows[i].Cells[2].Value)))
                        {
                            // A row with an empty status but first name, last name and email all
                            // filled is also counted as cancelled; this covers rows the worker had
                            // not marked yet.
                            if (!isAnyInProcess)
                            {
                                isAnyInProcess = true;
                            }
                            dgvUserInvite.Rows[i].Cells[5].Value = Status.Cancelled.ToString();
                        }
                    }

                    linklblStartNewBatch.Visible = true;
                    lblUserInviteSuccess.Visible = true;
                    // Uses the success count reached before the worker stopped, over the total
                    // planned for the run.
                    lblUserInviteSuccess.Text = m_iInviteSuccessCount + Constants.C_INVITE_USERS_PROGRESSBAR_SEPARATOR + m_iTotalInvitesToBeAttempted + Constants.C_INVITE_USERS_SUCCESS_STRING;
               
                    // Failed and cancelled rows together get the caption from
                    // Localization.StringTable.LookupText991, cancelled rows alone the
                    // retry-cancelled caption, failed rows alone the retry-failed caption; with
                    // neither, the link stays hidden from the reset above.
                    if (isAnyInProcess && isAnyInFailedState)
                    {
                        linklblRetryFailed.Visible = true;
                        linklblRetryFailed.Text = Localization.StringTable.LookupText991();
                    }
                    else if (isAnyInProcess)
                    {
                        linklblRetryFailed.Visible = true;
                        linklblRetryFailed.Text = Constants.RETRY_CANCELLED_INVITE_CAPTION;
                    }
                    else if (isAnyInFailedState)
                    {
                        linklblRetryFailed.Visible = true;
                        linklblRetryFailed.Text = Constants.RETRY_FAILED_INVITE_CAPTION;
                    }
                }
                catch (Exception ex)
                {
                    this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.BTN_INVITE_CLICK);
                    linklblStartNewBatch.Visible = true;
                }
                finally
                {
                    // If the grid was left disabled, it is enabled read-only so the statuses can
                    // be viewed; the retry and new batch links make it editable again.
                    if (!dgvUserInvite.Enabled)
                    {
                        dgvUserInvite.Enabled = true;
                        dgvUserInvite.ReadOnly = true;
                    }
                }
            }
        }
        #endregion

        #region Close Form
        private void BtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region User Manual
        /// <summary>
        /// F1 help: reads the help folder from the HELPDIR value of the Constants.REGISTRY_INFO key
        /// under HKEY_LOCAL_MACHINE and opens the mobile user management topic in the help file
        /// there.
        /// </summary>
        private void CManageMobileUsers_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            string oFileName = Constants.C_FILE_INCLUDED_MANAGE_MOBILE_USERS;
            string helpTopicID = Constants.C_USERMANAGEMENT;
            // Throws a NullReferenceException when the key or value does not exist, since
            // OpenSubKey and GetValue return null in those cases.
            string installDir = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Constants.REGISTRY_INFO, false).GetValue(Constants.HELPDIR).ToString();
            Help.ShowHelp(this, installDir + Constants.USERMANAGEMENT_HELPFILE + oFileName, HelpNavigator.Topic, helpTopicID);
        }
        #endregion

        #region Check DGF and Invited User versions
        /// <summary>
        /// Starts loading the users with access on a new worker unless any worker is already
        /// running; its completed handler expands the group box on the first load.
        /// </summary>
        private void btnUsersWithAccess_Click(object sender, EventArgs e)
        {
            if (bgWorkerUpgradeOnly != null && bgWorkerUpgradeOnly.IsBusy || bgWorkerUserList != null && bgWorkerUserList.IsBusy
                || bgWorkerInvite != null && bgWorkerInvite.IsBusy || bgWorkerRevoke != null && bgWorkerRevoke.IsBusy
                || bgWorkerRefreshUser != null && bgWorkerRefreshUser.IsBusy)
                return;

            bgWorkerUserList = new BackgroundWorker();
            bgWorkerUserList.DoWork += new DoWorkEventHandler(BgWorkerUserList_DoWork);
            bgWorkerUserList.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BgWorkerUserList_RunWorkerCompleted);
            bgWorkerUserList.WorkerSupportsCancellation = true;
            bgWorkerUserList.RunWorkerAsync();
        }
        #endregion

        #region Update User with DGF File

        /// <summary>
        /// Starts the metadata upload unless the user list, invite, upgrade or revoke worker is
        /// running.
        /// </summary>
        private void UpdradeMetadata_Click(object sender, EventArgs e)
        {
            if (bgWorkerUserList != null && bgWorkerUserList.IsBusy || bgWorkerInvite != null && bgWorkerInvite.IsBusy
                        || bgWorkerUpgradeOnly != null && bgWorkerUpgradeOnly.IsBusy || bgWorkerRevoke != null && bgWorkerRevoke.IsBusy)
                return;

            // No RunWorkerCompleted handler is attached; BgWorkerUpgradeOnly_DoWork reports
            // everything itself.
            bgWorkerUpgradeOnly = new BackgroundWorker();
            bgWorkerUpgradeOnly.DoWork += new DoWorkEventHandler(BgWorkerUpgradeOnly_DoWork);
            bgWorkerUpgradeOnly.WorkerSupportsCancellation = true;
            bgWorkerUpgradeOnly.RunWorkerAsync();
        }

        #endregion

        #region Before Form Close
        /// <summary>
        /// Blocks closing while the upgrade, list, invite or revoke worker is running; otherwise
        /// asks every existing worker to cancel and disposes it.
        /// </summary>
        private void CManageMobileUsers_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bgWorkerUpgradeOnly != null && bgWorkerUpgradeOnly.IsBusy || bgWorkerUserList != null && bgWorkerUserList.IsBusy
              || bgWorkerInvite != null && bgWorkerInvite.IsBusy || bgWorkerRevoke != null && bgWorkerRevoke.IsBusy)
            {
                // Setting e.Cancel keeps the form open; the user has to wait for the job or cancel
                // it first.
                e.Cancel = true;
                return;
            }
            if (bgWorkerUserList != null)
            {
                bgWorkerUserList.CancelAsync();
                bgWorkerUserList.Dispose();
            }
            if (bgWorkerInvite != null)
            {
                bgWorkerInvite.CancelAsync();
                bgWorkerInvite.Dispose();
            }
            if (bgWorkerUpgradeOnly != null)
            {
                bgWorkerUpgradeOnly.CancelAsync();
                bgWorkerUpgradeOnly.Dispose();
            }
            if (bgWorkerRevoke != null)
            {
                bgWorkerRevoke.CancelAsync();
                bgWorkerRevoke.Dispose();
            }
            if (bgWorkerRefreshUser != null)
            {
                bgWorkerRefreshUser.CancelAsync();
                bgWorkerRefreshUser.Dispose();
            }
        }
        #endregion

        #region Country Code COmbo Event Handlers

        /// <summary>
        /// Gives each new invite row the default country from
        /// Constants.TELEPHONE_CODE_INDIA_ISO_CODE and Constants.TELEPHONE_CODE_INDIA. Only the row
        /// at e.RowIndex is set, which covers every row here because rows are added one at a time.
        /// </summary>
        private void DgvUserInvite_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                // The ISO2 text is assigned, which must be one of the combo items built in
                // InitializeInviteGridView.
                TelephoneCodes.CountryTelCode defCode = new TelephoneCodes.CountryTelCode(Constants.TELEPHONE_CODE_INDIA_ISO_CODE, Constants.TELEPHONE_CODE_INDIA);
                (dgvUserInvite.Rows[e.RowIndex].Cells[3] as DataGridViewComboBoxCell).Value = defCode.ISO2;
            }
            catch (Exception ex)
            {
                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.DGVMANAGEUSERS_ROWSADDED_FUNC_EXP);
            }
        }
        #endregion

        #region Datagridview Copy Paste Event Handler

        /// <summary>
        /// Handles the paste item of the context menu; paste is ignored in the country code column
        /// and the status column.
        /// </summary>
        private void ContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                if (dgvUserInvite.CurrentCell.ColumnIndex != 3 && dgvUserInvite.CurrentCell.ColumnIndex != 5)
                    if (e.ClickedItem.Text == Constants.C_CLIPBOARD_PASTE)
                    {
                        // Ends the current edit first so the pasted values are not overwritten
                        // when the editing control commits its text.
                        dgvUserInvite.EndEdit();
                        PasteCopiedCells();
                    }
            }
            catch (Exception ex)
            {
                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.PASTE_MENUITEM_CLICK);
            }
        }

        /// <summary>
        /// Notes a Tab press while the phone column is being edited, so DgvUserInvite_CellEnter can
        /// skip the following status column.
        /// </summary>
        void DataGridViewTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (dgvUserInvite.CurrentCell.ColumnIndex == 4)
            {
                Keys keyPressed = e.KeyCode;

                switch (keyPressed)
                {
                    case Keys.Tab:
                        {
                            bTabKeyPressed = true;
                            break;
                        }

                }
            }
        }
        /// <summary>
        /// Sets up the text box editor each time a text cell of the invite grid starts editing:
        /// digit filtering and Tab tracking for the phone column, a paste-only context menu, and a
        /// MaxLength per column. The combo column 3 and the status column 5 are left alone.
        /// </summary>
        private void DgvUserInvite_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                if (dgvUserInvite.CurrentCell.ColumnIndex != 3 && dgvUserInvite.CurrentCell.ColumnIndex != 5)
                {
                    // Columns other than 3 and 5 are text columns, so the editing control is a
                    // DataGridViewTextBoxEditingControl.
                    DataGridViewTextBoxEditingControl tb = (DataGridViewTextBoxEditingControl)e.Control;

                    // The digit filter and Tab hook are attached only when the phone column starts
                    // editing; the same editing control may later serve other columns, so
                    // DataGridViewTextBox_KeyPress checks the column again.
                    if (dgvUserInvite.CurrentCell.ColumnIndex == 4)
                    {
                        tb.KeyPress += new KeyPressEventHandler(DataGridViewTextBox_KeyPress);
                        tb.PreviewKeyDown += new PreviewKeyDownEventHandler(DataGridViewTextBox_PreviewKeyDown);
                    }


                    // A new menu with one paste item, bound to Ctrl+V, replaces the editor's
                    // standard context menu.
                    ContextMenuStrip staticContext = new ContextMenuStrip();
                    ToolStripMenuItem pasteItem = new ToolStripMenuItem(Constants.C_CLIPBOARD_PASTE);
                    pasteItem.ShortcutKeys = Keys.Control | Keys.V;
                    if (!staticContext.Items.Contains(pasteItem))
                    {
                        staticContext.Items.Add(pasteItem);
                    }
                    tb.ContextMenuStrip = staticContext;
                    tb.ContextMenuStrip.ItemClicked +=
                    new ToolStripItemClickedEventHandler(ContextMenuStrip_ItemClicked);

                    // Caps typed input at the same limits ValidateInputs enforces: 32 for names,
                    // 128 for email, 10 for the phone.
                    switch (dgvUserInvite.CurrentCell.ColumnIndex)
                    {
                        case 0: // First Name
                        case 1: // Last Name
                            tb.MaxLength = m_iMaxLength_FirstNameOrLastName;
                            break;

                        case 2:  // Email Id
                            tb.MaxLength = m_iMaxLength_Email;
                            break;

                        case 4:
                            tb.MaxLength = m_iMaxLength_Mobile;
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.EDITINGCONTROLSHOWING_FUNC_EXCEP);
            }
        }

        /// <summary>
        /// Accepts only digits and backspace while the phone column is being edited; setting
        /// Handled drops the key.
        /// </summary>
        private void DataGridViewTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (dgvUserInvite.CurrentCell.ColumnIndex == 4)
                {
                    // Backspace is char 8; typing 'a' is dropped, '5' and backspace get through.
                    e.Handled = !Char.IsDigit(e.KeyChar) && !(e.KeyChar == 8);
                }
            }
            catch (Exception ex)
            {
                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.DATAGRIDVIEW_KEYPRESS_FUNC_EXCEP);
            }
        }


        /// <summary>
        /// On entering an editable invite cell, starts editing right away so typing goes into the
        /// cell without an extra click or F2. Entering the status column after a Tab from the phone
        /// column sends one more Tab to move past it.
        /// </summary>
        private void DgvUserInvite_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                DataGridView dgObj = (DataGridView)sender;
                if (e.RowIndex != -1)
                {
                    int columnIndex = e.ColumnIndex;
                    switch (columnIndex)
                    {
                        case 0: // First Name
                        case 1: // Last Name
                        case 2: // Email ID
                        case 4: // Phone Number
                            {
                                DataGridViewTextBoxCell currentCell = dgObj.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewTextBoxCell;
                                if (currentCell != null)
                                {
                                    // Ends any edit in progress before making this cell current
                                    // and opening its editor.
                                    dgObj.EndEdit();
                                    dgvUserInvite.CurrentCell = currentCell;
                                    dgvUserInvite.CurrentCell.Selected = true;
                                    dgObj.BeginEdit(false);
                                }
                            }
                            break;

                        case 3: // Phone Code
                            {
                                DataGridViewComboBoxCell currentCell = dgObj.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewComboBoxCell;
                                if (currentCell != null)
                                {
                                    dgObj.EndEdit();
                                    dgvUserInvite.CurrentCell = currentCell;
                                    dgvUserInvite.CurrentCell.Selected = true;
                                    dgObj.BeginEdit(false);
                                }
                            }
                            break;

                        case 5: // Status Flag
                            // Only Tab from the phone editor sets the flag, so clicking the status
                            // cell does not move focus.
                            if (bTabKeyPressed)
                            {
                                SendKeys.Send("{TAB}");
                                bTabKeyPressed = false;
                            }

                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.DGVUSERINVITE_CELLENTER_FUNC_EXCEP);
            }
        }
        #endregion

        #region Retry Invite Event Handler
        /// <summary>
        /// Prepares a retry: rows with Failed or Cancelled status keep their data and get an empty
        /// status; every other row is removed and replaced by a blank row at the end, keeping the
        /// row count. The grid is made editable and the send button enabled again.
        /// </summary>
        private void LinklblRetryFailed_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                int iRemovedRows = 0;

                // With 20 rows where rows 2 and 7 Failed, 18 rows are removed, so the two failed
                // rows move to the top and 18 blank rows are added below them.
                for (int i = 0; i < dgvUserInvite.Rows.Count; ++i)
                {
                    if (Convert.ToString(dgvUserInvite.Rows[i].Cells[5].Value) == Status.Failed.ToString()
                        || Convert.ToString(dgvUserInvite.Rows[i].Cells[5].Value) == Status.Cancelled.ToString())
                    {
                        dgvUserInvite.Rows[i].Cells[5].Value = String.Empty;
                        continue;
                    }
                    dgvUserInvite.Rows.RemoveAt(i);
                    ++iRemovedRows;
                    // The index steps back after RemoveAt because the next row has moved into
                    // position i.
                    --i;
                }

                while (iRemovedRows > 0)
                {
                    // Each added row raises DgvUserInvite_RowsAdded, so the new blank rows get the
                    // default country code.
                    dgvUserInvite.Rows.Add();
                    --iRemovedRows;
                }

                dgvUserInvite.CurrentCell = dgvUserInvite.Rows[0].Cells[0];
                dgvUserInvite.CurrentCell.Selected = true;
            }
            catch (Exception ex)
            {
                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.LINKCLICKED_FUNC_EXP);
            }
            finally
            {
                ResetInviteRelatedControls();
                btnSendInvite.Enabled = true;
                btnSendInvite.Text = Constants.INVITE_CAPTION;
                dgvUserInvite.Enabled = true;
                dgvUserInvite.ReadOnly = false;
                dgvUserInvite.Focus();
            }
        }

        /// <summary>
        /// Starts a fresh batch by clearing every cell of every invite row, setting the default
        /// country code again, and making the grid editable with the send button enabled.
        /// </summary>
        private void linklblStartNewBatch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                TelephoneCodes.CountryTelCode defCode = new TelephoneCodes.CountryTelCode(Constants.TELEPHONE_CODE_INDIA_ISO_CODE, Constants.TELEPHONE_CODE_INDIA);
                for (int i = 0; i < dgvUserInvite.Rows.Count; ++i)
                {

                    dgvUserInvite.Rows[i].Cells[0].Value = String.Empty;
                    dgvUserInvite.Rows[i].Cells[1].Value = String.Empty;
                    dgvUserInvite.Rows[i].Cells[2].Value = String.Empty;
                    (dgvUserInvite.Rows[i].Cells[3] as DataGridViewComboBoxCell).Value = defCode.ISO2;
                    dgvUserInvite.Rows[i].Cells[4].Value = String.Empty;
                    dgvUserInvite.Rows[i].Cells[5].Value = String.Empty;
                }
                // Puts the cursor in the first name cell of row 0 for the next entries.
                dgvUserInvite.CurrentCell = dgvUserInvite.Rows[0].Cells[0];
                dgvUserInvite.CurrentCell.Selected = true;
            }
            catch (Exception ex)
            {
                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.LINKCLICKED_FUNC_EXP);
            }
            finally
            {
                ResetInviteRelatedControls();
                btnSendInvite.Enabled = true;
                btnSendInvite.Text = Constants.INVITE_CAPTION;
                dgvUserInvite.Enabled = true;
                dgvUserInvite.ReadOnly = false;
                dgvUserInvite.Focus();
            }
        }

        /// <summary>
        /// Pastes clipboard text into the invite grid. Text without line breaks goes into the
        /// current cell; otherwise each line fills one row from the current row down, with
        /// tab-separated fields in columns 0 to 4, and the cursor ends in the last cell written.
        /// </summary>
        private void PasteCopiedCells()
        {
            try
            {
                string getCopiedText = Clipboard.GetText();
                // Splits at each '\r' after removing every Constants.C_LINEBREAK occurrence from
                // the text.
                string[] rows = getCopiedText.Replace(Constants.C_LINEBREAK, "").Split('\r');

                // Returns without change when nothing is left once line breaks,
                // Constants.C_EMPTYSTRING and tabs are removed.
                if (String.IsNullOrEmpty(getCopiedText.Replace(Constants.C_LINEBREAK, "").Replace(Constants.C_EMPTYSTRING, "").Replace(Constants.C_TAB, "")))
                    return;

                if (rows.Length == 0)
                    return;
                else if (rows.Length == 1)
                {
                    // A single piece is trimmed and written into the current cell, whatever its
                    // column.
                    dgvUserInvite.CurrentCell.Value = Convert.ToString(rows[0]).Trim();
                    return;
                }


                // The last piece is dropped: pieces A, B and an empty trailing piece paste A and
                // B.
                rows = rows.Take(rows.Length - 1).ToArray();
                string[] cells = null;
                // Rows are written from the row of the current cell, whatever column the cursor is
                // in.
                int rowIndex = dgvUserInvite.CurrentCell.RowIndex;
                foreach (string row in rows)
                {
                    cells = row.Split('\t');
                    // A line without a tab is written into the current cell and the paste stops,
                    // even if earlier lines were already written into rows.
                    if (cells.Length == 1)
                    {
                        dgvUserInvite.CurrentCell.Value = Convert.ToString(cells[0]).Trim();
                        return;
                    }

                    // Field i goes to column i; fields 0, 1, 2 and 4 are written trimmed, field 3
                    // is looked up as a country code, and fields from index 5 on are dropped, so
                    // the status column is never pasted.
                    for (int i = 0; i < cells.Length; i++)
                    {
                        switch (i)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 4:
                                (dgvUserInvite.Rows[rowIndex].Cells[i] as DataGridViewTextBoxCell).Value = Convert.ToString(cells[i]).Trim();
                                break;

                            case 3:
                                TelephoneCodes telCode = new TelephoneCodes();
                                foreach (TelephoneCodes.CountryTelCode currCode in telCode.Codes)
                                {
                                    // The first combo item that starts with
                                    // Constants.COUNTRY_CODE_STARTER or
                                    // Constants.COUNTRY_CODE_STARTER2, followed by the trimmed
                                    // field and Constants.COUNTRY_CODE_STARTER_END, is chosen;
                                    // without a match the cell keeps its value.
                                    if (currCode.ISO2.StartsWith(Constants.COUNTRY_CODE_STARTER + Convert.ToString(cells[i]).Trim() + Constants.COUNTRY_CODE_STARTER_END) ||
                                        currCode.ISO2.StartsWith(Constants.COUNTRY_CODE_STARTER2 + Convert.ToString(cells[i]).Trim() + Constants.COUNTRY_CODE_STARTER_END))
                                    {
                                        (dgvUserInvite.Rows[rowIndex].Cells[i] as DataGridViewComboBoxCell).Value = currCode.ISO2;
                                        break;
                                    }
                                }
                                break;
                        }

                        if (i >= 5)
                        {
                            break;
                        }
                    }
                    rowIndex += 1;
                    // Stops at the last grid row: starting at row 18 with 5 lines, rows 18 and 19
                    // are filled and the other lines are dropped.
                    if (rowIndex >= m_iMaxUserInviteLimit)
                    {
                        break;
                    }
                }

                if (cells != null)
                {
                    int columnIndex = 0;
                    int ActualrowIndex = 0;

                    // The cursor column is the last pasted field, at most column 4; three fields
                    // per line put it in column 2.
                    if (cells.Length >= 5)
                    {
                        columnIndex = 4;
                    }
                    else
                    {
                        columnIndex = cells.Length - 1;
                    }

                    // The cursor row is the last row written, or row 19 when the paste reached the
                    // end: 2 lines from row 5 leave rowIndex 7 and the cursor in row 6.
                    if (rowIndex >= m_iMaxUserInviteLimit)
                    {
                        ActualrowIndex = m_iMaxUserInviteLimit - 1;
                    }
                    else
                    {
                        ActualrowIndex = rowIndex - 1;
                    }
                    dgvUserInvite.CurrentCell = dgvUserInvite.Rows[ActualrowIndex].Cells[columnIndex];
                    dgvUserInvite.BeginEdit(false);

                }
            }
            catch (Exception ex)
            {
                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.PASTE_RECORDS_FUNC_EXCEP);
            }
            finally
            {
                // Runs on every path, including the early returns, so the current cell ends up
                // selected and in edit mode.
                dgvUserInvite.CurrentCell.Selected = true;
                dgvUserInvite.EndEdit();
                dgvUserInvite.BeginEdit(false);
            }
        }
        #endregion

        #region UserInvite - Input Validation during Manual Input

        /// <summary>
        /// Marks a single cell light yellow when the user leaves it with a bad value, using the
        /// same limits and patterns as ValidateInputs. An empty cell keeps its style; required
        /// fields are only enforced by ValidateInputs.
        /// </summary>
        private void DgvUserInvite_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCellStyle invalidStyle = new DataGridViewCellStyle();
                invalidStyle.BackColor = Color.LightYellow;
                invalidStyle.ForeColor = Color.Black;
                DataGridViewCellStyle normalStyle = new DataGridViewCellStyle();
                normalStyle.BackColor = Color.White;
                normalStyle.ForeColor = Color.Black;
                if (e.RowIndex != -1)
                {
                    // Names longer than 32 characters after trimming are marked; shorter ones get
                    // the normal style back.
                    if (dgvUserInvite.CurrentCell.ColumnIndex == 0 || dgvUserInvite.CurrentCell.ColumnIndex == 1)  //first and Last Name
                    {
                        DataGridViewTextBoxCell cell = dgvUserInvite.CurrentCell as DataGridViewTextBoxCell;
                        string value = Convert.ToString(cell.Value).Trim();
                        if (!String.IsNullOrEmpty(value))
                        {
                            if (value.Length > m_iMaxLength_FirstNameOrLastName)
                            {
                                cell.Style = invalidStyle;
                            }
                            else
                                cell.Style = normalStyle;
                        }
                    }

                    else if (dgvUserInvite.CurrentCell.ColumnIndex == 2)  // Mail ID
                    {
                        DataGridViewTextBoxCell cell = dgvUserInvite.CurrentCell as DataGridViewTextBoxCell;
                        string value = Convert.ToString(cell.Value).Trim();
                        // Email over 128 characters or not matching Constants.REGEX_EMAIL,
                        // ignoring case, is marked.
                        if (!String.IsNullOrEmpty(value))
                        {
                            if (value.Length > m_iMaxLength_Email)
                            {
                                cell.Style = invalidStyle;
                            }
                            else if (!Regex.IsMatch(value, Constants.REGEX_EMAIL, RegexOptions.IgnoreCase))
                            {
                                cell.Style = invalidStyle;
                            }
                            else
                                cell.Style = normalStyle;
                        }
                    }

                    else if (dgvUserInvite.CurrentCell.ColumnIndex == 4) //Mobile Number
                    {
                        DataGridViewTextBoxCell cell = dgvUserInvite.CurrentCell as DataGridViewTextBoxCell;
                        string value = Convert.ToString(cell.Value).Trim();
                        // A phone longer than 10 characters, or one that matches
                        // Constants.REGEX_PHONE_NUMBER, is marked, as in ValidateInputs.
                        if (!String.IsNullOrEmpty(value))
                        {
                            if (value.Length > m_iMaxLength_Mobile)
                            {
                                cell.Style = invalidStyle;
                            }
                            else if (Regex.IsMatch(value, Constants.REGEX_PHONE_NUMBER))
                            {
                                cell.Style = invalidStyle;
                            }
                            else
                                cell.Style = normalStyle;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.DATAGRIDVIEW_ENDEDIT_FUNC_EXCEP);
            }
        }

        #endregion

        #region Invite Site Keyboard Handling

        /// <summary>
        /// Tab pressed while the invite grid itself has focus, not its editing control, moves focus
        /// to the send button.
        /// </summary>
        private void DgvUserInvite_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                btnSendInvite.Focus();
            }
        }
        #endregion
        
        #region Reset Invite Related Controls
        /// <summary>
        /// Hides the invite spinner, progress and result labels and both links, and restores the
        /// retry link's default caption, which the cancel branch of BtnSendInvite_Click may have
        /// changed.
        /// </summary>
        private void ResetInviteRelatedControls()
        {
            pbInviteProgress.Visible = false;
            linklblStartNewBatch.Visible = false;
            linklblRetryFailed.Visible = false;
            linklblRetryFailed.Text = Constants.RETRY_FAILED_INVITE_CAPTION;
            lblUserInviteProgress.Text = String.Empty;
            lblUserInviteSuccess.Text = String.Empty;
            lblUserInviteProgress.Visible = false;
            lblUserInviteSuccess.Visible = false;
        }
        #endregion

        #region Enable/Disable Controls
        /// <summary>
        /// Enables the controls locked during an invite; the users grid and remove button get back
        /// the states saved by DisableNonInviteRelatedControls.
        /// </summary>
        private void EnableNonInviteRelatedControls()
        {
            btnUsersWithAccess.Enabled = true;
            gvManageUsersGridView.Enabled = m_bGvManageUsersGridViewEnabled;
            btnClose.Enabled = true;
            UpdradeMetadata.Enabled = true;
            btnRemoveUser.Enabled = m_bRemoveButtonEnabled;
            linklblDeleteUser.Enabled = true;
        }

        /// <summary>
        /// Locks the controls that must not run during an invite and saves the users grid and
        /// remove button states first, because their enabled state depends on the list load and the
        /// current selection.
        /// </summary>
        private void DisableNonInviteRelatedControls()
        {
            btnUsersWithAccess.Enabled = false;
            m_bGvManageUsersGridViewEnabled = gvManageUsersGridView.Enabled;
            gvManageUsersGridView.Enabled = false;
            btnClose.Enabled = false;
            UpdradeMetadata.Enabled = false;
            m_bRemoveButtonEnabled = btnRemoveUser.Enabled;
            btnRemoveUser.Enabled = false;
            linklblDeleteUser.Enabled = false;
        }
        #endregion


        #region Enter Event

        /// <summary>
        /// When focus enters the users grid, the check box of row 0 becomes the current cell.
        /// </summary>
        private void gvManageUsersGridView_Enter(object sender, EventArgs e)
        {
            try
            {
                if (this.gvManageUsersGridView.RowCount > 0)
                    (sender as DataGridView).CurrentCell = gvManageUsersGridView.Rows[0].Cells[1];
            }
            catch (Exception ex)
            {
                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.GVMANAGEUSERS_ENTER_FUNC_EXCEP);
            }
        }

        #endregion

        #region Cell Enter Event Handler
        /// <summary>
        /// Moves the keyboard off read-only cells by sending Constants.C_KEYBOARD_NEXT_CELL, and
        /// opens the check box cell for editing so Space toggles it at once.
        /// </summary>
        private void GvManageUsersGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0)
                {
                    if (gvManageUsersGridView.CurrentRow.Cells[e.ColumnIndex].ReadOnly)
                    {
                        SendKeys.Send(Constants.C_KEYBOARD_NEXT_CELL);
                    }
                    // The check box is column 1; EndEdit, setting the current cell and BeginEdit
                    // put it straight into edit mode.
                    if (e.ColumnIndex == 1)
                    {
                        DataGridViewCheckBoxCell currentCell = gvManageUsersGridView.Rows[e.RowIndex].Cells[1] as DataGridViewCheckBoxCell;
                        if (currentCell != null)
                        {
                            gvManageUsersGridView.EndEdit();
                            gvManageUsersGridView.CurrentCell = currentCell;
                            gvManageUsersGridView.CurrentCell.Selected = true;
                            gvManageUsersGridView.BeginEdit(false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.GVMANAGEUSERS_CELLENTER_FUNC_EXCEP);
            }
        }
        #endregion

        #region Remove user
        /// <summary>
        /// One button with two roles chosen by its caption. As the remove caption it confirms,
        /// checks the service, locks the form and starts bgWorkerRevoke; as the cancel caption it
        /// stops the worker, waits, restores the controls and reports removed, failed and
        /// unprocessed users.
        /// </summary>
        private void BtnRemoveUser_Click(object sender, EventArgs e)
        {
            if (btnRemoveUser.Text == Constants.C_REMOVE_USER_STR)
            {
                try
                {
                    // Removal does not start while the list, revoke or refresh worker is running.
                    if (bgWorkerUserList != null && bgWorkerUserList.IsBusy || bgWorkerRevoke != null && bgWorkerRevoke.IsBusy
                        || bgWorkerRefreshUser != null && bgWorkerRefreshUser.IsBusy)
                        return;

                    if (new CMobileUserInviteConfirmation(CMobileUserInviteConfirmation.ConfirmType.Remove, String.Empty, String.Empty, String.Empty, oAccountData) { StartPosition = FormStartPosition.CenterParent }.ShowDialog() == DialogResult.Yes)
                    {
                        // Checked after the confirmation; a failing check has already shown its
                        // message, and the form stays unlocked.
                        if (!ValidateOnlineServiceData())
                            return;
                        linklblDeleteUser.Visible = false;
                        lblUserDeletionStatus.Visible = false;
                        // The checked count at the start becomes the denominator of every removal
                        // label and message.
                        m_iTotalSelectedUserForDeletion = iSelectedUserCount;
                        m_iSuccessDeletedCount = 0;
                        m_iFailedDeletedCount = 0;
                        pbDeleteUserProgress.Visible = true;
                        lblUserDeleteUpdate.Visible = true;
                        gvManageUsersGridView.Enabled = false;
                        // The invite grid read-only state and send button state are saved so the
                        // end of the removal can put them back as they were.
                        m_bDgvUserInviteReadOnly = dgvUserInvite.ReadOnly;
                        dgvUserInvite.ReadOnly = true;
                        btnUsersWithAccess.Enabled = false;
                        gvManageUsersGridView.ReadOnly = false;
                        btnClose.Enabled = false;
                        m_bInviteButtonEnabled = btnSendInvite.Enabled;
                        btnSendInvite.Enabled = false;
                        UpdradeMetadata.Enabled = false;
                        linklblStartNewBatch.Enabled = false;
                        linklblRetryFailed.Enabled = false;
                        // Switching the caption makes the next click cancel the run.
                        btnRemoveUser.Text = Constants.C_CANCEL_USER_STR;

                        // A new worker per run with cancellation enabled, which CancelAsync in the
                        // cancel branch relies on.
                        bgWorkerRevoke = new BackgroundWorker();
                        bgWorkerRevoke.DoWork += new DoWorkEventHandler(BgWorkerRevoke_DoWork);
                        bgWorkerRevoke.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BgWorkerRevoke_RunWorkerCompleted);
                        bgWorkerRevoke.WorkerSupportsCancellation = true;
                        bgWorkerRevoke.RunWorkerAsync();
                    }
                }
                catch (System.Exception ex)
                {
                    RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage((System.Exception)new RPSOnlineServiceException(RAMV.CResourceManger.GetInstance().GetResourceString(Constants.STRID_CIAM_AUTHTOKEN_NOT_AVAILABLE, Constants.CIAM_AUTHTOKEN_NOT_AVAILABLE), ex));
                }
            }
            else if (btnRemoveUser.Text == Constants.C_CANCEL_USER_STR)
            {
                // Cancel path: stops the worker, waits for it with the same DoEvents loop as the
                // invite cancel, since BgWorkerRevoke_DoWork also calls Invoke, and then reports
                // what was done.
                try
                {
                    if (bgWorkerRevoke != null)
                    {
                        bgWorkerRevoke.CancelAsync();
                        bgWorkerRevoke.Dispose();
                    }
                    lblUserDeleteUpdate.Text = Constants.C_INVITE_USERS_CANCELLING_STRING;
                    btnRemoveUser.Enabled = false;
                    gvManageUsersGridView.Enabled = false;

                    while (bgWorkerRevoke != null && bgWorkerRevoke.IsBusy)
                    {
                        Application.DoEvents();
                    }

                    btnRemoveUser.Text = Constants.C_REMOVE_USER_STR;
                    pbInviteProgress.Visible = false;
                    lblUserInviteProgress.Visible = false;
                    // Puts back the invite grid and send button states saved when the removal
                    // began.
                    dgvUserInvite.ReadOnly = m_bDgvUserInviteReadOnly;
                    btnUsersWithAccess.Enabled = true;
                    btnClose.Enabled = true;
                    btnSendInvite.Enabled = m_bInviteButtonEnabled;
                    UpdradeMetadata.Enabled = true;
                    linklblStartNewBatch.Enabled = false;
                    pbDeleteUserProgress.Visible = false;
                    lblUserDeleteUpdate.Visible = false;
                    linklblDeleteUser.Visible = true;
                    lblUserDeletionStatus.Visible = true;
                    linklblStartNewBatch.Enabled = true;
                    linklblRetryFailed.Enabled = true;
                    // Label choice: any success shows the success count over the total; no success
                    // with at least one failure shows the failure count and re-enables the grid
                    // and button for another try.
                    if (m_iSuccessDeletedCount > 0)
                    {
                        lblUserDeletionStatus.Text = string.Format(Constants.USER_MANAGEMENT_MOBILE_USER_REVOKE_STATUS, m_iSuccessDeletedCount, m_iTotalSelectedUserForDeletion);
                    }
                    else if (oUserRevokeGlobalID_Failed.Count > 0 && m_iSuccessDeletedCount == 0)
                    {
                        lblUserDeletionStatus.Text = string.Format(Constants.USER_MANAGEMENT_MOBILE_USER_REVOKE_FAIL_ONLY, m_iFailedDeletedCount, m_iTotalSelectedUserForDeletion);
                        gvManageUsersGridView.Enabled = true;
                        btnRemoveUser.Enabled = true;
                    }
                    // Nothing processed before the cancel: the cancelled message shows the total
                    // twice and the method returns without a summary box.
                    if ((m_iSuccessDeletedCount == 0) && (m_iFailedDeletedCount == 0))
                    {
                        lblUserDeletionStatus.Text = string.Format(Constants.USER_REVOKE_USER_CANCELLED, m_iTotalSelectedUserForDeletion, m_iTotalSelectedUserForDeletion);
                        gvManageUsersGridView.Enabled = true;
                        btnRemoveUser.Enabled = true;
                        return;
                    }
                    // Every row still checked whose id is in neither result list was not
                    // processed; its email plus
                    // Constants.USER_REVOKE_USER_CANCELLED_AFTER_FAIL_ONLY is added to the summary
                    // lines after the failures.
                    for (int i = 0; i < gvManageUsersGridView.Rows.Count; ++i)
                    {
                        if (Convert.ToBoolean(gvManageUsersGridView.Rows[i].Cells[1].Value) == true)
                        {
                            ixdalinGlobalId = gvManageUsersGridView.Rows[i].Cells[0].Value.ToString();
                            if (!String.IsNullOrEmpty(ixdalinGlobalId) && !oUserRevokeGlobalID_Success.Contains(ixdalinGlobalId) && !oUserRevokeGlobalID_Failed.Contains(ixdalinGlobalId))
                            {
                                // Cells[4] is the email column set up in InitializeGridView.
                                email = gvManageUsersGridView.Rows[i].Cells[4].Value.ToString();
                                user_info = email + Constants.USER_REVOKE_USER_CANCELLED_AFTER_FAIL_ONLY;
                                oUserRevokeInfo.Add(user_info);
                            }
                        }
                    }
                    // The summary starts with the success count over the total, then a blank line,
                    // then one line per failed or unprocessed user.
                    if (oUserRevokeInfo != null && oUserRevokeInfo.Count > 0)
                    {
                        StringBuilder sb = new StringBuilder();
                        resultTitle = string.Format(Constants.USER_REVOKE_SUCCESS_COUNT_TITLE, m_iSuccessDeletedCount, m_iTotalSelectedUserForDeletion);
                        sb.Append(resultTitle);
                        sb.AppendLine();
                        sb.AppendLine();
                        foreach (string stringValue in oUserRevokeInfo)
                        {
                            sb.Append(stringValue);
                            sb.AppendLine();
                        }

                        CMessageBox.Show(sb.ToString(), Constants.INFORMATION_MESSAGE_TITLE, MessageBoxButtons.OK);

                    }
                }
                catch (System.Exception ex)
                {
                    this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.BTN_USER_REVOKE_CANCEL);
                    linklblDeleteUser.Visible = true;
                }
            }
        }
        #endregion

        #region gridview1- Delete Site Row check

        /// <summary>
        /// Sets every selection cell of the users grid to false with counting disabled, so the grid
        /// and iSelectedUserCount agree at zero. Also gives every cell a bool value, which the sort
        /// handler needs.
        /// </summary>
        private void InitializeRowCheckBox()
        {
            setCellCheckbox = false;
            try
            {
                for (int rowCount = 0; rowCount < gvManageUsersGridView.RowCount; rowCount++)
                {
                    gvManageUsersGridView.Rows[rowCount].Cells[1].Value = false;
                }
            }
            catch (Exception ex)
            {
                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.DATASET_UPDATE_ROW_CHKBOX_FUNC_EXP);
            }
        }
        #endregion

        #region Refresh Users
        /// <summary>
        /// Reloads the users list after a removal: locks the same controls as a removal, saves the
        /// invite grid and send button states, shows the refresh text and starts
        /// bgWorkerRefreshUser, unless any worker is running.
        /// </summary>
        private void linklblDeleteUser_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (bgWorkerUserList != null && bgWorkerUserList.IsBusy || bgWorkerInvite != null && bgWorkerInvite.IsBusy
                       || bgWorkerUpgradeOnly != null && bgWorkerUpgradeOnly.IsBusy || bgWorkerRevoke != null && bgWorkerRevoke.IsBusy
                       || bgWorkerRefreshUser != null && bgWorkerRefreshUser.IsBusy)
                    return;

                linklblDeleteUser.Visible = false;
                pbDeleteUserProgress.Visible = true;
                lblUserDeletionStatus.Visible = false;
                btnRemoveUser.Text = Constants.C_REMOVE_USER_STR;
                gvManageUsersGridView.Enabled = false;
                btnRemoveUser.Enabled = false;
                // Saved states are put back by BgWorkerRefreshUsers_RunWorkerCompleted.
                m_bDgvUserInviteReadOnly = dgvUserInvite.ReadOnly;
                dgvUserInvite.ReadOnly = true;
                btnUsersWithAccess.Enabled = false;
                btnClose.Enabled = false;
                m_bInviteButtonEnabled = btnSendInvite.Enabled;
                btnSendInvite.Enabled = false;
                lblUserDeleteUpdate.Visible = true;
                UpdradeMetadata.Enabled = false;
                linklblStartNewBatch.Enabled = false;
                linklblRetryFailed.Enabled = false;
                lblUserDeleteUpdate.Text = Constants.C_USERS_WITH_ACCESS_REFRESH_STRING;
                bgWorkerRefreshUser = new BackgroundWorker();
                bgWorkerRefreshUser.DoWork += new DoWorkEventHandler(BgWorkerRefreshUser_DoWork);
                bgWorkerRefreshUser.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BgWorkerRefreshUsers_RunWorkerCompleted);
                bgWorkerRefreshUser.WorkerSupportsCancellation = true;
                bgWorkerRefreshUser.RunWorkerAsync();

            }
            catch (Exception ex)
            {
                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.LINKLABEL_USERMANAGEMENT_REFRESH);
            }
        }
        #endregion

        #region Link Enter Events
        /// <summary>
        /// Keeps focus on the link when it is reached by Tab.
        /// </summary>
        private void LinklblStartNewBatch_Enter(object sender, EventArgs e)
        {
            linklblStartNewBatch.Focus();
        }

        private void LinklblRetryFailed_Enter(object sender, EventArgs e)
        {
            linklblRetryFailed.Focus();
        }

        /// <summary>
        /// A check box edit normally commits only when the cell is left; committing on each dirty
        /// change makes CellValueChanged fire right away for each click. setCellCheckbox is set
        /// first so that change is counted.
        /// </summary>
        private void gvManageUsersGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                if (gvManageUsersGridView.CurrentCell is DataGridViewCheckBoxCell)
                {
                    setCellCheckbox = true;
                    gvManageUsersGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
            catch (Exception ex)
            {
                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.USER_MANAGEMENT_DATAGRID_CHECKBOX_CONTENT);
            }
        }

        /// <summary>
        /// Counts a single user toggle of a selection box, keeps the header box in step, and
        /// enables removal only for 1 to m_iMaxLength_Mobile checked users. Values set by code are
        /// ignored because setCellCheckbox is false then.
        /// </summary>
        private void gvManageUsersGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (setCellCheckbox == true)
                {
                    if (((e.RowIndex >= 0) && gvManageUsersGridView.Columns[e.ColumnIndex].Name == Constants.dgvManageUsers_REVOKE))
                    {
                        try
                        {
                            // Set before changing dgv_headercheckbox, so
                            // Headercheckbox_Checkchange does not rewrite every row in response.
                            setHeadercheckbox = true;
                            if ((bool)gvManageUsersGridView.Rows[e.RowIndex].Cells[1].Value == true)
                            {
                                iSelectedUserCount++;
                                // Checking the last unchecked row checks the header box;
                                // unchecking any row clears it.
                                if (iSelectedUserCount == gvManageUsersGridView.RowCount)
                                {
                                    dgv_headercheckbox.Checked = true;
                                }
                            }
                            else
                            {
                                iSelectedUserCount--;
                                dgv_headercheckbox.Checked = false;
                            }
                            // With the limit of 10: 0 checked disables removal, 1 to 10 enable it,
                            // 11 shows the delete limit message and disables it.
                            if (iSelectedUserCount <= m_iMaxLength_Mobile)
                            {
                                if (iSelectedUserCount <= 0)
                                {
                                    lblUserDeletionStatus.Visible = false;
                                    lblUserDeletionStatus.Text = String.Empty;
                                    btnRemoveUser.Enabled = false;
                                }
                                else
                                {
                                    lblUserDeletionStatus.Visible = false;
                                    lblUserDeletionStatus.Text = String.Empty;
                                    btnRemoveUser.Enabled = true;
                                }
                            }
                            else
                            {
                                lblUserDeletionStatus.Text = m_oResourceManger.GetResourceString(Constants.STRID_USER_MANAGEMENT_MOBILE_USER_DELETE_LIMIT, Constants.USER_MANAGEMENT_MOBILE_USER_DELETE_LIMIT);
                                lblUserDeletionStatus.Visible = true;
                                btnRemoveUser.Enabled = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.USER_MANAGEMENT_DATAGRID_VALUECHANGED);
                        }
                        finally
                        {
                            // Returns the cell to edit mode so the next key press can toggle the
                            // same box.
                            setHeadercheckbox = false;
                            gvManageUsersGridView.CurrentCell = gvManageUsersGridView.Rows[e.RowIndex].Cells[1];
                            gvManageUsersGridView.BeginEdit(false);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.USER_MANAGEMENT_DATAGRID_VALUECHANGED);
            }
        }

        /// <summary>
        /// Leaving the metadata button moves the cursor into the first invite cell and opens it for
        /// editing.
        /// </summary>
        private void UpdradeMetadata_Leave(object sender, EventArgs e)
        {
            dgvUserInvite.CurrentCell = dgvUserInvite.Rows[0].Cells[0];
            dgvUserInvite.BeginEdit(false);
        }

        private void LinklblDeleteUser_Enter(object sender, EventArgs e)
        {
            linklblDeleteUser.Focus();
        }

        #endregion

        #region Revoke user in backgroundworker
        /// <summary>
        /// Removes each checked user in grid order on the worker thread, checking for cancellation
        /// before each row. Success and failure are recorded per global id, and failed emails are
        /// kept for the summary. An error on one user is logged and counted as a failure, and the
        /// loop continues.
        /// </summary>
        private void BgWorkerRevoke_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Result lists are created here, at the start of each run; the cancel branch and
                // the completed handler read them afterwards.
                m_iValiduserForRevoke = 0;
                oUserRevokeInfo = new List<string>();
                oUserRevokeGlobalID_Success = new List<string>();
                oUserRevokeGlobalID_Failed = new List<string>();
                RunOnUI(() => this.Cursor = Cursors.WaitCursor);

                // The row count and each cell are read through ReadOnUI; Invoke is synchronous, so
                // each read sees the loop's current i.
                for (int i = 0; i < ReadOnUI(() => gvManageUsersGridView.Rows.Count); ++i)
                {
                    try
                    {
                        // A cancel request stops before the next row; users already removed stay
                        // removed.
                        if (bgWorkerRevoke.CancellationPending == true)
                        {
                            e.Cancel = true;
                            return;
                        }
                        if (ReadOnUI(() => Convert.ToBoolean(gvManageUsersGridView.Rows[i].Cells[1].Value)))
                        {
                            // Global id from the hidden column 0 and email from column 4; they are
                            // kept in fields so the catch blocks and the cancel branch can use
                            // them.
                            ixdalinGlobalId = ReadOnUI(() => gvManageUsersGridView.Rows[i].Cells[0].Value.ToString());
                            email = ReadOnUI(() => gvManageUsersGridView.Rows[i].Cells[4].Value.ToString());
                            // Checked rows without a global id are logged and skipped; they do not
                            // count toward progress or results.
                            if (String.IsNullOrEmpty(ixdalinGlobalId))
                            {
                                this.logInfo.WriteLog(Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.USER_REVOKE_CASE, Constants.USER_REVOKE_NOT_IXDALIN_GLOBAL_ID);
                                continue;
                            }
                            m_iValiduserForRevoke++;
                            // Progress shows the position among valid users over the checked
                            // count, e.g. 2 of 5.
                            RunOnUI(() => lblUserDeleteUpdate.Text = Constants.C_INVITE_USERS_PROGRESSBAR_STRING + m_iValiduserForRevoke + Constants.C_INVITE_USERS_PROGRESSBAR_SEPARATOR + m_iTotalSelectedUserForDeletion);
                            // A false result and a thrown exception are both recorded as failures,
                            // with the email and Constants.USER_REVOKE_FAILED in the summary.
                            if (RemoveUserFromList(ixdalinGlobalId))
                            {
                                oUserRevokeGlobalID_Success.Add(ixdalinGlobalId);
                                m_iSuccessDeletedCount++;
                            }
                            else
                            {
                                oUserRevokeGlobalID_Failed.Add(ixdalinGlobalId);
                                user_info = email + Constants.USER_REVOKE_FAILED;
                                oUserRevokeInfo.Add(user_info);
                                m_iFailedDeletedCount++;
                            }
                        }
                    }
                    catch (RPSOnlineServiceException rpsex)
                    {
                        // The catch records the id and email held in the fields, which are those
                        // of the current row once they have been read.
                        oUserRevokeGlobalID_Failed.Add(ixdalinGlobalId);
                        user_info = email + Constants.USER_REVOKE_FAILED;
                        oUserRevokeInfo.Add(user_info);
                        m_iFailedDeletedCount++;
                        this.logInfo.WriteExceptionLog(rpsex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.USER_REVOKE_CASE);
                        if (rpsex.InnerException != null)
                            this.logInfo.WriteExceptionLog(rpsex.InnerException, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.USER_REVOKE_CASE);
                    }
                    catch (System.Exception ex)
                    {
                        oUserRevokeGlobalID_Failed.Add(ixdalinGlobalId);
                        user_info = email + Constants.USER_REVOKE_FAILED;
                        oUserRevokeInfo.Add(user_info);
                        m_iFailedDeletedCount++;
                        this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.USER_REVOKE_CASE);
                        if (ex.InnerException != null)
                            this.logInfo.WriteExceptionLog(ex.InnerException, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.USER_REVOKE_CASE);
                    }
                }
            }
            catch (System.Exception ex)
            {
                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.USER_REVOKE_CASE);
                if (ex.InnerException != null)
                    this.logInfo.WriteExceptionLog(ex.InnerException, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.USER_REVOKE_CASE);
            }
            finally
            {
                // Cursor is restored on every path, including a cancel.
                RunOnUI(() => this.Cursor = Cursors.Default);
            }

        }
        #endregion

        #region Revoke user RunWorkerComplete in backgroundworker
        /// <summary>
        /// Finishes a revoke run that was not cancelled: unlocks the form, shows the success count
        /// over the checked total and the refresh link. After a failure-only run the grid and
        /// button are enabled for another try; a mixed result also opens a summary box.
        /// </summary>
        private void BgWorkerRevoke_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            try
            {
                if (!e.Cancelled)
                {
                    btnRemoveUser.Text = Constants.C_REMOVE_USER_STR;
                    btnRemoveUser.Enabled = false;
                    pbDeleteUserProgress.Visible = false;
                    lblUserDeleteUpdate.Visible = false;
                    dgvUserInvite.ReadOnly = m_bDgvUserInviteReadOnly;
                    linklblRetryFailed.Enabled = true;
                    linklblStartNewBatch.Enabled = true;
                    btnUsersWithAccess.Enabled = true;
                    // The users grid stays disabled after a run with any success; the refresh link
                    // shown below reloads it, and its completed handler enables it.
                    gvManageUsersGridView.Enabled = false;
                    btnClose.Enabled = true;
                    btnSendInvite.Enabled = m_bInviteButtonEnabled;
                    UpdradeMetadata.Enabled = true;
                    linklblDeleteUser.Visible = true;
                    linklblStartNewBatch.Enabled = true;
                    linklblRetryFailed.Enabled = true;
                    lblUserDeletionStatus.Visible = true;
                    lblUserDeletionStatus.Text = string.Format(Constants.USER_MANAGEMENT_MOBILE_USER_REVOKE_STATUS, m_iSuccessDeletedCount, m_iTotalSelectedUserForDeletion);
                    // No success and at least one failure replaces the label with the failure
                    // count and allows another attempt.
                    if ((oUserRevokeGlobalID_Failed.Count > 0) && (m_iSuccessDeletedCount == 0))
                    {
                        lblUserDeletionStatus.Text = string.Format(Constants.USER_MANAGEMENT_MOBILE_USER_REVOKE_FAIL_ONLY, m_iFailedDeletedCount, m_iTotalSelectedUserForDeletion);
                        gvManageUsersGridView.Enabled = true;
                        btnRemoveUser.Enabled = true;
                    }
                    // The summary box appears only when some removals succeeded and some failed.
                    if(oUserRevokeInfo != null && oUserRevokeInfo.Count > 0 && (m_iSuccessDeletedCount > 0 && m_iFailedDeletedCount > 0))
                    {
                        StringBuilder sb = new StringBuilder();
                        resultTitle = string.Format(Constants.USER_REVOKE_SUCCESS_COUNT_TITLE, m_iSuccessDeletedCount, m_iTotalSelectedUserForDeletion);
                        sb.Append(resultTitle);
                        sb.AppendLine();
                        sb.AppendLine();
                        foreach (string stringValue in oUserRevokeInfo)
                        {
                            sb.Append(stringValue);
                            sb.AppendLine();
                        }
                       
                        RAMV.UTIL.CMessageBox.Show(sb.ToString(), Constants.INFORMATION_MESSAGE_TITLE, MessageBoxButtons.OK);

                    }
                }
            }
            catch (System.Exception ex)
            {
                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.BGW_REVOKE_COMPLETED);
            }
            finally
            {
                // Resets the caption on every path, so the button returns to the remove role even
                // when the handler throws.
                btnRemoveUser.Text = Constants.C_REMOVE_USER_STR;
            }

        }
        #endregion

        #region Load in backgroundworker
        /// <summary>
        /// Loads the users with access for the panel on the list worker thread: token, network and
        /// ping checks, the device id lookup when PanelDeviceID is still empty, then GetMobileUsers
        /// into usersList. Every failure is shown and the method returns, leaving usersList as it
        /// was unless noted.
        /// </summary>
        private void LoadUserAccessInformation()
        {
            try
            {

                // Runs on the worker thread, as BgWorkerUserList_DoWork calls it; the finally
                // block restores the cursor on every path.
                this.Cursor = Cursors.WaitCursor;
                if (String.IsNullOrEmpty(m_sCiamToken))
                {
                    this.logInfo.WriteLog(Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.LOAD_USER_ACCESS_INFO, Constants.CIAM_TOKEN_NOT_AVAILABLE);
                    CErrorLog.GetInstance().ShowMessage((System.Exception)new RPSOnlineServiceException(m_oResourceManger.GetResourceString(Constants.STRID_PING_GRAPH_API_ERROR_TITLE, Constants.PING_GRAPH_API_ERROR_TITLE), new Exception(m_oResourceManger.GetResourceString(Constants.STRID_CIAM_AUTHTOKEN_NOT_AVAILABLE_MSG, Constants.CIAM_AUTHTOKEN_NOT_AVAILABLE_MSG))));
                    return;
                }
                if (!NetworkTest.CheckInternetavailability())
                {
                    this.logInfo.WriteLog(Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.LOAD_USER_ACCESS_INFO, Constants.NETWORK_NOT_AVAILABLE);
                    CErrorLog.GetInstance().ShowMessage((System.Exception)new RPSOnlineServiceException(m_oResourceManger.GetResourceString(Constants.STRID_PING_GRAPH_API_ERROR_TITLE, Constants.PING_GRAPH_API_ERROR_TITLE), new Exception(m_oResourceManger.GetResourceString(Constants.STRID_NETWORK_NOT_AVAILABLE, Constants.CIAM_NETWORK_NOT_AVAILABLE))));
                    return;
                }
                try
                {
                    if (!SelectedPanelInfo.PingInviteSVC())
                    {
                        this.logInfo.WriteLog(Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.LOAD_USER_ACCESS_INFO, Constants.PING_INVITE_API_ERROR);
                        CErrorLog.GetInstance().ShowMessage((System.Exception)new RPSOnlineServiceException(m_oResourceManger.GetResourceString(Constants.STRID_PING_GRAPH_API_ERROR_TITLE, Constants.PING_GRAPH_API_ERROR_TITLE), new Exception(m_oResourceManger.GetResourceString(Constants.STRID_INVITE_SVC_NOT_WORKING, Constants.PING_INVITE_GRAPHQL_SVC_ERROR))));
                        return;
                    }
                }
                catch (RPSOnlineServiceException ex)
                {
                    this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.LOAD_USER_ACCESS_INFO);
                    CErrorLog.GetInstance().ShowMessage((System.Exception)new RPSOnlineServiceException(m_oResourceManger.GetResourceString(Constants.STRID_PING_GRAPH_API_ERROR_TITLE, Constants.PING_GRAPH_API_ERROR_TITLE), ex));
                    return;
                }
                catch (System.Exception ex)
                {
                    this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.LOAD_USER_ACCESS_INFO);
                    CErrorLog.GetInstance().ShowMessage((System.Exception)new RPSOnlineServiceException(m_oResourceManger.GetResourceString(Constants.STRID_PING_GRAPH_API_ERROR_TITLE, Constants.PING_GRAPH_API_ERROR_TITLE), ex));
                    return;
                }

                // The device id is fetched and stored once; later list, refresh and removal calls
                // reuse PanelDeviceID.
                if (String.IsNullOrEmpty(SelectedPanelInfo.PanelDeviceID))
                {
                    try
                    {
                        SelectedPanelInfo.PanelDeviceID = SelectedPanelInfo.DeviceIDInfo();
                    }
                    catch (RPSOnlineServiceException rpsex)
                    {
                        // Same message rebuild as the metadata upload: the GetString272 text is
                        // removed from an inner message containing
                        // Constants.CLOUD_ACCOUNT_GRAPH_API_ASSIGNMENT_ERROR.
                        if (rpsex.InnerException != null && rpsex.InnerException.Message.Contains(Constants.CLOUD_ACCOUNT_GRAPH_API_ASSIGNMENT_ERROR))
                            CErrorLog.GetInstance().ShowMessage((System.Exception)new RPSOnlineServiceException(rpsex.Message, new Exception(rpsex.InnerException.Message.Replace(Localization.StringTable.GetString272(), System.String.Empty))));
                        else
                            CErrorLog.GetInstance().ShowMessage((System.Exception)rpsex);
                    }
                    catch (System.Exception ex)
                    {
                        this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.LOAD_USER_ACCESS_INFO);
                        CErrorLog.GetInstance().ShowMessage((System.Exception)new RPSOnlineServiceException(m_oResourceManger.GetResourceString(Constants.STRID_PING_GRAPH_API_ERROR_TITLE, Constants.PING_GRAPH_API_ERROR_TITLE), ex));
                    }
                }

                // Tested again because the lookup above may have failed and left the id empty.
                if (!String.IsNullOrEmpty(SelectedPanelInfo.PanelDeviceID))
                {
                    try
                    {
                        usersList = SelectedPanelInfo.GetMobileUsers(SelectedPanelInfo.PanelDeviceID, m_sCiamToken);
                    }
                    catch (RPSOnlineServiceException rpsex)
                    {
                        // After a service exception usersList keeps its previous value; any other
                        // exception replaces it with an empty list.
                        CErrorLog.GetInstance().ShowMessage((System.Exception)rpsex);
                    }
                    catch (System.Exception ex)
                    {
                        usersList = new BindingList<MobileUser>();
                        CErrorLog.GetInstance().ShowMessage((System.Exception)new RPSOnlineServiceException(m_oResourceManger.GetResourceString(Constants.STRID_PING_GRAPH_API_ERROR_TITLE, Constants.PING_GRAPH_API_ERROR_TITLE), ex));
                    }
                    // An empty list is only logged; the completed handler still binds it and the
                    // count reads zero.
                    if (usersList.Count == 0)
                    {
                        this.logInfo.WriteLog(Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.LOAD_USER_ACCESS_INFO, Constants.USER_DOESNT_HAVE_ACCESS);
                    }
                }
                else
                {
                    this.logInfo.WriteLog(Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.LOAD_USER_ACCESS_INFO, Constants.DEVID_NOT_AVAILABLE);
                }
            }
            catch (RPSOnlineServiceException rpsex)
            {
                this.logInfo.WriteExceptionLog(rpsex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.LOAD_USER_ACCESS_INFO);
                CErrorLog.GetInstance().ShowMessage((System.Exception)rpsex);
            }
            catch (System.Exception ex)
            {
                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.LOAD_USER_ACCESS_INFO);
                CErrorLog.GetInstance().ShowMessage((System.Exception)new RPSOnlineServiceException(m_oResourceManger.GetResourceString(Constants.STRID_PING_GRAPH_API_ERROR_TITLE, Constants.PING_GRAPH_API_ERROR_TITLE), ex));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region Load Refreshed data
        /// <summary>
        /// Reloads the users list for the refresh worker. Returns true only when the service call
        /// succeeds and returns at least one user; every other outcome shows or logs the reason and
        /// returns false. usersList is assigned only by the GetMobileUsers call or its non-service
        /// exception handler.
        /// </summary>
        private bool LoadRefreshUserData()
        {
            try
            {

                this.Cursor = Cursors.WaitCursor;
                if (String.IsNullOrEmpty(m_sCiamToken))
                {
                    this.logInfo.WriteLog(Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.LOAD_REFRESHED_USER_INFO, Constants.CIAM_TOKEN_NOT_AVAILABLE);
                    CErrorLog.GetInstance().ShowMessage((System.Exception)new RPSOnlineServiceException(m_oResourceManger.GetResourceString(Constants.STRID_PING_GRAPH_API_ERROR_TITLE, Constants.PING_GRAPH_API_ERROR_TITLE), new Exception(m_oResourceManger.GetResourceString(Constants.STRID_CIAM_AUTHTOKEN_NOT_AVAILABLE_MSG, Constants.CIAM_AUTHTOKEN_NOT_AVAILABLE_MSG))));
                    return false;
                }
                if (!NetworkTest.CheckInternetavailability())
                {
                    this.logInfo.WriteLog(Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.LOAD_REFRESHED_USER_INFO, Constants.NETWORK_NOT_AVAILABLE);
                    CErrorLog.GetInstance().ShowMessage((System.Exception)new RPSOnlineServiceException(m_oResourceManger.GetResourceString(Constants.STRID_PING_GRAPH_API_ERROR_TITLE, Constants.PING_GRAPH_API_ERROR_TITLE), new Exception(m_oResourceManger.GetResourceString(Constants.STRID_NETWORK_NOT_AVAILABLE, Constants.CIAM_NETWORK_NOT_AVAILABLE))));
                    return false;
                }
                try
                {
                    if (!SelectedPanelInfo.PingInviteSVC())
                    {
                        this.logInfo.WriteLog(Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.LOAD_REFRESHED_USER_INFO, Constants.PING_INVITE_API_ERROR);
                        CErrorLog.GetInstance().ShowMessage((System.Exception)new RPSOnlineServiceException(m_oResourceManger.GetResourceString(Constants.STRID_PING_GRAPH_API_ERROR_TITLE, Constants.PING_GRAPH_API_ERROR_TITLE), new Exception(m_oResourceManger.GetResourceString(Constants.STRID_INVITE_SVC_NOT_WORKING, Constants.PING_INVITE_GRAPHQL_SVC_ERROR))));
                        return false;
                    }
                }
                catch (RPSOnlineServiceException ex)
                {
                    this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.LOAD_REFRESHED_USER_INFO);
                    CErrorLog.GetInstance().ShowMessage((System.Exception)new RPSOnlineServiceException(m_oResourceManger.GetResourceString(Constants.STRID_PING_GRAPH_API_ERROR_TITLE, Constants.PING_GRAPH_API_ERROR_TITLE), ex));
                    return false;
                }
                catch (System.Exception ex)
                {
                    this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.LOAD_REFRESHED_USER_INFO);
                    CErrorLog.GetInstance().ShowMessage((System.Exception)new RPSOnlineServiceException(m_oResourceManger.GetResourceString(Constants.STRID_PING_GRAPH_API_ERROR_TITLE, Constants.PING_GRAPH_API_ERROR_TITLE), ex));
                    return false;
                }
                // Unlike LoadUserAccessInformation, no device id lookup happens here; an empty
                // PanelDeviceID returns false.
                if (!String.IsNullOrEmpty(SelectedPanelInfo.PanelDeviceID))
                {
                    try
                    {
                        usersList = SelectedPanelInfo.GetMobileUsers(SelectedPanelInfo.PanelDeviceID, m_sCiamToken);
                    }
                    catch (RPSOnlineServiceException rpsex)
                    {
                        // A service exception leaves usersList untouched, null when called from
                        // BgWorkerRefreshUser_DoWork, which lets that worker fall back to the old
                        // list.
                        CErrorLog.GetInstance().ShowMessage((System.Exception)rpsex);
                        return false;
                    }
                    catch (System.Exception ex)
                    {
                        // A non-service exception sets an empty list, so the fallback in
                        // BgWorkerRefreshUser_DoWork does not apply and an empty grid is shown.
                        usersList = new BindingList<MobileUser>();
                        CErrorLog.GetInstance().ShowMessage((System.Exception)new RPSOnlineServiceException(m_oResourceManger.GetResourceString(Constants.STRID_PING_GRAPH_API_ERROR_TITLE, Constants.PING_GRAPH_API_ERROR_TITLE), ex));
                        return false;
                    }
                    // An empty result is kept in usersList but reported as false.
                    if (usersList.Count == 0)
                    {
                        this.logInfo.WriteLog(Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.LOAD_REFRESHED_USER_INFO, Constants.USER_DOESNT_HAVE_ACCESS);
                        return false;
                    }
                    return true;
                }
                else
                {
                    this.logInfo.WriteLog(Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.LOAD_REFRESHED_USER_INFO, Constants.DEVID_NOT_AVAILABLE);
                    return false;
                }
            }
            catch (RPSOnlineServiceException rpsex)
            {
                this.logInfo.WriteExceptionLog(rpsex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.LOAD_REFRESHED_USER_INFO);
                CErrorLog.GetInstance().ShowMessage((System.Exception)rpsex);
                return false;
            }
            catch (System.Exception ex)
            {
                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.LOAD_REFRESHED_USER_INFO);
                CErrorLog.GetInstance().ShowMessage((System.Exception)new RPSOnlineServiceException(m_oResourceManger.GetResourceString(Constants.STRID_PING_GRAPH_API_ERROR_TITLE, Constants.PING_GRAPH_API_ERROR_TITLE), ex));
                return false;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region Refresh Users in backgroundworker
        /// <summary>
        /// Refreshes the users list after a removal. The shown list is kept aside and usersList set
        /// to null, so after a failed reload a null usersList tells that nothing new arrived; in
        /// that case users removed in the last revoke run are taken out of the old list and it is
        /// shown again.
        /// </summary>
        private void BgWorkerRefreshUser_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                updated_userslist = usersList;
                usersList = null;
                // The fallback needs all three: the reload returned false, nothing was assigned to
                // usersList, and a revoke run created the success list.
                if (!(LoadRefreshUserData()) && usersList == null && oUserRevokeGlobalID_Success != null)
                {
                    foreach (var item in oUserRevokeGlobalID_Success)
                    {
                        // SingleOrDefault gives null for an id not in the list, which Remove does
                        // not find; two users with the same id make it throw, which is logged
                        // below.
                        updated_userslist.Remove(updated_userslist.SingleOrDefault(u => u.IxdalinGlobalId == item));
                    }
                    usersList = updated_userslist;
                }
            }
            catch (RPSOnlineServiceException ex)
            {
                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.BGW_USER_MANAGEMENT);
            }
            catch (System.Exception ex)
            {
                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.BGW_USER_MANAGEMENT);
            }
        }
        #endregion

        #region Refresh Users RunWorkerComplete in backgroundworker
        /// <summary>
        /// Unlocks the form after a refresh, puts back the saved invite grid and send button
        /// states, clears the selection state and rebinds the users grid with the refreshed list.
        /// </summary>
        private void BgWorkerRefreshUsers_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                gvManageUsersGridView.Enabled = true;
                btnRemoveUser.Text = Constants.C_REMOVE_USER_STR;
                lblUserDeletionStatus.Visible = false;
                btnRemoveUser.Enabled = false;
                btnClose.Enabled = true;
                linklblDeleteUser.Visible = false;
                lblUserDeleteUpdate.Visible = false;
                btnSendInvite.Enabled = m_bInviteButtonEnabled;
                btnUsersWithAccess.Enabled = true;
                UpdradeMetadata.Enabled = true;
                dgvUserInvite.ReadOnly = m_bDgvUserInviteReadOnly;
                pbDeleteUserProgress.Visible = false;
                // Clearing the header box sets every row to false through
                // Headercheckbox_Checkchange when the grid has rows.
                dgv_headercheckbox.Checked = false;
                linklblStartNewBatch.Enabled = true;
                linklblRetryFailed.Enabled = true;
                // The count is reset before rebinding, and InitializeRowCheckBox sets each new
                // row's box to false, so count and grid agree.
                iSelectedUserCount = 0;
                this.gvManageUsersGridView.DataSource = usersList;
                InitializeRowCheckBox();
                UpdateUserCount();
            }
            catch (Exception ex)
            {
                this.logInfo.WriteExceptionLog(ex, Constants.C_MANAGEMOBILEUSERS_TITLE, Constants.USER_MANAGEMENT_REFRESH_END);
            }
        }
        #endregion

        #region Designer
        /// <summary>
        /// Container for designer components that need disposing, such as toolTip1.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label lblNoteText;
        private Label lbPanelDescription;
        private Label lbPanelAccount;
        private Label lbPanelType;
        private Label lbPanelName;
        private Label lblInfoText;
        private Button btnClose;
        private GroupBox gpManageUsers;
        private Label lblUserCount;
        private DataGridView gvManageUsersGridView;
        private GroupBox gpInviteUser;
        private Button btnSendInvite;
        private Button btnUsersWithAccess;
        private Button UpdradeMetadata;
        private ToolTip toolTip1;
        private DataGridView dgvUserInvite;
        private PictureBox pbInviteProgress;
        private LinkLabel linklblStartNewBatch;
        private LinkLabel linklblRetryFailed;
        private Label lblUserInviteProgress;
        private Label lblUserInviteSuccess;
        private Button btnRemoveUser;
        private PictureBox pbDeleteUserProgress;
        private LinkLabel linklblDeleteUser;
        private Label lblUserDeleteUpdate;
        private Label lblUserDeletionStatus;

        /// <summary>
        /// Disposes the designer components when disposing is true, then lets the base Form release
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates and positions every control, sets the Name and Text values
        /// through the localization table, and attaches the event handlers used above; the grid
        /// columns and the invite rows are added later in code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CManageMobileUsers));
            this.lblNoteText = new Label();
            this.lbPanelDescription = new Label();
            this.lbPanelAccount = new Label();
            this.lbPanelType = new Label();
            this.lbPanelName = new Label();
            this.lblInfoText = new Label();
            this.btnClose = new Button();
            this.gpManageUsers = new GroupBox();
            this.lblUserDeletionStatus = new Label();
            this.lblUserDeleteUpdate = new Label();
            this.linklblDeleteUser = new LinkLabel();
            this.pbDeleteUserProgress = new PictureBox();
            this.btnRemoveUser = new Button();
            this.lblUserCount = new Label();
            this.gvManageUsersGridView = new DataGridView();
            this.gpInviteUser = new GroupBox();
            this.lblUserInviteSuccess = new Label();
            this.lblUserInviteProgress = new Label();
            this.linklblRetryFailed = new LinkLabel();
            this.linklblStartNewBatch = new LinkLabel();
            this.pbInviteProgress = new PictureBox();
            this.dgvUserInvite = new DataGridView();
            this.btnSendInvite = new Button();
            this.btnUsersWithAccess = new Button();
            this.UpdradeMetadata = new Button();
            this.toolTip1 = new ToolTip(this.components);
            this.gpManageUsers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDeleteUserProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvManageUsersGridView)).BeginInit();
            this.gpInviteUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbInviteProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUserInvite)).BeginInit();
            this.SuspendLayout();

            // lblNoteText
            this.lblNoteText.Font = new Font(Localization.StringTable.LookupText903(), 7.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblNoteText.ForeColor = Color.Black;
            this.lblNoteText.Location = new Point(28, 136);
            this.lblNoteText.Margin = new Padding(4, 0, 4, 0);
            this.lblNoteText.Name = Localization.StringTable.LookupText1034();
            this.lblNoteText.Size = new Size(829, 48);
            this.lblNoteText.TabIndex = 31;
            this.lblNoteText.Text = resources.GetString(Localization.StringTable.LookupText1035());

            // lbPanelDescription
            this.lbPanelDescription.AutoSize = true;
            this.lbPanelDescription.Location = new Point(429, 69);
            this.lbPanelDescription.Margin = new Padding(4, 0, 4, 0);
            this.lbPanelDescription.Name = Localization.StringTable.LookupText1036();
            this.lbPanelDescription.Size = new Size(54, 17);
            this.lbPanelDescription.TabIndex = 30;
            this.lbPanelDescription.Text = Localization.StringTable.LookupText1037();

            // lbPanelAccount
            this.lbPanelAccount.AutoSize = true;
            this.lbPanelAccount.Location = new Point(429, 43);
            this.lbPanelAccount.Margin = new Padding(4, 0, 4, 0);
            this.lbPanelAccount.Name = Localization.StringTable.LookupText1038();
            this.lbPanelAccount.Size = new Size(50, 17);
            this.lbPanelAccount.TabIndex = 29;
            this.lbPanelAccount.Text = Localization.StringTable.LookupText1039();

            // lbPanelType
            this.lbPanelType.AutoSize = true;
            this.lbPanelType.Location = new Point(25, 69);
            this.lbPanelType.Margin = new Padding(4, 0, 4, 0);
            this.lbPanelType.Name = Localization.StringTable.LookupText1040();
            this.lbPanelType.Size = new Size(51, 17);
            this.lbPanelType.TabIndex = 28;
            this.lbPanelType.Text = Localization.StringTable.LookupText1041();

            // lbPanelName
            this.lbPanelName.AutoSize = true;
            this.lbPanelName.Location = new Point(25, 43);
            this.lbPanelName.Margin = new Padding(4, 0, 4, 0);
            this.lbPanelName.Name = Localization.StringTable.LookupText1042();
            this.lbPanelName.Size = new Size(59, 17);
            this.lbPanelName.TabIndex = 27;
            this.lbPanelName.Text = Localization.StringTable.LookupText1043();

            // lblInfoText
            this.lblInfoText.AutoSize = true;
            this.lblInfoText.Font = new Font(Localization.StringTable.LookupText903(), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoText.Location = new Point(23, 9);
            this.lblInfoText.Margin = new Padding(4, 0, 4, 0);
            this.lblInfoText.Name = Localization.StringTable.LookupText1044();
            this.lblInfoText.Size = new Size(622, 17);
            this.lblInfoText.TabIndex = 26;
            this.lblInfoText.Text = Constants.C_MANAGE_MOBILE_USERS_WELCOME_INFO;

            // btnClose
            this.btnClose.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnClose.Location = new Point(916, 800);
            this.btnClose.Margin = new Padding(4);
            this.btnClose.Name = Localization.StringTable.LookupText1045();
            this.btnClose.Size = new Size(100, 28);
            this.btnClose.TabIndex = 32;
            this.btnClose.Text = Localization.StringTable.LookupText1046();
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.BtnClose_Click);

            // gpManageUsers
            this.gpManageUsers.Controls.Add(this.lblUserDeletionStatus);
            this.gpManageUsers.Controls.Add(this.lblUserDeleteUpdate);
            this.gpManageUsers.Controls.Add(this.linklblDeleteUser);
            this.gpManageUsers.Controls.Add(this.pbDeleteUserProgress);
            this.gpManageUsers.Controls.Add(this.btnRemoveUser);
            this.gpManageUsers.Controls.Add(this.lblUserCount);
            this.gpManageUsers.Controls.Add(this.gvManageUsersGridView);
            this.gpManageUsers.Location = new Point(16, 625);
            this.gpManageUsers.Margin = new Padding(4);
            this.gpManageUsers.Name = Localization.StringTable.LookupText1047();
            this.gpManageUsers.Padding = new Padding(4);
            this.gpManageUsers.Size = new Size(999, 265);
            this.gpManageUsers.TabIndex = 24;
            this.gpManageUsers.TabStop = false;

            // lblUserDeletionStatus
            this.lblUserDeletionStatus.AutoSize = true;
            this.lblUserDeletionStatus.Location = new Point(12, 208);
            this.lblUserDeletionStatus.Name = Localization.StringTable.LookupText1048();
            this.lblUserDeletionStatus.Size = new Size(0, 17);
            this.lblUserDeletionStatus.TabIndex = 10;

            // lblUserDeleteUpdate
            this.lblUserDeleteUpdate.AutoSize = true;
            this.lblUserDeleteUpdate.Location = new Point(70, 213);
            this.lblUserDeleteUpdate.Name = Localization.StringTable.LookupText1049();
            this.lblUserDeleteUpdate.Size = new Size(0, 17);
            this.lblUserDeleteUpdate.TabIndex = 9;

            // linklblDeleteUser
            this.linklblDeleteUser.AutoSize = true;
            this.linklblDeleteUser.Location = new Point(12, 228);
            this.linklblDeleteUser.Name = Localization.StringTable.LookupText1050();
            this.linklblDeleteUser.Size = new Size(84, 17);
            this.linklblDeleteUser.TabIndex = 8;
            this.linklblDeleteUser.TabStop = true;
            this.linklblDeleteUser.Text = Localization.StringTable.LookupText1051();
            this.linklblDeleteUser.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linklblDeleteUser_LinkClicked);
            this.linklblDeleteUser.Enter += new System.EventHandler(this.LinklblDeleteUser_Enter);

            // pbDeleteUserProgress
            this.pbDeleteUserProgress.Location = new Point(11, 200);
            this.pbDeleteUserProgress.Name = Localization.StringTable.LookupText1052();
            this.pbDeleteUserProgress.Size = new Size(50, 50);
            this.pbDeleteUserProgress.TabIndex = 7;
            this.pbDeleteUserProgress.TabStop = false;

            // btnRemoveUser
            this.btnRemoveUser.Location = new Point(879, 204);
            this.btnRemoveUser.Name = Localization.StringTable.LookupText1053();
            this.btnRemoveUser.Size = new Size(100, 33);
            this.btnRemoveUser.TabIndex = 6;
            this.btnRemoveUser.Text = Constants.C_REMOVE_USER_STR;
            this.btnRemoveUser.UseVisualStyleBackColor = true;
            this.btnRemoveUser.Click += new System.EventHandler(this.BtnRemoveUser_Click);

            // lblUserCount
            this.lblUserCount.AutoSize = true;
            this.lblUserCount.Location = new Point(635, 214);
            this.lblUserCount.Margin = new Padding(4, 0, 4, 0);
            this.lblUserCount.Name = Localization.StringTable.LookupText1054();
            this.lblUserCount.Size = new Size(0, 17);
            this.lblUserCount.TabIndex = 5;

            // gvManageUsersGridView
            this.gvManageUsersGridView.AllowDrop = true;
            this.gvManageUsersGridView.AllowUserToAddRows = false;
            this.gvManageUsersGridView.AllowUserToDeleteRows = false;
            this.gvManageUsersGridView.AllowUserToResizeColumns = false;
            this.gvManageUsersGridView.AllowUserToResizeRows = false;
            this.gvManageUsersGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvManageUsersGridView.Location = new Point(13, 23);
            this.gvManageUsersGridView.Margin = new Padding(4);
            this.gvManageUsersGridView.Name = Localization.StringTable.LookupText1055();
            this.gvManageUsersGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gvManageUsersGridView.Size = new Size(968, 160);
            this.gvManageUsersGridView.TabIndex = 4;
            this.gvManageUsersGridView.CellEnter += new DataGridViewCellEventHandler(this.GvManageUsersGridView_CellEnter);
            this.gvManageUsersGridView.CellValueChanged += new DataGridViewCellEventHandler(this.gvManageUsersGridView_CellValueChanged);
            this.gvManageUsersGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.gvManageUsersGridView_CurrentCellDirtyStateChanged);
            this.gvManageUsersGridView.Enter += new System.EventHandler(this.gvManageUsersGridView_Enter);

            // gpInviteUser
            this.gpInviteUser.Controls.Add(this.lblUserInviteSuccess);
            this.gpInviteUser.Controls.Add(this.lblUserInviteProgress);
            this.gpInviteUser.Controls.Add(this.linklblRetryFailed);
            this.gpInviteUser.Controls.Add(this.linklblStartNewBatch);
            this.gpInviteUser.Controls.Add(this.pbInviteProgress);
            this.gpInviteUser.Controls.Add(this.dgvUserInvite);
            this.gpInviteUser.Controls.Add(this.btnSendInvite);
            this.gpInviteUser.Location = new Point(16, 190);
            this.gpInviteUser.Margin = new Padding(4);
            this.gpInviteUser.Name = Localization.StringTable.LookupText1056();
            this.gpInviteUser.Padding = new Padding(4);
            this.gpInviteUser.Size = new Size(999, 425);
            this.gpInviteUser.TabIndex = 12;
            this.gpInviteUser.TabStop = false;
            this.gpInviteUser.Text = Localization.StringTable.LookupText1057();

            // lblUserInviteSuccess
            this.lblUserInviteSuccess.AutoSize = true;
            this.lblUserInviteSuccess.Location = new Point(11, 354);
            this.lblUserInviteSuccess.Name = Localization.StringTable.LookupText1058();
            this.lblUserInviteSuccess.Size = new Size(0, 17);
            this.lblUserInviteSuccess.TabIndex = 18;

            // lblUserInviteProgress
            this.lblUserInviteProgress.AutoSize = true;
            this.lblUserInviteProgress.Location = new Point(64, 368);
            this.lblUserInviteProgress.Name = Localization.StringTable.LookupText1059();
            this.lblUserInviteProgress.Size = new Size(0, 17);
            this.lblUserInviteProgress.TabIndex = 17;

            // linklblRetryFailed
            this.linklblRetryFailed.AutoSize = true;
            this.linklblRetryFailed.Location = new Point(11, 394);
            this.linklblRetryFailed.Name = Localization.StringTable.LookupText1060();
            this.linklblRetryFailed.Size = new Size(124, 17);
            this.linklblRetryFailed.TabIndex = 25;
            this.linklblRetryFailed.TabStop = true;
            this.linklblRetryFailed.Text = Constants.RETRY_FAILED_INVITE_CAPTION;
            this.linklblRetryFailed.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinklblRetryFailed_LinkClicked);
            this.linklblRetryFailed.Enter += new System.EventHandler(this.LinklblRetryFailed_Enter);

            // linklblStartNewBatch
            this.linklblStartNewBatch.AutoSize = true;
            this.linklblStartNewBatch.Location = new Point(11, 374);
            this.linklblStartNewBatch.Name = Localization.StringTable.LookupText1061();
            this.linklblStartNewBatch.Size = new Size(143, 17);
            this.linklblStartNewBatch.TabIndex = 16;
            this.linklblStartNewBatch.TabStop = true;
            this.linklblStartNewBatch.Text = Localization.StringTable.LookupText1062();
            this.linklblStartNewBatch.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linklblStartNewBatch_LinkClicked);
            this.linklblStartNewBatch.Enter += new System.EventHandler(this.LinklblStartNewBatch_Enter);

            // pbInviteProgress
            this.pbInviteProgress.Location = new Point(11, 354);
            this.pbInviteProgress.Name = Localization.StringTable.LookupText1063();
            this.pbInviteProgress.Size = new Size(50, 50);
            this.pbInviteProgress.TabIndex = 14;
            this.pbInviteProgress.TabStop = false;

            // dgvUserInvite
            this.dgvUserInvite.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUserInvite.Location = new Point(11, 27);
            this.dgvUserInvite.Name = Localization.StringTable.LookupText1064();
            this.dgvUserInvite.RowTemplate.Height = 24;
            this.dgvUserInvite.Size = new Size(968, 320);
            this.dgvUserInvite.TabIndex = 13;
            this.dgvUserInvite.CellEndEdit += new DataGridViewCellEventHandler(this.DgvUserInvite_CellEndEdit);
            this.dgvUserInvite.CellEnter += new DataGridViewCellEventHandler(this.DgvUserInvite_CellEnter);
            this.dgvUserInvite.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.DgvUserInvite_EditingControlShowing);
            this.dgvUserInvite.RowsAdded += new DataGridViewRowsAddedEventHandler(this.DgvUserInvite_RowsAdded);
            this.dgvUserInvite.KeyDown += new KeyEventHandler(this.DgvUserInvite_KeyDown);
            this.dgvUserInvite.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dgvUserInvite_RowPostPaint);

            // btnSendInvite
            this.btnSendInvite.AutoSize = true;
            this.btnSendInvite.Font = new Font(Localization.StringTable.LookupText903(), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnSendInvite.Location = new Point(879, 368);
            this.btnSendInvite.Margin = new Padding(4);
            this.btnSendInvite.Name = Localization.StringTable.LookupText1065();
            this.btnSendInvite.Size = new Size(100, 33);
            this.btnSendInvite.TabIndex = 15;
            this.btnSendInvite.Text = Constants.INVITE_CAPTION;
            this.btnSendInvite.UseVisualStyleBackColor = true;
            this.btnSendInvite.Click += new System.EventHandler(this.BtnSendInvite_Click);

            // btnUsersWithAccess
            this.btnUsersWithAccess.AutoSize = true;
            this.btnUsersWithAccess.BackColor = SystemColors.Control;
            this.btnUsersWithAccess.Font = new Font(Localization.StringTable.LookupText903(), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnUsersWithAccess.ForeColor = SystemColors.ControlText;
            this.btnUsersWithAccess.Location = new Point(29, 615);
            this.btnUsersWithAccess.Margin = new Padding(4);
            this.btnUsersWithAccess.Name = Localization.StringTable.LookupText1066();
            this.btnUsersWithAccess.Size = new Size(170, 28);
            this.btnUsersWithAccess.TabIndex = 23;
            this.btnUsersWithAccess.Text = Localization.StringTable.LookupText1067();
            this.btnUsersWithAccess.UseVisualStyleBackColor = false;
            this.btnUsersWithAccess.Click += new System.EventHandler(this.btnUsersWithAccess_Click);

            // UpdradeMetadata
            this.UpdradeMetadata.AutoSize = true;
            this.UpdradeMetadata.Location = new Point(28, 102);
            this.UpdradeMetadata.Margin = new Padding(4);
            this.UpdradeMetadata.Name = Localization.StringTable.LookupText1068();
            this.UpdradeMetadata.Size = new Size(264, 28);
            this.UpdradeMetadata.TabIndex = 33;
            this.UpdradeMetadata.Text = Constants.UPGRADE_MOBILE_USERS_INFO;
            this.toolTip1.SetToolTip(this.UpdradeMetadata, Constants.UPGRADE_MOBILE_USERS_TITLE);
            this.UpdradeMetadata.UseVisualStyleBackColor = true;
            this.UpdradeMetadata.Click += new System.EventHandler(this.UpdradeMetadata_Click);
            this.UpdradeMetadata.Leave += new System.EventHandler(this.UpdradeMetadata_Leave);

            // CManageMobileUsers
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1032, 898);
            this.Controls.Add(this.UpdradeMetadata);
            this.Controls.Add(this.btnUsersWithAccess);
            this.Controls.Add(this.lblNoteText);
            this.Controls.Add(this.lbPanelDescription);
            this.Controls.Add(this.lbPanelAccount);
            this.Controls.Add(this.lbPanelType);
            this.Controls.Add(this.lbPanelName);
            this.Controls.Add(this.lblInfoText);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.gpManageUsers);
            this.Controls.Add(this.gpInviteUser);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = Constants.C_MANAGEMOBILEUSERS_TITLE;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Localization.StringTable.LookupText1069();
            this.FormClosing += new FormClosingEventHandler(this.CManageMobileUsers_FormClosing);
            this.HelpRequested += new HelpEventHandler(this.CManageMobileUsers_HelpRequested);
            this.gpManageUsers.ResumeLayout(false);
            this.gpManageUsers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDeleteUserProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvManageUsersGridView)).EndInit();
            this.gpInviteUser.ResumeLayout(false);
            this.gpInviteUser.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbInviteProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUserInvite)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
