/*
 * Holds a user group record: group ID, EntID, name, description and an integer authority value.
 * LoadData copies each non-DBNull column of a DataRow into its field, and the properties get and
 * set the fields directly with no change tracking.
 */
using System;
using System.Data;

using RAMV.RAMVTypeLib;

namespace RAMV.DataStorage
{
    public class CUserGroupData : IData
    {
        private int m_iUserGroupID;
        private int m_iEntID;
        private string m_sName;
        private string m_sDescription;
        private int m_iAuthority;

        /// <summary>
        /// Nothing is initialised here, so Name and Description are null and the three integers are
        /// zero until set or loaded. Unlike CUserData, the strings get no CONST default.
        /// </summary>
        public CUserGroupData()
        {
        }

        public static CUserGroupData Create()
        {
            return new CUserGroupData();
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

        public int Authority
        {
            get
            {
                return m_iAuthority;
            }
            set
            {
                m_iAuthority = value;
            }
        }

        public int UserGroupID
        {
            get
            {
                return m_iUserGroupID;
            }
            set
            {
                m_iUserGroupID = value;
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

        public void LoadData(DataRow oDataRow)
        {
            // A DBNull column is skipped and the field keeps its current value. Loading a second
            // row into the same object can therefore mix values from both rows.
            if (oDataRow[CDBData.USERGROUP_ID] != DBNull.Value)
            {
                // int.Parse on the column's text throws FormatException if it is not an integer,
                // and a missing column makes the row indexer throw. Either one stops the load part
                // way through.
                m_iUserGroupID = int.Parse(oDataRow[CDBData.USERGROUP_ID].ToString());
            }

            if (oDataRow[CDBData.ENTID] != DBNull.Value)
            {
                m_iEntID = int.Parse(oDataRow[CDBData.ENTID].ToString());
            }

            if (oDataRow[CDBData.NAME_COLUMN] != DBNull.Value)
            {
                m_sName = oDataRow[CDBData.NAME_COLUMN].ToString();
            }

            if (oDataRow[CDBData.DESC_COLUMN] != DBNull.Value)
            {
                m_sDescription = oDataRow[CDBData.DESC_COLUMN].ToString();
            }

            if (oDataRow[CDBData.AUTHORITY] != DBNull.Value)
            {
                // Authority is kept as a raw integer, and nothing here maps it or limits its
                // range.
                m_iAuthority = int.Parse(oDataRow[CDBData.AUTHORITY].ToString());
            }
        }
    }
}
