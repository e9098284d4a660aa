/*
 * Carries one activity log entry: its id, creation time, type id, category, group and details,
 * plus the panel name, account number and panel type it relates to. Instances come only from
 * Create, because the constructor is private. LoadData then overwrites each field whose column is
 * not DBNull. All properties are plain get/set with no change tracking.
 */
using System;
using System.Data;
using RAMV.RAMVTypeLib;
using RAMV.ResourceHandler;

namespace RAMV.DataStorage
{
    public class CActivityData : IData
    {
        private string m_sActivityID;
        private DateTime m_sCreateDate;
        private short m_iID;       
        private string m_sCategory;
        private string m_sGroup;
        private string m_sDetails;
        private string m_sPanelName;
        private string m_sAccountNum;
        private string m_sPanelType;

        /// <summary>
        /// CreateDate defaults to the local time of construction. An entry whose create-date column
        /// is null therefore reports when the object was built, not when the activity happened.
        /// </summary>
        private CActivityData()
        {
            m_sActivityID = string.Empty;
            m_sCreateDate = DateTime.Now;
            m_iID = 0;
            m_sCategory = string.Empty;
            m_sGroup = string.Empty;
            m_sDetails = string.Empty;
            m_sPanelName = string.Empty;
            m_sAccountNum = string.Empty;
            m_sPanelType = string.Empty;
        }

        public static CActivityData Create()
        {
            return new CActivityData();
        }

        /// <summary>
        /// Every listed column must exist in the row. The create date must already be a DateTime,
        /// and details, panel name, account number and panel type must be strings, or their direct
        /// casts throw InvalidCastException. The id, category and group columns go through ToString
        /// and accept any cell type.
        /// </summary>
        public void LoadData( DataRow oDataRow )
        {
            if ( oDataRow[ Constants.COLUMN_ACTIVITYID ] != DBNull.Value )
            {
                m_sActivityID = oDataRow[ Constants.COLUMN_ACTIVITYID ].ToString();
            }

            if ( oDataRow[ Constants.COLUMN_CREATEDATE ] != DBNull.Value)
            {	
                m_sCreateDate = (DateTime) oDataRow[ Constants.COLUMN_CREATEDATE ];
            }

            if ( oDataRow[ Constants.COLUMN_TYPEID ] != DBNull.Value )
            {	
                // The type id is parsed from its text into a short. A value such as 42 loads, but
                // anything outside -32768 to 32767 throws OverflowException.
                m_iID = Int16.Parse( oDataRow[ Constants.COLUMN_TYPEID ].ToString() );
            }

            if ( oDataRow[ Constants.COLUMN_CATEGORY ] != DBNull.Value )
            {
                m_sCategory = oDataRow[ Constants.COLUMN_CATEGORY ].ToString();
            }

            if ( oDataRow[ Constants.COLUMN_GROUP ] != DBNull.Value )
            {
                m_sGroup = oDataRow[ Constants.COLUMN_GROUP ].ToString();
            }

            if ( oDataRow[ Constants.COLUMN_DETAILS ] != DBNull.Value )
            {
                m_sDetails = ( string ) oDataRow[ Constants.COLUMN_DETAILS ];
            }

            if ( oDataRow[ Constants.COLUMN_PANELNAME ] != DBNull.Value )
            {
                m_sPanelName = ( string ) oDataRow[ Constants.COLUMN_PANELNAME ];
            }

            if ( oDataRow[ Constants.COLUMN_CUSTNUM ] != DBNull.Value )
            {
                m_sAccountNum = ( string ) oDataRow[ Constants.COLUMN_CUSTNUM ];
            }

            if ( oDataRow[ Constants.COLUMN_PANELTYPE ] != DBNull.Value )
            {
                m_sPanelType = ( string ) oDataRow[ Constants.COLUMN_PANELTYPE ];
            }
        }

        /// <summary>
        /// Returns the activity id read from the activity id column, kept as text.
        /// </summary>
        public string GUID
        {
            get { return m_sActivityID; }
            set { m_sActivityID = value; }
        }
        
        
        public short ActivityTypeID
        {
            get { return m_iID; }
            set { m_iID = value; }
        }

         public DateTime CreateDate
        {
            get { return m_sCreateDate; }
            set { m_sCreateDate = value; }
        }

        public string Category
        {
            get { return m_sCategory; }
            set { m_sCategory = value; }
        }

        public string Group
        {
            get { return m_sGroup; }
            set { m_sGroup = value; }
        }

        public string Details
        {
            get { return m_sDetails; }
            set { m_sDetails = value; }
        }
        public string PanelName
        {
            get { return m_sPanelName; }
            set { m_sPanelName = value; }
        }
        public string AccountNum
        {
            get { return m_sAccountNum; }
            set { m_sAccountNum = value; }
        }
        public string PanelType
        {
            get { return m_sPanelType; }
            set { m_sPanelType = value; }
        }
    }
}
