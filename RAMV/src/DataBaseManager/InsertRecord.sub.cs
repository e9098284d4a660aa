/*
 * Writes one record of a chosen kind into the application's database. InsertRecord casts the
 * untyped record according to its DataType value. For most kinds it checks
 * CGlobalSettings.DBTypeSQL and builds either a parameterized SQL Server command or a literal
 * INSERT text with quotes doubled. A parameterized command is stored in the shared
 * m_oSQLServerCommand field and a literal text in a local string. A final dispatch step sends the
 * work to the audit-log executor, the plain executor, or runs the SqlCommand on
 * m_oSQLServerConnection. Exceptions raised anywhere in the method are caught and passed to the
 * error log rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RAMV.DataStorage;
using RAMV.GlobalSettings;
using System.Data;
using System.Collections;
using RAMV.Encryption;

namespace RAMV.DataBaseManager
{
    public partial class CDatabaseManager
    {
        /// <summary>
        /// Turns oRecord into exactly one database write. The switch either prepares
        /// m_oSQLServerCommand (stored procedure or parameterized text) or fills sQuery, and the
        /// tail of the method decides which of the two to run. oRecord must be the type each case
        /// casts to: a CAccountData for Account and AccountWorkList, an ArrayList for the relation
        /// cases, a DataRow for the cellular and mapping cases, and any object whose ToString gives
        /// a group id for the Temp and Update_From_Temp cases. A mismatch throws
        /// InvalidCastException, which the catch block reports. The method returns nothing, so
        /// callers never learn whether the insert succeeded.
        /// </summary>
        public void InsertRecord(DataType eDataType, object oRecord )
        {
            // Every failure, whether a bad cast, a missing ArrayList index, a null string field
            // passed to Replace, or a database error, lands in the single catch at the end.
            try
            {
                // Stays empty for cases that only prepare m_oSQLServerCommand. The exclusion list
                // in the dispatch below keeps that empty text from replacing their command text.
                string sQuery = "";
                // Set only by the AuditLog case. It sends that query to ExecuteNonQueryAuditLog
                // whatever database type is configured.
                bool bLogData = false;

                // There is no default branch. A DataType without a case here builds nothing and
                // reaches the dispatch with sQuery still empty.
                switch (eDataType)
                {
                    case DataType.TimeWindow:
                        // The cast fixes the record type for this case. Passing, for example, a
                        // CAccountData here throws before any command is built.
                        RAMV.DataStorage.CTimeWindowData stTimeWindow = (RAMV.DataStorage.CTimeWindowData)oRecord;
                        // DBTypeSQL picks the back end. When it is true the record goes through a
                        // stored procedure with typed parameters; otherwise a literal INSERT text
                        // is built for the plain executor.
                        if ( CGlobalSettings.DBTypeSQL == true )
                        {
                            // Each stored-procedure case replaces the shared command field with a
                            // new SqlCommand on the shared connection. It sets the timeout and
                            // CommandType before adding parameters, so nothing from an earlier
                            // call's parameter list is carried over.
                            this.m_oSQLServerCommand = new System.Data.SqlClient.SqlCommand("NET_InsertTimeWindow", this.m_oSQLServerConnection);
                            this.m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            this.m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;
                            // Parameters for the time-window procedure are added by
                            // FillTimeWindowParameters. It receives both the command field and the
                            // record by reference.
                            this.FillTimeWindowParameters(ref m_oSQLServerCommand, ref stTimeWindow); 
                        }
                        else
                        {
                            // Start and end times are written with TIME_FORMATTER inside quotes.
                            // Type, Status and DayOfWeek are appended unquoted as their ToString
                            // text. Name and description have each single quote doubled.
                            sQuery = "INSERT INTO TimeWindows ( [GUID],Name, Description, StartTime, StopTime,Type,Status,DayOfWeek) VALUES ('"
                                    + EscapeSqlValue(Convert.ToString(stTimeWindow.GUID)) + "','" + stTimeWindow.WindowName.Replace("'","''") + "',' "
                                    + stTimeWindow.Description.Replace("'", "''") + "',' " + stTimeWindow.StartTime.ToString(TIME_FORMATTER) + "', '" + stTimeWindow.EndTime.ToString(TIME_FORMATTER) + "', " + stTimeWindow.Type.ToString()
                                    + ", " + stTimeWindow.Status.ToString() + ", " + stTimeWindow.DayOfWeek.ToString() + ") ";
                        }
                        stTimeWindow.WindowName.Replace("'", "''");
                        break;
                    case DataType.Account:
                        // The Account case derives five date fields. Each is turned into a SQL
                        // literal for the text query and into a decision flag for the SQL Server
                        // branch.
                        RAMV.DataStorage.CAccountData stAccount = (RAMV.DataStorage.CAccountData)oRecord;

                        /*****************************************************************************
                        ** An object of DateTime converted to string is locale specific and some locales
                            do not support MM or HH conversion resulting in null string.
                        *****************************************************************************/
                        // DateTime Conversion Error Fix
                        string szLastSend = CUtility.ValidateDateTime(stAccount.LastSend, m_oResourceManger.GetResourceString("", "MM/dd/yyyy hh:mm:ss tt"));
                        string szLastRec = CUtility.ValidateDateTime(stAccount.LastRecieve, m_oResourceManger.GetResourceString("", "MM/dd/yyyy hh:mm:ss tt"));
                        string szLastCom = CUtility.ValidateDateTime(stAccount.LastCommunication, m_oResourceManger.GetResourceString("", "MM/dd/yyyy hh:mm:ss tt"));
                        string szLastMod = CUtility.ValidateDateTime(stAccount.LastModified, m_oResourceManger.GetResourceString("", "MM/dd/yyyy hh:mm:ss tt"));
                        string szCreateDate = CUtility.ValidateDateTime(stAccount.CreateDate, m_oResourceManger.GetResourceString("", "MM/dd/yyyy hh:mm:ss tt"));

                        //CTS00041924 - Cloud Reporting App Not Displaying Information
                        if (szLastSend == "")
                        {
                            // An empty result from ValidateDateTime marks the date as unusable,
                            // and the text becomes the bare SQL word null with no quotes. The SQL
                            // Server branch below compares against this exact "null" string, so
                            // these conversions must run before it.
                            szLastSend = "null";
                        }
                        else
                        {
                            // A usable date is formatted again with DATE_FORMATTER and wrapped in
                            // quotes. The text returned by ValidateDateTime is only used to test
                            // for emptiness and is then overwritten.
                            szLastSend = "'" + stAccount.LastSend.ToString(DATE_FORMATTER) + "'";
                        }

                        // LastRecieve, LastCommunication, LastModified and CreateDate follow the
                        // same two-way rule as LastSend: empty validation gives null, anything
                        // else gives a quoted DATE_FORMATTER string.
                        if (szLastRec == "")
                        {
                            szLastRec = "null";
                        }
                        else
                        {
                            szLastRec = "'" + stAccount.LastRecieve.ToString(DATE_FORMATTER) + "'";
                        }

                        if (szLastCom == "")
                        {
                            szLastCom = "null";
                        }
                        else
                        {
                            szLastCom = "'" + stAccount.LastCommunication.ToString(DATE_FORMATTER) + "'";
                        }

                        if (szLastMod == "")
                        {
                            szLastMod = "null";
                        }
                        else
                        {
                            szLastMod = "'" + stAccount.LastModified.ToString(DATE_FORMATTER) + "'";
                        }

                        if (szCreateDate == "")
                        {
                            szCreateDate = "null";
                        }
                        else
                        {
                            szCreateDate = "'" + stAccount.CreateDate.ToString(DATE_FORMATTER) + "'"; 
                        }

                        // The SQL Server branch passes the raw DateTime values instead of the
                        // strings built above. It uses those strings only as flags.
                        if (CGlobalSettings.DBTypeSQL == true)
                        {
                            // The stored procedure receives every panel column as a typed
                            // parameter. Sizes such as NVarChar 50 for the name are declared here,
                            // so a longer value is handled by the SqlClient size rules rather than
                            // by this code.
                            this.m_oSQLServerCommand = new System.Data.SqlClient.SqlCommand("NET_InsertPanelDetails", this.m_oSQLServerConnection);
                            this.m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            this.m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                            m_oSQLServerCommand.Parameters.Add("@GUID", SqlDbType.NVarChar, 255).Value = stAccount.GUID;
                            m_oSQLServerCommand.Parameters.Add("@panelname", SqlDbType.NVarChar, 50).Value = stAccount.Name;
                            m_oSQLServerCommand.Parameters.Add("@pifdatafile", SqlDbType.NVarChar, 50).Value = stAccount.PifDataFile;
                            m_oSQLServerCommand.Parameters.Add("@description", SqlDbType.NText).Value = stAccount.Description;
             
                            // One SqlParameter variable is reused for all five date parameters.
                            // Each Add call returns a new parameter, and the variable is pointed
                            // at it before its Value is set.
                            System.Data.SqlClient.SqlParameter spTimeStamp = m_oSQLServerCommand.Parameters.Add("@createdate", SqlDbType.DateTime);
                            // The flag is the "null" string built above. For example, if
                            // ValidateDateTime rejected CreateDate, szCreateDate is "null", and
                            // @createdate gets the fixed DateTime from the else branch instead of
                            // stAccount.CreateDate.
                            if (szCreateDate != "null")
                            {
                                spTimeStamp.Value = stAccount.CreateDate;
                            }
                            else
                            {
                                // In the SQL Server branch a rejected date is never sent as a
                                // database null. It is replaced by the fixed DateTime constructed
                                // here, and the same constant is used for all five dates.
                                spTimeStamp.Value = new DateTime(1899, 1, 1, 0, 0, 0);
                            }

                            spTimeStamp = m_oSQLServerCommand.Parameters.Add("@lastmodified", SqlDbType.DateTime);
                            if (szLastMod != "null")
                            {
                                spTimeStamp.Value = stAccount.LastModified;
                            }
                            else
                            {
                                spTimeStamp.Value = new DateTime(1899, 1, 1, 0, 0, 0);
                            }

                            spTimeStamp = m_oSQLServerCommand.Parameters.Add("@lastsend", SqlDbType.DateTime);
                            if (szLastSend != "null")
                            {
                                spTimeStamp.Value = stAccount.LastSend;
                            }
                            else
                            {
                                spTimeStamp.Value = new DateTime(1899, 1, 1, 0, 0, 0);
                            }

                            spTimeStamp = m_oSQLServerCommand.Parameters.Add("@lastreceive", SqlDbType.DateTime);
                            if (szLastRec != "null")
                            {
                                spTimeStamp.Value = stAccount.LastRecieve;
                            }
                            else
                            {
                                spTimeStamp.Value = new DateTime(1899, 1, 1, 0, 0, 0);
                            }

                            spTimeStamp = m_oSQLServerCommand.Parameters.Add("@lastcommunication", SqlDbType.DateTime);
                            if (szLastCom != "null")
                            {
                                spTimeStamp.Value = stAccount.LastCommunication;
                            }
                            else
                            {
                                spTimeStamp.Value = new DateTime(1899, 1, 1, 0, 0, 0);
                            }

                            // @category is declared as a single NVarChar character, matching the
                            // one-character category this column holds in the shown parameter
                            // list.
                            m_oSQLServerCommand.Parameters.Add("@category", SqlDbType.NVarChar, 1).Value = stAccount.Category;
                            m_oSQLServerCommand.Parameters.Add("@address", SqlDbType.NVarChar, 255).Value = stAccount.Address;
                            m_oSQLServerCommand.Parameters.Add("@paneltype", SqlDbType.Int).Value = stAccount.PanelType;
                            m_oSQLServerCommand.Parameters.Add("@Contact", SqlDbType.NVarChar, 50).Value = stAccount.Contact;
                            m_oSQLServerCommand.Parameters.Add("@dataphone", SqlDbType.NVarChar, 50).Value = stAccount.DataPhone;
                            m_oSQLServerCommand.Parameters.Add("@AccountID", SqlDbType.NVarChar, 255).Value = stAccount.AccountID;
                            m_oSQLServerCommand.Parameters.Add("@voicephone", SqlDbType.NVarChar, 50).Value = stAccount.VoicePhone;
                            m_oSQLServerCommand.Parameters.Add("@temppasscode", SqlDbType.NVarChar, 255).Value = stAccount.TempPassCode;
                            m_oSQLServerCommand.Parameters.Add("@romrevision", SqlDbType.NVarChar, 10).Value = stAccount.RomRevision;
                            // The status, encryption, zone offset, key, data lock and enterprise
                            // values are all sent as SmallInt. Values outside the SmallInt range
                            // fail when the command runs and end in the catch block.
                            m_oSQLServerCommand.Parameters.Add("@unattendedstatus", SqlDbType.SmallInt).Value = stAccount.UnattendedStatus;
                            m_oSQLServerCommand.Parameters.Add("@encryptiontype", SqlDbType.SmallInt).Value = stAccount.EncryptionType;
                            m_oSQLServerCommand.Parameters.Add("@zoneoffset", SqlDbType.SmallInt).Value = stAccount.ZoneOffset;
                            m_oSQLServerCommand.Parameters.Add("@encryptionKeyID", SqlDbType.SmallInt).Value = stAccount.EncryptionKey;
                            m_oSQLServerCommand.Parameters.Add("@datalock", SqlDbType.SmallInt).Value = stAccount.Datalock;
                            m_oSQLServerCommand.Parameters.Add("@entid", SqlDbType.SmallInt).Value = stAccount.EntID;
                            m_oSQLServerCommand.Parameters.Add("@isRemoteUserSupported", SqlDbType.Bit).Value = stAccount.IsRemoteUserSupport;
                        }
                        else
                        {
                            // In the Access text the five date values are spliced in unquoted.
                            // They already hold either null or a quoted literal. For example, a
                            // valid LastSend produces 'formatted date' and a rejected one produces
                            // null. Numeric fields are appended as plain ToString text.
                            sQuery = "INSERT INTO Panel ( [GUID],Name, PIFDataFile,Description,CreateDate,LastModified,LastSend, LastReceive, LastCommunication, Category, Address,PanelType,Contact,Dataphone,AccountID,VoicePhone,TempPassCode,RomRevision,UnattendedStatus,EncryptionType,ZoneOffset,EncryptionKeyID,DataLockID,EntID,[is_remote_user_supported]) VALUES('"
                                + stAccount.GUID.ToString() + "', '" + stAccount.Name.Replace("'","''") + "', '" + stAccount.PifDataFile.Replace("'", "''") + "', '"
                                + stAccount.Description.Replace("'", "''") + "', " + szCreateDate + ", " + szLastMod + ", " + szLastSend + "," + szLastRec + "," + szLastCom
                                + ",'" + stAccount.Category.Replace("'", "''") + "', '" + stAccount.Address.Replace("'", "''") + "', " + stAccount.PanelType.ToString() + ", '" + stAccount.Contact.Replace("'", "''") + "', '" + stAccount.DataPhone.Replace("'", "''") + "', '"
                                + stAccount.AccountID.Replace("'", "''") + "', '" + stAccount.VoicePhone.Replace("'", "''") + "', '" + stAccount.TempPassCode.Replace("'", "''") + "', '" + stAccount.RomRevision.Replace("'", "''") + "', "
                                + stAccount.UnattendedStatus.ToString() + ", " + stAccount.EncryptionType.ToString() + ", " + stAccount.ZoneOffset.ToString() + ", " + stAccount.EncryptionKey.ToString() 
                                + ", " + stAccount.Datalock.ToString() + "," + stAccount.EntID.ToString() + ", " + stAccount.IsRemoteUserSupport.ToString() +"); ";
                        }
                        break;
                    case DataType.SystemNotes:
                        // The SystemNotes case stores a note against a panel. NoteTypeID goes in
                        // as a number and the header and memo as text.
                        RAMV.DataStorage.CSystemNotesData stSystemNotes = (RAMV.DataStorage.CSystemNotesData)oRecord;
                        if (CGlobalSettings.DBTypeSQL == true)
                        {
                            this.m_oSQLServerCommand = new System.Data.SqlClient.SqlCommand("NET_InsertPanelNotes", this.m_oSQLServerConnection);
                            this.m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            this.m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                            // The panel GUID parameter is NVarChar 38, so the procedure receives
                            // it as text whatever type PanelGUID has in the record.
                            m_oSQLServerCommand.Parameters.Add("@PanelGUID", SqlDbType.NVarChar, 38).Value = stSystemNotes.PanelGUID;
                            m_oSQLServerCommand.Parameters.Add("@notetypeid", SqlDbType.Int).Value = stSystemNotes.NoteTypeID;
                            m_oSQLServerCommand.Parameters.Add("@noteheader", SqlDbType.NVarChar, 25).Value = stSystemNotes.NoteHeader;
                            m_oSQLServerCommand.Parameters.Add("@memo", SqlDbType.NText).Value = stSystemNotes.Memo;
                        }
                        else
                        {
                            // The note header goes through EscapeSqlValue and the memo through
                            // Replace; both double embedded quotes. NoteTypeID is appended
                            // unquoted.
                            sQuery = "INSERT INTO PanelNotes (PanelGUID, NoteTypeID, NoteHeader, [Memo]) VALUES('" + stSystemNotes.PanelGUID.ToString() + "'," + stSystemNotes.NoteTypeID.ToString() + ",'" + EscapeSqlValue(stSystemNotes.NoteHeader) + "', '" + stSystemNotes.Memo.Replace("'", "''") + "');";
                        }
                        break;
                    case DataType.Operator:
                        // A fresh CCrypt is stored in m_oEncryption before the password is
                        // encrypted, so this case does not depend on any earlier encryption state.
                        this.m_oEncryption = new CCrypt();
                        RAMV.DataStorage.COperatorData stOperator = (RAMV.DataStorage.COperatorData)oRecord;
                        string szBuiltin = "";
                        string szHideIntroPages = "";
                        string szEnableCloudRefresh = "";
                        string szforcechangepassword = string.Empty;
                        // The boolean text depends on the configured folder type, not on
                        // DBTypeSQL. An Access store gets Yes or No, and any other type gets 1 or
                        // 0. These strings are used only by the literal INSERT below; the SQL
                        // Server branch passes the booleans directly.
                        if (CGlobalSettings.GetFolderValue(FolderType.Type) == "Access")
                        {
                            if (stOperator.Builtin == true)
                            {
                                szBuiltin = "Yes";
                            }
                            else
                            {
                                szBuiltin = "No";
                            }
                            // The same Yes/No mapping applies to the three other operator flags.
                            // For example, ForceChangeAtNextLogin true produces Yes.
                            szHideIntroPages = stOperator.HideIntroPagesInAssistant ? "Yes" : "No";
                            szEnableCloudRefresh = stOperator.EnableCloudRefresh ? "Yes" : "No";
                            szforcechangepassword = stOperator.ForceChangeAtNextLogin ? "Yes" : "No";
                        }
                        else
                        {
                            // For stores other than Access, each flag becomes the digit 1 for true
                            // and 0 for false. The digit is spliced unquoted into the INSERT.
                            if (stOperator.Builtin == true)
                            {
                                szBuiltin = "1";
                            }
                            else
                            {
                                szBuiltin = "0";
                            }

                            if (stOperator.HideIntroPagesInAssistant == true)
                            {
                                szHideIntroPages = "1";
                            }
                            else
                            {
                                szHideIntroPages = "0";
                            }
                            if (stOperator.EnableCloudRefresh == true)
                            {
                                szEnableCloudRefresh = "1";
                            }
                            else
                            {
                                szEnableCloudRefresh = "0";
                            }

                            if (stOperator.ForceChangeAtNextLogin == true)
                            {
                                szforcechangepassword = "1";
                            }
                            else
                            {
                                szforcechangepassword = "0";
                            }
                        }
 

                        // The SQL Server path for operators uses the NET_InsertOperator procedure.
                        // Booleans go to Bit parameters and dates to DateTime or DateTime2
                        // parameters.
                        if (CGlobalSettings.DBTypeSQL == true)
                        {
                            this.m_oSQLServerCommand = new System.Data.SqlClient.SqlCommand("NET_InsertOperator", this.m_oSQLServerConnection);
                            this.m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            this.m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                            m_oSQLServerCommand.Parameters.Add("@operatorGUID", SqlDbType.NVarChar, 38).Value = stOperator.GUID;
                            m_oSQLServerCommand.Parameters.Add("@operatorname", SqlDbType.NVarChar, 20).Value = stOperator.Name;
                            m_oSQLServerCommand.Parameters.Add("@description", SqlDbType.NText).Value = stOperator.Description;
                            m_oSQLServerCommand.Parameters.Add("@address", SqlDbType.NVarChar, 100).Value = stOperator.Address;
                            m_oSQLServerCommand.Parameters.Add("@City", SqlDbType.NVarChar, 20).Value = stOperator.City;
                            m_oSQLServerCommand.Parameters.Add("@State", SqlDbType.NVarChar, 20).Value = stOperator.State;
                            m_oSQLServerCommand.Parameters.Add("@zipcode", SqlDbType.NVarChar, 15).Value = stOperator.ZipCode;
                            m_oSQLServerCommand.Parameters.Add("@Username", SqlDbType.NVarChar, 25).Value = stOperator.UserName;
                            // The password is encrypted with CCrypt.EncryptString before storage,
                            // and only the encrypted text reaches the database in both branches.
                            m_oSQLServerCommand.Parameters.Add("@Password", SqlDbType.NVarChar, 100).Value = this.m_oEncryption.EncryptString(stOperator.Password).ToString();
                            m_oSQLServerCommand.Parameters.Add("@createdate", SqlDbType.DateTime).Value = stOperator.CreateDate;
                            m_oSQLServerCommand.Parameters.Add("@lastmodified", SqlDbType.DateTime).Value = stOperator.LastModified;
                            m_oSQLServerCommand.Parameters.Add("@note", SqlDbType.NText).Value = stOperator.Note;
                            m_oSQLServerCommand.Parameters.Add("@phone", SqlDbType.NVarChar, 32).Value = stOperator.Phone;
                            m_oSQLServerCommand.Parameters.Add("@authoritylevel", SqlDbType.SmallInt).Value = stOperator.AuthorityLevel;
                            m_oSQLServerCommand.Parameters.Add("@langid", SqlDbType.Int).Value = stOperator.Language;
                            m_oSQLServerCommand.Parameters.Add("@checksum", SqlDbType.NText).Value = stOperator.CheckSum;
                            // The raw booleans are bound to Bit parameters, so the Yes/No or 1/0
                            // strings prepared above do not affect this branch.
                            m_oSQLServerCommand.Parameters.Add("@BuiltIn", SqlDbType.Bit).Value = stOperator.Builtin;
                            m_oSQLServerCommand.Parameters.Add("@defaultView", SqlDbType.Int).Value = stOperator.DefaultViewer;
                            m_oSQLServerCommand.Parameters.Add("@hideIntroPages", SqlDbType.Bit).Value = stOperator.HideIntroPagesInAssistant;
                            m_oSQLServerCommand.Parameters.Add("@EnableCloudRefresh", SqlDbType.Bit).Value = stOperator.EnableCloudRefresh;
                            m_oSQLServerCommand.Parameters.Add("@CIAMGlobalGUID", SqlDbType.NVarChar, 256).Value = stOperator.CIAMGlobalGUID;
                            m_oSQLServerCommand.Parameters.Add("@CIAMUserEmailAddress", SqlDbType.NVarChar, 256).Value = stOperator.CIAMUserEmailAddress;
                            m_oSQLServerCommand.Parameters.Add("@forcechangepassword", SqlDbType.Bit).Value = stOperator.ForceChangeAtNextLogin;
                            // PasswordModifyDate uses DateTime2, while CreateDate and LastModified
                            // use DateTime. DateTime2 accepts a wider date range, including a
                            // default DateTime, which DateTime rejects.
                            m_oSQLServerCommand.Parameters.Add("@passwordmodifydate", SqlDbType.DateTime2).Value = stOperator.PasswordModifyDate;

                        }
                        else
                        {
                            // The Access text puts the encrypted password through Replace as well,
                            // because the encrypted output may contain a single quote. The boolean
                            // columns take the szBuiltin, szHideIntroPages, szEnableCloudRefresh
                            // and szforcechangepassword strings unquoted.
                            sQuery = "INSERT INTO Operator ( [GUID],Name,Description,Address,City,State,ZipCode,UserName,[Password],CreateDate,LastModified,Notes,Phone,AuthorityLevel,LangID, CheckSum, BuiltIn, DefaultPanelViewerID,HideIntroPages,EnableCloudRefresh,CIAMGlobalGUID,CIAMUserEmailAddress,ForceChangePassword,PasswordModifyDate) VALUES ('"
                                + stOperator.GUID.ToString() + "', '" + stOperator.Name.Replace("'", "''") + "','" + stOperator.Description.Replace("'", "''") + "',  '" + stOperator.Address.Replace("'", "''") + "', '" + stOperator.City.Replace("'", "''") + "', '"
                                + stOperator.State.Replace("'", "''") + "', '" + stOperator.ZipCode.Replace("'", "''") + "', '" + stOperator.UserName.Replace("'", "''") + "', '" + this.m_oEncryption.EncryptString(stOperator.Password).Replace("'", "''") + "', '"
                                + stOperator.CreateDate.ToString(DATE_FORMATTER) + "', '" + stOperator.LastModified.ToString(DATE_FORMATTER) + "', '" + stOperator.Note.Replace("'", "''") + "', '" + stOperator.Phone.Replace("'", "''") + "', "
                                + stOperator.AuthorityLevel.ToString() + ", " + stOperator.Language.ToString() + ",'" + stOperator.CheckSum.Replace("'", "''") + "', " + szBuiltin + "," + stOperator.DefaultViewer.ToString() + "," + szHideIntroPages + "," + szEnableCloudRefresh
                                + ",'" + EscapeSqlValue(stOperator.CIAMGlobalGUID) + "','" + EscapeSqlValue(stOperator.CIAMUserEmailAddress) + "'," + szforcechangepassword + ",'" + stOperator.PasswordModifyDate.ToString(DATE_FORMATTER)
                                + "'); ";
                        }
                        break;
                    case DataType.AccountWorkList:
                        // A work-list entry uses the same CAccountData type as an account but
                        // takes its work-list fields. GUID becomes the panel GUID of the work-list
                        // row.
                        RAMV.DataStorage.CAccountData stAccountWorkList = (RAMV.DataStorage.CAccountData)oRecord;
                        // CTS00041974
                        if (stAccountWorkList.UnattendedStatus == 5 || stAccountWorkList.UnattendedStatus == 6)
                        {
                            // UnattendedStatus 5 or 6 maps to "1" and every other value maps to
                            // "0". For example, status 6 gives "1" and status 4 gives "0". The
                            // result is written onto the record before either branch uses it.
                            stAccountWorkList.UnattendedOverCloudStatus = "1";
                        }
                        else
                        {
                            stAccountWorkList.UnattendedOverCloudStatus = "0";
                        }

                        if (CGlobalSettings.DBTypeSQL == true)
                        {
                            this.m_oSQLServerCommand = new System.Data.SqlClient.SqlCommand("NET_InsertAccWorklist", this.m_oSQLServerConnection);
                            this.m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            this.m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                            // The work-list, panel and time-window GUIDs are each sent as NVarChar
                            // 38 text.
                            m_oSQLServerCommand.Parameters.Add("@wl_guid", SqlDbType.NVarChar, 38).Value = stAccountWorkList.WorkListGUID;
                            m_oSQLServerCommand.Parameters.Add("@wl_panelguid", SqlDbType.NVarChar, 38).Value = stAccountWorkList.GUID;
                            m_oSQLServerCommand.Parameters.Add("@wl_twguid", SqlDbType.NVarChar, 38).Value = stAccountWorkList.TimeWindowAssignment;
                            // SQL Server's datetime type accepts only a limited year range, so the
                            // process date parameter is added only when its year falls inside it.
                            // A default DateTime has year 1, fails the test, and the parameter is
                            // not sent at all.
                            if (stAccountWorkList.WorkListProcessDate.Year >= 1753 && stAccountWorkList.WorkListProcessDate.Year <= 9999)
                                m_oSQLServerCommand.Parameters.Add("@wl_processdate", SqlDbType.DateTime).Value = stAccountWorkList.WorkListProcessDate;
                            m_oSQLServerCommand.Parameters.Add("@wl_priority", SqlDbType.SmallInt).Value = stAccountWorkList.WorkListPriority;
                            m_oSQLServerCommand.Parameters.Add("@wl_panelsync", SqlDbType.Int).Value = stAccountWorkList.PanelSyncOption;
                            m_oSQLServerCommand.Parameters.Add("@wl_status", SqlDbType.SmallInt).Value = stAccountWorkList.WorkListStatus;
                            // The VPN id and the derived unattended-over-cloud flag are sent only
                            // to the stored procedure. The text INSERTs below have no columns for
                            // them.
                            m_oSQLServerCommand.Parameters.Add("@wl_vpnid", SqlDbType.NVarChar, 38).Value = stAccountWorkList.VPNID;
                            // CTS00041974
                            m_oSQLServerCommand.Parameters.Add("@wl_unattendedstatus", SqlDbType.VarChar, 1).Value = stAccountWorkList.UnattendedOverCloudStatus;
                        }
                        else
                        {
                            // The Access text uses the same year check to choose between two
                            // column lists. An out-of-range process date drops the ProcessDate
                            // column rather than writing an invalid literal.
                            if (stAccountWorkList.WorkListProcessDate.Year >= 1753 && stAccountWorkList.WorkListProcessDate.Year <= 9999)
                            {
                                // PanelSyncOption fills the ActionMask column and is appended
                                // unquoted with priority and status. The three GUIDs pass through
                                // EscapeSqlValue.
                                sQuery += "INSERT INTO WorkList ( [GUID], PanelGUID, TimeWindowGUID, ProcessDate, Priority, ActionMask, Status) VALUES ('" + EscapeSqlValue(Convert.ToString(stAccountWorkList.WorkListGUID))
                                + "', '" + EscapeSqlValue(stAccountWorkList.GUID.ToString()) + "', '" + EscapeSqlValue(Convert.ToString(stAccountWorkList.TimeWindowAssignment)) + "', '"
                                + stAccountWorkList.WorkListProcessDate.ToString(DATE_FORMATTER) + "', " + stAccountWorkList.WorkListPriority.ToString()
                                + ", " + stAccountWorkList.PanelSyncOption.ToString() + ", " + stAccountWorkList.WorkListStatus.ToString() + "); ";
                            }
                            else
                            {
                                // This is the same INSERT without ProcessDate, used when the
                                // date's year is outside the accepted range.
                                sQuery += "INSERT INTO WorkList ( [GUID], PanelGUID, TimeWindowGUID, Priority, ActionMask, Status) VALUES ('" + EscapeSqlValue(Convert.ToString(stAccountWorkList.WorkListGUID))
                                    + "', '" + EscapeSqlValue(stAccountWorkList.GUID.ToString()) + "', '" + EscapeSqlValue(Convert.ToString(stAccountWorkList.TimeWindowAssignment)) + "', " + stAccountWorkList.WorkListPriority.ToString()
                                    + ", " + stAccountWorkList.PanelSyncOption.ToString() + ", " + stAccountWorkList.WorkListStatus.ToString() + "); ";
                            }
                        }
                        break;
                    case DataType.Activity:
                        // The Activity case records an activity row. Its GUID, date, type id,
                        // category, group, details, panel name, account number and panel type map
                        // one to one to procedure parameters.
                        RAMV.DataStorage.CActivityData stActivity = (RAMV.DataStorage.CActivityData)oRecord;
                        if (CGlobalSettings.DBTypeSQL == true)
                        {
                            this.m_oSQLServerCommand = new System.Data.SqlClient.SqlCommand("NET_InsertActivity", this.m_oSQLServerConnection);
                            this.m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            this.m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                            m_oSQLServerCommand.Parameters.Add("@GUID", SqlDbType.NVarChar, 255).Value = stActivity.GUID;
                            m_oSQLServerCommand.Parameters.Add("@CreateDate", SqlDbType.DateTime).Value = stActivity.CreateDate;
                            m_oSQLServerCommand.Parameters.Add("@ActivityTypeID", SqlDbType.Int).Value = stActivity.ActivityTypeID;
                            m_oSQLServerCommand.Parameters.Add("@Category", SqlDbType.NVarChar, 255).Value = stActivity.Category;
                            m_oSQLServerCommand.Parameters.Add("@ActivityGroup", SqlDbType.NVarChar, 255).Value = stActivity.Group;
                            m_oSQLServerCommand.Parameters.Add("@Details", SqlDbType.NVarChar, 255).Value = stActivity.Details;
                            m_oSQLServerCommand.Parameters.Add("@PanelName", SqlDbType.NVarChar, 255).Value = stActivity.PanelName;
                            m_oSQLServerCommand.Parameters.Add("@AccountNo", SqlDbType.NVarChar, 255).Value = stActivity.AccountNum;
                            m_oSQLServerCommand.Parameters.Add("@PanelType", SqlDbType.NVarChar, 255).Value = stActivity.PanelType;
                        }
                        else
                        {
                            // In the Access text, ActivityTypeID goes into the column named ID and
                            // Group into the bracketed [Group] column. The brackets are needed
                            // because GROUP is a SQL keyword.
                            sQuery = "INSERT INTO Activity ( [GUID], CreateDate, ID, Category, [Group], Details, PanelName, AccountNum, PanelType) VALUES ('"
                                    + EscapeSqlValue(Convert.ToString(stActivity.GUID)) + "', '" + stActivity.CreateDate.ToString(DATE_FORMATTER) + "', " + stActivity.ActivityTypeID.ToString() + ", '"
                                    + stActivity.Category.Replace("'", "''") + "', '" + stActivity.Group.Replace("'", "''") + "', '" + stActivity.Details.Replace("'", "''")
                                    + "', '" + stActivity.PanelName.Replace("'", "''") + "', '" + stActivity.AccountNum.Replace("'", "''") + "', '" + stActivity.PanelType.Replace("'", "''") + "'); ";
                        }
                        break;
                    case DataType.Links:
                        // Operator links have no stored procedure. Both branches build text, and
                        // in SQL Server mode that text is later placed into the shared command.
                        RAMV.DataStorage.CLinksData stLinks = (RAMV.DataStorage.CLinksData)oRecord;
                        if (CGlobalSettings.DBTypeSQL == true)
                        {
                            // The N prefix marks the key and caption as Unicode literals for SQL
                            // Server, so characters outside the server code page survive. The
                            // Access branch below omits it.
                            sQuery = "INSERT INTO OperatorLinks ( [GUID], OperatorGUID, [Key], [Caption]) VALUES('" + stLinks.GUID.ToString() + "','" + stLinks.OperatorGUID.ToString() + "', N'" + stLinks.Key.Replace("'", "''") + "',N'" + stLinks.Caption.Replace("'", "''") + "');";
                        }
                        else
                        {
                            sQuery = "INSERT INTO OperatorLinks ( [GUID], OperatorGUID, [Key], [Caption]) VALUES('" + stLinks.GUID.ToString() + "','" + stLinks.OperatorGUID.ToString() + "','" + stLinks.Key.Replace("'", "''") + "', '" + stLinks.Caption.Replace("'", "''") + "');";
                        }
                        break;
                    case DataType.PnlActs:
                        RAMV.DataStorage.CPnlAcctsData stPanelAccounts = (RAMV.DataStorage.CPnlAcctsData)oRecord;
                        if (CGlobalSettings.DBTypeSQL == true)
                        {
                            this.m_oSQLServerCommand = new System.Data.SqlClient.SqlCommand("NET_InsertPanelAccounts", this.m_oSQLServerConnection);
                            this.m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            this.m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                            m_oSQLServerCommand.Parameters.Add("@pa_panelguid", SqlDbType.NVarChar, 38).Value = stPanelAccounts.PanelGUID;
                            m_oSQLServerCommand.Parameters.Add("@pa_accountid", SqlDbType.NVarChar, 15).Value = stPanelAccounts.AccountID;
                            m_oSQLServerCommand.Parameters.Add("@pa_areanumber", SqlDbType.SmallInt).Value = stPanelAccounts.AreaNumber;
                        }
                        else
                        {
                            sQuery = "INSERT INTO tPnlActs (PanelGUID, AccountId, AreaNumber) VALUES('" + stPanelAccounts.PanelGUID.ToString() + "','" + EscapeSqlValue(stPanelAccounts.AccountID) + "'," + stPanelAccounts.AreaNumber.ToString() + ");";
                        }
                        break;
                    case DataType.AuditLog: //Inserting logs in Local Database. 
                        // The AuditLog case always goes to ExecuteNonQueryAuditLog through
                        // bLogData, whatever the configured database type.
                        CAuditLogData auditLogData = (CAuditLogData)oRecord;
                        bLogData = true;
                        // Event and log dates and times both come from DateTime.Now at build time,
                        // so each row's event and log stamps are identical. Dates use
                        // PC_DATE_FORMATTER and times use TIME_FORMATTER. Severity is appended
                        // unquoted.
                        sQuery = "INSERT INTO tblLog (Severity, AppName, AppVersion,Description, EventCode, UserName, EventDate, EventTime, LogDate, LogTime, UserComment, UserDescription, WorkStation) VALUES("
                             + auditLogData.Severity.ToString() + ",'" + EscapeSqlValue(auditLogData.ApplicationName.ToString()) + "','" + EscapeSqlValue(auditLogData.Version.ToString()) + "','"
                             + EscapeSqlValue(auditLogData.DatailedDescription) + "','" + EscapeSqlValue(auditLogData.EventCode) + "','" + auditLogData.UserName.Replace("'", "''") + "', '" + DateTime.Now.Date.ToString(PC_DATE_FORMATTER) + "','" + DateTime.Now.ToString(TIME_FORMATTER) + "','"
                             + DateTime.Now.Date.ToString(PC_DATE_FORMATTER) + "','" + DateTime.Now.ToString(TIME_FORMATTER) + "','" + auditLogData.UserComment.Replace("'", "''") + "', '"
                             + auditLogData.UserDescription.Replace("'", "''") + "', '" + EscapeSqlValue(auditLogData.WorkStation) + "');";
                        break;
                    case DataType.Enterprise:
                        // The Enterprise, User, Holiday, Schedule and UserGroup cases build text
                        // in both modes. The only difference is the N prefix on Unicode text
                        // columns in the SQL Server form.
                        RAMV.DataStorage.CEnterpriseData stEnterprise = (RAMV.DataStorage.CEnterpriseData)oRecord;
                        if (CGlobalSettings.DBTypeSQL == true)
                        {
                            // EntID is quoted as a string literal here, while its description and
                            // name carry the N prefix in SQL Server mode.
                            sQuery = "INSERT INTO Enterprise (EntId, Name, Description) VALUES('" 
                                    + stEnterprise.EntID.ToString() + "',N'" + stEnterprise.Name.Replace("'", "''") + "',N'"
                                    + stEnterprise.Description.Replace("'", "''") + "');";
                        }
                        else
                        {
                            sQuery = "INSERT INTO Enterprise (EntId, Name, Description) VALUES('"
                                    + stEnterprise.EntID.ToString() + "','" + stEnterprise.Name.Replace("'", "''") + "','"
                                    + stEnterprise.Description.Replace("'", "''") + "');";
                        }
                        break;
                    case DataType.User:
                        RAMV.DataStorage.CUserData stUser = (RAMV.DataStorage.CUserData)oRecord;
                        if (CGlobalSettings.DBTypeSQL == true)
                        {
                            // PassCode, AccessCardData and CheckSum are stored as given, with
                            // quotes doubled and no encryption applied in this case.
                            sQuery = "INSERT INTO Users (UserId, Name, EntId, Description, PassCode, AccessCardData, CheckSum) VALUES('" 
                                    + stUser.UserID.ToString() + "',N'" + stUser.Name.Replace("'", "''") + "','"
                                    + stUser.EntID.ToString() + "',N'" + stUser.Description.Replace("'", "''") + "',N'"
                                    + stUser.PassCode.Replace("'", "''") + "', N'" + stUser.AccessCardData.Replace("'", "''") + "', N'"
                                    + stUser.CheckSum.Replace("'", "''") + "');";
                        }
                        else
                        {
                            sQuery = "INSERT INTO Users (UserId, Name, EntId, Description, PassCode, AccessCardData, CheckSum) VALUES('"
                                    + stUser.UserID.ToString() + "','" + stUser.Name.Replace("'", "''") + "','"
                                    + stUser.EntID.ToString() + "','" + stUser.Description.Replace("'", "''") + "','"
                                    + stUser.PassCode.Replace("'", "''") + "','" + stUser.AccessCardData.Replace("'", "''") + "','"
                                    + stUser.CheckSum.Replace("'", "''") + "');";
                        }
                        break;
                    case DataType.User_UserGrp:
                        // A user to user-group link arrives as an ArrayList holding the group id
                        // at index 0 and the user id at index 1. Fewer than two items throws and
                        // is caught.
                        ArrayList arrUser_Usergrp = (ArrayList)oRecord;
                        sQuery = "INSERT INTO Users_UserGrp_Relation (UserGrpId, UserId) VALUES('"
                                + EscapeSqlValue(arrUser_Usergrp[0].ToString()) + "','" + EscapeSqlValue(arrUser_Usergrp[1].ToString()) + "');";
                        break;
                    case DataType.Holiday:
                        // The Holiday case derives the Recursive column text from the configured
                        // folder type.
                        RAMV.DataStorage.CHolidayData stHoliday = (RAMV.DataStorage.CHolidayData)oRecord;
                        string szHRStr = "";
                        if (CGlobalSettings.GetFolderValue(FolderType.Type) == "Access")
                        {
                            // For an Access store, the record's own YearlyRecursionStr text is
                            // spliced in unquoted, so it must already be a literal Access accepts.
                            szHRStr = stHoliday.YearlyRecursionStr;
                        }
                        else
                        {
                            // Other stores get 1 when YearlyRecursion is true and 0 otherwise.
                            if (stHoliday.YearlyRecursion == true) { szHRStr = "1"; } else { szHRStr = "0"; }
                        }
                        if (CGlobalSettings.DBTypeSQL == true)
                        {
                            // The holiday date is written as day, three-letter month name and
                            // four-digit year with the invariant culture. This keeps the month
                            // abbreviation in English whatever the machine's locale. HolidayId and
                            // EntId are unquoted numbers.
                            sQuery = "INSERT INTO Holiday (HolidayId, EntId, Name, Description, HolidayDate, Recursive ) VALUES("
                                    + stHoliday.HolidayID.ToString() + "," + stHoliday.EntID.ToString() + ",N'" + stHoliday.Name.Replace("'", "''")
                                    + "',N'" + stHoliday.Description.Replace("'", "''") + "','" + stHoliday.Date.ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "',"
                                    + szHRStr + ");";
                        }
                        else
                        {
                            sQuery = "INSERT INTO Holiday (HolidayId, EntId, Name, Description, HolidayDate, Recursive ) VALUES("
                                    + stHoliday.HolidayID.ToString() + "," + stHoliday.EntID.ToString() + ",'" + stHoliday.Name.Replace("'", "''")
                                    + "','" + stHoliday.Description.Replace("'", "''") + "','" + stHoliday.Date.ToString("dd/MMM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "',"
                                    + szHRStr + ");";
                        }
                        break;
                    case DataType.Schedule:
                        // The Schedule case writes fourteen start and end times, one pair per
                        // weekday, plus the day mask and single-slot flag.
                        RAMV.DataStorage.CScheduleData stSchedule = (RAMV.DataStorage.CScheduleData)oRecord;
                        string szSSlot = "";
                        // For Access the record's SingleSlotStr text is used as is; otherwise
                        // SingleSlot becomes 1 or 0.
                        if (CGlobalSettings.GetFolderValue(FolderType.Type) == "Access")
                        {
                            szSSlot = stSchedule.SingleSlotStr;
                        }
                        else
                        {
                            if (stSchedule.SingleSlot == true) { szSSlot = "1"; } else { szSSlot = "0"; }
                        }
                        if (CGlobalSettings.DBTypeSQL == true)
                        {
                            // Every weekday time goes through TIME_FORMATTER in quotes. DayOfWeek
                            // is quoted as text, while SkdId and the single-slot value stay
                            // unquoted.
                            sQuery = "INSERT INTO Schedule (SkdId, Name, EntId, Description,MondayStartTime,MondayEndTime,TuesdayStartTime,TuesdayEndTime,WednesdayStartTime,WednesdayEndTime,ThursdayStartTime,ThursdayEndTime,FridayStartTime,FridayEndTime,SaturdayStartTime,SaturdayEndTime,SundayStartTime,SundayEndTime,DayOfWeek,SingleSlot) VALUES("
                                    + stSchedule.ScheduleID.ToString() + ",N'" + stSchedule.Name.Replace("'", "''") + "','"
                                    + stSchedule.EntID.ToString() + "', N'" + stSchedule.Description.Replace("'", "''") + "','"
                                    + stSchedule.MondayStartTime.ToString(TIME_FORMATTER) + "','" + stSchedule.MondayEndTime.ToString(TIME_FORMATTER)
                                    + "','" + stSchedule.TuesdayStartTime.ToString(TIME_FORMATTER) + "','" + stSchedule.TuesdayEndTime.ToString(TIME_FORMATTER)
                                    + "','" + stSchedule.WednesdayStartTime.ToString(TIME_FORMATTER) + "','" + stSchedule.WednesdayEndTime.ToString(TIME_FORMATTER)
                                    + "','" + stSchedule.ThursdayStartTime.ToString(TIME_FORMATTER) + "','" + stSchedule.ThursdayEndTime.ToString(TIME_FORMATTER)
                                    + "','" + stSchedule.FridayStartTime.ToString(TIME_FORMATTER) + "','" + stSchedule.FridayEndTime.ToString(TIME_FORMATTER)
                                    + "','" + stSchedule.SaturdayStartTime.ToString(TIME_FORMATTER) + "','" + stSchedule.SaturdayEndTime.ToString(TIME_FORMATTER)
                                    + "','" + stSchedule.SundayStartTime.ToString(TIME_FORMATTER) + "','" + stSchedule.SundayEndTime.ToString(TIME_FORMATTER)
                                    + "','" + stSchedule.DayOfWeek.ToString() + "'," + szSSlot + ");";
                        }
                        else
                        {
                            sQuery = "INSERT INTO Schedule (SkdId, Name, EntId, Description,MondayStartTime,MondayEndTime,TuesdayStartTime,TuesdayEndTime,WednesdayStartTime,WednesdayEndTime,ThursdayStartTime,ThursdayEndTime,FridayStartTime,FridayEndTime,SaturdayStartTime,SaturdayEndTime,SundayStartTime,SundayEndTime,DayOfWeek,SingleSlot) VALUES("
                                    + stSchedule.ScheduleID.ToString() + ",'" + stSchedule.Name.Replace("'", "''") + "','"
                                    + stSchedule.EntID.ToString() + "','" + stSchedule.Description.Replace("'", "''") + "','"
                                    + stSchedule.MondayStartTime.ToString(TIME_FORMATTER) + "','" + stSchedule.MondayEndTime.ToString(TIME_FORMATTER)
                                    + "','" + stSchedule.TuesdayStartTime.ToString(TIME_FORMATTER) + "','" + stSchedule.TuesdayEndTime.ToString(TIME_FORMATTER)
                                    + "','" + stSchedule.WednesdayStartTime.ToString(TIME_FORMATTER) + "','" + stSchedule.WednesdayEndTime.ToString(TIME_FORMATTER)
                                    + "','" + stSchedule.ThursdayStartTime.ToString(TIME_FORMATTER) + "','" + stSchedule.ThursdayEndTime.ToString(TIME_FORMATTER)
                                    + "','" + stSchedule.FridayStartTime.ToString(TIME_FORMATTER) + "','" + stSchedule.FridayEndTime.ToString(TIME_FORMATTER)
                                    + "','" + stSchedule.SaturdayStartTime.ToString(TIME_FORMATTER) + "','" + stSchedule.SaturdayEndTime.ToString(TIME_FORMATTER)
                                    + "','" + stSchedule.SundayStartTime.ToString(TIME_FORMATTER) + "','" + stSchedule.SundayEndTime.ToString(TIME_FORMATTER)
                                    + "','" + stSchedule.DayOfWeek.ToString() + "'," + szSSlot + ");";
                        }
                        break;
                    case DataType.Schedule_Holiday:
                        // A holiday to schedule link uses index 0 as HolidayId and index 1 as
                        // SkdId. Both are quoted and escaped.
                        ArrayList arrSchedule_Holiday = (ArrayList)oRecord;
                        sQuery = "INSERT INTO Holiday_Skd_Relation (HolidayId, SkdId) VALUES('"
                                + EscapeSqlValue(arrSchedule_Holiday[0].ToString()) + "','" + EscapeSqlValue(arrSchedule_Holiday[1].ToString()) + "');";
                        break;
                    case DataType.UserGroup:
                        // UserGrpId and Authority are appended unquoted as numbers. Name and
                        // description are quoted, with the N prefix in SQL Server mode.
                        RAMV.DataStorage.CUserGroupData stUsrgrp = (RAMV.DataStorage.CUserGroupData)oRecord;
                        if (CGlobalSettings.DBTypeSQL == true)
                        {
                            sQuery = "INSERT INTO UserGroup (UserGrpId, Name, EntId, Description, Authority) VALUES("
                                    + stUsrgrp.UserGroupID.ToString() + ",N'" + stUsrgrp.Name.Replace("'", "''") + "','"
                                    + stUsrgrp.EntID.ToString() + "', N'" + stUsrgrp.Description.Replace("'", "''") + "',"
                                    + stUsrgrp.Authority.ToString() + ");";
                        }
                        else
                        {
                            sQuery = "INSERT INTO UserGroup (UserGrpId, Name, EntId, Description, Authority) VALUES("
                                    + stUsrgrp.UserGroupID.ToString() + ",'" + stUsrgrp.Name.Replace("'", "''") + "','"
                                    + stUsrgrp.EntID.ToString() + "','" + stUsrgrp.Description.Replace("'", "''") + "',"
                                    + stUsrgrp.Authority.ToString() + ");";
                        }
                        break;
                    case DataType.UserGrp_Skd:
                        // A user-group to schedule link uses index 0 as UserGrpId and index 1 as
                        // SkdId.
                        ArrayList arrUserg_Skd = (ArrayList)oRecord;
                        sQuery = "INSERT INTO UserGrp_Skd_Relation (UserGrpId, SkdId) VALUES('"
                                + EscapeSqlValue(arrUserg_Skd[0].ToString()) + "','" + EscapeSqlValue(arrUserg_Skd[1].ToString()) + "');";
                        break;
                    case DataType.UserGrp_PnlActs:
                        string szEnable = "";
                        // The group to panel-account link uses five ArrayList items: link id,
                        // group id, panel id, area number and an enable flag at index 4.
                        ArrayList arrUsergrp_UsergrpPnlacct = (ArrayList)oRecord;
                        if (CGlobalSettings.GetFolderValue(FolderType.Type) == "Access")
                        {
                            // An Access store receives the index 4 text unchanged.
                            szEnable = arrUsergrp_UsergrpPnlacct[4].ToString();
                        }
                        else
                        {
                            // Other stores map only the exact ordinal string "Yes" to 1 and any
                            // other text to 0. For example, "Yes" gives 1, while "yes" or "No"
                            // gives 0.
                            if (arrUsergrp_UsergrpPnlacct[4].ToString() == "Yes")
                                szEnable = "1";
                            else
                                szEnable = "0";
                        }
                        // The link id and group id at indexes 0 and 1 are unquoted numbers. Panel
                        // id and area number are quoted and escaped.
                        sQuery = "INSERT INTO UserGrp_PnlActs_Relation (UsergrpPnlAcctsId, UserGrpId, PanelID, AreaNumber, Enable) VALUES("
                                + arrUsergrp_UsergrpPnlacct[0].ToString() + "," + arrUsergrp_UsergrpPnlacct[1].ToString()
                                + ",'" + EscapeSqlValue(arrUsergrp_UsergrpPnlacct[2].ToString()) + "','" + EscapeSqlValue(arrUsergrp_UsergrpPnlacct[3].ToString())
                                + "'," + szEnable + ");";
                        break;
                    case DataType.UserGrp_PnlActs_Skd:
                        ArrayList arrUsergrp_Pnlacct_Skd = (ArrayList)oRecord;
                        // The panel-account to schedule link writes both ids unquoted. Each
                        // ArrayList item's ToString must therefore be numeric text.
                        sQuery = "INSERT INTO UserGrp_PnlActs_Skd_Relation (UsergrpPnlAcctsId, SkdId) VALUES("
                                + arrUsergrp_Pnlacct_Skd[0].ToString() + "," + arrUsergrp_Pnlacct_Skd[1].ToString() + ");";
                        break;
                    case DataType.Temp_UserGrp_Skd:
                        // The Temp_ cases copy one user group's rows from a relation table into
                        // its temp table with INSERT ... SELECT. oRecord.ToString() is appended
                        // unquoted as the group id.
                        sQuery = "INSERT INTO Temp_UserGrp_Skd ( UserGrpId, SkdId ) SELECT UserGrp_Skd_Relation.UserGrpId, UserGrp_Skd_Relation.SkdId FROM UserGrp_Skd_Relation WHERE UserGrp_Skd_Relation.UserGrpId= " + oRecord.ToString();
                        break;
                    case DataType.Temp_UserGrp_PnlActs:
                        // This copies all five columns of the group's panel-account links,
                        // including the Enable value, into Temp_UserGrp_PnlActs.
                        sQuery = "INSERT INTO Temp_UserGrp_PnlActs ( UsergrpPnlAcctsId, UserGrpId, PanelID, AreaNumber, Enable ) SELECT UserGrp_PnlActs_Relation.UsergrpPnlAcctsId, UserGrp_PnlActs_Relation.UserGrpId, UserGrp_PnlActs_Relation.PanelID, UserGrp_PnlActs_Relation.AreaNumber, UserGrp_PnlActs_Relation.Enable FROM UserGrp_PnlActs_Relation WHERE UserGrp_PnlActs_Relation.UserGrpId= " + oRecord.ToString();
                        break;
                    case DataType.Temp_UserGrp_PnlActs_Skd:
                        // The schedule link table has no group column. The join through
                        // UserGrp_PnlActs_Relation selects only schedule links whose panel-account
                        // id belongs to the given group.
                        sQuery = "INSERT INTO Temp_UserGrp_PnlActs_Skd ( UsergrpPnlAcctsId, SkdId ) SELECT UserGrp_PnlActs_Skd_Relation.UsergrpPnlAcctsId, UserGrp_PnlActs_Skd_Relation.SkdId FROM UserGrp_PnlActs_Relation INNER JOIN UserGrp_PnlActs_Skd_Relation ON UserGrp_PnlActs_Relation.UsergrpPnlAcctsId = UserGrp_PnlActs_Skd_Relation.UsergrpPnlAcctsId WHERE UserGrp_PnlActs_Relation.UserGrpId= " + oRecord.ToString();
                        break;
                    case DataType.Update_From_Temp_UserGrp_Skd:
                        // The Update_From_Temp_ cases run the copy in the opposite direction, from
                        // temp table back to relation table, for the given group. They only insert
                        // and delete nothing.
                        sQuery = "INSERT INTO UserGrp_Skd_Relation ( UserGrpId, SkdId ) SELECT Temp_UserGrp_Skd.UserGrpId, Temp_UserGrp_Skd.SkdId FROM Temp_UserGrp_Skd WHERE Temp_UserGrp_Skd.UserGrpId =" + oRecord.ToString();
                        break;
                    case DataType.Update_From_Temp_UserGrp_PnlActs:
                        sQuery = "INSERT INTO UserGrp_PnlActs_Relation ( UsergrpPnlAcctsId, UserGrpId, PanelID, AreaNumber, Enable ) SELECT Temp_UserGrp_PnlActs.UsergrpPnlAcctsId, Temp_UserGrp_PnlActs.UserGrpId, Temp_UserGrp_PnlActs.PanelID, Temp_UserGrp_PnlActs.AreaNumber, Temp_UserGrp_PnlActs.Enable FROM Temp_UserGrp_PnlActs WHERE Temp_UserGrp_PnlActs.UserGrpId=" + oRecord.ToString();
                        break;
                    case DataType.Update_From_Temp_UserGrp_PnlActs_Skd:
                        // This joins Temp_UserGrp_PnlActs for the same reason as the forward copy:
                        // the temp schedule links carry only UsergrpPnlAcctsId. So a temp schedule
                        // link is copied back only if its panel-account row for this group is in
                        // the temp table.
                        sQuery = "INSERT INTO UserGrp_PnlActs_Skd_Relation ( UsergrpPnlAcctsId, SkdId ) SELECT Temp_UserGrp_PnlActs_Skd.UsergrpPnlAcctsId, Temp_UserGrp_PnlActs_Skd.SkdId FROM Temp_UserGrp_PnlActs_Skd INNER JOIN Temp_UserGrp_PnlActs ON Temp_UserGrp_PnlActs_Skd.UsergrpPnlAcctsId = Temp_UserGrp_PnlActs.UsergrpPnlAcctsId WHERE Temp_UserGrp_PnlActs.UserGrpId=" + oRecord.ToString();
                        break;
                    case DataType.Update_Temp_UserGrp_Skd:
                        ArrayList arrTemp_Usergrp_Skd = (ArrayList)oRecord;
                        // Inserts a single group to schedule pair directly into the temp table,
                        // using the same ArrayList layout as UserGrp_Skd.
                        sQuery = "INSERT INTO Temp_UserGrp_Skd (UserGrpId, SkdId) VALUES('" + EscapeSqlValue(arrTemp_Usergrp_Skd[0].ToString()) + "','" + EscapeSqlValue(arrTemp_Usergrp_Skd[1].ToString()) + "');";
                        break;
                    case DataType.Update_Temp_UserGrp_PnlActs:
                        ArrayList arrTemp_Usrgrp_Pnlacts = (ArrayList)oRecord;
                        string szStatus = "";
                        // Uses the same index 4 Enable rule as UserGrp_PnlActs: Access gets the
                        // text as is, and other stores get 1 only for "Yes".
                        if (CGlobalSettings.GetFolderValue(FolderType.Type) == "Access")
                        {
                            szStatus = arrTemp_Usrgrp_Pnlacts[4].ToString();
                        }
                        else
                        {
                            if (arrTemp_Usrgrp_Pnlacts[4].ToString() == "Yes")
                                szStatus = "1";
                            else
                                szStatus = "0";
                        }
                        sQuery = "INSERT INTO Temp_UserGrp_PnlActs (UsergrpPnlAcctsId, UserGrpId, PanelID, AreaNumber, Enable) VALUES("
                                + arrTemp_Usrgrp_Pnlacts[0].ToString() + "," + arrTemp_Usrgrp_Pnlacts[1].ToString()
                                + ",'" + EscapeSqlValue(arrTemp_Usrgrp_Pnlacts[2].ToString()) + "','" + EscapeSqlValue(arrTemp_Usrgrp_Pnlacts[3].ToString())
                                + "'," + szStatus + ");";
                        break;
                    case DataType.Update_Temp_UserGrp_PnlActs_Skd:
                        ArrayList arrTemp_Usrgrp_Pnact_Skd = (ArrayList)oRecord;
                        // Inserts a single panel-account to schedule pair into the temp table,
                        // with both ids unquoted.
                        sQuery = "INSERT INTO Temp_UserGrp_PnlActs_Skd (UsergrpPnlAcctsId, SkdId) VALUES("
                                + arrTemp_Usrgrp_Pnact_Skd[0].ToString() + "," + arrTemp_Usrgrp_Pnact_Skd[1].ToString() + ");";
                        break;
                    case DataType.Datalock:
                        // The Datalock case creates a new CCrypt in m_oEncryption before it may be
                        // needed for the value.
                        this.m_oEncryption = new CCrypt();
                        CDatalock stDatalock = (CDatalock)oRecord;
                        if (CGlobalSettings.DBTypeSQL == true)
                        {
                            this.m_oSQLServerCommand = new System.Data.SqlClient.SqlCommand("NET_InsertDatalock", this.m_oSQLServerConnection);
                            this.m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            this.m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                            m_oSQLServerCommand.Parameters.Add("@dl_datalockid", SqlDbType.Int).Value = stDatalock.ID;
                            m_oSQLServerCommand.Parameters.Add("@dl_type", SqlDbType.SmallInt).Value = stDatalock.Type;
                            System.Data.SqlClient.SqlParameter spValue = m_oSQLServerCommand.Parameters.Add("@dl_value", SqlDbType.NVarChar, 255);
                            // In SQL Server mode a value shorter than six characters is encrypted
                            // before storage, and a longer one is stored unchanged. For example, a
                            // four-character value is encrypted, while an eight-character one is
                            // written as given. The Access text below stores the value unchanged
                            // whatever its length.
                            if (stDatalock.Value.Length < 6)
                            {
                                spValue.Value = this.m_oEncryption.EncryptString(stDatalock.Value).ToString();
                            }
                            else
                            {
                                spValue.Value = stDatalock.Value;
                            }
                            m_oSQLServerCommand.Parameters.Add("@dl_name", SqlDbType.NVarChar, 25).Value = stDatalock.Name;
                        }
                        else
                        {  
                            // All four data-lock values are quoted in the Access text, including
                            // the numeric ID and Type.
                            sQuery = "INSERT INTO tblDataLock( ID, Type, [Value], Name) VALUES('"
                                    + stDatalock.ID.ToString() + "','" + stDatalock.Type.ToString() + "','" + EscapeSqlValue(stDatalock.Value.ToString()) + "', '"
                                    + EscapeSqlValue(stDatalock.Name.ToString()) + "');";
                        }
                        break;
                    case DataType.Security:
                        RAMV.DataStorage.CSecurity stSecurity = (RAMV.DataStorage.CSecurity)oRecord;
                        // ID and MinLevel are quoted as text along with the setting name.
                        sQuery = "INSERT INTO tSecurity(ID, SettingName, MinLevel) VALUES('"
                                + stSecurity.SecurityID.ToString() + "','" + EscapeSqlValue(stSecurity.SecurityName.ToString()) + "', '"
                                + stSecurity.MinimumLevel.ToString() + "');";
                        break;
                    case DataType.History:   //To insert History Records in local database 
                        CHistoryData histData = (CHistoryData)oRecord;
                        // A default DateTime serves as the comparison value. An EventDate or
                        // CreateDate equal to it is written as SQL null, and any other value is
                        // written as a quoted DATE_FORMATTER literal.
                        DateTime evntDate = new DateTime();
                        string szEventDate = "null";
                        string szHistCreateDate = "null";
                        // For example, a record whose EventDate was never set holds the default
                        // value, so szEventDate stays null and the column receives a database
                        // null.
                        if (evntDate != histData.EventDate)
                        {
                            szEventDate = "'" + histData.EventDate.ToString(DATE_FORMATTER) + "'";
                        }
                        if (evntDate != histData.CreateDate)
                        {
                            szHistCreateDate = "'" + histData.CreateDate.ToString(DATE_FORMATTER) + "'";
                        }
                        if (CGlobalSettings.DBTypeSQL == true)
                        {
                            // In SQL Server mode, Details and PanelName carry the N prefix with
                            // quotes doubled. EventName is a plain literal, and AccountNum goes
                            // through EscapeSqlValue.
                            sQuery = "INSERT INTO History( [GUID],  EventID, EventDate, PanelGUID,  AccountNum, AreaNum, Details, CreateDate, EventName, PanelName) VALUES('"
                                 + histData.HistoryID.ToString() + "','" + histData.EventID.ToString() + "', " + szEventDate + ", '" + histData.PanelGUID.ToString()
                                 + "', '" + EscapeSqlValue(histData.AccountNum.ToString()) + "', '" + histData.AreaNum.ToString() + "',N'" + histData.Details.ToString().Replace("'", "''") + "', " + szHistCreateDate + ", '"
                                 + histData.EventName.ToString().Replace("'", "''") + "',N'" + histData.PanelName.ToString().Replace("'", "''") + "');";
                        }
                        else
                        {
                            // The Access form escapes all text fields through EscapeSqlValue and
                            // has no N prefixes.
                            sQuery = "INSERT INTO History( [GUID],  EventID, EventDate, PanelGUID,  AccountNum, AreaNum, Details, CreateDate, EventName, PanelName) VALUES('"
                                 + histData.HistoryID.ToString() + "','" + histData.EventID.ToString() + "', " + szEventDate + ", '" + histData.PanelGUID.ToString()
                                 + "', '" + EscapeSqlValue(histData.AccountNum.ToString()) + "', '" + histData.AreaNum.ToString() + "', '" + EscapeSqlValue(histData.Details.ToString()) + "', " + szHistCreateDate + ", '"
                                 + EscapeSqlValue(histData.EventName.ToString()) + "', '" + EscapeSqlValue(histData.PanelName.ToString()) + "');";
                        }
                        break;
                    case DataType.UOM_PanelSettings:
                        RAMV.DataStorage.CUOMData UOMData = (RAMV.DataStorage.CUOMData)oRecord;
                        // Every UOM value, including ActionMask, PanelID and the zone offset, is
                        // quoted as a string literal.
                        sQuery = "INSERT INTO UOM_PnlSettings([GUID],ActionMask,PanelID,ZoneOffset)VALUES('" + UOMData.GUID.ToString() + "','" + UOMData.ActionMask.ToString() + "','" + UOMData.PanelID.ToString() + "','" + UOMData.UOMZoneOffset.ToString() + "');"; 
                        break;
                    case DataType.LockPanel:
                        CLockPanel lockPanel =(CLockPanel) oRecord;
                        // The T-SQL IF NOT EXISTS guard inserts the panel and operator pair only
                        // when that exact pair is absent, so repeating the call for the same lock
                        // adds no second row.
                        sQuery = "if not exists(select * from LockPanel where PanelGUID = '" + EscapeSqlValue(lockPanel.PanelGUID) + "' AND  OperatorGUId='" + EscapeSqlValue(lockPanel.OperatorGUID) + "') begin  Insert Into LockPanel (PanelGUID,OperatorGUID) VALUES('" + EscapeSqlValue(lockPanel.PanelGUID) + "','" + EscapeSqlValue(lockPanel.OperatorGUID) + "') end";
                      
                        break;
                    case DataType.UnlockPanel:
                        CUnlockPanel unlockPanel = (CUnlockPanel)oRecord;
                        // The Date column is filled by the server's getdate(), so the timestamp
                        // comes from the database server clock, not the local machine.
                        sQuery = "Insert Into UnlockPanel (PanelGUID,OperatorGUID,Response,Date) VALUES('" + EscapeSqlValue(unlockPanel.PanelGUID) + "','" + EscapeSqlValue(unlockPanel.OperatorGUID) + "', '" + EscapeSqlValue(unlockPanel.Response) + "', getdate())";
                        
                        break;
                    case DataType.DAT:
                        // The DAT case does not check DBTypeSQL. It always builds a parameterized
                        // SqlCommand, and the final dispatch keeps that command's text because DAT
                        // is in its exclusion list.
                        CDAT dat = (CDAT)oRecord;
                        //Valid OS and Database are able to store the binary file
                        m_oSQLServerCommand = new System.Data.SqlClient.SqlCommand("Insert Into DAT (GUID,Data)VALUES(@id, @Data)", m_oSQLServerConnection);
                        // AddWithValue infers each parameter's SQL type from the .NET value. The
                        // binary Data value travels as a parameter rather than as text.
                        m_oSQLServerCommand.Parameters.AddWithValue("@id", dat.PanelGUID);
                        m_oSQLServerCommand.Parameters.AddWithValue("@Data", dat.Data);
                        break;
                    case DataType.UMMChangeLog:
                        CUMMChangeLogData changeLog = (CUMMChangeLogData)oRecord;
                        // TimeOfChange uses a fixed invariant pattern of 24-hour time with
                        // milliseconds, which stays the same on every locale. ItemIndex and
                        // PropertyIndex are appended unquoted as numbers.
                        sQuery = "Insert Into UMMChangeLog (TimeOfChange,ChangedBy,PanelName,ItemChanged,ItemIndex,PropertyChanged,PropertyIndex,FromValue,ToValue) VALUES('" + changeLog.TimeOfChange.ToString("yyyy-MM-dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture) + "','" + EscapeSqlValue(changeLog.ChangedBy) + "','" + EscapeSqlValue(changeLog.PanelName) + "','" + EscapeSqlValue(changeLog.ItemChanged) + "'," + changeLog.ItemIndex + ",'" + EscapeSqlValue(changeLog.PropertyChanged) + "'," + changeLog.PropertyIndex + ",'" + EscapeSqlValue(changeLog.FromValue) + "','" + EscapeSqlValue(changeLog.ToValue) + "')";
                        break;
                    case DataType.UMMOptions:
                        CUMMOptionsData options = (CUMMOptionsData)oRecord;
                        // All four option fields are quoted and escaped, so OptionValue and
                        // DefaultValue are stored as text whatever their logical type.
                        sQuery = "Insert Into UMMOptions (OptionName,OptionType,OptionValue,DefaultValue) VALUES('" + EscapeSqlValue(options.OptionName) + "','" + EscapeSqlValue(options.OptionType) + "','" + EscapeSqlValue(options.OptionValue) + "','" + EscapeSqlValue(options.DefaultValue) + "')";
                        break;
                    case DataType.UMMUserAttributes:
                        CUMMUserAttributesData UMMUserAttributes = (CUMMUserAttributesData)oRecord;
                        // Sitecode is the only unquoted value; the rest pass through
                        // EscapeSqlValue.
                        sQuery = "Insert Into UMMUserAttributes (UserID,Passcode,Sitecode,Carddata,CardType,Keydata,KeyType) VALUES('" + EscapeSqlValue(UMMUserAttributes.UserID) + "','" + EscapeSqlValue(UMMUserAttributes.Passcode) + "'," + UMMUserAttributes.Sitecode + ",'" + EscapeSqlValue(UMMUserAttributes.Carddata) + "','" + EscapeSqlValue(UMMUserAttributes.CardType) + "','" + EscapeSqlValue(UMMUserAttributes.Keydata) + "','" + EscapeSqlValue(UMMUserAttributes.KeyType) + "')";
                        break;
                    case DataType.UMMUsers:
                        CUMMUsersData UMMUsers = (CUMMUsersData)oRecord;
                        sQuery = "Insert Into UMMUsers (UserID,FirstName,LastName,MiddleInitial,Description) VALUES('" + EscapeSqlValue(UMMUsers.UserID) + "','" + EscapeSqlValue(UMMUsers.FirstName) + "','" + EscapeSqlValue(UMMUsers.LastName) + "','" + EscapeSqlValue(UMMUsers.MiddleInitial) + "','" + EscapeSqlValue(UMMUsers.Description) + "')";
                        break;
                    case DataType.UMMUserArealevelmapping:
                        CUMMUserArealevelmappingData UArmapping = (CUMMUserArealevelmappingData)oRecord;
                        // The mapping id is turned into text with Convert.ToString and then
                        // quoted, like the user id and area levels.
                        sQuery = "Insert Into UMMUserArealevelmapping (UserArealevelMappingID,UserID,AreaLevels) VALUES('" + EscapeSqlValue(Convert.ToString(UArmapping.UserArealevelMappingID)) + "','" + EscapeSqlValue(UArmapping.UserID) + "','" + EscapeSqlValue(UArmapping.AreaLevels) + "')";
                        break;
                    case DataType.UserMapping:
                        CUserMappingData UMapping = (CUserMappingData)oRecord;
                        // UserNumber is converted with Convert.ToString before escaping, so
                        // numeric and text user numbers both end up as quoted literals.
                        sQuery = "Insert Into UserMapping (UserID,PanelName,UserNumber) VALUES('" + EscapeSqlValue(UMapping.UserID) + "','" + EscapeSqlValue(UMapping.PanelName) + "','" + EscapeSqlValue(Convert.ToString(UMapping.UserNumber)) + "')";
                        break;
                    case DataType.LocalFirmwares:

                        CFirmwareData localfirmware = (CFirmwareData)oRecord;
                        //Valid OS and Database are able to store the binary file
                        m_oSQLServerCommand = new System.Data.SqlClient.SqlCommand("Insert Into LocalFirmwares (GUID,FileName,GroupId, Version,Description,data) Values(@GUID,@FileName,@GroupId,@Version,@Description,@data)", m_oSQLServerConnection);

                        // Each firmware field is bound with AddWithValue, so the binary data
                        // column is sent as a parameter. ModuleID fills the GroupId column.
                        m_oSQLServerCommand.Parameters.AddWithValue("@GUID", localfirmware.GUID);
                        m_oSQLServerCommand.Parameters.AddWithValue("@FileName", localfirmware.FileName);
                        m_oSQLServerCommand.Parameters.AddWithValue("@GroupId", localfirmware.ModuleID);
                        m_oSQLServerCommand.Parameters.AddWithValue("@Version", localfirmware.Version);
                        m_oSQLServerCommand.Parameters.AddWithValue("@Description", localfirmware.Description);
                        m_oSQLServerCommand.Parameters.AddWithValue("@data", localfirmware.data);

                        break;

                    case DataType.CustomText:
                        // The list must hold at least three strings, used in order as CustomText1
                        // to CustomText3. A shorter list throws on indexing and is reported by the
                        // catch. CreatedDate is the local time when the command is built.
                        List<String> clist = (List<String>)oRecord;
                        m_oSQLServerCommand = new System.Data.SqlClient.SqlCommand("Insert into CustomTextDetails (CustomText1,CustomText2,CustomText3,CreatedDate) Values(@CustomText1,@CustomText2,@CustomText3,@CreatedDate)", m_oSQLServerConnection);
                        m_oSQLServerCommand.Parameters.AddWithValue("@CustomText1", clist[0]);
                        m_oSQLServerCommand.Parameters.AddWithValue("@CustomText2", clist[1]);
                        m_oSQLServerCommand.Parameters.AddWithValue("@CustomText3", clist[2]);
                        m_oSQLServerCommand.Parameters.AddWithValue("@CreatedDate", DateTime.Now);
                        break;
                    case DataType.PanelCellularData:
                        DataRow datarow = (DataRow)oRecord;
                        // A null row skips command creation entirely. The dispatch then works with
                        // whatever command the shared field already holds.
                        if (datarow != null)
                        {
                            this.m_oSQLServerCommand = new System.Data.SqlClient.SqlCommand("NET_InsertPanelCelluarData", this.m_oSQLServerConnection);
                            this.m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                            this.m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                            // PanelGUID is always sent. Every other column below is sent only when
                            // the row holds a non-null value, so a missing column value means the
                            // procedure gets no parameter of that name.
                            m_oSQLServerCommand.Parameters.Add("@PanelGUID", SqlDbType.NVarChar, 38).Value = datarow["PanelGUID"].ToString();

                            if (!datarow.IsNull("MEID"))
                            {
                                m_oSQLServerCommand.Parameters.Add("@MEID", SqlDbType.NVarChar).Value = datarow["MEID"].ToString();
                            }

                            if (!datarow.IsNull("PhoneNumber"))
                            {
                                m_oSQLServerCommand.Parameters.Add("@PhoneNumber", SqlDbType.NVarChar).Value = datarow["PhoneNumber"].ToString();
                            }

                            if (!datarow.IsNull("IPAddress"))
                            {
                                m_oSQLServerCommand.Parameters.Add("@IPAddress", SqlDbType.NVarChar).Value = datarow["IPAddress"].ToString();
                            }

                            // A Port of -1 is treated like a null and not sent. For example, Port
                            // 5000 is sent, while -1 or a database null omits @Port.
                            if (!datarow.IsNull("Port") && Convert.ToInt32(datarow["Port"]) != -1)
                            {
                                m_oSQLServerCommand.Parameters.Add("@Port", SqlDbType.Int).Value = Convert.ToInt32(datarow["Port"]);
                            }

                            if (!datarow.IsNull("UseVPN"))
                            {
                                // Convert.ToBoolean accepts the row's stored value, such as a bool
                                // or the text True, and binds it as a Bit.
                                m_oSQLServerCommand.Parameters.Add("@UseVPN", SqlDbType.Bit).Value = Convert.ToBoolean(datarow["UseVPN"]);
                            }

                            if (!datarow.IsNull("DataPlanID"))
                            {
                                m_oSQLServerCommand.Parameters.Add("@DataPlanID", SqlDbType.NVarChar).Value = datarow["DataPlanID"].ToString();
                            }

                            if (!datarow.IsNull("DataPlanName"))
                            {
                                m_oSQLServerCommand.Parameters.Add("@DataPlanName", SqlDbType.NVarChar).Value = datarow["DataPlanName"].ToString();
                            }

                            if (!datarow.IsNull("SimpleName"))
                            {
                                m_oSQLServerCommand.Parameters.Add("@SimpleName", SqlDbType.NVarChar).Value = datarow["SimpleName"].ToString();
                            }

                            // DataPlanMax and SMSMax are sent only when greater than zero. A zero,
                            // a negative value or a null leaves the parameter out.
                            if (!datarow.IsNull("DataPlanMax") && Convert.ToInt32(datarow["DataPlanMax"]) > 0)
                            {
                                m_oSQLServerCommand.Parameters.Add("@DataPlanMax", SqlDbType.Int).Value = Convert.ToInt32(datarow["DataPlanMax"]);
                            }

                            if (!datarow.IsNull("SMSMax") && Convert.ToInt32(datarow["SMSMax"]) > 0)
                            {
                                m_oSQLServerCommand.Parameters.Add("@SMSMax", SqlDbType.Int).Value = Convert.ToInt32(datarow["SMSMax"]);
                            }

                            if (!datarow.IsNull("Description"))
                            {
                                m_oSQLServerCommand.Parameters.Add("@Description", SqlDbType.NVarChar).Value = datarow["Description"].ToString();
                            }
                        }
                        break;
                    case DataType.AccountPanelMapping:
                        DataRow drAccountMapping = (DataRow)oRecord;
                        // Unlike the cellular case, the command is created before the null check.
                        // A null row therefore still runs the procedure, with no parameters at
                        // all.
                        this.m_oSQLServerCommand = new System.Data.SqlClient.SqlCommand("NET_InsertUpdateAccountPanelMapping", this.m_oSQLServerConnection);
                        this.m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
                        this.m_oSQLServerCommand.CommandType = CommandType.StoredProcedure;

                        if (drAccountMapping != null)
                        {

                            if (!drAccountMapping.IsNull("AccountGUID"))
                            {
                                // Each mapping column adds its parameter only when the row value
                                // is non-null. AccountGUID is sized as NVarChar 76 and the panel
                                // id and token as NVarChar 255.
                                m_oSQLServerCommand.Parameters.Add("@AccountGUID", SqlDbType.NVarChar, 76).Value = drAccountMapping["AccountGUID"].ToString();
                            }

                            if (!drAccountMapping.IsNull("PanelID"))
                            {
                                m_oSQLServerCommand.Parameters.Add("@PanelID", SqlDbType.NVarChar, 255).Value = drAccountMapping["PanelID"].ToString();
                            }

                            if (!drAccountMapping.IsNull("RSCToken"))
                            {
                                m_oSQLServerCommand.Parameters.Add("@RSCToken", SqlDbType.NVarChar, 255).Value = drAccountMapping["RSCToken"].ToString();
                            }
                            
                            if (!drAccountMapping.IsNull("IsRegistered"))
                            {
                                // The flag's text form from ToString, such as True, is assigned to
                                // a Bit parameter. The same holds for IsConnected below.
                                m_oSQLServerCommand.Parameters.Add("@IsRegistered", SqlDbType.Bit).Value = drAccountMapping["IsRegistered"].ToString();
                            }
                            
                            if (!drAccountMapping.IsNull("IsConnected"))
                            {
                                m_oSQLServerCommand.Parameters.Add("@IsConnected", SqlDbType.Bit).Value = drAccountMapping["IsConnected"].ToString();
                            }

                            if (!drAccountMapping.IsNull("LicenseExpiration"))
                            {
                                // Convert.ToDateTime converts the stored value, whether DateTime
                                // or parseable text, before binding it as DateTime. An unparseable
                                // value throws and is reported by the catch.
                                m_oSQLServerCommand.Parameters.Add("@LicenseExpiration", SqlDbType.DateTime).Value = Convert.ToDateTime(drAccountMapping["LicenseExpiration"]);
                            }
                        
                            if (!drAccountMapping.IsNull("LastStatusDateTime"))
                            {
                                m_oSQLServerCommand.Parameters.Add("@LastStatusDateTime", SqlDbType.DateTime).Value = Convert.ToDateTime(drAccountMapping["LastStatusDateTime"]);
                            }
                        }
                        break;
                }

                // The dispatch runs in a fixed order: audit log first, then the plain executor for
                // non-SQL Server stores, then the SqlCommand path.
                if (bLogData == true)
                {
                    // Audit-log text goes only to ExecuteNonQueryAuditLog, even when DBTypeSQL is
                    // true and a SqlCommand exists.
                    this.ExecuteNonQueryAuditLog(sQuery);
                }
                else
                {
                    if (CGlobalSettings.DBTypeSQL != true)
                    {
                        // In non-SQL Server mode, ExecuteNonQuery receives the built text. For
                        // cases that only prepared a SqlCommand, that text is the empty string
                        // from the start.
                        this.ExecuteNonQuery(sQuery);
                    }
                    else
                    {
                        // The listed types prepared m_oSQLServerCommand with its own text or
                        // procedure name and parameters, so their command must not be overwritten.
                        // Any new case that builds its own SqlCommand has to be added here, or its
                        // command text would be replaced by the empty sQuery.
                        if (eDataType != DataType.DAT && eDataType != DataType.Activity && eDataType != DataType.TimeWindow && eDataType != DataType.Account && eDataType != DataType.SystemNotes && eDataType != DataType.Operator && eDataType != DataType.AccountWorkList && eDataType != DataType.PnlActs && eDataType != DataType.Datalock && eDataType != DataType.LocalFirmwares && eDataType != DataType.CustomText && eDataType != DataType.PanelCellularData && eDataType != DataType.AccountPanelMapping)
                        {
                            // Text-only cases reuse the command object already in
                            // m_oSQLServerCommand. They swap in the built text and switch its type
                            // to Text before running it.
                            this.m_oSQLServerCommand.CommandText = sQuery;
                            this.m_oSQLServerCommand.CommandType = CommandType.Text;
                        }

                        // The connection is opened only when its state is Closed. An already open
                        // connection is used directly, and this method never closes it.
                        if (this.m_oSQLServerCommand.Connection.State == ConnectionState.Closed)
                        {
                            this.m_oSQLServerCommand.Connection.Open();
                        }
                        // The row count returned by ExecuteNonQuery is discarded, so a guarded
                        // insert such as LockPanel that adds nothing looks the same to the caller
                        // as one that adds a row.
                        this.m_oSQLServerCommand.ExecuteNonQuery();
                    }

                }
            }
            catch (Exception Ex)
            {
                // Errors are passed to the error-log singleton's ShowMessage and not rethrown, so
                // InsertRecord always returns normally.
                CErrorLog.GetInstance().ShowMessage(Ex);
            }
        }

        /// <summary>
        /// Makes a value usable inside a single-quoted SQL literal by doubling every single quote.
        /// For example, O'Brien becomes O''Brien.
        /// </summary>
        private static string EscapeSqlValue(string sValue)
        {
            // A null input returns null. When the result is concatenated into a query, C# treats
            // null as an empty string, so a null field becomes the empty literal ''.
            if (sValue == null)
            {
                return null;
            }
            return sValue.Replace("'", "''");
        }
    }
}
