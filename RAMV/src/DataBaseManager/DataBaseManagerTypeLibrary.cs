namespace RAMV.DataBaseManager
{
    /// <summary>
    /// Specifies the table types
    /// </summary>
    public enum TableType : int
    {
        /// <summary>
        /// Numbering starts at 1, so default(TableType), which is 0, matches no member. A field
        /// left unset, or an int 0 cast to this type, falls outside every named case.
        /// </summary>
        Account = 1,
        /// <summary>
        /// Indicates the panel table
        /// </summary>
        PanelAccount = 2,


        /// <summary>
        /// Indicates all panel records
        /// </summary>
        PanelAccountAll = 3,

        /// <summary>
        /// Indicates the template
        /// </summary>
        TemplateAccount = 4,

        /// <summary>
        /// Indicates accounts
        /// </summary>
        AllAccounts = 5,


        /// <summary>
        /// Indicates history
        /// </summary>
        History = 6,

        /// <summary>
        /// Indicates the history
        /// </summary>
        Historys = 7,

        /// <summary>
        /// Indicates the activity
        /// </summary>
        Activity = 8,

        /// <summary>
        /// Indicates the time window schedule
        /// </summary>
        TimeWindow = 9,

        /// <summary>
        /// Indicates the op
        /// </summary>
        Operator = 10,

        /// <summary>
        /// Indicates the panel type table
        /// </summary>
        PanelType = 11,

        /// <summary>
        /// Indicates the security settings
        /// </summary>
        SecuritySettings = 12,

        /// <summary>
        /// Indicates the datalock
        /// </summary>
        DatalockSettings = 13,

        HistoryGroupsEvent = 14,

        /// <summary>
        /// Indicates the activity types
        /// </summary>
        ActivityTypes = 15,


        /// <summary>
        /// Indicates the lottery settings
        /// </summary>
        Lottery = 16,

        /// <summary>
        /// Indicates the work list
        /// </summary>
        WorkList = 17,

        /// <summary>
        /// Indicates the activity
        /// </summary>
        ActivityTypeSettings = 18,

        /// <summary>
        /// Indicates the panel
        /// </summary>
        PanelModemStrings = 19,

        /// <summary>
        /// Indicates the modem
        /// </summary>
        ModemStrings = 20,

        /// <summary>
        /// Indicates the links
        /// </summary>
        Links = 21,

        /// <summary>
        /// Indicates the notes
        /// </summary>
        PanelNotes = 22,

        PanelAccounts = 23,


        PanelAccountsDSF = 24,


        /// <summary>
        /// Indicates the Enterprise Config Table name
        /// </summary>
        Enterprise = 25,

        /// <summary>
        /// Indicates the users config Table name
        /// </summary>
        User = 26,

        UserGroup = 27,

        Schedule = 28,

        Holiday = 29,

        AvailablePanels = 30,

        EnterpriseAccounts = 31,

        EnterpriseAccountsAll = 32,

        EnterpriseUsers = 33,

        EnterpriseUserGroups = 34,

        EnterpriseSchedules = 35,

        EnterpriseHolidays = 36,


        /// <summary>
        /// UserGrp_User and User_UserGrp (42) are separate members with different values. Reversing
        /// the order of the name parts selects the other member.
        /// </summary>
        UserGrp_User = 37,

        UserGrp_Schedule = 38,

        Area_UserGrp = 39,

        Area_Schedule = 40,

        Areas = 41,

        User_UserGrp = 42,

        Schedule_Holiday = 43,

        /// <summary>
        /// UserGrp_Skd, Temp_UserGrp_Skd (49) and Update_From_Temp_UserGrp_Skd (52) are three
        /// distinct values. The same pattern holds for the UserGrp_PnlActs and UserGrp_PnlActs_Skd
        /// families, so each name must be chosen exactly.
        /// </summary>
        UserGrp_Skd = 44,

        UserGrp_PnlActs_Skd = 45,

        NoOfAreas = 46,

        PanelID = 47,

        UserGrp_PnlActs = 48,

        Temp_UserGrp_Skd = 49,

        Temp_UserGrp_PnlActs = 50,

        Temp_UserGrp_PnlActs_Skd = 51,

        Update_From_Temp_UserGrp_Skd = 52,

        Update_From_Temp_UserGrp_PnlActs = 53,

        Update_From_Temp_UserGrp_PnlActs_Skd = 54,

        EnterpriseSelection = 55,

        AreaCount_For_Panel = 56,


        AreaCount_For_UserGroup = 57,

        EncryptionSettings = 58,

        /// <summary>
        /// Indicates the history filter panel names
        /// </summary>
        HistoryFilter_PanelName = 59,

        /// <summary>
        /// Indicates the activity filter panel names
        /// </summary>
        ActivityFilter_PanelName = 60,

        /// <summary>
        /// Indicates the history filter acct nos
        /// </summary>
        HistoryFilter_AcctNo = 61,

        /// <summary>
        /// Indicates the activity filter acct nos
        /// </summary>
        ActivityFilter_AcctNo = 62,

        /// <summary>
        /// Indicates the Unique records in enterprise
        /// </summary>
        Unique_Records = 63,


        /// <summary>
        /// Indicates the operator backup
        /// </summary>
        BackUpOperator = 64,

        /// <summary>
        /// Indicates the activity backup
        /// </summary>
        BackUpActivity = 65,

        /// <summary>
        /// Indicates the history backup
        /// </summary>
        BackUpHistory = 66,

        /// <summary>
        /// Indicates the time window backup
        /// </summary>
        BackUpTimeWindow = 67,

        RestoreOperatorData = 68,

        RestoreTimeWindow = 69,

        WorkListAlerts = 70,

        RAMIIPanelType = 71,

        UOM_PanelSettings = 72,

        PanelFilter_PanelName = 73,

        PanelFilter_AcctNo = 74,

        PanelFilter_PanelType = 75,

        PanelAccountFilter = 76,

        PanelType_TypeID = 77,

        Activity_RowCount = 78,
        Activity_GetSingleRow = 79,
        Panel_RowCount = 80,
        NewAccount_ExistingInformation = 81,

        PnlActs = 82,

        PhoneNumbers = 83,

        FamilyPanels = 84,

        Lock = 85,

        Unlock = 86,

        DAT = 87,

        LocalFirmwares = 88,

        Locate = 89,
        Template_RowCount = 90,

        CellularDataPlan = 91,

        Firmware_Panel_And_Modules_Supported = 92,
        PanelCapacity = 93,

        DataPlanMap = 94,

        CellularSettingsPrintList = 95,

        Modem_Group = 96,

        Proxy = 97,

        ProxyCredential = 98,

        WebServiceType = 99,

        WSCredential = 100,

        RSCDealerInfo = 101,

        AccountPanelMapping = 102,

        Webservice = 103,
        CellularMEID = 104,
        CellularIPAddress = 105,
        CloudPrintList = 106,
        RemoteAccessSupport = 107,
        OperatorDetails = 108,
        Panel_Top_Row = 109,
        OperatorProxyCredentials = 110,
        OperatorWSCredentials = 111,
        WebServices = 112,
        DealerInfo = 113,
        CellularDetails = 114,
        CellularPort = 115,
        PanelPort = 116,
        DatalockLocate = 117,
        Address = 118,
        PanelVersion=119,
        TimeWindowAssignment=120,
        CellularCellNumber=121,
        RPSManager = 122,
        CIAMSoftmappingstatus = 123,
        ServerCollation = 124,
        ServerProperty = 125,

        /// <summary>
        /// These backup members are numbered after ServerProperty rather than next to the earlier
        /// backup members at 64 to 67. A check over a numeric range therefore does not catch every
        /// member whose name starts with BackUp.
        /// </summary>
        BackUpUMMChangeLog = 126,
        BackUpUMMOptions = 127,
        BackUpUMMUserArealevelmapping = 128,
        BackUpUMMUserAttributes = 129,
        BackUpUMMUsers = 130,


        BackUpUserMapping = 131,
        BackUpUMMUserAttributesUserIDList = 132,
        BackUpUMMUserUserIDList = 133,

        PIFUpgrade_Failed_Panel_Records = 134,

        PasswordPolicy = 135,
        DBPermissionUnattended = 136,

        DefaultBackupPath = 137,
        DatabaseSpace = 138,
        UpgradeDatabasePermission = 139,

        CreateDatabasePermission = 140,

        ControlServerPermission = 141,

        FreeDriveSpace = 142,

        ReportingDestinationInstruction = 143,

        AllAccountPanelMapping = 144,

        BulkPanelFWUpdate = 145,
        FirmwarePanelFilter = 146,
        /// <summary>
        /// A new member takes the next free number, and no existing value should be renumbered or
        /// reused, because a cast or an int comparison sees only the integer, not the name. Values
        /// run from 1 to 151 with no gaps, so Enum.IsDefined is true for every int in that range
        /// and false for every int outside it.
        /// </summary>
        FirmwareUpdateStatusData = 147,

        /// <summary>The options this installation has (RPS_USER_ROLES); the configuration dialog shows its tabs by them.</summary>
        RPS_USER_ROLES = 148,

        // Another name the panel backup's rename dialog uses for the member above.
        Panel = PanelAccount,

        // The history export's rows: date, time, panel, account, event, details and the panel's type.
        DB_HISTORY = 149,
        // The About box's panel categories (the modem groups: none is checked, none a panel) and the panel types
        // by category.
        PanelCategory = 150,
        SupportedPanelType = 151

    }

    /// <summary>
    /// Specifies the webservice type.
    /// </summary>
    public enum WebserviceType : int
    {
        /// <summary>
        /// Specifies the wyless webservice type.
        /// </summary>
        Wyless = 1,
        /// <summary>
        /// Specifies the CBS webservice type.
        /// </summary>
        CBS = 2,
        /// <summary>
        /// Specifies the CBS RSC webservice type.
        /// </summary>
        CBSRSC = 3
    }
}
