/*
 * Abstract base for the application's list screens. Subclasses supply the title, table, key, grid
 * style, data, toolbar operations and select, update and delete. This class adds shared behaviour
 * on top of m_oListDetails, which a subclass must fill before use. From it, CreateDataTable builds
 * a read-only typed schema, and Locate and AdvanceLocate build DataTable.Select expressions and
 * copy the matches into that schema. Sort field, sort order and per-column print flags are saved
 * to user configuration registry keys under each instance's m_sRegKey. The sort values also sit in
 * static fields shared by all lists.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using RAMV.GlobalSettings;
using RAMV.DataBaseManager;
using RAMV.DataStorage;

namespace RAMV
{
    /// <summary>
    /// base class of all lists
    /// </summary>
    public abstract class CBaseList
    {
        /// <summary>
        /// Maps each toolbar item to a flag. The constructor registers every item as false, and
        /// GetListOperations in a subclass decides which become available.
        /// </summary>
        protected Hashtable m_oListOperationSecurity;
        protected string m_sRegKey;
        protected string sTableName;
        protected COperatorData m_oLoggedInOperatorData;
        /// <summary>
        /// Static, so every list instance shares it. Each SortField read overwrites it with the
        /// stored value for the reading instance's key.
        /// </summary>
        protected static int sm_iSortField;
        protected static string sm_sSortBy;
        /// <summary>
        /// The SListDetails column entries. Index 0 is the first column: CreateDataTable hides it
        /// and the "All" locate loops skip it. Its order must match the column order of tables
        /// passed to Locate, because rows are copied by position.
        /// </summary>
        public ArrayList m_oListDetails;
        /// <summary>
        /// The order of these entries matches the condition numbers Locate switches on: 0 starts
        /// with, 1 equal, 2 greater than, 3 less than, 4 greater or equal, 5 less or equal.
        /// </summary>
        protected ArrayList m_oMatchConditions;
        private CResourceManger m_oResourceManger;
        protected bool m_bGetAllData;
        protected bool m_bAdvancedLocate;

        /// <summary>
        /// Constructor
        /// </summary>
        public CBaseList()
        {
            m_oResourceManger = CResourceManger.GetInstance();
            // Each new list resets the shared static sort state to field 1, ascending, until
            // SortField or SortBy reads the saved values.
            sm_iSortField = (int)Index.ONE;
            sm_sSortBy = m_oResourceManger.GetResString(ResourceID.Ascending);
            //fill Default values
            m_oListOperationSecurity = new Hashtable();
            // Hashtable.Add throws on a repeated key, so each toolbar item may be registered only
            // once.
            m_oListOperationSecurity.Add(ToolBarItems.Compare, false);
            m_oListOperationSecurity.Add(ToolBarItems.AccountNoteReport, false);
            m_oListOperationSecurity.Add(ToolBarItems.Delete, false);
            m_oListOperationSecurity.Add(ToolBarItems.DeleteView, false);
            m_oListOperationSecurity.Add(ToolBarItems.Filter, false);
            m_oListOperationSecurity.Add(ToolBarItems.Locate, false);
            m_oListOperationSecurity.Add(ToolBarItems.New, false);
            m_oListOperationSecurity.Add(ToolBarItems.Open, false);
            m_oListOperationSecurity.Add(ToolBarItems.PanelNoteReport, false);
            m_oListOperationSecurity.Add(ToolBarItems.View, false);
            m_oListOperationSecurity.Add(ToolBarItems.ManageBoschSecurityManager, false);
            m_oMatchConditions = new ArrayList();
            m_oMatchConditions.Add(m_oResourceManger.GetResString(ResourceID.StartingWithString));
            m_oMatchConditions.Add(m_oResourceManger.GetResString(ResourceID.IDs_EqualS));
            m_oMatchConditions.Add(m_oResourceManger.GetResString(ResourceID.IDs_GreaterThanS));
            m_oMatchConditions.Add(m_oResourceManger.GetResString(ResourceID.IDs_LessThanS));
            m_oMatchConditions.Add(m_oResourceManger.GetResString(ResourceID.IDs_GreaterThanorEqualS));
            m_oMatchConditions.Add(m_oResourceManger.GetResString(ResourceID.IDs_LessThanorEqualS));
        }

        public abstract string TitleText
        {
            get;
        }

        public abstract string TableName
        {
            get;
        }

        public abstract string KeyName
        {
            get;
        }

        public abstract DataGridTableStyle TableStyle
        {
            get;
        }

        public abstract DataTable TableData
        {
            get;
        }

        public abstract string[] LocateMatchConditions
        {
            get;
        }

        public abstract Hashtable GetListOperations(ItemsSelected oItemsSelected);

        public abstract object Select(object oKey);

        public virtual string DeleteHelpString
        {
            get
            {
                return CResourceManger.GetInstance().GetResString(ResourceID.SelectToDelete);
            }
        }

        public abstract void Update(object oObjectData);

        public virtual string New(object oObjectData)
        {
            return "";
        }

        public abstract void Delete(ArrayList oKeys);

        public virtual long Filter(CFilterData oFilterData)
        {
            return 0;
        }

        /// <summary>
        /// Builds one read-only, non-unique column per list entry, named by its database field. The
        /// three created, modified and download time fields become DateTime, CProperty becomes
        /// Boolean, and everything else becomes String. At least one entry is required, because the
        /// first column is then marked hidden.
        /// </summary>
        public virtual DataTable CreateDataTable()
        {
            // Create a DataTable and set its name.
            DataTable TableStructure = new DataTable(sTableName);

            // Add the columns
            DataColumn[] Columns = new DataColumn[m_oListDetails.Count];
            for (int iIndex = (int)Index.ZERO; iIndex < m_oListDetails.Count; iIndex++)
            {
                Columns[iIndex] = new DataColumn();
                Columns[iIndex].ColumnName = ((SListDetails)m_oListDetails[iIndex]).DatabaseFieldName;
                Columns[iIndex].AutoIncrement = false;
                Columns[iIndex].ReadOnly = true;
                Columns[iIndex].Unique = false;

                if (Columns[iIndex].ColumnName == ResourceID.CDateTimeCreated || Columns[iIndex].ColumnName == ResourceID.CDateTimeModified || Columns[iIndex].ColumnName == ResourceID.CDateTimeDownload)
                {
                    Columns[iIndex].DataType = Type.GetType(ResourceID.SystemDateTime);
                }
                else if (Columns[iIndex].ColumnName == ResourceID.CProperty)
                {
                    Columns[iIndex].DataType = Type.GetType(ResourceID.SystemBoolean);
                }
                else
                {
                    Columns[iIndex].DataType = Type.GetType(ResourceID.SystemString);
                }
            }
            // Marks the first column, the one the "All" locate loops skip, with the Hidden mapping
            // type.
            Columns[0].ColumnMapping = MappingType.Hidden;
            TableStructure.Columns.AddRange(Columns);
            return TableStructure;
        }
        // Created in case of Locate values
        public virtual DataTable Locate(DataTable oDataTable, string FieldName,
                                        int LocateMatchConditionNumber, string sLocateString)
        {
            // Condition numbers follow m_oMatchConditions: 0 starts with, 1 to 5 are comparisons,
            // and any other number falls back to a LIKE match.
            string OrDelimiter = m_oResourceManger.GetResString(ResourceID.IDs_OrDelimiter);
            DataRow[] oDataRows;
            string sSelect = m_oResourceManger.GetResString(ResourceID.CEmptyString);
            DataTable TableStructure;

            // For the five scheduling date fields, a comparison condition parses the text as a
            // date. On success it strips the CDateTime resource text from the field name and
            // rewrites the date with DateTime.ToString in the current culture. A parse failure is
            // swallowed, leaving both values unchanged.
            if (FieldName == ResourceID.CDateScheduledToBeCalled || FieldName == ResourceID.CDateRequiredCompletion ||
                FieldName == ResourceID.CDateCrewScheduled || FieldName == ResourceID.CDateScheduledStart || FieldName == ResourceID.CDateScheduledFinish)
            {
                if (LocateMatchConditionNumber != (int)Index.ZERO)
                {
                    DateTime DateTemp = new DateTime();
                    try
                    {
                        DateTemp = DateTime.Parse(sLocateString);
                        FieldName = FieldName.Replace(m_oResourceManger.GetResString(ResourceID.CDateTime), m_oResourceManger.GetResString(ResourceID.CEmptyString));
                        sLocateString = DateTemp.ToString();
                    }
                    catch
                    {
                    }
                }
            }

            // For the unit number, a comparison condition normalises the text as an integer, so
            // "007" becomes "7". Text that is not a number is left as typed.
            if (FieldName == ResourceID.CUnitNumber && LocateMatchConditionNumber != (int)Index.ZERO)
            {
                int iValue = (int)Index.ZERO;
                try
                {
                    iValue = int.Parse(sLocateString);
                    FieldName = FieldName.Replace(m_oResourceManger.GetResString(ResourceID.CDateTime), m_oResourceManger.GetResString(ResourceID.CEmptyString));
                    sLocateString = iValue.ToString();
                }
                catch
                {
                }
            }

            if (sLocateString != null)
            {
                // Doubles single quotes so the value stays inside a quoted literal in the Select
                // expression, for example O'Hara becomes O''Hara. A null value is left null.
                sLocateString = sLocateString.Replace("'", "''");
            }

            // The result always has a fresh schema from CreateDataTable, even when nothing matches
            // or an error occurs.
            TableStructure = CreateDataTable();

            try
            {
                switch (LocateMatchConditionNumber)
                {
                    case (int)Index.ZERO:
                        // For "starts with", the bracket and wildcard characters are passed to
                        // CUtility.ReplaceCharacters first. A non-empty result builds a LIKE
                        // expression, and an empty one builds an equality test against the empty
                        // text. The account number always uses LIKE.
                        string OldString = CUtility.ReplaceCharacters(new char[] { '[', '*', '%', ']' }, sLocateString);
                        if (OldString != m_oResourceManger.GetResString(ResourceID.CEmptyString))
                        {
                            sSelect = m_oResourceManger.GetResString(ResourceID.LikeDelimiter) + OldString + m_oResourceManger.GetResString(ResourceID.ClosingDelimiter);
                        }
                        else
                        {
                            sSelect = m_oResourceManger.GetResString(ResourceID.EqualToDelimiter) + OldString + m_oResourceManger.GetResString(ResourceID.SingleCoptaion);
                        }
                        if (FieldName == ResourceID.CAccountNumber)
                        {
                            sSelect = m_oResourceManger.GetResString(ResourceID.LikeDelimiter) + OldString + m_oResourceManger.GetResString(ResourceID.ClosingDelimiter);
                        }
                        break;

                    case (int)Index.ONE:
                        // Cases 1 to 5 build the comparison against the escaped text without the
                        // wildcard handling used for case 0.
                        sSelect = m_oResourceManger.GetResString(ResourceID.IDs_Equals) + sLocateString + m_oResourceManger.GetResString(ResourceID.SingleCoptaion);
                        break;

                    case (int)Index.TWO:
                        sSelect = m_oResourceManger.GetResString(ResourceID.GreaterThanDelimiter) + sLocateString + m_oResourceManger.GetResString(ResourceID.SingleCoptaion);
                        break;

                    case (int)Index.THREE:
                        sSelect = m_oResourceManger.GetResString(ResourceID.LessThanDelimiter) + sLocateString + m_oResourceManger.GetResString(ResourceID.SingleCoptaion);
                        break;

                    case (int)Index.FOUR:
                        sSelect = m_oResourceManger.GetResString(ResourceID.GreaterThanEqualToDelimiter) + sLocateString + m_oResourceManger.GetResString(ResourceID.SingleCoptaion);
                        break;

                    case (int)Index.FIVE:
                        sSelect = m_oResourceManger.GetResString(ResourceID.LessThanEqualToDelimiter) + sLocateString + m_oResourceManger.GetResString(ResourceID.SingleCoptaion);
                        break;

                    default:
                        // Any condition number outside 0 to 5, including negatives, falls back to
                        // a LIKE match on the escaped text.
                        sSelect = m_oResourceManger.GetResString(ResourceID.LikeDelimiter) + sLocateString + m_oResourceManger.GetResString(ResourceID.ClosingDelimiter);
                        break;
                }

                string FindString = m_oResourceManger.GetResString(ResourceID.CEmptyString);

                // "All" ORs the same test over every locate-visible column from index 1 onward.
                // For the template summary table it also adds six fixed account and address
                // fields. With visible columns A and B, the filter reads A test OR B test.
                if (FieldName == ResourceID.IDs_All)
                {
                    for (int iIndex = (int)Index.ONE; iIndex < m_oListDetails.Count; iIndex++)
                    {
                        if (((SListDetails)m_oListDetails[iIndex]).LocateDisplay)
                        {
                            FindString = FindString + ((SListDetails)m_oListDetails[iIndex]).DatabaseFieldName + sSelect + OrDelimiter;
                        }
                    }
                    if (oDataTable.TableName == ResourceID.CTemplateSummary)
                    {
                        FindString = FindString + ResourceID.CAccountNumber + sSelect + OrDelimiter;
                        FindString = FindString + ResourceID.CPanelNumber + sSelect + OrDelimiter;
                        FindString = FindString + ResourceID.CPrimaryBuilding + sSelect + OrDelimiter;
                        FindString = FindString + ResourceID.CBranchOfficeNumber + sSelect + OrDelimiter;
                        FindString = FindString + ResourceID.CAlphaSortTitle + sSelect + OrDelimiter;
                        FindString = FindString + ResourceID.CCity + sSelect + OrDelimiter;
                    }
                    // TrimEnd removes trailing characters that belong to the delimiter's character
                    // set, not the delimiter as a whole. If no column is locate-visible the filter
                    // is empty, and DataTable.Select with an empty filter returns every row.
                    FindString = FindString.TrimEnd(OrDelimiter.ToCharArray());

                    oDataRows = oDataTable.Select(FindString);
                }
                else
                {
                    oDataRows = oDataTable.Select(FieldName + sSelect);
                }
                for (int iIndex = (int)Index.ZERO; iIndex < oDataRows.Length; iIndex++)
                {
                    // Rows are copied by ItemArray, so the source table's column order and types
                    // must line up with the schema from CreateDataTable.
                    TableStructure.Rows.Add(oDataRows[iIndex].ItemArray);
                }
            }
            catch (Exception oException)
            {
                // A bad expression or a type mismatch, such as comparing text with a Boolean
                // column, shows an error message. The table built so far is returned, normally
                // empty.
                CErrorLog.GetInstance().ShowMessage(oException);
            }
            return TableStructure;
        }

        // Created in case of Advance Locate values
        public virtual DataTable AdvanceLocate(DataTable oDataTable, string FieldName,
                                              int LocateMatchConditionNumber, string sLocateString)
        {
            // Works like Locate with these differences: no unit-number conversion, case 0 always
            // uses LIKE even for empty text, only cases 0 and 1 are special, and "All" adds no
            // template summary columns.
            string OrDelimiter = m_oResourceManger.GetResString(ResourceID.IDs_OrDelimiter);
            DataRow[] oDataRows;
            string sSelect = m_oResourceManger.GetResString(ResourceID.CEmptyString);
            DataTable TableStructure;

            if (FieldName == ResourceID.CDateScheduledToBeCalled || FieldName == ResourceID.CDateRequiredCompletion ||
                FieldName == ResourceID.CDateCrewScheduled || FieldName == ResourceID.CDateScheduledStart || FieldName == ResourceID.CDateScheduledFinish)
            {
                if (LocateMatchConditionNumber != (int)Index.ZERO)
                {
                    DateTime DateTemp = new DateTime();
                    try
                    {
                        DateTemp = DateTime.Parse(sLocateString);
                        FieldName = FieldName.Replace(m_oResourceManger.GetResString(ResourceID.CDateTime), m_oResourceManger.GetResString(ResourceID.CEmptyString));
                        sLocateString = DateTemp.ToString();
                    }
                    catch
                    {
                    }
                }
            }

            if (sLocateString != null)
            {
                sLocateString = sLocateString.Replace("'", "''");
            }

            TableStructure = CreateDataTable();
            try
            {
                switch (LocateMatchConditionNumber)
                {
                    case (int)Index.ZERO:
                        string OldString = CUtility.ReplaceCharacters(new char[] { '[', '*', '%', ']' }, sLocateString);
                        // Unlike Locate, an empty "starts with" value still builds a LIKE
                        // expression here.
                        sSelect = m_oResourceManger.GetResString(ResourceID.LikeDelimiter) + OldString + m_oResourceManger.GetResString(ResourceID.ClosingDelimiter);
                        break;

                    case (int)Index.ONE:
                        sSelect = m_oResourceManger.GetResString(ResourceID.IDs_Equals) + sLocateString + m_oResourceManger.GetResString(ResourceID.SingleCoptaion);
                        break;

                    default:
                        // Every condition other than 0 and 1 becomes a LIKE match, so the
                        // comparison conditions 2 to 5 behave as LIKE in advanced locate.
                        sSelect = m_oResourceManger.GetResString(ResourceID.LikeDelimiter) + sLocateString + m_oResourceManger.GetResString(ResourceID.ClosingDelimiter);
                        break;
                }
                string FindString = m_oResourceManger.GetResString(ResourceID.CEmptyString);

                if (FieldName == ResourceID.IDs_All)
                {
                    for (int iIndex = (int)Index.ONE; iIndex < m_oListDetails.Count; iIndex++)
                    {
                        if (((SListDetails)m_oListDetails[iIndex]).LocateDisplay)
                        {
                            FindString = FindString + ((SListDetails)m_oListDetails[iIndex]).DatabaseFieldName + sSelect + OrDelimiter;
                        }
                    }
                    FindString = FindString.TrimEnd(OrDelimiter.ToCharArray());
                    oDataRows = oDataTable.Select(FindString);
                }
                else
                {
                    oDataRows = oDataTable.Select(FieldName + sSelect);
                }
                for (int iIndex = (int)Index.ZERO; iIndex < oDataRows.Length; iIndex++)
                {
                    TableStructure.Rows.Add(oDataRows[iIndex].ItemArray);
                }
            }
            catch (Exception oException)
            {
                CErrorLog.GetInstance().ShowMessage(oException);
            }
            return TableStructure;
        }

        public virtual ArrayList LocateFields
        {
            get
            {
                return m_oListDetails;
            }
        }

        public virtual int SortField
        {
            get
            {
                string SortRegKeyName;
                SortRegKeyName = m_sRegKey + m_oResourceManger.GetResString(ResourceID.SortFieldValue);
                // Reads the saved field under m_sRegKey, falling back to the current static value.
                // short.Parse is not guarded, so a non-numeric stored value throws to the caller.
                sm_iSortField = short.Parse((CGlobalSettings.ReadUserConfigRegKey(ResourceID.RegistryKeyPath, SortRegKeyName, sm_iSortField.ToString())));
                return sm_iSortField;
            }

            set
            {
                // Choosing the current field again flips the order and saves only the order.
                // Choosing a new field saves it and resets the order to ascending. From field 2
                // ascending, setting 2 gives descending, and setting 3 then gives field 3
                // ascending.
                if (sm_iSortField == value)
                {
                    string SortRegKeyName;
                    SortRegKeyName = m_sRegKey + m_oResourceManger.GetResString(ResourceID.SortByValue);
                    sm_sSortBy = (sm_sSortBy == m_oResourceManger.GetResString(ResourceID.Ascending)) ? m_oResourceManger.GetResString(ResourceID.Descending) : m_oResourceManger.GetResString(ResourceID.Ascending);
                    CGlobalSettings.WriteUserConfigRegKey(ResourceID.RegistryKeyPath, SortRegKeyName, sm_sSortBy);
                }
                else
                {
                    string SortRegKeyName;
                    SortRegKeyName = m_sRegKey + m_oResourceManger.GetResString(ResourceID.SortFieldValue);
                    sm_iSortField = value;
                    CGlobalSettings.WriteUserConfigRegKey(ResourceID.RegistryKeyPath, SortRegKeyName, sm_iSortField.ToString());
                    SortRegKeyName = m_sRegKey + m_oResourceManger.GetResString(ResourceID.SortByValue);
                    sm_sSortBy = m_oResourceManger.GetResString(ResourceID.Ascending);
                    CGlobalSettings.WriteUserConfigRegKey(ResourceID.RegistryKeyPath, SortRegKeyName, sm_sSortBy);
                }
            }
        }

        public virtual string SortBy
        {
            get
            {
                string SortRegKeyName;
                SortRegKeyName = m_sRegKey + m_oResourceManger.GetResString(ResourceID.SortByValue);
                // Reads the saved order under m_sRegKey, falling back to the shared static value,
                // and caches it back into that static.
                sm_sSortBy = CGlobalSettings.ReadUserConfigRegKey(ResourceID.RegistryKeyPath, SortRegKeyName, sm_sSortBy);
                return sm_sSortBy;
            }
        }

        public virtual COperatorData OperatorData
        {
            set
            {
                m_oLoggedInOperatorData = value;
            }
        }

        /// <summary>
        /// Get filter coloumn names
        /// </summary>
        public virtual string FilterString
        {
            get
            {
                return CResourceManger.GetInstance().GetResString(ResourceID.CEmptyString);
            }
        }

        /// <summary>
        /// Displays List Report Dialog
        /// </summary>
        public virtual DialogResult ListReportDialog()
        {

            // m_oListDetails is replaced with the dialog's updated print flags only when the user
            // confirms with OK. Any other result leaves it unchanged.
            CListReportDialog oCRD = new CListReportDialog();
            oCRD.ColumnHeadings = m_oListDetails;
            oCRD.HelpString = ListReportDialogString;
            DialogResult oReturn = oCRD.DisplayDialog();
            if (oReturn == DialogResult.OK)
            {
                m_oListDetails = oCRD.UpdatedPrintStatus;
            }
            return oReturn;
        }

        /// <summary>
        /// Reads Print status from registry
        /// </summary>
        public virtual void ReadPrintStatusFromRegistry(string sRegistryPath, string sRegistryKeyName)
        {
            // A value equal to the DefaultValueForInsert resource means nothing has been saved,
            // and the list is left as it is.
            string sPrintStatus = CGlobalSettings.ReadUserConfigRegKey(sRegistryPath, sRegistryKeyName, m_oResourceManger.GetResString(ResourceID.DefaultValueForInsert));
            if (sPrintStatus != m_oResourceManger.GetResString(ResourceID.DefaultValueForInsert))
            {
                int iFieldsCount = m_oListDetails.Count;
                string sDelimeter = m_oResourceManger.GetResString(ResourceID.VerticalSlashDelimiter);
                ArrayList oPrintStatuses = new ArrayList();
                // The saved text starts with a delimiter, so piece 0 is empty and field i's flag
                // is piece i+1. Two fields give three pieces: empty, first flag, second flag.
                // Limiting the split to field count + 1 folds any surplus tokens into the last
                // piece.
                string[] TempStatus = sPrintStatus.ToString().Split(sDelimeter.ToCharArray(), iFieldsCount + 1);
                for (int iCounter = 0; iCounter < m_oListDetails.Count; iCounter++)
                {
                    SListDetails oListDetails = new SListDetails();
                    oListDetails = (SListDetails)m_oListDetails[iCounter];
                    // check that "TempStatus" holds an entry for this field
                    if (iCounter < TempStatus.Length - 1)
                    {
                        // A column prints only when its saved token equals the IDs_True resource
                        // and the column allows printing.
                        if (TempStatus[iCounter + (int)Index.ONE] == m_oResourceManger.GetResString(ResourceID.IDs_True) && oListDetails.PrintDisplay)
                        {
                            oListDetails.PrintStatusFlag = true;
                        }
                        else
                        {
                            oListDetails.PrintStatusFlag = false;
                        }
                    }
                    oPrintStatuses.Add(oListDetails);
                }
                // Each entry is copied into a new list, which then replaces m_oListDetails.
                m_oListDetails = oPrintStatuses;
            }
        }

        public virtual void WritePrintStatusToRegistry()
        {
        }

        public string GetStringToWriteInRegistry()
        {
            // Writes one delimiter and one True or False token for every column, matching the
            // layout ReadPrintStatusFromRegistry expects. An empty list gives an empty string.
            string sPrintStatus = CResourceManger.GetInstance().GetResString(ResourceID.CEmptyString);
            for (int iCounter = (int)Index.ZERO; iCounter < m_oListDetails.Count; iCounter++)
            {
                if (((SListDetails)m_oListDetails[iCounter]).PrintStatusFlag)
                {
                    sPrintStatus += m_oResourceManger.GetResString(ResourceID.VerticalSlashDelimiter) + m_oResourceManger.GetResString(ResourceID.True);
                }
                else
                {
                    sPrintStatus += m_oResourceManger.GetResString(ResourceID.VerticalSlashDelimiter) + m_oResourceManger.GetResString(ResourceID.False);
                }
            }
            return sPrintStatus;
        }

        public virtual string ListReportDialogString
        {
            get
            {
                // By default this is the same help resource as DeleteHelpString. Subclasses
                // override it for their own report text.
                return CResourceManger.GetInstance().GetResString(ResourceID.SelectToDelete);
            }
        }

        public virtual bool IsPanelOrTemplateAccount
        {
            get { return false; }
        }

        /// <summary>
        /// Populates the flexarray from a List.
        /// </summary>
        /// <param name="ovsFlexArray">Flex cell and flex control.</param>
        /// <param name="nRows">no of rows i.e. row count.</param>
        /// <param name="nCols">no of columns i.e. column count.</param>
        public virtual SFlexArray FillFlexObject(SFlexArray ovsFlexArray, int nRows, int nCols, BindingManagerBase oBindingManagerBase)
        {
            // The default ignores its arguments and returns an empty 0 by 0 array. Subclasses that
            // fill a flex grid override it.
            return (new SFlexArray(0, 0));
        }

        public virtual bool ExportSelectionFromPanel
        {
            get { return false; }
        }

        public bool GetAllData
        {
            set
            {
                // Write-only flag stored for subclasses to use when loading data.
                m_bGetAllData = value;
            }
        }

        public bool AdvancedLocate
        {
            get
            {
                return m_bAdvancedLocate;
            }

            set
            {
                m_bAdvancedLocate = value;
            }
        }
    }
}
