/*
 * Provides the shared base for list views: subclasses supply the table, key, grid style and the
 * CRUD operations, while this class holds the column descriptions in m_oListDetails and builds on
 * them. CreateDataTable turns those descriptions into an empty result table, and Locate and
 * AdvanceLocate fill such a table with the rows of a source table that match a filter expression
 * built from a field, a match-condition number and a search string. Sort field and direction live
 * in static fields shared by every list and are read from and written to the user settings under
 * m_sRegKey. Per-column print flags go to and from those settings as a ";1;0…" string.
 * m_oListDetails must be filled before the locate, print or table methods run, because each of
 * them indexes into it.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using RAMV.DataStorage;

using RAMV.Resources;
using RAMV.DataBaseManager;
using RAMV.GlobalSettings;
namespace RAMV
{
	/// <summary>
	/// Summary description for ListBase.
	/// </summary>
    public abstract class CBaseList
    {
        /// <summary>
        /// Maps each toolbar item to whether the operation is enabled; every entry starts false and
        /// subclasses set the ones they allow.
        /// </summary>
        protected Hashtable m_oListOperationSecurity;
		protected String m_sRegKey;
        protected string sTableName;
        protected COperatorData m_oLoggedInOperatorData;

        /// <summary>
        /// Static, so one sort field and direction are shared by all list instances, and each new
        /// instance resets them in its constructor.
        /// </summary>
        protected static int sm_iSortField;
        protected static String sm_sSortBy;
        
		/// <summary>
		/// Column descriptions (SListDetails) in display order; index 0 is treated as the key
		/// column, hidden in created tables and skipped by the all-field locate loops.
		/// </summary>
		public ArrayList m_oListDetails;		
        /// <summary>
        /// Holds the six locate condition names in the same order as the numbers that Locate
        /// switches on: 0 begins with, 1 ends with, 2 equals, 3 greater than, 4 greater or equal, 5
        /// less than.
        /// </summary>
        protected ArrayList m_oMatchConditions;
        private CResourceManger m_oResourceManger;
        protected bool m_bGetAllData=false;
        protected bool m_bAdvancedLocate = false;    //To control the AdvanceLocation of Panel and Accounts

        public CBaseList()
		{
            m_oResourceManger = CResourceManger.GetInstance();

            // Column 1 ascending is the default; the SortField and SortBy getters pass these
            // current values as the fallback when no setting is stored.
            sm_iSortField = 1;
            sm_sSortBy = "ASC";

			m_oListOperationSecurity = new Hashtable();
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
            m_oMatchConditions.Add(LocateMatchContitionStrings.BeginsWith);
            m_oMatchConditions.Add(LocateMatchContitionStrings.EndsWith);
            m_oMatchConditions.Add(LocateMatchContitionStrings.Equals);
            m_oMatchConditions.Add(LocateMatchContitionStrings.GreaterThan);
            m_oMatchConditions.Add(LocateMatchContitionStrings.GreaterThanOrEqual);
            m_oMatchConditions.Add(LocateMatchContitionStrings.LesserThan);
        }
        
        public abstract Hashtable GetListOperations(ItemsSelected oItemsSelected);
		
		public abstract Object Select(Object oKey);
		
        public abstract void Update(Object oObjectData);
		
        public abstract void Delete( ArrayList oKeys );

        public abstract string TitleText
        {
            get;
        }
		
        public abstract String TableName
		{
			get;
		}
		
		public abstract String KeyName
		{
			get;
		}

		public abstract System.Windows.Forms.DataGridTableStyle TableStyle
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

        virtual public string DeleteHelpString
        {
            get
            {
                return null;
            }
        }
      
        virtual public String New(Object oObjectData )
		{
            return String.Empty;
		}

#region Filter
		// Filter returns:
		//		0, For failure. 
		//		Number of records matching the specifications. In the event of the filter not having any tangible value, e.i. no records matching the specifications, zero will be returned 
		virtual public long Filter(CFilterData oFilterData)
		{
            return 0;
		}
#endregion
        #region Locate methods
        virtual public DataTable CreateDataTable()
        {
            // Builds an empty table with one read-only column per entry in m_oListDetails; Locate
            // and AdvanceLocate fill it, so its column order must match the source table's column
            // order.
            DataTable oDataTable = new DataTable(sTableName);
            DataColumn[] oColumns = new DataColumn[m_oListDetails.Count];
            for (int i = 0; i < m_oListDetails.Count; i++)
            {
                oColumns[i] = new DataColumn();
                oColumns[i].ColumnName = ((SListDetails)m_oListDetails[i]).DatabaseFieldName;
                oColumns[i].AutoIncrement = false;
                oColumns[i].ReadOnly = true;
                oColumns[i].Unique = false;
                // The three date columns are typed DateTime; every other column, conn_me included,
                // is typed String.
                if (oColumns[i].ColumnName == "ext_chng_date" || oColumns[i].ColumnName == "chng_date" || oColumns[i].ColumnName == "ext_dnld_date")
                {
                    oColumns[i].DataType = System.Type.GetType("System.DateTime");
                }
                else if (oColumns[i].ColumnName == "conn_me")
                {
                    oColumns[i].DataType = System.Type.GetType("System.String");
                }
                else
                {
                    oColumns[i].DataType = System.Type.GetType("System.String");
                }
            }
            // Throws if m_oListDetails is empty, since oColumns then has no element 0.
            oColumns[0].ColumnMapping = MappingType.Hidden;
            oDataTable.Columns.AddRange(oColumns);
            return oDataTable;
        }
        virtual public DataTable Locate(DataTable oDataTable, string FieldName, int LocateMatchConditionNumber, string sLocateString)
        {
            
            // Despite its name, this joins the per-field clauses with OR, so a row matches if any
            // locate field matches.
            string ANDString = " OR ";
            DataRow[] oDataRowCollection;
            string ConditionalString = String.Empty;
            DataTable LocatedResults;

            //  For Date comparioson
            if (FieldName == "chng_date" || FieldName == "chng_cnt" || FieldName == "ext_chng_date" || FieldName == "dnld_cnt" || FieldName == "ext_dnld_date")
            {

                // For count and date fields, any condition other than "begins with" tries to parse
                // the search text as a date and reformats it with DateTime.ToString; if parsing
                // fails, the text is used unchanged.
                if (LocateMatchConditionNumber != 0)
                {
                    DateTime result = new DateTime();                    
                    try
                    {
                        result = DateTime.Parse(sLocateString);
                        FieldName = FieldName.Replace("Name", String.Empty);                        
                        sLocateString = result.ToString();
                    }                    
                    catch
                    {

                    }
                }
               
            }

            //Bug#252290 Latin characters are not allowed in Managed center database
            if (FieldName == "rap_no" && LocateMatchConditionNumber != 0)
            {
                int result = 0;
                try
                {
                    // Reparsing as an integer normalises the text, so "007" becomes "7"; text that
                    // is not an integer is left as typed.
                    result = int.Parse(sLocateString);
                    FieldName = FieldName.Replace("Name", String.Empty);
                    sLocateString = result.ToString();
                }
                catch 
                {

                }

                

            }
            if (sLocateString != null)
            {
                // Doubles single quotes so the value stays inside the quoted literal of the
                // DataTable filter expression; for example, O'Neil becomes O''Neil.
                sLocateString = sLocateString.Replace("'", "''");
            }
            LocatedResults = CreateDataTable();
            try
            {
                switch (LocateMatchConditionNumber)
                {
                    case 0:	// BEGINS WITH..
                        // Only the "begins with" case passes the text through
                        // CUtility.ReplaceCharacters with the LIKE wildcard and bracket
                        // characters. An empty result becomes LIKE '%%', which matches every
                        // non-null value.
                        string removedChars = CUtility.ReplaceCharacters(new char[] { '[', '*', '%', ']' }, sLocateString);
                        if (removedChars != String.Empty)
                            ConditionalString = " LIKE '" + removedChars + "%'";
                        else
                            ConditionalString = " LIKE '%" + removedChars + "%'";
                        if (FieldName == "Network Device Classes")
                            ConditionalString = " LIKE '" + removedChars + "%'";
                        break;
                    case 1:	// ENDS WITH..
                        ConditionalString = " LIKE '%" + sLocateString + "'";
                        break;
                    case 2: // EQUALS..
                        // Condition 2 produces the same contains-style LIKE as the default case,
                        // not an exact comparison.
                        ConditionalString = " LIKE '%" + sLocateString + "%'";                       
                        break;
                    case 3: // GREATER THAN..
                        // Comparisons 3 to 5 quote the value, so the filter compares it as a
                        // literal against the column's type.
                        ConditionalString = " > '" + sLocateString + "'";
                        break;
                    case 4: // GREATER THAN OR EQUAL TO..
                        ConditionalString = " >= '" + sLocateString + "'";
                        break;
                    case 5: // LESS THAN..
                        ConditionalString = " < '" + sLocateString + "'";
                        break;
                    default:
                        ConditionalString = " LIKE '%" + sLocateString + "%'";
                        break;
                }                
                string locateString = String.Empty;
                if (FieldName == LocateDisplayFieldStrings.ALL)
                {
                    // do the locate comparison for all fields that are locate displayable
                    for (int i = 1; i < m_oListDetails.Count; i++)
                    {
                        if (((SListDetails)m_oListDetails[i]).LocateDisplay)
                        {
                            // OR joins the clauses, so a row matching in any locate field is
                            // found; the trailing OR is trimmed after the loop.
                            locateString += ((SListDetails)m_oListDetails[i]).DatabaseFieldName + ConditionalString + ANDString;
                        }
                    }
                    // For the device table, the date and count columns and pif_data_file are added
                    // to the all-field search even when they are not marked LocateDisplay.
                    if (oDataTable.TableName == "device")// FIX 365437 - Text string scroll (Locate)'
                    {
                        locateString += "ext_chng_date" + ConditionalString + ANDString;
                        locateString += "chng_date" + ConditionalString + ANDString;
                        locateString += "ext_dnld_date" + ConditionalString + ANDString;
                        locateString += "chng_cnt" + ConditionalString + ANDString;
                        locateString += "dnld_cnt" + ConditionalString + ANDString;
                        locateString += "pif_data_file" + ConditionalString + ANDString;
                    }
                    // TrimEnd removes any trailing spaces, O and R characters, which strips the
                    // final " OR "; it stops at the closing quote of the last clause. For example,
                    // "name LIKE 'ab%' OR " becomes "name LIKE 'ab%'".
                    locateString = locateString.TrimEnd(ANDString.ToCharArray());// [252353] Serial No Doesn't Work for text and date
                    oDataRowCollection = oDataTable.Select(locateString);
                }
                else
                {
                    // A single named field is filtered directly with the condition appended, for
                    // example "rap_no LIKE '%7%'".
                    oDataRowCollection = oDataTable.Select(FieldName + ConditionalString);
                }

                
                for (int i = 0; i < oDataRowCollection.Length; i++)
                {
                    // Rows are copied by ItemArray, which matches by position, so the source
                    // table's column count and order must equal those from CreateDataTable.
                    LocatedResults.Rows.Add(oDataRowCollection[i].ItemArray);
                }
                
            }
            catch (Exception Exp)
            {
                // Any failure in building or running the filter is shown to the user, and whatever
                // rows were added so far (usually none) are still returned.
                CErrorLog.GetInstance().ShowMessage(Exp);
            }
            return LocatedResults;
		}

       
        public virtual DataTable AdvanceLocate(DataTable oDataTable, string FieldName, int LocateMatchConditionNumber, string sLocateString)
        {
            // A simpler variant of Locate: it has no integer handling for rap_no, adds no extra
            // device columns, and treats only "ends with" specially. Every other condition,
            // "begins with" included, becomes a contains-style LIKE.
            string ANDString = " OR ";
            DataRow[] oDataRowCollection;
            string ConditionalString = String.Empty;
            DataTable LocatedResults;

            //  For Date comparioson
            if (FieldName == "chng_date" || FieldName == "chng_cnt" || FieldName == "ext_chng_date" || FieldName == "dnld_cnt" || FieldName == "ext_dnld_date")
            {

                if (LocateMatchConditionNumber != 0)
                {
                    DateTime result = new DateTime();
                    try
                    {
                        result = DateTime.Parse(sLocateString);
                        FieldName = FieldName.Replace("Name", String.Empty);
                        sLocateString = result.ToString(); ;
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
            LocatedResults = CreateDataTable();
            try
            {
                switch (LocateMatchConditionNumber)
                {
                    case 0:	// BEGINS WITH..
                        string removedChars = CUtility.ReplaceCharacters(new char[] { '[', '*', '%', ']' }, sLocateString); ;
                        // Unlike Locate, "begins with" here wraps the text in % on both sides, so
                        // it matches anywhere in the field.
                        ConditionalString = " LIKE '%" + removedChars + "%'";
                        break;
                    case 1:	// ENDS WITH..
                        ConditionalString = " LIKE '%" + sLocateString + "'";
                        break;
                  
                    default:
                        ConditionalString = " LIKE '%" + sLocateString + "%'";
                        break;
                }
                string locateString = String.Empty;
                if (FieldName == LocateDisplayFieldStrings.ALL)
                {
                    // do the locate comparison for all fields that are locate displayable
                    for (int i = 1; i < m_oListDetails.Count; i++)
                    {
                        if (((SListDetails)m_oListDetails[i]).LocateDisplay)
                        {
                            locateString += ((SListDetails)m_oListDetails[i]).DatabaseFieldName + ConditionalString + ANDString;
                        }
                    }
                    // Same trailing " OR " trimming as in Locate.
                    locateString = locateString.TrimEnd(ANDString.ToCharArray());// [252353] Serial No Doesn't Work for text and date
                    oDataRowCollection = oDataTable.Select(locateString);
                }
                else
                {
                    oDataRowCollection = oDataTable.Select(FieldName + ConditionalString);
                }


                for (int i = 0; i < oDataRowCollection.Length; i++)
                {
                    LocatedResults.Rows.Add(oDataRowCollection[i].ItemArray);
                }

            }
            catch (Exception Exp)
            {
                CErrorLog.GetInstance().ShowMessage(Exp);
            }
            return LocatedResults;
        }
		
		virtual public ArrayList LocateFields
		{
			get
			{    
                // Returns the live m_oListDetails list; callers that change it change this list's
                // column state.
                return m_oListDetails; 
			}
		}
		
		virtual public int SortField
		{
			get
			{
                String sKeyPath = m_sRegKey + "SortFieldValue";
                // Reads the stored sort field, falling back to the current static value, and
                // caches it in the shared static. Stored text that is not a valid Int16 throws
                // here.
                sm_iSortField = (short)(Int16.Parse(CGlobalSettings.ReadUserConfigRegKey(HardKeys.HARDWARE_APPPATH, sKeyPath, sm_iSortField.ToString())));              
				return sm_iSortField; 
			}
			set
			{
				String sKeyPath;
				// Setting the field already sorted on toggles the direction and stores only the
				// direction. For example, with field 2 ascending, setting 2 gives descending,
				// while setting 3 stores field 3 and resets the direction to ascending.
				if(sm_iSortField == value) 
				{
					sKeyPath = m_sRegKey + "SortBy";   
					if(sm_sSortBy == "ASC") 
						sm_sSortBy = "DESC";
					else 
						sm_sSortBy = "ASC";               
                    CGlobalSettings.WriteUserConfigRegKey(HardKeys.HARDWARE_APPPATH, sKeyPath, sm_sSortBy);
				}
				else 
				{
					sKeyPath = m_sRegKey + "SortFieldValue";               
					sm_iSortField = value;
                    CGlobalSettings.WriteUserConfigRegKey(HardKeys.HARDWARE_APPPATH, sKeyPath, sm_iSortField.ToString());
            
					sKeyPath = m_sRegKey + "SortBy";
					sm_sSortBy = "ASC"; 
                    CGlobalSettings.WriteUserConfigRegKey(HardKeys.HARDWARE_APPPATH, sKeyPath, sm_sSortBy);
				}
                
			}
		   
		}
		virtual public string SortBy
		{
			get
			{
				String sKeyPath = m_sRegKey + "SortBy";
                // Reads the stored direction, with the current static value as fallback, and
                // caches it for the shared sort state.
                sm_sSortBy = CGlobalSettings.ReadUserConfigRegKey(HardKeys.HARDWARE_APPPATH, sKeyPath, sm_sSortBy);

                return sm_sSortBy;
			}
		}

        virtual public COperatorData OperatorData
        {
            set { m_oLoggedInOperatorData = value; }
        }
        #endregion

        #region Print methods
        virtual public string FilterString
		{
			get
			{
                return String.Empty;
			}
		}        
		
		virtual public DialogResult ListReportDialog()
		{
            
            // Shows the column selection dialog over m_oListDetails; only on OK is the list
            // replaced by the dialog's updated print flags, so Cancel leaves the columns as they
            // were.
            CListReportDialog CListReport = new CListReportDialog();
            CListReport.ColumnHeadings = m_oListDetails;
            CListReport.HelpString = ListReportDialogString;
            DialogResult returnVal = CListReport.DisplayDialog();
            if (returnVal == DialogResult.OK)
            {
                m_oListDetails = CListReport.UpdatedPrintStatus;
            }
			return returnVal;
		}

		virtual public void ReadPrintStatusFromRegistry(string sRegistryPath, string sRegistryKeyName)
		{
            // Expects the format written by GetStringToWriteInRegistry, such as ";1;0;1". The
            // leading separator makes element 0 empty, so column i reads element i+1. An empty or
            // missing setting leaves m_oListDetails untouched.
            string sRetString = CGlobalSettings.ReadUserConfigRegKey(sRegistryPath, sRegistryKeyName, "");
            if (sRetString != "")
            {

                int itemsCount = m_oListDetails.Count;
                string separatorString = ";";

                ArrayList tempArrayList = new ArrayList();

                // Split is capped at itemsCount+1 parts, so extra stored entries stay in the last
                // element.
                String[] bitStatusArray = sRetString.ToString().Split(separatorString.ToCharArray(), itemsCount + 1);


                for (int i = 0; i < m_oListDetails.Count; i++)
                {
                    SListDetails sListDetails = new SListDetails();
                    sListDetails = (SListDetails)m_oListDetails[i];
                    // Columns beyond the stored entries keep their current PrintStatusFlag. For
                    // example, ";1" with three columns sets only column 0.
                    if (i < (bitStatusArray.Length - 1))
                    {
                        // A column is marked for printing only if it is stored as "1" and it is
                        // printable (PrintDisplay).
                        if ((bitStatusArray[i + 1] == "1") && (sListDetails.PrintDisplay == true))
                        {
                            sListDetails.PrintStatusFlag = true;
                        }
                        else
                        {
                            sListDetails.PrintStatusFlag = false;
                        }
                    }
                    // The list is rebuilt from the updated items and then replaces m_oListDetails.
                    tempArrayList.Add(sListDetails);
                }

                // For Support TableStyles
                m_oListDetails = tempArrayList;
            }
		}
		
		virtual public void WritePrintStatusToRegistry()
		{
		}
		
		public string GetStringToWriteInRegistry()
		{
			// Writes one ";1" or ";0" per column in list order. For example, flags true, false,
			// true give ";1;0;1". ReadPrintStatusFromRegistry parses this string back.
			String sRetString = String.Empty;
			SListDetails sListDetails;
			for(int i = 0;i< m_oListDetails.Count; i++)
			{
				sListDetails = new SListDetails();
				sListDetails = (SListDetails)m_oListDetails[i];
				if(sListDetails.PrintStatusFlag == true)	// remember PrintFlag, since PrintDisplay has nothing to do with Print setting!!			
				{
					sRetString = sRetString + ";1";
				}
				else 
				{
					sRetString = sRetString + ";0";
				}
			}
			return sRetString; 
		}

        virtual public string ListReportDialogString
        {
            get
            {
                return null;
            }
        }
        #endregion

        virtual public bool IsPanelOrTemplateAccount
        {
            get
            {
                return false;
            }
        }

        
        virtual public SFlexArray FillFlexObject(SFlexArray ovsFlexArray, int nRows, int nCols, BindingManagerBase oBindingManagerBase)
        {
            // The base version ignores its inputs and returns an empty 0 by 0 array; subclasses
            // that fill the grid override it.
            return new SFlexArray(0, 0);
        }


        virtual public bool ExportSelectionFromPanel
        {
            get
            {
                return false;
            }
        }

        public bool GetAllData
        {
            set
            {
                this.m_bGetAllData = value;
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
                this.m_bAdvancedLocate = value;
            }
        }
    }
}
