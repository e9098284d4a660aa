/*
 * Defines the DataType and ConditionType enums that select what a record call reads or writes, and
 * a part of CDatabaseManager with duplicate checks, operator identity-mapping updates and small
 * helpers. Most methods drive the shared SQL Server command and adapter members. They set the
 * command text, clear and add parameters, run the command, and then clear the parameters in a
 * finally block so the next caller starts from an empty collection. CheckDuplicateRecord and
 * CheckDatabaseConnectivity switch between the SQL Server and OLE DB members on
 * CGlobalSettings.DBTypeSQL, while the operator methods use only the SQL Server members.
 * CheckDuplicateRecord builds its placeholders through AddConditionParameter so that the statement
 * text and the parameter list stay in step. The UPDATE methods open the shared connection if it is
 * closed and return the number of affected rows.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;
using Microsoft.Win32;
using RAMV.DataStorage;
using RAMV.Encryption;
using RAMV.GlobalSettings;
using RAMV.UTIL;
using System.Diagnostics;
using System.Collections.Generic;

namespace RAMV.DataBaseManager
{
    /// <summary>
    /// Every value is set explicitly, so adding a member does not renumber the others. Panel at the
    /// end is an alias equal to Account (1), so a switch cannot have case labels for both, and
    /// ToString on 1 may print either name.
    /// </summary>
    public enum DataType
    {
        Account = 1,
        PanelByName = 2,
        TemplateByName = 3,
        History = 4,
        HistoryView = 5,
        Activity = 6,
        ActivityView = 7,
        ActivityOldEntries = 8,
        TimeWindow = 9,
        Operator = 10,
        OperatorName = 11,
        Security = 12,
        AccountWorkList = 13,
        Lottery = 14,
        Datalock = 15,
        WorkList = 16,
        WorkListEdit = 17,
        PnlActs =18,
        PanelNotes = 19,
        WorkActions = 20,
        ActivityType = 21,
        SystemNotes = 22,
        PanelModemData = 23,
        Links = 24,
        PanelWorkList = 25,
        UnAttendedStatus = 26,
        AuditLog = 27,
        Enterprise = 28,
        EnterpriseByName =29,
        EnterpriseAccounts =30,
        User = 31,
        UserGroup = 32,
        Schedule = 33,
        Holiday = 34,
        User_UserGrp = 35,
        Schedule_Holiday = 36,
        UserGrp_User = 37,
        UserGrp_Skd = 38,
        UserGrp_PnlActs = 39,
        UserGrp_PnlActs_Skd = 40,
        UserGrp_PnlActs_Delete_For_Panel = 41,
        Temp_UserGrp_Skd = 42,
        Temp_UserGrp_PnlActs = 43,
        Temp_UserGrp_PnlActs_Skd = 44,
        Update_From_Temp_UserGrp_Skd = 45,
        Update_From_Temp_UserGrp_PnlActs = 46,
        Update_From_Temp_UserGrp_PnlActs_Skd = 47,
        Update_Temp_UserGrp_Skd = 48,
        Update_Temp_UserGrp_PnlActs = 49,
        Update_Temp_UserGrp_PnlActs_Skd = 50,
        Delete_Temp_UserGrp_PnlActs_For_UserGrp = 51,
        Delete_UserGrp_PnlActs_Skd_For_UserGrp = 52,
        Delete_UserGrp_PnlActs_For_UserGrp = 53,
        Delete_Temp_UserGrp_PnlActs_Skd_For_UserGrp_And_Skd = 54,
        EncryptionData = 55,
        RestoreActivityData = 56,
        RestoreHistoryData = 57,
        RestoreOperatorData = 58,
        RestoreTimeWindowData = 59,
        WorkListAlert=60,
		RestoreWorkList =61,
        UOM_PanelSettings =62,
        UOM_PanelSettingsAll =63,
        UOM_PanelTimeAdjustments =64,
        tblVersion =65,
        tblActivityLogSize=66,
        LockPanel = 67,
        UnlockPanel = 68,
        DefaultDat = 69,
        DAT = 70,
        LockPanelInNetworkDown = 71,
        LocalFirmwares = 72,
        CustomText = 73,
        PanelCellularData = 74,
        EncryptionKeys = 75,
        GetLoggedUserAuthorityLevel = 76,
        GetAuthorityLevels = 77,
        GetAuthLevelForOperatorGUID = 78,
		PanelType = 79,
        GetModuleDetailID = 80,
        GetModuleDetailsForGivenID = 81,
        PanelCloudData = 82,
        GetPanelType = 83,
        Proxy = 84,
        ProxyCredentials = 85,
        RSCDealer = 86,
        WSCredentials = 87,
        AccountPanelMapping = 88,
        Webservice = 89,
        PnlActsUpdate = 90,
        OperatorProxyCredentials = 91,
        OperatorWSCredentials =92,
        WebserviceURLRecords = 93,
        OperatorExists = 94,
        PnlActsWithNullForB465 = 95,
        AccountPanelMappingUpdate = 96,
        RPSManager = 97,
        CIAMSoftmappingstatus = 98,
        CIAMOperator = 99,
        CiamOSKUpdate = 100,
        DeletePanellockDataForOperator = 101,
        DeletePanelUnlockDataForOperator = 102,
        PanelProductID = 103,
        GetPanelNameByGuid = 104,
        UMMChangeLog = 105,
        UMMOptions = 106,
        UMMUserAttributes = 107,
        UMMUsers = 108,
        UMMUserArealevelmapping = 109,
        UserMapping = 110,
        PIFUpgradeFailedAccounts = 111,
        PasswordPolicy = 112,
        ReportingDestinationInstruction = 113,
        ReportingDestinationActivationStatus = 114,
		FirmwareUpdateOverUnattended=115,
        FirmwareDeletion=116,
        AccountPanelLink = 117,
        BulkPanelFWUpdate = 118,

        // Another name the template view uses for the member above.
        Panel = Account,
    }

    /// <summary>
    /// NoCondition and CSVExport both equal Key (0), so at run time they cannot be told apart from
    /// Key or from each other.
    /// </summary>
    public enum ConditionType
    {
        Key = 0,
        List = 1,
        // The condition names the history export passes (its filter text).
        NoCondition = Key,
        CSVExport = Key,
    }

    public partial class CDatabaseManager
    {
        #region Structures
        // Columns of the time-window list (GetDataTable(TableType.TimeWindow)) and the key a panel
        // holds when no time window is assigned.
        public const string WINDOW_NAME = "Name";
        public const string TIMEWINDOW_APPID = "KeyValue";
        public const string NOTSCHEDULE_UID = "";
        #endregion

        #region Public Methods
        /// <summary>
        /// Despite the name, this returns true when no matching row exists (the value is free) and
        /// false when at least one does. The shape of oCondition depends on the table type. Most
        /// cases take a value turned to text. User, Holiday, Schedule and UserGroup take an
        /// ArrayList of [name, enterprise id]. The restore, firmware and manager cases take the
        /// matching data object, and a wrong shape throws InvalidCastException.
        /// </summary>
        public bool CheckDuplicateRecord(TableType eTableType, object oCondition)
        {
            DataSet oDataSet = new DataSet("DataSet"); //Holds the records satisfying the condition
            string sSQLStatement = "";
            ArrayList oTempArrayList = null;
            List<object> oParameters = new List<object>();

            switch (eTableType)
            {
	            // PanelAccount counts rows with Category 'U', TemplateAccount counts those with
	            // 'T', and AllAccounts ignores the category.
	            case TableType.PanelAccount:
                    sSQLStatement = "Select Count(Name) As TotalRecords from Panel where Category = 'U' And Name = " + AddConditionParameter(oParameters, oCondition.ToString());
		            break;
	            case TableType.TemplateAccount:
                    sSQLStatement = "Select Count(Name) As TotalRecords from Panel where Category = 'T' And Name = " + AddConditionParameter(oParameters, oCondition.ToString());
		            break;
	            case TableType.AllAccounts:
                    sSQLStatement = "Select Count(Name) As TotalRecords from Panel where Name = " + AddConditionParameter(oParameters, oCondition.ToString());
		            break;
	            case TableType.TimeWindow:
                    sSQLStatement = "Select Count(Name) As TotalRecords from TimeWindows where Name = " + AddConditionParameter(oParameters, oCondition.ToString());
		            break;
	            case TableType.Operator:
                    sSQLStatement = "Select Count(UserName) As TotalRecords from Operator where UserName = " + AddConditionParameter(oParameters, oCondition.ToString());
		            break;
                case TableType.Enterprise:
                    sSQLStatement = "SELECT Count(Name) AS TotalRecords from Enterprise where Name = " + AddConditionParameter(oParameters, oCondition.ToString());
		            break;
                case TableType.User:
	            {
	                // Example: a condition of ["North", 3] becomes "... where Name = @p0 AND EntId
	                // = @p1" with parameters ["North", 3] under SQL Server, or "Name = ? AND EntId
	                // = ?" otherwise. The name is turned to text, but the enterprise id is passed
	                // as it is.
	                oTempArrayList = (ArrayList)oCondition;
                    sSQLStatement = "SELECT Count(Name) AS TotalRecords from Users where Name = " + AddConditionParameter(oParameters, oTempArrayList[0].ToString()) + " AND EntId = " + AddConditionParameter(oParameters, oTempArrayList[1]);
	            }
		            break;
                case TableType.Holiday:
	            {
	                oTempArrayList = (ArrayList)oCondition;
                    sSQLStatement = "SELECT Count(Name) AS TotalRecords from Holiday where Name = " + AddConditionParameter(oParameters, oTempArrayList[0].ToString()) + " AND EntId = " + AddConditionParameter(oParameters, oTempArrayList[1]);
	            }
		            break;
                case TableType.Schedule:
	            {
                    oTempArrayList = (ArrayList)oCondition;
                    sSQLStatement = "SELECT Count(Name) AS TotalRecords from Schedule where Name = " + AddConditionParameter(oParameters, oTempArrayList[0].ToString()) + " AND EntId = " + AddConditionParameter(oParameters, oTempArrayList[1]);
	            }
		            break;
                case TableType.UserGroup:
	            {
	                oTempArrayList = (ArrayList)oCondition;
                    sSQLStatement = "SELECT Count(Name) AS TotalRecords from UserGroup where Name = " + AddConditionParameter(oParameters, oTempArrayList[0].ToString()) + " AND EntId = " + AddConditionParameter(oParameters, oTempArrayList[1]);
	            }
		            break;
                case TableType.RestoreOperatorData:
                    // Under SQL Server a restore clashes when either the user name or the GUID
                    // already exists. The other provider compares only the user name.
                    COperatorData oOperatorData = (COperatorData)oCondition;
                    if (CGlobalSettings.DBTypeSQL)
                        sSQLStatement = "SELECT Count(GUID) As TotalRecords from Operator where UserName = " + AddConditionParameter(oParameters, oOperatorData.UserName) + " or GUID = " + AddConditionParameter(oParameters, Convert.ToString(oOperatorData.GUID));
                    else
                        sSQLStatement = "SELECT Count(GUID) As TotalRecords from Operator where UserName = " + AddConditionParameter(oParameters, oOperatorData.UserName);
		            break;
                case TableType.Activity:
                    sSQLStatement = "SELECT Count(GUID) As TotalRecords from Activity where GUID = " + AddConditionParameter(oParameters, oCondition.ToString());
		            break;
                case TableType.History:
		            sSQLStatement = "SELECT Count(GUID) As TotalRecords from History where GUID = " + AddConditionParameter(oParameters, oCondition.ToString());
		            break;
                case TableType.RestoreTimeWindow:
                    CTimeWindowData oRestoreTimeWindow = (CTimeWindowData)oCondition;
                    // Follows the same rule as the operator restore above: under SQL Server a time
                    // window clashes on either its name or its GUID, and under the other provider
                    // on its name only.
                    if (CGlobalSettings.DBTypeSQL)
                        sSQLStatement = "Select Count(Name) As TotalRecords from TimeWindows where Name = " + AddConditionParameter(oParameters, oRestoreTimeWindow.WindowName.ToString()) + " or GUID = " + AddConditionParameter(oParameters, Convert.ToString(oRestoreTimeWindow.GUID));
                    else
                        sSQLStatement = "Select Count(Name) As TotalRecords from TimeWindows where Name = " + AddConditionParameter(oParameters, oRestoreTimeWindow.WindowName.ToString());
                    break;
	            case TableType.Proxy:
                    sSQLStatement = "SELECT Count(ID) As TotalRecords from Proxy where ID = " + AddConditionParameter(oParameters, oCondition.ToString());
		            break;
                case TableType.ProxyCredential:
                    sSQLStatement = "SELECT Count(OperatorGUID) As TotalRecords from OperatorProxyCredentials where OperatorGUID = " + AddConditionParameter(oParameters, oCondition.ToString());
		            break;
                case TableType.WorkList:
                    sSQLStatement = "SELECT Count(GUID) As TotalRecords from WorkList where GUID = " + AddConditionParameter(oParameters, oCondition.ToString());
		            break;
                case TableType.PanelType:
                    // The condition is passed without ToString, so a null becomes DBNull instead
                    // of throwing. The same holds for BackUpUMMChangeLog below, while the ToString
                    // cases throw on a null condition.
                    sSQLStatement = "SELECT Count(ProductID) As TotalRecords from PanelTypes where ProductID = " + AddConditionParameter(oParameters, oCondition);
		            break;
                case TableType.LocalFirmwares:
		            {
                        CFirmwareData oFirmwareData = (CFirmwareData)oCondition;
                        // Joins the firmware table to the module details through GroupID =
                        // Module_ID and counts entries with the same version in the same module.
                        sSQLStatement = "SELECT Count(Version) As TotalRecords from localfirmwares,Module_Details where GroupID=Module_ID and Version = " + AddConditionParameter(oParameters, oFirmwareData.Version.ToString()) + " and GroupId=" + AddConditionParameter(oParameters, oFirmwareData.ModuleID.ToString());
		            }
		            break;
                case TableType.RPSManager:
	            {
	                RPSManager rpsManager = (RPSManager) oCondition;
                    sSQLStatement = "Select Count(RPSGUID) As TotalRecords from RPSManager where RPSGUID = " + AddConditionParameter(oParameters, rpsManager.RPSIdentifier.ToString());
	            }
		            break;
                case TableType.BackUpUMMUserAttributes:
                   sSQLStatement = "Select Count(UserID) As TotalRecords from UMMUserAttributes where UserID = " + AddConditionParameter(oParameters, oCondition.ToString());
		            break;
                case TableType.BackUpUMMUsers:
                    sSQLStatement = "Select Count(UserID) As TotalRecords from UMMUsers where UserID = " + AddConditionParameter(oParameters, oCondition.ToString());
		            break;
                case TableType.BackUpUMMChangeLog:
                    sSQLStatement = "Select Count(ID) As TotalRecords FROM UMMChangeLog WHERE ID = " + AddConditionParameter(oParameters, oCondition);
		            break;
                case TableType.BackUpUMMOptions:
                    sSQLStatement = "Select Count(OptionName) As TotalRecords from UMMOptions where OptionName = " + AddConditionParameter(oParameters, oCondition.ToString());
		            break;
            }

            if (CGlobalSettings.DBTypeSQL)
            {
                m_oSQLServerCommand.CommandType = CommandType.Text;
                m_oSQLServerCommand.CommandText = sSQLStatement;
                m_oSQLServerCommand.Parameters.Clear();
                // The names @p0, @p1, ... match the placeholders that AddConditionParameter wrote,
                // in the same order.
                for (int i = 0; i < oParameters.Count; i++)
                    m_oSQLServerCommand.Parameters.AddWithValue("@p" + i, oParameters[i]);
                m_oSQLServerDataAdapter.SelectCommand = m_oSQLServerCommand;
                try
                {
                    // Fill opens a closed connection itself and closes it again afterwards, so
                    // this path needs no explicit Open.
                    m_oSQLServerDataAdapter.Fill(oDataSet);
                }
                finally
                {
                    // Cleared even when Fill throws, so leftover values never leak into the next
                    // statement on the shared command.
                    m_oSQLServerCommand.Parameters.Clear();
                }
            }
            else
            {
                m_oOleDbServerCommand.CommandType = CommandType.Text;
                m_oOleDbServerCommand.CommandText = sSQLStatement;
                m_oOleDbServerCommand.Parameters.Clear();
                // OLE DB binds "?" placeholders by position, so the "@p" names are ignored here.
                // The order of the AddConditionParameter calls is what must match the statement.
                for (int i = 0; i < oParameters.Count; i++)
                    m_oOleDbServerCommand.Parameters.AddWithValue("@p" + i, oParameters[i]);
                m_oOleDbServerDataAdapter.SelectCommand = m_oOleDbServerCommand;
                try
                {
                    m_oOleDbServerDataAdapter.Fill(oDataSet);
                }
                finally
                {
                    m_oOleDbServerCommand.Parameters.Clear();
                }
            }

            // Reads the single count from the first row of the first table. The cast unboxes the
            // value as an int.
            if ((int)(oDataSet.Tables[0].Rows[0]["TotalRecords"]) != 0)
                return false;
            return true;
        }
        #endregion

        #region Private Methods

        private static string AddConditionParameter(List<object> oParameters, object oValue)
        {
            oParameters.Add(oValue ?? DBNull.Value);
            return CGlobalSettings.DBTypeSQL ? "@p" + (oParameters.Count - 1) : "?";
        }

        /// <summary>
        /// For the database type named in the test, DATE_FORMATTER follows the PC's date-time
        /// format. Any other type gets a fixed month/day/year, 24-hour pattern whose quoted
        /// separators are written as they stand, whatever the current culture.
        /// </summary>
        private void SETDateFormatter()
        {
            if (CGlobalSettings.GetFolderValue(FolderType.DatabaseType) == "Access")
                DATE_FORMATTER = CUtility.GetPCDateTimeFormat();
            else
                DATE_FORMATTER = "MM'/'dd'/'yyyy HH':'mm':'ss";
        }

        /// <summary>
        /// Adds eight typed parameters without clearing first, so the caller must start from an
        /// empty collection. Start and stop times are sent as text in TIME_FORMATTER form into
        /// DateTime parameters and are converted by the provider. The GUID size of 38 fits the
        /// braced form: 32 hex digits, 4 hyphens and 2 braces.
        /// </summary>
        private void FillTimeWindowParameters(ref SqlCommand ServerCommand, ref CTimeWindowData oTimeWindowData)
        {
            ServerCommand.Parameters.Add("@name", SqlDbType.NVarChar, 32).Value = oTimeWindowData.WindowName;
            ServerCommand.Parameters.Add("@description", SqlDbType.NText).Value = oTimeWindowData.Description;
            ServerCommand.Parameters.Add("@StartTime", SqlDbType.DateTime).Value = oTimeWindowData.StartTime.ToString(TIME_FORMATTER);
            ServerCommand.Parameters.Add("@StopTime", SqlDbType.DateTime).Value = oTimeWindowData.EndTime.ToString(TIME_FORMATTER);
            ServerCommand.Parameters.Add("@Type", SqlDbType.SmallInt).Value = oTimeWindowData.Type;
            ServerCommand.Parameters.Add("@Status", SqlDbType.SmallInt).Value = oTimeWindowData.Status;
            ServerCommand.Parameters.Add("@dayoftheweek", SqlDbType.TinyInt).Value = oTimeWindowData.DayOfWeek;
            ServerCommand.Parameters.Add("@twguid", SqlDbType.NVarChar, 38).Value = oTimeWindowData.GUID;
        }

        /// <summary>
        /// Reads a value under HKEY_LOCAL_MACHINE. A missing subkey or value gives sDefaultValue.
        /// So does any exception, including the InvalidCastException raised when the stored value
        /// is not a string, such as a DWORD.
        /// </summary>
        private static string ReadRegistry(string sSubKey, string sKey, string sDefaultValue)
        {
            try
            {

                string sValue = sDefaultValue;

                RegistryKey rkLocalMachine;
                rkLocalMachine = Registry.LocalMachine.OpenSubKey(sSubKey);
                if (rkLocalMachine != null)
                {
                    sValue = ((string) rkLocalMachine.GetValue(sKey, sDefaultValue));
                }
                return sValue;
            }
            catch
            {
                return sDefaultValue;
            }
        }
        #endregion


        /// <summary>
        /// Writes one operator's EnableCloudRefresh column, matched by GUID, and sends the value in
        /// its string form. It returns 0 when no operator has that GUID.
        /// </summary>
        public int SetRecordEnableCloudRefresh(DataType eDataType, object oRecord)
        {
            string sSQLStatement = "";
            m_oEncryption = new CCrypt();

            // Throws InvalidCastException unless oRecord is a COperatorData.
            COperatorData oOperatorData = (COperatorData)oRecord;
            sSQLStatement = "UPDATE Operator Set Operator.EnableCloudRefresh = @EnableCloudRefresh " +
                    "WHERE GUID = @GUID";

            m_oSQLServerCommand.CommandType = CommandType.Text;
            m_oSQLServerCommand.CommandText = sSQLStatement;
            m_oSQLServerCommand.Parameters.Clear();
            m_oSQLServerCommand.Parameters.AddWithValue("@EnableCloudRefresh", oOperatorData.EnableCloudRefresh.ToString());
            m_oSQLServerCommand.Parameters.AddWithValue("@GUID", oOperatorData.GUID.ToString());
            // The connection is opened only from the Closed state and is left open afterwards for
            // later calls on the shared command.
            if (m_oSQLServerCommand.Connection.State == ConnectionState.Closed)
            {
                m_oSQLServerCommand.Connection.Open();
            }
            try
            {
                return m_oSQLServerCommand.ExecuteNonQuery();
            }
            finally
            {
                m_oSQLServerCommand.Parameters.Clear();
            }
        }

        /// <summary>
        /// Links the operator with the given GUID to the identity-service id and e-mail address. A null
        /// id or address is stored as an empty string. Returns the number of rows updated.
        /// </summary>
        public int SetSoftmapping(string CIAMUniqueIdentifier, string CIAMEmailaddress, object oRecord)
        {
            string sSQLStatement = "";

            COperatorData oOperatorData = (COperatorData)oRecord;
            sSQLStatement = "UPDATE Operator Set Operator.CIAMGlobalGUID = @CIAMGlobalGUID, Operator.CIAMUserEmailAddress = @CIAMUserEmailAddress WHERE GUID = @GUID";

            m_oSQLServerCommand.CommandType = CommandType.Text;
            m_oSQLServerCommand.CommandText = sSQLStatement;
            m_oSQLServerCommand.Parameters.Clear();
            m_oSQLServerCommand.Parameters.AddWithValue("@CIAMGlobalGUID", CIAMUniqueIdentifier ?? string.Empty);
            m_oSQLServerCommand.Parameters.AddWithValue("@CIAMUserEmailAddress", CIAMEmailaddress ?? string.Empty);
            // The operator is matched on the text form of its GUID, so at most the rows with that
            // GUID change.
            m_oSQLServerCommand.Parameters.AddWithValue("@GUID", oOperatorData.GUID.ToString());
            if (m_oSQLServerCommand.Connection.State == ConnectionState.Closed)
            {
                m_oSQLServerCommand.Connection.Open();
            }
            try
            {
                return m_oSQLServerCommand.ExecuteNonQuery();
            }
            finally
            {
                m_oSQLServerCommand.Parameters.Clear();
            }
        }

        /// <summary>
        /// Moves every operator that holds the old global id to the new one, and a null new id is
        /// stored as an empty string. The old id is required: ToString on a null throws before the
        /// command is touched.
        /// </summary>
        public int UpdateSoftmapping(string BTUserhubUniqueIdentifier, string Preferred_CaimGlobalGUID)
        {
            string sSQLStatement = "";
            sSQLStatement = "UPDATE Operator Set Operator.CIAMGlobalGUID = @NewCIAMGlobalGUID" +
                            " WHERE Operator.CIAMGlobalGUID = @CIAMGlobalGUID";

            m_oSQLServerCommand.CommandType = CommandType.Text;
            m_oSQLServerCommand.CommandText = sSQLStatement;
            m_oSQLServerCommand.Parameters.Clear();
            m_oSQLServerCommand.Parameters.AddWithValue("@NewCIAMGlobalGUID", BTUserhubUniqueIdentifier ?? string.Empty);
            m_oSQLServerCommand.Parameters.AddWithValue("@CIAMGlobalGUID", Preferred_CaimGlobalGUID.ToString());
            if (m_oSQLServerCommand.Connection.State == ConnectionState.Closed)
            {
                m_oSQLServerCommand.Connection.Open();
            }
            try
            {
                return m_oSQLServerCommand.ExecuteNonQuery();
            }
            finally
            {
                m_oSQLServerCommand.Parameters.Clear();
            }
        }

        /// <summary>
        /// Empties both the global id and the e-mail address of every operator holding the given
        /// id.
        /// </summary>
        public int RemoveSoftmapping(string CIAMUniqueIdentifier)
        {
            string sSQLStatement = "";
            // The concatenation yields the literal '' for both columns, so they are set to empty
            // strings, not NULL.
            sSQLStatement = "UPDATE Operator Set Operator.CIAMGlobalGUID = '" + string.Empty + "', Operator.CIAMUserEmailAddress = '" + string.Empty +
                "' WHERE CIAMGlobalGUID = @CIAMGlobalGUID";

            m_oSQLServerCommand.CommandType = CommandType.Text;
            m_oSQLServerCommand.CommandText = sSQLStatement;
            m_oSQLServerCommand.Parameters.Clear();
            m_oSQLServerCommand.Parameters.AddWithValue("@CIAMGlobalGUID", CIAMUniqueIdentifier.ToString());
            if (m_oSQLServerCommand.Connection.State == ConnectionState.Closed)
            {
                m_oSQLServerCommand.Connection.Open();
            }
            try
            {
                return m_oSQLServerCommand.ExecuteNonQuery();
            }
            finally
            {
                m_oSQLServerCommand.Parameters.Clear();
            }
        }

        public int UpdateOperatorsChangePasswordAtNextLogin()
        {
            try
            {
                string sSQLStatement = string.Empty;

                // Produces "SET Operator.ForceChangePassword = 'True'" for every operator except
                // the one whose GUID equals the fixed literal.
                sSQLStatement = "UPDATE Operator Set Operator.ForceChangePassword = '" + Convert.ToBoolean(true).ToString() + "' WHERE GUID <> '{96A61CB2-0DE8-11D7-8D73-00400533224E}'" ;

                    m_oSQLServerCommand.CommandType = CommandType.Text;
                    m_oSQLServerCommand.CommandText = sSQLStatement;
                    if (m_oSQLServerCommand.Connection.State == ConnectionState.Closed)
                    {
                        m_oSQLServerCommand.Connection.Open();                        
                    }
                    return m_oSQLServerCommand.ExecuteNonQuery();
            }
            catch (Exception)
            {
                // Any failure, including failing to open the connection, returns -1, which callers
                // can tell apart from 0 rows updated.
                return -1;
            }
        }


        /// <summary>
        /// True while the server connection this instance opened is open.
        /// </summary>
        public bool CheckDatabaseConnectivity()
        {
            if (CGlobalSettings.DBTypeSQL)
                return m_oSQLServerConnection != null && m_oSQLServerConnection.State == ConnectionState.Open;
            return m_oOleDbServerConnection != null && m_oOleDbServerConnection.State == ConnectionState.Open;
        }

        /// <summary>
        /// Every record of the data type's table: the cloud mappings of all accounts.
        /// </summary>
        public DataTable GetAllRecords(DataType eDataType)
        {
            switch (eDataType)
            {
                case DataType.AccountPanelMapping:
                    return GetDataTable(TableType.AllAccountPanelMapping);
            }
            // Only AccountPanelMapping is handled, and any other data type returns null.
            return null;
        }

        /// <summary>
        /// The operator rows linked to the signed-in identity, by its global ID or its e-mail address.
        /// </summary>
        public DataTable GetOperatorInformation(string sCIAMGlobalGUID, string sCIAMEmailAddress)
        {
            DataSet oDataSet = new DataSet("DataSet");
            m_oSQLServerCommand.CommandType = CommandType.Text;
            // Either column may match, so one call can return several operators: one found by its
            // id and another by its e-mail address.
            m_oSQLServerCommand.CommandText = "SELECT * FROM Operator WHERE CIAMGlobalGUID = @CIAMGlobalGUID OR CIAMUserEmailAddress = @CIAMUserEmailAddress";
            m_oSQLServerCommand.Parameters.Clear();
            // A null argument is searched as an empty string, so it also matches operators whose
            // column is empty.
            m_oSQLServerCommand.Parameters.AddWithValue("@CIAMGlobalGUID", sCIAMGlobalGUID ?? string.Empty);
            m_oSQLServerCommand.Parameters.AddWithValue("@CIAMUserEmailAddress", sCIAMEmailAddress ?? string.Empty);
            m_oSQLServerDataAdapter.SelectCommand = m_oSQLServerCommand;
            try
            {
                m_oSQLServerDataAdapter.Fill(oDataSet);
            }
            finally
            {
                m_oSQLServerCommand.Parameters.Clear();
            }
            // Fill always adds a table, so a search with no match returns an empty table rather
            // than null.
            return oDataSet.Tables[0];
        }

        /// <summary>
        /// Adds the operator for a signed-in identity that no operator holds yet: its e-mail address is the
        /// user name, its given and family names the name; the web center code and the entitlement period
        /// go into the description and notes. The local user GUID is the operator's GUID when there is one.
        /// Returns the number of rows added.
        /// </summary>
        public int AddRemoteProgrammerUser(string sEmailAddress, string sGUID, string sWebCenterCode, string sEntitlementStartDate, string sEntitlementEndDate,
            string sFamilyName, string sFirstName, string sCIAMGlobalGUID, string sLocalUserGUID)
        {
            // Any operator that already matches the id or the e-mail address stops the insert and
            // returns 0, so repeated sign-ins do not add duplicates. The lookup's Fill leaves the
            // connection as it found it, and ExecuteNonQuery below needs it already open.
            if (GetOperatorInformation(sCIAMGlobalGUID, sEmailAddress).Rows.Count > 0)
                return 0;
            m_oSQLServerCommand.CommandType = CommandType.Text;
            m_oSQLServerCommand.CommandText = "INSERT INTO Operator (GUID, Name, Description, UserName, CreateDate, LastModified, Notes, CIAMGlobalGUID, CIAMUserEmailAddress) " +
                "VALUES (@GUID, @Name, @Description, @UserName, @CreateDate, @CreateDate, @Notes, @CIAMGlobalGUID, @CIAMUserEmailAddress)";
            m_oSQLServerCommand.Parameters.Clear();
            // Example: with a local user GUID "X" the row gets "X". When that GUID is null or
            // empty, the row gets sGUID instead.
            m_oSQLServerCommand.Parameters.AddWithValue("@GUID", string.IsNullOrEmpty(sLocalUserGUID) ? sGUID : sLocalUserGUID);
            // Example: first "A" and family "B" give "A B". A null first name and family "B" give
            // " B", which Trim turns into "B".
            m_oSQLServerCommand.Parameters.AddWithValue("@Name", ((sFirstName ?? string.Empty) + " " + (sFamilyName ?? string.Empty)).Trim());
            m_oSQLServerCommand.Parameters.AddWithValue("@Description", sWebCenterCode ?? string.Empty);
            m_oSQLServerCommand.Parameters.AddWithValue("@UserName", sEmailAddress);
            // The one @CreateDate parameter fills both CreateDate and LastModified, which SQL
            // Server allows because it binds by name. A new row therefore starts with both columns
            // equal.
            m_oSQLServerCommand.Parameters.AddWithValue("@CreateDate", DateTime.Now);
            // Example: start "S" and end "E" give "S - E". When both are null the notes read " -
            // ".
            m_oSQLServerCommand.Parameters.AddWithValue("@Notes", (sEntitlementStartDate ?? string.Empty) + " - " + (sEntitlementEndDate ?? string.Empty));
            m_oSQLServerCommand.Parameters.AddWithValue("@CIAMGlobalGUID", sCIAMGlobalGUID ?? string.Empty);
            m_oSQLServerCommand.Parameters.AddWithValue("@CIAMUserEmailAddress", sEmailAddress ?? string.Empty);
            try
            {
                return m_oSQLServerCommand.ExecuteNonQuery();
            }
            finally
            {
                m_oSQLServerCommand.Parameters.Clear();
            }
        }

    }
}
