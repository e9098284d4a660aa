/*
 * Loads, edits and saves the UOM modem settings of the configuration dialog, along with handlers
 * for the firmware list, encryption key size, SQL authentication and a cellular service test.
 * FillUOMModemData reads the UOM registry values into the controls and builds a read-only grid of
 * panel types. The UOM buttons open sub-dialogs seeded from the current grid row and the text
 * boxes, and they set m_bDirtyUOMModem when something changes. UpdateUOMModemTabData checks the
 * network port and writes to the registry only while that flag is set. Saving call-in settings for
 * panel type 59 also assigns staggered call-in times to that panel type's accounts.
 * EncryptDatalocks_EncryptionKeys encrypts data-lock keys in two database passes.
 */
using RAMV.Cellular_Panel;
using RAMV.ConfigurationSettings;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.Encryption;
using RAMV.ExceptionHandler;
using RAMV.GlobalSettings;
using RAMV.RAMVControls;
using RAMV.Util;
using RAMV.UTIL;
using RPSCellular;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataGrid = RAMV.RAMVControls.RAMVDataGrid;
using MessageBox = System.Windows.Forms.MessageBox;

namespace RAMV;

/// <summary>
/// Class for showing configuration windows
/// </summary>
public partial class CConfigurationDialog : Form
{
    #region UOM Modem Data

    /// <summary>
    /// Fills the UOM tab from the UOM registry, using the default passed with each name when no
    /// value is stored. It adds one grid row to oUOMModemDataTable for each modem-settings panel
    /// whose PanelTypeID is one of the six listed values. The dirty flag is cleared only after
    /// every control has been set, so loading never counts as a user edit.
    /// </summary>
    private void FillUOMModemData()
    {
        txtResetString.Text = CUOMSettings.ReadInUOMRegistry(RegistryResetStringName,
            RegistryResetStringDefaultValue);
        txtInitString.Text = CUOMSettings.ReadInUOMRegistry(RegistryInitStringName,
            RegistryInitStringDefaultValue);

        // The port list has to be filled before the stored port is assigned, so that the combo box
        // already holds the entries that stored text can match.
        LoadCOMPorts();

        cboCOMPort.Text = CUOMSettings.ReadInUOMRegistry(RegistryCommPortName, AppConstants.C_DEFAULT_UOM_RECEIVER_COMPORT);

        txtNetworkPort.Text = CUOMSettings.ReadInUOMRegistry(RegistryNetworkPortName, RegistryNetworkPortDefaultValue);
        // Get the modem settings to figure out the name for it

        oUOMModemSettings = CModemSettings.GetInstance();


        // A row is added for each matching panel entry, so two entries with the same PanelTypeID
        // give two grid rows. The name comes from the entry's group, not from the panel itself.
        foreach (CPanelModemData panel in oUOMModemSettings.PanelData)
        {
            if (
                panel.PanelTypeID == 19 ||
                panel.PanelTypeID == 59 ||
                panel.PanelTypeID == 66 ||
                panel.PanelTypeID == 69 ||
                panel.PanelTypeID == 74 ||
                panel.PanelTypeID == 77)
            {
                DataRow dr = oUOMModemDataTable.NewRow();
                // ID is stored as a string, which is why the other handlers read it back with
                // (string) casts and short.Parse.
                dr["ID"] = panel.PanelTypeID.ToString();

                dr["Name"] = oUOMModemSettings.GroupItems((short)panel.GroupID).PanelTypeName;
                oUOMModemDataTable.Rows.Add(dr);
            }
        }

        string sDataStorage = AppConstants.C_OBJECT_NULL;
        sDataStorage = CUOMSettings.ReadInUOMRegistry(RegistryRingCountNodeName,
            UOMringcount);
        // Convert.ToInt32 throws if the stored ring count is not numeric, and the up-down control
        // throws if the value is outside its range.
        udRingCount.Value = Convert.ToInt32(sDataStorage);

        // The view blocks adding, editing and deleting, so the grid only displays and selects
        // rows. All changes go through the dialogs.
        DataView dv = new DataView(oUOMModemDataTable);
        dv.AllowNew = false;
        dv.AllowEdit = false;
        dv.AllowDelete = false;
        ((DataGrid)dgUOMModem).SetDataBinding(dv, AppConstants.C_OBJECT_NULL);
        dgUOMModem.SetLastColumnMaxSize(true);
        // Sets the Global Settings button for whichever row is current right after binding.
        EnablePanelCallInSettings();
        m_bDirtyUOMModem = false;
    }

    /// <summary>
    /// Fills the port list with the C_OBJECT_NULL entry first, then the numbers 1 to 16, giving 17
    /// items. The numbers are added as ints, not strings.
    /// </summary>
    private void LoadCOMPorts()
    {
        cboCOMPort.Items.Clear();
        cboCOMPort.Items.Add(AppConstants.C_OBJECT_NULL);
        for (int i = 1; i <= 16; i++)
        {
            cboCOMPort.Items.Add(i);
        }
    }

    /// <summary>
    /// Opens the modem edit dialog for the current grid row, seeded with the UOM text boxes. It is
    /// always destroyed afterwards, whether or not the user pressed OK.
    /// </summary>
    private void btnUOMModemEdit_Click(object sender, EventArgs e)
    {
        oUOMModemSettings = CModemSettings.GetInstance();

        CEditModemDataDialog editModemDataDialog = new CEditModemDataDialog();

        DataRow dr = ((DataRowView)dgModem.BindingContext[dgUOMModem.DataSource,
            dgUOMModem.DataMember].Current).Row;

        editModemDataDialog.PanelTypeName = (string)dr["Name"];
        editModemDataDialog.InitString = txtInitString.Text;
        editModemDataDialog.ResetString = txtResetString.Text;
        editModemDataDialog.COMPort = cboCOMPort.Text;
        editModemDataDialog.NetworkPort = txtNetworkPort.Text;
        // The ID column holds a string, so it is parsed back to int here. For example "59" becomes
        // 59.
        editModemDataDialog.PanelTypeID = int.Parse(dr["ID"].ToString());
        editModemDataDialog.UOMEdit = true;

        if (editModemDataDialog.DisplayDialog() == DialogResult.OK)
        {
            // The UOM fields are always overwritten when the dialog returns OK. The dirty flag and
            // the Apply button are only set when a value actually changed.
            if (editModemDataDialog.InitString != txtInitString.Text
                || editModemDataDialog.ResetString != txtResetString.Text
                || editModemDataDialog.NetworkPort != txtNetworkPort.Text
                || editModemDataDialog.COMPort != cboCOMPort.Text)
            {
                m_bDirtyUOMModem = true;
                btnApply.Enabled = true;
            }

            txtInitString.Text = editModemDataDialog.InitString;
            txtResetString.Text = editModemDataDialog.ResetString;
            txtNetworkPort.Text = editModemDataDialog.NetworkPort;
            cboCOMPort.Text = editModemDataDialog.COMPort;
        }

        editModemDataDialog.DestroyDialog();
    }

    /// <summary>
    /// Opens the modem selection dialog for the current UOM row. The dialog gets a different panel
    /// type ID from the one shown in the grid.
    /// </summary>
    private void btnUOMSelectModem_Click(object sender, EventArgs e)
    {
        oUOMModemSettings = CModemSettings.GetInstance();

        CSelectModemDialog selectModemDialog = new CSelectModemDialog();

        DataRow dr = ((DataRowView)dgUOMModem.BindingContext[dgUOMModem.DataSource,
            dgUOMModem.DataMember].Current).Row;

        short panelTypeID = short.Parse((string)dr["ID"]);

        // Maps each grid ID to the ID the selection dialog is given, for example 19 becomes 1007
        // and 77 becomes 1017. Any ID not listed here is passed on unchanged.
        if (panelTypeID == 19)
        {
            panelTypeID = 1007;
        }
        else if (panelTypeID == 59)
        {
            panelTypeID = 1008;
        }
        else if (panelTypeID == 17)
        {
            panelTypeID = 1005;
        }
        else if (panelTypeID == 1)
        {
            panelTypeID = 1014;
        }
        else if (panelTypeID == 49)
        {
            panelTypeID = 1015;
        }
        else if (panelTypeID == 66)
        {
            panelTypeID = 1016;
        }
        else if (panelTypeID == 69)
        {
            panelTypeID = 1012;
        }
        else if (panelTypeID == 74)
        {
            panelTypeID = 1013;
        }
        else if (panelTypeID == 77)
        {
            panelTypeID = 1017;
        }

        selectModemDialog.PanelTypeID = panelTypeID;
        selectModemDialog.PanelName = dr["Name"].ToString();
        selectModemDialog.ShowApplyToAll = false;
        selectModemDialog.ShowUOMHelp = true;

        if (selectModemDialog.DisplayDialog() == DialogResult.OK)
        {
            // Only the init and reset strings come back from this dialog. The tab is marked dirty
            // only when one of them differs, and the text boxes are overwritten either way.
            if (selectModemDialog.InitString != txtInitString.Text
                || selectModemDialog.ResetString != txtResetString.Text)
            {
                UOM_DataChanged(sender, e);
            }

            txtInitString.Text = selectModemDialog.InitString;
            txtResetString.Text = selectModemDialog.ResetString;
        }

        selectModemDialog.DestroyDialog();
    }


    /// <summary>
    /// Saves the UOM tab and returns 0, or -1 when the network port is rejected. ActionLocks is
    /// copied whether or not the tab is dirty. The registry writes and the busy-retry count happen
    /// only when modem settings exist and m_bDirtyUOMModem is set.
    /// </summary>
    private int UpdateUOMModemTabData()
    {
        if (oCommunicationSettings != null)
        {
            oCommunicationSettings.ActionLocks = int.Parse(txtUnattendedConnections.Value.ToString());
        }

        if (oUOMModemSettings != null && m_bDirtyUOMModem)
        {
            try
            {
                // The port text is checked against 1024 and 65535 before anything is written. A
                // rejected port means no registry value is changed at all.
                if (!CUtility.IsNumberWithinRange(txtNetworkPort.Text, 1024, 65535))
                {
                    tbConnectivity.SelectedTab = tbpUOM;
                    throw new RAMVGeneralException(
                        m_oResourceManger.GetResourceString(ResourceConstants.CONSTTCP_PORT_TXT,
                            ResourceConstants.TCP_PORT_TXT_DEFAULT));
                }
            }
            catch (RAMVGeneralException ex)
            {
                CErrorLog.GetInstance().ShowMessage(ex);
                // Setting DialogResult to None keeps the modal form open. The port text is then
                // selected and focused so the user can retype it.
                DialogResult = DialogResult.None;
                txtNetworkPort.SelectionStart = 0;
                txtNetworkPort.SelectionLength = txtNetworkPort.TextLength;
                txtNetworkPort.Focus();
                return -1;
            }

            // The COM port is trimmed, but the init, reset and network port strings are written as
            // typed.
            CUOMSettings.WriteInUOMRegistry(RegistryCommPortName, cboCOMPort.Text.Trim());
            CUOMSettings.WriteInUOMRegistry(RegistryResetStringName,
                txtResetString.Text);
            CUOMSettings.WriteInUOMRegistry(RegistryInitStringName,
                txtInitString.Text);
            CUOMSettings.WriteInUOMRegistry(RegistryNetworkPortName, txtNetworkPort.Text);
            CUOMSettings.WriteInUOMRegistry(RegistryRingCountNodeName,
                udRingCount.Value.ToString());

            // This runs only when the UOM data is dirty and oCommunicationSettings is not null.
            if (oCommunicationSettings != null)
            {
                oCommunicationSettings.NumOfRetryForBusyUI = int.Parse(txtNumberofRetriesForBusy.Value.ToString());
            }
        }

        return 0;
    }

    /// <summary>
    /// Enables Apply but leaves m_bDirtyUOMModem as it is, so UpdateUOMModemTabData writes nothing
    /// unless another edit has set the flag.
    /// </summary>
    private void cmbUOMCommunicationsPort_SelectedIndexChanged(object sender, EventArgs e)
    {
        btnApply.Enabled = true;
    }

    /// <summary>
    /// Shows the panel settings dialog for the current row's ID. Its RefreshPanelList result
    /// overwrites bUOMRefresh, so only the last dialog opened decides what RefreshPanelList
    /// returns.
    /// </summary>
    private void btnPanelSettings_Click(object sender, EventArgs e)
    {
        DataRow dr = ((DataRowView)dgUOMModem.BindingContext[dgUOMModem.DataSource,
            dgUOMModem.DataMember].Current).Row;

        CUOMPanelSettingsDialog UOMGlobalSettings = new CUOMPanelSettingsDialog();
        UOMGlobalSettings.DisplayDialog(Convert.ToInt16(dr["ID"].ToString()));
        bUOMRefresh = UOMGlobalSettings.RefreshPanelList;
    }


    /// <summary>
    /// Handles only IDs "19" and "59", and does nothing for any other row.
    /// EnablePanelCallInSettings disables this button for the other grid IDs.
    /// </summary>
    private void btnGlobalSettings_Click(object sender, EventArgs e)
    {
        DataRow dr = ((DataRowView)dgUOMModem.BindingContext[dgUOMModem.DataSource,
            dgUOMModem.DataMember].Current).Row;

        if (dr["ID"].ToString() == "19")
        {
            CUOMSettings.UOM_PanelType_ID = (string)dr["ID"];
            CUOMGlobalSettingsDialog UOMGlobalSetting = new CUOMGlobalSettingsDialog();
            UOMGlobalSetting.DisplayDialog();
        }
        else if (dr["ID"].ToString() == "59")
        {
            // Each call-in setting is kept under its own registry name with the panel type ID
            // appended, so every panel type has its own set of values.
            string panelTypeID = dr["ID"].ToString();
            CEzAutomaticCallInSettings EZCallInSettings = new CEzAutomaticCallInSettings();
            // int.Parse throws if any stored value is not numeric, and the handler does not catch
            // it.
            EZCallInSettings.MinuteSpacing =
                int.Parse(
                    CUOMSettings.ReadInUOMRegistry(
                        RegistryIntervalMinuteSpacingNodeName + panelTypeID,
                        AppConstants.RegistryIntervalMinuteSpaceDefaultValue));
            EZCallInSettings.StartTime = CUOMSettings.ReadInUOMRegistry(
                RegistryStartTimeName + panelTypeID,
                RegistryMinuteDefaultValue);
            EZCallInSettings.StopTime = CUOMSettings.ReadInUOMRegistry(
                RegistryStopTimeName + panelTypeID,
                RegistryMinuteDefaultValue);
            EZCallInSettings.Frequency =
                int.Parse(
                    CUOMSettings.ReadInUOMRegistry(RegistryFrequency + panelTypeID,
                        EZDialogConstants.C_DEFAULT_AUTO_CALLIN_FREQUENCY));
            EZCallInSettings.DayOfTheWeek =
                int.Parse(
                    CUOMSettings.ReadInUOMRegistry(RegistryDayOfWeek + panelTypeID,
                        EZDialogConstants.C_DEFAULT_AUTO_CALLIN_FREQUENCY));
            EZCallInSettings.DayOfTheMonth =
                int.Parse(CUOMSettings.ReadInUOMRegistry(
                    RegistryDayOfMonth + panelTypeID, EZDialogConstants.C_DEFAULT_AUTO_CALLIN_DayOfTheMonth));


            if (EZCallInSettings.DisplayDialog() == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;

                CUOMSettings.WriteInUOMRegistry(RegistryIntervalMinuteSpacingNodeName + panelTypeID,
                    EZCallInSettings.MinuteSpacing.ToString());
                CUOMSettings.WriteInUOMRegistry(RegistryStartTimeName + panelTypeID,
                    EZCallInSettings.StartTime);
                CUOMSettings.WriteInUOMRegistry(RegistryStopTimeName + panelTypeID,
                    EZCallInSettings.StopTime);
                CUOMSettings.WriteInUOMRegistry(RegistryFrequency + panelTypeID,
                    EZCallInSettings.Frequency.ToString());
                CUOMSettings.WriteInUOMRegistry(RegistryDayOfWeek + panelTypeID,
                    EZCallInSettings.DayOfTheWeek.ToString());
                CUOMSettings.WriteInUOMRegistry(RegistryDayOfMonth + panelTypeID,
                    EZCallInSettings.DayOfTheMonth.ToString());

                // Reads the account rows selected by panel type "59"; column 1 of each row is used
                // as the entity path passed to the update.
                ArrayList arrQuery = [];
                arrQuery.Add("59");
                DataTable accountListRecordsDataTable =
                    CDatabaseManager.GetInstance()
                        .GetDataTable(DataTableConstants.CONST_EZM_ACCOUNT_INFO, ConditionType.SelectedRows,
                            arrQuery);

                int DayOfTheWeekCompare = EZCallInSettings.DayOfTheWeek;
                int MinuteSpacingCompare = EZCallInSettings.MinuteSpacing;
                int FrequencyCompare = EZCallInSettings.Frequency;
                int DateOfMonthCompare = EZCallInSettings.DayOfTheMonth;


                if ((accountListRecordsDataTable != null) && (accountListRecordsDataTable.Rows.Count > 0))
                {
                    int iRowCounter = 0;
                    int iTableRows = accountListRecordsDataTable.Rows.Count;
                    // The start and stop times must look like "HH?MM" with the minutes at index 3.
                    // For example "08:15" gives hour 8 and minute 15, which is 495 minutes.
                    int hour = Convert.ToInt32(EZCallInSettings.StartTime.Substring(0, 2));
                    int minute = Convert.ToInt32(EZCallInSettings.StartTime.Substring(3, 2));

                    int Stophour = Convert.ToInt32(EZCallInSettings.StopTime.Substring(0, 2));
                    int Stopminute = Convert.ToInt32(EZCallInSettings.StopTime.Substring(3, 2));

                    int iCompareTime = ConvertIntoMinutes(hour, minute);
                    int iStopTime = ConvertIntoMinutes(Stophour, Stopminute);
                    int iNewStopTime = iStopTime;


                    // A window that passes midnight gets 1440 added to its stop time. For example,
                    // start 23:30 (1410) and stop 00:30 (30) give an effective stop of 1470.
                    if (iCompareTime > iStopTime)
                    {
                        iNewStopTime = 1440 + iStopTime;
                    }

                    // Each account gets one slot, spaced MinuteSpacing apart, starting at the
                    // start time. The loop stops when it runs out of rows or the next slot is past
                    // the stop time, so later rows are left unchanged.
                    while ((iRowCounter < iTableRows) && (iCompareTime <= iNewStopTime))
                    {
                        string EntityPath = accountListRecordsDataTable.Rows[iRowCounter][1].ToString();

                        hour = iCompareTime / 60;
                        minute = iCompareTime % 60;

                        CAccountData.EZ_UpdateAutomaticCallIn(DayOfTheWeekCompare, hour, minute, FrequencyCompare,
                            DateOfMonthCompare, EntityPath);
                        iCompareTime = iCompareTime + MinuteSpacingCompare;


                        // When a slot reaches midnight, both the time and the stop are moved back
                        // by 1440 and the day values move forward one day. With 15-minute spacing
                        // from 1410, the third account gets 0, which is 00:00 on the next day, and
                        // the stop becomes 30.
                        if (iCompareTime >= 1440)
                        {
                            iCompareTime = iCompareTime - 1440;
                            iNewStopTime = iNewStopTime - 1440;

                            // The weekday moves forward only when it is 0 to 6, wrapping 6 to 0.
                            // Any other value is left as it is.
                            if (DayOfTheWeekCompare >= 0 && DayOfTheWeekCompare <= 6)
                            {
                                if (DayOfTheWeekCompare == 6)
                                {
                                    DayOfTheWeekCompare = 0;
                                }
                                else
                                {
                                    DayOfTheWeekCompare = DayOfTheWeekCompare + 1;
                                }
                            }

                            // The day of month moves forward only when it is 1 to 28, wrapping 28
                            // to 1. Any other value is left as it is.
                            if (DateOfMonthCompare >= 1 &&
                                DateOfMonthCompare <= 28)
                            {
                                if (DateOfMonthCompare == 28)
                                {
                                    DateOfMonthCompare = 1;
                                }
                                else
                                {
                                    DateOfMonthCompare = DateOfMonthCompare + 1;
                                }
                            }
                        }

                        iRowCounter++;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the minutes since midnight, so 8 and 15 give 495. Neither input is range-checked.
    /// </summary>
    public int ConvertIntoMinutes(int iHour, int iMinutes)
    {
        int Minutes = iHour * 60 + iMinutes;
        return Minutes;
    }

    /// <summary>
    /// Copies the current row's ID and name and the two modem strings into CUOMSettings. These are
    /// accessed through the type, so they are shared by everything that reads CUOMSettings.
    /// </summary>
    private void GetUomPanelID()
    {
        DataRow dr = ((DataRowView)dgUOMModem.BindingContext[dgUOMModem.DataSource,
            dgUOMModem.DataMember].Current).Row;

        CUOMSettings.UOM_PanelType_ID = (string)dr["ID"];
        CUOMSettings.UOM_Panel_Name = (string)dr["Name"];
        CUOMSettings.UOM_Panel_InitString = txtInitString.Text;
        CUOMSettings.UOM_Panel_ResetString = txtResetString.Text;
    }

    public bool RefreshPanelList => bUOMRefresh;

    private void cboUOM_SelectedIndexChanged(object sender, EventArgs e)
    {
        m_bDirtyUOMModem = true;
        btnApply.Enabled = true;
    }

    /// <summary>
    /// A double-click on a row runs the same code as the Select Modem button, so both paths behave
    /// the same.
    /// </summary>
    private void dgUOMModem_DoubleClick(object sender, EventArgs e)
    {
        if (dgUOMModem.RowClicked)
        {
            btnUOMSelectModem.PerformClick();
        }
    }

    private void cboUON_SelectedIndexChanged(object sender, EventArgs e)
    {
        m_bDirtyUOMModem = true;
        btnApply.Enabled = true;
    }

    /// <summary>
    /// Sets m_bDirtyModem, the general modem tab flag, not the UOM flag.
    /// </summary>
    private void cmbCommunicationsPort_SelectedIndexChanged(object sender, EventArgs e)
    {
        m_bDirtyModem = true;
        btnApply.Enabled = true;
    }

    #endregion

    private void UOM_DataChanged(object sender, EventArgs e)
    {
        m_bDirtyUOMModem = true;
        btnApply.Enabled = true;
    }

    /// <summary>
    /// Uses the general modem grid, not the UOM grid. The row ID is parsed as a short and passed as
    /// the group ID.
    /// </summary>
    private void btnSupportedPanelTypes_Click(object sender, EventArgs e)
    {
        oModemSettings = CModemSettings.GetInstance();
        CSupportedPanels supportedPanelsDialog = new CSupportedPanels();
        DataRow dr = ((DataRowView)dgModem.BindingContext[dgModem.DataSource,
            dgModem.DataMember].Current).Row;
        supportedPanelsDialog.GroupID = short.Parse((string)dr["ID"]);
        supportedPanelsDialog.GroupName = (string)dr["Name"];

        supportedPanelsDialog.DisplayDialog();
    }

    /// <summary>
    /// Encrypts data-lock keys in two passes, one per query, with the connection opened and closed
    /// around each pass. Returns true when both passes finish, or false after showing the error
    /// when anything throws.
    /// </summary>
    private bool EncryptDatalocks_EncryptionKeys(SqlConnection connection)
    {
        SqlCommand cmdUpdate = new SqlCommand();
        SqlDataAdapter daDataLocks = new SqlDataAdapter();
        DataSet dsDataLocks = new DataSet();
        try
        {
            connection.Open();
            cmdUpdate.Connection = connection;
            cmdUpdate.CommandType = CommandType.Text;
            cmdUpdate.CommandText = EncryptionConstants.UpdateDatalockKeysQuery;
            cmdUpdate.CommandTimeout = DBCommandTimeout;

            daDataLocks.SelectCommand = cmdUpdate;

            // The command builder produces the update commands the adapter uses in Update from the
            // select query. Without it, Update has no command to write the changed rows.
            new SqlCommandBuilder(daDataLocks);
            daDataLocks.Fill(dsDataLocks);

            bool bUpdateFlag = true;

            // Encryption only goes ahead when the first data-lock key is 32 characters long, which
            // the code treats as a key that is still in plain form. After encryption the length
            // changes, so running this again skips both passes. An empty table encrypts nothing.
            if ((dsDataLocks is { Tables: not null } && dsDataLocks.Tables[0] != null) &&
                dsDataLocks.Tables[0].Rows.Count > 0 &&
                dsDataLocks.Tables[0].Rows[0]["dlk_Key"].ToString().Length == 32)
            {
                bUpdateFlag = false;
            }

            if (!bUpdateFlag)
            {
                CCrypt cEncrypt = new CCrypt();
                foreach (DataRow dr in dsDataLocks.Tables[0].Rows)
                {
                    // In the first pass, only rows whose panel type ID is between 1 and 100
                    // inclusive are encrypted.
                    if (Convert.ToInt32(dr[EncryptionConstants.PanelTypeID]) >= 1 &&
                        Convert.ToInt32(dr[EncryptionConstants.PanelTypeID]) <= 100)
                    {
                        dr["dlk_Key"] = cEncrypt.EncryptString(dr["dlk_Key"].ToString());
                    }
                }

                daDataLocks.Update(dsDataLocks);
            }

            connection.Close();
            daDataLocks.Dispose();
            cmdUpdate.Dispose();

            // The second pass uses a different query and encrypts every returned row, with no
            // panel type filter. It runs on the same check that was made in the first pass.
            connection.Open();
            cmdUpdate.Connection = connection;
            cmdUpdate.CommandType = CommandType.Text;
            cmdUpdate.CommandText = EncryptionConstants.UpdateDatalocksQuery;
            cmdUpdate.CommandTimeout = DBCommandTimeout;
            daDataLocks.SelectCommand = cmdUpdate;
            new SqlCommandBuilder(daDataLocks);
            // Clear removes the first pass's rows, so Tables[0] holds only the second query's rows
            // before they are encrypted.
            dsDataLocks.Clear();
            daDataLocks.Fill(dsDataLocks);

            if (!bUpdateFlag)
            {
                CCrypt cEncrypt = new CCrypt();
                foreach (DataRow dr in dsDataLocks.Tables[0].Rows)
                {
                    dr["dlk_Key"] = cEncrypt.EncryptString(dr["dlk_Key"].ToString());
                }

                daDataLocks.Update(dsDataLocks);
            }

            connection.Close();
            daDataLocks.Dispose();
            cmdUpdate.Dispose();
            return true;
        }
        catch (Exception ex)
        {
            // Every object is closed or disposed on failure, but rows already written by an
            // earlier Update stay in the database.
            if (connection != null)
            {
                connection.Close();
            }

            if (daDataLocks != null)
            {
                daDataLocks.Dispose();
            }

            if (cmdUpdate != null)
            {
                cmdUpdate.Dispose();
            }

            CErrorLog.GetInstance().ShowMessage(ex);
            return false;
        }
    }

    private void txtNumberofRetriesForBusy_ValueChanged(object sender, EventArgs e)
    {
        btnApply.Enabled = true;
    }

    private void txtDisconnectTimeout_Leave(object sender, EventArgs e)
    {
        txtDisconnectTimeout.Value = txtDisconnectTimeout.Value;
    }

    /// <summary>
    /// Enables the user name and password fields only when authentication index 1 is selected. The
    /// file locations tab is then marked as changed.
    /// </summary>
    private void UpdateSQLAuthentication(object sender, EventArgs e)
    {
        bool bEnableCredentials = false;
        if (cboAuthentication.SelectedIndex == 1)
        {
            bEnableCredentials = true;
        }
        else
        {
            bEnableCredentials = false;
        }

        lblEnterUserName.Enabled = bEnableCredentials;
        lblEnterPassword.Enabled = bEnableCredentials;
        txtUserName.Enabled = bEnableCredentials;
        txtPassword.Enabled = bEnableCredentials;

        FileLocationsTabChanged(sender, e);
    }

    public bool Automation
    {
        get => m_bAutomation;
        set => m_bAutomation = value;
    }

    /// <summary>
    /// Runs RunDBOperations when the form loads. Because the handler is async void, any exception
    /// from filling the tabs goes to the UI thread's handler.
    /// </summary>
    private async void CConfigurationDialog_Load(object sender, EventArgs e)
    {
        await RunDBOperations();
    }

    /// <summary>
    /// FillData and FillUOMModemData run one after the other on the UI thread, because both set
    /// control properties directly.
    /// </summary>
    public async Task RunDBOperations()
    {
        FillData();
        FillUOMModemData();
        // Nothing is awaited before this point, so the whole fill finishes before the load handler
        // returns.
        await Task.CompletedTask;
    }

    private void txtEventWarningTimeout_Leave(object sender, EventArgs e)
    {
        txtEventWarningTimeout.Value = txtEventWarningTimeout.Value;
    }

    /// <summary>
    /// Checking the box disables the busy-retry count and unchecking enables it. Either way the
    /// change is reported through Data_Changed.
    /// </summary>
    private void chkModembusyDisable_CheckedChanged(object sender, EventArgs e)
    {
        if (chkModembusyDisable.Checked == true)
        {
            txtNumberofRetriesForBusy.Enabled = false;
        }
        else
        {
            txtNumberofRetriesForBusy.Enabled = true;
        }

        Data_Changed(sender, e);
    }


    private void dgUOMModem_Click(object sender, EventArgs e)
    {
        EnablePanelCallInSettings();
    }

    /// <summary>
    /// Disables Global Settings for panel types 66, 69, 74 and 77 and enables it for all others.
    /// The ID is read from the UOM grid's current row.
    /// </summary>
    private void EnablePanelCallInSettings()
    {
        oUOMModemSettings = CModemSettings.GetInstance();
        CSelectModemDialog selectModemDialog = new CSelectModemDialog();

        short panelTypeID = short.Parse((string)((DataRowView)dgUOMModem.BindingContext[dgUOMModem.DataSource,
            dgUOMModem.DataMember].Current).Row["ID"]);

        switch (panelTypeID)
        {
            case 66:
            case 69:
            case 74:
            case 77:
                btnGlobalSettings.Enabled = false;
                return;
            default:
                btnGlobalSettings.Enabled = true;
                break;
        }
    }


    private void tbpUOM_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// The firmware tab is reloaded after the wizard closes, whatever the result.
    /// </summary>
    private void btnFirmwareImport_Click(object sender, EventArgs e)
    {
        ImportFirmwareWizard wizardDlg = new ImportFirmwareWizard();
        wizardDlg.ShowDialog();
        InitializeFirmwareTab();
    }

    private void btnFirmwareEdit_Click(object sender, EventArgs e)
    {
        DataRow dr = ((DataRowView)dgFirmwareFiles.BindingContext[dgFirmwareFiles.DataSource,
            dgFirmwareFiles.DataMember].Current).Row;

        //Store the current row index
        int iIndex = dgFirmwareFiles.CurrentRowIndex;

        EditFirmware editFirmware = new EditFirmware(
            (string)dr[FirmwareConstants.ID],
            (string)dr[FirmwareConstants.FirmwareVersion],
            (string)dr[FirmwareConstants.FileName],
            (string)dr[FirmwareConstants.ReleaseDate],
            (string)dr[FirmwareConstants.Notes]);

        if (editFirmware.DisplayDialog() == DialogResult.OK)
        {
            InitializeFirmwareTab();
        }

        //Restore the previous row selection
        dgFirmwareFiles.CurrentRowIndex = iIndex;
        dgFirmwareFiles.Select(iIndex);
    }

    /// <summary>
    /// Deletes the current firmware row by its ID after the user confirms, then reloads the tab.
    /// </summary>
    private void btnFirmwareDelete_Click(object sender, EventArgs e)
    {
        if (MessageBox.Show(m_oResourceManger.GetResourceString(ResourceConstants.CONST_CONFIRM_DELETE_TXT,
                ResourceConstants.CONFIRM_DELETE_TXT_DEFAULT) + ResourceConstants.CONFIRM_DELETE_TXT_SUFFIX,
                m_oResourceManger.GetResourceString(ResourceConstants.CONST_CONFIRM_DELETE,
                    ResourceConstants.CONFIRM_DELETE_DEFAULT), MessageBoxButtons.YesNo) == DialogResult.Yes)
        {
            DataRow dr = ((DataRowView)dgFirmwareFiles.BindingContext[dgFirmwareFiles.DataSource,
                dgFirmwareFiles.DataMember].Current).Row;

            ArrayList arrQuery = [];
            arrQuery.Add(dr[FirmwareConstants.ID]);
            CDatabaseManager.GetInstance().DeleteRecord(DataType.Firmware, arrQuery);
            InitializeFirmwareTab();
        }
    }

    private void dgFirmwareFiles_KeyUp(object sender, KeyEventArgs e)
    {
        // The Delete key runs the button's handler, so it asks for the same confirmation.
        if (e.KeyCode == Keys.Delete)
        {
            btnFirmwareDelete.PerformClick();
        }
    }

    private void dgFirmwareFiles_DoubleClick(object sender, EventArgs e)
    {
        if (dgFirmwareFiles.RowClicked)
        {
            btnFirmwareEdit.PerformClick();
        }
    }

    /// <summary>
    /// A null selection is ignored. Otherwise the encryption data is refilled for the chosen key
    /// size.
    /// </summary>
    private void cmbEncryptionKeySize_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (cmbEncryptionKeySize.SelectedItem != null)
        {
            EncryptionKeySize enc = (EncryptionKeySize)cmbEncryptionKeySize.SelectedItem;
            FillEncryptionData(enc.KeySize);
        }
    }

    /// <summary>
    /// Tests the cellular service with the current form values, not the saved ones, and shows the
    /// result in a message box. Any exception is shown as its message.
    /// </summary>
    private void OnCellularTestClick(object sender, EventArgs e)
    {
        try
        {
            string errorMessage = string.Empty;
            // The test is blocked only when proxy use is checked and both the proxy URL and the
            // port are blank. If only one of them is blank, the test goes ahead.
            if (chkCBSUseProxy.Checked == true && txtCBSProxyURL.Text.Trim().Equals(string.Empty)
                                               && txtCBSProxyPort.Text.Trim().Equals(string.Empty))
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceConstants.CONST_PROXY_BLANK,
                        ResourceConstants.PROXY_BLANK_DEFAULT), AppConstants.C_APPLICATION_NAME_TITLE,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            oCellularSettings = CellularSettings.GetInstance();


            oCellularSettings = UpdateCellularObject(oCellularSettings);
            CellularService cs = CellularService.Create(oCellularSettings.CellularDetails);

            Cursor.Current = Cursors.WaitCursor;
            UseWaitCursor = true;
            var ret = cs.TestService(ref errorMessage, true);
            UseWaitCursor = false;
            Cursor.Current = Cursors.Default;


            if (ret == Cellular.WSConnectionStatus.CONNECTION_SUCCESS)
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceConstants.CONST_CELLULAR_VERIFICATION,
                        ResourceConstants.CELLULAR_VERIFICATION_DEFAULT),
                    m_oResourceManger.GetResourceString(ResourceConstants.CONSTOK_TXT,
                        ResourceConstants.OK_TXT_DEFAULT),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                CMessageBox.Show(GetCellularConnectionError(ret),
                    m_oResourceManger.GetResourceString(ResourceConstants.CONSTOK_TXT,
                        ResourceConstants.OK_TXT_DEFAULT),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            oCellularSettings = null; // Free up the memory for our GC
        }
        catch (Exception ex)
        {
            CMessageBox.Show(ex.Message, m_oResourceManger.GetResourceString(ResourceConstants.CONSTOK_TXT,
                    ResourceConstants.OK_TXT_DEFAULT),
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            oCellularSettings = null; // Free up the memory for our GC
        }
    }

    /// <summary>
    /// Starts from the unknown-error message, so any status not listed below keeps it.
    /// UNABLE_REQUEST_FAIL gets that same message.
    /// </summary>
    private string GetCellularConnectionError(Cellular.WSConnectionStatus cellConnection)
    {
        string message =
            m_oResourceManger.GetResourceString(ResourceConstants.CONST_CELLULAR_UNKNOWN_CONNECTION_ERROR,
                ResourceConstants.CELLULAR_UNKNOWN_CONNECTION_ERROR_DEFAULT);
        switch (cellConnection)
        {
            case Cellular.WSConnectionStatus.UNABLE_REQUEST_FAIL:
                message =
                    m_oResourceManger.GetResourceString(ResourceConstants.CONST_CELLULAR_UNKNOWN_CONNECTION_ERROR,
                        ResourceConstants.CELLULAR_UNKNOWN_CONNECTION_ERROR_DEFAULT);
                break;
            case Cellular.WSConnectionStatus.PROXY_SERVER_UNKNOWN_HOST:
                message = m_oResourceManger.GetResourceString(
                    ResourceConstants.CONST_CELLULAR_VERIFICATION_FAILURE_UNKNOWN_HOST,
                    ResourceConstants.CELLULAR_VERIFICATION_FAILURE_UNKNOWN_HOST_DEFAULT);
                break;
            case Cellular.WSConnectionStatus.CONNECTION_SUCCESS:
                message = m_oResourceManger.GetResourceString(
                    ResourceConstants.CONST_CELLULAR_VERIFICATION_FAILURE_INVALID_CREDENTIALS,
                    ResourceConstants.CELLULAR_VERIFICATION_FAILURE_INVALID_CREDENTIALS_DEFAULT);
                break;
            case Cellular.WSConnectionStatus.INVALID_SCHEMA:
                message =
                    m_oResourceManger.GetResourceString(
                        ResourceConstants.CONST_CELLULAR_VERIFICATION_FAILURE_INVALID_SCHEMA,
                        ResourceConstants.CELLULAR_VERIFICATION_FAILURE_INVALID_SCHEMA_DEFAULT);
                break;
            case Cellular.WSConnectionStatus.HTTP401_REQUEST_NOT_AUTHORIZED:
                message = m_oResourceManger.GetResourceString(
                    ResourceConstants.CONST_CELLULAR_VERIFICATION_FAILURE_REQUEST_NOT_AUTHORIZED,
                    ResourceConstants.CELLULAR_VERIFICATION_FAILURE_REQUEST_NOT_AUTHORIZED_DEFAULT);
                break;
            case Cellular.WSConnectionStatus.MALFORMED_XML:
                message =
                    m_oResourceManger.GetResourceString(
                        ResourceConstants.CONST_CELLULAR_VERIFICATION_FAILURE_MALFORMED_XML,
                        ResourceConstants.CELLULAR_VERIFICATION_FAILURE_MALFORMED_XML_DEFAULT);
                break;
        }

        return message;
    }

    private void OnDefaultCredentilasStateChange(bool flag)
    {
    }

    private void chkUseDefaultCredentials_CheckedChanged(object sender, EventArgs e)
    {
    }

    private void OnUseProxyChange(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Changes the object it is given and returns that same object. Text fields are trimmed, but
    /// the two passwords are kept exactly as typed.
    /// </summary>
    private CellularSettings UpdateCellularObject(CellularSettings objCellular)
    {
        objCellular.CellularDetails.WSUser = txtWSUserName.Text.Trim();
        objCellular.CellularDetails.WSPassword = txtWSPassword.Text;
        objCellular.CellularDetails.WSPartnerID = txtWSPartnerID.Text.Trim();

        objCellular.CellularDetails.UseProxy = chkCBSUseProxy.Checked;
        objCellular.CellularDetails.ProxyURL = txtCBSProxyURL.Text.Trim();
        objCellular.CellularDetails.ProxyPort = txtCBSProxyPort.Text.Trim();
        objCellular.CellularDetails.UseDefaultCredentials = chkCBSUseDefaultCredentials.Checked;
        objCellular.CellularDetails.ProxyUser = txtCBSProxyUserName.Text.Trim();
        objCellular.CellularDetails.ProxyPassword = txtCBSProxyPassword.Text;
        objCellular.CellularDetails.ProxyDomain = txtCBSDomainName.Text.Trim();

        DataTable dt = CDatabaseManager.GetInstance().GetDataTable(DataTableConstants.CONST_RPS_CLOUD_SERVICE);
        if ((dt != null) && (dt.Rows.Count > 0))
        {
            // The web service URL is taken from the first cloud-service row matching the filter
            // built from CONSTID followed by 1. With no table, no match or a DBNull value, the
            // existing URL is kept.
            DataRow[] drs = dt.Select(ResourceConstants.CONSTID + 1);
            if ((drs != null) && (drs.Length > 0) && (drs[0][ResourceConstants.CONSTSERVICE_URL] != DBNull.Value))
            {
                objCellular.CellularDetails.WebServiceURL = drs[0][ResourceConstants.CONSTSERVICE_URL].ToString();
            }
        }

        return objCellular;
    }

    /// <summary>
    /// The dirty flag is cleared only when the fill succeeds. After an exception the message is
    /// shown and the flag keeps its earlier value.
    /// </summary>
    private void InitializeCelularTab()
    {
        try
        {
            FillCellularTabData();
            m_bDirtyCellular = false;
        }
        catch (Exception ex)
        {
            CMessageBox.Show(ex.Message, m_oResourceManger.GetResourceString(AppConstants.C_OBJECT_NULL,
                    ResourceConstants.CONSTHELP_TXT),
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
