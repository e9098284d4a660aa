/*
 * Supplies the main window's panel accounts list: its columns, the toolbar operations allowed for
 * a selection, deletion, and the row filters. GetInstance creates a single instance, whose
 * Initialize registers fourteen column entries. TableStyle turns the first nine of them into grid
 * columns, and TableData copies all fourteen from the PanelAccount table for each row that passes
 * the active filter. Filter and AdvanceLocateFilter build DataTable.Select expressions and keep
 * them in m_sFilter and m_sAdvanceFilter; TableData picks between the two by m_bGetAllData and
 * m_bAdvancedLocate. Delete logs each account, then removes its WorkList, PanelNotes, PnlActs and
 * Account records.
 */
namespace RAMV
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Windows.Forms;

    using RAMV.DataBaseManager;
    using RAMV.GlobalSettings;
    using RAMV.ConfigurationSettings;
    using RAMV.RAMVControls;

    /// <summary>
    /// The panel accounts list of the main window.
    /// </summary>
    public class CPanelList : CAccountList
    {
        /// <summary>
        /// Static, and fetched again by both GetInstance and Initialize.
        /// </summary>
        private static CResourceManger m_oResourceManger = null;
        private static CPanelList sm_oPanelList = null;

        // Row filters: the one the filter dialog set, and the one the advanced locate set.
        private string m_sFilter = "";
        private string m_sAdvanceFilter = "";

        #region Common module
        /// <summary>
        /// Private, so the one instance comes from GetInstance; the table name is set before
        /// Initialize registers the columns.
        /// </summary>
        private CPanelList()
        {
            sTableName = "PanelList";
            m_oListDetails = new ArrayList();
            Initialize();
        }

        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call;
        /// the resource manager is fetched again each time.
        /// </summary>
        public static CPanelList GetInstance()
        {
            if (sm_oPanelList == null)
            {
                sm_oPanelList = new CPanelList();
            }
            m_oResourceManger = CResourceManger.GetInstance();
            return sm_oPanelList;
        }
        #endregion Common module

        /// <summary>
        /// Appends one column entry. The order of calls is the order of m_oListDetails, which
        /// TableStyle and KeyName index by position.
        /// </summary>
        private void AddDetails(string sField, string sDisplay, bool bPrint, bool bLocate, bool bPrintDisplay)
        {
            SListDetails objDetails = new SListDetails();
            objDetails.DatabaseFieldName = sField;
            objDetails.DisplayFieldName = sDisplay;
            objDetails.PrintStatusFlag = bPrint;
            objDetails.LocateDisplay = bLocate;
            objDetails.PrintDisplay = bPrintDisplay;
            m_oListDetails.Add(objDetails);
        }

        private void Initialize()
        {
            m_oResourceManger = CResourceManger.GetInstance();

            // Entry 0 is the key; the grid columns of TableStyle take entries 0 to 8 in this order.
            AddDetails("KeyValue", "", false, false, false);
            AddDetails(PANEL_LIST.PANEL_NAME, "IDS_PANEL_NAME", true, true, true);
            AddDetails(PANEL_LIST.ACCOUNT_NUMBER, "IDS_ACCOUNT_NUMBER", true, true, true);
            AddDetails(PANEL_LIST.PANEL_TYPE, "IDS_PANEL_TYPE", true, true, true);
            AddDetails("Description", "IDS_DESCRIPTION", true, true, true);
            AddDetails("Contact", "IDS_CONTACT", true, true, true);
            AddDetails("City", "IDS_CITY", true, true, true);
            AddDetails("LastCommunication", "IDS_LAST_COMMUNICATION", true, false, true);
            AddDetails("Cloud", "IDS_CLOUD", true, false, true);
            AddDetails("Address", "IDS_ADDRESS", false, true, true);
            AddDetails("State", "IDS_STATE", false, true, true);
            AddDetails("ZipCode", "IDS_ZIPCODE", false, true, true);
            AddDetails("CreateDate", "IDS_CREATE_DATE", false, false, true);
            AddDetails("LastModified", "IDS_LAST_MODIFIED", false, false, true);

            // Reads the saved print choices under the same section and value names that
            // WritePrintStatusToRegistry writes.
            ReadPrintStatusFromRegistry("ctPanel", "PanelListColumns");
        }

        /// <summary>
        /// Rewrites every entry of the shared m_oListOperationSecurity on each call and returns
        /// that same table. Example: with one item selected and write rights, Delete, Open and Edit
        /// are on. With several items selected, Delete, Open, View and the other entries tied to
        /// bOne go off, while ExportSelection stays on if export is allowed.
        /// </summary>
        public override Hashtable GetListOperations(ItemsSelected oItemsSelected)
        {
            CSecuritySettings objSecuritySettings = CSecuritySettings.GetInstance();
            bool bOne = (oItemsSelected == ItemsSelected.OneItemSelected);
            // Compare, DeleteView, HistoryExport, RAPBuilder and ManageBoschSecurityManager are
            // off for this list whatever the selection.
            m_oListOperationSecurity[ToolBarItems.Compare] = false;
            m_oListOperationSecurity[ToolBarItems.AccountNoteReport] = objSecuritySettings.OperationAllowed(SecuredOperations.AccountTemplateReport);
            m_oListOperationSecurity[ToolBarItems.Delete] = bOne && objSecuritySettings.OperationAllowed(SecuredOperations.WriteDatabase);
            m_oListOperationSecurity[ToolBarItems.DeleteView] = false;
            m_oListOperationSecurity[ToolBarItems.Filter] = true;
            m_oListOperationSecurity[ToolBarItems.Locate] = true;
            m_oListOperationSecurity[ToolBarItems.HistoryExport] = false;
            m_oListOperationSecurity[ToolBarItems.New] = objSecuritySettings.OperationAllowed(SecuredOperations.WriteDatabase);
            m_oListOperationSecurity[ToolBarItems.Open] = bOne;
            m_oListOperationSecurity[ToolBarItems.AccountAssistant] = bOne && objSecuritySettings.OperationAllowed(SecuredOperations.AccountAssistant);
            m_oListOperationSecurity[ToolBarItems.SaveTemplate] = bOne;
            m_oListOperationSecurity[ToolBarItems.PanelNoteReport] = objSecuritySettings.OperationAllowed(SecuredOperations.AccountTemplateReport);
            m_oListOperationSecurity[ToolBarItems.View] = bOne && objSecuritySettings.OperationAllowed(SecuredOperations.ReadDatabase);
            m_oListOperationSecurity[ToolBarItems.ExportSelection] = (oItemsSelected != ItemsSelected.NoItemsSelected) && objSecuritySettings.OperationAllowed(SecuredOperations.Import_Export);
            m_oListOperationSecurity[ToolBarItems.Edit] = objSecuritySettings.OperationAllowed(SecuredOperations.WriteDatabase);
            m_oListOperationSecurity[ToolBarItems.RAPBuilder] = false;
            m_oListOperationSecurity[ToolBarItems.ManageBoschSecurityManager] = false;
            return m_oListOperationSecurity;
        }

        public override void Delete(ArrayList oKeys)
        {
            // Any answer but Yes leaves every account in place.
            if (RAMV.UTIL.CMessageBox.Show(m_oResourceManger.GetResourceString("IDS_DELETE_PANEL_MESSAGE"),
                m_oResourceManger.GetResourceString("IDS_DELETE_PANEL"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                CDatabaseManager oDatabaseManager = CDatabaseManager.GetInstance();
                // Logged while the accounts are still there: the log entry names each one's panel.
                foreach (object oKey in oKeys)
                {
                    CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.RECORD_DELETED, m_oLoggedInOperatorData.UserName,
                        m_oResourceManger.GetResourceString("IDS_PANEL_DELETED") + " \"" + oKey.ToString() + "\"", oKey.ToString());
                }
                // WorkList rows are deleted one key at a time, each key in a one-element list,
                // while the other record types take the whole key list at once.
                foreach (object oKey in oKeys)
                {
                    ArrayList oKey1 = new ArrayList();
                    oKey1.Add(oKey);
                    oDatabaseManager.DeleteRecord(DataType.WorkList, oKey1);
                }
                // Notes and PnlActs records are removed before the Account records themselves.
                oDatabaseManager.DeleteRecord(DataType.PanelNotes, oKeys);
                oDatabaseManager.DeleteRecord(DataType.PnlActs, oKeys);
                oDatabaseManager.DeleteRecord(DataType.Account, oKeys);
            }
            finally
            {
                // Restored even when a delete throws; the exception still reaches the caller.
                Cursor.Current = Cursors.Default;
            }
        }

        public override DataGridTableStyle TableStyle
        {
            get
            {
                DataGridTableStyle objGridTableStyle = new DataGridTableStyle();
                objGridTableStyle.MappingName = this.sTableName;
                // Only entries 0 to 8 become grid columns; Address, State, ZipCode, CreateDate and
                // LastModified stay in the data but get no column.
                for (int i = 0; i < 9; i++)
                {
                    SListDetails oDetails = (SListDetails)m_oListDetails[i];
                    RAMVDataGridActiveCellColumn oColumn = new RAMVDataGridActiveCellColumn();
                    oColumn.MappingName = oDetails.DatabaseFieldName;
                    oColumn.HeaderText = (i == 0) ? "" : m_oResourceManger.GetResourceString(oDetails.DisplayFieldName);
                    // The key column stays bound but hidden.
                    oColumn.Width = (i == 0) ? 0 : oColumn.Width + 100;
                    objGridTableStyle.GridColumnStyles.Add(oColumn);
                }
                objGridTableStyle.RowHeadersVisible = false;
                objGridTableStyle.AllowSorting = false;
                return objGridTableStyle;
            }
        }

        /// <summary>
        /// The panel accounts, narrowed by the filter dialog's filter; with GetAllData every
        /// account, narrowed only by the advanced locate's filter when AdvancedLocate is set.
        /// </summary>
        public override DataTable TableData
        {
            get
            {
                DataTable oList = CreateDataTable();
                DataTable oPanels = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelAccount);
                // Example: GetAllData without AdvancedLocate gives an empty filter, and Select("")
                // returns every row. Without GetAllData, the filter dialog's filter applies, even
                // when it is empty.
                string sFilter = m_bGetAllData ? (m_bAdvancedLocate ? m_sAdvanceFilter : "") : m_sFilter;
                foreach (DataRow drPanel in oPanels.Select(sFilter))
                {
                    DataRow drRow = oList.NewRow();
                    // Copies every registered field, not only the nine shown. Each
                    // DatabaseFieldName must be a column of the PanelAccount table, or the row
                    // indexer throws. DBNull values are not copied, so those fields keep whatever
                    // value the new row starts with.
                    foreach (SListDetails oDetails in m_oListDetails)
                    {
                        object oValue = drPanel[oDetails.DatabaseFieldName];
                        if (oValue != DBNull.Value)
                        {
                            drRow[oDetails.DatabaseFieldName] = oValue;
                        }
                    }
                    oList.Rows.Add(drRow);
                }
                return oList;
            }
        }

        // A text condition for DataTable.Select: starting with the text, or anywhere in the field.
        private static string TextCondition(string sField, string sText, bool bAnywhere)
        {
            // Wildcard and bracket characters are wrapped in brackets so they match literally, and
            // single quotes are doubled for the string literal. Example: field Name, text "A*B's"
            // and bAnywhere false give "[Name] LIKE 'A[*]B''s%'"; with bAnywhere true the pattern
            // also starts with %.
            string sPattern = "";
            foreach (char c in sText)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                {
                    sPattern += "[" + c + "]";
                }
                else if (c == '\'')
                {
                    sPattern += "''";
                }
                else
                {
                    sPattern += c;
                }
            }
            return "[" + sField + "] LIKE '" + (bAnywhere ? "%" : "") + sPattern + "%'";
        }

        private static string AndCondition(string sFilter, string sCondition)
        {
            // An empty filter takes the condition alone, so no leading AND appears.
            return (sFilter == "") ? sCondition : sFilter + " AND " + sCondition;
        }

        /// <summary>
        /// Keeps the filter for TableData and returns how many accounts it lets through.
        /// </summary>
        public override long Filter(CFilterDataPanel oFilterData)
        {
            string sFilter = "";
            // With the filter off, m_sFilter becomes empty and every account passes.
            if (oFilterData.IsFileterON)
            {
                // Match condition 1 searches anywhere in the field; any other value matches from
                // the start of the field.
                bool bAnywhere = (oFilterData.FilterMatchConditionNumber == 1);
                if (oFilterData.PanelName.Trim() != "")
                {
                    sFilter = AndCondition(sFilter, TextCondition(PANEL_LIST.PANEL_NAME, oFilterData.PanelName.Trim(), bAnywhere));
                }
                if (oFilterData.AcctNo.Trim() != "")
                {
                    sFilter = AndCondition(sFilter, TextCondition(PANEL_LIST.ACCOUNT_NUMBER, oFilterData.AcctNo.Trim(), bAnywhere));
                }
                if (oFilterData.PanelType.Trim() != "")
                {
                    // The panel type must match exactly.
                    sFilter = AndCondition(sFilter, "[" + PANEL_LIST.PANEL_TYPE + "] = '" + oFilterData.PanelType.Trim().Replace("'", "''") + "'");
                }
                // The date options in the order the filter dialog lists them: off, inside the
                // range, later than its start, earlier than its end, outside the range.
                string sStart = "#" + oFilterData.DateStart.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "#";
                // The dates use a fixed month/day/year layout in the invariant culture, inside #
                // delimiters, which is the date literal form DataTable expressions read; this way
                // the machine's culture cannot change how they parse.
                string sEnd = "#" + oFilterData.DateEnd.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "#";
                // Options outside 1 to 4, including 0, add no date condition.
                switch (oFilterData.FilterOption)
                {
                    case 1:
                        sFilter = AndCondition(sFilter, "(LastCommunication >= " + sStart + " AND LastCommunication <= " + sEnd + ")");
                        break;
                    case 2:
                        sFilter = AndCondition(sFilter, "LastCommunication >= " + sStart);
                        break;
                    case 3:
                        sFilter = AndCondition(sFilter, "LastCommunication <= " + sEnd);
                        break;
                    case 4:
                        // Outside the range means before the start or after the end, so the two
                        // tests are joined by OR inside parentheses to keep them apart from the
                        // AND chain.
                        sFilter = AndCondition(sFilter, "(LastCommunication < " + sStart + " OR LastCommunication > " + sEnd + ")");
                        break;
                }
            }
            m_sFilter = sFilter;
            // Builds TableData again just to count its rows.
            return TableData.Rows.Count;
        }

        /// <summary>
        /// Builds the advanced locate's row filter over the list's columns, keeps it for
        /// TableData and returns it. Match index 0 finds the text in any part of a field, 1 only
        /// the entire field; the text to locate is looked for in every locate field.
        /// </summary>
        public override string AdvanceLocateFilter(CLocateDialog.AdvanceOptions oFilterData)
        {
            bool bEntire = (oFilterData.A_MatchIfIndex == 1);
            string sFilter = "";
            string[] sFields = { PANEL_LIST.PANEL_NAME, PANEL_LIST.ACCOUNT_NUMBER, PANEL_LIST.PANEL_TYPE };
            string[] sValues = { oFilterData.A_PanelName, oFilterData.A_AccountNo, oFilterData.A_PanelType };
            for (int i = 0; i < sFields.Length; i++)
            {
                // Null or blank values add no condition; if every input is blank, the filter is
                // empty and selects every account.
                if (sValues[i] != null && sValues[i].Trim() != "")
                {
                    // An entire match compares for equality with quotes doubled; otherwise the
                    // text may appear anywhere in the field.
                    sFilter = AndCondition(sFilter, bEntire ? "[" + sFields[i] + "] = '" + sValues[i].Trim().Replace("'", "''") + "'"
                                                            : TextCondition(sFields[i], sValues[i].Trim(), true));
                }
            }
            if (oFilterData.A_LocateWhat != null && oFilterData.A_LocateWhat.Trim() != "")
            {
                string sAny = "";
                // The locate fields are the nine entries registered with bLocate true: the three
                // fields above plus Description, Contact, City, Address, State and ZipCode.
                foreach (SListDetails oDetails in m_oListDetails)
                {
                    if (oDetails.LocateDisplay)
                    {
                        string sCondition = bEntire ? "[" + oDetails.DatabaseFieldName + "] = '" + oFilterData.A_LocateWhat.Trim().Replace("'", "''") + "'"
                                                    : TextCondition(oDetails.DatabaseFieldName, oFilterData.A_LocateWhat.Trim(), true);
                        sAny = (sAny == "") ? sCondition : sAny + " OR " + sCondition;
                    }
                }
                // The OR group needs parentheses because AND binds tighter than OR; without them,
                // a row matching only the last locate field would pass even when a field condition
                // above fails. Example: text "Main" with no other input gives "(... OR
                // [Description] LIKE '%Main%' OR ... OR [ZipCode] LIKE '%Main%')".
                sFilter = AndCondition(sFilter, "(" + sAny + ")");
            }
            m_sAdvanceFilter = sFilter;
            return sFilter;
        }

        #region List common attributes
        public override string KeyName
        {
            get
            {
                // Entry 0, KeyValue, is the row key.
                return ((SListDetails)m_oListDetails[0]).DatabaseFieldName;
            }
        }

        public override string TitleText
        {
            get
            {
                return sTableName;
            }
        }

        public override int SortField
        {
            get
            {
                // Each accessor sets m_sRegKey to this list's value before deferring to the base,
                // so the value is in place whichever accessor runs first.
                m_sRegKey = "PanelsView";
                return base.SortField;
            }
            set
            {
                m_sRegKey = "PanelsView";
                base.SortField = value;
            }
        }

        public override string SortBy
        {
            get
            {
                m_sRegKey = "PanelsView";
                return base.SortBy;
            }
        }

        public override string DeleteHelpString
        {
            get
            {
                return m_oResourceManger.GetResourceString("IDS_DELETE_PANEL");
            }
        }

        public override string FilterString
        {
            get
            {
                // Returns only the filter dialog's filter; the advanced locate filter is not
                // reported here.
                return m_sFilter;
            }
        }
        #endregion List common attributes

        #region override for Report behavior
        public override void WritePrintStatusToRegistry()
        {
            // Writes under the same names that Initialize reads back.
            CGlobalSettings.WriteUserConfigRegKey("ctPanel", "PanelListColumns", this.GetStringToWriteInRegistry());
        }

        public override string ListReportDialogString
        {
            get
            {
                return m_oResourceManger.GetResourceString("IDS_LIST_TABLE_HEADING_PANEL");
            }
        }
        #endregion
    }
}
