/*
 * Deletes records from the application database by building a DELETE statement, or calling a
 * stored procedure, chosen by a DataType value, with the ArrayList supplying GUIDs, ids, names or
 * SQL fragments by position. DeleteRecord picks the case in its switch. Most cases only fill
 * sCommandText, and the code after the switch runs it. Under SQL Server some cases run a stored
 * procedure inside the switch and are skipped by that final step. Both procedure helpers rebuild
 * the shared m_oSQLServerCommand field with one @condition parameter and wrap any failure in
 * DBChangeFailedException.
 */
using System;
using System.Data.SqlClient;
using System.Collections;
using System.Data;
using RAMV.ExceptionHandler;
using RAMV.ResourceHandler;
using RAMV.GlobalSettings;

namespace RAMV.DataBaseManager
{
    public partial class CDatabaseManager
    {
        #region Public Methods
        /// <summary>
        /// Given a DataType and the conditions to do the select operation, all the records
        /// that meet such conditions will be deleted from the specified data type.
        /// </summary>
        /// <param name="eDataType"></param>
        /// <param name="oCondition"></param>
        public void DeleteRecord(DataType eDataType, ArrayList oCondition)
        {
            // Holds the statement the code after the switch runs; it stays empty for cases that
            // build none, such as a list-based case given an empty ArrayList.
            string sCommandText = "";
            // Collects the quoted, comma-separated key list used by the IN(...) cases, and reused
            // as the date text in ActivityOldEntries.
            string keys = "";

            // Each case decides how many oCondition entries it reads and at which index, so
            // callers must fill the ArrayList to match the chosen DataType.
            switch (eDataType)
            {
                case DataType.History:
                    {
                        // Every entry is wrapped in single quotes and followed by a comma, e.g.
                        // {"A","B"} becomes "'A','B',".
                        foreach (object o in oCondition)
                        {
                            keys += "'" + o + "',";
                        }
                        if (keys != "")
                        {
                            // Drops the trailing comma, so "'A','B'," becomes "'A','B'" and the
                            // statement reads "DELETE FROM History WHERE GUID IN('A','B');".
                            keys = keys.Remove(keys.Length - 1, 1);
                            sCommandText = "DELETE FROM History WHERE GUID IN(" + keys + ");";
                        }
                        break;
                    }
                case DataType.HistoryView:
                    {
                        // oCondition[0] is appended right after the table name inside an open
                        // subquery, so the caller's text must carry the rest of that subquery,
                        // including its closing parenthesis.
                        sCommandText = "DELETE FROM History WHERE History.EventID in(select tblHistoryGroupEvents.EventID from tblHistoryGroupEvents" + oCondition[0].ToString();
                        break;
                    }
                case DataType.Operator:
                    {
                        // Deletes exactly the operator whose GUID is in oCondition[0]; any further
                        // entries are ignored.
                        sCommandText = "DELETE FROM Operator WHERE GUID = '" + oCondition[0].ToString() + "';";
                        break;
                    }
                case DataType.DeletePanellockDataForOperator:
                    {
                        // Removes every LockPanel row held by the given operator, across all
                        // panels.
                        sCommandText = "Delete From LockPanel where OperatorGUID = '" + oCondition[0].ToString() + "'";
                        break;
                    }
                case DataType.DeletePanelUnlockDataForOperator:
                    {
                        sCommandText = "Delete From UnlockPanel where OperatorGUID = '" + oCondition[0].ToString() + "'";
                        break;
                    }
                case DataType.TimeWindow:
                    {
                        sCommandText = "DELETE FROM TimeWindows WHERE GUID = '" + oCondition[0].ToString() + "';";
                        break;
                    }
                case DataType.PnlActs:
                    {
						foreach (object o in oCondition)
						{
							keys += "'" + o + "',";
						}
						if (keys != "")
						{
							keys = keys.Remove(keys.Length - 1, 1);
							// On SQL Server the quoted key list goes to a stored procedure as one
							// string, and sCommandText stays empty; the final step skips PnlActs
							// for that reason.
							if (CGlobalSettings.DBTypeSQL)
							{
								this.ExecuteProcedureNonQuery("NET_DeletePanelAccounts", keys);
							}
							else
							{
                                // On the other database type the same key list feeds a plain
                                // IN(...) statement run by ExecuteNonQuery after the switch.
                                sCommandText = "DELETE FROM tPnlActs WHERE PanelGUID IN(" + keys + ");";
							}
						}
						break;
                    }
                case DataType.PIFUpgradeFailedAccounts:
                    {
                        foreach (object o in oCondition)
                        {
                            keys += "'" + o + "',";
                        }
                        if (keys != "")
                        {
                            keys = keys.Remove(keys.Length - 1, 1);
                            // Built the same way as the History case, with the IN list made from
                            // every entry in oCondition.
                            sCommandText = "DELETE FROM PIFUpgrade_Failed_Panel_Records WHERE GUID IN(" + keys + ");";
                        }
                        break;
                    }
                case DataType.PanelNotes:
                    {
						foreach (object o in oCondition)
						{
							keys += "'" + o + "',";
						}
						if (keys != "")
						{
							keys = keys.Remove(keys.Length - 1, 1);
							// Same split as PnlActs: a stored procedure on SQL Server, an IN(...)
							// DELETE on PanelNotes otherwise.
							if (CGlobalSettings.DBTypeSQL)
							{
								this.ExecuteProcedureNonQuery("NET_DeletePanelNotes", keys);
							}
							else
							{
                                sCommandText = "DELETE FROM PanelNotes WHERE PanelGUID IN(" + keys + ");";
							}
						}
						break;
                    }
                case DataType.Account:
                    {
						foreach (object o in oCondition)
						{
							keys += "'" + o + "',";
						}
						if (keys != "")
						{
							keys = keys.Remove(keys.Length - 1, 1);
							// Same split again; on the other database type the Panel rows
							// themselves are removed by GUID.
							if (CGlobalSettings.DBTypeSQL)
							{
								this.ExecuteProcedureNonQuery("NET_DeleteAccount", keys);
							}
							else
							{
                                sCommandText = "DELETE FROM Panel WHERE GUID IN(" + keys + ");";
							}
						}
						break;
                    }
                case DataType.WorkActions:
                    {
						if (CGlobalSettings.DBTypeSQL)
						{
							// The procedure gets the single GUID already quoted and ending in a
							// semicolon, e.g. 'X'; rather than the bare value.
							this.ExecuteProcedureNonQuery("NET_DeleteWorkActions", "'" + oCondition[0].ToString() + "';");
						}
						else
						{
                            sCommandText = "DELETE FROM WorkActions WHERE WorkGUID = '" + oCondition[0].ToString() + "';";
						}
						break;
                    }
                case DataType.WorkList:
                    {
						if (CGlobalSettings.DBTypeSQL)
						{
							// Same quoting as WorkActions; the non-SQL statement filters WorkList
							// by PanelGUID.
							this.ExecuteProcedureNonQuery("NET_DeleteWorkList", "'" + oCondition[0].ToString() + "';");
						}
						else
						{
                            sCommandText = "DELETE FROM WorkList WHERE PanelGUID = '" + oCondition[0].ToString() + "';";
						}
						break;
                    }
                case DataType.ActivityOldEntries:
                    {
                        string wildcharStart = "";
                        // The two database types read different entries: SQL Server uses
                        // oCondition[0] in single quotes, the other type uses oCondition[1]
                        // between # delimiters.
                        if (CGlobalSettings.DBTypeSQL)
                        {
                            wildcharStart = "'";
                            keys = oCondition[0].ToString();
                        }
                        else
                        {
                            wildcharStart = "#";
                            // Each "." in the date text becomes "/" before it is placed between
                            // the # delimiters.
                            keys = oCondition[1].ToString().Replace(".", "/");
                        }    
                        // Removes every Activity row whose CreateDate is on or before the given
                        // date.
                        sCommandText = "DELETE FROM Activity WHERE Activity.CreateDate <= " + wildcharStart + keys + wildcharStart;
                        break;
                    }
                case DataType.Activity:
                    {
                        foreach (object o in oCondition)
                        {
                            // Built like the History case; the break outside the braces still ends
                            // this case.
                            keys +=  "'" + o + "'," ;
                        }
                       if (keys != "")
                        {
                            keys = keys.Remove(keys.Length - 1, 1);
                            sCommandText = "DELETE FROM Activity WHERE GUID IN(" + keys + ");";
                        }
                    }
                    break;
                case DataType.ActivityView:
                    {
                        // As with HistoryView, oCondition[0] must finish the subquery, including
                        // its closing parenthesis.
                        sCommandText = "DELETE FROM Activity WHERE Activity.ID in(select ActivityTypes.ID from ActivityTypes" + oCondition[0].ToString();
                        break;
                    }
                case DataType.SystemNotes:
                    {
                        // NoteTypeID is inserted without quotes, so oCondition[1] must be numeric
                        // text.
                        sCommandText = "DELETE FROM PanelNotes WHERE PanelGUID = '" + oCondition[0].ToString() + "' AND NoteTypeID = " + oCondition[1].ToString();
                        break;
                    }
                case DataType.Links:
                    {
                        if (CGlobalSettings.DBTypeSQL)
                        {
                            // Runs the procedure at once with two parameters: oCondition[0] for
                            // the first condition and oCondition[1] for the second, each capped at
                            // 255 characters.
                            m_oSQLServerCommand = new SqlCommand("NET_DeleteOperatorLinks", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = System.Data.CommandType.StoredProcedure;
                            m_oSQLServerCommand.Parameters.Add("@condition_first", SqlDbType.NVarChar, 255).Value = oCondition[0].ToString();
                            m_oSQLServerCommand.Parameters.Add("@condition_sec", SqlDbType.NVarChar, 255).Value = oCondition[1].ToString();
                            // The connection is opened only if it is closed; it is not closed
                            // again here.
                            if (m_oSQLServerCommand.Connection.State == ConnectionState.Closed) m_oSQLServerCommand.Connection.Open();
                            m_oSQLServerCommand.ExecuteNonQuery();
                        }
                        else
                        {
							// Single quotes in the caption are doubled so that a value like O'Neil
							// stays inside the literal; the operator GUID is inserted as given.
							sCommandText = "DELETE FROM OperatorLinks WHERE Caption = '" + oCondition[0].ToString().Replace("'", "''") + "' AND OperatorGUID = '" + oCondition[1].ToString() + "'";
						}
                        break;
                    }
                case DataType.Enterprise:
                    {
                        // EntID is compared unquoted, so the value must be numeric text.
                        sCommandText = "DELETE FROM Enterprise WHERE EntID = " + oCondition[0].ToString();
                        break;
                    }
                case DataType.EnterpriseByName:
                    {
						if (CGlobalSettings.DBTypeSQL)
						{
							// The N prefix makes SQL Server read the name as a Unicode literal;
							// single quotes are doubled as in the other name cases.
							sCommandText = "DELETE FROM Enterprise WHERE Name = N'" + oCondition[0].ToString().Replace("'", "''") + "'";
						}
						else
						{
							sCommandText = "DELETE FROM Enterprise WHERE Name = '" + oCondition[0].ToString().Replace("'", "''") + "'";
						}
						break;
                    }
                case DataType.PanelByName:
                    {
						if (CGlobalSettings.DBTypeSQL)
						{
							// Category 'U' limits the delete to Panel rows of that category, so a
							// template with the same name survives.
							sCommandText = "DELETE FROM Panel WHERE Name = N'" + oCondition[0].ToString().Replace("'", "''") + "' AND Category = 'U'";
						}
						else
						{
							sCommandText = "DELETE FROM Panel WHERE Name = '" + oCondition[0].ToString().Replace("'", "''") + "' AND Category = 'U'";
						}
						break;
                    }
                case DataType.TemplateByName:
                    {
						if (CGlobalSettings.DBTypeSQL)
						{
							// The same name delete, limited to Category 'T' rows.
							sCommandText = "DELETE FROM Panel WHERE Name = N'" + oCondition[0].ToString().Replace("'", "''") + "' AND Category = 'T'";
						}
						else
						{
							sCommandText = "DELETE FROM Panel WHERE Name = '" + oCondition[0].ToString().Replace("'", "''") + "' AND Category = 'T'";
						}
						break;
                    }
                    case DataType.User:
					{
						// This case and the relation cases below insert numeric ids unquoted from
						// oCondition[0].
						sCommandText = "DELETE FROM Users WHERE UserId = " + oCondition[0].ToString();
						break;
					}
					case DataType.User_UserGrp:
					{
						sCommandText = "DELETE FROM Users_UserGrp_Relation WHERE UserId = " + oCondition[0].ToString();
						break;
					}

					case DataType.Holiday: //used for clean up
					{
						sCommandText = "DELETE FROM Holiday WHERE HolidayId = " + oCondition[0].ToString();
						break;
					}

					case DataType.Schedule: //used for clean up
					{
						sCommandText = "DELETE FROM Schedule WHERE SkdId = " + oCondition[0].ToString();
						break;
					}

					case DataType.Schedule_Holiday: //used for clean up
					{
						sCommandText = "DELETE FROM Holiday_Skd_Relation WHERE SkdId = " + oCondition[0].ToString();
						break;
					}

					case DataType.UserGroup:
					{
						sCommandText = "DELETE FROM UserGroup WHERE UserGrpId = " + oCondition[0].ToString();
						break;
					}

					case DataType.UserGrp_User://used for clean up
					{
						sCommandText = "DELETE FROM Users_UserGrp_Relation WHERE UserGrpId = " + oCondition[0].ToString();
						break;
					}

					case DataType.UserGrp_Skd:
					{
						// Removes one schedule link for one user group: oCondition[0] is the group
						// id and oCondition[1] the schedule id.
						sCommandText = "DELETE FROM UserGrp_Skd_Relation WHERE UserGrpId = " + oCondition[0].ToString() + " AND SkdId = " + oCondition[1].ToString();
						break;
					}

					case DataType.UserGrp_PnlActs:
					{
						sCommandText = "DELETE FROM UserGrp_PnlActs_Relation WHERE UsergrpPnlAcctsId = " + oCondition[0].ToString();
						break;
					}

					case DataType.UserGrp_PnlActs_Skd:
					{
						sCommandText = "DELETE FROM UserGrp_PnlActs_Skd_Relation WHERE UsergrpPnlAcctsId = " + oCondition[0].ToString() + " AND SkdID = " + oCondition[1].ToString();
						break;
					}

					case DataType.UserGrp_PnlActs_Delete_For_Panel:
					{
						// Unlike the numeric id cases, PanelID is compared as a quoted string.
						sCommandText = "DELETE FROM UserGrp_PnlActs_Relation WHERE PanelID = '" + oCondition[0].ToString() + "'";
						break;
					}

					case DataType.Delete_UserGrp_PnlActs_Skd_For_UserGrp: //used for clean up
					{
						sCommandText = "DELETE FROM UserGrp_Skd_Relation WHERE UserGrpId = " + oCondition[0].ToString();
						break;
					}

					case DataType.Delete_UserGrp_PnlActs_For_UserGrp: //used for clean up
					{
						sCommandText = "DELETE FROM UserGrp_PnlActs_Relation WHERE UserGrpId = " + oCondition[0].ToString();
						break;
					}

					case DataType.Temp_UserGrp_Skd : //used for clean up
					{
						sCommandText = "DELETE FROM Temp_UserGrp_Skd WHERE UserGrpId = " + oCondition[0].ToString();
						break;
					}

					case DataType.Delete_Temp_UserGrp_PnlActs_For_UserGrp : //used for clean up
					{
						sCommandText = "DELETE FROM Temp_UserGrp_PnlActs WHERE UserGrpId = " + oCondition[0].ToString();
						break;
					}

					case DataType.Delete_Temp_UserGrp_PnlActs_Skd_For_UserGrp_And_Skd:
					{
                        // Reads both entries: oCondition[1] is the schedule id, and oCondition[0]
                        // picks the group whose temporary panel-account rows the subquery
                        // collects.
                        sCommandText = "DELETE From Temp_UserGrp_PnlActs_Skd Where SkdId = " + oCondition[1].ToString()+ " AND UserGrpPnlAcctsId IN (Select UserGrpPnlAcctsId FROM Temp_UserGrp_PnlActs WHERE UserGrpId = " + oCondition[0].ToString() + ");";
						break;
					}

					case DataType.Update_Temp_UserGrp_Skd:
					{
						sCommandText = "DELETE FROM Temp_UserGrp_Skd WHERE UserGrpId = " + oCondition[0].ToString() + " AND SkdId = " + oCondition[1].ToString() ;
						break;
					}

					case DataType.Update_Temp_UserGrp_PnlActs:
					{
						sCommandText = "DELETE FROM Temp_UserGrp_PnlActs WHERE UsergrpPnlAcctsId = " + oCondition[0].ToString();
						break;
					}

					case DataType.Update_Temp_UserGrp_PnlActs_Skd:
					{
						sCommandText = "DELETE FROM Temp_UserGrp_PnlActs_Skd WHERE UsergrpPnlAcctsId = " + oCondition[0].ToString() + " AND SkdID = " + oCondition[1].ToString();
						break;
					}

					case DataType.Datalock:
					{
						// int.Parse makes sure only an integer reaches the statement; "42" gives
						// "DELETE FROM tblDataLock WHERE ID =42", and non-numeric text throws
						// before any SQL runs.
						sCommandText = "DELETE FROM tblDataLock WHERE ID =" + int.Parse(oCondition[0].ToString()).ToString();
						break;
					}

					case DataType.Security:
					{
						sCommandText = "DELETE FROM tSecurity WHERE ID =" + int.Parse(oCondition[0].ToString()).ToString();
						break;
					}

					case DataType.RestoreActivityData:
					{
						// Removes one Activity row by GUID; the History case below does the same
						// for History.
						sCommandText = "DELETE FROM Activity WHERE GUID = '" + oCondition[0].ToString() + "'";
						break;
					}

					case DataType.RestoreHistoryData:
					{
						sCommandText = "DELETE FROM History WHERE GUID = '" + oCondition[0].ToString() + "'";
						break;
					}

					case DataType.RestoreOperatorData:
					{
						if(CGlobalSettings.DBTypeSQL)
						{
							// Reads index 8 as the user name and index 0 as the GUID; SQL Server
							// deletes a row matching either one, the other type matches the user
							// name only.
							sCommandText = "DELETE FROM Operator WHERE UserName = N'" + oCondition[8].ToString().Replace("'", "''") + "' or GUID = '" + oCondition[0].ToString() + "';";
						}
						else
						{
							sCommandText = "DELETE FROM Operator WHERE UserName = '" + oCondition[8].ToString().Replace("'", "''") + "';";
						}
						break;
					}

					case DataType.RestoreTimeWindowData:
					{
						if (CGlobalSettings.DBTypeSQL)
						{
							// Reads index 2 as the name and index 0 as the GUID, with the same
							// either-one rule on SQL Server.
							sCommandText = "DELETE FROM TimeWindows WHERE Name = N'" + oCondition[2].ToString().Replace("'", "''") + "' or GUID = '" + oCondition[0].ToString() + "';";
						}
						else
						{
							sCommandText = "DELETE FROM TimeWindows WHERE Name = '" + oCondition[2].ToString().Replace("'", "''") + "';";
						}
						break;
					}

					// Both DataType values share one statement that deletes a single WorkList row
					// by GUID.
					case DataType.PanelWorkList:
					case DataType.RestoreWorkList:
					{
						sCommandText = "DELETE FROM WorkList WHERE GUID = '" + oCondition[0].ToString() + "';";
						break;
					}

					case DataType.UOM_PanelSettings:
					{
						sCommandText = "DELETE FROM UOM_PnlSettings WHERE GUID = '" + oCondition[0].ToString() + "';";
						break;
					}

					case DataType.UnlockPanel:
					{
						sCommandText ="Delete From UnlockPanel where PanelGUID ='" + oCondition[0].ToString() +"'";
						break;
					}
					case DataType.LockPanel:
					{
						// Releases a panel lock only for the named operator: oCondition[0] is the
						// panel GUID and oCondition[1] the operator GUID.
						sCommandText ="Delete From LockPanel where PanelGUID ='" + oCondition[0].ToString() +"'AND OperatorGUID = '" + oCondition[1].ToString() +  "'";
						break;
					}

					case DataType.LockPanelInNetworkDown:
					{
						// Unlike LockPanel, this removes every lock on the panel whatever the
						// operator.
						sCommandText ="Delete From LockPanel where PanelGUID ='" + oCondition[0].ToString()+ "'";
						break;
					}
	                
					case DataType.DAT:
					{
						sCommandText ="Delete from DAT where GUID = '" + oCondition[0].ToString() + "'";
						break;
					}
	                
					case DataType.LocalFirmwares:
					{
						sCommandText = "DELETE FROM LocalFirmwares WHERE GUID = '" + oCondition[0].ToString() + "'";
						break;
					}

                    case DataType.UMMOptions :
					{
						sCommandText = "DELETE FROM UMMOptions WHERE OptionName = '" + oCondition[0].ToString()+"'";
						break;
					}
				
					case DataType.UMMUserArealevelmapping:
					{
						// Both the mapping id and the user id are compared as quoted strings.
						sCommandText = "DELETE FROM UMMUserArealevelmapping WHERE UserArealevelMappingID = '" + oCondition[0].ToString()+"' AND UserID='"+oCondition[1].ToString()+"'";
						break;
					}

					case DataType.UserMapping:
					{
						// Only the panel name has its quotes doubled; the user id is inserted as
						// given.
						sCommandText = "DELETE FROM UserMapping WHERE UserID = '" + oCondition[0].ToString()+"' AND PanelName='"+oCondition[1].ToString().Replace("'", "''")+"'";
						break;
					}
                    // To Delete records from the PanelCellularData table 
                    case DataType.PanelCellularData:
                    {
                        // This case and the three below run their stored procedure without
                        // checking DBTypeSQL, and leave sCommandText empty.
                        m_oSQLServerCommand = new SqlCommand("NET_DeletePanelCelluarData", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = System.Data.CommandType.StoredProcedure;
                        // The panel GUID parameter is limited to 38 characters.
                        m_oSQLServerCommand.Parameters.Add("@PanelGUID", SqlDbType.NVarChar, 38).Value = oCondition[0].ToString();
                        if (m_oSQLServerCommand.Connection.State == ConnectionState.Closed)
                            m_oSQLServerCommand.Connection.Open();
                        m_oSQLServerCommand.ExecuteNonQuery();
                        break;
                    }
                    case DataType.AccountPanelMapping:
                        {
                            m_oSQLServerCommand = new SqlCommand("NET_DeletePanelAccountsmapping", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = System.Data.CommandType.StoredProcedure;
                            // The whole oCondition[0] text is passed as one parameter of up to 250
                            // characters.
                            m_oSQLServerCommand.Parameters.Add("@condition", System.Data.SqlDbType.NVarChar, 250).Value = oCondition[0].ToString();
                            if (m_oSQLServerCommand.Connection.State == ConnectionState.Closed)
                                m_oSQLServerCommand.Connection.Open();
                            m_oSQLServerCommand.ExecuteNonQuery();
                            break;
                        }

                    case DataType.WSCredentials:
                    {
                        m_oSQLServerCommand = new SqlCommand("NET_DeleteOperatorWSCredentials", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = System.Data.CommandType.StoredProcedure;
                        m_oSQLServerCommand.Parameters.Add("@condition", SqlDbType.NVarChar, 250).Value = oCondition[0].ToString();
                        if (m_oSQLServerCommand.Connection.State == ConnectionState.Closed)
                            m_oSQLServerCommand.Connection.Open();
                        m_oSQLServerCommand.ExecuteNonQuery();
                        break;
                    }

                    case DataType.ProxyCredentials:
                    {
                        m_oSQLServerCommand = new SqlCommand("NET_DeleteOperatorProxyCredentials", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = System.Data.CommandType.StoredProcedure;
                        m_oSQLServerCommand.Parameters.Add("@condition", SqlDbType.NVarChar, 250).Value = oCondition[0].ToString();
                        if (m_oSQLServerCommand.Connection.State == ConnectionState.Closed)
                            m_oSQLServerCommand.Connection.Open();
                        m_oSQLServerCommand.ExecuteNonQuery();
                        break;
                    }
            }

            // On the non-SQL type every built statement goes to ExecuteNonQuery; on SQL Server the
            // cases that already ran a procedure inside the switch are excluded here.
            if (!CGlobalSettings.DBTypeSQL)
                ExecuteNonQuery(sCommandText);
            else if (eDataType != DataType.PnlActs && eDataType != DataType.PanelNotes && eDataType != DataType.Account
                && eDataType != DataType.WorkActions && eDataType != DataType.WorkList && eDataType != DataType.Links
                && eDataType != DataType.PanelCellularData && eDataType != DataType.AccountPanelMapping
                && eDataType != DataType.WSCredentials && eDataType != DataType.ProxyCredentials && eDataType != DataType.AccountPanelMapping)
            {
                // The command object held in the field is reused, so it keeps the connection of
                // whichever command was last assigned to that field.
                m_oSQLServerCommand.CommandText = sCommandText;
                m_oSQLServerCommand.CommandType = System.Data.CommandType.Text;
                if (m_oSQLServerCommand.Connection.State == ConnectionState.Closed) m_oSQLServerCommand.Connection.Open();
                m_oSQLServerCommand.ExecuteNonQuery();
            }
        }

        private void ExecuteProcedureNonQuery(string ProcedureName, string Condition)
		{
			try
			{
				m_oSQLServerCommand = new SqlCommand(ProcedureName, m_oSQLServerConnection);
				m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
				m_oSQLServerCommand.CommandType = System.Data.CommandType.StoredProcedure;
				// The parameter size grows with the input so long key lists are not cut: 40
				// characters give size 255, 300 characters give size 300.
				m_oSQLServerCommand.Parameters.Add("@condition", SqlDbType.NVarChar, Math.Max(255, Condition.Length)).Value = Condition.ToString();
				// The connection is opened if needed and left open afterwards.
				if (m_oSQLServerCommand.Connection.State == ConnectionState.Closed) m_oSQLServerCommand.Connection.Open();
				m_oSQLServerCommand.ExecuteNonQuery();
			}
			catch (Exception eObj)
			{
				// Any failure is rethrown as DBChangeFailedException with the original as inner
				// exception; the message comes from the resource key, with "Database change
				// failed." as its fallback text.
				throw new DBChangeFailedException(m_oResourceManger.GetResourceString("R5M_EXCEPTION_15", "Database change failed."), eObj);
			}
		}

		private int ExecuteProcedure(string ProcedureName, string Condition, ref DataSet oDataSet,int datatypeLength)
		{
			try
			{
				m_oSQLServerCommand = new SqlCommand(ProcedureName, m_oSQLServerConnection);
				
                m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
				m_oSQLServerCommand.CommandType = System.Data.CommandType.StoredProcedure;
				m_oSQLServerCommand.Parameters.Add("@condition", SqlDbType.NVarChar,datatypeLength).Value = Condition.ToString();
				
				// The adapter is stored in the shared field and replaced on every call.
				m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
				// Fill opens a closed connection itself and returns the number of rows added or
				// refreshed, which becomes the method's result.
				return m_oSQLServerDataAdapter.Fill(oDataSet);
			}
			catch (Exception eObj)
			{
				// Read failures are wrapped in the same DBChangeFailedException as the delete
				// helper uses.
				throw new DBChangeFailedException(m_oResourceManger.GetResourceString("R5M_EXCEPTION_15", "Database change failed."), eObj);
			}
		}
		#endregion
    }
}
