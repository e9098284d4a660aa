/*
 * Writes one record of many possible kinds back to the database through SetRecord, which takes a
 * DataType selector and the record as a plain object. A switch casts the record to the class that
 * selector expects. Then, mostly depending on CGlobalSettings.DBTypeSQL, it either builds a new
 * stored-procedure SqlCommand with typed parameters in the shared m_oSQLServerCommand field, or
 * writes an UPDATE statement into sSQL, quoting and escaping values as it goes. After the switch a
 * single tail runs the work: PanelModemData goes to ExecuteNonQueryLocal, the non-SQL Server path
 * hands sSQL to ExecuteNonQuery, and the SQL Server path executes the shared command after giving
 * it sSQL as its text for every type not on its stored-procedure list. Because the command lives
 * in a field, each call either replaces or reuses the command left by the previous call.
 * ToSqlIntegerList supports the firmware cleanup by turning a comma-separated value into a checked
 * integer list for an IN clause.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using SqlClient = System.Data.SqlClient;
using RAMV.DataStorage;
using RAMV.Encryption;
using RAMV.GlobalSettings;

namespace RAMV.DataBaseManager {

    public partial class CDatabaseManager {
        /// <summary>
        /// Returns the row count from SqlCommand.ExecuteNonQuery on the SQL Server path. On the
        /// local path, on the ExecuteNonQuery(sSQL) path and on the early return for unlisted panel
        /// types it returns 0, because iResult is not assigned there. eDataType decides which cast
        /// is applied to oRecord, so a record of the wrong class throws InvalidCastException at
        /// that cast before anything is sent. The switch only prepares work; the single execution
        /// step after it decides where the prepared command or text goes.
        /// </summary>
        public int SetRecord(DataType eDataType, object oRecord) {
            int iResult = 0;
            // Only the PanelModemData case raises this flag, and it routes the statement to
            // ExecuteNonQueryLocal whatever DBTypeSQL says.
            bool setLocal = false;
            // Cases that build a stored-procedure command leave this empty; the type list in the
            // tail keeps that empty text from replacing the procedure name on the command.
            string sSQL = "";
            // Declared before the switch because all case sections share one scope, and
            // TimeWindowData is assigned in both the TimeWindow and WorkListEdit sections;
            // declaring it inside each would be a duplicate declaration.
            COperatorData OperatorData;
            CTimeWindowData TimeWindowData;
            // Each case casts oRecord to the class its DataType expects and prepares either a
            // stored-procedure command in m_oSQLServerCommand or UPDATE text in sSQL, the choice
            // usually following DBTypeSQL. Nothing runs inside the switch except the early return
            // in the panel time adjustment case.
            switch (eDataType) {
                case DataType.Operator:
                    // A fresh CCrypt is stored in m_oEncryption on every Operator update, before
                    // the branch split, because both the parameter form and the text form write
                    // the output of EncryptString for the password rather than
                    // OperatorData.Password itself.
                    m_oEncryption = new CCrypt();
                    OperatorData = (COperatorData)oRecord;
                    // On SQL Server the operator is written by NET_UpdateOperatorList with one
                    // typed parameter per column; the else branch writes the same columns as
                    // literal SQL keyed by GUID.
                    if (CGlobalSettings.DBTypeSQL) {
                        m_oSQLServerCommand = new SqlClient.SqlCommand("NET_UpdateOperatorList", m_oSQLServerConnection);
                        // DBCommandTimeout is set on each stored-procedure command this switch
                        // creates; the two parameterised text commands made with new SqlCommand()
                        // further down keep the SqlCommand default of 30 seconds.
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerCommand.Parameters.Add("@name", SqlDbType.NVarChar, 20).Value = OperatorData.Name;
                        m_oSQLServerCommand.Parameters.Add("@description", SqlDbType.NVarChar, 4000).Value = OperatorData.Description;
                        m_oSQLServerCommand.Parameters.Add("@address", SqlDbType.NVarChar, 100).Value = OperatorData.Address;
                        m_oSQLServerCommand.Parameters.Add("@city", SqlDbType.NVarChar, 20).Value = OperatorData.City;
                        m_oSQLServerCommand.Parameters.Add("@state", SqlDbType.NVarChar, 20).Value = OperatorData.State;
                        m_oSQLServerCommand.Parameters.Add("@zipcode", SqlDbType.NVarChar, 15).Value = OperatorData.ZipCode;
                        m_oSQLServerCommand.Parameters.Add("@username", SqlDbType.NVarChar, 25).Value = OperatorData.UserName;
                        // The value bound here is the encrypted text produced by EncryptString, so
                        // the column receives the encrypted password and the text branch below
                        // must encrypt in the same way to stay consistent.
                        m_oSQLServerCommand.Parameters.Add("@password", SqlDbType.NVarChar, 100).Value = m_oEncryption.EncryptString(OperatorData.Password);
                        // LastModified is typed as SqlDbType.DateTime, which only holds years 1753
                        // through 9999; a DateTime outside that span fails when the command is
                        // sent.
                        m_oSQLServerCommand.Parameters.Add("@lastmodified", SqlDbType.DateTime).Value = OperatorData.LastModified;
                        m_oSQLServerCommand.Parameters.Add("@note", SqlDbType.NVarChar, 4000).Value = OperatorData.Note;
                        m_oSQLServerCommand.Parameters.Add("@phone", SqlDbType.NVarChar, 32).Value = OperatorData.Phone;
                        m_oSQLServerCommand.Parameters.Add("@authoritylevel", SqlDbType.SmallInt).Value = OperatorData.AuthorityLevel;
                        m_oSQLServerCommand.Parameters.Add("@langid", SqlDbType.Int).Value = OperatorData.Language;
                        m_oSQLServerCommand.Parameters.Add("@checksum", SqlDbType.NVarChar, 4000).Value = OperatorData.CheckSum;
                        // The GUID identifies which operator row the procedure updates; 38
                        // characters is the length of a GUID written with braces.
                        m_oSQLServerCommand.Parameters.Add("@guid", SqlDbType.NVarChar, 38).Value = OperatorData.GUID;
                        m_oSQLServerCommand.Parameters.Add("@defaultView", SqlDbType.Int).Value = OperatorData.DefaultViewer;
                        m_oSQLServerCommand.Parameters.Add("@hideIntroPages", SqlDbType.Bit).Value = OperatorData.HideIntroPagesInAssistant;
                        m_oSQLServerCommand.Parameters.Add("@forcechangepassword", SqlDbType.Bit).Value = OperatorData.ForceChangeAtNextLogin;
                        // This one is typed DateTime2, whose range covers every .NET DateTime
                        // value, so a default DateTime is accepted here where the DateTime-typed
                        // @lastmodified would overflow.
                        m_oSQLServerCommand.Parameters.Add("@passwordmodifydate", SqlDbType.DateTime2).Value = OperatorData.PasswordModifyDate;
                    }
                    else {
                        // String values are wrapped in single quotes with each embedded quote
                        // doubled, so it's becomes it''s and stays inside the literal. Dates go
                        // through DATE_FORMATTER, numbers are appended unquoted, and the two flags
                        // go in as their quoted ToString text. The Note property is written to the
                        // Notes column here, and the row is matched by the escaped GUID text.
                        sSQL = "UPDATE Operator Set " +
                            "Operator.Name = '" + OperatorData.Name.Replace("'", "''") + "', " +
                            "Operator.Description = '" + OperatorData.Description.Replace("'", "''") + "', " +
                            "Operator.Address = '" + OperatorData.Address.Replace("'", "''") + "', " +
                            "Operator.City = '" + OperatorData.City.Replace("'", "''") + "', " +
                            "Operator.State = '" + OperatorData.State.Replace("'", "''") + "', " +
                            "Operator.ZipCode = '" + OperatorData.ZipCode.Replace("'", "''") + "', " +
                            "Operator.UserName = '" + OperatorData.UserName.Replace("'", "''") + "', " +
                            "Operator.Password = '" + m_oEncryption.EncryptString(OperatorData.Password).Replace("'", "''") + "', " +
                            "Operator.LastModified = '" + OperatorData.LastModified.ToString(DATE_FORMATTER) + "', " +
                            "Operator.Notes = '" + OperatorData.Note.Replace("'", "''") + "', " +
                            "Operator.Phone = '" + OperatorData.Phone.Replace("'", "''") + "', " +
                            "Operator.AuthorityLevel = " + OperatorData.AuthorityLevel.ToString() + ", " +
                            "Operator.LangID = " + OperatorData.Language.ToString() + ", " +
                            "Operator.DefaultPanelViewerID = " + OperatorData.DefaultViewer.ToString() + ", " +
                            "Operator.CheckSum = '" + OperatorData.CheckSum.Replace("'", "''") + "' , " +
                            "Operator.HideIntroPages = '" + OperatorData.HideIntroPagesInAssistant.ToString() + "', " +
                            "Operator.ForceChangePassword='" + OperatorData.ForceChangeAtNextLogin.ToString() + "' , " +
                            "Operator.PasswordModifyDate= '" + OperatorData.PasswordModifyDate.ToString(DATE_FORMATTER) + "' " +
                            "WHERE " +
                            "GUID = '" + EscapeSqlText(OperatorData.GUID.ToString()) + "'";
                    }
                    break;
                case DataType.TimeWindow:
                    // The same CTimeWindowData variable declared above the switch is reused here
                    // and by WorkListEdit.
                    TimeWindowData = (CTimeWindowData)oRecord;
                    if (CGlobalSettings.DBTypeSQL) {
                        // Parameter filling is delegated to FillTimeWindowParameters, which gets
                        // both the command and the record by ref and so works directly on the
                        // command held in the m_oSQLServerCommand field.
                        m_oSQLServerCommand = new SqlClient.SqlCommand("NET_UpdateTimeWindow", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        FillTimeWindowParameters(ref m_oSQLServerCommand, ref TimeWindowData);
                    }
                    else {
                        // EndTime is written to the StopTime column. Start and stop are formatted
                        // with TIME_FORMATTER, while Type, Status and DayOfWeek go in as quoted
                        // ToString text, and the row is matched on the escaped GUID.
                        sSQL = "UPDATE TimeWindows Set " +
                            "TimeWindows.Name = '" + TimeWindowData.WindowName.Replace("'", "''") + "', " +
                            "TimeWindows.Description = '" + TimeWindowData.Description.Replace("'", "''") + "', " +
                            "TimeWindows.StartTime = '" + TimeWindowData.StartTime.ToString(TIME_FORMATTER) + "', " +
                            "TimeWindows.StopTime = '" + TimeWindowData.EndTime.ToString(TIME_FORMATTER) + "', " +
                            "TimeWindows.Type = '" + TimeWindowData.Type.ToString() + "', " +
                            "TimeWindows.Status = '" + TimeWindowData.Status.ToString() + "', " +
                            "TimeWindows.DayOfWeek = '" + TimeWindowData.DayOfWeek.ToString() + "' " +
                            "WHERE " +
                            "GUID = '" + EscapeSqlText(TimeWindowData.GUID.ToString()) + "'";
                    }
                    break;
                case DataType.Account:
                    // The account case serves both paths: it prepares the three communication
                    // timestamps as SQL fragments first, and the SQL Server branch then reads
                    // those fragments as flags.
                    CAccountData AccountData = (CAccountData)oRecord;
                    // Each timestamp is checked by CUtility.ValidateDateTime against a format
                    // obtained from the resource manager. Only whether the returned string is
                    // empty matters: a non-empty result is discarded and rebuilt from the raw
                    // DateTime with DATE_FORMATTER below.
                    string LastSend = RAMV.GlobalSettings.CUtility.ValidateDateTime(AccountData.LastSend, m_oResourceManger.GetResourceString("", "MM/dd/yyyy hh:mm:ss tt"));
                    string LastRecieve = RAMV.GlobalSettings.CUtility.ValidateDateTime(AccountData.LastRecieve, m_oResourceManger.GetResourceString("", "MM/dd/yyyy hh:mm:ss tt"));
                    string LastCommunication = RAMV.GlobalSettings.CUtility.ValidateDateTime(AccountData.LastCommunication, m_oResourceManger.GetResourceString("", "MM/dd/yyyy hh:mm:ss tt"));
                    // An empty validation result becomes the bare word null, so the text UPDATE
                    // writes SQL NULL; a valid date becomes a quoted DATE_FORMATTER literal. For
                    // example, a LastSend judged invalid yields the fragment null, while a valid
                    // one yields the date text wrapped in single quotes.
                    if (LastSend == "") {
                        LastSend = "null";
                    }
                    else {
                        // The DateTime is reformatted here instead of reusing the validator's
                        // output, so the literal follows DATE_FORMATTER rather than the resource
                        // format used for the check.
                        LastSend = "'" + AccountData.LastSend.ToString(DATE_FORMATTER) + "'";
                    }
                    if (LastRecieve == "") {
                        LastRecieve = "null";
                    }
                    else {
                        LastRecieve = "'" + AccountData.LastRecieve.ToString(DATE_FORMATTER) + "'";
                    }
                    if (LastCommunication == "") {
                        LastCommunication = "null";
                    }
                    else {
                        LastCommunication = "'" + AccountData.LastCommunication.ToString(DATE_FORMATTER) + "'";
                    }
                    if (CGlobalSettings.DBTypeSQL) {
                        // On SQL Server the panel row is written by NET_UpdatePanelDetails; the
                        // three date parameters below take their value from the fragments built
                        // above.
                        m_oSQLServerCommand = new SqlClient.SqlCommand("NET_UpdatePanelDetails", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerCommand.Parameters.Add("@panelname", SqlDbType.NVarChar, 50).Value = AccountData.Name;
                        m_oSQLServerCommand.Parameters.Add("@description", SqlDbType.NVarChar, 4000).Value = AccountData.Description;
                        m_oSQLServerCommand.Parameters.Add("@address", SqlDbType.NVarChar, 255).Value = AccountData.Address;
                        m_oSQLServerCommand.Parameters.Add("@paneltype", SqlDbType.Int).Value = AccountData.PanelType;
                        m_oSQLServerCommand.Parameters.Add("@Contact", SqlDbType.NVarChar, 50).Value = AccountData.Contact;
                        m_oSQLServerCommand.Parameters.Add("@dataphone", SqlDbType.NVarChar, 50).Value = AccountData.DataPhone;
                        m_oSQLServerCommand.Parameters.Add("@accountid", SqlDbType.NVarChar, 255).Value = AccountData.AccountID;
                        m_oSQLServerCommand.Parameters.Add("@pifdatafile", SqlDbType.NVarChar, 50).Value = AccountData.PifDataFile;
                        m_oSQLServerCommand.Parameters.Add("@voicephone", SqlDbType.NVarChar, 50).Value = AccountData.VoicePhone;
                        m_oSQLServerCommand.Parameters.Add("@temppasscode", SqlDbType.NVarChar, 255).Value = AccountData.TempPassCode;
                        // TwoFishKey is bound only in this stored-procedure form; the text
                        // statement below sets no column for it.
                        m_oSQLServerCommand.Parameters.Add("@twofishkey", SqlDbType.NVarChar, 50).Value = AccountData.TwoFishKey;
                        m_oSQLServerCommand.Parameters.Add("@unattendedstatus", SqlDbType.SmallInt).Value = AccountData.UnattendedStatus;
                        m_oSQLServerCommand.Parameters.Add("@encryptiontype", SqlDbType.SmallInt).Value = AccountData.EncryptionType;
                        m_oSQLServerCommand.Parameters.Add("@zoneoffset", SqlDbType.SmallInt).Value = AccountData.ZoneOffset;
                        m_oSQLServerCommand.Parameters.Add("@encryptionKeyID", SqlDbType.SmallInt).Value = AccountData.EncryptionKey;
                        m_oSQLServerCommand.Parameters.Add("@datalock", SqlDbType.SmallInt).Value = AccountData.Datalock;
                        m_oSQLServerCommand.Parameters.Add("@lastmodified", SqlDbType.DateTime).Value = AccountData.LastModified;
                        // The date parameters test the "null" marker string rather than the
                        // DateTime itself. When the date was judged invalid, a fixed DateTime
                        // constant is sent in place of the value, so the procedure receives a
                        // DateTime in every case instead of DBNull.
                        SqlClient.SqlParameter LastSendParam = m_oSQLServerCommand.Parameters.Add("@lastsend", SqlDbType.DateTime);
                        if (LastSend != "null") {
                            LastSendParam.Value = AccountData.LastSend;
                        }
                        else {
                            // This constant falls inside the SqlDbType.DateTime range, so sending
                            // it cannot overflow the parameter.
                            LastSendParam.Value = new DateTime(1899, 1, 1, 0, 0, 0);
                        }
                        SqlClient.SqlParameter LastReceiveParam = m_oSQLServerCommand.Parameters.Add("@lastreceive", SqlDbType.DateTime);
                        if (LastRecieve != "null") {
                            LastReceiveParam.Value = AccountData.LastRecieve;
                        }
                        else {
                            LastReceiveParam.Value = new DateTime(1899, 1, 1, 0, 0, 0);
                        }
                        SqlClient.SqlParameter LastComParam = m_oSQLServerCommand.Parameters.Add("@lastcommunication", SqlDbType.DateTime);
                        if (LastCommunication != "null") {
                            LastComParam.Value = AccountData.LastCommunication;
                        }
                        else {
                            LastComParam.Value = new DateTime(1899, 1, 1, 0, 0, 0);
                        }
                        m_oSQLServerCommand.Parameters.Add("@isRemoteUserSupported", SqlDbType.Bit).Value = AccountData.IsRemoteUserSupport;
                        // The GUID selects the panel row to update; it is bound as NVarChar text
                        // of up to 255 characters.
                        m_oSQLServerCommand.Parameters.Add("@GUID", SqlDbType.NVarChar, 255).Value = AccountData.GUID;
                    }
                    else {
                        // The prebuilt LastSend, LastRecieve and LastCommunication fragments
                        // already carry their quotes or the word null, so they are appended
                        // without extra quoting. For example, an invalid LastSend gives
                        // Panel.LastSend = null, and a valid one gives the quoted formatted date.
                        // Numbers such as PanelType and ZoneOffset go in unquoted.
                        sSQL = "UPDATE Panel SET " +
                            "Panel.Name = '" + AccountData.Name.Replace("'", "''") + "', " +
                            "Panel.Description = '" + AccountData.Description.Replace("'", "''") + "', " +
                            "Panel.Address = '" + AccountData.Address.Replace("'", "''") + "', " +
                            "Panel.PanelType = " + AccountData.PanelType.ToString() + ", " +
                            "Panel.Contact = '" + AccountData.Contact.Replace("'", "''") + "', " +
                            "Panel.Dataphone = '" + AccountData.DataPhone.Replace("'", "''") + "', " +
                            "Panel.AccountID = '" + AccountData.AccountID.Replace("'", "''") + "', " +
                            "Panel.PIFDataFile = '" + AccountData.PifDataFile.Replace("'", "''") + "', " +
                            "Panel.VoicePhone = '" + AccountData.VoicePhone.Replace("'", "''") + "', " +
                            "Panel.TempPassCode = '" + AccountData.TempPassCode.Replace("'", "''") + "', " +
                            "Panel.UnattendedStatus = " + AccountData.UnattendedStatus.ToString() + ", " +
                            "Panel.EncryptionType = " + AccountData.EncryptionType.ToString() + ", " +
                            "Panel.ZoneOffset = " + AccountData.ZoneOffset.ToString() + ", " +
                            "Panel.EncryptionKeyID = " + AccountData.EncryptionKey.ToString() + ", " +
                            "Panel.DatalockID = " + AccountData.Datalock.ToString() + ", " +
                            "Panel.LastModified = '" + AccountData.LastModified.ToString(DATE_FORMATTER) + "', " +
                            "Panel.LastSend = " + LastSend + ", " +
                            "Panel.LastReceive = " + LastRecieve + ", " +
                            "Panel.LastCommunication = " + LastCommunication + ", " +
                            "Panel.is_remote_user_supported = " + AccountData.IsRemoteUserSupport.ToString() + " " +
                            "WHERE Panel.GUID = '" + EscapeSqlText(AccountData.GUID.ToString()) + "'";
                    }
                    break;
                case DataType.AccountWorkList:
                    // The work-list update reads the work-list fields of a CAccountData:
                    // WorkListGUID, the time-window assignment, the process date, priority, sync
                    // option and status, plus the panel's own GUID.
                    CAccountData AccountWorkListData = (CAccountData)oRecord;
                    if (CGlobalSettings.DBTypeSQL) {
                        m_oSQLServerCommand = new SqlClient.SqlCommand("NET_UpdateAccountWorkList", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerCommand.Parameters.Add("@wrklistguid", SqlDbType.NVarChar, 255).Value = AccountWorkListData.WorkListGUID;
                        m_oSQLServerCommand.Parameters.Add("@panelguid", SqlDbType.NVarChar, 255).Value = AccountWorkListData.GUID;
                        m_oSQLServerCommand.Parameters.Add("@timewindowguid", SqlDbType.NVarChar, 255).Value = AccountWorkListData.TimeWindowAssignment;
                        // SqlDbType.DateTime only holds years 1753 through 9999. A process date
                        // outside that span, such as a default DateTime in year 1, is left out of
                        // the parameter list, so the procedure gets no @processdate at all instead
                        // of the send failing with an overflow.
                        if (AccountWorkListData.WorkListProcessDate.Year >= 1753 && AccountWorkListData.WorkListProcessDate.Year <= 9999)
                            m_oSQLServerCommand.Parameters.Add("@processdate", SqlDbType.DateTime).Value = AccountWorkListData.WorkListProcessDate;
                        m_oSQLServerCommand.Parameters.Add("@Priority", SqlDbType.SmallInt).Value = AccountWorkListData.WorkListPriority;
                        m_oSQLServerCommand.Parameters.Add("@actionmask", SqlDbType.Int).Value = AccountWorkListData.PanelSyncOption;
                        m_oSQLServerCommand.Parameters.Add("@status", SqlDbType.SmallInt).Value = AccountWorkListData.WorkListStatus;
                        // VPNID and the unattended-over-cloud status are only sent to the
                        // procedure; the text form below has no columns for them.
                        m_oSQLServerCommand.Parameters.Add("@vpnid", SqlDbType.NVarChar, 255).Value = AccountWorkListData.VPNID;
                        // This @unattendedstatus is a one-character VarChar, unlike the SmallInt
                        // parameter of the same name in the Account case.
                        m_oSQLServerCommand.Parameters.Add("@unattendedstatus", SqlDbType.VarChar, 1).Value = AccountWorkListData.UnattendedOverCloudStatus;
                    }
                    else {
                        // Same year test as the SQL Server path. With a valid year the statement
                        // sets ProcessDate; otherwise the second statement is identical except
                        // that ProcessDate is left out, so the stored date stays as it was. Rows
                        // are matched by PanelGUID, so every WorkList row of that panel receives
                        // the new WorkList GUID, time window, priority, action mask and status.
                        if (AccountWorkListData.WorkListProcessDate.Year >= 1753 && AccountWorkListData.WorkListProcessDate.Year <= 9999) {
                            sSQL = "UPDATE WorkList SET " +
                                "WorkList.GUID= '" + EscapeSqlText(AccountWorkListData.WorkListGUID.ToString()) + "', " +
                                "WorkList.PanelGUID= '" + EscapeSqlText(AccountWorkListData.GUID.ToString()) + "', " +
                                "WorkList.TimeWindowGUID= '" + EscapeSqlText(AccountWorkListData.TimeWindowAssignment.ToString()) + "', " +
                                "WorkList.ProcessDate= '" + AccountWorkListData.WorkListProcessDate.ToString(DATE_FORMATTER) + "', " +
                                "WorkList.Priority= " + AccountWorkListData.WorkListPriority.ToString() + ", " +
                                "WorkList.ActionMask= " + AccountWorkListData.PanelSyncOption.ToString() + ", " +
                                "WorkList.Status= " + AccountWorkListData.WorkListStatus.ToString() + " " +
                                "WHERE WorkList.PanelGUID = '" + EscapeSqlText(AccountWorkListData.GUID.ToString()) + "'";
                        }
                        else {
                            sSQL = "UPDATE WorkList SET " +
                                "WorkList.GUID= '" + EscapeSqlText(AccountWorkListData.WorkListGUID.ToString()) + "', " +
                                "WorkList.PanelGUID= '" + EscapeSqlText(AccountWorkListData.GUID.ToString()) + "', " +
                                "WorkList.TimeWindowGUID= '" + EscapeSqlText(AccountWorkListData.TimeWindowAssignment.ToString()) + "', " +
                                "WorkList.Priority= " + AccountWorkListData.WorkListPriority.ToString() + ", " +
                                "WorkList.ActionMask= " + AccountWorkListData.PanelSyncOption.ToString() + ", " +
                                "WorkList.Status= " + AccountWorkListData.WorkListStatus.ToString() + " " +
                                "WHERE WorkList.PanelGUID = '" + EscapeSqlText(AccountWorkListData.GUID.ToString()) + "'";
                        }
                    }
                    break;
                case DataType.Lottery:
                    // Lottery carries one integer per table; each is sent as an Int parameter or
                    // appended unquoted via ToString.
                    CLottery Lottery = (CLottery)oRecord;
                    if (CGlobalSettings.DBTypeSQL) {
                        m_oSQLServerCommand = new SqlClient.SqlCommand("NET_UpdateLotteryInformation", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerCommand.Parameters.Add("@OperatorID", SqlDbType.Int).Value = Lottery.OperatorID;
                        m_oSQLServerCommand.Parameters.Add("@PanelID", SqlDbType.Int).Value = Lottery.PanelID;
                        m_oSQLServerCommand.Parameters.Add("@TemplateID", SqlDbType.Int).Value = Lottery.TemplateID;
                        m_oSQLServerCommand.Parameters.Add("@GroupID", SqlDbType.Int).Value = Lottery.GroupID;
                        m_oSQLServerCommand.Parameters.Add("@HistoryID", SqlDbType.Int).Value = Lottery.HistoryID;
                        m_oSQLServerCommand.Parameters.Add("@AccountID", SqlDbType.Int).Value = Lottery.AccountID;
                        m_oSQLServerCommand.Parameters.Add("@ActivityID", SqlDbType.Int).Value = Lottery.ActivityID;
                        m_oSQLServerCommand.Parameters.Add("@LinkID", SqlDbType.Int).Value = Lottery.LinkID;
                        m_oSQLServerCommand.Parameters.Add("@FileID", SqlDbType.Int).Value = Lottery.FileID;
                        m_oSQLServerCommand.Parameters.Add("@TimeWindowID", SqlDbType.Int).Value = Lottery.TimeWindowID;
                        m_oSQLServerCommand.Parameters.Add("@WorkListID", SqlDbType.Int).Value = Lottery.WorkListID;
                        m_oSQLServerCommand.Parameters.Add("@WorkActionID", SqlDbType.Int).Value = Lottery.WorkActionID;
                        m_oSQLServerCommand.Parameters.Add("@EntID", SqlDbType.Int).Value = Lottery.EntID;
                        m_oSQLServerCommand.Parameters.Add("@UserID", SqlDbType.Int).Value = Lottery.UserID;
                        m_oSQLServerCommand.Parameters.Add("@UserGrpID", SqlDbType.Int).Value = Lottery.UserGroupID;
                        m_oSQLServerCommand.Parameters.Add("@ScheduleID", SqlDbType.Int).Value = Lottery.ScheduleID;
                        m_oSQLServerCommand.Parameters.Add("@UserGrpPnlAcctsId", SqlDbType.Int).Value = Lottery.UserGrpPnlAcctsID;
                        m_oSQLServerCommand.Parameters.Add("@HolidayID", SqlDbType.Int).Value = Lottery.HolidayID;
                    }
                    else {
                        // This statement has no WHERE clause, so it sets these columns on every
                        // row of tblLottery.
                        sSQL = "Update tblLottery Set tblLottery.OperatorID = " + Lottery.OperatorID.ToString() + ", " +
                            "tblLottery.PanelID = " + Lottery.PanelID.ToString() + ", " +
                            "tblLottery.TemplateID = " + Lottery.TemplateID.ToString() + ", " +
                            "tblLottery.GroupID = " + Lottery.GroupID.ToString() + ", " +
                            "tblLottery.HistoryID = " + Lottery.HistoryID.ToString() + ", " +
                            "tblLottery.AccountID = " + Lottery.AccountID.ToString() + ", " +
                            "tblLottery.ActivityID = " + Lottery.ActivityID.ToString() + ", " +
                            "tblLottery.LinkID = " + Lottery.LinkID.ToString() + ", " +
                            "tblLottery.FileID = " + Lottery.FileID.ToString() + ", " +
                            "tblLottery.TimeWindowID = " + Lottery.TimeWindowID.ToString() + ", " +
                            "tblLottery.WorkListID = " + Lottery.WorkListID.ToString() + ", " +
                            "tblLottery.WorkActionID = " + Lottery.WorkActionID.ToString() + "," +
                            "tblLottery.EntID = " + Lottery.EntID.ToString() + "," +
                            "tblLottery.UserID = " + Lottery.UserID.ToString() + "," +
                            "tblLottery.UserGrpID = " + Lottery.UserGroupID.ToString() + "," +
                            "tblLottery.ScheduleID = " + Lottery.ScheduleID.ToString() + "," +
                            "tblLottery.UserGrpPnlAcctsId = " + Lottery.UserGrpPnlAcctsID.ToString() + "," +
                            "tblLottery.HolidayID = " + Lottery.HolidayID.ToString() + ";";
                    }
                    break;
                case DataType.WorkList:
                    // Here oRecord is a time-window GUID in any form whose ToString gives its
                    // text. Every WorkList row pointing at that time window is detached by
                    // blanking TimeWindowGUID and setting Status to 0.
                    if (CGlobalSettings.DBTypeSQL) {
                        m_oSQLServerCommand = new SqlClient.SqlCommand("NET_UpdateWorkList", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerCommand.Parameters.Add("@twguid", SqlDbType.NVarChar, 255).Value = oRecord.ToString();
                    }
                    else {
                        sSQL = "UPDATE WorkList SET " +
                            "WorkList.TimeWindowGUID = '', " +
                            "WorkList.Status = 0 " +
                            "WHERE WorkList.TimeWindowGUID='" + EscapeSqlText(oRecord.ToString()) + "';";
                    }
                    break;
                case DataType.WorkListEdit:
                    // The new process date for every work-list entry of this time window is
                    // computed from the current clock before either branch is chosen.
                    TimeWindowData = (CTimeWindowData)oRecord;
                    // The three locals are set to DateTime.Now only so they are definitely
                    // assigned before being passed by ref; the CUtility calls below write the
                    // values actually used.
                    DateTime startTime = DateTime.Now;
                    DateTime stopTime = DateTime.Now;
                    DateTime currentJobTime = DateTime.Now;
                    // The window's start and end times are formatted with TIME_FORMATTER and
                    // parsed back as TimeSpan values, so TimeSpan.Parse throws FormatException if
                    // that text is not a form it accepts. CalculateStartStop fills startTime and
                    // stopTime by ref from the current moment and the two spans.
                    CUtility.CalculateStartStop(DateTime.Now, TimeSpan.Parse(TimeWindowData.StartTime.ToString(TIME_FORMATTER)), TimeSpan.Parse(TimeWindowData.EndTime.ToString(TIME_FORMATTER)), ref startTime, ref stopTime);
                    // CalculateNextProcessDate gets the window type as an int, startTime moved
                    // back by one day, and the window's DayOfWeek, and writes its result into
                    // currentJobTime, which both branches then store as the process date.
                    CUtility.CalculateNextProcessDate((int)TimeWindowData.Type, startTime.AddDays(-1), TimeWindowData.DayOfWeek, ref currentJobTime);
                    if (CGlobalSettings.DBTypeSQL) {
                        m_oSQLServerCommand = new SqlClient.SqlCommand("NET_EditWorkList", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerCommand.Parameters.Add("@processdate", SqlDbType.DateTime).Value = currentJobTime;
                        // Rows are chosen by time-window GUID, so every WorkList row assigned to
                        // this window gets the same computed date.
                        m_oSQLServerCommand.Parameters.Add("@twguid", SqlDbType.NVarChar, 255).Value = TimeWindowData.GUID.ToString();
                    }
                    else {
                        sSQL = "UPDATE WorkList SET " +
                            "WorkList.ProcessDate = '" + currentJobTime.ToString(DATE_FORMATTER) + "' " +
                            "WHERE WorkList.TimeWindowGUID='" + EscapeSqlText(TimeWindowData.GUID.ToString()) + "';";
                    }
                    break;
                case DataType.UnAttendedStatus:
                    // oRecord's text is a time-window GUID. Panels having a WorkList row under
                    // that window get UnattendedStatus reset to 0; the text form finds them
                    // through the IN subquery on WorkList.
                    if (CGlobalSettings.DBTypeSQL) {
                        m_oSQLServerCommand = new SqlClient.SqlCommand("NET_SetUnAttendedStatus", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerCommand.Parameters.Add("@guidCondition", SqlDbType.NVarChar, 255).Value = oRecord.ToString();
                    }
                    else {
                        sSQL = "UPDATE Panel SET " +
                            "Panel.UnattendedStatus = 0 " +
                            "where GUID in (Select PanelGUID from WorkList where WorkList.TimeWindowGUID = '" + EscapeSqlText(oRecord.ToString()) + "');";
                    }
                    break;
                case DataType.Security:
                    // The SQL Server path sends both numbers as NVarChar text, while the text form
                    // appends them unquoted and matches tSecurity.ID.
                    CSecurity SecurityData = (CSecurity)oRecord;
                    if (CGlobalSettings.DBTypeSQL) {
                        m_oSQLServerCommand = new SqlClient.SqlCommand("NET_SetSecurity", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerCommand.Parameters.Add("@minlevel", SqlDbType.NVarChar, 255).Value = SecurityData.MinimumLevel.ToString();
                        m_oSQLServerCommand.Parameters.Add("@securityid", SqlDbType.NVarChar, 255).Value = SecurityData.SecurityID.ToString();
                    }
                    else {
                        sSQL = "UPDATE tSecurity SET " +
                            "tSecurity.MinLevel = " + SecurityData.MinimumLevel.ToString() + " " +
                            "WHERE tSecurity.ID = " + SecurityData.SecurityID.ToString() + ";";
                    }
                    break;
                case DataType.Datalock:
                    // A datalock is updated in place by its ID. In the text form, Type and Value
                    // are appended unquoted and only Name is quoted and escaped.
                    CDatalock DatalockData = (CDatalock)oRecord;
                    if (CGlobalSettings.DBTypeSQL) {
                        m_oSQLServerCommand = new SqlClient.SqlCommand("NET_UpdateDatalock", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerCommand.Parameters.Add("@datalocktype", SqlDbType.SmallInt).Value = DatalockData.Type;
                        m_oSQLServerCommand.Parameters.Add("@datalockvalue", SqlDbType.NVarChar, 255).Value = DatalockData.Value;
                        m_oSQLServerCommand.Parameters.Add("@datalockname", SqlDbType.NVarChar, 25).Value = DatalockData.Name;
                        m_oSQLServerCommand.Parameters.Add("@datalockid", SqlDbType.Int).Value = DatalockData.ID;
                    }
                    else {
                        sSQL = "UPDATE tblDataLock SET " +
                            "tblDataLock.Type = " + DatalockData.Type.ToString() + ", " +
                            "tblDataLock.Value = " + DatalockData.Value.ToString() + ", " +
                            "tblDataLock.Name = '" + EscapeSqlText(DatalockData.Name) + "' " +
                            "WHERE tblDataLock.ID = " + DatalockData.ID.ToString() + ";";
                    }
                    break;
                case DataType.EncryptionData:
                    // The encryption entry's name and value are both written as text and the entry
                    // is selected by ID; the SQL Server form sends the ID as NVarChar too.
                    CEncryptionData EncryptionData = (CEncryptionData)oRecord;
                    if (CGlobalSettings.DBTypeSQL) {
                        m_oSQLServerCommand = new SqlClient.SqlCommand("NET_UpdateEncryptionData", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerCommand.Parameters.Add("@encryptname", SqlDbType.NVarChar, 255).Value = EncryptionData.Name.ToString();
                        m_oSQLServerCommand.Parameters.Add("@encryptval", SqlDbType.NVarChar, 255).Value = EncryptionData.Value.ToString();
                        m_oSQLServerCommand.Parameters.Add("@encryptid", SqlDbType.NVarChar, 255).Value = EncryptionData.ID.ToString();
                    }
                    else {
                        sSQL = "UPDATE tblEncryptionKey SET " +
                            "tblEncryptionKey.Name = '" + EscapeSqlText(EncryptionData.Name.ToString()) + "', " +
                            "tblEncryptionKey.Value = '" + EscapeSqlText(EncryptionData.Value.ToString()) + "' " +
                            "WHERE tblEncryptionKey.ID = " + EncryptionData.ID.ToString() + ";";
                    }
                    break;
                case DataType.ActivityType:
                    // Status and ActivityTypeID are concatenated directly into the text form, with
                    // string concatenation calling their ToString; the parameter form binds them
                    // as Int.
                    CActivityType ActivityTypeData = (CActivityType)oRecord;
                    if (CGlobalSettings.DBTypeSQL) {
                        m_oSQLServerCommand = new SqlClient.SqlCommand("NET_UpdateActivityTypes", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerCommand.Parameters.Add("@activitystatus", SqlDbType.Int).Value = ActivityTypeData.Status;
                        m_oSQLServerCommand.Parameters.Add("@activityTypeID", SqlDbType.Int).Value = ActivityTypeData.ActivityTypeID;
                    }
                    else {
                        sSQL = "UPDATE ActivityTypes SET " +
                            "ActivityTypes.Status = " + ActivityTypeData.Status + " " +
                            "WHERE ActivityTypes.ID = " + ActivityTypeData.ActivityTypeID + ";";
                    }
                    break;
                case DataType.SystemNotes:
                    // A note is identified by panel GUID together with note type. The text form
                    // matches on both and writes those same two values back, so in effect only
                    // NoteHeader and Memo change.
                    CSystemNotesData noteData = (CSystemNotesData)oRecord;
                    if (CGlobalSettings.DBTypeSQL) {
                        m_oSQLServerCommand = new SqlClient.SqlCommand("NET_UpdateSystemNotes", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerCommand.Parameters.Add("@panelGUID", SqlDbType.NVarChar, 50).Value = noteData.PanelGUID;
                        m_oSQLServerCommand.Parameters.Add("@noteheader", SqlDbType.NVarChar, 50).Value = noteData.NoteHeader;
                        m_oSQLServerCommand.Parameters.Add("@notetypeid", SqlDbType.Int).Value = noteData.NoteTypeID;
                        // The memo is bound as NText, with no size limit set, unlike the
                        // 50-character header.
                        m_oSQLServerCommand.Parameters.Add("@memo", SqlDbType.NText).Value = noteData.Memo;
                    }
                    else {
                        sSQL = "UPDATE PanelNotes SET " +
                            "PanelGUID = '" + EscapeSqlText(noteData.PanelGUID.ToString()) + "', " +
                            "NoteTypeID = " + noteData.NoteTypeID.ToString() + ", " +
                            "NoteHeader = '" + EscapeSqlText(noteData.NoteHeader) + "', " +
                            "PanelNotes.Memo = '" + noteData.Memo.Replace("'", "''") + "' " +
                            "WHERE PanelGUID = '" + EscapeSqlText(noteData.PanelGUID.ToString()) + "' AND NoteTypeID = " + noteData.NoteTypeID.ToString() + ";";
                    }
                    break;
                case DataType.PanelModemData:
                    // Modem strings go to the local store through ExecuteNonQueryLocal whatever
                    // DBTypeSQL says. The row is chosen by matching PanelTypeID against
                    // ModemStrings.ID, and no SqlCommand is prepared for this case.
                    setLocal = true;
                    CPanelModemData PanelModemData = (CPanelModemData)oRecord;
                    sSQL = "UPDATE ModemStrings SET " +
                        "InitString = '" + PanelModemData.InitString.Replace("'", "''") + "', " +
                        "ResetString = '" + PanelModemData.ResetString.Replace("'", "''") + "' " +
                        "WHERE ID = " + PanelModemData.PanelTypeID.ToString() + ";";
                    break;
                case DataType.Links:
                    // Operator links are updated by GUID. In the text form the column name Key is
                    // bracketed so it is read as an identifier rather than a keyword.
                    CLinksData LinkData = (CLinksData)oRecord;
                    if (CGlobalSettings.DBTypeSQL) {
                        m_oSQLServerCommand = new SqlClient.SqlCommand("NET_UpdateLinks", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerCommand.Parameters.Add("@Caption", SqlDbType.NVarChar, 32).Value = LinkData.Caption;
                        m_oSQLServerCommand.Parameters.Add("@key", SqlDbType.NVarChar, 34).Value = LinkData.Key;
                        m_oSQLServerCommand.Parameters.Add("@GUID", SqlDbType.NVarChar, 38).Value = LinkData.GUID;
                    }
                    else {
                        sSQL = "UPDATE OperatorLinks SET " +
                            "OperatorLinks.Caption = '" + EscapeSqlText(LinkData.Caption) + "'," +
                            "OperatorLinks.[Key] = '" + EscapeSqlText(LinkData.Key) + "' " +
                            "WHERE OperatorLinks.GUID = '" + EscapeSqlText(LinkData.GUID.ToString()) + "';";
                    }
                    break;
                case DataType.Enterprise:
                    // Enterprise is sent as literal SQL on both paths. No SqlCommand is created in
                    // this case, so on SQL Server the tail reuses the command already held in
                    // m_oSQLServerCommand, switches it to Text and gives it sSQL; that field must
                    // therefore already hold a command from an earlier call.
                    CEnterpriseData entData = (CEnterpriseData)oRecord;
                    if (CGlobalSettings.DBTypeSQL) {
                        // The N prefix marks each string literal as Unicode for SQL Server; the
                        // Access form below leaves it off. EntID is appended unquoted in both
                        // forms.
                        sSQL = "UPDATE Enterprise SET "
                            + "Enterprise.Name = N'" + entData.Name.Replace("'", "''") + "',"
                            + "Enterprise.Description = N'" + entData.Description.Replace("'", "''") + "' "
                            + "WHERE Enterprise.EntId = " + entData.EntID + ";";
                    }
                    else {
                        sSQL = "UPDATE Enterprise SET "
                            + "Enterprise.Name = '" + entData.Name.Replace("'", "''") + "',"
                            + "Enterprise.Description = '" + entData.Description.Replace("'", "''") + "' "
                            + "WHERE Enterprise.EntId = " + entData.EntID + ";";
                    }
                    break;
                case DataType.EnterpriseAccounts:
                    // The account is assigned to an enterprise by panel name, limited to rows
                    // whose Category is 'U'; every panel with that name and category is updated,
                    // and the GUID plays no part.
                    CAccountData acctData = (CAccountData)oRecord;
                    if (CGlobalSettings.DBTypeSQL) {
                        sSQL = "UPDATE Panel SET "
                            + "Panel.EntId = " + acctData.EntID + " "
                            + "WHERE Panel.Name = N'" + acctData.Name.Replace("'", "''") + "' "
                            + "AND Panel.Category = 'U';";
                    }
                    else {
                        sSQL = "UPDATE Panel SET "
                            + "Panel.EntId = " + acctData.EntID + " "
                            + "WHERE Panel.Name = '" + acctData.Name.Replace("'", "''") + "' "
                            + "AND Panel.Category = 'U';";
                    }
                    break;
                case DataType.User:
                    // Users are updated by the UserID and EntID pair. The SQL Server form sends
                    // both as NVarChar parameters, while the text form appends them unquoted.
                    CUserData userData = (CUserData)oRecord;
                    if (CGlobalSettings.DBTypeSQL) {
                        m_oSQLServerCommand = new SqlClient.SqlCommand("NET_UpdateUsers", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerCommand.Parameters.Add("@username", SqlDbType.NVarChar, 255).Value = userData.Name;
                        m_oSQLServerCommand.Parameters.Add("@Description", SqlDbType.NVarChar, 255).Value = userData.Description;
                        m_oSQLServerCommand.Parameters.Add("@passcode", SqlDbType.NVarChar, 255).Value = userData.PassCode;
                        m_oSQLServerCommand.Parameters.Add("@accesscarddata", SqlDbType.NVarChar, 255).Value = userData.AccessCardData;
                        m_oSQLServerCommand.Parameters.Add("@checksum", SqlDbType.NVarChar, 255).Value = userData.CheckSum;
                        m_oSQLServerCommand.Parameters.Add("@userid", SqlDbType.NVarChar, 255).Value = userData.UserID;
                        m_oSQLServerCommand.Parameters.Add("@entid", SqlDbType.NVarChar, 255).Value = userData.EntID;
                    }
                    else {
                        sSQL = "UPDATE Users SET "
                            + "Users.Name = '" + userData.Name.Replace("'", "''") + "',"
                            + "Users.Description= '" + userData.Description.Replace("'", "''") + "',"
                            + "Users.PassCode = '" + userData.PassCode.Replace("'", "''") + "',"
                            + "Users.AccessCardData = '" + userData.AccessCardData.Replace("'", "''") + "',"
                            + "Users.CheckSum = '" + userData.CheckSum.Replace("'", "''") + "' "
                            + "WHERE Users.UserId = " + userData.UserID + " "
                            + "AND Users.EntId = " + userData.EntID + ";";

                    }
                    break;
                case DataType.Holiday:
                    CHolidayData holidayData = (CHolidayData)oRecord;
                    string holidayYRecursion = "";
                    // The Access test reads the data-folder setting, not DBTypeSQL, so the choice
                    // of recursion value and the choice between N-prefixed and plain text below
                    // are made independently.
                    if (CGlobalSettings.GetFolderValue(FolderType.DataFolder) == "Access") {
                        //Access recursive field is of integer type and its values are not stored as '1' and '0'. Use Access specific values.
                        holidayYRecursion = holidayData.YearlyRecursionStr;
                    }
                    else {
                        // Other data folders get 1 or 0 from the bool; for example,
                        // YearlyRecursion true gives Holiday.Recursive = 1, appended unquoted.
                        if (holidayData.YearlyRecursion) {
                            holidayYRecursion = "1";
                        }
                        else {
                            holidayYRecursion = "0";
                        }
                    }

                    // HolidayDate is a quoted DATE_FORMATTER literal, and the row must match both
                    // HolidayID and EntId, so a holiday ID is only looked up within its own
                    // enterprise.
                    if (CGlobalSettings.DBTypeSQL) {
                        sSQL = "UPDATE Holiday SET "
                            + "Holiday.Name = N'" + holidayData.Name.Replace("'", "''") + "',"
                            + "Holiday.Description = N'" + holidayData.Description.Replace("'", "''") + "',"
                            + "Holiday.HolidayDate = '" + holidayData.Date.ToString(DATE_FORMATTER) + "',"
                            + "Holiday.Recursive = " + holidayYRecursion + " "
                            + "WHERE Holiday.HolidayID = " + holidayData.HolidayID + " "
                            + "AND Holiday.EntId = " + holidayData.EntID + ";";
                    }
                    else {
                        sSQL = "UPDATE Holiday SET "
                            + "Holiday.Name = '" + holidayData.Name.Replace("'", "''") + "',"
                            + "Holiday.Description = '" + holidayData.Description.Replace("'", "''") + "',"
                            + "Holiday.HolidayDate = '" + holidayData.Date.ToString(DATE_FORMATTER) + "',"
                            + "Holiday.Recursive = " + holidayYRecursion + " "
                            + "WHERE Holiday.HolidayID = " + holidayData.HolidayID + " "
                            + "AND Holiday.EntId = " + holidayData.EntID + ";";

                    }
                    break;
                case DataType.Schedule:
                    CScheduleData scheduleData = (CScheduleData)oRecord;
                    string scheduleSlot = "";
                    // Same data-folder rule as Holiday: the Access folder gets the record's own
                    // SingleSlotStr, and other folders get 1 or 0 from SingleSlot.
                    if (CGlobalSettings.GetFolderValue(FolderType.DataFolder) == "Access") {
                        //Access single slot field is of integer type and its values are not stored as '1' and '0'. Use Access specific values.
                        scheduleSlot = scheduleData.SingleSlotStr;
                    }
                    else {
                        if (scheduleData.SingleSlot) {
                            scheduleSlot = "1";
                        }
                        else {
                            scheduleSlot = "0";
                        }
                    }
                    if (CGlobalSettings.DBTypeSQL) {
                        // Each weekday's start and end time is written through TIME_FORMATTER as a
                        // quoted literal, DayOfWeek as quoted ToString text, and the row must
                        // match both SkdId and EntId.
                        sSQL = "UPDATE Schedule SET "
                            + "Schedule.Name = N'" + scheduleData.Name.Replace("'", "''") + "',"
                            + "Schedule.Description = N'" + scheduleData.Description.Replace("'", "''") + "',"
                            + "Schedule.MondayStartTime = '" + scheduleData.MondayStartTime.ToString(TIME_FORMATTER) + "',"
                            + "Schedule.MondayEndTime = '" + scheduleData.MondayEndTime.ToString(TIME_FORMATTER) + "',"
                            + "Schedule.TuesdayStartTime = '" + scheduleData.TuesdayStartTime.ToString(TIME_FORMATTER) + "',"
                            + "Schedule.TuesdayEndTime = '" + scheduleData.TuesdayEndTime.ToString(TIME_FORMATTER) + "',"
                            + "Schedule.WednesdayStartTime = '" + scheduleData.WednesdayStartTime.ToString(TIME_FORMATTER) + "',"
                            + "Schedule.WednesdayEndTime = '" + scheduleData.WednesdayEndTime.ToString(TIME_FORMATTER) + "',"
                            + "Schedule.ThursdayStartTime = '" + scheduleData.ThursdayStartTime.ToString(TIME_FORMATTER) + "',"
                            + "Schedule.ThursdayEndTime = '" + scheduleData.ThursdayEndTime.ToString(TIME_FORMATTER) + "',"
                            + "Schedule.FridayStartTime = '" + scheduleData.FridayStartTime.ToString(TIME_FORMATTER) + "',"
                            + "Schedule.FridayEndTime = '" + scheduleData.FridayEndTime.ToString(TIME_FORMATTER) + "',"
                            + "Schedule.SaturdayStartTime = '" + scheduleData.SaturdayStartTime.ToString(TIME_FORMATTER) + "',"
                            + "Schedule.SaturdayEndTime = '" + scheduleData.SaturdayEndTime.ToString(TIME_FORMATTER) + "',"
                            + "Schedule.SundayStartTime = '" + scheduleData.SundayStartTime.ToString(TIME_FORMATTER) + "',"
                            + "Schedule.SundayEndTime = '" + scheduleData.SundayEndTime.ToString(TIME_FORMATTER) + "',"
                            + "Schedule.DayOfWeek = '" + scheduleData.DayOfWeek.ToString() + "',"
                            + "Schedule.SingleSlot = " + scheduleSlot + " "
                            + "WHERE Schedule.SkdId = " + scheduleData.ScheduleID.ToString() + " "
                            + "AND Schedule.EntId = " + scheduleData.EntID.ToString() + ";";
                    }
                    else {
                        sSQL = "UPDATE Schedule SET "
                            + "Schedule.Name = '" + scheduleData.Name.Replace("'", "''") + "',"
                            + "Schedule.Description = '" + scheduleData.Description.Replace("'", "''") + "',"
                            + "Schedule.MondayStartTime = '" + scheduleData.MondayStartTime.ToString(TIME_FORMATTER) + "',"
                            + "Schedule.MondayEndTime = '" + scheduleData.MondayEndTime.ToString(TIME_FORMATTER) + "',"
                            + "Schedule.TuesdayStartTime = '" + scheduleData.TuesdayStartTime.ToString(TIME_FORMATTER) + "',"
                            + "Schedule.TuesdayEndTime = '" + scheduleData.TuesdayEndTime.ToString(TIME_FORMATTER) + "',"
                            + "Schedule.WednesdayStartTime = '" + scheduleData.WednesdayStartTime.ToString(TIME_FORMATTER) + "',"
                            + "Schedule.WednesdayEndTime = '" + scheduleData.WednesdayEndTime.ToString(TIME_FORMATTER) + "',"
                            + "Schedule.ThursdayStartTime = '" + scheduleData.ThursdayStartTime.ToString(TIME_FORMATTER) + "',"
                            + "Schedule.ThursdayEndTime = '" + scheduleData.ThursdayEndTime.ToString(TIME_FORMATTER) + "',"
                            + "Schedule.FridayStartTime = '" + scheduleData.FridayStartTime.ToString(TIME_FORMATTER) + "',"
                            + "Schedule.FridayEndTime = '" + scheduleData.FridayEndTime.ToString(TIME_FORMATTER) + "',"
                            + "Schedule.SaturdayStartTime = '" + scheduleData.SaturdayStartTime.ToString(TIME_FORMATTER) + "',"
                            + "Schedule.SaturdayEndTime = '" + scheduleData.SaturdayEndTime.ToString(TIME_FORMATTER) + "',"
                            + "Schedule.SundayStartTime = '" + scheduleData.SundayStartTime.ToString(TIME_FORMATTER) + "',"
                            + "Schedule.SundayEndTime = '" + scheduleData.SundayEndTime.ToString(TIME_FORMATTER) + "',"
                            + "Schedule.DayOfWeek = '" + scheduleData.DayOfWeek.ToString() + "',"
                            + "Schedule.SingleSlot = " + scheduleSlot + " "
                            + "WHERE Schedule.SkdId = " + scheduleData.ScheduleID.ToString() + " "
                            + "AND Schedule.EntId = " + scheduleData.EntID.ToString() + ";";
                    }
                    break;
                case DataType.UserGroup:
                    CUserGroupData userGroupData = (CUserGroupData)oRecord;
                    if (CGlobalSettings.DBTypeSQL) {
                        // Authority is appended unquoted via ToString. The row must match both
                        // UserGrpId and EntId, and only the SQL Server form marks its names as
                        // Unicode with N.
                        sSQL = "UPDATE UserGroup SET "
                            + "UserGroup.Name = N'" + userGroupData.Name.Replace("'", "''") + "',"
                            + "UserGroup.Description = N'" + userGroupData.Description.Replace("'", "''") + "', "
                            + "UserGroup.Authority = " + userGroupData.Authority.ToString() + " "
                            + "WHERE UserGroup.UserGrpId = " + userGroupData.UserGroupID + " "
                            + "AND UserGroup.EntId = " + userGroupData.EntID + ";";
                    }
                    else {
                        sSQL = "UPDATE UserGroup SET "
                            + "UserGroup.Name = '" + userGroupData.Name.Replace("'", "''") + "',"
                            + "UserGroup.Description = '" + userGroupData.Description.Replace("'", "''") + "', "
                            + "UserGroup.Authority = " + userGroupData.Authority.ToString() + " "
                            + "WHERE UserGroup.UserGrpId = " + userGroupData.UserGroupID + " "
                            + "AND UserGroup.EntId = " + userGroupData.EntID + ";";

                    }
                    break;
                case DataType.Update_Temp_UserGrp_PnlActs:
                    // oRecord is an ArrayList whose item 0 is the row ID and item 1 the enable
                    // value; a list with fewer than two items throws ArgumentOutOfRangeException
                    // at the index.
                    ArrayList dataRecord = (ArrayList)oRecord;
                    string tempEnableVal = dataRecord[1].ToString();
                    if (CGlobalSettings.GetFolderValue(FolderType.DataFolder) == "Access") {
                        //Access enable field is of integer type and its values are not stored as '1' and '0'. Use Access specific values.
                        tempEnableVal = dataRecord[1].ToString();
                    }
                    else {
                        // Outside Access only the exact text True becomes 1. A bool true gives
                        // True through ToString; false, or text such as lowercase true, gives 0.
                        if (tempEnableVal == "True") {
                            tempEnableVal = "1";
                        }
                        else {
                            tempEnableVal = "0";
                        }
                    }
                    // Convert.ToInt64 on item 0 means a non-numeric ID throws before the statement
                    // is built, and only its integer text reaches the WHERE clause.
                    sSQL = "UPDATE Temp_UserGrp_PnlActs SET "
                            + "Temp_UserGrp_PnlActs.Enable = " + tempEnableVal + " "
                            + "WHERE Temp_UserGrp_PnlActs.UsergrpPnlAcctsId = " + Convert.ToInt64(dataRecord[0]).ToString() + ";";
                    break;
                case DataType.UOM_PanelSettings:
                    // The settings row is chosen by GUID, and its PanelID is rewritten along with
                    // ActionMask and ZoneOffset.
                    CUOMData UOMdata = (CUOMData)oRecord;
                    sSQL = "UPDATE UOM_PnlSettings SET " +
                        "ActionMask = " + UOMdata.ActionMask.ToString() + ", " +
                        "PanelID = " + UOMdata.PanelID.ToString() + ", " +
                        "ZoneOffset = " + UOMdata.UOMZoneOffset.ToString() + " " +
                        "WHERE GUID = '" + EscapeSqlText(UOMdata.GUID.ToString()) + "'";
                    break;
                case DataType.UOM_PanelSettingsAll:
                    CUOMData UOMAlldata = (CUOMData)oRecord;
                    // Unlike UOM_PanelSettings, rows are selected by PanelID, so every settings
                    // row for that panel gets the same ActionMask and ZoneOffset, and the record's
                    // GUID is ignored.
                    sSQL = "UPDATE UOM_PnlSettings SET " +
                        "ActionMask = " + UOMAlldata.ActionMask.ToString() + ", " +
                        "ZoneOffset = " + UOMAlldata.UOMZoneOffset.ToString() + " " +
                        "WHERE PanelID = " + UOMAlldata.PanelID.ToString();
                    break;
                case DataType.UOM_PanelTimeAdjustments:
                    // Only panel ID 19 and the three IDs 66, 67 and 68 have a registry setting
                    // here. For any other ID the method returns 0 at once, without touching the
                    // database or the shared command.
                    CUOMData TimeAdjData = (CUOMData)oRecord;
                    string timeAdjustment = "";
                    if (TimeAdjData.PanelID == 19) {
                        // The registry value is read under a separate name for panel 19, and both
                        // reads pass "0" as the second argument.
                        timeAdjustment = CUOMSettings.ReadInUOMRegistry("PanelTimeAdjustment", "0"); ;
                    }
                    else
                        if (TimeAdjData.PanelID == 66 || TimeAdjData.PanelID == 68 || TimeAdjData.PanelID == 67) {       // GV3 Panels
                        timeAdjustment = CUOMSettings.ReadInUOMRegistry("PanelTimeAdjustmentGV3", "0"); ;
                        }
                        else {
                            return 0;
                        }
                    // The registry text is appended unquoted as the new ZoneOffset, and PanelID is
                    // compared with Panel.PanelType, so all panels of that type share the
                    // adjustment. For example, ID 67 with a stored value of 2 gives UPDATE Panel
                    // SET Panel.ZoneOffset = 2 WHERE Panel.PanelType = 67.
                    if (timeAdjustment != "") {
                        sSQL = "UPDATE Panel SET " +
                            "Panel.ZoneOffset = " + timeAdjustment + " " +
                            "WHERE Panel.PanelType = " + TimeAdjData.PanelID.ToString();
                    }
                    break;
                case DataType.WorkListAlert:
                    // The Access data folder is given the literal No and other folders 0. The
                    // statement has no WHERE clause, so it clears the Alert column on every
                    // WorkListAlert row.
                    string alert = "0";
                    if (CGlobalSettings.GetFolderValue(FolderType.DataFolder) == "Access") {
                        alert = "No";
                    }

                    sSQL = "UPDATE WorkListAlert SET "
                        + "WorkListAlert.Alert = " + alert;
                    break;
                case DataType.tblActivityLogSize:
                    // oRecord must be a boxed int in both branches: the (int) unboxing throws
                    // InvalidCastException for any other type, including a boxed long or short.
                    if (!CGlobalSettings.DBTypeSQL) {
                        sSQL = "UPDATE tblActivityLogSize SET "
                        + "ActivityLogSize = " + ((int)oRecord).ToString();
                    }
                    else {
                        m_oSQLServerCommand = new SqlClient.SqlCommand("NET_UpdateActivityLogSize", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerCommand.Parameters.Add("@LogSize", SqlDbType.Int).Value = (int)oRecord;
                    }

                    break;
                case DataType.LocalFirmwares:
                    CFirmwareData firmwareData = (CFirmwareData)oRecord;
                    // This is parameterised text on a new command. LocalFirmwares is not on the
                    // tail's stored-procedure list, so on SQL Server the tail sets this text as
                    // CommandText and the @FileName, @Description and @GUID placeholders bind to
                    // the values added here. AddWithValue lets the provider infer each parameter's
                    // type from the value.
                    sSQL = "UPDATE LocalFirmwares SET FileName=@FileName, Description=@Description where GUID=@GUID";
                    m_oSQLServerCommand = new SqlClient.SqlCommand();
                    m_oSQLServerCommand.Connection = m_oSQLServerConnection;
                    m_oSQLServerCommand.Parameters.AddWithValue("@FileName", firmwareData.FileName);
                    m_oSQLServerCommand.Parameters.AddWithValue("@Description", firmwareData.Description);
                    m_oSQLServerCommand.Parameters.AddWithValue("@GUID", Convert.ToString(firmwareData.GUID));
                    break;
                case DataType.CustomText:
                    // oRecord must be a List<string> with at least three items. Items 0, 1 and 2
                    // fill CustomText1 to CustomText3, and a shorter list throws
                    // ArgumentOutOfRangeException.
                    List<string> customTexts = (List<string>)oRecord;
                    // The statement has no WHERE clause, so the three texts are written to every
                    // row of CustomTextDetails; like LocalFirmwares, it relies on the tail setting
                    // this text on the new command.
                    sSQL = "Update CustomTextDetails Set CustomText1=@CustomText1,CustomText2=@CustomText2,CustomText3=@CustomText3";
                    m_oSQLServerCommand = new SqlClient.SqlCommand();
                    m_oSQLServerCommand.Connection = m_oSQLServerConnection;
                    m_oSQLServerCommand.Parameters.AddWithValue("@CustomText1", customTexts[0]);
                    m_oSQLServerCommand.Parameters.AddWithValue("@CustomText2", customTexts[1]);
                    m_oSQLServerCommand.Parameters.AddWithValue("@CustomText3", customTexts[2]);
                    break;
                case DataType.PanelCellularData:
                    // Columns come from a DataRow. @PanelGUID is always sent, while each other
                    // parameter is added only when its column is not DBNull, so missing values
                    // reach the procedure as omitted parameters rather than nulls.
                    DataRow dr = (DataRow)oRecord;
                    m_oSQLServerCommand = new SqlClient.SqlCommand("NET_UpdatePanelCelluarData", m_oSQLServerConnection);
                    m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                    m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                    m_oSQLServerCommand.Parameters.Add("@PanelGUID", SqlDbType.NVarChar, 38).Value = dr["PanelGUID"].ToString();
                    if (!dr.IsNull("MEID"))
                        m_oSQLServerCommand.Parameters.Add("@MEID", SqlDbType.NVarChar).Value = dr["MEID"].ToString();
                    if (!dr.IsNull("PhoneNumber"))
                        m_oSQLServerCommand.Parameters.Add("@PhoneNumber", SqlDbType.NVarChar).Value = dr["PhoneNumber"].ToString();
                    if (!dr.IsNull("IPAddress"))
                        m_oSQLServerCommand.Parameters.Add("@IPAddress", SqlDbType.NVarChar).Value = dr["IPAddress"].ToString();
                    // Numeric columns must also be above zero; for example, a Port of 0 is treated
                    // like a missing one and @Port is not added. Convert.ToInt32 throws if the
                    // column holds text that is not a number.
                    if (!dr.IsNull("Port") && Convert.ToInt32(dr["Port"]) > 0)
                        m_oSQLServerCommand.Parameters.Add("@Port", SqlDbType.Int).Value = Convert.ToInt32(dr["Port"]);
                    if (!dr.IsNull("UseVPN"))
                        m_oSQLServerCommand.Parameters.Add("@UseVPN", SqlDbType.Bit).Value = Convert.ToBoolean(dr["UseVPN"]);
                    if (!dr.IsNull("DataPlanID"))
                        m_oSQLServerCommand.Parameters.Add("@DataPlanID", SqlDbType.NVarChar).Value = dr["DataPlanID"].ToString();
                    if (!dr.IsNull("DataPlanName"))
                        m_oSQLServerCommand.Parameters.Add("@DataPlanName", SqlDbType.NVarChar).Value = dr["DataPlanName"].ToString();
                    if (!dr.IsNull("SimpleName"))
                        m_oSQLServerCommand.Parameters.Add("@SimpleName", SqlDbType.NVarChar).Value = dr["SimpleName"].ToString();
                    if (!dr.IsNull("DataPlanMax") && Convert.ToInt32(dr["DataPlanMax"]) > 0)
                        m_oSQLServerCommand.Parameters.Add("@DataPlanMax", SqlDbType.Int).Value = Convert.ToInt32(dr["DataPlanMax"]);
                    if (!dr.IsNull("SMSMax") && Convert.ToInt32(dr["SMSMax"]) > 0)
                        m_oSQLServerCommand.Parameters.Add("@SMSMax", SqlDbType.Int).Value = Convert.ToInt32(dr["SMSMax"]);
                    if (!dr.IsNull("Description"))
                        m_oSQLServerCommand.Parameters.Add("@Description", SqlDbType.NVarChar).Value = dr["Description"].ToString();
                    if (!dr.IsNull("PanelCellularID") && Convert.ToInt32(dr["PanelCellularID"]) > 0)
                        m_oSQLServerCommand.Parameters.Add("@PanelCellularID", SqlDbType.Int).Value = Convert.ToInt32(dr["PanelCellularID"]);
                    break;
                // This case accepts either a DataRow or an AccountPanelMapping; the mapping is
                // turned into a row by GetPanelCloudData for its AccountGUID, and any other type
                // fails the cast.
                case DataType.AccountPanelMapping:
                    // The views hand over the account's mapping object; its row form carries the same columns.
                    DataRow dr2 = oRecord as DataRow ?? ((AccountPanelMapping)oRecord).GetPanelCloudData(((AccountPanelMapping)oRecord).AccountGUID);
                    m_oSQLServerCommand = new SqlClient.SqlCommand("NET_InsertUpdateAccountPanelMapping", m_oSQLServerConnection);
                    m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                    m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                    // The same optional-parameter rule as the cellular data applies: only columns
                    // that are not DBNull become parameters, so the insert-or-update procedure
                    // receives just the fields present in the row.
                    if (!dr2.IsNull("AccountGUID"))
                        m_oSQLServerCommand.Parameters.Add("@AccountGUID", SqlDbType.NVarChar, 76).Value = dr2["AccountGUID"].ToString();
                    if (!dr2.IsNull("PanelID"))
                        m_oSQLServerCommand.Parameters.Add("@PanelID", SqlDbType.NVarChar, 255).Value = dr2["PanelID"].ToString();
                    if (!dr2.IsNull("RSCToken"))
                        m_oSQLServerCommand.Parameters.Add("@RSCToken", SqlDbType.NVarChar, 255).Value = dr2["RSCToken"].ToString();
                    if (!dr2.IsNull("IsRegistered"))
                        m_oSQLServerCommand.Parameters.Add("@IsRegistered", SqlDbType.Bit).Value = dr2["IsRegistered"].ToString();
                    if (!dr2.IsNull("IsConnected"))
                        m_oSQLServerCommand.Parameters.Add("@IsConnected", SqlDbType.Bit).Value = dr2["IsConnected"].ToString();
                    // Both timestamps go through Convert.ToDateTime, which throws FormatException
                    // if the column holds text that is not a date.
                    if (!dr2.IsNull("LicenseExpiration"))
                        m_oSQLServerCommand.Parameters.Add("@LicenseExpiration", SqlDbType.DateTime).Value = Convert.ToDateTime(dr2["LicenseExpiration"]);
                    if (!dr2.IsNull("LastStatusDateTime"))
                        m_oSQLServerCommand.Parameters.Add("@LastStatusDateTime", SqlDbType.DateTime).Value = Convert.ToDateTime(dr2["LastStatusDateTime"]);
                    break;
                case DataType.EncryptionKeys:
                    // Only the SQL Server path prepares anything here: the record's ToString text
                    // is sent whole as a single NText parameter to NET_RestoreEncryptionKeys.
                    if (CGlobalSettings.DBTypeSQL) {
                        m_oSQLServerCommand = new SqlClient.SqlCommand("NET_RestoreEncryptionKeys", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        m_oSQLServerCommand.Parameters.Add("@XmlData", SqlDbType.NText).Value = (string)oRecord.ToString();
                    }
                    break;
                case DataType.Proxy:
                    // Proxy settings go through an insert-or-update procedure on both paths, with
                    // no text form.
                    CProxyData proxyData = (CProxyData)oRecord;
                    m_oSQLServerCommand = new SqlClient.SqlCommand("NET_InsertUpdateProxy", m_oSQLServerConnection);
                    m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                    m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                    // @ID and @UseProxy are always sent. Name and URL are sent only when not null
                    // or empty, and Port only when it is not null, so blank fields reach the
                    // procedure as omitted parameters rather than empty strings.
                    m_oSQLServerCommand.Parameters.Add("@ID", SqlDbType.Int).Value = proxyData.ID;
                    if (!string.IsNullOrEmpty(proxyData.Name)) {
                        m_oSQLServerCommand.Parameters.Add("@Name", SqlDbType.NVarChar, 255).Value = proxyData.Name;
                    }
                    m_oSQLServerCommand.Parameters.Add("@UseProxy", SqlDbType.Bit).Value = proxyData.UseProxy;
                    if (!string.IsNullOrEmpty(proxyData.URL)) {
                        m_oSQLServerCommand.Parameters.Add("@URL", SqlDbType.NVarChar, 255).Value = proxyData.URL;
                    }
                    if (proxyData.Port != null) {
                        m_oSQLServerCommand.Parameters.Add("@Port", SqlDbType.Int).Value = proxyData.Port;
                    }
                    break;
                case DataType.ProxyCredentials:
                    // Casting a null record yields null rather than throwing, so a null record
                    // leaves this command with no parameters at all.
                    COperatorProxyCredentialsData proxProxyCredentials = (COperatorProxyCredentialsData)oRecord;
                    m_oSQLServerCommand = new SqlClient.SqlCommand("NET_InsertUpdateProxyCredentials", m_oSQLServerConnection);
                    m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                    m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                    if (proxProxyCredentials != null) {
                        // Each text field is added only when not null or empty; UseDefault is sent
                        // whenever the record exists.
                        if (!string.IsNullOrEmpty(proxProxyCredentials.OperatorGUID)) {
                            m_oSQLServerCommand.Parameters.Add("@OperatorGUID", SqlDbType.NVarChar, 255).Value = proxProxyCredentials.OperatorGUID;
                        }
                        m_oSQLServerCommand.Parameters.Add("@UseDefault", SqlDbType.Bit).Value = proxProxyCredentials.UseDefault;
                        if (!string.IsNullOrEmpty(proxProxyCredentials.User)) {
                            m_oSQLServerCommand.Parameters.Add("@User", SqlDbType.NVarChar, 255).Value = proxProxyCredentials.User;
                        }
                        if (!string.IsNullOrEmpty(proxProxyCredentials.Password)) {
                            m_oSQLServerCommand.Parameters.Add("@Password", SqlDbType.NVarChar, 255).Value = proxProxyCredentials.Password;
                        }
                        if (!string.IsNullOrEmpty(proxProxyCredentials.Domain)) {
                            m_oSQLServerCommand.Parameters.Add("@Domain", SqlDbType.NVarChar, 255).Value = proxProxyCredentials.Domain;
                        }
                    }
                    break;
                case DataType.OperatorProxyCredentials:
                    // This is the row form of the same procedure. A DBNull column's ToString is
                    // empty, so the IsNullOrEmpty tests also skip DBNull values.
                    DataRow drProxyCred = (DataRow)oRecord;
                    m_oSQLServerCommand = new SqlClient.SqlCommand("NET_InsertUpdateProxyCredentials", m_oSQLServerConnection);
                    m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                    m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                    if (drProxyCred != null) {
                        if (!string.IsNullOrEmpty(drProxyCred["OperatorGUID"].ToString())) {
                            m_oSQLServerCommand.Parameters.Add("@OperatorGUID", SqlDbType.NVarChar, 255).Value = drProxyCred["OperatorGUID"];
                        }
                        // UseDefault is parsed with Int16.Parse from the column's text, so the
                        // column must hold an integer such as 0 or 1; a value whose text is True
                        // throws FormatException.
                        m_oSQLServerCommand.Parameters.Add("@UseDefault", SqlDbType.Bit).Value = Int16.Parse((drProxyCred["UseDefault"]).ToString());
                        if (!string.IsNullOrEmpty(drProxyCred["User"].ToString())) {
                            m_oSQLServerCommand.Parameters.Add("@User", SqlDbType.NVarChar, 255).Value = drProxyCred["User"];
                        }
                        if (!string.IsNullOrEmpty(drProxyCred["Password"].ToString())) {
                            m_oSQLServerCommand.Parameters.Add("@Password", SqlDbType.NVarChar, 255).Value = drProxyCred["Password"];
                        }
                        if (!string.IsNullOrEmpty(drProxyCred["Domain"].ToString())) {
                            m_oSQLServerCommand.Parameters.Add("@Domain", SqlDbType.NVarChar, 255).Value = drProxyCred["Domain"].ToString();
                        }
                    }
                    break;
                case DataType.WSCredentials:
                    // Web-service credentials follow the same pattern: text fields are added only
                    // when not empty, and a null record gives a command without parameters.
                    COperatorWSCredentialsData wSCredentialsData = (COperatorWSCredentialsData)oRecord;
                    m_oSQLServerCommand = new SqlClient.SqlCommand("NET_InsertUpdateWSCredentials", m_oSQLServerConnection);
                    m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                    m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                    if (wSCredentialsData != null) {
                        if (!string.IsNullOrEmpty(wSCredentialsData.OperatorGUID)) {
                            m_oSQLServerCommand.Parameters.Add("@OperatorGUID", SqlDbType.NVarChar, 255).Value = wSCredentialsData.OperatorGUID;
                        }
                        if (!string.IsNullOrEmpty(wSCredentialsData.WSUserName)) {
                            m_oSQLServerCommand.Parameters.Add("@WSUserName", SqlDbType.NVarChar, 255).Value = wSCredentialsData.WSUserName;
                        }
                        if (!string.IsNullOrEmpty(wSCredentialsData.WSPassword)) {
                            m_oSQLServerCommand.Parameters.Add("@WSPassword", SqlDbType.NVarChar, 255).Value = wSCredentialsData.WSPassword;
                        }
                        if (!string.IsNullOrEmpty(wSCredentialsData.WSDealerID)) {
                            // The parameter name @WSDealerdID must keep this exact spelling, which
                            // the row-based case below also uses for both its parameter and its
                            // column name.
                            m_oSQLServerCommand.Parameters.Add("@WSDealerdID", SqlDbType.NVarChar, 255).Value = wSCredentialsData.WSDealerID;
                        }
                        // WebServiceType is cast to int and sent only when non-zero, so a record
                        // whose type is the enum's zero value sends no @WebServiceType.
                        if ((int)wSCredentialsData.WebServiceType != 0) {
                            m_oSQLServerCommand.Parameters.Add("@WebServiceType", SqlDbType.Int).Value = (int)wSCredentialsData.WebServiceType;
                        }
                    }
                    break;
                case DataType.OperatorWSCredentials:
                    // This is the row form of the web-service credentials, read by column name;
                    // the same empty-or-DBNull skipping applies to the four text columns.
                    DataRow drWSCred = (DataRow)oRecord;
                    m_oSQLServerCommand = new SqlClient.SqlCommand("NET_InsertUpdateWSCredentials", m_oSQLServerConnection);
                    m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                    m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                    if (drWSCred != null) {
                        if (!string.IsNullOrEmpty(drWSCred["OperatorGUID"].ToString())) {
                            m_oSQLServerCommand.Parameters.Add("@OperatorGUID", SqlDbType.NVarChar, 255).Value = drWSCred["OperatorGUID"];
                        }
                        if (!string.IsNullOrEmpty(drWSCred["WSUserName"].ToString())) {
                            m_oSQLServerCommand.Parameters.Add("@WSUserName", SqlDbType.NVarChar, 255).Value = drWSCred["WSUserName"];
                        }
                        if (!string.IsNullOrEmpty(drWSCred["WSPassword"].ToString())) {
                            m_oSQLServerCommand.Parameters.Add("@WSPassword", SqlDbType.NVarChar, 255).Value = drWSCred["WSPassword"];
                        }
                        if (!string.IsNullOrEmpty(drWSCred["WSDealerdID"].ToString())) {
                            m_oSQLServerCommand.Parameters.Add("@WSDealerdID", SqlDbType.NVarChar, 255).Value = drWSCred["WSDealerdID"];
                        }
                        // WebServiceType is parsed from the column text with Int16.Parse, once for
                        // the test and again for the value. Non-integer text throws
                        // FormatException, and values outside the Int16 range throw
                        // OverflowException.
                        if ((Int16.Parse((drWSCred["WebServiceType"]).ToString())) != 0) {
                            m_oSQLServerCommand.Parameters.Add("@WebServiceType", SqlDbType.Int).Value = (Int16.Parse((drWSCred["WebServiceType"]).ToString()));
                        }
                    }
                    break;
                case DataType.RSCDealer:
                    // Dealer information goes through an insert-or-update procedure. @ID is sent
                    // whenever the record is not null; every text field is sent only when not
                    // empty, and the logo bytes only when present.
                    CRASDealerInfoData DealerInfoData = (CRASDealerInfoData)oRecord;
                    m_oSQLServerCommand = new SqlClient.SqlCommand("NET_InsertUpdateRSCDealerInfo", m_oSQLServerConnection);
                    m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                    m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                    if (DealerInfoData != null) {
                        m_oSQLServerCommand.Parameters.Add("@ID", SqlDbType.Int).Value = DealerInfoData.ID;
                        if (!string.IsNullOrEmpty(DealerInfoData.Name)) {
                            m_oSQLServerCommand.Parameters.Add("@Name", SqlDbType.NVarChar, 255).Value = DealerInfoData.Name;
                        }
                        if (!string.IsNullOrEmpty(DealerInfoData.Phone)) {
                            m_oSQLServerCommand.Parameters.Add("@Phone", SqlDbType.NVarChar, 255).Value = DealerInfoData.Phone;
                        }
                        if (!string.IsNullOrEmpty(DealerInfoData.Address)) {
                            m_oSQLServerCommand.Parameters.Add("@Address", SqlDbType.NVarChar, 255).Value = DealerInfoData.Address;
                        }
                        if (!string.IsNullOrEmpty(DealerInfoData.Email)) {
                            m_oSQLServerCommand.Parameters.Add("@Email", SqlDbType.NVarChar, 255).Value = DealerInfoData.Email;
                        }
                        if (!string.IsNullOrEmpty(DealerInfoData.WebSite)) {
                            m_oSQLServerCommand.Parameters.Add("@Website", SqlDbType.NVarChar, 255).Value = DealerInfoData.WebSite;
                        }
                        if (!string.IsNullOrEmpty(DealerInfoData.ContactName)) {
                            m_oSQLServerCommand.Parameters.Add("@ContactName", SqlDbType.NVarChar, 255).Value = DealerInfoData.ContactName;
                        }
                        if (!string.IsNullOrEmpty(DealerInfoData.Address2)) {
                            m_oSQLServerCommand.Parameters.Add("@Address2", SqlDbType.NVarChar, 255).Value = DealerInfoData.Address2;
                        }
                        if (!string.IsNullOrEmpty(DealerInfoData.City)) {
                            m_oSQLServerCommand.Parameters.Add("@City", SqlDbType.NVarChar, 255).Value = DealerInfoData.City;
                        }
                        if (!string.IsNullOrEmpty(DealerInfoData.State)) {
                            m_oSQLServerCommand.Parameters.Add("@State", SqlDbType.NVarChar, 255).Value = DealerInfoData.State;
                        }
                        if (!string.IsNullOrEmpty(DealerInfoData.Country)) {
                            m_oSQLServerCommand.Parameters.Add("@Country", SqlDbType.NVarChar, 255).Value = DealerInfoData.Country;
                        }
                        if (!string.IsNullOrEmpty(DealerInfoData.PostalCode)) {
                            m_oSQLServerCommand.Parameters.Add("@PostalCode", SqlDbType.NVarChar, 255).Value = DealerInfoData.PostalCode;
                        }
                        if (DealerInfoData.LogoByteArray != null) {
                            m_oSQLServerCommand.Parameters.Add("@LogoByteArray", SqlDbType.VarBinary).Value = DealerInfoData.LogoByteArray;
                        }
                        if (!string.IsNullOrEmpty(DealerInfoData.CustomerID)) {
                            // CustomerID is declared with size 256, one more than the other dealer
                            // fields.
                            m_oSQLServerCommand.Parameters.Add("@CustomerID", SqlDbType.NVarChar, 256).Value = DealerInfoData.CustomerID;
                        }
                    }
                    break;
                case DataType.Webservice:
                    // The web-service URL is updated by ID. The URL parameter allows 550
                    // characters and is skipped when empty, so an empty URL sends only @ID.
                    CWebServicesData webService = (CWebServicesData)oRecord;
                    m_oSQLServerCommand = new SqlClient.SqlCommand("NET_UpdateWebServices", m_oSQLServerConnection);
                    m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                    m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                    if (webService != null) {
                        m_oSQLServerCommand.Parameters.Add("@ID", SqlDbType.Int).Value = webService.ID;
                        if (!string.IsNullOrEmpty(webService.URL)) {
                            m_oSQLServerCommand.Parameters.Add("@URL", SqlDbType.NVarChar, 550).Value = webService.URL;
                        }
                    }
                    break;
                case DataType.WebserviceURLRecords:
                    DataRow drWSUrl = (DataRow)oRecord;
                    m_oSQLServerCommand = new SqlClient.SqlCommand("NET_UpdateWebServices", m_oSQLServerConnection);
                    m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                    m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                    if (drWSUrl != null) {
                        // The ID column is parsed with Int16.Parse, so an ID above 32767 throws
                        // OverflowException even though the parameter is declared Int.
                        m_oSQLServerCommand.Parameters.Add("@ID", SqlDbType.Int).Value = Int16.Parse((drWSUrl["ID"]).ToString());
                        if (!string.IsNullOrEmpty(drWSUrl["URL"].ToString())) {
                            m_oSQLServerCommand.Parameters.Add("@URL", SqlDbType.NVarChar, 550).Value = drWSUrl["URL"];
                        }
                    }
                    break;
                case DataType.PnlActsUpdate:
                    // Only the area-1 row of the panel gets the new AccountID; rows for other area
                    // numbers keep theirs.
                    CPnlAcctsData pnlActsData = (CPnlAcctsData)oRecord;
                    sSQL = "UPDATE tPnlActs SET AccountID = '" + EscapeSqlText(pnlActsData.AccountID) + "' "
                            + "WHERE PanelGUID = '" + EscapeSqlText(Convert.ToString(pnlActsData.PanelGUID)) + "' "
                            + "AND AreaNumber = 1";
                    break;
                case DataType.AccountPanelMappingUpdate:
                    // Only RSCToken changes, on the AccountPanelMapping row chosen by AccountGUID;
                    // the other mapping columns are written by the AccountPanelMapping case
                    // instead.
                    AccountPanelMapping accountPanelMapping = (AccountPanelMapping)oRecord;
                    sSQL = "UPDATE AccountPanelMapping SET RSCToken = '" + EscapeSqlText(accountPanelMapping.RSCToken) + "' "
                            + "WHERE AccountGUID = '" + EscapeSqlText(Convert.ToString(accountPanelMapping.AccountGUID)) + "'";
                    break;
                case DataType.RPSManager:
                    // Each flag goes through Convert.ToBoolean and is concatenated, which writes
                    // the text True or False inside quotes, for example CIAMEnabled = 'True'. A
                    // string flag that is not True or False throws FormatException before the
                    // statement is built. Text fields pass through EscapeSqlText, and the row is
                    // matched on RPSGUID.
                    RPSManager rpsManager = (RPSManager)oRecord;
                    sSQL = "UPDATE [RPSManager] SET CIAMSwitchtoUserHub = '" + Convert.ToBoolean(rpsManager.CIAMSwitchtoUserHub) + "', CIAMEnabled = '" + Convert.ToBoolean(rpsManager.CIAMEnabled) + "', ServicePortalOnboarded = '" + Convert.ToBoolean(rpsManager.ServicePortalOnboarded)
                        + "', UseDeviceConnectionService = '" + Convert.ToBoolean(rpsManager.UseDeviceConnectionService)
                        + "', AllowCBSAuthCloudPanelConnections = '" + Convert.ToBoolean(rpsManager.AllowCBSAuthCloudPanelConnections) + "', AllowRPSUploadPanelInfo = '" + Convert.ToBoolean(rpsManager.AllowRPSUploadPanelInfo) + "', OnlineServiceKey = '" + EscapeSqlText(rpsManager.OnlineServiceKey) + "', CustomerID = '" + EscapeSqlText(rpsManager.CustomerID) + "', DealerID = '" + EscapeSqlText(rpsManager.DealerID) + "', ServicePortalURL = '" + EscapeSqlText(rpsManager.ServicePortalURL) + "', SSOMyProfilePageURL = '" + EscapeSqlText(rpsManager.SSOMyProfilePageURL) + "' WHERE RPSGUID = '" + EscapeSqlText(Convert.ToString(rpsManager.RPSIdentifier)) + "'";
                    break;
                case DataType.CiamOSKUpdate:
                    // This is a narrow form of the RPSManager update, touching only the online
                    // service key and the OSKMapped flag on the same RPSGUID row.
                    RPSManager rpsManagerpanel = (RPSManager)oRecord;
                    sSQL = "UPDATE [RPSManager] SET  OnlineServiceKey = '" + EscapeSqlText(rpsManagerpanel.OnlineServiceKey) + "', OSKMapped = '" + Convert.ToBoolean(rpsManagerpanel.OSKMapped) +
                        "' WHERE RPSGUID = '" + EscapeSqlText(Convert.ToString(rpsManagerpanel.RPSIdentifier)) + "'";
                    break;
                case DataType.PanelProductID:
                    // Only the panel's DeviceID is rewritten, on the row chosen by GUID.
                    CPanelDeviceData panelDeviceData = (CPanelDeviceData)oRecord;
                    sSQL = "UPDATE Panel SET  DeviceID = '" + EscapeSqlText(panelDeviceData.DeviceID) + "' WHERE GUID = '" + EscapeSqlText(Convert.ToString(panelDeviceData.GUID)) + "'";
                    break;
                case DataType.UMMUserAttributes:
                    // Sitecode is the only value appended without quotes; all other fields are
                    // quoted, passed through EscapeSqlText and matched by UserID text.
                    CUMMUserAttributesData UMMUserAttributes = (CUMMUserAttributesData)oRecord;
                    sSQL = "UPDATE UMMUserAttributes SET Passcode = '" + EscapeSqlText(UMMUserAttributes.Passcode) + "', Sitecode =" + UMMUserAttributes.Sitecode + ", Carddata = '" + EscapeSqlText(UMMUserAttributes.Carddata) + "', CardType='" + EscapeSqlText(UMMUserAttributes.CardType) + "', "
                        + "Keydata = '" + EscapeSqlText(UMMUserAttributes.Keydata) + "', KeyType='" + EscapeSqlText(UMMUserAttributes.KeyType) + "' "
                        + " WHERE UserID = '" + EscapeSqlText(UMMUserAttributes.UserID) + "'";
                    break;
                case DataType.UMMUsers:
                    // The user's name parts and description are replaced on the row matched by
                    // UserID, each value quoted and passed through EscapeSqlText.
                    CUMMUsersData UMMUsers = (CUMMUsersData)oRecord;
                    sSQL = "UPDATE UMMUsers SET FirstName = '" + EscapeSqlText(UMMUsers.FirstName) + "', LastName ='" + EscapeSqlText(UMMUsers.LastName) + "', MiddleInitial = '" + EscapeSqlText(UMMUsers.MiddleInitial) + "', Description='" + EscapeSqlText(UMMUsers.Description) + "' "
                        + " WHERE UserID = '" + EscapeSqlText(UMMUsers.UserID) + "'";
                    break;
                case DataType.UMMOptions:
                    // An option row is found by OptionName, and its type, current value and
                    // default value are all rewritten as escaped quoted text.
                    CUMMOptionsData UMMOptions = (CUMMOptionsData)oRecord;
                    sSQL = "UPDATE UMMOptions SET OptionType = '" + EscapeSqlText(UMMOptions.OptionType) + "', OptionValue ='" + EscapeSqlText(UMMOptions.OptionValue) + "', DefaultValue = '" + EscapeSqlText(UMMOptions.DefaultValue) + "' " +
                            " WHERE OptionName = '" + EscapeSqlText(UMMOptions.OptionName) + "'";
                    break;
                case DataType.UMMChangeLog:
                    CUMMChangeLogData UMMChangeLog = (CUMMChangeLogData)oRecord;
                    // TimeOfChange uses the fixed pattern yyyy-MM-dd HH:mm:ss.fff under the
                    // invariant culture instead of DATE_FORMATTER, so the text keeps milliseconds
                    // and does not depend on the machine's regional settings. ItemIndex,
                    // PropertyIndex and ID are appended unquoted.
                    sSQL = "UPDATE UMMChangeLog SET TimeOfChange = '" + UMMChangeLog.TimeOfChange.ToString("yyyy-MM-dd"
                                        + " " + "HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture) + "', ChangedBy ='" + EscapeSqlText(UMMChangeLog.ChangedBy) + "', PanelName = '" + EscapeSqlText(UMMChangeLog.PanelName) + "', ItemChanged ='" + EscapeSqlText(UMMChangeLog.ItemChanged) +
                                        "', ItemIndex = " + UMMChangeLog.ItemIndex + ", PropertyChanged ='" + EscapeSqlText(UMMChangeLog.PropertyChanged) + "', PropertyIndex = " + UMMChangeLog.PropertyIndex + ", " +
                                        "FromValue ='" + EscapeSqlText(UMMChangeLog.FromValue) + "', ToValue = '" + EscapeSqlText(UMMChangeLog.ToValue) + "' " +
                                        "WHERE ID = " + UMMChangeLog.ID + "";
                    break;
                case DataType.PasswordPolicy:
                    CPasswordPolicy passwordPolicy = (CPasswordPolicy)oRecord;
                    // There is no WHERE clause, so this applies to every PasswordPolicy row. The
                    // Apply values are concatenated inside quotes as their ToString text, lengths
                    // and periods go in unquoted, and ValidityPeriodDate uses DATE_FORMATTER.
                    sSQL = "Update PasswordPolicy SET MinimumLengthEnable= '" + passwordPolicy.ApplyMinimumLength + "', MinimumLength=" + passwordPolicy.MinimumLength +
                            ", ValidityPeriodEnable ='" + passwordPolicy.ApplyValidityPeriod + "', ValidityPeriod = " + passwordPolicy.ValidityPeriod + ", ValidityPeriodEnableDate= '" +
                             passwordPolicy.ValidityPeriodDate.ToString(DATE_FORMATTER) + "' " +
                            ", SpecialCharacterEnable = '" + passwordPolicy.ApplySingleSpecialCharacter + "', NumericCharacterEnable='" + passwordPolicy.ApplySingleNumericCharacter + "', UpperCaseCharacterEnable='" +
                            passwordPolicy.ApplySingleUpperCaseCharacter + "' , UniquePasswordEnable='" + passwordPolicy.ApplyUniquePassword + "'";
                    break;
                case DataType.ReportingDestinationInstruction:
                    CReportingDestinationData reportDestinationData = (CReportingDestinationData)oRecord;
                    // There is no WHERE clause here either. The enabled flags pass through
                    // Convert.ToBoolean and land as quoted True or False text; ports, sizes, IDs
                    // and the instruction set go in unquoted, and the address and key texts are
                    // escaped.
                    sSQL = "Update ReportingDestinationInstruction SET InstructionSetId = " + reportDestinationData.InstructionSet +
                        ", SourceNetworkAddress='" + EscapeSqlText(reportDestinationData.SourceNetworkAddress) + "', SourcePortNUmber =" + reportDestinationData.SourcePortNumber +
                        ", SourceSupervisionID = " + reportDestinationData.SourceSupervisionID + ", SourceSupervisionIDEnabled= '" +
                        Convert.ToBoolean(reportDestinationData.SourceSupervisionIDEnabled) + "', NetworkAddressToReplace = '" + EscapeSqlText(reportDestinationData.NetworkAddressToReplace.ToString()) +
                        "', PortNumberToReplace=" + reportDestinationData.PortNumberToReplace + ", SupervisionIDToReplace=" + reportDestinationData.SupervisionIDToReplace +
                        ", AESKeySizeToReplace=" + reportDestinationData.AESKeySizeToReplace + ", AESKeyToReplace ='" + EscapeSqlText(reportDestinationData.AESKeyToReplace.ToString()) +
                        "', AESKeySizeEnabled='" + Convert.ToBoolean(reportDestinationData.AESKeySizeEnabled) + "', SupervisionIDToReplaceEnabled='" +
                        Convert.ToBoolean(reportDestinationData.SupervisionIDToReplaceEnabled) + "'";
                    break;
                case DataType.ReportingDestinationActivationStatus:
                    CReportingDestinationData destinationActivationData = (CReportingDestinationData)oRecord;
                    // The activation flag is written as quoted True or False text to every row of
                    // ReportingDestinationInstruction.
                    sSQL = "Update ReportingDestinationInstruction SET InstructionActiveStatus = '" + Convert.ToBoolean(destinationActivationData.InstructionActiveStatus) + "'";
                    break;
                case DataType.FirmwareUpdateOverUnattended:
                    CAccountData pnlAFwData = (CAccountData)oRecord;
                    // Placeholders {0} to {4} take the enable flag, the source and target firmware
                    // versions, the result code and the GUID. The versions and GUID go through
                    // Convert.ToString and then EscapeSqlText, while the flag and the result code
                    // are formatted by string.Format itself, with the result code left unquoted.
                    sSQL = string.Format("UPDATE Panel SET UnattendedPanelFirmwareUpdateEnabled = '{0}', CurrentPanelFirmware = '{1}', TargetPanelFirmware = '{2}', FirmwareUpdateResult = {3} WHERE GUID = '{4}'", pnlAFwData.IsFwUpdateOverUnattendedConfigured, EscapeSqlText(Convert.ToString(pnlAFwData.SourceFwVersion)), EscapeSqlText(Convert.ToString(pnlAFwData.TargetFwVersion)), pnlAFwData.FwUpdateOverUnattendedStatus, EscapeSqlText(Convert.ToString(pnlAFwData.GUID)));
                    break;
                case DataType.FirmwareDeletion:
                    // dataList[1] is the target firmware text and dataList[2] the comma-separated
                    // panel types; item 0 is not read here.
                    ArrayList dataList = (ArrayList)oRecord;
                    // Each panel of the listed types targeting that firmware has its unattended
                    // update disabled. Where FirmwareUpdateResult is 1, the target is cleared and
                    // the result reset to 0; other results are left as they were. In SQL Server
                    // both CASE expressions read the row's pre-update values, so the target CASE
                    // still sees 1. The IN list comes from ToSqlIntegerList, so 3, 7 becomes IN
                    // (3,7).
                    sSQL = string.Format("UPDATE Panel SET UnattendedPanelFirmwareUpdateEnabled = '0' , TargetPanelFirmware = CASE WHEN FirmwareUpdateResult = 1 THEN NULL ELSE TargetPanelFirmware END, FirmwareUpdateResult = CASE WHEN FirmwareUpdateResult = 1 THEN 0 ELSE FirmwareUpdateResult END WHERE TargetPanelFirmware = '{0}' AND PanelType IN ({1})", EscapeSqlText(Convert.ToString(dataList[1])), ToSqlIntegerList(dataList[2]));
                    break;
                case DataType.AccountPanelLink:
                    // Item1 carries the entered cloud ID and Item2 the current account GUID; both
                    // are passed unchanged to NET_UnlinkCloudIdAssociation.
                    Tuple<string, string> accPnlDetails = (Tuple<string, string>)oRecord;
                    string enteredCloudID = accPnlDetails.Item1;
                    string currentAccountGuid = accPnlDetails.Item2;
                    m_oSQLServerCommand = new SqlClient.SqlCommand("NET_UnlinkCloudIdAssociation", m_oSQLServerConnection);
                    m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                    m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                    m_oSQLServerCommand.Parameters.Add("@EnteredCloudID", SqlDbType.NVarChar, 400).Value = enteredCloudID;
                    m_oSQLServerCommand.Parameters.Add("@CurrentAccountGuid", SqlDbType.NVarChar, 76).Value = currentAccountGuid;
                    break;
                case DataType.BulkPanelFWUpdate:
                    // IndividualPanelSelect fills UnattendedPanelFirmwareUpdateEnabled and
                    // FWUpdateResult fills FirmwareUpdateResult for the panel with that GUID;
                    // CurrentPanelFirmware is not touched, unlike in FirmwareUpdateOverUnattended.
                    // A null record leaves sSQL empty.
                    PanelFWMapping digitalObject = (PanelFWMapping)oRecord;
                    if (digitalObject != null) {
                        sSQL = string.Format("UPDATE Panel SET UnattendedPanelFirmwareUpdateEnabled = '{0}', TargetPanelFirmware = '{1}', FirmwareUpdateResult = {2} WHERE GUID = '{3}'",
                            digitalObject.IndividualPanelSelect, EscapeSqlText(Convert.ToString(digitalObject.TargetFirmwareVersion)), digitalObject.FWUpdateResult, EscapeSqlText(Convert.ToString(digitalObject.PanelGUID)));
                    }
                    break;
                // These types are accepted without preparing anything: sSQL stays empty and
                // m_oSQLServerCommand is not replaced by this switch.
                case DataType.PanelByName:
                case DataType.TemplateByName:
                case DataType.History:
                case DataType.HistoryView:
                case DataType.Activity:
                case DataType.ActivityView:
                case DataType.ActivityOldEntries:
                case DataType.OperatorName:
                case DataType.PnlActs:
                case DataType.PanelNotes:
                case DataType.WorkActions:
                case DataType.PanelWorkList:
                case DataType.AuditLog:
                case DataType.EnterpriseByName:
                case DataType.Update_Temp_UserGrp_PnlActs_Skd:
                case DataType.Delete_Temp_UserGrp_PnlActs_For_UserGrp:
                case DataType.Delete_UserGrp_PnlActs_Skd_For_UserGrp:
                case DataType.Delete_UserGrp_PnlActs_For_UserGrp:
                case DataType.Delete_Temp_UserGrp_PnlActs_Skd_For_UserGrp_And_Skd:
                case DataType.RestoreActivityData:
                case DataType.RestoreHistoryData:
                case DataType.RestoreOperatorData:
                case DataType.RestoreTimeWindowData:
                case DataType.RestoreWorkList:
                case DataType.tblVersion:
                case DataType.LockPanel:
                case DataType.UnlockPanel:
                case DataType.DefaultDat:
                case DataType.DAT:
                case DataType.LockPanelInNetworkDown:
                case DataType.GetLoggedUserAuthorityLevel:
                case DataType.GetAuthorityLevels:
                case DataType.GetAuthLevelForOperatorGUID:
                case DataType.PanelType:
                case DataType.GetModuleDetailID:
                case DataType.GetModuleDetailsForGivenID:
                case DataType.PanelCloudData:
                case DataType.GetPanelType:
                case DataType.OperatorExists:
                case DataType.PnlActsWithNullForB465:
                case DataType.CIAMSoftmappingstatus:
                case DataType.CIAMOperator:
                case DataType.DeletePanellockDataForOperator:
                case DataType.DeletePanelUnlockDataForOperator:
                case DataType.GetPanelNameByGuid:
                case DataType.UMMUserArealevelmapping:
                case DataType.UserMapping:
                case DataType.PIFUpgradeFailedAccounts:
                    break;
            }



            // Execution happens once, here, for every case that did not return early.
            // PanelModemData goes to the local store; otherwise DBTypeSQL chooses between the
            // shared SqlCommand and ExecuteNonQuery with sSQL.
            if (setLocal) {
                ExecuteNonQueryLocal(sSQL);
            }
            else {
                if (CGlobalSettings.DBTypeSQL) {
                    // Types on this list have already got a stored-procedure command with
                    // parameters, so their CommandType and text are left alone. For any other type
                    // the shared command is switched to Text and given sSQL. A new case that
                    // builds a stored procedure has to be added here, or its procedure name would
                    // be replaced by sSQL.
                    if (eDataType != DataType.AccountWorkList && eDataType != DataType.Account && eDataType != DataType.SystemNotes && eDataType != DataType.Operator && eDataType != DataType.TimeWindow && eDataType != DataType.Lottery
                        && eDataType != DataType.WorkList && eDataType != DataType.WorkListEdit && eDataType != DataType.UnAttendedStatus && eDataType != DataType.Security && eDataType != DataType.EncryptionData
                        && eDataType != DataType.User && eDataType != DataType.tblActivityLogSize && eDataType != DataType.ActivityType && eDataType != DataType.Datalock
                        && eDataType != DataType.Links && eDataType != DataType.PanelCellularData && eDataType != DataType.EncryptionKeys && eDataType != DataType.AccountPanelMapping
                        && eDataType != DataType.Proxy && eDataType != DataType.ProxyCredentials && eDataType != DataType.OperatorProxyCredentials
                        && eDataType != DataType.WSCredentials && eDataType != DataType.OperatorWSCredentials && eDataType != DataType.AccountPanelMapping
                        && eDataType != DataType.RSCDealer && eDataType != DataType.Webservice && eDataType != DataType.WebserviceURLRecords && eDataType != DataType.AccountPanelLink) {
                        m_oSQLServerCommand.CommandType = CommandType.Text;
                        m_oSQLServerCommand.CommandText = sSQL;
                    }
                    // The connection is opened on demand when its state is Closed and is not
                    // closed again in this method, so it stays open for later calls.
                    if (m_oSQLServerCommand.Connection.State == ConnectionState.Closed) {
                        m_oSQLServerCommand.Connection.Open();
                    }
                    // The row count from ExecuteNonQuery becomes the method's return value; this
                    // is the only place iResult is assigned.
                    iResult = m_oSQLServerCommand.ExecuteNonQuery();
                }
                else {
                    // On this path the text goes to ExecuteNonQuery, and iResult keeps its initial
                    // 0.
                    ExecuteNonQuery(sSQL);
                }
            }
            return iResult;
        }

        /// <summary>
        /// Turns a comma-separated value into a normalised integer list for an IN clause: each
        /// piece is trimmed, parsed with int.Parse and reformatted, so 3, 07 ,12 becomes 3,7,12.
        /// Any piece that is not an Int32 throws FormatException or OverflowException. So does a
        /// trailing comma, an empty value, or a null value, since Convert.ToString of a null object
        /// gives an empty string that splits into one empty piece.
        /// </summary>
        private static string ToSqlIntegerList(object value) {
            string[] parts = Convert.ToString(value).Split(',');
            for (int i = 0; i < parts.Length; i++) {
                // Parsing and calling ToString re-emits each number in canonical form, dropping
                // leading zeros or a plus sign, so the joined text holds only the integers the
                // parse accepted.
                parts[i] = int.Parse(parts[i].Trim()).ToString();
            }
            // The pieces are joined with bare commas and no spaces, in their original order;
            // duplicates are kept as given.
            return string.Join(",", parts);
        }
    }
}
