//------------------------------------------------------------
// <summary>
// CLinksData.cs:
// Implementation of the Class CLinksData
// This object stores a link of an operator: its key and caption.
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
    /// Holds one operator link: its own GUID, the owning operator's GUID, a key and a caption.
    /// </summary>
    public class CLinksData : IData
    {
        private String m_sLinkID;
        private String m_sOperatorID;
        private String m_sKey;
        private String m_sCaption;

        /// <summary>
        /// All four strings start empty, and that is also what a null column leaves behind after
        /// LoadData.
        /// </summary>
        private CLinksData()
        {
            m_sLinkID = CConstants.EMPTY_STRING;
            m_sOperatorID = CConstants.EMPTY_STRING;
            m_sKey = CConstants.EMPTY_STRING;
            m_sCaption = CConstants.EMPTY_STRING;
        }

        public static CLinksData Create()
        {
            return new CLinksData();
        }

        /// <summary>
        /// Copies each non-null column through ToString, so non-string column types are converted
        /// to text instead of rejected.
        /// </summary>
        public void LoadData(DataRow oDataRow)
        {
            // The link ID is the row's GUID column and is exposed as GUID.
            if (oDataRow[CConstants.GUID] != System.DBNull.Value) { m_sLinkID = oDataRow[CConstants.GUID].ToString(); }
            if (oDataRow[FieldNames.FIELD_NAME_OPERATOR_ID] != System.DBNull.Value) { m_sOperatorID = oDataRow[FieldNames.FIELD_NAME_OPERATOR_ID].ToString(); }
            if (oDataRow[FieldNames.FIELD_NAME_KEY] != System.DBNull.Value) { m_sKey = oDataRow[FieldNames.FIELD_NAME_KEY].ToString(); }
            if (oDataRow[FieldNames.FIELD_NAME_CAPTION] != System.DBNull.Value) { m_sCaption = oDataRow[FieldNames.FIELD_NAME_CAPTION].ToString(); }
        }

        #region Public Properties

        public String GUID
        {
            get { return m_sLinkID; }
            set { m_sLinkID = value; }
        }

        /// <summary>
        /// Returns the value loaded from the operator ID column.
        /// </summary>
        public String OperatorGUID
        {
            get { return m_sOperatorID; }
            set { m_sOperatorID = value; }
        }

        public String Caption
        {
            set { m_sCaption = value; }
            get { return m_sCaption; }
        }

        /// <summary>
        /// Only LoadData or this setter changes the key; there is no check on its format.
        /// </summary>
        public String Key
        {
            set { m_sKey = value; }
            get { return m_sKey; }
        }
        #endregion
    }
}
