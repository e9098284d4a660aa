using System;
using System.Data;
using RAMV.DataBaseManager;
using RAMV.GlobalSettings;

namespace RAMV
{
    // The panel type information the panel and template views and the account list's print grid ask for
    // (CAccountList.FillFlexObject); it needs none of the view's controls, so it builds with the lists.
    public partial class CPanelDataView
    {
        /// <summary>
        /// Slots of the panel type information RequestInfo fills; the numbered slots are read by
        /// index in the views.
        /// </summary>
        public enum eInfo
        {
            eIPSupported = 1,
            eCompatiblePanelTypes = 3,
            eUnattendedSupported = 8,
            eUOMSupported = 10,
            eCellularSupported = 15,
            eCellularCount = 16,
            eCloudSupported = 17,
            eDataLockSupported = 18,
            eWLSSEncryptionSupported = 19
        }

        /// <summary>
        /// Fills oPanelInfo with what the PanelTypes table holds for the panel type, by eInfo slot.
        /// Returns 0 when the type is known, 1 when it is not (oPanelInfo is then left as it was).
        /// </summary>
        public static long RequestInfo(int nPanelType, ref Array oPanelInfo)
        {
            DataTable oTypes = CDatabaseManager.GetInstance().GetDataTable(TableType.PanelType);
            DataRow[] oRows = oTypes.Select("PanelTypeID = " + nPanelType);
            if (oRows.Length == 0)
            {
                return 1;
            }
            object[] oInfo = new object[20];
            for (int i = 0; i < oInfo.Length; i++)
            {
                oInfo[i] = true;
            }
            // No other type is offered in place of this one.
            oInfo[(int)eInfo.eCompatiblePanelTypes] = new short[] { -1 };
            oInfo[(int)eInfo.eUOMSupported] = CUOMSettings.bShowUOM;
            oInfo[(int)eInfo.eCellularSupported] = oRows[0]["IsCellularSupported"] != DBNull.Value && Convert.ToBoolean(oRows[0]["IsCellularSupported"]);
            oInfo[(int)eInfo.eCellularCount] = oRows[0]["CellularCount"] == DBNull.Value ? (short)0 : Convert.ToInt16(oRows[0]["CellularCount"]);
            oInfo[(int)eInfo.eCloudSupported] = oRows[0]["IsCloudSupported"] != DBNull.Value && Convert.ToBoolean(oRows[0]["IsCloudSupported"]);
            oPanelInfo = oInfo;
            return 0;
        }
    }
}
