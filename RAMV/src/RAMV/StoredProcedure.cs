using System;
using System.Data.SqlClient;
using RAMV.GlobalSettings;

namespace RAMV
{
	/// <summary>
	/// Asks the SQL Server the settings name where it keeps its backups (its BackupDirectory setting), for
	/// the configuration dialog's database upgrade: "folder@1", or "@0" when the server names none or cannot
	/// be asked.
	/// </summary>
	public class StoredProcedure
	{
		private static readonly StoredProcedure sm_oInstance = new StoredProcedure();

		public static StoredProcedure GetInstance()
		{
			return sm_oInstance;
		}

		public string GetBackUpPath()
		{
			string sFolder = string.Empty;
			try
			{
				using (SqlConnection oConnection = new SqlConnection(CGlobalSettings.GetServerDBConnectString()))
				using (SqlCommand oCommand = new SqlCommand("EXEC master.dbo.xp_instance_regread N'HKEY_LOCAL_MACHINE', N'Software\\Microsoft\\MSSQLServer\\MSSQLServer', N'BackupDirectory'", oConnection))
				{
					oConnection.Open();
					using (SqlDataReader oReader = oCommand.ExecuteReader())
					{
						if (oReader.Read())
							sFolder = Convert.ToString(oReader["Data"]);
					}
				}
			}
			catch (SqlException)
			{
			}
			return sFolder + "@" + (sFolder.Length > 0 ? "1" : "0");
		}
	}
}
