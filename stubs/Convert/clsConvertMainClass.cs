// Stand-in for the converter library "Convert" (see Converters.cs): the converter the panel view's panel-type
// change runs, from an account's panel data for one panel type to data for another. Panel data here is the
// text the PIF stand-in reads (stubs/RpsTLB: one "parameter item field value" line each). The converted
// data is the new type's default data, each parameter taking the value the account already holds for it.
using System.Collections.Generic;
using System.IO;

namespace PIFConvert
{
    public class clsConvertMainClass
    {
        /// <summary>
        /// Rewrites sAccountData (the account's data) for the new panel type, whose default data is
        /// sNewTypeData. False, and nothing written, when either file is missing.
        /// </summary>
        public bool Convert(string sNewTypeData, string sAccountData, short nOldPanelType, short nNewPanelType, string sDownloadLocation)
        {
            if (!File.Exists(sNewTypeData) || !File.Exists(sAccountData))
                return false;
            Dictionary<string, string> oAccountValues = new Dictionary<string, string>();
            foreach (string sLine in File.ReadAllLines(sAccountData))
            {
                string[] sParts = sLine.Split(new[] { ' ' }, 4);
                if (sParts.Length == 4)
                    oAccountValues[sParts[0] + " " + sParts[1] + " " + sParts[2]] = sParts[3];
            }
            List<string> oConverted = new List<string>();
            foreach (string sLine in File.ReadAllLines(sNewTypeData))
            {
                string[] sParts = sLine.Split(new[] { ' ' }, 4);
                string sKey = sParts.Length == 4 ? sParts[0] + " " + sParts[1] + " " + sParts[2] : null;
                string sValue;
                oConverted.Add(sKey != null && oAccountValues.TryGetValue(sKey, out sValue) ? sKey + " " + sValue : sLine);
            }
            File.WriteAllLines(sAccountData, oConverted);
            return true;
        }
    }
}
