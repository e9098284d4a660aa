/*
 * Saves the configuration dialog's tabs when the user confirms, and loads the callback and
 * network-protocol tabs. UpdateTabData is the entry point: it checks each tab against
 * oSecuritySettings.OperationAllowed, calls that tab's updater, and then writes a few values that
 * are not gated (colours, registry flags, network protocol and the online service key). The
 * updaters write to settings singletons, the database through CDatabaseManager, and the registry;
 * most of them do nothing unless their own m_bDirty flag is set. Dealer info goes from the text
 * boxes into a CRASDealerInfoData record, is stored locally, and is then pushed to or pulled from
 * a dealer service by UpdateOrSyncServerDealerInfo. Outcomes appear in lblDealerNote, and the
 * shared fields image_Size and dealerLogoByteArray carry logo state between these methods.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using RAMV.UTIL;
using RAMV.ConfigurationSettings;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.Encryption;
using RAMV.GlobalSettings;
using RalsaRa;

namespace RAMV
{
    public partial class CConfigurationDialog : Form
    {
        #region Private methods

        /// <summary>
        /// Fills the callback tab's global IP and port boxes from the CellularSettings singleton
        /// and passes the dialog's LoggedUser to that singleton. A box keeps its current text when
        /// the stored value is null or empty. A FormatException shows the invalid-port message; any
        /// other exception shows its own message under the data-exception caption.
        /// </summary>
        private void InitializeCallbackSettingsTab()
        {
            try
            {   
                // Retrieving user callback data and showing it in the tab
                oCellularSettings = CellularSettings.GetInstance();
                // objWSStateinfo keeps a reference to the same details object that the two boxes
                // are filled from below.
                objWSStateinfo = oCellularSettings.CellularDetails;           
                if (oCellularSettings != null && oCellularSettings.CellularDetails != null)
                {
                    oCellularSettings.LoggedUser = LoggedUser;
                    // IP and port are checked separately, so one can be filled while the other
                    // keeps its designer text.
                    if (!string.IsNullOrEmpty(oCellularSettings.CellularDetails.GlobalIP))
                    {
                        txtCBSGlobalExposedIP.Text = oCellularSettings.CellularDetails.GlobalIP;
                    }

                    if (!string.IsNullOrEmpty(oCellularSettings.CellularDetails.GlobalPort))
                    {
                        txtCBSGlobalExposedAddressPort.Text = oCellularSettings.CellularDetails.GlobalPort;
                    }
                }
            }
            catch (FormatException)
            {
                // The FormatException is reported as a port-format problem whichever statement
                // raised it.
                CMessageBox.Show(m_oResourceManger.GetResourceString(
                            ID.MSG_PORT_FORMAT_INVALID, ID.PORT_FORMAT_INVALID), m_oResourceManger.GetResourceString(CommonConstants.EMPTY_STRING, ID.DATA_EXCEPTION),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception Exp)
            {
                // Other exceptions are only shown to the user; the tab stays open with whatever
                // values were filled before the failure.
                CMessageBox.Show(Exp.Message, m_oResourceManger.GetResourceString(CommonConstants.EMPTY_STRING, ID.DATA_EXCEPTION),
                          MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    

        /// <summary>
        /// Method to initialize Network Protocol Tab.
        /// </summary>
        private void InitializeNetworkProtocolTab()
        {
            // Reads the stored network protocol number from the client registry key and checks the
            // matching radio button. This is the read side of the value that UpdateTabData writes
            // when m_bDirtybNetworkProtocol is set.
            try
            {
                // When the registry key is absent this stays 0, and the chain below maps 0 to the
                // option whose enum value is 0, or to UDP only if none matches.
                int nProtocol = 0;
                try
                {
                    RegistryKey prRegF = Registry.LocalMachine.OpenSubKey(MachineRegKeyPath.strRamvClient);
                    if (prRegF != null)
                    {
                        // GetValue falls back to eUDPOnly when the value name is missing. Because
                        // the value is stored as a decimal string, it goes through ToString and
                        // Int32.Parse; text that is not a number throws, and the inner catch falls
                        // back to UDP only.
                        nProtocol = Int32.Parse(prRegF.GetValue(RegKeyType.strNetworkProtocol, (int)NetworkProtocolStatus.eUDPOnly).ToString());
                    }
                }
                catch { nProtocol = (int)NetworkProtocolStatus.eUDPOnly; }

                // Only the three known enum values select their own button; the order of the
                // checks does not matter because they are exclusive.
                if (nProtocol == (int)NetworkProtocolStatus.eTCPOnly)
                {
                    rbtnNetworkProtocolTCPonly.Checked = true;
                }
                else if (nProtocol == (int)NetworkProtocolStatus.eTCPwithFallbackToUDP)
                {
                    rbtnNetworkProtocolTCPwithfallbacktoUDP.Checked = true;
                }
                else if (nProtocol == (int)NetworkProtocolStatus.eUDPOnly)
                {
                    rbtnNetworkProtocolUDPonly.Checked = true;
                }
                else
                {
                    // Any unknown number also shows UDP only. This matches the save path, which
                    // writes UDP only when no button is checked.
                    rbtnNetworkProtocolUDPonly.Checked = true;
                }
            }
            catch (Exception)
            {
                //Do nothing..
            }
        }

        /// <summary>
        /// Changes made in User Interface have to be save to Databases. This function is
        /// called after OK is pressed in the Tab page.
        /// </summary>
        /// <returns></returns>
        private int UpdateTabData()
        {
            // Cleared on each call, so a failure from an earlier OK press does not carry over.
            // Only the dealer-info, web-proxy, callback-options, password-policy and
            // reporting-destination updaters can set it below.
            bValidationFailed = false;
                        
            // m_bVisibility and a non-null oSecuritySettings together gate every tab updater in
            // this block. The file-location, colour, registry-flag, protocol and online-service
            // saves after the block do not depend on m_bVisibility.
            if (m_bVisibility && oSecuritySettings != null)
            {
                if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.eUOMModemSettingsTab))
                {
                    if (GlobalSettings.CUOMSettings.bShowUOM)
                    {
                        // The UOM modem update is the only one that stops the whole save: a -1
                        // returns before any other tab, registry value or online-service key is
                        // written. The other failing updaters only set bValidationFailed, so the
                        // remaining tabs still save.
                        if (UpdateUOMModemTabData() == -1)
                        {
                            return -1;
                        }
                    }
                }

                if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.eCallBackSettingsTab))
                {
                    // The plain updaters here return nothing, so their problems cannot turn into a
                    // -1 from this method.
                    UpdateCBSTabData();
                }

                if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.eActivityLogSetupTab))
                {
                    UpdateActivityLogTabData();
                }

                if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.eDatalockSetupTab))
                {
                    UpdateDatalockTabData();
                }

                if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.eEncryptionSetupTab))
                {
                    UpdateEncryptionTabData();
                }

                if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.ePermissionMapTab))
                {
                    UpdateSecurityTabData();
                }

                if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.eCommunicationsTab))
                {
                    UpdateCommunicationsTabData();
                }

                if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.eModemSetupTab))
                {
                    UpdateModemTabData();
                }

                if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.eVPNSettingsTab))
                {
                    UpdateVPNTabData();
                }

                if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.eCellularTab))
                {
                    UpdateCellularTab();
                }

                if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.eDealerInfoTab))
                {
                    // A dealer-info failure leaves m_bDirtyDealerInfo set, so the next OK press
                    // retries it.
                    if (UpdateDealerInfoTabData() == -1)
                    {
                        bValidationFailed = true;
                    }
                }
                if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.eWebProxyTab))
                {
                    if (UpdateWebProxyTabData() == -1)
                    {
                        bValidationFailed = true;
                    }
                }
                if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.eCallbackOptionsTab))
                {
                    if (UpdateCallBackSettingsTabData() == -1)
                    {
                        bValidationFailed = true;
                    }
                }
                if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.ePasswordPolicySettingsTab))
                {
                    if (UpdatePasswordPolicyTabData() == -1)
                    {
                        bValidationFailed = true;
                    }
                }
                if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.eEncryptionSetupTab))
                {
                    if (UpdateReportingDestinationTabData() == -1)
                    {
                        bValidationFailed = true;
                    }
                }
            }

            // With no security settings object at all, file locations are saved without a
            // permission check; with one, only when eFileLocationTab is allowed.
            if (oSecuritySettings != null)
            {
                if (oSecuritySettings.OperationAllowed(ConfigurationSettings.SecuredOperations.eFileLocationTab))
                {
                    UpdateFileLocatonsTabData();
                }
            }
            else
            {
                UpdateFileLocatonsTabData();
            }

            // The colours checkbox is stored as the folder value "1" or "0".
            short nShowColors = 0;
            if (chkShowColors.Checked)
            {
                nShowColors = 1;
            }

            GlobalSettings.CGlobalSettings.SetFolderValue(GlobalSettings.FolderType.COLORINSTORAGES, nShowColors.ToString());

            // The key is opened writable; when it does not exist, OpenSubKey returns null and both
            // flags below keep their previous values.
            RegistryKey oReg = Registry.LocalMachine.OpenSubKey(MachineRegKeyPath.strGlobalSettings, true);

            if (oReg != null)
            {
                if (chkConf.Checked)
                {
                    // Both flags are stored as the strings "1" and "0", not as DWORDs.
                    oReg.SetValue(RegKeyType.strNotAccessEditConfig, "1");
                }
                else
                {
                    oReg.SetValue(RegKeyType.strNotAccessEditConfig, "0");
                }

                if (chkExpertMode.Checked)
                {
                    oReg.SetValue(RegKeyType.strExpertMode, "1");
                }
                else
                {
                    oReg.SetValue(RegKeyType.strExpertMode, "0");
                }
            }


            // The protocol is written only after its radio buttons changed. Any failure is
            // ignored, and the finally clears the dirty flag anyway, so a failed write is not
            // retried on the next OK press.
            if (m_bDirtybNetworkProtocol)
            {
                try
                {
                    RegistryKey oMainConfigReg = Registry.LocalMachine.OpenSubKey(MachineRegKeyPath.strRamvClient, true);

                    if (oMainConfigReg != null)
                    {
                        // The enum value is stored as a decimal string, which
                        // InitializeNetworkProtocolTab parses back with Int32.Parse.
                        if (rbtnNetworkProtocolTCPonly.Checked)
                        {
                            oMainConfigReg.SetValue(RegKeyType.strNetworkProtocol, ((int)NetworkProtocolStatus.eTCPOnly).ToString());
                        }
                        else if (rbtnNetworkProtocolTCPwithfallbacktoUDP.Checked)
                        {
                            oMainConfigReg.SetValue(RegKeyType.strNetworkProtocol, ((int)NetworkProtocolStatus.eTCPwithFallbackToUDP).ToString());
                        }
                        else if (rbtnNetworkProtocolUDPonly.Checked)
                        {
                            oMainConfigReg.SetValue(RegKeyType.strNetworkProtocol, ((int)NetworkProtocolStatus.eUDPOnly).ToString());
                        }
                        else
                        {
                            oMainConfigReg.SetValue(RegKeyType.strNetworkProtocol, ((int)NetworkProtocolStatus.eUDPOnly).ToString());
                        }
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    m_bDirtybNetworkProtocol = false;
                }
            }

            if (m_bDirtyOnlineServices)
            {
                // The UI thread keeps processing messages until the save finishes. Any exception
                // here is swallowed, and the flag is still cleared.
                try
                {
                    // The checkbox decides whether SaveOnlineServiceKeyAsync stores RegisterData
                    // as "YES" or "NO"; the key itself is taken from txt_customer_id in both
                    // cases.
                    if (ckenableCiamLogin.Checked)
                    {
                        WaitWithMessagePump(SaveOnlineServiceKeyAsync(true));

                    }
                    else
                    {
                        WaitWithMessagePump(SaveOnlineServiceKeyAsync(false));
                    }


                }
                catch (Exception)
                {
                }
                finally
                {
                    m_bDirtyOnlineServices = false;
                }
            }


            // The result is -1 when any validating updater failed, even though every other
            // permitted tab has already been saved by this point.
            if (bValidationFailed)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Waits for the task while still processing UI messages, so continuations posted to
        /// the UI thread can run.
        /// </summary>
        private static void WaitWithMessagePump(Task oTask)
        {
            // Polls the task instead of blocking on it. Application.DoEvents runs pending window
            // messages, including the continuation that the await in SaveOnlineServiceKeyAsync
            // posts back to the UI synchronization context. A plain Wait on the UI thread would
            // keep that continuation from ever running.
            while (!oTask.IsCompleted)
            {
                Application.DoEvents();
                // Thread.Yield only gives up the rest of the time slice to another ready thread;
                // the loop keeps polling until IsCompleted is true.
                Thread.Yield();
            }
            // The task is already complete here. Wait only rethrows a fault, wrapped in an
            // AggregateException, which UpdateTabData's catch absorbs.
            oTask.Wait();
        }

        /// <summary>
        /// Update the values for Modem Tab in Databases.
        /// </summary>
        private void UpdateModemTabData()
        {
            // Writes the selected COM port, the modem init and reset strings, and the busy-retry
            // count. Only the string part depends on m_bDirtyModem.
            if (oModemSettings != null)
            {
                // The combo box index is zero-based, so index 0 is stored as COM port 1.
                oModemSettings.COMPort = cmbCommunicationsPort.SelectedIndex + 1;

                if (m_bDirtyModem)
                {
                    Int16 nGroupIndex = 0;

                    foreach (System.Data.DataRow oRow in oModemDataTable.Rows)
                    {
                        // The group-name column holds the group number as text, and Int16.Parse
                        // turns it into the index used by GroupItems. Text that is not a number
                        // throws out of this method, which has no catch.
                        nGroupIndex = Int16.Parse((string)oRow[moden_setup_fld_group_name]);
                        oModemSettings.GroupItems(nGroupIndex).InitString = (string)oRow[mode_settings_list_fld_init];
                        oModemSettings.GroupItems(nGroupIndex).ResetString = (string)oRow[mode_settings_list_fld_reset];

                        // A CSupportedPanels object is initialized for the row's group, and every
                        // panel ID it lists gets the same init and reset strings as the group, so
                        // panel entries follow their group's edit.
                        CSupportedPanels oPanel = new CSupportedPanels();

                        oPanel.GroupID = nGroupIndex;
                        oPanel.Initialize();

                        for (short cnt = 0; cnt < oPanel.Count; cnt++)
                        {
                            oModemSettings.Items(oPanel.GetSupportedPanelsID(cnt)).InitString = (string)oRow[mode_settings_list_fld_init];
                            oModemSettings.Items(oPanel.GetSupportedPanelsID(cnt)).ResetString = (string)oRow[mode_settings_list_fld_reset];
                        }
                    }
                    
                    // The modem settings are saved once, after all rows have been copied.
                    oModemSettings.Update();
                }
            }

            if (oCommunicationSettings != null)
            {
                // A checked disable box stores 0 retries; otherwise NumOfRetryForBusyUI is copied
                // back into NumOfRetryForBusy.
                if (chkModembusyDisable.Checked)
                {
                    oCommunicationSettings.NumOfRetryForBusy = 0;
                }
                else
                {
                    oCommunicationSettings.NumOfRetryForBusy = oCommunicationSettings.NumOfRetryForBusyUI;
                }

                // The communication settings are saved on every call, whether or not anything
                // changed.
                oCommunicationSettings.Update();
            }
        }


        /// <summary>
        /// Update the Security Tab values in Databases.
        /// </summary>
        private void UpdateSecurityTabData()
        {
            // When the permission grid was edited, each row's number column selects an operation
            // entry and its access column becomes that entry's MinimumLevel, followed by one
            // Update. oSecuritySettings is not checked for null here, because UpdateTabData only
            // calls this method after checking it. A non-numeric cell throws out of this method.
            Int16 nOperationIndex = 0;

            if (m_bDirtySecurity)
            {
                foreach (System.Data.DataRow oRow in oSecurityDataTable.Rows)
                {
                    nOperationIndex = Int16.Parse((string)oRow[DataBaseManager.CDataBaseConstants.security_list_fld_num]);
                    oSecuritySettings.Items(nOperationIndex).MinimumLevel = Int16.Parse(oRow[security_fld_access].ToString());
                }

                oSecuritySettings.Update();
            }
        }

           
        /// <summary>
        /// Changes in the File Locations is updated to Database.
        /// </summary>
        private void UpdateFileLocatonsTabData()
        {
            // When the database location changed, this method writes several things. Under the
            // MAPV settings key it stores the database path's drive letter and network name. It
            // then stores the database type, server, database name, login and encrypted password
            // as folder values. It marks the application for logout and keeps the server-name
            // history in the user registry.
            Int32 nOperationValue = 0;
            if (m_bDirtyFileLocation)
            {
                //Saving values in Registry to access MAPV Network
                string strSelectedNetwork = CommonConstants.strDRIVE_DEFAULT;
                string strSelectedNetworkName = CommonConstants.EMPTY_STRING;
                string strDirectory = CommonConstants.EMPTY_STRING;
                string strDBPath;
                try
                {
                    RegistryKey prReg = Registry.LocalMachine.OpenSubKey(MachineRegKeyPath.strMapvSettings, true);
                    strDirectory = CGlobalSettings.GetFolderValue(FolderType.VIPERDB_PATH);
                    // The first character of the folder value is treated as the drive letter. An
                    // empty path makes Substring throw, and the empty catch below then skips both
                    // MAPV values.
                    strSelectedNetwork = strDirectory.Substring(0, 1);

                    if (strSelectedNetwork != CommonConstants.strDRIVE_LOCAL)
                    {
                        Int32 nLength = 200;
                        StringBuilder ppszUNCPath = new StringBuilder(nLength);

                        // A mapped drive is resolved to its UNC name from the two-character drive
                        // prefix, such as "X:", into a buffer of up to 200 characters. If that call
                        // fails, the full path is stored as is.
                        Int32 nResult = WNetGetConnection(strDirectory.Substring(0, 2), ppszUNCPath, ref nLength);
                        // WNetGetConnection returns 0 on success, and only then does the buffer
                        // hold the UNC name.
                        strSelectedNetworkName = (nResult == 0) ? ppszUNCPath.ToString() : strDirectory;
                    }
                    else
                    {
                        strSelectedNetworkName = strDirectory;
                    }

                    // If the MAPV key could not be opened, prReg is null, this line throws, and
                    // the catch below skips both writes; the folder values that follow are still
                    // saved.
                    prReg.SetValue(RegKeyType.strMAPVNetwork, strSelectedNetwork);
                    prReg.SetValue(RegKeyType.strMapvName, strSelectedNetworkName);
                }
                catch
                {
                }
                

                // Updating in registry

                nOperationValue = 1;

                CGlobalSettings.SetFolderValue(FolderType.DBTYPE, cboDBType.Text);
                CGlobalSettings.SetFolderValue(FolderType.SERVERNAME, cboSQLServerName.Text.Trim());
                CGlobalSettings.SetFolderValue(FolderType.SQLDATABASENAME, txtDatabaseName.Text.Trim());
                CGlobalSettings.SetFolderValue(FolderType.LOGINNAME, txtUserName.Text.Trim());
                // The password is encrypted with CCrypt before it is stored; strDBPath holds that
                // encrypted text, not a path.
                strDBPath = new CCrypt().EncryptString(txtPassword.Text);
                CGlobalSettings.SetFolderValue(FolderType.PASSWORD, strDBPath);

                if (nOperationValue != 0)
                {
                    // m_bLogoutApp is set, and when m_bVisibility is set an activity-log entry
                    // about reconnecting to the new database is written for LoggedUser.
                    m_bLogoutApp = true;

                    if (m_bVisibility)
                    {
                        CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.eConnectionToOtherDBID,
                        LoggedUser, m_oResourceManger.GetResourceString(ID.MSG_RECONNECT_TO_NEW_DB, ID.STR_RECONNECT_TO_NEW_DB));
                    }
                }

                

                // Keeps a most-recent-first list of server names. The current name is inserted at
                // index 0, and later entries that match it ignoring case are removed. The i--
                // re-examines the item that shifted into that slot. Example: items B, A with text
                // "a" become a, B, A; slots 0 and 1 are written, A is removed, and the list ends
                // as a, B.
                cboSQLServerName.Items.Insert(0, cboSQLServerName.Text.Trim());

                for (int i = 0; i < 8 && i < cboSQLServerName.Items.Count; i++)
                {
                    if ((cboSQLServerName.Items[i].ToString().ToUpper() == cboSQLServerName.Text.Trim().ToUpper())
                         && i != 0)
                    {
                        cboSQLServerName.Items.RemoveAt(i);
                        i--;
                        continue;
                    }

                    // Each kept entry is written under strDBServerPath plus its index, so the
                    // slots are 0 to 7.
                    CGlobalSettings.WriteUserConfigRegKey(MachineRegKeyPath.strViperDatabaseKey,
                       RegKeyType.strDBServerPath + i.ToString(), cboSQLServerName.Items[i].ToString());
                }

                // There is a lot of overhead in setting value of the database control here, so I have put a work around.
                // basically, if we have a changed value here, then after receiving a message in the parent window to set 
                // the modified settings back to the database, it will use this variable to determine which control (tab) 
                // has been changed.
                bool m_bDirtyTempDatabaseLocationValue = m_bDirtyFileLocation;
                // The text is reset to the first entry, which is the trimmed name just inserted.
                // The flag is copied before this line and restored after it, so any change handler
                // that sets or clears m_bDirtyFileLocation has no lasting effect.
                cboSQLServerName.Text = cboSQLServerName.Items[0].ToString();
                m_bDirtyFileLocation = m_bDirtyTempDatabaseLocationValue;

                // The stored count is the combo box's full item count after duplicates were
                // removed.
                CGlobalSettings.WriteUserConfigRegKey(MachineRegKeyPath.strViperDatabaseKey,
                        RegKeyType.strDBServerPathCount, cboSQLServerName.Items.Count.ToString());
                
                //Setting Perfect Flow Registry value for Authentication
                /* This is done to set the dfault SQL Server Authentication option default value, based on which
                 * the Database update service will pull and restore the SQL_Logins properly inhibiting Database  
                 * Update issues in the startup. 
                 * Default Authentication value - SQL_LOGIN [1].
                 * For Windows_Authentication - Windows Login [0]. */
                CUOMSettings.WriteRegistry(MachineRegKeyPath.strPerfectFlowClient, RegKeyType.strAuthentication, cboAuthentication.SelectedIndex.ToString());

                // The activity summary is reloaded and the upgrade button enabled after the new
                // location has been saved.
                LoadLastActivitySummary();
                btnUpgrade.Enabled = true;         
            }
        }

        /// <summary>
        /// Update the values to DB for Datalock tab.
        /// </summary>
        private void UpdateDatalockTabData()
        {
            // When the datalock grid was edited, each row's number column selects an entry. The
            // name is copied, the type text is converted by DatalockType, and the value is
            // encrypted with m_oEncryption before storing. A single Update saves all rows.
            if (oDatalockSettings != null)
            {
                Int16 nOperationIndex = 0;

                if (m_bDirtyDatalock)
                {
                    foreach (System.Data.DataRow oRow in oDatalockDataTable.Rows)
                    {
                        nOperationIndex = Int16.Parse(oRow[CDataBaseConstants.security_list_fld_num].ToString());
                        oDatalockSettings.Items(nOperationIndex).Name = (string)oRow[security_list_fld_op_name];
                        oDatalockSettings.Items(nOperationIndex).Type = this.DatalockType((string)oRow[datalock_fld_type]);
                        // The value cell goes through ToString, so a DBNull cell is encrypted as
                        // an empty string instead of throwing.
                        oDatalockSettings.Items(nOperationIndex).Value = m_oEncryption.EncryptString(oRow[datalock_fld_value].ToString());
                    }

                    oDatalockSettings.Update();
                }
            }
        }

        /// <summary>
        /// Update the values for Encrypion tab to databases. 
        /// </summary>
        private void UpdateEncryptionTabData()
        {
            // Works like the datalock save, but with no type column; it finishes with UpdateData
            // instead of Update.
            if (oEncryptionSettings != null)
            {
                Int16 nOperationIndex = 0;

                if (m_bDirtyEncryption)
                {
                    foreach (System.Data.DataRow oRow in oEncryptionDataTable.Rows)
                    {
                        nOperationIndex = Int16.Parse(oRow[CDataBaseConstants.security_list_fld_num].ToString());
                        oEncryptionSettings.Items(nOperationIndex).Name = (string)oRow[security_list_fld_op_name];
                        // The value cell is cast to string, so a DBNull cell throws
                        // InvalidCastException here, unlike the ToString used in the datalock
                        // save.
                        oEncryptionSettings.Items(nOperationIndex).Value = m_oEncryption.EncryptString((string)oRow[encryption_fld_value]);
                    }

                    oEncryptionSettings.UpdateData();
                }
            }
        }



        /// <summary>
        /// Update the values for Dealer Info tab to database and also to the Dealer Management Service(SAP).
        /// </summary>
        /// <returns></returns>
        private int UpdateDealerInfoTabData()
        {

            // Validates and saves the dealer form, then hands the stored record to
            // UpdateOrSyncServerDealerInfo. It returns -1 when a required field is missing, the
            // e-mail does not match, or an exception occurs; in each of those cases DialogResult
            // is set to None so the dialog stays open. It returns 0 when nothing was dirty or the
            // save and sync finished.
            try
            {
                // The wait cursor is put back to Default in the finally on every path, including
                // the early returns.
                this.Cursor = Cursors.WaitCursor;
                if (m_bDirtyDealerInfo)
                {
                    CDatabaseManager oDatabaseManager = CDatabaseManager.GetInstance();
                    CLogFileManager DLFM = CLogFileManager.GetInstance();
                    DLFM.WriteLog(ID.LOGIN_DCSUPDATES_FORM, ID.LOGIN_DCSUPDATES_SECTION, ID.LOGIN_DCSUPDATES_INPROGRESS);
                    // The note is cleared first, so ControlLocationReset and the sync step start
                    // from an empty message.
                    lblDealerNote.Text = "";

                    DataTable oDealerInfo = oDatabaseManager.GetDataTable(TableType.RSCDealerInfo);
                    CRASDealerInfoData dealerInfoDB = CRASDealerInfoData.Create();
                    
                    if (oDealerInfo != null)
                    {
                        // The stored dealer row is loaded first, so the ID and any fields not on
                        // the form are kept. An empty table makes Rows[0] throw, and the catch
                        // below reports it.
                        dealerInfoDB.LoadData(oDealerInfo.Rows[0]);
                    }

                    // When pulling from the installer is chosen, the form is neither validated nor
                    // saved here; the server copy replaces it during the sync step.
                    if (!rbFromInstaller.Checked)
                    {
                        bool isMatched = true;
                        if (!String.IsNullOrEmpty(txtEmail.Text))
                        {
                            // The e-mail is optional: an empty box counts as matched, and only
                            // non-empty text is checked against REGULAR_EXPRESSION, ignoring case.
                            isMatched = System.Text.RegularExpressions.Regex.IsMatch(txtEmail.Text, CDataBaseConstants.REGULAR_EXPRESSION, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        }

                        if ((txtDealerName.Text == String.Empty) || (txtPhoneNumber.Text == String.Empty)
                            || !isMatched)
                        {
                            // data validation needs to be done for the required fields (Dealer Name and Phone number)
                            DialogResult = DialogResult.None;

                            // A missing name or phone takes precedence; a bad e-mail is then
                            // appended on a second line instead of replacing that message.
                            if ((txtDealerName.Text == String.Empty) || (txtPhoneNumber.Text == String.Empty))
                            {
                                lblDealerNote.Text = m_oResourceManger.GetResourceString(ID.MSG_DEALER_NAME_PHONE_REQUIRED, 
                                    ID.DEALER_NAME_PHONE_REQUIRED);
                                lblDealerNote.ForeColor = Color.Red;

                                if (!isMatched)
                                    lblDealerNote.Text += System.Environment.NewLine + CDataBaseConstants.INVALID_MAIL_ID;

                                ControlLocationReset();
                                return -1;
                            }                            
                            else if (!isMatched) 
                            {
                                lblDealerNote.Text = CDataBaseConstants.INVALID_MAIL_ID;
                                lblDealerNote.ForeColor = Color.Red;
                                ControlLocationReset();
                                return -1;
                            }                            
                            return -1;
                        }

                        
                        dealerInfoDB.Name = txtDealerName.Text;
                        dealerInfoDB.ContactName = txtContactName.Text;
                        dealerInfoDB.Address = txtAddress.Text;
                        dealerInfoDB.Email = txtEmail.Text;
                        dealerInfoDB.Phone = txtPhoneNumber.Text;
                        dealerInfoDB.WebSite = txtWebsite.Text;
                        dealerInfoDB.Address2 = txtAddress2.Text;
                        dealerInfoDB.City = txtCity.Text;
                        dealerInfoDB.State = txtState.Text;
                        dealerInfoDB.Country = txtCountry.Text;
                        dealerInfoDB.PostalCode = txtPostalCode.Text;
                        
                        // When a logo is held, image_Size is updated from its length, and the push
                        // step later uses it to enforce the size limit.
                        if (dealerLogoByteArray != null)
                        {
                            dealerInfoDB.LogoByteArray = dealerLogoByteArray;
                            image_Size = dealerInfoDB.LogoByteArray.Length;
                        }
                        else
                        {
                            dealerInfoDB.LogoByteArray = null;
                        }
                        // A record ID of -1 is replaced by 1 before SetRecord.
                        if (dealerInfoDB.ID == -1)
                            dealerInfoDB.ID = 1;

                        CDatabaseManager.GetInstance().SetRecord(DataType.RSCDealer, dealerInfoDB);
                    }

                    // The activity-log entry is written for both pull and push, before the server
                    // step runs.
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.eRASDealerInfoChanges, LoggedUser,
                        m_oResourceManger.GetResourceString(ID.MSG_DEALER_INFO_CHANGE_ACTIVITYLOG, ID.DEALER_INFO_CHANGE_ACTIVITYLOG)); 

                   
                    // UpdateOrSyncServerDealerInfo catches its own exceptions and reports through
                    // lblDealerNote or CErrorLog, so server problems never make this method return
                    // -1.
                    UpdateOrSyncServerDealerInfo(dealerInfoDB);
                    // Both radio buttons are cleared and the dirty flag reset, so the next server
                    // exchange needs a fresh choice.
                    rbFromInstaller.Checked = false;
                    rbToInstaller.Checked = false;
                    m_bDirtyDealerInfo = false;
                    ControlLocationReset();
                    DLFM.WriteLog(ID.UPDATE_DEALER_DATA_FORM, ID.UPDATE_DEALER_DATA_SECTION, ID.LOGIN_DCSUPDATES_UPDATED);
                }
            }
            catch (Exception exc)
            {
                // The error box, the switch to the dealer tab and the focus change happen only
                // while bValidationFailed is false.
                if (!bValidationFailed)
                {
                    CMessageBox.Show(exc.Message, m_oResourceManger.GetResourceString(CommonConstants.EMPTY_STRING, ID.DATA_EXCEPTION),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbMasterConfig.SelectedTab = tbpGlobalToAllAccounts;
                    tbGlobalToAllAccounts.SelectedTab = tbpDealerInfo;

                    if (String.IsNullOrEmpty(txtDealerName.Text.ToString()))
                        txtDealerName.Focus();
                    else
                        txtPhoneNumber.Focus();
                }
                rbFromInstaller.Checked = false;
                rbToInstaller.Checked = false;
                // The flag is set back to true so the next OK press tries the save again.
                m_bDirtyDealerInfo = true;
                DialogResult = DialogResult.None; // Set focus to the form once again
                return -1;
            }
            finally
            {
                this.Cursor = Cursors.Default;

            }
           return 0;
        }

        /// <summary>
        /// Places the two installer radio buttons at one of two fixed positions. The lower pair is
        /// used whenever lblDealerNote shows text, so callers must set or clear the note before
        /// calling this.
        /// </summary>
        private void ControlLocationReset()
        {
            if (String.IsNullOrEmpty(lblDealerNote.Text))
            {
                rbFromInstaller.Location = new Point(9, 23);
                rbToInstaller.Location = new Point(9, 45);
            }
            else
            {
                rbFromInstaller.Location = new Point(9, 44);
                rbToInstaller.Location = new Point(9, 63);
            }
        }
        
        /// <summary>
        /// Exchanges dealer data with the server only when RPSManager reports OSKMapped; otherwise
        /// it does nothing. One radio button must be checked: rbFromInstaller pulls the server
        /// record into the form and the local table, and the other option pushes the stored local
        /// record. Every result is logged and shown in lblDealerNote, green for success and red for
        /// failure.
        /// </summary>
        private void UpdateOrSyncServerDealerInfo(CRASDealerInfoData dealerInfoDB)
        {
            CDatabaseManager oDatabaseManager = CDatabaseManager.GetInstance();
            CLogFileManager DLFM = CLogFileManager.GetInstance();
            try
            {
                /* 1. Connecting to OIAM, and pinging CustmerManagement service applicaiton name to validate the status.
                *  2. If customer Management status for the OIAM is success, then the data is pushed to the server, If not,
                *  data is saved to the RAS database and will be pushed to the server when the application
                *  runs at a later point of time.  */

                DataTable dtRPSManager = oDatabaseManager.GetDataTable(TableType.RPSManager);
                RPSManager objRpsManager = RPSManager.GetInstance();
                // The RPSManager singleton is refreshed from the first row of its table; an empty
                // table throws, and the general catch at the end only logs it.
                objRpsManager.LoadData(dtRPSManager.Rows[0]);

                if (objRpsManager.OSKMapped)
                {
                    if (!rbToInstaller.Checked && !rbFromInstaller.Checked)
                    {
                        lblDealerNote.Text = m_oResourceManger.GetResourceString(ID.MSG_PULL_PUSH_BUTTON, ID.PULL_PUSH_BUTTON_NOT_SELECTED);
                        lblDealerNote.ForeColor = Color.Red;
                        // Returning here leaves the red note in place, and the caller still clears
                        // the dirty flag and both radio buttons.
                        return;
                    }
                    var objDealerHandler = new DealerServiceHandler();

                    DataTable oDealerInfo = oDatabaseManager.GetDataTable(TableType.RSCDealerInfo);

                    if (oDealerInfo != null)
                    {
                        // The record is reloaded from the table, so on a push it carries exactly
                        // what the caller just stored.
                        dealerInfoDB.LoadData(oDealerInfo.Rows[0]);
                    }

                    // The dealer and customer IDs from RPSManager are added so the server lookup
                    // and update can find this dealer.
                    dealerInfoDB.SapDealerID = objRpsManager.DealerID;
                    dealerInfoDB.SapCustomerID = objRpsManager.CustomerID;
                    bool boolPingCustomerManagerSVC = false;
                    bool boolCheckInternetavailability = false;
                    CRASDealerInfoData dealerInfoFromServer = null;
                    // Parallel.Invoke runs the internet check, the service ping and the server
                    // lookup, possibly at the same time, and waits for all three. The lookup
                    // therefore runs even when the other two fail. Exceptions from any delegate
                    // come back wrapped in an AggregateException, which is handled below.
                    Parallel.Invoke(() => boolCheckInternetavailability = CheckInternetConnectivity(),
                                     () => boolPingCustomerManagerSVC = objDealerHandler.PingCustomerManagement(),
                                     () => dealerInfoFromServer = objDealerHandler.GetDealerInfo(dealerInfoDB));

                    // The internet result is checked first, then the service ping, and only then
                    // the chosen direction, so each failure has its own message.
                    if (boolCheckInternetavailability)
                    {
                        DLFM.WriteLog(ID.UPDATE_DEALER_DATA_FORM, ID.UPDATE_DEALER_DATA_SECTION, ID.INTERNET_AVAILABLE);
                        if (boolPingCustomerManagerSVC)
                        {
                            DLFM.WriteLog(ID.UPDATE_DEALER_DATA_FORM, ID.UPDATE_DEALER_DATA_SECTION, ID.CUSTOMERMANAGEMENT_SERVICE_STATUS_SUCESS);
                            if (rbFromInstaller.Checked)
                            {
                                DLFM.WriteLog(ID.UPDATE_DEALER_DATA_FORM, ID.UPDATE_DEALER_DATA_SECTION, ID.PULL_FROM_INSTALLER);
                                if (dealerInfoFromServer != null)
                                {
                                    DLFM.WriteLog(ID.UPDATE_DEALER_DATA_FORM, ID.UPDATE_DEALERINFO_FROMSERVER, ID.DEALERINFO_IN_SERVER);
                                    LoadServerDealerFields(dealerInfoFromServer);
                                    // On a pull, the server record fills both the read-only server
                                    // labels and the editable local fields.
                                    LoadLocalDealerFields(dealerInfoFromServer);

                                    // The server record takes the local row's ID, or 1 when that
                                    // is -1, so SetRecord overwrites the same row.
                                    if (dealerInfoDB.ID == -1)
                                        dealerInfoFromServer.ID = 1;
                                    else
                                        dealerInfoFromServer.ID = dealerInfoDB.ID;

                                    CDatabaseManager.GetInstance().SetRecord(DataType.RSCDealer, dealerInfoFromServer);
                                    DLFM.WriteLog(ID.UPDATE_DEALER_DATA_FORM, ID.UPDATE_DEALERINFO_FROMSERVER, ID.UPDATED_RAS_DEALER_DATA);
                                    rbFromInstaller.Enabled = true;
                                    lblDealerNote.Text = m_oResourceManger.GetResourceString(ID.MSG_DEALERINFO_SAVED_SUCCESS,
                                                                                            ID.DEALERINFO_SAVED_SUCCESS_MSG);
                                    lblDealerNote.ForeColor = Color.Green;
                                }
                                else
                                {
                                    DLFM.WriteLog(ID.UPDATE_DEALER_DATA_FORM, ID.UPDATE_DEALER_DATA_SECTION, ID.DEALER_INFO_FROM_SERVER_NULL);
                                    lblDealerNote.Text = m_oResourceManger.GetResourceString(ID.MSG_DEALERINFO_NOT_FOUND,
                                                                                            ID.DEALERINFO_NOT_FOUND_IN_SERVER);
                                    lblDealerNote.ForeColor = Color.Red;
                                }
                            }
                            else
                            {
                                DLFM.WriteLog(ID.UPDATE_DEALER_DATA_FORM, ID.UPDATE_DEALER_DATA_SECTION, ID.PUSH_TO_INSTALLER);
                                // A push is refused when image_Size is above 15360 bytes, which is
                                // 15 × 1024, the same limit LoadLocalDealerFields uses for
                                // resizing. image_Size holds the length of the last logo saved or
                                // loaded.
                                if (image_Size > 15360)
                                {
                                    CMessageBox.Show(ID.MSG_IMAGE_MAX_SIZE, ID.IMAGE_MAX_SIZE);
                                    return;
                                }

                                if (dealerInfoFromServer != null)
                                {
                                    DLFM.WriteLog(ID.UPDATE_DEALER_DATA_FORM, ID.UPDATE_DEALERINFO_FROMSERVER, ID.DATA_AVAILABLE_IN_SERVER);
                                    rbFromInstaller.Enabled = true;
                                    // The server's CustomerID is copied onto the local record
                                    // before it is sent back through UpdateServerDealerInfo.
                                    dealerInfoDB.CustomerID = dealerInfoFromServer.CustomerID;

                                    if (string.IsNullOrEmpty(dealerInfoDB.CustomerID) || dealerInfoFromServer.CustomerID != dealerInfoDB.CustomerID)
                                    {
                                        if (dealerInfoDB.ID == -1)
                                            dealerInfoDB.ID = 1;

                                        CDatabaseManager.GetInstance().SetRecord(DataType.RSCDealer, dealerInfoDB);
                                    }

                                    // When the server already has a record it is updated; when it
                                    // has none, PublishDealerInfo below creates one.
                                    if (objDealerHandler.UpdateServerDealerInfo(dealerInfoDB))
                                    {
                                        DLFM.WriteLog(ID.UPDATE_DEALER_DATA_FORM, ID.UPDATE_DEALER_DATA_SECTION, ID.UPDATED_SERVER_DEALER_DATA);
                                        LoadServerDealerFields(dealerInfoDB);
                                        lblDealerNote.Text = m_oResourceManger.GetResourceString(ID.DEALERINFO_PULL_PUSH_SUCCESS,
                                                                                                 ID.DEALERINFO_UPDATED_SUCCESS_MSG);
                                        lblDealerNote.ForeColor = Color.Green;
                                    }
                                    else
                                    {
                                        DLFM.WriteLog(ID.UPDATE_DEALER_DATA_FORM, ID.UPDATE_DEALER_DATA_SECTION, ID.DATA_COULD_NOT_BE_UPDATED_IN_SERVER);
                                        lblDealerNote.Text = m_oResourceManger.GetResourceString(ID.DEALERINFO_PULL_PUSH_FAILED,
                                                                                                 ID.DEALERINFO_UPDATE_FAILURE_MSG);
                                        lblDealerNote.ForeColor = Color.Red;
                                    }
                                }
                                else
                                {
                                    DLFM.WriteLog(ID.UPDATE_DEALER_DATA_FORM, ID.UPDATE_DEALER_DATA_SECTION, ID.DEALER_INFO_FROM_SERVER_NULL);
                                    // After a successful publish, the server labels show the local
                                    // record that was sent.
                                    if(objDealerHandler.PublishDealerInfo(dealerInfoDB))
                                     {
                                         DLFM.WriteLog(ID.UPDATE_DEALER_DATA_FORM, ID.UPDATE_DEALER_DATA_SECTION, ID.DATA_ADDED_SUCCESSFULLY_SERVER);
                                         LoadServerDealerFields(dealerInfoDB);
                                         rbFromInstaller.Enabled = true;
                                         lblDealerNote.Text = m_oResourceManger.GetResourceString(ID.DEALERINFO_PULL_PUSH_SUCCESS,
                                                                                                 ID.DEALERINFO_UPDATED_SUCCESS_MSG);
                                         lblDealerNote.ForeColor = Color.Green;
                                     }                               
                                     else
                                     {
                                        DLFM.WriteLog(ID.UPDATE_DEALER_DATA_FORM, ID.UPDATE_DEALER_DATA_SECTION, ID.DATA_COULD_NOT_BE_ADDED_IN_SERVER);
                                        lblDealerNote.Text = m_oResourceManger.GetResourceString(ID.DEALERINFO_PULL_PUSH_FAILED,
                                                                                                ID.DEALERINFO_UPDATE_FAILURE_MSG);
                                        lblDealerNote.ForeColor = Color.Red;
                                     }
                                }
                            }
                        }
                        else
                        {
                            DLFM.WriteLog(ID.UPDATE_DEALER_DATA_FORM, ID.UPDATE_DEALER_DATA_SECTION, ID.CUSTOMERMANAGEMENT_SERVICE_STATUS_FAILURE);
                            lblDealerNote.Text = m_oResourceManger.GetResourceString(ID.RPSONLINE_ERROR_MESSAGE,
                                                                                     ID.STR_DEALER_SERVICE_UNAVAILABLE);
                            lblDealerNote.ForeColor = Color.Red;
                        }
                    }
                    else
                    {
                        DLFM.WriteLog(ID.UPDATE_DEALER_DATA_FORM, ID.UPDATE_DEALER_DATA_SECTION, ID.INTERNET_UNAVAILABLE);
                        lblDealerNote.Text = m_oResourceManger.GetResourceString(ID.MSG_INTERNET_CONNECTION, ID.DEALERINFO_SAVED_INTERNET_FAILURE_MSG);
                        lblDealerNote.ForeColor = Color.Red;
                    }
                }
            }
            catch (RalsaRa.RPSOnlineServiceException RPSCloudExc)
            {
                CErrorLog.GetInstance().ShowMessage(RPSCloudExc);      
            }
            catch (AggregateException ex)
            {
                // hasTimeoutInnerException is set for the first inner RPSOnlineServiceException,
                // and only that one is shown. When there is none, the whole aggregate is shown
                // instead.
                bool hasTimeoutInnerException = false;
                foreach (var innerEx in ex.InnerExceptions)
                {
                    if (innerEx is RalsaRa.RPSOnlineServiceException)
                    {
                        hasTimeoutInnerException = true;
                        CErrorLog.GetInstance().ShowMessage(innerEx);
                        break;
                    }
                }
                if (!hasTimeoutInnerException)
                {
                    // Handle other exceptions as usual
                    CErrorLog.GetInstance().ShowMessage(ex);
                }
            }

            catch (Exception exc)
            {
                // Any other exception is written to the log file only, with no message box.
                DLFM.WriteExceptionLog(exc, ID.UPDATE_DEALER_DATA_FORM, ID.UPDATE_DEALER_DATA_SECTION);
            }
        }
        /// <summary>
        /// Copies a dealer record into the editable text boxes and the logo picture box. A logo
        /// larger than 15 × 1024 bytes, or taller or wider than pbLogo, is shown resized to the
        /// size returned by calculateRatio. Otherwise its bytes become dealerLogoByteArray, the
        /// logo the next save will store. Any failure is swallowed, and a logo that cannot be
        /// decoded clears the picture.
        /// </summary>
        private void LoadLocalDealerFields(CRASDealerInfoData dealerInfoDB)
        {
            try
            {

                txtDealerName.Text = dealerInfoDB.Name;
                txtContactName.Text = dealerInfoDB.ContactName;
                txtAddress.Text = dealerInfoDB.Address;
                txtEmail.Text = dealerInfoDB.Email;
                txtPhoneNumber.Text = dealerInfoDB.Phone;
                txtWebsite.Text = dealerInfoDB.WebSite;
                txtAddress2.Text = dealerInfoDB.Address2;
                txtCity.Text = dealerInfoDB.City;
                txtState.Text = dealerInfoDB.State;
                txtCountry.Text = dealerInfoDB.Country;
                txtPostalCode.Text = dealerInfoDB.PostalCode;

                //Logo update
                try
                {
                    if (dealerInfoDB.LogoByteArray != null)
                    {
                        // The bytes are decoded into a Bitmap through a MemoryStream; data that is
                        // not a valid image throws, and the catch clears the picture box.
                        pbLogo.Image = new Bitmap(new System.IO.MemoryStream(dealerInfoDB.LogoByteArray));
                        // image_Size follows the loaded logo so the push size check uses this
                        // length.
                        image_Size = dealerInfoDB.LogoByteArray.Length;
                        Image objImage = pbLogo.Image;

                        try
                        {
                            if (objImage != null)
                            {
                                if (image_Size > 15 * 1024
                                    || (objImage.Height > pbLogo.Height || objImage.Width > pbLogo.Width))
                                {
                                    Int32 Height_New = 0;
                                    Int32 Width_New = 0;

                                    // calculateRatio returns the width first, but ResizeImage
                                    // receives height and then width.
                                    calculateRatio(out Width_New, out Height_New);
                                    pbLogo.Image = ResizeImage(objImage, Height_New, Width_New);
                                }
                                // This condition to assign the image in case of no need of resize
                                else
                                {
                                    // dealerLogoByteArray is updated only here; a resized logo
                                    // leaves it unchanged.
                                    dealerLogoByteArray = dealerInfoDB.LogoByteArray;
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        pbLogo.Image = null;
                    }
                }
                catch (Exception)
                {
                    pbLogo.Image = null;
                }
            }
            catch (Exception)
            {
            }  
        }

        /// <summary>
        /// Shows a dealer record in the read-only server labels and in pbLogoServer. A logo that
        /// cannot be decoded clears the picture, and any other failure is ignored.
        /// </summary>
        private void LoadServerDealerFields(CRASDealerInfoData dealerInfoFromServer)
        {
            try
            {

                lblDealerNameServer.Text = dealerInfoFromServer.Name;
                lblContactNameServer.Text = dealerInfoFromServer.ContactName;
                lblAddress1Server.Text = dealerInfoFromServer.Address;
                lblAddress2Server.Text = dealerInfoFromServer.Address2;
                lblEmailServer.Text = dealerInfoFromServer.Email;
                lblPhoneServer.Text = dealerInfoFromServer.Phone;
                lblWebsiteServer.Text = dealerInfoFromServer.WebSite;
                lblCityServer.Text = dealerInfoFromServer.City;
                lblStateServer.Text = dealerInfoFromServer.State;
                lblCountryServer.Text = dealerInfoFromServer.Country;
                lblPincodeServer.Text = dealerInfoFromServer.PostalCode;

                try
                {
                    if (dealerInfoFromServer.LogoByteArray != null)
                    {
                        pbLogoServer.Image = new Bitmap(new System.IO.MemoryStream(dealerInfoFromServer.LogoByteArray));
                    }
                    else
                    {
                        pbLogoServer.Image = null;
                    }
                }
                catch
                {
                    pbLogoServer.Image = null;
                }
            }
            catch (Exception)
            {
            } 
        }

        /// <summary>
        /// Update the Web Proxy Tab values in database and in registry.
        /// </summary>
        /// <returns></returns>
        private int UpdateWebProxyTabData()
        {
            // The || short-circuits: when UpdateProxyData fails, the operator proxy credentials
            // are not saved at all.
            if (UpdateProxyData() == -1 || UpdateOperatorProxyCredentials() == -1)
            {
                return -1;
            }

            return 0;
        }

        #endregion


        /// <summary>
        /// Pairs a changed online service key with this installation's RPS identifier, then stores
        /// the RegisterData flag. Errors are logged, the last paired key is shown again and the
        /// flag is still stored. The finally block always resets the cursor and the placeholder text.
        /// </summary>
        private async Task SaveOnlineServiceKeyAsync(bool reg_data)
        {
            // The outer try exists only for its finally, which restores the cursor and the
            // placeholder on every path. The inner catch handles the errors.
            try
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    string strOnlineServiceKey = txt_customer_id.Text.Trim();
                    // The placeholder text is treated as no key; the finally puts it back when the
                    // box ends up empty.
                    if (strOnlineServiceKey == "Enter Online Service Key")
                    {
                        strOnlineServiceKey = string.Empty;
                    }
                    RPSManager objRPSManager = RPSManager.GetInstance();
                    // The singleton receives the typed key before any check, so it holds that key
                    // in memory even when pairing later fails.
                    objRPSManager.OnlineServiceKey = strOnlineServiceKey;
                    // onlineservice_key is the last key that paired successfully. When the box
                    // matches it, nothing is sent and only RegisterData is written.
                    if (onlineservice_key != strOnlineServiceKey)
                    {
                        if (!string.IsNullOrEmpty(strOnlineServiceKey))
                        {
                            if (NetworkTest.CheckInternetavailability())
                            {
                                // Keys longer than 256 characters must first pass ValidateOST; a
                                // failure restores the previous key and returns before
                                // RegisterData is written. When m_SapCompanyID is non-empty, it
                                // then becomes both the customer and the dealer ID.
                                if (strOnlineServiceKey.Length > 256)
                                {
                                    // This is the only await in the method, so for shorter keys
                                    // the whole method runs synchronously on the UI thread before
                                    // WaitWithMessagePump starts polling.
                                    if (!await ValidateOST())
                                    {
                                        txt_customer_id.Text = onlineservice_key;
                                        Cursor = Cursors.Arrow;
                                        return;
                                    }
                                    if (!string.IsNullOrEmpty(m_SapCompanyID))
                                    {
                                        objRPSManager.CustomerID = m_SapCompanyID;
                                        objRPSManager.DealerID = m_SapCompanyID;
                                    }
                                }
                                RPSManagerServiceHandler objServiceHandler = new RPSManagerServiceHandler(objRPSManager.OnlineServiceKey);
                                // The service is pinged before pairing, so an unreachable service
                                // gets its own message and the previous key is restored.
                                if (objServiceHandler.PingRPSManagerSVC())
                                {
                                    Cursor = Cursors.WaitCursor;
                                    // Pairing links this installation's RPSIdentifier to the typed
                                    // key; on success the RPSManager record is saved under two
                                    // data types, RPSManager and CiamOSKUpdate.
                                    if (objServiceHandler.PairOSKwithRPSGuid(objRPSManager.RPSIdentifier, objRPSManager.OnlineServiceKey))
                                    {
                                        objRPSManager.OSKMapped = true;
                                        DataBaseManager.CDatabaseManager.GetInstance().SetRecord(DataBaseManager.DataType.RPSManager, objRPSManager);
                                        DataBaseManager.CDatabaseManager.GetInstance().SetRecord(DataBaseManager.DataType.CiamOSKUpdate, objRPSManager);
                                        CMessageBox.Show(m_oResourceManger.GetResourceString("OSK_PAIRING_SUCCESS", "The online service key was paired successfully.")
                                            + Environment.NewLine
                                            + m_oResourceManger.GetResourceString("OSK_PAIRING_SUCCESS_INFO", "The online services are now available."),
                                            "RPS", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        // onlineservice_key changes only after a successful
                                        // pairing, so every failure path can restore the box to
                                        // the previous key.
                                        onlineservice_key = strOnlineServiceKey;
                                        // IsOST records whether the paired key is longer than 256
                                        // characters. A bool passed to SetValue is stored as the
                                        // string "True" or "False".
                                        if (onlineservice_key.Length > 256)
                                        {
                                            try
                                            {
                                                // This is the same registry key under which
                                                // RegisterData is stored below; if it is missing,
                                                // IsOST is simply not written.
                                                RegistryKey ostKey = Registry.LocalMachine.OpenSubKey(@"Software\Robert Ixdalin GmbH\Vector", true);
                                                if (ostKey != null)
                                                {
                                                    ostKey.SetValue("IsOST", true);
                                                }
                                            }
                                            catch (Exception)
                                            {
                                            }
                                        }
                                        else
                                        {
                                            try
                                            {
                                                RegistryKey ostKey = Registry.LocalMachine.OpenSubKey(@"Software\Robert Ixdalin GmbH\Vector", true);
                                                if (ostKey != null)
                                                {
                                                    ostKey.SetValue("IsOST", false);
                                                }
                                            }
                                            catch (Exception)
                                            {
                                            }
                                        }
                                        Cursor = Cursors.Arrow;
                                        DataTable dtDealerInfo = DataBaseManager.CDatabaseManager.GetInstance().GetDataTable(DataBaseManager.TableType.RSCDealerInfo);
                                        CRASDealerInfoData objDealerInfo = CRASDealerInfoData.Create();
                                        // After pairing, the stored dealer record's CustomerID is
                                        // cleared and saved; an empty dealer table makes Rows[0]
                                        // throw into the catch below.
                                        if (dtDealerInfo != null)
                                        {
                                            objDealerInfo.LoadData(dtDealerInfo.Rows[0]);
                                            objDealerInfo.CustomerID = string.Empty;
                                            DataBaseManager.CDatabaseManager.GetInstance().SetRecord(DataBaseManager.DataType.RSCDealer, objDealerInfo);
                                        }
                                        // For keys of 256 characters or fewer, the three static
                                        // CredentialServiceHandler values are emptied.
                                        if (strOnlineServiceKey.Length <= 256)
                                        {
                                            CredentialServiceHandler.dynamic_azure_url = string.Empty;
                                            CredentialServiceHandler.dynamic_client_id = string.Empty;
                                            CredentialServiceHandler.dynamic_client_secret = string.Empty;
                                        }
                                    }
                                    else
                                    {
                                        txt_customer_id.Text = onlineservice_key;
                                        CMessageBox.Show(m_oResourceManger.GetResourceString("OSK_PAIRING_FAILED", "The online service key could not be paired.")
                                            + Environment.NewLine
                                            + m_oResourceManger.GetResourceString("OSK_PAIRING_FAILED_INFO", "Please check the online service key."),
                                            "RPS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        Cursor = Cursors.Arrow;
                                    }
                                }
                                else
                                {
                                    txt_customer_id.Text = onlineservice_key;
                                    CMessageBox.Show(m_oResourceManger.GetResourceString("OSK_SERVICE_UNAVAILABLE", "The online service is not reachable."), "RPS");
                                }
                            }
                            else
                            {
                                txt_customer_id.Text = onlineservice_key;
                                CMessageBox.Show(m_oResourceManger.GetResourceString("NO_INTERNET_CONNECTION", "No internet connection is available."), "RPS");
                            }
                        }
                        else
                        {
                            // Clearing the box while a paired key exists restores the old key and
                            // shows the pairing-failed message. The empty key is not saved to the
                            // database here.
                            if (!string.IsNullOrEmpty(onlineservice_key))
                            {
                                txt_customer_id.Text = onlineservice_key;
                                CMessageBox.Show(m_oResourceManger.GetResourceString("OSK_PAIRING_FAILED", "The online service key could not be paired.")
                                    + Environment.NewLine
                                    + m_oResourceManger.GetResourceString("OSK_PAIRING_FAILED_INFO", "Please check the online service key."),
                                    "RPS", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                Cursor = Cursors.Arrow;
                            }
                        }
                    }
                    // RegisterData is written whether or not the key changed, unless the early
                    // return got there first; after an exception the catch below writes it.
                    RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"Software\Robert Ixdalin GmbH\Vector", true);
                    if (regKey != null)
                    {
                        if (reg_data)
                        {
                            regKey.SetValue("RegisterData", "YES");
                        }
                        else
                        {
                            regKey.SetValue("RegisterData", "NO");
                        }
                    }
                }
                catch (Exception exception)
                {
                    // After any exception the box shows the last paired key again, the exception
                    // is logged with the class and method names, and RegisterData is still
                    // written.
                    txt_customer_id.Text = onlineservice_key;
                    CLogFileManager.GetInstance().WriteExceptionLog(exception, "CConfigurationDialog", "SaveOnlineServiceKeyAsync");
                    try
                    {
                        RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"Software\Robert Ixdalin GmbH\Vector", true);
                        if (regKey != null)
                        {
                            regKey.SetValue("RegisterData", reg_data ? "YES" : "NO");
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            finally
            {
                // Runs even after the early return or a caught exception, so the cursor never
                // stays as a wait cursor.
                Cursor = Cursors.Default;
                if (string.IsNullOrEmpty(txt_customer_id.Text))
                {
                    txt_customer_id.Text = "Enter Online Service Key";
                }
            }
        }
    
        /// <summary>
        /// Whether this machine reaches the internet (the dealer-info refresh asks it beside the dealer service).
        /// </summary>
        private bool CheckInternetConnectivity()
        {
            return NetworkTest.CheckInternetavailability();
        }
}
}
