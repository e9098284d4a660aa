//-------------------------------------------------------------------------------
// <summary>
// CHistoryData.cs:
// Implementation of the Class CHistoryData
// This table holds all operator nand add/delete changesmade.
//</summary>
//-------------------------------------------------------------------------------
#region Using
using System;
using System.Data;
using RAMV.RAMVTypeLib;
#endregion

namespace RAMV.DataStorage
{
    /// <summary>
    /// Holds one history event row (event ID and name, event and creation dates, event time, panel,
    /// account, area and details); Dirty always reports false.
    /// </summary>
    public class CHistoryData : IData
    {
        private String m_sHistoryID;
        private Int64 m_lEventID;
        private DateTime m_sEventDate;
        private String m_sEventTime;
        private String m_sPanelGUID;
        private String m_sAccountNum;
        private String m_sAreaNum;
        private String m_sDetails;
        private DateTime m_sCreateDate;
        private String m_sEventName;
        private String m_sPanelName;
        private Int32 m_iPanelType;

        /// <summary>
        /// HistoryID is left null and both dates are left at DateTime.MinValue, while the other
        /// strings start empty and the numbers start at zero; these are the values left behind by
        /// any null column.
        /// </summary>
        private CHistoryData()
        {
            m_sPanelName = CConstants.EMPTY_STRING;
            m_lEventID = 0;
            m_sEventTime = CConstants.EMPTY_STRING;
            m_sPanelGUID = CConstants.EMPTY_STRING;
            m_sAccountNum = CConstants.EMPTY_STRING;
            m_sAreaNum = CConstants.EMPTY_STRING;
            m_sDetails = CConstants.EMPTY_STRING;
            m_sEventName = CConstants.EMPTY_STRING;
            m_sPanelName = CConstants.EMPTY_STRING;
            m_iPanelType = 0;
        }

        /// <summary>
        /// Always returns false, so this object never reports unsaved changes, whatever setters
        /// were called.
        /// </summary>
        public bool Dirty
        {
            get { return false; }
        }

        public static CHistoryData Create()
        {
            return new CHistoryData();
        }

        /// <summary>
        /// Each column is copied only when it is not DBNull, so a null column keeps the constructor
        /// default.
        /// </summary>
        public void LoadData(DataRow oDataRow)
        {
            if (oDataRow[FieldNames.FIELD_NAME_HISTORY_ID] != System.DBNull.Value) { m_sHistoryID = oDataRow[FieldNames.FIELD_NAME_HISTORY_ID].ToString(); }
            // The event ID is parsed from text as Int64, so identifiers beyond the Int32 range
            // fit, and non-numeric text throws FormatException.
            if (oDataRow[FieldNames.FIELD_NAME_EVENT_ID] != System.DBNull.Value) { m_lEventID = Int64.Parse(oDataRow[FieldNames.FIELD_NAME_EVENT_ID].ToString()); }
            // Both date columns are unboxed directly, so each must already hold a DateTime or an
            // InvalidCastException is thrown.
            if (oDataRow[FieldNames.FIELD_NAME_EVENT_DATE] != System.DBNull.Value) { m_sEventDate = (DateTime)oDataRow[FieldNames.FIELD_NAME_EVENT_DATE]; }
            // The event time is kept as text, separate from the event date, and is converted with
            // ToString whatever the column type.
            if (oDataRow[FieldNames.FIELD_NAME_EVENT_TIME] != System.DBNull.Value) { m_sEventTime = oDataRow[FieldNames.FIELD_NAME_EVENT_TIME].ToString(); }
            if (oDataRow[FieldNames.FIELD_NAME_PANEL_ID] != System.DBNull.Value) { m_sPanelGUID = oDataRow[FieldNames.FIELD_NAME_PANEL_ID].ToString(); }
            if (oDataRow[FieldNames.FIELD_NAME_ACCOUNT_NUM] != System.DBNull.Value) { m_sAccountNum = oDataRow[FieldNames.FIELD_NAME_ACCOUNT_NUM].ToString(); }
            if (oDataRow[FieldNames.FIELD_NAME_AREA_NUM] != System.DBNull.Value) { m_sAreaNum = oDataRow[FieldNames.FIELD_NAME_AREA_NUM].ToString(); }
            if (oDataRow[FieldNames.FIELD_NAME_DETAILS] != System.DBNull.Value) { m_sDetails = oDataRow[FieldNames.FIELD_NAME_DETAILS].ToString(); }
            if (oDataRow[FieldNames.FIELD_NAME_CREATE_DATE] != System.DBNull.Value) { m_sCreateDate = (DateTime)oDataRow[FieldNames.FIELD_NAME_CREATE_DATE]; }
            if (oDataRow[FieldNames.FIELD_NAME_EVENT_NAME] != System.DBNull.Value) { m_sEventName = oDataRow[FieldNames.FIELD_NAME_EVENT_NAME].ToString(); }
            if (oDataRow[FieldNames.FIELD_NAME_PANEL_NAME] != System.DBNull.Value) { m_sPanelName = oDataRow[FieldNames.FIELD_NAME_PANEL_NAME].ToString(); }
            // The panel type is parsed from the column text with Int32.Parse, and this is the only
            // place it is assigned.
            if (oDataRow[FieldNames.FIELD_NAME_PANEL_TYPE] != System.DBNull.Value) { m_iPanelType = Int32.Parse(oDataRow[FieldNames.FIELD_NAME_PANEL_TYPE].ToString()); }
        }

        /// <summary>
        /// Null until a row with a history ID is loaded or a value is set.
        /// </summary>
        public String HistoryID
        {
            set { m_sHistoryID = value; }
            get { return m_sHistoryID; }
        }

        public Int64 EventID
        {
            set { m_lEventID = value; }
            get { return m_lEventID; }
        }

        public DateTime EventDate
        {
            set { m_sEventDate = value; }
            get { return m_sEventDate; }
        }

        public String EventTime
        {
            set { m_sEventTime = value; }
            get { return m_sEventTime; }
        }

        public String PanelGUID
        {
            set { m_sPanelGUID = value; }
            get { return m_sPanelGUID; }
        }

        public String AccountNum
        {
            set { m_sAccountNum = value; }
            get { return m_sAccountNum; }
        }

        public String AreaNum
        {
            set { m_sAreaNum = value; }
            get { return m_sAreaNum; }
        }

        public String Details
        {
            set { m_sDetails = value; }
            get { return m_sDetails; }
        }

        public DateTime CreateDate
        {
            set { m_sCreateDate = value; }
            get { return m_sCreateDate; }
        }

        public String EventName
        {
            set { m_sEventName = value; }
            get { return m_sEventName; }
        }

        public String PanelName
        {
            set { m_sPanelName = value; }
            get { return m_sPanelName; }
        }

        /// <summary>
        /// Has no setter, so LoadData is the only way to change the panel type, and it stays 0 for
        /// a null column.
        /// </summary>
        public Int32 PanelType
        {
            get { return m_iPanelType; }
        }
    }
}
