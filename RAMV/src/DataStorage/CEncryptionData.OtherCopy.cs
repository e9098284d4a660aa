/*
 * Holds one named encryption setting: id, value, name and key size, which LoadData fills from a
 * DataRow. ID has no setter, so only LoadData changes it. The Value and Name setters mark the
 * setting dirty on a real change, while KeySize changes without touching Dirty.
 */
using System;
using System.Data;
using RAMV.RAMVTypeLib;
using RAMV.ResourceHandler;

namespace RAMV.DataStorage
{
    public class CEncryptionData : IData
    {
        private short m_iID;
        private string m_sValue;
        private string m_sName;
        private bool m_bDirty;
        private int m_keySize;

        /// <summary>
        /// The key size defaults to 128 and keeps that value when the key size column is DBNull;
        /// the id starts at -1.
        /// </summary>
        private CEncryptionData()
        {
            m_iID = -1;
            m_sValue = string.Empty;
            m_sName = string.Empty;
            m_keySize = 128;
            m_bDirty = false;
        }

        public static CEncryptionData Create()
        {
            return new CEncryptionData();
        }

        /// <summary>
        /// The code name column is cast straight to string, so it must hold a string or the cast
        /// throws InvalidCastException. The key size goes through Convert.ToInt32 and accepts a
        /// numeric cell or numeric text, such as 256 or "256".
        /// </summary>
        public void LoadData(DataRow oDataRow)
        {
            if (oDataRow[Constants.COLUMN_TYPEID] != DBNull.Value)
            {
                m_iID = Int16.Parse(oDataRow[Constants.COLUMN_TYPEID].ToString());
            }
            if (oDataRow[Constants.COLUMN_VALUE] != DBNull.Value)
            {
                m_sValue = oDataRow[Constants.COLUMN_VALUE].ToString();
            }
            if (oDataRow[Constants.COLUMN_CODENAME] != DBNull.Value)
            {
                m_sName = (string)oDataRow[Constants.COLUMN_CODENAME];
            }
            if (oDataRow[Constants.COLUMN_KEYSIZE] != DBNull.Value)
            {
                this.m_keySize = Convert.ToInt32(oDataRow[Constants.COLUMN_KEYSIZE]);
            }

        }

        public short ID
        {
            get { return m_iID; }
        }

        public string Value
        {
            get { return m_sValue; }
            set
            {
                if (m_sValue != value)
                {
                    m_bDirty = true;
                    m_sValue = value;
                }
            }
        }

        /// <summary>
        /// A changed key size is stored, but Dirty stays as it was, so Dirty alone does not reveal
        /// a key size change.
        /// </summary>
        public int KeySize
        {
            get { return m_keySize; }
            set
            {
                if (m_keySize != value)
                {
                    m_keySize = value;
                }
            }
        }

        public string Name
        {
            get { return m_sName; }
            set
            {
                if (m_sName != value)
                {
                    m_bDirty = true;
                    m_sName = value;
                }
            }
        }

        public bool Dirty
        {
            get { return m_bDirty; }
            set { m_bDirty = value; }
        }
    }
}
