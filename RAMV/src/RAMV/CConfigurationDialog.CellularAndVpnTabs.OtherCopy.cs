/*
 * Backs the Cellular and VPN tabs of the configuration dialog and the header-click sorting used by
 * several of its grids. The Cellular tab's text boxes set m_bDirtyCellular through
 * OnCellularTextChange, and UpdateCellularTabData then writes each changed web-service value,
 * encrypted, into the INI file that the CellularSettings singleton points at. The VPN tab mirrors
 * the CVPNSettings singleton into oVPNDataTable, which is shown through a read-only, sorted
 * DataView. Add and Edit go through the EditVPNDetails dialog and update both the table row and
 * the settings objects. UpdateVPNTabData persists them only while m_bDirtyVPN is set. ConfigSort
 * flips a grid's sort direction and keeps the same record selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using RAMV.ConfigurationSettings;
using RAMV.DataBaseManager;
using RAMV.AccountAssistant;
using RAMV.DataStorage;
using RAMV.Encryption;
using RAMV.ExceptionHandler;
using RAMV.UTIL;
using RAMV.RAMVControls;
using RAMV.OnlineHelpManager;
using RAMV.SecurityLibrary;
using RAMV.USBLock;
using RPSCellular;
using DDConfig = RAMV.ConfigurationSettings.DefaultDirectiveKeyWords;
using RDConfig = RAMV.ConfigurationSettings.RAMVDirectiveKeyWords;
using SVConfig = RAMV.ConfigurationSettings.SVDirectiveKeyWords;
using System.Drawing;

namespace RAMV
{
    public partial class CConfigurationDialog : Form
    {
        #region Cellular Tab functions
        /// <summary>
        /// Returns 0 when nothing needed saving or the save path ran, and -1 on any caught
        /// exception. On failure it sets DialogResult to None so a pending OK does not close the
        /// form, and the user can correct the input.
        /// </summary>
        private int UpdateCellularTabData()
        {
            bool bStateChanged = false;
            try
            {
                // The whole save is skipped unless a Cellular text box changed, so opening and
                // closing the tab never touches the INI file.
                if (m_bDirtyCellular)
                {
                    try
                    {
                        // The settings singleton and its CellularDetails are fetched lazily on
                        // first save. After that, objWSStateinfo keeps the instance taken at that
                        // point.
                        if (oCellularSettings == null)
                        {
                            oCellularSettings = CellularSettings.GetInstance();
                            objWSStateinfo = oCellularSettings.CellularDetails;
                        }

                        // The values are written only when the INI file already exists. Otherwise
                        // the user sees a could-not-save message, no exception is raised, and the
                        // method still returns 0.
                        if (File.Exists(objWSStateinfo.INIFilePath))
                        {
                            // Each field is compared with the stored value and written only if it
                            // differs. User name and partner ID are trimmed before the comparison
                            // and the write, but the password is compared and stored exactly as
                            // typed, so surrounding spaces count.
                            if (objWSStateinfo.WSUser != txtWSUserName.Text.Trim())
                            {
                                // The encrypted form of the text box value goes into the INI,
                                // while the comparison above uses the WSUser value held by
                                // objWSStateinfo.
                                objWSStateinfo.WriteSettingsIntoINI(CellularConfig.MAIN_SECTION, CellularConfig.WS_USER_KEY, m_oEncryption.EncryptString(txtWSUserName.Text.Trim()));
                                bStateChanged = true;
                            }
                            if (objWSStateinfo.WSPassword != txtWSPassword.Text)
                            {
                                objWSStateinfo.WriteSettingsIntoINI(CellularConfig.MAIN_SECTION, CellularConfig.WS_PASSWORD_KEY, m_oEncryption.EncryptString(txtWSPassword.Text));
                                bStateChanged = true;
                            }
                            if (objWSStateinfo.WSPartnerID != txtWSPartnerID.Text.Trim())
                            {
                                objWSStateinfo.WriteSettingsIntoINI(CellularConfig.MAIN_SECTION, CellularConfig.WS_PARTNERID_KEY, m_oEncryption.EncryptString(txtWSPartnerID.Text.Trim()));
                                bStateChanged = true;
                            }
                            // A single activity entry is logged no matter how many of the three
                            // fields changed. For example, changing both the user name and the
                            // password writes two INI keys but only one edit event.
                            if (bStateChanged)
                            {
                                CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.eEditElementTaken, LoggedUser, m_oResourceManger.GetResourceString(ResourceSettings.WEB_SERVICE_INFO, ResourceSettings.EDIT_EVENT_TEXT));
                            }
                        }
                        else
                        {
                            CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceSettings.SETTING_COULD_NOT_SAVE, ResourceSettings.WEB_SERVICE_INFO), m_oResourceManger.GetResourceString(ResourceSettings.CONFIGURATION_SETTINGS_TITLE, ResourceSettings.ERROR_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    catch (FormatException)
                    {
                        CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceSettings.STARTINTERVAL_INPUT, ResourceSettings.WARNING_MESSAGE_INVALID_INPUT), m_oResourceManger.GetResourceString(ResourceSettings.CONFIGURATION_SETTINGS_TITLE, ResourceSettings.ERROR_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        DialogResult = DialogResult.None;
                        return -1;
                    }

                    catch (Exception exp)
                    {
                        CMessageBox.Show(exp.Message, m_oResourceManger.GetResourceString(ResourceSettings.CONFIGURATION_SETTINGS_TITLE, ResourceSettings.ERROR_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        DialogResult = DialogResult.None;
                        return -1;
                    }

                }
                return 0;
            }
            catch (RAMVGeneralException oRAMVGeneralEx)
            {
                CErrorLog.GetInstance().ShowMessage(oRAMVGeneralEx);
                DialogResult = DialogResult.None;
                return -1;
            }
        }

        /// <summary>
        /// Loads the localized captions for the Cellular tab and fills its two rich text help boxes
        /// from embedded RTF resources.
        /// </summary>
        private void InitializeScreenCellularTab()
        {
            tbpCellular.Text = m_oResourceManger.GetResourceString(ResourceSettings.CELLULAR_WEBSERVICE_TAB_TEXT, ResourceSettings.CONFIGURATION_SETTINGS_CONTROLS);
            gbWebServiceDetails.Text = m_oResourceManger.GetResourceString(ResourceSettings.WEBSERVICE_DETAILS, ResourceSettings.CONFIGURATION_SETTINGS_CONTROLS);
            lblUserName.Text = m_oResourceManger.GetResourceString(ResourceSettings.CELLULAR_USERNAME, ResourceSettings.LABELTEXT);
            lblPassword.Text = m_oResourceManger.GetResourceString(ResourceSettings.CELLULAR_PASSWORD, ResourceSettings.LABELTEXT);
            lblPartnerID.Text = m_oResourceManger.GetResourceString(ResourceSettings.CELLULAR_PARTNERID, ResourceSettings.LABELTEXT);
            btnTest.Text = m_oResourceManger.GetResourceString(ResourceSettings.TEST_BUTTON, ResourceSettings.LABELTEXT);

            // The font is set before Rtf is assigned, so it acts as the box's default font.
            // Formatting carried inside the RTF resource can still override it.
            rtfCellularHelpContent.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9, FontStyle.Regular);
            rtfCellularHelpContent.Rtf = Res.Resources.CellularHelpContent;

            rtfCellularHelpContent2.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9, FontStyle.Regular);
            rtfCellularHelpContent2.Rtf = Res.Resources.CellularHelpContent2;


        }

        private void OnUseProxyCredentialsStateChange(bool flag)
        {
        }

        #endregion

        #region VPN Tab functions

        /// <summary>
        /// Order matters here. The table's name must exist before CreateVPNTableView adds columns,
        /// and FillVPNData is what assigns oVPNSettings, so the LoggedUser hand-off has to come
        /// after it.
        /// </summary>
        private void InitializeVPNTab()
        {
            // The table name is the same key used as the DataGridTableStyle MappingName, which is
            // how the grid applies the custom column styles to this table.
            oVPNDataTable = new DataTable(ResourceSettings.VPN);
            CreateVPNTableView();
            FillVPNData();
            if (oVPNSettings != null)
            {
                oVPNSettings.LoggedUser = LoggedUser;
            }
        }
        /// <summary>
        /// Builds both halves of the VPN grid: the column styles (layout and headers) and the
        /// matching DataTable columns. Each style's MappingName equals a DataColumn's ColumnName.
        /// The six columns are added in the same order in both lists, so a grid column index and a
        /// table column index point at the same field, which ConfigSort relies on.
        /// </summary>
        private void CreateVPNTableView()
        {
            DataGridTableStyle myDataGridTableStyle = new DataGridTableStyle();
            myDataGridTableStyle.MappingName = ResourceSettings.VPN;

            RAMVDataGridActiveCellColumn idColStyle = new RAMVDataGridActiveCellColumn();
            idColStyle.HeaderText = m_oResourceManger.GetResourceString(ResourceSettings.COL_HEADER_ID, ResourceSettings.LABELTEXT);
            idColStyle.MappingName = ResourceSettings.VPN_ID;
            // Width 0 hides the ID column while keeping its value in each row for lookups, deletes
            // and reselection after sorting.
            idColStyle.Width = 0;
            myDataGridTableStyle.GridColumnStyles.Add(idColStyle);

            RAMVDataGridActiveCellColumn VPNConnectionNameColStyle = new RAMVDataGridActiveCellColumn();
            VPNConnectionNameColStyle.HeaderText = m_oResourceManger.GetResourceString(ResourceSettings.VPN_CONNECTION_NAME, ResourceSettings.LABELTEXT);
            VPNConnectionNameColStyle.MappingName = ResourceSettings.VPN_CONNECTION_NAME;
            VPNConnectionNameColStyle.Width = 100;
            myDataGridTableStyle.GridColumnStyles.Add(VPNConnectionNameColStyle);

            RAMVDataGridActiveCellColumn VPNServerNameColStyle = new RAMVDataGridActiveCellColumn();
            VPNServerNameColStyle.HeaderText = m_oResourceManger.GetResourceString(ResourceSettings.VPN_NAME, ResourceSettings.LABELTEXT);
            VPNServerNameColStyle.MappingName = ResourceSettings.VPN_NAME;
            VPNServerNameColStyle.Width = 100;
            myDataGridTableStyle.GridColumnStyles.Add(VPNServerNameColStyle);


            RAMVDataGridActiveCellColumn VPNUserNameColStyle = new RAMVDataGridActiveCellColumn();
            VPNUserNameColStyle.HeaderText = m_oResourceManger.GetResourceString(ResourceSettings.VPN_USERNAME, ResourceSettings.LABELTEXT);
            VPNUserNameColStyle.MappingName = ResourceSettings.VPN_USERNAME;
            VPNUserNameColStyle.Width = 100;
            myDataGridTableStyle.GridColumnStyles.Add(VPNUserNameColStyle);

            // The visible password column holds only a string of asterisks. The real value lives
            // in the hidden ACTUAL_PASSWORD column that follows.
            DataGridTextBoxColumn passwordColStyle = new DataGridTextBoxColumn();
            passwordColStyle.HeaderText = m_oResourceManger.GetResourceString(ResourceSettings.PASSWORD_COL_HEADER_TEXT, ResourceSettings.LABELTEXT);
            passwordColStyle.MappingName = ResourceSettings.PASSWORD;
            passwordColStyle.Width = 130;
            myDataGridTableStyle.GridColumnStyles.Add(passwordColStyle);


            DataGridTextBoxColumn actualpasswordColStyle = new DataGridTextBoxColumn();
            actualpasswordColStyle.HeaderText = m_oResourceManger.GetResourceString(ResourceSettings.PASSWORD_COL_HEADER_TEXT, ResourceSettings.LABELTEXT);
            actualpasswordColStyle.MappingName = ResourceSettings.ACTUAL_PASSWORD;
            // Hidden like the ID column, because it carries the clear password passed to the edit
            // dialog.
            actualpasswordColStyle.Width = 0;
            myDataGridTableStyle.GridColumnStyles.Add(actualpasswordColStyle);

            myDataGridTableStyle.RowHeadersVisible = false;
            myDataGridTableStyle.AllowSorting = false;


            // Any earlier style is cleared first so repeated initialisation does not leave two
            // styles with the same MappingName.
            dgVPNDetails.TableStyles.Clear();
            dgVPNDetails.TableStyles.Add(myDataGridTableStyle);

            DataColumn idColumn = new DataColumn();
            idColumn.DataType = Type.GetType(ResourceSettings.DATA_TYPE_STRING);
            idColumn.ColumnName = ResourceSettings.VPN_ID;
            idColumn.AutoIncrement = false;
            // Only the ID column is read-only, since it identifies the record in CVPNSettings. The
            // other columns are written by the Add and Edit handlers.
            idColumn.ReadOnly = true;
            idColumn.Unique = false;

            DataColumn VPNConnectionNameColumn = new DataColumn();
            VPNConnectionNameColumn.DataType = Type.GetType(ResourceSettings.DATA_TYPE_STRING);
            VPNConnectionNameColumn.ColumnName = ResourceSettings.VPN_CONNECTION_NAME;
            VPNConnectionNameColumn.AutoIncrement = false;
            VPNConnectionNameColumn.ReadOnly = false;
            VPNConnectionNameColumn.Unique = false;

            DataColumn VPNServerNameColumn = new DataColumn();
            VPNServerNameColumn.DataType = Type.GetType(ResourceSettings.DATA_TYPE_STRING);
            VPNServerNameColumn.ColumnName = ResourceSettings.VPN_NAME;
            VPNServerNameColumn.AutoIncrement = false;
            VPNServerNameColumn.ReadOnly = false;
            VPNServerNameColumn.Unique = false;

            DataColumn VPNUserNameColumn = new DataColumn();
            VPNUserNameColumn.DataType = Type.GetType(ResourceSettings.DATA_TYPE_STRING);
            VPNUserNameColumn.ColumnName = ResourceSettings.VPN_USERNAME;
            VPNUserNameColumn.AutoIncrement = false;
            VPNUserNameColumn.ReadOnly = false;
            VPNUserNameColumn.Unique = false;

            DataColumn passwordColumn = new DataColumn();
            passwordColumn.DataType = Type.GetType(ResourceSettings.DATA_TYPE_STRING);
            passwordColumn.ColumnName = ResourceSettings.PASSWORD;
            passwordColumn.AutoIncrement = false;
            passwordColumn.ReadOnly = false;
            passwordColumn.Unique = false;


            DataColumn actualpasswordColumn = new DataColumn();
            actualpasswordColumn.DataType = Type.GetType(ResourceSettings.DATA_TYPE_STRING);
            actualpasswordColumn.ColumnName = ResourceSettings.ACTUAL_PASSWORD;
            actualpasswordColumn.AutoIncrement = false;
            actualpasswordColumn.ReadOnly = false;
            actualpasswordColumn.Unique = false;

            oVPNDataTable.Columns.Add(idColumn);
            oVPNDataTable.Columns.Add(VPNConnectionNameColumn);
            oVPNDataTable.Columns.Add(VPNServerNameColumn);
            oVPNDataTable.Columns.Add(VPNUserNameColumn);
            oVPNDataTable.Columns.Add(passwordColumn);
            oVPNDataTable.Columns.Add(actualpasswordColumn);
        }

        /// <summary>
        /// Copies every CVPNData item from the CVPNSettings singleton into oVPNDataTable, then
        /// binds the grid to a sorted, non-editable view of it.
        /// </summary>
        private void FillVPNData()
        {
            oVPNSettings = CVPNSettings.GetInstance();
            for (short i = 0; i < oVPNSettings.Count; i++)
            {
                CVPNData oVPNData = (CVPNData)oVPNSettings.Items(i);
                DataRow newRow = oVPNDataTable.NewRow();
                newRow[ResourceSettings.VPN_ID] = oVPNData.VPNID;
                newRow[ResourceSettings.VPN_CONNECTION_NAME] = oVPNData.VPNConnectionName;
                newRow[ResourceSettings.VPN_NAME] = oVPNData.VPNServerName;
                newRow[ResourceSettings.VPN_USERNAME] = oVPNData.VPNUserName;
                // The mask has the same length as the password, so "abc" is shown as "***".
                newRow[ResourceSettings.PASSWORD] = new string('*', Convert.ToString(oVPNData.VPNPassword).Length);
                newRow[ResourceSettings.ACTUAL_PASSWORD] = oVPNData.VPNPassword;
                oVPNDataTable.Rows.Add(newRow);
            }
            // The view blocks adding, editing and deleting directly in the grid, so every change
            // goes through the Add, Edit and Delete buttons and their dialog.
            DataView oView = new DataView(oVPNDataTable);
            oView.AllowNew = false;
            oView.AllowEdit = false;
            oView.AllowDelete = false;
            // The initial sort is the connection name with no direction keyword. ConfigSort
            // therefore sees the column name as the last token, and the first header click sorts
            // ascending.
            oView.Sort = ResourceSettings.VPN_CONNECTION_NAME;
            dgVPNDetails.SetDataBinding(oView, ResourceSettings.EMPTY_STRING);
            dgVPNDetails.SetLastColumnMaxSize(true);
            SelectFirstRow(dgVPNDetails);
            // Unlike BindVPNData, this only disables Edit and Delete for an empty table and leaves
            // them in their designer state otherwise.
            if (oVPNDataTable.Rows.Count == 0)
            {
                btnEdit.Enabled = false;
                btnDelete.Enabled = false;
            }
        }

        /// <summary>
        /// Double-clicking opens the edit dialog only when a data row was hit, not a header or
        /// empty area, by reusing the Edit button's click handler.
        /// </summary>
        private void dgVPNDetails_DoubleClick(object sender, EventArgs e)
        {
            if (dgVPNDetails.RowClicked)
            {
                btnEdit.PerformClick();
            }
        }
        /// <summary>
        /// Opens EditVPNDetails for a new entry, handing it the shared oVPNSettings. On OK it
        /// appends a row built from the dialog's VPNData.
        /// </summary>
        private void OnAddClick(object sender, EventArgs e)
        {
            try
            {
                ofrmEditVPNDetails = new EditVPNDetails();
                ofrmEditVPNDetails.VPNSettings = oVPNSettings;
                ofrmEditVPNDetails.VPNType = AddressType.VPN.ToString();
                if (ofrmEditVPNDetails.DisplayDialog().Equals(DialogResult.OK))
                {
                    DataRow newRow = oVPNDataTable.NewRow();
                    // Marks the VPN tab dirty and enables Apply, so UpdateVPNTabData will call
                    // oVPNSettings.UpdateData on the next apply.
                    m_bDirtyVPN = true;
                    btnApply.Enabled = true;
                    newRow[ResourceSettings.VPN_ID] = ofrmEditVPNDetails.VPNData.VPNID;
                    newRow[ResourceSettings.VPN_CONNECTION_NAME] = ofrmEditVPNDetails.VPNData.VPNConnectionName;
                    newRow[ResourceSettings.VPN_NAME] = ofrmEditVPNDetails.VPNData.VPNServerName;
                    newRow[ResourceSettings.VPN_USERNAME] = ofrmEditVPNDetails.VPNData.VPNUserName;
                    newRow[ResourceSettings.PASSWORD] = new string('*', Convert.ToString(ofrmEditVPNDetails.VPNData.VPNPassword).Length);
                    newRow[ResourceSettings.ACTUAL_PASSWORD] = ofrmEditVPNDetails.VPNData.VPNPassword;
                    oVPNDataTable.Rows.Add(newRow);
                    // Rebinding builds a new view, which re-sorts the table with the new row
                    // included and enables Edit and Delete now that the table is not empty.
                    BindVPNData();
                }
            }
            catch (Exception vpn)
            {
                CMessageBox.Show(vpn.Message, m_oResourceManger.GetResourceString(ResourceSettings.CONFIGURATION_SETTINGS_TITLE, ResourceSettings.CAPTION_TEXT), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Persists VPN changes through oVPNSettings.UpdateData only when an add or edit set
        /// m_bDirtyVPN. Errors are shown in a message box and not passed on to the caller.
        /// </summary>
        private void UpdateVPNTabData()
        {
            try
            {
                if (oVPNSettings != null && m_bDirtyVPN)
                {
                    // The flag is reset before UpdateData runs, so it stays false even when the
                    // save then throws.
                    m_bDirtyVPN = false;
                    oVPNSettings.UpdateData();
                }
            }
            catch (FileNotFoundException)
            {
                // A missing target file gets a specific could-not-save message, while other
                // failures show the exception text.
                CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceSettings.SETTING_COULD_NOT_SAVE_TO_FILE, ResourceSettings.CELLULAR_VPN_SETTINGS), m_oResourceManger.GetResourceString(ResourceSettings.CONFIGURATION_SETTINGS_TITLE, ResourceSettings.ERROR_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exp)
            {
                CMessageBox.Show(exp.Message, m_oResourceManger.GetResourceString(ResourceSettings.CONFIGURATION_SETTINGS_TITLE, ResourceSettings.ERROR_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// After a Yes confirmation, removes the grid's current record from CVPNSettings by its ID
        /// and then from oVPNDataTable, and rebinds the grid.
        /// </summary>
        private void OnVPNDeleteClick(object sender, EventArgs e)
        {
            try
            {

                m_oVPNService=new VPNService();
                DialogResult oUserResponce = DialogResult.OK;
                oUserResponce = MessageBox.Show(m_oResourceManger.GetResourceString(ResourceSettings.DELETE_VPN_CONNECTION, ResourceSettings.CONFIRM_TEXT) + ResourceSettings.SPACE_DASH_SPACE, m_oResourceManger.GetResourceString(ResourceSettings.DELETE_DIALOG_CAPTION_TEXT, ResourceSettings.LABELTEXT), MessageBoxButtons.YesNo);
                if (oUserResponce == DialogResult.Yes)
                {
                    // The current row is read through the grid's BindingContext, which follows the
                    // sorted view. The selected on-screen row therefore maps to the right DataRow
                    // whatever the sort order.
                    DataRow oSelectedRow = (((DataRowView)dgVPNDetails.BindingContext[dgVPNDetails.DataSource, dgVPNDetails.DataMember].Current).Row);
                    oVPNSettings.DeleteVPNData(Convert.ToString(oSelectedRow[ResourceSettings.VPN_ID]));
                    oVPNDataTable.Rows.Remove(oSelectedRow);
                    // Rebinding after the removal disables Edit and Delete when the last row has
                    // gone.
                    BindVPNData();
                }
            }
            catch (Exception exp)
            {
                CMessageBox.Show(exp.Message, m_oResourceManger.GetResourceString(ResourceSettings.CONFIGURATION_SETTINGS_TITLE, ResourceSettings.CAPTION_TEXT), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void BindVPNData()
        {
            DataView oView = new DataView(oVPNDataTable);
            oView.AllowNew = false;
            oView.AllowEdit = false;
            oView.AllowDelete = false;
            oView.Sort = ResourceSettings.VPN_CONNECTION_NAME;
            dgVPNDetails.SetDataBinding(oView, ResourceSettings.EMPTY_STRING);
            dgVPNDetails.SetLastColumnMaxSize(true);
            SelectFirstRow(dgVPNDetails);
            if (oVPNDataTable.Rows.Count == 0)
            {
                btnEdit.Enabled = false;
                btnDelete.Enabled = false;
            }
            else
            {
                btnEdit.Enabled = true;
                btnDelete.Enabled = true;
            }
        }
        /// <summary>
        /// Loads the selected row, including the hidden clear password, into EditVPNDetails. When
        /// the dialog returns OK, the results are copied back into both the CVPNData object and the
        /// grid row.
        /// </summary>
        private void OnEditClick(object sender, EventArgs e)
        {
            try
            {
                ofrmEditVPNDetails = new EditVPNDetails();
                ofrmEditVPNDetails.VPNType = AddressType.CELLULAR.ToString();
                ofrmEditVPNDetails.VPNSettings = oVPNSettings;
                DataRow oSelectedRow = (((DataRowView)dgVPNDetails.BindingContext[dgVPNDetails.DataSource, dgVPNDetails.DataMember].Current).Row);
                ofrmEditVPNDetails.VPNID = Convert.ToString(oSelectedRow[ResourceSettings.VPN_ID]);
                ofrmEditVPNDetails.VPNConnectionName = Convert.ToString(oSelectedRow[ResourceSettings.VPN_CONNECTION_NAME]);
                ofrmEditVPNDetails.VPNName = Convert.ToString(oSelectedRow[ResourceSettings.VPN_NAME]);
                ofrmEditVPNDetails.VPNUserName = Convert.ToString(oSelectedRow[ResourceSettings.VPN_USERNAME]);
                ofrmEditVPNDetails.VPNPassword = Convert.ToString(oSelectedRow[ResourceSettings.ACTUAL_PASSWORD]);
                if (ofrmEditVPNDetails.DisplayDialog() == DialogResult.OK)
                {
                    // The CVPNData object is updated and flagged only if at least one of the four
                    // editable fields differs from the row. Pressing OK with no changes leaves
                    // m_bDirtyVPN and Apply as they were.
                    if (ofrmEditVPNDetails.VPNConnectionName != (string)oSelectedRow[ResourceSettings.VPN_CONNECTION_NAME] || ofrmEditVPNDetails.VPNName != (string)oSelectedRow[ResourceSettings.VPN_NAME] || ofrmEditVPNDetails.VPNUserName != (string)oSelectedRow[ResourceSettings.VPN_USERNAME] || ofrmEditVPNDetails.VPNPassword != (string)oSelectedRow[ResourceSettings.ACTUAL_PASSWORD])
                    {

                        m_bDirtyVPN = true;
                        btnApply.Enabled = true;
                        //Get VPN object
                        CVPNData oCurVPNObj = (CVPNData)oVPNSettings.GetVPNData(ofrmEditVPNDetails.VPNID);
                        // GetVPNData is looked up by the ID the dialog was given. If no object is
                        // found, only the grid row below is updated.
                        if (oCurVPNObj!=null)
                        {
                            oCurVPNObj.VPNConnectionName = ofrmEditVPNDetails.VPNConnectionName;
                            oCurVPNObj.VPNServerName = ofrmEditVPNDetails.VPNName;
                            oCurVPNObj.VPNUserName = ofrmEditVPNDetails.VPNUserName;
                            oCurVPNObj.VPNPassword = ofrmEditVPNDetails.VPNPassword;
                            // Dirty marks this record, separately from the tab-level m_bDirtyVPN
                            // flag.
                            oCurVPNObj.Dirty = true;
                           
                        }
                    }
                    // The row is written back even when nothing changed, so the grid always shows
                    // the values the dialog returned.
                    oSelectedRow[ResourceSettings.VPN_CONNECTION_NAME] = ofrmEditVPNDetails.VPNConnectionName;
                    oSelectedRow[ResourceSettings.VPN_NAME] = ofrmEditVPNDetails.VPNName;
                    oSelectedRow[ResourceSettings.VPN_USERNAME] = ofrmEditVPNDetails.VPNUserName;
                    oSelectedRow[ResourceSettings.ACTUAL_PASSWORD] = ofrmEditVPNDetails.VPNPassword;
                    // The mask is rebuilt from the newly stored clear password, so a password
                    // changed from 3 to 5 characters displays as "*****".
                    oSelectedRow[ResourceSettings.PASSWORD] = new string('*', Convert.ToString(oSelectedRow[ResourceSettings.ACTUAL_PASSWORD]).Length);
                }
            }
            catch (Exception editVPN)
            {
                CMessageBox.Show(editVPN.Message, m_oResourceManger.GetResourceString(ResourceSettings.CONFIGURATION_SETTINGS_TITLE, ResourceSettings.CAPTION_TEXT), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Loads the localized captions for the VPN tab and its buttons, and fills the two help
        /// boxes from embedded RTF resources.
        /// </summary>
        private void InitializeScreenVPNTab()
        {
            tbpVPN.Text = m_oResourceManger.GetResourceString(ResourceSettings.CELLULAR_VPN_TAB_TEXT, ResourceSettings.CONFIGURATION_SETTINGS_CONTROLS);
            btnAdd.Text = m_oResourceManger.GetResourceString(ResourceSettings.ADD_BUTTON_TEXT, ResourceSettings.CONFIGURATION_SETTINGS_CONTROLS);
            btnEdit.Text = m_oResourceManger.GetResourceString(ResourceSettings.EDIT_BUTTON_TEXT, ResourceSettings.CONFIGURATION_SETTINGS_CONTROLS);
            btnDelete.Text = m_oResourceManger.GetResourceString(ResourceSettings.DELETE_BUTTON_TEXT, ResourceSettings.CONFIGURATION_SETTINGS_CONTROLS);
            rtfVPNConnectionNameHelpContent.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9, FontStyle.Regular);
            rtfVPNConnectionNameHelpContent.Rtf = Res.Resources.VPNConnectionNameHelpContent;
            
            rtfVPNNameHelpContent.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9, FontStyle.Regular);
            rtfVPNNameHelpContent.Rtf = Res.Resources.VPNNameHelpContent;
           
        }

        #endregion

        #region Misc
        /// <summary>
        /// Sets the visibility of the expert-mode check boxes. chkShowColors always follows the
        /// flag. chkConf follows the flag only when m_bEasySeriesInstalled is set. chkExpertMode
        /// follows the flag when either install flag is set, and is hidden otherwise.
        /// </summary>
        private void DisableExpertModeSettings(bool flag)
        {
            chkShowColors.Visible = flag;
            if (m_bEasySeriesInstalled)
            {
                chkConf.Visible = flag;
                chkExpertMode.Visible = flag;
            }
            else if (m_b7200FRAInstalled)
            {
                chkExpertMode.Visible = flag;
                chkConf.Visible = false;
            }
            else
            {
                chkConf.Visible = false;
                chkExpertMode.Visible = false;
            }
        }

        #endregion
        /// <summary>
        /// Shared text-change handler for the Cellular fields. It sets the dirty flag that
        /// UpdateCellularTabData checks and enables Apply.
        /// </summary>
        private void OnCellularTextChange(object sender, EventArgs e)
        {
            m_bDirtyCellular = true;
            btnApply.Enabled = true;
        }

        /// <summary>
        /// A mouse-down on a column header toggles the sort of the grid's bound DataView through
        /// ConfigSort. Clicks on cells are ignored here. The same pattern is repeated for each grid
        /// below.
        /// </summary>
        private void dgDatalock_MouseDown(object sender, MouseEventArgs e)
        {
            DataGrid.HitTestInfo hit = dgDatalock.HitTest(e.X, e.Y);
            if (hit.Type == DataGrid.HitTestType.ColumnHeader)
            {
                // The cast assumes the grid is bound directly to a DataView, as the VPN grid is in
                // BindVPNData.
                DataView oView = (DataView)dgDatalock.DataSource;
                ConfigSort(oView, hit.Column, oView.Sort, dgDatalock);
            }
        }

        private void dgEncryption_MouseDown(object sender, MouseEventArgs e)
        {
            DataGrid.HitTestInfo hit = dgEncryption.HitTest(e.X, e.Y);
            if (hit.Type == DataGrid.HitTestType.ColumnHeader)
            {
                DataView oView = (DataView)dgEncryption.DataSource;
                ConfigSort(oView, hit.Column, oView.Sort, dgEncryption);
            }
        }

        private void dgSecurity_MouseDown(object sender, MouseEventArgs e)
        {
            DataGrid.HitTestInfo hit = dgSecurity.HitTest(e.X, e.Y);
            if (hit.Type == DataGrid.HitTestType.ColumnHeader)
            {
                DataView oView = (DataView)dgSecurity.DataSource;
                ConfigSort(oView, hit.Column, oView.Sort, dgSecurity);
            }
        }

        private void dgVPNDetails_MouseDown(object sender, MouseEventArgs e)
        {
            DataGrid.HitTestInfo hit = dgVPNDetails.HitTest(e.X, e.Y);
            if (hit.Type == DataGrid.HitTestType.ColumnHeader)
            {
                DataView oView = (DataView)dgVPNDetails.DataSource;
                ConfigSort(oView, hit.Column, oView.Sort, dgVPNDetails);
            }
        }

        private void dgFirmwareFiles_MouseDown(object sender, MouseEventArgs e)
        {
            DataGrid.HitTestInfo hit = dgFirmwareFiles.HitTest(e.X, e.Y);
            if (hit.Type == DataGrid.HitTestType.ColumnHeader)
            {
                DataView oView = (DataView)dgFirmwareFiles.DataSource;
                ConfigSort(oView, hit.Column, oView.Sort, dgFirmwareFiles);
            }
        }

        private void dgModem_MouseDown(object sender, MouseEventArgs e)
        {
            DataGrid.HitTestInfo hit = dgModem.HitTest(e.X, e.Y);
            if (hit.Type == DataGrid.HitTestType.ColumnHeader)
            {
                DataView oView = (DataView)dgModem.DataSource;
                ConfigSort(oView, hit.Column, oView.Sort, dgModem);
            }
        }

        /// <summary>
        /// Toggles the sort direction on the clicked column and reselects the record that was
        /// current before the sort. The record is identified by the value in its first table
        /// column, which is the ID for the VPN table.
        /// </summary>
        private void ConfigSort(DataView oDataView, int iSelectedColumn, string OldSelectedSort, DataGrid oDataGrid)
        {
            try
            {
                string ID = ResourceSettings.EMPTY_STRING;
                string TempSort;
                DataTable oDataTable = oDataView.Table;

                // Nothing happens when the grid has no current row, so an empty grid keeps its
                // existing sort.
                if (oDataGrid.CurrentRowIndex != -1)
                {
                    ID = ((DataRowView)oDataGrid.BindingContext[oDataView, oDataGrid.DataMember].Current).Row[0].ToString();

                    // Only the last space-separated token of the old sort string is checked. If it
                    // is the ascending keyword the new sort is descending, and anything else,
                    // including a bare column name, gives ascending.
                    if (OldSelectedSort.Split(' ').Last() == ResourceSettings.ASCENDING)
                    {
                        TempSort = ResourceSettings.DESCEDNING;
                    }
                    else
                    {
                        TempSort = ResourceSettings.ASCENDING;
                    }

                    // The grid column index is used directly as a DataTable column index, which
                    // holds only while the grid's column styles are in the same order as the
                    // table's columns.
                    oDataView.Sort = oDataTable.Columns[iSelectedColumn] + " " + TempSort;

                    int i = 0;
                    if (oDataGrid.CurrentRowIndex != -1)
                    {
                        oDataGrid.UnSelect(oDataGrid.CurrentRowIndex);
                    }
                    // The view is scanned in its new order for the saved ID. The first match is
                    // selected and made current, so the same record stays highlighted at its new
                    // position.
                    for (i = 0; i < oDataTable.Rows.Count; i++)
                    {
                        if (oDataView[i].Row[0].ToString() == ID)
                        {
                            oDataGrid.Select(i);
                            oDataGrid.CurrentRowIndex = i;
                            break;
                        }
                    }
                }

            }
            catch (Exception exp)
            {
                // Any failure during sorting or reselection is reported through the error log
                // instead of reaching the mouse handler.
                CErrorLog.GetInstance().ShowMessage(exp);
            }
        }
    }
}
