using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using RAMV.DataBaseManager;
using RAMV.ExceptionHandler;
using RAMV.UTIL;
using RAMV.GlobalSettings;
using RAMV.ConfigurationSettings;
using RAMV.RAMVControls;

namespace RAMV
{
    /// <summary>
    /// List of the activity records shown in the activity list screen.
    /// </summary>
    public class CActivityList:CBaseList
    {
        private string m_sFilterSQL = "";
        private bool[] m_bOperationsSupport;
        private string DATE_FORMATTER = "MM/dd/yyyy HH:mm:ss";
		////CR #64137-Start
		////Initializing the resource manager and then work will be done one time instead of in loops for 
		////Different functions.
		////CR #64137-End
        private static CResourceManger m_oResourceManger;
		 #region Static Fields
		 private static CActivityList sm_oActivityList;
        #endregion
        #region Constructor / Destructor
		  /// <summary>
        /// Initializes/Opens the DataStorage
        /// </summary>
        private CActivityList()
        {

            sTableName = "RAM_ACTIVITY";
    
            // A new bool array already holds false, so the loop below only restates that.
            m_bOperationsSupport = new bool[8];
            for(int i = 0; i < m_bOperationsSupport.Length; ++i)
            {
                m_bOperationsSupport[i] = false;
            }
            // Only entries 1, 3 and 5 of the eight flags are on; the rest stay false.
            m_bOperationsSupport[1] = true;
            m_bOperationsSupport[3] = true;
            m_bOperationsSupport[5] = true;

            m_oListDetails  = new System.Collections.ArrayList();

            //CRG #66553 - Start : Optmized the code and to increase the performance of RAMV
            //Moving the code to a new function Initialize() as part of the function call can be 
            //called from outside the constructor thus causing a performance increase.
            Initialize();
            //CRG #66553 - End
           SETDateFormatter();

        }
		 #endregion

        #region Public Methods

        /// <summary>
        /// One shared instance is created on the first call; it is not locked, so first use is
        /// expected from one thread.
        /// </summary>
        public static CActivityList GetInstance()
        {
            if (null == sm_oActivityList)
            {
                sm_oActivityList = new CActivityList();
            }

			// The resource manager is fetched again on every call, even though Initialize already
			// set it when the instance was made.
			m_oResourceManger = CResourceManger.GetInstance();

            return sm_oActivityList;
        }
        //CRG #66553 - Start : Optmized the code and to increase the performance of RAMV
        //Moving the code to a function so as to increase the performance.
        //Calling this function at the first call chain of GetInstance ensures that 
        //Values are set only while creating the object.
        private void Initialize()
        {
	        
            m_oResourceManger = CResourceManger.GetInstance();
            // SListDetails is filled and added again and again; each Add stores its current values
            // only if it is a struct, which this reuse depends on.
            SListDetails s = new SListDetails();

            s.DatabaseFieldName       = "REC_NUM";
            s.DisplayFieldName        = m_sIDS_ACTIVITY_REC_NUM;
            s.PrintStatusFlag         = false;
            s.LocateDisplay			  = true;
            s.PrintDisplay            = false;
            m_oListDetails.Add(s);

            // The order of entries is a rule: Filter, TableStyle and KeyName read them by index (0
            // key, 2 date range, 4 to 8 filter fields, 9 hidden object).
            s.DatabaseFieldName       = "DATE_AND_TIME";
            s.DisplayFieldName        = m_sIDS_ACTIVITY_DATE_AND_TIME;
            s.PrintStatusFlag         = true;
            s.LocateDisplay			  = true;
            s.PrintDisplay            = true;
            m_oListDetails.Add(s);


			// REGISTERDATE shares the date-and-time caption but is never shown or printed; it only
			// serves the date filter.
			s.DatabaseFieldName		  = "REGISTERDATE";
			s.DisplayFieldName		  = m_sIDS_ACTIVITY_DATE_AND_TIME;
	        s.PrintStatusFlag         = false;
            s.LocateDisplay			  = false;
            s.PrintDisplay            = false;
            m_oListDetails.Add(s);
		
			
            s.DatabaseFieldName       = "Event";
            s.DisplayFieldName        = m_sIDS_ACTIVITY_EVENT;
            s.PrintStatusFlag         = true;
            s.LocateDisplay			  = true;
            s.PrintDisplay            = true;
            m_oListDetails.Add(s);

            s.DatabaseFieldName       = "PANEL_NAME";
            s.DisplayFieldName        = m_sIDS_ACTIVITY_PANEL_NAME;
            s.PrintStatusFlag         = true;
            s.LocateDisplay			  = true;
            s.PrintDisplay            = true;
            m_oListDetails.Add(s);

            s.DatabaseFieldName       = "PANEL_TYPE";
            s.DisplayFieldName        = m_sIDS_ACTIVITY_PANEL_TYPE;
            s.PrintStatusFlag         = true;
            s.LocateDisplay			  = true;
            s.PrintDisplay            = true;
            m_oListDetails.Add(s);

            s.DatabaseFieldName       = "ACCT_NO";
            s.DisplayFieldName        = m_sIDS_ACTIVITY_ACCT_NO;
            s.PrintStatusFlag         = true;
            s.LocateDisplay			  = true;
            s.PrintDisplay            = true;
            m_oListDetails.Add(s);

            s.DatabaseFieldName       = "AREA";
            s.DisplayFieldName        = m_sIDS_ACTIVITY_AREA;
            s.PrintStatusFlag         = true;
            s.LocateDisplay			  = true;
            s.PrintDisplay            = true;
            m_oListDetails.Add(s);

            s.DatabaseFieldName       = "Details";
            s.DisplayFieldName        = m_sIDS_ACTIVITY_DETAILS;
            s.PrintStatusFlag         = true;
            s.LocateDisplay			  = true;
            s.PrintDisplay            = true;
            m_oListDetails.Add(s);

            s.DatabaseFieldName       = "DATE_AND_TIME_OBJECT";
            s.DisplayFieldName        = "";
            s.PrintStatusFlag         = false;
            s.LocateDisplay			  = false;
            s.PrintDisplay            = false;
            m_oListDetails.Add(s);

            // Saved print choices are read after all entries exist, so they can override the
            // default PrintStatusFlag values.
            ReadPrintStatusFromRegistry("DefaultSettings","GetListDefaultPrintSettings");
        }
        //CRG #66553 - End : Optmized the code and to increase the performance of RAMV

        /// <summary>
        /// Returns the list of menu items supported in the Activity list screen
        /// </summary>
        /// <param name="oItemsSelected"></param>
        /// <returns></returns>
        public override Hashtable GetListOperations(ItemsSelected oItemsSelected)
        {
             /*virtual*/
            
            CSecuritySettings oSecuritySettings = CSecuritySettings.GetInstance();

            m_oListOperationSecurity[ToolBarItems.Compare ] = false;
            m_oListOperationSecurity[ToolBarItems.AccountNoteReport] = false;
            m_oListOperationSecurity[ToolBarItems.Delete ] = false;
            m_oListOperationSecurity[ToolBarItems.Filter ] = true;
            // Locate and View need exactly one selected row; View also needs the view permission.
            m_oListOperationSecurity[ToolBarItems.Locate ] = (oItemsSelected == ItemsSelected.OneItemSelected);
            m_oListOperationSecurity[ToolBarItems.New ] = false;
            m_oListOperationSecurity[ToolBarItems.Open ] = false;
            m_oListOperationSecurity[ToolBarItems.AccountAssistant ] = false;
            m_oListOperationSecurity[ToolBarItems.SaveTemplate ] = false;
            m_oListOperationSecurity[ToolBarItems.PanelNoteReport ] = false;
            m_oListOperationSecurity[ToolBarItems.HistoryExport ] = false;
            m_oListOperationSecurity[ToolBarItems.View ] = (oItemsSelected == ItemsSelected.OneItemSelected &&  oSecuritySettings.OperationAllowed(SecuredOperations.VIEW_ACTIVITYLIST));
            m_oListOperationSecurity[ToolBarItems.Edit ] = oSecuritySettings.OperationAllowed(SecuredOperations.EDIT_ACTIVITYLIST);
            m_oListOperationSecurity[ToolBarItems.RAPBuilder ] = false;
            m_oListOperationSecurity[ToolBarItems.SaveTemplate ] = false;
            m_oListOperationSecurity[ToolBarItems.ManageBoschSecurityManager ] = false;
			try
				{
					// Delete View is offered only on a thin-client install; a missing or
					// unreadable registry value turns it off.
					if(GlobalSettings.CUOMSettings.ReadRegistry("SOFTWARE\\DRAVEVIK-RAMVSecure","InstallationType") == "ThinClientSetup")
						m_oListOperationSecurity[ToolBarItems.DeleteView] = true; 
					else
						m_oListOperationSecurity[ToolBarItems.DeleteView] = false;
				}
				catch
				{
					m_oListOperationSecurity[ToolBarItems.DeleteView] = false;
				}

            return m_oListOperationSecurity;
        }

        /// <summary>
        /// Deletes the specified record from the database.
        /// <param name="oKeys">values for the primary keys specified in the DatabaseFieldName</param>
        /// </summary>
        public override void Delete(ArrayList oKeys)
        {
             /*virtual*/

            string sSQL = "";
            string sTitle = m_oResourceManger.GetResourceString(m_sIDS_FRONTEND_MESSAGE_BOX_TITLE, "RAMVu  -  Confirm");
            string sMessage = "";

            // The message depends on the key count: 1 is one record, 0 is the whole view, anything
            // else shows the count.
            if ( oKeys.Count == 1 )
                sMessage = m_oResourceManger.GetResourceString(m_sIDS_ACTIVITY_RECORD, "This action will delete the selected record.") + Environment.NewLine + m_oResourceManger.GetResourceString(m_sIDS_SURE_TO_PROCEED, "Are you sure you want to proceed?");
            else if ( oKeys.Count == 0 )
                sMessage = m_oResourceManger.GetResourceString(m_sIDS_ENTIRE_ACTIVITY, "This action will delete the entire view.") + Environment.NewLine + m_oResourceManger.GetResourceString(m_sIDS_SURE_TO_PROCEED, "Are you sure you want to proceed?");
            else
                sMessage = m_oResourceManger.GetResourceString(m_sIDS_THIS_ACTION_WILL_DELETE, "This action will delete ") + ' ' + oKeys.Count + ' ' + m_oResourceManger.GetResourceString(m_sIDS_SELECTED_RECORD, "selected records.") + Environment.NewLine + m_oResourceManger.GetResourceString(m_sIDS_SURE_TO_PROCEED, "Are you sure you want to proceed?");
            // Nothing is deleted unless the operator answers Yes; DefaultDesktopOnly shows the box
            // on the default desktop.
            if ( CMessageBox.Show( sMessage , sTitle , MessageBoxButtons.YesNo , MessageBoxIcon.Exclamation , MessageBoxDefaultButton.Button1,MessageBoxOptions.DefaultDesktopOnly) == DialogResult.Yes)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    if (oKeys.Count == 0)
                    {
                        // With no keys the whole filtered view is deleted; an empty filter gives "
                        // " and the delete has no WHERE clause, so every row in the table goes.
                        if(m_sFilterSQL!="")
                            sSQL = " WHERE " + m_sFilterSQL + " ";
                        else
                            sSQL = " ";
                        // The WHERE text is passed as the only entry of the caller's key list, so
                        // the caller's ArrayList is changed by this call.
                        oKeys.Add(sSQL);
                        /* deleting by the Filter criteria.*/
                        CDatabaseManager.GetInstance().DeleteRecord( DataType.ACTIVITY, oKeys);

                    }
                    else if (oKeys.Count > 0)
                    {
                        /* deleting the selected activitys*/
                        CDatabaseManager.GetInstance().DeleteRecord( DataType.SINGLEACTIVITY, oKeys);
                    }
                }
                catch(Exception exp)
                {
                    // Database errors are passed on to the caller.
                    throw(exp);
                }
                finally
                {
					// The wait cursor is put back even when the delete throws.
					Cursor.Current = Cursors.Default;  

                }
            }
        }

        /// <summary>
        /// Selects the full data for a record
        /// <param name="oKey">Primary key or the Collection of primary key - unique databe id</param>
        /// <returns></returns>
        /// </summary>
        public override object Select(object oKey)
        {
            /*virtual*/

            CDatabaseManager oDataBaseManager;
            oDataBaseManager = CDatabaseManager.GetInstance();
            try
            {
                return oDataBaseManager.GetRecord( DataType.SINGLEACTIVITY, (string)oKey );
            }
            catch( NoRecordException exp )
            {
                throw new NoRecordException(m_oResourceManger.GetResourceString(m_sIDS_NO_ACTIVITY_RECORDS, "No Activity Record"), exp);
            }
        }

        /// <summary>
        /// Writes the supplied data into the list database.  A new entry will be created/replaced if it already exists.
        /// <param name="oObjectData">Data to write to database storage</param>
        /// </summary>
        public override void Update(object oObjectData)
        {
            CDatabaseManager.GetInstance().SetRecord(DataType.SINGLEACTIVITY, oObjectData);
        }

        /// <summary>
        /// Filters the records specified in the criteria. Use this API when you
        /// have more than one search condition
        /// <param name="oFilterData"> Filter criteria</param>
        /// <returns></returns>
        /// </summary>
        public override long Filter(CFilterData oFilterData)
        {
		  /*virtual*/

		    string sAnd = " AND ";
            string sComma = " OR ";
		    string sFilterCriteria = "";
		    string sQuote = "'";
			
			string sDateSQL = "";
	
		
			try
			{
				// The date range is matched against REGISTERDATE (entry 2), not DATE_AND_TIME
				// (entry 1), so the order of m_oListDetails must not change.
				sDateSQL = DateSQL(((SListDetails)m_oListDetails[2]).DatabaseFieldName, oFilterData.DateStart, oFilterData.DateEnd) ;
				if (sDateSQL != "")
				{
					
					sFilterCriteria = sFilterCriteria	 + sDateSQL + sAnd ;
				}
				if ((oFilterData.PanelName != ""))
				{	
					 // Single quotes in the text are doubled so the value stays inside its quoted
					 // literal; panel name uses "like", so wildcards the user types are passed
					 // through.
					 sFilterCriteria = sFilterCriteria + ((SListDetails)m_oListDetails[4]).DatabaseFieldName + " like " + "'" + oFilterData.PanelName.Replace("'", "''") + sQuote + sAnd;
				}

				if ((oFilterData.PanelType != ""))
				{
					// Panel type, account and area must match exactly, unlike name and details.
					sFilterCriteria = sFilterCriteria + ((SListDetails)m_oListDetails[5]).DatabaseFieldName + "= " + "'" + oFilterData.PanelType.Replace("'", "''") + sQuote + sAnd;
				}

				if ((oFilterData.AcctNo != ""))
				{
					sFilterCriteria = sFilterCriteria + ((SListDetails)m_oListDetails[6]).DatabaseFieldName + "= " + "'" + oFilterData.AcctNo.Replace("'", "''") + sQuote + sAnd;
				}

				if ((oFilterData.AreaNo != ""))
				{
					sFilterCriteria = sFilterCriteria + " " + ((SListDetails)m_oListDetails[7]).DatabaseFieldName + " " + "='" + oFilterData.AreaNo.Replace("'", "''") + sQuote + sAnd;
				}

				if ((oFilterData.Details != ""))
				{
					// Details uses "like" as well, so it matches exactly unless the user types a
					// wildcard.
					sFilterCriteria = sFilterCriteria + ((SListDetails)m_oListDetails[8]).DatabaseFieldName + " like " + "'" + oFilterData.Details.Replace("'", "''") + sQuote + sAnd;
				}

				string sEventIdList = "";
				if ((oFilterData.EventGroups != null)) /* defect 415 for event groups selected filtering.*/
				{
					for(int intCount  = 0; intCount  < oFilterData.EventGroups.Count; intCount ++)
					{	
					// A zero entry in EventGroups is skipped, so it adds no EventType condition.
					if((int)oFilterData.EventGroups[intCount] != 0)
					{
							// Each nonzero group becomes "EventType =n OR "; the trailing OR is
							// trimmed below, e.g. groups 3 and 7
							// give "( EventType =3 OR EventType =7 ) ".
							sEventIdList = sEventIdList + "EventType =" + oFilterData.EventGroups[intCount] + sComma  ;///all eventtype in the list 
					}
					}				

				
					// A non-null list with no nonzero entry still yields a condition, "EventType
					// !=60", so the event filter is never just dropped in that case.
					if(sEventIdList.Equals(""))
						sEventIdList = "EventType !=60";//appended to empty the event list for acess denay case
				}
				// Only the last OR is removed; a null EventGroups leaves the list empty and
				// adds no event condition.
				if(sEventIdList.EndsWith(sComma))//removing the last OR
					sEventIdList = sEventIdList.Remove((sEventIdList.Length - sComma.Length),(sComma.Length));


				if(sEventIdList != "")
				{
					sEventIdList = "( " + sEventIdList + " ) ";
					sFilterCriteria = sFilterCriteria + sEventIdList;
				}
				// Every condition is added with a trailing " AND ", so the last one is removed
				// here; with no conditions the result stays "".
				if (sFilterCriteria.EndsWith(sAnd))
				{
					sFilterCriteria = sFilterCriteria.Remove((sFilterCriteria.Length - sAnd.Length), (sAnd.Length));
				}
			}
			catch(Exception oException)
			{
                CErrorLog.GetInstance().ShowMessage(oException);
			}
            // Any error caught above leaves the criteria built so far in place, and that becomes
            // the stored filter.
            m_sFilterSQL = sFilterCriteria;
            // Always returns 0 whatever matched.
            return 0;
		}

        /// <summary>
        /// Builds the date range condition for the given column
        /// <returns></returns>
        /// </summary>
        private string DateSQL(string sColumnName, DateTime dtDateStart, DateTime dtDateEnd)
        {
          string sFilterCriteria = "";
		  string sDateStart = "";
		  string sDateEnd = "";

		   if (GlobalSettings.CGlobalSettings.DBTypeSQL == true)// the CR is for SQL filtering compability
			{
				// SQL storage gets both ends formatted with DATE_FORMATTER, which SETDateFormatter
				// may have switched to the PC's own format.
				sDateStart = dtDateStart.ToString(DATE_FORMATTER);
				sDateEnd = dtDateEnd.ToString(DATE_FORMATTER);
			}
			else
			{
					// Non-SQL storage gets an unpadded "M/d/yyyy,H:m:s" string built by hand, e.g.
					// 3/7/2024,9:5:0, and the quotes are stripped again further down.
					sDateStart = dtDateStart.Month + "/" + dtDateStart.Day + "/" + dtDateStart.Year + "," + dtDateStart.Hour + ":" + dtDateStart.Minute +  ":" +  dtDateStart.Second;
					sDateEnd = dtDateEnd.Month + "/" + dtDateEnd.Day + "/" + dtDateEnd.Year + "," + dtDateEnd.Hour + ":" + dtDateEnd.Minute +  ":" +  dtDateEnd.Second;
			}
			
			/*CR 72390: Removed fraction component from the DateTime part*/
			sFilterCriteria = "(" + sColumnName + " >= '" + sDateStart +  "' " + " AND " + sColumnName + " <= '" + sDateEnd  + "'" + ")";
			
			
			// Non-SQL storage takes the range without quotes, so every single quote in the built
			// condition is removed, e.g. (REGISTERDATE >= 3/7/2024,9:5:0 AND REGISTERDATE <= ...).
			if (!GlobalSettings.CGlobalSettings.DBTypeSQL ) // the CR is for SQL to Oledb driver compability
				sFilterCriteria = sFilterCriteria.Replace("'", "");
			
			return sFilterCriteria;
        }

        #endregion

        #region Public Properties
        
        /// <summary>
        /// Gets the current Title of the List
        /// </summary>
        public override string TitleText
        {
            get
            {
                return "ACTIVITY    ";
            }
        }

        /// <summary>
        /// returns the tablename for the list 
        /// </summary>
        public override string TableName
        {
            get
            {
                return sTableName;
            }
        }

        /// <summary>
        /// returns the key name for the list 
        /// </summary>
        public override string KeyName
        {
            get
            {
                // The key is entry 0, REC_NUM.
                return (string)((SListDetails)(m_oListDetails[0])).DatabaseFieldName;
                
            }
        }
        
        /// <summary>
        /// Description : Returns the table style information
        /// </summary>
        public override DataGridTableStyle TableStyle
        {
            get
            {
                //Create a object for class DatagridTable. 
                DataGridTableStyle DataGridTableStyle1 = new DataGridTableStyle();
                
                //Mapping name will be name of the table, that is RAM_ACTIVITY
                DataGridTableStyle1.MappingName = sTableName;
                
                //Creation of Column objects in the each row.
                //Header Text, Width and Mapping field are done.
                RAMVDataGridNoActiveCellColumn RecNum = new RAMVDataGridNoActiveCellColumn();
                RecNum.HeaderText = "";
                // Width 0 keeps the record number in the grid data without showing it.
                RecNum.Width = 0;
                RecNum.MappingName = ((SListDetails)m_oListDetails[0]).DatabaseFieldName;

                RAMVDataGridNoActiveCellColumn Date = new RAMVDataGridNoActiveCellColumn();
                Date.HeaderText = m_oResourceManger.GetResourceString(m_sIDS_ACTIVITY_DATE_AND_TIME, "Date And Time");
                Date.MappingName = ((SListDetails)m_oListDetails[1]).DatabaseFieldName;
                // Width += 100 widens the default column width rather than setting a fixed one.
                Date.Width += 100;

                RAMVDataGridNoActiveCellColumn RegisterdDate = new RAMVDataGridNoActiveCellColumn();
                RegisterdDate.HeaderText = m_oResourceManger.GetResourceString(m_sIDS_ACTIVITY_DATE_AND_TIME, "Date And Time");
                // The registration date column is hidden the same way; it is in the table only for
                // filtering.
                RegisterdDate.Width = 0;
                RegisterdDate.MappingName = ((SListDetails)m_oListDetails[2]).DatabaseFieldName;

                RAMVDataGridNoActiveCellColumn Event = new RAMVDataGridNoActiveCellColumn();
                Event.HeaderText = m_oResourceManger.GetResourceString(m_sIDS_ACTIVITY_EVENT, "Event");
                Event.MappingName = ((SListDetails)m_oListDetails[3]).DatabaseFieldName;
                Event.Width += 100;

                RAMVDataGridNoActiveCellColumn PanelName = new RAMVDataGridNoActiveCellColumn();
                PanelName.HeaderText = m_oResourceManger.GetResourceString(m_sIDS_ACTIVITY_PANEL_NAME, "Cell No.");
                PanelName.MappingName = ((SListDetails)m_oListDetails[4]).DatabaseFieldName;
                PanelName.Width += 100;

                RAMVDataGridNoActiveCellColumn PanelType = new RAMVDataGridNoActiveCellColumn();
                PanelType.HeaderText = m_oResourceManger.GetResourceString(m_sIDS_ACTIVITY_PANEL_TYPE, "Panel Type");
                PanelType.MappingName = ((SListDetails)m_oListDetails[5]).DatabaseFieldName;
                PanelType.Width += 100;

                RAMVDataGridNoActiveCellColumn AcctNo = new RAMVDataGridNoActiveCellColumn();
                AcctNo.HeaderText = m_oResourceManger.GetResourceString(m_sIDS_ACTIVITY_ACCT_NO, "Acct.No.");
                AcctNo.MappingName = ((SListDetails)m_oListDetails[6]).DatabaseFieldName;
                AcctNo.Width += 100;

                RAMVDataGridNoActiveCellColumn Area = new RAMVDataGridNoActiveCellColumn();
                Area.HeaderText = m_oResourceManger.GetResourceString(m_sIDS_ACTIVITY_AREA, "Area");
                Area.MappingName = ((SListDetails)m_oListDetails[7]).DatabaseFieldName;
                Area.Width += 100;

                RAMVDataGridNoActiveCellColumn Details = new RAMVDataGridNoActiveCellColumn();
                Details.HeaderText = m_oResourceManger.GetResourceString(m_sIDS_ACTIVITY_DETAILS, "Details");
                Details.MappingName = ((SListDetails)m_oListDetails[8]).DatabaseFieldName;
                Details.Width += 100;

                RAMVDataGridNoActiveCellColumn DateAndTimeObject = new RAMVDataGridNoActiveCellColumn();
                DateAndTimeObject.HeaderText = "";
                DateAndTimeObject.MappingName = ((SListDetails)m_oListDetails[9]).DatabaseFieldName;
                // Hidden column kept so the date object travels with each row.
                DateAndTimeObject.Width = 0;

                //Add each column in the DataGridTableStyle 
                DataGridTableStyle1.GridColumnStyles.Add(RecNum);
                DataGridTableStyle1.GridColumnStyles.Add(Date);
                DataGridTableStyle1.GridColumnStyles.Add(RegisterdDate);
                DataGridTableStyle1.GridColumnStyles.Add(Event);
                DataGridTableStyle1.GridColumnStyles.Add(PanelName);
                DataGridTableStyle1.GridColumnStyles.Add(PanelType);
                DataGridTableStyle1.GridColumnStyles.Add(AcctNo);
                DataGridTableStyle1.GridColumnStyles.Add(Area);
                DataGridTableStyle1.GridColumnStyles.Add(Details);
                DataGridTableStyle1.GridColumnStyles.Add(DateAndTimeObject); // CR #66553
                DataGridTableStyle1.RowHeadersVisible = false;
                // The grid does no sorting itself; order comes from SortField and SortBy.
                DataGridTableStyle1.AllowSorting = false; //sorting done else where
                return DataGridTableStyle1;
            }
        }

        /// <summary>
        /// Returns the activity records matching the current filter
        /// </summary>
        public override DataTable TableData
        {
            get
            {
                // Members
                string sFilterCriteria = "";

                // Instantiation
                CDatabaseManager oDataBaseManager = CDatabaseManager.GetInstance();
                
                // Instantiation
                DataTable dtReceive = CreateDataTable();

                DataRow row;

                // The stored filter is skipped while m_bGetAllData is set, so every row is read.
                if (m_sFilterSQL != "" && !m_bGetAllData)
                {

                    // if it is not a get all data event, then add filter criteria
                    sFilterCriteria = " WHERE " + m_sFilterSQL;

                }

                DataTable dtActivity = oDataBaseManager.GetDataTable(TableType.ACTIVITYLIST, ConditionType.NONE, sFilterCriteria);
                dtActivity.TableName = sTableName;

                 dtReceive.Rows.Clear();

                foreach (DataRow dr in dtActivity.Rows)
                {
                    row = dtReceive.NewRow();

                    // Every entry in m_oListDetails, DATE_AND_TIME_OBJECT included, must be a
                    // column in both the source table and CreateDataTable, or this indexing
                    // throws.
                    for (int i = 0; i < m_oListDetails.Count; i++)
                    {

                        String sKeyName = ((SListDetails)m_oListDetails[i]).DatabaseFieldName;
                        // DATE_AND_TIME is turned into text with the current culture's default
                        // DateTime format.
                        if (sKeyName == "DATE_AND_TIME")
                             row[sKeyName] = ((DateTime)dr[sKeyName]).ToString();
                        else if (sKeyName == "ACCT_NO")
                        {
                            // Only the part of ACCT_NO before the first comma is shown, e.g.
                            // "1234,2" shows 1234.
                            string[] sAcctParts = dr[sKeyName].ToString().Split(new char[] { ',' });
                            row[sKeyName] = sAcctParts[0];
                        }
                        else if(dr[sKeyName]!=DBNull.Value)
                        row[sKeyName] = dr[sKeyName];
                        else
                        {
                            row[sKeyName] = "";
                        }		   
                    }
                    dtReceive.Rows.Add(row);
                }


                //CodeReview - Defect 618 - Start
                //For SQL Support
                return dtReceive;	
                //CodeReview - Defect 618 - End
            }
        }
              

        /// <summary>
        /// returns the list of database fields that can be used to match the given
        /// text.
        /// </summary>
        public override string[] LocateMatchConditions
        {
            get
            {
                return (string[])m_oMatchConditions.ToArray(System.Type.GetType("System.String"));
            }
        }

        /// <summary>
        /// Gets/sets the Sort Field
        /// </summary>
        public override int SortField
        {
            get
            {
                // The registry key is set on every read so the base class reads this list's saved
                // sort field.
                m_sRegKey = "ActivitiesListSettings";
                return base.SortField;
            }
            set
            {
                // activity list does not allow sorting by date and time ascending so we'll change that to
                // descending and pass the new value to the base class
                if (value == 1)
                {
                    value = 2;
                }

                base.SortField = value;

            }
        }
        
        public override string SortBy
        {
            get
            {
                return base.SortBy;
            }
        }

        /// <summary>
        /// Returns the current filter condition
        /// </summary>
        public override string FilterString
        {
            get
            {
                return m_sFilterSQL;
            }
        }

        public override string DeleteHelpString
        {
            get
            {
                return m_oResourceManger.GetResourceString(m_sIDS_ACTIVITYLIST_DELETE_HELP, "");
            }
        }

        public override string ListReportDialogString
        {
            get
            {
                return m_oResourceManger.GetResourceString(m_sIDS_ACTIVITYLIST_REPORT_DIALOG, "");
            }
        }

        #endregion
        /// <summary>
        /// Writes the print status settings to the registry
        /// </summary>
        public override void WritePrintStatusToRegistry()
        {
            string strPrintStatus = "";
            strPrintStatus = GetStringToWriteInRegistry(); 
            // Writes to the same key and value that Initialize reads.
            CGlobalSettings.WriteUserConfigRegKey("DefaultSettings","GetListDefaultPrintSettings",strPrintStatus);
        }
        #region Date Formatter

        /// <summary>
        /// This function set the date formatter acccording index of the combo box in options
        /// </summary>
        private void SETDateFormatter()
        {
            // With the "AM" app-setting folder the PC's date-time format is used for SQL date
            // filters; otherwise a fixed US-style format is used.
            if (GlobalSettings.CGlobalSettings.GetFolderValue(GlobalSettings.FolderType.APPSETTING_FOLDER) == "AM")
            {
                DATE_FORMATTER = GlobalSettings.CUtility.GetPCDateTimeFormat();
            }
            else
            {
                DATE_FORMATTER = "MM/dd/yyyy HH:mm:ss";
            }
        } 

        #endregion
    }
}
