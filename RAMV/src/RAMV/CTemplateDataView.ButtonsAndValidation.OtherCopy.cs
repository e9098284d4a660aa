/*
 * Runs the template dialog's Edit, Cancel and OK buttons and moves data between the form controls
 * and the shared m_oTemplateData object. On OK, the cloud product ID is checked first.
 * ValidateData then decides whether the form fields are copied back, with extra steps by panel
 * type for panel version, time zone, language, unattended sync bits and UOM settings.
 * UpdateUnattendedInfo and WriteUnattendedInfo form a load/save pair that share m_oWindowList: the
 * first decodes PanelSyncOption and the time window into the controls, and the second rebuilds
 * them from the controls. After saving, the panel may also be sent to the cloud duplicate check in
 * UpdatePanelDetailstoCBS, which is not awaited.
 */
using CefSharp;
using CefSharp.WinForms;
using Encryption;
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Results;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using RAMV.ActivityLog;
using RAMV.Archive;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.ExceptionHandler;
using RAMV.GlobalSettings;
using RAMV.RAMVControls;
using RAMV.Resource;
using RAMV.UTIL;
using RAMVMain;
using RAMVMain.RestClient;
using RAMVMain.RestClient.DataStorage;
using RamVTypeLib;
using RPSCloud.Server.Entities.ResponseHandler.Model;
using RPSCloud.Server.Entities.ResponseHandler.Model.Wrapper;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using static RAMV.GlobalSettings.CUtility;
using static RAMVMain.CBaseMainWindow;

namespace RAMV
{
    public partial class CTemplateDataView : CBaseDataViewDialog
    {
        /// <summary>
        /// Builds the panel name box in code and places it on the Panel Info tab; ValidateData and
        /// btnOk_Click read its text and btnEdit_Click gives it focus.
        /// </summary>
        private void InitializeRAMVTextBox()
        {
            this.txtPanelName = new RAMV.RAMVControls.RAMVTextBox();
            this.tpPanelInfo.Controls.Add(this.txtPanelName);
            this.txtPanelName.AcceptsReturn = true;
            this.txtPanelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPanelName.Location = new System.Drawing.Point(144, 9);
            // Caps the name at 32 characters; the NotAllowedCharecters string below is handed to
            // the RAMVTextBox control's own character handling.
            this.txtPanelName.MaxLength = 32;
            this.txtPanelName.Name = "txtPanelName";
            this.txtPanelName.NotAllowedCharecters = "+\\=:;|*,?<>\"";
            this.txtPanelName.Size = new System.Drawing.Size(211, 20);
            this.txtPanelName.TabIndex = 1;
            this.txtPanelName.Text = "";
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // The discard warning appears only when the panel has a new cloud ID, a non-empty
            // product ID and a registered mapping; every other case goes to the else branch and
            // just clears Dirty.
            if (IsnewclouID && txtPanelProductID.Text.Trim() != String.Empty && m_oTemplateData.AccountPanelMappingData.IsRegistered == true)
            {
                DiscardAccountWarning dw = new DiscardAccountWarning();
                // A Cancel answer sets discardNewCloudAccount and clears Dirty; any other answer
                // clears the flag and leaves Dirty as it was.
                if (dw.DisplayDialog() == DialogResult.Cancel)
                {
                    discardNewCloudAccount = true;
                    m_oTemplateData.Dirty = false;
                    return;
                }
                else
                    discardNewCloudAccount = false;
            }
            else
            {
                m_oTemplateData.Dirty = false;
                return;
            }

        }

        /// <summary>
        /// Switches the dialog into edit mode: it points the panel version help at its topic, sets
        /// AllowDataEdit, adds the edit suffix to the title and shows the ROM revision and panel
        /// type rows.
        /// </summary>
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            m_oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
            m_oHelp.SetHelpNavigator(this.cboPanelVersion, HelpNavigator.Topic);

            m_oHelp.SetHelpKeyword(this.cboPanelVersion, m_oResourceManger.GetResourceString("DIALOG_PANEL_VER", "DIALOG_PANEL_VER_TEXT"));
            AllowDataEdit = true;
            this.Text = m_oResourceManger.GetResourceString("DIALOG_TEMPLATE", "DIALOG_TEMPLATE_TEXT") + " - " + m_oResourceManger.GetResourceString("DIALOG_EDIT", "DIALOG_EDIT_TEXT");
            this.lblRomRevision.Visible = this.m_bAllowDataEdit;
            this.lblRomRevisionData.Visible = this.m_bAllowDataEdit;

            this.lblPanelType.Visible = this.m_bAllowDataEdit;
            this.lblPanelTypeData.Visible = this.m_bAllowDataEdit;

            this.txtPanelName.Select();
            // The time zone controls turn white only while the additional info group is enabled;
            // otherwise they keep their existing colors.
            if (grpAdditionalInfo.Enabled == true)
            {
                this.nmrHoursUTC.BackColor = Color.White;
                this.nmrMinUTC.BackColor = Color.White;
                this.cboTimeZone.BackColor = Color.White;
            }
            // The panel version combo stays locked in edit mode, so the PanelType shift that
            // btnOk_Click derives from cboPanelVersion uses the version already chosen.
            cboPanelVersion.Enabled = false;
        }

        /// <summary>
        /// Sends the panel ID and name to the cloud duplicate-registration check. The method is
        /// async void, so btnOk_Click calls it without waiting and sets the dialog result before
        /// the reply arrives.
        /// </summary>
        public async void UpdatePanelDetailstoCBS()
        {
            CCBAuthendication cCBAuthendication = new CCBAuthendication();
            CloudAuditLog cloudAuditLog = new CloudAuditLog();
            // Token and AuthRes come from the WPF Application properties. The token's IsActive
            // flag decides between the network call and the offline logging path.
            var token = (Token)System.Windows.Application.Current.Properties["Token"];

            IdentityModel.OidcClient.LoginResult authRes = (IdentityModel.OidcClient.LoginResult)System.Windows.Application.Current.Properties["AuthRes"];
            if (token.IsActive)
            {

                AccountPanelMappingEntity accountPanelMappingEntity = new AccountPanelMappingEntity();
                // Creates an empty mapping object when none exists so AccountID and PanelGroupID
                // can be read; the new object stays attached to m_oTemplateData.
                if (m_oTemplateData.AccountPanelMappingData == null)
                {
                    m_oTemplateData.AccountPanelMappingData = new CAccountPanelMappingData();
                }
                accountPanelMappingEntity.AccountID = m_oTemplateData.AccountPanelMappingData.AccountID;
                accountPanelMappingEntity.PanelGroupID = m_oTemplateData.AccountPanelMappingData.PanelGroupID;
                accountPanelMappingEntity.PanelID = txtPanelProductID.Text;
                accountPanelMappingEntity.PanelName = txtPanelName.Text;

                // Only a non-null error with a non-zero code counts as a failure. Code 7004 gets
                // its own prompt, and any other code is shown through ErrorHandler.
                ErrorObject errorObject = await CAccountPanelMappingRest.PutDuplicateRegCheckPanelData(accountPanelMappingEntity, token.Token);
                if (errorObject != null && errorObject.Error != null && errorObject.Error.Code != 0)
                {
                    if (errorObject.Error.Code == 7004)
                    {
                        // For 7004 the user decides: Continue falls through, and any other answer
                        // returns at once.
                        if (DialogResult.Continue == ErrorHandler.HandleErrorMessage(7004, null, false))
                        {

                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        ErrorHandler.HandleErrorMessage(errorObject.Error.Code, false);
                    }
                }
            }
            else
            {
                // When the token is not active, the failure goes to the local log and the cloud
                // audit log, and ResponceForTemplatePanel gets the archive folder under the
                // executable path.
                DataBaseManager.CDatabaseManager.GetInstance().InsertLog(EventType.InformationalUser, ResourceManager.RESOURCE_CBS_FAILED, ResourceManager.RESOURCE_CBS_FAILED, ModuleChecker.RPSCLOUDMODULE);
                cCBAuthendication.ResponceForTemplatePanel(true, RAMV.GlobalSettings.CUtility.ExecutablePath + RAMV.GlobalSettings.CGlobalSettings.RAMVArchiveFolder);
                cloudAuditLog.AddCloudAuditLog(RPSCloud.Server.Entities.ResponseHandler.LogLevel.Warning, ResourceManager.RESOURCE_CBS_FAILED, ResourceManager.RESOURCE_CBS_FAILED, CloudAuditLog.ExportFileExtension, (RAMV.ActivityLog.LogCategory)RPSCloud.Server.Entities.ResponseHandler.LogCategory.APPLICATION);
                DataBaseManager.CDatabaseManager.GetInstance().InsertLog(EventType.InformationalUser, ResourceManager.RESOURCE_CBS_FAILED, ResourceManager.RESOURCE_CBS_FAILED, ModuleChecker.RPSCLOUDMODULE);
            }

        }

        /// <summary>
        /// When a check fails, the method returns early and DialogResult stays unset; every path
        /// that reaches the last line sets it to OK.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // With cloud support on and a product ID typed, ValidateClouID runs before anything
            // else; an empty product ID skips it.
            if (m_bCloudBasedSupported)
            {
                if (!string.IsNullOrEmpty(txtPanelProductID.Text))
                {
                    if (!ValidateClouID())
                    {
                        return;
                    }
                }
            }
            // Fields are validated and copied into m_oTemplateData only while btnEdit is disabled;
            // otherwise the method goes straight to the cloud step and ends with OK.
            if (btnEdit.Enabled == false)
            {
                if (ValidateData() == false)
                    return;

                if (m_oTemplateData != null)
                {
                    m_oTemplateData.LastModified = System.DateTime.Now;
                    // Street, city, state and ZIP are stored as one tab-separated string, e.g.
                    // "Main St\tTown\tST\t12345".
                    m_oTemplateData.Address = this.txtStreet.Text + "\t" + this.txtCity.Text + "\t" + this.txtState.Text + "\t" + this.txtZipCode.Text;
                    m_oTemplateData.Category = "Default";
                    m_oTemplateData.Contact = this.txtContact.Text;
                    m_oTemplateData.DataPhone = this.txtPanelPhone.Text;
                    m_oTemplateData.Description = this.txtDescription.Text;
                    m_oTemplateData.Name = this.txtPanelName.Text.Trim();
                    m_oTemplateData.IPAddress = this.txtIpAddress.Text;
                    m_oTemplateData.PanelPort = this.txtPanelPort.Text;
                    m_oTemplateData.VoicePhone = this.txtVoicePhone.Text;
                    m_oTemplateData.TimeOut = txtTimeOut.Text;
                    m_oTemplateData.EncryptionType = cmbEncryption.SelectedIndex;
                    m_oTemplateData.EncryptionKey = cmbKey.SelectedIndex;
                    m_oTemplateData.ZoneOffset = (short)udPanelTimeAdjustment.Value;
                    m_oTemplateData.PanelNotes = (String)this.txtAccountNotes.Text;
                    // Country is set from the first _tzRegions entry whose value equals the
                    // trimmed region name; with no match, or with an empty box, Country keeps its
                    // old value.
                    if (!string.IsNullOrEmpty(txtRegionName.Text))
                    {
                        foreach (KeyValuePair<int, string> entry in CGlobalSettings._tzRegions)
                        {
                            if (entry.Value.ToString() == txtRegionName.Text.Trim())
                            {
                                m_oTemplateData.Country = entry.Key;
                                break;
                            }
                        }
                    }

                    // Cellular fields go into the CellularData entry picked by
                    // cmbCellularConnector, so each connector keeps its own settings; a port that
                    // does not parse is stored as 0.
                    if (this.m_bCellularSupported == true)
                    {
                        m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].MEID = txtMEID.Text;
                        m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].CellularPhoneNumber = txtCellNumber.Text;
                        m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].CellularIPAddress = txtCellularIPAddress.Text;
                        int cellPort = 0;
                        Int32.TryParse(txtCellularPort.Text, out cellPort);
                        m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].CellularPort = cellPort;
                        m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].CellularDescription = txtCellularDescription.Text;
                        m_oTemplateData.CellularData[cmbCellularConnector.SelectedIndex].UseVPN = chkUseVPN.Checked;
                    }

                    // The product ID is copied to the mapping only when a mapping object already
                    // exists.
                    if (m_bCloudBasedSupported == true && m_oTemplateData.AccountPanelMappingData != null)
                    {
                        m_oTemplateData.AccountPanelMappingData.PanelID = txtPanelProductID.Text;
                    }

                    // Panel Version and Any Flag For future
                    if (m_oTemplateData.PanelType == 65
                        || m_oTemplateData.PanelType == 64
                        || m_oTemplateData.PanelType == 63
                        || m_oTemplateData.PanelType == 70
                        || m_oTemplateData.PanelType == 69)
                    {
                        // Version index 1 adds 3 to the panel type: 63→66, 64→67, 65→68, 69→72,
                        // 70→73. Only these five types are shifted.
                        if (cboPanelVersion.SelectedIndex == 1)
                        {
                            short tempPanelType = 3;
                            m_oTemplateData.PanelType = Convert.ToInt16(m_oTemplateData.PanelType + tempPanelType);
                        }
                    }

                    try
                    {

                        // For the listed types a time zone must be selected; otherwise the error
                        // is shown and the OK is abandoned.
                        if (m_oTemplateData.PanelType == 77 ||
                            m_oTemplateData.PanelType == 78 ||
                            m_oTemplateData.PanelType == 82 ||
                            m_oTemplateData.PanelType == 79 ||
                            m_oTemplateData.PanelType == 80 ||
                            m_oTemplateData.PanelType == 81 ||
                            m_oTemplateData.PanelType == 74 ||
                            m_oTemplateData.PanelType == 75 ||
                            m_oTemplateData.PanelType == 76 ||
                            m_oTemplateData.PanelType == 73 ||
                            m_oTemplateData.PanelType == 72
                            )
                        {
                            if (cboTimeZone.SelectedIndex == -1 || cboTimeZone.Text == string.Empty)
                            {
                                // Types 72 and 73 go back to 69 and 70 before the throw. These are
                                // the values the version shift above starts from, so a second OK
                                // with version index 1 reaches 72 and 73 again.
                                if (m_oTemplateData.PanelType == 72)
                                    m_oTemplateData.PanelType = 69;

                                if (m_oTemplateData.PanelType == 73)
                                    m_oTemplateData.PanelType = 70;

                                throw new RAMVGeneralException(CErrorCollection.s_iSELECT_VALID_TIMEZONE);
                            }
                        }
                    }
                    catch (RAMVGeneralException exc)
                    {
                        // After the message is shown the method returns, so nothing after this
                        // point is saved and DialogResult is not set.
                        CErrorLog.GetInstance().ShowMessage(exc);
                        return;
                    }

                    //*** Update the unattended values into the object
                    if (this.grpUnattendedMode.Enabled == true)
                    {
                        // Called only while the unattended group is enabled; it writes the sync
                        // bits and the work list fields.
                        this.WriteUnattendedInfo();
                    }
                    if (grpAdditionalInfo.Enabled == true)
                    {
                        // Type 56 and Solution 3000 panels store the country code as the index
                        // plus 1, so the first item is code 1, along with WSN system, auto sync
                        // and the ack and character time-outs.
                        if (m_oTemplateData.PanelType == 56
                            || m_oTemplateData.PanelType == CGlobalSettings.PanelType.Solution_3000_Panel)
                        {
                            m_oTemplateData.CountryCode = cmbCountryCode.SelectedIndex + 1;
                            m_oTemplateData.WSNSystem = cmbWSNSystem.SelectedIndex;
                            m_oTemplateData.AutoSyncEnable = chkAutoSync.Checked;
                            m_oTemplateData.Ack1 = (int)txtAck1.Value;
                            m_oTemplateData.Ack2 = (int)txtAck2.Value;
                            m_oTemplateData.CharTimeOut = (int)txtCharTimeOut.Value;

                            string unConvertedTimeZone = cboTimeZone.Text;
                            string hourFormat = @"GMT [+-][0-9]{2}:[0-9]{2}";

                            // The regex finds the "GMT ±hh:mm" part of the combo text, which is
                            // removed along with all spaces. Characters 1 to 3 of the rest are
                            // read as hours and characters 5 to 6 as minutes.
                            Match sM = Regex.Match(unConvertedTimeZone, hourFormat, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);

                            String convertedTimeZone = (unConvertedTimeZone.Replace(sM.Value, "") as String).Replace(" ", "");
                            // A remainder of exactly "-00:00" means zero offset. Otherwise a
                            // remainder such as "(+05:30)" gives hours "+05" and minutes "30";
                            // this branch negates the hours, giving HoursUTC -5 and MinsUTC 30.
                            if (convertedTimeZone == "-00:00") //0 Hours and 0 Mins
                            {
                                m_oTemplateData.HoursUTC = 0.0;
                                m_oTemplateData.MinsUTC = 0;
                            }
                            else
                            {
                                string convertedHours = convertedTimeZone.Substring(1, 3);
                                string convertedMins = convertedTimeZone.Substring(5, 2);
                                m_oTemplateData.HoursUTC = -Convert.ToDouble(convertedHours);
                                m_oTemplateData.MinsUTC = Convert.ToInt32(convertedMins);
                            }
                        }
                        else if (m_oTemplateData.PanelType == 72 ||
                            m_oTemplateData.PanelType == 73 ||
                            m_oTemplateData.PanelType == 74 ||
                            m_oTemplateData.PanelType == 75 ||
                            m_oTemplateData.PanelType == 76 ||
                            m_oTemplateData.PanelType == 79 ||
                            m_oTemplateData.PanelType == 80 ||
                            m_oTemplateData.PanelType == 81 ||
                            m_oTemplateData.PanelType == 82 ||
                            m_oTemplateData.PanelType == 77 ||
                            m_oTemplateData.PanelType == 78)
                        {

                            // Types 72 through 82 also store daylight saving: index 0 means off,
                            // any other index means on, and the selected item's int value goes
                            // into iDayLightSavingTime.
                            string unConvertedTimeZone = cboTimeZone.Text;

                            if (cbodaylightsaving.SelectedIndex == 0)
                                m_oTemplateData.IsDaylightSaving = false;
                            else
                                m_oTemplateData.IsDaylightSaving = true;

                            m_oTemplateData.iDayLightSavingTime = ((KeyValuePair<string, int>)cbodaylightsaving.SelectedItem).Value;
                            // This pattern also accepts a one-digit hour such as "GMT +5:30".
                            // Unlike the branch above, hours keep their sign as read, so
                            // "(+05:30)" gives HoursUTC 5.
                            string hourFormat = @"GMT [+-][0-9]{1}:[0-9]{2}|GMT [+-][0-9]{2}:[0-9]{2}";
                            Match sM = Regex.Match(unConvertedTimeZone, hourFormat, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);

                            String convertedTimeZone = (unConvertedTimeZone.Replace(sM.Value, "") as String).Replace(" ", ""); // to get GMT [+-] hh::mm
                            if (convertedTimeZone == "-00:00") //0 Hours and 0 Mins
                            {
                                m_oTemplateData.HoursUTC = 0.0;
                                m_oTemplateData.MinsUTC = 0;
                            }
                            else
                            {
                                string convertedHours = convertedTimeZone.Substring(1, 3);
                                string convertedMins = convertedTimeZone.Substring(5, 2);

                                m_oTemplateData.HoursUTC = Convert.ToDouble(convertedHours);
                                m_oTemplateData.MinsUTC = Convert.ToInt32(convertedMins);
                            }

                            // Language 
                            if (m_oTemplateData.PanelType == 77 ||
                              m_oTemplateData.PanelType == 78 ||
                              m_oTemplateData.PanelType == 74 ||
                              m_oTemplateData.PanelType == 75 ||
                              m_oTemplateData.PanelType == 76 ||
                              m_oTemplateData.PanelType == 79 ||
                              m_oTemplateData.PanelType == 80 ||
                              m_oTemplateData.PanelType == 81 ||
                              m_oTemplateData.PanelType == 82)
                            {
                                // Types 74 to 82 also store both language choices as combo
                                // indexes; 72 and 73 do not.
                                m_oTemplateData.FirstLanguage = cboFirstLanguage.SelectedIndex;
                                m_oTemplateData.SecondLanguage = cboSecondLanguage.SelectedIndex;
                            }
                        }
                    }
                }

                // Writing UOM Info in DB
                if (CUOMSettings.bShowUOM == true)
                {
                    // UOM settings apply only to the listed panel types; all other types leave
                    // them untouched.
                    switch (m_oTemplateData.PanelType)
                    {
                        case 19:
                        case CGlobalSettings.PanelType.Solution_3000_Panel:
                        case 63:
                        case 64:
                        case 65:
                        case 66:
                        case 67:
                        case 68:
                        case 69:
                        case 70:
                        case 71:
                        case 72:
                        case 73:
                        case 74:
                        case 75:
                        case 76:
                        case 77:
                        case 78:
                        case 79:
                        case 80:
                        case 81:
                        case 82:
                            // The mask and time are always kept on m_oTemplateData, but they are
                            // written to the database only when the template already has a GUID.
                            int iBitValues = BuildActionMask();   // Build up the Action Mask for the UOM
                            // udPanelTime.Value is cast to short, then widened back to int.
                            int iUomTime = (short)udPanelTime.Value;

                            if (this.m_oTemplateData.GUID != String.Empty)
                            {
                                WriteUOMInfoInDatabase(iBitValues, iUomTime);
                            }

                            m_oTemplateData.lUOMActionMask = iBitValues;
                            m_oTemplateData.lUOMZoneOffset = (int)udPanelTime.Value;

                            break;

                        default:
                            break;
                    }
                }

                // Cellular availability only shows information boxes and never stops the save. If
                // both connectors are missing, a count of 2 shows the general message and a count
                // of 1 shows the primary message; a missing secondary alone shows its own message,
                // and a missing primary alone shows nothing.
                if (m_bCellularSupported == true)
                {
                    if (!IsPrimaryCellavaialble)
                    {
                        if (!IsSecondaryCellavaialble)
                        {
                            if (m_CellularCount == 2)
                            {
                                CMessageBox.Show(m_oResourceManger.GetResourceString("MSG_CELLULAR_IS_NOT_AVAILABLE", "MSG_CELLULAR_IS_NOT_AVAILABLE_TEXT"), m_oResourceManger.GetResourceString("MSG_HEADER_INFORMATION", "MSG_HEADER_INFORMATION_TEXT"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else if (m_CellularCount == 1)
                            {
                                CMessageBox.Show(m_oResourceManger.GetResourceString("MSG_PRIMARY_CELLULAR_IS_NOT_AVAILABLE", "MSG_PRIMARY_CELLULAR_IS_NOT_AVAILABLE_TEXT"), m_oResourceManger.GetResourceString("MSG_HEADER_INFORMATION", "MSG_HEADER_INFORMATION_TEXT"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                    else
                    {
                        if (!IsSecondaryCellavaialble)
                        {
                            CMessageBox.Show(m_oResourceManger.GetResourceString("MSG_SECONDARY_CELLULAR_IS_NOT_AVAILABLE", "MSG_SECONDARY_CELLULAR_IS_NOT_AVAILABLE_TEXT"), m_oResourceManger.GetResourceString("MSG_HEADER_INFORMATION", "MSG_HEADER_INFORMATION_TEXT"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            // The cloud update runs only when the roles file does not grant CBSDEVELOPER and
            // CBSLegacyway is set; the call is not awaited.
            if (!CheckRPSDeveloperSupport() && CBSLegacyway)
            {
                UpdatePanelDetailstoCBS();
            }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Returns true only when the roles file at a fixed path exists and one whole line equals
        /// "CBSDEVELOPER" exactly, including case. A missing file or any exception while reading
        /// gives false.
        /// </summary>
        private bool CheckRPSDeveloperSupport()
        {
            bool isSupport = false;
            try
            {
                if (System.IO.File.Exists(@"C:\Program Files (x86)\Tyco\RPS\UserRoles.txt"))
                {
                    List<string> sPort = new List<string>();
                    // Open the file using a stream reader.
                    using (StreamReader sr = new StreamReader(new FileStream(@"C:\Program Files (x86)\Tyco\RPS\UserRoles.txt", FileMode.Open, FileAccess.Read)))
                    {
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            sPort.Add(line);
                        }
                    }
                    if (sPort != null && sPort.Count > 0 && sPort.Contains("CBSDEVELOPER"))
                    {
                        isSupport = true;
                    }
                }
                return isSupport;
            }
            catch (Exception)
            {
                return isSupport;
            }
        }

        /// <summary>
        /// Fills the unattended mode, VPN and time window combos and decodes
        /// m_oTemplateData.PanelSyncOption into the sync controls. It then copies IP, port,
        /// time-out, encryption and zone offset into their boxes.
        /// </summary>
        private void UpdateUnattendedInfo()
        {
            int iIndex = 0;
            long lSyncOption;
            bool bNextIsSyncDateTime;
            int iSyncStatus = cDISABLED;
            string sWindow = string.Empty;

            sWindow = m_oTemplateData.TimeWindowAssignment;
            lSyncOption = m_oTemplateData.PanelSyncOption;

            //// Fill the Comboboxes

            cmbUnattendedMode.Items.Clear();
            cmbUnattendedMode.Items.Add(m_oResourceManger.GetResourceString("COMBOADD_DISABLED", "COMBOADD_DISABLED_TEXT").ToString());
            cmbUnattendedMode.Items.Add(m_oResourceManger.GetResourceString("COMBOADD_RETRIEVE_ONLY", "COMBOADD_RETRIEVE_ONLY_TEXT").ToString());
            cmbUnattendedMode.Items.Add(m_oResourceManger.GetResourceString("COMBOADD_RETRIEVEPRESERVE_CNFG", "COMBOADD_RETRIEVEPRESERVE_CNFG_TEXT").ToString());
            // The mode always starts at the first item, and the combo is disabled below, so it
            // only displays.
            cmbUnattendedMode.SelectedIndex = 0; // set as Default
            cmbVPN.Items.Clear();
            Tuple<string, string> booster = new Tuple<string, string>("Base Station", m_oResourceManger.GetResourceString("COMBOADD_DISABLED", "COMBOADD_DISABLED_TEXT").ToString());
            cmbVPN.Items.Add(booster);
            cmbVPN.ValueMember = "Key";
            cmbVPN.DisplayMember = "Value";
            cmbVPN.SelectedIndex = 0;

            if (grpUnattendedMode.Enabled == true)
            {
                //
                // retrieve the window data and add them to the combo box
                //
                DataTable dtbWindowData;

                // m_oWindowList runs parallel to cmbTimeWindow's items: index 0 holds "NONE", then
                // one GUID per TABLE_TIME_WINDOW row follows. WriteUnattendedInfo reads the GUID
                // back by the combo's index.
                dtbWindowData = CDatabaseManager.GetInstance().GetDataTable(TableType.TABLE_TIME_WINDOW);
                m_oWindowList.Clear();

                this.cmbTimeWindow.Items.Clear();
                cmbTimeWindow.Items.Add(m_oResourceManger.GetResourceString("COMBOADD_NONE", "COMBOADD_NONE_TEXT"));
                m_oWindowList.Add("NONE");
                foreach (DataRow dr in dtbWindowData.Rows)
                {
                    cmbTimeWindow.Items.Add(dr["WindowDescription"]);
                    m_oWindowList.Add(dr["WindowGUID"].ToString());

                    // iIndex ends at the last row whose GUID equals TimeWindowAssignment; with no
                    // match it stays 0 and the None entry is selected.
                    if (sWindow == dr["WindowGUID"].ToString())
                    {
                        iIndex = m_oWindowList.Count - 1;
                    }
                }
                //
                // Retrieve the sync option settings bit 5 and 6 
                //
                int panelSyncOption;
                int historyRetrieval;
                int chkDateStatus;
                // Order of checks: PANEL_SYNC_BIT gives option 1, else PANEL_SYNC_BIT2 gives 2,
                // else bit 1024 or 4096 gives 3, else 0. WriteUnattendedInfo sets only one of
                // these for each option.
                if ((lSyncOption & PANEL_SYNC_BIT) == PANEL_SYNC_BIT)
                {
                    panelSyncOption = 1;
                }
                else if ((lSyncOption & PANEL_SYNC_BIT2) == PANEL_SYNC_BIT2)
                {
                    panelSyncOption = 2;
                }
                else if ((lSyncOption & 1024) == 1024 || (lSyncOption & 4096) == 4096)
                {
                    panelSyncOption = 3;
                }
                else
                {
                    panelSyncOption = 0;
                }

                // Bit 2 turns on history retrieval and the SetPointer box, and bit 1 checks
                // chkDateTime. For example, with neither PANEL_SYNC bit set, 1027 (1024+2+1) gives
                // option 3, history 1, and both boxes checked.
                if ((lSyncOption & 2) == 2)
                {
                    historyRetrieval = 1;
                    iSyncStatus = 1;
                }
                else
                {
                    historyRetrieval = 0;
                    iSyncStatus = 0;
                }

                if ((lSyncOption & 1) == 1)
                {
                    chkDateStatus = 1;
                }
                else
                {
                    chkDateStatus = 0;
                }
                //
                // Data for the date sync
                //
                bNextIsSyncDateTime = false;

                if (iSyncStatus == 1)
                {
                    SetPointer.Checked = true;
                }
                else
                {
                    SetPointer.Checked = false;
                }
                if (chkDateStatus == 1)
                {
                    chkDateTime.Checked = true;
                }
                else
                {
                    chkDateTime.Checked = false;
                }
                this.udPanelTimeAdjustment.Value = m_oTemplateData.ZoneOffset;
                cmbTimeWindow.SelectedIndex = iIndex;
                cmbPanelSyncOption.SelectedIndex = panelSyncOption;
                cmbHistoryRetrievalOption.SelectedIndex = historyRetrieval;
                this.cmbUnattendedMode.Enabled = false;
                // bNextIsSyncDateTime stays false, so this and each later Enabled expression
                // reduce to AllowDataEdit.
                SetPointer.Enabled = !(!AllowDataEdit | bNextIsSyncDateTime);
                this.chkDateTime.Enabled = !(!AllowDataEdit | bNextIsSyncDateTime);
                // Solution 3000 panels hide the panel time adjustment row.
                if (m_oTemplateData.PanelType == CGlobalSettings.PanelType.Solution_3000_Panel)
                {
                    udPanelTimeAdjustment.Visible = false;
                    lblPanelTimeAdjustment.Visible = false;
                }
                this.udPanelTimeAdjustment.Enabled = !(!AllowDataEdit | bNextIsSyncDateTime);
                cmbTimeWindow.Enabled = !(!AllowDataEdit | bNextIsSyncDateTime);
                cmbPanelSyncOption.Enabled = !(!AllowDataEdit | bNextIsSyncDateTime);
                cmbHistoryRetrievalOption.Enabled = !(!AllowDataEdit | bNextIsSyncDateTime);
                // With editing allowed and history retrieval off, SetPointer is cleared and
                // disabled, as cmbHistoryRetrievalOption_SelectedIndexChanged does for index 0.
                if (!(!AllowDataEdit | bNextIsSyncDateTime) & cmbHistoryRetrievalOption.SelectedIndex == 0)
                {
                    SetPointer.Checked = false;
                    SetPointer.Enabled = false;
                }
            }

            // These lines run whether or not the unattended group is enabled.
            this.cmbUnattendedMode.Enabled = false;

            this.txtIpAddress.Text = m_oTemplateData.IPAddress;
            this.txtPanelPort.Text = m_oTemplateData.PanelPort;
            this.txtTimeOut.Text = m_oTemplateData.TimeOut;
            this.cmbEncryption.SelectedIndex = m_oTemplateData.EncryptionType;
            this.udPanelTimeAdjustment.Value = (decimal)m_oTemplateData.ZoneOffset;
        }

        /// <summary>
        /// Rebuilds PanelSyncOption from the combos and check box, finds the chosen time window,
        /// and resets the work list fields on m_oTemplateData.
        /// </summary>
        public void WriteUnattendedInfo()
        {
            DateTime dtNextProcessDate = DateTime.Now;
            string sWindow = string.Empty;
            int iSyncOption = 0;

            //
            // Figgure out the bit settings based on the panel sync combobox
            //
            iSyncOption = 0;

            // Sync option index 1 adds PANEL_SYNC_BIT and index 2 adds PANEL_SYNC_BIT2. Index 3
            // adds 1024 for type 56 and Solution 3000 panels and 4096 for all others; index 0 adds
            // nothing.
            if (cmbPanelSyncOption.SelectedIndex == 1)
            {
                iSyncOption += PANEL_SYNC_BIT;
            }
            else
            {
                if (cmbPanelSyncOption.SelectedIndex == 2)
                {
                    iSyncOption += PANEL_SYNC_BIT2;
                }
                else
                {
                    if (cmbPanelSyncOption.SelectedIndex == 3)
                    {
                        if (m_oTemplateData.PanelType == 56
                            || m_oTemplateData.PanelType == CGlobalSettings.PanelType.Solution_3000_Panel)
                        {
                            iSyncOption += 1024;
                        }
                        else
                        {
                            iSyncOption += 4096;
                        }
                    }
                }
            }
            //
            // Figgure out the bit settings based on the history retrival  combobox
            //
            if (cmbHistoryRetrievalOption.SelectedIndex == 1)
            {
                // History index 1 adds both HISTORY_RETRIEVAL_BIT and SYNC_BIT, and the date box
                // adds NAX_INPUT_CHANGE. Each is added at most once, so the sum forms a mask when
                // the constants are distinct bits.
                iSyncOption += HISTORY_RETRIEVAL_BIT;
                iSyncOption += SYNC_BIT;
            }

            //
            // Figgure out the bit settings based on the date and time check box
            //
            if (chkDateTime.Checked == true)
            {
                iSyncOption += NAX_INPUT_CHANGE;
            }

            // When no bits are set, an unattended status of 1 drops to 2, which sends the code
            // below down the disabled path.
            if (iSyncOption == 0)
            {
                if (m_oTemplateData.UnattendedStatus == 1)
                {
                    m_oTemplateData.UnattendedStatus = 2;
                }
            }
            // The window key is looked up by combo index in m_oWindowList, so index 0 yields the
            // string "NONE".
            sWindow = m_oWindowList[cmbTimeWindow.SelectedIndex].ToString();

            int sWorkListStatus;
            // Status 1 needs a matching time window record. Its start and end times are formatted
            // with HOUR_MIN_SEC and parsed to TimeSpan for CalculateStartStop. The resulting
            // start, moved back one day, goes to CalculateNextProcessDate with the window type and
            // day of week.
            if (m_oTemplateData.UnattendedStatus == 1)
            {
                sWorkListStatus = cENABLED;

                CTimeWindowData window = null;
                CDatabaseManager oDatabaseManager = CDatabaseManager.GetInstance();
                try
                {
                    window = (CTimeWindowData)oDatabaseManager.GetRecord(DataType.TYPE_TIME_WINDOW_DATA, sWindow);
                }
                catch (NoRecordException)
                {
                    // A NoRecordException is handled the same way as a null record.
                    window = null;
                }

                if (window != null)
                {
                    DateTime dtsTime = DateTime.Now;
                    DateTime doeTime = DateTime.Now;
                    CalculateStartStop(DateTime.Now, TimeSpan.Parse(window.StartTime.ToString(HOUR_MIN_SEC)), TimeSpan.Parse(window.EndTime.ToString(HOUR_MIN_SEC)), ref dtsTime, ref doeTime);
                    CalculateNextProcessDate((int)window.Type, dtsTime.AddDays(-1), window.DayOfWeek, ref dtNextProcessDate);
                }
                else
                {
                    // Without a window, the work list is disabled, the process date is now and the
                    // status becomes 2. A warning then says whether the window is empty or needs
                    // selecting.
                    sWorkListStatus = cDISABLED;
                    dtNextProcessDate = DateTime.Now;
                    m_oTemplateData.UnattendedStatus = 2;

                    ////
                    //   Time window  exceptions
                    //
                    if (sWindow == string.Empty)
                    {
                        CMessageBox.Show(m_oResourceManger.GetResourceString("MSG_REQ_TIME_WINDOW", "MSG_REQ_TIME_WINDOW_TEXT"), m_oResourceManger.GetResourceString("MSG_HEADER_WARNING", "MSG_HEADER_WARNING_TEXT"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        CMessageBox.Show(m_oResourceManger.GetResourceString("MSG_REQ_TIME_WINDOW_SELECT", "MSG_REQ_TIME_WINDOW_SELECT_TEXT"), m_oResourceManger.GetResourceString("MSG_HEADER_WARNING", "MSG_HEADER_WARNING_TEXT"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                sWorkListStatus = cDISABLED;
                dtNextProcessDate = DateTime.Now;
            }
            // A template with no time window assignment gets a fresh WorkListGUID. The test uses
            // the old assignment, because the new one is stored only at the end.
            if (m_oTemplateData.TimeWindowAssignment == string.Empty)
            {
                m_oTemplateData.WorkListGUID = CUtility.GetGUID();
            }
            ArrayList list = new ArrayList();
            list.Add(m_oTemplateData.WorkListGUID);
            // Deletes any existing work list record with this GUID before the priority, date,
            // status, window and sync option are set on the template.
            CDatabaseManager.GetInstance().DeleteRecord(DataType.TYPE_WORKLIST_DATA, list);
            m_oTemplateData.WorkListPriority = cNORMAL;
            m_oTemplateData.WorkListProcessDate = dtNextProcessDate;
            m_oTemplateData.WorkListStatus = sWorkListStatus;
            m_oTemplateData.TimeWindowAssignment = sWindow;
            m_oTemplateData.PanelSyncOption = iSyncOption;
        }

        private void chkUnattendedMode_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Index 0 (no history retrieval) clears and disables SetPointer; index 1 only re-enables
        /// it and leaves its checked state as is.
        /// </summary>
        private void cmbHistoryRetrievalOption_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            switch (cmbHistoryRetrievalOption.SelectedIndex)
            {
                case 0:
                    SetPointer.Checked = false;
                    SetPointer.Enabled = false;
                    break;
                case 1:
                    SetPointer.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Runs each check in turn and throws RAMVGeneralException at the first failure; the catch
        /// shows that message and returns false, so true means every check passed. Along the way it
        /// writes fixed-up values back into the form: the converted name, the default port and the
        /// default time-out.
        /// </summary>
        private bool ValidateData()
        {
            bool bValid = false;
            int min = 0;

            try
            {
                // The name goes through ConvertSpecialChars and back into the box before the blank
                // check, so btnOk_Click later saves the converted text.
                this.txtPanelName.Text = CUtility.ConvertSpecialChars(this.txtPanelName.Text);
                if (this.txtPanelName.Text.Trim() == string.Empty)
                {
                    throw new RAMVGeneralException(m_oResourceManger.GetResourceString("MSG_PANELNAME_BLANK", "MSG_PANELNAME_BLANK_TEXT"));
                }

                // Version of panel required
                if (m_oTemplateData.PanelType == 68
                    || m_oTemplateData.PanelType == 67
                    || m_oTemplateData.PanelType == 66
                    || m_oTemplateData.PanelType == 65
                    || m_oTemplateData.PanelType == 64
                    || m_oTemplateData.PanelType == 63
                    )
                {
                    // Types 63 to 68 need a panel version; the next two blocks apply the same rule
                    // to 69, 70, 72, 73 and to 74 to 76 and 79 to 81. All three reuse the blank
                    // name message.
                    if (cboPanelVersion.SelectedIndex == -1)
                    { throw new RAMVGeneralException(m_oResourceManger.GetResourceString("MSG_PANELNAME_BLANK", "MSG_PANELNAME_BLANK_TEXT")); }
                }

                if (m_oTemplateData.PanelType == 72
                    || m_oTemplateData.PanelType == 69
                    || m_oTemplateData.PanelType == 70
                    || m_oTemplateData.PanelType == 73
                    )
                {
                    if (cboPanelVersion.SelectedIndex == -1)
                    { throw new RAMVGeneralException(m_oResourceManger.GetResourceString("MSG_PANELNAME_BLANK", "MSG_PANELNAME_BLANK_TEXT")); }
                }

                if (m_oTemplateData.PanelType == 74
                    || m_oTemplateData.PanelType == 75
                    || m_oTemplateData.PanelType == 76
                    || m_oTemplateData.PanelType == 79
                    || m_oTemplateData.PanelType == 80
                    || m_oTemplateData.PanelType == 81
                    )
                {
                    if (this.cboPanelVersion.SelectedIndex == -1)
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString("MSG_PANELNAME_BLANK", "MSG_PANELNAME_BLANK_TEXT"));
                    }
                }
                //
                // Verify that the country code is not blank 
                //
                if (m_oTemplateData.PanelType == 56 || m_oTemplateData.PanelType == CGlobalSettings.PanelType.Solution_3000_Panel)
                {
                    // Type 56 and Solution 3000 panels need a country code.
                    if (cmbCountryCode.SelectedIndex == -1)
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString("MSG_PANELNAME_BLANK", "MSG_PANELNAME_BLANK_TEXT"));
                    }
                }

                // Client-server panels are checked against DATABASE_INVALID_CHARACTERS and all
                // others against ACCESS_INVALID_CHARACTERS; the message lists the set that
                // applied.
                if (m_oTemplateData.PanelSource == CUtility.CLIENT_SERVER)
                {
                    if (this.txtPanelName.Text.Trim().IndexOfAny(GlobalSettings.CGlobalSettings.DATABASE_INVALID_CHARACTERS.ToCharArray()) != -1)
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString("NOT_VALID_COMBO_ADD_CHANGE", "NOT_VALID_COMBO_ADD_CHANGE_TEXT") + GlobalSettings.CGlobalSettings.DATABASE_INVALID_CHARACTERS);
                    }
                }

                else if (this.txtPanelName.Text.Trim().IndexOfAny(CGlobalSettings.ACCESS_INVALID_CHARACTERS.ToCharArray()) != -1)
                {
                    throw new RAMVGeneralException(m_oResourceManger.GetResourceString("NOT_VALID_COMBO_ADD_CHANGE", "NOT_VALID_COMBO_ADD_CHANGE_TEXT") + CGlobalSettings.ACCESS_INVALID_CHARACTERS);
                }

                // Types 72 to 83 accept port 0 and up, and all others need 1024 or more. The
                // minimum also picks the message key: MSG_PANEL_PORT_ERROR for 0,
                // MSG_PANEL_PORT_ERROR2 for 1024.
                if (!(m_oTemplateData.PanelType >= 72 &&
                    m_oTemplateData.PanelType <= 83))
                    min = 1024;

                // Booster panels are checked for duplicates in their own table.
                TableType tableType = TableType.TABLE_REMOTE_ACCOUNT_PANEL_DATA;
                if (m_oTemplateData.PanelType == CPanelType.BOOSTER_PANEL)
                    tableType = TableType.TABLE_BOOSTER_PANEL;

                // The duplicate check runs only when the name differs from the stored one ignoring
                // case, so renaming "Panel1" to "PANEL1" skips it. A false from
                // CheckDuplicateRecord is treated as the name already existing.
                if ((this.txtPanelName.Text.Trim().ToUpper() != m_oTemplateData.Name.Trim().ToUpper()) && !CDatabaseManager.GetInstance().CheckDuplicateRecord(tableType, this.txtPanelName.Text.Trim()))
                {
                    throw new RAMVGeneralException(m_oResourceManger.GetResourceString("MSG_PANEL_NAME_EXIST", "MSG_PANEL_NAME_EXIST_TEXT"));
                }
                        
                // IP, port and time-out are checked only while the IP box is enabled. An empty
                // port or time-out is filled with its default instead of failing.
                if (this.txtIpAddress.Enabled)
                {
                    if (!CUtility.IsValidHost(this.txtIpAddress.Text))
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString("MSG_INVALID_IP", "MSG_INVALID_IP_TEXT"));
                    }
                    else if (this.txtPanelPort.Text == string.Empty)
                    {
                        this.txtPanelPort.Text = CUtility.DEFAULT_PANEL_PORT;
                    }
                    else if (!CUtility.IsNumberWithinRange(this.txtPanelPort.Text, min, 65535))
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString((min == 0 ? "MSG_PANEL_PORT_ERROR" : "MSG_PANEL_PORT_ERROR2"), "MSG_PANEL_PORT_ERROR2_TEXT"));
                    }

                    if (this.txtTimeOut.Text == string.Empty)
                    {
                        this.txtTimeOut.Text = CUtility.DEFAULT_TIMEOUT;
                    }
                    else if (m_oTemplateData.PanelType == 72
                        || m_oTemplateData.PanelType == 73
                        || m_oTemplateData.PanelType == 75
                        || m_oTemplateData.PanelType == 74
                        || m_oTemplateData.PanelType == 76
                        || m_oTemplateData.PanelType == 80
                        || m_oTemplateData.PanelType == 79
                        || m_oTemplateData.PanelType == 81
                        || m_oTemplateData.PanelType == 82
                        || m_oTemplateData.PanelType == 77
                        || m_oTemplateData.PanelType == 78
                        || m_oTemplateData.PanelType == 83
                        || m_oTemplateData.PanelType == 69
                        || m_oTemplateData.PanelType == 70
                        || m_oTemplateData.PanelType == 71)
                    {
                        //TimeOut Must be Between 3 and 45
                        if (!CUtility.IsNumberWithinRange(this.txtTimeOut.Text, 3, 45))
                        {
                            // For the listed types the time-out must be 3 to 45, so 50 fails here;
                            // other types accept 0 to 999.
                            throw new RAMVGeneralException(m_oResourceManger.GetResourceString("MSG_TIMEOUT_ERROR", "MSG_TIMEOUT_ERROR_TEXT"));
                        }
                    }
                    else
                    {
                        if (!CUtility.IsNumberWithinRange(this.txtTimeOut.Text, 0, 999))
                        {
                            throw new RAMVGeneralException(m_oResourceManger.GetResourceString("MSG_TIMEOUT_ERROR1", "MSG_TIMEOUT_ERROR_TEXT"));
                        }
                    }
                }
                // The cellular IP and port get the same host check, default port and minimum port
                // as the main connection, but only when cellular is supported and its IP box is
                // enabled.
                if ((m_oTemplateData.IsCellularSupport == true) && this.txtCellularIPAddress.Enabled)
                {
                    if (!CUtility.IsValidHost(this.txtCellularIPAddress.Text))
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString("MSG_INVALID_IP", "MSG_INVALID_IP_TEXT"));
                    }
                    else if (this.txtCellularPort.Text == string.Empty)
                    {
                        this.txtCellularPort.Text = CUtility.DEFAULT_PANEL_PORT;
                    }
                    else if (!CUtility.IsNumberWithinRange(this.txtCellularPort.Text, min, 65535))
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString((min == 0 ? "MSG_PANEL_PORT_ERROR" : "MSG_PANEL_PORT_ERROR2"), "MSG_PANEL_PORT_ERROR2_TEXT"));
                    }
                }
                // Reached only after every check above has passed.
                bValid = true;
                return bValid;
            }
            catch (RAMVGeneralException exc)
            {
                CErrorLog.GetInstance().ShowMessage(exc);
                return bValid;
            }
        }
    }
}
