/*
 * Reads a version string from the VERSION column of a DataRow. If that column is DBNull, VersionNo
 * keeps the CONST default.
 */
using System;
using System.Data;

using RAMV.RAMVTypeLib;

namespace RAMV.DataStorage
{
    public class CVersionData : IData
    {
        private string m_sVersionNo;

        private CVersionData()
        {
            m_sVersionNo	= CONST.Default.String;
        }

        public static CVersionData Create()
        {
            return new CVersionData();
        }

        public void LoadData(DataRow oDataRow)
        {
            if (oDataRow[CDBData.VERSION] != DBNull.Value)
            {
                m_sVersionNo = oDataRow[CDBData.VERSION].ToString();
            }
        }

        /// <summary>
        /// This property has no setter, so after Create only LoadData can change the version.
        /// </summary>
        public string VersionNo
        {
            get { return m_sVersionNo; }

        }
     
    }

}
