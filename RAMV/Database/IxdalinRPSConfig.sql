-- The program's SQL Server database: tables, the rows a new database needs, and the NET_* procedures that
-- RAMV.DataBaseManager.CDatabaseManager calls. The configuration dialog's "Create Database Tables" runs it in
-- the new database (CConfigurationDialog.CreateDatabase: CGlobalSettings.GetFolderValue(FolderType.enumSQLDir)
-- + CConstants.IXDALIN_RPS_CONFIG_SQL_FILE), one batch per GO line.
-- Column names are those the program's SQL text, its DataRow reads and its parameter names use. GUID columns
-- hold the program's "{...}" strings, so they are nvarchar.

-- ------------------------------------------------------------------ accounts (panels and templates)
CREATE TABLE [dbo].[PanelTypes] (
    [PanelTypeID] int NOT NULL PRIMARY KEY,
    [Name] nvarchar(50) NOT NULL,
    [PIFDataFile] nvarchar(255) NULL,
    [PanelSource] smallint NOT NULL DEFAULT 0,
    [GroupID] int NOT NULL DEFAULT 0,
    [ProductID] int NULL,
    [NoOfAreas] int NOT NULL DEFAULT 1,
    [IsCellularSupported] bit NOT NULL DEFAULT 0,
    [CellularCount] int NOT NULL DEFAULT 0,
    [IsCloudSupported] bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[ModemGroup] (
    [GroupID] int NOT NULL PRIMARY KEY,
    [Name] nvarchar(50) NULL,
    [Order] int NOT NULL DEFAULT 0,
    [InitString] nvarchar(255) NULL,
    [ResetString] nvarchar(255) NULL
)
GO
CREATE TABLE [dbo].[Panel] (
    [PanelID] int IDENTITY(1,1) NOT NULL,
    [GUID] nvarchar(50) NOT NULL,
    [Name] nvarchar(50) NOT NULL,
    [PanelType] int NOT NULL,
    [Category] nvarchar(1) NOT NULL DEFAULT 'U',
    [Description] ntext NULL,
    [Alias] nvarchar(50) NULL,
    [Address] nvarchar(255) NULL,
    [City] nvarchar(50) NULL,
    [State] nvarchar(50) NULL,
    [ZipCode] nvarchar(15) NULL,
    [Contact] nvarchar(50) NULL,
    [CreateDate] datetime NULL,
    [LastModified] datetime NULL,
    [LastCommunication] datetime NULL,
    [LastSend] datetime NULL,
    [LastReceive] datetime NULL,
    [Active] bit NOT NULL DEFAULT 1,
    [VoicePhone] nvarchar(50) NULL,
    [Dataphone] nvarchar(50) NULL,
    [Template] nvarchar(50) NULL,
    [RomRevision] nvarchar(50) NULL,
    [PIFDataFile] nvarchar(255) NULL,
    [Locked] bit NOT NULL DEFAULT 0,
    [ModemID] int NULL,
    [TempPassCode] nvarchar(255) NULL,
    [AccountID] nvarchar(255) NULL,
    [TwoFishKey] nvarchar(50) NULL,
    [EncryptionType] smallint NOT NULL DEFAULT 0,
    [UnattendedStatus] smallint NOT NULL DEFAULT 0,
    [ZoneOffset] smallint NOT NULL DEFAULT 0,
    [EncryptionKeyID] smallint NOT NULL DEFAULT 0,
    [DatalockID] smallint NOT NULL DEFAULT 0,
    [EntId] int NOT NULL DEFAULT 0,
    [ConnectionType] smallint NOT NULL DEFAULT 0,
    [Destinationpath1] nvarchar(255) NULL,
    [is_remote_user_supported] bit NOT NULL DEFAULT 0,
    [ProductID] nvarchar(50) NULL,
    [DeviceID] nvarchar(50) NULL,
    [IntrusionPanelGUID] nvarchar(50) NULL,
    [UnattendedPanelFirmwareUpdateEnabled] bit NOT NULL DEFAULT 0,
    [CurrentPanelFirmware] nvarchar(50) NULL,
    [TargetPanelFirmware] nvarchar(50) NULL,
    [FirmwareUpdateResult] int NOT NULL DEFAULT 0,
    -- the panel's id at the unattended-update service, where that service knows it (firmware status dialog)
    [known_automation_panel_id] nvarchar(50) NULL,
    PRIMARY KEY ([GUID])
)
GO
CREATE TABLE [dbo].[tPnlActs] (
    [PanelGUID] nvarchar(50) NOT NULL,
    [AccountID] nvarchar(15) NULL,
    [AreaNumber] smallint NOT NULL DEFAULT 1
)
GO
-- The settings the panel view keeps for some panel families (CAccountData's Get/Update...Info), one row per account
CREATE TABLE [dbo].[PanelTypeInfo] (
    [PanelGUID] nvarchar(50) NOT NULL PRIMARY KEY,
    [CountryCode] int NOT NULL DEFAULT 0,
    [WSNSystem] int NOT NULL DEFAULT 0,
    [AutoSyncEnable] bit NOT NULL DEFAULT 0,
    [Ack1] int NOT NULL DEFAULT 0,
    [Ack2] int NOT NULL DEFAULT 0,
    [CharTimeOut] int NOT NULL DEFAULT 0,
    [HoursUTC] int NOT NULL DEFAULT 0,
    [MinsUTC] int NOT NULL DEFAULT 0,
    [IsDaylightSaving] bit NOT NULL DEFAULT 0,
    [DayLightSavingTime] int NOT NULL DEFAULT 0,
    [FirstLanguage] int NOT NULL DEFAULT 0,
    [SecondLanguage] int NOT NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[PNoteTypes] (
    [NoteTypeID] int NOT NULL PRIMARY KEY,
    [Name] nvarchar(50) NULL
)
GO
CREATE TABLE [dbo].[PanelNotes] (
    [PanelGUID] nvarchar(50) NOT NULL,
    [NoteTypeID] int NOT NULL,
    [NoteHeader] nvarchar(50) NULL,
    [Memo] ntext NULL
)
GO
CREATE TABLE [dbo].[PhoneNumbers] (
    [PanelGUID] nvarchar(50) NOT NULL,
    [PhoneNumber] nvarchar(50) NULL
)
GO
CREATE TABLE [dbo].[PanelCellularData] (
    [PanelCellularID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PanelGUID] nvarchar(50) NOT NULL,
    [MEID] nvarchar(50) NULL,
    [PhoneNumber] nvarchar(50) NULL,
    [IPAddress] nvarchar(50) NULL,
    [Port] int NULL,
    [UseVPN] bit NOT NULL DEFAULT 0,
    [DataPlanID] nvarchar(50) NULL,
    [DataPlanName] nvarchar(100) NULL,
    [SimpleName] nvarchar(100) NULL,
    [DataPlanMax] int NULL,
    [SMSMax] int NULL,
    [Description] nvarchar(255) NULL,
    [ConnectionID] nvarchar(50) NULL,
    [UserName] nvarchar(100) NULL
)
GO
CREATE TABLE [dbo].[CellularDataPlan] (
    [DataPlanID] nvarchar(50) NOT NULL PRIMARY KEY,
    [DataPlanName] nvarchar(100) NULL,
    [DataPlan] nvarchar(100) NULL,
    [IncludedData] int NULL,
    [IncludedText] int NULL,
    [PollRate] int NULL,
    [RetryCount] int NULL,
    [AckWaitTime] int NULL,
    [CompareOperatorType] int NULL
)
GO
CREATE TABLE [dbo].[DataPlanMap] (
    [DataPlanID] nvarchar(50) NOT NULL,
    [PanelTypeID] int NULL,
    [DataPlanName] nvarchar(100) NULL
)
GO
CREATE TABLE [dbo].[AccountPanelMapping] (
    [AccountGUID] nvarchar(76) NOT NULL PRIMARY KEY,
    [PanelID] nvarchar(255) NULL,
    [RSCToken] nvarchar(255) NULL,
    [IsRegistered] bit NOT NULL DEFAULT 0,
    [IsConnected] bit NOT NULL DEFAULT 0,
    [LicenseExpiration] datetime NULL,
    [LastStatusDateTime] datetime NULL
)
GO
CREATE TABLE [dbo].[PanelCloudData] (
    [PanelGUID] nvarchar(50) NOT NULL PRIMARY KEY,
    [CloudID] nvarchar(400) NULL
)
GO
CREATE TABLE [dbo].[UOM_PnlSettings] (
    [GUID] nvarchar(50) NOT NULL PRIMARY KEY,
    [ActionMask] int NOT NULL DEFAULT 0,
    [PanelID] int NULL,
    [ZoneOffset] smallint NOT NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[LockPanel] (
    [PanelGUID] nvarchar(50) NOT NULL,
    [OperatorGUID] nvarchar(50) NOT NULL
)
GO
CREATE TABLE [dbo].[UnlockPanel] (
    [PanelGUID] nvarchar(50) NOT NULL,
    [OperatorGUID] nvarchar(50) NULL,
    [Response] nvarchar(255) NULL,
    [Date] datetime NULL
)
GO
CREATE TABLE [dbo].[DAT] (
    [GUID] nvarchar(50) NOT NULL PRIMARY KEY,
    [Data] varbinary(max) NULL
)
GO
CREATE TABLE [dbo].[DefaultDAT] (
    [PanelTypeID] int NOT NULL,
    [PIFDATAFILE] nvarchar(255) NOT NULL,
    [Data] varbinary(max) NULL
)
GO
CREATE TABLE [dbo].[DATF] (
    [PanelType] nvarchar(50) NULL,
    [DATFStream] ntext NULL,
    [DATFFileName] nvarchar(255) NULL
)
GO
CREATE TABLE [dbo].[PIFUpgrade_Failed_Panel_Records] (
    [GUID] nvarchar(50) NOT NULL PRIMARY KEY,
    [Old_DBVersionNo] nvarchar(20) NULL
)
GO
CREATE TABLE [dbo].[tblPanelCapacity] (
    [PanelID] int NOT NULL,
    [FeatureName] nvarchar(100) NOT NULL,
    [MaxCount] int NULL
)
GO
-- Modem detection (the program's ModemStrings list also runs here on SQL Server)
CREATE TABLE [dbo].[ModemSearch] ([ID] int NOT NULL PRIMARY KEY, [Name] nvarchar(50) NULL, [List] bit NOT NULL DEFAULT 0)
GO
CREATE TABLE [dbo].[CommonStrings] ([ID] int NOT NULL PRIMARY KEY, [InitString] nvarchar(255) NULL, [ResetString] nvarchar(255) NULL)
GO
CREATE TABLE [dbo].[DetectString] ([ModemType] int NOT NULL, [PanelType] int NOT NULL, [InitString] int NULL, [ResetString] int NULL)
GO

-- ------------------------------------------------------------------ work list and time windows
CREATE TABLE [dbo].[TimeWindows] (
    [GUID] nvarchar(50) NOT NULL,
    [ID] int IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(32) NOT NULL,
    [Description] ntext NULL,
    [StartTime] datetime NULL,
    [StopTime] datetime NULL,
    [Type] smallint NOT NULL DEFAULT 0,
    [Status] smallint NOT NULL DEFAULT 0,
    [DayOfWeek] tinyint NOT NULL DEFAULT 0,
    PRIMARY KEY ([GUID])
)
GO
CREATE TABLE [dbo].[WorkList] (
    [GUID] nvarchar(50) NOT NULL PRIMARY KEY,
    [PanelGUID] nvarchar(50) NOT NULL,
    [TimeWindowGUID] nvarchar(50) NULL,
    [ProcessDate] datetime NULL,
    [Priority] smallint NOT NULL DEFAULT 0,
    [ActionMask] int NOT NULL DEFAULT 0,
    [Status] smallint NOT NULL DEFAULT 0,
    [VPNID] nvarchar(50) NULL,
    [UnattendedOverCloudStatus] varchar(1) NULL
)
GO
CREATE TABLE [dbo].[WorkActions] (
    [GUID] nvarchar(50) NOT NULL PRIMARY KEY,
    [WorkGUID] nvarchar(50) NOT NULL,
    [ActionType] int NULL
)
GO
CREATE TABLE [dbo].[WorkActionTypes] ([ID] int NOT NULL PRIMARY KEY, [Name] nvarchar(50) NULL)
GO
CREATE TABLE [dbo].[WorkListAlert] ([Alert] bit NOT NULL DEFAULT 0)
GO

-- ------------------------------------------------------------------ operators
CREATE TABLE [dbo].[Operator] (
    [OperatorID] int IDENTITY(1,1) NOT NULL,
    [GUID] nvarchar(50) NOT NULL,
    [Name] nvarchar(50) NULL,
    [Description] ntext NULL,
    [Address] nvarchar(100) NULL,
    [City] nvarchar(50) NULL,
    [State] nvarchar(50) NULL,
    [ZipCode] nvarchar(15) NULL,
    [UserName] nvarchar(50) NOT NULL,
    [Password] nvarchar(255) NULL,
    [CreateDate] datetime NULL,
    [LastModified] datetime NULL,
    [Active] bit NOT NULL DEFAULT 1,
    [Notes] ntext NULL,
    [Phone] nvarchar(32) NULL,
    [AuthorityLevel] smallint NOT NULL DEFAULT 0,
    [BuiltIn] bit NOT NULL DEFAULT 0,
    [CheckSum] ntext NULL,
    [LangID] int NOT NULL DEFAULT 0,
    [DefaultPanelViewerID] int NOT NULL DEFAULT 0,
    [HideIntroPages] bit NOT NULL DEFAULT 0,
    [EnableCloudRefresh] bit NOT NULL DEFAULT 0,
    [CIAMGlobalGUID] nvarchar(256) NULL,
    [CIAMUserEmailAddress] nvarchar(256) NULL,
    [ForceChangePassword] bit NOT NULL DEFAULT 0,
    [PasswordModifyDate] datetime NULL,
    PRIMARY KEY ([GUID])
)
GO
CREATE TABLE [dbo].[OperatorLinks] (
    [GUID] nvarchar(50) NOT NULL PRIMARY KEY,
    [OperatorGUID] nvarchar(50) NOT NULL,
    [Key] nvarchar(255) NULL,
    [Caption] nvarchar(32) NULL
)
GO
CREATE TABLE [dbo].[PasswordPolicy] (
    [ID] int NOT NULL PRIMARY KEY,
    [MinimumLengthEnable] bit NOT NULL DEFAULT 0,
    [MinimumLength] int NOT NULL DEFAULT 0,
    [ValidityPeriodEnable] bit NOT NULL DEFAULT 0,
    [ValidityPeriod] int NOT NULL DEFAULT 0,
    [ValidityPeriodEnableDate] datetime NULL,
    [SpecialCharacterEnable] bit NOT NULL DEFAULT 0,
    [NumericCharacterEnable] bit NOT NULL DEFAULT 0,
    [UpperCaseCharacterEnable] bit NOT NULL DEFAULT 0,
    [UniquePasswordEnable] bit NOT NULL DEFAULT 0
)
GO

-- ------------------------------------------------------------------ activity and history
CREATE TABLE [dbo].[ActivityTypes] (
    [ID] int NOT NULL PRIMARY KEY,
    [CategoryID] int NOT NULL DEFAULT 0,
    [Name] nvarchar(100) NULL,
    [DisplayCode] nvarchar(100) NULL,
    [Status] int NOT NULL DEFAULT 1,
    [GroupID] int NOT NULL DEFAULT 0,
    [Groups] nvarchar(100) NULL,
    [State] int NOT NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[Activity] (
    [GUID] nvarchar(255) NOT NULL,
    [ActivityID] int IDENTITY(1,1) NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ID] int NOT NULL,
    [Category] nvarchar(255) NULL,
    [Group] nvarchar(255) NULL,
    [Details] nvarchar(255) NULL,
    [PanelName] nvarchar(255) NULL,
    [AccountNum] nvarchar(255) NULL,
    [PanelType] nvarchar(255) NULL,
    PRIMARY KEY ([GUID])
)
GO
CREATE TABLE [dbo].[tblActivityLogSize] ([ActivityLogSize] int NOT NULL)
GO
CREATE TABLE [dbo].[HistoryEventGroups] ([GroupID] int NOT NULL DEFAULT 0, [Groups] nvarchar(100) NULL, [DetailID] int NOT NULL)
GO
CREATE TABLE [dbo].[tblHistoryGroupEvents] ([EventID] int NOT NULL PRIMARY KEY, [GroupID] int NOT NULL DEFAULT 0)
GO
CREATE TABLE [dbo].[History] (
    [GUID] nvarchar(50) NOT NULL,
    [HistoryID] int IDENTITY(1,1) NOT NULL,
    [EventID] int NOT NULL,
    [EventDate] datetime NULL,
    [EventTime] datetime NULL,
    [PanelGUID] nvarchar(50) NULL,
    [PanelID] int NULL,
    [AccountNum] nvarchar(50) NULL,
    [AreaNum] nvarchar(50) NULL,
    [Details] nvarchar(255) NULL,
    [CreateDate] datetime NULL,
    [EventName] nvarchar(100) NULL,
    [PanelName] nvarchar(50) NULL,
    PRIMARY KEY ([GUID])
)
GO

-- ------------------------------------------------------------------ system configuration
CREATE TABLE [dbo].[tblVersion] ([ID] int NOT NULL PRIMARY KEY, [Version] nvarchar(20) NOT NULL)
GO
CREATE TABLE [dbo].[tSecurity] ([ID] int NOT NULL PRIMARY KEY, [SettingName] nvarchar(100) NOT NULL, [MinLevel] smallint NOT NULL DEFAULT 0)
GO
CREATE TABLE [dbo].[tblDataLock] ([ID] int NOT NULL PRIMARY KEY, [Type] smallint NOT NULL DEFAULT 0, [Value] nvarchar(255) NULL, [Name] nvarchar(25) NULL)
GO
CREATE TABLE [dbo].[tblEncryptionKey] ([ID] int NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [Value] nvarchar(255) NULL, [KeySize] int NOT NULL DEFAULT 128)
GO
CREATE TABLE [dbo].[tblLottery] (
    [OperatorID] int NOT NULL DEFAULT 0, [PanelID] int NOT NULL DEFAULT 0, [TemplateID] int NOT NULL DEFAULT 0,
    [GroupID] int NOT NULL DEFAULT 0, [HistoryID] int NOT NULL DEFAULT 0, [AccountID] int NOT NULL DEFAULT 0,
    [ActivityID] int NOT NULL DEFAULT 0, [LinkID] int NOT NULL DEFAULT 0, [FileID] int NOT NULL DEFAULT 0,
    [TimeWindowID] int NOT NULL DEFAULT 0, [WorkListID] int NOT NULL DEFAULT 0, [WorkActionID] int NOT NULL DEFAULT 0,
    [EntID] int NOT NULL DEFAULT 0, [UserID] int NOT NULL DEFAULT 0, [UserGrpID] int NOT NULL DEFAULT 0,
    [ScheduleID] int NOT NULL DEFAULT 0, [UserGrpPnlAcctsId] int NOT NULL DEFAULT 0, [HolidayID] int NOT NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[Proxy] (
    [ID] int NOT NULL PRIMARY KEY,
    [Name] nvarchar(255) NULL,
    [UseProxy] bit NOT NULL DEFAULT 0,
    [URL] nvarchar(255) NULL,
    [Port] int NULL
)
GO
CREATE TABLE [dbo].[OperatorProxyCredentials] (
    [OperatorGUID] nvarchar(255) NOT NULL PRIMARY KEY,
    [UseDefault] bit NOT NULL DEFAULT 1,
    [User] nvarchar(255) NULL,
    [Password] nvarchar(255) NULL,
    [Domain] nvarchar(255) NULL
)
GO
CREATE TABLE [dbo].[WebServiceTypes] ([ID] int NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL)
GO
CREATE TABLE [dbo].[WebServices] (
    [ID] int NOT NULL PRIMARY KEY,
    [Name] nvarchar(255) NULL,
    [URL] nvarchar(550) NULL,
    [DefaultURL] nvarchar(550) NULL,
    [Port] int NULL
)
GO
CREATE TABLE [dbo].[OperatorWSCredentials] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [OperatorGUID] nvarchar(255) NOT NULL,
    [WebServiceType] int NOT NULL DEFAULT 0,
    [WSUserName] nvarchar(255) NULL,
    [WSPassword] nvarchar(255) NULL,
    [WSDealerdID] nvarchar(255) NULL
)
GO
CREATE TABLE [dbo].[RSCDealerInfo] (
    [ID] int NOT NULL PRIMARY KEY,
    [Name] nvarchar(255) NULL, [Phone] nvarchar(255) NULL, [Address] nvarchar(255) NULL, [Address2] nvarchar(255) NULL,
    [City] nvarchar(255) NULL, [State] nvarchar(255) NULL, [Country] nvarchar(255) NULL, [PostalCode] nvarchar(255) NULL,
    [Email] nvarchar(255) NULL, [Website] nvarchar(255) NULL, [ContactName] nvarchar(255) NULL,
    [LogoImage] varbinary(max) NULL, [CustomerID] nvarchar(256) NULL
)
GO
CREATE TABLE [dbo].[RPSManager] (
    [RPSGUID] nvarchar(50) NOT NULL PRIMARY KEY,
    [ServicePortalOnboarded] bit NOT NULL DEFAULT 0,
    [UseDeviceConnectionService] bit NOT NULL DEFAULT 0,
    [AllowCBSAuthCloudPanelConnections] bit NOT NULL DEFAULT 1,
    [AllowRPSUploadPanelInfo] bit NOT NULL DEFAULT 0,
    [OnlineServiceKey] nvarchar(255) NULL,
    [OSKMapped] bit NOT NULL DEFAULT 0,
    [CIAMSwitchtoUserHub] bit NOT NULL DEFAULT 0,
    [CIAMEnabled] bit NOT NULL DEFAULT 0,
    [CustomerID] nvarchar(256) NULL,
    [DealerID] nvarchar(256) NULL,
    [ServicePortalURL] nvarchar(550) NULL,
    [SSOMyProfilePageURL] nvarchar(550) NULL
)
GO
CREATE TABLE [dbo].[ReportingDestinationInstruction] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [InstructionSetId] int NOT NULL DEFAULT 0,
    [SourceNetworkAddress] nvarchar(255) NULL,
    [SourcePortNUmber] int NOT NULL DEFAULT 0,
    [SourceSupervisionID] int NOT NULL DEFAULT 0,
    [SourceSupervisionIDEnabled] bit NOT NULL DEFAULT 0,
    [NetworkAddressToReplace] nvarchar(255) NULL,
    [PortNumberToReplace] int NOT NULL DEFAULT 0,
    [SupervisionIDToReplace] int NOT NULL DEFAULT 0,
    [SupervisionIDToReplaceEnabled] bit NOT NULL DEFAULT 0,
    [AESKeySizeToReplace] int NOT NULL DEFAULT 0,
    [AESKeyToReplace] nvarchar(255) NULL,
    [AESKeySizeEnabled] bit NOT NULL DEFAULT 0,
    [InstructionActiveStatus] bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[CustomTextDetails] (
    [CustomText1] nvarchar(255) NULL, [CustomText2] nvarchar(255) NULL, [CustomText3] nvarchar(255) NULL, [CreatedDate] datetime NULL
)
GO
CREATE TABLE [dbo].[Module_Details] (
    [Module_ID] nvarchar(50) NOT NULL PRIMARY KEY,
    [Firmware_Type] nvarchar(50) NULL,
    [Firmware_Sub_Type] nvarchar(50) NULL,
    [Module_Name] nvarchar(100) NULL
)
GO
CREATE TABLE [dbo].[Panel_Module_ID_Grouping] ([PanelID] int NOT NULL, [ModuleID] nvarchar(50) NOT NULL)
GO
-- the configuration dialog: the last database operation the installer or upgrade ran (its database tab shows the
-- latest), the options this installation has (its tabs show by them) and the EZ accounts' automatic call-in
CREATE TABLE [dbo].[LastActivitySummary] (
    [OperationName] int NOT NULL,
    [LastOpertationExecuted] datetime NULL,
    [UpgradeScriptName] nvarchar(255) NULL,
    [DatabaseVersion] nvarchar(20) NULL,
    [LogPath] nvarchar(255) NULL,
    [BackupStatus] int NULL,
    [UpgradeScriptStatus] int NULL,
    [ConfigAccountBeforeOperation] int NULL,
    [ConfigAccountAfterOperation] int NULL,
    [CreateDBStatus] int NULL,
    [RestoreDBStatus] int NULL
)
GO
CREATE TABLE [dbo].[RPS_USER_ROLES] ([roleID] int NOT NULL PRIMARY KEY, [roleName] nvarchar(100) NULL)
GO
CREATE TABLE [dbo].[EZAutomaticCallIn] (
    [PanelName] nvarchar(50) NOT NULL PRIMARY KEY,
    [DayOfWeek] int NOT NULL DEFAULT 0,
    [CallInHour] int NOT NULL DEFAULT 0,
    [CallInMinute] int NOT NULL DEFAULT 0,
    [Frequency] int NOT NULL DEFAULT 0,
    [DayOfMonth] int NOT NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[LocalFirmwares] (
    [GUID] nvarchar(50) NOT NULL PRIMARY KEY,
    [FileName] nvarchar(255) NULL,
    [GroupID] nvarchar(50) NULL,
    [Version] nvarchar(50) NULL,
    [Description] nvarchar(255) NULL,
    [data] varbinary(max) NULL
)
GO

-- ------------------------------------------------------------------ user management (UMM)
CREATE TABLE [dbo].[UMMUsers] ([UserID] nvarchar(50) NOT NULL PRIMARY KEY, [FirstName] nvarchar(50) NULL, [LastName] nvarchar(50) NULL, [MiddleInitial] nvarchar(5) NULL, [Description] nvarchar(255) NULL)
GO
CREATE TABLE [dbo].[UMMUserAttributes] ([UserID] nvarchar(50) NOT NULL PRIMARY KEY, [Passcode] nvarchar(50) NULL, [Sitecode] int NULL, [Carddata] nvarchar(50) NULL, [CardType] nvarchar(50) NULL, [Keydata] nvarchar(50) NULL, [KeyType] nvarchar(50) NULL)
GO
CREATE TABLE [dbo].[UMMUserArealevelmapping] ([UserArealevelMappingID] nvarchar(50) NOT NULL, [UserID] nvarchar(50) NOT NULL, [AreaLevels] nvarchar(255) NULL)
GO
CREATE TABLE [dbo].[UMMOptions] ([OptionName] nvarchar(100) NOT NULL PRIMARY KEY, [OptionType] nvarchar(50) NULL, [OptionValue] nvarchar(255) NULL, [DefaultValue] nvarchar(255) NULL)
GO
CREATE TABLE [dbo].[UMMChangeLog] (
    [ID] int IDENTITY(1,1) NOT NULL, [TimeOfChange] datetime NULL, [ChangedBy] nvarchar(50) NULL, [PanelName] nvarchar(50) NULL,
    [ItemChanged] nvarchar(100) NULL, [ItemIndex] int NULL, [PropertyChanged] nvarchar(100) NULL, [PropertyIndex] int NULL,
    [FromValue] nvarchar(255) NULL, [ToValue] nvarchar(255) NULL
)
GO
CREATE TABLE [dbo].[UserMapping] ([UserID] nvarchar(50) NOT NULL, [PanelName] nvarchar(50) NOT NULL, [UserNumber] nvarchar(20) NULL)
GO

-- ------------------------------------------------------------------ enterprises, access users, schedules
CREATE TABLE [dbo].[Enterprise] ([EntId] int NOT NULL PRIMARY KEY, [Name] nvarchar(50) NULL, [Description] nvarchar(255) NULL)
GO
CREATE TABLE [dbo].[Users] ([UserId] int NOT NULL PRIMARY KEY, [Name] nvarchar(255) NULL, [EntId] int NOT NULL DEFAULT 0, [Description] nvarchar(255) NULL, [PassCode] nvarchar(255) NULL, [AccessCardData] nvarchar(255) NULL, [CheckSum] nvarchar(255) NULL)
GO
CREATE TABLE [dbo].[UserGroup] ([UserGrpId] int NOT NULL PRIMARY KEY, [Name] nvarchar(50) NULL, [EntId] int NOT NULL DEFAULT 0, [Description] nvarchar(255) NULL, [Authority] int NOT NULL DEFAULT 0)
GO
CREATE TABLE [dbo].[Schedule] (
    [SkdId] int NOT NULL PRIMARY KEY, [Name] nvarchar(50) NULL, [EntId] int NOT NULL DEFAULT 0, [Description] nvarchar(255) NULL,
    [MondayStartTime] datetime NULL, [MondayEndTime] datetime NULL, [TuesdayStartTime] datetime NULL, [TuesdayEndTime] datetime NULL,
    [WednesdayStartTime] datetime NULL, [WednesdayEndTime] datetime NULL, [ThursdayStartTime] datetime NULL, [ThursdayEndTime] datetime NULL,
    [FridayStartTime] datetime NULL, [FridayEndTime] datetime NULL, [SaturdayStartTime] datetime NULL, [SaturdayEndTime] datetime NULL,
    [SundayStartTime] datetime NULL, [SundayEndTime] datetime NULL, [DayOfWeek] int NOT NULL DEFAULT 0, [SingleSlot] bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[Holiday] ([HolidayId] int NOT NULL PRIMARY KEY, [EntId] int NOT NULL DEFAULT 0, [Name] nvarchar(50) NULL, [Description] nvarchar(255) NULL, [HolidayDate] datetime NULL, [Recursive] bit NOT NULL DEFAULT 0)
GO
CREATE TABLE [dbo].[Users_UserGrp_Relation] ([UserGrpId] int NOT NULL, [UserId] int NOT NULL)
GO
CREATE TABLE [dbo].[Holiday_Skd_Relation] ([HolidayId] int NOT NULL, [SkdId] int NOT NULL)
GO
CREATE TABLE [dbo].[UserGrp_Skd_Relation] ([UserGrpId] int NOT NULL, [SkdId] int NOT NULL)
GO
CREATE TABLE [dbo].[UserGrp_PnlActs_Relation] ([UsergrpPnlAcctsId] int NOT NULL PRIMARY KEY, [UserGrpId] int NOT NULL, [PanelID] nvarchar(50) NOT NULL, [AreaNumber] nvarchar(10) NULL, [Enable] bit NOT NULL DEFAULT 0)
GO
CREATE TABLE [dbo].[UserGrp_PnlActs_Skd_Relation] ([UsergrpPnlAcctsSkdId] int IDENTITY(1,1) NOT NULL, [UsergrpPnlAcctsId] int NOT NULL, [SkdId] int NOT NULL)
GO
CREATE TABLE [dbo].[Temp_UserGrp_Skd] ([UserGrpId] int NOT NULL, [SkdId] int NOT NULL)
GO
CREATE TABLE [dbo].[Temp_UserGrp_PnlActs] ([UsergrpPnlAcctsId] int NOT NULL, [UserGrpId] int NOT NULL, [PanelID] nvarchar(50) NOT NULL, [AreaNumber] nvarchar(10) NULL, [Enable] bit NOT NULL DEFAULT 0)
GO
CREATE TABLE [dbo].[Temp_UserGrp_PnlActs_Skd] ([UsergrpPnlAcctsId] int NOT NULL, [SkdId] int NOT NULL)
GO

-- ------------------------------------------------------------------ rows a new database needs
INSERT INTO [dbo].[tblVersion] ([ID], [Version]) VALUES (1, N'6.14.001')
GO
-- the installation's online-service row (RPSManager): the program reads it at every start and only updates it; its
-- RPSGUID identifies the installation to the online services.
INSERT INTO [dbo].[RPSManager] ([RPSGUID]) VALUES (NEWID())
GO
-- the built-in operator, the unattended user (GUID as CLoginDialog names it): user name Admin, administrator level
-- 15; its password is AppResources.UnattendedKey and its check sum EncryptString(UserName + Password + level), both
-- encrypted with RAMV.Encryption.CCrypt as COperatorData reads them. The sign-in's free-access link (user Admin,
-- password Admin) lets it in until its password is changed (README).
INSERT INTO [dbo].[Operator] ([GUID], [Name], [UserName], [Password], [AuthorityLevel], [BuiltIn], [CheckSum], [CreateDate], [LastModified])
VALUES (N'{96A61CB2-0DE8-11D7-8D73-00400533224E}', N'Admin', N'Admin', N'rxXGPaC8AZ16fBPGoZTwBQ==', 15, 1,
        N'TxdJ38GQFU/2aEEoaqBiQVmONiJNxI3TlNN8tcvrYEM=', GETDATE(), GETDATE())
GO
INSERT INTO [dbo].[tblLottery] DEFAULT VALUES
GO
INSERT INTO [dbo].[tblActivityLogSize] ([ActivityLogSize]) VALUES (30)
GO
INSERT INTO [dbo].[WorkListAlert] ([Alert]) VALUES (0)
GO
-- the password policy, off, with the lengths the configuration dialog starts from (4 characters, 1 day)
INSERT INTO [dbo].[PasswordPolicy] ([ID], [MinimumLength], [ValidityPeriod]) VALUES (1, 4, 1)
GO
INSERT INTO [dbo].[Enterprise] ([EntId], [Name], [Description]) VALUES (0, N'', N'')
GO
INSERT INTO [dbo].[tblDataLock] ([ID], [Type], [Value], [Name]) VALUES (1, 0, N'0', N'None')
GO
INSERT INTO [dbo].[tblEncryptionKey] ([ID], [Name], [Value], [KeySize]) VALUES (1, N'None', N'', 128)
GO
INSERT INTO [dbo].[Proxy] ([ID], [Name], [UseProxy], [URL], [Port]) VALUES (1, N'Proxy', 0, N'', 0)
GO
-- web services by WebserviceType: 1 cellular, 2 the cloud (RAMV/src/RPSCloud reads its URL), 3 RSC; Advanced Settings
-- edits the three URLs
INSERT INTO [dbo].[WebServiceTypes] ([ID], [Name]) VALUES (1, N'Cellular')
GO
INSERT INTO [dbo].[WebServiceTypes] ([ID], [Name]) VALUES (2, N'Cloud')
GO
INSERT INTO [dbo].[WebServiceTypes] ([ID], [Name]) VALUES (3, N'RSC')
GO
INSERT INTO [dbo].[WebServices] ([ID], [Name], [URL], [DefaultURL]) VALUES (1, N'Cellular', N'', N'')
GO
INSERT INTO [dbo].[WebServices] ([ID], [Name], [URL], [DefaultURL]) VALUES (2, N'Cloud', N'', N'')
GO
INSERT INTO [dbo].[WebServices] ([ID], [Name], [URL], [DefaultURL]) VALUES (3, N'RSC', N'', N'')
GO
-- the one reporting-destination instruction, which the configuration dialog updates in place (its reset state: all-zero
-- addresses, port 7700, supervision 3, no AES key, not active)
INSERT INTO [dbo].[ReportingDestinationInstruction] ([InstructionSetId], [SourceNetworkAddress], [SourcePortNUmber], [SourceSupervisionID], [NetworkAddressToReplace], [PortNumberToReplace], [SupervisionIDToReplace], [AESKeyToReplace]) VALUES (0, N'0.0.0.0', 7700, 3, N'0.0.0.0', 7700, 3, N'None')
GO
INSERT INTO [dbo].[PNoteTypes] ([NoteTypeID], [Name]) VALUES (1, N'Notes')
GO
INSERT INTO [dbo].[PNoteTypes] ([NoteTypeID], [Name]) VALUES (2, N'System Notes')
GO
INSERT INTO [dbo].[CellularDataPlan] ([DataPlanID], [DataPlanName], [DataPlan]) VALUES (N'0', N'None', N'No Plan')
GO
-- the panel types (the program's own IDs, RAMV.DataBaseManager.PanelTypes): 63 to 83, the types the code compares
-- by number, named as its enums name them ("Panel type NN" where the code has no name); opened by the .NET panel
-- engine (PanelSource 2); 74 to 83 reach the cloud. One modem group holds them; each starts from an empty default
-- panel data file (DefaultDAT) when a new account is made.
INSERT INTO [dbo].[ModemGroup] ([GroupID], [Name], [Order], [InitString], [ResetString]) VALUES (1, N'Default', 1, N'', N'')
GO
INSERT INTO [dbo].[PanelTypes] ([PanelTypeID], [Name], [PIFDataFile], [PanelSource], [GroupID], [IsCloudSupported]) VALUES
    (63, N'GV3V1', N'63.dat', 2, 1, 0),
    (64, N'Advanced6', N'64.dat', 2, 1, 0),
    (65, N'Panel type 65', N'65.dat', 2, 1, 0),
    (66, N'GV3V2', N'66.dat', 2, 1, 0),
    (67, N'Advanced9_XL', N'67.dat', 2, 1, 0),
    (68, N'Panel type 68', N'68.dat', 2, 1, 0),
    (69, N'TPLUS4V1', N'69.dat', 2, 1, 0),
    (70, N'Integrator3232', N'70.dat', 2, 1, 0),
    (71, N'Integrator3232TwoDoor', N'71.dat', 2, 1, 0),
    (72, N'TPLUS4V2', N'72.dat', 2, 1, 0),
    (73, N'ADVANCED8_XL', N'73.dat', 2, 1, 0),
    (74, N'US1B_520', N'74.dat', 2, 1, 1),
    (75, N'US1B_581', N'75.dat', 2, 1, 1),
    (76, N'US1B_582', N'76.dat', 2, 1, 1),
    (77, N'B5Series', N'77.dat', 2, 1, 1),
    (78, N'Panel type 78', N'78.dat', 2, 1, 1),
    (79, N'Panel type 79', N'79.dat', 2, 1, 1),
    (80, N'Panel type 80', N'80.dat', 2, 1, 1),
    (81, N'Panel type 81', N'81.dat', 2, 1, 1),
    (82, N'B9Series', N'82.dat', 2, 1, 1),
    (83, N'B6512', N'83.dat', 2, 1, 1)
GO
INSERT INTO [dbo].[DefaultDAT] ([PanelTypeID], [PIFDATAFILE]) VALUES
    (63, N'63.dat'), (64, N'64.dat'), (65, N'65.dat'), (66, N'66.dat'), (67, N'67.dat'), (68, N'68.dat'), (69, N'69.dat'),
    (70, N'70.dat'), (71, N'71.dat'), (72, N'72.dat'), (73, N'73.dat'), (74, N'74.dat'), (75, N'75.dat'), (76, N'76.dat'),
    (77, N'77.dat'), (78, N'78.dat'), (79, N'79.dat'), (80, N'80.dat'), (81, N'81.dat'), (82, N'82.dat'), (83, N'83.dat')
GO
-- the installation's options: the firmware files, the cellular library and the VPN update (the configuration
-- dialog keeps its firmware, cellular and VPN tabs for them); each panel type is a firmware module of its own
INSERT INTO [dbo].[RPS_USER_ROLES] ([roleID], [roleName]) VALUES (3, N'RPSImportFirmwareFiles'), (4, N'RPSCellularLibrary'), (5, N'RPS_VPNUPDATE')
GO
INSERT INTO [dbo].[Module_Details] ([Module_ID], [Firmware_Type], [Module_Name]) SELECT CAST([PanelTypeID] AS nvarchar(50)), N'Panel', [Name] FROM [dbo].[PanelTypes]
GO
-- the activity types (ActivityTypes.ID is eActivityTypesID's value, Name and DisplayCode its name, the text the
-- resource manager shows); row 0 is the root the configuration dialog's activity list skips. The event groups
-- (45 to 47) are the top level (CategoryID 0): the configuration dialog's activity list shows them, the filter
-- dialog lists them (GroupID 0, Groups the name, State the value the activity list matches CategoryID against);
-- each type's CategoryID is its group. All are logged (Status 1)
INSERT INTO [dbo].[ActivityTypes] ([ID], [CategoryID], [Name], [DisplayCode], [Status]) VALUES
    (0, -1, N'Activity', N'Activity', 1),
    (1, 47, N'AddedTemplate', N'AddedTemplate', 1),
    (2, 47, N'ApplicationExit', N'ApplicationExit', 1),
    (3, 46, N'AttemptsActivityTypeID', N'AttemptsActivityTypeID', 1),
    (4, 46, N'Authorization', N'Authorization', 1),
    (5, 45, N'CALLBACK_GLOBAL_ADDRESS_AND_PORT_CHANGED', N'CALLBACK_GLOBAL_ADDRESS_AND_PORT_CHANGED', 1),
    (6, 45, N'CALLBACK_SETTING_UPDATED', N'CALLBACK_SETTING_UPDATED', 1),
    (7, 47, N'Cloud_SettingsCloudTab', N'Cloud_SettingsCloudTab', 1),
    (8, 47, N'CONFIGURATION_SETTINGS_3', N'CONFIGURATION_SETTINGS_3', 1),
    (9, 45, N'ConnectCloudPanel', N'ConnectCloudPanel', 1),
    (10, 45, N'ConnectLocalPanel', N'ConnectLocalPanel', 1),
    (11, 45, N'ConnectToRegisteredPanel', N'ConnectToRegisteredPanel', 1),
    (12, 47, N'DatabaseBackup', N'DatabaseBackup', 1),
    (13, 47, N'DATABASERESTORED', N'DATABASERESTORED', 1),
    (14, 47, N'DELETE_TIME_WINDOW', N'DELETE_TIME_WINDOW', 1),
    (15, 47, N'DeletedTemplate', N'DeletedTemplate', 1),
    (16, 45, N'DOWNLOAD', N'DOWNLOAD', 1),
    (17, 47, N'eActivityImportExecuted', N'eActivityImportExecuted', 1),
    (18, 47, N'eCONFIG_WS', N'eCONFIG_WS', 1),
    (19, 47, N'eConnectionToOtherDBID', N'eConnectionToOtherDBID', 1),
    (20, 47, N'EditedTemplate', N'EditedTemplate', 1),
    (21, 45, N'eEditElementTaken', N'eEditElementTaken', 1),
    (22, 47, N'ENTER_TIME_WINDOW', N'ENTER_TIME_WINDOW', 1),
    (23, 47, N'eRASDealerInfoChanges', N'eRASDealerInfoChanges', 1),
    (24, 47, N'eStartRemoteProgrammer', N'eStartRemoteProgrammer', 1),
    (25, 47, N'ExportDBSelected', N'ExportDBSelected', 1),
    (26, 47, N'MODIFY_TIME_WINDOW', N'MODIFY_TIME_WINDOW', 1),
    (27, 45, N'PANELSIMPORTED', N'PANELSIMPORTED', 1),
    (28, 47, N'ProxyServer_SettingsCBSTab', N'ProxyServer_SettingsCBSTab', 1),
    (29, 47, N'RAM_ID_DATABASE_CHANGE', N'RAM_ID_DATABASE_CHANGE', 1),
    (30, 47, N'RAM_ID_DEALER_UPDATE', N'RAM_ID_DEALER_UPDATE', 1),
    (31, 47, N'RAM_ID_SETTINGS_CONNECTIVITY_PROXY', N'RAM_ID_SETTINGS_CONNECTIVITY_PROXY', 1),
    (32, 47, N'RAMVEventDebug', N'RAMVEventDebug', 1),
    (33, 45, N'RECORD_ADDED', N'RECORD_ADDED', 1),
    (34, 45, N'RECORD_DELETED', N'RECORD_DELETED', 1),
    (35, 45, N'RECORD_EDITED', N'RECORD_EDITED', 1),
    (36, 45, N'REMOTE_ACCESS_MODEMS_LAUNCHED', N'REMOTE_ACCESS_MODEMS_LAUNCHED', 1),
    (37, 45, N'RPSActiveDeviceActivityCategory', N'RPSActiveDeviceActivityCategory', 1),
    (38, 47, N'RPSCellular_SettingsEWSTab', N'RPSCellular_SettingsEWSTab', 1),
    (39, 47, N'U_RPS_OFFLINE011', N'U_RPS_OFFLINE011', 1),
    (40, 46, N'USER_LOGOUT', N'USER_LOGOUT', 1),
    (41, 46, N'USER_MAINTENANCE_1', N'USER_MAINTENANCE_1', 1),
    (42, 46, N'USER_MAINTENANCE_4', N'USER_MAINTENANCE_4', 1),
    (43, 46, N'USER_MAINTENANCE_6', N'USER_MAINTENANCE_6', 1),
    (44, 46, N'UserLogin', N'UserLogin', 1)
GO
INSERT INTO [dbo].[ActivityTypes] ([ID], [CategoryID], [Name], [DisplayCode], [Status], [GroupID], [Groups], [State]) VALUES
    (45, 0, N'Panel', N'Panel', 1, 0, N'Panel', 45),
    (46, 0, N'Operator', N'Operator', 1, 0, N'Operator', 46),
    (47, 0, N'System', N'System', 1, 0, N'System', 47)
GO
-- the secured operations (tSecurity.ID is SecuredOperations' value, SettingName its name); MinLevel 0 lets every
-- operator perform them until the security settings raise it
INSERT INTO [dbo].[tSecurity] ([ID], [SettingName], [MinLevel]) VALUES
    (1, N'AccountAssistance', 0),
    (2, N'AccountAssistant', 0),
    (3, N'AccountExport', 0),
    (4, N'AccountTemplateReport', 0),
    (5, N'Activity_List', 0),
    (6, N'ActivityList', 0),
    (7, N'ActivityLogSettings', 0),
    (8, N'ADD_AUTHORIZED_USER', 0),
    (9, N'ADD_USER', 0),
    (10, N'AddSystemNote', 0),
    (11, N'AddTimeWindow', 0),
    (12, N'AllowFirmwareOption', 0),
    (13, N'Backup_Restore', 0),
    (14, N'BtnCloud', 0),
    (15, N'CallBackSettings', 0),
    (16, N'CBS', 0),
    (17, N'CELLULAR', 0),
    (18, N'COMM_QUEUE_AUTOUPDATE', 0),
    (19, N'Communication', 0),
    (20, N'CONFIGURATION_ASSISTANT', 0),
    (21, N'Create_Update_System_Notes', 0),
    (22, N'CreateUser', 0),
    (23, N'DatalockLog', 0),
    (24, N'DatalockSettings', 0),
    (25, N'DealerInfoSettings', 0),
    (26, N'DELETE_OPERATOR', 0),
    (27, N'DeleteTimeWindow', 0),
    (28, N'eActivityLogSetupTab', 0),
    (29, N'EasyAccessPassword', 0),
    (30, N'eCallbackOptionsTab', 0),
    (31, N'eCallBackSettingsTab', 0),
    (32, N'eCellularTab', 0),
    (33, N'eCommunicationsTab', 0),
    (34, N'eDatalockSetupTab', 0),
    (35, N'eDealerInfoTab', 0),
    (36, N'EDIT_ACTIVITYLIST', 0),
    (37, N'EDIT_AUTHORIZED_USER', 0),
    (38, N'EDIT_USER', 0),
    (39, N'EditActivityLog', 0),
    (40, N'EditCBSSettings', 0),
    (41, N'EditCellularSetting', 0),
    (42, N'EditCommunicationSettings', 0),
    (43, N'EditDatalockSettings', 0),
    (44, N'EditDealerInfo', 0),
    (45, N'EditEncryptionSettings', 0),
    (46, N'EditFileLocationsSettings', 0),
    (47, N'EditModemSettings', 0),
    (48, N'EditPanel_Type_Firmware', 0),
    (49, N'EditPasswordPolicy', 0),
    (50, N'EditRecordLog', 0),
    (51, N'EditSecuritySettings', 0),
    (52, N'EditTelephonySettings', 0),
    (53, N'EditTimeWindow', 0),
    (54, N'EditUOMSettings', 0),
    (55, N'EditVPNSetting', 0),
    (56, N'EditWebproxy', 0),
    (57, N'eEncryptionSetupTab', 0),
    (58, N'eFileLocationTab', 0),
    (59, N'eModemSetupTab', 0),
    (60, N'EnableMPECommands', 0),
    (61, N'Encryption', 0),
    (62, N'EncryptionSetting', 0),
    (63, N'EnterpriseSolution', 0),
    (64, N'enumEditDataLockSettings', 0),
    (65, N'enumEditEncryptionSettings', 0),
    (66, N'enumEditFirmwareUpdateSettings', 0),
    (67, N'enumEditModemSettings', 0),
    (68, N'enumEditSecuritySettings', 0),
    (69, N'enumEditUOMSettings', 0),
    (70, N'enumEditVPNSettings', 0),
    (71, N'ePasswordPolicySettingsTab', 0),
    (72, N'ePermissionMapTab', 0),
    (73, N'eUOMModemSettingsTab', 0),
    (74, N'eVPNSettingsTab', 0),
    (75, N'eWebProxyTab', 0),
    (76, N'FileLocation', 0),
    (77, N'Firmware', 0),
    (78, N'FIRMWARE', 0),
    (79, N'FirmwarePermission', 0),
    (80, N'Global_Settings', 0),
    (81, N'History_List', 0),
    (82, N'HistoryList', 0),
    (83, N'Import_Export', 0),
    (84, N'k_OP_DELETE_FROM_HISTORY', 0),
    (85, N'k_OP_HIST_DATA_EDIT', 0),
    (86, N'k_OP_TOOLBAR_VIEW', 0),
    (87, N'LaunchConfigurationAssistant', 0),
    (88, N'ManageUsers', 0),
    (89, N'Modem', 0),
    (90, N'ModemSettings', 0),
    (91, N'ModemUOM', 0),
    (92, N'ModifyTimeWindow', 0),
    (93, N'Operator_List', 0),
    (94, N'OperatorList', 0),
    (95, N'Panel_List', 0),
    (96, N'PanelList', 0),
    (97, N'PanelPassword', 0),
    (98, N'PasswordPolicy', 0),
    (99, N'PEG_ACCOUNT_MANAGER_ACCESS', 0),
    (100, N'Print', 0),
    (101, N'PrintView', 0),
    (102, N'PrintViewOrReport', 0),
    (103, N'RAM_OP_CallBackURI', 0),
    (104, N'RAM_OP_CBS', 0),
    (105, N'RAM_OP_Cellular', 0),
    (106, N'RAM_OP_COMS', 0),
    (107, N'RAM_OP_DealerInfo', 0),
    (108, N'RAM_OP_DleData', 0),
    (109, N'RAM_OP_ENCRYPTION', 0),
    (110, N'RAM_OP_FLS', 0),
    (111, N'RAM_OP_LOG', 0),
    (112, N'RAM_OP_MDS', 0),
    (113, N'RAM_OP_PASSWORD_POLICY', 0),
    (114, N'RAM_OP_Proxy', 0),
    (115, N'RAM_OP_STS', 0),
    (116, N'RAM_OP_UOM', 0),
    (117, N'RAM_OP_VPN', 0),
    (118, N'ReadDatabase', 0),
    (119, N'RemoteServiceAssistance', 0),
    (120, N'Reports', 0),
    (121, N'Security', 0),
    (122, N'SecurityLog', 0),
    (123, N'SelectFirmware', 0),
    (124, N'Template_List', 0),
    (125, N'TemplateAccountList', 0),
    (126, N'TemplateCreate', 0),
    (127, N'TemplateDelete', 0),
    (128, N'TemplateEdit', 0),
    (129, N'TemplateView', 0),
    (130, N'Time_Window_List', 0),
    (131, N'UOM', 0),
    (132, N'VIEW_ACTIVITYLIST', 0),
    (133, N'VIEW_OPERATOR', 0),
    (134, N'ViewRecordLog', 0),
    (135, N'ViewTimeWindow', 0),
    (136, N'VPN', 0),
    (137, N'VPNDetails', 0),
    (138, N'WebProxySettings', 0),
    (139, N'WriteDatabase', 0),
    (140, N'WriteSystemConfigSettings', 0),
    (141, N'WriteToFile', 0),
    (142, N'WriteToPanel', 0)
GO

-- ------------------------------------------------------------------ functions
-- dbo.SplitString(version, separator, limit), which the panel list's cloud column calls: 1 when the number the
-- firmware version's first two parts make ("3.02" of "3.02.005") is below limit, else 0 (also for a version that
-- is not a number).
CREATE FUNCTION [dbo].[SplitString] (@String nvarchar(50), @Separator nchar(1), @Limit decimal(10, 2))
RETURNS int
AS
BEGIN
    DECLARE @First int = CHARINDEX(@Separator, @String)
    DECLARE @Second int = CHARINDEX(@Separator, @String + @Separator, @First + 1)
    DECLARE @Version nvarchar(50) = CASE WHEN @First = 0 THEN @String ELSE LEFT(@String, @Second - 1) END
    IF ISNUMERIC(@Version) = 0
        RETURN 0
    RETURN CASE WHEN CAST(@Version AS decimal(10, 2)) < @Limit THEN 1 ELSE 0 END
END
GO

-- ------------------------------------------------------------------ procedures: accounts
-- @condition lists are the quoted keys the program joins with commas: '{a}','{b}'
CREATE PROCEDURE [dbo].[NET_GetPanelAccountRecord] @condition nvarchar(255) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Panel.*, PanelTypes.PanelSource, PanelTypes.Name AS Type,
           WorkList.GUID AS WorkListGUID, WorkList.TimeWindowGUID, WorkList.ProcessDate,
           WorkList.Priority, WorkList.ActionMask, WorkList.Status, WorkList.VPNID, PanelNotes.Memo
    FROM ((Panel LEFT JOIN WorkList ON Panel.GUID = WorkList.PanelGUID)
          INNER JOIN PanelTypes ON Panel.PanelType = PanelTypes.PanelTypeID)
          LEFT JOIN PanelNotes ON (Panel.GUID = PanelNotes.PanelGUID AND PanelNotes.NoteTypeID = 2)
    WHERE Panel.GUID = @condition
END
GO
CREATE PROCEDURE [dbo].[NET_InsertPanelDetails]
    @GUID nvarchar(255), @panelname nvarchar(50) = NULL, @pifdatafile nvarchar(50) = NULL, @description ntext = NULL,
    @createdate datetime = NULL, @lastmodified datetime = NULL, @lastsend datetime = NULL, @lastreceive datetime = NULL,
    @lastcommunication datetime = NULL, @category nvarchar(1) = 'U', @address nvarchar(255) = NULL, @paneltype int = 0,
    @Contact nvarchar(50) = NULL, @dataphone nvarchar(50) = NULL, @AccountID nvarchar(255) = NULL, @voicephone nvarchar(50) = NULL,
    @temppasscode nvarchar(255) = NULL, @romrevision nvarchar(10) = NULL, @unattendedstatus smallint = 0,
    @encryptiontype smallint = 0, @zoneoffset smallint = 0, @encryptionKeyID smallint = 0, @datalock smallint = 0,
    @entid smallint = 0, @isRemoteUserSupported bit = 0
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO Panel ([GUID], Name, PIFDataFile, Description, CreateDate, LastModified, LastSend, LastReceive, LastCommunication,
                       Category, Address, PanelType, Contact, Dataphone, AccountID, VoicePhone, TempPassCode, RomRevision,
                       UnattendedStatus, EncryptionType, ZoneOffset, EncryptionKeyID, DatalockID, EntId, is_remote_user_supported)
    VALUES (@GUID, @panelname, @pifdatafile, @description, @createdate, @lastmodified, @lastsend, @lastreceive, @lastcommunication,
            @category, @address, @paneltype, @Contact, @dataphone, @AccountID, @voicephone, @temppasscode, @romrevision,
            ISNULL(@unattendedstatus, 0), ISNULL(@encryptiontype, 0), ISNULL(@zoneoffset, 0), ISNULL(@encryptionKeyID, 0),
            ISNULL(@datalock, 0), ISNULL(@entid, 0), ISNULL(@isRemoteUserSupported, 0))
END
GO
CREATE PROCEDURE [dbo].[NET_UpdatePanelDetails]
    @GUID nvarchar(255), @panelname nvarchar(50) = NULL, @description nvarchar(4000) = NULL, @address nvarchar(255) = NULL,
    @paneltype int = NULL, @Contact nvarchar(50) = NULL, @dataphone nvarchar(50) = NULL, @accountid nvarchar(255) = NULL,
    @pifdatafile nvarchar(50) = NULL, @voicephone nvarchar(50) = NULL, @temppasscode nvarchar(255) = NULL,
    @twofishkey nvarchar(50) = NULL, @unattendedstatus smallint = NULL, @encryptiontype smallint = NULL,
    @zoneoffset smallint = NULL, @encryptionKeyID smallint = NULL, @datalock smallint = NULL, @lastmodified datetime = NULL,
    @lastsend datetime = NULL, @lastreceive datetime = NULL, @lastcommunication datetime = NULL, @isRemoteUserSupported bit = NULL
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE Panel SET Name = ISNULL(@panelname, Name), Description = ISNULL(@description, Description),
        Address = ISNULL(@address, Address), PanelType = ISNULL(@paneltype, PanelType), Contact = ISNULL(@Contact, Contact),
        Dataphone = ISNULL(@dataphone, Dataphone), AccountID = ISNULL(@accountid, AccountID),
        PIFDataFile = ISNULL(@pifdatafile, PIFDataFile), VoicePhone = ISNULL(@voicephone, VoicePhone),
        TempPassCode = ISNULL(@temppasscode, TempPassCode), TwoFishKey = ISNULL(@twofishkey, TwoFishKey),
        UnattendedStatus = ISNULL(@unattendedstatus, UnattendedStatus), EncryptionType = ISNULL(@encryptiontype, EncryptionType),
        ZoneOffset = ISNULL(@zoneoffset, ZoneOffset), EncryptionKeyID = ISNULL(@encryptionKeyID, EncryptionKeyID),
        DatalockID = ISNULL(@datalock, DatalockID), LastModified = ISNULL(@lastmodified, LastModified),
        LastSend = ISNULL(@lastsend, LastSend), LastReceive = ISNULL(@lastreceive, LastReceive),
        LastCommunication = ISNULL(@lastcommunication, LastCommunication),
        is_remote_user_supported = ISNULL(@isRemoteUserSupported, is_remote_user_supported)
    WHERE GUID = @GUID
END
GO
CREATE PROCEDURE [dbo].[NET_DeleteAccount] @condition nvarchar(max)
AS
BEGIN
    SET NOCOUNT ON;
    EXEC ('DELETE FROM Panel WHERE GUID IN (' + @condition + ')')
END
GO
CREATE PROCEDURE [dbo].[NET_GetPanelAccounts] @condition nvarchar(255)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM tPnlActs WHERE AreaNumber = 1 AND PanelGUID = @condition
END
GO
CREATE PROCEDURE [dbo].[NET_InsertPanelAccounts] @pa_panelguid nvarchar(38), @pa_accountid nvarchar(15) = NULL, @pa_areanumber smallint = 1
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO tPnlActs (PanelGUID, AccountID, AreaNumber) VALUES (@pa_panelguid, @pa_accountid, ISNULL(@pa_areanumber, 1))
END
GO
CREATE PROCEDURE [dbo].[NET_DeletePanelAccounts] @condition nvarchar(max)
AS
BEGIN
    SET NOCOUNT ON;
    EXEC ('DELETE FROM tPnlActs WHERE PanelGUID IN (' + @condition + ')')
END
GO
CREATE PROCEDURE [dbo].[NET_GetPanelNotes] @guid nvarchar(255), @noteid nvarchar(100)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM PanelNotes WHERE PanelGUID = @guid AND NoteTypeID = CONVERT(int, @noteid)
END
GO
CREATE PROCEDURE [dbo].[NET_InsertPanelNotes] @PanelGUID nvarchar(38), @notetypeid int, @noteheader nvarchar(25) = NULL, @memo ntext = NULL
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO PanelNotes (PanelGUID, NoteTypeID, NoteHeader, Memo) VALUES (@PanelGUID, @notetypeid, @noteheader, @memo)
END
GO
CREATE PROCEDURE [dbo].[NET_UpdateSystemNotes] @panelGUID nvarchar(50), @noteheader nvarchar(50) = NULL, @notetypeid int, @memo ntext = NULL
AS
BEGIN
    SET NOCOUNT ON;
    IF EXISTS (SELECT 1 FROM PanelNotes WHERE PanelGUID = @panelGUID AND NoteTypeID = @notetypeid)
        UPDATE PanelNotes SET NoteHeader = @noteheader, Memo = @memo WHERE PanelGUID = @panelGUID AND NoteTypeID = @notetypeid
    ELSE
        INSERT INTO PanelNotes (PanelGUID, NoteTypeID, NoteHeader, Memo) VALUES (@panelGUID, @notetypeid, @noteheader, @memo)
END
GO
CREATE PROCEDURE [dbo].[NET_DeletePanelNotes] @condition nvarchar(max)
AS
BEGIN
    SET NOCOUNT ON;
    EXEC ('DELETE FROM PanelNotes WHERE PanelGUID IN (' + @condition + ')')
END
GO
CREATE PROCEDURE [dbo].[NET_SetUnAttendedStatus] @guidCondition nvarchar(255)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE Panel SET UnattendedStatus = 0 WHERE GUID IN (SELECT PanelGUID FROM WorkList WHERE TimeWindowGUID = @guidCondition)
END
GO
CREATE PROCEDURE [dbo].[NET_GetPanelCellularData] @guid nvarchar(38)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM PanelCellularData WHERE PanelGUID = @guid ORDER BY PanelCellularID
END
GO
CREATE PROCEDURE [dbo].[NET_InsertPanelCelluarData]
    @PanelGUID nvarchar(38), @MEID nvarchar(50) = NULL, @PhoneNumber nvarchar(50) = NULL, @IPAddress nvarchar(50) = NULL,
    @Port int = NULL, @UseVPN bit = 0, @DataPlanID nvarchar(50) = NULL, @DataPlanName nvarchar(100) = NULL,
    @SimpleName nvarchar(100) = NULL, @DataPlanMax int = NULL, @SMSMax int = NULL, @Description nvarchar(255) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO PanelCellularData (PanelGUID, MEID, PhoneNumber, IPAddress, Port, UseVPN, DataPlanID, DataPlanName, SimpleName,
                                   DataPlanMax, SMSMax, Description)
    VALUES (@PanelGUID, @MEID, @PhoneNumber, @IPAddress, @Port, ISNULL(@UseVPN, 0), @DataPlanID, @DataPlanName, @SimpleName,
            @DataPlanMax, @SMSMax, @Description)
END
GO
CREATE PROCEDURE [dbo].[NET_UpdatePanelCelluarData]
    @PanelGUID nvarchar(38), @MEID nvarchar(50) = NULL, @PhoneNumber nvarchar(50) = NULL, @IPAddress nvarchar(50) = NULL,
    @Port int = NULL, @UseVPN bit = 0, @DataPlanID nvarchar(50) = NULL, @DataPlanName nvarchar(100) = NULL,
    @SimpleName nvarchar(100) = NULL, @DataPlanMax int = NULL, @SMSMax int = NULL, @Description nvarchar(255) = NULL,
    @PanelCellularID int = NULL
AS
BEGIN
    SET NOCOUNT ON;
    IF @PanelCellularID IS NOT NULL AND EXISTS (SELECT 1 FROM PanelCellularData WHERE PanelCellularID = @PanelCellularID)
        UPDATE PanelCellularData SET PanelGUID = @PanelGUID, MEID = @MEID, PhoneNumber = @PhoneNumber, IPAddress = @IPAddress,
            Port = @Port, UseVPN = ISNULL(@UseVPN, 0), DataPlanID = @DataPlanID, DataPlanName = @DataPlanName,
            SimpleName = @SimpleName, DataPlanMax = @DataPlanMax, SMSMax = @SMSMax, Description = @Description
        WHERE PanelCellularID = @PanelCellularID
    ELSE
        INSERT INTO PanelCellularData (PanelGUID, MEID, PhoneNumber, IPAddress, Port, UseVPN, DataPlanID, DataPlanName, SimpleName,
                                       DataPlanMax, SMSMax, Description)
        VALUES (@PanelGUID, @MEID, @PhoneNumber, @IPAddress, @Port, ISNULL(@UseVPN, 0), @DataPlanID, @DataPlanName, @SimpleName,
                @DataPlanMax, @SMSMax, @Description)
END
GO
CREATE PROCEDURE [dbo].[NET_DeletePanelCelluarData] @PanelGUID nvarchar(38)
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM PanelCellularData WHERE PanelGUID = @PanelGUID
END
GO
CREATE PROCEDURE [dbo].[NET_GetCellularDataPlan]
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM CellularDataPlan ORDER BY DataPlanName
END
GO
CREATE PROCEDURE [dbo].[NET_GetCellularSettingsPrintList]
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Panel.Name AS PanelName, PanelTypes.Name AS PanelType, PanelCellularData.MEID, PanelCellularData.PhoneNumber,
           PanelCellularData.IPAddress, PanelCellularData.Port, PanelCellularData.UseVPN, PanelCellularData.DataPlanName,
           PanelCellularData.SimpleName, PanelCellularData.DataPlanMax, PanelCellularData.SMSMax, PanelCellularData.Description
    FROM PanelCellularData INNER JOIN Panel ON PanelCellularData.PanelGUID = Panel.GUID
         INNER JOIN PanelTypes ON Panel.PanelType = PanelTypes.PanelTypeID
    WHERE Panel.Category = 'U'
    ORDER BY Panel.Name
END
GO
CREATE PROCEDURE [dbo].[NET_GetCloudPrintList]
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Panel.Name AS PanelName, PanelTypes.Name AS PanelType, AccountPanelMapping.PanelID AS CloudID,
           AccountPanelMapping.IsRegistered, AccountPanelMapping.IsConnected, AccountPanelMapping.LicenseExpiration,
           AccountPanelMapping.LastStatusDateTime
    FROM AccountPanelMapping INNER JOIN Panel ON AccountPanelMapping.AccountGUID = Panel.GUID
         INNER JOIN PanelTypes ON Panel.PanelType = PanelTypes.PanelTypeID
    WHERE Panel.Category = 'U'
    ORDER BY Panel.Name
END
GO
CREATE PROCEDURE [dbo].[NET_GETAccountPanelMapping] @AccountGUID nvarchar(250)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM AccountPanelMapping WHERE AccountGUID = @AccountGUID
END
GO
CREATE PROCEDURE [dbo].[NET_InsertUpdateAccountPanelMapping]
    @AccountGUID nvarchar(76) = NULL, @PanelID nvarchar(255) = NULL, @RSCToken nvarchar(255) = NULL, @IsRegistered bit = NULL,
    @IsConnected bit = NULL, @LicenseExpiration datetime = NULL, @LastStatusDateTime datetime = NULL, @XmlData ntext = NULL
AS
BEGIN
    SET NOCOUNT ON;
    IF EXISTS (SELECT 1 FROM AccountPanelMapping WHERE AccountGUID = @AccountGUID)
        UPDATE AccountPanelMapping SET PanelID = ISNULL(@PanelID, PanelID), RSCToken = ISNULL(@RSCToken, RSCToken),
            IsRegistered = ISNULL(@IsRegistered, IsRegistered), IsConnected = ISNULL(@IsConnected, IsConnected),
            LicenseExpiration = ISNULL(@LicenseExpiration, LicenseExpiration),
            LastStatusDateTime = ISNULL(@LastStatusDateTime, LastStatusDateTime)
        WHERE AccountGUID = @AccountGUID
    ELSE IF @AccountGUID IS NOT NULL
        INSERT INTO AccountPanelMapping (AccountGUID, PanelID, RSCToken, IsRegistered, IsConnected, LicenseExpiration, LastStatusDateTime)
        VALUES (@AccountGUID, @PanelID, @RSCToken, ISNULL(@IsRegistered, 0), ISNULL(@IsConnected, 0), @LicenseExpiration, @LastStatusDateTime)
END
GO
CREATE PROCEDURE [dbo].[NET_DeletePanelAccountsmapping] @condition nvarchar(250)
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM AccountPanelMapping WHERE AccountGUID = @condition
END
GO
-- the cloud ID entered for an account leaves every other account it was linked to
CREATE PROCEDURE [dbo].[NET_UnlinkCloudIdAssociation] @EnteredCloudID nvarchar(400), @CurrentAccountGuid nvarchar(76)
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM AccountPanelMapping WHERE PanelID = @EnteredCloudID AND AccountGUID <> @CurrentAccountGuid
END
GO
CREATE PROCEDURE [dbo].[NET_DistinctPanelSelection]
AS
BEGIN
    SET NOCOUNT ON;
    SELECT DISTINCT Name, Panel.PanelType FROM Panel WHERE Panel.Category = 'U'
END
GO
CREATE PROCEDURE [dbo].[NET_DistinctAccIDSelection]
AS
BEGIN
    SET NOCOUNT ON;
    SELECT DISTINCT AccountID, Panel.PanelType FROM Panel WHERE Panel.Category = 'U'
END
GO
CREATE PROCEDURE [dbo].[NET_GetPanelFilter_PanelType]
AS
BEGIN
    SET NOCOUNT ON;
    SELECT DISTINCT PanelTypes.Name, Panel.PanelType, Panel.Category
    FROM PanelTypes INNER JOIN Panel ON PanelTypes.PanelTypeID = Panel.PanelType
    WHERE Panel.Category = 'U'
END
GO
CREATE PROCEDURE [dbo].[NET_GetPanelTypeIDCondition] @Condition nvarchar(100)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT PanelTypes.PanelTypeID FROM PanelTypes WHERE PanelTypes.Name = @Condition
END
GO
CREATE PROCEDURE [dbo].[NET_GetNewAccount_ExistingInformation] @Condition nvarchar(100)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT tblPanel.GUID, tblPanel.PanelType AS PanelTypeID, tblPanel.Name, tblPanelType.Name AS PanelType,
           tblPanelType.PanelSource, tblPanel.Category
    FROM Panel tblPanel, PanelTypes tblPanelType
    WHERE tblPanelType.PanelTypeID = tblPanel.PanelType AND tblPanel.Category = @Condition
END
GO
-- the account list with its work list, cellular, unattended-settings and cloud columns; @Condition is a further
-- filter the caller may add (" AND ...")
CREATE PROCEDURE [dbo].[NET_SelectDistinctPaneldetails] @Condition nvarchar(1000) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @sql nvarchar(4000)
    SET @sql = 'SELECT Panel.GUID AS KeyValue, Panel.Name, PanelTypes.Name AS PanelType, PanelTypes.IsCellularSupported,
        PanelTypes.CellularCount, PanelTypes.IsCloudSupported, tPnlActs.AccountID, Panel.Description, Panel.Contact,
        Panel.ROMRevision, Panel.UnattendedStatus, Panel.PanelType AS PanelTypeID, Panel.Address, Panel.City, Panel.State,
        Panel.ZipCode, Panel.CreateDate, Panel.LastModified, Panel.LastCommunication, Panel.VoicePhone, Panel.Dataphone,
        Panel.Template, Panel.Active, Panel.Locked, Panel.ModemID, Panel.TempPassCode, Panel.Category, Panel.LastReceive,
        Panel.LastSend, Panel.EncryptionType, Panel.ZoneOffset, Panel.EncryptionKeyID, Panel.DatalockID, Panel.EntId,
        Panel.ConnectionType, WorkList.GUID AS WorkListGUID, WorkList.TimeWindowGUID, WorkList.ProcessDate, WorkList.Priority,
        WorkList.ActionMask, WorkList.ActionMask AS PanelSyncOption, WorkList.ActionMask AS HistoryRetrievalOption,
        WorkList.ActionMask AS SetPointer, WorkList.ActionMask AS SetDateTime, WorkList.Status,
        PanelCellularData.MEID AS CellularMEID, PanelCellularData.PhoneNumber AS CellularPhone,
        PanelCellularData.IPAddress AS CellularIPAddress, PanelCellularData.Port AS CellularPort,
        PanelCellularData.UseVPN AS CellularUseVPN, PanelCellularData.SimpleName, PanelCellularData.DataPlanName,
        PanelCellularData.DataPlanMax AS DataMax, PanelCellularData.SMSMax, PanelCellularData.DataPlanID,
        UOM_PnlSettings.ZoneOffset AS UOMZoneOffset, APM.PanelID AS PanelProductID,
        CASE WHEN PanelTypes.IsCloudSupported = 1 AND ISNULL(Panel.RomRevision, '''') <> ''''
                  AND CAST(LEFT(Panel.RomRevision + ''.'', CHARINDEX(''.'', Panel.RomRevision + ''..'', CHARINDEX(''.'', Panel.RomRevision + ''.'') + 1) - 1) AS float)
                      <= CASE WHEN PanelTypes.PanelTypeID = 83 THEN 1.99 ELSE 3.02 END THEN ''Not supported''
             WHEN PanelTypes.IsCloudSupported = 1 AND APM.IsRegistered = 1 AND APM.IsConnected = 1 THEN ''On-Line''
             WHEN PanelTypes.IsCloudSupported = 1 AND APM.IsRegistered = 1 AND APM.IsConnected = 0 THEN ''Off-Line''
             WHEN PanelTypes.IsCloudSupported = 0 THEN ''Not supported''
             ELSE ''Unregistered'' END AS Cloud,
        ISNULL(CONVERT(varchar(50), APM.LicenseExpiration), '''') AS Date,
        CASE WHEN CHARINDEX('','', Panel.TempPassCode) > 0 THEN RTRIM(LTRIM(SUBSTRING(Panel.TempPassCode, 1, CHARINDEX('','', Panel.TempPassCode) - 1))) ELSE '''' END AS IPaddress,
        Panel.Destinationpath1 AS PanelDestination, Panel.is_remote_user_supported,
        Panel.LastCommunication AS LastCommunicationString, Panel.LastReceive AS LastReceiveString
    FROM Panel LEFT JOIN WorkList ON Panel.GUID = WorkList.PanelGUID
        INNER JOIN PanelTypes ON Panel.PanelType = PanelTypes.PanelTypeID
        LEFT JOIN AccountPanelMapping APM ON Panel.GUID = APM.AccountGUID
        LEFT JOIN tPnlActs ON Panel.GUID = tPnlActs.PanelGUID
        LEFT JOIN PanelCellularData ON Panel.GUID = PanelCellularData.PanelGUID
            AND PanelCellularData.PanelCellularID = (SELECT MIN(c.PanelCellularID) FROM PanelCellularData c WHERE c.PanelGUID = Panel.GUID)
        LEFT JOIN UOM_PnlSettings ON Panel.GUID = UOM_PnlSettings.GUID
    WHERE Panel.Category = ''U'' AND (tPnlActs.AreaNumber = 1 OR tPnlActs.AreaNumber IS NULL OR tPnlActs.AreaNumber = 0) '
        + ISNULL(@Condition, '')
    EXEC (@sql)
END
GO

-- ------------------------------------------------------------------ procedures: work list and time windows
CREATE PROCEDURE [dbo].[NET_InsertAccWorklist]
    @wl_guid nvarchar(38), @wl_panelguid nvarchar(38), @wl_twguid nvarchar(38) = NULL, @wl_processdate datetime = NULL,
    @wl_priority smallint = 0, @wl_panelsync int = 0, @wl_status smallint = 0, @wl_vpnid nvarchar(38) = NULL,
    @wl_unattendedstatus varchar(1) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO WorkList ([GUID], PanelGUID, TimeWindowGUID, ProcessDate, Priority, ActionMask, Status, VPNID, UnattendedOverCloudStatus)
    VALUES (@wl_guid, @wl_panelguid, @wl_twguid, @wl_processdate, ISNULL(@wl_priority, 0), ISNULL(@wl_panelsync, 0),
            ISNULL(@wl_status, 0), @wl_vpnid, @wl_unattendedstatus)
END
GO
CREATE PROCEDURE [dbo].[NET_UpdateAccountWorkList]
    @wrklistguid nvarchar(255), @panelguid nvarchar(255), @timewindowguid nvarchar(255) = NULL, @processdate datetime = NULL,
    @Priority smallint = 0, @actionmask int = 0, @status smallint = 0, @vpnid nvarchar(255) = NULL,
    @unattendedstatus varchar(1) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    IF EXISTS (SELECT 1 FROM WorkList WHERE PanelGUID = @panelguid)
        UPDATE WorkList SET GUID = @wrklistguid, TimeWindowGUID = @timewindowguid, ProcessDate = ISNULL(@processdate, ProcessDate),
            Priority = ISNULL(@Priority, 0), ActionMask = ISNULL(@actionmask, 0), Status = ISNULL(@status, 0), VPNID = @vpnid,
            UnattendedOverCloudStatus = ISNULL(@unattendedstatus, UnattendedOverCloudStatus)
        WHERE PanelGUID = @panelguid
    ELSE
        INSERT INTO WorkList ([GUID], PanelGUID, TimeWindowGUID, ProcessDate, Priority, ActionMask, Status, VPNID, UnattendedOverCloudStatus)
        VALUES (@wrklistguid, @panelguid, @timewindowguid, @processdate, ISNULL(@Priority, 0), ISNULL(@actionmask, 0),
                ISNULL(@status, 0), @vpnid, @unattendedstatus)
END
GO
-- a time window that goes away leaves its work list entries unassigned
CREATE PROCEDURE [dbo].[NET_UpdateWorkList] @twguid nvarchar(255)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE WorkList SET TimeWindowGUID = '', Status = 0 WHERE TimeWindowGUID = @twguid
END
GO
CREATE PROCEDURE [dbo].[NET_EditWorkList] @processdate datetime, @twguid nvarchar(255)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE WorkList SET ProcessDate = @processdate WHERE TimeWindowGUID = @twguid
END
GO
CREATE PROCEDURE [dbo].[NET_DeleteWorkList] @condition nvarchar(255)
AS
BEGIN
    SET NOCOUNT ON;
    EXEC ('DELETE FROM WorkList WHERE PanelGUID = ' + @condition)
END
GO
CREATE PROCEDURE [dbo].[NET_DeleteWorkActions] @condition nvarchar(255)
AS
BEGIN
    SET NOCOUNT ON;
    EXEC ('DELETE FROM WorkActions WHERE WorkGUID = ' + @condition)
END
GO
CREATE PROCEDURE [dbo].[NET_GetTimeWindowInfo] @condition nvarchar(100)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT GUID AS KeyValue, Name, StartTime, StopTime, Status, Type, Description, DayOfWeek FROM TimeWindows WHERE GUID = @condition
END
GO
CREATE PROCEDURE [dbo].[NET_InsertTimeWindow]
    @twguid nvarchar(38), @name nvarchar(32), @description ntext = NULL, @StartTime datetime = NULL, @StopTime datetime = NULL,
    @Type smallint = 0, @Status smallint = 0, @dayoftheweek tinyint = 0
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO TimeWindows ([GUID], Name, Description, StartTime, StopTime, Type, Status, DayOfWeek)
    VALUES (@twguid, @name, @description, @StartTime, @StopTime, ISNULL(@Type, 0), ISNULL(@Status, 0), ISNULL(@dayoftheweek, 0))
END
GO
CREATE PROCEDURE [dbo].[NET_UpdateTimeWindow]
    @twguid nvarchar(38), @name nvarchar(32), @description ntext = NULL, @StartTime datetime = NULL, @StopTime datetime = NULL,
    @Type smallint = 0, @Status smallint = 0, @dayoftheweek tinyint = 0
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE TimeWindows SET Name = @name, Description = @description, StartTime = @StartTime, StopTime = @StopTime,
        Type = ISNULL(@Type, 0), Status = ISNULL(@Status, 0), DayOfWeek = ISNULL(@dayoftheweek, 0)
    WHERE GUID = @twguid
END
GO

-- ------------------------------------------------------------------ procedures: operators
CREATE PROCEDURE [dbo].[NET_GetOperatorFieldforUser] @condition nvarchar(255)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM Operator WHERE UserName = @condition
END
GO
CREATE PROCEDURE [dbo].[NET_GetLoggedUserAuthorityLevel] @GUID nvarchar(50)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT AuthorityLevel FROM Operator WHERE GUID = @GUID
END
GO
CREATE PROCEDURE [dbo].[NET_InsertOperator]
    @operatorGUID nvarchar(38), @operatorname nvarchar(20) = NULL, @description ntext = NULL, @address nvarchar(100) = NULL,
    @City nvarchar(20) = NULL, @State nvarchar(20) = NULL, @zipcode nvarchar(15) = NULL, @Username nvarchar(25),
    @Password nvarchar(100) = NULL, @createdate datetime = NULL, @lastmodified datetime = NULL, @note ntext = NULL,
    @phone nvarchar(32) = NULL, @authoritylevel smallint = 0, @langid int = 0, @checksum ntext = NULL, @BuiltIn bit = 0,
    @defaultView int = 0, @hideIntroPages bit = 0, @EnableCloudRefresh bit = 0, @CIAMGlobalGUID nvarchar(256) = NULL,
    @CIAMUserEmailAddress nvarchar(256) = NULL, @forcechangepassword bit = 0, @passwordmodifydate datetime = NULL
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO Operator ([GUID], Name, Description, Address, City, State, ZipCode, UserName, [Password], CreateDate, LastModified,
                          Notes, Phone, AuthorityLevel, LangID, CheckSum, BuiltIn, DefaultPanelViewerID, HideIntroPages,
                          EnableCloudRefresh, CIAMGlobalGUID, CIAMUserEmailAddress, ForceChangePassword, PasswordModifyDate)
    VALUES (@operatorGUID, @operatorname, @description, @address, @City, @State, @zipcode, @Username, @Password, @createdate,
            @lastmodified, @note, @phone, ISNULL(@authoritylevel, 0), ISNULL(@langid, 0), @checksum, ISNULL(@BuiltIn, 0),
            ISNULL(@defaultView, 0), ISNULL(@hideIntroPages, 0), ISNULL(@EnableCloudRefresh, 0), @CIAMGlobalGUID,
            @CIAMUserEmailAddress, ISNULL(@forcechangepassword, 0), @passwordmodifydate)
END
GO
CREATE PROCEDURE [dbo].[NET_UpdateOperatorList]
    @guid nvarchar(38), @name nvarchar(20) = NULL, @description nvarchar(4000) = NULL, @address nvarchar(100) = NULL,
    @city nvarchar(20) = NULL, @state nvarchar(20) = NULL, @zipcode nvarchar(15) = NULL, @username nvarchar(25) = NULL,
    @password nvarchar(100) = NULL, @lastmodified datetime = NULL, @note nvarchar(4000) = NULL, @phone nvarchar(32) = NULL,
    @authoritylevel smallint = NULL, @langid int = NULL, @checksum nvarchar(4000) = NULL, @defaultView int = NULL,
    @hideIntroPages bit = NULL, @EnableCloudRefresh bit = NULL, @CIAMGlobalGUID nvarchar(256) = NULL,
    @CIAMUserEmailAddress nvarchar(256) = NULL, @forcechangepassword bit = NULL, @passwordmodifydate datetime = NULL
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE Operator SET Name = ISNULL(@name, Name), Description = ISNULL(@description, Description),
        Address = ISNULL(@address, Address), City = ISNULL(@city, City), State = ISNULL(@state, State),
        ZipCode = ISNULL(@zipcode, ZipCode), UserName = ISNULL(@username, UserName), [Password] = ISNULL(@password, [Password]),
        LastModified = ISNULL(@lastmodified, LastModified), Notes = ISNULL(@note, Notes), Phone = ISNULL(@phone, Phone),
        AuthorityLevel = ISNULL(@authoritylevel, AuthorityLevel), LangID = ISNULL(@langid, LangID),
        CheckSum = ISNULL(@checksum, CheckSum), DefaultPanelViewerID = ISNULL(@defaultView, DefaultPanelViewerID),
        HideIntroPages = ISNULL(@hideIntroPages, HideIntroPages), EnableCloudRefresh = ISNULL(@EnableCloudRefresh, EnableCloudRefresh),
        CIAMGlobalGUID = ISNULL(@CIAMGlobalGUID, CIAMGlobalGUID), CIAMUserEmailAddress = ISNULL(@CIAMUserEmailAddress, CIAMUserEmailAddress),
        ForceChangePassword = ISNULL(@forcechangepassword, ForceChangePassword),
        PasswordModifyDate = ISNULL(@passwordmodifydate, PasswordModifyDate)
    WHERE GUID = @guid
END
GO
CREATE PROCEDURE [dbo].[NET_GetOperatorLinks] @condition nvarchar(100)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT OperatorLinks.* FROM OperatorLinks WHERE OperatorGUID = @condition
END
GO
CREATE PROCEDURE [dbo].[NET_UpdateLinks] @Caption nvarchar(32), @key nvarchar(34), @GUID nvarchar(38)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE OperatorLinks SET Caption = @Caption, [Key] = @key WHERE GUID = @GUID
END
GO
CREATE PROCEDURE [dbo].[NET_DeleteOperatorLinks] @condition_first nvarchar(255), @condition_sec nvarchar(255)
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM OperatorLinks WHERE Caption = @condition_first AND OperatorGUID = @condition_sec
END
GO
CREATE PROCEDURE [dbo].[NET_GetOperatorProxyCredentials] @OperatorGUID nvarchar(250)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM OperatorProxyCredentials WHERE OperatorGUID = @OperatorGUID
END
GO
CREATE PROCEDURE [dbo].[NET_InsertUpdateProxyCredentials]
    @OperatorGUID nvarchar(255) = NULL, @UseDefault bit = 1, @User nvarchar(255) = NULL, @Password nvarchar(255) = NULL,
    @Domain nvarchar(255) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    IF EXISTS (SELECT 1 FROM OperatorProxyCredentials WHERE OperatorGUID = @OperatorGUID)
        UPDATE OperatorProxyCredentials SET UseDefault = ISNULL(@UseDefault, 1), [User] = @User, [Password] = @Password, Domain = @Domain
        WHERE OperatorGUID = @OperatorGUID
    ELSE IF @OperatorGUID IS NOT NULL
        INSERT INTO OperatorProxyCredentials (OperatorGUID, UseDefault, [User], [Password], Domain)
        VALUES (@OperatorGUID, ISNULL(@UseDefault, 1), @User, @Password, @Domain)
END
GO
CREATE PROCEDURE [dbo].[NET_DeleteOperatorProxyCredentials] @condition nvarchar(250)
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM OperatorProxyCredentials WHERE OperatorGUID = @condition
END
GO
-- the web service type also as ID, the column COperatorWSCredentialsData.LoadData reads it from
CREATE PROCEDURE [dbo].[NET_GetOperatorWSCredentials] @OperatorGUID nvarchar(250)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT OperatorGUID, WebServiceType, WebServiceType AS ID, WSUserName, WSPassword, WSDealerdID
    FROM OperatorWSCredentials WHERE OperatorGUID = @OperatorGUID ORDER BY WebServiceType
END
GO
CREATE PROCEDURE [dbo].[NET_InsertUpdateWSCredentials]
    @OperatorGUID nvarchar(255) = NULL, @WSUserName nvarchar(255) = NULL, @WSPassword nvarchar(255) = NULL,
    @WSDealerdID nvarchar(255) = NULL, @WebServiceType int = 0
AS
BEGIN
    SET NOCOUNT ON;
    SET @WebServiceType = ISNULL(@WebServiceType, 0)
    IF EXISTS (SELECT 1 FROM OperatorWSCredentials WHERE OperatorGUID = @OperatorGUID AND WebServiceType = @WebServiceType)
        UPDATE OperatorWSCredentials SET WSUserName = @WSUserName, WSPassword = @WSPassword, WSDealerdID = @WSDealerdID
        WHERE OperatorGUID = @OperatorGUID AND WebServiceType = @WebServiceType
    ELSE IF @OperatorGUID IS NOT NULL
        INSERT INTO OperatorWSCredentials (OperatorGUID, WebServiceType, WSUserName, WSPassword, WSDealerdID)
        VALUES (@OperatorGUID, @WebServiceType, @WSUserName, @WSPassword, @WSDealerdID)
END
GO
CREATE PROCEDURE [dbo].[NET_DeleteOperatorWSCredentials] @condition nvarchar(250)
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM OperatorWSCredentials WHERE OperatorGUID = @condition
END
GO

-- ------------------------------------------------------------------ procedures: activity and history
CREATE PROCEDURE [dbo].[NET_InsertActivity]
    @GUID nvarchar(255), @CreateDate datetime, @ActivityTypeID int, @Category nvarchar(255) = NULL,
    @ActivityGroup nvarchar(255) = NULL, @Details nvarchar(255) = NULL, @PanelName nvarchar(255) = NULL,
    @AccountNo nvarchar(255) = NULL, @PanelType nvarchar(255) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO Activity ([GUID], CreateDate, ID, Category, [Group], Details, PanelName, AccountNum, PanelType)
    VALUES (@GUID, @CreateDate, @ActivityTypeID, @Category, @ActivityGroup, @Details, @PanelName, @AccountNo, @PanelType)
END
GO
CREATE PROCEDURE [dbo].[NET_GetActivityInfo] @condition nvarchar(255)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM Activity WHERE GUID = @condition
END
GO
-- @condition is the list's filter and order, appended as the caller builds it (" WHERE ...")
CREATE PROCEDURE [dbo].[NET_GetActivityCondition] @condition nvarchar(3000) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    EXEC ('SELECT GUID AS KeyValue, CreateDate AS CreateDateString, CreateDate, Category, PanelName, PanelType, AccountNum, [Group], Details, CategoryID FROM Activity INNER JOIN ActivityTypes ON Activity.ID = ActivityTypes.ID' + ISNULL(@condition, ''))
END
GO
CREATE PROCEDURE [dbo].[NET_Activity_GetSingleRow] @Condition nvarchar(100)
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @rows int
    SET @rows = CONVERT(int, @Condition)
    SELECT TOP (@rows) CreateDate FROM Activity ORDER BY CreateDate
END
GO
CREATE PROCEDURE [dbo].[NET_UpdateActivityTypes] @activitystatus int, @activityTypeID int
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE ActivityTypes SET Status = @activitystatus WHERE ID = @activityTypeID
END
GO
CREATE PROCEDURE [dbo].[NET_UpdateActivityLogSize] @LogSize int
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tblActivityLogSize SET ActivityLogSize = @LogSize
END
GO
-- the rows of one of the program's settings tables (tblActivityLogSize)
CREATE PROCEDURE [dbo].[NET_GetAllFields] @tablename nvarchar(100)
AS
BEGIN
    SET NOCOUNT ON;
    EXEC ('SELECT * FROM [' + @tablename + ']')
END
GO
CREATE PROCEDURE [dbo].[NET_GetHistoryInfo] @condition nvarchar(255)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT History.*, History.GUID AS KeyValue, Panel.PanelType
    FROM Panel RIGHT JOIN History ON Panel.GUID = History.PanelGUID
    WHERE History.GUID = @condition
END
GO

-- ------------------------------------------------------------------ procedures: system configuration
CREATE PROCEDURE [dbo].[NET_SetSecurity] @minlevel nvarchar(255), @securityid nvarchar(255)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tSecurity SET MinLevel = CONVERT(smallint, @minlevel) WHERE ID = CONVERT(int, @securityid)
END
GO
CREATE PROCEDURE [dbo].[NET_InsertDatalock] @dl_datalockid int, @dl_type smallint = 0, @dl_value nvarchar(255) = NULL, @dl_name nvarchar(25) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO tblDataLock (ID, Type, [Value], Name) VALUES (@dl_datalockid, ISNULL(@dl_type, 0), @dl_value, @dl_name)
END
GO
CREATE PROCEDURE [dbo].[NET_UpdateDatalock] @datalocktype smallint, @datalockvalue nvarchar(255), @datalockname nvarchar(25), @datalockid int
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tblDataLock SET Type = @datalocktype, [Value] = @datalockvalue, Name = @datalockname WHERE ID = @datalockid
END
GO
CREATE PROCEDURE [dbo].[NET_UpdateEncryptionData] @encryptname nvarchar(255), @encryptval nvarchar(255), @encryptid nvarchar(255)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tblEncryptionKey SET Name = @encryptname, [Value] = @encryptval WHERE ID = CONVERT(int, @encryptid)
END
GO
-- keys from a backup, as <EncryptionKey ID="2" Name="Site" Value="..." KeySize="128"/> elements; a key with an
-- existing ID is replaced
CREATE PROCEDURE [dbo].[NET_RestoreEncryptionKeys] @XmlData ntext
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @xml nvarchar(4000), @at int, @end int, @el nvarchar(4000), @id nvarchar(20), @name nvarchar(255), @value nvarchar(255), @size nvarchar(20), @p int, @q int
    SET @xml = CONVERT(nvarchar(4000), @XmlData)
    SET @at = CHARINDEX('<EncryptionKey ', @xml)
    WHILE @at > 0
    BEGIN
        SET @end = CHARINDEX('>', @xml, @at)
        SET @el = SUBSTRING(@xml, @at, @end - @at + 1)
        SET @p = CHARINDEX(' ID="', @el) + 5
        SET @q = CHARINDEX('"', @el, @p)
        SET @id = SUBSTRING(@el, @p, @q - @p)
        SET @p = CHARINDEX(' Name="', @el) + 7
        SET @q = CHARINDEX('"', @el, @p)
        SET @name = SUBSTRING(@el, @p, @q - @p)
        SET @p = CHARINDEX(' Value="', @el) + 8
        SET @q = CHARINDEX('"', @el, @p)
        SET @value = SUBSTRING(@el, @p, @q - @p)
        SET @p = CHARINDEX(' KeySize="', @el) + 10
        SET @q = CHARINDEX('"', @el, @p)
        SET @size = SUBSTRING(@el, @p, @q - @p)
        DELETE FROM tblEncryptionKey WHERE ID = CONVERT(int, @id)
        INSERT INTO tblEncryptionKey (ID, Name, [Value], KeySize) VALUES (CONVERT(int, @id), @name, @value, CONVERT(int, @size))
        SET @at = CHARINDEX('<EncryptionKey ', @xml, @end)
    END
END
GO
CREATE PROCEDURE [dbo].[NET_UpdateLotteryInformation]
    @OperatorID int = NULL, @PanelID int = NULL, @TemplateID int = NULL, @GroupID int = NULL, @HistoryID int = NULL,
    @AccountID int = NULL, @ActivityID int = NULL, @LinkID int = NULL, @FileID int = NULL, @TimeWindowID int = NULL,
    @WorkListID int = NULL, @WorkActionID int = NULL, @EntID int = NULL, @UserID int = NULL, @UserGrpID int = NULL,
    @ScheduleID int = NULL, @UserGrpPnlAcctsId int = NULL, @HolidayID int = NULL
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE tblLottery SET OperatorID = ISNULL(@OperatorID, OperatorID), PanelID = ISNULL(@PanelID, PanelID),
        TemplateID = ISNULL(@TemplateID, TemplateID), GroupID = ISNULL(@GroupID, GroupID), HistoryID = ISNULL(@HistoryID, HistoryID),
        AccountID = ISNULL(@AccountID, AccountID), ActivityID = ISNULL(@ActivityID, ActivityID), LinkID = ISNULL(@LinkID, LinkID),
        FileID = ISNULL(@FileID, FileID), TimeWindowID = ISNULL(@TimeWindowID, TimeWindowID),
        WorkListID = ISNULL(@WorkListID, WorkListID), WorkActionID = ISNULL(@WorkActionID, WorkActionID),
        EntID = ISNULL(@EntID, EntID), UserID = ISNULL(@UserID, UserID), UserGrpID = ISNULL(@UserGrpID, UserGrpID),
        ScheduleID = ISNULL(@ScheduleID, ScheduleID), UserGrpPnlAcctsId = ISNULL(@UserGrpPnlAcctsId, UserGrpPnlAcctsId),
        HolidayID = ISNULL(@HolidayID, HolidayID)
END
GO
CREATE PROCEDURE [dbo].[NET_UpdateUsers]
    @userid nvarchar(255), @entid nvarchar(255) = NULL, @username nvarchar(255) = NULL, @Description nvarchar(255) = NULL,
    @passcode nvarchar(255) = NULL, @accesscarddata nvarchar(255) = NULL, @checksum nvarchar(255) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE Users SET Name = @username, Description = @Description, PassCode = @passcode, AccessCardData = @accesscarddata,
        CheckSum = @checksum
    WHERE UserId = CONVERT(int, @userid) AND (@entid IS NULL OR EntId = CONVERT(int, @entid))
END
GO
CREATE PROCEDURE [dbo].[NET_GetProxy]
AS
BEGIN
    SET NOCOUNT ON;
    SELECT * FROM Proxy
END
GO
CREATE PROCEDURE [dbo].[NET_InsertUpdateProxy] @ID int, @Name nvarchar(255) = NULL, @UseProxy bit = 0, @URL nvarchar(255) = NULL, @Port int = NULL
AS
BEGIN
    SET NOCOUNT ON;
    IF EXISTS (SELECT 1 FROM Proxy WHERE ID = @ID)
        UPDATE Proxy SET Name = @Name, UseProxy = ISNULL(@UseProxy, 0), URL = @URL, Port = @Port WHERE ID = @ID
    ELSE
        INSERT INTO Proxy (ID, Name, UseProxy, URL, Port) VALUES (@ID, @Name, ISNULL(@UseProxy, 0), @URL, @Port)
END
GO
CREATE PROCEDURE [dbo].[NET_GetWebServiceTypes]
AS
BEGIN
    SET NOCOUNT ON;
    SELECT WebServiceTypes.ID, WebServiceTypes.Name, WebServices.URL, WebServices.DefaultURL
    FROM WebServiceTypes LEFT JOIN WebServices ON WebServiceTypes.ID = WebServices.ID
    ORDER BY WebServiceTypes.ID
END
GO
CREATE PROCEDURE [dbo].[NET_UpdateWebServices] @ID int, @URL nvarchar(550) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE WebServices SET URL = @URL WHERE ID = @ID
END
GO
CREATE PROCEDURE [dbo].[NET_GetRSCDealerInfo]
AS
BEGIN
    SET NOCOUNT ON;
    SELECT ID, Name, Phone, Address, Address2, City, State, Country, PostalCode, Email, Website, ContactName, LogoImage,
           LogoImage AS LogoByteArray, CustomerID
    FROM RSCDealerInfo
END
GO
CREATE PROCEDURE [dbo].[NET_InsertUpdateRSCDealerInfo]
    @ID int, @Name nvarchar(255) = NULL, @Phone nvarchar(255) = NULL, @Address nvarchar(255) = NULL, @Email nvarchar(255) = NULL,
    @Website nvarchar(255) = NULL, @ContactName nvarchar(255) = NULL, @Address2 nvarchar(255) = NULL, @City nvarchar(255) = NULL,
    @State nvarchar(255) = NULL, @Country nvarchar(255) = NULL, @PostalCode nvarchar(255) = NULL, @LogoByteArray varbinary(max) = NULL,
    @CustomerID nvarchar(256) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    IF EXISTS (SELECT 1 FROM RSCDealerInfo WHERE ID = @ID)
        UPDATE RSCDealerInfo SET Name = @Name, Phone = @Phone, Address = @Address, Email = @Email, Website = @Website,
            ContactName = @ContactName, Address2 = @Address2, City = @City, State = @State, Country = @Country,
            PostalCode = @PostalCode, LogoImage = @LogoByteArray, CustomerID = @CustomerID
        WHERE ID = @ID
    ELSE
        INSERT INTO RSCDealerInfo (ID, Name, Phone, Address, Email, Website, ContactName, Address2, City, State, Country, PostalCode, LogoImage, CustomerID)
        VALUES (@ID, @Name, @Phone, @Address, @Email, @Website, @ContactName, @Address2, @City, @State, @Country, @PostalCode, @LogoByteArray, @CustomerID)
END
GO
