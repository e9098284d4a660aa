/*
 * Builds and runs SQL text against either SQL Server or an Access database, chosen by
 * CGlobalSettings.DBTypeSQL, through the command and data adapter fields that all of
 * CDatabaseManager shares. CheckDuplicateRecord turns a table type into a COUNT query. It writes
 * text values inline with quotes doubled, sends some values through AddQueryParameter, then fills
 * a DataSet and reads the count. The other methods set the date format, add time-window command
 * parameters, read registry values, and run single UPDATE statements on the Operator table through
 * the SQL Server command only. Because the command objects are shared, each method that uses them
 * overwrites their text, and parameters added here are cleared after use.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

namespace BRATEZA.DataBaseManager
{
	public partial class CDatabaseManager
	{
		/// <summary>
		/// Returns true when no matching row exists, so true means the name or key is free, and
		/// false when the count is one or more. The shape of oCondition depends on eTableType. Most
		/// cases take a plain value. User, Holiday, Schedule and UserGroup take an ArrayList
		/// holding the name and then EntId. RestoreOperatorData, RestoreTimeWindow, LocalFirmwares
		/// and RPSManager take a data object.
		/// </summary>
		public bool CheckDuplicateRecord(TableType eTableType,object oCondition)
		{
			DataSet oTempDataSet;
			oTempDataSet=new DataSet("DataSet");
			string sQuery="";
			ArrayList oTemp=null;
			// Collects placeholder values in the order they appear in the query: the index of each
			// value forms its @pN name for SQL Server, and the list order drives the positional
			// binding of ? for OleDb.
			ArrayList oParameterValues=new ArrayList();
			switch(eTableType)
			{
				case TableType.PanelAccount:
					// DBTypeSQL is read here to pick the literal form and again before execution
					// to pick the command, so both reads must agree for the query to run on the
					// matching database.
					if(BRATEZA.GlobalSettings.CGlobalSettings.DBTypeSQL )
					{
						// Text values are written as literals with each single quote doubled, so
						// O'Neil becomes 'O''Neil'. The N prefix makes the literal Unicode on SQL
						// Server, while the Access branch uses a plain literal. Category 'U'
						// restricts this case and 'T' the template case.
						sQuery="Select Count(Name) As TotalRecords from Panel where Category = 'U' And Name = N'" + oCondition.ToString().Replace("'", "''")+ "'";
					}
					else
					{
						sQuery="Select Count(Name) As TotalRecords from Panel where Category = 'U' And Name = '" + oCondition.ToString().Replace("'", "''")+"'";
					}
					break;
				case TableType.TemplateAccount:
					if(BRATEZA.GlobalSettings.CGlobalSettings.DBTypeSQL )
					{
						sQuery="Select Count(Name) As TotalRecords from Panel where "+"Category = 'T' And Name = N'" + oCondition.ToString().Replace("'", "''")+ "'";
					}
					else
					{
						sQuery="Select Count(Name) As TotalRecords from Panel where "+"Category = 'T' And Name = '" + oCondition.ToString().Replace("'", "''")+"'";
					}
					break;
				case TableType.AllAccounts:
					if(BRATEZA.GlobalSettings.CGlobalSettings.DBTypeSQL )
					{
						// AllAccounts has no Category filter, so a name already used by a row of
						// either category is counted.
						sQuery="Select Count(Name) As TotalRecords from Panel where Name = N'" + oCondition.ToString().Replace("'", "''")+ "'";
					}
					else
					{

						sQuery="Select Count(Name) As TotalRecords from Panel where "+"Name = '" + oCondition.ToString().Replace("'", "''")+"'";
					}
					break;
				case TableType.TimeWindow:
					if(BRATEZA.GlobalSettings.CGlobalSettings.DBTypeSQL )
					{
						sQuery="Select Count(Name) As TotalRecords from TimeWindows where Name = N'" + oCondition.ToString().Replace("'", "''")+ "'";
					}
					else
					{
						sQuery="Select Count(Name) As TotalRecords from TimeWindows where "+"Name = '" + oCondition.ToString().Replace("'", "''")+ "'";
					}
					break;

				case TableType.Operator:
					if(BRATEZA.GlobalSettings.CGlobalSettings.DBTypeSQL )
					{
						sQuery="Select Count(UserName) As TotalRecords from Operator where UserName = N'" + oCondition.ToString().Replace("'", "''")+ "'";
					}
					else
					{
						sQuery="Select Count(UserName) As TotalRecords from Operator where UserName = '" + oCondition.ToString().Replace("'", "''")+ "'";
					}
					break;
				case TableType.Enterprise:
					if(BRATEZA.GlobalSettings.CGlobalSettings.DBTypeSQL )
					{
						sQuery="SELECT Count(Name) AS TotalRecords from Enterprise where Name = N'"+oCondition.ToString().Replace("'", "''")+"'";
					}
					else
					{
						sQuery="SELECT Count(Name) AS TotalRecords from Enterprise where Name = '"+oCondition.ToString().Replace("'", "''")+"'";
					}
					break;
				case TableType.User:
					// Index 0 holds the name and index 1 the EntId, which goes through
					// AddQueryParameter, so on SQL Server the text ends with @p0 and on Access
					// with ?. Only rows with the same EntId are counted, so the same name under
					// another EntId does not make this a duplicate.
					oTemp=(ArrayList) oCondition;
					if(BRATEZA.GlobalSettings.CGlobalSettings.DBTypeSQL )
					{
						sQuery="SELECT Count(Name) AS TotalRecords from Users where Name = N'"+oTemp[0].ToString().Replace("'", "''")+"' AND EntId = " + AddQueryParameter(oParameterValues, oTemp[1]);
					}
					else
					{
						sQuery="SELECT Count(Name) AS TotalRecords from Users where Name = '"+oTemp[0].ToString().Replace("'", "''")+"' AND EntId = " + AddQueryParameter(oParameterValues, oTemp[1]);
					}
					break;
				case TableType.Holiday:
					oTemp=(ArrayList) oCondition;
					if(BRATEZA.GlobalSettings.CGlobalSettings.DBTypeSQL )
					{
						sQuery="SELECT Count(Name) AS TotalRecords from Holiday where Name = N'"+oTemp[0].ToString().Replace("'", "''")+"' AND EntId = " + AddQueryParameter(oParameterValues, oTemp[1]);
					}
					else
					{
						sQuery="SELECT Count(Name) AS TotalRecords from Holiday where Name = '"+oTemp[0].ToString().Replace("'", "''")+"' AND EntId = " + AddQueryParameter(oParameterValues, oTemp[1]);
					}
					break;
				case TableType.Schedule:
					oTemp=(ArrayList) oCondition;
					if(BRATEZA.GlobalSettings.CGlobalSettings.DBTypeSQL )
					{
						sQuery="SELECT Count(Name) AS TotalRecords from Schedule where Name = N'"+oTemp[0].ToString().Replace("'", "''")+"' AND EntId = " + AddQueryParameter(oParameterValues, oTemp[1]);
					}
					else
					{
						sQuery="SELECT Count(Name) AS TotalRecords from Schedule where Name = '"+oTemp[0].ToString().Replace("'", "''")+"' AND EntId = " + AddQueryParameter(oParameterValues, oTemp[1]);
					}
					break;
				case TableType.UserGroup:
					oTemp=(ArrayList) oCondition;
					if(BRATEZA.GlobalSettings.CGlobalSettings.DBTypeSQL )
					{
						sQuery="SELECT Count(Name) AS TotalRecords from UserGroup where Name = N'"+oTemp[0].ToString().Replace("'", "''")+"' AND EntId = " + AddQueryParameter(oParameterValues, oTemp[1]);
					}
					else
					{
						sQuery="SELECT Count(Name) AS TotalRecords from UserGroup where Name = '"+oTemp[0].ToString().Replace("'", "''")+"' AND EntId = " + AddQueryParameter(oParameterValues, oTemp[1]);
					}
					break;
					
				case TableType.RestoreOperatorData:
					BRATEZA.DataStorage.COperatorData oOperatorData;
					oOperatorData=(BRATEZA.DataStorage.COperatorData)oCondition;
					if(BRATEZA.GlobalSettings.CGlobalSettings.DBTypeSQL )
					{
						// On SQL Server a row counts if either the user name or the GUID already
						// exists; the Access branch checks the user name alone.
						sQuery="SELECT Count(GUID) As TotalRecords from Operator where UserName = N'" + oOperatorData.UserName.Replace("'", "''")+ @"' or GUID = '" + Convert.ToString(oOperatorData.GUID).Replace("'", "''") + @"'";
					}
					else
					{
						sQuery="SELECT Count(GUID) As TotalRecords from Operator where UserName = '"+oOperatorData.UserName.Replace("'", "''")+"'";
					}
					break;
				case TableType.Activity :
					// Activity and History rows are matched by GUID only, with the same literal on
					// both database types and no N prefix.
					sQuery="SELECT Count(GUID) As TotalRecords from Activity where GUID = '" + oCondition.ToString().Replace("'", "''")+ @"'";
					break;
				case TableType.History :
					sQuery="SELECT Count(GUID) As TotalRecords from History where GUID = '" + oCondition.ToString().Replace("'", "''")+ @"'";
					break;
				case TableType.RestoreTimeWindow:
					BRATEZA.DataStorage.CTimeWindowData oTimeWindowData;
					oTimeWindowData=(BRATEZA.DataStorage.CTimeWindowData) oCondition;
					if(BRATEZA.GlobalSettings.CGlobalSettings.DBTypeSQL )
					{
						// As with operators, SQL Server matches on window name or GUID, while
						// Access matches on the name only.
						sQuery="Select Count(Name) As TotalRecords from TimeWindows where Name = N'" + oTimeWindowData.WindowName.ToString().Replace("'", "''")+ "' or GUID = '" + Convert.ToString(oTimeWindowData.GUID).Replace("'", "''") + @"'";
					}
					else
					{
						sQuery="Select Count(Name) As TotalRecords from TimeWindows where "+"Name = '" + oTimeWindowData.WindowName.ToString().Replace("'", "''")+ "'";
					}
					break; 
				case TableType.Proxy:
					sQuery= "SELECT Count(ID) As TotalRecords from Proxy where ID = '" + oCondition.ToString().Replace("'", "''")+ @"'";
					break;
				case TableType.ProxyCredential:
					// Counts the proxy credential rows stored for one operator GUID.
					sQuery= "SELECT Count(OperatorGUID) As TotalRecords from OperatorProxyCredentials where OperatorGUID = '" + oCondition.ToString().Replace("'", "''")+ @"'";
					break;
				case TableType.WorkList:
					sQuery= "SELECT Count(GUID) As TotalRecords from WorkList where GUID = '" + oCondition.ToString().Replace("'", "''")+ @"'";
					break;
				case TableType.PanelType:
					// ProductID is bound as a parameter rather than quoted, so the value keeps its
					// own type instead of being compared as text.
					sQuery = "SELECT Count(ProductID) As TotalRecords from PanelTypes where ProductID = " + AddQueryParameter(oParameterValues, oCondition);
					break;
				case TableType.LocalFirmwares:
					BRATEZA.DataStorage.CFirmwareData oFirmwareData;
					oFirmwareData = (BRATEZA.DataStorage.CFirmwareData)oCondition;
					// Joins localfirmwares to Module_Details on GroupID = Module_ID and counts the
					// rows with this version in this module group; a firmware row with no matching
					// module row is not counted.
					sQuery = "SELECT Count(Version) As TotalRecords from localfirmwares,Module_Details where GroupID=Module_ID and " + "Version = '" + oFirmwareData.Version.ToString().Replace("'", "''")+ @"' and GroupId='" + oFirmwareData.ModuleID.ToString().Replace("'", "''") + @"'";
					break;
                case TableType.RPSManager:
                    {
                        BRATEZA.DataStorage.RPSManager oRPSManager = (BRATEZA.DataStorage.RPSManager)oCondition;
                        // The RPSManager row is matched by RPSIdentifier converted to text.
                        sQuery = "Select Count(RPSGUID) As TotalRecords from RPSManager where RPSGUID = '" + oRPSManager.RPSIdentifier.ToString().Replace("'", "''") + @"'";
                    }
                    break;
                case TableType.BackUpUMMUserAttributes:
                    sQuery = "Select Count(UserID) As TotalRecords from UMMUserAttributes where UserID = '" + oCondition.ToString().Replace("'", "''") + @"'";
                    break;
                case TableType.BackUpUMMUsers:
                    sQuery = "Select Count(UserID) As TotalRecords from UMMUsers where UserID = '" + oCondition.ToString().Replace("'", "''") + @"'";
                    break;
                case TableType.BackUpUMMChangeLog:
                    // The ID is bound as its string form, not as a number.
                    sQuery = "Select Count(ID) As TotalRecords FROM UMMChangeLog WHERE ID = " + AddQueryParameter(oParameterValues, oCondition.ToString());
                    break;
                case TableType.BackUpUMMOptions:
                    sQuery = "Select Count(OptionName) As TotalRecords from UMMOptions where OptionName = '" + oCondition.ToString().Replace("'", "''") + @"'";
                    break;
            }
			if(BRATEZA.GlobalSettings.CGlobalSettings.DBTypeSQL )
			{
				m_oSQLServerCommand.CommandType = System.Data.CommandType.Text;
				m_oSQLServerCommand.CommandText = sQuery;
				if(oParameterValues.Count > 0)
				{
					// Clearing first drops any parameters left on the shared command by earlier
					// calls, which would otherwise be sent along with this query.
					m_oSQLServerCommand.Parameters.Clear();
					for(int i = 0; i < oParameterValues.Count; i++)
					{
						// Names run @p0, @p1 and so on, matching what AddQueryParameter returned;
						// a null value is sent as DBNull.
						m_oSQLServerCommand.Parameters.AddWithValue("@p" + i, oParameterValues[i] ?? DBNull.Value);
					}
				}
				m_oSQLServerDataAdapter.SelectCommand = m_oSQLServerCommand;
				try
				{
					m_oSQLServerDataAdapter.Fill(oTempDataSet);
				}
				finally
				{
					// The finally block removes this query's parameters even when Fill throws, so
					// the next use of the shared command starts empty.
					if(oParameterValues.Count > 0)
					{
						m_oSQLServerCommand.Parameters.Clear();
					}
				}
			}
			else
			{
				m_oOleDbServerCommand.CommandType = System.Data.CommandType.Text;
				m_oOleDbServerCommand.CommandText = sQuery;
				if(oParameterValues.Count > 0)
				{
					m_oOleDbServerCommand.Parameters.Clear();
					for(int i = 0; i < oParameterValues.Count; i++)
					{
						// OleDb binds by position to each ? rather than by these names, so the
						// order of oParameterValues must match the order of the placeholders in
						// sQuery.
						m_oOleDbServerCommand.Parameters.AddWithValue("@p" + i, oParameterValues[i] ?? DBNull.Value);
					}
				}
				m_oOleDbServerDataAdapter.SelectCommand = m_oOleDbServerCommand;
				try
				{
					m_oOleDbServerDataAdapter.Fill(oTempDataSet);
				}
				finally
				{
					if(oParameterValues.Count > 0)
					{
						m_oOleDbServerCommand.Parameters.Clear();
					}
				}
			}
			// COUNT without GROUP BY returns one row even when nothing matches, so row 0 always
			// exists; the cast unboxes its value as an int.
			if((int) oTempDataSet.Tables[0].Rows[0]["TotalRecords"]==0)
				return true;
			else
				return false;
		}

		private static string AddQueryParameter(ArrayList oParameterValues, object oValue)
		{
			oParameterValues.Add(oValue);
			if(BRATEZA.GlobalSettings.CGlobalSettings.DBTypeSQL)
			{
				return "@p" + (oParameterValues.Count - 1);
			}
			return "?";
		}

		/// <summary>
		/// Function to write Date Formatter
		/// </summary>
        private void SETDateFormatter()
        {
            // For an Access database the date format follows the PC's own setting; any other
            // database type uses a fixed month-first pattern.
            if (BRATEZA.GlobalSettings.CGlobalSettings.GetFolderValue(BRATEZA.GlobalSettings.FolderType.DBType) == "Access")
            {
                DATE_FORMATTER = BRATEZA.GlobalSettings.CUtility.GetPCDateTimeFormat();
            }
            else
            {
                // Quoting / and : makes them literal characters, so the output keeps these
                // separators whatever date and time separators the current culture uses.
                DATE_FORMATTER = "MM'/'dd'/'yyyy HH':'mm':'ss";
            }
        }

        /// <summary>
        /// Appends the time-window values as named parameters to ServerCommand without clearing the
        /// collection first, so the caller must pass a command that holds none of these names.
        /// Start and stop times are sent as HH:mm strings built with TIME_FORMATTER, so only the
        /// time of day is supplied. The name parameter is sized at 32 characters and the GUID at
        /// 38.
        /// </summary>
        private void FillTimeWindowParameters(ref SqlCommand ServerCommand, ref BRATEZA.DataStorage.CTimeWindowData oTimeWindowData)
        {

            ServerCommand.Parameters.Add("@name", SqlDbType.NVarChar, 32).Value = oTimeWindowData.WindowName;
            ServerCommand.Parameters.Add("@description", SqlDbType.NText).Value = oTimeWindowData.Description;
            ServerCommand.Parameters.Add("@StartTime", SqlDbType.DateTime).Value = oTimeWindowData.StartTime.ToString(CDatabaseManager.TIME_FORMATTER);
            ServerCommand.Parameters.Add("@StopTime", SqlDbType.DateTime).Value = oTimeWindowData.EndTime.ToString(CDatabaseManager.TIME_FORMATTER);
            ServerCommand.Parameters.Add("@Type", SqlDbType.SmallInt).Value = oTimeWindowData.Type;
            ServerCommand.Parameters.Add("@Status", SqlDbType.SmallInt).Value = oTimeWindowData.Status;
            ServerCommand.Parameters.Add("@dayoftheweek", SqlDbType.TinyInt).Value = oTimeWindowData.DayOfWeek;
            ServerCommand.Parameters.Add("@twguid", SqlDbType.NVarChar, 38).Value = oTimeWindowData.GUID;

        }

        /// <summary>
        /// Looks up sKey under the LocalMachine subkey sSubKey. Returns sDefaultValue when the
        /// subkey or value is missing, or when any exception occurs, including a value that is not
        /// a string failing the cast.
        /// </summary>
        private static string ReadRegistry(string sSubKey, string sKey, string sDefaultValue)
        {
            try
            {
                string sRetValue = sDefaultValue;
                Microsoft.Win32.RegistryKey oKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(sSubKey);
                if (oKey != null)
                {
                    sRetValue = (string)oKey.GetValue(sKey, sDefaultValue);
                }
                return sRetValue;
            }
            catch
            {
                return sDefaultValue;
            }
        }


        /// <summary>
        /// Writes the operator's EnableCloudRefresh value as text to the row with its GUID and
        /// returns the number of rows changed. It uses only the SQL Server command, whatever
        /// DBTypeSQL holds. It opens the shared connection if it is closed and leaves it open
        /// afterwards.
        /// </summary>
        public int SetRecordEnableCloudRefresh(DataType eDataType, object oRecord)
        {
            string sQuery = "";
            m_oEncryption = new Encryption.CCrypt();
            BRATEZA.DataStorage.COperatorData oOperatorData;
            oOperatorData = (BRATEZA.DataStorage.COperatorData)oRecord;
            sQuery = "UPDATE Operator Set Operator.EnableCloudRefresh = '" + oOperatorData.EnableCloudRefresh.ToString().Replace("'", "''") + "'WHERE GUID = '" + oOperatorData.GUID.ToString().Replace("'", "''") + @"'";
            m_oSQLServerCommand.CommandType = System.Data.CommandType.Text;
            m_oSQLServerCommand.CommandText = sQuery;
            if (m_oSQLServerCommand.Connection.State == System.Data.ConnectionState.Closed)
            {
                m_oSQLServerCommand.Connection.Open();
            }
            return m_oSQLServerCommand.ExecuteNonQuery();
        }

        public int SetSoftmapping(string CIAMUniqueIdentifier,string CIAMEmailaddress, object oRecord)
        {
            string sQuery = "";
            BRATEZA.DataStorage.COperatorData oOperatorData;
            oOperatorData = (BRATEZA.DataStorage.COperatorData)oRecord;
            // A null identifier or e-mail address is stored as an empty string. Only the operator
            // with this GUID is updated.
            sQuery = "UPDATE Operator Set Operator.CIAMGlobalGUID = '" + (CIAMUniqueIdentifier ?? "").Replace("'", "''") + "', Operator.CIAMUserEmailAddress = @CIAMUserEmailAddress WHERE GUID = '" + oOperatorData.GUID.ToString().Replace("'", "''") + @"'";
            m_oSQLServerCommand.CommandType = System.Data.CommandType.Text;
            m_oSQLServerCommand.CommandText = sQuery;
            m_oSQLServerCommand.Parameters.Clear();
            m_oSQLServerCommand.Parameters.AddWithValue("@CIAMUserEmailAddress", CIAMEmailaddress ?? "");
            if (m_oSQLServerCommand.Connection.State == System.Data.ConnectionState.Closed)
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
        /// Moves every operator whose CIAMGlobalGUID equals Preferred_CaimGlobalGUID to the new
        /// identifier, so several rows can change at once; the return value is that row count. A
        /// null new identifier is stored as an empty string.
        /// </summary>
        public int UpdateSoftmapping(string BTUserhubUniqueIdentifier, string Preferred_CaimGlobalGUID)
        {
            string sQuery = "";
            sQuery = "UPDATE Operator Set Operator.CIAMGlobalGUID = '" + (BTUserhubUniqueIdentifier ?? "").Replace("'", "''") + "'WHERE Operator.CIAMGlobalGUID = '" + Preferred_CaimGlobalGUID.ToString().Replace("'", "''") + @"'";
            m_oSQLServerCommand.CommandType = System.Data.CommandType.Text;
            m_oSQLServerCommand.CommandText = sQuery;
            if (m_oSQLServerCommand.Connection.State == System.Data.ConnectionState.Closed)
            {
                m_oSQLServerCommand.Connection.Open();
            }
            return m_oSQLServerCommand.ExecuteNonQuery();
        }


        /// <summary>
        /// Blanks both the global identifier and the e-mail address on every operator mapped to
        /// CIAMUniqueIdentifier and returns how many rows were cleared; zero means no operator had
        /// that identifier.
        /// </summary>
        public int RemoveSoftmapping(string CIAMUniqueIdentifier)
        {
            string sQuery = "";
            sQuery = "UPDATE Operator Set Operator.CIAMGlobalGUID = '" + System.String.Empty + "', Operator.CIAMUserEmailAddress = '" + System.String.Empty + "'WHERE CIAMGlobalGUID = '" + CIAMUniqueIdentifier.ToString().Replace("'", "''") + @"'";
            m_oSQLServerCommand.CommandType = System.Data.CommandType.Text;
            m_oSQLServerCommand.CommandText = sQuery;
            if (m_oSQLServerCommand.Connection.State == System.Data.ConnectionState.Closed)
            {
                m_oSQLServerCommand.Connection.Open();
            }
            return m_oSQLServerCommand.ExecuteNonQuery();
        }
        





	}
}
