/*
 * Looks up one record for a requested data type and returns it in the shape that type needs. A
 * switch on the type builds either a text SELECT or a stored-procedure call.
 * CGlobalSettings.DBTypeSQL chooses between the SQL Server objects and the OLE DB objects, which
 * are kept in shared command and adapter fields. The try block then runs any text query still
 * pending and returns one of four things: a scalar string, a DataRow, a DataTable, or an IData
 * object loaded from the first row. EscapeSqlText doubles single quotes for values placed inside
 * quoted literals.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using RAMV.RAMVTypeLib;
using System.IO;
using System.Windows.Forms;
using UTIL;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using RAMV.ExceptionHandler;
using Encryption;
using SqlDbType = System.Data.SqlDbType;

namespace RAMV.DataBaseManager
{
    public partial class CDatabaseManager
    {
        /// <summary>
        /// This function is used for getting the record.
        /// </summary>
        /// <param name="eDataType">Data type</param>
        /// <param name="oKey">key</param>
        /// <returns></returns>
        public object GetRecord(DataType eDataType, object oKey)
        {
            // Stays empty for types that are filled through a stored procedure inside the switch,
            // because those types skip the later text execution.
            String szQueryString = String.Empty;
            // Starts at -1 so that a type filled nowhere never reaches the zero-row check as 0.
            // Only a fill that really returns no rows raises NoRecordException.
            int nCount = -1;
            // Stays null for the types that return a raw row, a table or a scalar, because those
            // return before the LoadData call at the end.
            IData oData = null;
            DataSet oDataSet = new DataSet("oDataSet");

            // The switch runs outside the try block. A failed cast of oKey or a failed Convert
            // call here reaches the caller unwrapped, not as DBChangeFailedException. The same
            // holds for the types that return directly from inside the switch.
            switch (eDataType)
            {
                case DataType.Operator:
                    {
                        // Single quotes in the key are doubled so the value stays inside the
                        // quoted literal. For example, the key O'Hare becomes 'O''Hare'. This type
                        // has no SQL Server branch, so the same text runs in both modes.
                        szQueryString = "SELECT * FROM Operator WHERE GUID = '" + oKey.ToString().Replace("'", "''") + "'";
                        oData = COperatorData.Create();
                        break;
                    }

                case DataType.OperatorName:
                    {
                        if (CGlobalSettings.DBTypeSQL)
                        {
                            // In SQL Server mode the procedure's result count goes straight into
                            // nCount. OperatorName is listed in the skip chain inside the try, so
                            // szQueryString is never run for it in this mode.
                            nCount = ExecuteProcedure("NET_GetOperatorFieldforUser", oKey.ToString(), ref oDataSet, 255);
                        }
                        else
                        {
                            szQueryString = "SELECT * FROM Operator WHERE UserName = '" + oKey.ToString().Replace("'", "''") + "'";
                        }
                        oData = COperatorData.Create();
                        break;
                    }
                case DataType.TimeWindow:
                    {
                        if (CGlobalSettings.DBTypeSQL)
                        {
                            // The OLE DB query below renames GUID to KeyValue, presumably the
                            // column name the loader reads, so the SQL Server procedure output is
                            // expected to use the same column names.
                            nCount = ExecuteProcedure("NET_GetTimeWindowInfo", oKey.ToString(), ref oDataSet, 100);
                        }
                        else
                        {
                            szQueryString = " SELECT GUID as KeyValue,Name,StartTime as StartTime,StopTime,Status,Type,Description,DayOfWeek FROM TimeWindows WHERE GUID = '" + oKey.ToString().Replace("'", "''") + "'";
                        }
                        oData = CTimeWindowData.Create();
                        break;
                    }

                case DataType.History:
                    {
                        if (CGlobalSettings.DBTypeSQL)
                        {
                            nCount = ExecuteProcedure("NET_GetHistoryInfo", oKey.ToString(), ref oDataSet, 255);
                        }
                        else
                        {
                            // The RIGHT JOIN keeps a History row even when no Panel matches its
                            // PanelGUID. In that case PanelType comes back as null rather than the
                            // row being lost.
                            szQueryString = "SELECT History.*, History.GUID as KeyValue, Panel.PanelType FROM Panel RIGHT JOIN History ON Panel.GUID = History.PanelGUID WHERE History.GUID = '" + oKey.ToString().Replace("'", "''") + "'";
                        }
                        oData = CHistoryData.Create();
                        break;
                    }

                case DataType.Account:
                    {
                        if (CGlobalSettings.DBTypeSQL)
                        {
                            nCount = ExecuteProcedure("NET_GetPanelAccountRecord", oKey.ToString(), ref oDataSet, 255);
                        }
                        else
                        {
                            // The INNER JOIN to PanelTypes means a panel whose PanelType has no
                            // matching PanelTypeID returns no rows, which leads to
                            // NoRecordException. WorkList and the type-2 PanelNotes entry are LEFT
                            // joined, so their columns may be null.
                            szQueryString = "SELECT Panel.*, PanelTypes.PanelSource, PanelTypes.Name AS Type, "
                            + "WorkList.GUID AS WorkListGUID, WorkList.TimeWindowGUID, WorkList.ProcessDate, "
                            + "WorkList.Priority, WorkList.ActionMask, WorkList.Status, PanelNotes.Memo "
                            + "FROM ((Panel LEFT JOIN WorkList ON Panel.GUID = WorkList.PanelGUID) INNER JOIN "
                            + "PanelTypes ON Panel.PanelType = PanelTypes.PanelTypeID) LEFT JOIN PanelNotes ON "
                            + "(Panel.GUID = PanelNotes.PanelGUID AND PanelNotes.NoteTypeID = 2) "
                            + "WHERE (Panel.GUID='" + oKey.ToString().Replace("'", "''") + "');";
                        }
                        oData = CAccountData.Create();
                        break;
                    }

                case DataType.Activity:
                    {
                        if (CGlobalSettings.DBTypeSQL)
                        {
                            // Activity is one of the types listed in the skip chain inside the
                            // try. The filled oDataSet passes straight to the zero-row check and
                            // LoadData.
                            nCount = ExecuteProcedure("NET_GetActivityInfo", oKey.ToString(), ref oDataSet, 255);
                        }
                        else
                        {
                            szQueryString = "SELECT * FROM Activity WHERE GUID = '" + oKey.ToString().Replace("'", "''") + "'";
                        }
                        oData = CActivityData.Create();
                        break;
                    }
                case DataType.SystemNotes:
                    {
                        // The key must be an ArrayList with at least two entries: index 0 is the
                        // panel GUID and index 1 is the note type. Any other key object fails this
                        // cast before the try block.
                        ArrayList arrKeys = (ArrayList)oKey;

                        if (CGlobalSettings.DBTypeSQL)
                        {
                            // This replaces the shared m_oSQLServerCommand and
                            // m_oSQLServerDataAdapter fields with new objects bound to the stored
                            // procedure. Later text queries still work on them, because the
                            // generic path resets CommandType to Text and CommandText before each
                            // fill.
                            m_oSQLServerCommand = new SqlCommand("NET_GetPanelNotes", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                            m_oSQLServerCommand.Parameters.Add("@guid", SqlDbType.NVarChar, 255).Value = arrKeys[0].ToString();
                            m_oSQLServerCommand.Parameters.Add("@noteid", SqlDbType.NVarChar, 100).Value = arrKeys[1].ToString();
                            m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                            nCount = m_oSQLServerDataAdapter.Fill(oDataSet);
                        }
                        else
                        {
                            // The note type is converted to a number and is not quoted. For
                            // example, keys {"abc", 2} give PanelGUID = 'abc' AND NoteTypeID = 2.
                            // A non-numeric second key throws here, outside the try.
                            szQueryString = "SELECT * FROM PanelNotes WHERE PanelGUID = '" + arrKeys[0].ToString().Replace("'", "''") + "' AND NoteTypeID = " + Convert.ToInt64(arrKeys[1]) + ";";
                        }
                        oData = CSystemNotesData.Create();
                        break;
                    }

                case DataType.Links:
                    {
                        ArrayList arrKeys = (ArrayList)oKey;

                        if (CGlobalSettings.DBTypeSQL)
                        {
                            // With exactly one key only the caption is matched. With two or more
                            // keys, index 1 also restricts the OperatorGUID, and any further
                            // entries are ignored. Links is not in the skip chain, so in SQL
                            // Server mode this text query runs through the shared command.
                            if (arrKeys.Count == 1)
                            {
                                // The N prefix makes SQL Server treat the caption as a Unicode
                                // literal. The OLE DB branch below builds the same statement
                                // without it.
                                szQueryString = "SELECT * FROM OperatorLinks WHERE Caption = N'" + arrKeys[0].ToString().Replace("'", "''") + "'";
                            }
                            else
                            {
                                szQueryString = "SELECT * FROM OperatorLinks WHERE Caption = N'" + arrKeys[0].ToString().Replace("'", "''") + "' AND OperatorGUID = '" + arrKeys[1].ToString().Replace("'", "''") + "'";
                            }
                        }
                        else
                        {
                            if (arrKeys.Count == 1)
                            {
                                szQueryString = "SELECT * FROM OperatorLinks WHERE Caption = '" + arrKeys[0].ToString().Replace("'", "''") + "'";
                            }
                            else
                            {
                                szQueryString = "SELECT * FROM OperatorLinks WHERE Caption = '" + arrKeys[0].ToString().Replace("'", "''") + "' AND OperatorGUID = '" + arrKeys[1].ToString().Replace("'", "''") + "'";
                            }
                        }
                        oData = CLinksData.Create();
                        break;
                    }

                case DataType.Enterprise:
                    {
                        // Convert.ToInt64 makes the key appear as a bare number. For example, a
                        // key of 42 gives EntId= 42, and a non-numeric key throws before the try.
                        szQueryString = "SELECT * FROM Enterprise WHERE EntId= " + Convert.ToInt64(oKey);
                        oData = CEnterpriseData.Create();
                        break;
                    }
                case DataType.EnterpriseAccounts:
                    {
                        // Unlike the Account query, this one LEFT joins PanelTypes and joins
                        // PanelNotes on PanelGUID alone, without a note-type filter. The key's
                        // text is appended as-is after the joins, so the caller supplies the rest
                        // of the statement, and only the first returned row is loaded.
                        szQueryString = "SELECT Panel.*, PanelTypes.PanelSource, PanelTypes.Name AS Type, "
                        + "WorkList.GUID AS WorkListGUID, WorkList.TimeWindowGUID, WorkList.ProcessDate, "
                        + "WorkList.Priority, WorkList.ActionMask, WorkList.Status, PanelNotes.Memo "
                        + "FROM ((Panel LEFT JOIN WorkList ON Panel.GUID = WorkList.PanelGUID) LEFT JOIN "
                        + "PanelTypes ON Panel.PanelType = PanelTypes.PanelTypeID) LEFT JOIN PanelNotes "
                        + "ON Panel.GUID = PanelNotes.PanelGUID "
                        + oKey.ToString();
                        oData = CAccountData.Create();
                        break;
                    }
                case DataType.User:
                    {
                        // The key's text is appended directly after the table name, so the caller
                        // passes the remaining clause. LoadData at the end reads only the first
                        // row of whatever comes back.
                        szQueryString = "SELECT * FROM Users " + oKey.ToString();
                        oData = CUserData.Create();
                        break;
                    }
                case DataType.User_UserGrp:
                    {
                        // The same table and data class as the UserGroup case further down. Both
                        // append the caller's clause text unchanged.
                        szQueryString = "SELECT * FROM UserGroup " + oKey.ToString();
                        oData = CUserGroupData.Create();
                        break;
                    }
                case DataType.Holiday:
                    {
                        szQueryString = "SELECT * FROM Holiday " + oKey.ToString();
                        oData = CHolidayData.Create();
                        break;
                    }
                case DataType.Schedule:
                    {
                        // The key is converted with Convert.ToInt64, so it is written as a number
                        // and not quoted.
                        szQueryString = "SELECT * FROM Schedule WHERE SkdId =  " + Convert.ToInt64(oKey);
                        oData = CScheduleData.Create();
                        break;
                    }
                case DataType.UserGroup:
                    {
                        szQueryString = "SELECT * FROM UserGroup " + oKey.ToString();
                        oData = CUserGroupData.Create();
                        break;
                    }
                case DataType.PnlActs:
                    {
                        if (CGlobalSettings.DBTypeSQL)
                        {
                            nCount = ExecuteProcedure("NET_GetPanelAccounts", oKey.ToString(), ref oDataSet, 255);
                        }
                        else
                        {
                            // Only rows with AreaNumber 1 are selected. The SQL Server procedure
                            // receives just the panel key, so any area filtering in that mode
                            // happens on the server side.
                            szQueryString = "SELECT * FROM tPnlActs Where AreaNumber = 1 AND PanelGUID =  '" + oKey.ToString().Replace("'", "''") + "'";
                        }
                        oData = CPnlAcctsData.Create();
                        break;
                    }
                case DataType.PnlActsWithNullForB465:
                    {
                        if (CGlobalSettings.DBTypeSQL)
                        {
                            // This fetches exactly what PnlActs fetches. The only difference is
                            // the data object prepared below.
                            nCount = ExecuteProcedure("NET_GetPanelAccounts", oKey.ToString(), ref oDataSet, 255);
                        }
                        else
                        {
                            szQueryString = "SELECT * FROM tPnlActs Where AreaNumber = 1 AND PanelGUID =  '" + oKey.ToString().Replace("'", "''") + "'";
                        }
                        // AccountID is cleared on the new object here, before LoadData is called
                        // on it at the end of the try block.
                        oData = CPnlAcctsData.Create();
                        ((CPnlAcctsData)(oData)).AccountID = string.Empty;
                        break;
                    }
                case DataType.PanelByName:
                    {
                        ArrayList arrKeys = (ArrayList)oKey;
                        // Keys are index 0, the panel name, and index 1, the category. Both are
                        // quote-escaped, the second through EscapeSqlText. The query returns the
                        // panel GUID, its PIF data file and any linked WorkList GUID.
                        szQueryString = "SELECT Panel.GUID, PIFDataFile, WorkList.GUID AS WorkListGUID "
                        + "FROM (Panel LEFT JOIN WorkList ON Panel.GUID = WorkList.PanelGUID) "
                        + "where Name = '" + arrKeys[0].ToString().Replace("'", "''") + "' AND Category = '" + EscapeSqlText(arrKeys[1]) + "'";
                        oData = CPanelSelectedFieldsData.Create();
                        break;
                    }

                case DataType.UOM_PanelSettings:
                    {
                        szQueryString = "SELECT * FROM UOM_PnlSettings WHERE GUID = '" + oKey.ToString().Replace("'", "''") + "'";
                        oData = CUOMData.Create();
                        break;
                    }
                case DataType.tblVersion:
                    {
                        szQueryString = "SELECT * FROM tblVersion";
                        oData = CVersionData.Create();
                        break;
                    }
                case DataType.tblActivityLogSize:
                    {
                        // This type always uses the SQL Server command, whatever DBTypeSQL says.
                        // The table name is passed as a procedure parameter, and the type is in
                        // the skip chain so the fill is not repeated.
                        m_oSQLServerCommand = new SqlCommand("NET_GetAllFields", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerCommand.Parameters.Add("@tablename", SqlDbType.NVarChar, 100).Value = "tblActivityLogSize";

                        m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                        nCount = m_oSQLServerDataAdapter.Fill(oDataSet);

                        oData = CActivityLogSize.Create();
                        break;
                    }
                case DataType.LockPanel:
                    {
                        // The key must be a CLockPanel instance. Only its PanelGUID is used, and a
                        // new CLockPanel is created to receive the loaded row.
                        CLockPanel oLockPanel = (CLockPanel)oKey;
                        szQueryString = "Select * from LockPanel where PanelGUID ='" + EscapeSqlText(oLockPanel.PanelGUID) + "'";
                        oData = CLockPanel.Create();
                        break;
                    }
                case DataType.UnlockPanel:
                    {
                        CUnlockPanel oUnLockPanel = (CUnlockPanel)oKey;
                        szQueryString = "Select * from UnlockPanel where PanelGUID ='" + EscapeSqlText(oUnLockPanel.PanelGUID) + "'";
                        oData = CUnlockPanel.Create();
                        break;
                    }
                case DataType.DefaultDat:
                    {
                        CDefaultDat oDefaultDat = (CDefaultDat)oKey;
                        // PIFDataFile is quote-escaped, while PanelTypeID is appended as its plain
                        // text value without quotes.
                        szQueryString = "Select * from DefaultDAT where PIFDATAFILE = '" + EscapeSqlText(oDefaultDat.PIFDataFile) + "' and PanelTypeID=" + oDefaultDat.PanelTypeID;
                        oData = CDefaultDat.Create();
                        break;
                    }
                case DataType.LocalFirmwares:
                    {
                        // here key value is GUID .. we have to select MASK and GroupId from Module_details table;
                        szQueryString = "select l.*,m.* from localfirmwares l,Module_Details m where GroupID=Module_ID and GUID =  '" + oKey.ToString().Replace("'", "''") + "'";
                        // The result is loaded into a CFirmwareData from the first row of the
                        // joined localfirmwares and Module_Details result.
                        oData = CFirmwareData.Create();
                        break;
                    }
                case DataType.PanelModemData:
                    {
                        // No data object is created. After the zero-row check, the first DataRow
                        // is returned as it is.
                        szQueryString = "Select * from ModemGroup where GroupId =  '" + oKey.ToString().Replace("'", "''") + "'";
                        break;
                    }
                case DataType.CustomText:
                    {
                        szQueryString = "Select CustomText1,CustomText2,CustomText3 from CustomTextDetails";
                        // The key is ignored and the query has no filter, so LoadData takes the
                        // first row of CustomTextDetails.
                        oData = ReportsCustomText.Create();
                        break;
                    }
                case DataType.PanelCellularData:
                    {
                        // This always runs as a SQL Server stored procedure and returns from
                        // inside the switch. An empty result gives null instead of
                        // NoRecordException, and ADO.NET errors are not wrapped as
                        // DBChangeFailedException.
                        m_oSQLServerCommand = new SqlCommand("NET_GetPanelCellularData", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerCommand.Parameters.Add("@guid", SqlDbType.NVarChar, 38).Value = Convert.ToString(oKey);
                        m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                        nCount = m_oSQLServerDataAdapter.Fill(oDataSet);
                        if ((oDataSet != null) && (oDataSet.Tables[0] != null) && (oDataSet.Tables[0].Rows != null) && (oDataSet.Tables[0].Rows.Count > 0))
                        {
                            return oDataSet.Tables[0];
                        }
                        else
                        {
                            return null;
                        }
                    }
                case DataType.AccountPanelMapping:
                    {
                        // Same pattern as PanelCellularData: the key is converted to text, at most
                        // 38 characters, as the account GUID. The whole first table is returned
                        // when it has rows, or null otherwise.
                        m_oSQLServerCommand = new SqlCommand("NET_GETAccountPanelMapping", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerCommand.Parameters.Add("@AccountGUID", SqlDbType.NVarChar, 38).Value = Convert.ToString(oKey);
                        m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                        nCount = m_oSQLServerDataAdapter.Fill(oDataSet);
                        if ((oDataSet != null) && (oDataSet.Tables[0] != null) && (oDataSet.Tables[0].Rows != null) && (oDataSet.Tables[0].Rows.Count > 0))
                        {
                            return oDataSet.Tables[0];
                        }
                        else
                        {
                            return null;
                        }
                    }
                case DataType.GetLoggedUserAuthorityLevel:
                    {
                        // Unlike the two cases above, this returns only the first DataRow of the
                        // result. An empty result returns null.
                        m_oSQLServerCommand = new SqlCommand("NET_GetLoggedUserAuthorityLevel", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerCommand.Parameters.Add("@GUID", SqlDbType.NVarChar, 50).Value = oKey.ToString();
                        m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                        nCount = m_oSQLServerDataAdapter.Fill(oDataSet);
                        if ((oDataSet != null) && (oDataSet.Tables[0] != null) && (oDataSet.Tables[0].Rows != null) && (oDataSet.Tables[0].Rows.Count > 0))
                        {
                            return oDataSet.Tables[0].Rows[0];
                        }
                        return null;

                    }
                case DataType.GetAuthorityLevels:
                    {
                        // The key is ignored. The query reads SettingName and MinLevel for a fixed
                        // set of tSecurity IDs, and the whole table is returned after the zero-row
                        // check.
                        szQueryString = "Select " + "SettingName" + ", " + "MinLevel" + " from tSecurity Where " + "ID" + " in (" + "36,40,43,44,45,46,6" + ")";
                        break;
                    }
                case DataType.GetAuthLevelForOperatorGUID:
                    {
                        // The result is a single scalar. Both database paths turn it into the
                        // first column of the first row as a string, or the int -1 when no row
                        // comes back.
                        szQueryString = "select AuthorityLevel from Operator where GUID= '" + oKey.ToString().Replace("'", "''") + "'";
                        break;
                    }

                case DataType.PanelType:
                    {
                        // This is handled like GetAuthLevelForOperatorGUID: a string value, or -1
                        // when the panel GUID matches nothing.
                        szQueryString = "Select PanelType from Panel Where GUID = '" + oKey.ToString().Replace("'", "''") + "'";
                        break;
                    }
                case DataType.GetModuleDetailID:
                    {
                        ArrayList arrKeys = (ArrayList)oKey;
                        // The key is an ArrayList with the firmware type at index 0 and the
                        // sub-type at index 1. The first Module_ID found is returned as a string,
                        // or -1.
                        szQueryString = "Select Module_ID from Module_Details Where Firmware_Type = '" + arrKeys[0].ToString().Replace("'", "''") + "' AND Firmware_Sub_Type = '" + arrKeys[1].ToString().Replace("'", "''") + "'";
                        break;
                    }
                case DataType.GetModuleDetailsForGivenID:
                    {
                        // The key is compared as a quoted string, and the first matching
                        // Module_Details row is returned as a DataRow.
                        szQueryString = "Select * from Module_Details Where Module_ID = '" + oKey.ToString().Replace("'", "''") + "'";
                        break;
                    }
                case DataType.GetPanelType:
                    {
                        // Convert.ToInt32 writes the key as a bare integer. The first paneltypes
                        // row is returned as a DataRow.
                        szQueryString = "select * from paneltypes where paneltypeid= " + Convert.ToInt32(oKey);
                        break;
                    }
                case DataType.OperatorExists:
                    {
                        // TOP 1 limits the result to a single row. A missing operator therefore
                        // raises NoRecordException, and an existing one returns that row.
                        szQueryString = "SELECT TOP 1 [GUID] AS OperatorGUID FROM Operator WHERE GUID = '" + oKey.ToString().Replace("'", "''") + "'";
                        break;
                    }
                case DataType.CIAMOperator:
                    {
                        // The first table is returned with UserName and Password for the operator
                        // whose CIAMGlobalGUID matches the key.
                        szQueryString = "SELECT TOP 1 UserName,Password FROM Operator WHERE CIAMGlobalGUID = '" + oKey.ToString().Replace("'", "''") + "'";
                        break;
                    }
                case DataType.GetPanelNameByGuid:
                    {
                        // Returns the panel's Name and ProductID as the first DataRow of the
                        // result.
                        szQueryString = "Select " + "Name" + ", "+ "ProductID" + " from Panel Where GUID = '" + oKey.ToString().Replace("'", "''") + "'";
                        break;
                    }

            }
            try
            {
                // In OLE DB mode every type that reaches this point runs szQueryString through the
                // shared OLE DB command and adapter. The three scalar types then return before the
                // zero-row check.
                if (!CGlobalSettings.DBTypeSQL)
                {
                    m_oOleDbServerCommand.CommandType = CommandType.Text;
                    m_oOleDbServerCommand.CommandText = szQueryString;
                    m_oOleDbServerDataAdapter.SelectCommand = m_oOleDbServerCommand;
                    m_oOleDbServerDataAdapter.SelectCommand.ExecuteNonQuery();
                    nCount = m_oOleDbServerDataAdapter.Fill(oDataSet);
                    // For these three types an empty result returns the int -1, not
                    // NoRecordException. The caller therefore gets either a string or an int.
                    if (eDataType == DataType.GetAuthLevelForOperatorGUID || eDataType == DataType.PanelType || eDataType == DataType.GetModuleDetailID)
                    {
                        if (oDataSet.Tables.Count > 0 && oDataSet.Tables[0].Rows.Count > 0)
                        {
                            return oDataSet.Tables[0].Rows[0][0].ToString();
                        }
                        return -1;
                    }

                }
                else
                {

                    // The chain lists every type that still needs its own handling here in SQL
                    // Server mode. The first nine, from PnlActsWithNullForB465 to
                    // tblActivityLogSize, were already filled inside the switch and skip any
                    // execution. The last three get a new adapter and return a scalar. Every other
                    // type falls to the innermost block.
                    if (eDataType != DataType.PnlActsWithNullForB465)
                    {
                        if (eDataType != DataType.PnlActs)
                        {
                            if (eDataType != DataType.Account)
                            {
                                if (eDataType != DataType.OperatorName)
                                {
                                    if (eDataType != DataType.Activity)
                                    {
                                        if (eDataType != DataType.History)
                                        {
                                            if (eDataType != DataType.TimeWindow)
                                            {
                                                if (eDataType != DataType.SystemNotes)
                                                {
                                                    if (eDataType != DataType.tblActivityLogSize)
                                                    {
                                                        if (eDataType != DataType.GetAuthLevelForOperatorGUID)
                                                        {
                                                            if (eDataType != DataType.PanelType)
                                                            {
                                                                if (eDataType != DataType.GetModuleDetailID)
                                                                {
                                                                    // The generic path reuses the shared adapter and
                                                                    // points its SelectCommand at the shared command,
                                                                    // which now holds this type's text query.
                                                                    m_oSQLServerCommand.CommandType = CommandType.Text;
                                                                    m_oSQLServerCommand.CommandText = szQueryString;
                                                                    m_oSQLServerDataAdapter.SelectCommand = m_oSQLServerCommand;
                                                                    nCount = m_oSQLServerDataAdapter.Fill(oDataSet);
                                                                }
                                                                else
                                                                {
                                                                    m_oSQLServerCommand.CommandType = CommandType.Text;
                                                                    m_oSQLServerCommand.CommandText = szQueryString;
                                                                    // A new adapter wraps the shared command. The first
                                                                    // column of the first row is returned as a string,
                                                                    // or -1 when nothing comes back, which bypasses the
                                                                    // zero-row exception.
                                                                    m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                                                                    nCount = m_oSQLServerDataAdapter.Fill(oDataSet);

                                                                    if (oDataSet != null && oDataSet.Tables[0] != null && oDataSet.Tables[0].Rows != null && oDataSet.Tables[0].Rows.Count > 0)
                                                                    {
                                                                        return oDataSet.Tables[0].Rows[0][0].ToString();
                                                                    }
                                                                    else
                                                                    {
                                                                        return -1;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // This is the PanelType branch. It builds and
                                                                // returns its result the same way as the
                                                                // GetModuleDetailID branch above.
                                                                m_oSQLServerCommand.CommandType = CommandType.Text;
                                                                m_oSQLServerCommand.CommandText = szQueryString;
                                                                m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                                                                nCount = m_oSQLServerDataAdapter.Fill(oDataSet);
                                                                
                                                                if (oDataSet != null && oDataSet.Tables[0] != null && oDataSet.Tables[0].Rows != null && oDataSet.Tables[0].Rows.Count > 0)
                                                                {
                                                                    return oDataSet.Tables[0].Rows[0][0].ToString();
                                                                }
                                                                else
                                                                {
                                                                    return -1;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // This is the GetAuthLevelForOperatorGUID branch. It
                                                            // returns the authority level as a string, or -1
                                                            // when no operator row matches.
                                                            m_oSQLServerCommand.CommandType = CommandType.Text;
                                                            m_oSQLServerCommand.CommandText = szQueryString;
                                                            m_oSQLServerDataAdapter = new SqlDataAdapter(m_oSQLServerCommand);
                                                            nCount = m_oSQLServerDataAdapter.Fill(oDataSet);

                                                            if (oDataSet != null && oDataSet.Tables[0] != null && oDataSet.Tables[0].Rows != null && oDataSet.Tables[0].Rows.Count > 0)
                                                            {
                                                                return oDataSet.Tables[0].Rows[0][0].ToString();
                                                            }
                                                            else
                                                            {
                                                                return -1;
                                                            }
                                                        }
                                                    }

                                                }

                                            }

                                        }

                                    }
                                }
                            }
                        }
                    }

                }


                // This covers both database paths and every type that has not returned yet. A fill
                // that yielded zero rows becomes NoRecordException with the localized
                // R5M_EXCEPTION_3 text.
                if (nCount == 0)
                {
                    throw new NoRecordException(m_oResourceManger.GetResourceString("R5M_EXCEPTION_3", "No records found in the database."));
                }

                // These types create no data object, so the first row is returned directly and any
                // further rows are dropped.
                if ((eDataType == DataType.PanelModemData) || (eDataType == DataType.GetModuleDetailsForGivenID) || (eDataType == DataType.GetPanelType)
                    || (eDataType == DataType.GetPanelNameByGuid))
                {
                    return oDataSet.Tables[0].Rows[0];
                }
                if (eDataType == DataType.OperatorExists)
                {
                    return oDataSet.Tables[0].Rows[0];
                }
                // These two types return the whole first table, so the caller sees every matching
                // row.
                if (eDataType == DataType.GetAuthorityLevels || eDataType == DataType.CIAMOperator)
                {
                    return oDataSet.Tables[0];
                }
                
                // Every remaining type has an IData object from the switch. It is populated from
                // the first row only, and extra rows from clause-based keys such as User or
                // Holiday are ignored.
                oData.LoadData(oDataSet.Tables[0].Rows[0]);

                return oData;
            }
            catch (Exception oE)
            {
                // The NoRecordException thrown above is caught here and rethrown as a new
                // NoRecordException with the same localized message.
                if (oE is NoRecordException)
                {
                    throw new NoRecordException(m_oResourceManger.GetResourceString("R5M_EXCEPTION_3", "No records found in the database."));
                }
                else
                {
                    // Any other failure inside the try, from a bad query to an index error on an
                    // empty table, is wrapped as DBChangeFailedException. The original exception
                    // is kept as the inner exception.
                    throw new DBChangeFailedException(m_oResourceManger.GetResourceString("R5M_EXCEPTION_15", "Database change failed."), oE);
                }
            }
        }

        /// <summary>
        /// Doubles single quotes so the value can be placed inside a quoted SQL literal.
        /// </summary>
        /// <param name="oValue">value</param>
        /// <returns></returns>
        private static string EscapeSqlText(object oValue)
        {
            // Convert.ToString turns null into an empty string, so a null value yields an empty
            // literal rather than an exception. For example, the value O'Neil becomes O''Neil.
            return Convert.ToString(oValue).Replace("'", "''");
        }
    }
}
