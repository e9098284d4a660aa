/*
 * Builds the single activity list instance: it names the table, marks Delete, Filter and View as
 * supported, then fills the column list and picks the date format, in that order.
 */
using System.Collections;
using System.Windows.Forms;
using RAMV.ConfigurationSettings;
using RAMV.DataBaseManager;
using RAMV.ExceptionHandler;
using RAMV.GlobalSettings;
using RAMV.RAMVControls;
using RAMV.UTIL;

namespace RAMV
{
	public partial class CActivityList : CBaseList
	{
		#region Constructor

		private CActivityList()
		{
			sTableName = "Accact";
			m_bOperationsSupport = new bool[8];
			for(int i=0;i<m_bOperationsSupport.Length;i++)
			{
				m_bOperationsSupport[i] = false;
			}
			m_bOperationsSupport[(int)ToolBarItems.Delete] = true;
			m_bOperationsSupport[(int)ToolBarItems.Filter] = true;
			m_bOperationsSupport[(int)ToolBarItems.View] = true;
			// Must exist before Initialize, which appends to it.
			m_oListDetails = new ArrayList();
			Initialize();
			SETDateFormatter();
		}

		#endregion //Constructor
	}
}
