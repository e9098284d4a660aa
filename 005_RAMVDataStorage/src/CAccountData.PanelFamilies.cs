using System.Data;

namespace RAMV.DataStorage
{
	/// <summary>
	/// What the account list (CAccountList) asks of an account of its own panel families and
	/// sources. Their panel type IDs and source numbers are not in the program's files or in the
	/// database it creates (see RAMV.DataBaseManager.PanelTypes), so no account is taken for one,
	/// and the family settings these load and save are described nowhere in the program: they
	/// keep nothing.
	/// </summary>
	public partial class CAccountData
	{
		/// <summary>
		/// Sources of an account that name its panel data file otherwise (CAccountList.New, Update).
		/// </summary>
		public enum PANEL_SOURCE
		{
			MCM = -1,
			ROVING = -2,
			IMPORTED = -3
		}

		public void GetEzInfo(string sGUID)
		{
		}

		public void UpdateEzInfo(string sGUID)
		{
		}

		public void GetEzInfo_Net(string sGUID)
		{
		}

		public void UpdateEzInfo_Net(string sGUID)
		{
		}

		public void UpdateRemoteAppPasscode(string sGUID, short iPanelType)
		{
		}

		public void GetGV4Step4Info(string sGUID)
		{
		}

		public void UpdateGV4Step4Info(string sGUID)
		{
		}

		public void GetUS1BInfo(string sGUID)
		{
		}

		public void UpdateUS1BInfo(string sGUID, ref DataTable oPanels)
		{
		}

		public void GetUS1B_V2Info(string sGUID)
		{
		}

		public void UpdateUS1B_V2Info(string sGUID, ref DataTable oPanels)
		{
		}

		public void GetUS1AInfo(string sGUID)
		{
		}

		public void UpdateUS1AInfo(string sGUID, ref DataTable oPanels)
		{
		}
	}
}
