using System.Collections.Generic;
using System.Data;
using RAMV.DataBaseManager;
using RAMV.DataStorage;

namespace RAMV.ConfigurationSettings
{
	/// <summary>
	/// The security settings: for each secured operation (a tSecurity row) the lowest authority
	/// level an operator needs to perform it. The main window sets SecurityLevel to the signed-in
	/// operator's authority level.
	/// </summary>
	public class CSecuritySettings
	{
		/// <summary>The operator's SSH public key column of the operator details the sign-in reads.</summary>
		public const string COLUMN_OPERATORSSHPUBLICKEY = "OperatorSshKey";

		private static CSecuritySettings sm_oInstance;

		private readonly SortedDictionary<short, CSecurity> m_oItems = new SortedDictionary<short, CSecurity>();

		/// <summary>The signed-in operator's authority level.</summary>
		public short SecurityLevel;

		/// <summary>The operator who changes the settings.</summary>
		public string LoggedUser;

		private CSecuritySettings()
		{
			DataTable oTable = CDatabaseManager.GetInstance().GetDataTable(TableType.SecuritySettings);
			foreach (DataRow oRow in oTable.Rows)
			{
				CSecurity oSecurity = CSecurity.Create();
				oSecurity.LoadData(oRow);
				m_oItems[oSecurity.SecurityID] = oSecurity;
			}
		}

		public static CSecuritySettings GetInstance()
		{
			if (sm_oInstance == null)
				sm_oInstance = new CSecuritySettings();
			return sm_oInstance;
		}

		/// <summary>
		/// Reads the settings again from the database; the signed-in operator's level stays.
		/// </summary>
		public static void ReloadData()
		{
			short iLevel = sm_oInstance == null ? (short)0 : sm_oInstance.SecurityLevel;
			sm_oInstance = new CSecuritySettings();
			sm_oInstance.SecurityLevel = iLevel;
		}

		public int Count
		{
			get { return m_oItems.Count; }
		}

		/// <summary>The security IDs, in order.</summary>
		public ICollection<short> Keys
		{
			get { return m_oItems.Keys; }
		}

		public CSecurity Items(short iSecurityID)
		{
			return m_oItems[iSecurityID];
		}

		/// <summary>
		/// True when the signed-in operator's level reaches the operation's minimum level; an
		/// operation with no row needs no level.
		/// </summary>
		public bool OperationAllowed(SecuredOperations eOperation)
		{
			CSecurity oSecurity;
			if (!m_oItems.TryGetValue((short)eOperation, out oSecurity))
				return true;
			return SecurityLevel >= oSecurity.MinimumLevel;
		}

		/// <summary>Saves the minimum levels that were changed.</summary>
		public void Update()
		{
			foreach (CSecurity oSecurity in m_oItems.Values)
			{
				if (oSecurity.Dirty)
					CDatabaseManager.GetInstance().SetRecord(DataType.Security, oSecurity);
			}
		}
	}
}
