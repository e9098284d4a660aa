//-------------------------------------------------------------------------------
// <summary>
// CDatalock.cs:
// Implementation of the Class CDatalock
// An object to represent a Datalock and it's properties.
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
    /// Holds one datalock row (ID, type, value and name) and uses Dirty to track whether Type,
    /// Value or Name changed since the flag was last cleared.
    /// </summary>
    public class CDatalock : IData
    {
        private Int16 m_iID;               // mapped to field eID
        private Int16 m_iType;             // mapped to field eType
        private String m_sValue;           // mapped to field Value
        private String m_sName;            // mapped to field Name
        private Boolean bDirty;            // has the data been saved already
        private CResourceManger m_oResourceManager;
        /// <summary>
        /// Private, so instances come from Create; ID and Type start at -1 and the strings start
        /// empty, and these are the values a caller sees for any column LoadData finds null.
        /// </summary>
        private CDatalock()
        {
            m_oResourceManager = CResourceManger.GetInstance();
            m_iID = -1;
            m_iType = -1;
            m_sValue = CConstants.EMPTY_STRING;
            m_sName = CConstants.EMPTY_STRING;
            bDirty = false;
        }

        public static CDatalock Create()
        {
            return new CDatalock();
        }

        #region IData methods

        /// <summary>
        /// Writes the fields directly instead of going through the property setters, so loading a
        /// row never sets Dirty.
        /// </summary>
        public void LoadData(DataRow oDataRow)
        {
            // Int16.Parse on the column text throws FormatException for non-numeric text and
            // OverflowException for values outside -32768 to 32767.
            if (oDataRow[FieldNames.FIELD_NAME_DATALOCK_ID] != System.DBNull.Value)
                m_iID = Int16.Parse(oDataRow[FieldNames.FIELD_NAME_DATALOCK_ID].ToString());
            if (oDataRow[FieldNames.FIELD_NAME_DATALOCK_TYPE] != System.DBNull.Value)
                m_iType = Int16.Parse(oDataRow[FieldNames.FIELD_NAME_DATALOCK_TYPE].ToString());
            if (oDataRow[FieldNames.FIELD_NAME_VALUE] != System.DBNull.Value)
                m_sValue = oDataRow[FieldNames.FIELD_NAME_VALUE].ToString();
            if (oDataRow[FieldNames.FIELD_NAME_NAME] != System.DBNull.Value)
                m_sName = oDataRow[FieldNames.FIELD_NAME_NAME].ToString();
        }

        #endregion

        /// <summary>
        /// Setting ID does not change the dirty flag.
        /// </summary>
        public Int16 ID
        {
            set { m_iID = value; }
            get { return m_iID; }
        }

        public Int16 Type
        {
            // Assigning the current value does nothing, and only a real change marks the object
            // dirty: setting Type from 2 to 2 leaves Dirty as it was, while 2 to 3 sets it.
            set
            {
                if (m_iType != value)
                {
                    bDirty = true;
                    m_iType = value;
                }
            }
            get
            {
                return m_iType;
            }
        }

        public String Value
        {
            set
            {
                if (m_sValue != value)
                {
                    bDirty = true;
                    m_sValue = value;
                }
            }
            get
            {
                return m_sValue;
            }
        }

        public String Name
        {
            set
            {
                if (m_sName != value)
                {
                    bDirty = true;
                    m_sName = value;
                }
            }
            get
            {
                return m_sName;
            }
        }

        /// <summary>
        /// The public setter lets the owner clear the flag after saving; the class never resets it
        /// on its own.
        /// </summary>
        public Boolean Dirty
        {
            set { bDirty = value; }
            get { return bDirty; }
        }
    }
}
