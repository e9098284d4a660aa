using System;
using System.Data;
using RAMV.RAMVTypeLib;

namespace RAMV.DataStorage
{
    /// <summary>
    /// Stores the web services definition from the DB.
    /// </summary>
    public class CWebServicesData : IData
    {
        /// <summary>
        /// Minus one marks an object that has not been loaded; real IDs are read as Int16.
        /// </summary>
        private Int16 m_iID;
        private string m_sName;
        private string m_sURL;
        /// <summary>
        /// Named like an integer but holds the port as text, exactly as the resource lookup returns
        /// it.
        /// </summary>
        private string m_iPort;
        private bool m_bDirty;
        private CResourceManger m_oResourceManager;
        private string m_sDefaultURL;

        private CWebServicesData()
        {
            m_iID = -1;
            m_sName = CONST.Default.String;
            m_sURL = CONST.Default.String;
            m_iPort = CONST.Default.String;
            m_sDefaultURL = CONST.Default.String;
            m_bDirty = false;
            // The shared resource manager instance is taken once here and is used by LoadData to
            // translate stored values.
            m_oResourceManager = CResourceManger.GetInstance();
        }
        /// <summary>
		/// Creates an instance of CWebServices class.
		/// </summary>
        public static CWebServicesData Create()
        {
            return new CWebServicesData();
        }
		/// <summary>
        /// Store the data in the table to this class.
        /// </summary>
        /// <param name="oDataRow">Data object to read the data from the DB</param>
        public void LoadData(DataRow oDataRow)
        {
            m_iID = Int16.Parse(oDataRow[CDBData.WEBSERVICE_ID].ToString());
            // The raw column text is passed as both key and fallback, so a value with no matching
            // resource is kept unchanged.
            m_sName = m_oResourceManager.GetResourceString(oDataRow[CDBData.NAME_COLUMN].ToString(),
                oDataRow[CDBData.NAME_COLUMN].ToString());
            // The URL is read from this column.
            m_sURL = m_oResourceManager.GetResourceString(oDataRow[CDBData.EMAIL_COLUMN].ToString(),
                oDataRow[CDBData.EMAIL_COLUMN].ToString());
            m_iPort = m_oResourceManager.GetResourceString(oDataRow[CDBData.PORT_COLUMN].ToString(),
                oDataRow[CDBData.PORT_COLUMN].ToString());
            m_sDefaultURL = m_oResourceManager.GetResourceString(oDataRow[CDBData.WSURL_COLUMN].ToString(),
                oDataRow[CDBData.WSURL_COLUMN].ToString());
            // Cleared last, so values just loaded are not reported as unsaved edits.
            m_bDirty = false;
        }
		/// <summary>
        /// Gets/Sets the ID of the webservice.
        /// </summary>
        public Int16 ID
        {
            get
            {
                return m_iID;
            }
            set
            {
                // Only a real change marks the object dirty, so loading and then writing back the
                // same values keeps it clean.
                if (m_iID != value)
                {
                    m_bDirty = true;
                    m_iID = value;
                }
            }
        }

		/// <summary>
        /// Gets/Sets the Name of the webservice.
        /// </summary>
        public string Name
        {
            get
            {
                return m_sName;
            }
            set
            {
                if (m_sName != value)
                {
                    m_bDirty = true;
                    m_sName = value;
                }
            }
        }

 		/// <summary>
        /// Gets/Sets the URL of the webservice.
        /// </summary>
        public string URL
        {
            get
            {
                return m_sURL;
            }
            set
            {
                if (m_sURL != value)
                {
                    m_bDirty = true;
                    m_sURL = value;
                }
            }
        }
        /// <summary>
        /// Gets/Sets the Port number of the webservice.
        /// </summary>
        public string Port
        {
            get
            {
                return m_iPort;
            }
            set
            {
                if (m_iPort != value)
                {
                    m_bDirty = true;
                    m_iPort = value;
                }
            }
        }
        /// <summary>
        /// Gets/Sets the isDirty value associated with the web service object.
        /// </summary>
        public bool Dirty
        {
            get
            {
                return m_bDirty;
            }
            // Set this to false after saving; the setters never clear it themselves.
            set
            {
                m_bDirty = value;
            }
        }
        /// <summary>
        /// Gets/Sets the default URL of the webservice.
        /// </summary>
        public string DefaultURL
        {
            get
            {
                return m_sDefaultURL;
            }
            set
            {
                if (m_sDefaultURL != value)
                {
                    m_bDirty = true;
                    m_sDefaultURL = value;
                }
            }
        }
	}
}
