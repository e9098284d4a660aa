/*
 * Refreshes the panel template screen so that each control's editability and visibility matches
 * the edit mode (m_bAllowDataEdit) and what the panel type supports. UpdateScreenAccess is the
 * entry point. It asks CPanelDataView.RequestInfo for the panel type's capabilities, caches the
 * results in fields such as bIPDisabled, m_bCellularSupported and m_CellularCount, and adds or
 * removes the network, modem, cellular and cloud tab pages to match. When cellular or cloud
 * support is found, it calls UpdatePanelCellularInfo and UpdatePanelCloudInfo, which read the same
 * fields and m_oTemplateData to fill in their tabs. The service-portal onboarding flag from
 * RPSManager chooses which help text and buttons appear on both tabs.
 */
using CefSharp.WinForms;
using IdentityModel.OidcClient;
using RAMV.GlobalSettings;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.DatFileIntegration;
using RAMV.Encryption;
using RAMV.ExceptionHandler;
using RAMV.RAMVControls;
using System;
using System.Data;
using System.Drawing;
using System.Management;
using System.Windows.Forms;

namespace RAMV
{
    /// <summary>
    /// Panel data screen component.
    /// Derived from base data view component.
    /// </summary>
    public partial class CTemplateDataView : CBaseDataViewDialog
    {
        #region Private Functions

        /// <summary>
        /// Fills the cloud tab. Onboarding status picks the help text and whether a manage link or
        /// a Register button is shown. The stored product ID fills the text box, and from then on
        /// the text box contents drive which buttons are enabled. Called from UpdateScreenAccess
        /// only after m_bCloudBasedSupported is known to be true.
        /// </summary>
        private void UpdatePanelCloudInfo()
        {
            // Once onboarded, registration is handled through the manage link, so the Register
            // button and the registration help boxes are hidden. Only three RTF boxes get fresh
            // text in this branch.
            if (RPSManager.GetInstance().ServicePortalOnboarded)
            {
                linklblmanageinstallerservice_cloud.Visible = true;
                btnRegister.Visible = false;
                rtfcloudID.Font = new Font(ExceptionHandlerConstants.GENERICFONTFAMILY, ExceptionHandlerConstants.SIZE_NINE, FontStyle.Regular);
                rtfcloudID.Rtf = ExceptionHandlerResource.ViewTemplateConnectedToCbsRtf;
                rtfPanelCloudHelpContent_1.Font = new Font(ExceptionHandlerConstants.GENERICFONTFAMILY, ExceptionHandlerConstants.SIZE_NINE, FontStyle.Regular);
                rtfPanelCloudHelpContent_1.Rtf = ExceptionHandlerResource.ViewTemplateConnectToCbsRtf;
                rtfRemoteConnectForProg.Font = new Font(ExceptionHandlerConstants.GENERICFONTFAMILY, ExceptionHandlerConstants.SIZE_NINE, FontStyle.Regular);
                rtfRemoteConnectForProg.Rtf = ExceptionHandlerResource.ViewTemplateCloudbasedProgRemoteConnectRtf;

                rtfPanelCloudHelpContent_2.Visible = false;
                rtfPanelCloudHelpContent_5.Visible = false;
                rtfmobiledevice.Visible = false;
                rtfDisabled.Visible = false;
                rtfPanelCloudHelpContent_4.Visible = false;
                rtfPanelCloudHelpContent_3.Visible = false;
                // Both branches set ReadOnly the same way. Only the other branch also copies
                // PanelProductID from the template into the box.
                txtPanelProductID.ReadOnly = !m_bAllowDataEdit;

            }
            else
            {
                // When not onboarded, every help box is given its font and RTF again. This also
                // restores text in boxes that an onboarded refresh may have hidden, but their
                // Visible flags are not set back to true here.
                btnRegister.Visible = true;
                linklblmanageinstallerservice_cloud.Visible = false;
                txtPanelProductID.ReadOnly = !m_bAllowDataEdit;
                txtPanelProductID.Text = m_oTemplateData.PanelProductID;
                rtfcloudID.Font = new Font(ExceptionHandlerConstants.GENERICFONTFAMILY, ExceptionHandlerConstants.SIZE_NINE, FontStyle.Regular);
                rtfcloudID.Rtf = ExceptionHandlerResource.ViewTemplateCloudIDRtf;
                rtfPanelCloudHelpContent_1.Font = new Font(ExceptionHandlerConstants.GENERICFONTFAMILY, ExceptionHandlerConstants.SIZE_NINE, FontStyle.Regular);
                rtfPanelCloudHelpContent_1.Rtf = ExceptionHandlerResource.ViewTemplateRegRtf;
                rtfRemoteConnectForProg.Font = new Font(ExceptionHandlerConstants.GENERICFONTFAMILY, ExceptionHandlerConstants.SIZE_NINE, FontStyle.Regular);
                rtfRemoteConnectForProg.Rtf = ExceptionHandlerResource.ViewTemplateCloudbasedProgRemoteConnectMobileAppRtf;
                rtfPanelCloudHelpContent_2.Font = new Font(ExceptionHandlerConstants.GENERICFONTFAMILY, ExceptionHandlerConstants.SIZE_NINE, FontStyle.Regular);
                rtfPanelCloudHelpContent_2.Rtf = ExceptionHandlerResource.ViewTemplateEventFilesRtf;
                rtfPanelCloudHelpContent_5.Font = new Font(ExceptionHandlerConstants.GENERICFONTFAMILY, ExceptionHandlerConstants.SIZE_NINE, FontStyle.Regular);
                rtfPanelCloudHelpContent_5.Rtf = ExceptionHandlerResource.ViewTemplateCloudbasedHubEventsRtf;
                rtfmobiledevice.Font = new Font(ExceptionHandlerConstants.GENERICFONTFAMILY, ExceptionHandlerConstants.SIZE_NINE, FontStyle.Regular);
                rtfmobiledevice.Rtf = ExceptionHandlerResource.ViewTemplateMobileappRegRemoteDevRtf;
                rtfDisabled.Font = new Font(ExceptionHandlerConstants.GENERICFONTFAMILY, ExceptionHandlerConstants.SIZE_NINE, FontStyle.Regular);
                rtfDisabled.Rtf = ExceptionHandlerResource.ViewTemplateRegRemoteDisableRtf;
                rtfPanelCloudHelpContent_4.Font = new Font(ExceptionHandlerConstants.GENERICFONTFAMILY, ExceptionHandlerConstants.SIZE_NINE, FontStyle.Regular);
                rtfPanelCloudHelpContent_4.Rtf = ExceptionHandlerResource.ViewTemplateReinstateRegRemoteRtf;
                rtfPanelCloudHelpContent_3.Font = new Font(ExceptionHandlerConstants.GENERICFONTFAMILY, ExceptionHandlerConstants.SIZE_NINE, FontStyle.Regular);
                rtfPanelCloudHelpContent_3.Rtf = ExceptionHandlerResource.ViewTemplateProgRemoteConnectRtf;
            }

            // A mapping row keyed by the template GUID takes priority over the PanelProductID
            // loaded above, because it overwrites the text box when the table is returned.
            DataTable oPanelCBSDetails = CDatabaseManager.GetInstance().GetDataTable(TableType.AccountPanelMapping, ConditionType.Key, m_oTemplateData.GUID);

            if (oPanelCBSDetails != null)
            {
                txtPanelProductID.Text = oPanelCBSDetails.Rows[0][ExceptionHandlerConstants.PANELPRODUCTID].ToString();
            }

            // First every cloud button follows edit mode. Then, while editing, the block below
            // narrows them to the case where a product ID has been entered.
            btnRegister.Enabled = m_bAllowDataEdit;
            btnRefresh.Enabled = m_bAllowDataEdit;
            linklblmanageinstallerservice_cloud.Enabled = m_bAllowDataEdit;
            if (m_bAllowDataEdit)
            {
                // Trim means an ID made only of spaces counts as empty. For example, "  " leaves
                // Register, Refresh and the link disabled.
                btnRegister.Enabled = txtPanelProductID.Text.Trim() != string.Empty;
                btnRefresh.Enabled = txtPanelProductID.Text.Trim() != string.Empty;
                btnMobileRegister.Enabled = txtPanelProductID.Text.Trim() != string.Empty;
                linklblmanageinstallerservice_cloud.Enabled = txtPanelProductID.Text.Trim() != string.Empty;
            }

            // An empty product ID marks the cloud ID as new. Nothing in this method sets the flag
            // back to false.
            if (txtPanelProductID.Text.Trim() == String.Empty)
            {
                IsnewclouID = true;
            }

            // This replaces the value set at the mobile-register line above. From here on, the
            // final state of btnMobileRegister depends only on edit mode and the branches that
            // follow.
            btnMobileRegister.Enabled = m_bAllowDataEdit;

            // Without OSK mapping, mobile registration is offered only after the Register button
            // has been switched to its deregister caption. While that holds, the button follows
            // edit mode.
            if (!isOSKMapped)
            {
                if (btnRegister.Text != ExceptionHandlerConstants.DEREGISTERTEXT)
                {
                    btnMobileRegister.Enabled = false;

                }
                else
                {
                    btnMobileRegister.Enabled = m_bAllowDataEdit;
                }

            }
            else
            {
                // With OSK mapping, the button stays disabled while the status wait indicator is
                // showing, and also once a service reply has come back saying the panel is not
                // registered. Otherwise it follows edit mode.
                if (pbCBSStatusWait.Visible)
                {
                    btnMobileRegister.Enabled = false;
                }
                else if (bServiceResponseReceived && !registered)
                {
                    btnMobileRegister.Enabled = false;
                }
                else
                {
                    btnMobileRegister.Enabled = m_bAllowDataEdit;
                }
            }
        }


        /// <summary>
        /// Updates the access controls on the screen.
        /// </summary>
        protected override void UpdateScreenAccess()
        {
            // Edit is offered only while the screen is read-only and the caller permits editing,
            // so it cannot be pressed again in the middle of an edit.
            btnEdit.Enabled = !m_bAllowDataEdit && EditAllowed;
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
            // The ROM revision labels appear only in read-only mode.
            lblRomRevision.Visible = !m_bAllowDataEdit;
            lblRomRevisionData.Visible = !m_bAllowDataEdit;
            Array oPanelSettings = null;
            // RequestInfo fills oPanelSettings by reference. A return value of 0 is the only case
            // in which the array is read below.
            long nRetVal = CPanelDataView.RequestInfo(m_oTemplateData.PanelType, ref oPanelSettings);
            // Each expression tests nRetVal first. Short-circuiting then stops the array from
            // being read after a failed request. So a nonzero return gives bIPDisabled and
            // bUnattendedDisabled true, cellular and cloud support true, and UOM support false.
            bIPDisabled = ((nRetVal != 0) || (!((bool)oPanelSettings.GetValue(1))));
            bUnattendedDisabled = ((nRetVal != 0) || (!((bool)oPanelSettings.GetValue(8))));
            m_bCellularSupported = ((nRetVal != 0) || (((bool)oPanelSettings.GetValue(15))));
            m_bUOMSupported = ((nRetVal == 0) && ((bool)oPanelSettings.GetValue(10)));
            // The count is reset to 0 before each refresh. It is read as a short from index 16
            // only on success, so a failed request leaves 0, and the cellular loops below then
            // create no entries.
            m_CellularCount = 0;
            if (nRetVal == 0)
            {
                m_CellularCount = ((short)oPanelSettings.GetValue(16));
            }
            m_bCloudBasedSupported = ((nRetVal != 0) || (((bool)oPanelSettings.GetValue(17))));

            // Both the group and its labels follow IP support. The inputs below are read-only if
            // the screen is not editing or if IP is unsupported.
            grpNetwork.Enabled = !bIPDisabled;
            lblIpAddress.Enabled = !bIPDisabled;
            lblPanelPort.Enabled = !bIPDisabled;
            lblTimeOut.Enabled = !bIPDisabled;
            lblEncryption.Enabled = !bIPDisabled;
            lblKey.Enabled = !bIPDisabled;

            txtIpAddress.ReadOnly = ((!m_bAllowDataEdit) || bIPDisabled);
            txtPanelPort.ReadOnly = ((!m_bAllowDataEdit) || bIPDisabled);
            txtTimeOut.ReadOnly = ((!m_bAllowDataEdit) || bIPDisabled);
            // The combo boxes use Enabled where the text boxes use ReadOnly, so the logic is the
            // inverse: enabled only while editing with IP supported. The panel-type check further
            // down can still hide and disable them.
            cmbEncryption.Enabled = ((m_bAllowDataEdit) && (!bIPDisabled));
            cmbKey.Enabled = ((m_bAllowDataEdit) && (!bIPDisabled));
            // Panel type 83 never shows the unattended group. Every other type shows it, and
            // bUnattendedDisabled then decides whether it is enabled.
            if ((m_oTemplateData != null) && m_oTemplateData.PanelType == 83)
            {
                grpUnattendedMode.Visible = false;
            }
            else
            {
                grpUnattendedMode.Visible = true;
            }


            grpUnattendedMode.Enabled = !bUnattendedDisabled;
            lblbTimeWindow.Enabled = !bUnattendedDisabled;
            lblActions.Enabled = !bUnattendedDisabled;
            lblPanelSyncOption.Enabled = !bUnattendedDisabled;
            lblHistoryRetrievalOption.Enabled = !bUnattendedDisabled;
            lblPanelTimeAdjustment.Enabled = !bUnattendedDisabled;



            // If network and unattended support is not there, remove the tab page
            if (bIPDisabled && bUnattendedDisabled)
            {
                tbPanelData.TabPages.Remove(tpNetwork);
            }
            else
            {
                if (tbPanelData.TabPages.Count == 1)
                {
                    tbPanelData.TabPages.Add(tpNetwork);
                }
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

            this.cbodaylightsaving.Enabled = m_bAllowDataEdit;

            this.txtRegionName.Enabled = m_bAllowDataEdit;


            cboFirstLanguage.Enabled = m_bAllowDataEdit;
            cboSecondLanguage.Enabled = m_bAllowDataEdit;

            // btnEdit is disabled both while editing and when editing is not allowed. In either
            // case the time zone and UTC offset controls get a white background.
            if (btnEdit.Enabled == false)
            {
                nmrHoursUTC.BackColor = Color.White;
                nmrMinUTC.BackColor = Color.White;
                cboTimeZone.BackColor = Color.White;

            }

            // UpdateUnattendedInfo runs before Dirty is cleared. Any change it or the setup above
            // makes to the template therefore does not leave the template flagged as modified.
            UpdateUnattendedInfo();
            m_oTemplateData.Dirty = false;
            // With UOM shown, panel types 63, 64 and 65 at the first panel version lose UOM
            // support before ShowUOMTab reads m_bUOMSupported. With UOM hidden, the modem page is
            // removed instead.
            if (CUOMSettings.bShowUOM)
            {
                if (cboPanelVersion.SelectedIndex == 0)// If index has changed, have an option to disable the UOM tab
                {
                    if ((m_oTemplateData.PanelType == 63)
                      || (m_oTemplateData.PanelType == 64) || (m_oTemplateData.PanelType == 65))
                    {
                        m_bUOMSupported = false;
                    }
                }
                ShowUOMTab();

            }
            else
            {
                if (tbPanelData.Controls.Contains(tpModem))
                {
                    tbPanelData.TabPages.Remove(tpModem);
                }
            }

            // Cellular support makes sure the cellular tab is present and marks the template. The
            // connector selector stays hidden unless the panel has more than one modem.
            if (m_bCellularSupported)
            {
                if (!tbPanelData.Controls.Contains(tpCellular))
                {
                    tbPanelData.TabPages.Add(tpCellular);
                }

                m_oTemplateData.IsCellularSupport = true;
                lblCellularType.Visible = false;
                cmbCellularConnector.Visible = false;
                // The unattended mode list is trimmed to the modem count. Two modems drop the
                // plain primary entry. One modem drops the primary and secondary restart entries.
                if (m_CellularCount == 2)
                {
                    cmbUnattendedMode.Items.Remove(ExceptionHandlerConstants.PRIMARY);
                }
                else
                {
                    cmbUnattendedMode.Items.Remove(ExceptionHandlerResource.ViewTemplateCellularPrimaryRestart);
                    cmbUnattendedMode.Items.Remove(ExceptionHandlerResource.ViewTemplateCellularSecondaryRestart);
                }
                // UnattendedStatus 1, 3 and 4 map to list positions 1, 2 and 3, and those
                // positions assume the trimmed list. Any other status leaves the selection as it
                // was.
                if (m_oTemplateData.UnattendedStatus == 1)
                {
                    cmbUnattendedMode.SelectedIndex = 1;
                }
                else if (m_oTemplateData.UnattendedStatus == 3)
                {
                    cmbUnattendedMode.SelectedIndex = 2;
                }
                else if (m_oTemplateData.UnattendedStatus == 4)
                {
                    cmbUnattendedMode.SelectedIndex = 3;
                }
                // A new template always gets exactly m_CellularCount blank entries. For an
                // existing template, entries are created only when none exist, numbered from 1.
                // For example, a count of 2 gives PanelCellularID 1 and 2.
                if (tabType == TabList.New)
                {
                    m_oTemplateData.CellularData.Clear();
                    for (int i = 0; i < m_CellularCount; i++)
                    {
                        m_oTemplateData.CellularData.Add(new CCellularData());
                    }
                }
                else
                {
                    if (m_oTemplateData.CellularData.Count == 0)
                    {
                        IsPrimaryCellavaialble = false;
                        IsSecondaryCellavaialble = false;
                        for (int i = 0; i < m_CellularCount; i++)
                        {
                            m_oTemplateData.CellularData.Add(new CCellularData());
                            m_oTemplateData.CellularData[i].PanelCellularID = i + 1;
                        }
                    }
                    else
                    {
                        // An existing template that has one stored modem on a two-modem panel gets
                        // a second entry with PanelCellularID 2. The flags record that only the
                        // primary modem had data.
                        if ((m_oTemplateData.CellularData.Count == 1) && (m_CellularCount == 2))
                        {
                            IsPrimaryCellavaialble = true;
                            IsSecondaryCellavaialble = false;
                            m_oTemplateData.CellularData.Add(new CCellularData());
                            m_oTemplateData.CellularData[1].PanelCellularID = 2;
                        }
                    }
                }

                CellularConnectorValue = -1;// make sure the combo box value changes for initial with 0
                // The connector list is rebuilt and set to Primary before UpdatePanelCellularInfo
                // runs, because that method uses the selected index to pick the CellularData
                // entry, which here is entry 0.
                cmbCellularConnector.Items.Clear();
                cmbCellularConnector.Items.Add(m_oResourceManger.GetResourceString(ExceptionHandlerResource.ViewCellularConnectorPrimaryDisplay, ExceptionHandlerConstants.PRIMARY));
                cmbCellularConnector.Items.Add(m_oResourceManger.GetResourceString(ExceptionHandlerResource.ViewCellularConnectorSecondaryDisplay, ExceptionHandlerConstants.SECONDARY));
                cmbCellularConnector.SelectedIndex = 0;
                m_oTemplateData.CellularCount = m_CellularCount;
                // The dual-modem note and the connector selector appear only when the count is
                // above 1. Otherwise the help box is hidden.
                if (m_CellularCount > 1)
                {
                    lblCellularType.Visible = true;
                    cmbCellularConnector.Visible = true;
                    rtfCellularHelpContent1.Font = new Font(ExceptionHandlerConstants.GENERICFONTFAMILY, ExceptionHandlerConstants.SIZE_NINE, FontStyle.Regular);
                    rtfCellularHelpContent1.Rtf = ExceptionHandlerResource.DuelModemNote;
                }
                else
                {
                    this.rtfCellularHelpContent1.Visible = false;
                }
                UpdatePanelCellularInfo();
            }
            else
            {
                if (tbPanelData.Controls.Contains(tpCellular))
                {
                    tbPanelData.TabPages.Remove(tpCellular);
                }
            }

            // Cloud support shows the product ID controls and fills the cloud tab before the tab
            // is added. Without support, the template is marked unsupported and the tab is
            // removed.
            if (m_bCloudBasedSupported)
            {
                this.grpCloud.Visible = true;
                this.lblPanelProductID.Visible = true;
                this.txtPanelProductID.Visible = true;
                m_oTemplateData.IsCloudBasedSupport = true;
                UpdatePanelCloudInfo();
                if (!this.tbPanelData.Controls.Contains(this.tpCloud))// Add only if not already there
                {
                    this.tbPanelData.TabPages.Add(this.tpCloud);

                }
                if (SelectedType == ExceptionHandlerConstants.CLOUDBASEDKEY)
                {
                    if (this.tbPanelData.TabPages.Contains(this.tpCloud))
                    {
                        this.tbPanelData.SelectedTab = this.tpCloud;// to focus cloud based tab
                    }
                }
            }
            else
            {
                m_oTemplateData.IsCloudBasedSupport = false;
                this.grpCloud.Visible = false;
                this.lblPanelProductID.Visible = false;
                this.txtPanelProductID.Visible = false;
                if (this.tbPanelData.Controls.Contains(this.tpCloud))// Remove only if there
                {
                    this.tbPanelData.TabPages.Remove(this.tpCloud);
                }
            }

            // For these panel types, encryption and key controls are hidden and disabled
            // regardless of the settings above. Types 69, 70, 72 and 73 fall under this only when
            // the second panel version is selected.
            if (m_oTemplateData.PanelType == 77 || m_oTemplateData.PanelType == 78 ||
                m_oTemplateData.PanelType == 75 || m_oTemplateData.PanelType == 76 ||
                m_oTemplateData.PanelType == 74 || m_oTemplateData.PanelType == 80 ||
                m_oTemplateData.PanelType == 81 || m_oTemplateData.PanelType == 82 ||
                m_oTemplateData.PanelType == 83 ||
                m_oTemplateData.PanelType == 79 ||
                (cboPanelVersion.SelectedIndex == 1 &&
                 (m_oTemplateData.PanelType == 69 || m_oTemplateData.PanelType == 70 ||
                  m_oTemplateData.PanelType == 72 || m_oTemplateData.PanelType == 73)))
            {
                cmbEncryption.Enabled = false;
                cmbKey.Enabled = false;
                cmbEncryption.Visible = false;
                cmbKey.Visible = false;
                lblKey.Visible = false;
                lblEncryption.Visible = false;
            }


            // For a panel that already has an assigned GUID, the version cannot be changed. Types
            // 74, 75 and 76 that have a ROM revision get a rebuilt list holding that revision plus
            // the version 6 entry, with the revision selected.
            if (m_oTemplateData.GUID != CommonDefines.UNASSIGNEDPANELGUID)
            {
                if (m_oTemplateData.PanelType == 75 || m_oTemplateData.PanelType == 76 ||
                    m_oTemplateData.PanelType == 74)
                {
                    if (!string.IsNullOrEmpty(m_oTemplateData.RomRevision))
                    {
                        this.cboPanelVersion.Items.Clear();
                        this.cboPanelVersion.Items.Add(m_oTemplateData.RomRevision);
                        this.cboPanelVersion.Items.Add(m_oResourceManger.GetResourceString(ExceptionHandlerResource.ViewCommonPanelVersionVersion6, ExceptionHandlerConstants.VERSION6));
                        this.cboPanelVersion.SelectedIndex = 0;
                    }
                }

                this.cboPanelVersion.Enabled = false;
            }
            else
            {
                // Only the unassigned panel lets the version be picked, and only while editing.
                this.cboPanelVersion.Enabled = m_bAllowDataEdit;
            }
        }

        /// <summary>
        /// This function updates all the cellular related controls
        /// </summary>

        private void UpdatePanelCellularInfo()
        {
            RPSManager rpsManager = RPSManager.GetInstance();

            // Onboarding decides between the manage-services link and the Query button, with the
            // matching help text for each.
            if (rpsManager.ServicePortalOnboarded)
            {
                this.linklblmanageinstallerservice_cell.Visible = true;
                this.btnCellularQuery.Visible = false;
                this.rtfmanageonlineservices.Font = new Font(ExceptionHandlerConstants.GENERICFONTFAMILY, ExceptionHandlerConstants.SIZE_NINE, FontStyle.Regular);
                this.rtfmanageonlineservices.Rtf = ExceptionHandlerResource.cellularmanageonlineservicesRtf;
            }
            else
            {
                this.linklblmanageinstallerservice_cell.Visible = false;
                this.btnCellularQuery.Visible = true;
                this.rtfmanageonlineservices.Font = new Font(ExceptionHandlerConstants.GENERICFONTFAMILY, ExceptionHandlerConstants.SIZE_NINE, FontStyle.Regular);
                this.rtfmanageonlineservices.Rtf = ExceptionHandlerResource.cellularqueryRtf;
            }
            txtMEID.ReadOnly = !m_bAllowDataEdit;
            txtCellularPort.ReadOnly = !m_bAllowDataEdit;
            txtCellularDescription.ReadOnly = !m_bAllowDataEdit;
            chkUseVPN.Enabled = m_bAllowDataEdit;
            btnCellularQuery.Enabled = m_bAllowDataEdit;
            btnGetPlans.Enabled = m_bAllowDataEdit;
            this.linklblmanageinstallerservice_cell.Enabled = m_bAllowDataEdit;
            // Set Plan always starts disabled here, whatever the edit mode.
            btnSetPlan.Enabled = false;
            btnPlanHelp.Enabled = m_bAllowDataEdit;
            dgvDataPlan.Enabled = m_bAllowDataEdit;
            cmbCellularConnector.Enabled = m_bAllowDataEdit;
            txtCellularIPAddress.ReadOnly = !m_bAllowDataEdit;
            txtCellNumber.ReadOnly = !m_bAllowDataEdit;
            // While editing, Query, Get Plans and the manage link need a non-blank MEID.
            // Whitespace alone counts as blank.
            if (m_bAllowDataEdit)
            {
                btnCellularQuery.Enabled = txtMEID.Text.Trim() != string.Empty;
                btnGetPlans.Enabled = txtMEID.Text.Trim() != string.Empty;
                this.linklblmanageinstallerservice_cell.Enabled = txtMEID.Text.Trim() != string.Empty;
            }
            if (m_oTemplateData.CellularData != null && m_oTemplateData.CellularData.Count > 0)
            {

                // When the device connection service is in use and the selected modem has a
                // connection ID, the IP address and phone number become read-only and the VPN
                // option is hidden, even in edit mode. Otherwise the VPN checkbox is shown again.
                if (rpsManager.UseDeviceConnectionService &&
                       !String.IsNullOrEmpty(Convert.ToString(m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].ConnectionID)))
                {
                    txtCellularIPAddress.ReadOnly = true;
                    txtCellNumber.ReadOnly = true;
                    chkUseVPN.Visible = false;
                    bConnectionIDAvailable = true;
                }
                else
                {
                    bConnectionIDAvailable = false;
                    chkUseVPN.Visible = true;

                }
                txtMEID.Text = m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].MEID;
                txtCellNumber.Text = m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].CellularPhoneNumber;
                txtCellularIPAddress.Text = m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].CellularIPAddress;
                txtCellularPort.Text = Convert.ToString(m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].CellularPort);
                txtCellularDescription.Text = Convert.ToString(m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].CellularDescription);
                chkUseVPN.Checked = m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].UseVPN;
                // The VPN combo follows the checkbox only in unattended modes 2 and 3, and only
                // while editing. In any other case its Enabled state is left as it was.
                if (cmbUnattendedMode.SelectedIndex == 2 || cmbUnattendedMode.SelectedIndex == 3)
                {
                    if (m_bAllowDataEdit)
                    {
                        cmbVPN.Enabled = chkUseVPN.Checked;
                    }
                }
                // The grid is detached before CreateDataPlanTableView and the row reset, then
                // bound again to the single rebuilt row at the end.
                dgvDataPlan.DataSource = null;
                CreateDataPlanTableView();
                oDataTableDataPlan.Rows.Clear();
                DataRow dr = oDataTableDataPlan.NewRow();
                // The display name falls back from SimpleName to DataPlanName to the plan ID. For
                // example, if both names are empty, the ID's text is shown.
                dr[ExceptionHandlerConstants.PLANDISPLAYNAME] = m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].SimpleName;
                if (dr[ExceptionHandlerConstants.PLANDISPLAYNAME].ToString() == string.Empty)
                {
                    dr[ExceptionHandlerConstants.PLANDISPLAYNAME] = m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].DataPlanName;
                }
                if (dr[ExceptionHandlerConstants.PLANDISPLAYNAME].ToString() == string.Empty)
                {
                    dr[ExceptionHandlerConstants.PLANDISPLAYNAME] = m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].DataPlanID.ToString();
                }

                dr[ExceptionHandlerConstants.PLANID] = m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].DataPlanID.ToString();
                dr[ExceptionHandlerConstants.SIMPLENAME] = m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].SimpleName.ToString();
                dr[ExceptionHandlerConstants.PLANNAMECAPTION] = m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].DataPlanName.ToString();
                dr[ExceptionHandlerConstants.MAXSENDSIZE] = m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].DataPlanMax.ToString();
                dr[ExceptionHandlerConstants.MAXSMS] = m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].SMSMax.ToString();
                dr[ExceptionHandlerConstants.PLANNAMECAPTION] = m_oTemplateData.Name.ToString();
                m_oDataplanLookup = DataPlanLookup.GetInstance();
                // The default plan keeps the default polling frequency and zero for ack wait and
                // retry count. Any other plan looks up its values by DataPlanMax, not by plan ID,
                // and a failed lookup keeps the same defaults.
                string sPollRate = DataPlanDefaultConstants.DefaultPlanValue_PollingFrequency;
                int nAckWaitTime = 0;
                int nRetryCount = 0;
                if (m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].DataPlanID != DataPlanDefaultConstants.DefaultPlanValue_PlanId)
                {
                    CCellularDataPlan oCellularDataPlanLookupInfo = m_oDataplanLookup.GetDataPlanLookup(m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].DataPlanMax);
                    if (oCellularDataPlanLookupInfo != null)
                    {
                        sPollRate = oCellularDataPlanLookupInfo.PollRate;
                        nAckWaitTime = oCellularDataPlanLookupInfo.AckWaitTime;
                        nRetryCount = oCellularDataPlanLookupInfo.RetryCount;
                    }
                }
                dr[ExceptionHandlerConstants.POLLINGRATE] = sPollRate;
                dr[ExceptionHandlerConstants.ACKWAITTIME] = nAckWaitTime;
                dr[ExceptionHandlerConstants.RETRYCOUNT] = nRetryCount;
                // Exactly one row, describing the selected modem, ends up in the table that the
                // grid shows.
                oDataTableDataPlan.Rows.Add(dr);
                dgvDataPlan.DataSource = oDataTableDataPlan;
            }
        }

        #endregion
    }
}
