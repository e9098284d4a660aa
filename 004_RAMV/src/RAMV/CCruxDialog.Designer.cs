using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.MemoryMappedFiles;
using System.Windows.Forms;

namespace RAMV
{
	// The designer half of the main window: the controls the code uses, laid out plainly, each wired to the
	// handler its name gives.
	public partial class CCruxDialog : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mnuMain;
		private System.Windows.Forms.MenuItem oMIFile;
		private System.Windows.Forms.MenuItem oMIImport;
		private System.Windows.Forms.MenuItem oMIExport;
		private System.Windows.Forms.MenuItem oMIExportAll;
		private System.Windows.Forms.MenuItem oMIExportSelection;
		private System.Windows.Forms.MenuItem oMIBackup;
		private System.Windows.Forms.MenuItem oMIRestore;
		private System.Windows.Forms.MenuItem oMISystemNote;
		private System.Windows.Forms.MenuItem oMIPrint;
		private System.Windows.Forms.MenuItem oMILoginLogout;
		private System.Windows.Forms.MenuItem oMIMyProfile;
		private System.Windows.Forms.MenuItem oMIExit;
		private System.Windows.Forms.MenuItem oMILists;
		private System.Windows.Forms.MenuItem oMIPanels;
		private System.Windows.Forms.MenuItem oMIHistory;
		private System.Windows.Forms.MenuItem oMIOperators;
		private System.Windows.Forms.MenuItem oMITemplates;
		private System.Windows.Forms.MenuItem oMIActivities;
		private System.Windows.Forms.MenuItem oMIWindows;
		private System.Windows.Forms.MenuItem oMIListsSeparator;
		private System.Windows.Forms.MenuItem oMIRefresh;
		private System.Windows.Forms.MenuItem oMIOperations;
		private System.Windows.Forms.MenuItem oMINew;
		private System.Windows.Forms.MenuItem oMIView;
		private System.Windows.Forms.MenuItem oMIDelete;
		private System.Windows.Forms.MenuItem oMILocate;
		private System.Windows.Forms.MenuItem oMIOpen;
		private System.Windows.Forms.MenuItem oMIOpenAccountAssistant;
		private System.Windows.Forms.MenuItem oMISaveTemplate;
		private System.Windows.Forms.MenuItem oMIFilter;
		private System.Windows.Forms.MenuItem oMIDeleteView;
		private System.Windows.Forms.MenuItem oMIMakeLink;
		private System.Windows.Forms.MenuItem oMIEnterpriseSoln;
		private System.Windows.Forms.MenuItem oMIBuildRSCCertificate;
		private System.Windows.Forms.MenuItem oMIManageIxdalinSecurityManager;
		private System.Windows.Forms.MenuItem oMICloud;
		private System.Windows.Forms.MenuItem oMIOperationsSeperator3;
		private System.Windows.Forms.MenuItem oMIHistoryExport;
		private System.Windows.Forms.MenuItem oMIHistoryExportAll;
		private System.Windows.Forms.MenuItem oMIHistoryExportView;
		private System.Windows.Forms.MenuItem oMIReports;
		private System.Windows.Forms.MenuItem oMISystemNoteReport;
		private System.Windows.Forms.MenuItem oMIAccountNoteReport;
		private System.Windows.Forms.MenuItem oMIPanelReport;
		private System.Windows.Forms.MenuItem oMIConfig;
		private System.Windows.Forms.MenuItem oMIChangePassword;
		private System.Windows.Forms.MenuItem oMISystemConfig;
		private System.Windows.Forms.MenuItem oMIUnattended;
		private System.Windows.Forms.MenuItem oMIStart;
		private System.Windows.Forms.MenuItem oMIStartUp;
		private System.Windows.Forms.MenuItem oMIStop;
		private System.Windows.Forms.MenuItem oMISeparatorUnAttended;
		private System.Windows.Forms.MenuItem oMIEnableUnAttended;
		private System.Windows.Forms.MenuItem oMIDisableUnattended;
		private System.Windows.Forms.MenuItem oMIStartUOM;
		private System.Windows.Forms.MenuItem oMIStopUOM;
		private System.Windows.Forms.MenuItem oMILogo;
		private System.Windows.Forms.MenuItem oMIChangeLogo;
		private System.Windows.Forms.MenuItem oMIUseIxdalinLogo;
		private System.Windows.Forms.MenuItem oMICustomText;
		private System.Windows.Forms.MenuItem oMILanguages;
		private System.Windows.Forms.MenuItem oMIEnglish;
		private System.Windows.Forms.MenuItem oMISpanish;
		private System.Windows.Forms.MenuItem oMISwedish;
		private System.Windows.Forms.MenuItem oMIFrench;
		private System.Windows.Forms.MenuItem oMIGerman;
		private System.Windows.Forms.MenuItem oMIItalian;
		private System.Windows.Forms.MenuItem oMIGreek;
		private System.Windows.Forms.MenuItem oMIRussian;
		private System.Windows.Forms.MenuItem oMIPolish;
		private System.Windows.Forms.MenuItem oMIPortuguese;
		private System.Windows.Forms.MenuItem oMICzech;
		private System.Windows.Forms.MenuItem oMIDanish;
		private System.Windows.Forms.MenuItem oMIHungarian;
		private System.Windows.Forms.MenuItem oMIDutch;
		private System.Windows.Forms.MenuItem oMITurkish;
		private System.Windows.Forms.MenuItem oMINorwegian;
		private System.Windows.Forms.MenuItem oMIAdvancedSetting;
		private System.Windows.Forms.MenuItem oMIOpenConfigAssistant;
		private System.Windows.Forms.MenuItem oMIHelp;
		private System.Windows.Forms.MenuItem oMIRemoteProgrammerHelp;
		private System.Windows.Forms.MenuItem oMIAboutRemoteProgrammer;
		private System.Windows.Forms.MenuItem m_oMenuItemRemoveLink;
		private System.Windows.Forms.MenuItem oMIExportSelected;
		private System.Windows.Forms.ContextMenu m_oContextRemoveLinkMenu;
		private System.Windows.Forms.ToolStrip tbMain;
		private System.Windows.Forms.ImageList ilMain;
		private System.Windows.Forms.ToolBar tbQuickTraverse;
		private System.Windows.Forms.ToolBarButton btnPanel;
		private System.Windows.Forms.ToolBarButton btnHistory;
		private System.Windows.Forms.ToolBarButton btnOperator;
		private System.Windows.Forms.ToolBarButton btnTemplate;
		private System.Windows.Forms.ToolBarButton btnActivity;
		private System.Windows.Forms.ToolBarButton btnTimeWindow;
		private System.Windows.Forms.Panel pnlLists;
		private System.Windows.Forms.ComboBox cmbLists;
		private System.Windows.Forms.Label lblView;
		private System.Windows.Forms.Label lblLinks;
		private System.Windows.Forms.Panel pnlLinks;
		private System.Windows.Forms.ToolBar tbLists;
		private System.Windows.Forms.HScrollBar sbLinks;
		private System.Windows.Forms.StatusBar sbMain;
		private System.Windows.Forms.StatusBarPanel sbpUser;
		private System.Windows.Forms.StatusBarPanel sbpProgress;
		private System.Windows.Forms.StatusBarPanel sbpSortOrder;
		private System.Windows.Forms.StatusBarPanel sbpSelected;
		private System.Windows.Forms.Label lblISstatus;
		private System.Windows.Forms.LinkLabel link_display_errors;
		private System.Windows.Forms.LinkLabel link_label_manage_onine;
		private System.Windows.Forms.CheckBox chkEnableCloud;
		private System.Windows.Forms.PictureBox pbShowtooltip;
		private System.Windows.Forms.PictureBox pbBoschLogo;
		private System.Windows.Forms.Timer tmrCloudStatus;
		private System.Windows.Forms.Timer tmrCIAMToken;
		private System.Windows.Forms.HelpProvider m_oHelpProvider;
		private System.Windows.Forms.ToolTip t;
		private System.ComponentModel.BackgroundWorker bgworkerCloud;
		private RAMV.RAMVControls.RAMVDataGrid dgList;
		private System.Windows.Forms.ToolStripButton obtbOnlineStatus;
		private System.Windows.Forms.ToolStripButton oTBBManageBoschSecurityManager;

		public CCruxDialog()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mnuMain = new System.Windows.Forms.MainMenu(this.components);
			this.oMIFile = new System.Windows.Forms.MenuItem();
			this.oMIImport = new System.Windows.Forms.MenuItem();
			this.oMIExport = new System.Windows.Forms.MenuItem();
			this.oMIExportAll = new System.Windows.Forms.MenuItem();
			this.oMIExportSelection = new System.Windows.Forms.MenuItem();
			this.oMIBackup = new System.Windows.Forms.MenuItem();
			this.oMIRestore = new System.Windows.Forms.MenuItem();
			this.oMISystemNote = new System.Windows.Forms.MenuItem();
			this.oMIPrint = new System.Windows.Forms.MenuItem();
			this.oMILoginLogout = new System.Windows.Forms.MenuItem();
			this.oMIMyProfile = new System.Windows.Forms.MenuItem();
			this.oMIExit = new System.Windows.Forms.MenuItem();
			this.oMILists = new System.Windows.Forms.MenuItem();
			this.oMIPanels = new System.Windows.Forms.MenuItem();
			this.oMIHistory = new System.Windows.Forms.MenuItem();
			this.oMIOperators = new System.Windows.Forms.MenuItem();
			this.oMITemplates = new System.Windows.Forms.MenuItem();
			this.oMIActivities = new System.Windows.Forms.MenuItem();
			this.oMIWindows = new System.Windows.Forms.MenuItem();
			this.oMIListsSeparator = new System.Windows.Forms.MenuItem();
			this.oMIRefresh = new System.Windows.Forms.MenuItem();
			this.oMIOperations = new System.Windows.Forms.MenuItem();
			this.oMINew = new System.Windows.Forms.MenuItem();
			this.oMIView = new System.Windows.Forms.MenuItem();
			this.oMIDelete = new System.Windows.Forms.MenuItem();
			this.oMILocate = new System.Windows.Forms.MenuItem();
			this.oMIOpen = new System.Windows.Forms.MenuItem();
			this.oMIOpenAccountAssistant = new System.Windows.Forms.MenuItem();
			this.oMISaveTemplate = new System.Windows.Forms.MenuItem();
			this.oMIFilter = new System.Windows.Forms.MenuItem();
			this.oMIDeleteView = new System.Windows.Forms.MenuItem();
			this.oMIMakeLink = new System.Windows.Forms.MenuItem();
			this.oMIEnterpriseSoln = new System.Windows.Forms.MenuItem();
			this.oMIBuildRSCCertificate = new System.Windows.Forms.MenuItem();
			this.oMIManageIxdalinSecurityManager = new System.Windows.Forms.MenuItem();
			this.oMICloud = new System.Windows.Forms.MenuItem();
			this.oMIOperationsSeperator3 = new System.Windows.Forms.MenuItem();
			this.oMIHistoryExport = new System.Windows.Forms.MenuItem();
			this.oMIHistoryExportAll = new System.Windows.Forms.MenuItem();
			this.oMIHistoryExportView = new System.Windows.Forms.MenuItem();
			this.oMIReports = new System.Windows.Forms.MenuItem();
			this.oMISystemNoteReport = new System.Windows.Forms.MenuItem();
			this.oMIAccountNoteReport = new System.Windows.Forms.MenuItem();
			this.oMIPanelReport = new System.Windows.Forms.MenuItem();
			this.oMIConfig = new System.Windows.Forms.MenuItem();
			this.oMIChangePassword = new System.Windows.Forms.MenuItem();
			this.oMISystemConfig = new System.Windows.Forms.MenuItem();
			this.oMIUnattended = new System.Windows.Forms.MenuItem();
			this.oMIStart = new System.Windows.Forms.MenuItem();
			this.oMIStartUp = new System.Windows.Forms.MenuItem();
			this.oMIStop = new System.Windows.Forms.MenuItem();
			this.oMISeparatorUnAttended = new System.Windows.Forms.MenuItem();
			this.oMIEnableUnAttended = new System.Windows.Forms.MenuItem();
			this.oMIDisableUnattended = new System.Windows.Forms.MenuItem();
			this.oMIStartUOM = new System.Windows.Forms.MenuItem();
			this.oMIStopUOM = new System.Windows.Forms.MenuItem();
			this.oMILogo = new System.Windows.Forms.MenuItem();
			this.oMIChangeLogo = new System.Windows.Forms.MenuItem();
			this.oMIUseIxdalinLogo = new System.Windows.Forms.MenuItem();
			this.oMICustomText = new System.Windows.Forms.MenuItem();
			this.oMILanguages = new System.Windows.Forms.MenuItem();
			this.oMIEnglish = new System.Windows.Forms.MenuItem();
			this.oMISpanish = new System.Windows.Forms.MenuItem();
			this.oMISwedish = new System.Windows.Forms.MenuItem();
			this.oMIFrench = new System.Windows.Forms.MenuItem();
			this.oMIGerman = new System.Windows.Forms.MenuItem();
			this.oMIItalian = new System.Windows.Forms.MenuItem();
			this.oMIGreek = new System.Windows.Forms.MenuItem();
			this.oMIRussian = new System.Windows.Forms.MenuItem();
			this.oMIPolish = new System.Windows.Forms.MenuItem();
			this.oMIPortuguese = new System.Windows.Forms.MenuItem();
			this.oMICzech = new System.Windows.Forms.MenuItem();
			this.oMIDanish = new System.Windows.Forms.MenuItem();
			this.oMIHungarian = new System.Windows.Forms.MenuItem();
			this.oMIDutch = new System.Windows.Forms.MenuItem();
			this.oMITurkish = new System.Windows.Forms.MenuItem();
			this.oMINorwegian = new System.Windows.Forms.MenuItem();
			this.oMIAdvancedSetting = new System.Windows.Forms.MenuItem();
			this.oMIOpenConfigAssistant = new System.Windows.Forms.MenuItem();
			this.oMIHelp = new System.Windows.Forms.MenuItem();
			this.oMIRemoteProgrammerHelp = new System.Windows.Forms.MenuItem();
			this.oMIAboutRemoteProgrammer = new System.Windows.Forms.MenuItem();
			this.m_oMenuItemRemoveLink = new System.Windows.Forms.MenuItem();
			this.m_oContextRemoveLinkMenu = new System.Windows.Forms.ContextMenu();
			this.tbMain = new System.Windows.Forms.ToolStrip();
			this.ilMain = new System.Windows.Forms.ImageList(this.components);
			this.tbQuickTraverse = new System.Windows.Forms.ToolBar();
			this.btnPanel = new System.Windows.Forms.ToolBarButton();
			this.btnHistory = new System.Windows.Forms.ToolBarButton();
			this.btnOperator = new System.Windows.Forms.ToolBarButton();
			this.btnTemplate = new System.Windows.Forms.ToolBarButton();
			this.btnActivity = new System.Windows.Forms.ToolBarButton();
			this.btnTimeWindow = new System.Windows.Forms.ToolBarButton();
			this.pnlLists = new System.Windows.Forms.Panel();
			this.cmbLists = new System.Windows.Forms.ComboBox();
			this.lblView = new System.Windows.Forms.Label();
			this.lblLinks = new System.Windows.Forms.Label();
			this.pnlLinks = new System.Windows.Forms.Panel();
			this.tbLists = new System.Windows.Forms.ToolBar();
			this.sbLinks = new System.Windows.Forms.HScrollBar();
			this.sbMain = new System.Windows.Forms.StatusBar();
			this.sbpUser = new System.Windows.Forms.StatusBarPanel();
			this.sbpProgress = new System.Windows.Forms.StatusBarPanel();
			this.sbpSortOrder = new System.Windows.Forms.StatusBarPanel();
			this.sbpSelected = new System.Windows.Forms.StatusBarPanel();
			this.lblISstatus = new System.Windows.Forms.Label();
			this.link_display_errors = new System.Windows.Forms.LinkLabel();
			this.link_label_manage_onine = new System.Windows.Forms.LinkLabel();
			this.chkEnableCloud = new System.Windows.Forms.CheckBox();
			this.pbShowtooltip = new System.Windows.Forms.PictureBox();
			this.pbBoschLogo = new System.Windows.Forms.PictureBox();
			this.tmrCloudStatus = new System.Windows.Forms.Timer(this.components);
			this.tmrCIAMToken = new System.Windows.Forms.Timer(this.components);
			this.m_oHelpProvider = new System.Windows.Forms.HelpProvider();
			this.t = new System.Windows.Forms.ToolTip(this.components);
			this.bgworkerCloud = new System.ComponentModel.BackgroundWorker();
			this.dgList = new RAMV.RAMVControls.RAMVDataGrid();
			this.pnlLists.SuspendLayout();
			this.pnlLinks.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgList)).BeginInit();
			this.SuspendLayout();
			// 
			// the menus
			// 
			this.mnuMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.oMIFile, this.oMILists, this.oMIOperations, this.oMIReports, this.oMIConfig, this.oMIHelp });
			this.oMIExport.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.oMIExportAll, this.oMIExportSelection });
			this.oMIFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.oMIImport, this.oMIExport, this.oMIBackup, this.oMIRestore, this.oMISystemNote, this.oMIPrint, this.oMILoginLogout, this.oMIMyProfile, this.oMIExit });
			this.oMILists.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.oMIPanels, this.oMIHistory, this.oMIOperators, this.oMITemplates, this.oMIActivities, this.oMIWindows, this.oMIListsSeparator, this.oMIRefresh });
			this.oMIHistoryExport.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.oMIHistoryExportAll, this.oMIHistoryExportView });
			this.oMIOperations.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.oMINew, this.oMIView, this.oMIDelete, this.oMILocate, this.oMIOpen, this.oMIOpenAccountAssistant, this.oMISaveTemplate, this.oMIFilter, this.oMIDeleteView, this.oMIMakeLink, this.oMIEnterpriseSoln, this.oMIBuildRSCCertificate, this.oMIManageIxdalinSecurityManager, this.oMICloud, this.oMIOperationsSeperator3, this.oMIHistoryExport });
			this.oMIReports.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.oMISystemNoteReport, this.oMIAccountNoteReport, this.oMIPanelReport });
			this.oMIUnattended.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.oMIStart, this.oMIStartUp, this.oMIStop, this.oMISeparatorUnAttended, this.oMIEnableUnAttended, this.oMIDisableUnattended });
			this.oMILogo.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.oMIChangeLogo, this.oMIUseIxdalinLogo });
			this.oMILanguages.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.oMIEnglish, this.oMISpanish, this.oMISwedish, this.oMIFrench, this.oMIGerman, this.oMIItalian, this.oMIGreek, this.oMIRussian, this.oMIPolish, this.oMIPortuguese, this.oMICzech, this.oMIDanish, this.oMIHungarian, this.oMIDutch, this.oMITurkish, this.oMINorwegian });
			this.oMIConfig.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.oMIChangePassword, this.oMISystemConfig, this.oMIUnattended, this.oMIStartUOM, this.oMIStopUOM, this.oMILogo, this.oMICustomText, this.oMILanguages, this.oMIAdvancedSetting, this.oMIOpenConfigAssistant });
			this.oMIHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.oMIRemoteProgrammerHelp, this.oMIAboutRemoteProgrammer });
			this.oMIListsSeparator.Text = "-";
			this.oMIOperationsSeperator3.Text = "-";
			this.oMISeparatorUnAttended.Text = "-";
			this.oMISystemNote.Click += new System.EventHandler(this.oMISystemNote_Click);
			this.oMIPrint.Click += new System.EventHandler(this.oMIPrint_Click);
			this.oMILoginLogout.Click += new System.EventHandler(this.oMILoginLogout_Click);
			this.oMIMyProfile.Click += new System.EventHandler(this.oMIMyProfile_Click);
			this.oMIMyProfile.Select += new System.EventHandler(this.oMIMyProfile_Select);
			this.oMIExit.Click += new System.EventHandler(this.oMIExit_Click);
			this.oMIPanels.Click += new System.EventHandler(this.oMIPanels_Click);
			this.oMIPanels.Select += new System.EventHandler(this.oMIPanels_Select);
			this.oMIHistory.Click += new System.EventHandler(this.oMIHistory_Click);
			this.oMIHistory.Select += new System.EventHandler(this.oMIHistory_Select);
			this.oMIOperators.Click += new System.EventHandler(this.oMIOperators_Click);
			this.oMIOperators.Select += new System.EventHandler(this.oMIOperators_Select);
			this.oMITemplates.Click += new System.EventHandler(this.oMITemplates_Click);
			this.oMITemplates.Select += new System.EventHandler(this.oMITemplates_Select);
			this.oMIActivities.Click += new System.EventHandler(this.oMIActivities_Click);
			this.oMIActivities.Select += new System.EventHandler(this.oMIActivities_Select);
			this.oMIWindows.Click += new System.EventHandler(this.oMIWindows_Click);
			this.oMIWindows.Select += new System.EventHandler(this.oMIWindows_Select);
			this.oMIOperations.Popup += new System.EventHandler(this.oMIOperations_Popup);
			this.oMINew.Click += new System.EventHandler(this.oMINew_Click);
			this.oMIView.Click += new System.EventHandler(this.oMIView_Click);
			this.oMIDelete.Click += new System.EventHandler(this.oMIDelete_Click);
			this.oMIDelete.Select += new System.EventHandler(this.oMIDelete_Select);
			this.oMILocate.Click += new System.EventHandler(this.oMILocate_Click);
			this.oMILocate.Select += new System.EventHandler(this.oMILocate_Select);
			this.oMIOpen.Click += new System.EventHandler(this.oMIOpen_Click);
			this.oMIOpen.Select += new System.EventHandler(this.oMIOpen_Select);
			this.oMIOpenAccountAssistant.Click += new System.EventHandler(this.oMIOpenAccountAssistant_Click);
			this.oMIOpenAccountAssistant.Select += new System.EventHandler(this.oMIOpenAccountAssistant_Select);
			this.oMISaveTemplate.Click += new System.EventHandler(this.oMISaveTemplate_Click);
			this.oMISaveTemplate.Select += new System.EventHandler(this.oMISaveTemplate_Select);
			this.oMIFilter.Click += new System.EventHandler(this.oMIFilter_Click);
			this.oMIFilter.Select += new System.EventHandler(this.oMIFilter_Select);
			this.oMIDeleteView.Click += new System.EventHandler(this.oMIDeleteView_Click);
			this.oMIDeleteView.Select += new System.EventHandler(this.oMIDeleteView_Select);
			this.oMIMakeLink.Click += new System.EventHandler(this.oMIMakeLink_Click);
			this.oMIMakeLink.Select += new System.EventHandler(this.oMIMakeLink_Select);
			this.oMIEnterpriseSoln.Click += new System.EventHandler(this.oMIEnterpriseSoln_Click);
			this.oMIEnterpriseSoln.Select += new System.EventHandler(this.oMIEnterpriseSoln_Select);
			this.oMIBuildRSCCertificate.Click += new System.EventHandler(this.oMIBuildRSCCertificate_Click);
			this.oMIBuildRSCCertificate.Select += new System.EventHandler(this.oMIBuildRSCCertificate_Select);
			this.oMIManageIxdalinSecurityManager.Click += new System.EventHandler(this.oMIManageIxdalinSecurityManager_Click);
			this.oMIManageIxdalinSecurityManager.Select += new System.EventHandler(this.oMIManageIxdalinSecurityManager_Select);
			this.oMICloud.Click += new System.EventHandler(this.oMICloud_Click);
			this.oMICloud.Select += new System.EventHandler(this.oMICloud_Select);
			this.oMISystemNoteReport.Click += new System.EventHandler(this.oMISystemNoteReport_Click);
			this.oMIAccountNoteReport.Click += new System.EventHandler(this.oMIAccountNoteReport_Click);
			this.oMIPanelReport.Click += new System.EventHandler(this.oMIPanelReport_Click);
			this.oMIChangePassword.Click += new System.EventHandler(this.oMIChangePassword_Click);
			this.oMISystemConfig.Click += new System.EventHandler(this.oMISystemConfig_Click);
			this.oMIEnableUnAttended.Select += new System.EventHandler(this.oMIEnableUnAttended_Select);
			this.oMIDisableUnattended.Select += new System.EventHandler(this.oMIDisableUnattended_Select);
			this.oMIStartUOM.Click += new System.EventHandler(this.oMIStartUOM_Click);
			this.oMIStopUOM.Click += new System.EventHandler(this.oMIStopUOM_Click);
			this.oMILogo.Select += new System.EventHandler(this.oMILogo_Select);
			this.oMIChangeLogo.Click += new System.EventHandler(this.oMIChangeLogo_Click);
			this.oMIChangeLogo.Select += new System.EventHandler(this.oMIChangeLogo_Select);
			this.oMIUseIxdalinLogo.Click += new System.EventHandler(this.oMIUseIxdalinLogo_Click);
			this.oMIUseIxdalinLogo.Select += new System.EventHandler(this.oMIUseIxdalinLogo_Select);
			this.oMICustomText.Click += new System.EventHandler(this.oMICustomText_Click);
			this.oMICustomText.Select += new System.EventHandler(this.oMICustomText_Select);
			this.oMILanguages.Select += new System.EventHandler(this.oMILanguages_Select);
			this.oMIGreek.Click += new System.EventHandler(this.oMIGreek_Click);
			this.oMIRussian.Click += new System.EventHandler(this.oMIRussian_Click);
			this.oMIPolish.Click += new System.EventHandler(this.oMIPolish_Click);
			this.oMIPortuguese.Click += new System.EventHandler(this.oMIPortuguese_Click);
			this.oMICzech.Click += new System.EventHandler(this.oMICzech_Click);
			this.oMIDanish.Click += new System.EventHandler(this.oMIDanish_Click);
			this.oMIHungarian.Click += new System.EventHandler(this.oMIHungarian_Click);
			this.oMIDutch.Click += new System.EventHandler(this.oMIDutch_Click);
			this.oMITurkish.Click += new System.EventHandler(this.oMITurkish_Click);
			this.oMINorwegian.Click += new System.EventHandler(this.oMINorwegian_Click);
			this.oMINorwegian.Select += new System.EventHandler(this.oMINorwegian_Select);
			this.oMIAdvancedSetting.Click += new System.EventHandler(this.oMIAdvancedSetting_Click);
			this.oMIOpenConfigAssistant.Click += new System.EventHandler(this.oMIOpenConfigAssistant_Click);
			this.oMIOpenConfigAssistant.Select += new System.EventHandler(this.oMIOpenConfigAssistant_Select);
			this.oMIRemoteProgrammerHelp.Click += new System.EventHandler(this.oMIRemoteProgrammerHelp_Click);
			this.oMIRemoteProgrammerHelp.Select += new System.EventHandler(this.oMIRemoteProgrammerHelp_Select);
			this.oMIAboutRemoteProgrammer.Click += new System.EventHandler(this.oMIAboutRemoteProgrammer_Click);
			this.oMIAboutRemoteProgrammer.Select += new System.EventHandler(this.oMIAboutRemoteProgrammer_Select);
			this.oMIUseIxdalinLogo.RadioCheck = true;
			// 
			// tbMain: the toolbar; InitializeToolBar fills it
			// 
			this.tbMain.Dock = System.Windows.Forms.DockStyle.Top;
			this.tbMain.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.tbMain.Name = "tbMain";
			this.tbMain.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tbMain_ButtonClick);
			// 
			// ilMain
			// 
			this.ilMain.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ilMain.ImageSize = new System.Drawing.Size(32, 32);
			// 
			// pnlLists: the list chooser and the links bar
			// 
			this.lblView.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblView.Name = "lblView";
			this.lblView.Size = new System.Drawing.Size(50, 28);
			this.lblView.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmbLists.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLists.Location = new System.Drawing.Point(0, 3);
			this.cmbLists.Name = "cmbLists";
			this.cmbLists.Size = new System.Drawing.Size(200, 21);
			this.cmbLists.SelectedIndexChanged += new System.EventHandler(this.cmbLists_SelectedIndexChanged);
			this.cmbLists.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmbLists_MouseClick);
			this.pnlLists.Controls.Add(this.cmbLists);
			this.pnlLists.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLists.Name = "pnlLists";
			this.pnlLists.Size = new System.Drawing.Size(205, 28);
			this.lblLinks.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblLinks.Name = "lblLinks";
			this.lblLinks.Size = new System.Drawing.Size(50, 28);
			this.lblLinks.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tbLists.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.tbLists.Divider = false;
			this.tbLists.Dock = System.Windows.Forms.DockStyle.None;
			this.tbLists.Location = new System.Drawing.Point(0, 0);
			this.tbLists.Name = "tbLists";
			this.tbLists.ShowToolTips = true;
			this.tbLists.Size = new System.Drawing.Size(400, 28);
			this.tbLists.ContextMenu = this.m_oContextRemoveLinkMenu;
			this.sbLinks.Location = new System.Drawing.Point(418, 4);
			this.sbLinks.Name = "sbLinks";
			this.sbLinks.Size = new System.Drawing.Size(40, 17);
			this.pnlLinks.Controls.Add(this.tbLists);
			this.pnlLinks.Controls.Add(this.sbLinks);
			this.pnlLinks.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLinks.Name = "pnlLinks";
			this.pnlLinks.Size = new System.Drawing.Size(460, 28);
			// 
			// tbQuickTraverse: one button a list, the Tag set by InitializeToolBar
			// 
			this.tbQuickTraverse.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.tbQuickTraverse.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] { this.btnPanel, this.btnHistory, this.btnOperator, this.btnTemplate, this.btnActivity, this.btnTimeWindow });
			this.tbQuickTraverse.Dock = System.Windows.Forms.DockStyle.Left;
			this.tbQuickTraverse.ImageList = this.ilMain;
			this.tbQuickTraverse.Name = "tbQuickTraverse";
			this.tbQuickTraverse.ShowToolTips = true;
			this.tbQuickTraverse.Size = new System.Drawing.Size(40, 400);
			this.tbQuickTraverse.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tbQuickTraverse_ButtonClick);
			this.btnPanel.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.btnHistory.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.btnOperator.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.btnTemplate.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.btnActivity.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.btnTimeWindow.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			// 
			// dgList: the list of the chosen kind
			// 
			this.dgList.CaptionVisible = false;
			this.dgList.DataMember = "";
			this.dgList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgList.Name = "dgList";
			this.dgList.ReadOnly = true;
			this.dgList.DoubleClick += new System.EventHandler(this.dgList_DoubleClick);
			this.dgList.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgList_KeyPress);
			this.dgList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgList_KeyUp);
			this.dgList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgList_MouseDown);
			this.dgList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgList_MouseUp);
			// 
			// sbMain: operator, progress, sort order, selection
			// 
			this.sbMain.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.sbMain.Name = "sbMain";
			this.sbMain.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] { this.sbpUser, this.sbpProgress, this.sbpSortOrder, this.sbpSelected });
			this.sbMain.ShowPanels = true;
			this.sbMain.DrawItem += new System.Windows.Forms.StatusBarDrawItemEventHandler(this.DrawCustomStatusBarPanel);
			this.sbpUser.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.sbpProgress.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.sbpSortOrder.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.sbpSelected.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			// 
			// the online-service row: company, errors link, sign-in link, cloud refresh
			// 
			this.lblISstatus.AutoSize = true;
			this.lblISstatus.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblISstatus.Location = new System.Drawing.Point(500, 6);
			this.lblISstatus.Name = "lblISstatus";
			this.link_display_errors.AutoSize = true;
			this.link_display_errors.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.link_display_errors.Location = new System.Drawing.Point(700, 6);
			this.link_display_errors.Name = "link_display_errors";
			this.link_display_errors.Visible = false;
			this.link_display_errors.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_display_errors_LinkClicked);
			this.link_label_manage_onine.AutoSize = true;
			this.link_label_manage_onine.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.link_label_manage_onine.Location = new System.Drawing.Point(760, 6);
			this.link_label_manage_onine.Name = "link_label_manage_onine";
			this.link_label_manage_onine.Visible = false;
			this.link_label_manage_onine.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_label_manage_onine_LinkClicked);
			this.chkEnableCloud.AutoSize = true;
			this.chkEnableCloud.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.chkEnableCloud.Location = new System.Drawing.Point(840, 4);
			this.chkEnableCloud.Name = "chkEnableCloud";
			this.chkEnableCloud.CheckedChanged += new System.EventHandler(this.chkEnableCloud_CheckedChanged);
			this.pbShowtooltip.Location = new System.Drawing.Point(40, 120);
			this.pbShowtooltip.Name = "pbShowtooltip";
			this.pbShowtooltip.Size = new System.Drawing.Size(200, 60);
			this.pbShowtooltip.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbShowtooltip.Visible = false;
			this.pbBoschLogo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.pbBoschLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.pbBoschLogo.Location = new System.Drawing.Point(900, 0);
			this.pbBoschLogo.Name = "pbBoschLogo";
			this.pbBoschLogo.Size = new System.Drawing.Size(100, 40);
			// 
			// timers and the cloud worker
			// 
			this.tmrCloudStatus.Tick += new System.EventHandler(this.tmrCloudStatus_Tick);
			this.tmrCIAMToken.Interval = 60000;
			this.tmrCIAMToken.Tick += new System.EventHandler(this.tmrCIAMToken_Tick);
			this.bgworkerCloud.WorkerSupportsCancellation = true;
			this.bgworkerCloud.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgworkerCloud_DoWork);
			// 
			// CCruxDialog
			// 
			System.Windows.Forms.Panel pnlTop = new System.Windows.Forms.Panel();
			pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			pnlTop.Size = new System.Drawing.Size(1000, 28);
			pnlTop.Controls.Add(this.pnlLinks);
			pnlTop.Controls.Add(this.lblLinks);
			pnlTop.Controls.Add(this.pnlLists);
			pnlTop.Controls.Add(this.lblView);
			pnlTop.Controls.Add(this.lblISstatus);
			pnlTop.Controls.Add(this.link_display_errors);
			pnlTop.Controls.Add(this.link_label_manage_onine);
			pnlTop.Controls.Add(this.chkEnableCloud);
			this.ClientSize = new System.Drawing.Size(1000, 640);
			this.Controls.Add(this.pbShowtooltip);
			this.Controls.Add(this.dgList);
			this.Controls.Add(this.tbQuickTraverse);
			this.Controls.Add(pnlTop);
			this.Controls.Add(this.pbBoschLogo);
			this.Controls.Add(this.tbMain);
			this.Controls.Add(this.sbMain);
			this.pbShowtooltip.BringToFront();
			this.Menu = this.mnuMain;
			this.Name = "CCruxDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CCruxDialog_Closing);
			this.Resize += new System.EventHandler(this.CCrux_Resize);
			this.ResizeBegin += new System.EventHandler(this.CCruxDialog_ResizeBegin);
			this.ResizeEnd += new System.EventHandler(this.CCruxDialog_ResizeEnd);
			this.SizeChanged += new System.EventHandler(this.CCruxDialog_SizeChanged);
			this.pnlLists.ResumeLayout(false);
			this.pnlLinks.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgList)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
