namespace RAMV
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <remarks>
    /// Summary description for CConfigurationDialog.
    /// </remarks>
    public partial class CConfigurationDialog : System.Windows.Forms.Form
    {
        #region Designer generated code
        /// <summary>
        /// Builds every tab and control; handlers referenced here must exist in the partial class.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RAMV.CConfigurationDialog));
            this.chkShowColors = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkConf = new System.Windows.Forms.CheckBox();
            this.chkExpertMode = new System.Windows.Forms.CheckBox();
            this.tbMasterConfig = new System.Windows.Forms.TabControl();
            this.tbpWorkStationSpecific = new System.Windows.Forms.TabPage();
            this.tbWorkStationSpecific = new System.Windows.Forms.TabControl();
            this.tbpFileLocations = new System.Windows.Forms.TabPage();
            this.btnMigrateExistingDB = new System.Windows.Forms.Button();
            this.lnkHealthCheck = new System.Windows.Forms.LinkLabel();
            this.btnUpgrade = new System.Windows.Forms.Button();
            this.btnCreate = new System.Windows.Forms.Button();
            this.lblDottedLine = new System.Windows.Forms.Label();
            this.lblRemainingToFix = new System.Windows.Forms.Label();
            this.lblErrorCount = new System.Windows.Forms.Label();
            this.lnkViewAndFix = new System.Windows.Forms.LinkLabel();
            this.lblLastOperation = new System.Windows.Forms.Label();
            this.lblProgressText1 = new System.Windows.Forms.Label();
            this.lblLogPath = new System.Windows.Forms.Label();
            this.pbProgress1 = new System.Windows.Forms.PictureBox();
            this.lblProgressText2 = new System.Windows.Forms.Label();
            this.pbProgress2 = new System.Windows.Forms.PictureBox();
            this.lblProgressText3 = new System.Windows.Forms.Label();
            this.pbProgress3 = new System.Windows.Forms.PictureBox();
            this.lblProgressText4 = new System.Windows.Forms.Label();
            this.pbProgress4 = new System.Windows.Forms.PictureBox();
            this.lblProgressText5 = new System.Windows.Forms.Label();
            this.pbProgress5 = new System.Windows.Forms.PictureBox();
            this.lblDBType = new System.Windows.Forms.Label();
            this.cboDBType = new System.Windows.Forms.ComboBox();
            this.grpODBC = new System.Windows.Forms.GroupBox();
            this.cboAuthentication = new System.Windows.Forms.ComboBox();
            this.lblSQLMode = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblEnterPassword = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblEnterUserName = new System.Windows.Forms.Label();
            this.txtDatabaseName = new System.Windows.Forms.TextBox();
            this.lblEnterDatabaseName = new System.Windows.Forms.Label();
            this.cboSQLServerName = new System.Windows.Forms.ComboBox();
            this.lblSelectSQLServer = new System.Windows.Forms.Label();
            this.tbpModem = new System.Windows.Forms.TabPage();
            this.gbModemBusy = new System.Windows.Forms.GroupBox();
            this.chkModembusyDisable = new System.Windows.Forms.CheckBox();
            this.txtNumberofRetriesForBusy = new System.Windows.Forms.NumericUpDown();
            this.lblNumberOfRetries = new System.Windows.Forms.Label();
            this.btnSupportedPanelTypes = new System.Windows.Forms.Button();
            this.btnModemEdit = new System.Windows.Forms.Button();
            this.dgModem = new RAMV.RAMVControls.RAMVDataGrid();
            this.lblCommunicationsPort = new System.Windows.Forms.Label();
            this.cmbCommunicationsPort = new System.Windows.Forms.ComboBox();
            this.btnSelectModem = new System.Windows.Forms.Button();
            this.tbpSecurity = new System.Windows.Forms.TabPage();
            this.btnSecurityEdit = new System.Windows.Forms.Button();
            this.dgSecurity = new RAMV.RAMVControls.RAMVDataGrid();
            this.tbpCallbackSettings = new System.Windows.Forms.TabPage();
            this.gbCallBackSettingsHelpContent = new System.Windows.Forms.GroupBox();
            this.rtfCallBackSettingsHelpContent_4 = new System.Windows.Forms.RichTextBox();
            this.rtfCallBackSettingsHelpContent_3 = new System.Windows.Forms.RichTextBox();
            this.rtfCallBackSettingsHelpContent_2 = new System.Windows.Forms.RichTextBox();
            this.rtfCallBackSettingsHelpContent_1 = new System.Windows.Forms.RichTextBox();
            this.gbCBSGlobalExposedAddress = new System.Windows.Forms.GroupBox();
            this.txtCBSGlobalExposedAddressPort = new System.Windows.Forms.TextBox();
            this.lblCBSGlobalPort = new System.Windows.Forms.Label();
            this.txtCBSGlobalExposedIP = new System.Windows.Forms.TextBox();
            this.lblCBSGlobalIPAddress = new System.Windows.Forms.Label();
            this.tbponlineservies = new System.Windows.Forms.TabPage();
            this.gpOnlineServicesKey = new System.Windows.Forms.GroupBox();
            this.lblOnlineServiceHeading = new System.Windows.Forms.Label();
            this.txt_customer_id = new System.Windows.Forms.TextBox();
            this.lbl_customer_id = new System.Windows.Forms.Label();
            this.gponlineservice = new System.Windows.Forms.GroupBox();
            this.lblckboxinfo = new System.Windows.Forms.Label();
            this.ckenableCiamLogin = new System.Windows.Forms.CheckBox();
            this.tbpPasswordPolicy = new System.Windows.Forms.TabPage();
            this.tbpThalesLiscensing = new System.Windows.Forms.TabPage();
            this.btnForceChangePassword = new System.Windows.Forms.Button();
            this.gbPasswordRules = new System.Windows.Forms.GroupBox();
            this.gbThalesLiscensing = new System.Windows.Forms.GroupBox();

            this.chkUniqueLastPassword = new System.Windows.Forms.CheckBox();
            this.chkMinimumLength = new System.Windows.Forms.CheckBox();
            this.chkValidityPeriod = new System.Windows.Forms.CheckBox();
            this.numCounterValidityPeriod = new System.Windows.Forms.NumericUpDown();
            this.chkUppercaselimit = new System.Windows.Forms.CheckBox();
            this.chkNumericLimit = new System.Windows.Forms.CheckBox();
            this.chkSpecialCharacterLimit = new System.Windows.Forms.CheckBox();
            this.numCounterMinimumLength = new System.Windows.Forms.NumericUpDown();
            this.tbpGlobalToAllAccounts = new System.Windows.Forms.TabPage();
            this.tbGlobalToAllAccounts = new System.Windows.Forms.TabControl();
            this.tbpDatalock = new System.Windows.Forms.TabPage();
            this.lblDatalockWarning = new System.Windows.Forms.Label();
            this.lblDatalockHeading = new System.Windows.Forms.Label();
            this.btnDataLockEdit = new System.Windows.Forms.Button();
            this.dgDatalock = new RAMV.RAMVControls.RAMVDataGrid();
            this.tbpEncryption = new System.Windows.Forms.TabPage();
            this.cmbEncryptionKeySize = new System.Windows.Forms.ComboBox();
            this.lblEncryptionySize = new System.Windows.Forms.Label();
            this.btnEncryptionEdit = new System.Windows.Forms.Button();
            this.dgEncryption = new RAMV.RAMVControls.RAMVDataGrid();
            this.lblWarning = new System.Windows.Forms.Label();
            this.tbpActivityLog = new System.Windows.Forms.TabPage();
            this.clbActivity = new System.Windows.Forms.CheckedListBox();
            this.txtMaxCount = new System.Windows.Forms.NumericUpDown();
            this.lblMaxCount = new System.Windows.Forms.Label();
            this.lblActivityHeading = new System.Windows.Forms.Label();
            this.tbpCommunication = new System.Windows.Forms.TabPage();
            this.chkAutoSave = new System.Windows.Forms.CheckBox();
            this.lblEventWarningUnit = new System.Windows.Forms.Label();
            this.txtEventWarningTimeout = new System.Windows.Forms.NumericUpDown();
            this.lblEventWarningTimeout = new System.Windows.Forms.Label();
            this.gbInactivity = new System.Windows.Forms.GroupBox();
            this.lblDisconnectTimeoutUnits = new System.Windows.Forms.Label();
            this.lblDiscconnectInUnits = new System.Windows.Forms.Label();
            this.txtDisconnectTimeout = new System.Windows.Forms.NumericUpDown();
            this.txtDisconnectIn = new System.Windows.Forms.NumericUpDown();
            this.chkInactivityDisable = new System.Windows.Forms.CheckBox();
            this.lblDisconnectTimeout = new System.Windows.Forms.Label();
            this.lblDisconnectIn = new System.Windows.Forms.Label();
            this.tbpDealerInfo = new System.Windows.Forms.TabPage();
            this.gbDealerInfo = new System.Windows.Forms.GroupBox();
            this.pnlDealerInfo = new System.Windows.Forms.Panel();
            this.btnRefershFromDealerService = new System.Windows.Forms.Button();
            this.pbLogoServer = new System.Windows.Forms.PictureBox();
            this.lblPincodeServer = new System.Windows.Forms.Label();
            this.lblCountryServer = new System.Windows.Forms.Label();
            this.lblStateServer = new System.Windows.Forms.Label();
            this.lblLocal = new System.Windows.Forms.Label();
            this.lblServer = new System.Windows.Forms.Label();
            this.lblCityServer = new System.Windows.Forms.Label();
            this.lblAddress2Server = new System.Windows.Forms.Label();
            this.lblWebsiteServer = new System.Windows.Forms.Label();
            this.lblPhoneServer = new System.Windows.Forms.Label();
            this.lblEmailServer = new System.Windows.Forms.Label();
            this.lblAddress1Server = new System.Windows.Forms.Label();
            this.lblContactNameServer = new System.Windows.Forms.Label();
            this.lblDealerNameServer = new System.Windows.Forms.Label();
            this.txtPostalCode = new System.Windows.Forms.TextBox();
            this.lblPostalCode = new System.Windows.Forms.Label();
            this.txtCountry = new System.Windows.Forms.TextBox();
            this.lblCountry = new System.Windows.Forms.Label();
            this.txtState = new System.Windows.Forms.TextBox();
            this.lblState = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.lblCity = new System.Windows.Forms.Label();
            this.txtAddress2 = new System.Windows.Forms.TextBox();
            this.lblAddress2 = new System.Windows.Forms.Label();
            this.btnChangeLogo = new System.Windows.Forms.Button();
            this.btnClearLogo = new System.Windows.Forms.Button();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.lblLogo = new System.Windows.Forms.Label();
            this.txtWebsite = new System.Windows.Forms.TextBox();
            this.lblWebsite = new System.Windows.Forms.Label();
            this.txtPhoneNumber = new System.Windows.Forms.TextBox();
            this.lblPhoneNumber = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.txtContactName = new System.Windows.Forms.TextBox();
            this.lblContactName = new System.Windows.Forms.Label();
            this.txtDealerName = new System.Windows.Forms.TextBox();
            this.lblDealerName = new System.Windows.Forms.Label();
            this.rbToInstaller = new System.Windows.Forms.RadioButton();
            this.rbFromInstaller = new System.Windows.Forms.RadioButton();
            this.lblDealerNote = new System.Windows.Forms.Label();
            this.tbpConnectivity = new System.Windows.Forms.TabPage();
            this.tbConnectivity = new System.Windows.Forms.TabControl();
            this.tbpWebproxy = new System.Windows.Forms.TabPage();
            this.gbWebProxyHelpContent = new System.Windows.Forms.GroupBox();
            this.rtfWebProxyHelpContent_8 = new System.Windows.Forms.RichTextBox();
            this.rtfWebProxyHelpContent_7 = new System.Windows.Forms.RichTextBox();
            this.rtfWebProxyHelpContent_6 = new System.Windows.Forms.RichTextBox();
            this.rtfWebProxyHelpContent_5 = new System.Windows.Forms.RichTextBox();
            this.rtfWebProxyHelpContent_4 = new System.Windows.Forms.RichTextBox();
            this.rtfWebProxyHelpContent_3 = new System.Windows.Forms.RichTextBox();
            this.rtfWebProxyHelpContent_2 = new System.Windows.Forms.RichTextBox();
            this.rtfWebProxyHelpContent_1 = new System.Windows.Forms.RichTextBox();
            this.gbCBSWebProxy = new System.Windows.Forms.GroupBox();
            this.btnCBSWebProxyTest = new System.Windows.Forms.Button();
            this.txtCBSDomainName = new System.Windows.Forms.TextBox();
            this.lblCBSProxyDomainName = new System.Windows.Forms.Label();
            this.txtCBSProxyPassword = new System.Windows.Forms.TextBox();
            this.lblCBSProxyPassword = new System.Windows.Forms.Label();
            this.txtCBSProxyUserName = new System.Windows.Forms.TextBox();
            this.lblCBSProxyUserName = new System.Windows.Forms.Label();
            this.chkCBSUseDefaultCredentials = new System.Windows.Forms.CheckBox();
            this.txtCBSProxyPort = new System.Windows.Forms.TextBox();
            this.lblCBSProxyPort = new System.Windows.Forms.Label();
            this.txtCBSProxyURL = new System.Windows.Forms.TextBox();
            this.lblCBSProxyURL = new System.Windows.Forms.Label();
            this.chkCBSUseProxy = new System.Windows.Forms.CheckBox();
            this.tbpCBS = new System.Windows.Forms.TabPage();
            this.gbCBSHelpContent = new System.Windows.Forms.GroupBox();
            this.rtfCBSHelpContent_4 = new System.Windows.Forms.RichTextBox();
            this.rtfCBSHelpContent_3 = new System.Windows.Forms.RichTextBox();
            this.rtfCBSHelpContent_1 = new System.Windows.Forms.RichTextBox();
            this.rtfCBSHelpContent_2 = new System.Windows.Forms.RichTextBox();
            this.gbCBSServiceDetails = new System.Windows.Forms.GroupBox();
            this.btnCBSDetailsTest = new System.Windows.Forms.Button();
            this.txtCBSPassword = new System.Windows.Forms.TextBox();
            this.txtCBSDealerID = new System.Windows.Forms.TextBox();
            this.lblCBSEmailID = new System.Windows.Forms.Label();
            this.lblCBSPassword = new System.Windows.Forms.Label();
            this.tbpCellular = new System.Windows.Forms.TabPage();
            this.gbCellularHelpContent = new System.Windows.Forms.GroupBox();
            this.rtfCellularHelpContent2 = new System.Windows.Forms.RichTextBox();
            this.rtfCellularHelpContent = new System.Windows.Forms.RichTextBox();
            this.gbWebServiceDetails = new System.Windows.Forms.GroupBox();
            this.txtWSPartnerID = new System.Windows.Forms.TextBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.lblPartnerID = new System.Windows.Forms.Label();
            this.txtWSPassword = new System.Windows.Forms.TextBox();
            this.txtWSUserName = new System.Windows.Forms.TextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.tbpVPN = new System.Windows.Forms.TabPage();
            this.gbquickhelpVPN = new System.Windows.Forms.GroupBox();
            this.rtfVPNNameHelpContent = new System.Windows.Forms.RichTextBox();
            this.rtfVPNConnectionNameHelpContent = new System.Windows.Forms.RichTextBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.dgVPNDetails = new RAMV.RAMVControls.RAMVDataGrid();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.tbpUOM = new System.Windows.Forms.TabPage();
            this.gbUnattended = new System.Windows.Forms.GroupBox();
            this.txtUnattendedConnections = new System.Windows.Forms.NumericUpDown();
            this.lblSimultaneousConnectionsAllowed = new System.Windows.Forms.Label();
            this.udRingCount = new System.Windows.Forms.NumericUpDown();
            this.lblRingCount = new System.Windows.Forms.Label();
            this.lblUOM_UON_Info = new System.Windows.Forms.Label();
            this.cboCOMPort = new System.Windows.Forms.ComboBox();
            this.lblComPort = new System.Windows.Forms.Label();
            this.txtNetworkPort = new System.Windows.Forms.TextBox();
            this.txtResetString = new System.Windows.Forms.TextBox();
            this.txtInitString = new System.Windows.Forms.TextBox();
            this.lblNetworkPort = new System.Windows.Forms.Label();
            this.lblInitString = new System.Windows.Forms.Label();
            this.lblResetString = new System.Windows.Forms.Label();
            this.dgUOMModem = new RAMV.RAMVControls.RAMVDataGrid();
            this.btnUOMModemEdit = new System.Windows.Forms.Button();
            this.btnGlobalSettings = new System.Windows.Forms.Button();
            this.btnUOMSelectModem = new System.Windows.Forms.Button();
            this.btnPanelSettings = new System.Windows.Forms.Button();
            this.tbpNetworkProtocol = new System.Windows.Forms.TabPage();
            this.gbNetworkProtocolHelpContent = new System.Windows.Forms.GroupBox();
            this.rtfNetworkProtocolHelpContent_2 = new System.Windows.Forms.RichTextBox();
            this.rtfNetworkProtocolHelpContent_1 = new System.Windows.Forms.RichTextBox();
            this.gbNetworkProtocolDetails = new System.Windows.Forms.GroupBox();
            this.rbtnNetworkProtocolUDPonly = new System.Windows.Forms.RadioButton();
            this.rbtnNetworkProtocolTCPonly = new System.Windows.Forms.RadioButton();
            this.lblNetworkProtocol = new System.Windows.Forms.Label();
            this.rbtnNetworkProtocolTCPwithfallbacktoUDP = new System.Windows.Forms.RadioButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tbpFirmware = new System.Windows.Forms.TabPage();
            this.tbFirmware = new System.Windows.Forms.TabControl();
            this.tbpFirmwareFiles = new System.Windows.Forms.TabPage();
            this.dgFirmwareFiles = new RAMV.RAMVControls.RAMVDataGrid();
            this.btnFirmwareDelete = new System.Windows.Forms.Button();
            this.btnFirmwareEdit = new System.Windows.Forms.Button();
            this.btnFirmwareImport = new System.Windows.Forms.Button();
            this.lnkGetKey = new System.Windows.Forms.LinkLabel();
            this.lblGenFingerPrint = new System.Windows.Forms.Label();
            this.lblRedeemActivationFile = new System.Windows.Forms.Label();
            this.lblFingerPrintInfo = new System.Windows.Forms.Label();
            this.lblRedeemLicenseInfo = new System.Windows.Forms.Label();
            this.lblFileSelection = new System.Windows.Forms.Label();
            this.btnRedeemLiscense = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.pnlSeparator = new System.Windows.Forms.Panel();
            this.btnGenerateSysInfo = new System.Windows.Forms.Button();
            this.pbGIF = new System.Windows.Forms.PictureBox();
            this.lblLicenseAvailable = new System.Windows.Forms.Label();
            tbpInstructionSet = new TabPage();
            gpReplaceInstruction = new GroupBox();
            lblReplaceNetworkAddress = new Label();
            txtReplaceNetworkAddress = new TextBox();
            lblReplaceSupervisionTime = new Label();
            txtReplacePortNumber = new TextBox();
            chkEnableReplaceSupervisionTime = new CheckBox();
            lblReplacePortNumber = new Label();
            lblReplaceAESKey = new Label();
            chkEnableAESKeySize = new CheckBox();
            lblReplaceAESKeySize = new Label();
            cmbReplaceSupervisionTime = new ComboBox();
            cmbReplaceAESKeySize = new ComboBox();
            cmbReplaceAESKey = new ComboBox();
            gpFindInstruction = new GroupBox();
            txtSourceNetworkAddreess = new TextBox();
            label12 = new Label();
            lblSourceNetworkAddress = new Label();
            chkEnableSourceSupervisionTime = new CheckBox();
            lblSourcePortNumber = new Label();
            txtSourcePort = new TextBox();
            lblSourceSupervisionTime = new Label();
            cmbSourceSupervisionTime = new ComboBox();
            lblInstructionActiveStatus = new Label();
            btnDeleteInstruction = new Button();
            btnEditInstruction = new Button();
            btnActivateInstruction = new Button();
            lblInstructionState = new Label();
            cmbInstructionSet = new ComboBox();
            lblInstructionSet = new Label();
            btnPanelFWSendStatus = new Button();
            btnConfigurePanelsForFWSend = new Button();
            this.tbMasterConfig.SuspendLayout();
            this.tbpWorkStationSpecific.SuspendLayout();
            this.tbWorkStationSpecific.SuspendLayout();
            this.tbpFileLocations.SuspendLayout();
            this.grpODBC.SuspendLayout();
            this.tbpModem.SuspendLayout();
            this.gbModemBusy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumberofRetriesForBusy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgModem)).BeginInit();
            this.tbpSecurity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSecurity)).BeginInit();
            this.tbpCallbackSettings.SuspendLayout();
            this.gbCallBackSettingsHelpContent.SuspendLayout();
            this.gbCBSGlobalExposedAddress.SuspendLayout();
            this.tbponlineservies.SuspendLayout();
            this.gpOnlineServicesKey.SuspendLayout();
            this.gponlineservice.SuspendLayout();
            this.tbpPasswordPolicy.SuspendLayout();
            this.tbpThalesLiscensing.SuspendLayout();
            this.gbPasswordRules.SuspendLayout();
            this.gbThalesLiscensing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCounterValidityPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCounterMinimumLength)).BeginInit();
            this.tbpGlobalToAllAccounts.SuspendLayout();
            this.tbGlobalToAllAccounts.SuspendLayout();
            this.tbpDatalock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDatalock)).BeginInit();
            this.tbpEncryption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgEncryption)).BeginInit();
            this.tbpActivityLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxCount)).BeginInit();
            this.tbpCommunication.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEventWarningTimeout)).BeginInit();
            this.gbInactivity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDisconnectTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDisconnectIn)).BeginInit();
            this.tbpDealerInfo.SuspendLayout();
            this.gbDealerInfo.SuspendLayout();
            this.pnlDealerInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogoServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.tbpConnectivity.SuspendLayout();
            this.tbConnectivity.SuspendLayout();
            this.tbpWebproxy.SuspendLayout();
            this.gbWebProxyHelpContent.SuspendLayout();
            this.gbCBSWebProxy.SuspendLayout();
            this.tbpCBS.SuspendLayout();
            this.gbCBSHelpContent.SuspendLayout();
            this.gbCBSServiceDetails.SuspendLayout();
            this.tbpCellular.SuspendLayout();
            this.gbCellularHelpContent.SuspendLayout();
            this.gbWebServiceDetails.SuspendLayout();
            this.tbpVPN.SuspendLayout();
            this.gbquickhelpVPN.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgVPNDetails)).BeginInit();
            this.tbpUOM.SuspendLayout();
            this.gbUnattended.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUnattendedConnections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udRingCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgUOMModem)).BeginInit();
            this.tbpNetworkProtocol.SuspendLayout();
            this.gbNetworkProtocolHelpContent.SuspendLayout();
            this.gbNetworkProtocolDetails.SuspendLayout();
            this.tbpFirmware.SuspendLayout();
            this.tbFirmware.SuspendLayout();
            this.tbpFirmwareFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgFirmwareFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbGIF)).BeginInit();
            this.SuspendLayout();
            tbpInstructionSet.SuspendLayout();
            gpReplaceInstruction.SuspendLayout();
            gpFindInstruction.SuspendLayout();
            // 
            // chkShowColors
            // 
            this.chkShowColors.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.chkShowColors.Location = new System.Drawing.Point(12, 504);
            this.chkShowColors.Name = "chkShowColors";
            this.chkShowColors.Size = new System.Drawing.Size(185, 21);
            this.chkShowColors.TabIndex = 6;
            this.chkShowColors.Text = "Indicate Field Status with Color";
            this.chkShowColors.CheckedChanged += new System.EventHandler(this.Data_Changed);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(499, 506);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "&Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnApply.Location = new System.Drawing.Point(584, 506);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 2;
            this.btnApply.Text = "&Apply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(665, 507);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkConf
            // 
            this.chkConf.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.chkConf.Location = new System.Drawing.Point(12, 476);
            this.chkConf.Name = "chkConf";
            this.chkConf.Size = new System.Drawing.Size(555, 25);
            this.chkConf.TabIndex = 5;
            this.chkConf.Text = "Send all changes from this dialog to RAMV";
            this.chkConf.CheckedChanged += new System.EventHandler(this.Data_Changed);
            // 
            // chkExpertMode
            // 
            this.chkExpertMode.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.chkExpertMode.Location = new System.Drawing.Point(12, 455);
            this.chkExpertMode.Name = "chkExpertMode";
            this.chkExpertMode.Size = new System.Drawing.Size(555, 18);
            this.chkExpertMode.TabIndex = 4;
            this.chkExpertMode.Text = "Expert Mode - don\'t warn about \"ignored\" settings";
            this.chkExpertMode.Visible = false;
            this.chkExpertMode.CheckedChanged += new System.EventHandler(this.Data_Changed);
            // 
            // tbMasterConfig
            // 
            this.tbMasterConfig.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tbMasterConfig.Controls.Add(this.tbpWorkStationSpecific);
            this.tbMasterConfig.Controls.Add(this.tbpGlobalToAllAccounts);
            this.tbMasterConfig.Controls.Add(this.tbpConnectivity);
            this.tbMasterConfig.Controls.Add(this.tbpFirmware);
            this.tbMasterConfig.Location = new System.Drawing.Point(1, 7);
            this.tbMasterConfig.Name = "tbMasterConfig";
            this.tbMasterConfig.SelectedIndex = 0;
            this.tbMasterConfig.Size = new System.Drawing.Size(745, 442);
            this.tbMasterConfig.TabIndex = 7;
            this.tbMasterConfig.Tag = "49";
            this.tbMasterConfig.SelectedIndexChanged += new System.EventHandler(this.tbMasterConfig_SelectedIndexChanged);
            this.tbMasterConfig.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tbMasterConfig_Selecting);
            // 
            // tbpWorkStationSpecific
            // 
            this.tbpWorkStationSpecific.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbpWorkStationSpecific.Controls.Add(this.tbWorkStationSpecific);
            this.tbpWorkStationSpecific.Location = new System.Drawing.Point(4, 25);
            this.tbpWorkStationSpecific.Name = "tbpWorkStationSpecific";
            this.tbpWorkStationSpecific.Padding = new System.Windows.Forms.Padding(3);
            this.tbpWorkStationSpecific.Size = new System.Drawing.Size(737, 413);
            this.tbpWorkStationSpecific.TabIndex = 0;
            this.tbpWorkStationSpecific.Tag = "56";
            this.tbpWorkStationSpecific.Text = "RAMV Host Specific Settings";
            this.tbpWorkStationSpecific.UseVisualStyleBackColor = true;
            // 
            // tbWorkStationSpecific
            // 
            this.tbWorkStationSpecific.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.tbWorkStationSpecific.Controls.Add(this.tbpFileLocations);
            this.tbWorkStationSpecific.Controls.Add(this.tbpModem);
            this.tbWorkStationSpecific.Controls.Add(this.tbpSecurity);
            this.tbWorkStationSpecific.Controls.Add(this.tbpCallbackSettings);
            this.tbWorkStationSpecific.Controls.Add(this.tbponlineservies);
            this.tbWorkStationSpecific.Controls.Add(this.tbpPasswordPolicy);
            this.tbWorkStationSpecific.Controls.Add(this.tbpThalesLiscensing);
            this.tbWorkStationSpecific.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tbWorkStationSpecific.ItemSize = new System.Drawing.Size(30, 150);
            this.tbWorkStationSpecific.Location = new System.Drawing.Point(0, 2);
            this.tbWorkStationSpecific.Multiline = true;
            this.tbWorkStationSpecific.Name = "tbWorkStationSpecific";
            this.tbWorkStationSpecific.SelectedIndex = 0;
            this.tbWorkStationSpecific.Size = new System.Drawing.Size(732, 404);
            this.tbWorkStationSpecific.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tbWorkStationSpecific.TabIndex = 0;
            this.tbWorkStationSpecific.Tag = "";
            this.tbWorkStationSpecific.SelectedIndexChanged += new System.EventHandler(this.tbWorkStationSpecific_SelectedIndexChanged);
            this.tbWorkStationSpecific.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tbWorkStationSpecific_Selecting);
            // 
            // tbpFileLocations
            // 
            this.tbpFileLocations.Controls.Add(this.btnMigrateExistingDB);
            this.tbpFileLocations.Controls.Add(this.btnUpgrade);
            this.tbpFileLocations.Controls.Add(this.btnCreate);
            this.tbpFileLocations.Controls.Add(this.lblDBType);
            this.tbpFileLocations.Controls.Add(this.cboDBType);
            this.tbpFileLocations.Controls.Add(this.grpODBC);
            this.tbpFileLocations.Controls.Add(this.lblDottedLine);
            this.tbpFileLocations.Controls.Add(this.lblRemainingToFix);
            this.tbpFileLocations.Controls.Add(this.lblErrorCount);
            this.tbpFileLocations.Controls.Add(this.lnkViewAndFix);
            this.tbpFileLocations.Controls.Add(this.lblLastOperation);
            this.tbpFileLocations.Controls.Add(this.lblLogPath);
            this.tbpFileLocations.Controls.Add(this.lblProgressText1);
            this.tbpFileLocations.Controls.Add(this.pbProgress1);
            this.tbpFileLocations.Controls.Add(this.lblProgressText2);
            this.tbpFileLocations.Controls.Add(this.pbProgress2);
            this.tbpFileLocations.Controls.Add(this.lblProgressText3);
            this.tbpFileLocations.Controls.Add(this.pbProgress3);
            this.tbpFileLocations.Controls.Add(this.lblProgressText4);
            this.tbpFileLocations.Controls.Add(this.pbProgress4);
            this.tbpFileLocations.Controls.Add(this.lblProgressText5);
            this.tbpFileLocations.Controls.Add(this.pbProgress5);
            this.tbpFileLocations.Location = new System.Drawing.Point(154, 4);
            this.tbpFileLocations.Name = "tbpFileLocations";
            this.tbpFileLocations.Size = new System.Drawing.Size(574, 396);
            this.tbpFileLocations.TabIndex = 4;
            this.tbpFileLocations.Tag = "51";
            this.tbpFileLocations.Text = "Database File Location";
            this.tbpFileLocations.UseVisualStyleBackColor = true;
            // 
            // btnMigrateExistingDB
            // 
            this.btnMigrateExistingDB.Location = new System.Drawing.Point(95, 258);
            this.btnMigrateExistingDB.Name = "btnMigrateExistingDB";
            this.btnMigrateExistingDB.Size = new System.Drawing.Size(169, 23);
            this.btnMigrateExistingDB.TabIndex = 5;
            this.btnMigrateExistingDB.Text = "Migrate RAMV Database";
            this.btnMigrateExistingDB.Click += new System.EventHandler(this.btnMigrateExistingDB_Click);
            // 
            // btnUpgrade
            // 
            this.btnUpgrade.Location = new System.Drawing.Point(416, 258);
            this.btnUpgrade.Name = "btnUpgrade";
            this.btnUpgrade.Size = new System.Drawing.Size(140, 23);
            this.btnUpgrade.TabIndex = 4;
            this.btnUpgrade.Text = "Upgrade Database";
            this.btnUpgrade.Click += new System.EventHandler(this.btnUpgrade_Click);
            // 
            // btnCreate
            // 
            this.btnCreate.Location = new System.Drawing.Point(270, 258);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(140, 23);
            this.btnCreate.TabIndex = 3;
            this.btnCreate.Text = "Create Database Tables";
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // lblDBType
            // 
            this.lblDBType.Location = new System.Drawing.Point(3, 295);
            this.lblDBType.Name = "lblDBType";
            this.lblDBType.Size = new System.Drawing.Size(91, 23);
            this.lblDBType.TabIndex = 1;
            this.lblDBType.Text = "Database Type:";
            this.lblDBType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDBType.Visible = false;
            // 
            // cboDBType
            // 
            this.cboDBType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDBType.Location = new System.Drawing.Point(105, 295);
            this.cboDBType.Name = "cboDBType";
            this.cboDBType.Size = new System.Drawing.Size(121, 21);
            this.cboDBType.TabIndex = 2;
            this.cboDBType.Visible = false;
            this.cboDBType.SelectedIndexChanged += new System.EventHandler(this.cboDBType_SelectedIndexChanged);
            // 
            // grpODBC
            // 
            this.grpODBC.Controls.Add(this.cboAuthentication);
            this.grpODBC.Controls.Add(this.lnkHealthCheck);
            this.grpODBC.Controls.Add(this.lblSQLMode);
            this.grpODBC.Controls.Add(this.btnRefresh);
            this.grpODBC.Controls.Add(this.txtPassword);
            this.grpODBC.Controls.Add(this.lblEnterPassword);
            this.grpODBC.Controls.Add(this.txtUserName);
            this.grpODBC.Controls.Add(this.lblEnterUserName);
            this.grpODBC.Controls.Add(this.txtDatabaseName);
            this.grpODBC.Controls.Add(this.lblEnterDatabaseName);
            this.grpODBC.Controls.Add(this.cboSQLServerName);
            this.grpODBC.Controls.Add(this.lblSelectSQLServer);
            this.grpODBC.Location = new System.Drawing.Point(20, 20);
            this.grpODBC.Name = "grpODBC";
            this.grpODBC.Size = new System.Drawing.Size(536, 223);
            this.grpODBC.TabIndex = 0;
            this.grpODBC.TabStop = false;
            // 
            // cboAuthentication
            // 
            this.cboAuthentication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAuthentication.Location = new System.Drawing.Point(320, 104);
            this.cboAuthentication.Name = "cboAuthentication";
            this.cboAuthentication.Size = new System.Drawing.Size(210, 21);
            this.cboAuthentication.TabIndex = 6;
            this.cboAuthentication.SelectedIndexChanged += new System.EventHandler(this.UpdateSQLAuthentication);
            // 
            // lblSQLMode
            // 
            this.lblSQLMode.Location = new System.Drawing.Point(3, 104);
            this.lblSQLMode.Name = "lblSQLMode";
            this.lblSQLMode.Size = new System.Drawing.Size(290, 33);
            this.lblSQLMode.TabIndex = 5;
            this.lblSQLMode.Text = "Use SQL Server for";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(296, 32);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(24, 21);
            this.btnRefresh.TabIndex = 1;
            this.btnRefresh.Text = "...";
            this.btnRefresh.Visible = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(320, 176);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(208, 20);
            this.txtPassword.TabIndex = 10;
            this.txtPassword.TextChanged += new System.EventHandler(this.FileLocationsTabChanged);
            // 
            // lblEnterPassword
            // 
            this.lblEnterPassword.Location = new System.Drawing.Point(3, 176);
            this.lblEnterPassword.Name = "lblEnterPassword";
            this.lblEnterPassword.Size = new System.Drawing.Size(290, 33);
            this.lblEnterPassword.TabIndex = 9;
            this.lblEnterPassword.Text = "Enter Password";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(320, 140);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(208, 20);
            this.txtUserName.TabIndex = 8;
            this.txtUserName.TextChanged += new System.EventHandler(this.FileLocationsTabChanged);
            // 
            // lblEnterUserName
            // 
            this.lblEnterUserName.Location = new System.Drawing.Point(3, 140);
            this.lblEnterUserName.Name = "lblEnterUserName";
            this.lblEnterUserName.Size = new System.Drawing.Size(290, 33);
            this.lblEnterUserName.TabIndex = 7;
            this.lblEnterUserName.Text = "Enter User Name";
            // 
            // txtDatabaseName
            // 
            this.txtDatabaseName.Location = new System.Drawing.Point(320, 68);
            this.txtDatabaseName.Name = "txtDatabaseName";
            this.txtDatabaseName.Size = new System.Drawing.Size(208, 20);
            this.txtDatabaseName.TabIndex = 4;
            this.txtDatabaseName.TextChanged += new System.EventHandler(this.FileLocationsTabChanged);
            // 
            // lblEnterDatabaseName
            // 
            this.lblEnterDatabaseName.Location = new System.Drawing.Point(3, 68);
            this.lblEnterDatabaseName.Name = "lblEnterDatabaseName";
            this.lblEnterDatabaseName.Size = new System.Drawing.Size(290, 33);
            this.lblEnterDatabaseName.TabIndex = 3;
            this.lblEnterDatabaseName.Text = "Enter Database Name";
            // 
            // cboSQLServerName
            // 
            this.cboSQLServerName.Location = new System.Drawing.Point(320, 32);
            this.cboSQLServerName.Name = "cboSQLServerName";
            this.cboSQLServerName.Size = new System.Drawing.Size(208, 21);
            this.cboSQLServerName.TabIndex = 2;
            this.cboSQLServerName.SelectedIndexChanged += new System.EventHandler(this.cboSQLServerName_SelectedIndexChanged);
            this.cboSQLServerName.TextChanged += new System.EventHandler(this.FileLocationsTabChanged);
            // 
            // lblSelectSQLServer
            // 
            this.lblSelectSQLServer.Location = new System.Drawing.Point(3, 32);
            this.lblSelectSQLServer.Name = "lblSelectSQLServer";
            this.lblSelectSQLServer.Size = new System.Drawing.Size(290, 33);
            this.lblSelectSQLServer.TabIndex = 0;
            this.lblSelectSQLServer.Text = "Select Server Name";
            // 
            // lblDottedLine
            // 
            this.lblDottedLine.Location = new System.Drawing.Point(10, 283);
            this.lblDottedLine.Name = "lblDottedLine";
            this.lblDottedLine.Size = new System.Drawing.Size(600, 10);
            this.lblDottedLine.Text = "...................................................................................................................................................................................................................................................................................";
            // 
            // lblLastOperation
            // 
            this.lblLastOperation.Location = new System.Drawing.Point(12, 296);
            this.lblLastOperation.Name = "lblLastOperation";
            this.lblLastOperation.Size = new System.Drawing.Size(350, 14);
            this.lblLastOperation.Visible = false;
            this.lblLastOperation.Enabled = false;
            // 
            // lblRemainingToFix
            // 
            this.lblRemainingToFix.Location = new System.Drawing.Point(430, 296);
            this.lblRemainingToFix.Name = "lblRemainingToFix";
            this.lblRemainingToFix.Size = new System.Drawing.Size(95, 14);
            this.lblRemainingToFix.Visible = false;
            this.lblRemainingToFix.Enabled = false;
            this.lblRemainingToFix.Text = "Remaining To Fix:";
            // 
            // lnkHealthCheck
            // 
            this.lnkHealthCheck.Location = new System.Drawing.Point(427, 12);
            this.lnkHealthCheck.Name = "lnkHealthCheck";
            this.lnkHealthCheck.Visible = true;
            this.lnkHealthCheck.Text = "Database Health Check";
            this.lnkHealthCheck.Size = new System.Drawing.Size(104, 12);
            this.lnkHealthCheck.TabIndex = 8;
            this.lnkHealthCheck.Click += new System.EventHandler(this.lnkDBHealth_Click);

            // 
            // lnkViewAndFix
            // 
            this.lnkViewAndFix.Location = new System.Drawing.Point(525, 296);
            this.lnkViewAndFix.Name = "lnkViewAndFix";
            this.lnkViewAndFix.Size = new System.Drawing.Size(70, 14);
            this.lnkViewAndFix.Visible = false;
            this.lnkViewAndFix.Text = "{View and Fix}";
            this.lnkViewAndFix.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkViewAndFix_Click);
            // 
            // lblErrorCount
            // 
            this.lblErrorCount.Location = new System.Drawing.Point(525, 296);
            this.lblErrorCount.Name = "lblErrorCount";
            this.lblErrorCount.Size = new System.Drawing.Size(30, 14);
            this.lblErrorCount.Visible = false;
            this.lblErrorCount.Enabled = false;
            // 
            // lblLogPath
            // 
            this.lblLogPath.Location = new System.Drawing.Point(12, 311);
            this.lblLogPath.Name = "lblLogPath";
            this.lblLogPath.Size = new System.Drawing.Size(400, 14);
            this.lblLogPath.Visible = false;
            this.lblLogPath.Enabled = false;
            // 
            // lblProgressText1
            // 
            this.lblProgressText1.Location = new System.Drawing.Point(32, 326);
            this.lblProgressText1.Name = "lblProgressText1";
            this.lblProgressText1.Size = new System.Drawing.Size(500, 14);
            this.lblProgressText1.Visible = false;
            this.lblProgressText1.Enabled = false;
            // 
            // pbProgress1
            // 
            this.pbProgress1.Location = new System.Drawing.Point(12, 327);
            this.pbProgress1.Name = "pbProgress1";
            this.pbProgress1.Size = new System.Drawing.Size(14, 14);
            this.pbProgress1.TabIndex = 14;
            this.pbProgress1.TabStop = false;
            this.pbProgress1.Visible = false;
            this.pbProgress1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // lblProgressText2
            // 
            this.lblProgressText2.Location = new System.Drawing.Point(32, 341);
            this.lblProgressText2.Name = "lblProgressText2";
            this.lblProgressText2.Size = new System.Drawing.Size(500, 14);
            this.lblProgressText2.Visible = false;
            this.lblProgressText2.Enabled = false;
            // 
            // pbProgress2
            // 
            this.pbProgress2.Location = new System.Drawing.Point(12, 342);
            this.pbProgress2.Name = "pbProgress2";
            this.pbProgress2.Size = new System.Drawing.Size(14, 14);
            this.pbProgress2.TabIndex = 14;
            this.pbProgress2.TabStop = false;
            this.pbProgress2.Visible = false;
            this.pbProgress2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // lblProgressText3
            // 
            this.lblProgressText3.Location = new System.Drawing.Point(32, 356);
            this.lblProgressText3.Name = "lblProgressText3";
            this.lblProgressText3.Size = new System.Drawing.Size(500, 14);
            this.lblProgressText3.Visible = false;
            this.lblProgressText3.Enabled = false;
            // 
            // pbProgress3
            // 
            this.pbProgress3.Location = new System.Drawing.Point(12, 357);
            this.pbProgress3.Name = "pbProgress3";
            this.pbProgress3.Size = new System.Drawing.Size(14, 14);
            this.pbProgress3.TabIndex = 14;
            this.pbProgress3.TabStop = false;
            this.pbProgress3.Visible = false;
            this.pbProgress3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // lblProgressText4
            // 
            this.lblProgressText4.Location = new System.Drawing.Point(32, 371);
            this.lblProgressText4.Name = "lblProgressText4";
            this.lblProgressText4.Size = new System.Drawing.Size(500, 14);
            this.lblProgressText4.Visible = false;
            this.lblProgressText4.Enabled = false;
            // 
            // pbProgress4
            // 
            this.pbProgress4.Location = new System.Drawing.Point(12, 372);
            this.pbProgress4.Name = "pbProgress4";
            this.pbProgress4.Size = new System.Drawing.Size(14, 14);
            this.pbProgress4.TabStop = false;
            this.pbProgress4.Visible = false;
            this.pbProgress4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // lblProgressText5
            // 
            this.lblProgressText5.Location = new System.Drawing.Point(32, 386);
            this.lblProgressText5.Name = "lblProgressText5";
            this.lblProgressText5.Size = new System.Drawing.Size(500, 14);
            this.lblProgressText5.Visible = false;
            this.lblProgressText5.Enabled = false;
            // 
            // pbProgress5
            // 
            this.pbProgress5.Location = new System.Drawing.Point(12, 387);
            this.pbProgress5.Name = "pbProgress5";
            this.pbProgress5.Size = new System.Drawing.Size(14, 14);
            this.pbProgress5.TabStop = false;
            this.pbProgress5.Visible = false;
            this.pbProgress5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // tbpModem
            // 
            this.tbpModem.Controls.Add(this.gbModemBusy);
            this.tbpModem.Controls.Add(this.btnSupportedPanelTypes);
            this.tbpModem.Controls.Add(this.btnModemEdit);
            this.tbpModem.Controls.Add(this.dgModem);
            this.tbpModem.Controls.Add(this.lblCommunicationsPort);
            this.tbpModem.Controls.Add(this.cmbCommunicationsPort);
            this.tbpModem.Controls.Add(this.btnSelectModem);
            this.tbpModem.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbpModem.Location = new System.Drawing.Point(154, 4);
            this.tbpModem.Name = "tbpModem";
            this.tbpModem.Size = new System.Drawing.Size(574, 396);
            this.tbpModem.TabIndex = 5;
            this.tbpModem.Tag = "53";
            this.tbpModem.Text = "Availble Modems";
            this.tbpModem.UseVisualStyleBackColor = true;
            // 
            // gbModemBusy
            // 
            this.gbModemBusy.Controls.Add(this.chkModembusyDisable);
            this.gbModemBusy.Controls.Add(this.txtNumberofRetriesForBusy);
            this.gbModemBusy.Controls.Add(this.lblNumberOfRetries);
            this.gbModemBusy.Location = new System.Drawing.Point(26, 285);
            this.gbModemBusy.Name = "gbModemBusy";
            this.gbModemBusy.Size = new System.Drawing.Size(521, 98);
            this.gbModemBusy.TabIndex = 14;
            this.gbModemBusy.TabStop = false;
            this.gbModemBusy.Text = "Busy Handling";
            // 
            // chkModembusyDisable
            // 
            this.chkModembusyDisable.Location = new System.Drawing.Point(11, 64);
            this.chkModembusyDisable.Name = "chkModembusyDisable";
            this.chkModembusyDisable.Size = new System.Drawing.Size(222, 24);
            this.chkModembusyDisable.TabIndex = 7;
            this.chkModembusyDisable.Text = "Disable";
            this.chkModembusyDisable.CheckedChanged += new System.EventHandler(this.chkModembusyDisable_CheckedChanged);
            // 
            // txtNumberofRetriesForBusy
            // 
            this.txtNumberofRetriesForBusy.Location = new System.Drawing.Point(327, 36);
            this.txtNumberofRetriesForBusy.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.txtNumberofRetriesForBusy.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtNumberofRetriesForBusy.Name = "txtNumberofRetriesForBusy";
            this.txtNumberofRetriesForBusy.Size = new System.Drawing.Size(56, 20);
            this.txtNumberofRetriesForBusy.TabIndex = 12;
            this.txtNumberofRetriesForBusy.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtNumberofRetriesForBusy.ValueChanged += new System.EventHandler(this.txtNumberofRetriesForBusy_TextChanged);
            // 
            // lblNumberOfRetries
            // 
            this.lblNumberOfRetries.Location = new System.Drawing.Point(8, 33);
            this.lblNumberOfRetries.Name = "lblNumberOfRetries";
            this.lblNumberOfRetries.Size = new System.Drawing.Size(238, 23);
            this.lblNumberOfRetries.TabIndex = 11;
            this.lblNumberOfRetries.Text = "Number of Retries for Busy:";
            this.lblNumberOfRetries.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnSupportedPanelTypes
            // 
            this.btnSupportedPanelTypes.Location = new System.Drawing.Point(429, 104);
            this.btnSupportedPanelTypes.Name = "btnSupportedPanelTypes";
            this.btnSupportedPanelTypes.Size = new System.Drawing.Size(120, 35);
            this.btnSupportedPanelTypes.TabIndex = 3;
            this.btnSupportedPanelTypes.Text = "Compatible Panels";
            this.btnSupportedPanelTypes.UseVisualStyleBackColor = true;
            this.btnSupportedPanelTypes.Click += new System.EventHandler(this.btnSupportedPanelTypes_Click);
            // 
            // btnModemEdit
            // 
            this.btnModemEdit.Location = new System.Drawing.Point(429, 24);
            this.btnModemEdit.Name = "btnModemEdit";
            this.btnModemEdit.Size = new System.Drawing.Size(120, 23);
            this.btnModemEdit.TabIndex = 1;
            this.btnModemEdit.Text = "Edit";
            this.btnModemEdit.Click += new System.EventHandler(this.btnModemEdit_Click);
            // 
            // dgModem
            // 
            this.dgModem.AllowSorting = false;
            this.dgModem.CaptionVisible = false;
            this.dgModem.DataMember = "";
            this.dgModem.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgModem.Location = new System.Drawing.Point(27, 24);
            this.dgModem.Name = "dgModem";
            this.dgModem.RowHeadersVisible = false;
            this.dgModem.Size = new System.Drawing.Size(384, 209);
            this.dgModem.TabIndex = 0;
            this.dgModem.DoubleClick += new System.EventHandler(this.dgModem_DoubleClick);
            this.dgModem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgModem_MouseDown);
            // 
            // lblCommunicationsPort
            // 
            this.lblCommunicationsPort.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.lblCommunicationsPort.Location = new System.Drawing.Point(23, 246);
            this.lblCommunicationsPort.Name = "lblCommunicationsPort";
            this.lblCommunicationsPort.Size = new System.Drawing.Size(184, 24);
            this.lblCommunicationsPort.TabIndex = 4;
            this.lblCommunicationsPort.Text = "Communications Port:";
            this.lblCommunicationsPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbCommunicationsPort
            // 
            this.cmbCommunicationsPort.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.cmbCommunicationsPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommunicationsPort.Location = new System.Drawing.Point(228, 246);
            this.cmbCommunicationsPort.Name = "cmbCommunicationsPort";
            this.cmbCommunicationsPort.Size = new System.Drawing.Size(145, 21);
            this.cmbCommunicationsPort.TabIndex = 5;
            this.cmbCommunicationsPort.SelectedIndexChanged += new System.EventHandler(this.cmbCommunicationsPort_SelectedIndexChanged);
            // 
            // btnSelectModem
            // 
            this.btnSelectModem.Location = new System.Drawing.Point(429, 64);
            this.btnSelectModem.Name = "btnSelectModem";
            this.btnSelectModem.Size = new System.Drawing.Size(120, 23);
            this.btnSelectModem.TabIndex = 2;
            this.btnSelectModem.Text = "Make Current";
            this.btnSelectModem.Click += new System.EventHandler(this.btnSelectModem_Click);
            // 
            // tbpSecurity
            // 
            this.tbpSecurity.Controls.Add(this.btnSecurityEdit);
            this.tbpSecurity.Controls.Add(this.dgSecurity);
            this.tbpSecurity.Location = new System.Drawing.Point(154, 4);
            this.tbpSecurity.Name = "tbpSecurity";
            this.tbpSecurity.Size = new System.Drawing.Size(574, 396);
            this.tbpSecurity.TabIndex = 6;
            this.tbpSecurity.Tag = "59";
            this.tbpSecurity.Text = "Communication Keys";
            this.tbpSecurity.UseVisualStyleBackColor = true;
            // 
            // btnSecurityEdit
            // 
            this.btnSecurityEdit.Location = new System.Drawing.Point(440, 24);
            this.btnSecurityEdit.Name = "btnSecurityEdit";
            this.btnSecurityEdit.Size = new System.Drawing.Size(104, 23);
            this.btnSecurityEdit.TabIndex = 2;
            this.btnSecurityEdit.Text = "Edit";
            this.btnSecurityEdit.Click += new System.EventHandler(this.btnSecurityEdit_Click);
            // 
            // dgSecurity
            // 
            this.dgSecurity.AllowSorting = false;
            this.dgSecurity.CaptionVisible = false;
            this.dgSecurity.DataMember = "";
            this.dgSecurity.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgSecurity.Location = new System.Drawing.Point(27, 24);
            this.dgSecurity.Name = "dgSecurity";
            this.dgSecurity.Size = new System.Drawing.Size(394, 290);
            this.dgSecurity.TabIndex = 1;
            this.dgSecurity.DoubleClick += new System.EventHandler(this.dgSecurity_DoubleClick);
            this.dgSecurity.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgSecurity_MouseDown);
            // 
            // tbpCallbackSettings
            // 
            this.tbpCallbackSettings.Controls.Add(this.gbCallBackSettingsHelpContent);
            this.tbpCallbackSettings.Controls.Add(this.gbCBSGlobalExposedAddress);
            this.tbpCallbackSettings.Location = new System.Drawing.Point(154, 4);
            this.tbpCallbackSettings.Name = "tbpCallbackSettings";
            this.tbpCallbackSettings.Size = new System.Drawing.Size(574, 396);
            this.tbpCallbackSettings.TabIndex = 7;
            this.tbpCallbackSettings.Tag = "59";
            this.tbpCallbackSettings.Text = "Callback Settings";
            this.tbpCallbackSettings.UseVisualStyleBackColor = true;
            // 
            // gbCallBackSettingsHelpContent
            // 
            this.gbCallBackSettingsHelpContent.Controls.Add(this.rtfCallBackSettingsHelpContent_4);
            this.gbCallBackSettingsHelpContent.Controls.Add(this.rtfCallBackSettingsHelpContent_3);
            this.gbCallBackSettingsHelpContent.Controls.Add(this.rtfCallBackSettingsHelpContent_2);
            this.gbCallBackSettingsHelpContent.Controls.Add(this.rtfCallBackSettingsHelpContent_1);
            this.gbCallBackSettingsHelpContent.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbCallBackSettingsHelpContent.Location = new System.Drawing.Point(27, 131);
            this.gbCallBackSettingsHelpContent.Name = "gbCallBackSettingsHelpContent";
            this.gbCallBackSettingsHelpContent.Size = new System.Drawing.Size(521, 188);
            this.gbCallBackSettingsHelpContent.TabIndex = 5;
            this.gbCallBackSettingsHelpContent.TabStop = false;
            this.gbCallBackSettingsHelpContent.Text = "Quick Help";
            // 
            // rtfCallBackSettingsHelpContent_4
            // 
            this.rtfCallBackSettingsHelpContent_4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfCallBackSettingsHelpContent_4.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtfCallBackSettingsHelpContent_4.Location = new System.Drawing.Point(6, 158);
            this.rtfCallBackSettingsHelpContent_4.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.rtfCallBackSettingsHelpContent_4.Name = "rtfCallBackSettingsHelpContent_4";
            this.rtfCallBackSettingsHelpContent_4.ReadOnly = true;
            this.rtfCallBackSettingsHelpContent_4.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtfCallBackSettingsHelpContent_4.Size = new System.Drawing.Size(509, 24);
            this.rtfCallBackSettingsHelpContent_4.TabIndex = 18;
            this.rtfCallBackSettingsHelpContent_4.Text = "";
            this.rtfCallBackSettingsHelpContent_4.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // rtfCallBackSettingsHelpContent_3
            // 
            this.rtfCallBackSettingsHelpContent_3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfCallBackSettingsHelpContent_3.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtfCallBackSettingsHelpContent_3.Location = new System.Drawing.Point(6, 130);
            this.rtfCallBackSettingsHelpContent_3.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.rtfCallBackSettingsHelpContent_3.Name = "rtfCallBackSettingsHelpContent_3";
            this.rtfCallBackSettingsHelpContent_3.ReadOnly = true;
            this.rtfCallBackSettingsHelpContent_3.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtfCallBackSettingsHelpContent_3.Size = new System.Drawing.Size(509, 20);
            this.rtfCallBackSettingsHelpContent_3.TabIndex = 17;
            this.rtfCallBackSettingsHelpContent_3.Text = "";
            this.rtfCallBackSettingsHelpContent_3.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // rtfCallBackSettingsHelpContent_2
            // 
            this.rtfCallBackSettingsHelpContent_2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfCallBackSettingsHelpContent_2.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtfCallBackSettingsHelpContent_2.Location = new System.Drawing.Point(6, 56);
            this.rtfCallBackSettingsHelpContent_2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.rtfCallBackSettingsHelpContent_2.Name = "rtfCallBackSettingsHelpContent_2";
            this.rtfCallBackSettingsHelpContent_2.ReadOnly = true;
            this.rtfCallBackSettingsHelpContent_2.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtfCallBackSettingsHelpContent_2.Size = new System.Drawing.Size(509, 66);
            this.rtfCallBackSettingsHelpContent_2.TabIndex = 12;
            this.rtfCallBackSettingsHelpContent_2.Text = "";
            this.rtfCallBackSettingsHelpContent_2.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // rtfCallBackSettingsHelpContent_1
            // 
            this.rtfCallBackSettingsHelpContent_1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfCallBackSettingsHelpContent_1.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtfCallBackSettingsHelpContent_1.Location = new System.Drawing.Point(6, 20);
            this.rtfCallBackSettingsHelpContent_1.Name = "rtfCallBackSettingsHelpContent_1";
            this.rtfCallBackSettingsHelpContent_1.ReadOnly = true;
            this.rtfCallBackSettingsHelpContent_1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtfCallBackSettingsHelpContent_1.Size = new System.Drawing.Size(509, 30);
            this.rtfCallBackSettingsHelpContent_1.TabIndex = 16;
            this.rtfCallBackSettingsHelpContent_1.Text = "";
            this.rtfCallBackSettingsHelpContent_1.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // gbCBSGlobalExposedAddress
            // 
            this.gbCBSGlobalExposedAddress.Controls.Add(this.txtCBSGlobalExposedAddressPort);
            this.gbCBSGlobalExposedAddress.Controls.Add(this.lblCBSGlobalPort);
            this.gbCBSGlobalExposedAddress.Controls.Add(this.txtCBSGlobalExposedIP);
            this.gbCBSGlobalExposedAddress.Controls.Add(this.lblCBSGlobalIPAddress);
            this.gbCBSGlobalExposedAddress.Location = new System.Drawing.Point(27, 24);
            this.gbCBSGlobalExposedAddress.Name = "gbCBSGlobalExposedAddress";
            this.gbCBSGlobalExposedAddress.Size = new System.Drawing.Size(521, 101);
            this.gbCBSGlobalExposedAddress.TabIndex = 7;
            this.gbCBSGlobalExposedAddress.TabStop = false;
            this.gbCBSGlobalExposedAddress.Text = "Exposed Address";
            // 
            // txtCBSGlobalExposedAddressPort
            // 
            this.txtCBSGlobalExposedAddressPort.Location = new System.Drawing.Point(85, 64);
            this.txtCBSGlobalExposedAddressPort.MaxLength = 5;
            this.txtCBSGlobalExposedAddressPort.Name = "txtCBSGlobalExposedAddressPort";
            this.txtCBSGlobalExposedAddressPort.Size = new System.Drawing.Size(134, 20);
            this.txtCBSGlobalExposedAddressPort.TabIndex = 4;
            this.txtCBSGlobalExposedAddressPort.TextChanged += new System.EventHandler(this.OnCallBackSettingsTextChange);
            this.txtCBSGlobalExposedAddressPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCBSGlobalExposedAddressPort_KeyPress);
            // 
            // lblCBSGlobalPort
            // 
            this.lblCBSGlobalPort.AutoSize = true;
            this.lblCBSGlobalPort.Location = new System.Drawing.Point(18, 67);
            this.lblCBSGlobalPort.Name = "lblCBSGlobalPort";
            this.lblCBSGlobalPort.Size = new System.Drawing.Size(26, 13);
            this.lblCBSGlobalPort.TabIndex = 3;
            this.lblCBSGlobalPort.Text = "Port";
            // 
            // txtCBSGlobalExposedIP
            // 
            this.txtCBSGlobalExposedIP.Location = new System.Drawing.Point(85, 27);
            this.txtCBSGlobalExposedIP.MaxLength = 128;
            this.txtCBSGlobalExposedIP.Name = "txtCBSGlobalExposedIP";
            this.txtCBSGlobalExposedIP.Size = new System.Drawing.Size(134, 20);
            this.txtCBSGlobalExposedIP.TabIndex = 2;
            this.txtCBSGlobalExposedIP.TextChanged += new System.EventHandler(this.OnCallBackSettingsTextChange);
            // 
            // lblCBSGlobalIPAddress
            // 
            this.lblCBSGlobalIPAddress.AutoSize = true;
            this.lblCBSGlobalIPAddress.Location = new System.Drawing.Point(18, 30);
            this.lblCBSGlobalIPAddress.Name = "lblCBSGlobalIPAddress";
            this.lblCBSGlobalIPAddress.Size = new System.Drawing.Size(58, 13);
            this.lblCBSGlobalIPAddress.TabIndex = 1;
            this.lblCBSGlobalIPAddress.Text = "IP Address";
            // 
            // tbponlineservies
            // 
            this.tbponlineservies.Controls.Add(this.gpOnlineServicesKey);
            this.tbponlineservies.Controls.Add(this.gponlineservice);
            this.tbponlineservies.Location = new System.Drawing.Point(154, 4);
            this.tbponlineservies.Name = "tbponlineservies";
            this.tbponlineservies.Size = new System.Drawing.Size(574, 396);
            this.tbponlineservies.TabIndex = 8;
            this.tbponlineservies.Text = "RPS Online Services";
            this.tbponlineservies.UseVisualStyleBackColor = true;

            // 
            // gpOnlineServicesKey
            // 
            this.gpOnlineServicesKey.Controls.Add(this.lblOnlineServiceHeading);
            this.gpOnlineServicesKey.Controls.Add(this.lnkGetKey);
            this.gpOnlineServicesKey.Controls.Add(this.txt_customer_id);
            this.gpOnlineServicesKey.Controls.Add(this.lbl_customer_id);
            this.gpOnlineServicesKey.Location = new System.Drawing.Point(21, 15);
            this.gpOnlineServicesKey.Name = "gpOnlineServicesKey";
            this.gpOnlineServicesKey.Size = new System.Drawing.Size(574, 250);
            this.gpOnlineServicesKey.TabIndex = 2;
            this.gpOnlineServicesKey.TabStop = false;
            this.gpOnlineServicesKey.Text = "RPS Online Services Key";
            // 
            // lblOnlineServiceHeading
            // 
            this.lblOnlineServiceHeading.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblOnlineServiceHeading.Location = new System.Drawing.Point(6, 26);
            this.lblOnlineServiceHeading.Name = "lblOnlineServiceHeading";
            this.lblOnlineServiceHeading.Size = new System.Drawing.Size(560, 30);
            this.lblOnlineServiceHeading.TabIndex = 5;
            this.lblOnlineServiceHeading.Text = "To use RPS Online Services, enter the Customer ID of your RPS Online Services Acou" +
    "unt.";
            // 
            // lnkGetKey
            // 
            this.lnkGetKey.Location = new System.Drawing.Point(6, 84);
            this.lnkGetKey.Name = "lnkGetKey";
            this.lnkGetKey.Size = new System.Drawing.Size(50, 14);
            this.lnkGetKey.Text = "Get Key";
            this.lnkGetKey.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkGetKey_Click);
            // 
            // txt_customer_id
            // 
            this.txt_customer_id.Location = new System.Drawing.Point(9, 100);
            this.txt_customer_id.MaxLength = 1024;
            this.txt_customer_id.Multiline = true; this.txt_customer_id.Name = "txt_customer_id";
            this.txt_customer_id.Size = new System.Drawing.Size(560, 150);
            this.txt_customer_id.TabIndex = 4;
            this.txt_customer_id.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_customer_id.TextChanged += new System.EventHandler(this.txt_customer_id_TextChanged);
            this.txt_customer_id.GotFocus += new System.EventHandler(this.txt_customer_id_GotFocus);
            this.txt_customer_id.LostFocus += new System.EventHandler(this.txt_customer_id_LostFocus);
            // 
            // lbl_customer_id
            // 
            this.lbl_customer_id.AutoSize = true;
            this.lbl_customer_id.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lbl_customer_id.Location = new System.Drawing.Point(6, 65);
            this.lbl_customer_id.Name = "lbl_customer_id";
            this.lbl_customer_id.Size = new System.Drawing.Size(107, 13);
            this.lbl_customer_id.TabIndex = 3;
            this.lbl_customer_id.Text = "Customer Identifier :";
            // 
            // gponlineservice
            // 
            this.gponlineservice.Controls.Add(this.lblckboxinfo);
            this.gponlineservice.Controls.Add(this.ckenableCiamLogin);
            this.gponlineservice.Location = new System.Drawing.Point(21, 281);
            this.gponlineservice.Name = "gponlineservice";
            this.gponlineservice.Size = new System.Drawing.Size(574, 110);
            this.gponlineservice.TabIndex = 0;
            this.gponlineservice.TabStop = false;
            this.gponlineservice.Text = "Security";
            // 
            // lblckboxinfo
            // 
            this.lblckboxinfo.AutoSize = true;
            this.lblckboxinfo.Location = new System.Drawing.Point(6, 65);
            this.lblckboxinfo.Name = "lblckboxinfo";
            this.lblckboxinfo.Size = new System.Drawing.Size(501, 13);
            this.lblckboxinfo.TabIndex = 4;
            this.lblckboxinfo.Text = "To use CIAM authentication for RAMV Website Access, select the Enable CIAM for RAMV Website Access checkbox .";
            // 
            // ckenableCiamLogin
            // 
            this.ckenableCiamLogin.AutoSize = true;
            this.ckenableCiamLogin.Location = new System.Drawing.Point(9, 31);
            this.ckenableCiamLogin.Name = "ckenableCiamLogin";
            this.ckenableCiamLogin.Size = new System.Drawing.Size(203, 17);
            this.ckenableCiamLogin.TabIndex = 3;
            this.ckenableCiamLogin.Text = "Enable CIAM for RAMV Website Access";
            this.ckenableCiamLogin.UseVisualStyleBackColor = true;
            this.ckenableCiamLogin.CheckStateChanged += new System.EventHandler(this.ckenableCiamLogin_CheckStateChanged);
            // 
            // tbpPasswordPolicy
            // 
            this.tbpPasswordPolicy.Controls.Add(this.btnForceChangePassword);
            this.tbpPasswordPolicy.Controls.Add(this.gbPasswordRules);
            this.tbpPasswordPolicy.Location = new System.Drawing.Point(154, 4);
            this.tbpPasswordPolicy.Name = "tbpPasswordPolicy";
            this.tbpPasswordPolicy.Size = new System.Drawing.Size(720, 458);
            this.tbpPasswordPolicy.TabIndex = 9;
            this.tbpPasswordPolicy.Text = "Password Rule Settings";
            this.tbpPasswordPolicy.UseVisualStyleBackColor = true;
            // 
            // lblLicenseAvailable
            // 
            this.lblLicenseAvailable.AutoSize = true;
            this.lblLicenseAvailable.Font = new System.Drawing.Font("Arial", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLicenseAvailable.Location = new System.Drawing.Point(452, 1);
            this.lblLicenseAvailable.Name = "lblLicenseAvailable";
            this.lblLicenseAvailable.Size = new System.Drawing.Size(100, 17);
            this.lblLicenseAvailable.TabIndex = 0;
            this.lblLicenseAvailable.Text = "Status : NIL";

            // 
            // pnlSeparator
            // 
            this.pnlSeparator.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pnlSeparator.Location = new System.Drawing.Point(20, 140);
            this.pnlSeparator.Name = "pnlSeparator";
            this.pnlSeparator.Size = new System.Drawing.Size(518, 1);
            this.pnlSeparator.TabIndex = 25;
            // 
            // btnGenerateSysInfo
            // 
            this.btnGenerateSysInfo.Name = "btnGenerateSysInfo";
            this.btnGenerateSysInfo.Size = new System.Drawing.Size(120, 30);
            this.btnGenerateSysInfo.Location = new System.Drawing.Point(20, 88);
            this.btnGenerateSysInfo.TabIndex = 0;
            this.btnGenerateSysInfo.Text = "Generate";
            this.btnGenerateSysInfo.UseVisualStyleBackColor = true;
            this.btnGenerateSysInfo.Click += new System.EventHandler(this.BtnGenerateSysInfo_Click);
            // 
            // lblGenFingerPrint
            // 
            this.lblGenFingerPrint.AutoSize = true;
            this.lblGenFingerPrint.Font = new System.Drawing.Font("Arial", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGenFingerPrint.Location = new System.Drawing.Point(20, 32);
            this.lblGenFingerPrint.Name = "lblGenFingerPrint";
            this.lblGenFingerPrint.Size = new System.Drawing.Size(100, 17);
            this.lblGenFingerPrint.TabIndex = 0;
            this.lblGenFingerPrint.Text = "Generate Filename : ";
            // 
            // lblFingerPrintInfo
            // 
            this.lblFingerPrintInfo.AutoSize = true;
            this.lblFingerPrintInfo.Font = new System.Drawing.Font("Arial", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFingerPrintInfo.Location = new System.Drawing.Point(20, 52);
            this.lblFingerPrintInfo.Name = "lblLicenseAvailable";
            this.lblFingerPrintInfo.Size = new System.Drawing.Size(100, 17);
            this.lblFingerPrintInfo.TabIndex = 0;
            this.lblFingerPrintInfo.Text = "Click the “Generate” button to export the system information to a text file";
            // 
            // lblRedeemActivationFile
            // 
            this.lblRedeemActivationFile.AutoSize = true;
            this.lblRedeemActivationFile.Font = new System.Drawing.Font("Arial", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRedeemActivationFile.Location = new System.Drawing.Point(20, 158);
            this.lblRedeemActivationFile.Name = "lblRedeemActivationFile";
            this.lblRedeemActivationFile.Size = new System.Drawing.Size(100, 17);
            this.lblRedeemActivationFile.TabIndex = 0;
            this.lblRedeemActivationFile.Text = "Key File : Not Selected";
            // 
            // lblRedeemLicenseInfo
            // 
            this.lblRedeemLicenseInfo.AutoSize = true;
            this.lblRedeemLicenseInfo.Font = new System.Drawing.Font("Arial", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRedeemLicenseInfo.Location = new System.Drawing.Point(20, 176);
            this.lblRedeemLicenseInfo.Name = "lblRedeemLicenseInfo";
            this.lblRedeemLicenseInfo.Size = new System.Drawing.Size(100, 17);
            this.lblRedeemLicenseInfo.TabIndex = 0;
            this.lblRedeemLicenseInfo.Text = "Click the “Redeem File” button to redeem the RAMV activation file";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(20, 224);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(120, 24);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.BtnBrowse_Click);
            // 
            // lblFileSelection
            // 
            this.lblFileSelection.AutoSize = true;
            this.lblFileSelection.Font = new System.Drawing.Font("Arial", 7.8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFileSelection.Location = new System.Drawing.Point(144, 228);
            this.lblFileSelection.Name = "lblFileSelection";
            this.lblFileSelection.Size = new System.Drawing.Size(100, 17);
            this.lblFileSelection.TabIndex = 0;
            this.lblFileSelection.Text = "Selected File : NIL";

            // 
            // btnRedeemLiscense
            // 
            this.btnRedeemLiscense.Location = new System.Drawing.Point(20, 262);
            this.btnRedeemLiscense.Name = "btnRedeemLiscense";
            this.btnRedeemLiscense.Size = new System.Drawing.Size(120, 30);
            this.btnRedeemLiscense.TabIndex = 2;
            this.btnRedeemLiscense.Text = "Redeem File";
            this.btnRedeemLiscense.UseVisualStyleBackColor = true;
            this.btnRedeemLiscense.Click += new System.EventHandler(this.btnRedeemLiscense_Click);
            // 
            // pbGIF
            // 
            this.pbGIF.Location = new System.Drawing.Point(148, 264);
            this.pbGIF.Name = "pbGIF";
            this.pbGIF.Size = new System.Drawing.Size(35, 35);
            this.pbGIF.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbGIF.TabIndex = 3;
            this.pbGIF.TabStop = false;
            this.pbGIF.Visible = false;
            // 
            // gbThalesLiscensing
            // 
            this.gbThalesLiscensing.Name = "gbThalesLiscensing";
            this.gbThalesLiscensing.Size = new System.Drawing.Size(561, 320);
            this.gbThalesLiscensing.Location = new System.Drawing.Point(13, 13);
            this.gbThalesLiscensing.TabIndex = 0;
            this.gbThalesLiscensing.TabStop = false;
            this.gbThalesLiscensing.Text = "Thales Licensing Settings";
            this.gbThalesLiscensing.Controls.Add(this.lblGenFingerPrint);
            this.gbThalesLiscensing.Controls.Add(this.lblRedeemActivationFile);
            this.gbThalesLiscensing.Controls.Add(this.btnRedeemLiscense);
            this.gbThalesLiscensing.Controls.Add(this.btnBrowse);
            this.gbThalesLiscensing.Controls.Add(this.pnlSeparator);
            this.gbThalesLiscensing.Controls.Add(this.lblFingerPrintInfo);
            this.gbThalesLiscensing.Controls.Add(this.lblRedeemLicenseInfo);
            this.gbThalesLiscensing.Controls.Add(this.lblFileSelection);
            this.gbThalesLiscensing.Controls.Add(this.btnGenerateSysInfo);
            this.gbThalesLiscensing.Controls.Add(this.pbGIF);
            // 
            // tbpThalesLiscensing
            // 
            this.tbpThalesLiscensing.Name = "tbpThalesLiscensing";
            this.tbpThalesLiscensing.Size = new System.Drawing.Size(720, 458);
            this.tbpThalesLiscensing.TabIndex = 10;
            this.tbpThalesLiscensing.Text = "Thales Licensing Settings";
            this.tbpThalesLiscensing.UseVisualStyleBackColor = true;
            this.tbpThalesLiscensing.Controls.Add(this.gbThalesLiscensing);
            this.tbpThalesLiscensing.Controls.Add(this.lblLicenseAvailable);
            // 
            // btnForceChangePassword
            // 
            this.btnForceChangePassword.Location = new System.Drawing.Point(38, 263);
            this.btnForceChangePassword.Name = "btnForceChangePassword";
            this.btnForceChangePassword.Size = new System.Drawing.Size(295, 34);
            this.btnForceChangePassword.TabIndex = 8;
            this.btnForceChangePassword.Text = "Force change password on next logon";
            this.btnForceChangePassword.UseVisualStyleBackColor = true;
            this.btnForceChangePassword.Click += new System.EventHandler(this.btnForceChangePassword_Click);
            // 
            // gbPasswordRules
            // 
            this.gbPasswordRules.Controls.Add(this.chkUniqueLastPassword);
            this.gbPasswordRules.Controls.Add(this.chkMinimumLength);
            this.gbPasswordRules.Controls.Add(this.chkValidityPeriod);
            this.gbPasswordRules.Controls.Add(this.numCounterValidityPeriod);
            this.gbPasswordRules.Controls.Add(this.chkUppercaselimit);
            this.gbPasswordRules.Controls.Add(this.chkNumericLimit);
            this.gbPasswordRules.Controls.Add(this.chkSpecialCharacterLimit);
            this.gbPasswordRules.Controls.Add(this.numCounterMinimumLength);
            this.gbPasswordRules.Location = new System.Drawing.Point(13, 13);
            this.gbPasswordRules.Name = "gbPasswordRules";
            this.gbPasswordRules.Size = new System.Drawing.Size(561, 232);
            this.gbPasswordRules.TabIndex = 0;
            this.gbPasswordRules.TabStop = false;
            this.gbPasswordRules.Text = "Password set the following rules";
            // 
            // chkUniqueLastPassword
            // 
            this.chkUniqueLastPassword.AutoSize = true;
            this.chkUniqueLastPassword.Location = new System.Drawing.Point(25, 202);
            this.chkUniqueLastPassword.Name = "chkUniqueLastPassword";
            this.chkUniqueLastPassword.Size = new System.Drawing.Size(197, 21);
            this.chkUniqueLastPassword.TabIndex = 8;
            this.chkUniqueLastPassword.Text = "Last passwords that must be unique";
            this.chkUniqueLastPassword.UseVisualStyleBackColor = true;
            this.chkUniqueLastPassword.CheckedChanged += new System.EventHandler(this.chkUniqueLastPassword_CheckedChanged);
            // 
            // chkMinimumLength
            // 
            this.chkMinimumLength.AutoSize = true;
            this.chkMinimumLength.Location = new System.Drawing.Point(25, 33);
            this.chkMinimumLength.Name = "chkMinimumLength";
            this.chkMinimumLength.Size = new System.Drawing.Size(133, 21);
            this.chkMinimumLength.TabIndex = 1;
            this.chkMinimumLength.Text = "Enforce a minimum";
            this.chkMinimumLength.UseVisualStyleBackColor = true;
            this.chkMinimumLength.CheckedChanged += new System.EventHandler(this.chkMinimumLength_CheckedChanged);
            // chkValidityPeriod
            // 
            this.chkValidityPeriod.AutoSize = true;
            this.chkValidityPeriod.Location = new System.Drawing.Point(25, 65);
            this.chkValidityPeriod.Name = "chkValidityPeriod";
            this.chkValidityPeriod.Size = new System.Drawing.Size(120, 21);
            this.chkValidityPeriod.TabIndex = 3;
            this.chkValidityPeriod.Text = "Valid for a minimum";
            this.chkValidityPeriod.UseVisualStyleBackColor = true;
            this.chkValidityPeriod.CheckedChanged += new System.EventHandler(this.chkValidityPeriod_CheckedChanged);
            // 
            // numCounterValidityPeriod
            // 
            this.numCounterValidityPeriod.Location = new System.Drawing.Point(158, 64);
            this.numCounterValidityPeriod.Maximum = new decimal(new int[] { 365, 0, 0, 0 });
            this.numCounterValidityPeriod.Name = "numCounterValidityPeriod";
            this.numCounterValidityPeriod.Size = new System.Drawing.Size(71, 22);
            this.numCounterValidityPeriod.TabIndex = 4;
            this.numCounterValidityPeriod.Enabled = false;
            this.numCounterValidityPeriod.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numCounterValidityPeriod.ValueChanged += new System.EventHandler(this.numCounterValidityPeriod_ValueChanged);
            this.numCounterValidityPeriod.TextChanged += new System.EventHandler(this.numCounterValidityPeriod_TextChanged);
            // 
            // chkUppercaselimit
            // 
            this.chkUppercaselimit.AutoSize = true;
            this.chkUppercaselimit.Location = new System.Drawing.Point(25, 168);
            this.chkUppercaselimit.Name = "chkUppercaselimit";
            this.chkUppercaselimit.Size = new System.Drawing.Size(236, 21);
            this.chkUppercaselimit.TabIndex = 7;
            this.chkUppercaselimit.Text = "Includes Uppercase alphabetic characters";
            this.chkUppercaselimit.UseVisualStyleBackColor = true;
            this.chkUppercaselimit.CheckedChanged += new System.EventHandler(this.chkUppercaselimit_CheckedChanged);
            // 
            // chkNumericLimit
            // 
            this.chkNumericLimit.AutoSize = true;
            this.chkNumericLimit.Location = new System.Drawing.Point(25, 134);
            this.chkNumericLimit.Name = "chkNumericLimit";
            this.chkNumericLimit.Size = new System.Drawing.Size(153, 21);
            this.chkNumericLimit.TabIndex = 6;
            this.chkNumericLimit.Text = "Includes numeric digits";
            this.chkNumericLimit.UseVisualStyleBackColor = true;
            this.chkNumericLimit.CheckedChanged += new System.EventHandler(this.chkNumericLimit_CheckedChanged);
            // 
            // chkSpecialCharacterLimit
            // 
            this.chkSpecialCharacterLimit.AutoSize = true;
            this.chkSpecialCharacterLimit.Location = new System.Drawing.Point(25, 101);
            this.chkSpecialCharacterLimit.Name = "chkSpecialCharacterLimit";
            this.chkSpecialCharacterLimit.Size = new System.Drawing.Size(213, 21);
            this.chkSpecialCharacterLimit.TabIndex = 5;
            this.chkSpecialCharacterLimit.Text = "Include non alphabetic characters";
            this.chkSpecialCharacterLimit.UseVisualStyleBackColor = true;
            this.chkSpecialCharacterLimit.CheckedChanged += new System.EventHandler(this.chkSpecialCharacterLimit_CheckedChanged);
            // 
            // numCounterMinimumLength
            // 
            this.numCounterMinimumLength.Location = new System.Drawing.Point(158, 32);
            this.numCounterMinimumLength.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.numCounterMinimumLength.Name = "numCounterMinimumLength";
            this.numCounterMinimumLength.Size = new System.Drawing.Size(71, 22);
            this.numCounterMinimumLength.TabIndex = 2;
            this.numCounterMinimumLength.Enabled = false;
            this.numCounterMinimumLength.Value = new decimal(new int[] { 4, 0, 0, 0 });
            this.numCounterMinimumLength.ValueChanged += new System.EventHandler(this.numCounterMinimumLength_ValueChanged);
            this.numCounterMinimumLength.TextChanged += new System.EventHandler(this.numCounterMinimumLength_TextChanged);
            // 
            // tbpGlobalToAllAccounts
            // 
            this.tbpGlobalToAllAccounts.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbpGlobalToAllAccounts.Controls.Add(this.tbGlobalToAllAccounts);
            this.tbpGlobalToAllAccounts.Location = new System.Drawing.Point(4, 25);
            this.tbpGlobalToAllAccounts.Name = "tbpGlobalToAllAccounts";
            this.tbpGlobalToAllAccounts.Padding = new System.Windows.Forms.Padding(3);
            this.tbpGlobalToAllAccounts.Size = new System.Drawing.Size(737, 413);
            this.tbpGlobalToAllAccounts.TabIndex = 1;
            this.tbpGlobalToAllAccounts.Tag = "64";
            this.tbpGlobalToAllAccounts.Text = "Settings Applied to All RAMV Hosts";
            this.tbpGlobalToAllAccounts.UseVisualStyleBackColor = true;
            // 
            // tbGlobalToAllAccounts
            // 
            this.tbGlobalToAllAccounts.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.tbGlobalToAllAccounts.Controls.Add(this.tbpDatalock);
            this.tbGlobalToAllAccounts.Controls.Add(this.tbpEncryption);
            this.tbGlobalToAllAccounts.Controls.Add(this.tbpActivityLog);
            this.tbGlobalToAllAccounts.Controls.Add(this.tbpCommunication);
            this.tbGlobalToAllAccounts.Controls.Add(this.tbpDealerInfo);
            tbGlobalToAllAccounts.Controls.Add(tbpInstructionSet);
            this.tbGlobalToAllAccounts.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tbGlobalToAllAccounts.ItemSize = new System.Drawing.Size(30, 150);
            this.tbGlobalToAllAccounts.Location = new System.Drawing.Point(0, 2);
            this.tbGlobalToAllAccounts.Multiline = true;
            this.tbGlobalToAllAccounts.Name = "tbGlobalToAllAccounts";
            this.tbGlobalToAllAccounts.SelectedIndex = 0;
            this.tbGlobalToAllAccounts.Size = new System.Drawing.Size(732, 404);
            this.tbGlobalToAllAccounts.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tbGlobalToAllAccounts.TabIndex = 1;
            this.tbGlobalToAllAccounts.Tag = "";
            this.tbGlobalToAllAccounts.SelectedIndexChanged += new System.EventHandler(this.tbGlobalToAllAccounts_SelectedIndexChanged);
            // 
            // tbpDatalock
            // 
            this.tbpDatalock.Controls.Add(this.lblDatalockWarning);
            this.tbpDatalock.Controls.Add(this.lblDatalockHeading);
            this.tbpDatalock.Controls.Add(this.btnDataLockEdit);
            this.tbpDatalock.Controls.Add(this.dgDatalock);
            this.tbpDatalock.Location = new System.Drawing.Point(154, 4);
            this.tbpDatalock.Name = "tbpDatalock";
            this.tbpDatalock.Size = new System.Drawing.Size(574, 396);
            this.tbpDatalock.TabIndex = 2;
            this.tbpDatalock.Tag = "29";
            this.tbpDatalock.Text = "a";
            this.tbpDatalock.UseVisualStyleBackColor = true;
            // 
            // lblDatalockWarning
            // 
            this.lblDatalockWarning.Location = new System.Drawing.Point(19, 282);
            this.lblDatalockWarning.Name = "lblDatalockWarning";
            this.lblDatalockWarning.Size = new System.Drawing.Size(488, 40);
            this.lblDatalockWarning.TabIndex = 3;
            this.lblDatalockWarning.Text = "Warning: Advanced users only. Improper use of these settings can cause the RAMV Se" +
    "rver to fail.";
            // 
            // lblDatalockHeading
            // 
            this.lblDatalockHeading.Location = new System.Drawing.Point(19, 11);
            this.lblDatalockHeading.Name = "lblDatalockHeading";
            this.lblDatalockHeading.Size = new System.Drawing.Size(344, 23);
            this.lblDatalockHeading.TabIndex = 2;
            this.lblDatalockHeading.Text = "Data Lock Settings";
            this.lblDatalockHeading.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnDataLockEdit
            // 
            this.btnDataLockEdit.Location = new System.Drawing.Point(445, 47);
            this.btnDataLockEdit.Name = "btnDataLockEdit";
            this.btnDataLockEdit.Size = new System.Drawing.Size(104, 24);
            this.btnDataLockEdit.TabIndex = 2;
            this.btnDataLockEdit.Text = "Edit";
            this.btnDataLockEdit.Click += new System.EventHandler(this.btnDataLockEdit_Click);
            // 
            // dgDatalock
            // 
            this.dgDatalock.AllowSorting = false;
            this.dgDatalock.CaptionVisible = false;
            this.dgDatalock.DataMember = "";
            this.dgDatalock.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgDatalock.Location = new System.Drawing.Point(22, 47);
            this.dgDatalock.Name = "dgDatalock";
            this.dgDatalock.RowHeadersVisible = false;
            this.dgDatalock.Size = new System.Drawing.Size(408, 232);
            this.dgDatalock.TabIndex = 1;
            this.dgDatalock.DoubleClick += new System.EventHandler(this.dgDatalock_DoubleClick);
            this.dgDatalock.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgDatalock_MouseDown);
            // 
            // tbpEncryption
            // 
            this.tbpEncryption.Controls.Add(this.cmbEncryptionKeySize);
            this.tbpEncryption.Controls.Add(this.lblEncryptionySize);
            this.tbpEncryption.Controls.Add(this.btnEncryptionEdit);
            this.tbpEncryption.Controls.Add(this.dgEncryption);
            this.tbpEncryption.Controls.Add(this.lblWarning);
            this.tbpEncryption.Location = new System.Drawing.Point(154, 4);
            this.tbpEncryption.Name = "tbpEncryption";
            this.tbpEncryption.Size = new System.Drawing.Size(574, 396);
            this.tbpEncryption.TabIndex = 7;
            this.tbpEncryption.Tag = "62";
            this.tbpEncryption.Text = "Encryption";
            this.tbpEncryption.UseVisualStyleBackColor = true;
            // 
            // cmbEncryptionKeySize
            // 
            this.cmbEncryptionKeySize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEncryptionKeySize.FormattingEnabled = true;
            this.cmbEncryptionKeySize.Location = new System.Drawing.Point(164, 17);
            this.cmbEncryptionKeySize.Name = "cmbEncryptionKeySize";
            this.cmbEncryptionKeySize.Size = new System.Drawing.Size(95, 21);
            this.cmbEncryptionKeySize.TabIndex = 6;
            this.cmbEncryptionKeySize.SelectedIndexChanged += new System.EventHandler(this.cmbEncryptionKeySize_SelectedIndexChanged);
            // 
            // lblEncryptionySize
            // 
            this.lblEncryptionySize.AutoSize = true;
            this.lblEncryptionySize.Location = new System.Drawing.Point(19, 20);
            this.lblEncryptionySize.Name = "lblEncryptionySize";
            this.lblEncryptionySize.Size = new System.Drawing.Size(101, 13);
            this.lblEncryptionySize.TabIndex = 5;
            this.lblEncryptionySize.Text = "Encryption Key Size";
            this.lblEncryptionySize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnEncryptionEdit
            // 
            this.btnEncryptionEdit.Location = new System.Drawing.Point(445, 47);
            this.btnEncryptionEdit.Name = "btnEncryptionEdit";
            this.btnEncryptionEdit.Size = new System.Drawing.Size(104, 23);
            this.btnEncryptionEdit.TabIndex = 3;
            this.btnEncryptionEdit.Text = "Edit";
            this.btnEncryptionEdit.Click += new System.EventHandler(this.btnEncryptionEdit_Click);
            // 
            // dgEncryption
            // 
            this.dgEncryption.AllowSorting = false;
            this.dgEncryption.CaptionVisible = false;
            this.dgEncryption.DataMember = "";
            this.dgEncryption.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgEncryption.Location = new System.Drawing.Point(22, 47);
            this.dgEncryption.Name = "dgEncryption";
            this.dgEncryption.RowHeadersVisible = false;
            this.dgEncryption.Size = new System.Drawing.Size(408, 215);
            this.dgEncryption.TabIndex = 2;
            this.dgEncryption.DoubleClick += new System.EventHandler(this.dgEncryption_DoubleClick);
            this.dgEncryption.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgEncryption_MouseDown);
            // 
            // lblWarning
            // 
            this.lblWarning.Location = new System.Drawing.Point(19, 265);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(464, 56);
            this.lblWarning.TabIndex = 4;
            this.lblWarning.Text = "Warning: Do not modify these settings unless you know what you are doing. Modifyin" +
    "g these settings without advanced knowledge can prevent the software from functi" +
    "oning.";
            this.lblWarning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbpActivityLog
            // 
            this.tbpActivityLog.Controls.Add(this.clbActivity);
            this.tbpActivityLog.Controls.Add(this.txtMaxCount);
            this.tbpActivityLog.Controls.Add(this.lblMaxCount);
            this.tbpActivityLog.Controls.Add(this.lblActivityHeading);
            this.tbpActivityLog.Location = new System.Drawing.Point(154, 4);
            this.tbpActivityLog.Name = "tbpActivityLog";
            this.tbpActivityLog.Size = new System.Drawing.Size(574, 396);
            this.tbpActivityLog.TabIndex = 8;
            this.tbpActivityLog.Tag = "34";
            this.tbpActivityLog.Text = "Activity Log";
            this.tbpActivityLog.UseVisualStyleBackColor = true;
            // 
            // clbActivity
            // 
            this.clbActivity.CheckOnClick = true;
            this.clbActivity.Location = new System.Drawing.Point(26, 48);
            this.clbActivity.Name = "clbActivity";
            this.clbActivity.Size = new System.Drawing.Size(521, 199);
            this.clbActivity.TabIndex = 1;
            this.clbActivity.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.Data_Changed);
            // 
            // txtMaxCount
            // 
            this.txtMaxCount.Location = new System.Drawing.Point(143, 267);
            this.txtMaxCount.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.txtMaxCount.Name = "txtMaxCount";
            this.txtMaxCount.Size = new System.Drawing.Size(80, 20);
            this.txtMaxCount.TabIndex = 3;
            this.txtMaxCount.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.txtMaxCount.TextChanged += new System.EventHandler(this.txtMaxCount_TextChanged);
            this.txtMaxCount.ValueChanged += new System.EventHandler(this.Data_Changed);
            // 
            // lblMaxCount
            // 
            this.lblMaxCount.Location = new System.Drawing.Point(23, 267);
            this.lblMaxCount.Name = "lblMaxCount";
            this.lblMaxCount.Size = new System.Drawing.Size(100, 23);
            this.lblMaxCount.TabIndex = 2;
            this.lblMaxCount.Text = "Maximum Entries";
            this.lblMaxCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblActivityHeading
            // 
            this.lblActivityHeading.Location = new System.Drawing.Point(26, 16);
            this.lblActivityHeading.Name = "lblActivityHeading";
            this.lblActivityHeading.Size = new System.Drawing.Size(464, 23);
            this.lblActivityHeading.TabIndex = 0;
            this.lblActivityHeading.Text = "Select activity to be monitored and logged:";
            this.lblActivityHeading.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbpCommunication
            // 
            this.tbpCommunication.Controls.Add(this.chkAutoSave);
            this.tbpCommunication.Controls.Add(this.lblEventWarningUnit);
            this.tbpCommunication.Controls.Add(this.txtEventWarningTimeout);
            this.tbpCommunication.Controls.Add(this.lblEventWarningTimeout);
            this.tbpCommunication.Controls.Add(this.gbInactivity);
            this.tbpCommunication.Location = new System.Drawing.Point(154, 4);
            this.tbpCommunication.Name = "tbpCommunication";
            this.tbpCommunication.Size = new System.Drawing.Size(574, 396);
            this.tbpCommunication.TabIndex = 9;
            this.tbpCommunication.Tag = "66";
            this.tbpCommunication.Text = "Communication Settings";
            this.tbpCommunication.UseVisualStyleBackColor = true;
            // 
            // chkAutoSave
            // 
            this.chkAutoSave.Location = new System.Drawing.Point(29, 182);
            this.chkAutoSave.Name = "chkAutoSave";
            this.chkAutoSave.Size = new System.Drawing.Size(246, 24);
            this.chkAutoSave.TabIndex = 11;
            this.chkAutoSave.Text = "Save alerts automatically";
            this.chkAutoSave.CheckedChanged += new System.EventHandler(this.chkAutoSave_CheckedChanged);
            // 
            // lblEventWarningUnit
            // 
            this.lblEventWarningUnit.Location = new System.Drawing.Point(340, 155);
            this.lblEventWarningUnit.Name = "lblEventWarningUnit";
            this.lblEventWarningUnit.Size = new System.Drawing.Size(64, 23);
            this.lblEventWarningUnit.TabIndex = 9;
            this.lblEventWarningUnit.Text = "minutes";
            this.lblEventWarningUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtEventWarningTimeout
            // 
            this.txtEventWarningTimeout.Location = new System.Drawing.Point(278, 146);
            this.txtEventWarningTimeout.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.txtEventWarningTimeout.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.txtEventWarningTimeout.Name = "txtEventWarningTimeout";
            this.txtEventWarningTimeout.Size = new System.Drawing.Size(56, 20);
            this.txtEventWarningTimeout.TabIndex = 8;
            this.txtEventWarningTimeout.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.txtEventWarningTimeout.TextChanged += new System.EventHandler(this.txtEventWarningTimeout_TextChanged);
            this.txtEventWarningTimeout.ValueChanged += new System.EventHandler(this.Data_Changed);
            this.txtEventWarningTimeout.Leave += new System.EventHandler(this.txtEventWarningTimeout_Leave);
            // 
            // lblEventWarningTimeout
            // 
            this.lblEventWarningTimeout.Location = new System.Drawing.Point(26, 143);
            this.lblEventWarningTimeout.Name = "lblEventWarningTimeout";
            this.lblEventWarningTimeout.Size = new System.Drawing.Size(246, 23);
            this.lblEventWarningTimeout.TabIndex = 7;
            this.lblEventWarningTimeout.Text = "If alert is not checked in for:";
            this.lblEventWarningTimeout.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbInactivity
            // 
            this.gbInactivity.Controls.Add(this.lblDisconnectTimeoutUnits);
            this.gbInactivity.Controls.Add(this.lblDiscconnectInUnits);
            this.gbInactivity.Controls.Add(this.txtDisconnectTimeout);
            this.gbInactivity.Controls.Add(this.txtDisconnectIn);
            this.gbInactivity.Controls.Add(this.chkInactivityDisable);
            this.gbInactivity.Controls.Add(this.lblDisconnectTimeout);
            this.gbInactivity.Controls.Add(this.lblDisconnectIn);
            this.gbInactivity.Location = new System.Drawing.Point(26, 23);
            this.gbInactivity.Name = "gbInactivity";
            this.gbInactivity.Size = new System.Drawing.Size(388, 100);
            this.gbInactivity.TabIndex = 0;
            this.gbInactivity.TabStop = false;
            this.gbInactivity.Text = "Inactivity";
            // 
            // lblDisconnectTimeoutUnits
            // 
            this.lblDisconnectTimeoutUnits.Location = new System.Drawing.Point(316, 50);
            this.lblDisconnectTimeoutUnits.Name = "lblDisconnectTimeoutUnits";
            this.lblDisconnectTimeoutUnits.Size = new System.Drawing.Size(64, 23);
            this.lblDisconnectTimeoutUnits.TabIndex = 6;
            this.lblDisconnectTimeoutUnits.Text = "minutes";
            this.lblDisconnectTimeoutUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDiscconnectInUnits
            // 
            this.lblDiscconnectInUnits.Location = new System.Drawing.Point(314, 24);
            this.lblDiscconnectInUnits.Name = "lblDiscconnectInUnits";
            this.lblDiscconnectInUnits.Size = new System.Drawing.Size(64, 23);
            this.lblDiscconnectInUnits.TabIndex = 5;
            this.lblDiscconnectInUnits.Text = "hours";
            this.lblDiscconnectInUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDisconnectTimeout
            // 
            this.txtDisconnectTimeout.Location = new System.Drawing.Point(252, 50);
            this.txtDisconnectTimeout.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.txtDisconnectTimeout.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.txtDisconnectTimeout.Name = "txtDisconnectTimeout";
            this.txtDisconnectTimeout.Size = new System.Drawing.Size(56, 20);
            this.txtDisconnectTimeout.TabIndex = 3;
            this.txtDisconnectTimeout.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.txtDisconnectTimeout.TextChanged += new System.EventHandler(this.txtDisconnectTimeout_TextChanged);
            this.txtDisconnectTimeout.ValueChanged += new System.EventHandler(this.Data_Changed);
            this.txtDisconnectTimeout.Leave += new System.EventHandler(this.txtDisconnectTimeout_Leave);
            // 
            // txtDisconnectIn
            // 
            this.txtDisconnectIn.Location = new System.Drawing.Point(252, 24);
            this.txtDisconnectIn.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.txtDisconnectIn.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtDisconnectIn.Name = "txtDisconnectIn";
            this.txtDisconnectIn.Size = new System.Drawing.Size(56, 20);
            this.txtDisconnectIn.TabIndex = 1;
            this.txtDisconnectIn.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtDisconnectIn.TextChanged += new System.EventHandler(this.txtDisconnectIn_TextChanged);
            this.txtDisconnectIn.ValueChanged += new System.EventHandler(this.Data_Changed);
            // 
            // chkInactivityDisable
            // 
            this.chkInactivityDisable.Location = new System.Drawing.Point(14, 73);
            this.chkInactivityDisable.Name = "chkInactivityDisable";
            this.chkInactivityDisable.Size = new System.Drawing.Size(222, 24);
            this.chkInactivityDisable.TabIndex = 4;
            this.chkInactivityDisable.Text = "Disable";
            this.chkInactivityDisable.CheckedChanged += new System.EventHandler(this.chkInactivityDisable_CheckedChanged);
            // 
            // lblDisconnectTimeout
            // 
            this.lblDisconnectTimeout.Location = new System.Drawing.Point(11, 47);
            this.lblDisconnectTimeout.Name = "lblDisconnectTimeout";
            this.lblDisconnectTimeout.Size = new System.Drawing.Size(222, 23);
            this.lblDisconnectTimeout.TabIndex = 2;
            this.lblDisconnectTimeout.Text = "Disconnect with no activity for:";
            this.lblDisconnectTimeout.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDisconnectIn
            // 
            this.lblDisconnectIn.Location = new System.Drawing.Point(11, 21);
            this.lblDisconnectIn.Name = "lblDisconnectIn";
            this.lblDisconnectIn.Size = new System.Drawing.Size(222, 23);
            this.lblDisconnectIn.TabIndex = 0;
            this.lblDisconnectIn.Text = "Disconnect after connected for:";
            this.lblDisconnectIn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbpDealerInfo
            // 
            this.tbpDealerInfo.Controls.Add(this.gbDealerInfo); this.tbpDealerInfo.Location = new System.Drawing.Point(154, 4);
            this.tbpDealerInfo.Name = "tbpDealerInfo";
            this.tbpDealerInfo.Size = new System.Drawing.Size(574, 396);
            this.tbpDealerInfo.TabIndex = 10;
            this.tbpDealerInfo.Tag = "66";
            this.tbpDealerInfo.Text = "Integrator Specific Settings";
            this.tbpDealerInfo.UseVisualStyleBackColor = true;
            // 
            // gbDealerInfo
            // 
            this.gbDealerInfo.Controls.Add(this.pnlDealerInfo);
            this.gbDealerInfo.Controls.Add(this.rbToInstaller);
            this.gbDealerInfo.Controls.Add(this.rbFromInstaller);
            this.gbDealerInfo.Controls.Add(this.lblDealerNote);
            this.gbDealerInfo.Location = new System.Drawing.Point(10, 2);
            this.gbDealerInfo.Name = "gbDealerInfo";
            this.gbDealerInfo.Size = new System.Drawing.Size(559, 391);
            this.gbDealerInfo.TabIndex = 0;
            this.gbDealerInfo.TabStop = false;
            this.gbDealerInfo.Text = "Integrator Specific Settings";
            // 
            // pnlDealerInfo
            // 
            this.pnlDealerInfo.AutoScroll = true;
            this.pnlDealerInfo.Controls.Add(this.btnRefershFromDealerService);
            this.pnlDealerInfo.Controls.Add(this.pbLogoServer);
            this.pnlDealerInfo.Controls.Add(this.lblPincodeServer);
            this.pnlDealerInfo.Controls.Add(this.lblCountryServer);
            this.pnlDealerInfo.Controls.Add(this.lblStateServer);
            this.pnlDealerInfo.Controls.Add(this.lblLocal);
            this.pnlDealerInfo.Controls.Add(this.lblServer);
            this.pnlDealerInfo.Controls.Add(this.lblCityServer);
            this.pnlDealerInfo.Controls.Add(this.lblAddress2Server);
            this.pnlDealerInfo.Controls.Add(this.lblWebsiteServer);
            this.pnlDealerInfo.Controls.Add(this.lblPhoneServer);
            this.pnlDealerInfo.Controls.Add(this.lblEmailServer);
            this.pnlDealerInfo.Controls.Add(this.lblAddress1Server);
            this.pnlDealerInfo.Controls.Add(this.lblContactNameServer);
            this.pnlDealerInfo.Controls.Add(this.lblDealerNameServer);
            this.pnlDealerInfo.Controls.Add(this.txtPostalCode);
            this.pnlDealerInfo.Controls.Add(this.lblPostalCode);
            this.pnlDealerInfo.Controls.Add(this.txtCountry);
            this.pnlDealerInfo.Controls.Add(this.lblCountry);
            this.pnlDealerInfo.Controls.Add(this.txtState);
            this.pnlDealerInfo.Controls.Add(this.lblState);
            this.pnlDealerInfo.Controls.Add(this.txtCity);
            this.pnlDealerInfo.Controls.Add(this.lblCity);
            this.pnlDealerInfo.Controls.Add(this.txtAddress2);
            this.pnlDealerInfo.Controls.Add(this.lblAddress2);
            this.pnlDealerInfo.Controls.Add(this.btnChangeLogo);
            this.pnlDealerInfo.Controls.Add(this.btnClearLogo);
            this.pnlDealerInfo.Controls.Add(this.pbLogo);
            this.pnlDealerInfo.Controls.Add(this.lblLogo);
            this.pnlDealerInfo.Controls.Add(this.txtWebsite);
            this.pnlDealerInfo.Controls.Add(this.lblWebsite);
            this.pnlDealerInfo.Controls.Add(this.txtPhoneNumber);
            this.pnlDealerInfo.Controls.Add(this.lblPhoneNumber);
            this.pnlDealerInfo.Controls.Add(this.txtEmail);
            this.pnlDealerInfo.Controls.Add(this.lblEmail);
            this.pnlDealerInfo.Controls.Add(this.txtAddress);
            this.pnlDealerInfo.Controls.Add(this.lblAddress);
            this.pnlDealerInfo.Controls.Add(this.txtContactName);
            this.pnlDealerInfo.Controls.Add(this.lblContactName);
            this.pnlDealerInfo.Controls.Add(this.txtDealerName);
            this.pnlDealerInfo.Controls.Add(this.lblDealerName);
            this.pnlDealerInfo.Location = new System.Drawing.Point(9, 79);
            this.pnlDealerInfo.Name = "pnlDealerInfo";
            this.pnlDealerInfo.Size = new System.Drawing.Size(547, 306);
            this.pnlDealerInfo.TabIndex = 31;
            // 
            // btnRefershFromDealerService
            // 
            this.btnRefershFromDealerService.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRefershFromDealerService.Location = new System.Drawing.Point(451, 0);
            this.btnRefershFromDealerService.Name = "btnRefershFromDealerService";
            this.btnRefershFromDealerService.Size = new System.Drawing.Size(26, 26);
            this.btnRefershFromDealerService.TabIndex = 95;
            this.btnRefershFromDealerService.UseVisualStyleBackColor = true;
            this.btnRefershFromDealerService.Click += new System.EventHandler(this.btnRefershFromDealerService_Click);
            // 
            // pbLogoServer
            // 
            this.pbLogoServer.Location = new System.Drawing.Point(316, 290);
            this.pbLogoServer.Name = "pbLogoServer";
            this.pbLogoServer.Size = new System.Drawing.Size(100, 104);
            this.pbLogoServer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.pbLogoServer.TabIndex = 94;
            this.pbLogoServer.TabStop = false;
            // 
            // lblPincodeServer
            // 
            this.lblPincodeServer.AutoSize = true;
            this.lblPincodeServer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPincodeServer.Location = new System.Drawing.Point(313, 148);
            this.lblPincodeServer.Name = "lblPincodeServer";
            this.lblPincodeServer.Size = new System.Drawing.Size(0, 13);
            this.lblPincodeServer.TabIndex = 93;
            // 
            // lblCountryServer
            // 
            this.lblCountryServer.AutoSize = true;
            this.lblCountryServer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCountryServer.Location = new System.Drawing.Point(313, 196);
            this.lblCountryServer.Name = "lblCountryServer";
            this.lblCountryServer.Size = new System.Drawing.Size(0, 13);
            this.lblCountryServer.TabIndex = 92;
            // 
            // lblStateServer
            // 
            this.lblStateServer.AutoSize = true;
            this.lblStateServer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStateServer.Location = new System.Drawing.Point(313, 172);
            this.lblStateServer.Name = "lblStateServer";
            this.lblStateServer.Size = new System.Drawing.Size(0, 13);
            this.lblStateServer.TabIndex = 91;
            // 
            // lblLocal
            // 
            this.lblLocal.AutoSize = true;
            this.lblLocal.Location = new System.Drawing.Point(92, 7);
            this.lblLocal.Name = "lblLocal";
            this.lblLocal.Size = new System.Drawing.Size(33, 13);
            this.lblLocal.TabIndex = 29;
            this.lblLocal.Text = "Local";
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Location = new System.Drawing.Point(313, 7);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(82, 13);
            this.lblServer.TabIndex = 30;
            this.lblServer.Text = "Integrator Server";
            // 
            // lblCityServer
            // 
            this.lblCityServer.AutoSize = true;
            this.lblCityServer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCityServer.Location = new System.Drawing.Point(313, 124);
            this.lblCityServer.Name = "lblCityServer";
            this.lblCityServer.Size = new System.Drawing.Size(0, 13);
            this.lblCityServer.TabIndex = 90;
            // 
            // lblAddress2Server
            // 
            this.lblAddress2Server.AutoSize = true;
            this.lblAddress2Server.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddress2Server.Location = new System.Drawing.Point(313, 100);
            this.lblAddress2Server.Name = "lblAddress2Server";
            this.lblAddress2Server.Size = new System.Drawing.Size(0, 13);
            this.lblAddress2Server.TabIndex = 89;
            // 
            // lblWebsiteServer
            // 
            this.lblWebsiteServer.AutoSize = true;
            this.lblWebsiteServer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWebsiteServer.Location = new System.Drawing.Point(313, 268);
            this.lblWebsiteServer.Name = "lblWebsiteServer";
            this.lblWebsiteServer.Size = new System.Drawing.Size(0, 13);
            this.lblWebsiteServer.TabIndex = 88;
            // 
            // lblPhoneServer
            // 
            this.lblPhoneServer.AutoSize = true;
            this.lblPhoneServer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPhoneServer.Location = new System.Drawing.Point(313, 244);
            this.lblPhoneServer.Name = "lblPhoneServer";
            this.lblPhoneServer.Size = new System.Drawing.Size(0, 13);
            this.lblPhoneServer.TabIndex = 87;
            // 
            // lblEmailServer
            // 
            this.lblEmailServer.AutoSize = true;
            this.lblEmailServer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmailServer.Location = new System.Drawing.Point(313, 220);
            this.lblEmailServer.Name = "lblEmailServer";
            this.lblEmailServer.Size = new System.Drawing.Size(0, 13);
            this.lblEmailServer.TabIndex = 86;
            // 
            // lblAddress1Server
            // 
            this.lblAddress1Server.AutoSize = true;
            this.lblAddress1Server.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddress1Server.Location = new System.Drawing.Point(313, 76);
            this.lblAddress1Server.Name = "lblAddress1Server";
            this.lblAddress1Server.Size = new System.Drawing.Size(0, 13);
            this.lblAddress1Server.TabIndex = 85;
            // 
            // lblContactNameServer
            // 
            this.lblContactNameServer.AutoSize = true;
            this.lblContactNameServer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContactNameServer.Location = new System.Drawing.Point(313, 52);
            this.lblContactNameServer.Name = "lblContactNameServer";
            this.lblContactNameServer.Size = new System.Drawing.Size(0, 13);
            this.lblContactNameServer.TabIndex = 84;
            // 
            // lblDealerNameServer
            // 
            this.lblDealerNameServer.AutoSize = true;
            this.lblDealerNameServer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDealerNameServer.Location = new System.Drawing.Point(313, 28);
            this.lblDealerNameServer.Name = "lblDealerNameServer";
            this.lblDealerNameServer.Size = new System.Drawing.Size(0, 13);
            this.lblDealerNameServer.TabIndex = 83;
            // 
            // txtPostalCode
            // 
            this.txtPostalCode.Location = new System.Drawing.Point(95, 145);
            this.txtPostalCode.MaxLength = 32;
            this.txtPostalCode.Name = "txtPostalCode";
            this.txtPostalCode.Size = new System.Drawing.Size(206, 20);
            this.txtPostalCode.TabIndex = 67;
            this.txtPostalCode.TextChanged += new System.EventHandler(this.OnDealerInfoTextChange);
            // 
            // lblPostalCode
            // 
            this.lblPostalCode.AutoSize = true;
            this.lblPostalCode.Location = new System.Drawing.Point(5, 148);
            this.lblPostalCode.Name = "lblPostalCode";
            this.lblPostalCode.Size = new System.Drawing.Size(64, 13);
            this.lblPostalCode.TabIndex = 81;
            this.lblPostalCode.Text = "Postal Code";
            // 
            // txtCountry
            // 
            this.txtCountry.Location = new System.Drawing.Point(95, 193);
            this.txtCountry.MaxLength = 32;
            this.txtCountry.Name = "txtCountry";
            this.txtCountry.Size = new System.Drawing.Size(206, 20);
            this.txtCountry.TabIndex = 69;
            this.txtCountry.TextChanged += new System.EventHandler(this.OnDealerInfoTextChange);
            // 
            // lblCountry
            // 
            this.lblCountry.AutoSize = true;
            this.lblCountry.Location = new System.Drawing.Point(5, 196);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Size = new System.Drawing.Size(43, 13);
            this.lblCountry.TabIndex = 79;
            this.lblCountry.Text = "Country";
            // 
            // txtState
            // 
            this.txtState.Location = new System.Drawing.Point(95, 169);
            this.txtState.MaxLength = 32;
            this.txtState.Name = "txtState";
            this.txtState.Size = new System.Drawing.Size(206, 20);
            this.txtState.TabIndex = 68;
            this.txtState.TextChanged += new System.EventHandler(this.OnDealerInfoTextChange);
            // 
            // lblState
            // 
            this.lblState.AutoSize = true;
            this.lblState.Location = new System.Drawing.Point(5, 172);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(32, 13);
            this.lblState.TabIndex = 77;
            this.lblState.Text = "State";
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(95, 121);
            this.txtCity.MaxLength = 64;
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(206, 20);
            this.txtCity.TabIndex = 66;
            this.txtCity.TextChanged += new System.EventHandler(this.OnDealerInfoTextChange);
            // 
            // lblCity
            // 
            this.lblCity.AutoSize = true;
            this.lblCity.Location = new System.Drawing.Point(5, 124);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(24, 13);
            this.lblCity.TabIndex = 75;
            this.lblCity.Text = "City";
            // 
            // txtAddress2
            // 
            this.txtAddress2.Location = new System.Drawing.Point(95, 97);
            this.txtAddress2.MaxLength = 128;
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.Size = new System.Drawing.Size(206, 20);
            this.txtAddress2.TabIndex = 65;
            this.txtAddress2.TextChanged += new System.EventHandler(this.OnDealerInfoTextChange);
            // 
            // lblAddress2
            // 
            this.lblAddress2.AutoSize = true;
            this.lblAddress2.Location = new System.Drawing.Point(5, 100);
            this.lblAddress2.Name = "lblAddress2";
            this.lblAddress2.Size = new System.Drawing.Size(54, 13);
            this.lblAddress2.TabIndex = 73;
            this.lblAddress2.Text = "Address2";
            // 
            // btnChangeLogo
            // 
            this.btnChangeLogo.Location = new System.Drawing.Point(212, 296);
            this.btnChangeLogo.Name = "btnChangeLogo";
            this.btnChangeLogo.Size = new System.Drawing.Size(75, 23);
            this.btnChangeLogo.TabIndex = 74;
            this.btnChangeLogo.Text = "Browse";
            this.btnChangeLogo.UseVisualStyleBackColor = true;
            this.btnChangeLogo.Click += new System.EventHandler(this.btnChangeLogo_Click);
            // 
            // btnClearLogo
            // 
            this.btnClearLogo.Location = new System.Drawing.Point(212, 325);
            this.btnClearLogo.Name = "btnClearLogo";
            this.btnClearLogo.Size = new System.Drawing.Size(75, 23);
            this.btnClearLogo.TabIndex = 75;
            this.btnClearLogo.Text = "Clear";
            this.btnClearLogo.UseVisualStyleBackColor = true;
            this.btnClearLogo.Click += new System.EventHandler(this.btnClearLogo_Click);
            // 
            // pbLogo
            // 
            this.pbLogo.Location = new System.Drawing.Point(95, 290);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(100, 104);
            this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            this.pbLogo.TabIndex = 73;
            this.pbLogo.TabStop = false;
            // 
            // lblLogo
            // 
            this.lblLogo.AutoSize = true;
            this.lblLogo.Location = new System.Drawing.Point(5, 290);
            this.lblLogo.Name = "lblLogo";
            this.lblLogo.Size = new System.Drawing.Size(31, 13);
            this.lblLogo.TabIndex = 71;
            this.lblLogo.Text = "Logo";
            // 
            // txtWebsite
            // 
            this.txtWebsite.Location = new System.Drawing.Point(95, 265);
            this.txtWebsite.MaxLength = 128;
            this.txtWebsite.Name = "txtWebsite";
            this.txtWebsite.Size = new System.Drawing.Size(206, 20);
            this.txtWebsite.TabIndex = 72;
            this.txtWebsite.TextChanged += new System.EventHandler(this.OnDealerInfoTextChange);
            // 
            // lblWebsite
            // 
            this.lblWebsite.AutoSize = true;
            this.lblWebsite.Location = new System.Drawing.Point(5, 268);
            this.lblWebsite.Name = "lblWebsite";
            this.lblWebsite.Size = new System.Drawing.Size(46, 13);
            this.lblWebsite.TabIndex = 69;
            this.lblWebsite.Text = "Website";
            // 
            // txtPhoneNumber
            // 
            this.txtPhoneNumber.Location = new System.Drawing.Point(95, 241);
            this.txtPhoneNumber.MaxLength = 32;
            this.txtPhoneNumber.Name = "txtPhoneNumber";
            this.txtPhoneNumber.Size = new System.Drawing.Size(206, 20);
            this.txtPhoneNumber.TabIndex = 71;
            this.txtPhoneNumber.TextChanged += new System.EventHandler(this.OnDealerInfoTextChange);
            // 
            // lblPhoneNumber
            // 
            this.lblPhoneNumber.AutoSize = true;
            this.lblPhoneNumber.Location = new System.Drawing.Point(5, 244);
            this.lblPhoneNumber.Name = "lblPhoneNumber";
            this.lblPhoneNumber.Size = new System.Drawing.Size(48, 13);
            this.lblPhoneNumber.TabIndex = 67;
            this.lblPhoneNumber.Text = "Phone #";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(95, 217);
            this.txtEmail.MaxLength = 128;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(206, 20);
            this.txtEmail.TabIndex = 70;
            this.txtEmail.TextChanged += new System.EventHandler(this.OnDealerInfoTextChange);
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(5, 220);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(35, 13);
            this.lblEmail.TabIndex = 65;
            this.lblEmail.Text = "Email";
            // 
            // txtAddress
            // 
            this.txtAddress.AcceptsReturn = true;
            this.txtAddress.Location = new System.Drawing.Point(95, 73);
            this.txtAddress.MaxLength = 500;
            this.txtAddress.Multiline = true;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(206, 20);
            this.txtAddress.TabIndex = 64;
            this.txtAddress.TextChanged += new System.EventHandler(this.OnDealerInfoTextChange);
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(5, 76);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(54, 13);
            this.lblAddress.TabIndex = 63;
            this.lblAddress.Text = "Address";
            // 
            // txtContactName
            // 
            this.txtContactName.Location = new System.Drawing.Point(95, 49);
            this.txtContactName.MaxLength = 32;
            this.txtContactName.Name = "txtContactName";
            this.txtContactName.Size = new System.Drawing.Size(206, 20);
            this.txtContactName.TabIndex = 63;
            this.txtContactName.TextChanged += new System.EventHandler(this.OnDealerInfoTextChange);
            // 
            // lblContactName
            // 
            this.lblContactName.AutoSize = true;
            this.lblContactName.Location = new System.Drawing.Point(5, 52);
            this.lblContactName.Name = "lblContactName";
            this.lblContactName.Size = new System.Drawing.Size(75, 13);
            this.lblContactName.TabIndex = 61;
            this.lblContactName.Text = "Contact Name";
            // 
            // txtDealerName
            // 
            this.txtDealerName.Location = new System.Drawing.Point(95, 25);
            this.txtDealerName.MaxLength = 32;
            this.txtDealerName.Name = "txtDealerName";
            this.txtDealerName.Size = new System.Drawing.Size(206, 20);
            this.txtDealerName.TabIndex = 62;
            this.txtDealerName.TextChanged += new System.EventHandler(this.OnDealerInfoTextChange);
            // 
            // lblDealerName
            // 
            this.lblDealerName.AutoSize = true;
            this.lblDealerName.Location = new System.Drawing.Point(5, 28);
            this.lblDealerName.Name = "lblDealerName";
            this.lblDealerName.Size = new System.Drawing.Size(69, 13);
            this.lblDealerName.TabIndex = 59;
            this.lblDealerName.Text = "Dealer Name";
            // 
            // rbToInstaller
            // 
            this.rbToInstaller.AutoSize = true;
            this.rbToInstaller.Location = new System.Drawing.Point(9, 56);
            this.rbToInstaller.Name = "rbToInstaller";
            this.rbToInstaller.Size = new System.Drawing.Size(150, 17);
            this.rbToInstaller.TabIndex = 61;
            this.rbToInstaller.TabStop = true;
            this.rbToInstaller.Text = "Push my info to Installer";
            this.rbToInstaller.UseVisualStyleBackColor = true;
            this.rbToInstaller.CheckedChanged += new System.EventHandler(this.OnRadioButtonChange);
            // 
            // rbFromInstaller
            // 
            this.rbFromInstaller.AutoSize = true;
            this.rbFromInstaller.Location = new System.Drawing.Point(9, 33);
            this.rbFromInstaller.Name = "rbFromInstaller";
            this.rbFromInstaller.Size = new System.Drawing.Size(184, 17);
            this.rbFromInstaller.TabIndex = 60;
            this.rbFromInstaller.TabStop = true;
            this.rbFromInstaller.Text = "Get dealer information from Integrator";
            this.rbFromInstaller.UseVisualStyleBackColor = true;
            this.rbFromInstaller.CheckedChanged += new System.EventHandler(this.OnRadioButtonChange);
            //
            // lblDealerNote
            //
            this.lblDealerNote.Location = new System.Drawing.Point(6, 16);
            this.lblDealerNote.Name = "lblDealerNote";
            this.lblDealerNote.Size = new System.Drawing.Size(550, 26);
            this.lblDealerNote.TabIndex = 98;
            // 
            // tbpInstructionSet
            // 
            tbpInstructionSet.Controls.Add(gpReplaceInstruction);
            tbpInstructionSet.Controls.Add(gpFindInstruction);
            tbpInstructionSet.Controls.Add(lblInstructionActiveStatus);
            tbpInstructionSet.Controls.Add(btnDeleteInstruction);
            tbpInstructionSet.Controls.Add(btnEditInstruction);
            tbpInstructionSet.Controls.Add(btnActivateInstruction);
            tbpInstructionSet.Controls.Add(lblInstructionState);
            tbpInstructionSet.Controls.Add(cmbInstructionSet);
            tbpInstructionSet.Controls.Add(lblInstructionSet);
            tbpInstructionSet.Location = new Point(154, 4);
            tbpInstructionSet.Name = "tbpInstructionSet";
            tbpInstructionSet.Size = new Size(574, 396);
            tbpInstructionSet.TabIndex = 11;
            tbpInstructionSet.Text = "";
            tbpInstructionSet.UseVisualStyleBackColor = true;
            // 
            // gpReplaceInstruction
            // 
            gpReplaceInstruction.Controls.Add(lblReplaceNetworkAddress);
            gpReplaceInstruction.Controls.Add(txtReplaceNetworkAddress);
            gpReplaceInstruction.Controls.Add(lblReplaceSupervisionTime);
            gpReplaceInstruction.Controls.Add(txtReplacePortNumber);
            gpReplaceInstruction.Controls.Add(chkEnableReplaceSupervisionTime);
            gpReplaceInstruction.Controls.Add(lblReplacePortNumber);
            gpReplaceInstruction.Controls.Add(lblReplaceAESKey);
            gpReplaceInstruction.Controls.Add(chkEnableAESKeySize);
            gpReplaceInstruction.Controls.Add(lblReplaceAESKeySize);
            gpReplaceInstruction.Controls.Add(cmbReplaceSupervisionTime);
            gpReplaceInstruction.Controls.Add(cmbReplaceAESKeySize);
            gpReplaceInstruction.Controls.Add(cmbReplaceAESKey);
            gpReplaceInstruction.Enabled = false;
            gpReplaceInstruction.Location = new Point(12, 146);
            gpReplaceInstruction.Name = "gpReplaceInstruction";
            gpReplaceInstruction.Size = new Size(467, 124);
            gpReplaceInstruction.TabIndex = 7;
            gpReplaceInstruction.TabStop = false;
            gpReplaceInstruction.Text = "";
            // 
            // lblReplaceNetworkAddress
            // 
            lblReplaceNetworkAddress.AutoSize = true;
            lblReplaceNetworkAddress.Location = new Point(12, 22);
            lblReplaceNetworkAddress.Name = "lblReplaceNetworkAddress";
            lblReplaceNetworkAddress.Size = new Size(76, 13);
            lblReplaceNetworkAddress.TabIndex = 7;
            lblReplaceNetworkAddress.Text = "";
            // 
            // txtReplaceNetworkAddress
            // 
            txtReplaceNetworkAddress.Location = new Point(12, 40);
            txtReplaceNetworkAddress.Name = "txtReplaceNetworkAddress";
            txtReplaceNetworkAddress.Size = new Size(124, 20);
            txtReplaceNetworkAddress.TabIndex = 8;
            txtReplaceNetworkAddress.TextChanged += new EventHandler(txtReplaceNetworkAddress_TextChanged);
            // 
            // lblReplaceSupervisionTime
            // 
            lblReplaceSupervisionTime.AutoSize = true;
            lblReplaceSupervisionTime.Location = new Point(259, 72);
            lblReplaceSupervisionTime.Name = "lblReplaceSupervisionTime";
            lblReplaceSupervisionTime.Size = new Size(88, 13);
            lblReplaceSupervisionTime.TabIndex = 27;
            lblReplaceSupervisionTime.Text = "";
            // 
            // txtReplacePortNumber
            // 
            txtReplacePortNumber.Location = new Point(151, 40);
            txtReplacePortNumber.Name = "txtReplacePortNumber";
            txtReplacePortNumber.Size = new Size(90, 20);
            txtReplacePortNumber.TabIndex = 9;
            txtReplacePortNumber.TextChanged += new EventHandler(txtReplacePortNumber_TextChanged);
            txtReplacePortNumber.KeyPress += new KeyPressEventHandler(txtReplacePortNumber_KeyPress);
            // 
            // chkEnableReplaceSupervisionTime
            // 
            chkEnableReplaceSupervisionTime.AutoSize = true;
            chkEnableReplaceSupervisionTime.Location = new Point(242, 93);
            chkEnableReplaceSupervisionTime.Name = "chkEnableReplaceSupervisionTime";
            chkEnableReplaceSupervisionTime.Size = new Size(15, 14);
            chkEnableReplaceSupervisionTime.TabIndex = 13;
            chkEnableReplaceSupervisionTime.UseVisualStyleBackColor = true;
            chkEnableReplaceSupervisionTime.CheckedChanged += new EventHandler(chkEnableReplaceSupervisionTime_CheckedChanged);
            chkEnableReplaceSupervisionTime.CheckStateChanged += new EventHandler(chkEnableReplaceSupervisionTime_CheckStateChanged);
            // 
            // lblReplacePortNumber
            // 
            lblReplacePortNumber.AutoSize = true;
            lblReplacePortNumber.Location = new Point(151, 22);
            lblReplacePortNumber.Name = "lblReplacePortNumber";
            lblReplacePortNumber.Size = new Size(26, 13);
            lblReplacePortNumber.TabIndex = 8;
            lblReplacePortNumber.Text = "";
            // 
            // lblReplaceAESKey
            // 
            lblReplaceAESKey.AutoSize = true;
            lblReplaceAESKey.Location = new Point(129, 72);
            lblReplaceAESKey.Name = "lblReplaceAESKey";
            lblReplaceAESKey.Size = new Size(49, 13);
            lblReplaceAESKey.TabIndex = 10;
            lblReplaceAESKey.Text = "";
            // 
            // chkEnableAESKeySize
            // 
            chkEnableAESKeySize.AutoSize = true;
            chkEnableAESKeySize.Location = new Point(5, 93);
            chkEnableAESKeySize.Name = "chkEnableAESKeySize";
            chkEnableAESKeySize.Size = new Size(15, 14);
            chkEnableAESKeySize.TabIndex = 10;
            chkEnableAESKeySize.UseVisualStyleBackColor = true;
            chkEnableAESKeySize.CheckStateChanged += new EventHandler(chkEnableAESKeySize_CheckStateChanged);
            // 
            // lblReplaceAESKeySize
            // 
            lblReplaceAESKeySize.AutoSize = true;
            lblReplaceAESKeySize.Location = new Point(21, 72);
            lblReplaceAESKeySize.Name = "lblReplaceAESKeySize";
            lblReplaceAESKeySize.Size = new Size(72, 13);
            lblReplaceAESKeySize.TabIndex = 9;
            lblReplaceAESKeySize.Text = "";
            // 
            // cmbReplaceSupervisionTime
            // 
            cmbReplaceSupervisionTime.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbReplaceSupervisionTime.FormattingEnabled = true;
            cmbReplaceSupervisionTime.Location = new Point(259, 89);
            cmbReplaceSupervisionTime.Name = "cmbReplaceSupervisionTime";
            cmbReplaceSupervisionTime.Size = new Size(202, 21);
            cmbReplaceSupervisionTime.TabIndex = 14;
            cmbReplaceSupervisionTime.SelectedIndexChanged += new EventHandler(cmbReplaceSupervisionTime_SelectedIndexChanged);
            // 
            // cmbReplaceAESKeySize
            // 
            cmbReplaceAESKeySize.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbReplaceAESKeySize.FormattingEnabled = true;
            cmbReplaceAESKeySize.Items.AddRange(new object[] { "", "", "", "" });
            cmbReplaceAESKeySize.Location = new Point(21, 89);
            cmbReplaceAESKeySize.Name = "cmbReplaceAESKeySize";
            cmbReplaceAESKeySize.Size = new Size(100, 21);
            cmbReplaceAESKeySize.TabIndex = 11;
            cmbReplaceAESKeySize.SelectedIndexChanged += new EventHandler(cmbReplaceAESKeySize_SelectedIndexChanged);
            // 
            // cmbReplaceAESKey
            // 
            cmbReplaceAESKey.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbReplaceAESKey.FormattingEnabled = true;
            cmbReplaceAESKey.Location = new Point(129, 89);
            cmbReplaceAESKey.Name = "cmbReplaceAESKey";
            cmbReplaceAESKey.Size = new Size(100, 21);
            cmbReplaceAESKey.TabIndex = 12;
            cmbReplaceAESKey.SelectedIndexChanged += new EventHandler(cmbReplaceAESKey_SelectedIndexChanged);
            // 
            // gpFindInstruction
            // 
            gpFindInstruction.Controls.Add(txtSourceNetworkAddreess);
            gpFindInstruction.Controls.Add(label12);
            gpFindInstruction.Controls.Add(lblSourceNetworkAddress);
            gpFindInstruction.Controls.Add(chkEnableSourceSupervisionTime);
            gpFindInstruction.Controls.Add(lblSourcePortNumber);
            gpFindInstruction.Controls.Add(txtSourcePort);
            gpFindInstruction.Controls.Add(lblSourceSupervisionTime);
            gpFindInstruction.Controls.Add(cmbSourceSupervisionTime);
            gpFindInstruction.Enabled = false;
            gpFindInstruction.Location = new Point(12, 60);
            gpFindInstruction.Name = "gpFindInstruction";
            gpFindInstruction.Size = new Size(467, 80);
            gpFindInstruction.TabIndex = 2;
            gpFindInstruction.TabStop = false;
            gpFindInstruction.Text = "";
            // 
            // txtSourceNetworkAddreess
            // 
            txtSourceNetworkAddreess.Location = new Point(12, 39);
            txtSourceNetworkAddreess.Name = "txtSourceNetworkAddreess";
            txtSourceNetworkAddreess.Size = new Size(116, 20);
            txtSourceNetworkAddreess.TabIndex = 3;
            txtSourceNetworkAddreess.TextChanged += new EventHandler(txtSourceNetworkAddreess_TextChanged);
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(134, 42);
            label12.Name = "label12";
            label12.Size = new Size(13, 13);
            label12.TabIndex = 29;
            label12.Text = "";
            // 
            // lblSourceNetworkAddress
            // 
            lblSourceNetworkAddress.AutoSize = true;
            lblSourceNetworkAddress.Location = new Point(12, 19);
            lblSourceNetworkAddress.Name = "lblSourceNetworkAddress";
            lblSourceNetworkAddress.Size = new Size(76, 13);
            lblSourceNetworkAddress.TabIndex = 2;
            lblSourceNetworkAddress.Text = "";
            // 
            // chkEnableSourceSupervisionTime
            // 
            chkEnableSourceSupervisionTime.AutoSize = true;
            chkEnableSourceSupervisionTime.Location = new Point(259, 43);
            chkEnableSourceSupervisionTime.Name = "chkEnableSourceSupervisionTime";
            chkEnableSourceSupervisionTime.Size = new Size(15, 14);
            chkEnableSourceSupervisionTime.TabIndex = 5;
            chkEnableSourceSupervisionTime.UseVisualStyleBackColor = true;
            chkEnableSourceSupervisionTime.CheckedChanged += new EventHandler(chkEnableSourceSupervisionTime_CheckedChanged);
            // 
            // lblSourcePortNumber
            // 
            lblSourcePortNumber.AutoSize = true;
            lblSourcePortNumber.Location = new Point(151, 19);
            lblSourcePortNumber.Name = "lblSourcePortNumber";
            lblSourcePortNumber.Size = new Size(26, 13);
            lblSourcePortNumber.TabIndex = 17;
            lblSourcePortNumber.Text = "";
            // 
            // txtSourcePort
            // 
            txtSourcePort.Location = new Point(151, 39);
            txtSourcePort.Name = "txtSourcePort";
            txtSourcePort.Size = new Size(85, 20);
            txtSourcePort.TabIndex = 4;
            txtSourcePort.TextChanged += new EventHandler(txtSourcePort_TextChanged);
            txtSourcePort.KeyPress += new KeyPressEventHandler(txtSourcePort_KeyPress);
            // 
            // lblSourceSupervisionTime
            // 
            lblSourceSupervisionTime.AutoSize = true;
            lblSourceSupervisionTime.Location = new Point(278, 19);
            lblSourceSupervisionTime.Name = "lblSourceSupervisionTime";
            lblSourceSupervisionTime.Size = new Size(88, 13);
            lblSourceSupervisionTime.TabIndex = 19;
            lblSourceSupervisionTime.Text = "";
            // 
            // cmbSourceSupervisionTime
            // 
            cmbSourceSupervisionTime.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSourceSupervisionTime.FormattingEnabled = true;
            cmbSourceSupervisionTime.Location = new Point(278, 39);
            cmbSourceSupervisionTime.Name = "cmbSourceSupervisionTime";
            cmbSourceSupervisionTime.Size = new Size(183, 21);
            cmbSourceSupervisionTime.TabIndex = 6;
            cmbSourceSupervisionTime.SelectedIndexChanged += new EventHandler(cmbSourceSupervisionTime_SelectedIndexChanged);
            // 
            // lblInstructionActiveStatus
            // 
            lblInstructionActiveStatus.AutoSize = true;
            lblInstructionActiveStatus.Font = new Font("", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblInstructionActiveStatus.ForeColor = Color.Blue;
            lblInstructionActiveStatus.Location = new Point(521, 10);
            lblInstructionActiveStatus.Name = "lblInstructionActiveStatus";
            lblInstructionActiveStatus.Size = new Size(43, 13);
            lblInstructionActiveStatus.TabIndex = 16;
            lblInstructionActiveStatus.Text = "";
            // 
            // btnDeleteInstruction
            // 
            btnDeleteInstruction.Enabled = false;
            btnDeleteInstruction.Location = new Point(486, 188);
            btnDeleteInstruction.Name = "btnDeleteInstruction";
            btnDeleteInstruction.Size = new Size(85, 24);
            btnDeleteInstruction.TabIndex = 17;
            btnDeleteInstruction.Text = "";
            btnDeleteInstruction.UseVisualStyleBackColor = true;
            btnDeleteInstruction.Click += new EventHandler(btnDeleteInstruction_Click);
            // 
            // btnEditInstruction
            // 
            btnEditInstruction.Location = new Point(485, 80);
            btnEditInstruction.Name = "btnEditInstruction";
            btnEditInstruction.Size = new Size(85, 24);
            btnEditInstruction.TabIndex = 15;
            btnEditInstruction.Text = "";
            btnEditInstruction.UseVisualStyleBackColor = true;
            btnEditInstruction.Click += new EventHandler(btnEditInstruction_Click);
            // 
            // btnActivateInstruction
            // 
            btnActivateInstruction.Location = new Point(486, 133);
            btnActivateInstruction.Name = "btnActivateInstruction";
            btnActivateInstruction.Size = new Size(85, 24);
            btnActivateInstruction.TabIndex = 16;
            btnActivateInstruction.Text = "";
            btnActivateInstruction.UseVisualStyleBackColor = false;
            btnActivateInstruction.Click += new EventHandler(btnActivateInstruction_Click);
            // 
            // lblInstructionState
            // 
            lblInstructionState.AutoSize = true;
            lblInstructionState.Location = new Point(429, 10);
            lblInstructionState.Name = "lblInstructionState";
            lblInstructionState.Size = new Size(87, 13);
            lblInstructionState.TabIndex = 3;
            lblInstructionState.Text = "";
            // 
            // cmbInstructionSet
            // 
            cmbInstructionSet.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbInstructionSet.FormattingEnabled = true;
            cmbInstructionSet.Items.AddRange(new object[] { "", "" });
            cmbInstructionSet.Location = new Point(136, 33);
            cmbInstructionSet.Name = "cmbInstructionSet";
            cmbInstructionSet.Size = new Size(180, 21);
            cmbInstructionSet.TabIndex = 1;
            cmbInstructionSet.SelectedIndexChanged += new EventHandler(cmbInstructionSet_SelectedIndexChanged);
            // 
            // lblInstructionSet
            // 
            lblInstructionSet.AutoSize = true;
            lblInstructionSet.Location = new Point(9, 36);
            lblInstructionSet.Name = "lblInstructionSet";
            lblInstructionSet.Size = new Size(107, 13);
            lblInstructionSet.TabIndex = 0;
            lblInstructionSet.Text = "";
            // 
            // tbpConnectivity
            // 
            this.tbpConnectivity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbpConnectivity.Controls.Add(this.tbConnectivity);
            this.tbpConnectivity.Location = new System.Drawing.Point(4, 25);
            this.tbpConnectivity.Name = "tbpConnectivity";
            this.tbpConnectivity.Size = new System.Drawing.Size(737, 413);
            this.tbpConnectivity.TabIndex = 2;
            this.tbpConnectivity.Tag = "48";
            this.tbpConnectivity.Text = "Connectivity";
            this.tbpConnectivity.UseVisualStyleBackColor = true;
            // 
            // tbConnectivity
            // 
            this.tbConnectivity.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.tbConnectivity.Controls.Add(this.tbpWebproxy);
            this.tbConnectivity.Controls.Add(this.tbpCBS);
            this.tbConnectivity.Controls.Add(this.tbpCellular);
            this.tbConnectivity.Controls.Add(this.tbpVPN);
            this.tbConnectivity.Controls.Add(this.tbpUOM);
            this.tbConnectivity.Controls.Add(this.tbpNetworkProtocol);
            this.tbConnectivity.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tbConnectivity.ImageList = this.imageList1;
            this.tbConnectivity.ItemSize = new System.Drawing.Size(30, 150);
            this.tbConnectivity.Location = new System.Drawing.Point(0, 2);
            this.tbConnectivity.Multiline = true;
            this.tbConnectivity.Name = "tbConnectivity";
            this.tbConnectivity.SelectedIndex = 0;
            this.tbConnectivity.Size = new System.Drawing.Size(732, 404);
            this.tbConnectivity.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tbConnectivity.TabIndex = 2;
            this.tbConnectivity.Tag = "";
            this.tbConnectivity.SelectedIndexChanged += new System.EventHandler(this.tbPanelSpecific_SelectedIndexChanged);
            // 
            // tbpWebproxy
            // 
            this.tbpWebproxy.Controls.Add(this.gbWebProxyHelpContent);
            this.tbpWebproxy.Controls.Add(this.gbCBSWebProxy);
            this.tbpWebproxy.Location = new System.Drawing.Point(154, 4);
            this.tbpWebproxy.Name = "tbpWebproxy";
            this.tbpWebproxy.Size = new System.Drawing.Size(574, 396);
            this.tbpWebproxy.TabIndex = 16;
            this.tbpWebproxy.Text = "Web Proxy";
            this.tbpWebproxy.UseVisualStyleBackColor = true;
            // 
            // gbWebProxyHelpContent
            // 
            this.gbWebProxyHelpContent.Controls.Add(this.rtfWebProxyHelpContent_8);
            this.gbWebProxyHelpContent.Controls.Add(this.rtfWebProxyHelpContent_7);
            this.gbWebProxyHelpContent.Controls.Add(this.rtfWebProxyHelpContent_6);
            this.gbWebProxyHelpContent.Controls.Add(this.rtfWebProxyHelpContent_5);
            this.gbWebProxyHelpContent.Controls.Add(this.rtfWebProxyHelpContent_4);
            this.gbWebProxyHelpContent.Controls.Add(this.rtfWebProxyHelpContent_3);
            this.gbWebProxyHelpContent.Controls.Add(this.rtfWebProxyHelpContent_2);
            this.gbWebProxyHelpContent.Controls.Add(this.rtfWebProxyHelpContent_1);
            this.gbWebProxyHelpContent.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWebProxyHelpContent.Location = new System.Drawing.Point(27, 206);
            this.gbWebProxyHelpContent.Name = "gbWebProxyHelpContent";
            this.gbWebProxyHelpContent.Size = new System.Drawing.Size(521, 239);
            this.gbWebProxyHelpContent.TabIndex = 6;
            this.gbWebProxyHelpContent.TabStop = false;
            this.gbWebProxyHelpContent.Text = "Quick Help";
            // 
            // rtfWebProxyHelpContent_8
            // 
            this.rtfWebProxyHelpContent_8.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfWebProxyHelpContent_8.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtfWebProxyHelpContent_8.Location = new System.Drawing.Point(6, 56);
            this.rtfWebProxyHelpContent_8.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.rtfWebProxyHelpContent_8.Name = "rtfWebProxyHelpContent_8";
            this.rtfWebProxyHelpContent_8.ReadOnly = true;
            this.rtfWebProxyHelpContent_8.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtfWebProxyHelpContent_8.Size = new System.Drawing.Size(509, 20);
            this.rtfWebProxyHelpContent_8.TabIndex = 24;
            this.rtfWebProxyHelpContent_8.Text = "";
            this.rtfWebProxyHelpContent_8.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // rtfWebProxyHelpContent_7
            // 
            this.rtfWebProxyHelpContent_7.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfWebProxyHelpContent_7.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtfWebProxyHelpContent_7.Location = new System.Drawing.Point(6, 214);
            this.rtfWebProxyHelpContent_7.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.rtfWebProxyHelpContent_7.Name = "rtfWebProxyHelpContent_7";
            this.rtfWebProxyHelpContent_7.ReadOnly = true;
            this.rtfWebProxyHelpContent_7.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtfWebProxyHelpContent_7.Size = new System.Drawing.Size(509, 20);
            this.rtfWebProxyHelpContent_7.TabIndex = 23;
            this.rtfWebProxyHelpContent_7.Text = "";
            this.rtfWebProxyHelpContent_7.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // rtfWebProxyHelpContent_6
            // 
            this.rtfWebProxyHelpContent_6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfWebProxyHelpContent_6.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtfWebProxyHelpContent_6.Location = new System.Drawing.Point(6, 188);
            this.rtfWebProxyHelpContent_6.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.rtfWebProxyHelpContent_6.Name = "rtfWebProxyHelpContent_6";
            this.rtfWebProxyHelpContent_6.ReadOnly = true;
            this.rtfWebProxyHelpContent_6.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtfWebProxyHelpContent_6.Size = new System.Drawing.Size(509, 20);
            this.rtfWebProxyHelpContent_6.TabIndex = 22;
            this.rtfWebProxyHelpContent_6.Text = "";
            this.rtfWebProxyHelpContent_6.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // rtfWebProxyHelpContent_5
            // 
            this.rtfWebProxyHelpContent_5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfWebProxyHelpContent_5.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtfWebProxyHelpContent_5.Location = new System.Drawing.Point(6, 162);
            this.rtfWebProxyHelpContent_5.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.rtfWebProxyHelpContent_5.Name = "rtfWebProxyHelpContent_5";
            this.rtfWebProxyHelpContent_5.ReadOnly = true;
            this.rtfWebProxyHelpContent_5.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtfWebProxyHelpContent_5.Size = new System.Drawing.Size(509, 20);
            this.rtfWebProxyHelpContent_5.TabIndex = 21;
            this.rtfWebProxyHelpContent_5.Text = "";
            this.rtfWebProxyHelpContent_5.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // rtfWebProxyHelpContent_4
            // 
            this.rtfWebProxyHelpContent_4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfWebProxyHelpContent_4.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtfWebProxyHelpContent_4.Location = new System.Drawing.Point(6, 136);
            this.rtfWebProxyHelpContent_4.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.rtfWebProxyHelpContent_4.Name = "rtfWebProxyHelpContent_4";
            this.rtfWebProxyHelpContent_4.ReadOnly = true;
            this.rtfWebProxyHelpContent_4.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtfWebProxyHelpContent_4.Size = new System.Drawing.Size(509, 20);
            this.rtfWebProxyHelpContent_4.TabIndex = 20;
            this.rtfWebProxyHelpContent_4.Text = "";
            this.rtfWebProxyHelpContent_4.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // rtfWebProxyHelpContent_3
            // 
            this.rtfWebProxyHelpContent_3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfWebProxyHelpContent_3.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtfWebProxyHelpContent_3.Location = new System.Drawing.Point(6, 109);
            this.rtfWebProxyHelpContent_3.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.rtfWebProxyHelpContent_3.Name = "rtfWebProxyHelpContent_3";
            this.rtfWebProxyHelpContent_3.ReadOnly = true;
            this.rtfWebProxyHelpContent_3.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtfWebProxyHelpContent_3.Size = new System.Drawing.Size(509, 20);
            this.rtfWebProxyHelpContent_3.TabIndex = 19;
            this.rtfWebProxyHelpContent_3.Text = "";
            this.rtfWebProxyHelpContent_3.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // rtfWebProxyHelpContent_2
            // 
            this.rtfWebProxyHelpContent_2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfWebProxyHelpContent_2.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtfWebProxyHelpContent_2.Location = new System.Drawing.Point(6, 82);
            this.rtfWebProxyHelpContent_2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.rtfWebProxyHelpContent_2.Name = "rtfWebProxyHelpContent_2";
            this.rtfWebProxyHelpContent_2.ReadOnly = true;
            this.rtfWebProxyHelpContent_2.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtfWebProxyHelpContent_2.Size = new System.Drawing.Size(509, 20);
            this.rtfWebProxyHelpContent_2.TabIndex = 18;
            this.rtfWebProxyHelpContent_2.Text = "";
            this.rtfWebProxyHelpContent_2.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // rtfWebProxyHelpContent_1
            // 
            this.rtfWebProxyHelpContent_1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfWebProxyHelpContent_1.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtfWebProxyHelpContent_1.Location = new System.Drawing.Point(6, 19);
            this.rtfWebProxyHelpContent_1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.rtfWebProxyHelpContent_1.Name = "rtfWebProxyHelpContent_1";
            this.rtfWebProxyHelpContent_1.ReadOnly = true;
            this.rtfWebProxyHelpContent_1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtfWebProxyHelpContent_1.Size = new System.Drawing.Size(509, 30);
            this.rtfWebProxyHelpContent_1.TabIndex = 17;
            this.rtfWebProxyHelpContent_1.Text = "";
            this.rtfWebProxyHelpContent_1.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // gbCBSWebProxy
            // 
            this.gbCBSWebProxy.Controls.Add(this.btnCBSWebProxyTest);
            this.gbCBSWebProxy.Controls.Add(this.txtCBSDomainName);
            this.gbCBSWebProxy.Controls.Add(this.lblCBSProxyDomainName);
            this.gbCBSWebProxy.Controls.Add(this.txtCBSProxyPassword);
            this.gbCBSWebProxy.Controls.Add(this.lblCBSProxyPassword);
            this.gbCBSWebProxy.Controls.Add(this.txtCBSProxyUserName);
            this.gbCBSWebProxy.Controls.Add(this.lblCBSProxyUserName);
            this.gbCBSWebProxy.Controls.Add(this.chkCBSUseDefaultCredentials);
            this.gbCBSWebProxy.Controls.Add(this.txtCBSProxyPort);
            this.gbCBSWebProxy.Controls.Add(this.lblCBSProxyPort);
            this.gbCBSWebProxy.Controls.Add(this.txtCBSProxyURL);
            this.gbCBSWebProxy.Controls.Add(this.lblCBSProxyURL);
            this.gbCBSWebProxy.Controls.Add(this.chkCBSUseProxy);
            this.gbCBSWebProxy.Location = new System.Drawing.Point(27, 3);
            this.gbCBSWebProxy.Name = "gbCBSWebProxy";
            this.gbCBSWebProxy.Size = new System.Drawing.Size(521, 201);
            this.gbCBSWebProxy.TabIndex = 3;
            this.gbCBSWebProxy.TabStop = false;
            this.gbCBSWebProxy.Text = "Web Proxy";
            // 
            // btnCBSWebProxyTest
            // 
            this.btnCBSWebProxyTest.Location = new System.Drawing.Point(397, 164);
            this.btnCBSWebProxyTest.Name = "btnCBSWebProxyTest";
            this.btnCBSWebProxyTest.Size = new System.Drawing.Size(62, 23);
            this.btnCBSWebProxyTest.TabIndex = 4;
            this.btnCBSWebProxyTest.Text = "Test";
            this.btnCBSWebProxyTest.UseVisualStyleBackColor = true;
            this.btnCBSWebProxyTest.Click += new System.EventHandler(this.btnCBSWebProxyTest_Click);
            // 
            // txtCBSDomainName
            // 
            this.txtCBSDomainName.Location = new System.Drawing.Point(342, 117);
            this.txtCBSDomainName.MaxLength = 255;
            this.txtCBSDomainName.Name = "txtCBSDomainName";
            this.txtCBSDomainName.Size = new System.Drawing.Size(134, 20);
            this.txtCBSDomainName.TabIndex = 15;
            this.txtCBSDomainName.TextChanged += new System.EventHandler(this.OnOperatorProxyConfigChange);
            // 
            // lblCBSProxyDomainName
            // 
            this.lblCBSProxyDomainName.AutoSize = true;
            this.lblCBSProxyDomainName.Location = new System.Drawing.Point(254, 120);
            this.lblCBSProxyDomainName.Name = "lblCBSProxyDomainName";
            this.lblCBSProxyDomainName.Size = new System.Drawing.Size(74, 13);
            this.lblCBSProxyDomainName.TabIndex = 14;
            this.lblCBSProxyDomainName.Text = "Domain Name";
            // 
            // txtCBSProxyPassword
            // 
            this.txtCBSProxyPassword.Location = new System.Drawing.Point(79, 148);
            this.txtCBSProxyPassword.MaxLength = 100;
            this.txtCBSProxyPassword.Name = "txtCBSProxyPassword";
            this.txtCBSProxyPassword.PasswordChar = '*';
            this.txtCBSProxyPassword.Size = new System.Drawing.Size(134, 20);
            this.txtCBSProxyPassword.TabIndex = 13;
            this.txtCBSProxyPassword.TextChanged += new System.EventHandler(this.OnOperatorProxyConfigChange);
            // 
            // lblCBSProxyPassword
            // 
            this.lblCBSProxyPassword.AutoSize = true;
            this.lblCBSProxyPassword.Location = new System.Drawing.Point(15, 150);
            this.lblCBSProxyPassword.Name = "lblCBSProxyPassword";
            this.lblCBSProxyPassword.Size = new System.Drawing.Size(53, 13);
            this.lblCBSProxyPassword.TabIndex = 12;
            this.lblCBSProxyPassword.Text = "Password";
            // 
            // txtCBSProxyUserName
            // 
            this.txtCBSProxyUserName.Location = new System.Drawing.Point(79, 120);
            this.txtCBSProxyUserName.MaxLength = 100;
            this.txtCBSProxyUserName.Name = "txtCBSProxyUserName";
            this.txtCBSProxyUserName.Size = new System.Drawing.Size(134, 20);
            this.txtCBSProxyUserName.TabIndex = 11;
            this.txtCBSProxyUserName.TextChanged += new System.EventHandler(this.OnOperatorProxyConfigChange);
            // 
            // lblCBSProxyUserName
            // 
            this.lblCBSProxyUserName.AutoSize = true;
            this.lblCBSProxyUserName.Location = new System.Drawing.Point(15, 124);
            this.lblCBSProxyUserName.Name = "lblCBSProxyUserName";
            this.lblCBSProxyUserName.Size = new System.Drawing.Size(60, 13);
            this.lblCBSProxyUserName.TabIndex = 10;
            this.lblCBSProxyUserName.Text = "User Name";
            // 
            // chkCBSUseDefaultCredentials
            // 
            this.chkCBSUseDefaultCredentials.AutoSize = true;
            this.chkCBSUseDefaultCredentials.Location = new System.Drawing.Point(18, 98);
            this.chkCBSUseDefaultCredentials.Name = "chkCBSUseDefaultCredentials";
            this.chkCBSUseDefaultCredentials.Size = new System.Drawing.Size(137, 17);
            this.chkCBSUseDefaultCredentials.TabIndex = 9;
            this.chkCBSUseDefaultCredentials.Text = "Use Default Credentials";
            this.chkCBSUseDefaultCredentials.UseVisualStyleBackColor = true;
            this.chkCBSUseDefaultCredentials.CheckedChanged += new System.EventHandler(this.chkCBSUseDefaultCredentials_CheckedChanged);
            this.chkCBSUseDefaultCredentials.CheckStateChanged += new System.EventHandler(this.OnOperatorProxyConfigChange);
            // 
            // txtCBSProxyPort
            // 
            this.txtCBSProxyPort.Location = new System.Drawing.Point(79, 64);
            this.txtCBSProxyPort.MaxLength = 5;
            this.txtCBSProxyPort.Name = "txtCBSProxyPort";
            this.txtCBSProxyPort.Size = new System.Drawing.Size(85, 20);
            this.txtCBSProxyPort.TabIndex = 8;
            this.txtCBSProxyPort.TextChanged += new System.EventHandler(this.OnWebProxyConfigChange);
            this.txtCBSProxyPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCBSProxyPort_KeyPress);
            // 
            // lblCBSProxyPort
            // 
            this.lblCBSProxyPort.AutoSize = true;
            this.lblCBSProxyPort.Location = new System.Drawing.Point(15, 67);
            this.lblCBSProxyPort.Name = "lblCBSProxyPort";
            this.lblCBSProxyPort.Size = new System.Drawing.Size(26, 13);
            this.lblCBSProxyPort.TabIndex = 7;
            this.lblCBSProxyPort.Text = "Port";
            // 
            // txtCBSProxyURL
            // 
            this.txtCBSProxyURL.Location = new System.Drawing.Point(79, 38);
            this.txtCBSProxyURL.MaxLength = 255;
            this.txtCBSProxyURL.Name = "txtCBSProxyURL";
            this.txtCBSProxyURL.Size = new System.Drawing.Size(397, 20);
            this.txtCBSProxyURL.TabIndex = 6;
            this.txtCBSProxyURL.TextChanged += new System.EventHandler(this.OnWebProxyConfigChange);
            // 
            // lblCBSProxyURL
            // 
            this.lblCBSProxyURL.AutoSize = true;
            this.lblCBSProxyURL.Location = new System.Drawing.Point(15, 45);
            this.lblCBSProxyURL.Name = "lblCBSProxyURL";
            this.lblCBSProxyURL.Size = new System.Drawing.Size(29, 13);
            this.lblCBSProxyURL.TabIndex = 5;
            this.lblCBSProxyURL.Text = "URL";
            // 
            // chkCBSUseProxy
            // 
            this.chkCBSUseProxy.AutoSize = true;
            this.chkCBSUseProxy.Location = new System.Drawing.Point(18, 19);
            this.chkCBSUseProxy.Name = "chkCBSUseProxy";
            this.chkCBSUseProxy.Size = new System.Drawing.Size(74, 17);
            this.chkCBSUseProxy.TabIndex = 0;
            this.chkCBSUseProxy.Text = "Use Proxy";
            this.chkCBSUseProxy.UseVisualStyleBackColor = true;
            this.chkCBSUseProxy.CheckedChanged += new System.EventHandler(this.chkCBSUseProxy_CheckedChanged);
            this.chkCBSUseProxy.CheckStateChanged += new System.EventHandler(this.OnWebProxyConfigChange);
            // 
            // tbpCBS
            // 
            this.tbpCBS.Controls.Add(this.gbCBSHelpContent);
            this.tbpCBS.Controls.Add(this.gbCBSServiceDetails);
            this.tbpCBS.ImageIndex = 0;
            this.tbpCBS.Location = new System.Drawing.Point(154, 4);
            this.tbpCBS.Name = "tbpCBS";
            this.tbpCBS.Size = new System.Drawing.Size(574, 396);
            this.tbpCBS.TabIndex = 15;
            this.tbpCBS.Text = "RPS Cloud";
            this.tbpCBS.UseVisualStyleBackColor = true;
            // 
            // gbCBSHelpContent
            // 
            this.gbCBSHelpContent.Controls.Add(this.rtfCBSHelpContent_4);
            this.gbCBSHelpContent.Controls.Add(this.rtfCBSHelpContent_3);
            this.gbCBSHelpContent.Controls.Add(this.rtfCBSHelpContent_1);
            this.gbCBSHelpContent.Controls.Add(this.rtfCBSHelpContent_2);
            this.gbCBSHelpContent.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbCBSHelpContent.Location = new System.Drawing.Point(27, 130);
            this.gbCBSHelpContent.Name = "gbCBSHelpContent";
            this.gbCBSHelpContent.Size = new System.Drawing.Size(521, 263);
            this.gbCBSHelpContent.TabIndex = 7;
            this.gbCBSHelpContent.TabStop = false;
            this.gbCBSHelpContent.Text = "Quick Help";
            // 
            // rtfCBSHelpContent_4
            // 
            this.rtfCBSHelpContent_4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfCBSHelpContent_4.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtfCBSHelpContent_4.Location = new System.Drawing.Point(6, 156);
            this.rtfCBSHelpContent_4.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.rtfCBSHelpContent_4.Name = "rtfCBSHelpContent_4";
            this.rtfCBSHelpContent_4.ReadOnly = true;
            this.rtfCBSHelpContent_4.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtfCBSHelpContent_4.Size = new System.Drawing.Size(509, 80);
            this.rtfCBSHelpContent_4.TabIndex = 13;
            this.rtfCBSHelpContent_4.Text = "";
            this.rtfCBSHelpContent_4.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // rtfCBSHelpContent_3
            // 
            this.rtfCBSHelpContent_3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfCBSHelpContent_3.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtfCBSHelpContent_3.Location = new System.Drawing.Point(6, 108);
            this.rtfCBSHelpContent_3.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.rtfCBSHelpContent_3.Name = "rtfCBSHelpContent_3";
            this.rtfCBSHelpContent_3.ReadOnly = true;
            this.rtfCBSHelpContent_3.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtfCBSHelpContent_3.Size = new System.Drawing.Size(509, 40);
            this.rtfCBSHelpContent_3.TabIndex = 12;
            this.rtfCBSHelpContent_3.Text = "";
            this.rtfCBSHelpContent_3.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // rtfCBSHelpContent_1
            // 
            this.rtfCBSHelpContent_1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfCBSHelpContent_1.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtfCBSHelpContent_1.Location = new System.Drawing.Point(6, 20);
            this.rtfCBSHelpContent_1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.rtfCBSHelpContent_1.Name = "rtfCBSHelpContent_1";
            this.rtfCBSHelpContent_1.ReadOnly = true;
            this.rtfCBSHelpContent_1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtfCBSHelpContent_1.Size = new System.Drawing.Size(509, 33);
            this.rtfCBSHelpContent_1.TabIndex = 11;
            this.rtfCBSHelpContent_1.Text = "";
            this.rtfCBSHelpContent_1.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // rtfCBSHelpContent_2
            // 
            this.rtfCBSHelpContent_2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfCBSHelpContent_2.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtfCBSHelpContent_2.Location = new System.Drawing.Point(6, 61);
            this.rtfCBSHelpContent_2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.rtfCBSHelpContent_2.Name = "rtfCBSHelpContent_2";
            this.rtfCBSHelpContent_2.ReadOnly = true;
            this.rtfCBSHelpContent_2.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtfCBSHelpContent_2.Size = new System.Drawing.Size(509, 40);
            this.rtfCBSHelpContent_2.TabIndex = 10;
            this.rtfCBSHelpContent_2.Text = "";
            this.rtfCBSHelpContent_2.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtfCBSHelpContent_2_LinkClicked);
            this.rtfCBSHelpContent_2.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // gbCBSServiceDetails
            // 
            this.gbCBSServiceDetails.Controls.Add(this.btnCBSDetailsTest);
            this.gbCBSServiceDetails.Controls.Add(this.txtCBSPassword);
            this.gbCBSServiceDetails.Controls.Add(this.txtCBSDealerID);
            this.gbCBSServiceDetails.Controls.Add(this.lblCBSEmailID);
            this.gbCBSServiceDetails.Controls.Add(this.lblCBSPassword);
            this.gbCBSServiceDetails.Location = new System.Drawing.Point(27, 24);
            this.gbCBSServiceDetails.Name = "gbCBSServiceDetails";
            this.gbCBSServiceDetails.Size = new System.Drawing.Size(521, 100);
            this.gbCBSServiceDetails.TabIndex = 5;
            this.gbCBSServiceDetails.TabStop = false;
            this.gbCBSServiceDetails.Text = "RPS Cloud Service Details";
            // 
            // btnCBSDetailsTest
            // 
            this.btnCBSDetailsTest.Location = new System.Drawing.Point(312, 53);
            this.btnCBSDetailsTest.Name = "btnCBSDetailsTest";
            this.btnCBSDetailsTest.Size = new System.Drawing.Size(62, 23);
            this.btnCBSDetailsTest.TabIndex = 6;
            this.btnCBSDetailsTest.Text = "Test";
            this.btnCBSDetailsTest.UseVisualStyleBackColor = true;
            this.btnCBSDetailsTest.Click += new System.EventHandler(this.btnCBSDetailsTest_Click);
            // 
            // txtCBSPassword
            // 
            this.txtCBSPassword.Location = new System.Drawing.Point(74, 60);
            this.txtCBSPassword.MaxLength = 100;
            this.txtCBSPassword.Name = "txtCBSPassword";
            this.txtCBSPassword.PasswordChar = '*';
            this.txtCBSPassword.Size = new System.Drawing.Size(190, 20);
            this.txtCBSPassword.TabIndex = 5;
            this.txtCBSPassword.TextChanged += new System.EventHandler(this.OnCBSTextChange);
            // 
            // txtCBSDealerID
            // 
            this.txtCBSDealerID.Location = new System.Drawing.Point(74, 30);
            this.txtCBSDealerID.MaxLength = 100;
            this.txtCBSDealerID.Name = "txtCBSDealerID";
            this.txtCBSDealerID.Size = new System.Drawing.Size(190, 20);
            this.txtCBSDealerID.TabIndex = 4;
            this.txtCBSDealerID.TextChanged += new System.EventHandler(this.OnCBSTextChange);
            // 
            // lblCBSEmailID
            // 
            this.lblCBSEmailID.AutoSize = true;
            this.lblCBSEmailID.Location = new System.Drawing.Point(10, 33);
            this.lblCBSEmailID.Name = "lblCBSEmailID";
            this.lblCBSEmailID.Size = new System.Drawing.Size(35, 13);
            this.lblCBSEmailID.TabIndex = 2;
            this.lblCBSEmailID.Text = "Email";
            // 
            // lblCBSPassword
            // 
            this.lblCBSPassword.AutoSize = true;
            this.lblCBSPassword.Location = new System.Drawing.Point(10, 63);
            this.lblCBSPassword.Name = "lblCBSPassword";
            this.lblCBSPassword.Size = new System.Drawing.Size(53, 13);
            this.lblCBSPassword.TabIndex = 3;
            this.lblCBSPassword.Text = "Password";
            // 
            // tbpCellular
            // 
            this.tbpCellular.Controls.Add(this.gbCellularHelpContent);
            this.tbpCellular.Controls.Add(this.gbWebServiceDetails);
            this.tbpCellular.Location = new System.Drawing.Point(154, 4);
            this.tbpCellular.Name = "tbpCellular";
            this.tbpCellular.Padding = new System.Windows.Forms.Padding(3);
            this.tbpCellular.Size = new System.Drawing.Size(574, 396);
            this.tbpCellular.TabIndex = 13;
            this.tbpCellular.Tag = "52";
            this.tbpCellular.Text = "Cellular";
            this.tbpCellular.UseVisualStyleBackColor = true;
            // 
            // gbCellularHelpContent
            // 
            this.gbCellularHelpContent.Controls.Add(this.rtfCellularHelpContent2);
            this.gbCellularHelpContent.Controls.Add(this.rtfCellularHelpContent);
            this.gbCellularHelpContent.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbCellularHelpContent.Location = new System.Drawing.Point(15, 159);
            this.gbCellularHelpContent.Name = "gbCellularHelpContent";
            this.gbCellularHelpContent.Size = new System.Drawing.Size(521, 231);
            this.gbCellularHelpContent.TabIndex = 8;
            this.gbCellularHelpContent.TabStop = false;
            this.gbCellularHelpContent.Text = "Quick Help";
            // 
            // rtfCellularHelpContent2
            // 
            this.rtfCellularHelpContent2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfCellularHelpContent2.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtfCellularHelpContent2.Location = new System.Drawing.Point(6, 100);
            this.rtfCellularHelpContent2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.rtfCellularHelpContent2.Name = "rtfCellularHelpContent2";
            this.rtfCellularHelpContent2.ReadOnly = true;
            this.rtfCellularHelpContent2.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtfCellularHelpContent2.Size = new System.Drawing.Size(509, 70);
            this.rtfCellularHelpContent2.TabIndex = 19;
            this.rtfCellularHelpContent2.Text = "";
            this.rtfCellularHelpContent2.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // rtfCellularHelpContent
            // 
            this.rtfCellularHelpContent.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfCellularHelpContent.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtfCellularHelpContent.Location = new System.Drawing.Point(6, 22);
            this.rtfCellularHelpContent.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.rtfCellularHelpContent.Name = "rtfCellularHelpContent";
            this.rtfCellularHelpContent.ReadOnly = true;
            this.rtfCellularHelpContent.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtfCellularHelpContent.Size = new System.Drawing.Size(509, 70);
            this.rtfCellularHelpContent.TabIndex = 18;
            this.rtfCellularHelpContent.Text = "";
            this.rtfCellularHelpContent.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtfCellularHelpContent_LinkClicked);
            this.rtfCellularHelpContent.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // gbWebServiceDetails
            // 
            this.gbWebServiceDetails.Controls.Add(this.txtWSPartnerID);
            this.gbWebServiceDetails.Controls.Add(this.btnTest);
            this.gbWebServiceDetails.Controls.Add(this.lblPartnerID);
            this.gbWebServiceDetails.Controls.Add(this.txtWSPassword);
            this.gbWebServiceDetails.Controls.Add(this.txtWSUserName);
            this.gbWebServiceDetails.Controls.Add(this.lblUserName);
            this.gbWebServiceDetails.Controls.Add(this.lblPassword);
            this.gbWebServiceDetails.Location = new System.Drawing.Point(15, 13);
            this.gbWebServiceDetails.Name = "gbWebServiceDetails";
            this.gbWebServiceDetails.Size = new System.Drawing.Size(521, 140);
            this.gbWebServiceDetails.TabIndex = 3;
            this.gbWebServiceDetails.TabStop = false;
            this.gbWebServiceDetails.Text = "Web Service";
            // 
            // txtWSPartnerID
            // 
            this.txtWSPartnerID.Location = new System.Drawing.Point(101, 93);
            this.txtWSPartnerID.MaxLength = 32;
            this.txtWSPartnerID.Name = "txtWSPartnerID";
            this.txtWSPartnerID.Size = new System.Drawing.Size(164, 20);
            this.txtWSPartnerID.TabIndex = 7;
            this.txtWSPartnerID.TextChanged += new System.EventHandler(this.OnCellularTextChange);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(324, 54);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(62, 23);
            this.btnTest.TabIndex = 2;
            this.btnTest.Text = "Test";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.OnCellularTestClick);
            // 
            // lblPartnerID
            // 
            this.lblPartnerID.AutoSize = true;
            this.lblPartnerID.Location = new System.Drawing.Point(16, 96);
            this.lblPartnerID.Name = "lblPartnerID";
            this.lblPartnerID.Size = new System.Drawing.Size(55, 13);
            this.lblPartnerID.TabIndex = 6;
            this.lblPartnerID.Text = "Partner ID";
            // 
            // txtWSPassword
            // 
            this.txtWSPassword.Location = new System.Drawing.Point(101, 61);
            this.txtWSPassword.MaxLength = 100;
            this.txtWSPassword.Name = "txtWSPassword";
            this.txtWSPassword.PasswordChar = '*';
            this.txtWSPassword.Size = new System.Drawing.Size(164, 20);
            this.txtWSPassword.TabIndex = 5;
            this.txtWSPassword.TextChanged += new System.EventHandler(this.OnCellularTextChange);
            // 
            // txtWSUserName
            // 
            this.txtWSUserName.Location = new System.Drawing.Point(101, 30);
            this.txtWSUserName.MaxLength = 100;
            this.txtWSUserName.Name = "txtWSUserName";
            this.txtWSUserName.Size = new System.Drawing.Size(164, 20);
            this.txtWSUserName.TabIndex = 4;
            this.txtWSUserName.TextChanged += new System.EventHandler(this.OnCellularTextChange);
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(16, 33);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(60, 13);
            this.lblUserName.TabIndex = 2;
            this.lblUserName.Text = "User Name";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(16, 64);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 3;
            this.lblPassword.Text = "Password";
            // 
            // tbpVPN
            // 
            this.tbpVPN.Controls.Add(this.gbquickhelpVPN);
            this.tbpVPN.Controls.Add(this.btnDelete);
            this.tbpVPN.Controls.Add(this.dgVPNDetails);
            this.tbpVPN.Controls.Add(this.btnEdit);
            this.tbpVPN.Controls.Add(this.btnAdd);
            this.tbpVPN.Location = new System.Drawing.Point(154, 4);
            this.tbpVPN.Name = "tbpVPN";
            this.tbpVPN.Padding = new System.Windows.Forms.Padding(3);
            this.tbpVPN.Size = new System.Drawing.Size(574, 396);
            this.tbpVPN.TabIndex = 14;
            this.tbpVPN.Tag = "68";
            this.tbpVPN.Text = "VPN Address List";
            this.tbpVPN.UseVisualStyleBackColor = true;
            // 
            // gbquickhelpVPN
            // 
            this.gbquickhelpVPN.Controls.Add(this.rtfVPNNameHelpContent);
            this.gbquickhelpVPN.Controls.Add(this.rtfVPNConnectionNameHelpContent);
            this.gbquickhelpVPN.Location = new System.Drawing.Point(23, 283);
            this.gbquickhelpVPN.Name = "gbquickhelpVPN";
            this.gbquickhelpVPN.Size = new System.Drawing.Size(532, 107);
            this.gbquickhelpVPN.TabIndex = 11;
            this.gbquickhelpVPN.TabStop = false;
            this.gbquickhelpVPN.Text = "Quick Help";
            // 
            // rtfVPNNameHelpContent
            // 
            this.rtfVPNNameHelpContent.BackColor = System.Drawing.SystemColors.Control;
            this.rtfVPNNameHelpContent.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfVPNNameHelpContent.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtfVPNNameHelpContent.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtfVPNNameHelpContent.Location = new System.Drawing.Point(6, 62);
            this.rtfVPNNameHelpContent.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.rtfVPNNameHelpContent.Name = "rtfVPNNameHelpContent";
            this.rtfVPNNameHelpContent.ReadOnly = true;
            this.rtfVPNNameHelpContent.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtfVPNNameHelpContent.Size = new System.Drawing.Size(520, 36);
            this.rtfVPNNameHelpContent.TabIndex = 1;
            this.rtfVPNNameHelpContent.Text = "";
            this.rtfVPNNameHelpContent.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // rtfVPNConnectionNameHelpContent
            // 
            this.rtfVPNConnectionNameHelpContent.BackColor = System.Drawing.SystemColors.Control;
            this.rtfVPNConnectionNameHelpContent.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfVPNConnectionNameHelpContent.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtfVPNConnectionNameHelpContent.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtfVPNConnectionNameHelpContent.Location = new System.Drawing.Point(6, 19);
            this.rtfVPNConnectionNameHelpContent.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.rtfVPNConnectionNameHelpContent.Name = "rtfVPNConnectionNameHelpContent";
            this.rtfVPNConnectionNameHelpContent.ReadOnly = true;
            this.rtfVPNConnectionNameHelpContent.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtfVPNConnectionNameHelpContent.Size = new System.Drawing.Size(520, 40);
            this.rtfVPNConnectionNameHelpContent.TabIndex = 0;
            this.rtfVPNConnectionNameHelpContent.Text = "";
            this.rtfVPNConnectionNameHelpContent.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(469, 113);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(65, 23);
            this.btnDelete.TabIndex = 10;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.OnVPNDeleteClick);
            // 
            // dgVPNDetails
            // 
            this.dgVPNDetails.AllowSorting = false;
            this.dgVPNDetails.CaptionVisible = false;
            this.dgVPNDetails.DataMember = "";
            this.dgVPNDetails.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgVPNDetails.Location = new System.Drawing.Point(24, 24);
            this.dgVPNDetails.Name = "dgVPNDetails";
            this.dgVPNDetails.RowHeadersVisible = false;
            this.dgVPNDetails.Size = new System.Drawing.Size(418, 250);
            this.dgVPNDetails.TabIndex = 10;
            this.dgVPNDetails.DoubleClick += new System.EventHandler(this.dgVPNDetails_DoubleClick);
            this.dgVPNDetails.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgVPNDetails_MouseDown);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(469, 69);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(65, 23);
            this.btnEdit.TabIndex = 9;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.OnEditClick);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(469, 24);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(65, 23);
            this.btnAdd.TabIndex = 8;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.OnAddClick);
            // 
            // tbpUOM
            // 
            this.tbpUOM.Controls.Add(this.gbUnattended);
            this.tbpUOM.Controls.Add(this.udRingCount);
            this.tbpUOM.Controls.Add(this.lblRingCount);
            this.tbpUOM.Controls.Add(this.lblUOM_UON_Info);
            this.tbpUOM.Controls.Add(this.cboCOMPort);
            this.tbpUOM.Controls.Add(this.lblComPort);
            this.tbpUOM.Controls.Add(this.txtNetworkPort);
            this.tbpUOM.Controls.Add(this.txtResetString);
            this.tbpUOM.Controls.Add(this.txtInitString);
            this.tbpUOM.Controls.Add(this.lblNetworkPort);
            this.tbpUOM.Controls.Add(this.lblInitString);
            this.tbpUOM.Controls.Add(this.lblResetString);
            this.tbpUOM.Controls.Add(this.dgUOMModem);
            this.tbpUOM.Controls.Add(this.btnUOMModemEdit);
            this.tbpUOM.Controls.Add(this.btnGlobalSettings);
            this.tbpUOM.Controls.Add(this.btnUOMSelectModem);
            this.tbpUOM.Controls.Add(this.btnPanelSettings);
            this.tbpUOM.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbpUOM.Location = new System.Drawing.Point(154, 4);
            this.tbpUOM.Name = "tbpUOM";
            this.tbpUOM.Size = new System.Drawing.Size(574, 396);
            this.tbpUOM.TabIndex = 6;
            this.tbpUOM.Tag = "38";
            this.tbpUOM.Text = "Unattended";
            this.tbpUOM.UseVisualStyleBackColor = true;
            // 
            // gbUnattended
            // 
            this.gbUnattended.Controls.Add(this.txtUnattendedConnections);
            this.gbUnattended.Controls.Add(this.lblSimultaneousConnectionsAllowed);
            this.gbUnattended.Location = new System.Drawing.Point(24, 321);
            this.gbUnattended.Name = "gbUnattended";
            this.gbUnattended.Size = new System.Drawing.Size(523, 56);
            this.gbUnattended.TabIndex = 54;
            this.gbUnattended.TabStop = false;
            this.gbUnattended.Text = "Unattended";
            // 
            // txtUnattendedConnections
            // 
            this.txtUnattendedConnections.Location = new System.Drawing.Point(335, 19);
            this.txtUnattendedConnections.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.txtUnattendedConnections.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtUnattendedConnections.Name = "txtUnattendedConnections";
            this.txtUnattendedConnections.Size = new System.Drawing.Size(56, 20);
            this.txtUnattendedConnections.TabIndex = 13;
            this.txtUnattendedConnections.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtUnattendedConnections.TextChanged += new System.EventHandler(this.txtUnattendedConnections_TextChanged);
            this.txtUnattendedConnections.ValueChanged += new System.EventHandler(this.Data_Changed);
            // 
            // lblSimultaneousConnectionsAllowed
            // 
            this.lblSimultaneousConnectionsAllowed.Location = new System.Drawing.Point(16, 19);
            this.lblSimultaneousConnectionsAllowed.Name = "lblSimultaneousConnectionsAllowed";
            this.lblSimultaneousConnectionsAllowed.Size = new System.Drawing.Size(238, 23);
            this.lblSimultaneousConnectionsAllowed.TabIndex = 11;
            this.lblSimultaneousConnectionsAllowed.Text = "Simultaneous Connections Allowed: ";
            this.lblSimultaneousConnectionsAllowed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // udRingCount
            // 
            this.udRingCount.BackColor = System.Drawing.SystemColors.Window;
            this.udRingCount.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udRingCount.Location = new System.Drawing.Point(168, 255);
            this.udRingCount.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.udRingCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udRingCount.Name = "udRingCount";
            this.udRingCount.Size = new System.Drawing.Size(77, 20);
            this.udRingCount.TabIndex = 52;
            this.udRingCount.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.udRingCount.Visible = false;
            // 
            // lblRingCount
            // 
            this.lblRingCount.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRingCount.Location = new System.Drawing.Point(24, 254);
            this.lblRingCount.Name = "lblRingCount";
            this.lblRingCount.Size = new System.Drawing.Size(88, 24);
            this.lblRingCount.TabIndex = 53;
            this.lblRingCount.Text = "Ring Count:";
            this.lblRingCount.Visible = false;
            // 
            // lblUOM_UON_Info
            // 
            this.lblUOM_UON_Info.AutoSize = true;
            this.lblUOM_UON_Info.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUOM_UON_Info.Location = new System.Drawing.Point(24, 11);
            this.lblUOM_UON_Info.Name = "lblUOM_UON_Info";
            this.lblUOM_UON_Info.Size = new System.Drawing.Size(153, 13);
            this.lblUOM_UON_Info.TabIndex = 13;
            this.lblUOM_UON_Info.Text = "Available COM Ports/Addresses:";
            // 
            // cboCOMPort
            // 
            this.cboCOMPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCOMPort.FormattingEnabled = true;
            this.cboCOMPort.Location = new System.Drawing.Point(168, 198);
            this.cboCOMPort.Name = "cboCOMPort";
            this.cboCOMPort.Size = new System.Drawing.Size(77, 21);
            this.cboCOMPort.TabIndex = 6;
            this.cboCOMPort.SelectedIndexChanged += new System.EventHandler(this.UOM_DataChanged);
            // 
            // lblComPort
            // 
            this.lblComPort.Location = new System.Drawing.Point(24, 201);
            this.lblComPort.Name = "lblComPort";
            this.lblComPort.Size = new System.Drawing.Size(136, 20);
            this.lblComPort.TabIndex = 5;
            this.lblComPort.Text = "Com Port Used";
            // 
            // txtNetworkPort
            // 
            this.txtNetworkPort.Location = new System.Drawing.Point(168, 225);
            this.txtNetworkPort.MaxLength = 5;
            this.txtNetworkPort.Name = "txtNetworkPort";
            this.txtNetworkPort.Size = new System.Drawing.Size(77, 20);
            this.txtNetworkPort.TabIndex = 8;
            this.txtNetworkPort.TextChanged += new System.EventHandler(this.UOM_DataChanged);
            // 
            // txtResetString
            // 
            this.txtResetString.Location = new System.Drawing.Point(168, 146);
            this.txtResetString.MaxLength = 10;
            this.txtResetString.Name = "txtResetString";
            this.txtResetString.Size = new System.Drawing.Size(311, 20);
            this.txtResetString.TabIndex = 2;
            this.txtResetString.TextChanged += new System.EventHandler(this.UOM_DataChanged);
            // 
            // txtInitString
            // 
            this.txtInitString.Location = new System.Drawing.Point(168, 172);
            this.txtInitString.MaxLength = 255;
            this.txtInitString.Name = "txtInitString";
            this.txtInitString.Size = new System.Drawing.Size(311, 20);
            this.txtInitString.TabIndex = 4;
            this.txtInitString.TextChanged += new System.EventHandler(this.UOM_DataChanged);
            // 
            // lblNetworkPort
            // 
            this.lblNetworkPort.Location = new System.Drawing.Point(24, 225);
            this.lblNetworkPort.Name = "lblNetworkPort";
            this.lblNetworkPort.Size = new System.Drawing.Size(136, 20);
            this.lblNetworkPort.TabIndex = 7;
            this.lblNetworkPort.Text = "Network Port Used";
            // 
            // lblInitString
            // 
            this.lblInitString.Location = new System.Drawing.Point(24, 172);
            this.lblInitString.Name = "lblInitString";
            this.lblInitString.Size = new System.Drawing.Size(136, 20);
            this.lblInitString.TabIndex = 3;
            this.lblInitString.Text = "Init String:";
            // 
            // lblResetString
            // 
            this.lblResetString.Location = new System.Drawing.Point(24, 146);
            this.lblResetString.Name = "lblResetString";
            this.lblResetString.Size = new System.Drawing.Size(136, 20);
            this.lblResetString.TabIndex = 1;
            this.lblResetString.Text = "Reset String:";
            // 
            // dgUOMModem
            // 
            this.dgUOMModem.AllowSorting = false;
            this.dgUOMModem.CaptionVisible = false;
            this.dgUOMModem.DataMember = "";
            this.dgUOMModem.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgUOMModem.Location = new System.Drawing.Point(24, 37);
            this.dgUOMModem.Name = "dgUOMModem";
            this.dgUOMModem.RowHeadersVisible = false;
            this.dgUOMModem.Size = new System.Drawing.Size(523, 103);
            this.dgUOMModem.TabIndex = 0;
            this.dgUOMModem.Click += new System.EventHandler(this.dgUOMModem_Click);
            this.dgUOMModem.DoubleClick += new System.EventHandler(this.dgUOMModem_DoubleClick);
            // 
            // btnUOMModemEdit
            // 
            this.btnUOMModemEdit.Location = new System.Drawing.Point(359, 220);
            this.btnUOMModemEdit.Name = "btnUOMModemEdit";
            this.btnUOMModemEdit.Size = new System.Drawing.Size(120, 23);
            this.btnUOMModemEdit.TabIndex = 12;
            this.btnUOMModemEdit.Text = "Edit";
            this.btnUOMModemEdit.Visible = false;
            this.btnUOMModemEdit.Click += new System.EventHandler(this.btnUOMModemEdit_Click);
            // 
            // btnGlobalSettings
            // 
            this.btnGlobalSettings.Location = new System.Drawing.Point(172, 282);
            this.btnGlobalSettings.Name = "btnGlobalSettings";
            this.btnGlobalSettings.Size = new System.Drawing.Size(187, 23);
            this.btnGlobalSettings.TabIndex = 10;
            this.btnGlobalSettings.Text = "View/Modify Init String Global Settings";
            this.btnGlobalSettings.Click += new System.EventHandler(this.btnGlobalSettings_Click);
            // 
            // btnUOMSelectModem
            // 
            this.btnUOMSelectModem.Location = new System.Drawing.Point(24, 282);
            this.btnUOMSelectModem.Name = "btnUOMSelectModem";
            this.btnUOMSelectModem.Size = new System.Drawing.Size(140, 23);
            this.btnUOMSelectModem.TabIndex = 9;
            this.btnUOMSelectModem.Text = "Make Current";
            this.btnUOMSelectModem.Click += new System.EventHandler(this.btnUOMSelectModem_Click);
            // 
            // btnPanelSettings
            // 
            this.btnPanelSettings.Location = new System.Drawing.Point(365, 282);
            this.btnPanelSettings.Name = "btnPanelSettings";
            this.btnPanelSettings.Size = new System.Drawing.Size(182, 23);
            this.btnPanelSettings.TabIndex = 11;
            this.btnPanelSettings.Text = "View/Modify Panel Init String Settings";
            this.btnPanelSettings.Click += new System.EventHandler(this.btnPanelSettings_Click);
            // 
            // tbpNetworkProtocol
            // 
            this.tbpNetworkProtocol.Controls.Add(this.gbNetworkProtocolHelpContent);
            this.tbpNetworkProtocol.Controls.Add(this.gbNetworkProtocolDetails);
            this.tbpNetworkProtocol.Location = new System.Drawing.Point(154, 4);
            this.tbpNetworkProtocol.Name = "tbpNetworkProtocol";
            this.tbpNetworkProtocol.Padding = new System.Windows.Forms.Padding(3);
            this.tbpNetworkProtocol.Size = new System.Drawing.Size(574, 396);
            this.tbpNetworkProtocol.TabIndex = 17;
            this.tbpNetworkProtocol.Text = "Network Protocol";
            this.tbpNetworkProtocol.UseVisualStyleBackColor = true;
            // 
            // gbNetworkProtocolHelpContent
            // 
            this.gbNetworkProtocolHelpContent.Controls.Add(this.rtfNetworkProtocolHelpContent_2);
            this.gbNetworkProtocolHelpContent.Controls.Add(this.rtfNetworkProtocolHelpContent_1);
            this.gbNetworkProtocolHelpContent.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbNetworkProtocolHelpContent.Location = new System.Drawing.Point(21, 175);
            this.gbNetworkProtocolHelpContent.Name = "gbNetworkProtocolHelpContent";
            this.gbNetworkProtocolHelpContent.Size = new System.Drawing.Size(521, 188);
            this.gbNetworkProtocolHelpContent.TabIndex = 8;
            this.gbNetworkProtocolHelpContent.TabStop = false;
            this.gbNetworkProtocolHelpContent.Text = "Quick Help";
            // 
            // rtfNetworkProtocolHelpContent_2
            // 
            this.rtfNetworkProtocolHelpContent_2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfNetworkProtocolHelpContent_2.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtfNetworkProtocolHelpContent_2.Location = new System.Drawing.Point(6, 93);
            this.rtfNetworkProtocolHelpContent_2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.rtfNetworkProtocolHelpContent_2.Name = "rtfNetworkProtocolHelpContent_2";
            this.rtfNetworkProtocolHelpContent_2.ReadOnly = true;
            this.rtfNetworkProtocolHelpContent_2.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtfNetworkProtocolHelpContent_2.Size = new System.Drawing.Size(509, 40);
            this.rtfNetworkProtocolHelpContent_2.TabIndex = 11;
            this.rtfNetworkProtocolHelpContent_2.TabStop = false;
            this.rtfNetworkProtocolHelpContent_2.Text = "";
            this.rtfNetworkProtocolHelpContent_2.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // rtfNetworkProtocolHelpContent_1
            // 
            this.rtfNetworkProtocolHelpContent_1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfNetworkProtocolHelpContent_1.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtfNetworkProtocolHelpContent_1.Location = new System.Drawing.Point(6, 33);
            this.rtfNetworkProtocolHelpContent_1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.rtfNetworkProtocolHelpContent_1.Name = "rtfNetworkProtocolHelpContent_1";
            this.rtfNetworkProtocolHelpContent_1.ReadOnly = true;
            this.rtfNetworkProtocolHelpContent_1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtfNetworkProtocolHelpContent_1.Size = new System.Drawing.Size(509, 52);
            this.rtfNetworkProtocolHelpContent_1.TabIndex = 10;
            this.rtfNetworkProtocolHelpContent_1.TabStop = false;
            this.rtfNetworkProtocolHelpContent_1.Text = "";
            this.rtfNetworkProtocolHelpContent_1.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // gbNetworkProtocolDetails
            // 
            this.gbNetworkProtocolDetails.Controls.Add(this.rbtnNetworkProtocolUDPonly);
            this.gbNetworkProtocolDetails.Controls.Add(this.rbtnNetworkProtocolTCPonly);
            this.gbNetworkProtocolDetails.Controls.Add(this.lblNetworkProtocol);
            this.gbNetworkProtocolDetails.Controls.Add(this.rbtnNetworkProtocolTCPwithfallbacktoUDP);
            this.gbNetworkProtocolDetails.Location = new System.Drawing.Point(21, 16);
            this.gbNetworkProtocolDetails.Name = "gbNetworkProtocolDetails";
            this.gbNetworkProtocolDetails.Size = new System.Drawing.Size(521, 128);
            this.gbNetworkProtocolDetails.TabIndex = 6;
            this.gbNetworkProtocolDetails.TabStop = false;
            this.gbNetworkProtocolDetails.Text = "Network Protocol";
            // 
            // rbtnNetworkProtocolUDPonly
            // 
            this.rbtnNetworkProtocolUDPonly.AutoSize = true;
            this.rbtnNetworkProtocolUDPonly.Checked = true;
            this.rbtnNetworkProtocolUDPonly.Location = new System.Drawing.Point(165, 34);
            this.rbtnNetworkProtocolUDPonly.Name = "rbtnNetworkProtocolUDPonly";
            this.rbtnNetworkProtocolUDPonly.Size = new System.Drawing.Size(70, 17);
            this.rbtnNetworkProtocolUDPonly.TabIndex = 1;
            this.rbtnNetworkProtocolUDPonly.TabStop = true;
            this.rbtnNetworkProtocolUDPonly.Text = "UDP only";
            this.rbtnNetworkProtocolUDPonly.UseVisualStyleBackColor = true;
            this.rbtnNetworkProtocolUDPonly.CheckedChanged += new System.EventHandler(this.rbtnNetworkProtocolUDPonly_CheckedChanged);
            // 
            // rbtnNetworkProtocolTCPonly
            // 
            this.rbtnNetworkProtocolTCPonly.AutoSize = true;
            this.rbtnNetworkProtocolTCPonly.Location = new System.Drawing.Point(165, 80);
            this.rbtnNetworkProtocolTCPonly.Name = "rbtnNetworkProtocolTCPonly";
            this.rbtnNetworkProtocolTCPonly.Size = new System.Drawing.Size(68, 17);
            this.rbtnNetworkProtocolTCPonly.TabIndex = 3;
            this.rbtnNetworkProtocolTCPonly.TabStop = true;
            this.rbtnNetworkProtocolTCPonly.Text = "TCP only";
            this.rbtnNetworkProtocolTCPonly.UseVisualStyleBackColor = true;
            this.rbtnNetworkProtocolTCPonly.CheckedChanged += new System.EventHandler(this.rbtnNetworkProtocolTCPonly_CheckedChanged);
            // 
            // lblNetworkProtocol
            // 
            this.lblNetworkProtocol.AutoSize = true;
            this.lblNetworkProtocol.Location = new System.Drawing.Point(6, 34);
            this.lblNetworkProtocol.Name = "lblNetworkProtocol";
            this.lblNetworkProtocol.Size = new System.Drawing.Size(89, 13);
            this.lblNetworkProtocol.TabIndex = 3;
            this.lblNetworkProtocol.Text = "Network Protocol";
            // 
            // rbtnNetworkProtocolTCPwithfallbacktoUDP
            // 
            this.rbtnNetworkProtocolTCPwithfallbacktoUDP.AutoSize = true;
            this.rbtnNetworkProtocolTCPwithfallbacktoUDP.Location = new System.Drawing.Point(165, 57);
            this.rbtnNetworkProtocolTCPwithfallbacktoUDP.Name = "rbtnNetworkProtocolTCPwithfallbacktoUDP";
            this.rbtnNetworkProtocolTCPwithfallbacktoUDP.Size = new System.Drawing.Size(146, 17);
            this.rbtnNetworkProtocolTCPwithfallbacktoUDP.TabIndex = 2;
            this.rbtnNetworkProtocolTCPwithfallbacktoUDP.TabStop = true;
            this.rbtnNetworkProtocolTCPwithfallbacktoUDP.Text = "TCP with fallback to UDP";
            this.rbtnNetworkProtocolTCPwithfallbacktoUDP.UseVisualStyleBackColor = true;
            this.rbtnNetworkProtocolTCPwithfallbacktoUDP.CheckedChanged += new System.EventHandler(this.rbtnNetworkProtocolTCPwithfallbacktoUDP_CheckedChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tbpFirmware
            // 
            this.tbpFirmware.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbpFirmware.Controls.Add(this.tbFirmware);
            this.tbpFirmware.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbpFirmware.Location = new System.Drawing.Point(4, 25);
            this.tbpFirmware.Name = "tbpFirmware";
            this.tbpFirmware.Size = new System.Drawing.Size(737, 413);
            this.tbpFirmware.TabIndex = 3;
            this.tbpFirmware.Text = "RPS Firmware";
            this.tbpFirmware.UseVisualStyleBackColor = true;
            // 
            // tbFirmware
            // 
            this.tbFirmware.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.tbFirmware.Controls.Add(this.tbpFirmwareFiles);
            this.tbFirmware.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tbFirmware.ItemSize = new System.Drawing.Size(30, 150);
            this.tbFirmware.Location = new System.Drawing.Point(0, 2);
            this.tbFirmware.Multiline = true;
            this.tbFirmware.Name = "tbFirmware";
            this.tbFirmware.SelectedIndex = 0;
            this.tbFirmware.Size = new System.Drawing.Size(732, 404);
            this.tbFirmware.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tbFirmware.TabIndex = 3;
            this.tbFirmware.Tag = "";
            // 
            // tbpFirmwareFiles
            // 
            tbpFirmwareFiles.Controls.Add(btnPanelFWSendStatus);
            tbpFirmwareFiles.Controls.Add(btnConfigurePanelsForFWSend);
            this.tbpFirmwareFiles.Controls.Add(this.dgFirmwareFiles);
            this.tbpFirmwareFiles.Controls.Add(this.btnFirmwareDelete);
            this.tbpFirmwareFiles.Controls.Add(this.btnFirmwareEdit);
            this.tbpFirmwareFiles.Controls.Add(this.btnFirmwareImport);
            this.tbpFirmwareFiles.Location = new System.Drawing.Point(154, 4);
            this.tbpFirmwareFiles.Name = "tbpFirmwareFiles";
            this.tbpFirmwareFiles.Size = new System.Drawing.Size(574, 396);
            this.tbpFirmwareFiles.TabIndex = 15;
            this.tbpFirmwareFiles.Tag = "163";
            this.tbpFirmwareFiles.Text = "Panel Firmware";
            this.tbpFirmwareFiles.UseVisualStyleBackColor = true;
            // 
            // btnPanelFWSendStatus
            // 
            btnPanelFWSendStatus.Enabled = false;
            btnPanelFWSendStatus.Location = new Point(424, 333);
            btnPanelFWSendStatus.Name = "btnPanelFWSendStatus";
            btnPanelFWSendStatus.Size = new Size(126, 35);
            btnPanelFWSendStatus.TabIndex = 8;
            btnPanelFWSendStatus.Text = "";
            btnPanelFWSendStatus.UseVisualStyleBackColor = true;
            btnPanelFWSendStatus.Click += new EventHandler(btnPanelFWSendStatus_Click);
            // 
            // btnConfigurePanelsForFWSend
            // 
            btnConfigurePanelsForFWSend.Enabled = false;
            btnConfigurePanelsForFWSend.Location = new Point(269, 333);
            btnConfigurePanelsForFWSend.Name = "btnConfigurePanelsForFWSend";
            btnConfigurePanelsForFWSend.Size = new Size(145, 35);
            btnConfigurePanelsForFWSend.TabIndex = 7;
            btnConfigurePanelsForFWSend.Text = "";
            btnConfigurePanelsForFWSend.UseVisualStyleBackColor = true;
            btnConfigurePanelsForFWSend.Click += new EventHandler(btnConfigurePanelsForFWSend_Click);
            // 
            // dgFirmwareFiles
            // 
            this.dgFirmwareFiles.AllowSorting = false;
            this.dgFirmwareFiles.CaptionVisible = false;
            this.dgFirmwareFiles.DataMember = "";
            this.dgFirmwareFiles.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgFirmwareFiles.Location = new System.Drawing.Point(24, 24);
            this.dgFirmwareFiles.Name = "dgFirmwareFiles";
            this.dgFirmwareFiles.Size = new System.Drawing.Size(394, 290);
            this.dgFirmwareFiles.TabIndex = 6;
            dgFirmwareFiles.Click += new EventHandler(dgFirmwareFilesClicked);
            this.dgFirmwareFiles.DoubleClick += new System.EventHandler(this.dgFirmwareFiles_DoubleClick);
            this.dgFirmwareFiles.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgFirmwareFiles_KeyUp);
            this.dgFirmwareFiles.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgFirmwareFiles_MouseDown);
            // 
            // btnFirmwareDelete
            // 
            this.btnFirmwareDelete.Enabled = false;
            this.btnFirmwareDelete.Location = new System.Drawing.Point(439, 97);
            this.btnFirmwareDelete.Name = "btnFirmwareDelete";
            this.btnFirmwareDelete.Size = new System.Drawing.Size(104, 23);
            this.btnFirmwareDelete.TabIndex = 5;
            this.btnFirmwareDelete.Text = "Delete";
            this.btnFirmwareDelete.Click += new System.EventHandler(this.btnFirmwareDelete_Click);
            // 
            // btnFirmwareEdit
            // 
            this.btnFirmwareEdit.Enabled = false;
            this.btnFirmwareEdit.Location = new System.Drawing.Point(439, 61);
            this.btnFirmwareEdit.Name = "btnFirmwareEdit";
            this.btnFirmwareEdit.Size = new System.Drawing.Size(104, 23);
            this.btnFirmwareEdit.TabIndex = 4;
            this.btnFirmwareEdit.Text = "Edit";
            this.btnFirmwareEdit.Click += new System.EventHandler(this.btnFirmwareEdit_Click);
            // 
            // btnFirmwareImport
            // 
            this.btnFirmwareImport.Location = new System.Drawing.Point(439, 26);
            this.btnFirmwareImport.Name = "btnFirmwareImport";
            this.btnFirmwareImport.Size = new System.Drawing.Size(104, 23);
            this.btnFirmwareImport.TabIndex = 3;
            this.btnFirmwareImport.Text = "Import";
            this.btnFirmwareImport.Click += new System.EventHandler(this.btnFirmwareImport_Click);
            // 
            // CConfigurationDialog
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(746, 533);
            this.Controls.Add(this.tbMasterConfig);
            this.Controls.Add(this.chkConf);
            this.Controls.Add(this.chkExpertMode);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.chkShowColors);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CConfigurationDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configuration";
            this.tbMasterConfig.ResumeLayout(false);
            this.tbpWorkStationSpecific.ResumeLayout(false);
            this.tbWorkStationSpecific.ResumeLayout(false);
            this.tbpFileLocations.ResumeLayout(false);
            this.grpODBC.ResumeLayout(false);
            this.grpODBC.PerformLayout();
            this.tbpModem.ResumeLayout(false);
            this.gbModemBusy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtNumberofRetriesForBusy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgModem)).EndInit();
            this.tbpSecurity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSecurity)).EndInit();
            this.tbpCallbackSettings.ResumeLayout(false);
            this.gbCallBackSettingsHelpContent.ResumeLayout(false);
            this.gbCBSGlobalExposedAddress.ResumeLayout(false);
            this.gbCBSGlobalExposedAddress.PerformLayout();
            this.tbponlineservies.ResumeLayout(false);
            this.gpOnlineServicesKey.ResumeLayout(false);
            this.gpOnlineServicesKey.PerformLayout();
            this.gponlineservice.ResumeLayout(false);
            this.gponlineservice.PerformLayout();
            this.tbpPasswordPolicy.ResumeLayout(false);
            this.gbPasswordRules.ResumeLayout(false);
            this.gbPasswordRules.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCounterValidityPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCounterMinimumLength)).EndInit();
            this.tbpGlobalToAllAccounts.ResumeLayout(false);
            this.tbGlobalToAllAccounts.ResumeLayout(false);
            this.tbpDatalock.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgDatalock)).EndInit();
            this.tbpEncryption.ResumeLayout(false);
            this.tbpEncryption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgEncryption)).EndInit();
            this.tbpActivityLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxCount)).EndInit();
            this.tbpCommunication.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtEventWarningTimeout)).EndInit();
            this.gbInactivity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtDisconnectTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDisconnectIn)).EndInit();
            this.tbpDealerInfo.ResumeLayout(false);
            this.gbDealerInfo.ResumeLayout(false);
            this.gbDealerInfo.PerformLayout();
            this.pnlDealerInfo.ResumeLayout(false);
            this.pnlDealerInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogoServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.tbpConnectivity.ResumeLayout(false);
            this.tbConnectivity.ResumeLayout(false);
            this.tbpWebproxy.ResumeLayout(false);
            this.gbWebProxyHelpContent.ResumeLayout(false);
            this.gbCBSWebProxy.ResumeLayout(false);
            this.gbCBSWebProxy.PerformLayout();
            this.tbpCBS.ResumeLayout(false);
            this.gbCBSHelpContent.ResumeLayout(false);
            this.gbCBSServiceDetails.ResumeLayout(false);
            this.gbCBSServiceDetails.PerformLayout();
            this.tbpCellular.ResumeLayout(false);
            this.gbCellularHelpContent.ResumeLayout(false);
            this.gbWebServiceDetails.ResumeLayout(false);
            this.gbWebServiceDetails.PerformLayout();
            this.tbpVPN.ResumeLayout(false);
            this.gbquickhelpVPN.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgVPNDetails)).EndInit();
            this.tbpUOM.ResumeLayout(false);
            this.tbpUOM.PerformLayout();
            this.gbUnattended.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtUnattendedConnections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udRingCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgUOMModem)).EndInit();
            this.tbpNetworkProtocol.ResumeLayout(false);
            this.gbNetworkProtocolHelpContent.ResumeLayout(false);
            this.gbNetworkProtocolDetails.ResumeLayout(false);
            this.gbNetworkProtocolDetails.PerformLayout();
            this.tbpFirmware.ResumeLayout(false);
            this.tbFirmware.ResumeLayout(false);
            this.tbpFirmwareFiles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgFirmwareFiles)).EndInit();
            tbpInstructionSet.ResumeLayout(false);
            tbpInstructionSet.PerformLayout();
            gpReplaceInstruction.ResumeLayout(false);
            gpReplaceInstruction.PerformLayout();
            gpFindInstruction.ResumeLayout(false);
            gpFindInstruction.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
