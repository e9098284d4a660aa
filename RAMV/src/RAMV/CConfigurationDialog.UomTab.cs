/*
 * Runs database upgrade steps and drives the configuration dialog's UOM and firmware tabs. Upgrade
 * scripts are split into batches at lines holding only GO and run inside the caller's transaction.
 * Two methods encrypt passwords in ACTIONTABLE and USERTABLE, but only when the first action row's
 * password is 32 characters long. InitializeUOMTab builds the grid table, then fills it from the
 * shared CModemSettings instance and UOM registry values; dialog edits set m_bDirtyUOMModem and
 * enable Apply, and UpdateUOMModemTabData writes registry values back only while that flag is set.
 * The Global Settings handler picks a dialog by panel type, and for one type it spreads scheduled
 * call-in times across that type's accounts.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using RAMV.ExceptionHandler;
using RAMV.DataBaseManager;
using RAMV.ConfigurationSettings;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using RAMV.RAMVControls;
using RAMV.Encryption;

using IdentityModel.OidcClient;
using Newtonsoft.Json.Linq;

using RpsConfigurationServices;
using Ixdalin.RpsSystemData;
using Ixdalin.RpsSystemData.Interfaces;

namespace RAMV
{
	public partial class CConfigurationDialog : System.Windows.Forms.Form
	{

        /// <summary>
        /// Works inside the caller's transaction. It fills ACTIONTABLE rows that have non-blank
        /// passwords in groups 1–100, encrypts them with CCrypt and writes them back through
        /// builder-generated commands, then does the same for USERTABLE rows with passwords of 5
        /// characters or fewer. Returns true on success; any exception is rethrown, so commit or
        /// rollback stays with the caller.
        /// </summary>
        private Boolean EncryptDatalocks_EncryptionKeysForUpgrade(SqlConnection connection, SqlTransaction transaction)
        {
            // Created before the try so the catch block can dispose them whichever step fails.
            SqlCommand oCommand = new SqlCommand();
            SqlDataAdapter oCommandSqlDataAdapter = new SqlDataAdapter();
            DataSet oDataSet = new DataSet();

            try
            {
                oCommand.Connection = connection;
                oCommand.Transaction = transaction;
                oCommand.CommandType = CommandType.Text;
                oCommand.CommandText = "SELECT ACTIONTABLE.* FROM ACTIONTABLE WHERE ACTIONTABLE.PASSWORD <> ' ' AND ACTIONTABLE.GROUPID >=1 AND ACTIONTABLE.GROUPID <=100";
                oCommand.CommandTimeout = DBCommandTimeout;
                oCommandSqlDataAdapter.SelectCommand = oCommand;
                // The builder derives UPDATE commands from the SELECT so that the adapter's Update
                // can write changed rows; this needs the selected columns to include a primary or
                // unique key.
                SqlCommandBuilder oCommandSqlCommandBuilder = new SqlCommandBuilder(oCommandSqlDataAdapter);
                oCommandSqlDataAdapter.Fill(oDataSet);
                bool bMakeNoChange = true;
                // Only the first returned row's password length decides whether anything is
                // encrypted. When it is exactly 32 characters, every row in both tables is
                // processed. With no matching row, nothing is encrypted.
                if (oDataSet != null && (oDataSet.Tables[0] != null) && oDataSet.Tables[0].Rows.Count > 0 && (oDataSet.Tables[0].Rows[0]["PASSWORD"].ToString().Length == 32))
                {
                    bMakeNoChange = false;
                }


                if (bMakeNoChange == false)
                {
                    CCrypt oEncryption = new CCrypt();
                    foreach (DataRow dr in oDataSet.Tables[0].Rows)
                    {
                        // Uses the same 1–100 range as the WHERE clause, so each filled row passes
                        // this check.
                        if (Convert.ToInt32(dr["GROUPID"]) >= 1 && Convert.ToInt32(dr["GROUPID"]) <= 100)
                        {
                            dr["PASSWORD"] = oEncryption.EncryptString(dr["PASSWORD"].ToString());
                        }
                    }
                    oCommandSqlDataAdapter.Update(oDataSet);
                }
                oCommandSqlDataAdapter.Dispose();
                oCommand.Dispose();
              
                // The same command and adapter are pointed at USERTABLE, and a new builder is
                // attached so its update commands match the new SELECT.
                oCommand.Connection = connection;
                oCommand.Transaction = transaction;
                oCommand.CommandType = CommandType.Text;
                oCommand.CommandText = "SELECT USERTABLE.* FROM USERTABLE";
                oCommand.CommandTimeout = DBCommandTimeout;
                oCommandSqlDataAdapter.SelectCommand = oCommand;
                oCommandSqlCommandBuilder = new SqlCommandBuilder(oCommandSqlDataAdapter);
                // Clear removes the action rows but keeps the table, so the user rows fill the
                // same Tables[0] that the loop below reads.
                oDataSet.Clear();
                oCommandSqlDataAdapter.Fill(oDataSet);

                if (bMakeNoChange == false)
                {
                    CCrypt oEncryption = new CCrypt();
                    foreach (DataRow dr in oDataSet.Tables[0].Rows)
                    {
                        // Only passwords of 5 characters or fewer are encrypted, so longer stored
                        // values stay as they are. Example: "abc" (3 characters) is encrypted,
                        // while a 32-character value is left alone.
                        if (dr["PASSWORD"].ToString().Length <= 5)
                        {
                            dr["PASSWORD"] = oEncryption.EncryptString(dr["PASSWORD"].ToString());
                        }
                    }
                    oCommandSqlDataAdapter.Update(oDataSet);
                }
                oCommandSqlDataAdapter.Dispose();
                oCommand.Dispose();
                // Also returns true when bMakeNoChange left both tables untouched.
                return true;
            }
            catch (Exception)
            {
                // Disposes what it can and rethrows the original exception with its stack trace
                // intact.
                if (oCommandSqlDataAdapter != null)
                    oCommandSqlDataAdapter.Dispose();
                if (oCommand != null)
                    oCommand.Dispose();
                throw;
            }

        }


        /// <summary>
        /// Reads the whole script file, splits it into batches and runs each non-empty batch with
        /// ExecuteNonQuery on the given connection and transaction. Processing stops at the first
        /// failing batch and the error propagates; batches that already ran remain part of the
        /// caller's transaction. Returns true once every batch has run.
        /// </summary>
        public bool ExecuteUpgradeScript(SqlConnection connection, SqlTransaction transaction, String sqlFile)
        {
            
            try
            {
                string strAllLines = "";

                using (FileStream fs = File.OpenRead(sqlFile))
                {
                    strAllLines = new StreamReader(fs).ReadToEnd();
                }

                string[] Lines;
                // Multiline lets ^ and $ match at every line, so only lines holding GO alone, in
                // any case and with optional spaces, split the script. "GO" inside a statement, or
                // "GO 5", does not split. Example: "CREATE TABLE T(...)\nGO\nINSERT ..." yields
                // two batches.
                Regex reSplit = new Regex(@"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
                Lines = reSplit.Split(strAllLines);
                using (SqlCommand command = connection.CreateCommand())
                {
                    command.Connection = connection;
                    command.Transaction = transaction;
                        
                    foreach (string line in Lines)
                    {
                        // Skips the empty pieces that Split returns when the file starts or ends
                        // with a GO line.
                        if (line.Length > 0)
                        {
                            command.CommandText = line;
                            command.CommandType = System.Data.CommandType.Text;
                            command.CommandTimeout = DBCommandTimeout;
                            try
                            {
                                command.ExecuteNonQuery();
                                
                            }
                            catch (UnauthorizedAccessException eUnauthorizedAccess)
                            {
                                // Every failure except InvalidOperationException is wrapped in a
                                // general Exception with the same message, and the original is
                                // kept as InnerException.
                                throw new Exception("There was an error while upgrading to latest database ", eUnauthorizedAccess);
                            }
                            catch (System.InvalidOperationException eException)
                            {
                                throw eException;
                            }
                            catch (SqlException eException)
                            {
                                throw new Exception("There was an error while upgrading to latest database ", eException);

                            }
                            catch (Exception eException)
                            {
                                throw new Exception("There was an error while upgrading to latest database ", eException);
                            }
                        } // if

                    }// for

                }// using
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return true;
        }

		#region UOM

        /// <summary>
        /// Creates the backing table and gives the shared modem settings instance the logged-in
        /// user. It loads the unattended connection count from a new CCommunicationSettings, then
        /// builds and fills the grid. FillUOMModemData depends on the columns that
        /// CreateUOMModemTableView adds, so that call must come first.
        /// </summary>
        private void InitializeUOMTab()
        {
            oUOMModemDataTable = new DataTable("UOMMODEMTABLE");
            oUOMModemSettings = CModemSettings.GetInstance();
             oUOMModemSettings.LoggedUser = this.LoggedUser;



			oCommunicationSettings = new CCommunicationSettings();

			txtUnattendedConnections.Value = (oCommunicationSettings.ActionLocks);
			
			CreateUOMModemTableView();
			FillUOMModemData();
		
        }

		/// <summary>
		/// Defines both the grid's column styles and the DataTable's columns. The MappingName
		/// values must equal the table name and the column names, or the styles are not applied.
		/// GROUPID is given width 0, so it stays available to the button handlers without being
		/// visible.
		/// </summary>
		private void CreateUOMModemTableView()
		{
			DataColumn oIdColumn;
			DataColumn oDescColumn;
			
			// Create a new DataGridTableStyle and map it to the 
			// UOM modem Table. 
			DataGridTableStyle oDataGridTableStyle = new DataGridTableStyle();      
			oDataGridTableStyle.MappingName = "UOMMODEMTABLE"; 
			
			
			// Create the column centered widths.- Model
			RAMVDataGridActiveCellColumn oDataGridColumn = new RAMVDataGridActiveCellColumn();
			oDataGridColumn.HeaderText = m_oResourceManger.GetResourceString(CResID.IDC_COLUMNHEAD_PANELID);//NAT_STORY_524  - changed from model id to panel id
			oDataGridColumn.MappingName ="GROUPID";
			oDataGridColumn.Width = 0;     
			oDataGridTableStyle.GridColumnStyles.Add(oDataGridColumn);
			
			
			// Create a new Column
			RAMVDataGridActiveCellColumn oDataGridUOMModemColumn = new RAMVDataGridActiveCellColumn();
			oDataGridUOMModemColumn.HeaderText =  m_oResourceManger.GetResourceString(CResID.PD_PANEL_LIST_MODEL);
			oDataGridUOMModemColumn.MappingName = "PANELNAME";
			oDataGridUOMModemColumn.Width = 100;
			oDataGridTableStyle.GridColumnStyles.Add(oDataGridUOMModemColumn);

			
			// Disallow sorting
			oDataGridTableStyle.RowHeadersVisible = false;
			oDataGridTableStyle.AllowSorting = false;

			dgUOMModem.TableStyles.Clear();
			dgUOMModem.TableStyles.Add(oDataGridTableStyle);
			
			// Create first column.
			oIdColumn = new DataColumn();
			// Both columns hold strings, which is why the handlers parse GROUPID back with
			// short.Parse, int.Parse or Convert.ToInt16.
			oIdColumn.DataType = System.Type.GetType("System.String");
			oIdColumn.ColumnName = "GROUPID";
			oIdColumn.AutoIncrement = false;
			oIdColumn.ReadOnly = true;
			oIdColumn.Unique = false;
			
			// Create second column.
			oDescColumn = new DataColumn();
			oDescColumn.DataType = System.Type.GetType("System.String");
			oDescColumn.ColumnName = "PANELNAME";
			oDescColumn.AutoIncrement = false;
			oDescColumn.ReadOnly = true;
			oDescColumn.Unique = false;
			
			// Add the Columns to the Modem DataTable
			oUOMModemDataTable.Columns.Add(oIdColumn);
			oUOMModemDataTable.Columns.Add(oDescColumn);
			
		
		}

		/// <summary>
		/// Loads the UOM registry values into the tab's controls, using the literal second
		/// arguments as defaults when a key is absent. It then adds one grid row for each panel
		/// whose type ID is in a fixed set of six and binds a read-only view to the grid. The dirty
		/// flag is cleared last, so any change handler fired by these assignments does not leave
		/// the tab marked dirty.
		/// </summary>
		private void FillUOMModemData()
		{

            txtResetString.Text = CUOMSettings.ReadInUOMRegistry("RESETSTR", "AT V1 Q0 X3 &H1 &I1 &M1 &R1 &S1 &N6 E0 Z");
			
            txtInitString.Text = CUOMSettings.ReadInUOMRegistry("INITSTR", "AT &F V1 E0 Q0 S7=50 S11=55");


			// The list is filled first so that the saved COMPORT value can match one of its items.
			LoadCOMPorts();
            cboCOMPort.Text = CUOMSettings.ReadInUOMRegistry("COMPORT", "None");
			
            txtNetworkPort.Text = CUOMSettings.ReadInUOMRegistry("NETWORKPORT", "7700");

            oUOMModemSettings = CModemSettings.GetInstance();

            foreach (RAMV.DataStorage.CPanelModemData PanelsData in oUOMModemSettings.PanelData)
            {
                // Panels of other type IDs get no row. The hidden GROUPID column stores
                // PanelTypeID, while the displayed name is looked up by the panel's GroupID.
                if (PanelsData.PanelTypeID == 19 || PanelsData.PanelTypeID == 59 || PanelsData.PanelTypeID == 66 || PanelsData.PanelTypeID == 69
                    || PanelsData.PanelTypeID == 74 || PanelsData.PanelTypeID == 77)
                {
                    DataRow newModemRow = oUOMModemDataTable.NewRow();
                    newModemRow["GROUPID"] = PanelsData.PanelTypeID.ToString();
                    newModemRow["PANELNAME"] = oUOMModemSettings.GroupItems((short)PanelsData.GroupID).PanelTypeName;
                    oUOMModemDataTable.Rows.Add(newModemRow);
                }

            }

            string ringCount = String.Empty;
			ringCount = CUOMSettings.ReadInUOMRegistry("RINGCOUNT", AppDefault.RING_COUNT);
			// Convert.ToInt32 throws if the stored RINGCOUNT is not numeric, and the up-down
			// control rejects a value outside its range.
			udRingCount.Value = Convert.ToInt32(ringCount);
			
		
			
			
			// The view forbids adding, editing and deleting rows, so the grid only selects a
			// panel; settings change through the dialogs.
			DataView dvUOMModem = new DataView(oUOMModemDataTable);
			dvUOMModem.AllowNew = false;
			dvUOMModem.AllowEdit = false;
			dvUOMModem.AllowDelete = false;
			
			dgUOMModem.SetDataBinding(dvUOMModem,"");
			dgUOMModem.SetLastColumnMaxSize(true);

            // Sets the Global Settings button for the row that is current after binding.
            EnablePanelCallInSettings();

			m_bDirtyUOMModem = false;
		}
		
		/// <summary>
		/// Adds an empty entry followed by the numbers 1 to 16, 17 items in all; the empty entry
		/// means no port is chosen.
		/// </summary>
		private void LoadCOMPorts()
		{
			cboCOMPort.Items.Clear();
			cboCOMPort.Items.Add("");
			for(int i=1; i<=16; i++)
				cboCOMPort.Items.Add(i);
		}
		
		/// <summary>
		/// Opens the modem edit dialog in UOM mode, seeded with the tab's init string, reset
		/// string, COM port and network port and the selected row's panel. On OK, the tab is marked
		/// dirty and Apply is enabled only if at least one of the four values differs, but the
		/// fields are copied back either way. The dialog is destroyed whatever the user chose.
		/// </summary>
		private void btnUOMModemEdit_Click(object sender, System.EventArgs e)
		{
            oUOMModemSettings = CModemSettings.GetInstance();

			CEditModemDataDialog oEditDlg = new CEditModemDataDialog();
			
			DataRow oRow = ((DataRowView)(dgModem.BindingContext[dgUOMModem.DataSource, dgUOMModem.DataMember]).Current).Row;
			
			oEditDlg.PanelTypeName = (string)oRow["PANELNAME"];
			oEditDlg.InitString = txtInitString.Text;
			oEditDlg.ResetString = txtResetString.Text;
			oEditDlg.COMPort = cboCOMPort.Text;
			oEditDlg.NetworkPort = txtNetworkPort.Text;
			// GROUPID holds the panel type ID as text, so it is parsed back to an int here.
			oEditDlg.PanelTypeID =  int.Parse(oRow["GROUPID"].ToString());
			oEditDlg.UOMEdit = true;
			if (oEditDlg.DisplayDialog() == DialogResult.OK)
			{
                if (oEditDlg.InitString != txtInitString.Text || oEditDlg.ResetString != txtResetString.Text || oEditDlg.NetworkPort != txtNetworkPort.Text || oEditDlg.COMPort != cboCOMPort.Text)		//To fix Defect Tracker: 2443 
				{
					m_bDirtyUOMModem = true;
					btnApply.Enabled = true;
				}
				txtInitString.Text = oEditDlg.InitString;
				txtResetString.Text = oEditDlg.ResetString;
				txtNetworkPort.Text =oEditDlg.NetworkPort;
				cboCOMPort.Text = oEditDlg.COMPort;
			}
			oEditDlg.DestroyDialog();
			
		}
		
		/// <summary>
		/// Shows the modem selection dialog for the selected row without the apply-to-all option.
		/// On OK, a change to the init or reset string marks the tab dirty through UOM_DataChanged
		/// before the text boxes are overwritten.
		/// </summary>
		private void btnUOMSelectModem_Click(object sender, System.EventArgs e)
		{
            oUOMModemSettings = CModemSettings.GetInstance();

			CSelectModemDialog oSelectedModemDialog = new CSelectModemDialog();
			
			DataRow oRow = ((DataRowView)(dgUOMModem.BindingContext[dgUOMModem.DataSource, dgUOMModem.DataMember]).Current).Row;
            // short.Parse throws if GROUPID is not numeric or falls outside the short range. Each
            // listed table ID is then replaced with the panel type number the dialog works with,
            // and any other ID passes through unchanged. Example: a row with GROUPID 19 is sent as
            // 1007.
            short id = short.Parse((string)oRow["GROUPID"]);
            //To fix bug when UOM table has different id than NABLConstants.
            if (id == 19)
                id = 1007;
            else if (id == 59)  
                id = 1008;
            else if (id == 17)
                id = 1005;
            else if (id == 1) //NAT_STORY_575
                id = (int)EPanelType.E_NAPCO_FO_10_12_CPU_64;
            else if (id == 49)
                id = (int)EPanelType.E_NAPCO_FO_10_12_CPU_128;
            else if (id == 66)
                id = (int)EPanelType.E_NAPCO_FO_4_8_CPU_64;
            else if (id == 69)
                id = (int)EPanelType.E_HONEYWELL_VISTA_128BP;
            else if (id == 74)
                id = (int)EPanelType.E_HONEYWELL_VISTA_128BPSIA;
            else if (id == 77)
                id = (int)EPanelType.E_NAPCO_FO_4_8_CPU_128;


            

            oSelectedModemDialog.PanelTypeID = id;
			oSelectedModemDialog.PanelName = oRow["PANELNAME"].ToString();
			oSelectedModemDialog.ShowApplyToAll = false;
            oSelectedModemDialog.ShowUOMHelp = true;
			if (oSelectedModemDialog.DisplayDialog() == DialogResult.OK)
			{
                if (oSelectedModemDialog.InitString != txtInitString.Text || oSelectedModemDialog.ResetString != txtResetString.Text)  //To fix bug 3068,This method(UOM_DataChanged)  will enable apply button on Hardware Tab
                    UOM_DataChanged(sender, e);

				txtInitString.Text = oSelectedModemDialog.InitString;
				txtResetString.Text = oSelectedModemDialog.ResetString;
                
			}
			oSelectedModemDialog.DestroyDialog();			
		}
		
		/// <summary>
		/// Always saves the unattended connection count. The registry writes and the busy retry
		/// count are saved only when the UOM tab is dirty. Returns 0 on success, or -1 when the
		/// network port is outside 1024–65535; in that case it shows the error, switches to the UOM
		/// tab, selects the port text and sets DialogResult to None so the dialog stays open for
		/// correction.
		/// </summary>
		private int UpdateUOMModemTabData()
		{
			//Update The Communications Port
			if(oCommunicationSettings != null)
			{
				//Update action locks
				oCommunicationSettings.ActionLocks = int.Parse(txtUnattendedConnections.Value.ToString());
			}
			
			if(oUOMModemSettings != null && m_bDirtyUOMModem)
			{
                try
                {
                    // Example: 7700 passes, while 80 and 70000 fail.
                    if (CUtility.IsNumberWithinRange(txtNetworkPort.Text, 1024, 65535) == false)
                    {
                        tbConnectivity.SelectedTab = tbpUOM;
                        // The exception is thrown only to reach the catch below, which shows the
                        // message and moves focus.
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString(CResID.IDC_NETWORK_PORT_OUT_OF_RANGE));
                    }
                }
                catch (RAMVGeneralException ex)
                {
                    CErrorLog.GetInstance().ShowMessage(ex);
                    DialogResult = DialogResult.None;
                    txtNetworkPort.SelectionStart = 0;
                    txtNetworkPort.SelectionLength = txtNetworkPort.TextLength;
                    txtNetworkPort.Focus();
                    return (-1);
                }

				// The registry values are written together after validation, so an out-of-range
				// port leaves all of them unchanged.
				CUOMSettings.WriteInUOMRegistry("COMPORT",cboCOMPort.Text.Trim());
				CUOMSettings.WriteInUOMRegistry("RESETSTR",txtResetString.Text);				
				CUOMSettings.WriteInUOMRegistry("INITSTR",txtInitString.Text);
				CUOMSettings.WriteInUOMRegistry("NETWORKPORT",txtNetworkPort.Text);
                CUOMSettings.WriteInUOMRegistry("RINGCOUNT", udRingCount.Value.ToString());
				
				//Save the No of retry for busy and disable modem busy detect from Registry VIPER Story 514 - START.
                oCommunicationSettings.NumOfRetryForBusyUI = int.Parse(txtNumberofRetriesForBusy.Value.ToString());
			}
			return 0;
		}
		#endregion

		/// <summary>
		/// Enables Apply only and leaves m_bDirtyUOMModem as it is.
		/// </summary>
		private void cmbUOMCommunicationsPort_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}

		#region Panel Specific
		
		/// <summary>
		/// Opens the panel settings dialog for the selected row's panel type and keeps its refresh
		/// request, which RefreshPanelList then exposes.
		/// </summary>
		private void btnPanelSettings_Click(object sender, System.EventArgs e)
		{
			DataRow oRow = ((DataRowView)(dgUOMModem.BindingContext[dgUOMModem.DataSource, dgUOMModem.DataMember]).Current).Row;
		
            CUOMPanelSettingsDialog dialog = new CUOMPanelSettingsDialog();
			// Convert.ToInt16 throws for text that is not numeric or lies outside the short range.
			dialog.DisplayDialog(Convert.ToInt16(oRow["GROUPID"].ToString()));
			bUOMRefresh = dialog.RefreshPanelList;
		}
		
		#endregion

        /// <summary>
        /// Chooses a dialog by the selected row's panel type. One type records its ID in
        /// CUOMSettings and opens the global settings dialog. Another opens the automatic call-in
        /// dialog and, on OK, saves its values and schedules call-in times for that type's
        /// accounts. Any other type does nothing.
        /// </summary>
        private void btnGlobalSettings_Click(object sender, System.EventArgs e)
        {

            DataRow oRow = ((DataRowView)(dgUOMModem.BindingContext[dgUOMModem.DataSource, dgUOMModem.DataMember]).Current).Row;




            if ((oRow["GROUPID"].ToString()) == ((int)EPanelType.E_DSC_4020).ToString())
            {

                CUOMSettings.UOM_PanelType_ID = (string)oRow["GROUPID"];

                CUOMGlobalSettingsDialog dialog = new CUOMGlobalSettingsDialog();
                dialog.DisplayDialog();
                return;
            }

            if ((oRow["GROUPID"].ToString()) == ((int)EPanelType.E_EZ_AUTOMATED_CALLIN_MODE_EN).ToString())
            {
                string panelTypeId = oRow["GROUPID"].ToString();
                CEzAutomaticCallInSettings ezDialog = new CEzAutomaticCallInSettings();
                // Registry keys are suffixed with the panel type ID, so each panel type keeps its
                // own schedule. int.Parse throws if a stored value is not numeric. The defaults
                // give a schedule of 0 values running from 00:00 to 00:00.
                ezDialog.MinuteSpacing = int.Parse(CUOMSettings.ReadInUOMRegistry("MINUTESPACE_" + panelTypeId, "0"));
                ezDialog.StartTime = CUOMSettings.ReadInUOMRegistry("STARTTIME_" + panelTypeId, "00:00");
                ezDialog.StopTime = CUOMSettings.ReadInUOMRegistry("STOPTIME_" + panelTypeId, "00:00");
                ezDialog.Frequency = int.Parse(CUOMSettings.ReadInUOMRegistry("FREQUENCY_" + panelTypeId, "0"));
                ezDialog.DayOfTheWeek = int.Parse(CUOMSettings.ReadInUOMRegistry("DAYOFTHEWEEK_" + panelTypeId, "0"));
                ezDialog.DayOfTheMonth = int.Parse(CUOMSettings.ReadInUOMRegistry("DAYOFTHEMONTH_" + panelTypeId, "0"));

                if (ezDialog.DisplayDialog() == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    CUOMSettings.WriteInUOMRegistry("MINUTESPACE_" + panelTypeId, ezDialog.MinuteSpacing.ToString());
                    CUOMSettings.WriteInUOMRegistry("STARTTIME_" + panelTypeId, ezDialog.StartTime);
                    CUOMSettings.WriteInUOMRegistry("STOPTIME_" + panelTypeId, ezDialog.StopTime);
                    CUOMSettings.WriteInUOMRegistry("FREQUENCY_" + panelTypeId, ezDialog.Frequency.ToString());
                    CUOMSettings.WriteInUOMRegistry("DAYOFTHEWEEK_" + panelTypeId, ezDialog.DayOfTheWeek.ToString());
                    CUOMSettings.WriteInUOMRegistry("DAYOFTHEMONTH_" + panelTypeId, ezDialog.DayOfTheMonth.ToString());//NAT_STORY_530

                    //NAT_STORY_529- Start
                    ArrayList sqlParams = new ArrayList();
                    sqlParams.Add(((int)EPanelType.E_EZ_AUTOMATED_CALLIN_MODE_EN).ToString());
                    // Fetches the Account rows keyed by this panel type's ID. Only column 1, the
                    // account name, is passed on to the scheduler.
                    DataTable dtSchCallin = CDatabaseManager.GetInstance().GetDataTable(TableType.Account, ConditionType.Key, sqlParams[0]);

                    int iday = ezDialog.DayOfTheWeek;
                    int iSpotmin = ezDialog.MinuteSpacing;
                    int iFrequency = ezDialog.Frequency;//Frequency 0-7
                    int idayOfTheMonth = ezDialog.DayOfTheMonth;//NAT_STORY_530

                    if (dtSchCallin != null && dtSchCallin.Rows.Count > 0)
                    {
                        int i = 0;
                        int rowcount = dtSchCallin.Rows.Count;

                        // StartTime and StopTime must have the form "HH:mm": the hour comes from
                        // the first two characters and the minute from the two after the colon.
                        // Example: "22:30" gives 22 and 30, which is 1350 minutes.
                        int icallinHour = Convert.ToInt32(ezDialog.StartTime.Substring(0, 2));
                        int icallinMinutes = Convert.ToInt32(ezDialog.StartTime.Substring(3, 2));
                        int istopHour = Convert.ToInt32(ezDialog.StopTime.Substring(0, 2)); ;
                        int istopMinute = Convert.ToInt32(ezDialog.StopTime.Substring(3, 2));

                        int icalinConvertToMinute = ConvertIntoMinutes(icallinHour, icallinMinutes);
                        int istopConvertToMinute = ConvertIntoMinutes(istopHour, istopMinute);
                        int istopRealTime = istopConvertToMinute;


                        // A stop earlier than the start means the window crosses midnight, so the
                        // stop is moved one day later. Example: a start of 22:00 (1320) and a stop
                        // of 02:00 (120) give a stop of 1560.
                        if (icalinConvertToMinute > istopConvertToMinute)
                        {
                            istopRealTime = (24 * 60) + istopConvertToMinute;//Add one Day
                        }
                        // Each account in turn gets the next slot, which advances by MinuteSpacing
                        // from the start, until the accounts run out or the slot passes the stop.
                        // The stop is inclusive. Example: start 22:00, spacing 30 and stop 23:00
                        // give three accounts at 22:00, 22:30 and 23:00. With a spacing of 0,
                        // every account gets the start time.
                        while (i < rowcount && icalinConvertToMinute <= istopRealTime)
                        {

                            string caccountId = dtSchCallin.Rows[i][0].ToString();//ACCOUNTID
                            string caccountname = dtSchCallin.Rows[i][1].ToString();//ACCOUNTNAME
                            icallinHour = icalinConvertToMinute / 60;
                            icallinMinutes = icalinConvertToMinute % 60;

                            // Called once per scheduled account, with the account name identifying
                            // it.
                            CAccountData.EZ_UpdateAutomaticCallIn(iday, icallinHour, icallinMinutes, iFrequency, idayOfTheMonth, caccountname);
                            icalinConvertToMinute = icalinConvertToMinute + iSpotmin;
                            // When a slot passes midnight, both the slot and the stop move back
                            // one day so they stay comparable, and the weekday and day of month
                            // advance. Example: start 23:40 (1420), stop 00:20 (1460 after the
                            // shift), spacing 30: the second slot of 1450 becomes 10 and the stop
                            // becomes 20, so it runs at 00:10 on the next day.
                            if (icalinConvertToMinute >= (24 * 60))
                            {
                                icalinConvertToMinute = icalinConvertToMinute - (24 * 60); //Back to Initial Day
                                istopRealTime = istopRealTime - (24 * 60);//Back to Initial Day
                                // Weekday values 0–6 wrap from 6 back to 0; a value outside that
                                // range is left unchanged.
                                if (iday >= 0 && iday <= 6)
                                {
                                    if (iday == 6)
                                    {
                                        iday = 0; //Sunday to Monday
                                    }
                                    else
                                    {
                                        iday++; //Next day
                                    }
                                }

                                // Day of month cycles from 1 to 28, wrapping 28 back to 1. Values
                                // outside 1–28, such as the default 0, stay unchanged.
                                if (idayOfTheMonth >= 1 && idayOfTheMonth <= 28)
                                {
                                    if (idayOfTheMonth == 28)
                                    {
                                        idayOfTheMonth = 1; //28 to 1
                                    }
                                    else
                                    {
                                        idayOfTheMonth++; //Next day
                                    }
                                }
                            }
                            i++;
                        }

                    }
                    //NAT_STORY_529- End
                }
            }
        }

       



        /// <summary>
        /// Returns minutes since midnight without any range check. Example: 22 and 30 give 1350,
        /// and 24 and 0 give 1440.
        /// </summary>
        public int ConvertIntoMinutes(int iHour, int iMinutes)
        {
            int iTime = 0;
            iTime = (iHour * 60) + iMinutes;
            return iTime;
        }


        /// <summary>
        /// Copies the selected row's ID and name, plus the current init and reset strings, into
        /// CUOMSettings members, overwriting whatever they held before.
        /// </summary>
        private void GetUomPanelID()
        {
            DataRow oRow = ((DataRowView)(dgUOMModem.BindingContext[dgUOMModem.DataSource, dgUOMModem.DataMember]).Current).Row;

			CUOMSettings.UOM_PanelType_ID = (string)(oRow["GROUPID"]);
			CUOMSettings.UOM_Panel_Name = (string)(oRow["PANELNAME"]);
			CUOMSettings.UOM_Panel_InitString = txtInitString.Text;
			CUOMSettings.UOM_Panel_ResetString =txtResetString.Text;		//NAT_STory_538
        }

        #region "Helper Functions"
 

        /// <summary>
        /// Returns the value that btnPanelSettings_Click stored from the panel settings dialog.
        /// </summary>
        public bool RefreshPanelList
        {
			get
			{
				return bUOMRefresh;
			}
        }
        

        #endregion
	
        #region "UI Events"

 
		/// <summary>
		/// The dirty flag set here is what makes UpdateUOMModemTabData write the registry values.
		/// </summary>
		private void cboUOM_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_bDirtyUOMModem = true;
			btnApply.Enabled = true;
		}
		
		
		private void dgUOMModem_DoubleClick(object sender, System.EventArgs e)
		{
			//if DataGrid is gets double clicked and a active cell double click event occurs, open the edit dialog for the user.
			if (dgUOMModem.RowClicked)
				btnUOMSelectModem.PerformClick();
		}
		
		#endregion

		private void cboUON_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_bDirtyUOMModem = true;
			btnApply.Enabled = true;
		}
		
		/// <summary>
		/// Sets m_bDirtyModem, the flag for the other modem tab, not the UOM flag.
		/// </summary>
		private void cmbCommunicationsPort_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_bDirtyModem = true;
			btnApply.Enabled = true;
		}

		private void UOM_DataChanged(object sender, System.EventArgs e)
		{
			m_bDirtyUOMModem = true;
			btnApply.Enabled = true;
		}


		/// <summary>
		/// Reads the selected row from dgModem, not the UOM grid, and shows the supported panels
		/// for that row's group.
		/// </summary>
		private void btnSupportedPanelTypes_Click(object sender, System.EventArgs e)
		{
            oModemSettings = CModemSettings.GetInstance();


			CSupportedPanels dialog = new CSupportedPanels();
			DataRow oRow = ((DataRowView)(dgModem.BindingContext[dgModem.DataSource,dgModem.DataMember]).Current).Row;
            dialog.GroupID = short.Parse((string)(oRow["GROUPID"]));
			dialog.GroupName = (string)(oRow["PANELNAME"]);
			dialog.DisplayDialog();
		}

		/// <summary>
		/// Does the same encryption pass as the upgrade version, with three differences. It opens
		/// and closes the connection itself and runs without a transaction. It encrypts every
		/// USERTABLE password regardless of length. Errors, including calling it with the
		/// connection already open, are shown through the error log and reported as false instead
		/// of being thrown.
		/// </summary>
		private Boolean EncryptDatalocks_EncryptionKeys(SqlConnection connection)
		{
			SqlCommand oCommand = new SqlCommand();
			SqlDataAdapter oCommandSqlDataAdapter = new SqlDataAdapter();
			DataSet oDataSet = new DataSet();

			try
			{
				connection.Open();
				oCommand.Connection = connection;
				oCommand.CommandType = CommandType.Text;
				oCommand.CommandText = "SELECT ACTIONTABLE.* FROM ACTIONTABLE WHERE ACTIONTABLE.PASSWORD <> ' ' AND ACTIONTABLE.GROUPID >=1 AND ACTIONTABLE.GROUPID <=100";
				oCommand.CommandTimeout = DBCommandTimeout;
				oCommandSqlDataAdapter.SelectCommand = oCommand;
                SqlCommandBuilder oCommandSqlCommandBuilder = new SqlCommandBuilder(oCommandSqlDataAdapter);
				oCommandSqlDataAdapter.Fill(oDataSet);
				bool bMakeNoChange = true;
				if(oDataSet != null && (oDataSet.Tables[0]!= null) && oDataSet.Tables[0].Rows.Count > 0 && (oDataSet.Tables[0].Rows[0]["PASSWORD"].ToString().Length == 32))
				{
					bMakeNoChange = false;
				}


				if(bMakeNoChange == false)
				{
					CCrypt oEncryption = new CCrypt();
					foreach (DataRow dr in oDataSet.Tables[0].Rows)
					{
						if (Convert.ToInt32(dr["GROUPID"]) >=1 && Convert.ToInt32(dr["GROUPID"]) <=100)
						{
							dr["PASSWORD"] = oEncryption.EncryptString(dr["PASSWORD"].ToString());
						}
					}
					oCommandSqlDataAdapter.Update(oDataSet);
				}
				// Each Update commits on its own, so the action table changes are already stored
				// when the user table pass starts; a later failure does not undo them.
				connection.Close();
				oCommandSqlDataAdapter.Dispose();
				oCommand.Dispose();
				connection.Open();
				oCommand.Connection = connection;
				oCommand.CommandType = CommandType.Text;
				oCommand.CommandText = "SELECT USERTABLE.* FROM USERTABLE";
				oCommand.CommandTimeout = DBCommandTimeout;
				oCommandSqlDataAdapter.SelectCommand = oCommand;
				oCommandSqlCommandBuilder = new SqlCommandBuilder(oCommandSqlDataAdapter);
                oDataSet.Clear();
                oCommandSqlDataAdapter.Fill(oDataSet);

				if (bMakeNoChange == false)
				{
					CCrypt oEncryption = new CCrypt();
					foreach (DataRow dr in oDataSet.Tables[0].Rows)
					{
						dr["PASSWORD"] = oEncryption.EncryptString(dr["PASSWORD"].ToString());
					}
					oCommandSqlDataAdapter.Update(oDataSet);
					
				}
				connection.Close();
				oCommandSqlDataAdapter.Dispose();
				oCommand.Dispose();
				return true;
			}
			catch (Exception exc)
			{
				// Closing here leaves the connection closed whichever step failed.
				if (connection != null)
					connection.Close();
                if (oCommandSqlDataAdapter != null)
					oCommandSqlDataAdapter.Dispose();
				if (oCommand != null)
					oCommand.Dispose();

                CErrorLog.GetInstance().ShowMessage(exc);
				return false;
			}
		}

		private void txtNumberofRetriesForBusy_ValueChanged(object sender, EventArgs e)
		{
			btnApply.Enabled = true;
		}
		
		/// <summary>
		/// Reading Value makes the control take in any typed text, and assigning it back refreshes
		/// the displayed value when focus leaves.
		/// </summary>
		private void txtDisconnectTimeout_Leave(object sender, EventArgs e)
		{
			txtDisconnectTimeout.Value = txtDisconnectTimeout.Value;
		}
		
		/// <summary>
		/// Only index 1 enables the user name and password fields; any other selection, including
		/// none (-1), disables them. FileLocationsTabChanged then handles the change like the other
		/// file location edits.
		/// </summary>
		private void UpdateSQLAuthentication(object sender, EventArgs e)
		{
			bool bEnable = false;
			// If the Username and Password Authentication is active enable the user name and password text fields otherwise disable them
			if (cboAuthentication.SelectedIndex == 1)
			{
				bEnable = true;				
			}
			else
			{
				// The Windows Authentication is selected disable the text boxes
				bEnable = false;
			}
			lblEnterUserName.Enabled = bEnable;
			lblEnterPassword.Enabled = bEnable;
			txtUserName.Enabled = bEnable;
			txtPassword.Enabled = bEnable;

			FileLocationsTabChanged(sender, e);
		}
		
        public bool Automation
        {
            get
            {
                return m_bAutomation;
            }
            set
            {
                m_bAutomation = value;
            }
        }

        private void txtEventWarningTimeout_Leave(object sender, EventArgs e)
		{
			txtEventWarningTimeout.Value = txtEventWarningTimeout.Value;
		}
		

		/// <summary>
		/// Disables the busy retry count while busy detection is disabled, then records the change
		/// through Data_Changed.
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
        /// Disables Global Settings for panel types 66, 69, 74 and 77. Any other selected type,
        /// such as 19 or 59, enables it. The grid click handler calls this method too, so the
        /// button follows the current row.
        /// </summary>
        private void EnablePanelCallInSettings()
        {
            oUOMModemSettings = CModemSettings.GetInstance();

            CSelectModemDialog oSelectedModemDialog = new CSelectModemDialog();
            DataRow oRow = ((DataRowView)(dgUOMModem.BindingContext[dgUOMModem.DataSource, dgUOMModem.DataMember]).Current).Row;
            short id = short.Parse((string)oRow["GROUPID"]);

            switch (id)
            {
                case 66:
                case 69:
                case 74:
                case 77:
                    btnGlobalSettings.Enabled = false;//NAT_STORY_531 disabled
                    break;
                default:
                    btnGlobalSettings.Enabled = true;
                    break;
            }
        }    

        private void tbpUOM_Click(object sender, EventArgs e)
        {
          
        }
         
        
        #region Firmware Region
        /// <summary>
        /// Runs the import wizard modally and reloads the firmware tab whether or not anything was
        /// imported. When the wizard reports an imported file name, it selects that firmware's row
        /// and runs the row click handler so the details match the selection. Any failure in that
        /// selection step is ignored, leaving the reloaded list as it is.
        /// </summary>
        private void btnFirmwareImport_Click(object sender, EventArgs e)
        {
            ImportFirmwareWizard FirmwareWizard = new ImportFirmwareWizard();
            FirmwareWizard.ShowDialog();
            InitializeFirmwareTab();
            try
            {
                // If firmware is imported refresh the list and highlight imported firmware for better visibility.
                // Unknown Exceptions are handled
                if (!string.IsNullOrEmpty(FirmwareWizard.m_sImportedFirmwareFileName))
                {
                    // The row index comes from a copy sorted as the grid's view is and is applied
                    // to the grid. It matches only while the grid shows rows in that same order.
                    DataTable filteredData = oFirmwareDataTable.AsEnumerable().OrderBy(row => row.Field<object>(SRConfigurationDialog.FIRMWARE_SORT_ORDER)).CopyToDataTable();
                    // Single quotes are doubled so that a name containing one stays a valid
                    // DataTable.Select literal, for example a'b becomes 'a''b'. If no row matches,
                    // foundRows[0] throws and the empty catch ends the step.
                    DataRow[] foundRows = filteredData.Select(SRConfigurationDialog.HOST_PANEL_FIRMWARE_VERSION + " = '" + FirmwareWizard.m_sImportedFirmwareFileName.Replace("'", "''") + "'");
                    int index = filteredData.Rows.IndexOf(foundRows[0]);
                    dgFirmwareFiles.CurrentRowIndex = index;
                    dgFirmwareFiles.Select(index);
                    dgFirmwareFilesClicked(null,null);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Passes the selected row's product code, firmware ID, host panel version, firmware
        /// version and size to the edit dialog. The tab is reloaded only on OK. The previous row
        /// index is then restored, so the selection stays at the same position in the list.
        /// </summary>
        private void btnFirmwareEdit_Click(object sender, EventArgs e)
        {
            DataRow oRow = ((DataRowView)(dgFirmwareFiles.BindingContext[dgFirmwareFiles.DataSource, dgFirmwareFiles.DataMember]).Current).Row;
            int index = dgFirmwareFiles.CurrentRowIndex;
            EditFirmware editFirmeware = new EditFirmware(oRow[GlobalSetting.CPRODUCTCODE].ToString(), oRow[GlobalSetting.CFIRMWARE_ID].ToString(), oRow[SRConfigurationDialog.HOST_PANEL_FIRMWARE_VERSION].ToString(), oRow[SRConfigurationDialog.FIRMWARE_VERSION].ToString(), oRow[SRConfigurationDialog.SIZE].ToString());
            if (editFirmeware.DisplayDialog() == DialogResult.OK)
            {
                InitializeFirmwareTab();
                
            }
            dgFirmwareFiles.CurrentRowIndex = index;
            dgFirmwareFiles.Select(index);
        }
        #endregion

}
}
