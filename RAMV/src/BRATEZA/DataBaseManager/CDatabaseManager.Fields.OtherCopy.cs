using System;
using System.Data.Common;
using System.Windows.Forms;
using BRATEZA.DataStorage;
using System.Data.SqlClient;

namespace BRATEZA.DataBaseManager
{
	/// <summary>
	/// CDatabaseManager class - This class provides methods for the for reading, inserting, updating and deleting data in/from the RPS database
	/// Type of database present ... SQL server or Access database
	/// </summary>
	public partial class CDatabaseManager
	{
		#region Vars
        /// <summary>
        /// OleDbCommand for Access DB
        /// ADO.Net Object
        /// </summary>
        private System.Data.OleDb.OleDbCommand m_oOleDbServerCommand;

        /// <summary>
        /// SqlCommand for SQL server DB. 
        /// ADO.Net Object
        /// </summary>
        private System.Data.SqlClient.SqlCommand m_oSQLServerCommand;

        /// <summary>
        /// OleDbDataAdapter for Access DB
        /// ADO.Net Object
        /// </summary>
        private System.Data.OleDb.OleDbDataAdapter m_oOleDbServerDataAdapter;

        /// <summary>
        /// SqlDataAdapter forSQL server DB. 
        /// ADO.Net Object
        /// </summary>
        private System.Data.SqlClient.SqlDataAdapter m_oSQLServerDataAdapter;
		private Encryption.CCrypt m_oEncryption;

		/// <summary>
		/// The quoted colon stays ':' under any culture. 14:05 is written as "14:05".
		/// </summary>
		private const String TIME_FORMATTER = "HH':'mm";
		/// <summary>
		/// Set by SETDateFormatter and unset until that runs.
		/// </summary>
		private string DATE_FORMATTER ;
        
		#endregion
	}
}
