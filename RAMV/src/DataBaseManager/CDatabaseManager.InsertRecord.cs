/*
 * Persists one record of a chosen kind by switching on DataType, casting the untyped record to the
 * matching data class, ArrayList, List, DataRow or scalar id, and preparing either SQL text or a
 * configured SqlCommand. The form chosen depends on CGlobalSettings.DBTypeSQL, and for boolean
 * flags also on whether the DBProvider folder value is "Access". The local strInsertString and the
 * shared m_oSQLServerCommand field carry each case's result to one dispatch step after the switch.
 * That step runs the text through the audit-log executor or the generic ExecuteNonQuery, or runs
 * the SQL Server command itself. Text values are embedded by doubling single quotes, either inline
 * or through EscapeSqlText, and every exception raised inside the method is handed to the error
 * log.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using RAMV.DataStorage;
using RAMV.Encryption;
using RAMV.ExceptionHandler;
using RAMV.GlobalSettings;
using RAMV.ResourceHandler.Common;

namespace RAMV.DataBaseManager {
    public partial class CDatabaseManager {
        /// <summary>
        ///		This Method is used To Insert the Record Into Respective Table
        ///		Depends on Data Type and InsertRecord Object 
        /// </summary>
        /// <param name="eDataType">
        /// Expects DataType Enum to insert to that table
        /// </param>
        /// <param name="oRecord">
        /// Object to be inserted to the database
        /// </param>
        public void InsertRecord(DataType eDataType, object oRecord) {
            // Everything from the cast of oRecord to the final execution sits in one try block. A
            // record of the wrong type for the given DataType, a null string property that gets
            // Replace called on it, a short ArrayList or a database error all end in the catch at
            // the bottom instead of reaching the caller.
            try {
                // strInsertString holds the SQL text a case builds. It starts empty because some
                // cases append with += or concatenate onto it, and because cases that build
                // nothing leave it empty for the dispatch after the switch.
                String strInsertString = "";
                // Only the AuditLog case sets this flag. When it is set, the dispatch sends the
                // text to ExecuteNonQueryAuditLog whatever the database type, ahead of the
                // DBTypeSQL test.
                bool bIsLogRecord = false;
                CTimeWindowData oTimeWindowData;
                CAuditLogData oAuditLog;
                CEnterpriseData oEnterprise;
                CUserData oUser;
                ArrayList splArrayList;
                CHolidayData oHoliday;
                String strYearlyRecursive;
                CScheduleData oSchedule;
                String strSingleSlot;
                ArrayList alList;
                CUserGroupData oUserGroup;
                ArrayList alUserGrpPnlActs;
                String strEnable;
                ArrayList alUserGrpPnlActsSkd;
                ArrayList alTempUserGrpSkd;
                ArrayList alTempUserGrpPnlActs;
                String strTempEnable;
                ArrayList alTempUserGrpPnlActsSkd;
                CDatalock oDatalock;
                CSecurity oSecurity;
                CHistoryData oHistoryData;
                String strEventDate;
                String strCreateDate;
                CUOMData oUOMData;
                CLockPanel objOperLockPanel;
                CUnlockPanel objOperUnlockPanel;
                CDAT oDAT;
                CUMMChangeLogData oCUMMChangeLogdata;
                CUMMOptionsData oCUMMOptionsData;
                CUMMUserAttributesData oCUMMUserAttributesData;
                CUMMUsersData oCUMMUsersData;
                CUMMUserArealevelmappingData oCUMMUserArealevelmappingData;
                CUserMappingData oCUserMappingData;
                CFirmwareData oCFirmwareData;
                List<string> lstCustomText;
                // Each case prepares one of two outputs: text in strInsertString, or a fully
                // configured command in the m_oSQLServerCommand field. Which output the dispatch
                // uses depends on bIsLogRecord, CGlobalSettings.DBTypeSQL and the list of types
                // whose command text is left in place. A new case must follow the same split.
                switch(eDataType) {
                    case DataType.TimeWindow:
                        // The record must be a CTimeWindowData. Any other object makes the cast
                        // throw, and that exception is reported by the catch rather than rethrown.
                        oTimeWindowData = (CTimeWindowData)oRecord;

                        if(CGlobalSettings.DBTypeSQL) {
                            // The new stored-procedure command replaces whatever command the field
                            // held from an earlier call. It uses the connection object kept by
                            // this class and the class-wide DBCommandTimeout.
                            m_oSQLServerCommand = new SqlCommand("NET_InsertTimeWindow", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                            // FillTimeWindowParameters receives both the shared command field and
                            // the time window by ref. It adds the procedure's parameters to that
                            // same command object, which the dispatch later executes unchanged
                            // because TimeWindow is in its exempt list.
                            FillTimeWindowParameters(ref m_oSQLServerCommand, ref oTimeWindowData);
                        } else {
                            // The text form quotes the GUID, the name, the description and the two
                            // times formatted with TIME_FORMATTER. Type, Status and DayOfWeek are
                            // written unquoted from their ToString output. Quotes inside the name
                            // and description are doubled, so a name O'Hara becomes the literal
                            // 'O''Hara'.
                            strInsertString = "INSERT INTO TimeWindows ( [GUID],Name, Description, StartTime, StopTime,Type,Status,DayOfWeek) VALUES ('"
                                              + oTimeWindowData.GUID
                                              + "','"
                                              + oTimeWindowData.WindowName.Replace("'", "''")
                                              + "',' "
                                              + oTimeWindowData.Description.Replace("'", "''")
                                              + "',' "
                                              + oTimeWindowData.StartTime.ToString(TIME_FORMATTER)
                                              + "', '"
                                              + oTimeWindowData.EndTime.ToString(TIME_FORMATTER)
                                              + "', "
                                              + oTimeWindowData.Type.ToString()
                                              + ", "
                                              + oTimeWindowData.Status.ToString()
                                              + ", "
                                              + oTimeWindowData.DayOfWeek.ToString()
                                              + ") ";
                        }

                        oTimeWindowData.WindowName.Replace("'", "''");
                        break;


                    case DataType.Account:
                        // Account inserts a panel row. Each of its five dates is first passed
                        // through CUtility.ValidateDateTime with a format read from the resource
                        // manager. Only whether that result is empty is used afterwards; the value
                        // actually written comes from the original DateTime.
                        var oAccount = (CAccountData)oRecord;
                        var strLastSend = CUtility.ValidateDateTime(oAccount.LastSend, m_oResourceManger.GetResourceString("", "MM/dd/yyyy hh:mm:ss tt"));
                        var strLastRecieve = CUtility.ValidateDateTime(oAccount.LastRecieve, m_oResourceManger.GetResourceString("", "MM/dd/yyyy hh:mm:ss tt"));
                        var strLastCommunication = CUtility.ValidateDateTime(oAccount.LastCommunication, m_oResourceManger.GetResourceString("", "MM/dd/yyyy hh:mm:ss tt"));
                        var strLastModified = CUtility.ValidateDateTime(oAccount.LastModified, m_oResourceManger.GetResourceString("", "MM/dd/yyyy hh:mm:ss tt"));
                        var strAccountCreateDate =  CUtility.ValidateDateTime(oAccount.CreateDate, m_oResourceManger.GetResourceString("", "MM/dd/yyyy hh:mm:ss tt"));
                        // An empty validation result means "no date". The variable then becomes
                        // the bare SQL keyword null, which the text statement uses unquoted.
                        // Otherwise it becomes the date re-rendered with DATE_FORMATTER inside
                        // quotes. The same five checks repeat for LastRecieve, LastCommunication,
                        // LastModified and CreateDate.
                        if(strLastSend == "") {
                            strLastSend = "null";
                        } else {
                            strLastSend = "'" + oAccount.LastSend.ToString(DATE_FORMATTER) + "'";
                        }

                        if(strLastRecieve == "") {
                            strLastRecieve = "null";
                        } else {
                            strLastRecieve = "'" + oAccount.LastRecieve.ToString(DATE_FORMATTER) + "'";
                        }

                        if(strLastCommunication == "") {
                            strLastCommunication = "null";
                        } else {
                            strLastCommunication = "'" + oAccount.LastCommunication.ToString(DATE_FORMATTER) + "'";
                        }

                        if(strLastModified == "") {
                            strLastModified = "null";
                        } else {
                            strLastModified = "'" + oAccount.LastModified.ToString(DATE_FORMATTER) + "'";
                        }

                        if(strAccountCreateDate == "") {
                            strAccountCreateDate = "null";
                        } else {
                            strAccountCreateDate = "'" + oAccount.CreateDate.ToString(DATE_FORMATTER) + "'";
                        }


                        // On SQL Server the panel is written by the NET_InsertPanelDetails
                        // procedure with typed parameters. The quoted strings built above are only
                        // consulted to see whether they equal "null".
                        if(CGlobalSettings.DBTypeSQL) {
                            m_oSQLServerCommand = new SqlCommand("NET_InsertPanelDetails", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                            m_oSQLServerCommand.Parameters.Add("@GUID", SqlDbType.NVarChar, 255).Value = oAccount.GUID;
                            m_oSQLServerCommand.Parameters.Add("@panelname", SqlDbType.NVarChar, 50).Value = oAccount.Name;
                            m_oSQLServerCommand.Parameters.Add("@pifdatafile", SqlDbType.NVarChar, 50).Value = oAccount.PifDataFile;
                            m_oSQLServerCommand.Parameters.Add("@description", SqlDbType.NText).Value = oAccount.Description;

                            // For each date, the "null" marker from the validation step selects
                            // the fixed 1899 midnight value below instead of the account's date,
                            // so this path never sends NULL. For example, a LastSend that
                            // validates to an empty string gives strLastSend "null", and @lastsend
                            // is then set to that 1899 value.
                            SqlParameter oParamCreateDate = m_oSQLServerCommand.Parameters.Add("@createdate", SqlDbType.DateTime);
                            if(strAccountCreateDate != "null") {
                                oParamCreateDate.Value = oAccount.CreateDate;
                            } else {
                                oParamCreateDate.Value = new DateTime(1899, 1, 1, 0, 0, 0);
                            }

                            SqlParameter oParamLastModified = m_oSQLServerCommand.Parameters.Add("@lastmodified", SqlDbType.DateTime);
                            if(strLastModified != "null") {
                                oParamLastModified.Value = oAccount.LastModified;
                            } else {
                                oParamLastModified.Value = new DateTime(1899, 1, 1, 0, 0, 0);
                            }

                            SqlParameter oParamLastSend = m_oSQLServerCommand.Parameters.Add("@lastsend", SqlDbType.DateTime);
                            if(strLastSend != "null") {
                                oParamLastSend.Value = oAccount.LastSend;
                            } else {
                                oParamLastSend.Value = new DateTime(1899, 1, 1, 0, 0, 0);
                            }

                            SqlParameter oParamLastRecieve = m_oSQLServerCommand.Parameters.Add("@lastreceive", SqlDbType.DateTime);
                            if(strLastRecieve != "null") {
                                oParamLastRecieve.Value = oAccount.LastRecieve;
                            } else {
                                oParamLastRecieve.Value = new DateTime(1899, 1, 1, 0, 0, 0);
                            }

                            SqlParameter oParamLastCommunication = m_oSQLServerCommand.Parameters.Add("@lastcommunication", SqlDbType.DateTime);
                            if(strLastCommunication != "null") {
                                oParamLastCommunication.Value = oAccount.LastCommunication;
                            } else {
                                oParamLastCommunication.Value = new DateTime(1899, 1, 1, 0, 0, 0);
                            }
                            // The declared sizes are part of the procedure contract: for example 1
                            // character for category, 10 for ROM revision and 50 for contact and
                            // phone numbers. ADO.NET sends at most the declared size for input
                            // string parameters, so a longer category such as "AB" arrives as "A".
                            m_oSQLServerCommand.Parameters.Add("@category", SqlDbType.NVarChar, 1).Value = oAccount.Category;
                            m_oSQLServerCommand.Parameters.Add("@address", SqlDbType.NVarChar, 255).Value = oAccount.Address;
                            m_oSQLServerCommand.Parameters.Add("@paneltype", SqlDbType.Int).Value = oAccount.PanelType;
                            m_oSQLServerCommand.Parameters.Add("@Contact", SqlDbType.NVarChar, 50).Value = oAccount.Contact;
                            m_oSQLServerCommand.Parameters.Add("@dataphone", SqlDbType.NVarChar, 50).Value = oAccount.DataPhone;
                            m_oSQLServerCommand.Parameters.Add("@AccountID", SqlDbType.NVarChar, 255).Value = oAccount.AccountID;
                            m_oSQLServerCommand.Parameters.Add("@voicephone", SqlDbType.NVarChar, 50).Value = oAccount.VoicePhone;
                            m_oSQLServerCommand.Parameters.Add("@temppasscode", SqlDbType.NVarChar, 255).Value = oAccount.TempPassCode;
                            m_oSQLServerCommand.Parameters.Add("@romrevision", SqlDbType.NVarChar, 10).Value = oAccount.RomRevision;
                            m_oSQLServerCommand.Parameters.Add("@unattendedstatus", SqlDbType.SmallInt).Value = oAccount.UnattendedStatus;
                            m_oSQLServerCommand.Parameters.Add("@encryptiontype", SqlDbType.SmallInt).Value = oAccount.EncryptionType;
                            m_oSQLServerCommand.Parameters.Add("@zoneoffset", SqlDbType.SmallInt).Value = oAccount.ZoneOffset;
                            m_oSQLServerCommand.Parameters.Add("@encryptionKeyID", SqlDbType.SmallInt).Value = oAccount.EncryptionKey;
                            m_oSQLServerCommand.Parameters.Add("@datalock", SqlDbType.SmallInt).Value = oAccount.Datalock;
                            // EntID, Datalock and EncryptionKey are sent as SmallInt. Their values
                            // must fit the signed 16-bit range of that SQL type for the call to
                            // succeed.
                            m_oSQLServerCommand.Parameters.Add("@entid", SqlDbType.SmallInt).Value = oAccount.EntID;
                            m_oSQLServerCommand.Parameters.Add("@isRemoteUserSupported", SqlDbType.Bit).Value = oAccount.IsRemoteUserSupport;
                        } else {
                            // The text statement names 25 columns in the same order as the values
                            // that follow. The date columns take either a quoted formatted date or
                            // the bare null from the validation step. Datalock fills DataLockID
                            // and EncryptionKey fills EncryptionKeyID, while PanelType,
                            // UnattendedStatus, EncryptionType, ZoneOffset and EntID are written
                            // unquoted.
                            strInsertString = "INSERT INTO Panel ( [GUID],Name, PIFDataFile,Description,CreateDate,LastModified,LastSend, LastReceive, LastCommunication, Category, Address,PanelType,Contact,Dataphone,AccountID,VoicePhone,TempPassCode,RomRevision,UnattendedStatus,EncryptionType,ZoneOffset,EncryptionKeyID,DataLockID,EntID,[is_remote_user_supported]) VALUES('"
                                              + oAccount.GUID.ToString()
                                              + "', '"
                                              + oAccount.Name.Replace("'", "''")
                                              + "', '"
                                              + oAccount.PifDataFile.Replace("'", "''")
                                              + "', '"
                                              + oAccount.Description.Replace("'", "''")
                                              + "', "
                                              + strAccountCreateDate
                                              + ", "
                                              + strLastModified
                                              + ", "
                                              + strLastSend
                                              + ","
                                              + strLastRecieve
                                              + ","
                                              + strLastCommunication
                                              + ",'"
                                              + oAccount.Category.Replace("'", "''")
                                              + "', '"
                                              + oAccount.Address.Replace("'", "''")
                                              + "', "
                                              + oAccount.PanelType.ToString()
                                              + ", '"
                                              + oAccount.Contact.Replace("'", "''")
                                              + "', '"
                                              + oAccount.DataPhone.Replace("'", "''")
                                              + "', '"
                                              + oAccount.AccountID.Replace("'", "''")
                                              + "', '"
                                              + oAccount.VoicePhone.Replace("'", "''")
                                              + "', '"
                                              + oAccount.TempPassCode.Replace("'", "''")
                                              + "', '"
                                              + oAccount.RomRevision.Replace("'", "''")
                                              + "', "
                                              + oAccount.UnattendedStatus.ToString()
                                              + ", "
                                              + oAccount.EncryptionType.ToString()
                                              + ", "
                                              + oAccount.ZoneOffset.ToString()
                                              + ", "
                                              + oAccount.EncryptionKey.ToString()
                                              + ", "
                                              + oAccount.Datalock.ToString()
                                              + ","
                                              + oAccount.EntID.ToString()
                                              + ", "
                                              + oAccount.IsRemoteUserSupport.ToString()
                                              + "); ";
                        }
                        break;
                    case DataType.SystemNotes:

                        // SystemNotes attaches a note to a panel by its PanelGUID. Both branches
                        // write the same four fields.
                        var oSystemNotes = (CSystemNotesData)oRecord;

                        if(CGlobalSettings.DBTypeSQL) {
                            m_oSQLServerCommand = new SqlCommand("NET_InsertPanelNotes", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                            // The panel key is limited to 38 characters and the note header to 25.
                            // Memo is NText, so it has no declared length limit here.
                            m_oSQLServerCommand.Parameters.Add("@PanelGUID", SqlDbType.NVarChar, 38).Value = oSystemNotes.PanelGUID;
                            m_oSQLServerCommand.Parameters.Add("@notetypeid", SqlDbType.Int).Value = oSystemNotes.NoteTypeID;
                            m_oSQLServerCommand.Parameters.Add("@noteheader", SqlDbType.NVarChar, 25).Value = oSystemNotes.NoteHeader;
                            m_oSQLServerCommand.Parameters.Add("@memo", SqlDbType.NText).Value = oSystemNotes.Memo;
                        } else {
                            // NoteHeader may be null and is then written as an empty literal. Memo
                            // has no such guard, so a null memo throws on Replace and ends in the
                            // catch.
                            strInsertString = "INSERT INTO PanelNotes (PanelGUID, NoteTypeID, NoteHeader, [Memo]) VALUES('" + oSystemNotes.PanelGUID.ToString() + "'," +
                                              oSystemNotes.NoteTypeID.ToString() + ",'" + (oSystemNotes.NoteHeader ?? "").Replace("'", "''") + "', '" + oSystemNotes.Memo.Replace("'", "''") + "');";
                        }
                        break;

                    case DataType.Operator:

                        // A fresh CCrypt is stored in the shared m_oEncryption field before use.
                        // The operator's plain password goes through EncryptString in both
                        // branches, so the database receives only the encrypted form.
                        m_oEncryption = new CCrypt();
                        var oOperator = (COperatorData)oRecord;
                        String strBuiltin = "";
                        String hideIntroPages = "";
                        String enableCloudRefresh = "";
                        // Flag text depends on the provider. "Access" gets the literals Yes and
                        // No, and any other provider gets 1 and 0. These three strings feed only
                        // the text statement; the stored procedure receives the booleans directly
                        // as Bit parameters. For example, Builtin true gives Yes under Access and
                        // 1 elsewhere.
                        if(CGlobalSettings.GetFolderValue(FolderType.DBProvider) == "Access") {
                            if(oOperator.Builtin) {
                                strBuiltin = "Yes";
                            } else {
                                strBuiltin = "No";
                            }
                            hideIntroPages = oOperator.HideIntroPagesInAssistant ? "Yes" : "No";
                            enableCloudRefresh = oOperator.EnableCloudRefresh ? "Yes" : "No";
                        } else {
                            if(oOperator.Builtin) {
                                strBuiltin = "1";
                            } else {
                                strBuiltin = "0";
                            }

                            if(oOperator.HideIntroPagesInAssistant) {
                                hideIntroPages = "1";
                            } else {
                                hideIntroPages = "0";
                            }

                            if(oOperator.EnableCloudRefresh) {
                                enableCloudRefresh = "1";
                            } else {
                                enableCloudRefresh = "0";
                            }
                        }

                        // On SQL Server the operator is written through NET_InsertOperator. Each
                        // field is bound with a fixed type and size; for example, the operator
                        // name is capped at 20 characters and the user name at 25.
                        if(CGlobalSettings.DBTypeSQL) {
                            m_oSQLServerCommand = new SqlCommand("NET_InsertOperator", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                            m_oSQLServerCommand.Parameters.Add("@operatorGUID", SqlDbType.NVarChar, 38).Value = oOperator.GUID;
                            m_oSQLServerCommand.Parameters.Add("@operatorname", SqlDbType.NVarChar, 20).Value = oOperator.Name;
                            m_oSQLServerCommand.Parameters.Add("@description", SqlDbType.NText).Value = oOperator.Description;
                            m_oSQLServerCommand.Parameters.Add("@address", SqlDbType.NVarChar, 100).Value = oOperator.Address;
                            m_oSQLServerCommand.Parameters.Add("@City", SqlDbType.NVarChar, 20).Value = oOperator.City;
                            m_oSQLServerCommand.Parameters.Add("@State", SqlDbType.NVarChar, 20).Value = oOperator.State;
                            m_oSQLServerCommand.Parameters.Add("@zipcode", SqlDbType.NVarChar, 15).Value = oOperator.ZipCode;
                            m_oSQLServerCommand.Parameters.Add("@Username", SqlDbType.NVarChar, 25).Value = oOperator.UserName;
                            // The encrypted password must fit the 100-character @Password
                            // parameter. The same EncryptString call is repeated in the text
                            // branch, so both database types store the same encrypted form.
                            m_oSQLServerCommand.Parameters.Add("@Password", SqlDbType.NVarChar, 100).Value = m_oEncryption.EncryptString(oOperator.Password).ToString();
                            m_oSQLServerCommand.Parameters.Add("@createdate", SqlDbType.DateTime).Value = oOperator.CreateDate;
                            m_oSQLServerCommand.Parameters.Add("@lastmodified", SqlDbType.DateTime).Value = oOperator.LastModified;
                            m_oSQLServerCommand.Parameters.Add("@note", SqlDbType.NText).Value = oOperator.Note;
                            m_oSQLServerCommand.Parameters.Add("@phone", SqlDbType.NVarChar, 32).Value = oOperator.Phone;
                            m_oSQLServerCommand.Parameters.Add("@authoritylevel", SqlDbType.SmallInt).Value = oOperator.AuthorityLevel;
                            m_oSQLServerCommand.Parameters.Add("@langid", SqlDbType.Int).Value = oOperator.Language;
                            m_oSQLServerCommand.Parameters.Add("@checksum", SqlDbType.NText).Value = oOperator.CheckSum;
                            m_oSQLServerCommand.Parameters.Add("@BuiltIn", SqlDbType.Bit).Value = oOperator.Builtin;
                            m_oSQLServerCommand.Parameters.Add("@defaultView", SqlDbType.Int).Value = oOperator.DefaultViewer;
                            m_oSQLServerCommand.Parameters.Add("@hideIntroPages", SqlDbType.Bit).Value = oOperator.HideIntroPagesInAssistant;
                            m_oSQLServerCommand.Parameters.Add("@EnableCloudRefresh", SqlDbType.Bit).Value = oOperator.EnableCloudRefresh;
                            m_oSQLServerCommand.Parameters.Add("@CIAMGlobalGUID", SqlDbType.NVarChar, 256).Value = oOperator.CIAMGlobalGUID;
                            m_oSQLServerCommand.Parameters.Add("@CIAMUserEmailAddress", SqlDbType.NVarChar, 256).Value = oOperator.CIAMUserEmailAddress;
                            // ForceChangeAtNextLogin and PasswordModifyDate are bound only here,
                            // with the modify date as DateTime2. The text statement below has no
                            // columns for them, so they are written only on SQL Server.
                            m_oSQLServerCommand.Parameters.Add("@forcechangepassword", SqlDbType.Bit).Value = oOperator.ForceChangeAtNextLogin;
                            m_oSQLServerCommand.Parameters.Add("@passwordmodifydate", SqlDbType.DateTime2).Value = oOperator.PasswordModifyDate;
                        } else {
                            // The text statement writes 22 columns. Note fills the Notes column
                            // and DefaultViewer fills DefaultPanelViewerID. The three flag strings
                            // prepared above are placed unquoted, and null CIAM values are written
                            // as empty literals.
                            strInsertString = "INSERT INTO Operator ( [GUID],Name,Description,Address,City,State,ZipCode,UserName,[Password],CreateDate,LastModified,Notes,Phone,AuthorityLevel,LangID, CheckSum, BuiltIn, DefaultPanelViewerID,HideIntroPages,EnableCloudRefresh,CIAMGlobalGUID,CIAMUserEmailAddress) VALUES ('"
                                              + oOperator.GUID.ToString()
                                              + "', '"
                                              + oOperator.Name.Replace("'", "''")
                                              + "', '"
                                              + oOperator.Description.Replace("'", "''")
                                              + "',  '"
                                              + oOperator.Address.Replace("'", "''")
                                              + "', '"
                                              + oOperator.City.Replace("'", "''")
                                              + "', '"
                                              + oOperator.State.Replace("'", "''")
                                              + "', '"
                                              + oOperator.ZipCode.Replace("'", "''")
                                              + "', '"
                                              + oOperator.UserName.Replace("'", "''")
                                              + "', '"
                                              + m_oEncryption.EncryptString(oOperator.Password).Replace("'", "''")
                                              + "', '"
                                              + oOperator.CreateDate.ToString(DATE_FORMATTER)
                                              + "', '"
                                              + oOperator.LastModified.ToString(DATE_FORMATTER)
                                              + "', '"
                                              + oOperator.Note.Replace("'", "''")
                                              + "', '"
                                              + oOperator.Phone.Replace("'", "''")
                                              + "', "
                                              + oOperator.AuthorityLevel.ToString()
                                              + ", "
                                              + oOperator.Language.ToString()
                                              + ",'"
                                              + oOperator.CheckSum.Replace("'", "''")
                                              + "', "
                                              + strBuiltin
                                              + ","
                                              + oOperator.DefaultViewer
                                              + ","
                                              + hideIntroPages
                                              + ","
                                              + enableCloudRefresh
                                              + ",'"
                                              + (oOperator.CIAMGlobalGUID ?? "").Replace("'", "''")
                                              + "','"
                                              + (oOperator.CIAMUserEmailAddress ?? "").Replace("'", "''")
                                              + "'); ";
                        }
                        break;

                    case DataType.AccountWorkList:

                        // AccountWorkList reuses CAccountData for a work-list entry. GUID
                        // identifies the panel, WorkListGUID is the entry's own key, and
                        // TimeWindowAssignment is the time window's GUID.
                        var oWorkList = (CAccountData)oRecord;
                        // The over-the-cloud flag NET_InsertAccWorklist keeps: 1 for status 5 or 6, else 0.
                        if (oWorkList.UnattendedStatus == 5 || oWorkList.UnattendedStatus == 6)
                        {
                            oWorkList.UnattendedOverCloudStatus = "1";
                        }
                        else
                        {
                            oWorkList.UnattendedOverCloudStatus = "0";
                        }
                        if(CGlobalSettings.DBTypeSQL) {
                            m_oSQLServerCommand = new SqlCommand("NET_InsertAccWorklist", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                            m_oSQLServerCommand.Parameters.Add("@wl_guid", SqlDbType.NVarChar, 38).Value = oWorkList.WorkListGUID;
                            m_oSQLServerCommand.Parameters.Add("@wl_panelguid", SqlDbType.NVarChar, 38).Value = oWorkList.GUID;
                            m_oSQLServerCommand.Parameters.Add("@wl_twguid", SqlDbType.NVarChar, 38).Value = oWorkList.TimeWindowAssignment;
                            // The process date is bound only when its year lies from 1753 through
                            // 9999, the range of SQL Server's datetime type. Outside that range
                            // the parameter is not added at all. For example, a default DateTime,
                            // whose year is 1, adds no @wl_processdate.
                            if(oWorkList.WorkListProcessDate.Year >= 1753) {
                                if(oWorkList.WorkListProcessDate.Year <= 9999) {
                                    m_oSQLServerCommand.Parameters.Add("@wl_processdate", SqlDbType.DateTime).Value = oWorkList.WorkListProcessDate;
                                }
                            }
                            m_oSQLServerCommand.Parameters.Add("@wl_priority", SqlDbType.SmallInt).Value = oWorkList.WorkListPriority;
                            m_oSQLServerCommand.Parameters.Add("@wl_panelsync", SqlDbType.Int).Value = oWorkList.PanelSyncOption;
                            m_oSQLServerCommand.Parameters.Add("@wl_status", SqlDbType.SmallInt).Value = oWorkList.WorkListStatus;
                            // VPNID and the over-cloud flag are sent only on this path. The
                            // WorkList text statements below have no columns for them.
                            m_oSQLServerCommand.Parameters.Add("@wl_vpnid", SqlDbType.NVarChar, 38).Value = oWorkList.VPNID;
                            m_oSQLServerCommand.Parameters.Add("@wl_unattendedstatus", SqlDbType.VarChar, 1).Value = oWorkList.UnattendedOverCloudStatus;
                        } else {
                            // The same year test chooses between two text statements: one that
                            // includes ProcessDate, and one that leaves that column out. Both else
                            // branches build the identical statement without the date.
                            // PanelSyncOption is written into the ActionMask column in each form.
                            if(oWorkList.WorkListProcessDate.Year >= 1753) {
                                if(oWorkList.WorkListProcessDate.Year <= 9999) {

                                    strInsertString += "INSERT INTO WorkList ( [GUID], PanelGUID, TimeWindowGUID, ProcessDate, Priority, ActionMask, Status) VALUES ('"
                                                       + oWorkList.WorkListGUID
                                                       + "', '"
                                                       + oWorkList.GUID.ToString()
                                                       + "', '"
                                                       + oWorkList.TimeWindowAssignment
                                                       + "', '"
                                                       + oWorkList.WorkListProcessDate.ToString(DATE_FORMATTER)
                                                       + "', "
                                                       + oWorkList.WorkListPriority
                                                       + ", "
                                                       + oWorkList.PanelSyncOption
                                                       + ", "
                                                       + oWorkList.WorkListStatus
                                                       + "); ";
                                } else {
                                    strInsertString += "INSERT INTO WorkList ( [GUID], PanelGUID, TimeWindowGUID, Priority, ActionMask, Status) VALUES ('"
                                                       + oWorkList.WorkListGUID
                                                       + "', '"
                                                       + oWorkList.GUID.ToString()
                                                       + "', '"
                                                       + oWorkList.TimeWindowAssignment
                                                       + "', "
                                                       + oWorkList.WorkListPriority
                                                       + ", "
                                                       + oWorkList.PanelSyncOption
                                                       + ", "
                                                       + oWorkList.WorkListStatus
                                                       + "); ";
                                }
                            } else {
                                strInsertString += "INSERT INTO WorkList ( [GUID], PanelGUID, TimeWindowGUID, Priority, ActionMask, Status) VALUES ('"
                                                   + oWorkList.WorkListGUID
                                                   + "', '"
                                                   + oWorkList.GUID.ToString()
                                                   + "', '"
                                                   + oWorkList.TimeWindowAssignment
                                                   + "', "
                                                   + oWorkList.WorkListPriority
                                                   + ", "
                                                   + oWorkList.PanelSyncOption
                                                   + ", "
                                                   + oWorkList.WorkListStatus
                                                   + "); ";
                            }
                        }
                        break;

                    case DataType.Activity:
                        // Activity writes one activity-log row. Its ActivityTypeID is stored in
                        // the column named ID in the text form and sent as @ActivityTypeID to the
                        // procedure.
                        var oActivity = (CActivityData)oRecord;
                        if(CGlobalSettings.DBTypeSQL) {
                            m_oSQLServerCommand = new SqlCommand("NET_InsertActivity", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                            m_oSQLServerCommand.Parameters.Add("@GUID", SqlDbType.NVarChar, 255).Value = oActivity.GUID;
                            m_oSQLServerCommand.Parameters.Add("@CreateDate", SqlDbType.DateTime).Value = oActivity.CreateDate;
                            m_oSQLServerCommand.Parameters.Add("@ActivityTypeID", SqlDbType.Int).Value = oActivity.ActivityTypeID;
                            m_oSQLServerCommand.Parameters.Add("@Category", SqlDbType.NVarChar, 255).Value = oActivity.Category;
                            m_oSQLServerCommand.Parameters.Add("@ActivityGroup", SqlDbType.NVarChar, 255).Value = oActivity.Group;
                            m_oSQLServerCommand.Parameters.Add("@Details", SqlDbType.NVarChar, 255).Value = oActivity.Details;
                            m_oSQLServerCommand.Parameters.Add("@PanelName", SqlDbType.NVarChar, 255).Value = oActivity.PanelName;
                            m_oSQLServerCommand.Parameters.Add("@AccountNo", SqlDbType.NVarChar, 255).Value = oActivity.AccountNum;
                            m_oSQLServerCommand.Parameters.Add("@PanelType", SqlDbType.NVarChar, 255).Value = oActivity.PanelType;
                        } else {
                            // The statement is appended to strInsertString, which is still empty
                            // at this point, so the result is the single INSERT. Group is
                            // bracketed because GROUP is an SQL keyword.
                            strInsertString = strInsertString
                                              + "INSERT INTO Activity ( [GUID], CreateDate, ID, Category, [Group], Details, PanelName, AccountNum, PanelType) VALUES ('"
                                              + oActivity.GUID
                                              + "', '"
                                              + oActivity.CreateDate.ToString(DATE_FORMATTER)
                                              + "', "
                                              + oActivity.ActivityTypeID
                                              + ", '"
                                              + oActivity.Category.Replace("'", "''")
                                              + "', '"
                                              + oActivity.Group.Replace("'", "''")
                                              + "', '"
                                              + oActivity.Details.Replace("'", "''")
                                              + "', '"
                                              + oActivity.PanelName.Replace("'", "''")
                                              + "', '"
                                              + oActivity.AccountNum.Replace("'", "''")
                                              + "', '"
                                              + oActivity.PanelType.Replace("'", "''")
                                              + "'); ";
                        }

                        break;

                    case DataType.Links:

                        // Links always produces text, even on SQL Server. That text is later
                        // placed into the reused command by the dispatch. On SQL Server, Key and
                        // Caption carry the N prefix so they are read as Unicode literals.
                        var oLinks = (CLinksData)oRecord;

                        if(CGlobalSettings.DBTypeSQL) {
                            strInsertString = "INSERT INTO OperatorLinks ( [GUID], OperatorGUID, [Key], [Caption]) VALUES('" + oLinks.GUID.ToString() + "','" + oLinks.OperatorGUID.ToString() + "', N'" +
                                              oLinks.Key.Replace("'", "''") + "',N'" + oLinks.Caption.Replace("'", "''") + "');";
                        } else {
                            strInsertString = "INSERT INTO OperatorLinks ( [GUID], OperatorGUID, [Key], [Caption]) VALUES('" + oLinks.GUID.ToString() + "','" + oLinks.OperatorGUID.ToString() + "','" +
                                              oLinks.Key.Replace("'", "''") + "', '" + oLinks.Caption.Replace("'", "''") + "');";
                        }
                        break;

                    case DataType.PnlActs:
                        // PnlActs links a panel to an account number and area. The procedure caps
                        // the account id at 15 characters and takes the area as SmallInt.
                        var oPnlAccts = (CPnlAcctsData)oRecord;
                        if(CGlobalSettings.DBTypeSQL) {
                            m_oSQLServerCommand = new SqlCommand("NET_InsertPanelAccounts", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                            m_oSQLServerCommand.Parameters.Add("@pa_panelguid", SqlDbType.NVarChar, 38).Value = oPnlAccts.PanelGUID;
                            m_oSQLServerCommand.Parameters.Add("@pa_accountid", SqlDbType.NVarChar, 15).Value = oPnlAccts.AccountID;
                            m_oSQLServerCommand.Parameters.Add("@pa_areanumber", SqlDbType.SmallInt).Value = oPnlAccts.AreaNumber;
                        } else {
                            // In the text form the panel GUID and account id are quoted, and the
                            // area number is written unquoted from its ToString output.
                            strInsertString = "INSERT INTO tPnlActs (PanelGUID, AccountId, AreaNumber) VALUES('" + oPnlAccts.PanelGUID.ToString() + "','" + oPnlAccts.AccountID + "'," +
                                              oPnlAccts.AreaNumber.ToString() + ");";
                        }
                        break;

                    case DataType.AuditLog:

                        // AuditLog is always built as text and always goes through
                        // ExecuteNonQueryAuditLog. Its event and log date and time are not taken
                        // from the record; all four are read from the local clock as it is
                        // written.
                        oAuditLog = (CAuditLogData)oRecord;
                        bIsLogRecord = true;
                        // Dates use PC_DATE_FORMATTER on DateTime.Now.Date and times use
                        // TIME_FORMATTER on DateTime.Now, so date and time land in separate
                        // columns. The detailed description, event code and workstation may be
                        // null and become empty literals. The other text fields are escaped
                        // directly.
                        strInsertString = "INSERT INTO tblLog (Severity, AppName, AppVersion,Description, EventCode, UserName, EventDate, EventTime, LogDate, LogTime, UserComment, UserDescription, WorkStation)" +
                                          " VALUES("
                                          + oAuditLog.Severity.ToString()
                                          + ",'"
                                          + oAuditLog.ApplicationName.ToString().Replace("'", "''")
                                          + "','"
                                          + oAuditLog.Version.ToString().Replace("'", "''")
                                          + "','"
                                          + (oAuditLog.DatailedDescription ?? "").Replace("'", "''")
                                          + "','"
                                          + (oAuditLog.EventCode ?? "").Replace("'", "''")
                                          + "','"
                                          + oAuditLog.UserName.Replace("'", "''")
                                          + "', '"
                                          + DateTime.Now.Date.ToString(PC_DATE_FORMATTER)
                                          + "','"
                                          + DateTime.Now.ToString(TIME_FORMATTER)
                                          + "','"
                                          + DateTime.Now.Date.ToString(PC_DATE_FORMATTER)
                                          + "','"
                                          + DateTime.Now.ToString(TIME_FORMATTER)
                                          + "','"
                                          + oAuditLog.UserComment.Replace("'", "''")
                                          + "', '"
                                          + oAuditLog.UserDescription.Replace("'", "''")
                                          + "', '"
                                          + (oAuditLog.WorkStation ?? "").Replace("'", "''")
                                          + "');";
                        break;

                    case DataType.Enterprise:

                        // Enterprise writes the id as a quoted literal and the name and
                        // description as escaped text. On SQL Server those two texts are Unicode
                        // literals.
                        oEnterprise = (CEnterpriseData)oRecord;
                        if(CGlobalSettings.DBTypeSQL) {
                            strInsertString = "INSERT INTO Enterprise (EntId, Name, Description) VALUES('" + oEnterprise.EntID + "',N'" + oEnterprise.Name.Replace("'", "''") + "',N'" + oEnterprise.Description.Replace("'", "''") + "');";
                        } else {
                            strInsertString = "INSERT INTO Enterprise (EntId, Name, Description) VALUES('" + oEnterprise.EntID + "','" + oEnterprise.Name.Replace("'", "''") + "','" +
                                              oEnterprise.Description.Replace("'", "''") + "');";
                        }
                        break;

                    case DataType.User:

                        // User rows store UserID and EntID as quoted literals. The name,
                        // description, passcode, access-card data and checksum are escaped. The
                        // passcode is written as given, with no CCrypt step as in the Operator
                        // case.
                        oUser = (CUserData)oRecord;
                        if(CGlobalSettings.DBTypeSQL) {
                            strInsertString = "INSERT INTO Users (UserId, Name, EntId, Description, PassCode, AccessCardData, CheckSum) VALUES('" + oUser.UserID + "',N'" + oUser.Name.Replace("'", "''") + "','" +
                                              oUser.EntID + "',N'" + oUser.Description.Replace("'", "''") + "',N'" + oUser.PassCode.Replace("'", "''") + "', N'" + oUser.AccessCardData.Replace("'", "''") + "', N'" +
                                              oUser.CheckSum.Replace("'", "''") + "');";
                        } else {
                            strInsertString = "INSERT INTO Users (UserId, Name, EntId, Description, PassCode, AccessCardData, CheckSum) VALUES('" + oUser.UserID + "','" + oUser.Name.Replace("'", "''") + "','" +
                                              oUser.EntID + "','" + oUser.Description.Replace("'", "''") + "','" + oUser.PassCode.Replace("'", "''") + "','" + oUser.AccessCardData.Replace("'", "''") + "','" +
                                              oUser.CheckSum.Replace("'", "''") + "');";
                        }
                        break;

                    case DataType.User_UserGrp:

                        // The ArrayList must hold the user-group id at index 0 and the user id at
                        // index 1, matching the column order. With fewer than two items the
                        // indexer throws and the catch reports it.
                        splArrayList = (ArrayList)oRecord;
                        strInsertString = "INSERT INTO Users_UserGrp_Relation (UserGrpId, UserId) VALUES('" + splArrayList[0].ToString() + "','" + splArrayList[1].ToString() + "');";
                        break;

                    case DataType.Holiday:

                        oHoliday = (CHolidayData)oRecord;
                        // The recurrence flag follows the same provider rule as the Operator
                        // flags. Under Access, YearlyRecursionStr is used verbatim; elsewhere,
                        // YearlyRecursion true gives 1 and false gives 0.
                        strYearlyRecursive = "";
                        if(CGlobalSettings.GetFolderValue(FolderType.DBProvider) == "Access") {
                            strYearlyRecursive = oHoliday.YearlyRecursionStr;
                        } else {
                            if(oHoliday.YearlyRecursion) {
                                strYearlyRecursive = "1";
                            } else {
                                strYearlyRecursive = "0";
                            }
                        }
                        if(CGlobalSettings.DBTypeSQL) {
                            // The holiday date is rendered with the invariant culture as a
                            // two-digit day, a three-letter English month abbreviation and a
                            // four-digit year separated by slashes. The result does not depend on
                            // the workstation's regional settings.
                            strInsertString = "INSERT INTO Holiday (HolidayId, EntId, Name, Description, HolidayDate, Recursive ) VALUES(" + oHoliday.HolidayID.ToString() + "," + oHoliday.EntID.ToString() + ",N'" +
                                              oHoliday.Name.Replace("'", "''") + "',N'" + oHoliday.Description.Replace("'", "''") + "','" + oHoliday.Date.ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "'," + strYearlyRecursive + ");";
                        } else {
                            strInsertString = "INSERT INTO Holiday (HolidayId, EntId, Name, Description, HolidayDate, Recursive ) VALUES(" + oHoliday.HolidayID.ToString() + "," + oHoliday.EntID.ToString() + ",'" +
                                              oHoliday.Name.Replace("'", "''") + "','" + oHoliday.Description.Replace("'", "''") + "','" + oHoliday.Date.ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "'," + strYearlyRecursive + ");";
                        }
                        break;

                    case DataType.Schedule:

                        // Schedule writes the schedule id unquoted and the enterprise id quoted.
                        // It then writes fourteen start and end times in Monday-to-Sunday order,
                        // each formatted with TIME_FORMATTER.
                        oSchedule = (CScheduleData)oRecord;
                        strSingleSlot = "";
                        // SingleSlot uses the same provider rule: SingleSlotStr verbatim under
                        // Access, and 1 or 0 from the boolean otherwise. The flag is the last
                        // value, unquoted, in both statements.
                        if(CGlobalSettings.GetFolderValue(FolderType.DBProvider) == "Access") {
                            strSingleSlot = oSchedule.SingleSlotStr;
                        } else {
                            if(oSchedule.SingleSlot) {
                                strSingleSlot = "1";
                            } else {
                                strSingleSlot = "0";
                            }
                        }
                        if(CGlobalSettings.DBTypeSQL) {
                            strInsertString = "INSERT INTO Schedule (SkdId, Name, EntId, Description,MondayStartTime,MondayEndTime,TuesdayStartTime,TuesdayEndTime,WednesdayStartTime,WednesdayEndTime,ThursdayStartTime,ThursdayEndTime,FridayStartTime,FridayEndTime,SaturdayStartTime,SaturdayEndTime,SundayStartTime,SundayEndTime,DayOfWeek,SingleSlot) VALUES(" + oSchedule.ScheduleID +
                                              ",N'" + oSchedule.Name.Replace("'", "''") + "','" + oSchedule.EntID + "', N'" + oSchedule.Description.Replace("'", "''") + "','" +
                                              oSchedule.MondayStartTime.ToString(TIME_FORMATTER) + "','" + oSchedule.MondayEndTime.ToString(TIME_FORMATTER) + "','" +
                                              oSchedule.TuesdayStartTime.ToString(TIME_FORMATTER) + "','" + oSchedule.TuesdayEndTime.ToString(TIME_FORMATTER) + "','" +
                                              oSchedule.WednesdayStartTime.ToString(TIME_FORMATTER) + "','" + oSchedule.WednesdayEndTime.ToString(TIME_FORMATTER) + "','" +
                                              oSchedule.ThursdayStartTime.ToString(TIME_FORMATTER) + "','" + oSchedule.ThursdayEndTime.ToString(TIME_FORMATTER) + "','" +
                                              oSchedule.FridayStartTime.ToString(TIME_FORMATTER) + "','" + oSchedule.FridayEndTime.ToString(TIME_FORMATTER) + "','" +
                                              oSchedule.SaturdayStartTime.ToString(TIME_FORMATTER) + "','" + oSchedule.SaturdayEndTime.ToString(TIME_FORMATTER) + "','" +
                                              oSchedule.SundayStartTime.ToString(TIME_FORMATTER) + "','" + oSchedule.SundayEndTime.ToString(TIME_FORMATTER) + "','" +
                                              oSchedule.DayOfWeek.ToString() + "'," + strSingleSlot + ");";
                        } else {
                            strInsertString = "INSERT INTO Schedule (SkdId, Name, EntId, Description,MondayStartTime,MondayEndTime,TuesdayStartTime,TuesdayEndTime,WednesdayStartTime,WednesdayEndTime,ThursdayStartTime,ThursdayEndTime,FridayStartTime,FridayEndTime,SaturdayStartTime,SaturdayEndTime,SundayStartTime,SundayEndTime,DayOfWeek,SingleSlot) VALUES(" + oSchedule.ScheduleID +
                                              ",'" + oSchedule.Name.Replace("'", "''") + "','" + oSchedule.EntID + "','" + oSchedule.Description.Replace("'", "''") + "','" + oSchedule.MondayStartTime.ToString(TIME_FORMATTER) + "','" +
                                              oSchedule.MondayEndTime.ToString(TIME_FORMATTER) + "','" + oSchedule.TuesdayStartTime.ToString(TIME_FORMATTER) + "','" +
                                              oSchedule.TuesdayEndTime.ToString(TIME_FORMATTER) + "','" + oSchedule.WednesdayStartTime.ToString(TIME_FORMATTER) + "','" +
                                              oSchedule.WednesdayEndTime.ToString(TIME_FORMATTER) + "','" + oSchedule.ThursdayStartTime.ToString(TIME_FORMATTER) + "','" +
                                              oSchedule.ThursdayEndTime.ToString(TIME_FORMATTER) + "','" + oSchedule.FridayStartTime.ToString(TIME_FORMATTER) + "','" +
                                              oSchedule.FridayEndTime.ToString(TIME_FORMATTER) + "','" + oSchedule.SaturdayStartTime.ToString(TIME_FORMATTER) + "','" +
                                              oSchedule.SaturdayEndTime.ToString(TIME_FORMATTER) + "','" + oSchedule.SundayStartTime.ToString(TIME_FORMATTER) + "','" +
                                              oSchedule.SundayEndTime.ToString(TIME_FORMATTER) + "','" + oSchedule.DayOfWeek.ToString() + "'," + strSingleSlot + ");";
                        }
                        break;

                    case DataType.Schedule_Holiday:

                        // Schedule_Holiday expects the holiday id at index 0 and the schedule id
                        // at index 1. Both are written as quoted literals.
                        splArrayList = (ArrayList)oRecord;
                        strInsertString = "INSERT INTO Holiday_Skd_Relation (HolidayId, SkdId) VALUES('" + splArrayList[0].ToString() + "','" + splArrayList[1].ToString() + "');";
                        break;

                    case DataType.UserGroup:

                        // UserGroup writes the group id and Authority unquoted and the enterprise
                        // id quoted. The name and description are escaped, and on SQL Server they
                        // carry the N prefix.
                        oUserGroup = (CUserGroupData)oRecord;
                        if(CGlobalSettings.DBTypeSQL) {
                            strInsertString = "INSERT INTO UserGroup (UserGrpId, Name, EntId, Description, Authority) VALUES(" + oUserGroup.UserGroupID.ToString() + ",N'" + oUserGroup.Name.Replace("'", "''") + "','" +
                                              oUserGroup.EntID + "', N'" + oUserGroup.Description.Replace("'", "''") + "'," + oUserGroup.Authority.ToString() + ");";
                        } else {
                            strInsertString = "INSERT INTO UserGroup (UserGrpId, Name, EntId, Description, Authority) VALUES(" + oUserGroup.UserGroupID.ToString() + ",'" + oUserGroup.Name.Replace("'", "''") + "','" +
                                              oUserGroup.EntID + "','" + oUserGroup.Description.Replace("'", "''") + "'," + oUserGroup.Authority.ToString() + ");";
                        }
                        break;

                    case DataType.UserGrp_Skd:

                        // UserGrp_Skd expects the user-group id at index 0 and the schedule id at
                        // index 1.
                        alList = (ArrayList)oRecord;
                        strInsertString = "INSERT INTO UserGrp_Skd_Relation (UserGrpId, SkdId) VALUES('" + alList[0].ToString() + "','" + alList[1].ToString() + "');";
                        break;

                    case DataType.UserGrp_PnlActs:

                        strEnable = "";
                        // UserGrp_PnlActs expects five items: the relation id, the user-group id,
                        // the panel id, the area number and an enable text. The first two are
                        // written unquoted and the panel id and area number quoted.
                        alUserGrpPnlActs = (ArrayList)oRecord;
                        if(CGlobalSettings.GetFolderValue(FolderType.DBProvider) == "Access") {
                            strEnable = alUserGrpPnlActs[4].ToString();
                        } else {
                            // Outside Access only the exact text "Yes" enables the row. For
                            // example, "yes" or "True" both produce 0, while under Access the text
                            // is inserted unchanged.
                            if(alUserGrpPnlActs[4].ToString() == "Yes") {
                                strEnable = "1";
                            } else {
                                strEnable = "0";
                            }
                        }
                        strInsertString = "INSERT INTO UserGrp_PnlActs_Relation (UsergrpPnlAcctsId, UserGrpId, PanelID, AreaNumber, Enable) VALUES(" + alUserGrpPnlActs[0].ToString() + "," +
                                          alUserGrpPnlActs[1].ToString() + ",'" + alUserGrpPnlActs[2].ToString() + "','" + alUserGrpPnlActs[3].ToString() + "'," + strEnable + ");";
                        break;

                    case DataType.UserGrp_PnlActs_Skd:

                        // UserGrp_PnlActs_Skd expects the relation id at index 0 and the schedule
                        // id at index 1. Both are written unquoted, so they must be numeric text.
                        alUserGrpPnlActsSkd = (ArrayList)oRecord;
                        strInsertString = "INSERT INTO UserGrp_PnlActs_Skd_Relation (UsergrpPnlAcctsId, SkdId) VALUES(" + alUserGrpPnlActsSkd[0].ToString() + "," + alUserGrpPnlActsSkd[1].ToString() + ");";
                        break;

                    case DataType.Temp_UserGrp_Skd:
                        // Here oRecord is a user-group id whose ToString output is appended
                        // unquoted after WHERE. The INSERT … SELECT copies every current schedule
                        // link of that group into the temp table and deletes nothing from either
                        // table.
                        strInsertString = "INSERT INTO Temp_UserGrp_Skd ( UserGrpId, SkdId ) SELECT UserGrp_Skd_Relation.UserGrpId, UserGrp_Skd_Relation.SkdId FROM UserGrp_Skd_Relation WHERE UserGrp_Skd_Relation.UserGrpId= " +
                                          oRecord.ToString();
                        break;

                    case DataType.Temp_UserGrp_PnlActs:
                        // The same copy is made for the group's panel-account rows, carrying the
                        // relation id and the Enable value across unchanged.
                        strInsertString = "INSERT INTO Temp_UserGrp_PnlActs ( UsergrpPnlAcctsId, UserGrpId, PanelID, AreaNumber, Enable ) SELECT UserGrp_PnlActs_Relation.UsergrpPnlAcctsId, UserGrp_PnlActs_Relation.UserGrpId, UserGrp_PnlActs_Relation.PanelID, UserGrp_PnlActs_Relation.AreaNumber, UserGrp_PnlActs_Relation.Enable FROM UserGrp_PnlActs_Relation WHERE UserGrp_PnlActs_Relation.UserGrpId= " +
                                          oRecord.ToString();
                        break;

                    case DataType.Temp_UserGrp_PnlActs_Skd:
                        // Schedule links are keyed by relation id, not by group. The join to
                        // UserGrp_PnlActs_Relation limits the copy to links whose panel-account
                        // row belongs to the given group.
                        strInsertString = "INSERT INTO Temp_UserGrp_PnlActs_Skd ( UsergrpPnlAcctsId, SkdId ) SELECT UserGrp_PnlActs_Skd_Relation.UsergrpPnlAcctsId, UserGrp_PnlActs_Skd_Relation.SkdId FROM UserGrp_PnlActs_Relation INNER JOIN UserGrp_PnlActs_Skd_Relation ON UserGrp_PnlActs_Relation.UsergrpPnlAcctsId = UserGrp_PnlActs_Skd_Relation.UsergrpPnlAcctsId WHERE UserGrp_PnlActs_Relation.UserGrpId= " +
                                          oRecord.ToString();
                        break;

                    case DataType.Update_From_Temp_UserGrp_Skd:
                        // The Update_From_Temp cases reverse the Temp_ cases: they copy the given
                        // group's rows from the temp tables back into the relation tables. They do
                        // not clear either side first.
                        strInsertString = "INSERT INTO UserGrp_Skd_Relation ( UserGrpId, SkdId ) SELECT Temp_UserGrp_Skd.UserGrpId, Temp_UserGrp_Skd.SkdId FROM Temp_UserGrp_Skd WHERE Temp_UserGrp_Skd.UserGrpId =" +
                                          oRecord.ToString();
                        break;

                    case DataType.Update_From_Temp_UserGrp_PnlActs:
                        strInsertString = "INSERT INTO UserGrp_PnlActs_Relation ( UsergrpPnlAcctsId, UserGrpId, PanelID, AreaNumber, Enable ) SELECT Temp_UserGrp_PnlActs.UsergrpPnlAcctsId, Temp_UserGrp_PnlActs.UserGrpId, Temp_UserGrp_PnlActs.PanelID, Temp_UserGrp_PnlActs.AreaNumber, Temp_UserGrp_PnlActs.Enable FROM Temp_UserGrp_PnlActs WHERE Temp_UserGrp_PnlActs.UserGrpId=" +
                                          oRecord.ToString();
                        break;

                    case DataType.Update_From_Temp_UserGrp_PnlActs_Skd:
                        // This copy joins on Temp_UserGrp_PnlActs to find the group. That temp
                        // table must still hold the group's rows when this runs; if those rows are
                        // gone, no schedule link is copied back.
                        strInsertString = "INSERT INTO UserGrp_PnlActs_Skd_Relation ( UsergrpPnlAcctsId, SkdId ) SELECT Temp_UserGrp_PnlActs_Skd.UsergrpPnlAcctsId, Temp_UserGrp_PnlActs_Skd.SkdId FROM Temp_UserGrp_PnlActs_Skd INNER JOIN Temp_UserGrp_PnlActs ON Temp_UserGrp_PnlActs_Skd.UsergrpPnlAcctsId = Temp_UserGrp_PnlActs.UsergrpPnlAcctsId WHERE Temp_UserGrp_PnlActs.UserGrpId=" +
                                          oRecord.ToString();
                        break;

                    case DataType.Update_Temp_UserGrp_Skd:

                        // Update_Temp_UserGrp_Skd inserts one row straight into the temp table. It
                        // uses the same index layout as UserGrp_Skd: group id first, then schedule
                        // id.
                        alTempUserGrpSkd = (ArrayList)oRecord;
                        strInsertString = "INSERT INTO Temp_UserGrp_Skd (UserGrpId, SkdId) VALUES('" + alTempUserGrpSkd[0].ToString() + "','" + alTempUserGrpSkd[1].ToString() + "');";
                        break;

                    case DataType.Update_Temp_UserGrp_PnlActs:

                        // Update_Temp_UserGrp_PnlActs uses the same five-item layout as
                        // UserGrp_PnlActs. The same exact-"Yes" rule for the enable flag applies
                        // outside Access.
                        alTempUserGrpPnlActs = (ArrayList)oRecord;
                        strTempEnable = "";
                        if(CGlobalSettings.GetFolderValue(FolderType.DBProvider) == "Access") {
                            strTempEnable = alTempUserGrpPnlActs[4].ToString();
                        } else {
                            if(alTempUserGrpPnlActs[4].ToString() == "Yes") {
                                strTempEnable = "1";
                            } else {
                                strTempEnable = "0";
                            }
                        }
                        strInsertString = "INSERT INTO Temp_UserGrp_PnlActs (UsergrpPnlAcctsId, UserGrpId, PanelID, AreaNumber, Enable) VALUES(" + alTempUserGrpPnlActs[0].ToString() + "," +
                                          alTempUserGrpPnlActs[1].ToString() + ",'" + alTempUserGrpPnlActs[2].ToString() + "','" + alTempUserGrpPnlActs[3].ToString() + "'," + strTempEnable + ");";
                        break;

                    case DataType.Update_Temp_UserGrp_PnlActs_Skd:

                        // Update_Temp_UserGrp_PnlActs_Skd takes the relation id and the schedule
                        // id, both written unquoted.
                        alTempUserGrpPnlActsSkd = (ArrayList)oRecord;
                        strInsertString = "INSERT INTO Temp_UserGrp_PnlActs_Skd (UsergrpPnlAcctsId, SkdId) VALUES(" + alTempUserGrpPnlActsSkd[0].ToString() + "," + alTempUserGrpPnlActsSkd[1].ToString() + ");";
                        break;

                    case DataType.Datalock:
                        // Datalock assigns a fresh CCrypt to the shared field, as the Operator
                        // case does. It is used only on the stored-procedure path.
                        m_oEncryption = new CCrypt();
                        oDatalock = (CDatalock)oRecord;
                        if(CGlobalSettings.DBTypeSQL) {
                            m_oSQLServerCommand = new SqlCommand("NET_InsertDatalock", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                            m_oSQLServerCommand.Parameters.Add("@dl_datalockid", SqlDbType.Int).Value = oDatalock.ID;
                            m_oSQLServerCommand.Parameters.Add("@dl_type", SqlDbType.SmallInt).Value = oDatalock.Type;
                            SqlParameter oParamDataPasscode = m_oSQLServerCommand.Parameters.Add("@dl_value", SqlDbType.NVarChar, 255);
                            // The value is encrypted only when it is shorter than six characters;
                            // otherwise it is sent unchanged. For example, "1234" is passed
                            // through EncryptString, while "123456" is stored as given. A null
                            // Value throws here and is reported by the catch.
                            if(oDatalock.Value.Length < 6) {
                                oParamDataPasscode.Value = m_oEncryption.EncryptString(oDatalock.Value).ToString();
                            } else {
                                oParamDataPasscode.Value = oDatalock.Value;
                            }
                            m_oSQLServerCommand.Parameters.Add("@dl_name", SqlDbType.NVarChar, 25).Value = oDatalock.Name;
                        } else {
                            // The text path stores the value as given, whatever its length. The id
                            // and type are quoted, and the value and name are escaped.
                            strInsertString = "INSERT INTO tblDataLock( ID, Type, [Value], Name) VALUES('" + oDatalock.ID.ToString() + "','" + oDatalock.Type.ToString() + "','" + oDatalock.Value.ToString().Replace("'", "''") + "', '" +
                                              oDatalock.Name.ToString().Replace("'", "''") + "');";
                        }
                        break;

                    case DataType.Security:
                        // Security writes the id, setting name and minimum level as quoted
                        // literals. Only the name has its quotes doubled.
                        oSecurity = (CSecurity)oRecord;
                        strInsertString = "INSERT INTO tSecurity(ID, SettingName, MinLevel) VALUES('" + oSecurity.SecurityID.ToString() + "','" + oSecurity.SecurityName.ToString().Replace("'", "''") + "', '" +
                                          oSecurity.MinimumLevel.ToString() + "');";
                        break;


                    case DataType.History:

                        // A History date equal to the default DateTime, year 1 at midnight, counts
                        // as unset and is written as the bare keyword null. Any other date is
                        // quoted after formatting with DATE_FORMATTER.
                        oHistoryData = (CHistoryData)oRecord;
                        DateTime allZeros = new DateTime();
                        strEventDate = "null";
                        strCreateDate = "null";
                        if(allZeros != oHistoryData.EventDate) {
                            strEventDate = "'" + oHistoryData.EventDate.ToString(DATE_FORMATTER) + "'";
                        }
                        if(allZeros != oHistoryData.CreateDate) {
                            strCreateDate = "'" + oHistoryData.CreateDate.ToString(DATE_FORMATTER) + "'";
                        }
                        if(CGlobalSettings.DBTypeSQL) {
                            // Both branches produce text. On SQL Server, Details and PanelName are
                            // Unicode literals. Every field goes through ToString, so a null
                            // property throws before any SQL runs.
                            strInsertString = "INSERT INTO History( [GUID],  EventID, EventDate, PanelGUID,  AccountNum, AreaNum, Details, CreateDate, EventName, PanelName) VALUES('"
                                              + oHistoryData.HistoryID.ToString() + "','" + oHistoryData.EventID.ToString() + "', "
                                              + strEventDate + ", '" + oHistoryData.PanelGUID.ToString() + "', '" + oHistoryData.AccountNum.ToString().Replace("'", "''") + "', '" + oHistoryData.AreaNum.ToString() + "',N'" +
                                              oHistoryData.Details.ToString().Replace("'", "''") + "', " + strCreateDate + ", '"
                                              + oHistoryData.EventName.ToString().Replace("'", "''") + "',N'" + oHistoryData.PanelName.ToString().Replace("'", "''") + "');";
                        } else {
                            strInsertString = "INSERT INTO History( [GUID],  EventID, EventDate, PanelGUID,  AccountNum, AreaNum, Details, CreateDate, EventName, PanelName) VALUES('"
                                              + oHistoryData.HistoryID.ToString() + "','" + oHistoryData.EventID.ToString() + "', " + strEventDate + ", '"
                                              + oHistoryData.PanelGUID.ToString() + "', '" + oHistoryData.AccountNum.ToString().Replace("'", "''") + "', '" + oHistoryData.AreaNum.ToString() + "', '" +
                                              oHistoryData.Details.ToString().Replace("'", "''") + "', " + strCreateDate + ", '"
                                              + oHistoryData.EventName.ToString().Replace("'", "''") + "', '" + oHistoryData.PanelName.ToString().Replace("'", "''") + "');";
                        }
                        break;

                    case DataType.UOM_PanelSettings:

                        // UOM_PanelSettings writes the GUID, action mask, panel id and zone offset
                        // all as quoted literals from their ToString output.
                        oUOMData = (CUOMData)oRecord;
                        strInsertString = "INSERT INTO UOM_PnlSettings([GUID],ActionMask,PanelID,ZoneOffset)VALUES('" + oUOMData.GUID.ToString() + "','" + oUOMData.ActionMask.ToString() + "','" +
                                          oUOMData.PanelID.ToString() + "','" + oUOMData.UOMZoneOffset.ToString() + "');";
                        break;

                    case DataType.LockPanel:

                        // The T-SQL IF NOT EXISTS … BEGIN … END wrapper inserts a lock row only
                        // when none exists for the same panel and operator. Repeating the call for
                        // a pair that is already locked adds no second row.
                        objOperLockPanel = (CLockPanel)oRecord;
                        strInsertString = "if not exists(select * from LockPanel where PanelGUID = '" + EscapeSqlText(objOperLockPanel.PanelGUID) + "' AND  OperatorGUId='" + EscapeSqlText(objOperLockPanel.OperatorGUID) + "') begin  Insert Into LockPanel (PanelGUID,OperatorGUID) VALUES('" + EscapeSqlText(objOperLockPanel.PanelGUID) + "','" + EscapeSqlText(objOperLockPanel.OperatorGUID) + "') end";
                        break;

                    case DataType.UnlockPanel:

                        // The Date column is filled by the server's getdate(), so the recorded
                        // time comes from the database server rather than this machine.
                        objOperUnlockPanel = (CUnlockPanel)oRecord;
                        strInsertString = "Insert Into UnlockPanel (PanelGUID,OperatorGUID,Response,Date) VALUES('" + EscapeSqlText(objOperUnlockPanel.PanelGUID) + "','" + EscapeSqlText(objOperUnlockPanel.OperatorGUID) + "', '" +
                                          EscapeSqlText(objOperUnlockPanel.Response) + "', getdate())";
                        break;

                    case DataType.DAT:
                        // DAT always builds a parameterized text command, with types inferred by
                        // AddWithValue, regardless of DBTypeSQL. Only the SQL Server branch of the
                        // dispatch executes m_oSQLServerCommand, and DAT is exempt there from
                        // having its text replaced.
                        oDAT = (CDAT)oRecord;
                        m_oSQLServerCommand = new SqlCommand("Insert Into DAT (GUID,Data)VALUES(@id, @Data)", m_oSQLServerConnection);
                        m_oSQLServerCommand.Parameters.AddWithValue("@id", oDAT.PanelGUID);
                        m_oSQLServerCommand.Parameters.AddWithValue("@Data", oDAT.Data);
                        break;

                    case DataType.UMMChangeLog:
                        oCUMMChangeLogdata = (CUMMChangeLogData)oRecord;
                        // TimeOfChange is rendered with the invariant culture as a year-month-day,
                        // 24-hour time with milliseconds. ItemIndex and PropertyIndex are written
                        // unquoted; every text field goes through EscapeSqlText, which also turns
                        // null into an empty literal.
                        strInsertString = "Insert Into UMMChangeLog (TimeOfChange,ChangedBy,PanelName,ItemChanged,ItemIndex,PropertyChanged,PropertyIndex,FromValue,ToValue) VALUES('" + oCUMMChangeLogdata.TimeOfChange.ToString("yyyy-MM-dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture) + "','" + EscapeSqlText(oCUMMChangeLogdata.ChangedBy) + "','" + EscapeSqlText(oCUMMChangeLogdata.PanelName) +
                                          "','" + EscapeSqlText(oCUMMChangeLogdata.ItemChanged) + "'," + oCUMMChangeLogdata.ItemIndex + ",'" + EscapeSqlText(oCUMMChangeLogdata.PropertyChanged) + "'," + oCUMMChangeLogdata.PropertyIndex + ",'" + EscapeSqlText(oCUMMChangeLogdata.FromValue) + "','" + EscapeSqlText(oCUMMChangeLogdata.ToValue) + "')";
                        break;

                    case DataType.UMMOptions:
                        oCUMMOptionsData = (CUMMOptionsData)oRecord;
                        // Each UMMOptions field goes through EscapeSqlText, so a null option value
                        // is stored as an empty string rather than SQL NULL.
                        strInsertString = "Insert Into UMMOptions (OptionName,OptionType,OptionValue,DefaultValue) VALUES('" + EscapeSqlText(oCUMMOptionsData.OptionName) + "','" + EscapeSqlText(oCUMMOptionsData.OptionType) + "','" + EscapeSqlText(oCUMMOptionsData.OptionValue) + "','" + EscapeSqlText(oCUMMOptionsData.DefaultValue) + "')";
                        break;

                    case DataType.UMMUserAttributes:
                        oCUMMUserAttributesData = (CUMMUserAttributesData)oRecord;
                        // Sitecode is the only unquoted value in the UMMUserAttributes row. All
                        // the other fields are escaped text.
                        strInsertString = "Insert Into UMMUserAttributes (UserID,Passcode,Sitecode,Carddata,CardType,Keydata,KeyType) VALUES('" + EscapeSqlText(oCUMMUserAttributesData.UserID) + "','" + EscapeSqlText(oCUMMUserAttributesData.Passcode) + "'," + oCUMMUserAttributesData.Sitecode + ",'" + EscapeSqlText(oCUMMUserAttributesData.Carddata) + "','" + EscapeSqlText(oCUMMUserAttributesData.CardType) + "','" + EscapeSqlText(oCUMMUserAttributesData.Keydata) + "','" + EscapeSqlText(oCUMMUserAttributesData.KeyType) + "')";
                        break;

                    case DataType.UMMUsers:
                        oCUMMUsersData = (CUMMUsersData)oRecord;
                        // UMMUsers writes five text fields, each escaped, with null becoming an
                        // empty literal.
                        strInsertString = "Insert Into UMMUsers (UserID,FirstName,LastName,MiddleInitial,Description) VALUES('" + EscapeSqlText(oCUMMUsersData.UserID) + "','" + EscapeSqlText(oCUMMUsersData.FirstName) + "','" + EscapeSqlText(oCUMMUsersData.LastName) + "','" + EscapeSqlText(oCUMMUsersData.MiddleInitial) + "','" + EscapeSqlText(oCUMMUsersData.Description) + "')";
                        break;

                    case DataType.UMMUserArealevelmapping:
                        oCUMMUserArealevelmappingData = (CUMMUserArealevelmappingData)oRecord;
                        // The mapping id, user id and area levels are all written as escaped text
                        // literals.
                        strInsertString = "Insert Into UMMUserArealevelmapping (UserArealevelMappingID,UserID,AreaLevels) VALUES('" + EscapeSqlText(oCUMMUserArealevelmappingData.UserArealevelMappingID) + "','" + EscapeSqlText(oCUMMUserArealevelmappingData.UserID) + "','" + EscapeSqlText(oCUMMUserArealevelmappingData.AreaLevels) + "')";
                        break;

                    case DataType.UserMapping:
                        oCUserMappingData = (CUserMappingData)oRecord;
                        // UserNumber is written as text, like the user id and panel name.
                        strInsertString = "Insert Into UserMapping (UserID,PanelName,UserNumber) VALUES('" + EscapeSqlText(oCUserMappingData.UserID) + "','" + EscapeSqlText(oCUserMappingData.PanelName) + "','" + EscapeSqlText(oCUserMappingData.UserNumber) + "')";
                        break;

                    case DataType.LocalFirmwares:
                        // LocalFirmwares binds its six values as parameters. The firmware's
                        // ModuleID fills the GroupId column, and data is the stored payload. Like
                        // DAT, the command is executed only on the SQL Server branch of the
                        // dispatch.
                        oCFirmwareData = (CFirmwareData)oRecord;
                        m_oSQLServerCommand = new SqlCommand("Insert Into LocalFirmwares (GUID,FileName,GroupId, Version,Description,data) Values(@GUID,@FileName,@GroupId,@Version,@Description,@data)",
                            m_oSQLServerConnection);
                        m_oSQLServerCommand.Parameters.AddWithValue("@GUID", oCFirmwareData.GUID);
                        m_oSQLServerCommand.Parameters.AddWithValue("@FileName", oCFirmwareData.FileName);
                        m_oSQLServerCommand.Parameters.AddWithValue("@GroupId", oCFirmwareData.ModuleID);
                        m_oSQLServerCommand.Parameters.AddWithValue("@Version", oCFirmwareData.Version);
                        m_oSQLServerCommand.Parameters.AddWithValue("@Description", oCFirmwareData.Description);
                        m_oSQLServerCommand.Parameters.AddWithValue("@data", oCFirmwareData.data);
                        break;

                    case DataType.CustomText:
                        // The list must hold at least three strings; only the first three are
                        // used. A shorter list throws ArgumentOutOfRangeException, which the catch
                        // reports. CreatedDate is the local time of the call.
                        lstCustomText = (List<String>)oRecord;
                        m_oSQLServerCommand = new SqlCommand("Insert into CustomTextDetails (CustomText1,CustomText2,CustomText3,CreatedDate) Values(@CustomText1,@CustomText2,@CustomText3,@CreatedDate)",
                            m_oSQLServerConnection);
                        m_oSQLServerCommand.Parameters.AddWithValue("@CustomText1", lstCustomText[0]);
                        m_oSQLServerCommand.Parameters.AddWithValue("@CustomText2", lstCustomText[1]);
                        m_oSQLServerCommand.Parameters.AddWithValue("@CustomText3", lstCustomText[2]);
                        m_oSQLServerCommand.Parameters.AddWithValue("@CreatedDate", DateTime.Now);
                        break;

                    case DataType.PanelCellularData:
                        DataRow panelCelluarData = (DataRow) oRecord;
                        // A null row builds no command, so m_oSQLServerCommand is left as it was.
                        // Casting a null object to DataRow does not throw.
                        if(panelCelluarData != null) {
                            m_oSQLServerCommand = new SqlCommand("NET_InsertPanelCelluarData", m_oSQLServerConnection);
                            m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                            // PanelGUID is always sent. Each optional parameter is added only when
                            // its column is not DBNull. Every listed column must exist in the
                            // row's table, because IsNull on an unknown column name throws.
                            m_oSQLServerCommand.Parameters.Add("@PanelGUID", SqlDbType.NVarChar, 38).Value = panelCelluarData["PanelGUID"].ToString();
                            if(!panelCelluarData.IsNull("MEID")) {
                                m_oSQLServerCommand.Parameters.Add("@MEID", SqlDbType.NVarChar).Value = panelCelluarData["MEID"].ToString();
                            }
                            if(!panelCelluarData.IsNull("PhoneNumber")) {
                                m_oSQLServerCommand.Parameters.Add("@PhoneNumber", SqlDbType.NVarChar).Value = panelCelluarData["PhoneNumber"].ToString();
                            }
                            if(!panelCelluarData.IsNull("IPAddress")) {
                                m_oSQLServerCommand.Parameters.Add("@IPAddress", SqlDbType.NVarChar).Value = panelCelluarData["IPAddress"].ToString();
                            }
                            // A Port of -1 counts as "no port" and the parameter is left off. A
                            // numeric port, for example 5000, is sent as Int. Non-numeric text
                            // makes Convert.ToInt32 throw.
                            if(!panelCelluarData.IsNull("Port") && Convert.ToInt32(panelCelluarData["Port"]) != -1) {
                                m_oSQLServerCommand.Parameters.Add("@Port", SqlDbType.Int).Value = Convert.ToInt32(panelCelluarData["Port"]);
                            }
                            if(!panelCelluarData.IsNull("UseVPN")) {
                                m_oSQLServerCommand.Parameters.Add("@UseVPN", SqlDbType.Bit).Value = Convert.ToBoolean(panelCelluarData["UseVPN"]);
                            }
                            if(!panelCelluarData.IsNull("DataPlanID")) {
                                m_oSQLServerCommand.Parameters.Add("@DataPlanID", SqlDbType.NVarChar).Value = panelCelluarData["DataPlanID"].ToString();
                            }
                            if(!panelCelluarData.IsNull("DataPlanName")) {
                                m_oSQLServerCommand.Parameters.Add("@DataPlanName", SqlDbType.NVarChar).Value = panelCelluarData["DataPlanName"].ToString();
                            }
                            if(!panelCelluarData.IsNull("SimpleName")) {
                                m_oSQLServerCommand.Parameters.Add("@SimpleName", SqlDbType.NVarChar).Value = panelCelluarData["SimpleName"].ToString();
                            }
                            // DataPlanMax and SMSMax are sent only when positive. Zero, for
                            // example, omits the parameter just as DBNull does.
                            if(!panelCelluarData.IsNull("DataPlanMax") && Convert.ToInt32(panelCelluarData["DataPlanMax"]) > 0) {
                                m_oSQLServerCommand.Parameters.Add("@DataPlanMax", SqlDbType.Int).Value = Convert.ToInt32(panelCelluarData["DataPlanMax"]);
                            }
                            if(!panelCelluarData.IsNull("SMSMax") && Convert.ToInt32(panelCelluarData["SMSMax"]) > 0) {
                                m_oSQLServerCommand.Parameters.Add("@SMSMax", SqlDbType.Int).Value = Convert.ToInt32(panelCelluarData["SMSMax"]);
                            }
                            if(!panelCelluarData.IsNull("Description")) {
                                m_oSQLServerCommand.Parameters.Add("@Description", SqlDbType.NVarChar).Value = panelCelluarData["Description"].ToString();
                            }
                        }
                        break;

                    case DataType.AccountPanelMapping:
                        DataRow oPanelAccountMapping = (DataRow) oRecord;
                        // Unlike the cellular case, the procedure command is created before the
                        // null check. A null row therefore leaves a parameterless
                        // NET_InsertUpdateAccountPanelMapping command for the dispatch.
                        m_oSQLServerCommand = new SqlCommand("NET_InsertUpdateAccountPanelMapping", m_oSQLServerConnection);
                        m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                        if(oPanelAccountMapping != null) {
                            if(!oPanelAccountMapping.IsNull("AccountGUID")) {
                                // The account GUID may be up to 76 characters; the panel id and
                                // RSC token may be up to 255.
                                m_oSQLServerCommand.Parameters.Add("@AccountGUID", SqlDbType.NVarChar, 76).Value = oPanelAccountMapping["AccountGUID"].ToString();
                            }

                            if(!oPanelAccountMapping.IsNull("PanelID")) {
                                m_oSQLServerCommand.Parameters.Add("@PanelID", SqlDbType.NVarChar, 255).Value = oPanelAccountMapping["PanelID"].ToString();
                            }

                            if(!oPanelAccountMapping.IsNull("RSCToken")) {
                                m_oSQLServerCommand.Parameters.Add("@RSCToken", SqlDbType.NVarChar, 255).Value = oPanelAccountMapping["RSCToken"].ToString();
                            }

                            if(!oPanelAccountMapping.IsNull("IsRegistered")) {
                                // IsRegistered and IsConnected are handed to the Bit parameters as
                                // the column's text form. The two dates are converted with
                                // Convert.ToDateTime before binding.
                                m_oSQLServerCommand.Parameters.Add("@IsRegistered", SqlDbType.Bit).Value = oPanelAccountMapping["IsRegistered"].ToString();
                            }

                            if(!oPanelAccountMapping.IsNull("IsConnected")) {
                                m_oSQLServerCommand.Parameters.Add("@IsConnected", SqlDbType.Bit).Value = oPanelAccountMapping["IsConnected"].ToString();
                            }

                            if(!oPanelAccountMapping.IsNull("LicenseExpiration")) {
                                m_oSQLServerCommand.Parameters.Add("@LicenseExpiration", SqlDbType.DateTime).Value = Convert.ToDateTime(oPanelAccountMapping["LicenseExpiration"]);
                            }

                            if(!oPanelAccountMapping.IsNull("LastStatusDateTime")) {
                                m_oSQLServerCommand.Parameters.Add("@LastStatusDateTime", SqlDbType.DateTime).Value = Convert.ToDateTime(oPanelAccountMapping["LastStatusDateTime"]);
                            }
                        }

                        break;

                    // This case and all those after it build nothing: strInsertString stays empty,
                    // m_oSQLServerCommand is not touched, and control still falls through to the
                    // dispatch below.
                    case DataType.PanelByName:
                        break;

                    case DataType.TemplateByName:
                        break;

                    case DataType.HistoryView:
                        break;

                    case DataType.ActivityView:
                        break;

                    case DataType.ActivityOldEntries:
                        break;

                    case DataType.OperatorName:
                        break;

                    case DataType.Lottery:
                        break;

                    case DataType.WorkList:
                        break;

                    case DataType.WorkListEdit:
                        break;

                    case DataType.PanelNotes:
                        break;

                    case DataType.WorkActions:
                        break;

                    case DataType.ActivityType:
                        break;

                    case DataType.PanelModemData:
                        break;

                    case DataType.PanelWorkList:
                        break;

                    case DataType.UnAttendedStatus:
                        break;

                    case DataType.EnterpriseByName:
                        break;

                    case DataType.EnterpriseAccounts:
                        break;

                    case DataType.UserGrp_User:
                        break;

                    case DataType.UserGrp_PnlActs_Delete_For_Panel:
                        break;

                    case DataType.Delete_Temp_UserGrp_PnlActs_For_UserGrp:
                        break;

                    case DataType.Delete_UserGrp_PnlActs_Skd_For_UserGrp:
                        break;

                    case DataType.Delete_UserGrp_PnlActs_For_UserGrp:
                        break;

                    case DataType.Delete_Temp_UserGrp_PnlActs_Skd_For_UserGrp_And_Skd:
                        break;

                    case DataType.EncryptionData:
                        break;

                    case DataType.RestoreActivityData:
                        break;

                    case DataType.RestoreHistoryData:
                        break;

                    case DataType.RestoreOperatorData:
                        break;

                    case DataType.RestoreTimeWindowData:
                        break;

                    case DataType.WorkListAlert:
                        break;

                    case DataType.RestoreWorkList:
                        break;

                    case DataType.UOM_PanelSettingsAll:
                        break;

                    case DataType.UOM_PanelTimeAdjustments:
                        break;

                    case DataType.tblVersion:
                        break;

                    case DataType.tblActivityLogSize:
                        break;

                    case DataType.DefaultDat:
                        break;

                    case DataType.LockPanelInNetworkDown:
                        break;
                }

                // The dispatch tries three paths in order. Audit-log text goes to
                // ExecuteNonQueryAuditLog. Any non-SQL-Server database runs strInsertString
                // through ExecuteNonQuery. On SQL Server, m_oSQLServerCommand itself is executed.
                if(bIsLogRecord) {
                    ExecuteNonQueryAuditLog(strInsertString);
                } else if(!CGlobalSettings.DBTypeSQL) {
                    ExecuteNonQuery(strInsertString);
                } else {
                    // These thirteen types leave a ready command in m_oSQLServerCommand: a stored
                    // procedure or parameterized text. Every other type built only text, which is
                    // loaded into the reused command object here. A new case that builds its own
                    // command must be added to this list, or its CommandText is overwritten with
                    // strInsertString.
                    if(eDataType != DataType.DAT && eDataType != DataType.Activity && eDataType != DataType.TimeWindow && eDataType != DataType.Account && eDataType != DataType.SystemNotes
                       && eDataType != DataType.Operator && eDataType != DataType.AccountWorkList && eDataType != DataType.PnlActs && eDataType != DataType.Datalock && eDataType != DataType.LocalFirmwares
                       && eDataType != DataType.CustomText && eDataType != DataType.PanelCellularData && eDataType != DataType.AccountPanelMapping) {
                        // The command is switched back to Text because the previous call may have
                        // left it set to StoredProcedure.
                        m_oSQLServerCommand.CommandText = strInsertString;
                        m_oSQLServerCommand.CommandType = CommandType.Text;
                    }
                    // The shared connection is opened on demand if it is closed. This method never
                    // closes it, so it stays open for later calls.
                    if(m_oSQLServerCommand.Connection.State == ConnectionState.Closed) {
                        m_oSQLServerCommand.Connection.Open();
                    }
                    // The command runs for its side effect only; the affected-row count is not
                    // used, so an insert that the LockPanel guard skips looks the same as one that
                    // adds a row.
                    m_oSQLServerCommand.ExecuteNonQuery();
                }
            } catch(Exception ex) {
                // Every exception is shown through CErrorLog and not rethrown. The method returns
                // normally whether or not a row was written, and callers cannot tell the two
                // apart.
                CErrorLog.GetInstance().ShowMessage(ex);
            }
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string and other values into their text form.
        /// Each single quote is then doubled so the result can sit inside a quoted SQL literal; for
        /// example O'Neil becomes O''Neil.
        /// </summary>
        private static string EscapeSqlText(object value) {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
