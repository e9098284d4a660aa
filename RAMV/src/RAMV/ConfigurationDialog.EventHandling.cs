/*
 * Handles the configuration dialog's events for several tabs: it deletes firmware, refreshes the
 * encryption data, tests and saves the cellular web service settings, and keeps the VPN list in an
 * in-memory DataTable shown through a read-only DataView. The VPN tab must be built in order:
 * InitializeVPNTab creates oVPNDataTable, CreateVPNTableView adds its columns and grid style, and
 * only then does FillVPNData add rows from the CVPNSettings instance. Edits are tracked with dirty
 * flags: OnCellularTextChange and the VPN add/edit handlers set m_bDirtyCellular or m_bDirtyVPN
 * and enable Apply, and UpdateCellularTabData and UpdateVPNTabData write only when their flag is
 * set. oCellularSettings is shared between the connection test and the save path. Clicks on column
 * headers in four grids are routed to ConfigSort.
 */
using System;
using System.Data;
using System.Windows.Forms;
using RAMV.ConfigurationSettings;
using RAMV.DataBaseManager;
using RAMV.ExceptionHandler;
using RAMV.UTIL;
using RPSCellular;
using RAMV.DataStorage;
using RAMV.RAMVControls;
using System.IO;

namespace RAMV
{
    /// <summary>
    /// This Class contains methods for handling events
    /// </summary>
    public partial class CConfigurationDialog : Form
    {
        /// <summary>
        /// This method is invoked when the button btnFirmwareDelete is clicked
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Contains the event data</param>
        private void btnFirmwareDelete_Click(object sender, EventArgs e)
        {

            // Nothing is deleted unless the user answers Yes. On No the firmware tab is not
            // reloaded either.
            if (MessageBox.Show(m_oResourceManger.GetResourceString("IDS_STR_CONFIG_DELETE_MSG") + 
                GlobalSetting.KstrSpace + GlobalSetting.KstrQuestionMark,
                m_oResourceManger.GetResourceString("IDS_STR_DELETE_MSG_CAPTION"),
                MessageBoxButtons.YesNo) == DialogResult.Yes)
            {

                //Get the selected current row of the grid.
                DataRow oSelectedFirmwareRow = ((DataRowView)dgFirmwareFiles.BindingContext[dgFirmwareFiles.DataSource,
                    dgFirmwareFiles.DataMember].Current).Row;

                // The ArrayList carries the parameters for the database manager. Its first element
                // is the selected row's firmware ID.
                System.Collections.ArrayList alTempList = new System.Collections.ArrayList();
                alTempList.Add(oSelectedFirmwareRow[GlobalSetting.CFIRMWARE_ID]);

                // The local firmware record is deleted outside the try block below, so an
                // exception here leaves this handler without running the user-code cleanup or the
                // tab reload.
                CDatabaseManager.GetInstance().DeleteRecord(DataType.LocalFirmwares, alTempList);

                // Delete record from UserCode table if modelid is 26(CFRR) or 31 (7200_FRA)
                try
                {
                    // The same list is extended instead of rebuilt. For the two listed model IDs,
                    // the list sent with FirmwareDeletion holds, in order, the firmware ID, the
                    // product code, and a formatted query string. Other models skip this step
                    // entirely.
                    if (Convert.ToInt32(oSelectedFirmwareRow[GlobalSetting.CMODELID]) == (int)eModelID.UGM_9_9_9_7000_CFRR || Convert.ToInt32(oSelectedFirmwareRow[GlobalSetting.CMODELID]) == (int)eModelID.PUP_9_9_9_7200_FRA)
                    {
                        // The product code becomes the second element, after the firmware ID that
                        // was added before the delete.
                        alTempList.Add(oSelectedFirmwareRow[GlobalSetting.CPRODUCTCODE]);

                        if (Convert.ToInt32(oSelectedFirmwareRow[GlobalSetting.CMODELID]) == (int)eModelID.UGM_9_9_9_7000_CFRR)
                        {
                            // For the CFRR model, the query template is filled with two user-code
                            // division IDs, branch and panel class, each cast to short.
                            alTempList.Add(string.Format(GlobalSetting.CCFRR_USERCODE_QUERY, (short)UserCodeDivID.eCFRRBranch, (short)UserCodeDivID.eCFRRPanelClass));
                        }
                        else if (Convert.ToInt32(oSelectedFirmwareRow[GlobalSetting.CMODELID]) == (int)eModelID.PUP_9_9_9_7200_FRA)
                        {
                            // For the 7200 FRA model, the query template takes four division IDs
                            // in this order: city, market, branch, panel class.
                            alTempList.Add(string.Format(GlobalSetting.CFRA_USERCODE_QUERY, (short)UserCodeDivID.eCity, (short)UserCodeDivID.eMarket
                                    , (short)UserCodeDivID.eBranch, (short)UserCodeDivID.ePanelClass));
                        }

                        // SetRecord receives the three-element list: firmware ID, product code and
                        // query.
                        CDatabaseManager.GetInstance().SetRecord(DataType.FirmwareDeletion, alTempList);
                    }
                }
                catch (Exception oExp)
                {
                    // A failure during the user-code cleanup is only logged. The firmware record
                    // has already been deleted by then, and the tab is still reloaded below.
                    logInfo.WriteExceptionLog(oExp,"CConfigurationDialog.btnFirmwareDelete_Click()","Error while deleting usercodes of CFRR and 7200_FRA!");
                }
                // Reloads the firmware tab so the grid no longer shows the deleted row.
                InitializeFirmwareTab();
            }
        }

        /// <summary>
        /// This method is invoked when a key is clicked
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Contains the event data</param>
        private void dgFirmwareFiles_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // The Delete key goes through the button's click handler, so the same Yes/No
            // confirmation applies.
            if (e.KeyCode == Keys.Delete)
            {
                btnFirmwareDelete.PerformClick();
            }
            // When the arrow keys move the selection, the grid-click handler is called with null
            // sender and event args, so dgFirmwareFilesClicked must work without them.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                // The call happens on key release, after the grid has already moved its current
                // row.
                dgFirmwareFilesClicked(null, null);
            }
        }

        /// <summary>
        /// This method is invoked when the grid dgFirmwareFiles is double clicked
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Contains the event data</param>
        private void dgFirmwareFiles_DoubleClick(object sender, EventArgs e)
        {
            // A double-click starts an edit only when the grid's RowClicked property is true.
            if (dgFirmwareFiles.RowClicked)
            {
                btnFirmwareEdit.PerformClick();
            }
        }

        /// <summary>
        /// This method is invoked when the selected index of the encryption key size dropdown changes
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Contains the event data</param>
        private void cmbEncryptionKeySize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when no item is selected; in that case the encryption data is
            // left unchanged.
            if (cmbEncryptionKeySize.SelectedItem != null)
            {
                // The combo box items are expected to be EncryptionKeySize objects. Any other item
                // type makes this cast throw.
                EncryptionKeySize item = (EncryptionKeySize)cmbEncryptionKeySize.SelectedItem;
                // The encryption data is refilled for the chosen item's KeySize.
                FillEncryptionData(item.KeySize);

            }

        }

        /// <summary>
        /// This method is invoked when the test connection button is clicked
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Contains the event data</param>
        private void OnCellularTestClick(object sender, EventArgs e)
        {
            try
            {
                // Passed by reference to TestService, which may write message text into it.
                string strErrorMsg = string.Empty;

                // When the proxy option is checked and both the proxy URL and the port are blank
                // after trimming, the test stops with an error before any service call. If only
                // one of them is blank, the test goes ahead.
                if (chkCBSUseProxy.Checked)
                {

                    // use default proxy
                    if (txtCBSProxyURL.Text.Trim().Equals(string.Empty) && txtCBSProxyPort.Text.Trim().Equals(string.Empty))
                    {
                        CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_STR_USE_PROXY_WARN_PROXY_URL_PORT")
                            , GlobalSetting.CAPPLICATION_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                }

                #region eConfigurations Service

                // The settings object is overwritten with the current form values rather than
                // saved ones, so the test uses what the user typed even before Apply.
                oCellularSettings = CellularSettings.GetInstance();

                oCellularSettings = UpdateCellularObject(oCellularSettings);

                // Set Proxy information on cellular 
                CellularService oCellularService = CellularService.Create(oCellularSettings.CellularDetails);

                // The wait cursor is shown while the blocking test runs and is reset once
                // TestService returns.
                Cursor.Current = Cursors.WaitCursor;
                this.UseWaitCursor = true;

                Cellular.WSConnectionStatus eServerConnectStatus = oCellularService.TestService(ref strErrorMsg, true);
                this.UseWaitCursor = false;
                Cursor.Current = Cursors.Default;

                // Success gets an information box. Any other status is turned into a message by
                // GetCellularConnectionError.
                if (eServerConnectStatus == Cellular.WSConnectionStatus.Success)
                {
                    CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_STR_SUCCESS_CELLULAR_CONNECTION_COMPLETE_MSG"),
                            m_oResourceManger.GetResourceString("IDS_STR_SUCCESS_CELLULAR_CONNECTION_COMPLETE_CAPTION"),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    CMessageBox.Show(
                            GetCellularConnectionError(eServerConnectStatus),
                            m_oResourceManger.GetResourceString("IDS_STR_SUCCESS_CELLULAR_CONNECTION_COMPLETE_CAPTION"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Clearing oCellularSettings makes the next UpdateCellularTabData fetch the
                // instance again and reassign objWSStateinfo.
                oCellularSettings = null;
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception from building or testing the service is shown as its message text,
                // and the shared settings reference is cleared the same way as on the normal path.
                CMessageBox.Show(ex.Message, m_oResourceManger.GetResourceString("IDS_STR_SUCCESS_CELLULAR_CONNECTION_COMPLETE_CAPTION"),
                MessageBoxButtons.OK, MessageBoxIcon.Error);

                oCellularSettings = null;
            }
        }

        /// <summary>
        /// Get the error messages respective to the connection status
        /// </summary>
        /// <param name="cellConnection">Connection status</param>
        /// <returns>Error message</returns>
        private string GetCellularConnectionError(Cellular.WSConnectionStatus cellConnection)
        {
            // This default message is returned for any status the switch does not list.
            string strErrorMsg = m_oResourceManger.GetResourceString("IDS_STR_ERROR_CELLULAR_CONNECTION_ERROR");

            switch (cellConnection)
            {
                // UrlInProper maps to the same text as the default.
                case Cellular.WSConnectionStatus.UrlInProper:
                    strErrorMsg = m_oResourceManger.GetResourceString("IDS_STR_ERROR_CELLULAR_CONNECTION_ERROR");
                    break;
                case Cellular.WSConnectionStatus.Configuration: 
                    strErrorMsg = m_oResourceManger.GetResourceString("IDS_STR_ERROR_CELLULAR_CONFIGURATION_FAILED");
                    break;

                // Success has its own text, although OnCellularTestClick only calls this method
                // for non-success statuses.
                case Cellular.WSConnectionStatus.Success:
                    strErrorMsg = m_oResourceManger.GetResourceString("IDS_STR_ERROR_CELLULAR_CONNECTION_SUCCESS");
                    break;
                   
                case Cellular.WSConnectionStatus.InProgress:
                    strErrorMsg = m_oResourceManger.GetResourceString("IDS_STR_ERROR_CELLULAR_CONNECTION_BUSY");
                    break;
                case Cellular.WSConnectionStatus.Conditional:
                    strErrorMsg = m_oResourceManger.GetResourceString("IDS_STR_ERROR_CELLULAR_CONDITIONTIONAL");
                    break;
                case Cellular.WSConnectionStatus.TimeOut :
                    strErrorMsg = m_oResourceManger.GetResourceString("IDS_STR_ERROR_CELLULAR_CONNECTION_TIMEOUT");
                    break;

            }
            return strErrorMsg;
        }

        /// <summary>
        /// This method is invoked on the change of state/text box on default credentials check box
        /// </summary>
        /// <param name="flag">Default credentials status</param>
        private void OnDefaultCredentilasStateChange(bool flag)
        {
        }


        /// <summary>
        /// This method is invoked when the status of the check box on default credentials check box is changed
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Contains the event data</param>
        private void chkUseDefaultCredentials_CheckedChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// invoked when the status of the check box on cellular use proxy is changed
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Contains the event data</param>
        private void OnUseProxyChange(object sender, EventArgs e)
        { 

        }

        /// <summary>
        /// Updates the cellular object
        /// </summary>
        /// <param name="objCellular">cellular object</param>
        /// <returns>updated cellular object</returns>
        private CellularSettings UpdateCellularObject(CellularSettings objCellular)
        {
            // User name, partner ID, proxy URL, port, user and domain are trimmed. Both passwords
            // are copied exactly, so leading or trailing spaces in a password are kept.
            objCellular.CellularDetails.WSUser = txtWSUserName.Text.Trim();
            objCellular.CellularDetails.WSPassword = txtWSPassword.Text;
            objCellular.CellularDetails.WSPartnerID = txtWSPartnerID.Text.Trim();
            objCellular.CellularDetails.UseProxy = chkCBSUseProxy.Checked;
            objCellular.CellularDetails.ProxyURL = txtCBSProxyURL.Text.Trim();
            objCellular.CellularDetails.ProxyPort = txtCBSProxyPort.Text.Trim();
            objCellular.CellularDetails.UseDefaultCredentials = chkCBSUseDefaultCredentials.Checked;
            objCellular.CellularDetails.ProxyUser = txtCBSProxyUserName.Text.Trim();
            objCellular.CellularDetails.ProxyPassword = txtCBSProxyPassword.Text;
            objCellular.CellularDetails.ProxyDomain = txtCBSDomainName.Text.Trim();

            // The web service URL comes from the WebServices table, not from the form.
            DataTable oTable = CDatabaseManager.GetInstance().GetDataTable(TableType.WebServices);
            {
                if (oTable != null && oTable.Rows.Count > 0)
                {
                    // The filter expression is GlobalSetting.CID with the text "1" appended. Only
                    // the first matching row is used.
                    DataRow[] rows = oTable.Select(GlobalSetting.CID + 1.ToString());
                    // The URL stays unchanged if the table is null or empty, if no row matches, or
                    // if the stored URL is DBNull.
                    if (rows != null && rows.Length > 0 && rows[0][GlobalSetting.CURL] != System.DBNull.Value)
                    {
                        objCellular.CellularDetails.WebServiceURL = rows[0][GlobalSetting.CURL].ToString();
                    }

                }
            }

            // Returns the same object that was passed in, now modified.
            return objCellular;
        }
        /// <summary>
        /// This method fills the ws configurations
        /// </summary>
        private void InitializeCelularTab()
        {
            try
            {
                // The dirty flag is cleared after the fill, so values loaded here do not count as
                // user edits even if setting the text boxes raised OnCellularTextChange.
                FillCellularTabData();
                m_bDirtyCellular = false;
            }
            catch (Exception oEx)
            {
                // If the fill throws, the error is shown and m_bDirtyCellular keeps its previous
                // value.
                CMessageBox.Show(oEx.Message, m_oResourceManger.GetResourceString("IDS_STR_APPLICATION_TITLE"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This method updates the data into ini file(eConfiguration).
        /// </summary>
        private int UpdateCellularTabData()
        {
            // Set when at least one field is written, so that the change is logged only once.
            bool bWSModified = false;
            try
            {
                // Nothing is written unless a cellular field changed since the tab was loaded or
                // last saved.
                if (m_bDirtyCellular)
                {
                    try
                    {
                        // objWSStateinfo is reassigned only when oCellularSettings is null.
                        // OnCellularTestClick clears it after every test, which forces a fresh
                        // fetch here.
                        if (oCellularSettings == null)
                        {
                            oCellularSettings = CellularSettings.GetInstance();
                            objWSStateinfo = oCellularSettings.CellularDetails;
                        }

                        // When the INI file is missing, an error is shown and nothing is written,
                        // but the method still returns 0.
                        if (File.Exists(objWSStateinfo.INIFilePath))
                        {
                            // Each field is compared with the in-memory details and is written
                            // only if it differs. Values are encrypted before they go into the
                            // eConfiguration section. User name and partner ID are compared
                            // trimmed; the password is compared as typed.
                            if (objWSStateinfo.WSUser != txtWSUserName.Text.Trim())
                            {
                                objWSStateinfo.WriteSettingsIntoINI("eConfiguration"
                                , "WSUserName" , m_oEncryption.EncryptString(txtWSUserName.Text.Trim()));

                                bWSModified = true;
                            }

                            if (objWSStateinfo.WSPassword != txtWSPassword.Text)
                            {
                                objWSStateinfo.WriteSettingsIntoINI("eConfiguration"
                                , "WSPassword",   m_oEncryption.EncryptString(txtWSPassword.Text));

                                bWSModified = true;
                            }

                            if (objWSStateinfo.WSPartnerID != txtWSPartnerID.Text.Trim())
                            {
                                objWSStateinfo.WriteSettingsIntoINI("eConfiguration"
                                , "WSPartnerID",  m_oEncryption.EncryptString(txtWSPartnerID.Text.Trim()));

                                bWSModified = true;
                            }
                           
                            // One activity entry is written for the whole save, however many of
                            // the three fields changed.
                            if (bWSModified)
                            {
                                CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.eCONFIG_WS, LoggedUser,
                                            m_oResourceManger.GetResourceString("IDS_STR_LOG_CONFIG_CHANGED"));
                               
                            }

                        }
                        else
                        {
                            // ini file not found
                            CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_STR_CELLULAR_CONFIG_FILEMISSING")
                            , m_oResourceManger.GetResourceString("IDS_STR_APPLICATION_TITLE")
                            , MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                    }
                    catch ( FormatException )
                    {
                        // A FormatException shows the invalid-port message. Setting DialogResult
                        // to None keeps the modal dialog open, and -1 tells the caller that the
                        // save failed.
                        CMessageBox.Show( m_oResourceManger.GetResourceString( "IDS_STR_ERR_INVALID_PORT" )
                                    , m_oResourceManger.GetResourceString( "IDS_STR_APPLICATION_TITLE" )
                                    , MessageBoxButtons.OK, MessageBoxIcon.Error );
                        DialogResult = DialogResult.None;
                        return -1 ;

                    }
                    catch( Exception oException )
                    {
                        // Any other failure in the write step is shown as its message text, with
                        // the same -1 result and the dialog kept open.
                        CMessageBox.Show( oException.Message, m_oResourceManger.GetResourceString( "IDS_STR_APPLICATION_TITLE" ),
                                          MessageBoxButtons.OK, MessageBoxIcon.Error );

                        DialogResult = DialogResult.None;
                        return -1 ;
                    }
                }
            }
            catch (RAMVGeneralException oEx)
            {
                // A RAMVGeneralException reaching this level is reported through the error log,
                // with the same -1 result and DialogResult.None.
                CErrorLog.GetInstance().ShowMessage(oEx);
                DialogResult = DialogResult.None;
                return -1 ;
            }
            // 0 covers three cases: nothing was dirty, the fields were saved, or the INI file was
            // missing.
            return 0 ;
        }


        /// <summary>
        /// Set  panel Server Related Text
        /// </summary>
        private void InitializeScreenCellularTab()
        {
            // All tab captions and labels come from the resource manager.
            this.tbpCellular.Text = m_oResourceManger.GetResourceString("IDS_STR_CELLULAR_TAB_HEADER");
            this.gbWebServiceDetails.Text = m_oResourceManger.GetResourceString("IDS_GB_eConfigurations_SERVER_DETAILS");
            this.lblUserName.Text = m_oResourceManger.GetResourceString("IDS_LABEL_CELLULAR_WS_USER_NAME");
            this.lblPassword.Text = m_oResourceManger.GetResourceString("IDS_LABEL_CELLULAR_WS_PASSWORD");
            this.lblPartnerID.Text = m_oResourceManger.GetResourceString("IDS_LABEL_CELLULAR_WS_PARTNER_ID");
            this.btnTest.Text = m_oResourceManger.GetResourceString("IDS_STR_TEST");


            // Each help box gets the configured font family at 9 points, regular, and then its RTF
            // content from GlobalSetting.
            this.rtfCellularHelpContent.Font = new System.Drawing.Font(GlobalSetting.KstrHelpContentFontFamily, 9F, System.Drawing.FontStyle.Regular);
            this.rtfCellularHelpContent.Rtf = GlobalSetting.KstrCellularGeneralHelpContent;

            this.rtfCellularHelpContent2.Font = new System.Drawing.Font(GlobalSetting.KstrHelpContentFontFamily, 9F, System.Drawing.FontStyle.Regular);
            this.rtfCellularHelpContent2.Rtf = GlobalSetting.KstrCellularPartnerIDHelpContent;

        }

        /// <summary>
        /// raised when the status of use proxy server check box is changes
        /// </summary>
        /// <param name="flag">proxy status</param>
        private void OnUseProxyCredentialsStateChange(bool flag)
        {

        }


        /// <summary>
        /// Initialize vpn tab data
        /// </summary>
        private void InitializeVPNTab()
        {
            // The table name must match the MappingName of the table style created in
            // CreateVPNTableView; otherwise the grid will not apply the column styles.
            oVPNDataTable = new DataTable(GlobalSetting.CVPNSETTINGS);

            // The columns must exist before FillVPNData adds rows. Each call gets a new table,
            // because adding columns whose names already exist would throw DuplicateNameException.
            CreateVPNTableView();

            FillVPNData();

            // oVPNSettings was assigned by FillVPNData, so the logged user is attached only after
            // the data is loaded.
            if (oVPNSettings != null)
            {
                oVPNSettings.LoggedUser = LoggedUser;
            }
        }

        /// <summary>
        /// Creates Grid styles,columns,columns header text,column properties
        /// </summary>
        private void CreateVPNTableView()
        {
            //Datatable columns
            DataColumn oIDColInfo, oVPNConCol, oVPNNameCol,
                        oVPNUserNameCol, oVPNPasswordCol, oVPNUserHiddenPasswordCol;

            // One style defines the visible layout of every VPN column.
            DataGridTableStyle oTableSyle = new DataGridTableStyle();

            //Mapping algorithm for columns
            oTableSyle.MappingName = GlobalSetting.CVPNSETTINGS;

            //Name of the column
            RAMVDataGridActiveCellColumn oTempVPNIDCol = new RAMVDataGridActiveCellColumn();
            // Width 0 hides the ID but keeps it bound, so the current row still carries the ID
            // that the edit and delete handlers read.
            oTempVPNIDCol.HeaderText = m_oResourceManger.GetResourceString("IDS_STR_VPN_ID_COLNAME");
            oTempVPNIDCol.MappingName = GlobalSetting.CID1;
            oTempVPNIDCol.Width = 0;
            oTableSyle.GridColumnStyles.Add(oTempVPNIDCol);

            RAMVDataGridActiveCellColumn oTempVPNConCol = new RAMVDataGridActiveCellColumn();
            oTempVPNConCol.HeaderText = m_oResourceManger.GetResourceString("IDS_STR_VPNCON_COLNAME");
            oTempVPNConCol.MappingName = GlobalSetting.CVPNCONNAME;
            oTempVPNConCol.Width = 100;
            oTableSyle.GridColumnStyles.Add(oTempVPNConCol);

            RAMVDataGridActiveCellColumn oTempVPNNameCol = new RAMVDataGridActiveCellColumn();
            oTempVPNNameCol.HeaderText = m_oResourceManger.GetResourceString("IDS_STR_VPN_COLNAME");
            oTempVPNNameCol.MappingName = GlobalSetting.CVPNNAME;
            oTempVPNNameCol.Width = 100;
            oTableSyle.GridColumnStyles.Add(oTempVPNNameCol);

            RAMVDataGridActiveCellColumn oTempVPNUserNameCol = new RAMVDataGridActiveCellColumn();
            oTempVPNUserNameCol.HeaderText = m_oResourceManger.GetResourceString("IDS_STR_USERNAME_COLNAME");
            oTempVPNUserNameCol.MappingName = GlobalSetting.CUSERNAME;
            oTempVPNUserNameCol.Width = 100;
            oTableSyle.GridColumnStyles.Add(oTempVPNUserNameCol);

            // The visible password column shows only the star mask. It is a plain text-box column,
            // not the active-cell column used above.
            DataGridTextBoxColumn oTempVPNPasswordCol = new DataGridTextBoxColumn();
            oTempVPNPasswordCol.HeaderText = m_oResourceManger.GetResourceString("IDS_STR_PASSWORD_COLNAME");
            oTempVPNPasswordCol.MappingName = GlobalSetting.CPASSWORD;
            oTempVPNPasswordCol.Width = 130;
            oTableSyle.GridColumnStyles.Add(oTempVPNPasswordCol);

            // The real password lives in this zero-width column. It shares the header text of the
            // visible password column.
            DataGridTextBoxColumn oTempVPNPasswordHiddenCol = new DataGridTextBoxColumn();
            oTempVPNPasswordHiddenCol.HeaderText = m_oResourceManger.GetResourceString("IDS_STR_PASSWORD_COLNAME");
            oTempVPNPasswordHiddenCol.MappingName = GlobalSetting.CPASSWORDHIDDEN;
            oTempVPNPasswordHiddenCol.Width = 0;
            oTableSyle.GridColumnStyles.Add(oTempVPNPasswordHiddenCol);

            // Sorting on the style is off. Header-click sorting is handled by
            // dgVPNDetails_MouseDown through ConfigSort.
            oTableSyle.RowHeadersVisible = false;
            oTableSyle.AllowSorting = false;
            // Existing styles are cleared first so that only this style is registered under the
            // mapping name.
            dgVPNDetails.TableStyles.Clear();

            dgVPNDetails.TableStyles.Add(oTableSyle);

            //create columns
            oIDColInfo = new DataColumn();
            // Every column, including the ID, is a string. Sorting by ID is therefore text order:
            // for example, "10" comes before "2".
            oIDColInfo.DataType = System.Type.GetType("System.String");
            oIDColInfo.ColumnName = GlobalSetting.CID1;
            oIDColInfo.AutoIncrement = false;
            // Only the ID column is read-only in the table.
            oIDColInfo.ReadOnly = true;
            oIDColInfo.Unique = false;

            oVPNConCol = new DataColumn();
            oVPNConCol.DataType = System.Type.GetType("System.String");
            oVPNConCol.ColumnName = GlobalSetting.CVPNCONNAME;
            oVPNConCol.AutoIncrement = false;
            oVPNConCol.ReadOnly = false;
            oVPNConCol.Unique = false;

            oVPNNameCol = new DataColumn();
            oVPNNameCol.DataType = System.Type.GetType("System.String");
            oVPNNameCol.ColumnName = GlobalSetting.CVPNNAME;
            oVPNNameCol.AutoIncrement = false;
            oVPNNameCol.ReadOnly = false;
            oVPNNameCol.Unique = false;

            oVPNUserNameCol = new DataColumn();
            oVPNUserNameCol.DataType = System.Type.GetType("System.String");
            oVPNUserNameCol.ColumnName = GlobalSetting.CUSERNAME;
            oVPNUserNameCol.AutoIncrement = false;
            oVPNUserNameCol.ReadOnly = false;
            oVPNUserNameCol.Unique = false;

            oVPNPasswordCol = new DataColumn();
            oVPNPasswordCol.DataType = System.Type.GetType("System.String");
            oVPNPasswordCol.ColumnName = GlobalSetting.CPASSWORD;
            oVPNPasswordCol.AutoIncrement = false;
            oVPNPasswordCol.ReadOnly = false;
            oVPNPasswordCol.Unique = false;

            oVPNUserHiddenPasswordCol = new DataColumn();
            oVPNUserHiddenPasswordCol.DataType = System.Type.GetType("System.String");
            oVPNUserHiddenPasswordCol.ColumnName = GlobalSetting.CPASSWORDHIDDEN;
            oVPNUserHiddenPasswordCol.AutoIncrement = false;
            oVPNUserHiddenPasswordCol.ReadOnly = false;
            oVPNUserHiddenPasswordCol.Unique = false;

            // The order of the table columns follows the order of the grid column styles above.
            oVPNDataTable.Columns.Add(oIDColInfo);
            oVPNDataTable.Columns.Add(oVPNConCol);
            oVPNDataTable.Columns.Add(oVPNNameCol);
            oVPNDataTable.Columns.Add(oVPNUserNameCol);
            oVPNDataTable.Columns.Add(oVPNPasswordCol);
            oVPNDataTable.Columns.Add(oVPNUserHiddenPasswordCol);


        }

        /// <summary>
        /// Fills the controls on vpn tab with the  VPN data
        /// </summary>
        private void FillVPNData()
        {
            // Each entry in the settings object becomes one row. The visible password is a run of
            // stars of the same length, for example "abc" becomes "***", and the real password
            // goes into the hidden column.
            oVPNSettings = CVPNSettings.GetInstance();
            for (short sCount = 0; sCount < oVPNSettings.Count; sCount++)
            {
                CVPNData oVPNData = oVPNSettings.Items(sCount);

                DataRow oRow = oVPNDataTable.NewRow();

                oRow[GlobalSetting.CID1] = oVPNData.VPNID;
                oRow[GlobalSetting.CVPNCONNAME] = oVPNData.VPNConnectionName;
                oRow[GlobalSetting.CVPNNAME] = oVPNData.VPNServerName;
                oRow[GlobalSetting.CUSERNAME] = oVPNData.VPNUserName;
                oRow[GlobalSetting.CPASSWORD] = new string('*', Convert.ToString(oVPNData.VPNPassword).Length);
                oRow[GlobalSetting.CPASSWORDHIDDEN] = oVPNData.VPNPassword;

                oVPNDataTable.Rows.Add(oRow);
            }

            // The view blocks add, edit and delete, so all changes go through the edit dialog and
            // are then applied to the table. Rows are sorted by ID.
            DataView oVPNView = new DataView(oVPNDataTable);
            oVPNView.AllowNew = false;
            oVPNView.AllowEdit = false;
            oVPNView.AllowDelete = false;
            oVPNView.Sort = GlobalSetting.CID1;
            // Binding uses GlobalSetting.CDATAMEMBER as the data member.
            dgVPNDetails.SetDataBinding(oVPNView, GlobalSetting.CDATAMEMBER);
            dgVPNDetails.SetLastColumnMaxSize(true);

            // After every bind, the first row becomes the current row.
            SelectFirstRow(dgVPNDetails);

            // Edit and Delete are disabled when there are no rows. Unlike BindVPNData, this method
            // does not re-enable them when rows exist.
            if (oVPNDataTable.Rows.Count == 0)
            {
                btnEdit.Enabled = false;
                btnDelete.Enabled = false;
            }
        }

        /// <summary>
        /// Invoked when row is double clicked.Executes edit operation
        /// </summary>
        /// <param name="sender">object to which this event handalling is attached</param>
        /// <param name="e">event arguments</param>
        private void dgVPNDetails_DoubleClick(object sender, EventArgs e)
        {
            // A double-click starts an edit only when the grid's RowClicked property is true.
            if (dgVPNDetails.RowClicked)
            {
                btnEdit.PerformClick();
            }
        }

        /// <summary>
        /// Opens the EditVPNDetail dialog when add button is clicked.
        /// User gets vpn data from this dialog box and adds it as a row in the datatable 
        /// responsible for populating the VPN grid
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Contains the event data</param>
        private void OnAddClick(object sender, EventArgs e)
        {
            try
            {
                // A new dialog is created for each add. It is given the shared settings object and
                // the add mode.
                ofrmEditVPNDetails = new EditVPNDetails();
                ofrmEditVPNDetails.VPNSettings = oVPNSettings;
                ofrmEditVPNDetails.VPNType = GlobalSetting.CFRM_TYPE_ADD;
                // A row is added only when the dialog returns OK. The dirty flag and Apply are set
                // so that UpdateVPNTabData will save.
                if (ofrmEditVPNDetails.DisplayDialog().Equals(DialogResult.OK))
                {
                    DataRow oRow = oVPNDataTable.NewRow();

                    m_bDirtyVPN = true;
                    btnApply.Enabled = true;

                    // The new row's ID comes from the VPNData the dialog produced.
                    oRow[GlobalSetting.CID1] = ofrmEditVPNDetails.VPNData.VPNID;
                    oRow[GlobalSetting.CVPNCONNAME] = ofrmEditVPNDetails.VPNData.VPNConnectionName;
                    oRow[GlobalSetting.CVPNNAME] = ofrmEditVPNDetails.VPNData.VPNServerName;
                    oRow[GlobalSetting.CUSERNAME] = ofrmEditVPNDetails.VPNData.VPNUserName;
                    // The star mask has the same length as the password, and the real password
                    // goes into the hidden column.
                    oRow[GlobalSetting.CPASSWORD] = new string('*', Convert.ToString(ofrmEditVPNDetails.VPNData.VPNPassword).Length);
                    oRow[GlobalSetting.CPASSWORDHIDDEN] = ofrmEditVPNDetails.VPNData.VPNPassword;

                    oVPNDataTable.Rows.Add(oRow);
                    // Rebinding builds a new view, makes the first row current (not the new one)
                    // and enables Edit and Delete.
                    BindVPNData();
                }
            }
            catch (Exception oEx)
            {
                CMessageBox.Show(oEx.Message, m_oResourceManger.GetResourceString("IDS_STR_APPLICATION_TITLE"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Updates the vpn settings file if the vpn details are modified
        /// </summary>
        private void UpdateVPNTabData()
        {
            try
            {
                // Saves only when there are VPN changes. The flag is cleared before UpdateData
                // runs, so a failed save is not repeated by a later call unless another edit sets
                // the flag again.
                if (oVPNSettings != null && m_bDirtyVPN)
                {
                    m_bDirtyVPN = false;
                    oVPNSettings.UpdateData();
                }
            }
            catch (FileNotFoundException )
            {
                // A missing VPN settings file gets its own message. Other failures show their
                // exception text.
                CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_STR_VPN_CONFIG_FILEMISSING")
                    , m_oResourceManger.GetResourceString("IDS_STR_APPLICATION_TITLE")
                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception oEx)
            {
                CMessageBox.Show(oEx.Message, m_oResourceManger.GetResourceString("IDS_STR_APPLICATION_TITLE"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Calls the on delete click of VPN dialog FOR VPN details 
        /// </summary>
        /// <param name="sender">object to which this event handling is attached</param>
        /// <param name="e">event arguments</param>
        private void OnVPNDeleteClick(object sender, EventArgs e)
        {

            try
            {
                // A new VPNService is assigned on every call, before the confirmation and whatever
                // the answer.
                m_oVPNService = new VPNService();
                if (MessageBox.Show(m_oResourceManger.GetResourceString("IDS_STR_DELETE_MSG_VPN") +
                    GlobalSetting.KstrSpace + GlobalSetting.KstrQuestionMark,
                    m_oResourceManger.GetResourceString("IDS_STR_DELETE_MSG_CAPTION"),
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    //Get the selected current row of the grid.
                    DataRow oRow = ((DataRowView)dgVPNDetails.BindingContext[dgVPNDetails.DataSource,
                        dgVPNDetails.DataMember].Current).Row;

                    // The entry is removed from the settings object by ID and then from the table.
                    // This handler does not set m_bDirtyVPN or enable Apply.
                    oVPNSettings.DeleteVPNData(Convert.ToString(oRow[GlobalSetting.CID1]));
                    oVPNDataTable.Rows.Remove(oRow);
                    // Rebinding disables Edit and Delete once the last row is gone.
                    BindVPNData();
                }
            }
            catch (Exception oEx)
            {
                CMessageBox.Show(oEx.Message, m_oResourceManger.GetResourceString("IDS_STR_APPLICATION_TITLE"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Binds the VPN Data view and buttons(Edit Delete)
        /// </summary>
        private void BindVPNData()
        {
            // A new read-only, ID-sorted view is built on every call, as in FillVPNData.
            DataView oVPNView = new DataView(oVPNDataTable);

            oVPNView.AllowNew = false;
            oVPNView.AllowEdit = false;
            oVPNView.AllowDelete = false;
            oVPNView.Sort = GlobalSetting.CID1;

            dgVPNDetails.SetDataBinding(oVPNView, GlobalSetting.CDATAMEMBER);
            dgVPNDetails.SetLastColumnMaxSize(true);

            SelectFirstRow(dgVPNDetails);

            // Unlike FillVPNData, this method sets both buttons in both directions based on the
            // row count.
            if (oVPNDataTable.Rows.Count == 0)
            {
                btnEdit.Enabled = false;
                btnDelete.Enabled = false;
            }
            else
            {
                btnEdit.Enabled = true;
                btnDelete.Enabled = true;
            }
        }


        /// <summary>
        /// Opens the EditVPNDetails dialog item to be edited and updates the database accordingly
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Contains the event data</param>
        private void OnEditClick(object sender, EventArgs e)
        {
            try
            {
                // Edit mode uses CMENU_EDIT, while the add handler uses CFRM_TYPE_ADD.
                ofrmEditVPNDetails = new EditVPNDetails();
                ofrmEditVPNDetails.VPNType = GlobalSetting.CMENU_EDIT;
                ofrmEditVPNDetails.VPNSettings = oVPNSettings;
                //Get the selected current row of the grid.
                DataRow oRow = ((DataRowView)dgVPNDetails.BindingContext[dgVPNDetails.DataSource,
                    dgVPNDetails.DataMember].Current).Row;

                // The dialog is prefilled from the current row. The password is read from the
                // hidden column, not from the star mask.
                ofrmEditVPNDetails.VPNID = Convert.ToString(oRow[GlobalSetting.CID1]);
                ofrmEditVPNDetails.VPNConnectionName = Convert.ToString(oRow[GlobalSetting.CVPNCONNAME]);
                ofrmEditVPNDetails.VPNName = Convert.ToString(oRow[GlobalSetting.CVPNNAME]);
                ofrmEditVPNDetails.VPNUserName = Convert.ToString(oRow[GlobalSetting.CUSERNAME]);
                ofrmEditVPNDetails.VPNPassword = Convert.ToString(oRow[GlobalSetting.CPASSWORDHIDDEN]);

                if (ofrmEditVPNDetails.DisplayDialog() == DialogResult.OK)
                {
                    // The settings entry is updated and marked Dirty only if a returned value
                    // differs from the row's current value.
                    if (ofrmEditVPNDetails.VPNConnectionName != (string)oRow[GlobalSetting.CVPNCONNAME] ||
                        ofrmEditVPNDetails.VPNName != (string)oRow[GlobalSetting.CVPNNAME] ||
                        ofrmEditVPNDetails.VPNUserName != (string)oRow[GlobalSetting.CUSERNAME] ||
                        ofrmEditVPNDetails.VPNPassword != (string)oRow[GlobalSetting.CPASSWORDHIDDEN])
                    {
                        m_bDirtyVPN = true;

                        btnApply.Enabled = true;

                        // The entry is looked up by ID. If none is found, the settings object
                        // stays unchanged but the grid row below is still updated.
                        CVPNData vpnData = oVPNSettings.GetVPNData(ofrmEditVPNDetails.VPNID);

                        if (vpnData != null)
                        {
                            vpnData.VPNConnectionName = ofrmEditVPNDetails.VPNConnectionName;
                            vpnData.VPNServerName = ofrmEditVPNDetails.VPNName;
                            vpnData.VPNUserName = ofrmEditVPNDetails.VPNUserName;
                            vpnData.VPNPassword = ofrmEditVPNDetails.VPNPassword;
                            vpnData.Dirty = true;
                        }
                    }

                    // After OK, the row is always overwritten, even when nothing changed. No
                    // rebind is needed because the view shows this same table.
                    oRow[GlobalSetting.CVPNCONNAME] = ofrmEditVPNDetails.VPNConnectionName;
                    oRow[GlobalSetting.CVPNNAME] = ofrmEditVPNDetails.VPNName;
                    oRow[GlobalSetting.CUSERNAME] = ofrmEditVPNDetails.VPNUserName;
                    oRow[GlobalSetting.CPASSWORDHIDDEN] = ofrmEditVPNDetails.VPNPassword;
                    // The mask is rebuilt from the new password length: an 8-character password
                    // shows 8 stars.
                    oRow[GlobalSetting.CPASSWORD] = new string('*', Convert.ToString(oRow[GlobalSetting.CPASSWORDHIDDEN]).Length);
                }

            }
            catch (Exception oEx)
            {
                CMessageBox.Show(oEx.Message, m_oResourceManger.GetResourceString("IDS_STR_APPLICATION_TITLE"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Set VPN Tab Server Related Text
        /// </summary>
        private void InitializeScreenVPNTab()
        {
            this.tbpVPN.Text = m_oResourceManger.GetResourceString("IDS_STR_VPN_TAB_HEADER");
            this.btnAdd.Text = m_oResourceManger.GetResourceString("IDS_STR_ADD_BUTTON_CAPTION");
            this.btnEdit.Text = m_oResourceManger.GetResourceString("IDS_STR_EDIT_BUTTON_CAPTION");
            this.btnDelete.Text = m_oResourceManger.GetResourceString("IDS_STR_DELETE_BUTTON_CAPTION");
            this.rtfVPNConnectionNameHelpContent.Font = new System.Drawing.Font(GlobalSetting.KstrHelpContentFontFamily, 9F, System.Drawing.FontStyle.Regular);
            this.rtfVPNConnectionNameHelpContent.Rtf = GlobalSetting.KstrVPNConnectionNameHelpContent;
            this.rtfVPNNameHelpContent.Font = new System.Drawing.Font(GlobalSetting.KstrHelpContentFontFamily, 9F, System.Drawing.FontStyle.Regular);
            this.rtfVPNNameHelpContent.Rtf = GlobalSetting.KstrVPNNameHelpContent;
        }
        
        /// <summary>
        /// control the visibility of controls like expert mode,Configurable device,Terminal Commands
        /// </summary>
        /// <param name="flag">true to enable, false to disable</param>
        private void DisableExpertModeSettings(bool flag)
        {
            // The colour option always follows the flag. The other two options depend on which
            // product is installed.
            chkShowColors.Visible = flag;

            // When both products are installed, the Easy Series branch wins. With only 7200 FRA,
            // expert mode follows the flag and the configurable-device option stays hidden. With
            // neither installed, both stay hidden whatever the flag says.
            if (m_bEasySeriesInstalled)
            {
                chkConf.Visible = flag;
                chkExpertMode.Visible = flag;
            }
            else if (m_b7200FRAInstalled)
            {
                chkExpertMode.Visible = flag;
                chkConf.Visible = false;
            }
            else
            {
                chkConf.Visible = false;
                chkExpertMode.Visible = false;
            }
        }

        /// <summary>
        /// Method to handle the Text Changed event of Web Service which basically marks the dirty
        /// flag to true
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Contains the event data</param>
        private void OnCellularTextChange(object sender, EventArgs e)
        {
            // Any cellular text change marks the tab dirty. UpdateCellularTabData writes the INI
            // file only when this flag is set.
            m_bDirtyCellular = true;
            btnApply.Enabled = true;
        }

        /// <summary>
        /// This method sorts the selected column when the header is clicked
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Contains the event data</param>
        private void dgDatalock_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Hit-tests the mouse position. Only clicks on a column header lead to a sort; clicks
            // on cells are ignored.
            DataGrid.HitTestInfo hit;
            hit = dgDatalock.HitTest(e.X, e.Y);

            if (hit.Type == DataGrid.HitTestType.ColumnHeader)
            {
                // The grid must be bound to a DataView, or this cast throws. ConfigSort receives
                // the view, the clicked column index, the current sort expression and the grid.
                DataView dvDataLocks = (DataView)dgDatalock.DataSource;
                ConfigSort(dvDataLocks, hit.Column, dvDataLocks.Sort, dgDatalock);
            }

        }

        /// <summary>
        /// This method sorts the selected column when the header is clicked
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Contains the event data</param>
        private void dgEncryption_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Same header-click pattern as the datalock grid, applied to the encryption grid.
            DataGrid.HitTestInfo hit;
            hit = dgEncryption.HitTest(e.X, e.Y);

            if (hit.Type == DataGrid.HitTestType.ColumnHeader)
            {
                DataView dvEncryption = (DataView)dgEncryption.DataSource;
                ConfigSort(dvEncryption, hit.Column, dvEncryption.Sort, dgEncryption);
            }

        }

        /// <summary>
        /// This method sorts the selected column when the header is clicked
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Contains the event data</param>
        private void dgSecurity_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Same header-click pattern, applied to the security grid.
            DataGrid.HitTestInfo hit;
            hit = dgSecurity.HitTest(e.X, e.Y);

            if (hit.Type == DataGrid.HitTestType.ColumnHeader)
            {
                DataView dvSecurity = (DataView)dgSecurity.DataSource;
                ConfigSort(dvSecurity, hit.Column, dvSecurity.Sort, dgSecurity);
            }

        }

        /// <summary>
        /// This method sorts the selected column when the header is clicked
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Contains the event data</param>
        private void dgVPNDetails_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Same header-click pattern. The VPN grid is always bound to a DataView by FillVPNData
            // and BindVPNData, so the cast below holds.
            DataGrid.HitTestInfo hit;
            hit = dgVPNDetails.HitTest(e.X, e.Y);

            if (hit.Type == DataGrid.HitTestType.ColumnHeader)
            {
                DataView dvVPN = (DataView)dgVPNDetails.DataSource;
                ConfigSort(dvVPN, hit.Column, dvVPN.Sort, dgVPNDetails);
            }

        }
    }
}
