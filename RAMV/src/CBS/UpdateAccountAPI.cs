using System.Data;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using RAMV.DataBaseManager;

namespace CBS
{
	/// <summary>
	/// The client of the cloud account service, to which the template view sends a saved account: the account's
	/// product ID, user name and password (encrypted with the application's key and the code sent beside them),
	/// the application's ID and the site key. The service is reached under the cloud's address (the URL of the
	/// cloud's row of the WebServices table).
	/// </summary>
	public class UpdateAccountAPI
	{
		private const string ACCOUNTS_PATH = "/account/v1/accounts";
		private static UpdateAccountAPI sm_oInstance;

		public static UpdateAccountAPI GetInstance()
		{
			if (sm_oInstance == null)
				sm_oInstance = new UpdateAccountAPI();
			return sm_oInstance;
		}

		/// <summary>Adds the account, or updates the one of that product ID; true when the service took it.</summary>
		public async Task<bool> AddorUpdateAccountDetails(string sAppID, int iCode, string sProductID, string sSiteKey, int iAccountType, string sUserName, string sPassword)
		{
			JObject oAccount = new JObject
			{
				["appId"] = sAppID,
				["code"] = iCode,
				["productId"] = sProductID,
				["siteKey"] = sSiteKey,
				["accountType"] = iAccountType,
				["userName"] = sUserName,
				["password"] = sPassword
			};
			using (HttpClient oClient = new HttpClient())
			{
				HttpResponseMessage oResponse = await oClient.PostAsync(GetCloudUrl() + ACCOUNTS_PATH,
					new StringContent(oAccount.ToString(), Encoding.UTF8, "application/json"));
				return oResponse.IsSuccessStatusCode;
			}
		}

		private static string GetCloudUrl()
		{
			DataTable oTable = CDatabaseManager.GetInstance().GetDataTable(TableType.WebServices);
			DataRow[] oRows = oTable == null ? new DataRow[0] : oTable.Select("ID = " + (int)WebserviceType.CBS);
			return oRows.Length > 0 ? oRows[0]["URL"].ToString().TrimEnd('/') : string.Empty;
		}
	}
}
