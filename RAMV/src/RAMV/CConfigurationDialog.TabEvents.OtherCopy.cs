/*
 * Fills and edits the dialog's encryption-key and firmware grids, and reacts to tab changes across
 * its nested tab controls. The fill methods copy source rows into form-level DataTables and bind
 * them through read-only DataViews, so changes come only from the edit dialogs, which write to the
 * bound DataRow and raise the dirty flags and the Apply button. The tab handlers remember the last
 * selected page name in fields, resize the tab controls, switch the expert-mode settings and point
 * the help provider at the topic for the page shown. TabPageChanged hands off to the handler of
 * the active master page for four of the master pages, and the workstation handler may start a
 * background license check.
 */
namespace RAMV
{
	public partial class CConfigurationDialog : System.Windows.Forms.Form
	{
		
		/// <summary>
		/// Rebuilds the encryption grid for one key size: rows are cleared first, so a second call
		/// replaces the earlier contents rather than appending to them. When GetEncryptionKeys
		/// returns null or an empty list, the grid is still bound, just to an empty table.
		/// </summary>
		private void FillEncryptionData(int keySize)
		{
            // The settings instance is kept in the field because btnEncryptionEdit_Click later
            // looks items up in it by ID.
            oEncryptionSettings = RAMV.ConfigurationSettings.CEncryptionSettings.GetInstance();

            oEncryptionDataTable.Rows.Clear();
            System.Data.DataRow oNewDataRow;
            System.Collections.Generic.List<RAMV.DataStorage.CEncryptionData> oEncryptionlist = oEncryptionSettings.GetEncryptionKeys(keySize);
            if (oEncryptionlist != null && oEncryptionlist.Count > 0)
            {
                foreach (RAMV.DataStorage.CEncryptionData aEncryptions in oEncryptionlist)
                {
                    oNewDataRow = oEncryptionDataTable.NewRow();
                    oNewDataRow[d.dk.wq()] = aEncryptions.ID;
                    oNewDataRow[d.dk.ww()] = aEncryptions.Name; 
                    oNewDataRow[d.dk.bsa()] = aEncryptions.KeySize; 
                    // The grid shows the decrypted key; if DecryptString throws for a stored
                    // value, the raw stored value is shown instead, so one bad entry does not stop
                    // the rest of the list from loading.
                    try
                    {
                        oNewDataRow[d.dk.bow()] = m_oEncryption.DecryptString(aEncryptions.Value);
                    }
                    catch
                    {
                        oNewDataRow[d.dk.bow()] = aEncryptions.Value;
                    }
                    oEncryptionDataTable.Rows.Add(oNewDataRow);
                }
            }
            // The view forbids add, edit and delete, so the grid itself is read-only;
            // btnEncryptionEdit_Click changes the underlying DataRow directly instead of going
            // through the view.
            System.Data.DataView oView = new System.Data.DataView(oEncryptionDataTable);
            oView.AllowNew = false;
            oView.AllowEdit = false;
            oView.AllowDelete = false;
            this.dgEncryption.SetDataBinding(oView, d.dk.ys());
            dgEncryption.SetLastColumnMaxSize(true);
            this.dgEncryption.Refresh();
            // SelectFirstRow is used so an empty table does not throw here.
            SelectFirstRow(dgEncryption);
		}
        /// <summary>
        /// Defines both the visual column styles of the firmware grid and the columns of
        /// oFirmwareDataTable, and must run before FillFirmwareData, which writes to those columns
        /// by name. Adding a column whose name already exists throws in DataColumnCollection.Add,
        /// so this should run only once for a given table instance.
        /// </summary>
        private void CreateFirmwareTableView()
        {
            System.Data.DataColumn dataColumn;
            System.Data.DataColumn dataColumn1;
            System.Data.DataColumn dataColumn2;
            System.Data.DataColumn dataColumn4;
            System.Data.DataColumn dataColumn5;
            // Create new DataGridTableStyle object.
            System.Windows.Forms.DataGridTableStyle oTableStyle = new System.Windows.Forms.DataGridTableStyle();
            // A DataGridTableStyle takes effect only when its MappingName matches the name of the
            // list the grid is bound to.
            oTableStyle.MappingName = d.dk.bny();
            RAMVControls.RAMVDataGridActiveCellColumn oColFileNameCode = new RAMV.RAMVControls.RAMVDataGridActiveCellColumn();
            oColFileNameCode.HeaderText = m_oResourceManger.GetResourceString(d.dk.bvj(), d.dk.bvk());
            oColFileNameCode.MappingName = d.dk.bvk();
            // Set column width.
            oColFileNameCode.Width = 0;
            oTableStyle.GridColumnStyles.Add(oColFileNameCode);

            RAMV.RAMVControls.RAMVDataGridActiveCellColumn oColFileName = new RAMV.RAMVControls.RAMVDataGridActiveCellColumn();
            oColFileName.HeaderText = m_oResourceManger.GetResourceString(d.dk.bvl(), d.dk.bvm());
            // The header is looked up with a different key than the mapping name, so the displayed
            // caption and the data column name are not tied together.
            oColFileName.MappingName = d.dk.bvn();
            // Set column width.
            oColFileName.Width = 0;
            oTableStyle.GridColumnStyles.Add(oColFileName);

            RAMV.RAMVControls.RAMVDataGridActiveCellColumn oColFileVersion = new RAMV.RAMVControls.RAMVDataGridActiveCellColumn();
            oColFileVersion.HeaderText = m_oResourceManger.GetResourceString(d.dk.bvo(), d.dk.bvp());
            oColFileVersion.MappingName = d.dk.bvq();
            // Set column width.
            oColFileVersion.Width = 145;
            oTableStyle.GridColumnStyles.Add(oColFileVersion);

            RAMV.RAMVControls.RAMVDataGridActiveCellColumn oColBuoldDate = new RAMV.RAMVControls.RAMVDataGridActiveCellColumn();
            oColBuoldDate.HeaderText = m_oResourceManger.GetResourceString(d.dk.bvr(), d.dk.bvs());
            oColBuoldDate.MappingName = d.dk.bvs();
            oColBuoldDate.Width = 130;
            oTableStyle.GridColumnStyles.Add(oColBuoldDate);

            RAMV.RAMVControls.RAMVDataGridActiveCellColumn oColFileSize = new RAMV.RAMVControls.RAMVDataGridActiveCellColumn();
            oColFileSize.HeaderText = m_oResourceManger.GetResourceString(d.dk.bvt(), d.dk.aie());
            oColFileSize.MappingName = d.dk.aie();
            // Set column width.
            oColFileSize.Width = 70;
            oTableStyle.GridColumnStyles.Add(oColFileSize);

            // Hide row header column.
            oTableStyle.RowHeadersVisible = false;
            oTableStyle.AllowSorting = false;
            // Clear and assign the table style object.
            dgFirmwareFiles.TableStyles.Clear();
            dgFirmwareFiles.TableStyles.Add(oTableStyle);

            // Every data column gets the type named by d.dk.aok(); the first two are read-only and
            // the other three are writable, although the grid's view blocks editing anyway.
            dataColumn = new System.Data.DataColumn();
            dataColumn.DataType = System.Type.GetType(d.dk.aok());
            dataColumn.ColumnName = d.dk.bvk();
            dataColumn.AutoIncrement = false;
            dataColumn.ReadOnly = true;
            dataColumn.Unique = false;

            dataColumn1 = new System.Data.DataColumn();
            dataColumn1.DataType = System.Type.GetType(d.dk.aok());
            dataColumn1.ColumnName = d.dk.bvn();
            dataColumn1.AutoIncrement = false;
            dataColumn1.ReadOnly = true;
            dataColumn1.Unique = false;

            dataColumn2 = new System.Data.DataColumn();
            dataColumn2.DataType = System.Type.GetType(d.dk.aok());
            dataColumn2.ColumnName = d.dk.bvq();
            dataColumn2.AutoIncrement = false;
            dataColumn2.ReadOnly = false;
            dataColumn2.Unique = false;

            dataColumn4 = new System.Data.DataColumn();
            dataColumn4.DataType = System.Type.GetType(d.dk.aok());
            dataColumn4.ColumnName = d.dk.bvs();
            dataColumn4.AutoIncrement = false;
            dataColumn4.ReadOnly = false;
            dataColumn4.Unique = false;

            dataColumn5 = new System.Data.DataColumn();
            dataColumn5.DataType = System.Type.GetType(d.dk.aok());
            dataColumn5.ColumnName = d.dk.aie();
            dataColumn5.AutoIncrement = false;
            dataColumn5.ReadOnly = false;
            dataColumn5.Unique = false;

            oFirmwareDataTable.Columns.Add(dataColumn);
            oFirmwareDataTable.Columns.Add(dataColumn1);
            oFirmwareDataTable.Columns.Add(dataColumn2);
            oFirmwareDataTable.Columns.Add(dataColumn4);
            oFirmwareDataTable.Columns.Add(dataColumn5);
            dgFirmwareFiles.SetLastColumnMaxSize(true);
        }
        /// <summary>
        /// Copies each row of the LocalFirmwares table into oFirmwareDataTable and binds a sorted,
        /// read-only view of it to the firmware grid. Rows are appended to whatever the table
        /// already holds.
        /// </summary>
        private void FillFirmwareData()
        {
            System.Data.DataTable rStationSpecific = RAMV.DataBaseManager.CDatabaseManager.GetInstance().
                GetDataTable(RAMV.DataBaseManager.TableType.LocalFirmwares);
            System.Data.DataRow oNewDataRow;
            foreach (System.Data.DataRow oRow in rStationSpecific.Rows)
            {
                oNewDataRow = oFirmwareDataTable.NewRow();
                oNewDataRow[d.dk.bvk()] = oRow[d.dk.bvk()];
                oNewDataRow[d.dk.bvq()] = oRow[d.dk.bvq()];
                oNewDataRow[d.dk.aie()] = oRow[d.dk.aie()];
                oNewDataRow[d.dk.bvs()] = oRow[d.dk.bvs()];
                // The file-name column of the grid is filled from a differently named source
                // column, unlike the other four, which map one to one.
                oNewDataRow[d.dk.bvn()] = oRow[d.dk.bvu()];
                oFirmwareDataTable.Rows.Add(oNewDataRow);
            }
            System.Data.DataView oView = new System.Data.DataView(oFirmwareDataTable);
            oView.AllowNew = false;
            oView.AllowEdit = false;
            oView.AllowDelete = false;
            // The view's sort expression sets the display order, independent of the order the rows
            // came from the database.
            oView.Sort = d.dk.bvv();

            this.dgFirmwareFiles.SetDataBinding(oView, d.dk.ys());
            dgFirmwareFiles.SetLastColumnMaxSize(true);
            if (rStationSpecific != null && rStationSpecific.Rows != null && rStationSpecific.Rows.Count > 0)
            {
                SelectFirstRow(dgFirmwareFiles);
            }
            // Edit and Delete are only usable when the source table had at least one row, which
            // matches the case where a first row was selected above.
            btnFirmwareEdit.Enabled = (rStationSpecific.Rows.Count != 0);
            btnFirmwareDelete.Enabled = btnFirmwareEdit.Enabled;

        }
        /// <summary>
        /// Selects row 0 of the grid and swallows any exception, so a grid with no rows is left
        /// with no selection instead of failing the caller.
        /// </summary>
        private void SelectFirstRow(System.Windows.Forms.DataGrid dgList)
        {
            try
            {
                dgList.Select(0);
            }
            catch (System.Exception)
            {
            }
        }
		
		/// <summary>
		/// Given TYPE returns the corresponding descriptive string.
		/// </summary>
		private string DatalockType(short iType)
		{
            string sType = d.dk.ys();
			
			switch (iType)
			{
				case 0:
                    sType = m_oResourceManger.GetResourceString(d.dk.bvw(), d.dk.bvw());
					break;
				case 1:
                    sType = m_oResourceManger.GetResourceString(d.dk.bvx(), d.dk.bvx());
					break;
				case 2:
                    sType = m_oResourceManger.GetResourceString(d.dk.bvy(), d.dk.bvy());
					break;
				case 3:
                    sType = m_oResourceManger.GetResourceString(d.dk.bvz(), d.dk.bvz());
					break;
				default:
                    sType = m_oResourceManger.GetResourceString(d.dk.aei(), d.dk.aei());
					break;
			}
			
			return sType;
		}
		
		/// <summary>
		/// Given descriptive string returns the corresponding datalock type.
		/// </summary>
		private short DatalockType(string sType)
		{
			short iType = 0;
			
            if (sType == m_oResourceManger.GetResourceString(d.dk.bvw(), d.dk.bvw()))
				iType = 0;
            else if (sType == m_oResourceManger.GetResourceString(d.dk.bvx(), d.dk.bvx()))
				iType = 1;
            else if (sType == m_oResourceManger.GetResourceString(d.dk.bvy(), d.dk.bvy()))
				iType = 2;
            else if (sType == m_oResourceManger.GetResourceString(d.dk.bvz(), d.dk.bvz()))
				iType = 3;
			
			return iType;
		}
		
		/// <summary>
		/// Each double-click handler acts only when RowClicked is set, so a double-click on a
		/// header or on empty grid space does not open an editor; PerformClick reuses the Edit
		/// button's own handler.
		/// </summary>
		private void dgModem_DoubleClick(object sender, System.EventArgs e)
		{
			if (dgModem.RowClicked)
			{
				btnModemEdit.PerformClick();
			}
		}
		
		private void dgDatalock_DoubleClick(object sender, System.EventArgs e)
		{
			if (dgDatalock.RowClicked)
			{
				btnDataLockEdit.PerformClick();
			}
		}
		
		private void dgSecurity_DoubleClick(object sender, System.EventArgs e)
		{
			if (dgSecurity.RowClicked)
			{
				btnSecurityEdit.PerformClick();
			}
		
		}

        private void dgEncryption_DoubleClick(object sender, System.EventArgs e)
        {
            if (dgEncryption.RowClicked)
            {
                btnEncryptionEdit.PerformClick();
            }
        }

        
		/// <summary>
		/// Opens the modem editor on the grid's current row, found through the BindingContext
		/// currency manager for the grid's DataSource and DataMember. The panel type is shown but
		/// is not written back.
		/// </summary>
		private void btnModemEdit_Click(object sender, System.EventArgs e)
		{
            oModemSettings = RAMV.ConfigurationSettings.CModemSettings.GetInstance();
            CEditModemDataDialog dlgData = new CEditModemDataDialog();

            System.Data.DataRow dr = ((System.Data.DataRowView)this.dgModem.BindingContext[this.dgModem.DataSource, this.dgModem.DataMember].Current).Row;
            dlgData.PanelTypeName = (string) dr[d.dk.bui()];
            dlgData.InitString = (string) dr[d.dk.bol()];
            dlgData.ResetString = (string) dr[d.dk.bom()];
			
			if (dlgData.DisplayDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// The dirty flag and Apply are raised only when the init or reset string really
				// changed, but the row is overwritten on every OK, so an unchanged OK leaves the
				// dirty state as it was.
				if (dlgData.InitString != (string) dr[d.dk.bol()]
					|| dlgData.ResetString != (string) dr[d.dk.bom()])
				{
                    m_bDirtyModem = true;
					btnApply.Enabled = true;
				}
				
                dr[d.dk.bol()] = dlgData.InitString;
                dr[d.dk.bom()] = dlgData.ResetString;
			}
            // DestroyDialog runs whether the user chose OK or not.
            dlgData.DestroyDialog();
		
		}
	
		/// <summary>
		/// Shared handler for controls whose change only enables Apply; it sets no dirty flag of
		/// its own.
		/// </summary>
		private void Data_Changed(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;
		}
        
        /// <summary>
        /// Edits the current encryption row and mirrors the change into the settings object. The
        /// grid row holds the decrypted key, while the settings item gets the key re-encrypted by
        /// EncryptString.
        /// </summary>
        private void btnEncryptionEdit_Click(object sender, System.EventArgs e)
        {
            CEditEncryptionDialog dlgData = new CEditEncryptionDialog();

            System.Data.DataRow dr = ((System.Data.DataRowView)this.dgEncryption.BindingContext[this.dgEncryption.DataSource, this.dgEncryption.DataMember].Current).Row;

            dlgData.EncryptionName = (string)dr[d.dk.ww()];
            dlgData.Key = (string)dr[d.dk.bow()];
            // KeySize is passed to the dialog but is never written back, so the key size of an
            // entry cannot change here.
            dlgData.KeySize =(int) dr[d.dk.bsa()];
            if (dlgData.DisplayDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (dlgData.EncryptionName != (string)dr[d.dk.ww()] || dlgData.Key != (string)dr[d.dk.bow()])
                {
                    m_bDirtyEncryption = true;
                    btnApply.Enabled = true;
                }
                dr[d.dk.ww()] = dlgData.EncryptionName;
                dr[d.dk.bow()] = dlgData.Key;
                // The settings item is found by the row's ID converted to Int16; if Items returns
                // null, only the grid row changes and the settings object keeps its old name and
                // value.
                var colleagueer = oEncryptionSettings.Items(System.Convert.ToInt16(dr[d.dk.wq()]));
                if (colleagueer != null)
                {
                    colleagueer.Name = dlgData.EncryptionName;
                  colleagueer.Value= m_oEncryption.EncryptString(dlgData.Key);

                }
            }
            dlgData.DestroyDialog();
        
        }
        
        /// <summary>
        /// Choosing another SQL server marks the file-location settings dirty, enables Apply,
        /// disables Upgrade and hides the last-activity summary controls.
        /// </summary>
        private void cboSQLServerName_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            m_bDirtyFileLocation = true;
            btnApply.Enabled = true;
            btnUpgrade.Enabled = false;
            HideLastActivitySummaryRelatedControls();
        }

        /// <summary>
        /// Index 0 disables the ODBC group and always enables OK; any other index enables the group
        /// and disables OK when the trimmed database name equals d.dk.ys(). OK is not turned back
        /// on in that branch if the name is filled in.
        /// </summary>
        private void cboDBType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            m_bDirtyFileLocation = true;
            if (cboDBType.SelectedIndex == 0)
            {
                grpODBC.Enabled = false;
                btnOk.Enabled = true;
            }
            else
            {
                grpODBC.Enabled = true;
                if (txtDatabaseName.Text.Trim() == d.dk.ys())
                {
                    btnOk.Enabled = false;
                }
            }
        }

        private void txtUnattendedConnections_TextChanged(object sender, System.EventArgs e)
        {
                txtUnattendedConnections.Value = txtUnattendedConnections.Value;
        }

        private void txtNumberofRetriesForBusy_TextChanged (object sender, System.EventArgs e)
        {
                txtNumberofRetriesForBusy.Value = txtNumberofRetriesForBusy.Value;
        }

        private void txtMaxCount_TextChanged(object sender, System.EventArgs e)
        {
                txtMaxCount.Value = txtMaxCount.Value;          
        }
        
        private void txtEventWarningTimeout_TextChanged(object sender, System.EventArgs e)
        {
                txtEventWarningTimeout.Value = txtEventWarningTimeout.Value;                
        }

        private void txtDisconnectTimeout_TextChanged(object sender, System.EventArgs e)
        {
                txtDisconnectTimeout.Value = txtDisconnectTimeout.Value;                
        }
       
        private void txtDisconnectIn_TextChanged(object sender, System.EventArgs e)
        {
                txtDisconnectIn.Value = txtDisconnectIn.Value;                
        }

    private void tbMasterConfig_SelectedIndexChanged(System.Object sender, System.EventArgs e)
    {
        TabPageChanged();
    }
    /// <summary>
    /// While m_bDatabaseUpgradeInProgress is set, selecting any master page other than the one
    /// named by d.dk.awc() is cancelled, so the user stays on that page until the flag is cleared.
    /// </summary>
    private void tbMasterConfig_Selecting(System.Object sender, System.Windows.Forms.TabControlCancelEventArgs e)
    {
        if (m_bDatabaseUpgradeInProgress && e.TabPage.Name != d.dk.awc())
        {
            e.Cancel = true;
        }

    }
    
    private void tbWorkStationSpecific_SelectedIndexChanged(System.Object sender, System.EventArgs e)
    {
        TabWorkStationSpecificChanged();
    }
    /// <summary>
    /// Same lock for the workstation-specific tabs: only the page named by d.dk.awf() can be
    /// selected during an upgrade.
    /// </summary>
    private void tbWorkStationSpecific_Selecting(System.Object sender, System.Windows.Forms.TabControlCancelEventArgs e)
    {
        if (m_bDatabaseUpgradeInProgress && e.TabPage.Name != d.dk.awf())
            e.Cancel = true;
        

    }
    
    private void tbGlobalToAllAccounts_SelectedIndexChanged(System.Object sender, System.EventArgs e)
    {
        TabGlobaltoallAccountsChanged();
    }
   
    private void tbPanelSpecific_SelectedIndexChanged(System.Object sender, System.EventArgs e)
    {
        TabConnectivityChanged();
    }
        public  bool ShowCloudConnectivity
        {
            get { return m_bShowCloudConnectivity; }
            set { m_bShowCloudConnectivity = value; }
        }

       
        /// <summary>
        /// The selected names are stored in fields, so when a tab control reports no SelectedTab
        /// the name from the previous call is used instead.
        /// </summary>
        private void TabPageChanged()
        {
            if (tbMasterConfig.SelectedTab != null)
                sSeletedMasterConfigTabName = tbMasterConfig.SelectedTab.Name;
            if (tbConnectivity.SelectedTab != null)
                sSeletedPanelSpecificTabName = tbConnectivity.SelectedTab.Name;
            // Expert-mode settings stay enabled only when the connectivity master page is shown
            // together with one of three of its sub-pages; every other combination disables them
            // and sets the connectivity tab control to 404 pixels high.
            if ((sSeletedMasterConfigTabName == d.dk.bgm() && sSeletedPanelSpecificTabName == d.dk.bii()) || (sSeletedMasterConfigTabName == d.dk.bgm() && sSeletedPanelSpecificTabName == d.dk.bhu()) || (sSeletedMasterConfigTabName == d.dk.bgm() && sSeletedPanelSpecificTabName == d.dk.bgq()))
            {
                DisableExpertModeSettings(false);
            }
            else
            {
                 DisableExpertModeSettings(true);
                 tbConnectivity.Height = 404;
            }
            // The master tab control ends 13 pixels above the expert-mode check box; with the box
            // at Top 500 the height is 487. TabConnectivityChanged may later enlarge it for some
            // sub-pages.
            tbMasterConfig.Height = chkExpertMode.Top - 13;

            // Runs the sub-tab handler of the shown master page so its help topic, button captions
            // and layout follow the page as well; master pages outside these four get no such
            // call.
            if (sSeletedMasterConfigTabName == d.dk.awc())
            {
                TabWorkStationSpecificChanged();
            }
            else if (sSeletedMasterConfigTabName == d.dk.bbw())
            {
                this.TabGlobaltoallAccountsChanged();
            }
            else if (sSeletedMasterConfigTabName == d.dk.bgm())
            {
                this.TabConnectivityChanged();
            }
            else if (sSeletedMasterConfigTabName == d.dk.blg())
            {
                this.TabFirmwareChanged();
            }

        }

        /// <summary>
        /// For each workstation sub-page, sets the Edit button captions where needed and points the
        /// help provider, with Topic navigation, at that page's keyword so F1 opens the matching
        /// topic.
        /// </summary>
        private void TabWorkStationSpecificChanged()
        {
            if (tbWorkStationSpecific.SelectedTab != null)
                sSeletedWorkStationSpecificTabName = tbWorkStationSpecific.SelectedTab.Name;

            if (sSeletedWorkStationSpecificTabName== d.dk.awf())
            {
                // On this page the modem Edit button caption is set from d.dk.ys() rather than
                // from the resource text used on the other pages.
                btnModemEdit.Text = d.dk.ys();
                this.oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                this.oHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
                this.oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(d.dk.bnp(), d.dk.bwa()));
            }
            else if (sSeletedWorkStationSpecificTabName == d.dk.ayc())
            {
                btnModemEdit.Text = m_oResourceManger.GetResourceString(d.dk.brq(), d.dk.bci());
                this.btnDataLockEdit.Text = m_oResourceManger.GetResourceString(d.dk.brq(), d.dk.bci());
                this.btnSecurityEdit.Text = m_oResourceManger.GetResourceString(d.dk.brq(), d.dk.bci());
                this.btnEncryptionEdit.Text = m_oResourceManger.GetResourceString(d.dk.brq(), d.dk.bci());

                this.oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                this.oHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
                this.oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(d.dk.bmj(), d.dk.bmm()));
            }
            else if (sSeletedWorkStationSpecificTabName == d.dk.ayw())
            {
                btnModemEdit.Text = m_oResourceManger.GetResourceString(d.dk.brq(), d.dk.bci());
                this.btnDataLockEdit.Text = m_oResourceManger.GetResourceString(d.dk.brq(), d.dk.bci());
                this.btnSecurityEdit.Text = m_oResourceManger.GetResourceString(d.dk.brq(), d.dk.bci());
                this.btnEncryptionEdit.Text = m_oResourceManger.GetResourceString(d.dk.brq(), d.dk.bci());

                this.oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                this.oHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
                this.oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(d.dk.bmt(), d.dk.bmu()));
            }
            else if (sSeletedWorkStationSpecificTabName == d.dk.azb())
            {
                this.oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                this.oHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
                this.oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(d.dk.bnh(), d.dk.bni()));
            }
            else if (sSeletedWorkStationSpecificTabName == d.dk.azr())
            {
                this.oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                this.oHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
                this.oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(d.dk.bwb(), d.dk.bwc()));
            }
            else if (sSeletedWorkStationSpecificTabName == d.dk.bai())
            {
                this.oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                this.oHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
                this.oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(d.dk.bnn(), d.dk.bno()));
            }
            else if (sSeletedWorkStationSpecificTabName == d.dk.bbd())
            {
                this.oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                this.oHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
                this.oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(d.dk.bwd(), d.dk.bwe()));
                // The license check starts only until a result has been shown; the returned task
                // is not awaited, so this method returns at once and the check finishes later on a
                // thread-pool thread.
                if (!LicenseStatusFetched)
                {
                    var taskStatus = System.Threading.Tasks.Task.Run(() => IsSoftwareLicenseAvailable());
                }
            }
        }
       
        /// <summary>
        /// Fetches the license token and sets the group box caption from it. A corrupted-token
        /// report from the client takes priority over the returned status; otherwise d.dk.awg()
        /// means corrupted, d.dk.awh() means standalone, and any other status is put into the API
        /// license message as its format argument.
        /// </summary>
        private async System.Threading.Tasks.Task IsSoftwareLicenseAvailable()
        {
            //Fetch the license token and check if it is corrupted or if software is standalone. Populate the text box in such cases.
            string licenseStatus = await RAMV.GlobalSettings.CGlobalSettings.getOidcClient().fetchToken();

            try
            {
                // LicenseStatusFetched is set only in a branch that wrote a caption, so if
                // anything in this block throws, the flag stays false and the next visit to the
                // page runs the check again.
                if (GlobalSettings.CGlobalSettings.getOidcClient().getCorruptedTokenInfo() == d.dk.awg())
                {
                    grpMinimizeApplication.Text = m_oResourceManger.GetResourceString(RAMVResourceManager.CTextResourceConstants.TOKEN_CORRUPTED_MESSAGE);
                    this.LicenseStatusFetched = true;
                }
                else
                {
                    if (licenseStatus == d.dk.awg())
                    {
                        grpMinimizeApplication.Text = m_oResourceManger.GetResourceString(RAMVResourceManager.CTextResourceConstants.TOKEN_CORRUPTED_MESSAGE);
                        this.LicenseStatusFetched = true;
                    }
                    else if (licenseStatus == d.dk.awh())
                    {
                        grpMinimizeApplication.Text = m_oResourceManger.GetResourceString(RAMVResourceManager.CTextResourceConstants.STANDALONE_LICENSE_DESCRIPTION_MESSAGE);
                        this.LicenseStatusFetched = true;
                    }
                    else
                    {
                        string tempLicenseMessage = string.Format(m_oResourceManger.GetResourceString(RAMVResourceManager.CTextResourceConstants.API_LICENSE_DESCRIPTION_MESSAGE), licenseStatus);
                        grpMinimizeApplication.Text = tempLicenseMessage;
                        this.LicenseStatusFetched = true;
                    }
                }
            }

            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Same pattern as the workstation handler for the global-to-all-accounts sub-pages: set
        /// button captions where needed, then the help namespace, Topic navigation and keyword for
        /// the page shown.
        /// </summary>
        private void TabGlobaltoallAccountsChanged()
        {
            if (tbGlobalToAllAccounts.SelectedTab != null)
                sSeletedGlobalToAllAccountsTabName = tbGlobalToAllAccounts.SelectedTab.Name;  
            if (sSeletedGlobalToAllAccountsTabName == d.dk.bca())
            {
                    btnModemEdit.Text = m_oResourceManger.GetResourceString(d.dk.brq(), d.dk.bci());
                    this.btnDataLockEdit.Text = m_oResourceManger.GetResourceString(d.dk.brq(), d.dk.bci());
                   this.oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                   this.oHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
                    this.oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(d.dk.bmp(), d.dk.bwa()));
                                   
                    this.btnSecurityEdit.Text = m_oResourceManger.GetResourceString(d.dk.brq(), d.dk.bci());
                    this.btnEncryptionEdit.Text = m_oResourceManger.GetResourceString(d.dk.brq(), d.dk.bci());
            }
            else if (sSeletedGlobalToAllAccountsTabName == d.dk.bck())
            {
                    btnModemEdit.Text = m_oResourceManger.GetResourceString(d.dk.brq(), d.dk.bci());
                    this.btnDataLockEdit.Text = m_oResourceManger.GetResourceString(d.dk.brq(), d.dk.bci());
                    this.btnSecurityEdit.Text = m_oResourceManger.GetResourceString(d.dk.brq(), d.dk.bci());
                    this.btnEncryptionEdit.Text = m_oResourceManger.GetResourceString(d.dk.brq(), d.dk.bci());
                    this.oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    this.oHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
                    this.oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(d.dk.bmr(), d.dk.bwa()));
            }
            else if (sSeletedGlobalToAllAccountsTabName == d.dk.bct())
            {
                    this.oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    this.oHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
                    this.oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(d.dk.bmv(), d.dk.bmu()));
            }
            else if (sSeletedGlobalToAllAccountsTabName == d.dk.bdc())
            {
                    this.oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    this.oHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
                    this.oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(d.dk.bmn(), d.dk.bmo()));
            }
            else if (sSeletedGlobalToAllAccountsTabName == d.dk.bdy())
            {
                    // The refresh button image is loaded from the resources folder and the dealer
                    // data is fetched again every time this page is shown. Image.FromFile throws
                    // if the file is missing, and nothing here catches it.
                    btnRefershFromDealerService.BackgroundImage = System.Drawing.Image.FromFile(GlobalSettings.CGlobalSettings.GetResourcesFolder() + d.dk.bwf());
                    this.GetDealerInfoData();
                    this.oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    this.oHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
                    this.oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(d.dk.bnj(), d.dk.bnk()));
            }
        }
        /// <summary>
        /// Applies the same expert-mode rule as TabPageChanged, using only the connectivity
        /// sub-page, then sets the help topic for that sub-page.
        /// </summary>
        private void TabConnectivityChanged()
        {
            if (tbConnectivity.SelectedTab != null)
                sSeletedPanelSpecificTabName = tbConnectivity.SelectedTab.Name;

            if (sSeletedPanelSpecificTabName == d.dk.bii() || sSeletedPanelSpecificTabName == d.dk.bhu() ||
                sSeletedPanelSpecificTabName == d.dk.bgq())
            {
                DisableExpertModeSettings(false);
            }
            else
            {
                DisableExpertModeSettings(true);
                tbConnectivity.Height = 404;
            }
            // Resets the master height to 13 pixels above the expert-mode check box before the
            // branches below, some of which replace it.
            tbMasterConfig.Height = this.chkExpertMode.Top - 13;
            if (sSeletedPanelSpecificTabName == d.dk.bjk())
            {
                        this.oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                        this.oHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
                        this.oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(d.dk.bmx(), d.dk.bwa()));
            }
            else if (sSeletedPanelSpecificTabName == d.dk.bii())
            {
                        // For this sub-page and the next two alike, the master tab control reaches
                        // down to 12 pixels above OK, for example height 528 with OK at Top 540,
                        // and the connectivity tab control grows from 404 to 456. Invalidate
                        // followed by Update repaints the control at once instead of waiting for
                        // the next paint message.
                        DisableExpertModeSettings(false);
                      this.tbMasterConfig.Height = this.btnOk.Top - 12;
                        tbConnectivity.Height = 456;
                        this.tbMasterConfig.Invalidate();
                        this.tbMasterConfig.Update();
                        this.oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                        this.oHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
                        this.oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(d.dk.bnb(), d.dk.bwg()));
            }
            else if (sSeletedPanelSpecificTabName == d.dk.biy())
            {
                        this.oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                        this.oHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
                        this.oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(d.dk.bnd(), d.dk.bne()));
            }
            else if (sSeletedPanelSpecificTabName == d.dk.bhu())
            {
                        DisableExpertModeSettings(false);
                        this.tbMasterConfig.Height = this.btnOk.Top - 12;
                        tbConnectivity.Height = 456;
                        this.tbMasterConfig.Invalidate();
                        this.tbMasterConfig.Update();
                        this.oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                        this.oHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
                        this.oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(d.dk.bnf(), d.dk.bng()));
            }
            else if (sSeletedPanelSpecificTabName == d.dk.bgq())
            {
                        DisableExpertModeSettings(false);
                        this.tbMasterConfig.Height = this.btnOk.Top - 12;
                        tbConnectivity.Height = 456;
                        this.tbMasterConfig.Invalidate();
                        this.tbMasterConfig.Update();
                        this.oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                        this.oHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
                        this.oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(d.dk.bnl(), d.dk.bnm()));
            }
            else if (sSeletedPanelSpecificTabName == d.dk.bkq())
            {
                        this.oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                        this.oHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
                        this.oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(d.dk.bwh(), d.dk.bwi()));
            }
        }

        /// <summary>
        /// Remembers the firmware sub-page, sets the master height from the expert-mode check box,
        /// and sets a help topic only for the page named by d.dk.blj(); other firmware pages keep
        /// the earlier help keyword.
        /// </summary>
        private void TabFirmwareChanged()
        {
            if (tbFirmware.SelectedTab != null)
                sSeletedFirmwareTabName = tbFirmware.SelectedTab.Name;
            tbMasterConfig.Height = this.chkExpertMode.Top - 13;
            if (sSeletedFirmwareTabName == d.dk.blj())
            {
                    this.oHelp.HelpNamespace = GlobalSettings.CGlobalSettings.HelpNamespace;
                    this.oHelp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
                    this.oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(d.dk.bmz(), d.dk.bna()));
            }

        }
	}
}
