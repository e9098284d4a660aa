/*
 * Carries requests from the panel component, through the ICallBack interface, into the dialogs of
 * this application. The handler keeps the main dialog passed to its constructor and uses it to
 * hide the main window or to ask it to refresh its panel data. The history and panel selection
 * dialogs are created afresh on each call. Methods return 0 on success and -1 when nothing is
 * done.
 */
using System.Windows.Forms;

using RAMV.RpsTLB;
using RAMV.GlobalSettings;

namespace RAMV
{
	/// <summary>
	/// Summary description for CCallBackHandler.
	/// </summary>
	public class CCallBackHandler: ICallBack
	{
		private CCruxDialog m_oCruxDialog;
		public CCallBackHandler(CCruxDialog oCruxDialog)
		{
			m_oCruxDialog = oCruxDialog;
		}        
        public int HideMainApp(bool bHide)
        {            
            // With no main dialog there is nothing to hide, so the call reports -1.
            if (m_oCruxDialog != null)
            {
                m_oCruxDialog.HideMainApp(bHide);
                return 0;
            }
            return -1;
        }
		public int ShowHistory(string sPanelID,string sPanelName)
		{
			CUnitHistory oUnitHistoryDialog;
			oUnitHistoryDialog = new CUnitHistory();
			oUnitHistoryDialog.PanelID = sPanelID;
			oUnitHistoryDialog.PanelName = sPanelName;
			// The history dialog is shown and then destroyed before returning; the result is
			// always 0.
			oUnitHistoryDialog.DisplayDialog();
            oUnitHistoryDialog.DestroyDialog();
			return 0;
		}
		
		public int ShowCompareList(int iPanelTypeID, ref string sPanelID, ref string sPanelName , ref string sPifDatafile, ref object oPanelData)
		{
			// When panel data is already supplied, only the refresh flag is set and the method
			// falls through to return -1. The selection dialog appears only when no panel data is
			// given.
			if (oPanelData != null)
			{
				// Refresh the tree data to reflect changes done in between
                if (m_oCruxDialog != null)
                {
                    m_oCruxDialog.RefreshPanelData = true;
                }
			}
			else
			{
				oPanelData = null;
				CSelectPanel oSelectPanelDialog;
				oSelectPanelDialog = new CSelectPanel();
				oSelectPanelDialog.PanelType = iPanelTypeID;
				oSelectPanelDialog.DisplayDialog();
				if(oSelectPanelDialog.DialogResult == DialogResult.OK)
				{
					sPanelID   = oSelectPanelDialog.PanelID;
					sPanelName = oSelectPanelDialog.PanelName;
                    // The PIF path is the database folder string joined directly to the selected
                    // file name, with no separator added.
                    sPifDatafile = CGlobalSettings.GetDataBaseFolder() + oSelectPanelDialog.PifDataFile;
					return 0;
				}
			}
			return  -1;
		}    
       
	}   

}
