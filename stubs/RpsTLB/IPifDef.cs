// Stand-in for the RpsTLB type library (vendor COM): the PIF definition interface the panel-data objects
// (PDUS1A, PDUS1B_V2 clsPif) implement, the parameter numbers the program names, and PifDefinition, the
// keeping of values that both stand-in clsPif share. A PIF here is a table of values addressed by three
// numbers (parameter, item, field or page); LoadPIF reads such a table from a text file, one value a line:
// "parameter item field value". A value never set reads as an empty string.
using System;
using System.Collections.Generic;
using System.IO;

namespace RpsTLB
{
    public interface IPifDef
    {
        void GetParam(ref short Index1, ref short Index2, ref short Index3, ref object Value);
        void SetParam(ref short Index1, ref short Index2, ref short Index3, ref object Value);
        void LoadPIF(ref string FileName);
    }

    /// <summary>PIF parameters by number.</summary>
    public enum PIF : short
    {
        PIF_IP_CAMERA_SETTINGS = 80,
        PIF_IP_CAMERA_SETTINGS3 = 81,
    }

    /// <summary>The fields of one IP camera's settings.</summary>
    public enum PIFIndex : short
    {
        NAME = 0,
        IP_ADDRESS = 1,
        PORT = 2,
        DOMAIN = 3,
        PATH = 4,
        USER_NAME = 5,
        ENCRYPTED_PASSWORD = 6,
        USB_NO = 7,
    }

    public class PifDefinition : IPifDef
    {
        private readonly Dictionary<Tuple<short, short, short>, object> m_oValues = new Dictionary<Tuple<short, short, short>, object>();

        public void IPifDef_GetParam(ref short Index1, ref short Index2, ref short Index3, ref object Value)
        {
            object value;
            Value = m_oValues.TryGetValue(Tuple.Create(Index1, Index2, Index3), out value) ? value : string.Empty;
        }

        public void IPifDef_SetParam(ref short Index1, ref short Index2, ref short Index3, ref object Value)
        {
            m_oValues[Tuple.Create(Index1, Index2, Index3)] = Value;
        }

        public void IPifDef_LoadPIF(ref string FileName)
        {
            m_oValues.Clear();
            foreach (string line in File.ReadAllLines(FileName))
            {
                string[] parts = line.Split(new[] { ' ' }, 4);
                if (parts.Length == 4)
                    m_oValues[Tuple.Create(short.Parse(parts[0]), short.Parse(parts[1]), short.Parse(parts[2]))] = parts[3];
            }
        }

        void IPifDef.GetParam(ref short Index1, ref short Index2, ref short Index3, ref object Value) { IPifDef_GetParam(ref Index1, ref Index2, ref Index3, ref Value); }
        void IPifDef.SetParam(ref short Index1, ref short Index2, ref short Index3, ref object Value) { IPifDef_SetParam(ref Index1, ref Index2, ref Index3, ref Value); }
        void IPifDef.LoadPIF(ref string FileName) { IPifDef_LoadPIF(ref FileName); }
    }
}
