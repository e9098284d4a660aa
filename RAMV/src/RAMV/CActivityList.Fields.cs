/*
 * Holds the activity list's state: its filter text, SQL date format, singleton and shared resource
 * manager.
 */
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
		#region Variables
		
		/// <summary>
		/// Condition text built by Filter; TableData, the delete-all path and FilterString read it,
		/// and DefaultString means no filter.
		/// </summary>
		private string m_sFilterSQL = AppResources.DefaultString;
		private bool[] m_bOperationsSupport;
        private string DATE_FORMATTER = AppResources.ENUSDateFormat;
		private static CResourceManger m_oResourceManger;
		private static CActivityList sm_oActivityList;
		
		   
		#endregion //Variables
	}
}
