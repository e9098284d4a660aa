/*
 * Lists the panel accounts the signed-in user can reach and, for a chosen panel, shows its mobile
 * users and lets one be removed. The constructor collapses the users section, builds the panel
 * grid and loads panels from DeviceServiceHandler. Selecting a panel row stores its device id,
 * name, type and cloud id in fields, and btnShowUsers_Click uses the device id to fetch users. The
 * first show expands the window and builds the users grid once. Clicking a delete cell confirms,
 * then calls RemoveUserFromList, which calls the service and rebinds the local list. Header clicks
 * re-sort either bound list, keeping per-column direction in one shared dictionary.
 */
using RAMV;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using RAMV.UTIL;
using RalsaRa;
using PanelType = RalsaRa.PanelType;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RAMVMain
{
    public partial class MobileUserManagement : Form
    {
        /// <summary>
        /// Every service call on this form goes through this one handler: the invite service pings,
        /// the panel query, the user query and the user removal.
        /// </summary>
        private DeviceServiceHandler objDeviceServiceHandler;
        private CLogFileManager gf = null;
        /// <summary>
        /// Wraps gf with no extra logic. The constructor sets it from CLogFileManager.GetInstance
        /// before any code here writes a log.
        /// </summary>
        CLogFileManager logInfo
        {
            get
            {
                return gf;
            }
            set
            {
                gf = value;
            }
        }
        private CResourceManger m_oResourceManger = null;

        /// <summary>
        /// Built fresh on each delete click and passed to the removal confirmation dialog, so it
        /// carries only the selected panel's name and type.
        /// </summary>
        private CAccountData oAccountData = null;

        /// <summary>
        /// Replaced by the service result in LoadPanelAccountDetails, and by a List from ToList
        /// after each header sort. The grid is rebound to whatever this field holds at that moment.
        /// </summary>
        IList<PanelType> panelsList = new BindingList<PanelType>();
        IList<MobileUser> usersList = new BindingList<MobileUser>();
        /// <summary>
        /// Shared by both grids and keyed by column name, holding the direction last applied. Keys
        /// are added with Add, which throws on a duplicate, so each grid initializer may run only
        /// once and the panel and user column names must not collide.
        /// </summary>
        Dictionary<String, String> sortDirection = new Dictionary<String, String>();

        /// <summary>
        /// Set only by gvPanelAccounts_SelectionChanged. It stays empty until a row is selected,
        /// and both the user fetch and the user removal send this id to the service.
        /// </summary>
        private string m_sDeviceID = String.Empty;
        private string m_sPanelName = string.Empty;
        private string m_sPanelType = string.Empty;
        private string m_sCloudId = string.Empty;
        /// <summary>
        /// True until the users section is first expanded. It guards the window growth and the
        /// one-time InitializeUsersGridView call in btnShowUsers_Click, and tells SelectionChanged
        /// whether there is a users grid to clear.
        /// </summary>
        private bool m_bCollapsed = true;

        private HelpProvider oHelp;

        public MobileUserManagement()
        {
            InitializeComponent();
            logInfo = CLogFileManager.GetInstance();
            m_oResourceManger = CResourceManger.GetInstance();
            objDeviceServiceHandler = new DeviceServiceHandler();
            this.Icon = CGlobalSettings.GetProjectIcon();
            try
            {
                // Adjust window for hiding User Section.
                int temp = this.gvManageUsersGridView.Height + this.lblPanelCount.Height + this.lblUsersCount.Height;
                // The form starts without the users area. With the designer heights of 140, 13 and
                // 13, temp is 166, so the window shrinks by 166 pixels; btnShowUsers_Click later
                // adds the same sum back.
                this.gpManageUsers.Height = 70;
                this.Size = new Size(this.Width, this.Height - temp);
                this.gvManageUsersGridView.Visible = false;
                this.lblPanelName.Visible = false;
                this.lblUsersCount.Visible = false;
                // The columns and sortDirection keys must exist before the panel list is bound.
                // AutoGenerateColumns is turned off there, so binding first would fill no defined
                // columns.
                InitializePanelAccontsGridView();
                LoadPanelAccountDetails();

                //Create Help Provider

                this.oHelp = new HelpProvider();
                // The help keyword comes from a resource string, so F1 on this form opens that
                // topic in the configured help file.
                this.oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
                this.oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
                this.oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(ResourceText.MOBILE_USERS, ResourceText.LOADTEXT));
            }
            catch (Exception ex)
            {
                // A failure anywhere in setup is only logged. The form still opens, possibly with
                // an empty panel grid.
                logInfo.WriteExceptionLog(ex, ResourceText.LOG_MobileUserMgmt, ResourceText.LOG_MobileUserMgmt);
            }
        }

        /// <summary>
        /// Loads panels for the signed-in identity, but only after the GraphQL invite API answers a
        /// ping. A false ping, or any exception from the ping, shows an error and returns with the
        /// grid left as it was.
        /// </summary>
        private void LoadPanelAccountDetails()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    // Three outcomes end the method before any data is fetched: a false result, an
                    // RPSOnlineServiceException or any other exception. Each is logged and shown
                    // under the same mobile-users error header.
                    if (!objDeviceServiceHandler.PingInviteGraphqlApi())
                    {
                        logInfo.WriteLog(ResourceText.LOG_MobileUserMgmt, ResourceText.LOG_LoadPanelAccountDetail, ResourceText.LOG_UnableToConnectToInviteSVC);
                        RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(new RPSOnlineServiceException(m_oResourceManger.GetResourceString(ResourceText.MOBILE_USERS, ResourceText.ERROR_HEADER), new Exception(m_oResourceManger.GetResourceString(ResourceText.SERVICE_UNAVAILABLE, ResourceText.SERVICE_UNAVAILABLE_DETAIL))));
                        return;
                    }
                }
                catch (RPSOnlineServiceException ex)
                {
                    logInfo.WriteExceptionLog(ex, ResourceText.LOG_MobileUserMgmt, ResourceText.LOG_LoadPanelAccountDetail);
                    RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(new RPSOnlineServiceException(m_oResourceManger.GetResourceString(ResourceText.MOBILE_USERS, ResourceText.ERROR_HEADER), ex));
                    return;
                }
                catch (Exception ex)
                {
                    logInfo.WriteExceptionLog(ex, ResourceText.LOG_MobileUserMgmt, ResourceText.LOG_LoadPanelAccountDetail);
                    RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(new RPSOnlineServiceException(m_oResourceManger.GetResourceString(ResourceText.MOBILE_USERS, ResourceText.ERROR_HEADER), ex));
                    return;
                }

                // Uses the global GUID and access token held statically by CIAMLogin, so the
                // sign-in that sets them must have happened before this form loads.
                panelsList = objDeviceServiceHandler.GetPanelInfoByIxdalinGlobalID(CIAMLogin.CaimGlobalGUID, CIAMLogin.CiamAccessToken);
                // The grid shows only the four columns defined in InitializePanelAccontsGridView.
                // The count label is refreshed from the grid's row count right after binding.
                gvPanelAccounts.DataSource = panelsList;
                UpdatePanelCount();
                return;
            }
            catch (RPSOnlineServiceException rpsEx)
            {
                // An RPSOnlineServiceException from the fetch is shown as is, without a log entry,
                // unlike other exceptions below.
                RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(rpsEx);
                return;
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, ResourceText.LOG_MobileUserMgmt, ResourceText.LOG_LoadPanelAccountDetail);
                RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(new RPSOnlineServiceException(m_oResourceManger.GetResourceString(ResourceText.MOBILE_USERS, ResourceText.ERROR_HEADER), ex));
                return;
            }
            finally
            {
                // If information not present disable 
                if (gvPanelAccounts.SelectedCells.Count == 0)
                {
                    // The finally block runs on every path, including the early returns after a
                    // failed ping. With no selected cell the Show button is disabled; enabling it
                    // is left to gvPanelAccounts_SelectionChanged.
                    btnShowUsers.Enabled = false;
                }
                this.Cursor = Cursors.Default;
            }
        }

        private void UpdatePanelCount()
        {
            // AllowUserToAddRows is false, so RowCount equals the number of bound panels. For
            // three panels the label reads PANEL_COUNT followed by 3.
            this.lblPanelCount.Text = ResourceText.PANEL_COUNT + gvPanelAccounts.RowCount.ToString();
        }

        #region PanelGRID
        /// <summary>
        /// Initialize GridView
        /// </summary>
        private void InitializePanelAccontsGridView()
        {
            // Without this the grid would add a column for every public property of PanelType.
            // Only the columns added below, mapped through DataPropertyName, appear.
            gvPanelAccounts.AutoGenerateColumns = false;
            gvPanelAccounts.ReadOnly = true;
            gvPanelAccounts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            gvPanelAccounts.AllowUserToResizeColumns = false;
            gvPanelAccounts.AllowUserToResizeRows = false;
            gvPanelAccounts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Sorting is done in code on panelsList rather than by the grid, because a list bound
            // without sort support gives the grid nothing to sort.
            gvPanelAccounts.ColumnHeaderMouseClick += gvPanelAccounts_ColumnHeaderMouseClick;

            gvPanelAccounts.ColumnHeadersDefaultCellStyle.SelectionBackColor = gvPanelAccounts.ColumnHeadersDefaultCellStyle.BackColor;

            // Seeding with SORT_DES makes the first click on each column sort ascending.
            sortDirection.Add(ResourceText.PANEL_GRID_NAME, ResourceText.SORT_DES);
            sortDirection.Add(ResourceText.PANEL_GRID_TYPE, ResourceText.SORT_DES);
            sortDirection.Add(ResourceText.PANEL_GRID_CLOUD, ResourceText.SORT_DES);

            gvPanelAccounts.RowHeadersVisible = false;

            // Column 0 holds the hidden device id. The header-click handler matches rows against
            // Cells[0] to reselect the panel after a sort, so this column must stay first.
            DataGridViewColumn col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = ResourceText.PROPERTY_DEVICE_ID;
            col.Name = ResourceText.COL_DEVICE_ID;
            gvPanelAccounts.Columns.Add(col);
            gvPanelAccounts.Columns[0].Visible = false;

            col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = ResourceText.PROPERTY_PANEL_NAME;
            col.Name = ResourceText.PANEL_GRID_NAME;
            gvPanelAccounts.Columns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = ResourceText.PROPERTY_PANEL_TYPE;
            col.Name = ResourceText.PANEL_GRID_TYPE;
            gvPanelAccounts.Columns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = ResourceText.PROPERTY_CLOUD_ID;
            col.Name = ResourceText.PANEL_GRID_CLOUD;
            gvPanelAccounts.Columns.Add(col);
        }

        /// <summary>
        /// Column header click event
        /// </summary>
        private void gvPanelAccounts_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // With one row or none there is nothing to reorder, so the click is ignored. The
                // bound list is not re-sorted and sortDirection does not flip.
                if (gvPanelAccounts.Rows.Count <= 1)
                {
                    return;
                }

                string deviceID = string.Empty;
                if (gvPanelAccounts.SelectedCells.Count > 0)
                {
                    // Remembers the selected value so the same panel can be found and reselected
                    // after the grid is rebound to the re-sorted list.
                    deviceID = gvPanelAccounts.SelectedCells[0].Value.ToString();
                }

                DataGridView senderGrid = sender as DataGridView;
                // The column name picks which of the three branches below runs. A click on any
                // other column leaves the order unchanged but still rebinds the grid.
                string ColumnName = senderGrid.Columns[e.ColumnIndex].Name;

                if (ColumnName == ResourceText.PANEL_GRID_NAME)
                {
                    // Toggles the stored direction. From SORT_DES the list is sorted ascending and
                    // SORT_ASC is stored, so a first click sorts A to Z and a second click Z to A.
                    if (sortDirection[ColumnName] == ResourceText.SORT_DES)
                    {
                        sortDirection[ColumnName] = ResourceText.SORT_ASC;
                        //Perform Sorting

                        panelsList = panelsList.OrderBy(i => i.panelName).ToList();


                        // The glyph is set through BeginInvoke so it runs after this handler
                        // returns, once the grid has been rebound below.
                        this.BeginInvoke((Action)(() =>
                        {
                            this.gvPanelAccounts.Columns[ColumnName].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                        }));
                    }
                    else
                    {
                        sortDirection[ColumnName] = ResourceText.SORT_DES;
                        //Perform Sorting

                        panelsList = panelsList.OrderByDescending(i => i.panelName).ToList();

                        this.BeginInvoke((Action)(() =>
                        {
                            this.gvPanelAccounts.Columns[ColumnName].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                        }));
                    }



                }
                // Each branch is a separate if rather than else-if. Column names differ, so at
                // most one branch matches a click.
                if (ColumnName == ResourceText.PANEL_GRID_TYPE)
                {
                    if (sortDirection[ColumnName] == ResourceText.SORT_DES)
                    {
                        sortDirection[ColumnName] = ResourceText.SORT_ASC;
                        //Perform Sorting
                        panelsList = panelsList.OrderBy(i => i.panelType).ToList();

                        this.BeginInvoke((Action)(() =>
                        {
                            this.gvPanelAccounts.Columns[ColumnName].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                        }));
                    }
                    else
                    {
                        sortDirection[ColumnName] = ResourceText.SORT_DES;
                        //Perform Sorting

                        panelsList = panelsList.OrderByDescending(i => i.panelType).ToList();

                        this.BeginInvoke((Action)(() =>
                        {
                            this.gvPanelAccounts.Columns[ColumnName].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                        }));
                    }

                }
                if (ColumnName == ResourceText.PANEL_GRID_CLOUD)
                {
                    if (sortDirection[ColumnName] == ResourceText.SORT_DES)
                    {
                        sortDirection[ColumnName] = ResourceText.SORT_ASC;
                        //Perform Sorting
                        panelsList = panelsList.OrderBy(i => i.cloudId).ToList();
                        this.BeginInvoke((Action)(() =>
                        {
                            this.gvPanelAccounts.Columns[ColumnName].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                        }));
                    }
                    else
                    {
                        sortDirection[ColumnName] = ResourceText.SORT_DES;
                        //Perform Sorting
                        panelsList = panelsList.OrderByDescending(i => i.cloudId).ToList();
                        this.BeginInvoke((Action)(() =>
                        {
                            this.gvPanelAccounts.Columns[ColumnName].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                        }));
                    }
                }

                // The selection handler is detached while rebinding so that the selection changes
                // made by the rebind do not overwrite the stored panel fields or clear the open
                // users grid.
                if (!string.IsNullOrEmpty(deviceID))
                {
                    // Stop row selection changed event
                    this.gvPanelAccounts.SelectionChanged -= gvPanelAccounts_SelectionChanged;
                    // The finally block reattaches the handler even when the row lookup below
                    // throws, so selection tracking is never left off.
                    try
                    {
                        gvPanelAccounts.DataSource = panelsList;

                        // Find index of row matching the device id and highlight
                        int index = -1;
                        // First throws when no row's column 0 matches. The exception then falls to
                        // the empty catch and the handler ends without highlighting a row.
                        index = gvPanelAccounts.Rows.Cast<DataGridViewRow>().Where(r => r.Cells[0].Value.ToString().Equals(deviceID)).First().Index;

                        // Highlight and scroll to the row
                        this.gvPanelAccounts.ClearSelection();
                        this.gvPanelAccounts.Rows[index].Selected = true;
                        // Scrolling makes the reselected panel visible. For example, a panel at
                        // index 12 becomes the top row after a sort that moves it down.
                        this.gvPanelAccounts.FirstDisplayedScrollingRowIndex = index;
                    }
                    finally
                    {
                        // Reattach row selection changed event
                        this.gvPanelAccounts.SelectionChanged += gvPanelAccounts_SelectionChanged;
                    }
                }
                else
                {
                    gvPanelAccounts.DataSource = panelsList;
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region USERGRID
        /// <summary>
        /// Initialize GridView for Device's mobile Users
        /// </summary>
        private void InitializeUsersGridView()
        {
            // Adds columns, two event handlers and three sortDirection keys on every call, so it
            // must run only once. A second call would throw on the duplicate keys, which is why
            // btnShowUsers_Click calls it only while m_bCollapsed is true.
            this.gvManageUsersGridView.Visible = true;
            gvManageUsersGridView.AutoGenerateColumns = false;
            gvManageUsersGridView.ReadOnly = true;
            gvManageUsersGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            gvManageUsersGridView.AllowUserToResizeColumns = false;
            gvManageUsersGridView.AllowUserToResizeRows = false;
            gvManageUsersGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // These handlers are attached here rather than in the designer, so header sorting and
            // delete clicks work only after the users grid has been initialized.
            gvManageUsersGridView.ColumnHeaderMouseClick += gvManageUsersGridView_ColumnHeaderMouseClick;
            gvManageUsersGridView.CellClick += gvManageUsersGridView_CellClick;
            gvManageUsersGridView.ColumnHeadersDefaultCellStyle.SelectionBackColor = gvManageUsersGridView.ColumnHeadersDefaultCellStyle.BackColor;

            gvManageUsersGridView.RowHeadersVisible = false;

            sortDirection.Add(ResourceText.USER_GRID_FNAME, ResourceText.SORT_DES);
            sortDirection.Add(ResourceText.USER_GRID_LNAME, ResourceText.SORT_DES);
            sortDirection.Add(ResourceText.USER_GRID_EMAIL, ResourceText.SORT_DES);


            // The hidden user id column must stay at index 0. The delete click and the header-sort
            // reselection both read the id from Cells[0], and the delete click reads names and
            // email by the positions 1 to 3 that follow.
            DataGridViewColumn col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = ResourceText.PROPERTY_USER_ID;
            col.Name = ResourceText.COL_USER_ID;
            gvManageUsersGridView.Columns.Add(col);
            gvManageUsersGridView.Columns[0].Visible = false;

            col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = ResourceText.PROPERTY_FIRST_NAME;
            col.Name = ResourceText.USER_GRID_FNAME;
            gvManageUsersGridView.Columns.Add(col);

            col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = ResourceText.PROPERTY_LAST_NAME;
            col.Name = ResourceText.USER_GRID_LNAME;
            gvManageUsersGridView.Columns.Add(col);

            col = new DataGridViewTextBoxColumn();
            // The same constant is both the column name and the bound property name, so it must
            // match the email property of MobileUser for the cells to fill.
            col.DataPropertyName = ResourceText.USER_GRID_EMAIL;
            col.Name = ResourceText.USER_GRID_EMAIL;
            gvManageUsersGridView.Columns.Add(col);

            // This image column has no DataPropertyName, so every row shows the NullValue image as
            // its delete icon.
            DataGridViewImageColumn deleteCol = new DataGridViewImageColumn();
            deleteCol.Name = ResourceText.COL_DELETE;
            deleteCol.ImageLayout = DataGridViewImageCellLayout.Zoom;
            deleteCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            deleteCol.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Image.FromFile throws when the file is missing from the resource folder. That
            // exception reaches the catch in btnShowUsers_Click after the window has already been
            // expanded.
            deleteCol.DefaultCellStyle.NullValue = Image.FromFile(CGlobalSettings.GetFolderValue(FolderType.ResourceFolder) + ResourceText.IMG_REMOVE);

            gvManageUsersGridView.Columns.Add(deleteCol);
        }

        /// <summary>
        /// Column header click event
        /// </summary>
        private void gvManageUsersGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // As with panels, a grid with one row or none is not re-sorted and its sort
                // direction does not flip.
                if (gvManageUsersGridView.Rows.Count <= 1)
                {
                    return;
                }

                string globalID = string.Empty;
                if (gvManageUsersGridView.SelectedCells.Count > 0)
                {
                    // Takes the first selected cell's value as the user's global id, to be matched
                    // against column 0 after rebinding.
                    globalID = gvManageUsersGridView.SelectedCells[0].Value.ToString();
                }

                DataGridView senderGrid = sender as DataGridView;
                string ColumnName = senderGrid.Columns[e.ColumnIndex].Name;

                if (ColumnName == ResourceText.USER_GRID_FNAME)
                {
                    // Same toggle as the panel grid. A column whose stored value is SORT_DES sorts
                    // ascending next, and the stored value flips after each click.
                    if (sortDirection[ColumnName] == ResourceText.SORT_DES)
                    {
                        sortDirection[ColumnName] = ResourceText.SORT_ASC;
                        //Perform Sorting

                        usersList = usersList.OrderBy(i => i.FirstName).ToList();


                        this.BeginInvoke((Action)(() =>
                        {
                            this.gvManageUsersGridView.Columns[ColumnName].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                        }));
                    }
                    else
                    {
                        sortDirection[ColumnName] = ResourceText.SORT_DES;
                        //Perform Sorting

                        usersList = usersList.OrderByDescending(i => i.FirstName).ToList();

                        this.BeginInvoke((Action)(() =>
                        {
                            this.gvManageUsersGridView.Columns[ColumnName].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                        }));
                    }
                }
                if (ColumnName == ResourceText.USER_GRID_LNAME)
                {
                    if (sortDirection[ColumnName] == ResourceText.SORT_DES)
                    {
                        sortDirection[ColumnName] = ResourceText.SORT_ASC;
                        //Perform Sorting
                        usersList = usersList.OrderBy(i => i.LastName).ToList();

                        this.BeginInvoke((Action)(() =>
                        {
                            this.gvManageUsersGridView.Columns[ColumnName].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                        }));
                    }
                    else
                    {
                        sortDirection[ColumnName] = ResourceText.SORT_DES;
                        //Perform Sorting

                        usersList = usersList.OrderByDescending(i => i.LastName).ToList();

                        this.BeginInvoke((Action)(() =>
                        {
                            this.gvManageUsersGridView.Columns[ColumnName].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                        }));
                    }

                }
                if (ColumnName == ResourceText.USER_GRID_EMAIL)
                {
                    if (sortDirection[ColumnName] == ResourceText.SORT_DES)
                    {
                        sortDirection[ColumnName] = ResourceText.SORT_ASC;
                        //Perform Sorting
                        usersList = usersList.OrderBy(i => i.Email).ToList();
                        this.BeginInvoke((Action)(() =>
                        {
                            this.gvManageUsersGridView.Columns[ColumnName].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                        }));
                    }
                    else
                    {
                        sortDirection[ColumnName] = ResourceText.SORT_DES;
                        //Perform Sorting
                        usersList = usersList.OrderByDescending(i => i.Email).ToList();
                        this.BeginInvoke((Action)(() =>
                        {
                            this.gvManageUsersGridView.Columns[ColumnName].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                        }));
                    }
                }
                // Unlike the panel grid there is no SelectionChanged handler to detach here. The
                // grid is rebound to the re-sorted list before the previous user is looked up.
                gvManageUsersGridView.DataSource = usersList;
                if (!string.IsNullOrEmpty(globalID))
                {
                    // Find index of row matching the global id and highlight
                    int index = -1;
                    // First throws when no row matches. The empty catch below then ends the
                    // handler without a highlighted row.
                    index = gvManageUsersGridView.Rows.Cast<DataGridViewRow>().Where(r => r.Cells[0].Value.ToString().Equals(globalID)).First().Index;

                    // Highlight and scroll to the row
                    this.gvManageUsersGridView.ClearSelection();
                    this.gvManageUsersGridView.Rows[index].Selected = true;
                    this.gvManageUsersGridView.FirstDisplayedScrollingRowIndex = index;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Delete cell click to remove a mobile user
        /// </summary>
        private void gvManageUsersGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A click on the header row gives RowIndex -1. It is ignored here because sorting
                // is handled by the header-click handler.
                if (e.RowIndex == -1)
                {
                    return;
                }
                // A click in the delete column on a row whose hidden id is empty shows an error
                // and stops, so no removal request is ever built without an id.
                if (gvManageUsersGridView.Rows.Count > 0 && gvManageUsersGridView.CurrentCell != null && gvManageUsersGridView.CurrentCell.OwningColumn.Name == ResourceText.COL_DELETE && String.IsNullOrEmpty(Convert.ToString(gvManageUsersGridView.Rows[e.RowIndex].Cells[0].Value)))
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceText.MOBILE_USERS, ResourceText.CELLCLICK_ERROR_MESSAGE), m_oResourceManger.GetResourceString(ResourceText.MOBILE_USERS, ResourceText.CELLCLICK_ERROR_TITLE));
                    return;
                }
                // Clicks in any other column do nothing. Only the delete image column starts a
                // removal.
                if (gvManageUsersGridView.CurrentCell.OwningColumn.Name == ResourceText.COL_DELETE)
                {

                    // Values are read by position, 1 to 3 for first name, last name and email and
                    // 0 for the id, matching the order columns are added in
                    // InitializeUsersGridView. A null value here throws and ends in the general
                    // catch.
                    string firstName = gvManageUsersGridView.Rows[e.RowIndex].Cells[1].Value.ToString();
                    string lastName = gvManageUsersGridView.Rows[e.RowIndex].Cells[2].Value.ToString();
                    string EmailID = gvManageUsersGridView.Rows[e.RowIndex].Cells[3].Value.ToString();
                    string globalID = gvManageUsersGridView.Rows[e.RowIndex].Cells[0].Value.ToString();
                    oAccountData = CAccountData.Create();
                    oAccountData.Name = m_sPanelName;
                    // Panel name and type come from the fields set by the last panel selection, so
                    // the dialog names the panel whose users are shown.
                    oAccountData.Type = m_sPanelType;
                    //User Confirmation Dialog Box for Mobile User Removal
                    Form userconfirmdialog = new CMobileUserInviteConfirmation(CMobileUserInviteConfirmation.ConfirmType.REMOVE_USER, firstName, lastName, EmailID,oAccountData);
                    userconfirmdialog.StartPosition = FormStartPosition.CenterParent;
                    // Only a Yes result removes the user. Any other dialog result leaves the list
                    // untouched.
                    if (userconfirmdialog.ShowDialog() == DialogResult.Yes)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        // RemoveUserFromList rethrows its failures as RPSOnlineServiceException,
                        // which the first catch below shows to the user.
                        RemoveUserFromList(globalID);//Remove Mobile User code.
                    }
                }
                return;
            }
            catch (RPSOnlineServiceException rpsEx)
            {
                RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(rpsEx);
                return;
            }
            catch (Exception ex)
            {
                RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(new RPSOnlineServiceException( m_oResourceManger.GetResourceString(ResourceText.MOBILE_ACCESS, ResourceText.ADD_OPERATION), ex));

                return;
            }
            finally
            {
                // Restores the cursor on every path, including after a failed or cancelled
                // removal.
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region DATAFETCHAPI
        /// <summary>
        /// Removes Mobile User from user list in Grid
        /// Calls API to Remove user Permission from Panel
        /// </summary>
        /// <param name="ixdalinGlobalId">ixdalinGlobalId of the user, when Trash icon is pressed on cell</param>
        private void RemoveUserFromList(String ixdalinGlobalId)
        {
            // Checks the network, pings the invite service and checks the access token, showing a
            // message and returning at the first failure. It then asks the service to drop the
            // user from m_sDeviceID and, on success, removes the user from usersList and rebinds.
            // Unexpected exceptions are logged and rethrown wrapped.
            try
            {
                RemoveUser user = new RemoveUser();

                //Network Test
                if (!NetworkTest.CheckInternetavailability())
                {
                    logInfo.WriteLog(ResourceText.LOG_MobileUserMgmt, ResourceText.LOG_ShowUser, ResourceText.LOG_NoNetwork);
                    RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(new RPSOnlineServiceException(m_oResourceManger.GetResourceString(ResourceText.MOBILE_ACCESS, ResourceText.ADD_OPERATION), new Exception(m_oResourceManger.GetResourceString(ResourceText.NO_NETWORK, ResourceText.NO_NETWORK))));
                    return;
                }

                //SVR Ping
                try
                {
                    // This pings the invite service with PingInviteSVC, not the GraphQL ping used
                    // when loading panels. Both a false result and an exception end the removal
                    // before any request is sent.
                    if (!objDeviceServiceHandler.PingInviteSVC())
                    {
                        logInfo.WriteLog(ResourceText.LOG_MobileUserMgmt, ResourceText.LOG_ShowUser, ResourceText.LOG_UnableToConnectToInviteSVC);
                        RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(new RPSOnlineServiceException(m_oResourceManger.GetResourceString(ResourceText.MOBILE_ACCESS, ResourceText.ADD_OPERATION), new Exception(m_oResourceManger.GetResourceString(ResourceText.SERVICE_UNAVAILABLE, ResourceText.SERVICE_UNAVAILABLE_DETAIL))));
                        return;
                    }
                }
                catch (RPSOnlineServiceException rpsEx)
                {
                    logInfo.WriteExceptionLog(rpsEx, ResourceText.LOG_MobileUserMgmt, ResourceText.LOG_RemoveUserfromList_Global);
                    RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(new RPSOnlineServiceException(m_oResourceManger.GetResourceString(ResourceText.MOBILE_ACCESS, ResourceText.ADD_OPERATION), rpsEx));
                    return;
                }
                catch (Exception ex)
                {
                    logInfo.WriteExceptionLog(ex, ResourceText.LOG_MobileUserMgmt, ResourceText.LOG_RemoveUserfromList_Global);
                    RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(new RPSOnlineServiceException(m_oResourceManger.GetResourceString(ResourceText.MOBILE_ACCESS, ResourceText.ADD_OPERATION), ex));
                    return;
                }

                // The request wraps the user's global id in RemoveUser, and that in
                // RemoveRequestData as its input member.
                user.ixdalinGlobalId = ixdalinGlobalId;
                RemoveRequestData finalUserData = new RemoveRequestData();
                finalUserData.input = user;

                //Check AccessToken Null
                string accessToken = CIAMLogin.CiamAccessToken;
                // A null or empty token stops the removal with a message. It is checked only after
                // the network and service tests have passed.
                if (string.IsNullOrEmpty(accessToken))
                {
                    logInfo.WriteLog(ResourceText.LOG_MobileUserMgmt, ResourceText.LOG_RemoveUserfromList_Global, ResourceText.LOG_AccessTokenEmpty);
                    CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceText.MOBILE_USERS, ResourceText.NO_TOKEN), m_oResourceManger.GetResourceString(ResourceText.MOBILE_USERS, ResourceText.CELLCLICK_ERROR_TITLE));
                    return;
                }

                // The local list changes only when the service returns true. On false, a failure
                // message is shown and the grid keeps the user.
                if (objDeviceServiceHandler.RemoveMobileUser(finalUserData, m_sDeviceID, accessToken))//API Call to Remove User
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceText.MOBILE_USERS, ResourceText.REMOVE_SUCCESS_MESSAGE), m_oResourceManger.GetResourceString(ResourceText.MOBILE_USERS, ResourceText.CELLCLICK_ERROR_TITLE));
                    // SingleOrDefault throws when two users share the id; the catch below wraps
                    // that exception. The lookup uses the id copied into the request, which is the
                    // id that was clicked.
                    usersList.Remove(usersList.SingleOrDefault(u => u.IxdalinGlobalId == user.ixdalinGlobalId));
                    // Clearing DataSource first forces the grid to re-read the list. After a
                    // header sort usersList is a plain List, which raises no change notifications.
                    gvManageUsersGridView.DataSource = null;
                    gvManageUsersGridView.DataSource = usersList;
                    UpdateUserCount();
                }
                else
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceText.MOBILE_ACCESS, ResourceText.ADD_OPERATION), m_oResourceManger.GetResourceString(ResourceText.MOBILE_USERS, ResourceText.CELLCLICK_ERROR_TITLE));
                }
            }
            catch (RPSOnlineServiceException rps)
            {
                // RPSOnlineServiceException passes up to gvManageUsersGridView_CellClick
                // unchanged, without a log entry here.
                throw rps;
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, ResourceText.LOG_MobileUserMgmt, ResourceText.LOG_RemoveUserfromList_Global);
                // Other exceptions are logged, then wrapped so the caller's first catch shows them
                // under the mobile-access header.
                throw new RPSOnlineServiceException(m_oResourceManger.GetResourceString(ResourceText.MOBILE_ACCESS, ResourceText.ADD_OPERATION), ex);
            }
        }

        private void UpdateUserCount()
        {
            // Counts the list, not the grid rows, so after a removal the label drops by one, for
            // example from 5 to 4.
            this.lblUsersCount.Text = ResourceText.USER_COUNT + usersList.Count.ToString();
        }

        /// <summary>
        /// Show Users button event
        /// </summary>
        private void btnShowUsers_Click(object sender, EventArgs e)
        {
            //Change UI
            try
            {
                // Users are fetched only after the network check and the invite-service ping both
                // pass. Either failure shows a message and leaves the window as it is.
                this.Cursor = Cursors.WaitCursor;
                //Network Test
                if (!NetworkTest.CheckInternetavailability())
                {
                    logInfo.WriteLog(ResourceText.LOG_MobileUserMgmt, ResourceText.LOG_ShowUser, ResourceText.LOG_NoNetwork);
                    RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(new RPSOnlineServiceException(this.m_oResourceManger.GetResourceString(ResourceText.MOBILE_USERS, ResourceText.ERROR_HEADER), new Exception(m_oResourceManger.GetResourceString(ResourceText.NO_NETWORK, ResourceText.NO_NETWORK))));
                    return;
                }

                //SVC Ping
                try
                {
                    if (!objDeviceServiceHandler.PingInviteSVC())
                    {
                        logInfo.WriteLog(ResourceText.LOG_MobileUserMgmt, ResourceText.LOG_ShowUser, ResourceText.LOG_UnableToConnectToInviteSVC);
                        RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(new RPSOnlineServiceException(this.m_oResourceManger.GetResourceString(ResourceText.MOBILE_USERS, ResourceText.ERROR_HEADER), new Exception(m_oResourceManger.GetResourceString(ResourceText.SERVICE_UNAVAILABLE, ResourceText.SERVICE_UNAVAILABLE_DETAIL))));
                        return;
                    }
                }
                catch (RPSOnlineServiceException rpsEx)
                {
                    logInfo.WriteExceptionLog(rpsEx, ResourceText.LOG_MobileUserMgmt, ResourceText.LOG_ShowUser);
                    RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(new RPSOnlineServiceException(m_oResourceManger.GetResourceString(ResourceText.MOBILE_USERS, ResourceText.ERROR_HEADER), rpsEx));
                    return;
                }
                catch (Exception ex)
                {
                    logInfo.WriteExceptionLog(ex, ResourceText.LOG_MobileUserMgmt, ResourceText.LOG_ShowUser);
                    RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(new RPSOnlineServiceException(this.m_oResourceManger.GetResourceString(ResourceText.MOBILE_USERS, ResourceText.ERROR_HEADER), ex));
                    return;
                }

                //Reset Grid
                usersList = new BindingList<MobileUser>();

                //Get & Populate Mobile User Data
                usersList = objDeviceServiceHandler.GetMobileUsers(m_sDeviceID, CIAMLogin.CiamAccessToken);

                //Update Window for User Managment Mode
                this.gvManageUsersGridView.Visible = true;
                // The users have already been fetched for m_sDeviceID at this point. If that fetch
                // throws, the catches below run and the users section stays as it was.
                this.lblPanelName.Visible = true;
                this.lblUsersCount.Visible = true;
                this.lblPanelName.Text = ResourceText.MOBILE_USERS_LABEL + m_sPanelName;
                //Adjust window, for user management
                if (m_bCollapsed)
                {
                    // Reverses the constructor's shrink. With designer heights, temp is 166 again
                    // and the group box grows to 140 + 110 = 250 pixels. m_bCollapsed then becomes
                    // false, so this happens and the users grid is built only once per form.
                    int temp = this.gvManageUsersGridView.Height + this.lblPanelCount.Height + this.lblUsersCount.Height;
                    this.gpManageUsers.Height = this.gvManageUsersGridView.Height + 110;
                    this.Size = new Size(this.Width, this.Height + temp);
                    this.m_bCollapsed = false;
                    this.CenterToScreen();
                    InitializeUsersGridView();
                }
                // Rebinding happens on every show, so showing users for a second panel reuses the
                // columns built on the first expansion.
                gvManageUsersGridView.DataSource = usersList;
                UpdateUserCount();
                // The button stays hidden until gvPanelAccounts_SelectionChanged shows it again
                // for a new panel selection.
                this.btnShowUsers.Visible = false;
                this.gpManageUsers.Text = string.Empty;
                return;
            }
            catch (RPSOnlineServiceException rpsEx)
            {
                logInfo.WriteExceptionLog(rpsEx, ResourceText.LOG_MobileUserMgmt, ResourceText.LOG_ShowUser);
                RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(rpsEx);
                return;
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, ResourceText.LOG_MobileUserMgmt, ResourceText.LOG_ShowUser);
                RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(new RPSOnlineServiceException(this.m_oResourceManger.GetResourceString(ResourceText.MOBILE_USERS, ResourceText.ERROR_HEADER), ex));
                return;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        /// <summary>
        /// Panel Account Select Changed Event
        /// </summary>
        private void gvPanelAccounts_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // With full-row selection, the row of the first selected cell is the selected
                // panel. Values are read by column name, so column order does not matter here.
                if (gvPanelAccounts.SelectedCells.Count > 0)
                {
                    //Get Panel Account Details
                    int selectedIndex = gvPanelAccounts.SelectedCells[0].RowIndex;
                    DataGridViewRow selectedRow = gvPanelAccounts.Rows[selectedIndex];

                    //Save Panel Device ID, Name, Type & Cloud ID
                    m_sDeviceID = Convert.ToString(selectedRow.Cells[ResourceText.COL_DEVICE_ID].Value);
                    m_sPanelName = Convert.ToString(selectedRow.Cells[ResourceText.PANEL_GRID_NAME].Value);
                    m_sPanelType = Convert.ToString(selectedRow.Cells[ResourceText.PANEL_GRID_TYPE].Value);
                    m_sCloudId = Convert.ToString(selectedRow.Cells[ResourceText.PANEL_GRID_CLOUD].Value);

                    btnShowUsers.Enabled = true;
                }
                else
                {
                    // With nothing selected the stored fields keep the previous panel's values,
                    // but the disabled button stops a fetch from using them.
                    btnShowUsers.Enabled = false;
                }

                // Clear GRID if already loaded
                if (!m_bCollapsed)
                {
                    // Once expanded, the users grid holds the previous panel's users, so labels
                    // and binding are cleared. The section stays expanded and usersList itself is
                    // not reset.
                    lblUsersCount.Text = ResourceText.USER_COUNT;
                    lblPanelName.Text = ResourceText.MOBILE_USERS_LABEL;
                    gvManageUsersGridView.DataSource = null;
                }
                this.gpManageUsers.Text = string.Empty;
                // The Show button reappears on every selection change, including one to the same
                // panel.
                this.btnShowUsers.Visible = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reloads the panel list from the service. This method does not clear the users grid or
        /// the stored panel fields itself.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                LoadPanelAccountDetails();
            }
            catch (RPSOnlineServiceException rpsEx)
            {
                // An RPSOnlineServiceException reaching here is logged and shown. Other exceptions
                // are only logged.
                logInfo.WriteExceptionLog(rpsEx, ResourceText.LOG_MobileUserMgmt, ResourceText.LOG_RefreshPanelAccountList);
                RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(rpsEx);
                return;
            }
            catch (Exception ex)
            {
                logInfo.WriteExceptionLog(ex, ResourceText.LOG_MobileUserMgmt, ResourceText.LOG_RefreshPanelAccountList);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing the form runs Dispose from the designer part, which disposes the components
            // container.
            this.Close();
        }
    }
}
