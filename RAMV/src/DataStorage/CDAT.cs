//------------------------------------------------------------
// <summary>
// CDAT.cs:
// Implementation of the Class CDAT
// This data object includes the programming data for a panel.
//</summary>
//------------------------------------------------------------
#region Using
using System;
using System.Data;
using RAMV.RAMVTypeLib;
#endregion

namespace RAMV.DataStorage
{
    /// <summary>
    /// Holds one panel's programming data as a string, keyed by the panel GUID; instances come from
    /// Create and are filled from a database row through LoadData.
    /// </summary>
    public class CDAT : IData
    {
        private String m_sPanelGUID;
        private String m_sData;

        /// <summary>
        /// Private, so Create is the only way to get an instance; both strings start empty rather
        /// than null.
        /// </summary>
        private CDAT()
        {
            m_sPanelGUID = String.Empty;
            m_sData = String.Empty;
        }

        public static CDAT Create()
        {
            return new CDAT();
        }

        public String PanelGUID
        {
            get { return m_sPanelGUID; }
            set { m_sPanelGUID = value; }
        }

        public String Data
        {
            get { return m_sData; }
            set { m_sData = value; }
        }

        public void LoadData(DataRow oDataRow)
        {
            // A DBNull column leaves its field as it was, which is the empty string on a fresh
            // object; other values are taken through ToString.
            if (oDataRow[FieldNames.FIELD_NAME_PANEL_ID] != System.DBNull.Value) { m_sPanelGUID = oDataRow[FieldNames.FIELD_NAME_PANEL_ID].ToString(); }
            if (oDataRow[FieldNames.FIELD_NAME_DATADB] != System.DBNull.Value) { m_sData = oDataRow[FieldNames.FIELD_NAME_DATADB].ToString(); }
        }
    }
}
