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
	/// <summary>
	/// Provides the data structure required for the history table.
	/// </summary>
	public partial class CHistoryList : CBaseList
	{
		#region [-----INTERNAL VARIABLES-----]
		private string m_sFilterSQL = d.dk.ys();
		bool[] m_bOperationsSupport;
		string DATE_FORMATTER = d.dk.fjk();
		static CResourceManger m_oResourceManger;
		static CHistoryList sm_oHistoryList;
		#endregion //[-----INTERNAL VARIABLES-----]

		#region [-----CONSTRUCTORS-----]
		/// <summary>
		/// Private default constructor for the History table class.
		/// Creates a single instance of the class.
		/// </summary>
		private CHistoryList()
		{
			sTableName = d.dk.fsx();
			this.m_bOperationsSupport = new bool[8];
			for(int i = 0; i < this.m_bOperationsSupport.Length; i++)
			{
				this.m_bOperationsSupport[i] = false;
			}
			this.m_bOperationsSupport[(int)Operations.OPERATION_OPENTABLE] = true;
			this.m_bOperationsSupport[(int)Operations.OPERATION_FILTER] = true;
			this.m_bOperationsSupport[(int)Operations.OPERATION_LOCATE] = true;
			this.m_bOperationsSupport[(int)Operations.OPERATION_DELETE] = true;
			this.m_bOperationsSupport[(int)Operations.OPERATION_DELETEVIEW] = true;
			this.m_oListDetails = new ArrayList();

			Initialize();	
			SETDateFormatter();
		}//CHistoryList

		/// <summary>
		/// This is a public method of the class History List, used to create a single instance of the class.
		/// </summary>
		/// <returns>
		/// The newly create instance of the class
		/// </returns>
		public static CHistoryList GetInstance()
		{
			if(sm_oHistoryList == null)
			{
				sm_oHistoryList = new CHistoryList();
			}

			m_oResourceManger = CResourceManger.GetInstance();

			return sm_oHistoryList;
		}//GetInstance
		#endregion //[-----CONSTRUCTORS-----]

		#region [----METHODS----]

		#region [ INITIALIZE ]

		/// <summary>
		/// This function Initializes the list fields and the match conditions to be used for the specified Database
		/// </summary>
		private void Initialize()
		{	
			m_oResourceManger = CResourceManger.GetInstance();
			SListDetails sListDetails = new SListDetails();
			
			sListDetails.DatabaseFieldName = d.dk.apd();
			sListDetails.DisplayFieldName = d.dk.fjm();
			sListDetails.PrintStatusFlag = false;
			sListDetails.LocateDisplay = true;
			sListDetails.PrintDisplay = false;
			m_oListDetails.Add(sListDetails);

			sListDetails.DatabaseFieldName = d.dk.bui();
			sListDetails.DisplayFieldName = d.dk.fsy();
			sListDetails.PrintStatusFlag = true;
			sListDetails.LocateDisplay = true;
			sListDetails.PrintDisplay = true;
			m_oListDetails.Add(sListDetails);

			sListDetails.DatabaseFieldName = d.dk.aon();
			sListDetails.DisplayFieldName = d.dk.fsz();
			sListDetails.PrintStatusFlag = true;
			sListDetails.LocateDisplay = true;
			sListDetails.PrintDisplay = true;
			m_oListDetails.Add(sListDetails);
			
			sListDetails.DatabaseFieldName = d.dk.aof();
			sListDetails.DisplayFieldName = d.dk.fsz();
			sListDetails.PrintStatusFlag = false;
			sListDetails.LocateDisplay = false;
			sListDetails.PrintDisplay = false;
			m_oListDetails.Add(sListDetails);

			sListDetails.DatabaseFieldName = d.dk.eal();
			sListDetails.DisplayFieldName = d.dk.fta();
			sListDetails.PrintStatusFlag = true;
			sListDetails.LocateDisplay = true;
			sListDetails.PrintDisplay = true;
			m_oListDetails.Add(sListDetails);

			sListDetails.DatabaseFieldName = d.dk.ftb();
			sListDetails.DisplayFieldName = d.dk.ftc();
			sListDetails.PrintStatusFlag = true;
			sListDetails.LocateDisplay = true;
			sListDetails.PrintDisplay = true;
			m_oListDetails.Add(sListDetails);

			sListDetails.DatabaseFieldName = d.dk.ftd();
			sListDetails.DisplayFieldName = d.dk.fte();
			sListDetails.PrintStatusFlag = true;
			sListDetails.LocateDisplay = true;
			sListDetails.PrintDisplay = true;
			m_oListDetails.Add(sListDetails);

			sListDetails.DatabaseFieldName = d.dk.cpm();
			sListDetails.DisplayFieldName = d.dk.ftf();
			sListDetails.PrintStatusFlag = true;
			sListDetails.LocateDisplay = true;
			sListDetails.PrintDisplay = true;			
			m_oListDetails.Add(sListDetails);

			sListDetails.DatabaseFieldName = d.dk.aki();
			sListDetails.DisplayFieldName = d.dk.ys();
			sListDetails.PrintStatusFlag = false;
			sListDetails.LocateDisplay = false;
			sListDetails.PrintDisplay = false;			
			m_oListDetails.Add(sListDetails);

			ReadPrintStatusFromRegistry(d.dk.dgi(), d.dk.ftg());
           
		}
		#endregion

		#region [ GET LIST OPERATIONS]

		/// <summary>
		/// This function returns a HashTable with the Tools that are to be enabled 
		/// or disabled(specific for the database) for the given tool.
		/// Tools which are automatically disabled irrespective of the database are also enabled or disabled.
		/// </summary>
		/// <param name="oItemsSelected">
		/// Specifies whether 1 or more items are selected
		/// </param>
		/// <returns>
		/// HashTable containing the Tool and whether that tool should be enabled or disabled.
		/// </returns>
		public override Hashtable GetListOperations(ItemsSelected oItemsSelected)
		{
			CSecuritySettings oSecuritySettings = CSecuritySettings.GetInstance();

			//Some of the tools are not applicable for the History Table.
			//Therefore disable them.
			m_oListOperationSecurity[ToolBarItems.Compare] = false;
			m_oListOperationSecurity[ToolBarItems.AccountNoteReport] = false;

			//Disable these tools if no rows are selected
			m_oListOperationSecurity[ToolBarItems.Delete] = oItemsSelected != ItemsSelected.NoItemsSelected 
				&&  oSecuritySettings.OperationAllowed(SecuredOperations.k_OP_DELETE_FROM_HISTORY);
			m_oListOperationSecurity[ToolBarItems.DeleteView] = oItemsSelected != ItemsSelected.NoItemsSelected
				&& oSecuritySettings.OperationAllowed(SecuredOperations.k_OP_DELETE_FROM_HISTORY);
			m_oListOperationSecurity[ToolBarItems.Filter] = true;
			m_oListOperationSecurity[ToolBarItems.Locate] = ( oItemsSelected == ItemsSelected.OneItemSelected);

			//Disable tools which will never be applicable
			m_oListOperationSecurity[ToolBarItems.New] = false;
			m_oListOperationSecurity[ToolBarItems.Open] = false;
			m_oListOperationSecurity[ToolBarItems.AccountAssistant] = false;
			m_oListOperationSecurity[ToolBarItems.SaveTemplate] = false;
            m_oListOperationSecurity[ToolBarItems.PanelNoteReport] = false;
            m_oListOperationSecurity[ToolBarItems.HistoryExport] = true;

            //Enabling the View option to be based whether 1or more items selected.
            m_oListOperationSecurity[ToolBarItems.View] = (oItemsSelected == ItemsSelected.OneItemSelected
				&& oSecuritySettings.OperationAllowed(SecuredOperations.k_OP_TOOLBAR_VIEW));

			//For access Edit HistoryData 
			m_oListOperationSecurity[ToolBarItems.Edit] = oSecuritySettings.OperationAllowed(SecuredOperations.k_OP_HIST_DATA_EDIT);

            m_oListOperationSecurity[ToolBarItems.RAPBuilder] = false;
            m_oListOperationSecurity[ToolBarItems.SaveTemplate] = false;
            m_oListOperationSecurity[ToolBarItems.ManageBoschSecurityManager] = false;
            return m_oListOperationSecurity;
		}//GetListOperations
		#endregion

		#region [CURD FUNCTIONS OVERRIDDEN FROM BASE CLASS CBASELIST]

		#region [OPEN]
		/// <summary>
		/// Overridden from the Base Class ,this function opens the selected History Record to view the details.
		/// </summary>
		/// <param name="oKey">
		/// Key of the row to be opened
		/// </param>        
		public override object Select(object oKey)
		{
			object oSelectedPanelRecord = null;
			try
			{
				oSelectedPanelRecord = CDatabaseManager.GetInstance().GetRecord(DataType.History, (String)oKey);
			}
			catch (NoRecordException oLoadException)
			{
				throw new RAMV.ExceptionHandler.NoRecordException(m_oResourceManger.GetResourceString(d.dk.fhh(), d.dk.fhi()), oLoadException);

			}

			return oSelectedPanelRecord;
		}//Select
		#endregion

		#region [UPDATE]
		/// <summary>
		/// Overridden from the Base Class History List, this function updates the modified value to the database.
		/// </summary>
        /// <returns>
        /// None
        /// </returns>
        /// <param name="oObjectData">
        /// New data of the panel
        /// </param>
        /// <seealso cref="CHistoryRecord">CHistoryRecord</seealso>
        public override void Update(object oObjectData)
		{
			CDatabaseManager.GetInstance().SetRecord(DataType.History, oObjectData);
		}//Update
		#endregion

		#region [DELETE]

		/// <summary>
		/// Overridden from the Base Class,This function deletes the selected rows in the history list.
		/// </summary>
		/// <param name="oKeys">
		/// List containing the keys of rows to be deleted.
		/// </param>
		public override void Delete(ArrayList oKeys)
		{
			string sWhereClause = d.dk.ys();
			ArrayList oDeleteKeys = new ArrayList();

            string sCaption = m_oResourceManger.GetResourceString(d.dk.fth(), d.dk.fti());
            string sTextMessage = d.dk.ys();

            if (oKeys.Count <= 1)
            {
                sTextMessage = m_oResourceManger.GetResourceString(d.dk.ftj(),
                    d.dk.ftk()) + d.dk.ehy() + m_oResourceManger.GetResourceString(d.dk.fka(),
                    d.dk.fkb());
            }
            else
            {
                sTextMessage = m_oResourceManger.GetResourceString(d.dk.fke(), 
                    d.dk.fkf()) + d.dk.zf() + oKeys.Count.ToString() + 
                    d.dk.zf() + m_oResourceManger.GetResourceString(d.dk.ftl(), 
                    d.dk.ftm()) + d.dk.ehy() +
                    m_oResourceManger.GetResourceString(d.dk.fka(), 
                    d.dk.fkb());
            }

            // Confirmation information.
            DialogResult result = CMessageBox.Show(sTextMessage, sCaption, 
				MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, 
				MessageBoxOptions.DefaultDesktopOnly);

			// Display message box.
			if (result == DialogResult.Yes)
			{
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					if (oKeys.Count == 0)
					{

						if (m_sFilterSQL != d.dk.ys())
						{
							sWhereClause = d.dk.fki() + m_sFilterSQL + d.dk.cbf();
						}
						else
						{
							sWhereClause = d.dk.cbf();
						}
						
						oKeys.Add(sWhereClause);
						CDatabaseManager.GetInstance().DeleteRecord(DataType.HistoryView, oKeys);
					}
					else  // Delete selected records
					{
						foreach (object oKey in oKeys)
						{
							oDeleteKeys.Clear();
							oDeleteKeys.Add(oKey);
							CDatabaseManager.GetInstance().DeleteRecord(DataType.History, oDeleteKeys);
						}
					}
				}
				catch (Exception ex)
				{
					throw ex;
				}
				finally
				{
					Cursor.Current = Cursors.Default;
				}
			}
		}//Delete
		#endregion

		#region [FILTER]
		/// <summary>
		/// This function is used to filter the data for History list.
		/// </summary>
		/// <param name="oFilterData">
		/// It will supplies filter properties for history list.
		/// </param>
		/// <returns>
		/// long.
		/// </returns>
		public override long Filter(CFilterData oFilterData)
		{
		
			string sAnd = d.dk.fkj();
			string sComma = d.dk.fkk();
			string sWhereClause = d.dk.ys();

			string sDot = d.dk.aow();
			string sDateCondition = d.dk.ys();

			try
			{

				if(oFilterData.PanelGUID != d.dk.ys())
				{
					m_sFilterSQL = d.dk.ftn() + oFilterData.PanelGUID.Replace(sDot,d.dk.bxb()) + d.dk.aow();
					return 0;
				}

				sDateCondition = DateSQL(((SListDetails)m_oListDetails[3]).DatabaseFieldName,oFilterData.DateStart,oFilterData.DateEnd);

				if(sDateCondition != d.dk.ys())
				{
					sWhereClause += sDateCondition + sAnd;
				}

				if(oFilterData.AcctNo != d.dk.ys())
				{
					sWhereClause += ((SListDetails)m_oListDetails[4]).DatabaseFieldName 
						+ d.dk.aoy() + oFilterData.AcctNo.Replace(sDot,d.dk.bxb()) + sDot + sAnd;
				}
			
				if(oFilterData.AreaNo != d.dk.ys())
				{
					sWhereClause += ((SListDetails)m_oListDetails[5]).DatabaseFieldName 
						+ d.dk.aoy() + oFilterData.AreaNo.Replace(sDot,d.dk.bxb()) + sDot + sAnd;
				}

				if(oFilterData.Details != d.dk.ys())
				{
					sWhereClause += ((SListDetails)m_oListDetails[7]).DatabaseFieldName
						+ d.dk.fkl() + oFilterData.Details.Replace(sDot,d.dk.bxb()) + sDot + sAnd;
				}

				if(oFilterData.PanelName != d.dk.ys())
				{
					sWhereClause += ((SListDetails)m_oListDetails[1]).DatabaseFieldName
						+ d.dk.fkl() + oFilterData.PanelName.Replace(sDot,d.dk.bxb()) + sDot + sAnd;
				}
				string sEventGroupCondition = d.dk.ys();
				if(oFilterData.EventGroups != null)
				{
					for(int g_iCounter = 0; g_iCounter < oFilterData.EventGroups.Count; g_iCounter++)
					{
						if ((int)oFilterData.EventGroups[g_iCounter] != 0)
						{
							sEventGroupCondition = sEventGroupCondition + d.dk.fto()
								+ oFilterData.EventGroups[g_iCounter] + sComma;	
						}
					}
					if(sEventGroupCondition == d.dk.ys())
					{
						sEventGroupCondition += d.dk.ftp();
					}
				}
				
				
				if( sEventGroupCondition.EndsWith(sComma) )
				{
					sEventGroupCondition = sEventGroupCondition.Remove(sEventGroupCondition.Length - sComma.Length, sComma.Length );
				}
				
				if(sEventGroupCondition != d.dk.ys())
				{
				
					sEventGroupCondition = d.dk.cly()
						+ sEventGroupCondition + d.dk.cbf();
					sWhereClause += sEventGroupCondition;
				}				

				if( sWhereClause.EndsWith(sAnd) )
				{
					sWhereClause = sWhereClause.Remove(sWhereClause.Length - sAnd.Length, sAnd.Length );
				}
			}
			catch(Exception oException)
			{
				CErrorLog.GetInstance().ShowMessage(oException);
			}
		
			m_sFilterSQL = sWhereClause;
			return 0;
		}//Filter
		#endregion

		#region [FILTER STRING]
		/// <summary>
		/// This property is used to Get the Filter string. 
		/// </summary>
		/// <seealso cref="CHistoryList">CHistoryList </seealso>
		public override String FilterString
		{
			get
			{
				return m_sFilterSQL;
			}
		}
		#endregion

		#region [PRIVATE METHOD TO CREATE DATE JOIN CONDITION]
		/// <summary>
		/// This function returns date filter condition as a string based on given date range.
		/// </summary>
		/// <param name="dtDateStart">
		/// Filter start date.
		/// </param>
		/// <param name="dtDateEnd">
		/// Filter end date.
		/// </param>
		/// <returns>
		/// Filter Date Condition.
		/// </returns>
		private string DateSQL(string sColumnName, DateTime dtDateStart,DateTime dtDateEnd)
		{

			string sDateCondition = d.dk.ys();
			string sDateStart = d.dk.ys();
			string sDateEnd = d.dk.ys();
			if(dtDateStart == DateTime.Parse(d.dk.dxy())
				&& dtDateEnd == DateTime.Parse(d.dk.dxz()))
			{					
				sDateCondition = d.dk.ys();
				return sDateCondition;
			}

			
			if(CGlobalSettings.DBTypeSQL)
			{			
				sDateStart = dtDateStart.ToString(DATE_FORMATTER);
				sDateEnd = dtDateEnd.ToString(DATE_FORMATTER);
			}
			else
			{
				sDateStart = dtDateStart.Month.ToString() + d.dk.zd() 
					+ dtDateStart.Day.ToString() + d.dk.zd() + dtDateStart.Year.ToString()
					+ d.dk.zf() + dtDateStart.Hour.ToString() + d.dk.ze() 
					+ dtDateStart.Minute.ToString() + d.dk.ze() + dtDateStart.Second.ToString();

				sDateEnd = dtDateEnd.Month.ToString() + d.dk.zd() 
					+ dtDateEnd.Day.ToString() + d.dk.zd() + dtDateEnd.Year.ToString()
					+ d.dk.zf() + dtDateEnd.Hour.ToString() + d.dk.ze() 
					+ dtDateEnd.Minute.ToString() + d.dk.ze() + dtDateEnd.Second.ToString();
			}
			
			sDateCondition = d.dk.cly() + sColumnName
				+ d.dk.fkp() + sDateStart + d.dk.fkq()
				+ sColumnName + d.dk.fkr() + sDateEnd
				+ d.dk.byh();

			if (!CGlobalSettings.DBTypeSQL)
			{
				sDateCondition = sDateCondition.Replace(d.dk.aow(),d.dk.fks());
			}
			
			return sDateCondition;
		}//DateSQL
		#endregion

		#region [TitleText]
		/// <summary>
		/// Overridden from base class, this function returns the name of the Table
		/// </summary>
		public override string TitleText
		{
			get	
			{
				return d.dk.cxq();
			}
		}//TitleText
		#endregion

		#region [TableName]
		/// <summary>
		/// Overridden from base class, this property returns the Name of the Table
		/// </summary>
		public override string TableName
		{
			get
			{
				return sTableName;
			}
		}//TableName
		#endregion

		#region [KeyName]
		/// <summary>
		/// Overridden from base class, this property returns the primary Key.
		/// </summary>
		public override string KeyName
		{
			get
			{
				return ((SListDetails)m_oListDetails[0]).DatabaseFieldName;
			}
		}//KeyName
		#endregion

		#region [TableStyle]
		/// <summary>
		/// Overridden from the BaseClass,this function returns the TableStyle i.e The formatting style of 
		/// the columns of the list.
		/// </summary>
		/// <returns>
		/// The table style of the list
		/// </returns>
		public override DataGridTableStyle TableStyle
		{
			get
			{
				DataGridTableStyle oTableStyle = new DataGridTableStyle();
				oTableStyle.MappingName = sTableName;

				RAMVDataGridNoActiveCellColumn oRefColumn = new RAMVDataGridNoActiveCellColumn();
				RAMVDataGridNoActiveCellColumn oPanelModelName = new RAMVDataGridNoActiveCellColumn();			
				RAMVDataGridNoActiveCellColumn oEventDate	 = new RAMVDataGridNoActiveCellColumn();
				RAMVDataGridNoActiveCellColumn oOperationDate = new RAMVDataGridNoActiveCellColumn();
				RAMVDataGridNoActiveCellColumn oAcctNo = new RAMVDataGridNoActiveCellColumn();
				RAMVDataGridNoActiveCellColumn oAreaNo = new RAMVDataGridNoActiveCellColumn();
				RAMVDataGridNoActiveCellColumn oDetails = new RAMVDataGridNoActiveCellColumn();
				RAMVDataGridNoActiveCellColumn oPanelPath = new RAMVDataGridNoActiveCellColumn();
				RAMVDataGridNoActiveCellColumn oPanelType = new RAMVDataGridNoActiveCellColumn();

				//Set the HeaderText Values to be displayed as the Column Name.
				oRefColumn.HeaderText = d.dk.ys();
				oPanelModelName.HeaderText = m_oResourceManger.GetResourceString(d.dk.fsy(), 
					d.dk.afl());
				oEventDate.HeaderText = m_oResourceManger.GetResourceString(d.dk.fsz(), 
					d.dk.fkt());
				oOperationDate.HeaderText = m_oResourceManger.GetResourceString(d.dk.fsz(), 
					d.dk.fkt());
				oAcctNo.HeaderText = m_oResourceManger.GetResourceString(d.dk.fta(), 
					d.dk.ftq());
				oAreaNo.HeaderText = m_oResourceManger.GetResourceString(d.dk.ftc(), 
					d.dk.ftr());
				oPanelType.HeaderText = m_oResourceManger.GetResourceString(d.dk.fte(), 
					d.dk.fts());
				oPanelPath.HeaderText = d.dk.ys();
				oDetails.HeaderText = m_oResourceManger.GetResourceString(d.dk.ftf(), 
					d.dk.cpm());

				//Set the Width Values to be displayed as the Width of the Column.
				oRefColumn.Width = 0;
				oPanelPath.Width = 0;
				oOperationDate.Width = 0;			
				oPanelModelName.Width += 100;
				oEventDate.Width += 100;
				oAcctNo.Width += 100;
				oAreaNo.Width += 100;
				oPanelType.Width += 100;
				oDetails.Width += 100;

				//Set the Mapping Name Values to be used to as the Database Field Corresponding to each column.
				oRefColumn.MappingName = ((SListDetails)m_oListDetails[0]).DatabaseFieldName;
				oPanelModelName.MappingName = ((SListDetails)m_oListDetails[1]).DatabaseFieldName;
				oEventDate.MappingName = ((SListDetails)m_oListDetails[2]).DatabaseFieldName;
				oOperationDate.MappingName = ((SListDetails)m_oListDetails[3]).DatabaseFieldName;
				oAcctNo.MappingName = ((SListDetails)m_oListDetails[4]).DatabaseFieldName;
				oAreaNo.MappingName = ((SListDetails)m_oListDetails[5]).DatabaseFieldName;
				oPanelType.MappingName = ((SListDetails)m_oListDetails[6]).DatabaseFieldName;
				oDetails.MappingName = ((SListDetails)m_oListDetails[7]).DatabaseFieldName;
				oPanelPath.MappingName = ((SListDetails)m_oListDetails[8]).DatabaseFieldName;

				oTableStyle.GridColumnStyles.Add(oRefColumn);
				oTableStyle.GridColumnStyles.Add(oPanelModelName);
				oTableStyle.GridColumnStyles.Add(oEventDate);
				oTableStyle.GridColumnStyles.Add(oOperationDate);			
				oTableStyle.GridColumnStyles.Add(oAcctNo);
				oTableStyle.GridColumnStyles.Add(oAreaNo);
				oTableStyle.GridColumnStyles.Add(oPanelType);
				oTableStyle.GridColumnStyles.Add(oDetails);
				oTableStyle.GridColumnStyles.Add(oPanelPath);
				oTableStyle.RowHeadersVisible = true;
				oTableStyle.AllowSorting = false;

				return oTableStyle;
			}
		}//TableStyle
		#endregion

		#region [TableData]

		/// <summary>
		/// Overridden from the Base History list,this function returns the DataTable of 
		/// rows to be displayed with filter conditions if any applied.
		/// </summary>
		/// <returns>
		/// A table containing data to be displayed
		/// </returns>
		public override DataTable TableData
		{
			get
			{
				bool bIsEvent = true;

				CDatabaseManager oDatabaseManager = CDatabaseManager.GetInstance();
				DataTable dtDistinctHistoryList = null ;
				dtDistinctHistoryList = CreateDataTable();

				DataRow oDataRows;
				string sTempFilterSql = d.dk.ys();
			
				if(m_sFilterSQL != d.dk.ys()
					&& !m_bGetAllData)
				{
					sTempFilterSql = d.dk.ftt() + m_sFilterSQL;
				}
				DataTable oHistoryViewData = oDatabaseManager.GetDataTable(TableType.History, ConditionType.Key,
					sTempFilterSql);
				
				dtDistinctHistoryList.Rows.Clear();
				
				foreach(DataRow dr in oHistoryViewData.Rows)
				{
					
					oDataRows = dtDistinctHistoryList.NewRow();

					for(int g_iCounter = 0; g_iCounter < m_oListDetails.Count; g_iCounter++)
					{
						
						// If the column is of type DateTIP,it has to be converted to string
						// in the format MM/DD/YYYY HH:MM:SS for displaying.
						// Check if the field name is EventDate or OperationDate.
						string sDbFieldName = ((SListDetails)m_oListDetails[g_iCounter]).DatabaseFieldName;
                        if (dr[sDbFieldName] != DBNull.Value)
                        {
						
							if(sDbFieldName == d.dk.aon())
							{

								if(dr[d.dk.ana()] != DBNull.Value)
								{
									if(Int16.Parse(dr[d.dk.ana()].ToString()) == 1
										|| Int16.Parse(dr[d.dk.ana()].ToString()) == 2
										|| Int16.Parse(dr[d.dk.ana()].ToString()) == 3
										|| Int16.Parse(dr[d.dk.ana()].ToString()) == 4
										|| Int16.Parse(dr[d.dk.ana()].ToString()) == 5
										|| Int16.Parse(dr[d.dk.ana()].ToString()) == 6
										|| Int16.Parse(dr[d.dk.ana()].ToString()) == 37
										|| Int16.Parse(dr[d.dk.ana()].ToString()) == 38
										|| Int16.Parse(dr[d.dk.ana()].ToString()) == 39
										|| Int16.Parse(dr[d.dk.ana()].ToString()) == 49
										|| Int16.Parse(dr[d.dk.ana()].ToString()) == 63
										|| Int16.Parse(dr[d.dk.ana()].ToString()) == 50
										|| Int16.Parse(dr[d.dk.ana()].ToString()) == 64
										|| Int16.Parse(dr[d.dk.ana()].ToString()) == 51
										|| Int16.Parse(dr[d.dk.ana()].ToString()) == 65
										|| Int16.Parse(dr[d.dk.ana()].ToString()) == 17
										|| Int16.Parse(dr[d.dk.ana()].ToString()) == 18 )
									{
										bIsEvent = false;
									}
									else
									{
										bIsEvent = true;
									}
								}
								else
								{
									bIsEvent = true;
								}

									
									if(((DateTime)dr[sDbFieldName]).Year == 1899 
										|| ((DateTime)dr[sDbFieldName]).Year == 99)
									{
										oDataRows[sDbFieldName] = ((DateTime)dr[sDbFieldName]).ToString(
											CUtility.GetTimeFormatWithoutSec());
									}
									else
									{
										if(!bIsEvent)
										{
											oDataRows[sDbFieldName] = ((DateTime)dr[sDbFieldName]).ToString(
												CUtility.GetDateTimeFormatWithoutYearAndSec());
										}
										else
										{
											oDataRows[sDbFieldName] = ((DateTime)dr[sDbFieldName]).ToString(
												CUtility.GetDateTimeFormatWithoutSec());
										}
									}
							}
							else if(sDbFieldName == d.dk.aof())
							{
								try
								{
									if(dr[d.dk.ftu()] != DBNull.Value)
									{
										DateTime oModifiedOperationDate =  (DateTime)dr[d.dk.ftu()];
										DateTime oOperationDateTime =  (DateTime)dr[d.dk.aof()];
										double iMilliseconds = oModifiedOperationDate.Subtract(oOperationDateTime).Seconds;
											
										oDataRows[sDbFieldName] = ((DateTime)dr[sDbFieldName]).AddMilliseconds(iMilliseconds);
									}
									else
									{
										oDataRows[sDbFieldName] = dr[sDbFieldName];
									}

								}
								catch(Exception)
								{
									oDataRows[sDbFieldName] = dr[sDbFieldName];
								}
							}
							else if(sDbFieldName == d.dk.ftd())
							{										
								oDataRows[sDbFieldName] = dr[sDbFieldName].ToString().ToUpper();									
							}
							else
							{
								// For all other columns the contents of the column directly.
								oDataRows[sDbFieldName] = dr[sDbFieldName];
							}
						}
						else
						{
							// If the contents of the Database Field gets a NULL Value, 
							// Replace it with an empty string. Don't do this if the field
							// name is OperationDate.
							if(sDbFieldName != d.dk.aof())
							{
								oDataRows[sDbFieldName] = d.dk.ys();
							}
						}
					}
					//Add return back to the DataTable that will be returned.
					dtDistinctHistoryList.Rows.Add(oDataRows);
				}
				return  dtDistinctHistoryList;
			}
		}//TableData
		#endregion

		#region [LocateMatchConditions]
		/// <summary>
		/// Overridden from the base class, this property returns the HistoryList specific match conditions
		/// </summary>
		/// <returns>
		///Match conditions as String
		/// </returns>
		public override string[] LocateMatchConditions
		{
			get
			{
				return (string[]) m_oMatchConditions.ToArray(Type.GetType(d.dk.aok()));
			}
		}//LocateMatchConditions
		#endregion

		#region [SortField]
		/// <summary>
		/// Overridden from the Base BaseClass,This property gets/sets the column index on which 
		/// sorting is done last and is used to load the sorting on the same column the next time the control is loaded.
		/// </summary>
		public override int SortField
		{
			get
			{
				m_sRegKey = d.dk.cmz();
				return base.SortField;
			}
			set
			{
				if(value == 2)
				{
					value = 3;
				}
				base.SortField = value;
			}
		}//SortField
		#endregion

		#region [SortBy]
		/// <summary>
		/// Override from the Base BaseClass,This property gets/sets the string that describes to sorting
		/// used to load the control with the same sorting next time.
		/// </summary>
		public override string SortBy
		{
			get
			{
				return base.SortBy;
			}
		}//SortBy
		#endregion 
		#endregion //[CURD FUNCTIONS OVERRIDDEN FROM BASE CLASS CBASELIST]

		#region [WRITE PRINT STATUS]

		/// <summary>
		/// Overridden from the Base History List,this function writes the ListPrintDlg status to
		/// the Registry
		/// </summary>      
		public override void WritePrintStatusToRegistry()
		{
			string sPrintStatus = GetStringToWriteInRegistry();
            CGlobalSettings.WriteUserConfigRegKey(d.dk.dgi(), d.dk.ftg(),sPrintStatus);
		}//WritePrintStatusToRegistry
		#endregion

		#region [ListReportDialogString]
		/// <summary>
		/// This property returns string to be used as title of the list report dialog.
		/// </summary>
		public override string ListReportDialogString
		{
			get
			{
				return m_oResourceManger.GetResourceString(d.dk.ftv(), d.dk.ys());
			}
		}//ListReportDialogString
		#endregion

		#region [DeleteHelpString]

		/// <summary>
		/// This property is used to retrieve the Table Specific Deletion help string.
		/// </summary>
		/// <seealso cref="CHistoryList">CHistoryList</seealso>
		public override string DeleteHelpString
		{
			get
			{
				string sDeleteHelp = m_oResourceManger.GetResourceString(d.dk.ftw(),d.dk.ys());
				return sDeleteHelp;
			}
		}//DeleteHelpString
		#endregion
		#endregion //[----METHODS----]

		#region [----PROPERTIES----]
		#endregion //[----PROPERTIES----]

		private void SETDateFormatter()
		{
			if (CGlobalSettings.GetFolderValue(FolderType.UserSettingDateRegistry) == d.dk.atx())
			{
				DATE_FORMATTER = CUtility.GetPCDateTimeFormat();			
			}
			else
			{
				DATE_FORMATTER = d.dk.fjk(); 
			}
		}


       

       
	}//End of Class CHistoryList
}//End of Namespace RAMV
