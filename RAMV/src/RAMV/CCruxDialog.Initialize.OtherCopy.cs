/*
 * Builds the main form's startup state. InitializeSettings gets the database manager, and if that
 * fails it loops through the system configuration dialog until the step succeeds or the user
 * cancels. It then sets up, in order, the resource manager, toolbar images, menu captions, toolbar
 * buttons, help settings and the saved window bounds and state, updating the splash form between
 * stages. The order matters: InitalizeMenuBar and InitializeToolBar read m_oResourceManger, which
 * InitializeSettings assigns first, and InitializeToolBar picks images by index from ilMain, which
 * IntializeImageList fills before it. m_bExit tells the caller that setup stopped early.
 * RefreshSettings re-runs the quick access bar, toolbar, menu security and list updates as one
 * sequence.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.ServiceProcess;
using Microsoft.Win32;

using RAMV.GlobalSettings;
using RAMV.Controls;
using RAMV.DataBaseManager;
using RAMV.ExceptionHandler;
using ViperLegacy;
using NET_ViperLegacy;
using RAMV.ConfigurationSettings;
using RAMV.DataStorage;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using IdentityModel.OidcClient.Browser;
using IdentityModel.OidcClient;
using Newtonsoft.Json;
using CefSharp;

namespace RAMV
{
    public partial class CCruxDialog : Form
    {
        #region Status Bar Custom Panel Draw Event

        /// <summary>
        /// Owner-draw handler for a status bar panel. It paints the panel's text in red inside the
        /// panel's bounds, using a size-8 font whose family name is taken from sbMain.Name.
        /// </summary>
        private void DrawCustomStatusBarPanel(object sender, StatusBarDrawItemEventArgs e)
        {
            // Any exception while drawing is swallowed, so a failed paint leaves that panel
            // without text and does not stop the UI thread.
            try
            {
                e.Graphics.DrawString(
                    e.Panel.Text,
                    new Font(sbMain.Name, 8),
                    Brushes.Red,
                    new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region LOCAL FUNTION :

        /// <summary>
        /// To all inner control initilizatio to default.
        /// </summary>
        /// <returns>none</return>
        /// <remarks>none</remarks>
        private void InitializeSettings()
        {
            #region  Initilizing local variable to default :
            // Startup begins logged out with the exit flag cleared. m_bExit is set again only when
            // the database step below is abandoned.
            m_bExit = false;
            m_bLoginStatus = false;
            Login_status = false;
            #endregion

            /* Update Splash Form : */
            m_oSplash.UpdateOperation(GetLocalString(STR_SPLASH_MESSAGE1));

            /* Start  ========== To create only one instance of DataBaseManager and Held Exception for DatabaseManager. ========= :*/
            DialogResult oDialogResult = DialogResult.Cancel;

            // Retry loop for the database manager. A successful GetInstance falls through to
            // break. On an exception the error is shown first. If m_oDatabase is still null, the
            // configuration dialog decides the next step: OK tries again and Cancel gives up. If
            // m_oDatabase already held an instance when the call threw, no dialog is shown,
            // oDialogResult stays Cancel, and the method exits.
            do
            {
                try
                {
                    // Reset on every pass so a result from an earlier dialog cannot carry into
                    // this attempt's error handling.
                    oDialogResult = DialogResult.Cancel;
                    m_oDatabase = CDatabaseManager.GetInstance();
                }
                catch (Exception oException)
                {
                    // The error is reported before the configuration dialog opens, so the user
                    // sees why the dialog appears.
                    CErrorLog.GetInstance().ShowMessage(oException);
                    if (m_oDatabase == null)
                    {
                        // The dialog's result is the only thing that decides between retrying,
                        // giving up or continuing.
                        oDialogResult = ShowSystemConfiguration(false, false, false);
                    }
                    if (oDialogResult == DialogResult.Cancel)
                    {
                        // Returning here skips everything below, leaving the resource manager,
                        // menus, toolbar, help and window bounds unset. Callers must check m_bExit
                        // before using the form.
                        m_bExit = true;
                        return;
                    }
                    else if (oDialogResult == DialogResult.OK)
                        continue;
                }
                // Reached on success, or when the dialog returned a result other than OK or
                // Cancel; setup then continues even though m_oDatabase may still be null.
                break;
            } while (true);

            /* ========== To create only one instance of DataBaseManager and Held Exception for DatabaseManager. ========= */

            /* Update Splash Form : */
            m_oSplash.UpdateOperation(GetLocalString(STR_SPLASH_MESSAGE2));

            /* To Create only one instance of RAMV Resource Manager : */
            m_oResourceManger = CResourceManger.GetInstance();

            /* Update Splash Form : */
            m_oSplash.UpdateOperation(GetLocalString(STR_SPLASH_MESSAGE3));

            /* To Intialize all button image for Tool bar and QuickAccess bar. */
            IntializeImageList();

            /* Update Splash Form : */
            m_oSplash.UpdateOperation(GetLocalString(STR_SPLASH_MESSAGE4));

            /* To Intialize all Menu Items. */
            InitalizeMenuBar();
            // InitalizeMenuBar also ends with UpdateMenuSecurity, so menu security is applied
            // twice during startup. The second pass runs after every caption has been set.
            UpdateMenuSecurity();

            /* Update Splash Form : */
            m_oSplash.UpdateOperation(GetLocalString(STR_SPLASH_MESSAGE5));

            /* To InitializeToolBar. */
            InitializeToolBar();

            // The legacy panel view object is created only once; a later call to this method keeps
            // the instance that already exists.
            if (oViperLegacy == null)
            {
                /* To Load ViperLegacy control : */
                oViperLegacy = new clsPanelViewClass();
            }

            // Same rule for the second panel view object: it is created only when the field is
            // still null.
            if (oNetViperLegacy == null)
            {
                /* To Load NET_ViperLegacy control : */
                oNetViperLegacy = new clsPanelView();
            }

            // The callback handler is handed this form, so it has to be created after the menus
            // and toolbar it may act on exist.
            m_oCallBackHandler = new CCallBackHandler(this);

            /* To Set HelpKeyword For CCruxDialog :  */
            m_oHelpProvider.HelpNamespace = CGlobalSettings.GetFolderValue(FolderType.AppFolder) + STR_SLASH + m_oIni.IniReadValue(STR_APPLICATION_HELP, STR_HELP_FILE_NAME) + STR_CHM_EXTENTION;

            /* Enable  Help */
            m_oHelpProvider.SetShowHelp(this, true);
            // F1 help uses topic navigation both for the form and for the dgList grid. The help
            // file path is built from the application folder, STR_SLASH, the help file name read
            // from the ini file, and STR_CHM_EXTENTION.
            m_oHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            m_oHelpProvider.SetHelpNavigator(dgList, HelpNavigator.Topic);
            // The keyword opened by F1 on the form is looked up through the resource manager, so
            // it follows the current language resources.
            m_oHelpProvider.SetHelpKeyword(this, m_oResourceManger.GetResourceString(RESOURCE_HELP, RESOURCE_HELP_ABOUR_RPS));

            /* Set Help Path in CGlobalSetttings : */
            CGlobalSettings.HelpNamespace = CGlobalSettings.GetFolderValue(FolderType.AppFolder) + STR_SLASH + m_oIni.IniReadValue(STR_APPLICATION_HELP, STR_HELP_FILE_NAME) + STR_CHM_EXTENTION;


            // SetWindowTheme  "", "" --- to remove visual bevel effect for statusbar & Tabs
            CGlobalSettings.SetWindowTheme(tbMain.Handle, String.Empty, String.Empty);

            // The stored value is split on commas and read as X, Y, width and height at indexes 0
            // to 3. Int32.Parse below throws if a part is not a number. If fewer than four parts
            // come back, the form's current bounds are used instead.
            string[] strValues = CGlobalSettings.ReadUserConfigRegKey(SETTINGS_APPLICATION_GROUP, STR_ZERO, STR_ZERO).ToString().Split(',');
            if (strValues.Length < 4)
            {
                // Only the first four parts are used later; any extra comma-separated parts in the
                // stored value are ignored.
                strValues = new string[] { this.Left.ToString(), this.Top.ToString(), this.Width.ToString(), this.Height.ToString() };
            }

            //Fix for MixedUt[1256]
            //To check if values stored in the registry is valid or not
            //Fetch the resolution of all screens combined
            Rectangle workingArea = new Rectangle(Int32.MaxValue, Int32.MaxValue, Int32.MinValue, Int32.MinValue);
            // workingArea starts with Left and Top at Int32.MaxValue and Right and Bottom at -1,
            // so the first Union takes the first screen's bounds as they are. For example, screens
            // (0,0,1920,1080) and (1920,0,1280,1024) give a union of (0,0,3200,1080).
            foreach (Screen screen in Screen.AllScreens)
            {
                workingArea = Rectangle.Union(workingArea, screen.Bounds);
            }

            //Check if the screen is multi-screen
            if (Int32.Parse(strValues[0]) > workingArea.Width || Int32.Parse(strValues[0]) < workingArea.Left || Int32.Parse(strValues[0]) > workingArea.Right)
            {
                // X is replaced when it lies outside the union horizontally. With a union of
                // (0,0,3200,1080), a saved X of 3500 is past Right and is reset. The replacement
                // is parsed again below, so STR_TOP_LEFT_CORDINATES must hold an integer string or
                // Int32.Parse throws.
                strValues[0] = STR_TOP_LEFT_CORDINATES;
            }
            // The same test on Y uses the union's Height, Top and Bottom. Only the top-left corner
            // is checked; the saved width and height are applied unchanged.
            if (Int32.Parse(strValues[1]) > workingArea.Height || Int32.Parse(strValues[1]) < workingArea.Top || Int32.Parse(strValues[1]) > workingArea.Bottom)
            {
                // As with X, the replacement string is parsed again when Location is set, so it
                // must be a valid integer.
                strValues[1] = STR_TOP_LEFT_CORDINATES;
            }
            //End of Fix for MixedUt[1256]
            this.Location = new Point(Int32.Parse(strValues[0]), Int32.Parse(strValues[1]));
            // Width and Height come straight from the stored or fallback values. No range check is
            // applied here, and a non-numeric part throws.
            this.Width = Int32.Parse(strValues[2]);
            // Height is set after Location and Width; all four values are applied before the
            // window state below.
            this.Height = Int32.Parse(strValues[3]);

            // The state key is read with Maximized as its default, so a missing setting opens the
            // form maximized. The key is read again for the Minimized test, and any other stored
            // text gives Normal.
            if (CGlobalSettings.ReadUserConfigRegKey(SETTINGS_APPLICATION_GROUP, SETTINGS_FORMSTATE_KEY, FormWindowState.Maximized.ToString()) == FormWindowState.Maximized.ToString())
                this.WindowState = FormWindowState.Maximized;
            else if (CGlobalSettings.ReadUserConfigRegKey(SETTINGS_APPLICATION_GROUP, SETTINGS_FORMSTATE_KEY, FormWindowState.Maximized.ToString()) == FormWindowState.Minimized.ToString())
                this.WindowState = FormWindowState.Minimized;
            else
                this.WindowState = FormWindowState.Normal;
        }


        /// <summary>
        /// To Intialize all Menu Items.
        /// </summary>
        /// <returns>none</return>
        /// <remarks>none</remarks>
        private void InitalizeMenuBar()
        {
            /* Update File Menu Items. */
            oMIFile.Text = m_oResourceManger.GetResourceString(RESOURCE_FILE, RESOURCE_AMPERSAND_FILE);
            // Every menu caption comes from m_oResourceManger, so this method must run after
            // InitializeSettings has assigned it; a null manager would throw on the first caption.
            // Each call passes two constants, and several items pass the same constant twice.
            oMIBackup.Text = m_oResourceManger.GetResourceString(RESOURCE_FILE_BACKUP, RESOURCE_FILE_BACKUP);
            oMIRestore.Text = m_oResourceManger.GetResourceString(RESOURCE_FILE_RESTORE, RESOURCE_FILE_RESTORE);
            oMIImport.Text = m_oResourceManger.GetResourceString(RESOURCE_FILE_IMPORT, STR_IMPORT);
            oMIExport.Text = m_oResourceManger.GetResourceString(RESOURCE_FILE_EXPORT, RESOURCE_FILE_EXPORT);
            oMISystemNote.Text = m_oResourceManger.GetResourceString(RESOURCE_FILE_SYSTEM_NOTE, RESOURCE_FILE_SYSTEM_NOTE);
            oMIPrint.Text = m_oResourceManger.GetResourceString(RESOURCE_FILE_PRINT, RESOURCE_AMPERSAND_FILE_PRINT);
            oMILoginLogout.Text = m_oResourceManger.GetResourceString(STR_LOGIN_LOGOUT_RESOURCE, STR_LOGIN_LOGOUT);
            // This caption is set from a constant, not from the resource manager, so it does not
            // change with the language resources.
            oMIMyProfile.Text = STR_MY_PROFILE;

            // When RPSManager reports CIAM as enabled, the Exit item uses a different second
            // constant for its caption. The first constant is the same in both branches.
            if (RPSManager.GetInstance().CIAMEnabled)
            {
                oMIExit.Text = m_oResourceManger.GetResourceString(RESOURCE_FILE_EXIT, RESOURCE_AMPERSAND_FILE_EXIT_LOGOUT);
            }
            else
            {
                oMIExit.Text = m_oResourceManger.GetResourceString(RESOURCE_FILE_EXIT, RESOURCE_AMPERSAND_FILE_EXIT);
            }

            /* Update Tools Menu Items. */
            oMILists.Text = m_oResourceManger.GetResourceString(RESOURCE_TOOLS, RESOURCE_AMPERSAND_LIST);
            oMIPanels.Text = m_oResourceManger.GetResourceString(RESOURCE_TOOLS_PANELS, RESOURCE_AMPERSAND_TOOLS_PANELS);
            oMIHistory.Text = m_oResourceManger.GetResourceString(RESOURCE_TOOLS_HISTORY, RESOURCE_TOOLS_HISTORY);
            oMIOperators.Text = m_oResourceManger.GetResourceString(RESOURCE_TOOLS_OPERATORS, RESOURCE_TOOLS_OPERATORS);
            oMITemplates.Text = m_oResourceManger.GetResourceString(RESOURCE_TOOLS_TEMPLATES, RESOURCE_TOOLS_TEMPLATES);
            oMIActivities.Text = m_oResourceManger.GetResourceString(RESOURCE_TOOLS_ACTIVITIES, RESOURCE_TOOLS_ACTIVITIES);
            oMIWindows.Text = m_oResourceManger.GetResourceString(RESOURCE_TOOLS_TIMEWINDOWS, STR_WINDOWS);
            // The Refresh caption is looked up with RESOURCE_TOOLS_REFRESH and STR_WINDOWS as the
            // pair passed here.
            oMIRefresh.Text = m_oResourceManger.GetResourceString(RESOURCE_TOOLS_REFRESH, STR_WINDOWS);
            oMIReports.Text = m_oResourceManger.GetResourceString(RESOURCE_TOOLS_PRINT_REPORTS, RESOURCE_AMPERSAND_TOOLS_PRINT_REPORTS);
            oMISystemNoteReport.Text = m_oResourceManger.GetResourceString(RESOURCE_TOOLS_PRINT_REPORTS_SYSTEM_NOTE, RESOURCE_TOOLS_PRINT_REPORTS_SYSTEM_NOTE);
            oMIAccountNoteReport.Text = m_oResourceManger.GetResourceString(RESOURCE_TOOLS_PRINT_REPORTS_ACCOUNT_NOTE, RESOURCE_TOOLS_PRINT_REPORTS_ACCOUNT_NOTE);
            oMIPanelReport.Text = m_oResourceManger.GetResourceString(RESOURCE_TOOLS_PRINT_REPORTS_PANEL, RESOURCE_TOOLS_PRINT_REPORTS_PANEL);
            oMIConfig.Text = m_oResourceManger.GetResourceString(RESOURCE_TOOLS_CONFIG, RESOURCE_AMPERSAND_TOOLS_CONFIG);
            oMIChangePassword.Text = m_oResourceManger.GetResourceString(RESOURCE_TOOLS_CHANGE_PASSWORD, RESOURCE_AMPERSAND_TOOLS_CHANGE_PASSWORD);
            oMISystemConfig.Text = m_oResourceManger.GetResourceString(RESOURCE_TOOLS_SYSTEM_CONFIG, RESOURCE_AMPERSAND_TOOLS_SYSTEM_CONFIG);
            oMIHelp.Text = m_oResourceManger.GetResourceString(RESOURCE_HELP, RESOURCE_AMPERSAND_HELP);
            oMIRemoteProgrammerHelp.Text = m_oResourceManger.GetResourceString(RESOURCE_HELP_HELP_TOPICS, RESOURCE_HELP_HELP_TOPICS);
            oMIAboutRemoteProgrammer.Text = m_oResourceManger.GetResourceString(RESOURCE_HELP_ABOUR_RPS, RESOURCE_HELP_ABOUR_RPS);

            /* Update Operations Menu Items. */
            oMIOperations.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION, RESOURCE_AMPERSAND_OPERATION);
            // The Operations menu captions follow the same two-constant pattern as the File and
            // Tools menus above.
            oMINew.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_NEW, RESOURCE_OPERATION_NEW);
            oMIView.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_VIEW, RESOURCE_AMPERSAND_OPERATION_VIEW);
            oMIDelete.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_DELETE, RESOURCE_OPERATION_DELETE);
            oMILocate.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_LOCATE, RESOURCE_OPERATION_LOCATE);
            oMIOpen.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_OPEN, RESOURCE_AMPERSAND_OPERATION_OPEN);
            oMIOpenAccountAssistant.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_OPEN_ACCOUNT_ASSISTANT, RESOURCE_OPERATION_OPEN_ACCOUNT_ASSISTANT);
            oMISaveTemplate.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_SAVE_TEMPLATE, RESOURCE_OPERATION_SAVE_TEMPLATE);
            oMIFilter.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_FILTER, RESOURCE_OPERATION_FILTER);
            oMIEnterpriseSoln.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_ENTERPRISE_SOLN, RESOURCE_OPERATION_ENTERPRISE_SOLN);
            oMIDeleteView.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_DELETE_VIEW, RESOURCE_OPERATION_DELETE_VIEW);
            oMIMakeLink.Text = m_oResourceManger.GetResourceString(STR_MAKE_LINK, STR_MAKE_LINK);
            oMIBuildRSCCertificate.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_BUILD_RSC_CERTIFICATE, RESOURCE_OPERATION_BUILD_RSC_CERTIFICATE);
            oMIManageIxdalinSecurityManager.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_MANAGE_IXDALIN_SECURITY_MANAGER, RESOURCE_OPERATION_MANAGE_IXDALIN_SECURITY_MANAGER);
            oMICloud.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_CLOUD, RESOURCE_OPERATION_CLOUD);
            
            // The unattended-mode captions are set here; whether those items are shown is decided
            // later in InitializeToolBar.
            oMIUnattended.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_UNATTENDED, RESOURCE_OPERATION_UNATTENDED);
            oMIStart.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_START, RESOURCE_OPERATION_START);
            oMIStartUp.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_START_UP, RESOURCE_OPERATION_START_UP);
            oMIStop.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_STOP, RESOURCE_OPERATION_STOP);
            oMIExportAll.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_EXPORT_ALL, RESOURCE_OPERATION_EXPORT_ALL);
            oMIExportSelection.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_EXPORT_SELECTION, RESOURCE_OPERATION_EXPORT_SELECTION);
            m_oMenuItemRemoveLink.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_REMMOVE_LINK, RESOURCE_OPERATION_REMMOVE_LINK);
            oMIHistoryExport.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_HISTORY_EXPORT, RESOURCE_OPERATION_HISTORY_EXPORT);
            // The history Export All item reuses the same constants as oMIExportAll, so both show
            // the same caption.
            oMIHistoryExportAll.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_EXPORT_ALL, RESOURCE_OPERATION_EXPORT_ALL);
            oMIHistoryExportView.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_EXPAT_VIEW, RESOURCE_OPERATION_EXPAT_VIEW);
            oMILanguages.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_LANGUAGES, RESOURCE_OPERATION_LANGUAGES);
            // Each language item's caption is read through the resource manager like every other
            // menu item.
            oMIEnglish.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_LANGUAGES_ENGLISH, RESOURCE_OPERATION_LANGUAGES_ENGLISH);
            oMISpanish.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_LANGUAGES_SPANISH, RESOURCE_OPERATION_LANGUAGES_SPANISH);
            oMISwedish.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_LANGUAGES_SWEDISH, RESOURCE_OPERATION_LANGUAGES_SWEDISH);
            oMIFrench.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_LANGUAGES_FRENCH, RESOURCE_OPERATION_LANGUAGES_FRENCH);
            oMIGerman.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_LANGUAGES_GERMAN, RESOURCE_OPERATION_LANGUAGES_GERMAN);
            oMIItalian.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_LANGUAGES_ITALIAN, RESOURCE_OPERATION_LANGUAGES_ITALIAN);
            oMIGreek.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_LANGUAGES_GREEK, RESOURCE_OPERATION_LANGUAGES_GREEK);
            oMIRussian.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_LANGUAGES_RUSSIAN, RESOURCE_OPERATION_LANGUAGES_RUSSIAN);
            oMIPolish.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_LANGUAGES_POLISH, RESOURCE_OPERATION_LANGUAGES_POLISH);
            oMINorwegian.Text = m_oResourceManger.GetResourceString(RESOURCE_LANGUAGE_NORWEGIAN, RESOURCE_LANGUAGE_NORWEGIAN);
            oMIPortuguese.Text = m_oResourceManger.GetResourceString(RESOURCE_LANGUAGE_PORTUGUESE, RESOURCE_LANGUAGE_PORTUGUESE);
            oMICzech.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_LANGUAGES_CZECH, RESOURCE_OPERATION_LANGUAGES_CZECH);
            oMIDanish.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_LANGUAGES_DANISH, RESOURCE_OPERATION_LANGUAGES_DANISH);
            oMIHungarian.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_LANGUAGES_HUNGARIAN, RESOURCE_OPERATION_LANGUAGES_HUNGARIAN);
            oMIDutch.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_LANGUAGES_DUTCH, RESOURCE_OPERATION_LANGUAGES_DUTCH);
            oMITurkish.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_LANGUAGES_TURKISH, RESOURCE_OPERATION_LANGUAGES_TURKISH);
            oMIEnableUnAttended.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_ENABLE_UNATTENDED, RESOURCE_OPERATION_ENABLE_UNATTENDED);
            oMIDisableUnattended.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_DISABLE_UNATTENDED, RESOURCE_OPERATION_DISABLE_UNATTENDED);

            // The menu is cleared before the item is added, so calling this method again does not
            // put the remove-link item in the context menu twice.
            m_oContextRemoveLinkMenu.MenuItems.Clear();
            m_oContextRemoveLinkMenu.MenuItems.Add(m_oMenuItemRemoveLink);

            /* To Update CCruxDialog Title. */
            this.Text = m_oResourceManger.GetResourceString(STR_CAPTION_RESOURCE, STR_CAPTION);

            /* To Update Menu Bar Security. */
            UpdateMenuSecurity();

            #region Varaiables :

            // The two labels take their text from the same resource lookup as the menus, so they
            // follow the same language.
            lblView.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_VIEW, RESOURCE_OPERATION_EXPAT_VIEW);
            lblLinks.Text = m_oResourceManger.GetResourceString(RESOURCE_STRING_LINKS, RESOURCE_STRING_LINKS);

            oMIStartUOM.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_START_UOM, RESOURCE_OPERATION_START_UOM);
            oMIStopUOM.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_STOP_UOM, RESOURCE_OPERATION_STOP_UOM);
            // The logo-related captions use their own constant pairs, set after the title and menu
            // security.
            oMIChangeLogo.Text = m_oResourceManger.GetResourceString(RESOURCE_INFORMATION_MESSAGE, RESOURCE_CHANGE_LOGO);
            oMILogo.Text = m_oResourceManger.GetResourceString(RESOURCE_TOOLS_UTILITIES, RESOURCE_TOOLS_LOGO);
            oMIUseIxdalinLogo.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_USE_IXDALIN_LOGO, RESOURCE_OPERATION_USE_IXDALIN_LOGO);
            oMICustomText.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_CUSTOM_TEXT, RESOURCE_OPERATION_CUSTOM_TEXT);

            // The advanced settings and config assistant items are set last among the captions.
            oMIAdvancedSetting.Text = m_oResourceManger.GetResourceString(STR_TOOLS_MENU_ADV_SETTINGS, STR_TOOLS_MENU_ADV_SETTINGS);
            oMIOpenConfigAssistant.Text = m_oResourceManger.GetResourceString(STR_OPEN_CONFIG_ASSIST, STR_OPEN_CONFIG_ASSIST);


            #endregion

            // ExportSelection runs only after every caption and the menu security pass above are
            // complete.
            ExportSelection();

            // Opens the subkey under HKEY_LOCAL_MACHINE read-only. If the subkey is absent,
            // iAppType keeps whatever value it already had.
            RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(SOFTWARE_RPSOFTWARE_MIR_PATH);
            if (key != null)
            {
                // When the APPTYPE value is missing, GetValue returns the STR_ZERO default, which
                // is then parsed. A stored value that is not an integer makes int.Parse throw.
                iAppType = int.Parse(key.GetValue(APPTYPE, STR_ZERO).ToString());
            }

        }


        /// <summary>
        /// To Intialize all button image for Tool bar and QuickAccess bar.
        /// </summary>
        /// <returns>none</return>
        /// <remarks>none</remarks>
        private void IntializeImageList()
        {
            // Array position becomes the ilMain index: these 18 names fill indexes 0 to 17,
            // matching the bracketed notes. InitializeToolBar picks images by casting ImageIndex
            // values to int, so these positions must line up with that enum. Nothing clears ilMain
            // first, so the positions hold only if it starts empty.
            string[] strImageNameCollection = { 
                                           STR_NEW_ICONS_RESOURCE,                              // [0]
                                           STR_VIEW_ICONS_RESOURCE,                             // [1]
                                           STR_DELETE_ICONS_RESOURCE, 			                // [2]
                                           STR_LOCATE_ICONS_RESOURCE,			                // [3]
                                           STR_OPEN_ICONS_RESOURCE,	                            // [4]
                                           STR_FILTER_ICONS_RESOURCE,			                // [5]

                                           STR_PROCESSING_ICONS_RESOURCE,	                    // [6]
                                           STR_SUCCESSFULL_ICONS_RESOURCE,	                    // [7]
                                           STR_FAILED_ICONS_RESOURCE,			                // [8]
                                           STR_CANCELLED_ICONS_RESOURCE,		                // [9]

                                           STR_NEW_COMMAND_IMAGE,				                // [10]
                                           STR_OPEN_COMMAND_IMAGE,				                // [11]
                                           STR_SAVE_COMMAND_IMAGE,				                // [12]
                                           STR_QUERY_COMMAND_IMAGE,				                // [13]
                                           STR_COMMAND_COMMAND_IMAGE,			                // [14]
                                           STR_INFORMATION_COMMAND_IMAGE,		                // [15]
                                           STR_STOP_COMMAND_IMAGE,				                // [16]
                                           STR_RAP_BUILDER_IMAGE		                        // [17]
                                      };

            // Image.FromFile throws if a file is missing or is not a valid image. One bad resource
            // therefore stops the rest of startup setup.
            foreach (string strImageName in strImageNameCollection)
            {
                ilMain.Images.Add(Image.FromFile(CGlobalSettings.GetResourcesFolder() + strImageName));
            }

            //to add the key for warning image
            ilMain.Images.Add(Image.FromFile(CGlobalSettings.GetResourcesFolder() + STR_HIGH_WARNING_IMAGE));
            // With the 18 names at indexes 0 to 17, the warning image lands at 18, and this and
            // the next two images take 19, 20 and 21.
            ilMain.Images.Add(Image.FromFile(CGlobalSettings.GetResourcesFolder() + STR_PANEL_GSM_IMAGE));
            ilMain.Images.Add(Image.FromFile(CGlobalSettings.GetResourcesFolder() + STR_ATP_IMAGE));
            // GetUpperBound(0) of the name array is 17, so the two background images set next use
            // entries 15 and 16: STR_INFORMATION_COMMAND_IMAGE for the toolbar and
            // STR_STOP_COMMAND_IMAGE for the logo box. Adding a name to the end of the array
            // shifts both.
            ilMain.Images.Add(Image.FromFile(CGlobalSettings.GetResourcesFolder() + STR_XPRESS_UPLOADER_IMAGE));

            /* To Intialize Tool Bar Background Image */
            tbMain.BackgroundImage = Image.FromFile((CGlobalSettings.GetResourcesFolder() + strImageNameCollection[strImageNameCollection.GetUpperBound(0) - 2]));

            /* To Intialize Ixdalin Logo Image */
            pbIxdalinLogo.BackgroundImage = Image.FromFile((CGlobalSettings.GetResourcesFolder() + strImageNameCollection[strImageNameCollection.GetUpperBound(0) - 1]));
            // The tooltip image is loaded from a folder under the application folder, not from the
            // resources folder used above. It is kept in CreateNewtooltip and shown in
            // pbShowtooltip.
            string sAppInstallPath = CGlobalSettings.GetFolderValue(FolderType.AppFolder) + STR_TOOL_TIP_IMAGES_FOLDER;
            CreateNewtooltip = Image.FromFile((sAppInstallPath + STR_NEW_ESPECIALLY));
            pbShowtooltip.Image = CreateNewtooltip;
        }


        /// <summary>
        /// To InitializeToolBar.
        /// </summary>
        /// <returns>none</return>
        /// <remarks>none</remarks>
        private void InitializeToolBar()
        {
            // These buttons are locals and can be reached later only through tbMain.Items and
            // their Tag values. obtbOnlineStatus and oTBBManageIxdalinSecurityManager are kept in
            // fields instead.
            ToolStripButton tbtnNew = new ToolStripButton();
            ToolStripButton toolStripButton1 = new ToolStripButton();
            ToolStripButton toolStripButton2 = new ToolStripButton();
            ToolStripButton toolStripButton3 = new ToolStripButton();
            ToolStripButton tbBtnOpen = new ToolStripButton();
            ToolStripButton toolStripButton4 = new ToolStripButton();
            ToolStripButton tbtnDeleteView = new ToolStripButton();
            ToolStripButton tbnBtnEnterpriseSoution = new ToolStripButton();
            ToolStripButton toolStripButton51 = new ToolStripButton();
            obtbOnlineStatus = new ToolStripButton();
            oTBBManageIxdalinSecurityManager = new ToolStripButton();
            /* Update ToolStrip Properities : */
            tbMain.ImageList = ilMain;
            // Clearing first means a repeated call rebuilds the strip instead of appending a
            // second set. ilMain is attached here so that the ImageIndex values set below resolve
            // against the images that IntializeImageList added.
            tbMain.Items.Clear();

            /* Update NEW TOOL BUTTON Properities : */
            tbtnNew.Text = m_oResourceManger.GetResourceString(RESOURCE_ICONLIST, STR_NEW_COMMAND);
            tbtnNew.ToolTipText = m_oResourceManger.GetResourceString(RESOURCE_ICONLIST, STR_NEW_COMMAND);
            // Buttons are added in the order built here, so their order in tbMain.Items follows
            // this code. Of the buttons created here, only obtbOnlineStatus starts enabled, and
            // only it and oTBBManageIxdalinSecurityManager start hidden.
            tbtnNew.Tag = ToolBarItems.New;
            tbtnNew.ImageIndex = (int)ImageIndex.NEW;
            tbtnNew.DisplayStyle = ToolStripItemDisplayStyle.Image;
            // Every button gets the same margin: 3 pixels on the left, 4 on the top and bottom,
            // and none on the right.
            tbtnNew.Margin = new Padding(3, 4, 0, 4);
            tbtnNew.Enabled = false;
            tbtnNew.TextImageRelation = TextImageRelation.ImageAboveText;
            tbMain.Items.Add(tbtnNew);

            /* Update View TOOL BUTTON Properities : */
            toolStripButton1.Text = m_oResourceManger.GetResourceString(RESOURCE_ICONLIST, RESOURCE_VIEW);
            toolStripButton1.ToolTipText = m_oResourceManger.GetResourceString(RESOURCE_ICONLIST, RESOURCE_VIEW);
            // Tag holds the ToolBarItems value and ImageIndex the ilMain position; the other
            // buttons follow this same pattern.
            toolStripButton1.Tag = ToolBarItems.View;
            toolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButton1.ImageIndex = (int)ImageIndex.VIEW;
            toolStripButton1.Enabled = false;
            toolStripButton1.Margin = new Padding(3, 4, 0, 4);
            toolStripButton1.TextImageRelation = TextImageRelation.ImageAboveText;
            tbMain.Items.Add(toolStripButton1);

            /* Update Delete TOOL BUTTON Properities : */
            toolStripButton2.Text = m_oResourceManger.GetResourceString(RESOURCE_ICONLIST, RESOURCE_DELETE);
            toolStripButton2.ToolTipText = m_oResourceManger.GetResourceString(RESOURCE_ICONLIST, RESOURCE_DELETE);
            toolStripButton2.Tag = ToolBarItems.Delete;
            toolStripButton2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButton2.ImageIndex = (int)ImageIndex.DELETE;
            toolStripButton2.Enabled = false;
            toolStripButton2.Margin = new Padding(3, 4, 0, 4);
            toolStripButton2.TextImageRelation = TextImageRelation.ImageAboveText;
            tbMain.Items.Add(toolStripButton2);

            /* Update Locate TOOL BUTTON Properities : */
            toolStripButton3.Text = m_oResourceManger.GetResourceString(RESOURCE_ICONLIST, RESOURCE_LOCATE);
            toolStripButton3.ToolTipText = m_oResourceManger.GetResourceString(RESOURCE_ICONLIST, RESOURCE_LOCATE);
            toolStripButton3.Tag = ToolBarItems.Locate;
            toolStripButton3.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButton3.ImageIndex = (int)ImageIndex.LOCATE;
            toolStripButton3.Enabled = false;
            toolStripButton3.Margin = new Padding(3, 4, 0, 4);
            toolStripButton3.TextImageRelation = TextImageRelation.ImageAboveText;
            tbMain.Items.Add(toolStripButton3);

            /* Update Open TOOL BUTTON Properities : */
            tbBtnOpen.Text = m_oResourceManger.GetResourceString(RESOURCE_ICONLIST, RESOURCE_OPEN);
            tbBtnOpen.ToolTipText = m_oResourceManger.GetResourceString(RESOURCE_ICONLIST, RESOURCE_OPEN);
            tbBtnOpen.Tag = ToolBarItems.Open;
            tbBtnOpen.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbBtnOpen.ImageIndex = (int)ImageIndex.OPEN;
            tbBtnOpen.Enabled = false;
            tbBtnOpen.Margin = new Padding(3, 4, 0, 4);
            tbBtnOpen.TextImageRelation = TextImageRelation.ImageAboveText;
            tbMain.Items.Add(tbBtnOpen);

            /* Update Filter TOOL BUTTON Properities : */
            toolStripButton4.Text = m_oResourceManger.GetResourceString(RESOURCE_ICONLIST, RESOURCE_FILTER);
            toolStripButton4.ToolTipText = m_oResourceManger.GetResourceString(RESOURCE_ICONLIST, RESOURCE_FILTER);
            toolStripButton4.Tag = ToolBarItems.Filter;
            toolStripButton4.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButton4.ImageIndex = (int)ImageIndex.FILTER;
            toolStripButton4.Enabled = false;
            toolStripButton4.TextImageRelation = TextImageRelation.ImageAboveText;
            toolStripButton4.Margin = new Padding(3, 4, 0, 4);
            tbMain.Items.Add(toolStripButton4);

            /* Update DeleteView TOOL BUTTON Properities : */
            tbtnDeleteView.Text = m_oResourceManger.GetResourceString(RESOURCE_ICONLIST, RESOURCE_DELETE_VIEW);
            tbtnDeleteView.ToolTipText = m_oResourceManger.GetResourceString(RESOURCE_ICONLIST, RESOURCE_DELETE_VIEW);
            tbtnDeleteView.Tag = ToolBarItems.DeleteView;
            tbtnDeleteView.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbtnDeleteView.ImageIndex = (int)ImageIndex.DELETE_VIEW;
            tbtnDeleteView.Enabled = false;
            tbtnDeleteView.TextImageRelation = TextImageRelation.ImageAboveText;
            tbtnDeleteView.Margin = new Padding(3, 4, 0, 4);
            tbMain.Items.Add(tbtnDeleteView);

            // Going by the code, this button is tagged ToolBarItems.RAPBuilder and shows the
            // ImageIndex.RAP_BUILDER image. Its caption constants pair
            // RESOURCE_OPERATION_BUILD_RSC_CERTIFICATE with STR_ENTERPRISE_SOLUTION.
            tbnBtnEnterpriseSoution.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_BUILD_RSC_CERTIFICATE, STR_ENTERPRISE_SOLUTION);
            tbnBtnEnterpriseSoution.ToolTipText = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_BUILD_RSC_CERTIFICATE, STR_ENTERPRISE_SOLUTION);
            tbnBtnEnterpriseSoution.Tag = ToolBarItems.RAPBuilder;
            tbnBtnEnterpriseSoution.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbnBtnEnterpriseSoution.ImageIndex = (int)ImageIndex.RAP_BUILDER;
            tbnBtnEnterpriseSoution.Enabled = false;
            tbnBtnEnterpriseSoution.TextImageRelation = TextImageRelation.ImageAboveText;
            tbnBtnEnterpriseSoution.Margin = new Padding(3, 4, 0, 4);
            tbMain.Items.Add(tbnBtnEnterpriseSoution);

            oTBBManageIxdalinSecurityManager.Text = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_MANAGE_IXDALIN_SECURITY_MANAGER, RESOURCE_OPERATION_MANAGE_IXDALIN_SECURITY_MANAGER);
            oTBBManageIxdalinSecurityManager.ToolTipText = m_oResourceManger.GetResourceString(RESOURCE_OPERATION_MANAGE_IXDALIN_SECURITY_MANAGER, RESOURCE_OPERATION_MANAGE_IXDALIN_SECURITY_MANAGER);
            oTBBManageIxdalinSecurityManager.Tag = ToolBarItems.ManageIxdalinSecurityManager;
            oTBBManageIxdalinSecurityManager.DisplayStyle = ToolStripItemDisplayStyle.Image;
            oTBBManageIxdalinSecurityManager.ImageIndex = (int)ImageIndex.MANAGE_IXDALIN_SECURITY_MANAGER;
            oTBBManageIxdalinSecurityManager.Enabled = false;
            oTBBManageIxdalinSecurityManager.TextImageRelation = TextImageRelation.ImageAboveText;
            oTBBManageIxdalinSecurityManager.Margin = new Padding(3, 4, 0, 4);
            // The button is added to the strip but stays hidden and disabled until other code
            // changes it.
            oTBBManageIxdalinSecurityManager.Visible = false;
            tbMain.Items.Add(oTBBManageIxdalinSecurityManager);
            
            // The caption and tooltip are literal text, not resource lookups, so they stay the
            // same in every language.
            obtbOnlineStatus.Text = "Online Status";
            obtbOnlineStatus.ToolTipText = "Online Status";
            obtbOnlineStatus.Tag = ToolBarItems.CIAMStatus;
            obtbOnlineStatus.DisplayStyle = ToolStripItemDisplayStyle.Image;
            obtbOnlineStatus.ImageIndex = (int)ImageIndex.RPS_ONLINE;
            obtbOnlineStatus.Enabled = true;
            obtbOnlineStatus.TextImageRelation = TextImageRelation.ImageAboveText;

            // Maintan right align with visual margins in dialog and windows UI main app scalling text and toolstrip
            // Margin 4px
            obtbOnlineStatus.Margin = new Padding(((Size.Width - 325)), 4, 0, 4);
            // The left margin set just above is the form's current Size.Width minus 325, taken at
            // the moment this runs; for a 1280-pixel-wide form that gives 955. This pushes the
            // button toward the right end of the strip.
            obtbOnlineStatus.BackColor = System.Drawing.Color.Transparent;
            
            // The button is added hidden, so it takes up no room until it is made visible.
            obtbOnlineStatus.Visible = false;
            tbMain.Items.Add(obtbOnlineStatus);
            // The path is Application.StartupPath with the constant appended directly, with no
            // separator added here. When the file exists, an extra button is added as the last
            // item. It keeps the default DisplayStyle and margin because neither is set for it.
            // When the file is absent, the matching Operations menu item and its separator are
            // hidden instead.
            if (File.Exists(Application.StartupPath + DAT_FILE_EXTENSTION))
            {
                toolStripButton51.Text = m_oResourceManger.GetResourceString(RESOURCE_ICONLIST, RESOURCE_CREATE_ENTERPRISE_SOLUTION);
                toolStripButton51.ToolTipText = m_oResourceManger.GetResourceString(RESOURCE_ICONLIST, RESOURCE_CREATE_ENTERPRISE_SOLUTION);
                toolStripButton51.Tag = ToolBarItems.EnterpriseSolution;
                toolStripButton51.ImageIndex = (int)ImageIndex.SMART_NET_UPDATER;
                toolStripButton51.Enabled = false;
                toolStripButton51.TextImageRelation = TextImageRelation.ImageAboveText;
                tbMain.Items.Add(toolStripButton51);
            }
            else
            {
                oMIEnterpriseSoln.Visible = false;
                oMIOperationsSeperator3.Visible = false;
            }


            /* To Show Hide unattended , only if register.dat is available and os is not windows 10 / Win 11*/
            if (File.Exists(CGlobalSettings.GetFolderValue(FolderType.AppFolder) + DAT_FILE_FOR_UNATTENDED))
            {
                // Only Version.Minor is compared, against the takeTenLines field and 90. A match
                // hides the Unattended menu; any other value shows it. When the dat file is
                // missing, the menu is hidden regardless of version.
                OperatingSystem os = Environment.OSVersion;
                if (os.Version.Minor == takeTenLines || os.Version.Minor == 90)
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

            /* To Display UOM menu based on config.ini file entries  */

            DataTable UOMingRows;
            // The table comes from CDatabaseManager.GetInstance() directly rather than from the
            // m_oDatabase field.
            UOMingRows = CDatabaseManager.GetInstance().GetDataTable(TableType.UOMConfigControl);
            // The filter joins STR_UOM_CONTROL_ID_FILTER with the first ID and puts
            // STR_UOM_CONTROL_ID_FILTER_OR before each later ID. Convert.ToBoolean on the matched
            // row count gives true for one or more rows and false for zero; for example, 2
            // matching rows give true.
            bool bShowVisibleUOM;

            /* Bug FIx 79512 Displaying unnecessary Menu Items */
            bShowVisibleUOM = Convert.ToBoolean(UOMingRows.Select(STR_UOM_CONTROL_ID_FILTER + 19
                + STR_UOM_CONTROL_ID_FILTER_OR + 59
                + STR_UOM_CONTROL_ID_FILTER_OR + 59
                + STR_UOM_CONTROL_ID_FILTER_OR + 66
                + STR_UOM_CONTROL_ID_FILTER_OR + 69
                + STR_UOM_CONTROL_ID_FILTER_OR + 74
                + STR_UOM_CONTROL_ID_FILTER_OR + 77).Length);
            // The UOM items are shown only when the Unattended menu is visible and at least one
            // listed control row exists. The result is stored on CUOMSettings, where code outside
            // this form can read it.
            CUOMSettings.bShowUOM = oMIUnattended.Visible && bShowVisibleUOM;

            oMIStartUOM.Visible = CUOMSettings.bShowUOM;
            oMIStopUOM.Visible = CUOMSettings.bShowUOM;

            // Repaints the strip after all items have been added or hidden.
            tbMain.Refresh();

            /* Update List Button Properities : */
            btnPanel.Tag = Lists.PanelAccountList;
            // The Tag of each list button holds the Lists value for the list it stands for;
            // tooltips reuse the same resource pairs as the matching Tools menu items.
            btnTemplate.Tag = Lists.TemplateAccountList;
            btnOperator.Tag = Lists.OperatorList;
            btnHistory.Tag = Lists.HistoryList;
            btnActivity.Tag = Lists.ActivityList;
            btnTimeWindow.Tag = Lists.TimeWindowList;
            btnPanel.ToolTipText = m_oResourceManger.GetResourceString(RESOURCE_TOOLS_PANELS, RESOURCE_AMPERSAND_TOOLS_PANELS);
            btnHistory.ToolTipText = m_oResourceManger.GetResourceString(RESOURCE_TOOLS_HISTORY, RESOURCE_TOOLS_HISTORY);
            btnOperator.ToolTipText = m_oResourceManger.GetResourceString(RESOURCE_TOOLS_OPERATORS, RESOURCE_TOOLS_OPERATORS);
            btnTemplate.ToolTipText = m_oResourceManger.GetResourceString(RESOURCE_TOOLS_TEMPLATES, RESOURCE_TOOLS_TEMPLATES);
            btnActivity.ToolTipText = m_oResourceManger.GetResourceString(RESOURCE_TOOLS_ACTIVITIES, RESOURCE_TOOLS_ACTIVITIES);
            btnTimeWindow.ToolTipText = m_oResourceManger.GetResourceString(RESOURCE_TOOLS_TIMEWINDOWS, STR_WINDOWS);
        }

        /// <summary>
        /// To Intalize all Security based on current user.
        /// </summary>
        /// <returns>none</return>
        /// <remarks>none</remarks>
        private void InitalizeSecuritySettings()
        {
            // Calls CSecuritySettings.GetInstance() and discards the returned value, so any effect
            // comes from that call alone.
            CSecuritySettings.GetInstance();
        }

        /// <summary>
        /// To Refresh all RAMV/MIR(5.0) settings .
        /// </summary>
        /// <returns>none</return>
        /// <remarks>none</remarks>
        private void RefreshSettings()
        {
            /* To Update Data Base */
            m_bFromQuickAccessBar = true;
            // m_bFromQuickAccessBar is true only while RefreshQuickAccessBar runs. If that call
            // throws, the reset below is skipped and the flag stays true.
            RefreshQuickAccessBar();
            m_bFromQuickAccessBar = false;
            // The toolbar is refreshed after the quick access bar, and menu security is reapplied
            // after both.
            RefreshMainToolBar();
            UpdateMenuSecurity();
            // Lists.NoList is passed to RefreshList as the list selection for this refresh.
            RefreshList(Lists.NoList);
            UpdateRAPBuilderStatus();
            // The builder and account assistant menu states are updated last, after the list
            // refresh.
            UpdateAccountAssistantMenuItemStatus();
        }
		#endregion
    }
}
