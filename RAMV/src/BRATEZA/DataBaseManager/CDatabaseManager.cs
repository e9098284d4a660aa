/*
 * Keeps one shared set of database connections for the application: a server database reached
 * through either OLE DB or SqlClient, chosen by CGlobalSettings.DBTypeSQL, plus local and
 * audit-log databases reached through OLE DB. Both GetInstance overloads build the instance
 * through a private constructor, which reads timeouts from the registry and assembles the
 * connection strings, and then open the server, local and audit-log connections in that order.
 * Each connection gets its own command object, whose Connection is set only after Open succeeds,
 * and the ExecuteNonQuery methods reuse those commands by replacing CommandText on each call.
 * Dispose and CloseConnection release the objects and clear the static instance, so the next
 * GetInstance call rebuilds it.
 */
using System;
using System.Data;
using BRATEZA.ExceptionHandler;
using BRATEZA.GlobalSettings;
using BRATEZA.BRATEZATypeLib;
using System.Windows.Forms;
using BRATEZA.ResourceHandler;
using BRATEZA.Encryption;
using BRATEZA.UTIL;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Common;
using Microsoft.Win32;

namespace BRATEZA.DataBaseManager
{
	public partial class CDatabaseManager
	{
		#region PrivateVariables
        /// <summary>
        /// OLE DB server connection string with a Connect Timeout clause appended; only the
        /// parameterless constructor builds it.
        /// </summary>
        private string m_sServerConnectString;
        /// <summary>
        /// SqlClient server connection string, kept exactly as CGlobalSettings returns it, without
        /// the timeout clause.
        /// </summary>
        private string m_sSQLServerConnectString;
        /// <summary>
        /// Only one of the OLE DB or SqlClient server trios is created, chosen by
        /// CGlobalSettings.DBTypeSQL when the connection is opened; the other trio stays null.
        /// </summary>
        private OleDbConnection m_oOleDbServerConnection;
        private SqlConnection m_oSQLServerConnection;
        private OleDbCommand m_oOleDbServerCommand;
        private SqlCommand m_oSQLServerCommand;
        private OleDbDataAdapter m_oOleDbServerDataAdapter;
        private SqlDataAdapter m_oSQLServerDataAdapter;
		private string m_sLocalConnectString;
		private string m_sAuditLogConnectString;
		private OleDbConnection m_oOleDbLocalConnection;
		private OleDbConnection m_oOleDbAuditLogConnection;
		private OleDbCommand m_oOleDbLocalCommand;
		private OleDbCommand m_oOleDbAuditLogCommand;
		private OleDbDataAdapter m_oOleDbLocalDataAdapter;
		private OleDbDataAdapter m_oOleDbAuditLogDataAdapter;
		/// <summary>
		/// The single shared instance handed out by GetInstance; Dispose and a failed GetInstance
		/// set it back to null.
		/// </summary>
		private static CDatabaseManager sm_oDatabase;

		private CResourceManger m_oResourceManger ;
        private BRATEZA.Encryption.CCrypt m_oEncryption;
        
		/// <summary>
		/// The quoted separators make '/' and ':' literal, so the output is day, three-letter
		/// month, four-digit year and 24-hour time whatever the current culture uses.
		/// </summary>
		private string DATE_FORMATTER = "dd'/'MMM'/'yyyy HH':'mm':'ss";
        private const string TIME_FORMATTER = "HH':'mm";
        /// <summary>
        /// Captured once, when the instance is built, from CUtility.GetPCDateTimeFormat.
        /// </summary>
        private string PC_DATE_FORMATTER = CUtility.GetPCDateTimeFormat();
        /// <summary>
        /// Seconds; these defaults are replaced by the registry readings in either constructor.
        /// </summary>
        private int m_DBConnectionTimeout = 60;
        private int m_DBCommandTimeout = 120;

        /// <summary>
        /// Public switch read by both GetInstance overloads; while it is true, calls rebuild the
        /// connections instead of reusing the cached instance.
        /// </summary>
        public static bool createNewInstance = false;
		#endregion PrivateVariables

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

		#region Constructor
		/// <summary>
		/// Used by GetInstance(); a call with no arguments binds to this constructor rather than to
		/// the overload whose parameters all have defaults.
		/// </summary>
		private CDatabaseManager()
		{
			m_oResourceManger = CResourceManger.GetInstance() ;
            // Read the time values from the registry
            int nVal = 60;
            // If the registry text is not an integer, TryParse sets nVal to 0, not the 60 seeded
            // above, and that 0 becomes the timeout.
            int.TryParse(ReadRegistry(@"SOFTWARE\Ixdalin\RPS\Setup", "DBConnectionTimeOut", "60"), out nVal);
            this.DBConnectionTimeout = nVal;
            int.TryParse(ReadRegistry(@"SOFTWARE\Ixdalin\RPS\Setup", "DBCommandTimeOut", "120"), out nVal);
            this.DBCommandTimeout = nVal;

            m_sServerConnectString = CGlobalSettings.GetServerDBConnectString();
            // The clause is appended directly, so the base string must already end with ';'; with
            // the default timeout this adds "Connect Timeout=60;".
            m_sServerConnectString = m_sServerConnectString + "Connect Timeout=" + DBConnectionTimeout.ToString() + ";";
            m_sSQLServerConnectString = CGlobalSettings.GetServerDBConnectString();
            
            m_sLocalConnectString = CGlobalSettings.GetLocalDBConnectString() + "; MS Access;Pwd='" + "<LOCAL_DB_PASSWORD>" + "'";
            m_sAuditLogConnectString = CGlobalSettings.GetAuditLogDBConnectString() + "; MS Access;Pwd=";
		}

        /// <summary>
        /// Used by the five-argument GetInstance; it hands the caller's server, database, user,
        /// password and SQL mode to CGlobalSettings and fills only the SqlClient server string.
        /// </summary>
        private CDatabaseManager(string serverName = "", string dbName = "", string sUserName = "", string password = "", string sSQLMode = "")
        {
            m_oResourceManger = CResourceManger.GetInstance();
            // Read the time values from the registry
            int nVal = 60;
            int.TryParse(ReadRegistry(@"SOFTWARE\Ixdalin\RPS\Setup", "DBConnectionTimeOut", "60"), out nVal);
            this.DBConnectionTimeout = nVal;
            int.TryParse(ReadRegistry(@"SOFTWARE\Ixdalin\RPS\Setup", "DBCommandTimeOut", "120"), out nVal);
            this.DBCommandTimeout = nVal;

            m_sSQLServerConnectString = CGlobalSettings.GetServerDBConnectString(serverName,dbName,sUserName,password,sSQLMode);
            
            m_sLocalConnectString = CGlobalSettings.GetLocalDBConnectString() + "; MS Access;Pwd='" + "<LOCAL_DB_PASSWORD>" + "'";
            m_sAuditLogConnectString = CGlobalSettings.GetAuditLogDBConnectString() + "; MS Access;Pwd=";
        }
		#endregion Constructor

        /// <summary>
        /// The arguments matter only when a new instance is built; once one is cached, later calls
        /// return it and ignore their arguments unless createNewInstance is set.
        /// </summary>
        public static CDatabaseManager GetInstance(string sServerName, string sDbName, string sUserName, string sPassword, string sSQLMode)
        {
            try
            {
                // While this flag is true, every call drops the cached instance and opens all
                // three connections again. The old instance is disposed first.
                if (createNewInstance)
                {
                    if (sm_oDatabase != null)
                        sm_oDatabase.Dispose();
                    sm_oDatabase = null;
                }
                if (sm_oDatabase == null)
                {
                    sm_oDatabase = new CDatabaseManager(sServerName, sDbName, sUserName, sPassword, sSQLMode);
                    // If any of the three opens throws, the catch below clears sm_oDatabase, so a
                    // half-built instance is never returned and the next call starts over.
                    sm_oDatabase.OpenServerConnection();
                    sm_oDatabase.OpenLocalConnection();
                    sm_oDatabase.OpenAuditLogConnection();
                }
            }
            catch (Exception e)
            {
                sm_oDatabase = null;
                throw e;
            }
            return sm_oDatabase;
        }

		#region PrivateMethods
        
        /// <summary>
        /// DB Connection for the server DB
        /// </summary>
		private void OpenServerConnection()
		{
			try
			{
                // The command timeout comes from the registry-driven DBCommandTimeout, while the
                // connect timeout for OLE DB travels inside the connection string.
                if (!CGlobalSettings.DBTypeSQL)
                {
                    m_oOleDbServerConnection = new OleDbConnection(m_sServerConnectString);
                    m_oOleDbServerDataAdapter = new OleDbDataAdapter();
                    m_oOleDbServerCommand = new OleDbCommand();
                    m_oOleDbServerCommand.CommandTimeout = this.DBCommandTimeout;
                    // SETDateFormatter is called only after Open has returned, and before the
                    // state check below.
                    m_oOleDbServerConnection.Open();
                    SETDateFormatter();
                    if (m_oOleDbServerConnection.State == ConnectionState.Open)
                    {
                        m_oOleDbServerCommand.Connection = m_oOleDbServerConnection;
                    }
                    else
                    {
                        // This DataBaseConnectionFailed is caught by one of the handlers below and
                        // wrapped again with the same message.
                        throw new DataBaseConnectionFailed(m_oResourceManger.GetResourceString("R5M_EXCEPTION_13", "Database connection failed."));
                    }
                }
                else
                {
                    m_oSQLServerConnection = new SqlConnection(m_sSQLServerConnectString);
                    m_oSQLServerDataAdapter = new SqlDataAdapter();
                    m_oSQLServerCommand = new SqlCommand();
                    m_oSQLServerCommand.CommandTimeout = this.DBCommandTimeout;
                    m_oSQLServerConnection.Open();
                    SETDateFormatter();
                    if (m_oSQLServerConnection.State == ConnectionState.Open)
                    {
                        m_oSQLServerCommand.Connection = m_oSQLServerConnection;
                    }
                    else
                    {
                        throw new DataBaseConnectionFailed(m_oResourceManger.GetResourceString("R5M_EXCEPTION_13", "Database connection failed."));
                    }   
                }
                
			}
            catch (System.InvalidOperationException invaliOperException)
            {
                // Each handler passes the original error as the inner exception with the same
                // resource message, so callers catch a single exception type.
                throw new DataBaseConnectionFailed(m_oResourceManger.GetResourceString("R5M_EXCEPTION_13",
                    "Database connection failed."), invaliOperException);
            }
            catch (OleDbException oleDbexcep)
            {
                throw new DataBaseConnectionFailed(m_oResourceManger.GetResourceString("R5M_EXCEPTION_13",
                    "Database connection failed."), oleDbexcep);
            }
            catch (SqlException sqlExcep)
            {
                throw new DataBaseConnectionFailed(m_oResourceManger.GetResourceString("R5M_EXCEPTION_13",
                    "Database connection failed."), sqlExcep);
            }
			catch(Exception exep)
			{
				// Only errors not matched by the handlers above are also shown to the user before
				// being wrapped.
				MessageBox.Show(exep.Message.ToString());
				throw new DataBaseConnectionFailed(m_oResourceManger.GetResourceString("R5M_EXCEPTION_13",
					"Database connection failed."), exep);
			}
		}

        /// <summary>
        /// DB Connection for the Local DB
        /// </summary>
		private void OpenLocalConnection()
		{
			// Unlike the server open, errors from Open here are not wrapped; they propagate as
			// thrown, and a non-open state after Open gives an ApplicationException.
			m_oOleDbLocalConnection = new OleDbConnection(m_sLocalConnectString);
			m_oOleDbLocalDataAdapter = new OleDbDataAdapter();
			m_oOleDbLocalCommand = new OleDbCommand();
			m_oOleDbLocalCommand.CommandTimeout = this.DBCommandTimeout;
			m_oOleDbLocalConnection.Open();
			if(m_oOleDbLocalConnection.State == ConnectionState.Open)
			{
				m_oOleDbLocalCommand.Connection = m_oOleDbLocalConnection;
			}
			else
			{
				throw new ApplicationException(m_oResourceManger.GetResourceString("R5M_EXCEPTION_18" ,"Local Connection Could Not be created")) ;
			}
		}
		
        /// <summary>
        /// DB Connection for the Audit Log DB
        /// </summary>
		private void OpenAuditLogConnection()
		{
			// Same steps as the local connection, against the audit-log connection string and with
			// its own resource key for the error.
			m_oOleDbAuditLogConnection = new OleDbConnection(m_sAuditLogConnectString);
			m_oOleDbAuditLogDataAdapter = new OleDbDataAdapter();
			m_oOleDbAuditLogCommand = new OleDbCommand();
			m_oOleDbAuditLogCommand.CommandTimeout = this.DBCommandTimeout;
			m_oOleDbAuditLogConnection.Open();
			if(m_oOleDbAuditLogConnection.State == ConnectionState.Open)
			{
				m_oOleDbAuditLogCommand.Connection = m_oOleDbAuditLogConnection;
			}
			else
			{
				throw new ApplicationException(m_oResourceManger.GetResourceString("R5M_EXCEPTION_21" ,"Audit log Connection Could Not be created")) ;
			}
		}

        /// <summary>
        /// Runs the text only through the OLE DB server command and returns the affected-row count;
        /// any exception comes back as DBChangeFailedException with the original as its inner
        /// exception.
        /// </summary>
        internal int ExecuteNonQuery(string sQuery)
        {
            try
            {
                // One command object serves every query on this connection, so its CommandText is
                // overwritten on each call.
                m_oOleDbServerCommand.CommandText = sQuery;
                m_oOleDbServerCommand.CommandType = CommandType.Text;
                return m_oOleDbServerCommand.ExecuteNonQuery();
            }
            catch (Exception exep)
            {
                throw new DBChangeFailedException(m_oResourceManger.GetResourceString("R5M_EXCEPTION_15",
                    "Database change failed."), exep);
            }
        }
        
        /// <summary>
        /// Same pattern against the audit-log command, with the same exception type and resource
        /// key as ExecuteNonQuery.
        /// </summary>
        internal int ExecuteNonQueryAuditLog(String sQuery)
        {
            try
            {
                m_oOleDbAuditLogCommand.CommandText = sQuery;
                m_oOleDbAuditLogCommand.CommandType = CommandType.Text;
                return m_oOleDbAuditLogCommand.ExecuteNonQuery();
            }
            catch (Exception exep)
            {
                throw new DBChangeFailedException(m_oResourceManger.GetResourceString("R5M_EXCEPTION_15",
                    "Database change failed."), exep);
                
            }
        }

        /// <summary>
        /// Method ExecuteNonQueryLocal executes the query that does not return any rows on the local DB.
        /// </summary>
        /// <param name="sQuery"> Query string to be Executed</param>
        /// <returns>
        /// An integer specifying the number of records affected by the query, or -1 on failure
        /// </returns>
        internal int ExecuteNonQueryLocal(String sQuery)
		{
			try
			{
				m_oOleDbLocalCommand.CommandText = sQuery;
                m_oOleDbLocalCommand.CommandType = CommandType.Text;
				return m_oOleDbLocalCommand.ExecuteNonQuery();
			}
			catch(Exception exep)
			{
				// Errors are not rethrown here; the message goes through CMessageBox, so a caller
				// learns of the failure only from the return value.
				BRATEZA.UTIL.CMessageBox.Show(exep.Message);
                return -1;
			}
		}

        /// <summary>
        /// Getting the instance of the CDatabaseManager
        /// </summary>
        /// <remarks>
        /// The CDatabaseManager object is created when it is not already created.
        /// This method is a wrapper around the Private constructor. 
        /// </remarks>
        /// <returns> Returns a shared CDatabaseManger Object.</returns>
		public static CDatabaseManager GetInstance()
		{
			try
			{
                // Forces a fresh set of connections: disposing the cached instance also nulls
                // sm_oDatabase, and the block below then rebuilds it.
                if (createNewInstance)
                {
                    if (sm_oDatabase != null)
                        sm_oDatabase.Dispose();
                    sm_oDatabase = null;
                }
                if (sm_oDatabase == null)
                {
                    sm_oDatabase = new CDatabaseManager();
                    sm_oDatabase.OpenServerConnection();
                    sm_oDatabase.OpenLocalConnection();
                    sm_oDatabase.OpenAuditLogConnection();
                }
			}
			catch(Exception e)
			{
				sm_oDatabase = null;
					// resetting the Database link
				throw e;
					// Rethrowing the exception
			}
			return sm_oDatabase;
		}

        /// <summary>
        /// Getting the instance of the CDatabaseManger
        /// </summary>
        /// <returns> Returns the shared CDatabaseManger object, or null if GetInstance() has not created it.</returns>
        public static CDatabaseManager GetDatabaseObject()
        {
            return sm_oDatabase;
        }

        /// <summary>
        /// Closes all the connections opened to the database.
        /// </summary>
        public void CloseConnection()
        {
            // Closes each open connection and then calls Dispose, which repeats the state checks,
            // disposes the objects and clears the shared instance; this object must not be used
            // afterwards.
            if (m_oOleDbLocalConnection.State == ConnectionState.Open)
            {
                m_oOleDbLocalConnection.Close();
            }
            if (m_oOleDbAuditLogConnection.State == ConnectionState.Open)
            {
                m_oOleDbAuditLogConnection.Close();
            }
            // Only the server connection for the current DBTypeSQL branch is closed, matching the
            // one OpenServerConnection created.
            if (!CGlobalSettings.DBTypeSQL)
            {
                if (m_oOleDbServerConnection.State == ConnectionState.Open)
                {
                    m_oOleDbServerConnection.Close();
                }    
            }
            else
            {
                if (m_oSQLServerConnection.State == ConnectionState.Open)
                {
                    m_oSQLServerConnection.Close();
                }
            }
            Dispose();
        }


        /// <summary>
        /// Disposes all the objects.
        /// </summary>
		public void Dispose()
		{
			// Local and audit-log objects are released first, then the server connection of the
			// active branch.
			if (m_oOleDbLocalConnection.State == ConnectionState.Open)
			{
				m_oOleDbLocalConnection.Close();
			}
			if (m_oOleDbAuditLogConnection.State == ConnectionState.Open)
			{
				m_oOleDbAuditLogConnection.Close();
			}
			m_oOleDbLocalConnection.Dispose();
			m_oOleDbAuditLogConnection.Dispose();
			m_oOleDbLocalCommand.Dispose();
			m_oOleDbLocalDataAdapter.Dispose();
			m_oOleDbAuditLogCommand.Dispose();
			m_oOleDbAuditLogDataAdapter.Dispose();
            
            #region m_oServerConnection
            // DBTypeSQL is read again here, so it must hold the same value it had when
            // OpenServerConnection ran for the right connection to be closed.
            if (!CGlobalSettings.DBTypeSQL)
            {
                if (m_oOleDbServerConnection.State == ConnectionState.Open)
                {
                    m_oOleDbServerConnection.Close();
                }
                m_oOleDbServerConnection.Dispose();    
            }
            else
            {
                if (m_oSQLServerConnection.State == ConnectionState.Open)
                {
                    m_oSQLServerConnection.Close();
                }
                m_oSQLServerConnection.Dispose();
            }
			#endregion m_oServerConnection
            // Clearing the static field makes the next GetInstance build a new instance even when
            // createNewInstance is false, and GetDatabaseObject returns null until then.
            sm_oDatabase = null;
		}

		#endregion PublicMethods
	}

}
