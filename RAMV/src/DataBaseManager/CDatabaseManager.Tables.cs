/*
 * Reads tables and row counts from the application's database for the partial CDatabaseManager
 * class. It picks a SQL Server connection or OleDb connections according to
 * CGlobalSettings.DBTypeSQL. GetDataTable maps a TableType either to fixed SELECT text or to a
 * stored procedure that is filled on the spot. It then runs the text through one of three command
 * and adapter pairs held in the class's fields and returns the first table of the result. The
 * second GetDataTable overload runs caller-supplied text through the server pairs, and the two
 * GetRowCount overloads run Count(*) statements through ExecuteScalar. All four methods reuse the
 * same command fields, so each resets CommandType and CommandText itself, and failures inside
 * their try blocks come back as DBChangeFailedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using RAMV.DataStorage;
using RAMV.ExceptionHandler;
using RAMV.GlobalSettings;

namespace RAMV.DataBaseManager
{
    public partial class CDatabaseManager
    {
        /// <summary>
        /// Returns the first result table for the requested TableType. The switch does one of three
        /// things: it sets oStr to query text, it also sets isLocalDB, or it builds a new
        /// SqlCommand and SqlDataAdapter into the shared fields and fills oDataSet at once. Several
        /// of the stored-procedure cases return straight from the switch. Whatever text is left in
        /// oStr runs in the try block below. A TableType with no case leaves oStr empty, and that
        /// empty text goes to the chosen command; any exception from running it comes back as
        /// DBChangeFailedException.
        /// </summary>
        public DataTable GetDataTable(TableType eTableType)
        {
            // Every path fills this one DataSet, and only Tables[0] is handed back, so any further
            // result sets a statement or procedure produces are dropped.
            DataSet oDataSet = new DataSet("DataSet");
            // Stays empty for the cases that fill oDataSet inside the switch. In SQL Server mode
            // the final dispatch skips those types, so the empty text is never run over data that
            // is already filled.
            String oStr = "";
            // Set only by PanelModemStrings. When true, the query goes to the local OleDb
            // connection whatever DBTypeSQL says.
            bool isLocalDB = false;

            switch (eTableType)
            {

                case TableType.OperatorWSCredentials:
                    oStr = "select * from OperatorWSCredentials";
                    break;

                case TableType.WebServices:
                    oStr = "select * from WebServices";
                    break;
                case TableType.OperatorProxyCredentials:
                    oStr = "select * from OperatorProxyCredentials";
                    break;
                case TableType.Panel_Top_Row:
                    // TOP 1 with no ORDER BY, so which panel's GUID comes back as AccountID is up
                    // to the database. An empty Panel table yields an empty DataTable, not null.
                    oStr = "select top 1 [GUID] AS AccountID from Panel";
                    break;

                case TableType.PanelAccount:
                    // Lists panels of category 'U' with type, work-list, account, cellular,
                    // settings and license columns. The LEFT JOINs keep panels that lack a
                    // work-list, mapping, account, cellular, settings or cloud row and leave those
                    // columns null. The tPnlActs.AreaNumber Is Null test in the WHERE lets panels
                    // with no tPnlActs row through, alongside areas 1 and 0. A panel with several
                    // matching WorkList or area rows still appears once per match.
                    // WorkList.ActionMask is returned under five names, so those columns all hold
                    // the same value. The ROW_NUMBER subquery keeps only each panel's lowest
                    // PanelCellularID row, so extra cellular rows never multiply the result.
                    oStr = "SELECT Panel.GUID as KeyValue, " +
                        "Panel.Name, " +
                        "PanelTypes.Name AS PanelType," +
                        "PanelTypes.IsCellularSupported," +
                        "PanelTypes.CellularCount," +
                        "PanelTypes.IsCloudSupported," +
                            " tPnlActs.AccountID, " +
                        "Panel.Description, " +
                        "Panel.Contact, " +
                        "Panel.ROMRevision, " +
                        "Panel.UnattendedStatus, " +
                        "Panel.PanelType AS PanelTypeID, " +
                        "Panel.Address," +
                        "Panel.City," +
                        "Panel.State," +
                        "Panel.ZipCode, " +
                        "Panel.CreateDate," +
                        "Panel.LastModified," +
                        "Panel.LastCommunication, " +
                        "Panel.VoicePhone," +
                        "Panel.Dataphone," +
                        "Panel.Template," +
                        "Panel.Active, " +
                        "Panel.Locked," +
                        "Panel.ModemID," +
                        "Panel.TempPassCode," +
                        "Panel.Category, " +
                        "Panel.LastReceive," +
                        "Panel.LastSend," +
                        "Panel.EncryptionType," +
                        "Panel.UnattendedStatus, " +
                        "Panel.ZoneOffset," +
                        "Panel.EncryptionKeyID," +
                        "Panel.DatalockID," +
                        "Panel.EntId,"+
                        "Panel.ConnectionType, " +
                        "WorkList.GUID AS WorkListGUID, " +
                        "WorkList.TimeWindowGUID, " +
                        "WorkList.ProcessDate, " +
                        "WorkList.Priority, " +
                        "WorkList.ActionMask ," +
                        "WorkList.ActionMask as PanelSyncOption," +
                        "WorkList.ActionMask as HistoryRetrievalOption," +
                        "WorkList.ActionMask as SetPointer, " +
                        "WorkList.ActionMask as SetDateTime, " +
                        "WorkList.Status " +
                        ",PanelCellularData.MEID as CellularMEID" +
                        ",PanelCellularData.PhoneNumber as CellularPhone" +
                        ",PanelCellularData.IPAddress as CellularIPAddress" +
                        ",PanelCellularData.Port as CellularPort" +
                        ",PanelCellularData.UseVPN as CellularUseVPN" +
                        ",PanelCellularData.Description as Description" +
                        ",PanelCellularData.SimpleName" +
                        ",PanelCellularData.DataPlanName as DataPlanName" +
                        ",PanelCellularData.DataPlanMax as DataMax" +
                        ",PanelCellularData.SMSMax as SMSMax" +
                        ",PanelCellularData.DataPlanID" +
                        ",UOM_PnlSettings.ActionMask" +
                        ", UOM_PnlSettings.ZoneOffset as UOMZoneOffset" + 
                        ", APM.PanelID as PanelProductID " +
                        ",CASE WHEN PanelTypes.PanelTypeID=83 AND Panel.RomRevision!='' AND PanelTypes.isCloudSupported=1 AND dbo.SplitString(Panel.RomRevision,'.',1.99)=1 THEN 'Not supported' WHEN PanelTypes.PanelTypeID<>83 AND Panel.RomRevision!='' AND PanelTypes.isCloudSupported=1 AND dbo.SplitString(Panel.RomRevision,'.',3.02)=1 THEN 'Not supported' WHEN PanelTypes.isCloudSupported=1 AND IsRegistered=1 AND IsConnected=1 THEN 'On-Line' WHEN PanelTypes.isCloudSupported=1 AND IsRegistered=1 AND IsConnected=0 THEN 'Off-Line' WHEN PanelTypes.isCloudSupported=1 AND IsRegistered=0 AND IsConnected=0 THEN 'Unregistered' WHEN PanelTypes.isCloudSupported=0 THEN'Not supported' ELSE 'Unregistered' END  AS Cloud" +
                        ",ISNULL(Convert(varchar(50),APM.LicenseExpiration),'') AS Date " +
                        ",rtrim(ltrim(Substring(Panel.TempPassCode,1,charindex(',',Panel.TempPassCode)-1))) as IPaddress " +
                        ",Panel.Destinationpath1 as PanelDestination "+
                        ",Panel.is_remote_user_supported "+
                        ",Panel.LastCommunication as LastCommunicationString "+
                        ",Panel.LastReceive as LastReceiveString "+
                        "FROM ((Panel LEFT JOIN WorkList ON Panel.GUID = WorkList.PanelGUID) " +
                        " INNER JOIN PanelTypes ON Panel.PanelType = PanelTypes.PanelTypeID ) " +
                        "LEFT JOIN Accountpanelmapping APM ON Panel.GUID=APM.AccountGUID " +
                        "LEFT JOIN tPnlActs ON Panel.GUID = tPnlActs.PanelGUID " +
                        "LEFT JOIN (select * from (select *, ROW_NUMBER() over (partition by PanelGUID order by PanelCellularID) as CellularRowNo from PanelCellularData) as CellularRows where CellularRowNo = 1) as PanelCellularData "+
                        " ON Panel.GUID =PanelCellularData.PanelGUID " +
                        "LEFT JOIN UOM_PnlSettings on panel.GUID=UOM_PnlSettings.GUID " +
                        "LEFT JOIN PanelCloudData on panel.GUID=PanelCloudData.PanelGUID " +
                        " WHERE Panel.Category = 'U' AND (tPnlActs.AreaNumber = 1 OR tPnlActs.AreaNumber Is Null Or tPnlActs.AreaNumber = 0)";
                    // The Cloud column above takes the first WHEN that matches. Both leading
                    // branches test PanelTypeID, a non-empty RomRevision, cloud support and a
                    // dbo.SplitString result, and give 'Not supported'. After that, for
                    // cloud-supported types, IsRegistered/IsConnected of 1/1 give 'On-Line', 1/0
                    // give 'Off-Line' and 0/0 give 'Unregistered'. Types without cloud support
                    // give 'Not supported', and anything else, such as null flags or 0/1, falls to
                    // 'Unregistered'. IPaddress keeps the trimmed TempPassCode text before its
                    // first comma: 'abc ,77' gives 'abc'.
                    break;
                case TableType.PanelAccountAll:
                    // All Panel columns for category 'U', with no joins and no ordering.
                    oStr = "SELECT  * FROM Panel WHERE Panel.Category = 'U'";
                    break;
                case TableType.TemplateAccount:
                    // Same join shape as PanelAccount, but for category 'T' rows and without the
                    // cellular, cloud, license and settings joins. LastModified is also returned
                    // as LastModifiedString, a second copy of the same value.
                    oStr = "SELECT Panel.GUID as KeyValue, " +
                        "Panel.Name, " +
                        "PanelTypes.Name AS PanelType, " +
                            "tPnlActs.AccountID, " +
                        "Panel.Description, " +
                        "Panel.Contact, " +
                        "Panel.ROMRevision, " +
                        "Panel.UnattendedStatus, " +
                        "Panel.PanelType AS PanelTypeID, " +
                        "Panel.Address," +
                        "Panel.City," +
                        "Panel.State," +
                        "Panel.ZipCode, " +
                        "Panel.CreateDate," +
                        "Panel.LastModified As LastModifiedString, " +
                        "Panel.LastModified ," +
                        "Panel.LastCommunication, " +
                        "Panel.VoicePhone," +
                        "Panel.Dataphone," +
                        "Panel.Template," +
                        "Panel.Active, " +
                        "Panel.Locked," +
                        "Panel.ModemID," +
                        "Panel.TempPassCode," +
                        "Panel.Category, " +
                        "Panel.LastReceive," +
                        "Panel.LastSend," +
                        "Panel.EncryptionType," +
                        "Panel.UnattendedStatus, " +
                        "Panel.ZoneOffset," +
                        "Panel.EncryptionKeyID," +
                        "Panel.DatalockID," +
                        "Panel.EntId,"+
                        "Panel.ConnectionType, " +
                        "WorkList.GUID AS WorkListGUID, " +
                        "WorkList.TimeWindowGUID, " +
                        "WorkList.ProcessDate, " +
                        "WorkList.Priority, " +
                        "WorkList.ActionMask ," +
                        "WorkList.ActionMask as PanelSyncOption," +
                        "WorkList.ActionMask as HistoryRetrievalOption," +
                        "WorkList.ActionMask as SetPointer, " +
                        "WorkList.ActionMask as SetDateTime, " +
                        "WorkList.Status " +
                        "FROM ((Panel LEFT JOIN WorkList ON Panel.GUID = WorkList.PanelGUID) " +
                        "INNER JOIN PanelTypes ON Panel.PanelType = PanelTypes.PanelTypeID )" +
                        "LEFT JOIN tPnlActs ON Panel.GUID = tPnlActs.PanelGUID " +
                        " WHERE Panel.Category = 'T' AND (tPnlActs.AreaNumber = 1 OR tPnlActs.AreaNumber Is Null Or tPnlActs.AreaNumber = 0)";
                    break;

                case TableType.AllAccounts:
                    // Takes panels of every category, ordered by EntId. The LEFT JOIN keeps panels
                    // without a work-list row and repeats a panel once for each work-list row it
                    // has.
                    oStr = "SELECT Panel.PanelID,Panel.PanelType,Panel.Name,Panel.Description,Panel.Alias,Panel.Address,Panel.City,Panel.State,Panel.ZipCode,Panel.Contact,Panel.CreateDate,Panel.LastModified,Panel.Active,Panel.LastCommunication,Panel.VoicePhone,Panel.Dataphone,Panel.Template,Panel.RomRevision,Panel.PIFDataFile,Panel.Locked,Panel.ModemID,Panel.TempPassCode,Panel.Category,Panel.AccountID,Panel.LastReceive,Panel.LastSend,Panel.TwoFishKey,Panel.EncryptionType,Panel.UnattendedStatus,Panel.ZoneOffset,Panel.GUID,Panel.EncryptionKeyID,Panel.DatalockID,Panel.EntId,Panel.ConnectionType, WorkList.GUID as WorkListGUID, WorkList.PanelGUID, WorkList.TimeWindowGUID, WorkList.ProcessDate, WorkList.Priority, WorkList.ActionMask, WorkList.Status FROM Panel LEFT JOIN WorkList ON WorkList.PanelGUID= Panel.GUID  ORDER BY Panel.EntId"; //Select all panels from DB
                    break;

                case TableType.Operator:
                    // AuthorityLevel is selected twice, once raw and once as AuthorityLevelString,
                    // so both columns start out holding the same value.
                    oStr = "SELECT GUID as KeyValue, Name, UserName, Description, Phone, Address, CreateDate, LastModified, AuthorityLevel as AuthorityLevelString,AuthorityLevel, LangID, DefaultPanelViewerID, HideIntroPages,EnableCloudRefresh,CIAMGlobalGUID FROM Operator"; //Get all the operator
                    break;

                case TableType.OperatorDetails:
                    // Same operator rows as the Operator case, plus the Password column, but
                    // without EnableCloudRefresh and CIAMGlobalGUID.
                    oStr = "SELECT GUID as KeyValue, Name, UserName,Password, Description, Phone, Address, CreateDate, LastModified, AuthorityLevel as AuthorityLevelString,AuthorityLevel, LangID, DefaultPanelViewerID, HideIntroPages FROM Operator";
                    break;

                case TableType.History:
                    // The INNER JOIN drops history rows whose EventID has no tblHistoryGroupEvents
                    // entry. GUID comes last in the ORDER BY to fix the order among rows with
                    // equal dates. EventDateStr is a second copy of EventDate.
                    oStr = "SELECT GUID as KeyValue, PanelName, EventDate, AccountNum, AreaNum, EventName, Details, GroupID, EventDate As EventDateStr FROM History INNER JOIN tblHistoryGroupEvents ON History.EventID = tblHistoryGroupEvents.EventID ORDER BY CreateDate,EventDate,GUID;";
                    break;

                case TableType.Activity:
                    // Activity rows without a matching ActivityTypes ID are dropped by the INNER
                    // JOIN. CreateDateStr is a second copy of CreateDate.
                    oStr = "SELECT GUID as KeyValue, CreateDate, Category, PanelName, PanelType, AccountNum, [Group], Details, CategoryID, CreateDate As CreateDateStr FROM Activity INNER JOIN ActivityTypes ON Activity.ID = ActivityTypes.ID ORDER by CreateDate;";
                    break;

                case TableType.TimeWindow:
                    oStr = "SELECT GUID as KeyValue,Name,StartTime as StartTime,StopTime,Status,Type,Description,DayOfWeek FROM TimeWindows";
                    break;

                case TableType.SecuritySettings:
                    oStr = "SELECT ID, SettingName, MinLevel FROM tSecurity";
                    break;

                case TableType.RPS_USER_ROLES:
                    oStr = "SELECT roleID, roleName FROM RPS_USER_ROLES";
                    break;

                case TableType.HistoryGroupsEvent:
                    oStr = "SELECT HistoryEventGroups.* FROM HistoryEventGroups";
                    break;

                case TableType.ActivityTypes:
                    // Returns only types with CategoryID 0, while ActivityTypeSettings below
                    // returns every ActivityTypes row.
                    oStr = "SELECT ActivityTypes.* FROM ActivityTypes WHERE CategoryID=0;";
                    break;

                case TableType.PanelType:
                    // Panel types whose GroupID has no ModemGroup row are left out. Order is
                    // bracketed because it is a reserved word in SQL, and it sorts the types by
                    // their group's position.
                    oStr = "SELECT PanelTypeID, PanelTypes.Name as PanelTypeName, PIFDataFile, PanelSource, PanelTypes.GroupID, IsCellularSupported,CellularCount, IsCloudSupported,ModemGroup.[Order],ProductID FROM PanelTypes INNER JOIN ModemGroup on ModemGroup.GroupID=PanelTypes.GroupID order by [Order];";
                    break;
                case TableType.Modem_Group:
                    oStr = "select * from modemgroup order by [Order];";
                    break;

                case TableType.Lottery:
                    oStr = "SELECT * FROM tblLottery";
                    break;

                case TableType.ActivityTypeSettings:
                    oStr = "SELECT * FROM ActivityTypes ;";
                    break;

                case TableType.DatalockSettings:
                    oStr = "SELECT ID, Type, Value, Name FROM tblDataLock";
                    break;

                case TableType.EncryptionSettings:
                    oStr = "SELECT ID, Name, Value,KeySize FROM tblEncryptionKey";
                    break;

                case TableType.PanelModemStrings:
                    isLocalDB = true;
                    // Because isLocalDB is set, this runs on the local OleDb connection even when
                    // DBTypeSQL is true.
                    oStr = "SELECT SupportedPanels.PanelTypeID, SupportedPanels.PanelTypeName, ModemStrings.ResetString, ModemStrings.InitString FROM ModemStrings INNER JOIN SupportedPanels ON ModemStrings.ID = SupportedPanels.PanelTypeID ORDER by SupportedPanels.PanelTypeName;";
                    break;

                case TableType.ModemStrings:
                    // CommonStrings is joined twice, the second time as CommonStrings_1, so the
                    // init string and the reset string can come from different rows, each chosen
                    // by its own DetectString column.
                    oStr = "SELECT ModemSearch.Name, CommonStrings.InitString, CommonStrings_1.ResetString FROM ((ModemSearch INNER JOIN DetectString ON ModemSearch.ID = DetectString.ModemType) INNER JOIN CommonStrings ON DetectString.InitString = CommonStrings.ID) INNER JOIN CommonStrings AS CommonStrings_1 ON DetectString.ResetString = CommonStrings_1.ID WHERE (((ModemSearch.List)=Yes) AND ((DetectString.PanelType)=5));";
                    break;

                case TableType.PanelNotes:
                    oStr = "SELECT PanelNotes.NoteTypeID, PanelNotes.NoteHeader, PanelNotes.Memo, PanelNotes.PanelGUID FROM PanelNotes";
                    break;

                case TableType.PanelAccounts:
                    oStr = "SELECT tPnlActs.AccountID, tPnlActs.AreaNumber, tPnlActs.PanelGUID FROM tPnlActs";
                    break;

                case TableType.PanelAccountsDSF:
                    // Same columns as PanelAccounts in a different order, which only matters to
                    // code that reads the columns by position.
                    oStr = "SELECT tPnlActs.PanelGUID, tPnlActs.AccountID, tPnlActs.AreaNumber FROM tPnlActs";
                    break;

                case TableType.Enterprise:
                    oStr = "SELECT Name,EntId,Description FROM Enterprise;";
                    break;

                case TableType.User:
                    oStr = "SELECT *   FROM Users;";
                    break;

                case TableType.UserGroup:
                    oStr = "SELECT Name FROM UserGroup;";
                    break;

                case TableType.Schedule:
                    oStr = "SELECT * FROM Schedule;";
                    break;

                case TableType.Holiday:
                    oStr = "SELECT  * FROM Holiday;";
                    break;

                case TableType.AvailablePanels:
                    // Category 'U' panels with EntId 0. The implicit join on PanelTypes drops
                    // panels whose PanelType has no PanelTypes row.
                    oStr = "SELECT Panel.Name, Panel.GUID FROM Panel, PanelTypes WHERE Panel.Category='U' AND Panel.EntId=0 AND Panel.PanelType = PanelTypes.PanelTypeID;";
                    break;

                case TableType.Areas:
                    oStr = "SELECT UserGrp_PnlActs_Skd_Relation.UsergrpPnlAcctsId, UserGrp_PnlActs_Skd_Relation.SkdId, UserGrp_PnlActs_Skd_Relation.UsergrpPnlAcctsSkdId FROM UserGrp_PnlActs_Skd_Relation";
                    break;

                case TableType.Historys:
                    // Same join as History but without the key and string-copy columns and without
                    // ORDER BY, so row order is up to the database.
                    oStr = "SELECT PanelName, EventDate, AccountNum, AreaNum, EventName, Details, GroupID FROM History INNER JOIN tblHistoryGroupEvents ON History.EventID = tblHistoryGroupEvents.EventID";
                    break;

                case TableType.HistoryFilter_PanelName:
                    // Each of these four filter lists returns each distinct value once, including
                    // a single null row if any rows hold null.
                    oStr = "SELECT DISTINCT PanelName FROM History ";
                    break;

                case TableType.ActivityFilter_PanelName:
                    oStr = "SELECT DISTINCT PanelName FROM Activity ";
                    break;

                case TableType.HistoryFilter_AcctNo:
                    oStr = "SELECT DISTINCT AccountNum FROM History ";
                    break;

                case TableType.ActivityFilter_AcctNo:
                    oStr = "SELECT DISTINCT AccountNum FROM Activity ";
                    break;

                case TableType.BackUpOperator:
                    // Columns are listed by name, so the backup keeps this set and order of
                    // columns even if the Operator table gains more.
                    oStr = "Select GUID, OperatorID, Name, Description, Address, City, State, ZipCode, UserName, Password, CreateDate, LastModified, Active, Notes, Phone, AuthorityLevel, BuiltIn, CheckSum, LangID, DefaultPanelViewerID, HideIntroPages, EnableCloudRefresh, ForceChangePassword, PasswordModifyDate from Operator";
                    break;

                case TableType.BackUpActivity:
                    oStr = "SELECT * FROM Activity ";
                    break;

                case TableType.BackUpHistory:
                    oStr = "SELECT * FROM History ";
                    break;

                case TableType.BackUpTimeWindow:
                    oStr = "SELECT * FROM TimeWindows ";
                    break;

                case TableType.WorkListAlerts:
                    oStr = "SELECT Alert FROM WorkListAlert";
                    break;

                case TableType.LocalFirmwares:
                    // Comma join on GroupID=Module_ID. A firmware row appears once per matching
                    // Module_Details row, and rows with no match drop out.
                    oStr = "select l.*,m.* from localfirmwares l,Module_Details m where GroupID=Module_ID";
                    break;

                case TableType.UOM_PanelSettings:
                    oStr = "SELECT * FROM UOM_PnlSettings ";
                    break;
                case TableType.PanelFilter_PanelName:
                    // In OleDb mode the text stays in oStr for the dispatch below. In SQL Server
                    // mode the stored procedure fills oDataSet right here, and the dispatch skips
                    // this type so the fill is not repeated.
                    if (!CGlobalSettings.DBTypeSQL)
                        oStr = "SELECT DISTINCT Name, Panel.PanelType FROM Panel WHERE Panel.Category = 'U'";
                    else
                    {
                        // The new command and adapter replace the shared m_oSQLServerCommand and
                        // m_oSQLServerDataAdapter fields, so later text queries and counts in this
                        // class run on these objects. That is why every text path sets CommandType
                        // back to Text. This Fill runs before the try block, so its exceptions are
                        // not wrapped.
                        m_oSQLServerCommand = new SqlCommand("NET_DistinctPanelSelection", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                        m_oSQLServerDataAdapter.Fill(oDataSet);
                    }
                    break;

                case TableType.PanelFilter_AcctNo:
                    if (!CGlobalSettings.DBTypeSQL)
                        oStr = "SELECT DISTINCT AccountID, Panel.PanelType FROM Panel WHERE Panel.Category = 'U'";
                    else
                    {
                        m_oSQLServerCommand = new SqlCommand("NET_DistinctAccIDSelection", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                        m_oSQLServerDataAdapter.Fill(oDataSet);
                    }
                    break;

                // Uses the SQL Server objects whatever DBTypeSQL says. It returns the first table
                // only when that table has at least one row and returns null otherwise, whereas
                // the text queries return an empty table. Errors here propagate without the
                // DBChangeFailedException wrapper.
                case TableType.CellularDataPlan:
                    {
                        m_oSQLServerCommand = new SqlCommand("NET_GetCellularDataPlan", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                        m_oSQLServerDataAdapter.Fill(oDataSet);
                        if (oDataSet != null && oDataSet.Tables[0] != null && oDataSet.Tables[0].Rows != null && oDataSet.Tables[0].Rows.Count > 0)
                        {
                            return oDataSet.Tables[0];
                        }
                    }
                    return null;

                case TableType.CellularSettingsPrintList:
                    {
                        // Same pattern as CellularDataPlan: the procedure is filled immediately, a
                        // non-empty first table is returned, and null is returned when it is
                        // empty.
                        m_oSQLServerCommand = new SqlCommand("NET_GetCellularSettingsPrintList", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                        m_oSQLServerDataAdapter.Fill(oDataSet);
                        if (oDataSet != null && oDataSet.Tables[0] != null && oDataSet.Tables[0].Rows != null && oDataSet.Tables[0].Rows.Count > 0)
                        {
                            return oDataSet.Tables[0];
                        }
                    }
                    return null;

                case TableType.DataPlanMap:
                    // Every column of DataPlanMap, with no filter or ordering.
                    oStr = "SELECT * FROM DataPlanMap";
                    break;

                case TableType.PhoneNumbers:
                    // upper() folds letters in stored numbers to one case, so DISTINCT treats case
                    // variants as one row per panel. Template ('T') panels are excluded.
                    oStr = "select distinct ph.PanelGUID,upper(ph.PhoneNumber)as PhoneNumber from PhoneNumbers Ph join Panel P ON ph.PanelGUID=p.GUID where p.Category != 'T'";
                    break;

                case TableType.CellularDetails:
                    oStr = "select PC.* from PanelCellularData pc join Panel p on pc.PanelGUID = p.GUID where p.Category != 'T'";
                    break;

                case TableType.PanelPort:
                    // Returns the text between the first and second commas of TempPassCode. For
                    // 'abc,4001,x', the first comma is at 4, the substring from 5 is '4001,x', its
                    // comma is at 5, and length 5-1 keeps '4001'.
                    oStr = "select distinct substring(TempPassCode, charindex(',', TempPassCode, 0) + 1, charindex(',', substring(TempPassCode, charindex(',', TempPassCode, 0) + 1, len(TempPassCode))) - 1) as PanelPort from Panel p where p.Category != 'T'";
                    break;

                case TableType.DatalockLocate:
                    // Joins the lock ID and name with ' :' between them, so ID 3 named 'X' becomes
                    // '3 :X'. DISTINCT leaves one row per lock in use.
                    oStr = "SELECT distinct CONVERT(varchar,td.ID) +' :'+td.Name AS DataLockID from  panel p left join tblDataLock td on p.DatalockID=td.ID where p.Category != 'T'";
                    break;

                case TableType.Address:
                    oStr = "SELECT Address from  panel p where p.Category != 'T'";
                    break;

                case TableType.PanelVersion:
                    oStr = "SELECT PanelType from  panel p where p.Category != 'T'";
                    break;

                case TableType.TimeWindowAssignment:
                    // Only time windows that are linked to a non-template panel through WorkList
                    // appear. A window linked to several panels appears once per link.
                    oStr = "select TW.GUID,TW.Name from TimeWindows TW JOIN WorkList W ON TW.GUID = W.TimeWindowGUID Join PANEL P ON P.GUID = W.PanelGUID where p.Category != 'T'";
                    break;

                case TableType.RPSManager:
                    // The SAP company id the installation's credentials gave is kept as its CustomerID;
                    // the web bridge reads it under its own name.
                    oStr = "select *, CustomerID AS SAPCompanyID from [RPSManager] ";
                    break;

                case TableType.Proxy:
                    // Same stored-procedure pattern as CellularDataPlan. Because this case returns
                    // here, the final dispatch never sees Proxy.
                    m_oSQLServerCommand = new SqlCommand("NET_GetProxy", m_oSQLServerConnection);
                    m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                    m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                    m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                    m_oSQLServerDataAdapter.Fill(oDataSet);
                    if (oDataSet != null && oDataSet.Tables[0] != null && oDataSet.Tables[0].Rows != null && oDataSet.Tables[0].Rows.Count > 0)
                    {
                        return oDataSet.Tables[0];
                    }
                    return null;

                case TableType.WebServiceType:
                    m_oSQLServerCommand = new SqlCommand("NET_GetWebServiceTypes", m_oSQLServerConnection);
                    m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                    m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                    m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                    m_oSQLServerDataAdapter.Fill(oDataSet);
                    if (oDataSet != null && oDataSet.Tables[0] != null && oDataSet.Tables[0].Rows != null && oDataSet.Tables[0].Rows.Count > 0)
                    {
                        return oDataSet.Tables[0];
                    }
                    return null;

                case TableType.RSCDealerInfo:
                // The dealer information the configuration dialog shows is the same row.
                case TableType.DealerInfo:
                    // Both dealer TableTypes run the same procedure and follow the same rule: a
                    // non-empty first table or null.
                    m_oSQLServerCommand = new SqlCommand("NET_GetRSCDealerInfo", m_oSQLServerConnection);
                    m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                    m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                    m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                    m_oSQLServerDataAdapter.Fill(oDataSet);
                    if (oDataSet != null && oDataSet.Tables[0] != null && oDataSet.Tables[0].Rows != null && oDataSet.Tables[0].Rows.Count > 0)
                    {
                        return oDataSet.Tables[0];
                    }
                    return null;

                case TableType.CloudPrintList:
                    // The brackets only quote the procedure name. The call and the null-on-empty
                    // result match the other procedure cases.
                    m_oSQLServerCommand = new SqlCommand("[NET_GetCloudPrintList]", m_oSQLServerConnection);
                    m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                    m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                    m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                    m_oSQLServerDataAdapter.Fill(oDataSet);
                    if (oDataSet != null && oDataSet.Tables[0] != null && oDataSet.Tables[0].Rows != null && oDataSet.Tables[0].Rows.Count > 0)
                    {
                        return oDataSet.Tables[0];
                    }
                    return null;

                case TableType.ServerCollation:
                    // One row with one column, Collation, holding the server's collation name.
                    oStr = "Select ServerProperty('Collation') as Collation";
                    break;

                case TableType.PanelCategory:
                    // Adds two constant columns to each ModemGroup row: Ischecked as 0 and Type as
                    // 'Group'.
                    oStr = "SELECT GroupID, Name, 0 AS Ischecked, 'Group' AS Type FROM ModemGroup";
                    break;

                case TableType.SupportedPanelType:
                    oStr = "SELECT PanelTypeID, GroupID AS Category FROM PanelTypes";
                    break;

                case TableType.ServerProperty:
                    // @@VERSION has no alias, so the filled DataTable gives that column a default
                    // name. The other two columns are named.
                    oStr = "SELECT @@VERSION, SERVERPROPERTY('ComputerNamePhysicalNetBIOS') AS MachineName, CONNECTIONPROPERTY('local_net_address') AS local_net_address";
                    break;

                case TableType.BackUpUMMChangeLog:
                    // These backup cases list columns by name, so each backup keeps a fixed column
                    // set and order.
                    oStr = "SELECT ID,TimeOfChange,ChangedBy,PanelName,ItemChanged,ItemIndex,PropertyChanged,PropertyIndex,FromValue,ToValue FROM UMMChangeLog";
                    break;

                case TableType.BackUpUMMOptions:
                    oStr = "SELECT OptionName,OptionType,OptionValue,DefaultValue FROM UMMOptions";
                    break;

                case TableType.BackUpUMMUserArealevelmapping:
                    oStr = "SELECT UserArealevelMappingID,UserID,AreaLevels FROM UMMUserArealevelmapping";
                    break;

                case TableType.BackUpUMMUserAttributes:
                    oStr = "SELECT UserID,Passcode,Sitecode,Carddata,CardType,Keydata,KeyType FROM UMMUserAttributes";
                    break;

                case TableType.BackUpUMMUsers:
                    oStr = "SELECT UserID,FirstName,LastName,MiddleInitial,Description FROM UMMUsers";
                    break;

                case TableType.BackUpUserMapping:
                    oStr = "SELECT UserID,PanelName,UserNumber FROM UserMapping";
                    break;

                case TableType.BackUpUMMUserAttributesUserIDList:
                    oStr = "SELECT UserID FROM UMMUserAttributes";
                    break;

                case TableType.BackUpUMMUserUserIDList:
                    oStr = "SELECT UserID FROM UMMUsers";
                    break;
                case TableType.PIFUpgrade_Failed_Panel_Records:
                    // The inner joins keep only failed-upgrade records whose GUID matches a panel
                    // with a known type. The two Name columns are aliased PanelName and PanelType
                    // so they do not clash.
                    oStr = "SELECT P1.GUID,P1.Old_DBVersionNo, P2.PanelType AS PanelTypeId, P2.Name AS PanelName, P3.Name AS PanelType, P2.RomRevision AS Firmware, P2.AccountID AS Account, P2.CreateDate, P2.LastCommunication FROM PIFUpgrade_Failed_Panel_Records P1 INNER JOIN Panel P2 ON P1.GUID = P2.GUID INNER JOIN PanelTypes P3 ON P2.PanelType = P3.PanelTypeID";
                    break;

                case TableType.PasswordPolicy:
                    oStr = "SELECT ID, MinimumLengthEnable, MinimumLength,ValidityPeriodEnable, ValidityPeriod, ValidityPeriodEnableDate, SpecialCharacterEnable, NumericCharacterEnable, UpperCaseCharacterEnable, UniquePasswordEnable from PasswordPolicy";
                    break;

                case TableType.DefaultBackupPath:
                    // Reads the instance's BackupDirectory registry value through
                    // xp_instance_regread. The doubled backslashes are C# escapes for single
                    // backslashes in the key path.
                    oStr = "EXECUTE [master].dbo.xp_instance_regread N'HKEY_LOCAL_MACHINE', N'SOFTWARE\\Microsoft\\MSSQLServer\\MSSQLServer', N'BackupDirectory'";
                    break;

                case TableType.DatabaseSpace:
                    // Only the first result set of sp_spaceused, the database-level size row,
                    // survives, because only Tables[0] is returned.
                    oStr = "EXEC sp_spaceused";
                    break;

                case TableType.CreateDatabasePermission:
                    // IS_SRVROLEMEMBER gives 1 when the current login is in sysadmin, 0 when it is
                    // not, and null for an unknown role or login.
                    oStr = "SELECT IS_SRVROLEMEMBER('sysadmin') AS IsSysAdmin";
                    break;

                case TableType.FreeDriveSpace:
                    // xp_fixeddrives returns one row per fixed drive with its free space in
                    // megabytes.
                    oStr = "EXEC xp_fixeddrives";
                    break;

                case TableType.ReportingDestinationInstruction:
                    oStr = "SELECT ID, InstructionSetId, SourceNetworkAddress, SourcePortNUmber,SourceSupervisionID, SourceSupervisionIDEnabled, NetworkAddressToReplace, PortNumberToReplace, SupervisionIDToReplace, AESKeySizeToReplace, AESKeyToReplace, AESKeySizeEnabled, SupervisionIDToReplaceEnabled, InstructionActiveStatus FROM ReportingDestinationInstruction";
                    break;

                case TableType.AllAccountPanelMapping:
                    // Keeps only mappings whose AccountGUID matches a panel, and adds that panel's
                    // name.
                    oStr = "SELECT apm.PanelID,apm.AccountGUID, p.Name FROM AccountPanelMapping apm JOIN Panel p ON apm.AccountGUID = p.GUID";
                    break;

            }

            // Dispatch order matters. isLocalDB is tested first, so PanelModemStrings uses the
            // local connection in either mode. Next comes the OleDb server when DBTypeSQL is
            // false. Last is SQL Server text, unless the type was already filled by a stored
            // procedure.
            try
            {
                if (isLocalDB)
                {
                    m_oOleDbLocalCommand.CommandType = CommandType.Text;
                    m_oOleDbLocalCommand.CommandText = oStr;
                    // SelectCommand is reassigned on every call because the adapter field is
                    // reused across calls.
                    m_oOleDbLocalDataAdapter.SelectCommand = m_oOleDbLocalCommand;
                    m_oOleDbLocalDataAdapter.Fill(oDataSet);
                }
                else if (!CGlobalSettings.DBTypeSQL)
                {
                    m_oOleDbServerCommand.CommandType = CommandType.Text;
                    m_oOleDbServerCommand.CommandText = oStr;
                    m_oOleDbServerDataAdapter.SelectCommand = m_oOleDbServerCommand;
                    m_oOleDbServerDataAdapter.Fill(oDataSet);
                }
                else if (eTableType != TableType.PanelFilter_PanelName && eTableType != TableType.PanelFilter_AcctNo && eTableType != TableType.Proxy && eTableType != TableType.WebServiceType)
                {
                    // CommandType is reset because the shared command may still be a
                    // StoredProcedure command built by an earlier call.
                    m_oSQLServerCommand.CommandType = CommandType.Text;
                    m_oSQLServerCommand.CommandText = oStr;
                    // A stored-procedure case may have replaced the adapter with one built around
                    // another command object, so it is pointed back at the current command before
                    // Fill.
                    m_oSQLServerDataAdapter.SelectCommand = m_oSQLServerCommand;
                    m_oSQLServerDataAdapter.Fill(oDataSet);
                }

                // An empty result still yields a table with its columns, not null. In SQL Server
                // mode this returns the table that a panel-filter procedure already filled.
                return oDataSet.Tables[0];
            }
            catch (Exception oException)
            {
                // Exceptions from the Fill calls and from reading Tables[0] are rethrown as
                // DBChangeFailedException. The message comes from m_oResourceManger under
                // R5M_EXCEPTION_15, and the original exception is passed along.
                throw new DBChangeFailedException(m_oResourceManger.GetResourceString("R5M_EXCEPTION_15", "Database change failed."), oException);
            }
        }

        /// <summary>
        /// Runs caller-supplied query text and returns the first result table. It never uses the
        /// local OleDb connection. eTableType only decides, in SQL Server mode, whether the text
        /// runs at all.
        /// </summary>
        public DataTable GetDataTable(string query, TableType eTableType)
        {
            DataSet oDataSet = new DataSet("DataSet");
            try
            {

                // In OleDb mode the text always runs, whatever eTableType is.
                if (!CGlobalSettings.DBTypeSQL)
                {
                    m_oOleDbServerCommand.CommandType = CommandType.Text;
                    m_oOleDbServerCommand.CommandText = query;
                    m_oOleDbServerDataAdapter.SelectCommand = m_oOleDbServerCommand;
                    m_oOleDbServerDataAdapter.Fill(oDataSet);
                }
                else if (eTableType != TableType.PanelFilter_PanelName && eTableType != TableType.PanelFilter_AcctNo && eTableType != TableType.Proxy && eTableType != TableType.WebServiceType)
                {
                    // The command field may have been left as a stored-procedure command by
                    // GetDataTable(TableType), so CommandType is reset before use.
                    m_oSQLServerCommand.CommandType = CommandType.Text;
                    m_oSQLServerCommand.CommandText = query;
                    m_oSQLServerDataAdapter.SelectCommand = m_oSQLServerCommand;
                    m_oSQLServerDataAdapter.Fill(oDataSet);
                }

                return oDataSet.Tables[0];
            }
            catch (Exception oException)
            {
                throw new DBChangeFailedException(m_oResourceManger.GetResourceString("R5M_EXCEPTION_15", "Database change failed."), oException);
            }
        }
        /// <summary>
        /// Counts rows matching oData for the given TableType. For TimeWindow and
        /// CIAMSoftmappingstatus, oData is turned into a string. For Lock it must be a CLockPanel.
        /// These conversions run before the try block, so a null oData or a wrong type throws
        /// unwrapped.
        /// </summary>
        public int GetRowCount(TableType eTableType, object oData)
        {
            String str = "";
            // Starts empty, so a TableType without a case binds no parameters, and its empty
            // statement fails inside the try.
            object[] oParameters = new object[0];
            switch (eTableType)
            {
                case TableType.TimeWindow:
                    str = "SELECT Count(*) FROM TimeWindows WHERE GUID = @p0";
                    oParameters = new object[] { oData.ToString() };
                    break;

                case TableType.Lock:
                    // The cast throws InvalidCastException when oData is not a CLockPanel.
                    CLockPanel oPanelLock = (CLockPanel)oData;
                    str = "SELECT count(*) from LockPanel where PanelGUID = @p0 AND  OperatorGUId=@p1";
                    // The panel GUID and operator GUID are bound as strings in the same order as
                    // @p0 and @p1.
                    oParameters = new object[] { Convert.ToString(oPanelLock.PanelGUID), Convert.ToString(oPanelLock.OperatorGUID) };
                    break;
                case TableType.CIAMSoftmappingstatus:
                   str = "SELECT  count(*) FROM Operator WHERE CIAMGlobalGUID = @p0";
                   oParameters = new object[] { oData.ToString() };
                    break;
            }

            try
            {
                if (CGlobalSettings.DBTypeSQL)
                {
                    m_oSQLServerCommand.CommandText = str;
                    m_oSQLServerCommand.CommandType = CommandType.Text;
                    // Parameters are cleared first because the command object is shared and may
                    // still carry parameters from another statement.
                    m_oSQLServerCommand.Parameters.Clear();
                    for (int i = 0; i < oParameters.Length; i++)
                        m_oSQLServerCommand.Parameters.AddWithValue("@p" + i, oParameters[i]);
                    // ExecuteScalar returns the first column of the first row. The unboxing cast
                    // needs that value to be an Int32, which Count(*) gives.
                    int iCount = (int)m_oSQLServerCommand.ExecuteScalar();
                    // Cleared again so these parameters do not ride along with the next statement
                    // run on the shared command.
                    m_oSQLServerCommand.Parameters.Clear();
                    return iCount;
                }
                else
                {
                    m_oOleDbServerCommand.CommandText = str;
                    m_oOleDbServerCommand.CommandType = CommandType.Text;
                    m_oOleDbServerCommand.Parameters.Clear();
                    // Parameters are added in index order, which matters for OleDb because it
                    // binds parameters by position, not by name.
                    for (int i = 0; i < oParameters.Length; i++)
                        m_oOleDbServerCommand.Parameters.AddWithValue("@p" + i, oParameters[i]);
                    int iCount = (int)m_oOleDbServerCommand.ExecuteScalar();
                    m_oOleDbServerCommand.Parameters.Clear();
                    return iCount;
                }
            }
            catch (Exception oException)
            {
                throw new DBChangeFailedException(m_oResourceManger.GetResourceString("R5M_EXCEPTION_15", "Database change failed."), oException);
            }
        }

        /// <summary>
        /// Runs a fixed Count(*) statement with no parameters and returns the count. A TableType
        /// with no case leaves str empty, and the failure to run it comes back as
        /// DBChangeFailedException.
        /// </summary>
        public int GetRowCount(TableType eTableType)
        {
            String str = "";
            switch (eTableType)
            {
                case TableType.Panel_RowCount:
                    // Panel_RowCount and Template_RowCount split Panel by Category 'U' and 'T'.
                    // Rows of any other category are counted by neither.
                    str = "SELECT Count(*) FROM Panel WHERE Category = 'U'";
                    break;

                case TableType.Activity_RowCount:
                    str = "SELECT Count(*) FROM Activity";
                    break;

                case TableType.Template_RowCount:
                    str = "SELECT Count(*) FROM Panel WHERE Category = 'T'";
                    break;

                case TableType.DBPermissionUnattended:
                    // The machine name is written into the text. On a machine named HOST1 the
                    // filter becomes name='HOST1\RPSsvc'. The verbatim string keeps the backslash
                    // as one character.
                    str = "SELECT Count(*) FROM sys.sysusers WHERE name='" + Environment.MachineName + @"\RPSsvc'";
                    break;           
            }

            try
            {
                if (CGlobalSettings.DBTypeSQL)
                {
                    // Parameters are not cleared on this path, so the statement relies on the
                    // parameterized overload clearing its own after use.
                    m_oSQLServerCommand.CommandText = str;
                    m_oSQLServerCommand.CommandType = CommandType.Text;
                    // In SQL Server mode, ExecuteScalar runs against sys.sysusers for
                    // DBPermissionUnattended. The result is unboxed to int like the other counts.
                    return (int)m_oSQLServerCommand.ExecuteScalar();
                }
                else
                {
                    m_oOleDbServerCommand.CommandText = str;
                    m_oOleDbServerCommand.CommandType = CommandType.Text;
                    return (int)m_oOleDbServerCommand.ExecuteScalar();
                }
            }
            catch (Exception oException)
            {
                throw new DBChangeFailedException(m_oResourceManger.GetResourceString("R5M_EXCEPTION_15", "Database change failed."), oException);
            }
        }
    }
}
