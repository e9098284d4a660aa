//------------------------------------------------------------
// <summary>
// CHolidayData.cs:
// Implementation of the Class CHolidayData
// This table holds all holiday data.
//</summary>
//------------------------------------------------------------
#region Using
using System;
using RAMV.RAMVTypeLib;
using System.Data;
#endregion

namespace RAMV.DataStorage
{
    /// <summary>
    /// Holds one holiday row for an enterprise: its IDs, name, description, date and whether the
    /// holiday repeats every year.
    /// </summary>
    public class CHolidayData : IData
    {
        private Int32 m_iHolidayID;
        private Int32 m_iEntID;
        private String m_sName;
        private String m_sDescription;
        private DateTime m_dtDate;
        private Boolean m_bYearlyRecursion;

        /// <summary>
        /// Public constructor that initialises only the two strings, so HolidayID and EntID start
        /// at 0, Date at DateTime.MinValue and YearlyRecursion at false.
        /// </summary>
        public CHolidayData()
        {
            m_sDescription = CConstants.EMPTY_STRING;
            m_sName = CConstants.EMPTY_STRING;
        }

        public static CHolidayData Create()
        {
            return new CHolidayData();
        }

        public String Name
        {
            set { m_sName = value; }
            get { return m_sName; }
        }

        public String Description
        {
            set { m_sDescription = value; }
            get { return m_sDescription; }
        }

        public DateTime Date
        {
            set { m_dtDate = value; }
            get { return m_dtDate; }
        }

        public Boolean YearlyRecursion
        {
            set { m_bYearlyRecursion = value; }
            get { return m_bYearlyRecursion; }
        }

        /// <summary>
        /// Returns one of two resource key constants chosen by the flag; for example, true gives
        /// CResourceKeys.Yes and false gives CResourceKeys.No.
        /// </summary>
        public String YearlyRecursionStr
        {
            get
            {
                if (m_bYearlyRecursion)
                    return CResourceKeys.Yes;
                else
                    return CResourceKeys.No;
            }
        }

        public Int32 HolidayID
        {
            set { m_iHolidayID = value; }
            get { return m_iHolidayID; }
        }

        public Int32 EntID
        {
            set { m_iEntID = value; }
            get { return m_iEntID; }
        }


        /// <summary>
        /// A null column leaves its field unchanged; both integer IDs are parsed from the column
        /// text with Int32.Parse.
        /// </summary>
        public void LoadData(DataRow oDataRow)
        {
            if (oDataRow[FieldNames.FIELD_NAME_HOLIDAY_ID] != System.DBNull.Value) { m_iHolidayID = Int32.Parse(oDataRow[FieldNames.FIELD_NAME_HOLIDAY_ID].ToString()); }
            if (oDataRow[FieldNames.FIELD_NAME_EnterpriseID] != System.DBNull.Value) { m_iEntID = Int32.Parse(oDataRow[FieldNames.FIELD_NAME_EnterpriseID].ToString()); }
            if (oDataRow[FieldNames.FIELD_NAME_NAME] != System.DBNull.Value) { m_sName = oDataRow[FieldNames.FIELD_NAME_NAME].ToString(); }
            if (oDataRow[FieldNames.FIELD_NAME_DESCRIPTION] != System.DBNull.Value) { m_sDescription = oDataRow[FieldNames.FIELD_NAME_DESCRIPTION].ToString(); }
            // The date column must already hold a DateTime because it is unboxed directly.
            if (oDataRow[FieldNames.FIELD_NAME_DATE] != System.DBNull.Value) { m_dtDate = (DateTime)oDataRow[FieldNames.FIELD_NAME_DATE]; }
            // Boolean.Parse on the text accepts True or False in any letter case, which is what a
            // boolean column produces; text such as 1 throws FormatException.
            if (oDataRow[FieldNames.FIELD_NAME_YEARLY_RECURSION] != System.DBNull.Value) { m_bYearlyRecursion = Boolean.Parse(oDataRow[FieldNames.FIELD_NAME_YEARLY_RECURSION].ToString()); }
        }
    }
}
