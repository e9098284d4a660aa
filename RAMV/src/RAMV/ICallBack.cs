namespace RAMV
{
	/// <summary>
	/// What the panel engine (ViperTLB._IMainInterface.DisplayPanelAccount) calls back on the program while a
	/// panel account is open: hide or show the main window, show a panel's history, pick a panel to compare with.
	/// CCallBackHandler implements it for the main window.
	/// </summary>
	public interface ICallBack
	{
		int HideMainApp(bool bHide);

		int ShowHistory(string sPanelID, string sPanelName);

		int ShowCompareList(int iPanelTypeID, ref string sPanelID, ref string sPanelName, ref string sPifDatafile, ref object oPanelData);
	}
}
