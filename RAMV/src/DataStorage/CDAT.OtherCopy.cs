/*
 * Pairs a panel GUID with a text blob of panel data, which LoadData fills from a DataRow. Both
 * fields start empty and keep that value when their column is DBNull. The properties are plain
 * get/set.
 */
using System;
using System.Data;
using RAMV.RAMVTypeLib;
using RAMV.ResourceHandler;

namespace RAMV.DataStorage
{
    public class CDAT : IData
    {
        private string m_sPanelGUID;
        private string m_sData;

        private CDAT()
        {
            m_sPanelGUID = string.Empty;
            m_sData = string.Empty;
        }

        public static CDAT Create()
        {
            return new CDAT();
        }

        public string PanelGUID
        {
            get { return m_sPanelGUID; }
            set { m_sPanelGUID = value; }
        }

        public string Data
        {
            get { return m_sData; }
            set { m_sData = value; }
        }

        public void LoadData(DataRow oDataRow)
        {

            // The panel GUID is taken from the activity id column, so the source row must carry
            // the GUID under that name.
            if (oDataRow[Constants.COLUMN_ACTIVITYID] != DBNull.Value)
            {
                m_sPanelGUID = oDataRow[Constants.COLUMN_ACTIVITYID].ToString();
            }

            if (oDataRow[Constants.COLUMN_PANELDATA] != DBNull.Value)
            {
                m_sData = oDataRow[Constants.COLUMN_PANELDATA].ToString();
            }
        }

    }
}
