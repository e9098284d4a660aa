/*
 * Builds one SELECT for the requested table type and returns the first table it produces, reading
 * from either an OleDb database or SQL Server as CGlobalSettings.DBTypeSQL selects. GetDataTable
 * works in two steps. The first switch picks the query: most cases build SQL text, often joining
 * caller-supplied condition fragments with placeholders that AddQueryParameter creates while it
 * collects their values. Some SQL Server cases skip the text and fill the DataSet straight from a
 * stored procedure. The second step runs the built text on the shared command and adapter fields,
 * binding the collected values in the order they were added, and any exception comes back wrapped
 * in DBChangeFailedException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Security;
using System.Data.OleDb;
using System.Data.SqlClient;
using RAMV.GlobalSettings;
using RAMV.EncryptionManager;
using RAMV.ExceptionHandler;
using System.Xml.Serialization;


namespace RAMV.DataBaseManager
{
    /// <summary>
    /// This Class Contains all Functions Realted to Data base1
    /// </summary>
    public partial class CDatabaseManager
    {
        /// <summary>
        /// Retrive table with given table Type. So many table values are passed as an argument.
        /// eg:panel Table,Panel Type Table ,etc..
        /// </summary>
        /// <param name="eTableType"></param>
        /// <param name="eConditionType"></param>
        /// <param name="oCondition"></param>
        /// <returns></returns>
        public System.Data.DataTable GetDataTable(TableType eTableType, ConditionType eConditionType, object oCondition)
        {
            // Every branch fills this DataSet, whether through the final adapter fill,
            // ExecuteProcedure or a stored-procedure fill, and the method returns its first table.
            System.Data.DataSet oDataSet = new System.Data.DataSet("DataSet");
            try
            {

                // Stays empty for the cases that fill the DataSet inside the first switch; the
                // second switch skips those cases on SQL Server, so the empty text is never run
                // there.
                string strTredSQLStmt = "";
                // Takes the row count from each Fill or ExecuteProcedure call, but the method's
                // result never depends on it.
                int returnValue = -1;
                // Collects the values behind each placeholder that AddQueryParameter returns.
                // Index i here becomes parameter "@p" + i when the statement runs, so the order of
                // the AddQueryParameter calls must match the order of their placeholders in the
                // text.
                List<string> oParameterValues = new List<string>();

                switch (eTableType)
                {
                    case TableType.Enterprise:
                        // Lists only enterprises that no Panel row refers to yet, and leaves out
                        // EntID 0.
                        strTredSQLStmt = "SELECT Enterprise.* FROM Enterprise Where EntId Not IN(Select EntId from Panel) AND EntID<>0";
                        break;
                    case TableType.EnterpriseSelection:
                        // The direct string cast needs oCondition to be a string. A boxed number
                        // throws InvalidCastException, which the outer catch wraps.
                        strTredSQLStmt = "SELECT Enterprise.* FROM Enterprise Where EntId = " + (string)oCondition;
                        break;
                    case TableType.PanelAccount:
                        // Joins every panel to its type with no filter, and renames both PanelType
                        // columns so the numeric id (PanelTypeID) and the type name (PanelType)
                        // can sit side by side in one result.
                        strTredSQLStmt = "SELECT " +
                                                "tblPanel.GUID," +
                                                "tblPanel.PanelType as PanelTypeID, " +
                                                "tblPanel.Name, " +
                                                "tblPanelType.Name AS PanelType, " +
                                                "tblPanelType.PanelSource, " +
                                                  "tblPanel.AccountID, " +
                                                  "tblPanel.Description, " +
                                                  "tblPanel.Contact, " +
                                                  "tblPanel.PIFDataFile," +
                                                  "tblPanel.ROMRevision, " +
                                                  "tblPanel.UnattendedStatus, " +
                                                  "tblPanel.Category " +
                                                      "FROM Panel tblPanel, PanelTypes tblPanelType " +
                                                      "WHERE tblPanelType.PanelTypeID = tblPanel.PanelType";
                        break;
                    case TableType.Account:
                        // oCondition must be a string holding the panel type id, because of the
                        // cast. The rows come back sorted by Name.
                        strTredSQLStmt = "SELECT " +
                                            "Panel.GUID, " +
                                              "Panel.Name, " +
                                              "Panel.Description, " +
                                              "Panel.Category, " +
                                              "Panel.PIFDataFile " +
                                                  "FROM Panel " +
                                                  "WHERE Panel.PanelType = " + (string)oCondition +
                                                  " ORDER BY Name;";
                        break;

                    case TableType.Operator:
                        // Takes no condition and returns every operator.
                        strTredSQLStmt = "SELECT Name, UserName, Description, Phone FROM Operator";
                        break;

                    case TableType.History:
                        // The condition text goes straight after "Panel.GUID" with no space
                        // between them, so the caller's fragment must start with a space and hold
                        // its own WHERE or ORDER BY. EventDate is selected twice, once under the
                        // alias EventDateString, so both copies reach the result table.
                        strTredSQLStmt = "SELECT History.GUID as KeyValue, " +
                                           "PanelName, " +
                                           "EventDate As EventDateString, " +
                                           "EventDate , " +
                                           "AccountNum, " +
                                           "AreaNum, " +
                                           "EventName, " +
                                           "Details, " +
                                           "GroupID, " +
                                           "PanelType, " +
                                           "EventTime " +
                                               "FROM (History INNER JOIN tblHistoryGroupEvents ON History.EventID = tblHistoryGroupEvents.EventID) " +
                                               "LEFT JOIN Panel ON History.PanelGUID = Panel.GUID" +
                                               oCondition.ToString();
                        break;

                    case TableType.FamilyPanels:
                        // The caller supplies the comparison as well as the value, since the text
                        // ends with "WHERE GroupID " and then the condition; a bare value would
                        // leave the statement without an operator.
                        strTredSQLStmt = "SELECT PanelTypeID, " +
                                            "Name FROM PanelTypes " +
                                            "WHERE GroupID " + oCondition + ";";
                        break;

                    case TableType.Activity:
                        // SQL Server hands the whole condition string to the
                        // NET_GetActivityCondition procedure through ExecuteProcedure, which fills
                        // oDataSet here. The second switch then skips this case.
                        if (CGlobalSettings.DBTypeSQL)
                        {
                            returnValue = ExecuteProcedure("NET_GetActivityCondition", oCondition.ToString(), ref oDataSet, 3000);
                        }
                        else
                        {
                            // On OleDb the condition is added right after "ActivityTypes.ID", so,
                            // as with History, the caller's fragment must begin with a space and
                            // carry its own WHERE.
                            strTredSQLStmt = "SELECT GUID as KeyValue, " +
                                       "CreateDate As CreateDateString, " +
                                       "CreateDate , " +
                                       "Category, " +
                                       "PanelName, " +
                                       "PanelType, " +
                                       "AccountNum, " +
                                       "[Group], " +
                                       "Details, " +
                                       "CategoryID " +
                                           "FROM Activity INNER JOIN ActivityTypes ON Activity.ID = ActivityTypes.ID" +
                                           oCondition.ToString() + ";";
                        }
                        break;
                    case TableType.TimeWindow:
                        // Takes no condition and returns every time window, with GUID renamed to
                        // KeyValue.
                        strTredSQLStmt = " SELECT GUID as KeyValue,Name,StartTime as StartTime,StopTime,Status,Type,Description,DayOfWeek FROM TimeWindows";
                        break;

                    case TableType.PanelType:
                        // oCondition.ToString() is joined in as the PanelTypeID, so a null
                        // condition throws before any query is built.
                        strTredSQLStmt = "SELECT PanelTypes.* FROM PanelTypes WHERE PanelTypeID = " +
                                                                    oCondition.ToString();
                        break;

                    case TableType.WorkList:
                        // The time-window GUID is bound as a parameter rather than joined into the
                        // text, so the caller passes the bare value with no quoting.
                        strTredSQLStmt = "SELECT WorkList.* FROM WorkList Where TimeWindowGUID = " +
                                                                    AddQueryParameter(oParameterValues, oCondition.ToString()) + ";";
                        break;

                    case TableType.ModemStrings:
                        string strListNum = "";
                        // Picks how the boolean ModemSearch.List column is compared: Access gets
                        // the literal Yes and any other engine gets 1. This test reads the DBType
                        // folder setting, not DBTypeSQL, although DBTypeSQL later chooses which
                        // connection runs the text.
                        if (CGlobalSettings.GetFolderValue(FolderType.DBType) == "Access")
                        {
                            strListNum = "Yes";
                        }
                        else
                        {
                            strListNum = "1";
                        }

                        // Joins CommonStrings twice, the second time under the alias
                        // CommonStrings_1, so that one row can carry both the init string and the
                        // reset string that DetectString points to. The panel type in oCondition
                        // is joined in as text.
                        strTredSQLStmt = "SELECT ModemSearch.Name, " +
                                                    "CommonStrings.InitString, " +
                                                    "CommonStrings_1.ResetString FROM ((ModemSearch INNER JOIN DetectString ON ModemSearch.ID = DetectString.ModemType) " +
                                                    "INNER JOIN CommonStrings ON DetectString.InitString = CommonStrings.ID) INNER JOIN CommonStrings AS CommonStrings_1 " +
                                                    "ON DetectString.ResetString = CommonStrings_1.ID WHERE (((ModemSearch.List)=" + strListNum + ") AND ((DetectString.PanelType)=" + oCondition.ToString() + ")) ORDER BY ModemSearch.Name;";
                        break;

                    case TableType.Links:
                        // SQL Server runs NET_GetOperatorLinks through ExecuteProcedure. The OleDb
                        // branch binds the operator GUID as a parameter instead.
                        if (CGlobalSettings.DBTypeSQL)
                        {
                            returnValue = ExecuteProcedure("NET_GetOperatorLinks", oCondition.ToString(), ref oDataSet, 100);
                        }
                        else
                        {
                            strTredSQLStmt = "SELECT OperatorLinks.* FROM OperatorLinks " +
                                                        "WHERE OperatorGUID = " + AddQueryParameter(oParameterValues, oCondition.ToString()) + ";";
                        }
                        break;

                    case TableType.PanelNotes:
                        // NoteTypeID is joined in as text, and the trailing semicolon closes the
                        // statement.
                        strTredSQLStmt = "SELECT * FROM PanelNotes WHERE NoteTypeID = " +
                                                            oCondition.ToString() + ";";
                        break;

                    case TableType.EnterpriseAccounts:
                        // The join to PanelTypes returns no new columns, so it only drops panels
                        // whose type has no matching PanelTypes row. EnterpriseAccountsAll below
                        // keeps those panels.
                        strTredSQLStmt = "SELECT Panel.Name,Panel.GUID " +
                                                    "FROM Panel, PanelTypes " +
                                                    "WHERE Panel.PanelType = PanelTypes.PanelTypeID AND " +
                                                    "Panel.EntID = " + oCondition.ToString() + ";";
                        break;

                    case TableType.EnterpriseAccountsAll:
                        // Returns every panel of the enterprise together with its type id, with no
                        // join to PanelTypes.
                        strTredSQLStmt = "SELECT Panel.Name,Panel.GUID, Panel.PanelType " +
                                                    "FROM Panel WHERE Panel.EntID = " + oCondition.ToString() + ";";
                        break;

                    case TableType.EnterpriseUsers:
                        // The enterprise id is joined in as text. The selected columns include
                        // PassCode, AccessCardData and CheckSum exactly as they are stored.
                        strTredSQLStmt = "SELECT Users.UserId, Users.Name, Users.Description, Users.PassCode, Users.AccessCardData, " +
                                                    "Users.CheckSum, Users.EntId " +
                                                	"FROM Users WHERE (Users.EntId)= " + oCondition.ToString();
                        break;

                    case TableType.EnterpriseHolidays:
                        // Returns the holidays of one enterprise. The enterprise id in oCondition
                        // is joined in as text.
                        strTredSQLStmt = "SELECT Holiday.HolidayId, Holiday.Name, Holiday.Description, Holiday.HolidayDate, " +
                                                    "Holiday.Recursive " +
                                                	"FROM Holiday " +
                                                    "WHERE (Holiday.EntId)= " + oCondition.ToString() + ";";
                        break;

                    case TableType.EnterpriseSchedules:
                        // Returns each schedule of the enterprise with a start and stop column for
                        // every weekday, plus DayOfWeek and SingleSlot.
                        strTredSQLStmt = "SELECT Schedule.SkdId, Schedule.Name, Schedule.Description, Schedule.MondayStartTime, " +
                                                        "Schedule.MondayEndTime, Schedule.TuesdayStartTime, Schedule.TuesdayEndTime, " +
                                                        "Schedule.WednesdayStartTime, Schedule.WednesdayEndTime, Schedule.ThursdayStartTime, " +
                                                        "Schedule.ThursdayEndTime, Schedule.FridayStartTime, Schedule.FridayEndTime, " +
                                                        "Schedule.SaturdayStartTime, Schedule.SaturdayEndTime, Schedule.SundayStartTime, " +
                                                        "Schedule.SundayEndTime, Schedule.DayOfWeek, Schedule.SingleSlot " +
                                                        "FROM Schedule WHERE (Schedule.EntId)= " + oCondition.ToString();
                        break;

                    case TableType.EnterpriseUserGroups:
                        // Returns the user groups that belong to the enterprise whose id is in
                        // oCondition.
                        strTredSQLStmt = "SELECT UserGroup.UserGrpId, UserGroup.Name, UserGroup.Description, UserGroup.Authority " +
                                                    "FROM UserGroup WHERE (UserGroup.EntId)= " + oCondition.ToString();
                        break;

                    case TableType.EncryptionSettings:
                        // The unboxing cast needs oCondition to be a boxed int exactly. A long, a
                        // short or a numeric string throws InvalidCastException and ends in the
                        // outer catch.
                        strTredSQLStmt = "SELECT ID, Name, Value,KeySize FROM tblEncryptionKey WHERE KeySize= " + (int)oCondition;
                        break;

                    case TableType.UserGrp_User:
                        // Expects an ArrayList holding [0] the enterprise id and [1] the user
                        // group id, both joined in as text. A list with fewer than two items
                        // throws ArgumentOutOfRangeException.
                        ArrayList UserGrp_Users = (ArrayList)oCondition;
                        strTredSQLStmt = "SELECT Users_UserGrp_Relation.UserId " +
                                                    "FROM UserGroup INNER JOIN Users_UserGrp_Relation " +
                                                    "ON UserGroup.UserGrpId = Users_UserGrp_Relation.UserGrpId " +
                                                    "WHERE (UserGroup.EntId)=" + UserGrp_Users[0] + " AND (UserGroup.UserGrpId)= " +
                                                    UserGrp_Users[1] + ";";
                        break;

                    case TableType.User_UserGrp:
                        // The caller supplies everything after SELECT, including the columns, the
                        // FROM clause and any filter.
                        strTredSQLStmt = "SELECT  " + oCondition.ToString();
                        break;

                    case TableType.UserGrp_Schedule:
                        // Same layout as UserGrp_User: [0] is the enterprise id and [1] is the
                        // user group id, and the query returns the schedule ids linked to that
                        // group.
                        ArrayList UserGrp_Schedule = (ArrayList)oCondition;
                        strTredSQLStmt = "SELECT UserGrp_Skd_Relation.SkdId " +
                                                    "FROM UserGroup INNER JOIN UserGrp_Skd_Relation " +
                                                    "ON UserGroup.UserGrpId = UserGrp_Skd_Relation.UserGrpId " +
                                                    "WHERE (UserGroup.EntId)= " + UserGrp_Schedule[0] + " " +
                                                    "AND (UserGroup.UserGrpId)= " + UserGrp_Schedule[1] + ";";
                        break;

                    case TableType.Area_UserGrp:
                        // Expects [0] the enterprise id, joined in as text, then [1] the panel id
                        // and [2] the area number, both bound as parameters. On SQL Server those
                        // two become @p0 and @p1; on OleDb each becomes "?" and is bound by
                        // position.
                        ArrayList Area_UserGrp = (ArrayList)oCondition;
                        strTredSQLStmt = "SELECT UserGrp_PnlActs_Relation.UserGrpId, " +
                                                    "UserGrp_PnlActs_Relation.UsergrpPnlAcctsId " +
                                                    "FROM UserGrp_PnlActs_Relation INNER JOIN UserGroup " +
                                                    "ON UserGrp_PnlActs_Relation.UserGrpId = UserGroup.UserGrpId " +
                                                    "WHERE (UserGroup.EntId)= " + Area_UserGrp[0] +
                                                    " AND (UserGrp_PnlActs_Relation.PanelID)= " + AddQueryParameter(oParameterValues, Area_UserGrp[1]) +
                                                    " AND (UserGrp_PnlActs_Relation.AreaNumber)= " +
                                                    AddQueryParameter(oParameterValues, Area_UserGrp[2]) + ";";
                        break;

                    case TableType.Area_Schedule:
                        // Every single quote in the condition is doubled before the condition is
                        // added after the "=", so the whole fragment is escaped, not only a value
                        // inside it.
                        strTredSQLStmt = "Select UserGrp_PnlActs_Skd_Relation.SkdId, Schedule.Name " +
                                                    "FROM Schedule INNER JOIN UserGrp_PnlActs_Skd_Relation ON Schedule.SkdId = UserGrp_PnlActs_Skd_Relation.SkdId " +
                                                    "WHERE (UserGrp_PnlActs_Skd_Relation.UsergrpPnlAcctsId)= " +
                                                    oCondition.ToString().Replace("'", "''");
                        break;

                    case TableType.Holiday:
                        // The caller supplies the rest of the statement after the Holiday.Name
                        // column, such as its FROM and WHERE clauses, and every quote in it is
                        // doubled first.
                        strTredSQLStmt = "SELECT Holiday.Name " + oCondition.ToString().Replace("'", "''");
                        break;

                    case TableType.Schedule_Holiday:
                        // Returns the holidays linked to one schedule, with the schedule id in
                        // oCondition joined in as text.
                        strTredSQLStmt = "SELECT Holiday_Skd_Relation.HolidayId, Holiday.Name " +
                                            "FROM Holiday INNER JOIN Holiday_Skd_Relation " +
                                            "ON Holiday.HolidayId = Holiday_Skd_Relation.HolidayId " +
                                            "WHERE Holiday_Skd_Relation.SkdId=" + oCondition.ToString();
                        break;

                    case TableType.UserGrp_Skd:
                        // Like User_UserGrp, the caller supplies the whole statement after SELECT.
                        strTredSQLStmt = "SELECT  " + oCondition.ToString();
                        break;

                    case TableType.Temp_UserGrp_PnlActs_Skd:
                        // Like User_UserGrp, the caller supplies the whole statement after SELECT.
                        strTredSQLStmt = "SELECT  " + oCondition.ToString();
                        break;

                    case TableType.NoOfAreas:
                        // [0] is the panel name, bound as a parameter, and [1] is the enterprise
                        // id, joined in as text. The result is the area count of that panel's
                        // type.
                        ArrayList aListNoOfAreas = (ArrayList)oCondition;
                        strTredSQLStmt = "SELECT PanelTypes.NoOfAreas " +
                                                    "FROM Panel INNER JOIN PanelTypes ON Panel.PanelType = PanelTypes.PanelTypeID " +
                                                    "WHERE Panel.Name=" + AddQueryParameter(oParameterValues, aListNoOfAreas[0]) + " " +
                                                    "AND Panel.EntId=" + aListNoOfAreas[1] + ";";
                        break;

                    case TableType.PanelID:
                        // Same ArrayList layout as NoOfAreas, [0] the panel name and [1] the
                        // enterprise id, but this query returns the panel's GUID.
                        ArrayList aListPanelID = (ArrayList)oCondition;
                        strTredSQLStmt = "SELECT GUID FROM Panel " +
                                                    "WHERE Panel.Name=" + AddQueryParameter(oParameterValues, aListPanelID[0]) + " " +
                                                    "AND Panel.EntId=" + aListPanelID[1] + ";";
                        break;

                    case TableType.UserGrp_PnlActs:
                        ArrayList aListUserGrp_PnlActs = (ArrayList)oCondition;
                        // Both [0] the panel id and [1] the area number are bound, so on SQL
                        // Server they become @p0 and @p1 in that order.
                        strTredSQLStmt = "SELECT UserGroup.Name, UserGrp_PnlActs_Relation.UsergrpPnlAcctsId " +
                                                    "FROM UserGroup INNER JOIN UserGrp_PnlActs_Relation " +
                                                    "ON UserGroup.UserGrpId = UserGrp_PnlActs_Relation.UserGrpId " +
                                                    "WHERE UserGrp_PnlActs_Relation.PanelID= " + AddQueryParameter(oParameterValues, aListUserGrp_PnlActs[0]) + " " +
                                                    "AND UserGrp_PnlActs_Relation.AreaNumber= " + AddQueryParameter(oParameterValues, aListUserGrp_PnlActs[1]) + ";";
                        break;

                    case TableType.AreaCount_For_Panel:
                        // DISTINCT on AreaNumber together with Enable returns one row for each
                        // pair that differs, so an area stored both enabled and disabled shows up
                        // twice.
                        strTredSQLStmt = "SELECT DISTINCT UserGrp_PnlActs_Relation.AreaNumber, " +
                                                    "UserGrp_PnlActs_Relation.Enable " +
                                                    "FROM UserGrp_PnlActs_Relation " +
                                                    "WHERE UserGrp_PnlActs_Relation.PanelID=" +
                                                    AddQueryParameter(oParameterValues, oCondition.ToString());
                        break;

                    case TableType.AreaCount_For_UserGroup:
                        ArrayList aListAreaCountUsrGrp = (ArrayList)oCondition;
                        // This first value is always overwritten by one of the two branches below.
                        // Only bEnableUsrGrp decides the literal that is used.
                        string strBoolSQL = aListAreaCountUsrGrp[1].ToString();
                        // Convert.ToBoolean accepts a bool, a number, or the strings "True" and
                        // "False". Other text throws FormatException, which the outer catch wraps.
                        bool bEnableUsrGrp = Convert.ToBoolean(aListAreaCountUsrGrp[1]);
                        // For example, [1] = true becomes Yes on Access and 1 on any other engine,
                        // and false becomes No or 0.
                        if (CGlobalSettings.GetFolderValue(FolderType.DBType) == "Access")
                        {
                            strBoolSQL = bEnableUsrGrp ? "Yes" : "No";
                        }
                        else
                        {
                            strBoolSQL = bEnableUsrGrp ? "1" : "0";
                        }
                        // [0], the panel id, is bound as @p0 or "?", while the Enable literal
                        // picked above is joined in as text.
                        strTredSQLStmt = "SELECT DISTINCT UserGrp_PnlActs_Relation.AreaNumber " +
                                                            " FROM UserGrp_PnlActs_Relation " +
                                                            "WHERE UserGrp_PnlActs_Relation.PanelID=" + AddQueryParameter(oParameterValues, aListAreaCountUsrGrp[0].ToString()) + " AND " +
                                                            "UserGrp_PnlActs_Relation.Enable = " + strBoolSQL;
                        break;

                    case TableType.Unique_Records:
                        // Expects [0] a column name and [1] a table name. The code writes back
                        // into this ArrayList, so the caller's list is changed after the call.
                        ArrayList aTableNRow = (ArrayList)oCondition;
                        string strAddition = "";
                        string strColumn = "";
                        if (aTableNRow[1].ToString() == "Panel")
                        {
                            // "Panel" keeps only rows whose Category is 'U'.
                            strAddition = " where Category = 'U'";
                        }
                        else if (aTableNRow[1].ToString() == "Template")
                        {
                            // "Template" reads the same Panel table but keeps Category 'T'.
                            // Because [1] is rewritten to "Panel" here, the PanelType check below
                            // also applies to templates.
                            aTableNRow[1] = "Panel";
                            strAddition = " where Category = 'T'";
                        }
                        // For example, {"PanelType", "Panel"} becomes "SELECT DISTINCT
                        // PanelTypes.[Name] FROM Panel, PanelTypes where Category = 'U' and
                        // Panel.PanelType = PanelTypes.PanelTypeID", which returns type names
                        // instead of numeric ids.
                        if (aTableNRow[1].ToString() == "Panel" && aTableNRow[0].ToString() == "PanelType")
                        {
                            strColumn = "PanelTypes.";
                            aTableNRow[0] = "Name";
                            aTableNRow[1] += ", PanelTypes";
                            strAddition += " and Panel.PanelType = PanelTypes.PanelTypeID";
                        }
                        // The column name is wrapped in brackets, but the table name and the
                        // filter are joined in as they are. With any other table name strAddition
                        // stays empty and every distinct value is returned.
                        strTredSQLStmt = "SELECT DISTINCT " + strColumn + "[" + aTableNRow[0].ToString() + "] FROM " + aTableNRow[1].ToString() + strAddition;
                        break;
                    case TableType.RAMIIPanelType:
                        // [0] is the product id, joined in as text. [1] is wrapped in % on both
                        // sides before binding, so for [1] = "abc" the parameter becomes "%abc%"
                        // and matches any type name that contains abc.
                        strTredSQLStmt = " SELECT PanelTypeID from PanelTypes WHERE ProductID = " + ((ArrayList)oCondition)[0].ToString() + " AND Name LIKE " + AddQueryParameter(oParameterValues, "%" + ((ArrayList)oCondition)[1].ToString() + "%");
                        break;
                    case TableType.UOM_PanelSettings:
                        // [0], the panel type, is joined in as text, and the query returns the PIF
                        // data file and GUID of each panel of that type.
                        strTredSQLStmt = "SELECT " +
                                                "tblPanel.PIFDataFile,tblPanel.GUID " +
                                                    "FROM Panel tblPanel " +
                                                    "WHERE tblPanel.PanelType = " + ((ArrayList)oCondition)[0].ToString();

                        break;

                    case TableType.Historys:
                        // oCondition.ToString() throws when oCondition is null. The catch below
                        // then builds the same query without a filter.
                        try
                        {
                            // The condition follows "Panel.GUID " after a space and should carry
                            // its own WHERE. The rows are sorted by date and then time.
                            strTredSQLStmt = "SELECT PanelName, EventDate, AccountNum, AreaNum, EventName, Details, GroupID, PanelType " +
                                                        "FROM (History INNER JOIN tblHistoryGroupEvents ON History.EventID = tblHistoryGroupEvents.EventID) " +
                                                        "LEFT JOIN Panel ON History.PanelGUID = Panel.GUID " + oCondition.ToString() + " ORDER By EventDate, EventTime";
                        }
                        catch
                        {
                            // Runs when the filtered text could not be built, and returns all
                            // history rows in the same order.
                            strTredSQLStmt = "SELECT PanelName, EventDate, AccountNum, AreaNum, EventName, Details, GroupID, PanelType " +
                                                        "FROM (History INNER JOIN tblHistoryGroupEvents ON History.EventID = tblHistoryGroupEvents.EventID) " +
                                                        "LEFT JOIN Panel ON History.PanelGUID = Panel.GUID ORDER By EventDate, EventTime";
                        }
                        break;

                    case TableType.PanelFilter_PanelType:
                        if (!CGlobalSettings.DBTypeSQL)
                        {
                            // On OleDb, DISTINCT returns each panel type used by at least one 'U'
                            // panel once, together with its name.
                            strTredSQLStmt = "SELECT DISTINCT PanelTypes.Name, Panel.PanelType, Panel.Category FROM " +
                                                    "PanelTypes INNER JOIN Panel ON PanelTypes.PanelTypeID = Panel.PanelType " +
                                                    "WHERE Panel.Category='U'";
                        }
                        else
                        {
                            // SQL Server fills oDataSet here from NET_GetPanelFilter_PanelType,
                            // which takes no parameters. The shared command and adapter fields are
                            // replaced with new objects on this path.
                            m_oSQLServerCommand = new SqlCommand("NET_GetPanelFilter_PanelType", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                            m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                            returnValue = m_oSQLServerDataAdapter.Fill(oDataSet);
                        }
                        break;

                    case TableType.PanelType_TypeID:
                        if (!CGlobalSettings.DBTypeSQL)
                        {
                            // On OleDb the type name is bound as the only parameter and matched
                            // exactly.
                            strTredSQLStmt = "SELECT PanelTypes.PanelTypeID from PanelTypes " +
                                            "WHERE PanelTypes.Name = " + AddQueryParameter(oParameterValues, oCondition);
                        }
                        else
                        {
                            // On SQL Server the condition goes to NET_GetPanelTypeIDCondition as
                            // @Condition, an NVarChar of length 100.
                            m_oSQLServerCommand = new SqlCommand("NET_GetPanelTypeIDCondition", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                            m_oSQLServerCommand.Parameters.Add("@Condition", SqlDbType.NVarChar, 100).Value = oCondition;
                            m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                            returnValue = m_oSQLServerDataAdapter.Fill(oDataSet);
                        }
                        break;

                    case TableType.Activity_GetSingleRow:
                        if (!CGlobalSettings.DBTypeSQL)
                        {
                            // oCondition is the row count for TOP. Because the sort on CreateDate
                            // is ascending, the oldest activity rows come first; a count of 1
                            // gives only the earliest CreateDate.
                            strTredSQLStmt = "SELECT TOP " + oCondition + " " +
                                            "CreateDate " +
                                                "FROM Activity " +
                                                "ORDER BY CreateDate";
                        }
                        else
                        {
                            // On SQL Server the count is passed as the NVarChar @Condition of
                            // NET_Activity_GetSingleRow instead of being joined into the text.
                            m_oSQLServerCommand = new SqlCommand("NET_Activity_GetSingleRow", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                            m_oSQLServerCommand.Parameters.Add("@Condition", SqlDbType.NVarChar, 100).Value = oCondition;
                            m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                            returnValue = m_oSQLServerDataAdapter.Fill(oDataSet);
                        }
                        break;

                    case TableType.NewAccount_ExistingInformation:
                        if (!CGlobalSettings.DBTypeSQL)
                        {
                            // On OleDb this returns every panel of the given Category, for example
                            // 'U' or 'T', with its type name and source. The category is bound as
                            // a parameter.
                            strTredSQLStmt = "SELECT " +
                                                    "tblPanel.GUID," +
                                                    "tblPanel.PanelType as PanelTypeID, " +
                                                    "tblPanel.Name, " +
                                                    "tblPanelType.Name AS PanelType, " +
                                                    "tblPanelType.PanelSource,  " +
                                                    "tblPanel.Category " +
                                                        "FROM Panel tblPanel, PanelTypes tblPanelType " +
                                                        "WHERE tblPanelType.PanelTypeID = tblPanel.PanelType " +
                                                        "AND tblPanel.Category = " + AddQueryParameter(oParameterValues, oCondition);
                        }
                        else
                        {
                            // On SQL Server the category goes to
                            // NET_GetNewAccount_ExistingInformation as @Condition.
                            m_oSQLServerCommand = new SqlCommand("NET_GetNewAccount_ExistingInformation", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                            m_oSQLServerCommand.Parameters.Add("@Condition", SqlDbType.NVarChar, 100).Value = oCondition;
                            m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                            returnValue = m_oSQLServerDataAdapter.Fill(oDataSet);
                        }
                        break;

                    case TableType.PanelAccountFilter:
                        if (!CGlobalSettings.DBTypeSQL)
                        {
                            // Joins each 'U' panel to its work list, type, account mapping, area
                            // row, first cellular row, UOM settings and cloud data.
                            // WorkList.ActionMask is selected under several aliases, so the same
                            // mask reaches the result under each of those column names. The
                            // ROW_NUMBER subquery keeps only the cellular row with the lowest
                            // PanelCellularID for each panel, so that join adds at most one row
                            // per panel. The area filter keeps area 1, area 0 or panels with no
                            // area row. The Cloud column is worked out by the CASE expression from
                            // the type flags, the ROM revision and the registration state.
                            strTredSQLStmt = "SELECT Panel.GUID as KeyValue, Panel.Name, PanelTypes.Name AS PanelType,PanelTypes.IsCellularSupported,PanelTypes.CellularCount,PanelTypes.IsCloudSupported, " +
                                           "tPnlActs.AccountID, Panel.Description, Panel.Contact, Panel.ROMRevision, Panel.UnattendedStatus, " +
                                           "Panel.PanelType AS PanelTypeID, Panel.Address,Panel.City,Panel.State,Panel.ZipCode, Panel.CreateDate," +
                                           "Panel.LastModified,Panel.LastCommunication, Panel.VoicePhone,Panel.Dataphone,Panel.Template,Panel.Active, " +
                                           "Panel.Locked,Panel.ModemID,Panel.TempPassCode,Panel.Category, " +
                                           "Panel.LastReceive,Panel.LastSend,Panel.EncryptionType,Panel.UnattendedStatus, " +
                                           "Panel.ZoneOffset,Panel.EncryptionKeyID,Panel.DatalockID,Panel.EntId,Panel.ConnectionType, " +
                                           "WorkList.GUID AS WorkListGUID, WorkList.TimeWindowGUID, WorkList.ProcessDate, " +
                                           "WorkList.Priority, WorkList.ActionMask ,WorkList.ActionMask as PanelSyncOption,WorkList.ActionMask as HistoryRetrievalOption,WorkList.ActionMask as SetPointer, " +
                                           "WorkList.ActionMask as SetDateTime, WorkList.Status " +
                                           ",PanelCellularData.MEID as CellularMEID,PanelCellularData.PhoneNumber as CellularPhone,PanelCellularData.IPAddress as CellularIPAddress,PanelCellularData.Port as CellularPort,PanelCellularData.UseVPN as CellularUseVPN,PanelCellularData.Description as Description,PanelCellularData.SimpleName,PanelCellularData.DataPlanName as DataPlanName,PanelCellularData.DataPlanMax as DataMax,PanelCellularData.SMSMax as SMSMax,PanelCellularData.DataPlanID" +
                                           ",UOM_PnlSettings.ActionMask, UOM_PnlSettings.ZoneOffset as UOMZoneOffset" +
                                           ", APM.PanelID as PanelProductID "+
                                           ",CASE WHEN PanelTypes.PanelTypeID=83 AND Panel.RomRevision!='' AND PanelTypes.isCloudSupported=1 AND dbo.SplitString(Panel.RomRevision,'.',1.99)=1 THEN 'Not supported' WHEN PanelTypes.PanelTypeID<>83 AND Panel.RomRevision!='' AND PanelTypes.isCloudSupported=1 AND dbo.SplitString(Panel.RomRevision,'.',3.02)=1 THEN 'Not supported' WHEN PanelTypes.isCloudSupported=1 AND IsRegistered=1 AND IsConnected=1 THEN 'On-Line' WHEN PanelTypes.isCloudSupported=1 AND IsRegistered=1 AND IsConnected=0 THEN 'Off-Line' WHEN PanelTypes.isCloudSupported=1 AND IsRegistered=0 AND IsConnected=0 THEN 'Unregistered' WHEN PanelTypes.isCloudSupported=0 THEN'Not supported' ELSE 'Unregistered' END  AS Cloud" +
                                           ",ISNULL(Convert(varchar(50),APM.LicenseExpiration),'') AS Date "+
                                           ",rtrim(ltrim(Substring(Panel.TempPassCode,1,charindex(',',Panel.TempPassCode)-1))) as IPaddress "+
                                           ",Panel.Destinationpath1 as PanelDestination "+
                                           ",Panel.is_remote_user_supported "+
                                            "FROM ((Panel LEFT JOIN WorkList ON Panel.GUID = WorkList.PanelGUID) " +
                                           " INNER JOIN PanelTypes ON Panel.PanelType = PanelTypes.PanelTypeID ) "+
                                            "LEFT JOIN Accountpanelmapping APM ON Panel.GUID=APM.AccountGUID " +
                                            "LEFT JOIN tPnlActs ON Panel.GUID = tPnlActs.PanelGUID " +
                                            "LEFT JOIN (select * from (select *, ROW_NUMBER() over (partition by PanelGUID order by PanelCellularID) as CellularRowNo from PanelCellularData) as CellularRows where CellularRowNo = 1) as PanelCellularData " +
                                            " ON Panel.GUID =PanelCellularData.PanelGUID "+
                                            "LEFT JOIN UOM_PnlSettings on panel.GUID=UOM_PnlSettings.GUID "+
                                            "LEFT JOIN PanelCloudData on panel.GUID=PanelCloudData.PanelGUID " +
                                            " WHERE Panel.Category = 'U' AND (tPnlActs.AreaNumber = 1 OR tPnlActs.AreaNumber Is Null Or tPnlActs.AreaNumber = 0)";
                        }
                        else
                        {
                            // On SQL Server the condition goes to NET_SelectDistinctPaneldetails
                            // as @Condition. It is an NVarChar of length 1000 here, larger than
                            // the 100 used in the other procedure cases.
                            m_oSQLServerCommand = new SqlCommand("NET_SelectDistinctPaneldetails", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                            m_oSQLServerCommand.Parameters.Add("@Condition", SqlDbType.NVarChar, 1000).Value = oCondition;
                            m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                            returnValue = m_oSQLServerDataAdapter.Fill(oDataSet);
                        }
                        break;

                    case TableType.PnlActs:
                        // The text ends with tPnlActs.AccountID followed by the condition, so the
                        // caller supplies both the operator and the value.
                        strTredSQLStmt = "select Panel.GUID as KeyValue, Panel.Name, PanelTypes.Name AS PanelType, " +
                                            "Panel.AccountID, Panel.Description, Panel.Contact, Panel.ROMRevision, Panel.UnattendedStatus " +
                                            "from panel , tPnlActs , PanelTypes " +
                                            "WHERE Panel.Category = 'U' " +
                                            "AND Panel.GUID = tPnlActs.PanelGUID " +
                                            "AND Panel.PanelType = PanelTypes.PanelTypeID And tPnlActs.AccountID " + oCondition;
                        break;

                    case TableType.PhoneNumbers:
                        // Same layout as PnlActs, but the caller's operator and value are applied
                        // to PhoneNumbers.PhoneNumber.
                        strTredSQLStmt = "select Panel.GUID as KeyValue, Panel.Name, PanelTypes.Name AS PanelType, " +
                                            "Panel.AccountID, Panel.Description, Panel.Contact, Panel.ROMRevision, Panel.UnattendedStatus " +
                                            "from panel , PhoneNumbers , PanelTypes " +
                                            "WHERE Panel.Category = 'U' " +
                                            "AND Panel.GUID = PhoneNumbers.PanelGUID " +
                                            "AND Panel.PanelType = PanelTypes.PanelTypeID And PhoneNumbers.PhoneNumber " + oCondition;
                        break;
                    case TableType.CellularMEID:
                        // This and the three cellular cases below select the same columns from
                        // panelcellulardata and differ only in which column is compared. The
                        // condition must include the comparison operator.
                        strTredSQLStmt = "select PanelGUID as KeyValue, MEID,PhoneNumber,IPAddress,Port,UseVPN,DataPlanID,DataPlanName,SimpleName,DataPlanMax,SMSMax,[Description] from panelcellulardata where MEID " + oCondition;
                        break;

                    case TableType.CellularIPAddress:
                        // As CellularMEID, but the caller's comparison is applied to IPAddress.
                        strTredSQLStmt = "select PanelGUID as KeyValue, MEID,PhoneNumber,IPAddress,Port,UseVPN,DataPlanID,DataPlanName,SimpleName,DataPlanMax,SMSMax,[Description] from panelcellulardata where IPAddress " + oCondition;
                        break;

                    case TableType.CellularPort:
                        // As CellularMEID, but the caller's comparison is applied to Port.
                        strTredSQLStmt = "select PanelGUID as KeyValue, MEID,PhoneNumber,IPAddress,Port,UseVPN,DataPlanID,DataPlanName,SimpleName,DataPlanMax,SMSMax,[Description] from panelcellulardata where Port " + oCondition;
                        break;

                    case TableType.CellularCellNumber:
                        // As CellularMEID, but the caller's comparison is applied to PhoneNumber.
                        strTredSQLStmt = "select PanelGUID as KeyValue, MEID,PhoneNumber,IPAddress,Port,UseVPN,DataPlanID,DataPlanName,SimpleName,DataPlanMax,SMSMax,[Description] from panelcellulardata where PhoneNumber " + oCondition;
                        break;

                    case TableType.DAT:
                        // The panel GUID is bound as a parameter. The join to Panel means nothing
                        // comes back when that GUID has no Panel row.
                        strTredSQLStmt = "Select data from DAT,Panel where DAT.GUID = Panel.GUID and Panel.GUID = " + AddQueryParameter(oParameterValues, oCondition.ToString());
                        break;

                    case TableType.Locate:
                        // The condition is the whole predicate that follows "AND", joined in as it
                        // is.
                        strTredSQLStmt = "select Panel.GUID as KeyValue, Panel.Name, PanelTypes.Name AS PanelType, " +
                                            "Panel.AccountID, Panel.Description, Panel.Contact, Panel.ROMRevision, Panel.UnattendedStatus " +
                                            "from panel, panelTypes " +
                                            "WHERE Panel.PanelType = PanelTypes.PanelTypeID " +
                                            "AND " + oCondition;
                        break;

                    case TableType.LocalFirmwares:
                        // The group id is bound as a parameter, so the caller passes the bare
                        // value.
                        strTredSQLStmt = "Select * from LocalFirmwares where GroupID = " + AddQueryParameter(oParameterValues, oCondition.ToString());
                        break;

                    case TableType.Firmware_Panel_And_Modules_Supported:
                        // Returns the local firmwares whose GroupID appears as a ModuleID grouped
                        // under the given panel id, which is bound as a parameter.
                        strTredSQLStmt = " SELECT l.*  FROM localfirmwares l, Panel_Module_ID_Grouping g " +
                            "WHERE l.GroupID = g.ModuleID and g.PanelID= " + AddQueryParameter(oParameterValues, oCondition.ToString());
                        break;

                    case TableType.PanelCapacity:
                        // Convert.ToString turns a null condition into an empty string instead of
                        // throwing, which leaves "PanelID = " with no value.
                        strTredSQLStmt = "Select FeatureName, MaxCount from tblPanelCapacity Where PanelID = " + Convert.ToString(oCondition);
                        break;

                    #region Proxy and WebService

                    case TableType.ProxyCredential:
                        // This case always uses the SQL Server connection, whatever DBTypeSQL
                        // says, and returns before the shared execution step.
                        m_oSQLServerCommand = new SqlCommand("NET_GetOperatorProxyCredentials", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerCommand.Parameters.Add("@OperatorGUID", SqlDbType.NVarChar, 250).Value = oCondition.ToString();
                        m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                        returnValue = m_oSQLServerDataAdapter.Fill(oDataSet);
                        // Unlike the cases that end at break, an empty result comes back as null
                        // rather than as an empty table, so callers must check for null.
                        if (null != oDataSet && null != oDataSet.Tables[0] && null != oDataSet.Tables[0].Rows && oDataSet.Tables[0].Rows.Count > 0)
                        {
                            // Returns the first table that the procedure filled.
                            return oDataSet.Tables[0];
                        }
                        else
                        {
                            // Null means the procedure returned no rows.
                            return null;
                        }
                    case TableType.WSCredential:
                        // Same flow as ProxyCredential, but it calls NET_GetOperatorWSCredentials.
                        m_oSQLServerCommand = new SqlCommand("NET_GetOperatorWSCredentials", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerCommand.Parameters.Add("@OperatorGUID", SqlDbType.NVarChar, 250).Value = oCondition.ToString();
                        m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                        returnValue = m_oSQLServerDataAdapter.Fill(oDataSet);
                        // As with ProxyCredential, no rows means null is returned.
                        if (null != oDataSet && null != oDataSet.Tables[0] && null != oDataSet.Tables[0].Rows && oDataSet.Tables[0].Rows.Count > 0)
                        {
                            // Returns the first table that the procedure filled.
                            return oDataSet.Tables[0];
                        }
                        else
                        {
                            // Null means the procedure returned no rows.
                            return null;
                        }

                    case TableType.AccountPanelMapping:
                        // Same flow as the two credential cases, but it looks up the mapping by
                        // account GUID through NET_GETAccountPanelMapping.
                        m_oSQLServerCommand = new SqlCommand("NET_GETAccountPanelMapping", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerCommand.Parameters.Add("@AccountGUID", SqlDbType.NVarChar, 250).Value = oCondition.ToString();
                        m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                        returnValue = m_oSQLServerDataAdapter.Fill(oDataSet);
                        // No rows again gives null instead of an empty table.
                        if (null != oDataSet && null != oDataSet.Tables[0] && null != oDataSet.Tables[0].Rows && oDataSet.Tables[0].Rows.Count > 0)
                        {
                            // Returns the first table that the procedure filled.
                            return oDataSet.Tables[0];
                        }
                        else
                        {
                            // Null means the procedure returned no rows.
                            return null;
                        }
                    #endregion

                    case TableType.RemoteAccessSupport:
                        // The bracketed GUID column is compared with a bound parameter, so the
                        // caller passes the bare GUID.
                        strTredSQLStmt = "Select is_remote_user_supported from Panel where [GUID] = " + AddQueryParameter(oParameterValues, oCondition.ToString());
                        break;
                }

                // Runs the built text on the OleDb command field. The SQL Server cases that were
                // already filled do not reach this branch's counterpart, because the switch below
                // skips them.
                if (!CGlobalSettings.DBTypeSQL)
                {
                    // The command field is reused on every call, so its type and text are set
                    // again here.
                    m_oOleDbServerCommand.CommandType = CommandType.Text;
                    m_oOleDbServerCommand.CommandText = strTredSQLStmt;
                    // Clearing removes any parameters left from an earlier call, which would
                    // otherwise be bound to this call's "?" markers.
                    m_oOleDbServerCommand.Parameters.Clear();
                    // OleDb binds "?" markers by position, not by name, so the "@p" names here
                    // only label the values. The value at index i fills the (i+1)th marker.
                    for (int i = 0; i < oParameterValues.Count; i++)
                    {
                        m_oOleDbServerCommand.Parameters.AddWithValue("@p" + i, oParameterValues[i]);
                    }
                    m_oOleDbServerDataAdapter.SelectCommand = m_oOleDbServerCommand;
                    // The statement is executed once here, and Fill below runs it again to read
                    // the rows into oDataSet.
                    m_oOleDbServerDataAdapter.SelectCommand.ExecuteNonQuery();
                    // Fill adds a new table to oDataSet, and that table is what the final return
                    // reads.
                    returnValue = m_oOleDbServerDataAdapter.Fill(oDataSet);
                }
                else
                {
                    // These cases already filled oDataSet or already returned in the first switch,
                    // so they must not run strTredSQLStmt, which is still empty for them on SQL
                    // Server.
                    switch (eTableType)
                    {
                        case TableType.Activity:
                        case TableType.Links:
                        case TableType.PanelAccountFilter:
                        case TableType.PanelFilter_PanelType:
                        case TableType.PanelType_TypeID:
                        case TableType.Activity_GetSingleRow:
                        case TableType.NewAccount_ExistingInformation:
                        case TableType.ProxyCredential:
                        case TableType.WSCredential:
                        case TableType.AccountPanelMapping:
                            break;

                        default:
                            // The remaining SQL Server cases reuse the shared command field for
                            // the built text, and it is set back to Text here because the
                            // stored-procedure paths assign new command objects to the same field.
                            m_oSQLServerCommand.CommandType = CommandType.Text;
                            m_oSQLServerCommand.CommandText = strTredSQLStmt;
                            // Clearing removes any parameters left from earlier calls or from the
                            // stored-procedure paths.
                            m_oSQLServerCommand.Parameters.Clear();
                            // Here binding is by name: the value at index i fills the "@pi" marker
                            // that AddQueryParameter wrote into the text.
                            for (int i = 0; i < oParameterValues.Count; i++)
                            {
                                m_oSQLServerCommand.Parameters.AddWithValue("@p" + i, oParameterValues[i]);
                            }
                            // The adapter field may be a new object from a stored-procedure case,
                            // so its SelectCommand is reset before Fill.
                            m_oSQLServerDataAdapter.SelectCommand = m_oSQLServerCommand;
                            returnValue = m_oSQLServerDataAdapter.Fill(oDataSet);
                            break;
                    }
                }
                // Every path that reaches here has filled oDataSet. An empty result still gives a
                // table with columns and no rows, unlike the three cases that return null.
                return oDataSet.Tables[0];
            }
            catch (Exception exx)
            {
                // Any failure, including a bad cast, a missing ArrayList item or a database error,
                // is wrapped. The original exception is kept as the inner exception, and the
                // message comes from the resource R5M_EXCEPTION_15 with a default text.
                throw new DBChangeFailedException(m_oResourceManger.GetResourceString("R5M_EXCEPTION_15", "Database change failed."), exx);
            }
        }          

        /// <summary>
        /// Returns the placeholder to put into the SQL text and adds the value to oValues in the
        /// same step, so the text and the values stay in the same order.
        /// </summary>
        private string AddQueryParameter(List<string> oValues, object oValue)
        {
            // Convert.ToString turns null into an empty string, so every parameter is bound as a
            // string.
            oValues.Add(Convert.ToString(oValue));
            // The count after adding gives this value's index: the first value becomes @p0 on SQL
            // Server. OleDb always gets "?", so its order alone links each value to its marker.
            return CGlobalSettings.DBTypeSQL ? "@p" + (oValues.Count - 1) : "?";
        }
    }
}
