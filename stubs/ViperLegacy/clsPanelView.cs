// Stand-in for the COM panel engine ViperLegacy (vendor COM library): its coclass as the program's interop
// sees it, `new clsPanelView()` creating a clsPanelViewClass. The work is PanelEngine's.
using System.Runtime.InteropServices;

namespace ViperLegacy
{
    [ComImport]
    [Guid("5B0F2D61-3A4E-4C8B-9E21-7D6A1C0B9F32")]
    [CoClass(typeof(clsPanelViewClass))]
    public interface clsPanelView : ViperTLB._IMainInterface
    {
    }

    public class clsPanelViewClass : PanelEngine, clsPanelView
    {
    }
}
