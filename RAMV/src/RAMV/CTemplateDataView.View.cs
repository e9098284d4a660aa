/*
 * Holds the template view's shared state and the constants its other parts use, and opens the
 * view. DisplayDialog and DisplaySaveAsTemplate both end in ShowView, which fills the controls
 * from m_oTemplateData, then calls UpdateScreenAccess, then shows the form modally. For a new
 * template, DisplayDialog first runs ShowTemplateNewDialog, which may replace m_oTemplateData with
 * a copied panel record. The constructor fills the combo items from resource strings, so
 * PopulateScreenWithData can later select stored indexes in them. SplitAddress undoes the
 * single-space join of the address fields, and SetDataInUTC builds the time zone tables from the
 * zones the system lists.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using RPSCloud;

namespace RAMV
{
    // The template view's state, its screen loading and its entry points (new, view/edit, save as
    // template); the rest of the class stands in CTemplateDataView.ButtonsAndValidation.cs, .UomAndTimeZone.cs, .PanelVersionAndCellular.cs, .CellularPlans.cs, .CloudRegistration.cs, .CloudStatus.cs, .MobileAndServiceLinks.cs, .CloudConnectionTest.cs and .ScreenAccess.cs.
    public partial class CTemplateDataView
    {
        #region Panel types and list indexes
        // Panel type ids as stored in the template's PanelType (PanelTypes.PanelTypeID, in the one set of ids
        // RAMV.DataBaseManager.PanelTypes and RAMV.GlobalSettings.PanelType hold; ITS48 is the ITS).
        private static class PANEL_ID
        {
            public const int PANEL_ID_ITS = (int)PanelType.ITS;
            public const int PANEL_ID_ITS48 = (int)PanelType.ITS;
            public const int PANEL_ID_Conettix6824 = (int)PanelType.Conettix6824;
            public const int PANEL_ID_BG5000 = (int)PanelType.BG5000;
            public const int PANEL_ID_CP077 = (int)PanelType.CP077;
            public const int PANEL_ID_FPD7024 = (int)PanelType.FPD7024;
            public const int PANEL_ID_CP01 = (int)PanelType.CP01;
            public const int PANEL_ID_B9512v3_6 = (int)PanelType.B9512v3_6;
            public const int PANEL_ID_B8512v3_6 = (int)PanelType.B8512v3_6;
            public const int PANEL_ID_B9512Gv3_6 = (int)PanelType.B9512Gv3_6;
            public const int PANEL_ID_IntegratorAP077 = (int)PanelType.IntegratorAP077;
            public const int PANEL_ID_FPD5024 = (int)PanelType.FPD5024;
            public const int PANEL_ID_B6512 = (int)PanelTypes.B6512;
            public const int PANEL_ID_B3512 = (int)PanelType.B3512;
            public const int PANEL_ID_BGV134_0001 = (int)PanelType.BGV134_0001;
            public const int PANEL_ID_BGV138_0001 = (int)PanelType.BGV138_0001;
            public const int PANEL_ID_BGV155_0001 = (int)PanelType.BGV155_0001;
            public const int PANEL_ID_BGV216_0001 = (int)PanelType.BGV216_0001;
            public const int PANEL_ID_B8512G = (int)PanelType.B8512G;
            public const int PANEL_ID_B8512 = (int)PanelType.B8512;
            public const int PANEL_ID_B4512 = (int)PanelType.B4512;
            public const int PANEL_ID_B4512I = (int)PanelType.B4512I;
            public const int PANEL_ID_B5512 = (int)PanelType.B5512;
            public const int PANEL_ID_B9512G = (int)PanelType.B9512G;
            public const int PANEL_ID_B9512Gv3_7 = (int)PanelType.B9512Gv3_7;
        }

        /// <summary>
        /// Each member carries the same number as the PanelType member of the same name, so an
        /// integer panel type id cast to PANEL_TYPE lands on the matching member and can be
        /// switched on.
        /// </summary>
        private enum PANEL_TYPE
        {
            D9112 = (int)PanelType.D9112,
            D7212G = (int)PanelType.D7212G,
            D7412G = (int)PanelType.D7412G,
            D9412G = (int)PanelType.D9412G,
            D8112G = (int)PanelType.D8112G,
            D8112G2 = (int)PanelType.D8112G2,
            D7412GV2 = (int)PanelType.D7412GV2,
            CP01 = (int)PanelType.CP01,
            AMAX2000 = (int)PanelType.AMAX2000,
            AMAX2100 = (int)PanelType.AMAX2100,
            AMAX3000 = (int)PanelType.AMAX3000,
            AMAX3000I = (int)PanelType.AMAX3000I,
            AMAX4000 = (int)PanelType.AMAX4000,
            AMAX1000_RUS = (int)PanelType.AMAX1000_RUS,
            AMAX2100_RUS = (int)PanelType.AMAX2100_RUS,
            AMAX3000_RUS = (int)PanelType.AMAX3000_RUS,
            AMAX4100_RUS = (int)PanelType.AMAX4100_RUS
        }

        // Item order of cmbPanelSync, cmbHistory, cmbArmingOptions and cmbResetWarning.
        private enum UAC_TIME_SYNC_METHOD { TIME_SYNC_NONE, TIME_SYNC_BY_RPSDAILY, TIME_SYNC_BY_MODEMDAILY, TIME_SYNC_BY_UTC }
        /// <summary>
        /// Numbered 0 to 2 by default; the first two match cmbHistory's two items in the order
        /// InitalizeScreenText adds them.
        /// </summary>
        private enum RPS_EV_UPLOAD_METHOD { Without_Authentication, Require_Authentication, Allow_Download }
        /// <summary>
        /// Numbered 0 to 2, in the same order as the three items InitalizeScreenText adds to
        /// cmbArmingOptions: no indirect arm, direct arm, duress indirect arm.
        /// </summary>
        private enum TEST_ARM_METHOD { NO_INDIRECT_ARM, ALLOW_DIRECT_ARM, ALLOW_DURESS_INDIRECT_ARM }
        /// <summary>
        /// Numbered 0 to 2 to match cmbResetWarning's items in order: none, reset by removal, reset
        /// by system.
        /// </summary>
        private enum WARN_RESET_METHOD { NO_WARN_RESET, WARN_RESET_BY_REMOVE, WARN_RESET_BY_SYSTEM }

        // Work list status and priority written by WriteUnattendedInfo.
        private const int cENABLED = 1;
        private const int cDISABLED = 0;
        private const int cNORMAL = 1;
        /// <summary>
        /// A character class that matches one decimal digit, not a whole address.
        /// </summary>
        private const string IP_REGEX = "[0-9]";

        /// <summary>
        /// Resource ids handed to GetResourceString; each constant's value is its own name, and the
        /// text shown is whatever the resource manager returns for it.
        /// </summary>
        private const string IDC_STRING_EDIT_TITLE = "IDC_STRING_EDIT_TITLE";
        private const string IDC_STRING_TEMPLATE = "IDC_STRING_TEMPLATE";
        private const string IDC_STRING_URL_GBL_VIEW = "IDC_STRING_URL_GBL_VIEW";
        private const string IDC_STRING_ENCRYPTION_NONE = "IDC_STRING_ENCRYPTION_NONE";
        private const string IDC_STRING_SERVICE_PASSWORD = "IDC_STRING_SERVICE_PASSWORD";
        private const string IDC_STRING_USER_PASSWORD = "IDC_STRING_USER_PASSWORD";
        private const string IDC_EVENTLOGUPLOAD_1 = "IDC_EVENTLOGUPLOAD_1";
        private const string IDC_RPS_SYNC_MANUAL = "IDC_RPS_SYNC_MANUAL";
        private const string IDC_RPS_SYNC_MANUALCLIENT = "IDC_RPS_SYNC_MANUALCLIENT";
        private const string IDC_STRING_NO_INDIRECT_ARM_TEST = "IDC_STRING_NO_INDIRECT_ARM_TEST";
        private const string IDC_STRING_INDIRECT_ARM_WITH_DURESS_TEST = "IDC_STRING_INDIRECT_ARM_WITH_DURESS_TEST";
        private const string IDC_STRING_INDIRECT_ARM_WITHOUT_DURESS_TEST = "IDC_STRING_INDIRECT_ARM_WITHOUT_DURESS_TEST";
        private const string IDC_STRING_DIRECT_ARM_TEST = "IDC_STRING_DIRECT_ARM_TEST";
        private const string IDC_STRING_DURESS_INDIRECT_ARM_TEST = "IDC_STRING_DURESS_INDIRECT_ARM_TEST";
        private const string IDC_STRING_SILENT_INDIRECT_ARM_TEST = "IDC_STRING_SILENT_INDIRECT_ARM_TEST";

        // Texts of the mobile registration button; btnMobileRegister_Click tells the two states apart by them.
        internal const string BTNTEXT_REGISTER = "BTNTEXT_REGISTER";
        internal const string BTNTEXT_DEREGISTER = "BTNTEXT_DEREGISTER";
        // Resource keys (SRK) and their defaults (SRD) of the mobile registration messages.
        internal const string SRK_ERROR = "SRK_ERROR";
        internal const string SRD_ERROR = "SRK_ERROR";
        internal const string SRK_DISABLE_MOBILE_ACCESS = "SRK_DISABLE_MOBILE_ACCESS";
        internal const string SRD_DISABLE_MOBILE_ACCESS = "SRK_DISABLE_MOBILE_ACCESS";
        internal const string SRK_NOT_REGISTERED_MOBILE_SERVICE = "SRK_NOT_REGISTERED_MOBILE_SERVICE";
        internal const string SRD_NOT_REGISTERED_MOBILE_SERVICE = "SRK_NOT_REGISTERED_MOBILE_SERVICE";
        internal const string SRK_UNABLE_TO_CONNECT_CLOUD_PANEL = "SRK_UNABLE_TO_CONNECT_CLOUD_PANEL";
        internal const string SRD_UNABLE_TO_CONNECT_CLOUD_PANEL = "SRK_UNABLE_TO_CONNECT_CLOUD_PANEL";
        internal const string SRK_UNABLE_TO_DISABLE_MOBILE_ACCESS = "SRK_UNABLE_TO_DISABLE_MOBILE_ACCESS";
        internal const string SRD_UNABLE_TO_DISABLE_MOBILE_ACCESS = "SRK_UNABLE_TO_DISABLE_MOBILE_ACCESS";
        // Log entries (ids; the log shows them as they are).
        internal const string UPDATEUPTIME_TIMETAKEN = "UPDATEUPTIME_TIMETAKEN";
        internal const string STATUS_SUCCESS = "STATUS_SUCCESS";
        internal const string STATUS_SUCCESS_CREDENTIALPING = "STATUS_SUCCESS_CREDENTIALPING";
        internal const string STATUS_SUCCESS_GETRCSTOKENFAILED = "STATUS_SUCCESS_GETRCSTOKENFAILED";
        internal const string STATUS_SUCCESS_JSON_PARSINGERROR = "STATUS_SUCCESS_JSON_PARSINGERROR";
        internal const string STRING_EMPTY = "";
        internal const string STRING_ZERO = "0";
        internal const string STRING_WAITIMAGE = "wait.gif";
        // The key of the token in the credential service's reply.
        internal const string JSONKEY_APITOKEN = "token";
        // The format of a cloud licence's expiration date.
        internal const string DOTNET_DATEFORMAT_STAMP = "yyyy-MM-dd";
        /// <summary>
        /// These are properties rather than constants: each read returns CRemoteAccountManager's
        /// current value, so nothing here is fixed at compile time.
        /// </summary>
        internal static string CLOUD_PROTOCOL_VERSION { get { return CRemoteAccountManager.ProtocolVersion; } }
        internal static string CLOUD_CLIENTID { get { return CRemoteAccountManager.RPSClientID; } }
        #endregion

        #region State
        /// <summary>
        /// The template shown and edited; PopulateScreenWithData reads every field from it, and
        /// ShowTemplateNewDialog may swap it for a panel record read from the database.
        /// </summary>
        private CAccountData m_oTemplateData;
        /// <summary>
        /// Set by ShowTemplateNewDialog when it is handed an account, which is the source a
        /// template is saved from.
        /// </summary>
        private CAccountData m_oAccountData;
        private CResourceManger m_oResourceManger;
        private TemplateMessageFilter msgFilter;
        private DataPlanLookup m_oDataplanLookup;
        private DataTable oDataTableDataPlan = new DataTable();
        /// <summary>
        /// The three time zone tables; SetDataInUTC adds their columns and rows, so they must
        /// already be created and have no columns when it runs.
        /// </summary>
        private DataTable dataTable;
        private DataTable dataTZCountries;
        private DataTable dataComplete;
        /// <summary>
        /// Rows matching this machine's zone; ApplyView reads the first column of the first row.
        /// </summary>
        private DataRow[] drsearch;
        private ArrayList m_oWindowList = new ArrayList();
        /// <summary>
        /// Records how the template was started and is set by ShowTemplateNewDialog: Template (from
        /// an account), New (blank) or Existing (a copy of a panel); it is None before that.
        /// </summary>
        private TabList tabType = TabList.None;
        private string SelectedType;
        private string previousCellNumber = string.Empty;
        private CloudRestfulService.CloudConnectionStatus status;

        private bool m_bAllowDataEdit;
        /// <summary>
        /// When true, DisplayDialog runs ShowTemplateNewDialog before showing anything, and
        /// ApplyView may preselect this machine's time zone.
        /// </summary>
        private bool m_bIsNewTemplate;
        private bool m_bLoadFirstTime;
        /// <summary>
        /// Set by DisplaySaveAsTemplate before the screen is filled.
        /// </summary>
        private bool m_bOpenFromDisplaySaveAsTemplate;
        private bool m_bUOMSupported;
        private bool m_bCellularSupported;
        private bool m_bCloudBasedSupported;
        private bool m_bFirstTimeCBSStatusFetched;
        private int m_CellularCount;
        private int CellularConnectorValue = -1;
        private int m_previousFirstLangIndex;
        private int m_previousSecondLangIndex;
        private bool bIPDisabled;
        private bool bUnattendedDisabled;
        private bool bKeyDown;
        private bool bKeyEnter;
        private bool bConnectionIDAvailable;
        private bool bServiceResponseReceived;
        private bool registered;
        private bool isOSKMapped;
        private bool IsOSTPaired;
        private bool IsnewclouID;
        private bool discardNewCloudAccount;
        private bool CBSLegacyway;
        /// <summary>
        /// Read from the RPSManager instance on each access and not kept in this class.
        /// </summary>
        private bool AllowCBSAuthCloudPanelConnections
        {
            get { return RPSManager.GetInstance().AllowCBSAuthCloudPanelConnections; }
        }
        private bool IsPrimaryCellavaialble = true;
        private bool IsSecondaryCellavaialble = true;
        #endregion

        /// <summary>
        /// sType is the key the caller opens the view with; the cloud key opens it on the cloud tab.
        /// </summary>
        public CTemplateDataView(string sType)
        {
            // InitializeComponent creates the controls, so it must come before the text box setup
            // and the combo fills below use them.
            InitializeComponent();
            InitializeRAMVTextBox();
            // The resource manager must be set before InitalizeScreenText, which looks up every
            // combo item's text through it.
            m_oResourceManger = CResourceManger.GetInstance();
            SelectedType = sType;
            // The combos' items are in place before the caller hands in the data and the edit mode, which fill them.
            InitalizeScreenText();
        }

        public override void DisplayDialog()
        {
            // A new template starts from the panel type list; cancelling it opens nothing.
            if (m_bIsNewTemplate && !ShowTemplateNewDialog(m_oTemplateData))
            {
                // Cancel is set on the form without showing it, so the caller sees a cancelled
                // dialog.
                DialogResult = DialogResult.Cancel;
                return;
            }
            ShowView();
        }

        /// <summary>
        /// Opens the view on a template being saved from an account; the caller has handed the
        /// data in through ShowTemplateNewDialog.
        /// </summary>
        public void DisplaySaveAsTemplate()
        {
            // Set before ShowView, so the flag is already true while the screen is filled and
            // shown.
            m_bOpenFromDisplaySaveAsTemplate = true;
            ShowView();
        }

        /// <summary>
        /// Starts a new template. Given an account, the template is made from that account;
        /// otherwise the panel type list asks for a blank one or an existing template to copy.
        /// Returns false when the user cancels.
        /// </summary>
        public bool ShowTemplateNewDialog(object oData)
        {
            // Any CAccountData whose GUID differs from the empty string counts as an account to
            // save from, and a null GUID counts too. A null oData, another type, or an account
            // whose GUID equals the empty string falls through to the panel type list.
            if (oData is CAccountData oAccount && oAccount.GUID != string.Empty)
            {
                m_oAccountData = oAccount;
                tabType = TabList.Template;
                Data = oAccount;
                // The template's Template field records the name of the account it comes from.
                m_oTemplateData.Template = oAccount.Name;
                return true;
            }

            CPanelTypeList oPanelList = new CPanelTypeList();
            oPanelList.AccountHeader = eAccountHeader.Template;
            oPanelList.DisplayDialog();
            // Cancel returns before any field or tab is touched, so the template and the tab pages
            // stay as they were.
            if (oPanelList.DialogResult == DialogResult.Cancel)
            {
                return false;
            }
            if (oPanelList.SelectedTabList == TabList.New)
            {
                tabType = TabList.New;
                // A blank template keeps the current m_oTemplateData object and clears only its
                // Template name; the type fields are set below.
                m_oTemplateData.Template = string.Empty;
            }
            else
            {
                tabType = TabList.Existing;
                // A copy replaces m_oTemplateData with the chosen panel's record, so the type
                // fields below are written onto that record.
                m_oTemplateData = (CAccountData)CDatabaseManager.GetInstance().GetRecord(DataType.Panel, oPanelList.SelectedPanel);
            }
            // The panel type chosen (or the copy's own) with its name and source, as the panel view takes them.
            m_oTemplateData.PanelType = oPanelList.PanelType;
            m_oTemplateData.PanelSource = oPanelList.PanelSource;
            m_oTemplateData.Type = oPanelList.Type;
            // Closed only after its choices have been read.
            oPanelList.DismissDialog();
            // The edit mode, set while the template had no type yet, took the network tab away; the chosen type
            // decides again (UpdateScreenAccess).
            if (!tbPanelData.TabPages.Contains(tpNetwork))
                tbPanelData.TabPages.Insert(1, tpNetwork);
            Data = m_oTemplateData;
            return true;
        }

        /// <summary>
        /// Order matters here: the controls are filled from the data before UpdateScreenAccess
        /// runs, and ShowDialog blocks until the view closes, with Parent as its owner.
        /// </summary>
        private void ShowView()
        {
            PopulateScreenWithData();
            UpdateScreenAccess();
            ShowDialog(Parent);
        }

        /// <summary>
        /// Each combo is cleared before it is filled, so a second call does not duplicate items.
        /// The enums above and the index assignments in PopulateScreenWithData rely on this item
        /// order.
        /// </summary>
        protected override void InitalizeScreenText()
        {
            Icon = CGlobalSettings.GetProjectIcon();
            Text = m_oResourceManger.GetResourceString(IDC_STRING_TEMPLATE);
            cmbEncryption.Items.Clear();
            // Index 0 means no encryption and index 1 means AES; PopulateScreenWithData selects
            // between them by EncryptionType.
            cmbEncryption.Items.Add(m_oResourceManger.GetResourceString(IDC_STRING_ENCRYPTION_NONE));
            cmbEncryption.Items.Add(m_oResourceManger.GetResourceString("IDC_STRING_ENCRYPTION_AES"));
            // Base items; UpdateUOMControls appends the panel-specific ones by these counts.
            cmbPanelSync.Items.Clear();
            foreach (string sId in new[] { "IDC_RPS_SYNC_NONE", "IDC_RPS_SYNC_RPSDAILY", "IDC_RPS_SYNC_MODEMDAILY" })
                cmbPanelSync.Items.Add(m_oResourceManger.GetResourceString(sId));
            cmbHistory.Items.Clear();
            foreach (string sId in new[] { "IDC_EVENTLOGUPLOAD_NOAUTH", "IDC_EVENTLOGUPLOAD_AUTH" })
                cmbHistory.Items.Add(m_oResourceManger.GetResourceString(sId));
            cmbResetWarning.Items.Clear();
            foreach (string sId in new[] { "IDC_WARN_RESET_NONE", "IDC_WARN_RESET_REMOVE", "IDC_WARN_RESET_SYSTEM" })
                cmbResetWarning.Items.Add(m_oResourceManger.GetResourceString(sId));
            cmbArmingOptions.Items.Clear();
            cmbArmingOptions.Items.Add(m_oResourceManger.GetResourceString(IDC_STRING_NO_INDIRECT_ARM_TEST));
            cmbArmingOptions.Items.Add(m_oResourceManger.GetResourceString(IDC_STRING_DIRECT_ARM_TEST));
            cmbArmingOptions.Items.Add(m_oResourceManger.GetResourceString(IDC_STRING_DURESS_INDIRECT_ARM_TEST));
            cmbHistoryRetrievalOption.Items.Clear();
            // Index 0 retrieves all history; index 1 retrieves only new entries.
            cmbHistoryRetrievalOption.Items.Add(m_oResourceManger.GetResourceString("IDC_HISTORY_ALL"));
            cmbHistoryRetrievalOption.Items.Add(m_oResourceManger.GetResourceString("IDC_HISTORY_NEW"));
            cmbPanelSyncOption.Items.Clear();
            // Indexes 0 to 3 stand for none, once, every day and every week.
            foreach (string sId in new[] { "IDC_SYNC_NONE", "IDC_SYNC_ONCE", "IDC_SYNC_EVERYDAY", "IDC_SYNC_EVERYWEEK" })
                cmbPanelSyncOption.Items.Add(m_oResourceManger.GetResourceString(sId));
        }

        /// <summary>
        /// Shows the template: the reverse of what btnOk_Click writes back.
        /// </summary>
        protected override void PopulateScreenWithData()
        {
            // Without a template nothing is shown, and the controls keep what they held.
            if (m_oTemplateData == null)
                return;

            txtPanelName.Text = m_oTemplateData.Name;
            // btnOk_Click joins street, city, state and zip with one space each.
            string[] sAddress = SplitAddress(m_oTemplateData.Address);
            // SplitAddress always returns four entries, empty where the address had too few words.
            txtStreet.Text = sAddress[0];
            txtCity.Text = sAddress[1];
            txtState.Text = sAddress[2];
            txtZipCode.Text = sAddress[3];
            txtContact.Text = m_oTemplateData.Contact;
            txtPanelPhone.Text = m_oTemplateData.DataPhone;
            txtDescription.Text = m_oTemplateData.Description;
            txtIpAddress.Text = m_oTemplateData.IPAddress;
            txtPanelPort.Text = m_oTemplateData.PanelPort;
            txtVoicePhone.Text = m_oTemplateData.VoicePhone;
            txtTimeOut.Text = m_oTemplateData.TimeOut;
            txtAccountNotes.Text = m_oTemplateData.PanelNotes;
            lblPanelTypeData.Text = m_oTemplateData.PanelType.ToString();
            UpdateEncryptionKey();
            // Each stored index is applied only when it lies below the item count; otherwise the
            // combo keeps its current selection. For example, EncryptionType 2 is skipped, since
            // there are only two encryption items.
            if (m_oTemplateData.EncryptionType < cmbEncryption.Items.Count)
                cmbEncryption.SelectedIndex = m_oTemplateData.EncryptionType;
            if (m_oTemplateData.EncryptionKey < cmbKey.Items.Count)
                cmbKey.SelectedIndex = m_oTemplateData.EncryptionKey;
            // NumericUpDown.Value throws ArgumentOutOfRangeException for a value outside the
            // control's Minimum and Maximum, so these stored values must fit the designer ranges.
            udPanelTimeAdjustment.Value = m_oTemplateData.ZoneOffset;
            nmrHoursUTC.Value = (decimal)m_oTemplateData.HoursUTC;
            nmrMinUTC.Value = m_oTemplateData.MinsUTC;
            // A country not found in _tzRegions leaves the region text unchanged.
            if (CGlobalSettings._tzRegions.ContainsKey(m_oTemplateData.Country))
                txtRegionName.Text = CGlobalSettings._tzRegions[m_oTemplateData.Country];
            // CountryCode is stored 1-based: code 3 selects index 2, while 0 or a code past the
            // item count selects nothing.
            if (m_oTemplateData.CountryCode > 0 && m_oTemplateData.CountryCode <= cmbCountryCode.Items.Count)
                cmbCountryCode.SelectedIndex = m_oTemplateData.CountryCode - 1;
            if (m_oTemplateData.WSNSystem < cmbWSNSystem.Items.Count)
                cmbWSNSystem.SelectedIndex = m_oTemplateData.WSNSystem;
            chkAutoSync.Checked = m_oTemplateData.AutoSyncEnable;
            txtAck1.Value = m_oTemplateData.Ack1;
            txtAck2.Value = m_oTemplateData.Ack2;
            txtCharTimeOut.Value = m_oTemplateData.CharTimeOut;
            if (m_oTemplateData.FirstLanguage < cboFirstLanguage.Items.Count)
                cboFirstLanguage.SelectedIndex = m_oTemplateData.FirstLanguage;
            if (m_oTemplateData.SecondLanguage < cboSecondLanguage.Items.Count)
                cboSecondLanguage.SelectedIndex = m_oTemplateData.SecondLanguage;
            // Only the first cellular entry is shown; an empty list leaves the cellular fields as
            // they were.
            if (m_oTemplateData.CellularData.Count > 0)
            {
                CCellularData oCellular = m_oTemplateData.CellularData[0];
                txtMEID.Text = oCellular.MEID;
                txtCellNumber.Text = oCellular.CellularPhoneNumber;
                txtCellularIPAddress.Text = oCellular.CellularIPAddress;
                txtCellularPort.Text = oCellular.CellularPort.ToString();
                txtCellularDescription.Text = oCellular.CellularDescription;
                chkUseVPN.Checked = oCellular.UseVPN;
            }
            // Without panel mapping data, the product id box keeps its text, and
            // GetCBSStatusOnCloudTabLoad skips the status fetch if that text is blank.
            if (m_oTemplateData.AccountPanelMappingData != null)
                txtPanelProductID.Text = m_oTemplateData.AccountPanelMappingData.PanelID;
            // Cleared after every control is filled, so the template counts as unchanged right
            // after it is shown.
            m_oTemplateData.Dirty = false;
        }

        /// <summary>
        /// Peels words off the end at the last space, filling zip, state, then city from index 3
        /// down; whatever is left, spaces included, is the street. For example, "12 Main St
        /// Springfield IL 62701" gives "12 Main St", "Springfield", "IL" and "62701". With fewer
        /// than three spaces the loop stops early: "Oak Town" gives street "Oak" and zip "Town",
        /// with city and state empty. A null or empty address gives four empty strings.
        /// </summary>
        private static string[] SplitAddress(string sAddress)
        {
            string[] sParts = new string[4] { string.Empty, string.Empty, string.Empty, string.Empty };
            if (string.IsNullOrEmpty(sAddress))
                return sParts;
            string sRest = sAddress;
            for (int i = 3; i > 0; i--)
            {
                int iSpace = sRest.LastIndexOf(' ');
                if (iSpace < 0)
                    break;
                sParts[i] = sRest.Substring(iSpace + 1);
                sRest = sRest.Substring(0, iSpace);
            }
            sParts[0] = sRest;
            return sParts;
        }

        /// <summary>
        /// Fills the time zone tables: one row per zone with its UTC offset text, the countries of
        /// each zone, and both joined for the combo's lookups.
        /// </summary>
        private void SetDataInUTC()
        {
            // Adds columns, so it runs once per set of tables; DataTable throws
            // DuplicateNameException if a column name is added twice.
            dataTable.Columns.Add("UTC");
            dataTable.Columns.Add(EvoGuiConstants._align_timezone_datatable_UTCoffset);
            dataTZCountries.Columns.Add("UTC");
            dataTZCountries.Columns.Add("CountryName");
            dataComplete.Columns.Add("UTC");
            dataComplete.Columns.Add("CountryName");
            foreach (TimeZoneInfo oZone in TimeZoneInfo.GetSystemTimeZones())
            {
                // BaseUtcOffset leaves out daylight saving, so each zone is listed at its standard
                // offset.
                TimeSpan ts = oZone.BaseUtcOffset;
                // The text is the sign from the offset, then hours and minutes as two digits each,
                // then the closing bracket. Math.Abs is needed because TimeSpan.Hours and Minutes
                // are negative for a negative offset: -3:30 gives Hours -3 and Minutes -30, which
                // are written as 03 and 30 after the minus text.
                string sOffset = (ts < TimeSpan.Zero ? EvoGuiConstants._UTC_MINUS : EvoGuiConstants._UTC_PLUS)
                    + Math.Abs(ts.Hours).ToString("00") + EvoGuiConstants._UTC_COLON + Math.Abs(ts.Minutes).ToString("00")
                    + EvoGuiConstants._CONST_CHAR_RIGHT_BRACKET;
                // A zero offset gets its own text in place of a signed one.
                if (ts == TimeSpan.Zero)
                    sOffset = EvoGuiConstants._UTC_EQUAL_ZERO;
                // dataTable and dataComplete take each zone's display name and dataTZCountries its
                // standard name; the rows keep the order GetSystemTimeZones returns.
                dataTable.Rows.Add(sOffset, oZone.DisplayName);
                dataTZCountries.Rows.Add(sOffset, oZone.StandardName);
                dataComplete.Rows.Add(sOffset, oZone.DisplayName);
            }
        }

        /// <summary>
        /// Selects the zone ReloadTimeZonesInUTC found for this machine, unless the template
        /// already holds one.
        /// </summary>
        private void ApplyView()
        {
            // Applies only to a new template, so an existing one keeps its stored zone; the
            // combo's text is set from the first matching row's first column.
            if (drsearch != null && drsearch.Length > 0 && m_bIsNewTemplate)
            {
                cboTimeZone.Text = drsearch[0][0].ToString();
            }
        }

        /// <summary>
        /// The token stored for a panel that has none.
        /// </summary>
        private string GetEmptyToken()
        {
            return string.Empty;
        }

        private void ToggleRegisterButtonText()
        {
            btnRegister.Text = registered ? ExceptionHandlerConstants.DEREGISTERTEXT : ExceptionHandlerConstants.REGISTERTEXT;
        }

        /// <summary>
        /// An async void method, so the caller does not wait for it. A product id that is blank
        /// after trimming fetches nothing. Otherwise the wait image shows during the connection
        /// test, the status is fetched only when the test returns true, and the finally block hides
        /// the image even if the test throws.
        /// </summary>
        private async void GetCBSStatusOnCloudTabLoad()
        {
            if (!string.IsNullOrEmpty(txtPanelProductID.Text.Trim()))
            {
                pbCBSStatusWait.Visible = true;
                try
                {
                    if (await TestCBSConnectionAsync(false))
                    {
                        GetPanelCBSStatus();
                    }
                }
                finally
                {
                    pbCBSStatusWait.Visible = false;
                }
            }
        }
    }
}
