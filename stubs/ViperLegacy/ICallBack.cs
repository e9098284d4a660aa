// Stand-in for the panel engine's type library (vendor COM): the call-back interface the engine calls on the
// program while a panel account is open. The program embeds it under its own namespace RAMV (as
// ViperTLB/_IMainInterface.cs shows by its `using RAMV;`); CCallBackHandler implements it.
using System.Runtime.InteropServices;

namespace RAMV
{
    [ComVisible(true)]
    [Guid("0E9B7C2A-6C8E-4D34-9C5B-2E7B0A1D3F41")]
    public interface ICallBack
    {
        int HideMainApp(bool bHide);
        int ShowHistory(string sPanelID, string sPanelName);
        int ShowCompareList(int iPanelTypeID, ref string sPanelID, ref string sPanelName, ref string sPifDatafile, ref object oPanelData);
    }
}
