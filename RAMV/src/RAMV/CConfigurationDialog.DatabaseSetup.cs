/*
 * Handles part of the configuration dialog: tab switching, per-user grid column widths and
 * database setup. Switching a tab resizes the tab controls, toggles the expert-mode settings and
 * points the help provider at a topic for that tab. The grid column widths are read from and
 * written to per-user registry keys that share one naming scheme. Setup work builds connection
 * strings from the server, authentication, user, password and database controls, then runs a
 * creation script and inserts the default DAT files. An upgrade backs the database up, clears the
 * connection pools, creates the database again and restores the backup, and the dirty flags and
 * Apply button record unsaved edits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.DirectoryServices;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using RAMV.ConfigurationSettings;
using RAMV.GlobalSettings;
using RAMV.UTIL;

namespace RAMV
{
public partial class CConfigurationDialog : System.Windows.Forms.Form
{
#region Event Handlers
/// <summary>
/// Event handler for Connectivity Tab change event
/// </summary>
private void TabConnectivityChanged()
{
    // SelectedTab can be null, for example while the tabs are being rebuilt. The field then keeps
    // the name of the tab selected before, and the rest of the method works on that tab.
    if (tbConnectivity.SelectedTab != null)
    {
        sSeletedPanelSpecificTabName = tbConnectivity.SelectedTab.Name;
    }
    // Only the three panel-specific tabs pass false to DisableExpertModeSettings; every other tab
    // passes true and gets a fixed height of 404.
    if (sSeletedPanelSpecificTabName == CConstants.PANEL_SPECIFIC_TAB_NAME || sSeletedPanelSpecificTabName == CConstants.WATCHDOG_PANEL_SPECIFIC_TAB_NAME || sSeletedPanelSpecificTabName == CConstants.AUXILIARY_PANEL_SPECIFIC_TAB_NAME)
    {
        DisableExpertModeSettings(false);
    }
    else
    {
        DisableExpertModeSettings(true);
        tbConnectivity.Height = 404;
    }
    // The master tab control first stops just above the expert-mode checkbox. The panel-specific
    // cases below override this height.
    tbMasterConfig.Height = chkExpertMode.Top - 13;

    // Each case sets the help namespace, the navigator and a keyword read from resources. A tab
    // not listed here keeps whatever help keyword was set before.
    switch (sSeletedPanelSpecificTabName)
    {
        case CConstants.SECURITY_TAB_NAME:
            oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
            oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
            oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(CRPSConstants.IDS_SEC_FORM
                    , CRPSConstants.IDS_SEC_TOPIC));
            break;
        case CConstants.PANEL_SPECIFIC_TAB_NAME:
            // The panel-specific tabs stretch the master tab control down to 12 pixels above the
            // OK button and make the connectivity tabs 456 high, instead of 404.
            DisableExpertModeSettings(false);
            tbMasterConfig.Height = btnOk.Top - 12;
            tbConnectivity.Height = 456;
            // Invalidate followed by Update repaints the resized tab control at once, rather than
            // on a later paint message.
            tbMasterConfig.Invalidate();
            tbMasterConfig.Update();
            oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
            oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
            oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(CRPSConstants.IDS_GLOB_FORM
                    , CRPSConstants.IDS_GLOB_TOPIC));
            break;
        case CConstants.MODEM_TAB_NAME:
            oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
            oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
            oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(CRPSConstants.IDS_MODEM_FORM
                    , CRPSConstants.IDS_MODEM_TOPIC));
            break;
        case CConstants.WATCHDOG_PANEL_SPECIFIC_TAB_NAME:
            // Same resizing as the panel-specific tab, with the watchdog help topic.
            DisableExpertModeSettings(false);
            tbMasterConfig.Height = btnOk.Top - 12;
            tbConnectivity.Height = 456;
            tbMasterConfig.Invalidate();
            tbMasterConfig.Update();
            oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
            oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
            oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(CRPSConstants.IDS_WATCHDOG_FORM
                    , CRPSConstants.IDS_WATCHDOG_TOPIC));
            break;
        case CConstants.AUXILIARY_PANEL_SPECIFIC_TAB_NAME:
            // Same resizing as the panel-specific tab, with the auxiliary help topic.
            DisableExpertModeSettings(false);
            tbMasterConfig.Height = btnOk.Top - 12;
            tbConnectivity.Height = 456;
            tbMasterConfig.Invalidate();
            tbMasterConfig.Update();
            oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
            oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
            oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(CRPSConstants.IDS_AUXILIARY_FORM
                    , CRPSConstants.IDS_AUXILIARY_TOPIC));
            break;
        case CConstants.VPN_TAB_NAME:
            oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
            oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
            oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(CRPSConstants.IDS_VPN_FORM
                    , CRPSConstants.IDS_VPN_TOPIC));
            break;
    }
}
/// <summary>
/// Event handler for Firmware Tab change event
/// </summary>
private void TabFirmwareChanged()
{
    // As with the connectivity tabs, a null selection keeps the firmware tab name stored earlier.
    if (tbFirmware.SelectedTab != null)
    {
        sSeletedFirmwareTabName = tbFirmware.SelectedTab.Name;
    }
    // The height is reset on every firmware tab change, but only the firmware file tab changes the
    // help topic. Other tabs keep the previous keyword.
    tbMasterConfig.Height = chkExpertMode.Top - 13;
    // Change the help topic on tab change in Firmware
    if (sSeletedFirmwareTabName == CConstants.FIRMWAREFILE_TAB_NAME)
    {
        oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
        oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
        oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(CRPSConstants.IDS_SYSTEMOPTFIRFILE_FORM
                , CRPSConstants.IDS_SYSTEMOPTFIRFILE_TOPIC));
    }
}
/// <summary>
/// Event handler for Inactive time out check box change event
/// </summary>
/// <param name="sender">Sender is the Inactive time out check box</param>
/// <param name="e">Any event arguments</param>
private void chkInactivityDisable_CheckedChanged(Object sender, EventArgs e)
{
    // While inactivity disconnect is switched off, both timeout boxes are disabled so no value can
    // be typed. Clearing the checkbox enables both again.
    if (chkInactivityDisable.Checked)
    {
        txtDisconnectIn.Enabled = false;
        txtDisconnectTimeout.Enabled = false;
    }
    else
    {
        txtDisconnectIn.Enabled = true;
        txtDisconnectTimeout.Enabled = true;
    }
    // The change is passed on to Data_Changed so that Apply becomes available.
    Data_Changed(sender, e);
} // chkInactivityDisable_CheckedChanged(object sender, EventArgs e)
/// <summary>
/// Event handler for Dealer Info Radion button change event
/// </summary>
/// <param name="sender">Sender is the Dealer Info Radio buttons</param>
/// <param name="e">Any event arguments</param>
private void OnRadioButtonChange(Object sender, EventArgs e)
{
    // Marks the dealer information as changed, so it counts as unsaved along with the other dirty
    // flags, and makes Apply available.
    m_bDirtyDealerInfo = true;
    btnApply.Enabled = true;
}
/// <summary>
/// Event handler for Data Changed event
/// </summary>
/// <param name="sender">Sender is the Modem Specific Data grid</param>
/// <param name="e">Any event arguments</param>
private void Data_Changed(Object sender, ItemCheckEventArgs e)
{
    // Any checked-item change in the grid only enables Apply. It sets no dirty flag.
    btnApply.Enabled = true;
} // Data_Changed(Object sender, ItemCheckEventArgs e)
#endregion
/// <summary>
/// Method to check whether to restart the application or not
/// </summary>
public bool Restart
{
    get
    {
        return m_bRestart;
    }
    set
    {
        m_bRestart = value;
    }
}
/// <summary>
/// Property to set the visiblity of Tab page for Standard RPS or UOM RPS
/// Need to call this before the dialog is shown
/// </summary>
public bool TabPageVisiblity
{
    get
    {
        return m_bVisibility;
    }
    set
    {
        m_bVisibility = value;
    }
}
/// <summary>
/// Property to check whether to logout the app
/// No need for value
/// </summary>
public bool LogoutApp
{
    get
    {
        // This property is read-only. m_bLogoutApp is set elsewhere in the class.
        return m_bLogoutApp;
    }
}
/// <summary>
/// Method to check whether to show the data lock tab
/// </summary>
public bool ShowDataLockTab()
{
    // CreateSubKey opens the HKLM key, or creates it if it is absent. A missing value (a machine the
    // installer has not set up) shows the tab, and a non-numeric value makes int.Parse throw. Any
    // nonzero number shows the tab.
    return ((int.Parse(Registry.LocalMachine.CreateSubKey(CGlobalSettings.CONFIGDIALOG_REGISTRYKEY_PATH).GetValue(CRPSConstants.CONFIGDIALOG_REGISTRYKEY_HIDEDRIVELOCKTAB, "1").ToString()))) != 0 ? true : false;
}
/// <summary>
/// OK and Apply stay disabled while the database name or server name is blank after trimming, or
/// while SQL authentication (index 1) has a blank user name. A blank password is accepted. For
/// example, server "SRV", database "RPS", index 1 and user "" disables both buttons.
/// </summary>
private void FileLocationsTabChanged(object sender, EventArgs e)
{
    if ((txtDatabaseName.Text.Trim() == CConstants.BLANK) || (cboSQLServerName.Text.Trim() == CConstants.BLANK)
        || ((cboAuthentication.SelectedIndex == 1) && (txtUserName.Text.Trim() == CConstants.BLANK)))
    {
        btnOk.Enabled = false;
        btnApply.Enabled = false;
    }
    else
    {
        btnApply.Enabled = true;
        // The file-location dirty flag is set only when the entries pass the checks above.
        m_bDirtyFileLocation = true;
        btnOk.Enabled = true;
    }
    // Any edit here hides the last-activity summary controls and disables Upgrade, so an upgrade
    // cannot run with edited connection settings that have not been applied.
    HideLastActivitySummaryRelatedControls();
    btnUpgrade.Enabled = false;
}

#region Public Access
/// <summary>
/// Get or set the Logged User name
/// </summary>
public string LoggedUser
{
    get { return m_sLoggedUserName; }
    set { m_sLoggedUserName = value; }
}
/// <summary>
/// Get or set the Logged Operator GUID
/// </summary>
public string LoggedOperatorGUID
{
    get { return m_sLoggedOperatorGUID; }
    set { m_sLoggedOperatorGUID = value; }
}
#endregion
#region Screen Settings
/// <summary>
/// Method to Load the screen settings
/// </summary>
private void LoadScreenSettings()
{
    // Each allowed grid reads its column widths from its own registry key. The value name is
    // CONFIGURATION_GRID_COLUMN followed by the column index, for example index 2 gives that
    // prefix plus "2". The stored value -1 keeps the width set in the designer.
    string sValue;
    // load the security settings
    if (oSecuritySettings.OperationAllowed(SecuredOperations.enumEditSecuritySettings))
    {
        for (int i = 0; i < dgSecurity.TableStyles[0].GridColumnStyles.Count; i++)
        {
            sValue = CGlobalSettings.ReadUserConfigRegKey(CConstants.SECURITY_REGISTRY, CConstants.CONFIGURATION_GRID_COLUMN + i.ToString(),
                CConstants.DEFAULT_CONFIGURATION_GRID_COLUMN);
            // int.Parse throws on a stored value that is not a number. Nothing in this method
            // catches that exception, so it reaches the caller.
            int width = int.Parse(sValue);
            if (width != -1)
            {
                dgSecurity.TableStyles[0].GridColumnStyles[i].Width = width;
            }
        }
        // After the widths are applied, the last column is resized by SetLastColumnMaxSize. Some
        // grids pass true and others false.
        dgSecurity.SetLastColumnMaxSize(true);
    }
    // load the modem settings
    if (oSecuritySettings.OperationAllowed(SecuredOperations.enumEditModemSettings))
    {
        for (int i = 0; i < dgModem.TableStyles[0].GridColumnStyles.Count; i++)
        {
            sValue = CGlobalSettings.ReadUserConfigRegKey(CConstants.MODEM_REGISTRY, CConstants.CONFIGURATION_GRID_COLUMN + i.ToString(),
                CConstants.DEFAULT_CONFIGURATION_GRID_COLUMN);
            int width = int.Parse(sValue);
            if (width != -1)
            {
                dgModem.TableStyles[0].GridColumnStyles[i].Width = width;
            }
        }
        dgModem.SetLastColumnMaxSize(false);
    }
    // load the Encryption settings
    if (oSecuritySettings.OperationAllowed(SecuredOperations.enumEditEncryptionSettings))
    {
        for (int i = 0; i < dgEncryption.TableStyles[0].GridColumnStyles.Count; i++)
        {
            sValue = CGlobalSettings.ReadUserConfigRegKey(CConstants.ENCRYPTION_REGISTRY, CConstants.CONFIGURATION_GRID_COLUMN + i.ToString(),
                CConstants.DEFAULT_CONFIGURATION_GRID_COLUMN);
            int width = int.Parse(sValue);
            if (width != -1)
            {
                dgEncryption.TableStyles[0].GridColumnStyles[i].Width = width;
            }
        }
        dgEncryption.SetLastColumnMaxSize(true);
    }
    // load the Datalock settings
    if ((oSecuritySettings.OperationAllowed(SecuredOperations.enumEditDataLockSettings)) && (ShowDataLockTab()))
    {
        for (int i = 0; i < dgDatalock.TableStyles[0].GridColumnStyles.Count; i++)
        {
            sValue = CGlobalSettings.ReadUserConfigRegKey(CConstants.DATALOCK_REGISTRY, CConstants.CONFIGURATION_GRID_COLUMN + i.ToString(),
                CConstants.DEFAULT_CONFIGURATION_GRID_COLUMN);
            int width = int.Parse(sValue);
            if (width != -1)
            {
                dgDatalock.TableStyles[0].GridColumnStyles[i].Width = width;
            }
        }
        dgDatalock.SetLastColumnMaxSize(true);
    }
    // load the UOM settings
    if (oSecuritySettings.OperationAllowed(SecuredOperations.enumEditUOMSettings) && CUOMSettings.bShowUOM)
    {
        for (int i = 0; i < dgUOMModem.TableStyles[0].GridColumnStyles.Count; i++)
        {
            sValue = CGlobalSettings.ReadUserConfigRegKey(CConstants.UOM_REGISTRY, CConstants.CONFIGURATION_GRID_COLUMN + i.ToString(),
                CConstants.DEFAULT_CONFIGURATION_GRID_COLUMN);
            int width = int.Parse(sValue);
            if (width != -1)
            {
                dgUOMModem.TableStyles[0].GridColumnStyles[i].Width = width;
            }
        }
        dgUOMModem.SetLastColumnMaxSize(false);
    }
    // load the Firmware File settings
    if (oSecuritySettings.OperationAllowed(SecuredOperations.enumEditFirmwareUpdateSettings))
    {
        for (int i = 0; i < dgFirmwareFiles.TableStyles[0].GridColumnStyles.Count; i++)
        {
            sValue = CGlobalSettings.ReadUserConfigRegKey(CConstants.FIRMWARE_REGISTRY, CConstants.CONFIGURATION_GRID_COLUMN + i.ToString(),
                CConstants.DEFAULT_CONFIGURATION_GRID_COLUMN);
            int width = int.Parse(sValue);
            if (width != -1)
            {
                dgFirmwareFiles.TableStyles[0].GridColumnStyles[i].Width = width;
                // The validate-XML-path column is forced to width 0 after its stored width is
                // applied, which hides it. This happens only when the stored value is not -1. With
                // -1, the designer width is kept for that column as well.
                if (dgFirmwareFiles.TableStyles[0].GridColumnStyles[i].MappingName == CRPSConstants.FIRMWAREFILE_VALIDATEXMLPATH)
                {
                    dgFirmwareFiles.TableStyles[0].GridColumnStyles[i].Width = 0;
                }
            }
        }
        dgFirmwareFiles.SetLastColumnMaxSize(true);
    }
    // Load VPN details grid setting
    if (oSecuritySettings.OperationAllowed(SecuredOperations.enumEditVPNSettings))
    {
        for (int i = 0; i < dgVPNDetails.TableStyles[0].GridColumnStyles.Count; i++)
        {
            // The VPN key name comes from CRPSConstants, while the other grids use CConstants.
            // SaveScreenSettings uses the same constant.
            sValue = CGlobalSettings.ReadUserConfigRegKey(CRPSConstants.VPN_REGISTRY, CConstants.CONFIGURATION_GRID_COLUMN + i.ToString(),
                CConstants.DEFAULT_CONFIGURATION_GRID_COLUMN);
            int width = int.Parse(sValue);
            if (width != -1)
            {
                dgVPNDetails.TableStyles[0].GridColumnStyles[i].Width = width;
            }
        }
        dgVPNDetails.SetLastColumnMaxSize(true);
    }
} // LoadScreenSettings()
/// <summary>
/// Method to save the screen settings
/// </summary>
private void SaveScreenSettings()
{
    // Without security settings there is no way to know which grids were loaded, so nothing is
    // saved.
    if (oSecuritySettings == null)
        return;
    // Each grid is saved under the same permission checks as in LoadScreenSettings. A write
    // failure for the security grid is not caught and reaches the caller. For the other grids, a
    // failure ends that grid's loop silently and the next grid is still saved.
    if (oSecuritySettings.OperationAllowed(SecuredOperations.enumEditSecuritySettings))
    {
        for (int i = 0; i < dgSecurity.TableStyles[0].GridColumnStyles.Count; i++)
        {
            // Widths are written under the same value names that LoadScreenSettings reads back. A
            // hidden column saved as 0 is loaded as 0, not as -1.
            CGlobalSettings.WriteUserConfigRegKey(CConstants.SECURITY_REGISTRY, CConstants.CONFIGURATION_GRID_COLUMN + i.ToString(), dgSecurity.TableStyles[0].GridColumnStyles[i].Width.ToString());
        }
    }
    if (oSecuritySettings.OperationAllowed(SecuredOperations.enumEditModemSettings))
    {
        try
        {
            for (int i = 0; i < dgModem.TableStyles[0].GridColumnStyles.Count; i++)
            {
                CGlobalSettings.WriteUserConfigRegKey(CConstants.MODEM_REGISTRY, CConstants.CONFIGURATION_GRID_COLUMN + i.ToString(), dgModem.TableStyles[0].GridColumnStyles[i].Width.ToString());
            }
        }
        catch { }
    }
    if (oSecuritySettings.OperationAllowed(SecuredOperations.enumEditEncryptionSettings))
    {
        try
        {
            for (int i = 0; i < dgEncryption.TableStyles[0].GridColumnStyles.Count; i++)
            {
                CGlobalSettings.WriteUserConfigRegKey(CConstants.ENCRYPTION_REGISTRY, CConstants.CONFIGURATION_GRID_COLUMN + i.ToString(), dgEncryption.TableStyles[0].GridColumnStyles[i].Width.ToString());
            }
        }
        catch { }
    }
    // These conditions must match LoadScreenSettings, so that widths are written only for grids
    // that were loaded.
    if ((oSecuritySettings.OperationAllowed(SecuredOperations.enumEditDataLockSettings)) && (ShowDataLockTab()))
    {
        try
        {
            for (int i = 0; i < dgDatalock.TableStyles[0].GridColumnStyles.Count; i++)
            {
                CGlobalSettings.WriteUserConfigRegKey(CConstants.DATALOCK_REGISTRY, CConstants.CONFIGURATION_GRID_COLUMN + i.ToString(), dgDatalock.TableStyles[0].GridColumnStyles[i].Width.ToString());
            }
        }
        catch { }
    }
    // UOM widths are saved only while bShowUOM is set, which matches the load.
    if (oSecuritySettings.OperationAllowed(SecuredOperations.enumEditUOMSettings) && CUOMSettings.bShowUOM)
    {
        try
        {
            for (int i = 0; i < dgUOMModem.TableStyles[0].GridColumnStyles.Count; i++)
            {
                CGlobalSettings.WriteUserConfigRegKey(CConstants.UOM_REGISTRY, CConstants.CONFIGURATION_GRID_COLUMN + i.ToString(), dgUOMModem.TableStyles[0].GridColumnStyles[i].Width.ToString());
            }
        }
        catch { }
    }
    if (oSecuritySettings.OperationAllowed(SecuredOperations.enumEditFirmwareUpdateSettings))
    {
        try
        {
            // The hidden validate-XML-path column is saved with width 0, and the load hides it
            // again in any case.
            for (int i = 0; i < dgFirmwareFiles.TableStyles[0].GridColumnStyles.Count; i++)
            {
                CGlobalSettings.WriteUserConfigRegKey(CConstants.FIRMWARE_REGISTRY, CConstants.CONFIGURATION_GRID_COLUMN + i.ToString(),
                    dgFirmwareFiles.TableStyles[0].GridColumnStyles[i].Width.ToString());
            }
        }
        catch { }
    }
    // Save VPN Details grid settings
    if (oSecuritySettings.OperationAllowed(SecuredOperations.enumEditVPNSettings))
    {
        try
        {
            for (int i = 0; i < dgVPNDetails.TableStyles[0].GridColumnStyles.Count; i++)
            {
                CGlobalSettings.WriteUserConfigRegKey(CRPSConstants.VPN_REGISTRY, CConstants.CONFIGURATION_GRID_COLUMN + i.ToString(),
                    dgVPNDetails.TableStyles[0].GridColumnStyles[i].Width.ToString());
            }
        }
        catch { }
    }
} // SaveScreenSettings() 
#endregion

#region Private Methods
/// <summary>
/// Method to add the Com Ports
/// </summary>
private void AddComPorts()
{
    // Adds sixteen entries, COM_PORT followed by 1 through 16, in that order. Index 0 of the list
    // is therefore port 1.
    for (int i = 1; i <= 16; i++)
    {
        string com = CRPSConstants.COM_PORT + i.ToString();
        cmbCommunicationsPort.Items.Add(com);
    }
}
/// <summary>
/// Event handler for AutoSave check box change event
/// </summary>
/// <param name="sender">Sender is the AutoSave check box</param>
/// <param name="e">Any event arguments</param>
private void chkAutoSave_CheckedChanged(object sender, EventArgs e)
{
    btnApply.Enabled = true;
}
/// <summary>
/// Refreshes the server name droplist
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
private void btnRefresh_Click(object sender, EventArgs e)
{
    // The list is cleared first so that repeated refreshes do not add duplicates. Each result of
    // SqlServerInfo.Seek adds its ServerName.
    cboSQLServerName.Items.Clear();
    foreach (SqlServerInfo server in SqlServerInfo.Seek())
    {
        cboSQLServerName.Items.Add(server.ServerName);
    }
} // btnRefresh_Click()
/// <summary>
/// Creates the RPS datbase if it is not already present
/// Creates the ModemGUID, ModemType, DATFStream from the DAT files
/// Writes the default DAT file into database
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
private void btnCreate_Click(object sender, EventArgs e)
{
    // The credentials must pass checkDBCredentialsValidation before any database work starts.
    if (!checkDBCredentialsValidation())
        return;

    IsUpgradeDatabase = false;
    bool isDatabaseCreated = true;
    // Whether creation succeeded is reported to the user by message boxes, so the ref result is
    // not read here.
    CreateDatabase(false, ref isDatabaseCreated);
}
#region CreateDatabase
/// <summary>
/// This function creates the database
/// </summary>
public void CreateDatabase(bool bAutomatic, ref bool isDatabaseCreated)
{
    SqlConnection oSQLConn = null;
    SqlCommand oSQLCommand = null;
    try
    {
        // The checks run in this order: server name, user name under SQL authentication, then
        // database name. Each failure shows an error and returns before any database call.
        // isDatabaseCreated keeps the value the caller passed in.
        if (cboSQLServerName.Text.Trim() == CConstants.BLANK)
        {
            CMessageBox.Show(m_oResourceManger.GetResourceString(CRPSConstants.IDS_MSGP_ENTER
                    , CRPSConstants.IDS_VALID_SQL_SERVER_NAME)
                , m_oResourceManger.GetResourceString(CRPSConstants.IDS_WARNING
                    , CRPSConstants.IDS_INVALID_SETTINGS), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
        }
        if ((cboAuthentication.SelectedIndex == 1) && (txtUserName.Text.Trim() == CConstants.BLANK))
        {
            CMessageBox.Show(m_oResourceManger.GetResourceString(CRPSConstants.IDS_ENTER, CRPSConstants.IDS_USER_NAME)
                , m_oResourceManger.GetResourceString(CRPSConstants.IDS_WARNING
                    , CRPSConstants.IDS_INVALID_SETTINGS), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
        }
        if (txtDatabaseName.Text.Trim() == CConstants.BLANK)
        {
            CMessageBox.Show(m_oResourceManger.GetResourceString(CRPSConstants.IDS_MSGP_ENTER_DB, CRPSConstants.IDS_VALID_DB_NAME)
                , m_oResourceManger.GetResourceString(CRPSConstants.IDS_WARNING, CRPSConstants.IDS_INVALID_SETTINGS)
                , MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
        }
        Cursor.Current = Cursors.WaitCursor;
        string SQLMasterCon = CConstants.BLANK;
        // Index 1 is SQL authentication, which adds the user and password parts; any other index
        // uses the Windows suffix. In each user-entered part, CConstants.QUOTES is replaced by
        // CConstants.AT_THE_RATE_OF. This first connection names no database, because it runs the
        // CREATE DATABASE command.
        if (cboAuthentication.SelectedIndex == 1)
        {
            SQLMasterCon = CGlobalSettings.SQL_CONNECTION_STRING_SERVER + cboSQLServerName.Text.Replace(CConstants.QUOTES, CConstants.AT_THE_RATE_OF)
                + CGlobalSettings.SQL_CONNECTION_STRING_UID + txtUserName.Text.Replace(CConstants.QUOTES, CConstants.AT_THE_RATE_OF)
                + CGlobalSettings.SQL_CONNECTION_STRING_PWD + txtPassword.Text.Replace(CConstants.QUOTES, CConstants.AT_THE_RATE_OF)
                + CGlobalSettings.SQL_PWD_CONNECT_STRING_SUFFIX;
        }
        else
        {
            SQLMasterCon = CGlobalSettings.SQL_CONNECTION_STRING_SERVER + cboSQLServerName.Text.Replace(CConstants.QUOTES, CConstants.AT_THE_RATE_OF)
                + CGlobalSettings.SQL_WINNT_CONNECT_STRING_SUFFIX;
        }
        // The name is bracket-quoted and any closing bracket inside it is doubled. For example,
        // RPS]X becomes [RPS]]X].
        string sQuotedDatabaseName = "[" + txtDatabaseName.Text.Trim().Replace("]", "]]") + "]";
        // The quoted name replaces the APP_DATABASE_STRING token in the creation command template.
        string SQLCreateDB = CConstants.CREATE_DATABASE_COMMAND.Replace(CConstants.APP_DATABASE_STRING, sQuotedDatabaseName);
        oSQLConn = new SqlConnection(SQLMasterCon);
        SqlCommand oCreateDBCmd = new SqlCommand(SQLCreateDB, oSQLConn);
        oCreateDBCmd.CommandTimeout = this.DBCommandTimeout;
        oCreateDBCmd.Connection.Open();
        oCreateDBCmd.ExecuteNonQuery();
        oCreateDBCmd.Connection.Close();
        oCreateDBCmd.Dispose();
        // The second connection string adds the database part, using the entered name with the
        // same quote replacement, so the script runs inside the new database.
        if (cboAuthentication.SelectedIndex == 1)
        {
            SQLMasterCon = CGlobalSettings.SQL_CONNECTION_STRING_SERVER + cboSQLServerName.Text.Replace(CConstants.QUOTES, CConstants.AT_THE_RATE_OF)
                + CGlobalSettings.SQL_CONNECTION_STRING_UID + txtUserName.Text.Replace(CConstants.QUOTES, CConstants.AT_THE_RATE_OF)
                + CGlobalSettings.SQL_CONNECTION_STRING_PWD + txtPassword.Text.Replace(CConstants.QUOTES, CConstants.AT_THE_RATE_OF)
                + CGlobalSettings.SQL_CONNECTION_STRING_DATABASE + txtDatabaseName.Text.Replace(CConstants.QUOTES, CConstants.AT_THE_RATE_OF)
                + CGlobalSettings.SQL_PWD_CONNECT_STRING_SUFFIX;
        }
        else
        {
            SQLMasterCon = CGlobalSettings.SQL_CONNECTION_STRING_SERVER + cboSQLServerName.Text.Replace(CConstants.QUOTES, CConstants.AT_THE_RATE_OF)
                + CGlobalSettings.SQL_CONNECTION_STRING_DATABASE + txtDatabaseName.Text.Replace(CConstants.QUOTES, CConstants.AT_THE_RATE_OF)
                + CGlobalSettings.SQL_WINNT_CONNECT_STRING_SUFFIX;
        }
        oSQLConn = new SqlConnection(SQLMasterCon);
        // The script path is the SQL folder followed by the configuration script file name.
        string directoryPath = CGlobalSettings.GetFolderValue(FolderType.enumSQLDir);
        directoryPath += CConstants.IXDALIN_RPS_CONFIG_SQL_FILE;
        // The retry counter and the upgrade flag are reset before the script runs.
        DBRetryCount = 0;
        IsUpgradeDatabase = false;
        // ExecuteSql shows its own error and returns false on the first failing batch. It closes
        // the connection in every case, which is why the connection is opened again below.
        bool bRet = ExecuteSql(oSQLConn, directoryPath);
        // A failure while checking the service user's permissions is ignored, so it cannot make
        // creation fail.
        try
        {
            if (bRet == true)
            {
                CheckDBPermissionForUnattended(cboSQLServerName.Text, txtDatabaseName.Text, txtUserName.Text, txtPassword.Text,
                        cboAuthentication.SelectedIndex.ToString());
            }
        }
        catch (Exception)
        { }
        Cursor.Current = Cursors.Default;
        if (bRet == true)
        {
            oSQLConn.Open();
            // INSERT_LOGFILE_VALUES is executed as a reader. Column 0 of each row is a panel type
            // and column 1 a DAT file name.
            oSQLCommand = new SqlCommand(CConstants.INSERT_LOGFILE_VALUES, oSQLConn);
            oSQLCommand.CommandTimeout = this.DBCommandTimeout;
            SqlDataReader oReader = oSQLCommand.ExecuteReader();
            if (oReader.HasRows)
            {
                while (oReader.Read())
                {
                    string sPanelType = oReader[0].ToString();
                    string sDatFileName = oReader[1].ToString();
                    // Each row is written through a separate connection opened by
                    // WriteDefaultDATFileInDatabase, because the open reader keeps oSQLConn busy.
                    // A failure thrown from there ends this loop and reaches the catch below.
                    WriteDefaultDATFileInDatabase(sPanelType, sDatFileName, SQLMasterCon);
                }
            }
            oSQLConn.Close();
            oSQLCommand.Dispose();
            // Automatic runs, such as the upgrade, skip the success message.
            if (!bAutomatic)
            {
                CMessageBox.Show(m_oResourceManger.GetResourceString(CRPSConstants.IDS_MSGP_CREATE_DATABASE_SUCCESS
                        , CRPSConstants.IDS_SAT_S)
                    , m_oResourceManger.GetResourceString(CRPSConstants.IDS_CONFIRMATION
                        , CRPSConstants.IDS_CREATE_DATABASE)
                    , MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // The first character of the stored value is compared with the ON flag; a missing value
            // is OFF. An exception from this point on goes to the catch below, which marks creation
            // as failed even though the database and DAT rows already exist.
            if (Registry.LocalMachine.OpenSubKey(CGlobalSettings.CONFIGDIALOG_REGISTRYKEY_PATH, false).GetValue(CRPSConstants.CONFIGDIALOG_REGISTRYKEY_MODEM_CONNECTSTRING, CConstants.REGISTRY_FLAG_OFF).ToString().Substring(0, 1).Equals(CConstants.REGISTRY_FLAG_ON))
            {
                // The backslash separator joins the arguments in this order: the database folder
                // plus the permissions argument string, server, database, user, password,
                // authentication index and the automatic flag. For example, with server S and
                // database D, the part after the argument string reads \S\D\ and continues with
                // the user.
                string sResFolderStrings = CGlobalSettings.BACK_SLASH_SEPERATOR;
                string sArguments = string.Empty;
                // Form the argument to be passed to the service status application so that we can make the database accessible to service user.
                sArguments = CGlobalSettings.GetDataBaseFolder() + CConstants.UPDATE_DATABASE_PERMISSIONS_ARGUMENT_STRING + sResFolderStrings + cboSQLServerName.Text.Trim()
                    + sResFolderStrings + txtDatabaseName.Text.Trim() + sResFolderStrings + txtUserName.Text.Trim() + sResFolderStrings + txtPassword.Text
                    + sResFolderStrings + cboAuthentication.SelectedIndex.ToString() + sResFolderStrings + bAutomatic.ToString();
                // Start the process
                ProcessStartInfo processStartInfo = new ProcessStartInfo(CGlobalSettings.GetFolderValue(FolderType.enumApp) + CConstants.RPS_SERVICE_STATUS_APP)
                {
                    RedirectStandardOutput = true,
                    RedirectStandardInput = true,
                    RedirectStandardError = true,
                    WindowStyle = ProcessWindowStyle.Normal,
                    UseShellExecute = false,
                    Arguments = sArguments
                };
                // The dialog waits up to two seconds, then checks every two seconds until the
                // helper exits. The UI thread is blocked for the whole time.
                Process process = Process.Start(processStartInfo);
                // Wait for the process to exit
                process.WaitForExit(2000);
                while (!process.HasExited)
                {
                    System.Threading.Thread.Sleep(2000);
                }
            }
        }
        // This is reached only if no exception was thrown. A failed creation script, which
        // ExecuteSql has reported, leaves the database not created.
        isDatabaseCreated = bRet;
    }
    catch (Exception oException)
    {

        // The result is set to false before the cleanup. The original exception is shown inside a
        // DBChangeFailedException with a resource message.
        isDatabaseCreated = false;
        if (oSQLConn != null)
        {
            oSQLConn.Close();
        }
        if (oSQLCommand != null)
        {
            oSQLCommand.Dispose();
        }
        Cursor.Current = Cursors.Default;
        RAMV.ExceptionHandler.DBChangeFailedException oDBChangeFailedException = new RAMV.ExceptionHandler.DBChangeFailedException(
            m_oResourceManger.GetResourceString(CRPSConstants.IDS_FAILED_CREATE_DATABASE_TABLES
                , CRPSConstants.IDS_CREATE_DATABASE_TABLES_ERROR)
            , oException);
        RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(oDBChangeFailedException);
    }
    finally
    {
        // The connection is closed again in every case. Close on a connection that is already
        // closed is allowed.
        if (oSQLConn != null)
        {
            oSQLConn.Close();
        }
        if (oSQLCommand != null)
        {
            oSQLCommand.Dispose();
        }
    }
}
/// <summary>
/// Checks whether RPSSvc user exists on this Machine or not.
/// </summary>
/// <returns></returns>
private bool IsRPSsvcUserExists()
{
    // The path is built from constants around the machine name to reach the local user container.
    DirectoryEntry localMachine = new DirectoryEntry(CConstants.DIRECTORYENTRY_PATH
        + System.Environment.MachineName + CConstants.DIRECTORYENTRY_USERS);
    try
    {
        // Any exception during the lookup, including one for a missing entry, is caught below and
        // counts as the user not existing.
        if (localMachine.Children.Find(CConstants.RPS_SVC_USERNAME, CConstants.DIRECTORYENTRY_USER) != null)
        {
            return true;
        }
        return false;
    }
    catch (Exception)
    {
        return false;
    }
}
/// <summary>
/// Perform check whether RPSsvc user exists or not.
/// If it exists then check the access permissions on DB.
/// </summary>
private void CheckRPSSvcDatabasePermission()
{
    try
    {
        string SQLServerName = cboSQLServerName.Text;
        string dbName = txtDatabaseName.Text;
        string UserName = txtUserName.Text;
        string Password = txtPassword.Text;
        int AuthenticationMode = cboAuthentication.SelectedIndex;
        // The connection uses the dialog's current server, database, credentials and
        // authentication index.
        string sSQLConnStr = CGlobalSettings.GetServerDBConnectString(SQLServerName, dbName, UserName, Password, AuthenticationMode.ToString());
        string sCmd;
        // The batch switches to master and counts the SYSUSERS entries named after this machine
        // followed by \RPSsvc. That name is passed as a parameter.
        sCmd = @"USE MASTER SELECT COUNT(*) FROM SYSUSERS WHERE NAME=@UserName";
        using (SqlConnection sqlConnection = new SqlConnection(sSQLConnStr))
        {
            try
            {
                sqlConnection.Open();
                SqlCommand oCountCommand = new SqlCommand(sCmd, sqlConnection);
                oCountCommand.Parameters.AddWithValue("@UserName", System.Environment.MachineName + @"\RPSsvc");
                // A count above zero stores the ON flag, anything else stores OFF. Each outcome
                // writes its own status line to the installation log.
                if ((int)oCountCommand.ExecuteScalar() > 0)
                {
                    UpdateRegistryDBPermissions(CConstants.REGISTRY_FLAG_ON);
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(CConstants.SUCCESS_CHECK10 + System.Environment.MachineName + CConstants.RPSSVC_USERS_STRING);
                }
                else
                {
                    UpdateRegistryDBPermissions(CConstants.REGISTRY_FLAG_OFF);
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(CConstants.FAILED_CHECK10 + System.Environment.MachineName + CConstants.RPSSVC_USERS_STRING);
                }
            }
            catch (Exception oException)
            {
                // Query failures are logged to the installation log and not passed on. The
                // registry flag then keeps its earlier value.
                CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(oException, CConstants.RPS_APPLICATION, CConstants.RPSSVC_ERROR);
            }
            finally
            {
                if (sqlConnection != null)
                    sqlConnection.Dispose();
            }
        }
    }
    catch (Exception)
    { }
}
/// <summary>
/// Prepare for Non-Interactive
/// Checks for Db Permission if Svc User is present
/// </summary>
/// <param name="sServerName"></param>
/// <param name="sDBName"></param>
/// <param name="sUserName"></param>
/// <param name="sPassword"></param>
/// <param name="sSQLMode"></param>
private void CheckDBPermissionForUnattended(string sServerName, string sDBName, string sUserName, string sPassword, string sSQLMode)
{
    try
    {
        //If the RPSsvc User is present then check DB permisstion for that user.
        if (IsRPSsvcUserExists())
        {
            CheckRPSSvcDatabasePermission();
        }
    }
    catch (Exception)
    { }
    return;
}
/// <summary>
/// Insert registry value to indicate check has been performed on DB Permissions.
/// </summary>
private void UpdateRegistryDBPermissions(string value)
{
    try
    {
        // The root key is opened for writing. If it is absent, nothing is written and nothing is
        // logged.
        RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(CGlobalSettings.REGISTRY_ROOT, true);
        if (registryKey != null)
        {
            // The flag is written as a string value, either REGISTRY_FLAG_ON or REGISTRY_FLAG_OFF,
            // as passed by CheckRPSSvcDatabasePermission.
            registryKey.SetValue(CConstants.CONFIGDIALOG_REGISTRYKEY_INUPDB, value, RegistryValueKind.String);
            registryKey.Close();
        }
    }
    catch (Exception oException)
    {
        // A write failure, such as no write access to the machine hive, is logged and not passed
        // on.
        CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(oException, CConstants.RPS_APPLICATION, CConstants.ADD_INNODE_REGISTRY);
    }
}
/// <summary>
/// Writes the DAT files to the RPSConfig database
/// </summary>
/// <param name="sDatFileName">DAT file name</param>
/// <param name="sSQLConnection">DB connection SSstring</param>
public void WriteDefaultDATFileInDatabase(string sPanelType, string sDatFileName, string sSQLConnection)
{
    SqlCommand cmdDATFDB = null;
    SqlConnection conDATFDB = null;
    try
    {
        // DAT files are read from the temporary DAT folder by file name alone, so sDatFileName
        // must not carry a folder of its own.
        string sDatFileNameFullPath = RAMV.GlobalSettings.CGlobalSettings.GetTempDATFolder() + sDatFileName;
        // The file is decoded with code page 1252.
        StreamReader sr = new StreamReader(sDatFileNameFullPath, Encoding.GetEncoding(1252));
        //get the stream and store in a string
        string sDATFStream = sr.ReadToEnd();
        // Quotes in the content are replaced the same way as in the connection strings before the
        // text is stored.
        sDATFStream = sDATFStream.Replace(CConstants.QUOTES, CConstants.AT_THE_RATE_OF);
        sr.Close();
        conDATFDB = new SqlConnection(sSQLConnection);
        conDATFDB.Open();
        cmdDATFDB = new SqlCommand("Insert into DATF(PanelType, DATFStream,DATFFileName) values(@PanelType, @DATFStream, @DATFFileName)", conDATFDB);
        // A null panel type or file name is stored as an empty string.
        cmdDATFDB.Parameters.AddWithValue("@PanelType", sPanelType ?? string.Empty);
        cmdDATFDB.Parameters.AddWithValue("@DATFStream", sDATFStream);
        cmdDATFDB.Parameters.AddWithValue("@DATFFileName", sDatFileName ?? string.Empty);
        cmdDATFDB.CommandTimeout = this.DBCommandTimeout;
        cmdDATFDB.ExecuteNonQuery();
        cmdDATFDB.Dispose();
        conDATFDB.Close();
    }
    catch (FileNotFoundException)
    {
    }
    catch (Exception oException)
    {
        if (conDATFDB != null)
        {
            conDATFDB.Close();
        }
        if (cmdDATFDB != null)
        {
            cmdDATFDB.Dispose();
        }
        // Any other failure closes the connection and command and is thrown again, which ends the
        // DAT loop in CreateDatabase and reaches its catch.
        throw oException;
    }
}
/// <summary>
/// Backup the RPSsql database. It also blocks all users and kick them out from the database.
/// So that database can be successfully backed up. After backup all users are unblocked.
/// </summary>
/// <param name="sDatabaseName"> Database name</param>
/// <param name="sMasterSQLConn"> Maser DB SQL Connection</param>
/// <param name="sBackupFileName"> Back up file path</param>
public async Task BackupRPSDatabase(string sDatabaseName, string sMasterSQLConn, string sBackupFileName)
{
    string sSQL;
    // A null name becomes []. Closing brackets are doubled, as in CreateDatabase.
    string sQuotedDatabaseName = "[" + (sDatabaseName ?? string.Empty).Replace("]", "]]") + "]";
    // Prepare SQL to block users so that no more users can come.
    sSQL = @"ALTER DATABASE " + sQuotedDatabaseName + " SET SINGLE_USER WITH  ROLLBACK IMMEDIATE";
    // The three steps each use their own connection to the server. A failure in any step is only
    // logged, so the later steps still run, and MULTI_USER is set again even after a failed
    // backup.
    using (SqlConnection sqlConnection = new SqlConnection(sMasterSQLConn))
    {
        try
        {
            sqlConnection.Open();
            // ROLLBACK IMMEDIATE disconnects the other sessions and rolls back their open
            // transactions, so the backup is not blocked by them.
            new SqlCommand(sSQL, sqlConnection).ExecuteNonQuery();
        }
        catch (Exception oException)
        {
            Logging.GetInstance().WriteFile(String.Format(Constants.BLOCKDB_ERROR, sDatabaseName) + oException.Message);
        }
        finally
        {
            if (sqlConnection != null)
                sqlConnection.Dispose();
        }
    }
    using (SqlConnection oSQLConnection = new SqlConnection(sMasterSQLConn))
    {
        SqlCommand oSQLCommand = new SqlCommand();
        // SQL_BACKUP_COMMAND receives the unquoted database name as {0} and the backup file path
        // as {1}.
        string str = string.Format(RAMV.GlobalSettings.CGlobalSettings.SQL_BACKUP_COMMAND, sDatabaseName, sBackupFileName);
        try
        {
            oSQLCommand = new SqlCommand(str);
            oSQLCommand.Connection = oSQLConnection;
            oSQLCommand.CommandTimeout = this.DBCommandTimeout;
            oSQLCommand.Connection.Open();
            oSQLCommand.ExecuteNonQuery();
        }
        catch (Exception oException)
        {
            // A failed backup is only logged. The caller learns the result by checking whether the
            // backup file exists.
            Logging.GetInstance().WriteFile(Constants.BACKUP_ERROR + oException.Message);
        }
        finally
        {
            if (oSQLConnection != null)
                oSQLConnection.Close();
        }
    }
    // Prepare SQL to unblock users to access database
    sSQL = @"ALTER DATABASE " + sQuotedDatabaseName + " SET MULTI_USER WITH NO_WAIT";
    using (SqlConnection sqlConnection = new SqlConnection(sMasterSQLConn))
    {
        try
        {
            sqlConnection.Open();
            new SqlCommand(sSQL, sqlConnection).ExecuteNonQuery();
        }
        catch (Exception oException)
        {
            Logging.GetInstance().WriteFile(String.Format(Constants.UNBLOCKDB_ERROR, sDatabaseName) + oException.Message);
        }
        finally
        {
            if (sqlConnection != null)
                sqlConnection.Dispose();
        }
    }
}
/// <summary>
/// Restore RPSsql database. Block users so that can not kick them out and start new session.
/// </summary>
/// <param name="BackupPath"> Place where backup is located</param>
/// <param name="ConnectionString"> Connection String on master DB</param>
/// <param name="NewDatabaseName"> New Data base, RPS</param>
/// <param name="OldDatabaseName"> Old Database, RPSCurrent</param>
private void RestoreRPSDatabase(string BackupPath, string ConnectionString, string NewDatabaseName, string OldDatabaseName, bool bIsDatabaseCreated)
{
    try
    {
        // Get the SQL Data folder path based upon the connection string supplied
        string SQLDataFolderPath = GetSqlDataFolderPath(ConnectionString);
        // If the back up file does not exist log it and return.
        if (!File.Exists(BackupPath))
        {
            CLogFileManagerInstallationLog.GetInstance().WriteLogFileStatus(CConstants.BACKUP_RPS_SQL_FAILED);
            return;
        }
        string sSqlStatement = string.Empty;
        // If database is created then create RPS as NewDbname rather than RPSCurrent
        if (bIsDatabaseCreated)
        {
            sSqlStatement = string.Format(CConstants.RESTORE_RPS_DATABSE_AS
                , new object[] { NewDatabaseName, BackupPath, OldDatabaseName, SQLDataFolderPath });
        }
        else
        {
            sSqlStatement = string.Format(CConstants.RESTORE_RPS_DATABSE_WITHRAPLACE
                , new object[] { NewDatabaseName, BackupPath, OldDatabaseName, SQLDataFolderPath });
        }
        using (SqlConnection oSQLConnection = new SqlConnection(ConnectionString))
        {
            // Create an instance of SQLCommand and restore the database using the supplied SQL statement 
            // and the SQL COnnection
            SqlCommand oSQLCommand = new SqlCommand();
            try
            {
                oSQLCommand = new SqlCommand(sSqlStatement);
                oSQLCommand.Connection = oSQLConnection;
                oSQLCommand.CommandTimeout = this.DBCommandTimeout;
                // The progress builder is created again before the handler is attached, so each
                // restore starts with empty text and the handler never finds it null.
                m_sbRestoreProgress = new StringBuilder();
                oSQLConnection.InfoMessage += new SqlInfoMessageEventHandler(OnInfoMessageRestore);
                if (oSQLCommand.Connection.State == ConnectionState.Closed)
                    oSQLCommand.Connection.Open();
                oSQLCommand.ExecuteNonQuery();
            }
            catch (UnauthorizedAccessException oUnauthorizedAccessException)
            {
                // Access and SQL errors are wrapped with constant messages. Other exceptions go to
                // the caller unchanged, and the connection is closed in every case.
                throw new Exception(CConstants.RESTORE_DB_PERMISSION_DENIED, oUnauthorizedAccessException);
            }
            catch (SqlException oSQLException)
            {
                throw new Exception(CConstants.RESTORE_DB_INSUFFICIENT_PERMISSION, oSQLException);
            }
            catch (InvalidOperationException oInvalidOperationException)
            {
                throw oInvalidOperationException;
            }
            catch (Exception oException)
            {
                throw oException;
            }
            finally
            {
                //close the connection
                oSQLConnection.Close();
            }
        }
    }
    catch (Exception oException)
    {
        throw oException;
    }
}
#endregion
#endregion

        /// <summary>
        /// Runs a query obtained from RampvHelper.Get on the given server connection and returns
        /// the scalar result as a string. Any failure, including a null result, is logged and gives
        /// an empty string.
        /// </summary>
        private string GetSqlDataFolderPath(string sMasterSQLConn) {
            string DefaultDatafolderLocation = string.Empty;
            try {
                using (SqlConnection SQLConn = new SqlConnection(sMasterSQLConn)) {
                    SQLConn.Open();
                    SqlCommand sqlCMD = new SqlCommand(RampvHelper.Get(build2.buildstr(30,62)), SQLConn);
                    sqlCMD.CommandTimeout = DBCommandTimeout; 
                    DefaultDatafolderLocation = sqlCMD.ExecuteScalar().ToString();
                    sqlCMD.Dispose();
                    SQLConn.Close();
                }
            }
            catch (Exception ex) {
                CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex, RampvHelper.Get(build2.buildstr(24,68)), RampvHelper.Get(build2.buildstr(31,72)));
                return string.Empty;
            }

            return DefaultDatafolderLocation;
        }

        /// <summary>
        /// Every message of each info event is appended to m_sbRestoreProgress with no separator,
        /// in the order the server sends them.
        /// </summary>
        private void OnInfoMessageRestore(Object sender, SqlInfoMessageEventArgs e) {
            foreach (SqlError err in e.Errors) {
                m_sbRestoreProgress.Append(err.Message);
            }
        }


        //Method for Button Click of Upgrade
        private async void btnUpgrade_Click(object sender, EventArgs e)//Backup database call from button upgrade
        {
            try
            {
                // Builds a server connection string from RampvHelper.Get pieces and the dialog's
                // server text. SQL authentication (index 1) appends the user and password parts;
                // any other index appends a different suffix.
                string sMasterSQLConn = RampvHelper.Get(build2.buildstr(2,16)) + cboSQLServerName.Text.Replace(RampvHelper.Get(build2.buildstr(5,29)), RampvHelper.Get(build2.buildstr(1,1)));
                if (cboAuthentication.SelectedIndex == 1)//SQL Authentication
                {
                    sMasterSQLConn += RampvHelper.Get(build2.buildstr(8,17)) + txtUserName.Text.Replace(RampvHelper.Get(build2.buildstr(5,29)), RampvHelper.Get(build2.buildstr(1,1))) + RampvHelper.Get(build2.buildstr(6,21)) + txtPassword.Text.Replace(RampvHelper.Get(build2.buildstr(5,29)), RampvHelper.Get(build2.buildstr(1,1))) + RampvHelper.Get(build2.buildstr(8,26));
                }
                else
                {
                    sMasterSQLConn += RampvHelper.Get(build2.buildstr(9,24));
                }
                string sPath = string.Empty;
                // The stored backup location is split on '@'. Its second part decides between the
                // folder in the first part and the user's temporary folder. A value without '@'
                // throws, and the outer catch then reports the upgrade as failed.
                string GetBackUpPath = StoredProcedure.GetInstance().GetBackUpPath();  
                string[] BckUpValue = GetBackUpPath.Split('@');
                if (BckUpValue[1].ToString() == RampvHelper.Get(build2.buildstr(15,38)))
                {
                    // The file name joins the folder, the database name and the current time, so
                    // each upgrade writes a new file.
                    sPath = GetBackUpPath.Split('@')[0].ToString() + RampvHelper.Get(build2.buildstr(32,82)) + txtDatabaseName.Text + RampvHelper.Get(build2.buildstr(33,83)) + DateTime.Now.ToString(RampvHelper.Get(build2.buildstr(34,84)));

                }
                else
                {
                    string AppDataLocation_Local = System.IO.Path.GetTempPath();
                    string sPath_DatabaseBackup_1 = AppDataLocation_Local;
                    sPath = sPath_DatabaseBackup_1 + RampvHelper.Get(build2.buildstr(32,85)) + txtDatabaseName.Text + RampvHelper.Get(build2.buildstr(33,83)) + DateTime.Now.ToString(RampvHelper.Get(build2.buildstr(34,84)));
                }

                // BackupRPSDatabase contains no await, so it runs to completion on the UI thread
                // before this line continues.
                await BackupRPSDatabase(txtDatabaseName.Text, sMasterSQLConn, sPath);

                // The existence of the file is the only sign that the backup worked. Without it
                // the method returns quietly, with no message and no restore.
                if (File.Exists(sPath))
                {
                    this.Cursor = Cursors.WaitCursor;
                }
                else
                {
                    return;
                }

                this.Cursor = Cursors.WaitCursor;
                //Force db to release file handle on original database, so it can rename database and overwrite it instead of using separate copy.
                string strDBConnection = string.Empty;
                //Integrated Security
                if (cboAuthentication.SelectedIndex == 1)//SQL Authentication
                {
                    strDBConnection = RampvHelper.Get(build2.buildstr(2,16)) + cboSQLServerName.Text.Replace(RampvHelper.Get(build2.buildstr(5,29)), RampvHelper.Get(build2.buildstr(1,1))) + RampvHelper.Get(build2.buildstr(8,17)) + txtUserName.Text.Replace(RampvHelper.Get(build2.buildstr(5,29)), RampvHelper.Get(build2.buildstr(1,1))) + RampvHelper.Get(build2.buildstr(6,21)) + txtPassword.Text.Replace(RampvHelper.Get(build2.buildstr(5,29)), RampvHelper.Get(build2.buildstr(1,1))) + RampvHelper.Get(build2.buildstr(9,25)) + txtDatabaseName.Text.Replace(RampvHelper.Get(build2.buildstr(5,29)), RampvHelper.Get(build2.buildstr(1,1))) + RampvHelper.Get(build2.buildstr(6,22));
                }
                else//Windows Authentication
                {
                    strDBConnection = RampvHelper.Get(build2.buildstr(2,14)) + cboSQLServerName.Text.Replace(RampvHelper.Get(build2.buildstr(5,29)), RampvHelper.Get(build2.buildstr(1,1))) + RampvHelper.Get(build2.buildstr(9,25)) + txtDatabaseName.Text.Replace(RampvHelper.Get(build2.buildstr(5,29)), RampvHelper.Get(build2.buildstr(1,1))) + RampvHelper.Get(build2.buildstr(9,23));
                }

                // Drops pooled connections before the database is created again and restored.
                ClearConnectionPools();

                string OldDatabaseName = txtDatabaseName.Text;

                //Creates a new database on the Server
                bool bisDatabaseCreated = false;
                // Passing true suppresses the success message. If the validation in CreateDatabase
                // returns early, the flag stays false and the restore uses the replace template.
                CreateDatabase(true, ref bisDatabaseCreated);
                
                bool bIsUpgradeComplete = false;

                try
                {                    
                    // The name from the text box fills the NewDatabaseName parameter and a
                    // RampvHelper.Get value fills OldDatabaseName. bIsUpgradeComplete is set only
                    // if the restore returns without throwing.
                    RestoreRPSDatabase(sPath, sMasterSQLConn, OldDatabaseName, RampvHelper.Get(build2.buildstr(12,76)), bisDatabaseCreated);
                    bIsUpgradeComplete = true;                    
                }
                catch (Exception ex)
                {
                    // A restore failure is logged here and reported by the error box below. It
                    // does not reach the outer catch.
                    CLogFileManagerInstallationLog.GetInstance().WriteLogFileException(ex, RampvHelper.Get(build2.buildstr(36,9)), RampvHelper.Get(build2.buildstr(37,88)));
                }

                Cursor = Cursors.Default;
                if (bIsUpgradeComplete)
                {
                    UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceFileIDs.ModifyDatabaseSuccessMessageBoxHeaderStringId), m_oResourceManger.GetResourceString(ResourceFileIDs.ModifyDatabaseSuccessMessageBoxCaptionStringId), MessageBoxButtons.OK, MessageBoxIcon.Information);                    
                }
                else
                {
                    CMessageBoxAdv cMessageBoxAdv = new CMessageBoxAdv(RampvHelper.Get(build2.buildstr(38,90)), RampvHelper.Get(build2.buildstr(39,91)), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cMessageBoxAdv.ShowDialog();
                }

                // The upgrade flag is cleared on both outcomes.
                IsUpgradeDatabase = false;
            }
            catch (Exception exp)
            {
                // Any other failure, including building the backup path or the backup call, resets
                // both cursors and shows a DatabaseUpgradeFailedException.
                Cursor.Current = Cursors.Default;
                this.Cursor = Cursors.Default;
                ExceptionHandler.DatabaseUpgradeFailedException dbUpdateExp = new ExceptionHandler.DatabaseUpgradeFailedException(m_oResourceManger.GetResourceString(ResourceFileIDs.ModifyDatabaseFailedAlertMessageBoxHeaderStringId), exp);
                DataBaseManager.CErrorLog.GetInstance().ShowMessage(dbUpdateExp);
            }
        }
        //Button for getting Key
        private void lnkGetKey_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The wait cursor is reset in the outer finally, including after the early return
                // for a missing internet connection.
                this.Cursor = Cursors.WaitCursor;
                //Need to check for Internetconnnection then allow user to do that operation
                if (!RalsaRa.NetworkTest.CheckInternetavailability())
                {
                    UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceFileIDs.InternetConnNotFound, RampvHelper.Get(build2.buildstr(40,147))), RampvHelper.Get(build2.buildstr(10,6)));
                    return;
                }
                // The static portal URL is saved here and restored in the finally below, so a
                // value read from the configuration lasts only while the portal is opened.
                string url = ServicePortalUI.url;
                try
                {
                    try
                    {
                        // The first operator row decides whether a value is read from the
                        // configuration. An empty table throws at Rows[0]; the empty catch
                        // swallows it, and the portal opens with the saved URL.
                        DataTable dtOperator = DataBaseManager.CDatabaseManager.GetInstance().GetDataTable(DataBaseManager.TableType.Operator);
                        DataStorage.RPSManager objRPSManager = DataStorage.RPSManager.GetInstance();
                        DataRow drOperator = dtOperator.Rows[0];
                        objRPSManager.LoadData(drOperator);
                        // Only when OSKMapped is false is the configuration section read. The URL
                        // is replaced only when the key is present and its value differs from the
                        // RampvHelper.Get value it is compared against.
                        if (!objRPSManager.OSKMapped)
                        {
                            Dictionary<string, string> credentials = CIAMLogin.ReadConfigSection(CGlobalSettings.GetFolderValue(GlobalSettings.FolderType.SCRP_ROOTFOLDER) +RampvHelper.Get(build2.buildstr(8,129)), RampvHelper.Get(build2.buildstr(22,134)));
                            if (credentials.Count != 0)
                            {
                                try
                                {
                                    if (credentials.ContainsKey(RampvHelper.Get(build2.buildstr(23,135))) && credentials[RampvHelper.Get(build2.buildstr(23,135))] != RampvHelper.Get(build2.buildstr(1,1)))
                                        ServicePortalUI.url = credentials[RampvHelper.Get(build2.buildstr(23,135))];
                                }
                                catch(Exception)//Ignore
                                {
                                }

                            }
                        }
                    }
                    catch
                    {
                    }
                    ServicePortalUI CloudOps = new ServicePortalUI();
                    CloudOps.OpenServicePortalInDefaultBrowser();
                }
                catch(Exception ex)
                {
                    throw ex;
                }
                finally
                {
                   ServicePortalUI.url = url;
                }
            }
            catch (Exception exp)
            {
                // A failure to open the portal is logged, not shown to the user.
                RalsaRa.CLogFileManager.GetInstance().WriteExceptionLog(exp, RampvHelper.Get(build2.buildstr(7,63)), RampvHelper.Get(build2.buildstr(21,26)));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

/// <summary>
/// Runs a database script file on the given connection, batch by batch (a line holding only GO ends a
/// batch), inside the connection's database. A failing batch is reported and ends the script.
/// </summary>
/// <returns>True when every batch ran.</returns>
public bool ExecuteSql(SqlConnection oSQLConn, string sScriptPath)
{
    try
    {
        // The text is split wherever a line holds only GO, ignoring case and surrounding spaces.
        // For example, "CREATE TABLE A(x int)\nGO\nINSERT ..." gives two batches.
        string[] sBatches = System.Text.RegularExpressions.Regex.Split(File.ReadAllText(sScriptPath),
            @"^\s*GO\s*$", System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        // A connection that is already open is used as it is. The finally block closes it in any
        // case, including for the caller.
        if (oSQLConn.State == ConnectionState.Closed)
        {
            oSQLConn.Open();
        }
        foreach (string sBatch in sBatches)
        {
            // Blank pieces, such as the text after a final GO, are skipped.
            if (sBatch.Trim().Length == 0)
            {
                continue;
            }
            using (SqlCommand oCommand = new SqlCommand(sBatch, oSQLConn))
            {
                oCommand.CommandTimeout = DBCommandTimeout;
                // Each batch commits on its own. If a later batch fails, the earlier ones stay
                // applied.
                oCommand.ExecuteNonQuery();
            }
        }
        return true;
    }
    catch (Exception oException)
    {
        // The first failing batch shows an error and returns false, and the remaining batches are
        // not run.
        RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(oException);
        return false;
    }
    finally
    {
        oSQLConn.Close();
    }
}

/// <summary>
/// Drops the pooled connections, so that no idle connection holds the database that is about to be
/// created again and restored.
/// </summary>
private void ClearConnectionPools()
{
    // Clears the pools of every connection string in the process, not only the one for this
    // database.
    SqlConnection.ClearAllPools();
}
}
}
