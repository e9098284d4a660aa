/*
 * Fills the configuration dialog's grids and activity checklist from settings singletons and the
 * database, and handles the dialog's tab, grid and button events. The grid fill methods build
 * DataTable rows and wrap them in a DataView that blocks adding, editing and deleting. They bind
 * that view to the grid and then select the first row. The edit handlers open a dialog, compare
 * its results with the bound DataRow, and set a dirty flag and enable Apply before writing the new
 * values into the row. Tab switches go through TabPageChanged, which stores the selected tab names
 * in fields and dispatches to per-tab handlers that set edit button texts and help keywords. While
 * a database upgrade runs, the Selecting handlers keep two tab controls on one page each, and the
 * licence check runs on the thread pool and reports back through ShowLicenseStatus.
 */
using Bosch.CertMakerComponent.Api;
using Bosch.RpsSystemData.Interfaces;
using RAMV.DatFileIntegration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Threading.Tasks;
using System.Windows.Forms;
using RAMV.Archive;
using RAMV.ConfigurationSettings;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.Encryption;
using RAMV.GlobalSettings;
using RAMV.RAMVControls;
using RalsaRa;
using RPSLicensing;
using RPSReport;

namespace RAMV
{
	/// <summary>
	/// Summary description for CConfigurationDialog.
	/// </summary>
    public partial class CConfigurationDialog : System.Windows.Forms.Form
	{
		
		/// <summary>
		/// Lists each root activity log type in clbActivity, checked according to LogEnabled, and
		/// appends that type's ID to m_oKeyMapping in the same step. Checklist position n and
		/// m_oKeyMapping position n therefore name the same type, as long as both start empty.
		/// Example: if items 1 and 3 are root and item 2 is not, the list shows 1 then 3, and
		/// m_oKeyMapping holds their two IDs in that order. The loop stops at Count - 1.
		/// </summary>
		private void FillActivityTypeData()
		{
			// Skip the first item which doesn't hold activity data
			for(short ActivityLogTypeIndex = 1; ActivityLogTypeIndex < oActivityTypeSettings.Count; ActivityLogTypeIndex++)
			{
				if(oActivityTypeSettings.Items(ActivityLogTypeIndex).Root) //only one level in case of Activity Log types 
				{
					clbActivity.Items.Add(oActivityTypeSettings.Items(ActivityLogTypeIndex).DisplayCode, oActivityTypeSettings.Items(ActivityLogTypeIndex).LogEnabled);
					m_oKeyMapping.Add(oActivityTypeSettings.Items(ActivityLogTypeIndex).ActivityTypeID);
				}
			}
			// Set after the loop, so the size field is filled even when no root types exist.
			txtMaxCount.Value = oActivityTypeSettings.ActivityLogSize;
		}

		/// <summary>
		/// Reads the datalock settings singleton into oDatalockDataTable, one row per key. The type
		/// is shown as localized text through DatalockType(Int16) and the value as an integer. Rows
		/// are appended to whatever the table already holds.
		/// </summary>
		private void FillDatalockData()
		{
			oDatalockSettings = CDatalockSettings.GetInstance();
            DataRow AccessRow;

            foreach (short DataLockIndex in oDatalockSettings.Keys)
			{
                AccessRow = oDatalockDataTable.NewRow();

                AccessRow[SRConfigurationDialog.ID_NAME] = oDatalockSettings.Items(DataLockIndex).ID;
				AccessRow[SRConfigurationDialog.NAME] = oDatalockSettings.Items(DataLockIndex).Name;
				AccessRow[SRConfigurationDialog.DATALOCK_TYPE] = DatalockType(oDatalockSettings.Items(DataLockIndex).Type);
                // The stored value is decrypted and then parsed. If either step throws, the raw
                // stored value is parsed instead, and if that parse also fails the exception
                // leaves this method.
                try
                {
                    AccessRow[SRConfigurationDialog.VALUE] = Int32.Parse(m_oEncryption.DecryptString(oDatalockSettings.Items(DataLockIndex).Value).ToString());
                }
                catch
                {
                    AccessRow[SRConfigurationDialog.VALUE] = Int32.Parse(oDatalockSettings.Items(DataLockIndex).Value.ToString());
                }
                oDatalockDataTable.Rows.Add(AccessRow);
			}

            // These flags only stop changes made through the grid's row views. Writes made
            // straight to DataRow objects, as the edit handlers below do, still go through.
            DataView oView = new DataView(oDatalockDataTable);
            oView.AllowNew = false;
            oView.AllowEdit = false;
            oView.AllowDelete = false;
            // The display order comes from this sort, not from the order in which the keys were
            // enumerated.
            oView.Sort = SRConfigurationDialog.DATALOCK_SORT_ORDER;
            // An empty data member binds the grid to the view itself rather than to a child list.
            dgDatalock.SetDataBinding(oView, SRConfigurationDialog.EMPTY_STRING);
			dgDatalock.SetLastColumnMaxSize(true);
			dgDatalock.Refresh();
			SelectFirstRow(dgDatalock); 
		}

		/// <summary>
		/// Adds one row per encryption key for indexes 1 through Count inclusive, without clearing
		/// the table first. This overload leaves KEY_SIZE unset.
		/// </summary>
		private void FillEncryptionData()
		{
			oEncryptionSettings = CEncryptionSettings.GetInstance();
            DataRow EncryptionRow;

            for (short KeyCount = 1; KeyCount <= oEncryptionSettings.Count; KeyCount++)
			{
                EncryptionRow = oEncryptionDataTable.NewRow();

                EncryptionRow[SRConfigurationDialog.ID_NAME] = oEncryptionSettings.Items(KeyCount).ID;
				EncryptionRow[SRConfigurationDialog.NAME] = oEncryptionSettings.Items(KeyCount).Name;
                // If decryption throws, the stored value is shown as it is, so a key the decryptor
                // rejects appears in its stored form.
                try
                {
                    EncryptionRow[SRConfigurationDialog.KEY] = m_oEncryption.DecryptString(oEncryptionSettings.Items(KeyCount).Value);
                }
                catch 
                {
                    EncryptionRow[SRConfigurationDialog.KEY] = oEncryptionSettings.Items(KeyCount).Value;
                }
                oEncryptionDataTable.Rows.Add(EncryptionRow);
			}
            DataView oView = new DataView(oEncryptionDataTable);
            oView.AllowNew = false;
            oView.AllowEdit = false;
            oView.AllowDelete = false;
            dgEncryption.SetDataBinding(oView, SRConfigurationDialog.EMPTY_STRING);
			dgEncryption.SetLastColumnMaxSize(true);
			dgEncryption.Refresh();
			SelectFirstRow(dgEncryption); 
		}

        /// <summary>
        /// Rebuilds the encryption grid from the keys that GetEncryptionKeys returns for keySize.
        /// The table is cleared first, so repeated calls replace the rows instead of adding to
        /// them.
        /// </summary>
        private void FillEncryptionData(int keySize)
        {
            oEncryptionSettings = CEncryptionSettings.GetInstance();

            oEncryptionDataTable.Rows.Clear();
            DataRow EncryptionRow;

            List<CEncryptionData> encryptionKeysList = oEncryptionSettings.GetEncryptionKeys(keySize);

            // A null or empty list leaves the table empty. The view is still rebound and
            // SelectFirstRow still runs, so the grid shows an empty list.
            if (encryptionKeysList != null && encryptionKeysList.Count > 0)
            {
                foreach (CEncryptionData encryptionKeyData in encryptionKeysList)
                {
                    EncryptionRow = oEncryptionDataTable.NewRow();

                    EncryptionRow[SRConfigurationDialog.ID_NAME] = encryptionKeyData.ID;
                    EncryptionRow[SRConfigurationDialog.NAME] = encryptionKeyData.Name;
                    // KEY_SIZE is filled only in this overload. btnEncryptionEdit_Click casts this
                    // column to int.
                    EncryptionRow[SRConfigurationDialog.KEY_SIZE] = encryptionKeyData.KeySize;
                    try
                    {
                        EncryptionRow[SRConfigurationDialog.KEY] = m_oEncryption.DecryptString(encryptionKeyData.Value);
                    }
                    catch
                    {
                        EncryptionRow[SRConfigurationDialog.KEY] = encryptionKeyData.Value;
                    }
                    oEncryptionDataTable.Rows.Add(EncryptionRow);
                }
            }
            DataView oView = new DataView(oEncryptionDataTable);
            oView.AllowNew = false;
            oView.AllowEdit = false;
            oView.AllowDelete = false;
            dgEncryption.SetDataBinding(oView, SRConfigurationDialog.EMPTY_STRING);
            dgEncryption.SetLastColumnMaxSize(true);
            dgEncryption.Refresh();
            SelectFirstRow(dgEncryption);
        }

        /// <summary>
        /// Builds the firmware grid's column styles and the DataTable columns behind them. Each
        /// style is tied to its column through a matching MappingName and ColumnName. Adding a
        /// column whose name already exists in oFirmwareDataTable throws DuplicateNameException, so
        /// this may run only once per table and must run before FillFirmwareData.
        /// </summary>
        private void CreateFirmwareTableView()
		{
			DataColumn oColumnModelName;
			DataColumn oColumnFirmwareVersion;
            DataColumn oColumnOSVersion;
            DataColumn oColumnHostFirmware;
            DataColumn oColumnFileSize;
            DataColumn oColumnIsPurchased;

            // Create Table Style 
            DataGridTableStyle grdFirmwareStyle = new DataGridTableStyle();
            // The grid applies this style only to a bound list whose table name equals this
            // MappingName.
            grdFirmwareStyle.MappingName = SRConfigurationDialog.TABLE_NAME_FIRMWARE;

            RAMVDataGridActiveCellColumn oModelNameColumnStyle = new RAMVDataGridActiveCellColumn();
            oModelNameColumnStyle.HeaderText = m_oResourceManger.GetResourceString(SRConfigurationDialog.MODEL_NAME_SECTION, SRConfigurationDialog.MODEL_NAME);
            oModelNameColumnStyle.MappingName = SRConfigurationDialog.MODEL_NAME;
            // A width of 0 hides the model name column while its data stays bound. The OS version
            // style below is hidden the same way.
            oModelNameColumnStyle.Width = 0;
            grdFirmwareStyle.GridColumnStyles.Add(oModelNameColumnStyle);

            RAMVDataGridActiveCellColumn oOSVersionColumnStyle = new RAMVDataGridActiveCellColumn();
            oOSVersionColumnStyle.HeaderText = m_oResourceManger.GetResourceString(SRConfigurationDialog.OS_VERSION_SECTION, SRConfigurationDialog.OS_VERSION_HEADER);
            oOSVersionColumnStyle.MappingName = SRConfigurationDialog.OS_VERSION;
            oOSVersionColumnStyle.Width = 0;
            grdFirmwareStyle.GridColumnStyles.Add(oOSVersionColumnStyle);

            RAMVDataGridActiveCellColumn oFirmwareVersionColumnStyle = new RAMVDataGridActiveCellColumn();
            oFirmwareVersionColumnStyle.HeaderText = m_oResourceManger.GetResourceString(SRConfigurationDialog.FIRMWARE_VERSION_SECTION, SRConfigurationDialog.FIRMWARE_VERSION_HEADER);
            oFirmwareVersionColumnStyle.MappingName = SRConfigurationDialog.FIRMWARE_VERSION;
            oFirmwareVersionColumnStyle.Width = 145;
            grdFirmwareStyle.GridColumnStyles.Add(oFirmwareVersionColumnStyle);

            RAMVDataGridActiveCellColumn oHostFirmwareColumnStyle = new RAMVDataGridActiveCellColumn();
            oHostFirmwareColumnStyle.HeaderText = m_oResourceManger.GetResourceString(SRConfigurationDialog.HOST_PANEL_FIRMWARE_VERSION_SECTION, SRConfigurationDialog.HOST_PANEL_FIRMWARE_VERSION);
            oHostFirmwareColumnStyle.MappingName = SRConfigurationDialog.HOST_PANEL_FIRMWARE_VERSION;
            oHostFirmwareColumnStyle.Width = 130;
            grdFirmwareStyle.GridColumnStyles.Add(oHostFirmwareColumnStyle);

            RAMVDataGridActiveCellColumn oFileSizeColumnStyle = new RAMVDataGridActiveCellColumn();
            oFileSizeColumnStyle.HeaderText = m_oResourceManger.GetResourceString(SRConfigurationDialog.SIZE_SECTION, SRConfigurationDialog.SIZE);
            oFileSizeColumnStyle.MappingName = SRConfigurationDialog.SIZE;
            oFileSizeColumnStyle.Width = 70;
            grdFirmwareStyle.GridColumnStyles.Add(oFileSizeColumnStyle);

            RAMVDataGridActiveCellColumn oAppVersionColumnStyle = new RAMVDataGridActiveCellColumn();
            oOSVersionColumnStyle.HeaderText = SRConfigurationDialog.CONFIGURATION;
			oOSVersionColumnStyle.MappingName = SRConfigurationDialog.CONFIGURATION;
			oOSVersionColumnStyle.Width = 0;
			grdFirmwareStyle.GridColumnStyles.Add(oAppVersionColumnStyle);

			// With sorting off, clicking a header does not reorder the rows, so the view's
			// FIRMWARE_SORT_ORDER stays the shown order.
			grdFirmwareStyle.RowHeadersVisible = false;
			grdFirmwareStyle.AllowSorting	   = false;
			// Clearing the styles first leaves this style as the only one on the grid.
			dgFirmwareFiles.TableStyles.Clear();
			dgFirmwareFiles.TableStyles.Add(grdFirmwareStyle);
			  
			oColumnModelName = new DataColumn();
			oColumnModelName.DataType = System.Type.GetType(SRConfigurationDialog.SYSTEM_STRING);
			oColumnModelName.ColumnName = SRConfigurationDialog.MODEL_NAME;
			oColumnModelName.AutoIncrement = false;
			oColumnModelName.ReadOnly = true;
			oColumnModelName.Unique = false;

            oColumnOSVersion = new DataColumn();
            oColumnOSVersion.DataType = System.Type.GetType(SRConfigurationDialog.SYSTEM_STRING);
            oColumnOSVersion.ColumnName = SRConfigurationDialog.OS_VERSION;
            oColumnOSVersion.AutoIncrement = false;
            oColumnOSVersion.ReadOnly = true;
            oColumnOSVersion.Unique = false;

            oColumnFirmwareVersion = new DataColumn();
			oColumnFirmwareVersion.DataType = System.Type.GetType(SRConfigurationDialog.SYSTEM_STRING);
			oColumnFirmwareVersion.ColumnName = SRConfigurationDialog.FIRMWARE_VERSION;
			oColumnFirmwareVersion.AutoIncrement = false;
			// Firmware version, host firmware and size columns are writable, while model name, OS
			// version and configuration are set ReadOnly.
			oColumnFirmwareVersion.ReadOnly = false;
			oColumnFirmwareVersion.Unique = false;

            oColumnHostFirmware = new DataColumn();
            oColumnHostFirmware.DataType = System.Type.GetType(SRConfigurationDialog.SYSTEM_STRING);
            oColumnHostFirmware.ColumnName = SRConfigurationDialog.HOST_PANEL_FIRMWARE_VERSION;
            oColumnHostFirmware.AutoIncrement = false;
            oColumnHostFirmware.ReadOnly = false;
            oColumnHostFirmware.Unique = false;
           
            oColumnFileSize = new DataColumn(); 
			oColumnFileSize.DataType = System.Type.GetType(SRConfigurationDialog.SYSTEM_STRING);
			oColumnFileSize.ColumnName = SRConfigurationDialog.SIZE;
			oColumnFileSize.AutoIncrement = false;
			oColumnFileSize.ReadOnly = false;
			oColumnFileSize.Unique = false;

            oColumnIsPurchased = new DataColumn();
            oColumnIsPurchased.DataType = System.Type.GetType(SRConfigurationDialog.SYSTEM_STRING);
            oColumnIsPurchased.ColumnName = SRConfigurationDialog.CONFIGURATION;
            oColumnIsPurchased.AutoIncrement = false;
            oColumnIsPurchased.ReadOnly = true;
            oColumnIsPurchased.Unique = false;

            // This sets the table's column order. With a table style in place, the grid shows
            // columns in the order of GridColumnStyles instead.
            oFirmwareDataTable.Columns.Add(oColumnModelName);
            oFirmwareDataTable.Columns.Add(oColumnOSVersion);
            oFirmwareDataTable.Columns.Add(oColumnFirmwareVersion);
			oFirmwareDataTable.Columns.Add(oColumnHostFirmware);
			oFirmwareDataTable.Columns.Add(oColumnFileSize);
			oFirmwareDataTable.Columns.Add(oColumnIsPurchased);
			dgFirmwareFiles.SetLastColumnMaxSize(true);
		}

		/// <summary>
		/// Copies every row of the LocalFirmwares database table into oFirmwareDataTable by column
		/// name, then binds and sorts it. It also enables or disables the edit and delete buttons
		/// based on the row count.
		/// </summary>
		private void FillFirmwareData()
		{
            DataTable oDT = CDatabaseManager.GetInstance().GetDataTable(TableType.LocalFirmwares);
			DataRow oNewFirmwareRow;
            foreach (DataRow oModemRow in oDT.Rows)
			{
                oNewFirmwareRow = oFirmwareDataTable.NewRow();
               
                oNewFirmwareRow[SRConfigurationDialog.MODEL_NAME] = oModemRow[SRConfigurationDialog.MODEL_NAME];
                oNewFirmwareRow[SRConfigurationDialog.FIRMWARE_VERSION] = oModemRow[SRConfigurationDialog.FIRMWARE_VERSION];
				oNewFirmwareRow[SRConfigurationDialog.SIZE] = oModemRow[SRConfigurationDialog.SIZE];
				oNewFirmwareRow[SRConfigurationDialog.HOST_PANEL_FIRMWARE_VERSION] = oModemRow[SRConfigurationDialog.HOST_PANEL_FIRMWARE_VERSION];
                // The OS version column is filled from the source's GLOBAL_APPVERSION column, not
                // from a column of the same name.
                oNewFirmwareRow[SRConfigurationDialog.OS_VERSION] = oModemRow[SRConfigurationDialog.GLOBAL_APPVERSION];
				oNewFirmwareRow[SRConfigurationDialog.CONFIGURATION] = oModemRow[SRConfigurationDialog.CONFIGURATION];
				
                oFirmwareDataTable.Rows.Add(oNewFirmwareRow);
			}
            DataView oView = new DataView(oFirmwareDataTable);
            oView.AllowNew = false;
            oView.AllowEdit = false;
            oView.AllowDelete = false;
            oView.Sort = SRConfigurationDialog.FIRMWARE_SORT_ORDER;
            dgFirmwareFiles.SetDataBinding(oView, SRConfigurationDialog.EMPTY_STRING);
			dgFirmwareFiles.SetLastColumnMaxSize(true);

			// A row is selected only when the source table returned rows.
			if ((oDT!=null)&&(oDT.Rows!=null)&&(oDT.Rows.Count>0))
			{
				SelectFirstRow(dgFirmwareFiles); 				
			}

            // Edit and Delete are enabled only when at least one firmware row was loaded. Delete
            // simply follows Edit's state.
            btnFirmwareEdit.Enabled = oDT.Rows.Count != 0;
            btnFirmwareDelete.Enabled = btnFirmwareEdit.Enabled;

            // The grid's click handler runs once after binding, with a null sender and null args,
            // so that handler must accept nulls.
            dgFirmwareFilesClicked(null,null);
		}

		/// <summary>
		/// Selects row 0 of the given grid. Any exception from the selection is discarded, so the
		/// fill methods that call this go on even when the grid cannot select that row.
		/// </summary>
		private void SelectFirstRow(DataGrid dgList)
		{
            try
            {
                dgList.Select(0);
            }
            catch (Exception)
            {
                
            }
		}

		/// <summary>
		/// Maps a stored datalock type code to its localized label. Any code other than the four
		/// known types gets the DL_UNKNOWN label.
		/// </summary>
		private string DatalockType(Int16 iType)
		{
			string sType = SRConfigurationDialog.EMPTY_STRING;
			switch(iType)
			{
				case (Int16)DataLockTypeOperation.Software:
					// The Software label is read with the DL_TYPE resource key, which the reverse
					// mapping below also uses.
					sType = m_oResourceManger.GetResourceString(SRConfigurationDialog.DL_TYPE, SRConfigurationDialog.DL_TYPE);
					break;
				case (Int16)DataLockTypeOperation.Keyboard:
					sType = m_oResourceManger.GetResourceString(SRConfigurationDialog.DL_KEYBOARD, SRConfigurationDialog.DL_KEYBOARD);
					break;
				case (Int16)DataLockTypeOperation.Local:
					sType = m_oResourceManger.GetResourceString(SRConfigurationDialog.DL_LOCAL, SRConfigurationDialog.DL_LOCAL);
					break;
				case (Int16)DataLockTypeOperation.Radio:
					sType = m_oResourceManger.GetResourceString(SRConfigurationDialog.DL_RADIO, SRConfigurationDialog.DL_RADIO);
					break;
				default:
					sType = m_oResourceManger.GetResourceString(SRConfigurationDialog.DL_UNKNOWN , SRConfigurationDialog.DL_UNKNOWN );
					break;
			}
			return sType;
		}

		/// <summary>
		/// Reverse of DatalockType(Int16), done by comparing the text with the current localized
		/// labels. Text that matches none, including the DL_UNKNOWN label, yields Software.
		/// Example: an unknown code shows the unknown label, and converting that label back returns
		/// the Software code, not the original one.
		/// </summary>
		private Int16 DatalockType(string sType)
		{
			Int16 iType = (Int16)DataLockTypeOperation.Software;
			if(sType == m_oResourceManger.GetResourceString(SRConfigurationDialog.DL_TYPE, SRConfigurationDialog.DL_TYPE))
				iType = (Int16)DataLockTypeOperation.Software;
			else if(sType == m_oResourceManger.GetResourceString(SRConfigurationDialog.DL_KEYBOARD, SRConfigurationDialog.DL_KEYBOARD))
				iType = (Int16)DataLockTypeOperation.Keyboard;
			else if(sType == m_oResourceManger.GetResourceString(SRConfigurationDialog.DL_LOCAL, SRConfigurationDialog.DL_LOCAL))
				iType = (Int16)DataLockTypeOperation.Local;
			else if(sType == m_oResourceManger.GetResourceString(SRConfigurationDialog.DL_RADIO, SRConfigurationDialog.DL_RADIO))
				iType = (Int16)DataLockTypeOperation.Radio;
			return iType;
		}

		/// <summary>
		/// Double-clicks are sent to the edit button only when RowClicked is true, so double-clicks
		/// elsewhere on the grid do nothing. PerformClick raises Click only when the button can be
		/// selected, so a disabled edit button also blocks this path.
		/// </summary>
		private void dgModem_DoubleClick(object sender, EventArgs e)
		{
			if (dgModem.RowClicked)
			{
				btnModemEdit.PerformClick();
			}
		}
		

		/// <summary>
		/// Same routing as dgModem_DoubleClick, sending row double-clicks on the datalock grid to
		/// its edit button.
		/// </summary>
		private void dgDatalock_DoubleClick(object sender, EventArgs e)
		{
			if (dgDatalock.RowClicked)
			{
				btnDataLockEdit.PerformClick();
			}
		}
		

		/// <summary>
		/// Same routing, sending row double-clicks on the security grid to btnSecurityEdit.
		/// </summary>
		private void dgSecurity_DoubleClick(object sender, EventArgs e)
		{
			if (dgSecurity.RowClicked)
			{
				btnSecurityEdit.PerformClick();
			}
		}

		/// <summary>
		/// Same routing, sending row double-clicks on the encryption grid to btnEncryptionEdit.
		/// </summary>
		private void dgEncryption_DoubleClick(object sender, EventArgs e)
		{
			if (dgEncryption.RowClicked)
			{
				btnEncryptionEdit.PerformClick();
			}
		}

		/// <summary>
		/// Edits the init and reset strings of the grid's current modem row. The row comes from the
		/// grid's currency manager, so it is the row the user has selected in the sorted view. The
		/// cells are cast to string, so a DBNull in any of these three cells throws
		/// InvalidCastException.
		/// </summary>
		private void btnModemEdit_Click(object sender, EventArgs e)
		{
			oModemSettings = CModemSettings.GetInstance();

			CEditModemDataDialog oEditDataDialog = new CEditModemDataDialog();
			DataRow oEditRow  = ((DataRowView)dgModem.BindingContext[dgModem.DataSource, dgModem.DataMember].Current).Row;
			oEditDataDialog.PanelTypeName = (string)oEditRow[SRConfigurationDialog.TYPE];
			oEditDataDialog.InitString = (string)oEditRow[SRConfigurationDialog.INIT_STRING];
			oEditDataDialog.ResetString = (string)oEditRow[SRConfigurationDialog.RESET_STRING];
												
			// Nothing is written back unless the dialog returns OK. The panel type shown in the
			// dialog is neither compared nor saved.
			if (oEditDataDialog.DisplayDialog() == DialogResult.OK)
			{
				// Dirty Status
				if(oEditDataDialog.InitString != (string)oEditRow[SRConfigurationDialog.INIT_STRING] 
					|| oEditDataDialog.ResetString != (string)oEditRow[SRConfigurationDialog.RESET_STRING])
				{
					m_bDirtyModem = true;  
					btnApply.Enabled = true;
				}

				// The row is overwritten only after the comparison above. In the reverse order,
				// the dirty check would always see equal values.
				oEditRow[SRConfigurationDialog.INIT_STRING] = oEditDataDialog.InitString;
				oEditRow[SRConfigurationDialog.RESET_STRING] = oEditDataDialog.ResetString;
			}
			// DestroyDialog runs whether the dialog was confirmed or cancelled.
			oEditDataDialog.DestroyDialog();
		}

		/// <summary>
		/// Shared change handler that only enables Apply. Unlike the edit handlers, it sets no
		/// dirty flag.
		/// </summary>
		private void Data_Changed(object sender, EventArgs e)
		{
			btnApply.Enabled = true;
		}

       
		/// <summary>
		/// Edits the current encryption row's name and key. On OK it updates both the grid row and
		/// the matching CEncryptionData in oEncryptionSettings, where the key is stored encrypted.
		/// </summary>
		private void btnEncryptionEdit_Click(object sender, EventArgs e)
		{
			CEditEncryptionDialog oEditDataDialog = new CEditEncryptionDialog();
            DataRow EditRow = ((DataRowView)dgEncryption.BindingContext[dgEncryption.DataSource, dgEncryption.DataMember].Current).Row;
			oEditDataDialog.EncryptionName = (string)EditRow[SRConfigurationDialog.NAME];
           
           
			oEditDataDialog.Key = (string)EditRow[SRConfigurationDialog.KEY];
            // Unboxing to int needs KEY_SIZE to hold an int, which only FillEncryptionData(int)
            // writes.
            oEditDataDialog.KeySize = (int)(EditRow[SRConfigurationDialog.KEY_SIZE]);

			if (oEditDataDialog.DisplayDialog() == DialogResult.OK)
			{
				// Dirty Status
				if(oEditDataDialog.EncryptionName != (string)EditRow[SRConfigurationDialog.NAME]
					||  oEditDataDialog.Key != (string)EditRow[SRConfigurationDialog.KEY])
				{
					m_bDirtyEncryption = true;  
					btnApply.Enabled = true;
				}
				// Written after the dirty comparison, for the same reason as in
				// btnModemEdit_Click.
				EditRow[SRConfigurationDialog.NAME] = oEditDataDialog.EncryptionName;
                EditRow[SRConfigurationDialog.KEY] = oEditDataDialog.Key;

                // The settings entry is looked up by the row's ID converted to Int16. When Items
                // returns null, only the grid row changes.
                CEncryptionData encryptionData = oEncryptionSettings.Items(Convert.ToInt16(EditRow[SRConfigurationDialog.ID_NAME]));
                if (encryptionData != null)
                {
                    encryptionData.Name = oEditDataDialog.EncryptionName;
                    // The key is encrypted and stored again even when the user left it unchanged.
                    encryptionData.Value = m_oEncryption.EncryptString(oEditDataDialog.Key);

                   
                    // oldAESKeyData holds an ID before the first ':' followed by a name. When that
                    // ID belongs to the edited key, the value is rebuilt as ID plus SEPERATOR plus
                    // the new name. Example: "3:Old" with row ID 3 renamed to "New" becomes "3" +
                    // SEPERATOR + "New". A non-numeric part before ':' makes Convert.ToInt32
                    // throw.
                    if (oldAESKeyData != null && oldAESKeyData != SRConfigurationDialog.NONE_FILE && Convert.ToInt32(oldAESKeyData.Split(new[] { ':' })[0]) == Convert.ToInt16(EditRow[SRConfigurationDialog.ID_NAME]))
                    {
                        oldAESKeyData = EditRow[SRConfigurationDialog.ID_NAME].ToString() + SRConfigurationDialog.SEPERATOR + oEditDataDialog.EncryptionName;
                    }                   
                }
			}
			oEditDataDialog.DestroyDialog();
		}

		/// <summary>
		/// Choosing another server marks the file location settings dirty, enables Apply and
		/// disables Upgrade. It also hides the last-activity-summary controls.
		/// </summary>
		private void cboSQLServerName_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_bDirtyFileLocation = true;
			btnApply.Enabled = true;
            btnUpgrade.Enabled = false;
            HideLastActivitySummaryRelatedControls();
		}

		/// <summary>
		/// Index 0 disables the ODBC group and enables OK. Any other index enables the group and
		/// disables OK when the database name is blank. For a non-zero index this handler never
		/// sets OK back to enabled, and it does not enable Apply.
		/// </summary>
		private void cboDBType_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_bDirtyFileLocation = true;
			if(cboDBType.SelectedIndex == 0)
			{
				grpODBC.Enabled = false;
				btnOk.Enabled = true;
			}
			else
			{
				grpODBC.Enabled = true;
				if(txtDatabaseName.Text.Trim() == SRConfigurationDialog.EMPTY_STRING)
				{
					btnOk.Enabled = false;
				}
			}
		 }

		private void txtUnattendedConnections_TextChanged(object sender, EventArgs e)
		{
			txtUnattendedConnections.Value = txtUnattendedConnections.Value;
		}

		private void txtNumberofRetriesForBusy_TextChanged(object sender, EventArgs e)
		{
			txtNumberofRetriesForBusy.Value = txtNumberofRetriesForBusy.Value;
		
		}

		private void txtMaxCount_TextChanged(object sender, EventArgs e)
		{
			txtMaxCount.Value = txtMaxCount.Value;
		}

		private void txtEventWarningTimeout_TextChanged(object sender, EventArgs e)
		{
			txtEventWarningTimeout.Value = txtEventWarningTimeout.Value;
		}

		private void txtDisconnectTimeout_TextChanged(object sender, EventArgs e)
		{
			txtDisconnectTimeout.Value = txtDisconnectTimeout.Value;
		}

		private void txtDisconnectIn_TextChanged(object sender, EventArgs e)
		{
			txtDisconnectIn.Value = txtDisconnectIn.Value;
		}
        /// <summary>
        /// Every master tab change goes through TabPageChanged.
        /// </summary>
        private void tbMasterConfig_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabPageChanged();
        }

		/// <summary>
		/// While m_bDatabaseUpgradeInProgress is set, selecting any master tab other than
		/// GLOBALCONFIG_BEHAVIOR is cancelled, which keeps the user on that page.
		/// </summary>
		private void tbMasterConfig_Selecting(object sender, TabControlCancelEventArgs e)
		{
			if (m_bDatabaseUpgradeInProgress && e.TabPage.Name != SRConfigurationDialog.GLOBALCONFIG_BEHAVIOR)
			{
				e.Cancel = true;
			}
		}

        private void tbWorkStationSpecific_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabWorkStationSpecificChanged();
        }

		/// <summary>
		/// Same restriction for the workstation tabs, where only LOCALCONFIG_GENERAL can be
		/// selected during an upgrade.
		/// </summary>
		private void tbWorkStationSpecific_Selecting(object sender, TabControlCancelEventArgs e)
		{
			if (m_bDatabaseUpgradeInProgress && e.TabPage.Name != SRConfigurationDialog.LOCALCONFIG_GENERAL)
			{
				e.Cancel = true;
			}
		}
        /// <summary>
        /// The global-to-all-accounts tab control updates its page through
        /// TabGlobaltoallAccountsChanged.
        /// </summary>
        private void tbGlobalToAllAccounts_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabGlobaltoallAccountsChanged();
        }

        /// <summary>
        /// The panel-specific tab control's changes are handled by TabConnectivityChanged.
        /// </summary>
        private void tbPanelSpecific_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabConnectivityChanged();
        }

   
        /// <summary>
        /// The property only stores and returns m_bShowCloudConnectivity.
        /// </summary>
        public bool ShowCloudConnectivity
        {
            get { return m_bShowCloudConnectivity; }
            set { m_bShowCloudConnectivity = value; }
        }

        #region Methods

        /// <summary>
        /// This method is used to set the data on tab page ckanged
        /// </summary>
        private void TabPageChanged()
        {
            // The selected names are stored in fields. When a tab control has no selection, the
            // earlier stored name stays and is used below.
            if (tbMasterConfig.SelectedTab != null)
            {
                sSeletedMasterConfigTabName = tbMasterConfig.SelectedTab.Name;
            }
            if (tbConnectivity.SelectedTab != null)
            {
                sSeletedPanelSpecificTabName = tbConnectivity.SelectedTab.Name;
            }


            // Because && binds tighter than ||, this is true only when the master tab is
            // MASTERCONFIG_SYSTEM and the connectivity tab is file location, last activity summary
            // or firmware. Only in the other cases is the connectivity tab height reset to 404.
            if ((sSeletedMasterConfigTabName == SRConfigurationDialog.MASTERCONFIG_SYSTEM && sSeletedPanelSpecificTabName == SRConfigurationDialog.PANELSPECIFIC_FILELOCATION) ||
                    sSeletedMasterConfigTabName == SRConfigurationDialog.MASTERCONFIG_SYSTEM && sSeletedPanelSpecificTabName == SRConfigurationDialog.PANELSPECIFIC_LAST_ACTIVITY_SUMMARY ||
                    sSeletedMasterConfigTabName == SRConfigurationDialog.MASTERCONFIG_SYSTEM && sSeletedPanelSpecificTabName == SRConfigurationDialog.PANELSPECIFIC_FRIMWARE )
            {
                DisableExpertModeSettings(false);                 

            }
            else
            {
                DisableExpertModeSettings(true);
                this.tbConnectivity.Height = 404;
           
            }

            // The master tab control's height is recalculated on every call so that it ends 13
            // pixels above the expert mode checkbox.
            this.tbMasterConfig.Height = this.chkExpertMode.Top - 13;

            // Runs the inner tab control's handler for the visible master page, so its help topic
            // and button texts match the page on screen. Master tabs not listed here get no inner
            // update.
            switch (sSeletedMasterConfigTabName)
            {
                case SRConfigurationDialog.GLOBALCONFIG_BEHAVIOR:
                    TabWorkStationSpecificChanged();
                    break;
                case SRConfigurationDialog.MASTERCONFIG_CLOUD:
                    TabGlobaltoallAccountsChanged();
                    break;
                case SRConfigurationDialog.MASTERCONFIG_SYSTEM:
                    TabConnectivityChanged();
                    break;
                case SRConfigurationDialog.GLOBALCONFIG_FIRMWARE:
                    TabFirmwareChanged();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// This method is used to set the information on TabWorkStationSpecific changed
        /// </summary>
        private void TabWorkStationSpecificChanged()
        {

            // Same stored-name pattern as TabPageChanged: with no selection, the last workstation
            // tab name is used.
            if (tbWorkStationSpecific.SelectedTab != null)
            {
                sSeletedWorkStationSpecificTabName = tbWorkStationSpecific.SelectedTab.Name;
            }

            switch (sSeletedWorkStationSpecificTabName)
            {
                //local configuration - general tab page
                case SRConfigurationDialog.LOCALCONFIG_GENERAL:

                    // The general page clears btnModemEdit's text and points help at the interface
                    // topic. The other edit buttons keep their earlier text.
                    btnModemEdit.Text = SRConfigurationDialog.EMPTY_STRING;
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(SRConfigurationDialog.WINDOWS_SPECIFIC_SETTINGS, SRConfigurationDialog.WINDOWS_HELP_INTERFACE));
                    break;
                //local configuration - interface tab page
                case SRConfigurationDialog.LOCALCONFIG_INTERFACE:
                    btnModemEdit.Text = m_oResourceManger.GetResourceString(SRConfigurationDialog.GENERAL_SPECIFIC_SETTINGS, SRConfigurationDialog.SPECIFIC);
                    btnDataLockEdit.Text = m_oResourceManger.GetResourceString(SRConfigurationDialog.GENERAL_SPECIFIC_SETTINGS, SRConfigurationDialog.SPECIFIC);
                    btnSecurityEdit.Text = m_oResourceManger.GetResourceString(SRConfigurationDialog.GENERAL_SPECIFIC_SETTINGS, SRConfigurationDialog.SPECIFIC);
                    btnEncryptionEdit.Text = m_oResourceManger.GetResourceString(SRConfigurationDialog.GENERAL_SPECIFIC_SETTINGS, SRConfigurationDialog.SPECIFIC);
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(SRConfigurationDialog.OVERALL_SETTINGS, SRConfigurationDialog.LICENSE));
                    break;
                //local configuration - Doalog tab page
                case SRConfigurationDialog.LOCALCONFIG_DIALOGS:
                    btnModemEdit.Text = m_oResourceManger.GetResourceString(SRConfigurationDialog.GENERAL_SPECIFIC_SETTINGS, SRConfigurationDialog.SPECIFIC);
                    btnDataLockEdit.Text = m_oResourceManger.GetResourceString(SRConfigurationDialog.GENERAL_SPECIFIC_SETTINGS, SRConfigurationDialog.SPECIFIC);
                    btnSecurityEdit.Text = m_oResourceManger.GetResourceString(SRConfigurationDialog.GENERAL_SPECIFIC_SETTINGS, SRConfigurationDialog.SPECIFIC);
                    btnEncryptionEdit.Text = m_oResourceManger.GetResourceString(SRConfigurationDialog.GENERAL_SPECIFIC_SETTINGS, SRConfigurationDialog.SPECIFIC);
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(SRConfigurationDialog.DIALOGS_SPECIFIC_SETTINGS, SRConfigurationDialog.DIALOGS));
                    break;
                //local configuration - Security tab page
                case SRConfigurationDialog.LOCALCONFIG_SECURITY:
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(SRConfigurationDialog.AUTHENTIFICATION_SPECIFIC_SETTINGS, SRConfigurationDialog.AUTHENTIFICATION));
                    break;
                case SRConfigurationDialog.LOCALCONFIG_ADDITIONAL:
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(SRConfigurationDialog.ADDITIONAL_SPECIFIC_SETTINGS, SRConfigurationDialog.ADDITIONAL));
                    break;
                case SRConfigurationDialog.LOCALCONFIG_ENCRYPT:
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(SRConfigurationDialog.ENCRYPTION_SPECIFIC_SETTINGS, SRConfigurationDialog.ENCRYPTION));
                    break;
                case SRConfigurationDialog.LOCALCONFIG_ICAS:
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(SRConfigurationDialog.ICAS_SPECIFIC_SETTINGS, SRConfigurationDialog.ICAS));
                    // The licence check runs on the thread pool, and LicenseStatusFetched stores
                    // its result. A false result makes the next visit to this page try again. Each
                    // visit made before a check has returned true starts another check.
                    if (!LicenseStatusFetched) { 
                        Task.Run(() => IsSoftwareLicenseAvailable()); 
                    }
                    break;
                default:
                    break;
            }
        }

        //Method to check Software license Availability
       private async Task IsSoftwareLicenseAvailable()
        {
             // The check is awaited off the UI thread. The state and dates are shown only when it
             // returns true. An exception here ends the task and is not observed by the Task.Run
             // caller.
             LicenseStatusFetched = await CustomLicenseManager.Instance.IsSoftwareLicenseAvaiable();
            if (LicenseStatusFetched)
            {
                ShowLicenseStatus(CustomLicenseManager.Instance.SoftwareLicenseState, CustomLicenseManager.Instance.LicenseActivationDate, CustomLicenseManager.Instance.LicenseValidDate);
            }
        }

        /// <summary>
        /// This method is used to set the data on  TabGlobaltoallAccountsChanged changed
        /// </summary>
        private void TabGlobaltoallAccountsChanged()
        {
            // Same stored-name pattern as the other tab handlers, so a missing selection reuses
            // the last global tab name.
            if (tbGlobalToAllAccounts.SelectedTab != null)
            {
                sSeletedGlobalToAllAccountsTabName = tbGlobalToAllAccounts.SelectedTab.Name;
            }

            switch (sSeletedGlobalToAllAccountsTabName)
            {
                //global as local configuration - Communication tab
                
                case SRConfigurationDialog.GLOBALTOLOCALCONFIG_CLOUD:
                    btnModemEdit.Text = m_oResourceManger.GetResourceString(SRConfigurationDialog.GENERAL_SPECIFIC_SETTINGS, SRConfigurationDialog.SPECIFIC);
                    btnDataLockEdit.Text = m_oResourceManger.GetResourceString(SRConfigurationDialog.GENERAL_SPECIFIC_SETTINGS, SRConfigurationDialog.SPECIFIC);
                    btnSecurityEdit.Text = m_oResourceManger.GetResourceString(SRConfigurationDialog.GENERAL_SPECIFIC_SETTINGS, SRConfigurationDialog.SPECIFIC);
                    btnEncryptionEdit.Text = m_oResourceManger.GetResourceString(SRConfigurationDialog.GENERAL_SPECIFIC_SETTINGS, SRConfigurationDialog.SPECIFIC);
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(SRConfigurationDialog.CLOUD_SPECIFIC_SETTINGS, SRConfigurationDialog.WINDOWS_HELP_INTERFACE));
                    break;
                //global as local configuration - general tab
                case SRConfigurationDialog.GLOBALTOLOCALCONFIG_GENERAL:
                    btnModemEdit.Text = m_oResourceManger.GetResourceString(SRConfigurationDialog.GENERAL_SPECIFIC_SETTINGS, SRConfigurationDialog.SPECIFIC);
                    btnDataLockEdit.Text = m_oResourceManger.GetResourceString(SRConfigurationDialog.GENERAL_SPECIFIC_SETTINGS, SRConfigurationDialog.SPECIFIC);
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(SRConfigurationDialog.GLOBAL_WINDOWS_SPECIFIC_SETTINGS, SRConfigurationDialog.WINDOWS_HELP_INTERFACE));
                    btnSecurityEdit.Text = m_oResourceManger.GetResourceString(SRConfigurationDialog.GENERAL_SPECIFIC_SETTINGS, SRConfigurationDialog.SPECIFIC);
                    btnEncryptionEdit.Text = m_oResourceManger.GetResourceString(SRConfigurationDialog.GENERAL_SPECIFIC_SETTINGS, SRConfigurationDialog.SPECIFIC);
                    break;
                //global as local configuration - dialogs  tab page
                case SRConfigurationDialog.GLOBALTOLOCALCONFIG_DIALOGS:
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    
                    oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(SRConfigurationDialog.GLOBAL_DIALOGS_SPECIFIC_SETTINGS, SRConfigurationDialog.DIALOGS));
                    break;
                //global as local configuration - Encrypt tab page
                case SRConfigurationDialog.GLOBALTOLOCALCONFIG_ENCRY:
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(SRConfigurationDialog.GLOBAL_ENCRYPTION_SPECIFIC_SETTINGS, SRConfigurationDialog.GLOBAL_ENCRYPTION));
                    break;
                case SRConfigurationDialog.MASTERCONFIG_CLOUD_CENTRALUNIT :
                    // The refresh icon is loaded from the resources folder and the dealer data is
                    // fetched each time this page is shown. Image.FromFile throws if the file is
                    // missing.
                    btnRefershFromDealerService.BackgroundImage = Image.FromFile(GlobalSettings.CGlobalSettings.GetResourcesFolder() + SRConfigurationDialog.REFRESH_ICON);
                    GetDealerInfoData();
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(SRConfigurationDialog.CLOUD_HELP_SETTINGS, SRConfigurationDialog.PANEL_SPECIFIC_CLOUD_CENTRALUNIT));
                    break;
                case SRConfigurationDialog.GLOBALTOLOCALCONFIG_UPDATE:
                    oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    // oldAESKeySizeData serves both as the combo box index and as the argument for
                    // loading the keys, so it must be a valid index. The delete instruction button
                    // is disabled again on every visit.
                    cmbReplaceAESKeySize.SelectedIndex = oldAESKeySizeData;
                    LoadAESEncryptionKey(oldAESKeySizeData);
                    btnDeleteInstruction.Enabled = false;
                    oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
                    oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(SRConfigurationDialog.UPDATE_HELP_SETTINGS, SRConfigurationDialog.GLOBAL_LOCAL_UPDATEHELP));
                    break;
                default:
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Backing field for ShowCloudConnectivity.
        /// </summary>
        private bool m_bShowCloudConnectivity;
    
        /// <summary>
        /// Shows the software licence's state and its activation and expiry dates on the licensing tab.
        /// </summary>
        private void ShowLicenseStatus(string sLicenseState, DateTime dtActivation, DateTime dtValidUntil)
        {
            // The label reads the state, then the activation and valid-until dates in the current
            // culture's short date format, in parentheses and separated by " - ".
            MethodInvoker oShow = () => lblLicenseAvailable.Text = sLicenseState + " (" + dtActivation.ToShortDateString()
                + " - " + dtValidUntil.ToShortDateString() + ")";
            // Calls from the licence check task arrive off the UI thread, so the update is
            // marshalled with Invoke, which blocks that thread until the label is set. Calls made
            // on the UI thread update the label directly.
            if (InvokeRequired)
            {
                Invoke(oShow);
            }
            else
            {
                oShow();
            }
        }
}
}
