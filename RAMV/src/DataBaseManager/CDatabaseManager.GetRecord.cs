/*
 * Looks up a single record or result set for the selector passed in, reading it through SQL Server
 * or OLE DB as CGlobalSettings.DBTypeSQL decides. A switch first builds the query text, or runs a
 * stored procedure at once, and creates the empty typed object the row will be loaded into. A
 * second stage then runs any built text, turns zero rows into NoRecordException and chooses what
 * to return. Depending on the selector the caller gets a loaded IData object, a DataRow, a
 * DataTable, a first-cell string, a boxed -1 or null. The command and adapter members it uses are
 * reassigned by each call and keep that call's command afterwards.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

using RAMV.RAMVTypeLib;
using RAMV.ExceptionHandler;
using RAMV.GlobalSettings;
using RAMV.DataStorage;

namespace RAMV.DataBaseManager
{
    public partial class CDatabaseManager
    {
        #region  Database Retrieval

        /// <summary>
        /// The key's shape depends on eDataType. Most selectors take a plain GUID or numeric id.
        /// SystemNotes, Links, PanelByName, GetModuleDetailID and FirmwareUpdateOverUnattended take
        /// an ArrayList, and LockPanel, UnlockPanel and DefaultDat take a typed object.
        /// EnterpriseAccounts, User, User_UserGrp, Holiday and UserGroup take SQL clause text. A
        /// key of the wrong shape fails in the casts or conversions of the switch, which sits
        /// outside the try below, so that exception reaches the caller unwrapped.
        /// </summary>
        public object GetRecord(DataType eDataType, object oKey)
        {
            // Stays empty for selectors served by a stored procedure; only the text-command paths
            // in the execution stage read it.
            string sCommand = "";
            // Holds the row count from whichever Fill or procedure ran; every path that reaches
            // the zero-row check replaces the -1 start.
            int m_iUserCount = -1;
            // Stays null for selectors whose result is returned as a row, table or scalar, because
            // only the remaining selectors reach LoadData.
            IData iData = null;
            // A new DataSet per call, so rows from an earlier lookup never leak into this result;
            // each fill path leaves its rows in Tables[0].
            DataSet m_oDataSet = new DataSet("oDataSet");


            #region  Building the Query

            switch (eDataType)
            {
                case DataType.Operator:  
                    // Operator lookups by GUID use a text query even on SQL Server, so they go
                    // through the general text branch of the execution stage.
                    sCommand = "SELECT * FROM Operator WHERE GUID = '" + EscapeSqlLiteral(oKey) + "'";
                    iData = COperatorData.Create();
                    break;
                
                case DataType.OperatorName:  
                    // On SQL Server the user name goes to a stored procedure that fills m_oDataSet
                    // here, and the execution stage skips this selector. On OLE DB the name's
                    // quotes are doubled directly, which throws on a null key where
                    // EscapeSqlLiteral would not.
                    if (CGlobalSettings.DBTypeSQL)
                        m_iUserCount = ExecuteProcedure("NET_GetOperatorFieldforUser", oKey.ToString(), ref m_oDataSet,255);
                    else
                        sCommand = "SELECT * FROM Operator WHERE UserName = '" + oKey.ToString().Replace("'", "''") + "'";
                    iData = COperatorData.Create();
                    break;
                
                case DataType.TimeWindow:   
                    // Same split as OperatorName; the OLE DB text aliases GUID as KeyValue.
                    if (CGlobalSettings.DBTypeSQL)
                        m_iUserCount = ExecuteProcedure("NET_GetTimeWindowInfo", oKey.ToString(), ref m_oDataSet,100);
                    else
                        sCommand = " SELECT GUID as KeyValue,Name,StartTime as StartTime,StopTime,Status,Type,Description,DayOfWeek FROM TimeWindows WHERE GUID = '" + EscapeSqlLiteral(oKey) + "'";
                    iData = CTimeWindowData.Create();
                    break;

                case DataType.History:  
                    // The OLE DB query right-joins Panel, so a history row with no matching panel
                    // is still returned, with PanelType null.
                    if (CGlobalSettings.DBTypeSQL)
                        m_iUserCount = ExecuteProcedure("NET_GetHistoryInfo", oKey.ToString(), ref m_oDataSet,255);
                    else
                        sCommand = "SELECT History.*, History.GUID as KeyValue, Panel.PanelType FROM Panel RIGHT JOIN History ON Panel.GUID = History.PanelGUID WHERE History.GUID = '" + EscapeSqlLiteral(oKey) + "'";
                    iData = CHistoryData.Create();
                    break;

                case DataType.Account:  
                    // The OLE DB query left-joins WorkList and PanelNotes, so a panel without a
                    // work item or note still yields a row with those columns null. Only notes
                    // with NoteTypeID 2 join, and only the first resulting row is loaded.
                    if (CGlobalSettings.DBTypeSQL)
                        m_iUserCount = ExecuteProcedure("NET_GetPanelAccountRecord", oKey.ToString(), ref m_oDataSet,255);
                    else
                        sCommand = "SELECT Panel.*, PanelTypes.PanelSource, PanelTypes.Name AS Type, WorkList.GUID AS WorkListGUID, WorkList.TimeWindowGUID, WorkList.ProcessDate, WorkList.Priority, WorkList.ActionMask, WorkList.Status, PanelNotes.Memo FROM ((Panel LEFT JOIN WorkList ON Panel.GUID = WorkList.PanelGUID) INNER JOIN PanelTypes ON Panel.PanelType = PanelTypes.PanelTypeID) LEFT JOIN PanelNotes ON (Panel.GUID = PanelNotes.PanelGUID AND PanelNotes.NoteTypeID = 2) WHERE (Panel.GUID='" + EscapeSqlLiteral(oKey) + "');";
                    iData = CAccountData.Create();
                    break;
                
                case DataType.Activity:
                    if (CGlobalSettings.DBTypeSQL)
                        m_iUserCount = ExecuteProcedure("NET_GetActivityInfo", oKey.ToString(), ref m_oDataSet,255);
                    else
                        sCommand = "SELECT * FROM Activity WHERE GUID = '" + EscapeSqlLiteral(oKey) + "'";
                    iData = CActivityData.Create();
                    break;

                case DataType.SystemNotes:
                    // Element 0 is the panel GUID and element 1 the note type id; both must be
                    // present.
                    ArrayList alData = (ArrayList)oKey;
                    // On SQL Server both values go to the procedure as string parameters. On OLE
                    // DB element 1 must convert to a whole number, so "3" works, while "abc"
                    // throws FormatException outside the try.
                    if (CGlobalSettings.DBTypeSQL)
                    {
                        // The command object is replaced here and stays on the instance after the
                        // call returns.
                        m_oSQLServerCommand = new SqlCommand("NET_GetPanelNotes", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = this.DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerCommand.Parameters.Add("@guid", SqlDbType.NVarChar, 255).Value = alData[0].ToString();
                        m_oSQLServerCommand.Parameters.Add("@noteid", SqlDbType.NVarChar, 100).Value = alData[1].ToString();
                        // A fresh adapter wraps the new command; Fill opens and closes a closed
                        // connection itself and returns the number of rows added.
                        m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                        m_iUserCount = m_oSQLServerDataAdapter.Fill(m_oDataSet);
                    }
                    else
                        sCommand = "SELECT * FROM PanelNotes WHERE PanelGUID = '" + alData[0].ToString().Replace("'", "''") + "' AND NoteTypeID = " + Convert.ToInt64(alData[1]).ToString() + ";";
                    iData = CSystemNotesData.Create();
                    break;

                case DataType.Links:  
                    // Element 0 is the link caption and the optional element 1 an operator GUID;
                    // any elements after index 1 are ignored.
                    ArrayList alDataLink = (ArrayList)oKey;
                    // Both providers build the same text, except that on SQL Server the caption
                    // literal carries the N prefix so it is compared as Unicode.
                    if (CGlobalSettings.DBTypeSQL)
                    {
                        // With only a caption, the link of that caption belonging to any operator
                        // matches, and the first row returned is the one loaded.
                        if (alDataLink.Count == 1)
                            sCommand = "SELECT * FROM OperatorLinks WHERE Caption = N'" + alDataLink[0].ToString().Replace("'", "''") + "'";
                        else
                            sCommand = "SELECT * FROM OperatorLinks WHERE Caption = N'" + alDataLink[0].ToString().Replace("'", "''") + "' AND OperatorGUID = '" + alDataLink[1].ToString().Replace("'", "''") + "'";
                    }
                    else
                    {
                        if (alDataLink.Count == 1)
                            sCommand = "SELECT * FROM OperatorLinks WHERE Caption = '" + alDataLink[0].ToString().Replace("'", "''") + "'";
                        else
                            sCommand = "SELECT * FROM OperatorLinks WHERE Caption = '" + alDataLink[0].ToString().Replace("'", "''") + "' AND OperatorGUID = '" + alDataLink[1].ToString().Replace("'", "''") + "'";
                    }
                    iData = CLinksData.Create();
                    break;
                case DataType.Enterprise:
                    // Numeric keys pass through Convert.ToInt64, so a key of "12" yields EntId=
                    // 12, and a non-numeric key throws before any query runs.
                    sCommand = "SELECT * FROM Enterprise WHERE EntId= " + Convert.ToInt64(oKey).ToString();
                    iData = CEnterpriseData.Create();
                    break;
                case DataType.EnterpriseAccounts:
                    // The key text is appended after the joins untouched, so it must carry any
                    // WHERE clause; an empty key returns every panel, of which only the first row
                    // is loaded. Unlike Account, PanelTypes is left-joined here and PanelNotes has
                    // no note-type filter.
                    sCommand = "SELECT Panel.*, PanelTypes.PanelSource, PanelTypes.Name AS Type, WorkList.GUID AS WorkListGUID, WorkList.TimeWindowGUID, WorkList.ProcessDate, WorkList.Priority, WorkList.ActionMask, WorkList.Status, PanelNotes.Memo FROM ((Panel LEFT JOIN WorkList ON Panel.GUID = WorkList.PanelGUID) LEFT JOIN PanelTypes ON Panel.PanelType = PanelTypes.PanelTypeID) LEFT JOIN PanelNotes ON Panel.GUID = PanelNotes.PanelGUID " + oKey.ToString();
                    iData = CAccountData.Create();
                    break;
                case DataType.User:
                    // As with EnterpriseAccounts, the key is appended as raw SQL after the table
                    // name, not as an escaped value.
                    sCommand = "SELECT * FROM Users " + oKey.ToString();
                    iData = CUserData.Create();
                    break;
                case DataType.User_UserGrp:
                    // User_UserGrp and UserGroup build the same query shape and load the same
                    // object type.
                    sCommand = "SELECT * FROM UserGroup " + oKey.ToString();
                    iData = CUserGroupData.Create();
                    break;
                case DataType.Holiday:
                    sCommand = "SELECT * FROM Holiday " + oKey.ToString();
                    iData = CHolidayData.Create();
                    break;
                case DataType.Schedule:
                    sCommand = "SELECT * FROM Schedule WHERE SkdId =  " + Convert.ToInt64(oKey).ToString() ;
                    iData = CScheduleData.Create();
                    break;
                case DataType.UserGroup:
                    sCommand = "SELECT * FROM UserGroup " + oKey.ToString();
                    iData = CUserGroupData.Create();
                    break;
                case DataType.PnlActs:
                    // On OLE DB only rows with AreaNumber 1 are read; on SQL Server the procedure
                    // receives just the panel GUID.
                    if (CGlobalSettings.DBTypeSQL)
                        m_iUserCount = ExecuteProcedure("NET_GetPanelAccounts", oKey.ToString(), ref m_oDataSet, 255);
                    else
                        sCommand = "SELECT * FROM tPnlActs Where AreaNumber = 1 AND PanelGUID =  '" + EscapeSqlLiteral(oKey) + "'";
                                    iData = CPnlAcctsData.Create();
                    break;

                case DataType.PnlActsWithNullForB465: 
                    if (CGlobalSettings.DBTypeSQL)
                        m_iUserCount = ExecuteProcedure("NET_GetPanelAccounts", oKey.ToString(), ref m_oDataSet, 255);
                    else
                        sCommand = "SELECT * FROM tPnlActs Where AreaNumber = 1 AND PanelGUID =  '" + EscapeSqlLiteral(oKey) + "'";
                    // Differs from PnlActs only in setting AccountID to an empty string on the new
                    // object before LoadData runs.
                    iData = CPnlAcctsData.Create();
                    ((CPnlAcctsData)iData).AccountID = string.Empty;
                    break;

                case DataType.PanelByName:
                    // Element 0 is the panel name and element 1 the category. The left join keeps
                    // panels with no work item, and only three columns are selected.
                    ArrayList alDataPanel = (ArrayList)oKey;
                    sCommand = "SELECT Panel.GUID, PIFDataFile, WorkList.GUID AS WorkListGUID FROM (Panel LEFT JOIN WorkList ON Panel.GUID = WorkList.PanelGUID) where Name = '" + alDataPanel[0].ToString().Replace("'", "''") + "' AND Category = '" + EscapeSqlLiteral(alDataPanel[1]) + "'";
                    iData = CPanelSelectedFieldsData.Create();
                    break;

                case DataType.UOM_PanelSettings:
                    sCommand = "SELECT * FROM UOM_PnlSettings WHERE GUID = '" + EscapeSqlLiteral(oKey) + "'";
                    iData = CUOMData.Create();
                    break;

                case DataType.tblVersion:
                    // No filter, so the first row of the table is what gets loaded.
                    sCommand = "SELECT * FROM tblVersion";
                    iData = CVersionData.Create();
                    break;

                case DataType.tblActivityLogSize:
                    // This selector always goes to SQL Server, whatever DBTypeSQL says, and reads
                    // the whole table through a procedure that takes the table name.
                    m_oSQLServerCommand = new SqlCommand("NET_GetAllFields", m_oSQLServerConnection);
                    m_oSQLServerCommand.CommandTimeout = this.DBCommandTimeout;
                    m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                    m_oSQLServerCommand.Parameters.Add("@tablename", SqlDbType.NVarChar, 100).Value = "tblActivityLogSize";
                    m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                    m_iUserCount = m_oSQLServerDataAdapter.Fill(m_oDataSet);
                    iData = CActivityLogSize.Create();
                    break;

                case DataType.LockPanel:
                    // The key's PanelGUID selects the row; the result is loaded into a new
                    // CLockPanel, not into the key object.
                    CLockPanel lockPanel = (CLockPanel)oKey;
                    sCommand = "Select * from LockPanel where PanelGUID ='" + EscapeSqlLiteral(lockPanel.PanelGUID) + "'";
                    iData = CLockPanel.Create();
                    break;

                case DataType.UnlockPanel:
                    // Same pattern as LockPanel, with a CUnlockPanel as both key and result type.
                    CUnlockPanel unlockPanel = (CUnlockPanel)oKey;
                    sCommand = "Select * from UnlockPanel where PanelGUID ='" + EscapeSqlLiteral(unlockPanel.PanelGUID) + "'";
                    iData = CUnlockPanel.Create();
                    break;

                case DataType.DefaultDat:
                    CDefaultDat defaultDat = (CDefaultDat)oKey;
                    // PanelTypeID is appended without quotes, so it is matched as a number, while
                    // the PIF data file name is an escaped literal.
                    sCommand = "Select * from DefaultDAT where PIFDATAFILE = '" + EscapeSqlLiteral(defaultDat.PIFDataFile) + "' and PanelTypeID=" + defaultDat.PanelTypeID.ToString();
                    iData = CDefaultDat.Create();
                    break;

                case DataType.LocalFirmwares:
                    // The comma join on GroupID=Module_ID pairs each local firmware with its
                    // module details, putting both tables' columns into one row.
                    sCommand = "select l.*,m.* from localfirmwares l," +
                        "Module_Details m where GroupID=Module_ID and GUID =  '" + EscapeSqlLiteral(oKey) + "'";
                   iData = CFirmwareData.Create(); 
                    break;

                case DataType.PanelModemData:
                    // No data object is created; the execution stage returns the first DataRow
                    // instead.
                    sCommand = "Select * from ModemGroup where GroupId =  '" + EscapeSqlLiteral(oKey) + "'";
                    break;

                case DataType.CustomText:
                    // No filter; only the first row's three CustomText columns are loaded.
                    sCommand = "Select CustomText1,CustomText2,CustomText3 from CustomTextDetails";
                    iData = ReportsCustomText.Create();
                    break;

                case DataType.PanelCellularData:
                    // Runs on SQL Server regardless of DBTypeSQL and returns from inside the
                    // switch, so neither the zero-row exception nor the catch handlers below
                    // apply.
                    m_oSQLServerCommand = new SqlCommand("NET_GetPanelCellularData", m_oSQLServerConnection);
                    m_oSQLServerCommand.CommandTimeout = this.DBCommandTimeout;
                    m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                    m_oSQLServerCommand.Parameters.Add("@guid", SqlDbType.NVarChar, 38).Value = Convert.ToString(oKey);
                    m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                    m_iUserCount = m_oSQLServerDataAdapter.Fill(m_oDataSet);
                    // An empty result yields null instead of NoRecordException; otherwise the
                    // whole first table is returned.
                    if (m_oDataSet != null 
                        && m_oDataSet.Tables[0] != null
                        && m_oDataSet.Tables[0].Rows != null
                        && m_oDataSet.Tables[0].Rows.Count > 0)
                        return(m_oDataSet.Tables[0]);
                    else
                        return null;
                case DataType.AccountPanelMapping:
                    // Same procedure pattern as PanelCellularData, keyed by account GUID and
                    // returning the table or null.
                    m_oSQLServerCommand = new SqlCommand("NET_GETAccountPanelMapping", m_oSQLServerConnection);
                    m_oSQLServerCommand.CommandTimeout = this.DBCommandTimeout;
                    m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                    m_oSQLServerCommand.Parameters.Add("@AccountGUID", SqlDbType.NVarChar, 38).Value = Convert.ToString(oKey);
                    m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                    m_iUserCount = m_oSQLServerDataAdapter.Fill(m_oDataSet);
                    if (m_oDataSet != null
                        && m_oDataSet.Tables[0] != null
                        && m_oDataSet.Tables[0].Rows != null
                        && m_oDataSet.Tables[0].Rows.Count > 0)
                        return (m_oDataSet.Tables[0]);
                    else
                        return null;
                case DataType.GetLoggedUserAuthorityLevel:
                    // Returns only the first row of the result, or null when the procedure finds
                    // none.
                    m_oSQLServerCommand = new SqlCommand("NET_GetLoggedUserAuthorityLevel", m_oSQLServerConnection);
                    m_oSQLServerCommand.CommandTimeout = this.DBCommandTimeout;
                    m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                    m_oSQLServerCommand.Parameters.Add("@GUID", SqlDbType.NVarChar, 50).Value = oKey.ToString();
                    m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                    m_iUserCount = m_oSQLServerDataAdapter.Fill(m_oDataSet);
                    if (m_oDataSet != null
                        && m_oDataSet.Tables[0] != null
                        && m_oDataSet.Tables[0].Rows != null
                        && m_oDataSet.Tables[0].Rows.Count > 0)
                        return (m_oDataSet.Tables[0].Rows[0]);
                    else
                        return null;
                case DataType.GetAuthorityLevels:
                    // The ID list picks a fixed set of tSecurity settings; the full table of
                    // SettingName and MinLevel pairs is returned.
                    sCommand = "Select SettingName, MinLevel from tSecurity Where ID in (36,40,43,44,45,46,6,53)";
                    break;

                case DataType.GetAuthLevelForOperatorGUID:
                    // One of three scalar selectors: the execution stage returns the first cell as
                    // a string, or a boxed -1 when no row matches.
                    sCommand = "select AuthorityLevel from Operator where GUID= '" + EscapeSqlLiteral(oKey) + "'";
                    break;

                case DataType.PanelType:
                    sCommand = "Select PanelType from Panel Where GUID = '" + EscapeSqlLiteral(oKey) + "'";                    
                    break;

                case DataType.GetModuleDetailID:
                    ArrayList keyList = (ArrayList)oKey;
                    // Both elements are trimmed before escaping, so " ABC " matches ABC; the first
                    // Module_ID found comes back as a string.
                    sCommand = "Select Module_ID from Module_Details Where Firmware_Type = '" + keyList[0].ToString().Trim().Replace("'", "''") +
                        "' AND Firmware_Sub_Type = '" + keyList[1].ToString().Trim().Replace("'", "''") + "'";                    
                    break;
                case DataType.GetModuleDetailsForGivenID:
                    // Module_ID is compared as a quoted literal, and the first matching DataRow is
                    // returned.
                    sCommand = "Select * from Module_Details Where Module_ID = '" + EscapeSqlLiteral(oKey) + "'";
                    break;

                case DataType.GetPanelType:
                    // Convert.ToInt32 limits the key to the Int32 range; the first matching row is
                    // returned as a DataRow.
                    sCommand = "select * from paneltypes where paneltypeid= " + Convert.ToInt32(oKey).ToString();                    
                    break;

                case DataType.OperatorExists: 
                    // TOP 1 caps the result at one row; a missing operator surfaces as
                    // NoRecordException, not as null or false.
                    sCommand = "SELECT TOP 1 [GUID] AS OperatorGUID FROM Operator WHERE GUID = '" + EscapeSqlLiteral(oKey) + "'";
                    break;

                case DataType.CIAMOperator:
                    // The name and password pair comes back as a DataTable of at most one row.
                    sCommand = "SELECT TOP 1 UserName,Password FROM Operator WHERE CIAMGlobalGUID = '" + EscapeSqlLiteral(oKey) + "'";
                    break;

                case DataType.GetPanelNameByGuid:
                    sCommand = "Select Name, ProductID from Panel Where GUID = '" + EscapeSqlLiteral(oKey) + "'";
                    break;
                case DataType.PanelCloudData:
                    // Unlike the other text queries, this one passes the GUID as a parameter and
                    // runs at once, ignoring DBTypeSQL. The left joins keep the panel row even
                    // without cloud or mapping data, leaving nulls in those columns.
                    m_oSQLServerCommand = new SqlCommand("SELECT PanelCloudData.CloudID AS PanelCloudID, APM.PanelID AS PanelProductID FROM (Panel LEFT JOIN PanelCloudData ON Panel.GUID = PanelCloudData.PanelGUID) LEFT JOIN AccountPanelMapping APM ON Panel.GUID = APM.AccountGUID WHERE Panel.GUID = @guid", m_oSQLServerConnection);
                    m_oSQLServerCommand.CommandTimeout = this.DBCommandTimeout;
                    m_oSQLServerCommand.Parameters.Add("@guid", SqlDbType.NVarChar, 38).Value = Convert.ToString(oKey);
                    m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                    m_iUserCount = m_oSQLServerDataAdapter.Fill(m_oDataSet);
                    // Zero rows give null, with no exception, because this returns before the
                    // execution stage.
                    return m_iUserCount > 0 ? m_oDataSet.Tables[0].Rows[0] : null;
                case DataType.PIFUpgradeFailedAccounts:
                    sCommand = "SELECT * FROM PIFUpgrade_Failed_Panel_Records WHERE GUID = '" + EscapeSqlLiteral(oKey) + "'";
                    break;
                case DataType.FirmwareUpdateOverUnattended:
                    // Element 0 is the panel GUID and element 1 the firmware group id, which must
                    // convert to Int64.
                    ArrayList unattendedFirmwareParams = (ArrayList)oKey;
                    // {0} receives the group id and {1} the escaped GUID. The subquery adds, as
                    // Payload, the LocalFirmwares data for the panel's TargetPanelFirmware version
                    // within that group, or NULL when none matches.
                    sCommand = string.Format("SELECT Name, PanelType, RomRevision, TempPassCode, UnattendedStatus, UnattendedPanelFirmwareUpdateEnabled, CurrentPanelFirmware, TargetPanelFirmware, (SELECT LF.data from LocalFirmwares as LF WHERE LF.Version = TargetPanelFirmware AND LF.GroupID = {0}) As Payload From Panel as PA WHERE PA.GUID = '{1}'", Convert.ToInt64(unattendedFirmwareParams[1]), EscapeSqlLiteral(unattendedFirmwareParams[0]));
                    break;
                

            }

            #endregion  

            #region  Query Execution 

            // Only the execution stage is guarded; errors raised in the switch above went straight
            // to the caller.
            try
            {
                // OLE DB mode sends the built text through the shared OleDb command and adapter.
                // Their connection must already be open, because ExecuteNonQuery, unlike Fill,
                // does not open it.
                if (CGlobalSettings.DBTypeSQL == false)
                {
                    m_oOleDbServerCommand.CommandType = CommandType.Text;
                    m_oOleDbServerCommand.CommandText = sCommand;
                    m_oOleDbServerDataAdapter.SelectCommand = m_oOleDbServerCommand;
                    m_oOleDbServerDataAdapter.SelectCommand.ExecuteNonQuery();
                    m_iUserCount = m_oOleDbServerDataAdapter.Fill(m_oDataSet);
                    // The three scalar selectors return here, before the zero-row check. A
                    // matching cell becomes a string, so an AuthorityLevel of 3 yields "3", and no
                    // rows yields a boxed -1 instead of an exception.
                    if (eDataType == DataType.GetAuthLevelForOperatorGUID || eDataType == DataType.PanelType || eDataType == DataType.GetModuleDetailID)
                        return (m_iUserCount > 0 ? (object)m_oDataSet.Tables[0].Rows[0][0].ToString() : -1);
                }
                else if (eDataType != DataType.PnlActsWithNullForB465 && eDataType != DataType.PnlActs && eDataType != DataType.Account && eDataType != DataType.OperatorName && eDataType != DataType.Activity && eDataType != DataType.History && eDataType != DataType.TimeWindow && eDataType != DataType.SystemNotes && eDataType != DataType.tblActivityLogSize && eDataType != DataType.GetAuthLevelForOperatorGUID && eDataType != DataType.PanelType && eDataType != DataType.GetModuleDetailID)
                {
                    // SQL Server text path for every selector not already filled by a procedure
                    // above or handled by the scalar branch below. It reuses the adapter held on
                    // the instance and only points it at the updated command.
                    m_oSQLServerCommand.CommandType = CommandType.Text;
                    m_oSQLServerCommand.CommandText = sCommand;
                    m_oSQLServerDataAdapter.SelectCommand = m_oSQLServerCommand;

                    m_iUserCount = m_oSQLServerDataAdapter.Fill(m_oDataSet);
                }
                else if (eDataType == DataType.GetAuthLevelForOperatorGUID || eDataType == DataType.PanelType || eDataType == DataType.GetModuleDetailID)
                {
                    // Scalar selectors on SQL Server get a new adapter over the shared command and
                    // return like their OLE DB counterparts: the first cell as a string, or a
                    // boxed -1.
                    m_oSQLServerCommand.CommandType = CommandType.Text;
                    m_oSQLServerCommand.CommandText = sCommand;
                    m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);

                    m_iUserCount = m_oSQLServerDataAdapter.Fill(m_oDataSet);
                    if (m_oDataSet != null
                        && m_oDataSet.Tables[0] != null
                        && m_oDataSet.Tables[0].Rows != null
                        && m_oDataSet.Tables[0].Rows.Count > 0)
                        return (m_oDataSet.Tables[0].Rows[0][0].ToString());
                    else
                        return -1;
                }

                // Zero rows from any remaining path, procedure or text query alike, are reported
                // as NoRecordException with a localized message.
                if (m_iUserCount == 0)
                {
                    throw new NoRecordException(this.m_oResourceManger.GetResourceString("R5M_EXCEPTION_3","No records found in the database."));
                }

                // These selectors, and OperatorExists below, return the first DataRow as is; any
                // further rows are ignored.
                if(eDataType == DataType.PanelModemData || 
                    eDataType == DataType.GetModuleDetailsForGivenID ||
                    eDataType == DataType.GetPanelType ||
                    eDataType == DataType.GetPanelNameByGuid)
                    return (m_oDataSet.Tables[0].Rows[0]);

                else if (eDataType == DataType.OperatorExists)
                    return (m_oDataSet.Tables[0].Rows[0]);

                else if(eDataType == DataType.GetAuthorityLevels ||
                    eDataType == DataType.CIAMOperator ||
                    eDataType == DataType.PIFUpgradeFailedAccounts ||
                    eDataType == DataType.FirmwareUpdateOverUnattended)
                    return(m_oDataSet.Tables[0]);
                

               
                // Every other selector loads the first row into the typed object created by the
                // switch; rows beyond the first are ignored.
                iData.LoadData(m_oDataSet.Tables[0].Rows[0]);

                return (iData);
            }
            catch (RAMV.ExceptionHandler.NoRecordException)
            {
                // The no-rows exception is caught and rethrown with the same message, which keeps
                // the general handler below from wrapping it.
                throw new NoRecordException(this.m_oResourceManger.GetResourceString("R5M_EXCEPTION_3","No records found in the database."));
            }
            catch (Exception oError)
            {
                // Any other failure in the execution stage, such as a provider error during Fill,
                // surfaces as DBChangeFailedException with the original as its inner exception.
                throw new RAMV.ExceptionHandler.DBChangeFailedException(this.m_oResourceManger.GetResourceString("R5M_EXCEPTION_15","Database change failed."), oError);
            }

            #endregion
        }

        // Doubles single quotes so a value can sit inside a quoted SQL literal.
        private static string EscapeSqlLiteral(object oValue)
        {
            // A null value becomes an empty literal instead of an exception; a value such as
            // O'Brien becomes O''Brien.
            if (oValue == null)
                return string.Empty;
            return oValue.ToString().Replace("'", "''");
        }

    }
    #endregion
    }
