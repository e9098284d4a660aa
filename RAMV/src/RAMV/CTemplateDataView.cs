/*
 * Sets which controls of the template data dialog are editable, visible or present, using the edit
 * flag m_bAllowDataEdit and the feature array that CPanelDataView.RequestInfo returns for the
 * template's panel type. UpdateScreenAccess is the entry point. It works out the feature flags,
 * adds or removes the network, modem, cellular and cloud tab pages, and sizes the template's
 * CellularData list. It then calls UpdatePanelCellularInfo and UpdatePanelCloudInfo. The cellular
 * method indexes CellularData by cmbCellularConnector.SelectedIndex, so UpdateScreenAccess must
 * fill that list and select connector 0 before calling it.
 */
#region [Namespaces]
using Ixdalin.RpsSystemData.Interfaces;
using Newtonsoft.Json;
using RAMV.ActivityLog;
using RAMV.ActivityLog.Events;
using RAMV.ClientScreen;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.ExceptionHandling;
using RAMV.GlobalSettings;
using RAMV.RAMVControls;
using RAMV.RpsConfigurationServices;
using RAMV.Utilities;
using RAMV.ViewComponent;
using RampEx;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Net.Http;
using System.Windows.Forms;
#endregion

namespace RAMV
{
    public partial class CTemplateDataView : CBaseDataViewDialog
    {
        /// <summary>
        /// Reached from UpdateScreenAccess only when the panel reports cloud support. It chooses
        /// the help text layout from the onboarding state, loads the product ID for the account,
        /// and then enables the register, refresh and mobile-register controls from the edit flag
        /// and that ID.
        /// </summary>
        private void UpdatePanelCloudInfo()
        {

            // Onboarded: the manage link replaces the register button, and only three rich text
            // boxes get content. The other six are hidden.
            if (DataStorage.RPSManager.GetInstance().ServicePortalOnboarded)
            {
                linklblmanageinstallerservice_cloud.Visible = true;
                btnRegister.Visible = false;
                rtfcloudID.Font = new Font(f.dp.zp(), 9, FontStyle.Regular);
                rtfcloudID.Rtf =f.dp.gpb();
                rtfPanelCloudHelpContent_1.Font = new Font(f.dp.zp(), 9, FontStyle.Regular);
                rtfPanelCloudHelpContent_1.Rtf =f.dp.gpc();
                rtfRemoteConnectForProg.Font = new Font(f.dp.zp(), 9, FontStyle.Regular);
                rtfRemoteConnectForProg.Rtf = f.dp.gpd();

                rtfPanelCloudHelpContent_2.Visible = false;
                rtfPanelCloudHelpContent_5.Visible = false;
                rtfmobiledevice.Visible = false;
                rtfDisabled.Visible = false;
                rtfPanelCloudHelpContent_4.Visible = false;
                rtfPanelCloudHelpContent_3.Visible = false;
                txtPanelProductID.ReadOnly = !m_bAllowDataEdit;
            }
            else
            {
                // Not onboarded: the register button is shown and all nine help boxes get a 9 pt
                // font and their RTF content. This branch only sets content; it does not set those
                // boxes' Visible property back to true.
                btnRegister.Visible = true;
                linklblmanageinstallerservice_cloud.Visible = false;
                txtPanelProductID.ReadOnly = !m_bAllowDataEdit;
                // Only this branch pre-fills the product ID from the template object. In both
                // branches the database value below can replace it, and the Existing/Template
                // check can empty it.
                txtPanelProductID.Text = m_oTemplateData.PanelProductID;
                rtfcloudID.Font = new Font(f.dp.zp(), 9, FontStyle.Regular);
                rtfcloudID.Rtf = f.dp.gpe();
                rtfPanelCloudHelpContent_1.Font = new Font(f.dp.zp(), 9, FontStyle.Regular);
                rtfPanelCloudHelpContent_1.Rtf =f.dp.gpf();
                rtfRemoteConnectForProg.Font = new Font(f.dp.zp(), 9, FontStyle.Regular);
                rtfRemoteConnectForProg.Rtf = f.dp.gpg();
                rtfPanelCloudHelpContent_2.Font = new Font(f.dp.zp(), 9, FontStyle.Regular);
                rtfPanelCloudHelpContent_2.Rtf =f.dp.gph();
                rtfPanelCloudHelpContent_5.Font = new Font(f.dp.zp(), 9, FontStyle.Regular);
                rtfPanelCloudHelpContent_5.Rtf = f.dp.gpi();
                rtfmobiledevice.Font = new Font(f.dp.zp(), 9, FontStyle.Regular);
                rtfmobiledevice.Rtf =f.dp.gpj();
                rtfDisabled.Font = new Font(f.dp.zp(), 9, FontStyle.Regular);
                rtfDisabled.Rtf =f.dp.gpk();
                rtfPanelCloudHelpContent_4.Font = new Font(f.dp.zp(), 9, FontStyle.Regular);
                rtfPanelCloudHelpContent_4.Rtf =f.dp.gpl();
                rtfPanelCloudHelpContent_3.Font = new Font(f.dp.zp(), 9, FontStyle.Regular);
                rtfPanelCloudHelpContent_3.Rtf = f.dp.gpm();
            }
            // Looks up the PanelCloudInfo row keyed by the account GUID of the template being
            // shown.
            DataTable oPanelCloudInfoTable =  CDatabaseManager.GetInstance().GetDataTable(TableType.PanelCloudInfo, ConditionType.Account, m_oTemplateData.GUID);

            if (oPanelCloudInfoTable != null)
            {
                // Only a null table is guarded against. The first row's value replaces any text
                // set above.
                txtPanelProductID.Text = oPanelCloudInfoTable.Rows[0][f.dp.cjs()].ToString();
            }
            if (this.tabType == TabList.Existing || this.tabType == TabList.Template)//D49831
            {
                // For the Existing and Template tabs the field is always emptied, even after a
                // database hit. The checks that follow therefore see an empty ID: buttons are
                // disabled and IsnewclouID is set.
                txtPanelProductID.Clear();
            }
            // These start from the edit flag. In edit mode each is narrowed to "product ID not
            // blank". For example, an ID of "  " trims to empty, so register, refresh, mobile
            // register and the manage link are all disabled.
            btnRegister.Enabled = m_bAllowDataEdit;
            btnRefresh.Enabled = m_bAllowDataEdit;
            linklblmanageinstallerservice_cloud.Enabled = m_bAllowDataEdit;
            if (m_bAllowDataEdit)
            {
                btnRegister.Enabled = txtPanelProductID.Text.Trim() != string.Empty;
                btnRefresh.Enabled = txtPanelProductID.Text.Trim() != string.Empty;
                btnMobileRegister.Enabled = txtPanelProductID.Text.Trim() != string.Empty;
                linklblmanageinstallerservice_cloud.Enabled = txtPanelProductID.Text.Trim() != string.Empty;
            }
            if (txtPanelProductID.Text.Trim() == string.Empty)
            {
                // Only ever set to true here. A non-empty ID leaves the existing value unchanged.
                IsnewclouID = true;
            }
            // Resets mobile register to the plain edit flag, so the product-ID test above does not
            // carry over. The branches below can only turn it off again.
            btnMobileRegister.Enabled = m_bAllowDataEdit;
                 
            if (!isOSKMapped)
            {
                // Without the OSK mapping, mobile register stays enabled only while the register
                // button shows one specific caption.
                if (btnRegister.Text != f.dp.gpn())
                {
                    btnMobileRegister.Enabled = false;
                }
            }
            else
            {
                // With the mapping, it is disabled while the wait indicator is visible, or once a
                // service response has arrived that reports the panel as not registered.
                if (pbCBSStatusWait.Visible)//D-117741
                {
                    btnMobileRegister.Enabled = false;
                }
                //D-107584
                else if (bServiceResponseReceived && !registered)
                {
                    btnMobileRegister.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Recomputes editability and feature-dependent layout. It runs the feature query first
        /// because every tab decision below depends on the flags it produces.
        /// </summary>
        protected override void UpdateScreenAccess()
        {
            // The Edit button is offered only in view mode and only when editing is permitted.
            btnEdit.Enabled = !m_bAllowDataEdit && this.EditAllowed;
            txtPanelName.ReadOnly = !m_bAllowDataEdit;
            txtStreet.ReadOnly = !m_bAllowDataEdit;
            txtCity.ReadOnly = !m_bAllowDataEdit;
            txtState.ReadOnly = !m_bAllowDataEdit;
            txtZipCode.ReadOnly = !m_bAllowDataEdit;
            txtPanelPhone.ReadOnly = !m_bAllowDataEdit;
            txtContact.ReadOnly = !m_bAllowDataEdit;
            txtVoicePhone.ReadOnly = !m_bAllowDataEdit;
            txtDescription.ReadOnly = !m_bAllowDataEdit;
            txtAccountNotes.ReadOnly = !m_bAllowDataEdit;

            // The ROM revision labels show only while the data is read-only.
            lblRomRevision.Visible = !m_bAllowDataEdit;
            lblRomRevisionData.Visible = !m_bAllowDataEdit;

            Array oUnSupportedFeature = null;
            // RequestInfo fills oUnSupportedFeature by ref. This method reads index 1 (IP), 8
            // (unattended), 10 (UOM), 15 (cellular), 16 (cellular count as Int16) and 17 (cloud).
            long iReturnValue = CPanelDataView.RequestInfo((short)m_oTemplateData.PanelType, ref oUnSupportedFeature);
            // Because of short-circuiting, the array is read only after a success result. On
            // failure, IP and unattended are disabled, cellular and cloud count as supported, and
            // UOM does not.
            bIPDisabled = (iReturnValue != (long)CGlobalErrorValues.RPS_ERR_SUCCESS || !(bool)oUnSupportedFeature.GetValue(1));
            bUnattendedDisabled = (iReturnValue != (long)CGlobalErrorValues.RPS_ERR_SUCCESS || !(bool)oUnSupportedFeature.GetValue(8));
            m_bCellularSupported = (iReturnValue != (long)CGlobalErrorValues.RPS_ERR_SUCCESS || ((bool)oUnSupportedFeature.GetValue(15)));
            m_bUOMSupported = (iReturnValue == (long)CGlobalErrorValues.RPS_ERR_SUCCESS && (bool)oUnSupportedFeature.GetValue(10));
            // The count stays 0 unless the query succeeds. After a failure on the Existing tab,
            // the cellular branch therefore clears CellularData and adds nothing, and
            // UpdatePanelCellularInfo skips its data block.
            m_CellularCount = 0;
            if (iReturnValue == (long)CGlobalErrorValues.RPS_ERR_SUCCESS)
            {
                m_CellularCount = (Int16)oUnSupportedFeature.GetValue(16);
            }
            m_bCloudBasedSupported = (iReturnValue != (long)CGlobalErrorValues.RPS_ERR_SUCCESS || ((bool)oUnSupportedFeature.GetValue(17)));
            grpNetwork.Enabled = !bIPDisabled;
            lblIpAddress.Enabled = !bIPDisabled;
            lblPanelPort.Enabled = !bIPDisabled;
            lblTimeOut.Enabled = !bIPDisabled;
            lblEncryption.Enabled = !bIPDisabled;
            lblKey.Enabled = !bIPDisabled;

            // Network inputs are locked when the dialog is not in edit mode or when the panel has
            // no IP support.
            txtIpAddress.ReadOnly = !m_bAllowDataEdit || bIPDisabled;
            txtPanelPort.ReadOnly = !m_bAllowDataEdit || bIPDisabled;
            txtTimeOut.ReadOnly = !m_bAllowDataEdit || bIPDisabled;
            cmbEncryption.Enabled = m_bAllowDataEdit && !bIPDisabled;
            cmbKey.Enabled = m_bAllowDataEdit && !bIPDisabled;

            // Panel type 83 hides the unattended group. Its Enabled state is still set just below.
            if (m_oTemplateData != null && m_oTemplateData.PanelType == 83)
            {
                grpUnattendedMode.Visible = false;
            }
            else
            {
                grpUnattendedMode.Visible = true;
            }

            grpUnattendedMode.Enabled = !bUnattendedDisabled;
            lblbTimeWindow.Enabled = !bUnattendedDisabled;
            lblActions.Enabled =!bUnattendedDisabled;
            lblPanelSyncOption.Enabled = !bUnattendedDisabled;
            lblHistoryRetrievalOption.Enabled = !bUnattendedDisabled;
            lblPanelTimeAdjustment.Enabled = !bUnattendedDisabled;

            // The network tab is dropped only when both IP and unattended are unavailable. It is
            // re-added only when the tab control holds exactly one page.
            if (bIPDisabled && bUnattendedDisabled)
            {
                tbPanelData.TabPages.Remove(tpNetwork);
            }
            else if (tbPanelData.TabPages.Count == 1)
            {
                tbPanelData.TabPages.Add(tpNetwork);
            }
           
            
            cmbCountryCode.Enabled = m_bAllowDataEdit;
            cmbWSNSystem.Enabled = m_bAllowDataEdit;
            chkAutoSync.Enabled = m_bAllowDataEdit;
            txtAck1.Enabled = m_bAllowDataEdit;
            txtAck2.Enabled = m_bAllowDataEdit;
            txtCharTimeOut.Enabled = m_bAllowDataEdit;
            nmrHoursUTC.Enabled = m_bAllowDataEdit;
            nmrMinUTC.Enabled = m_bAllowDataEdit;
            cboTimeZone.Enabled = m_bAllowDataEdit;
            cbodaylightsaving.Enabled = m_bAllowDataEdit;
            txtRegionName.Enabled = m_bAllowDataEdit;

            cboFirstLanguage.Enabled = m_bAllowDataEdit;
            cboSecondLanguage.Enabled = m_bAllowDataEdit;
           
            // The Edit button is disabled either in edit mode or when editing is not allowed. In
            // both cases these three controls get a white background.
            if (!btnEdit.Enabled)
            {
                nmrHoursUTC.BackColor = Color.White;
                nmrMinUTC.BackColor = Color.White;
                cboTimeZone.BackColor = Color.White;
            }
            
            UpdateUnattendedInfo();

            // Cleared after UpdateUnattendedInfo, so whatever that call sets is not left flagged.
            // The template changes made further down come after this reset.
            m_oTemplateData.Dirty = false;
            if (GlobalSettings.CUOMSettings.bShowUOM)
            {
                // With version index 0, panel types 63, 64 and 65 are forced to no UOM support
                // before ShowUOMTab uses the flag.
                if (cboPanelVersion.SelectedIndex == 0)
                {
                    if (m_oTemplateData.PanelType == 63 || m_oTemplateData.PanelType == 64 || m_oTemplateData.PanelType == 65)
                    {

                        m_bUOMSupported = false;

                    }

                }

                ShowUOMTab();
            }
            else
            {
                //For UOM 
                if (this.tbPanelData.Controls.Contains(this.tpModem))
                {
                    // When UOM display is off globally, the modem tab is removed if present.
                    tbPanelData.TabPages.Remove(tpModem);
                }
            }

            if (m_bCellularSupported)
            {
                // Checked through Controls so the tab page is added only once across repeated
                // calls.
                if (!tbPanelData.Controls.Contains(tpCellular))
                {
                    tbPanelData.TabPages.Add(tpCellular);
                }
                m_oTemplateData.IsCellularSupport = true;
                lblCellularType.Visible = false;
                cmbCellularConnector.Visible = false;
                // Two-connector panels drop one unattended-mode entry. Other cellular panels drop
                // two different entries instead.
                if (m_CellularCount == 2)//Panels1050, 5000
                {
                    cmbUnattendedMode.Items.Remove(f.dp.bqq());
                }
                else
                {
                    cmbUnattendedMode.Items.Remove(f.dp.gov());
                    cmbUnattendedMode.Items.Remove(f.dp.gow());
                }
                // Maps the stored unattended status to combo positions 1, 2 or 3, counted on the
                // list left after the removals above. Any other status leaves the current
                // selection.
                if (m_oTemplateData.UnattendedStatus == (UInt16)CUnattendedStatus.LAN)
                {
                    cmbUnattendedMode.SelectedIndex = 1;
                }
                else if (m_oTemplateData.UnattendedStatus == (UInt16)CUnattendedStatus.Cellular)
                {
                    cmbUnattendedMode.SelectedIndex = 2;
                }
                else if (m_oTemplateData.UnattendedStatus == (UInt16)CUnattendedStatus.Both)
                {
                    cmbUnattendedMode.SelectedIndex = 3;
                }
                // The Existing tab always rebuilds the list with m_CellularCount fresh entries and
                // leaves their PanelCellularID unset.
                if (tabType == TabList.Existing)
                { 
                    m_oTemplateData.CellularData.Clear();
                    for (int i = 0; i < m_CellularCount; i++)
                    {
                        m_oTemplateData.CellularData.Add(new CCellularData());
                    }
                }
                else if (m_oTemplateData.CellularData.Count == 0)
                {
                    // An empty list gets entries numbered 1..count. For example, a count of 2
                    // gives IDs 1 and 2, and both availability flags become false.
                    IsPrimaryCellavaialble = false;
                    IsSecondaryCellavaialble = false;
                    for (int i = 0; i < m_CellularCount; i++)
                    {
                        m_oTemplateData.CellularData.Add(new CCellularData());
                        m_oTemplateData.CellularData[i].PanelCellularID = (i + 1);
                    }
                }
                else if (m_oTemplateData.CellularData.Count == 1 && m_CellularCount == 2)
                {
                    // A single stored entry on a two-connector panel gets a second entry with ID
                    // 2, and the primary is marked available. Lists matching the count are left as
                    // they are.
                    IsPrimaryCellavaialble = true;
                    IsSecondaryCellavaialble = false;
                    m_oTemplateData.CellularData.Add(new CCellularData());
                    m_oTemplateData.CellularData[1].PanelCellularID = 2;
                }
                // The selector always gets two entries, even for single-connector panels where it
                // stays hidden. Selecting index 0 gives UpdatePanelCellularInfo a valid index into
                // CellularData.
                CellularConnectorValue = -1;
                cmbCellularConnector.Items.Clear();
                cmbCellularConnector.Items.Add(m_oResourceManger.GetResourceString(f.dp.gox(), f.dp.bqq())); //Primary
                cmbCellularConnector.Items.Add(m_oResourceManger.GetResourceString(f.dp.goy(), f.dp.goz())); //Secondary
                cmbCellularConnector.SelectedIndex = 0;
                m_oTemplateData.CellularCount = m_CellularCount;

                // The connector selector and its help text appear only when the panel has more
                // than one connector. Otherwise the help box is hidden.
                if (m_CellularCount > 1)
                {
                    lblCellularType.Visible = true;
                    cmbCellularConnector.Visible = true;
                    rtfCellularHelpContent1.Font = new Font(f.dp.zp(), 9, FontStyle.Regular);
                    rtfCellularHelpContent1.Rtf = f.dp.gpa();
                }
                else
                {
                    rtfCellularHelpContent1.Visible = false;
                }
                    // Runs only on the cellular-supported path, after CellularData and the
                    // connector index are prepared above.
                    UpdatePanelCellularInfo();
                    
            }
            else if (tbPanelData.Controls.Contains(tpCellular))
            {
                // Unsupported panels lose the cellular tab if it is currently present.
                tbPanelData.TabPages.Remove(tpCellular);
            }
            if (m_bCloudBasedSupported ) 
            { 
                grpCloud.Visible = true;
                lblPanelProductID.Visible = true;
                txtPanelProductID.Visible = true;
                m_oTemplateData.IsCloudBasedSupport = true;
                // Cloud info is refreshed only for panels with cloud support. The product ID
                // controls are made visible just before the call.
                UpdatePanelCloudInfo();
                if (!tbPanelData.Controls.Contains(tpCloud))
                {
                    tbPanelData.TabPages.Add(tpCloud);
                }
                // When the dialog was opened for one particular selection type, it lands on the
                // cloud tab, if that tab is present.
                if (this.SelectedType == f.dp.cuc() && tbPanelData.TabPages.Contains(tpCloud))
                {
                    tbPanelData.SelectedTab = tpCloud;

                }
            }
            else
            {
                m_oTemplateData.IsCloudBasedSupport = false;
                grpCloud.Visible = false;
                lblPanelProductID.Visible = false;
                txtPanelProductID.Visible = false;
                if (tbPanelData.Controls.Contains(tpCloud))
                {
                    tbPanelData.TabPages.Remove(tpCloud);
                }
            }


            // For these panel types, or for version index 1 with types 69, 70, 72 and 73, the
            // encryption and key controls are hidden. This overrides the edit-based enabling set
            // earlier.
            if (m_oTemplateData.PanelType == 77 || m_oTemplateData.PanelType == 78 || m_oTemplateData.PanelType == 75 || m_oTemplateData.PanelType == 76 || m_oTemplateData.PanelType == 74 || m_oTemplateData.PanelType == 80 || m_oTemplateData.PanelType == 81 || m_oTemplateData.PanelType == 82 || m_oTemplateData.PanelType == 83 || m_oTemplateData.PanelType == 79 || (cboPanelVersion.SelectedIndex == 1 && (m_oTemplateData.PanelType == 69 || m_oTemplateData.PanelType == 70 || m_oTemplateData.PanelType == 72 || m_oTemplateData.PanelType == 73)))
            {
                cmbEncryption.Enabled = false;
                cmbKey.Enabled = false;
                cmbEncryption.Visible = false;
                cmbKey.Visible = false;

                lblKey.Visible = false;
                lblEncryption.Visible = false;
            }

            // When the GUID differs from the value returned by f.dp.aak(), the version choice is
            // locked.
            if (m_oTemplateData.GUID != f.dp.aak())
            {
                // Types 74 to 76 that have a known ROM revision get a two-item list: the revision
                // itself, then a resource string. The revision is preselected.
                if ((m_oTemplateData.PanelType == 75 || m_oTemplateData.PanelType == 76 || m_oTemplateData.PanelType == 74) && !string.IsNullOrEmpty(m_oTemplateData.RomRevision))
                {
                    cboPanelVersion.Items.Clear();
                    cboPanelVersion.Items.Add(m_oTemplateData.RomRevision);
                    cboPanelVersion.Items.Add(m_oResourceManger.GetResourceString(f.dp.gid(),"DE3018"));
                    cboPanelVersion.SelectedIndex = 0;
                }

                cboPanelVersion.Enabled = false;
            }
            else
            {
                // Otherwise the version can be changed whenever the dialog is in edit mode.
                cboPanelVersion.Enabled = m_bAllowDataEdit;

            }
        }

        /// <summary>
        /// Displays cellular data in UI
        /// </summary>
        private void UpdatePanelCellularInfo()
        {
            // Fills the cellular tab from CellularData at the connector index chosen in
            // cmbCellularConnector. That index must be within the list's count.
            RPSManager oCurrentInstance = RPSManager.GetInstance();
            // Onboarding decides whether the manage link or the query button is shown, and which
            // help text goes into the online-services box.
            if (oCurrentInstance.ServicePortalOnboarded)
            {
                linklblmanageinstallerservice_cell.Visible = true;
                btnCellularQuery.Visible = false;
                rtfmanageonlineservices.Font = new Font(f.dp.zp(), 9, FontStyle.Regular);
                rtfmanageonlineservices.Rtf = f.dp.gpo();
            }
            
            else
            {
                linklblmanageinstallerservice_cell.Visible = false;
                btnCellularQuery.Visible = true;
                rtfmanageonlineservices.Font = new Font(f.dp.zp(), 9, FontStyle.Regular);
                rtfmanageonlineservices.Rtf = f.dp.gpp();
            }

            txtMEID.ReadOnly = !m_bAllowDataEdit;
            txtCellularPort.ReadOnly = !m_bAllowDataEdit;
            txtCellularDescription.ReadOnly = !m_bAllowDataEdit;
            chkUseVPN.Enabled = m_bAllowDataEdit;
            btnCellularQuery.Enabled = m_bAllowDataEdit;
            btnGetPlans.Enabled = m_bAllowDataEdit;
            linklblmanageinstallerservice_cell.Enabled = m_bAllowDataEdit;
            // Set Plan always starts disabled here, whatever the edit state.
            btnSetPlan.Enabled = false; // Set Plan button should be default disabled. D-53449
            btnPlanHelp.Enabled = m_bAllowDataEdit;
            dgvDataPlan.Enabled = m_bAllowDataEdit;
            cmbCellularConnector.Enabled = m_bAllowDataEdit;
            txtCellularIPAddress.ReadOnly = !m_bAllowDataEdit;
            txtCellNumber.ReadOnly = !m_bAllowDataEdit;



            // In edit mode, query, get plans and the manage link also require a non-blank MEID.
            // The text box is read before it is refilled from the selected entry below.
            if (m_bAllowDataEdit)
            {
                btnCellularQuery.Enabled = txtMEID.Text.Trim() != string.Empty;
                btnGetPlans.Enabled = txtMEID.Text.Trim() != string.Empty;
                linklblmanageinstallerservice_cell.Enabled = txtMEID.Text.Trim() != string.Empty;
            }
            // With no cellular entries, the fields and the grid keep whatever they held before.
            if (m_oTemplateData.CellularData != null && m_oTemplateData.CellularData.Count > 0)
            {
                //D-53480
                if (oCurrentInstance.UseDeviceConnectionService && !string.IsNullOrEmpty(Convert.ToString(m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].ConnectionID)))
                {
                    // When the device connection service is used and the entry has a connection
                    // ID, IP address and number are locked, the VPN box is hidden and
                    // bConnectionIDAvailable records this.
                    txtCellularIPAddress.ReadOnly = true;
                    txtCellNumber.ReadOnly = true;
                    this.chkUseVPN.Visible = false;
                    this.bConnectionIDAvailable = true;
                }
                else
                {
                    //D-58900
                    this.bConnectionIDAvailable = false;
                    // Without a connection ID, the VPN box is shown and the flag is cleared. The
                    // IP and number keep the edit-based state.
                    this.chkUseVPN.Visible = true;
                }
                // Every field is taken from the same selected entry, so switching connector and
                // calling again shows the other entry.
                txtMEID.Text = m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].MEID;
                txtCellNumber.Text = m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].CellularPhoneNumber;
                txtCellularIPAddress.Text = m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].CellularIPAddress;
                txtCellularPort.Text = Convert.ToString(m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].CellularPort);
                txtCellularDescription.Text = Convert.ToString(m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].CellularDescription);
                chkUseVPN.Checked = m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].UseVPN;
                // The VPN combo follows the check box only for unattended positions 2 and 3 in
                // edit mode. Otherwise cmbVPN is left unchanged.
                if (cmbUnattendedMode.SelectedIndex == 2 || cmbUnattendedMode.SelectedIndex == 3)
                {

                    if (m_bAllowDataEdit)
                    {
                        cmbVPN.Enabled = chkUseVPN.Checked;
                    }
                }

                //Show Datatable view
                dgvDataPlan.DataSource = null;
                // The grid is detached, the table is rebuilt and cleared, and then exactly one row
                // for the selected entry is added.
                CreateDataPlanTableView();
                oDataTableDataPlan.Rows.Clear();
                // The first column falls back in turn: SimpleName, then DataPlanName, then
                // DataPlanID. For example, empty names with ID "12" show "12".
                DataRow oDataRowDataPlan = oDataTableDataPlan.NewRow();

                // To support the mapping for both original dataplan and switched dataplan D52631
                oDataRowDataPlan[f.dp.yp()] = m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].SimpleName; 

                // Support for displaying pre-switched dataplans D-52822
                if (oDataRowDataPlan[f.dp.yp()].ToString() == string.Empty)
                    oDataRowDataPlan[f.dp.yp()] = m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].DataPlanName;
                // If the Dataplanname is not there then show "DataPlanId" D-54383
                if (oDataRowDataPlan[f.dp.yp()].ToString() == string.Empty)
                    oDataRowDataPlan[f.dp.yp()] = m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].DataPlanID.ToString();

                oDataRowDataPlan[f.dp.xo()] = m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].DataPlanID.ToString();
                oDataRowDataPlan[f.dp.yk()] = m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].SimpleName.ToString();
                oDataRowDataPlan[f.dp.ym()] = m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].DataPlanName.ToString();
                oDataRowDataPlan[f.dp.ys()] = m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].DataPlanMax.ToString();
                oDataRowDataPlan[f.dp.yv()] = m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].SMSMax.ToString();
                // Writes to the same column as DataPlanName two lines above, so the row ends up
                // holding the template name there.
                oDataRowDataPlan[f.dp.ym()] = m_oTemplateData.Name.ToString();
                m_oDataplanLookup = DataPlanLookup.GetInstance();
                // The timing values start at this default poll rate and zero timeout and retries.
                // They change only when the plan ID differs from that same default and the lookup
                // by DataPlanMax finds a plan.
                string sPollRate = f.dp.bao();
                int iTimeout = 0;
                int iRetries = 0;
                if (m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].DataPlanID != f.dp.bao())
                {
                    CCellularDataPlan oCCellularDataPlan = m_oDataplanLookup.GetDataPlanLookup(m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].DataPlanMax);
                    if (oCCellularDataPlan != null)
                    {
                        sPollRate = oCCellularDataPlan.PollRate;
                        iTimeout = oCCellularDataPlan.AckWaitTime;
                        iRetries = oCCellularDataPlan.RetryCount;
                    }
                }
                // Writes poll rate, ack wait time and retry count, then binds the one-row table to
                // the grid.
                oDataRowDataPlan[f.dp.yy()] = sPollRate;
                oDataRowDataPlan[f.dp.zb()] = iTimeout;
                oDataRowDataPlan[f.dp.ze()] = iRetries;
                oDataTableDataPlan.Rows.Add(oDataRowDataPlan);
                dgvDataPlan.DataSource = oDataTableDataPlan;
            }
        }
    }
}
