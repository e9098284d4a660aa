/*
 * Copies the values edited in the configuration dialog into the settings objects, the registry,
 * the database and online services. UpdateTabData is the entry point. It calls each tab's update
 * method only when the security settings allow that operation. It then writes display and network
 * options to the registry and, when online-service options changed, runs the asynchronous update
 * while pumping UI messages. Most tab methods act only when their m_bDirty flag is set, and
 * several clear that flag once they succeed. A failing tab returns -1 and sets DialogResult to
 * None so the dialog stays open, and the dealer-info step can also push dealer details to a server
 * or pull them from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.Management;
using System.Net;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using System.Text;
using RAMV.DataBaseManager;
using RAMV.UTIL;
using RAMV.GlobalSettings;
using RAMV.ConfigurationSettings;
using RAMV.Encryption;
using RAMV.DataStorage;
using RAMV.ExceptionHandler;
using RPSLicensing;
using System.Threading;
using RalsaRa;
using System.Net.NetworkInformation;
using RAMV.Resources;
using RAMV.Strings;
using Microsoft.IdentityModel.Tokens;
using System.IdentityModel.Tokens.Jwt;
using IdentityModel.OidcClient;
using CefSharp.WinForms;

namespace RAMV
{
    /// <summary>
    /// Handles the Creation of Data for Security Settings, Modem Settings, Communication Settings,
    /// File Location Settings, Encryption Tab Settings, DataLock Settings and Upgrade Tab Settings.
    /// </summary>
    public partial class CConfigurationDialog : Form
    {
        #region Update Methods

        #region Global
        /// <summary>
        /// Updates the UI settings to hashtable.
        /// </summary>
        /// <returns></returns>
        private int UpdateTabData()
        {
            // The flag is reset at the start of every save. The dealer and proxy error handlers
            // read it later to decide whether to show a message box, so a failure from an earlier
            // save attempt cannot silence them.
            bValidationFailed = false;
            // Tab updates run only when m_bVisibility is set and security settings exist. The
            // file-locations tab is handled separately below and does not depend on m_bVisibility.
            if (m_bVisibility && oSecuritySettings != null)
            {
                if (oSecuritySettings.OperationAllowed(SecuredOperations.RAM_OP_UOM) && GlobalSettings.CUOMSettings.bShowUOM)
                {
                    // A UOM failure returns -1 at once, which skips every later tab, the registry
                    // writes and the online-service update. The failures handled below only set
                    // bValidationFailed, so the remaining tabs still get saved.
                    if (UpdateUOMModemTabData() == -1)
                        return -1;
                }
                if (oSecuritySettings.OperationAllowed(SecuredOperations.RAM_OP_CBS))
                {
                    UpdateCBSTabData();
                }
                if (oSecuritySettings.OperationAllowed(SecuredOperations.RAM_OP_LOG))
                {
                    UpdateActivityLogTabData();
                }
                if (oSecuritySettings.OperationAllowed(SecuredOperations.RAM_OP_DleData))
                {
                    UpdateDatalockTabData();
                }
                if (oSecuritySettings.OperationAllowed(SecuredOperations.RAM_OP_ENCRYPTION))
                {
                    UpdateEncryptionTabData();
                }
                if (oSecuritySettings.OperationAllowed(SecuredOperations.RAM_OP_STS))
                {
                    UpdateSecurityTabData();
                }
                if (oSecuritySettings.OperationAllowed(SecuredOperations.RAM_OP_COMS))
                {
                    UpdateCommunicationsTabData();
                }
                if (oSecuritySettings.OperationAllowed(SecuredOperations.RAM_OP_MDS))
                {
                    UpdateModemTabData();
                }
                if (oSecuritySettings.OperationAllowed(SecuredOperations.RAM_OP_VPN))
                {
                    UpdateVPNTabData();
                }
                if (oSecuritySettings.OperationAllowed(SecuredOperations.RAM_OP_Cellular))
                {
                    UpdateCellularTab();
                }
                if (oSecuritySettings.OperationAllowed(SecuredOperations.RAM_OP_DealerInfo))
                {
                    // This is the first step that can set bValidationFailed. Its own error handler
                    // therefore always shows its message box, while the proxy handler that runs
                    // later shows one only if the dealer step did not fail.
                    if (UpdateDealerInfoTabData() == -1)
                    {
                        bValidationFailed = true;
                    }
                }
                if (oSecuritySettings.OperationAllowed(SecuredOperations.RAM_OP_Proxy))
                {
                    if (UpdateWebProxyTabData() == -1)
                    {
                        bValidationFailed = true;
                    }
                }
                if (oSecuritySettings.OperationAllowed(SecuredOperations.RAM_OP_CallBackURI))
                {
                    if (UpdateCallBackSettingsTabData() == -1)
                    {
                        bValidationFailed = true;
                    }
                }
                if (oSecuritySettings.OperationAllowed(SecuredOperations.RAM_OP_PASSWORD_POLICY))
                {
                    if (UpdatePasswordPolicyTabData() == -1)
                    {
                        bValidationFailed = true;
                    }
                }
            }
            // With no security settings the file-locations tab is saved unconditionally. With
            // security settings it is saved only when RAM_OP_FLS is allowed.
            if (oSecuritySettings != null)
            {
                if (oSecuritySettings.OperationAllowed(SecuredOperations.RAM_OP_FLS))
                {
                    UpdateFileLocatonsTabData();
                }
            }
            else
            {
                UpdateFileLocatonsTabData();
            }

            // The flag is stored as text: a checked box writes "1" and an unchecked box writes
            // "0".
            short iValue = 0;
            if (chkShowColors.Checked)
            {
                iValue = (short)1;
            }
            GlobalSettings.CGlobalSettings.SetFolderValue((FolderType.ShowColorsFolder), iValue.ToString());

            // OpenSubKey with writable set to true returns null when the key does not exist under
            // HKLM. In that case neither the confirmation value nor the expert-mode value is
            // written.
            RegistryKey key = Registry.LocalMachine.OpenSubKey(strings.getIN5338(), true);
            if (key != null)
            {
                if (chkConf.Checked)
                {
                    // Each of the two check boxes writes one of the same two fixed values, which
                    // keeps the confirmation and expert-mode entries in one shared format.
                    key.SetValue(strings.getIN12176(), strings.getIN3076());
                }
                else
                {
                    key.SetValue(strings.getIN12176(), strings.getIN3079());
                }
                if (chkExpertMode.Checked)
                {
                    key.SetValue(strings.getIN12178(), strings.getIN3076());
                }
                else
                {
                    key.SetValue(strings.getIN12178(), strings.getIN3079());
                }
            }
            // The protocol value is written only when the selection changed. Any failure is
            // ignored, and the finally block clears the flag, so a failed write is not retried on
            // the next save.
            if (m_bDirtybNetworkProtocol == true)
            {
                try
                {
                    RegistryKey NetworkKey = Registry.LocalMachine.OpenSubKey(strings.getIN12180(), true);
                    if (NetworkKey != null)
                    {
                        if (rbtnNetworkProtocolTCPonly.Checked)
                        {
                            NetworkKey.SetValue(strings.getIN12123(), strings.getIN7599());
                        }
                        else if (rbtnNetworkProtocolTCPwithfallbacktoUDP.Checked)
                        {
                            NetworkKey.SetValue(strings.getIN12123(), strings.getIN3076());
                        }
                        else if (rbtnNetworkProtocolUDPonly.Checked)
                        {
                            NetworkKey.SetValue(strings.getIN12123(), strings.getIN3079());
                        }
                        else
                        {
                            // When no protocol radio button is checked, the value written is the
                            // same one used for UDP-only.
                            NetworkKey.SetValue(strings.getIN12123(), strings.getIN3079());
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

            // This step keeps the UI thread processing messages until the online-service update task finishes. Any
            // exception from the task is swallowed, and the dirty flag is cleared whether or not
            // the update succeeded.
            if(m_bDirtyOnlineServices == true)
            {
                try
                {
                    if (ckenableCiamLogin.Checked)
                    {                   
                        WaitWithMessagePump(UpdateOnlineServiceDetails(true));
                    }
                    else
                    {
                        WaitWithMessagePump(UpdateOnlineServiceDetails(false)); 
                    }
                }
                catch(Exception)
                {

                }
                finally
                {
                    m_bDirtyOnlineServices = false;
                }
            }
            
            // A validation failure in the dealer, proxy, callback or password-policy tab turns
            // into -1 here, even though every later step still ran.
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
            // The loop polls IsCompleted and calls DoEvents so that queued UI messages, including
            // await continuations posted to this thread, can run. Without the pumping, a
            // continuation waiting for the UI thread would never run and the loop would never end.
            while (!oTask.IsCompleted)
            {
                Application.DoEvents();
                Thread.Yield();
            }
            // Once the task has completed, Wait returns immediately. If the task faulted, Wait
            // rethrows the failure wrapped in an AggregateException, which the caller's empty
            // catch absorbs.
            oTask.Wait();
        }
        #endregion

        #region Modem Tab
        /// <summary>
        /// Updates the GUI_Items properties with the Modem Settings in the GUI associated properties.
        /// </summary>
        private void UpdateModemTabData()
        {
            if (oModemSettings != null)
            {
                // SelectedIndex is zero-based and the port number is one-based. Index 0 gives COM
                // port 1, and no selection (-1) gives 0.
                oModemSettings.COMPort = cmbCommunicationsPort.SelectedIndex + 1;
                // The modem strings are written only when the modem table was edited. The COM port
                // above is assigned on every call.
                if (m_bDirtyModem == true)
                {
                    short iGroupId = (short)0;
                    foreach (DataRow row in oModemDataTable.Rows)
                    {
                        // The group ID is parsed from the row's text. The (string) cast throws if
                        // the cell holds any other type, such as DBNull.
                        iGroupId = short.Parse((string)(row[strings.getIN12181()]));
                        oModemSettings.GroupItems(iGroupId).InitString = (string)row[strings.getIN12182()];
                        oModemSettings.GroupItems(iGroupId).ResetString = (string)row[strings.getIN12183()];

                        // A new CSupportedPanels is built for each row with that row's GroupID,
                        // and every panel it lists gets the group's init and reset strings. For
                        // example, a group listing three panels updates three panel items as well
                        // as the group item.
                        CSupportedPanels oPanels = new CSupportedPanels();
                        oPanels.GroupID = iGroupId;
                        oPanels.Initialize();
                        for (short index = 0; index < oPanels.Count; index++)
                        {
                            oModemSettings.Items(oPanels.GetSupportedPanelsID(index)).InitString = (string)row[strings.getIN12182()];
                            oModemSettings.Items(oPanels.GetSupportedPanelsID(index)).ResetString = (string)row[strings.getIN12183()];
                        }
                    }
                    // Update is called once, after every row has been applied.
                    oModemSettings.Update();
                }
            }
            if (oCommunicationSettings != null)
            {
                // When the box is checked, zero busy retries are stored. Otherwise the count is
                // restored from NumOfRetryForBusyUI. Update runs on every call, whatever the dirty
                // flags say.
                if (chkModembusyDisable.Checked)
                {
                    oCommunicationSettings.NumOfRetryForBusy = 0;
                }
                else
                {
                    oCommunicationSettings.NumOfRetryForBusy = oCommunicationSettings.NumOfRetryForBusyUI;
                }

                oCommunicationSettings.Update();
            }
        }
        #endregion

        #region Security Tab

        /// <summary>
        /// Updates the Security Tab Data.
        /// </summary>
        private void UpdateSecurityTabData()
        {
            short iMinLevel = (short)(0);
            // Security levels are written only when the table was edited. In each row, the first
            // parsed column selects the item and the second gives its MinimumLevel. short.Parse
            // throws on text that is not a number or is outside the short range (for example
            // 40000), and nothing here catches that.
            if (m_bDirtySecurity == true)
            {
                foreach (DataRow row in oSecurityDataTable.Rows)
                {
                    iMinLevel = short.Parse((string)(row[strings.getIN5673()]));
                    oSecuritySettings.Items(iMinLevel).MinimumLevel = short.Parse(row[strings.getIN12184()].ToString());
                }
                // The changes are sent with a single Update call once all rows are applied.
                oSecuritySettings.Update();
            }
        }

        #endregion

        #region FileLocaton
        /// <summary>
        /// Updates the File Locations Tab Data.
        /// </summary>
        private void UpdateFileLocatonsTabData()
        {
            if (m_bDirtyFileLocation == true)
            {
                string strDrive = strings.getIN12185();
                string strUNCFolderPath = strings.getIN1039();
                string strPhysicalPath = strings.getIN1039();
                int iLengthRequired = 200;

                try
                {
                    RegistryKey oSharedFolderDetails = Registry.LocalMachine.OpenSubKey(strings.getIN12186(), true);

                    strPhysicalPath = GlobalSettings.CGlobalSettings.GetFolderValue(FolderType.DataFolder);

                    // Only the first character of the data path is compared against the
                    // local-drive letter. Any other drive is resolved to its UNC name through the
                    // first two characters, the drive letter and colon. The buffer size is 200
                    // characters. If that call fails, the physical path is stored as is.
                    strDrive = strPhysicalPath.Substring(0, 1);
                    if (strDrive != strings.getIN12187())
                    {
                        iLengthRequired = 200;
                        StringBuilder lpUniversalName = new StringBuilder(iLengthRequired);
                        int iResult = WNetGetConnection(strPhysicalPath.Substring(0,
                            2), lpUniversalName, ref iLengthRequired);
                        strUNCFolderPath = (iResult == 0) ? lpUniversalName.ToString() : strPhysicalPath;
                    }
                    else //File locations saved on Local drive
                        strUNCFolderPath = strPhysicalPath;

                    oSharedFolderDetails.SetValue(strings.getIN12188(), strDrive);
                    oSharedFolderDetails.SetValue(strings.getIN12189(), strUNCFolderPath);
                }
                catch
                {
                }

                // Variable to Log Out the user
                int m_iLogOutApp = 1;
                GlobalSettings.CGlobalSettings.SetFolderValue (FolderType.DatabaseType, cboDBType.Text);
                GlobalSettings.CGlobalSettings.SetFolderValue(FolderType.DataBaseServerLocation, cboSQLServerName.Text.Trim());
                GlobalSettings.CGlobalSettings.SetFolderValue(FolderType.DataBaseName, txtDatabaseName.Text.Trim());
                GlobalSettings.CGlobalSettings.SetFolderValue(FolderType.DataBaseUserName, txtUserName.Text.Trim());
                CCrypt decryptPassword = new CCrypt();
                string strpassword = decryptPassword.EncryptString(txtPassword.Text);
                GlobalSettings.CGlobalSettings.SetFolderValue(FolderType.DataBasePassword, strpassword.ToString());

                if (m_iLogOutApp != 0)
                {
                    m_bLogoutApp = true;
                    if (m_bVisibility == true)
                    {
                        CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.RAM_ID_DATABASE_CHANGE, LoggedUser, m_oResourceManger.GetResourceString(strings.getIN12190(), strings.getIN12191()));
                    }
                }


                // MRU List Implementation
                cboSQLServerName.Items.Insert(0, cboSQLServerName.Text.Trim());

                for (int iItemIndex = 0; iItemIndex < cboSQLServerName.Items.Count && iItemIndex < 8; iItemIndex++) // Limit to 8 Items in MRU List
                {
                    if (cboSQLServerName.Items[iItemIndex].ToString().ToUpper() == cboSQLServerName.Text.Trim().ToUpper() && iItemIndex != 0)
                    {
                        // Remove duplicate entry from the list
                        cboSQLServerName.Items.RemoveAt(iItemIndex);
                    }
                    else
                    {
                        CGlobalSettings.WriteUserConfigRegKey(strings.getIN12192(), strings.getIN12193() + iItemIndex.ToString(), cboSQLServerName.Items[iItemIndex].ToString());
                    }
                }

                // Removing After Write to Reg as the Text Gets Cleared After the RemoveAt Function
                bool m_bTempDirty = m_bDirtyFileLocation;
                cboSQLServerName.Text = cboSQLServerName.Items[0].ToString();
                m_bDirtyFileLocation = m_bTempDirty;

                CGlobalSettings.WriteUserConfigRegKey(strings.getIN12192(), strings.getIN12194(), cboSQLServerName.Items.Count.ToString());
                //Save AuthenticationType
                CUOMSettings.WriteRegistry(strings.getIN12195(), strings.getIN12196(), cboAuthentication.SelectedIndex.ToString());
                LoadLastActivitySummary();
                btnUpgrade.Enabled = true;
            }
        }

        #endregion

        #region Datalock Tab
        /// <summary>
        /// Updates Data Lock Tab Data.
        /// </summary>
        private void UpdateDatalockTabData()
        {
            // Requires both a settings object and an edited datalock table. Otherwise nothing is
            // written.
            if (oDatalockSettings != null)
            {
                short iMinLevel = (short)(0);
                if (m_bDirtyDatalock == true)
                {
                    foreach (DataRow row in oDatalockDataTable.Rows)
                    {
                        iMinLevel = short.Parse(row[strings.getIN5673()].ToString());
                        oDatalockSettings.Items(iMinLevel).Name = (string)row[strings.getIN5504()];
                        // DatalockType converts the row's type text into the value the settings
                        // item expects.
                        oDatalockSettings.Items(iMinLevel).Type = DatalockType((string)row[strings.getIN12197()]);
                        // The value is encrypted with m_oEncryption before it reaches the settings
                        // object. Because ToString is used, a DBNull cell becomes an empty string
                        // before encryption.
                        oDatalockSettings.Items(iMinLevel).Value = m_oEncryption.EncryptString(row[strings.getIN12198()].ToString());
                    }
                    oDatalockSettings.Update();
                }
            }
        }
        #endregion

        #region Encryption Tab
        /// <summary>
        /// Updates Encryption Tab Data.
        /// </summary>
        private void UpdateEncryptionTabData()
        {
            if (oEncryptionSettings != null)
            {
                short iKeyId = (short)(0);
                if (m_bDirtyEncryption == true)
                {
                    foreach (DataRow row in oEncryptionDataTable.Rows)
                    {
                        // The key column is read with ToString before parsing, so a numeric cell
                        // works here as well as a text cell.
                        iKeyId = short.Parse((row[strings.getIN5673()]).ToString());
                        oEncryptionSettings.Items(iKeyId).Name = (string)row[strings.getIN5504()];
                        // Unlike the datalock tab, this cell is cast directly to string, so a
                        // DBNull value throws InvalidCastException instead of being encrypted as
                        // empty text.
                        oEncryptionSettings.Items(iKeyId).Value = m_oEncryption.EncryptString((string)row[strings.getIN12199()]);
                    }
                    // UpdateData, not Update, commits the encryption items, once after all rows.
                    oEncryptionSettings.UpdateData();
                }
            }
        }
        #endregion Encryption

        /// <summary>
        /// This method update logged in adminstrator details
        /// </summary>
        /// <param name="reg_data"></param>
        /// <returns></returns>
        private async Task UpdateOnlineServiceDetails(bool reg_data)
        {
            // Both singletons are shared with the rest of the application. The session fields set
            // next are filled before either branch runs, so both branches pass the current
            // check-box and account state on.
            CRASSessionData objRASsessionDeb = CRASSessionData.GetInstance();
            CRASUserData objRASuserDB = CRASUserData.GetInstance();

            objRASsessionDeb.UseCiamLogin = ckenableCiamLogin.Checked;
            objRASsessionDeb.AccountId = m_objAccount_Id.ToString();
            objRASsessionDeb.IsAuthenticationVerified = m_isAuthorizationVerified.ToString();
            objRASsessionDeb.CiamToken = CRASSessionData.GetInstance().CiamToken;

            Dictionary<string, string> obj_login_info = new Dictionary<string, string>();

            // The CIAM branch needs both reg_data and a passing license check. If reg_data is true
            // but the license check fails, the else branch runs and CIAM login is switched off in
            // the session.
            if (reg_data == true && CiamLicenseManager.GetInstance().CheckLicense(assert.Permission, assert.Write))
            {
                lblSessionMsg.Text = string.Empty;

                UserInfo obj_userInfo = ResourceManager.GetInstance().UserInfo;

                // The full name is built from first and last name, for example "Ann" and "Lee"
                // give "Ann Lee". The display name is used only when both parts are empty.
                if (string.IsNullOrEmpty(obj_userInfo.FirstName) && string.IsNullOrEmpty(obj_userInfo.LastName))
                    objRASsessionDeb.UserFullName = obj_userInfo.DisplayName;
                else
                    objRASsessionDeb.UserFullName =  obj_userInfo.FirstName + " " + obj_userInfo.LastName;

                // The dealer-info table update is awaited before the local user record is filled
                // in. The continuation that follows changes labels, and it relies on the caller
                // pumping messages on the UI thread.
                await ResourceManager.GetInstance().UpdateDealerInfoTable(objRASsessionDeb, objRASuserDB);

                // The chained assignment gives the label and UserName the same full name. The next
                // line sets both objRASuserDB.ID and sap_ctryKey to 2.
                objRASuserDB.UserName = lblAdminName.Text = objRASsessionDeb.UserFullName;
                objRASuserDB.ID = sap_ctryKey = 2;
                objRASuserDB.ExternalUserID = objRASsessionDeb.ExternalUserID;
                objRASuserDB.UserSource = 1;
                objRASuserDB.EmailAddress = objRASsessionDeb.EmailAddress;
            }
            else
            {
                // Without CIAM, the session takes its name and email from the stored user record,
                // turns CIAM login off, and passes null instead of the user record.
                objRASsessionDeb.UserFullName = objRASuserDB.UserName;
                objRASsessionDeb.EmailAddress = objRASuserDB.EmailAddress;

                objRASsessionDeb.UseCiamLogin = false;

                await ResourceManager.GetInstance().UpdateDealerInfoTable(objRASsessionDeb, null);
            }
            // In both branches the label ends up showing the stored user name.
            lblAdminName.Text = objRASuserDB.UserName;
        }

       
        /// <summary>
        /// Updates the Dealer Info in the UI to the DB.
        /// checks if the Dealer Info Tab data is changed in the UI , if changed the  Updates to the DB.
        /// </summary>
        /// <return></return>
        int UpdateDealerInfoTabData()
        {
            try
            {
                // The wait cursor is restored in the finally block, which covers every exit,
                // including the validation returns below.
                Cursor = Cursors.WaitCursor;

                // When nothing in the dealer tab changed, the method does nothing and returns 0.
                if (m_bDirtyDealerInfo)
                {
                    CDatabaseManager dbManager = CDatabaseManager.GetInstance();
                    CLogFileManager LogWriter = CLogFileManager.GetInstance();

                    LogWriter.WriteLog(CLogFileManager.eLogLevel.RAMV_LL_INFO, (uint)eComponentCode.e_CODECOMPONENT_RAMV, this.Name);

                    lblDealerNote.Text = strings.getIN1039();

                    // Only the first row is loaded. A non-null but empty table makes Rows[0] throw
                    // IndexOutOfRangeException, which the catch below turns into -1.
                    DataTable dt = dbManager.GetDataTable(TableType.RSCDealerInfo);
                    CRASDealerInfoData dealerInfoDB = CRASDealerInfoData.Create();
                    if (dt != null)
                    {
                        dealerInfoDB.LoadData(dt.Rows[0]);
                    }
                    // When "from installer" is selected, local edits are neither validated nor
                    // saved. The sync step below replaces them with the server copy.
                    if (!rbFromInstaller.Checked)
                    {
                        // Email is optional. An empty box passes, and any non-empty text must
                        // match the pattern, ignoring case.
                        bool isValidEMail = true;
                        if (!string.IsNullOrEmpty(txtEmail.Text))
                        {
                            isValidEMail = Regex.IsMatch(txtEmail.Text, strings.getIN12200(), RegexOptions.IgnoreCase);
                        }

                        if (string.IsNullOrEmpty(txtDealerName.Text) || string.IsNullOrEmpty(txtPhoneNumber.Text) || isValidEMail == false)
                        {
                            // Setting DialogResult to None keeps the dialog open.
                            // m_bDirtyDealerInfo stays true, so the next save tries this tab
                            // again.
                            DialogResult = DialogResult.None;

                            // A missing name or phone number shows the required-fields message.
                            // When the email is also invalid, the email message is appended on a
                            // new line.
                            if (string.IsNullOrEmpty(txtDealerName.Text) || string.IsNullOrEmpty(txtPhoneNumber.Text))
                            {
                                lblDealerNote.Text = m_oResourceManger.GetResourceString(strings.getIN12201(), strings.getIN12202());
                                lblDealerNote.ForeColor = Color.Red;
                                if (isValidEMail == false)
                                {
                                    lblDealerNote.Text = lblDealerNote.Text + Environment.NewLine + strings.getIN12203();
                                }
                                // The note label now has text, so the radio buttons are moved down
                                // beneath it.
                                ControlLocationReset();
                                return -1;
                            }
                            if (isValidEMail == false)
                            {
                                lblDealerNote.Text = strings.getIN12203();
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
                        

                        // image_Size records the logo length so the sync step can apply its
                        // 15360-byte limit. A null array clears the stored logo.
                        if (dealerLogoByteArray != null)
                        {
                            dealerInfoDB.LogoByteArray = dealerLogoByteArray;
                            image_Size = dealerInfoDB.LogoByteArray.Length;
                        }
                        else
                        {
                            dealerInfoDB.LogoByteArray = null;
                        }


                        // An ID of -1 means no dealer record has been saved yet, so ID 1 is used.
                        if (dealerInfoDB.ID == -1)
                        {
                            dealerInfoDB.ID = 1;
                        }
                        // The record is saved before the sync, because the sync reloads it from
                        // the database.
                        CDatabaseManager.GetInstance().SetRecord(DataType.RSCDealer, dealerInfoDB);
                    }
                    // The activity entry and the sync run in both modes. The radios are then
                    // cleared and the dirty flag reset, so a sync problem that only shows in the
                    // note label still ends as a save returning 0.
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.RAM_ID_DEALER_UPDATE, LoggedUser, m_oResourceManger.GetResourceString(strings.getIN12204(), strings.getIN12204()));
                    UpdateOrSyncServerDealerInfo(dealerInfoDB);
                    rbFromInstaller.Checked = false;
                    rbToInstaller.Checked = false;
                    m_bDirtyDealerInfo = false;
                    // Called again because the sync may have written or changed the note text.
                    ControlLocationReset();
                    LogWriter.WriteLog(CLogFileManager.eLogLevel.RAMV_LL_INFO, (uint)eComponentCode.e_CODECOMPONENT_RAMV, strings.getIN12205());
                }
            }
            catch (Exception ex)
            {
                // The message box and tab switch happen only when no earlier tab has failed. Focus
                // goes to the dealer name if it is empty, otherwise to the phone number.
                if (!bValidationFailed)
                {
                    CMessageBox.Show(ex.Message, m_oResourceManger.GetResourceString(strings.getIN1039(), strings.getIN2870()), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbMasterConfig.SelectedTab = tbpGlobalToAllAccounts;
                    tbGlobalToAllAccounts.SelectedTab = tbpDealerInfo;
                    if (string.IsNullOrEmpty(txtDealerName.Text.ToString()))
                    {
                        txtDealerName.Focus();
                    }
                    else
                    {
                        txtPhoneNumber.Focus();
                    }
                }
                rbFromInstaller.Checked = false;
                rbToInstaller.Checked = false;
                // The flag is kept set so the next save retries the dealer tab.
                m_bDirtyDealerInfo = true;
                DialogResult = DialogResult.None;
                return -1;
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            return 0;
        }

        void ControlLocationReset()
        {
            // With an empty note the radio buttons sit at y 23 and 45. With note text they move to
            // y 44 and 63. x stays 9 in both cases.
            if (string.IsNullOrEmpty(lblDealerNote.Text))
            {
                rbFromInstaller.Location = new Point(9, 23);
                rbToInstaller.Location = new Point(9, 45);
                return;
            }
            rbFromInstaller.Location = new Point(9, 44);
            rbToInstaller.Location = new Point(9, 63);
        }

        void UpdateOrSyncServerDealerInfo(CRASDealerInfoData dealerInfoDB)
        {
            CDatabaseManager dbManager = CDatabaseManager.GetInstance();
            CLogFileManager LogWriter = CLogFileManager.GetInstance();

            try
            {
                // Only the first RPS manager row is loaded. A missing table or row throws, and the
                // general catch at the end logs it.
                DataTable dtRPSDBManager = dbManager.GetDataTable(TableType.RPSManager);
                RPSManager rpsManager = RPSManager.GetInstance();
                rpsManager.LoadData(dtRPSDBManager.Rows[0]);

                // The sync happens only when OSKMapped is set. Otherwise the method returns
                // without touching the note label.
                if (rpsManager.OSKMapped)
                {
                    // One sync direction must be chosen. Without one, a note is shown and the
                    // method returns before any network call.
                    if (!rbToInstaller.Checked && !rbFromInstaller.Checked)
                    {
                        //No radio button is selected for the dealer sync
                        lblDealerNote.Text = m_oResourceManger.GetResourceString(strings.getIN12206(), strings.getIN12207());  //Select the option for the dealer sync
                        lblDealerNote.ForeColor = Color.Red;
                        return;                        
                    }

                    DealerServiceHandler objDealerHandler = new DealerServiceHandler();

                    // The just-saved record is reloaded from the database so the server works with
                    // the stored values. The SAP dealer and customer IDs from the RPS manager are
                    // then attached.
                    DataTable dtDealerInfo = dbManager.GetDataTable(TableType.RSCDealerInfo);
                    if (dtDealerInfo != null)
                    {
                        dealerInfoDB.LoadData(dtDealerInfo.Rows[0]);
                    }
                    dealerInfoDB.SapDealerID = rpsManager.DealerID;
                    dealerInfoDB.SapCustomerID = rpsManager.CustomerID;

                    bool boolCheckInternetavailability = false;
                    bool boolPingCustomerManagerSVC = false;
                    CRASDealerInfoData dealerInfoFromServer = null;

                    // The three calls run in parallel, and Parallel.Invoke waits for all of them.
                    // Any exceptions come back together as an AggregateException, handled below.
                    // The server dealer fetch runs even when the internet check fails, but its
                    // result is used only when both checks pass.
                    Parallel.Invoke(() =>
                    {
                        boolCheckInternetavailability = CheckInternetAvailability();
                    }, () =>
                    {
                        boolPingCustomerManagerSVC = objDealerHandler.Ping();
                    }, () =>
                    {
                        dealerInfoFromServer = objDealerHandler.GetServerDealerInfo(rpsManager.CustomerID);
                    });

                    if (boolCheckInternetavailability)
                    {
                        LogWriter.WriteLog(CLogFileManager.eLogLevel.RAMV_LL_INFO, (uint)eComponentCode.e_CODECOMPONENT_RAMV, strings.getIN12208() + this.Name); //Check Internet availability for dealer sync log
                        if (boolPingCustomerManagerSVC)
                        {
                            LogWriter.WriteLog(CLogFileManager.eLogLevel.RAMV_LL_INFO, (uint)eComponentCode.e_CODECOMPONENT_RAMV, strings.getIN12209() + this.Name);//Connect to customer service log
                            // From installer: the server record fills both the server panel and
                            // the local fields, and is then saved locally under the existing ID,
                            // or 1 if there is none.
                            if (rbFromInstaller.Checked)
                            {
                                LogWriter.WriteLog(CLogFileManager.eLogLevel.RAMV_LL_INFO, (uint)eComponentCode.e_CODECOMPONENT_RAMV, strings.getIN12210() + this.Name);//From Installer to RAS log
                                if (dealerInfoFromServer != null)
                                {
                                    LogWriter.WriteLog(CLogFileManager.eLogLevel.RAMV_LL_INFO, (uint)eComponentCode.e_CODECOMPONENT_RAMV, strings.getIN12211() + this.Name);//Dealer information available server log
                                    LoadServerDealerFields(dealerInfoFromServer);
                                    // LoadLocalDealerFields also replaces dealerLogoByteArray when
                                    // the server logo fits without resizing.
                                    LoadLocalDealerFields(dealerInfoFromServer);

                                    if (dealerInfoDB.ID == -1)
                                    {
                                        dealerInfoFromServer.ID = 1;
                                    }
                                    else
                                    {
                                        dealerInfoFromServer.ID = dealerInfoDB.ID;
                                    }

                                    //Update server dealer information from RAS module DB
                                    CDatabaseManager.GetInstance().SetRecord(DataType.RSCDealer, dealerInfoFromServer);

                                    LogWriter.WriteLog(CLogFileManager.eLogLevel.RAMV_LL_INFO, (uint)eComponentCode.e_CODECOMPONENT_RAMV, strings.getIN12211() + this.Name);
                                    rbFromInstaller.Enabled = true;
                                    lblDealerNote.Text = m_oResourceManger.GetResourceString(strings.getIN12212(), strings.getIN12213());//Dealer data is synced successfully
                                    lblDealerNote.ForeColor = Color.Green;
                                }
                                else   //InValid Customer ID
                                {
                                    // A null server record in this direction means the customer ID
                                    // was not found, and a red note says so.
                                    LogWriter.WriteLog(CLogFileManager.eLogLevel.RAMV_LL_INFO, (uint)eComponentCode.e_CODECOMPONENT_RAMV, strings.getIN12208() + this.Name);
                                    lblDealerNote.Text = m_oResourceManger.GetResourceString(strings.getIN12214(), strings.getIN12215()); //Selected customer id was not found on the server
                                    lblDealerNote.ForeColor = Color.Red;
                                }
                            }
                            else
                            {
                                LogWriter.WriteLog(CLogFileManager.eLogLevel.RAMV_LL_INFO, (uint)eComponentCode.e_CODECOMPONENT_RAMV, strings.getIN12216() + this.Name);//From RAS to Installer
                                // 15360 bytes is 15 × 1024. A larger logo stops the push with a
                                // message box and leaves the note label unchanged. image_Size
                                // holds the size set by the last save or local load.
                                if (image_Size > 15360)
                                {
                                    CMessageBox.Show(strings.getIN12217(), strings.getIN12218());
                                    return;
                                }

                                if (dealerInfoFromServer != null)
                                {
                                    LogWriter.WriteLog(CLogFileManager.eLogLevel.RAMV_LL_INFO, (uint)eComponentCode.e_CODECOMPONENT_RAMV, strings.getIN12211() + this.Name);//Dealer information available server log                                    
                                    rbFromInstaller.Enabled = true;

                                    // The server's customer ID is copied onto the local record
                                    // before it is pushed.
                                    dealerInfoDB.CustomerID = dealerInfoFromServer.CustomerID;
                                    
                                    if(string.IsNullOrEmpty(dealerInfoDB.CustomerID) || dealerInfoFromServer.CustomerID != dealerInfoDB.CustomerID)
                                    {
                                        if (dealerInfoDB.ID == -1)
                                        {
                                            dealerInfoDB.ID = 1;
                                        }
                                        CDatabaseManager.GetInstance().SetRecord(DataType.RSCDealer, dealerInfoDB);
                                    }

                                    // When the server already has a record it is updated.
                                    // Otherwise, further below, a new record is published. On
                                    // success the pushed record is shown in the server panel.
                                    if (objDealerHandler.UpdateServerDealerInfo(dealerInfoDB))
                                    {
                                        LogWriter.WriteLog(CLogFileManager.eLogLevel.RAMV_LL_INFO, (uint)eComponentCode.e_CODECOMPONENT_RAMV, strings.getIN12219());//Dealer information update service succeeded on the server
                                        LoadServerDealerFields(dealerInfoDB);

                                        lblDealerNote.Text = m_oResourceManger.GetResourceString(strings.getIN12212(), strings.getIN12213()); //Dealer data is synced successfully
                                        lblDealerNote.ForeColor = Color.Green;
                                    }
                                    else
                                    {
                                        LogWriter.WriteLog(CLogFileManager.eLogLevel.RAMV_LL_INFO, (uint)eComponentCode.e_CODECOMPONENT_RAMV, strings.getIN12220());//Dealer information update service failed on the server
                                        lblDealerNote.Text = m_oResourceManger.GetResourceString(strings.getIN12221(), strings.getIN12222());
                                        lblDealerNote.ForeColor = Color.Red;
                                    }
                                }
                                else
                                {
                                    LogWriter.WriteLog(CLogFileManager.eLogLevel.RAMV_LL_INFO, (uint)eComponentCode.e_CODECOMPONENT_RAMV, strings.getIN12211() + this.Name);
                                    // The server has no record for this customer, so the local
                                    // record is published as a new entry.
                                    if(objDealerHandler.PublishDealerInfo(dealerInfoDB))
                                    {
                                        LogWriter.WriteLog(CLogFileManager.eLogLevel.RAMV_LL_INFO, (uint)eComponentCode.e_CODECOMPONENT_RAMV, strings.getIN12223());//Dealer information publish service succeeded on the server                                       
                                        LoadServerDealerFields(dealerInfoDB);
                                        rbFromInstaller.Enabled = true;

                                        lblDealerNote.Text = m_oResourceManger.GetResourceString(strings.getIN12212(), strings.getIN12213()); //Dealer data is synced successfully
                                        lblDealerNote.ForeColor = Color.Green;
                                    }
                                    else
                                    {
                                        LogWriter.WriteLog(CLogFileManager.eLogLevel.RAMV_LL_INFO, (uint)eComponentCode.e_CODECOMPONENT_RAMV, strings.getIN12224());//Dealer information publish service failed on the server                                       
                                        lblDealerNote.Text = m_oResourceManger.GetResourceString(strings.getIN12221(), strings.getIN12222());
                                        lblDealerNote.ForeColor = Color.Red;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Internet is reachable but the customer service did not answer the
                            // ping, so nothing is pushed or pulled.
                            LogWriter.WriteLog(CLogFileManager.eLogLevel.RAMV_LL_INFO, (uint)eComponentCode.e_CODECOMPONENT_RAMV, strings.getIN12225()); //Connect to customer service exception                        
                            lblDealerNote.Text = m_oResourceManger.GetResourceString(strings.getIN4452(), strings.getIN4453()); 
                            lblDealerNote.ForeColor = Color.Red;
                        }
                    }
                    else
                    {
                        // The internet check failed. The note asks for connectivity, and no server
                        // data is used.
                        LogWriter.WriteLog(CLogFileManager.eLogLevel.RAMV_LL_INFO, (uint)eComponentCode.e_CODECOMPONENT_RAMV, strings.getIN12226());//Internet unavailable, refresh connectivity to sync log                        
                        lblDealerNote.Text = m_oResourceManger.GetResourceString(strings.getIN4450(), strings.getIN4451());// RefreshNetworkConnectionSettings
                        lblDealerNote.ForeColor = Color.Red;
                    }
                }
            }
            catch (RPSOnlineServiceException ex)
            {
                // A service exception thrown outside Parallel.Invoke is shown to the user through
                // CErrorLog.
                CErrorLog.GetInstance().ShowMessage(ex);
            }
            catch (AggregateException ex)
            {
                // Inside an aggregate, only the first RPSOnlineServiceException is shown. If none
                // is present, the whole aggregate is shown instead.
                bool aggError = false;
                foreach (Exception excnt in ex.InnerExceptions)
                {
                    if (excnt is RPSOnlineServiceException)
                    {
                        aggError = true;
                        CErrorLog.GetInstance().ShowMessage(excnt);
                        break;
                    }
                }
                if (!aggError)
                {
                    CErrorLog.GetInstance().ShowMessage(ex);
                }                
            }
            catch (Exception ex)
            {
                // Any other failure is only written to the log, and the user sees no message.
                LogWriter.WriteExceptionLog(ex, (uint)eComponentCode.e_CODECOMPONENT_RAMV, strings.getIN12227()+ this.Name);
            }
        }

        /// <summary>
        /// Load the values in UI for local dealer info
        /// </summary>
        /// <param name="dealerInfoDB"></param>
        void LoadLocalDealerFields(CRASDealerInfoData dealerInfoDB)
        {
            // Every exception here is swallowed, so a failure partway through leaves the earlier
            // fields filled and the rest unchanged.
            try
            {
                //Dealer Information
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

                //logo
                try
                {
                    if (dealerInfoDB.LogoByteArray != null)
                    {
                        // The logo bytes are decoded into a Bitmap. Bytes that are not a valid
                        // image throw, and the catch below clears the picture box.
                        pbLogo.Image = new Bitmap(new MemoryStream(dealerInfoDB.LogoByteArray));
                        image_Size = dealerInfoDB.LogoByteArray.Length;

                        try
                        {
                            if (pbLogo.Image != null)
                            {
                                int height = 0;
                                int width = 0;
                                // Resizing happens when the logo is over 15360 bytes or larger
                                // than the picture box in either dimension. For example, a
                                // 20000-byte logo that fits the box is still resized.
                                // calculateRatio provides the target size, which is passed to
                                // ResizeImage as height then width, and dealerLogoByteArray keeps
                                // its previous value on this path.
                                if ((image_Size > 15360) ||
                                        pbLogo.Image.Height > pbLogo.Height || pbLogo.Image.Width > pbLogo.Width)
                                {
                                    calculateRatio(out width, out height);
                                    pbLogo.Image = (Image)ResizeImage(pbLogo.Image, height, width);
                                }
                                else
                                {
                                    //Assignment in this else block only because during the async process , the dealer logo has to be resized and saved in the same condition above.
                                    dealerLogoByteArray = dealerInfoDB.LogoByteArray;
                                }
                            }

                        }
                        catch (Exception) { }
                    }
                    else
                    {
                        pbLogo.Image = null;
                    }
                }
                catch (Exception)  // Invalid Image Format
                {
                    pbLogo.Image = null;
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Load Dealer Info From the Server to UI.
        /// </summary>
        /// <param name="dealerInfoFromServer"></param>
        void LoadServerDealerFields(CRASDealerInfoData dealerInfoFromServer)
        {
            // Any exception is swallowed, so the server panel may be only partly filled.
            try
            {
                //Server Dealer Information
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

                //Server Dealer Logo
                try
                {
                    // The server logo is decoded the same way as the local one but is never
                    // resized. Invalid bytes clear the picture box.
                    if (dealerInfoFromServer.LogoByteArray != null)
                    {
                        pbLogoServer.Image = new Bitmap(new MemoryStream(dealerInfoFromServer.LogoByteArray));
                    }
                    else
                    {
                        pbLogoServer.Image = null;
                    }
                }
                catch (Exception)  // Invalid Image Format
                {
                    pbLogoServer.Image = null;
                }
            }
            catch (Exception)
            {
            }
        }

        private int UpdateWebProxyTabData()
        {
            // The || short-circuits: when the proxy data fails, the operator proxy credentials are
            // not updated at all.
            if (UpdateProxyData() == -1 || UpdateOperatorProxyCredentials() == -1)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Updates the WebProxy Information from the UI to the DataBase.
        /// </summary>
        /// <returns></returns>
        private int UpdateProxyData()
        {
            bool isProxyDataUpdated = false;
            bool isNewProxyDataAdded = false;

            try
            {
                if (m_bDirtyWebProxy)
                {
                    // The flag is cleared before validation, and the catch sets it again, so the
                    // next save retries after any failure.
                    m_bDirtyWebProxy = false;

                    // The port range is checked only when the proxy is enabled and the port box is
                    // not blank. For example, port 70000 with the proxy checked raises the general
                    // exception before anything is saved.
                    if (chkCBSUseProxy.CheckState == CheckState.Checked &&
                        txtCBSProxyPort.Text.Trim() != string.Empty && !GlobalSettings.CUtility.IsNumberWithinRange(txtCBSProxyPort.Text, 0, 65535))
                    {
                        throw new RAMVGeneralException(m_oResourceManger.GetResourceString(strings.getIN12228(), strings.getIN12229()));
                    }
                    // A missing proxy object is created here and marked as new, so AddData is
                    // called after UpdateData below.
                    if (oProxyData == null)
                    {
                        oProxyData = CProxyData.Create();
                        isNewProxyDataAdded = true;
                    }
                    if (oProxyData != null)
                    {
                        oProxyData.Name = strings.getIN1039();
                        // The CheckState value is stored as its number: Unchecked is 0, Checked is
                        // 1 and Indeterminate is 2.
                        oProxyData.UseProxy = (short)chkCBSUseProxy.CheckState;
                        oProxyData.URL = txtCBSProxyURL.Text.ToString();
                        if (string.IsNullOrEmpty(txtCBSProxyPort.Text.ToString()))
                        {
                            oProxyData.Port = null;
                        }
                        else
                        {
                            // int.Parse also runs when the proxy is disabled. Non-numeric or
                            // whitespace-only text throws, and the catch treats it like a
                            // validation error.
                            oProxyData.Port = int.Parse(txtCBSProxyPort.Text.ToString());
                        }
                        // An ID of -1 means no stored proxy row exists yet, so ID 1 is used.
                        if (iProxyOldID == -1)
                        {
                            iProxyOldID = 1;
                        }
                        oProxyData.ID = iProxyOldID;
                        oProxyData.Dirty = true;
                        isProxyDataUpdated = true;
                        oProxySetting.UpdateData(oProxyData);
                        if (isNewProxyDataAdded)
                        {
                            oProxySetting.AddData(oProxyData);
                        }
                    }
                }
                // The activity entry is written only when proxy data was actually saved in this
                // call.
                if (isProxyDataUpdated)
                {
                    CActivityTypeSettings.GetInstance().WriteToActivity(
                        eActivityTypesID.RAM_ID_SETTINGS_CONNECTIVITY_PROXY, LoggedUser, m_oResourceManger.GetResourceString(strings.getIN12230(), strings.getIN12231()));
                }
            }
            catch (Exception ex)
            {
                // The tab switch, port focus and message box happen only when no earlier tab
                // failed. The dirty flag and DialogResult are reset in every case.
                if (!bValidationFailed)
                {
                    tbMasterConfig.SelectedTab = tbpConnectivity;
                    tbConnectivity.SelectedTab = tbpWebproxy;
                    txtCBSProxyPort.Focus();
                    CMessageBox.Show(ex.Message, m_oResourceManger.GetResourceString(strings.getIN1039(), strings.getIN2870()), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                m_bDirtyWebProxy = true;
                DialogResult = DialogResult.None;
                return -1;
            }
            return 0;
        }
    }
        #endregion Update Methods
}
