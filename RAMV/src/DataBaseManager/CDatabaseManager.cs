/*
 * Keeps one shared set of database connections for the application: a server connection that is
 * either OLE DB or SQL Server depending on the global DBTypeSQL flag, plus two OLE DB connections
 * for a local store and an audit log store. GetInstance builds the single cached instance, opening
 * the server, local and audit log connections in that order, and clears the cache if any step
 * throws. The ExecuteNonQuery methods reuse one long-lived command per connection, replacing its
 * text on each call. CloseConnection and Dispose release the connections and clear the cached
 * instance, so the next GetInstance builds a fresh one.
 */
namespace RAMV.DataBaseManager
{
	// Database make it singleton

	using System;
	using System.Data;
	using System.Windows.Forms;
	using System.Data.OleDb;
	using System.Data.SqlClient;
	using RAMV.ExceptionHandler;
	/// <summary>
	/// CDataBaseManager class is Data management class. This class is owner of Ole DB Connection.
	/// Executes Query on database and manages result.
	/// </summary>
	public partial class CDatabaseManager 
	{
		//Connecting Strings.
		private string m_sServerConnectString;	
		/// <summary>
		/// Used only for the SqlConnection; unlike the OLE DB server string it gets no Connect
		/// Timeout suffix in the parameterless constructor.
		/// </summary>
		private string m_sSQLServerConnectString;
		//Creating OLE DB Connection for Server Database.
		private OleDbConnection m_oOleDbServerConnection;
		//Creating SQL Connection for SQL Server Database.
		private SqlConnection m_oSQLServerConnection;
		//Creating OLE DB Command Object.
		private OleDbCommand m_oOleDbServerCommand;
		private SqlCommand m_oSQLServerCommand ;
		//Creating Data Adapters for Server Database.
		private OleDbDataAdapter m_oOleDbServerDataAdapter;
		private SqlDataAdapter  m_oSQLServerDataAdapter;

		//Connecting Strings.
		private string m_sLocalConnectString;
		private string m_sAuditLogConnectString;
		//Creating OLE DB Connection for Local Database.
		private OleDbConnection m_oOleDbLocalConnection;
		//Creating OLE DB Connection forAuditLog Database.
		private OleDbConnection m_oOleDbAuditLogConnection;
	
		//Creating OLE DB Command Object.
		private OleDbCommand m_oOleDbLocalCommand;
		private OleDbCommand m_oOleDbAuditLogCommand;

		//Creating Data Adapters for Local Database.
		private OleDbDataAdapter m_oOleDbLocalDataAdapter;
		//Creating Data Adapters for AuditLog Database.
		private OleDbDataAdapter m_oOleDbAuditLogDataAdapter;
		
		/// <summary>
		/// The single cached instance shared by both GetInstance overloads, GetDatabaseObject and
		/// Dispose.
		/// </summary>
		private static CDatabaseManager sm_oDatabase;

		private const string UnattendedUser = "{96A61CB2-0DE8-11D7-8D73-00400533224E}";
		private CResourceManger m_oResourceManger;
		private RAMV.Encryption.CCrypt m_oEncryption;
		/// <summary>
		/// Timeout in seconds appended to the OLE DB server connection string as Connect Timeout.
		/// </summary>
		private int DBConnectionTimeout
		{
			get
			{
				return m_DBConnectionTimeout;
			}
			set
			{
				m_DBConnectionTimeout = value;
			}
		}
		/// <summary>
		/// Timeout in seconds given to every command's CommandTimeout when its connection is
		/// opened.
		/// </summary>
		private int DBCommandTimeout
		{
			get
			{
				return m_DBCommandTimeout;
			}
			set
			{
				m_DBCommandTimeout = value;
			}
		}

		/// <summary>
		/// Day, three-letter month and four-digit year with literal slashes, followed by 24-hour
		/// time with literal colons.
		/// </summary>
		private  string DATE_FORMATTER = "dd'/'MMM'/'yyyy HH':'mm':'ss";
		/// <summary>
		/// Read once per instance, when the field initialisers run at construction.
		/// </summary>
		private  string PC_DATE_FORMATTER = RAMV.GlobalSettings.CUtility.GetPCDateTimeFormat();
		/// <summary>
		/// While true, every GetInstance call disposes the cached instance and builds a new one;
		/// nothing here sets it back to false.
		/// </summary>
		public  static  bool createNewInstance;
		private const string TIME_FORMATTER = "HH':'mm";
		private int m_DBConnectionTimeout = 60;
		private int m_DBCommandTimeout = 120;

        private CDatabaseManager()
        {
            m_oResourceManger = CResourceManger.GetInstance();

            int iTimeOut = 60;
            // TryParse writes 0 to iTimeOut when the text is not an integer, so the initial 60
            // only guards the declaration and does not survive a failed parse.
            Int32.TryParse(ReadRegistry(@"SOFTWARE\Ixdalin\RPS\Setup", "DBConnectionTimeOut", "60"), out iTimeOut);
            this.DBConnectionTimeout = iTimeOut;

            // The same variable is reused, so a failed parse here also leaves the command timeout
            // at 0.
            Int32.TryParse(ReadRegistry(@"SOFTWARE\Ixdalin\RPS\Setup", "DBCommandTimeOut", "120"), out iTimeOut);
            this.DBCommandTimeout = iTimeOut;
            

            m_sServerConnectString = RAMV.GlobalSettings.CGlobalSettings.GetServerDBConnectString();
            // With a connection timeout of 60 the server string ends in "Connect Timeout=60;".
            m_sServerConnectString = m_sServerConnectString + "Connect Timeout=" + DBConnectionTimeout.ToString() + ";";

            m_sSQLServerConnectString = RAMV.GlobalSettings.CGlobalSettings.GetServerDBConnectString();

            // The local store is opened with a quoted password, while the audit log string ends
            // with an empty Pwd= value.
            m_sLocalConnectString = RAMV.GlobalSettings.CGlobalSettings.GetLocalDBConnectString() + "; MS Access;Pwd=" + '\'' + "<LOCAL_DB_PASSWORD>" + '\'';
            m_sAuditLogConnectString = RAMV.GlobalSettings.CGlobalSettings.GetAuditLogDBConnectString() + "; MS Access;Pwd=";
        }

        /// <summary>
        /// Builds the SQL Server string from the given server, database, user, password and mode;
        /// only m_sSQLServerConnectString is set here, not the OLE DB server string.
        /// </summary>
        private CDatabaseManager(string serverName = "", string dbName = "", string sUserName = "", string password = "", string sSQLMode = "")
        {
            m_oResourceManger = CResourceManger.GetInstance();

            int iTimeOut = 60;
            Int32.TryParse(ReadRegistry(@"SOFTWARE\Ixdalin\RPS\Setup", "DBConnectionTimeOut", "60"), out iTimeOut);
            this.DBConnectionTimeout = iTimeOut;

            Int32.TryParse(ReadRegistry(@"SOFTWARE\Ixdalin\RPS\Setup", "DBCommandTimeOut", "120"), out iTimeOut);
            this.DBCommandTimeout = iTimeOut;

            m_sSQLServerConnectString = RAMV.GlobalSettings.CGlobalSettings.GetServerDBConnectString(serverName, dbName, sUserName, password, sSQLMode);

            m_sLocalConnectString = RAMV.GlobalSettings.CGlobalSettings.GetLocalDBConnectString() + "; MS Access;Pwd=" + '\'' + "<LOCAL_DB_PASSWORD>" + '\'';
            m_sAuditLogConnectString = RAMV.GlobalSettings.CGlobalSettings.GetAuditLogDBConnectString() + "; MS Access;Pwd=";
        }

        public static CDatabaseManager GetInstance(string sServerName, string sDbName, string sUserName, string sPassword, string sSQLMode)
        {
            try
            {
                // A forced rebuild disposes the old instance, which closes its connections, before
                // a new one is created.
                if (createNewInstance == true)
                {
                    if (sm_oDatabase != null)
                        sm_oDatabase.Dispose();
                    sm_oDatabase = null;
                }
                if (sm_oDatabase == null)
                {
                    // Connections are opened right after construction; if any of the three opens
                    // throws, the catch below leaves the cache empty so the next call retries from
                    // scratch.
                    sm_oDatabase = new CDatabaseManager(sServerName, sDbName, sUserName, sPassword, sSQLMode);
                    sm_oDatabase.OpenServerConnection();
                    sm_oDatabase.OpenLocalConnection();
                    sm_oDatabase.OpenAuditLogConnection();
                }
            }
            catch (System.Exception ex)
            {
                sm_oDatabase = null;
                throw ex;
            }
            return sm_oDatabase;
        }

		//Function to Open Database Connection.
		private void OpenServerConnection()
		{
			try
			{
				// Only one of the two server connection pairs is created, chosen by DBTypeSQL;
				// CloseConnection and Dispose test the same flag, so it must not change while an
				// instance is alive.
				if (RAMV.GlobalSettings.CGlobalSettings.DBTypeSQL == false)
				{
					m_oOleDbServerConnection = new OleDbConnection(m_sServerConnectString );
					m_oOleDbServerDataAdapter = new OleDbDataAdapter();
					m_oOleDbServerCommand = new OleDbCommand();
					m_oOleDbServerCommand.CommandTimeout = DBCommandTimeout;
					m_oOleDbServerConnection.Open();
					// SETDateFormatter runs right after Open and before the state check.
					SETDateFormatter();
					if(m_oOleDbServerConnection.State == ConnectionState.Open)
						m_oOleDbServerCommand .Connection = m_oOleDbServerConnection ;
					else
						throw new DataBaseConnectionFailed(m_oResourceManger.GetResourceString("R5M_EXCEPTION_13", "Database connection failed."));
				}
				else
				{
					m_oSQLServerConnection = new SqlConnection(m_sSQLServerConnectString );
					m_oSQLServerDataAdapter = new SqlDataAdapter();
					m_oSQLServerCommand = new SqlCommand();
					m_oSQLServerCommand.CommandTimeout = DBCommandTimeout;
					m_oSQLServerConnection .Open();
					SETDateFormatter();
					if(m_oSQLServerConnection.State == ConnectionState.Open)
						m_oSQLServerCommand.Connection = m_oSQLServerConnection ;
					else
						throw new DataBaseConnectionFailed(m_oResourceManger.GetResourceString("R5M_EXCEPTION_13", "Database connection failed."));
				}
			}
			catch(System.InvalidOperationException opErr)
			{
				// Each failure type is rethrown as DataBaseConnectionFailed with the original as
				// the inner exception; only the general catch also shows a message box.
				throw new DataBaseConnectionFailed(m_oResourceManger.GetResourceString("R5M_EXCEPTION_13", "Database connection failed."),opErr );
			}
			catch(OleDbException dbErr)
			{
				throw new DataBaseConnectionFailed(m_oResourceManger.GetResourceString("R5M_EXCEPTION_13", "Database connection failed."),dbErr);
			}
			catch(SqlException dbErr)
			{
                
                throw new DataBaseConnectionFailed(m_oResourceManger.GetResourceString("R5M_EXCEPTION_13", "Database connection failed."), dbErr);
			}
			catch(Exception be)
			{
                System.Windows.Forms.MessageBox.Show(be.Message.ToString());
                throw new DataBaseConnectionFailed(m_oResourceManger.GetResourceString("R5M_EXCEPTION_13", "Database connection failed."), be);
			}
		}


		/// <summary>
		/// Unlike the server open, failures here are not wrapped, so an OleDbException from Open
		/// reaches GetInstance unchanged.
		/// </summary>
		private void OpenLocalConnection()
		{
			m_oOleDbLocalConnection = new OleDbConnection(m_sLocalConnectString);
			m_oOleDbLocalDataAdapter = new OleDbDataAdapter();
			m_oOleDbLocalCommand = new OleDbCommand();
			m_oOleDbLocalCommand.CommandTimeout = DBCommandTimeout;
			m_oOleDbLocalConnection.Open();
			if(m_oOleDbLocalConnection.State == ConnectionState.Open)
				m_oOleDbLocalCommand.Connection = m_oOleDbLocalConnection;
			else
				throw new ApplicationException(m_oResourceManger.GetResourceString("R5M_EXCEPTION_18", "Local Connection Could Not be created"));
		}
		private void OpenAuditLogConnection()
		{
 			m_oOleDbAuditLogConnection = new OleDbConnection(m_sAuditLogConnectString);
			m_oOleDbAuditLogDataAdapter = new OleDbDataAdapter();
			m_oOleDbAuditLogCommand = new OleDbCommand();
			m_oOleDbAuditLogCommand.CommandTimeout = DBCommandTimeout;
			m_oOleDbAuditLogConnection.Open();
			if(m_oOleDbAuditLogConnection.State == ConnectionState.Open)
				m_oOleDbAuditLogCommand.Connection = m_oOleDbAuditLogConnection;
			else
				throw new ApplicationException(m_oResourceManger.GetResourceString("R5M_EXCEPTION_21", "Audit log Connection Could Not be created"));
		}
		
		/// <summary>
		/// Always runs on the OLE DB server command and returns the affected row count; because the
		/// command is shared, each call replaces the text of the previous one.
		/// </summary>
		internal int ExecuteNonQuery(string sQuery)
		{
			try
			{
				m_oOleDbServerCommand.CommandText = sQuery;
				m_oOleDbServerCommand.CommandType = System.Data.CommandType.Text;
				return m_oOleDbServerCommand.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
				// Any failure, including a null command when no OLE DB server connection was
				// opened, becomes DBChangeFailedException with the cause kept as the inner
				// exception.
				throw new DBChangeFailedException(m_oResourceManger.GetResourceString("R5M_EXCEPTION_15", "Database change failed."), ex);
			}
		}

        internal int ExecuteNonQueryAuditLog(string sQuery)
		{
			try
			{
				m_oOleDbAuditLogCommand.CommandText = sQuery;
				m_oOleDbAuditLogCommand.CommandType = System.Data.CommandType.Text;
				return m_oOleDbAuditLogCommand.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
				throw new DBChangeFailedException(m_oResourceManger.GetResourceString("R5M_EXCEPTION_15", "Database change failed."), ex);
			}
		}

        /// <summary>
        /// Returns the affected row count, or -1 when the statement fails; the error is shown to
        /// the user instead of thrown, so callers must check for -1.
        /// </summary>
        internal int ExecuteNonQueryLocal(string sQuery)
		{
            try
            {
                m_oOleDbLocalCommand.CommandText = sQuery;
                m_oOleDbLocalCommand.CommandType = System.Data.CommandType.Text;
                return m_oOleDbLocalCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                RAMV.UTIL.CMessageBox.Show(e.Message);
            }
            return -1;

		}
		
		/// <summary>
		/// Same caching and rebuild rules as the overload above, but the connection strings come
		/// from the global settings without arguments.
		/// </summary>
		public static CDatabaseManager GetInstance()
		{
			try
			{
				if (createNewInstance == true)
				{
					if (sm_oDatabase != null)
						sm_oDatabase.Dispose();
					sm_oDatabase = null;
				}
				if(sm_oDatabase == null)
				{
					sm_oDatabase = new CDatabaseManager();
					sm_oDatabase.OpenServerConnection();
					sm_oDatabase.OpenLocalConnection();
					sm_oDatabase.OpenAuditLogConnection();
				}
			}
			catch(System.Exception ex)
			{ 
				sm_oDatabase = null;
				throw ex;
			}
			return sm_oDatabase;
		}

		/// <summary>
		/// Returns the cached instance without creating it, so it is null before the first
		/// successful GetInstance and after Dispose or a failed open.
		/// </summary>
		public static CDatabaseManager GetDatabaseObject()
		{
			return sm_oDatabase;
		}

		/// <summary>
		/// Closes each open connection, then calls Dispose, which repeats the state checks and
		/// clears the cached instance.
		/// </summary>
		public void CloseConnection()
		{
			if(m_oOleDbLocalConnection.State == ConnectionState.Open)
				m_oOleDbLocalConnection.Close();
			if(m_oOleDbAuditLogConnection.State == ConnectionState.Open)
				m_oOleDbAuditLogConnection.Close();
			if (RAMV.GlobalSettings.CGlobalSettings.DBTypeSQL == false)
			{
				if(m_oOleDbServerConnection.State == ConnectionState.Open)
					m_oOleDbServerConnection.Close();
			}
			else
			{
				if(m_oSQLServerConnection.State == ConnectionState.Open)
					m_oSQLServerConnection.Close();
			}
			Dispose();
		}

		/// <summary>
		/// Disposes the local and audit log connections, commands and adapters, then only the
		/// server connection matching DBTypeSQL.
		/// </summary>
		public void Dispose()
		{	
			if(m_oOleDbLocalConnection.State == ConnectionState.Open)
				m_oOleDbLocalConnection.Close();
			if(m_oOleDbAuditLogConnection.State == ConnectionState.Open)
				m_oOleDbAuditLogConnection.Close();
			m_oOleDbLocalConnection.Dispose();
			m_oOleDbAuditLogConnection.Dispose();
			m_oOleDbLocalCommand.Dispose();
			m_oOleDbLocalDataAdapter.Dispose();
			m_oOleDbAuditLogCommand.Dispose();
			m_oOleDbAuditLogDataAdapter.Dispose();
			if (RAMV.GlobalSettings.CGlobalSettings.DBTypeSQL == false)
			{
				if(m_oOleDbServerConnection.State == ConnectionState.Open)
					m_oOleDbServerConnection.Close();
				m_oOleDbServerConnection.Dispose();
			}
			else
			{
				if(m_oSQLServerConnection.State == ConnectionState.Open)
					m_oSQLServerConnection.Close();
				m_oSQLServerConnection.Dispose();
			}
			// Clearing the static reference makes the next GetInstance build and open a new
			// instance.
			sm_oDatabase = null;
		}

	}
}
