// Stand-in for the PDUS1B_V2 panel-data library (vendor COM): its PIF object as the program's interop sees it,
// `new clsPif()` creating a clsPifClass. It keeps the values it is given (RpsTLB.PifDefinition).
using System.Runtime.InteropServices;

namespace PDUS1B_V2
{
    [ComImport]
    [Guid("3A8D6F14-9C2B-4E57-B1A0-6F4C2D8E9B31")]
    [CoClass(typeof(clsPifClass))]
    public interface clsPif : RpsTLB.IPifDef
    {
        void IPifDef_GetParam(ref short Index1, ref short Index2, ref short Index3, ref object Value);
        void IPifDef_SetParam(ref short Index1, ref short Index2, ref short Index3, ref object Value);
        void IPifDef_LoadPIF(ref string FileName);
    }

    public class clsPifClass : RpsTLB.PifDefinition, clsPif
    {
    }
}
