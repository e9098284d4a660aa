// Stand-in for the PDUS1A panel-data library (vendor COM): its PIF object as the program's interop sees it,
// `new clsPif()` creating a clsPifClass. It keeps the values it is given (RpsTLB.PifDefinition).
using System.Runtime.InteropServices;

namespace PDUS1A
{
    [ComImport]
    [Guid("7C1E0A52-2B4D-4F19-8A63-5D9E3B7F1A20")]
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
