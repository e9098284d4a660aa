//------------------------------------------------------------
// <summary>
// CLockPanel.cs:
// Implementation of the Class CLockPanel
// This data object holds the operator that has locked a panel.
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
    /// Pairs a panel GUID with the GUID of the operator that holds the lock on it.
    /// </summary>
    public class CLockPanel : IData
    {
        private String m_sPanelGUID;
        private String m_sOperatorGUID;

        /// <summary>
        /// Both GUIDs start empty, so after loading a row with nulls they read as empty strings,
        /// not null.
        /// </summary>
        private CLockPanel()
        {
            m_sPanelGUID = string.Empty;
            m_sOperatorGUID = string.Empty;
        }

        public static CLockPanel Create()
        {
            return new CLockPanel();
        }

        public String PanelGUID
        {
            get { return m_sPanelGUID; }
            set { m_sPanelGUID = value; }
        }

        public String OperatorGUID
        {
            get { return m_sOperatorGUID; }
            set { m_sOperatorGUID = value; }
        }

        /// <summary>
        /// Copies only non-null columns and converts each value to text, so a partly null row
        /// leaves the other GUID at its previous value.
        /// </summary>
        public void LoadData(DataRow oDataRow)
        {
            if (oDataRow[FieldNames.FIELD_NAME_PANEL_ID] != System.DBNull.Value) { m_sPanelGUID = oDataRow[FieldNames.FIELD_NAME_PANEL_ID].ToString(); }
            if (oDataRow[FieldNames.FIELD_NAME_OPERATOR_ID] != System.DBNull.Value) { m_sOperatorGUID = oDataRow[FieldNames.FIELD_NAME_OPERATOR_ID].ToString(); }
        }
    }
}
