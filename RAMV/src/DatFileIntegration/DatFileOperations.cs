using System.Data.SqlClient;
using System.IO;
using RAMV.GlobalSettings;

namespace RAMV.DatFileIntegration
{
	/// <summary>
	/// Moves a panel's programming data (the DAT table's Data, keyed by GUID) between the database
	/// and a file in the temporary DAT folder, where the panel converters and the export read and
	/// write it.
	/// </summary>
	public class DatFileOperations
	{
		private const string SELECT_DAT = "SELECT Data FROM DAT WHERE GUID = @guid";
		private const string UPDATE_DAT = "UPDATE DAT SET Data = @data WHERE GUID = @guid";
		private const string INSERT_DAT = "INSERT INTO DAT (GUID, Data) VALUES (@guid, @data)";

		/// <summary>
		/// Writes the data stored under the GUID to the file of that name in the temporary DAT folder
		/// and gives back the file's path; a GUID with no data gives an empty file.
		/// </summary>
		public string CreateTempDat(string sGUID, string sFileName)
		{
			return CreateTempDat(sGUID, sFileName, CGlobalSettings.GetServerDBConnectString());
		}

		public string CreateTempDat(string sGUID, string sFileName, string sServer, string sDatabase, string sUserName, string sPassword, string sMode)
		{
			return CreateTempDat(sGUID, sFileName, CGlobalSettings.GetServerDBConnectString(sServer, sDatabase, sUserName, sPassword, sMode));
		}

		public string CreateTempDat(string sGUID, string sFileName, string sConnectionString)
		{
			byte[] abData = null;
			using (SqlConnection oConnection = new SqlConnection(sConnectionString))
			using (SqlCommand oCommand = new SqlCommand(SELECT_DAT, oConnection))
			{
				oCommand.Parameters.AddWithValue("@guid", sGUID);
				oConnection.Open();
				abData = oCommand.ExecuteScalar() as byte[];
			}
			string sPath = CGlobalSettings.GetTempDATFolder() + sFileName;
			File.WriteAllBytes(sPath, abData ?? new byte[0]);
			return sPath;
		}

		public void DeleteTempDatFile(string sFileName)
		{
			File.Delete(CGlobalSettings.GetTempDATFolder() + sFileName);
		}

		/// <summary>
		/// Stores the temporary DAT file of that name as the data of the GUID.
		/// </summary>
		public void UpdateDATFileInDatabase(string sGUID, string sFileName)
		{
			UpdateDATFileInDatabase(sGUID, sFileName, CGlobalSettings.GetServerDBConnectString());
		}

		public void UpdateDATFileInDatabase(string sGUID, string sFileName, string sConnectionString)
		{
			StoreData(sGUID, File.ReadAllBytes(CGlobalSettings.GetTempDATFolder() + sFileName), sConnectionString);
		}

		/// <summary>
		/// Stores the file at the given path as the data of the GUID.
		/// </summary>
		public void AddDATFileInDatabase(string sGUID, string sFilePath)
		{
			StoreData(sGUID, File.ReadAllBytes(sFilePath), CGlobalSettings.GetServerDBConnectString());
		}

		private static void StoreData(string sGUID, byte[] abData, string sConnectionString)
		{
			using (SqlConnection oConnection = new SqlConnection(sConnectionString))
			{
				oConnection.Open();
				using (SqlCommand oUpdate = new SqlCommand(UPDATE_DAT, oConnection))
				{
					oUpdate.Parameters.AddWithValue("@guid", sGUID);
					oUpdate.Parameters.AddWithValue("@data", abData);
					if (oUpdate.ExecuteNonQuery() > 0)
						return;
				}
				using (SqlCommand oInsert = new SqlCommand(INSERT_DAT, oConnection))
				{
					oInsert.Parameters.AddWithValue("@guid", sGUID);
					oInsert.Parameters.AddWithValue("@data", abData);
					oInsert.ExecuteNonQuery();
				}
			}
		}
	}
}
