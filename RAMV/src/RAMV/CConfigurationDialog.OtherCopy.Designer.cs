using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RAMV
{
    public partial class CConfigurationDialog : Form
    {
        /// <summary>
        /// Builds every tab with layout suspended until all children are added.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CConfigurationDialog));
            chkShowColors = new CheckBox();
            btnOk = new Button();
            btnApply = new Button();
            btnCancel = new Button();
            chkConf = new CheckBox();
            chkExpertMode = new CheckBox();
            tbMasterConfig = new TabControl();
            tbpWorkStationSpecific = new TabPage();
            tbWorkStationSpecific = new TabControl();
            tbpFileLocations = new TabPage();
            btnMigrateExistingDB = new Button();
            lnkHealthCheck = new LinkLabel();
            btnUpgrade = new Button();
            btnCreate = new Button();
            lblDottedLine = new Label();
            lblRemainingToFix = new Label();
            lblErrorCount = new Label();
            lnkViewAndFix = new LinkLabel();
            lblLastOperation = new Label();
            lblProgressText1 = new Label();
            lblLogPath = new Label();
            pbProgress1 = new PictureBox();
            lblProgressText2 = new Label();
            pbProgress2 = new PictureBox();
            lblProgressText3 = new Label();
            pbProgress3 = new PictureBox();
            lblProgressText4 = new Label();
            pbProgress4 = new PictureBox();
            lblProgressText5 = new Label();
            pbProgress5 = new PictureBox();
            lblDBType = new Label();
            cboDBType = new ComboBox();
            grpODBC = new GroupBox();
            cboAuthentication = new ComboBox();
            lblSQLMode = new Label();
            btnRefresh = new Button();
            txtPassword = new TextBox();
            lblEnterPassword = new Label();
            txtUserName = new TextBox();
            lblEnterUserName = new Label();
            txtDatabaseName = new TextBox();
            lblEnterDatabaseName = new Label();
            cboSQLServerName = new ComboBox();
            lblSelectSQLServer = new Label();
            tbpModem = new TabPage();
            gbModemBusy = new GroupBox();
            chkModembusyDisable = new CheckBox();
            txtNumberofRetriesForBusy = new NumericUpDown();
            lblNumberOfRetries = new Label();
            btnSupportedPanelTypes = new Button();
            btnModemEdit = new Button();
            dgModem = new RAMV.RAMVControls.RAMVDataGrid();
            lblCommunicationsPort = new Label();
            cmbCommunicationsPort = new ComboBox();
            btnSelectModem = new Button();
            tbpSecurity = new TabPage();
            btnSecurityEdit = new Button();
            dgSecurity = new RAMV.RAMVControls.RAMVDataGrid();
            tbpCallbackSettings = new TabPage();
            gbCallBackSettingsHelpContent = new GroupBox();
            rtfCallBackSettingsHelpContent_4 = new RichTextBox();
            rtfCallBackSettingsHelpContent_3 = new RichTextBox();
            rtfCallBackSettingsHelpContent_2 = new RichTextBox();
            rtfCallBackSettingsHelpContent_1 = new RichTextBox();
            gbCBSGlobalExposedAddress = new GroupBox();
            txtCBSGlobalExposedAddressPort = new TextBox();
            lblCBSGlobalPort = new Label();
            txtCBSGlobalExposedIP = new TextBox();
            lblCBSGlobalIPAddress = new Label();
            tbponlineservies = new TabPage();
            gpOnlineServicesKey = new GroupBox();
            lblOnlineServiceHeading = new Label();
            txt_customer_id = new TextBox();
            lbl_customer_id = new Label();
            gponlineservice = new GroupBox();
            lblckboxinfo = new Label();
            ckenableCiamLogin = new CheckBox();
            tbpPasswordPolicy = new TabPage();
            tbpThalesLiscensing = new TabPage();
            btnForceChangePassword = new Button();
            gbPasswordRules = new GroupBox();
            gbThalesLiscensing = new GroupBox();
            chkUniqueLastPassword = new CheckBox();
            chkMinimumLength = new CheckBox();
            chkValidityPeriod = new CheckBox();
            numCounterValidityPeriod = new NumericUpDown();
            chkUppercaselimit = new CheckBox();
            chkNumericLimit = new CheckBox();
            chkSpecialCharacterLimit = new CheckBox();
            numCounterMinimumLength = new NumericUpDown();
            tbpGlobalToAllAccounts = new TabPage();
            tbGlobalToAllAccounts = new TabControl();
            tbpDatalock = new TabPage();
            lblDatalockWarning = new Label();
            lblDatalockHeading = new Label();
            btnDataLockEdit = new Button();
            dgDatalock = new RAMV.RAMVControls.RAMVDataGrid();
            tbpEncryption = new TabPage();
            cmbEncryptionKeySize = new ComboBox();
            lblEncryptionySize = new Label();
            btnEncryptionEdit = new Button();
            dgEncryption = new RAMV.RAMVControls.RAMVDataGrid();
            lblWarning = new Label();
            tbpActivityLog = new TabPage();
            clbActivity = new CheckedListBox();
            txtMaxCount = new NumericUpDown();
            lblMaxCount = new Label();
            lblActivityHeading = new Label();
            tbpCommunication = new TabPage();
            chkAutoSave = new CheckBox();
            lblEventWarningUnit = new Label();
            txtEventWarningTimeout = new NumericUpDown();
            lblEventWarningTimeout = new Label();
            gbInactivity = new GroupBox();
            lblDisconnectTimeoutUnits = new Label();
            lblDiscconnectInUnits = new Label();
            txtDisconnectTimeout = new NumericUpDown();
            txtDisconnectIn = new NumericUpDown();
            chkInactivityDisable = new CheckBox();
            lblDisconnectTimeout = new Label();
            lblDisconnectIn = new Label();
            tbpDealerInfo = new TabPage();
            gbDealerInfo = new GroupBox();
            pnlDealerInfo = new Panel();
            btnRefershFromDealerService = new Button();
            pbLogoServer = new PictureBox();
            lblPincodeServer = new Label();
            lblCountryServer = new Label();
            lblStateServer = new Label();
            lblLocal = new Label();
            lblServer = new Label();
            lblCityServer = new Label();
            lblAddress2Server = new Label();
            lblWebsiteServer = new Label();
            lblPhoneServer = new Label();
            lblEmailServer = new Label();
            lblAddress1Server = new Label();
            lblContactNameServer = new Label();
            lblDealerNameServer = new Label();
            txtPostalCode = new TextBox();
            lblPostalCode = new Label();
            txtCountry = new TextBox();
            lblCountry = new Label();
            txtState = new TextBox();
            lblState = new Label();
            txtCity = new TextBox();
            lblCity = new Label();
            txtAddress2 = new TextBox();
            lblAddress2 = new Label();
            btnChangeLogo = new Button();
            btnClearLogo = new Button();
            pbLogo = new PictureBox();
            lblLogo = new Label();
            txtWebsite = new TextBox();
            lblWebsite = new Label();
            txtPhoneNumber = new TextBox();
            lblPhoneNumber = new Label();
            txtEmail = new TextBox();
            lblEmail = new Label();
            txtAddress = new TextBox();
            lblAddress = new Label();
            txtContactName = new TextBox();
            lblContactName = new Label();
            txtDealerName = new TextBox();
            lblDealerName = new Label();
            rbToInstaller = new RadioButton();
            rbFromInstaller = new RadioButton();
            lblDealerNote = new Label();
            tbpConnectivity = new TabPage();
            tbConnectivity = new TabControl();
            tbpWebproxy = new TabPage();
            gbWebProxyHelpContent = new GroupBox();
            rtfWebProxyHelpContent_8 = new RichTextBox();
            rtfWebProxyHelpContent_7 = new RichTextBox();
            rtfWebProxyHelpContent_6 = new RichTextBox();
            rtfWebProxyHelpContent_5 = new RichTextBox();
            rtfWebProxyHelpContent_4 = new RichTextBox();
            rtfWebProxyHelpContent_3 = new RichTextBox();
            rtfWebProxyHelpContent_2 = new RichTextBox();
            rtfWebProxyHelpContent_1 = new RichTextBox();
            gbCBSWebProxy = new GroupBox();
            btnCBSWebProxyTest = new Button();
            txtCBSDomainName = new TextBox();
            lblCBSProxyDomainName = new Label();
            txtCBSProxyPassword = new TextBox();
            lblCBSProxyPassword = new Label();
            txtCBSProxyUserName = new TextBox();
            lblCBSProxyUserName = new Label();
            chkCBSUseDefaultCredentials = new CheckBox();
            txtCBSProxyPort = new TextBox();
            lblCBSProxyPort = new Label();
            txtCBSProxyURL = new TextBox();
            lblCBSProxyURL = new Label();
            chkCBSUseProxy = new CheckBox();
            tbpCBS = new TabPage();
            gbCBSHelpContent = new GroupBox();
            rtfCBSHelpContent_4 = new RichTextBox();
            rtfCBSHelpContent_3 = new RichTextBox();
            rtfCBSHelpContent_1 = new RichTextBox();
            rtfCBSHelpContent_2 = new RichTextBox();
            gbCBSServiceDetails = new GroupBox();
            btnCBSDetailsTest = new Button();
            txtCBSPassword = new TextBox();
            txtCBSDealerID = new TextBox();
            lblCBSEmailID = new Label();
            lblCBSPassword = new Label();
            tbpCellular = new TabPage();
            gbCellularHelpContent = new GroupBox();
            rtfCellularHelpContent2 = new RichTextBox();
            rtfCellularHelpContent = new RichTextBox();
            gbWebServiceDetails = new GroupBox();
            txtWSPartnerID = new TextBox();
            btnTest = new Button();
            lblPartnerID = new Label();
            txtWSPassword = new TextBox();
            txtWSUserName = new TextBox();
            lblUserName = new Label();
            lblPassword = new Label();
            tbpVPN = new TabPage();
            gbquickhelpVPN = new GroupBox();
            rtfVPNNameHelpContent = new RichTextBox();
            rtfVPNConnectionNameHelpContent = new RichTextBox();
            btnDelete = new Button();
            dgVPNDetails = new RAMV.RAMVControls.RAMVDataGrid();
            btnEdit = new Button();
            btnAdd = new Button();
            tbpUOM = new TabPage();
            gbUnattended = new GroupBox();
            txtUnattendedConnections = new NumericUpDown();
            lblSimultaneousConnectionsAllowed = new Label();
            udRingCount = new NumericUpDown();
            lblRingCount = new Label();
            lblUOM_UON_Info = new Label();
            cboCOMPort = new ComboBox();
            lblComPort = new Label();
            txtNetworkPort = new TextBox();
            txtResetString = new TextBox();
            txtInitString = new TextBox();
            lblNetworkPort = new Label();
            lblInitString = new Label();
            lblResetString = new Label();
            dgUOMModem = new RAMV.RAMVControls.RAMVDataGrid();
            btnUOMModemEdit = new Button();
            btnGlobalSettings = new Button();
            btnUOMSelectModem = new Button();
            btnPanelSettings = new Button();
            tbpNetworkProtocol = new TabPage();
            gbNetworkProtocolHelpContent = new GroupBox();
            rtfNetworkProtocolHelpContent_2 = new RichTextBox();
            rtfNetworkProtocolHelpContent_1 = new RichTextBox();
            gbNetworkProtocolDetails = new GroupBox();
            rbtnNetworkProtocolUDPonly = new RadioButton();
            rbtnNetworkProtocolTCPonly = new RadioButton();
            lblNetworkProtocol = new Label();
            rbtnNetworkProtocolTCPwithfallbacktoUDP = new RadioButton();
            imageList1 = new ImageList(components);
            tbpFirmware = new TabPage();
            tbFirmware = new TabControl();
            tbpFirmwareFiles = new TabPage();
            dgFirmwareFiles = new RAMV.RAMVControls.RAMVDataGrid();
            btnFirmwareDelete = new Button();
            btnFirmwareEdit = new Button();
            btnFirmwareImport = new Button();
            lnkGetKey = new LinkLabel();
            lblGenFingerPrint = new Label();
            lblRedeemActivationFile = new Label();
            lblFingerPrintInfo = new Label();
            lblRedeemLicenseInfo = new Label();
            lblFileSelection = new Label();
            btnRedeemLiscense = new Button();
            btnBrowse = new Button();
            pnlSeparator = new Panel();
            btnGenerateSysInfo = new Button();
            pbGIF = new PictureBox();
            lblLicenseAvailable = new Label();
            tbMasterConfig.SuspendLayout();
            tbpWorkStationSpecific.SuspendLayout();
            tbWorkStationSpecific.SuspendLayout();
            tbpFileLocations.SuspendLayout();
            grpODBC.SuspendLayout();
            tbpModem.SuspendLayout();
            gbModemBusy.SuspendLayout();
            ((ISupportInitialize)txtNumberofRetriesForBusy).BeginInit();
            ((ISupportInitialize)dgModem).BeginInit();
            tbpSecurity.SuspendLayout();
            ((ISupportInitialize)dgSecurity).BeginInit();
            tbpCallbackSettings.SuspendLayout();
            gbCallBackSettingsHelpContent.SuspendLayout();
            gbCBSGlobalExposedAddress.SuspendLayout();
            tbponlineservies.SuspendLayout();
            gpOnlineServicesKey.SuspendLayout();
            gponlineservice.SuspendLayout();
            tbpPasswordPolicy.SuspendLayout();
            tbpThalesLiscensing.SuspendLayout();
            gbPasswordRules.SuspendLayout();
            gbThalesLiscensing.SuspendLayout();
            ((ISupportInitialize)numCounterValidityPeriod).BeginInit();
            ((ISupportInitialize)numCounterMinimumLength).BeginInit();
            tbpGlobalToAllAccounts.SuspendLayout();
            tbGlobalToAllAccounts.SuspendLayout();
            tbpDatalock.SuspendLayout();
            ((ISupportInitialize)dgDatalock).BeginInit();
            tbpEncryption.SuspendLayout();
            ((ISupportInitialize)dgEncryption).BeginInit();
            tbpActivityLog.SuspendLayout();
            ((ISupportInitialize)txtMaxCount).BeginInit();
            tbpCommunication.SuspendLayout();
            ((ISupportInitialize)txtEventWarningTimeout).BeginInit();
            gbInactivity.SuspendLayout();
            ((ISupportInitialize)txtDisconnectTimeout).BeginInit();
            ((ISupportInitialize)txtDisconnectIn).BeginInit();
            tbpDealerInfo.SuspendLayout();
            gbDealerInfo.SuspendLayout();
            pnlDealerInfo.SuspendLayout();
            ((ISupportInitialize)pbLogoServer).BeginInit();
            ((ISupportInitialize)pbLogo).BeginInit();
            tbpConnectivity.SuspendLayout();
            tbConnectivity.SuspendLayout();
            tbpWebproxy.SuspendLayout();
            gbWebProxyHelpContent.SuspendLayout();
            gbCBSWebProxy.SuspendLayout();
            tbpCBS.SuspendLayout();
            gbCBSHelpContent.SuspendLayout();
            gbCBSServiceDetails.SuspendLayout();
            tbpCellular.SuspendLayout();
            gbCellularHelpContent.SuspendLayout();
            gbWebServiceDetails.SuspendLayout();
            tbpVPN.SuspendLayout();
            gbquickhelpVPN.SuspendLayout();
            ((ISupportInitialize)dgVPNDetails).BeginInit();
            tbpUOM.SuspendLayout();
            gbUnattended.SuspendLayout();
            ((ISupportInitialize)txtUnattendedConnections).BeginInit();
            ((ISupportInitialize)udRingCount).BeginInit();
            ((ISupportInitialize)dgUOMModem).BeginInit();
            tbpNetworkProtocol.SuspendLayout();
            gbNetworkProtocolHelpContent.SuspendLayout();
            gbNetworkProtocolDetails.SuspendLayout();
            tbpFirmware.SuspendLayout();
            tbFirmware.SuspendLayout();
            tbpFirmwareFiles.SuspendLayout();
            ((ISupportInitialize)dgFirmwareFiles).BeginInit();
            ((ISupportInitialize)pbGIF).BeginInit();
            SuspendLayout();
            // 
            // chkShowColors
            // 
            chkShowColors.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            chkShowColors.Location = new Point(12, 504);
            chkShowColors.Name = "";
            chkShowColors.Size = new Size(185, 21);
            chkShowColors.TabIndex = 6;
            chkShowColors.Text = "";
            chkShowColors.CheckedChanged += new EventHandler(Data_Changed);
            // 
            // btnOk
            // 
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(499, 506);
            btnOk.Name = "";
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 1;
            btnOk.Text = "";
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // btnApply
            // 
            btnApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnApply.Location = new Point(584, 506);
            btnApply.Name = "";
            btnApply.Size = new Size(75, 23);
            btnApply.TabIndex = 2;
            btnApply.Text = "";
            btnApply.Click += new EventHandler(btnApply_Click);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(665, 507);
            btnCancel.Name = "";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // chkConf
            // 
            chkConf.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            chkConf.Location = new Point(12, 476);
            chkConf.Name = "";
            chkConf.Size = new Size(555, 25);
            chkConf.TabIndex = 5;
            chkConf.Text = "";
            chkConf.CheckedChanged += new EventHandler(Data_Changed);
            // 
            // chkExpertMode
            // 
            chkExpertMode.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            chkExpertMode.Location = new Point(12, 455);
            chkExpertMode.Name = "";
            chkExpertMode.Size = new Size(555, 18);
            chkExpertMode.TabIndex = 4;
            chkExpertMode.Text = "";
            chkExpertMode.Visible = false;
            chkExpertMode.CheckedChanged += new EventHandler(Data_Changed);
            // 
            // tbMasterConfig
            // 
            tbMasterConfig.Appearance = TabAppearance.FlatButtons;
            tbMasterConfig.Controls.Add(tbpWorkStationSpecific);
            tbMasterConfig.Controls.Add(tbpGlobalToAllAccounts);
            tbMasterConfig.Controls.Add(tbpConnectivity);
            tbMasterConfig.Controls.Add(tbpFirmware);
            tbMasterConfig.Location = new Point(1, 7);
            tbMasterConfig.Name = "";
            tbMasterConfig.SelectedIndex = 0;
            tbMasterConfig.Size = new Size(745, 442);
            tbMasterConfig.TabIndex = 7;
            tbMasterConfig.Tag = "";
            tbMasterConfig.SelectedIndexChanged += new EventHandler(tbMasterConfig_SelectedIndexChanged);
            tbMasterConfig.Selecting += new TabControlCancelEventHandler(tbMasterConfig_Selecting);
            // 
            // tbpWorkStationSpecific
            // 
            tbpWorkStationSpecific.BorderStyle = BorderStyle.FixedSingle;
            tbpWorkStationSpecific.Controls.Add(tbWorkStationSpecific);
            tbpWorkStationSpecific.Location = new Point(4, 25);
            tbpWorkStationSpecific.Name = "";
            tbpWorkStationSpecific.Padding = new Padding(3);
            tbpWorkStationSpecific.Size = new Size(737, 413);
            tbpWorkStationSpecific.TabIndex = 0;
            tbpWorkStationSpecific.Tag = "";
            tbpWorkStationSpecific.Text = "";
            tbpWorkStationSpecific.UseVisualStyleBackColor = true;
            // 
            // tbWorkStationSpecific
            // 
            tbWorkStationSpecific.Alignment = TabAlignment.Left;
            tbWorkStationSpecific.Controls.Add(tbpFileLocations);
            tbWorkStationSpecific.Controls.Add(tbpModem);
            tbWorkStationSpecific.Controls.Add(tbpSecurity);
            tbWorkStationSpecific.Controls.Add(tbpCallbackSettings);
            tbWorkStationSpecific.Controls.Add(tbponlineservies);
            tbWorkStationSpecific.Controls.Add(tbpPasswordPolicy);
            tbWorkStationSpecific.Controls.Add(tbpThalesLiscensing);
            tbWorkStationSpecific.DrawMode = TabDrawMode.OwnerDrawFixed;
            tbWorkStationSpecific.ItemSize = new Size(30, 150);
            tbWorkStationSpecific.Location = new Point(0, 2);
            tbWorkStationSpecific.Multiline = true;
            tbWorkStationSpecific.Name = "";
            tbWorkStationSpecific.SelectedIndex = 0;
            tbWorkStationSpecific.Size = new Size(732, 404);
            tbWorkStationSpecific.SizeMode = TabSizeMode.Fixed;
            tbWorkStationSpecific.TabIndex = 0;
            tbWorkStationSpecific.Tag = "";
            tbWorkStationSpecific.SelectedIndexChanged += new EventHandler(tbWorkStationSpecific_SelectedIndexChanged);
            tbWorkStationSpecific.Selecting += new TabControlCancelEventHandler(tbWorkStationSpecific_Selecting);
            // 
            // tbpFileLocations
            // 
            tbpFileLocations.Controls.Add(btnMigrateExistingDB);
            tbpFileLocations.Controls.Add(btnUpgrade);
            tbpFileLocations.Controls.Add(btnCreate);
            tbpFileLocations.Controls.Add(lblDBType);
            tbpFileLocations.Controls.Add(cboDBType);
            tbpFileLocations.Controls.Add(grpODBC);
            tbpFileLocations.Controls.Add(lblDottedLine);
            tbpFileLocations.Controls.Add(lblRemainingToFix);
            tbpFileLocations.Controls.Add(lblErrorCount);
            tbpFileLocations.Controls.Add(lnkViewAndFix);
            tbpFileLocations.Controls.Add(lblLastOperation);
            tbpFileLocations.Controls.Add(lblLogPath);
            tbpFileLocations.Controls.Add(lblProgressText1);
            tbpFileLocations.Controls.Add(pbProgress1);
            tbpFileLocations.Controls.Add(lblProgressText2);
            tbpFileLocations.Controls.Add(pbProgress2);
            tbpFileLocations.Controls.Add(lblProgressText3);
            tbpFileLocations.Controls.Add(pbProgress3);
            tbpFileLocations.Controls.Add(lblProgressText4);
            tbpFileLocations.Controls.Add(pbProgress4);
            tbpFileLocations.Controls.Add(lblProgressText5);
            tbpFileLocations.Controls.Add(pbProgress5);
            tbpFileLocations.Location = new Point(154, 4);
            tbpFileLocations.Name = "";
            tbpFileLocations.Size = new Size(574, 396);
            tbpFileLocations.TabIndex = 4;
            tbpFileLocations.Tag = "";
            tbpFileLocations.Text = "";
            tbpFileLocations.UseVisualStyleBackColor = true;
            // 
            // btnMigrateExistingDB
            // 
            btnMigrateExistingDB.Location = new Point(95, 258);
            btnMigrateExistingDB.Name = "";
            btnMigrateExistingDB.Size = new Size(169, 23);
            btnMigrateExistingDB.TabIndex = 5;
            btnMigrateExistingDB.Text = "";
            btnMigrateExistingDB.Click += new EventHandler(btnMigrateExistingDB_Click);
            // 
            // btnUpgrade
            // 
            btnUpgrade.Location = new Point(416, 258);
            btnUpgrade.Name = "";
            btnUpgrade.Size = new Size(140, 23);
            btnUpgrade.TabIndex = 4;
            btnUpgrade.Text = "";
            btnUpgrade.Click += new EventHandler(btnUpgrade_Click);
            // 
            // btnCreate
            // 
            btnCreate.Location = new Point(270, 258);
            btnCreate.Name = "";
            btnCreate.Size = new Size(140, 23);
            btnCreate.TabIndex = 3;
            btnCreate.Text = "";
            btnCreate.Click += new EventHandler(btnCreate_Click);
            // 
            // lblDBType
            // 
            lblDBType.Location = new Point(3, 295);
            lblDBType.Name = "";
            lblDBType.Size = new Size(91, 23);
            lblDBType.TabIndex = 1;
            lblDBType.Text = "";
            lblDBType.TextAlign = ContentAlignment.MiddleLeft;
            lblDBType.Visible = false;
            // 
            // cboDBType
            // 
            cboDBType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboDBType.Location = new Point(105, 295);
            cboDBType.Name = "";
            cboDBType.Size = new Size(121, 21);
            cboDBType.TabIndex = 2;
            cboDBType.Visible = false;
            cboDBType.SelectedIndexChanged += new EventHandler(cboDBType_SelectedIndexChanged);
            // 
            // grpODBC
            // 
            grpODBC.Controls.Add(cboAuthentication);
            grpODBC.Controls.Add(lnkHealthCheck);
            grpODBC.Controls.Add(lblSQLMode);
            grpODBC.Controls.Add(btnRefresh);
            grpODBC.Controls.Add(txtPassword);
            grpODBC.Controls.Add(lblEnterPassword);
            grpODBC.Controls.Add(txtUserName);
            grpODBC.Controls.Add(lblEnterUserName);
            grpODBC.Controls.Add(txtDatabaseName);
            grpODBC.Controls.Add(lblEnterDatabaseName);
            grpODBC.Controls.Add(cboSQLServerName);
            grpODBC.Controls.Add(lblSelectSQLServer);
            grpODBC.Location = new Point(20, 20);
            grpODBC.Name = "";
            grpODBC.Size = new Size(536, 223);
            grpODBC.TabIndex = 0;
            grpODBC.TabStop = false;
            // 
            // cboAuthentication
            // 
            cboAuthentication.DropDownStyle = ComboBoxStyle.DropDownList;
            cboAuthentication.Location = new Point(320, 104);
            cboAuthentication.Name = "";
            cboAuthentication.Size = new Size(210, 21);
            cboAuthentication.TabIndex = 6;
            cboAuthentication.SelectedIndexChanged += new EventHandler(UpdateSQLAuthentication);
            // 
            // lblSQLMode
            // 
            lblSQLMode.Location = new Point(3, 104);
            lblSQLMode.Name = "";
            lblSQLMode.Size = new Size(290, 33);
            lblSQLMode.TabIndex = 5;
            lblSQLMode.Text = "";
            // 
            // btnRefresh
            // 
            btnRefresh.Location = new Point(296, 32);
            btnRefresh.Name = "";
            btnRefresh.Size = new Size(24, 21);
            btnRefresh.TabIndex = 1;
            btnRefresh.Text = "";
            btnRefresh.Visible = false;
            btnRefresh.Click += new EventHandler(btnRefresh_Click);
            // 
            // txtPassword
            // 
            txtPassword.Location = new Point(320, 176);
            txtPassword.Name = "";
            txtPassword.PasswordChar = '*';
            txtPassword.Size = new Size(208, 20);
            txtPassword.TabIndex = 10;
            txtPassword.TextChanged += new EventHandler(FileLocationsTabChanged);
            // 
            // lblEnterPassword
            // 
            lblEnterPassword.Location = new Point(3, 176);
            lblEnterPassword.Name = "";
            lblEnterPassword.Size = new Size(290, 33);
            lblEnterPassword.TabIndex = 9;
            lblEnterPassword.Text = "";
            // 
            // txtUserName
            // 
            txtUserName.Location = new Point(320, 140);
            txtUserName.Name = "";
            txtUserName.Size = new Size(208, 20);
            txtUserName.TabIndex = 8;
            txtUserName.TextChanged += new EventHandler(FileLocationsTabChanged);
            // 
            // lblEnterUserName
            // 
            lblEnterUserName.Location = new Point(3, 140);
            lblEnterUserName.Name = "";
            lblEnterUserName.Size = new Size(290, 33);
            lblEnterUserName.TabIndex = 7;
            lblEnterUserName.Text = "";
            // 
            // txtDatabaseName
            // 
            txtDatabaseName.Location = new Point(320, 68);
            txtDatabaseName.Name = "";
            txtDatabaseName.Size = new Size(208, 20);
            txtDatabaseName.TabIndex = 4;
            txtDatabaseName.TextChanged += new EventHandler(FileLocationsTabChanged);
            // 
            // lblEnterDatabaseName
            // 
            lblEnterDatabaseName.Location = new Point(3, 68);
            lblEnterDatabaseName.Name = "";
            lblEnterDatabaseName.Size = new Size(290, 33);
            lblEnterDatabaseName.TabIndex = 3;
            lblEnterDatabaseName.Text = "";
            // 
            // cboSQLServerName
            // 
            cboSQLServerName.Location = new Point(320, 32);
            cboSQLServerName.Name = "";
            cboSQLServerName.Size = new Size(208, 21);
            cboSQLServerName.TabIndex = 2;
            cboSQLServerName.SelectedIndexChanged += new EventHandler(cboSQLServerName_SelectedIndexChanged);
            cboSQLServerName.TextChanged += new EventHandler(FileLocationsTabChanged);
            // 
            // lblSelectSQLServer
            // 
            lblSelectSQLServer.Location = new Point(3, 32);
            lblSelectSQLServer.Name = "";
            lblSelectSQLServer.Size = new Size(290, 33);
            lblSelectSQLServer.TabIndex = 0;
            lblSelectSQLServer.Text = "";
            // 
            // lblDottedLine
            // 
            lblDottedLine.Location = new Point(10, 283);
            lblDottedLine.Name = "";
            lblDottedLine.Size = new Size(600, 10);
            lblDottedLine.Text = "";
            // 
            // lblLastOperation
            // 
            lblLastOperation.Location = new Point(12, 296);
            lblLastOperation.Name = "";
            lblLastOperation.Size = new Size(350, 14);
            lblLastOperation.Visible = false;
            lblLastOperation.Enabled = false;
            // 
            // lblRemainingToFix
            // 
            lblRemainingToFix.Location = new Point(430, 296);
            lblRemainingToFix.Name = "";
            lblRemainingToFix.Size = new Size(95, 14);
            lblRemainingToFix.Visible = false;
            lblRemainingToFix.Enabled = false;
            lblRemainingToFix.Text = "";
            // 
            // lnkHealthCheck
            // 
            lnkHealthCheck.Location = new Point(427, 12);
            lnkHealthCheck.Name = "";
            lnkHealthCheck.Visible = true;
            lnkHealthCheck.Text = "";
            lnkHealthCheck.Size = new Size(104, 12);
            lnkHealthCheck.TabIndex = 8;
            lnkHealthCheck.Click += new EventHandler(lnkDBHealth_Click);
            // 
            // lnkViewAndFix
            // 
            lnkViewAndFix.Location = new Point(525, 296);
            lnkViewAndFix.Name = "";
            lnkViewAndFix.Size = new Size(70, 14);
            lnkViewAndFix.Visible = false;
            lnkViewAndFix.Text = "";
            lnkViewAndFix.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkViewAndFix_Click);
            // 
            // lblErrorCount
            // 
            lblErrorCount.Location = new Point(525, 296);
            lblErrorCount.Name = "";
            lblErrorCount.Size = new Size(30, 14);
            lblErrorCount.Visible = false;
            lblErrorCount.Enabled = false;
            // 
            // lblLogPath
            // 
            lblLogPath.Location = new Point(12, 311);
            lblLogPath.Name = "";
            lblLogPath.Size = new Size(400, 14);
            lblLogPath.Visible = false;
            lblLogPath.Enabled = false;
            // 
            // lblProgressText1
            // 
            lblProgressText1.Location = new Point(32, 326);
            lblProgressText1.Name = "";
            lblProgressText1.Size = new Size(500, 14);
            lblProgressText1.Visible = false;
            lblProgressText1.Enabled = false;
            // 
            // pbProgress1
            // 
            pbProgress1.Location = new Point(12, 327);
            pbProgress1.Name = "";
            pbProgress1.Size = new Size(14, 14);
            pbProgress1.TabIndex = 14;
            pbProgress1.TabStop = false;
            pbProgress1.Visible = false;
            pbProgress1.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // lblProgressText2
            // 
            lblProgressText2.Location = new Point(32, 341);
            lblProgressText2.Name = "";
            lblProgressText2.Size = new Size(500, 14);
            lblProgressText2.Visible = false;
            lblProgressText2.Enabled = false;
            // 
            // pbProgress2
            // 
            pbProgress2.Location = new Point(12, 342);
            pbProgress2.Name = "";
            pbProgress2.Size = new Size(14, 14);
            pbProgress2.TabIndex = 14;
            pbProgress2.TabStop = false;
            pbProgress2.Visible = false;
            pbProgress2.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // lblProgressText3
            // 
            lblProgressText3.Location = new Point(32, 356);
            lblProgressText3.Name = "";
            lblProgressText3.Size = new Size(500, 14);
            lblProgressText3.Visible = false;
            lblProgressText3.Enabled = false;
            // 
            // pbProgress3
            // 
            pbProgress3.Location = new Point(12, 357);
            pbProgress3.Name = "";
            pbProgress3.Size = new Size(14, 14);
            pbProgress3.TabIndex = 14;
            pbProgress3.TabStop = false;
            pbProgress3.Visible = false;
            pbProgress3.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // lblProgressText4
            // 
            lblProgressText4.Location = new Point(32, 371);
            lblProgressText4.Name = "";
            lblProgressText4.Size = new Size(500, 14);
            lblProgressText4.Visible = false;
            lblProgressText4.Enabled = false;
            // 
            // pbProgress4
            // 
            pbProgress4.Location = new Point(12, 372);
            pbProgress4.Name = "";
            pbProgress4.Size = new Size(14, 14);
            pbProgress4.TabStop = false;
            pbProgress4.Visible = false;
            pbProgress4.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // lblProgressText5
            // 
            lblProgressText5.Location = new Point(32, 386);
            lblProgressText5.Name = "";
            lblProgressText5.Size = new Size(500, 14);
            lblProgressText5.Visible = false;
            lblProgressText5.Enabled = false;
            // 
            // pbProgress5
            // 
            pbProgress5.Location = new Point(12, 387);
            pbProgress5.Name = "";
            pbProgress5.Size = new Size(14, 14);
            pbProgress5.TabStop = false;
            pbProgress5.Visible = false;
            pbProgress5.SizeMode = PictureBoxSizeMode.StretchImage;
            // 
            // tbpModem
            // 
            tbpModem.Controls.Add(gbModemBusy);
            tbpModem.Controls.Add(btnSupportedPanelTypes);
            tbpModem.Controls.Add(btnModemEdit);
            tbpModem.Controls.Add(dgModem);
            tbpModem.Controls.Add(lblCommunicationsPort);
            tbpModem.Controls.Add(cmbCommunicationsPort);
            tbpModem.Controls.Add(btnSelectModem);
            tbpModem.Font = new Font("", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            tbpModem.Location = new Point(154, 4);
            tbpModem.Name = "";
            tbpModem.Size = new Size(574, 396);
            tbpModem.TabIndex = 5;
            tbpModem.Tag = "";
            tbpModem.Text = "";
            tbpModem.UseVisualStyleBackColor = true;
            // 
            // gbModemBusy
            // 
            gbModemBusy.Controls.Add(chkModembusyDisable);
            gbModemBusy.Controls.Add(txtNumberofRetriesForBusy);
            gbModemBusy.Controls.Add(lblNumberOfRetries);
            gbModemBusy.Location = new Point(26, 285);
            gbModemBusy.Name = "";
            gbModemBusy.Size = new Size(521, 98);
            gbModemBusy.TabIndex = 14;
            gbModemBusy.TabStop = false;
            gbModemBusy.Text = "";
            // 
            // chkModembusyDisable
            // 
            chkModembusyDisable.Location = new Point(11, 64);
            chkModembusyDisable.Name = "";
            chkModembusyDisable.Size = new Size(222, 24);
            chkModembusyDisable.TabIndex = 7;
            chkModembusyDisable.Text = "";
            chkModembusyDisable.CheckedChanged += new EventHandler(chkModembusyDisable_CheckedChanged);
            // 
            // txtNumberofRetriesForBusy
            // 
            txtNumberofRetriesForBusy.Location = new Point(327, 36);
            txtNumberofRetriesForBusy.Maximum = 5;
            txtNumberofRetriesForBusy.Minimum = 1;
            txtNumberofRetriesForBusy.Name = "";
            txtNumberofRetriesForBusy.Size = new Size(56, 20);
            txtNumberofRetriesForBusy.TabIndex = 12;
            txtNumberofRetriesForBusy.Value = 1;
            txtNumberofRetriesForBusy.ValueChanged += new EventHandler(txtNumberofRetriesForBusy_TextChanged);
            // 
            // lblNumberOfRetries
            // 
            lblNumberOfRetries.Location = new Point(8, 33);
            lblNumberOfRetries.Name = "";
            lblNumberOfRetries.Size = new Size(238, 23);
            lblNumberOfRetries.TabIndex = 11;
            lblNumberOfRetries.Text = "";
            lblNumberOfRetries.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnSupportedPanelTypes
            // 
            btnSupportedPanelTypes.Location = new Point(429, 104);
            btnSupportedPanelTypes.Name = "";
            btnSupportedPanelTypes.Size = new Size(120, 35);
            btnSupportedPanelTypes.TabIndex = 3;
            btnSupportedPanelTypes.Text = "";
            btnSupportedPanelTypes.UseVisualStyleBackColor = true;
            btnSupportedPanelTypes.Click += new EventHandler(btnSupportedPanelTypes_Click);
            // 
            // btnModemEdit
            // 
            btnModemEdit.Location = new Point(429, 24);
            btnModemEdit.Name = "";
            btnModemEdit.Size = new Size(120, 23);
            btnModemEdit.TabIndex = 1;
            btnModemEdit.Text = "";
            btnModemEdit.Click += new EventHandler(btnModemEdit_Click);
            // 
            // dgModem
            // 
            dgModem.AllowSorting = false;
            dgModem.CaptionVisible = false;
            dgModem.DataMember = "";
            dgModem.HeaderForeColor = SystemColors.ControlText;
            dgModem.Location = new Point(27, 24);
            dgModem.Name = "";
            dgModem.RowHeadersVisible = false;
            dgModem.Size = new Size(384, 209);
            dgModem.TabIndex = 0;
            dgModem.DoubleClick += new EventHandler(dgModem_DoubleClick);
            dgModem.MouseDown += new MouseEventHandler(dgModem_MouseDown);
            // 
            // lblCommunicationsPort
            // 
            lblCommunicationsPort.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblCommunicationsPort.Location = new Point(23, 246);
            lblCommunicationsPort.Name = "";
            lblCommunicationsPort.Size = new Size(184, 24);
            lblCommunicationsPort.TabIndex = 4;
            lblCommunicationsPort.Text = "";
            lblCommunicationsPort.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cmbCommunicationsPort
            // 
            cmbCommunicationsPort.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmbCommunicationsPort.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCommunicationsPort.Location = new Point(228, 246);
            cmbCommunicationsPort.Name = "";
            cmbCommunicationsPort.Size = new Size(145, 21);
            cmbCommunicationsPort.TabIndex = 5;
            cmbCommunicationsPort.SelectedIndexChanged += new EventHandler(cmbCommunicationsPort_SelectedIndexChanged);
            // 
            // btnSelectModem
            // 
            btnSelectModem.Location = new Point(429, 64);
            btnSelectModem.Name = "";
            btnSelectModem.Size = new Size(120, 23);
            btnSelectModem.TabIndex = 2;
            btnSelectModem.Text = "";
            btnSelectModem.Click += new EventHandler(btnSelectModem_Click);
            // 
            // tbpSecurity
            // 
            tbpSecurity.Controls.Add(btnSecurityEdit);
            tbpSecurity.Controls.Add(dgSecurity);
            tbpSecurity.Location = new Point(154, 4);
            tbpSecurity.Name = "";
            tbpSecurity.Size = new Size(574, 396);
            tbpSecurity.TabIndex = 6;
            tbpSecurity.Tag = "";
            tbpSecurity.Text = "";
            tbpSecurity.UseVisualStyleBackColor = true;
            // 
            // btnSecurityEdit
            // 
            btnSecurityEdit.Location = new Point(440, 24);
            btnSecurityEdit.Name = "";
            btnSecurityEdit.Size = new Size(104, 23);
            btnSecurityEdit.TabIndex = 2;
            btnSecurityEdit.Text = "";
            btnSecurityEdit.Click += new EventHandler(btnSecurityEdit_Click);
            // 
            // dgSecurity
            // 
            dgSecurity.AllowSorting = false;
            dgSecurity.CaptionVisible = false;
            dgSecurity.DataMember = "";
            dgSecurity.HeaderForeColor = SystemColors.ControlText;
            dgSecurity.Location = new Point(27, 24);
            dgSecurity.Name = "";
            dgSecurity.Size = new Size(394, 290);
            dgSecurity.TabIndex = 1;
            dgSecurity.DoubleClick += new EventHandler(dgSecurity_DoubleClick);
            dgSecurity.MouseDown += new MouseEventHandler(dgSecurity_MouseDown);
            // 
            // tbpCallbackSettings
            // 
            tbpCallbackSettings.Controls.Add(gbCallBackSettingsHelpContent);
            tbpCallbackSettings.Controls.Add(gbCBSGlobalExposedAddress);
            tbpCallbackSettings.Location = new Point(154, 4);
            tbpCallbackSettings.Name = "";
            tbpCallbackSettings.Size = new Size(574, 396);
            tbpCallbackSettings.TabIndex = 7;
            tbpCallbackSettings.Tag = "";
            tbpCallbackSettings.Text = "";
            tbpCallbackSettings.UseVisualStyleBackColor = true;
            // 
            // gbCallBackSettingsHelpContent
            // 
            gbCallBackSettingsHelpContent.Controls.Add(rtfCallBackSettingsHelpContent_4);
            gbCallBackSettingsHelpContent.Controls.Add(rtfCallBackSettingsHelpContent_3);
            gbCallBackSettingsHelpContent.Controls.Add(rtfCallBackSettingsHelpContent_2);
            gbCallBackSettingsHelpContent.Controls.Add(rtfCallBackSettingsHelpContent_1);
            gbCallBackSettingsHelpContent.Font = new Font("", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            gbCallBackSettingsHelpContent.Location = new Point(27, 131);
            gbCallBackSettingsHelpContent.Name = "";
            gbCallBackSettingsHelpContent.Size = new Size(521, 188);
            gbCallBackSettingsHelpContent.TabIndex = 5;
            gbCallBackSettingsHelpContent.TabStop = false;
            gbCallBackSettingsHelpContent.Text = "";
            // 
            // rtfCallBackSettingsHelpContent_4
            // 
            rtfCallBackSettingsHelpContent_4.BorderStyle = BorderStyle.None;
            rtfCallBackSettingsHelpContent_4.Cursor = Cursors.Default;
            rtfCallBackSettingsHelpContent_4.Location = new Point(6, 158);
            rtfCallBackSettingsHelpContent_4.Margin = new Padding(3, 5, 3, 3);
            rtfCallBackSettingsHelpContent_4.Name = "";
            rtfCallBackSettingsHelpContent_4.ReadOnly = true;
            rtfCallBackSettingsHelpContent_4.ScrollBars = RichTextBoxScrollBars.None;
            rtfCallBackSettingsHelpContent_4.Size = new Size(509, 24);
            rtfCallBackSettingsHelpContent_4.TabIndex = 18;
            rtfCallBackSettingsHelpContent_4.Text = "";
            rtfCallBackSettingsHelpContent_4.GotFocus += new EventHandler(RTBGotFocus);
            // 
            // rtfCallBackSettingsHelpContent_3
            // 
            rtfCallBackSettingsHelpContent_3.BorderStyle = BorderStyle.None;
            rtfCallBackSettingsHelpContent_3.Cursor = Cursors.Default;
            rtfCallBackSettingsHelpContent_3.Location = new Point(6, 130);
            rtfCallBackSettingsHelpContent_3.Margin = new Padding(3, 5, 3, 3);
            rtfCallBackSettingsHelpContent_3.Name = "";
            rtfCallBackSettingsHelpContent_3.ReadOnly = true;
            rtfCallBackSettingsHelpContent_3.ScrollBars = RichTextBoxScrollBars.None;
            rtfCallBackSettingsHelpContent_3.Size = new Size(509, 20);
            rtfCallBackSettingsHelpContent_3.TabIndex = 17;
            rtfCallBackSettingsHelpContent_3.Text = "";
            rtfCallBackSettingsHelpContent_3.GotFocus += new EventHandler(RTBGotFocus);
            // 
            // rtfCallBackSettingsHelpContent_2
            // 
            rtfCallBackSettingsHelpContent_2.BorderStyle = BorderStyle.None;
            rtfCallBackSettingsHelpContent_2.Cursor = Cursors.Default;
            rtfCallBackSettingsHelpContent_2.Location = new Point(6, 56);
            rtfCallBackSettingsHelpContent_2.Margin = new Padding(3, 5, 3, 3);
            rtfCallBackSettingsHelpContent_2.Name = "";
            rtfCallBackSettingsHelpContent_2.ReadOnly = true;
            rtfCallBackSettingsHelpContent_2.ScrollBars = RichTextBoxScrollBars.None;
            rtfCallBackSettingsHelpContent_2.Size = new Size(509, 66);
            rtfCallBackSettingsHelpContent_2.TabIndex = 12;
            rtfCallBackSettingsHelpContent_2.Text = "";
            rtfCallBackSettingsHelpContent_2.GotFocus += new EventHandler(RTBGotFocus);
            // 
            // rtfCallBackSettingsHelpContent_1
            // 
            rtfCallBackSettingsHelpContent_1.BorderStyle = BorderStyle.None;
            rtfCallBackSettingsHelpContent_1.Cursor = Cursors.Default;
            rtfCallBackSettingsHelpContent_1.Location = new Point(6, 20);
            rtfCallBackSettingsHelpContent_1.Name = "";
            rtfCallBackSettingsHelpContent_1.ReadOnly = true;
            rtfCallBackSettingsHelpContent_1.ScrollBars = RichTextBoxScrollBars.None;
            rtfCallBackSettingsHelpContent_1.Size = new Size(509, 30);
            rtfCallBackSettingsHelpContent_1.TabIndex = 16;
            rtfCallBackSettingsHelpContent_1.Text = "";
            rtfCallBackSettingsHelpContent_1.GotFocus += new EventHandler(RTBGotFocus);
            // 
            // gbCBSGlobalExposedAddress
            // 
            gbCBSGlobalExposedAddress.Controls.Add(txtCBSGlobalExposedAddressPort);
            gbCBSGlobalExposedAddress.Controls.Add(lblCBSGlobalPort);
            gbCBSGlobalExposedAddress.Controls.Add(txtCBSGlobalExposedIP);
            gbCBSGlobalExposedAddress.Controls.Add(lblCBSGlobalIPAddress);
            gbCBSGlobalExposedAddress.Location = new Point(27, 24);
            gbCBSGlobalExposedAddress.Name = "";
            gbCBSGlobalExposedAddress.Size = new Size(521, 101);
            gbCBSGlobalExposedAddress.TabIndex = 7;
            gbCBSGlobalExposedAddress.TabStop = false;
            gbCBSGlobalExposedAddress.Text = "";
            // 
            // txtCBSGlobalExposedAddressPort
            // 
            txtCBSGlobalExposedAddressPort.Location = new Point(85, 64);
            txtCBSGlobalExposedAddressPort.MaxLength = 5;
            txtCBSGlobalExposedAddressPort.Name = "";
            txtCBSGlobalExposedAddressPort.Size = new Size(134, 20);
            txtCBSGlobalExposedAddressPort.TabIndex = 4;
            txtCBSGlobalExposedAddressPort.TextChanged += new EventHandler(OnCallBackSettingsTextChange);
            txtCBSGlobalExposedAddressPort.KeyPress += new KeyPressEventHandler(txtCBSGlobalExposedAddressPort_KeyPress);
            // 
            // lblCBSGlobalPort
            // 
            lblCBSGlobalPort.AutoSize = true;
            lblCBSGlobalPort.Location = new Point(18, 67);
            lblCBSGlobalPort.Name = "";
            lblCBSGlobalPort.Size = new Size(26, 13);
            lblCBSGlobalPort.TabIndex = 3;
            lblCBSGlobalPort.Text = "";
            // 
            // txtCBSGlobalExposedIP
            // 
            txtCBSGlobalExposedIP.Location = new Point(85, 27);
            txtCBSGlobalExposedIP.MaxLength = 128;
            txtCBSGlobalExposedIP.Name = "";
            txtCBSGlobalExposedIP.Size = new Size(134, 20);
            txtCBSGlobalExposedIP.TabIndex = 2;
            txtCBSGlobalExposedIP.TextChanged += new EventHandler(OnCallBackSettingsTextChange);
            // 
            // lblCBSGlobalIPAddress
            // 
            lblCBSGlobalIPAddress.AutoSize = true;
            lblCBSGlobalIPAddress.Location = new Point(18, 30);
            lblCBSGlobalIPAddress.Name = "";
            lblCBSGlobalIPAddress.Size = new Size(58, 13);
            lblCBSGlobalIPAddress.TabIndex = 1;
            lblCBSGlobalIPAddress.Text = "";
            // 
            // tbponlineservies
            // 
            tbponlineservies.Controls.Add(gpOnlineServicesKey);
            tbponlineservies.Controls.Add(gponlineservice);
            tbponlineservies.Location = new Point(154, 4);
            tbponlineservies.Name = "";
            tbponlineservies.Size = new Size(574, 396);
            tbponlineservies.TabIndex = 8;
            tbponlineservies.Text = "";
            tbponlineservies.UseVisualStyleBackColor = true;
            // 
            // gpOnlineServicesKey
            // 
            gpOnlineServicesKey.Controls.Add(lblOnlineServiceHeading);
            gpOnlineServicesKey.Controls.Add(lnkGetKey);
            gpOnlineServicesKey.Controls.Add(txt_customer_id);
            gpOnlineServicesKey.Controls.Add(lbl_customer_id);
            gpOnlineServicesKey.Location = new Point(21, 15);
            gpOnlineServicesKey.Name = "";
            gpOnlineServicesKey.Size = new Size(574, 250);
            gpOnlineServicesKey.TabIndex = 2;
            gpOnlineServicesKey.TabStop = false;
            gpOnlineServicesKey.Text = "";
            // 
            // lblOnlineServiceHeading
            // 
            lblOnlineServiceHeading.Font = new Font("", 8.25F);
            lblOnlineServiceHeading.Location = new Point(6, 26);
            lblOnlineServiceHeading.Name = "";
            lblOnlineServiceHeading.Size = new Size(560, 30);
            lblOnlineServiceHeading.TabIndex = 5;
            lblOnlineServiceHeading.Text = "";
            // 
            // lnkGetKey
            // 
            lnkGetKey.Location = new Point(6, 84);
            lnkGetKey.Name = "";
            lnkGetKey.Size = new Size(50, 14);
            lnkGetKey.Text = "";
            lnkGetKey.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkGetKey_Click);
            // 
            // txt_customer_id
            // 
            txt_customer_id.Location = new Point(9, 100);
            txt_customer_id.MaxLength = 1024;
            txt_customer_id.Multiline = true;
            txt_customer_id.Name = "";
            txt_customer_id.Size = new Size(560, 150);
            txt_customer_id.TabIndex = 4;
            txt_customer_id.ScrollBars = ScrollBars.Vertical;
            txt_customer_id.TextChanged += new EventHandler(txt_customer_id_TextChanged);
            txt_customer_id.GotFocus += new EventHandler(txt_customer_id_GotFocus);
            txt_customer_id.LostFocus += new EventHandler(txt_customer_id_LostFocus);
            // 
            // lbl_customer_id
            // 
            lbl_customer_id.AutoSize = true;
            lbl_customer_id.Font = new Font("", 8.25F);
            lbl_customer_id.Location = new Point(6, 65);
            lbl_customer_id.Name = "";
            lbl_customer_id.Size = new Size(107, 13);
            lbl_customer_id.TabIndex = 3;
            lbl_customer_id.Text = "";
            // 
            // gponlineservice
            // 
            gponlineservice.Controls.Add(lblckboxinfo);
            gponlineservice.Controls.Add(ckenableCiamLogin);
            gponlineservice.Location = new Point(21, 281);
            gponlineservice.Name = "";
            gponlineservice.Size = new Size(574, 110);
            gponlineservice.TabIndex = 0;
            gponlineservice.TabStop = false;
            gponlineservice.Text = "";
            // 
            // lblckboxinfo
            // 
            lblckboxinfo.AutoSize = true;
            lblckboxinfo.Location = new Point(6, 65);
            lblckboxinfo.Name = "";
            lblckboxinfo.Size = new Size(501, 13);
            lblckboxinfo.TabIndex = 4;
            lblckboxinfo.Text = "";
            // 
            // ckenableCiamLogin
            // 
            ckenableCiamLogin.AutoSize = true;
            ckenableCiamLogin.Location = new Point(9, 31);
            ckenableCiamLogin.Name = "";
            ckenableCiamLogin.Size = new Size(203, 17);
            ckenableCiamLogin.TabIndex = 3;
            ckenableCiamLogin.Text = "";
            ckenableCiamLogin.UseVisualStyleBackColor = true;
            ckenableCiamLogin.CheckStateChanged += new EventHandler(ckenableCiamLogin_CheckStateChanged);
            // 
            // tbpPasswordPolicy
            // 
            tbpPasswordPolicy.Controls.Add(btnForceChangePassword);
            tbpPasswordPolicy.Controls.Add(gbPasswordRules);
            tbpPasswordPolicy.Location = new Point(154, 4);
            tbpPasswordPolicy.Name = "";
            tbpPasswordPolicy.Size = new Size(720, 458);
            tbpPasswordPolicy.TabIndex = 9;
            tbpPasswordPolicy.Text = "";
            tbpPasswordPolicy.UseVisualStyleBackColor = true;
            // 
            // lblLicenseAvailable
            // 
            lblLicenseAvailable.AutoSize = true;
            lblLicenseAvailable.Font = new Font("", 7.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblLicenseAvailable.Location = new Point(452, 1);
            lblLicenseAvailable.Name = "";
            lblLicenseAvailable.Size = new Size(100, 17);
            lblLicenseAvailable.TabIndex = 0;
            lblLicenseAvailable.Text = "";
            // 
            // pnlSeparator
            // 
            pnlSeparator.BackColor = SystemColors.ControlDark;
            pnlSeparator.Location = new Point(20, 140);
            pnlSeparator.Name = "";
            pnlSeparator.Size = new Size(518, 1);
            pnlSeparator.TabIndex = 25;
            // 
            // btnGenerateSysInfo
            // 
            btnGenerateSysInfo.Name = "";
            btnGenerateSysInfo.Size = new Size(120, 30);
            btnGenerateSysInfo.Location = new Point(20, 88);
            btnGenerateSysInfo.TabIndex = 0;
            btnGenerateSysInfo.Text = "";
            btnGenerateSysInfo.UseVisualStyleBackColor = true;
            btnGenerateSysInfo.Click += new EventHandler(BtnGenerateSysInfo_Click);
            // 
            // lblGenFingerPrint
            // 
            lblGenFingerPrint.AutoSize = true;
            lblGenFingerPrint.Font = new Font("", 7.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblGenFingerPrint.Location = new Point(20, 32);
            lblGenFingerPrint.Name = "";
            lblGenFingerPrint.Size = new Size(100, 17);
            lblGenFingerPrint.TabIndex = 0;
            lblGenFingerPrint.Text = "";
            // 
            // lblFingerPrintInfo
            // 
            lblFingerPrintInfo.AutoSize = true;
            lblFingerPrintInfo.Font = new Font("", 7.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblFingerPrintInfo.Location = new Point(20, 52);
            lblFingerPrintInfo.Name = "";
            lblFingerPrintInfo.Size = new Size(100, 17);
            lblFingerPrintInfo.TabIndex = 0;
            lblFingerPrintInfo.Text = "";
            // 
            // lblRedeemActivationFile
            // 
            lblRedeemActivationFile.AutoSize = true;
            lblRedeemActivationFile.Font = new Font("", 7.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblRedeemActivationFile.Location = new Point(20, 158);
            lblRedeemActivationFile.Name = "";
            lblRedeemActivationFile.Size = new Size(100, 17);
            lblRedeemActivationFile.TabIndex = 0;
            lblRedeemActivationFile.Text = "";
            // 
            // lblRedeemLicenseInfo
            // 
            lblRedeemLicenseInfo.AutoSize = true;
            lblRedeemLicenseInfo.Font = new Font("", 7.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblRedeemLicenseInfo.Location = new Point(20, 176);
            lblRedeemLicenseInfo.Name = "";
            lblRedeemLicenseInfo.Size = new Size(100, 17);
            lblRedeemLicenseInfo.TabIndex = 0;
            lblRedeemLicenseInfo.Text = "";
            // 
            // btnBrowse
            // 
            btnBrowse.Location = new Point(20, 224);
            btnBrowse.Name = "";
            btnBrowse.Size = new Size(120, 24);
            btnBrowse.TabIndex = 1;
            btnBrowse.Text = "";
            btnBrowse.UseVisualStyleBackColor = true;
            btnBrowse.Click += new EventHandler(BtnBrowse_Click);
            // 
            // lblFileSelection
            // 
            lblFileSelection.AutoSize = true;
            lblFileSelection.Font = new Font("", 7.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblFileSelection.Location = new Point(144, 228);
            lblFileSelection.Name = "";
            lblFileSelection.Size = new Size(100, 17);
            lblFileSelection.TabIndex = 0;
            lblFileSelection.Text = "";
            // 
            // btnRedeemLiscense
            // 
            btnRedeemLiscense.Location = new Point(20, 262);
            btnRedeemLiscense.Name = "";
            btnRedeemLiscense.Size = new Size(120, 30);
            btnRedeemLiscense.TabIndex = 2;
            btnRedeemLiscense.Text = "";
            btnRedeemLiscense.UseVisualStyleBackColor = true;
            btnRedeemLiscense.Click += new EventHandler(btnRedeemLiscense_Click);
            // 
            // pbGIF
            // 
            pbGIF.Location = new Point(148, 264);
            pbGIF.Name = "";
            pbGIF.Size = new Size(35, 35);
            pbGIF.SizeMode = PictureBoxSizeMode.AutoSize;
            pbGIF.TabIndex = 3;
            pbGIF.TabStop = false;
            pbGIF.Visible = false;
            // 
            // gbThalesLiscensing
            // 
            gbThalesLiscensing.Name = "";
            gbThalesLiscensing.Size = new Size(561, 320);
            gbThalesLiscensing.Location = new Point(13, 13);
            gbThalesLiscensing.TabIndex = 0;
            gbThalesLiscensing.TabStop = false;
            gbThalesLiscensing.Text = "";
            gbThalesLiscensing.Controls.Add(lblGenFingerPrint);
            gbThalesLiscensing.Controls.Add(lblRedeemActivationFile);
            gbThalesLiscensing.Controls.Add(btnRedeemLiscense);
            gbThalesLiscensing.Controls.Add(btnBrowse);
            gbThalesLiscensing.Controls.Add(pnlSeparator);
            gbThalesLiscensing.Controls.Add(lblFingerPrintInfo);
            gbThalesLiscensing.Controls.Add(lblRedeemLicenseInfo);
            gbThalesLiscensing.Controls.Add(lblFileSelection);
            gbThalesLiscensing.Controls.Add(btnGenerateSysInfo);
            gbThalesLiscensing.Controls.Add(pbGIF);
            // 
            // tbpThalesLiscensing
            // 
            tbpThalesLiscensing.Name = "";
            tbpThalesLiscensing.Size = new Size(720, 458);
            tbpThalesLiscensing.TabIndex = 10;
            tbpThalesLiscensing.Text = "";
            tbpThalesLiscensing.UseVisualStyleBackColor = true;
            tbpThalesLiscensing.Controls.Add(gbThalesLiscensing);
            tbpThalesLiscensing.Controls.Add(lblLicenseAvailable);
            // 
            // btnForceChangePassword
            // 
            btnForceChangePassword.Location = new Point(38, 263);
            btnForceChangePassword.Name = "";
            btnForceChangePassword.Size = new Size(295, 34);
            btnForceChangePassword.TabIndex = 8;
            btnForceChangePassword.Text = "";
            btnForceChangePassword.UseVisualStyleBackColor = true;
            btnForceChangePassword.Click += new EventHandler(btnForceChangePassword_Click);
            // 
            // gbPasswordRules
            // 
            gbPasswordRules.Controls.Add(chkUniqueLastPassword);
            gbPasswordRules.Controls.Add(chkMinimumLength);
            gbPasswordRules.Controls.Add(chkValidityPeriod);
            gbPasswordRules.Controls.Add(numCounterValidityPeriod);
            gbPasswordRules.Controls.Add(chkUppercaselimit);
            gbPasswordRules.Controls.Add(chkNumericLimit);
            gbPasswordRules.Controls.Add(chkSpecialCharacterLimit);
            gbPasswordRules.Controls.Add(numCounterMinimumLength);
            gbPasswordRules.Location = new Point(13, 13);
            gbPasswordRules.Name = "";
            gbPasswordRules.Size = new Size(561, 232);
            gbPasswordRules.TabIndex = 0;
            gbPasswordRules.TabStop = false;
            gbPasswordRules.Text = "";
            // 
            // chkUniqueLastPassword
            // 
            chkUniqueLastPassword.AutoSize = true;
            chkUniqueLastPassword.Location = new Point(25, 202);
            chkUniqueLastPassword.Name = "";
            chkUniqueLastPassword.Size = new Size(197, 21);
            chkUniqueLastPassword.TabIndex = 8;
            chkUniqueLastPassword.Text = "";
            chkUniqueLastPassword.UseVisualStyleBackColor = true;
            chkUniqueLastPassword.CheckedChanged += new EventHandler(chkUniqueLastPassword_CheckedChanged);
            // 
            // chkMinimumLength
            // 
            chkMinimumLength.AutoSize = true;
            chkMinimumLength.Location = new Point(25, 33);
            chkMinimumLength.Name = "";
            chkMinimumLength.Size = new Size(133, 21);
            chkMinimumLength.TabIndex = 1;
            chkMinimumLength.Text = "";
            chkMinimumLength.UseVisualStyleBackColor = true;
            chkMinimumLength.CheckedChanged += new EventHandler(chkMinimumLength_CheckedChanged);
            // 
            // chkValidityPeriod
            // 
            chkValidityPeriod.AutoSize = true;
            chkValidityPeriod.Location = new Point(25, 65);
            chkValidityPeriod.Name = "";
            chkValidityPeriod.Size = new Size(120, 21);
            chkValidityPeriod.TabIndex = 3;
            chkValidityPeriod.Text = "";
            chkValidityPeriod.UseVisualStyleBackColor = true;
            chkValidityPeriod.CheckedChanged += new EventHandler(chkValidityPeriod_CheckedChanged);
            // 
            // numCounterValidityPeriod
            // 
            numCounterValidityPeriod.Location = new Point(158, 64);
            numCounterValidityPeriod.Maximum = 365;
            numCounterValidityPeriod.Name = "";
            numCounterValidityPeriod.Size = new Size(71, 22);
            numCounterValidityPeriod.TabIndex = 4;
            numCounterValidityPeriod.Enabled = false;
            numCounterValidityPeriod.Value = 1;
            numCounterValidityPeriod.ValueChanged += new EventHandler(numCounterValidityPeriod_ValueChanged);
            numCounterValidityPeriod.TextChanged += new EventHandler(numCounterValidityPeriod_TextChanged);
            // 
            // chkUppercaselimit
            // 
            chkUppercaselimit.AutoSize = true;
            chkUppercaselimit.Location = new Point(25, 168);
            chkUppercaselimit.Name = "";
            chkUppercaselimit.Size = new Size(236, 21);
            chkUppercaselimit.TabIndex = 7;
            chkUppercaselimit.Text = "";
            chkUppercaselimit.UseVisualStyleBackColor = true;
            chkUppercaselimit.CheckedChanged += new EventHandler(chkUppercaselimit_CheckedChanged);
            // 
            // chkNumericLimit
            // 
            chkNumericLimit.AutoSize = true;
            chkNumericLimit.Location = new Point(25, 134);
            chkNumericLimit.Name = "";
            chkNumericLimit.Size = new Size(153, 21);
            chkNumericLimit.TabIndex = 6;
            chkNumericLimit.Text = "";
            chkNumericLimit.UseVisualStyleBackColor = true;
            chkNumericLimit.CheckedChanged += new EventHandler(chkNumericLimit_CheckedChanged);
            // 
            // chkSpecialCharacterLimit
            // 
            chkSpecialCharacterLimit.AutoSize = true;
            chkSpecialCharacterLimit.Location = new Point(25, 101);
            chkSpecialCharacterLimit.Name = "";
            chkSpecialCharacterLimit.Size = new Size(213, 21);
            chkSpecialCharacterLimit.TabIndex = 5;
            chkSpecialCharacterLimit.Text = "";
            chkSpecialCharacterLimit.UseVisualStyleBackColor = true;
            chkSpecialCharacterLimit.CheckedChanged += new EventHandler(chkSpecialCharacterLimit_CheckedChanged);
            // 
            // numCounterMinimumLength
            // 
            numCounterMinimumLength.Location = new Point(158, 32);
            numCounterMinimumLength.Maximum = 20;
            numCounterMinimumLength.Name = "";
            numCounterMinimumLength.Size = new Size(71, 22);
            numCounterMinimumLength.TabIndex = 2;
            numCounterMinimumLength.Enabled = false;
            numCounterMinimumLength.Value = 4;
            numCounterMinimumLength.ValueChanged += new EventHandler(numCounterMinimumLength_ValueChanged);
            numCounterMinimumLength.TextChanged += new EventHandler(numCounterMinimumLength_TextChanged);
            // 
            // tbpGlobalToAllAccounts
            // 
            tbpGlobalToAllAccounts.BorderStyle = BorderStyle.FixedSingle;
            tbpGlobalToAllAccounts.Controls.Add(tbGlobalToAllAccounts);
            tbpGlobalToAllAccounts.Location = new Point(4, 25);
            tbpGlobalToAllAccounts.Name = "";
            tbpGlobalToAllAccounts.Padding = new Padding(3);
            tbpGlobalToAllAccounts.Size = new Size(737, 413);
            tbpGlobalToAllAccounts.TabIndex = 1;
            tbpGlobalToAllAccounts.Tag = "";
            tbpGlobalToAllAccounts.Text = "";
            tbpGlobalToAllAccounts.UseVisualStyleBackColor = true;
            // 
            // tbGlobalToAllAccounts
            // 
            tbGlobalToAllAccounts.Alignment = TabAlignment.Left;
            tbGlobalToAllAccounts.Controls.Add(tbpDatalock);
            tbGlobalToAllAccounts.Controls.Add(tbpEncryption);
            tbGlobalToAllAccounts.Controls.Add(tbpActivityLog);
            tbGlobalToAllAccounts.Controls.Add(tbpCommunication);
            tbGlobalToAllAccounts.Controls.Add(tbpDealerInfo);
            tbGlobalToAllAccounts.DrawMode = TabDrawMode.OwnerDrawFixed;
            tbGlobalToAllAccounts.ItemSize = new Size(30, 150);
            tbGlobalToAllAccounts.Location = new Point(0, 2);
            tbGlobalToAllAccounts.Multiline = true;
            tbGlobalToAllAccounts.Name = "";
            tbGlobalToAllAccounts.SelectedIndex = 0;
            tbGlobalToAllAccounts.Size = new Size(732, 404);
            tbGlobalToAllAccounts.SizeMode = TabSizeMode.Fixed;
            tbGlobalToAllAccounts.TabIndex = 1;
            tbGlobalToAllAccounts.Tag = "";
            tbGlobalToAllAccounts.SelectedIndexChanged += new EventHandler(tbGlobalToAllAccounts_SelectedIndexChanged);
            // 
            // tbpDatalock
            // 
            tbpDatalock.Controls.Add(lblDatalockWarning);
            tbpDatalock.Controls.Add(lblDatalockHeading);
            tbpDatalock.Controls.Add(btnDataLockEdit);
            tbpDatalock.Controls.Add(dgDatalock);
            tbpDatalock.Location = new Point(154, 4);
            tbpDatalock.Name = "";
            tbpDatalock.Size = new Size(574, 396);
            tbpDatalock.TabIndex = 2;
            tbpDatalock.Tag = "";
            tbpDatalock.Text = "";
            tbpDatalock.UseVisualStyleBackColor = true;
            // 
            // lblDatalockWarning
            // 
            lblDatalockWarning.Location = new Point(19, 282);
            lblDatalockWarning.Name = "";
            lblDatalockWarning.Size = new Size(488, 40);
            lblDatalockWarning.TabIndex = 3;
            lblDatalockWarning.Text = "";
            // 
            // lblDatalockHeading
            // 
            lblDatalockHeading.Location = new Point(19, 11);
            lblDatalockHeading.Name = "";
            lblDatalockHeading.Size = new Size(344, 23);
            lblDatalockHeading.TabIndex = 2;
            lblDatalockHeading.Text = "";
            lblDatalockHeading.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnDataLockEdit
            // 
            btnDataLockEdit.Location = new Point(445, 47);
            btnDataLockEdit.Name = "";
            btnDataLockEdit.Size = new Size(104, 24);
            btnDataLockEdit.TabIndex = 2;
            btnDataLockEdit.Text = "";
            btnDataLockEdit.Click += new EventHandler(btnDataLockEdit_Click);
            // 
            // dgDatalock
            // 
            dgDatalock.AllowSorting = false;
            dgDatalock.CaptionVisible = false;
            dgDatalock.DataMember = "";
            dgDatalock.HeaderForeColor = SystemColors.ControlText;
            dgDatalock.Location = new Point(22, 47);
            dgDatalock.Name = "";
            dgDatalock.RowHeadersVisible = false;
            dgDatalock.Size = new Size(408, 232);
            dgDatalock.TabIndex = 1;
            dgDatalock.DoubleClick += new EventHandler(dgDatalock_DoubleClick);
            dgDatalock.MouseDown += new MouseEventHandler(dgDatalock_MouseDown);
            // 
            // tbpEncryption
            // 
            tbpEncryption.Controls.Add(cmbEncryptionKeySize);
            tbpEncryption.Controls.Add(lblEncryptionySize);
            tbpEncryption.Controls.Add(btnEncryptionEdit);
            tbpEncryption.Controls.Add(dgEncryption);
            tbpEncryption.Controls.Add(lblWarning);
            tbpEncryption.Location = new Point(154, 4);
            tbpEncryption.Name = "";
            tbpEncryption.Size = new Size(574, 396);
            tbpEncryption.TabIndex = 7;
            tbpEncryption.Tag = "";
            tbpEncryption.Text = "";
            tbpEncryption.UseVisualStyleBackColor = true;
            // 
            // cmbEncryptionKeySize
            // 
            cmbEncryptionKeySize.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbEncryptionKeySize.FormattingEnabled = true;
            cmbEncryptionKeySize.Location = new Point(164, 17);
            cmbEncryptionKeySize.Name = "";
            cmbEncryptionKeySize.Size = new Size(95, 21);
            cmbEncryptionKeySize.TabIndex = 6;
            cmbEncryptionKeySize.SelectedIndexChanged += new EventHandler(cmbEncryptionKeySize_SelectedIndexChanged);
            // 
            // lblEncryptionySize
            // 
            lblEncryptionySize.AutoSize = true;
            lblEncryptionySize.Location = new Point(19, 20);
            lblEncryptionySize.Name = "";
            lblEncryptionySize.Size = new Size(101, 13);
            lblEncryptionySize.TabIndex = 5;
            lblEncryptionySize.Text = "";
            lblEncryptionySize.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnEncryptionEdit
            // 
            btnEncryptionEdit.Location = new Point(445, 47);
            btnEncryptionEdit.Name = "";
            btnEncryptionEdit.Size = new Size(104, 23);
            btnEncryptionEdit.TabIndex = 3;
            btnEncryptionEdit.Text = "";
            btnEncryptionEdit.Click += new EventHandler(btnEncryptionEdit_Click);
            // 
            // dgEncryption
            // 
            dgEncryption.AllowSorting = false;
            dgEncryption.CaptionVisible = false;
            dgEncryption.DataMember = "";
            dgEncryption.HeaderForeColor = SystemColors.ControlText;
            dgEncryption.Location = new Point(22, 47);
            dgEncryption.Name = "";
            dgEncryption.RowHeadersVisible = false;
            dgEncryption.Size = new Size(408, 215);
            dgEncryption.TabIndex = 2;
            dgEncryption.DoubleClick += new EventHandler(dgEncryption_DoubleClick);
            dgEncryption.MouseDown += new MouseEventHandler(dgEncryption_MouseDown);
            // 
            // lblWarning
            // 
            lblWarning.Location = new Point(19, 265);
            lblWarning.Name = "";
            lblWarning.Size = new Size(464, 56);
            lblWarning.TabIndex = 4;
            lblWarning.Text = "";
            lblWarning.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tbpActivityLog
            // 
            tbpActivityLog.Controls.Add(clbActivity);
            tbpActivityLog.Controls.Add(txtMaxCount);
            tbpActivityLog.Controls.Add(lblMaxCount);
            tbpActivityLog.Controls.Add(lblActivityHeading);
            tbpActivityLog.Location = new Point(154, 4);
            tbpActivityLog.Name = "";
            tbpActivityLog.Size = new Size(574, 396);
            tbpActivityLog.TabIndex = 8;
            tbpActivityLog.Tag = "";
            tbpActivityLog.Text = "";
            tbpActivityLog.UseVisualStyleBackColor = true;
            // 
            // clbActivity
            // 
            clbActivity.CheckOnClick = true;
            clbActivity.Location = new Point(26, 48);
            clbActivity.Name = "";
            clbActivity.Size = new Size(521, 199);
            clbActivity.TabIndex = 1;
            clbActivity.ItemCheck += new ItemCheckEventHandler(Data_Changed);
            // 
            // txtMaxCount
            // 
            txtMaxCount.Location = new Point(143, 267);
            txtMaxCount.Maximum = 99999;
            txtMaxCount.Name = "";
            txtMaxCount.Size = new Size(80, 20);
            txtMaxCount.TabIndex = 3;
            txtMaxCount.Value = 1000;
            txtMaxCount.TextChanged += new EventHandler(txtMaxCount_TextChanged);
            txtMaxCount.ValueChanged += new EventHandler(Data_Changed);
            // 
            // lblMaxCount
            // 
            lblMaxCount.Location = new Point(23, 267);
            lblMaxCount.Name = "";
            lblMaxCount.Size = new Size(100, 23);
            lblMaxCount.TabIndex = 2;
            lblMaxCount.Text = "";
            lblMaxCount.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblActivityHeading
            // 
            lblActivityHeading.Location = new Point(26, 16);
            lblActivityHeading.Name = "";
            lblActivityHeading.Size = new Size(464, 23);
            lblActivityHeading.TabIndex = 0;
            lblActivityHeading.Text = "";
            lblActivityHeading.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tbpCommunication
            // 
            tbpCommunication.Controls.Add(chkAutoSave);
            tbpCommunication.Controls.Add(lblEventWarningUnit);
            tbpCommunication.Controls.Add(txtEventWarningTimeout);
            tbpCommunication.Controls.Add(lblEventWarningTimeout);
            tbpCommunication.Controls.Add(gbInactivity);
            tbpCommunication.Location = new Point(154, 4);
            tbpCommunication.Name = "";
            tbpCommunication.Size = new Size(574, 396);
            tbpCommunication.TabIndex = 9;
            tbpCommunication.Tag = "";
            tbpCommunication.Text = "";
            tbpCommunication.UseVisualStyleBackColor = true;
            // 
            // chkAutoSave
            // 
            chkAutoSave.Location = new Point(29, 182);
            chkAutoSave.Name = "";
            chkAutoSave.Size = new Size(246, 24);
            chkAutoSave.TabIndex = 11;
            chkAutoSave.Text = "";
            chkAutoSave.CheckedChanged += new EventHandler(chkAutoSave_CheckedChanged);
            // 
            // lblEventWarningUnit
            // 
            lblEventWarningUnit.Location = new Point(340, 155);
            lblEventWarningUnit.Name = "";
            lblEventWarningUnit.Size = new Size(64, 23);
            lblEventWarningUnit.TabIndex = 9;
            lblEventWarningUnit.Text = "";
            lblEventWarningUnit.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtEventWarningTimeout
            // 
            txtEventWarningTimeout.Location = new Point(278, 146);
            txtEventWarningTimeout.Maximum = 120;
            txtEventWarningTimeout.Minimum = 5;
            txtEventWarningTimeout.Name = "";
            txtEventWarningTimeout.Size = new Size(56, 20);
            txtEventWarningTimeout.TabIndex = 8;
            txtEventWarningTimeout.Value = 5;
            txtEventWarningTimeout.TextChanged += new EventHandler(txtEventWarningTimeout_TextChanged);
            txtEventWarningTimeout.ValueChanged += new EventHandler(Data_Changed);
            txtEventWarningTimeout.Leave += new EventHandler(txtEventWarningTimeout_Leave);
            // 
            // lblEventWarningTimeout
            // 
            lblEventWarningTimeout.Location = new Point(26, 143);
            lblEventWarningTimeout.Name = "";
            lblEventWarningTimeout.Size = new Size(246, 23);
            lblEventWarningTimeout.TabIndex = 7;
            lblEventWarningTimeout.Text = "";
            lblEventWarningTimeout.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // gbInactivity
            // 
            gbInactivity.Controls.Add(lblDisconnectTimeoutUnits);
            gbInactivity.Controls.Add(lblDiscconnectInUnits);
            gbInactivity.Controls.Add(txtDisconnectTimeout);
            gbInactivity.Controls.Add(txtDisconnectIn);
            gbInactivity.Controls.Add(chkInactivityDisable);
            gbInactivity.Controls.Add(lblDisconnectTimeout);
            gbInactivity.Controls.Add(lblDisconnectIn);
            gbInactivity.Location = new Point(26, 23);
            gbInactivity.Name = "";
            gbInactivity.Size = new Size(388, 100);
            gbInactivity.TabIndex = 0;
            gbInactivity.TabStop = false;
            gbInactivity.Text = "";
            // 
            // lblDisconnectTimeoutUnits
            // 
            lblDisconnectTimeoutUnits.Location = new Point(316, 50);
            lblDisconnectTimeoutUnits.Name = "";
            lblDisconnectTimeoutUnits.Size = new Size(64, 23);
            lblDisconnectTimeoutUnits.TabIndex = 6;
            lblDisconnectTimeoutUnits.Text = "";
            lblDisconnectTimeoutUnits.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDiscconnectInUnits
            // 
            lblDiscconnectInUnits.Location = new Point(314, 24);
            lblDiscconnectInUnits.Name = "";
            lblDiscconnectInUnits.Size = new Size(64, 23);
            lblDiscconnectInUnits.TabIndex = 5;
            lblDiscconnectInUnits.Text = "";
            lblDiscconnectInUnits.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtDisconnectTimeout
            // 
            txtDisconnectTimeout.Location = new Point(252, 50);
            txtDisconnectTimeout.Maximum = 120;
            txtDisconnectTimeout.Minimum = 5;
            txtDisconnectTimeout.Name = "";
            txtDisconnectTimeout.Size = new Size(56, 20);
            txtDisconnectTimeout.TabIndex = 3;
            txtDisconnectTimeout.Value = 5;
            txtDisconnectTimeout.TextChanged += new EventHandler(txtDisconnectTimeout_TextChanged);
            txtDisconnectTimeout.ValueChanged += new EventHandler(Data_Changed);
            txtDisconnectTimeout.Leave += new EventHandler(txtDisconnectTimeout_Leave);
            // 
            // txtDisconnectIn
            // 
            txtDisconnectIn.Location = new Point(252, 24);
            txtDisconnectIn.Maximum = 60;
            txtDisconnectIn.Minimum = 1;
            txtDisconnectIn.Name = "";
            txtDisconnectIn.Size = new Size(56, 20);
            txtDisconnectIn.TabIndex = 1;
            txtDisconnectIn.Value = 1;
            txtDisconnectIn.TextChanged += new EventHandler(txtDisconnectIn_TextChanged);
            txtDisconnectIn.ValueChanged += new EventHandler(Data_Changed);
            // 
            // chkInactivityDisable
            // 
            chkInactivityDisable.Location = new Point(14, 73);
            chkInactivityDisable.Name = "";
            chkInactivityDisable.Size = new Size(222, 24);
            chkInactivityDisable.TabIndex = 4;
            chkInactivityDisable.Text = "";
            chkInactivityDisable.CheckedChanged += new EventHandler(chkInactivityDisable_CheckedChanged);
            // 
            // lblDisconnectTimeout
            // 
            lblDisconnectTimeout.Location = new Point(11, 47);
            lblDisconnectTimeout.Name = "";
            lblDisconnectTimeout.Size = new Size(222, 23);
            lblDisconnectTimeout.TabIndex = 2;
            lblDisconnectTimeout.Text = "";
            lblDisconnectTimeout.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDisconnectIn
            // 
            lblDisconnectIn.Location = new Point(11, 21);
            lblDisconnectIn.Name = "";
            lblDisconnectIn.Size = new Size(222, 23);
            lblDisconnectIn.TabIndex = 0;
            lblDisconnectIn.Text = "";
            lblDisconnectIn.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tbpDealerInfo
            // 
            tbpDealerInfo.Controls.Add(gbDealerInfo);
            tbpDealerInfo.Location = new Point(154, 4);
            tbpDealerInfo.Name = "";
            tbpDealerInfo.Size = new Size(574, 396);
            tbpDealerInfo.TabIndex = 10;
            tbpDealerInfo.Tag = "";
            tbpDealerInfo.Text = "";
            tbpDealerInfo.UseVisualStyleBackColor = true;
            // 
            // gbDealerInfo
            // 
            gbDealerInfo.Controls.Add(pnlDealerInfo);
            gbDealerInfo.Controls.Add(rbToInstaller);
            gbDealerInfo.Controls.Add(rbFromInstaller);
            gbDealerInfo.Controls.Add(lblDealerNote);
            gbDealerInfo.Location = new Point(10, 2);
            gbDealerInfo.Name = "";
            gbDealerInfo.Size = new Size(559, 391);
            gbDealerInfo.TabIndex = 0;
            gbDealerInfo.TabStop = false;
            gbDealerInfo.Text = "";
            // 
            // pnlDealerInfo
            // 
            pnlDealerInfo.AutoScroll = true;
            pnlDealerInfo.Controls.Add(btnRefershFromDealerService);
            pnlDealerInfo.Controls.Add(pbLogoServer);
            pnlDealerInfo.Controls.Add(lblPincodeServer);
            pnlDealerInfo.Controls.Add(lblCountryServer);
            pnlDealerInfo.Controls.Add(lblStateServer);
            pnlDealerInfo.Controls.Add(lblLocal);
            pnlDealerInfo.Controls.Add(lblServer);
            pnlDealerInfo.Controls.Add(lblCityServer);
            pnlDealerInfo.Controls.Add(lblAddress2Server);
            pnlDealerInfo.Controls.Add(lblWebsiteServer);
            pnlDealerInfo.Controls.Add(lblPhoneServer);
            pnlDealerInfo.Controls.Add(lblEmailServer);
            pnlDealerInfo.Controls.Add(lblAddress1Server);
            pnlDealerInfo.Controls.Add(lblContactNameServer);
            pnlDealerInfo.Controls.Add(lblDealerNameServer);
            pnlDealerInfo.Controls.Add(txtPostalCode);
            pnlDealerInfo.Controls.Add(lblPostalCode);
            pnlDealerInfo.Controls.Add(txtCountry);
            pnlDealerInfo.Controls.Add(lblCountry);
            pnlDealerInfo.Controls.Add(txtState);
            pnlDealerInfo.Controls.Add(lblState);
            pnlDealerInfo.Controls.Add(txtCity);
            pnlDealerInfo.Controls.Add(lblCity);
            pnlDealerInfo.Controls.Add(txtAddress2);
            pnlDealerInfo.Controls.Add(lblAddress2);
            pnlDealerInfo.Controls.Add(btnChangeLogo);
            pnlDealerInfo.Controls.Add(btnClearLogo);
            pnlDealerInfo.Controls.Add(pbLogo);
            pnlDealerInfo.Controls.Add(lblLogo);
            pnlDealerInfo.Controls.Add(txtWebsite);
            pnlDealerInfo.Controls.Add(lblWebsite);
            pnlDealerInfo.Controls.Add(txtPhoneNumber);
            pnlDealerInfo.Controls.Add(lblPhoneNumber);
            pnlDealerInfo.Controls.Add(txtEmail);
            pnlDealerInfo.Controls.Add(lblEmail);
            pnlDealerInfo.Controls.Add(txtAddress);
            pnlDealerInfo.Controls.Add(lblAddress);
            pnlDealerInfo.Controls.Add(txtContactName);
            pnlDealerInfo.Controls.Add(lblContactName);
            pnlDealerInfo.Controls.Add(txtDealerName);
            pnlDealerInfo.Controls.Add(lblDealerName);
            pnlDealerInfo.Location = new Point(9, 79);
            pnlDealerInfo.Name = "";
            pnlDealerInfo.Size = new Size(547, 306);
            pnlDealerInfo.TabIndex = 31;
            // 
            // btnRefershFromDealerService
            // 
            btnRefershFromDealerService.BackgroundImageLayout = ImageLayout.Stretch;
            btnRefershFromDealerService.Location = new Point(451, 0);
            btnRefershFromDealerService.Name = "";
            btnRefershFromDealerService.Size = new Size(26, 26);
            btnRefershFromDealerService.TabIndex = 95;
            btnRefershFromDealerService.UseVisualStyleBackColor = true;
            btnRefershFromDealerService.Click += new EventHandler(btnRefershFromDealerService_Click);
            // 
            // pbLogoServer
            // 
            pbLogoServer.Location = new Point(316, 290);
            pbLogoServer.Name = "";
            pbLogoServer.Size = new Size(100, 104);
            pbLogoServer.SizeMode = PictureBoxSizeMode.Normal;
            pbLogoServer.TabIndex = 94;
            pbLogoServer.TabStop = false;
            // 
            // lblPincodeServer
            // 
            lblPincodeServer.AutoSize = true;
            lblPincodeServer.Font = new Font("", 8.25F, FontStyle.Italic, GraphicsUnit.Point, 0);
            lblPincodeServer.Location = new Point(313, 148);
            lblPincodeServer.Name = "";
            lblPincodeServer.Size = new Size(0, 13);
            lblPincodeServer.TabIndex = 93;
            // 
            // lblCountryServer
            // 
            lblCountryServer.AutoSize = true;
            lblCountryServer.Font = new Font("", 8.25F, FontStyle.Italic, GraphicsUnit.Point, 0);
            lblCountryServer.Location = new Point(313, 196);
            lblCountryServer.Name = "";
            lblCountryServer.Size = new Size(0, 13);
            lblCountryServer.TabIndex = 92;
            // 
            // lblStateServer
            // 
            lblStateServer.AutoSize = true;
            lblStateServer.Font = new Font("", 8.25F, FontStyle.Italic, GraphicsUnit.Point, 0);
            lblStateServer.Location = new Point(313, 172);
            lblStateServer.Name = "";
            lblStateServer.Size = new Size(0, 13);
            lblStateServer.TabIndex = 91;
            // 
            // lblLocal
            // 
            lblLocal.AutoSize = true;
            lblLocal.Location = new Point(92, 7);
            lblLocal.Name = "";
            lblLocal.Size = new Size(33, 13);
            lblLocal.TabIndex = 29;
            lblLocal.Text = "";
            // 
            // lblServer
            // 
            lblServer.AutoSize = true;
            lblServer.Location = new Point(313, 7);
            lblServer.Name = "";
            lblServer.Size = new Size(82, 13);
            lblServer.TabIndex = 30;
            lblServer.Text = "";
            // 
            // lblCityServer
            // 
            lblCityServer.AutoSize = true;
            lblCityServer.Font = new Font("", 8.25F, FontStyle.Italic, GraphicsUnit.Point, 0);
            lblCityServer.Location = new Point(313, 124);
            lblCityServer.Name = "";
            lblCityServer.Size = new Size(0, 13);
            lblCityServer.TabIndex = 90;
            // 
            // lblAddress2Server
            // 
            lblAddress2Server.AutoSize = true;
            lblAddress2Server.Font = new Font("", 8.25F, FontStyle.Italic, GraphicsUnit.Point, 0);
            lblAddress2Server.Location = new Point(313, 100);
            lblAddress2Server.Name = "";
            lblAddress2Server.Size = new Size(0, 13);
            lblAddress2Server.TabIndex = 89;
            // 
            // lblWebsiteServer
            // 
            lblWebsiteServer.AutoSize = true;
            lblWebsiteServer.Font = new Font("", 8.25F, FontStyle.Italic, GraphicsUnit.Point, 0);
            lblWebsiteServer.Location = new Point(313, 268);
            lblWebsiteServer.Name = "";
            lblWebsiteServer.Size = new Size(0, 13);
            lblWebsiteServer.TabIndex = 88;
            // 
            // lblPhoneServer
            // 
            lblPhoneServer.AutoSize = true;
            lblPhoneServer.Font = new Font("", 8.25F, FontStyle.Italic, GraphicsUnit.Point, 0);
            lblPhoneServer.Location = new Point(313, 244);
            lblPhoneServer.Name = "";
            lblPhoneServer.Size = new Size(0, 13);
            lblPhoneServer.TabIndex = 87;
            // 
            // lblEmailServer
            // 
            lblEmailServer.AutoSize = true;
            lblEmailServer.Font = new Font("", 8.25F, FontStyle.Italic, GraphicsUnit.Point, 0);
            lblEmailServer.Location = new Point(313, 220);
            lblEmailServer.Name = "";
            lblEmailServer.Size = new Size(0, 13);
            lblEmailServer.TabIndex = 86;
            // 
            // lblAddress1Server
            // 
            lblAddress1Server.AutoSize = true;
            lblAddress1Server.Font = new Font("", 8.25F, FontStyle.Italic, GraphicsUnit.Point, 0);
            lblAddress1Server.Location = new Point(313, 76);
            lblAddress1Server.Name = "";
            lblAddress1Server.Size = new Size(0, 13);
            lblAddress1Server.TabIndex = 85;
            // 
            // lblContactNameServer
            // 
            lblContactNameServer.AutoSize = true;
            lblContactNameServer.Font = new Font("", 8.25F, FontStyle.Italic, GraphicsUnit.Point, 0);
            lblContactNameServer.Location = new Point(313, 52);
            lblContactNameServer.Name = "";
            lblContactNameServer.Size = new Size(0, 13);
            lblContactNameServer.TabIndex = 84;
            // 
            // lblDealerNameServer
            // 
            lblDealerNameServer.AutoSize = true;
            lblDealerNameServer.Font = new Font("", 8.25F, FontStyle.Italic, GraphicsUnit.Point, 0);
            lblDealerNameServer.Location = new Point(313, 28);
            lblDealerNameServer.Name = "";
            lblDealerNameServer.Size = new Size(0, 13);
            lblDealerNameServer.TabIndex = 83;
            // 
            // txtPostalCode
            // 
            txtPostalCode.Location = new Point(95, 145);
            txtPostalCode.MaxLength = 32;
            txtPostalCode.Name = "";
            txtPostalCode.Size = new Size(206, 20);
            txtPostalCode.TabIndex = 67;
            txtPostalCode.TextChanged += new EventHandler(OnDealerInfoTextChange);
            // 
            // lblPostalCode
            // 
            lblPostalCode.AutoSize = true;
            lblPostalCode.Location = new Point(5, 148);
            lblPostalCode.Name = "";
            lblPostalCode.Size = new Size(64, 13);
            lblPostalCode.TabIndex = 81;
            lblPostalCode.Text = "";
            // 
            // txtCountry
            // 
            txtCountry.Location = new Point(95, 193);
            txtCountry.MaxLength = 32;
            txtCountry.Name = "";
            txtCountry.Size = new Size(206, 20);
            txtCountry.TabIndex = 69;
            txtCountry.TextChanged += new EventHandler(OnDealerInfoTextChange);
            // 
            // lblCountry
            // 
            lblCountry.AutoSize = true;
            lblCountry.Location = new Point(5, 196);
            lblCountry.Name = "";
            lblCountry.Size = new Size(43, 13);
            lblCountry.TabIndex = 79;
            lblCountry.Text = "";
            // 
            // txtState
            // 
            txtState.Location = new Point(95, 169);
            txtState.MaxLength = 32;
            txtState.Name = "";
            txtState.Size = new Size(206, 20);
            txtState.TabIndex = 68;
            txtState.TextChanged += new EventHandler(OnDealerInfoTextChange);
            // 
            // lblState
            // 
            lblState.AutoSize = true;
            lblState.Location = new Point(5, 172);
            lblState.Name = "";
            lblState.Size = new Size(32, 13);
            lblState.TabIndex = 77;
            lblState.Text = "";
            // 
            // txtCity
            // 
            txtCity.Location = new Point(95, 121);
            txtCity.MaxLength = 64;
            txtCity.Name = "";
            txtCity.Size = new Size(206, 20);
            txtCity.TabIndex = 66;
            txtCity.TextChanged += new EventHandler(OnDealerInfoTextChange);
            // 
            // lblCity
            // 
            lblCity.AutoSize = true;
            lblCity.Location = new Point(5, 124);
            lblCity.Name = "";
            lblCity.Size = new Size(24, 13);
            lblCity.TabIndex = 75;
            lblCity.Text = "";
            // 
            // txtAddress2
            // 
            txtAddress2.Location = new Point(95, 97);
            txtAddress2.MaxLength = 128;
            txtAddress2.Name = "";
            txtAddress2.Size = new Size(206, 20);
            txtAddress2.TabIndex = 65;
            txtAddress2.TextChanged += new EventHandler(OnDealerInfoTextChange);
            // 
            // lblAddress2
            // 
            lblAddress2.AutoSize = true;
            lblAddress2.Location = new Point(5, 100);
            lblAddress2.Name = "";
            lblAddress2.Size = new Size(54, 13);
            lblAddress2.TabIndex = 73;
            lblAddress2.Text = "";
            // 
            // btnChangeLogo
            // 
            btnChangeLogo.Location = new Point(212, 296);
            btnChangeLogo.Name = "";
            btnChangeLogo.Size = new Size(75, 23);
            btnChangeLogo.TabIndex = 74;
            btnChangeLogo.Text = "";
            btnChangeLogo.UseVisualStyleBackColor = true;
            btnChangeLogo.Click += new EventHandler(btnChangeLogo_Click);
            // 
            // btnClearLogo
            // 
            btnClearLogo.Location = new Point(212, 325);
            btnClearLogo.Name = "";
            btnClearLogo.Size = new Size(75, 23);
            btnClearLogo.TabIndex = 75;
            btnClearLogo.Text = "";
            btnClearLogo.UseVisualStyleBackColor = true;
            btnClearLogo.Click += new EventHandler(btnClearLogo_Click);
            // 
            // pbLogo
            // 
            pbLogo.Location = new Point(95, 290);
            pbLogo.Name = "";
            pbLogo.Size = new Size(100, 104);
            pbLogo.SizeMode = PictureBoxSizeMode.Normal;
            pbLogo.TabIndex = 73;
            pbLogo.TabStop = false;
            // 
            // lblLogo
            // 
            lblLogo.AutoSize = true;
            lblLogo.Location = new Point(5, 290);
            lblLogo.Name = "";
            lblLogo.Size = new Size(31, 13);
            lblLogo.TabIndex = 71;
            lblLogo.Text = "";
            // 
            // txtWebsite
            // 
            txtWebsite.Location = new Point(95, 265);
            txtWebsite.MaxLength = 128;
            txtWebsite.Name = "";
            txtWebsite.Size = new Size(206, 20);
            txtWebsite.TabIndex = 72;
            txtWebsite.TextChanged += new EventHandler(OnDealerInfoTextChange);
            // 
            // lblWebsite
            // 
            lblWebsite.AutoSize = true;
            lblWebsite.Location = new Point(5, 268);
            lblWebsite.Name = "";
            lblWebsite.Size = new Size(46, 13);
            lblWebsite.TabIndex = 69;
            lblWebsite.Text = "";
            // 
            // txtPhoneNumber
            // 
            txtPhoneNumber.Location = new Point(95, 241);
            txtPhoneNumber.MaxLength = 32;
            txtPhoneNumber.Name = "";
            txtPhoneNumber.Size = new Size(206, 20);
            txtPhoneNumber.TabIndex = 71;
            txtPhoneNumber.TextChanged += new EventHandler(OnDealerInfoTextChange);
            // 
            // lblPhoneNumber
            // 
            lblPhoneNumber.AutoSize = true;
            lblPhoneNumber.Location = new Point(5, 244);
            lblPhoneNumber.Name = "";
            lblPhoneNumber.Size = new Size(48, 13);
            lblPhoneNumber.TabIndex = 67;
            lblPhoneNumber.Text = "";
            // 
            // txtEmail
            // 
            txtEmail.Location = new Point(95, 217);
            txtEmail.MaxLength = 128;
            txtEmail.Name = "";
            txtEmail.Size = new Size(206, 20);
            txtEmail.TabIndex = 70;
            txtEmail.TextChanged += new EventHandler(OnDealerInfoTextChange);
            // 
            // lblEmail
            // 
            lblEmail.AutoSize = true;
            lblEmail.Location = new Point(5, 220);
            lblEmail.Name = "";
            lblEmail.Size = new Size(35, 13);
            lblEmail.TabIndex = 65;
            lblEmail.Text = "";
            // 
            // txtAddress
            // 
            txtAddress.AcceptsReturn = true;
            txtAddress.Location = new Point(95, 73);
            txtAddress.MaxLength = 500;
            txtAddress.Multiline = true;
            txtAddress.Name = "";
            txtAddress.Size = new Size(206, 20);
            txtAddress.TabIndex = 64;
            txtAddress.TextChanged += new EventHandler(OnDealerInfoTextChange);
            // 
            // lblAddress
            // 
            lblAddress.AutoSize = true;
            lblAddress.Location = new Point(5, 76);
            lblAddress.Name = "";
            lblAddress.Size = new Size(54, 13);
            lblAddress.TabIndex = 63;
            lblAddress.Text = "";
            // 
            // txtContactName
            // 
            txtContactName.Location = new Point(95, 49);
            txtContactName.MaxLength = 32;
            txtContactName.Name = "";
            txtContactName.Size = new Size(206, 20);
            txtContactName.TabIndex = 63;
            txtContactName.TextChanged += new EventHandler(OnDealerInfoTextChange);
            // 
            // lblContactName
            // 
            lblContactName.AutoSize = true;
            lblContactName.Location = new Point(5, 52);
            lblContactName.Name = "";
            lblContactName.Size = new Size(75, 13);
            lblContactName.TabIndex = 61;
            lblContactName.Text = "";
            // 
            // txtDealerName
            // 
            txtDealerName.Location = new Point(95, 25);
            txtDealerName.MaxLength = 32;
            txtDealerName.Name = "";
            txtDealerName.Size = new Size(206, 20);
            txtDealerName.TabIndex = 62;
            txtDealerName.TextChanged += new EventHandler(OnDealerInfoTextChange);
            // 
            // lblDealerName
            // 
            lblDealerName.AutoSize = true;
            lblDealerName.Location = new Point(5, 28);
            lblDealerName.Name = "";
            lblDealerName.Size = new Size(69, 13);
            lblDealerName.TabIndex = 59;
            lblDealerName.Text = "";
            // 
            // rbToInstaller
            // 
            rbToInstaller.AutoSize = true;
            rbToInstaller.Location = new Point(9, 56);
            rbToInstaller.Name = "";
            rbToInstaller.Size = new Size(150, 17);
            rbToInstaller.TabIndex = 61;
            rbToInstaller.TabStop = true;
            rbToInstaller.Text = "";
            rbToInstaller.UseVisualStyleBackColor = true;
            rbToInstaller.CheckedChanged += new EventHandler(OnRadioButtonChange);
            // 
            // rbFromInstaller
            // 
            rbFromInstaller.AutoSize = true;
            rbFromInstaller.Location = new Point(9, 33);
            rbFromInstaller.Name = "";
            rbFromInstaller.Size = new Size(184, 17);
            rbFromInstaller.TabIndex = 60;
            rbFromInstaller.TabStop = true;
            rbFromInstaller.Text = "";
            rbFromInstaller.UseVisualStyleBackColor = true;
            rbFromInstaller.CheckedChanged += new EventHandler(OnRadioButtonChange);
            // 
            // lblDealerNote
            // 
            lblDealerNote.Location = new Point(6, 16);
            lblDealerNote.Name = "";
            lblDealerNote.Size = new Size(550, 26);
            lblDealerNote.TabIndex = 98;
            // 
            // tbpConnectivity
            // 
            tbpConnectivity.BorderStyle = BorderStyle.FixedSingle;
            tbpConnectivity.Controls.Add(tbConnectivity);
            tbpConnectivity.Location = new Point(4, 25);
            tbpConnectivity.Name = "";
            tbpConnectivity.Size = new Size(737, 413);
            tbpConnectivity.TabIndex = 2;
            tbpConnectivity.Tag = "";
            tbpConnectivity.Text = "";
            tbpConnectivity.UseVisualStyleBackColor = true;
            // 
            // tbConnectivity
            // 
            tbConnectivity.Alignment = TabAlignment.Left;
            tbConnectivity.Controls.Add(tbpWebproxy);
            tbConnectivity.Controls.Add(tbpCBS);
            tbConnectivity.Controls.Add(tbpCellular);
            tbConnectivity.Controls.Add(tbpVPN);
            tbConnectivity.Controls.Add(tbpUOM);
            tbConnectivity.Controls.Add(tbpNetworkProtocol);
            tbConnectivity.DrawMode = TabDrawMode.OwnerDrawFixed;
            tbConnectivity.ImageList = imageList1;
            tbConnectivity.ItemSize = new Size(30, 150);
            tbConnectivity.Location = new Point(0, 2);
            tbConnectivity.Multiline = true;
            tbConnectivity.Name = "";
            tbConnectivity.SelectedIndex = 0;
            tbConnectivity.Size = new Size(732, 404);
            tbConnectivity.SizeMode = TabSizeMode.Fixed;
            tbConnectivity.TabIndex = 2;
            tbConnectivity.Tag = "";
            tbConnectivity.SelectedIndexChanged += new EventHandler(tbPanelSpecific_SelectedIndexChanged);
            // 
            // tbpWebproxy
            // 
            tbpWebproxy.Controls.Add(gbWebProxyHelpContent);
            tbpWebproxy.Controls.Add(gbCBSWebProxy);
            tbpWebproxy.Location = new Point(154, 4);
            tbpWebproxy.Name = "";
            tbpWebproxy.Size = new Size(574, 396);
            tbpWebproxy.TabIndex = 16;
            tbpWebproxy.Text = "";
            tbpWebproxy.UseVisualStyleBackColor = true;
            // 
            // gbWebProxyHelpContent
            // 
            gbWebProxyHelpContent.Controls.Add(rtfWebProxyHelpContent_8);
            gbWebProxyHelpContent.Controls.Add(rtfWebProxyHelpContent_7);
            gbWebProxyHelpContent.Controls.Add(rtfWebProxyHelpContent_6);
            gbWebProxyHelpContent.Controls.Add(rtfWebProxyHelpContent_5);
            gbWebProxyHelpContent.Controls.Add(rtfWebProxyHelpContent_4);
            gbWebProxyHelpContent.Controls.Add(rtfWebProxyHelpContent_3);
            gbWebProxyHelpContent.Controls.Add(rtfWebProxyHelpContent_2);
            gbWebProxyHelpContent.Controls.Add(rtfWebProxyHelpContent_1);
            gbWebProxyHelpContent.Font = new Font("", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            gbWebProxyHelpContent.Location = new Point(27, 206);
            gbWebProxyHelpContent.Name = "";
            gbWebProxyHelpContent.Size = new Size(521, 239);
            gbWebProxyHelpContent.TabIndex = 6;
            gbWebProxyHelpContent.TabStop = false;
            gbWebProxyHelpContent.Text = "";
            // 
            // rtfWebProxyHelpContent_8
            // 
            rtfWebProxyHelpContent_8.BorderStyle = BorderStyle.None;
            rtfWebProxyHelpContent_8.Cursor = Cursors.Default;
            rtfWebProxyHelpContent_8.Location = new Point(6, 56);
            rtfWebProxyHelpContent_8.Margin = new Padding(3, 5, 3, 3);
            rtfWebProxyHelpContent_8.Name = "";
            rtfWebProxyHelpContent_8.ReadOnly = true;
            rtfWebProxyHelpContent_8.ScrollBars = RichTextBoxScrollBars.None;
            rtfWebProxyHelpContent_8.Size = new Size(509, 20);
            rtfWebProxyHelpContent_8.TabIndex = 24;
            rtfWebProxyHelpContent_8.Text = "";
            rtfWebProxyHelpContent_8.GotFocus += new EventHandler(RTBGotFocus);
            // 
            // rtfWebProxyHelpContent_7
            // 
            rtfWebProxyHelpContent_7.BorderStyle = BorderStyle.None;
            rtfWebProxyHelpContent_7.Cursor = Cursors.Default;
            rtfWebProxyHelpContent_7.Location = new Point(6, 214);
            rtfWebProxyHelpContent_7.Margin = new Padding(3, 5, 3, 3);
            rtfWebProxyHelpContent_7.Name = "";
            rtfWebProxyHelpContent_7.ReadOnly = true;
            rtfWebProxyHelpContent_7.ScrollBars = RichTextBoxScrollBars.None;
            rtfWebProxyHelpContent_7.Size = new Size(509, 20);
            rtfWebProxyHelpContent_7.TabIndex = 23;
            rtfWebProxyHelpContent_7.Text = "";
            rtfWebProxyHelpContent_7.GotFocus += new EventHandler(RTBGotFocus);
            // 
            // rtfWebProxyHelpContent_6
            // 
            rtfWebProxyHelpContent_6.BorderStyle = BorderStyle.None;
            rtfWebProxyHelpContent_6.Cursor = Cursors.Default;
            rtfWebProxyHelpContent_6.Location = new Point(6, 188);
            rtfWebProxyHelpContent_6.Margin = new Padding(3, 5, 3, 3);
            rtfWebProxyHelpContent_6.Name = "";
            rtfWebProxyHelpContent_6.ReadOnly = true;
            rtfWebProxyHelpContent_6.ScrollBars = RichTextBoxScrollBars.None;
            rtfWebProxyHelpContent_6.Size = new Size(509, 20);
            rtfWebProxyHelpContent_6.TabIndex = 22;
            rtfWebProxyHelpContent_6.Text = "";
            rtfWebProxyHelpContent_6.GotFocus += new EventHandler(RTBGotFocus);
            // 
            // rtfWebProxyHelpContent_5
            // 
            rtfWebProxyHelpContent_5.BorderStyle = BorderStyle.None;
            rtfWebProxyHelpContent_5.Cursor = Cursors.Default;
            rtfWebProxyHelpContent_5.Location = new Point(6, 162);
            rtfWebProxyHelpContent_5.Margin = new Padding(3, 5, 3, 3);
            rtfWebProxyHelpContent_5.Name = "";
            rtfWebProxyHelpContent_5.ReadOnly = true;
            rtfWebProxyHelpContent_5.ScrollBars = RichTextBoxScrollBars.None;
            rtfWebProxyHelpContent_5.Size = new Size(509, 20);
            rtfWebProxyHelpContent_5.TabIndex = 21;
            rtfWebProxyHelpContent_5.Text = "";
            rtfWebProxyHelpContent_5.GotFocus += new EventHandler(RTBGotFocus);
            // 
            // rtfWebProxyHelpContent_4
            // 
            rtfWebProxyHelpContent_4.BorderStyle = BorderStyle.None;
            rtfWebProxyHelpContent_4.Cursor = Cursors.Default;
            rtfWebProxyHelpContent_4.Location = new Point(6, 136);
            rtfWebProxyHelpContent_4.Margin = new Padding(3, 5, 3, 3);
            rtfWebProxyHelpContent_4.Name = "";
            rtfWebProxyHelpContent_4.ReadOnly = true;
            rtfWebProxyHelpContent_4.ScrollBars = RichTextBoxScrollBars.None;
            rtfWebProxyHelpContent_4.Size = new Size(509, 20);
            rtfWebProxyHelpContent_4.TabIndex = 20;
            rtfWebProxyHelpContent_4.Text = "";
            rtfWebProxyHelpContent_4.GotFocus += new EventHandler(RTBGotFocus);
            // 
            // rtfWebProxyHelpContent_3
            // 
            rtfWebProxyHelpContent_3.BorderStyle = BorderStyle.None;
            rtfWebProxyHelpContent_3.Cursor = Cursors.Default;
            rtfWebProxyHelpContent_3.Location = new Point(6, 109);
            rtfWebProxyHelpContent_3.Margin = new Padding(3, 5, 3, 3);
            rtfWebProxyHelpContent_3.Name = "";
            rtfWebProxyHelpContent_3.ReadOnly = true;
            rtfWebProxyHelpContent_3.ScrollBars = RichTextBoxScrollBars.None;
            rtfWebProxyHelpContent_3.Size = new Size(509, 20);
            rtfWebProxyHelpContent_3.TabIndex = 19;
            rtfWebProxyHelpContent_3.Text = "";
            rtfWebProxyHelpContent_3.GotFocus += new EventHandler(RTBGotFocus);
            // 
            // rtfWebProxyHelpContent_2
            // 
            rtfWebProxyHelpContent_2.BorderStyle = BorderStyle.None;
            rtfWebProxyHelpContent_2.Cursor = Cursors.Default;
            rtfWebProxyHelpContent_2.Location = new Point(6, 82);
            rtfWebProxyHelpContent_2.Margin = new Padding(3, 5, 3, 3);
            rtfWebProxyHelpContent_2.Name = "";
            rtfWebProxyHelpContent_2.ReadOnly = true;
            rtfWebProxyHelpContent_2.ScrollBars = RichTextBoxScrollBars.None;
            rtfWebProxyHelpContent_2.Size = new Size(509, 20);
            rtfWebProxyHelpContent_2.TabIndex = 18;
            rtfWebProxyHelpContent_2.Text = "";
            rtfWebProxyHelpContent_2.GotFocus += new EventHandler(RTBGotFocus);
            // 
            // rtfWebProxyHelpContent_1
            // 
            rtfWebProxyHelpContent_1.BorderStyle = BorderStyle.None;
            rtfWebProxyHelpContent_1.Cursor = Cursors.Default;
            rtfWebProxyHelpContent_1.Location = new Point(6, 19);
            rtfWebProxyHelpContent_1.Margin = new Padding(3, 5, 3, 3);
            rtfWebProxyHelpContent_1.Name = "";
            rtfWebProxyHelpContent_1.ReadOnly = true;
            rtfWebProxyHelpContent_1.ScrollBars = RichTextBoxScrollBars.None;
            rtfWebProxyHelpContent_1.Size = new Size(509, 30);
            rtfWebProxyHelpContent_1.TabIndex = 17;
            rtfWebProxyHelpContent_1.Text = "";
            rtfWebProxyHelpContent_1.GotFocus += new EventHandler(RTBGotFocus);
            // 
            // gbCBSWebProxy
            // 
            gbCBSWebProxy.Controls.Add(btnCBSWebProxyTest);
            gbCBSWebProxy.Controls.Add(txtCBSDomainName);
            gbCBSWebProxy.Controls.Add(lblCBSProxyDomainName);
            gbCBSWebProxy.Controls.Add(txtCBSProxyPassword);
            gbCBSWebProxy.Controls.Add(lblCBSProxyPassword);
            gbCBSWebProxy.Controls.Add(txtCBSProxyUserName);
            gbCBSWebProxy.Controls.Add(lblCBSProxyUserName);
            gbCBSWebProxy.Controls.Add(chkCBSUseDefaultCredentials);
            gbCBSWebProxy.Controls.Add(txtCBSProxyPort);
            gbCBSWebProxy.Controls.Add(lblCBSProxyPort);
            gbCBSWebProxy.Controls.Add(txtCBSProxyURL);
            gbCBSWebProxy.Controls.Add(lblCBSProxyURL);
            gbCBSWebProxy.Controls.Add(chkCBSUseProxy);
            gbCBSWebProxy.Location = new Point(27, 3);
            gbCBSWebProxy.Name = "";
            gbCBSWebProxy.Size = new Size(521, 201);
            gbCBSWebProxy.TabIndex = 3;
            gbCBSWebProxy.TabStop = false;
            gbCBSWebProxy.Text = "";
            // 
            // btnCBSWebProxyTest
            // 
            btnCBSWebProxyTest.Location = new Point(397, 164);
            btnCBSWebProxyTest.Name = "";
            btnCBSWebProxyTest.Size = new Size(62, 23);
            btnCBSWebProxyTest.TabIndex = 4;
            btnCBSWebProxyTest.Text = "";
            btnCBSWebProxyTest.UseVisualStyleBackColor = true;
            btnCBSWebProxyTest.Click += new EventHandler(btnCBSWebProxyTest_Click);
            // 
            // txtCBSDomainName
            // 
            txtCBSDomainName.Location = new Point(342, 117);
            txtCBSDomainName.MaxLength = 255;
            txtCBSDomainName.Name = "";
            txtCBSDomainName.Size = new Size(134, 20);
            txtCBSDomainName.TabIndex = 15;
            txtCBSDomainName.TextChanged += new EventHandler(OnOperatorProxyConfigChange);
            // 
            // lblCBSProxyDomainName
            // 
            lblCBSProxyDomainName.AutoSize = true;
            lblCBSProxyDomainName.Location = new Point(254, 120);
            lblCBSProxyDomainName.Name = "";
            lblCBSProxyDomainName.Size = new Size(74, 13);
            lblCBSProxyDomainName.TabIndex = 14;
            lblCBSProxyDomainName.Text = "";
            // 
            // txtCBSProxyPassword
            // 
            txtCBSProxyPassword.Location = new Point(79, 148);
            txtCBSProxyPassword.MaxLength = 100;
            txtCBSProxyPassword.Name = "";
            txtCBSProxyPassword.PasswordChar = '*';
            txtCBSProxyPassword.Size = new Size(134, 20);
            txtCBSProxyPassword.TabIndex = 13;
            txtCBSProxyPassword.TextChanged += new EventHandler(OnOperatorProxyConfigChange);
            // 
            // lblCBSProxyPassword
            // 
            lblCBSProxyPassword.AutoSize = true;
            lblCBSProxyPassword.Location = new Point(15, 150);
            lblCBSProxyPassword.Name = "";
            lblCBSProxyPassword.Size = new Size(53, 13);
            lblCBSProxyPassword.TabIndex = 12;
            lblCBSProxyPassword.Text = "";
            // 
            // txtCBSProxyUserName
            // 
            txtCBSProxyUserName.Location = new Point(79, 120);
            txtCBSProxyUserName.MaxLength = 100;
            txtCBSProxyUserName.Name = "";
            txtCBSProxyUserName.Size = new Size(134, 20);
            txtCBSProxyUserName.TabIndex = 11;
            txtCBSProxyUserName.TextChanged += new EventHandler(OnOperatorProxyConfigChange);
            // 
            // lblCBSProxyUserName
            // 
            lblCBSProxyUserName.AutoSize = true;
            lblCBSProxyUserName.Location = new Point(15, 124);
            lblCBSProxyUserName.Name = "";
            lblCBSProxyUserName.Size = new Size(60, 13);
            lblCBSProxyUserName.TabIndex = 10;
            lblCBSProxyUserName.Text = "";
            // 
            // chkCBSUseDefaultCredentials
            // 
            chkCBSUseDefaultCredentials.AutoSize = true;
            chkCBSUseDefaultCredentials.Location = new Point(18, 98);
            chkCBSUseDefaultCredentials.Name = "";
            chkCBSUseDefaultCredentials.Size = new Size(137, 17);
            chkCBSUseDefaultCredentials.TabIndex = 9;
            chkCBSUseDefaultCredentials.Text = "";
            chkCBSUseDefaultCredentials.UseVisualStyleBackColor = true;
            chkCBSUseDefaultCredentials.CheckedChanged += new EventHandler(chkCBSUseDefaultCredentials_CheckedChanged);
            chkCBSUseDefaultCredentials.CheckStateChanged += new EventHandler(OnOperatorProxyConfigChange);
            // 
            // txtCBSProxyPort
            // 
            txtCBSProxyPort.Location = new Point(79, 64);
            txtCBSProxyPort.MaxLength = 5;
            txtCBSProxyPort.Name = "";
            txtCBSProxyPort.Size = new Size(85, 20);
            txtCBSProxyPort.TabIndex = 8;
            txtCBSProxyPort.TextChanged += new EventHandler(OnWebProxyConfigChange);
            txtCBSProxyPort.KeyPress += new KeyPressEventHandler(txtCBSProxyPort_KeyPress);
            // 
            // lblCBSProxyPort
            // 
            lblCBSProxyPort.AutoSize = true;
            lblCBSProxyPort.Location = new Point(15, 67);
            lblCBSProxyPort.Name = "";
            lblCBSProxyPort.Size = new Size(26, 13);
            lblCBSProxyPort.TabIndex = 7;
            lblCBSProxyPort.Text = "";
            // 
            // txtCBSProxyURL
            // 
            txtCBSProxyURL.Location = new Point(79, 38);
            txtCBSProxyURL.MaxLength = 255;
            txtCBSProxyURL.Name = "";
            txtCBSProxyURL.Size = new Size(397, 20);
            txtCBSProxyURL.TabIndex = 6;
            txtCBSProxyURL.TextChanged += new EventHandler(OnWebProxyConfigChange);
            // 
            // lblCBSProxyURL
            // 
            lblCBSProxyURL.AutoSize = true;
            lblCBSProxyURL.Location = new Point(15, 45);
            lblCBSProxyURL.Name = "";
            lblCBSProxyURL.Size = new Size(29, 13);
            lblCBSProxyURL.TabIndex = 5;
            lblCBSProxyURL.Text = "";
            // 
            // chkCBSUseProxy
            // 
            chkCBSUseProxy.AutoSize = true;
            chkCBSUseProxy.Location = new Point(18, 19);
            chkCBSUseProxy.Name = "";
            chkCBSUseProxy.Size = new Size(74, 17);
            chkCBSUseProxy.TabIndex = 0;
            chkCBSUseProxy.Text = "";
            chkCBSUseProxy.UseVisualStyleBackColor = true;
            chkCBSUseProxy.CheckedChanged += new EventHandler(chkCBSUseProxy_CheckedChanged);
            chkCBSUseProxy.CheckStateChanged += new EventHandler(OnWebProxyConfigChange);
            // 
            // tbpCBS
            // 
            tbpCBS.Controls.Add(gbCBSHelpContent);
            tbpCBS.Controls.Add(gbCBSServiceDetails);
            tbpCBS.ImageIndex = 0;
            tbpCBS.Location = new Point(154, 4);
            tbpCBS.Name = "";
            tbpCBS.Size = new Size(574, 396);
            tbpCBS.TabIndex = 15;
            tbpCBS.Text = "";
            tbpCBS.UseVisualStyleBackColor = true;
            // 
            // gbCBSHelpContent
            // 
            gbCBSHelpContent.Controls.Add(rtfCBSHelpContent_4);
            gbCBSHelpContent.Controls.Add(rtfCBSHelpContent_3);
            gbCBSHelpContent.Controls.Add(rtfCBSHelpContent_1);
            gbCBSHelpContent.Controls.Add(rtfCBSHelpContent_2);
            gbCBSHelpContent.Font = new Font("", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            gbCBSHelpContent.Location = new Point(27, 130);
            gbCBSHelpContent.Name = "";
            gbCBSHelpContent.Size = new Size(521, 263);
            gbCBSHelpContent.TabIndex = 7;
            gbCBSHelpContent.TabStop = false;
            gbCBSHelpContent.Text = "";
            // 
            // rtfCBSHelpContent_4
            // 
            rtfCBSHelpContent_4.BorderStyle = BorderStyle.None;
            rtfCBSHelpContent_4.Cursor = Cursors.Default;
            rtfCBSHelpContent_4.Location = new Point(6, 156);
            rtfCBSHelpContent_4.Margin = new Padding(3, 5, 3, 3);
            rtfCBSHelpContent_4.Name = "";
            rtfCBSHelpContent_4.ReadOnly = true;
            rtfCBSHelpContent_4.ScrollBars = RichTextBoxScrollBars.None;
            rtfCBSHelpContent_4.Size = new Size(509, 80);
            rtfCBSHelpContent_4.TabIndex = 13;
            rtfCBSHelpContent_4.Text = "";
            rtfCBSHelpContent_4.GotFocus += new EventHandler(RTBGotFocus);
            // 
            // rtfCBSHelpContent_3
            // 
            rtfCBSHelpContent_3.BorderStyle = BorderStyle.None;
            rtfCBSHelpContent_3.Cursor = Cursors.Default;
            rtfCBSHelpContent_3.Location = new Point(6, 108);
            rtfCBSHelpContent_3.Margin = new Padding(3, 5, 3, 3);
            rtfCBSHelpContent_3.Name = "";
            rtfCBSHelpContent_3.ReadOnly = true;
            rtfCBSHelpContent_3.ScrollBars = RichTextBoxScrollBars.None;
            rtfCBSHelpContent_3.Size = new Size(509, 40);
            rtfCBSHelpContent_3.TabIndex = 12;
            rtfCBSHelpContent_3.Text = "";
            rtfCBSHelpContent_3.GotFocus += new EventHandler(RTBGotFocus);
            // 
            // rtfCBSHelpContent_1
            // 
            rtfCBSHelpContent_1.BorderStyle = BorderStyle.None;
            rtfCBSHelpContent_1.Cursor = Cursors.Default;
            rtfCBSHelpContent_1.Location = new Point(6, 20);
            rtfCBSHelpContent_1.Margin = new Padding(3, 5, 3, 3);
            rtfCBSHelpContent_1.Name = "";
            rtfCBSHelpContent_1.ReadOnly = true;
            rtfCBSHelpContent_1.ScrollBars = RichTextBoxScrollBars.None;
            rtfCBSHelpContent_1.Size = new Size(509, 33);
            rtfCBSHelpContent_1.TabIndex = 11;
            rtfCBSHelpContent_1.Text = "";
            rtfCBSHelpContent_1.GotFocus += new EventHandler(RTBGotFocus);
            // 
            // rtfCBSHelpContent_2
            // 
            rtfCBSHelpContent_2.BorderStyle = BorderStyle.None;
            rtfCBSHelpContent_2.Cursor = Cursors.Default;
            rtfCBSHelpContent_2.Location = new Point(6, 61);
            rtfCBSHelpContent_2.Margin = new Padding(3, 5, 3, 3);
            rtfCBSHelpContent_2.Name = "";
            rtfCBSHelpContent_2.ReadOnly = true;
            rtfCBSHelpContent_2.ScrollBars = RichTextBoxScrollBars.None;
            rtfCBSHelpContent_2.Size = new Size(509, 40);
            rtfCBSHelpContent_2.TabIndex = 10;
            rtfCBSHelpContent_2.Text = "";
            rtfCBSHelpContent_2.LinkClicked += new LinkClickedEventHandler(rtfCBSHelpContent_2_LinkClicked);
            rtfCBSHelpContent_2.GotFocus += new EventHandler(RTBGotFocus);
            // 
            // gbCBSServiceDetails
            // 
            gbCBSServiceDetails.Controls.Add(btnCBSDetailsTest);
            gbCBSServiceDetails.Controls.Add(txtCBSPassword);
            gbCBSServiceDetails.Controls.Add(txtCBSDealerID);
            gbCBSServiceDetails.Controls.Add(lblCBSEmailID);
            gbCBSServiceDetails.Controls.Add(lblCBSPassword);
            gbCBSServiceDetails.Location = new Point(27, 24);
            gbCBSServiceDetails.Name = "";
            gbCBSServiceDetails.Size = new Size(521, 100);
            gbCBSServiceDetails.TabIndex = 5;
            gbCBSServiceDetails.TabStop = false;
            gbCBSServiceDetails.Text = "";
            // 
            // btnCBSDetailsTest
            // 
            btnCBSDetailsTest.Location = new Point(312, 53);
            btnCBSDetailsTest.Name = "";
            btnCBSDetailsTest.Size = new Size(62, 23);
            btnCBSDetailsTest.TabIndex = 6;
            btnCBSDetailsTest.Text = "";
            btnCBSDetailsTest.UseVisualStyleBackColor = true;
            btnCBSDetailsTest.Click += new EventHandler(btnCBSDetailsTest_Click);
            // 
            // txtCBSPassword
            // 
            txtCBSPassword.Location = new Point(74, 60);
            txtCBSPassword.MaxLength = 100;
            txtCBSPassword.Name = "";
            txtCBSPassword.PasswordChar = '*';
            txtCBSPassword.Size = new Size(190, 20);
            txtCBSPassword.TabIndex = 5;
            txtCBSPassword.TextChanged += new EventHandler(OnCBSTextChange);
            // 
            // txtCBSDealerID
            // 
            txtCBSDealerID.Location = new Point(74, 30);
            txtCBSDealerID.MaxLength = 100;
            txtCBSDealerID.Name = "";
            txtCBSDealerID.Size = new Size(190, 20);
            txtCBSDealerID.TabIndex = 4;
            txtCBSDealerID.TextChanged += new EventHandler(OnCBSTextChange);
            // 
            // lblCBSEmailID
            // 
            lblCBSEmailID.AutoSize = true;
            lblCBSEmailID.Location = new Point(10, 33);
            lblCBSEmailID.Name = "";
            lblCBSEmailID.Size = new Size(35, 13);
            lblCBSEmailID.TabIndex = 2;
            lblCBSEmailID.Text = "";
            // 
            // lblCBSPassword
            // 
            lblCBSPassword.AutoSize = true;
            lblCBSPassword.Location = new Point(10, 63);
            lblCBSPassword.Name = "";
            lblCBSPassword.Size = new Size(53, 13);
            lblCBSPassword.TabIndex = 3;
            lblCBSPassword.Text = "";
            // 
            // tbpCellular
            // 
            tbpCellular.Controls.Add(gbCellularHelpContent);
            tbpCellular.Controls.Add(gbWebServiceDetails);
            tbpCellular.Location = new Point(154, 4);
            tbpCellular.Name = "";
            tbpCellular.Padding = new Padding(3);
            tbpCellular.Size = new Size(574, 396);
            tbpCellular.TabIndex = 13;
            tbpCellular.Tag = "";
            tbpCellular.Text = "";
            tbpCellular.UseVisualStyleBackColor = true;
            // 
            // gbCellularHelpContent
            // 
            gbCellularHelpContent.Controls.Add(rtfCellularHelpContent2);
            gbCellularHelpContent.Controls.Add(rtfCellularHelpContent);
            gbCellularHelpContent.Font = new Font("", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            gbCellularHelpContent.Location = new Point(15, 159);
            gbCellularHelpContent.Name = "";
            gbCellularHelpContent.Size = new Size(521, 231);
            gbCellularHelpContent.TabIndex = 8;
            gbCellularHelpContent.TabStop = false;
            gbCellularHelpContent.Text = "";
            // 
            // rtfCellularHelpContent2
            // 
            rtfCellularHelpContent2.BorderStyle = BorderStyle.None;
            rtfCellularHelpContent2.Cursor = Cursors.Default;
            rtfCellularHelpContent2.Location = new Point(6, 100);
            rtfCellularHelpContent2.Margin = new Padding(3, 5, 3, 3);
            rtfCellularHelpContent2.Name = "";
            rtfCellularHelpContent2.ReadOnly = true;
            rtfCellularHelpContent2.ScrollBars = RichTextBoxScrollBars.None;
            rtfCellularHelpContent2.Size = new Size(509, 70);
            rtfCellularHelpContent2.TabIndex = 19;
            rtfCellularHelpContent2.Text = "";
            rtfCellularHelpContent2.GotFocus += new EventHandler(RTBGotFocus);
            // 
            // rtfCellularHelpContent
            // 
            rtfCellularHelpContent.BorderStyle = BorderStyle.None;
            rtfCellularHelpContent.Cursor = Cursors.Default;
            rtfCellularHelpContent.Location = new Point(6, 22);
            rtfCellularHelpContent.Margin = new Padding(3, 5, 3, 3);
            rtfCellularHelpContent.Name = "";
            rtfCellularHelpContent.ReadOnly = true;
            rtfCellularHelpContent.ScrollBars = RichTextBoxScrollBars.None;
            rtfCellularHelpContent.Size = new Size(509, 70);
            rtfCellularHelpContent.TabIndex = 18;
            rtfCellularHelpContent.Text = "";
            rtfCellularHelpContent.LinkClicked += new LinkClickedEventHandler(rtfCellularHelpContent_LinkClicked);
            rtfCellularHelpContent.GotFocus += new EventHandler(RTBGotFocus);
            // 
            // gbWebServiceDetails
            // 
            gbWebServiceDetails.Controls.Add(txtWSPartnerID);
            gbWebServiceDetails.Controls.Add(btnTest);
            gbWebServiceDetails.Controls.Add(lblPartnerID);
            gbWebServiceDetails.Controls.Add(txtWSPassword);
            gbWebServiceDetails.Controls.Add(txtWSUserName);
            gbWebServiceDetails.Controls.Add(lblUserName);
            gbWebServiceDetails.Controls.Add(lblPassword);
            gbWebServiceDetails.Location = new Point(15, 13);
            gbWebServiceDetails.Name = "";
            gbWebServiceDetails.Size = new Size(521, 140);
            gbWebServiceDetails.TabIndex = 3;
            gbWebServiceDetails.TabStop = false;
            gbWebServiceDetails.Text = "";
            // 
            // txtWSPartnerID
            // 
            txtWSPartnerID.Location = new Point(101, 93);
            txtWSPartnerID.MaxLength = 32;
            txtWSPartnerID.Name = "";
            txtWSPartnerID.Size = new Size(164, 20);
            txtWSPartnerID.TabIndex = 7;
            txtWSPartnerID.TextChanged += new EventHandler(OnCellularTextChange);
            // 
            // btnTest
            // 
            btnTest.Location = new Point(324, 54);
            btnTest.Name = "";
            btnTest.Size = new Size(62, 23);
            btnTest.TabIndex = 2;
            btnTest.Text = "";
            btnTest.UseVisualStyleBackColor = true;
            btnTest.Click += new EventHandler(OnCellularTestClick);
            // 
            // lblPartnerID
            // 
            lblPartnerID.AutoSize = true;
            lblPartnerID.Location = new Point(16, 96);
            lblPartnerID.Name = "";
            lblPartnerID.Size = new Size(55, 13);
            lblPartnerID.TabIndex = 6;
            lblPartnerID.Text = "";
            // 
            // txtWSPassword
            // 
            txtWSPassword.Location = new Point(101, 61);
            txtWSPassword.MaxLength = 100;
            txtWSPassword.Name = "";
            txtWSPassword.PasswordChar = '*';
            txtWSPassword.Size = new Size(164, 20);
            txtWSPassword.TabIndex = 5;
            txtWSPassword.TextChanged += new EventHandler(OnCellularTextChange);
            // 
            // txtWSUserName
            // 
            txtWSUserName.Location = new Point(101, 30);
            txtWSUserName.MaxLength = 100;
            txtWSUserName.Name = "";
            txtWSUserName.Size = new Size(164, 20);
            txtWSUserName.TabIndex = 4;
            txtWSUserName.TextChanged += new EventHandler(OnCellularTextChange);
            // 
            // lblUserName
            // 
            lblUserName.AutoSize = true;
            lblUserName.Location = new Point(16, 33);
            lblUserName.Name = "";
            lblUserName.Size = new Size(60, 13);
            lblUserName.TabIndex = 2;
            lblUserName.Text = "";
            // 
            // lblPassword
            // 
            lblPassword.AutoSize = true;
            lblPassword.Location = new Point(16, 64);
            lblPassword.Name = "";
            lblPassword.Size = new Size(53, 13);
            lblPassword.TabIndex = 3;
            lblPassword.Text = "";
            // 
            // tbpVPN
            // 
            tbpVPN.Controls.Add(gbquickhelpVPN);
            tbpVPN.Controls.Add(btnDelete);
            tbpVPN.Controls.Add(dgVPNDetails);
            tbpVPN.Controls.Add(btnEdit);
            tbpVPN.Controls.Add(btnAdd);
            tbpVPN.Location = new Point(154, 4);
            tbpVPN.Name = "";
            tbpVPN.Padding = new Padding(3);
            tbpVPN.Size = new Size(574, 396);
            tbpVPN.TabIndex = 14;
            tbpVPN.Tag = "";
            tbpVPN.Text = "";
            tbpVPN.UseVisualStyleBackColor = true;
            // 
            // gbquickhelpVPN
            // 
            gbquickhelpVPN.Controls.Add(rtfVPNNameHelpContent);
            gbquickhelpVPN.Controls.Add(rtfVPNConnectionNameHelpContent);
            gbquickhelpVPN.Location = new Point(23, 283);
            gbquickhelpVPN.Name = "";
            gbquickhelpVPN.Size = new Size(532, 107);
            gbquickhelpVPN.TabIndex = 11;
            gbquickhelpVPN.TabStop = false;
            gbquickhelpVPN.Text = "";
            // 
            // rtfVPNNameHelpContent
            // 
            rtfVPNNameHelpContent.BackColor = SystemColors.Control;
            rtfVPNNameHelpContent.BorderStyle = BorderStyle.None;
            rtfVPNNameHelpContent.Cursor = Cursors.Default;
            rtfVPNNameHelpContent.Font = new Font("", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rtfVPNNameHelpContent.Location = new Point(6, 62);
            rtfVPNNameHelpContent.Margin = new Padding(3, 5, 3, 3);
            rtfVPNNameHelpContent.Name = "";
            rtfVPNNameHelpContent.ReadOnly = true;
            rtfVPNNameHelpContent.ScrollBars = RichTextBoxScrollBars.None;
            rtfVPNNameHelpContent.Size = new Size(520, 36);
            rtfVPNNameHelpContent.TabIndex = 1;
            rtfVPNNameHelpContent.Text = "";
            rtfVPNNameHelpContent.GotFocus += new EventHandler(RTBGotFocus);
            // 
            // rtfVPNConnectionNameHelpContent
            // 
            rtfVPNConnectionNameHelpContent.BackColor = SystemColors.Control;
            rtfVPNConnectionNameHelpContent.BorderStyle = BorderStyle.None;
            rtfVPNConnectionNameHelpContent.Cursor = Cursors.Default;
            rtfVPNConnectionNameHelpContent.Font = new Font("", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rtfVPNConnectionNameHelpContent.Location = new Point(6, 19);
            rtfVPNConnectionNameHelpContent.Margin = new Padding(3, 5, 3, 3);
            rtfVPNConnectionNameHelpContent.Name = "";
            rtfVPNConnectionNameHelpContent.ReadOnly = true;
            rtfVPNConnectionNameHelpContent.ScrollBars = RichTextBoxScrollBars.None;
            rtfVPNConnectionNameHelpContent.Size = new Size(520, 40);
            rtfVPNConnectionNameHelpContent.TabIndex = 0;
            rtfVPNConnectionNameHelpContent.Text = "";
            rtfVPNConnectionNameHelpContent.GotFocus += new EventHandler(RTBGotFocus);
            // 
            // btnDelete
            // 
            btnDelete.Location = new Point(469, 113);
            btnDelete.Name = "";
            btnDelete.Size = new Size(65, 23);
            btnDelete.TabIndex = 10;
            btnDelete.Text = "";
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += new EventHandler(OnVPNDeleteClick);
            // 
            // dgVPNDetails
            // 
            dgVPNDetails.AllowSorting = false;
            dgVPNDetails.CaptionVisible = false;
            dgVPNDetails.DataMember = "";
            dgVPNDetails.HeaderForeColor = SystemColors.ControlText;
            dgVPNDetails.Location = new Point(24, 24);
            dgVPNDetails.Name = "";
            dgVPNDetails.RowHeadersVisible = false;
            dgVPNDetails.Size = new Size(418, 250);
            dgVPNDetails.TabIndex = 10;
            dgVPNDetails.DoubleClick += new EventHandler(dgVPNDetails_DoubleClick);
            dgVPNDetails.MouseDown += new MouseEventHandler(dgVPNDetails_MouseDown);
            // 
            // btnEdit
            // 
            btnEdit.Location = new Point(469, 69);
            btnEdit.Name = "";
            btnEdit.Size = new Size(65, 23);
            btnEdit.TabIndex = 9;
            btnEdit.Text = "";
            btnEdit.UseVisualStyleBackColor = true;
            btnEdit.Click += new EventHandler(OnEditClick);
            // 
            // btnAdd
            // 
            btnAdd.Location = new Point(469, 24);
            btnAdd.Name = "";
            btnAdd.Size = new Size(65, 23);
            btnAdd.TabIndex = 8;
            btnAdd.Text = "";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += new EventHandler(OnAddClick);
            // 
            // tbpUOM
            // 
            tbpUOM.Controls.Add(gbUnattended);
            tbpUOM.Controls.Add(udRingCount);
            tbpUOM.Controls.Add(lblRingCount);
            tbpUOM.Controls.Add(lblUOM_UON_Info);
            tbpUOM.Controls.Add(cboCOMPort);
            tbpUOM.Controls.Add(lblComPort);
            tbpUOM.Controls.Add(txtNetworkPort);
            tbpUOM.Controls.Add(txtResetString);
            tbpUOM.Controls.Add(txtInitString);
            tbpUOM.Controls.Add(lblNetworkPort);
            tbpUOM.Controls.Add(lblInitString);
            tbpUOM.Controls.Add(lblResetString);
            tbpUOM.Controls.Add(dgUOMModem);
            tbpUOM.Controls.Add(btnUOMModemEdit);
            tbpUOM.Controls.Add(btnGlobalSettings);
            tbpUOM.Controls.Add(btnUOMSelectModem);
            tbpUOM.Controls.Add(btnPanelSettings);
            tbpUOM.Font = new Font("", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            tbpUOM.Location = new Point(154, 4);
            tbpUOM.Name = "";
            tbpUOM.Size = new Size(574, 396);
            tbpUOM.TabIndex = 6;
            tbpUOM.Tag = "";
            tbpUOM.Text = "";
            tbpUOM.UseVisualStyleBackColor = true;
            // 
            // gbUnattended
            // 
            gbUnattended.Controls.Add(txtUnattendedConnections);
            gbUnattended.Controls.Add(lblSimultaneousConnectionsAllowed);
            gbUnattended.Location = new Point(24, 321);
            gbUnattended.Name = "";
            gbUnattended.Size = new Size(523, 56);
            gbUnattended.TabIndex = 54;
            gbUnattended.TabStop = false;
            gbUnattended.Text = "";
            // 
            // txtUnattendedConnections
            // 
            txtUnattendedConnections.Location = new Point(335, 19);
            txtUnattendedConnections.Maximum = 12;
            txtUnattendedConnections.Minimum = 1;
            txtUnattendedConnections.Name = "";
            txtUnattendedConnections.Size = new Size(56, 20);
            txtUnattendedConnections.TabIndex = 13;
            txtUnattendedConnections.Value = 1;
            txtUnattendedConnections.TextChanged += new EventHandler(txtUnattendedConnections_TextChanged);
            txtUnattendedConnections.ValueChanged += new EventHandler(Data_Changed);
            // 
            // lblSimultaneousConnectionsAllowed
            // 
            lblSimultaneousConnectionsAllowed.Location = new Point(16, 19);
            lblSimultaneousConnectionsAllowed.Name = "";
            lblSimultaneousConnectionsAllowed.Size = new Size(238, 23);
            lblSimultaneousConnectionsAllowed.TabIndex = 11;
            lblSimultaneousConnectionsAllowed.Text = "";
            lblSimultaneousConnectionsAllowed.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // udRingCount
            // 
            udRingCount.BackColor = SystemColors.Window;
            udRingCount.Font = new Font("", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            udRingCount.Location = new Point(168, 255);
            udRingCount.Maximum = 12;
            udRingCount.Minimum = 1;
            udRingCount.Name = "";
            udRingCount.Size = new Size(77, 20);
            udRingCount.TabIndex = 52;
            udRingCount.Value = 3;
            udRingCount.Visible = false;
            // 
            // lblRingCount
            // 
            lblRingCount.Font = new Font("", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblRingCount.Location = new Point(24, 254);
            lblRingCount.Name = "";
            lblRingCount.Size = new Size(88, 24);
            lblRingCount.TabIndex = 53;
            lblRingCount.Text = "";
            lblRingCount.Visible = false;
            // 
            // lblUOM_UON_Info
            // 
            lblUOM_UON_Info.AutoSize = true;
            lblUOM_UON_Info.Font = new Font("", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblUOM_UON_Info.Location = new Point(24, 11);
            lblUOM_UON_Info.Name = "";
            lblUOM_UON_Info.Size = new Size(153, 13);
            lblUOM_UON_Info.TabIndex = 13;
            lblUOM_UON_Info.Text = "";
            // 
            // cboCOMPort
            // 
            cboCOMPort.DropDownStyle = ComboBoxStyle.DropDownList;
            cboCOMPort.FormattingEnabled = true;
            cboCOMPort.Location = new Point(168, 198);
            cboCOMPort.Name = "";
            cboCOMPort.Size = new Size(77, 21);
            cboCOMPort.TabIndex = 6;
            cboCOMPort.SelectedIndexChanged += new EventHandler(UOM_DataChanged);
            // 
            // lblComPort
            // 
            lblComPort.Location = new Point(24, 201);
            lblComPort.Name = "";
            lblComPort.Size = new Size(136, 20);
            lblComPort.TabIndex = 5;
            lblComPort.Text = "";
            // 
            // txtNetworkPort
            // 
            txtNetworkPort.Location = new Point(168, 225);
            txtNetworkPort.MaxLength = 5;
            txtNetworkPort.Name = "";
            txtNetworkPort.Size = new Size(77, 20);
            txtNetworkPort.TabIndex = 8;
            txtNetworkPort.TextChanged += new EventHandler(UOM_DataChanged);
            // 
            // txtResetString
            // 
            txtResetString.Location = new Point(168, 146);
            txtResetString.MaxLength = 10;
            txtResetString.Name = "";
            txtResetString.Size = new Size(311, 20);
            txtResetString.TabIndex = 2;
            txtResetString.TextChanged += new EventHandler(UOM_DataChanged);
            // 
            // txtInitString
            // 
            txtInitString.Location = new Point(168, 172);
            txtInitString.MaxLength = 255;
            txtInitString.Name = "";
            txtInitString.Size = new Size(311, 20);
            txtInitString.TabIndex = 4;
            txtInitString.TextChanged += new EventHandler(UOM_DataChanged);
            // 
            // lblNetworkPort
            // 
            lblNetworkPort.Location = new Point(24, 225);
            lblNetworkPort.Name = "";
            lblNetworkPort.Size = new Size(136, 20);
            lblNetworkPort.TabIndex = 7;
            lblNetworkPort.Text = "";
            // 
            // lblInitString
            // 
            lblInitString.Location = new Point(24, 172);
            lblInitString.Name = "";
            lblInitString.Size = new Size(136, 20);
            lblInitString.TabIndex = 3;
            lblInitString.Text = "";
            // 
            // lblResetString
            // 
            lblResetString.Location = new Point(24, 146);
            lblResetString.Name = "";
            lblResetString.Size = new Size(136, 20);
            lblResetString.TabIndex = 1;
            lblResetString.Text = "";
            // 
            // dgUOMModem
            // 
            dgUOMModem.AllowSorting = false;
            dgUOMModem.CaptionVisible = false;
            dgUOMModem.DataMember = "";
            dgUOMModem.HeaderForeColor = SystemColors.ControlText;
            dgUOMModem.Location = new Point(24, 37);
            dgUOMModem.Name = "";
            dgUOMModem.RowHeadersVisible = false;
            dgUOMModem.Size = new Size(523, 103);
            dgUOMModem.TabIndex = 0;
            dgUOMModem.Click += new EventHandler(dgUOMModem_Click);
            dgUOMModem.DoubleClick += new EventHandler(dgUOMModem_DoubleClick);
            // 
            // btnUOMModemEdit
            // 
            btnUOMModemEdit.Location = new Point(359, 220);
            btnUOMModemEdit.Name = "";
            btnUOMModemEdit.Size = new Size(120, 23);
            btnUOMModemEdit.TabIndex = 12;
            btnUOMModemEdit.Text = "";
            btnUOMModemEdit.Visible = false;
            btnUOMModemEdit.Click += new EventHandler(btnUOMModemEdit_Click);
            // 
            // btnGlobalSettings
            // 
            btnGlobalSettings.Location = new Point(172, 282);
            btnGlobalSettings.Name = "";
            btnGlobalSettings.Size = new Size(187, 23);
            btnGlobalSettings.TabIndex = 10;
            btnGlobalSettings.Text = "";
            btnGlobalSettings.Click += new EventHandler(btnGlobalSettings_Click);
            // 
            // btnUOMSelectModem
            // 
            btnUOMSelectModem.Location = new Point(24, 282);
            btnUOMSelectModem.Name = "";
            btnUOMSelectModem.Size = new Size(140, 23);
            btnUOMSelectModem.TabIndex = 9;
            btnUOMSelectModem.Text = "";
            btnUOMSelectModem.Click += new EventHandler(btnUOMSelectModem_Click);
            // 
            // btnPanelSettings
            // 
            btnPanelSettings.Location = new Point(365, 282);
            btnPanelSettings.Name = "";
            btnPanelSettings.Size = new Size(182, 23);
            btnPanelSettings.TabIndex = 11;
            btnPanelSettings.Text = "";
            btnPanelSettings.Click += new EventHandler(btnPanelSettings_Click);
            // 
            // tbpNetworkProtocol
            // 
            tbpNetworkProtocol.Controls.Add(gbNetworkProtocolHelpContent);
            tbpNetworkProtocol.Controls.Add(gbNetworkProtocolDetails);
            tbpNetworkProtocol.Location = new Point(154, 4);
            tbpNetworkProtocol.Name = "";
            tbpNetworkProtocol.Padding = new Padding(3);
            tbpNetworkProtocol.Size = new Size(574, 396);
            tbpNetworkProtocol.TabIndex = 17;
            tbpNetworkProtocol.Text = "";
            tbpNetworkProtocol.UseVisualStyleBackColor = true;
            // 
            // gbNetworkProtocolHelpContent
            // 
            gbNetworkProtocolHelpContent.Controls.Add(rtfNetworkProtocolHelpContent_2);
            gbNetworkProtocolHelpContent.Controls.Add(rtfNetworkProtocolHelpContent_1);
            gbNetworkProtocolHelpContent.Font = new Font("", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            gbNetworkProtocolHelpContent.Location = new Point(21, 175);
            gbNetworkProtocolHelpContent.Name = "";
            gbNetworkProtocolHelpContent.Size = new Size(521, 188);
            gbNetworkProtocolHelpContent.TabIndex = 8;
            gbNetworkProtocolHelpContent.TabStop = false;
            gbNetworkProtocolHelpContent.Text = "";
            // 
            // rtfNetworkProtocolHelpContent_2
            // 
            rtfNetworkProtocolHelpContent_2.BorderStyle = BorderStyle.None;
            rtfNetworkProtocolHelpContent_2.Cursor = Cursors.Default;
            rtfNetworkProtocolHelpContent_2.Location = new Point(6, 93);
            rtfNetworkProtocolHelpContent_2.Margin = new Padding(3, 5, 3, 3);
            rtfNetworkProtocolHelpContent_2.Name = "";
            rtfNetworkProtocolHelpContent_2.ReadOnly = true;
            rtfNetworkProtocolHelpContent_2.ScrollBars = RichTextBoxScrollBars.None;
            rtfNetworkProtocolHelpContent_2.Size = new Size(509, 40);
            rtfNetworkProtocolHelpContent_2.TabIndex = 11;
            rtfNetworkProtocolHelpContent_2.TabStop = false;
            rtfNetworkProtocolHelpContent_2.Text = "";
            rtfNetworkProtocolHelpContent_2.GotFocus += new EventHandler(RTBGotFocus);
            // 
            // rtfNetworkProtocolHelpContent_1
            // 
            rtfNetworkProtocolHelpContent_1.BorderStyle = BorderStyle.None;
            rtfNetworkProtocolHelpContent_1.Cursor = Cursors.Default;
            rtfNetworkProtocolHelpContent_1.Location = new Point(6, 33);
            rtfNetworkProtocolHelpContent_1.Margin = new Padding(3, 5, 3, 3);
            rtfNetworkProtocolHelpContent_1.Name = "";
            rtfNetworkProtocolHelpContent_1.ReadOnly = true;
            rtfNetworkProtocolHelpContent_1.ScrollBars = RichTextBoxScrollBars.None;
            rtfNetworkProtocolHelpContent_1.Size = new Size(509, 52);
            rtfNetworkProtocolHelpContent_1.TabIndex = 10;
            rtfNetworkProtocolHelpContent_1.TabStop = false;
            rtfNetworkProtocolHelpContent_1.Text = "";
            rtfNetworkProtocolHelpContent_1.GotFocus += new EventHandler(RTBGotFocus);
            // 
            // gbNetworkProtocolDetails
            // 
            gbNetworkProtocolDetails.Controls.Add(rbtnNetworkProtocolUDPonly);
            gbNetworkProtocolDetails.Controls.Add(rbtnNetworkProtocolTCPonly);
            gbNetworkProtocolDetails.Controls.Add(lblNetworkProtocol);
            gbNetworkProtocolDetails.Controls.Add(rbtnNetworkProtocolTCPwithfallbacktoUDP);
            gbNetworkProtocolDetails.Location = new Point(21, 16);
            gbNetworkProtocolDetails.Name = "";
            gbNetworkProtocolDetails.Size = new Size(521, 128);
            gbNetworkProtocolDetails.TabIndex = 6;
            gbNetworkProtocolDetails.TabStop = false;
            gbNetworkProtocolDetails.Text = "";
            // 
            // rbtnNetworkProtocolUDPonly
            // 
            rbtnNetworkProtocolUDPonly.AutoSize = true;
            rbtnNetworkProtocolUDPonly.Checked = true;
            rbtnNetworkProtocolUDPonly.Location = new Point(165, 34);
            rbtnNetworkProtocolUDPonly.Name = "";
            rbtnNetworkProtocolUDPonly.Size = new Size(70, 17);
            rbtnNetworkProtocolUDPonly.TabIndex = 1;
            rbtnNetworkProtocolUDPonly.TabStop = true;
            rbtnNetworkProtocolUDPonly.Text = "";
            rbtnNetworkProtocolUDPonly.UseVisualStyleBackColor = true;
            rbtnNetworkProtocolUDPonly.CheckedChanged += new EventHandler(rbtnNetworkProtocolUDPonly_CheckedChanged);
            // 
            // rbtnNetworkProtocolTCPonly
            // 
            rbtnNetworkProtocolTCPonly.AutoSize = true;
            rbtnNetworkProtocolTCPonly.Location = new Point(165, 80);
            rbtnNetworkProtocolTCPonly.Name = "";
            rbtnNetworkProtocolTCPonly.Size = new Size(68, 17);
            rbtnNetworkProtocolTCPonly.TabIndex = 3;
            rbtnNetworkProtocolTCPonly.TabStop = true;
            rbtnNetworkProtocolTCPonly.Text = "";
            rbtnNetworkProtocolTCPonly.UseVisualStyleBackColor = true;
            rbtnNetworkProtocolTCPonly.CheckedChanged += new EventHandler(rbtnNetworkProtocolTCPonly_CheckedChanged);
            // 
            // lblNetworkProtocol
            // 
            lblNetworkProtocol.AutoSize = true;
            lblNetworkProtocol.Location = new Point(6, 34);
            lblNetworkProtocol.Name = "";
            lblNetworkProtocol.Size = new Size(89, 13);
            lblNetworkProtocol.TabIndex = 3;
            lblNetworkProtocol.Text = "";
            // 
            // rbtnNetworkProtocolTCPwithfallbacktoUDP
            // 
            rbtnNetworkProtocolTCPwithfallbacktoUDP.AutoSize = true;
            rbtnNetworkProtocolTCPwithfallbacktoUDP.Location = new Point(165, 57);
            rbtnNetworkProtocolTCPwithfallbacktoUDP.Name = "";
            rbtnNetworkProtocolTCPwithfallbacktoUDP.Size = new Size(146, 17);
            rbtnNetworkProtocolTCPwithfallbacktoUDP.TabIndex = 2;
            rbtnNetworkProtocolTCPwithfallbacktoUDP.TabStop = true;
            rbtnNetworkProtocolTCPwithfallbacktoUDP.Text = "";
            rbtnNetworkProtocolTCPwithfallbacktoUDP.UseVisualStyleBackColor = true;
            rbtnNetworkProtocolTCPwithfallbacktoUDP.CheckedChanged += new EventHandler(rbtnNetworkProtocolTCPwithfallbacktoUDP_CheckedChanged);
            // 
            // imageList1
            // 
            imageList1.ImageStream = (ImageListStreamer)resources.GetObject("");
            imageList1.TransparentColor = Color.Transparent;
            imageList1.Images.SetKeyName(0, "");
            // 
            // tbpFirmware
            // 
            tbpFirmware.BorderStyle = BorderStyle.FixedSingle;
            tbpFirmware.Controls.Add(tbFirmware);
            tbpFirmware.Cursor = Cursors.Default;
            tbpFirmware.Location = new Point(4, 25);
            tbpFirmware.Name = "";
            tbpFirmware.Size = new Size(737, 413);
            tbpFirmware.TabIndex = 3;
            tbpFirmware.Text = "";
            tbpFirmware.UseVisualStyleBackColor = true;
            // 
            // tbFirmware
            // 
            tbFirmware.Alignment = TabAlignment.Left;
            tbFirmware.Controls.Add(tbpFirmwareFiles);
            tbFirmware.DrawMode = TabDrawMode.OwnerDrawFixed;
            tbFirmware.ItemSize = new Size(30, 150);
            tbFirmware.Location = new Point(0, 2);
            tbFirmware.Multiline = true;
            tbFirmware.Name = "";
            tbFirmware.SelectedIndex = 0;
            tbFirmware.Size = new Size(732, 404);
            tbFirmware.SizeMode = TabSizeMode.Fixed;
            tbFirmware.TabIndex = 3;
            tbFirmware.Tag = "";
            // 
            // tbpFirmwareFiles
            // 
            tbpFirmwareFiles.Controls.Add(dgFirmwareFiles);
            tbpFirmwareFiles.Controls.Add(btnFirmwareDelete);
            tbpFirmwareFiles.Controls.Add(btnFirmwareEdit);
            tbpFirmwareFiles.Controls.Add(btnFirmwareImport);
            tbpFirmwareFiles.Location = new Point(154, 4);
            tbpFirmwareFiles.Name = "";
            tbpFirmwareFiles.Size = new Size(574, 396);
            tbpFirmwareFiles.TabIndex = 15;
            tbpFirmwareFiles.Tag = "";
            tbpFirmwareFiles.Text = "";
            tbpFirmwareFiles.UseVisualStyleBackColor = true;
            // 
            // dgFirmwareFiles
            // 
            dgFirmwareFiles.AllowSorting = false;
            dgFirmwareFiles.CaptionVisible = false;
            dgFirmwareFiles.DataMember = "";
            dgFirmwareFiles.HeaderForeColor = SystemColors.ControlText;
            dgFirmwareFiles.Location = new Point(24, 24);
            dgFirmwareFiles.Name = "";
            dgFirmwareFiles.Size = new Size(394, 290);
            dgFirmwareFiles.TabIndex = 6;
            dgFirmwareFiles.DoubleClick += new EventHandler(dgFirmwareFiles_DoubleClick);
            dgFirmwareFiles.KeyUp += new KeyEventHandler(dgFirmwareFiles_KeyUp);
            dgFirmwareFiles.MouseDown += new MouseEventHandler(dgFirmwareFiles_MouseDown);
            // 
            // btnFirmwareDelete
            // 
            btnFirmwareDelete.Enabled = false;
            btnFirmwareDelete.Location = new Point(439, 97);
            btnFirmwareDelete.Name = "";
            btnFirmwareDelete.Size = new Size(104, 23);
            btnFirmwareDelete.TabIndex = 5;
            btnFirmwareDelete.Text = "";
            btnFirmwareDelete.Click += new EventHandler(btnFirmwareDelete_Click);
            // 
            // btnFirmwareEdit
            // 
            btnFirmwareEdit.Enabled = false;
            btnFirmwareEdit.Location = new Point(439, 61);
            btnFirmwareEdit.Name = "";
            btnFirmwareEdit.Size = new Size(104, 23);
            btnFirmwareEdit.TabIndex = 4;
            btnFirmwareEdit.Text = "";
            btnFirmwareEdit.Click += new EventHandler(btnFirmwareEdit_Click);
            // 
            // btnFirmwareImport
            // 
            btnFirmwareImport.Location = new Point(439, 26);
            btnFirmwareImport.Name = "";
            btnFirmwareImport.Size = new Size(104, 23);
            btnFirmwareImport.TabIndex = 3;
            btnFirmwareImport.Text = "";
            btnFirmwareImport.Click += new EventHandler(btnFirmwareImport_Click);
            // 
            // CConfigurationDialog
            // 
            AcceptButton = btnOk;
            AutoScaleBaseSize = new Size(5, 13);
            CancelButton = btnCancel;
            ClientSize = new Size(746, 533);
            Controls.Add(tbMasterConfig);
            Controls.Add(chkConf);
            Controls.Add(chkExpertMode);
            Controls.Add(btnCancel);
            Controls.Add(btnApply);
            Controls.Add(btnOk);
            Controls.Add(chkShowColors);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "";
            Load += new EventHandler(CConfigurationDialog_Load);
            tbMasterConfig.ResumeLayout(false);
            tbpWorkStationSpecific.ResumeLayout(false);
            tbWorkStationSpecific.ResumeLayout(false);
            tbpFileLocations.ResumeLayout(false);
            grpODBC.ResumeLayout(false);
            grpODBC.PerformLayout();
            tbpModem.ResumeLayout(false);
            gbModemBusy.ResumeLayout(false);
            ((ISupportInitialize)txtNumberofRetriesForBusy).EndInit();
            ((ISupportInitialize)dgModem).EndInit();
            tbpSecurity.ResumeLayout(false);
            ((ISupportInitialize)dgSecurity).EndInit();
            tbpCallbackSettings.ResumeLayout(false);
            gbCallBackSettingsHelpContent.ResumeLayout(false);
            gbCBSGlobalExposedAddress.ResumeLayout(false);
            gbCBSGlobalExposedAddress.PerformLayout();
            tbponlineservies.ResumeLayout(false);
            gpOnlineServicesKey.ResumeLayout(false);
            gpOnlineServicesKey.PerformLayout();
            gponlineservice.ResumeLayout(false);
            gponlineservice.PerformLayout();
            tbpPasswordPolicy.ResumeLayout(false);
            gbPasswordRules.ResumeLayout(false);
            gbPasswordRules.PerformLayout();
            ((ISupportInitialize)numCounterValidityPeriod).EndInit();
            ((ISupportInitialize)numCounterMinimumLength).EndInit();
            tbpGlobalToAllAccounts.ResumeLayout(false);
            tbGlobalToAllAccounts.ResumeLayout(false);
            tbpDatalock.ResumeLayout(false);
            ((ISupportInitialize)dgDatalock).EndInit();
            tbpEncryption.ResumeLayout(false);
            tbpEncryption.PerformLayout();
            ((ISupportInitialize)dgEncryption).EndInit();
            tbpActivityLog.ResumeLayout(false);
            ((ISupportInitialize)txtMaxCount).EndInit();
            tbpCommunication.ResumeLayout(false);
            ((ISupportInitialize)txtEventWarningTimeout).EndInit();
            gbInactivity.ResumeLayout(false);
            ((ISupportInitialize)txtDisconnectTimeout).EndInit();
            ((ISupportInitialize)txtDisconnectIn).EndInit();
            tbpDealerInfo.ResumeLayout(false);
            gbDealerInfo.ResumeLayout(false);
            gbDealerInfo.PerformLayout();
            pnlDealerInfo.ResumeLayout(false);
            pnlDealerInfo.PerformLayout();
            ((ISupportInitialize)pbLogoServer).EndInit();
            ((ISupportInitialize)pbLogo).EndInit();
            tbpConnectivity.ResumeLayout(false);
            tbConnectivity.ResumeLayout(false);
            tbpWebproxy.ResumeLayout(false);
            gbWebProxyHelpContent.ResumeLayout(false);
            gbCBSWebProxy.ResumeLayout(false);
            gbCBSWebProxy.PerformLayout();
            tbpCBS.ResumeLayout(false);
            gbCBSHelpContent.ResumeLayout(false);
            gbCBSServiceDetails.ResumeLayout(false);
            gbCBSServiceDetails.PerformLayout();
            tbpCellular.ResumeLayout(false);
            gbCellularHelpContent.ResumeLayout(false);
            gbWebServiceDetails.ResumeLayout(false);
            gbWebServiceDetails.PerformLayout();
            tbpVPN.ResumeLayout(false);
            gbquickhelpVPN.ResumeLayout(false);
            ((ISupportInitialize)dgVPNDetails).EndInit();
            tbpUOM.ResumeLayout(false);
            tbpUOM.PerformLayout();
            gbUnattended.ResumeLayout(false);
            ((ISupportInitialize)txtUnattendedConnections).EndInit();
            ((ISupportInitialize)udRingCount).EndInit();
            ((ISupportInitialize)dgUOMModem).EndInit();
            tbpNetworkProtocol.ResumeLayout(false);
            gbNetworkProtocolHelpContent.ResumeLayout(false);
            gbNetworkProtocolDetails.ResumeLayout(false);
            gbNetworkProtocolDetails.PerformLayout();
            tbpFirmware.ResumeLayout(false);
            tbFirmware.ResumeLayout(false);
            tbpFirmwareFiles.ResumeLayout(false);
            ((ISupportInitialize)dgFirmwareFiles).EndInit();
            ResumeLayout(false);
        }
    }
}
