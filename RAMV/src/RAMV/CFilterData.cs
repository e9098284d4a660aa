using System;
using System.Collections;

namespace RAMV
{
	/// <summary>
	/// Summary description for CFilterData.
	/// This class stores the Filter settings used to filter the events.
	/// </summary>
	[Serializable]
	public class CFilterData
	{
		/// <summary>
		/// Null until set, since the constructor never creates it, so callers must check before
		/// reading.
		/// </summary>
		private ArrayList m_oEventGroups;//array list containing the selected event groups
		private DateTime m_dtDateStart;//The dates from which the events need to be filtered
		/// <summary>
		/// This initial value is always overwritten by the constructor; it only matters if the
		/// constructor is bypassed.
		/// </summary>
		private DateTime m_dtDateEnd = System.DateTime.Now;
		/// <summary>
		/// Defaults to false, so a new filter is off until this is set.
		/// </summary>
		private bool m_bIsFileterON;// To determine if the filter is actually applied to the events.
		private String m_sAcctNo = String.Empty;
		private String m_sAreaNo = String.Empty;
		private String m_sDetails = String.Empty;

		private String m_sPanelName = String.Empty;
		private String m_sPanelGUID = String.Empty;
		private String m_sPanelType = String.Empty;
		public CFilterData()
		{
			// DateTime.Parse uses the current culture, so "1/1/1900" reads as month/day or
			// day/month depending on locale; both give January 1 here, but other dates would not.
			m_dtDateStart = System.DateTime.Parse("1/1/1900" + " 12:00:00 AM");
			// The end default is noon, not midnight, so events later than 12:00 PM on that last
			// day fall outside the range.
			m_dtDateEnd = System.DateTime.Parse("1/1/2039 12:00:00 PM");			
		}
		//Properties to access the Class variables
		public ArrayList EventGroups
		{
			get
			{
				return m_oEventGroups;
			}
			set
			{
				m_oEventGroups = value;
			}
		}
		public DateTime DateStart
		{
			get
			{
				return m_dtDateStart;
			}
			set
			{
				m_dtDateStart = value;
			}
		}
		public DateTime DateEnd
		{
			get
			{
				return m_dtDateEnd;
			}
			set
			{
				m_dtDateEnd = value;
			}
		}
		public string AcctNo
		{
			get 
			{
				return m_sAcctNo;}
			set 
			{
				m_sAcctNo = value;
			}
		}

		public string AreaNo
		{
			get 
			{
				return m_sAreaNo;}
			set 
			{
				m_sAreaNo = value;
			}
		}

		public string Details
		{
			get 
			{
				return m_sDetails;
			}
			set 
			{
				m_sDetails = value;
			}
		}

		public string PanelName
		{
			get 
			{
				return m_sPanelName;
			}
			set 
			{
				m_sPanelName = value;
			}
		}

		public string PanelGUID
		{
			get 
			{
				return m_sPanelGUID;
			}
			set 
			{
				m_sPanelGUID = value;
			}
		}

		public string PanelType
		{
			get 
			{
				return m_sPanelType;
			}
			set 
			{
				m_sPanelType = value;
			}
		}
		public bool IsFileterON
		{
			get 
			{
				return m_bIsFileterON;
			}
			set 
			{
				m_bIsFileterON = value;
			}
		}
	}
}
