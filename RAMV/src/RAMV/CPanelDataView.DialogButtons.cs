/*
 * Handles the Cancel, Edit and OK buttons of the panel data dialog, along with the helpers those
 * handlers use. Cancel and OK both work on the shared m_oPanelData object. Cancel clears its Dirty
 * flag, sometimes only after a discard warning for a new cloud account. OK validates the form,
 * copies every field into m_oPanelData, converts the panel type and inserts the database rows the
 * new type needs, then updates the cloud service and publishes the panel before closing with
 * DialogResult.OK. m_oTempPanelData is set during OK and set back to null just before the dialog
 * closes, while the remaining methods read a registry pairing flag and a developer list file and
 * write UOM settings.
 */
using System;
using System.IO;
using System.ServiceProcess;
using System.Runtime;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Http.Headers;
using System.Data;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using __Primary.Constants;
using RAMV.RAMVControls;
using RAMV.GlobalSettings;
using RAMV.ExceptionHandler;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.UTIL;
using RAMV.ConfigurationSettings;
using Newtonsoft.Json.Linq;
using Color = System.Drawing.Color;
using RalsaRa;
using RAMVMain;

namespace RAMV
{
    public partial class CPanelDataView : CBaseDataViewDialog
    {


        /// <summary>
        /// Decides whether the panel data stays marked as changed when the dialog is cancelled, by
        /// clearing m_oPanelData.Dirty directly or after a warning.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {

            // The discard warning appears only when IsnewclouID is set, a product ID has been
            // typed and the cloud mapping is already registered; in every other state Dirty is
            // simply cleared.
            if (IsnewclouID && txtPanelProductID.Text.Trim() != string.Empty && m_oPanelData.AccountPanelMappingData.IsRegistered)
            {
                DiscardAccountWarning warnDlg = new DiscardAccountWarning();
                DialogResult dReslt = warnDlg.DisplayDialog();

                // Cancel in the warning dialog is the discarding choice: it sets
                // discardNewCloudAccount and clears Dirty. Any other result leaves Dirty as it
                // was, so pending changes remain marked.
                if (dReslt == DialogResult.Cancel)
                {

                    discardNewCloudAccount = true;
                    m_oPanelData.Dirty = false;
                }
                else
                {
                    discardNewCloudAccount = false;

                }
            }
            else
            {
                m_oPanelData.Dirty = false;
            }
        }

        /// <summary>
        /// Switches the dialog into edit mode: sets AllowDataEdit, builds the window title from two
        /// resource strings and shows or hides the ROM revision and panel-type labels according to
        /// m_bAllowDataEdit.
        /// </summary>
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            AllowDataEdit = true;
            this.Text = (m_oResourceManger.GetResourceString("IDS_L_CONFIG_TITLE") + " " + m_oResourceManger.GetResourceString("IDS_C_DATA_TEXT"));
            lblRomRevision.Visible = m_bAllowDataEdit;
            lblRomRevisionData.Visible = m_bAllowDataEdit;
            lblPanelType.Visible = m_bAllowDataEdit;
            lblPanelTypeData.Visible = m_bAllowDataEdit;
            // An empty GUID marks a panel that has not been saved yet, so its panel-type labels
            // take the opposite of m_bAllowDataEdit; a saved panel in edit mode keeps them shown
            // and calls ChangePanelType.
            if (m_oPanelData.GUID == "")
            {
                lblPanelType.Visible = !m_bAllowDataEdit;
                lblPanelTypeData.Visible = !m_bAllowDataEdit;
            }
            else if (m_oPanelData.GUID != "" && m_bAllowDataEdit)
            {
                lblPanelType.Visible = m_bAllowDataEdit;
                lblPanelTypeData.Visible = m_bAllowDataEdit;
                ChangePanelType();
            }
            txtPanelName.Select();
            // The UTC hour, minute and time-zone controls get a white background only while the
            // additional-info group is enabled.
            if (grpAdditionalInfo.Enabled)
            {
                nmrHoursUTC.BackColor = System.Drawing.Color.White;
                nmrMinUTC.BackColor = System.Drawing.Color.White;
                cbotimezone.BackColor = System.Drawing.Color.White;
            }
            // The version combo becomes editable only for saved panels of type 74, 75 or 76 whose
            // version is at index 0; with another index in that case Enabled is left unchanged,
            // and every other panel has it disabled.
            if (m_oPanelData.GUID != "" && m_bAllowDataEdit && (m_oPanelData.PanelType == 75 || m_oPanelData.PanelType == 76 || m_oPanelData.PanelType == 74))
            {
                if (cboPanelVersion.SelectedIndex == 0)
                {
                    cboPanelVersion.Enabled = m_bAllowDataEdit;
                }
            }
            else
            {
                cboPanelVersion.Enabled = false;
            }
        }

        /// <summary>
        /// Validates, copies the form into m_oPanelData and closes with OK; each early return
        /// leaves the dialog open. The two cloud ID checks run first whenever cloud support is on
        /// and a product ID is entered, whatever the edit state.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            if (this.m_bCloudBasedSupported && !String.IsNullOrEmpty(txtPanelProductID.Text) && !ValidateClouID()) return;
            if (this.m_bCloudBasedSupported && !String.IsNullOrEmpty(txtPanelProductID.Text) && !ValidateDuplicateClouID(fromExisting)) return;
            // Fields are validated and copied back only when btnEdit is disabled; otherwise the
            // method goes straight to the firmware, cloud and publish steps further down.
            if (btnEdit.Enabled == false)
            {
                if (ValidateData() == false)
                {
                    return;
                }
                if (m_oPanelData != null)
                {
                    // From here m_oTempPanelData is non-null until the end of the method, where it
                    // is reset to null before DialogResult is set.
                    m_oTempPanelData = new object();
                    m_oPanelData.LastModified = System.DateTime.Now;
                    // The address is kept as one comma-joined string, so street "A", city "B",
                    // state "C" and zip "D" become "A,B,C,D"; empty boxes still leave their
                    // commas.
                    m_oPanelData.Address = txtStreet.Text + ',' + txtCity.Text + ',' + txtState.Text + ',' + txtZipCode.Text;
                    m_oPanelData.Category = "U";
                    m_oPanelData.Contact = txtContact.Text;
                    m_oPanelData.DataPhone = txtPanelPhone.Text;
                    m_oPanelData.Description = txtDescription.Text;
                    m_oPanelData.Name = txtPanelName.Text.Trim();
                    m_oPanelData.IPAddress = txtIpAddress.Text;
                    m_oPanelData.PanelPort = txtPanelPort.Text;
                    m_oPanelData.VoicePhone = txtVoicePhone.Text;
                    m_oPanelData.TimeOut = txtTimeOut.Text;
                    // Encryption type, key and data lock are stored as combo indexes, so an empty
                    // selection is stored as -1.
                    m_oPanelData.EncryptionType = cmbEncryption.SelectedIndex;
                    m_oPanelData.EncryptionKey = cmbKey.SelectedIndex;
                    m_oPanelData.Datalock = cmbDataLock.SelectedIndex;
                    m_oPanelData.ZoneOffset = (short)udPanelTimeAdjustment.Value;
                    m_oPanelData.PanelNotes = txtAccountNotes.Text;
                    // The trimmed region name is compared with the values of
                    // CGlobalSettings._tzRegions; the first equal value supplies Country, and no
                    // match leaves Country unchanged.
                    if (String.IsNullOrEmpty(txtRegionName.Text) == false)
                    {
                        foreach (KeyValuePair<int, string> values in CGlobalSettings._tzRegions)
                        {
                            if (values.Value.ToString() == txtRegionName.Text.Trim())
                            {
                                m_oPanelData.Country = values.Key;
                                break;
                            }
                        }
                    }
                    if (m_bCellularSupported)
                    {
                        // All cellular fields go into the CellularData entry at the connector
                        // combo's selected index, so that index must be a valid position in the
                        // list.
                        m_oPanelData.CellularData[cmbCellularConnector.SelectedIndex].MEID = txtMEID.Text;
                        m_oPanelData.CellularData[cmbCellularConnector.SelectedIndex].CellularPhoneNumber = txtCellNumber.Text;
                        m_oPanelData.CellularData[cmbCellularConnector.SelectedIndex].CellularIPAddress = txtCellularIPAddress.Text;
                        int port = 0;
                        // A port that does not parse as an integer, including an empty box, is
                        // stored as 0.
                        int.TryParse(txtCellularPort.Text, out port);
                        m_oPanelData.CellularData[cmbCellularConnector.SelectedIndex].CellularPort = port;
                        m_oPanelData.CellularData[cmbCellularConnector.SelectedIndex].CellularDescription = txtCellularDescription.Text;
                        m_oPanelData.CellularData[cmbCellularConnector.SelectedIndex].UseVPN = chkUseVPN.Checked;
                    }

                    if (m_bCloudBasedSupported && m_oPanelData.AccountPanelMappingData != null)
                    {
                        m_oPanelData.AccountPanelMappingData.PanelID = txtPanelProductID.Text;

                    }

                    // Types 63, 64, 65, 69 and 70 with version index 1 are raised by 3, so 63
                    // becomes 66 and 70 becomes 73.
                    if (m_oPanelData.PanelType == 65 || m_oPanelData.PanelType == 64 || m_oPanelData.PanelType == 63 || m_oPanelData.PanelType == 70 || m_oPanelData.PanelType == 69)
                    {
                        if (cboPanelVersion.SelectedIndex == 1)
                        {
                            short offset = 3;
                            m_oPanelData.PanelType = Convert.ToInt16(m_oPanelData.PanelType + offset);
                        }
                    }
                    try
                    {
                        // These types require a time zone. Before the error is raised, 72 and 73,
                        // which the +3 step above produces from 69 and 70, are set back to 69 and
                        // 70.
                        if (m_oPanelData.PanelType == 77 || m_oPanelData.PanelType == 78 || m_oPanelData.PanelType == 82 || m_oPanelData.PanelType == 79 || m_oPanelData.PanelType == 80 || m_oPanelData.PanelType == 81 || m_oPanelData.PanelType == 74 || m_oPanelData.PanelType == 75 || m_oPanelData.PanelType == 76 || m_oPanelData.PanelType == 72 || m_oPanelData.PanelType == 73)
                        {
                            if ((cbotimezone.SelectedIndex == -1) || (cbotimezone.Text == string.Empty))
                            {
                                if (m_oPanelData.PanelType == 72)
                                {
                                    m_oPanelData.PanelType = 69;

                                }
                                if (m_oPanelData.PanelType == 73)
                                {
                                    m_oPanelData.PanelType = 70;

                                }
                                throw new RAMVGeneralException("IDS_L_TIMEZONE_ERRORMSG");
                            }
                        }
                    }
                    catch (RAMVGeneralException ex)
                    {
                        // The error goes through the shared error log and OK stops here, leaving
                        // the dialog open.
                        RAMV.DataBaseManager.CErrorLog.GetInstance().ShowMessage(ex);
                        return;
                    }

                    // With the unattended group enabled, its settings must be written successfully
                    // or OK stops.
                    if (grpUnattendedMode.Enabled && !WriteUnattendedInfo())
                    {
                        return;
                    }
                    if (this.grpAdditionalInfo.Enabled == true)
                    {
                        // Types 56 and 59 store the country code as combo index plus one (index 0
                        // gives 1) and the ack and character time-out values; the WSN system is
                        // stored only for 59.
                        if (m_oPanelData.PanelType == 56 || m_oPanelData.PanelType == 59)
                        {
                            m_oPanelData.CountryCode = cmbCountryCode.SelectedIndex + 1;
                            if (m_oPanelData.PanelType == 59)
                            {
                                m_oPanelData.WSNSystem = cmbWSNSystem.SelectedIndex;
                            }
                            m_oPanelData.AutoSyncEnable = chkAutoSync.Checked;
                            m_oPanelData.Ack1 = int.Parse(txtAck1.Value.ToString());
                            m_oPanelData.Ack2 = int.Parse(txtAck2.Value.ToString());
                            m_oPanelData.CharTimeOut = int.Parse(txtCharTimeOut.Value.ToString());
                            string selectedtimezone = cbotimezone.Text;
                            // The regex removes a bracketed part followed by a UTC or GMT offset
                            // such as "[..]UTC+05:30", then every "(" is dropped; characters 1 to
                            // 3 of what remains are read as hours and 5 to 6 as minutes.
                            string patternstr = @"\s*\[[^\)]*\](UTC|GMT)[-,+]\d{1,2}:\d{2}";
                            Match Dispstring2 = Regex.Match(selectedtimezone, patternstr, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                            string timezone = (Dispstring2.Success ? selectedtimezone.Replace(Dispstring2.Value, string.Empty) : selectedtimezone).ToString().Replace("(", "");
                            // "N/A" means no offset, so hours and minutes are both stored as 0.
                            if (timezone == "N/A")
                            {
                                m_oPanelData.HoursUTC = 0;
                                m_oPanelData.MinsUTC = 0;
                            }
                            else
                            {
                                // For a remainder such as "X+05:30", val11 is "+05" and val21 is
                                // "30"; this branch negates the hours, giving HoursUTC -5 and
                                // MinsUTC 30. A remainder shorter than seven characters makes
                                // Substring throw, and non-numeric text makes the conversions
                                // throw; neither is caught here.
                                string val11 = timezone.Substring(1, 3);
                                string val21 = timezone.Substring(5, 2);
                                m_oPanelData.HoursUTC = -Convert.ToDouble(val11);
                                m_oPanelData.MinsUTC = Convert.ToInt32(val21);
                            }
                        }
                        else if (m_oPanelData.PanelType == 72 || m_oPanelData.PanelType == 73 || m_oPanelData.PanelType == 74 || m_oPanelData.PanelType == 75 || m_oPanelData.PanelType == 76 || m_oPanelData.PanelType == 79 || m_oPanelData.PanelType == 80 || m_oPanelData.PanelType == 81 || m_oPanelData.PanelType == 82 || m_oPanelData.PanelType == 77 || m_oPanelData.PanelType == 78)
                        {
                            string selectedtimezone = cbotimezone.Text;

                            // Index 0 of the daylight-saving combo means off and any other index
                            // means on; the selected item is cast to KeyValuePair<string, int> and
                            // its Value becomes iDayLightSavingTime.
                            if (cbodaylightsaving.SelectedIndex == 0)
                            {
                                m_oPanelData.IsDaylightSaving = false;
                            }
                            else
                            {
                                m_oPanelData.IsDaylightSaving = true;
                            }

                            m_oPanelData.iDayLightSavingTime = ((System.Collections.Generic.KeyValuePair<string, int>)(cbodaylightsaving.SelectedItem)).Value;

                            string patternstr = @"\s*\[[^\)]*\](UTC|GMT)[-,+]\d{1,2}:\d{2}";
                            Match Dispstring2 = Regex.Match(selectedtimezone, patternstr, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                            string timezone = (Dispstring2.Success ? selectedtimezone.Replace(Dispstring2.Value, string.Empty) : selectedtimezone).ToString().Replace("(", "");
                            if (timezone == "N/A")
                            {
                                m_oPanelData.HoursUTC = 0;
                                m_oPanelData.MinsUTC = 0;
                            }
                            else
                            {
                                // Same slicing as for types 56 and 59 but without negation: a
                                // remainder "X+05:30" gives HoursUTC 5 and MinsUTC 30.
                                string val11 = timezone.Substring(1, 3);
                                string val21 = timezone.Substring(5, 2);
                                m_oPanelData.HoursUTC = Convert.ToDouble(val11);
                                m_oPanelData.MinsUTC = Convert.ToInt32(val21);
                            }

                            // Language choices are stored as combo indexes, and only for these
                            // types, not for 72 or 73.
                            if (m_oPanelData.PanelType == 74 || m_oPanelData.PanelType == 75 || m_oPanelData.PanelType == 76 || m_oPanelData.PanelType == 79 || m_oPanelData.PanelType == 80 || m_oPanelData.PanelType == 81 || m_oPanelData.PanelType == 82 || m_oPanelData.PanelType == 77 || m_oPanelData.PanelType == 78)
                            {
                                m_oPanelData.FirstLanguage = cboFirstLanguage.SelectedIndex;
                                m_oPanelData.SecondLanguage = cboSecondLanguage.SelectedIndex;
                            }
                        }
                    }

                    // Firmware-over-unattended settings are kept only for types 77 to 82 and only
                    // when the user holds the EditPanel_Type_Firmware permission.
                    if (m_oPanelData.PanelType >= 77 && m_oPanelData.PanelType <= 82 && CSecuritySettings.GetInstance().OperationAllowed(SecuredOperations.EditPanel_Type_Firmware))
                    {
                        // UnattendedStatus 1, 5 or 6 allows a target version. Index 0 of the
                        // firmware combo counts as no choice and turns the feature off; a pending
                        // status of 1 is then reset to 0 with an empty target.
                        if (m_oPanelData.UnattendedStatus == 1 || m_oPanelData.UnattendedStatus == 5 || m_oPanelData.UnattendedStatus == 6)
                        {
                            string selectedFirmwareVersion = cmbSelectFirmwareOption.SelectedIndex > 0 ? cmbSelectFirmwareOption.SelectedItem?.ToString() : string.Empty;

                            if (!string.IsNullOrEmpty(selectedFirmwareVersion))
                            {
                                m_oPanelData.IsFwUpdateOverUnattendedConfigured = true;
                                m_oPanelData.TargetFwVersion = selectedFirmwareVersion;
                                m_oPanelData.FwUpdateOverUnattendedStatus = 1;
                            }
                            else
                            {
                                m_oPanelData.IsFwUpdateOverUnattendedConfigured = false;

                                if (m_oPanelData.FwUpdateOverUnattendedStatus == 1)
                                {
                                    m_oPanelData.TargetFwVersion = string.Empty;
                                    m_oPanelData.FwUpdateOverUnattendedStatus = 0;
                                }
                            }
                        }
                        else
                        {
                            // In any other unattended status the update is switched off and a
                            // pending status of 1 becomes 4, while TargetFwVersion is kept.
                            m_oPanelData.IsFwUpdateOverUnattendedConfigured = false;

                            if (m_oPanelData.FwUpdateOverUnattendedStatus == 1)
                            {
                                m_oPanelData.FwUpdateOverUnattendedStatus = 4;
                            }
                        }
                    }
                }
                // The clone is taken after all form values are copied and before the type
                // conversion below, so it holds the edited values with the type as it stood before
                // conversion.
                m_oTempPanelData = m_oPanelData.Clone();
                // Conversion applies only to saved panels (non-empty GUID) whose type combo has
                // items; the new type is the nPanelTypeId of the selected SPanelType.
                if ((m_oPanelData.GUID != "" && cmbPanelType.Items.Count != 0) || (m_oPanelData.GUID != "" && cboPanelVersion.Visible && cmbPanelType.Items.Count != 0))
                {
                    int oldpaneltype = m_oPanelData.PanelType;
                    int newpaneltype = ((SPanelType)(cmbPanelType.SelectedItem)).nPanelTypeId;
                    if (m_oPanelData.PanelType != newpaneltype)
                    {
                        // ChangeWSNData runs before ChangePifDataFile. If the data file change
                        // fails, OK stops with PanelType still holding the old value, although the
                        // form fields have already been copied in.
                        ChangeWSNData(cmbCountryCode.SelectedIndex);
                        if (ChangePifDataFile(newpaneltype) == false)
                        {
                            return;
                        }
                        // The new type starts without communication times, cloud mapping or
                        // firmware update state, so these are reset to MinValue, empty strings,
                        // false or 0.
                        m_oPanelData.PanelType = (short)newpaneltype;
                        m_oPanelData.LastCommunication = DateTime.MinValue;
                        m_oPanelData.LastRecieve = DateTime.MinValue;
                        m_oPanelData.AccountPanelMappingData.PanelID = string.Empty;
                        m_oPanelData.AccountPanelMappingData.RSCToken = string.Empty;
                        m_oPanelData.AccountPanelMappingData.IsConnected = false;
                        m_oPanelData.AccountPanelMappingData.IsRegistered = false;
                        m_oPanelData.IsFwUpdateOverUnattendedConfigured = false;
                        m_oPanelData.TargetFwVersion = string.Empty;
                        m_oPanelData.SourceFwVersion = string.Empty;
                        m_oPanelData.FwUpdateOverUnattendedStatus = 0;

                        // Types 59 and 53 take the default time-out and panel port from resources;
                        // 59 also sets UnattendedStatus to 2.
                        if (m_oPanelData.PanelType == 59)
                        {
                            m_oPanelData.TimeOut = Properties.Resources.DefaultTimeOut;
                            m_oPanelData.UnattendedStatus = 2;
                            m_oPanelData.PanelPort = Properties.Resources.CAccountData_DefaultPanelPortString;
                        }
                        if (m_oPanelData.PanelType == 53)
                        {
                            m_oPanelData.TimeOut = Properties.Resources.DefaultTimeOut;
                            m_oPanelData.PanelPort = Properties.Resources.CAccountData_DefaultPanelPortString;
                        }
                        // Moving from 49-51 or 63-65 to 77-82 builds a cellular row from a default
                        // CCellularData for this account GUID and turns cellular support on; the
                        // row is inserted twice, as the comments on the two calls state.
                        if (((oldpaneltype >= 49 && oldpaneltype <= 51) || (oldpaneltype >= 63 && oldpaneltype <= 65)) && (m_oPanelData.PanelType >= 77 && m_oPanelData.PanelType <= 82))
                        {
                            DataTable Data1 = new DataTable();
                            Data1.Columns.Add("AccountGUID");
                            Data1.Columns.Add("MEID");
                            Data1.Columns.Add("CellularPhoneNumber");
                            Data1.Columns.Add("CellularIPAddress");
                            Data1.Columns.Add("CellularPort");
                            Data1.Columns.Add("UseVPN");
                            Data1.Columns.Add("DataPlanId");
                            Data1.Columns.Add("DataPlanName");
                            Data1.Columns.Add("SimpleName");
                            Data1.Columns.Add("DataPlanMax");
                            Data1.Columns.Add("SMSMax");
                            Data1.Columns.Add("CellularDescription");
                            DataRow dr1 = Data1.NewRow();
                            var CellularData1 = new RAMV.DataStorage.CCellularData();
                            dr1["AccountGUID"] = m_oPanelData.GUID;
                            dr1["MEID"] = CellularData1.MEID;
                            dr1["CellularPhoneNumber"] = CellularData1.CellularPhoneNumber;
                            dr1["CellularIPAddress"] = CellularData1.CellularIPAddress;
                            dr1["CellularPort"] = CellularData1.CellularPort;
                            dr1["UseVPN"] = CellularData1.UseVPN;
                            dr1["DataPlanId"] = CellularData1.DataPlanID;
                            dr1["DataPlanName"] = CellularData1.DataPlanName;
                            dr1["SimpleName"] = CellularData1.SimpleName;
                            dr1["DataPlanMax"] = CellularData1.DataPlanMax;
                            dr1["SMSMax"] = CellularData1.SMSMax;
                            dr1["CellularDescription"] = CellularData1.CellularDescription;
                            m_oPanelData.IsCellularSupport = true;
                            RAMV.DataBaseManager.CDatabaseManager.GetInstance().InsertRecord(RAMV.DataBaseManager.DataType.PanelCellularData, dr1); //This is for primary data
                            RAMV.DataBaseManager.CDatabaseManager.GetInstance().InsertRecord(RAMV.DataBaseManager.DataType.PanelCellularData, dr1); //This is for secondary data
                        }
                        // One more default cellular row is inserted when a 66-73 panel has no
                        // CellularData entry or a 77-78 panel has exactly one.
                        if (((m_oPanelData.PanelType >= 66 && m_oPanelData.PanelType <= 73) && (m_oPanelData.CellularData.Count == 0)) || ((m_oPanelData.PanelType >= 77 && m_oPanelData.PanelType <= 78) && (m_oPanelData.CellularData.Count == 1)))
                        {
                            DataTable Data1 = new DataTable();
                            Data1.Columns.Add("AccountGUID");
                            Data1.Columns.Add("MEID");
                            Data1.Columns.Add("CellularPhoneNumber");
                            Data1.Columns.Add("CellularIPAddress");
                            Data1.Columns.Add("CellularPort");
                            Data1.Columns.Add("UseVPN");
                            Data1.Columns.Add("DataPlanId");
                            Data1.Columns.Add("DataPlanName");
                            Data1.Columns.Add("SimpleName");
                            Data1.Columns.Add("DataPlanMax");
                            Data1.Columns.Add("SMSMax");
                            Data1.Columns.Add("CellularDescription");
                            DataRow dr1 = Data1.NewRow();
                            var CellularData1 = new RAMV.DataStorage.CCellularData();
                            dr1["AccountGUID"] = m_oPanelData.GUID;
                            dr1["MEID"] = CellularData1.MEID;
                            dr1["CellularPhoneNumber"] = CellularData1.CellularPhoneNumber;
                            dr1["CellularIPAddress"] = CellularData1.CellularIPAddress;
                            dr1["CellularPort"] = CellularData1.CellularPort;
                            dr1["UseVPN"] = CellularData1.UseVPN;
                            dr1["DataPlanId"] = CellularData1.DataPlanID;
                            dr1["DataPlanName"] = CellularData1.DataPlanName;
                            dr1["SimpleName"] = CellularData1.SimpleName;
                            dr1["DataPlanMax"] = CellularData1.DataPlanMax;
                            dr1["SMSMax"] = CellularData1.SMSMax;
                            dr1["CellularDescription"] = CellularData1.CellularDescription;
                            m_oPanelData.IsCellularSupport = true;
                            RAMV.DataBaseManager.CDatabaseManager.GetInstance().InsertRecord(RAMV.DataBaseManager.DataType.PanelCellularData, dr1);
                        }
                        // Moving from any of 49-51 or 63-76 to 77-82 inserts an
                        // AccountPanelMapping row filled from a default AccountPanelMapping object
                        // for this account GUID.
                        if (((oldpaneltype >= 49 && oldpaneltype <= 51) || (oldpaneltype >= 63 && oldpaneltype <= 65) || (oldpaneltype >= 66 && oldpaneltype <= 73) || (oldpaneltype >= 74 && oldpaneltype <= 76)) && (m_oPanelData.PanelType >= 77 && m_oPanelData.PanelType <= 82))
                        {
                            DataTable Data = new DataTable();
                            Data.Columns.Add("AccountGUID");
                            Data.Columns.Add("PanelID");
                            Data.Columns.Add("RSCToken");
                            Data.Columns.Add("IsRegistered");
                            Data.Columns.Add("IsConnected");
                            Data.Columns.Add("LicenseExpire");
                            Data.Columns.Add("LastStatusDateTime");
                            DataRow dr = Data.NewRow();
                            var AccountPanelMapping = new RAMV.DataStorage.AccountPanelMapping();
                            dr["AccountGUID"] = m_oPanelData.GUID;
                            dr["PanelID"] = AccountPanelMapping.PanelID;
                            dr["RSCToken"] = AccountPanelMapping.RSCToken;
                            dr["IsRegistered"] = AccountPanelMapping.IsRegistered;
                            dr["IsConnected"] = AccountPanelMapping.IsConnected;
                            dr["LicenseExpire"] = AccountPanelMapping.LicenseExpire;
                            dr["LastStatusDateTime"] = AccountPanelMapping.LastStatusDateTime;
                            CDatabaseManager.GetInstance().InsertRecord(RAMV.DataBaseManager.DataType.AccountPanelMapping, dr);
                        }
                        // Types 72, 73, 77 and 78 get encryption type 1 and key 0, and
                        // UpgradeAccountID is called with the new type.
                        if (m_oPanelData.PanelType == 72 || m_oPanelData.PanelType == 73 || m_oPanelData.PanelType == 77 || m_oPanelData.PanelType == 78)
                        {
                            m_oPanelData.EncryptionType = 1;
                            m_oPanelData.EncryptionKey = 0;
                            m_oPanelData.UpgradeAccountID(m_oPanelData.PanelType);
                            if ((oldpaneltype >= 66) && (oldpaneltype <= 71))
                            {
                                // It means Existing Panel is either GV3 (66 to 68) or iOPUS (69,70,71)
                                TimeSpan td = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
                                // The offset comes from the local machine. "00" formatting keeps
                                // the sign on hours, while minutes lose any "-", so an offset of
                                // -05:30 gives hrs "-05" and min "30". When
                                // GetCurrentdaylightFromTZ returns 2, one hour is taken off, so -4
                                // becomes "-05".
                                string hrs = td.Hours.ToString("00");
                                string min = td.Minutes.ToString("00").Replace("-", "");

                                if (TimeZoneInformation.GetCurrentdaylightFromTZ == 2)
                                {
                                    hrs = (td.Hours - 1).ToString("00");
                                }
                                m_oPanelData.HoursUTC = Convert.ToDouble(hrs);
                                m_oPanelData.MinsUTC = Convert.ToInt32(min);
                                m_oPanelData.UpdateDaylightSaving = false;
                            }
                        }


                        // For these new types a time-out above 15 is replaced by the resource
                        // default; TimeOut must parse as an integer, or int.Parse throws.
                        if (newpaneltype == 69 || newpaneltype == 70 || newpaneltype == 71 || newpaneltype == 72 || newpaneltype == 73 || newpaneltype == 74 || newpaneltype == 75 || newpaneltype == 76 || newpaneltype == 79 || newpaneltype == 80 || newpaneltype == 81 || newpaneltype == 77 || newpaneltype == 78 || newpaneltype == 82 || newpaneltype == 83)
                        {
                            if (int.Parse(m_oPanelData.TimeOut) > 15)
                            {
                                m_oPanelData.TimeOut = Properties.Resources.DefaultTimeOut;
                            }
                        }
                    }
                    // v2Tov3Conversion is cleared whenever this block runs, whether or not the
                    // type actually changed.
                    v2Tov3Conversion = false;
                }
                // UOM settings are written after the conversion, so they see the final PanelType.
                UpdateUOMInfo();

                // These messages only inform and OK carries on. With neither
                // IsPrimaryCellavaialble nor IsSecondaryCellavaialble set, the text depends on
                // m_CellularCount being 2 or 1, and any other count shows nothing; with only the
                // primary flag set, the secondary message is shown.
                if (m_bCellularSupported)
                {
                    if (IsPrimaryCellavaialble == false)
                    {
                        if (IsSecondaryCellavaialble == false)
                        {
                            if (m_CellularCount == 2)
                            {
                                RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_L_CELLULAR10_MSG_ADD_PRIMARY_AND_SECONDARY_ONE_TIME"), m_oResourceManger.GetResourceString("IDS_C_MSG_HEADER"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else if (m_CellularCount == 1)
                            {
                                RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_L_CELLULAR10_MSG_ADD_PRIMARY_ONE_TIME/TIME"), m_oResourceManger.GetResourceString("IDS_C_MSG_HEADER"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                    else
                    {
                        if (IsSecondaryCellavaialble == false)
                        {
                            RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_L_CELLULAR10_MSG_ADD_SECONDARY_ONE_TIME"), m_oResourceManger.GetResourceString("IDS_C_MSG_HEADER"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }

            /* CBS Site - Posting firmware update over unattended status */
            if (m_oPanelData.PanelType >= 77 && m_oPanelData.PanelType <= 82 && CSecuritySettings.GetInstance().OperationAllowed(SecuredOperations.EditPanel_Type_Firmware))
            {
                // Runs whatever the edit state, for types 77 to 82 with the firmware permission,
                // after any values copied above.
                SavePanelFirmwareData();
            }


            // The status is ON only when the selected mode string equals the over-cloud resource
            // text; a non-string or missing selection gives OFF.
            if (cmbUnattendedMode.SelectedItem as string == Properties.Resources.CPanelDataView_UnattenteModeOverCloud)
            {
                m_oPanelData.UnattendedOverCloudStatus = Properties.Resources.CPanelDataView_Status_ON;
            }
            else
            {
                m_oPanelData.UnattendedOverCloudStatus = Properties.Resources.CPanelDataView_Status_OFF;
            }

            // The cloud update runs only when CBSLegacyway is set and the developer list file does
            // not contain the developer entry.
            if (!CheckRPSDeveloperSupport() && CBSLegacyway)
            {
                UpdatePanelDetailstoCBS();
            }
            // Publishing is done only for types 77 to 82; any exception is logged under
            // "MQTTBroker" and does not stop the dialog from closing with OK.
            if (m_oPanelData.PanelType >= 77 && m_oPanelData.PanelType <= 82)
            {
                try
                {
                    PublishPanelDetails(m_oPanelData);
                }
                catch (Exception ex)
                {
                    logInfo.WriteExceptionLog(ex, "MQTTBroker", "Failed");
                }
            }
            m_oTempPanelData = null;
            // Setting DialogResult on a modally shown form closes it, so this is the last step of
            // OK.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// When UOM display is on, builds the action mask for types 19, 59 and 63 to 82. The
        /// database write happens only for saved panels (non-empty GUID), while the mask and zone
        /// offset are stored on m_oPanelData for every matching type.
        /// </summary>
        private void UpdateUOMInfo()
        {
            if (CUOMSettings.bShowUOM)
            {
                int lActionMask;
                short nPanelType = m_oPanelData.PanelType;
                if ((nPanelType == 19) || (nPanelType == 59) || ((nPanelType >= 63) && (nPanelType <= 82)))
                {
                    lActionMask = BuildActionMask();
                    // The zone comes from udPanelTime, not from udPanelTimeAdjustment, which
                    // btnOk_Click uses for ZoneOffset.
                    short zone = (short)udPanelTime.Value;

                    /* GV4, GV3, iOPUS, iOPTA2 and IPP5.0.4 Panels - "Time Format" missing in CBS */
                    if (m_oPanelData.GUID != "")
                    {
                        WriteUOMInfoInDatabase(lActionMask, zone);
                    }

                    m_oPanelData.lUOMActionMask = lActionMask;
                    m_oPanelData.lUOMZoneOffset = (int)udPanelTime.Value;
                }
            }
        }

        /// <summary>
        /// Returns whether the enterprise sync registry setting allows panel connections.
        /// </summary>
        private bool GetOSTPairedStatus()
        {
            bool paired = false;

            // The key is opened with read access. A missing key or value gives false.
            RegistryKey key = Registry.LocalMachine.OpenSubKey(__Primary.Constants.CRegistryPath.ENTERPRISE_SYNC_SETTING_PATH, false);

            if (key != null)
            {
                // Convert.ToBoolean accepts a stored "True" or "False" string or a number, where
                // nonzero is true; other text throws FormatException, which is not caught here.
                paired = Convert.ToBoolean(key.GetValue(__Primary.Constants.CRegistryPath.ENTERPRISE_SYNC_SETTING_PANEL_CONN_ALLOWED_KEY, false));
            }

            return paired;
        }


        /// <summary>
        /// Creates txtPanelName in code and adds it to the panel info tab. It must run before any
        /// handler such as btnEdit_Click or btnOk_Click touches txtPanelName; btnOk_Click trims the
        /// name before storing it.
        /// </summary>
        private void InitializeRAMVTextBox()
        {
            txtPanelName = new RAMVControls.RAMVTextBox();

            tpPanelInfo.Controls.Add(txtPanelName);
            txtPanelName.AcceptsReturn = true;
            txtPanelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtPanelName.Location = new System.Drawing.Point(144, 9);
            txtPanelName.MaxLength = 32;
            txtPanelName.Name = "txtPanelName";
            txtPanelName.Size = new System.Drawing.Size(184, 20);
            txtPanelName.TabIndex = 1;
            txtPanelName.Text = "";
        }

        /// <summary>
        /// Returns true when the developer list file has a line exactly equal to the developer
        /// entry; btnOk_Click then skips the cloud update.
        /// </summary>
        private bool CheckRPSDeveloperSupport()
        {
            bool isDeveloper = false;
            try
            {
                // A missing file gives false without any read.
                if (File.Exists(GlobalSettings.RAMVConstants.AppDataDMConstantINISettings))
                {
                    List<string> developerList = new List<string>();
                    using (StreamReader objStreamReader = new StreamReader(
                               new FileStream(GlobalSettings.RAMVConstants.AppDataDMConstantINISettings, FileMode.Open,
                                   FileAccess.Read)))
                    {
                        string strLine;

                        // All lines are read first; List.Contains then compares whole lines with
                        // case-sensitive string equality, so extra spaces on the line prevent a
                        // match.
                        while ((strLine = objStreamReader.ReadLine()) != null)
                        {
                            developerList.Add(strLine);
                        }
                    }

                    // check the developer profile is listed
                    if (developerList != null && developerList.Count > 0 &&
                        developerList.Contains("EXAMPLEDOMAINdeveloper"))
                    {
                        isDeveloper = true;
                    }

                }
                return isDeveloper;
            }
            catch (Exception)
            {

                // Any exception while opening or reading the file also gives false.
                return isDeveloper;
            }


        }

        /// <summary>
        /// Sends the panel's name and account number to the cloud service (Refresh, which does so
        /// when the cloud holds other values).
        /// </summary>
        public void UpdatePanelDetailstoCBS()
        {
            // btnOk_Click calls this when CheckRPSDeveloperSupport returns false and CBSLegacyway
            // is set.
            Refresh();
        }
    }
}
