/*
 * Holds one time window: a GUID string, name, description, start and end times, type, status and a
 * day-of-week byte. Any setter that receives a different value raises Dirty. Create runs the
 * private constructor, which sets empty text, type 0, status 1 and day 0, while the field
 * initializers set start and end to 1 January 2000 at midnight. LoadData overwrites only the
 * columns that are not DBNull and writes the fields directly, so it never changes Dirty.
 */
using System ;
using System.Data ;

using RAMV.RAMVTypeLib ;
namespace RAMV.DataStorage
{
	/// <summary>
	/// Summary description for CTimeWindowData.
	/// </summary>
	public class CTimeWindowData : IData
	{
		//Variables
		private string m_sID;
		private string m_sWindowName;
        private string m_sDescription;
		/// <summary>
		/// A window without loaded times reports 1 January 2000 at 00:00, not DateTime.MinValue.
		/// </summary>
		private DateTime m_dtStartTime = new DateTime(2000,1,1);
        private DateTime m_dtEndTime = new DateTime(2000, 1, 1);
		private short m_iType;
		private short m_iStatus;
		private byte m_iDayOfWeek;

		/// <summary>
		/// False by default. Only the value setters raise it, and only the Dirty setter can lower
		/// it.
		/// </summary>
		private bool m_bDirty;

		//****
		// Class Methods
		//****
		private CTimeWindowData()
		{
			m_sID = ClientConstants.EmptyString;
			m_sWindowName = ClientConstants.EmptyString;
			m_sDescription = ClientConstants.EmptyString;
			m_iType = 0;
			m_iStatus = 1;
            m_iDayOfWeek = 0x0;
        }

		public static CTimeWindowData Create()
		{
			return new CTimeWindowData() ;
		}

		public void LoadData(DataRow oDataRow)
		{

            if (oDataRow[DBConstants.fnTimeWindow_ID] != System.DBNull.Value)
            {
                m_sID = oDataRow[DBConstants.fnTimeWindow_ID].ToString();
            }
			if (oDataRow[DBConstants.fnTimeWindow_Name] != System.DBNull.Value)
			{
				// The name and description are cast straight to string, so the column must hold a
				// string. The ID instead goes through ToString and accepts any column type.
				m_sWindowName = (string)oDataRow[DBConstants.fnTimeWindow_Name];
			}
            if (oDataRow[DBConstants.fnTimeWindow_Desc] != System.DBNull.Value)
			{
				m_sDescription = (string)oDataRow[DBConstants.fnTimeWindow_Desc];
			}
			if (oDataRow[DBConstants.fnTimeWindow_StartTime] != System.DBNull.Value)
			{
				m_dtStartTime = (DateTime)oDataRow[DBConstants.fnTimeWindow_StartTime];
			}
			if (oDataRow[DBConstants.fnTimeWindow_EndTime] != System.DBNull.Value)
			{
				m_dtEndTime = (DateTime)oDataRow[DBConstants.fnTimeWindow_EndTime];
			}
			if (oDataRow[DBConstants.fnTimeWindow_Type] != System.DBNull.Value)
			{
				m_iType = short.Parse(oDataRow[DBConstants.fnTimeWindow_Type].ToString());
			}
            if (oDataRow[DBConstants.fnTimeWindow_Status] != System.DBNull.Value)
			{
				m_iStatus = short.Parse(oDataRow[DBConstants.fnTimeWindow_Status].ToString());
			}
            // The day of week comes from the column named by the schedule-entry constant and must
            // parse as a byte (0 to 255).
            if (oDataRow[DBConstants.fnScheduleEntry_DayOfWeek] != System.DBNull.Value)
			{
                m_iDayOfWeek = byte.Parse(oDataRow[DBConstants.fnScheduleEntry_DayOfWeek].ToString());
			}
		}

		public string GUID
		{
			get
			{
				return m_sID;
			}
			set
			{
				if (m_sID != value )
				{
					m_bDirty = true;
					m_sID = value ;
				}
			}
		}
		public string WindowName
		{
			get
			{
				return m_sWindowName;
			}
			set
			{
				if (m_sWindowName != value)
				{
					m_bDirty = true;
					m_sWindowName = value;
				}
			}
		}
		public bool Dirty
		{
			get
			{
				return m_bDirty;
			}
			set
			{
				m_bDirty = value;
			}
		}
		public string Description
		{
			get
			{
				return m_sDescription;
			}
			set
			{
				if (m_sDescription != value)
				{
					m_bDirty = true;
					m_sDescription = value;
				}
			}
		}
		public DateTime StartTime
		{
			get
			{
				return m_dtStartTime;
			}
			set
			{
				// DateTime != compares ticks only, so a value that differs just in Kind does not
				// set Dirty.
				if (m_dtStartTime != value)
				{
					m_bDirty = true;
					m_dtStartTime = value;
				}
			}
		}
		public DateTime EndTime
		{
			get
			{
				return m_dtEndTime;
			}
			set
			{
				if (m_dtEndTime != value)
				{
					m_bDirty = true;
					m_dtEndTime = value;
				}
			}
		}
		public short Type
		{
			get
			{
				return m_iType;
			}
			set
			{
				if (m_iType != value)
				{
					m_bDirty = true;
					m_iType = value;
				}
			}
		}
		public short Status
		{
			get
			{
				return m_iStatus;
			}
			set
			{
				if (m_iStatus != value)
				{
					m_bDirty = true;
					m_iStatus = value;
				}
			}
		}
		public byte DayOfWeek
		{
			get
			{
				return m_iDayOfWeek;
			}
			set
			{
				if (m_iDayOfWeek != value)
				{
					m_bDirty = true;
					m_iDayOfWeek = value;
				}
			}
		}
    }
}
