using System;

// RAM Files
using RAMV.RAMVTypeLib;

namespace RAMV.DataStorage
{
    /// <summary>
    /// User Data Object for PanelUsers.
    /// </summary>
    public class CUserMappingData
    {
        private string m_UserID;
        private string m_PanelName;
        private int m_UserNumber;
        /// <summary>
        /// Class Constructor.
        /// </summary>
        public CUserMappingData()
        {
            m_UserID = String.Empty;
            m_PanelName = String.Empty;
            m_UserNumber = 0;
        }

        /// <summary>
        /// Factory method.
        /// </summary>
        public static CUserMappingData Create()
        {
            return new CUserMappingData();
        }

        /// <summary>
        /// UserID.
        /// </summary>
        public string UserID
        {
            get { return m_UserID; }
            set { m_UserID = value; }
        }

        /// <summary>
        /// PanelName.
        /// </summary>
        public string PanelName
        {
            get { return m_PanelName; }
            set { m_PanelName = value; }
        }

        /// <summary>
        /// UserNumber.
        /// </summary>
        public int UserNumber
        {
            get { return m_UserNumber; }
            set { m_UserNumber = value; }
        }
    }
}
