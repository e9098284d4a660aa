/*
 * Holds one column's database field name, display name, and print and locate flags.
 */
using System.Data.SqlClient;
using System.Management.Instrumentation;
using System.Windows.Forms;
using RAMV.DataBaseManager;
using RAMV.GlobalSettings;
using RAMV.UTIL;

namespace RAMV
{
    public struct SListDetails
    {
        public string DatabaseFieldName;
        public string DisplayFieldName;
        public bool PrintStatusFlag;
        public bool LocateDisplay;
        public bool PrintDisplay;
        public override string ToString()
        {
            // Looks up DisplayFieldName in the column-field resource strings, so anything that
            // displays this struct shows the resource text.
            return CResourceManger.GetInstance().GetResourceString(this.DisplayFieldName, StringResources.IDS_COLUMN_FIELD);
        }
    }
}
