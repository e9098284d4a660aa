#region Namespace References
#region Using System


using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml.Serialization;
using System.IO;
#endregion

#region Using Bosch
using Bosch.AccountAssistant;
using Bosch.CertMakerComponent.CustomControl;
#endregion
#region Using RAMV
using RAMV.DataStorage;
using RAMV.ConfigurationSettings;
using RAMV.RAMVControls;
using RAMV.DataBaseManager;
using RPSCloud;
using RAMV.Encryption;
using RalsaRa;
using RPSLicensing;
using System.Threading.Tasks;
#endregion
#endregion
namespace RAMV
{
	/// <summary>
	/// Summary description for ConfigurationDialog.
	/// </summary>
	public partial class CConfigurationDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Create the datalock grid as part of the configuration page
		/// </summary>
		private void CreateDatalockTableView()
		{
			// create the table style
			DataGridTableStyle dgDatalockTableStyle = new DataGridTableStyle();
			// The style applies only when this name matches the name of the bound table.
			dgDatalockTableStyle.MappingName = CStringTable.DatalockList;
			// create each column in turn and add to the table style
			RAMVDataGridActiveCellColumn datalockNameCol = new RAMVDataGridActiveCellColumn();
			datalockNameCol.HeaderText = m_oResourceManger.GetResourceString(CStringTable.DatalockIDHeader, CStringTable.DataID);
			datalockNameCol.MappingName = CStringTable.DataID;
			dgDatalockTableStyle.GridColumnStyles.Add(datalockNameCol); // add it to the table

			RAMVDataGridActiveCellColumn datalockLevelCol = new RAMVDataGridActiveCellColumn();
			datalockLevelCol.HeaderText = m_oResourceManger.GetResourceString(CStringTable.DatalockNameHeader, CStringTable.DataName);
			datalockLevelCol.MappingName = CStringTable.DataName;
			dgDatalockTableStyle.GridColumnStyles.Add(datalockLevelCol); // add it to the table

			// create each column in turn and add to the table style
			RAMVDataGridActiveCellColumn datalockTypeCol = new RAMVDataGridActiveCellColumn();
			datalockTypeCol.HeaderText = m_oResourceManger.GetResourceString(CStringTable.DatalockTypeHeader, CStringTable.DatalockType);
			datalockTypeCol.MappingName = CStringTable.DatalockType;
			dgDatalockTableStyle.GridColumnStyles.Add(datalockTypeCol); // add it to the table

			RAMVDataGridActiveCellColumn datalockValueCol = new RAMVDataGridActiveCellColumn();
			datalockValueCol.HeaderText = m_oResourceManger.GetResourceString(CStringTable.DatalockValueHeader, CStringTable.DatalockValueText);
			datalockValueCol.MappingName = CStringTable.DatalockValue;
			dgDatalockTableStyle.GridColumnStyles.Add(datalockValueCol); // add it to the table

			// turn off the row headers
			dgDatalockTableStyle.RowHeadersVisible = false;
			// turn off sorting
			dgDatalockTableStyle.AllowSorting = false;

			// add this style to the grid
			dgDatalock.TableStyles.Clear();
			// Clear comes first because adding a second style with the same MappingName throws
			// ArgumentException.
			dgDatalock.TableStyles.Add(dgDatalockTableStyle);

			DataColumn datalockNameColDC = new DataColumn();
			datalockNameColDC.DataType = Type.GetType(CStringTable.SystemInt32Type);
			datalockNameColDC.ColumnName = CStringTable.DataID;
			datalockNameColDC.AutoIncrement = false;
			// A read-only column must be set before the row is added to the table.
			datalockNameColDC.ReadOnly = true;
			datalockNameColDC.Unique = false;

			DataColumn datalockLevelColDC = new DataColumn();
			datalockLevelColDC.DataType = Type.GetType(CStringTable.SystemStringType);
			datalockLevelColDC.ColumnName = CStringTable.DataName;
			datalockLevelColDC.AutoIncrement = false;
			datalockLevelColDC.ReadOnly = false;
			datalockLevelColDC.Unique = false;

			DataColumn datalockTypeColDC = new DataColumn();
			datalockTypeColDC.DataType = Type.GetType(CStringTable.SystemStringType);
			datalockTypeColDC.ColumnName = CStringTable.DatalockType;
			datalockTypeColDC.AutoIncrement = false;
			datalockTypeColDC.ReadOnly = false;
			datalockTypeColDC.Unique = false;

			DataColumn datalockValueColDC = new DataColumn();
			datalockValueColDC.DataType = Type.GetType(CStringTable.SystemInt32Type);
			datalockValueColDC.ColumnName = CStringTable.DatalockValue;
			datalockValueColDC.AutoIncrement = false;
			datalockValueColDC.ReadOnly = false;
			datalockValueColDC.Unique = false;

			// These columns can be added only once per table. Calling this again on the same table
			// throws DuplicateNameException.
			oDatalockDataTable.Columns.Add(datalockNameColDC);
			oDatalockDataTable.Columns.Add(datalockLevelColDC);
			oDatalockDataTable.Columns.Add(datalockTypeColDC);
			oDatalockDataTable.Columns.Add(datalockValueColDC);
		} // END CreateDatalockTableView()


		/// <summary>
		/// Create the encryption grid as part of the configuration page
		/// </summary>
		private void CreateEncryptionTableView()
		{
			// create the table style
			DataGridTableStyle dgEncryptionTableStyle = new DataGridTableStyle();
			dgEncryptionTableStyle.MappingName = CStringTable.EncryptionList;
			// create each column in turn and add to the table style
			RAMVDataGridActiveCellColumn encryptionTypeNameCol = new RAMVDataGridActiveCellColumn();
			encryptionTypeNameCol.HeaderText = m_oResourceManger.GetResourceString(CStringTable.EncryptionTypeName, CStringTable.DataID);
			encryptionTypeNameCol.MappingName = CStringTable.DataID;
			dgEncryptionTableStyle.GridColumnStyles.Add(encryptionTypeNameCol); // add it to the table

			RAMVDataGridActiveCellColumn encryptionDescriptionCol = new RAMVDataGridActiveCellColumn();
			encryptionDescriptionCol.HeaderText = m_oResourceManger.GetResourceString(CStringTable.EncryptionDescription, CStringTable.DataName);
			encryptionDescriptionCol.MappingName = CStringTable.DataName;
			dgEncryptionTableStyle.GridColumnStyles.Add(encryptionDescriptionCol); // add it to the table

			RAMVDataGridActiveCellColumn encryptionLevelCol = new RAMVDataGridActiveCellColumn();
			encryptionLevelCol.HeaderText = m_oResourceManger.GetResourceString(CStringTable.EncryptionLevelHeader, CStringTable.EncryptionLevel);
			encryptionLevelCol.MappingName = CStringTable.EncryptionLevel;
			dgEncryptionTableStyle.GridColumnStyles.Add(encryptionLevelCol); // add it to the table

			// turn off the row headers
			dgEncryptionTableStyle.RowHeadersVisible = false;
			// turn off sorting
			dgEncryptionTableStyle.AllowSorting = false;

			// add this style to the grid
			dgEncryption.TableStyles.Clear();
			dgEncryption.TableStyles.Add(dgEncryptionTableStyle);

			DataColumn encryptionTypeNameColDC = new DataColumn();
			encryptionTypeNameColDC.DataType = Type.GetType(CStringTable.SystemInt32Type);
			encryptionTypeNameColDC.ColumnName = CStringTable.DataID;
			encryptionTypeNameColDC.AutoIncrement = false;
			encryptionTypeNameColDC.ReadOnly = true;
			encryptionTypeNameColDC.Unique = false;

			DataColumn encryptionDescriptionColDC = new DataColumn();
			encryptionDescriptionColDC.DataType = Type.GetType(CStringTable.SystemStringType);
			encryptionDescriptionColDC.ColumnName = CStringTable.DataName;
			encryptionDescriptionColDC.AutoIncrement = false;
			encryptionDescriptionColDC.ReadOnly = false;
			encryptionDescriptionColDC.Unique = false;

			DataColumn encryptionLevelColDC = new DataColumn();
			encryptionLevelColDC.DataType = Type.GetType(CStringTable.SystemStringType);
			encryptionLevelColDC.ColumnName = CStringTable.EncryptionLevel;
			encryptionLevelColDC.AutoIncrement = false;
			encryptionLevelColDC.ReadOnly = false;
			encryptionLevelColDC.Unique = false;

			// IsDefault is kept in the data but has no grid column, so it is never displayed.
			DataColumn encryptionIsDefaultColDC = new DataColumn();
			encryptionIsDefaultColDC.DataType = Type.GetType(CStringTable.SystemInt32Type);
			encryptionIsDefaultColDC.ColumnName = CStringTable.EncryptionIsDefault;
			encryptionIsDefaultColDC.AutoIncrement = false;
			encryptionIsDefaultColDC.ReadOnly = false;
			encryptionIsDefaultColDC.Unique = false;

			// Column order here sets the order of columns in the table.
			oEncryptionDataTable.Columns.Add(encryptionTypeNameColDC);
			oEncryptionDataTable.Columns.Add(encryptionDescriptionColDC);
			oEncryptionDataTable.Columns.Add(encryptionLevelColDC);
			oEncryptionDataTable.Columns.Add(encryptionIsDefaultColDC);
		} // END CreateEncryptionTableView()


		/// <summary>
		/// Select a modem from the database
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSelectModem_Click( object sender, EventArgs e )
		{
			oModemSettings = CModemSettings.GetInstance();
			CSelectModemDialog selectModemDialog = new CSelectModemDialog();
			// get the selected modem details
			DataRow selectedModem = ((DataRowView)dgModem.BindingContext[dgModem.DataSource, dgModem.DataMember].Current).Row;
			// The AccessPanelID column holds text because FillModemData stores
			// PanelTypeID.ToString(). The cast and short.Parse rely on that; a value outside the
			// Int16 range throws OverflowException.
			selectModemDialog.PanelTypeID = short.Parse( (string)selectedModem[CStringTable.AccessPanelID] );
			selectModemDialog.PanelName = selectedModem[CStringTable.PanelName].ToString();

			// display the dialog
			if( selectModemDialog.DisplayDialog() == DialogResult.OK )
			{
				// With ApplyToAll the page is marked dirty even if no string actually changes.
				if( selectModemDialog.ApplyToAll == true )
				{
					// Set dirty marker to true
					m_bDirtyModem = true;
					// enable apply button
					btnApply.Enabled = true;
					// Update the init string and reset string for all
					// panel types which have the same
					// modem.
					// Get all the ModemOptions for the selected modem
					if( ( dgModem.DataSource != null ) && (((DataView)dgModem.DataSource).Table != null))
					{
						// This loops over every row of the underlying table, not only the rows in
						// the view, and queries ModemOptions once for each panel type.
						foreach ( DataRow dataRow in ((DataView)dgModem.DataSource).Table.Rows )
						{
							// see if the modem option matches the selected modem
							DataTable availableModems = CDatabaseManager.GetInstance().GetDataTable( TableType.ModemStrings, ConditionType.Key, dataRow[CStringTable.AccessPanelID] );

							if ( (availableModems.Rows.Count > 0) )
							{
								foreach(DataRow availableModem in availableModems.Rows)
								{
									// Names are compared case-insensitively. The first matching
									// option wins, and panel types with no match keep their
									// current strings.
									if( String.Compare(selectModemDialog.ModemName, availableModem[CStringTable.DataName].ToString(), true) == 0  )
									{
										dataRow[CStringTable.ModemInitString] = availableModem[CStringTable.ModemInitString].ToString();
										dataRow[CStringTable.ModemResetString] = availableModem[CStringTable.ModemResetString].ToString();
										break;
									}
								}
							}
						}
					}
				}
				else
				{
					// Only update the currently selected panel type.
					if( (selectModemDialog.InitString != (string)selectedModem[CStringTable.ModemInitString]) ||
						(selectModemDialog.ResetString != (string)selectedModem[CStringTable.ModemResetString]) )
					{
						// Set dirty marker to true
						m_bDirtyModem = true;
						// enable apply button
						btnApply.Enabled = true;
					}
					// The strings are written back even when they are unchanged. The dirty flag
					// above is set only when something differs.
					selectedModem[CStringTable.ModemInitString] = selectModemDialog.InitString;
					selectedModem[CStringTable.ModemResetString] = selectModemDialog.ResetString;
				}
			}
			// The dialog is destroyed whether or not the user pressed OK.
			selectModemDialog.DestroyDialog();
		} // END btnSelectModem_Click()

		#region RAMV Control Events
		/// <summary>
		/// Method for handling the datalock change button being pressed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnDataLockEdit_Click( object sender, EventArgs e )
		{
			CEditDatalockDialog editDatalockDialog = new CEditDatalockDialog();
			// get the selected datalock details
			DataRow selectedDatalock = ((DataRowView)dgDatalock.BindingContext[dgDatalock.DataSource, dgDatalock.DataMember].Current).Row;

			// The cast throws InvalidCastException if the name is DBNull.
			editDatalockDialog.DatalockName = (string)selectedDatalock[CStringTable.DataName];
			// The value column is Int32, so parsing its text always gives back the same number.
			editDatalockDialog.Value = Int32.Parse(selectedDatalock[CStringTable.DatalockValue].ToString());
			editDatalockDialog.Type = DatalockType((string)selectedDatalock[CStringTable.DatalockType]);

			// display the dialog
			if( editDatalockDialog.DisplayDialog() == DialogResult.OK )
			{
				// write the details back to the grid row
				if( (editDatalockDialog.DatalockName != (string)selectedDatalock[CStringTable.DataName]) ||
					(DatalockType((string)selectedDatalock[CStringTable.DatalockType]) !=  editDatalockDialog.Type) ||
					(Int32.Parse( selectedDatalock[CStringTable.DatalockValue].ToString() ) != editDatalockDialog.Value) )
				{
					// Set dirty marker to true
					m_bDirtyDatalock = true;
					// enable apply button
					btnApply.Enabled = true;
				}

				selectedDatalock[CStringTable.DataName] = editDatalockDialog.DatalockName;
				selectedDatalock[CStringTable.DatalockType] = DatalockType( editDatalockDialog.Type );
				selectedDatalock[CStringTable.DatalockValue] = editDatalockDialog.Value;

			}

			// destroy the dialog
			editDatalockDialog.DestroyDialog();
		} // END btnDataLockEdit_Click()


		/// <summary>
		/// Method for handling the security change button being pressed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSecurityEdit_Click( object sender, EventArgs e )
		{
			CEditSecurityDialog editSecurityDialog = new CEditSecurityDialog();
			// get the selected security details
			DataRow selectedSecurity = ((DataRowView)dgSecurity.BindingContext[dgSecurity.DataSource, dgSecurity.DataMember].Current).Row;

			// The level column is Int32, but the dialog takes Int16, so a stored level outside the
			// Int16 range throws OverflowException here.
			editSecurityDialog.MinimumLevel = Int16.Parse( selectedSecurity[CStringTable.SecurityLevel].ToString() );
			editSecurityDialog.SecurityName = (string)selectedSecurity[CStringTable.SecurityDescription];
			// display the dialog
			if( editSecurityDialog.DisplayDialog() == DialogResult.OK )
			{
				// write the details back to the grid row
				if( editSecurityDialog.MinimumLevel != Int16.Parse( selectedSecurity[CStringTable.SecurityLevel].ToString() ) )
				{
					// Set dirty marker to true
					m_bDirtySecurity = true;
					// enable apply button
					btnApply.Enabled = true;
				}
				// Only the minimum level is written back; the security name is not editable here.
				selectedSecurity[CStringTable.SecurityLevel] = editSecurityDialog.MinimumLevel;
			}

			// destroy the dialog
			editSecurityDialog.DestroyDialog();
		} // END btnSecurityEdit_Click()
		#endregion


		/// <summary>
		/// Create the security panel grid as part of the configuration page
		/// </summary>
		private void CreateSecurityTableView()
		{
			// create the table style
			DataGridTableStyle dgSecurityTableStyle = new DataGridTableStyle();
			dgSecurityTableStyle.MappingName = CStringTable.SecurityList;
			// create each column in turn and add to the table style
			RAMVDataGridActiveCellColumn securityNameCol = new RAMVDataGridActiveCellColumn();
			securityNameCol.HeaderText = m_oResourceManger.GetResourceString(CStringTable.SecurityName, CStringTable.DataID);
			securityNameCol.MappingName = CStringTable.DataID;
			// Width 0 hides the ID column while keeping it bound.
			securityNameCol.Width = 0;
			dgSecurityTableStyle.GridColumnStyles.Add(securityNameCol); // add it to the table

			RAMVDataGridActiveCellColumn securityDescriptionCol = new RAMVDataGridActiveCellColumn();
			securityDescriptionCol.HeaderText = m_oResourceManger.GetResourceString(CStringTable.SecurityDescriptionHeader, CStringTable.SecurityLabel);
			securityDescriptionCol.MappingName = CStringTable.SecurityDescription;
			securityDescriptionCol.Width = 250;
			dgSecurityTableStyle.GridColumnStyles.Add(securityDescriptionCol); // add it to the table

			RAMVDataGridActiveCellColumn securityLevelCol = new RAMVDataGridActiveCellColumn();
			securityLevelCol.HeaderText = m_oResourceManger.GetResourceString(CStringTable.SecurityLevelHeader, CStringTable.SecurityLevelLabel);
			securityLevelCol.MappingName = CStringTable.SecurityLevel;
			dgSecurityTableStyle.GridColumnStyles.Add(securityLevelCol); // add it to the table

			// turn off the row headers
			dgSecurityTableStyle.RowHeadersVisible = false;
			// turn off sorting
			dgSecurityTableStyle.AllowSorting = false;

			// add this style to the grid
			dgSecurity.TableStyles.Clear();
			dgSecurity.TableStyles.Add(dgSecurityTableStyle);

			// The security ID is stored as text here, unlike the Int32 IDs in the other grids.
			DataColumn securityIDColDC = new DataColumn();
			securityIDColDC.DataType = Type.GetType(CStringTable.SystemStringType);
			securityIDColDC.ColumnName = CStringTable.DataID;
			securityIDColDC.AutoIncrement = false;
			securityIDColDC.ReadOnly = true;
			securityIDColDC.Unique = false;

			DataColumn securityNameColDC = new DataColumn();
			securityNameColDC.DataType = Type.GetType(CStringTable.SystemStringType);
			securityNameColDC.ColumnName = CStringTable.SecurityDescription;
			securityNameColDC.AutoIncrement = false;
			securityNameColDC.ReadOnly = false;
			securityNameColDC.Unique = false;

			DataColumn securityLevelColDC = new DataColumn();
			securityLevelColDC.DataType = Type.GetType(CStringTable.SystemInt32Type);
			securityLevelColDC.ColumnName = CStringTable.SecurityLevel;
			securityLevelColDC.AutoIncrement = false;
			securityLevelColDC.ReadOnly = false;
			securityLevelColDC.Unique = false;

			oSecurityDataTable.Columns.Add(securityIDColDC);
			oSecurityDataTable.Columns.Add(securityNameColDC);
			oSecurityDataTable.Columns.Add(securityLevelColDC);
		} // END CreateSecurityTableView()

		/// <summary>
		/// Fill the security data
		/// </summary>
		private void FillSecurityData()
		{
			CSecuritySettings oSecuritySettings = CSecuritySettings.GetInstance();

			foreach(Int16 key in oSecuritySettings.Keys)
			{
				DataRow row = oSecurityDataTable.NewRow();
				// DataID is a read-only column. It can be set while the row is detached, but not
				// after Rows.Add.
				row[CStringTable.DataID] = oSecuritySettings.Items(key).SecurityID;
				row[CStringTable.SecurityDescription] = oSecuritySettings.Items(key).SecurityName;
				// The entry with SecurityID 40 gets a localized description. If the resource
				// lookup throws, the resource key itself is shown instead.
				if (oSecuritySettings.Items(key).SecurityID == 40)
                {
					try
					{
						row[CStringTable.SecurityDescription] = m_oResourceManger.GetResourceString(CStringTable.RmtAccToRamv, CStringTable.RmtAccToRamv);
					}
					catch(Exception)
					{
						row[CStringTable.SecurityDescription] = CStringTable.RmtAccToRamv;
					}
				}
				row[CStringTable.SecurityLevel] = oSecuritySettings.Items(key).MinimumLevel;			
				oSecurityDataTable.Rows.Add( row );			
			}
			// Sort the table by security name
			DataView dvDisplay = new DataView(oSecurityDataTable);
			// The view is read-only in the grid. btnSecurityEdit_Click writes through the DataRow,
			// which these flags do not block.
			dvDisplay.AllowNew = false;
			dvDisplay.AllowEdit = false;
			dvDisplay.AllowDelete = false;
			// The sort applies to the view only; row order in oSecurityDataTable stays as
			// inserted.
			dvDisplay.Sort = CStringTable.SecuritySortOrder;

			// An empty data member binds the grid to the view itself.
			dgSecurity.SetDataBinding(dvDisplay, CStringTable.EmptyString);
			dgSecurity.SetLastColumnMaxSize(true);
			// highlight the first row
			SelectFirstRow(dgSecurity);

		} // END FillSecurityData()

		/// <summary>
		/// Create the dealerinfo grid as part of the configuration page
		/// </summary>
		private void CreateDealerInfoTableView()
		{
			// create each column in turn and add to the table style

			DataColumn IDColDC = new DataColumn();

			IDColDC.DataType = Type.GetType(CStringTable.SystemStringType);
			IDColDC.ColumnName = CStringTable.DataID;
			IDColDC.AutoIncrement = false;
			IDColDC.ReadOnly = true;
			IDColDC.Unique = false;

			DataColumn customerIDColDC = new DataColumn();
			customerIDColDC.DataType = Type.GetType(CStringTable.SystemStringType);
			customerIDColDC.ColumnName = CStringTable.DataName;
			customerIDColDC.AutoIncrement = false;
			customerIDColDC.ReadOnly = false;
			customerIDColDC.Unique = false;

			DataColumn dealerIDColDC = new DataColumn();
			dealerIDColDC.DataType = Type.GetType(CStringTable.SystemInt32Type);
			dealerIDColDC.ColumnName = CStringTable.DealerID;
			dealerIDColDC.AutoIncrement = false;
			dealerIDColDC.ReadOnly = false;
			dealerIDColDC.Unique = false;
			// added for splitting address
			DataColumn columnIDColDC = new DataColumn();
			columnIDColDC.DataType = Type.GetType(CStringTable.SystemStringType);
			columnIDColDC.ColumnName = CStringTable.Address1Col;
			columnIDColDC.AutoIncrement = false;
			columnIDColDC.ReadOnly = false;
			columnIDColDC.Unique = false;

			DataColumn columnAddColDC = new DataColumn();
			columnAddColDC.DataType = Type.GetType(CStringTable.SystemStringType);
			columnAddColDC.ColumnName = CStringTable.Address2Col;
			columnAddColDC.AutoIncrement = false;
			columnAddColDC.ReadOnly = false;
			columnAddColDC.Unique = false;

			DataColumn columnCityColDC = new DataColumn();
			columnCityColDC.DataType = Type.GetType(CStringTable.SystemStringType);
			columnCityColDC.ColumnName = CStringTable.CityCol;
			columnCityColDC.AutoIncrement = false;
			columnCityColDC.ReadOnly = false;
			columnCityColDC.Unique = false;

			DataColumn columnPincodeColDC = new DataColumn();
			columnPincodeColDC.DataType = Type.GetType(CStringTable.SystemStringType);
			columnPincodeColDC.ColumnName = CStringTable.PincodeCol;
			columnPincodeColDC.AutoIncrement = false;
			columnPincodeColDC.ReadOnly = false;
			columnPincodeColDC.Unique = false;

			DataColumn columnStateColDC = new DataColumn();
			columnStateColDC.DataType = Type.GetType(CStringTable.SystemStringType);
			columnStateColDC.ColumnName = CStringTable.StateCol;
			columnStateColDC.AutoIncrement = false;
			columnStateColDC.ReadOnly = false;
			columnStateColDC.Unique = false;

			// This table has no grid style; it only holds dealer data for the form fields.
			oDealerInfoTable.Columns.Add(IDColDC);
			oDealerInfoTable.Columns.Add(customerIDColDC);
			oDealerInfoTable.Columns.Add(dealerIDColDC);
			oDealerInfoTable.Columns.Add(columnIDColDC);
			oDealerInfoTable.Columns.Add(columnAddColDC);
			oDealerInfoTable.Columns.Add(columnCityColDC);
			oDealerInfoTable.Columns.Add(columnPincodeColDC);
			oDealerInfoTable.Columns.Add(columnStateColDC);
		} // END CreateDealerInfoTableView()

		/// <summary>
		/// Fill the dealerinfo data
		/// </summary>
		private void FillDealerInfoData()
		{
			// Get the instance of the database manager
			CDatabaseManager oDatabaseManager = CDatabaseManager.GetInstance();

			// Read the latest date set for dealer info
			DataTable oDataTable = oDatabaseManager.GetDataTable(TableType.DealerInfo);

			CRASDealerInfoData oDealerInfoData = CRASDealerInfoData.Create();
			
			// Populate the dialog 
			if (oDataTable != null)
				oDealerInfoData.LoadData(oDataTable.Rows[0]);
			
			//Updating the dealer details from db for first time
			if (oDealerInfoData.ID != -1)
				LoadLocalDealerFields(oDealerInfoData);

		} // END FillDealerInfoData()

		/// <summary>
		/// Method to GetDealerInfoData
		/// </summary>
		private void GetDealerInfoData()
		{
			CLogFileManager objLog = CLogFileManager.GetInstance();

			//Start GetDealerInfoData
			try
			{

				// Get the instance of the database manager
				CDatabaseManager oDatabaseManager = CDatabaseManager.GetInstance();

				// Read the latest date set for dealer info
				DataTable oDataTable = oDatabaseManager.GetDataTable(TableType.DealerInfo);
				
				CRASDealerInfoData oDealerInfoData = CRASDealerInfoData.Create();

				// Populate the dialog 
				if (oDataTable != null)
					oDealerInfoData.LoadData(oDataTable.Rows[0]);

				if (isOSKMapped)
				{
					// Taking data from the installer needs a stored customer ID.
					rbFromInstaller.Enabled = !string.IsNullOrEmpty(oDealerInfoData.CustomerID);
				}
				else
				{
					// Without a mapped OSK, the server column and refresh controls are hidden, and
					// the local panel moves up to fill the space.
					btnRefershFromDealerService.Visible = false;
					rbFromInstaller.Visible = false;
					rbToInstaller.Visible = false;
					pnlDealerInfo.Location = new Point( 9, 16 );
					lblDealerNote.Location = new Point( 6, 0);
					// The note is moved into the panel so that it is placed relative to the panel.
					pnlDealerInfo.Controls.Add(this.lblDealerNote);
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
            catch (RalsaRa.RPSOnlineServiceException ex)
            {
				CErrorLog.GetInstance().ShowMessage(ex);
			}
            catch (Exception oAnyException)
            {
				objLog.WriteExceptionLog(oAnyException, CStringTable.CategoryConfigurationUI, CStringTable.IDFillDealerInfoDataFromService);
				CErrorLog.GetInstance().ShowMessage(oAnyException);
            }
            finally
            {
				// Changing the radio buttons below can change m_bDirtyDealerInfo, so the flag is
				// saved here and restored afterwards. The reset then leaves the dirty state
				// exactly as it was before. Apply's state is kept the same way.
				bool IsRetainPreviousSelection = m_bDirtyDealerInfo;
				bool bApplyEnabled = btnApply.Enabled;

				// If checkbox not checked
				if (m_bDirtyDealerInfo == false)
					this.rbToInstaller.Checked = false;

				// rbFromInstaller is always unchecked. rbToInstaller is unchecked only when there
				// are no pending dealer edits.
				rbFromInstaller.Checked = false;

				m_bDirtyDealerInfo = IsRetainPreviousSelection;

				// Apply stays enabled if dealer edits were pending before this call or any other
				// page has pending edits.
				btnApply.Enabled = IsRetainPreviousSelection || bApplyEnabled;
				ControlLocationReset();
			}
		//End GetDealerInfoData
		} // END GetDealerInfoData()

		/// <summary>
		/// Method to FillDealerInfoDataFromService
		/// </summary>
		private void FillDealerInfoDataFromService()
		{
			CLogFileManager objLog = CLogFileManager.GetInstance();

			//Start FillDealerInfoDataFromService
			try
			{
				RunParallelOperation objClsParallelOperation = new RunParallelOperation();

				// The wait cursor is restored in the finally block on every path.
				this.Cursor = Cursors.WaitCursor;

				//Start FillDealerInfoDataFromService
				lblDealerNote.Text = CStringTable.EmptyString;

				// Get the instance of the database manager
				CDatabaseManager oDatabaseManager = CDatabaseManager.GetInstance();

				// Read the latest date set for dealer info
				DataTable oDataTable = oDatabaseManager.GetDataTable(TableType.DealerInfo);

				objClsParallelOperation.dealerInfoDB = CRASDealerInfoData.Create();

				// Populate the dialog 
				if (oDataTable != null)
					objClsParallelOperation.dealerInfoDB.LoadData(oDataTable.Rows[0]);

				// The SAP IDs from the form fields overwrite the loaded values before the
				// comparison with the server data.
				objClsParallelOperation.dealerInfoDB.SapDealerID = sapDealerId;
				objClsParallelOperation.dealerInfoDB.SapCustomerID = sapCustomerID;

				objClsParallelOperation.objDealerHandler = new DealerServiceHandler();
				// The output flags and result are reset before the parallel run, so values from an
				// earlier run cannot count as success.
				objClsParallelOperation.boolCheckInternetavailability = false;
				objClsParallelOperation.boolPingCustomerManagerSVC = false;
				objClsParallelOperation.dealerInfoFromServer = null;

				// Parallel.Invoke blocks the UI thread until all three calls finish, and it wraps
				// any exception they throw in an AggregateException. The dealer lookup runs even
				// when the internet check fails, but its result is used only when both checks
				// pass.
				Parallel.Invoke(objClsParallelOperation.CheckInternetAvailability,
					objClsParallelOperation.CheckAddressManagerAvailability,
					objClsParallelOperation.GetDealerInfoFromDealerService);

				bool isInternetAvailable = objClsParallelOperation.boolCheckInternetavailability;

				if (isInternetAvailable)
				{
					objLog.WriteLog(CStringTable.CategoryConfigurationUI, CStringTable.IDFillDealerInfoDataFromService, CStringTable.MgsInternetavailable);

					if (objClsParallelOperation.boolPingCustomerManagerSVC)
					{
						objLog.WriteLog(CStringTable.CategoryConfigurationUI, CStringTable.IDFillDealerInfoDataFromService, CStringTable.MgsAddressManagerAvailable);

						if (objClsParallelOperation.dealerInfoFromServer != null)
						{
							objLog.WriteLog(CStringTable.CategoryConfigurationUI, CStringTable.IDFillDealerInfoDataFromService, CStringTable.MsgGetServerDealerData);

							LoadServerDealerFields(objClsParallelOperation.dealerInfoFromServer);

							//Update local db for first time
							if (objClsParallelOperation.dealerInfoDB.CustomerID != objClsParallelOperation.dealerInfoFromServer.CustomerID)
							{
								//Update the local table
								if (objClsParallelOperation.dealerInfoDB.ID == -1)
									objClsParallelOperation.dealerInfoDB.ID = 1;

								// The record saved is the local data with the SAP IDs applied
								// above and the server's customer ID.
								objClsParallelOperation.dealerInfoDB.CustomerID = objClsParallelOperation.dealerInfoFromServer.CustomerID;
								CDatabaseManager.GetInstance().SetRecord(DataType.RSCDealer, objClsParallelOperation.dealerInfoDB);

								objLog.WriteLog(CStringTable.CategoryConfigurationUI, CStringTable.IDFillDealerInfoDataFromService, CStringTable.MsgUpdateLocalDB);

								lblDealerNote.Text = m_oResourceManger.GetResourceString(CStringTable.DealerServiceUpdateActive, CStringTable.DealerServiceUpdateActiveMsg);
								lblDealerNote.ForeColor = Color.Green;
							}

							// Data received from the service always allows taking data from the
							// installer, even without a stored customer ID.
							rbFromInstaller.Enabled = true;
							// Check mapped OSK value matched with dealer service value, If not then enter this if condition
							if (objClsParallelOperation.objDealerHandler.IsDifferenceFound(objClsParallelOperation.dealerInfoDB, objClsParallelOperation.dealerInfoFromServer))
							{
								lblDealerNote.Text = m_oResourceManger.GetResourceString(CStringTable.DealerInfoOSKMismatch, CStringTable.DealerInfoOSKMismatchMsg);
								lblDealerNote.ForeColor = Color.Red;
							}
						}
						else
						{
							objLog.WriteLog(CStringTable.CategoryConfigurationUI, CStringTable.IDFillDealerInfoDataFromService, CStringTable.MsgLoadLocalDB);

							lblDealerNote.Text = m_oResourceManger.GetResourceString(CStringTable.DealerServiceNoData, CStringTable.MsgLoadLocalDB);
							lblDealerNote.ForeColor = Color.Red;

							// Taking data from the installer needs a stored customer ID.
							if (!string.IsNullOrEmpty(objClsParallelOperation.dealerInfoDB.CustomerID))
							{
								rbFromInstaller.Enabled = true;
							}
						}
					}
					else
					{
						objLog.WriteLog(CStringTable.CategoryConfigurationUI, CStringTable.IDFillDealerInfoDataFromService, CStringTable.MsgAdressManagerIsDown);
						lblDealerNote.Text = m_oResourceManger.GetResourceString(CStringTable.DealerServiceNotAvailable, CStringTable.DealerServiceNotAvailableMsg);
						lblDealerNote.ForeColor = Color.Red;

						// Taking data from the installer needs a stored customer ID.
						if (!string.IsNullOrEmpty(objClsParallelOperation.dealerInfoDB.CustomerID))
						{
							rbFromInstaller.Enabled = true;
						}
					}
				}
				else
				{
					objLog.WriteLog(CStringTable.CategoryConfigurationUI, CStringTable.IDFillDealerInfoDataFromService, CStringTable.MsgNointernetnavailable);
					lblDealerNote.Text = m_oResourceManger.GetResourceString(CStringTable.AccountAssistantInternetDown, CStringTable.AccountAssistantInternetDownMsg);
					lblDealerNote.ForeColor = Color.Red;

					// Taking data from the installer needs a stored customer ID.
					if (!string.IsNullOrEmpty(objClsParallelOperation.dealerInfoDB.CustomerID))
					{
						rbFromInstaller.Enabled = true;
					}
				}

			} 
			catch (RalsaRa.RPSOnlineServiceException ex)
			{
				CErrorLog.GetInstance().ShowMessage(ex);
			}
			catch (AggregateException oAggregateException)
			{
				//To avoid showing multiple error message incase of "RPSOnlineServiceException"
				//Show "RPSOnlineServiceException" to user if it's exists in "oAggregateException.InnerExceptions"
				//else show oAggregateException
				bool isExceptionShown = false;

				// Only the first RPSOnlineServiceException is shown, so the user sees one message
				// even when several parallel calls fail with it.
				foreach (Exception ex in oAggregateException.InnerExceptions)
				{
					//Show on RPSOnlineServiceException 
					if (ex is RPSOnlineServiceException)
					{
						//Show message
						isExceptionShown = true;
						CErrorLog.GetInstance().ShowMessage(ex);
						break;
					}
				}

				//Show "oAggregateException", if there is no RPSOnlineServiceException
				if (isExceptionShown == false)
					CErrorLog.GetInstance().ShowMessage(oAggregateException);
			}
			catch (Exception oAnyException)
			{
				objLog.WriteExceptionLog(oAnyException, CStringTable.CategoryConfigurationUI, CStringTable.IDFillDealerInfoDataFromService);
				CErrorLog.GetInstance().ShowMessage(oAnyException);
			}
			finally
			{
				this.Cursor = Cursors.Default;

				bool IsRetainPreviousSelection = m_bDirtyDealerInfo;
				bool bApplyEnabled = btnApply.Enabled;

				// If checkbox not checked
				if( m_bDirtyDealerInfo == false )
					this.rbToInstaller.Checked = false; 

				rbFromInstaller.Checked = false;
				
				m_bDirtyDealerInfo = IsRetainPreviousSelection;

				btnApply.Enabled = IsRetainPreviousSelection || bApplyEnabled;
				ControlLocationReset();
			}

			//End FillDealerInfoDataFromService
		} // END FillDealerInfoDataFromService()

		/// <summary>
		/// Fill the proxy settings
		/// </summary>
		private void FillProxyData()
		{
			CProxySetting oCustomerProxySetting = CProxySetting.GetInstance();

			// With no stored proxy setting, the proxy is off and the fields are empty.
			if (oCustomerProxySetting.Count != 0)
			{
				oProxyData = oCustomerProxySetting.GetData();
				if (oProxyData != null)
				{
					chkCBSUseProxy.Checked = Convert.ToBoolean(oProxyData.UseProxy);

					// The handler receives the inverse of the checkbox.
					this.OnCBSUseProxyCredentialsStateChange((!chkCBSUseProxy.Checked));

					txtCBSProxyURL.Text = oProxyData.URL;
					txtCBSProxyPort.Text = oProxyData.Port.ToString();

					// The loaded record's ID is kept for later saving.
					iProxyOldID = oProxyData.ID;
				}
			}
			else
			{
				chkCBSUseProxy.Checked = Convert.ToBoolean(false);
				this.OnCBSUseProxyCredentialsStateChange((!chkCBSUseProxy.Checked));

				// Assigning null to TextBox.Text leaves an empty string.
				txtCBSProxyURL.Text = null;
				txtCBSProxyPort.Text = null;
			}
		}

		/// <summary>
		/// Fill the Weberserver CBS tab data
		/// </summary>
		private void FillCBSTabData()
		{
			// Get the CBS Settings for the logged in Operator
			bool bCBSGetData = false;
			COperatorWSCredentialsSetting oCBSSettings = COperatorWSCredentialsSetting.GetInstance(LoggedOperatorGUID);

			if (oCBSSettings.Count != 0)
			{
				oCBSdata = oCBSSettings.GetServiceTypeData( DataBaseManager.WebserviceType.CBS );

				if (oCBSdata != null)
				{
					txtCBSDealerID.Text = oCBSdata.WSDealerID;
					txtCBSPassword.Text = oCBSdata.WSPassword;
					// The stored password is shown decrypted. If decryption throws, the raw stored
					// value is shown, so values saved unencrypted still load.
					try
					{
						txtCBSPassword.Text = m_oEncryption.DecryptString( oCBSdata.WSPassword );
					}
					catch
					{
						txtCBSPassword.Text = oCBSdata.WSPassword;
					}
					bCBSGetData = true;
				}
			}
			// When no CBS record exists, the fields are cleared so values from a previous operator
			// do not remain.
			if (!bCBSGetData)
			{
				txtCBSDealerID.Text = null;
				txtCBSPassword.Text = null;
			}

		}

		/// <summary>
		/// Load Cellular Tab Data
		/// </summary>
		private void FillCellularTabData()
		{
			bool bGetData = false;
			COperatorWSCredentialsSetting oWSCredentialSettings = COperatorWSCredentialsSetting.GetInstance(LoggedOperatorGUID);
			if (oWSCredentialSettings.Count != 0)
			{
				// Get the credentaisl for cellualr talbe alone 
				oCellulardata = oWSCredentialSettings.GetServiceTypeData(WebserviceType.Wyless );

				if (oCellulardata != null)
				{
					txtWSUserName.Text = oCellulardata.WSUserName;
					// If decryption throws, the raw stored value is shown instead.
					try
					{
						txtWSPassword.Text = m_oEncryption.DecryptString(oCellulardata.WSPassword);
					}
					catch
					{
						txtWSPassword.Text = oCellulardata.WSPassword;
					}
					txtWSPartnerID.Text = oCellulardata.WSDealerID;
					bGetData = true;
				}
			}

			// When no cellular record exists, all three fields are cleared.
			if (!bGetData)
			{
				txtWSUserName.Text = null;
				txtWSPassword.Text = null;
				txtWSPartnerID.Text = null;
			}
		}

		/// <summary>
		/// Fill the Operator Proxy Credentials
		/// </summary>
		private void FillOperatorProxyCredentialsData()
		{

			COperatorProxyCredentialsSetting oOperatorProxyCredentialSetting = COperatorProxyCredentialsSetting.GetInstance(LoggedOperatorGUID);

			if (oOperatorProxyCredentialSetting.Count != 0)
			{
				oOperatorProxyCredentialData = oOperatorProxyCredentialSetting.GetDetails();
				if (oOperatorProxyCredentialData != null)
				{

					// The credentials group is enabled or disabled to match the checkbox before
					// the fields are filled.
					chkCBSUseDefaultCredentials.Checked = Convert.ToBoolean(oOperatorProxyCredentialData.UseDefault);

					//Enable disable CBS Credentails groupbox
					this.OnCBSDefaultCredentilasStateChange(chkCBSUseDefaultCredentials.Checked);

					txtCBSProxyUserName.Text = oOperatorProxyCredentialData.User;
					// If decryption throws, the raw stored value is shown instead.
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

				chkCBSUseDefaultCredentials.Checked = Convert.ToBoolean(false);

				//Enable disable CBS Credentails groupbox
				this.OnCBSDefaultCredentilasStateChange(chkCBSUseDefaultCredentials.Checked);
				txtCBSProxyUserName.Text = null;
				txtCBSProxyPassword.Text = null;
				txtCBSDomainName.Text = null;
			}
		}

		/// <summary>
		/// Fill the modem option data
		/// </summary>
		private void FillModemData()
		{
			// The table is cleared first so that calling this again does not duplicate rows.
			oModemDataTable.Clear();

			// iterate through the modem options and populate the grid
			oModemSettings = CModemSettings.GetInstance();
			foreach(CPanelModemData modemOption in oModemSettings.ModemData)
			{
				DataRow row = oModemDataTable.NewRow();
				// PanelTypeID is stored as a string; btnSelectModem_Click parses it back.
				row[CStringTable.AccessPanelID] = modemOption.PanelTypeID.ToString();
				row[CStringTable.PanelName] = modemOption.PanelTypeName;
				row[CStringTable.ModemResetString] = modemOption.ResetString;
				row[CStringTable.ModemInitString] = modemOption.InitString;

				oModemDataTable.Rows.Add( row );
			}

			// The view blocks editing inside the grid. Changes come only from the edit buttons,
			// which write straight to the DataRow, and AllowEdit does not block that.
			DataView dvDisplay = new DataView(oModemDataTable);
			dvDisplay.AllowNew = false;
			dvDisplay.AllowEdit = false;
			dvDisplay.AllowDelete = false;

			dgModem.SetDataBinding(dvDisplay, CStringTable.EmptyString);
			dgModem.SetLastColumnMaxSize(true);

			// highlight the first row
			SelectFirstRow(dgModem);

			// add the ports

			AddComPorts();

			// set the selected port
			cmbCommunicationsPort.SelectedIndex = oModemSettings.COMPort - 1;

			// Set the dirty marker to false
			m_bDirtyModem = false;
		} // END FillModemData()
	} // END class CConfigurationDialog : System.Windows.Forms.Form 
} // END namespace RAMV
