using System.Drawing;
using System.Windows.Forms;

namespace RAMV
{
    // The designer half of the template view: its controls, laid out plainly on five tab pages
    // (panel information, network, unattended operation, cellular, cloud), each wired to the
    // handler its name gives.
    public partial class CTemplateDataView
    {
        private System.ComponentModel.IContainer components = null;

        private HelpProvider m_oHelp;
        private ToolTip m_oToolTip;
        private ImageList imageList1;
        private TabControl tbPanelData;
        private Label lblPifUpgradeFailedError;
        private Button btnEdit;
        private Button btnOk;
        private Button btnCancel;
        private TabPage tpPanelInfo;
        private Label lblPanelType;
        private Label lblPanelTypeData;
        private Label lblRomRevision;
        private Label lblRomRevisionData;
        private Label lblPanelVersion;
        private ComboBox cboPanelVersion;
        private TextBox txtStreet;
        private TextBox txtCity;
        private TextBox txtState;
        private TextBox txtZipCode;
        private TextBox txtContact;
        private TextBox txtDescription;
        private GroupBox grpvoice;
        private TextBox txtVoicePhone;
        private GroupBox grpAdditionalInfo;
        private Label lblHoursUTC;
        private NumericUpDown nmrHoursUTC;
        private NumericUpDown nmrMinUTC;
        private RAMVControls.MultiColumnComboBox cboTimeZone;
        private Label lblRegionName;
        private TextBox txtRegionName;
        private Label lbldaylightsaving;
        private ComboBox cbodaylightsaving;
        private Label lblFirstLanguage;
        private ComboBox cboFirstLanguage;
        private Label lblSecondLanguage;
        private ComboBox cboSecondLanguage;
        private Label lblCountryCode;
        private ComboBox cmbCountryCode;
        private Label lblWSNSystem;
        private ComboBox cmbWSNSystem;
        private Label lblCharTimeOut;
        private NumericUpDown txtCharTimeOut;
        private Label label6;
        private NumericUpDown txtAck1;
        private Label label7;
        private NumericUpDown txtAck2;
        private TextBox txtAccountNotes;
        private TabPage tpNetwork;
        private GroupBox grpNetwork;
        private Label lblIpAddress;
        private TextBox txtIpAddress;
        private Label lblPanelPort;
        private TextBox txtPanelPort;
        private Label lblTimeOut;
        private TextBox txtTimeOut;
        private TextBox txtPanelPhone;
        private Label lblEncryption;
        private ComboBox cmbEncryption;
        private Label lblKey;
        private ComboBox cmbKey;
        private Label lblPanelTimeAdjustment;
        private NumericUpDown udPanelTimeAdjustment;
        private GroupBox grpUnattendedMode;
        private ComboBox cmbUnattendedMode;
        private Label lblbTimeWindow;
        private ComboBox cmbTimeWindow;
        private Label lblHistoryRetrievalOption;
        private ComboBox cmbHistoryRetrievalOption;
        private CheckBox SetPointer;
        private Label lblPanelSyncOption;
        private ComboBox cmbPanelSyncOption;
        private CheckBox chkDateTime;
        private Label lblAutoSync;
        private CheckBox chkAutoSync;
        private TabPage tpModem;
        private Label lblActions;
        private ComboBox cmbPanelSync;
        private ComboBox cmbHistory;
        private ComboBox cmbArmingOptions;
        private Label lblResetWarning;
        private ComboBox cmbResetWarning;
        private Label lblSystemErrors;
        private CheckBox chkSystemErrors;
        private Label lblPanelTimeAdj;
        private NumericUpDown udPanelTime;
        private CheckBox chkSetPanelTime;
        private TextBox tbNoteTimeSync;
        private TabPage tpCellular;
        private Label lblCellularType;
        private ComboBox cmbCellularConnector;
        private TextBox txtMEID;
        private TextBox txtCellNumber;
        private Label lblCellularIPAddress;
        private TextBox txtCellularIPAddress;
        private Label lblCellularPort;
        private TextBox txtCellularPort;
        private Label lblsecondaryCellular;
        private TextBox txtCellularDescription;
        private CheckBox chkUseVPN;
        private ComboBox cmbVPN;
        private Button btnCellularQuery;
        private Button btnCellularActivate;
        private Button btnGetPlans;
        private Button btnSetPlan;
        private Button btnPlanHelp;
        private DataGridView dgvDataPlan;
        private RichTextBox rtfCellularHelpContent1;
        private RichTextBox rtfmanageonlineservices;
        private LinkLabel linklblmanageinstallerservice_cell;
        private TabPage tpCloud;
        private Panel panel;
        private PictureBox pictureBox1;
        private Label lblPanelProductID;
        private TextBox txtPanelProductID;
        private Button btnRegister;
        private Button btnRefresh;
        private Button btnMobileRegister;
        private PictureBox pbCBSStatusWait;
        private Label lblCloudStatus;
        private Label lblConnectStatusValue;
        private Label lblLicenseStatusValue;
        private Label lblLicExpireDatevalue;
        private GroupBox grpCloud;
        private RichTextBox rtfcloudID;
        private RichTextBox rtfPanelCloudHelpContent_1;
        private RichTextBox rtfRemoteConnectForProg;
        private RichTextBox rtfPanelCloudHelpContent_2;
        private RichTextBox rtfPanelCloudHelpContent_5;
        private RichTextBox rtfmobiledevice;
        private RichTextBox rtfDisabled;
        private RichTextBox rtfPanelCloudHelpContent_4;
        private RichTextBox rtfPanelCloudHelpContent_3;
        private LinkLabel linklblmanageinstallerservice_cloud;
        private RAMVControls.RAMVTextBox txtPanelName;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_oHelp = new HelpProvider();
            this.m_oToolTip = new ToolTip(this.components);
            this.imageList1 = new ImageList(this.components);
            this.tbPanelData = new TabControl();
            this.lblPifUpgradeFailedError = new Label();
            this.btnEdit = new Button();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.tpPanelInfo = new TabPage();
            this.lblPanelType = new Label();
            this.lblPanelTypeData = new Label();
            this.lblRomRevision = new Label();
            this.lblRomRevisionData = new Label();
            this.lblPanelVersion = new Label();
            this.cboPanelVersion = new ComboBox();
            this.txtStreet = new TextBox();
            this.txtCity = new TextBox();
            this.txtState = new TextBox();
            this.txtZipCode = new TextBox();
            this.txtContact = new TextBox();
            this.txtDescription = new TextBox();
            this.grpvoice = new GroupBox();
            this.txtVoicePhone = new TextBox();
            this.grpAdditionalInfo = new GroupBox();
            this.lblHoursUTC = new Label();
            this.nmrHoursUTC = new NumericUpDown();
            this.nmrMinUTC = new NumericUpDown();
            this.cboTimeZone = new RAMVControls.MultiColumnComboBox();
            this.lblRegionName = new Label();
            this.txtRegionName = new TextBox();
            this.lbldaylightsaving = new Label();
            this.cbodaylightsaving = new ComboBox();
            this.lblFirstLanguage = new Label();
            this.cboFirstLanguage = new ComboBox();
            this.lblSecondLanguage = new Label();
            this.cboSecondLanguage = new ComboBox();
            this.lblCountryCode = new Label();
            this.cmbCountryCode = new ComboBox();
            this.lblWSNSystem = new Label();
            this.cmbWSNSystem = new ComboBox();
            this.lblCharTimeOut = new Label();
            this.txtCharTimeOut = new NumericUpDown();
            this.label6 = new Label();
            this.txtAck1 = new NumericUpDown();
            this.label7 = new Label();
            this.txtAck2 = new NumericUpDown();
            this.txtAccountNotes = new TextBox();
            this.tpNetwork = new TabPage();
            this.grpNetwork = new GroupBox();
            this.lblIpAddress = new Label();
            this.txtIpAddress = new TextBox();
            this.lblPanelPort = new Label();
            this.txtPanelPort = new TextBox();
            this.lblTimeOut = new Label();
            this.txtTimeOut = new TextBox();
            this.txtPanelPhone = new TextBox();
            this.lblEncryption = new Label();
            this.cmbEncryption = new ComboBox();
            this.lblKey = new Label();
            this.cmbKey = new ComboBox();
            this.lblPanelTimeAdjustment = new Label();
            this.udPanelTimeAdjustment = new NumericUpDown();
            this.grpUnattendedMode = new GroupBox();
            this.cmbUnattendedMode = new ComboBox();
            this.lblbTimeWindow = new Label();
            this.cmbTimeWindow = new ComboBox();
            this.lblHistoryRetrievalOption = new Label();
            this.cmbHistoryRetrievalOption = new ComboBox();
            this.SetPointer = new CheckBox();
            this.lblPanelSyncOption = new Label();
            this.cmbPanelSyncOption = new ComboBox();
            this.chkDateTime = new CheckBox();
            this.lblAutoSync = new Label();
            this.chkAutoSync = new CheckBox();
            this.tpModem = new TabPage();
            this.lblActions = new Label();
            this.cmbPanelSync = new ComboBox();
            this.cmbHistory = new ComboBox();
            this.cmbArmingOptions = new ComboBox();
            this.lblResetWarning = new Label();
            this.cmbResetWarning = new ComboBox();
            this.lblSystemErrors = new Label();
            this.chkSystemErrors = new CheckBox();
            this.lblPanelTimeAdj = new Label();
            this.udPanelTime = new NumericUpDown();
            this.chkSetPanelTime = new CheckBox();
            this.tbNoteTimeSync = new TextBox();
            this.tpCellular = new TabPage();
            this.lblCellularType = new Label();
            this.cmbCellularConnector = new ComboBox();
            this.txtMEID = new TextBox();
            this.txtCellNumber = new TextBox();
            this.lblCellularIPAddress = new Label();
            this.txtCellularIPAddress = new TextBox();
            this.lblCellularPort = new Label();
            this.txtCellularPort = new TextBox();
            this.lblsecondaryCellular = new Label();
            this.txtCellularDescription = new TextBox();
            this.chkUseVPN = new CheckBox();
            this.cmbVPN = new ComboBox();
            this.btnCellularQuery = new Button();
            this.btnCellularActivate = new Button();
            this.btnGetPlans = new Button();
            this.btnSetPlan = new Button();
            this.btnPlanHelp = new Button();
            this.dgvDataPlan = new DataGridView();
            this.rtfCellularHelpContent1 = new RichTextBox();
            this.rtfmanageonlineservices = new RichTextBox();
            this.linklblmanageinstallerservice_cell = new LinkLabel();
            this.tpCloud = new TabPage();
            this.panel = new Panel();
            this.pictureBox1 = new PictureBox();
            this.lblPanelProductID = new Label();
            this.txtPanelProductID = new TextBox();
            this.btnRegister = new Button();
            this.btnRefresh = new Button();
            this.btnMobileRegister = new Button();
            this.pbCBSStatusWait = new PictureBox();
            this.lblCloudStatus = new Label();
            this.lblConnectStatusValue = new Label();
            this.lblLicenseStatusValue = new Label();
            this.lblLicExpireDatevalue = new Label();
            this.grpCloud = new GroupBox();
            this.rtfcloudID = new RichTextBox();
            this.rtfPanelCloudHelpContent_1 = new RichTextBox();
            this.rtfRemoteConnectForProg = new RichTextBox();
            this.rtfPanelCloudHelpContent_2 = new RichTextBox();
            this.rtfPanelCloudHelpContent_5 = new RichTextBox();
            this.rtfmobiledevice = new RichTextBox();
            this.rtfDisabled = new RichTextBox();
            this.rtfPanelCloudHelpContent_4 = new RichTextBox();
            this.rtfPanelCloudHelpContent_3 = new RichTextBox();
            this.linklblmanageinstallerservice_cloud = new LinkLabel();
            this.tbPanelData.SuspendLayout();
            this.SuspendLayout();
            // A blank placeholder picture: the cloud tab shows the first image beside the product ID.
            this.imageList1.Images.Add(new Bitmap(16, 16));
            // 
            // lblPanelType
            // 
            this.lblPanelType.Location = new Point(8, 8);
            this.lblPanelType.Name = "lblPanelType";
            this.lblPanelType.Size = new Size(130, 20);
            this.lblPanelType.TabIndex = 0;
            this.lblPanelType.Text = "lblPanelType";
            // 
            // lblPanelTypeData
            // 
            this.lblPanelTypeData.Location = new Point(146, 8);
            this.lblPanelTypeData.Name = "lblPanelTypeData";
            this.lblPanelTypeData.Size = new Size(130, 20);
            this.lblPanelTypeData.TabIndex = 1;
            this.lblPanelTypeData.Text = "lblPanelTypeData";
            // 
            // lblRomRevision
            // 
            this.lblRomRevision.Location = new Point(8, 34);
            this.lblRomRevision.Name = "lblRomRevision";
            this.lblRomRevision.Size = new Size(130, 20);
            this.lblRomRevision.TabIndex = 2;
            this.lblRomRevision.Text = "lblRomRevision";
            // 
            // lblRomRevisionData
            // 
            this.lblRomRevisionData.Location = new Point(146, 34);
            this.lblRomRevisionData.Name = "lblRomRevisionData";
            this.lblRomRevisionData.Size = new Size(130, 20);
            this.lblRomRevisionData.TabIndex = 3;
            this.lblRomRevisionData.Text = "lblRomRevisionData";
            // 
            // lblPanelVersion
            // 
            this.lblPanelVersion.Location = new Point(8, 60);
            this.lblPanelVersion.Name = "lblPanelVersion";
            this.lblPanelVersion.Size = new Size(130, 20);
            this.lblPanelVersion.TabIndex = 4;
            this.lblPanelVersion.Text = "lblPanelVersion";
            // 
            // cboPanelVersion
            // 
            this.cboPanelVersion.Location = new Point(146, 60);
            this.cboPanelVersion.Name = "cboPanelVersion";
            this.cboPanelVersion.Size = new Size(200, 22);
            this.cboPanelVersion.TabIndex = 5;
            this.cboPanelVersion.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboPanelVersion.SelectedIndexChanged += new System.EventHandler(this.cboPanelVersion_SelectedIndexChanged);
            // 
            // txtStreet
            // 
            this.txtStreet.Location = new Point(8, 88);
            this.txtStreet.Name = "txtStreet";
            this.txtStreet.Size = new Size(200, 22);
            this.txtStreet.TabIndex = 6;
            // 
            // txtCity
            // 
            this.txtCity.Location = new Point(8, 116);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new Size(200, 22);
            this.txtCity.TabIndex = 7;
            // 
            // txtState
            // 
            this.txtState.Location = new Point(216, 116);
            this.txtState.Name = "txtState";
            this.txtState.Size = new Size(200, 22);
            this.txtState.TabIndex = 8;
            // 
            // txtZipCode
            // 
            this.txtZipCode.Location = new Point(8, 144);
            this.txtZipCode.Name = "txtZipCode";
            this.txtZipCode.Size = new Size(200, 22);
            this.txtZipCode.TabIndex = 9;
            // 
            // txtContact
            // 
            this.txtContact.Location = new Point(216, 144);
            this.txtContact.Name = "txtContact";
            this.txtContact.Size = new Size(200, 22);
            this.txtContact.TabIndex = 10;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new Point(8, 172);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new Size(200, 22);
            this.txtDescription.TabIndex = 11;
            // 
            // grpvoice
            // 
            this.grpvoice.Location = new Point(8, 200);
            this.grpvoice.Name = "grpvoice";
            this.grpvoice.Size = new Size(510, 52);
            this.grpvoice.TabIndex = 12;
            this.grpvoice.Text = "grpvoice";
            this.grpvoice.Controls.Add(this.txtVoicePhone);
            // 
            // txtVoicePhone
            // 
            this.txtVoicePhone.Location = new Point(8, 16);
            this.txtVoicePhone.Name = "txtVoicePhone";
            this.txtVoicePhone.Size = new Size(200, 22);
            this.txtVoicePhone.TabIndex = 13;
            // 
            // grpAdditionalInfo
            // 
            this.grpAdditionalInfo.Location = new Point(8, 258);
            this.grpAdditionalInfo.Name = "grpAdditionalInfo";
            this.grpAdditionalInfo.Size = new Size(510, 332);
            this.grpAdditionalInfo.TabIndex = 14;
            this.grpAdditionalInfo.Text = "grpAdditionalInfo";
            this.grpAdditionalInfo.Controls.Add(this.lblHoursUTC);
            this.grpAdditionalInfo.Controls.Add(this.nmrHoursUTC);
            this.grpAdditionalInfo.Controls.Add(this.nmrMinUTC);
            this.grpAdditionalInfo.Controls.Add(this.cboTimeZone);
            this.grpAdditionalInfo.Controls.Add(this.lblRegionName);
            this.grpAdditionalInfo.Controls.Add(this.txtRegionName);
            this.grpAdditionalInfo.Controls.Add(this.lbldaylightsaving);
            this.grpAdditionalInfo.Controls.Add(this.cbodaylightsaving);
            this.grpAdditionalInfo.Controls.Add(this.lblFirstLanguage);
            this.grpAdditionalInfo.Controls.Add(this.cboFirstLanguage);
            this.grpAdditionalInfo.Controls.Add(this.lblSecondLanguage);
            this.grpAdditionalInfo.Controls.Add(this.cboSecondLanguage);
            this.grpAdditionalInfo.Controls.Add(this.lblCountryCode);
            this.grpAdditionalInfo.Controls.Add(this.cmbCountryCode);
            this.grpAdditionalInfo.Controls.Add(this.lblWSNSystem);
            this.grpAdditionalInfo.Controls.Add(this.cmbWSNSystem);
            this.grpAdditionalInfo.Controls.Add(this.lblCharTimeOut);
            this.grpAdditionalInfo.Controls.Add(this.txtCharTimeOut);
            this.grpAdditionalInfo.Controls.Add(this.label6);
            this.grpAdditionalInfo.Controls.Add(this.txtAck1);
            this.grpAdditionalInfo.Controls.Add(this.label7);
            this.grpAdditionalInfo.Controls.Add(this.txtAck2);
            // 
            // lblHoursUTC
            // 
            this.lblHoursUTC.Location = new Point(8, 16);
            this.lblHoursUTC.Name = "lblHoursUTC";
            this.lblHoursUTC.Size = new Size(130, 20);
            this.lblHoursUTC.TabIndex = 15;
            this.lblHoursUTC.Text = "lblHoursUTC";
            // 
            // nmrHoursUTC
            // 
            this.nmrHoursUTC.Location = new Point(146, 16);
            this.nmrHoursUTC.Name = "nmrHoursUTC";
            this.nmrHoursUTC.Size = new Size(60, 22);
            this.nmrHoursUTC.TabIndex = 16;
            this.nmrHoursUTC.Minimum = -12;
            this.nmrHoursUTC.Maximum = 13;
            this.nmrHoursUTC.ValueChanged += new System.EventHandler(this.nmrHoursUTC_ValueChanged);
            // 
            // nmrMinUTC
            // 
            this.nmrMinUTC.Location = new Point(214, 16);
            this.nmrMinUTC.Name = "nmrMinUTC";
            this.nmrMinUTC.Size = new Size(60, 22);
            this.nmrMinUTC.TabIndex = 17;
            this.nmrMinUTC.Maximum = 59;
            // 
            // cboTimeZone
            // 
            this.cboTimeZone.Location = new Point(8, 44);
            this.cboTimeZone.Name = "cboTimeZone";
            this.cboTimeZone.Size = new Size(130, 22);
            this.cboTimeZone.TabIndex = 18;
            this.cboTimeZone.SelectedIndexChanged += new System.EventHandler(this.cboTimeZone_SelectedIndexChanged);
            this.cboTimeZone.KeyDown += new KeyEventHandler(this.cboTimeZone_KeyDown);
            // 
            // lblRegionName
            // 
            this.lblRegionName.Location = new Point(8, 72);
            this.lblRegionName.Name = "lblRegionName";
            this.lblRegionName.Size = new Size(130, 20);
            this.lblRegionName.TabIndex = 19;
            this.lblRegionName.Text = "lblRegionName";
            // 
            // txtRegionName
            // 
            this.txtRegionName.Location = new Point(146, 72);
            this.txtRegionName.Name = "txtRegionName";
            this.txtRegionName.Size = new Size(200, 22);
            this.txtRegionName.TabIndex = 20;
            // 
            // lbldaylightsaving
            // 
            this.lbldaylightsaving.Location = new Point(8, 100);
            this.lbldaylightsaving.Name = "lbldaylightsaving";
            this.lbldaylightsaving.Size = new Size(130, 20);
            this.lbldaylightsaving.TabIndex = 21;
            this.lbldaylightsaving.Text = "lbldaylightsaving";
            // 
            // cbodaylightsaving
            // 
            this.cbodaylightsaving.Location = new Point(146, 100);
            this.cbodaylightsaving.Name = "cbodaylightsaving";
            this.cbodaylightsaving.Size = new Size(200, 22);
            this.cbodaylightsaving.TabIndex = 22;
            this.cbodaylightsaving.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // lblFirstLanguage
            // 
            this.lblFirstLanguage.Location = new Point(8, 128);
            this.lblFirstLanguage.Name = "lblFirstLanguage";
            this.lblFirstLanguage.Size = new Size(130, 20);
            this.lblFirstLanguage.TabIndex = 23;
            this.lblFirstLanguage.Text = "lblFirstLanguage";
            // 
            // cboFirstLanguage
            // 
            this.cboFirstLanguage.Location = new Point(146, 128);
            this.cboFirstLanguage.Name = "cboFirstLanguage";
            this.cboFirstLanguage.Size = new Size(200, 22);
            this.cboFirstLanguage.TabIndex = 24;
            this.cboFirstLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboFirstLanguage.SelectedIndexChanged += new System.EventHandler(this.OnFirstLanguageChange);
            // 
            // lblSecondLanguage
            // 
            this.lblSecondLanguage.Location = new Point(8, 156);
            this.lblSecondLanguage.Name = "lblSecondLanguage";
            this.lblSecondLanguage.Size = new Size(130, 20);
            this.lblSecondLanguage.TabIndex = 25;
            this.lblSecondLanguage.Text = "lblSecondLanguage";
            // 
            // cboSecondLanguage
            // 
            this.cboSecondLanguage.Location = new Point(146, 156);
            this.cboSecondLanguage.Name = "cboSecondLanguage";
            this.cboSecondLanguage.Size = new Size(200, 22);
            this.cboSecondLanguage.TabIndex = 26;
            this.cboSecondLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboSecondLanguage.SelectedIndexChanged += new System.EventHandler(this.OnSecondLanguageChange);
            // 
            // lblCountryCode
            // 
            this.lblCountryCode.Location = new Point(8, 184);
            this.lblCountryCode.Name = "lblCountryCode";
            this.lblCountryCode.Size = new Size(130, 20);
            this.lblCountryCode.TabIndex = 27;
            this.lblCountryCode.Text = "lblCountryCode";
            // 
            // cmbCountryCode
            // 
            this.cmbCountryCode.Location = new Point(146, 184);
            this.cmbCountryCode.Name = "cmbCountryCode";
            this.cmbCountryCode.Size = new Size(200, 22);
            this.cmbCountryCode.TabIndex = 28;
            this.cmbCountryCode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCountryCode.SelectedIndexChanged += new System.EventHandler(this.cmbCountryCode_SelectedIndexChanged);
            // 
            // lblWSNSystem
            // 
            this.lblWSNSystem.Location = new Point(8, 212);
            this.lblWSNSystem.Name = "lblWSNSystem";
            this.lblWSNSystem.Size = new Size(130, 20);
            this.lblWSNSystem.TabIndex = 29;
            this.lblWSNSystem.Text = "lblWSNSystem";
            // 
            // cmbWSNSystem
            // 
            this.cmbWSNSystem.Location = new Point(146, 212);
            this.cmbWSNSystem.Name = "cmbWSNSystem";
            this.cmbWSNSystem.Size = new Size(200, 22);
            this.cmbWSNSystem.TabIndex = 30;
            this.cmbWSNSystem.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // lblCharTimeOut
            // 
            this.lblCharTimeOut.Location = new Point(8, 240);
            this.lblCharTimeOut.Name = "lblCharTimeOut";
            this.lblCharTimeOut.Size = new Size(130, 20);
            this.lblCharTimeOut.TabIndex = 31;
            this.lblCharTimeOut.Text = "lblCharTimeOut";
            // 
            // txtCharTimeOut
            // 
            this.txtCharTimeOut.Location = new Point(146, 240);
            this.txtCharTimeOut.Name = "txtCharTimeOut";
            this.txtCharTimeOut.Size = new Size(60, 22);
            this.txtCharTimeOut.TabIndex = 32;
            this.txtCharTimeOut.Maximum = 255;
            // 
            // label6
            // 
            this.label6.Location = new Point(8, 268);
            this.label6.Name = "label6";
            this.label6.Size = new Size(130, 20);
            this.label6.TabIndex = 33;
            this.label6.Text = "label6";
            // 
            // txtAck1
            // 
            this.txtAck1.Location = new Point(146, 268);
            this.txtAck1.Name = "txtAck1";
            this.txtAck1.Size = new Size(60, 22);
            this.txtAck1.TabIndex = 34;
            this.txtAck1.Maximum = 255;
            // 
            // label7
            // 
            this.label7.Location = new Point(8, 296);
            this.label7.Name = "label7";
            this.label7.Size = new Size(130, 20);
            this.label7.TabIndex = 35;
            this.label7.Text = "label7";
            // 
            // txtAck2
            // 
            this.txtAck2.Location = new Point(146, 296);
            this.txtAck2.Name = "txtAck2";
            this.txtAck2.Size = new Size(60, 22);
            this.txtAck2.TabIndex = 36;
            this.txtAck2.Maximum = 255;
            // 
            // txtAccountNotes
            // 
            this.txtAccountNotes.Location = new Point(8, 596);
            this.txtAccountNotes.Name = "txtAccountNotes";
            this.txtAccountNotes.Size = new Size(200, 22);
            this.txtAccountNotes.TabIndex = 37;
            this.txtAccountNotes.Multiline = true;
            // 
            // grpNetwork
            // 
            this.grpNetwork.Location = new Point(8, 8);
            this.grpNetwork.Name = "grpNetwork";
            this.grpNetwork.Size = new Size(510, 108);
            this.grpNetwork.TabIndex = 38;
            this.grpNetwork.Text = "grpNetwork";
            this.grpNetwork.Controls.Add(this.lblIpAddress);
            this.grpNetwork.Controls.Add(this.txtIpAddress);
            this.grpNetwork.Controls.Add(this.lblPanelPort);
            this.grpNetwork.Controls.Add(this.txtPanelPort);
            this.grpNetwork.Controls.Add(this.lblTimeOut);
            this.grpNetwork.Controls.Add(this.txtTimeOut);
            // 
            // lblIpAddress
            // 
            this.lblIpAddress.Location = new Point(8, 16);
            this.lblIpAddress.Name = "lblIpAddress";
            this.lblIpAddress.Size = new Size(130, 20);
            this.lblIpAddress.TabIndex = 39;
            this.lblIpAddress.Text = "lblIpAddress";
            // 
            // txtIpAddress
            // 
            this.txtIpAddress.Location = new Point(146, 16);
            this.txtIpAddress.Name = "txtIpAddress";
            this.txtIpAddress.Size = new Size(200, 22);
            this.txtIpAddress.TabIndex = 40;
            // 
            // lblPanelPort
            // 
            this.lblPanelPort.Location = new Point(8, 44);
            this.lblPanelPort.Name = "lblPanelPort";
            this.lblPanelPort.Size = new Size(130, 20);
            this.lblPanelPort.TabIndex = 41;
            this.lblPanelPort.Text = "lblPanelPort";
            // 
            // txtPanelPort
            // 
            this.txtPanelPort.Location = new Point(146, 44);
            this.txtPanelPort.Name = "txtPanelPort";
            this.txtPanelPort.Size = new Size(200, 22);
            this.txtPanelPort.TabIndex = 42;
            // 
            // lblTimeOut
            // 
            this.lblTimeOut.Location = new Point(8, 72);
            this.lblTimeOut.Name = "lblTimeOut";
            this.lblTimeOut.Size = new Size(130, 20);
            this.lblTimeOut.TabIndex = 43;
            this.lblTimeOut.Text = "lblTimeOut";
            // 
            // txtTimeOut
            // 
            this.txtTimeOut.Location = new Point(146, 72);
            this.txtTimeOut.Name = "txtTimeOut";
            this.txtTimeOut.Size = new Size(200, 22);
            this.txtTimeOut.TabIndex = 44;
            // 
            // txtPanelPhone
            // 
            this.txtPanelPhone.Location = new Point(8, 122);
            this.txtPanelPhone.Name = "txtPanelPhone";
            this.txtPanelPhone.Size = new Size(200, 22);
            this.txtPanelPhone.TabIndex = 45;
            // 
            // lblEncryption
            // 
            this.lblEncryption.Location = new Point(8, 150);
            this.lblEncryption.Name = "lblEncryption";
            this.lblEncryption.Size = new Size(130, 20);
            this.lblEncryption.TabIndex = 46;
            this.lblEncryption.Text = "lblEncryption";
            // 
            // cmbEncryption
            // 
            this.cmbEncryption.Location = new Point(146, 150);
            this.cmbEncryption.Name = "cmbEncryption";
            this.cmbEncryption.Size = new Size(200, 22);
            this.cmbEncryption.TabIndex = 47;
            this.cmbEncryption.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // lblKey
            // 
            this.lblKey.Location = new Point(8, 178);
            this.lblKey.Name = "lblKey";
            this.lblKey.Size = new Size(130, 20);
            this.lblKey.TabIndex = 48;
            this.lblKey.Text = "lblKey";
            // 
            // cmbKey
            // 
            this.cmbKey.Location = new Point(146, 178);
            this.cmbKey.Name = "cmbKey";
            this.cmbKey.Size = new Size(200, 22);
            this.cmbKey.TabIndex = 49;
            this.cmbKey.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbKey.MouseHover += new System.EventHandler(this.cmbKey_MouseHover);
            // 
            // lblPanelTimeAdjustment
            // 
            this.lblPanelTimeAdjustment.Location = new Point(8, 206);
            this.lblPanelTimeAdjustment.Name = "lblPanelTimeAdjustment";
            this.lblPanelTimeAdjustment.Size = new Size(130, 20);
            this.lblPanelTimeAdjustment.TabIndex = 50;
            this.lblPanelTimeAdjustment.Text = "lblPanelTimeAdjustment";
            // 
            // udPanelTimeAdjustment
            // 
            this.udPanelTimeAdjustment.Location = new Point(146, 206);
            this.udPanelTimeAdjustment.Name = "udPanelTimeAdjustment";
            this.udPanelTimeAdjustment.Size = new Size(60, 22);
            this.udPanelTimeAdjustment.TabIndex = 51;
            this.udPanelTimeAdjustment.Minimum = -99;
            this.udPanelTimeAdjustment.Maximum = 99;
            this.udPanelTimeAdjustment.TextChanged += new System.EventHandler(this.udPanelTimeAdjustment_TextChanged);
            // 
            // grpUnattendedMode
            // 
            this.grpUnattendedMode.Location = new Point(8, 234);
            this.grpUnattendedMode.Name = "grpUnattendedMode";
            this.grpUnattendedMode.Size = new Size(510, 220);
            this.grpUnattendedMode.TabIndex = 52;
            this.grpUnattendedMode.Text = "grpUnattendedMode";
            this.grpUnattendedMode.Controls.Add(this.cmbUnattendedMode);
            this.grpUnattendedMode.Controls.Add(this.lblbTimeWindow);
            this.grpUnattendedMode.Controls.Add(this.cmbTimeWindow);
            this.grpUnattendedMode.Controls.Add(this.lblHistoryRetrievalOption);
            this.grpUnattendedMode.Controls.Add(this.cmbHistoryRetrievalOption);
            this.grpUnattendedMode.Controls.Add(this.SetPointer);
            this.grpUnattendedMode.Controls.Add(this.lblPanelSyncOption);
            this.grpUnattendedMode.Controls.Add(this.cmbPanelSyncOption);
            this.grpUnattendedMode.Controls.Add(this.chkDateTime);
            this.grpUnattendedMode.Controls.Add(this.lblAutoSync);
            this.grpUnattendedMode.Controls.Add(this.chkAutoSync);
            // 
            // cmbUnattendedMode
            // 
            this.cmbUnattendedMode.Location = new Point(8, 16);
            this.cmbUnattendedMode.Name = "cmbUnattendedMode";
            this.cmbUnattendedMode.Size = new Size(200, 22);
            this.cmbUnattendedMode.TabIndex = 53;
            this.cmbUnattendedMode.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // lblbTimeWindow
            // 
            this.lblbTimeWindow.Location = new Point(8, 44);
            this.lblbTimeWindow.Name = "lblbTimeWindow";
            this.lblbTimeWindow.Size = new Size(130, 20);
            this.lblbTimeWindow.TabIndex = 54;
            this.lblbTimeWindow.Text = "lblbTimeWindow";
            // 
            // cmbTimeWindow
            // 
            this.cmbTimeWindow.Location = new Point(146, 44);
            this.cmbTimeWindow.Name = "cmbTimeWindow";
            this.cmbTimeWindow.Size = new Size(200, 22);
            this.cmbTimeWindow.TabIndex = 55;
            this.cmbTimeWindow.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // lblHistoryRetrievalOption
            // 
            this.lblHistoryRetrievalOption.Location = new Point(8, 72);
            this.lblHistoryRetrievalOption.Name = "lblHistoryRetrievalOption";
            this.lblHistoryRetrievalOption.Size = new Size(130, 20);
            this.lblHistoryRetrievalOption.TabIndex = 56;
            this.lblHistoryRetrievalOption.Text = "lblHistoryRetrievalOption";
            // 
            // cmbHistoryRetrievalOption
            // 
            this.cmbHistoryRetrievalOption.Location = new Point(146, 72);
            this.cmbHistoryRetrievalOption.Name = "cmbHistoryRetrievalOption";
            this.cmbHistoryRetrievalOption.Size = new Size(200, 22);
            this.cmbHistoryRetrievalOption.TabIndex = 57;
            this.cmbHistoryRetrievalOption.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbHistoryRetrievalOption.SelectedIndexChanged += new System.EventHandler(this.cmbHistoryRetrievalOption_SelectedIndexChanged);
            // 
            // SetPointer
            // 
            this.SetPointer.Location = new Point(8, 100);
            this.SetPointer.Name = "SetPointer";
            this.SetPointer.Size = new Size(200, 22);
            this.SetPointer.TabIndex = 58;
            this.SetPointer.Text = "SetPointer";
            // 
            // lblPanelSyncOption
            // 
            this.lblPanelSyncOption.Location = new Point(8, 128);
            this.lblPanelSyncOption.Name = "lblPanelSyncOption";
            this.lblPanelSyncOption.Size = new Size(130, 20);
            this.lblPanelSyncOption.TabIndex = 59;
            this.lblPanelSyncOption.Text = "lblPanelSyncOption";
            // 
            // cmbPanelSyncOption
            // 
            this.cmbPanelSyncOption.Location = new Point(146, 128);
            this.cmbPanelSyncOption.Name = "cmbPanelSyncOption";
            this.cmbPanelSyncOption.Size = new Size(200, 22);
            this.cmbPanelSyncOption.TabIndex = 60;
            this.cmbPanelSyncOption.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // chkDateTime
            // 
            this.chkDateTime.Location = new Point(8, 156);
            this.chkDateTime.Name = "chkDateTime";
            this.chkDateTime.Size = new Size(200, 22);
            this.chkDateTime.TabIndex = 61;
            this.chkDateTime.Text = "chkDateTime";
            // 
            // lblAutoSync
            // 
            this.lblAutoSync.Location = new Point(8, 184);
            this.lblAutoSync.Name = "lblAutoSync";
            this.lblAutoSync.Size = new Size(130, 20);
            this.lblAutoSync.TabIndex = 62;
            this.lblAutoSync.Text = "lblAutoSync";
            // 
            // chkAutoSync
            // 
            this.chkAutoSync.Location = new Point(146, 184);
            this.chkAutoSync.Name = "chkAutoSync";
            this.chkAutoSync.Size = new Size(200, 22);
            this.chkAutoSync.TabIndex = 63;
            this.chkAutoSync.Text = "chkAutoSync";
            // 
            // lblActions
            // 
            this.lblActions.Location = new Point(8, 8);
            this.lblActions.Name = "lblActions";
            this.lblActions.Size = new Size(130, 20);
            this.lblActions.TabIndex = 64;
            this.lblActions.Text = "lblActions";
            // 
            // cmbPanelSync
            // 
            this.cmbPanelSync.Location = new Point(8, 34);
            this.cmbPanelSync.Name = "cmbPanelSync";
            this.cmbPanelSync.Size = new Size(200, 22);
            this.cmbPanelSync.TabIndex = 65;
            this.cmbPanelSync.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // cmbHistory
            // 
            this.cmbHistory.Location = new Point(8, 62);
            this.cmbHistory.Name = "cmbHistory";
            this.cmbHistory.Size = new Size(200, 22);
            this.cmbHistory.TabIndex = 66;
            this.cmbHistory.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // cmbArmingOptions
            // 
            this.cmbArmingOptions.Location = new Point(8, 90);
            this.cmbArmingOptions.Name = "cmbArmingOptions";
            this.cmbArmingOptions.Size = new Size(200, 22);
            this.cmbArmingOptions.TabIndex = 67;
            this.cmbArmingOptions.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // lblResetWarning
            // 
            this.lblResetWarning.Location = new Point(8, 118);
            this.lblResetWarning.Name = "lblResetWarning";
            this.lblResetWarning.Size = new Size(130, 20);
            this.lblResetWarning.TabIndex = 68;
            this.lblResetWarning.Text = "lblResetWarning";
            // 
            // cmbResetWarning
            // 
            this.cmbResetWarning.Location = new Point(146, 118);
            this.cmbResetWarning.Name = "cmbResetWarning";
            this.cmbResetWarning.Size = new Size(200, 22);
            this.cmbResetWarning.TabIndex = 69;
            this.cmbResetWarning.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // lblSystemErrors
            // 
            this.lblSystemErrors.Location = new Point(8, 146);
            this.lblSystemErrors.Name = "lblSystemErrors";
            this.lblSystemErrors.Size = new Size(130, 20);
            this.lblSystemErrors.TabIndex = 70;
            this.lblSystemErrors.Text = "lblSystemErrors";
            // 
            // chkSystemErrors
            // 
            this.chkSystemErrors.Location = new Point(146, 146);
            this.chkSystemErrors.Name = "chkSystemErrors";
            this.chkSystemErrors.Size = new Size(200, 22);
            this.chkSystemErrors.TabIndex = 71;
            this.chkSystemErrors.Text = "chkSystemErrors";
            // 
            // lblPanelTimeAdj
            // 
            this.lblPanelTimeAdj.Location = new Point(8, 174);
            this.lblPanelTimeAdj.Name = "lblPanelTimeAdj";
            this.lblPanelTimeAdj.Size = new Size(130, 20);
            this.lblPanelTimeAdj.TabIndex = 72;
            this.lblPanelTimeAdj.Text = "lblPanelTimeAdj";
            // 
            // udPanelTime
            // 
            this.udPanelTime.Location = new Point(146, 174);
            this.udPanelTime.Name = "udPanelTime";
            this.udPanelTime.Size = new Size(60, 22);
            this.udPanelTime.TabIndex = 73;
            this.udPanelTime.Minimum = -99;
            this.udPanelTime.Maximum = 99;
            // 
            // chkSetPanelTime
            // 
            this.chkSetPanelTime.Location = new Point(8, 202);
            this.chkSetPanelTime.Name = "chkSetPanelTime";
            this.chkSetPanelTime.Size = new Size(200, 22);
            this.chkSetPanelTime.TabIndex = 74;
            this.chkSetPanelTime.Text = "chkSetPanelTime";
            // 
            // tbNoteTimeSync
            // 
            this.tbNoteTimeSync.Location = new Point(8, 230);
            this.tbNoteTimeSync.Name = "tbNoteTimeSync";
            this.tbNoteTimeSync.Size = new Size(200, 22);
            this.tbNoteTimeSync.TabIndex = 75;
            // 
            // lblCellularType
            // 
            this.lblCellularType.Location = new Point(8, 8);
            this.lblCellularType.Name = "lblCellularType";
            this.lblCellularType.Size = new Size(130, 20);
            this.lblCellularType.TabIndex = 76;
            this.lblCellularType.Text = "lblCellularType";
            // 
            // cmbCellularConnector
            // 
            this.cmbCellularConnector.Location = new Point(146, 8);
            this.cmbCellularConnector.Name = "cmbCellularConnector";
            this.cmbCellularConnector.Size = new Size(200, 22);
            this.cmbCellularConnector.TabIndex = 77;
            this.cmbCellularConnector.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCellularConnector.SelectedIndexChanged += new System.EventHandler(this.cmbCellularConnector_SelectedIndexChanged);
            // 
            // txtMEID
            // 
            this.txtMEID.Location = new Point(8, 36);
            this.txtMEID.Name = "txtMEID";
            this.txtMEID.Size = new Size(200, 22);
            this.txtMEID.TabIndex = 78;
            this.txtMEID.TextChanged += new System.EventHandler(this.txtMEID_TextChanged);
            // 
            // txtCellNumber
            // 
            this.txtCellNumber.Location = new Point(216, 36);
            this.txtCellNumber.Name = "txtCellNumber";
            this.txtCellNumber.Size = new Size(200, 22);
            this.txtCellNumber.TabIndex = 79;
            this.txtCellNumber.KeyPress += new KeyPressEventHandler(this.txtCellNumber_KeyPress);
            this.txtCellNumber.MouseDown += new MouseEventHandler(this.txtCellNumber_MouseDown);
            this.txtCellNumber.TextChanged += new System.EventHandler(this.txtCellNumber_TextChanged);
            // 
            // lblCellularIPAddress
            // 
            this.lblCellularIPAddress.Location = new Point(8, 64);
            this.lblCellularIPAddress.Name = "lblCellularIPAddress";
            this.lblCellularIPAddress.Size = new Size(130, 20);
            this.lblCellularIPAddress.TabIndex = 80;
            this.lblCellularIPAddress.Text = "lblCellularIPAddress";
            // 
            // txtCellularIPAddress
            // 
            this.txtCellularIPAddress.Location = new Point(146, 64);
            this.txtCellularIPAddress.Name = "txtCellularIPAddress";
            this.txtCellularIPAddress.Size = new Size(200, 22);
            this.txtCellularIPAddress.TabIndex = 81;
            // 
            // lblCellularPort
            // 
            this.lblCellularPort.Location = new Point(8, 92);
            this.lblCellularPort.Name = "lblCellularPort";
            this.lblCellularPort.Size = new Size(130, 20);
            this.lblCellularPort.TabIndex = 82;
            this.lblCellularPort.Text = "lblCellularPort";
            // 
            // txtCellularPort
            // 
            this.txtCellularPort.Location = new Point(146, 92);
            this.txtCellularPort.Name = "txtCellularPort";
            this.txtCellularPort.Size = new Size(200, 22);
            this.txtCellularPort.TabIndex = 83;
            // 
            // lblsecondaryCellular
            // 
            this.lblsecondaryCellular.Location = new Point(8, 120);
            this.lblsecondaryCellular.Name = "lblsecondaryCellular";
            this.lblsecondaryCellular.Size = new Size(130, 20);
            this.lblsecondaryCellular.TabIndex = 84;
            this.lblsecondaryCellular.Text = "lblsecondaryCellular";
            // 
            // txtCellularDescription
            // 
            this.txtCellularDescription.Location = new Point(146, 120);
            this.txtCellularDescription.Name = "txtCellularDescription";
            this.txtCellularDescription.Size = new Size(200, 22);
            this.txtCellularDescription.TabIndex = 85;
            // 
            // chkUseVPN
            // 
            this.chkUseVPN.Location = new Point(8, 148);
            this.chkUseVPN.Name = "chkUseVPN";
            this.chkUseVPN.Size = new Size(200, 22);
            this.chkUseVPN.TabIndex = 86;
            this.chkUseVPN.Text = "chkUseVPN";
            this.chkUseVPN.CheckedChanged += new System.EventHandler(this.chkUseVPN_CheckedChanged);
            // 
            // cmbVPN
            // 
            this.cmbVPN.Location = new Point(216, 148);
            this.cmbVPN.Name = "cmbVPN";
            this.cmbVPN.Size = new Size(200, 22);
            this.cmbVPN.TabIndex = 87;
            this.cmbVPN.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // btnCellularQuery
            // 
            this.btnCellularQuery.Location = new Point(8, 176);
            this.btnCellularQuery.Name = "btnCellularQuery";
            this.btnCellularQuery.Size = new Size(110, 22);
            this.btnCellularQuery.TabIndex = 88;
            this.btnCellularQuery.Text = "btnCellularQuery";
            this.btnCellularQuery.Click += new System.EventHandler(this.btnCellularQuery_Click);
            // 
            // btnCellularActivate
            // 
            this.btnCellularActivate.Location = new Point(126, 176);
            this.btnCellularActivate.Name = "btnCellularActivate";
            this.btnCellularActivate.Size = new Size(110, 22);
            this.btnCellularActivate.TabIndex = 89;
            this.btnCellularActivate.Text = "btnCellularActivate";
            this.btnCellularActivate.Click += new System.EventHandler(this.btnCellularActivate_Click);
            // 
            // btnGetPlans
            // 
            this.btnGetPlans.Location = new Point(8, 204);
            this.btnGetPlans.Name = "btnGetPlans";
            this.btnGetPlans.Size = new Size(110, 22);
            this.btnGetPlans.TabIndex = 90;
            this.btnGetPlans.Text = "btnGetPlans";
            this.btnGetPlans.Click += new System.EventHandler(this.btnGetPlans_Click);
            // 
            // btnSetPlan
            // 
            this.btnSetPlan.Location = new Point(126, 204);
            this.btnSetPlan.Name = "btnSetPlan";
            this.btnSetPlan.Size = new Size(110, 22);
            this.btnSetPlan.TabIndex = 91;
            this.btnSetPlan.Text = "btnSetPlan";
            this.btnSetPlan.Click += new System.EventHandler(this.btnSetPlan_Click);
            // 
            // btnPlanHelp
            // 
            this.btnPlanHelp.Location = new Point(244, 204);
            this.btnPlanHelp.Name = "btnPlanHelp";
            this.btnPlanHelp.Size = new Size(110, 22);
            this.btnPlanHelp.TabIndex = 92;
            this.btnPlanHelp.Text = "btnPlanHelp";
            this.btnPlanHelp.Click += new System.EventHandler(this.btnPlanHelp_Click);
            // 
            // dgvDataPlan
            // 
            this.dgvDataPlan.Location = new Point(8, 232);
            this.dgvDataPlan.Name = "dgvDataPlan";
            this.dgvDataPlan.Size = new Size(500, 90);
            this.dgvDataPlan.TabIndex = 93;
            this.dgvDataPlan.AllowUserToAddRows = false;
            this.dgvDataPlan.ReadOnly = true;
            this.dgvDataPlan.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // rtfCellularHelpContent1
            // 
            this.rtfCellularHelpContent1.Location = new Point(8, 328);
            this.rtfCellularHelpContent1.Name = "rtfCellularHelpContent1";
            this.rtfCellularHelpContent1.Size = new Size(500, 40);
            this.rtfCellularHelpContent1.TabIndex = 94;
            this.rtfCellularHelpContent1.ReadOnly = true;
            this.rtfCellularHelpContent1.BorderStyle = BorderStyle.None;
            this.rtfCellularHelpContent1.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // rtfmanageonlineservices
            // 
            this.rtfmanageonlineservices.Location = new Point(8, 374);
            this.rtfmanageonlineservices.Name = "rtfmanageonlineservices";
            this.rtfmanageonlineservices.Size = new Size(500, 40);
            this.rtfmanageonlineservices.TabIndex = 95;
            this.rtfmanageonlineservices.ReadOnly = true;
            this.rtfmanageonlineservices.BorderStyle = BorderStyle.None;
            this.rtfmanageonlineservices.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // linklblmanageinstallerservice_cell
            // 
            this.linklblmanageinstallerservice_cell.Location = new Point(8, 420);
            this.linklblmanageinstallerservice_cell.Name = "linklblmanageinstallerservice_cell";
            this.linklblmanageinstallerservice_cell.Size = new Size(300, 22);
            this.linklblmanageinstallerservice_cell.TabIndex = 96;
            this.linklblmanageinstallerservice_cell.Text = "linklblmanageinstallerservice_cell";
            this.linklblmanageinstallerservice_cell.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linklblmanageinstallerservice_LinkClicked);
            // 
            // panel
            // 
            this.panel.Location = new Point(8, 8);
            this.panel.Name = "panel";
            this.panel.Size = new Size(520, 600);
            this.panel.TabIndex = 97;
            this.panel.VisibleChanged += new System.EventHandler(this.panel_VisibleChanged);
            this.panel.Controls.Add(this.pictureBox1);
            this.panel.Controls.Add(this.lblPanelProductID);
            this.panel.Controls.Add(this.txtPanelProductID);
            this.panel.Controls.Add(this.btnRegister);
            this.panel.Controls.Add(this.btnRefresh);
            this.panel.Controls.Add(this.btnMobileRegister);
            this.panel.Controls.Add(this.pbCBSStatusWait);
            this.panel.Controls.Add(this.lblCloudStatus);
            this.panel.Controls.Add(this.lblConnectStatusValue);
            this.panel.Controls.Add(this.lblLicenseStatusValue);
            this.panel.Controls.Add(this.lblLicExpireDatevalue);
            this.panel.Controls.Add(this.grpCloud);
            this.panel.Controls.Add(this.linklblmanageinstallerservice_cloud);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new Point(8, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(20, 22);
            this.pictureBox1.TabIndex = 98;
            // 
            // lblPanelProductID
            // 
            this.lblPanelProductID.Location = new Point(36, 8);
            this.lblPanelProductID.Name = "lblPanelProductID";
            this.lblPanelProductID.Size = new Size(130, 20);
            this.lblPanelProductID.TabIndex = 99;
            this.lblPanelProductID.Text = "lblPanelProductID";
            // 
            // txtPanelProductID
            // 
            this.txtPanelProductID.Location = new Point(174, 8);
            this.txtPanelProductID.Name = "txtPanelProductID";
            this.txtPanelProductID.Size = new Size(200, 22);
            this.txtPanelProductID.TabIndex = 100;
            this.txtPanelProductID.TextChanged += new System.EventHandler(this.txtPanelProductID_TextChanged);
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new Point(8, 36);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new Size(110, 22);
            this.btnRegister.TabIndex = 101;
            this.btnRegister.Text = "btnRegister";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new Point(126, 36);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(110, 22);
            this.btnRefresh.TabIndex = 102;
            this.btnRefresh.Text = "btnRefresh";
            this.btnRefresh.Click += new System.EventHandler(this.Refresh_Click);
            // 
            // btnMobileRegister
            // 
            this.btnMobileRegister.Location = new Point(244, 36);
            this.btnMobileRegister.Name = "btnMobileRegister";
            this.btnMobileRegister.Size = new Size(110, 22);
            this.btnMobileRegister.TabIndex = 103;
            this.btnMobileRegister.Text = "btnMobileRegister";
            this.btnMobileRegister.Click += new System.EventHandler(this.btnMobileRegister_Click);
            // 
            // pbCBSStatusWait
            // 
            this.pbCBSStatusWait.Location = new Point(8, 64);
            this.pbCBSStatusWait.Name = "pbCBSStatusWait";
            this.pbCBSStatusWait.Size = new Size(20, 22);
            this.pbCBSStatusWait.TabIndex = 104;
            // 
            // lblCloudStatus
            // 
            this.lblCloudStatus.Location = new Point(36, 64);
            this.lblCloudStatus.Name = "lblCloudStatus";
            this.lblCloudStatus.Size = new Size(130, 20);
            this.lblCloudStatus.TabIndex = 105;
            this.lblCloudStatus.Text = "lblCloudStatus";
            // 
            // lblConnectStatusValue
            // 
            this.lblConnectStatusValue.Location = new Point(174, 64);
            this.lblConnectStatusValue.Name = "lblConnectStatusValue";
            this.lblConnectStatusValue.Size = new Size(130, 20);
            this.lblConnectStatusValue.TabIndex = 106;
            this.lblConnectStatusValue.Text = "lblConnectStatusValue";
            // 
            // lblLicenseStatusValue
            // 
            this.lblLicenseStatusValue.Location = new Point(8, 92);
            this.lblLicenseStatusValue.Name = "lblLicenseStatusValue";
            this.lblLicenseStatusValue.Size = new Size(130, 20);
            this.lblLicenseStatusValue.TabIndex = 107;
            this.lblLicenseStatusValue.Text = "lblLicenseStatusValue";
            // 
            // lblLicExpireDatevalue
            // 
            this.lblLicExpireDatevalue.Location = new Point(146, 92);
            this.lblLicExpireDatevalue.Name = "lblLicExpireDatevalue";
            this.lblLicExpireDatevalue.Size = new Size(130, 20);
            this.lblLicExpireDatevalue.TabIndex = 108;
            this.lblLicExpireDatevalue.Text = "lblLicExpireDatevalue";
            // 
            // grpCloud
            // 
            this.grpCloud.Location = new Point(8, 118);
            this.grpCloud.Name = "grpCloud";
            this.grpCloud.Size = new Size(510, 420);
            this.grpCloud.TabIndex = 109;
            this.grpCloud.Text = "grpCloud";
            this.grpCloud.Controls.Add(this.rtfcloudID);
            this.grpCloud.Controls.Add(this.rtfPanelCloudHelpContent_1);
            this.grpCloud.Controls.Add(this.rtfRemoteConnectForProg);
            this.grpCloud.Controls.Add(this.rtfPanelCloudHelpContent_2);
            this.grpCloud.Controls.Add(this.rtfPanelCloudHelpContent_5);
            this.grpCloud.Controls.Add(this.rtfmobiledevice);
            this.grpCloud.Controls.Add(this.rtfDisabled);
            this.grpCloud.Controls.Add(this.rtfPanelCloudHelpContent_4);
            this.grpCloud.Controls.Add(this.rtfPanelCloudHelpContent_3);
            // 
            // rtfcloudID
            // 
            this.rtfcloudID.Location = new Point(8, 16);
            this.rtfcloudID.Name = "rtfcloudID";
            this.rtfcloudID.Size = new Size(500, 40);
            this.rtfcloudID.TabIndex = 110;
            this.rtfcloudID.ReadOnly = true;
            this.rtfcloudID.BorderStyle = BorderStyle.None;
            this.rtfcloudID.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // rtfPanelCloudHelpContent_1
            // 
            this.rtfPanelCloudHelpContent_1.Location = new Point(8, 62);
            this.rtfPanelCloudHelpContent_1.Name = "rtfPanelCloudHelpContent_1";
            this.rtfPanelCloudHelpContent_1.Size = new Size(500, 40);
            this.rtfPanelCloudHelpContent_1.TabIndex = 111;
            this.rtfPanelCloudHelpContent_1.ReadOnly = true;
            this.rtfPanelCloudHelpContent_1.BorderStyle = BorderStyle.None;
            this.rtfPanelCloudHelpContent_1.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // rtfRemoteConnectForProg
            // 
            this.rtfRemoteConnectForProg.Location = new Point(8, 108);
            this.rtfRemoteConnectForProg.Name = "rtfRemoteConnectForProg";
            this.rtfRemoteConnectForProg.Size = new Size(500, 40);
            this.rtfRemoteConnectForProg.TabIndex = 112;
            this.rtfRemoteConnectForProg.ReadOnly = true;
            this.rtfRemoteConnectForProg.BorderStyle = BorderStyle.None;
            this.rtfRemoteConnectForProg.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // rtfPanelCloudHelpContent_2
            // 
            this.rtfPanelCloudHelpContent_2.Location = new Point(8, 154);
            this.rtfPanelCloudHelpContent_2.Name = "rtfPanelCloudHelpContent_2";
            this.rtfPanelCloudHelpContent_2.Size = new Size(500, 40);
            this.rtfPanelCloudHelpContent_2.TabIndex = 113;
            this.rtfPanelCloudHelpContent_2.ReadOnly = true;
            this.rtfPanelCloudHelpContent_2.BorderStyle = BorderStyle.None;
            this.rtfPanelCloudHelpContent_2.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // rtfPanelCloudHelpContent_5
            // 
            this.rtfPanelCloudHelpContent_5.Location = new Point(8, 200);
            this.rtfPanelCloudHelpContent_5.Name = "rtfPanelCloudHelpContent_5";
            this.rtfPanelCloudHelpContent_5.Size = new Size(500, 40);
            this.rtfPanelCloudHelpContent_5.TabIndex = 114;
            this.rtfPanelCloudHelpContent_5.ReadOnly = true;
            this.rtfPanelCloudHelpContent_5.BorderStyle = BorderStyle.None;
            this.rtfPanelCloudHelpContent_5.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // rtfmobiledevice
            // 
            this.rtfmobiledevice.Location = new Point(8, 246);
            this.rtfmobiledevice.Name = "rtfmobiledevice";
            this.rtfmobiledevice.Size = new Size(500, 40);
            this.rtfmobiledevice.TabIndex = 115;
            this.rtfmobiledevice.ReadOnly = true;
            this.rtfmobiledevice.BorderStyle = BorderStyle.None;
            this.rtfmobiledevice.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // rtfDisabled
            // 
            this.rtfDisabled.Location = new Point(8, 292);
            this.rtfDisabled.Name = "rtfDisabled";
            this.rtfDisabled.Size = new Size(500, 40);
            this.rtfDisabled.TabIndex = 116;
            this.rtfDisabled.ReadOnly = true;
            this.rtfDisabled.BorderStyle = BorderStyle.None;
            this.rtfDisabled.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // rtfPanelCloudHelpContent_4
            // 
            this.rtfPanelCloudHelpContent_4.Location = new Point(8, 338);
            this.rtfPanelCloudHelpContent_4.Name = "rtfPanelCloudHelpContent_4";
            this.rtfPanelCloudHelpContent_4.Size = new Size(500, 40);
            this.rtfPanelCloudHelpContent_4.TabIndex = 117;
            this.rtfPanelCloudHelpContent_4.ReadOnly = true;
            this.rtfPanelCloudHelpContent_4.BorderStyle = BorderStyle.None;
            this.rtfPanelCloudHelpContent_4.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // rtfPanelCloudHelpContent_3
            // 
            this.rtfPanelCloudHelpContent_3.Location = new Point(8, 384);
            this.rtfPanelCloudHelpContent_3.Name = "rtfPanelCloudHelpContent_3";
            this.rtfPanelCloudHelpContent_3.Size = new Size(500, 40);
            this.rtfPanelCloudHelpContent_3.TabIndex = 118;
            this.rtfPanelCloudHelpContent_3.ReadOnly = true;
            this.rtfPanelCloudHelpContent_3.BorderStyle = BorderStyle.None;
            this.rtfPanelCloudHelpContent_3.GotFocus += new System.EventHandler(this.RTBGotFocus);
            // 
            // linklblmanageinstallerservice_cloud
            // 
            this.linklblmanageinstallerservice_cloud.Location = new Point(8, 544);
            this.linklblmanageinstallerservice_cloud.Name = "linklblmanageinstallerservice_cloud";
            this.linklblmanageinstallerservice_cloud.Size = new Size(300, 22);
            this.linklblmanageinstallerservice_cloud.TabIndex = 119;
            this.linklblmanageinstallerservice_cloud.Text = "linklblmanageinstallerservice_cloud";
            this.linklblmanageinstallerservice_cloud.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linklblmanageinstallerservice_cloud_LinkClicked);
            // 
            // tpPanelInfo
            // 
            this.tpPanelInfo.Controls.Add(this.lblPanelType);
            this.tpPanelInfo.Controls.Add(this.lblPanelTypeData);
            this.tpPanelInfo.Controls.Add(this.lblRomRevision);
            this.tpPanelInfo.Controls.Add(this.lblRomRevisionData);
            this.tpPanelInfo.Controls.Add(this.lblPanelVersion);
            this.tpPanelInfo.Controls.Add(this.cboPanelVersion);
            this.tpPanelInfo.Controls.Add(this.txtStreet);
            this.tpPanelInfo.Controls.Add(this.txtCity);
            this.tpPanelInfo.Controls.Add(this.txtState);
            this.tpPanelInfo.Controls.Add(this.txtZipCode);
            this.tpPanelInfo.Controls.Add(this.txtContact);
            this.tpPanelInfo.Controls.Add(this.txtDescription);
            this.tpPanelInfo.Controls.Add(this.grpvoice);
            this.tpPanelInfo.Controls.Add(this.grpAdditionalInfo);
            this.tpPanelInfo.Controls.Add(this.txtAccountNotes);
            this.tpPanelInfo.Name = "tpPanelInfo";
            this.tpPanelInfo.Text = "tpPanelInfo";
            this.tpPanelInfo.AutoScroll = true;
            this.tpPanelInfo.UseVisualStyleBackColor = true;
            // 
            // tpNetwork
            // 
            this.tpNetwork.Controls.Add(this.grpNetwork);
            this.tpNetwork.Controls.Add(this.txtPanelPhone);
            this.tpNetwork.Controls.Add(this.lblEncryption);
            this.tpNetwork.Controls.Add(this.cmbEncryption);
            this.tpNetwork.Controls.Add(this.lblKey);
            this.tpNetwork.Controls.Add(this.cmbKey);
            this.tpNetwork.Controls.Add(this.lblPanelTimeAdjustment);
            this.tpNetwork.Controls.Add(this.udPanelTimeAdjustment);
            this.tpNetwork.Controls.Add(this.grpUnattendedMode);
            this.tpNetwork.Name = "tpNetwork";
            this.tpNetwork.Text = "tpNetwork";
            this.tpNetwork.AutoScroll = true;
            this.tpNetwork.UseVisualStyleBackColor = true;
            // 
            // tpModem
            // 
            this.tpModem.Controls.Add(this.lblActions);
            this.tpModem.Controls.Add(this.cmbPanelSync);
            this.tpModem.Controls.Add(this.cmbHistory);
            this.tpModem.Controls.Add(this.cmbArmingOptions);
            this.tpModem.Controls.Add(this.lblResetWarning);
            this.tpModem.Controls.Add(this.cmbResetWarning);
            this.tpModem.Controls.Add(this.lblSystemErrors);
            this.tpModem.Controls.Add(this.chkSystemErrors);
            this.tpModem.Controls.Add(this.lblPanelTimeAdj);
            this.tpModem.Controls.Add(this.udPanelTime);
            this.tpModem.Controls.Add(this.chkSetPanelTime);
            this.tpModem.Controls.Add(this.tbNoteTimeSync);
            this.tpModem.Name = "tpModem";
            this.tpModem.Text = "tpModem";
            this.tpModem.AutoScroll = true;
            this.tpModem.UseVisualStyleBackColor = true;
            // 
            // tpCellular
            // 
            this.tpCellular.Controls.Add(this.lblCellularType);
            this.tpCellular.Controls.Add(this.cmbCellularConnector);
            this.tpCellular.Controls.Add(this.txtMEID);
            this.tpCellular.Controls.Add(this.txtCellNumber);
            this.tpCellular.Controls.Add(this.lblCellularIPAddress);
            this.tpCellular.Controls.Add(this.txtCellularIPAddress);
            this.tpCellular.Controls.Add(this.lblCellularPort);
            this.tpCellular.Controls.Add(this.txtCellularPort);
            this.tpCellular.Controls.Add(this.lblsecondaryCellular);
            this.tpCellular.Controls.Add(this.txtCellularDescription);
            this.tpCellular.Controls.Add(this.chkUseVPN);
            this.tpCellular.Controls.Add(this.cmbVPN);
            this.tpCellular.Controls.Add(this.btnCellularQuery);
            this.tpCellular.Controls.Add(this.btnCellularActivate);
            this.tpCellular.Controls.Add(this.btnGetPlans);
            this.tpCellular.Controls.Add(this.btnSetPlan);
            this.tpCellular.Controls.Add(this.btnPlanHelp);
            this.tpCellular.Controls.Add(this.dgvDataPlan);
            this.tpCellular.Controls.Add(this.rtfCellularHelpContent1);
            this.tpCellular.Controls.Add(this.rtfmanageonlineservices);
            this.tpCellular.Controls.Add(this.linklblmanageinstallerservice_cell);
            this.tpCellular.Name = "tpCellular";
            this.tpCellular.Text = "tpCellular";
            this.tpCellular.AutoScroll = true;
            this.tpCellular.UseVisualStyleBackColor = true;
            // 
            // tpCloud
            // 
            this.tpCloud.Controls.Add(this.panel);
            this.tpCloud.Name = "tpCloud";
            this.tpCloud.Text = "tpCloud";
            this.tpCloud.AutoScroll = true;
            this.tpCloud.UseVisualStyleBackColor = true;
            // 
            // tbPanelData
            // 
            this.tbPanelData.Controls.Add(this.tpPanelInfo);
            this.tbPanelData.Controls.Add(this.tpNetwork);
            this.tbPanelData.Controls.Add(this.tpModem);
            this.tbPanelData.Controls.Add(this.tpCellular);
            this.tbPanelData.Controls.Add(this.tpCloud);
            this.tbPanelData.Location = new Point(8, 8);
            this.tbPanelData.Name = "tbPanelData";
            this.tbPanelData.SelectedIndex = 0;
            this.tbPanelData.Size = new Size(560, 470);
            this.tbPanelData.TabIndex = 0;
            this.tbPanelData.SelectedIndexChanged += new System.EventHandler(this.tbPanelData_SelectedIndexChanged);
            // 
            // lblPifUpgradeFailedError
            // 
            this.lblPifUpgradeFailedError.Location = new Point(8, 486);
            this.lblPifUpgradeFailedError.Name = "lblPifUpgradeFailedError";
            this.lblPifUpgradeFailedError.Size = new Size(300, 20);
            this.lblPifUpgradeFailedError.TabIndex = 120;
            this.lblPifUpgradeFailedError.Text = "lblPifUpgradeFailedError";
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new Point(230, 484);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(105, 24);
            this.btnEdit.TabIndex = 121;
            this.btnEdit.Text = "btnEdit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(345, 484);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(105, 24);
            this.btnOk.TabIndex = 122;
            this.btnOk.Text = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(460, 484);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(105, 24);
            this.btnCancel.TabIndex = 123;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CTemplateDataView
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(576, 516);
            this.Controls.Add(this.tbPanelData);
            this.Controls.Add(this.lblPifUpgradeFailedError);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "CTemplateDataView";
            this.Load += new System.EventHandler(this.CTemplateDataView_Load);
            this.FormClosing += new FormClosingEventHandler(this.CTemplateDataView_FormClosing);
            this.tbPanelData.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
