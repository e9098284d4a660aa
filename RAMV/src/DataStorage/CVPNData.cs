/*
 * Holds one VPN connection's settings as strings: an ID, connection name, server name, user name
 * and password, plus a dirty flag and an operation type. Each string setter raises the dirty flag
 * only when the new value differs, while OType and Dirty are plain assignments. Instances come
 * only from Create, because the constructor is private. There is no LoadData, so every value
 * arrives through the setters.
 */
using RAMV.RAMVTypeLib;

namespace RAMV.DataStorage
{
    /// <summary>
    /// VPN connection data.
    /// </summary>
    public class CVPNData
    {
        /// <summary>
        /// VPN ID
        /// </summary>
        private string m_VPNID;

        /// <summary>
        /// VPN Connection Name
        /// </summary>
        private string m_sVPNConnectionName;

        /// <summary>
        /// VPN Server Name
        /// </summary>
        private string m_sVPNServerName;

        /// <summary>
        /// VPN User Name
        /// </summary>
        private string m_sVPNUserName;

        /// <summary>
        /// VPN Password
        /// </summary>
        private string m_sVPNPassword;

        /// <summary>
        /// Whether this data is dirty or not.
        /// </summary>
        private bool m_bDirty;

        /// <summary>
        /// Operation type 
        /// </summary>
        public enum OperationType { Default, Add, Delete, Update, ADD = Add };
        /// <summary>
        /// Holds the pending operation. ADD is an alias of Add with the same value, 1, so the two
        /// compare equal and a switch over the enum cannot have a case for each.
        /// </summary>
        private OperationType m_eOperationType;

        /// <summary>
        /// A new object starts clean, with empty strings and the Default operation, so it is
        /// neither dirty nor marked for any action.
        /// </summary>
        private CVPNData()
        {
            m_VPNID = "";
            m_sVPNConnectionName = "";
            m_sVPNServerName =  "";
            m_sVPNUserName = "";
            m_sVPNPassword = "";
            m_bDirty =  false;
            m_eOperationType = CVPNData.OperationType.Default;
        }


        public static CVPNData Create()
        {
            return new CVPNData();
        }

        public string VPNID
        {
            set
            {
                // String != compares contents, so assigning an equal string from a different
                // source does not mark the record dirty.
                if (m_VPNID != value)
                {
                    m_bDirty = true;
                    m_VPNID = value;
                }
            }

            get
            {
                return m_VPNID;
            }
        }

        public string VPNConnectionName
        {
            set
            {
                if (m_sVPNConnectionName != value)
                {
                    m_bDirty = true;
                    m_sVPNConnectionName = value;
                }
            }

            get
            {
                return m_sVPNConnectionName;
            }
        }

        public string VPNServerName
        {
            set
            {
                if (m_sVPNServerName != value)
                {
                    m_bDirty = true;
                    m_sVPNServerName = value;
                }
            }

            get
            {
                return m_sVPNServerName;
            }
        }

        public string VPNUserName
        {
            set
            {
                if (m_sVPNUserName != value)
                {
                    m_bDirty = true;
                    m_sVPNUserName = value;
                }
            }

            get
            {
                return m_sVPNUserName;
            }
        }

        public string VPNPassword
        {
            // The password is held and returned as a plain string, and the same change check
            // applies to it as to the other fields.
            set
            {
                if (m_sVPNPassword != value)
                {
                    m_bDirty = true;
                    m_sVPNPassword = value;
                }
            }


            get
            {
                return m_sVPNPassword;
            }
        }

        /// <summary>
        /// Set/Get method for member m_bDirty
        /// </summary>
        public bool Dirty
        {
            get
            {
                return m_bDirty;
            }
            // Assigning Dirty directly lets a caller clear the flag or force it on without
            // changing any value.
            set
            {
                m_bDirty = value;
            }
        }

        /// <summary>
        /// Set/Get method for member OperType
        /// </summary>
        public OperationType OType
        {
            get
            {
                return m_eOperationType;
            }
            set
            {
                // Setting OType alone leaves Dirty as it was, so changing the operation does not
                // by itself mark the record dirty.
                m_eOperationType = value;
            }
        }
    }
}
