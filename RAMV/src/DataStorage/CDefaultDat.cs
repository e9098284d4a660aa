//-----------------------------------------------------------------------------
// <summary>
// CDefaultDat.cs:
// Implementation of the Class CDefaultDat
// This table holds all the default POS programming for a
// given panel type.The data format will be in encoded strings. Each session
// of programming data should be housed in a separate row in the characterisitcs
// table.
//</summary>
//-----------------------------------------------------------------------------
#region Using
using System;
using System.Data;
using RAMV.RAMVTypeLib;
#endregion


namespace RAMV.DataStorage
{
    /// <summary>
    /// Holds the default programming for one panel type. The strings start empty and the type ID
    /// starts at 0, and these values remain when the matching column is DBNull.
    /// </summary>
    public class CDefaultDat : IData
    {
        private int m_sPanelTypeID;
        private String m_sData;
        private String m_sPIFDataFile;

        private CDefaultDat()
        {
            m_sPanelTypeID = 0;
            m_sData = string.Empty;
            m_sPIFDataFile = string.Empty;
        }

        public static CDefaultDat Create()
        {
            return new CDefaultDat();
        }

        public int PanelTypeID
        {
            get { return m_sPanelTypeID; }
            set { m_sPanelTypeID = value; }
        }

        public String Data
        {
            get { return m_sData; }
            set { m_sData = value; }
        }

        public String PIFDataFile
        {
            get { return m_sPIFDataFile; }
            set { m_sPIFDataFile = value; }
        }

        public void LoadData(DataRow oDataRow)
        {
            // The type ID is parsed from its text form, so any column type whose text is an
            // integer works. Non-numeric text throws FormatException.
            if (oDataRow[FieldNames.FIELD_NAME_PANEL_TYPE_ID] != System.DBNull.Value) { m_sPanelTypeID = Int32.Parse(oDataRow[FieldNames.FIELD_NAME_PANEL_TYPE_ID].ToString()); }
            if (oDataRow[FieldNames.FIELD_NAME_DATADB] != System.DBNull.Value) { m_sData = oDataRow[FieldNames.FIELD_NAME_DATADB].ToString(); }
            // PIFDataFile comes only from the PIF file name column.
            if (oDataRow[FieldNames.FIELD_NAME_PIF_FILENAME] != System.DBNull.Value) { m_sPIFDataFile = oDataRow[FieldNames.FIELD_NAME_PIF_FILENAME].ToString(); }
        }
    }
}
