//------------------------------------------------------------
// <summary>
// CFirmwareData.cs:
// Implementation of the Class CFirmwareData
// This data object stores a Firmware record.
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
    /// Holds one firmware record: its GUID, file name, module ID, version, description and data
    /// text, plus TargetType and RPSMinVersion, which only callers set.
    /// </summary>
    public class CFirmwareData : IData
    {
        private String m_sGUID;
        private String m_sFileName;
        private Int32 m_iModuleID;
        private String m_sVersion;
        private String m_sDescription;
        private String m_sData;
        private String m_sTargetType;
        private string m_sRPSMinVersion;

        /// <summary>
        /// Description is not initialised here, so it stays null until it is loaded or set, while
        /// the other strings start empty and ModuleID starts at 0.
        /// </summary>
        private CFirmwareData()
        {
            m_sGUID = CConstants.EMPTY_STRING;
            m_sFileName = CConstants.EMPTY_STRING;
            m_sVersion = CConstants.EMPTY_STRING;
            m_sData = CConstants.EMPTY_STRING;
            m_iModuleID = 0;
            m_sTargetType = CConstants.EMPTY_STRING;
            m_sRPSMinVersion = CConstants.EMPTY_STRING;
        }

        public static CFirmwareData Create()
        {
            return new CFirmwareData();
        }

        public void LoadData(DataRow oDataRow)
        {
            // The GUID comes from the row's GUID column.
            if (oDataRow[CConstants.GUID] != System.DBNull.Value) { m_sGUID = oDataRow[CConstants.GUID].ToString(); }
            // Each remaining column is copied only when it is not DBNull, so a null column keeps
            // the constructor default.
            if (oDataRow[FieldNames.FIELD_NAME_FILENAME] != System.DBNull.Value) { m_sFileName = oDataRow[FieldNames.FIELD_NAME_FILENAME].ToString(); }
            // The text is parsed as Int16 and then widened to Int32, so a module ID outside -32768
            // to 32767 throws OverflowException even though the property can hold larger values.
            if (oDataRow[FieldNames.FIELD_NAME_MODULE_ID] != System.DBNull.Value) { m_iModuleID = Int16.Parse(oDataRow[FieldNames.FIELD_NAME_MODULE_ID].ToString()); }
            // Version, description and data use direct string casts, so a column holding a
            // non-string value throws InvalidCastException instead of being converted.
            if (oDataRow[FieldNames.FIELD_NAME_VERSION] != System.DBNull.Value) { m_sVersion = (String)oDataRow[FieldNames.FIELD_NAME_VERSION]; }
            if (oDataRow[FieldNames.FIELD_NAME_DESCRIPTION] != System.DBNull.Value) { m_sDescription = (String)oDataRow[FieldNames.FIELD_NAME_DESCRIPTION]; }
            if (oDataRow[FieldNames.FIELD_NAME_DATADB] != System.DBNull.Value) { m_sData = (String)oDataRow[FieldNames.FIELD_NAME_DATADB]; }
        }

        #region Public Properties

        public String GUID
        {
            get { return m_sGUID; }
            set { m_sGUID = value; }
        }

        public String FileName
        {
            set { m_sFileName = value; }
            get { return m_sFileName; }
        }

        public Int32 ModuleID
        {
            set { m_iModuleID = value; }
            get { return m_iModuleID; }
        }

        public String Version
        {
            set { m_sVersion = value; }
            get { return m_sVersion; }
        }

        /// <summary>
        /// LoadData never reads this from the row, so it holds only what a caller assigns.
        /// </summary>
        public String TargetType
        {
            set { m_sTargetType = value; }
            get { return m_sTargetType; }
        }

        public String Description
        {
            set { m_sDescription = value; }
            get { return m_sDescription; }
        }

        /// <summary>
        /// Exposes the loaded data column text under the lowercase name data.
        /// </summary>
        public String data
        {
            get { return this.m_sData; }
            set { this.m_sData = value; }
        }

        /// <summary>
        /// Set only by callers, because LoadData does not fill it from the row.
        /// </summary>
        public string RPSMinVersion
        {
            get
            {
                return m_sRPSMinVersion;
            }

            set
            {
                m_sRPSMinVersion = value;
            }
        }
        #endregion
    }
}
