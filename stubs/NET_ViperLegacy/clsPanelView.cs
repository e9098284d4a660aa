// Stand-in for the .NET panel engine NET_ViperLegacy (vendor library that cannot be had): the engine of the
// "EasySeries" panel source, doing what ViperLegacy.PanelEngine does, and closing the RPS mutex on request.
namespace NET_ViperLegacy
{
    public class clsPanelView : ViperLegacy.PanelEngine
    {
        public void CloseRPSMutex()
        {
            CloseMutex();
        }
    }
}
