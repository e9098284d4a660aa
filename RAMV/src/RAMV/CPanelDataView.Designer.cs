using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RAMV
{
	public partial class CPanelDataView : CBaseDataViewDialog
	{
		private void cboPanelVersion_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.m_oPanelData.PanelType == 63 || this.m_oPanelData.PanelType == 66 || this.m_oPanelData.PanelType == 64 || this.m_oPanelData.PanelType == 67 || this.m_oPanelData.PanelType == 65 || this.m_oPanelData.PanelType == 68)
			{
				int selectedIndex = this.cboPanelVersion.SelectedIndex;
				switch (selectedIndex)
				{
				case 0:
					this.m_bUOMSupported = false;
					this.m_bCellularSupported = false;
					break;
				case 1:
					this.m_bUOMSupported = true;
					this.m_bCellularSupported = true;
					this.m_CellularCount = 1;
					break;
				default:
					this.m_bUOMSupported = false;
					this.m_bCellularSupported = false;
					break;
				}
				this.ShowUOMTab();
				if (this.m_bCellularSupported)
				{
					if (!this.tbPanelData.Controls.Contains(this.tpCellular))
					{
						this.tbPanelData.TabPages.Add(this.tpCellular);
					}
					this.m_oPanelData.IsCellularSupport = true;
					this.m_bCellularSupported = true;
					this.lblCellularType.Visible = false;
					this.cmbCellularConnector.Visible = false;
					if (this.tabType == 0)
					{
						this.m_oPanelData.CellularData.Clear();
						for (int i = 0; i < this.m_CellularCount; i++)
						{
							this.m_oPanelData.CellularData.Add(new global::RAMV.DataStorage.CCellularData());
						}
					}
					this.CellularConnectorValue = -1;
					this.cmbCellularConnector.Items.Clear();
					this.cmbCellularConnector.Items.Add(f.dp.gov());
					this.cmbCellularConnector.Items.Add(f.dp.gow());
					this.cmbCellularConnector.SelectedIndex = 0;
					this.m_oPanelData.CellularCount = this.m_CellularCount;
					if (!this.cmbUnattendedMode.Items.Contains(f.dp.bqq()))
					{
						this.cmbUnattendedMode.Items.Add(f.dp.bqq());
					}
					if (this.cmbUnattendedMode.Items.Contains(f.dp.gov()))
					{
						this.cmbUnattendedMode.Items.Remove(f.dp.gov());
					}
					if (this.cmbUnattendedMode.Items.Contains(f.dp.gow()))
					{
						this.cmbUnattendedMode.Items.Remove(f.dp.gow());
					}
					this.UpdatePanelCellularInfo();
				}
				else
				{
					if (this.tbPanelData.Controls.Contains(this.tpCellular))
					{
						this.tbPanelData.TabPages.Remove(this.tpCellular);
					}
					if (this.cmbUnattendedMode.Items.Contains(f.dp.bqq()))
					{
						this.cmbUnattendedMode.Items.Remove(f.dp.bqq());
					}
					if (this.cmbUnattendedMode.Items.Contains(f.dp.gov()))
					{
						this.cmbUnattendedMode.Items.Remove(f.dp.gov());
					}
					if (this.cmbUnattendedMode.Items.Contains(f.dp.gow()))
					{
						this.cmbUnattendedMode.Items.Remove(f.dp.gow());
					}
					this.m_oPanelData.IsCellularSupport = false;
				}
			}
			if (this.m_oPanelData.PanelType == 75 || this.m_oPanelData.PanelType == 76 || this.m_oPanelData.PanelType == 74 || this.m_oPanelData.PanelType == 80 || this.m_oPanelData.PanelType == 81 || this.m_oPanelData.PanelType == 79)
			{
				if (this.cboPanelVersion.SelectedIndex == 0)
				{
					if (this.m_oPanelData.PanelType == 74 || this.m_oPanelData.PanelType == 75 || this.m_oPanelData.PanelType == 76 || this.m_oPanelData.PanelType == 79 || this.m_oPanelData.PanelType == 80 || this.m_oPanelData.PanelType == 81)
					{
						bool loadFirstTime = this.m_bLoadFirstTime;
						this.m_bLoadFirstTime = true;
						string[] oldLangIdx = new string[]
						{
							f.dp.dvg(),
							f.dp.cxx(),
							f.dp.gej(),
							f.dp.cxu(),
							f.dp.gqb()
						};
						if (oldLangIdx.Contains(this.cboFirstLanguage.SelectedItem.ToString()))
						{
							this.cboFirstLanguage.SelectedIndex = 0;
							this.m_previousFirstLangIndex = 0;
						}
						if (oldLangIdx.Contains(this.cboSecondLanguage.SelectedItem.ToString()))
						{
							this.cboSecondLanguage.SelectedIndex = 1;
							this.m_previousSecondLangIndex = 1;
						}
						this.m_bLoadFirstTime = loadFirstTime;
						this.cboFirstLanguage.Items.Remove(f.dp.dvg());
						this.cboFirstLanguage.Items.Remove(f.dp.cxx());
						this.cboFirstLanguage.Items.Remove(f.dp.gej());
						this.cboFirstLanguage.Items.Remove(f.dp.cxu());
						this.cboFirstLanguage.Items.Remove(f.dp.gqb());
						this.cboFirstLanguage.Items.Remove(f.dp.gei());
						this.cboFirstLanguage.Items.Remove(f.dp.gqc());
						this.cboFirstLanguage.Items.Remove(f.dp.gdb());
						this.cboSecondLanguage.Items.Remove(f.dp.dvg());
						this.cboSecondLanguage.Items.Remove(f.dp.cxx());
						this.cboSecondLanguage.Items.Remove(f.dp.gej());
						this.cboSecondLanguage.Items.Remove(f.dp.cxu());
						this.cboSecondLanguage.Items.Remove(f.dp.gqb());
						this.cboSecondLanguage.Items.Remove(f.dp.gei());
						this.cboSecondLanguage.Items.Remove(f.dp.gqc());
						this.cboSecondLanguage.Items.Remove(f.dp.gdb());
					}
				}
				if (this.m_oPanelData.GUID == string.Empty)
				{
					if (this.cboPanelVersion.SelectedIndex == 0)
					{
						if (this.m_oPanelData.PanelType == 79 || this.m_oPanelData.PanelType == 74)
						{
							this.m_oPanelData.PanelType = 74;
						}
						else if (this.m_oPanelData.PanelType == 80 || this.m_oPanelData.PanelType == 75)
						{
							this.m_oPanelData.PanelType = 75;
						}
						else if (this.m_oPanelData.PanelType == 81 || this.m_oPanelData.PanelType == 76)
						{
							this.m_oPanelData.PanelType = 76;
						}
						if (this.m_oPanelData.PanelType == 74 || this.m_oPanelData.PanelType == 75 || this.m_oPanelData.PanelType == 76)
						{
							Dictionary<string, int> dic = new Dictionary<string, int>();
							dic.Add(f.dp.fkv(), 0);
							dic.Add(f.dp.goa(), 1);
							this.cbodaylightsaving.DataSource = new BindingSource(dic, null);
							this.cbodaylightsaving.DisplayMember = f.dp.cth();
							this.cbodaylightsaving.ValueMember = f.dp.akl();
							if (global::RAMV.TimeZoneInformation.GetCurrentdaylightFromTZ == 0U)
							{
								this.cbodaylightsaving.SelectedIndex = 0;
							}
							else
							{
								this.cbodaylightsaving.SelectedIndex = 1;
							}
						}
					}
					else
					{
						if (this.m_oPanelData.PanelType == 79 || this.m_oPanelData.PanelType == 74)
						{
							this.m_oPanelData.PanelType = 79;
						}
						else if (this.m_oPanelData.PanelType == 80 || this.m_oPanelData.PanelType == 75)
						{
							this.m_oPanelData.PanelType = 80;
						}
						else if (this.m_oPanelData.PanelType == 81 || this.m_oPanelData.PanelType == 76)
						{
							this.m_oPanelData.PanelType = 81;
						}
						if (this.m_oPanelData.PanelType == 79 || this.m_oPanelData.PanelType == 80 || this.m_oPanelData.PanelType == 81)
						{
							Dictionary<string, int> dic2 = new Dictionary<string, int>();
							dic2.Add(f.dp.gob(), 0);
							dic2.Add(f.dp.goc(), 1);
							dic2.Add(f.dp.god(), 2);
							dic2.Add(f.dp.goe(), 3);
							dic2.Add(f.dp.gof(), 4);
							dic2.Add(f.dp.gog(), 6);
							dic2.Add(f.dp.goh(), 7);
							dic2.Add(f.dp.goi(), 8);
							this.cbodaylightsaving.DataSource = new BindingSource(dic2, null);
							this.cbodaylightsaving.DisplayMember = f.dp.cth();
							this.cbodaylightsaving.ValueMember = f.dp.akl();
							if (global::RAMV.TimeZoneInformation.GetCurrentdaylightFromTZ == 0U)
							{
								this.cbodaylightsaving.SelectedIndex = 0;
							}
							else
							{
								this.cbodaylightsaving.SelectedIndex = 1;
							}
							if (!this.cboFirstLanguage.Items.Contains(f.dp.dvg()))
							{
								this.cboFirstLanguage.Items.Add(f.dp.dvg());
							}
							if (!this.cboFirstLanguage.Items.Contains(f.dp.cxx()))
							{
								this.cboFirstLanguage.Items.Add(f.dp.cxx());
							}
							if (!this.cboFirstLanguage.Items.Contains(f.dp.gej()))
							{
								this.cboFirstLanguage.Items.Add(f.dp.gej());
							}
							if (!this.cboFirstLanguage.Items.Contains(f.dp.gej()))
							{
								this.cboFirstLanguage.Items.Add(f.dp.gej());
							}
							if (!this.cboFirstLanguage.Items.Contains(f.dp.cxu()))
							{
								this.cboFirstLanguage.Items.Add(f.dp.cxu());
							}
							if (!this.cboFirstLanguage.Items.Contains(f.dp.gqb()))
							{
								this.cboFirstLanguage.Items.Add(f.dp.gqb());
							}
							if (!this.cboFirstLanguage.Items.Contains(f.dp.gei()))
							{
								this.cboFirstLanguage.Items.Add(f.dp.gei());
							}
							if (!this.cboFirstLanguage.Items.Contains(f.dp.gqc()))
							{
								this.cboFirstLanguage.Items.Add(f.dp.gqc());
							}
							if (!this.cboFirstLanguage.Items.Contains(f.dp.gdb()))
							{
								this.cboFirstLanguage.Items.Add(f.dp.gdb());
							}
							if (!this.cboSecondLanguage.Items.Contains(f.dp.dvg()))
							{
								this.cboSecondLanguage.Items.Add(f.dp.dvg());
							}
							if (!this.cboSecondLanguage.Items.Contains(f.dp.cxx()))
							{
								this.cboSecondLanguage.Items.Add(f.dp.cxx());
							}
							if (!this.cboSecondLanguage.Items.Contains(f.dp.gej()))
							{
								this.cboSecondLanguage.Items.Add(f.dp.gej());
							}
							if (!this.cboSecondLanguage.Items.Contains(f.dp.gej()))
							{
								this.cboSecondLanguage.Items.Add(f.dp.gej());
							}
							if (!this.cboSecondLanguage.Items.Contains(f.dp.cxu()))
							{
								this.cboSecondLanguage.Items.Add(f.dp.cxu());
							}
							if (!this.cboSecondLanguage.Items.Contains(f.dp.gqb()))
							{
								this.cboSecondLanguage.Items.Add(f.dp.gqb());
							}
							if (!this.cboSecondLanguage.Items.Contains(f.dp.gei()))
							{
								this.cboSecondLanguage.Items.Add(f.dp.gei());
							}
							if (!this.cboSecondLanguage.Items.Contains(f.dp.gqc()))
							{
								this.cboSecondLanguage.Items.Add(f.dp.gqc());
							}
							if (!this.cboSecondLanguage.Items.Contains(f.dp.gdb()))
							{
								this.cboSecondLanguage.Items.Add(f.dp.gdb());
							}
						}
					}
					this.UpdateScreenAccess();
				}
				else if (this.m_oPanelData.GUID != f.dp.aak())
				{
					if (this.m_oPanelData.PanelType == 75 || this.m_oPanelData.PanelType == 76 || this.m_oPanelData.PanelType == 74)
					{
						if (this.cboPanelVersion.SelectedIndex == 1)
						{
							this.v2Tov3Conversion = true;
							int panelTypeId = (int)this.m_oPanelData.PanelType;
							int oldPanelType = -1;
							this.m_oTempPanelData = this.m_oPanelData.Clone();
							switch (panelTypeId)
							{
							case 74:
								oldPanelType = 79;
								break;
							case 75:
								oldPanelType = 80;
								break;
							case 76:
								oldPanelType = 81;
								break;
							}
							int i;
							for (i = 0; i < this.cmbPanelType.Items.Count; i++)
							{
								if (((global::RAMV.SPanelType)this.cmbPanelType.Items[i]).nPanelTypeId == oldPanelType)
								{
									this.cmbPanelType.SelectedIndex = i;
									break;
								}
							}
							this.btnOk_Click(sender, e);
							if (this.DialogResult == DialogResult.None)
							{
								this.cmbPanelType.SelectedIndex = 0;
								return;
							}
						}
						else
						{
							this.v2Tov3Conversion = false;
						}
					}
				}
			}
			if (this.m_oPanelData.PanelType == 69 || this.m_oPanelData.PanelType == 70)
			{
				if (this.cboPanelVersion.SelectedIndex == 1)
				{
					this.TogglePanelTimeAdjestment(false);
				}
				else
				{
					this.TogglePanelTimeAdjestment(true);
				}
			}
			if (this.m_oPanelData.PanelType == 69 || this.m_oPanelData.PanelType == 72 || this.m_oPanelData.PanelType == 70 || this.m_oPanelData.PanelType == 73)
			{
				if (this.cboPanelVersion.SelectedIndex == 1)
				{
					this.cmbEncryption.SelectedIndex = 1;
					if (this.cmbKey.Items.Count > 0)
					{
						this.cmbKey.SelectedIndex = 0;
					}
					this.cmbEncryption.Enabled = false;
					this.cmbKey.Enabled = false;
					this.cmbEncryption.Visible = false;
					this.cmbKey.Visible = false;
					this.lblEncryption.Visible = false;
					this.lblKey.Visible = false;
					if (!this.tbPanelData.Controls.Contains(this.tpCellular))
					{
						this.tbPanelData.TabPages.Add(this.tpCellular);
					}
					this.m_oPanelData.IsCellularSupport = true;
					this.m_bCellularSupported = true;
					if (!this.cmbUnattendedMode.Items.Contains(f.dp.bqq()))
					{
						this.cmbUnattendedMode.Items.Add(f.dp.bqq());
					}
					this.UpdatePanelCellularInfo();
				}
				else
				{
					this.cmbEncryption.SelectedIndex = this.m_oPanelData.EncryptionType;
					this.cmbEncryption.Enabled = this.m_bAllowDataEdit;
					this.cmbKey.Enabled = this.m_bAllowDataEdit;
					this.cmbEncryption.Visible = true;
					this.cmbKey.Visible = true;
					this.cmbEncryption.Visible = true;
					this.cmbKey.Visible = true;
					this.lblEncryption.Visible = true;
					this.lblKey.Visible = true;
					if (this.cboPanelVersion.SelectedIndex == 0)
					{
						this.m_bCellularSupported = true;
					}
				}
			}
			if (this.m_oPanelData.PanelType == 69 || this.m_oPanelData.PanelType == 70)
			{
				if (this.cboPanelVersion.SelectedIndex == 1)
				{
					this.ToggleAddinfo(true);
				}
				else
				{
					this.ToggleAddinfo(false);
				}
			}
			if (this.m_oPanelData.PanelType >= 77 && this.m_oPanelData.PanelType <= 82 && global::RAMV.ConfigurationSettings.CSecuritySettings.GetInstance().OperationAllowed(global::RAMV.ConfigurationSettings.SecuredOperations.SelectFirmware))
			{
				this.ShowFirmwareSelectionControl(true);
				return;
			}
			this.ShowFirmwareSelectionControl(false);
		}

		private void TogglePanelTimeAdjestment(bool bShow)
		{
			if (bShow)
			{
				this.lblSystemErrors.Top = this.lblResetWarning.Top;
				this.lblResetWarning.Top = this.lblResetWarning.Top + 30;
				this.chkSystemErrors.Top = this.cmbResetWarning.Top;
				this.cmbResetWarning.Top = this.cmbResetWarning.Top + 30;
				this.lblPanelTimeAdjustment.Visible = true;
				this.udPanelTimeAdjustment.Visible = true;
				this.lblPanelTimeAdj.Visible = true;
				this.udPanelTime.Visible = true;
				return;
			}
			this.lblResetWarning.Top = this.lblSystemErrors.Top;
			this.lblSystemErrors.Top = this.lblPanelTimeAdj.Top;
			this.cmbResetWarning.Top = this.chkSystemErrors.Top;
			this.chkSystemErrors.Top = this.udPanelTime.Top;
			this.lblPanelTimeAdjustment.Visible = false;
			this.udPanelTimeAdjustment.Visible = false;
			this.lblPanelTimeAdj.Visible = false;
			this.udPanelTime.Visible = false;
		}

		private void CreateDataPlanTableView()
		{
			this.dgvDataPlan.Columns.Clear();
			DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
			column.HeaderText = f.dp.yi();
			column.DataPropertyName = f.dp.xo();
			column.ReadOnly = true;
			column.Visible = false;
			this.dgvDataPlan.Columns.Add(column);
			DataGridViewTextBoxColumn panelserialcolumn = new DataGridViewTextBoxColumn();
			panelserialcolumn.HeaderText = f.dp.yj();
			panelserialcolumn.DataPropertyName = f.dp.yk();
			panelserialcolumn.ReadOnly = true;
			panelserialcolumn.Visible = false;
			this.dgvDataPlan.Columns.Add(panelserialcolumn);
			DataGridViewTextBoxColumn column2 = new DataGridViewTextBoxColumn();
			column2.HeaderText = f.dp.yl();
			column2.DataPropertyName = f.dp.ym();
			column2.ReadOnly = true;
			column2.Visible = false;
			this.dgvDataPlan.Columns.Add(column2);
			DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
			col.HeaderText = this.m_oResourceManger.GetResourceString(f.dp.yn(), f.dp.yo());
			col.DataPropertyName = f.dp.yp();
			col.Width = 175;
			col.ReadOnly = true;
			this.dgvDataPlan.Columns.Add(col);
			DataGridViewTextBoxColumn col2 = new DataGridViewTextBoxColumn();
			col2.HeaderText = this.m_oResourceManger.GetResourceString(f.dp.yq(), f.dp.yr());
			col2.DataPropertyName = f.dp.ys();
			col2.Width = 110;
			col2.ReadOnly = true;
			this.dgvDataPlan.Columns.Add(col2);
			DataGridViewTextBoxColumn col3 = new DataGridViewTextBoxColumn();
			col3.HeaderText = this.m_oResourceManger.GetResourceString(f.dp.yt(), f.dp.yu());
			col3.DataPropertyName = f.dp.yv();
			col3.Width = 110;
			col3.ReadOnly = true;
			this.dgvDataPlan.Columns.Add(col3);
			DataGridViewTextBoxColumn col4 = new DataGridViewTextBoxColumn();
			col4.HeaderText = this.m_oResourceManger.GetResourceString(f.dp.yw(), f.dp.yx());
			col4.DataPropertyName = f.dp.yy();
			col4.Width = 95;
			col4.ReadOnly = true;
			this.dgvDataPlan.Columns.Add(col4);
			DataGridViewTextBoxColumn col5 = new DataGridViewTextBoxColumn();
			col5.HeaderText = this.m_oResourceManger.GetResourceString(f.dp.yz(), f.dp.za());
			col5.DataPropertyName = f.dp.zb();
			col5.Width = 95;
			col5.ReadOnly = true;
			this.dgvDataPlan.Columns.Add(col5);
			DataGridViewTextBoxColumn col6 = new DataGridViewTextBoxColumn();
			col6.HeaderText = this.m_oResourceManger.GetResourceString(f.dp.zc(), f.dp.zd());
			col6.DataPropertyName = f.dp.ze();
			col6.ReadOnly = true;
			col6.Width = 90;
			this.dgvDataPlan.Columns.Add(col6);
		}

		private bool ValidateCellularService(RPSCellular.CellularService service)
		{
			if (service != null && service.WSServiceInfo != null)
			{
				if (string.IsNullOrEmpty(service.WSServiceInfo.WebServiceURL))
				{
					return false;
				}
				if (string.IsNullOrEmpty(service.WSServiceInfo.WSUser))
				{
					return false;
				}
				if (string.IsNullOrEmpty(service.WSServiceInfo.WSPassword))
				{
					return false;
				}
				if (string.IsNullOrEmpty(service.WSServiceInfo.WSPartnerID))
				{
					return false;
				}
			}
			else
			{
				return false;
			}
			return true;
		}

		private string GetCellularConnectionError(RPSCellular.Cellular.WSConnectionStatus cellConnection)
		{
			string strErrorMessage = this.m_oResourceManger.GetResourceString(f.dp.cmf(), f.dp.cmg());
			switch (cellConnection)
			{
			case RPSCellular.Cellular.WSConnectionStatus.Connected:
				strErrorMessage = this.m_oResourceManger.GetResourceString(f.dp.gyz(), f.dp.gza());
				break;
			case RPSCellular.Cellular.WSConnectionStatus.InvalidCredentials:
				strErrorMessage = this.m_oResourceManger.GetResourceString(f.dp.cmh(), f.dp.cmi());
				break;
			case RPSCellular.Cellular.WSConnectionStatus.Failed:
				strErrorMessage = this.m_oResourceManger.GetResourceString(f.dp.cmj(), f.dp.cmk());
				break;
			case RPSCellular.Cellular.WSConnectionStatus.InvalidUrl:
				strErrorMessage = this.m_oResourceManger.GetResourceString(f.dp.cml(), f.dp.cmm());
				break;
			case RPSCellular.Cellular.WSConnectionStatus.InvalidPartner:
				strErrorMessage = this.m_oResourceManger.GetResourceString(f.dp.cmn(), f.dp.cmo());
				break;
			case RPSCellular.Cellular.WSConnectionStatus.Timeout:
				strErrorMessage = this.m_oResourceManger.GetResourceString(f.dp.cmp(), f.dp.cmq());
				break;
			}
			if (cellConnection != RPSCellular.Cellular.WSConnectionStatus.Connected)
			{
				strErrorMessage += this.m_oResourceManger.GetResourceString(f.dp.gzb(), f.dp.gzc());
			}
			return strErrorMessage;
		}

		private void txtMEID_TextChanged(object sender, EventArgs e)
		{
			this.btnCellularQuery.Enabled = (this.txtMEID.Text.Trim() != string.Empty);
			this.btnCellularActivate.Enabled = (this.txtMEID.Text.Trim() != string.Empty);
			this.btnGetPlans.Enabled = (this.txtMEID.Text.Trim() != string.Empty);
			this.linklblmanageinstallerservices_cell.Enabled = (this.txtMEID.Text.Trim() != string.Empty);
			if (this.bConnectionIDAvailable)
			{
				this.txtCellularIPAddress.Text = string.Empty;
				this.txtCellNumber.Text = string.Empty;
			}
		}

		private void SetHelpID()
		{
			if (this.tbPanelData.SelectedTab.Name == this.tpPanelInfo.Name)
			{
				this.m_oHelp.HelpNamespace = global::RAMV.GlobalSettings.CGlobalSettings.HelpNamespace;
				this.m_oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
				this.m_oHelp.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(f.dp.gia(), f.dp.gzd()));
				return;
			}
			if (this.tbPanelData.SelectedTab.Name == this.tpNetwork.Name)
			{
				this.m_oHelp.HelpNamespace = global::RAMV.GlobalSettings.CGlobalSettings.HelpNamespace;
				this.m_oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
				this.m_oHelp.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(f.dp.gze(), f.dp.gzf()));
				return;
			}
			if (this.tbPanelData.SelectedTab.Name == this.tpModem.Name)
			{
				this.m_oHelp.HelpNamespace = global::RAMV.GlobalSettings.CGlobalSettings.HelpNamespace;
				this.m_oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
				this.m_oHelp.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(f.dp.gzg(), f.dp.gzh()));
				return;
			}
			if (this.tbPanelData.SelectedTab.Name == this.tpCellular.Name)
			{
				this.m_oHelp.HelpNamespace = global::RAMV.GlobalSettings.CGlobalSettings.HelpNamespace;
				this.m_oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
				this.m_oHelp.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(f.dp.gzi(), f.dp.gzj()));
				return;
			}
			if (this.tbPanelData.SelectedTab.Name == this.tpCloud.Name)
			{
				this.m_oHelp.HelpNamespace = global::RAMV.GlobalSettings.CGlobalSettings.HelpNamespace;
				this.m_oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
				this.m_oHelp.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(f.dp.drd(), f.dp.gzk()));
			}
		}

		private void tbPanelData_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.SetHelpID();
			if (this.tbPanelData.SelectedTab.Name == this.tpCloud.Name)
			{
				if (!this.m_bFirstTimeCBSStatusFetched)
				{
					if (this.m_bIsNew)
					{
						this.m_bFirstTimeCBSStatusFetched = true;
					}
					try
					{
						RalsaRa.WebBridgeServiceHandler bridge = new RalsaRa.WebBridgeServiceHandler();
						Microsoft.Win32.RegistryKey myHKLMKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(f.dp.aph(), false);
						if (myHKLMKey != null)
						{
							this.IsOSTPaired = Convert.ToBoolean(myHKLMKey.GetValue(f.dp.cru(), false));
						}
					}
					catch (System.Exception)
					{
					}
				}
				if (!this.m_bIsNew)
				{
					this.ToggleStatusLamp();
				}
			}
		}

		private void SetCBSButtonText(string value)
		{
			try
			{
				if (this.InvokeRequired)
				{
					this.BeginInvoke(new EventHandler(delegate
					{
						this.SetCBSButtonText(value);
					}));
				}
				else
				{
					this.btnRegister.Text = value;
					this.pbCBSStatusWait.Visible = false;
					this.btnRegister.Enabled = this.m_bAllowDataEdit;
					this.btnRefresh.Enabled = this.m_bAllowDataEdit;
					if (this.m_bAllowDataEdit)
					{
						this.btnRegister.Enabled = (this.txtPanelProductID.Text.Trim() != string.Empty);
						this.btnRefresh.Enabled = (this.txtPanelProductID.Text.Trim() != string.Empty);
					}
					if (this.registered)
					{
						this.lblLicenseStatusValue.Text = f.dp.gzl();
					}
					else
					{
						RPSCloud.CloudRestfulService service = new RPSCloud.CloudRestfulService();
						service.ProtocolVersion = f.dp.air();
						service.ClientID = f.dp.crt();
						RPSCloud.WebProxyTest proxy = new RPSCloud.WebProxyTest();
						RPSCloud.WSStateInfo currentState = this.GetCBSInformation();
						RPSCloud.WebProxyTest.ProxyConnectionStatus proxyConnection = proxy.TestProxyConnection(false, currentState.UseProxy, currentState.ProxyURL, currentState.ProxyPort, currentState.UseDefaultCredentials, currentState.ProxyUser, currentState.ProxyPassword, currentState.ProxyDomain);
						if (proxyConnection != RPSCloud.WebProxyTest.ProxyConnectionStatus.Success)
						{
							this.ConvertProxystatustoCBSStatus(proxyConnection);
							return;
						}
						service.GetOnlyCBSDetails(this.GetCBSInformation());
						string errorMessage = string.Empty;
						RPSCloud.CloudRestfulService.CloudConnectionStatus status = RPSCloud.CloudRestfulService.CloudConnectionStatus.Failed;
						service.TestCloudConnection(ref errorMessage, ref status);
						RPSCloud.JSONObjects.JSONPanelDetail innerPanelDetail = null;
						if (status == RPSCloud.CloudRestfulService.CloudConnectionStatus.Success)
						{
							innerPanelDetail = service.GetCloudPanelDetails(this.txtPanelProductID.Text);
						}
						else
						{
							this.lblLicenseStatusValue.Text = f.dp.gzm();
							this.lblConnectStatusValue.Text = f.dp.cuq();
							return;
						}
						if (status == RPSCloud.CloudRestfulService.CloudConnectionStatus.NotLicensed)
						{
							this.lblLicenseStatusValue.Text = f.dp.gzn();
							return;
						}
						if (innerPanelDetail != null && this.m_oPanelData.AccountPanelMappingData.LicenseExpire == null && !this.m_oPanelData.AccountPanelMappingData.IsRegistered)
						{
							this.lblLicenseStatusValue.Text = f.dp.gzn();
							return;
						}
						if (innerPanelDetail == null)
						{
							this.lblLicenseStatusValue.Text = f.dp.aak();
							this.lblConnectStatusValue.Text = f.dp.cuq();
							return;
						}
						if (this.m_oPanelData.AccountPanelMappingData.LicenseExpire != null)
						{
							if (this.m_oPanelData.AccountPanelMappingData.LicenseExpire != null && this.m_oPanelData.AccountPanelMappingData.LicenseExpire >= DateTime.Now.Date)
							{
								DateTime time = Convert.ToDateTime(this.m_oPanelData.AccountPanelMappingData.LicenseExpire.ToString());
								double totalDays = (time - DateTime.Now.Date).TotalDays;
								if (totalDays > 0.0)
								{
									this.lblLicenseStatusValue.Text = f.dp.gzo() + totalDays.ToString() + f.dp.cuv();
								}
								else
								{
									this.lblLicenseStatusValue.Text = f.dp.gzp();
								}
							}
							else
							{
								this.lblLicenseStatusValue.Text = f.dp.gzq();
							}
						}
					}
					if (this.m_oPanelData.AccountPanelMappingData.IsRegistered && this.m_oPanelData.AccountPanelMappingData.IsConnected)
					{
						this.lblConnectStatusValue.Text = f.dp.cud();
					}
					else
					{
						this.lblConnectStatusValue.Text = f.dp.cuq();
					}
				}
			}
			catch (System.Exception)
			{
				this.pbCBSStatusWait.Visible = false;
				this.btnRegister.Enabled = this.m_bAllowDataEdit;
				this.btnRefresh.Enabled = this.m_bAllowDataEdit;
				if (this.m_bAllowDataEdit)
				{
					this.btnRegister.Enabled = (this.txtPanelProductID.Text.Trim() != string.Empty);
					this.btnRefresh.Enabled = (this.txtPanelProductID.Text.Trim() != string.Empty);
				}
			}
		}
	}
}
