/*
 * Builds and runs a read query for a requested kind of table and returns the rows as a DataTable.
 * GetDataTable switches on the table type to compose SQL text from the condition object, while
 * QueryParameter records each value to be bound as a parameter and returns the matching
 * placeholder. The global DBTypeSQL flag then picks the execution path: OleDb text commands, or
 * SQL Server text commands unless a case has already filled the DataSet itself through a stored
 * procedure. The class's shared command and adapter fields are reused, and some cases replace
 * them, so each path resets or clears them before use. Failures surface as
 * DBChangeFailedException.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlTypes;
using RAMV.ExceptionHandler;
using System.Collections.Generic;

namespace RAMV.DataBaseManager
{
    public partial class CDatabaseManager
    {
        /// <summary>
        /// This function returns DataTable based on the common table types and the condition.
        /// </summary>
        public DataTable GetDataTable(TableType eTableType, ConditionType eConditionType, object oCondition)
        {
            // This DataSet receives the result of whichever fill runs, and the method hands back
            // its first table.
            DataSet oDataSet = new DataSet("DataSet");

            // Any exception raised here is caught below and rethrown wrapped in
            // DBChangeFailedException, with the original as its inner exception. Sources include a
            // failed cast or ToString on the condition, an ArrayList index past its end, and the
            // database itself.
            try
            {
                // Stays empty for the cases that only break, so those types reach the execution
                // step with no command text.
                string strQuery = "";
                int iSQLRecordCount = -1;
                // Holds the values collected by QueryParameter, in the order their placeholders
                // appear in strQuery. The execution step binds them as @p0, @p1 and so on. For
                // OleDb this order is what matches each '?' marker, because OleDb binds by
                // position.
                List<object> oQueryValues = new List<object>();

                // Each case either builds strQuery and adds any bound values to oQueryValues, or
                // on SQL Server runs a stored procedure straight into oDataSet. The credential and
                // mapping cases return from inside the switch.
                switch (eTableType)
                {
                    // Ignores the condition and lists enterprises other than EntID 0 that no panel
                    // row points at.
                    case TableType.Enterprise:
                        strQuery = "SELECT Enterprise.* FROM Enterprise Where EntId Not IN(Select EntId from Panel) AND EntID<>0";
                        break;
                    case TableType.DB_HISTORY:
                        // The condition is the history filter's "Where ..." text, or empty for every event.
                        strQuery = "SELECT History.EventDate, History.EventTime, History.PanelName, History.AccountNum, History.EventName, History.Details, Panel.PanelType FROM History LEFT JOIN Panel ON History.PanelGUID = Panel.GUID " + oCondition + " ORDER BY History.EventDate";
                        break;
                    case TableType.EnterpriseSelection:
                        // The condition must be a string or null, because the cast fails on any
                        // other type. Its text is appended unquoted as the EntId value.
                        strQuery = "SELECT Enterprise.* FROM Enterprise Where EntId = " + (string)oCondition;
                        break;
                    case TableType.PanelAccount:
                        // Ignores the condition and joins every panel to its panel type. The type
                        // id comes back under PanelTypeID and the type name under PanelType.
                        strQuery = "SELECT tblPanel.GUID,tblPanel.PanelType as PanelTypeID, tblPanel.Name, tblPanelType.Name AS PanelType, tblPanelType.PanelSource, tblPanel.AccountID, tblPanel.Description, tblPanel.Contact, tblPanel.PIFDataFile,tblPanel.ROMRevision, tblPanel.UnattendedStatus, tblPanel.Category FROM Panel tblPanel, PanelTypes tblPanelType WHERE tblPanelType.PanelTypeID = tblPanel.PanelType";
                        break;
                    case TableType.Account:
                        // The condition, cast to string, is the panel type id and goes straight
                        // into the WHERE clause. Rows come back sorted by panel name.
                        strQuery = "SELECT Panel.GUID, Panel.Name, Panel.Description, Panel.Category, Panel.PIFDataFile FROM Panel WHERE Panel.PanelType = " + (string)oCondition + " ORDER BY Name;";
                        break;
                    case TableType.Operator:
                        // Ignores the condition and returns every operator row.
                        strQuery = "SELECT Name, UserName, Description, Phone FROM Operator";
                        break;
                    case TableType.History:
                        // The condition is appended directly after Panel.GUID with no separating
                        // space. It therefore has to start with whitespace before any WHERE or
                        // ORDER BY text the caller wants. The INNER JOIN keeps only events that
                        // have a row in tblHistoryGroupEvents.
                        strQuery = "SELECT History.GUID as KeyValue, PanelName, EventDate As EventDateString, EventDate , AccountNum, AreaNum, EventName, Details, GroupID, PanelType, EventTime FROM (History INNER JOIN tblHistoryGroupEvents ON History.EventID = tblHistoryGroupEvents.EventID) LEFT JOIN Panel ON History.PanelGUID = Panel.GUID" + oCondition.ToString();
                        break;
                    case TableType.FamilyPanels:
                        // Nothing is written between GroupID and the condition, so the condition
                        // carries both the comparison operator and the value. A null condition
                        // adds nothing to the text.
                        strQuery = "SELECT PanelTypeID, Name FROM PanelTypes WHERE GroupID " + ((oCondition != null) ? oCondition.ToString() : null) + ";";
                        break;
                    case TableType.Activity:

                        // On SQL Server the condition goes to NET_GetActivityCondition through
                        // ExecuteProcedure, which receives oDataSet by reference. The second
                        // switch below skips this type so the DataSet is not filled again. On
                        // OleDb the condition follows ActivityTypes.ID with no space, so it must
                        // bring its own leading whitespace.
                        if (GlobalSettings.CGlobalSettings.DBTypeSQL)
                            iSQLRecordCount = ExecuteProcedure("NET_GetActivityCondition", oCondition.ToString(), ref oDataSet, 3000);
                        else
                            strQuery = "SELECT GUID as KeyValue, CreateDate As CreateDateString, CreateDate , Category, PanelName, PanelType, AccountNum, [Group], Details, CategoryID FROM Activity INNER JOIN ActivityTypes ON Activity.ID = ActivityTypes.ID" + oCondition.ToString() + ";";

                        break;
                    case TableType.TimeWindow:
                        // Ignores the condition and returns every time window, with GUID exposed
                        // as KeyValue.
                        strQuery = " SELECT GUID as KeyValue,Name,StartTime as StartTime,StopTime,Status,Type,Description,DayOfWeek FROM TimeWindows";
                        break;
                    case TableType.PanelType:
                        // The condition's text is placed unquoted as the panel type id.
                        strQuery = "SELECT PanelTypes.* FROM PanelTypes WHERE PanelTypeID = " + oCondition.ToString();
                        break;
                    case TableType.WorkList:
                        // The time-window GUID is bound through QueryParameter. It becomes @p0 on
                        // SQL Server or the only '?' on OleDb.
                        strQuery = "SELECT WorkList.* FROM WorkList Where TimeWindowGUID = " + QueryParameter(oQueryValues, oCondition.ToString()) + ";";
                        break;
                    case TableType.ModemStrings:
                        string strBoolValue = "";
                        // The list flag is written as Yes for an Access database and as 1 for
                        // anything else, matching how each engine writes a true Yes/No or bit
                        // value. The condition supplies the panel type id.
                        if (GlobalSettings.CGlobalSettings.GetFolderValue(GlobalSettings.FolderType.Database) == "Access")
                            strBoolValue = "Yes";
                        else
                            strBoolValue = "1";
                        // CommonStrings is joined twice, the second time under the alias
                        // CommonStrings_1. This lets the init string and the reset string of one
                        // detect row come from different CommonStrings rows.
                        strQuery = "SELECT ModemSearch.Name, CommonStrings.InitString, CommonStrings_1.ResetString FROM ((ModemSearch INNER JOIN DetectString ON ModemSearch.ID = DetectString.ModemType) INNER JOIN CommonStrings ON DetectString.InitString = CommonStrings.ID) INNER JOIN CommonStrings AS CommonStrings_1 ON DetectString.ResetString = CommonStrings_1.ID WHERE (((ModemSearch.List)=" + strBoolValue + ") AND ((DetectString.PanelType)=" + oCondition.ToString() + ")) ORDER BY ModemSearch.Name;";
                        break;
                    case TableType.Links:
                        // On SQL Server the links are read by NET_GetOperatorLinks through
                        // ExecuteProcedure, and this type is skipped by the second switch. On
                        // OleDb the operator GUID is bound as a parameter.
                        if (GlobalSettings.CGlobalSettings.DBTypeSQL)
                            iSQLRecordCount = ExecuteProcedure("NET_GetOperatorLinks", oCondition.ToString(), ref oDataSet, 100);
                        else
                            strQuery = "SELECT OperatorLinks.* FROM OperatorLinks WHERE OperatorGUID = " + QueryParameter(oQueryValues, oCondition.ToString()) + ";";
                        break;
                    case TableType.PanelNotes:
                        // NoteTypeID is taken unquoted from the condition's text.
                        strQuery = "SELECT * FROM PanelNotes WHERE NoteTypeID = " + oCondition.ToString() + ";";
                        break;
                    case TableType.EnterpriseAccounts:
                        // The implicit join to PanelTypes keeps only panels whose type exists,
                        // which EnterpriseAccountsAll below does not require. Both cases take the
                        // enterprise id unquoted.
                        strQuery = "SELECT Panel.Name,Panel.GUID FROM Panel, PanelTypes WHERE Panel.PanelType = PanelTypes.PanelTypeID AND Panel.EntID = " + oCondition.ToString() + ";";
                        break;
                    case TableType.EnterpriseAccountsAll:
                        strQuery = "SELECT Panel.Name,Panel.GUID, Panel.PanelType FROM Panel WHERE Panel.EntID = " + oCondition.ToString() + ";";
                        break;
                    case TableType.EnterpriseUsers:
                        // The enterprise id is inlined. The Holiday, Schedule and UserGroup cases
                        // that follow filter on EntId the same way.
                        strQuery = "SELECT Users.UserId, Users.Name, Users.Description, Users.PassCode, Users.AccessCardData, Users.CheckSum, Users.EntId FROM Users WHERE (Users.EntId)= " + oCondition.ToString();
                        break;
                    case TableType.EnterpriseHolidays:
                        strQuery = "SELECT Holiday.HolidayId, Holiday.Name, Holiday.Description, Holiday.HolidayDate, Holiday.Recursive FROM Holiday WHERE (Holiday.EntId)= " + oCondition.ToString() + ";";
                        break;
                    case TableType.EnterpriseSchedules:

                        // Returns, for each schedule of the enterprise, a start and an end time
                        // column per weekday plus DayOfWeek and SingleSlot.
                        strQuery = "SELECT Schedule.SkdId, Schedule.Name, Schedule.Description, Schedule.MondayStartTime, Schedule.MondayEndTime, Schedule.TuesdayStartTime, Schedule.TuesdayEndTime, Schedule.WednesdayStartTime, Schedule.WednesdayEndTime, Schedule.ThursdayStartTime, Schedule.ThursdayEndTime, Schedule.FridayStartTime, Schedule.FridayEndTime, Schedule.SaturdayStartTime, Schedule.SaturdayEndTime, Schedule.SundayStartTime, Schedule.SundayEndTime, Schedule.DayOfWeek, Schedule.SingleSlot FROM Schedule WHERE (Schedule.EntId)= " + oCondition.ToString();
                        break;

                    case TableType.EnterpriseUserGroups:
                        strQuery = "SELECT UserGroup.UserGrpId, UserGroup.Name, UserGroup.Description, UserGroup.Authority FROM UserGroup WHERE (UserGroup.EntId)= " + oCondition.ToString();
                        break;
                    case TableType.EncryptionSettings:
                        // The condition is unboxed with (int), so it must be a boxed int. A long,
                        // a short or a numeric string throws InvalidCastException, which is then
                        // wrapped in DBChangeFailedException.
                        strQuery = "SELECT ID, Name, Value,KeySize FROM tblEncryptionKey WHERE KeySize= " + ((int)oCondition);
                        break;
                    case TableType.UserGrp_User:
                        // Expects an ArrayList with the enterprise id at index 0 and the
                        // user-group id at index 1, both appended unquoted. A list with fewer than
                        // two items throws ArgumentOutOfRangeException.
                        ArrayList arrayListDetail = (ArrayList)oCondition;

                        strQuery = "SELECT Users_UserGrp_Relation.UserId FROM UserGroup INNER JOIN Users_UserGrp_Relation ON UserGroup.UserGrpId = Users_UserGrp_Relation.UserGrpId WHERE (UserGroup.EntId)=" + arrayListDetail[0] + " AND (UserGroup.UserGrpId)= " + arrayListDetail[1] + ";";
                        break;
                    case TableType.User_UserGrp:

                        // The caller supplies everything after SELECT, including columns, FROM and
                        // WHERE. UserGrp_Skd and Temp_UserGrp_PnlActs_Skd below work the same way.
                        strQuery = "SELECT  " + oCondition.ToString();
                        break;
                    case TableType.UserGrp_Schedule:

                        // Uses the same layout as UserGrp_User: index 0 is the enterprise id and
                        // index 1 the user-group id. The result lists the schedule ids linked to
                        // that group.
                        ArrayList arrayListUserGrpDetail = (ArrayList)oCondition;

                        strQuery = "SELECT UserGrp_Skd_Relation.SkdId FROM UserGroup INNER JOIN UserGrp_Skd_Relation ON UserGroup.UserGrpId = UserGrp_Skd_Relation.UserGrpId WHERE (UserGroup.EntId)= " + arrayListUserGrpDetail[0] + " AND (UserGroup.UserGrpId)= " + arrayListUserGrpDetail[1] + ";";
                        break;
                    case TableType.Area_UserGrp:

                        // Index 0, the enterprise id, is inlined. Index 1, the panel id, and index
                        // 2, the area number, are bound in that order. On SQL Server they become
                        // @p0 and @p1; on OleDb they fill the first and second '?'.
                        ArrayList arrayListUserGrpId = (ArrayList)oCondition;

                        strQuery = "SELECT UserGrp_PnlActs_Relation.UserGrpId, UserGrp_PnlActs_Relation.UsergrpPnlAcctsId FROM UserGrp_PnlActs_Relation INNER JOIN UserGroup ON UserGrp_PnlActs_Relation.UserGrpId = UserGroup.UserGrpId WHERE (UserGroup.EntId)= " + arrayListUserGrpId[0] + " AND (UserGrp_PnlActs_Relation.PanelID)= " + QueryParameter(oQueryValues, Convert.ToString(arrayListUserGrpId[1])) + " AND (UserGrp_PnlActs_Relation.AreaNumber)= " + QueryParameter(oQueryValues, Convert.ToString(arrayListUserGrpId[2])) + ";";
                        break;
                    case TableType.Area_Schedule:
                        // The condition is the UsergrpPnlAcctsId value, and every single quote in
                        // its text is doubled before it is appended.
                        strQuery = "Select UserGrp_PnlActs_Skd_Relation.SkdId, Schedule.Name FROM Schedule INNER JOIN UserGrp_PnlActs_Skd_Relation ON Schedule.SkdId = UserGrp_PnlActs_Skd_Relation.SkdId WHERE (UserGrp_PnlActs_Skd_Relation.UsergrpPnlAcctsId)= " + oCondition.ToString().Replace("'", "''");
                        break;
                    case TableType.Holiday:
                        // The caller supplies the text that follows the Holiday.Name column, such
                        // as FROM and WHERE. Every single quote in that text is doubled before it
                        // is appended.
                        strQuery = "SELECT Holiday.Name " + oCondition.ToString().Replace("'", "''");
                        break;
                    case TableType.Schedule_Holiday:
                        // The schedule id comes unquoted from the condition. The result pairs each
                        // linked holiday id with its name.
                        strQuery = "SELECT Holiday_Skd_Relation.HolidayId, Holiday.Name FROM Holiday INNER JOIN Holiday_Skd_Relation ON Holiday.HolidayId = Holiday_Skd_Relation.HolidayId WHERE Holiday_Skd_Relation.SkdId=" + oCondition.ToString();
                        break;
                    case TableType.UserGrp_Skd:
                        strQuery = "SELECT  " + oCondition.ToString();
                        break;
                    case TableType.Temp_UserGrp_PnlActs_Skd:
                        strQuery = "SELECT  " + oCondition.ToString();
                        break;
                    case TableType.NoOfAreas:
                        // Index 0, the panel name, is bound as a parameter, and index 1, the
                        // enterprise id, is appended unquoted. Both database branches build the
                        // same text, because QueryParameter already returns the right placeholder
                        // for each engine.
                        ArrayList arrayListPanelSkdDetail = (ArrayList)oCondition;
                        if (GlobalSettings.CGlobalSettings.DBTypeSQL)
                            strQuery = "SELECT PanelTypes.NoOfAreas FROM Panel INNER JOIN PanelTypes ON Panel.PanelType = PanelTypes.PanelTypeID WHERE Panel.Name=" + QueryParameter(oQueryValues, Convert.ToString(arrayListPanelSkdDetail[0])) + " AND Panel.EntId=" + arrayListPanelSkdDetail[1] + ";";
                        else
                            strQuery = "SELECT PanelTypes.NoOfAreas FROM Panel INNER JOIN PanelTypes ON Panel.PanelType = PanelTypes.PanelTypeID WHERE Panel.Name=" + QueryParameter(oQueryValues, Convert.ToString(arrayListPanelSkdDetail[0])) + " AND Panel.EntId=" + arrayListPanelSkdDetail[1] + ";";
                        break;
                    case TableType.PanelID:
                        // Uses the same ArrayList layout as NoOfAreas, with the panel name at
                        // index 0 bound and the enterprise id at index 1 inlined. It returns the
                        // panel's GUID.
                        ArrayList arrayListPanelID = (ArrayList)oCondition;
                        if (GlobalSettings.CGlobalSettings.DBTypeSQL)
                            strQuery = "SELECT GUID FROM Panel WHERE Panel.Name=" + QueryParameter(oQueryValues, Convert.ToString(arrayListPanelID[0])) + " AND Panel.EntId=" + arrayListPanelID[1] + ";";
                        else
                            strQuery = "SELECT GUID FROM Panel WHERE Panel.Name=" + QueryParameter(oQueryValues, Convert.ToString(arrayListPanelID[0])) + " AND Panel.EntId=" + arrayListPanelID[1] + ";";
                        break;
                    case TableType.UserGrp_PnlActs:
                        // Index 0 is the panel id and index 1 the area number, bound in that
                        // order. The result lists each user group assigned to that panel area.
                        ArrayList arrayListPanel = (ArrayList)oCondition;
                        strQuery = "SELECT UserGroup.Name, UserGrp_PnlActs_Relation.UsergrpPnlAcctsId FROM UserGroup INNER JOIN UserGrp_PnlActs_Relation ON UserGroup.UserGrpId = UserGrp_PnlActs_Relation.UserGrpId WHERE UserGrp_PnlActs_Relation.PanelID= " + QueryParameter(oQueryValues, Convert.ToString(arrayListPanel[0])) + " AND UserGrp_PnlActs_Relation.AreaNumber= " + QueryParameter(oQueryValues, Convert.ToString(arrayListPanel[1])) + ";";
                        break;
                    case TableType.AreaCount_For_Panel:

                        // DISTINCT collapses duplicate rows. An area whose Enable value differs
                        // between groups still appears once for each distinct value.
                        strQuery = "SELECT DISTINCT UserGrp_PnlActs_Relation.AreaNumber, UserGrp_PnlActs_Relation.Enable FROM UserGrp_PnlActs_Relation WHERE UserGrp_PnlActs_Relation.PanelID=" + QueryParameter(oQueryValues, oCondition.ToString());
                        break;
                    case TableType.AreaCount_For_UserGroup:
                        ArrayList arrayListDetails = (ArrayList)oCondition;
                        // Index 1 is read with Convert.ToBoolean. It can therefore be a bool, a
                        // number where non-zero means true, or the text True or False.
                        string strBoolValueUsergroup = arrayListDetails[1].ToString();
                        bool bEnableUsergroup = Convert.ToBoolean(arrayListDetails[1]);
                        // For example, true gives 'Enable = Yes' on an Access database and 'Enable
                        // = 1' on any other, while false gives No or 0. Index 0, the panel id, is
                        // bound as a parameter.
                        if (GlobalSettings.CGlobalSettings.GetFolderValue(GlobalSettings.FolderType.Database) == "Access")
                            strBoolValueUsergroup = bEnableUsergroup ? "Yes" : "No";
                        else
                            strBoolValueUsergroup = bEnableUsergroup ? "1" : "0";
                        strQuery = "SELECT DISTINCT UserGrp_PnlActs_Relation.AreaNumber  FROM UserGrp_PnlActs_Relation WHERE UserGrp_PnlActs_Relation.PanelID=" + QueryParameter(oQueryValues, arrayListDetails[0].ToString()) + " AND UserGrp_PnlActs_Relation.Enable = " + strBoolValueUsergroup;
                        break;
                    case TableType.Unique_Records:
                        // Index 0 names the column and index 1 the table, and both are written
                        // into the text. For Template and PanelType requests the list is rewritten
                        // in place, so the caller's ArrayList holds the changed values afterwards.
                        ArrayList arrayListSearchColumns = (ArrayList)oCondition;
                        string strCategory = "", strTablePrefix = "";
                        // Panel keeps only rows of category U, and Template reads the Panel table
                        // restricted to category T. Any other table gets no filter.
                        if ((arrayListSearchColumns[1]).ToString() == "Panel")
                            strCategory = " where Category = 'U'";
                        else
                            if ((arrayListSearchColumns[1]).ToString() == "Template")
                        {
                            arrayListSearchColumns[1] = "Panel";
                            strCategory = " where Category = 'T'";
                        }
                        // A PanelType column on Panel is replaced by the type name taken from a
                        // join. For example, {"PanelType", "Template"} becomes SELECT DISTINCT
                        // PanelTypes.[Name] FROM Panel, PanelTypes where Category = 'T' and
                        // Panel.PanelType = PanelTypes.PanelTypeID.
                        if ((arrayListSearchColumns[1]).ToString() == "Panel" && (arrayListSearchColumns[0]).ToString() == "PanelType")
                        {
                            strTablePrefix = "PanelTypes.";
                            arrayListSearchColumns[0] = "Name";
                            arrayListSearchColumns[1] += ", PanelTypes";
                            strCategory += " and Panel.PanelType = PanelTypes.PanelTypeID";
                        }
                        // Only the column name is wrapped in square brackets, so it is read as an
                        // identifier even if it holds a space or a reserved word. The table list
                        // is written as given.
                        strQuery = "SELECT DISTINCT " + strTablePrefix + "[" + (arrayListSearchColumns[0]).ToString() + "] FROM " + (arrayListSearchColumns[1]).ToString() + strCategory;
                        break;

                    case TableType.RAMIIPanelType:
                        // Index 0, the product id, is inlined. Index 1 is wrapped in % signs and
                        // bound, which makes a substring match, so ABC is sent as %ABC%. Both
                        // branches produce the same text.
                        if (GlobalSettings.CGlobalSettings.DBTypeSQL)
                            strQuery = " SELECT PanelTypeID from PanelTypes WHERE ProductID = " + ((ArrayList)oCondition)[0].ToString() + " AND Name LIKE " + QueryParameter(oQueryValues, "%" + ((ArrayList)oCondition)[1].ToString() + "%");
                        else
                            strQuery = " SELECT PanelTypeID from PanelTypes WHERE ProductID = " + ((ArrayList)oCondition)[0].ToString() + " AND Name LIKE " + QueryParameter(oQueryValues, "%" + ((ArrayList)oCondition)[1].ToString() + "%");
                        break;
                    case TableType.UOM_PanelSettings:
                        // Index 0 of the ArrayList is the panel type id, appended unquoted.
                        strQuery = "SELECT tblPanel.PIFDataFile,tblPanel.GUID FROM Panel tblPanel WHERE tblPanel.PanelType = " + ((ArrayList)oCondition)[0].ToString();
                        break;

                    case TableType.Historys:
                        // If the condition is null, its ToString throws. The catch then builds the
                        // same query with no filter, ordered by event date and then time.
                        try
                        {
                            strQuery = "SELECT PanelName, EventDate, AccountNum, AreaNum, EventName, Details, GroupID, PanelType FROM (History INNER JOIN tblHistoryGroupEvents ON History.EventID = tblHistoryGroupEvents.EventID) LEFT JOIN Panel ON History.PanelGUID = Panel.GUID " + oCondition.ToString() + " ORDER By EventDate, EventTime";
                        }
                        catch
                        {
                            strQuery = "SELECT PanelName, EventDate, AccountNum, AreaNum, EventName, Details, GroupID, PanelType FROM (History INNER JOIN tblHistoryGroupEvents ON History.EventID = tblHistoryGroupEvents.EventID) LEFT JOIN Panel ON History.PanelGUID = Panel.GUID ORDER By EventDate, EventTime";
                        }
                        break;

                    case TableType.PanelFilter_PanelType:
                        if (GlobalSettings.CGlobalSettings.DBTypeSQL)
                        {

                            // Runs NET_GetPanelFilter_PanelType without parameters. Assigning a
                            // new SqlCommand and adapter to the shared fields replaces the objects
                            // that later text queries use. That is why the default branch of the
                            // second switch resets CommandType and clears parameters before reuse.
                            m_oSQLServerCommand = new System.Data.SqlClient.SqlCommand("NET_GetPanelFilter_PanelType", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                            m_oSQLServerDataAdapter = new System.Data.SqlClient.SqlDataAdapter(m_oSQLServerCommand);
                            // Fills oDataSet here, so this type is listed in the second switch to
                            // avoid a second fill.
                            iSQLRecordCount = m_oSQLServerDataAdapter.Fill(oDataSet);
                        }
                        else
                        {
                            // On OleDb this returns the distinct type names of the panels in
                            // category U.
                            strQuery = "SELECT DISTINCT PanelTypes.Name, Panel.PanelType, Panel.Category FROM PanelTypes INNER JOIN Panel ON PanelTypes.PanelTypeID = Panel.PanelType WHERE Panel.Category='U'";
                        }
                        break;
                    case TableType.PanelType_TypeID:
                        if (GlobalSettings.CGlobalSettings.DBTypeSQL)
                        {

                            m_oSQLServerCommand = new System.Data.SqlClient.SqlCommand("NET_GetPanelTypeIDCondition", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                            // The condition is sent as a 100-character NVarChar, and the
                            // parameter's size limits how much text is passed.
                            m_oSQLServerCommand.Parameters.Add("@Condition", SqlDbType.NVarChar, 100).Value = oCondition;
                            m_oSQLServerDataAdapter = new System.Data.SqlClient.SqlDataAdapter(m_oSQLServerCommand);
                            iSQLRecordCount = m_oSQLServerDataAdapter.Fill(oDataSet);
                        }
                        else
                        {
                            // On OleDb the type is matched by its exact name through a bound
                            // parameter.
                            strQuery = "SELECT PanelTypes.PanelTypeID from PanelTypes WHERE PanelTypes.Name = " + QueryParameter(oQueryValues, Convert.ToString(oCondition));
                        }
                        break;
                    case TableType.Activity_GetSingleRow:
                        if (GlobalSettings.CGlobalSettings.DBTypeSQL)
                        {

                            m_oSQLServerCommand = new System.Data.SqlClient.SqlCommand("NET_Activity_GetSingleRow", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                            m_oSQLServerCommand.Parameters.Add("@Condition", SqlDbType.NVarChar, 100).Value = oCondition;
                            m_oSQLServerDataAdapter = new System.Data.SqlClient.SqlDataAdapter(m_oSQLServerCommand);
                            iSQLRecordCount = m_oSQLServerDataAdapter.Fill(oDataSet);
                        }
                        else
                        {
                            // The condition is the row count for TOP, appended unquoted. Rows are
                            // sorted by CreateDate ascending, so the earliest activity dates are
                            // returned.
                            strQuery = "SELECT TOP " + ((oCondition != null) ? oCondition.ToString() : null) + " CreateDate FROM Activity ORDER BY CreateDate";
                        }
                        break;
                    case TableType.NewAccount_ExistingInformation:
                        if (GlobalSettings.CGlobalSettings.DBTypeSQL)
                        {

                            m_oSQLServerCommand = new System.Data.SqlClient.SqlCommand("NET_GetNewAccount_ExistingInformation", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                            // The category is sent as the procedure's @Condition. The OleDb path
                            // below binds the same value as a parameter against Panel.Category.
                            m_oSQLServerCommand.Parameters.Add("@Condition", SqlDbType.NVarChar, 100).Value = oCondition;
                            m_oSQLServerDataAdapter = new System.Data.SqlClient.SqlDataAdapter(m_oSQLServerCommand);
                            iSQLRecordCount = m_oSQLServerDataAdapter.Fill(oDataSet);
                        }
                        else
                        {
                            strQuery = "SELECT tblPanel.GUID,tblPanel.PanelType as PanelTypeID, tblPanel.Name, tblPanelType.Name AS PanelType, tblPanelType.PanelSource,  tblPanel.Category FROM Panel tblPanel, PanelTypes tblPanelType WHERE tblPanelType.PanelTypeID = tblPanel.PanelType AND tblPanel.Category = " + QueryParameter(oQueryValues, Convert.ToString(oCondition));
                        }

                        break;
                    case TableType.PanelAccountFilter:
                        // Returns the panel list with its related data. On SQL Server the
                        // NET_SelectDistinctPaneldetails procedure fills oDataSet; otherwise the
                        // long text query below runs, and that query does not use the condition.
                        if (GlobalSettings.CGlobalSettings.DBTypeSQL)
                        {
                            m_oSQLServerCommand = new System.Data.SqlClient.SqlCommand("NET_SelectDistinctPaneldetails", m_oSQLServerConnection);

                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                            // This procedure's @Condition accepts up to 1000 characters, ten times
                            // the size of the other @Condition parameters.
                            m_oSQLServerCommand.Parameters.Add("@Condition", SqlDbType.NVarChar, 1000).Value = oCondition;

                            m_oSQLServerDataAdapter = new System.Data.SqlClient.SqlDataAdapter(m_oSQLServerCommand);
                            iSQLRecordCount = m_oSQLServerDataAdapter.Fill(oDataSet);
                        }
                        else
                        {
                            // The derived table numbers each panel's PanelCellularData rows by
                            // PanelCellularID and keeps only the first, so a panel with several
                            // cellular records still yields one set of cellular columns. The
                            // tPnlActs filter admits area 1, area 0 or no area row at all.
                            // WorkList.ActionMask is repeated under four more aliases that hold
                            // the same value.
                            strQuery = "SELECT " +
                                       "   Panel.GUID as KeyValue" +
                                       "   , Panel.Name" +
                                       "   , PanelTypes.Name AS PanelType" +
                                       "   ,PanelTypes.IsCellularSupported" +
                                       "   ,PanelTypes.CellularCount" +
                                        "  ,PanelTypes.IsCloudSupported" +
                                       "   , tPnlActs.AccountID" +
                                       "   , Panel.Description" +
                                       "   , Panel.Contact" +
                                       "   , Panel.ROMRevision" +
                                       "   , Panel.UnattendedStatus" +
                                       "   , Panel.PanelType AS PanelTypeID " +
                                       "   , Panel.Address" +
                                       "   , Panel.City" +
                                       "   , Panel.State" +
                                       "   , Panel.ZipCode" +
                                       "   , Panel.CreateDate" +
                                       "   , Panel.LastModified" +
                                       "   , Panel.LastCommunication" +
                                       "   , Panel.VoicePhone" +
                                       "   , Panel.Dataphone" +
                                       "   , Panel.Template" +
                                       "   , Panel.Active" +
                                       "   , Panel.Locked" +
                                       "   , Panel.ModemID" +
                                       "   , Panel.TempPassCode" +
                                       "   , Panel.Category" +
                                       "   , Panel.LastReceive" +
                                       "   , Panel.LastSend" +
                                       "   , Panel.EncryptionType " +
                                       "   , Panel.UnattendedStatus" +
                                       "   , Panel.ZoneOffset" +
                                       "   , Panel.EncryptionKeyID" +
                                       "   , Panel.DatalockID" +
                                       "   , Panel.EntId" +
                                       "   , Panel.ConnectionType" +
                                       "   , WorkList.GUID AS WorkListGUID" +
                                       "   , WorkList.TimeWindowGUID" +
                                       "   , WorkList.ProcessDate" +
                                       "   , WorkList.Priority" +
                                       "   , WorkList.ActionMask" +
                                       "   ,WorkList.ActionMask as PanelSyncOption" +
                                       "   ,WorkList.ActionMask as HistoryRetrievalOption" +
                                       "   ,WorkList.ActionMask as SetPointer," +
                                       "   WorkList.ActionMask as SetDateTime," +
                                       "   WorkList.Status" +
                                       "   ,PanelCellularData.MEID as CellularMEID" +
                                       "   ,PanelCellularData.PhoneNumber as CellularPhone" +
                                       "   ,PanelCellularData.IPAddress as CellularIPAddress" +
                                       "   ,PanelCellularData.Port as CellularPort" +
                                       "   ,PanelCellularData.UseVPN as CellularUseVPN" +
                                       "   ,PanelCellularData.Description as Description" +
                                       "   ,PanelCellularData.SimpleName" +
                                       "   ,PanelCellularData.DataPlanName as DataPlanName" +
                                       "  ,PanelCellularData.DataPlanMax as DataMax" +
                                       "   ,PanelCellularData.SMSMax as SMSMax" +
                                       "   ,PanelCellularData.DataPlanID" +
                                       "   ,UOM_PnlSettings.ActionMask" +
                                       "   ,UOM_PnlSettings.ZoneOffset as UOMZoneOffset " +
                                       "   , APM.PanelID as PanelProductID" +
                                       "		,CASE WHEN PanelTypes.PanelTypeID=83 AND Panel.RomRevision!='' AND PanelTypes.isCloudSupported=1 AND dbo.SplitString(Panel.RomRevision,'.',1.99)=1 THEN 'Not supported' WHEN PanelTypes.PanelTypeID<>83 AND Panel.RomRevision!='' AND PanelTypes.isCloudSupported=1 AND dbo.SplitString(Panel.RomRevision,'.',3.02)=1 THEN 'Not supported' WHEN PanelTypes.isCloudSupported=1 AND IsRegistered=1 AND IsConnected=1 THEN 'On-Line' WHEN PanelTypes.isCloudSupported=1 AND IsRegistered=1 AND IsConnected=0 THEN 'Off-Line' WHEN PanelTypes.isCloudSupported=1 AND IsRegistered=0 AND IsConnected=0 THEN 'Unregistered' WHEN PanelTypes.isCloudSupported=0 THEN'Not supported' ELSE 'Unregistered' END  AS Cloud" +
                                        "		,ISNULL(Convert(varchar(50),APM.LicenseExpiration),'') AS Date " +
                                        "		,rtrim(ltrim(Substring(Panel.TempPassCode,1,charindex(',',Panel.TempPassCode)-1))) as IPaddress "+
                                       "   ,Panel.Destinationpath1 as PanelDestination " +
                                       "  ,Panel.is_remote_user_supported" +
                                       " FROM ((Panel" +
                                                " LEFT JOIN WorkList ON Panel.GUID = WorkList.PanelGUID) " +
                                                " INNER JOIN PanelTypes ON Panel.PanelType = PanelTypes.PanelTypeID) " +
                                                " LEFT JOIN Accountpanelmapping APM ON Panel.GUID=APM.AccountGUID" +
                                                " LEFT JOIN tPnlActs ON Panel.GUID = tPnlActs.PanelGUID" +
                                                " LEFT JOIN (select * from (select *, ROW_NUMBER() over (partition by PanelGUID order by PanelCellularID) as CellularRowNo from PanelCellularData) as CellularRows where CellularRowNo = 1)" +
                                                " as PanelCellularData ON Panel.GUID =PanelCellularData.PanelGUID" +
                                                " LEFT JOIN UOM_PnlSettings on panel.GUID=UOM_PnlSettings.GUID " +
                                             " LEFT JOIN PanelCloudData on panel.GUID=PanelCloudData.PanelGUID "+
                               " WHERE " +
                                       "Panel.Category = 'U' " +
                                       "AND (tPnlActs.AreaNumber = 1 OR tPnlActs.AreaNumber Is Null Or tPnlActs.AreaNumber = 0)";
                        }
                        // Cloud takes the first matching WHEN. The two revision checks through
                        // dbo.SplitString come first, one for panel type 83 and one for every
                        // other type. A cloud-capable panel then reads On-Line when registered and
                        // connected, Off-Line when registered but not connected, and Unregistered
                        // when neither. A type without cloud support reads Not supported.
                        // IPaddress is the trimmed text before the first comma of TempPassCode, so
                        // 'abc , def' gives 'abc'.
                        break;
                    case TableType.PnlActs:
                        // The condition follows tPnlActs.AccountID directly, so it must contain
                        // the operator and the value, and a null condition adds nothing.
                        // PhoneNumbers and the four cellular cases below take their condition the
                        // same way against their own column.
                        strQuery = "select Panel.GUID as KeyValue, Panel.Name, PanelTypes.Name AS PanelType, Panel.AccountID, Panel.Description, Panel.Contact, Panel.ROMRevision, Panel.UnattendedStatus from panel , tPnlActs , PanelTypes WHERE Panel.Category = 'U' AND Panel.GUID = tPnlActs.PanelGUID AND Panel.PanelType = PanelTypes.PanelTypeID And tPnlActs.AccountID " + ((oCondition != null) ? oCondition.ToString() : null);
                        break;
                    case TableType.PhoneNumbers:
                        strQuery = "select Panel.GUID as KeyValue, Panel.Name, PanelTypes.Name AS PanelType, Panel.AccountID, Panel.Description, Panel.Contact, Panel.ROMRevision, Panel.UnattendedStatus from panel , PhoneNumbers , PanelTypes WHERE Panel.Category = 'U' AND Panel.GUID = PhoneNumbers.PanelGUID AND Panel.PanelType = PanelTypes.PanelTypeID And PhoneNumbers.PhoneNumber " + ((oCondition != null) ? oCondition.ToString() : null);
                        break;
                    case TableType.CellularMEID:
                        // Searches PanelCellularData by MEID and returns PanelGUID as KeyValue.
                        // The next three cases differ only in the column compared.
                        strQuery = "select PanelGUID as KeyValue, MEID,PhoneNumber,IPAddress,Port,UseVPN,DataPlanID,DataPlanName,SimpleName,DataPlanMax,SMSMax,[Description] from panelcellulardata where MEID " + ((oCondition != null) ? oCondition.ToString() : null);
                        break;
                    case TableType.CellularIPAddress:
                        strQuery = "select PanelGUID as KeyValue, MEID,PhoneNumber,IPAddress,Port,UseVPN,DataPlanID,DataPlanName,SimpleName,DataPlanMax,SMSMax,[Description] from panelcellulardata where IPAddress " + ((oCondition != null) ? oCondition.ToString() : null);
                        break;
                    case TableType.CellularPort:
                        strQuery = "select PanelGUID as KeyValue, MEID,PhoneNumber,IPAddress,Port,UseVPN,DataPlanID,DataPlanName,SimpleName,DataPlanMax,SMSMax,[Description] from panelcellulardata where Port " + ((oCondition != null) ? oCondition.ToString() : null);
                        break;
                    case TableType.CellularCellNumber:
                        strQuery = "select PanelGUID as KeyValue, MEID,PhoneNumber,IPAddress,Port,UseVPN,DataPlanID,DataPlanName,SimpleName,DataPlanMax,SMSMax,[Description] from panelcellulardata where PhoneNumber " + ((oCondition != null) ? oCondition.ToString() : null);
                        break;
                    case TableType.DAT:
                        // The panel GUID is bound as a parameter. Because of the join to Panel,
                        // DAT data is returned only for a GUID that also exists in Panel.
                        strQuery = "Select data from DAT,Panel where DAT.GUID = Panel.GUID and Panel.GUID = " + QueryParameter(oQueryValues, oCondition.ToString());
                        break;
                    case TableType.Locate:
                        // The condition is the whole extra predicate placed after AND. Unlike
                        // PnlActs, no category filter applies, so panels of any category can be
                        // returned.
                        strQuery = "select Panel.GUID as KeyValue, Panel.Name, PanelTypes.Name AS PanelType, Panel.AccountID, Panel.Description, Panel.Contact, Panel.ROMRevision, Panel.UnattendedStatus from panel, panelTypes WHERE Panel.PanelType = PanelTypes.PanelTypeID AND " + ((oCondition != null) ? oCondition.ToString() : null);
                        break;
                    case TableType.LocalFirmwares:
                        // Index 0 is the group id and index 1 a version to leave out, bound in
                        // that order. The remaining versions are sorted in descending order.
                        strQuery = "Select Version from LocalFirmwares where GroupID = " + QueryParameter(oQueryValues, ((ArrayList)oCondition)[0].ToString()) + " AND Version != " + QueryParameter(oQueryValues, ((ArrayList)oCondition)[1].ToString()) + " ORDER BY Version DESC";
                        break;
                    case TableType.Firmware_Panel_And_Modules_Supported:
                        // Returns every local firmware whose group matches a module id grouped
                        // under the given panel id, which is bound as a parameter.
                        strQuery = " SELECT l.*  FROM localfirmwares l, Panel_Module_ID_Grouping g WHERE l.GroupID = g.ModuleID and g.PanelID= " + QueryParameter(oQueryValues, oCondition.ToString());
                        break;
                    case TableType.PanelCapacity:
                        // Convert.ToString turns a null condition into an empty string. Otherwise
                        // its text is the panel id, appended unquoted.
                        strQuery = "Select FeatureName, MaxCount from tblPanelCapacity Where PanelID = " + Convert.ToString(oCondition);
                        break;
                    case TableType.ProxyCredential:

                        // Always goes to SQL Server, whatever DBTypeSQL says, and returns from
                        // inside the switch, so the execution step below never runs for this type.
                        // The operator GUID is sent as a 250-character NVarChar.
                        m_oSQLServerCommand = new System.Data.SqlClient.SqlCommand("NET_GetOperatorProxyCredentials", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerCommand.Parameters.Add("@OperatorGUID", SqlDbType.NVarChar, 250).Value = oCondition.ToString();
                        m_oSQLServerDataAdapter = new System.Data.SqlClient.SqlDataAdapter(m_oSQLServerCommand);
                        iSQLRecordCount = m_oSQLServerDataAdapter.Fill(oDataSet);
                        
                        // Returns the first table only when it has at least one row, and null when
                        // the procedure finds nothing. Most other cases return an empty table in
                        // that situation.
                        if (oDataSet != null && oDataSet.Tables[0] != null && oDataSet.Tables[0].Rows != null && oDataSet.Tables[0].Rows.Count > 0)
                            return oDataSet.Tables[0];
                        else
                            return null;
                    case TableType.WSCredential:

                        // Follows the same pattern as ProxyCredential with the web-service
                        // credential procedure: SQL Server only, an early return, and null when no
                        // row is found.
                        m_oSQLServerCommand = new System.Data.SqlClient.SqlCommand("NET_GetOperatorWSCredentials", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerCommand.Parameters.Add("@OperatorGUID", SqlDbType.NVarChar, 250).Value = oCondition.ToString();
                        m_oSQLServerDataAdapter = new System.Data.SqlClient.SqlDataAdapter(m_oSQLServerCommand);
                        iSQLRecordCount = m_oSQLServerDataAdapter.Fill(oDataSet);

                        if (oDataSet != null && oDataSet.Tables[0] != null && oDataSet.Tables[0].Rows != null && oDataSet.Tables[0].Rows.Count > 0)
                            return oDataSet.Tables[0];
                        else
                            return null;
                    case TableType.AccountPanelMapping:
                        // Follows the same pattern keyed by account GUID: the mapping rows are
                        // returned, or null when there are none.
                        m_oSQLServerCommand = new System.Data.SqlClient.SqlCommand("NET_GETAccountPanelMapping", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerCommand.Parameters.Add("@AccountGUID", SqlDbType.NVarChar, 250).Value = oCondition.ToString();
                        m_oSQLServerDataAdapter = new System.Data.SqlClient.SqlDataAdapter(m_oSQLServerCommand);
                        iSQLRecordCount = m_oSQLServerDataAdapter.Fill(oDataSet);
                       
                        if (oDataSet != null && oDataSet.Tables[0] != null && oDataSet.Tables[0].Rows != null && oDataSet.Tables[0].Rows.Count > 0)
                            return oDataSet.Tables[0];
                        else
                            return null;
                    case TableType.RemoteAccessSupport:
                        // Reads the remote-user flag of one panel, with the panel GUID bound as a
                        // parameter.
                        strQuery = "Select is_remote_user_supported from Panel where [GUID] = " + QueryParameter(oQueryValues, oCondition.ToString());
                        break;
                    case TableType.UpgradeDatabasePermission:
                        // IS_ROLEMEMBER checks the bound principal name against the db_owner role
                        // of the current database. It gives one row whose single unnamed column is
                        // 1 for a member and 0 otherwise.
                        strQuery = "SELECT IS_ROLEMEMBER('db_owner', " + QueryParameter(oQueryValues, oCondition.ToString()) + ")";
                        break;
                    case TableType.ControlServerPermission:
                        // Lists the CONTROL SERVER entries recorded in sys.server_permissions for
                        // the bound login, each with its state. A login with no such entry yields
                        // an empty table.
                        strQuery = "SELECT "+
                                     "sp.name AS [Login Name], "+
                                    "spdp.permission_name AS [Permission Name], "+
                                    "spdp.state_desc AS [Permission State] "+
                                    "FROM sys.server_principals sp "+
                                    "JOIN sys.server_permissions spdp "+
                                    "ON sp.principal_id = spdp.grantee_principal_id "+
                                    "WHERE sp.name = " + QueryParameter(oQueryValues, oCondition.ToString()) + " AND permission_name = 'CONTROL SERVER'";
                        break;
                    case TableType.FirmwarePanelFilter:
                        // The condition, cast to string, sits between the join and ORDER BY, so it
                        // carries any WHERE text; a null condition adds nothing and every panel is
                        // listed. CurrentPanelFirmware shows RomRevision when FirmwareUpdateResult
                        // is 1 and the stored CurrentPanelFirmware otherwise. FirmwareStatus is
                        // returned as an empty column.
                        strQuery = "Select pl.Name as PanelName, pt.Name as PanelType, CASE WHEN pl.FirmwareUpdateResult =1 THEN pl.RomRevision COLLATE DATABASE_DEFAULT ELSE pl.CurrentPanelFirmware COLLATE DATABASE_DEFAULT END AS CurrentPanelFirmware, pl.TargetPanelFirmware as TargetPanelFirmware, pl.FirmwareUpdateResult, '' as FirmwareStatus from [dbo].[Panel] pl inner join [dbo].[PanelTypes] pt ON  pl.PanelType = pt.PanelTypeID " + (string)oCondition + " order by pl.Name asc";
                        break;
                    case TableType.BulkPanelFWUpdate:
                        ArrayList arrayListPanelForFWUpdate = (ArrayList)oCondition;
                        // Index 0 is inlined inside IN(...), so it must already be a
                        // comma-separated list of panel type ids. Only panels whose
                        // UnattendedStatus is 1, 5 or 6 are returned.
                        strQuery = "Select Panel.GUID, Panel.UnattendedStatus, Panel.Name, Panel.PanelType, PanelTypes.Name as PanelTypeName, Panel.UnattendedPanelFirmwareUpdateEnabled, Panel.RomRevision, Panel.CurrentPanelFirmware, Panel.TargetPanelFirmware, Panel.FirmwareUpdateResult from Panel inner join PanelTypes on panel.PanelType=paneltypes.PanelTypeID where PanelType IN(" + arrayListPanelForFWUpdate[0] + ") and UnattendedStatus IN (1,5,6)";
                        break;
                    case TableType.FirmwareUpdateStatusData:
                        ArrayList arrayListFirmwareUpdateDetails = (ArrayList)oCondition;
                        // string.Format places index 0 inside IN(...) and index 1 as the lowest
                        // FirmwareUpdateResult kept. For example, {"3,4", 2} gives PanelType
                        // In(3,4) and FirmwareUpdateResult >=2.
                        strQuery = string.Format("Select Panel.PanelType, Panel.FirmwareUpdateResult from Panel" + " where PanelType In({0}) and FirmwareUpdateResult >={1}", arrayListFirmwareUpdateDetails[0], arrayListFirmwareUpdateDetails[1]);
                        break;
                    case TableType.PanelAccountAll:
                        // This case and the ones after it only break and leave strQuery empty, so
                        // they reach the execution step below with no command text.
                        break;
                    case TableType.TemplateAccount:
                        break;
                    case TableType.AllAccounts:
                        break;
                    case TableType.SecuritySettings:
                        break;
                    case TableType.DatalockSettings:
                        break;
                    case TableType.HistoryGroupsEvent:
                        break;
                    case TableType.ActivityTypes:
                        break;
                    case TableType.Lottery:
                        break;
                    case TableType.ActivityTypeSettings:
                        break;
                    case TableType.PanelModemStrings:
                        break;
                    case TableType.PanelAccounts:
                        break;
                    case TableType.PanelAccountsDSF:
                        break;
                    case TableType.User:
                        break;
                    case TableType.UserGroup:
                        break;
                    case TableType.Schedule:
                        break;
                    case TableType.AvailablePanels:
                        break;
                    case TableType.Areas:
                        break;
                    case TableType.UserGrp_PnlActs_Skd:
                        break;
                    case TableType.Temp_UserGrp_Skd:
                        break;
                    case TableType.Temp_UserGrp_PnlActs:
                        break;
                    case TableType.Update_From_Temp_UserGrp_Skd:
                        break;
                    case TableType.Update_From_Temp_UserGrp_PnlActs:
                        break;
                    case TableType.Update_From_Temp_UserGrp_PnlActs_Skd:
                        break;
                    case TableType.HistoryFilter_PanelName:
                        break;
                    case TableType.ActivityFilter_PanelName:
                        break;
                    case TableType.HistoryFilter_AcctNo:
                        break;
                    case TableType.ActivityFilter_AcctNo:
                        break;
                    case TableType.BackUpOperator:
                        break;
                    case TableType.BackUpActivity:
                        break;
                    case TableType.BackUpHistory:
                        break;
                    case TableType.BackUpTimeWindow:
                        break;
                    case TableType.RestoreOperatorData:
                        break;
                    case TableType.RestoreTimeWindow:
                        break;
                    case TableType.WorkListAlerts:
                        break;
                    case TableType.PanelFilter_PanelName:
                        break;
                    case TableType.PanelFilter_AcctNo:
                        break;
                    case TableType.Activity_RowCount:
                        break;
                    case TableType.Panel_RowCount:
                        break;
                    case TableType.Lock:
                        break;
                    case TableType.Unlock:
                        break;
                    case TableType.Template_RowCount:
                        break;
                    case TableType.CellularDataPlan:
                        break;
                    case TableType.DataPlanMap:
                        break;
                    case TableType.CellularSettingsPrintList:
                        break;
                    case TableType.Modem_Group:
                        break;
                    case TableType.Proxy:
                        break;
                    case TableType.WebServiceType:
                        break;
                    case TableType.RSCDealerInfo:
                        break;
                    case TableType.Webservice:
                        break;
                    case TableType.CloudPrintList:
                        break;
                    case TableType.OperatorDetails:
                        break;
                    case TableType.Panel_Top_Row:
                        break;
                    case TableType.OperatorProxyCredentials:
                        break;
                    case TableType.OperatorWSCredentials:
                        break;
                    case TableType.WebServices:
                        break;
                    case TableType.DealerInfo:
                        break;
                    case TableType.CellularDetails:
                        break;
                    case TableType.CreateDatabasePermission:
                        break;
                    case TableType.FreeDriveSpace:
                        break;
                    case TableType.ReportingDestinationInstruction:
                        break;
                    case TableType.AllAccountPanelMapping:
                        break;
                    default:
                        break;
                }

                // On the OleDb path the shared command is reset to text and given the query. Its
                // parameter list is cleared before and after, so values from one call never carry
                // into the next.
                if (GlobalSettings.CGlobalSettings.DBTypeSQL == false)
                {
                    m_oOleDbServerCommand.CommandType = CommandType.Text;
                    m_oOleDbServerCommand.CommandText = strQuery;
                    m_oOleDbServerCommand.Parameters.Clear();
                    for (int iIndex = 0; iIndex < oQueryValues.Count; iIndex++)
                        m_oOleDbServerCommand.Parameters.AddWithValue("@p" + iIndex, oQueryValues[iIndex]);
                    m_oOleDbServerDataAdapter.SelectCommand = m_oOleDbServerCommand;
                    m_oOleDbServerDataAdapter.SelectCommand.ExecuteNonQuery();
                    // Fill loads the result set into oDataSet, whose first table is returned
                    // below.
                    iSQLRecordCount = m_oOleDbServerDataAdapter.Fill(oDataSet);
                    m_oOleDbServerCommand.Parameters.Clear();
                }
                else
                {
                    // On SQL Server the listed types either filled oDataSet in the first switch or
                    // already returned, so running strQuery for them would fill it again. A new
                    // case that fills oDataSet itself has to be listed here as well.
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
                            {
                                // The command may be one a stored-procedure case created in an
                                // earlier call, so CommandType is set back to Text and old
                                // parameters are cleared first.
                                m_oSQLServerCommand.CommandType = CommandType.Text;
                                m_oSQLServerCommand.CommandText = strQuery;
                                m_oSQLServerCommand.Parameters.Clear();
                                for (int iIndex = 0; iIndex < oQueryValues.Count; iIndex++)
                                    m_oSQLServerCommand.Parameters.AddWithValue("@p" + iIndex, oQueryValues[iIndex]);
                                m_oSQLServerDataAdapter.SelectCommand = m_oSQLServerCommand;
                                iSQLRecordCount = m_oSQLServerDataAdapter.Fill(oDataSet);
                                m_oSQLServerCommand.Parameters.Clear();
                                break;
                            }
                    }
                }

                // Only the first table is returned, even when a procedure produced several result
                // sets.
                return oDataSet.Tables[0];
            }
            catch (Exception oExp)
            {
                // The message is looked up by the key R5M_EXCEPTION_15, with a default text passed
                // alongside. The caught exception becomes the inner exception.
                throw new DBChangeFailedException(m_oResourceManger.GetResourceString("R5M_EXCEPTION_15", "Database change failed."), oExp);
            }

        }

        private static string QueryParameter(List<object> oValues, object oValue)
        {
            oValues.Add(oValue);
            // Count - 1 is the index of the value just added, which is the same index the
            // execution step uses for its @p name.
            return GlobalSettings.CGlobalSettings.DBTypeSQL ? "@p" + (oValues.Count - 1) : "?";
        }

    }
}
