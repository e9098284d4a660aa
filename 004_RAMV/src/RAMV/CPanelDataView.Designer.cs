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
					this.cmbCellularConnector.Items.Add(this.f.dp.gov());
					this.cmbCellularConnector.Items.Add(this.f.dp.gow());
					this.cmbCellularConnector.SelectedIndex = 0;
					this.m_oPanelData.CellularCount = this.m_CellularCount;
					if (!this.cmbUnattendedMode.Items.Contains(this.f.dp.bqq()))
					{
						this.cmbUnattendedMode.Items.Add(this.f.dp.bqq());
					}
					if (this.cmbUnattendedMode.Items.Contains(this.f.dp.gov()))
					{
						this.cmbUnattendedMode.Items.Remove(this.f.dp.gov());
					}
					if (this.cmbUnattendedMode.Items.Contains(this.f.dp.gow()))
					{
						this.cmbUnattendedMode.Items.Remove(this.f.dp.gow());
					}
					this.UpdatePanelCellularInfo();
				}
				else
				{
					if (this.tbPanelData.Controls.Contains(this.tpCellular))
					{
						this.tbPanelData.TabPages.Remove(this.tpCellular);
					}
					if (this.cmbUnattendedMode.Items.Contains(this.f.dp.bqq()))
					{
						this.cmbUnattendedMode.Items.Remove(this.f.dp.bqq());
					}
					if (this.cmbUnattendedMode.Items.Contains(this.f.dp.gov()))
					{
						this.cmbUnattendedMode.Items.Remove(this.f.dp.gov());
					}
					if (this.cmbUnattendedMode.Items.Contains(this.f.dp.gow()))
					{
						this.cmbUnattendedMode.Items.Remove(this.f.dp.gow());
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
							this.f.dp.dvg(),
							this.f.dp.cxx(),
							this.f.dp.gej(),
							this.f.dp.cxu(),
							this.f.dp.gqb()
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
						this.cboFirstLanguage.Items.Remove(this.f.dp.dvg());
						this.cboFirstLanguage.Items.Remove(this.f.dp.cxx());
						this.cboFirstLanguage.Items.Remove(this.f.dp.gej());
						this.cboFirstLanguage.Items.Remove(this.f.dp.cxu());
						this.cboFirstLanguage.Items.Remove(this.f.dp.gqb());
						this.cboFirstLanguage.Items.Remove(this.f.dp.gei());
						this.cboFirstLanguage.Items.Remove(this.f.dp.gqc());
						this.cboFirstLanguage.Items.Remove(this.f.dp.gdb());
						this.cboSecondLanguage.Items.Remove(this.f.dp.dvg());
						this.cboSecondLanguage.Items.Remove(this.f.dp.cxx());
						this.cboSecondLanguage.Items.Remove(this.f.dp.gej());
						this.cboSecondLanguage.Items.Remove(this.f.dp.cxu());
						this.cboSecondLanguage.Items.Remove(this.f.dp.gqb());
						this.cboSecondLanguage.Items.Remove(this.f.dp.gei());
						this.cboSecondLanguage.Items.Remove(this.f.dp.gqc());
						this.cboSecondLanguage.Items.Remove(this.f.dp.gdb());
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
							dic.Add(this.f.dp.fkv(), 0);
							dic.Add(this.f.dp.goa(), 1);
							this.cbodaylightsaving.DataSource = new BindingSource(dic, null);
							this.cbodaylightsaving.DisplayMember = this.f.dp.cth();
							this.cbodaylightsaving.ValueMember = this.f.dp.akl();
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
							dic2.Add(this.f.dp.gob(), 0);
							dic2.Add(this.f.dp.goc(), 1);
							dic2.Add(this.f.dp.god(), 2);
							dic2.Add(this.f.dp.goe(), 3);
							dic2.Add(this.f.dp.gof(), 4);
							dic2.Add(this.f.dp.gog(), 6);
							dic2.Add(this.f.dp.goh(), 7);
							dic2.Add(this.f.dp.goi(), 8);
							this.cbodaylightsaving.DataSource = new BindingSource(dic2, null);
							this.cbodaylightsaving.DisplayMember = this.f.dp.cth();
							this.cbodaylightsaving.ValueMember = this.f.dp.akl();
							if (global::RAMV.TimeZoneInformation.GetCurrentdaylightFromTZ == 0U)
							{
								this.cbodaylightsaving.SelectedIndex = 0;
							}
							else
							{
								this.cbodaylightsaving.SelectedIndex = 1;
							}
							if (!this.cboFirstLanguage.Items.Contains(this.f.dp.dvg()))
							{
								this.cboFirstLanguage.Items.Add(this.f.dp.dvg());
							}
							if (!this.cboFirstLanguage.Items.Contains(this.f.dp.cxx()))
							{
								this.cboFirstLanguage.Items.Add(this.f.dp.cxx());
							}
							if (!this.cboFirstLanguage.Items.Contains(this.f.dp.gej()))
							{
								this.cboFirstLanguage.Items.Add(this.f.dp.gej());
							}
							if (!this.cboFirstLanguage.Items.Contains(this.f.dp.gej()))
							{
								this.cboFirstLanguage.Items.Add(this.f.dp.gej());
							}
							if (!this.cboFirstLanguage.Items.Contains(this.f.dp.cxu()))
							{
								this.cboFirstLanguage.Items.Add(this.f.dp.cxu());
							}
							if (!this.cboFirstLanguage.Items.Contains(this.f.dp.gqb()))
							{
								this.cboFirstLanguage.Items.Add(this.f.dp.gqb());
							}
							if (!this.cboFirstLanguage.Items.Contains(this.f.dp.gei()))
							{
								this.cboFirstLanguage.Items.Add(this.f.dp.gei());
							}
							if (!this.cboFirstLanguage.Items.Contains(this.f.dp.gqc()))
							{
								this.cboFirstLanguage.Items.Add(this.f.dp.gqc());
							}
							if (!this.cboFirstLanguage.Items.Contains(this.f.dp.gdb()))
							{
								this.cboFirstLanguage.Items.Add(this.f.dp.gdb());
							}
							if (!this.cboSecondLanguage.Items.Contains(this.f.dp.dvg()))
							{
								this.cboSecondLanguage.Items.Add(this.f.dp.dvg());
							}
							if (!this.cboSecondLanguage.Items.Contains(this.f.dp.cxx()))
							{
								this.cboSecondLanguage.Items.Add(this.f.dp.cxx());
							}
							if (!this.cboSecondLanguage.Items.Contains(this.f.dp.gej()))
							{
								this.cboSecondLanguage.Items.Add(this.f.dp.gej());
							}
							if (!this.cboSecondLanguage.Items.Contains(this.f.dp.gej()))
							{
								this.cboSecondLanguage.Items.Add(this.f.dp.gej());
							}
							if (!this.cboSecondLanguage.Items.Contains(this.f.dp.cxu()))
							{
								this.cboSecondLanguage.Items.Add(this.f.dp.cxu());
							}
							if (!this.cboSecondLanguage.Items.Contains(this.f.dp.gqb()))
							{
								this.cboSecondLanguage.Items.Add(this.f.dp.gqb());
							}
							if (!this.cboSecondLanguage.Items.Contains(this.f.dp.gei()))
							{
								this.cboSecondLanguage.Items.Add(this.f.dp.gei());
							}
							if (!this.cboSecondLanguage.Items.Contains(this.f.dp.gqc()))
							{
								this.cboSecondLanguage.Items.Add(this.f.dp.gqc());
							}
							if (!this.cboSecondLanguage.Items.Contains(this.f.dp.gdb()))
							{
								this.cboSecondLanguage.Items.Add(this.f.dp.gdb());
							}
						}
					}
					this.UpdateScreenAccess();
				}
				else if (this.m_oPanelData.GUID != this.f.dp.aak())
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
					if (!this.cmbUnattendedMode.Items.Contains(this.f.dp.bqq()))
					{
						this.cmbUnattendedMode.Items.Add(this.f.dp.bqq());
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
			column.HeaderText = this.f.dp.yi();
			column.DataPropertyName = this.f.dp.xo();
			column.ReadOnly = true;
			column.Visible = false;
			this.dgvDataPlan.Columns.Add(column);
			DataGridViewTextBoxColumn panelserialcolumn = new DataGridViewTextBoxColumn();
			panelserialcolumn.HeaderText = this.f.dp.yj();
			panelserialcolumn.DataPropertyName = this.f.dp.yk();
			panelserialcolumn.ReadOnly = true;
			panelserialcolumn.Visible = false;
			this.dgvDataPlan.Columns.Add(panelserialcolumn);
			DataGridViewTextBoxColumn column2 = new DataGridViewTextBoxColumn();
			column2.HeaderText = this.f.dp.yl();
			column2.DataPropertyName = this.f.dp.ym();
			column2.ReadOnly = true;
			column2.Visible = false;
			this.dgvDataPlan.Columns.Add(column2);
			DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
			col.HeaderText = this.m_oResourceManger.GetResourceString(this.f.dp.yn(), this.f.dp.yo());
			col.DataPropertyName = this.f.dp.yp();
			col.Width = 175;
			col.ReadOnly = true;
			this.dgvDataPlan.Columns.Add(col);
			DataGridViewTextBoxColumn col2 = new DataGridViewTextBoxColumn();
			col2.HeaderText = this.m_oResourceManger.GetResourceString(this.f.dp.yq(), this.f.dp.yr());
			col2.DataPropertyName = this.f.dp.ys();
			col2.Width = 110;
			col2.ReadOnly = true;
			this.dgvDataPlan.Columns.Add(col2);
			DataGridViewTextBoxColumn col3 = new DataGridViewTextBoxColumn();
			col3.HeaderText = this.m_oResourceManger.GetResourceString(this.f.dp.yt(), this.f.dp.yu());
			col3.DataPropertyName = this.f.dp.yv();
			col3.Width = 110;
			col3.ReadOnly = true;
			this.dgvDataPlan.Columns.Add(col3);
			DataGridViewTextBoxColumn col4 = new DataGridViewTextBoxColumn();
			col4.HeaderText = this.m_oResourceManger.GetResourceString(this.f.dp.yw(), this.f.dp.yx());
			col4.DataPropertyName = this.f.dp.yy();
			col4.Width = 95;
			col4.ReadOnly = true;
			this.dgvDataPlan.Columns.Add(col4);
			DataGridViewTextBoxColumn col5 = new DataGridViewTextBoxColumn();
			col5.HeaderText = this.m_oResourceManger.GetResourceString(this.f.dp.yz(), this.f.dp.za());
			col5.DataPropertyName = this.f.dp.zb();
			col5.Width = 95;
			col5.ReadOnly = true;
			this.dgvDataPlan.Columns.Add(col5);
			DataGridViewTextBoxColumn col6 = new DataGridViewTextBoxColumn();
			col6.HeaderText = this.m_oResourceManger.GetResourceString(this.f.dp.zc(), this.f.dp.zd());
			col6.DataPropertyName = this.f.dp.ze();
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
			string strErrorMessage = this.m_oResourceManger.GetResourceString(this.f.dp.cmf(), this.f.dp.cmg());
			switch (cellConnection)
			{
			case RPSCellular.Cellular.WSConnectionStatus.Connected:
				strErrorMessage = this.m_oResourceManger.GetResourceString(this.f.dp.gyz(), this.f.dp.gza());
				break;
			case RPSCellular.Cellular.WSConnectionStatus.InvalidCredentials:
				strErrorMessage = this.m_oResourceManger.GetResourceString(this.f.dp.cmh(), this.f.dp.cmi());
				break;
			case RPSCellular.Cellular.WSConnectionStatus.Failed:
				strErrorMessage = this.m_oResourceManger.GetResourceString(this.f.dp.cmj(), this.f.dp.cmk());
				break;
			case RPSCellular.Cellular.WSConnectionStatus.InvalidUrl:
				strErrorMessage = this.m_oResourceManger.GetResourceString(this.f.dp.cml(), this.f.dp.cmm());
				break;
			case RPSCellular.Cellular.WSConnectionStatus.InvalidPartner:
				strErrorMessage = this.m_oResourceManger.GetResourceString(this.f.dp.cmn(), this.f.dp.cmo());
				break;
			case RPSCellular.Cellular.WSConnectionStatus.Timeout:
				strErrorMessage = this.m_oResourceManger.GetResourceString(this.f.dp.cmp(), this.f.dp.cmq());
				break;
			}
			if (cellConnection != RPSCellular.Cellular.WSConnectionStatus.Connected)
			{
				strErrorMessage += this.m_oResourceManger.GetResourceString(this.f.dp.gzb(), this.f.dp.gzc());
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
				this.m_oHelp.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(this.f.dp.gia(), this.f.dp.gzd()));
				return;
			}
			if (this.tbPanelData.SelectedTab.Name == this.tpNetwork.Name)
			{
				this.m_oHelp.HelpNamespace = global::RAMV.GlobalSettings.CGlobalSettings.HelpNamespace;
				this.m_oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
				this.m_oHelp.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(this.f.dp.gze(), this.f.dp.gzf()));
				return;
			}
			if (this.tbPanelData.SelectedTab.Name == this.tpModem.Name)
			{
				this.m_oHelp.HelpNamespace = global::RAMV.GlobalSettings.CGlobalSettings.HelpNamespace;
				this.m_oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
				this.m_oHelp.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(this.f.dp.gzg(), this.f.dp.gzh()));
				return;
			}
			if (this.tbPanelData.SelectedTab.Name == this.tpCellular.Name)
			{
				this.m_oHelp.HelpNamespace = global::RAMV.GlobalSettings.CGlobalSettings.HelpNamespace;
				this.m_oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
				this.m_oHelp.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(this.f.dp.gzi(), this.f.dp.gzj()));
				return;
			}
			if (this.tbPanelData.SelectedTab.Name == this.tpCloud.Name)
			{
				this.m_oHelp.HelpNamespace = global::RAMV.GlobalSettings.CGlobalSettings.HelpNamespace;
				this.m_oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
				this.m_oHelp.SetHelpKeyword(this, this.m_oResourceManger.GetResourceString(this.f.dp.drd(), this.f.dp.gzk()));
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
						Microsoft.Win32.RegistryKey myHKLMKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(this.f.dp.aph(), true);
						if (myHKLMKey != null)
						{
							this.IsOSTPaired = Convert.ToBoolean(myHKLMKey.GetValue(this.f.dp.cru(), false));
						}
					}
					catch (System.Exception)
					{
					}
				}
				if (!this.m_bIsNew)
				{
					this.GetCBSStatusOnCloudTabLoad();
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
						this.lblLicenseStatusValue.Text = this.f.dp.gzl();
					}
					else
					{
						RPSCloud.CloudRestfulService service = new RPSCloud.CloudRestfulService();
						service.ProtocolVersion = this.f.dp.air();
						service.ClientID = this.f.dp.crt();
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
							this.lblLicenseStatusValue.Text = this.f.dp.gzm();
							this.lblConnectStatusValue.Text = this.f.dp.cuq();
							return;
						}
						if (status == RPSCloud.CloudRestfulService.CloudConnectionStatus.NotLicensed)
						{
							this.lblLicenseStatusValue.Text = this.f.dp.gzn();
							return;
						}
						if (innerPanelDetail != null && this.m_oPanelData.AccountPanelMappingData.LicenseExpire == null && !this.m_oPanelData.AccountPanelMappingData.IsRegistered)
						{
							this.lblLicenseStatusValue.Text = this.f.dp.gzn();
							return;
						}
						if (innerPanelDetail == null)
						{
							this.lblLicenseStatusValue.Text = this.f.dp.aak();
							this.lblConnectStatusValue.Text = this.f.dp.cuq();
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
									this.lblLicenseStatusValue.Text = this.f.dp.gzo() + totalDays.ToString() + this.f.dp.cuv();
								}
								else
								{
									this.lblLicenseStatusValue.Text = this.f.dp.gzp();
								}
							}
							else
							{
								this.lblLicenseStatusValue.Text = this.f.dp.gzq();
							}
						}
					}
					if (this.m_oPanelData.AccountPanelMappingData.IsRegistered && this.m_oPanelData.AccountPanelMappingData.IsConnected)
					{
						this.lblConnectStatusValue.Text = this.f.dp.cud();
					}
					else
					{
						this.lblConnectStatusValue.Text = this.f.dp.cuq();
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
