// Stand-in for the Net_CustomUI library (vendor): its table of the supervision times a panel's reporting
// destination can take is not to be had. GetSuperVisionArr gives back a panel's supervision times as the
// program's caller reads them (names and ids, one apiece); with no table there are none, so the lists it
// fills are empty.
namespace Net_CustomUI
{
	public class clsSupervisionTime
	{
		public void GetSuperVisionArr(ref string[] supervisionNames, ref string[] supervisionIDs, string panelID)
		{
			supervisionNames = new string[0];
			supervisionIDs = new string[0];
		}
	}
}
