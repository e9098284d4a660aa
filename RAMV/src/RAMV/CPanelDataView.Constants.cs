using RAMV.GlobalSettings;

namespace RAMV
{
    /// <summary>
    /// The names the panel view's members read their resource ids, column names and settings
    /// through. A resource id holds its own name: the resource manager gives back the default text
    /// or, lacking one, the id.
    /// </summary>
    public partial class CPanelDataView : CBaseDataViewDialog
    {
        private static class CDataSettings
        {
            public const string cWIZARD = "";
            // The VPN combo holds Tuple<id, name> items.
            public const string cZERO = "Item1";
            public const string cONE = "Item2";
        }

        private static class CResourceConstant
        {
            public const string DIALOG_TIME_WINDOW_NON_PARTICIPANT = "DIALOG_TIME_WINDOW_NON_PARTICIPANT";
            public const string DIALOG_TIME_WINDOW_DIRECT_IP_CONNECTION = "DIALOG_TIME_WINDOW_DIRECT_IP_CONNECTION";
            public const string DIALOG_TIME_WINDOW_GSM = "DIALOG_TIME_WINDOW_GSM";
            public const string DIALOG_TIME_WINDOW_CLOUD = "DIALOG_TIME_WINDOW_CLOUD";
            public const string DIALOG_TIME_WINDOW_XML = "DIALOG_TIME_WINDOW_XML";
            public const string TXT_NULL = "TXT_NULL";
            public const string WARNING_PANEL_USER_ID = "WARNING_PANEL_USER_ID";
        }

        /// <summary>
        /// The two panel types (PanelTypes.Name, the view's Type) whose Cloud entry stays status 4 and
        /// needs no cloud ID: those cmbUnattendedMode_SelectedIndexChanged keeps at 4.
        /// </summary>
        private static class CPanelConstant
        {
            public const string MODULE_DIALER = "D9412GV4";
            public const string V9580 = "D7412GV4";
        }

        private static class CTextConstant
        {
            public const string TIMEWINDOW = "TIMEWINDOW";
        }

        /// <summary>
        /// Columns of the time window list the database manager reads.
        /// </summary>
        private static class CTagConstant
        {
            public const string NAME = "Name";
            public const string GUID = "KeyValue";
        }

        private static class CCommon
        {
            public const string MEID_LBL_ENTER_ID = "MEID_LBL_ENTER_ID";
            public const string MERFILE_CONTEXT_PANEL_WIZARD = "MERFILE_CONTEXT_PANEL_WIZARD";
            public const string MERFILE_CONTEXT_PANELDATAGRID = "MERFILE_CONTEXT_PANELDATAGRID";
            public const string TXT_PANEL_DATAGRID_TEXTING_UTC = "TXT_PANEL_DATAGRID_TEXTING_UTC";
            public const string COMMON_CONTEXT_ACTIVATION_WIZARD = "COMMON_CONTEXT_ACTIVATION_WIZARD";
            public const string COMMON_CONTEXT_CAT = "COMMON_CONTEXT_CAT";
            public const string CELLULAR_RADIO_ALREADY_PROVISIONED = "CELLULAR_RADIO_ALREADY_PROVISIONED";
            public const string gsAPP_NAME = "gsAPP_NAME";
            // The data plan table's columns all hold text.
            public const string HEADER_CAPTION_SYSTEM_TYPE = "System.String";
            // The cellular service's settings file in the RPS data folder.
            public const string OUT_FILE_NAME = "RPSCellular.ini";
        }

        private static class ResourceNames
        {
            public const string STR_INVALID_PANEL = "STR_INVALID_PANEL";
            public const string PANEL_NAME = "PANEL_NAME";
            public const string PRODID_INTERNETCONNECTION = "PRODID_INTERNETCONNECTION";
            public const string PRODID_INTERNETCONNECTION_MSG = "PRODID_INTERNETCONNECTION_MSG";
            public const string CERTINVALID_STR = "CERTINVALID_STR";
            public const string CERTINVALID_MSG = "CERTINVALID_MSG";
            public const string NoSubscriptionFound = "NoSubscriptionFound";
            public const string registertocbs = "registertocbs";
            public const string unregistertocbs = "unregistertocbs";
            public const string registermobileCIAM = "registermobileCIAM";
            public const string unregistermobileCIAM = "unregistermobileCIAM";
            // Log file and category names.
            public const string PanelDetails = "PanelDetails";
            public const string PublishPanelDetails = "PublishPanelDetails";
        }

        private static class CPrintMessages
        {
            public const string sERROR = "sERROR";
        }

        /// <summary>
        /// The protocol version and client id the panel view's cloud requests carry.
        /// </summary>
        private static class CloudSetting
        {
            public const string sProtocolVersionRAMV = "1";
            public const string sClientIdRAMV = "RAMV";
        }

        private static class ProStarConstant
        {
            public const string AvengerProtocolVersion = CloudSetting.sProtocolVersionRAMV;
            public const string ClientID = CloudSetting.sClientIdRAMV;
            public static readonly string InvalidState = CGlobalSettings.sNAREPLACE;
        }

        private static class LWDataBaseConstants
        {
            public const string CLOUD_API_PROTOCOL_VERSION = CloudSetting.sProtocolVersionRAMV;
            public const string CLIENT_ID_0 = CloudSetting.sClientIdRAMV;
            public static readonly string INVALIDID = CGlobalSettings.sNAREPLACE;
            public const string INFORMATIONTITLE = "INFORMATIONTITLE";
            public const string MOBILESERVICES = "MOBILESERVICES";
            public const string REGISTERWITHCLOUD = "REGISTERWITHCLOUD";
            public const string UNREGISTER = "UNREGISTER";
            public const string MSG_CLOUDUNREGPERLOCAL = "MSG_CLOUDUNREGPERLOCAL";
            public const string MSG_PINTOKENCONFIG_CBSNOTCONFIG = "MSG_PINTOKENCONFIG_CBSNOTCONFIG";
            public const string CLOUD_LOGIN_ERR1 = "CLOUD_LOGIN_ERR1";
            public const string CLOUD_LOGOUT_ERR1 = "CLOUD_LOGOUT_ERR1";
            // The cloud's row of the WebServices table and its address column.
            public const string DATABASE_WEBSERVICES_SERVICETYPE_INDEX = "ID = ";
            public const int DATABASE_WEBSERVICES_CBSSERVICETYPE = (int)DataBaseManager.WebserviceType.CBS;
            public const string EVS_WEBSERVICES_URL = "URL";
        }

        private static class GlobalConstants
        {
            public const string Null_String = "";
            public const string MessageBoxCaptionError = "MessageBoxCaptionError";
            public const string MessageBoxCaptionInformation = "MessageBoxCaptionInformation";
            public const string CBSProtocalVersion = CloudSetting.sProtocolVersionRAMV;
            public const string ServiceClientID = CloudSetting.sClientIdRAMV;
        }

        private static class OCXMessage
        {
            public const string AutoHealingErrorCaption = "AutoHealingErrorCaption";
        }

        private static class OSMProperties
        {
            public const string SubCategory_Rsc = "SubCategory_Rsc";
            public const string Message_RSCVal_Null = "Message_RSCVal_Null";
            public const string Message_PingResult_is_False = "Message_PingResult_is_False";
        }

        private static class RS_Global
        {
            // The firmware versions' display column.
            public const string glClComboBoxDisplayMember = "FirmwareVersion";
            public const string glLogFilterKeys = "CPanelDataView";
        }

        private static class RS_ConstString
        {
            public const string RAMVMAIN = "RAMVMAIN";
            public const string ACCOUNT_DEFAULT_FIRMWARE_SELECTION = "ACCOUNT_DEFAULT_FIRMWARE_SELECTION";
            public const string ACCOUNT_AUTOMATIC_FIRMWARE_SELECTION = "ACCOUNT_AUTOMATIC_FIRMWARE_SELECTION";
            public const string FirmwareVersionfetchenFailed = "FirmwareVersionfetchenFailed";
            public const string SavingPanelFirmwareDataFailed = "SavingPanelFirmwareDataFailed";
        }

        /// <summary>
        /// Columns of the cloud-ID list (every account's AccountPanelMapping row with its name).
        /// </summary>
        private static class TableField
        {
            public static readonly string PANELIDFIELD = "PanelID";
            public static readonly string PANELGUIDFIELD = "AccountGUID";
        }

        private static class DatabaseConstant
        {
            public const string PRODUCT_ID = "PanelID";
        }

        private static class ApplicationConstants
        {
            // The CIAM access token of a sign-in that holds none.
            public const string ZeroStr = "0";
        }

        private static class PanelConstants
        {
            /// <summary>
            /// The panel types that take a firmware update over unattended mode (btnOk posts it for
            /// the same range).
            /// </summary>
            public enum PanelTypeEnum
            {
                Amax1000 = 77,
                Amax4000Pro = 82
            }
        }

        private static class RAMVApplicationConstants
        {
            public const string RAMV_SOURCE_NAME = "CPanelDataView";
        }

        /// <summary>
        /// The wireless systems of cmbWSNSystem, in combo order (the value is the combo index).
        /// </summary>
        private enum WSNSystem
        {
            WSNSYSTEMNORTHAMERICA = 0,
            WSNSYSTEMEMEAPACIFIC = 1
        }

        /// <summary>
        /// Bits of the UOM action mask: the panel sync, history, time, arming and reset choices of
        /// the modem tab, added together.
        /// </summary>
        private enum UOMActions
        {
            OPERATION = 1,
            CLOSEONLY = 2,
            TIME = 4,
            PANELSYNCNEVER = 8,
            AC = 16,
            BLOCK = 32,
            TIMEZONEOFFSET = 64,
            QUICKARM = 128,
            FORCEARM = 256,
            V4BYAREA = 512,
            ALARMSGOODBYE = 1024,
            ALARMSTOP = 2048
        }
    }

    /// <summary>
    /// The date format the cloud service writes a licence's expiry date in.
    /// </summary>
    internal static class TimeAndDateSettings
    {
        public const string DateFomat = "yyyy-MM-dd";
    }
}

namespace __Primary.Constants
{
    /// <summary>
    /// The registry key and value that tell whether this machine is paired with the online service
    /// tool; the panel view's cloud tab reads the same key through f.dp.aph() and f.dp.cru().
    /// </summary>
    internal static class CRegistryPath
    {
        public static readonly string ENTERPRISE_SYNC_SETTING_PATH = f.dp.aph();
        public static readonly string ENTERPRISE_SYNC_SETTING_PANEL_CONN_ALLOWED_KEY = f.dp.cru();
    }
}
