/*
 * Implements ICallBack so an external component can call back into the application. Through the
 * CCruxDialog it was built with, it can hide the main window or flag panel data for refresh. It
 * can also show a panel's history, or let the user pick a panel of a given type to compare. Each
 * method returns 0 when it did its work and -1 otherwise.
 */
using Bosch.CertMakerComponent.Api;
using Bosch.RpsSystemData.Interfaces;
using RAMV.GlobalSettings;
using System.Windows.Forms;

namespace RAMV
{
    public class CCallBackHandler : ICallBack
    {
        private CCruxDialog m_oCruxDialog;
        public CCallBackHandler(CCruxDialog oCruxDialog)
        {
            m_oCruxDialog = oCruxDialog;
        }

        public int HideMainApp(bool bHide)
        {
            // Without a dialog nothing can be hidden, so the caller gets -1.
            if (m_oCruxDialog != null)
            {
                m_oCruxDialog.HideMainApp(bHide);
                return 0;
            }
            return -1;
        }
        
        public int ShowHistory(string sPanelID, string sPanelName)
        {
            // Shows the history for the given panel, then destroys the dialog. This method returns
            // 0 whatever the user does.
            CUnitHistory oUnitHistory = new CUnitHistory();
            oUnitHistory.PanelID = sPanelID;
            oUnitHistory.PanelName = sPanelName;
            oUnitHistory.DisplayDialog();
            oUnitHistory.DestroyDialog();
            return 0;
        }

        public int ShowCompareList(int iPanelTypeID, ref string sPanelID, ref string sPanelName, ref string sPifDatafile, ref object oPanelData)
        {
            // If the caller already has panel data, no selection dialog appears: the main dialog
            // is only flagged to refresh, and -1 is returned. Otherwise the user picks a panel of
            // the given type. OK fills the ref outputs and prefixes the data file with the
            // database folder. Any other result leaves them unchanged and returns -1.
            if (oPanelData != null)
            {
                if (m_oCruxDialog != null)
                {
                    m_oCruxDialog.RefreshPanelData = true;
                }
            }
            else
            {
                oPanelData = null;
                CSelectPanel oSPDialog = new CSelectPanel();
                oSPDialog.PanelType = iPanelTypeID;
                oSPDialog.DisplayDialog();
                if (oSPDialog.DialogResult == DialogResult.OK)
                {
                    sPanelID = oSPDialog.PanelID;
                    sPanelName = oSPDialog.PanelName;
                    sPifDatafile = CGlobalSettings.GetDataBaseFolder() + oSPDialog.PifDataFile;
                    return 0;
                }
            }
            return -1;
        }
    }
}
