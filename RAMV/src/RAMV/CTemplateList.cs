/*
 * Presents panel templates, which are account records whose Category is "T", as a list view built
 * on CAccountList. One shared instance builds an ordered list of column descriptions once, in
 * Initialize. The grid style, the key name, the sort mapping and the index arithmetic in TableData
 * all depend on that order. TableData merges each template row with its panel connection data and,
 * when UOM display is on, with decoded IP option bits, into one table used for display and
 * printing. New, Update and Delete pass the work to the base class or the database manager, then
 * write an activity entry naming the template.
 */
namespace RAMV
{ 
    using System;
    using System.IO;
    using System.Collections;
    using System.Data;
    using System.Windows.Forms;
    using System.Resources;
    using System.Drawing.Printing;
    using System.ComponentModel;
    using System.Collections.Generic;

    using RAMV;
    using RAMV.DataStorage;
    using RAMV.DataBaseManager;
    using RAMV.UTIL;
    using RAMV.ConfigurationSettings;
    using RAMV.RAMVControls;
    using RAMV.GlobalSettings;

    /// <summary>
    /// Summary description for CTemplateList.
    /// </summary>
    public class CTemplateList : CAccountList
    {
        /// <summary>
        /// Stored PolledUnattended codes that TableData turns into text: 1 shows the enabled text
        /// and 2 the disabled text. Any other stored value, 0 included, shows the template text.
        /// </summary>
        private const short UNATTENDED_ENABLED = 1;
        private const short UNATTENDED_DISABLED = 2;
        private const short UNATTENDED_N_A = 0;

        /// <summary>
        /// Shared by every instance method for display strings. Both GetInstance and Initialize
        /// assign it from CResourceManger.GetInstance().
        /// </summary>
        private static CResourceManger m_oResourceManger = null;
        #region Common module
        /// <summary>
        /// The single instance. GetInstance creates it lazily on the first call.
        /// </summary>
        private static CTemplateList sm_oTemplateList = null;
        private const int SERACH_FIELDS_COUNT = 4;
        // Indexes of the list's columns (entries of m_oListDetails) that SortField names.
        private enum TemplateFields { GUID, TEMPLATE_NAME, DESCRIPTION }

        /// <summary>
        /// Private, so the only way to get an instance is GetInstance. The list must exist before
        /// Initialize adds entries to it.
        /// </summary>
        private CTemplateList()
        {
            // TableStyle maps the grid style to this name, and TitleText returns the same text.
            sTableName = "tblTemplate";
            m_oListDetails = new ArrayList();
            Initialize();
        }

        /// <summary>
        /// Creates the instance on the first call only. Every call also re-reads the resource
        /// manager into the static field before returning the same object.
        /// </summary>
        public static CTemplateList GetInstance()
        {
            if (sm_oTemplateList == null)
            {
                sm_oTemplateList = new CTemplateList();
            }
            m_oResourceManger = CResourceManger.GetInstance();
            return sm_oTemplateList;
        }
        #endregion Common module

        /// <summary>
        /// Forces Category to "T" before base.New stores the record, and "T" is the value TableData
        /// filters on. It then logs an AddedTemplate activity for the logged-in operator and
        /// returns the GUID produced by base.New.
        /// </summary>
        public override string New(object oObjectData)
        {
            ((RAMV.DataStorage.CAccountData)oObjectData).Category = "T";
            string strRetGUID = base.New(oObjectData);
            // The activity text is the template word from resources, a space, then the name in
            // double quotes. For a template named Office this gives: Template "Office".
            string strActivity = (m_oResourceManger.GetResourceString("IDPI_MENU_TEMPLATE_ACTIVITY", "Template")) + " "
                + "\"" + ((RAMV.DataStorage.CAccountData)oObjectData).Name + "\"";
            // The entry refers to the GUID property of the passed object, read after base.New has
            // run.
            CActivityTypeSettings.GetInstance().WriteToActivity(RAMV.ConfigurationSettings.eActivityTypesID.AddedTemplate, m_oLoggedInOperatorData.UserName, strActivity, ((RAMV.DataStorage.CAccountData)oObjectData).GUID);
            return strRetGUID;
        }

        /// <summary>
        /// Builds the ordered column descriptions. There are 26 fixed entries (GUID at 0 through
        /// AccountType at 25), then seven UOM entries only when CUOMSettings.bShowUOM is true, then
        /// nine network entries, for 35 or 42 entries in all. TableStyle and KeyName read entries 0
        /// to 5 by position, and TableData counts back from the end of the list. Adding, removing
        /// or reordering entries therefore changes which fields those readers pick up.
        /// </summary>
        private void Initialize()
        {
            m_oResourceManger = CResourceManger.GetInstance();

            // One variable is filled and added for each column. DatabaseFieldName is the column
            // name TableData looks for in the account table, and DisplayFieldName is mostly an
            // IDPI_ resource key.
            SListDetails objDetails;

            #region Template list details
            // Entry 0 is the record key. It has no display name and is never printed, and both
            // KeyName and the hidden first grid column take their field name from it.
            objDetails = new SListDetails();
            objDetails.DatabaseFieldName = "GUID";
            objDetails.DisplayFieldName = "";
            objDetails.PrintStatusFlag = false;
            objDetails.LocateDisplay = true;
            objDetails.PrintDisplay = false;
            m_oListDetails.Add(objDetails);
            // Entries 1 to 4 (name, description, creation and modification times) are the visible
            // grid columns in TableStyle. Apart from entry 0, they are the only entries with
            // LocateDisplay set.
            objDetails.DatabaseFieldName = "Name";
            objDetails.DisplayFieldName = "IDPI_MENU_TEMPLATE_ACTIVITY";
            objDetails.PrintStatusFlag = true;
            objDetails.LocateDisplay = true;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            objDetails.DatabaseFieldName = "Description";
            objDetails.DisplayFieldName = "IDPI_TEMPLATE_DESCRIPTION_HEADER";
            objDetails.PrintStatusFlag = true;
            objDetails.LocateDisplay = true;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            objDetails.DatabaseFieldName = "DateTimeCreated";
            objDetails.DisplayFieldName = "IDPI_DATE_TIME_CREATE_HEADER";
            objDetails.PrintStatusFlag = true;
            objDetails.LocateDisplay = true;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            objDetails.DatabaseFieldName = "DateTimeModified";
            objDetails.DisplayFieldName = "IDPI_DATE_TIME_MODIFY_HEADER";
            objDetails.PrintStatusFlag = true;
            objDetails.LocateDisplay = true;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            // PanelGUID at index 5 is mapped to the sixth grid column, which TableStyle gives zero
            // width.
            objDetails.DatabaseFieldName = "PanelGUID";
            objDetails.DisplayFieldName = "";
            objDetails.PrintStatusFlag = false;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = false;
            m_oListDetails.Add(objDetails);
            // ResourceID, CellularServiceProvider and PolledUnattended are, besides entries 1 to
            // 4, the only entries with PrintStatusFlag set. Every later entry sets it to false.
            objDetails.DatabaseFieldName = "ResourceID";
            objDetails.DisplayFieldName = "IDPI_TEMPLATE_RESOURCE_ID";
            objDetails.PrintStatusFlag = true;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            objDetails.DatabaseFieldName = "CellularServiceProvider";
            objDetails.DisplayFieldName = "IDPI_SERVICE_PROVIDER_DISPLAY";
            objDetails.PrintStatusFlag = true;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            // Stored as a numeric code. TableData replaces it with enabled, disabled or template
            // text by comparing it with the UNATTENDED_ constants.
            objDetails.DatabaseFieldName = "PolledUnattended";
            objDetails.DisplayFieldName = "IDPI_TEMPLATE_UNATTENDED_POLLING";
            objDetails.PrintStatusFlag = true;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            objDetails.DatabaseFieldName = "APN";
            objDetails.DisplayFieldName = "IDPI_APN_DISPLAY";
            objDetails.PrintStatusFlag = false;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            objDetails.DatabaseFieldName = "AccountGroupGUID";
            objDetails.DisplayFieldName = "IDPI_ACCOUNT_GROUP_GUID_DISPLAY";
            objDetails.PrintStatusFlag = false;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            // For this entry, and for ProtocolUsedInteger, DataPlanLookup, PollRateAndTimerValues
            // and the UOM entries, the display name is literal English text rather than an IDPI_
            // resource key.
            objDetails.DatabaseFieldName = "TimeSyncEnabled";
            objDetails.DisplayFieldName = "Sync Enabled";
            objDetails.PrintStatusFlag = false;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            objDetails.DatabaseFieldName = "AccountGUID";
            objDetails.DisplayFieldName = "IDPI_ACCOUNT_GUID_DISPLAY";
            objDetails.PrintStatusFlag = false;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            objDetails.DatabaseFieldName = "SourceGUID";
            objDetails.DisplayFieldName = "IDPI_SOURCE_GUID_DISPLAY";
            objDetails.PrintStatusFlag = false;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            objDetails.DatabaseFieldName = "Source2GUID";
            objDetails.DisplayFieldName = "IDPI_SOURCE2_GUID_DISPLAY";
            objDetails.PrintStatusFlag = false;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            objDetails.DatabaseFieldName = "ProtocolUsedInteger";
            objDetails.DisplayFieldName = "Protocol Used";
            objDetails.PrintStatusFlag = false;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            objDetails.DatabaseFieldName = "DataPlanLookup";
            objDetails.DisplayFieldName = "Data Plan Name";
            objDetails.PrintStatusFlag = false;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            // TableData shows codes 0, 1 and 2 in this column as Network, Cellular and Dial-up.
            objDetails.DatabaseFieldName = "ConnectionMode";
            objDetails.DisplayFieldName = "IDPI_CONNECTION_MODE_DISPLAY";
            objDetails.PrintStatusFlag = false;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            objDetails.DatabaseFieldName = "SMTPGUID";
            objDetails.DisplayFieldName = "IDPI_SMTP_GUID_DISPLAY";
            objDetails.PrintStatusFlag = false;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            objDetails.DatabaseFieldName = "ScheduleGUID";
            objDetails.DisplayFieldName = "IDPI_SCHEDULE_GUID_DISPLAY";
            objDetails.PrintStatusFlag = false;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            objDetails.DatabaseFieldName = "ScheduleRuleExpression";
            objDetails.DisplayFieldName = "IDPI_SCHEDULE_RULE_EXPRESSION_DISPLAY";
            objDetails.PrintStatusFlag = false;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            objDetails.DatabaseFieldName = "ScheduleActionUponTrigger";
            objDetails.DisplayFieldName = "IDPI_SCHEDULE_ACTION_UPON_TRIGGER_DISPLAY";
            objDetails.PrintStatusFlag = false;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            objDetails.DatabaseFieldName = "Port";
            objDetails.DisplayFieldName = "IDPI_COMMUNICATIONPORT_DISPLAY";
            objDetails.PrintStatusFlag = false;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            objDetails.DatabaseFieldName = "Protocol";
            objDetails.DisplayFieldName = "IDPI_COMMUNICATIONPROTOCOL_DISPLAY";
            objDetails.PrintStatusFlag = false;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            objDetails.DatabaseFieldName = "PhoneNumber";
            objDetails.DisplayFieldName = "IDPI_ACCOUNT_NUMBER_DISPLAY";
            objDetails.PrintStatusFlag = false;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            // AccountType at index 25 is the last fixed entry. TableData reads this field from the
            // account row to decide whether the UOM cells are filled.
            objDetails.DatabaseFieldName = "AccountType";
            objDetails.DisplayFieldName = "";
            objDetails.PrintStatusFlag = false;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = false;
            m_oListDetails.Add(objDetails);

            // When UOM display is on, these seven entries sit at indices 26 to 32. TableData
            // reaches them as Count-16 up to Count-9, which lands on them only while exactly nine
            // entries follow this block.
            if (RAMV.GlobalSettings.CUOMSettings.bShowUOM == true)
            {
                objDetails.DatabaseFieldName = "IpDhcp";
                objDetails.DisplayFieldName = "DHCP";
                objDetails.PrintStatusFlag = false;
                objDetails.LocateDisplay = false;
                objDetails.PrintDisplay = true;
                m_oListDetails.Add(objDetails);
                objDetails.DatabaseFieldName = "IpSubnet1";
                objDetails.DisplayFieldName = "Subnet Mask 1";
                objDetails.PrintStatusFlag = false;
                objDetails.LocateDisplay = false;
                objDetails.PrintDisplay = true;
                m_oListDetails.Add(objDetails);
                objDetails.DatabaseFieldName = "IpSubnet2";
                objDetails.DisplayFieldName = "Subnet Mask 2";
                objDetails.PrintStatusFlag = false;
                objDetails.LocateDisplay = false;
                objDetails.PrintDisplay = true;
                m_oListDetails.Add(objDetails);
                objDetails.DatabaseFieldName = "IpSubnet3";
                objDetails.DisplayFieldName = "Subnet Mask 3";
                objDetails.PrintStatusFlag = false;
                objDetails.LocateDisplay = false;
                objDetails.PrintDisplay = true;
                m_oListDetails.Add(objDetails);
                objDetails.DatabaseFieldName = "IpGateway1";
                objDetails.DisplayFieldName = "Default Gateway";
                objDetails.PrintStatusFlag = false;
                objDetails.LocateDisplay = false;
                objDetails.PrintDisplay = true;
                m_oListDetails.Add(objDetails);
                objDetails.DatabaseFieldName = "DNSServer";
                objDetails.DisplayFieldName = "DNS Server Address";
                objDetails.PrintStatusFlag = false;
                objDetails.LocateDisplay = false;
                objDetails.PrintDisplay = true;
                m_oListDetails.Add(objDetails);
                objDetails.DatabaseFieldName = "BackupDNSServer";
                objDetails.DisplayFieldName = "Backup DNS Server Address";
                objDetails.PrintStatusFlag = false;
                objDetails.LocateDisplay = false;
                objDetails.PrintDisplay = true;
                m_oListDetails.Add(objDetails);
            }

            // The nine trailing entries describe the panel connection. TableData writes them from
            // the PanelCellularData record when the template's mapping row has PanelConnection
            // set.
            objDetails.DatabaseFieldName = "NetworkInterface";
            objDetails.DisplayFieldName = "IDPI_CONNECTION_STRING_PRIMARY_NETWORK_INTERFACE_HEADER";
            objDetails.PrintStatusFlag = false;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            objDetails.DatabaseFieldName = "NetworkParameter1";
            objDetails.DisplayFieldName = "IDPI_NETWORK_PARAMETER1_HEADER";
            objDetails.PrintStatusFlag = false;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            objDetails.DatabaseFieldName = "NetworkParameter2";
            objDetails.DisplayFieldName = "IDPI_NETWORK_PARAMETER2_HEADER";
            objDetails.PrintStatusFlag = false;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            objDetails.DatabaseFieldName = "TCPPort";
            objDetails.DisplayFieldName = "IDPI_TCPPORT_DISPLAY";
            objDetails.PrintStatusFlag = false;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            objDetails.DatabaseFieldName = "Status";
            objDetails.DisplayFieldName = "IDPI_STATUS";
            objDetails.PrintStatusFlag = false;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            objDetails.DatabaseFieldName = "IPAddress";
            objDetails.DisplayFieldName = "IDPI_IPADDRESS_DISPLAY";
            objDetails.PrintStatusFlag = false;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            objDetails.DatabaseFieldName = "UDPPort";
            objDetails.DisplayFieldName = "IDPI_UDPPORT_DISPLAY";
            objDetails.PrintStatusFlag = false;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            objDetails.DatabaseFieldName = "Transmitter1Code";
            objDetails.DisplayFieldName = "IDPI_TRANSMITTER1_DISPLAY";
            objDetails.PrintStatusFlag = false;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            // A composite column that TableData writes as the poll rate, the ack wait time and the
            // retry count joined by slashes.
            objDetails.DatabaseFieldName = "PollRateAndTimerValues";
            objDetails.DisplayFieldName = "Data Plan";
            objDetails.PrintStatusFlag = false;
            objDetails.LocateDisplay = false;
            objDetails.PrintDisplay = true;
            m_oListDetails.Add(objDetails);
            #endregion Template list details

            // Loads the saved print choices once the list is complete. It uses the same
            // "ctTemplate"/"TemplateListColumns" pair that WritePrintStatusToRegistry writes, so
            // the two must change together.
            ReadPrintStatusFromRegistry("ctTemplate", "TemplateListColumns");
        }
        
        #region Operation 
        /// <summary>
        /// Fills the inherited m_oListOperationSecurity table with one flag per toolbar item and
        /// returns that same table object. Each call overwrites the flags that earlier callers
        /// received. Items that act on one record need exactly one selected row, and several items
        /// are turned off for templates whatever the selection.
        /// </summary>
        public override Hashtable GetListOperations(ItemsSelected oItemsSelected)
        {
            CSecuritySettings objSecuritySettings = CSecuritySettings.GetInstance();
            // Compare, DeleteView, Filter, HistoryExport, AccountAssistant, RAPBuilder and
            // ManageBoschSecurityManager are always off in this list.
            m_oListOperationSecurity[ToolBarItems.Compare] = false;
            m_oListOperationSecurity[ToolBarItems.AccountNoteReport] = objSecuritySettings.OperationAllowed(SecuredOperations.AccountTemplateReport);
            // Delete needs a single selection and the TemplateDelete permission. Delete(ArrayList)
            // loads the record from the first key only.
            m_oListOperationSecurity[ToolBarItems.Delete] = (oItemsSelected == ItemsSelected.OneItemSelected) && (objSecuritySettings.OperationAllowed(SecuredOperations.TemplateDelete));
            m_oListOperationSecurity[ToolBarItems.DeleteView] = false;
            m_oListOperationSecurity[ToolBarItems.Filter] = false;
            m_oListOperationSecurity[ToolBarItems.Locate] = (oItemsSelected == ItemsSelected.OneItemSelected);
            m_oListOperationSecurity[ToolBarItems.HistoryExport] = false;
            m_oListOperationSecurity[ToolBarItems.New] = objSecuritySettings.OperationAllowed(SecuredOperations.TemplateCreate);
            m_oListOperationSecurity[ToolBarItems.Open] = (oItemsSelected == ItemsSelected.OneItemSelected);
            m_oListOperationSecurity[ToolBarItems.AccountAssistant] = false;
            m_oListOperationSecurity[ToolBarItems.SaveTemplate] = (oItemsSelected == ItemsSelected.OneItemSelected);
            m_oListOperationSecurity[ToolBarItems.PanelNoteReport] = objSecuritySettings.OperationAllowed(SecuredOperations.AccountTemplateReport);
            m_oListOperationSecurity[ToolBarItems.View] = (oItemsSelected == ItemsSelected.OneItemSelected) && (objSecuritySettings.OperationAllowed(SecuredOperations.TemplateView));
            // Export is allowed for one or many selected rows, given the AccountExport permission.
            m_oListOperationSecurity[ToolBarItems.ExportSelection] = (oItemsSelected != ItemsSelected.NoItemsSelected) && (objSecuritySettings.OperationAllowed(SecuredOperations.AccountExport));
            // Edit, like New and the two report items, depends only on the operator's permissions
            // and not on the selection.
            m_oListOperationSecurity[ToolBarItems.Edit] = objSecuritySettings.OperationAllowed(SecuredOperations.TemplateEdit); 
            m_oListOperationSecurity[ToolBarItems.RAPBuilder] = false;
            m_oListOperationSecurity[ToolBarItems.SaveTemplate] = (oItemsSelected == ItemsSelected.OneItemSelected);
            m_oListOperationSecurity[ToolBarItems.ManageBoschSecurityManager] = false;
      
            // The returned object is the shared field itself, not a copy made here.
            return m_oListOperationSecurity;
        }
        #endregion Operation

        #region Data
        /// <summary>
        /// Saves through the base class first and logs an EditedTemplate activity only afterwards.
        /// If the save throws, nothing is logged.
        /// </summary>
        public override void Update(object oObjectData)
        {
            base.Update(oObjectData);
            // Same text format as in New, for example Template "Office".
            string strActivity = (m_oResourceManger.GetResourceString("IDPI_MENU_TEMPLATE_ACTIVITY", "Template")) + " " + "\"" + ((RAMV.DataStorage.CAccountData)oObjectData).Name + "\"";
            CActivityTypeSettings.GetInstance().WriteToActivity(RAMV.ConfigurationSettings.eActivityTypesID.EditedTemplate, m_oLoggedInOperatorData.UserName, strActivity, ((RAMV.DataStorage.CAccountData)oObjectData).GUID);

        }

        /// <summary>
        /// Asks the operator to confirm, then removes the template and the records tied to it.
        /// Child records (panel notes, cellular data, panel acts, panel mapping, work list, DAT)
        /// are deleted before the account row. The activity entry is written just before that final
        /// delete. Answering No, or a first key that loads no record, deletes nothing and writes no
        /// activity.
        /// </summary>
        public override void Delete(ArrayList oKeys)
        {
            string strCaption = m_oResourceManger.GetResourceString("IDPI_MENU_TEMPLATE_DELETE",
                "Delete Template");
            // The message joins two resource strings with a line break and defaults to Yes.
            // MessageBoxOptions.DefaultDesktopOnly shows the box on the default desktop.
            if (RAMV.UTIL.CMessageBox.Show((m_oResourceManger.GetResourceString("IDPI_MENU_TEMPLATE_DELETE_MESSAGE", "Do you wish to delete the selected  template?")) 
                + System.Environment.NewLine + (m_oResourceManger.GetResourceString("IDPI_DATA_WILL_BE_LOST", "All template data will be lost."))
                , strCaption,
                System.Windows.Forms.MessageBoxButtons.YesNo,
                System.Windows.Forms.MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly) == DialogResult.Yes)
            {
                try
                {
                    // The finally block below puts the cursor back to the default, whether the
                    // deletes succeed or throw.
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    CAccountData oAccountData = CAccountData.Create();
                    // Only the first key is used to load the record, although some deletes below
                    // receive the whole key list.
                    oAccountData = (CAccountData)CDatabaseManager.GetInstance().GetRecord(DataType.Account, oKeys[0].ToString());
                    // A null record skips every delete and the activity entry.
                    if (oAccountData != null)
                    {
                        // A one-GUID list for the deletes keyed by the account's GUID. It is
                        // cleared and refilled before each later call, so each call gets a list
                        // holding just that GUID.
                        ArrayList oAccountGUIDs = new ArrayList();
                        oAccountGUIDs.Add(oAccountData.GUID);
                          
                        // Panel notes, cellular data and panel acts are removed by the account
                        // GUID, ahead of the account row itself.
                        CDatabaseManager.GetInstance().DeleteRecord(DataType.PanelNotes, oAccountGUIDs);
                        oAccountGUIDs.Clear();
                        oAccountGUIDs.Add(oAccountData.GUID);
                          
                        CDatabaseManager.GetInstance().DeleteRecord(DataType.PanelCellularData, oAccountGUIDs);
                        oAccountGUIDs.Clear();
                        oAccountGUIDs.Add(oAccountData.GUID);
                       
                        CDatabaseManager.GetInstance().DeleteRecord(DataType.PnlActs, oAccountGUIDs);
                        // This delete, and the DAT and Account deletes below, receive the caller's
                        // full key list instead of the one-GUID list.
                        CDatabaseManager.GetInstance().DeleteRecord(DataType.AccountPanelMapping, oKeys);
                        // A failure while deleting work list entries is swallowed, so the DAT
                        // delete, the activity entry and the account delete still run.
                        try
                        {
                            CDatabaseManager.GetInstance().DeleteRecord(DataType.WorkList, oAccountGUIDs);
                        }
                        catch (Exception)
                        {
                        }
                        CDatabaseManager.GetInstance().DeleteRecord(DataType.DAT, oKeys);
                        // Logged before the Account row is removed. It uses the name from the
                        // loaded record and the first key as its reference.
                        string strActivity = m_oResourceManger.GetResourceString("IDPI_DM_DATA_DELETED_TEMPLATE", "Template  data deleted. Template ") + " \"" + oAccountData.Name + "\"";
                        CActivityTypeSettings.GetInstance().WriteToActivity(RAMV.ConfigurationSettings.eActivityTypesID.DeletedTemplate, m_oLoggedInOperatorData.UserName, strActivity, oKeys[0].ToString());
                        // The account row goes last, after everything keyed by it.
                        CDatabaseManager.GetInstance().DeleteRecord(DataType.Account, oKeys);

                    }
                }
                catch (Exception oException)
                {
                    // Any failure from the deletes is passed on to the caller. The finally block
                    // still resets the cursor as the exception leaves.
                    throw oException;
                }
                finally
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
            }
        }
        /// <summary>
        /// Builds a new grid style on every read, with six columns mapped in order to list entries
        /// 0 to 5. Columns 0 (GUID) and 5 (PanelGUID) get zero width, so their data is bound but
        /// not seen. The four visible columns add 100 to their default width.
        /// </summary>
        public override DataGridTableStyle TableStyle
        {
            get
            {
                DataGridTableStyle objGridTableStyle = new DataGridTableStyle();

                // WinForms applies the style only to a bound table whose name equals this
                // MappingName.
                objGridTableStyle.MappingName = this.sTableName;
                RAMVDataGridActiveCellColumn colGuid = new RAMVDataGridActiveCellColumn();

                RAMVDataGridActiveCellColumn colTemplateName = new RAMVDataGridActiveCellColumn();
                RAMVDataGridActiveCellColumn colDesc = new RAMVDataGridActiveCellColumn();
                RAMVDataGridActiveCellColumn colDateTimeCreated = new RAMVDataGridActiveCellColumn();
                RAMVDataGridActiveCellColumn colDateTimeModified = new RAMVDataGridActiveCellColumn();
                RAMVDataGridActiveCellColumn colConnectionName = new RAMVDataGridActiveCellColumn();

                colGuid.HeaderText = "";
                colTemplateName.HeaderText = (m_oResourceManger.GetResourceString("IDPI_MENU_TEMPLATE_ACTIVITY", "Template"));
                colDesc.HeaderText = (m_oResourceManger.GetResourceString("IDPI_TEMPLATE_DESCRIPTION_HEADER", "Description"));
                colDateTimeCreated.HeaderText = (m_oResourceManger.GetResourceString("IDPI_DATE_TIME_CREATE_HEADER", "Date-Time-Created"));
                colDateTimeModified.HeaderText = (m_oResourceManger.GetResourceString("IDPI_DATE_TIME_MODIFY_HEADER", "Date-Time-Modified"));
                colConnectionName.HeaderText = (m_oResourceManger.GetResourceString("IDPI_DATE_TIME_MODIFY_HEADER", "Date-Time-Modified"));

                // A width of 0 keeps the GUID column in the style, so its value is still in each
                // grid row while the column stays hidden.
                colGuid.Width = 0;
                colTemplateName.Width += 100;
                colDesc.Width += 100;
                colDateTimeCreated.Width += 100;
                colDateTimeModified.Width += 100;
                colConnectionName.Width = 0;

                // Mapping names come from list positions 0 to 5, so they follow the order in which
                // Initialize adds entries.
                colGuid.MappingName = ((SListDetails)(m_oListDetails[0])).DatabaseFieldName;
                colTemplateName.MappingName = ((SListDetails)(m_oListDetails[1])).DatabaseFieldName;
                colDesc.MappingName = ((SListDetails)(m_oListDetails[2])).DatabaseFieldName;
                colDateTimeCreated.MappingName = ((SListDetails)(m_oListDetails[3])).DatabaseFieldName;
                colDateTimeModified.MappingName = ((SListDetails)(m_oListDetails[4])).DatabaseFieldName;
                colConnectionName.MappingName = ((SListDetails)(m_oListDetails[5])).DatabaseFieldName;

                objGridTableStyle.GridColumnStyles.Add(colGuid);
                objGridTableStyle.GridColumnStyles.Add(colTemplateName);
                objGridTableStyle.GridColumnStyles.Add(colDesc);
                objGridTableStyle.GridColumnStyles.Add(colDateTimeCreated);
                objGridTableStyle.GridColumnStyles.Add(colDateTimeModified);
                objGridTableStyle.GridColumnStyles.Add(colConnectionName);

                objGridTableStyle.RowHeadersVisible = false;
                // Grid sorting is off; rows appear in the order TableData adds them.
                objGridTableStyle.AllowSorting = false;
                return objGridTableStyle;
            }
        }
        #endregion Data

        /// <summary>
        /// Check for existance of the column in DataTable
        /// </summary>
        /// <param name="colName">colName</param>
        /// <param name="oDataTable">oDataTable</param>
        /// <returns>True if the column exists</returns>
        private bool IsTemplateTableColumn(string colName, System.Data.DataTable oDataTable)
        {
            // Compares each column name with ==, which is an ordinal, case-sensitive match.
            // Returns true on the first match and false for a table with no columns.
            foreach (DataColumn dataCol in oDataTable.Columns)
            {
                if (dataCol.ColumnName == colName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a new table on each read. For every template row it copies the configured fields
        /// from the account table and turns codes into text. It then adds connection settings and,
        /// with UOM display on, decoded IP options. Each template costs extra database manager
        /// calls (the panel mapping and possibly cellular and UOM records), so the work grows with
        /// the number of templates.
        /// </summary>
        public override System.Data.DataTable TableData
        {
            get
            {
                DataRow drRow;
                
                System.Data.DataTable tableTemplateList = null;
                System.Data.DataTable dtTempTable = null;

                // The same database manager serves the account table, the mapping table and the
                // UOM records below.
                CDatabaseManager oDatabaseManager = CDatabaseManager.GetInstance();

                // Create our local data table.
                dtTempTable = CreateDataTable();

                // Get the database tables and information that we need.
                tableTemplateList = oDatabaseManager.GetDataTable(TableType.AllAccounts); 
                // GetDataTable returns every account. Only the Select below narrows the rows to
                // templates.
                tableTemplateList.TableName = "tblTemplate";

                // Templates are the panel rows of category T (the panel accounts are U).
                String szSelect = "(Category='T')";

                // Only rows with Category 'T' are visited. With no templates the loop does nothing
                // and the empty result table is returned.
                foreach (DataRow drTable in tableTemplateList.Select(szSelect))
                {
                    drRow = dtTempTable.NewRow();

                    // With UOM display off the list has 35 entries and all of them are considered.
                    // With it on the list has 42 and maxCount is 35, so the loop covers indices 0
                    // to 34: the 26 fixed entries, the seven UOM entries, NetworkInterface and
                    // NetworkParameter1. The other seven network entries are then filled only by
                    // the connection block below.
                    int maxCount = m_oListDetails.Count;
                    if (RAMV.GlobalSettings.CUOMSettings.bShowUOM == true)
                    {
                        maxCount = m_oListDetails.Count - 7;
                    }

                    for (int i = 0; i < maxCount; i++)
                    {
                        string strField = ((SListDetails)(m_oListDetails[i])).DatabaseFieldName;
             
                        // Fields the account table lacks are skipped and their cells stay as
                        // created. The check scans the columns again for every field of every row.
                        if (IsTemplateTableColumn(strField, tableTemplateList) == true)
                        {
                            // A null stored value takes the else branch, which writes the template
                            // text instead.
                            if (drTable[strField] != System.DBNull.Value)
                            {
                                if (strField == "PolledUnattended")
                                {

                                    // Codes 1 and 2 become the enabled and disabled text, and any
                                    // other code becomes the template text. A value
                                    // Convert.ToInt16 cannot convert throws here, outside any try,
                                    // and ends the whole read.
                                    if (Convert.ToInt16(drTable[strField]) == UNATTENDED_ENABLED)
                                    {
                                        drRow[strField] = m_oResourceManger.GetResourceString("IDPI_GRIDVIEW_UNATTENDED_POLLING_ENABLED", "Enabled");
                                    }
                                    else if (Convert.ToInt16(drTable[strField]) == UNATTENDED_DISABLED)
                                    {
                                        drRow[strField] = m_oResourceManger.GetResourceString("IDPI_GRIDVIEW_UNATTENDED_POLLING_DISABLED", "Disabled");
                                    }
                                    else
                                    {
                                        drRow[strField] = m_oResourceManger.GetResourceString("IDPI_TEMPLATE_TEXT", "Template");
                                    }
                                }
                                else if (strField == "ConnectionMode")
                                {
                                    // Codes 0, 1 and 2 become the Network, Cellular and Dial-up
                                    // text. Any other code leaves the cell as created.
                                    switch (Convert.ToInt32(drTable[strField]))
                                    {
                                        case 0:
                                            drRow[strField] = m_oResourceManger.GetResourceString("IDPI_NETWORK", "Network");
                                            break;
                                        case 1:
                                            drRow[strField] = m_oResourceManger.GetResourceString("IDPI_CELLULAR_ACCOUNT", "Cellular");
                                            break;
                                        case 2:
                                            drRow[strField] = m_oResourceManger.GetResourceString("IDPI_DIALUP", "Dial-up");
                                            break;
                                    }
                                }
                                else if (strField == "ConnectionTime")
                                {

                                    drRow[strField] = ((System.DateTime)drTable[strField]).ToString();

                                }
                                else if (strField == "TimeSyncEnabled" || strField == "ProtocolUsedInteger" || strField == "DataPlanLookup")
                                {
                                    // A date value with a year of 1899 is treated as "no value"
                                    // and the cell is left null instead of showing that date. Any
                                    // other value is shown as it is.
                                    if (drTable[strField] is System.DateTime && ((System.DateTime)drTable[strField]).Year == 1899)
                                    {
                                        drRow[strField] = null;
                                    }
                                    else
                                    {
                                        drRow[strField] = drTable[strField];
                                    }
                                }
                                else
                                {
                                    drRow[strField] = drTable[strField];
                                }
                            }
                            else
                            {
                                // A null stored value shows the template text in place of data. If
                                // the column cannot take a string, the exception is swallowed and
                                // the cell stays as created.
                                try
                                {
                                    drRow[strField] = m_oResourceManger.GetResourceString("IDPI_TEMPLATE_TEXT", "Template");
                                }
                                catch { }
                            }
                        }
                    }

                    // Get the Connection Settings
                    DataTable tableTemplateConnections = oDatabaseManager.GetDataTable(TableType.AccountPanelMapping,
                        ConditionType.Key, drTable["GUID"].ToString());

                    // Connection fields are added only when a first mapping row exists for this
                    // template and its PanelConnection value is non-null and converts to true. The
                    // checks are ordered so each one guards the next against a null table, a
                    // missing row or a null value.
                    if (tableTemplateConnections != null && tableTemplateConnections.Rows != null && tableTemplateConnections.Rows.Count > 0 && tableTemplateConnections.Rows[0]["PanelConnection"] != System.DBNull.Value && Convert.ToBoolean(tableTemplateConnections.Rows[0]["PanelConnection"]))
                    {
                        // The PanelCellularData record is cast to a DataTable. Nothing is filled
                        // when it is null or has no rows.
                        DataTable dtNetwork = (DataTable)CDatabaseManager.GetInstance().GetRecord(DataType.PanelCellularData,
                            drTable["GUID"].ToString());

                        if (dtNetwork != null && dtNetwork.Rows.Count > 0)
                        {
                            // Only the first row is used. Each value below is copied only when it
                            // is not null, so a null leaves the cell as the field loop left it.
                            DataRow drRowNetworkInfo = dtNetwork.Rows[0];
                            if (drRowNetworkInfo != null)
                            {
                                // Now fill in the rest of the fields.
                                if (drRowNetworkInfo["ConnectionName"] != DBNull.Value)
                                {
                                    drRow["NetworkInterface"] = drRowNetworkInfo["ConnectionName"].ToString();
                                }
                                if (drRowNetworkInfo["Location"] != DBNull.Value)
                                {
                                    drRow["NetworkParameter1"] = drRowNetworkInfo["Location"].ToString();
                                }
                                if (drRowNetworkInfo["Options"] != DBNull.Value)
                                {
                                    drRow["NetworkParameter2"] = drRowNetworkInfo["Options"].ToString();
                                }
                                if (drRowNetworkInfo["PortNumber"] != DBNull.Value)
                                {
                                    // Port values and the transmitter code are converted to Int32.
                                    // A value that cannot be converted throws, outside the UOM try
                                    // block, and ends the read.
                                    drRow["TCPPort"] = Convert.ToInt32(drRowNetworkInfo["PortNumber"]);
                                }
                                if (drRowNetworkInfo["PortEnabled"] != DBNull.Value)
                                {
                                    if (Convert.ToBoolean(drRowNetworkInfo["PortEnabled"]))
                                    {
                                        // Status is set to literal English text from PortEnabled,
                                        // not from resource strings.
                                        drRow["Status"] = "Enabled";
                                    }
                                    else
                                    {
                                        drRow["Status"] = "Disabled";
                                    }
                                }
                                if (drRowNetworkInfo["ConnectionString"] != DBNull.Value)
                                {
                                    drRow["IPAddress"] = (drRowNetworkInfo["ConnectionString"].ToString());
                                    if (drRow["IPAddress"].ToString() == string.Empty)
                                    {
                                        drRow["IPAddress"] = drRowNetworkInfo["IPAddress"].ToString();
                                    }
                                    if (drRow["IPAddress"].ToString() == string.Empty)
                                    {
                                        drRow["IPAddress"] = drRowNetworkInfo["CellularNumber"].ToString();
                                    }
                                }
                                if (drRowNetworkInfo["AlternatePort"] != DBNull.Value)
                                {
                                    drRow["UDPPort"] = Convert.ToInt32(drRowNetworkInfo["AlternatePort"]);
                                }
                                if (drRowNetworkInfo["Transmitter1Code"] != DBNull.Value)
                                {
                                    drRow["Transmitter1Code"] = Convert.ToInt32(drRowNetworkInfo["Transmitter1Code"]);
                                }

                                // Show the poll rate and timer values of the cellular data plan.
                                string strPollRate = string.Empty;
                                int iAckWaitTime = 0;
                                int iRetryCount = 0;
                                DataPlanLookup oDataPlanLookup = DataPlanLookup.GetInstance();
                                // A data plan is looked up only when CellularNumber is non-empty
                                // and AlternatePort is non-null, and AlternatePort's value is the
                                // lookup key. Without a plan the defaults stay: an empty poll rate
                                // and zero for both timers.
                                if (drRowNetworkInfo["CellularNumber"] != DBNull.Value && drRowNetworkInfo["CellularNumber"].ToString() != string.Empty && drRowNetworkInfo["AlternatePort"] != DBNull.Value)
                                {
                                    CCellularDataPlan oDataPlan = oDataPlanLookup.GetDataPlanLookup(Convert.ToInt32(drRowNetworkInfo["AlternatePort"]));
                                    if (oDataPlan != null)
                                    {
                                        strPollRate = oDataPlan.PollRate;
                                        iAckWaitTime = oDataPlan.AckWaitTime;
                                        iRetryCount = oDataPlan.RetryCount;
                                    }
                                }
                                // For a plan with poll rate "10", ack wait 30 and retry count 3
                                // this writes 10/30/3. With no plan it writes /0/0.
                                drRow["PollRateAndTimerValues"] = strPollRate + "/" + iAckWaitTime.ToString() + "/" + iRetryCount.ToString();
                            }

                        }
                    }

                    // Any failure in the UOM block, such as an AccountType that cannot convert,
                    // stops filling UOM cells for this row. The row is still added below.
                    try
                    {
                        if (RAMV.GlobalSettings.CUOMSettings.bShowUOM == true)
                        {
                            // AccountType is compared as text with the numeric value of each
                            // listed type, and as a number against the inclusive range
                            // NETWORK_SYNC to NETWORK_SYNC_NO_PORT. Other types get no UOM cells.
                            if ((drTable["AccountType"].ToString() == Convert.ToString((short)AccountTypeEnum.SIA_BFSK)) ||
                                (drTable["AccountType"].ToString() == Convert.ToString((short)AccountTypeEnum.EVENT1)) ||
                                (drTable["AccountType"].ToString() == Convert.ToString((short)AccountTypeEnum.NETWORK_CELLULAR)) ||
                                (drTable["AccountType"].ToString() == Convert.ToString((short)AccountTypeEnum.NETWORK_POLLED)) ||
                                (drTable["AccountType"].ToString() == Convert.ToString((short)AccountTypeEnum.NETWORK_EVENT)) ||
                                ((Convert.ToInt16(drTable["AccountType"]) >= (short)AccountTypeEnum.NETWORK_SYNC) && (Convert.ToInt16(drTable["AccountType"]) <= (short)AccountTypeEnum.NETWORK_SYNC_NO_PORT)))
                            {
                                CUOMData tmpUOMData = null;
                                // ActionMask in the UOM panel settings holds the option bits. With
                                // no record it stays 0, so each test against a nonzero mask fails
                                // and the fields show the disabled text or Zero Suppressed - 2.
                                tmpUOMData = (CUOMData)oDatabaseManager.GetRecord(DataType.UOM_PanelSettings, drTable["GUID"].ToString());
                                int iSIAOptionValue = 0;
                                if (tmpUOMData != null)
                                {
                                    iSIAOptionValue = tmpUOMData.ActionMask;
                                }
                                // With 42 entries this runs i from 26 to 32, the seven UOM
                                // entries, because exactly nine network entries follow them.
                                for (int i = m_oListDetails.Count - 16; i < m_oListDetails.Count - 9; i++)
                                {
                                    string strField = ((SListDetails)(m_oListDetails[i])).DatabaseFieldName;

                                    switch (strField)
                                    {
                                        #region UOM-TAB
                                        case "IpDhcp":
                                            // DHCP shows the enabled text only when every bit of
                                            // DHCP_MASK is set. Both remaining branches give the
                                            // disabled text.
                                            if ((iSIAOptionValue & CCA500IPSettings.SIAOptionsMaskEnum.DHCP_MASK) == CCA500IPSettings.SIAOptionsMaskEnum.DHCP_MASK)
                                            {
                                                drRow[strField] = m_oResourceManger.GetResourceString("IDPI_ENABLED_TEXT", "Enabled");
                                            }
                                            else
                                            {
                                                if ((iSIAOptionValue & CCA500IPSettings.SIAOptionsMaskEnum.NO_DHCP_MASK) == CCA500IPSettings.SIAOptionsMaskEnum.NO_DHCP_MASK)
                                                {
                                                    drRow[strField] = m_oResourceManger.GetResourceString("IDPI_DISABLED_TEXT", "Disabled");
                                                }
                                                else
                                                {
                                                    drRow[strField] = m_oResourceManger.GetResourceString("IDPI_DISABLED_TEXT", "Disabled");
                                                }
                                            }
                                            break;

                                        case "IpSubnet1":
                                            // Each address field is tested the same way, in this
                                            // order. If every bit of its MSB mask is set, it shows
                                            // "Formatted - " with the masked value. Otherwise, if
                                            // every bit of its start-position mask is set, it
                                            // shows "Must Be Zero - " with that masked value.
                                            // Otherwise it shows the fixed text Zero Suppressed -
                                            // 2.
                                            if ((iSIAOptionValue & CCA500IPSettings.SIAOptionsMaskEnum.SUBNET_MASK_MSB_MASK) == CCA500IPSettings.SIAOptionsMaskEnum.SUBNET_MASK_MSB_MASK)
                                            {
                                                drRow[strField] = "Formatted - " + (iSIAOptionValue & CCA500IPSettings.SIAOptionsMaskEnum.SUBNET_MASK_MSB_MASK).ToString();
                                            }
                                            else if ((iSIAOptionValue & CCA500IPSettings.SIAOptionsMaskEnum.SUBNET_MASK_START_POSITION_MASK) == CCA500IPSettings.SIAOptionsMaskEnum.SUBNET_MASK_START_POSITION_MASK)
                                            {
                                                drRow[strField] = "Must Be Zero - " + (iSIAOptionValue & CCA500IPSettings.SIAOptionsMaskEnum.SUBNET_MASK_START_POSITION_MASK).ToString();
                                            }
                                            else
                                            {
                                                // The fixed text is written whenever neither mask is
                                                // fully set, including when ActionMask is 0.
                                                drRow[strField] = "Zero Suppressed - 2";
                                            }
                                            break;

                                        case "IpSubnet2":
                                            if ((iSIAOptionValue & CCA500IPSettings.SIAOptionsMaskEnum.SUBNET2_MASK_MSB_MASK) == CCA500IPSettings.SIAOptionsMaskEnum.SUBNET2_MASK_MSB_MASK)
                                            {
                                                drRow[strField] = "Formatted - " + (iSIAOptionValue & CCA500IPSettings.SIAOptionsMaskEnum.SUBNET2_MASK_MSB_MASK).ToString();
                                            }
                                            else if ((iSIAOptionValue & CCA500IPSettings.SIAOptionsMaskEnum.SUBNET2_MASK_START_POSITION_MASK) == CCA500IPSettings.SIAOptionsMaskEnum.SUBNET2_MASK_START_POSITION_MASK)
                                            {
                                                drRow[strField] = "Must Be Zero - " + (iSIAOptionValue & CCA500IPSettings.SIAOptionsMaskEnum.SUBNET2_MASK_START_POSITION_MASK).ToString();
                                            }
                                            else
                                            {
                                                drRow[strField] = "Zero Suppressed - 2";
                                            }
                                            break;

                                        case "IpSubnet3":
                                            if ((iSIAOptionValue & CCA500IPSettings.SIAOptionsMaskEnum.SUBNET3_MASK_MSB_MASK) == CCA500IPSettings.SIAOptionsMaskEnum.SUBNET3_MASK_MSB_MASK)
                                            {
                                                drRow[strField] = "Formatted - " + (iSIAOptionValue & CCA500IPSettings.SIAOptionsMaskEnum.SUBNET3_MASK_MSB_MASK).ToString();
                                            }
                                            else if ((iSIAOptionValue & CCA500IPSettings.SIAOptionsMaskEnum.SUBNET3_MASK_START_POSITION_MASK) == CCA500IPSettings.SIAOptionsMaskEnum.SUBNET3_MASK_START_POSITION_MASK)
                                            {
                                                drRow[strField] = "Must Be Zero - " + (iSIAOptionValue & CCA500IPSettings.SIAOptionsMaskEnum.SUBNET3_MASK_START_POSITION_MASK).ToString();
                                            }
                                            else
                                            {
                                                drRow[strField] = "Zero Suppressed - 2";
                                            }
                                            break;

                                        case "IpGateway1":
                                            if ((iSIAOptionValue & CCA500IPSettings.SIAOptionsMaskEnum.GATEWAY1_MASK_MSB_MASK) == CCA500IPSettings.SIAOptionsMaskEnum.GATEWAY1_MASK_MSB_MASK)
                                            {
                                                drRow[strField] = "Formatted - " + (iSIAOptionValue & CCA500IPSettings.SIAOptionsMaskEnum.GATEWAY1_MASK_MSB_MASK).ToString();
                                            }
                                            else if ((iSIAOptionValue & CCA500IPSettings.SIAOptionsMaskEnum.GATEWAY1_MASK_START_POSITION_MASK) == CCA500IPSettings.SIAOptionsMaskEnum.GATEWAY1_MASK_START_POSITION_MASK)
                                            {
                                                drRow[strField] = "Must Be Zero - " + (iSIAOptionValue & CCA500IPSettings.SIAOptionsMaskEnum.GATEWAY1_MASK_START_POSITION_MASK).ToString();
                                            }
                                            else
                                            {
                                                drRow[strField] = "Zero Suppressed - 2";
                                            }
                                            break;

                                        case "DNSServer":
                                            if ((iSIAOptionValue & CCA500IPSettings.SIAOptionsMaskEnum.PRIMARY_DNS_SERVER_MASK_MSB_MASK) == CCA500IPSettings.SIAOptionsMaskEnum.PRIMARY_DNS_SERVER_MASK_MSB_MASK)
                                            {
                                                drRow[strField] = "Formatted - " + (iSIAOptionValue & CCA500IPSettings.SIAOptionsMaskEnum.PRIMARY_DNS_SERVER_MASK_MSB_MASK).ToString();
                                            }
                                            else if ((iSIAOptionValue & CCA500IPSettings.SIAOptionsMaskEnum.PRIMARY_DNS_SERVER_MASK_START_POSITION_MASK) == CCA500IPSettings.SIAOptionsMaskEnum.PRIMARY_DNS_SERVER_MASK_START_POSITION_MASK)
                                            {
                                                drRow[strField] = "Must Be Zero - " + (iSIAOptionValue & CCA500IPSettings.SIAOptionsMaskEnum.PRIMARY_DNS_SERVER_MASK_START_POSITION_MASK).ToString();
                                            }
                                            else
                                            {
                                                drRow[strField] = "Zero Suppressed - 2";
                                            }

                                            break;

                                        case "BackupDNSServer":
                                            if ((iSIAOptionValue & CCA500IPSettings.SIAOptionsMaskEnum.BACKUP_DNS_SERVER_MASK_MSB_MASK) == CCA500IPSettings.SIAOptionsMaskEnum.BACKUP_DNS_SERVER_MASK_MSB_MASK)
                                            {
                                                drRow[strField] = "Formatted - " + (iSIAOptionValue & CCA500IPSettings.SIAOptionsMaskEnum.BACKUP_DNS_SERVER_MASK_MSB_MASK).ToString();
                                            }
                                            else if ((iSIAOptionValue & CCA500IPSettings.SIAOptionsMaskEnum.BACKUP_DNS_SERVER_MASK_START_POSITION_MASK) == CCA500IPSettings.SIAOptionsMaskEnum.BACKUP_DNS_SERVER_MASK_START_POSITION_MASK)
                                            {
                                                drRow[strField] = "Must Be Zero - " + (iSIAOptionValue & CCA500IPSettings.SIAOptionsMaskEnum.BACKUP_DNS_SERVER_MASK_START_POSITION_MASK).ToString();
                                            }
                                            else
                                            {
                                                drRow[strField] = "Zero Suppressed - 2";
                                            }
                                            break;
                                        #endregion UOM-TAB

                                        // Reached only for a field name outside the seven UOM
                                        // cases, and writes the template text.
                                        default:
                                            drRow[strField] = m_oResourceManger.GetResourceString("IDPI_TEMPLATE_TEXT", "Template");
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // We got all the information that we needed for this account.
                    // Now save the data back into our data table.
                    dtTempTable.Rows.Add(drRow);
                }

                // The result holds one row per template, in the order Select returned them.
                return dtTempTable;
            }
        }
        #region List common attributes
        /// <summary>
        /// Returns entry 0's field name, GUID, so the key stays tied to the first entry Initialize
        /// adds.
        /// </summary>
        public override string KeyName
        {
            get
            {
                return ((SListDetails)m_oListDetails[0]).DatabaseFieldName;
            }
        }

        public override string TitleText
        {
            get
            {
                // The same text as the sTableName set in the constructor.
                return "tblTemplate";
            }
        }

        /// <summary>
        /// A request to sort by TEMPLATE_NAME (index 1, Name) is stored as DESCRIPTION (index 2)
        /// before the base class receives it. Other values pass through unchanged: setting 1 stores
        /// 2, and setting 3 stores 3.
        /// </summary>
        public override int SortField
        {
            set
            {
                if (value == (int)TemplateFields.TEMPLATE_NAME)
                {
                    value = (int)TemplateFields.DESCRIPTION;
                }
                base.SortField = value;
            }
            get
            {
                // Each read first sets m_sRegKey to "TemplatesView" and then returns the base
                // value.
                m_sRegKey = "TemplatesView";
                return base.SortField;
            }
        }
        

        /// <summary>
        /// Returns the base value unchanged.
        /// </summary>
        public override string SortBy
        {
            get
            {
                return base.SortBy;
            }
        }

        #endregion List common attributes

        #region Messages for MenuNew
        /// <summary>
        /// Help text for the delete action, read from the resource manager under
        /// IDPI_DELETE_TEMPLATE on each access.
        /// </summary>
        public override string DeleteHelpString
        {
            get
            {
                return m_oResourceManger.GetResourceString("IDPI_DELETE_TEMPLATE", "Delete");
            }
        }
        #endregion Messages for MenuNew

        #region override for Report behavior
        /// <summary>
        /// Saves the current print choices under the key pair that Initialize reads with
        /// ReadPrintStatusFromRegistry. The text to store comes from the base
        /// GetStringToWriteInRegistry.
        /// </summary>
        public override void WritePrintStatusToRegistry()
        {
            string strTemp = this.GetStringToWriteInRegistry();
            CGlobalSettings.WriteUserConfigRegKey("ctTemplate", "TemplateListColumns", strTemp);
        }
        /// <summary>
        /// This will return the string to be used along with the list table heading in the list report dialog
        /// </summary>
        public override string ListReportDialogString
        {
            // Read from the resource manager under IDPI_LIST_TABLE_HEADING_TEMPLATE on each
            // access.
            get
            {
                return m_oResourceManger.GetResourceString("IDPI_LIST_TABLE_HEADING_TEMPLATE", "List of all Templates");
            }
        }

        #endregion
    }
}
