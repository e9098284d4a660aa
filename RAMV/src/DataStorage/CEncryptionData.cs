//-------------------------------------------------------------------------------
// <summary>
// CEncryptionData.cs:
// Implementation of the Class CEncryptionData
// An object to represent an encryption key and it's properties.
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
    /// Holds one encryption key row with its ID, key value, name and key size, and raises a Dirty
    /// flag when Value or Name changes.
    /// </summary>
    public class CEncryptionData : IData
    {
        private Int16 m_iID;               // mapped to field eID
        private String m_sValue;           // mapped to field Value
        private String m_sName;            // mapped to field Name
        private bool m_bDirty;             // has the data been saved already
        private int m_keySize;

        /// <summary>
        /// Key size defaults to 128 and ID to -1 until a row or setter supplies them.
        /// </summary>
        private CEncryptionData()
        {
            m_iID = -1;
            m_sValue = CConstants.EMPTY_STRING;
            m_sName = CConstants.EMPTY_STRING;
            m_keySize = 128;
            m_bDirty = false;
        }

        public static CEncryptionData Create()
        {
            return new CEncryptionData();
        }

        #region IData methods

        /// <summary>
        /// Writes the fields directly, so loading never raises Dirty, and each null column keeps
        /// its constructor default.
        /// </summary>
        public void LoadData(DataRow oDataRow)
        {
            // The ID is read from the datalock ID column and parsed from its text as Int16, which
            // throws for text outside that range.
            if (oDataRow[FieldNames.FIELD_NAME_DATALOCK_ID] != System.DBNull.Value)
                m_iID = Int16.Parse(oDataRow[FieldNames.FIELD_NAME_DATALOCK_ID].ToString());
            if (oDataRow[FieldNames.FIELD_NAME_VALUE] != System.DBNull.Value)
                m_sValue = oDataRow[FieldNames.FIELD_NAME_VALUE].ToString();
            // This is a direct cast, so a Name column holding anything other than a string throws
            // InvalidCastException instead of being converted.
            if (oDataRow[FieldNames.FIELD_NAME_NAME] != System.DBNull.Value)
                m_sName = (String)oDataRow[FieldNames.FIELD_NAME_NAME];
            // Convert.ToInt32 accepts any numeric column type, for example a 256 stored as a
            // 64-bit integer.
            if (oDataRow[FieldNames.FIELD_NAME_KEYSIZE] != System.DBNull.Value)
                m_keySize = Convert.ToInt32(oDataRow[FieldNames.FIELD_NAME_KEYSIZE]);
        }

        #endregion

        /// <summary>
        /// Read-only, so only LoadData can change the ID after construction.
        /// </summary>
        public Int16 ID
        {
            get { return m_iID; }
        }

        public String Value
        {
            set
            {
                if (m_sValue != value)
                {
                    m_bDirty = true;
                    m_sValue = value;
                }
            }
            get
            {
                return m_sValue;
            }
        }

        //CSP-313
        public int KeySize
        {
            // Unlike a change to Value or Name, a change to the key size does not set the dirty
            // flag.
            set
            {
                if (m_keySize != value)
                {
                    m_keySize = value;
                }
            }
            get
            {
                return m_keySize;
            }
        }

        public String Name
        {
            set
            {
                if (m_sName != value)
                {
                    m_bDirty = true;
                    m_sName = value;
                }
            }
            get
            {
                return m_sName;
            }
        }

        public Boolean Dirty
        {
            set { m_bDirty = value; }
            get { return m_bDirty; }
        }
    }
}
