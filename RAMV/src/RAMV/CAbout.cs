using System;
using System.IO;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using RAMV.DataBaseManager;
using RAMV.Archive;

namespace RAMV
{
	public class CAbout : Form
	{
        /// <summary>
        /// Delay in milliseconds between slideshow frames; ShowPictures changes it in steps of 50
        /// and keeps it between 50 and 1000.
        /// </summary>
        int m_nSleep = 500;
        private Label lblAppTitle;
        private Label lblVersion;
        private Label lblCopyright;
        private Label lblWarning;
        private Button btnOk;
        private Label lblSupportedPanels;
        private System.ComponentModel.IContainer components;
        private Button btnSysInfo;
        private TextBox txtVersion;
        /// <summary>
        /// Set true in the constructor and false by the OK button; apart from an empty image set,
        /// it is the only thing that ends the F12 slideshow loop.
        /// </summary>
        private bool m_bContinueLoop ;
        private TextBox txtRef;
        private PictureBox picAbout;

		private HelpProvider m_oHelpProvider = new HelpProvider();
		private CResourceManger m_oResourceManger;
        private TreeView treeView1;
        private ListBox lstPanelsSupported;
        private TableLayoutPanel tblComponentVersionList;
        private Button btnCopyVersionInfo;
        /// <summary>
        /// Shared buffer for the clipboard text; btnCopyVersionInfo_Click clears it and
        /// stringFormatter appends one table row to it per call.
        /// </summary>
        private System.Text.StringBuilder formattedString = new System.Text.StringBuilder(string.Empty);
        private LinkLabel lnlblThirdPartyInfo;
        private FileVersionInfo flRAPComponent;
        private FileVersionInfo flAccountAssistantComponent;
        private FileVersionInfo flConfigurationAssistantComponent;
        /// <summary>
        /// These strings stay null until a version lookup succeeds; the finally blocks in
        /// InitalizeScreenText test for null to choose fallback text instead.
        /// </summary>
        private string szRAPComponentVersion;
        private string szAccountAssistantComponentVersion;
        private string szConfigurationAssistantComponentVersion;
        private string szAppInstallPath;

		public CAbout()
		{
			InitializeComponent();
            m_oResourceManger = CResourceManger.GetInstance();
			m_oHelpProvider.HelpNamespace = CGlobalSettings.HelpNamespace;
			m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
			// Pressing F1 on the form opens the help topic whose keyword is the resource string
			// stored under the About ID.
			m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(ResourceConstants.ABOUT_ID, ResourceConstants.ABOUT_ID));
            m_bContinueLoop = true;
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.picAbout = new System.Windows.Forms.PictureBox();
            this.lblAppTitle = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.lblWarning = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblSupportedPanels = new System.Windows.Forms.Label();
            this.btnSysInfo = new System.Windows.Forms.Button();
            this.txtVersion = new System.Windows.Forms.TextBox();
            this.txtRef = new System.Windows.Forms.TextBox();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.lstPanelsSupported = new System.Windows.Forms.ListBox();
            this.tblComponentVersionList = new System.Windows.Forms.TableLayoutPanel();
            this.btnCopyVersionInfo = new System.Windows.Forms.Button();
            this.lnlblThirdPartyInfo = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.picAbout)).BeginInit();
            this.SuspendLayout();
            // 
            // picAbout
            // 
            this.picAbout.Location = new System.Drawing.Point(14, 18);
            this.picAbout.Name = "picAbout";
            this.picAbout.Size = new System.Drawing.Size(135, 230);
            this.picAbout.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAbout.TabIndex = 0;
            this.picAbout.TabStop = false;
            // 
            // lblAppTitle
            // 
            this.lblAppTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAppTitle.Location = new System.Drawing.Point(173, 18);
            this.lblAppTitle.Name = "lblAppTitle";
            this.lblAppTitle.Size = new System.Drawing.Size(326, 41);
            this.lblAppTitle.TabIndex = 1;
            this.lblAppTitle.Text = "Access Engineering";
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(173, 65);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(86, 18);
            this.lblVersion.TabIndex = 2;
            this.lblVersion.Text = "Version";
            // 
            // lblCopyright
            // 
            this.lblCopyright.Location = new System.Drawing.Point(174, 95);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(326, 18);
            this.lblCopyright.TabIndex = 2;
            this.lblCopyright.Text = "Copyright (c) 2019 Contoso Ltd. All Rights Reserved";
            // 
            // lblWarning
            // 
            this.lblWarning.Location = new System.Drawing.Point(174, 123);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(326, 165);
            this.lblWarning.TabIndex = 2;
            this.lblWarning.Text = "Taal,Dutch,NL(Default);France,French,FR;Germeny,German,DE;Italy,Italian,IT;Spain," +
    "Spanish,ES;Sweden,Swedish,SE;USA,English,EN;Portugal,Portugese,PT";
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(388, 378);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(105, 27);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblSupportedPanels
            // 
            this.lblSupportedPanels.Location = new System.Drawing.Point(173, 123);
            this.lblSupportedPanels.Name = "lblSupportedPanels";
            this.lblSupportedPanels.Size = new System.Drawing.Size(326, 19);
            this.lblSupportedPanels.TabIndex = 2;
            this.lblSupportedPanels.Text = "Supported Panels";
            // 
            // btnSysInfo
            // 
            this.btnSysInfo.Location = new System.Drawing.Point(238, 378);
            this.btnSysInfo.Name = "btnSysInfo";
            this.btnSysInfo.Size = new System.Drawing.Size(134, 27);
            this.btnSysInfo.TabIndex = 6;
            this.btnSysInfo.Text = "System Information";
            this.btnSysInfo.Click += new System.EventHandler(this.btnSysInfo_Click);
            // 
            // txtVersion
            // 
            this.txtVersion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtVersion.Location = new System.Drawing.Point(307, 62);
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.ReadOnly = true;
            this.txtVersion.Size = new System.Drawing.Size(192, 15);
            this.txtVersion.TabIndex = 7;
            this.txtVersion.Visible = false;
            // 
            // txtRef
            // 
            this.txtRef.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtRef.Location = new System.Drawing.Point(238, 65);
            this.txtRef.Name = "txtRef";
            this.txtRef.ReadOnly = true;
            this.txtRef.Size = new System.Drawing.Size(300, 30);
            this.txtRef.TabIndex = 7;
            // 
            // treeView1
            // 
            this.treeView1.BackColor = System.Drawing.SystemColors.Control;
            this.treeView1.Location = new System.Drawing.Point(173, 145);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(326, 143);
            this.treeView1.TabIndex = 8;
            this.treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyDown);
            // 
            // lstPanelsSupported
            // 
            this.lstPanelsSupported.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.lstPanelsSupported.ItemHeight = 16;
            this.lstPanelsSupported.Location = new System.Drawing.Point(173, 149);
            this.lstPanelsSupported.Name = "lstPanelsSupported";
            this.lstPanelsSupported.ScrollAlwaysVisible = true;
            this.lstPanelsSupported.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstPanelsSupported.Size = new System.Drawing.Size(326, 132);
            this.lstPanelsSupported.TabIndex = 4;
            this.lstPanelsSupported.Visible = false;
            this.lstPanelsSupported.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstPanelsSupported_KeyDown);
            // 
            // tblComponentVersionList
            // 
            this.tblComponentVersionList.AutoScroll = true;
            this.tblComponentVersionList.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tblComponentVersionList.ColumnCount = 2;
            this.tblComponentVersionList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 71.57108F));
            this.tblComponentVersionList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.42892F));
            this.tblComponentVersionList.Location = new System.Drawing.Point(14, 256);
            this.tblComponentVersionList.Name = "tblComponentVersionList";
            this.tblComponentVersionList.RowCount = 3;
            this.tblComponentVersionList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tblComponentVersionList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tblComponentVersionList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tblComponentVersionList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblComponentVersionList.Size = new System.Drawing.Size(482, 116);
            this.tblComponentVersionList.TabIndex = 9;
            this.tblComponentVersionList.CellPaint += new System.Windows.Forms.TableLayoutCellPaintEventHandler(this.tblComponentVersionList_CellPaint);
            this.tblComponentVersionList.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel1_Paint);
            // 
            // btnCopyVersionInfo
            // 
            this.btnCopyVersionInfo.Location = new System.Drawing.Point(14, 378);
            this.btnCopyVersionInfo.Name = "btnCopyVersionInfo";
            this.btnCopyVersionInfo.Size = new System.Drawing.Size(216, 27);
            this.btnCopyVersionInfo.TabIndex = 10;
            this.btnCopyVersionInfo.Text = "Copy Version Information to Clipboard";
            this.btnCopyVersionInfo.Click += new System.EventHandler(this.btnCopyVersionInfo_Click);
            // 
            // lnlblThirdPartyInfo
            // 
            this.lnlblThirdPartyInfo.AutoSize = true;
            this.lnlblThirdPartyInfo.Location = new System.Drawing.Point(175, 221);
            this.lnlblThirdPartyInfo.Name = "lnlblThirdPartyInfo";
            this.lnlblThirdPartyInfo.Size = new System.Drawing.Size(216, 17);
            this.lnlblThirdPartyInfo.TabIndex = 11;
            this.lnlblThirdPartyInfo.TabStop = true;
            this.lnlblThirdPartyInfo.Text = "Notice relating to certain Open Source Software";
            this.lnlblThirdPartyInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnlblThirdPartyInfo_LinkClicked);
            // 
            // CAbout
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.CancelButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(513, 412);
            this.Controls.Add(this.lnlblThirdPartyInfo);
            this.Controls.Add(this.btnCopyVersionInfo);
            this.Controls.Add(this.tblComponentVersionList);
            this.Controls.Add(this.txtRef);
            this.Controls.Add(this.btnSysInfo);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lstPanelsSupported);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblAppTitle);
            this.Controls.Add(this.picAbout);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.lblWarning);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.lblSupportedPanels);
            this.Controls.Add(this.txtVersion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.Load += new System.EventHandler(this.CAbout_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picAbout)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion

		/// <summary>
		/// Nothing here clears the tree, list or table first, so each call adds nodes, list items
		/// and table labels to what earlier calls left.
		/// </summary>
		public void DisplayDialog()
		{
            CUtility.SetUniCodeFont(Controls);
			InitalizeScreenText();
            Icon = CGlobalSettings.GetProjectIcon();
            string str = CUOMSettings.ReadRegistry(RegistryConstants.PARENT_KEY, RegistryConstants.REGISTRY_DESIGNMODE);
            if (str == RegistryConstants.FALSE)
            {
                lstPanelsSupported.Visible = false;
                treeView1.Visible = false;
            }
            else
            {
                lstPanelsSupported.Visible = false;
                treeView1.Visible = false;
            }
			// Blocks until the dialog closes; OK is both the accept and the cancel button, so
			// Enter, Escape and a click on OK all close it.
			ShowDialog(Parent);
		}
		/// <summary>
		/// This function loads all the strings from the string table for the label,
		///	buttons, tooltip and any other string that appear on the form
		/// </summary>
		private void InitalizeScreenText()
		{
			CResourceManger oResMgr = CResourceManger.GetInstance();
            Text = oResMgr.GetResourceString(ResourceConstants.ABOUT_SCREEN_LABEL, ResourceConstants.ABOUT_SCREEN_LABEL_TEXT);
            btnOk.Text = oResMgr.GetResourceString(ResourceConstants.OK_BUTTON, ResourceConstants.OK_BUTTON_TEXT);
            btnSysInfo.Text = oResMgr.GetResourceString(ResourceConstants.ABOUT_SYSTEM_INFO, ResourceConstants.ABOUT_SYSTEM_INFO_TEXT);
            lblAppTitle.Text = oResMgr.GetResourceString(ResourceConstants.RAP_INDEX, ResourceConstants.RAP_NAME);
            lblVersion.Text = oResMgr.GetResourceString(ResourceConstants.ABOUT_VERSION, ResourceConstants.ABOUT_VERSION_TEXT);
            // A release name may carry a suffix after its last underscore; only the part before it
            // goes into the version text below. With no underscore the whole name is taken.
            int nQualityIndex = CGlobalSettings.GetFolderValue(FolderType.ProductRelease).LastIndexOf("_");
            if (nQualityIndex < 0)
                nQualityIndex = CGlobalSettings.GetFolderValue(FolderType.ProductRelease).Length;
            string szQualityType = string.Empty;
            try
            {
                // A failed registry read lands in the catch below with an empty quality, so the
                // version texts are still built.
                szQualityType = CUOMSettings.ReadRegistry(RegistryConstants.PARENT_KEY, RegistryConstants.REGISTRY_QUALITY_ASSURANCE_POINT);
                if (szQualityType == RegistryConstants.ALPHAAPPLICATION_CODE)
                {
                    szQualityType = CResourceManger.GetInstance().GetResourceString(ResourceConstants.ALPHAAPPLICATION, ResourceConstants.ALPHAAPPLICATION_TEXT);
                }
                else if (szQualityType == RegistryConstants.BETAAPPLICATION_CODE)
                {
                    szQualityType = CResourceManger.GetInstance().GetResourceString(ResourceConstants.BETAAPPLICATION, ResourceConstants.BETAAPPLICATION_TEXT);
                }
                else if (szQualityType == RegistryConstants.GOLDAPPLICATION_CODE)
                {
                    szQualityType = CResourceManger.GetInstance().GetResourceString(ResourceConstants.GOLDAPPLICATION, ResourceConstants.GOLDAPPLICATION_TEXT);
                }
                else
                {
                    // Any other registry code also yields an empty quality, and txtRef then leaves
                    // out the quality segment.
                    szQualityType = string.Empty;
                }
               
            }
            catch (Exception )
            {

                szQualityType = string.Empty;
            }


            HelpProvider objHelpProvider = new HelpProvider();
			objHelpProvider.HelpNamespace = CGlobalSettings.HelpNamespace;
			objHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
			objHelpProvider.SetHelpKeyword(this, oResMgr.GetResourceString(ResourceConstants.ABOUT_ID, ResourceConstants.ABOUT_ID));

            // Example: a release name "R5_2" gives txtVersion the prefix "R5", while txtRef below
            // keeps "R5_2" in full; txtVersion itself is hidden by the designer settings, so
            // txtRef is the version shown.
            txtVersion.Text= CGlobalSettings.GetFolderValue(FolderType.ProductRelease).Substring(0, nQualityIndex)+LogConstants.HYPHEN + szQualityType + LogConstants.HYPHEN + CResourceManger.GetInstance().GetResourceString(ResourceConstants.FOURTH_VERSION, LogConstants.EMPTY_STRING);
            if (szQualityType != LogConstants.EMPTY_STRING)
            {
                txtRef.Text = CGlobalSettings.GetFolderValue(FolderType.ProductRelease) + LogConstants.HYPHEN + szQualityType + LogConstants.BACKSLASH;
            }
            else
            {
                txtRef.Text = CGlobalSettings.GetFolderValue(FolderType.ProductRelease) + LogConstants.BACKSLASH;
            }
            
            DataTable dtPanelCategory = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelCategory);
          
            // Starts the list box with the items of every checked category row; the panel loop
            // further down adds more items to the same list.
            string szSearch = "Ischecked = 1";
			DataRow[] rows = dtPanelCategory.Select(szSearch);
            lblSupportedPanels.Text = oResMgr.GetResourceString(ResourceConstants.SUPPORTED_PANELS, ResourceConstants.SUPPORTED_PANELS_TEXT);
            lblSupportedPanels.Visible = false;
			foreach(DataRow row in rows)
			{
				lstPanelsSupported.Items.Add(row[CPanelCategory.Item]);
			}
		
			// In these rows column 0 holds the category ID, matched against the supported table
			// below, and column 1 the name used as a tree node text.
			szSearch = "Type = 'Panel'";
			DataRow[] dRows = dtPanelCategory.Select(szSearch);
            DataTable dtPanelType = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelType);
            DataTable dtSupportedPanelCategory = CDatabaseManager.GetInstance().GetDataTable(TableType.SupportedPanelType);
            TreeNode objPanelSupportTree = new TreeNode(oResMgr.GetResourceString(ResourceConstants.PANEL_SUPPORT_TEXT,ResourceConstants.PANEL_SUPPORT_TEXT_TEXT).Replace(ResourceConstants.PANEL_SUPPORT_VERSION, string.Empty));
            treeView1.Nodes.Add(objPanelSupportTree);
            // For each supported category that is a panel category, its panel types go under the
            // single root node that was just added.
            foreach (DataRow dr in dtSupportedPanelCategory.Rows)
            {
                foreach (DataRow drInner in dRows)
                {
                    if (Convert.ToInt32(dr[CSupportedPanelType.Category]) == Convert.ToInt32(drInner[0]))
                    {
                        TreeNode objPanelSupportSubTree=null;
                        // Panel types of this category, sorted by type in ascending order.
                        DataRow[] drPanelType = dtPanelType.Select(CPanelType.Category + drInner[0].ToString(), CPanelType.Type + " ASC");
                        // A category with more than one type gets its own child node under the
                        // root; a category with one type or none hangs its type directly off the
                        // root.
                        if (drPanelType.Length > 1)
                        {
                            treeView1.Nodes[0].Nodes.Add(drInner[1].ToString());
                            objPanelSupportSubTree = treeView1.Nodes[0].LastNode;
                        }
                        else
                        {
                            objPanelSupportSubTree = treeView1.Nodes[0];
                        }
                        
                        
                        foreach (DataRow inner in drPanelType)
                        {
                            // A type is listed only if it also appears as an Item in the category
                            // table.
                            if (dtPanelCategory.Select(CPanelCategory.Item + " = " + inner[CPanelType.Type].ToString()).Length != 0)
                            {
                                int nType = int.Parse(inner[CPanelType.Type].ToString());
                                // These eight panel types are never added to the tree or list,
                                // even when supported.
                                if (nType != (int)PanelTypes.CFP04 && nType != (int)PanelTypes.CFP08 && nType != (int)PanelTypes.CFP32 && nType != (int)PanelTypes.CFP08DM && nType != (int)PanelTypes.CFPT16DM && nType != (int)PanelTypes.CFPA48SA && nType != (int)PanelTypes.CFPA64M && nType != (int)PanelTypes.CFP32DM)
                                {
                                    objPanelSupportSubTree.Nodes.Add(inner[1].ToString());
                                    lstPanelsSupported.Items.Add(inner[CPanelCategory.Item]);
                                }
                            }
                        }
                    }
                }
            }
			
            // Only the root is expanded; category child nodes start collapsed.
            treeView1.Nodes[0].Expand();
            lblWarning.Text = oResMgr.GetResourceString(ResourceConstants.INSTALLED_SOFTWARE, ResourceConstants.INSTALLED_SOFTWARE_TEXT);
            lblCopyright.Text = oResMgr.GetResourceString(ResourceConstants.COPYRIGHT_TEXT, ResourceConstants.COPYRIGHT_TEXT_TEXT);
            // Image.FromFile throws if the file is missing, and nothing in this method catches it.
            picAbout.Image = Image.FromFile(Path.Combine(CGlobalSettings.GetResourcesFolder(), "frmAboutBg1.JPG"));
            szAppInstallPath = CGlobalSettings.GetFolderValue(FolderType.InstallRoot);
            // Row 0 holds the two header labels; tblComponentVersionList_CellPaint paints the same
            // cells in the matching colour.
            tblComponentVersionList.Controls.Add(new Label { Text = oResMgr.GetResourceString(ResourceConstants.COMPONENT_HEADER_NAME, ResourceConstants.COMPONENT_HEADER_NAME_TEXT), Anchor = AnchorStyles.Left, AutoSize = true, BackColor = System.Drawing.Color.DeepSkyBlue }, 0, 0);
            tblComponentVersionList.Controls.Add(new Label { Text = oResMgr.GetResourceString(ResourceConstants.COMPONENT_HEADER_VERSION, ResourceConstants.COMPONENT_HEADER_VERSION_TEXT), Anchor = AnchorStyles.Left, AutoSize = true, BackColor = System.Drawing.Color.DeepSkyBlue }, 1, 0);

            try
            {
                // GetVersionInfo throws when the file is missing, and ToString throws when the
                // file has no version resource, because FileVersion is then null; both leave the
                // string null and the finally block puts fallback text in its place.
                flRAPComponent = FileVersionInfo.GetVersionInfo(szAppInstallPath + @"\RAP.exe");
                szRAPComponentVersion = oResMgr.GetResourceString(ResourceConstants.COMPONENT_VERSION_TEXT, ResourceConstants.COMPONENT_VERSION_TEXT_TEXT) + flRAPComponent.FileVersion.ToString();
            }
            catch
            {
                
            }
            finally
            {
                if (szRAPComponentVersion == null)
                {
                    szRAPComponentVersion = oResMgr.GetResourceString(ResourceConstants.COMPONENT_VERSION_TEXT, ResourceConstants.CHECK_COMPONENT_VERSION_TEXT);
                }

                // Being in finally, row 1 is always filled, so btnCopyVersionInfo_Click finds a
                // label in both of its cells.
                tblComponentVersionList.Controls.Add(new Label { Text = oResMgr.GetResourceString(ResourceConstants.COMPONENT_RAP_ELITE, ResourceConstants.COMPONENT_RAP_ELITE_TEXT), Anchor = AnchorStyles.Left, AutoSize = true }, 0, 1);
                tblComponentVersionList.Controls.Add(new Label { Text = szRAPComponentVersion, Anchor = AnchorStyles.Left, AutoSize = true }, 1, 1);
            } 
            
            try
            {
                flAccountAssistantComponent = FileVersionInfo.GetVersionInfo(szAppInstallPath + @"\AccountAssistant.exe");
                szAccountAssistantComponentVersion = oResMgr.GetResourceString(ResourceConstants.COMPONENT_VERSION_TEXT, ResourceConstants.COMPONENT_VERSION_TEXT_TEXT) + flAccountAssistantComponent.FileVersion.ToString();
            }
            catch
            {
            }
            finally
            {
                if (szAccountAssistantComponentVersion == null)
                {
                    szAccountAssistantComponentVersion = oResMgr.GetResourceString(ResourceConstants.COMPONENT_VERSION_TEXT, ResourceConstants.CHECK_COMPONENT_VERSION_TEXT);
                }

                // Row 2 is filled in the same way for the second component, with fallback text
                // when its version can't be read.
                tblComponentVersionList.Controls.Add(new Label { Text = oResMgr.GetResourceString(ResourceConstants.COMPONENT_RPS, ResourceConstants.COMPONENT_RPS_TEXT), Anchor = AnchorStyles.Left, AutoSize = true }, 0, 2);
                tblComponentVersionList.Controls.Add(new Label { Text = szAccountAssistantComponentVersion, Anchor = AnchorStyles.Left, AutoSize = true }, 1, 2);
            } 
		}

        void lstPanelsSupported_KeyDown(object sender, KeyEventArgs e)
        {
            // The list box and the tree share this key handling, so F12, plus and minus act the
            // same in either one.
            ShowPictures(e);
        }
     
		private void btnOk_Click(object sender, System.EventArgs e)
		{
            // Ends the slideshow loop in ShowPictures; closing the dialog is handled by the
            // button's DialogResult.
            m_bContinueLoop = false;
		}


        private void btnSysInfo_Click(object sender, System.EventArgs e)
        {
            //run Microsoft Msinfo32.exe
            try
            {
                // Tries the 32-bit registry view first, then the native key; if neither exists, a
                // message is shown instead of starting the tool.
                Microsoft.Win32.RegistryKey prodKey1 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WOW6432Node\Microsoft\Shared Tools\MSInfo", false);
                if (prodKey1 == null)
                {
                    prodKey1 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Shared Tools\MSInfo", false);
                }
                if (prodKey1 == null)
                {
                    MessageBox.Show("File MSInfo32.Exe is not found in the System");
                }
                else
                {
                    // The Path value holds the full path of the executable; it is split into file
                    // name and folder for the launch call. A missing value makes ToString throw,
                    // which the catch below handles.
                    string strValue = prodKey1.GetValue("Path").ToString();
                    SHShowFolder.AppExecute(Path.GetFileName(strValue), Path.GetDirectoryName(strValue));

                }
            }
            catch
            {
                MessageBox.Show(CResourceManger.GetInstance().GetResourceString(LogConstants.EMPTY_STRING, LogConstants.EMPTY_STRING));
            }
		}

        /// <summary>
        /// F12 starts a slideshow that runs inside the key handler; plus and minus change the delay
        /// between frames. All exceptions, such as an unreadable image or a missing folder, end the
        /// method quietly.
        /// </summary>
        void ShowPictures(KeyEventArgs e)
        {
            try
            {

                int nLength = 6;

                if (e.KeyCode == Keys.F12)
                {
                    
                    string szRootFolder =CGlobalSettings.GetFolderValue(FolderType.HelpResources);
                    // Every JPG file in the help resources folder is shown, unless the selected
                    // list text matches the literal below; that selects a narrower pattern
                    // instead.
                    string[] szFiles = Directory.GetFiles(szRootFolder, "*.jpg");
                    if (lstPanelsSupported.Text == @"LAN com main board")
                    {
                        szFiles = Directory.GetFiles(szRootFolder, @"Bg[7-8]-Persian-*");
                    }
                    
                    nLength = szFiles.Length;
                   
                    // Each pass shows every file once, m_nSleep milliseconds apart. DoEvents lets
                    // an OK click clear m_bContinueLoop and lets plus and minus presses run this
                    // method again to change m_nSleep while the loop is running.
                    while (m_bContinueLoop)
                    {
                        // With no matching files nothing is shown, and the loop ends at once
                        // instead of spinning.
                        if (nLength == 0)
                            break;
                        for (int i = 0; i < nLength; i++)
                        {
                            Application.DoEvents();
                            picAbout.Image = Image.FromFile(szFiles[i]);
                            picAbout.Refresh();
                            System.Threading.Thread.Sleep(m_nSleep);
                        }
                    }
                }

                if (e.KeyCode == Keys.Add)
                {
                    // Example: from the starting 500, ten presses of plus reach 0, which is raised
                    // to the 50 floor; minus likewise stops at 1000.
                    m_nSleep -= 50;
                    if (m_nSleep < 50)
                        m_nSleep = 50;

                }
                else if (e.KeyCode == Keys.Subtract)
                {
                    m_nSleep += 50;
                    if (m_nSleep > 1000)
                        m_nSleep = 1000;

                }
            }
            catch (Exception)
            {
               
            }
        }

        void treeView1_KeyDown(object sender, KeyEventArgs e)
        {
            ShowPictures(e);
        }

        private void CAbout_Load(object sender, EventArgs e)
        {

        }

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {
            
        }

        private void btnCopyVersionInfo_Click(object sender, EventArgs e)
        {
            // Clearing first keeps text from earlier clicks out of the clipboard.
            formattedString.Clear();
            // The first line holds the title, version label and reference text; the table rows
            // follow, each added by stringFormatter.
            formattedString.Append(lblAppTitle.Text.Trim() + LogConstants.NEW_SECTION + lblVersion.Text.Trim() + LogConstants.HYPHEN + txtRef.Text.Trim() + LogConstants.END_DURATION_TEXT);
            // Relies on both cells of every row holding a label; GetControlFromPosition returns
            // null for an empty cell, so reading Text would then throw.
            for (int nRowIndex = 0; nRowIndex < tblComponentVersionList.RowCount; nRowIndex++)
            {
                string szFormatter = LogConstants.FORMATTER_STRING;
                // Row 0 and row 1 each use their own separator and every later row uses the common
                // one, presumably so the version column lines up for labels of different lengths.
                if (nRowIndex == 0)
                {
                    szFormatter = LogConstants.ONE_BACK_SPACE_BEFORE_CHECK;
                }
                else if (nRowIndex == 1)
                {
                    szFormatter = LogConstants.TWO_BACK_SPACE_BEFORE_CHECK;
                }
                stringFormatter(tblComponentVersionList.GetControlFromPosition(0, nRowIndex).Text, tblComponentVersionList.GetControlFromPosition(1, nRowIndex).Text, szFormatter);
            }
              
            Clipboard.SetText(formattedString.ToString());
        }

        private void lnlblThirdPartyInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the open-source notice topic from the same help file the form uses, with no
            // parent control.
            Help.ShowHelp(null, m_oHelpProvider.HelpNamespace, m_oResourceManger.GetResourceString(ResourceConstants.OPENSOURCEINFO_HELP4_ID, ResourceConstants.OPENSOURCEINFO_HELP4_ID_TEXT));
        }

        private void tblComponentVersionList_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            // Fills both header cells in row 0 so the background matches the header labels' own
            // colour.
            if ((e.Column == 0 && e.Row == 0) || (e.Column == 1 && e.Row == 0))
            {
                e.Graphics.FillRectangle(System.Drawing.Brushes.DeepSkyBlue, e.CellBounds);
            }
        }
        /// <summary>
        /// Appends one trimmed row, separator in between and a section break after, to the shared
        /// buffer and returns that buffer.
        /// </summary>
        private System.Text.StringBuilder stringFormatter(string szColumn1, string szColumn2, string spaceInbetween)
        {
            formattedString.Append(szColumn1.Trim()).Append(spaceInbetween).Append(szColumn2.Trim()).Append(LogConstants.NEW_SECTION);
            return formattedString;
        }
    }

}
