/*
 * Drives the template dialog's time zone picker, encryption key list, country-based system choice
 * and "UOM" tab. The UOM tab's combo boxes and check boxes are packed into and read from one
 * integer action mask. UpdateUOMControls reads the UOM_PanelSettings record for the template GUID,
 * or registry defaults when there is none, and turns the mask bits into control selections.
 * BuildActionMask does the reverse, and WriteUOMInfoInDatabase stores the result. The time zone
 * handlers share the bKeyDown and bKeyEnter flags so keyboard and mouse choices are each handled
 * once, and they detach themselves while rewriting the combo text. Load installs a message filter
 * that FormClosing removes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.ConfigurationSettings;
using RAMV.ExceptionHandler;

namespace RAMV
{
    public partial class CTemplateDataView : CBaseDataViewDialog
    {
        /*********************************************************************************************/
        #region Interface Functions
        private void UpdateEncryptionKey()
        {
            string strKeyFields;

            CEncryptionSettings oEncryptionSettings = CEncryptionSettings.GetInstance();

            // The list is filled only while it is empty, so repeated calls leave the existing
            // items and selection as they are. Index 0 is always the "none" entry, so key entries
            // start at index 1.
            if (cmbKey.Items.Count <= 0)
            {
                cmbKey.Items.Add(m_oResourceManger.GetResourceString(IDC_STRING_ENCRYPTION_NONE));

                // A null or empty key list leaves the "none" entry as the only item.
                List<CEncryptionData> koEncryptionList = oEncryptionSettings.GetEncryptionKeys(128);

                if (koEncryptionList != null && koEncryptionList.Count > 0)
                {
                    foreach (CEncryptionData koEncryptionKey in koEncryptionList)
                    {
                        // Each entry's text holds the key ID first, then
                        // GlobalDefs.CST_COL_SEPARATOR, then the key name.
                        strKeyFields = koEncryptionKey.ID.ToString() + GlobalDefs.CST_COL_SEPARATOR + koEncryptionKey.Name;
                        cmbKey.Items.Add(strKeyFields);
                    }
                }
            }
        }

        private void udPanelTimeAdjustment_TextChanged(object sender, EventArgs e)
        {
            udPanelTimeAdjustment.Value = udPanelTimeAdjustment.Value;  //to call ValueChanged()
        }
        #endregion

        #region Event Handling
        /**
        * @brief Perform initialization when form is loaded.
        */
        private void CTemplateDataView_Load(object sender, EventArgs e)
        {
            // The filter is added here and removed in CTemplateDataView_FormClosing through the
            // same msgFilter field, so the field must still hold this instance when the form
            // closes.
            msgFilter = new TemplateMessageFilter();
            Application.AddMessageFilter(msgFilter);

            pictureBox1.Image = imageList1.Images[0];
            // The product ID label starts 5 pixels to the right of the picture box, so it follows
            // whatever width the first image gives the box.
            lblPanelProductID.Left = pictureBox1.Right + 5;

            //Chnage label text for UAE
            if (isOSKMapped)
            {
                // The two labels get the service and user password resource strings only when
                // isOSKMapped is set; otherwise they keep their designer text.
                label6.Text = m_oResourceManger.GetResourceString(IDC_STRING_SERVICE_PASSWORD);
                label7.Text = m_oResourceManger.GetResourceString(IDC_STRING_USER_PASSWORD);
            }

            // The error label keeps its own X position and is placed 20 pixels above
            // grpAdditionalInfo, so it follows that group's position at load time.
            lblPifUpgradeFailedError.Location = new Point(lblPifUpgradeFailedError.Location.X, grpAdditionalInfo.Location.Y - 20);
        }

        private void cmbKey_MouseHover(object sender, EventArgs e)
        {
            // The tooltip is refreshed from the current combo text on each hover, so it shows the
            // current selection in full even when the box is too narrow for it.
            m_oToolTip.SetToolTip(cmbKey, cmbKey.Text);
        }

        ///<summary>
        /// Method is called on change of Panel UTC hour value.
        ///</summary>
        private void nmrHoursUTC_ValueChanged(object sender, EventArgs e)
        {
            // At +13 and -12 hours the minutes are forced to 0 and locked. At any other hour the
            // minutes are enabled only when editing is allowed. Example: moving from 13 back to 12
            // re-enables the minutes, still at 0, if m_bAllowDataEdit is true.
            if (nmrHoursUTC.Value == 13 ||
                nmrHoursUTC.Value == -12)
            {
                nmrMinUTC.Value = 0;
                nmrMinUTC.Enabled = false;
            }
            else
            {
                nmrMinUTC.Enabled = m_bAllowDataEdit;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// The setter stores the flag, switches the window title between the edit and view resource
        /// strings, and then calls UpdateScreenAccess. That call comes after the field is stored,
        /// so it sees the new value.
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

                if (m_bAllowDataEdit)
                {
                    Text = m_oResourceManger.GetResourceString(IDC_STRING_EDIT_TITLE) + GlobalDefs.CST_SPACE +
                            m_oResourceManger.GetResourceString(IDC_STRING_TEMPLATE);
                }
                else
                {
                    Text = m_oResourceManger.GetResourceString(IDC_STRING_EDIT_TITLE) + GlobalDefs.CST_SPACE +
                            m_oResourceManger.GetResourceString(IDC_STRING_URL_GBL_VIEW);
                }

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

        /**
        * @brief gets / sets underlying data associated with this view
        * \param object interface with underlying data
        */
        public override object Data
        {
            get
            {
                return m_oTemplateData;
            }

            set
            {
                // The value must be a CAccountData; any other type makes the cast throw before the
                // field or the screen changes.
                m_oTemplateData = (CAccountData)value;
                // m_bLoadFirstTime is true only during this call to PopulateScreenWithData and is
                // reset afterwards, so code that reads it during population sees a first load.
                m_bLoadFirstTime = true;
                PopulateScreenWithData();
                m_bLoadFirstTime = false;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Acts only while the list is closed. After a Down key (bKeyDown), it maps the selected
        /// entry to a time zone key through dataComplete and dataTable. Otherwise, unless the
        /// Return key already handled the choice (bKeyEnter), it shows the first column of the
        /// matching dataComplete row. txtRegionName gets the trimmed Col2 on both paths that do the
        /// lookup.
        /// </summary>
        private void cboTimeZone_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!cboTimeZone.DroppedDown)
            {
                if (bKeyDown)
                {
                    string sName = cboTimeZone.SelectedItem.Col2;
                    // The filter is a DataTable.Select expression comparing CountryName with the
                    // selected Col2 text. CST_SINGLE_QUERE is replaced by CST_DOUBLE_QUERE inside
                    // the value, and the value is closed with CST_SINGLE_QUERE.
                    string filter = "CountryName Like '" + sName.Replace(GlobalDefs.CST_SINGLE_QUERE, GlobalDefs.CST_DOUBLE_QUERE) + GlobalDefs.CST_SINGLE_QUERE;
                    DataTable dt;
                    dt = dataTable;

                    DataRow[] foundRow = dataComplete.Select(filter);
                    // pk is the first column of the first matching dataComplete row; Select must
                    // return at least one row for foundRow[0] to exist.
                    string pk = foundRow[0].ItemArray[0].ToString();
                    int maxRows = dt.Rows.Count;
                    int rowIndex = 0;
                    // Scans dataTable for the row whose first column equals pk. Because the bound
                    // is maxRows - 1, when no earlier row matches, rowIndex stops on the last row
                    // without testing it. Example: with 5 rows and no match in rows 0 to 3,
                    // rowIndex ends at 4.
                    for (; rowIndex < (maxRows - 1); rowIndex++)
                    {
                        if (dt.Rows[rowIndex][0].ToString() == pk)
                        {
                            break;
                        }
                    }
                    string val2 = pk;
                    // When the selected item's Col1 is the sentinel string, the scan continues
                    // from rowIndex. val2 becomes the first following first-column value that is
                    // neither pk nor the sentinel; if none is found, val2 holds the last row's
                    // value.
                    if (cboTimeZone.SelectedItem.Col1 == GlobalDefs.EventMapSentinalString)
                    {
                        maxRows = dt.Rows.Count;
                        for (; rowIndex < (maxRows - 1); rowIndex++)
                        {
                            val2 = dt.Rows[rowIndex + 1][0].ToString();
                            if (val2 != pk && val2 != GlobalDefs.EventMapSentinalString)
                            {
                                break;
                            }
                        }
                    }

                    if (rowIndex != -1)
                    {
                        // The handler is detached while Text is written so the change does not
                        // re-enter this method, then reattached. The -= and += must stay paired,
                        // or the handler is lost or registered twice.
                        cboTimeZone.SelectedIndexChanged -= new EventHandler(cboTimeZone_SelectedIndexChanged);

                        // Text becomes val2 unless val2 is the sentinel, in which case pk is
                        // shown; outside the sentinel case val2 still equals pk.
                        if (val2 != GlobalDefs.EventMapSentinalString)
                        {
                            cboTimeZone.Text = val2;
                        }
                        else
                        {
                            cboTimeZone.Text = pk;
                        }

                        cboTimeZone.SelectedIndexChanged += new EventHandler(cboTimeZone_SelectedIndexChanged);
                    }

                    txtRegionName.Text = cboTimeZone.SelectedItem.Col2.Trim();

                    // Clearing the flag sends the next selection change down the mouse path unless
                    // another Down key sets it again.
                    bKeyDown = false;
                }
                else
                {
                    // bKeyEnter is set by the Return handling in cboTimeZone_KeyDown, which has
                    // already written the text. This branch only consumes that flag, once.
                    if (!bKeyEnter)
                    {
                        string sName = cboTimeZone.SelectedItem.Col2;

                        txtRegionName.Text = cboTimeZone.SelectedItem.Col2.Trim();

                        string filter = "CountryName Like '" + sName.Replace(GlobalDefs.CST_SINGLE_QUERE, GlobalDefs.CST_DOUBLE_QUERE) + GlobalDefs.CST_SINGLE_QUERE;
                        DataRow[] foundRow = dataComplete.Select(filter);

                        // index is the position of the first matching row in dataComplete. Text is
                        // set to that row's first column, the same value the Return key path
                        // writes.
                        int index = dataComplete.Rows.IndexOf(foundRow[0]);

                        cboTimeZone.SelectedIndexChanged -= new EventHandler(cboTimeZone_SelectedIndexChanged);
                        cboTimeZone.Text = dataComplete.Rows[index][0].ToString();
                        cboTimeZone.SelectedIndexChanged += new EventHandler(cboTimeZone_SelectedIndexChanged);
                    }
                    else
                    {
                        bKeyEnter = false;
                    }
                }            
            }
        }

        private void cboTimeZone_KeyDown(object sender, KeyEventArgs e)
        {
            // Down with the list closed sets bKeyDown and returns at once, so the reset at the end
            // of the method cannot clear it. Any other key with the list closed clears it.
            if (!cboTimeZone.DroppedDown)
            {
                if (e.KeyCode == Keys.Down)
                {
                    bKeyDown = true;
                    return;
                }
                else
                {
                    bKeyDown = false;
                }
            }

            if (e.KeyCode == Keys.Return && cboTimeZone.SelectedItem != null)
            {
                // Return is handled only while an item is selected.
                string sName = cboTimeZone.SelectedItem.Col2;

                txtRegionName.Text = cboTimeZone.SelectedItem.Col2.Trim();

                string filter = "CountryName Like '" + sName.Replace(GlobalDefs.CST_SINGLE_QUERE, GlobalDefs.CST_DOUBLE_QUERE) + GlobalDefs.CST_SINGLE_QUERE;
                DataRow[] foundRow = dataComplete.Select(filter);

                int index = dataComplete.Rows.IndexOf(foundRow[0]);

                cboTimeZone.SelectedIndexChanged -= new EventHandler(cboTimeZone_SelectedIndexChanged);
                cboTimeZone.Text = dataComplete.Rows[index][0].ToString();
                cboTimeZone.SelectedIndexChanged += new EventHandler(cboTimeZone_SelectedIndexChanged);

                cboTimeZone.DroppedDown = false;
                bKeyEnter = true;
            }

            if (e.KeyCode == Keys.Escape)
            {
                cboTimeZone.DroppedDown = false;
            }

            // Reached by every key except Down with the list closed, including Down while the list
            // is open, so bKeyDown ends false in all those cases.
            bKeyDown = false;
        }

        private void CTemplateDataView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Pairs with the AddMessageFilter call in CTemplateDataView_Load.
            Application.RemoveMessageFilter(msgFilter);

            // Cancel with discardNewCloudAccount set marks the data clean and lets the form close.
            // Cancel without it keeps the form open. Any other DialogResult leaves e.Cancel
            // unchanged.
            if ((DialogResult == DialogResult.Cancel) && (discardNewCloudAccount))
            {
                m_oTemplateData.Dirty = false;
                e.Cancel = false;
            }
            else
            {
                if ((DialogResult == DialogResult.Cancel) && (!discardNewCloudAccount))
                {
                    e.Cancel = true;
                }
            }
        }

        private void cmbCountryCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!btnEdit.Enabled)   // Do not change the value unless user changes it!!
            {
                // The listed SelectedIndex values map to WSNSystem 1. Every other index, including
                // -1 when nothing is selected, maps to 0. cmbWSNSystem.SelectedIndex is then set
                // from WSNSystem, so that combo's item order must match these values. The case
                // numbers depend on the item order in cmbCountryCode.
                switch (cmbCountryCode.SelectedIndex)
                {
                    case 0:     // Austria
                    case 1:     // Belgium
                    case 4:     // Czech
                    case 6:     // Finland
                    case 7:     // France
                    case 8:     // Germany
                    case 13:    // Ireland
                    case 19:    // Norway
                    case 21:    // Pole
                    case 22:    // Portugal
                    case 25:    // Spain
                    case 26:    // Sweden
                    case 31:    // Switzerland
                    case 33:    // United Kingdom
                    case 35:    // Belarus
                    case 36:    // Ukraine
                    case 38:    // Slovakia
                    case 39:    // Estonia
                    case 44:    // Turkey
                    case 45:    // Netherlands (Holland)
                    case 46:    // Libya
                    case 49:    // Saudi Arabia (Suudi Arabistan)
                    case 53:    // Lebanon (Lübnan)
                    case 54:    // Jordan (Ürdün)
                    case 57:    // Bosnia & Herzegovina (Bosna Hersek)
                    case 58:    // Israel
                    case 59:    // Oman
                    case 60:    // Qatar (Katar)
                    case 61:    // UEA (Birleşik Arab Emirlikleri)
                    case 62:    // Kıbrıs Rum Yönetimi
                    case 63:    // Macaristan
                    case 64:    // KKTC (Kuzey Kıbrıs Türk Cumhuriyeti)
                        {
                            m_oTemplateData.WSNSystem = 1;     // Faac
                            cmbWSNSystem.SelectedIndex = m_oTemplateData.WSNSystem;
                            break;
                        }
                    default:
                        m_oTemplateData.WSNSystem = 0;   //FC1991-RC3
                        cmbWSNSystem.SelectedIndex = m_oTemplateData.WSNSystem;
                        break;
                }
            }
        }

        #endregion

        #region UOM member functions
        /// <summary>
        /// Adds panel-specific items, resets every control to its default, then gets an action mask
        /// from the stored record or from registry defaults. It decodes the mask bits into the
        /// controls with fixed priorities, mirrored by BuildActionMask, and finally sets the zone
        /// offset.
        /// </summary>
        private void UpdateUOMControls()
        {
            if (m_oTemplateData.PanelType == (int)PANEL_TYPE.CP01)
            {
                // cmbArmingOptions is rebuilt only for PANEL_TYPE.CP01, which gives it a fourth
                // item at index 3 that the decoding below uses.
                Load_ComboboxArming();
            }
            // Add a selection item of controller time synchronization (6920 and 7000):
            // Manual can only be used with 6920 in RPS
            // Hourly or daily, either RPS or modem, can be used with 6920 and 7000.
            #region Add Combobox
            //6920
            if (m_oTemplateData.PanelType == (int)PANEL_TYPE.D7412GV2)
            {
                // 6920
                if (cmbHistory.Items.Count == 2)
                {
                    // The count check means the extra history item is added once; a second call
                    // finds three items and adds nothing.
                    cmbHistory.Items.Add(m_oResourceManger.GetResourceString(IDC_EVENTLOGUPLOAD_1));
                }
            }
            //6920
            if (m_oTemplateData.PanelType == (int)PANEL_TYPE.D7412GV2
                || m_oTemplateData.PanelType == (int)PANEL_TYPE.CP01)
            {
                // Manual synchronization. This synchronize method is a little subtle and should only
                // be used with doing 6920 testing. It is compatible with old 6920 controllers.
                if (cmbPanelSync.Items.Count == 3)
                {
                    // A sync item is appended only when the list holds exactly three items, so
                    // repeated calls do not duplicate it. The item text differs between this group
                    // of panel types and the longer list below, but in both cases it lands at
                    // index 3.
                    cmbPanelSync.Items.Add(m_oResourceManger.GetResourceString(IDC_RPS_SYNC_MANUAL));                    
                }
            }
            else if (m_oTemplateData.PanelType == (int)PANEL_TYPE.D7412G
                    || m_oTemplateData.PanelType == (int)PANEL_TYPE.D9412G
                    || m_oTemplateData.PanelType == (int)PANEL_TYPE.D7212G
                    || m_oTemplateData.PanelType == (int)PANEL_TYPE.D9112
                    || m_oTemplateData.PanelType == (int)PANEL_TYPE.D8112G
                    || m_oTemplateData.PanelType == (int)PANEL_TYPE.D8112G2
                    || m_oTemplateData.PanelType == (int)PANEL_TYPE.AMAX2000
                    || m_oTemplateData.PanelType == (int)PANEL_TYPE.AMAX3000
                    || m_oTemplateData.PanelType == (int)PANEL_TYPE.AMAX2100
                    || m_oTemplateData.PanelType == (int)PANEL_TYPE.AMAX3000I
                    || m_oTemplateData.PanelType == (int)PANEL_TYPE.AMAX4000
                    || m_oTemplateData.PanelType == (int)PANEL_TYPE.AMAX1000_RUS
                    || m_oTemplateData.PanelType == (int)PANEL_TYPE.AMAX2100_RUS
                    || m_oTemplateData.PanelType == (int)PANEL_TYPE.AMAX3000_RUS
                    || m_oTemplateData.PanelType == (int)PANEL_TYPE.AMAX4100_RUS

                    || m_oTemplateData.PanelType == 79
                    || m_oTemplateData.PanelType == 81
                    || m_oTemplateData.PanelType == 82

                    || m_oTemplateData.PanelType == 78
                    || m_oTemplateData.PanelType == 77
                    )
            {
                if ((cmbPanelSync.Items.Count == 3))
                {
                    cmbPanelSync.Items.Add(m_oResourceManger.GetResourceString(IDC_RPS_SYNC_MANUALCLIENT));
                }
            }
            #endregion
            // Defaults are set before the lookup, so the controls hold known values if anything
            // below throws; on a normal run the decoding overwrites all of them.
            cmbPanelSync.SelectedIndex = (int)UAC_TIME_SYNC_METHOD.TIME_SYNC_NONE;        // default “no sync”
            cmbHistory.SelectedIndex = (int)RPS_EV_UPLOAD_METHOD.Without_Authentication;
            cmbArmingOptions.SelectedIndex = (int)TEST_ARM_METHOD.NO_INDIRECT_ARM;
            cmbResetWarning.SelectedIndex = (int)WARN_RESET_METHOD.NO_WARN_RESET;
            chkSystemErrors.Checked = false;
            chkSetPanelTime.Checked = false;

            CDatabaseManager oDBMgrUOM = CDatabaseManager.GetInstance();
            CUOMData oUOMData = CUOMData.Create();
            oUOMData.ActionMask = 0;
            oUOMData.GUID = m_oTemplateData.GUID;
            int lActionMask;
            try
            {
                // On success, the fetched record and its mask replace the locally built object.
                // GetRecord reports a missing record by throwing NoRecordException, which is
                // handled below.
                oUOMData = (CUOMData)oDBMgrUOM.GetRecord(DataType.UOM_PanelSettings, oUOMData.GUID.ToString());
                lActionMask = oUOMData.ActionMask;
            }
            catch(NoRecordException odexcNoRecord)
            {
                // Without a record the mask starts at 0. oUOMData is still the object created
                // above with the template GUID, because the assignment in the try block never
                // happened.
                lActionMask = 0;
                // Registry defaults are read only when GlobalDefs.RPSUOMRegKey exists under
                // LocalMachine; otherwise mask 0 is used. Each value falls back to
                // GlobalDefs.CST_NUM_DEFAULT_ZERO and goes through int.Parse, which throws on text
                // that is not an integer.
                if (Registry.LocalMachine.OpenSubKey(GlobalDefs.RPSUOMRegKey) != null)
                {
                    if (m_oTemplateData.PanelType == (int)PANEL_TYPE.CP01)
                    {
                        lActionMask = int.Parse(RAMV.GlobalSettings.CUOMSettings.ReadInUOMRegistry(GlobalDefs.CST_CP01_UOM_SYNCHRONIZE, GlobalDefs.CST_NUM_DEFAULT_ZERO));
                    }
                    else if (m_oTemplateData.PanelType == (int)PANEL_TYPE.D7412GV2)
                    {
                        lActionMask = int.Parse(RAMV.GlobalSettings.CUOMSettings.ReadInUOMRegistry(GlobalDefs.CST_67XX_UOM_SYNCHRONIZE, GlobalDefs.CST_NUM_DEFAULT_ZERO));
                    }
                    else if (m_oTemplateData.PanelType == (int)PANEL_TYPE.AMAX2000
                      || m_oTemplateData.PanelType == (int)PANEL_TYPE.AMAX3000
                      || m_oTemplateData.PanelType == (int)PANEL_TYPE.AMAX2100
                      || m_oTemplateData.PanelType == (int)PANEL_TYPE.AMAX3000I
                      || m_oTemplateData.PanelType == (int)PANEL_TYPE.AMAX4000)
                    {
                        // Some panel-type groups also take a zone offset from the registry. Types
                        // 77 and 78 force the offset to 0, and the PANEL_TYPE.CP01 and D7412GV2
                        // branches leave it unchanged.
                        oUOMData.UOMZoneOffset = int.Parse(RAMV.GlobalSettings.CUOMSettings.ReadInUOMRegistry(GlobalDefs.CST_AMAX1000_UOM_OFFSET, GlobalDefs.CST_NUM_DEFAULT_ZERO));
                        lActionMask = int.Parse(RAMV.GlobalSettings.CUOMSettings.ReadInUOMRegistry(GlobalDefs.CST_AMAX1000_UOM_SYNCHRONIZE, GlobalDefs.CST_NUM_DEFAULT_ZERO));
                    }
                    else if (m_oTemplateData.PanelType == (int)PANEL_TYPE.AMAX1000_RUS || m_oTemplateData.PanelType == (int)PANEL_TYPE.AMAX2100_RUS
                        || m_oTemplateData.PanelType == (int)PANEL_TYPE.AMAX3000_RUS || m_oTemplateData.PanelType == (int)PANEL_TYPE.AMAX4100_RUS
                        || m_oTemplateData.PanelType == 79 || m_oTemplateData.PanelType == 81
                        || m_oTemplateData.PanelType == 82)
                    {
                        oUOMData.UOMZoneOffset = int.Parse(RAMV.GlobalSettings.CUOMSettings.ReadInUOMRegistry(GlobalDefs.CST_AMAX21X0_UOM_OFFSET, GlobalDefs.CST_NUM_DEFAULT_ZERO));
                        lActionMask = int.Parse(RAMV.GlobalSettings.CUOMSettings.ReadInUOMRegistry(GlobalDefs.CST_AMAX21X0_UOM_SYNCHRONIZE, GlobalDefs.CST_NUM_DEFAULT_ZERO));
                    }
                    else if (m_oTemplateData.PanelType == 77 || m_oTemplateData.PanelType == 78)
                    {
                        oUOMData.UOMZoneOffset = 0;
                        lActionMask = int.Parse(RAMV.GlobalSettings.CUOMSettings.ReadInUOMRegistry(GlobalDefs.CST_300X0_UOM_SYNCHRONIZE, GlobalDefs.CST_NUM_DEFAULT_ZERO));
                    }
                    else if (cboPanelVersion.SelectedIndex == 1)
                    {
                        // These panel types read registry values only when cboPanelVersion has
                        // index 1 selected; otherwise they keep mask 0.
                        if (m_oTemplateData.PanelType == (int)PANEL_TYPE.D7412G || m_oTemplateData.PanelType == (int)PANEL_TYPE.D9412G
                            || m_oTemplateData.PanelType == (int)PANEL_TYPE.D7212G || m_oTemplateData.PanelType == (int)PANEL_TYPE.D9112
                            || m_oTemplateData.PanelType == (int)PANEL_TYPE.D8112G || m_oTemplateData.PanelType == (int)PANEL_TYPE.D8112G2 )
                        {
                            lActionMask = int.Parse(RAMV.GlobalSettings.CUOMSettings.ReadInUOMRegistry(GlobalDefs.CST_65XX_UOM_SYNCHRONIZE, GlobalDefs.CST_NUM_DEFAULT_ZERO));
                            oUOMData.UOMZoneOffset = int.Parse(RAMV.GlobalSettings.CUOMSettings.ReadInUOMRegistry(GlobalDefs.CST_65XX_UOM_OFFSET, GlobalDefs.CST_NUM_DEFAULT_ZERO));
                        }
                    }
                }
            }

            //set the Panel Time Sync
            if ((lActionMask & 1024) == 1024)
            {
                cmbPanelSync.SelectedIndex = (int)UAC_TIME_SYNC_METHOD.TIME_SYNC_BY_UTC;
            }
            else if ((lActionMask & 4096) == 4096)
            {
                cmbPanelSync.SelectedIndex = (int)UAC_TIME_SYNC_METHOD.TIME_SYNC_BY_UTC;
            }
            //Panel Time Sync priority style 2012-05-24
            //RPS Daily Time Sync
            else if ((lActionMask & 16) == 16)
            {
                cmbPanelSync.SelectedIndex = (int)UAC_TIME_SYNC_METHOD.TIME_SYNC_BY_RPSDAILY;
            }
            //Modem Daily Time Sync
            else if ((lActionMask & 32) == 32)
            {
                cmbPanelSync.SelectedIndex = (int)UAC_TIME_SYNC_METHOD.TIME_SYNC_BY_MODEMDAILY;
            }
            //No Time Sync
            else
            {                
                // no time sync is selected by default if there is no UOM db record in database                
                cmbPanelSync.SelectedIndex = (int)UAC_TIME_SYNC_METHOD.TIME_SYNC_NONE;
            }

            //Set the Event History Upload
            if((lActionMask & 8) == 8)
            {
                cmbHistory.SelectedIndex = (int)RPS_EV_UPLOAD_METHOD.Require_Authentication;
            }
            else if ((lActionMask & 2) == 2)
            {
                cmbHistory.SelectedIndex = (int)RPS_EV_UPLOAD_METHOD.Allow_Download;
            }
            else
            {
                cmbHistory.SelectedIndex = (int)RPS_EV_UPLOAD_METHOD.Without_Authentication;
            }
            //Set the Panel Time Setting
            if ((lActionMask & 1)== 1)
            {
                chkSetPanelTime.Checked = true;
            }
            else
            {
                chkSetPanelTime.Checked = false;
            }

            //set the Arming Options
            if((lActionMask & 64) == 64)
            {
                cmbArmingOptions.SelectedIndex = (int)TEST_ARM_METHOD.ALLOW_DIRECT_ARM;
            }
            else if((lActionMask & 128) == 128)
            {
                cmbArmingOptions.SelectedIndex = (int)TEST_ARM_METHOD.ALLOW_DURESS_INDIRECT_ARM;
            }
            else if ((lActionMask & 2048) == 2048 && m_oTemplateData.PanelType == (int)PANEL_TYPE.CP01)
            {
                // Index 3 exists only after Load_ComboboxArming has loaded four items, which
                // happens for CP01 at the top of this method.
                cmbArmingOptions.SelectedIndex = 3;

            }
            else
            {
                cmbArmingOptions.SelectedIndex = (int)TEST_ARM_METHOD.NO_INDIRECT_ARM;
            }

            //Set the Warning Tone Re-enable ( visual and Audible)
            if((lActionMask & 512) == 512)
            {
                cmbResetWarning.SelectedIndex = (int)WARN_RESET_METHOD.WARN_RESET_BY_REMOVE;
            }
            else if((lActionMask & 256) == 256)
            {
                cmbResetWarning.SelectedIndex = (int)WARN_RESET_METHOD.WARN_RESET_BY_SYSTEM;
            }
            else
            {
                cmbResetWarning.SelectedIndex = (int)WARN_RESET_METHOD.NO_WARN_RESET;
            }
            //set the System Service Check.
            if ((lActionMask & 2048) == 2048 && !(m_oTemplateData.PanelType == (int)PANEL_TYPE.CP01))
            {
                chkSystemErrors.Checked = true;
            }
            else
            {
                chkSystemErrors.Checked = false;
            }
            if(m_oTemplateData != null)
            {
                // The offset comes from the stored record, from one of the registry branches
                // above, or stays at the value held by the newly created CUOMData.
                udPanelTime.Value = oUOMData.UOMZoneOffset;
            }
            else
            {
                udPanelTime.Value = 0;
            }
        }
        /// <summary>
        /// Encodes the controls into the bit layout that UpdateUOMControls decodes. Example: RPS
        /// daily (16) + Require_Authentication (8) + set panel time (1) + ALLOW_DIRECT_ARM (64) +
        /// WARN_RESET_BY_SYSTEM (256) gives 345. TIME_SYNC_NONE and the default entries add no
        /// bits.
        /// </summary>
        private int BuildActionMask()
        {
            int lActionMask = 0;

            //Panel Time Sync priority style 2012-05-24
            lActionMask = 0;
            //RPS Daily Time Sync
            if (cmbPanelSync.SelectedIndex == (int)UAC_TIME_SYNC_METHOD.TIME_SYNC_BY_RPSDAILY)
            {
                lActionMask |= 16;
            }
            //Modem Daily Time Sync
            else if (cmbPanelSync.SelectedIndex == (int)UAC_TIME_SYNC_METHOD.TIME_SYNC_BY_MODEMDAILY)
            {
                lActionMask |= 32;
            }
            //manually                
            else if (cmbPanelSync.SelectedIndex == (int)UAC_TIME_SYNC_METHOD.TIME_SYNC_BY_UTC)
            {                
                // UTC sync is stored as 1024 for CP01 and D7412GV2 and as 4096 for every other
                // panel type; the decoder reads either bit as UTC.
                if (m_oTemplateData.PanelType == (int)PANEL_TYPE.CP01 || m_oTemplateData.PanelType == (int)PANEL_TYPE.D7412GV2)
                {
                    lActionMask |= 1024;
                }
                else
                {
                    lActionMask |= 4096;
                }
            }            

            //the event history upload has three attributes
            if (cmbHistory.SelectedIndex == (int)RPS_EV_UPLOAD_METHOD.Require_Authentication)
            {
                // Only one branch runs within each group, so each bit is added at most once per
                // group and += gives the same value as |= there.
                lActionMask += 8;
            }
            else if (cmbHistory.SelectedIndex == (int)RPS_EV_UPLOAD_METHOD.Allow_Download)
            {
                lActionMask += 2;
            }            

            // the set panel time check box
            if(chkSetPanelTime.Checked)
            {
                lActionMask += 1;
            }

            //the arming requirements has three attributes
            if(cmbArmingOptions.SelectedIndex == (int)TEST_ARM_METHOD.ALLOW_DIRECT_ARM)
            {
                lActionMask += 64;
            }
            else if(cmbArmingOptions.SelectedIndex == (int)TEST_ARM_METHOD.ALLOW_DURESS_INDIRECT_ARM)
            {
                lActionMask += 128;
            }
            // FCC is quiet special and has such an option
            else if (cmbArmingOptions.SelectedIndex == 3)
            {
                // Index 3 is the fourth arming item, and it decodes back to index 3 only for CP01
                // panels.
                lActionMask += 2048;
            }

            //the warning reset by remove has two attributes
            if(cmbResetWarning.SelectedIndex == (int)WARN_RESET_METHOD.WARN_RESET_BY_REMOVE)
            {
                lActionMask += 512;
            }
            else if(cmbResetWarning.SelectedIndex == (int)WARN_RESET_METHOD.WARN_RESET_BY_SYSTEM)
            {
                lActionMask += 256;
            }

            //the system service option has one attribute
            if (chkSystemErrors.Checked)
            {
                // This is the same 2048 bit used above for arming index 3; the decoder separates
                // the two meanings by panel type.
                lActionMask += 2048;
            }

            return lActionMask;
        }
        /// <summary>
        /// Builds a record from the given mask and offset plus the template GUID and panel type. It
        /// inserts the record when GetRecord reports none for that GUID, and always calls SetRecord
        /// afterwards, so a new record is inserted and then set with the same data. Any other
        /// exception from GetRecord propagates and nothing is written.
        /// </summary>
        private void WriteUOMInfoInDatabase(int lActionMask, int lZoneOffset)
        {
            CDatabaseManager oDBMgrUOM = CDatabaseManager.GetInstance();
            CUOMData oUOMData = CUOMData.Create();
            oUOMData.ActionMask = lActionMask;
            oUOMData.GUID = m_oTemplateData.GUID;
            oUOMData.PanelID = (int)m_oTemplateData.PanelType;
            oUOMData.UOMZoneOffset = lZoneOffset;
            try
            {
                oDBMgrUOM.GetRecord(DataType.UOM_PanelSettings, oUOMData.GUID.ToString());

            }
            catch (NoRecordException odexcNoRecord)
            {
                oDBMgrUOM.InsertRecord(DataType.UOM_PanelSettings, oUOMData);
            }
            oDBMgrUOM.SetRecord(DataType.UOM_PanelSettings, oUOMData);
        }
        /// <summary>
        /// Clears and refills the arming list, with index 0 always the no-indirect-arm test.
        /// PANEL_TYPE.D7412GV2 ends with three items; other types end with four, which provides
        /// index 3. Clearing drops the selection, so the caller must set SelectedIndex afterwards,
        /// as UpdateUOMControls does.
        /// </summary>
        void Load_ComboboxArming()
        {
            
            cmbArmingOptions.Items.Clear();
            cmbArmingOptions.Items.Add(m_oResourceManger.GetResourceString(IDC_STRING_NO_INDIRECT_ARM_TEST));
            if (m_oTemplateData.PanelType == (int)PANEL_TYPE.D7412GV2)
            {                
                cmbArmingOptions.Items.Add(m_oResourceManger.GetResourceString(IDC_STRING_INDIRECT_ARM_WITH_DURESS_TEST));
                cmbArmingOptions.Items.Add(m_oResourceManger.GetResourceString(IDC_STRING_INDIRECT_ARM_WITHOUT_DURESS_TEST));
            }
            else
            {                
                cmbArmingOptions.Items.Add(m_oResourceManger.GetResourceString(IDC_STRING_DIRECT_ARM_TEST));
                cmbArmingOptions.Items.Add(m_oResourceManger.GetResourceString(IDC_STRING_DURESS_INDIRECT_ARM_TEST));                
                cmbArmingOptions.Items.Add(m_oResourceManger.GetResourceString(IDC_STRING_SILENT_INDIRECT_ARM_TEST));
            }
        }

        /// <summary>
        /// With m_bUOMSupported, the tpModem page is added if missing, refreshed through
        /// UpdateUOMControls, and each direct child control is enabled only when editing is
        /// allowed. Without support, the page is removed if present.
        /// </summary>
        private void ShowUOMTab()
        {
            if(m_bUOMSupported)
            {
                if (!tbPanelData.Controls.Contains(tpModem))
                {
                    tbPanelData.Controls.Add(tpModem);
                }
                UpdateUOMControls();
                int numTabPages = tpModem.Controls.Count;

                for (int i = 0; i < numTabPages; i++)
                {
                    tpModem.Controls[i].Enabled = m_bAllowDataEdit;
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
    #endregion
}
