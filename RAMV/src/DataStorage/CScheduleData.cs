/*
 * Holds one schedule entry: its ID, EntID, name, description, a start and an end time for each
 * weekday, a day-of-week byte and a single-slot flag. Instances come from Create or the public
 * constructor, which sets only the name and description to ClientConstants.EmptyString. The other
 * fields keep their type defaults (0, false, DateTime.MinValue) until LoadData or a setter changes
 * them. LoadData copies a column only when it is not DBNull, so null columns leave the current
 * value in place. Unlike the dealer classes, no change tracking is kept, and the setters simply
 * store the value.
 */
using System ;
using System.Data ;

using RAMV.RAMVTypeLib ;
namespace RAMV.DataStorage
{
	/// <summary>
	/// Summary description for CScheduleData.
	/// </summary>
	public class CScheduleData : IData
	{
		private int	 m_iScheduleID;
		private int  m_iEntID;
		private string m_sName;
		private string m_sDescription;
		/// <summary>
		/// Each weekday has a start and an end DateTime. On a new object, a weekday whose columns
		/// are null keeps DateTime.MinValue.
		/// </summary>
		private DateTime m_dtMondayStartTime;
		private DateTime m_dtTuesdayStartTime;
		private DateTime m_dtWednesdayStartTime;
		private DateTime m_dtThursdayStartTime;
		private DateTime m_dtFridayStartTime;
		private DateTime m_dtSaturdayStartTime;
		private DateTime m_dtSundayStartTime;
		private DateTime m_dtMondayEndTime;
		private DateTime m_dtTuesdayEndTime;
		private DateTime m_dtWednesdayEndTime;
		private DateTime m_dtThursdayEndTime;
		private DateTime m_dtFridayEndTime;
		private DateTime m_dtSaturdayEndTime;
		private DateTime m_dtSundayEndTime;
		/// <summary>
		/// Filled from the day-of-week column, so the stored value must fit a byte (0 to 255).
		/// </summary>
		private byte m_bDayOfWeek;
		private bool m_bSingleSlot;

 		/// <summary>
 		/// Public, unlike the dealer classes, so instances can be created with new as well as
 		/// through Create.
 		/// </summary>
 		public CScheduleData()
		{
			m_sName		= ClientConstants.EmptyString;
			m_sDescription = ClientConstants.EmptyString;
		}

		public static CScheduleData Create()
		{
			return new CScheduleData() ;
		}
 
		public string Name
		{
			get
			{
				return m_sName;
			}
			set
			{
				m_sName = value;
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
				m_sDescription = value;
			}
		}
		public int ScheduleID
		{
			get
			{
				return m_iScheduleID;
			}
			set
			{
				m_iScheduleID = value;
			}
		}
		public int EntID
		{
			get
			{
				return m_iEntID;
			}
			set
			{
				m_iEntID = value;
			}
		}
		public DateTime MondayStartTime
		{
			get
			{
				return m_dtMondayStartTime;
			}
			set
			{
				m_dtMondayStartTime = value;
			}
		}
		public DateTime TuesdayStartTime
		{
			get
			{
				return m_dtTuesdayStartTime;
			}
			set
			{
				m_dtTuesdayStartTime = value;
			}
		}
		public DateTime WednesdayStartTime
		{
			get
			{
				return m_dtWednesdayStartTime;
			}
			set
			{
				m_dtWednesdayStartTime = value;
			}
		}
		public DateTime ThursdayStartTime
		{
			get
			{
				return m_dtThursdayStartTime;
			}
			set
			{
				m_dtThursdayStartTime = value;
			}
		}
		public DateTime FridayStartTime
		{
			get
			{
				return m_dtFridayStartTime;
			}
			set
			{
				m_dtFridayStartTime = value;
			}
		}
		public DateTime SaturdayStartTime
		{
			get
			{
				return m_dtSaturdayStartTime;
			}
			set
			{
				m_dtSaturdayStartTime = value;
			}
		}
		public DateTime SundayStartTime
		{
			get
			{
				return m_dtSundayStartTime;
			}
			set
			{
				m_dtSundayStartTime = value;
			}
		}
		public DateTime MondayEndTime
		{
			get
			{
				return m_dtMondayEndTime;
			}
			set
			{
				m_dtMondayEndTime = value;
			}
		}
		public DateTime TuesdayEndTime
		{
			get
			{
				return m_dtTuesdayEndTime;
			}
			set
			{
				m_dtTuesdayEndTime = value;
			}
		}
		public DateTime WednesdayEndTime
		{
			get
			{
				return m_dtWednesdayEndTime;
			}
			set
			{
				m_dtWednesdayEndTime = value;
			}
		}
		public DateTime ThursdayEndTime
		{
			get
			{
				return m_dtThursdayEndTime;
			}
			set
			{
				m_dtThursdayEndTime = value;
			}
		}
		public DateTime FridayEndTime
		{
			get
			{
				return m_dtFridayEndTime;
			}
			set
			{
				m_dtFridayEndTime = value;
			}
		}
		public DateTime SaturdayEndTime
		{
			get
			{
				return m_dtSaturdayEndTime;
			}
			set
			{
				m_dtSaturdayEndTime = value;
			}
		}
		public DateTime SundayEndTime
		{
			get
			{
				return m_dtSundayEndTime;
			}
			set
			{
				m_dtSundayEndTime = value;
			}
		}
		public byte DayOfWeek
		{
			get
			{
				return m_bDayOfWeek;
			}
			set
			{
				m_bDayOfWeek = value;
			}
		}
		public bool SingleSlot
		{
			get
			{
				return m_bSingleSlot;
			}
			set
			{
				m_bSingleSlot = value;
			}
		}
		/// <summary>
		/// Read-only text form of SingleSlot, which returns either ClientConstants.TrueString or
		/// ClientConstants.FalseString.
		/// </summary>
		public string SingleSlotStr
		{
			get
			{
				if (m_bSingleSlot)
				{
					return ClientConstants.TrueString;
				}
				return ClientConstants.FalseString;
			}
		}

        /// <summary>
        /// Every column named here must exist in the row's table, or the DataRow indexer throws
        /// ArgumentException. Fields are filled one by one in the order below. A parse or cast
        /// failure part way through leaves the earlier fields already overwritten and the later
        /// ones unchanged.
        /// </summary>
        public void LoadData(DataRow oDataRow)
		{
			if (oDataRow[DBConstants.fnScheduleEntry_ScheduleID] != System.DBNull.Value)
			{
				// The value is converted to text and then parsed, so any column type whose text is
				// a valid int works. For example, 42 becomes "42" and then 42, while 3000000000
				// throws OverflowException.
				m_iScheduleID = int.Parse(oDataRow[DBConstants.fnScheduleEntry_ScheduleID].ToString());
			}
			// EntID is read from the column named by DBConstants.fnUser_EntID rather than from a
			// fnScheduleEntry constant.
			if (oDataRow[DBConstants.fnUser_EntID] != System.DBNull.Value)
			{
				m_iEntID = int.Parse(oDataRow[DBConstants.fnUser_EntID].ToString());
			}
			if (oDataRow[DBConstants.fnScheduleEntry_Name] != System.DBNull.Value)
			{
				m_sName = oDataRow[DBConstants.fnScheduleEntry_Name].ToString();
			}
			if (oDataRow[DBConstants.fnScheduleEntry_Description] != System.DBNull.Value)
			{
				m_sDescription = oDataRow[DBConstants.fnScheduleEntry_Description].ToString();
			}
			if (oDataRow[DBConstants.fnScheduleEntry_MondayStartTime] != System.DBNull.Value)
			{
				// This is a direct cast, so the column must already hold a DateTime or
				// InvalidCastException is thrown. The same holds for every weekday time below.
				m_dtMondayStartTime = (DateTime)oDataRow[DBConstants.fnScheduleEntry_MondayStartTime];
			}
			if (oDataRow[DBConstants.fnScheduleEntry_MondayEndTime] != System.DBNull.Value)
			{
				m_dtMondayEndTime = (DateTime)oDataRow[DBConstants.fnScheduleEntry_MondayEndTime];
			}
			if (oDataRow[DBConstants.fnScheduleEntry_TuesdayStartTime] != System.DBNull.Value)
			{
				m_dtTuesdayStartTime = (DateTime)oDataRow[DBConstants.fnScheduleEntry_TuesdayStartTime];
			}
			if (oDataRow[DBConstants.fnScheduleEntry_TuesdayEndTime] != System.DBNull.Value)
			{
				m_dtTuesdayEndTime = (DateTime)oDataRow[DBConstants.fnScheduleEntry_TuesdayEndTime];
			}
			if (oDataRow[DBConstants.fnScheduleEntry_WednesdayStartTime] != System.DBNull.Value)
			{
				m_dtWednesdayStartTime = (DateTime)oDataRow[DBConstants.fnScheduleEntry_WednesdayStartTime];
			}
			if (oDataRow[DBConstants.fnScheduleEntry_WednesdayEndTime] != System.DBNull.Value)
			{
				m_dtWednesdayEndTime = (DateTime)oDataRow[DBConstants.fnScheduleEntry_WednesdayEndTime];
			}
			if (oDataRow[DBConstants.fnScheduleEntry_ThursdayStartTime] != System.DBNull.Value)
			{
				m_dtThursdayStartTime = (DateTime)oDataRow[DBConstants.fnScheduleEntry_ThursdayStartTime];
			}
			if (oDataRow[DBConstants.fnScheduleEntry_ThursdayEndTime] != System.DBNull.Value)
			{
				m_dtThursdayEndTime = (DateTime)oDataRow[DBConstants.fnScheduleEntry_ThursdayEndTime];
			}
			if (oDataRow[DBConstants.fnScheduleEntry_FridayStartTime] != System.DBNull.Value)
			{
				m_dtFridayStartTime = (DateTime)oDataRow[DBConstants.fnScheduleEntry_FridayStartTime];
			}
			if (oDataRow[DBConstants.fnScheduleEntry_FridayEndTime] != System.DBNull.Value)
			{
				m_dtFridayEndTime = (DateTime)oDataRow[DBConstants.fnScheduleEntry_FridayEndTime];
			}
			if (oDataRow[DBConstants.fnScheduleEntry_SaturdayStartTime] != System.DBNull.Value)
			{
				m_dtSaturdayStartTime = (DateTime)oDataRow[DBConstants.fnScheduleEntry_SaturdayStartTime];
			}
			if (oDataRow[DBConstants.fnScheduleEntry_SaturdayEndTime] != System.DBNull.Value)
			{
				m_dtSaturdayEndTime = (DateTime)oDataRow[DBConstants.fnScheduleEntry_SaturdayEndTime];
			}
			if (oDataRow[DBConstants.fnScheduleEntry_SundayStartTime] != System.DBNull.Value)
			{
				m_dtSundayStartTime = (DateTime)oDataRow[DBConstants.fnScheduleEntry_SundayStartTime];
			}
			if (oDataRow[DBConstants.fnScheduleEntry_SundayEndTime] != System.DBNull.Value)
			{
				m_dtSundayEndTime = (DateTime)oDataRow[DBConstants.fnScheduleEntry_SundayEndTime];
			}
			if (oDataRow[DBConstants.fnScheduleEntry_DayOfWeek] != System.DBNull.Value)
			{
				// The text is parsed as a byte, so values outside 0 to 255 throw
				// OverflowException.
				m_bDayOfWeek = byte.Parse(oDataRow[DBConstants.fnScheduleEntry_DayOfWeek].ToString());
			}
			if (oDataRow[DBConstants.fnScheduleEntry_DayOfWeekTimeSlotFlag] != System.DBNull.Value)
			{
				// bool.Parse accepts only "True" or "False" text in any case, which is what a
				// boolean column's ToString yields. A numeric 1 or 0 throws FormatException.
				m_bSingleSlot = bool.Parse(oDataRow[DBConstants.fnScheduleEntry_DayOfWeekTimeSlotFlag].ToString());
			}
		}
    }
}
