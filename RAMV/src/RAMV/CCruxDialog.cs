/*
 * Builds the main window's start-up state. InitializeSettings first gets the database manager,
 * offering the system configuration dialog and retrying while that fails. It then loads the
 * toolbar images, localizes every menu caption, builds the toolbar, sets up help, and restores the
 * saved window bounds and state. The steps depend on their order: m_oResourceManger must be set
 * before any caption is read, and IntializeImageList must fill ilMain before InitializeToolBar
 * assigns image indices into it. Which menu items and buttons are visible depends on files on
 * disk, an HKLM registry value and rows in the PanelType table, while RefreshSettings later
 * re-runs the toolbar, security and list refreshes.
 */
using RAMV.ConfigurationSettings;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using System;
using System.Data;
using System.Drawing;
using System.IdentityModel;
using System.IO;
using System.Security;
using System.Windows.Forms;

namespace RAMV
{
    public partial class CCruxDialog : Form
    {
        /// <summary>
        /// Owner-draw handler for status bar panels. It paints the panel's own text in red at 8
        /// points inside the panel's bounds, passing sbMain.Name to the Font constructor as the
        /// family name.
        /// </summary>
        private void DrawCustomStatusBarPanel(object sender, StatusBarDrawItemEventArgs e)
        {
            // Any exception thrown while drawing is swallowed, so a failed paint leaves the panel
            // blank instead of raising out of the draw event.
            try
            {
                e.Graphics.DrawString(e.Panel.Text, new Font(sbMain.Name, 8), Brushes.Red, new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Runs at start-up under the splash screen. It sets m_oDatabase and m_oResourceManger,
        /// which every later step reads, so the menu, toolbar and image steps below must follow the
        /// database loop and the resource manager assignment.
        /// </summary>
        private void InitializeSettings()
        {
            // All three flags are reset first, so an early return below leaves a known state in
            // which only m_bExit has changed.
            m_bExit = false;
            m_bLoginStatus = false;
            Login_status = false;
            // Each UpdateOperation call names the step about to run, so the splash shows where
            // start-up is if a step stalls or throws.
            m_oSplash.UpdateOperation("InitializeSettings");
            // eResult drives the retry loop: Cancel ends it and OK repeats the attempt to get the
            // database manager.
            DialogResult eResult = DialogResult.Cancel;
            // Worked cases: if GetInstance succeeds on the first pass, eResult is still Cancel and
            // the loop ends. If it throws and the user accepts the configuration dialog, eResult
            // is OK and the loop tries again. If the user cancels the dialog, m_bExit is set and
            // the method returns.
            do
            {
                try
                {
                    // eResult is reset to Cancel on every pass, so a retry that succeeds after an
                    // OK dialog leaves the loop instead of repeating.
                    eResult = DialogResult.Cancel;
                    // The catch below takes any exception type, not only database errors, and each
                    // one leads to the same dialog path.
                    m_oDatabase = CDatabaseManager.GetInstance();
                }
                catch (System.Exception Excp)
                {
                    // The error is shown before the configuration dialog, so the user sees the
                    // failure first.
                    CErrorLog.GetInstance().ShowMessage(Excp);
                    // The dialog is offered only when no database manager is held. If m_oDatabase
                    // is already non-null when GetInstance throws, eResult stays Cancel and
                    // start-up is abandoned without the dialog.
                    if (m_oDatabase == null)
                        eResult = ShowSystemConfiguration(false, false, false);
                    if (eResult == DialogResult.Cancel)
                    {
                        // Start-up is abandoned here, so nothing after the loop runs: the resource
                        // manager, images, menus, toolbar, help and window bounds stay
                        // uninitialized.
                        m_bExit = true;
                        return;
                    }
                }
            } while (eResult == DialogResult.OK);
            m_oSplash.UpdateOperation("Initializing.....m_oResourceManger");
            // InitalizeMenuBar and InitializeToolBar read all their captions and tooltips through
            // this instance, so it must be set before they run.
            m_oResourceManger = CResourceManger.GetInstance();

            m_oSplash.UpdateOperation("IntializeImageList");
            // This must run before InitializeToolBar, whose ImageIndex values are positions in the
            // ilMain list that this call fills.
            IntializeImageList();
            m_oSplash.UpdateOperation("InitalizeMenuBar");
            InitalizeMenuBar();

            // UpdateMenuSecurity runs again here, after InitalizeMenuBar, which already calls it
            // part way through its own caption assignments.
            UpdateMenuSecurity();
            m_oSplash.UpdateOperation("InitializeToolBar");
            // InitializeToolBar clears and rebuilds tbMain, and it reads the form's current Size,
            // which is set before the saved bounds are applied below.
            InitializeToolBar();

            // Both panel view objects are created only when absent, so a repeated call keeps the
            // existing instances.
            if (null == oViperLegacy)
                oViperLegacy = new ViperLegacy.clsPanelView();
            if (null == oNetViperLegacy)
                oNetViperLegacy = new NET_ViperLegacy.clsPanelView();

            // Each call creates a new callback handler bound to this form, replacing any earlier
            // one held in the field.
            m_oCallBackHandler = new CCallBackHandler(this);

            /*Help provider initialization*/
            m_oHelpProvider.HelpNamespace = CGlobalSettings.GetFolderValue(FolderType.Resources) + CCommonString.USERFILEPATH + m_oIni.IniReadValue(CCommonString.CONFIGSECTION, CCommonString.LANCODE) + CCommonString.HELPFILE;
            // The help path is built from the resources folder, the user file path, the language
            // code from the ini config section and the help file name. F1 on the form or on dgList
            // then opens that file by topic.
            m_oHelpProvider.SetShowHelp(this, true);
            m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            m_oHelpProvider.SetHelpNavigator(dgList, HelpNavigator.Topic);
           
            // The form's help topic keyword comes from the resource strings. The same key is used
            // for the window title in InitalizeMenuBar.
            m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_MAIN_SCREEN_HELP_KEYWORD,
                                                                                     CCommonStringResourceConstants.IDSS_MAIN_SCREEN_HELP_DEFAULT_KEYWORD));
            // The same help path is also stored in CGlobalSettings.HelpNamespace, so it can be
            // read outside this form's help provider.
            CGlobalSettings.HelpNamespace = CGlobalSettings.GetFolderValue(FolderType.Resources) + CCommonString.USERFILEPATH + m_oIni.IniReadValue(CCommonString.CONFIGSECTION, CCommonString.LANCODE) + CCommonString.HELPFILE;
            /* Load Settings from registry*/
            string[] strRegistryValue = CGlobalSettings.ReadUserConfigRegKey(KeyType.KeyRAMV, ValueType.ValueBounds, "0,0,100,100").ToString().Split(',');
            // strRegistryValue holds X, Y, width and height from the user config key, defaulting
            // to 0,0,100,100 when absent. The seed rectangle has its left and top at int.MaxValue,
            // so Union takes the left and top of the screens. Its right and bottom work out to -1,
            // so the screens set those edges too.
            Rectangle virtualScreen = new Rectangle(int.MaxValue, int.MaxValue, int.MinValue, int.MinValue);
            // After the loop, virtualScreen spans every attached monitor. Two 1920x1080 monitors
            // side by side give a rectangle from (0,0) to (3840,1080).
            foreach (Screen screen in Screen.AllScreens) {
                virtualScreen = Rectangle.Union(virtualScreen,screen.Bounds);
            }
            // A saved X outside the virtual screen falls back to 0. With the two-monitor example,
            // X 5000 exceeds both Width and Right and becomes 0, while X 2500 is kept. int.Parse
            // throws if the stored text is not an integer.
            if ((int.Parse(strRegistryValue[0]) > virtualScreen.Width || int.Parse(strRegistryValue[0]) < virtualScreen.Left) || int.Parse(strRegistryValue[0]) > virtualScreen.Right)
                strRegistryValue[0] = "0";
            // Y gets the same check against the virtual screen's Height, Top and Bottom. With the
            // example above, a saved Y of 1200 exceeds 1080 and becomes 0.
            if ((int.Parse(strRegistryValue[1]) > virtualScreen.Height || int.Parse(strRegistryValue[1]) < virtualScreen.Top || int.Parse(strRegistryValue[1]) > virtualScreen.Bottom))
                strRegistryValue[1] = "0";

            // Only the position is clamped. Width and height are applied as stored, so the default
            // gives a 100 by 100 window when no saved bounds exist.
            Location = new Point(int.Parse(strRegistryValue[0]), int.Parse(strRegistryValue[1]));
            this.Width = int.Parse(strRegistryValue[2]);
            this.Height = int.Parse(strRegistryValue[3]);
            // The window state is stored as the enum's string name and defaults to Maximized. Any
            // stored text other than the Maximized or Minimized names gives Normal.
            if (CGlobalSettings.ReadUserConfigRegKey(KeyType.KeyRAMV, ValueType.ValueWindowState, FormWindowState.Maximized.ToString()) == FormWindowState.Maximized.ToString())
                this.WindowState = FormWindowState.Maximized;
            else if (CGlobalSettings.ReadUserConfigRegKey(KeyType.KeyRAMV, ValueType.ValueWindowState, FormWindowState.Maximized.ToString()) == FormWindowState.Minimized.ToString())
                this.WindowState = FormWindowState.Minimized;
            else
                this.WindowState = FormWindowState.Normal;
        }
        /// <summary>
        /// Sets every menu item's caption through m_oResourceManger.GetResourceString, passing a
        /// resource key and a second constant. It needs m_oResourceManger set, so it runs after
        /// InitializeSettings has obtained it.
        /// </summary>
        private void InitalizeMenuBar()
        {
            //Menu File
            oMIFile.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_FILE_MENU,
                                                              CCommonStringResourceConstants.IDSS_FILE_MENU);

            oMIBackup.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_BACKUP,
                                                    CCommonStringResourceConstants.IDSS_BACKUP_DEFAULT);

            oMIRestore.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_RESTORE,
                                                   CCommonStringResourceConstants.IDSS_RESTORE_DEFAULT);

            oMIImport.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDS_IMPORT,
                                                              CCommonStringResourceConstants.IDSS_IMPORTFILE_MODIFIED);

            oMIExport.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_EXPORT,
                                                              CCommonStringResourceConstants.IDSS_EXPORT_DEFAULT);

            oMISystemNote.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_SYSTEMNOTES,
                                                              CCommonStringResourceConstants.IDSS_SYSTEMNOTES_DEFAULT);

            oMIPrint.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_PRINT,
                                                              CCommonStringResourceConstants.IDSS_PRINT_DEFAULT);

            oMILoginLogout.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_LOGIN,
                                                              CCommonStringResourceConstants.IDSS_LOGIN_DEFAULT);
            // The My Profile caption is a fixed constant and is not looked up through the resource
            // manager.
            oMIMyProfile.Text = CCommonStringResourceConstants.STR_MYPROFILE;
            // When RPSManager reports CIAM enabled, the File menu's exit item is captioned with
            // the logout string instead of the exit string. Only the caption is chosen here.
            if (RPSManager.GetInstance().CIAMEnabled)
            {
                oMIExit.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.STR_LOGOUT,
                                                                  CCommonStringResourceConstants.STR_LOGOUT_DEFAULT);
            }
            else
            {
                oMIExit.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_EXIT,
                                                                  CCommonStringResourceConstants.IDSS_EXIT_DEFAULT);
            }
            //Menu Lists
            oMILists.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_LISTS_MENU,
                                                              CCommonStringResourceConstants.IDSS_LISTS_MENU);

            oMIPanels.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_PANELS,
                                                              CCommonStringResourceConstants.IDSS_PANELS_DEFAULT);

            oMIHistory.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_HISTORY,
                                                              CCommonStringResourceConstants.IDSS_HISTORY_DEFAULT);

            oMIOperators.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_OPERATORS,
                                                              CCommonStringResourceConstants.IDSS_OPERATORS_DEFAULT);

            oMITemplates.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_TEMPLATES,
                                                              CCommonStringResourceConstants.IDSS_TEMPLATES_DEFAULT);

            oMIActivities.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_ACTIVITIES,
                                                              CCommonStringResourceConstants.IDSS_ACTIVITIES_DEFAULT);

            oMIWindows.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_WINDOWS,
                                                              CCommonStringResourceConstants.IDSS_WINDOWS_DEFAULT);

            oMIRefresh.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_REFRESH,
                                                              CCommonStringResourceConstants.IDSS_WINDOWS_DEFAULT);

            //Menu Reports
            oMIReports.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_REPORTS,
                                                              CCommonStringResourceConstants.IDSS_REPORTS_DEFAULT);

            oMISystemNoteReport.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_SYSTEMNOTES,
                                                              CCommonStringResourceConstants.IDSS_SYSTEMNOTES_DEFAULT);

            oMIAccountNoteReport.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_ACCOUNTNOTE,
                                                              CCommonStringResourceConstants.IDSS_ACCOUNTNOTES_DEFAULT);

            oMIPanelReport.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_OPERLVPANELS,
                                                              CCommonStringResourceConstants.IDSS_OPERLVPANELS_DEFAULT);

            //Menu Config
            oMIConfig.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_SETTINGS,
                                                              CCommonStringResourceConstants.IDSS_SETTINGS_DEFAULT_CONFIGURE);

            oMIChangePassword.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_PASSWORD_CHANGEPASSWORD,
                                                              CCommonStringResourceConstants.IDSS_PASSWORD_CHANGEPASSWORD_DEFAULT);

            oMISystemConfig.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_SYSTEMCONFIG,
                                                              CCommonStringResourceConstants.IDSS_SYSTEMCONFIG_DEFAULT);

            //Menu Help
            oMIHelp.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_HELP,
                                                              CCommonStringResourceConstants.IDSS_HELP_DEFAULT);
            oMIRemoteProgrammerHelp.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_TABHELPSOFTWARE,
                                                              CCommonStringResourceConstants.IDSS_TABHELPSOFTWARE_DEFAULT);
            oMIAboutRemoteProgrammer.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_ABOUT,
                                                              CCommonStringResourceConstants.IDSS_ABOUT_DEFAULT);
            //Menu operation
            oMIOperations.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_OPERATIONS,
                                                            CCommonStringResourceConstants.IDSS_OPERATIONS_DEFAULT);
            oMINew.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_NEW,
                                                         CCommonStringResourceConstants.IDSS_NEW_DEFAULT);
            oMIView.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_VIEW,
                                                         CCommonStringResourceConstants.IDSS_VIEW_DEFAULT);
            oMIDelete.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_DELETE,
                                                         CCommonStringResourceConstants.IDSS_DELETE_DEFAULT);
            oMILocate.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_LOCATE,
                                                              CCommonStringResourceConstants.IDSS_LOCATE_DEFAULT);
            oMIOpen.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_OPEN,
                                                              CCommonStringResourceConstants.IDSS_OPEN_DEFAULT);
            oMIOpenAccountAssistant.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_TOOLBAR_OPENACCOUNTASSISTANT,
                                                              CCommonStringResourceConstants.IDSS_TOOLBAR_OPENACCOUNTASSISTANT_DEFAULT);
            oMISaveTemplate.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_SAVETEMPLATE,
                                                              CCommonStringResourceConstants.IDSS_SAVETEMPLATE_DEFAULT);
            oMIFilter.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_MENUS_FILTER,
                                                              CCommonStringResourceConstants.IDSS_MENUS_FILTER_DEFAULT);
            oMIEnterpriseSoln.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_ENTERPRISE_SOLN,
                                                              CCommonStringResourceConstants.IDSS_ENTERPRISE_SOLN_DEFAULT);
          
            oMIDeleteView.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_MENUS_DELETEVIEW,
                                                              CCommonStringResourceConstants.IDSS_MENUS_DELETEVIEW_DEFAULT);


            oMIMakeLink.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_MENUS_MAKELINK,
                                                              CCommonStringResourceConstants.IDSS_MENUS_MAKELINK_DEFAULT);
            oMIBuildRSCCertificate.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_BUILDRSCCERTIFICATE,
                                                              CCommonStringResourceConstants.IDSS_BUILDRSCCERTIFICATE_DEFAULT);
            oMIManageIxdalinSecurityManager.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_MANAGEBOSCHSECURITYMGR,
                                                              CCommonStringResourceConstants.IDSS_MANAGEBOSCHSECURITYMGR_DEFAULT);

            oMICloud.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_CLOUD,
                                                              CCommonStringResourceConstants.IDSS_CLOUD_DEFAULT);

            oMIUnattended.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_UNATTENDED,
                                                              CCommonStringResourceConstants.IDSS_UNATTENDED_DEFAULT);

            oMIStart.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_TAB_START,
                                                              CCommonStringResourceConstants.IDSS_TAB_START_DEFAULT);

            oMIStartUp.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_STARTUP,
                                                              CCommonStringResourceConstants.IDSS_STARTUP_DEFAULT);

            oMIStop.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_STOP,
                                                              CCommonStringResourceConstants.IDSS_STOP_DEFAULT);

            oMIExportAll.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_EXPORTALL,
                                                              CCommonStringResourceConstants.IDSS_EXPORTALL_DEFAULT);

            oMIExportSelection.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_EXPORTSELECTION,
                                                              CCommonStringResourceConstants.IDSS_EXPORTSELECTION_DEFAULT);

            m_oMenuItemRemoveLink.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDS_REMOVELINK,
                                                              CCommonStringResourceConstants.IDS_REMOVELINK_DEFAULT);

            oMIHistoryExport.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_EXPORT_MENU,
                                                              CCommonStringResourceConstants.IDSS_EXPORT_MENU_DEFAULT);

            oMIHistoryExportAll.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_EXPORTALL,
                                                              CCommonStringResourceConstants.IDSS_EXPORTALL_DEFAULT);

            oMIHistoryExportView.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_EXPORTVIEW,
                                                              CCommonStringResourceConstants.IDSS_EXPORTVIEW_DEFAULT);

            //Language Menu
            oMILanguages.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_LANMENU,
                                                              CCommonStringResourceConstants.IDSS_LANMENU);

            // The language items pass the same constant as both arguments, unlike most items
            // above, which pass a separate default constant.
            oMIEnglish.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_ENGLISH,
                                                              CCommonStringResourceConstants.IDSS_ENGLISH);

            oMISpanish.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_SPANISH,
                                                              CCommonStringResourceConstants.IDSS_SPANISH);

            oMISwedish.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_SWEDISH,
                                                              CCommonStringResourceConstants.IDSS_SWEDISH);

            oMIFrench.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_FRENCH,
                                                              CCommonStringResourceConstants.IDSS_FRENCH);

            oMIGerman.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_GERMAN,
                                                              CCommonStringResourceConstants.IDSS_GERMAN);

            oMIItalian.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_ITALIAN,
                                                              CCommonStringResourceConstants.IDSS_ITALIAN);

            oMIGreek.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_GREEK,
                                                              CCommonStringResourceConstants.IDSS_GREEK);

            oMIRussian.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_RUSSIAN,
                                                              CCommonStringResourceConstants.IDSS_RUSSIAN);

            oMIPolish.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_POLISH,
                                                              CCommonStringResourceConstants.IDSS_POLISH);

            oMINorwegian.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_NORWEGIAN,
                                                              CCommonStringResourceConstants.IDSS_NORWEGIAN);

            oMIPortuguese.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_PORTUGUESE,
                                                              CCommonStringResourceConstants.IDSS_PORTUGUESE);

            oMICzech.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_CZECH,
                                                              CCommonStringResourceConstants.IDSS_CZECH);

            oMIDanish.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_DANISH,
                                                              CCommonStringResourceConstants.IDSS_DANISH);

            oMIHungarian.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_HUNGARIAN,
                                                              CCommonStringResourceConstants.IDSS_HUNGARIAN);

            oMIDutch.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_DUTCH,
                                                              CCommonStringResourceConstants.IDSS_DUTCH);
            
            oMITurkish.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_TURKISH, 
                                                              CCommonStringResourceConstants.IDSS_TURKISH);

            // The enable and disable unattended captions are set here. Their visibility is decided
            // in InitializeToolBar, which hides the whole unattended menu when its conditions
            // fail.
            oMIEnableUnAttended.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_ENABLEUNATTENDED,
                                                              CCommonStringResourceConstants.IDSS_ENABLEUNATTENDED_DEFAULT);

            oMIDisableUnattended.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_DISABLEUNATTENDED,
                                                              CCommonStringResourceConstants.IDSS_DISABLEUNATTENDED_DEFAULT);

            // The context menu is cleared before the item is added, so repeated calls leave it
            // with exactly one item.
            m_oContextRemoveLinkMenu.MenuItems.Clear();
            m_oContextRemoveLinkMenu.MenuItems.Add(m_oMenuItemRemoveLink);

            // The window title is looked up with the main screen help keyword key, the same key
            // InitializeSettings uses for the help topic keyword.
            this.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_MAIN_SCREEN_HELP_KEYWORD,
                                                                               CCommonStringResourceConstants.RPS_MAIN_SCREEN_HEADER_DEFAULT);

            // Security is updated here, before the view and links labels and the UOM, logo and
            // assistant captions below are assigned.
            UpdateMenuSecurity();

            lblView.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_VIEW,
                                                             CCommonStringResourceConstants.IDSS_VIEW_DEFAULT);

            lblLinks.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_LINKS,
                                                              CCommonStringResourceConstants.IDSS_LINKS_DEFAULT);

            oMIStartUOM.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_STARTUOM,
                                                              CCommonStringResourceConstants.IDSS_STARTUOM_DEFAULT);

            oMIStopUOM.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_STOPUOM,
                                                              CCommonStringResourceConstants.IDSS_STOPUOM_DEFAULT);

            oMIChangeLogo.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_CHANGE_LOGO,
                                                              CCommonStringResourceConstants.IDSS_CHANGE_LOGO_DEFAULT);

            oMILogo.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_LOGO_BODY_TEXT,
                                                              CCommonStringResourceConstants.IDSS_LOGO_BODY_TEXT_DEFAULT);

            oMIUseIxdalinLogo.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_USE_BOSCH_LOGO,
                                                              CCommonStringResourceConstants.IDSS_USE_BOSCH_LOGO_DEFAULT);
            oMICustomText.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_CUSTOM_TEXT,
                                                              CCommonStringResourceConstants.IDSS_CUSTOM_TEXT_DEFAULT);

            oMIAdvancedSetting.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_ADVANCED_SETTINGS,
                                                              CCommonStringResourceConstants.IDSS_ADVANCED_SETTINGS_DEFAULT);

            oMIOpenConfigAssistant.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_OPENCONFIGASSISTANT,
                                                              CCommonStringResourceConstants.IDSS_OPENCONFIGASSISTANT_DEFAULT);
            
            ExportSelection();

            //Get APP Type
            Microsoft.Win32.RegistryKey oProgLocation = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(CCommonString.RAMVLOCKEY);
            // iAppType comes from the APPTYPE value under the HKLM key. A missing value reads as
            // "0", and a missing key leaves iAppType unchanged. int.Parse throws if the stored
            // value is not an integer.
            if (oProgLocation != null)
                iAppType = int.Parse(oProgLocation.GetValue(CCommonString.APPTYPE, "0").ToString());
        }
        /// <summary>
        /// Loads toolbar images from the resources folder into ilMain. The order of the additions
        /// fixes the ImageIndex values that InitializeToolBar assigns. Image.FromFile throws if any
        /// file is missing, and the exception propagates out of this method.
        /// </summary>
        private void IntializeImageList()
        {
            // The array has eighteen entries, so ilMain positions 0 to 17 follow its order.
            string[] strImageFiles = new string[] { CCommonString.TOOLBARNEWIMAGE, CCommonString.TOOLBARVIEWIMAGE,
                                                    CCommonString.TOOLBARDELETEIMAGE, CCommonString.TOOLBARLOCATEIMAGE,
                                                    CCommonString.TOOLBAROPENIMAGE, CCommonString.TOOLBARFILTERIMAGE,
                                                    CCommonString.TOOLBARSBKGNDIMAGE, CCommonString.TOOLBARDELETEVIEWIMAGE,
                                                    CCommonString.TOOLBARLWCLOCATEIMAGE, CCommonString.TOOLBARLWCRESETIMAGE,
                                                    CCommonString.TOOLBARUNFILTEREDHISTORY, CCommonString.TOOLBARFILTEREDHISTORY,
                                                    CCommonString.TOOLBARENTERPRISE, CCommonString.TOOLBARUOM,
                                                    CCommonString.TOOLBARCLOUD, CCommonString.TOOLBARFILE,
                                                    CCommonString.TOOLBARCONFIGASSISTANT, CCommonString.TOOLBARRSC };

            // GetUpperBound(0) is 17 here, so the loop adds all eighteen files in order.
            for (int index = 0; index <= strImageFiles.GetUpperBound(0); index++)
            {
                ilMain.Images.Add(Image.FromFile(GlobalSettings.CGlobalSettings.GetResourcesFolder() + strImageFiles[index]));
            }

            // These four images follow the array and take ilMain positions 18, 19, 20 and 21.
            ilMain.Images.Add(Image.FromFile(GlobalSettings.CGlobalSettings.GetResourcesFolder() + CCommonString.MAINBOSCHLOGOIMAGE));
            ilMain.Images.Add(Image.FromFile(GlobalSettings.CGlobalSettings.GetResourcesFolder() + CCommonString.BUTTONSENLARGEIMAGE));
            ilMain.Images.Add(Image.FromFile(GlobalSettings.CGlobalSettings.GetResourcesFolder() + CCommonString.BUTTONSSHRINKIMAGE));
            ilMain.Images.Add(Image.FromFile(GlobalSettings.CGlobalSettings.GetResourcesFolder() + CCommonString.UNATTENDEDMODE));
            // Upper bound minus 2 is index 15 (TOOLBARFILE) and minus 1 is index 16
            // (TOOLBARCONFIGASSISTANT). Adding or removing array entries shifts which files these
            // two backgrounds use.
            tbMain.BackgroundImage = Image.FromFile(GlobalSettings.CGlobalSettings.GetResourcesFolder() + strImageFiles[strImageFiles.GetUpperBound(0) - 2]);
            pbBoschLogo.BackgroundImage = Image.FromFile(GlobalSettings.CGlobalSettings.GetResourcesFolder() + strImageFiles[strImageFiles.GetUpperBound(0) - 1]);

            // The tooltip image is read from SELECTEDLANGUAGEIMAGEPATH under the resources folder,
            // not from GetResourcesFolder like the toolbar images.
            String szpath = GlobalSettings.CGlobalSettings.GetFolderValue(FolderType.Resources) + CCommonString.SELECTEDLANGUAGEIMAGEPATH;

            // The image is kept in CreateNewtooltip and also shown in pbShowtooltip.
            CreateNewtooltip = Image.FromFile(szpath + CCommonString.CREATENEWTOOLTIPIMAGE);
            pbShowtooltip.Image = CreateNewtooltip;
        }
        /// <summary>
        /// Rebuilds tbMain from scratch. It clears the items, then adds the buttons in display
        /// order; each is tagged with a ToolBarItems value, and all but the online status button
        /// start disabled. It also decides the visibility of the enterprise, unattended and UOM
        /// menu items, and tags the list buttons with Lists values.
        /// </summary>
        private void InitializeToolBar()
        {
            /*General buttons*/

            System.Windows.Forms.ToolStripButton tbbNew = new System.Windows.Forms.ToolStripButton();
            System.Windows.Forms.ToolStripButton tbbView = new System.Windows.Forms.ToolStripButton();
            System.Windows.Forms.ToolStripButton tbbDelete = new System.Windows.Forms.ToolStripButton();
            System.Windows.Forms.ToolStripButton tbbLocate = new System.Windows.Forms.ToolStripButton();
            System.Windows.Forms.ToolStripButton tbbOpen = new System.Windows.Forms.ToolStripButton();

            System.Windows.Forms.ToolStripButton tbbFilter = new System.Windows.Forms.ToolStripButton();
            System.Windows.Forms.ToolStripButton tbbEnterpriseSoln, tbbDeleteView;
            System.Windows.Forms.ToolStripButton tbbMakeLink = new System.Windows.Forms.ToolStripButton();

            /*Group Buttons*/
            tbbEnterpriseSoln = new System.Windows.Forms.ToolStripButton();
            tbbDeleteView = new System.Windows.Forms.ToolStripButton();
            // obtbOnlineStatus and the security manager button are fields, unlike the other
            // buttons, so they stay reachable after this method returns.
            obtbOnlineStatus = new System.Windows.Forms.ToolStripButton();
            oTBBManageBoschSecurityManager = new System.Windows.Forms.ToolStripButton();

            /*General Buttons*/
            tbMain.ImageList = ilMain;
            // ImageList is assigned before any ImageIndex is used. Clear removes buttons from an
            // earlier call, so a repeated call does not duplicate them.
            tbMain.Items.Clear();
            tbbNew.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_NEW,
                                CCommonStringResourceConstants.IDSS_NEW_DEFAULT);
            tbbNew.ToolTipText = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_NEW,
                                CCommonStringResourceConstants.IDSS_NEW_DEFAULT);
            // The Tag identifies the button's action. ImageIndex 0 is the first strImageFiles
            // entry loaded by IntializeImageList.
            tbbNew.Tag = ToolBarItems.New;
            tbbNew.ImageIndex = 0;
            tbbNew.DisplayStyle = ToolStripItemDisplayStyle.Image;
            // The margin is 3 left, 4 top, 0 right and 4 bottom, and most buttons below use the
            // same values.
            tbbNew.Margin = new System.Windows.Forms.Padding(3, 4, 0, 4);

            // Defaulting to FALSE. Changes to other status is based on certain events
            tbbNew.Enabled = false;
            /*Align image in relation to the text*/
            tbbNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // Buttons appear in the order they are added: New, View, Delete, Locate, Open, Filter,
            // custom view, certificate builder, security manager, online status, then the optional
            // enterprise button.
            tbMain.Items.Add(tbbNew);

            tbbView.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_VIEW,
                                                CCommonStringResourceConstants.IDSS_VIEW_DEFAULT);
            tbbView.ToolTipText = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_VIEW,
                                                CCommonStringResourceConstants.IDSS_VIEW_DEFAULT);
            tbbView.Tag = ToolBarItems.View;
            tbbView.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbbView.ImageIndex = 1;
            tbbView.Enabled = false;
            tbbView.Margin = new System.Windows.Forms.Padding(3, 4, 0, 4);
            /*Align image in relation to the text*/
            tbbView.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            tbMain.Items.Add(tbbView);

            tbbDelete.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_DELETE,
                                                    CCommonStringResourceConstants.IDSS_DELETE_DEFAULT);
            tbbDelete.ToolTipText = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_DELETE,
                                                    CCommonStringResourceConstants.IDSS_DELETE_DEFAULT);
            tbbDelete.Tag = ToolBarItems.Delete;
            tbbDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbbDelete.ImageIndex = 2;
            tbbDelete.Enabled = false;
            tbbDelete.Margin = new System.Windows.Forms.Padding(3, 4, 0, 4);
            tbbDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            tbMain.Items.Add(tbbDelete);

            tbbLocate.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_LOCATE,
                                                     CCommonStringResourceConstants.IDSS_LOCATE_DEFAULT);
            tbbLocate.ToolTipText = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_LOCATE,
                                                     CCommonStringResourceConstants.IDSS_LOCATE_DEFAULT);
            tbbLocate.Tag = ToolBarItems.Locate;
            tbbLocate.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbbLocate.ImageIndex = 3;
            tbbLocate.Enabled = false;
            tbbLocate.Margin = new System.Windows.Forms.Padding(3, 4, 0, 4);
            tbbLocate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            tbMain.Items.Add(tbbLocate);

            tbbOpen.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_OPEN,
                                                    CCommonStringResourceConstants.IDSS_OPEN_DEFAULT);
            tbbOpen.ToolTipText = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_OPEN,
                                                    CCommonStringResourceConstants.IDSS_OPEN_DEFAULT);
            tbbOpen.Tag = ToolBarItems.Open;
            tbbOpen.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbbOpen.ImageIndex = 4;
            tbbOpen.Enabled = false;
            tbbOpen.Margin = new System.Windows.Forms.Padding(3, 4, 0, 4);
            tbbOpen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            tbMain.Items.Add(tbbOpen);

            tbbFilter.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_MENUS_FILTER,
                                                    CCommonStringResourceConstants.IDSS_MENUS_FILTER_DEFAULT);
            tbbFilter.ToolTipText = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_MENUS_FILTER,
                                                    CCommonStringResourceConstants.IDSS_MENUS_FILTER_DEFAULT);
            tbbFilter.Tag = ToolBarItems.Filter;
            tbbFilter.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbbFilter.ImageIndex = 5;
            tbbFilter.Enabled = false;
            tbbFilter.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            tbbFilter.Margin = new System.Windows.Forms.Padding(3, 4, 0, 4);
            tbMain.Items.Add(tbbFilter);

            /* The name is changed from idss_MENUS_DELETEVIEW to idss_CUSTOM_VIEW.*/

            tbbDeleteView.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_CUSTOM_VIEW,
                                                    CCommonStringResourceConstants.IDSS_MENUS_DELETEVIEW_DEFAULT);
            tbbDeleteView.ToolTipText = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_CUSTOM_VIEW,
                                                    CCommonStringResourceConstants.IDSS_MENUS_DELETEVIEW_DEFAULT);
            tbbDeleteView.Tag = ToolBarItems.DeleteView;
            tbbDeleteView.DisplayStyle = ToolStripItemDisplayStyle.Image;
            // Index 7 skips position 6, which holds the toolbar background entry of strImageFiles.
            tbbDeleteView.ImageIndex = 7;
            tbbDeleteView.Enabled = false;
            tbbDeleteView.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            tbbDeleteView.Margin = new System.Windows.Forms.Padding(3, 4, 0, 4);
            tbMain.Items.Add(tbbDeleteView);

                 tbbMakeLink.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_BUILDRSCCERTIFICATE,
                                                                        CCommonStringResourceConstants.IDSS_MENUS_RAPBUILDER_DEFAULT);
                 tbbMakeLink.ToolTipText = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_BUILDRSCCERTIFICATE,
                                                                              CCommonStringResourceConstants.IDSS_MENUS_RAPBUILDER_DEFAULT);
                 // This button is tagged RAPBuilder and uses the certificate builder caption.
                 // ImageIndex 17 is the last strImageFiles entry.
                 tbbMakeLink.Tag = ToolBarItems.RAPBuilder;
                 tbbMakeLink.DisplayStyle = ToolStripItemDisplayStyle.Image;
                 tbbMakeLink.ImageIndex = 17;
                 tbbMakeLink.Enabled = false;
                 tbbMakeLink.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
                 tbbMakeLink.Margin = new System.Windows.Forms.Padding(3, 4, 0, 4);
                 tbMain.Items.Add(tbbMakeLink);

            // Create the toolbar button for BSM app.

            oTBBManageBoschSecurityManager.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_MANAGEBOSCHSECURITYMGR,
                                                                        CCommonStringResourceConstants.IDSS_MANAGEBOSCHSECURITYMGR_DEFAULT);
            oTBBManageBoschSecurityManager.ToolTipText = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_MANAGEBOSCHSECURITYMGR,
                                                                          CCommonStringResourceConstants.IDSS_MANAGEBOSCHSECURITYMGR_DEFAULT);
            oTBBManageBoschSecurityManager.Tag = ToolBarItems.ManageBoschSecurityManager;
            oTBBManageBoschSecurityManager.DisplayStyle = ToolStripItemDisplayStyle.Image;
            // Index 21 is the last image IntializeImageList adds after the array.
            oTBBManageBoschSecurityManager.ImageIndex = 21;
            oTBBManageBoschSecurityManager.Enabled = false;
            oTBBManageBoschSecurityManager.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            oTBBManageBoschSecurityManager.Margin = new System.Windows.Forms.Padding(3, 4, 0, 4);
            // The button is added hidden and disabled, so it only shows once Visible is set to
            // true elsewhere.
            oTBBManageBoschSecurityManager.Visible = false;
            tbMain.Items.Add(oTBBManageBoschSecurityManager);


            obtbOnlineStatus.Text = CCommonStringResourceConstants.IDSS_CIAMSTATUS;
            obtbOnlineStatus.ToolTipText = CCommonStringResourceConstants.IDSS_CIAMSTATUS;
            obtbOnlineStatus.Tag = ToolBarItems.CIAMStatus;
            obtbOnlineStatus.DisplayStyle = ToolStripItemDisplayStyle.Image;
            // Index 19 is the second of the four images added after the array.
            obtbOnlineStatus.ImageIndex = 19;
            obtbOnlineStatus.Enabled = true;
            obtbOnlineStatus.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // The left margin is the form width minus 325 pixels, which pushes the button toward
            // the right. The form's size at this call is used, before InitializeSettings applies
            // the saved width; a width of 1000 gives a margin of 675.
            obtbOnlineStatus.Margin = new System.Windows.Forms.Padding(Size.Width - 325, 4, 0, 4);
            obtbOnlineStatus.BackColor = Color.Transparent;
            obtbOnlineStatus.Visible = false;
            tbMain.Items.Add(obtbOnlineStatus);

            // The enterprise button is added only when the ADXM file exists under the startup
            // path. Otherwise the matching Operations menu item and its separator are hidden
            // instead.
            if (File.Exists(Application.StartupPath + CCommonString.ADXMFILEPATH))
            {
                tbbEnterpriseSoln.Text = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_ENTERPRISE_SOLN,
                                                        CCommonStringResourceConstants.IDSS_ENTERPRISE_SOLN_DEFAULT);
                tbbEnterpriseSoln.ToolTipText = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_ENTERPRISE_SOLN,
                                                          CCommonStringResourceConstants.IDSS_ENTERPRISE_SOLN_DEFAULT);
                tbbEnterpriseSoln.Tag = ToolBarItems.EnterpriseSolution;
                tbbEnterpriseSoln.ImageIndex = 14;
                tbbEnterpriseSoln.Enabled = false;
                tbbEnterpriseSoln.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
                tbMain.Items.Add(tbbEnterpriseSoln);
            }
            else
            {
                oMIEnterpriseSoln.Visible = false;
                oMIOperationsSeperator3.Visible = false;
            }

            // The unattended menu is shown only when the RPS ADXM file exists in the resources
            // folder and the OS minor version equals neither CRAMVEnum.ONEZERO nor
            // CRAMVEnum.NINETY.
            if (File.Exists(GlobalSettings.CGlobalSettings.GetFolderValue(FolderType.Resources) + CCommonString.RPS_ADXMFILE)) // if UOM library exist.
            {
                OperatingSystem os = Environment.OSVersion;
                if (os.Version.Minor == (int)CRAMVEnum.ONEZERO || os.Version.Minor == (int)CRAMVEnum.NINETY)
                {
                    oMIUnattended.Visible = false;
                }
                else
                {
                    oMIUnattended.Visible = true;
                }

            }
            else
            {
                oMIUnattended.Visible = false;
            }

            // Selects the PanelType rows whose name is the UOM OS requirement parameter and whose
            // value is one of the listed numbers. Convert.ToBoolean turns the count into true for
            // any nonzero count, so 0 rows gives false and 2 rows gives true.
            DataTable dtAppParameter = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelType);
            bool bOSRequired = Convert.ToBoolean(dtAppParameter.Select(CDBFieldNames.APP_PARAM_COL_NAME + "=" + CCommonString.APPPARAM_UOMOSREQ + " And (" +
                                                                      CDBFieldNames.APP_PARAM_COL_VALUE + "=" + 19 + " Or " +
                                                                      CDBFieldNames.APP_PARAM_COL_VALUE + "=" + 59 + " Or " +
                                                                      CDBFieldNames.APP_PARAM_COL_VALUE + "=" + 59 + " Or " +
                                                                      CDBFieldNames.APP_PARAM_COL_VALUE + "=" + 66 + " Or " +
                                                                      CDBFieldNames.APP_PARAM_COL_VALUE + "=" + 69 + " Or " +
                                                                      CDBFieldNames.APP_PARAM_COL_VALUE + "=" + 74 + " Or " +
                                                                      CDBFieldNames.APP_PARAM_COL_VALUE + "=" + 77 + ")").Length);

            // The UOM start and stop items appear only when both conditions hold. bShowUOM is
            // stored on the CUOMSettings type, so it can be read beyond this form.
            CUOMSettings.bShowUOM = (oMIUnattended.Visible && bOSRequired);
            
            oMIStartUOM.Visible = CUOMSettings.bShowUOM;
            oMIStopUOM.Visible = CUOMSettings.bShowUOM;

            // Refresh redraws tbMain after all items are added and the menu visibility is settled.
            tbMain.Refresh();

            // Each list button's Tag carries the Lists value it stands for.
            btnPanel.Tag = Lists.PanelAccountList;
            btnTemplate.Tag = Lists.TemplateAccountList;
            btnOperator.Tag = Lists.OperatorList;
            btnHistory.Tag = Lists.HistoryList;
            btnActivity.Tag = Lists.ActivityList;
            btnTimeWindow.Tag = Lists.TimeWindowList;

            // The list button tooltips use the same resource keys as the Lists menu captions set
            // in InitalizeMenuBar.
            btnPanel.ToolTipText = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_PANELS,
                                             CCommonStringResourceConstants.IDSS_PANELS_DEFAULT);
            btnHistory.ToolTipText = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_HISTORY,
                                                 CCommonStringResourceConstants.IDSS_HISTORY_DEFAULT);
            btnOperator.ToolTipText = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_OPERATORS,
                                                  CCommonStringResourceConstants.IDSS_OPERATORS_DEFAULT);
            btnTemplate.ToolTipText = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_TEMPLATES,
                                                  CCommonStringResourceConstants.IDSS_TEMPLATES_DEFAULT);
            btnActivity.ToolTipText = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_ACTIVITIES,
                                                  CCommonStringResourceConstants.IDSS_ACTIVITIES_DEFAULT);
            btnTimeWindow.ToolTipText = m_oResourceManger.GetResourceString(CCommonStringResourceConstants.IDSS_WINDOWS,
                                                  CCommonStringResourceConstants.IDSS_WINDOWS_DEFAULT);
        }
        /// <summary>
        /// Calls CSecuritySettings.GetInstance and holds the result only in a local, so any effect
        /// comes from that call itself.
        /// </summary>
        private void InitalizeSecuritySettings()
        {
            CSecuritySettings p_oSecuritySettings = CSecuritySettings.GetInstance();
        }
        /// <summary>
        /// Re-applies state after a change. It refreshes the quick access bar and main toolbar,
        /// updates menu security, refreshes the list with Lists.NoList, then updates the RAP
        /// builder and account assistant item status, in that order.
        /// </summary>
        private void RefreshSettings()
        {
            // m_bFromQuickAccessBar is true only for the duration of RefreshQuickAccessBar, so any
            // code reading the flag during that call sees true. It is reset to false before the
            // toolbar and list refreshes run.
            m_bFromQuickAccessBar = true;
            RefreshQuickAccessBar();
            m_bFromQuickAccessBar = false;

            RefreshMainToolBar();
            UpdateMenuSecurity();
            RefreshList(Lists.NoList);
            UpdateRAPBuilderStatus();
            UpdateAccountAssistantMenuItemStatus();
        }
    }
}
