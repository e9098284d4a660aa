/*
 * Backs the time-window list screen: one shared instance describes the columns of the
 * "TimeWindows" table, builds the grid style and the displayed rows, and adds, edits and deletes
 * time windows through CDatabaseManager. Initialize fills m_oListDetails with eight column
 * descriptors in a fixed order, and KeyName, TableStyle and TableData read that list by position,
 * so the order is part of the contract. New, Update and Delete each write an activity entry with
 * the logged-in operator's name. GetListOperations decides which toolbar actions are enabled from
 * the selection and the security settings.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using RAMV.RAMVControls;
using RAMV.ExceptionHandler;
using RAMV.DataBaseManager;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using RAMV.ConfigurationSettings;
using RAMV.UTIL;

namespace RAMV
{
	/// <summary>
	/// Only one instance is created, lazily, through GetInstance, because the constructor is
	/// private.
	/// </summary>
	public class CTimeWindowList : CBaseList
	{
		/// <summary>
		/// Eight flags: the constructor sets indexes 0 to 3 to true and indexes 4 to 7 to false.
		/// </summary>
		private bool[] m_bOperationsSupport ;
		/// <summary>
		/// Static and shared: Initialize sets it, and so does every GetInstance call, even when the
		/// instance already exists.
		/// </summary>
		private static 	CResourceManger m_oResourceManger ;
		private static	CTimeWindowList sm_oTimeWindowList;

		// The columns of the time-window rows as the database manager reads them.
		private const string DATABASE_FIELD_GUID = "KeyValue";
		private const string DATABASE_FIELD_WINDOWNAME = "Name";
		private const string DATABASE_FIELD_DATESTART = "StartTime";
		private const string DATABASE_FIELD_DATEEND = "StopTime";
		private const string DATABASE_FIELD_DAILYEVENTWINDOW = "Type";
		private const string DATABASE_FIELD_WEEKLYWINDOW = "DayOfWeek";
		private const string DATABASE_FIELD_HOLIDAYEVENTWINDOW = "Status";
		/// <summary>
		/// The eighth descriptor. It is kept out of locate and print, and the grid gives it zero
		/// width.
		/// </summary>
		private const string DATABASE_FIELD_DEFAULT_HIDDEN = "Description";
		// Where the list keeps its print columns and sort settings.
		private const string LIST_REG_KEY = "ctTimeWindow";
		/// <summary>
		/// Value name under LIST_REG_KEY that holds the print-column settings. Initialize reads it
		/// and WritePrintStatusToRegistry writes it.
		/// </summary>
		private const string REG_KEY_TIME_WINDOWS = "TimeWindowListColumns";
		/// <summary>
		/// Sort settings key. The SortField getter hands it to the base class through m_sRegKey.
		/// </summary>
		private const string LIST_REG_KEY_TIMEWINDOW = "TimeWindowsView";
		private CTimeWindowList()
		{
			sTableName = "TimeWindows";				// initialize the table name
			// The loop clears all eight flags before the first four are turned on.
			m_bOperationsSupport = new bool[8] ;
			for(int i = 0 ; i < m_bOperationsSupport.Length ;i++)
			{
				m_bOperationsSupport[i] = false ;
			}
			m_bOperationsSupport[0] = true ;
			m_bOperationsSupport[1] = true ;
			m_bOperationsSupport[2] = true ;
			m_bOperationsSupport[3] = true ;
			// Must exist before Initialize runs, because Initialize only appends to it.
			m_oListDetails = new ArrayList();
			Initialize() ;
		}

		public static CTimeWindowList GetInstance()
		{
			if(sm_oTimeWindowList == null)
			{
				sm_oTimeWindowList = new CTimeWindowList() ;
			}
			// Runs on every call, so the static field is set even if another path cleared it.
			m_oResourceManger = CResourceManger.GetInstance() ;
			return sm_oTimeWindowList ;
		}

		/// <summary>
		/// The descriptors are added in the order 0 key, 1 name, 2 start, 3 stop, 4 Type, 5
		/// DayOfWeek, 6 Status, 7 Description. TableStyle maps its columns by these indexes.
		/// </summary>
		private void Initialize()
		{
			m_oResourceManger = CResourceManger.GetInstance() ;
			SListDetails oListDetails = new SListDetails();

			//for listing key list
			oListDetails.DatabaseFieldName = DATABASE_FIELD_GUID;
			// Entry 0 is the key. It can be located but is never printed, and KeyName returns its
			// field name.
			oListDetails.DisplayFieldName = CResourceManger.ID;
			oListDetails.PrintStatusFlag = false;
			oListDetails.LocateDisplay = true;
			oListDetails.PrintDisplay = false;
			m_oListDetails.Add(oListDetails);
			
				//for loading time window list
			oListDetails.DatabaseFieldName = DATABASE_FIELD_WINDOWNAME;
			oListDetails.DisplayFieldName = CResourceManger.NAME;
			oListDetails.PrintStatusFlag = true ;
			oListDetails.LocateDisplay = true;
			oListDetails.PrintDisplay = true ;
			m_oListDetails.Add(oListDetails);

			oListDetails.DatabaseFieldName = DATABASE_FIELD_DATESTART;
			oListDetails.DisplayFieldName = CResourceManger.START_DATE;
			oListDetails.PrintStatusFlag = true ;
			oListDetails.LocateDisplay = true;
			oListDetails.PrintDisplay = true ;
			m_oListDetails.Add(oListDetails);

			oListDetails.DatabaseFieldName = DATABASE_FIELD_DATEEND;
			oListDetails.DisplayFieldName = CResourceManger.END_DATE;
			oListDetails.PrintStatusFlag = true ;
			oListDetails.LocateDisplay = true;
			oListDetails.PrintDisplay = true;
			m_oListDetails.Add(oListDetails);

			oListDetails.DatabaseFieldName = DATABASE_FIELD_DAILYEVENTWINDOW;
			oListDetails.DisplayFieldName = CResourceManger.DAILY_EVENT_WINDOW_LABEL;
			oListDetails.PrintStatusFlag = true ;
			oListDetails.LocateDisplay = true;
			oListDetails.PrintDisplay = true;
			m_oListDetails.Add(oListDetails);

			oListDetails.DatabaseFieldName = DATABASE_FIELD_WEEKLYWINDOW;
			oListDetails.DisplayFieldName = CResourceManger.WEEKLY_WINDOW_LABEL ;
			oListDetails.PrintStatusFlag = true ;
			oListDetails.LocateDisplay = true;
			oListDetails.PrintDisplay = true;
			m_oListDetails.Add(oListDetails);

			oListDetails.DatabaseFieldName = DATABASE_FIELD_HOLIDAYEVENTWINDOW;
			oListDetails.DisplayFieldName = CResourceManger.HOLIDAY_EVENT_WINDOW_LABEL;
			oListDetails.PrintStatusFlag = true ;
			oListDetails.LocateDisplay = true;
			oListDetails.PrintDisplay = true;
			m_oListDetails.Add(oListDetails);

			oListDetails.DatabaseFieldName = DATABASE_FIELD_DEFAULT_HIDDEN ;
			// Unlike the other descriptors, this display name is looked up through the resource
			// manager rather than taken from a constant.
			oListDetails.DisplayFieldName = m_oResourceManger.GetResourceString(CResourceManger.ID_LABEL,
										DATABASE_FIELD_DEFAULT_HIDDEN);
			oListDetails.PrintStatusFlag = false ;
			oListDetails.LocateDisplay = false;
			oListDetails.PrintDisplay = false;
			m_oListDetails.Add(oListDetails);

			// Called only after all eight descriptors have been added.
			ReadPrintStatusFromRegistry(LIST_REG_KEY,REG_KEY_TIME_WINDOWS) ;
		}

		/// <summary>
		/// Delete and View need exactly one selected item plus the matching permission, Locate
		/// needs only the single selection, New and Edit need only permission, and every other
		/// listed action is off. SaveTemplate is set to false twice.
		/// </summary>
		public override Hashtable GetListOperations(ItemsSelected oItemsSelected)
		{
			CSecuritySettings oSecurityObject = CSecuritySettings.GetInstance();
			m_oListOperationSecurity[ToolBarItems.Compare] = false ;
			m_oListOperationSecurity[ToolBarItems.AccountNoteReport] = false ;
			m_oListOperationSecurity[ToolBarItems.Delete] = ((oItemsSelected == ItemsSelected.OneItemSelected) && oSecurityObject.OperationAllowed(SecuredOperations.DeleteTimeWindow));
			m_oListOperationSecurity[ToolBarItems.DeleteView] = false ;
			m_oListOperationSecurity[ToolBarItems.Filter] = false ;
			m_oListOperationSecurity[ToolBarItems.Locate] = (oItemsSelected == ItemsSelected.OneItemSelected);
			m_oListOperationSecurity[ToolBarItems.New] = oSecurityObject.OperationAllowed(SecuredOperations.AddTimeWindow);
			m_oListOperationSecurity[ToolBarItems.Open] = false ;
			m_oListOperationSecurity[ToolBarItems.AccountAssistant] = false ;
			m_oListOperationSecurity[ToolBarItems.SaveTemplate] = false ;
			m_oListOperationSecurity[ToolBarItems.PanelNoteReport] = false ;
			m_oListOperationSecurity[ToolBarItems.HistoryExport] = false ;
			m_oListOperationSecurity[ToolBarItems.View] = ((oItemsSelected == ItemsSelected.OneItemSelected) && oSecurityObject.OperationAllowed(SecuredOperations.ViewTimeWindow));
			m_oListOperationSecurity[ToolBarItems.Edit] = oSecurityObject.OperationAllowed(SecuredOperations.ModifyTimeWindow);
			m_oListOperationSecurity[ToolBarItems.RAPBuilder] = false ;
			m_oListOperationSecurity[ToolBarItems.SaveTemplate] = false ;
			m_oListOperationSecurity[ToolBarItems.ManageBoschSecurityManager] = false ;
			
			return m_oListOperationSecurity ;
		}

		public override string New(object oObjectData)
		{
			((CTimeWindowData)oObjectData).GUID = CUtility.GetGUID();			

			CDatabaseManager.GetInstance().InsertRecord(DataType.TimeWindow,oObjectData);
			
			// Activity text is the localized "added" message, then the window name, then
			// CUtility.DOT.
			CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.ENTER_TIME_WINDOW, m_oLoggedInOperatorData.UserName, 
				m_oResourceManger.GetResourceString(CResourceManger.MESSAGE_LABEL, CResourceManger.ADDED_TIME_WINDOW_MSG) 
				+ ((CTimeWindowData)oObjectData).WindowName + CUtility.DOT);

			return((CTimeWindowData)oObjectData).GUID;			
		}

		public override object Select(object oKey)
		{
			try
			{
				// The key must be a string; the cast fails for any other type.
				return CDatabaseManager.GetInstance().GetRecord(DataType.TimeWindow , (string)oKey) ;
			}
			catch(NoRecordException oException)
			{
				// Replaces a missing-record error with a localized message and keeps the original
				// as the inner exception.
				throw new NoRecordException(m_oResourceManger.GetResourceString(CResourceManger.WINDOW_ERROR_LABEL,CResourceManger.NO_WINDOW_ERROR),oException) ;
			}
		}

		public override void Update(object oObjectData)
		{
			CDatabaseManager.GetInstance().SetRecord(DataType.TimeWindow , oObjectData) ;
			// The same object is written twice: first as a time window, then as a WorkListEdit
			// record.
			CDatabaseManager.GetInstance().SetRecord(DataType.WorkListEdit , oObjectData);

			CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.MODIFY_TIME_WINDOW, m_oLoggedInOperatorData.UserName, 
				m_oResourceManger.GetResourceString(CResourceManger.MESSAGE_LABEL, CResourceManger.MODIFIED_TIME_WINDOW_MSG) 
				+ ((CTimeWindowData)oObjectData).WindowName + CUtility.DOT);
		}

		/// <summary>
		/// Shows a Yes/No confirmation first; nothing happens on No. Only oKeys[0] is looked up for
		/// the WorkList check and the log entry, but the whole key list goes to DeleteRecord.
		/// GetListOperations enables Delete only when a single item is selected.
		/// </summary>
		public override void Delete(ArrayList oKeys)
		{
			string sCaption = m_oResourceManger.GetResourceString(CResourceManger.DELETE_CONFIRM_LABEL,
            CResourceManger.DELETE_CONFIRM_CAPTION_LABEL) ;	

			string sMessage	= m_oResourceManger.GetResourceString(CResourceManger.DELETE_CONFIRM_LABEL,
				CResourceManger.DELETE_CONFIRM_TEXT_LABEL) + CUtility.NEW_LINE + 
				m_oResourceManger.GetResourceString(CResourceManger.CONFIRM_LABEL,
				CResourceManger.CONFIRM_DELETE_LABEL);

			bool bDeleteData = false ;
			// The first prompt defaults to Yes (Button1). The panel prompt below defaults to No
			// (Button2).
			if(CMessageBox.Show(sMessage,sCaption,MessageBoxButtons.YesNo,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1,MessageBoxOptions.DefaultDesktopOnly) == DialogResult.Yes)	
			{
			try
			{
				Cursor.Current = Cursors.WaitCursor ;
				CTimeWindowData oData = CTimeWindowData.Create();
				// Replaces the object from Create. A missing key throws NoRecordException, which
				// goes out through the catch and still passes through finally.
				oData = (CTimeWindowData)this.Select(oKeys[0].ToString()) ;

				DataTable oAssociatedPanel = new DataTable() ;
                    // WorkList rows matched by key to this window's GUID. A count above zero
                    // triggers the second prompt.
                    oAssociatedPanel = CDatabaseManager.GetInstance().GetDataTable(TableType.WorkList, ConditionType.Key, oData.GUID);

				if(oAssociatedPanel.Rows.Count > 0)
				{
					sCaption = m_oResourceManger.GetResourceString(CResourceManger.PANEL_CONFIRM_LABEL , CResourceManger.DELETE_CAPTION_LABEL ) ;
					// The message is the attached-panel text, a tab, the row count, a tab, then
					// the warning. For example, with 3 rows the count reads "3" between the two
					// tabs. Answering No leaves bDeleteData false, so nothing is deleted or
					// logged.
					if(CMessageBox.Show(m_oResourceManger.GetResourceString(CResourceManger.CONFIG_MSG_LABEL , CResourceManger.PANEL_ATTACHED_MSG) + CUtility.TAB + oAssociatedPanel.Rows.Count.ToString() + CUtility.TAB + m_oResourceManger.GetResourceString(CResourceManger.CONFIG_MSG_LABEL , CResourceManger.PANEL_WARNING_MSG),sCaption,MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2,MessageBoxOptions.DefaultDesktopOnly) == DialogResult.Yes)
					{
						bDeleteData = true ;
					}
				}
				else
				{
					// With no linked WorkList rows, the delete goes ahead after the first
					// confirmation alone.
					bDeleteData = true ;
				}
				if(bDeleteData)
				{
					// Both calls pass the GUID and run before the time window itself is deleted.
					CDatabaseManager.GetInstance().SetRecord(DataType.UnAttendedStatus,oData.GUID);
					CDatabaseManager.GetInstance().SetRecord(DataType.WorkList,oData.GUID);

					CDatabaseManager.GetInstance().DeleteRecord(DataType.TimeWindow,oKeys);

					string sActivity = m_oResourceManger.GetResourceString(CResourceManger.MESSAGE_LABEL, CResourceManger.DELETED_TIME_WINDOW_MSG) 
						+ CUtility.C_SPACE + oData.WindowName + CUtility.DOT ;

					// Logged only when the delete actually ran.
					CActivityTypeSettings.GetInstance().WriteToActivity(eActivityTypesID.DELETE_TIME_WINDOW, m_oLoggedInOperatorData.UserName, sActivity);
				}
			}
			catch(Exception oException)
			{
				// Rethrows the same exception object to the caller.
				throw oException ;
			}
			finally
			{
				// Runs on success, on failure and after a declined panel prompt, so the wait
				// cursor never stays on.
				Cursor.Current = Cursors.Default;
			}
			}
		}

		#region Class Properties
		public override string TitleText
		{
			get
			{
				// Returns the resource constant itself, not a looked-up string.
				return CResourceManger.TIME_WINDOW_LIST_TITLE_TEXT ;
			}
		}

		public override string TableName
		{
			get
			{
				return sTableName ;
			}
		}

		public override string KeyName
		{
			get
			{
				// Entry 0 of the descriptor list, so the key column stays right only while
				// Initialize adds the key first.
				return ((SListDetails)m_oListDetails[0]).DatabaseFieldName ;
			}
		}

		public override DataGridTableStyle TableStyle
		{
			get
			{
				// A new style is built on every get, so callers should not rely on keeping one
				// instance.
				DataGridTableStyle oTableStyle = new DataGridTableStyle();
				oTableStyle.MappingName = sTableName ;
				RAMVDataGridActiveCellColumn oKeyColumn = new RAMVDataGridActiveCellColumn();
				RAMVDataGridActiveCellColumn oWindowName = new RAMVDataGridActiveCellColumn();
				RAMVDataGridActiveCellColumn oDateStart = new RAMVDataGridActiveCellColumn();
				RAMVDataGridActiveCellColumn oDateEnd = new RAMVDataGridActiveCellColumn();
				RAMVDataGridActiveCellColumn oDailyEventWindow = new RAMVDataGridActiveCellColumn();
				RAMVDataGridActiveCellColumn oWeeklyWindow = new RAMVDataGridActiveCellColumn();
				RAMVDataGridActiveCellColumn oHolidayEventWindow = new RAMVDataGridActiveCellColumn();
				RAMVDataGridActiveCellColumn oDefaultHidden = new RAMVDataGridActiveCellColumn();
				
				oKeyColumn.HeaderText = CResourceManger.ID_LABEL;
				oWindowName.HeaderText = m_oResourceManger.GetResourceString(CResourceManger.NAME,CResourceManger.USERFIELD_ITEM) ;
				oDateStart.HeaderText = m_oResourceManger.GetResourceString(CResourceManger.START_DATE,CResourceManger.WINDOW_START_DATE_LABEL);
				oDateEnd.HeaderText = m_oResourceManger.GetResourceString(CResourceManger.END_DATE,CResourceManger.WINDOW_END_DATE_LABEL);
				oDailyEventWindow.HeaderText = m_oResourceManger.GetResourceString(CResourceManger.DAILY_EVENT_WINDOW_LABEL,CResourceManger.WINDOW_DAY_EVENT_LABEL);
				oWeeklyWindow.HeaderText = m_oResourceManger.GetResourceString(CResourceManger.WEEKLY_WINDOW_LABEL,CResourceManger.WINDOW_WEEKLY_EVENT_LABEL);
				oHolidayEventWindow.HeaderText = m_oResourceManger.GetResourceString(CResourceManger.HOLIDAY_EVENT_WINDOW_LABEL,CResourceManger.WINDOW_HOLIDAY_EVENT_LABEL) ;
				oDefaultHidden.HeaderText = CResourceManger.ID_LABEL ;

				// Zero width hides the key and Description columns while keeping them bound.
				oKeyColumn.Width  = 0 ;
				oDefaultHidden.Width = 0 ;
				
				// Adds 100 to each column's default width rather than setting an absolute width.
				oWindowName.Width += 100 ;
				oDateStart.Width += 100 ;
				oDateEnd.Width += 100;
				oDailyEventWindow.Width += 100 ;
				oWeeklyWindow.Width += 100;
				oHolidayEventWindow.Width += 100;
				
				// Columns are bound by descriptor index 0 to 7, so reordering Initialize silently
				// remaps the grid.
				oKeyColumn.MappingName = ((SListDetails)m_oListDetails[0]).DatabaseFieldName;
				oWindowName.MappingName =((SListDetails)m_oListDetails[1]).DatabaseFieldName ;
				oDateStart.MappingName = ((SListDetails)m_oListDetails[2]).DatabaseFieldName ;
				oDateEnd.MappingName = ((SListDetails)m_oListDetails[3]).DatabaseFieldName ;
				oDailyEventWindow.MappingName = ((SListDetails)m_oListDetails[4]).DatabaseFieldName;
				oWeeklyWindow.MappingName = ((SListDetails)m_oListDetails[5]).DatabaseFieldName ;
				oHolidayEventWindow.MappingName = ((SListDetails)m_oListDetails[6]).DatabaseFieldName ;
				oDefaultHidden.MappingName = ((SListDetails)m_oListDetails[7]).DatabaseFieldName ;
				
				oTableStyle.GridColumnStyles.Add(oKeyColumn) ;
				oTableStyle.GridColumnStyles.Add(oWindowName) ;
				oTableStyle.GridColumnStyles.Add(oDateStart) ;
				oTableStyle.GridColumnStyles.Add(oDateEnd) ;
				oTableStyle.GridColumnStyles.Add(oDailyEventWindow) ;
				oTableStyle.GridColumnStyles.Add(oWeeklyWindow) ;
				oTableStyle.GridColumnStyles.Add(oHolidayEventWindow);
                oTableStyle.GridColumnStyles.Add(oDefaultHidden);
				oTableStyle.RowHeadersVisible = false ;
				// Header clicks do not sort; sorting goes through SortField and SortBy instead.
				oTableStyle.AllowSorting = false;

				
				return oTableStyle ;
			}
		}
		
		public override DataTable TableData
		{
			get
			{	
			 	CDatabaseManager oDataBaseManager = CDatabaseManager.GetInstance();

				// Each row below is written by every descriptor's field name, so the table from
				// CreateDataTable must have all eight of those columns.
				DataTable oVoiceTable = CreateDataTable() ;
				// Reads every time-window row on each access of this property.
				DataTable oTable = oDataBaseManager.GetDataTable(TableType.TimeWindow) ;	//loads all rows from db
				oTable.TableName = "TimeWindowList";

				//added for multilanguage requirenment
				oVoiceTable.Rows.Clear();
				DataRow oNewRow;
				foreach(DataRow oTableRow in oTable.Rows)
				{
					oNewRow = oVoiceTable.NewRow();
					for(int i =0; i<m_oListDetails.Count;i++)
					{
						string sDataBaseField = ((SListDetails) m_oListDetails[i]).DatabaseFieldName;
						// DBNull in any column is shown as the CResourceManger.ID_LABEL constant
						// instead of being left empty.
						if (oTableRow[sDataBaseField]!= System.DBNull.Value)
						{
							if((sDataBaseField == DATABASE_FIELD_DATESTART) || 
								(sDataBaseField == DATABASE_FIELD_DATEEND))
							{
								// Dates become strings in the global format, so the column holds
								// text, not DateTime.
								oNewRow[sDataBaseField] = ((DateTime)oTableRow[sDataBaseField]).ToString(CProjectGlobalData.DateFormatString);
							}	
							else if(sDataBaseField == DATABASE_FIELD_DAILYEVENTWINDOW)
							{
								// The value goes through its string form and int.Parse: 0 shows
								// the localized false label, and any other number, such as 2,
								// shows true. Non-numeric text throws FormatException.
								if(int.Parse(oTableRow[sDataBaseField].ToString()) == 0)
								{
									oNewRow[sDataBaseField] = m_oResourceManger.GetResourceString(CResourceManger.CHECK_BOX_FALSE_LABEL,CResourceManger.FALSE_VALUE);
								}	
								else
								{
									oNewRow[sDataBaseField] = m_oResourceManger.GetResourceString(CResourceManger.CHECK_BOX_TRUE_LABEL,CResourceManger.TRUE_VALUE);
								}
							}
							else if(sDataBaseField == DATABASE_FIELD_WEEKLYWINDOW)
							{
								// Same conversion as the Type column, applied to DayOfWeek.
								if(int.Parse(oTableRow[sDataBaseField].ToString()) == 0)
								{
									oNewRow[sDataBaseField] = m_oResourceManger.GetResourceString(CResourceManger.CHECK_BOX_FALSE_LABEL,CResourceManger.FALSE_VALUE);
								}	
								else
								{
									oNewRow[sDataBaseField] = m_oResourceManger.GetResourceString(CResourceManger.CHECK_BOX_TRUE_LABEL,CResourceManger.TRUE_VALUE);
								}
							}
							else
							{
								// Name, key, Status and Description are copied unchanged.
								oNewRow[sDataBaseField] = oTableRow[sDataBaseField];
							}
						}
						else
						{
							oNewRow[sDataBaseField] = CResourceManger.ID_LABEL;
						}
					}
					oVoiceTable.Rows.Add(oNewRow);
				}
				return oVoiceTable;
			}
		}

		public override string[] LocateMatchConditions
		{
			get
			{
				// Converts the match list to string[] using the type named by
				// CProjectGlobalData.StringSystemType.
				return (string[])m_oMatchConditions.ToArray(System.Type.GetType(CProjectGlobalData.StringSystemType)) ;
			}
		}

		public override int SortField
		{
			get
			{
				// Sets the registry key before the base getter reads the sort field. The setter
				// does not set it.
				m_sRegKey = LIST_REG_KEY_TIMEWINDOW;
				return base.SortField;
			}

			set
			{
				base.SortField = value ;
			}
		}

		public override string SortBy
		{	
			get
			{
				return base.SortBy ;
			}
		}

		public override string DeleteHelpString
		{
			get
			{
				return m_oResourceManger.GetResourceString(CResourceManger.PB_DELETE_TIMEWINDOW,CResourceManger.ID_LABEL) ;
			}
		}

		#endregion

		#region  Support Functions

		public override void WritePrintStatusToRegistry()
		{
			// Writes under the same key pair that Initialize reads, so the print-column choices
			// persist between sessions.
			string sWriteString = GetStringToWriteInRegistry();

			CGlobalSettings.WriteUserConfigRegKey(LIST_REG_KEY , REG_KEY_TIME_WINDOWS , sWriteString) ;
		}

		public override string ListReportDialogString
		{
			get
			{
				return m_oResourceManger.GetResourceString(CResourceManger.TIME_WINDOW,CResourceManger.ID_LABEL);
			}
		}

		#endregion
	}
}
