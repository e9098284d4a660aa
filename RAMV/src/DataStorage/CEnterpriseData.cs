//-----------------------------------------------------------------------------
// <summary>
// CEnterpriseData.cs:
// Implementation of the Class CEnterpriseData
// This data will only exist if this location has been set up
// as an enterprise consisting of more than one location.
//</summary>
//-----------------------------------------------------------------------------
#region Using
using System;
using RAMV.RAMVTypeLib;
using System.Data;
#endregion

namespace RAMV.DataStorage
{
    /// <summary>
    /// Holds one enterprise row with its ID, name and description, filled from a data row by
    /// LoadData.
    /// </summary>
    public class CEnterpriseData : IData
    {
        private Int32 m_iEntID;
        private String m_sName;
        private String m_sDescription;

        /// <summary>
        /// Public and empty, so the fields are not initialised: Name and Description stay null and
        /// EntID stays 0 until they are set or loaded, and instances can be made without Create.
        /// </summary>
        public CEnterpriseData() { }

        public static CEnterpriseData Create()
        {
            return new CEnterpriseData();
        }

        public String Name
        {
            set { m_sName = value; }
            get { return m_sName; }
        }

        public String Description
        {
            set { m_sDescription = value; }
            get { return m_sDescription; }
        }

        public Int32 EntID
        {
            set { m_iEntID = value; }
            get { return m_iEntID; }
        }

        public void LoadData(DataRow oDataRow)
        {
            // Int32.Parse on the column text throws FormatException for non-numeric text; a null
            // column leaves its field unchanged, so Name or Description can remain null after
            // loading.
            if (oDataRow[FieldNames.FIELD_NAME_EnterpriseID] != System.DBNull.Value) { m_iEntID = Int32.Parse(oDataRow[FieldNames.FIELD_NAME_EnterpriseID].ToString()); }
            if (oDataRow[FieldNames.FIELD_NAME_NAME] != System.DBNull.Value) { m_sName = oDataRow[FieldNames.FIELD_NAME_NAME].ToString(); }
            if (oDataRow[FieldNames.FIELD_NAME_DESCRIPTION] != System.DBNull.Value) { m_sDescription = oDataRow[FieldNames.FIELD_NAME_DESCRIPTION].ToString(); }
        }
    }
}
