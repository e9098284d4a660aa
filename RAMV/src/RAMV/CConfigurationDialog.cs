/*
 * Holds the state of a WinForms configuration dialog whose settings are spread over nested tab
 * controls: control fields, tab-page name constants, per-area dirty flags, settings objects, data
 * tables and database-upgrade counters. Construction follows a fixed order. Field initializers run
 * first, including the two paths built from the Data folder. The constructor body then takes the
 * log manager, reads the database timeouts and installation type from the registry, and calls
 * InitializeComponent. After that it resets flags, takes the resource manager, creates a CCrypt
 * and attaches one DrawItem handler to four inner tab controls. Registry failures are swallowed
 * and the defaults are kept.
 */
using CefSharp;
using RAMV;
using RAMV.ConfigurationSettings;
using RAMV.DataStorage;
using RAMV.Encryption;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.DirectoryServices;
using System.IO;
using System.Management;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace RAMV
{
    public partial class CConfigurationDialog : System.Windows.Forms.Form
    {
        #region Member variables

        /// <summary>
        /// Wraps m_DBConnectionTimeout, which starts at 60 from its initializer; the constructor
        /// overwrites it with the registry value of DBConnectionTimeout whenever that key opens and
        /// the value reads as a string.
        /// </summary>
        private int DBConnectionTimeout
        {
            get { return m_DBConnectionTimeout; }
            set { m_DBConnectionTimeout = value; }
        }

        /// <summary>
        /// Wraps m_DBCommandTimeout, which starts at 120; the constructor replaces it from the
        /// registry value DBCommandTimeout, reusing the same temporary integer as the connection
        /// timeout.
        /// </summary>
        private int DBCommandTimeout
        {
            get { return m_DBCommandTimeout; }
            set { m_DBCommandTimeout = value; }
        }

        /// <summary>
        /// The control fields have no initializers, so each stays null until assigned; the
        /// constructor's registry reads run before InitializeComponent and touch none of them.
        /// </summary>
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnCancel;
        private bool m_bShowScreen = true;
        private System.Windows.Forms.CheckBox chkShowColors;
        /// <summary>
        /// Unlike the other control fields, this HelpProvider is created by its field initializer,
        /// so it already exists when the constructor body starts.
        /// </summary>
        private System.Windows.Forms.HelpProvider oHelp = new System.Windows.Forms.HelpProvider();
        /// <summary>
        /// Being a non-generic Hashtable, a lookup of an absent key returns null rather than
        /// throwing, and every value read back needs a cast.
        /// </summary>
        private System.Collections.Hashtable m_oDirtyList;
        private System.Collections.Hashtable m_oStringDisplayCodeList;
        private bool m_bRestart;
        private RAMV.ConfigurationSettings.CActivityTypeSettings oActivityTypeSettings;
        /// <summary>
        /// A non-generic ArrayList, so its items come back as object and need a cast; it is null
        /// until something assigns it.
        /// </summary>
        private System.Collections.ArrayList m_oKeyMapping;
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
        /// <summary>
        /// These DataTable fields have no initializer and start null, as do the other table fields
        /// declared further down.
        /// </summary>
        private System.Data.DataTable oModemDataTable;
        private System.Data.DataTable oUONDataTable;
        private System.Data.DataTable oUOMUONDataTable;
        private System.Data.DataTable oSecurityDataTable;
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
        private System.Data.DataTable oDatalockDataTable;
        private System.Data.DataTable oEncryptionDataTable;
        private RAMV.ConfigurationSettings.CDatalockSettings oDatalockSettings;
        private RAMV.ConfigurationSettings.CEncryptionSettings oEncryptionSettings;
        private CVPNSettings oVPNSettings;
        private CellularSettings oCellularSettings;
        private CBSSettings oCBSSettings;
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
        private System.Data.DataTable oUOMModemDataTable;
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
        /// <summary>
        /// RPSCellular.WSStateInfo here and RPSCloud.WSStateInfo at objCBSWSStateinfo are two
        /// distinct types that share a simple name, so one cannot be assigned to the other.
        /// </summary>
        private RPSCellular.WSStateInfo objWSStateinfo;

        private System.Windows.Forms.TabPage tbpVPN;
        private System.Windows.Forms.Button btnDelete;
        private RAMV.RAMVControls.RAMVDataGrid dgVPNDetails;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnAdd;
        private System.Data.DataTable oVPNDataTable;
        /// <summary>
        /// Holds a reference to an EditVPNDetails form; it starts null.
        /// </summary>
        private EditVPNDetails ofrmEditVPNDetails;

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
        /// <summary>
        /// Starts null, unlike the SAP identifiers further down, which start as string.Empty, so
        /// code reading it must allow for null.
        /// </summary>
        private string onlineservice_key;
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

        
       
        /// <summary>
        /// Each constant below is the identifier of a TabPage field of this class, e.g. sModem is
        /// "tbpModem" for tbpModem; the strings keep the fields' exact spellings.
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
        private const string sCBS = "tbpCBS" ;
        private const string sWebProxy = "tbpWebproxy";
        private const string sCallbackSettings = "tbpCallbackSettings";
        private const string sDealerInfo = "tbpDealerInfo";
        /// <summary>
        /// The value keeps the spelling of its field tbponlineservies, not the constant's name.
        /// </summary>
        private const string sOnlineServices = "tbponlineservies";
        private const string sNetworkProtocol = "tbpNetworkProtocol";
        private const string sPasswordPolicy = "tbpPasswordPolicy";
        /// <summary>
        /// The value is spelt as its field tbpThalesLiscensing is, which differs from the
        /// constant's name sLicensing.
        /// </summary>
        private const string sLicensing = "tbpThalesLiscensing";
        private const string sInstructionset = "tbpInstructionSet";
        /// <summary>
        /// The selected-tab tags start at 0 and the selected-tab names start null, since none has
        /// an initializer.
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
        /// Starts null; no initializer gives it a port value.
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
        /// <summary>
        /// MMM prints the abbreviated month name of the current culture and hh prints the hour on a
        /// 12-hour clock, so 14:05:09 appears as 02:05:09.
        /// </summary>
        private string DATE_FORMATTER = "dd/MMM/yyyy hh:mm:ss";
        /// <summary>
        /// Five stage texts (backup, upgrade script, panel definition upgrade, create database,
        /// migrate); five progress picture/label pairs are declared from pbProgress1 to
        /// pbProgress5.
        /// </summary>
        private string sBackup_ProgressText = "Backing up existing database......";
        private string sUpgradeScript_ProgressText = "Upgrading database to match the current version of RPS.........";
        private string sPifUpgrade_ProgressText = "Upgrading panel panel definition files.........";
        private string sCreateDatabase_ProgressText = "Creating new database........";
        private string sDataMigrate_ProgressText = "Migrating V1 data to v2.........";
        private System.Windows.Forms.LinkLabel lnkGetKey;
        private System.Windows.Forms.LinkLabel lnkHealthCheck;
        private System.Windows.Forms.TabPage tbpThalesLiscensing;
        private System.Windows.Forms.GroupBox gbThalesLiscensing;
        private System.Windows.Forms.Label lblGenFingerPrint;
        private System.Windows.Forms.Label lblRedeemActivationFile;
        private System.Windows.Forms.Label lblFingerPrintInfo;
        private System.Windows.Forms.Button btnRedeemLiscense;
        private System.Windows.Forms.Button btnBrowse;
        /// <summary>
        /// An auto-property with no initializer, so it reads null until set.
        /// </summary>
        private string LicenseFilePath { get; set; }
        private System.Windows.Forms.Panel pnlSeparator;
        private System.Windows.Forms.Label lblRedeemLicenseInfo;
        private System.Windows.Forms.Label lblFileSelection;
        private DataTable oFirmwareDataTable;
        private System.Windows.Forms.Button btnGenerateSysInfo;
        private System.Windows.Forms.PictureBox pbGIF;
        private System.Windows.Forms.TabPage tbpInstructionSet;
        private System.Windows.Forms.Button btnDeleteInstruction;
        private System.Windows.Forms.Button btnEditInstruction;
        private System.Windows.Forms.Button btnActivateInstruction;

        private System.Windows.Forms.ComboBox cmbReplaceAESKey;
        private System.Windows.Forms.ComboBox cmbReplaceAESKeySize;
        private System.Windows.Forms.Label lblReplaceAESKey;
        private System.Windows.Forms.Label lblReplaceAESKeySize;
        private System.Windows.Forms.Label lblReplacePortNumber;
        private System.Windows.Forms.Label lblReplaceNetworkAddress;
        private System.Windows.Forms.TextBox txtReplacePortNumber;
        private System.Windows.Forms.TextBox txtReplaceNetworkAddress;
        private System.Windows.Forms.TextBox txtSourceNetworkAddreess;
        private System.Windows.Forms.Label lblInstructionState;
        private System.Windows.Forms.Label lblSourceNetworkAddress;
        private System.Windows.Forms.ComboBox cmbInstructionSet;
        private System.Windows.Forms.Label lblInstructionSet;
        private System.Windows.Forms.Label lblInstructionActiveStatus;
        private System.Windows.Forms.Label lblReplaceSupervisionTime;
        private System.Windows.Forms.CheckBox chkEnableReplaceSupervisionTime;
        private System.Windows.Forms.CheckBox chkEnableAESKeySize;
        private System.Windows.Forms.ComboBox cmbReplaceSupervisionTime;
        private System.Windows.Forms.ComboBox cmbSourceSupervisionTime;
        private System.Windows.Forms.Label lblSourceSupervisionTime;
        private System.Windows.Forms.TextBox txtSourcePort;
        private System.Windows.Forms.Label lblSourcePortNumber;
        private System.Windows.Forms.CheckBox chkEnableSourceSupervisionTime;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox gpReplaceInstruction;
        private System.Windows.Forms.GroupBox gpFindInstruction;
        private System.Windows.Forms.Button btnConfigurePanelsForFWSend;
        private System.Windows.Forms.Button btnPanelFWSendStatus;
        private System.Windows.Forms.Label lblLicenseAvailable;
        private System.Windows.Forms.PictureBox pbProgress1;
        private System.Windows.Forms.Label lblProgressText1;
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
        /// Already false from its initializer; the constructor sets it to false again.
        /// </summary>
        private bool bUOMRefresh = false;
        /// <summary>
        /// Null until the constructor creates the CCrypt instance, so no field initializer can use
        /// it.
        /// </summary>
        private RAMV.Encryption.CCrypt m_oEncryption = null;
        /// <summary>
        /// Static, so one value is shared by every instance of the dialog in the process; a value
        /// set while one dialog is open is still there when the next one opens.
        /// </summary>
        private static bool IsCustIdAvailableInService = false;

        /// <summary>
        /// Starts false; it is a plain flag, not tied to any button's state.
        /// </summary>
        private bool btnCBSTestClicked = false;
        /// <summary>
        /// No initializer, so it starts false.
        /// </summary>
        private bool m_bAutomation;
        private CRSCDealerInfoData oRSCDealerInfoData;


        // to store the DBRetry Count
        public int DBRetryCount = 0;

        /// <summary>
        /// A compile-time constant, inlined by the compiler wherever it is used.
        /// </summary>
        private const string userName = "RPSsvc";

        /// <summary>
        /// These settings holders have no initializers and start null.
        /// </summary>
        private RAMV.ConfigurationSettings.CSecuritySettings oSecuritySettings;

        private CRSCDealerInfoSetting oRSCDealerInfoSetting;

        private CProxySetting oProxySetting;

        private COperatorProxyCredentialsSetting oOperatorProxyCredentialsSetting;
        
        /// <summary>
        /// Starts null; the field has no access modifier, so it is private like the others.
        /// </summary>
        RPSCellular.VPNService m_oVPNService = null;

        private COperatorWSCredentialsSetting oOperatorWSCredentialsSetting;
        private COperatorWSCredentialsSetting oCellularWSSettings;
        private COperatorWSCredentialsData oCellulardata;
        private COperatorWSCredentialsData oCBSdata;

        /// <summary>
        /// See objWSStateinfo: this is the RPSCloud type, not the RPSCellular one.
        /// </summary>
        private RPSCloud.WSStateInfo objCBSWSStateinfo;

        #region "Security Settings variables"

        /// <summary>
        /// All the flags in this group start false and have no access modifier, so they are
        /// private.
        /// </summary>
        bool m_bDirtyModem = false;
        bool m_bDirtyUOMModem = false;
        bool m_bDirtyVPN = false;
        bool m_bDirtyCellular = false;
        bool m_bDirtyCBS = false;
        bool m_b7200FRAInstalled = false;
        bool m_bEasySeriesInstalled = false;
        bool m_bDirtySecurity = false;
        bool m_bDirtyDatalock = false;
        bool m_bDirtyEncryption = false;
        bool m_bDirtyFileLocation = false;
        bool m_bDirtyCallBackSettings = false;
        bool m_bDirtyWebProxy = false;
        bool m_bDirtybNetworkProtocol = false;
        bool m_bDirtyDealerInfo = false;
        bool m_bDirtyOperatorProxy = false;
        bool m_bDirtyOnlineServices = false;
        bool m_bDirtyPasswordPolicy = false;
 
        /// <summary>
        /// Starts false.
        /// </summary>
        bool bValidationFailed = false;

        #endregion


        #region "Reporting Destination"

        /// <summary>
        /// The old-ID fields start at 0 and m_bDirtyReportingDestination starts false.
        /// </summary>
        private int iRSCDealerInfoOldID = 0;
        private int iProxyOldID = 0;
        private bool m_bDirtyReportingDestination = false;

        private COperatorProxyCredentialsData oOperatorProxyCredentialData;
        private CProxyData oProxyData;

        /// <summary>
        /// These constants have no access modifier and so are private; they are compile-time
        /// strings.
        /// </summary>
        const string Const_Cellular_Service_Credentials = "Cellular Service Credentials";
        const string Const_Cloud_Service_Credentials = "Cloud Service Credentials";
        const string Const_Web_Proxy_Credentials = "Web Proxy Credentials";
        const string Const_Global_Exposed_Address = "Global Exposed Address";

        #endregion

        #region "Migration and Backup variables"
        /// <summary>
        /// Starts false; the remaining fields of this group have no initializers.
        /// </summary>
        private bool m_bDatabaseUpgradeInProgress = false;
        /// <summary>
        /// The result and operation integers start at 0.
        /// </summary>
        private int m_iOperation;
        private int m_iBackupResult;
        private int m_iScriptRunResult;
        private int m_iPifUpgradeResult;
        private int m_iCreateDatabaseResult;
        private int m_iMigrationResult;
        /// <summary>
        /// An enum field defaults to the underlying value 0, whether or not UpgradeMode names a
        /// member with that value.
        /// </summary>
        private UpgradeMode m_upgradeMode;
        /// <summary>
        /// The required, success and failed counts all start at 0.
        /// </summary>
        private int m_iTotalPifUpgradeRequiredCount;
        private int m_iSuccessCount;
        private int m_iFailedCount;
        #endregion

        #region For Log File Update
        /// <summary>
        /// Null until the constructor body's first statement fetches the log manager through
        /// GetInstance.
        /// </summary>
        private RalsaRa.CLogFileManager logInfo = null;
        #endregion
        /// <summary>
        /// Both logged-user fields start null.
        /// </summary>
        private string m_sLoggedUserName;
        private string m_sLoggedOperatorGUID;
        /// <summary>
        /// A three-asterisk constant, compiled into each place that uses it.
        /// </summary>
        private const string STARS = "***";

        /// <summary>
        /// Both StringBuilders start null, so code appending to them must create them first.
        /// </summary>
        private System.Text.StringBuilder m_sbRestoreProgress = null;
        private System.Text.StringBuilder m_sbBackupProgress = null;
        #endregion


        #region For SAP 

        /// <summary>
        /// The SAP identifiers start as string.Empty, so they are never null before first use.
        /// </summary>
        private string sapDealerId = string.Empty;
        /// <summary>
        /// Public and initialized to true, so outside code can read or change it before the dialog
        /// is shown.
        /// </summary>
        public bool MigrateButtonVisiblity = true;
        private string sapCustomerID = string.Empty;
        private string m_SapCompanyID = string.Empty;

        #endregion

        #region "3rd Party Navigation variable"
        /// <summary>
        /// Public with no initializer, so it starts false.
        /// </summary>
        public bool IsOSTPaired;
        #endregion
        /// <summary>
        /// The communication and both modem settings fields start null; oModemSettings and
        /// oUOMModemSettings are separate fields of the same type.
        /// </summary>
        private RAMV.ConfigurationSettings.CCommunicationSettings oCommunicationSettings;
        private RAMV.ConfigurationSettings.CModemSettings oModemSettings;
        private RAMV.ConfigurationSettings.CModemSettings oUOMModemSettings;

        private CSupportedPanels oSupportedPanels;
        /// <summary>
        /// The IContainer field has no initializer and starts null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Data.DataTable oDealerInfoTable;
        private System.Data.DataTable oWebProxyTable;
        private System.Data.DataTable oOperatorWSCredentialsTable;
        /// <summary>
        /// Both flags start false and are then set by the constructor, m_bVisibility to true and
        /// m_bLogoutApp to false.
        /// </summary>
        private bool m_bVisibility;
        private bool m_bLogoutApp;
        private CResourceManger m_oResourceManger;
        private bool IsUpgradeDatabase;
        private int image_Size;
        /// <summary>
        /// Starts null; an empty logo and a missing one are different states for a byte array.
        /// </summary>
        private byte[] dealerLogoByteArray;
        private bool isOSKMapped;
        private int oldMinimumLength;
        private int oldValidityPeriod;
        /// <summary>
        /// The placeholder text for the online-service key box, kept as a constant so a comparison
        /// with the box's text can tell the placeholder from a pasted key.
        /// </summary>
        private const string m_DefaultOnlineServiceKeyTextBoxText = "< PASTE KEY HERE >";
        /// <summary>
        /// A prefix constant; its trailing space separates it from whatever text follows.
        /// </summary>
        private const string sLicenseStatusText = "License on this PC: ";
        private bool LicenseStatusFetched;
        /// <summary>
        /// Both old values start at 0.
        /// </summary>
        private int oldAESKeySizeData;
        private int oldinstructionset;
        /// <summary>
        /// Set in the constructor from the registry value RPSInstallationType; it stays 0 when the
        /// key or that value is missing.
        /// </summary>
        private int rpsinstallationType;
        private bool bAllowedToShowBulkPanelConfigure;
        private BulkPanelConfigureFWSendDBOperation objpanelconfigdboperation;
        private int unattendedPanelCount;
        private bool ji;
        /// <summary>
        /// Starts at the fixed value given in its initializer rather than at DateTime.MinValue.
        /// </summary>
        private System.DateTime oldPasswordPolicyDate = new System.DateTime(1900, 1, 1, 0, 0, 0);
        /// <summary>
        /// string.Concat inserts no path separator, so these paths point inside the Data folder
        /// only when GetFolderValue returns a value ending in one. Because these are field
        /// initializers, GetFolderValue runs before the constructor body, and an exception from it
        /// stops construction.
        /// </summary>
        private string EhcoIDPath = string.Concat(RAMV.GlobalSettings.CGlobalSettings.GetFolderValue(RAMV.GlobalSettings.FolderType.Data), "EHCO_ID_FILE_NAME");
        private string EhcoDATPath = string.Concat(RAMV.GlobalSettings.CGlobalSettings.GetFolderValue(RAMV.GlobalSettings.FolderType.Data), "EHCO_DAT_FILE_NAME");
        /// <summary>
        /// Starts as Constants.DefaultAESKeyName, not null or empty.
        /// </summary>
        private string oldAESKeyData = Constants.DefaultAESKeyName;
        /// <summary>
        /// Both selection strings start as string.Empty.
        /// </summary>
        private string selectedFirwmareversion = string.Empty;
        private string panelGroupselected = string.Empty;

        // The columns the tabs' grids hold their rows in, by the names the update routines read them with
        // (the grids' tables are made with the same names, CStringTable).
        private const string moden_setup_fld_group_name = CStringTable.AccessPanelID;
        private const string mode_settings_list_fld_init = CStringTable.ModemInitString;
        private const string mode_settings_list_fld_reset = CStringTable.ModemResetString;
        private const string security_fld_access = CStringTable.SecurityLevel;
        private const string security_list_fld_op_name = CStringTable.DataName;
        private const string datalock_fld_type = CStringTable.DatalockType;
        private const string datalock_fld_value = CStringTable.DatalockValue;
        private const string encryption_fld_value = CStringTable.EncryptionLevel;
        private const string EMPTY_STRING = "";
        // The name a setting's credentials carry when they are stored without encryption; also the
        // resource section of the tabs' error captions.
        private const string KEY_NOENCRYPT = "NOENCRYPT";
        // The values of the Enable_CIAMLogin and Enable_ExpertMode settings (machine key
        // LOCAL_MACHING_REGISTRY_PATH_FOR_CIAM_CONFIGURATION) and of the configuration-wizard setting.
        private const string ENABLE_CONFIRM = "1";
        private const string DISABLE_CONFIRM = "0";
        /// <summary>
        /// A const can only be initialized from a constant expression, so
        /// CGlobalSettings.RegistryFolderPath is itself a const and its value is compiled in here.
        /// </summary>
        private const string LOCAL_MACHING_REGISTRY_PATH_FOR_CIAM_CONFIGURATION = RAMV.GlobalSettings.CGlobalSettings.RegistryFolderPath;
        // The file-locations tab's display code of the database folder.
        private const string FILELOCS_DATABASE = "Database";

        /// <summary>
        /// Win32 WNetGetConnection from mpr.dll resolves a local device name such as "Z:" to its
        /// remote network name. length passes the buffer size in characters and comes back updated.
        /// The return is 0 on success and a Win32 error code otherwise. SetLastError lets
        /// Marshal.GetLastWin32Error read the error.
        /// </summary>
        [DllImport("mpr.dll", EntryPoint = "WNetGetConnection", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int WNetGetConnection([MarshalAs(UnmanagedType.LPTStr)] string localName, [MarshalAs(UnmanagedType.LPTStr)] System.Text.StringBuilder remoteName, ref int length);

        /// <summary>
        /// Constructor
        /// </summary>
        /// 

        private int m_DBCommandTimeout = 120;
        /// <summary>
        /// This initializer runs before the constructor body, so 60 remains when the registry key
        /// is missing or its read throws before DBConnectionTimeout is assigned.
        /// </summary>
        private int m_DBConnectionTimeout = 60;
        /// <summary>
        /// Reads registry settings before InitializeComponent, so the registry step uses only plain
        /// fields. The tab controls whose DrawItem events are wired are referenced only after
        /// InitializeComponent has run.
        /// </summary>
        public CConfigurationDialog()
        {
            //--- building logInfo for Log file creation.
            logInfo = RalsaRa.CLogFileManager.GetInstance();

            // Connection Timeout retrieval from registry
            int iConnTimeout = 60;

            try
            {
                // The key is opened read-only, since the values below are only read. If opening
                // fails, the exception is caught below and all three values keep their defaults.
                Microsoft.Win32.RegistryKey oDBKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Robert Bosch GmbH\Installer\RPS", false);
                // OpenSubKey returns null when the key does not exist, and that case throws
                // nothing. The timeouts then stay at 60 and 120, and rpsinstallationType stays 0.
                if (oDBKey != null)
                {
                    // GetValue's "60" applies only when the value name is absent. The string cast
                    // requires a string value, and a DWORD value throws InvalidCastException into
                    // the catch. If TryParse fails it sets iConnTimeout to 0, and 0 is assigned. A
                    // stored "90" gives 90.
                    int.TryParse(((string)oDBKey.GetValue("DBConnectionTimeout", "60")), out iConnTimeout);
                    DBConnectionTimeout = iConnTimeout;
                    // The same temporary is reused; if this read throws, DBConnectionTimeout
                    // already holds its registry value while DBCommandTimeout keeps 120.
                    int.TryParse(((string)oDBKey.GetValue("DBCommandTimeout", "120")), out iConnTimeout);
                    DBCommandTimeout = iConnTimeout;
                    // Convert.ToInt32 turns a missing value (null) into 0 and a string such as "2"
                    // into 2. A non-numeric string throws FormatException, which is caught after
                    // both timeouts are already set.
                    rpsinstallationType = System.Convert.ToInt32(oDBKey.GetValue("RPSInstallationType"));
                }
            }
            catch (Exception)
            {
            }

            // The DrawItem subscriptions at the end reference tbWorkStationSpecific,
            // tbGlobalToAllAccounts, tbConnectivity and tbFirmware, so they must stay after this
            // call.
            InitializeComponent();
            // m_bVisibility, m_bLogoutApp, DBRetryCount, IsUpgradeDatabase and bUOMRefresh are set
            // here explicitly, even where this repeats a field's default or initializer value.
            m_bVisibility = true;
            m_bLogoutApp = false;

            // Initiailize retryCount to 0.
            DBRetryCount = 0;
            IsUpgradeDatabase = false;
            // Taken through GetInstance, as logInfo is, rather than constructed here.
            m_oResourceManger = CResourceManger.GetInstance();

            // bUOMRefresh was already false from its initializer; this statement leaves it
            // unchanged.
            bUOMRefresh = false;

            // Each dialog instance gets its own new CCrypt, replacing the null from the field
            // initializer.
            m_oEncryption = new CCrypt();

            // One handler serves four inner tab controls; tbMasterConfig is not among them.
            // TabControl raises DrawItem only when its DrawMode is OwnerDrawFixed, so the handler
            // runs only for controls set that way.
            tbWorkStationSpecific.DrawItem += new DrawItemEventHandler(tabControl2_DrawItem);
            tbGlobalToAllAccounts.DrawItem += new DrawItemEventHandler(tabControl2_DrawItem);
            tbConnectivity.DrawItem += new DrawItemEventHandler(tabControl2_DrawItem);
            tbFirmware.DrawItem += new DrawItemEventHandler(tabControl2_DrawItem);
        }
    }
}
