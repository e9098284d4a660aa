/*
 * Writes one record of a chosen kind back to the database, on SQL Server or on the other engine
 * used when CGlobalSettings.DBTypeSQL is false, through the SetRecord entry point and a
 * quote-doubling helper. SetRecord switches on the DataType and casts the boxed record to the
 * matching data class. Each case then prepares a stored-procedure command in the shared
 * m_oSQLServerCommand field, an UPDATE statement in a local string, or both. A common tail runs
 * the work. The modem case goes to ExecuteNonQueryLocal, the non-SQL Server path passes the string
 * to ExecuteNonQuery, and the SQL Server path executes m_oSQLServerCommand. On that path the
 * string becomes the command text for every type not on a fixed list of stored-procedure types.
 * The command field and its connection are shared with the rest of the class, so each case either
 * builds a new command or relies on the one already stored there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Timers;
using System.Windows.Forms;

using RAMV.GlobalSettings;
using RAMV.DataStorage;
using RAMV.DataBaseManager;
using RAMV.Encryption;
using RAMV.ExceptionHandler;
using RAMV.ResourceHandler;
using RAMV.RAMVTypeLib;



namespace RAMV.DataBaseManager
{
    public partial class CDatabaseManager
    {
        /// <summary>
        /// The return value is a row count only on the SQL Server branch. The modem path, the
        /// non-SQL Server path and the early exit for unsupported panel types all return 0. oRecord
        /// must be the exact type each case casts to, or the direct cast throws
        /// InvalidCastException before any database work starts. A null oRecord passes the casts.
        /// It then fails at the first member access, except in the cases that check Data for null.
        /// </summary>
        public int SetRecord(DataType eDataType, object oRecord)
        {
            // Stays 0 unless the SQL Server tail calls ExecuteNonQuery on the command.
            int iNumResults = 0;
            // Only the PanelModemData case sets this. It sends the statement to
            // ExecuteNonQueryLocal whatever DBTypeSQL says.
            bool bModem = false;
            // Starts empty. Cases that only build a stored procedure, or build nothing, leave it
            // empty, and the tail still hands it on whenever the chosen path uses text.
            string strSql = "";

            switch (eDataType)
            {
                case DataType.Operator:
                    {
                        // A new CCrypt is stored in the m_oEncryption field on every Operator
                        // update. Both branches below call EncryptString on it, so the stored
                        // password is the encrypted form, not Data.Password itself.
                        m_oEncryption = new CCrypt();
                        COperatorData Data = (COperatorData)oRecord;

                        if (CGlobalSettings.DBTypeSQL)
                        {
                            // The new command replaces whatever m_oSQLServerCommand held. Operator
                            // is on the tail's exclusion list, so the procedure name and
                            // parameters set here run unchanged.
                            m_oSQLServerCommand = new SqlCommand("NET_UpdateOperatorList", m_oSQLServerConnection);
                            // Every stored-procedure command built in this method gets
                            // DBCommandTimeout. The few commands created with the parameterless
                            // constructor keep the ADO.NET default timeout.
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                            // Set SQL Parameters
                            m_oSQLServerCommand.Parameters.Add("@name", SqlDbType.NVarChar, 20).Value = Data.Name;
                            m_oSQLServerCommand.Parameters.Add("@description", SqlDbType.NVarChar, 4000).Value = Data.Description;
                            m_oSQLServerCommand.Parameters.Add("@address", SqlDbType.NVarChar, 100).Value = Data.Address;
                            m_oSQLServerCommand.Parameters.Add("@city", SqlDbType.NVarChar, 20).Value = Data.City;
                            m_oSQLServerCommand.Parameters.Add("@state", SqlDbType.NVarChar, 20).Value = Data.State;
                            m_oSQLServerCommand.Parameters.Add("@zipcode", SqlDbType.NVarChar, 15).Value = Data.ZipCode;
                            m_oSQLServerCommand.Parameters.Add("@username", SqlDbType.NVarChar, 25).Value = Data.UserName;
                            m_oSQLServerCommand.Parameters.Add("@password", SqlDbType.NVarChar, 50).Value = m_oEncryption.EncryptString(Data.Password);
                            m_oSQLServerCommand.Parameters.Add("@lastmodified", SqlDbType.DateTime).Value = Data.LastModified;
                            m_oSQLServerCommand.Parameters.Add("@note", SqlDbType.NVarChar, 4000).Value = Data.Note;
                            m_oSQLServerCommand.Parameters.Add("@phone", SqlDbType.NVarChar, 32).Value = Data.Phone;
                            m_oSQLServerCommand.Parameters.Add("@authoritylevel", SqlDbType.SmallInt).Value = Data.AuthorityLevel;
                            m_oSQLServerCommand.Parameters.Add("@langid", SqlDbType.Int).Value = Data.Language;
                            m_oSQLServerCommand.Parameters.Add("@checksum", SqlDbType.NVarChar, 4000).Value = Data.CheckSum;
                            m_oSQLServerCommand.Parameters.Add("@guid", SqlDbType.NVarChar, 38).Value = Data.GUID;
                            m_oSQLServerCommand.Parameters.Add("@defaultView", SqlDbType.Int).Value = Data.DefaultViewer;
                            // The Bit parameter takes the bool directly. The text branch below
                            // concatenates the same bool, which renders as True or False.
                            m_oSQLServerCommand.Parameters.Add("@hideIntroPages", SqlDbType.Bit).Value = Data.HideIntroPagesInAssistant;
                        }
                        else
                        {
                            // Text path: string values have their single quotes doubled so they
                            // stay inside the quoted literal. Numbers are written unquoted, and
                            // dates go through DATE_FORMATTER.
                            strSql = "UPDATE Operator ";
                            strSql += "Set Operator.Name = '" + Data.Name.Replace("'", "''") + "', ";
                            strSql += "Operator.Description = '" + Data.Description.Replace("'", "''") + "', ";
                            strSql += "Operator.Address = '" + Data.Address.Replace("'", "''") + "', ";
                            strSql += "Operator.City = '" + Data.City.Replace("'", "''") + "', ";
                            strSql += "Operator.State = '" + Data.State.Replace("'", "''") + "', ";
                            strSql += "Operator.ZipCode = '" + Data.ZipCode.Replace("'", "''") + "', ";
                            strSql += "Operator.UserName = '" + Data.UserName.Replace("'", "''") + "', ";
                            // Quotes are doubled in the encrypted text, because that text, not the
                            // plain password, ends up inside the literal.
                            strSql += "Operator.Password = '" + m_oEncryption.EncryptString(Data.Password).Replace("'", "''") + "', ";
                            strSql += "Operator.LastModified = '" + Data.LastModified.ToString(DATE_FORMATTER) + "', ";
                            // The column here is named Notes, while the stored procedure takes the
                            // same value as @note.
                            strSql += "Operator.Notes = '" + Data.Note.Replace("'", "''") + "', ";
                            strSql += "Operator.Phone = '" + Data.Phone.Replace("'", "''") + "', ";
                            strSql += "Operator.AuthorityLevel = " + Data.AuthorityLevel.ToString() + ", ";
                            strSql += "Operator.LangID = " + Data.Language.ToString() + ", ";
                            // The DefaultViewer property is stored in the DefaultPanelViewerID
                            // column. Being an unquoted concatenation, it must render as a number.
                            strSql += "Operator.DefaultPanelViewerID = " + Data.DefaultViewer + ", ";
                            strSql += "Operator.CheckSum = '" + Data.CheckSum.Replace("'", "''") + "', ";
                            strSql += "Operator.HideIntroPages = " + Data.HideIntroPagesInAssistant + " ";
                            // GUID alone selects the row, and every other listed column is
                            // overwritten from Data.
                            strSql += "WHERE GUID = '" + Data.GUID + "'";
                        }
                    }
                    break;

                case DataType.TimeWindow:
                    {
                        CTimeWindowData Data = (CTimeWindowData)oRecord;

                        if (CGlobalSettings.DBTypeSQL)
                        {
                            // For time windows, the parameter setup sits in
                            // FillTimeWindowParameters, which gets both the command and the record
                            // by ref. The text path below lists its columns explicitly.
                            m_oSQLServerCommand = new SqlCommand("NET_UpdateTimeWindow", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                            FillTimeWindowParameters(ref m_oSQLServerCommand, ref Data);
                        }
                        else
                        {
                            strSql = "UPDATE TimeWindows ";
                            strSql += "Set TimeWindows.Name = '" + Data.WindowName.Replace("'", "''") + "', ";
                            strSql += "TimeWindows.Description = '" + Data.Description.Replace("'", "''") + "', ";
                            // StartTime and EndTime are both formatted with TIME_FORMATTER, and
                            // EndTime goes into the StopTime column.
                            strSql += "TimeWindows.StartTime = '" + Data.StartTime.ToString(TIME_FORMATTER) + "', ";
                            strSql += "TimeWindows.StopTime = '" + Data.EndTime.ToString(TIME_FORMATTER) + "', ";
                            // Type, Status and DayOfWeek are written as quoted text from ToString,
                            // so each column receives whatever string form those members produce.
                            strSql += "TimeWindows.Type = '" + Data.Type.ToString() + "', ";
                            strSql += "TimeWindows.Status = '" + Data.Status.ToString() + "', ";
                            strSql += "TimeWindows.DayOfWeek = '" + Data.DayOfWeek.ToString() + "' ";
                            strSql += "WHERE GUID = '" + Data.GUID + "'";
                        }
                    }
                    break;

                case DataType.Account:
                    {
                        CAccountData Data = (CAccountData)oRecord;
                        // Each of the three timestamps is checked by CUtility.ValidateDateTime
                        // against the format string fetched under the 12-hour preference key.
                        // Below, only whether the result is empty matters.
                        string strLastSend = CUtility.ValidateDateTime(Data.LastSend, m_oResourceManger.GetResourceString("STRID_DATEFORMAT_PREFERENCE_12HR", "MM/dd/yyyy hh:mm:ss tt"));
                        string strLastRecieve = CUtility.ValidateDateTime(Data.LastRecieve, m_oResourceManger.GetResourceString("STRID_DATEFORMAT_PREFERENCE_12HR", "MM/dd/yyyy hh:mm:ss tt"));
                        string strLastCommunication = CUtility.ValidateDateTime(Data.LastCommunication, m_oResourceManger.GetResourceString("STRID_DATEFORMAT_PREFERENCE_12HR", "MM/dd/yyyy hh:mm:ss tt"));

                        // An empty validation result becomes the SQL keyword null. Otherwise the
                        // text is rebuilt from the original DateTime with DATE_FORMATTER and
                        // quoted, so the validated string itself is discarded. Example: a valid
                        // LastSend gives Panel.LastSend = '<formatted date>', and an invalid one
                        // gives Panel.LastSend = null.
                        if (strLastSend == "") strLastSend = "null";
                        else strLastSend = "'" + Data.LastSend.ToString(DATE_FORMATTER) + "'";

                        if (strLastRecieve == "") strLastRecieve = "null";
                        else strLastRecieve = "'" + Data.LastRecieve.ToString(DATE_FORMATTER) + "'";

                        if (strLastCommunication == "") strLastCommunication = "null";
                        else strLastCommunication = "'" + Data.LastCommunication.ToString(DATE_FORMATTER) + "'";

                        // These marker strings serve both branches: the text branch embeds them
                        // directly, and the procedure branch only compares them with null.
                        if (CGlobalSettings.DBTypeSQL)
                        {
                            // Account is on the tail's exclusion list, so this procedure runs with
                            // exactly the parameters added here.
                            m_oSQLServerCommand = new SqlCommand("NET_UpdatePanelDetails", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                            // Set SQL Parameters
                            m_oSQLServerCommand.Parameters.Add("@panelname", SqlDbType.NVarChar, 50).Value = Data.Name;
                            m_oSQLServerCommand.Parameters.Add("@description", SqlDbType.NVarChar, 4000).Value = Data.Description;
                            m_oSQLServerCommand.Parameters.Add("@address", SqlDbType.NVarChar, 255).Value = Data.Address;
                            m_oSQLServerCommand.Parameters.Add("@paneltype", SqlDbType.Int).Value = Data.PanelType;
                            m_oSQLServerCommand.Parameters.Add("@Contact", SqlDbType.NVarChar, 50).Value = Data.Contact;
                            m_oSQLServerCommand.Parameters.Add("@dataphone", SqlDbType.NVarChar, 50).Value = Data.DataPhone;
                            m_oSQLServerCommand.Parameters.Add("@accountid", SqlDbType.NVarChar, 255).Value = Data.AccountID;
                            m_oSQLServerCommand.Parameters.Add("@pifdatafile", SqlDbType.NVarChar, 50).Value = Data.PifDataFile;
                            m_oSQLServerCommand.Parameters.Add("@voicephone", SqlDbType.NVarChar, 50).Value = Data.VoicePhone;
                            m_oSQLServerCommand.Parameters.Add("@temppasscode", SqlDbType.NVarChar, 255).Value = Data.TempPassCode;
                            // TwoFishKey is sent only on the stored-procedure path. The text
                            // statement below never writes it.
                            m_oSQLServerCommand.Parameters.Add("@twofishkey", SqlDbType.NVarChar, 50).Value = Data.TwoFishKey;
                            m_oSQLServerCommand.Parameters.Add("@unattendedstatus", SqlDbType.SmallInt).Value = Data.UnattendedStatus;
                            m_oSQLServerCommand.Parameters.Add("@encryptiontype", SqlDbType.SmallInt).Value = Data.EncryptionType;
                            m_oSQLServerCommand.Parameters.Add("@zoneoffset", SqlDbType.SmallInt).Value = Data.ZoneOffset;
                            m_oSQLServerCommand.Parameters.Add("@encryptionKeyID", SqlDbType.SmallInt).Value = Data.EncryptionKey;
                            m_oSQLServerCommand.Parameters.Add("@datalock", SqlDbType.SmallInt).Value = Data.Datalock;
                            m_oSQLServerCommand.Parameters.Add("@lastmodified", SqlDbType.DateTime).Value = Data.LastModified;

                            // The marker from above decides the value. A valid LastSend is passed
                            // as is. Otherwise a fixed placeholder DateTime built here is passed
                            // instead of DBNull, so the procedure always receives a date for these
                            // three parameters.
                            m_oSQLServerCommand.Parameters.Add("@lastsend", SqlDbType.DateTime).Value = (strLastSend != "null" ? (object)Data.LastSend : new DateTime(1899, 1, 1, 0, 0, 0));

                            m_oSQLServerCommand.Parameters.Add("@lastreceive", SqlDbType.DateTime).Value = (strLastRecieve != "null" ? (object)Data.LastRecieve : new DateTime(1899, 1, 1, 0, 0, 0));

                            m_oSQLServerCommand.Parameters.Add("@lastcommunication", SqlDbType.DateTime).Value = (strLastCommunication != "null" ? (object)Data.LastCommunication : new DateTime(1899, 1, 1, 0, 0, 0));

                            m_oSQLServerCommand.Parameters.Add("@isRemoteUserSupported", SqlDbType.Bit).Value = Data.IsRemoteUserSupport;

                            m_oSQLServerCommand.Parameters.Add("@GUID", SqlDbType.NVarChar, 255).Value = Data.GUID;
                        }
                        else
                        {
                            // Text path: unlike the procedure call, the three timestamps use the
                            // null-or-quoted strings prepared above. On this engine an invalid
                            // date is stored as NULL rather than as the placeholder.
                            strSql = "UPDATE Panel "; 
                            strSql += "SET Panel.Name = '" + Data.Name.Replace("'", "''") + "', ";
                            strSql += "Panel.Description = '" + Data.Description.Replace("'", "''") + "', ";
                            strSql += "Panel.Address = '" + Data.Address.Replace("'", "''") + "', ";
                            strSql += "Panel.PanelType = " + Data.PanelType.ToString() + ", ";
                            strSql += "Panel.Contact = '" + Data.Contact.Replace("'", "''") + "', ";
                            strSql += "Panel.Dataphone = '" + Data.DataPhone.Replace("'", "''") + "', ";
                            strSql += "Panel.AccountID = '" + Data.AccountID.Replace("'", "''") + "', ";
                            strSql += "Panel.PIFDataFile = '" + Data.PifDataFile.Replace("'", "''") + "', ";
                            strSql += "Panel.VoicePhone = '" + Data.VoicePhone.Replace("'", "''") + "', ";
                            strSql += "Panel.TempPassCode = '" + Data.TempPassCode.Replace("'", "''") + "', ";
                            strSql += "Panel.UnattendedStatus = " + Data.UnattendedStatus.ToString() + ", ";
                            strSql += "Panel.EncryptionType = " + Data.EncryptionType.ToString() + ", ";
                            strSql += "Panel.ZoneOffset = " + Data.ZoneOffset.ToString() + ", ";
                            strSql += "Panel.EncryptionKeyID = " + Data.EncryptionKey.ToString() + ", ";
                            strSql += "Panel.DatalockID = " + Data.Datalock.ToString() + ", ";
                            strSql += "Panel.LastModified = '" + Data.LastModified.ToString(DATE_FORMATTER) + "', ";
                            strSql += "Panel.LastSend = " + strLastSend + ", ";
                            strSql += "Panel.LastReceive = " + strLastRecieve + ", ";
                            strSql += "Panel.LastCommunication = " + strLastCommunication + ", ";
                            // The bool concatenates as True or False and is written without
                            // quotes.
                            strSql += "Panel.is_remote_user_supported = " + Data.IsRemoteUserSupport + " ";
                            strSql += "WHERE Panel.GUID = '" + Data.GUID + "'";
                        }
                    }
                    break;

                case DataType.AccountWorkList:
                    {
                        // AccountWorkList reuses CAccountData but writes only its work-list
                        // fields, with the panel GUID as the link to the panel.
                        CAccountData Data = (CAccountData)oRecord;

                        if (CGlobalSettings.DBTypeSQL)
                        {
                            m_oSQLServerCommand = new SqlCommand("NET_UpdateAccountWorkList", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                            // Set SQL Parameters
                            m_oSQLServerCommand.Parameters.Add("@wrklistguid", SqlDbType.NVarChar, 255).Value = Data.WorkListGUID;
                            m_oSQLServerCommand.Parameters.Add("@panelguid", SqlDbType.NVarChar, 255).Value = Data.GUID;
                            m_oSQLServerCommand.Parameters.Add("@timewindowguid", SqlDbType.NVarChar, 255).Value = Data.TimeWindowAssignment;
                            // SQL Server datetime accepts only years 1753 through 9999. A process
                            // date outside that range, such as DateTime.MinValue with year 1, is
                            // not sent, and @processdate is then missing from the call.
                            if (Data.WorkListProcessDate.Year >= 1753 && Data.WorkListProcessDate.Year <= 9999)
                            {
                                m_oSQLServerCommand.Parameters.Add("@processdate", SqlDbType.DateTime).Value = Data.WorkListProcessDate;
                            }
                            m_oSQLServerCommand.Parameters.Add("@Priority", SqlDbType.SmallInt).Value = Data.WorkListPriority;
                            m_oSQLServerCommand.Parameters.Add("@actionmask", SqlDbType.Int).Value = Data.PanelSyncOption;
                            m_oSQLServerCommand.Parameters.Add("@status", SqlDbType.SmallInt).Value = Data.WorkListStatus;
                            // @vpnid has no counterpart in the text statement below.
                            m_oSQLServerCommand.Parameters.Add("@vpnid", SqlDbType.NVarChar, 255).Value = Data.VPNID;
                        }
                        else
                        {
                            // Text path: the row is found by PanelGUID, and its own GUID column is
                            // overwritten with Data.WorkListGUID.
                            strSql = "UPDATE WorkList ";
                            strSql += "SET WorkList.GUID= '" + Data.WorkListGUID + "', ";
                            strSql += "WorkList.PanelGUID= '" + Data.GUID + "', ";
                            strSql += "WorkList.TimeWindowGUID= '" + Data.TimeWindowAssignment + "', ";
                            // Same year guard as above. When it fails, the ProcessDate clause and
                            // its trailing comma are both left out, so the column keeps its
                            // current value.
                            if (Data.WorkListProcessDate.Year >= 1753 && Data.WorkListProcessDate.Year <= 9999)
                            {
                                strSql += "WorkList.ProcessDate= '" + Data.WorkListProcessDate.ToString(DATE_FORMATTER) + "', ";
                            }
                            strSql += "WorkList.Priority= " + Data.WorkListPriority + ", ";
                            strSql += "WorkList.ActionMask= " + Data.PanelSyncOption + ", ";
                            // Priority, ActionMask and Status are concatenated unquoted, so they
                            // must render as numbers.
                            strSql += "WorkList.Status= " + Data.WorkListStatus + " ";
                            strSql += "WHERE WorkList.PanelGUID = '" + Data.GUID + "'";
                        }
                    }
                    break;

                case DataType.Lottery:
                    {
                        RAMV.DataStorage.CLottery Data = (RAMV.DataStorage.CLottery)oRecord;

                        if (CGlobalSettings.DBTypeSQL)
                        {
                            // Every lottery field is an Int parameter, and all eighteen IDs are
                            // sent on each call.
                            m_oSQLServerCommand = new SqlCommand("NET_UpdateLotteryInformation", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                            // Set SQL Parameters
                            m_oSQLServerCommand.Parameters.Add("@OperatorID", SqlDbType.Int).Value = Data.OperatorID;
                            m_oSQLServerCommand.Parameters.Add("@PanelID", SqlDbType.Int).Value = Data.PanelID;
                            m_oSQLServerCommand.Parameters.Add("@TemplateID", SqlDbType.Int).Value = Data.TemplateID;
                            m_oSQLServerCommand.Parameters.Add("@GroupID", SqlDbType.Int).Value = Data.GroupID;
                            m_oSQLServerCommand.Parameters.Add("@HistoryID", SqlDbType.Int).Value = Data.HistoryID;
                            m_oSQLServerCommand.Parameters.Add("@AccountID", SqlDbType.Int).Value = Data.AccountID;
                            m_oSQLServerCommand.Parameters.Add("@ActivityID", SqlDbType.Int).Value = Data.ActivityID;
                            m_oSQLServerCommand.Parameters.Add("@LinkID", SqlDbType.Int).Value = Data.LinkID;
                            m_oSQLServerCommand.Parameters.Add("@FileID", SqlDbType.Int).Value = Data.FileID;
                            m_oSQLServerCommand.Parameters.Add("@TimeWindowID", SqlDbType.Int).Value = Data.TimeWindowID;
                            m_oSQLServerCommand.Parameters.Add("@WorkListID", SqlDbType.Int).Value = Data.WorkListID;
                            m_oSQLServerCommand.Parameters.Add("@WorkActionID", SqlDbType.Int).Value = Data.WorkActionID;
                            m_oSQLServerCommand.Parameters.Add("@EntID", SqlDbType.Int).Value = Data.EntID;
                            m_oSQLServerCommand.Parameters.Add("@UserID", SqlDbType.Int).Value = Data.UserID;
                            m_oSQLServerCommand.Parameters.Add("@UserGrpID", SqlDbType.Int).Value = Data.UserGroupID;
                            m_oSQLServerCommand.Parameters.Add("@ScheduleID", SqlDbType.Int).Value = Data.ScheduleID;
                            m_oSQLServerCommand.Parameters.Add("@UserGrpPnlAcctsId", SqlDbType.Int).Value = Data.UserGrpPnlAcctsID;
                            m_oSQLServerCommand.Parameters.Add("@HolidayID", SqlDbType.Int).Value = Data.HolidayID;
                        }
                        else
                        {
                            // The text statement has no WHERE clause, so it sets these columns on
                            // every row of tblLottery. All values are numbers written without
                            // quotes.
                            strSql = "Update tblLottery Set tblLottery.OperatorID = " + Data.OperatorID + ", " +
                                                        "tblLottery.PanelID = " + Data.PanelID + ", " +
                                                        "tblLottery.TemplateID = " + Data.TemplateID + ", " +
                                                        "tblLottery.GroupID = " + Data.GroupID + ", " +
                                                        "tblLottery.HistoryID = " + Data.HistoryID + ", " +
                                                        "tblLottery.AccountID = " + Data.AccountID + ", " +
                                                        "tblLottery.ActivityID = " + Data.ActivityID + ", " +
                                                        "tblLottery.LinkID = " + Data.LinkID + ", " +
                                                        "tblLottery.FileID = " + Data.FileID + ", " +
                                                        "tblLottery.TimeWindowID = " + Data.TimeWindowID + ", " +
                                                        "tblLottery.WorkListID = " + Data.WorkListID + ", " +
                                                        "tblLottery.WorkActionID = " + Data.WorkActionID + "," +
                                                        "tblLottery.EntID = " + Data.EntID + "," +
                                                        "tblLottery.UserID = " + Data.UserID + "," +
                                                        "tblLottery.UserGrpID = " + Data.UserGroupID + "," +
                                                        "tblLottery.ScheduleID = " + Data.ScheduleID + "," +
                                                        "tblLottery.UserGrpPnlAcctsId = " + Data.UserGrpPnlAcctsID + "," +
                                                        "tblLottery.HolidayID = " + Data.HolidayID + ";";
                        }
                    }
                    break;

                case DataType.WorkList:
                    {
                        // Here oRecord is a time-window GUID, read through ToString rather than
                        // cast, so any object whose string form is that GUID works.
                        if (CGlobalSettings.DBTypeSQL)
                        {
                            m_oSQLServerCommand = new SqlCommand("NET_UpdateWorkList", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                            // Set SQL Parameters
                            m_oSQLServerCommand.Parameters.Add("@twguid", SqlDbType.NVarChar, 255).Value = oRecord.ToString();
                        }
                        else
                        {
                            // Text path: every work-list row bound to this time window is detached
                            // from it, with its TimeWindowGUID blanked and its Status reset to 0.
                            strSql = "UPDATE WorkList SET WorkList.TimeWindowGUID = '', WorkList.Status = 0 WHERE WorkList.TimeWindowGUID='" + oRecord.ToString() + "';";
                        }
                    }
                    break;

                case DataType.WorkListEdit:
                    {
                        CTimeWindowData Data = (CTimeWindowData)oRecord;

                        // These three Now values are only initial contents for the ref outputs of
                        // the CUtility calls below.
                        DateTime d_oStartTemp = DateTime.Now;
                        DateTime d_oEndTemp = DateTime.Now;
                        DateTime d_oNextProcessDate = DateTime.Now;
                        // The window's start and end times are formatted with TIME_FORMATTER and
                        // parsed back as TimeSpan, so TIME_FORMATTER must produce text that
                        // TimeSpan.Parse accepts. CalculateStartStop combines them with the
                        // current moment to give concrete start and stop DateTimes.
                        CUtility.CalculateStartStop(DateTime.Now, TimeSpan.Parse(Data.StartTime.ToString(TIME_FORMATTER)), TimeSpan.Parse(Data.EndTime.ToString(TIME_FORMATTER)), ref d_oStartTemp, ref d_oEndTemp);
                        // The next process date is computed from the day before the computed
                        // start, using the window's Type as an int and its DayOfWeek. That one
                        // date is then written to the work-list rows of the window.
                        CUtility.CalculateNextProcessDate((int)Data.Type, d_oStartTemp.AddDays(-1), Data.DayOfWeek, ref d_oNextProcessDate);

                        if (CGlobalSettings.DBTypeSQL)
                        {
                            m_oSQLServerCommand = new SqlCommand("NET_EditWorkList", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                            // Set SQL Parameters
                            m_oSQLServerCommand.Parameters.Add("@processdate", SqlDbType.DateTime).Value = d_oNextProcessDate;
                            m_oSQLServerCommand.Parameters.Add("@twguid", SqlDbType.NVarChar, 255).Value = Data.GUID.ToString();
                        }
                        else
                        {
                            // Text path: every WorkList row whose TimeWindowGUID matches this
                            // window gets the same new ProcessDate.
                            strSql = "UPDATE WorkList SET WorkList.ProcessDate = '" + d_oNextProcessDate.ToString(DATE_FORMATTER) + "' WHERE WorkList.TimeWindowGUID='" + Data.GUID.ToString() + "';";
                        }
                    }
                    break;

                case DataType.UnAttendedStatus:
                    {
                        if (CGlobalSettings.DBTypeSQL)
                        {
                            // The time-window GUID is passed as @guidCondition, which matches the
                            // subquery condition used on the text path.
                            m_oSQLServerCommand = new SqlCommand("NET_SetUnAttendedStatus", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                            // Set SQL Parameters
                            m_oSQLServerCommand.Parameters.Add("@guidCondition", SqlDbType.NVarChar, 255).Value = oRecord.ToString();
                        }
                        else
                        {
                            // Text path: panels are chosen through a subquery on WorkList, so
                            // every panel with a work-list row pointing at this time window gets
                            // UnattendedStatus 0.
                            strSql = "UPDATE Panel SET Panel.UnattendedStatus = 0 where GUID in (Select PanelGUID from WorkList where WorkList.TimeWindowGUID = '" + oRecord.ToString() + "');";
                        }
                    }
                    break;

                case DataType.Security:
                    {
                        CSecurity Data = (CSecurity)oRecord;

                        if (CGlobalSettings.DBTypeSQL)
                        {
                            // Both values are sent as NVarChar strings, while the text path writes
                            // the same values as unquoted numbers.
                            m_oSQLServerCommand = new SqlCommand("NET_SetSecurity", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                            // Set SQL Parameters
                            m_oSQLServerCommand.Parameters.Add("@minlevel", SqlDbType.NVarChar, 255).Value = Data.MinimumLevel.ToString();
                            m_oSQLServerCommand.Parameters.Add("@securityid", SqlDbType.NVarChar, 255).Value = Data.SecurityID.ToString();
                        }
                        else
                        {
                            // The row is found by tSecurity.ID, and only MinLevel changes.
                            strSql = "UPDATE tSecurity SET tSecurity.MinLevel = " + Data.MinimumLevel.ToString() + " WHERE tSecurity.ID = " + Data.SecurityID.ToString() + ";";
                        }
                    }
                    break;

                case DataType.Datalock:
                    {
                        CDatalock Data = (CDatalock)oRecord;

                        if (CGlobalSettings.DBTypeSQL)
                        {
                            m_oSQLServerCommand = new SqlCommand("NET_UpdateDatalock", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                            // Datalock type, value, name and ID are the four procedure parameters.
                            // The ID selects the row in the text branch.
                            m_oSQLServerCommand.Parameters.Add("@datalocktype", SqlDbType.SmallInt).Value = Data.Type;
                            m_oSQLServerCommand.Parameters.Add("@datalockvalue", SqlDbType.NVarChar, 255).Value = Data.Value;
                            m_oSQLServerCommand.Parameters.Add("@datalockname", SqlDbType.NVarChar, 25).Value = Data.Name;
                            m_oSQLServerCommand.Parameters.Add("@datalockid", SqlDbType.Int).Value = Data.ID;
                        }
                        else
                        {
                            // Text path: Type and Value are concatenated without quotes, so Value
                            // must already be numeric text. Only Name goes through EscapeQuotes.
                            strSql = "UPDATE tblDataLock SET tblDataLock.Type = " + Data.Type + ", tblDataLock.Value = " + Data.Value + ", tblDataLock.Name = '" + EscapeQuotes(Data.Name) + "' WHERE tblDataLock.ID = " + Data.ID + ";";
                        }
                    }
                    break;

                case DataType.EncryptionData:
                    {
                        CEncryptionData Data = (CEncryptionData)oRecord;

                        if (CGlobalSettings.DBTypeSQL)
                        {
                            m_oSQLServerCommand = new SqlCommand("NET_UpdateEncryptionData", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                            // Set SQL Parameters
                            m_oSQLServerCommand.Parameters.Add("@encryptname", SqlDbType.NVarChar, 255).Value = Data.Name.ToString();
                            m_oSQLServerCommand.Parameters.Add("@encryptval", SqlDbType.NVarChar, 255).Value = Data.Value.ToString();
                            // All three values, the numeric ID included, are passed as NVarChar
                            // text.
                            m_oSQLServerCommand.Parameters.Add("@encryptid", SqlDbType.NVarChar, 255).Value = Data.ID.ToString();
                        }
                        else
                        {
                            // Name and Value go through EscapeQuotes, which also accepts null, and
                            // ID is written without quotes.
                            strSql = "UPDATE tblEncryptionKey SET tblEncryptionKey.Name = '" + EscapeQuotes(Data.Name.ToString()) + "', tblEncryptionKey.Value = '" + EscapeQuotes(Data.Value.ToString()) + "' WHERE tblEncryptionKey.ID = " + Data.ID.ToString() + ";";
                        }
                    }
                    break;

                case DataType.ActivityType:
                    {
                        CActivityType Data = (CActivityType)oRecord;

                        if (CGlobalSettings.DBTypeSQL)
                        {
                            m_oSQLServerCommand = new SqlCommand("NET_UpdateActivityTypes", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                            // Set SQL Parameters
                            m_oSQLServerCommand.Parameters.Add("@activitystatus", SqlDbType.Int).Value = Data.Status;
                            m_oSQLServerCommand.Parameters.Add("@activityTypeID", SqlDbType.Int).Value = Data.ActivityTypeID;
                        }
                        else
                        {
                            // Only Status changes, and ActivityTypeID selects the row on both
                            // paths.
                            strSql = "UPDATE ActivityTypes SET ActivityTypes.Status = " + Data.Status.ToString() + " WHERE ActivityTypes.ID = " + Data.ActivityTypeID.ToString() + ";";
                        }
                    }
                    break;

                case DataType.SystemNotes:
                    {
                        CSystemNotesData Data = (CSystemNotesData)oRecord;

                        if (CGlobalSettings.DBTypeSQL)
                        {
                            m_oSQLServerCommand = new SqlCommand("NET_UpdateSystemNotes", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                            // Set SQL Parameters
                            m_oSQLServerCommand.Parameters.Add("@panelGUID", SqlDbType.NVarChar, 50).Value = Data.PanelGUID;
                            m_oSQLServerCommand.Parameters.Add("@noteheader", SqlDbType.NVarChar, 50).Value = Data.NoteHeader;
                            m_oSQLServerCommand.Parameters.Add("@notetypeid", SqlDbType.Int).Value = Data.NoteTypeID;
                            // NText is used for the memo, while the other note fields are NVarChar
                            // with a length of 50.
                            m_oSQLServerCommand.Parameters.Add("@memo", SqlDbType.NText).Value = Data.Memo;
                        }
                        else
                        {
                            // The WHERE clause matches the same PanelGUID and NoteTypeID that the
                            // SET clause writes, so in effect only NoteHeader and Memo change. The
                            // memo is escaped with Replace rather than EscapeQuotes, so a null
                            // Memo throws here.
                            strSql = "UPDATE PanelNotes SET PanelGUID = '" + EscapeQuotes(Data.PanelGUID.ToString()) + "', NoteTypeID = " + Data.NoteTypeID.ToString() + ", NoteHeader = '" + EscapeQuotes(Data.NoteHeader) + "', PanelNotes.Memo = '" + Data.Memo.Replace("'", "''") + "' ";
                            strSql += "WHERE PanelGUID = '" + EscapeQuotes(Data.PanelGUID.ToString()) + "' AND NoteTypeID = " + Data.NoteTypeID.ToString() + ";";
                        }
                    }
                    break;

                case DataType.PanelModemData:
                    {
                        // This flag makes the tail run strSql through ExecuteNonQueryLocal,
                        // bypassing both the SQL Server command and ExecuteNonQuery.
                        bModem = true;

                        CPanelModemData Data = (CPanelModemData)oRecord;

                        // Modem strings are keyed by PanelTypeID. Both strings are quote-doubled,
                        // and the ID is written without quotes.
                        strSql = "UPDATE ModemStrings SET InitString = '" + Data.InitString.Replace("'", "''") + "', ResetString = '" + Data.ResetString.Replace("'", "''") + "' WHERE ID = " + Data.PanelTypeID.ToString() + ";";
                    }
                    break;

                case DataType.Links:
                    {
                        CLinksData Data = (CLinksData)oRecord;

                        if (CGlobalSettings.DBTypeSQL)
                        {
                            // Links is on the exclusion list, so this command runs with its three
                            // parameters unchanged.
                            m_oSQLServerCommand = new SqlCommand("NET_UpdateLinks", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                            m_oSQLServerCommand.Parameters.Add("@Caption", SqlDbType.NVarChar, 32).Value = Data.Caption;
                            m_oSQLServerCommand.Parameters.Add("@key", SqlDbType.NVarChar, 34).Value = Data.Key;
                            m_oSQLServerCommand.Parameters.Add("@GUID", SqlDbType.NVarChar, 38).Value = Data.GUID;
                        }
                        else
                        {
                            // The Key column is bracketed so the statement reads it as a column
                            // name.
                            strSql = "UPDATE OperatorLinks SET OperatorLinks.Caption = '" + EscapeQuotes(Data.Caption) + "',OperatorLinks.[Key] = '" + EscapeQuotes(Data.Key) + "' WHERE OperatorLinks.GUID = '" + EscapeQuotes(Data.GUID.ToString()) + "';";
                        }
                    }
                    break;

                case DataType.Enterprise:
                    {
                        CEnterpriseData Data = (CEnterpriseData)oRecord;

                        if (CGlobalSettings.DBTypeSQL)
                        {
                            // Enterprise has no stored procedure on either path. On SQL Server the
                            // N prefix makes Name and Description Unicode literals, and the tail
                            // copies this text into the command object already held in
                            // m_oSQLServerCommand.
                            strSql = "UPDATE Enterprise SET Enterprise.Name = N'" + Data.Name.Replace("'", "''") + "',Enterprise.Description = N'" + Data.Description.Replace("'", "''") + "' WHERE Enterprise.EntId = " + Data.EntID + ";";
                        }
                        else
                        {
                            // Same statement without the N prefixes, for the non-SQL Server
                            // engine.
                            strSql = "UPDATE Enterprise SET Enterprise.Name = '" + Data.Name.Replace("'", "''") + "',Enterprise.Description = '" + Data.Description.Replace("'", "''") + "' WHERE Enterprise.EntId = " + Data.EntID + ";";
                        }
                    }
                    break;

                case DataType.EnterpriseAccounts:
                    {
                        CAccountData Data = (CAccountData)oRecord;

                        if (CGlobalSettings.DBTypeSQL)
                        {
                            // Every panel with exactly this name and Category 'U' moves to
                            // Data.EntID, so panels that share a name are all updated.
                            strSql = "UPDATE Panel SET Panel.EntId = " + Data.EntID + " WHERE Panel.Name = N'" + Data.Name.Replace("'", "''") + "' AND Panel.Category = 'U';";
                        }
                        else
                        {
                            strSql = "UPDATE Panel SET Panel.EntId = " + Data.EntID + " WHERE Panel.Name = '" + Data.Name.Replace("'", "''") + "' AND Panel.Category = 'U';";
                        }
                    }
                    break;

                case DataType.User:
                    {
                        CUserData Data = (CUserData)oRecord;

                        if (CGlobalSettings.DBTypeSQL)
                        {
                            // All seven procedure parameters are NVarChar(255), the numeric UserID
                            // and EntID included.
                            m_oSQLServerCommand = new SqlCommand("NET_UpdateUsers", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                            // Set SQL Parameters
                            m_oSQLServerCommand.Parameters.Add("@username", SqlDbType.NVarChar, 255).Value = Data.Name;
                            m_oSQLServerCommand.Parameters.Add("@Description", SqlDbType.NVarChar, 255).Value = Data.Description;
                            m_oSQLServerCommand.Parameters.Add("@passcode", SqlDbType.NVarChar, 255).Value = Data.PassCode;
                            m_oSQLServerCommand.Parameters.Add("@accesscarddata", SqlDbType.NVarChar, 255).Value = Data.AccessCardData;
                            m_oSQLServerCommand.Parameters.Add("@checksum", SqlDbType.NVarChar, 255).Value = Data.CheckSum;
                            m_oSQLServerCommand.Parameters.Add("@userid", SqlDbType.NVarChar, 255).Value = Data.UserID;
                            m_oSQLServerCommand.Parameters.Add("@entid", SqlDbType.NVarChar, 255).Value = Data.EntID;
                        }
                        else
                        {
                            // Text path: the row must match both UserId and EntId, which are
                            // written without quotes.
                            strSql = "UPDATE Users SET Users.Name = '" + Data.Name.Replace("'", "''") + "',Users.Description= '" + Data.Description.Replace("'", "''") + "',Users.PassCode = '" + Data.PassCode.Replace("'", "''") + "',Users.AccessCardData = '" + Data.AccessCardData.Replace("'", "''") + "',Users.CheckSum = '" + Data.CheckSum.Replace("'", "''") + "' WHERE Users.UserId = " + Data.UserID + " AND Users.EntId = " + Data.EntID + ";";
                        }
                    }
                    break;

                case DataType.Holiday:
                    {
                        CHolidayData Data = (CHolidayData)oRecord;
                        string strYearlyRecursion = "";
                        // The format of the recursion flag depends on the HolidayDB folder
                        // setting, which is a separate switch from DBTypeSQL. When that setting
                        // reads Access, the record's own string form is used. Otherwise the bool
                        // becomes 1 or 0. Either way the value is inserted below without quotes.
                        if (CGlobalSettings.GetFolderValue(FolderType.HolidayDB) == "Access")
                        {
                            strYearlyRecursion = Data.YearlyRecursionStr;
                        }
                        else
                        {
                            if (Data.YearlyRecursion)
                                strYearlyRecursion = "1";
                            else
                                strYearlyRecursion = "0";
                        }
                        // Holiday rows are selected by HolidayID together with EntId, and the date
                        // is formatted with DATE_FORMATTER. The SQL Server text adds N prefixes to
                        // Name and Description, and the other branch does not.
                        if (CGlobalSettings.DBTypeSQL)
                        {
                            strSql = "UPDATE Holiday SET Holiday.Name = N'" + Data.Name.Replace("'", "''") + "',Holiday.Description = N'" + Data.Description.Replace("'", "''") + "',Holiday.HolidayDate = '" + Data.Date.ToString(DATE_FORMATTER) + "',Holiday.Recursive = " + strYearlyRecursion + " WHERE Holiday.HolidayID = " + Data.HolidayID + " AND Holiday.EntId = " + Data.EntID + ";";

                        }

                        else
                        {
                            strSql = "UPDATE Holiday SET Holiday.Name = '" + Data.Name.Replace("'", "''") + "',Holiday.Description = '" + Data.Description.Replace("'", "''") + "',Holiday.HolidayDate = '" + Data.Date.ToString(DATE_FORMATTER) + "',Holiday.Recursive = " + strYearlyRecursion + " WHERE Holiday.HolidayID = " + Data.HolidayID + " AND Holiday.EntId = " + Data.EntID + ";";

                        }
                    }
                    break;

                case DataType.Schedule:
                    {
                        CScheduleData Data = (CScheduleData)oRecord;
                        string strSingleSlot = "";
                        // Same folder-based choice as for holidays, here for SingleSlot:
                        // SingleSlotStr when HolidayDB is Access, otherwise 1 or 0.
                        if (CGlobalSettings.GetFolderValue(FolderType.HolidayDB) == "Access")
                        {
                            strSingleSlot = Data.SingleSlotStr;
                        }
                        else
                        {
                            if (Data.SingleSlot)
                                strSingleSlot = "1";
                            else
                                strSingleSlot = "0";
                        }

                        // All fourteen weekday start and end times go through TIME_FORMATTER.
                        // DayOfWeek is quoted text, SingleSlot is unquoted, and the row is
                        // selected by SkdId and EntId.
                        if (CGlobalSettings.DBTypeSQL)
                        {
                            strSql = "UPDATE Schedule SET Schedule.Name = N'" + Data.Name.Replace("'", "''") + "',Schedule.Description = N'" + Data.Description.Replace("'", "''") + "'," +
                                  "Schedule.MondayStartTime = '" + Data.MondayStartTime.ToString(TIME_FORMATTER) + "',Schedule.MondayEndTime = '" + Data.MondayEndTime.ToString(TIME_FORMATTER) + "'," +
                                  "Schedule.TuesdayStartTime = '" + Data.TuesdayStartTime.ToString(TIME_FORMATTER) + "',Schedule.TuesdayEndTime = '" + Data.TuesdayEndTime.ToString(TIME_FORMATTER) + "'," +
                                  "Schedule.WednesdayStartTime = '" + Data.WednesdayStartTime.ToString(TIME_FORMATTER) + "',Schedule.WednesdayEndTime = '" + Data.WednesdayEndTime.ToString(TIME_FORMATTER) + "'," +
                                  "Schedule.ThursdayStartTime = '" + Data.ThursdayStartTime.ToString(TIME_FORMATTER) + "',Schedule.ThursdayEndTime = '" + Data.ThursdayEndTime.ToString(TIME_FORMATTER) + "'," +
                                  "Schedule.FridayStartTime = '" + Data.FridayStartTime.ToString(TIME_FORMATTER) + "',Schedule.FridayEndTime = '" + Data.FridayEndTime.ToString(TIME_FORMATTER) + "'," +
                                  "Schedule.SaturdayStartTime = '" + Data.SaturdayStartTime.ToString(TIME_FORMATTER) + "',Schedule.SaturdayEndTime = '" + Data.SaturdayEndTime.ToString(TIME_FORMATTER) + "'," +
                                  "Schedule.SundayStartTime = '" + Data.SundayStartTime.ToString(TIME_FORMATTER) + "',Schedule.SundayEndTime = '" + Data.SundayEndTime.ToString(TIME_FORMATTER) + "'," +
                                  "Schedule.DayOfWeek = '" + Data.DayOfWeek + "',Schedule.SingleSlot = " + strSingleSlot + " WHERE Schedule.SkdId = " + Data.ScheduleID + " AND Schedule.EntId = " + Data.EntID + ";";

                        }

                        else
                        {
                            // This matches the SQL Server text except that the Name and
                            // Description literals have no N prefix.
                            strSql = "UPDATE Schedule SET Schedule.Name = '" + Data.Name.Replace("'", "''") + "',Schedule.Description = '" + Data.Description.Replace("'", "''") + "'," +
                                  "Schedule.MondayStartTime = '" + Data.MondayStartTime.ToString(TIME_FORMATTER) + "',Schedule.MondayEndTime = '" + Data.MondayEndTime.ToString(TIME_FORMATTER) + "'," +
                                  "Schedule.TuesdayStartTime = '" + Data.TuesdayStartTime.ToString(TIME_FORMATTER) + "',Schedule.TuesdayEndTime = '" + Data.TuesdayEndTime.ToString(TIME_FORMATTER) + "'," +
                                  "Schedule.WednesdayStartTime = '" + Data.WednesdayStartTime.ToString(TIME_FORMATTER) + "',Schedule.WednesdayEndTime = '" + Data.WednesdayEndTime.ToString(TIME_FORMATTER) + "'," +
                                  "Schedule.ThursdayStartTime = '" + Data.ThursdayStartTime.ToString(TIME_FORMATTER) + "',Schedule.ThursdayEndTime = '" + Data.ThursdayEndTime.ToString(TIME_FORMATTER) + "'," +
                                  "Schedule.FridayStartTime = '" + Data.FridayStartTime.ToString(TIME_FORMATTER) + "',Schedule.FridayEndTime = '" + Data.FridayEndTime.ToString(TIME_FORMATTER) + "'," +
                                  "Schedule.SaturdayStartTime = '" + Data.SaturdayStartTime.ToString(TIME_FORMATTER) + "',Schedule.SaturdayEndTime = '" + Data.SaturdayEndTime.ToString(TIME_FORMATTER) + "'," +
                                  "Schedule.SundayStartTime = '" + Data.SundayStartTime.ToString(TIME_FORMATTER) + "',Schedule.SundayEndTime = '" + Data.SundayEndTime.ToString(TIME_FORMATTER) + "'," +
                                  "Schedule.DayOfWeek = '" + Data.DayOfWeek + "',Schedule.SingleSlot = " + strSingleSlot + " WHERE Schedule.SkdId = " + Data.ScheduleID + " AND Schedule.EntId = " + Data.EntID + ";";

                        }
                    }
                    break;

                case DataType.UserGroup:
                    {
                        CUserGroupData Data = (CUserGroupData)oRecord;

                        if (CGlobalSettings.DBTypeSQL)
                        {
                            // Authority is written unquoted. The two branches differ only in the N
                            // prefixes, and both select the row by UserGrpId and EntId.
                            strSql = "UPDATE UserGroup SET UserGroup.Name = N'" + Data.Name.Replace("'", "''") + "',UserGroup.Description = N'" + Data.Description.Replace("'", "''") + "', UserGroup.Authority = " + Data.Authority + " ";
                            strSql += "WHERE UserGroup.UserGrpId = " + Data.UserGroupID + " AND UserGroup.EntId = " + Data.EntID + ";";
                        }
                        else
                        {
                            strSql = "UPDATE UserGroup SET UserGroup.Name = '" + Data.Name.Replace("'", "''") + "',UserGroup.Description = '" + Data.Description.Replace("'", "''") + "', UserGroup.Authority = " + Data.Authority + " ";
                            strSql += "WHERE UserGroup.UserGrpId = " + Data.UserGroupID + " AND UserGroup.EntId = " + Data.EntID + ";";
                        }

                    }
                    break;

                case DataType.Update_Temp_UserGrp_PnlActs:
                    {
                        // The record is an ArrayList: element 0 is the row ID and element 1 is the
                        // enable flag. A list with fewer than two elements throws
                        // ArgumentOutOfRangeException.
                        ArrayList alData = (ArrayList)oRecord;
                        string strEnable = alData[1].ToString();
                        // When HolidayDB is Access, the flag's own text is kept. Otherwise only
                        // the exact text True becomes 1, and anything else, including lowercase
                        // true, becomes 0. A boxed bool true renders as True, so it maps to 1.
                        if (CGlobalSettings.GetFolderValue(FolderType.HolidayDB) == "Access")
                        {
                            strEnable = alData[1].ToString();
                        }
                        else
                        {
                            if (strEnable == "True")
                                strEnable = "1";
                            else
                                strEnable = "0";
                        }
                        // Element 0 is concatenated without quotes as the UsergrpPnlAcctsId to
                        // match.
                        strSql = "UPDATE Temp_UserGrp_PnlActs SET Temp_UserGrp_PnlActs.Enable = " + strEnable + " WHERE Temp_UserGrp_PnlActs.UsergrpPnlAcctsId = " + alData[0] + ";";

                    }
                    break;

                case DataType.UOM_PanelSettings:
                    {
                        CUOMData Data = (CUOMData)oRecord;

                        // The row is found by GUID, and ActionMask, PanelID and ZoneOffset are
                        // written as unquoted numbers.
                        strSql = "UPDATE UOM_PnlSettings SET ActionMask = " + Data.ActionMask + ", " +
                                                            "PanelID = " + Data.PanelID + ", " +
                                                            "ZoneOffset = " + Data.UOMZoneOffset + " " +
                                                            "WHERE GUID = '" + Data.GUID + "'";
                    }
                    break;

                case DataType.UOM_PanelSettingsAll:
                    {
                        CUOMData Data = (CUOMData)oRecord;

                        // There is no GUID here, so every UOM_PnlSettings row for the panel ID
                        // gets the same ActionMask and ZoneOffset.
                        strSql = "UPDATE UOM_PnlSettings SET ActionMask = " + Data.ActionMask + ", " +
                                                                "ZoneOffset = " + Data.UOMZoneOffset + " " +
                                                                "WHERE PanelID = " + Data.PanelID;

                    }
                    break;

                case DataType.UOM_PanelTimeAdjustments:
                    {
                        CUOMData Data = (CUOMData)oRecord;

                        string strTimeAdjustment = "";

                        // Data.PanelID picks the registry value to read: one name for 19, another
                        // for 66, 67 or 68. Each read passes "0" as the second argument.
                        if (Data.PanelID == 19)
                        {
                            strTimeAdjustment = CUOMSettings.ReadInUOMRegistry("PanelTimeAdjustment", "0");
                        }
                        else if (Data.PanelID == 66 || Data.PanelID == 68 || Data.PanelID == 67)
                        {
                            strTimeAdjustment = CUOMSettings.ReadInUOMRegistry("PanelTimeAdjustmentGV3", "0");
                        }
                        else
                        {
                            // Any other panel ID returns 0 at once and skips the shared execution
                            // step completely.
                            return 0;
                        }

                        // An empty registry value leaves strSql empty. Otherwise the value is
                        // inserted without quotes as the ZoneOffset of every panel whose PanelType
                        // equals Data.PanelID.
                        if (strTimeAdjustment != "")
                        {
                            strSql = "UPDATE Panel SET Panel.ZoneOffset = " + strTimeAdjustment + " WHERE Panel.PanelType = " + Data.PanelID;
                        }
                    }
                    break;

                case DataType.WorkListAlert:
                    {
                        // The alert flag is set on every WorkListAlert row, since there is no
                        // WHERE clause. The value is 0 by default, or the word No when HolidayDB
                        // is Access.
                        string strAlert = "0";
                        if (CGlobalSettings.GetFolderValue(FolderType.HolidayDB) == "Access")
                        {
                            strAlert = "No";
                        }
                        strSql = "UPDATE WorkListAlert SET WorkListAlert.Alert = " + strAlert;
                    }
                    break;

                case DataType.tblActivityLogSize:
                    {
                        // oRecord must be a boxed int. The unboxing cast throws
                        // InvalidCastException for any other type, a boxed long included.
                        if (!CGlobalSettings.DBTypeSQL)
                        {
                            strSql = "UPDATE tblActivityLogSize SET ActivityLogSize = " + (int)oRecord;
                        }
                        else
                        {
                            // tblActivityLogSize is on the exclusion list, so this procedure keeps
                            // its single @LogSize parameter.
                            m_oSQLServerCommand = new SqlCommand("NET_UpdateActivityLogSize", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                            m_oSQLServerCommand.Parameters.Add("@LogSize", SqlDbType.Int).Value = (int)oRecord;
                        }
                    }
                    break;

                case DataType.LocalFirmwares:
                    {
                        CFirmwareData Data = (CFirmwareData)oRecord;

                        // Only the GUID is concatenated. FileName and Description become
                        // parameters on a new command, and on the SQL Server path the tail sets
                        // this string as that command's text.
                        strSql = "UPDATE LocalFirmwares SET FileName=@FileName, Description=@Description where GUID='" + Data.GUID + "'";

                        // The parameterless constructor leaves CommandTimeout at its default
                        // instead of DBCommandTimeout.
                        m_oSQLServerCommand = new SqlCommand();
                        m_oSQLServerCommand.Connection = m_oSQLServerConnection;

                        m_oSQLServerCommand.Parameters.AddWithValue("@FileName", Data.FileName);
                        m_oSQLServerCommand.Parameters.AddWithValue("@Description", Data.Description);
                    }
                    break;

                case DataType.CustomText:
                    {
                        // The list must hold at least three strings, with items 0, 1 and 2 going
                        // to CustomText1 through CustomText3. The statement has no WHERE clause,
                        // so every CustomTextDetails row gets these values.
                        List<string> m_Values = (List<string>)oRecord;
                        strSql = "Update CustomTextDetails Set CustomText1=@CustomText1,CustomText2=@CustomText2,CustomText3=@CustomText3";

                        m_oSQLServerCommand = new SqlCommand();
                        m_oSQLServerCommand.Connection = m_oSQLServerConnection;

                        m_oSQLServerCommand.Parameters.AddWithValue("@CustomText1", m_Values[0]);
                        m_oSQLServerCommand.Parameters.AddWithValue("@CustomText2", m_Values[1]);
                        m_oSQLServerCommand.Parameters.AddWithValue("@CustomText3", m_Values[2]);
                    }
                    break;

                case DataType.PanelCellularData:
                    {
                        // The row must contain every column named below, because DataRow's indexer
                        // and IsNull throw for an unknown column. Columns that hold null are left
                        // out of the call.
                        DataRow dr = (DataRow)oRecord;

                        // The command is built whatever the engine. Only the SQL Server path runs
                        // it; elsewhere the tail passes the empty strSql to ExecuteNonQuery.
                        m_oSQLServerCommand = new SqlCommand("NET_UpdatePanelCelluarData", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                        // Set SQL Parameters
                        m_oSQLServerCommand.Parameters.Add("@PanelGUID", SqlDbType.NVarChar, 38).Value = dr["PanelGUID"].ToString();

                        if (!dr.IsNull("MEID"))
                        {
                            // NVarChar without a size lets the parameter size follow the length of
                            // the value.
                            m_oSQLServerCommand.Parameters.Add("@MEID", SqlDbType.NVarChar).Value = dr["MEID"].ToString();
                        }

                        if (!dr.IsNull("PhoneNumber"))
                        {
                            m_oSQLServerCommand.Parameters.Add("@PhoneNumber", SqlDbType.NVarChar).Value = dr["PhoneNumber"].ToString();
                        }

                        if (!dr.IsNull("IPAddress"))
                        {
                            m_oSQLServerCommand.Parameters.Add("@IPAddress", SqlDbType.NVarChar).Value = dr["IPAddress"].ToString();
                        }

                        // Numeric columns are sent only when positive, so a Port of 0 counts as
                        // missing. The same rule applies to DataPlanMax, SMSMax and
                        // PanelCellularID.
                        if (!dr.IsNull("Port") && Convert.ToInt32(dr["Port"]) > 0)
                        {
                            m_oSQLServerCommand.Parameters.Add("@Port", SqlDbType.Int).Value = Convert.ToInt32(dr["Port"]);
                        }

                        if (!dr.IsNull("UseVPN"))
                        {
                            m_oSQLServerCommand.Parameters.Add("@UseVPN", SqlDbType.Bit).Value = Convert.ToBoolean(dr["UseVPN"]);
                        }

                        if (!dr.IsNull("DataPlanID"))
                        {
                            m_oSQLServerCommand.Parameters.Add("@DataPlanID", SqlDbType.NVarChar).Value = dr["DataPlanID"].ToString();
                        }

                        if (!dr.IsNull("DataPlanName"))
                        {
                            m_oSQLServerCommand.Parameters.Add("@DataPlanName", SqlDbType.NVarChar).Value = dr["DataPlanName"].ToString();
                        }

                        if (!dr.IsNull("SimpleName"))
                        {
                            m_oSQLServerCommand.Parameters.Add("@SimpleName", SqlDbType.NVarChar).Value = dr["SimpleName"].ToString();
                        }

                        if (!dr.IsNull("DataPlanMax") && Convert.ToInt32(dr["DataPlanMax"]) > 0)
                        {
                            m_oSQLServerCommand.Parameters.Add("@DataPlanMax", SqlDbType.Int).Value = Convert.ToInt32(dr["DataPlanMax"]);
                        }

                        if (!dr.IsNull("SMSMax") && Convert.ToInt32(dr["SMSMax"]) > 0)
                        {
                            m_oSQLServerCommand.Parameters.Add("@SMSMax", SqlDbType.Int).Value = Convert.ToInt32(dr["SMSMax"]);
                        }

                        if (!dr.IsNull("Description"))
                        {
                            m_oSQLServerCommand.Parameters.Add("@Description", SqlDbType.NVarChar).Value = dr["Description"].ToString();
                        }

                        if (!dr.IsNull("PanelCellularID") && Convert.ToInt32(dr["PanelCellularID"]) > 0)
                        {
                            m_oSQLServerCommand.Parameters.Add("@PanelCellularID", SqlDbType.Int).Value = Convert.ToInt32(dr["PanelCellularID"]);
                        }
                    }
                    break;

                case DataType.AccountPanelMapping:
                    {
                        DataRow dr = (DataRow)oRecord;

                        // As with the cellular data, this command runs only on the SQL Server
                        // path, and each mapping field is sent only when its column is non-null.
                        m_oSQLServerCommand = new SqlCommand("NET_InsertUpdateAccountPanelMapping", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                        if (!dr.IsNull("AccountGUID"))
                        {
                            m_oSQLServerCommand.Parameters.Add("@AccountGUID", SqlDbType.NVarChar, 76).Value = dr["AccountGUID"].ToString();
                        }

                        if (!dr.IsNull("PanelID"))
                        {
                            m_oSQLServerCommand.Parameters.Add("@PanelID", SqlDbType.NVarChar, 255).Value = dr["PanelID"].ToString();
                        }

                        if (!dr.IsNull("RSCToken"))
                        {
                            m_oSQLServerCommand.Parameters.Add("@RSCToken", SqlDbType.NVarChar, 255).Value = dr["RSCToken"].ToString();
                        }

                        if (!dr.IsNull("IsRegistered"))
                        {
                            // The Bit parameter receives the column's string form rather than a
                            // bool value.
                            m_oSQLServerCommand.Parameters.Add("@IsRegistered", SqlDbType.Bit).Value = dr["IsRegistered"].ToString();
                        }

                        if (!dr.IsNull("IsConnected"))
                        {
                            m_oSQLServerCommand.Parameters.Add("@IsConnected", SqlDbType.Bit).Value = dr["IsConnected"].ToString();
                        }

                        if (!dr.IsNull("LicenseExpiration"))
                        {
                            m_oSQLServerCommand.Parameters.Add("@LicenseExpiration", SqlDbType.DateTime).Value = Convert.ToDateTime(dr["LicenseExpiration"]);
                        }

                        if (!dr.IsNull("LastStatusDateTime"))
                        {
                            m_oSQLServerCommand.Parameters.Add("@LastStatusDateTime", SqlDbType.DateTime).Value = Convert.ToDateTime(dr["LastStatusDateTime"]);
                        }
                    }
                    break;

                case DataType.EncryptionKeys:
                    {
                        // Only the SQL Server path does anything here. The XML text from
                        // oRecord.ToString goes to the procedure as one NText value; on the other
                        // path strSql stays empty.
                        if (CGlobalSettings.DBTypeSQL)
                        {
                            m_oSQLServerCommand = new SqlCommand("NET_RestoreEncryptionKeys", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                            m_oSQLServerCommand.Parameters.Add("@XmlData", SqlDbType.NText).Value = oRecord.ToString();
                        }
                    }
                    break;

                case DataType.Proxy:
                    {
                        CProxyData Data = (CProxyData)oRecord;

                        m_oSQLServerCommand = new SqlCommand("NET_InsertUpdateProxy", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        // @ID and @UseProxy are always sent. Name and URL are sent only when
                        // non-empty, and Port only when the nullable has a value.
                        m_oSQLServerCommand.Parameters.Add("@ID", SqlDbType.Int).Value = Data.ID;

                        if (!string.IsNullOrEmpty(Data.Name))
                            m_oSQLServerCommand.Parameters.Add("@Name", SqlDbType.NVarChar, 255).Value = Data.Name;
                        m_oSQLServerCommand.Parameters.Add("@UseProxy", SqlDbType.Bit).Value = Data.UseProxy;
                        if (!string.IsNullOrEmpty(Data.URL))
                            m_oSQLServerCommand.Parameters.Add("@URL", SqlDbType.NVarChar, 255).Value = Data.URL;
                        if (Data.Port.HasValue)
                            m_oSQLServerCommand.Parameters.Add("@Port", SqlDbType.Int).Value = Data.Port;
                    }
                    break;

                case DataType.ProxyCredentials:
                    {
                        COperatorProxyCredentialsData Data = (COperatorProxyCredentialsData)oRecord;

                        m_oSQLServerCommand = new SqlCommand("NET_InsertUpdateProxyCredentials", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        // A null record passes the cast, and the procedure then runs with no
                        // parameters.
                        if (Data != null)
                        {
                            if (!string.IsNullOrEmpty(Data.OperatorGUID))
                                m_oSQLServerCommand.Parameters.Add("@OperatorGUID", SqlDbType.NVarChar, 255).Value = Data.OperatorGUID;
                            // UseDefault is the only credential field sent unconditionally. The
                            // other fields are sent only when non-empty.
                            m_oSQLServerCommand.Parameters.Add("@UseDefault", SqlDbType.Bit).Value = Data.UseDefault;
                            if (!string.IsNullOrEmpty(Data.User))
                                m_oSQLServerCommand.Parameters.Add("@User", SqlDbType.NVarChar, 255).Value = Data.User;
                            if (!string.IsNullOrEmpty(Data.Password))
                                m_oSQLServerCommand.Parameters.Add("@Password", SqlDbType.NVarChar, 255).Value = Data.Password;
                            if (!string.IsNullOrEmpty(Data.Domain))
                                m_oSQLServerCommand.Parameters.Add("@Domain", SqlDbType.NVarChar, 255).Value = Data.Domain;
                        }
                    }
                    break;

                case DataType.OperatorProxyCredentials:
                    {
                        DataRow Data = (DataRow)oRecord;

                        m_oSQLServerCommand = new SqlCommand("NET_InsertUpdateProxyCredentials", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        // This is the DataRow form of the same credentials. The empty checks use
                        // each column's ToString, so DBNull also counts as empty.
                        if (Data != null)
                        {
                            if (!string.IsNullOrEmpty(Data["OperatorGUID"].ToString()))
                                m_oSQLServerCommand.Parameters.Add("@OperatorGUID", SqlDbType.NVarChar, 255).Value = Data["OperatorGUID"];
                            // UseDefault is parsed with short.Parse, so the column must hold
                            // integer text such as 0 or 1. Text such as True throws
                            // FormatException.
                            m_oSQLServerCommand.Parameters.Add("@UseDefault", SqlDbType.Bit).Value = short.Parse(Data["UseDefault"].ToString());
                            if (!string.IsNullOrEmpty(Data["User"].ToString()))
                                m_oSQLServerCommand.Parameters.Add("@User", SqlDbType.NVarChar, 255).Value = Data["User"];
                            if (!string.IsNullOrEmpty(Data["Password"].ToString()))
                                m_oSQLServerCommand.Parameters.Add("@Password", SqlDbType.NVarChar, 255).Value = Data["Password"];
                            if (!string.IsNullOrEmpty(Data["Domain"].ToString()))
                                m_oSQLServerCommand.Parameters.Add("@Domain", SqlDbType.NVarChar, 255).Value = Data["Domain"].ToString();
                        }
                    }
                    break;

                case DataType.WSCredentials:
                    {
                        COperatorWSCredentialsData Data = (COperatorWSCredentialsData)oRecord;

                        m_oSQLServerCommand = new SqlCommand("NET_InsertUpdateWSCredentials", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                        // A null record passes the cast, and the procedure is then called with no
                        // parameters.
                        if (Data != null)
                        {
                            if (!string.IsNullOrEmpty(Data.OperatorGUID))
                                m_oSQLServerCommand.Parameters.Add("@OperatorGUID", SqlDbType.NVarChar, 255).Value = Data.OperatorGUID;
                            if (!string.IsNullOrEmpty(Data.WSUserName))
                                m_oSQLServerCommand.Parameters.Add("@WSUserName", SqlDbType.NVarChar, 255).Value = Data.WSUserName;
                            if (!string.IsNullOrEmpty(Data.WSPassword))
                                m_oSQLServerCommand.Parameters.Add("@WSPassword", SqlDbType.NVarChar, 255).Value = Data.WSPassword;
                            // The value of WSDealerID is passed under the parameter name
                            // @WSDealerdID.
                            if (!string.IsNullOrEmpty(Data.WSDealerID))
                                m_oSQLServerCommand.Parameters.Add("@WSDealerdID", SqlDbType.NVarChar, 255).Value = Data.WSDealerID;
                            // A WebServiceType of 0 is treated as unset and left out.
                            if (Data.WebServiceType != 0)
                                m_oSQLServerCommand.Parameters.Add("@WebServiceType", SqlDbType.Int).Value = Data.WebServiceType;
                        }
                    }
                    break;

                case DataType.OperatorWSCredentials:
                    {
                        DataRow Data = (DataRow)oRecord;

                        m_oSQLServerCommand = new SqlCommand("NET_InsertUpdateWSCredentials", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                        if (Data != null)
                        {
                            // String columns are copied as their raw column objects, but only
                            // after their ToString forms are checked for emptiness.
                            if (!string.IsNullOrEmpty(Data["OperatorGUID"].ToString()))
                                m_oSQLServerCommand.Parameters.Add("@OperatorGUID", SqlDbType.NVarChar, 255).Value = Data["OperatorGUID"];
                            if (!string.IsNullOrEmpty(Data["WSUserName"].ToString()))
                                m_oSQLServerCommand.Parameters.Add("@WSUserName", SqlDbType.NVarChar, 255).Value = Data["WSUserName"];
                            if (!string.IsNullOrEmpty(Data["WSPassword"].ToString()))
                                m_oSQLServerCommand.Parameters.Add("@WSPassword", SqlDbType.NVarChar, 255).Value = Data["WSPassword"];
                            // The row column is also named WSDealerdID, matching the parameter
                            // spelling.
                            if (!string.IsNullOrEmpty(Data["WSDealerdID"].ToString()))
                                m_oSQLServerCommand.Parameters.Add("@WSDealerdID", SqlDbType.NVarChar, 255).Value = Data["WSDealerdID"];
                            // short.Parse requires integer text within the short range, and the
                            // value is sent only when it is not 0.
                            if (short.Parse(Data["WebServiceType"].ToString()) != 0)
                                m_oSQLServerCommand.Parameters.Add("@WebServiceType", SqlDbType.Int).Value = short.Parse(Data["WebServiceType"].ToString());
                        }
                    }
                    break;

                case DataType.RSCDealer:
                    {
                        CRASDealerInfoData Data = (CRASDealerInfoData)oRecord;

                        m_oSQLServerCommand = new SqlCommand("NET_InsertUpdateRSCDealerInfo", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                        if (Data != null)
                        {
                            // Only ID is sent unconditionally. Each text field is added when
                            // non-empty, the logo when its byte array is non-null, and CustomerID
                            // with size 256 instead of 255.
                            m_oSQLServerCommand.Parameters.Add("@ID", SqlDbType.Int).Value = Data.ID;
                            if (!string.IsNullOrEmpty(Data.Name))
                                m_oSQLServerCommand.Parameters.Add("@Name", SqlDbType.NVarChar, 255).Value = Data.Name;
                            if (!string.IsNullOrEmpty(Data.Phone))
                                m_oSQLServerCommand.Parameters.Add("@Phone", SqlDbType.NVarChar, 255).Value = Data.Phone;
                            if (!string.IsNullOrEmpty(Data.Address))
                                m_oSQLServerCommand.Parameters.Add("@Address", SqlDbType.NVarChar, 255).Value = Data.Address;
                            if (!string.IsNullOrEmpty(Data.Email))
                                m_oSQLServerCommand.Parameters.Add("@Email", SqlDbType.NVarChar, 255).Value = Data.Email;
                            if (!string.IsNullOrEmpty(Data.WebSite))
                                m_oSQLServerCommand.Parameters.Add("@Website", SqlDbType.NVarChar, 255).Value = Data.WebSite;
                            if (!string.IsNullOrEmpty(Data.ContactName))
                                m_oSQLServerCommand.Parameters.Add("@ContactName", SqlDbType.NVarChar, 255).Value = Data.ContactName;
                            if (!string.IsNullOrEmpty(Data.Address2))
                                m_oSQLServerCommand.Parameters.Add("@Address2", SqlDbType.NVarChar, 255).Value = Data.Address2;
                            if (!string.IsNullOrEmpty(Data.City))
                                m_oSQLServerCommand.Parameters.Add("@City", SqlDbType.NVarChar, 255).Value = Data.City;
                            if (!string.IsNullOrEmpty(Data.State))
                                m_oSQLServerCommand.Parameters.Add("@State", SqlDbType.NVarChar, 255).Value = Data.State;
                            if (!string.IsNullOrEmpty(Data.Country))
                                m_oSQLServerCommand.Parameters.Add("@Country", SqlDbType.NVarChar, 255).Value = Data.Country;
                            if (!string.IsNullOrEmpty(Data.PostalCode))
                                m_oSQLServerCommand.Parameters.Add("@PostalCode", SqlDbType.NVarChar, 255).Value = Data.PostalCode;
                            if (Data.LogoByteArray != null)
                                m_oSQLServerCommand.Parameters.Add("@LogoByteArray", SqlDbType.VarBinary).Value = Data.LogoByteArray;
                            if (!string.IsNullOrEmpty(Data.CustomerID))
                                m_oSQLServerCommand.Parameters.Add("@CustomerID", SqlDbType.NVarChar, 256).Value = Data.CustomerID;
                        }
                    }
                    break;

                case DataType.Webservice:
                    {
                        CWebServicesData Data = (CWebServicesData)oRecord;

                        m_oSQLServerCommand = new SqlCommand("NET_UpdateWebServices", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                        if (Data != null)
                        {
                            // ID is always sent, and the URL only when non-empty, as
                            // NVarChar(550).
                            m_oSQLServerCommand.Parameters.Add("@ID", SqlDbType.Int).Value = Data.ID;
                            if (!string.IsNullOrEmpty(Data.URL))
                                m_oSQLServerCommand.Parameters.Add("@URL", SqlDbType.NVarChar, 550).Value = Data.URL;
                        }
                    }
                    break;

                case DataType.WebserviceURLRecords:
                    {
                        DataRow Data = (DataRow)oRecord;

                        m_oSQLServerCommand = new SqlCommand("NET_UpdateWebServices", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                        if (Data != null)
                        {
                            // ID is parsed with short.Parse, so non-numeric text or an ID above
                            // 32767 throws before the procedure is called.
                            m_oSQLServerCommand.Parameters.Add("@ID", SqlDbType.Int).Value = short.Parse(Data["ID"].ToString());
                            if (!string.IsNullOrEmpty(Data["URL"].ToString()))
                                m_oSQLServerCommand.Parameters.Add("@URL", SqlDbType.NVarChar, 550).Value = Data["URL"];
                        }
                    }
                    break;

                case DataType.PnlActsUpdate:
                    {
                        CPnlAcctsData Data = (CPnlAcctsData)oRecord;

                        // Only the panel's row with AreaNumber 1 gets the new AccountID. Both the
                        // GUID and the AccountID are quote-doubled by EscapeQuotes.
                        strSql = "UPDATE tPnlActs SET AccountID = '" + EscapeQuotes(Data.AccountID) + "' WHERE PanelGUID = '" + EscapeQuotes(Data.PanelGUID) + "' AND AreaNumber = 1";
                    }
                    break;

                case DataType.AccountPanelMappingUpdate:
                    {
                        AccountPanelMapping Data = (AccountPanelMapping)oRecord;

                        // Every mapping row with this AccountGUID receives the token.
                        strSql = "UPDATE AccountPanelMapping SET RSCToken = '" + EscapeQuotes(Data.RSCToken) + "' WHERE AccountGUID = '" + EscapeQuotes(Data.AccountGUID) + "'";
                    }
                    break;

                case DataType.RPSManager:
                    {
                        RAMV.DataStorage.RPSManager Data = (RAMV.DataStorage.RPSManager)oRecord;

                        // Each flag passes through Convert.ToBoolean and is written as the quoted
                        // text True or False. The string settings go through EscapeQuotes, and
                        // RPSIdentifier is matched against the RPSGUID column.
                        strSql = "UPDATE [RPSManager] SET " +
                                "CIAMSwitchtoUserHub = '" + Convert.ToBoolean(Data.CIAMSwitchtoUserHub).ToString() + "', " +
                                  "CIAMEnabled = '" + Convert.ToBoolean(Data.CIAMEnabled).ToString() + "', " +
                                  "ServicePortalOnboarded = '" + Convert.ToBoolean(Data.ServicePortalOnboarded).ToString() + "', " +
                       "UseDeviceConnectionService = '" + Convert.ToBoolean(Data.UseDeviceConnectionService).ToString() + "', " +
                             "AllowCBSAuthCloudPanelConnections = '" + Convert.ToBoolean(Data.AllowCBSAuthCloudPanelConnections).ToString() + "', " +
                                      "AllowRPSUploadPanelInfo = '" + Convert.ToBoolean(Data.AllowRPSUploadPanelInfo).ToString() + "', " +
                                          "OnlineServiceKey = '" + EscapeQuotes(Data.OnlineServiceKey) + "', " +
                                                  "CustomerID = '" + EscapeQuotes(Data.CustomerID) + "', " +
                                                    "DealerID = '" + EscapeQuotes(Data.DealerID) + "', " +
                                          "ServicePortalURL = '" + EscapeQuotes(Data.ServicePortalURL) + "', " +
                                        "SSOMyProfilePageURL = '" + EscapeQuotes(Data.SSOMyProfilePageURL) + "' " +
                       "WHERE RPSGUID = '" + EscapeQuotes(Data.RPSIdentifier) + "'";

                    }
                    break;

                case DataType.CiamOSKUpdate:
                    {
                        RAMV.DataStorage.RPSManager Data = (RAMV.DataStorage.RPSManager)oRecord;

                        // This changes only OnlineServiceKey and the OSKMapped flag of the
                        // matching RPSManager row and leaves the other settings as they are.
                        strSql = "UPDATE [RPSManager] SET " +
                                  " OnlineServiceKey = '" + EscapeQuotes(Data.OnlineServiceKey) + "', " +
                                  "OSKMapped = '" + Convert.ToBoolean(Data.OSKMapped).ToString() + "' " +
                                  "WHERE RPSGUID = '" + EscapeQuotes(Data.RPSIdentifier) + "'";

                    }
                    break;

                case DataType.PanelProductID:
                    {
                        CPanelDeviceData Data = (CPanelDeviceData)oRecord;

                        // Only DeviceID is set, on the panel matched by GUID.
                        strSql = "UPDATE Panel SET " +
                                  " DeviceID = '" + EscapeQuotes(Data.DeviceID) + "' " +
                                  "WHERE GUID = '" + EscapeQuotes(Data.GUID) + "'";
                    }
                    break;

                case DataType.UMMUserAttributes:
                    {
                        CUMMUserAttributesData Data = (CUMMUserAttributesData)oRecord;

                        // Sitecode is written without quotes. Every other column and the UserID
                        // key are quoted and quote-doubled.
                        strSql = "UPDATE UMMUserAttributes SET Passcode = '" + EscapeQuotes(Data.Passcode) + "', Sitecode =" +
                            Data.Sitecode + ", Carddata = '" + EscapeQuotes(Data.Carddata) + "', CardType='" + EscapeQuotes(Data.CardType) + "', Keydata = '" + EscapeQuotes(Data.Keydata) + "', KeyType='" + EscapeQuotes(Data.KeyType) + "' WHERE UserID = '" + EscapeQuotes(Data.UserID) + "'";

                    }
                    break;
                case DataType.UMMUsers:
                    {
                        CUMMUsersData Data = (CUMMUsersData)oRecord;

                        // Replaces the name, initial and description columns of the row whose
                        // UserID matches.
                        strSql = "UPDATE UMMUsers SET FirstName = '" + EscapeQuotes(Data.FirstName) + "', LastName ='" + EscapeQuotes(Data.LastName) + "', MiddleInitial = '" + EscapeQuotes(Data.MiddleInitial) + "', Description='" + EscapeQuotes(Data.Description) + "' WHERE UserID = '" + EscapeQuotes(Data.UserID) + "'";

                    }
                    break;
                case DataType.UMMOptions:
                    {
                        CUMMOptionsData Data = (CUMMOptionsData)oRecord;

                        // The row is found by OptionName, and its type, value and default are
                        // replaced together.
                        strSql = "UPDATE UMMOptions SET OptionType = '" + EscapeQuotes(Data.OptionType) + "', OptionValue ='" + EscapeQuotes(Data.OptionValue) + "', DefaultValue = '" + EscapeQuotes(Data.DefaultValue) + "' WHERE OptionName = '" + EscapeQuotes(Data.OptionName) + "'";

                    }
                    break;
                case DataType.UMMChangeLog:
                    {
                        CUMMChangeLogData Data = (CUMMChangeLogData)oRecord;

                        // TimeOfChange uses a fixed pattern with milliseconds and the invariant
                        // culture, so the literal does not depend on the machine's regional
                        // settings. ItemIndex, PropertyIndex and ID are written without quotes.
                        strSql = "UPDATE UMMChangeLog SET TimeOfChange = '" + Data.TimeOfChange.ToString("yyyy-MM-dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture) + "', ChangedBy ='" + EscapeQuotes(Data.ChangedBy) +
                            "', PanelName = '" + EscapeQuotes(Data.PanelName) + "', ItemChanged ='" + EscapeQuotes(Data.ItemChanged) + "', ItemIndex = " + Data.ItemIndex +
                            ", PropertyChanged ='" + EscapeQuotes(Data.PropertyChanged) + "', PropertyIndex = " + Data.PropertyIndex +
                            ", FromValue ='" + EscapeQuotes(Data.FromValue) + "', ToValue = '" + EscapeQuotes(Data.ToValue) + "' WHERE ID = " + Data.ID;

                    }
                    break;

                // The cases from here to the end of the switch build nothing. strSql stays empty
                // and m_oSQLServerCommand is left untouched, but the tail below still runs with
                // those values.
                case DataType.PanelByName:
                    break;

                case DataType.TemplateByName:
                    break;

                case DataType.History:
                    break;

                case DataType.HistoryView:
                    break;

                case DataType.Activity:
                    break;

                case DataType.ActivityView:
                    break;

                case DataType.ActivityOldEntries:
                    break;

                case DataType.OperatorName:
                    break;

                case DataType.PnlActs:
                    break;

                case DataType.PanelNotes:
                    break;

                case DataType.WorkActions:
                    break;

                case DataType.PanelWorkList:
                    break;

                case DataType.AuditLog:
                    break;

                case DataType.EnterpriseByName:
                    break;

                case DataType.RestoreActivityData:
                    break;

                case DataType.RestoreHistoryData:
                    break;

                case DataType.RestoreOperatorData:
                    break;

                case DataType.RestoreTimeWindowData:
                    break;

                case DataType.RestoreWorkList:
                    break;

                case DataType.tblVersion:
                    break;

                case DataType.LockPanel:
                    break;

                case DataType.UnlockPanel:
                    break;

                case DataType.DefaultDat:
                    break;

                case DataType.DAT:
                    break;

                case DataType.LockPanelInNetworkDown:
                    break;

                case DataType.GetLoggedUserAuthorityLevel:
                    break;

                case DataType.GetAuthorityLevels:
                    break;

                case DataType.GetAuthLevelForOperatorGUID:
                    break;

                case DataType.PanelType:
                    break;

                case DataType.GetModuleDetailID:
                    break;

                case DataType.GetModuleDetailsForGivenID:
                    break;

                case DataType.PanelCloudData:
                    break;

                case DataType.GetPanelType:
                    break;

                case DataType.OperatorExists:
                    break;

                case DataType.PnlActsWithNullForB465:
                    break;

                case DataType.CIAMSoftmappingstatus:
                    break;

                case DataType.CIAMOperator:
                    break;

                case DataType.DeletePanellockDataForOperator:
                    break;

                case DataType.DeletePanelUnlockDataForOperator:
                    break;

                case DataType.GetPanelNameByGuid:
                    break;
            }


            // Execution is chosen in this order: modem text first, then plain text for the non-SQL
            // Server engine, then the SQL Server command. Only the last path assigns iNumResults.
            if (bModem)
                ExecuteNonQueryLocal(strSql);
            else
                if (!CGlobalSettings.DBTypeSQL)
                    ExecuteNonQuery(strSql);
                else
                {
                    // Types on this list built a stored-procedure command in the switch and must
                    // keep it. For any other type, the shared command's type and text are replaced
                    // with strSql. A new stored-procedure case has to be added here, or its
                    // procedure name is overwritten. Unlisted types that never created a command,
                    // such as Enterprise or Holiday, run on whatever command object the field
                    // already holds, with its existing connection and timeout.
                    if ((eDataType != DataType.AccountWorkList) && (eDataType != DataType.Account)
                        && (eDataType != DataType.SystemNotes) && (eDataType != DataType.Operator)
                        && (eDataType != DataType.TimeWindow) && (eDataType != DataType.Lottery)
                        && (eDataType != DataType.WorkList) && (eDataType != DataType.WorkListEdit)
                        && (eDataType != DataType.UnAttendedStatus) && (eDataType != DataType.Security)
                        && (eDataType != DataType.EncryptionData) && (eDataType != DataType.User)
                        && (eDataType != DataType.tblActivityLogSize) && (eDataType != DataType.ActivityType)
                        && (eDataType != DataType.Datalock) && (eDataType != DataType.Links) && (eDataType != DataType.PanelCellularData)
                        && (eDataType != DataType.EncryptionKeys) && (eDataType != DataType.AccountPanelMapping)
                        && (eDataType != DataType.Proxy) && (eDataType != DataType.ProxyCredentials)
                        && (eDataType != DataType.OperatorProxyCredentials) && (eDataType != DataType.WSCredentials)
                        && (eDataType != DataType.OperatorWSCredentials) && (eDataType != DataType.AccountPanelMapping)
                        && (eDataType != DataType.RSCDealer) && (eDataType != DataType.Webservice)
                        && (eDataType != DataType.WebserviceURLRecords)
                        )
                    {
                        m_oSQLServerCommand.CommandType = CommandType.Text;
                        m_oSQLServerCommand.CommandText = strSql;
                    }

                    // The connection is opened on demand when closed, and this method leaves it
                    // open afterwards.
                    if (m_oSQLServerCommand.Connection.State == ConnectionState.Closed)
                    {
                        m_oSQLServerCommand.Connection.Open();
                    }
                    // The row count reported by SqlCommand.ExecuteNonQuery becomes the return
                    // value.
                    iNumResults = m_oSQLServerCommand.ExecuteNonQuery();
                }

            return iNumResults;
        }

        /// <summary>
        /// Converts any value to text and doubles each single quote so it fits inside a quoted SQL
        /// literal. Example: it's becomes it''s. Convert.ToString returns an empty string for null,
        /// so a null input gives an empty result instead of throwing.
        /// </summary>
        private static string EscapeQuotes(object oValue)
        {
            string strValue = Convert.ToString(oValue);
            return strValue == null ? "" : strValue.Replace("'", "''");
        }



    }
}
