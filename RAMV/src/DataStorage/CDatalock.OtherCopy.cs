/*
 * Holds one entry of id, type, value and name, which LoadData fills from a DataRow. ID is plain
 * get/set, while the Type, Value and Name setters mark the entry dirty only on a real change.
 * LoadData leaves Dirty as it was.
 */
using System;
using System.Data;
using RAMV.RAMVTypeLib;
using RAMV.ResourceHandler;

namespace RAMV.DataStorage
{
    public class CDatalock : IData
    {
        private short m_iID;
        private short m_iType;
        private string m_sValue;
        private string m_sName;
        private bool bDirty;
        private CResourceManger m_oResourceManager;

        /// <summary>
        /// Numeric fields start at -1 and strings start empty, and each keeps that value when its
        /// column is DBNull.
        /// </summary>
        private CDatalock()
        {
            m_oResourceManager = CResourceManger.GetInstance();
            m_iID = -1;
            m_iType = -1;
            m_sValue = string.Empty;
            m_sName = string.Empty;
            bDirty = false;
        }

        public static CDatalock Create()
        {
            return new CDatalock();
        }

        public void LoadData(DataRow oDataRow)
        {
            // ID comes from the type id column, and Type is parsed from the param value column.
            // Both go through Int16.Parse on the cell text, so 5 loads, 40000 throws
            // OverflowException and non-numeric text throws FormatException.
            if (oDataRow[Constants.COLUMN_TYPEID] != DBNull.Value)
            {
                m_iID = Int16.Parse(oDataRow[Constants.COLUMN_TYPEID].ToString());
            }
            if (oDataRow[Constants.COLUMN_PARAMVALUE] != DBNull.Value)
            {
                m_iType = Int16.Parse(oDataRow[Constants.COLUMN_PARAMVALUE].ToString());
            }
            if (oDataRow[Constants.COLUMN_VALUE] != DBNull.Value)
            {
                m_sValue = oDataRow[Constants.COLUMN_VALUE].ToString();
            }
            if (oDataRow[Constants.COLUMN_CODENAME] != DBNull.Value)
            {
                m_sName = oDataRow[Constants.COLUMN_CODENAME].ToString();
            }

        }

        /// <summary>
        /// Setting ID never marks the entry dirty.
        /// </summary>
        public short ID
        {
            get { return m_iID; }
            set { m_iID = value; }
        }

        public short Type
        {
            get { return m_iType; }
            set
            {
                if (m_iType != value)
                {
                    bDirty = true;
                    m_iType = value;
                }
            }
        }

        public string Value
        {
            get { return m_sValue; }
            set
            {
                if (m_sValue != value)
                {
                    bDirty = true;
                    m_sValue = value;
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
                    bDirty = true;
                    m_sName = value;
                }
            }
        }

        public bool Dirty
        {
            get { return bDirty; }
            set { bDirty = value; }
        }
    }
}
