/*
 * Holds one audit log record: severity, event code, description, user, comment, user description,
 * workstation, application name and version. LoadData copies the columns it reads from a DataRow
 * and skips any that are DBNull. Application name, version and description are set only through
 * their properties. The description getter replaces each tilde with an apostrophe on the way out.
 */
using System;
using System.Data;
using RAMV.RAMVTypeLib;
using RAMV.ResourceHandler;

namespace RAMV.DataStorage
{
    public class CAuditLogData : IData
    {
        /// <summary>
        /// The severity CErrorLog writes for the errors it shows.
        /// </summary>
        public enum SEVERITY_TYPE
        {
            SEV_ERROR = 1
        }

        private int m_iSeverity;
        private string m_sEventCode;
        private string m_sDescription;
        private string m_sUserName;
        private string m_sUserComment;
        private string m_sUserDescription;
        private string m_sWorkStation;
        private string m_sApplicationName;
        private string m_sVersion;

        /// <summary>
        /// Application name, version and description are not initialised here, so they stay null
        /// until set; DatailedDescription returns null in that case.
        /// </summary>
        private CAuditLogData()
        {
            m_iSeverity = 0;
            m_sEventCode = string.Empty;
            m_sDescription = string.Empty;
            m_sUserName = string.Empty;
            m_sUserComment = string.Empty;
            m_sUserDescription = string.Empty;
            m_sWorkStation = string.Empty;
        }

        public static CAuditLogData Create()
        {
            return new CAuditLogData();
        }

        /// <summary>
        /// Each read checks for DBNull first, but the row must still contain every listed column.
        /// Severity is parsed from the column's text as an Int32, so 3 loads, while non-numeric
        /// text throws FormatException.
        /// </summary>
        public void LoadData(DataRow oDataRow)
        {

            if (oDataRow[Constants.COLUMN_EVENTSEVERITY] != DBNull.Value)
            {
                m_iSeverity = Int32.Parse(oDataRow[Constants.COLUMN_EVENTSEVERITY].ToString());
            }
            if (oDataRow[Constants.COLUMN_EVENTCODE] != DBNull.Value)
            {
                m_sEventCode = oDataRow[Constants.COLUMN_EVENTCODE].ToString();
            }
            if (oDataRow[Constants.COLUMN_USERNAME] != DBNull.Value)
            {
                m_sUserName = oDataRow[Constants.COLUMN_USERNAME].ToString();
            }
            // When the first event string column holds a value, it replaces the user name read
            // just above, so that column takes precedence over the user name column.
            if (oDataRow[Constants.COLUMN_EVENTSTRING1] != DBNull.Value)
            {
                m_sUserName = oDataRow[Constants.COLUMN_EVENTSTRING1].ToString();
            }
            if (oDataRow[Constants.COLUMN_EVENTSTRING3] != DBNull.Value)
            {
                m_sUserComment = oDataRow[Constants.COLUMN_EVENTSTRING3].ToString();
            }
            if (oDataRow[Constants.COLUMN_EVENTSTRING4] != DBNull.Value)
            {
                m_sUserDescription = oDataRow[Constants.COLUMN_EVENTSTRING4].ToString();
            }
            if (oDataRow[Constants.COLUMN_WORKSTATION] != DBNull.Value)
            {
                m_sWorkStation = oDataRow[Constants.COLUMN_WORKSTATION].ToString();
            }
        }

        public int Severity
        {
            get { return m_iSeverity; }
            set { m_iSeverity = value; }
        }

        public string EventCode
        {
            get { return m_sEventCode; }
            set { m_sEventCode = value; }
        }

        public string DatailedDescription
        {
            // For example, a stored description of "can~t connect" comes back as "can't connect",
            // while the field itself keeps the tilde.
            get { return m_sDescription != null ? m_sDescription.Replace("~", "'") : null; }
            set { m_sDescription = value; }
        }

        public string UserName
        {
            get { return m_sUserName; }
            set { m_sUserName = value; }
        }

        public string UserComment
        {
            get { return m_sUserComment; }
            set { m_sUserComment = value; }
        }

        public string UserDescription
        {
            get { return m_sUserDescription; }
            set { m_sUserDescription = value; }
        }
        public string WorkStation
        {
            get { return m_sWorkStation; }
            set { m_sWorkStation = value; }
        }
        public string ApplicationName
        {
            get { return m_sApplicationName; }
            set { m_sApplicationName = value; }
        }
        public string Version
        {
            get { return m_sVersion; }
            set { m_sVersion = value; }
        }
    }
}
