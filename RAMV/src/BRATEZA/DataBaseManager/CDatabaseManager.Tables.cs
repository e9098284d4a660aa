/*
 * Reads rows from the application database into a DataTable and counts rows, with the query text
 * chosen by a TableType value. GetDataTable either builds SQL text and runs it through the shared
 * fill at its end, or runs a named SQL Server stored procedure at once. The engine is picked by
 * CGlobalSettings.DBTypeSQL: SQL Server through the SqlClient fields, otherwise the OLE DB server
 * fields. One case instead uses the OLE DB local fields. All methods reuse the same command and
 * adapter fields instead of creating their own, so each call resets the command type, text and
 * parameters it needs. Failures inside the try blocks reach callers as DBChangeFailedException
 * with the original exception inside.
 */
using BRATEZA.ApplicationControlSetting;
using BRATEZA.DataStorage;
using BRATEZA.ExceptionHandler;
using BRATEZA.GlobalSettings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using System.Xml.XPath;

namespace BRATEZA.DataBaseManager
{
    public partial class CDatabaseManager
    {
        #region Common Public Methods
        /// <summary>
        //(Overloaded)
        /// This function is used to get different type of data tables. 
        /// </summary>
        /// <param name="eTableType">Required Table Type Enumerator</param>
        /// <returns>Required Table Data</returns>
        /// <Returns>Datatable with the required result</Returns>
        public DataTable GetDataTable(TableType eTableType)
        {

            // Every path fills this one DataSet, and the method returns its first table, so each
            // query must yield at least one result set.
            DataSet _oDataSet = new DataSet("DataSet");

            // Stays empty until a case assigns SQL text, and is only sent to the database in the
            // try block after the switch.
            string _sSQLStatement = "";
            // Only the PanelModemStrings case sets this; it sends the statement to the local OLE
            // DB command instead of the server.
            bool _IsLocalDB = false;

            // Each case takes one of three routes. Most only store SQL text and break.
            // PanelFilter_PanelName and PanelFilter_AcctNo fill the DataSet from a stored
            // procedure on SQL Server. Six cases run a stored procedure and return at once.
            switch (eTableType)
            {
                case TableType.OperatorWSCredentials:
                    _sSQLStatement = "select * from OperatorWSCredentials";
                    break;

                case TableType.WebServices:
                    _sSQLStatement = "select * from WebServices";
                    break;

                case TableType.OperatorProxyCredentials:
                    _sSQLStatement = "select * from OperatorProxyCredentials";
                    break;

                case TableType.Panel_Top_Row:
                    // TOP 1 has no ORDER BY, so the row returned is whichever one the database
                    // yields first, not a fixed one.
                    _sSQLStatement = "select top 1 [GUID] AS AccountID from Panel";
                    break;

                // Lists user panels (Category 'U') with their work list, type, product mapping,
                // account, first cellular record, unit settings and cloud state. LEFT JOINs keep
                // panels that lack those rows; only PanelTypes is an INNER JOIN, so a panel whose
                // PanelType has no PanelTypes row is left out. The WHERE clause keeps area 1 or 0
                // account rows, and also panels with no tPnlActs row at all, since the LEFT JOIN
                // then gives a NULL AreaNumber.
                case TableType.PanelAccount:
                    {
                        // The derived PanelCellularData table numbers each panel's cellular rows
                        // by PanelCellularID and keeps row 1, so a panel with several cellular
                        // records still gives one row. The Cloud CASE is checked in order: the two
                        // dbo.SplitString tests on the ROM revision (1.99 for PanelTypeID 83, 3.02
                        // for other types) come first. IsRegistered and IsConnected then choose
                        // On-Line, Off-Line or Unregistered. IPaddress is the trimmed text before
                        // the first comma of TempPassCode, e.g. "abc ,123" gives "abc".
                        string strSql =
                      @" SELECT Panel.GUID as KeyValue, Panel.Name, PanelTypes.Name AS PanelType,PanelTypes.IsCellularSupported,PanelTypes.CellularCount,PanelTypes.IsCloudSupported, tPnlActs.AccountID, Panel.Description, Panel.Contact, Panel.ROMRevision, Panel.UnattendedStatus, Panel.PanelType AS PanelTypeID, Panel.Address,Panel.City,Panel.State,Panel.ZipCode, Panel.CreateDate,Panel.LastModified,Panel.LastCommunication, Panel.VoicePhone,Panel.Dataphone,Panel.Template,Panel.Active, Panel.Locked,Panel.ModemID,Panel.TempPassCode,Panel.Category, Panel.LastReceive,Panel.LastSend,Panel.EncryptionType,Panel.UnattendedStatus, Panel.ZoneOffset,Panel.EncryptionKeyID,Panel.DatalockID,Panel.EntId,Panel.ConnectionType, WorkList.GUID AS WorkListGUID, WorkList.TimeWindowGUID, WorkList.ProcessDate, WorkList.Priority, WorkList.ActionMask ,WorkList.ActionMask as PanelSyncOption,WorkList.ActionMask as HistoryRetrievalOption,WorkList.ActionMask as SetPointer, WorkList.ActionMask as SetDateTime, WorkList.Status ,PanelCellularData.MEID as CellularMEID,PanelCellularData.PhoneNumber as CellularPhone,PanelCellularData.IPAddress as CellularIPAddress,PanelCellularData.Port as CellularPort,PanelCellularData.UseVPN as CellularUseVPN,PanelCellularData.Description as Description,PanelCellularData.SimpleName,PanelCellularData.DataPlanName as DataPlanName,PanelCellularData.DataPlanMax as DataMax,PanelCellularData.SMSMax as SMSMax,PanelCellularData.DataPlanID,UOM_PnlSettings.ActionMask, UOM_PnlSettings.ZoneOffset as UOMZoneOffset, APM.PanelID as PanelProductID ,CASE WHEN PanelTypes.PanelTypeID=83 AND Panel.RomRevision!='' AND PanelTypes.isCloudSupported=1 AND dbo.SplitString(Panel.RomRevision,'.',1.99)=1 THEN 'Not supported' WHEN PanelTypes.PanelTypeID<>83 AND Panel.RomRevision!='' AND PanelTypes.isCloudSupported=1 AND dbo.SplitString(Panel.RomRevision,'.',3.02)=1 THEN 'Not supported' WHEN PanelTypes.isCloudSupported=1 AND IsRegistered=1 AND IsConnected=1 THEN 'On-Line' WHEN PanelTypes.isCloudSupported=1 AND IsRegistered=1 AND IsConnected=0 THEN 'Off-Line' WHEN PanelTypes.isCloudSupported=1 AND IsRegistered=0 AND IsConnected=0 THEN 'Unregistered' WHEN PanelTypes.isCloudSupported=0 THEN'Not supported' ELSE 'Unregistered' END  AS Cloud,ISNULL(Convert(varchar(50),APM.LicenseExpiration),'') AS Date ,rtrim(ltrim(Substring(Panel.TempPassCode,1,charindex(',',Panel.TempPassCode)-1))) as IPaddress ,Panel.Destinationpath1 as PanelDestination ,Panel.is_remote_user_supported
                        FROM ((Panel LEFT JOIN WorkList ON Panel.GUID = WorkList.PanelGUID)  INNER JOIN PanelTypes ON Panel.PanelType = PanelTypes.PanelTypeID ) LEFT JOIN Accountpanelmapping APM ON Panel.GUID=APM.AccountGUID LEFT JOIN tPnlActs ON Panel.GUID = tPnlActs.PanelGUID LEFT JOIN (select * from (select *, ROW_NUMBER() over (partition by PanelGUID order by PanelCellularID) as CellularRowNo from PanelCellularData) as CellularRows where CellularRowNo = 1) as PanelCellularData  ON Panel.GUID =PanelCellularData.PanelGUID LEFT JOIN UOM_PnlSettings on panel.GUID=UOM_PnlSettings.GUID LEFT JOIN PanelCloudData on panel.GUID=PanelCloudData.PanelGUID
                        WHERE Panel.Category = 'U' AND (tPnlActs.AreaNumber = 1 OR tPnlActs.AreaNumber Is Null Or tPnlActs.AreaNumber = 0)";

                        // WorkList.ActionMask appears under five column names in this statement,
                        // so each option column holds the same mask value.
                        _sSQLStatement = strSql;
                    }
                    break;

                case TableType.PanelAccountAll:
                    // Returns every Panel column for user panels, with no joins and no area
                    // filter.
                    _sSQLStatement = "SELECT  * FROM Panel WHERE Panel.Category = 'U'";
                    break;

                case TableType.TemplateAccount:
                    {
                        // Same shape as the PanelAccount query but for templates (Category 'T'),
                        // with no cellular, cloud or product columns. LastModified is selected
                        // twice, once as LastModifiedString.
                        string strSql =
                       @"SELECT Panel.GUID as KeyValue, Panel.Name, PanelTypes.Name AS PanelType, tPnlActs.AccountID, Panel.Description, Panel.Contact, Panel.ROMRevision, Panel.UnattendedStatus, Panel.PanelType AS PanelTypeID, Panel.Address,Panel.City,Panel.State,Panel.ZipCode, Panel.CreateDate,Panel.LastModified As LastModifiedString, Panel.LastModified ,Panel.LastCommunication, Panel.VoicePhone,Panel.Dataphone,Panel.Template,Panel.Active, Panel.Locked,Panel.ModemID,Panel.TempPassCode,Panel.Category, Panel.LastReceive,Panel.LastSend,Panel.EncryptionType,Panel.UnattendedStatus, Panel.ZoneOffset,Panel.EncryptionKeyID,Panel.DatalockID,Panel.EntId,Panel.ConnectionType, WorkList.GUID AS WorkListGUID, WorkList.TimeWindowGUID, WorkList.ProcessDate, WorkList.Priority, WorkList.ActionMask ,WorkList.ActionMask as PanelSyncOption,WorkList.ActionMask as HistoryRetrievalOption,WorkList.ActionMask as SetPointer, WorkList.ActionMask as SetDateTime, WorkList.Status
                        FROM ((Panel LEFT JOIN WorkList ON Panel.GUID = WorkList.PanelGUID) INNER JOIN PanelTypes ON Panel.PanelType = PanelTypes.PanelTypeID )LEFT JOIN tPnlActs ON Panel.GUID = tPnlActs.PanelGUID
                        WHERE Panel.Category = 'T' AND (tPnlActs.AreaNumber = 1 OR tPnlActs.AreaNumber Is Null Or tPnlActs.AreaNumber = 0)";

                        _sSQLStatement = strSql;
                    }
                    break;

                case TableType.AllAccounts:
                    // Lists every panel of both categories with its work list row, sorted by
                    // EntId. The LEFT JOIN keeps panels without a work list, and a panel with
                    // several work list rows appears once per row.
                    _sSQLStatement =
                       "SELECT " +
                       "Panel.PanelID," +
                       "Panel.PanelType," +
                       "Panel.Name," +
                       "Panel.Description," +
                       "Panel.Alias," +
                       "Panel.Address," +
                       "Panel.City," +
                       "Panel.State," +
                       "Panel.ZipCode," +
                       "Panel.Contact," +
                       "Panel.CreateDate," +
                       "Panel.LastModified," +
                       "Panel.Active," +
                       "Panel.LastCommunication," +
                       "Panel.VoicePhone," +
                       "Panel.Dataphone," +
                       "Panel.Template," +
                       "Panel.RomRevision," +
                       "Panel.PIFDataFile," +
                       "Panel.Locked," +
                       "Panel.ModemID," +
                       "Panel.TempPassCode," +
                       "Panel.Category," +
                       "Panel.AccountID," +
                       "Panel.LastReceive," +
                       "Panel.LastSend," +
                       "Panel.TwoFishKey," +
                       "Panel.EncryptionType," +
                       "Panel.UnattendedStatus," +
                       "Panel.ZoneOffset," +
                       "Panel.GUID," +
                       "Panel.EncryptionKeyID," +
                       "Panel.DatalockID," +
                       "Panel.EntId," +
                       "Panel.ConnectionType," +
                       "WorkList.GUID as WorkListGUID," +
                       "WorkList.PanelGUID," +
                       "WorkList.TimeWindowGUID," +
                       "WorkList.ProcessDate," +
                       "WorkList.Priority," +
                       "WorkList.ActionMask," +
                       "WorkList.Status " +
                       "FROM " +
                       "Panel " +
                       "LEFT JOIN " +
                       "WorkList " +
                       "ON " +
                       "WorkList.PanelGUID= Panel.GUID " +
                       "ORDER BY " +
                       "Panel.EntId";
                    break;

                case TableType.Operator:
                    // Operator list without the Password column. AuthorityLevel is selected twice,
                    // once under the alias AuthorityLevelString.
                    _sSQLStatement =
                        "SELECT " +
                        "GUID as KeyValue," +
                        "Name," +
                        "UserName," +
                        "Description," +
                        "Phone," +
                        "Address," +
                        "CreateDate," +
                        "LastModified," +
                        "AuthorityLevel as AuthorityLevelString," +
                        "AuthorityLevel," +
                        "LangID," +
                        "DefaultPanelViewerID," +
                        "HideIntroPages,EnableCloudRefresh,CIAMUserEmailAddress,CIAMGlobalGUID" +
                        " FROM " +
                        "Operator";
                    break;

                case TableType.OperatorDetails:
                    // Like the Operator case but adds Password and leaves out EnableCloudRefresh
                    // and the two CIAM columns.
                    _sSQLStatement =
                        "SELECT " +
                        "GUID as KeyValue," +
                        "Name," +
                        "UserName," +
                        "Password," +
                        "Description," +
                        "Phone," +
                        "Address," +
                        "CreateDate," +
                        "LastModified," +
                        "AuthorityLevel as AuthorityLevelString," +
                        "AuthorityLevel," +
                        "LangID," +
                        "DefaultPanelViewerID," +
                        "HideIntroPages" +
                        " FROM " +
                        "Operator";
                    break;

                case TableType.History:
                    // The INNER JOIN drops history rows whose EventID has no tblHistoryGroupEvents
                    // row. Ordering by CreateDate, then EventDate, then GUID gives ties a stable
                    // order. EventDate is repeated as EventDateStr.
                    _sSQLStatement =
                        "SELECT " +
                        "GUID as KeyValue," +
                        "PanelName," +
                        "EventDate," +
                        "AccountNum," +
                        "AreaNum," +
                        "EventName," +
                        "Details," +
                        "GroupID," +
                       "EventDate As EventDateStr" +
                        " FROM " +
                        "History " +
                        "INNER JOIN " +
                        "tblHistoryGroupEvents " +
                        "ON " +
                        "History.EventID = tblHistoryGroupEvents.EventID " +
                        "ORDER BY CreateDate,EventDate,GUID;";
                    break;

                case TableType.Activity:
                    // Only activity rows whose ID matches an ActivityTypes row are returned,
                    // sorted by CreateDate, which is repeated as CreateDateStr.
                    _sSQLStatement =
                        "SELECT " +
                        "GUID as KeyValue," +
                        "CreateDate," +
                        "Category," +
                        "PanelName," +
                        "PanelType," +
                        "AccountNum," +
                        "[Group]," +
                        "Details," +
                        "CategoryID," +
                        "CreateDate As CreateDateStr" +
                        " FROM " +
                        "Activity " +
                        "INNER JOIN " +
                        "ActivityTypes " +
                        "ON " +
                        "Activity.ID = ActivityTypes.ID" +
                        " ORDER by CreateDate;";
                    break;

                case TableType.TimeWindow:
                    // Time windows keyed by GUID under the alias KeyValue.
                    _sSQLStatement =
                        "SELECT " +
                        "GUID as KeyValue," +
                        "Name," +
                        "StartTime as StartTime," +
                        "StopTime," +
                        "Status," +
                        "Type," +
                        "Description," +
                        "DayOfWeek " +
                        "FROM " +
                        "TimeWindows";
                    break;

                case TableType.SecuritySettings:
                    // Security settings with the minimum level each one needs.
                    _sSQLStatement =
                        "SELECT " +
                        "ID," +
                        "SettingName," +
                        "MinLevel" +
                        " FROM " +
                        "tSecurity";
                    break;

                case TableType.HistoryGroupsEvent:
                    // Every history event group, all columns.
                    _sSQLStatement = "SELECT HistoryEventGroups.* FROM HistoryEventGroups";
                    break;

                case TableType.ActivityTypes:
                    // Restricts activity types to CategoryID 0; the ActivityTypeSettings case
                    // reads the same table unfiltered.
                    _sSQLStatement = "SELECT ActivityTypes.* FROM ActivityTypes WHERE CategoryID=0;";
                    break;

                case TableType.PanelType:
                    // The INNER JOIN on ModemGroup leaves out panel types without a matching
                    // group, and rows come sorted by the group's Order column, bracketed because
                    // Order is a reserved word.
                    _sSQLStatement = "SELECT PanelTypeID, PanelTypes.Name as PanelTypeName, PIFDataFile, PanelSource, PanelTypes.GroupID, IsCellularSupported,CellularCount, IsCloudSupported,ModemGroup.[Order],ProductID FROM PanelTypes INNER JOIN ModemGroup on ModemGroup.GroupID=PanelTypes.GroupID order by [Order];";
                    break;

                case TableType.Modem_Group:
                    // Modem groups in their Order sequence.
                    _sSQLStatement = "select * from modemgroup order by [Order];";
                    break;

                case TableType.Lottery:
                    _sSQLStatement = "SELECT * FROM tblLottery";
                    break;

                case TableType.ActivityTypeSettings:
                    // All activity types without the CategoryID filter used by the ActivityTypes
                    // case.
                    _sSQLStatement = "SELECT * FROM ActivityTypes ;";
                    break;

                case TableType.DatalockSettings:
                    // Data lock entries with their type, value and name.
                    _sSQLStatement =
                        "SELECT " +
                        "ID, Type, Value, Name" +
                        " FROM " +
                        "tblDataLock";

                    break;

                case TableType.EncryptionSettings:
                    // Encryption keys with their name, value and key size.
                    _sSQLStatement =
                        "SELECT " +
                        "ID, Name, Value,KeySize" +
                        " FROM " +
                        "tblEncryptionKey";

                    break;

                case TableType.PanelModemStrings:
                    {
                        // This query runs on the local OLE DB connection, so it does not depend on
                        // DBTypeSQL.
                        _IsLocalDB = true;
                        // Pairs each supported panel type with its modem reset and init strings,
                        // matching ModemStrings.ID to PanelTypeID and sorting by type name.
                        _sSQLStatement = " SELECT SupportedPanels.PanelTypeID, " +
                                    "SupportedPanels.PanelTypeName, " +
                                    "ModemStrings.ResetString, " +
                                    "ModemStrings.InitString " +
                                    "FROM ModemStrings INNER JOIN SupportedPanels " +
                                    "ON ModemStrings.ID = SupportedPanels.PanelTypeID " +
            "ORDER by SupportedPanels.PanelTypeName; ";
                    }
                    break;

                case TableType.ModemStrings:
                    // CommonStrings is joined twice under two names, once for the init string and
                    // once for the reset string of the same DetectString row. Only listed modems
                    // with PanelType 5 are returned; the Yes literal is Access-style boolean
                    // syntax.
                    _sSQLStatement =
                        "SELECT " +
                        "ModemSearch.Name, " +
                        "CommonStrings.InitString, " +
                        "CommonStrings_1.ResetString " +
                        "FROM ((ModemSearch " +
                        "INNER JOIN DetectString " +
                        "ON ModemSearch.ID = DetectString.ModemType) " +
                        "INNER JOIN CommonStrings " +
                        "ON DetectString.InitString = CommonStrings.ID) " +
                        "INNER JOIN CommonStrings AS CommonStrings_1 " +
                        "ON DetectString.ResetString = CommonStrings_1.ID " +
                        "WHERE (((ModemSearch.List)=Yes) AND ((DetectString.PanelType)=5));";
                        break;

                case TableType.PanelNotes:
                    // All panel notes with the GUID of their panel.
                    _sSQLStatement =
                        "SELECT " +
                        "PanelNotes.NoteTypeID, " +
                        "PanelNotes.NoteHeader, " +
                        "PanelNotes.Memo, " +
                        "PanelNotes.PanelGUID " +
                        "FROM PanelNotes";

                    break;

                case TableType.PanelAccounts:
                    // Same three tPnlActs columns as PanelAccountsDSF, but in a different column
                    // order, which sets the column order of the DataTable.
                    _sSQLStatement =
                        "SELECT " +
                        "tPnlActs.AccountID, " +
                        "tPnlActs.AreaNumber, " +
                        "tPnlActs.PanelGUID " +
                        "FROM " +
                        "tPnlActs";
                    break;

                case TableType.PanelAccountsDSF:
                    _sSQLStatement =
                        "SELECT " +
                        "tPnlActs.PanelGUID, " +
                        "tPnlActs.AccountID, " +
                        "tPnlActs.AreaNumber " +
                        "FROM " +
                        "tPnlActs";
                    break;

                case TableType.Enterprise:
                    // Enterprise names and IDs.
                    _sSQLStatement =
                        "SELECT " +
                        "Name,EntId,Description " +
                        "FROM " +
                        "Enterprise;";
                    break;

                case TableType.User:
                    _sSQLStatement =
                        "SELECT " +
                        "*  	" +
                        "FROM " +
                        "Users;";
                    break;
                case TableType.UserGroup:
                    _sSQLStatement =
                        "SELECT  Name FROM UserGroup;";
                    break;

                case TableType.Schedule:
                    _sSQLStatement =
                        "SELECT " +
                        "*  " +
                        "FROM " +
                        "Schedule;";
                    break;

                case TableType.Holiday:
                    _sSQLStatement =
                        "SELECT " +
                         " " +
                        "* " +
                        "FROM " +
                        "Holiday;";
                    break;
                case TableType.AvailablePanels:
                    // Lists user panels with EntId 0; the comma join with PanelTypes drops panels
                    // whose type has no PanelTypes row.
                    _sSQLStatement =
                        @"SELECT Panel.Name, Panel.GUID FROM Panel,PanelTypes WHERE Panel.Category='U' AND Panel.EntId=0 AND Panel.PanelType = PanelTypes.PanelTypeID;";
                    break;
                case TableType.Areas:
                    // Reads the links between user group panel accounts and schedules.
                    _sSQLStatement =
                      @"SELECT
                                UserGrp_PnlActs_Skd_Relation.UsergrpPnlAcctsId,
                                UserGrp_PnlActs_Skd_Relation.SkdId,
                                UserGrp_PnlActs_Skd_Relation.UsergrpPnlAcctsSkdId
                          FROM UserGrp_PnlActs_Skd_Relation";
                    break;

                case TableType.Historys:
                    // Like the History case but without GUID, the string copy or any ordering, so
                    // row order is left to the database.
                    _sSQLStatement =
                        "SELECT " +
                        "PanelName," +
                        "EventDate," +
                        "AccountNum," +
                        "AreaNum," +
                        "EventName," +
                        "Details," +
                        "GroupID " +
                        "FROM " +
                        "History " +
                        "INNER JOIN " +
                        "tblHistoryGroupEvents " +
                        "ON " +
                        "History.EventID = tblHistoryGroupEvents.EventID";
                    break;

                case TableType.HistoryFilter_PanelName:
                    // Distinct panel names found in History, for filter lists; the Activity and
                    // account number cases below follow the same pattern.
                    _sSQLStatement =
                        "SELECT DISTINCT " +
                        "PanelName " +
                        "FROM " +
                        "History ";
                    break;

                case TableType.ActivityFilter_PanelName:
                    _sSQLStatement =
                        "SELECT DISTINCT " +
                        "PanelName " +
                        "FROM " +
                        "Activity ";
                    break;

                case TableType.HistoryFilter_AcctNo:
                    _sSQLStatement =
                        "SELECT DISTINCT " +
                        "AccountNum " +
                        "FROM " +
                        "History ";
                    break;

                case TableType.ActivityFilter_AcctNo:
                    _sSQLStatement =
                        "SELECT DISTINCT " +
                        "AccountNum " +
                        "FROM " +
                        "Activity ";
                    break;
                case TableType.BackUpOperator:
                    {
                        // Backup read of Operator that includes Password and CheckSum, unlike the
                        // Operator and OperatorDetails cases.
                        string strSql =
                        @"Select GUID, OperatorID, Name, Description, Address, City, State, ZipCode, UserName, Password, CreateDate, 
            LastModified, Active, Notes, Phone, AuthorityLevel, BuiltIn, CheckSum, LangID, DefaultPanelViewerID, HideIntroPages, EnableCloudRefresh 
            from Operator";
                        _sSQLStatement = strSql;
                    }
                    break;
                case TableType.BackUpActivity:
                    // Backup reads that copy whole tables with every column.
                    _sSQLStatement =
                        @"SELECT * FROM Activity ";
                    break;
                case TableType.BackUpHistory:
                    _sSQLStatement =
                        @"SELECT * FROM History ";
                    break;
                case TableType.BackUpTimeWindow:
                    _sSQLStatement =
                        @"SELECT * FROM TimeWindows ";
                    break;
                case TableType.WorkListAlerts:
                    // Only the Alert column of the work list alerts.
                    _sSQLStatement = @"SELECT Alert FROM WorkListAlert";
                    break;
                case TableType.LocalFirmwares:
                    // Comma join of local firmwares to module details where GroupID equals
                    // Module_ID; both tables' columns are returned.
                    _sSQLStatement = @"select l.*,m.* from localfirmwares l,Module_Details m where GroupID=Module_ID";
                    break;
                case TableType.UOM_PanelSettings:
                    _sSQLStatement = "SELECT * FROM UOM_PnlSettings ";
                    break;

                case TableType.PanelFilter_PanelName:
                    // With OLE DB this case stores SQL text like the others. With SQL Server it
                    // fills the DataSet at once from a stored procedure, and the shared fill later
                    // skips this type so that result is kept.
                    if (!CGlobalSettings.DBTypeSQL)
                    {
                        _sSQLStatement = "SELECT DISTINCT Name, Panel.PanelType FROM Panel WHERE Panel.Category = 'U'";
                    }
                    else
                    {
                        // This replaces the shared m_oSQLServerCommand with a new stored procedure
                        // command on the same connection. Later text queries therefore reset
                        // CommandType to Text before use.
                        m_oSQLServerCommand = new SqlCommand("NET_DistinctPanelSelection", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        // The adapter field is replaced as well; later text queries on SQL Server
                        // use this new adapter through its SelectCommand.
                        m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                        // This Fill is outside the try block, so a failure here reaches the caller
                        // as the original exception, not as DBChangeFailedException.
                        m_oSQLServerDataAdapter.Fill(_oDataSet);
                    }
                    break;

                case TableType.PanelFilter_AcctNo:
                    // Same split as PanelFilter_PanelName, returning distinct account IDs with
                    // their panel type.
                    if (!CGlobalSettings.DBTypeSQL)
                    {
                        _sSQLStatement = "SELECT DISTINCT AccountID, Panel.PanelType FROM Panel WHERE Panel.Category = 'U'";
                    }
                    else
                    {
                        m_oSQLServerCommand = new SqlCommand("NET_DistinctAccIDSelection", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                        m_oSQLServerDataAdapter.Fill(_oDataSet);
                    }
                    break;
                case TableType.CellularDataPlan:
                    // Runs on the SQL Server fields without checking DBTypeSQL, and outside the
                    // try block, so its errors are not wrapped.
                    m_oSQLServerCommand = new SqlCommand("NET_GetCellularDataPlan", m_oSQLServerConnection);
                    m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                    m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                    m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                    m_oSQLServerDataAdapter.Fill(_oDataSet); ;
                    // Returns the first table only when it has rows; an empty result returns null
                    // rather than an empty table, so callers must check for null.
                    if(_oDataSet!=null && _oDataSet.Tables[0]!=null && _oDataSet.Tables[0].Rows!=null
                        && _oDataSet.Tables[0].Rows.Count>0)
                    return _oDataSet.Tables[0];
                    return null;
                // Same stored procedure pattern and null-on-empty rule as CellularDataPlan.
                case TableType.CellularSettingsPrintList:
                    m_oSQLServerCommand = new SqlCommand("NET_GetCellularSettingsPrintList", m_oSQLServerConnection);
                    m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                    m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                    m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                    m_oSQLServerDataAdapter.Fill(_oDataSet);
                    if (_oDataSet != null && _oDataSet.Tables[0] != null && _oDataSet.Tables[0].Rows != null
                        && _oDataSet.Tables[0].Rows.Count > 0)
                        return _oDataSet.Tables[0];
                    return null;
                case TableType.DataPlanMap:
                    // Every data plan map row.
                    _sSQLStatement = "SELECT * FROM DataPlanMap";
                    break;
                case TableType.PhoneNumbers:
                    // Distinct panel/phone pairs for non-template panels. Phone numbers are
                    // upper-cased first, so values differing only in letter case count as one.
                    _sSQLStatement = "select distinct ph.PanelGUID,upper(ph.PhoneNumber)as PhoneNumber from PhoneNumbers Ph join Panel P ON ph.PanelGUID=p.GUID where p.Category != 'T'";
                    break;
                case TableType.CellularDetails:
                    // Cellular records of non-template panels only, all PanelCellularData columns.
                    _sSQLStatement = "select PC.* from PanelCellularData pc join Panel p on pc.PanelGUID = p.GUID where p.Category != 'T'";
                    break;
                case TableType.PanelPort:
                    // Takes the text between the first and second comma of TempPassCode. For
                    // "abc,4001,xyz" the first comma is at 4, the rest from position 5 is
                    // "4001,xyz", its comma is at 5, so SUBSTRING(TempPassCode, 5, 4) gives
                    // "4001". DISTINCT removes repeated ports.
                    _sSQLStatement = "select distinct substring(TempPassCode, charindex(',', TempPassCode, 0) + 1, charindex(',', substring(TempPassCode, charindex(',', TempPassCode, 0) + 1, len(TempPassCode))) - 1) as PanelPort from Panel p where p.Category != 'T'";
                    break;
                case TableType.DatalockLocate:
                    // Builds one label from the lock ID and name, e.g. ID 3 named "X" gives "3
                    // :X". Panels with no matching lock add NULL to the result through the LEFT
                    // JOIN.
                    _sSQLStatement = "SELECT distinct CONVERT(varchar,td.ID) +' :'+td.Name AS DataLockID from  panel p left join tblDataLock td on p.DatalockID=td.ID where p.Category != 'T'";
                    break;
                case TableType.Address:
                    // Addresses of non-template panels, duplicates kept.
                    _sSQLStatement = "SELECT Address from  panel p where p.Category != 'T'";
                    break;
                case TableType.PanelVersion:
                    // Panel type IDs of non-template panels, duplicates kept.
                    _sSQLStatement = "SELECT PanelType from  panel p where p.Category != 'T'";
                    break;
                case TableType.TimeWindowAssignment:
                    // Time windows assigned through work lists to non-template panels; a window
                    // used by several panels appears once per work list row.
                    _sSQLStatement = "select TW.GUID,TW.Name from TimeWindows TW JOIN WorkList W ON TW.GUID = W.TimeWindowGUID Join PANEL P ON P.GUID = W.PanelGUID where p.Category != 'T'";
                    break;
                case TableType.RPSManager:
                    // Brackets quote the RPSManager table name; all columns are returned.
                    _sSQLStatement = "select * from [RPSManager] ";
                    break;
                case TableType.Proxy:
                    // Same stored procedure pattern as CellularDataPlan; this type is also in the
                    // skip list of the shared fill below.
                    m_oSQLServerCommand = new SqlCommand("NET_GetProxy", m_oSQLServerConnection);
                    m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                    m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                    m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                    m_oSQLServerDataAdapter.Fill(_oDataSet);
                     if(_oDataSet!=null && _oDataSet.Tables[0]!=null && _oDataSet.Tables[0].Rows!=null
                        && _oDataSet.Tables[0].Rows.Count>0)
                    return _oDataSet.Tables[0];
                    return null;
                case TableType.WebServiceType:
                    // Same pattern as Proxy, including the null-on-empty return.
                    m_oSQLServerCommand = new SqlCommand("NET_GetWebServiceTypes", m_oSQLServerConnection);
                    m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                    m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                    m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                    m_oSQLServerDataAdapter.Fill(_oDataSet);
                    if (_oDataSet != null && _oDataSet.Tables[0] != null && _oDataSet.Tables[0].Rows != null
                        && _oDataSet.Tables[0].Rows.Count > 0)
                        return _oDataSet.Tables[0];
                    return null;
                case TableType.RSCDealerInfo:
                    // Same stored procedure pattern, returning null when the procedure gives no
                    // rows.
                    m_oSQLServerCommand = new SqlCommand("NET_GetRSCDealerInfo", m_oSQLServerConnection);
                    m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                    m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                    m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                    m_oSQLServerDataAdapter.Fill(_oDataSet);
                    if (_oDataSet != null && _oDataSet.Tables[0] != null && _oDataSet.Tables[0].Rows != null
                        && _oDataSet.Tables[0].Rows.Count > 0)
                        return _oDataSet.Tables[0];
                    return null;
                case TableType.CloudPrintList:
                    // The procedure name is written in brackets; it is passed to SqlCommand as the
                    // stored procedure name.
                    m_oSQLServerCommand = new SqlCommand("[NET_GetCloudPrintList]", m_oSQLServerConnection);
                    m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                    m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                    m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                    m_oSQLServerDataAdapter.Fill(_oDataSet);
                    if (_oDataSet != null && _oDataSet.Tables[0] != null && _oDataSet.Tables[0].Rows != null
                        && _oDataSet.Tables[0].Rows.Count > 0)
                        return _oDataSet.Tables[0];
                    return null;

                case TableType.ServerCollation:
                    // Returns the server's default collation as one row with one column named
                    // Collation.
                    _sSQLStatement = "Select " + "ServerProperty('Collation') as Collation";
                    break;

                case TableType.ServerProperty:
                    // One row with the server version, physical machine name and local network
                    // address of this connection. The @@VERSION column has no alias.
                    _sSQLStatement = "SELECT " + "@@VERSION, " + "SERVERPROPERTY('ComputerNamePhysicalNetBIOS') AS MachineName, " + "CONNECTIONPROPERTY('local_net_address') AS local_net_address";
                    break;

                case TableType.BackUpUMMChangeLog:
                    // Backup read of the change log with its listed columns.
                    _sSQLStatement = "SELECT ID,TimeOfChange,ChangedBy,PanelName,ItemChanged,ItemIndex,PropertyChanged,PropertyIndex,FromValue,ToValue FROM UMMChangeLog";
                    break;
                case TableType.BackUpUMMOptions:
                    // Backup reads of the remaining UMM tables, each with its listed columns.
                    _sSQLStatement = "SELECT OptionName,OptionType,OptionValue,DefaultValue FROM UMMOptions";
                    break;
                case TableType.BackUpUMMUserArealevelmapping:
                    _sSQLStatement = "SELECT UserArealevelMappingID,UserID,AreaLevels FROM UMMUserArealevelmapping";
                    break;
                case TableType.BackUpUMMUserAttributes:
                    _sSQLStatement = "SELECT UserID,Passcode,Sitecode,Carddata,CardType,Keydata,KeyType FROM UMMUserAttributes";
                    break;
                case TableType.BackUpUMMUsers:
                    _sSQLStatement = "SELECT UserID,FirstName,LastName,MiddleInitial,Description FROM UMMUsers";
                    break;
                case TableType.BackUpUserMapping:
                    _sSQLStatement = "SELECT UserID,PanelName,UserNumber FROM UserMapping";
                    break;

                case TableType.BackUpUMMUserAttributesUserIDList:
                    // Only the UserID lists, from UMMUserAttributes and UMMUsers.
                    _sSQLStatement = "SELECT UserID FROM UMMUserAttributes";
                    break;
                case TableType.BackUpUMMUserUserIDList:
                    _sSQLStatement = "SELECT UserID FROM UMMUsers";
                    break;
            }

            // Only the statement run below is inside this try; the stored procedure fills in the
            // switch ran before it.
            try
            {
                // The local database is always reached through OLE DB, whatever DBTypeSQL says.
                if (_IsLocalDB == true)
                {
                    // The SelectCommand is set again on each call because these command and
                    // adapter fields are shared.
                    m_oOleDbLocalCommand.CommandType = CommandType.Text;
                    m_oOleDbLocalCommand.CommandText = _sSQLStatement;
                    m_oOleDbLocalDataAdapter.SelectCommand = m_oOleDbLocalCommand;
                    m_oOleDbLocalDataAdapter.Fill(_oDataSet);
                }
                else
                {
                    // When DBTypeSQL is false, all server queries go through the OLE DB server
                    // command, including the PanelFilter cases that stored plain SQL.
                    if (!CGlobalSettings.DBTypeSQL)
                    {
                        m_oOleDbServerCommand.CommandType = CommandType.Text;
                        m_oOleDbServerCommand.CommandText = _sSQLStatement;
                        m_oOleDbServerDataAdapter.SelectCommand = m_oOleDbServerCommand;
                        m_oOleDbServerDataAdapter.Fill(_oDataSet);
                    }
                    else
                    {
                        // Skips the four types whose data comes from stored procedures. For the
                        // two PanelFilter types the DataSet is already filled; Proxy and
                        // WebServiceType returned earlier and never reach this point.
                        if (eTableType != TableType.PanelFilter_PanelName
                            && eTableType != TableType.PanelFilter_AcctNo
                            && eTableType != TableType.Proxy
                            && eTableType != TableType.WebServiceType)
                        {
                            {
                                // CommandType is reset to Text because a stored procedure case may
                                // have left a StoredProcedure command in this field.
                                m_oSQLServerCommand.CommandType = CommandType.Text;
                                m_oSQLServerCommand.CommandText = _sSQLStatement;
                                m_oSQLServerDataAdapter.SelectCommand = m_oSQLServerCommand;
                                m_oSQLServerDataAdapter.Fill(_oDataSet);
                            }
                        }
                    }
                }

                // Returns the first table only; a query with several result sets loses the rest.
                // If nothing was filled, reading index 0 fails and the catch wraps it.
                return _oDataSet.Tables[0];
            }
            catch (Exception ex)
            {
                // Uses the localized R5M_EXCEPTION_15 text, falling back to the given English
                // text, and keeps the original exception as the inner exception.
                throw new DBChangeFailedException(m_oResourceManger.GetResourceString("R5M_EXCEPTION_15", "Database change failed."), ex);
            }
        }
        /// <summary>
        //(Overloaded)
        /// This function is used to get different type of data tables. 
        /// </summary>
        /// <param name="query">query</param>
        /// <param name="eTableType">Required Table Type Enumerator</param>
        /// <returns>Required Table Data</returns>
        /// <Returns>Datatable with the required result</Returns>
        public DataTable GetDataTable(string query,TableType eTableType)
        {
            // Runs the caller's query text as given; eTableType only decides whether the SQL
            // Server path runs it.
            DataSet _oDataSet = new DataSet("DataSet");

            try
            {
                    // OLE DB runs the query for any eTableType value.
                    if (!CGlobalSettings.DBTypeSQL)
                    {
                        m_oOleDbServerCommand.CommandType = CommandType.Text;
                        m_oOleDbServerCommand.CommandText = query;
                        m_oOleDbServerDataAdapter.SelectCommand = m_oOleDbServerCommand;
                        m_oOleDbServerDataAdapter.Fill(_oDataSet);
                    }
                    else
                    {
                        // On SQL Server, passing one of these four types leaves the DataSet empty.
                        // Reading Tables[0] then fails and the caller gets
                        // DBChangeFailedException.
                        if (eTableType != TableType.PanelFilter_PanelName
                            && eTableType != TableType.PanelFilter_AcctNo
                            && eTableType != TableType.Proxy
                            && eTableType != TableType.WebServiceType)
                        {
                            {
                                // The query has no parameters here, so any values must already be
                                // in the query text.
                                m_oSQLServerCommand.CommandType = CommandType.Text;
                                m_oSQLServerCommand.CommandText = query;
                                m_oSQLServerDataAdapter.SelectCommand = m_oSQLServerCommand;
                                m_oSQLServerDataAdapter.Fill(_oDataSet);
                            }
                        }
                    }

                

                // Only the first result set is returned.
                return _oDataSet.Tables[0];
            }
            catch (Exception ex)
            {
                throw new DBChangeFailedException(m_oResourceManger.GetResourceString("R5M_EXCEPTION_15", "Database change failed."), ex);
            }
        }

        /// <summary>
        ///(Overloaded) this is used to get the row count of the tables which passes the parameter
        /// </summary>
        /// <param name="eTableType">Required Table Type</param>
        /// <param name="oData">Required data to be checked in the Table</param>
        /// <returns>Required Row Count</returns>
        public int GetRowCount(TableType eTableType, object oData)
        {
            // Counts rows that match one value. The value is bound as a parameter, not pasted into
            // the SQL text.
            string _sSQLStatement = "";
            // Parameter values in the order of their markers; OLE DB binds by position, so this
            // order must match the "?" markers in the statement.
            List<object> _oParameters = new List<object>();

            // Only these three types set a statement.
            switch (eTableType)
            {
                case TableType.TimeWindow:
                    // oData.ToString() runs before the try block, so a null oData throws
                    // NullReferenceException, which is not wrapped.
                    _sSQLStatement = "SELECT Count(*) FROM TimeWindows WHERE GUID = " + GetParameterMarker(0);
                    _oParameters.Add(oData.ToString());
                    break;
                case TableType.Lock:
                    // oData must be a CLockPanel here; any other type throws InvalidCastException
                    // before the try block.
                    CLockPanel _oCLockPanel = (CLockPanel)oData;
                    // Counts lock rows for one panel and operator pair; a result above zero means
                    // that operator already has a lock row for that panel.
                    _sSQLStatement = "SELECT count(*) from LockPanel where PanelGUID = " + GetParameterMarker(0) + " AND  OperatorGUId=" + GetParameterMarker(1);
                    // Prefixing "" turns each GUID into a string, and a null reference becomes an
                    // empty string.
                    _oParameters.Add("" + _oCLockPanel.PanelGUID);
                    _oParameters.Add("" + _oCLockPanel.OperatorGUID);
                    break;
                case TableType.CIAMSoftmappingstatus:
                    // Counts operators with the given CIAM global GUID, e.g. 1 when exactly one
                    // operator has it.
                    _sSQLStatement = "SELECT  count(*) FROM Operator WHERE CIAMGlobalGUID = " + GetParameterMarker(0);
                    _oParameters.Add(oData.ToString());
                    break;
            }

            try
            {
                // The marker style was fixed when the statement was built, so this branch must
                // test the same DBTypeSQL flag as GetParameterMarker.
                if (CGlobalSettings.DBTypeSQL)
                {
                    m_oSQLServerCommand.CommandText = _sSQLStatement;
                    m_oSQLServerCommand.CommandType = CommandType.Text;
                    // Clears parameters left on the shared command by earlier calls before adding
                    // this call's values.
                    m_oSQLServerCommand.Parameters.Clear();
                    // On SQL Server the names @p0, @p1 match the markers in the text, e.g.
                    // TimeWindows uses @p0 and Lock uses @p0 and @p1.
                    for (int i = 0; i < _oParameters.Count; i++)
                        m_oSQLServerCommand.Parameters.AddWithValue(GetParameterMarker(i), _oParameters[i]);
                    // ExecuteScalar returns the first column of the first row. Unlike adapter Fill
                    // it does not open the connection, so the connection must already be open. The
                    // cast to Int32 expects COUNT to return an int.
                    return (Int32)m_oSQLServerCommand.ExecuteScalar();
                }
                else
                {
                    m_oOleDbServerCommand.CommandText = _sSQLStatement;
                    m_oOleDbServerCommand.CommandType = CommandType.Text;
                    m_oOleDbServerCommand.Parameters.Clear();
                    for (int i = 0; i < _oParameters.Count; i++)
                        m_oOleDbServerCommand.Parameters.AddWithValue("@p" + i, _oParameters[i]);
                    return (Int32)m_oOleDbServerCommand.ExecuteScalar();
                }
            }
            catch (Exception ex)
            {
                throw new DBChangeFailedException(m_oResourceManger.GetResourceString("R5M_EXCEPTION_15", "Database change failed."), ex);
            }
            finally
            {
                // Removes this call's parameters in every case, so later text queries on the
                // shared command do not carry them.
                if (CGlobalSettings.DBTypeSQL)
                    m_oSQLServerCommand.Parameters.Clear();
                else
                    m_oOleDbServerCommand.Parameters.Clear();
            }
        }

        /// <summary>
        /// Returns the parameter placeholder for the current database type.
        /// </summary>
        private static string GetParameterMarker(int iIndex)
        {
            // SQL Server uses named markers, e.g. index 1 gives "@p1"; OLE DB uses the positional
            // "?" for every index.
            return CGlobalSettings.DBTypeSQL ? "@p" + iIndex : "?";
        }

        /// <summary>
        ///(Overloaded) this is used to get the row count of the tables which passes the parameter
        /// </summary>
        /// <param name="eTableType">Required Table Type</param>
        /// <returns>Required Row Count</returns>
        public int GetRowCount(TableType eTableType)
        {
            // Counts whole tables; no parameters are used.
            string _sSQLStatement = "";

            // Panel_RowCount and Template_RowCount count the same Panel table, split by Category
            // 'U' or 'T'.
            switch (eTableType)
            {
                case TableType.Panel_RowCount:
                    _sSQLStatement = "SELECT Count(*) FROM Panel WHERE Category = 'U'";
                    break;

                case TableType.Activity_RowCount:
                    _sSQLStatement = "SELECT Count(*) FROM Activity";
                    break;

                case TableType.Template_RowCount:
                    _sSQLStatement = "SELECT Count(*) FROM Panel WHERE Category = 'T'";
                    break;
            }

            try
            {
                // Neither branch clears Parameters, so these statements rely on the shared command
                // holding no parameters, which the other GetRowCount overload ensures in its
                // finally block.
                if (CGlobalSettings.DBTypeSQL)
                {
                    m_oSQLServerCommand.CommandText = _sSQLStatement;
                    m_oSQLServerCommand.CommandType = CommandType.Text;
                    // Needs an open connection, like the other overload, and casts the count to
                    // Int32.
                    return (Int32)m_oSQLServerCommand.ExecuteScalar();
                }
                else
                {
                    m_oOleDbServerCommand.CommandText = _sSQLStatement;
                    m_oOleDbServerCommand.CommandType = CommandType.Text;
                    return (Int32)m_oOleDbServerCommand.ExecuteScalar();
                }
            }
            catch (Exception ex)
            {
                // Wraps any failure, including a closed connection, into DBChangeFailedException
                // with the original as the inner exception.
                throw new DBChangeFailedException(m_oResourceManger.GetResourceString("R5M_EXCEPTION_15", "Database change failed."), ex);
            }
        }
        #endregion
    }
}
