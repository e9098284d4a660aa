/*
 * Builds and fills the data behind several tabs of the configuration dialog: read-only grids for
 * modem init and reset strings, datalocks, security levels and encryption values, plus text fields
 * for dealer information, proxy settings and web-service credentials. The Create...TableView
 * methods define a DataTable's columns and, where shown, the grid's column styles; the Fill
 * methods then copy settings from objects obtained through GetInstance, or from the database
 * manager, into those tables and controls, and wrap each table in a non-editable DataView before
 * binding it. The edit button handlers open a child dialog on the grid's current row, write the
 * result straight into that DataRow, and set the tab's dirty flag and enable Apply. Stored secrets
 * and values go through DecryptString, and the raw stored text is used whenever that call, or
 * parsing its result, throws.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
//Cellular Services
using RAMV.cellularServices;
//Digital Consultant Services
using RAMV.dealerServices;
using NET_RpsTLB;
using RAMV.ConfigurationSettings;
using RAMV.DataStorage;
using RAMV.ExceptionHandler;
using RAMV.GlobalSettings;
using RAMV.DataBaseManager;
using RAMV.cbsServices;
using RAMV.RAMVControls;
using RAMV.Validator;
using RalsaRa;
using Ixdalin.PanelConfig.Interfaces;
using Microsoft.Win32;

namespace RAMV
{
    public partial class CConfigurationDialog : Form
    {
        #region Control Methods
        /// <summary>
        /// Defines how the encryption grid shows its rows and which columns oEncryptionDataTable
        /// holds; FillEncryptionData relies on these column names when it fills the table and binds
        /// it to dgEncryption.
        /// </summary>
        private void CreateEncryptionTableView()
        {
            DataColumn column;

            DataGridTableStyle GridTableStyle = new DataGridTableStyle();
            // A DataGrid uses a table style only when its MappingName matches the name of the
            // bound list, so this constant decides whether the three column styles below take
            // effect.
            GridTableStyle.MappingName = CStringResources.HISTORY_TABLE;

            RAMVDataGridActiveCellColumn TextColumn = new RAMVDataGridActiveCellColumn();
            TextColumn.HeaderText = m_oResourceManger.GetResourceString(CStringResources.COMMON_ID_RESOURCE, CStringResources.COMMON_ID_STR);
            TextColumn.MappingName = CStringResources.COMMON_ID_STR;
            GridTableStyle.GridColumnStyles.Add(TextColumn);


            RAMVDataGridActiveCellColumn DateColumn = new RAMVDataGridActiveCellColumn();
            DateColumn.HeaderText = m_oResourceManger.GetResourceString(CStringResources.COMMON_NAME_RESOURCE, CStringResources.COMMON_NAME_STR);
            DateColumn.MappingName = CStringResources.COMMON_NAME_STR;
            GridTableStyle.GridColumnStyles.Add(DateColumn);

            RAMVDataGridActiveCellColumn ActionColumn = new RAMVDataGridActiveCellColumn();
            ActionColumn.HeaderText = m_oResourceManger.GetResourceString(CStringResources.CONFIG_VALUE_RESOURCE, CStringResources.ENCRYPTION_VALUE_STR);
            ActionColumn.MappingName = CStringResources.ENCRYPTION_VALUE_STR;
            GridTableStyle.GridColumnStyles.Add(ActionColumn);


            GridTableStyle.RowHeadersVisible = false;
            GridTableStyle.AllowSorting = false;

            // Clearing first means a repeated call replaces the grid's style instead of adding a
            // second one with the same mapping name.
            dgEncryption.TableStyles.Clear();
            dgEncryption.TableStyles.Add(GridTableStyle);

            // The column types come from type-name strings held in CStringResources; the ID column
            // is read-only and no column is unique, so duplicate IDs are not rejected by the
            // table.
            column = new DataColumn();
            column.DataType = System.Type.GetType(CStringResources.INT_TYPE);
            column.ColumnName = CStringResources.COMMON_ID_STR;
            column.AutoIncrement = false;
            column.ReadOnly = true;
            column.Unique = false;

            DataColumn column2 = new DataColumn();
            column2.DataType = System.Type.GetType(CStringResources.STRING_TYPE);
            column2.ColumnName = CStringResources.COMMON_NAME_STR;
            column2.AutoIncrement = false;
            column2.ReadOnly = false;
            column2.Unique = false;

            DataColumn column3 = new DataColumn();
            column3.DataType = System.Type.GetType(CStringResources.STRING_TYPE);
            column3.ColumnName = CStringResources.ENCRYPTION_VALUE_STR;
            column3.AutoIncrement = false;
            column3.ReadOnly = false;
            column3.Unique = false;

            DataColumn column4 = new DataColumn();
            column4.DataType = System.Type.GetType(CStringResources.INT_TYPE);
            column4.ColumnName = CStringResources.ENCRYPTION_TYPE_STR;
            column4.AutoIncrement = false;
            column4.ReadOnly = false;
            column4.Unique = false;

            // The table gets four columns but the grid styles above show only three; the
            // encryption type column is held in the data but has no grid column. Call this once
            // per table instance, because adding a second column with the same name throws
            // DuplicateNameException.
            oEncryptionDataTable.Columns.Add(column);
            oEncryptionDataTable.Columns.Add(column2);
            oEncryptionDataTable.Columns.Add(column3);
            oEncryptionDataTable.Columns.Add(column4);

        }

        /// <summary>
        /// Opens the modem selection dialog for the modem grid's current row and writes the chosen
        /// init and reset strings back into the bound table, either for that row only or for every
        /// panel type.
        /// </summary>
        private void btnSelectModem_Click(object sender, EventArgs e)
        {
            oModemSettings = CModemSettings.GetInstance();
            CSelectModemDialog secondDialog = new CSelectModemDialog();
            // The current row comes from the grid's binding context, so it is whichever row is
            // highlighted in dgModem; the cast assumes the data source is the DataView that
            // FillModemData binds.
            DataRow selectedModem = ((DataRowView)dgModem.BindingContext[dgModem.DataSource, dgModem.DataMember].Current).Row;
            // FillModemData stores the panel type ID as a string, which is why it is cast to
            // string and then parsed back into a short here.
            secondDialog.PanelTypeID = short.Parse((string)selectedModem[CStringResources.TABLE_ID_STR]);
            secondDialog.PanelName = selectedModem[CStringResources.PANEL_TYPE_NAME_STR].ToString();
            if (secondDialog.DisplayDialog() == DialogResult.OK)
            {
                // With ApplyToAll the dirty flag and Apply are set before anything is compared, so
                // they end up set even when no row's strings actually change.
                if (secondDialog.ApplyToAll == true)
                {
                    m_bDirtyModem = true;
                    btnApply.Enabled = true;

                    if (dgModem.DataSource != null && ((DataView)dgModem.DataSource).Table != null)
                    {
                        // Walks the underlying table rather than the view, so every panel type row
                        // is visited regardless of the view's sort or filter.
                        foreach (DataRow selectedRow in ((DataView)dgModem.DataSource).Table.Rows)
                        {

                            // Looks up the records for this row's panel type ID; each row triggers
                            // its own database query.
                            DataTable moduleTypes = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelType, ConditionType.Key, selectedRow[CStringResources.TABLE_ID_STR]);

                            if (moduleTypes.Rows.Count > 0)
                            {
                                foreach (DataRow r in moduleTypes.Rows)
                                {
                                    // Names are compared without regard to case, and only the
                                    // first matching record is copied; a row whose panel type has
                                    // no record with the selected modem name keeps its old
                                    // strings.
                                    if (String.Compare(secondDialog.ModemName, r[CStringResources.COMMON_NAME_STR].ToString(), true) == 0)
                                    {
                                        selectedRow[CStringResources.INIT_STRING_STR] = r[CStringResources.INIT_STRING_STR].ToString();
                                        selectedRow[CStringResources.RESET_STRING_STR] = r[CStringResources.RESET_STRING_STR].ToString();
                                        break;
                                    }
                                }
                            }


                        }
                    }
                }
                else
                {
                    // For a single row, the tab is only marked dirty when the dialog's init or
                    // reset string differs from the row's current value.
                    if ((secondDialog.InitString != (string)selectedModem[CStringResources.INIT_STRING_STR]) || (secondDialog.ResetString != (string)selectedModem[CStringResources.RESET_STRING_STR]))
                    {
                        m_bDirtyModem = true;
                        btnApply.Enabled = true;

                    }
                    // The row is written even when nothing changed; the DataView's AllowEdit =
                    // false does not block this, because it limits edits through DataRowView, not
                    // direct DataRow assignment.
                    selectedModem[CStringResources.INIT_STRING_STR] = secondDialog.InitString;
                    selectedModem[CStringResources.RESET_STRING_STR] = secondDialog.ResetString;
                }
            }

            // Runs for both OK and Cancel, so the child dialog is released whichever way it was
            // closed.
            secondDialog.DestroyDialog();
        }

        /// <summary>
        /// Edits the datalock grid's current row in CEditDatalockDialog and stores the returned
        /// name, type and value back into that row.
        /// </summary>
        private void btnDataLockEdit_Click(object sender, EventArgs e)
        {
            CEditDatalockDialog secondDialog = new CEditDatalockDialog();
            DataRow selectedDatalock = ((DataRowView)dgDatalock.BindingContext[dgDatalock.DataSource, dgDatalock.DataMember].Current).Row;
            secondDialog.DatalockName = (string)selectedDatalock[CStringResources.COMMON_NAME_STR];
            secondDialog.Value = Int32.Parse(selectedDatalock[CStringResources.CONFIG_VALUE_STR].ToString());
            // DatalockType is used in both directions in this file: here it turns the row's stored
            // type text into the dialog's type, and below it turns the dialog's type back into the
            // text the row holds.
            secondDialog.Type = DatalockType((string)selectedDatalock[CStringResources.CONFIG_TYPE_STR]);
            if (secondDialog.DisplayDialog() == DialogResult.OK)
            {
                // Any one of name, type or value differing marks the tab dirty; for example, a
                // stored value of 5 returned as 7 with the same name and type is enough to enable
                // Apply.
                if ((secondDialog.DatalockName != (string)selectedDatalock[CStringResources.COMMON_NAME_STR]) ||
                    (DatalockType((string)selectedDatalock[CStringResources.CONFIG_TYPE_STR]) != secondDialog.Type) ||
                    ((Int32.Parse(selectedDatalock[CStringResources.CONFIG_VALUE_STR].ToString())) != secondDialog.Value))
                {
                    m_bDirtyDatalock = true;
                    btnApply.Enabled = true;
                }
                selectedDatalock[CStringResources.COMMON_NAME_STR] = secondDialog.DatalockName;
                selectedDatalock[CStringResources.CONFIG_TYPE_STR] = DatalockType(secondDialog.Type);
                // The value is written back as the dialog's integer, matching how FillDatalockData
                // stores parsed integers in this column.
                selectedDatalock[CStringResources.CONFIG_VALUE_STR] = secondDialog.Value;
            }

            secondDialog.DestroyDialog();
        }

        /// <summary>
        /// Lets the user change the minimum access level of the security grid's current row; the
        /// name is passed to the dialog for display and is not read back.
        /// </summary>
        private void btnSecurityEdit_Click(object sender, EventArgs e)
        {
            CEditSecurityDialog secondDialog = new CEditSecurityDialog();
            DataRow selectedSecurity = ((DataRowView)dgSecurity.BindingContext[dgSecurity.DataSource, dgSecurity.DataMember].Current).Row;
            secondDialog.MinimumLevel = Int16.Parse(selectedSecurity[CStringResources.USER_GROUP_ID_STR].ToString());
            secondDialog.SecurityName = (string)selectedSecurity[CStringResources.MODULE_KEY_VALUE_STR];
            if (secondDialog.DisplayDialog() == DialogResult.OK)
            {
                // Only a changed minimum level marks the security tab dirty, and the level is
                // written into the row on OK either way.
                if (secondDialog.MinimumLevel != Int16.Parse(selectedSecurity[CStringResources.USER_GROUP_ID_STR].ToString()))
                {
                    m_bDirtySecurity = true;
                    btnApply.Enabled = true;
                }
                selectedSecurity[CStringResources.USER_GROUP_ID_STR] = secondDialog.MinimumLevel;
            }

            secondDialog.DestroyDialog();
        }

        /// <summary>
        /// Defines the security grid's column styles and the columns of oSecurityDataTable that
        /// FillSecurityData fills.
        /// </summary>
        private void CreateSecurityTableView()
        {
            DataColumn column;

            DataGridTableStyle GridTableStyle = new DataGridTableStyle();
            GridTableStyle.MappingName = CStringResources.USER_GROUP_ACCESS_MAPPING_TABLE;

            RAMVDataGridActiveCellColumn NumColumn = new RAMVDataGridActiveCellColumn();
            NumColumn.HeaderText = m_oResourceManger.GetResourceString(CStringResources.TABLE_ID_RESOURCE, CStringResources.COMMON_ID_STR);
            NumColumn.MappingName = CStringResources.COMMON_ID_STR;
            // A width of 0 keeps the ID column in the style but hides it, so the user sees only
            // the function name and access level.
            NumColumn.Width = 0;
            GridTableStyle.GridColumnStyles.Add(NumColumn);

            RAMVDataGridActiveCellColumn TextColumn = new RAMVDataGridActiveCellColumn();
            TextColumn.HeaderText = m_oResourceManger.GetResourceString(CStringResources.FUNCTION_NAME_RESOURCE, CStringResources.FUNCTION_NAME_STR);
            TextColumn.MappingName = CStringResources.MODULE_KEY_VALUE_STR;
            TextColumn.Width = 250;
            GridTableStyle.GridColumnStyles.Add(TextColumn);

            RAMVDataGridActiveCellColumn ActionColumn = new RAMVDataGridActiveCellColumn();
            ActionColumn.HeaderText = m_oResourceManger.GetResourceString(CStringResources.ACCESS_LEVEL_RESOURCE, CStringResources.ACCESS_LEVEL_STR);
            ActionColumn.MappingName = CStringResources.USER_GROUP_ID_STR;
            GridTableStyle.GridColumnStyles.Add(ActionColumn);


            GridTableStyle.RowHeadersVisible = false;
            GridTableStyle.AllowSorting = false;

            dgSecurity.TableStyles.Clear();
            dgSecurity.TableStyles.Add(GridTableStyle);


            // Unlike the encryption table, the ID column here is typed as string, while the access
            // level column is an integer.
            column = new DataColumn();
            column.DataType = System.Type.GetType(CStringResources.STRING_TYPE);
            column.ColumnName = CStringResources.COMMON_ID_STR;
            column.AutoIncrement = false;
            column.ReadOnly = true;
            column.Unique = false;

            DataColumn column2 = new DataColumn();
            column2.DataType = System.Type.GetType(CStringResources.STRING_TYPE);
            column2.ColumnName = CStringResources.MODULE_KEY_VALUE_STR;
            column2.AutoIncrement = false;
            column2.ReadOnly = false;
            column2.Unique = false;

            DataColumn column3 = new DataColumn();
            column3.DataType = System.Type.GetType(CStringResources.INT_TYPE);
            column3.ColumnName = CStringResources.USER_GROUP_ID_STR;
            column3.AutoIncrement = false;
            column3.ReadOnly = false;
            column3.Unique = false;

            oSecurityDataTable.Columns.Add(column);
            oSecurityDataTable.Columns.Add(column2);
            oSecurityDataTable.Columns.Add(column3);
        }

        /// <summary>
        /// Copies each security setting into oSecurityDataTable, one row per key, then binds a
        /// read-only, sorted view to dgSecurity. Each call appends rows to whatever the table
        /// already holds.
        /// </summary>
        private void FillSecurityData()
        {
            CSecuritySettings oSecuritySetting = CSecuritySettings.GetInstance();
            DataRow Row;
            foreach (short keyValue in oSecuritySetting.Keys)
            {
                Row = oSecurityDataTable.NewRow();
                Row[CStringResources.COMMON_ID_STR] = oSecuritySetting.Items(keyValue).SecurityID;
                Row[CStringResources.MODULE_KEY_VALUE_STR] = oSecuritySetting.Items(keyValue).SecurityName;
                // The setting with ID 40 gets its display name from the resource manager instead
                // of the stored SecurityName.
                if (oSecuritySetting.Items(keyValue).SecurityID == 40)
                {
                    try
                    {
                        Row[CStringResources.MODULE_KEY_VALUE_STR] = m_oResourceManger.GetResourceString(CStringResources.OPERATOR_FULL_SCREEN_RESOURCE, CStringResources.OPERATOR_FULL_SCREEN_RESOURCE);
                    }
                    catch (Exception)
                    {
                        // When the resource lookup throws, the resource key itself is shown as the
                        // name rather than leaving the stored name.
                        Row[CStringResources.MODULE_KEY_VALUE_STR] = CStringResources.OPERATOR_FULL_SCREEN_RESOURCE;
                    }
                }
                Row[CStringResources.USER_GROUP_ID_STR] = oSecuritySetting.Items(keyValue).MinimumLevel;

                oSecurityDataTable.Rows.Add(Row);
            }
            // The view forbids adding, editing and deleting through the grid; changes go only
            // through btnSecurityEdit_Click, which writes to the DataRow directly.
            DataView view = new DataView(oSecurityDataTable);
            view.AllowNew = false;
            view.AllowEdit = false;
            view.AllowDelete = false;
            view.Sort = CStringResources.USERGROUP_ACCESS_SORTORDER;
            // The grid is bound with a blank data member so it shows the view itself; the first
            // row is then selected so the edit button has a current row to work on.
            dgSecurity.SetDataBinding(view, CStringResources.BLANK_STR); dgSecurity.SetLastColumnMaxSize(true); SelectFirstRow(dgSecurity);
        }

        /// <summary>
        /// Defines the eight columns of oDealerInfoTable; only the customer ID column is an
        /// integer, the others are strings, and the ID column is read-only.
        /// </summary>
        private void CreateDealerInfoTableView()
        {
            DataColumn column = new DataColumn();
            column.DataType = System.Type.GetType(CStringResources.STRING_TYPE);
            column.ColumnName = CStringResources.COMMON_ID_STR;
            column.AutoIncrement = false;
            column.ReadOnly = true;
            column.Unique = false;

            DataColumn column2 = new DataColumn();
            column2.DataType = System.Type.GetType(CStringResources.STRING_TYPE);
            column2.ColumnName = CStringResources.COMMON_NAME_STR;
            column2.AutoIncrement = false;
            column2.ReadOnly = false;
            column2.Unique = false;

            DataColumn column3 = new DataColumn();
            column3.DataType = System.Type.GetType(CStringResources.INT_TYPE);
            column3.ColumnName = CStringResources.COL_CUSTOMER_ID;
            column3.AutoIncrement = false;
            column3.ReadOnly = false;
            column3.Unique = false;

            DataColumn column4 = new DataColumn();
            column4.DataType = System.Type.GetType(CStringResources.STRING_TYPE);
            column4.ColumnName = CStringResources.COL_CUSTOMER_NAME;
            column4.AutoIncrement = false;
            column4.ReadOnly = false;
            column4.Unique = false;

            DataColumn column5 = new DataColumn();
            column5.DataType = System.Type.GetType(CStringResources.STRING_TYPE);
            column5.ColumnName = CStringResources.COL_DEALER_NAME;
            column5.AutoIncrement = false;
            column5.ReadOnly = false;
            column5.Unique = false;

            DataColumn column6 = new DataColumn();
            column6.DataType = System.Type.GetType(CStringResources.STRING_TYPE);
            column6.ColumnName = CStringResources.COL_ADDRESS_LINE1;
            column6.AutoIncrement = false;
            column6.ReadOnly = false;
            column6.Unique = false;

            DataColumn column7 = new DataColumn();
            column7.DataType = System.Type.GetType(CStringResources.STRING_TYPE);
            column7.ColumnName = CStringResources.COL_ADDRESS_LINE2;
            column7.AutoIncrement = false;
            column7.ReadOnly = false;
            column7.Unique = false;

            DataColumn column8 = new DataColumn();
            column8.DataType = System.Type.GetType(CStringResources.STRING_TYPE);
            column8.ColumnName = CStringResources.COL_CITY;
            column8.AutoIncrement = false;
            column8.ReadOnly = false;
            column8.Unique = false;

            //add all columns in the dataTable
            oDealerInfoTable.Columns.Add(column);
            oDealerInfoTable.Columns.Add(column2);
            oDealerInfoTable.Columns.Add(column3);
            oDealerInfoTable.Columns.Add(column4);
            oDealerInfoTable.Columns.Add(column5);
            oDealerInfoTable.Columns.Add(column6);
            oDealerInfoTable.Columns.Add(column7);
            oDealerInfoTable.Columns.Add(column8);

        }

        /// <summary>
        /// Loads the stored dealer record and shows it in the local dealer fields when one exists.
        /// </summary>
        private void FillDealerInfoData()
        {
            //Get DB Data
            DataTable dealerInfoDB = CDatabaseManager.GetInstance().GetDataTable(TableType.RSCDealerInfo);
            CRASDealerInfoData objDealerInfoData = CRASDealerInfoData.Create();

            if (dealerInfoDB != null)
            {
                // Only the first row of the dealer table is used, and Rows[0] on a table with no
                // rows throws IndexOutOfRangeException, so the table is expected to hold at least
                // one row when it is not null.
                objDealerInfoData.LoadData(dealerInfoDB.Rows[0]);
            }
            // An ID of -1 means no record was loaded, in which case the local fields are left
            // untouched.
            if (objDealerInfoData.ID != -1)
            {
                LoadLocalDealerFields(objDealerInfoData);
            }
        }

        /// <summary>
        /// To getdealerinformation from DB 
        /// </summary>
        private void GetDealerInfoData()
        {
            //Get the RAS Log File System Object
            CLogFileManager logFileObj = CLogFileManager.GetInstance();

            // Reads the stored dealer record and sets the dealer tab's layout depending on
            // isOSKMapped; it does not contact the dealer service.
            try
            {
                //Get DB Data
                DataTable dealerInfoDB = CDatabaseManager.GetInstance().GetDataTable(TableType.RSCDealerInfo);
                CRASDealerInfoData objDealerInfoData = CRASDealerInfoData.Create();

                if (dealerInfoDB != null)
                {
                    objDealerInfoData.LoadData(dealerInfoDB.Rows[0]);
                }
                // When mapped, copying from the installer is only offered if the stored record has
                // a customer ID; an empty or null ID disables that option.
                if (isOSKMapped)
                {
                    rbFromInstaller.Enabled = string.IsNullOrEmpty(objDealerInfoData.CustomerID) ? false : true;
                }
                else
                {
                    // When not mapped, every server-side label and the logo are hidden, the
                    // refresh button and both radio buttons are hidden, and the panel and note
                    // label are moved and the note placed inside the panel.
                    btnRefershFromDealerService.Visible = false;
                    rbFromInstaller.Visible = false;
                    rbToInstaller.Visible = false;
                    pnlDealerInfo.Location = new Point(9, 16);
                    lblDealerNote.Location = new Point(6, 0);
                    pnlDealerInfo.Controls.Add(lblDealerNote);
                    pnlDealerInfo.Height = 369;
                    lblServer.Visible = false;
                    lblLocal.Visible = false;
                    lblDealerNameServer.Visible = false;
                    lblContactNameServer.Visible = false;
                    lblAddress1Server.Visible = false;
                    lblAddress2Server.Visible = false;
                    lblCityServer.Visible = false;
                    lblPincodeServer.Visible = false;
                    lblStateServer.Visible = false;
                    lblCountryServer.Visible = false;
                    lblEmailServer.Visible = false;
                    lblPhoneServer.Visible = false;
                    lblWebsiteServer.Visible = false;
                    pbLogoServer.Visible = false;
                }
            }
            catch (RPSOnlineServiceException ros)
            {
                // Service exceptions are shown to the user without being written to the exception
                // log; all others are logged first and then shown.
                CErrorLog.GetInstance().ShowMessage(ros);
            }
            catch (Exception exc)
            {
                logFileObj.WriteExceptionLog(exc, CDefine.CF_LOG_LEVEL_FLAGS_TAG, CDefine.CF_LOG_LEVEL_FLAG_ALL_LOGGING);
                CErrorLog.GetInstance().ShowMessage(exc);
            }
            finally
            {
                // Unchecking the radio buttons raises their change handlers, which can set the
                // dealer dirty flag and the Apply button; the flag and Apply's state are saved
                // first and restored afterwards so that only real edits count as changes.
                bool isDirty = m_bDirtyDealerInfo;
                bool bApplyEnabled = btnApply.Enabled;

                // rbToInstaller is left as it is while the dealer info has unsaved changes,
                // whereas rbFromInstaller is always cleared.
                if (!m_bDirtyDealerInfo)
                {
                    rbToInstaller.Checked = false;
                }
                rbFromInstaller.Checked = false;

                m_bDirtyDealerInfo = isDirty;
                btnApply.Enabled = isDirty || bApplyEnabled;
                ControlLocationReset();
            }


        }

        /// <summary>
        /// Loads the stored dealer record, fetches the matching record from the dealer service,
        /// shows both sets of fields, and updates the stored customer ID when it differs from the
        /// server's. The note label reports the outcome in green or red.
        /// </summary>
        private void FillDealerInfoDataFromService()
        {
            //Get the RAS Log File System Object
            CLogFileManager logFileObj = CLogFileManager.GetInstance();

            try
            {
                //Get DB Data
                Cursor = Cursors.WaitCursor;
                // The note is cleared first so a message left from an earlier refresh does not
                // remain when this run sets none.
                lblDealerNote.Text = CStringResources.BLANK_STR;
                bool boolCheckInternetavailability = false, boolPingCustomerManagerSVC = false;// Check internet and PingCustomerManagerSVC for timeout proxy issue.
                DataTable dealerInfoDB = CDatabaseManager.GetInstance().GetDataTable(TableType.RSCDealerInfo);
                CRASDealerInfoData dealerInfoDB_obj = CRASDealerInfoData.Create();
                if (dealerInfoDB != null)
                {
                    dealerInfoDB_obj.LoadData(dealerInfoDB.Rows[0]);
                }

                // The stored record's SAP dealer and customer IDs are replaced by the values held
                // in the dialog's fields before any comparison or write-back uses them.
                dealerInfoDB_obj.SapDealerID = sapDealerId;

                dealerInfoDB_obj.SapCustomerID = sapCustomerID;
                DealerServiceHandler objDealerHandler = new DealerServiceHandler();
                CRASDealerInfoData dealerInfoFromServer = null;
                // Parallel.Invoke blocks until all three actions finish and wraps any exception
                // they throw in an AggregateException, which the handler below unpacks. The two
                // flags and the server record then choose one of four outcomes.
                Parallel.Invoke(() => boolCheckInternetavailability = false,
                () => boolPingCustomerManagerSVC = false,
                () => dealerInfoFromServer = null);

                // Each failure level (no internet, service not reachable, record not found) logs
                // its own message, shows a red note, and still enables rbFromInstaller when the
                // stored record has a customer ID.
                if (boolCheckInternetavailability)
                {
                    logFileObj.WriteLog(CDefine.CF_LOG_LEVEL_FLAGS_TAG, CDefine.CF_LOG_LEVEL_FLAG_ALL_LOGGING, CStringResources.STR_INTERNETCONNECTED);
                    if (boolPingCustomerManagerSVC)
                    {
                        logFileObj.WriteLog(CDefine.CF_LOG_LEVEL_FLAGS_TAG, CDefine.CF_LOG_LEVEL_FLAG_ALL_LOGGING, CStringResources.CONFIG_STR_PINGCUSTOMERSERVICES);
                        if (dealerInfoFromServer != null)
                        {
                            logFileObj.WriteLog(CDefine.CF_LOG_LEVEL_FLAGS_TAG, CDefine.CF_LOG_LEVEL_FLAG_ALL_LOGGING, CStringResources.CONFIG_STR_DEALERINFOFOUNDFORID);
                            // The server's values are shown before the stored record is compared
                            // or written, so the server fields are filled even if the write-back
                            // below throws.
                            LoadServerDealerFields(dealerInfoFromServer);
                            // The local record is written back, with the server's customer ID, only
                            // when its customer ID differs from the server's, and an ID of -1 (no
                            // stored record) is first turned into 1 so SetRecord has a row to target.
                            if (dealerInfoDB_obj.CustomerID != dealerInfoFromServer.CustomerID)
                            {
                                // Setting ID to recent record id, As server data is always latest.
                                if (dealerInfoDB_obj.ID == -1)
                                {
                                    dealerInfoDB_obj.ID = 1;
                                }
                                dealerInfoDB_obj.CustomerID = dealerInfoFromServer.CustomerID;
                                CDatabaseManager.GetInstance().SetRecord(DataType.RSCDealer, dealerInfoDB_obj);
                                logFileObj.WriteLog(CDefine.CF_LOG_LEVEL_FLAGS_TAG, CDefine.CF_LOG_LEVEL_FLAG_ALL_LOGGING, CStringResources.CONFIG_STR_INSTALLERUPDATED);
                                lblDealerNote.Text = m_oResourceManger.GetResourceString(CStringResources.LABEL_UPDATED_RESOURCE, CStringResources.LABEL_UPDATED_STR);
                                lblDealerNote.ForeColor = Color.Green;
                            }
                            // Once a server record is found, copying from the installer is always
                            // offered, whether or not the stored record was just updated.
                            rbFromInstaller.Enabled = true;
                            // A difference found after the write-back replaces the green "updated"
                            // note with a red one, so the red note wins when both apply.
                            if (objDealerHandler.IsDifferenceFound(dealerInfoDB_obj, dealerInfoFromServer))
                            {
                                lblDealerNote.Text = m_oResourceManger.GetResourceString(CStringResources.DIFF_FOUND_RESOURCE, CStringResources.STR_NOTE);
                                lblDealerNote.ForeColor = Color.Red;
                            }
                        }
                        else
                        {
                            // The service was reachable but returned no record for this dealer;
                            // the stored data is kept unchanged.
                            logFileObj.WriteLog(CDefine.CF_LOG_LEVEL_FLAGS_TAG, CDefine.CF_LOG_LEVEL_FLAG_ALL_LOGGING, CStringResources.CONFIG_STR_INSTALLERNOTFOUND);
                            lblDealerNote.Text = m_oResourceManger.GetResourceString(CStringResources.NO_DETAILS_FOUND_RESOURCE, CStringResources.CONFIG_STR_INSTALLERNOTFOUND);
                            lblDealerNote.ForeColor = Color.Red;
                            if (!string.IsNullOrEmpty(dealerInfoDB_obj.CustomerID))
                            {
                                rbFromInstaller.Enabled = true;
                            }
                        }
                    }
                    else
                    {
                        logFileObj.WriteLog(CDefine.CF_LOG_LEVEL_FLAGS_TAG, CDefine.CF_LOG_LEVEL_FLAG_ALL_LOGGING, CStringResources.CONFIG_STR_CMSERVICENOTREACHABLE);
                        lblDealerNote.Text = m_oResourceManger.GetResourceString(CStringResources.MESSAGE_RESOURCE, CStringResources.CUSTOMER_MANAGER_SERVICE_NOT_REACHABLE_RESOURCE);
                        lblDealerNote.ForeColor = Color.Red;
                        if (!string.IsNullOrEmpty(dealerInfoDB_obj.CustomerID))
                        {
                            rbFromInstaller.Enabled = true;
                        }
                    }
                }
                else
                {
                    logFileObj.WriteLog(CDefine.CF_LOG_LEVEL_FLAGS_TAG, CDefine.CF_LOG_LEVEL_FLAG_ALL_LOGGING, CStringResources.CONFIG_STR_INTERNETNOTCONNECTED);
                    lblDealerNote.Text = m_oResourceManger.GetResourceString(CStringResources.CAPTION_RESOURCE, CStringResources.INTERNET_NOT_AVAILABLE_RESOURCE);
                    lblDealerNote.ForeColor = Color.Red;
                    if (!string.IsNullOrEmpty(dealerInfoDB_obj.CustomerID))
                    {
                        rbFromInstaller.Enabled = true;
                    }
                }

            }
            catch (RPSOnlineServiceException ros)
            {
                CErrorLog.GetInstance().ShowMessage(ros);
            }
            catch (AggregateException ae)
            {
                // Shows the first RPSOnlineServiceException found among the inner exceptions and
                // stops there; if none of them is that type, the whole AggregateException is shown
                // instead.
                bool boolException = false;
                foreach (Exception e in ae.InnerExceptions)
                {
                    if (e is RPSOnlineServiceException)
                    {
                        boolException = true;
                        CErrorLog.GetInstance().ShowMessage(e);
                        break;
                    }
                }
                if (!boolException)
                    CErrorLog.GetInstance().ShowMessage(ae);
            }
            catch (Exception exc)
            {
                logFileObj.WriteExceptionLog(exc, CDefine.CF_LOG_LEVEL_FLAGS_TAG, CDefine.CF_LOG_LEVEL_FLAG_ALL_LOGGING);
                CErrorLog.GetInstance().ShowMessage(exc);
            }
            finally
            {
                // The wait cursor is restored in finally so it is reset even when a service or
                // database call throws.
                Cursor = Cursors.Default;

                // Same save, uncheck and restore sequence as in GetDealerInfoData, so a refresh
                // neither clears nor creates a pending dealer change.
                bool isDirty = m_bDirtyDealerInfo;
                bool bApplyEnabled = btnApply.Enabled;

                if (!m_bDirtyDealerInfo)
                {
                    rbToInstaller.Checked = false;
                }
                rbFromInstaller.Checked = false;

                m_bDirtyDealerInfo = isDirty;
                btnApply.Enabled = isDirty || bApplyEnabled;
                ControlLocationReset();
            }


        }

        /// <summary>
        /// Loads the proxy setting into the proxy check box, URL and port fields, or clears them
        /// when no proxy setting is stored.
        /// </summary>
        private void FillProxyData()
        {
            CProxySetting oProxySetting = CProxySetting.GetInstance();
            if (oProxySetting.Count != 0)
            {
                oProxyData = oProxySetting.GetData();
                // When settings exist but GetData returns null, neither branch runs and the
                // controls keep whatever they showed before.
                if (oProxyData != null)
                {
                    chkCBSUseProxy.Checked = Convert.ToBoolean(oProxyData.UseProxy);
                    // The credentials state change is passed the opposite of the proxy check box,
                    // so unchecking the proxy sends true.
                    OnCBSUseProxyCredentialsStateChange(!chkCBSUseProxy.Checked);
                    txtCBSProxyURL.Text = oProxyData.URL;
                    txtCBSProxyPort.Text = oProxyData.Port.ToString();
                    // The loaded record's ID is kept in iProxyOldID so later code can refer to the
                    // record that was shown.
                    iProxyOldID = oProxyData.ID;
                }
            }
            else
            {
                // With no stored proxy, the box is unchecked and the URL and port are set to null,
                // which a TextBox shows as empty text.
                chkCBSUseProxy.Checked = Convert.ToBoolean(false);
                OnCBSUseProxyCredentialsStateChange(!chkCBSUseProxy.Checked);
                txtCBSProxyURL.Text = null;
                txtCBSProxyPort.Text = null;
            }
        }

        /// <summary>
        /// Fills the CBS dealer ID and password for the logged-in operator, or clears both when
        /// that operator has no CBS credentials.
        /// </summary>
        private void FillCBSTabData()
        {
            bool isDataFilled = false;

            // Credentials are looked up by LoggedOperatorGUID, so each operator sees only their
            // own stored values.
            COperatorWSCredentialsSetting oCBSCredentialSetting = COperatorWSCredentialsSetting.GetInstance(LoggedOperatorGUID);
            if (oCBSCredentialSetting.Count != 0)
            {
                oCBSdata = oCBSCredentialSetting.GetServiceTypeData(WebserviceType.CBS);
                if (oCBSdata != null)
                {
                    txtCBSDealerID.Text = oCBSdata.WSDealerID;
                    // The raw stored password is shown first and then replaced by its decrypted
                    // form; if DecryptString throws, the raw text is kept.
                    txtCBSPassword.Text = oCBSdata.WSPassword;
                    try
                    {
                        txtCBSPassword.Text = m_oEncryption.DecryptString(oCBSdata.WSPassword);
                    }
                    catch
                    {
                        txtCBSPassword.Text = oCBSdata.WSPassword;
                    }
                    isDataFilled = true;
                }
            }
            // isDataFilled covers both an empty setting and a missing CBS entry, so either case
            // clears the fields.
            if (!isDataFilled)
            {
                txtCBSDealerID.Text = null;
                txtCBSPassword.Text = null;
            }
        }

        /// <summary>
        /// Fills the cellular web-service user name, password and partner ID for the logged-in
        /// operator, clearing all three when no such credentials are stored.
        /// </summary>
        private void FillCellularTabData()
        {
            bool isDataFilled = false;

            COperatorWSCredentialsSetting oCellularCredentialSetting = COperatorWSCredentialsSetting.GetInstance(LoggedOperatorGUID);
            if (oCellularCredentialSetting.Count != 0)
            {
                oCellulardata = oCellularCredentialSetting.GetServiceTypeData(WebserviceType.Wyless);
                if (oCellulardata != null)
                {
                    txtWSUserName.Text = oCellulardata.WSUserName;
                    try
                    {
                        // A password that cannot be decrypted is shown as stored rather than
                        // leaving the field empty.
                        txtWSPassword.Text = m_oEncryption.DecryptString(oCellulardata.WSPassword);
                    }
                    catch
                    {
                        txtWSPassword.Text = oCellulardata.WSPassword;
                    }
                    txtWSPartnerID.Text = oCellulardata.WSDealerID;
                    isDataFilled = true;
                }

            }
            // Reached when the operator has no credentials or none of the cellular service type.
            if (!isDataFilled)
            {
                txtWSUserName.Text = null;
                txtWSPassword.Text = null;
                txtWSPartnerID.Text = null;
            }
        }

        /// <summary>
        /// Loads the logged-in operator's proxy credentials into the user, password and domain
        /// fields and the use-default check box, or clears them when none are stored.
        /// </summary>
        private void FillOperatorProxyCredentialsData()
        {
            COperatorProxyCredentialsSetting oOperatorProxyCredentialSetting = COperatorProxyCredentialsSetting.GetInstance(LoggedOperatorGUID);
            if (oOperatorProxyCredentialSetting.Count != 0)
            {
                oOperatorProxyCredentialData = oOperatorProxyCredentialSetting.GetDetails();
                if (oOperatorProxyCredentialData != null)
                {
                    chkCBSUseDefaultCredentials.Checked = Convert.ToBoolean(oOperatorProxyCredentialData.UseDefault);
                    // The credentials state change is told whether default credentials are in use
                    // before the fields are filled.
                    OnCBSDefaultCredentilasStateChange(chkCBSUseDefaultCredentials.Checked);
                    txtCBSProxyUserName.Text = oOperatorProxyCredentialData.User;
                    try
                    {
                        txtCBSProxyPassword.Text = m_oEncryption.DecryptString(oOperatorProxyCredentialData.Password);
                    }
                    catch
                    {
                        txtCBSProxyPassword.Text = oOperatorProxyCredentialData.Password;
                    }
                    txtCBSDomainName.Text = oOperatorProxyCredentialData.Domain;
                }
            }
            else
            {
                // With no stored credentials, default credentials are switched off and the three
                // text fields are cleared; a null GetDetails result leaves the controls as they
                // were.
                chkCBSUseDefaultCredentials.Checked = Convert.ToBoolean(false);
                OnCBSDefaultCredentilasStateChange(chkCBSUseDefaultCredentials.Checked);
                txtCBSProxyUserName.Text = null;
                txtCBSProxyPassword.Text = null;
                txtCBSDomainName.Text = null;
            }

        }

        /// <summary>
        /// Reloads the modem grid from the modem settings, refills the COM port list, selects the
        /// stored port and marks the modem tab as unchanged.
        /// </summary>
        private void FillModemData()
        {
            // The table is cleared first, so calling this again replaces the rows instead of
            // appending duplicates.
            oModemDataTable.Clear();
            oModemSettings = CModemSettings.GetInstance();
            DataRow Row;

            foreach (CPanelModemData Data in oModemSettings.ModemData)
            {
                Row = oModemDataTable.NewRow();
                // The panel type ID is stored as text, which btnSelectModem_Click reads back with
                // a string cast and short.Parse.
                Row[CStringResources.TABLE_ID_STR] = Data.PanelTypeID.ToString();
                Row[CStringResources.PANEL_TYPE_NAME_STR] = Data.PanelTypeName;
                Row[CStringResources.RESET_STRING_STR] = Data.ResetString;
                Row[CStringResources.INIT_STRING_STR] = Data.InitString;
                oModemDataTable.Rows.Add(Row);
            }
            // The view is not sorted, so rows appear in the order the modem settings list them.
            DataView View = new DataView(oModemDataTable);
            View.AllowNew = false;
            View.AllowEdit = false;
            View.AllowDelete = false;
            dgModem.SetDataBinding(View, CStringResources.BLANK_STR); dgModem.SetLastColumnMaxSize(true); SelectFirstRow(dgModem);

            AddComPorts();

            // COMPort is treated as 1-based: a stored port of 3 selects index 2. This needs
            // AddComPorts to have filled the list first.
            cmbCommunicationsPort.SelectedIndex = oModemSettings.COMPort - 1;

            // Cleared last, so the values just loaded count as unchanged even though loading them
            // rewrote the table and the port selection.
            m_bDirtyModem = false;
        }

        /// <summary>
        /// Adds each root activity type to the checked list box, checked when logging is enabled,
        /// and sets the maximum log size. oActivityTypeSettings must already be assigned before
        /// this runs.
        /// </summary>
        private void FillActivityTypeData()
        {
            for (short i = 1; i < oActivityTypeSettings.Count; i++)
            {
                // Only root activity types are listed; the rest are skipped and get no list entry.
                if (oActivityTypeSettings.Items(i).Root)
                {
                    clbActivity.Items.Add(oActivityTypeSettings.Items(i).DisplayCode, oActivityTypeSettings.Items(i).LogEnabled);
                    // m_oKeyMapping grows in step with clbActivity, so list index n maps to the
                    // activity type ID stored at index n.
                    m_oKeyMapping.Add(oActivityTypeSettings.Items(i).ActivityTypeID);
                }
            }
            txtMaxCount.Value = oActivityTypeSettings.ActivityLogSize;

        }


        /// <summary>
        /// Copies each datalock setting into oDatalockDataTable, decrypting and parsing its value,
        /// then binds a read-only sorted view to dgDatalock.
        /// </summary>
        private void FillDatalockData()
        {
            oDatalockSettings = CDatalockSettings.GetInstance();
            DataRow Row;
            foreach (short keyValue in oDatalockSettings.Keys)
            {
                Row = oDatalockDataTable.NewRow();
                Row[CStringResources.COMMON_ID_STR] = oDatalockSettings.Items(keyValue).ID;
                Row[CStringResources.COMMON_NAME_STR] = oDatalockSettings.Items(keyValue).Name;
                // The stored type is turned into its display text with DatalockType, the same form
                // btnDataLockEdit_Click converts back.
                Row[CStringResources.CONFIG_TYPE_STR] = DatalockType(oDatalockSettings.Items(keyValue).Type);
                try
                {
                    // The value is decrypted and then parsed as an integer; if either step throws,
                    // the catch below parses the stored value as it is.
                    Row[CStringResources.CONFIG_VALUE_STR] = Int32.Parse(m_oEncryption.DecryptString(oDatalockSettings.Items(keyValue).Value).ToString());
                }
                catch
                {
                    // If the stored value is also not an integer, this parse throws and the
                    // exception leaves the method with the row not added.
                    Row[CStringResources.CONFIG_VALUE_STR] = Int32.Parse(oDatalockSettings.Items(keyValue).Value.ToString());
                }
                oDatalockDataTable.Rows.Add(Row);
            }
            DataView View = new DataView(oDatalockDataTable);
            View.AllowNew = false;
            View.AllowEdit = false;
            View.AllowDelete = false;
            // The sort order is applied to the view only; the table keeps the order of the
            // settings' keys.
            View.Sort = CStringResources.DATALOCK_SORTORDER;
            dgDatalock.SetDataBinding(View, CStringResources.BLANK_STR); dgDatalock.SetLastColumnMaxSize(true); dgDatalock.Refresh(); SelectFirstRow(dgDatalock);
        }

        /// <summary>
        /// Fills oEncryptionDataTable from the encryption settings, decrypting each value, and
        /// binds a read-only view to dgEncryption.
        /// </summary>
        private void FillEncryptionData()
        {
            oEncryptionSettings = CEncryptionSettings.GetInstance();
            DataRow Row;
            // Items are indexed from 1 up to and including Count; the encryption type column is
            // not set here, so each row holds DBNull there.
            for (short i = 1; i <= oEncryptionSettings.Count; i++)
            {
                Row = oEncryptionDataTable.NewRow();
                Row[CStringResources.COMMON_ID_STR] = oEncryptionSettings.Items(i).ID;
                Row[CStringResources.COMMON_NAME_STR] = oEncryptionSettings.Items(i).Name;
                try
                {
                    // The decrypted text is shown; when DecryptString throws, the stored value is
                    // shown as it is.
                    Row[CStringResources.ENCRYPTION_VALUE_STR] = m_oEncryption.DecryptString(oEncryptionSettings.Items(i).Value);
                }
                catch
                {
                    Row[CStringResources.ENCRYPTION_VALUE_STR] = oEncryptionSettings.Items(i).Value;
                }
                oEncryptionDataTable.Rows.Add(Row);
            }
            // Edits through the grid are blocked by the view; the table's Name and Value columns
            // are not read-only, so only direct row writes change them.
            DataView View = new DataView(oEncryptionDataTable);
            View.AllowNew = false;
            View.AllowEdit = false;
            View.AllowDelete = false;
            dgEncryption.SetDataBinding(View, CStringResources.BLANK_STR); dgEncryption.SetLastColumnMaxSize(true); dgEncryption.Refresh(); SelectFirstRow(dgEncryption);

        }

        #endregion
    }
}
