using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using RAMV.DataStorage;

namespace RAMV
{
    public partial class CPanelDataView : CBaseDataViewDialog
    {

        /// <summary>
        /// The warning appears only for a new cloud ID that has a product ID and a registered
        /// mapping. Cancel on the warning means discard: discardNewCloudAccount is set and Dirty is
        /// cleared. Any other answer keeps Dirty as it was.
        /// </summary>
        void btnCancel_Click(object sender, System.EventArgs e)
        {
            //--ADD to pop up the warning message 
            if (IsnewclouID && txtPanelProductID.Text.Trim() != string.Empty&&m_oPanelData.AccountPanelMappingData.IsRegistered)
            {
                RAMVMain.DiscardAccountWarning dialog = new RAMVMain.DiscardAccountWarning();

                if (dialog.DisplayDialog() == DialogResult.Cancel)
                {
                    discardNewCloudAccount = true;
                    // cancel the dialog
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
        /// Switches the dialog into edit mode and sets which panel type and version controls are
        /// shown or enabled.
        /// </summary>
        void btnEdit_Click(object sender, System.EventArgs e)
        {
            AllowDataEdit = true;
            Text = m_oResourceManger.GetResourceString("TextItemModifyPanelInfo") + " - " + m_oResourceManger.GetResourceString(PanelStringID.STR_PanelInfo);
            lblRomRevision.Visible = m_bAllowDataEdit;
            lblRomRevisionData.Visible = m_bAllowDataEdit;

            lblPanelType.Visible = m_bAllowDataEdit;
            lblPanelTypeData.Visible = m_bAllowDataEdit;
            // A panel with no GUID hides the type labels while editing; only a panel with a GUID
            // shows them and reloads the type list through ChangePanelType.
            if (m_oPanelData.GUID == "")
            {
                lblPanelType.Visible = !m_bAllowDataEdit;
                lblPanelTypeData.Visible = !m_bAllowDataEdit;
            }
            else if (m_oPanelData.GUID != "")
            {
                if (m_bAllowDataEdit == true)
                {
                    lblPanelType.Visible = m_bAllowDataEdit;
                    lblPanelTypeData.Visible = m_bAllowDataEdit;

                    ChangePanelType();
                }
            }
            txtPanelName.Select();

            // Timezone field update
            if (grpAdditionalInfo.Enabled)
            {
                nmrHoursUTC.BackColor = System.Drawing.Color.White;
                nmrMinUTC.BackColor = System.Drawing.Color.White;
                cbotimezone.BackColor = System.Drawing.Color.White;
            }
            // The version combo is enabled only for iRPS2 Radio, Hybrid or LAN panels with a GUID
            // and index 0 selected; with another index its Enabled state is left as it was.
            if (m_oPanelData.GUID != "" && m_bAllowDataEdit == true &&
                (m_oPanelData.PanelType == (short)RPSPanelType.iRPS2Radio || m_oPanelData.PanelType == (short)RPSPanelType.iRPS2Hybrid ||
                    m_oPanelData.PanelType == (short)RPSPanelType.iRPS2LAN))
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

        void btnOk_Click(object sender, System.EventArgs e)
        {
            // Cloud-Panel ID validation for Edit
            if (m_bCloudBasedSupported && !String.IsNullOrEmpty(txtPanelProductID.Text))
            {
                if (!ValidateClouID())
                {
                    return;
                }
            }


            // Form fields are copied back only while btnEdit is disabled; otherwise the handler
            // goes straight to the CBS update and publish steps.
            if (btnEdit.Enabled == false)
            {
                if (!ValidateData())
                {
                    return;
                }
                if (m_oPanelData != null)
                {
                    // m_oTempPanelData stays non-null from here until the end of the handler; each
                    // early return below leaves it set.
                    m_oTempPanelData = new object();
                    // Update the LastModfied TimeStmap
                    m_oPanelData.LastModified = System.DateTime.Now;

                    // The four fields are joined with "."; for example "Main St", "Town", "ST",
                    // "12345" becomes "Main St.Town.ST.12345".
                    m_oPanelData.Address = txtStreet.Text + "." +
                        txtCity.Text + "." +
                        txtState.Text + "." +
                        txtZipCode.Text;
                    m_oPanelData.Category = "Punkah";
                    m_oPanelData.Contact = txtContact.Text;
                    m_oPanelData.DataPhone = txtPanelPhone.Text;
                    m_oPanelData.Description = txtDescription.Text;
                    m_oPanelData.Name = txtPanelName.Text.Trim();
                    m_oPanelData.IPAddress = txtIpAddress.Text;
                    m_oPanelData.PanelPort = txtPanelPort.Text;
                    m_oPanelData.VoicePhone = txtVoicePhone.Text;
                    m_oPanelData.TimeOut = txtTimeOut.Text;
                    m_oPanelData.EncryptionType = cmbEncryption.SelectedIndex;
                    m_oPanelData.EncryptionKey = cmbKey.SelectedIndex;
                    m_oPanelData.Datalock = cmbDataLock.SelectedIndex;
                    m_oPanelData.ZoneOffset = (short)udPanelTimeAdjustment.Value;
                    m_oPanelData.PanelNotes = txtAccountNotes.Text;

                    if (!string.IsNullOrEmpty(txtRegionName.Text))
                    {
                        // Country takes the key of the first region whose value equals the trimmed
                        // text; no match or empty text leaves Country unchanged.
                        foreach (var item in GlobalSettings.CGlobalSettings._tzRegions)
                        {
                            if (item.Value.ToString() == txtRegionName.Text.Trim())
                            {
                                m_oPanelData.Country = item.Key;
                                break;
                            }
                        }//foreach
                    }//if


                    //ticket# 1690136
                    if (m_bCellularSupported)
                    {
                        // cmbCellularConnector.SelectedIndex must be a valid index into
                        // CellularData.
                        m_oPanelData.CellularData[cmbCellularConnector.SelectedIndex].MEID = txtMEID.Text;
                        m_oPanelData.CellularData[cmbCellularConnector.SelectedIndex].CellularPhoneNumber = txtCellNumber.Text;
                        m_oPanelData.CellularData[cmbCellularConnector.SelectedIndex].CellularIPAddress = txtCellularIPAddress.Text;
                        int port = 0;
                        // Non-numeric port text stores 0, since TryParse sets the out value to 0
                        // on failure.
                        int.TryParse(txtCellularPort.Text, out port);
                        m_oPanelData.CellularData[cmbCellularConnector.SelectedIndex].CellularPort = port;
                        m_oPanelData.CellularData[cmbCellularConnector.SelectedIndex].CellularDescription = txtCellularDescription.Text;

                        //Ticket-350
                        m_oPanelData.CellularData[cmbCellularConnector.SelectedIndex].UseVPN = chkUseVPN.Checked;
                    }

                    // Update Panel ID
                    if (m_bCloudBasedSupported && m_oPanelData.AccountPanelMappingData != null)
                    {
                        m_oPanelData.AccountPanelMappingData.PanelID = txtPanelProductID.Text;
                    }

                    //ticket# 1690136
                    if (m_oPanelData.PanelType == (int)RPSPanelType.IRPS271DN1150c00006 ||
                        m_oPanelData.PanelType == (int)RPSPanelType.IRPS271DN1150c00005 ||
                        m_oPanelData.PanelType == (int)RPSPanelType.IRPS271DN1150c00002 ||
                        m_oPanelData.PanelType == (int)RPSPanelType.IRPS271DN1150c0000b ||
                        m_oPanelData.PanelType == (int)RPSPanelType.IRPS271DN1150c0000a)
                    {
                        // Version index 1 moves each of these five types to the type code three
                        // above it.
                        if (cboPanelVersion.SelectedIndex == 1)
                        {
                            short oldPanelType = 3;
                            m_oPanelData.PanelType = Convert.ToInt16(m_oPanelData.PanelType + oldPanelType);
                        }
                    }
                    //End ticket# 1690136

                    try
                    {
                        // These iRPS2 and iRPS3 types need a timezone. Without one, the two wired
                        // types are switched to the c0000a and c0000b codes and the handler
                        // returns without closing; the fields already copied above stay on
                        // m_oPanelData.
                        if (m_oPanelData.PanelType == (int)RPSPanelType.iRPS2Radio90 || m_oPanelData.PanelType == (int)RPSPanelType.iRPS2Hybrid90 ||
                             m_oPanelData.PanelType == (int)RPSPanelType.iRPS2RadioQuicklink || m_oPanelData.PanelType == (int)RPSPanelType.iRPS2RadioBlue ||
                             m_oPanelData.PanelType == (int)RPSPanelType.iRPS2RadioGreen || m_oPanelData.PanelType == (int)RPSPanelType.iRPS2RadioAmber ||
                             m_oPanelData.PanelType == (int)RPSPanelType.iRPS2LAN || m_oPanelData.PanelType == (int)RPSPanelType.iRPS2Radio ||
                             m_oPanelData.PanelType == (int)RPSPanelType.iRPS2Hybrid ||
                             m_oPanelData.PanelType == (int)RPSPanelType.iRPS2Wired || m_oPanelData.PanelType == (int)RPSPanelType.IRPS3Wired)
                        {
                            if (cbotimezone.SelectedIndex == -1 || cbotimezone.Text == string.Empty)
                            {
                                if (m_oPanelData.PanelType == (int)RPSPanelType.iRPS2Wired)
                                {
                                    m_oPanelData.PanelType = (short)RPSPanelType.IRPS271DN1150c0000a;
                                }
                                if (m_oPanelData.PanelType == (int)RPSPanelType.IRPS3Wired)
                                {
                                    m_oPanelData.PanelType = (short)RPSPanelType.IRPS271DN1150c0000b;
                                }
                                throw new ExceptionHandler.RAMVGeneralException("Timezone is not selected. Please select the valid Timezone and Edit the Panel type.");
                            }
                        }
                    }
                    catch (ExceptionHandler.RAMVGeneralException exception)
                    {
                        DataBaseManager.CErrorLog.GetInstance().ShowMessage(exception);
                        return;
                    }
                    if (grpUnattendedMode.Enabled)
                    {
                        if (!WriteUnattendedInfo())
                        {
                            return;
                        }
                    }

                    if (grpAdditionalInfo.Enabled)
                    {

                        if (m_oPanelData.PanelType == (short)RPSPanelType.iViperLegacyPanel ||
                        m_oPanelData.PanelType == (short)RPSPanelType.iViper2Panel)
                        {
                            // The stored country code is one-based, so combo index 0 stores 1.
                            m_oPanelData.CountryCode = cmbCountryCode.SelectedIndex + 1; // Ticket#335
                            if (m_oPanelData.PanelType == (short)RPSPanelType.iViperLegacyPanel)
                            {
                                m_oPanelData.WSNSystem = cmbWSNSystem.SelectedIndex;//RAMV1 Ask/Respond Option
                            }
                            m_oPanelData.AutoSyncEnable = chkAutoSync.Checked;
                            m_oPanelData.Ack1 = (int)txtAck1.Value;
                            m_oPanelData.Ack2 = (int)txtAck2.Value;
                            m_oPanelData.CharTimeOut = (int)txtCharTimeOut.Value;
                            string offsetHrsMins = cbotimezone.Text;
                            // Matches the first "(", "+" or "-" followed by two digits and a
                            // colon; Replace then removes every occurrence of that text, not only
                            // the first. With no match, HoursUTC and MinsUTC keep their previous
                            // values.
                            string s = "[\\(\\+\\-][0-9][0-9][\\:]";
                            System.Text.RegularExpressions.Match matchoffsetHrsMins =
                                System.Text.RegularExpressions.Regex.Match(offsetHrsMins,
                                                            s,
                                                             System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.ExplicitCapture);
                            if (matchoffsetHrsMins.Success)
                            {
                                string timezone = offsetHrsMins.Replace(matchoffsetHrsMins.Value, "").ToString().Replace("00 ", "");

                                // The Greenwich entry is compared as a whole string and stored as
                                // a zero offset without slicing.
                                if (timezone == "(GMT) Greenwich Mean Time  Dublin  Edinburgh  Lisbon  London")
                                {
                                    m_oPanelData.HoursUTC = 0;
                                    m_oPanelData.MinsUTC = 0;
                                }
                                else
                                {
                                    // After the match and every "00 " are removed, hours come from
                                    // characters 1 to 3 and minutes from 5 to 6. The remainder
                                    // must be at least 7 characters long and both slices must
                                    // parse as numbers, or Substring or Convert throws.
                                    string hrs = timezone.Substring(1, 3);
                                    string mnts = timezone.Substring(5, 2);

                                    // Viper panels store the hour with its sign inverted, unlike
                                    // the iRPS2 branch below.
                                    m_oPanelData.HoursUTC = -Convert.ToDouble(hrs);
                                    m_oPanelData.MinsUTC = Convert.ToInt32(mnts);
                                }
                            }
                        }
                        else if (m_oPanelData.PanelType == (int)RPSPanelType.iRPS2Wired ||
                            m_oPanelData.PanelType == (int)RPSPanelType.IRPS3Wired ||
                            m_oPanelData.PanelType == (int)RPSPanelType.iRPS2LAN ||
                            m_oPanelData.PanelType == (int)RPSPanelType.iRPS2Radio ||
                            m_oPanelData.PanelType == (int)RPSPanelType.iRPS2Hybrid||
                            m_oPanelData.PanelType == (int)RPSPanelType.iRPS2RadioBlue ||
                            m_oPanelData.PanelType == (int)RPSPanelType.iRPS2RadioGreen ||
                            m_oPanelData.PanelType == (int)RPSPanelType.iRPS2RadioAmber ||
                            m_oPanelData.PanelType == (int)RPSPanelType.iRPS2RadioQuicklink ||
                            m_oPanelData.PanelType == (int)RPSPanelType.iRPS2Radio90 ||
                            m_oPanelData.PanelType == (int)RPSPanelType.iRPS2Hybrid90
                            )
                        {
                            string offsetHrsMins = cbotimezone.Text;


                            // Index 0 means daylight saving off; every other index turns it on.
                            if (cbodaylightsaving.SelectedIndex == 0)
                            {
                                m_oPanelData.IsDaylightSaving = false;
                            }
                            else
                            {
                                m_oPanelData.IsDaylightSaving = true;
                            }

                            // SelectedItem must be a KeyValuePair<string, int>; with nothing
                            // selected the unboxing throws.
                            m_oPanelData.iDayLightSavingTime = ((KeyValuePair<string, int>)cbodaylightsaving.SelectedItem).Value;

                            string s = "[\\(\\+\\-][0-9][0-9][\\:]";
                            System.Text.RegularExpressions.Match matchoffsetHrsMins =
                                System.Text.RegularExpressions.Regex.Match(offsetHrsMins,
                                        s,
                                        System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.ExplicitCapture);
                            if (matchoffsetHrsMins.Success)
                            {
                                string timezone = offsetHrsMins.Replace(matchoffsetHrsMins.Value, "").ToString().Replace("00 ", "");
                                if (timezone == "(GMT) Greenwich Mean Time  Dublin  Edinburgh  Lisbon  London")
                                {
                                    m_oPanelData.HoursUTC = 0;
                                    m_oPanelData.MinsUTC = 0;
                                }
                                else
                                {
                                    // Same parsing as the Viper branch, but the hour sign is kept
                                    // as read.
                                    string hrs = timezone.Substring(1, 3);
                                    string mnts = timezone.Substring(5, 2);

                                    m_oPanelData.HoursUTC = Convert.ToDouble(hrs);
                                    m_oPanelData.MinsUTC = Convert.ToInt32(mnts);
                                }
                            }

                            // Languages are saved for the LAN, Radio and Hybrid families only, not
                            // for the wired types.
                            if (m_oPanelData.PanelType == (int)RPSPanelType.iRPS2LAN ||
                                m_oPanelData.PanelType == (int)RPSPanelType.iRPS2Radio ||
                                m_oPanelData.PanelType == (int)RPSPanelType.iRPS2Hybrid||
                                m_oPanelData.PanelType == (int)RPSPanelType.iRPS2RadioBlue ||
                                m_oPanelData.PanelType == (int)RPSPanelType.iRPS2RadioGreen ||
                                m_oPanelData.PanelType == (int)RPSPanelType.iRPS2RadioAmber ||
                                m_oPanelData.PanelType == (int)RPSPanelType.iRPS2RadioQuicklink ||
                                m_oPanelData.PanelType == (int)RPSPanelType.iRPS2Radio90 ||
                                m_oPanelData.PanelType == (int)RPSPanelType.iRPS2Hybrid90
                                )
                            {
                                m_oPanelData.FirstLanguage = cboFirstLanguage.SelectedIndex;
                                m_oPanelData.SecondLanguage = cboSecondLanguage.SelectedIndex;
                            }
                        }
                    }
                }

                // The clone is taken after the form fields are copied but before the panel type
                // switch below, so it keeps the type and the encryption, timeout and port values
                // that held before the switch.
                m_oTempPanelData = m_oPanelData.Clone();
                // Update PanelType

                if ((m_oPanelData.GUID != "" && cmbPanelType.Items.Count != 0) ||
                    (m_oPanelData.GUID != "" && cboPanelVersion.Visible && cmbPanelType.Items.Count != 0))


                {
                    int oldPanelType = m_oPanelData.PanelType;
                    // cmbPanelType must have an SPanelType selected; a null SelectedItem throws
                    // here.
                    int newPanelType = ((SPanelType)cmbPanelType.SelectedItem).nPanelTypeId;
                    if (m_oPanelData.PanelType != newPanelType)
                    {
                        // Change the WSN Data to valid data
                        ChangeWSNData(cmbCountryCode.SelectedIndex);

                        // PanelType is assigned only after ChangePifDataFile succeeds, so a
                        // failure returns with the old type still set, although ChangeWSNData has
                        // already run.
                        if (!ChangePifDataFile(newPanelType))
                        {
                            return;//ticket#797
                        }

                        m_oPanelData.PanelType = (short)newPanelType;

                        // Viper types get the fixed Viper timeout and port when switched to.
                        if (m_oPanelData.PanelType == (int)RPSPanelType.iViperLegacyPanel)
                        {
                            m_oPanelData.TimeOut = VIPER_DM_PANELTIMEOUT;
                            m_oPanelData.UnattendedStatus = (short)STATUS_OPTION.iStatusOptionStatusPres;
                            m_oPanelData.PanelPort = VIPER_DM_PANELsPORT;

                        }

                        if (m_oPanelData.PanelType == (int)ViperPanelType.DN1150c00002)
                        {
                            m_oPanelData.TimeOut = VIPER_DM_PANELTIMEOUT;
                            m_oPanelData.PanelPort = VIPER_DM_PANELsPORT;

                        }

                        // old viper panel with new panel types
                        if ((oldPanelType >= 49 && oldPanelType <= 51) || (oldPanelType >= 63 && oldPanelType <= 65))
                        {
                            if (m_oPanelData.PanelType >= (short)RPSPanelType.iRPS2Radio90 && m_oPanelData.PanelType <= (short)RPSPanelType.iRPS2RadioQuicklink)
                            {
                                DataTable dtCellularInfo = new System.Data.DataTable
                                {
                                    Columns =
                                {
                                    C_PanelGUID,
                                    C_MEID,
                                    C_CellularNumber,
                                    C_CellularIPAddress,
                                    C_CellularPort,
                                    C_UseVPN,
                                    C_DataPlanID,
                                    C_DataPlanName,
                                    C_SimpleName,
                                    C_DataPlanMax,
                                    C_SMSMax,
                                    C_CellularDescription
                                }
                                };

                                CCellularData celdata = new CCellularData();
                                DataRow row = dtCellularInfo.NewRow();
                                row[C_PanelGUID] = m_oPanelData.GUID;
                                row[C_MEID] = celdata.MEID;
                                row[C_CellularNumber] = celdata.CellularPhoneNumber;
                                row[C_CellularIPAddress] = celdata.CellularIPAddress;

                                row[C_CellularPort] = celdata.CellularPort;
                                row[C_UseVPN] = celdata.UseVPN;
                                row[C_DataPlanID] = celdata.DataPlanID;
                                row[C_DataPlanName] = celdata.DataPlanName;
                                row[C_SimpleName] = celdata.SimpleName;
                                row[C_DataPlanMax] = celdata.DataPlanMax;
                                row[C_SMSMax] = celdata.SMSMax;
                                row[C_CellularDescription] = celdata.CellularDescription;



                                m_oPanelData.IsCellularSupport = true;

                                DataBaseManager.CDatabaseManager.GetInstance().InsertRecord(
                                    DataBaseManager.DataType.CellularData, row);

                                DataBaseManager.CDatabaseManager.GetInstance().InsertRecord(
                                   DataBaseManager.DataType.CellularData, row);

                            }
                        }

                        //ticket#1690136
                        if (m_oPanelData.PanelType >= (int)RPSPanelType.IRPS271DN1150c00007 && m_oPanelData.PanelType <= (int)RPSPanelType.IRPS3Wired && m_oPanelData.CellularData.Count == 0
                            || m_oPanelData.PanelType >= (int)RPSPanelType.iRPS2Radio90 && m_oPanelData.PanelType <= (int)RPSPanelType.iRPS2Hybrid90 && m_oPanelData.CellularData.Count == 1)
                        {
                            DataTable dtCellularInfo = new System.Data.DataTable
                            {
                                Columns =
                                {
                                    C_PanelGUID,
                                    C_MEID,
                                    C_CellularNumber,
                                    C_CellularIPAddress,
                                    C_CellularPort,
                                    C_UseVPN,
                                    C_DataPlanID,
                                    C_DataPlanName,
                                    C_SimpleName,
                                    C_DataPlanMax,
                                    C_SMSMax,
                                    C_CellularDescription
                                }
                            };
                            CCellularData cellualrData = new CCellularData();
                            DataRow rows = dtCellularInfo.NewRow();
                            rows[C_PanelGUID] = m_oPanelData.GUID;
                            rows[C_MEID] = cellualrData.MEID;
                            rows[C_CellularNumber] = cellualrData.CellularPhoneNumber;
                            rows[C_CellularIPAddress] = cellualrData.CellularIPAddress;
                            rows[C_CellularPort] = cellualrData.CellularPort;
                            rows[C_UseVPN] = cellualrData.UseVPN;
                            rows[C_DataPlanID] = cellualrData.DataPlanID;
                            rows[C_DataPlanName] = cellualrData.DataPlanName;
                            rows[C_SimpleName] = cellualrData.SimpleName;
                            rows[C_DataPlanMax] = cellualrData.DataPlanMax;
                            rows[C_SMSMax] = cellualrData.SMSMax;
                            rows[C_CellularDescription] = cellualrData.CellularDescription;

                            m_oPanelData.IsCellularSupport = true;

                            DataBaseManager.CDatabaseManager.GetInstance().InsertRecord(DataBaseManager.DataType.CellularData, rows);
                        }

                        // old viper panel with new panel types
                        if ((((oldPanelType >= 49) && (oldPanelType <= 51)) || ((oldPanelType >= 63) && (oldPanelType <= 65)) || ((oldPanelType >= 66) && (oldPanelType <= 73)) || ((oldPanelType >= 74) && (oldPanelType <= 76))))
                        {
                            if (m_oPanelData.PanelType >= (short)RPSPanelType.iRPS2Radio90 && m_oPanelData.PanelType <= (short)RPSPanelType.iRPS2RadioQuicklink)
                            {
                                DataTable dtPanelAccountMapping = new System.Data.DataTable
                                {
                                    Columns =
                                {
                                    C_PanelGUID,
                                    C_PanelID,
                                    C_RSCToken,
                                    C_IsRegistered,
                                    C_IsConnected,
                                    C_LicenseExpire,
                                    C_LastStatusDateTime
                                }
                                };
                                DataRow row = dtPanelAccountMapping.NewRow();
                                AccountPanelMapping panelAccount = new AccountPanelMapping();
                                row[C_PanelGUID] = m_oPanelData.GUID;
                                row[C_PanelID] = panelAccount.PanelID;
                                row[C_RSCToken] = panelAccount.RSCToken;
                                row[C_IsRegistered] = panelAccount.IsRegistered;
                                row[C_IsConnected] = panelAccount.IsConnected;
                                row[C_LicenseExpire] = panelAccount.LicenseExpire;
                                row[C_LastStatusDateTime] = panelAccount.LastStatusDateTime;
                                DataBaseManager.CDatabaseManager.GetInstance().InsertRecord(DataBaseManager.DataType.PanelAccountMapping, row);
                            }
                        }
                        // These panels should have Encryption AES
                        if (m_oPanelData.PanelType == (int)RPSPanelType.iRPS2Wired ||
                            m_oPanelData.PanelType == (int)RPSPanelType.IRPS3Wired ||
                            m_oPanelData.PanelType == (int)RPSPanelType.iRPS2Radio90 ||
                            m_oPanelData.PanelType == (int)RPSPanelType.iRPS2Hybrid90)
                        {
                            m_oPanelData.EncryptionType = (int)CEncryptionType.ENCRYPTION_N_BIT_AES;
                            m_oPanelData.EncryptionKey = (int)CEncryptionKey.KEY_SECOND;
                            m_oPanelData.UpgradeAccountID((int)m_oPanelData.PanelType);

                            // To update the Hours and mins

                            if (oldPanelType >= (short)RPSPanelType.IRPS271DN1150c00007 && oldPanelType <= (short)RPSPanelType.IRPS271DN1150c0000c)
                            {
                                TimeSpan utcOffset = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
                                string offsetTime = utcOffset.Hours.ToString("00");
                                string offsetMinutes = utcOffset.Minutes.ToString("00").Replace("-", "");
                                // When TimeZoneInformation reports DST_TIME_ZONE, one hour is
                                // taken off, so a +02:00 offset read in that state stores 1.
                                if (TimeZoneInformation.GetCurrentdaylightFromTZ == (uint)TimeConstants.DST_TIME_ZONE)
                                {
                                    offsetTime = (utcOffset.Hours - 1).ToString("00");
                                }
                                m_oPanelData.HoursUTC = Convert.ToDouble(offsetTime);
                                m_oPanelData.MinsUTC = Convert.ToInt32(offsetMinutes);
                                m_oPanelData.UpdateDaylightSaving = false;
                            }
                        }

                        // int.Parse throws if TimeOut is not numeric. Timeouts above 15 are reset
                        // to VIPER_DM_PANELTIMEOUT; 15 and below are kept.
                        if ((newPanelType == (int)RPSPanelType.IRPS271DN1150c0000a ||
                            newPanelType == (int)RPSPanelType.IRPS271DN1150c0000b ||
                            newPanelType == (int)RPSPanelType.IRPS271DN1150c0000c ||
                            newPanelType == (int)RPSPanelType.iRPS2Wired ||
                            newPanelType == (int)RPSPanelType.IRPS3Wired ||
                            newPanelType == (int)RPSPanelType.iRPS2LAN ||
                            newPanelType == (int)RPSPanelType.iRPS2Radio ||
                            newPanelType == (int)RPSPanelType.iRPS2Hybrid ||
                            newPanelType == (int)RPSPanelType.iRPS2RadioBlue ||
                            newPanelType == (int)RPSPanelType.iRPS2RadioGreen ||
                            newPanelType == (int)RPSPanelType.iRPS2RadioAmber ||
                            newPanelType == (int)RPSPanelType.iRPS2Radio90 ||
                            newPanelType == (int)RPSPanelType.iRPS2Hybrid90 ||
                            newPanelType == (int)RPSPanelType.iRPS2RadioQuicklink ||
                            newPanelType == (int)RPSPanelType.iRPS2LAN90
                            
                            ) &&
                            int.Parse(m_oPanelData.TimeOut) > 15)
                        {
                            m_oPanelData.TimeOut = VIPER_DM_PANELTIMEOUT;
                        }
                    }

                    v2Tov3Conversion = false;
                }
                // This runs after the type switch, so UOM handling sees the new panel type.
                UpdateUOMInfo();//--RPS2.2-ADD
                // These checks only show a notice and the dialog still closes with OK. With
                // neither cell available, a count other than 1 or 2 shows nothing.
                if (m_bCellularSupported)
                {
                    if (!IsPrimaryCellavaialble)
                    {
                        if (!IsSecondaryCellavaialble)
                        {
                            if (m_CellularCount == 2)
                            {
                                UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(RAMV.PanelStringID.STR_DataLocked), m_oResourceManger.GetResourceString(RAMV.PanelStringID.STR_AddPanelWizard), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else if (m_CellularCount == 1)
                            {
                                UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(RAMV.PanelStringID.STR_Default), m_oResourceManger.GetResourceString(RAMV.PanelStringID.STR_AddPanelWizard), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                    }
                    else
                    {
                        if (!IsSecondaryCellavaialble)
                            UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString(RAMV.PanelStringID.STR_KeyRequired), m_oResourceManger.GetResourceString(RAMV.PanelStringID.STR_AddPanelWizard), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            // Separate method to check developers support
            if (!CheckRPSDeveloperSupport() && CBSLegacyway)
            {
                UpdatePanelDetailstoCBS();
            }

            //Publish Panel Details
            if (m_oPanelData.PanelType >= (int)RPSPanelType.iRPS2Radio90 && m_oPanelData.PanelType <= (int)RPSPanelType.iRPS2RadioQuicklink)
            {
                // Publish failures are only logged; the dialog still returns OK.
                try
                {
                    PublishPanelDetails(m_oPanelData);
                }
                catch (Exception ex)
                {
                    logInfo.WriteExceptionLog(ex, "CPanelDataView", "btnOk_Click");
                }
            }

            m_oTempPanelData = null;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Applies only when UOM is shown and the panel type is one of the listed cases; other
        /// types leave the UOM fields untouched.
        /// </summary>
        private void UpdateUOMInfo()
        {
            if (GlobalSettings.CUOMSettings.bShowUOM)
            {
                short oldPanelType = m_oPanelData.PanelType;
                // Switches on the current type, which btnOk has already updated.
                switch (oldPanelType)
                {
                    case (short)RPSPanelType.iRPSPanel:
                    case (short)RPSPanelType.iViperLegacyPanel:
                    case (short)RPSPanelType.iRPS2Wired:
                    case (short)RPSPanelType.IRPS3Wired:
                    case (short)RPSPanelType.iRPS2Hybrid:
                    case (short)RPSPanelType.iRPS2LAN:
                    case (short)RPSPanelType.iRPS2Radio:
                    case (short)RPSPanelType.iRPS2Hybrid90:
                    case (short)RPSPanelType.iRPS2Radio90:
                    case (short)RPSPanelType.iRPS2RadioBlue:
                    case (short)RPSPanelType.iRPS2RadioGreen:
                    case (short)RPSPanelType.iRPS2RadioAmber:
                    case (short)RPSPanelType.iRPS2RadioQuicklink:
                    //---RPS2.7
                    case (short)RPSPanelType.IRPS271DN1150c00002:
                    case (short)RPSPanelType.IRPS271DN1150c00005:
                    case (short)RPSPanelType.IRPS271DN1150c00006:
                    case (short)RPSPanelType.IRPS271DN1150c00007:
                    case (short)RPSPanelType.IRPS271DN1150c00008:
                    case (short)RPSPanelType.IRPS271DN1150c00009:
                    case (short)RPSPanelType.IRPS271DN1150c0000a:
                    case (short)RPSPanelType.IRPS271DN1150c0000b:
                    case (short)RPSPanelType.IRPS271DN1150c0000c:

                        //---RPS2.7

                        int actionMask = BuildActionMask();
                        // The decimal is cast to short before widening to int, so it must fit in a
                        // short or the cast throws.
                        int panelTimeAdjustment = (short)udPanelTime.Value;
                        // Only panels with a GUID are written to the database; the mask and offset
                        // are set on m_oPanelData either way.
                        if (m_oPanelData.GUID != "")
                        {
                            // Save the UOM data into Panel_UOM_Action table-Panel exists
                            WriteUOMInfoInDatabase(actionMask, panelTimeAdjustment);
                        }
                        m_oPanelData.lUOMActionMask = actionMask;
                        m_oPanelData.lUOMZoneOffset = (int)udPanelTime.Value;
                        break;
                }

            }
        }

        /// <summary>
        /// Fills the unattended-mode, VPN and time-window controls from m_oPanelData; the controls
        /// are enabled only when editing and the mode is not n/a.
        /// </summary>
        private void UpdateUnattendedInfo()
        {
            bool isReadable = !AllowDataEdit;
            string s_timeWindow = string.Empty;

            int timewindow = 0;
            long panel_sync_option;
            int sync_option = 0;
            int history_retrieval_option = 0;
            int local_pointer_patch = 0;
            int date_time_setting = 0;
            int unattended_mode = 0;//ticket#1796087

            cmbUnattendedMode.Items.Clear();
            cmbUnattendedMode.Items.Add("TextItemNA");
            cmbUnattendedMode.Items.Add("TextItemEnable");
            cmbUnattendedMode.Items.Add("TextItemInhibit");
            cmbUnattendedMode.Items.Add("TextItemLocal");
            cmbUnattendedMode.Items.Add("TextItemUDL");

            cmbVPN.Items.Clear();
            Tuple<string, string> nameItem = new Tuple<string, string>("1",
                                             "TextItemNA");
            
            cmbVPN.Items.Add(nameItem);

            CVPNSettings vpn = CVPNSettings.GetInstance();
            // The n/a VPN entry stays selected unless a VPN with the panel's VPNID is found; if
            // several match, the last one wins.
            cmbVPN.SelectedIndex = 0;
          
            for (short i = 0; i < vpn.Count; i++)
            {
                RAMV.DataStorage.CVPNData data = vpn.Items(i);
                Tuple<string, string> item = new Tuple<string, string>(data.VPNID, data.VPNConnectionName);

                cmbVPN.Items.Add(item);
                if (data.VPNID == m_oPanelData.VPNID)
                {
                    cmbVPN.SelectedItem = item;
                }
            }
            cmbVPN.ValueMember = "Item1";
            cmbVPN.DisplayMember = "Item2";

            s_timeWindow = (m_oPanelData.TimeWindowAssignment);
            panel_sync_option = m_oPanelData.PanelSyncOption;

            if (grpUnattendedMode.Enabled)
            {
                DataTable dbWindowList = DataBaseManager.CDatabaseManager.GetInstance().GetDataTable(DataBaseManager.TableType.TimeWindow);
                m_oWindowList.Clear();
                cmbTimeWindow.Items.Clear();
                cmbTimeWindow.Items.Add(m_oResourceManger.GetResourceString(RAMV.PanelStringID.STR_NotSchedule));
                m_oWindowList.Add(RAMV.DataBaseManager.CDatabaseManager.NOTSCHEDULE_UID);
                foreach (DataRow row in dbWindowList.Rows)
                {
                    cmbTimeWindow.Items.Add(row[RAMV.DataBaseManager.CDatabaseManager.WINDOW_NAME]);
                    m_oWindowList.Add((string)row[RAMV.DataBaseManager.CDatabaseManager.TIMEWINDOW_APPID].ToString());

                    if (s_timeWindow == row[RAMV.DataBaseManager.CDatabaseManager.TIMEWINDOW_APPID].ToString())
                    {
                        // m_oWindowList is kept parallel to cmbTimeWindow with the not-scheduled
                        // entry at index 0, so the list index of a match is also its combo index.
                        // A stored window with no match stays at 0.
                        timewindow = m_oWindowList.Count - 1; // since we are storing 'GUID NULL' at index 0;
                    }
                }

                // Sync bits are tested in order and the first hit wins: 16 gives 1, 32 gives 2,
                // 1024 or 4096 gives 3, anything else 0. For example 19 (16 + 2 + 1) gives sync
                // option 1, history retrieval 1, pointer checked and date/time checked.
                if ((panel_sync_option & 16L) == 16L)
                {
                    sync_option = 1;
                }
                else if ((panel_sync_option & 32L) == 32L)
                {
                    sync_option = 2;
                }
                    else if((panel_sync_option & 1024L) == 1024L
                      || (panel_sync_option & 4096L) == 4096L)
                    {
                        sync_option = 3;
                }
                else
                {
                    sync_option = 0;
                }

                // Bit 2 drives both the history retrieval option and the pointer check box; bit 1
                // drives the date/time check box.
                if ((panel_sync_option & 2L) == 2L)
                {
                    history_retrieval_option = 1;
                    local_pointer_patch = 1;
                }
                else
                {
                    history_retrieval_option = 0;
                    local_pointer_patch = 0;
                }

                if ((panel_sync_option & 1L) == 1L)
                {
                    date_time_setting = 1;
                }
                else
                {
                    date_time_setting = 0;
                }

                unattended_mode = m_oPanelData.UnattendedStatus;
                //ticket#1796087
                cmbUnattendedMode.SelectedIndex = 0;      // n/a
                // Only Enable, Local and VPN are mapped here; any other stored status leaves the
                // n/a entry at index 0 selected.
                if (unattended_mode == (int)STATUS_OPTION.iStatusOptionEnable)
                {
                    cmbUnattendedMode.SelectedIndex = 1;
                }
                else if (unattended_mode == (int)STATUS_OPTION.iStatusOptionLocal)
                {
                    cmbUnattendedMode.SelectedIndex = 2;
                }
                else if (unattended_mode == (int)STATUS_OPTION.iStatusOptionVPN)
                {
                    cmbUnattendedMode.SelectedIndex = 3;
                }

                if (local_pointer_patch == 1)
                {
                    SetPointer.Checked = true;
                }
                else
                {
                    SetPointer.Checked = false;
                }

                if (date_time_setting == 1)
                {
                    chkDateTime.Checked = true;
                }
                else
                {
                    chkDateTime.Checked = false;
                }

                udPanelTimeAdjustment.Value = m_oPanelData.ZoneOffset;

                cmbTimeWindow.SelectedIndex = timewindow;
                // Panels at or above iRPS2LAN show sync option 3 at index 2, so bit 1024 on such a
                // panel selects index 2 rather than 3.
                cmbPanelSyncOption.SelectedIndex = m_oPanelData.PanelType >= (int)RPSPanelType.iRPS2LAN && (int)sync_option == 3 ? 2 : sync_option; //ticket#1689072
                cmbHistoryRetrievalOption.SelectedIndex = history_retrieval_option;
                cmbUnattendedMode.Enabled = !isReadable;
                // These checks compare the combo index directly with STATUS_OPTION values, so the
                // order of items added to cmbUnattendedMode must line up with those values.
                cmbVPN.Enabled = !((isReadable) | (cmbUnattendedMode.SelectedIndex == (int)STATUS_OPTION.iStatusOptionNA) | (cmbUnattendedMode.SelectedIndex == (int)STATUS_OPTION.iStatusOptionEnable));

                SetPointer.Enabled = !((isReadable) | (cmbUnattendedMode.SelectedIndex == (int)STATUS_OPTION.iStatusOptionNA));
                chkDateTime.Enabled = !((isReadable) | (cmbUnattendedMode.SelectedIndex == (int)STATUS_OPTION.iStatusOptionNA));
                udPanelTimeAdjustment.Enabled = !((isReadable) | (cmbUnattendedMode.SelectedIndex == (int)STATUS_OPTION.iStatusOptionNA));

                cmbTimeWindow.Enabled = !((isReadable) | (cmbUnattendedMode.SelectedIndex == (int)STATUS_OPTION.iStatusOptionNA));
                cmbPanelSyncOption.Enabled = !((isReadable) | (cmbUnattendedMode.SelectedIndex == (int)STATUS_OPTION.iStatusOptionNA));
                cmbHistoryRetrievalOption.Enabled = !((isReadable) | (cmbUnattendedMode.SelectedIndex == (int)STATUS_OPTION.iStatusOptionNA));

                // While the group is editable and history retrieval is at index 0, the pointer box
                // is forced off and locked, overriding the state set above.
                if ((!((isReadable) | (cmbUnattendedMode.SelectedIndex == (int)STATUS_OPTION.iStatusOptionNA))) & (cmbHistoryRetrievalOption.SelectedIndex == 0))
                {
                    SetPointer.Checked = false;
                    SetPointer.Enabled = false;
                }
            }

            // Connection fields are filled even when the unattended group is disabled.
            txtIpAddress.Text = m_oPanelData.IPAddress;
            txtPanelPort.Text = m_oPanelData.PanelPort;
            txtTimeOut.Text = m_oPanelData.TimeOut;
            cmbEncryption.SelectedIndex = m_oPanelData.EncryptionType;
            udPanelTimeAdjustment.Value = m_oPanelData.ZoneOffset;
        }

        private void InitializeRAMVTextBox()
        {
            // A new RAMVTextBox is assigned to txtPanelName and added to tpPanelInfo; any
            // reference held to the previous control still points to the old one.
            RAMV.RAMVControls.RAMVTextBox ramvTextBox1 = new RAMV.RAMVControls.RAMVTextBox();
            txtPanelName = ramvTextBox1;
            this.tpPanelInfo.Controls.Add(txtPanelName);
            txtPanelName.AcceptsReturn = true;

            // txtPanelName
            this.txtPanelName.Font = new System.Drawing.Font(RAMV.UTIL.ResourceProvider.GetValue("Fetch_dp.MAX_SQL_LENGTH"), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            this.txtPanelName.Location = new System.Drawing.Point(144, 9);
            // Names are capped at 32 characters. btnOk trims the text before storing it.
            this.txtPanelName.MaxLength = 32;
            this.txtPanelName.Name = RAMV.UTIL.ResourceProvider.GetValue("Fetch_dp.empty");
            this.txtPanelName.Size = new System.Drawing.Size(184, 20);
            this.txtPanelName.TabIndex = 1;
            this.txtPanelName.Text = RAMV.UTIL.ResourceProvider.GetValue("Fetch_dp.empty");

        }

        /// <summary>
        /// Returns true only when the file at RP_Developer_Path exists and one of its lines is the
        /// RPS_Developer marker; a missing file gives false.
        /// </summary>
        bool CheckRPSDeveloperSupport()
        {
            bool _developerFlag = false;
            try
            {
                // Any read error is treated as no developer support.
                if (File.Exists(RAMV.UTIL.ResourceProvider.GetValue("RP_Developer_Path")))
                {
                    List<string> lines = new List<string>();

                    // All lines are read and the reader is closed before the check, so the file is
                    // not held open while matching.
                    using (StreamReader rdr = new StreamReader(new FileStream(RAMV.UTIL.ResourceProvider.GetValue("RP_Developer_Path"), FileMode.Open, FileAccess.Read)))
                    {
                        string line = string.Empty;
                        while ((line = rdr.ReadLine()) != null)
                        {
                            lines.Add(line);
                        }
                    }
                    if (lines != null && lines.Count > 0)
                    {
                        // The marker must match a whole line exactly, with no trimming and with
                        // case counted.
                        if (lines.Contains(RAMV.UTIL.ResourceProvider.GetValue("RPS_Developer")))
                        {
                            _developerFlag = true;
                        }
                    }

                }
                return _developerFlag;
            }
            catch (Exception)
            {
                return _developerFlag;
            }
        }
    }
}
