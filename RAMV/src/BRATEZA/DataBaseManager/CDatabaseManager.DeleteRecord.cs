/*
 * Deletes database rows for one record kind, chosen by a DataType value, with the key values
 * carried in the oCondition list, whose meaning and positions depend on the case. When
 * CGlobalSettings.DBTypeSQL is set, several kinds run a stored procedure on the spot, either
 * through ExecuteProcedureNonQuery or through an inline SqlCommand. Other kinds only build SQL
 * text in sQuery, which runs after the switch. On the non-SQL path that text goes to
 * ExecuteNonQuery; on SQL Server it goes through the shared m_oSQLServerCommand field. Every SQL
 * Server call here uses m_oSQLServerConnection and opens it first if it is closed, and
 * ExecuteProcedure offers the same one-parameter stored procedure pattern for reading into a
 * DataSet.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using BRATEZA.GlobalSettings;
using BRATEZA.ExceptionHandler;
using BRATEZA.DataStorage;

namespace BRATEZA.DataBaseManager
{
    /// <summary>
    /// Description : This class manages all activities related to Database operation
    /// </summary>
    public partial class CDatabaseManager
    {
        #region Public Methods
        /// <summary>
        /// Argument    : DataType : To store the data type for which the records has to be deleted, 
        /// Argument    : Object : To store the object that contains the table to be updated as list and update condition.
        /// Description : This method deletes the record from database.
        /// </summary>
        public void DeleteRecord(DataType eDataType, ArrayList oCondition)
        {

            // Holds the text statement that runs after the switch; cases that call a stored
            // procedure inside the switch leave it empty.
            string sQuery = "";
            // Used either as a comma-separated list of quoted values for the IN (...) cases or as
            // the date text for ActivityOldEntries.
            string sConditionList = "";

            // Most cases read oCondition[0]; a few also read index 1, 2 or 8, and an ArrayList
            // that is too short throws ArgumentOutOfRangeException before any query is built.
            switch (eDataType)
            {
                case DataType.History:
                    {
                        // Each element is wrapped in single quotes and followed by a comma, using
                        // its ToString text through string concatenation.
                        foreach (object sCondition in oCondition)
                        {

                            sConditionList = sConditionList + "'" + sCondition + "',";
                        }
                        // An empty oCondition leaves sConditionList empty, so no IN clause is
                        // built and sQuery stays empty for this case.
                        if (sConditionList != "")
                        {
                            // Drops the trailing comma, so elements g1 and g2 give "'g1','g2',",
                            // which becomes "'g1','g2'" inside IN(...).
                            sConditionList = sConditionList.Remove(sConditionList.Length - 1, 1);
                            sQuery = "DELETE FROM History WHERE GUID IN(" + sConditionList + ");";
                        }
                        break;
                    }
                case DataType.HistoryView:
                    {
                        // The subselect is left open after the table name, so oCondition[0] must
                        // supply the rest of it, such as a WHERE clause, and the closing
                        // parenthesis.
                        sQuery = "DELETE FROM History WHERE History.EventID in(select tblHistoryGroupEvents.EventID from tblHistoryGroupEvents" + oCondition[0].ToString();
                        break;
                    }
                case DataType.Operator:
                    {
                        // Removes the single Operator row whose GUID matches oCondition[0].
                        sQuery = "DELETE FROM Operator WHERE GUID = '" + oCondition[0].ToString() + "';";
                        break;
                    }
                case DataType.DeletePanellockDataForOperator:
                    {
                        // Clears every LockPanel row held by one operator, whatever the panel.
                        sQuery = "Delete From LockPanel where OperatorGUID = '" + oCondition[0].ToString() + "'";
                        break;
                    }
                case DataType.DeletePanelUnlockDataForOperator:
                    {
                        // Same as the lock case above, but for the UnlockPanel table.
                        sQuery = "Delete From UnlockPanel where OperatorGUID = '" + oCondition[0].ToString() + "'";
                        break;
                    }
                case DataType.TimeWindow:
                    {
                        sQuery = "DELETE FROM TimeWindows WHERE GUID = '" + oCondition[0].ToString() + "';";
                        break;
                    }
                case DataType.PnlActs:
                    {
                        foreach (object sCondition in oCondition)
                        {

                            sConditionList = sConditionList + "'" + sCondition + "',";
                        }
                        if (sConditionList != "")
                        {
                            sConditionList = sConditionList.Remove(sConditionList.Length - 1, 1);
                            // On SQL Server the whole quoted list, such as "'g1','g2'", is passed
                            // as one @condition string to the procedure; otherwise a text DELETE
                            // with IN(...) is built.
                            if (CGlobalSettings.DBTypeSQL)
                            {
                                ExecuteProcedureNonQuery("NET_DeletePanelAccounts", sConditionList);
                            }
                            else
                            {
                                sQuery = "DELETE FROM tPnlActs WHERE PanelGUID IN(" + sConditionList + ");";
                            }
                        }
                        break;
                    }
                case DataType.PanelNotes:
                    {
                        foreach (object sCondition in oCondition)
                        {

                            sConditionList = sConditionList + "'" + sCondition + "',";
                        }
                        if (sConditionList != "")
                        {
                            sConditionList = sConditionList.Remove(sConditionList.Length - 1, 1);
                            if (CGlobalSettings.DBTypeSQL)
                            {
                                // Same split as the panel accounts case: the procedure gets the
                                // joined list, while the other database gets an IN(...) statement
                                // on PanelNotes.
                                ExecuteProcedureNonQuery("NET_DeletePanelNotes", sConditionList);
                            }
                            else
                            {
                                sQuery = "DELETE FROM PanelNotes WHERE PanelGUID IN(" + sConditionList + ");";
                            }
                        }
                        break;
                    }

                case DataType.Account:
                    {
                        foreach (object sCondition in oCondition)
                        {

                            sConditionList = sConditionList + "'" + sCondition + "',";
                        }
                        if (sConditionList != "")
                        {
                            sConditionList = sConditionList.Remove(sConditionList.Length - 1, 1);
                            if (CGlobalSettings.DBTypeSQL)
                            {
                                // Deleting an account here removes rows from the Panel table by
                                // GUID on the non-SQL path; on SQL Server the procedure receives
                                // the same joined list.
                                ExecuteProcedureNonQuery("NET_DeleteAccount", sConditionList);
                            }
                            else
                            {
                                sQuery = "DELETE FROM Panel WHERE GUID IN(" + sConditionList + ");";
                            }
                        }
                        break;
                    }
                case DataType.WorkActions:
                    {
                        if (CGlobalSettings.DBTypeSQL)
                        {

                            // Unlike the list cases, only oCondition[0] is used and it is passed
                            // quoted with a trailing semicolon, for example "'g1';".
                            ExecuteProcedureNonQuery("NET_DeleteWorkActions", "'" + oCondition[0].ToString() + "';");
                        }
                        else
                        {
                            sQuery = "DELETE FROM WorkActions WHERE WorkGUID = '" + oCondition[0].ToString() + "';";
                        }
                        break;
                    }
                case DataType.WorkList:
                    {
                        if (CGlobalSettings.DBTypeSQL)
                        {


                            // Same form as the work actions case: one quoted GUID with a semicolon
                            // for the procedure, or a DELETE on WorkList by PanelGUID otherwise.
                            ExecuteProcedureNonQuery("NET_DeleteWorkList", "'" + oCondition[0].ToString() + "';");
                        }
                        else
                        {
                            sQuery = "DELETE FROM WorkList WHERE PanelGUID = '" + oCondition[0].ToString() + "';";
                        }
                        break;
                    }
                case DataType.ActivityOldEntries:
                    {
                        // The two database types take the cutoff from different list positions and
                        // wrap it in different literal delimiters.
                        string sDateDelimiter = "";
                        if (CGlobalSettings.DBTypeSQL)
                        {
                            // On SQL Server, oCondition[0] is used as is inside single quotes.
                            sDateDelimiter = "'";
                            sConditionList = oCondition[0].ToString();
                        }
                        else
                        {
                            // On the other database the date is wrapped in '#' and taken from
                            // oCondition[1], with dots turned into slashes, so text in d.m.y form
                            // becomes d/m/y.
                            sDateDelimiter = "#";
                            sConditionList = oCondition[1].ToString().Replace(".", "/");
                        }

                        // Removes every Activity row created at or before the cutoff, inclusive.
                        sQuery = "DELETE FROM Activity WHERE Activity.CreateDate <= " + sDateDelimiter + sConditionList + sDateDelimiter;
                        break;
                    }

                case DataType.Activity:
                    {
                        foreach (object sCondition in oCondition)
                        {

                            sConditionList = sConditionList + "'" + sCondition + "',";
                        }
                        if (sConditionList != "")
                        {
                            sConditionList = sConditionList.Remove(sConditionList.Length - 1, 1);
                            // Same quoted-list build as the History case, applied to Activity rows
                            // by GUID.
                            sQuery = "DELETE FROM Activity WHERE GUID IN(" + sConditionList + ");";
                        }
                        break;
                    }
                case DataType.ActivityView:
                    {
                        // As with HistoryView, the subselect is left open and oCondition[0] must
                        // complete it, including the closing parenthesis.
                        sQuery = "DELETE FROM Activity WHERE Activity.ID in(select ActivityTypes.ID from ActivityTypes" + oCondition[0].ToString();
                        break;
                    }
                case DataType.SystemNotes:
                    {
                        // NoteTypeID is appended without quotes, so oCondition[1] must render as a
                        // number; the PanelGUID is quoted.
                        sQuery = "DELETE FROM PanelNotes WHERE PanelGUID = '" + oCondition[0].ToString() + "' AND NoteTypeID = " + oCondition[1].ToString();
                        break;

                    }
                case DataType.Links:
                    {
                        // On SQL Server the caption and operator GUID go in as typed NVarChar(255)
                        // parameters to a stored procedure, built on a new command assigned to the
                        // shared field.
                        if (CGlobalSettings.DBTypeSQL)
                        {
                            this.m_oSQLServerCommand = new SqlCommand("NET_DeleteOperatorLinks", this.m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            this.m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                            this.m_oSQLServerCommand.Parameters.Add("@condition_first", SqlDbType.NVarChar, 255).Value = oCondition[0].ToString();
                            this.m_oSQLServerCommand.Parameters.Add("@condition_sec", SqlDbType.NVarChar, 255).Value = oCondition[1].ToString();
                            // Opens the shared connection only when it is closed, so an already
                            // open connection is reused.
                            if (m_oSQLServerCommand.Connection.State == ConnectionState.Closed)
                            {
                                m_oSQLServerCommand.Connection.Open();
                            }
                            this.m_oSQLServerCommand.ExecuteNonQuery();
                        }
                        else
                        {
                            // oCondition[0] is the link caption and oCondition[1] the operator
                            // GUID; doubling single quotes keeps a quote inside the SQL literal,
                            // so Main 'A' becomes Main ''A''.
                            sQuery = "DELETE FROM OperatorLinks WHERE Caption = '" + oCondition[0].ToString().Replace("'", "''") + "' AND OperatorGUID = '" + oCondition[1].ToString() + "'";
                        }
                        break;
                    }
                case DataType.Enterprise:
                    {
                        // EntID is appended without quotes, so oCondition[0] must render as a
                        // number.
                        sQuery = "DELETE FROM Enterprise WHERE EntID = " + oCondition[0].ToString();
                        break;
                    }
                case DataType.EnterpriseByName:
                    {
                        if (CGlobalSettings.DBTypeSQL)
                        {
                            // The N prefix marks a Unicode string literal for SQL Server; the
                            // other branch uses a plain quoted literal with the same quote
                            // doubling.
                            sQuery = "DELETE FROM Enterprise WHERE Name = N'" + oCondition[0].ToString().Replace("'", "''") + "'";
                        }
                        else
                        {
                            sQuery = "DELETE FROM Enterprise WHERE Name = '" + oCondition[0].ToString().Replace("'", "''") + "'";
                        }
                        break;
                    }
                case DataType.PanelByName:
                    {
                        if (CGlobalSettings.DBTypeSQL)
                        {
                            // Only rows whose Category is 'U' are removed, so a template with the
                            // same name is kept.
                            sQuery = "DELETE FROM Panel WHERE Name = N'" + oCondition[0].ToString().Replace("'", "''") + "' AND Category = 'U'";
                        }
                        else
                        {
                            sQuery = "DELETE FROM Panel WHERE Name = '" + oCondition[0].ToString().Replace("'", "''") + "' AND Category = 'U'";
                        }
                        break;
                    }
                case DataType.TemplateByName:
                    {
                        if (CGlobalSettings.DBTypeSQL)
                        {
                            // Mirror of PanelByName, limited to rows whose Category is 'T'.
                            sQuery = "DELETE FROM Panel WHERE Name = N'" + oCondition[0].ToString().Replace("'", "''") + "' AND Category = 'T'";
                        }
                        else
                        {
                            sQuery = "DELETE FROM Panel WHERE Name = '" + oCondition[0].ToString().Replace("'", "''") + "' AND Category = 'T'";
                        }
                        break;
                    }
                case DataType.User:
                    {
                        // UserId is numeric here; the user's group links are removed separately by
                        // the User_UserGrp case.
                        sQuery = "DELETE FROM Users WHERE UserId = " + oCondition[0].ToString();
                        break;
                    }

                case DataType.User_UserGrp:
                    {
                        // Removes all group memberships of one user, while UserGrp_User below
                        // removes all members of one group from the same table.
                        sQuery = "DELETE FROM Users_UserGrp_Relation WHERE UserId = " + oCondition[0].ToString();
                        break;
                    }
                case DataType.Holiday:
                    {
                        sQuery = "DELETE FROM Holiday WHERE HolidayId = " + oCondition[0].ToString();
                        break;
                    }
                case DataType.Schedule:
                    {
                        sQuery = "DELETE FROM Schedule WHERE SkdId = " + oCondition[0].ToString();
                        break;

                    }

                case DataType.Schedule_Holiday:
                    {
                        sQuery = "DELETE FROM Holiday_Skd_Relation WHERE SkdId = " + oCondition[0].ToString();
                        break;

                    }


                case DataType.UserGroup:
                    {
                        sQuery = "DELETE FROM UserGroup WHERE UserGrpId = " + oCondition[0].ToString();
                        break;
                    }

                case DataType.UserGrp_User:
                    {
                        sQuery = "DELETE FROM Users_UserGrp_Relation WHERE UserGrpId = " + oCondition[0].ToString();
                        break;
                    }



                case DataType.UserGrp_Skd:
                    {
                        // oCondition[0] is the group id and oCondition[1] the schedule id; both
                        // are appended unquoted.
                        sQuery = "DELETE FROM UserGrp_Skd_Relation WHERE UserGrpId = " + oCondition[0].ToString() + " AND SkdId = " + oCondition[1].ToString();
                        break;
                    }

                case DataType.UserGrp_PnlActs:
                    {
                        // Removes one relation row by its UsergrpPnlAcctsId key.
                        sQuery = "DELETE FROM UserGrp_PnlActs_Relation WHERE UsergrpPnlAcctsId = " + oCondition[0].ToString();
                        break;
                    }

                case DataType.UserGrp_PnlActs_Skd:
                    {
                        sQuery = "DELETE FROM UserGrp_PnlActs_Skd_Relation WHERE UsergrpPnlAcctsId = " + oCondition[0].ToString() + "AND SkdID = " + oCondition[1].ToString();
                        break;
                    }
                case DataType.UserGrp_PnlActs_Delete_For_Panel:
                    {
                        // Unlike the numeric keys nearby, PanelID is compared as a quoted string.
                        sQuery = "DELETE FROM UserGrp_PnlActs_Relation WHERE PanelID = '" + oCondition[0].ToString() + "'";
                        break;
                    }





                case DataType.Delete_UserGrp_PnlActs_Skd_For_UserGrp:
                    {
                        // Despite the case name, this deletes from UserGrp_Skd_Relation, removing
                        // every schedule link of the group.
                        sQuery = "DELETE FROM UserGrp_Skd_Relation WHERE UserGrpId = " + oCondition[0].ToString();
                        break;
                    }
                case DataType.Delete_UserGrp_PnlActs_For_UserGrp:
                    {
                        sQuery = "DELETE FROM UserGrp_PnlActs_Relation WHERE UserGrpId = " + oCondition[0].ToString();
                        break;
                    }


                case DataType.Temp_UserGrp_Skd:
                    {
                        // Clears every temporary schedule row for the group given in
                        // oCondition[0].
                        sQuery = "DELETE FROM Temp_UserGrp_Skd WHERE UserGrpId = " + oCondition[0].ToString();
                        break;
                    }

                case DataType.Delete_Temp_UserGrp_PnlActs_For_UserGrp:
                    {
                        sQuery = "DELETE FROM Temp_UserGrp_PnlActs WHERE UserGrpId = " + oCondition[0].ToString();
                        break;
                    }

                case DataType.Delete_Temp_UserGrp_PnlActs_Skd_For_UserGrp_And_Skd:
                    {
                        // oCondition[0] is the group id and oCondition[1] the schedule id; the
                        // subquery limits the delete to temp rows whose UserGrpPnlAcctsId belongs
                        // to that group.
                        sQuery = "DELETE From Temp_UserGrp_PnlActs_Skd Where SkdId = " + oCondition[1].ToString() + " AND UserGrpPnlAcctsId IN (Select UserGrpPnlAcctsId FROM Temp_UserGrp_PnlActs WHERE UserGrpId = " + oCondition[0].ToString() + ");";
                        break;
                    }

                case DataType.Update_Temp_UserGrp_Skd:
                    {
                        // Despite the Update name, this deletes one temp row matched on both group
                        // id and schedule id.
                        sQuery = "DELETE FROM Temp_UserGrp_Skd WHERE UserGrpId = " + oCondition[0].ToString() + " AND SkdId = " + oCondition[1].ToString();
                        break;
                    }

                case DataType.Update_Temp_UserGrp_PnlActs:
                    {
                        // Also a delete despite the name: one temp row by UsergrpPnlAcctsId.
                        sQuery = "DELETE FROM Temp_UserGrp_PnlActs WHERE UsergrpPnlAcctsId = " + oCondition[0].ToString();
                        break;
                    }

                case DataType.Update_Temp_UserGrp_PnlActs_Skd:
                    {
                        sQuery = "DELETE FROM Temp_UserGrp_PnlActs_Skd WHERE UsergrpPnlAcctsId = " + oCondition[0].ToString() + "AND SkdID = " + oCondition[1].ToString();
                        break;
                    }
                case DataType.Datalock:
                    {
                        // int.Parse makes the key numeric before it enters the text, and throws
                        // FormatException for non-integer input before any query runs.
                        sQuery = "DELETE FROM tblDataLock WHERE ID =" + int.Parse(oCondition[0].ToString());
                        break;
                    }

                case DataType.Security:
                    {
                        sQuery = "DELETE FROM tSecurity WHERE ID =" + int.Parse(oCondition[0].ToString());
                        break;
                    }
                case DataType.RestoreActivityData:
                    {
                        // Deletes one Activity row by GUID.
                        sQuery = "DELETE FROM Activity WHERE GUID = '" + oCondition[0].ToString() + "'";
                        break;
                    }
                case DataType.RestoreHistoryData:
                    {
                        sQuery = "DELETE FROM History WHERE GUID = '" + oCondition[0].ToString() + "'";
                        break;
                    }
                case DataType.RestoreOperatorData:
                    {
                        if (CGlobalSettings.DBTypeSQL)
                        {
                            // oCondition[8] is the user name and oCondition[0] the GUID; on SQL
                            // Server a row matching either is removed, while the other branch
                            // matches on the name only.
                            sQuery = "DELETE FROM Operator WHERE UserName = N'" + oCondition[8].ToString().Replace("'", "''") + "' or GUID = '" + oCondition[0].ToString() + "';";
                        }
                        else
                        {
                            sQuery = "DELETE FROM Operator WHERE UserName = '" + oCondition[8].ToString().Replace("'", "''") + "';";
                        }
                        break;
                    }
                case DataType.RestoreTimeWindowData:
                    {
                        if (CGlobalSettings.DBTypeSQL)
                        {
                            // Same pattern as the operator restore, with the time window name in
                            // oCondition[2] and the GUID in oCondition[0].
                            sQuery = "DELETE FROM TimeWindows WHERE Name = N'" + oCondition[2].ToString().Replace("'", "''") + "' or GUID = '" + oCondition[0].ToString() + "';";
                        }
                        else
                        {
                            sQuery = "DELETE FROM TimeWindows WHERE Name = '" + oCondition[2].ToString().Replace("'", "''") + "';";
                        }
                        break;
                    }
                case DataType.RestoreWorkList:
                    {
                        // Removes a single WorkList row by its own GUID, unlike the WorkList case,
                        // which removes by PanelGUID.
                        sQuery = "DELETE FROM WorkList WHERE GUID = '" + oCondition[0].ToString() + "';";
                        break;
                    }
                case DataType.UOM_PanelSettings:
                    {
                        sQuery = "DELETE FROM UOM_PnlSettings WHERE GUID = '" + oCondition[0].ToString() + "';";
                        break;
                    }
                case DataType.UnlockPanel:
                    {
                        // Removes every unlock row for the panel, whatever the operator.
                        sQuery = "Delete From UnlockPanel where PanelGUID ='" + oCondition[0].ToString() + "'";
                        break;
                    }
                case DataType.LockPanel:
                    {
                        // Removes only the lock that the operator in oCondition[1] holds on the
                        // panel in oCondition[0].
                        sQuery = "Delete From LockPanel where PanelGUID ='" + oCondition[0].ToString() + "'"
                            + "AND OperatorGUID = '" + oCondition[1].ToString() + "'";
                        break;
                    }
                case DataType.LockPanelInNetworkDown:
                    {
                        // Removes every lock on the panel for all operators, unlike the LockPanel
                        // case, which also matches the operator.
                        sQuery = "Delete From LockPanel where PanelGUID ='" + oCondition[0].ToString() + "'";
                        break;
                    }
                case DataType.DAT:
                    {
                        sQuery = "Delete from DAT where GUID = '" + oCondition[0].ToString() + "'";
                        break;
                    }

                case DataType.LocalFirmwares:
                    {
                        sQuery = "DELETE FROM LocalFirmwares WHERE GUID = '" + oCondition[0].ToString() + "'";
                        break;
                    }

                case DataType.UMMOptions:
                    {
                        // The option name is quote-doubled like the other name-based deletes.
                        sQuery = "DELETE FROM UMMOptions WHERE OptionName = '" + oCondition[0].ToString().Replace("'", "''") + "'";
                        break;
                    }
                case DataType.UMMUserArealevelmapping:
                    {
                        // Both the mapping id and the user id are compared as quoted strings.
                        sQuery = "DELETE FROM UMMUserArealevelmapping WHERE UserArealevelMappingID = '" + oCondition[0].ToString() + "' AND UserID='" + oCondition[1].ToString() + "'";
                        break;
                    }
                case DataType.UserMapping:
                    {
                        // Only the panel name is quote-doubled; the user id is quoted as is.
                        sQuery = "DELETE FROM UserMapping WHERE UserID = '" + oCondition[0].ToString() + "' AND PanelName='" + oCondition[1].ToString().Replace("'", "''") + "'";
                        break;
                    }
                case DataType.PanelCellularData:
                    {
                        // This case builds and runs a SqlCommand without checking
                        // CGlobalSettings.DBTypeSQL, passing the panel GUID as a typed parameter.
                        this.m_oSQLServerCommand = new SqlCommand("NET_DeletePanelCelluarData", this.m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        this.m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                        this.m_oSQLServerCommand.Parameters.Add("@PanelGUID", SqlDbType.NVarChar, 38).Value = oCondition[0].ToString();

                        if (m_oSQLServerCommand.Connection.State == ConnectionState.Closed)
                        {
                            m_oSQLServerCommand.Connection.Open();
                        }
                        this.m_oSQLServerCommand.ExecuteNonQuery();
                        break;
                    }
                case DataType.AccountPanelMapping:
                    {
                        // Same inline stored procedure pattern, with oCondition[0] passed as an
                        // NVarChar(250) @condition.
                        this.m_oSQLServerCommand = new SqlCommand("NET_DeletePanelAccountsmapping", this.m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        this.m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                        this.m_oSQLServerCommand.Parameters.Add("@condition", SqlDbType.NVarChar, 250).Value = oCondition[0].ToString();

                        if (m_oSQLServerCommand.Connection.State == ConnectionState.Closed)
                        {
                            m_oSQLServerCommand.Connection.Open();
                        }
                        this.m_oSQLServerCommand.ExecuteNonQuery();
                        break;
                    }
                case DataType.WSCredentials:
                    {
                        // Same one-parameter stored procedure pattern for the operator's web
                        // service credentials.
                        this.m_oSQLServerCommand = new SqlCommand("NET_DeleteOperatorWSCredentials", this.m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        this.m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                        this.m_oSQLServerCommand.Parameters.Add("@condition", SqlDbType.NVarChar, 250).Value = oCondition[0].ToString();

                        if (m_oSQLServerCommand.Connection.State == ConnectionState.Closed)
                        {
                            m_oSQLServerCommand.Connection.Open();
                        }
                        this.m_oSQLServerCommand.ExecuteNonQuery();
                        break;
                    }
                case DataType.ProxyCredentials:
                    {
                        // Same one-parameter stored procedure pattern for the operator's proxy
                        // credentials.
                        this.m_oSQLServerCommand = new SqlCommand("NET_DeleteOperatorProxyCredentials", this.m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        this.m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                        this.m_oSQLServerCommand.Parameters.Add("@condition", SqlDbType.NVarChar, 250).Value = oCondition[0].ToString();

                        if (m_oSQLServerCommand.Connection.State == ConnectionState.Closed)
                        {
                            m_oSQLServerCommand.Connection.Open();
                        }
                        this.m_oSQLServerCommand.ExecuteNonQuery();
                        break;
                    }

              }

            // Runs the text built in sQuery. The non-SQL database always goes through
            // ExecuteNonQuery, while SQL Server runs it only for cases that did not already call a
            // procedure.
            if (!CGlobalSettings.DBTypeSQL)
            {
                ExecuteNonQuery(sQuery);
            }
            else
            {
                // Every type listed here already ran its stored procedure inside the switch, so
                // the shared command is not run again with the empty sQuery.
                if (eDataType != DataType.PnlActs && eDataType != DataType.PanelNotes && eDataType != DataType.Account && eDataType != DataType.WorkActions && eDataType != DataType.WorkList && eDataType != DataType.Links && eDataType != DataType.PanelCellularData && eDataType != DataType.AccountPanelMapping && eDataType != DataType.WSCredentials && eDataType != DataType.ProxyCredentials && eDataType != DataType.AccountPanelMapping)
                {
                    // Reuses the command object currently held in m_oSQLServerCommand, with its
                    // connection and timeout, and switches it to plain text.
                    this.m_oSQLServerCommand.CommandText = sQuery;
                    this.m_oSQLServerCommand.CommandType = CommandType.Text;
                    if (m_oSQLServerCommand.Connection.State == ConnectionState.Closed)
                    {
                        m_oSQLServerCommand.Connection.Open();
                    }
                    this.m_oSQLServerCommand.ExecuteNonQuery();
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Argument    : ProcedureName - Name of the procedure.
        /// Argument    : Condition - Condition used in the where clause.
        /// Description : This method deletes the record from Database when DbType is MSSQL.
        /// </summary>
        private void ExecuteProcedureNonQuery(string ProcedureName, string Condition)
        {
            // Builds a new stored procedure command in the shared field, so later uses of
            // m_oSQLServerCommand see this command.
            try
            {

                this.m_oSQLServerCommand = new SqlCommand(ProcedureName, this.m_oSQLServerConnection);
                m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                this.m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                // A size of -1 makes the parameter nvarchar(max), so a long joined GUID list is
                // not cut off.
                this.m_oSQLServerCommand.Parameters.Add("@condition", SqlDbType.NVarChar, -1).Value = Condition.ToString();

                if (m_oSQLServerCommand.Connection.State == ConnectionState.Closed)
                {
                    m_oSQLServerCommand.Connection.Open();
                }
                this.m_oSQLServerCommand.ExecuteNonQuery();

            }
            catch (Exception E)
            {
                // Any failure, from opening the connection or from the procedure, is rethrown as
                // DBChangeFailedException with a message looked up by resource key and the
                // original exception kept as the inner exception.
                throw new DBChangeFailedException(m_oResourceManger.GetResourceString("R5M_EXCEPTION_15", "Database change failed."), E);
            }
        }


        /// <summary>
        /// Argument    : ProcedureName - Name of the procedure.
        /// Argument    : Condition - Condition used in the where clause.
        /// Argument    : DataSet to be updated.
        /// Description : This method retrieves the record from Database when DbType is MSSQL.
        /// </summary>
        private int ExecuteProcedure(string ProcedureName, string Condition, ref DataSet oDataSet,int datatypeLength)
        {
            try
            {
                // Like ExecuteProcedureNonQuery, but it reads rows instead of running a delete,
                // and the caller chooses the size of the @condition parameter.
                this.m_oSQLServerCommand = new SqlCommand(ProcedureName, this.m_oSQLServerConnection);
                m_oSQLServerCommand.CommandTimeout =DBCommandTimeout;
                this.m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                 
                // datatypeLength sets the NVarChar size of @condition, so a value longer than that
                // size may be cut off when it is sent.
                this.m_oSQLServerCommand.Parameters.Add("@condition", SqlDbType.NVarChar, datatypeLength).Value = Condition.ToString();

                // The adapter is kept in the shared m_oSQLServerDataAdapter field and uses the
                // command just built as its select command.
                this.m_oSQLServerDataAdapter = new SqlDataAdapter(this.m_oSQLServerCommand);

                // SqlDataAdapter.Fill opens a closed connection itself and closes it again, adds
                // the rows to oDataSet, and returns the number of rows it added or refreshed.
                return this.m_oSQLServerDataAdapter.Fill(oDataSet);
            }
            
            catch (Exception E)
            {
                // Read failures are wrapped in the same DBChangeFailedException and resource
                // message that the delete path uses.
                throw new DBChangeFailedException(m_oResourceManger.GetResourceString("R5M_EXCEPTION_15", "Database change failed."), E);
            }
        }

        #endregion
    }
}
