using System;

namespace RAMV.DataBaseManager
{
    /// <summary>
    /// Only the first member has an explicit value, starting at 1. Every later member takes the
    /// previous value plus one, so Account is 1, PanelAccount is 2 and PanelAccountAll is 3.
    /// Inserting, removing or reordering a member renumbers everything after it. Any code that
    /// stores a TableType as an integer, casts one to or from an int, or compares values
    /// numerically would then read a different member than before. New members are safest added at
    /// the end of the list. The default value of this enum is 0, which matches no named member. A
    /// field that is never assigned, or a cast from 0, therefore yields a value that no case here
    /// handles. Check for it wherever a TableType arrives from outside the type system.
    /// </summary>
    public enum TableType
    {
        /// <summary>
        /// Account Table
        /// </summary>
        Account = 1,
        /// <summary>
        /// PanelAccount Table
        /// </summary>
        PanelAccount,
        /// <summary>
        /// PanelAccountAll Table
        /// </summary>
        PanelAccountAll,
        /// <summary>
        /// Template Account table
        /// </summary>
        TemplateAccount,
        /// <summary>
        /// All Accounts
        /// </summary>
        AllAccounts,
        /// <summary>
        /// History
        /// </summary>
        History,
        /// <summary>
        /// Historys
        /// </summary>
        Historys,
        /// <summary>
        /// Activity
        /// </summary>
        Activity,
        /// <summary>
        /// TimeWindow
        /// </summary>
        TimeWindow,
        /// <summary>
        /// Operator
        /// </summary>
        Operator,
        /// <summary>
        /// PanelType
        /// </summary>
        PanelType,
        /// <summary>
        /// SecuritySettings
        /// </summary>
        SecuritySettings,
        /// <summary>
        /// DatalockSettings
        /// </summary>
        DatalockSettings,
        /// <summary>
        /// HistoryGroupsEvent
        /// </summary>
        HistoryGroupsEvent,
        /// <summary>
        /// ActivityTypes
        /// </summary>
        ActivityTypes,
        /// <summary>
        /// Lottery
        /// </summary>
        Lottery,
        /// <summary>
        /// WorkList
        /// </summary>
        WorkList,
        /// <summary>
        /// ActivityTypeSettings
        /// </summary>
        ActivityTypeSettings,
        /// <summary>
        /// PanelModemStrings
        /// </summary>
        PanelModemStrings,
        /// <summary>
        /// ModemStrings
        /// </summary>
        ModemStrings,
        /// <summary>
        /// Links
        /// </summary>
        Links,
        /// <summary>
        /// PanelNotes
        /// </summary>
        PanelNotes,
        /// <summary>
        /// Panel Accounts
        /// </summary>
        PanelAccounts,
        /// <summary>
        /// Panel Account DSF
        /// </summary>
        PanelAccountsDSF,
        /// <summary>
        /// Enterprise
        /// </summary>
        Enterprise,
        /// <summary>
        /// User
        /// </summary>
        User,
        /// <summary>
        /// User Group
        /// </summary>
        UserGroup,
        /// <summary>
        /// Schedule
        /// </summary>
        Schedule,
        /// <summary>
        /// Holiday
        /// </summary>
        Holiday,
        /// <summary>
        /// Available Panels
        /// </summary>
        AvailablePanels,
        /// <summary>
        /// Enterprise Accounts
        /// </summary>
        EnterpriseAccounts,
        /// <summary>
        /// Enterprise Accounts All
        /// </summary>
        EnterpriseAccountsAll,
        /// <summary>
        /// Enterprise Users
        /// </summary>
        EnterpriseUsers,
        /// <summary>
        /// Enterprise User Groups
        /// </summary>
        EnterpriseUserGroups,
        /// <summary>
        /// Enterprise Schedules
        /// </summary>
        EnterpriseSchedules,
        /// <summary>
        /// Enterprise Holidays
        /// </summary>
        EnterpriseHolidays,
        /// <summary>
        /// UserGrp_User
        /// </summary>
        UserGrp_User,
        /// <summary>
        /// UserGrp_Schedule
        /// </summary>
        UserGrp_Schedule,
        /// <summary>
        /// Area_UserGrp
        /// </summary>
        Area_UserGrp,
        /// <summary>
        /// Area_Schedule
        /// </summary>
        Area_Schedule,
        /// <summary>
        /// Areas
        /// </summary>
        Areas,
        /// <summary>
        /// User_UserGrp
        /// </summary>
        User_UserGrp,
        /// <summary>
        /// Schedule_Holiday
        /// </summary>
        Schedule_Holiday,
        /// <summary>
        /// UserGrp_Skd
        /// </summary>
        UserGrp_Skd,
        /// <summary>
        /// UserGrp_PnlActs_Skd
        /// </summary>
        UserGrp_PnlActs_Skd,
        /// <summary>
        /// NoOfAreas
        /// </summary>
        NoOfAreas,
        /// <summary>
        /// PanelID
        /// </summary>
        PanelID,
        /// <summary>
        /// UserGrp_PnlActs
        /// </summary>
        UserGrp_PnlActs,
        /// <summary>
        /// Table in Temporary Db
        /// </summary>
        Temp_UserGrp_Skd,
        /// <summary>
        /// Table in Temporary Db
        /// </summary>
        Temp_UserGrp_PnlActs,
        /// <summary>
        /// Table in Temporary Db
        /// </summary>
        Temp_UserGrp_PnlActs_Skd,
        /// <summary>
        /// Fill Datatable by joining Temporary Table and UserGroup table
        /// </summary>
        Update_From_Temp_UserGrp_Skd,
        /// <summary>
        /// Fill Datatable by joining Temporary Table and UserGroup table
        /// </summary>
        Update_From_Temp_UserGrp_PnlActs,
        /// <summary>
        /// Fill Datatable by joining Temporary Table and UserGroup table
        /// </summary>
        Update_From_Temp_UserGrp_PnlActs_Skd,
        /// <summary>
        /// EnterpriseSelection
        /// </summary>
        EnterpriseSelection,
        /// <summary>
        /// AreaCount_For_Panel
        /// </summary>
        AreaCount_For_Panel,
        /// <summary>
        /// AreaCount_For_UserGroup
        /// </summary>
        AreaCount_For_UserGroup,
        /// <summary>
        /// EncryptionSettings
        /// </summary>
        EncryptionSettings,
        /// <summary>
        /// HistoryFilter_PanelName
        /// </summary>
        HistoryFilter_PanelName,
        /// <summary>
        /// ActivityFilter_PanelName
        /// </summary>
        ActivityFilter_PanelName,
        /// <summary>
        /// HistoryFilter_AcctNo
        /// </summary>
        HistoryFilter_AcctNo,
        /// <summary>
        /// ActivityFilter_AcctNo
        /// </summary>
        ActivityFilter_AcctNo,
        /// <summary>
        /// Unique Records
        /// </summary>
        Unique_Records,
        /// <summary>
        /// Taking backup in operator table
        /// </summary>
        BackUpOperator,
        /// <summary>
        /// Taking backup in Activity table
        /// </summary>
        BackUpActivity,
        /// <summary>
        /// Taking backup in History table
        /// </summary>
        BackUpHistory,
        /// <summary>
        /// Taking backup in TimeWindow table
        /// </summary>
        BackUpTimeWindow,
        /// <summary>
        /// Restore Operator Data
        /// </summary>
        RestoreOperatorData,
        /// <summary>
        /// Restore TimeWindow
        /// </summary>
        RestoreTimeWindow,
        /// <summary>
        /// WorkListAlerts
        /// </summary>
        WorkListAlerts,
        /// <summary>
        /// RAMIIPanelType
        /// </summary>
        RAMIIPanelType,
        /// <summary>
        /// UOM_PanelSettings
        /// </summary>
        UOM_PanelSettings,
        /// <summary>
        /// Panel Filter: Panel Name
        /// </summary>
		PanelFilter_PanelName,
        /// <summary>
        /// Panel Filter: Account
        /// </summary>
        PanelFilter_AcctNo,
        /// <summary>
        /// PanelFilter_PanelType 
        /// </summary>
        PanelFilter_PanelType,
        /// <summary>
        /// PanelAccountFilter
        /// </summary>
        PanelAccountFilter,
        /// <summary>
        /// PanelType_TypeID
        /// </summary>
        PanelType_TypeID,
        /// <summary>
        /// Activity_RowCount
        /// </summary>
        Activity_RowCount,
        /// <summary>
        /// Activity_GetSingleRow
        /// </summary>
        Activity_GetSingleRow,
        /// <summary>
        /// Panel_RowCount
        /// </summary>
        Panel_RowCount,
        /// <summary>
        /// New Account, TemplateAccount, PanelAccount, PanelAccountAll Existing Information
        /// </summary>
        NewAccount_ExistingInformation,
        /// <summary>
        /// Pnl Acts Table
        /// </summary>
        PnlActs,
        /// <summary>
        /// PhoneNumbers Table
        /// </summary>
        PhoneNumbers,
        /// <summary>
        /// Family Panels Table
        /// </summary>
        FamilyPanels,
        /// <summary>
        /// Lock Table
        /// </summary>
        Lock,
        /// <summary>
        /// Unlock Table
        /// </summary>
        Unlock,
        /// <summary>
        /// DAT Table
        /// </summary>
        DAT,
        /// <summary>
        /// LocalFirmwares Table
        /// </summary>
        LocalFirmwares,
        /// <summary>
        /// Locate Table
        /// </summary>
        Locate,
        /// <summary>
        /// Template_RowCount Table
        /// </summary>
        Template_RowCount,

        /// <summary>
        /// CellularDataPlan
        /// </summary>
        CellularDataPlan,

        /// <summary>
        /// Firmware_Panel_And_Modules_Supported table
        /// </summary>
        Firmware_Panel_And_Modules_Supported,
        /// <summary>
        /// Panel Capacity
        /// </summary>
        PanelCapacity,

        /// <summary>
        /// DataPlanMap table
        /// </summary>
        DataPlanMap,

        /// <summary>
        /// CellularSettingsPrintList
        /// </summary>
        CellularSettingsPrintList,
        /// <summary>
        /// Modem_Group
        /// </summary>
        Modem_Group,
        /// <summary>
        /// Proxy
        /// </summary>
        Proxy,
        /// <summary>
        /// Proxy Credential
        /// </summary>
        ProxyCredential,
        /// <summary>
        /// Webservice Type table
        /// </summary>
        WebServiceType,
        /// <summary>
        /// Webservice Credential
        /// </summary>
        WSCredential,
        /// <summary>
        /// RSCDealerInfo table name
        /// </summary>
        RSCDealerInfo,
        /// <summary>
        /// AccountPanelMapping table name
        /// </summary>
        AccountPanelMapping,
        /// <summary>
        /// Webservice table name
        /// </summary>
        Webservice,
        /// <summary>
        /// CellularMEID
        /// </summary>
        CellularMEID,
        /// <summary>
        /// CellularIPAddress
        /// </summary>
        CellularIPAddress,
        /// <summary>
        /// CloudPrintList
        /// </summary>
        CloudPrintList,
        /// <summary>
        /// RemoteAccessSupport
        /// </summary>
        RemoteAccessSupport,
        /// <summary>
        /// OperatorDetails table
        /// </summary>
        OperatorDetails,
        /// <summary>
        /// Panel_Top_Row
        /// </summary>
        Panel_Top_Row,
        /// <summary>
        /// OperatorProxyCredentials table
        /// </summary>
        OperatorProxyCredentials,
        /// <summary>
        /// OperatorWSCredentials table
        /// </summary>
        OperatorWSCredentials,
        /// <summary>
        /// WebServices table
        /// </summary>
        WebServices,
        /// <summary>
        /// DealerInfo table
        /// </summary>
        DealerInfo,
        /// <summary>
        /// Cellulardetails table
        /// </summary>
        CellularDetails,
        /// <summary>
        /// CellularPort table
        /// </summary>
        CellularPort,
        ///<summary>
        /// PanelPort table
        /// </summary>
        PanelPort,
        ///<summary>
        /// DatalockLocate  table
        /// </summary>
        DatalockLocate,
        ///<summary>
        /// Address table
        /// </summary>
        Address,
        ///<summary>
        /// PanelVersion table
        /// </summary>
        PanelVersion,
        ///<summary>
        /// TimeWindowAssignment table
        /// </summary>
        TimeWindowAssignment,
        /// <summary>
        /// CellularCellNumber table
        /// </summary>
        CellularCellNumber,
        /// <summary>
        /// RPS Manager table
        /// </summary>
        RPSManager,
         /// <summary>
        /// CIAM Soft Mapping Status table
        /// </summary>
        CIAMSoftmappingstatus,
        /// <summary>
        /// ServerCollation
        /// </summary>
        ServerCollation,
        /// <summary>
        /// Server Property
        /// </summary>
        ServerProperty,
        /// <summary>
        /// Backup UMMChangeLog Table
        /// </summary>
        BackUpUMMChangeLog,
        /// <summary>
        /// Backup UMMOptions Table
        /// </summary>
        BackUpUMMOptions,
        /// <summary>
        /// Backup UMMUserArealevelmapping Table
        /// </summary>
        BackUpUMMUserArealevelmapping,
        /// <summary>
        /// Backup UMMUserAttributes Table
        /// </summary>
        BackUpUMMUserAttributes,
        /// <summary>
        /// Backup UMMUsers Table
        /// </summary>
        BackUpUMMUsers,
        /// <summary>
        /// Backup UserMapping Table
        /// </summary>
        BackUpUserMapping,
        /// <summary>
        /// Backup UMMUserAttributesUserID Table
        /// </summary>
        BackUpUMMUserAttributesUserIDList,
        /// <summary>
        /// Backup UMMUserUserID Table
        /// </summary>
        BackUpUMMUserUserIDList
    }

    /// <summary>
    /// To maintain Webservice Type Id - Type mapping
    /// </summary>
    public enum WebserviceType
    {
        /// <summary>
        /// Wyless is fixed at 1 so the members match the numeric type ids this enum maps. 0 is left
        /// without a name, so a default or unset value can be told apart from a real web service
        /// type.
        /// </summary>
        Wyless = 1,
        /// <summary>
        /// CBS has no explicit value and takes 2, one more than Wyless. Its id depends on its place
        /// directly after Wyless, so moving it or putting a member between them changes the number
        /// it maps to.
        /// </summary>
        CBS,
        /// <summary>
        /// CBSRSC takes 3 in the same way. A new web service type added after it gets 4, and
        /// earlier ids stay as they are. Inserting one above it would shift its id and break the
        /// mapping to any type id already recorded as 3.
        /// </summary>
        CBSRSC
    }
    
   
}
