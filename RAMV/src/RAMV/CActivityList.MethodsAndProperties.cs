/*
 * Turns the activity log table into the list shown in the grid, and Initialize fixes ten column
 * entries whose positions the filter, key and grid style all rely on. Filter builds a condition
 * string from the user's choices and only stores it; TableData and the delete-all path read that
 * string when they query or delete. TableData copies each database row into the display table,
 * turning dates into text and trimming account numbers. GetListOperations decides which toolbar
 * actions are on from the selection, security rights and a registry flag, and the print flags are
 * read from and written to the same registry value.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using RAMV.ConfigurationSettings;
using RAMV.DataBaseManager;
using RAMV.ExceptionHandler;
using RAMV.GlobalSettings;
using RAMV.RAMVControls;
using RAMV.UTIL;

namespace RAMV
{
	public partial class CActivityList : CBaseList
	{
	   #region Methods

		/// <summary>
		/// Creates the shared instance on the first call; every call also refreshes the static
		/// resource manager that the other members use for localized text.
		/// </summary>
		public static CActivityList GetInstance()
		{
			if(sm_oActivityList==null)
			{
				sm_oActivityList = new CActivityList();
			}
			m_oResourceManger = CResourceManger.GetInstance();
			return sm_oActivityList;
		}
		/// <summary>
		/// Fills m_oListDetails with ten entries in a fixed order: 0 ID, 1 TimeStampString, 2
		/// TimeStamp, 3 User, 4 PanelName, 5 RPSSeriesText, 6 AccountNumber, 7 AreaNumber, 8 Text,
		/// 9 Type. Filter, KeyName and TableStyle read them by these positions, so adding, removing
		/// or reordering an entry must be matched there.
		/// </summary>
		private void Initialize()
		{
			m_oResourceManger = CResourceManger.GetInstance();
			SListDetails oListDetail = new SListDetails();
			oListDetail.DatabaseFieldName = AppResources.ID;
			oListDetail.DisplayFieldName = AppResources.ID;
			oListDetail.PrintStatusFlag = false;
			oListDetail.LocateDisplay = true;
			oListDetail.PrintDisplay = false;
			m_oListDetails.Add(oListDetail);

			// The shown date is the text copy of the date the query returns; the hidden entry
			// below is the date itself (two columns of one name cannot stand in one table).
			oListDetail.DatabaseFieldName = AppResources.TimeStampString;
			oListDetail.DisplayFieldName = AppResources.eventDateTime;
			oListDetail.PrintStatusFlag = true;
			oListDetail.LocateDisplay = true;
			oListDetail.PrintDisplay = true;
			m_oListDetails.Add(oListDetail);

			oListDetail.DatabaseFieldName = AppResources.TimeStamp;
			oListDetail.DisplayFieldName = AppResources.eventDateTime;
			oListDetail.PrintStatusFlag = false;
			oListDetail.LocateDisplay = false;
			oListDetail.PrintDisplay = false;
			m_oListDetails.Add(oListDetail);

			oListDetail.DatabaseFieldName = AppResources.User;
			oListDetail.DisplayFieldName = AppResources.User;
			oListDetail.PrintStatusFlag = true;
			oListDetail.LocateDisplay = true;
			oListDetail.PrintDisplay = true;
			m_oListDetails.Add(oListDetail);

			oListDetail.DatabaseFieldName = AppResources.PanelName;
			oListDetail.DisplayFieldName = AppResources.TITLELPPanel;
			oListDetail.PrintStatusFlag = true;
			oListDetail.LocateDisplay = true;
			oListDetail.PrintDisplay = true;
			m_oListDetails.Add(oListDetail);

			oListDetail.DatabaseFieldName = AppResources.RPSSeriesText;
			oListDetail.DisplayFieldName = AppResources.TITLERPSSeries;
			oListDetail.PrintStatusFlag = true;
			oListDetail.LocateDisplay = true;
			oListDetail.PrintDisplay = true;
			m_oListDetails.Add(oListDetail);

			oListDetail.DatabaseFieldName = AppResources.AccountNumber;
			oListDetail.DisplayFieldName = AppResources.TITLEAccount;
			oListDetail.PrintStatusFlag = true;
			oListDetail.LocateDisplay = true;
			oListDetail.PrintDisplay = true;
			m_oListDetails.Add(oListDetail);

			oListDetail.DatabaseFieldName = AppResources.AreaNumber;
			oListDetail.DisplayFieldName = AppResources.Area;
			oListDetail.PrintStatusFlag = true;
			oListDetail.LocateDisplay = true;
			oListDetail.PrintDisplay = true;
			m_oListDetails.Add(oListDetail);

			oListDetail.DatabaseFieldName = AppResources.Text;
			oListDetail.DisplayFieldName = AppResources.Details;
			oListDetail.PrintStatusFlag = true;
			oListDetail.LocateDisplay = true;
			oListDetail.PrintDisplay = true;
			m_oListDetails.Add(oListDetail);

			// Type has no display name and is neither printed nor located; Filter tests it through
			// AppResources.Type for event groups, and the grid gives it a zero-width column.
			oListDetail.DatabaseFieldName = AppResources.Type;
			oListDetail.DisplayFieldName = AppResources.DefaultString;
			oListDetail.PrintStatusFlag = false;
			oListDetail.LocateDisplay = false;
			oListDetail.PrintDisplay = false;
			m_oListDetails.Add(oListDetail);

			// Runs last, after all ten entries exist.
			ReadPrintStatusFromRegistry(AppResources.ListPrintConfigKeyPath,AppResources.ActivityList);
		}
		/// <summary>
		/// Rewrites the shared m_oListOperationSecurity table on every call and returns that same
		/// table, not a copy. Locate and View need exactly one selected row, View also needs
		/// ViewRecordLog, and Edit depends only on EditRecordLog.
		/// </summary>
		public override Hashtable GetListOperations(ItemsSelected oItemsSelected)
		{
			CSecuritySettings oSecuritySettings = CSecuritySettings.GetInstance();

			m_oListOperationSecurity[ToolBarItems.Compare]=false;
			m_oListOperationSecurity[ToolBarItems.AccountNoteReport]=false;
			m_oListOperationSecurity[ToolBarItems.Delete] = false;
			m_oListOperationSecurity[ToolBarItems.Filter] = true;
			m_oListOperationSecurity[ToolBarItems.Locate] = (oItemsSelected == ItemsSelected.OneItemSelected);
			m_oListOperationSecurity[ToolBarItems.New] = false;
			m_oListOperationSecurity[ToolBarItems.Open]=false;
			m_oListOperationSecurity[ToolBarItems.AccountAssistant]=false;
			m_oListOperationSecurity[ToolBarItems.SaveTemplate]=false;
			m_oListOperationSecurity[ToolBarItems.PanelNoteReport]=false;
			m_oListOperationSecurity[ToolBarItems.HistoryExport]=false;
			m_oListOperationSecurity[ToolBarItems.View] =(oItemsSelected == ItemsSelected.OneItemSelected && oSecuritySettings.OperationAllowed(SecuredOperations.ViewRecordLog));
			m_oListOperationSecurity[ToolBarItems.Edit] = oSecuritySettings.OperationAllowed(SecuredOperations.EditRecordLog);
			m_oListOperationSecurity[ToolBarItems.RAPBuilder] = false;
			m_oListOperationSecurity[ToolBarItems.SaveTemplate] = false;
			m_oListOperationSecurity[ToolBarItems.ManageBoschSecurityManager] = false;

			// DeleteView is on only when the registry value reads AppResources.StatusLocked; any
			// other value, or any exception while reading, turns it off.
			try
			{
				if(CUOMSettings.ReadRegistry(AppResources.UOMRegKeyName,AppResources.UOMRegKeyValue)==AppResources.StatusLocked)
				{
					m_oListOperationSecurity[ToolBarItems.DeleteView] = true;
				}
				else
				{
					m_oListOperationSecurity[ToolBarItems.DeleteView] = false;
				}
			}
			catch
			{
				m_oListOperationSecurity[ToolBarItems.DeleteView] = false;
			}

			return m_oListOperationSecurity;
		}

		/// <summary>
		/// Asks for confirmation and deletes nothing unless the user answers Yes. An empty key list
		/// means delete every row the current filter allows, sent as one condition string;
		/// otherwise the keys go to DeleteRecord for DataType.Activity.
		/// </summary>
		public override void Delete(ArrayList oKeys)
		{
			string sSql = AppResources.DefaultString;
			string sCaption = m_oResourceManger.GetResourceString(AppResources.ConfirmDeletionCaptionKey,AppResources.ConfirmDeletionCaption);
			string sMessage =  AppResources.DefaultString ;
			// The prompt depends on the count: one key uses the single-record text, none the
			// delete-all text, and more builds, for 3 keys, the first text, a blank, 3, a blank,
			// the second text, then the colon and the shared closing text.
			if ( oKeys.Count == 1)
			{
				sMessage = m_oResourceManger.GetResourceString(AppResources.ListDeleteOneRecordSingularMsgIDKey,AppResources.ListDeleteOneRecordSingularMsgID) 
					+ AppResources.Colon + m_oResourceManger.GetResourceString(AppResources.ListDeleteOneRecordPluralMsgIDKey,AppResources.ListDeleteOneRecordPluralMsgID);
			}
			else if (oKeys.Count == 0)
			{
				sMessage = m_oResourceManger.GetResourceString(AppResources.ListDeleteAllRecordsMsgIDKey,AppResources.ListDeleteAllRecordsMsgID) 
					+ AppResources.Colon + m_oResourceManger.GetResourceString(AppResources.ListDeleteOneRecordPluralMsgIDKey,AppResources.ListDeleteOneRecordPluralMsgID);
			}
			else 
			{
				sMessage = m_oResourceManger.GetResourceString(AppResources.ListDeleteMorethanOneRecordSingularMsgIDKey,AppResources.ListDeleteMorethanOneRecordSingularMsgID) 
					+ AppResources.Blank + oKeys.Count.ToString() + AppResources.Blank + m_oResourceManger.GetResourceString(AppResources.ListDeleteMorethanOneRecordPluralMsgIDKey,AppResources.ListDeleteMorethanOneRecordPluralMsgID) +
					AppResources.Colon + m_oResourceManger.GetResourceString(AppResources.ListDeleteOneRecordPluralMsgIDKey,AppResources.ListDeleteOneRecordPluralMsgID);
			}
			if(CMessageBox.Show(sMessage,sCaption ,MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1,MessageBoxOptions.DefaultDesktopOnly) == DialogResult.Yes)
			{
				try
				{
					// The wait cursor is set inside try so that finally restores the default
					// cursor even when DeleteRecord throws.
					Cursor.Current = Cursors.WaitCursor;
					if ( oKeys.Count == 0)
					{
						// With a filter the condition is a WHERE of the filter, then ZeroAsKB,
						// which closes the database manager's sub-select; without one, ZeroAsKB alone.
						if(m_sFilterSQL != AppResources.DefaultString)
							sSql =  AppResources.Filter + m_sFilterSQL + AppResources.ZeroAsKB;
						else
							sSql = AppResources.ZeroAsKB;
						// The condition string is appended to the caller's own list, so after the
						// call oKeys holds one entry instead of none.
						oKeys.Add(sSql);
						CDatabaseManager.GetInstance().DeleteRecord(DataType.ActivityView,oKeys);
					}
					else
					{
						// Rows chosen by key go to DataType.Activity, while the delete-all case
						// above uses DataType.ActivityView.
						CDatabaseManager.GetInstance().DeleteRecord(DataType.Activity,oKeys);
					}
				}
				catch(Exception oEX)
				{
					throw oEX;
				}
				finally
				{
					Cursor.Current = Cursors.Default;
				}
			} 		
		}

		/// <summary>
		/// The key must be a string, as it is cast directly. A missing record is rethrown as
		/// NoRecordException with the localized message and the original as inner exception; other
		/// exceptions pass through unchanged.
		/// </summary>
		public override object Select(object oKey) 
		{
			try
			{
				return CDatabaseManager.GetInstance().GetRecord(DataType.Activity,(string)oKey);
			}
			catch(NoRecordException oNoRecEx)
			{
				throw new NoRecordException(m_oResourceManger.GetResourceString(AppResources.NoRecordErrKey,AppResources.NoRecordErr),oNoRecEx);	
			}
		}

		/// <summary>
		/// Writes the given record back through the database manager as DataType.Activity, with no
		/// checks in this method.
		/// </summary>
		public override void Update(object oObjectData)
		{
			CDatabaseManager.GetInstance().SetRecord(DataType.Activity,oObjectData);
		}

		/// <summary>
		/// Builds the filter condition from oFilterData and stores it in m_sFilterSQL; nothing is
		/// queried here and the return value is always 0. Each chosen criterion adds a term ending
		/// in sAND and WhereAND.
		/// </summary>
		public override long Filter(CFilterData oFilterData)
		{
			string sWhereAND = AppResources.WhereAND;
			string sWhereOR = AppResources.WhereOR;
			string sWhere = AppResources.DefaultString;
			string sAND = AppResources.DefaultWildCard;
			string sSQLFilter = AppResources.DefaultString;

			try
			{
				// The date range uses entry 2, the real date column, not its text copy in entry 1.
				sSQLFilter = DateSQL(((SListDetails)m_oListDetails[2]).DatabaseFieldName,oFilterData.DateStart,oFilterData.DateEnd);
				if(sSQLFilter != AppResources.DefaultString) sWhere = sWhere + sSQLFilter + sWhereAND;
				// Values are escaped before the wildcard Replace, so the single quote that Replace
				// inserts is not doubled; swapping the two steps would change the SQL. PanelName
				// and AreaNo match with Like, PanelType and AcctNo with Equal.
				if(oFilterData.PanelName != AppResources.DefaultString) sWhere = sWhere +  ((SListDetails)m_oListDetails[4]).DatabaseFieldName + AppResources.Like  +  EscapeSqlLiteral(oFilterData.PanelName).Replace(AppResources.DefaultWildCard,AppResources.SingleQuote +AppResources.Percent) + sAND + sWhereAND;
				if(oFilterData.PanelType != AppResources.DefaultString) sWhere = sWhere +  ((SListDetails)m_oListDetails[5]).DatabaseFieldName + AppResources.Equal  +  EscapeSqlLiteral(oFilterData.PanelType).Replace(AppResources.DefaultWildCard,AppResources.SingleQuote +AppResources.Percent) + sAND + sWhereAND;
				if(oFilterData.AcctNo != AppResources.DefaultString) sWhere = sWhere +  ((SListDetails)m_oListDetails[6]).DatabaseFieldName + AppResources.Equal  +  EscapeSqlLiteral(oFilterData.AcctNo).Replace(AppResources.DefaultWildCard,AppResources.SingleQuote +AppResources.Percent) + sAND + sWhereAND;
				// Only the area column name is wrapped in square brackets.
				if(oFilterData.AreaNo != AppResources.DefaultString) sWhere = sWhere + "[" + ((SListDetails)m_oListDetails[7]).DatabaseFieldName + "]" + AppResources.Like  +  EscapeSqlLiteral(oFilterData.AreaNo).Replace(AppResources.DefaultWildCard,AppResources.SingleQuote +AppResources.Percent) + sAND + sWhereAND;
				// Details alone gets DefaultPercentSign appended to the escaped value before the
				// Replace.
				if(oFilterData.Details != AppResources.DefaultString) sWhere = sWhere +  ((SListDetails)m_oListDetails[8]).DatabaseFieldName + AppResources.Like  +  (EscapeSqlLiteral(oFilterData.Details) + AppResources.DefaultPercentSign).Replace(AppResources.DefaultWildCard,AppResources.SingleQuote +AppResources.Percent) + sAND + sWhereAND;

				// Event groups become one parenthesized OR group. A null list adds nothing; a list
				// with no group other than NONE, including an empty one, becomes a Type IsNull
				// test, and [NONE, X] yields only the term Type Equal X.
				string sTempOR = AppResources.DefaultString;
				if(oFilterData.EventGroups != null)
				{
					for(int i=0;i<oFilterData.EventGroups.Count;i++)
					{
						if((GroupsData)oFilterData.EventGroups[i] != GroupsData.NONE)
							sTempOR = sTempOR + AppResources.Type + AppResources.Equal + oFilterData.EventGroups[i].ToString() + sAND + sWhereOR;
					}
					if(sTempOR == AppResources.DefaultString)
						sTempOR = sTempOR + AppResources.Type + AppResources.IsNull;
				}
				// The last term's trailing WhereOR is cut off before the group is wrapped in
				// parentheses.
				if(sTempOR.EndsWith(sWhereOR))
				{
					sTempOR = sTempOR.Remove(sTempOR.Length - sWhereOR.Length,sWhereOR.Length);
				}

				if(sTempOR != AppResources.DefaultString)
				{
					sTempOR = AppResources.LeftParenthese + sTempOR + AppResources.RightParenthese;
					sWhere = sWhere + sTempOR;
				}
				// Removes only the last WhereAND, left by the final term when no event-group
				// clause follows it.
				if(sWhere.EndsWith(sWhereAND))
				{
					sWhere = sWhere.Remove(sWhere.Length - sWhereAND.Length,sWhereAND.Length);
				}
			}
			catch(Exception oEx)
			{
				// The error is shown, not thrown, and whatever sWhere held when it happened still
				// becomes the filter below.
				CErrorLog.GetInstance().ShowMessage(oEx);
			}
			m_sFilterSQL = sWhere;
			return 0;
		}

		/// <summary>
		/// Doubles every single quote, the standard way to put a quote inside a SQL string literal;
		/// null is returned as null.
		/// </summary>
		private static string EscapeSqlLiteral(string sValue)
		{
			return sValue == null ? sValue : sValue.Replace("'", "''");
		}

		/// <summary>
		/// Returns an inclusive range test, column &gt;= start and column &lt;= end, with both
		/// times in single quotes and a closing parenthesis at the end.
		/// </summary>
		private string DateSQL(string sColumnName,DateTime dtDateStart,DateTime dtDateEnd)
		{
			string sSQL = AppResources.DefaultString;	
			string sTimeStart = AppResources.DefaultString;
			string sTimeEnd = AppResources.DefaultString;

			// For SQL databases the times use DATE_FORMATTER, chosen by SETDateFormatter; other
			// databases get month, day, year, hour, minute and second as plain numbers with no
			// zero padding, so minute 5 is written 5, not 05.
			if(CGlobalSettings.DBTypeSQL)
			{
				sTimeStart = dtDateStart.ToString(DATE_FORMATTER);
				sTimeEnd = dtDateEnd.ToString(DATE_FORMATTER);
			}
			else
			{
				sTimeStart = dtDateStart.Month.ToString() + AppResources.Mid + dtDateStart.Day.ToString() + AppResources.Mid + dtDateStart.Year.ToString() + AppResources.Blank + dtDateStart.Hour.ToString() + AppResources.Colon + dtDateStart.Minute.ToString() +  AppResources.Colon + dtDateStart.Second.ToString();  
				sTimeEnd = dtDateEnd.Month.ToString() + AppResources.Mid + dtDateEnd.Day.ToString() + AppResources.Mid + dtDateEnd.Year.ToString() + AppResources.Blank + dtDateEnd.Hour.ToString() + AppResources.Colon + dtDateEnd.Minute.ToString() +  AppResources.Colon + dtDateEnd.Second.ToString(); 
			}

			sSQL = AppResources.WhereCause + sColumnName + AppResources.GreaterorEqual + AppResources.SingleQuote + sTimeStart + AppResources.SingleQuote + AppResources.And + sColumnName + AppResources.LessorEqual + AppResources.SingleQuote + sTimeEnd + AppResources.SingleQuote+ AppResources.RightParenthese;

			// For other databases every DefaultWildCard in the finished fragment becomes
			// NakedSingleQuote.
			if(!(CGlobalSettings.DBTypeSQL))
			{
				sSQL = sSQL.Replace(AppResources.DefaultWildCard,AppResources.NakedSingleQuote);
			}
			return sSQL;
		}

		   #endregion //Methods
	   
	   #region Properties
        public override  string TitleText
		{
			get
			{
				return AppResources.ActivityLog;
			}
		}
	    /// <summary>
	    /// sTableName is set by the constructor, and TableStyle maps its table style to the same
	    /// name.
	    /// </summary>
	    public override  string TableName
		{
			get
			{
				return sTableName;
			}
		}
		/// <summary>
		/// The key is entry 0 of the column list, the ID field.
		/// </summary>
		public override string KeyName
		{
			get
			{
				return ((SListDetails)m_oListDetails[0]).DatabaseFieldName;
			}
		}
		/// <summary>
		/// Builds a new style on each read, with ten columns mapped in order to entries 0 to 9. The
		/// ID, real date and Type columns get width 0, so only the text date and six other fields
		/// show, each widened by 100 over its default.
		/// </summary>
		public override DataGridTableStyle TableStyle
		{
			get
			{
				DataGridTableStyle oTableStyle  = new DataGridTableStyle();
				oTableStyle.MappingName = sTableName;
				RAMVDataGridNoActiveCellColumn oColumnStyle01 = new RAMVDataGridNoActiveCellColumn();
				RAMVDataGridNoActiveCellColumn oColumnStyle02 = new RAMVDataGridNoActiveCellColumn();
				RAMVDataGridNoActiveCellColumn oColumnStyle03 = new RAMVDataGridNoActiveCellColumn();
				RAMVDataGridNoActiveCellColumn oColumnStyle04 = new RAMVDataGridNoActiveCellColumn();
				RAMVDataGridNoActiveCellColumn oColumnStyle05 = new RAMVDataGridNoActiveCellColumn();
				RAMVDataGridNoActiveCellColumn oColumnStyle06 = new RAMVDataGridNoActiveCellColumn();
				RAMVDataGridNoActiveCellColumn oColumnStyle07 = new RAMVDataGridNoActiveCellColumn();
				RAMVDataGridNoActiveCellColumn oColumnStyle08 = new RAMVDataGridNoActiveCellColumn();
				RAMVDataGridNoActiveCellColumn oColumnStyle09 = new RAMVDataGridNoActiveCellColumn();
				RAMVDataGridNoActiveCellColumn oColumnStyle10 = new RAMVDataGridNoActiveCellColumn();

		
				oColumnStyle01.HeaderText	=AppResources.DefaultString;
				oColumnStyle02.HeaderText	=m_oResourceManger.GetResourceString(AppResources.eventDateTime,AppResources.eventDateTime);
				oColumnStyle03.HeaderText	=m_oResourceManger.GetResourceString(AppResources.eventDateTime,AppResources.eventDateTime);
				oColumnStyle04.HeaderText	=m_oResourceManger.GetResourceString(AppResources.User,AppResources.User);
				oColumnStyle05.HeaderText	=m_oResourceManger.GetResourceString(AppResources.TITLELPPanel,AppResources.TITLELPPanel);
				oColumnStyle06.HeaderText	=m_oResourceManger.GetResourceString(AppResources.TITLERPSSeries,AppResources.TITLERPSSeries);
				oColumnStyle07.HeaderText	=m_oResourceManger.GetResourceString(AppResources.TITLEAccount,AppResources.TITLEAccount);
				oColumnStyle08.HeaderText	=m_oResourceManger.GetResourceString(AppResources.Area,AppResources.Area);
				// This header passes AppResources.Text as the second argument, unlike the other
				// headers, which pass their key twice.
				oColumnStyle09.HeaderText	=m_oResourceManger.GetResourceString(AppResources.Details,AppResources.Text);
				oColumnStyle10.HeaderText	=AppResources.DefaultString;

				oColumnStyle01.Width = 0;
				oColumnStyle10.Width = 0;
				oColumnStyle03.Width =0;
				oColumnStyle02.Width += 100;
				oColumnStyle04.Width += 100;
				oColumnStyle05.Width += 100;
				oColumnStyle06.Width += 100;
				oColumnStyle07.Width += 100;
				oColumnStyle08.Width += 100;
				oColumnStyle09.Width += 100;

		       
				oColumnStyle01.MappingName = ((SListDetails)m_oListDetails[0]).DatabaseFieldName;
				oColumnStyle02.MappingName = ((SListDetails)m_oListDetails[1]).DatabaseFieldName;
				oColumnStyle03.MappingName = ((SListDetails)m_oListDetails[2]).DatabaseFieldName;
				oColumnStyle04.MappingName = ((SListDetails)m_oListDetails[3]).DatabaseFieldName;
				oColumnStyle05.MappingName = ((SListDetails)m_oListDetails[4]).DatabaseFieldName;
				oColumnStyle06.MappingName = ((SListDetails)m_oListDetails[5]).DatabaseFieldName;
				oColumnStyle07.MappingName = ((SListDetails)m_oListDetails[6]).DatabaseFieldName;
				oColumnStyle08.MappingName = ((SListDetails)m_oListDetails[7]).DatabaseFieldName;
				oColumnStyle09.MappingName = ((SListDetails)m_oListDetails[8]).DatabaseFieldName;
				oColumnStyle10.MappingName = ((SListDetails)m_oListDetails[9]).DatabaseFieldName;

				oTableStyle.GridColumnStyles.Add(oColumnStyle01);
				oTableStyle.GridColumnStyles.Add(oColumnStyle02);
				oTableStyle.GridColumnStyles.Add(oColumnStyle03);
				oTableStyle.GridColumnStyles.Add(oColumnStyle04);
				oTableStyle.GridColumnStyles.Add(oColumnStyle05);
				oTableStyle.GridColumnStyles.Add(oColumnStyle06);
				oTableStyle.GridColumnStyles.Add(oColumnStyle07);
				oTableStyle.GridColumnStyles.Add(oColumnStyle08);
				oTableStyle.GridColumnStyles.Add(oColumnStyle09);
				oTableStyle.GridColumnStyles.Add(oColumnStyle10);
				// Row headers are hidden and clicking a column header does not sort.
				oTableStyle.RowHeadersVisible = false;
				oTableStyle.AllowSorting = false;
				return oTableStyle;
			}
		}
		/// <summary>
		/// Queries the activity table on each read and copies every row into a fresh display table,
		/// filling each column named in m_oListDetails. The stored filter is applied unless
		/// m_bGetAllData is set.
		/// </summary>
		public override DataTable TableData
		{
			get
			{
				CDatabaseManager oDBManager= CDatabaseManager.GetInstance();
				DataTable oDataTable= CreateDataTable();
				DataRow oRow;
				string sCondition = AppResources.DefaultString;
				if(m_sFilterSQL != AppResources.DefaultString && !m_bGetAllData)
					sCondition = AppResources.Filter + m_sFilterSQL;
				DataTable oTable = oDBManager.GetDataTable(TableType.Activity,ConditionType.Key,sCondition); 
				oTable.TableName = sTableName;
				oDataTable.Rows.Clear();
				foreach(DataRow oTableRow in oTable.Rows)
				{
					oRow = oDataTable.NewRow();
					for(int i = 0; i<m_oListDetails.Count;i++)
					{
						string sColumnName;
						sColumnName = ((SListDetails)m_oListDetails[i]).DatabaseFieldName;
						// The date and its text copy both get the same text from
						// DateTime.ToString() in the current culture.
						if(sColumnName==AppResources.TimeStamp || sColumnName==AppResources.TimeStampString)
						{
							// Both date columns are cast straight to DateTime, so the query must
							// return a value for them in every row.
							oRow[sColumnName]=((DateTime)oTableRow[sColumnName]).ToString();
						}
						else if(sColumnName==AppResources.AccountNumber)
						{
							// Keeps only the text before the first comma, so 1234,5 becomes 1234;
							// a DBNull account gives an empty string, since DBNull converts to
							// empty text.
							string[] sAccountNumber=oTableRow[sColumnName].ToString().Split(',');
							oRow[sColumnName]=sAccountNumber[0];
						}
						else if(oTableRow[sColumnName]!=DBNull.Value)
						{
							oRow[sColumnName]=oTableRow[sColumnName];
						}
						else
						{
							// Other DBNull fields are replaced by AppResources.DefaultString.
							oRow[sColumnName]=AppResources.DefaultString;
						}
					}
					oDataTable.Rows.Add(oRow);
				}
				return oDataTable;
			}
		}
		public override string[] LocateMatchConditions
		{
			get
			{
				// The cast to string[] holds only if StringClassType names the string type, since
				// ToArray builds an array of that element type.
				return (string[])m_oMatchConditions.ToArray(Type.GetType(AppResources.StringClassType));
			}
		}
		public override int SortField
		{
			get
			{
				// Sets m_sRegKey to the user-name registry key on every read, before the base
				// value is returned.
				m_sRegKey = AppResources.userNameRegKeyKName;
				return base.SortField;
			}
			set
			{
				// A request for 1 is stored as 2; in m_oListDetails those are the text copy of the
				// date and the DateTime itself.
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
		public override string FilterString
		{
			get
			{
				// Returns the text last built by Filter, without the AppResources.Filter prefix
				// that TableData adds.
				return m_sFilterSQL;
			}
		}
		public override string DeleteHelpString
		{
			get
			{
				return m_oResourceManger.GetResourceString(AppResources.ActivityLog,AppResources.DefaultString);			
			}
		}
        public override string ListReportDialogString
		{ 
			get
			{
					return m_oResourceManger.GetResourceString(AppResources.UtilitiesMenuActivityLogReportDialogTitleIdKey,AppResources.DefaultString);		
			}
		}
		
		   #endregion //Properties

		/// <summary>
		/// Counterpart of the read at the end of Initialize, using the same key path and value
		/// name, so flags saved here are what the next Initialize loads.
		/// </summary>
		public override void WritePrintStatusToRegistry()
		{
			string sStatusValue = GetStringToWriteInRegistry();
			CGlobalSettings.WriteUserConfigRegKey(AppResources.ListPrintConfigKeyPath,AppResources.ActivityList,sStatusValue);
		}

		/// <summary>
		/// Picks the format DateSQL uses for SQL databases: the PC's own date-time format when the
		/// language folder is CSCode, otherwise the EN-US format. Only the constructor calls it, so
		/// the choice is fixed for the singleton's life.
		/// </summary>
		private void SETDateFormatter()
		{
			if (CGlobalSettings.GetFolderValue(FolderType.LanguageFolder) == AppResources.CSCode)
			{
				DATE_FORMATTER = CUtility.GetPCDateTimeFormat();
			}
			else
			{
				DATE_FORMATTER = AppResources.ENUSDateFormat;
			}
		}
	}
}
