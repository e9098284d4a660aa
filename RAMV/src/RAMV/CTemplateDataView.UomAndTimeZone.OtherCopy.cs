/*
 * Drives this partial form's encryption key list, form load and close, the UTC and time zone
 * pickers, the country-to-wireless-system mapping and the UOM tab. The UOM data moves in two
 * directions. UpdateUOMControls reads a stored action mask, or registry defaults when no record
 * exists, and spreads its bits over combo boxes and check boxes. BuildActionMask folds those
 * selections back into one integer, which WriteUOMInfoInDatabase stores under the template's GUID.
 * The time zone handlers share the bKeyDown and bKeyEnter flags: cboTimeZone_KeyDown sets them and
 * the next selection event reads them. Load installs a message filter that FormClosing removes
 * again.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RAMV.ConfigurationSettings;
using RAMV.DataBaseManager;
using RAMV.ExceptionHandler;
using RAMV.DataStorage;
using Microsoft.Win32;
using RAMV.GlobalSettings;

namespace RAMV
{
    
    public partial class CTemplateDataView : CBaseDataViewDialog
    {
        private void UpdateEncryptionKey()
        {
            // Holds each formatted key entry while the loop builds it.
            string strKeyName = CBaseResourceStrings.RESOURCE_EMPTY;
            CEncryptionSettings EncryptionSettings = CEncryptionSettings.GetInstance();
            {
                // The list is filled only while it is empty, so repeated calls add no duplicate
                // entries. Once the list has items, nothing here refreshes it.
                if (cmbKey.Items.Count <= 0)
                {
                    // The "none" entry always comes first, so the stored keys start at index 1.
                    cmbKey.Items.Add(m_oResourceManger.GetResourceString(CBaseResourceStrings.KEYS_STRING_ID_NONE, CBaseResourceStrings.KEYS_STRING_NONE));
                    System.Collections.Generic.List<CEncryptionData> keys = EncryptionSettings.GetEncryptionKeys(128);
                    // A null or empty key list leaves only the "none" entry in the combo box.
                    if (keys != null)
                    {
                        if (keys.Count > 0)
                        {
                            foreach (CEncryptionData key in keys)
                            {
                                // Each entry is the key ID, then the opening bracket constant,
                                // then the key name. Any code that parses the ID back out of the
                                // text depends on this order.
                                strKeyName = key.ID.ToString() + CBaseResourceStrings.INPUT_BRACKET_OPEN + key.Name;
                                cmbKey.Items.Add(strKeyName);
                            }
                        }
                    }
                }
            }
        }

        private void udPanelTimeAdjustment_TextChanged(object sender, System.EventArgs e)
        {
            // Reading Value makes the NumericUpDown parse the text typed so far. Writing it back
            // commits that value on each keystroke instead of only when focus leaves the control.
            udPanelTimeAdjustment.Value = udPanelTimeAdjustment.Value;
        }
        private void CTemplateDataView_Load(object sender, System.EventArgs e)
        {
            // This filter is paired with Application.RemoveMessageFilter in
            // CTemplateDataView_FormClosing. Both steps are needed, or the filter outlives the
            // form.
            msgFilter = new TemplateMessageFilter();
            Application.AddMessageFilter(msgFilter);

            pictureBox1.Image = imageList1.Images[0];
            // Places the product ID label 5 pixels to the right of the image.
            lblPanelProductID.Left = pictureBox1.Right + 5;
            if (this.isOSKMapped)
            {
                // When isOSKMapped is set, these two labels get the pager and retries captions,
                // each followed by the colon constant.
                label6.Text = CBaseResourceStrings.EVENT_PAGER + CBaseResourceStrings.COLON;
                label7.Text = CBaseResourceStrings.RETRIES_STRING + CBaseResourceStrings.COLON;
            }
            // Moves the upgrade-failure label to 20 pixels above the additional-info group and
            // keeps its X position.
            lblPifUpgradeFailedError.Location = new Point(lblPifUpgradeFailedError.Location.X, grpAdditionalInfo.Location.Y - 20);
        }

        private void cmbKey_MouseHover(object sender, System.EventArgs e)
        {
            // Shows the full text of the selected key as a tooltip, since a long key name may not
            // fit in the combo box.
            m_oToolTip.SetToolTip(cmbKey, cmbKey.Text);
        }

        private void nmrHoursUTC_ValueChanged(object sender, System.EventArgs e)
        {
            // At an hour value of 13 or -12, the minutes are forced to 0 and the minute control is
            // locked, so no minute offset can be added at either end.
            if(nmrHoursUTC.Value == (decimal)13 || nmrHoursUTC.Value == (decimal)-12)
            {
                nmrMinUTC.Value = (decimal)0;
                nmrMinUTC.Enabled = false;
            }
            else
            {
                // Other hours re-enable the minutes only when editing is allowed, so a read-only
                // form keeps the control disabled.
                nmrMinUTC.Enabled = m_bAllowDataEdit;
            }
        }

        /// <summary>
        /// Setting this flag rebuilds the window title and then applies access rights through
        /// UpdateScreenAccess.
        /// </summary>
        public override bool AllowDataEdit
        {
            get
            {
                return m_bAllowDataEdit;
            }
            set
            {
                m_bAllowDataEdit = value;

                // An editable form is always titled with the summary text, the separator and
                // "new". A read-only form gets the read-only text instead.
                if (m_bAllowDataEdit)
                {
                    this.Text = m_oResourceManger.GetResourceString(CBaseResourceStrings.CUSTOMER_STRING_ID_CUSTOMER_SUMMARY, CBaseResourceStrings.CUSTOMER_STRING_CUSTOMER_SUMMARY) + CBaseResourceStrings.CUSTOMER_DETAIL_SEPERATOR + m_oResourceManger.GetResourceString(CBaseResourceStrings.CUSTOMER_STRING_ID_NEW, CBaseResourceStrings.CUSTOMER_STRING_NEW);
                }
                else
                {
                    this.Text = m_oResourceManger.GetResourceString(CBaseResourceStrings.CUSTOMER_STRING_ID_CUSTOMER_SUMMARY, CBaseResourceStrings.CUSTOMER_STRING_CUSTOMER_SUMMARY) + CBaseResourceStrings.CUSTOMER_DETAIL_SEPERATOR + m_oResourceManger.GetResourceString(CBaseResourceStrings.EVENT_STRING_ID_READ_ONLY, CBaseResourceStrings.EVENT_STRING_READ_ONLY);
                }
                // Runs after the title is set, so the controls follow the new m_bAllowDataEdit
                // value.
                UpdateScreenAccess();
            }
        }
        
        public override bool IsNewTemplate
        {
            get
            {
                return m_bIsNewTemplate;                
            }

            set
            {
                m_bIsNewTemplate = value;
            }
        }

        public override object Data
        {
            get
            {
                // Returns the same object the form edits, so changes made on screen show up in it.
                return m_oTemplateData;
            }
            set
            {
                // The explicit cast throws InvalidCastException if the value is not a
                // CAccountData. A null value passes through the cast.
                m_oTemplateData = (RAMV.DataStorage.CAccountData)value;
                // m_bLoadFirstTime is true only while PopulateScreenWithData runs. Event handlers
                // fired during the fill can tell it apart from user edits.
                m_bLoadFirstTime = true;
                PopulateScreenWithData(); // populate the screen with data we have
                m_bLoadFirstTime = false;
            }
        }
        private void cboTimeZone_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Nothing happens while the list is dropped down. The work is done only for changes
            // made with the list closed.
            if (cboTimeZone.DroppedDown == false)
            {
                // This is the Down-arrow path: cboTimeZone_KeyDown set bKeyDown just before this
                // event.
                if (bKeyDown == true)
                {
                    // Col2 holds the region name that is looked up in dataComplete.
                    string sRow = (string)(cboTimeZone.SelectedItem.Col2);
                   
                   
                    // Single quotes are doubled because DataTable.Select filter syntax uses quotes
                    // to delimit strings. For example, a region named O'Hare becomes
                    // Region_Name='O''Hare'.
                    string DataWhere = "Region_Name='" + sRow.Replace("'", "''") + "'" ;
                    // Column 0 of the first matching dataComplete row gives the time zone text. If
                    // no row matches, indexing [0] throws.
                    string sTZ = dataComplete.Select(DataWhere)[0].ItemArray[0].ToString();
                    
                    int count = dataTable.Rows.Count;
                    int rowFound = 0;
                    // The loop stops at count - 1. When sTZ is not in dataTable, rowFound ends on
                    // the last row instead of a not-found marker.
                    for (; rowFound < count - 1; rowFound++)
                    {

                        if (dataTable.Rows[rowFound][0].ToString() == sTZ) 
                            break;
                    }
                    string sTZDisplay = sTZ;
                    // When the selected item has an empty Col1, the text shown is taken from the
                    // next dataTable row whose column 0 is neither sTZ nor empty. For example,
                    // with rows A, "", B and sTZ = A found at row 0, row 1 is skipped and B is
                    // shown.
                    if ((string)cboTimeZone.SelectedItem.Col1 == CBaseResourceStrings.RESOURCE_EMPTY)
                    {
                        count = dataTable.Rows.Count;
                        for (; rowFound < count - 1; rowFound++)
                        {
                            sTZDisplay = dataTable.Rows[rowFound + 1][0].ToString();
                            if (sTZDisplay != sTZ && sTZDisplay != CBaseResourceStrings.RESOURCE_EMPTY)
                                break;
                        }
                    }
                    if (rowFound != -1)
                    {
                        // The handler is detached while Text is set, because changing Text can
                        // change the selection and call this handler again.
                        cboTimeZone.SelectedIndexChanged -= new EventHandler(cboTimeZone_SelectedIndexChanged);
                            // If the scan ended on an empty value, the plain sTZ text is shown
                            // instead.
                            if (sTZDisplay != CBaseResourceStrings.RESOURCE_EMPTY)
                            {
                                cboTimeZone.Text = sTZDisplay;
                            }
                            else
                            {
                                cboTimeZone.Text = sTZ;
                            }
                        cboTimeZone.SelectedIndexChanged += new EventHandler(cboTimeZone_SelectedIndexChanged);
                       
                    }
                    // The region name is copied with surrounding spaces trimmed.
                    txtRegionName.Text = cboTimeZone.SelectedItem.Col2.Trim();

                    // The Down flag is used up by one selection change.
                    bKeyDown = false;
                }
                else if (bKeyEnter == false)
                {
                    string sRow = (string)(cboTimeZone.SelectedItem.Col2);
                    txtRegionName.Text = cboTimeZone.SelectedItem.Col2.Trim();

                    
                    
                    string DataWhere = "Region_Name='" + sRow.Replace("'", "''") + "'" ;
                    DataRow[] dtFound = dataComplete.Select(DataWhere);
                    // The row's index in dataComplete is found, so column 0 of that same row
                    // becomes the combo text.
                    int RowFound = dataComplete.Rows.IndexOf(dtFound[0]);
                    
                    // The handler is detached again so that setting Text does not trigger it a
                    // second time.
                    cboTimeZone.SelectedIndexChanged -= new EventHandler(cboTimeZone_SelectedIndexChanged);
                    cboTimeZone.Text = dataComplete.Rows[RowFound][0].ToString();
                    cboTimeZone.SelectedIndexChanged += new EventHandler(cboTimeZone_SelectedIndexChanged);

                }
                else
                    bKeyEnter = false;
            }
        }

        private void cboTimeZone_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // With the list closed, Down arms the Down-arrow path in the selection handler. Any
            // other key clears it.
            if (cboTimeZone.DroppedDown == false)
            {
                if (e.KeyCode == Keys.Down)
                {
                    bKeyDown = true;
                    // The early return keeps the final bKeyDown = false from undoing the flag just
                    // set.
                    return;
                }
                else
                    bKeyDown = false;
            }
            // Enter with a selection does the same region lookup as a mouse pick. It then closes
            // the list and sets bKeyEnter so the selection event that follows does nothing.
            if (e.KeyCode == Keys.Return && cboTimeZone.SelectedItem != null)
            {
                string tmp = (string)(cboTimeZone.SelectedItem.Col2);
                txtRegionName.Text = cboTimeZone.SelectedItem.Col2.Trim();
                // Quotes are doubled for the DataTable.Select filter, as in the selection handler.
                string DataWhere = "Region_Name='" + tmp.Replace("'", "''") + "'" ;
                DataRow[] dtFound = dataComplete.Select(DataWhere);
                int RowFound = dataComplete.Rows.IndexOf(dtFound[0]);

                
                // The handler is detached so that setting Text does not run the selection logic
                // again.
                cboTimeZone.SelectedIndexChanged -= new EventHandler(cboTimeZone_SelectedIndexChanged);
                cboTimeZone.Text = dataComplete.Rows[RowFound][0].ToString();
                cboTimeZone.SelectedIndexChanged += new EventHandler(cboTimeZone_SelectedIndexChanged);

                cboTimeZone.DroppedDown = false;
                bKeyEnter = true;
            }
            if (e.KeyCode == Keys.Escape)
            {
                cboTimeZone.DroppedDown = false;
            }
            // Every key that reaches this line clears the Down flag. This covers all keys pressed
            // while the list is open.
            bKeyDown = false;
        }

        private void CTemplateDataView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Undoes the AddMessageFilter call made in CTemplateDataView_Load.
            Application.RemoveMessageFilter(msgFilter);

            // On Cancel, discardNewCloudAccount decides the outcome. When it is true, Dirty is
            // cleared and the close goes ahead. When it is false, the close is blocked. Other
            // dialog results leave e.Cancel unchanged.
            if (this.DialogResult == DialogResult.Cancel && this.discardNewCloudAccount == true)
            {
                this.m_oTemplateData.Dirty = false;
                e.Cancel = false;
            }
            else if (this.DialogResult == DialogResult.Cancel && this.discardNewCloudAccount == false)
            {
                e.Cancel = true;
            }
        }

        private void cmbCountryCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The mapping runs only while btnEdit is disabled. In the other state a country change
            // leaves WSNSystem alone.
            if (btnEdit.Enabled == false)
            {
                // Each listed index selects WATCHMAN_SUPPORTED. The second list and any index not
                // named, through default, select WATCHMAN_NOT_SUPPORTED.
                switch (cmbCountryCode.SelectedIndex)
                {
                    case 0:
                    case 1:
                    case 4:
                    case 6:
                    case 7:
                    case 8:
                    case 13:
                    case 19:
                    case 21:
                    case 22:
                    case 25:
                    case 26:
                    case 31:
                    case 33:
                    case 35:
                    case 36:
                    case 38:
                    case 39:
                    case 44:
                    case 45:
                    case 46:
                    case 49:
                    case 53:
                    case 54:
                    case 57:
                    case 58:
                    case 59:
                    case 60:
                    case 61:
                    case 62:
                    case 63:
                    case 64:
                        {
                            m_oTemplateData.WSNSystem = (int)CountryCodeLimitation.WATCHMAN_SUPPORTED;
                            // The enum value is used as a combo index. The CountryCodeLimitation
                            // values must match the item positions in cmbWSNSystem.
                            cmbWSNSystem.SelectedIndex = m_oTemplateData.WSNSystem;
                            break;
                        }
                    case 2:
                    case 3:
                    case 5:
                    case 20:
                    case 23:
                    case 24:
                    case 27:
                    case 28:
                    case 29:
                    case 30:
                    case 32:
                    case 34:
                    case 37:
                    case 40:
                    case 41:
                    case 42:
                    case 43:
                    case 47:
                    case 48:
                    case 50:
                    case 51:
                    case 52:
                    case 55:
                    case 56:
                    default:
                        {
                            m_oTemplateData.WSNSystem = (int)CountryCodeLimitation.WATCHMAN_NOT_SUPPORTED;
                            cmbWSNSystem.SelectedIndex = m_oTemplateData.WSNSystem;
                            break;
                        }
                }
            }
        }

        private void UpdateUOMControls()
        {
            // Only this panel type rebuilds the arming list, which clears it and reloads its items
            // for the current panel type.
            if (m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_D9412GV4_UOM)
            {
                //special in case of D9412GV4; default value (no offset) is better to show
                Load_ComboboxArming();
            }
            // The third history entry is added only when exactly two items exist, so repeated
            // calls do not add it twice.
            if (m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_D7412GV4_UOM &&
                    cmbHistory.Items.Count == 2)
            {
                    cmbHistory.Items.Add(m_oResourceManger.GetResourceString(CBaseResourceStrings.UOM_HISTORY_PANEL_HISTORY_ID, CBaseResourceStrings.UOM_HISTORY_PANEL_HISTORY));
            }

            if (m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_D7412GV4_UOM ||
                    m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_D9412GV4_UOM)
            {

                // A fourth sync entry is added once, when the list still holds three items. This
                // panel group gets a different text for that entry than the group below.
                if (cmbPanelSync.Items.Count == 3)
                {
                    cmbPanelSync.Items.Add(m_oResourceManger.GetResourceString(
                        CBaseResourceStrings.UOM_SYNC_PANEL_SYNC_3_ID, CBaseResourceStrings.UOM_SYNC_PANEL_SYNC_3));
                }
            }
            else if (m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B5512_UOM ||
                    m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B5512E_UOM ||
                    m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B6512_UOM ||
                    m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B6512E_UOM ||
                    m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B3512_UOM ||
                    m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B4512_UOM ||
                    m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B5512COM_UOM ||
                    m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B5512ECOM_UOM ||
                    m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B6512COM_UOM ||
                    m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B6512ECOM_UOM ||
                    m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B4512COM_UOM ||
                    m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B3512E_UOM || 
                    m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B4107_UOM ||
                    m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B4107E_UOM ||
                    m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B3106_UOM ||
                    m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B3106E_UOM ||
                    m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B3107_UOM ||
                    m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B4106_UOM ||
                    m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_ISECGEN_UOM ||
                    m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_BMSIN_UOM)
            {
                if (cmbPanelSync.Items.Count == 3)
                {
                    cmbPanelSync.Items.Add(m_oResourceManger.GetResourceString(
                        CBaseResourceStrings.UOM_SYNC_PANEL_SYNC_3_SSDD_ID, CBaseResourceStrings.UOM_SYNC_PANEL_SYNC_3_SSDD));
                }
            }
            // Every selector is reset to its first entry before the stored mask is applied. Bits
            // that are not set then leave the defaults in place.
            cmbPanelSync.SelectedIndex = 0;
            cmbHistory.SelectedIndex = 0;
            cmbArmingOptions.SelectedIndex = 0;
            cmbResetWarning.SelectedIndex = 0;
            chkSystemErrors.Checked = false;
            chkSetPanelTime.Checked = false;

            CDatabaseManager cDB = CDatabaseManager.GetInstance();
            CUOMData uomData = CUOMData.Create();
            uomData.ActionMask = 0;
            // The GUID links the UOM record to this template. It is used both to read the record
            // here and to write it in WriteUOMInfoInDatabase.
            uomData.GUID = m_oTemplateData.GUID;

            int ActionMask;

            //PIF UOM
            try
            {
                // On success the stored record replaces the fresh one, including its zone offset.
                uomData = (CUOMData)cDB.GetRecord(DataType.TYPE_UOM_DATA, uomData.GUID.ToString());
                ActionMask = uomData.ActionMask;
            }
            catch (NoRecordException)
            {
                // Use the Default Values
                ActionMask = 0;

                //Get the default values from the registry
                RegistryKey rKey = Registry.LocalMachine.OpenSubKey("Software\\Northwind\\RPS\\UOM", false);
                // If the registry key is missing, ActionMask stays 0 and the offset stays at the
                // value from CUOMData.Create.
                if (rKey != null)
                {
                    if (m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_D9412GV4_UOM)
                    {
                        // PIF D9412Gv4
                        ActionMask = int.Parse(CUOMSettings.ReadInUOMRegistry("ActionMaskD9412Gv4", "\\UOM"));
                    }
                    else if (m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_D7412GV4_UOM)
                    {
                        // PIF D7412Gv4
                        ActionMask = int.Parse(CUOMSettings.ReadInUOMRegistry("ActionMaskD7412Gv4", "\\UOM"));
                    }
                    else if (m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B6512_UOM ||
                        m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B5512_UOM ||
                        m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B5512E_UOM ||
                        m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B6512E_UOM ||
                        m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B3512E_UOM)
                    {
                        // These panel types read both the zone offset and the action mask from the
                        // registry.
                        uomData.UOMZoneOffset = int.Parse(CUOMSettings.ReadInUOMRegistry("DefaultZoneOffsetMin", "\\UOM"));
                        ActionMask = int.Parse(CUOMSettings.ReadInUOMRegistry("DefaultActionMask", "\\UOM"));
                    }
                    else if (m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B5512COM_UOM ||
                        m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B5512ECOM_UOM ||
                        m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B6512COM_UOM ||
                        m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B6512ECOM_UOM ||
                        m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B4512COM_UOM ||
                        m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B4512_UOM ||
                        m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B3512_UOM)
                    {
                        uomData.UOMZoneOffset = int.Parse(CUOMSettings.ReadInUOMRegistry("IconDefaultZoneOffsetMin", "\\UOM"));
                        ActionMask = int.Parse(CUOMSettings.ReadInUOMRegistry("IconDefaultActionMask", "\\UOM"));
                    }
                    else if (m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_ISECGEN_UOM ||
                        m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_BMSIN_UOM)
                    {
                        // These two panel types always get an offset of 0. Only their mask comes
                        // from the registry.
                        uomData.UOMZoneOffset = 0;
                        ActionMask = int.Parse(CUOMSettings.ReadInUOMRegistry("iSecGenDefaultActionMask", "\\UOM"));
                    }
                    else if (cboPanelVersion.SelectedIndex == 1)
                    {
                        // These panel types get registry defaults only when panel version index 1
                        // is selected. Otherwise both values stay at their defaults.
                        if (m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B4107_UOM ||
                            m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B4107E_UOM ||
                            m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B3106_UOM ||
                            m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B3106E_UOM ||
                            m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B3107_UOM ||
                            m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_B4106_UOM)
                        {
                            ActionMask = int.Parse(CUOMSettings.ReadInUOMRegistry("EnglandDefaultActionMask", "\\UOM"));
                            uomData.UOMZoneOffset = int.Parse(CUOMSettings.ReadInUOMRegistry("EnglandDefaultZoneOffsetMin", "\\UOM"));
                        }
                    }
                }
            }

            // Each group of tests is checked in order and the first set bit wins. For example, a
            // mask with both ACTION_MASK_UPDATE_TIME and ACTION_MASK_UOM_SYNCHRONIZE selects sync
            // index 3, not 2.
            if ((ActionMask & (int)RPSConstants.UOMBits.ACTION_MASK_UPDATE_TIME) == (int)RPSConstants.UOMBits.ACTION_MASK_UPDATE_TIME)
            {
                cmbPanelSync.SelectedIndex = 3;
            }
            else if ((ActionMask & (int)RPSConstants.UOMBits.ACTION_MASK_UPDATE_TIME_ISECGEN_JCI) == (int)RPSConstants.UOMBits.ACTION_MASK_UPDATE_TIME_ISECGEN_JCI)
            {
                cmbPanelSync.SelectedIndex = 3;
            }
            else if ((ActionMask & (int)RPSConstants.UOMBits.ACTION_MASK_UOM_SYNCHRONIZE) == (int)RPSConstants.UOMBits.ACTION_MASK_UOM_SYNCHRONIZE)
            {
                cmbPanelSync.SelectedIndex = 2;
            }
            else if ((ActionMask & (int)RPSConstants.UOMBits.ACTION_MASK_UOM_SYNCHRONIZE_2007) == (int)RPSConstants.UOMBits.ACTION_MASK_UOM_SYNCHRONIZE_2007)
            {
                cmbPanelSync.SelectedIndex = 1;
            }
            else
            {
                cmbPanelSync.SelectedIndex = 0;
            }

            // The full history bit takes priority over the panel history bit.
            if ((ActionMask & (int)RPSConstants.UOMBits.ACTION_MASK_UOM_GET_HISTORY) == (int)RPSConstants.UOMBits.ACTION_MASK_UOM_GET_HISTORY)
            {
                cmbHistory.SelectedIndex = 2;
            }
            else if ((ActionMask & (int)RPSConstants.UOMBits.ACTION_MASK_UOM_GET_PANELHISTORY) == (int)RPSConstants.UOMBits.ACTION_MASK_UOM_GET_PANELHISTORY)
            {
                cmbHistory.SelectedIndex = 1;
            }
            else
            {
                cmbHistory.SelectedIndex = 0;
            }

            if ((ActionMask & (int)RPSConstants.UOMBits.ACTION_MASK_UOM_SET_PANEL_TIME) == (int)RPSConstants.UOMBits.ACTION_MASK_UOM_SET_PANEL_TIME)
            {
                chkSetPanelTime.Checked = true;
            }
            else
            {
                chkSetPanelTime.Checked = false;
            }

            if ((ActionMask & (int)RPSConstants.UOMBits.ACTION_MASK_UOM_SET_EXITALL) == (int)RPSConstants.UOMBits.ACTION_MASK_UOM_SET_EXITALL)
            {
                cmbArmingOptions.SelectedIndex = 1;
            }
            else if ((ActionMask & (int)RPSConstants.UOMBits.ACTION_MASK_UOM_SET_ALARMACKNOWLEDGE) == (int)RPSConstants.UOMBits.ACTION_MASK_UOM_SET_ALARMACKNOWLEDGE)
            {
                cmbArmingOptions.SelectedIndex = 2;
            }
            else if ((ActionMask & (int)RPSConstants.UOMBits.ACTION_MASK_UOM_SET_RESETALARMS) == (int)RPSConstants.UOMBits.ACTION_MASK_UOM_SET_RESETALARMS &&
                m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_D9412GV4_UOM)
            {
                cmbArmingOptions.SelectedIndex = 3;
            }
            else
            {
                cmbArmingOptions.SelectedIndex = 0;
            }

            if ((ActionMask & (int)RPSConstants.UOMBits.ACTION_MASK_UOM_SET_MASKALLSOUNDERS) == (int)RPSConstants.UOMBits.ACTION_MASK_UOM_SET_MASKALLSOUNDERS)
            {
                cmbResetWarning.SelectedIndex = 2;
            }
            else if ((ActionMask & (int)RPSConstants.UOMBits.ACTION_MASK_UOM_SET_CLEARALLFAULTS) == (int)RPSConstants.UOMBits.ACTION_MASK_UOM_SET_CLEARALLFAULTS)
            {
                cmbResetWarning.SelectedIndex = 1;
            }
            else
            {
                cmbResetWarning.SelectedIndex = 0;
            }

            // This is the reverse of the arming test above, so a reset-alarms bit sets exactly one
            // of the two controls.
            if ((ActionMask & (int)RPSConstants.UOMBits.ACTION_MASK_UOM_SET_RESETALARMS) == (int)RPSConstants.UOMBits.ACTION_MASK_UOM_SET_RESETALARMS &&
                !(m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_D9412GV4_UOM))
            {
                chkSystemErrors.Checked = true;
            }
            else
            {
                chkSystemErrors.Checked = false;
            }

            if (m_oTemplateData != null)
            {
                // The offset comes from the stored record or from the registry defaults chosen
                // above.
                udPanelTime.Value = (decimal)uomData.UOMZoneOffset;
            }
            else
            {
                udPanelTime.Value = (decimal)0;
            }
        }

        /// <summary>
        /// Performs the reverse of the decoding in UpdateUOMControls: each selector adds the bit
        /// for its chosen entry, starting from 0. Index 0 of each combo and an unchecked box add
        /// nothing.
        /// </summary>
        private int BuildActionMask()
        {

            int ActionMask = 0;
            
            //actions ####################################################
            if (cmbPanelSync.SelectedIndex == 1)
            {
                ActionMask += (int)RPSConstants.UOMBits.ACTION_MASK_UOM_SYNCHRONIZE_2007;
            }
            else if (cmbPanelSync.SelectedIndex == 2)
            {
                ActionMask += (int)RPSConstants.UOMBits.ACTION_MASK_UOM_SYNCHRONIZE;
            }
            else if (cmbPanelSync.SelectedIndex == 3)
            {
                // Sync index 3 maps to a different bit depending on the panel type. This must stay
                // in step with the two update-time tests in UpdateUOMControls.
                if (m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_D9412GV4_UOM ||
                    m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_D7412GV4_UOM)
                {
                    ActionMask += (int)RPSConstants.UOMBits.ACTION_MASK_UPDATE_TIME;
                }
                else
                {
                    ActionMask += (int)RPSConstants.UOMBits.ACTION_MASK_UPDATE_TIME_ISECGEN_JCI;
                }

            }

            //History ####################################################
            if (cmbHistory.SelectedIndex == 2)
            {
                ActionMask += (int)RPSConstants.UOMBits.ACTION_MASK_UOM_GET_HISTORY;
            }
            else if (cmbHistory.SelectedIndex == 1)
            {
                ActionMask += (int)RPSConstants.UOMBits.ACTION_MASK_UOM_GET_PANELHISTORY;
            }
            
            //Set time ####################################################
            if (chkSetPanelTime.Checked)
            {
                ActionMask += (int)RPSConstants.UOMBits.ACTION_MASK_UOM_SET_PANEL_TIME;
            }

            //Exit/Ack/resetAlarm ####################################################
            if (cmbArmingOptions.SelectedIndex == 1)
            {
                ActionMask += (int)RPSConstants.UOMBits.ACTION_MASK_UOM_SET_EXITALL;
            }
            else if (cmbArmingOptions.SelectedIndex == 2)
            {
                ActionMask += (int)RPSConstants.UOMBits.ACTION_MASK_UOM_SET_ALARMACKNOWLEDGE;
            }
            	else if (cmbArmingOptions.SelectedIndex == 3)
		{
			// Arming index 3 adds the same reset-alarms bit that chkSystemErrors adds below.
			ActionMask += (int)RPSConstants.UOMBits.ACTION_MASK_UOM_SET_RESETALARMS;
		}

            //Clear fault and soundemasking ##############################################################
            if (cmbResetWarning.SelectedIndex == 1)
            {
                ActionMask += (int)RPSConstants.UOMBits.ACTION_MASK_UOM_SET_CLEARALLFAULTS;
            }
            else if (cmbResetWarning.SelectedIndex == 2)
            {
                ActionMask += (int)RPSConstants.UOMBits.ACTION_MASK_UOM_SET_MASKALLSOUNDERS;
            }

            //Reset alarm ###################################################################
            if (chkSystemErrors.Checked)
            {
                ActionMask += (int)RPSConstants.UOMBits.ACTION_MASK_UOM_SET_RESETALARMS;
            }
         

            //end of actions ###################################################
            return ActionMask;
        }

        /// <summary>
        /// Writes one UOM record keyed by the template GUID, holding the given mask, zone offset
        /// and the panel type as PanelID.
        /// </summary>
        private void WriteUOMInfoInDatabase(Int32 lActionMask, Int32 lZoneOffset)
        {
            //write values in DB
            CDatabaseManager cDB = CDatabaseManager.GetInstance();
            CUOMData uomData = CUOMData.Create();
            uomData.ActionMask = (int)lActionMask;
            uomData.GUID = m_oTemplateData.GUID;
            uomData.PanelID = (int)m_oTemplateData.PanelType;
            uomData.UOMZoneOffset = lZoneOffset;
            try
            {
                //Fetch UOM record to check whether it is present
                cDB.GetRecord(DataType.TYPE_UOM_DATA, uomData.GUID.ToString());
            }
            catch (NoRecordException)
            {
                //insert a new record if no record found                
                cDB.InsertRecord(DataType.TYPE_UOM_DATA, uomData);
            }
            // Runs in both cases, so a newly inserted record is written a second time with the
            // same values.
            cDB.SetRecord(DataType.TYPE_UOM_DATA, uomData);

        }

        private void Load_ComboboxArming()
        {
            // Clearing first keeps repeated calls from stacking duplicate entries.
            cmbArmingOptions.Items.Clear();  // clear everything - bug 55420
            cmbArmingOptions.Items.Add(m_oResourceManger.GetResourceString(CBaseResourceStrings.ACTIONS_STRING_ID_NONE, CBaseResourceStrings.ACTIONS_STRING_NONE));
            // This panel type gets "none" plus two options. All other types get a third option,
            // the reset-alarm entry at index 3.
            if (m_oTemplateData.PanelType == (uint)RPSConstants.PanelType.RPS_PANEL_D7412GV4_UOM)
            {
                cmbArmingOptions.Items.Add(m_oResourceManger.GetResourceString(
                    CBaseResourceStrings.UOM_ARMING_PANEL_AFTER_EXIT_D7412GV4_ID, CBaseResourceStrings.UOM_ARMING_PANEL_AFTER_EXIT_D7412GV4));
                cmbArmingOptions.Items.Add(m_oResourceManger.GetResourceString(
                    CBaseResourceStrings.UOM_ARMING_PANEL_ALARMACK_D7412GV4_ID, CBaseResourceStrings.UOM_ARMING_PANEL_ALARMACK_D7412GV4));
            }
            else
            {
                cmbArmingOptions.Items.Add(m_oResourceManger.GetResourceString(
                    CBaseResourceStrings.UOM_ARMING_PANEL_AFTER_EXIT_3_SSD_ID, CBaseResourceStrings.UOM_ARMING_PANEL_AFTER_EXIT_3_SSD));
                cmbArmingOptions.Items.Add(m_oResourceManger.GetResourceString(
                    CBaseResourceStrings.UOM_ARMING_PANEL_ALARMACK_3_ID, CBaseResourceStrings.UOM_ARMING_PANEL_ALARMACK_3));
                cmbArmingOptions.Items.Add(m_oResourceManger.GetResourceString(
                    CBaseResourceStrings.UOM_ARMING_PANEL_RESETALARM_D9412GV4_ID, CBaseResourceStrings.UOM_ARMING_PANEL_RESETALARM_D9412GV4));
            }

        }

        private void ShowUOMTab()
        {
            // When UOM is supported, the modem tab is shown and refreshed. Otherwise the tab is
            // removed.
            if (m_bUOMSupported)
            {
                // The Contains check keeps the tab from being added twice.
                if (!tbPanelData.Controls.Contains(tpModem))
                {
                    tbPanelData.Controls.Add(tpModem);
                }
                // Runs on every call, so the tab always reflects the stored or default mask for
                // the current panel type.
                UpdateUOMControls();
                int iTempCount = tpModem.Controls.Count;
                for (int iTemp = 0; iTemp < iTempCount; iTemp++)
                {
                    // Each direct child of the tab follows m_bAllowDataEdit. Controls nested
                    // inside them take the enabled state from their parent.
                    tpModem.Controls[iTemp].Enabled = m_bAllowDataEdit;
                }
            }
            else
            {
                if (tbPanelData.Controls.Contains(tpModem))
                {
                    tbPanelData.TabPages.Remove(tpModem);
                }
            }
        }


    }

}
