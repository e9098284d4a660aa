/*
 * Fills the panel account dialog from its CAccountData record, then sets which controls can be
 * edited from the panel type's capabilities. DisplayDialog opens the dialog, and for a new account
 * it first asks for a panel type. PopulateScreenWithData copies the record's fields into the
 * controls, chooses the additional info, language and firmware parts by panel type, and ends by
 * calling UpdateScreenAccess. UpdateScreenAccess asks RequestInfo what the type supports and sets
 * read-only and enabled states from m_bAllowDataEdit. It also shows or hides the modem, cellular
 * and cloud tabs and pads the cellular data to the type's connector count. SetDataInUTC builds the
 * time zone tables from this machine's zones, and ApplyView selects the first hit of a search.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using RPSCloud;

namespace RAMV
{
    public partial class CPanelDataView : CBaseDataViewDialog
    {
        /// <summary>
        /// Panel type ids as the PanelTypes table numbers them.
        /// </summary>
        private enum eDatabasePanelType : short
        {
            FIRE_PANEL = 48,
            FPP5000 = 56,
            FPE5000 = 59,
            GOLDEN_EAGLE_SIA = 63,
            GOLDEN_EAGLE_LRR = 64,
            GOLDEN_EAGLE = 65,
            TUXEDO_SIA = 66,
            TUXEDO_LRR = 67,
            TUXEDO = 68,
            TUXEDOII_LRR = 69,
            TUXEDOII_SIA = 70,
            TUXEDOII_DUAL = 71,
            /// <summary>
            /// PopulateScreenWithData tests ranges of these values, so their numeric order matters:
            /// TUXEDOII to DMP8000X (72 to 82) get the language fields, and CADDX_FP1000M to
            /// DMP8000X (77 to 82) get firmware versions.
            /// </summary>
            TUXEDOII = 72,
            TUXEDOII_CID = 73,
            UL1_FP4000A = 74,
            UL1_FP3000A = 75,
            UL1_FP4000C = 76,
            CADDX_FP1000M = 77,
            CADDX_FP1000A = 78,
            DMP6000 = 79,
            DMP5000 = 80,
            DMP7000 = 81,
            DMP8000X = 82,
            UL985_FB5000B = 83
        }

        /// <summary>
        /// Items of cmbUnattendedMode, in combo order.
        /// </summary>
        private enum eUnattended
        {
            NONE = 0,
            NETWORK = 1,
            CELLULAR = 2,
            CELLULAR_INTERACTIVE_ENABLED = 3
        }

        /// <summary>
        /// UnattendedStatus values cmbUnattendedMode stands for; UpdateUnattendedInfo shows them
        /// back at the same combo index.
        /// </summary>
        private enum PanelUnattendedMode : short
        {
            UnattendedMode_STATUS = 1,
            UnattendedTest_Configuration = 2,
            UnattendedMode_Ethernet = 3,
            ScheduledTasks = 4,
            UnattendedMode_Cellular = 5,
            FirmwareUpdate = 6
        }

        private enum eEncryptionType : short
        {
            eAESEncryption = 1
        }

        private const string BACKUP = "_Backup";
        private const string FIELDUTC = "UTC";
        private const string FIELDCOMPLETE = "REGION";
        private const string gsSTRTABLE = "UTC";
        private const string gsSTRING_TZCOUNTRIES = "TZCountries";
        private const string gsSTRING_COMPLETEDATA = "CompleteData";
        private const string gsSTRING_COMPONENT_BUNDLED_PANEL = "";
        /// <summary>
        /// Matches any single character other than an ASCII letter or digit.
        /// </summary>
        private const string constValidateAlphaNumericOnly = "[^a-zA-Z0-9]";
        private const int cDISABLED = 0;
        private const int cNORMAL = 1;
        /// <summary>
        /// Static, so the commas are removed from Constants.EXCLUSIONSTRING once for all instances
        /// of the dialog.
        /// </summary>
        private static readonly string EXCEPTIONCHARACTERS = Constants.EXCLUSIONSTRING.Replace(",", string.Empty);

        /// <summary>
        /// The account record shown and edited; PopulateScreenWithData and UpdateScreenAccess do
        /// nothing while it is null.
        /// </summary>
        private CAccountData m_oPanelData = null;
        private object m_oTempPanelData = null;
        private CResourceManger m_oResourceManger = CResourceManger.GetInstance();
        private CResourceManger gTranslator = CResourceManger.GetInstance();
        private string oCredentialServiceHandlerLogFilename = "CredentialServiceHandler";
        private RalsaRa.CLogFileManager logInfo = RalsaRa.CLogFileManager.GetInstance();
        private bool m_bAllowDataEdit = false;
        private bool m_bIsNew = false;
        private bool m_bLoadFirstTime = false;
        private bool m_bCellularSupported = false;
        private bool m_bCloudBasedSupported = false;
        private bool m_bUOMSupported = false;
        private bool m_bUnattendedNotSupported = false;
        private bool m_bFirstTimeCBSStatusFetched = false;
        private int m_CellularCount = 0;
        /// <summary>
        /// Holds -1 until a connector is chosen; UpdateScreenAccess sets it back to -1 each time it
        /// rebuilds the connector combo.
        /// </summary>
        private int CellularConnectorValue = -1;
        /// <summary>
        /// The language indexes PopulateScreenWithData last loaded from the record.
        /// </summary>
        private int m_previousFirstLangIndex = 0;
        private int m_previousSecondLangIndex = 0;
        private string m_sDialogHelpString = string.Empty;
        private ArrayList m_oWindowList = new ArrayList();
        private DataPlanLookup m_oDataplanLookup = null;
        private DataTable oDataTableDataPlan = null;
        private CPanelList oCurrentList = null;
        private TabList tabType = TabList.None;
        private PanelMessageFilter msgFilter = null;
        private DataTable dataTable = null;
        private DataTable dataTZCountries = null;
        private DataTable dataComplete = null;
        private DataRow[] drsearch = null;
        private CloudRestfulService.CloudConnectionStatus status;
        private bool fromExisting = false;
        private bool IsnewclouID = false;
        /// <summary>
        /// Cancel closes the dialog while this holds; the discard warning clears it when the user
        /// keeps the new cloud account.
        /// </summary>
        private bool discardNewCloudAccount = true;
        private bool isOSKMapped = false;
        private bool IsOSTPaired = false;
        private bool registered = false;
        private bool bServiceResponseReceived = false;
        private bool bConnectionIDAvailable = false;
        private bool bKeyDown = false;
        private bool bKeyEnter = false;
        private bool CBSLegacyway = false;
        private bool IsPrimaryCellavaialble = true;
        private bool IsSecondaryCellavaialble = true;
        private bool v2Tov3Conversion = false;
        private string previousCellNumber = string.Empty;
        private string oldPanelName = string.Empty;
        private string BkupCellNumber = string.Empty;

        public override void DisplayDialog()
        {
            this.Icon = CGlobalSettings.GetProjectIcon();
            CUtility.SetUniCodeFont(this.Controls);
            // A new account first takes its panel type from the type list; cancelling the list
            // leaves the account unsaved.
            if (m_bIsNew && !ShowPanelNewDialog())
            {
                return;
            }
            // Editing can be started only when the dialog is not already in edit mode and the
            // operator is allowed to edit.
            btnEdit.Enabled = !m_bAllowDataEdit && this.EditAllowed;
            this.ShowDialog();
        }

        protected override void PopulateScreenWithData()
        {
            if (m_oPanelData == null)
            {
                return;
            }
            UpdateEncryptionKey();
            UpdateDataLock();

            txtPanelName.Text = m_oPanelData.Name;
            // Remembers the name as it was loaded, before any edit.
            oldPanelName = m_oPanelData.Name;
            // btnOk stores the address as street, city, state and zip joined by commas.
            string[] address = (m_oPanelData.Address ?? string.Empty).Split(',');
            // Split always returns at least one element, so address[0] exists even for a null or
            // empty address, and missing parts become empty. Example: "1 Main St,Springfield"
            // gives street "1 Main St", city "Springfield", and an empty state and zip. A comma
            // inside one part shifts every later part along by one.
            txtStreet.Text = address[0];
            txtCity.Text = address.Length > 1 ? address[1] : string.Empty;
            txtState.Text = address.Length > 2 ? address[2] : string.Empty;
            txtZipCode.Text = address.Length > 3 ? address[3] : string.Empty;
            txtContact.Text = m_oPanelData.Contact;
            txtPanelPhone.Text = m_oPanelData.DataPhone;
            txtVoicePhone.Text = m_oPanelData.VoicePhone;
            txtDescription.Text = m_oPanelData.Description;
            txtAccountNotes.Text = m_oPanelData.PanelNotes;
            lblRomRevisionData.Text = m_oPanelData.RomRevision;
            lblPanelTypeData.Text = m_oPanelData.Type;
            // A stored index past the end of the list is ignored and the combo keeps its current
            // selection, because an out of range SelectedIndex would throw.
            if (m_oPanelData.EncryptionKey < cmbKey.Items.Count)
            {
                cmbKey.SelectedIndex = m_oPanelData.EncryptionKey;
            }
            if (m_oPanelData.Datalock < cmbDataLock.Items.Count)
            {
                cmbDataLock.SelectedIndex = m_oPanelData.Datalock;
            }
            txtRegionName.Text = string.Empty;
            // Looks up the record's Country among the known time zone regions; with no match the
            // region text stays empty.
            foreach (KeyValuePair<int, string> region in CGlobalSettings._tzRegions)
            {
                if (region.Key == m_oPanelData.Country)
                {
                    txtRegionName.Text = region.Value;
                    break;
                }
            }

            // FPP5000 (56) and FPE5000 (59) show the fire panel settings group.
            if (m_oPanelData.PanelType == (short)eDatabasePanelType.FPP5000 || m_oPanelData.PanelType == (short)eDatabasePanelType.FPE5000)
            {
                grpAdditionalInfo.Visible = true;
                grpAdditionalInfo.Enabled = true;
                // CountryCode counts from 1 and the combo counts from 0, so code 1 selects the
                // first item.
                cmbCountryCode.SelectedIndex = m_oPanelData.CountryCode - 1;
                cmbWSNSystem.SelectedIndex = m_oPanelData.WSNSystem;
                chkAutoSync.Checked = m_oPanelData.AutoSyncEnable;
                txtAck1.Value = m_oPanelData.Ack1;
                txtAck2.Value = m_oPanelData.Ack2;
                txtCharTimeOut.Value = m_oPanelData.CharTimeOut;
            }
            else
            {
                // Other types get the group only from TUXEDOII (72) to DMP8000X (82);
                // UL985_FB5000B (83) and every type below 72 fall outside that range.
                ToggleAddinfo(m_oPanelData.PanelType >= (short)eDatabasePanelType.TUXEDOII && m_oPanelData.PanelType <= (short)eDatabasePanelType.DMP8000X);
                // Languages are loaded only when the group ended up enabled and both stored
                // indexes fit their combos; otherwise the combos and the previous indexes keep
                // their values.
                if (grpAdditionalInfo.Enabled && m_oPanelData.FirstLanguage < cboFirstLanguage.Items.Count && m_oPanelData.SecondLanguage < cboSecondLanguage.Items.Count)
                {
                    cboFirstLanguage.SelectedIndex = m_oPanelData.FirstLanguage;
                    cboSecondLanguage.SelectedIndex = m_oPanelData.SecondLanguage;
                    m_previousFirstLangIndex = m_oPanelData.FirstLanguage;
                    m_previousSecondLangIndex = m_oPanelData.SecondLanguage;
                }
            }
            // CADDX_FP1000M (77) to DMP8000X (82) are the types whose firmware versions are
            // loaded.
            if (m_oPanelData.PanelType >= (short)eDatabasePanelType.CADDX_FP1000M && m_oPanelData.PanelType <= (short)eDatabasePanelType.DMP8000X)
            {
                LoadFirmwareVersionsForPanel();
            }
            UpdateScreenAccess();
        }

        protected override void UpdateScreenAccess()
        {
            if (m_oPanelData == null)
            {
                return;
            }
            btnEdit.Enabled = !m_bAllowDataEdit && this.EditAllowed;
            txtPanelName.ReadOnly = !m_bAllowDataEdit;
            txtStreet.ReadOnly = !m_bAllowDataEdit;
            txtCity.ReadOnly = !m_bAllowDataEdit;
            txtState.ReadOnly = !m_bAllowDataEdit;
            txtZipCode.ReadOnly = !m_bAllowDataEdit;
            txtContact.ReadOnly = !m_bAllowDataEdit;
            txtPanelPhone.ReadOnly = !m_bAllowDataEdit;
            txtVoicePhone.ReadOnly = !m_bAllowDataEdit;
            txtDescription.ReadOnly = !m_bAllowDataEdit;
            txtAccountNotes.ReadOnly = !m_bAllowDataEdit;
            lblRomRevision.Visible = !m_bAllowDataEdit;
            lblRomRevisionData.Visible = !m_bAllowDataEdit;
            cmbPanelType.Visible = false;

            // RequestInfo returns 0 and fills oInfo, indexed by eInfo, when it knows the panel
            // type. For any other result each capability below counts as absent, and the
            // short-circuit keeps oInfo from being read.
            Array oInfo = null;
            bool bKnownType = RequestInfo(m_oPanelData.PanelType, ref oInfo) == 0;
            bool bIPDisabled = !bKnownType || !(bool)oInfo.GetValue((int)eInfo.eIPSupported);
            m_bUnattendedNotSupported = !bKnownType || !(bool)oInfo.GetValue((int)eInfo.eUnattendedSupported);
            m_bUOMSupported = bKnownType && (bool)oInfo.GetValue((int)eInfo.eUOMSupported);
            m_bCellularSupported = bKnownType && (bool)oInfo.GetValue((int)eInfo.eCellularSupported);
            // The connector count comes back boxed as a short, so it is unboxed as short before
            // widening to int; an unknown type gives 0.
            m_CellularCount = bKnownType ? (short)oInfo.GetValue((int)eInfo.eCellularCount) : 0;
            m_bCloudBasedSupported = bKnownType && (bool)oInfo.GetValue((int)eInfo.eCloudSupported);

            txtIpAddress.Enabled = !bIPDisabled;
            txtIpAddress.ReadOnly = !m_bAllowDataEdit;
            // Port and timeout stay read-only outside edit mode and for types without IP support,
            // while the address box is disabled outright for those types.
            txtPanelPort.ReadOnly = !m_bAllowDataEdit || bIPDisabled;
            txtTimeOut.ReadOnly = !m_bAllowDataEdit || bIPDisabled;
            cmbEncryption.Enabled = m_bAllowDataEdit && !bIPDisabled;
            cmbKey.Enabled = m_bAllowDataEdit && !bIPDisabled;
            cmbDataLock.Enabled = m_bAllowDataEdit;
            grpUnattendedMode.Enabled = !m_bUnattendedNotSupported;
            // The additional info group can be edited only if PopulateScreenWithData made it
            // visible for this panel type.
            grpAdditionalInfo.Enabled = grpAdditionalInfo.Visible && m_bAllowDataEdit;
            ShowDataLockCombo();

            // Runs after m_bUnattendedNotSupported has been set for this type.
            UpdateUnattendedInfo();

            if (CUOMSettings.bShowUOM)
            {
                ShowUOMTab();
            }
            else if (tbPanelData.TabPages.Contains(tpModem))
            {
                tbPanelData.TabPages.Remove(tpModem);
            }

            if (m_bCellularSupported)
            {
                if (!tbPanelData.TabPages.Contains(tpCellular))
                {
                    tbPanelData.TabPages.Add(tpCellular);
                }
                m_oPanelData.IsCellularSupport = true;
                // One entry per connector; a record saved with fewer gets blank ones, and the
                // messages after saving name the connectors still to be filled in.
                IsPrimaryCellavaialble = m_oPanelData.CellularData.Count > 0;
                // A panel with fewer than two connectors has no secondary connector to miss.
                // Example: a record with one entry on a two-connector type gives primary true and
                // secondary false, and one blank entry is added to make two.
                IsSecondaryCellavaialble = m_oPanelData.CellularData.Count > 1 || m_CellularCount < 2;
                while (m_oPanelData.CellularData.Count < m_CellularCount)
                {
                    m_oPanelData.CellularData.Add(new CCellularData());
                }
                // The connector chooser is shown only for panels with two or more connectors.
                lblCellularType.Visible = m_CellularCount > 1;
                cmbCellularConnector.Visible = m_CellularCount > 1;
                CellularConnectorValue = -1;
                cmbCellularConnector.Items.Clear();
                cmbCellularConnector.Items.Add(f.dp.gov());
                cmbCellularConnector.Items.Add(f.dp.gow());
                cmbCellularConnector.SelectedIndex = 0;
                m_oPanelData.CellularCount = m_CellularCount;
            }
            else if (tbPanelData.TabPages.Contains(tpCellular))
            {
                tbPanelData.TabPages.Remove(tpCellular);
            }

            if (m_bCloudBasedSupported)
            {
                if (!tbPanelData.TabPages.Contains(tpCloud))
                {
                    tbPanelData.TabPages.Add(tpCloud);
                }
                UpdatePanelCloudInfo();
            }
            else if (tbPanelData.TabPages.Contains(tpCloud))
            {
                tbPanelData.TabPages.Remove(tpCloud);
            }
            // The lines above write IsCellularSupport, CellularCount and CellularData into the
            // record; clearing Dirty last keeps that setup from leaving the record marked as
            // changed.
            m_oPanelData.Dirty = false;
        }

        /// <summary>
        /// Builds the time zone tables from this machine's time zones: dataTable and dataComplete
        /// hold the display name without its leading bracket ("UTC+05:30) ...") and the region.
        /// </summary>
        private void SetDataInUTC()
        {
            // Adds the columns, so it must run once on tables that don't have them yet; a second
            // call throws DuplicateNameException.
            dataTable.Columns.Add(FIELDUTC);
            dataTable.Columns.Add(FIELDCOMPLETE);
            dataComplete.Columns.Add(FIELDUTC);
            dataComplete.Columns.Add(FIELDCOMPLETE);
            dataTZCountries.Columns.Add(FIELDCOMPLETE);
            foreach (TimeZoneInfo oZone in TimeZoneInfo.GetSystemTimeZones())
            {
                // Example: "(UTC+05:30) Chennai, Kolkata" gives sZone "UTC+05:30) Chennai,
                // Kolkata" and sRegion "Chennai, Kolkata". For a name without ')', IndexOf returns
                // -1 and the whole name becomes the region.
                string sZone = oZone.DisplayName.TrimStart('(');
                string sRegion = sZone.Substring(sZone.IndexOf(')') + 1).Trim();
                dataTable.Rows.Add(sZone, sRegion);
                dataComplete.Rows.Add(sZone, sRegion);
                dataTZCountries.Rows.Add(sRegion);
            }
        }

        /// <summary>
        /// Selects the first time zone the last search found.
        /// </summary>
        private void ApplyView()
        {
            // A null or empty search leaves the current time zone selection as it is.
            if (drsearch != null && drsearch.Length > 0)
            {
                cbotimezone.Text = drsearch[0][FIELDUTC].ToString();
            }
        }
    }
}
