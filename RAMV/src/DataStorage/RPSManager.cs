using Microsoft.Win32;
using RAMV.RAMVTypeLib;
using System;
using System.Data;
using System.Linq;

namespace RAMV.DataStorage
{
    /// <summary>
    /// This DataStorage for RPS Manager to hold the RPSManager entires from DealerDB
    /// </summary>
    public class RPSManager : IData
    {
        /// <summary>
        /// RPSManger class Singleton object		
        /// </summary>		
        private static RPSManager sm_oRPSManager;

        /// <summary>
        /// Gets RPSIdentifier
        /// </summary>
        private string m_RPSIdentifier;
        

        /// <summary>
        ///Gets CIAMEnabled
        /// </summary>
        private bool m_CIAMEnabled;
        

        /// <summary>
        /// Gets ServicePortalOnboarded 
        /// </summary>
        private bool m_ServicePortalOnboarded;

      
        /// <summary>
        /// Gets UseDeviceConnectionService
        /// </summary>
        private bool m_UseDeviceConnectionService;

        /// <summary>
        /// Gets bCBSAuthCloudPanelConnections
        /// </summary>
        private bool m_AllowCBSAuthCloudPanelConnections = true;

        /// <summary>
        /// Gets AllowRPSUploadPanelInfo
        /// </summary>
        private bool m_AllowRPSUploadPanelInfo;


        private string m_CustomerID;

        /// <summary>
        /// Gets DisableCiamlogin
        /// </summary>
        private bool m_DisableCiamlogin;

        /// <summary>
        /// Gets OnlineServiceKey
        /// </summary>
        private string m_OnlineServiceKey;

        /// <summary>
        /// Gets DealerID
        /// </summary>
        private string m_DealerID;


        /// <summary>
        /// Gets Whether the OnlineServiceKey already got existed in the RPS Database.
        /// </summary>
        private bool m_oskmapped;

      

        /// <summary>
        /// Gets ServicePortalURL
        /// </summary>
        private string m_ServicePortalURL;


        /// <summary>
        /// Gets CIAMSwitchtoUserHub
        /// </summary>
        private bool m_CIAMSwitchtoUserHub;

     
        /// <summary>
        /// Gets SSOMyProfilePageURL
        /// </summary>
        private string m_SSOMyProfilePageURL;

        /// <summary>
        /// MobyAppURL
        /// </summary>
        private string m_MobyURL;




        /// <summary>
        /// Summary for GetInstance       
        /// This methods Returns Instance of this class
        /// </summary>
        /// <summary>
        /// The manager of the web services the program reaches (the manager itself: GetWebServicesInterface).
        /// </summary>
        public RPSManager InterfaceServiceManager
        {
            get { return this; }
        }

        /// <summary>
        /// The web services the program reaches: the WebServices rows (ID, Name, URL, ...), cellular 1, cloud 2, RSC 3.
        /// </summary>
        public DataTable GetWebServicesInterface()
        {
            return RAMV.DataBaseManager.CDatabaseManager.GetInstance().GetDataTable(RAMV.DataBaseManager.TableType.WebServices);
        }

        public static RPSManager GetInstance()
        {
            // GetInstance sets the defaults only when the instance is first created. Later calls
            // return the same object with whatever LoadData or the setters last stored.
            try
            {
                if (null == sm_oRPSManager)
                {
                    sm_oRPSManager = new RPSManager();
                    sm_oRPSManager.CIAMEnabled = false;
                    sm_oRPSManager.ServicePortalOnboarded = false;
                    sm_oRPSManager.UseDeviceConnectionService = false;
                    // This is the only flag that defaults to true. It matches the field
                    // initializer, so a null column in LoadData keeps it true.
                    sm_oRPSManager.AllowCBSAuthCloudPanelConnections = true;
                    sm_oRPSManager.OnlineServiceKey = null;
                    sm_oRPSManager.CustomerID = null;
                    sm_oRPSManager.DealerID = null;
                    sm_oRPSManager.DisableCiamlogin = false;
                    sm_oRPSManager.OSKMapped = false;
                    sm_oRPSManager.AllowRPSUploadPanelInfo = false;
                    sm_oRPSManager.ServicePortalURL = null;
                    sm_oRPSManager.CIAMSwitchtoUserHub = false;
                    sm_oRPSManager.SSOMyProfilePageURL = null;
                    sm_oRPSManager.m_MobyURL = string.Empty;
                }

            }
            catch (Exception Ex)
            {
                // If setup fails, the field is reset so that the next call tries to build the
                // instance again.
                sm_oRPSManager = null;
                throw Ex;
            }
            return sm_oRPSManager;
        }


        /// <summary>
        /// To store Data into this DataStorage Class.
        /// </summary>
        /// <param name="oDataRow">RPS Database will be passed into this parameter to store into DataStorage Class</param>
        public void LoadData(System.Data.DataRow oDataRow)
        {
            // Each column is copied only when it is not DBNull. A null column leaves the previous
            // value in place, which is the default set in GetInstance or an earlier load.
            if (oDataRow[DBConstants.fn_RPSIdentifier] != DBNull.Value)
            {
                m_RPSIdentifier = oDataRow[DBConstants.fn_RPSIdentifier].ToString();
            }
            if (oDataRow[DBConstants.fn_ServicePortalOnboarded] != DBNull.Value)
            {
                // Direct bool casts: these columns must hold booleans, or an InvalidCastException
                // is thrown.
                m_ServicePortalOnboarded = ((bool)oDataRow[DBConstants.fn_ServicePortalOnboarded]);
            }
            if (oDataRow[DBConstants.fn_UseDeviceConnectionService] != DBNull.Value)
            {
                m_UseDeviceConnectionService = ((bool)oDataRow[DBConstants.fn_UseDeviceConnectionService]);
            }
            if (oDataRow[DBConstants.fn_AllowCBSAuthCloudPanelConnections] != DBNull.Value)
            {
                m_AllowCBSAuthCloudPanelConnections = ((bool)oDataRow[DBConstants.fn_AllowCBSAuthCloudPanelConnections]);
            }
            if (oDataRow[DBConstants.fn_OnlineServiceKey] != DBNull.Value)
            {
                m_OnlineServiceKey = oDataRow[DBConstants.fn_OnlineServiceKey].ToString();
            }
            if (oDataRow[DBConstants.fn_CustomerID] != DBNull.Value)
            {
                m_CustomerID = oDataRow[DBConstants.fn_CustomerID].ToString();
            }
            if (oDataRow[DBConstants.fn_DealerID] != DBNull.Value)
            {
                m_DealerID = oDataRow[DBConstants.fn_DealerID].ToString();
            }

            // DisableCiamlogin comes from the machine registry and not from the row. Every load
            // overwrites any value set through the property.
            m_DisableCiamlogin = ReadDisableCiamloginPC();

            if (oDataRow[DBConstants.fn_OSKMapped] != DBNull.Value)
            {
                m_oskmapped = ((bool)oDataRow[DBConstants.fn_OSKMapped]);
            }
            if (oDataRow[DBConstants.fn_AllowRPSUploadPanelInfo] != DBNull.Value)
            {
                m_AllowRPSUploadPanelInfo = ((bool)oDataRow[DBConstants.fn_AllowRPSUploadPanelInfo]);
            }
            if (oDataRow[DBConstants.fn_ServicePortalURL] != DBNull.Value)
            {
                m_ServicePortalURL = oDataRow[DBConstants.fn_ServicePortalURL].ToString();
            }
            // CIAMEnabled, CIAMSwitchtoUserHub and MobyURL are not read from the row. They keep
            // their GetInstance defaults unless set directly.
            if (oDataRow[DBConstants.fn_SSOMyProfilePageURL] != DBNull.Value)
            {
                m_SSOMyProfilePageURL = oDataRow[DBConstants.fn_SSOMyProfilePageURL].ToString();
            }
        }

        /// <summary>
        /// This Method gets the RPSIdentifier
        /// </summary>
        public string RPSIdentifier
        {
            get
            {
                return m_RPSIdentifier;
            }
            set
            {
                m_RPSIdentifier = value;
            }
        }

        /// <summary>
        /// This Method gets the CIAMEnabled
        /// </summary>
        public bool CIAMEnabled
        {
            get
            {
                return m_CIAMEnabled;
            }
            set
            {
                m_CIAMEnabled = value;
            }
        }


        /// <summary>
        /// This Method gets the ServicePortalOnboarded
        /// </summary>
        public bool ServicePortalOnboarded
        {
            get
            {
                return m_ServicePortalOnboarded;
            }
            set
            {
                m_ServicePortalOnboarded = value;
            }
        }

        /// <summary>
        /// This Method gets the UseDeviceConnectionService
        /// </summary>
        public bool UseDeviceConnectionService
        {
            get
            {
                return m_UseDeviceConnectionService;
            }
            set
            {
                m_UseDeviceConnectionService = value;
            }
        }

        /// <summary>
        /// This Method gets the AllowCBSAuthCloudPanelConnections
        /// </summary>
        public bool AllowCBSAuthCloudPanelConnections
        {
            get
            {
                return m_AllowCBSAuthCloudPanelConnections;
            }
            set
            {
                m_AllowCBSAuthCloudPanelConnections = value;
            }
        }
        /// <summary>
        /// This Method gets the AllowRPSUploadPanelInfo
        /// </summary>
        public bool AllowRPSUploadPanelInfo
        {
            get
            {
                return m_AllowRPSUploadPanelInfo;
            }
            set
            {
                m_AllowRPSUploadPanelInfo = value;
            }
        }
        /// <summary>
        /// This Method gets the CustomerID
        /// </summary>
        public string CustomerID
        {
            get
            {
                return m_CustomerID;
            }
            set
            {
                m_CustomerID = value;
            }
        }

        /// <summary>
        /// This Method gets the DisableCiamlogin
        /// </summary>
        public bool DisableCiamlogin
        {
            get
            {
                return m_DisableCiamlogin;
            }
            set
            {
                m_DisableCiamlogin = value;
            }
        }
        /// <summary>
        /// This Method gets the OnlineServiceKey
        /// </summary>
        public string OnlineServiceKey
        {
            get
            {
                return m_OnlineServiceKey;
            }
            set
            {
                m_OnlineServiceKey = value;
            }
        }
        /// <summary>
        /// This Method gets the DealerID
        /// </summary>
        public string DealerID
        {
            get
            {
                return m_DealerID;
            }
            set
            {
                m_DealerID = value;
            }
        }

        /// <summary>
        /// This Method gets the OSKMapped
        /// </summary>
        public bool OSKMapped
        {
            get
            {
                return m_oskmapped;
            }
            set
            {
                m_oskmapped = value;
            }
        }

     
        /// <summary>
        /// This Method gets the ServicePortalURL
        /// </summary>
        public string ServicePortalURL
        {
            get
            {
                return m_ServicePortalURL;
            }
            set
            {
                m_ServicePortalURL = value;
            }
        }

        /// <summary>
        /// This Method gets the CIAMSwitchtoUserHub
        /// </summary>
        public bool CIAMSwitchtoUserHub
        {
            get
            {
                return m_CIAMSwitchtoUserHub;
            }
            set
            {
                m_CIAMSwitchtoUserHub = value;
            }
        }

        /// <summary>
        /// This Method gets the SSOMyProfilePageURL
        /// </summary>
        public string SSOMyProfilePageURL
        {
            get
            {
                return m_SSOMyProfilePageURL;
            }
            set
            {
                m_SSOMyProfilePageURL = value;
            }
        }

        /// <summary>
        /// This Method gets the MobyURL
        /// </summary>
        public string MobyURL
        {
            get
            {
                return m_MobyURL;
            }
            set { this.m_MobyURL = value; }
        }
        /// <summary>
        /// ReadDisableCiamloginPC :To read the DisableCiamlogin key from registry
        /// </summary>
        public bool ReadDisableCiamloginPC()
        {
            // Returns false when the key is missing or when anything fails, including a missing
            // value. A missing value makes GetValue return null, and the ToString call then
            // throws.
            bool bDisableCiamloginPC = false;
            try
            {
                // Opens the key read-only under HKEY_LOCAL_MACHINE, so the setting applies to
                // every user on the machine.
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(ClientConstants.DisableCiamlogin_CommonRegistryLocation, false);
                if (rk != null)
                {
                    // Only a value equal to ClientConstants.str_0 means false. Any other present
                    // value turns the switch on.
                    if (rk.GetValue(ClientConstants.DisableCiamlogin_CommonRegName).ToString() == ClientConstants.str_0)
                    {
                        bDisableCiamloginPC = false;
                    }

                    else
                    {
                        bDisableCiamloginPC = true;
                    }
                }
                return bDisableCiamloginPC;
            }
            catch (Exception)
            {
                return bDisableCiamloginPC;
            }
        }
    }
}
