/*
 * Handles the buttons and validation of the template panel dialog. It prepares the panel name box
 * and switches the dialog into edit mode. On OK it validates the form, copies control values into
 * m_oTemplateData and sets the dialog result. UpdateUnattendedInfo loads the unattended schedule
 * controls from m_oTemplateData, and WriteUnattendedInfo turns those controls back into a sync bit
 * mask, a time window GUID and a work list date and status. ValidateData throws
 * RAMVGeneralException at the first failing rule and reports it, so btnOk_Click returns before
 * copying any control value into m_oTemplateData. Cloud account details may then be encrypted and
 * sent to CBS, unless a file-based developer switch reads ON, and only when CBSLegacyway is set.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

using RAMV.UTIL;
using RAMV.Encryption;
using RAMV.DataBaseManager;
using RAMV.ExceptionHandler;
using RAMV.GlobalSettings;
using RAMV.DatFileIntegration;
using RAMV.DataStorage;
using System.Text.RegularExpressions;
namespace RAMV
{
    public partial class CTemplateDataView : CBaseDataViewDialog
    {
        #region Methods

        /// <summary>
        /// Creates the panel name box and adds it to the panel info tab before its properties are
        /// set. Its disallowed characters are KEY_CHAREACTERS, the same set ValidateData rejects
        /// for panels that were not imported, so typing and validation follow one rule for those
        /// panels. Imported panels are checked against KEY_PANEL_CHAREACTERS instead.
        /// </summary>
        private void InitializeRAMVTextBox()
        {
            this.txtPanelName = new RAMVControls.RAMVTextBox();
            this.tpPanelInfo.Controls.Add(this.txtPanelName);
            // 
            // txtPanelName
            // 
            this.txtPanelName.AcceptsReturn = true;
            this.txtPanelName.Font = new Font(CommonString.FONT_TAHOMA, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.txtPanelName.Location = new Point(144, 9);
            this.txtPanelName.MaxLength = 32;
            this.txtPanelName.Name = CommonString.m_sPanelName;
            this.txtPanelName.NotAllowedCharecters = CommonString.KEY_CHAREACTERS;
            this.txtPanelName.Size = new Size(211, 20);
            this.txtPanelName.TabIndex = 1;
            this.txtPanelName.Text = CommonString.KEY_STRING_ZERO;
        }

        /// <summary>
        /// A plain cancel only clears the Dirty flag. The exception is a new cloud ID that already
        /// has a product ID and a registered mapping: then a discard warning is shown and its
        /// result decides discardNewCloudAccount. A Cancel result sets that flag and clears Dirty,
        /// while any other result clears the flag and leaves Dirty as it was.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {

            // All three conditions must hold. A blank or whitespace-only product ID, or a mapping
            // that is not registered, falls through to the plain Dirty reset below.
            if (this.IsnewclouID && txtPanelProductID.Text.Trim() != string.Empty && m_oTemplateData.AccountPanelMappingData.IsRegistered)
            {

                RAMVMain.DiscardAccountWarning obDiscardAccount = new RAMVMain.DiscardAccountWarning();

                // Cancel on the warning dialog is the choice that marks the new account to be
                // discarded and the template as clean.
                if (obDiscardAccount.DisplayDialog() == System.Windows.Forms.DialogResult.Cancel)
                {
                    discardNewCloudAccount = true;
                    m_oTemplateData.Dirty = false;
                    return;
                }
                else
                {
                    discardNewCloudAccount = false;
                    return;
                }
            }
            else
            {
                // Without the cloud conditions, cancelling just marks the template as not dirty.
                this.m_oTemplateData.Dirty = false;
            }

        }

        /// <summary>
        /// Puts the dialog into edit mode. It points context help on the panel version box at its
        /// topic, sets AllowDataEdit, retitles the window as the edit label plus the template title
        /// joined by KEY_SPACE, and focuses the name box. btnOk_Click uses btnEdit.Enabled to tell
        /// edit mode from view mode, so validation and saving run only while btnEdit is disabled.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            m_oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
            m_oHelp.SetHelpNavigator(this.cboPanelVersion, HelpNavigator.Topic);
            m_oHelp.SetHelpKeyword(this.cboPanelVersion, m_oResourceManger.GetResourceString(CResourceID.IDS_KEYWORD_WORKLIST_TEMPALTE_VIEW_PANEL_VER, CResourceID.IDS_DEFAULT_WORKLIST_TEMPALTE_VIEW_PANEL_VER));

            AllowDataEdit = true;
            this.Text = m_oResourceManger.GetResourceString(CResourceID.IDS_EDIT_PANEL_LABEL, CResourceID.IDS_DEFAULT_EDIT_PANEL_LABEL) + CommonString.KEY_SPACE + m_oResourceManger.GetResourceString(CResourceID.IDS_TEMPALTE_TITLE_BAR, CResourceID.IDS_DEFAULT_TEMPALTE_TITLE_BAR);
            // These four labels follow the m_bAllowDataEdit field, which is read here after the
            // AllowDataEdit property has been set above.
            this.lblRomRevision.Visible = this.m_bAllowDataEdit;
            this.lblRomRevisionData.Visible = this.m_bAllowDataEdit;
            this.lblPanelType.Visible = this.m_bAllowDataEdit;
            this.lblPanelTypeData.Visible = this.m_bAllowDataEdit;

            this.txtPanelName.Select();

            if (this.grpAdditionalInfo.Enabled)
            {
                this.nmrHoursUTC.BackColor = Color.White;
                this.nmrMinUTC.BackColor = Color.White;
                this.cboTimeZone.BackColor = Color.White;
            }
            // The panel version stays locked in edit mode. btnOk_Click still reads its
            // SelectedIndex to offset the panel type, and ValidateData requires a selection for
            // many types, so the value loaded into it must already be the right one.
            cboPanelVersion.Enabled = false;
        }

        /// <summary>
        /// Encrypts the panel name, the PCIH password and the mapped panel ID with the application
        /// ID and key and a code taken from the current minute (0 to 59). It then sends them with
        /// the cloud site key to the CBS update API. Being async void, it cannot be awaited:
        /// btnOk_Click carries on before the request completes. The rethrown exception is raised on
        /// the synchronization context, not returned to the caller.
        /// </summary>
        public async void UpdatePanelDetailstoCBS()
        {
            string Message = string.Empty;
            try
            {
                int result = -1;
                // Read once so all three encryptions and the API call share one minute value.
                // Reading DateTime.Now again could cross a minute boundary: for example,
                // 10:59:59.9 followed by 11:00:00 would give 59 for one value and 0 for another.
                var code = DateTime.Now.Minute;
                string appID = CGlobalSettings.m_oAppKey;
                string appKey = CGlobalSettings.m_oSecurityKey;
                string siteKey = GlobalSettings.CGlobalSettings.m_CloudCommSiteKey;

                var encryptedUsername = Encryption.CEncryptionManager.EncryptString(m_oTemplateData.Name, code, appID, appKey);
                var encryptedpassword = Encryption.CEncryptionManager.EncryptString(m_oTemplateData.PCIHPassword, code, appID, appKey);
                var encryptedproductid = Encryption.CEncryptionManager.EncryptString(m_oTemplateData.AccountPanelMappingData.PanelID, code, appID, appKey);
                await CBS.UpdateAccountAPI.GetInstance().AddorUpdateAccountDetails(appID, code, encryptedproductid, siteKey, 2, encryptedUsername, encryptedpassword);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Runs in a fixed order. First come the cloud product ID checks. Then, only when btnEdit
        /// is disabled: ValidateData, copying controls into m_oTemplateData, panel type and time
        /// zone handling, unattended and UOM settings, and cellular warnings. Last come the cloud
        /// status, the optional CBS push and DialogResult = OK, which closes a modal dialog. Any
        /// early return skips setting DialogResult here. With btnEdit enabled nothing is
        /// revalidated or copied, but the final steps still run.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The two cloud checks run only with cloud support and a non-empty product ID. They
            // run before any other validation, so they also apply in view mode.
            // ValidateDuplicateClouID is told whether the dialog was opened from Save As Template.
            if (m_bCloudBasedSupported && !string.IsNullOrEmpty(txtPanelProductID.Text) && !ValidateClouID())
            {
                return;
            }

            if (m_bCloudBasedSupported && !string.IsNullOrEmpty(txtPanelProductID.Text) && !ValidateDuplicateClouID(this.m_bOpenFromDisplaySaveAsTemplate))
            {
                return;
            }

            if (!this.btnEdit.Enabled)
            {
                // ValidateData shows its own message and returns false on the first failing rule.
                // Nothing has been copied into m_oTemplateData at that point, although the name
                // text box may already have been rewritten by ValidateData.
                if (!this.ValidateData())
                {
                    return;
                }

                if (this.m_oTemplateData != null)
                {
                    this.m_oTemplateData.LastModified = System.DateTime.Now;
                    // Address is rebuilt from four fields joined by KEY_SPACE, and empty fields
                    // still get their separator. For example, street "A" and zip "1" with a blank
                    // city and state give "A", three separators, then "1".
                    m_oTemplateData.Address = txtStreet.Text + CommonString.KEY_SPACE + txtCity.Text + CommonString.KEY_SPACE + txtState.Text + CommonString.KEY_SPACE + txtZipCode.Text;

                    m_oTemplateData.Category = CommonString.KEY_SPACE;
                    m_oTemplateData.Contact = txtContact.Text;
                    m_oTemplateData.DataPhone = txtPanelPhone.Text;
                    m_oTemplateData.Description = txtDescription.Text;
                    // Only the name is trimmed; the other text fields are stored as typed.
                    m_oTemplateData.Name = this.txtPanelName.Text.Trim();
                    m_oTemplateData.IPAddress = txtIpAddress.Text;
                    m_oTemplateData.PanelPort = txtPanelPort.Text;
                    m_oTemplateData.VoicePhone = txtVoicePhone.Text;
                    m_oTemplateData.TimeOut = txtTimeOut.Text;
                    // Encryption type and key are stored as the combo boxes' selected indexes. The
                    // item order of cmbEncryption and cmbKey therefore forms the stored value, and
                    // -1 is stored when nothing is selected. UpdateUnattendedInfo feeds
                    // EncryptionType straight back as an index.
                    this.m_oTemplateData.EncryptionType = (this.cmbEncryption.SelectedIndex);
                    this.m_oTemplateData.EncryptionKey = (this.cmbKey.SelectedIndex);
                    this.m_oTemplateData.ZoneOffset = (Int16)this.udPanelTimeAdjustment.Value;
                    this.m_oTemplateData.PanelNotes = this.txtAccountNotes.Text;

                    // Country is set to the key of the first _tzRegions entry whose value text
                    // equals the trimmed region name. With no match, or an empty region box,
                    // Country keeps its previous value.
                    if (!string.IsNullOrEmpty(txtRegionName.Text))
                    {
                        foreach (var item in CGlobalSettings._tzRegions)
                        {
                            if (item.Value.ToString() == txtRegionName.Text.Trim())
                            {
                                m_oTemplateData.Country = item.Key;
                                break;
                            }
                        }
                    }

                    // Cellular fields are written only to the connector selected in
                    // cmbCellularConnector, so other connectors keep their stored values. A port
                    // that does not parse as an int is stored as 0. ValidateData normally fills an
                    // empty port with KEY_PANEL_BG_PORT while the cellular address box is enabled.
                    if (this.m_bCellularSupported)
                    {
                        this.m_oTemplateData.CellularData[this.cmbCellularConnector.SelectedIndex].MEID = txtMEID.Text;
                        this.m_oTemplateData.CellularData[this.cmbCellularConnector.SelectedIndex].CellularPhoneNumber = txtCellNumber.Text;
                        this.m_oTemplateData.CellularData[this.cmbCellularConnector.SelectedIndex].CellularIPAddress = txtCellularIPAddress.Text;
                        int lCellularPort = 0;
                        int.TryParse(txtCellularPort.Text, out lCellularPort);
                        this.m_oTemplateData.CellularData[this.cmbCellularConnector.SelectedIndex].CellularPort = lCellularPort;
                        this.m_oTemplateData.CellularData[this.cmbCellularConnector.SelectedIndex].CellularDescription = txtCellularDescription.Text;
                        this.m_oTemplateData.CellularData[this.cmbCellularConnector.SelectedIndex].UseVPN = chkUseVPN.Checked;
                    }

                    // The product ID is copied as typed, without trimming, whereas the cloud
                    // checks above tested it only with IsNullOrEmpty.
                    if (m_bCloudBasedSupported && m_oTemplateData.AccountPanelMappingData != null)
                    {
                        m_oTemplateData.AccountPanelMappingData.PanelID = txtPanelProductID.Text;
                    }

                    // (1340966) Incorrect Panel Version is saved by manually changing the Panel Type on the edited panel.
                    if (m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_CP01 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_FPD7024 ||
                        m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_CP077 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_FPD5024 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_IntegratorAP077)
                    {
                        // For these five panel types, the cboPanelVersion entry at index 1 is
                        // recorded by adding 3 to the panel type ID, so a type value T becomes T +
                        // 3; index 0 leaves it as is. This runs before the time zone and UOM
                        // checks below, which therefore test the adjusted type.
                        if (cboPanelVersion.SelectedIndex == 1)
                        {
                            short lSupervised = (short)3;
                            m_oTemplateData.PanelType = Convert.ToInt16(m_oTemplateData.PanelType + lSupervised);
                        }
                    }

                    try
                    {
                        // B-series and BGV panel types require a time zone. The try block routes
                        // this one exception to CErrorLog and returns, so none of the fields
                        // handled below are written.
                        if (m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B8512G || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B8512 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B9512G
                            || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B4512 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B4512I || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B5512
                            || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_BGV138_0001 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_BGV155_0001 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_BGV216_0001
                            || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_BGV134_0001 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B3512)
                        {
                            if (this.cboTimeZone.SelectedIndex == -1 || this.cboTimeZone.Text == string.Empty)
                            {
                                // Before the missing time zone is reported, B3512 is changed to
                                // IntegratorAP077 and BGV134_0001 to FPD5024 on m_oTemplateData.
                                // The early return leaves that changed type in place.
                                if (m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B3512)
                                {
                                    m_oTemplateData.PanelType = PANEL_ID.PANEL_ID_IntegratorAP077;
                                }
                                if (m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_BGV134_0001)
                                {
                                    m_oTemplateData.PanelType = PANEL_ID.PANEL_ID_FPD5024;
                                }
                                throw new RAMVGeneralException(CResourceID.IDS_DEFAULT_INVALID_UTC_TIMEZONE_SELECTED);
                            }
                        }

                    }
                    catch (RAMVGeneralException RAMVException)
                    {
                        CErrorLog.GetInstance().ShowMessage(RAMVException);
                        return;
                    }

                    // Unattended schedule settings are written only while their group is enabled.
                    // WriteUnattendedInfo builds the mask and the work list date from the schedule
                    // controls.
                    if (grpUnattendedMode.Enabled)
                    {
                        this.WriteUnattendedInfo();
                    }

                    if (this.grpAdditionalInfo.Enabled)
                    {
                        if (m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_ITS48 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_Conettix6824)
                        {
                            // Country code is stored one higher than the combo index, so the first
                            // entry is stored as 1 and no selection is stored as 0. ValidateData
                            // rejects that last case for these two types.
                            m_oTemplateData.CountryCode = this.cmbCountryCode.SelectedIndex + 1;
                            m_oTemplateData.WSNSystem = this.cmbWSNSystem.SelectedIndex;
                            m_oTemplateData.AutoSyncEnable = this.chkAutoSync.Checked;
                            m_oTemplateData.Ack1 = (int)this.txtAck1.Value;
                            m_oTemplateData.Ack2 = (int)this.txtAck2.Value;
                            m_oTemplateData.CharTimeOut = (int)this.txtCharTimeOut.Value;

                            String sSelectedTimezone = this.cboTimeZone.Text;
                            String sUTCTimezoneExpression = CommonString.KEY_ADDITIONAL_TIMEZONE;
                            // The time zone text is reduced by removing the
                            // KEY_ADDITIONAL_TIMEZONE match and every KEY_ZONE_DAYLIGHT
                            // occurrence. Only the overall match value is used. The pattern must
                            // match the selected text: with no match, Match.Value is empty, and
                            // String.Replace throws ArgumentException for an empty search string.
                            Match oUTCTimezoneExpression = Regex.Match(sSelectedTimezone, sUTCTimezoneExpression, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);

                            string sUTCTimeZone = sSelectedTimezone.Replace(
                                              oUTCTimezoneExpression.Value,
                                              CommonString.KEY_STRING_EMPTY).ToString().Replace(CommonString.KEY_ZONE_DAYLIGHT, CommonString.KEY_STRING_EMPTY);

                            // UTC_TIME_0000 maps straight to zero hours and minutes without any
                            // parsing.
                            if (sUTCTimeZone == CommonString.UTC_TIME_0000)
                            {
                                m_oTemplateData.HoursUTC = 0;
                                m_oTemplateData.MinsUTC = 0;
                            }
                            else
                            {
                                // Hours are read from the three characters at indexes 1 to 3, and
                                // minutes from the two at indexes 5 and 6. The remainder must
                                // therefore be at least 7 characters long with numbers at those
                                // positions, or Substring or Convert throws. For these two panel
                                // types a parsed hour value h is stored as -h.
                                String sHours = sUTCTimeZone.Substring(1, 3);
                                String sMins = sUTCTimeZone.Substring(5, 2);

                                m_oTemplateData.HoursUTC = -(Convert.ToDouble(sHours));
                                m_oTemplateData.MinsUTC = Convert.ToInt32(sMins);
                            }
                        }
                        else if (m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B3512 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_BGV134_0001 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_BGV138_0001 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_BGV155_0001 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_BGV216_0001 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B4512 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B4512I || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B5512 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B9512G || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B8512G || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B8512)
                        {
                            //[R - 5206]

                            if (cbodaylightsaving.SelectedIndex == 0)
                            {
                                this.m_oTemplateData.IsDaylightSaving = false;
                            }
                            else
                            {
                                this.m_oTemplateData.IsDaylightSaving = true;
                            }
                            // IsDaylightSaving is false only for the first entry and true for
                            // every other index. iDayLightSavingTime takes the integer of the
                            // selected KeyValuePair, so the combo must hold KeyValuePair<string,
                            // int> items and have a selection, or the cast throws.
                            this.m_oTemplateData.iDayLightSavingTime = ((KeyValuePair<string, int>)this.cbodaylightsaving.SelectedItem).Value;

                            String sSelectedTimezone = this.cboTimeZone.Text;
                            // Same parsing as the branch above, but with the
                            // KEY_ADDITIONAL_TIMEZONE_ITS pattern. Here the hours are stored with
                            // the sign they parse with, not negated.
                            String sUTCTimezoneExpression = CommonString.KEY_ADDITIONAL_TIMEZONE_ITS;
                            Match oUTCTimezoneExpression = Regex.Match(sSelectedTimezone, sUTCTimezoneExpression, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);

                            string sUTCTimeZone = sSelectedTimezone.Replace(oUTCTimezoneExpression.Value, CommonString.KEY_STRING_EMPTY).ToString().Replace(CommonString.KEY_ZONE_DAYLIGHT, CommonString.KEY_STRING_EMPTY);

                            if (sUTCTimeZone == CommonString.UTC_TIME_0000)
                            {
                                m_oTemplateData.HoursUTC = 0;
                                m_oTemplateData.MinsUTC = 0;
                            }
                            else
                            {
                                String sHours = sUTCTimeZone.Substring(1, 3);
                                String sMins = sUTCTimeZone.Substring(5, 2);

                                m_oTemplateData.HoursUTC = Convert.ToDouble(sHours);
                                m_oTemplateData.MinsUTC = Convert.ToInt32(sMins);
                            }

                            // Languages are stored as combo indexes for every type in this branch
                            // except B3512 and BGV134_0001, whose language values are left as they
                            // were.
                            if (m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B8512G || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B8512 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_BGV138_0001 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_BGV155_0001 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_BGV216_0001 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B4512 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B4512I || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B5512 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B9512G)
                            {
                                m_oTemplateData.FirstLanguage = this.cboFirstLanguage.SelectedIndex;
                                m_oTemplateData.SecondLanguage = this.cboSecondLanguage.SelectedIndex;
                            }
                        }

                    }


                }
                // This step sits outside the null check above. It applies to the listed panel
                // types only when UOM display is switched on through CUOMSettings.
                if (CUOMSettings.bShowUOM)
                {
                    if (m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_BG5000 ||
                            m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_ITS48 ||
                         m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_CP077 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_FPD7024 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_CP01
                            || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B9512v3_6 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B8512v3_6 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B9512Gv3_6 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_IntegratorAP077 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_FPD5024 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B6512 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B3512 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_BGV134_0001 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_BGV138_0001 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_BGV155_0001 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_BGV216_0001 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B8512G || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B8512 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B4512 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B4512I || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B5512 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B9512G)
                    {
                        int lActionMask = 0;
                        int lZoneOffset = 0;

                        // The database write gets the offset narrowed to short, while
                        // lUOMZoneOffset is cast straight to int; for whole values in the short
                        // range both agree, for example 90 gives 90. The database is updated only
                        // when the record already has a GUID, but m_oTemplateData gets the mask
                        // and offset in every case.
                        lActionMask = this.BuildActionMask();
                        lZoneOffset = (short)this.udPanelTime.Value;

                        if (m_oTemplateData.GUID != CommonString.KEY_STRING_EMPTY)
                        {
                            this.WriteUOMInfoInDatabase(lActionMask, lZoneOffset);
                        }

                        this.m_oTemplateData.lUOMActionMask = lActionMask;
                        this.m_oTemplateData.lUOMZoneOffset = (int)this.udPanelTime.Value;
                    }


                }

                // These warnings do not stop the save, and each path shows at most one message.
                // With neither module available, the text depends on m_CellularCount: 2 gives the
                // both-modules message, 1 the single-module message, and other counts none. With
                // only the primary available, the second-module message is shown; with only the
                // secondary available, nothing is shown.
                if (m_bCellularSupported == true)
                {
                    if (!IsPrimaryCellavaialble)
                    {
                        if (!IsSecondaryCellavaialble)
                        {
                            if (m_CellularCount == 2)
                            {
                                RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(CResourceID.IDS_DEFAULT_CHECK_CELL_BOTH_CELL_MODULE, CResourceID.IDS_CHECK_CELL_BOTH_CELL_MODULE), m_oResourceManger.GetResourceString(CResourceID.IDS_DEFAULT_WARNING, CResourceID.IDS_WARNING), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else if (m_CellularCount == 1)
                            {
                                RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(CResourceID.IDS_DEFAULT_CHECK_CELL_CELLMODULE, CResourceID.IDS_CHECK_CELL_CELLMODULE), m_oResourceManger.GetResourceString(CResourceID.IDS_DEFAULT_WARNING, CResourceID.IDS_WARNING), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }

                        }
                    }
                    else
                    {
                        if (!IsSecondaryCellavaialble)
                        {
                            RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(CResourceID.IDS_DEFAULT_CHECK_CELL_SECOND_CELLMODULE, CResourceID.IDS_CHECK_CELL_SECOND_CELLMODULE), m_oResourceManger.GetResourceString(CResourceID.IDS_DEFAULT_WARNING, CResourceID.IDS_WARNING), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }

            }

            // Runs on every path that reaches this point, view mode included. Any exception from
            // setting the status is ignored.
            try
            {
                m_oTemplateData.UnattendedOverCloudStatus = "ENABLE";
            }
            catch { }
            // The CBS push is skipped when the developer support file has an ON line, and
            // otherwise happens only with CBSLegacyway set. It is started but not awaited, so
            // DialogResult is set before the request finishes.
            if (!CheckRPSDeveloperSupport())
            {
                if (CBSLegacyway)
                {
                    UpdatePanelDetailstoCBS();
                }
            }
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }


        /// <summary>
        /// Returns true only when the file named by GetRPSRegistryFile exists and some line equals
        /// "ON" exactly. List.Contains compares strings ordinally and case-sensitively, so "on" or
        /// " ON" do not count. A missing file, an empty file or any read error gives false.
        /// </summary>
        private bool CheckRPSDeveloperSupport()
        {
            bool retvalue = false;
            try
            {
                if (File.Exists(CGlobalSettings.GetRPSRegistryFile()))
                {

                    List<string> lines = new List<string>();


                    using (var inputStream = new FileStream(CGlobalSettings.GetRPSRegistryFile(), FileMode.Open, FileAccess.Read))
                    using (var reader = new StreamReader(inputStream))
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            lines.Add(line);
                        }
                    }
                    if (lines != null && lines.Count > 0 && lines.Contains("ON"))
                    {
                        retvalue = true;
                    }
                }
                return retvalue;
            }
            catch (Exception)
            {
                return retvalue;
            }

        }

        /// <summary>
        /// Loads the connection and unattended schedule controls from m_oTemplateData, the reverse
        /// of WriteUnattendedInfo. The time window combo and m_oWindowList are rebuilt together so
        /// that a combo index is also an index into m_oWindowList. WriteUnattendedInfo depends on
        /// that pairing.
        /// </summary>
        private void UpdateUnattendedInfo()
        {
            // bEditItem is true in view mode. bEditMode is always set to false below, so only
            // AllowDataEdit decides which schedule controls are enabled.
            bool bEditItem = !this.AllowDataEdit;
            String SelectedTWID = CommonString.KEY_STRING_EMPTY;
            bool bEditMode;

            int lSelectedTW = 0;
            long lUnattendedMode;
            int lPanelSyncOption = 0;
            int lHistoryRetrievalOption = 0;
            int lHistoryRetrievalSubOption = 0;
            int lSetPtrToLast = 0;


            SelectedTWID = m_oTemplateData.TimeWindowAssignment;
            lUnattendedMode = m_oTemplateData.PanelSyncOption;
            // The unattended mode combo is refilled with three fixed items, set to the first, and
            // disabled in every case, so it only displays a value.
            this.cmbUnattendedMode.Items.Clear();
            this.cmbUnattendedMode.Items.Add(CommonString.KEY_STRING_MANUAL);
            this.cmbUnattendedMode.Items.Add(CommonString.KEY_ENABLED);
            this.cmbUnattendedMode.Items.Add(CommonString.KEY_STRING_DISABLED);
            this.cmbUnattendedMode.SelectedIndex = 0;
            cmbVPN.Items.Clear();
            // The VPN combo gets a single tuple item, with Item1 as its value and Item2 as its
            // shown text. It is selected, so the combo shows that one fixed choice after loading.
            Tuple<string, string> vpnItem = new Tuple<string, string>(CommonString.KEY_DISABLED, CommonString.KEY_STRING_MANUAL);
            cmbVPN.Items.Add(vpnItem);
            cmbVPN.ValueMember = CommonString.Item1;
            cmbVPN.DisplayMember = CommonString.Item2;
            cmbVPN.SelectedIndex = 0;
            if (this.grpUnattendedMode.Enabled)
            {
                // Index 0 of both lists is the panel time entry, paired with an empty GUID. Each
                // time window row then adds its name to the combo and its GUID to m_oWindowList.
                // lSelectedTW ends at the index of the last row whose GUID equals the stored
                // assignment, or stays 0 if none matches; an assignment equal to the third row's
                // GUID gives 3.
                DataTable oDataTable = CDatabaseManager.GetInstance().GetDataTable(TableType.TimeWindow);

                this.m_oWindowList.Clear();
                this.cmbTimeWindow.Items.Clear();
                this.cmbTimeWindow.Items.Add(m_oResourceManger.GetResourceString(CResourceID.IDS_PANEL_TIME, CResourceID.IDS_DEFAULT_PANEL_TIME));
                this.m_oWindowList.Add(CommonString.KEY_STRING_EMPTY);
                foreach (DataRow oRow in oDataTable.Rows)
                {
                    this.cmbTimeWindow.Items.Add(oRow[CommonString.KEY_NAME]);
                    this.m_oWindowList.Add(oRow[CommonString.KEY_TW_GUID].ToString());

                    if (SelectedTWID == oRow[CommonString.KEY_TW_GUID].ToString())
                    {
                        lSelectedTW = m_oWindowList.Count - 1;
                    }
                }

                // Only the first matching flag is used, checked in the order once, every day,
                // every week or every hour. A mask with none of them shows option 0.
                if ((lUnattendedMode & CommonString.KEY_ITSE_UNATTENDED_SYNC_ONCE) == CommonString.KEY_ITSE_UNATTENDED_SYNC_ONCE)
                {
                    lPanelSyncOption = 1;
                }
                else if (((lUnattendedMode & CommonString.KEY_ITSE_UNATTENDED_SYNC_EVERYDAY) == CommonString.KEY_ITSE_UNATTENDED_SYNC_EVERYDAY))
                {
                    lPanelSyncOption = 2;
                }
                else if (((lUnattendedMode & CommonString.KEY_ITSE_UNATTENDED_SYNC_EVERYWEEK) == CommonString.KEY_ITSE_UNATTENDED_SYNC_EVERYWEEK) || (lUnattendedMode & CommonString.KEY_ITSE_UNATTENDED_SYNC_EVERYHOUR) == CommonString.KEY_ITSE_UNATTENDED_SYNC_EVERYHOUR)
                {
                    lPanelSyncOption = 3;
                }
                else
                {
                    lPanelSyncOption = 0;
                }

                // The history flag sets both the history option and the sub-option that checks
                // SetPointer, so a mask containing it gives option 1 with SetPointer checked.
                if ((lUnattendedMode & CommonString.KEY_HISTORY_RETRIEVER_ENABLED) == CommonString.KEY_HISTORY_RETRIEVER_ENABLED)
                {
                    lHistoryRetrievalOption = 1;
                    lHistoryRetrievalSubOption = 1;
                }
                else
                {
                    lHistoryRetrievalOption = 0;
                    lHistoryRetrievalSubOption = 0;
                }

                // chkDateTime mirrors the KEY_RETRIEVE_PTR_TO_LAST flag of the stored mask.
                if ((lUnattendedMode & CommonString.KEY_RETRIEVE_PTR_TO_LAST) == CommonString.KEY_RETRIEVE_PTR_TO_LAST)
                {
                    lSetPtrToLast = 1;
                }
                else
                {
                    lSetPtrToLast = 0;
                }

                bEditMode = false;

                if (lHistoryRetrievalSubOption == 1)
                {
                    this.SetPointer.Checked = true;
                }
                else
                {
                    this.SetPointer.Checked = false;
                }

                if (lSetPtrToLast == 1)
                {
                    this.chkDateTime.Checked = true;
                }
                else
                {
                    this.chkDateTime.Checked = false;
                }

                this.udPanelTimeAdjustment.Value = (decimal)this.m_oTemplateData.ZoneOffset;
                this.cmbTimeWindow.SelectedIndex = lSelectedTW;
                this.cmbPanelSyncOption.SelectedIndex = lPanelSyncOption;
                this.cmbHistoryRetrievalOption.SelectedIndex = lHistoryRetrievalOption;
                this.cmbUnattendedMode.Enabled = false;
                this.SetPointer.Enabled = (!bEditItem & !bEditMode);
                this.chkDateTime.Enabled = (!bEditItem & !bEditMode);


                // ITS48 panels hide the time adjustment box and its label, but its value is still
                // loaded.
                if (m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_ITS48)
                {
                    udPanelTimeAdjustment.Visible = false;
                    lblPanelTimeAdjustment.Visible = false;
                }

                this.udPanelTimeAdjustment.Enabled = ((!bEditItem) & (!bEditMode));
                this.cmbTimeWindow.Enabled = ((!bEditItem) & (!bEditMode));
                this.cmbPanelSyncOption.Enabled = ((!bEditItem) & (!bEditMode));
                this.cmbHistoryRetrievalOption.Enabled = ((!bEditItem) & (!bEditMode));
                // In edit mode, a history option of 0 leaves SetPointer unchecked and disabled.
                // This is the same state cmbHistoryRetrievalOption_SelectedIndexChanged sets for
                // that index.
                if (((!bEditItem) & (!bEditMode)) == true)
                {
                    if (this.cmbHistoryRetrievalOption.SelectedIndex == 0)
                    {
                        this.SetPointer.Checked = false;
                        this.SetPointer.Enabled = false;
                    }

                }
            }
            // These connection fields are loaded even when the unattended group is disabled.
            // ZoneOffset is assigned again so the adjustment box shows it in both cases.
            this.cmbUnattendedMode.Enabled = false;
            this.txtIpAddress.Text = this.m_oTemplateData.IPAddress;
            this.txtPanelPort.Text = this.m_oTemplateData.PanelPort;
            this.txtTimeOut.Text = this.m_oTemplateData.TimeOut;
            this.cmbEncryption.SelectedIndex = this.m_oTemplateData.EncryptionType;
            this.udPanelTimeAdjustment.Value = (decimal)this.m_oTemplateData.ZoneOffset;
        }

        /// <summary>
        /// Builds the PanelSyncOption mask from the schedule controls. It also sets the work list
        /// fields of m_oTemplateData: time window GUID, process date, status and normal priority.
        /// It reads m_oWindowList by the time window combo's index, so UpdateUnattendedInfo must
        /// have filled both lists first and the combo must have a selection.
        /// </summary>
        public void WriteUnattendedInfo()
        {
            DateTime oProcessDate;
            String sTimeWindowAssignment;
            int lUnattendedMode = 0;
            int lUnattendedStatus;


            oProcessDate = System.DateTime.Now;
            sTimeWindowAssignment = CommonString.KEY_STRING_EMPTY;


            // The options will be mutually exclusive
            lUnattendedMode = 0;

            // Sync options 1 to 3 each add exactly one flag, and index 0 adds none. Option 3 means
            // every week for ITS48 and Conettix6824 and every hour for other types.
            // UpdateUnattendedInfo maps both of those flags back to option 3.
            if (this.cmbPanelSyncOption.SelectedIndex == 1)
            {
                lUnattendedMode = lUnattendedMode + CommonString.KEY_ITSE_UNATTENDED_SYNC_ONCE;
            }
            else if (this.cmbPanelSyncOption.SelectedIndex == 2)
            {
                lUnattendedMode = lUnattendedMode + CommonString.KEY_ITSE_UNATTENDED_SYNC_EVERYDAY;
            }
            else if (this.cmbPanelSyncOption.SelectedIndex == 3)
            {
                if (this.cmbPanelSyncOption.SelectedIndex == 3)
                {
                    if (m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_ITS48 || m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_Conettix6824)
                    {
                        lUnattendedMode = lUnattendedMode + CommonString.KEY_ITSE_UNATTENDED_SYNC_EVERYWEEK;
                    }
                    else
                    {
                        lUnattendedMode = lUnattendedMode + CommonString.KEY_ITSE_UNATTENDED_SYNC_EVERYHOUR;
                    }
                }
            }


            // History option 1 adds two flags, the enabled flag and the incident-only flag.
            // UpdateUnattendedInfo reads back only the enabled flag.
            if (this.cmbHistoryRetrievalOption.SelectedIndex == 1)
            {
                lUnattendedMode = lUnattendedMode + CommonString.KEY_HISTORY_RETRIEVER_ENABLED;
                lUnattendedMode = lUnattendedMode + CommonString.KEY_HISTORY_RETRIEVER_INCIDENT_ONLY;
            }

            // SYNC Panel Clock
            if (this.chkDateTime.Checked)
            {
                // The clock sync box adds 1. Flags are combined by addition and each is added at
                // most once. For example, option 2 with history and the clock box gives EVERYDAY +
                // ENABLED + INCIDENT_ONLY + 1.
                lUnattendedMode++;
            }

            // An empty mask turns an enabled status into success before the status test below, so
            // a panel with nothing selected gets a disabled work list status.
            if (lUnattendedMode == 0 && m_oTemplateData.UnattendedStatus == (int)CommonString.CommunicationStatus.STATUS_ENABLE)
            {
                m_oTemplateData.UnattendedStatus = (int)CommonString.CommunicationStatus.STATUS_SUCCESS;
            }

            // Index 0 yields the empty GUID paired with the panel time entry.
            sTimeWindowAssignment = this.m_oWindowList[this.cmbTimeWindow.SelectedIndex].ToString();

            // Only an enabled status looks up the time window and computes a next process date.
            // Every other status gives cDISABLED with the current time.
            if (this.m_oTemplateData.UnattendedStatus == (int)CommonString.CommunicationStatus.STATUS_ENABLE)
            {
                lUnattendedStatus = cENABLED;

                CTimeWindowData oTimeWindows = null;
                CDatabaseManager oDBManger = CDatabaseManager.GetInstance();
                try
                {
                    // A missing window record throws NoRecordException. It is caught and treated
                    // as having no window.
                    oTimeWindows = (CTimeWindowData)oDBManger.GetRecord(DataType.TimeWindow, sTimeWindowAssignment.ToString());
                }
                catch (NoRecordException)
                {
                    oTimeWindows = null;
                }


                if (oTimeWindows != null)
                {
                    DateTime lStartTime = DateTime.Now;
                    DateTime lStopTime = DateTime.Now;

                    // The window's start and end times are formatted with TIME_FORMAT and parsed
                    // back to TimeSpan, and CalculateStartStop uses them with today to fill
                    // lStartTime and lStopTime. The next process date is then computed from the
                    // window type and day of week, starting one day before lStartTime, and written
                    // into oProcessDate.
                    CUtility.CalculateStartStop(DateTime.Now, TimeSpan.Parse(oTimeWindows.StartTime.ToString(CommonString.TIME_FORMAT)),
                                                     TimeSpan.Parse(oTimeWindows.EndTime.ToString(CommonString.TIME_FORMAT)), ref lStartTime, ref lStopTime);

                    CUtility.CalculateNextProcessDate((int)oTimeWindows.Type, lStartTime.AddDays(-1), oTimeWindows.DayOfWeek, ref oProcessDate);
                }
                else
                {

                    // Without a window record the work item is disabled and the status becomes
                    // success. A message is shown: one text for the empty panel time assignment,
                    // another for a GUID with no record.
                    lUnattendedStatus = cDISABLED;
                    oProcessDate = System.DateTime.Now;
                    this.m_oTemplateData.UnattendedStatus = (int)CommonString.CommunicationStatus.STATUS_SUCCESS;
                    if (sTimeWindowAssignment == CommonString.KEY_STRING_EMPTY)
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CResourceID.IDS_ONTIME_UNATTENDENI_MODE_MSG, CResourceID.IDS_DEFAULT_ONTIME_UNATTENDENI_MODE_MSG), m_oResourceManger.GetResourceString(CResourceID.IDS_SCHEDULE_INFO, CResourceID.IDS_DEFAULT_SCHEDULE_INFO), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        CMessageBox.Show(m_oResourceManger.GetResourceString(CResourceID.IDS_NONE_UNATTENDENT_MODE_MSG, CResourceID.IDS_DEFAULT_NONE_UNATTENDENT_MODE_MSG), m_oResourceManger.GetResourceString(CResourceID.IDS_SCHEDULE_INFO, CResourceID.IDS_DEFAULT_SCHEDULE_INFO), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

            }
            else
            {
                lUnattendedStatus = cDISABLED;
                oProcessDate = System.DateTime.Now;
            }
            // Tested before TimeWindowAssignment is overwritten below. A template with no previous
            // assignment gets a new WorkListGUID, and others keep theirs.
            if (this.m_oTemplateData.TimeWindowAssignment == CommonString.KEY_STRING_EMPTY)
            {
                this.m_oTemplateData.WorkListGUID = CUtility.GetGUID();
            }


            // Any restore work list row keyed by the work list GUID is deleted before the new
            // schedule values are stored on m_oTemplateData.
            ArrayList oKeyFields = new ArrayList();

            oKeyFields.Add(this.m_oTemplateData.WorkListGUID);
            CDatabaseManager.GetInstance().DeleteRecord(DataType.RestoreWorkList, oKeyFields);
            this.m_oTemplateData.WorkListPriority = cNORMAL;
            this.m_oTemplateData.WorkListProcessDate = oProcessDate;
            this.m_oTemplateData.WorkListStatus = lUnattendedStatus;
            this.m_oTemplateData.TimeWindowAssignment = sTimeWindowAssignment;
            this.m_oTemplateData.PanelSyncOption = lUnattendedMode;

        }

        private void chkUnattendedMode_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps SetPointer consistent with the history option. Index 0 clears and disables it,
        /// index 1 enables it without changing its checked state, and other indexes, including -1,
        /// change nothing.
        /// </summary>
        private void cmbHistoryRetrievalOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (this.cmbHistoryRetrievalOption.SelectedIndex)
            {
                case 0:
                    this.SetPointer.Checked = false;
                    this.SetPointer.Enabled = false;
                    break;
                case 1:
                    this.SetPointer.Enabled = true;
                    break;

            }

        }

        #region VALLIDATION
        /// <summary>
        /// Checks the form in a fixed order and stops at the first failure by throwing
        /// RAMVGeneralException. The catch below shows it through CErrorLog and the method returns
        /// false; true means every rule passed. It can also change controls: the name is rewritten
        /// by ConvertSpecialChars, and empty port and timeout boxes are filled with defaults that
        /// btnOk_Click then stores.
        /// </summary>
        private bool ValidateData()
        {
            bool bSuccess = false;
            int iPanelPortMinRange = 0;

            try
            {
                // The name is converted before any check, and the converted text stays in the box
                // even if a later rule fails.
                this.txtPanelName.Text = CUtility.ConvertSpecialChars(this.txtPanelName.Text);

                if (this.txtPanelName.Text.Trim() == CommonString.KEY_STRING_EMPTY)
                {
                    throw new RAMVGeneralException(m_oResourceManger.GetResourceString(CResourceID.IDS_EXCEPTION_NAME_NO_RECORDS, CResourceID.IDS_DEFAULT_EXCEPTION_NAME_NO_RECORDS));
                }

                // These three groups of panel types all require a panel version selection, and
                // they all raise the same name message when it is missing.
                if (this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B9512Gv3_6 || this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B8512v3_6 || this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B9512v3_6 || this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_CP01 || this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_FPD7024 || this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_CP077)
                {
                    if (cboPanelVersion.SelectedIndex == -1)
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString(CResourceID.IDS_EXCEPTION_NAME_NO_RECORDS, CResourceID.IDS_DEFAULT_EXCEPTION_NAME_NO_RECORDS));
                    }
                }
                if (this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B3512 || this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_IntegratorAP077 || this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_FPD5024 || this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_BGV134_0001)
                {
                    if (cboPanelVersion.SelectedIndex == -1)
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString(CResourceID.IDS_EXCEPTION_NAME_NO_RECORDS, CResourceID.IDS_DEFAULT_EXCEPTION_NAME_NO_RECORDS));
                    }
                }
                if (this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_BGV138_0001 || this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_BGV155_0001 || this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_BGV216_0001 || this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B4512 || this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B4512I || this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B5512)
                {
                    if (cboPanelVersion.SelectedIndex == -1)
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString(CResourceID.IDS_EXCEPTION_NAME_NO_RECORDS, CResourceID.IDS_DEFAULT_EXCEPTION_NAME_NO_RECORDS));
                    }
                }

                if (this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_ITS48 || this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_Conettix6824)
                {
                    if (this.cmbCountryCode.SelectedIndex == -1)
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString(CResourceID.IDS_EXCEPTION_NAME_NO_RECORDS, CResourceID.IDS_DEFAULT_EXCEPTION_NAME_NO_RECORDS));
                    }
                }

                // Imported panels are checked against KEY_PANEL_CHAREACTERS and all others against
                // KEY_CHAREACTERS. The rejected set is appended to the message.
                if (this.m_oTemplateData.PanelSource == (int)CommonString.TListID.LIST_ID_IMPORT)
                {
                    if (this.txtPanelName.Text.Trim().IndexOfAny(CommonString.KEY_PANEL_CHAREACTERS.ToCharArray()) != -1)
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString(CResourceID.IDS_EXCEPTION_NAME_INVALID_CHARACTERS, CResourceID.IDS_DEFAULT_EXCEPTION_NAME_INVALID_CHARACTERS) + CommonString.KEY_PANEL_CHAREACTERS);
                    }
                }
                else if (this.txtPanelName.Text.Trim().IndexOfAny(CommonString.KEY_CHAREACTERS.ToCharArray()) != -1)
                {
                    throw new RAMVGeneralException(m_oResourceManger.GetResourceString(CResourceID.IDS_EXCEPTION_NAME_INVALID_CHARACTERS, CResourceID.IDS_DEFAULT_EXCEPTION_NAME_INVALID_CHARACTERS) + CommonString.KEY_CHAREACTERS);
                }
                
                // Panel types whose ID lies outside the numeric range B3512 to B9512Gv3_7 get
                // ETHERNET_ADDRESS_MIN as the lowest allowed port, and types inside it keep 0. The
                // same minimum applies to the cellular port below, and it also picks which range
                // message is shown.
                if (!(this.m_oTemplateData.PanelType >= PANEL_ID.PANEL_ID_B3512 && this.m_oTemplateData.PanelType <= PANEL_ID.PANEL_ID_B9512Gv3_7))
                {
                    iPanelPortMinRange = (int)CommonString.CommunicationPort.ETHERNET_ADDRESS_MIN;
                }
                TableType lTableType = TableType.TemplateAccount;

                // ITS panels check the name against all accounts instead of only template
                // accounts.
                if (this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_ITS)
                {
                    lTableType = TableType.AllAccounts;
                }

                // The duplicate lookup runs only when the trimmed name differs from the stored
                // one, ignoring case. Keeping the name, or changing only its case, never reaches
                // it. A false result from CheckDuplicateRecord is treated as a duplicate.
                if (this.txtPanelName.Text.Trim().ToUpper() != this.m_oTemplateData.Name.Trim().ToUpper() && CDatabaseManager.GetInstance().CheckDuplicateRecord(lTableType, this.txtPanelName.Text.Trim()) == false)
                {
                    throw new RAMVGeneralException(m_oResourceManger.GetResourceString(CResourceID.IDS_EXCEPTION_NAME_DUPLICATE, CResourceID.IDS_DEFAULT_EXCEPTION_NAME_DUPLICATE));
                }
                // Address, port and timeout are checked only while the IP address box is enabled.
                if (this.txtIpAddress.Enabled == true)
                {
                    if (RAMV.GlobalSettings.CUtility.IsValidHost(this.txtIpAddress.Text) == false)
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString(CResourceID.IDS_EXCEPTION_PANEL_INVALID_IP_ADDRESSORNAME, CResourceID.IDS_DEFAULT_EXCEPTION_PANEL_INVALID_IP_ADDRESSORNAME));
                    }
                    // An empty port is not an error: KEY_PANEL_BG_PORT is written into the box. A
                    // non-empty port must lie between iPanelPortMinRange and ETHERNET_ADDRESS_MAX,
                    // as judged by IsNumberWithinRange.
                    if (this.txtPanelPort.Text == CommonString.KEY_STRING_EMPTY)
                    {
                        this.txtPanelPort.Text = CommonString.KEY_PANEL_BG_PORT;
                    }
                    else if (RAMV.GlobalSettings.CUtility.IsNumberWithinRange(this.txtPanelPort.Text, iPanelPortMinRange, (int)CommonString.CommunicationPort.ETHERNET_ADDRESS_MAX) == false)
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString(iPanelPortMinRange == 0 ? CResourceID.IDS_EXCESSRANGE_PANEL_PORT1_25000 : CResourceID.IDS_EXCESSRANGE_PANEL_PORT1233_25000, CResourceID.IDS_DEFAULT_EXCESSRANGE_PANEL_PORT1_25000));
                    }

                    // An empty timeout becomes KEY_PANEL_BG_TIMEOUT. For the listed types, 2 or 46
                    // would fail the narrow range; every other type accepts 0 to 999.
                    if (this.txtTimeOut.Text == CommonString.KEY_STRING_EMPTY)
                    {
                        this.txtTimeOut.Text = CommonString.KEY_PANEL_BG_TIMEOUT;
                    }
                    else
                    {
                        if (this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B3512 || this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_BGV134_0001 || this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_BGV155_0001 || this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_BGV138_0001 || this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_BGV216_0001 || this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B4512I || this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B4512 || this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B5512 || this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B9512G || this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B8512G || this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B8512 || this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B9512Gv3_7 || this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_IntegratorAP077 || this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_FPD5024 || this.m_oTemplateData.PanelType == PANEL_ID.PANEL_ID_B6512)
                        {
                            // expected range is 3 - 45
                            if (CUtility.IsNumberWithinRange(this.txtTimeOut.Text, 3, 45) == false)
                            {
                                throw new RAMVGeneralException(m_oResourceManger.GetResourceString(CResourceID.IDS_EXCESSRANGE_PANEL_TIMEOUT_45, CResourceID.IDS_DEFAULT_EXCESSRANGE_PANEL_TIMEOUT_45));
                            }
                        }
                        else if (CUtility.IsNumberWithinRange(this.txtTimeOut.Text, 0, 999) == false)
                            throw new RAMVGeneralException(m_oResourceManger.GetResourceString(CResourceID.IDS_EXCESSRANGE_PANEL_TIMEOUT, CResourceID.IDS_DEFAULT_EXCESSRANGE_PANEL_TIMEOUT_45));
                    }
                }

                // Cellular address and port follow the Ethernet rules, including the default port
                // and the same minimum. They are checked only when the template supports cellular
                // and the cellular address box is enabled.
                if (this.m_oTemplateData.IsCellularSupport == true && this.txtCellularIPAddress.Enabled == true)
                {
                    if (RAMV.GlobalSettings.CUtility.IsValidHost(this.txtCellularIPAddress.Text) == false)
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString(CResourceID.IDS_EXCEPTION_PANEL_INVALID_IP_ADDRESSORNAME, CResourceID.IDS_DEFAULT_EXCEPTION_PANEL_INVALID_IP_ADDRESSORNAME));
                    }
                    if (this.txtCellularPort.Text == CommonString.KEY_STRING_EMPTY)
                    {
                        this.txtCellularPort.Text = CommonString.KEY_PANEL_BG_PORT;
                    }
                    else if (RAMV.GlobalSettings.CUtility.IsNumberWithinRange(this.txtCellularPort.Text, iPanelPortMinRange, (int)CommonString.CommunicationPort.ETHERNET_ADDRESS_MAX) == false)
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString(iPanelPortMinRange == 0 ? CResourceID.IDS_EXCESSRANGE_PANEL_PORT1_25000 : CResourceID.IDS_EXCESSRANGE_PANEL_PORT1233_25000, CResourceID.IDS_DEFAULT_EXCESSRANGE_PANEL_PORT1_25000));
                    }
                }

                bSuccess = true;
            }
            catch (RAMVGeneralException RAMVException)
            {
                CErrorLog.GetInstance().ShowMessage(RAMVException);
            }
            return bSuccess;
        }

        #endregion VALLIDATION

        #endregion Methods
    }
}
