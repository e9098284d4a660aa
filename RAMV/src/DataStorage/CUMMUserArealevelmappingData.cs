using System;

// RAM Files
using RAMV.RAMVTypeLib;

namespace RAMV.DataStorage
{
    /// <summary>
    /// User Data Object for Area Level Mappings.
    /// </summary>
    public class CUMMUserArealevelmappingData
    {
        private int m_UserArealevelMappingID;
        private string m_UserID;
        private string m_AreaLevels;
        /// <summary>
        /// Class Constructor.
        /// </summary>
        public CUMMUserArealevelmappingData()
        {
            m_UserArealevelMappingID = 0;
            m_UserID = String.Empty;
            m_AreaLevels = String.Empty;
        }

        /// <summary>
        /// Factory method.
        /// </summary>
        public static CUMMUserArealevelmappingData Create()
        {
            return new CUMMUserArealevelmappingData();
        }

        /// <summary>
        /// UserArealevelMappingID.
        /// </summary>
        public int UserArealevelMappingID
        {
            get { return m_UserArealevelMappingID; }
            set { m_UserArealevelMappingID = value; }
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
        /// AreaLevels.
        /// </summary>
        public string AreaLevels
        {
            get { return m_AreaLevels; }
            set { m_AreaLevels = value; }
        }
    }
}
