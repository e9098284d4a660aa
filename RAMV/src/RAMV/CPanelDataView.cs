/*
 * Fills two parts of the panel data dialog from the stored panel record: the cloud registration
 * section and the cellular connector section. Both methods first check whether RPSManager reports
 * the service portal as onboarded. That choice decides which buttons and links show and which
 * rich-text help blocks are loaded. Then m_bAllowDataEdit makes fields read-only and actions
 * disabled when editing is not allowed. The cloud method settles the product ID first, and its
 * enable checks depend on that ID being non-blank. The cellular method reads the CellularData
 * entry at cmbCellularConnector's selected index and rebuilds the one-row data plan grid from it.
 */
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace RAMV
{
    public partial class CPanelDataView : CBaseDataViewDialog
    {
        #region ========= Class Methods ==========

        /// <summary>
        /// Refreshes the cloud section. Order matters: the product ID text is settled first (panel
        /// record, then the mapping table, then cleared for fromExisting), and every later enable
        /// check reads that final text.
        /// </summary>
        private void UpdatePanelCloudInfo()
        {
            // Onboarded: the register button is hidden, the manage link is shown, and only three
            // rich-text boxes are reloaded; the other six are hidden instead of filled.
            if (RPSManager.GetInstance().ServicePortalOnboarded)
            {

                this.btnRegister.Visible = false;
                this.linklblmanageinstallerservice_cloud.Visible = true;

                // Each box gets a new 9-point regular Font before its Rtf is assigned, so the font
                // is rebuilt on every call.
                rtfcloudID.Font = new Font(Being.ValueDependency.dp.zp(), 9f, FontStyle.Regular);
                rtfcloudID.Rtf = Being.ValueDependency.dp.gpb();

                rtfPanelCloudHelpContent_1.Font = new Font(Being.ValueDependency.dp.zp(), 9f, FontStyle.Regular);
                rtfPanelCloudHelpContent_1.Rtf = Being.ValueDependency.dp.gpc();

                rtfRemoteConnectForProg.Font = new Font(Being.ValueDependency.dp.zp(), 9f, FontStyle.Regular);
                rtfRemoteConnectForProg.Rtf = Being.ValueDependency.dp.gpd();

                this.rtfPanelCloudHelpContent_2.Visible = false;
                this.rtfPanelCloudHelpContent_5.Visible = false;
                this.rtfmobiledevice.Visible = false;
                this.rtfDisabled.Visible = false;
                this.rtfPanelCloudHelpContent_4.Visible = false;
                this.rtfPanelCloudHelpContent_3.Visible = false;
                // ReadOnly is set the same way in both branches, so the product ID field follows
                // edit rights whatever the onboarding state.
                txtPanelProductID.ReadOnly = !m_bAllowDataEdit;
                
                

            }
            else
            {
                // Not onboarded: the register button is offered instead of the manage link, and
                // all nine rich-text boxes get a font and RTF content, including the six the
                // onboarded branch hides.
                this.btnRegister.Visible = true;
                this.linklblmanageinstallerservice_cloud.Visible = false;
                txtPanelProductID.ReadOnly = !m_bAllowDataEdit;

                rtfcloudID.Font = new Font(Being.ValueDependency.dp.zp(), 9f, FontStyle.Regular);
                rtfcloudID.Rtf = Being.ValueDependency.dp.gpe();

                rtfPanelCloudHelpContent_1.Font = new Font(Being.ValueDependency.dp.zp(), 9f, FontStyle.Regular);
                rtfPanelCloudHelpContent_1.Rtf = Being.ValueDependency.dp.gpf();

                rtfRemoteConnectForProg.Font = new Font(Being.ValueDependency.dp.zp(), 9f, FontStyle.Regular);
                rtfRemoteConnectForProg.Rtf = Being.ValueDependency.dp.gpg();

                rtfPanelCloudHelpContent_2.Font = new Font(Being.ValueDependency.dp.zp(), 9f, FontStyle.Regular);
                rtfPanelCloudHelpContent_2.Rtf = Being.ValueDependency.dp.gph();

                rtfPanelCloudHelpContent_5.Font = new Font(Being.ValueDependency.dp.zp(), 9f, FontStyle.Regular);
                rtfPanelCloudHelpContent_5.Rtf = Being.ValueDependency.dp.gpi();

                rtfmobiledevice.Font = new Font(Being.ValueDependency.dp.zp(), 9f, FontStyle.Regular);
                rtfmobiledevice.Rtf = Being.ValueDependency.dp.gpj();

                rtfDisabled.Font = new Font(Being.ValueDependency.dp.zp(), 9f, FontStyle.Regular);
                rtfDisabled.Rtf = Being.ValueDependency.dp.gpk();

                rtfPanelCloudHelpContent_4.Font = new Font(Being.ValueDependency.dp.zp(), 9f, FontStyle.Regular);
                rtfPanelCloudHelpContent_4.Rtf = Being.ValueDependency.dp.gpl();

                rtfPanelCloudHelpContent_3.Font = new Font(Being.ValueDependency.dp.zp(), 9f, FontStyle.Regular);
                rtfPanelCloudHelpContent_3.Rtf = Being.ValueDependency.dp.gpm();

            }
            // Starts from the panel record's own product ID.
            txtPanelProductID.Text = this.m_oPanelData.PanelProductID;
            // Looks up the account-panel mapping keyed by the panel GUID; when a table comes back,
            // its first row's value replaces the record's ID, so the mapping takes precedence over
            // the record.
            DataTable dt = CDatabaseManager.GetInstance().GetDataTable(TableType.AccountPanelMapping, ConditionType.Key, (object)this.m_oPanelData.GUID);
            if (null != dt)
            {
                txtPanelProductID.Text = dt.Rows[0][Being.ValueDependency.dp.cjs()].ToString();
            }
            // For a panel built from an existing one the ID is cleared, so the checks below see an
            // empty field and treat it as a new cloud ID.
            if (this.fromExisting)
            {
                this.txtPanelProductID.Clear();
            }
            // Baseline from edit rights: without them all three controls stay disabled. With them,
            // the block below narrows each control to enabled only when the trimmed product ID is
            // non-empty.
            this.btnRegister.Enabled = this.m_bAllowDataEdit;
            this.btnRefresh.Enabled = this.m_bAllowDataEdit;
            this.linklblmanageinstallerservice_cloud.Enabled = this.m_bAllowDataEdit;
            if (this.m_bAllowDataEdit)
            {
                // Activation must have valid input
                this.btnRegister.Enabled = txtPanelProductID.Text.Trim() != String.Empty;
                this.btnRefresh.Enabled = txtPanelProductID.Text.Trim() != String.Empty;
                this.btnMobileRegister.Enabled = txtPanelProductID.Text.Trim() != String.Empty;
                this.linklblmanageinstallerservice_cloud.Enabled = txtPanelProductID.Text.Trim() != String.Empty;
            }
            // A blank ID after trimming sets IsnewclouID; this method only ever sets the flag to
            // true, never back to false.
            if(txtPanelProductID.Text.Trim() == string.Empty)
            {

                IsnewclouID = true;
            }

            // From here btnMobileRegister follows m_bAllowDataEdit alone, and each check below can
            // only turn it off, never on.
            this.btnMobileRegister.Enabled = this.m_bAllowDataEdit;

            // When isOSKMapped is false, mobile registration is turned off unless the register
            // button's text equals one particular caption value.
            if (isOSKMapped == false)
            {
                if (this.btnRegister.Text != Being.ValueDependency.dp.gpn())
                {
                    this.btnMobileRegister.Enabled = false;
                }

            }
            else
            {
                // When mapped, mobile registration is turned off while the CBS wait indicator is
                // visible, or after a service response arrived without the panel being registered.
                if (this.pbCBSStatusWait.Visible == true)
                {
                    // Just cancel after clicking the new button, until cancel resetting register button to enable
                    // no need to open back by pbCBSStatusWait is returning from cancel
                    this.btnMobileRegister.Enabled = false;
                }
                //RAMVC-3256
                else if (bServiceResponseReceived && !registered)
                {
                    this.btnMobileRegister.Enabled = false;
                }
            }


        }


        /// <summary>
        /// Using the current data on file to re-build the cellular form when switching
        /// between cell connectors.
        /// </summary>
        private void UpdatePanelCellularInfo()
        {
            // Takes the RPSManager singleton once and reads both ServicePortalOnboarded and
            // UseDeviceConnectionService from that same instance.
            RPSManager _objRpsManager = RPSManager.GetInstance();
            if (_objRpsManager.ServicePortalOnboarded)
            {
                // Onboarded shows the manage-services link in place of the query button. The
                // rich-text help box is reloaded with a 9-point regular font in either branch.
                linklblmanageinstallerservices_cell.Visible = true;
                btnCellularQuery.Visible = false;
                rtfmanageonlineservices.Font = new Font(Being.ValueDependency.dp.zp(), 9f, FontStyle.Regular);
                rtfmanageonlineservices.Rtf = Being.ValueDependency.dp.gpo();
            }
            else
            {
                linklblmanageinstallerservices_cell.Visible = false;
                btnCellularQuery.Visible = true;
                rtfmanageonlineservices.Font = new Font(Being.ValueDependency.dp.zp(), 9f, FontStyle.Regular);
                rtfmanageonlineservices.Rtf = Being.ValueDependency.dp.gpp();
            }
            // Edit rights decide the fields and buttons first; btnSetPlan is disabled here
            // unconditionally, whatever the rights.
            txtMEID.ReadOnly = !m_bAllowDataEdit;
            txtCellularPort.ReadOnly = !m_bAllowDataEdit;
            txtCellularDescription.ReadOnly = !m_bAllowDataEdit;

            chkUseVPN.Enabled = m_bAllowDataEdit;
            btnCellularQuery.Enabled = m_bAllowDataEdit;
            btnCellularActivate.Enabled = m_bAllowDataEdit;
            btnGetPlans.Enabled = m_bAllowDataEdit;
            linklblmanageinstallerservices_cell.Enabled = m_bAllowDataEdit;
            btnSetPlan.Enabled = false;
            btnPlanHelp.Enabled = m_bAllowDataEdit;
            dgvDataPlan.Enabled = m_bAllowDataEdit;
            cmbCellularConnector.Enabled = m_bAllowDataEdit;
            txtCellularIPAddress.ReadOnly = !m_bAllowDataEdit;
            txtCellNumber.ReadOnly = !m_bAllowDataEdit;
            if (m_bAllowDataEdit)
            {
                // Activation must have valid input, RR 87887, change from radio button checked to non-empty MEID field
                btnCellularQuery.Enabled = txtMEID.Text.Trim() != string.Empty;
                btnCellularActivate.Enabled = txtMEID.Text.Trim() != string.Empty;
                btnGetPlans.Enabled = txtMEID.Text.Trim() != string.Empty;
                linklblmanageinstallerservices_cell.Enabled = txtMEID.Text.Trim() != string.Empty;
            }

            // Everything below runs only when the record has at least one cellular entry;
            // otherwise the fields keep what they already show. Each read indexes CellularData by
            // the connector combo's SelectedIndex, so the form shows the entry for the connector
            // currently chosen.
            if (this.m_oPanelData.CellularData != null && this.m_oPanelData.CellularData.Count > 0)
            {
                // Use connection service if its enabled and ConnectionID is available
                if (_objRpsManager.UseDeviceConnectionService && !string.IsNullOrEmpty(Convert.ToString(this.m_oPanelData.CellularData[this.cmbCellularConnector.SelectedIndex].ConnectionID)))
                {
                    // This runs after the m_bAllowDataEdit assignments above, so with a connection
                    // ID in use the IP address and phone number are read-only even for users with
                    // edit rights, and the VPN checkbox is hidden.
                    txtCellularIPAddress.ReadOnly = true;
                    txtCellNumber.ReadOnly = true;
                    chkUseVPN.Visible = false;
                    // bConnectionIDAvailable records which of the two paths was taken for the
                    // selected connector.
                    bConnectionIDAvailable = true;
                }
                else
                {
                    // Without the service or an ID the VPN checkbox is shown again, and the
                    // read-only state from edit rights stays as set above.
                    bConnectionIDAvailable = false;
                    chkUseVPN.Visible = true;
                }
                // Copies the selected entry's values into the text fields, replacing whatever the
                // previous connector showed.
                txtMEID.Text = this.m_oPanelData.CellularData[this.cmbCellularConnector.SelectedIndex].MEID;
                txtCellNumber.Text = this.m_oPanelData.CellularData[this.cmbCellularConnector.SelectedIndex].CellularPhoneNumber;
                txtCellularIPAddress.Text = this.m_oPanelData.CellularData[this.cmbCellularConnector.SelectedIndex].CellularIPAddress;
                txtCellularPort.Text = Convert.ToString(this.m_oPanelData.CellularData[this.cmbCellularConnector.SelectedIndex].CellularPort);
                txtCellularDescription.Text = Convert.ToString(this.m_oPanelData.CellularData[this.cmbCellularConnector.SelectedIndex].CellularDescription);
                // chkUseVPN is set before the panel-type checks below, which copy its Checked
                // state into cmbVPN.Enabled.
                chkUseVPN.Checked = this.m_oPanelData.CellularData[this.cmbCellularConnector.SelectedIndex].UseVPN;

                //*********************************************
                //* Alpha 4 2 16-Jan-08
                if (this.m_oPanelData.PanelType == (int)PanelTypes.IPP4505 || this.m_oPanelData.PanelType == (int)PanelTypes.B6512)
                {
                    // Disable if Mobile Download is OFF or ON already
                    if ((cmbUnattendedMode.SelectedIndex == (int)eUnattended.CELLULAR_INTERACTIVE_ENABLED ||
                        cmbUnattendedMode.SelectedIndex == (int)eUnattended.CELLULAR) && m_bAllowDataEdit)
                    {
                        // For IPP4505 and B6512 panels the VPN combo follows the checkbox only in
                        // the two cellular unattended modes and with edit rights; otherwise
                        // cmbVPN.Enabled is left unchanged.
                        cmbVPN.Enabled = chkUseVPN.Checked;
                    }
                }
                else if (this.m_oPanelData.PanelType >= (int)PanelTypes.B5Series && this.m_oPanelData.PanelType <= (int)PanelTypes.B9Series)
                {
                    // Disable if Mobile Download is ON
                    if (cmbUnattendedMode.SelectedIndex == (int)eUnattended.CELLULAR && m_bAllowDataEdit)
                    {
                        // Panel types between B5Series and B9Series by enum value, both ends
                        // included, allow this only in the CELLULAR mode.
                        cmbVPN.Enabled = chkUseVPN.Checked;
                    }
                }
                else
                {
                    // Disable if Mobile Download is OFF or ON already
                    if (cmbUnattendedMode.SelectedIndex == (int)eUnattended.CELLULAR_INTERACTIVE_ENABLED ||
                        cmbUnattendedMode.SelectedIndex == (int)eUnattended.CELLULAR)
                    {
                        // All remaining panel types use the same two modes as the IPP4505 and
                        // B6512 case; only the nesting of the edit-rights check differs.
                        if (m_bAllowDataEdit)
                        {
                            cmbVPN.Enabled = chkUseVPN.Checked;
                        }
                    }
                }

                //* Alpha 4 2 16-Jan-08
                //*********************************************
                this.dgvDataPlan.DataSource = null;
                // With the grid detached on the line above, the plan table is recreated and
                // emptied; it is bound again only at the end, holding one row for the selected
                // connector.
                this.CreateDataPlanTableView();
                this.oDataTableDataPlan.Rows.Clear();

                DataRow dr = this.oDataTableDataPlan.NewRow();
                // The display-name column falls back in order: SimpleName, then DataPlanName if
                // that is empty, then the DataPlanID text. Example: with both names empty and
                // DataPlanID 7, the column shows 7.
                dr[Being.ValueDependency.dp.yp()] = this.m_oPanelData.CellularData[this.cmbCellularConnector.SelectedIndex].SimpleName;
                if (dr[Being.ValueDependency.dp.yp()].ToString() == String.Empty)
                {
                    dr[Being.ValueDependency.dp.yp()] = this.m_oPanelData.CellularData[this.cmbCellularConnector.SelectedIndex].DataPlanName;
                }
                if (dr[Being.ValueDependency.dp.yp()].ToString() == String.Empty)
                {
                    dr[Being.ValueDependency.dp.yp()] = this.m_oPanelData.CellularData[this.cmbCellularConnector.SelectedIndex].DataPlanID.ToString();
                }
                dr[Being.ValueDependency.dp.xo()] = this.m_oPanelData.CellularData[this.cmbCellularConnector.SelectedIndex].DataPlanID.ToString();
                dr[Being.ValueDependency.dp.yk()] = this.m_oPanelData.CellularData[this.cmbCellularConnector.SelectedIndex].SimpleName.ToString();
                dr[Being.ValueDependency.dp.ym()] = this.m_oPanelData.CellularData[this.cmbCellularConnector.SelectedIndex].DataPlanName.ToString();
                dr[Being.ValueDependency.dp.ys()] = this.m_oPanelData.CellularData[this.cmbCellularConnector.SelectedIndex].DataPlanMax.ToString();
                dr[Being.ValueDependency.dp.yv()] = this.m_oPanelData.CellularData[this.cmbCellularConnector.SelectedIndex].SMSMax.ToString();
                dr[Being.ValueDependency.dp.ym()] = this.m_oPanelData.Name.ToString();

                /*
                 * get the poll data from the lookup, if available
                 */
                this.m_oDataplanLookup = DataPlanLookup.GetInstance();

                // Defaults: a fixed poll-rate string and zero for ack wait time and retry count.
                // They reach the row whenever no lookup result replaces them.
                string strPollRate = Being.ValueDependency.dp.bao();
                int iAckWaitTime = 0;
                int iRetryCount = 0;

                /*
                 * check for Data plan 0, ie custom.  If so, just use default values
                 */
                if (this.m_oPanelData.CellularData[this.cmbCellularConnector.SelectedIndex].DataPlanID != Being.ValueDependency.dp.bao())
                {
                    // For other plans the lookup is queried by the entry's DataPlanMax, not by its
                    // ID; a null result keeps the defaults.
                    CCellularDataPlan oDataPlan = this.m_oDataplanLookup.GetDataPlanLookup(this.m_oPanelData.CellularData[this.cmbCellularConnector.SelectedIndex].DataPlanMax);
                    if (null != oDataPlan)
                    {
                        strPollRate = oDataPlan.PollRate;
                        iAckWaitTime = oDataPlan.AckWaitTime;
                        iRetryCount = oDataPlan.RetryCount;
                    }
                }

                // The three poll columns are filled in every case, either from the lookup or from
                // the defaults.
                dr[Being.ValueDependency.dp.yy()] = strPollRate;
                dr[Being.ValueDependency.dp.zb()] = iAckWaitTime;
                dr[Being.ValueDependency.dp.ze()] = iRetryCount;

                this.oDataTableDataPlan.Rows.Add(dr);
                // Binding again after the row is added makes the grid show the rebuilt one-row
                // table.
                dgvDataPlan.DataSource = this.oDataTableDataPlan;
            }
        }

        #endregion ========= Class Methods ==========
    }
}
