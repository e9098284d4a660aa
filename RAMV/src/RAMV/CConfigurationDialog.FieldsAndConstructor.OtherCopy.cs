/*
 * Holds the state of a Windows Forms configuration dialog and builds it: fields for the controls
 * of its nested tab pages, the settings objects and DataTables behind those tabs, per-area dirty
 * flags, result codes of database operations, and the string names of the tab pages. Construction
 * runs the field initializers first: default timeouts of 60 and 120, strings from d.dk, and two
 * paths under the application data folder. Next it reads both database timeouts from a registry
 * key, then calls InitializeComponent, and only then resets working flags and attaches one
 * owner-draw handler to four inner tab controls. That handler paints each tab header with centered
 * black text, fills the selected header with the Datalock grid's selection color, and covers the
 * strip under the last header with the page's back color. The hookups must follow
 * InitializeComponent, because the tab control fields have no initializer and are null before that
 * call.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Timers;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;

using RAMV.GlobalSettings;
using RAMV.ConfigurationSettings;
using RAMV.DatabaseManager;
using RAMV.DataStorage;
using RAMV.RAMVControls;
using RAMV.DatFileIntegration;

using ExceptionHandler;

namespace RAMV
{
    /// <summary>
    /// Summary description for CConfigurationDialog.
    /// </summary>
    public partial class CConfigurationDialog : Form
    {
        #region Member Variables

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkShowColors;
        /// <summary>
        /// Untyped Hashtable, so keys and values come back as object and must be cast by whatever
        /// reads them.
        /// </summary>
        private Hashtable m_oDirtyList;
        private Hashtable m_oStringDisplayCodeList;
        private bool m_bRestart;

        /// <summary>
        /// Object of CActivityTypeSettings
        /// </summary>
        private RAMV.ConfigurationSettings.CActivityTypeSettings oActivityTypeSettings;

        /// <summary>
        /// Key Data Column Mappings.
        /// </summary>
        private ArrayList m_oKeyMapping;

        private System.Data.DataTable oDatalockDataTable;

        private System.Data.DataTable oEncryptionDataTable;

        /// <summary>
        /// Configuration Option for Datalock tab.
        /// </summary>
        private RAMV.ConfigurationSettings.CDatalockSettings oDatalockSettings;

        /// <summary>
        /// Configuration Option for Encryption tab.
        /// </summary>
        private RAMV.ConfigurationSettings.CEncryptionSettings oEncryptionSettings;

        /// <summary>
        /// Configuration Option for VPN tab.
        /// </summary>
        private CVPNSettings oVPNSettings;

        /// <summary>
        /// Configuration Option for Cellular tab.
        /// </summary>
        private CellularSettings oCellularSettings;

        /// <summary>
        /// Configuration Option for CBS tab.
        /// </summary>
        private CBSSettings oCBSSettings;

        private EditVPNDetails ofrmEditVPNDetails;

        private RPSCellular.WSStateInfo objWSStateinfo;

        private RPSCloud.WSStateInfo objCBSWSStateinfo;

        private RPSCellular.VPNService m_oVPNService;

        /// <summary>
        /// Configuration Option for Security tab.
        /// </summary>
        private RAMV.ConfigurationSettings.CSecuritySettings oSecuritySettings;

        private RAMV.ConfigurationSettings.CRSCDealerInfoSetting oRSCDealerInfoSetting;

        private RAMV.ConfigurationSettings.CProxySetting oProxySetting;

        private RAMV.ConfigurationSettings.COperatorProxyCredentialsSetting oOperatorProxyCredentialsSetting;

        private RAMV.ConfigurationSettings.COperatorWSCredentialsSetting oOperatorWSCredentialsSetting;

        /// <summary>
        /// Object of COperatorWSCredentialsSetting
        /// </summary>
        private COperatorWSCredentialsSetting oCellularWSSettings;

        private COperatorWSCredentialsData oCellulardata;

        private COperatorWSCredentialsData oCBSdata;

        private COperatorProxyCredentialsData oOperatorProxyCredentialData;

        private CProxyData oProxyData;

        private CRSCDealerInfoData oRSCDealerInfoData;

        /// <summary>
        /// Stays 0 until assigned, so a read before any dealer record is loaded yields 0.
        /// </summary>
        private int iRSCDealerInfoOldID;

        private int iProxyOldID;

        /// <summary>
        /// Assigned first in the constructor through GetInstance, so every later constructor step
        /// and handler can log.
        /// </summary>
        private RalsaRa.CLogFileManager logInfo;

        /// <summary>
        /// Neither progress builder has an initializer and the constructor does not create them, so
        /// any code that appends to them must create them first or it hits a null reference.
        /// </summary>
        private StringBuilder m_sbRestoreProgress;

        private StringBuilder m_sbBackupProgress;

        /// <summary>
        /// Public and writable by callers; defaults to false.
        /// </summary>
        public bool IsOSTPaired;

        private RAMV.ConfigurationSettings.CCommunicationSettings oCommunicationSettings;
        private RAMV.ConfigurationSettings.CModemSettings oModemSettings;
        private CSupportedPanels oSupportedPanels;
        private System.ComponentModel.IContainer components;
        private System.Data.DataTable oModemDataTable;
        private System.Data.DataTable oUONDataTable;
        private System.Data.DataTable oUOMUONDataTable;
        private System.Data.DataTable oSecurityDataTable;
        private System.Data.DataTable oFirmwareDataTable;
        private System.Data.DataTable oVPNDataTable;
        private System.Data.DataTable oDealerInfoTable;
        private System.Data.DataTable oWebProxyTable;
        private System.Data.DataTable oOperatorWSCredentialsTable;
        /// <summary>
        /// Set to true in the constructor; every other bool declared in this region without an
        /// initializer starts false.
        /// </summary>
        private bool m_bVisibility;
        private bool m_bLogoutApp;
        private CResourceManger m_oResourceManger;
        /// <summary>
        /// Dirty flags, one per settings area, all start false because bool fields default to false
        /// and the constructor sets none of them.
        /// </summary>
        private bool m_bDirtyModem;
        private bool m_bDirtyUOMModem;
        private bool m_bDirtyVPN;
        private bool m_bDirtyCellular;
        private bool m_bDirtyCBS;
        private bool m_b7200FRAInstalled;
        private bool m_bEasySeriesInstalled;
        private bool m_bDirtySecurity;
        private bool m_bDirtyDatalock;
        private bool m_bDirtyEncryption;
        private bool m_bDirtyFileLocation;
        private bool m_bDirtyCallBackSettings;
        private bool m_bDirtyWebProxy;
        private bool m_bDirtybNetworkProtocol;
        private bool m_bDirtyDealerInfo;
        private bool m_bDirtyOperatorProxy;
        private bool m_bDirtyOnlineServices;
        private bool m_bDirtyPasswordPolicy;
        private const string userName = "RPSsvc";
        private bool bValidationFailed;
        private bool m_bDatabaseUpgradeInProgress;
        /// <summary>
        /// Result codes of the database operations all start at 0, so reading one before its
        /// operation has run returns 0.
        /// </summary>
        private int m_iOperation;
        private int m_iBackupResult;
        private int m_iScriptRunResult;
        private int m_iPifUpgradeResult;
        private int m_iCreateDatabaseResult;
        private int m_iMigrationResult;
        private string m_sLoggedUserName;
        private string m_sLoggedOperatorGUID;
        private const string STARS = "***";
        private const string Const_Cellular_Service_Credentials = "Cellular Service Credentials";
        private const string Const_Cloud_Service_Credentials = "Cloud Service Credentials";
        private const string Const_Web_Proxy_Credentials = "Web Proxy Credentials";
        private const string Const_Global_Exposed_Address = "Global Exposed Address";
        private System.Windows.Forms.CheckBox chkConf;
        private System.Windows.Forms.CheckBox chkExpertMode;
        private System.Windows.Forms.TabControl tbMasterConfig;
        private System.Windows.Forms.TabPage tbpWorkStationSpecific;
        private System.Windows.Forms.TabControl tbWorkStationSpecific;
        private System.Windows.Forms.TabPage tbpFileLocations;
        private System.Windows.Forms.Button btnUpgrade;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.Label lblDBType;
        private System.Windows.Forms.ComboBox cboDBType;
        private System.Windows.Forms.GroupBox grpODBC;
        private System.Windows.Forms.ComboBox cboAuthentication;
        private System.Windows.Forms.Label lblSQLMode;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblEnterPassword;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblEnterUserName;
        private System.Windows.Forms.TextBox txtDatabaseName;
        private System.Windows.Forms.Label lblEnterDatabaseName;
        private System.Windows.Forms.ComboBox cboSQLServerName;
        private System.Windows.Forms.Label lblSelectSQLServer;
        private System.Windows.Forms.TabPage tbpModem;
        private System.Windows.Forms.Button btnSupportedPanelTypes;
        private System.Windows.Forms.Button btnModemEdit;
        private RAMV.RAMVControls.RAMVDataGrid dgModem;
        private System.Windows.Forms.Label lblCommunicationsPort;
        private System.Windows.Forms.ComboBox cmbCommunicationsPort;
        private System.Windows.Forms.Button btnSelectModem;
        private System.Windows.Forms.TabPage tbpSecurity;
        private System.Windows.Forms.Button btnSecurityEdit;
        private RAMV.RAMVControls.RAMVDataGrid dgSecurity;
        private System.Windows.Forms.TabPage tbpGlobalToAllAccounts;
        private System.Windows.Forms.TabControl tbGlobalToAllAccounts;
        private System.Windows.Forms.TabPage tbpDatalock;
        private System.Windows.Forms.Label lblDatalockWarning;
        private System.Windows.Forms.Label lblDatalockHeading;
        private System.Windows.Forms.Button btnDataLockEdit;
        private RAMV.RAMVControls.RAMVDataGrid dgDatalock;
        private System.Windows.Forms.TabPage tbpEncryption;
        private System.Windows.Forms.ComboBox cmbEncryptionKeySize;
        private System.Windows.Forms.Label lblEncryptionySize;
        private System.Windows.Forms.Button btnEncryptionEdit;
        private RAMV.RAMVControls.RAMVDataGrid dgEncryption;
        private System.Windows.Forms.Label lblWarning;
        private System.Windows.Forms.TabPage tbpActivityLog;
        private System.Windows.Forms.CheckedListBox clbActivity;
        private System.Windows.Forms.NumericUpDown txtMaxCount;
        private System.Windows.Forms.Label lblMaxCount;
        private System.Windows.Forms.Label lblActivityHeading;
        private System.Windows.Forms.TabPage tbpCommunication;
        private System.Windows.Forms.CheckBox chkAutoSave;
        private System.Windows.Forms.Label lblEventWarningUnit;
        private System.Windows.Forms.NumericUpDown txtEventWarningTimeout;
        private System.Windows.Forms.Label lblEventWarningTimeout;
        private System.Windows.Forms.GroupBox gbInactivity;
        private System.Windows.Forms.Label lblDisconnectTimeoutUnits;
        private System.Windows.Forms.Label lblDiscconnectInUnits;
        private System.Windows.Forms.NumericUpDown txtDisconnectTimeout;
        private System.Windows.Forms.NumericUpDown txtDisconnectIn;
        private System.Windows.Forms.CheckBox chkInactivityDisable;
        private System.Windows.Forms.Label lblDisconnectTimeout;
        private System.Windows.Forms.Label lblDisconnectIn;
        private System.Windows.Forms.TabPage tbpConnectivity;
        private System.Windows.Forms.TabControl tbConnectivity;
        private System.Windows.Forms.TabPage tbpUOM;
        private System.Windows.Forms.NumericUpDown udRingCount;
        private System.Windows.Forms.Label lblRingCount;
        private System.Windows.Forms.Label lblUOM_UON_Info;
        private System.Windows.Forms.ComboBox cboCOMPort;
        private System.Windows.Forms.Label lblComPort;
        private System.Windows.Forms.TextBox txtNetworkPort;
        private System.Windows.Forms.TextBox txtResetString;
        private System.Windows.Forms.TextBox txtInitString;
        private System.Windows.Forms.Label lblNetworkPort;
        private System.Windows.Forms.Label lblInitString;
        private System.Windows.Forms.Label lblResetString;
        private RAMV.RAMVControls.RAMVDataGrid dgUOMModem;
        private System.Windows.Forms.Button btnUOMModemEdit;
        private System.Windows.Forms.Button btnGlobalSettings;
        private System.Windows.Forms.Button btnUOMSelectModem;
        private System.Windows.Forms.Button btnPanelSettings;
        private System.Windows.Forms.TabPage tbpCellular;
        private System.Windows.Forms.GroupBox gbWebServiceDetails;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.TextBox txtWSPartnerID;
        private System.Windows.Forms.Label lblPartnerID;
        private System.Windows.Forms.TextBox txtWSPassword;
        private System.Windows.Forms.TextBox txtWSUserName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TabPage tbpVPN;
        private System.Windows.Forms.Button btnDelete;
        private RAMV.RAMVControls.RAMVDataGrid dgVPNDetails;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.GroupBox gbUnattended;
        private System.Windows.Forms.Label lblSimultaneousConnectionsAllowed;
        private System.Windows.Forms.NumericUpDown txtUnattendedConnections;
        private System.Windows.Forms.TabPage tbpCBS;
        private System.Windows.Forms.GroupBox gbCBSServiceDetails;
        private System.Windows.Forms.TextBox txtCBSPassword;
        private System.Windows.Forms.TextBox txtCBSDealerID;
        private System.Windows.Forms.Label lblCBSPassword;
        private System.Windows.Forms.Label lblCBSEmailID;
        private System.Windows.Forms.TabPage tbpFirmware;
        private System.Windows.Forms.TabControl tbFirmware;
        private System.Windows.Forms.TabPage tbpFirmwareFiles;
        private RAMV.RAMVControls.RAMVDataGrid dgFirmwareFiles;
        private System.Windows.Forms.Button btnFirmwareDelete;
        private System.Windows.Forms.Button btnFirmwareEdit;
        private System.Windows.Forms.Button btnFirmwareImport;
        private System.Windows.Forms.TabPage tbpCallbackSettings;
        private System.Windows.Forms.GroupBox gbCBSGlobalExposedAddress;
        private System.Windows.Forms.TextBox txtCBSGlobalExposedAddressPort;
        private System.Windows.Forms.Label lblCBSGlobalPort;
        private System.Windows.Forms.TextBox txtCBSGlobalExposedIP;
        private System.Windows.Forms.Label lblCBSGlobalIPAddress;
        private System.Windows.Forms.TabPage tbpWebproxy;
        private System.Windows.Forms.Button btnCBSWebProxyTest;
        private System.Windows.Forms.GroupBox gbCBSWebProxy;
        private System.Windows.Forms.TextBox txtCBSDomainName;
        private System.Windows.Forms.Label lblCBSProxyDomainName;
        private System.Windows.Forms.TextBox txtCBSProxyPassword;
        private System.Windows.Forms.Label lblCBSProxyPassword;
        private System.Windows.Forms.TextBox txtCBSProxyUserName;
        private System.Windows.Forms.Label lblCBSProxyUserName;
        private System.Windows.Forms.CheckBox chkCBSUseDefaultCredentials;
        private System.Windows.Forms.TextBox txtCBSProxyPort;
        private System.Windows.Forms.Label lblCBSProxyPort;
        private System.Windows.Forms.TextBox txtCBSProxyURL;
        private System.Windows.Forms.Label lblCBSProxyURL;
        private System.Windows.Forms.CheckBox chkCBSUseProxy;
        private System.Windows.Forms.Button btnCBSDetailsTest;
        private System.Windows.Forms.GroupBox gbModemBusy;
        private System.Windows.Forms.CheckBox chkModembusyDisable;
        private System.Windows.Forms.NumericUpDown txtNumberofRetriesForBusy;
        private System.Windows.Forms.Label lblNumberOfRetries;
        private System.Windows.Forms.TabPage tbpDealerInfo;
        private System.Windows.Forms.GroupBox gbDealerInfo;
        private System.Windows.Forms.GroupBox gbCallBackSettingsHelpContent;
        private System.Windows.Forms.GroupBox gbWebProxyHelpContent;
        private System.Windows.Forms.GroupBox gbCBSHelpContent;
        private System.Windows.Forms.GroupBox gbCellularHelpContent;
        private System.Windows.Forms.RichTextBox rtfCBSHelpContent_2;
        private System.Windows.Forms.RichTextBox rtfCBSHelpContent_1;
        private System.Windows.Forms.RichTextBox rtfCallBackSettingsHelpContent_1;
        private System.Windows.Forms.RichTextBox rtfCallBackSettingsHelpContent_2;
        private System.Windows.Forms.RichTextBox rtfCallBackSettingsHelpContent_3;
        private System.Windows.Forms.RichTextBox rtfCallBackSettingsHelpContent_4;
        private System.Windows.Forms.RichTextBox rtfWebProxyHelpContent_1;
        private System.Windows.Forms.RichTextBox rtfWebProxyHelpContent_7;
        private System.Windows.Forms.RichTextBox rtfWebProxyHelpContent_6;
        private System.Windows.Forms.RichTextBox rtfWebProxyHelpContent_5;
        private System.Windows.Forms.RichTextBox rtfWebProxyHelpContent_4;
        private System.Windows.Forms.RichTextBox rtfWebProxyHelpContent_3;
        private System.Windows.Forms.RichTextBox rtfWebProxyHelpContent_2;
        private System.Windows.Forms.RichTextBox rtfCellularHelpContent;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.RichTextBox rtfWebProxyHelpContent_8;
        private System.Windows.Forms.RichTextBox rtfCellularHelpContent2;
        private System.Windows.Forms.RichTextBox rtfCBSHelpContent_3;
        private System.Windows.Forms.RichTextBox rtfCBSHelpContent_4;
        private System.Windows.Forms.TabPage tbpNetworkProtocol;
        private System.Windows.Forms.GroupBox gbNetworkProtocolHelpContent;
        private System.Windows.Forms.RichTextBox rtfNetworkProtocolHelpContent_1;
        private System.Windows.Forms.GroupBox gbNetworkProtocolDetails;
        private System.Windows.Forms.Label lblNetworkProtocol;
        private System.Windows.Forms.RadioButton rbtnNetworkProtocolTCPwithfallbacktoUDP;
        private System.Windows.Forms.RadioButton rbtnNetworkProtocolTCPonly;
        private System.Windows.Forms.RadioButton rbtnNetworkProtocolUDPonly;
        private System.Windows.Forms.TabPage tbponlineservies;
        private System.Windows.Forms.GroupBox gponlineservice;
        private System.Windows.Forms.TextBox txt_customer_id;
        private System.Windows.Forms.Label lbl_customer_id;
        private System.Windows.Forms.GroupBox gpOnlineServicesKey;
        private System.Windows.Forms.Label lblOnlineServiceHeading;
        private System.Windows.Forms.RichTextBox rtfNetworkProtocolHelpContent_2;
        private System.Windows.Forms.GroupBox gbquickhelpVPN;
        private System.Windows.Forms.RichTextBox rtfVPNConnectionNameHelpContent;
        private System.Windows.Forms.RichTextBox rtfVPNNameHelpContent;
        private System.Windows.Forms.CheckBox ckenableCiamLogin;
        private System.Windows.Forms.Label lblckboxinfo;
        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.Label lblLocal;
        private System.Windows.Forms.Panel pnlDealerInfo;
        private System.Windows.Forms.PictureBox pbLogoServer;
        private System.Windows.Forms.Label lblPincodeServer;
        private System.Windows.Forms.Label lblCountryServer;
        private System.Windows.Forms.Label lblStateServer;
        private System.Windows.Forms.Label lblCityServer;
        private System.Windows.Forms.Label lblAddress2Server;
        private System.Windows.Forms.Label lblWebsiteServer;
        private System.Windows.Forms.Label lblPhoneServer;
        private System.Windows.Forms.Label lblEmailServer;
        private System.Windows.Forms.Label lblAddress1Server;
        private System.Windows.Forms.Label lblContactNameServer;
        private System.Windows.Forms.Label lblDealerNameServer;
        private System.Windows.Forms.TextBox txtPostalCode;
        private System.Windows.Forms.Label lblPostalCode;
        private System.Windows.Forms.TextBox txtCountry;
        private System.Windows.Forms.Label lblCountry;
        private System.Windows.Forms.TextBox txtState;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label lblCity;
        private System.Windows.Forms.TextBox txtAddress2;
        private System.Windows.Forms.Label lblAddress2;
        private System.Windows.Forms.Button btnChangeLogo;
        private System.Windows.Forms.Button btnClearLogo;
        private System.Windows.Forms.PictureBox pbLogo;
        private System.Windows.Forms.Label lblLogo;
        private System.Windows.Forms.TextBox txtWebsite;
        private System.Windows.Forms.Label lblWebsite;
        private System.Windows.Forms.TextBox txtPhoneNumber;
        private System.Windows.Forms.Label lblPhoneNumber;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.TextBox txtContactName;
        private System.Windows.Forms.Label lblContactName;
        private System.Windows.Forms.TextBox txtDealerName;
        private System.Windows.Forms.Label lblDealerName;
        private System.Windows.Forms.RadioButton rbToInstaller;
        private System.Windows.Forms.RadioButton rbFromInstaller;
        private System.Windows.Forms.Label lblDealerNote;
        private System.Windows.Forms.Button btnRefershFromDealerService;
        private System.Windows.Forms.Button btnMigrateExistingDB;
        private System.Windows.Forms.Label lblLogPath;
        private System.Windows.Forms.Label lblProgressText1;
        private System.Windows.Forms.PictureBox pbProgress1;
        private System.Windows.Forms.Label lblProgressText2;
        private System.Windows.Forms.PictureBox pbProgress2;
        private System.Windows.Forms.Label lblProgressText3;
        private System.Windows.Forms.PictureBox pbProgress3;
        private System.Windows.Forms.Label lblProgressText4;
        private System.Windows.Forms.PictureBox pbProgress4;
        private System.Windows.Forms.Label lblProgressText5;
        private System.Windows.Forms.PictureBox pbProgress5;
        private System.Windows.Forms.Label lblLastOperation;
        private System.Windows.Forms.Label lblDottedLine;
        private System.Windows.Forms.Label lblRemainingToFix;
        private System.Windows.Forms.LinkLabel lnkViewAndFix;
        private System.Windows.Forms.Label lblErrorCount;
        /// <summary>
        /// No initializer, so it is null rather than empty until assigned.
        /// </summary>
        private string m_sEzNetworkPort;
        private System.Windows.Forms.TabPage tbpPasswordPolicy;
        private System.Windows.Forms.GroupBox gbPasswordRules;
        private System.Windows.Forms.CheckBox chkNumericLimit;
        private System.Windows.Forms.CheckBox chkSpecialCharacterLimit;
        private System.Windows.Forms.NumericUpDown numCounterMinimumLength;
        private System.Windows.Forms.CheckBox chkUppercaselimit;
        private System.Windows.Forms.NumericUpDown numCounterValidityPeriod;
        private System.Windows.Forms.CheckBox chkMinimumLength;
        private System.Windows.Forms.CheckBox chkValidityPeriod;
        private System.Windows.Forms.Button btnForceChangePassword;
        private System.Windows.Forms.CheckBox chkUniqueLastPassword;
        private System.Windows.Forms.LinkLabel lnkGetKey;
        private System.Windows.Forms.LinkLabel lnkHealthCheck;
        private System.Windows.Forms.TabPage tbpThalesLiscensing;
        private System.Windows.Forms.GroupBox gbThalesLiscensing;
        private System.Windows.Forms.Label lblGenFingerPrint;
        private System.Windows.Forms.Label lblRedeemActivationFile;
        private System.Windows.Forms.Label lblFingerPrintInfo;
        private System.Windows.Forms.Button btnRedeemLiscense;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Panel pnlSeparator;
        private System.Windows.Forms.Label lblRedeemLicenseInfo;
        private System.Windows.Forms.Label lblFileSelection;
        private System.Windows.Forms.Button btnGenerateSysInfo;
        private System.Windows.Forms.PictureBox pbGIF;
        private System.Windows.Forms.Label lblLicenseAvailable;
        /// <summary>
        /// Explicitly reset to false in the constructor.
        /// </summary>
        private bool bUOMRefresh;
        /// <summary>
        /// A fresh CCrypt is created for each dialog instance in the constructor.
        /// </summary>
        private RAMV.Encryption.CCrypt m_oEncryption;
        /// <summary>
        /// Static, so the value is shared by every instance of this dialog and outlives a closed
        /// dialog; a new dialog sees what an earlier one left.
        /// </summary>
        private static bool IsCustIdAvailableInService;
        /// <summary>
        /// Despite the btn prefix this is a bool flag, not a control.
        /// </summary>
        private bool btnCBSTestClicked;
        private bool m_bAutomation;
        /// <summary>
        /// Public counter that the constructor resets to 0 for each new dialog.
        /// </summary>
        public int DBRetryCount;
        private bool IsUpgradeDatabase;
        /// <summary>
        /// The selected-tab tags start at 0 and the selected-tab names start null until code
        /// records a selection.
        /// </summary>
        private int iSeletedMasterConfigTabTag;
        private int iSeletedWorkStationSpecificTabTag;
        private int iSeletedGlobalToAllAccountsTabTag;
        private int iSeletedPanelSpecificTabTag;
        private string sSeletedMasterConfigTabName;
        private string sSeletedWorkStationSpecificTabName;
        private string sSeletedGlobalToAllAccountsTabName;
        private string sSeletedPanelSpecificTabName;
        private string sSeletedFirmwareTabName;
        /// <summary>
        /// Each constant is spelled exactly like the TabPage field it names, for example sModem is
        /// "tbpModem" and sOnlineServices keeps the spelling "tbponlineservies"; a renamed page
        /// needs its constant changed too.
        /// </summary>
        private const string sWorkStationSpecific = "tbpWorkStationSpecific";
        private const string sGlobalToAllAccounts = "tbpGlobalToAllAccounts";
        private const string sConnectivity = "tbpConnectivity";
        private const string sFirmware = "tbpFirmware";
        private const string sDatabaseSettings = "tbpFileLocations";
        private const string sModem = "tbpModem";
        private const string sSecurity = "tbpSecurity";
        private const string sDatalock = "tbpDatalock";
        private const string sEncryption = "tbpEncryption";
        private const string sActivityLog = "tbpActivityLog";
        private const string sCommunications = "tbpCommunication";
        private const string sUOMUON = "tbpUOM";
        private const string sFirmwareFiles = "tbpFirmwareFiles";
        private const string sCellular = "tbpCellular";
        private const string sVPN = "tbpVPN";
        private const string sCBS = "tbpCBS";
        private const string sWebProxy = "tbpWebproxy";
        private const string sCallbackSettings = "tbpCallbackSettings";
        private const string sDealerInfo = "tbpDealerInfo";
        private const string sOnlineServices = "tbponlineservies";
        private const string sNetworkProtocol = "tbpNetworkProtocol";
        private string onlineservice_key;
        /// <summary>
        /// Starts at 0 and the logo byte array below starts null until a logo is loaded.
        /// </summary>
        private int image_Size;
        private byte[] dealerLogoByteArray;
        private bool isOSKMapped;
        /// <summary>
        /// Holds the enum's zero value until assigned.
        /// </summary>
        private UpgradeMode m_upgradeMode;
        /// <summary>
        /// Upgrade counters all start at 0; the success and failure counts are separate from the
        /// total that is required.
        /// </summary>
        private int m_iTotalPifUpgradeRequiredCount;
        private int m_iSuccessCount;
        private int m_iFailedCount;
        /// <summary>
        /// These two constants also match the names of their TabPage fields, including the
        /// licensing page's spelling.
        /// </summary>
        private const string sPasswordPolicy = "tbpPasswordPolicy";
        private const string sLicensing = "tbpThalesLiscensing";
        /// <summary>
        /// Start at 0; they hold previous password-policy values for comparison once loaded.
        /// </summary>
        private int oldMinimumLength;
        private int oldValidityPeriod;
        private const string m_DefaultOnlineServiceKeyTextBoxText = "< PASTE KEY HERE >";
        /// <summary>
        /// Ends with a space, so a status appended directly after it reads as separate words.
        /// </summary>
        private const string sLicenseStatusText = "License on this PC: ";
        private bool LicenseStatusFetched;
        private bool m_bInternalState;
        /// <summary>
        /// The UOM modem grid keeps its own table and settings object, separate from
        /// oModemDataTable and oModemSettings.
        /// </summary>
        private System.Data.DataTable oUOMModemDataTable;
        private RAMV.ConfigurationSettings.CModemSettings oUOMModemSettings;
        #endregion Member Variables
        /// <summary>
        /// One of the few bools here with an explicit initializer, so it starts true.
        /// </summary>
        private bool m_bShowScreen = true;
        /// <summary>
        /// Created during field initialization, before InitializeComponent runs, so it exists when
        /// controls are set up.
        /// </summary>
        private HelpProvider oHelp = new HelpProvider();

        /// <summary>
        /// Both start as empty strings rather than null, so string calls on them before assignment
        /// do not throw.
        /// </summary>
        private string sapDealerId = string.Empty;
        private string sapCustomerID = string.Empty;

        /// <summary>
        /// Public and true by default; callers can change it before the dialog is shown.
        /// </summary>
        public bool MigrateButtonVisiblity = true;

        /// <summary>
        /// Win32 call in mpr.dll that maps a local device name to its remote network name.
        /// remoteName must be preallocated with the capacity passed in length, and length is
        /// updated by reference. A zero return means success, any other value is a Win32 error
        /// code, and SetLastError lets Marshal.GetLastWin32Error be read afterwards.
        /// </summary>
        [DllImport("mpr.dll", EntryPoint = "WNetGetConnection", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int WNetGetConnection([MarshalAs(UnmanagedType.LPTStr)] string localName, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder remoteName, ref int length);

        /// <summary>
        /// Gets or sets the license file path
        /// </summary>
        private string LicenseFilePath { get; set; }

        /// <summary>
        /// Gets or sets the database connection timeout
        /// </summary>
        private int DBConnectionTimeout
        {
            // No validation: any int, including 0 or a negative value parsed from the registry, is
            // stored as is.
            get { return m_DBConnectionTimeout; }
            set { m_DBConnectionTimeout = value; }
        }

        /// <summary>
        /// Gets or sets the database command timeout
        /// </summary>
        private int DBCommandTimeout
        {
            // Backed by m_DBCommandTimeout, whose initializer gives 120 when nothing overrides it.
            get { return m_DBCommandTimeout; }
            set { m_DBCommandTimeout = value; }
        }

        #region Constructor

        /// <summary>
        /// No access modifier, so private by default; initialized from a d.dk call once per
        /// instance, before the constructor body runs.
        /// </summary>
        string DATE_FORMATTER = d.dk.atk();


        /// <summary>
        /// Progress texts, each filled from its own d.dk call during field initialization.
        /// </summary>
        string sBackup_ProgressText = d.dk.atl();
        string sUpgradeScript_ProgressText = d.dk.atm();
        string sPifUpgrade_ProgressText = d.dk.atn();
        string sCreateDatabase_ProgressText = d.dk.ato();
        string sDataMigrate_ProgressText = d.dk.atp();

        /// <summary>
        /// Starts at a fixed early DateTime, so any real policy date compares as later.
        /// </summary>
        private DateTime oldPasswordPolicyDate = new DateTime(1900, 1, 1, 0, 0, 0);
        /// <summary>
        /// These defaults, 120 for commands and 60 for connections, survive whenever the registry
        /// key is missing or reading it fails.
        /// </summary>
        private int m_DBCommandTimeout = 120;
        private int m_DBConnectionTimeout = 60;
        private string m_SapCompanyID = string.Empty;
        /// <summary>
        /// string.Concat joins the folder value and the d.dk string with no separator inserted.
        /// Field initializers run before the constructor body, so an exception from GetFolderValue
        /// here is not caught by the constructor's try block and ends construction.
        /// </summary>
        private string EhcoIDPath = string.Concat(RAMV.GlobalSettings.CGlobalSettings.GetFolderValue(RAMV.GlobalSettings.FolderType.ApplicationData), d.dk.atq());
        private string EhcoDATPath = string.Concat(RAMV.GlobalSettings.CGlobalSettings.GetFolderValue(RAMV.GlobalSettings.FolderType.ApplicationData), d.dk.atr());

        /// <summary>
        /// Default Constructor. Reads the database timeouts and initializes the tabs of the configuration dialog.
        /// </summary>
        public CConfigurationDialog()
        {
            // Obtained before the registry read so that logging is available even if the rest of
            // construction fails.
            logInfo = RalsaRa.CLogFileManager.GetInstance();
            //CommandTimeout and ConnectionTimeout for SQLCommand being fetched
            int timeout = 60;
            // Any exception while opening or reading the key is swallowed, leaving whichever
            // timeouts were already set.
            try
            {
                // Opened with write access requested even though only reads follow; a caller
                // without write permission gets an exception, the catch absorbs it, and both
                // defaults remain.
                Microsoft.Win32.RegistryKey CPCregkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(d.dk.aiz(), true);

                // A missing key returns null, which skips both reads and keeps 60 and 120.
                if (CPCregkey != null)
                {
                    // GetValue returns the second argument when the value name is absent. The
                    // string cast throws for non-string registry data, and TryParse writes 0 on
                    // failure, which is then stored. For example "30" gives 30, "abc" gives 0, and
                    // an absent name parses the d.dk.att() string.
                    Int32.TryParse((string)CPCregkey.GetValue(d.dk.ats(), d.dk.att()), out timeout);
                    DBConnectionTimeout = timeout;
                    // Reuses timeout; if this cast throws, the connection timeout is already set
                    // while the command timeout keeps its default of 120.
                    Int32.TryParse((string)CPCregkey.GetValue(d.dk.atu(), d.dk.atv()), out timeout);
                    DBCommandTimeout = timeout;
                }
            }
            catch (Exception)
            {
                //do nothing
            }
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            //
            //show the previously exposed master config tab and global to all accounts tab
            //
            m_bVisibility = true;
            // Working flags are reset here, after InitializeComponent, so they hold these values
            // even if designer code touched them.
            m_bLogoutApp = false;
            DBRetryCount = 0;
            IsUpgradeDatabase = false;
            // Shared resource manager fetched through GetInstance rather than created per dialog.
            m_oResourceManger = CResourceManger.GetInstance();
            bUOMRefresh = false;
            m_oEncryption = new RAMV.Encryption.CCrypt();
            // One handler serves all four inner tab controls; it finds the control through sender.
            // DrawItem is raised only when a control's DrawMode is OwnerDrawFixed.
            tbWorkStationSpecific.DrawItem += new DrawItemEventHandler(tabControl2_DrawItem);
            tbGlobalToAllAccounts.DrawItem += new DrawItemEventHandler(tabControl2_DrawItem);
            tbConnectivity.DrawItem += new DrawItemEventHandler(tabControl2_DrawItem);
            tbFirmware.DrawItem += new DrawItemEventHandler(tabControl2_DrawItem);
        }

        /// <summary>
        /// Method to paint the selected tab.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl2_DrawItem(object sender, DrawItemEventArgs e)
        {
            // sender is the TabControl whose header is being drawn, so the same code works for
            // each of the four controls.
            System.Windows.Forms.TabControl tabControls = sender as System.Windows.Forms.TabControl;
            Graphics g = e.Graphics;
            Brush _textBrush;
            // e.Index selects both the page, whose Text is drawn, and the header rectangle below.
            TabPage _tabPage = tabControls.TabPages[e.Index];

            //get the area of the tab rectangle
            Rectangle _tabBounds = tabControls.GetTabRect(e.Index);

            // Equality comparison: only a state that is exactly Selected takes this branch.
            if (e.State == DrawItemState.Selected)
            {
                // Text stays black in both branches; only the background differs for the selected
                // header.
                _textBrush = new SolidBrush(Color.Black);
                // Borrows dgDatalock's selection color, so all four tab strips match that grid,
                // and dgDatalock must exist before any header is drawn.
                SolidBrush seletedbrush = new SolidBrush(dgDatalock.SelectionBackColor);
                // Fills e.Bounds, the area given for this item, while the text uses GetTabRect's
                // rectangle.
                g.FillRectangle(seletedbrush, e.Bounds);
            }
            else
            {
                _textBrush = new SolidBrush(Color.Black);
            }

            // Size 11 in GraphicsUnit.Pixel gives a fixed pixel height instead of a point size;
            // the family name comes from d.dk.atw().
            Font myFont = new Font(d.dk.atw(), (float)11, FontStyle.Regular, GraphicsUnit.Pixel);

            // Centering on both axes places the label in the middle of the header rectangle.
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            // Draws with a copy of sf built through the StringFormat copy constructor.
            g.DrawString(_tabPage.Text, myFont, _textBrush, _tabBounds, new StringFormat(sf));

            //dull the paint for the bottom tab
            SolidBrush fillBrush2 = new SolidBrush(_tabPage.BackColor);

            //make the bottom tabs rectangular and draw the last tab rectangular as the page selected
            Rectangle _tabBounds2 = tabControls.GetTabRect(tabControls.TabPages.Count - 1);
            // Covers the region from the bottom of the last header down to the control's bottom
            // edge. Example: last header Left 300, Bottom 22, Width 80 and control Height 400 give
            // a 81 by 378 rectangle at (300, 22).
            Rectangle _tabRect = new Rectangle();
            _tabRect.Location = new Point(_tabBounds2.Left, _tabBounds2.Bottom);
            _tabRect.Size = new Size(_tabBounds2.Width + 1, tabControls.Height - _tabBounds2.Bottom);

            // Repeated on every header draw, so the strip is repainted each time any header is
            // drawn.
            e.Graphics.FillRectangle(fillBrush2, _tabRect);
        }
        #endregion Constructor
    }
}
