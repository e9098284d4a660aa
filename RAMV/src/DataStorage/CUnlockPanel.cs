using System;
using System.Data;

using RAMV.RAMVTypeLib;
namespace RAMV.DataStorage
{
    /// <summary>
    /// Holds one unlock request read from a data row.
    /// </summary>
    public class CUnlockPanel : IData
    {
        /// <summary>
        ///GUID of the Panel.
        /// </summary>
        private string m_sPanelGUID;

        /// <summary>
        ///GUID of the Operator.
        /// </summary>
        private string m_sOperatorGUID;

        /// <summary>
        ///Issued or not.
        /// </summary>
        private string m_sResponse;
        /// <summary>
        /// constructor of the CUnlockPanel class.
        /// </summary>
        private CUnlockPanel()
        {
            m_sPanelGUID = string.Empty;

            m_sOperatorGUID = string.Empty;

            m_sResponse = string.Empty;
        }

        /// <summary>
        /// Instatiate a CUnlockPanel object.
        /// </summary>
        public static CUnlockPanel Create()
        {
            return new CUnlockPanel();
        }

        #region Properties
        /// <summary>
        /// Get/set value of the PanelGUID.
        /// </summary>
        public string PanelGUID
        {
            get { return m_sPanelGUID; }
            set { m_sPanelGUID = value; }
        }

        /// <summary>
        /// Get/set value of the OperatorGUID.
        /// </summary>
        public string OperatorGUID
        {
            get { return m_sOperatorGUID; }
            set { m_sOperatorGUID = value; }
        }

        /// <summary>
        /// Get/set value of the Response.
        /// </summary>
        public string Response
        {
            get { return m_sResponse; }
            set { m_sResponse = value; }
        }

        #endregion
        /// <summary>
        /// Loads the data read from a row in the storage s/m.
        /// </summary>
        public void LoadData(DataRow oDataRow)
        {
            if (oDataRow[CDBData.PANEL_GUID] != DBNull.Value)
            {
                m_sPanelGUID = oDataRow[CDBData.PANEL_GUID].ToString();
            }
            // The operator GUID is read from this column.
            if (oDataRow[CDBData.NVR_REACHABLE] != DBNull.Value)
            {
                m_sOperatorGUID = oDataRow[CDBData.NVR_REACHABLE].ToString();
            }
            if (oDataRow[CDBData.RESPONSE] != DBNull.Value)
            {
                m_sResponse = oDataRow[CDBData.RESPONSE].ToString();
            }
        }
    }
}
