/*
 * Keeps the template dialog's controls in step with the chosen panel model and version, and drives
 * the cellular radio lookup and plan activation steps. A change of the panel version combo reads
 * the template's PanelType and the selected version index, then shows or hides the cellular tab,
 * the encryption controls and the panel time rows, trims or restores the language lists, and, for
 * a template with an empty GUID, swaps PanelType between a G model and its GV4 counterpart. The
 * cellular query builds a CellularService from the config folder's settings file and the logged-in
 * operator, tests the connection, and fills the IP address and cell number from the MEID.
 * ActivateCellularPlan builds a plan table filtered by the radio type and hands it to a modal
 * activation form. A tab change updates the context help keyword and, on the Cloud tab, reads the
 * pairing flag from the registry and fetches the cloud status.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using RAMV.UTIL;
using RAMVMain;
using Microsoft.Win32;
namespace RAMV
{
    public partial class CTemplateDataView : CBaseDataViewDialog
    {
        #region Event Handlers

        /// <summary>
        /// Runs four independent passes keyed on m_oTemplateData.PanelType: cellular and UOM
        /// support for the V3-family models, time adjustment for D9112/D9192, encryption for the
        /// D9112/D9192 and B models, then languages, daylight saving and the type remap for the
        /// G/GV4 models. Version index 0 is treated as the older firmware and index 1 as the newer
        /// one throughout.
        /// </summary>
        private void cboPanelVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For these six models only index 1 turns on UOM and cellular support with one
            // cellular slot. Index 0 and any other index turn both off.
            switch (m_oTemplateData.PanelType)
            {
                case (short)CPanel.PanelTypeEnum.eD7412GV3:
                case (short)CPanel.PanelTypeEnum.eD7212GV3:
                case (short)CPanel.PanelTypeEnum.eD12002GPlus:
                case (short)CPanel.PanelTypeEnum.eD9412GV3:
                case (short)CPanel.PanelTypeEnum.eD9212G:
                case (short)CPanel.PanelTypeEnum.eD9132G:
                    switch (cboPanelVersion.SelectedIndex)
                        {
                            case 0:
                                m_bUOMSupported = false;
                                m_bCellularSupported = false;
                                break;
                            case 1:
                                m_bUOMSupported = true;
                                m_bCellularSupported = true;
                                // m_CellularCount is set only here, so the loop and the
                                // CellularCount assignment below use 1 whenever this handler has
                                // turned cellular support on.
                                m_CellularCount = 1;
                                break;
                            default:
                                m_bUOMSupported = false;
                                m_bCellularSupported = false;
                                break;
                        }
                        // Runs after m_bUOMSupported has been set in every branch of the switch
                        // above.
                        ShowUOMTab();

                        if (m_bCellularSupported)
                        {
                            // TabControl.Controls holds the tab pages, so this check keeps
                            // tpCellular from being added a second time when the handler fires
                            // again for the same version.
                            if (!tbPanelData.Controls.Contains(tpCellular))
                            {
                                tbPanelData.TabPages.Add(tpCellular);
                            }
                            m_oTemplateData.IsCellularSupport = true;
                            m_bCellularSupported = true;
                            // The connector label and combo stay hidden for these models even
                            // though the combo is refilled and given a selection below.
                            lblCellularType.Visible = false;
                            cmbCellularConnector.Visible = false;

                            // Don't want to clear this data if just loading it from Disk
                            if (tabType == TabList.New)
                            {
                                // For a new template the cellular list is rebuilt with
                                // m_CellularCount empty CCellularData entries, e.g. one entry when
                                // m_CellularCount is 1, dropping whatever was there before.
                                m_oTemplateData.CellularData.Clear();
                                for (int i = 0; i < m_CellularCount; i++)
                                {
                                    m_oTemplateData.CellularData.Add(new CCellularData());
                                }
                            }
                            // The connector value is reset to -1 before the combo is refilled, so
                            // the selection made below sets it again from a known starting value.
                            CellularConnectorValue = -1;

                            cmbCellularConnector.Items.Clear();
                            cmbCellularConnector.Items.Add(m_oResourceManger.GetResourceString(ResourceString.SIERRA_RADIO, ResourceString.SIERRA_RADIO_DEFAULT));
                            cmbCellularConnector.Items.Add(m_oResourceManger.GetResourceString(ResourceString.RAVEN_XT_LTE_RADIO, ResourceString.RAVEN_XT_LTE_RADIO_DEFAULT));
                            // The cast requires the value of eSierra to match the position of the
                            // Sierra item in the two-item list built just above.
                            cmbCellularConnector.SelectedIndex = (int)CPanel.CellularDeviceTypeEnum.eSierra;
                            m_oTemplateData.CellularCount = m_CellularCount;
                            // BOTH is added only when missing, so repeated version changes leave a
                            // single entry in the unattended mode list.
                            if (!cmbUnattendedMode.Items.Contains(StringConstants.BOTH))
                            {
                                cmbUnattendedMode.Items.Add(StringConstants.BOTH);
                            }
                            // Called after IsCellularSupport and CellularCount are set on the
                            // template data.
                            UpdatePanelCellularInfo();
                        }
                        else
                        {
                            // With cellular off, the tab and the BOTH unattended option are
                            // removed. The CellularData list on the template is left as it is.
                            lblCellularType.Visible = false;
                            cmbCellularConnector.Visible = false;
                            if (tbPanelData.Controls.Contains(tpCellular))
                            {
                                tbPanelData.TabPages.Remove(tpCellular);
                            }
                            if (cmbUnattendedMode.Items.Contains(StringConstants.BOTH))
                            {
                                cmbUnattendedMode.Items.Remove(StringConstants.BOTH);
                            }
                            m_oTemplateData.IsCellularSupport = false;
                        }
                        break;
                // Only for these two models, index 1 hides the panel time adjustment rows and
                // every other index shows them. The B variants are not handled here.
                case (short)CPanel.PanelTypeEnum.eD9112:
                case (short)CPanel.PanelTypeEnum.eD9192:
                    if (cboPanelVersion.SelectedIndex == 1)
                    {
                        TogglePanelTimeAdjestment(false);
                    }
                    else
                    {
                        TogglePanelTimeAdjestment(true);
                    }
                    break;
            }

            // Handles the D9112/D9192 models and their B variants. Index 1 locks encryption to AES
            // with the standard key, hides those controls and adds the cellular tab. Every other
            // index restores the template's own encryption type and lets m_bAllowDataEdit decide
            // whether it can be edited.
            switch (m_oTemplateData.PanelType)
            {
                case (short)CPanel.PanelTypeEnum.eD9112:
                case (short)CPanel.PanelTypeEnum.eD9112B:
                case (short)CPanel.PanelTypeEnum.eD9192:
                case (short)CPanel.PanelTypeEnum.eD9192B:
                    switch (cboPanelVersion.SelectedIndex)
                    {
                        case 0:
                            cmbEncryption.SelectedIndex = m_oTemplateData.EncryptionType;
                            cmbEncryption.Enabled = m_bAllowDataEdit;
                            cmbKey.Enabled = m_bAllowDataEdit;
                            cmbEncryption.Visible = true;
                            cmbKey.Visible = true;
                            lblEncryption.Visible = true;
                            lblKey.Visible = true;
                            // Index 0 sets the cellular flag but, unlike index 1, neither adds the
                            // tab nor changes IsCellularSupport.
                            m_bCellularSupported = true;
                            break;
                        case 1:
                            // The selection is set before the controls are disabled and hidden, so
                            // the template still gets AES even though the user can no longer see
                            // or change it.
                            cmbEncryption.SelectedIndex = (int)CPanel.EncryptionEnum.eAesEncryption;
                            // Setting SelectedIndex on an empty combo throws
                            // ArgumentOutOfRangeException, so the standard key is chosen only when
                            // keys have already been loaded.
                            if (cmbKey.Items.Count > 0)
                            {
                                cmbKey.SelectedIndex = (int)CPanel.AesKeyIndexEnum.eStandard;
                            }
                            cmbEncryption.Enabled = false;
                            cmbKey.Enabled = false;
                            cmbEncryption.Visible = false;
                            cmbKey.Visible = false;
                            lblEncryption.Visible = false;
                            lblKey.Visible = false;
                            if (!tbPanelData.Controls.Contains(tpCellular))
                            {
                                tbPanelData.TabPages.Add(tpCellular);
                            }
                            m_oTemplateData.IsCellularSupport = true;    
                            m_bCellularSupported = true;
                            UpdatePanelCellularInfo();
                            break;
                        // The default branch is the same as index 0, except that it leaves
                        // m_bCellularSupported unchanged.
                        default:
                            cmbEncryption.SelectedIndex = m_oTemplateData.EncryptionType;
                            cmbEncryption.Enabled = m_bAllowDataEdit;
                            cmbKey.Enabled = m_bAllowDataEdit;
                            cmbEncryption.Visible = true;
                            cmbKey.Visible = true;
                            lblEncryption.Visible = true;
                            lblKey.Visible = true;
                            break;
                    }
                    break;
            }

            //  Display Language combo box selection based on panel type selection on template data view.
            if (m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD7212G ||
                m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD9412G ||
                m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD7412G ||
                m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD7212GV4 ||
                m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD9412GV4 ||
                m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD7412GV4 ||
                m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD7112GV4 )
            {
                // Index 0 strips the extended languages. D7112GV4 passes the outer check but is
                // not in the inner list, so its language lists are left alone on index 0.
                if (cboPanelVersion.SelectedIndex == 0)
                {
                    if (m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD7412G ||
                       m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD7212G ||
                       m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD9412G ||
                       m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD7412GV4 ||
                       m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD7212GV4 ||
                       m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD9412GV4)
                    {
                        // m_bLoadFirstTime is forced to true only while the two selections change,
                        // then restored, so anything that reads the flag during those changes sees
                        // true.
                        bool loadFirstTime = m_bLoadFirstTime;
                        m_bLoadFirstTime = true;
                        string[] languages = new string[] { StringConstants.LEI_HEBREW,
                                                            StringConstants.LEI_CZECH,
                                                            StringConstants.LEI_POLISH,
                                                            StringConstants.LEI_ROMANIAN,
                                                            StringConstants.LEI_TURKISH
                                                        };

                        // SelectedItem must not be null here, because ToString would throw. This
                        // holds only if both language combos already have a selection.
                        if (languages.Contains(cboFirstLanguage.SelectedItem.ToString()))
                        {
                            // A first language that is about to be removed falls back to English,
                            // and a second language that is about to be removed falls back to
                            // French. Both fallbacks are also saved as the previous index.
                            cboFirstLanguage.SelectedIndex = (int)CPanel.PanelLanguageEnum.eEnglish;
                            m_previousFirstLangIndex = (int)CPanel.PanelLanguageEnum.eEnglish;
                        }

                        if (languages.Contains(cboSecondLanguage.SelectedItem.ToString()))
                        {
                            cboSecondLanguage.SelectedIndex = (int)CPanel.PanelLanguageEnum.eFrench;
                            m_previousSecondLangIndex = (int)CPanel.PanelLanguageEnum.eFrench;
                        }
                        m_bLoadFirstTime = loadFirstTime;

                        // ObjectCollection.Remove does nothing for an item that is not in the
                        // list, so these calls are harmless when the languages were already
                        // removed. Three more languages are removed here than the five checked
                        // above for a selection reset.
                        cboFirstLanguage.Items.Remove(StringConstants.LEI_HEBREW);
                        cboFirstLanguage.Items.Remove(StringConstants.LEI_CZECH);
                        cboFirstLanguage.Items.Remove(StringConstants.LEI_POLISH);
                        cboFirstLanguage.Items.Remove(StringConstants.LEI_ROMANIAN);
                        cboFirstLanguage.Items.Remove(StringConstants.LEI_TURKISH);
                        cboFirstLanguage.Items.Remove(StringConstants.LEI_PORTUGUESE_BRAZIL);
                        cboFirstLanguage.Items.Remove(StringConstants.LEI_US_SPANISH);
                        cboFirstLanguage.Items.Remove(StringConstants.LEI_UK_ENGLISH_LE16);

                        cboSecondLanguage.Items.Remove(StringConstants.LEI_HEBREW);
                        cboSecondLanguage.Items.Remove(StringConstants.LEI_CZECH);
                        cboSecondLanguage.Items.Remove(StringConstants.LEI_POLISH);
                        cboSecondLanguage.Items.Remove(StringConstants.LEI_ROMANIAN);
                        cboSecondLanguage.Items.Remove(StringConstants.LEI_TURKISH);
                        cboSecondLanguage.Items.Remove(StringConstants.LEI_PORTUGUESE_BRAZIL);
                        cboSecondLanguage.Items.Remove(StringConstants.LEI_US_SPANISH);
                        cboSecondLanguage.Items.Remove(StringConstants.LEI_UK_ENGLISH_LE16);
                    }
                }
                // PanelType is remapped only while the template GUID is empty. Index 0 maps a GV4
                // model to its G model and any other index does the reverse, e.g. eD7412GV4 with
                // index 0 becomes eD7412G and eD7412G with index 1 becomes eD7412GV4. D7112GV4 has
                // no mapping and keeps its type.
                if (m_oTemplateData.GUID == string.Empty)
                {
                    if (cboPanelVersion.SelectedIndex == 0)
                    {
                        if (m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD7412GV4 || m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD7412G)
                        {
                            m_oTemplateData.PanelType = (short)CPanel.PanelTypeEnum.eD7412G;
                        }
                        else if (m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD7212GV4 || m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD7212G)
                        {
                            m_oTemplateData.PanelType = (short)CPanel.PanelTypeEnum.eD7212G;
                        }
                        else if (m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD9412GV4 || m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD9412G)
                        {
                            m_oTemplateData.PanelType = (short)CPanel.PanelTypeEnum.eD9412G;
                        }
                        // The two-entry daylight saving list is built only for the three G models.
                        // D7112GV4 on index 0 matches none of them, so its daylight saving list is
                        // not rebuilt here.
                        if (m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD7412G ||
                            m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD7212G ||
                            m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD9412G)
                        {
                            var dayLightSavings = new Dictionary<string, int> { { StringConstants.DISABLE, 0 }, { StringConstants.ENABLE, 1 } };
                            // The dictionary is bound through a BindingSource, so each item is a
                            // key/value pair. RpsConfigConstants.KEY and VALUE select the text
                            // shown and the value stored.
                            cbodaylightsaving.DataSource = new BindingSource(dayLightSavings, null);
                            cbodaylightsaving.DisplayMember = RpsConfigConstants.KEY;
                            cbodaylightsaving.ValueMember = RpsConfigConstants.VALUE;
                            // The selection comes from the current time zone: a daylight value of
                            // 0 selects Disable and any other value selects Enable.
                            if (TimeZoneInformation.GetCurrentdaylightFromTZ == 0u)
                            {
                                cbodaylightsaving.SelectedIndex = 0;
                            }
                            else
                            {
                                cbodaylightsaving.SelectedIndex = 1;
                            }
                        }
                    }
                    else
                    {
                        if (m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD7412GV4 || m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD7412G)
                        {
                            m_oTemplateData.PanelType = (short)CPanel.PanelTypeEnum.eD7412GV4;
                        }
                        else if (m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD7212GV4 || m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD7212G)
                        {
                            m_oTemplateData.PanelType = (short)CPanel.PanelTypeEnum.eD7212GV4;
                        }
                        else if (m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD9412GV4 || m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD9412G)
                        {
                            m_oTemplateData.PanelType = (short)CPanel.PanelTypeEnum.eD9412GV4;
                        }
                        if (m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD7412GV4 ||
                            m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD7212GV4 ||
                            m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD9412GV4 ||
                            m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD7112GV4)
                        {
                            // The GV4 list has eight entries with values 0 to 4 and 6 to 8. No
                            // entry has the value 5.
                            var dayLightSavings = new Dictionary<string, int> { { StringConstants.DISABLE, 0 }, { StringConstants.EU_EST_WEST_C, 1 },
                                                     { StringConstants.EST, 2 }, { StringConstants.EST_NC, 3 }, { StringConstants.EST_WEST_C, 4 },
                                                     { StringConstants.WEST_C, 6 }, { StringConstants.WEST_C_NC, 7 }, { StringConstants.WEST_C_P, 8 } };
                            cbodaylightsaving.DataSource = new BindingSource(dayLightSavings, null);
                            cbodaylightsaving.DisplayMember = RpsConfigConstants.KEY;
                            cbodaylightsaving.ValueMember = RpsConfigConstants.VALUE;
                            // The time zone still picks only index 0 or 1. Any nonzero daylight
                            // value therefore selects EU_EST_WEST_C, whose value is 1, and never
                            // one of the other regional rules.
                            if (TimeZoneInformation.GetCurrentdaylightFromTZ == 0u)
                            {
                                cbodaylightsaving.SelectedIndex = 0;
                            }
                            else
                            {
                                cbodaylightsaving.SelectedIndex = 1;
                            }

                            // Restored languages are added at the end of the list when missing, so
                            // after a switch from index 0 to index 1 their order can differ from
                            // the list's first load.
                            if (!cboFirstLanguage.Items.Contains(StringConstants.LEI_HEBREW))
                            {
                                cboFirstLanguage.Items.Add(StringConstants.LEI_HEBREW);
                            }
                            if (!cboFirstLanguage.Items.Contains(StringConstants.LEI_CZECH))
                            {
                                cboFirstLanguage.Items.Add(StringConstants.LEI_CZECH);
                            }
                            if (!cboFirstLanguage.Items.Contains(StringConstants.LEI_POLISH))
                            {
                                cboFirstLanguage.Items.Add(StringConstants.LEI_POLISH);
                            }
                            if (!cboFirstLanguage.Items.Contains(StringConstants.LEI_POLISH))
                            {
                                cboFirstLanguage.Items.Add(StringConstants.LEI_POLISH);
                            }
                            if (!cboFirstLanguage.Items.Contains(StringConstants.LEI_ROMANIAN))
                            {
                                cboFirstLanguage.Items.Add(StringConstants.LEI_ROMANIAN);
                            }
                            if (!cboFirstLanguage.Items.Contains(StringConstants.LEI_TURKISH))
                            {
                                cboFirstLanguage.Items.Add(StringConstants.LEI_TURKISH);
                            }
                            if (!cboFirstLanguage.Items.Contains(StringConstants.LEI_PORTUGUESE_BRAZIL))
                            {
                                cboFirstLanguage.Items.Add(StringConstants.LEI_PORTUGUESE_BRAZIL);
                            }
                            if (!cboFirstLanguage.Items.Contains(StringConstants.LEI_US_SPANISH))
                            {
                                cboFirstLanguage.Items.Add(StringConstants.LEI_US_SPANISH);
                            }
                            if (!cboFirstLanguage.Items.Contains(StringConstants.LEI_UK_ENGLISH_LE16))
                            {
                                cboFirstLanguage.Items.Add(StringConstants.LEI_UK_ENGLISH_LE16);
                            }

                            if (!cboSecondLanguage.Items.Contains(StringConstants.LEI_HEBREW))
                            {
                                cboSecondLanguage.Items.Add(StringConstants.LEI_HEBREW);
                            }
                            if (!cboSecondLanguage.Items.Contains(StringConstants.LEI_CZECH))
                            {
                                cboSecondLanguage.Items.Add(StringConstants.LEI_CZECH);
                            }
                            if (!cboSecondLanguage.Items.Contains(StringConstants.LEI_POLISH))
                            {
                                cboSecondLanguage.Items.Add(StringConstants.LEI_POLISH);
                            }
                            if (!cboSecondLanguage.Items.Contains(StringConstants.LEI_POLISH))
                            {
                                cboSecondLanguage.Items.Add(StringConstants.LEI_POLISH);
                            }
                            if (!cboSecondLanguage.Items.Contains(StringConstants.LEI_ROMANIAN))
                            {
                                cboSecondLanguage.Items.Add(StringConstants.LEI_ROMANIAN);
                            }
                            if (!cboSecondLanguage.Items.Contains(StringConstants.LEI_TURKISH))
                            {
                                cboSecondLanguage.Items.Add(StringConstants.LEI_TURKISH);
                            }
                            if (!cboSecondLanguage.Items.Contains(StringConstants.LEI_PORTUGUESE_BRAZIL))
                            {
                                cboSecondLanguage.Items.Add(StringConstants.LEI_PORTUGUESE_BRAZIL);
                            }
                            if (!cboSecondLanguage.Items.Contains(StringConstants.LEI_US_SPANISH))
                            {
                                cboSecondLanguage.Items.Add(StringConstants.LEI_US_SPANISH);
                            }
                            if (!cboSecondLanguage.Items.Contains(StringConstants.LEI_UK_ENGLISH_LE16))
                            {
                                cboSecondLanguage.Items.Add(StringConstants.LEI_UK_ENGLISH_LE16);
                            }
                        }
                    }
                    // Runs once the type remap and the list rebuilds are done, and only for a
                    // template whose GUID is empty.
                    UpdateScreenAccess();
                }
            }

            // Index 1 shows the extra info for D9112/D9192, the reverse of the time adjustment
            // toggle above, which hides its rows on index 1.
            switch (m_oTemplateData.PanelType)
            {
                case (short)CPanel.PanelTypeEnum.eD9112:
                case (short)CPanel.PanelTypeEnum.eD9192:
                    if (cboPanelVersion.SelectedIndex == 1)
                    {
                        ToggleAddinfo(true);
                    }
                    else
                    {
                        ToggleAddinfo(false);
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns early for eNone. Otherwise the four encryption controls follow the
        /// eWLSSEncryptionSupported entry of the panel info array. For the ten models listed, the
        /// template's EncryptionType is also forced to AES, while the combo's own selection is left
        /// unchanged.
        /// </summary>
        private void ShowEncryptionCombo()
        {
            if (m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eNone)
            {
                return;
            }
            Array panelInfo = null;

            // RequestInfo fills panelInfo through the ref argument. The lines below assume it
            // comes back as a non-null array that holds a Boolean at eWLSSEncryptionSupported,
            // since the cast would throw otherwise.
            CPanelDataView.RequestInfo(m_oTemplateData.PanelType, ref panelInfo);

            bool isWLSSEncryptionSupported = (Boolean)panelInfo.GetValue((int)CPanelDataView.eInfo.eWLSSEncryptionSupported);
            cmbEncryption.Visible = isWLSSEncryptionSupported;
            lblEncryption.Visible = isWLSSEncryptionSupported;
            cmbKey.Visible = isWLSSEncryptionSupported;
            lblKey.Visible = isWLSSEncryptionSupported;

            if ((m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD7212GUL) ||
                (m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD9133GV4) ||
                (m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD7212G) ||
                (m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD7412G) ||
                (m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD9412G) ||
                (m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD7212GV4) ||
                (m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD7412GV4) ||
                (m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD9412GV4) ||
                (m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eD7112GV4) ||
                (m_oTemplateData.PanelType == (short)CPanel.PanelTypeEnum.eB9512G_BV))
            {
                m_oTemplateData.EncryptionType = (int)CPanel.EncryptionEnum.eAesEncryption;
            }

        }

        #endregion 
        /// <summary>
        /// Moves the rows by their current positions, not by fixed ones. With bShow true, the
        /// system error row takes the reset warning row's current top and the reset warning row
        /// moves 30 pixels lower, e.g. 100 becomes 130. With bShow false, the reset warning row
        /// takes the system error row's top and the system error row takes the panel time row's
        /// top. Calls must alternate to keep the layout stable.
        /// </summary>
        private void TogglePanelTimeAdjestment(bool bShow)
        {
            if (bShow)
            {
                lblSystemErrors.Top = lblResetWarning.Top;
                lblResetWarning.Top = lblResetWarning.Top + 30;

                chkSystemErrors.Top = cmbResetWarning.Top;
                cmbResetWarning.Top = cmbResetWarning.Top + 30;

                lblPanelTimeAdjustment.Visible = true;
                udPanelTimeAdjustment.Visible = true;

                lblPanelTimeAdj.Visible = true;
                udPanelTime.Visible = true;
            }
            else
            {
                lblResetWarning.Top = lblSystemErrors.Top;
                lblSystemErrors.Top = lblPanelTimeAdj.Top;

                cmbResetWarning.Top = chkSystemErrors.Top;
                chkSystemErrors.Top = udPanelTime.Top;

                lblPanelTimeAdjustment.Visible = false;
                udPanelTimeAdjustment.Visible = false;

                lblPanelTimeAdj.Visible = false;
                udPanelTime.Visible = false;
            }
        }

        #region Cellular
        
        /// <summary>
        /// Each of the three MEID-dependent controls is enabled only when the MEID has some
        /// non-whitespace text. Once a connection ID is available, any edit clears the IP address
        /// and cell number, since those were looked up for the earlier MEID.
        /// </summary>
        private void txtMEID_TextChanged(object sender, EventArgs e)
        {
            // Either Cellular connection fail or Cellular Query will be enabled.
            btnCellularQuery.Enabled = txtMEID.Text.Trim() != string.Empty;
            btnGetPlans.Enabled = txtMEID.Text.Trim() != string.Empty;
            linklblmanageinstallerservice_cell.Enabled = txtMEID.Text.Trim() != string.Empty;
            if (bConnectionIDAvailable == true)
            {
                txtCellularIPAddress.Text = string.Empty;
                txtCellNumber.Text = string.Empty;
            }

        }

        /// <summary>
        /// Does nothing when service is null. Otherwise it fills oDataTableDataPlan with a
        /// placeholder row and the plans that match the radio type of the MEID, then opens
        /// ActivateRadioForm modally on that table together with the account name and number.
        /// </summary>
        private void ActivateCellularPlan(RPSCellular.CellularService service)
        {
            if (service != null)
            {
                String accountName = string.Empty;
                String accountNumber = string.Empty;
                // The MEID is copied into a local because GetRadioType takes it by ref, so the
                // call cannot change txtMEID.Text.
                String test = txtMEID.Text;
                RPSCellular.Cellular.RadioTech radioType = service.GetRadioType(ref test);
                // EnumeratePlans is called with -1. Every plan returned is then filtered against
                // the radio type below.
                RPSCellular.CellularDataPlan[] cellularPlans = service.EnumeratePlans(-1);

                int rowCount = 0;
                // The grid is unbound before its table's rows are cleared and refilled.
                dgvDataPlan.DataSource = null;
                m_oDataplanLookup = DataPlanLookup.GetInstance();
                oDataTableDataPlan.Rows.Clear();

                // The first row is a None Selected placeholder with plan ID 0 and NA limits, so
                // the table always has at least one row, even when no plan matches.
                DataRow dataRow = oDataTableDataPlan.NewRow();

                dataRow[StringConstants.PLAN_NAME] = string.Format(StringConstants.NONE_SELECTED);
                dataRow[StringConstants.PLAN_ID] = 0;
                dataRow[StringConstants.SIMPLE_NAME] = string.Empty;
                dataRow[StringConstants.NAME] = string.Empty;
                dataRow[StringConstants.DATA_PLAN_MAX] = StringConstants.NA;
                dataRow[StringConstants.SMS_PLAN_MAX] = StringConstants.NA;
                dataRow[StringConstants.POLL_RATE] = StringConstants.NA;
                dataRow[StringConstants.RETRY_RATE] = 0;
                dataRow[StringConstants.ACK_WAIT_TIME] = 0;
                oDataTableDataPlan.Rows.Add(dataRow);

                foreach (RPSCellular.CellularDataPlan dataPlan in cellularPlans)
                {
                    if (radioType == dataPlan.PlanType)
                    {
                        DataRow row = oDataTableDataPlan.NewRow();
                        string nameTobeAdded = string.Empty;

                        // The display name prefers SimpleName unless it is null or whitespace. For
                        // example, a plan with ID 5, an empty SimpleName and Name X uses X in the
                        // PLAN_NAME_FORMAT text together with 5.
                        if (!string.IsNullOrWhiteSpace(dataPlan.SimpleName))
                        {
                            nameTobeAdded = dataPlan.SimpleName;
                        }
                        else
                        {
                            nameTobeAdded = dataPlan.Name;
                        }

                        row[StringConstants.PLAN_NAME] = string.Format(StringConstants.PLAN_NAME_FORMAT, dataPlan.PlanID, nameTobeAdded);
                        row[StringConstants.PLAN_ID] = dataPlan.PlanID.ToString();
                        row[StringConstants.SIMPLE_NAME] = dataPlan.SimpleName ?? string.Empty;
                        row[StringConstants.NAME] = dataPlan.Name.ToString();
                        row[StringConstants.DATA_PLAN_MAX] = dataPlan.DataPlanMax.ToString();
                        row[StringConstants.SMS_PLAN_MAX] = dataPlan.SMSMax.ToString();
                        row[StringConstants.NAME] = dataPlan.Name.ToString();

                        string pollrate = StringConstants.NA;
                        int ackWait = 0;
                        int retryCount = 0;

                        // Poll rate, ack wait and retry count are looked up by DataPlanMax, and
                        // only for plans whose ID is not NA. When there is no lookup match, the
                        // defaults NA, 0 and 0 stay.
                        if (dataPlan.PlanID != StringConstants.NA)
                        {
                           CCellularDataPlan oCellularDataPlan  = m_oDataplanLookup.GetDataPlanLookup(dataPlan.DataPlanMax);
                            if (oCellularDataPlan != null)
                            {
                                pollrate = oCellularDataPlan.PollRate;
                                ackWait = oCellularDataPlan.AckWaitTime;
                                retryCount = (int)oCellularDataPlan.RetryCount;
                            }
                        }

                        row[StringConstants.POLL_RATE] = pollrate;
                        row[StringConstants.ACK_WAIT_TIME] = ackWait;
                        row[StringConstants.RETRY_RATE] = retryCount;

                        oDataTableDataPlan.Rows.Add(row);
                        rowCount = rowCount + 1;
                    }
                }

                // The cursor is reset before the modal form opens, so the form is not shown under
                // a busy cursor.
                this.Cursor = Cursors.Default;

                accountName = m_oTemplateData.Name;
                // The account number is the part of AccountID before the first comma, e.g. 1234
                // for "1234,5678". It stays empty when AccountID is null or whitespace.
                if (!string.IsNullOrWhiteSpace(m_oTemplateData.AccountID))
                {
                    string[] accountArr = m_oTemplateData.AccountID.Split(',');
                    if (accountArr != null && accountArr.Length > 0)
                    {
                        accountNumber = accountArr[0];
                    }
                }


                ActivateRadioForm activateRadioForm = new ActivateRadioForm()
                {
                    ResourceManager = m_oResourceManger,
                    CellService = service,
                    MEID = txtMEID.Text,
                    PlanDataTable = oDataTableDataPlan,
                    AccountName = accountName,
                    AccountNumber = accountNumber
                };

                activateRadioForm.ShowDialog();

                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows a wait cursor for the whole query, and the finally block restores it on every
        /// path. Any exception is shown as a message with the warning title instead of being thrown
        /// on.
        /// </summary>
        private void btnCellularQuery_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            string temp = string.Empty;
            try
            {

                // The settings file path is the config folder followed by the
                // CELLULAR_SETTINGS_INI name. The service needs it set before any other call.
                String iniPath = CGlobalSettings.GetFolderValue(FolderType.CONFIG) + StringConstants.CELLULAR_SETTINGS_INI;
                RPSCellular.CellularService service = new RPSCellular.CellularService();
                service.INIPath = iniPath;

                // Account details are loaded for the logged-in operator's GUID before validation
                // and the connection test.
                service.GetWylessDetails(m_oLoggedInOperatorData.GUID);
                // Set Plan is disabled at the start of every query, including queries that fail.
                btnSetPlan.Enabled = false;

                // If validation fails, no connection test runs and the no-internet message is
                // shown.
                if (ValidateCellularService(service))
                {
                    // The status starts as NO_CELL_CONNECTION, so that status is what gets
                    // reported if the test does not run.
                    RPSCellular.Cellular.WSConnectionStatus cellConnection = RPSCellular.Cellular.WSConnectionStatus.NO_CELL_CONNECTION;
                    if (service != null)
                    {
                        // TestService returns a status. temp receives the by-ref output and is not
                        // used afterwards.
                        cellConnection = service.TestService(ref temp, false);
                    }
                    if (service != null && cellConnection == RPSCellular.Cellular.WSConnectionStatus.SUCCESS)
                    {

                        string meid = txtMEID.Text.Trim();
                        string iPAddress = string.Empty;
                        string cellNumber = string.Empty;

                        // The plan grid is unbound and emptied, and its view rebuilt, before the
                        // lookup. A successful query therefore always leaves an empty plan table.
                        dgvDataPlan.DataSource = null;
                        oDataTableDataPlan.Rows.Clear();
                        CreateDataPlanTableView();

                        // The lookup uses the trimmed MEID. Only on success does it fill the IP
                        // address and cell number boxes. On failure the boxes keep their current
                        // text and a fixed message is shown.
                        if (service.GetPanelCellularDetailsFromMEID(ref meid, ref iPAddress, ref cellNumber))
                        {
                            txtCellularIPAddress.Text = iPAddress;
                            txtCellNumber.Text = cellNumber;

                            CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceString.CELL_DETAILS_FOUND,
                                                        ResourceString.CELL_DETAILS_FOUND_DEFAULT),
                                            m_oResourceManger.GetResourceString(ResourceString.LBL_INFORMATION,
                                                        ResourceString.LBL_INFORMATION_DEFAULT),
                                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            CMessageBox.Show(StringConstants.COULD_NOT_VALIDATE_WYLESS_DEVICE, m_oResourceManger.GetResourceString(ResourceString.LBL_INFORMATION,
                                                        ResourceString.LBL_INFORMATION_DEFAULT),
                                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }


                    }
                    else
                    {

                        // Any status other than SUCCESS is turned into a localized message by
                        // GetCellularConnectionError.
                        CMessageBox.Show(GetCellularConnectionError(cellConnection),
                                         m_oResourceManger.GetResourceString(ResourceString.LBL_INFORMATION,
                                                       ResourceString.LBL_INFORMATION_DEFAULT),
                                         MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }

                }
                else
                {

                    CMessageBox.Show(m_oResourceManger.GetResourceString(ResourceString.NO_INTERNET_CONNECTION,
                                                            ResourceString.NO_INTERNET_CONNECTION_DEFAULT),
                                         m_oResourceManger.GetResourceString(ResourceString.LBL_INFORMATION,
                                                                                     ResourceString.LBL_INFORMATION_DEFAULT)
                                         , MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                }
            }
            catch (Exception ex)
            {
                CMessageBox.Show(ex.Message, m_oResourceManger.GetResourceString(ResourceString.LBL_WARNING,
                                                         ResourceString.LBL_WARNING_DEFAULT), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Starts from the generic communication error, which remains for any status not listed
        /// below. Every status except NO_CELL_CONNECTION, SUCCESS included, gets the TFSADMIN text
        /// appended. For example, BAD_USER_PW yields the invalid user/password text followed by
        /// that text.
        /// </summary>
        private string GetCellularConnectionError(RPSCellular.Cellular.WSConnectionStatus cellConnection)
        {


            String error = m_oResourceManger.GetResourceString(ResourceString.CELLULAR_COM_ERROR,
                                                       ResourceString.CELLULAR_COM_ERROR_DEFAULT);

            switch (cellConnection)
            {
                case RPSCellular.Cellular.WSConnectionStatus.NO_CELL_CONNECTION:
                    error = m_oResourceManger.GetResourceString(ResourceString.NO_CELLULAR_CONNECTION,
                                                     ResourceString.NO_CELLULAR_CONNECTION_DEFAULT);
                    break;

                case RPSCellular.Cellular.WSConnectionStatus.INVALID_WYLESS_PROPERTIES:
                    error = m_oResourceManger.GetResourceString(ResourceString.INVALID_WYLESS_PROPERTIES,
                                                    ResourceString.INVALID_WYLESS_PROPERTIES_DEFAULT);
                    break;

                case RPSCellular.Cellular.WSConnectionStatus.SUCCESS:
                    error = m_oResourceManger.GetResourceString(ResourceString.CELLULAR_SUCCESS,
                                                   ResourceString.CELLULAR_SUCCESS_DEFAULT);
                    break;

                case RPSCellular.Cellular.WSConnectionStatus.BAD_USER_PW:
                    error = m_oResourceManger.GetResourceString(ResourceString.INVALID_USER_PWD,
                                                   ResourceString.INVALID_USER_PWD_DEFAULT);
                    break;

                case RPSCellular.Cellular.WSConnectionStatus.INQUIRY_FAILED:
                    error = m_oResourceManger.GetResourceString(ResourceString.INQUIRY_FAILED,
                                                    ResourceString.INQUIRY_FAILED_DEFAULT);
                    break;

                case RPSCellular.Cellular.WSConnectionStatus.REQUIRE_LOGIN:
                    error = m_oResourceManger.GetResourceString(ResourceString.LOGIN_REQUIRED,
                                                    ResourceString.LOGIN_REQUIRED_DEFAULT);
                    break;
            }

            if (cellConnection != RPSCellular.Cellular.WSConnectionStatus.NO_CELL_CONNECTION)
            {
                error = error + m_oResourceManger.GetResourceString(ResourceString.TFSADMIN_MSG,
                                                    ResourceString.TFSADMIN_MSG_DEFAULT);
            }

            return error;
        }
        #endregion

        /// <summary>
        /// Chooses the help keyword from the selected tab by comparing tab names. All five known
        /// tabs use the same namespace and the Topic navigator. Any other tab leaves the previous
        /// help settings unchanged. SelectedTab must not be null, or the Name access throws.
        /// </summary>
        private void SetHelpID()
        {
            if (tbPanelData.SelectedTab.Name == tpPanelInfo.Name)
            {
                m_oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
                m_oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
                m_oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(ResourceString.PANEL_INFO_ADD_ACC,
                                                                                 ResourceString.PANEL_INFO_ADD_ACC_DEFAULT));
            }
            else if (tbPanelData.SelectedTab.Name == tpNetwork.Name)
            {
                m_oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
                m_oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
                m_oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(ResourceString.NETWORK_INFO_ADD_ACC,
                                                                                 ResourceString.NETWORK_INFO_ADD_ACC_DEFAULT));
            }
            else if (tbPanelData.SelectedTab.Name == tpModem.Name)
            {
                m_oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
                m_oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
                m_oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(ResourceString.MODEM_INFO_ADD_ACC,
                                                                                 ResourceString.MODEM_INFO_ADD_ACC_DEFAULT));
            }
            else if (tbPanelData.SelectedTab.Name == tpCellular.Name)
            {
                m_oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
                m_oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
                m_oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(ResourceString.CELLULAR_INFO_ADD_ACC,
                                                                                 ResourceString.CELLULAR_INFO_ADD_ACC_DEFAULT));
            }
            else if (tbPanelData.SelectedTab.Name == tpCloud.Name)
            {
                m_oHelp.HelpNamespace = CGlobalSettings.HelpNamespace;
                m_oHelp.SetHelpNavigator(this, HelpNavigator.Topic);
                m_oHelp.SetHelpKeyword(this, m_oResourceManger.GetResourceString(ResourceString.CLOUD_INFO_ADD_ACC,
                                                                                 ResourceString.CLOUD_INFO_ADD_ACC_DEFAULT));
            }
        }

        /// <summary>
        /// The help keyword is updated on every tab change, before any Cloud tab work.
        /// </summary>
        private void tbPanelData_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetHelpID();
            if (tbPanelData.SelectedTab.Name == tpCloud.Name)
            {
                // Get Cellular Broadband Interface status only when user hits Cloud tab for first time 
                if (!m_bFirstTimeCBSStatusFetched)
                {
                    if ((m_bIsNewTemplate == true) || (m_bOpenFromDisplaySaveAsTemplate == true))
                    {
                        m_bFirstTimeCBSStatusFetched = true;
                    }
                    try
                    {
                        // To ensure the status of the button whether ot unpair/pair according to the registry entry. 
                        RalsaRa.WebBridgeServiceHandler oWebBridgeServiceHandler = new RalsaRa.WebBridgeServiceHandler();
                        // The key is opened with read access under LocalMachine. A missing key
                        // returns null and leaves IsOSTPaired unchanged.
                        Microsoft.Win32.RegistryKey krPqns = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(StringConstants.ONLINE_SERVICE_TOKEN, false);
                        if (krPqns != null)
                            IsOSTPaired = Convert.ToBoolean(krPqns.GetValue(StringConstants.ISSUED, false));

                    }
                    catch (Exception) { }
                }

                // Cloud status is fetched only for an existing template that was not opened
                // through save-as. For that case it is fetched on every Cloud tab visit, not just
                // the first.
                if ((m_bIsNewTemplate == false) && (m_bOpenFromDisplaySaveAsTemplate == false))
                {
                    GetCBSStatusOnCloudTabLoad();
                }
               
            }
        }
    }

}
