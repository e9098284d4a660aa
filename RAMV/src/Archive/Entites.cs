/*
 * Declares shared types for the archive code. Enums name the fields of stored records such as
 * operators, panels, notes, users, schedules, cloud and network settings, history and activity.
 * Internal structs describe sized or positioned blocks of an archive, and two delegate types are
 * also declared. Unless given explicit values, enum members number from 0 in declaration order, so
 * inserting or reordering members changes the integer behind every later member. Several enums
 * repeat one member list under two names, which keeps their ordinals equal. The structs only hold
 * values, and their fields start as 0 or null until assigned.
 */
using System;
using System.Data.SqlClient;
using RAMV.DataStorage;


namespace RAMV.Archive
{
    /// <summary>
    /// Ok, Skip, SkipAll and Cancel are 0 to 3. ChangeImportEnterpriseNameResults repeats the same
    /// order, so a value cast between the two enums keeps its meaning.
    /// </summary>
    public enum ChangeImportPanelNameResults
    {
        Ok,
        Skip,
        SkipAll,
        Cancel
    }


    public enum ChangeImportEnterpriseNameResults
    {
        Ok,
        Skip,
        SkipAll,
        Cancel
    }

    public enum OperatorData
    {
        GUID,
        OperatorID,
        Name,
        Description,
        Address,
        City,
        State,
        ZipCode,
        UserName,
        Password,
        CreateDate,
        LastModified,
        Active,
        Notes,
        Phone,
        AuthorityLevel,
        BuiltIn,
        CheckSum,
        LangID,
        defaultView,
        HideInroPagesInAssistant,
        EnableCloudRefresh,
        ForceChangePassword,
        PasswordModifyDate
    }

    /// <summary>
    /// PanelData and PanelDataEnum list the same 42 members in the same order, differing only in
    /// the casing of EntId and EntID. A member of one cast to int therefore matches the same-named
    /// member of the other; for example, GUID is 30 in both.
    /// </summary>
    public enum PanelData
    {
        PanelID,
        PanelType,
        Name,
        Description,
        Alias,
        Address,
        City,
        State,
        ZipCode,
        Contact,
        CreateDate,
        LastModified,
        Active,
        LastCommunication,
        VoicePhone,
        Dataphone,
        Template,
        RomRevision,
        PIFDataFile,
        Locked,
        ModemID,
        TempPassCode,
        Category,
        AccountID,
        LastReceive,
        LastSend,
        TwoFishKey,
        EncryptionType,
        UnattendedStatus,
        ZoneOffset,
        GUID,
        EncryptionKeyID,
        DataLockID,
        EntId,
        ConnectionType,
        WorkListGUID,
        PanelGUID,
        TimeWindowGUID,
        ProcessDate,
        Priority,
        ActionMask,
        Status
    }

    public enum PanelDataEnum
    {
        PanelID,
        PanelType,
        Name,
        Description,
        Alias,
        Address,
        City,
        State,
        ZipCode,
        Contact,
        CreateDate,
        LastModified,
        Active,
        LastCommunication,
        VoicePhone,
        Dataphone,
        Template,
        RomRevision,
        PIFDataFile,
        Locked,
        ModemID,
        TempPassCode,
        Category,
        AccountID,
        LastReceive,
        LastSend,
        TwoFishKey,
        EncryptionType,
        UnattendedStatus,
        ZoneOffset,
        GUID,
        EncryptionKeyID,
        DataLockID,
        EntID,
        ConnectionType,
        WorkListGUID,
        PanelGUID,
        TimeWindowGUID,
        ProcessDate,
        Priority,
        ActionMask,
        Status
    }

    /// <summary>
    /// The explicit values start at 1, so a NoteTypeID read as 0 or above 3 names no member, though
    /// C# still lets the enum hold it.
    /// </summary>
    public enum NoteTypeID
    {
        ZoneNote = 1,
        PanelNote = 2,
        SystemNote = 3
    }

    /// <summary>
    /// PanelNotes has the same three members as PanelNotesEnum in the same order, so NoteTypeID is
    /// 0, NoteHeader 1 and Memo 2 in both; these ordinals are separate from the NoteTypeID enum
    /// values.
    /// </summary>
    public enum PanelNotes
    {
        NoteTypeID,
        NoteHeader,
        Memo
    }

    public enum PanelNotesEnum
    {
        NoteTypeID,
        NoteHeader,
        Memo
    }

    public enum PifData
    {
        Length,
        PifBinToHexData

    }

    public enum EncryptionData
    {
        EncryptionID,
        EncryptionName,
        EncryptionValue,
        KeySize
    }

    public enum DataLockData
    {
        ID,
        Type,
        Value,
        Name
    }

    public enum UMMUserArealevelmappingData
    {
        UserArealevelMappingID,
        UserID,
        AreaLevels
    }

    public enum UMMUserAttributesData
    {
        UserID,
        Passcode,
        Sitecode,
        Carddata,
        CardType,
        Keydata,
        KeyType
    }

    public enum UMMUsersData
    {
        UserID,
        FirstName,
        LastName,
        MiddleInitial,
        Description
    }

    public enum UMMChangeLogData
    {
        ID,
        TimeOfChange,
        ChangedBy,
        PanelName,
        ItemChanged,
        ItemIndex,
        PropertyChanged,
        PropertyIndex,
        FromValue,
        ToValue
    }

    public enum UMMOptionsData
    {
        OptionName,
        OptionType,
        OptionValue,
        DefaultValue
    }

    public enum UOMPanelSettings
    {
        ActionMask,
        PanelID,
        ZoneOffset
    }

    public enum CloudData
    {
        PanelProductID,
        RSCToken,
        IsRegistered,
        IsConnected,
        LicenseExpiration,
        LastStatusDateTime
    }

    /// <summary>
    /// Pairs a count of table-of-contents entries with an int offset; as a struct it is copied on
    /// assignment, so changing a copy leaves the original untouched.
    /// </summary>
    internal struct SFileDescriptor
    {
        public int NumberOfTOCEntries;
        public int Offset;
    };

    /// <summary>
    /// Groups the three blocks kept for one panel. Each member is itself a struct, so the whole
    /// group is copied by value, while the byte arrays inside are shared references.
    /// </summary>
    internal struct SPanelInfo
    {
        public SPanelData PanelData;
        public PifDataStruct PifData;
        public SPanelNotes PanelNotes;
    };


    /// <summary>
    /// A default entry holds null for key and byArray and 0 for Offset and ItemNo.
    /// </summary>
    internal struct STOCEntry
    {
        public string key;
        public int Offset;
        public int ItemNo;
        public byte[] byArray;
    };

    internal struct STOCTag
    {
        public string m_sVersionInfo;
        public byte[] byArray;
        public int Offset;
    };

    /// <summary>
    /// SizeofPanelData is a field separate from byArray, so code that replaces the array sets the
    /// size on its own.
    /// </summary>
    internal struct SPanelData
    {
        public string sGUID;
        public int SizeofPanelData;
        public byte[] byArray;
    };

    internal struct SPanelNotes
    {
        public int SizeofPanelData;
        public byte[] byArray;
    };

    internal struct SPanelAccount
    {
        public string sGUID;
        public int SizeofPanelData;
        public byte[] byArray;
    };


    /// <summary>
    /// Offset is a long, unlike the int offsets of the other structs, so it can hold positions past
    /// int.MaxValue, 2,147,483,647.
    /// </summary>
    internal struct PifDataStruct
    {
        public long Offset;
        public int Size;

    }

    //UMM Schedules
    public enum Schedule
    {
        SkdId,
        Name,
        Description,
        MondayStartTime,
        MondayEndTime,
        TuesdayStartTime,
        TuesdayEndTime,
        WednesdayStartTime,
        WednesdayEndTime,
        ThursdayStartTime,
        ThursdayEndTime,
        FridayStartTime,
        FridayEndTime,
        SaturdayStartTime,
        SaturdayEndTime,
        SundayStartTime,
        SundayEndTime,
        DaysOfWeek,
        SingleSlot
    }

    //UMM Holiday
    public enum Holiday
    {
        HolidayId,
        Name,
        Description,
        Date,
        Recursive
    }

    //ActiVision ScreenItems
    public enum SecurityData
    {
        SecurityID,
        SecurityName,
        MinimumLevel
    }

    //Proxy Settings
    public enum OperatorProxyCredentials
    {
        OperatorGUID,
        UseDefault,
        User,
        Password,
        Domain
    }

    //ActiVision Settings
    public enum OperatorWSCredentials
    {
        OperatorGUID,
        WSUserName,
        WSPassword,
        WSDealerdID,
        WebServiceType
    }

    public enum Area
    {
        AreaNumber,
        AreaEnabled
    }

    //UMM Access Cards
    public enum User
    {
        UserId,
        Name,
        Description,
        PassCode,
        AccessCardData,
        CheckSum
    }
   
    //UMM Access Card Groups
    public enum UserGroup
    {
        UserGrpId,
        Name,
        Description,
        Authority
    }

    //Panel account
    public enum PanelAccountEnum
    {
        AccountID,
        AreaNumber
    }

    public enum Account
    {
        AccountID,
        AreaNumber
    }

    //CellularInfo
    public enum CellularData
    {
       /// <summary>
       /// Although declared on one line, these members are still numbered from 0 in order, so MEID
       /// is 0 and Description 10.
       /// </summary>
       MEID, CellNumber, IPAddress, Port, UseVPN, DataPlanID, DataPlanName, SimpleName, DataPlanMax, SMSMax, Description
    }

    //VPN Settings
    public enum VPNSettings
    {
        VPNID, ConnectionName, VPNName,  UserName, VPNPassword 
    }

    //Web Proxy
    public enum WebProxy
    {
        ID, Name, UseProxy, URL, Port
    }

    //Web Servicess
    public enum WebServices
    {
        ID, Name, URL, Port, DefaultURL
    }

    //Callback Settings
    public enum CallBackSettings
    {
        IPAddress, Port
    }

    /// <summary>
    /// UserMappingData and UMMUserMappingData share the member list UserID, PanelName, UserNumber,
    /// numbered 0 to 2.
    /// </summary>
    public enum UserMappingData
    {
        UserID,
        PanelName,
        UserNumber
    }

    public enum RSCDealerInfo
    {
        ID, Name, Phone, Address, Email, WebSite, ContactName, LogoByteArray
    }
    //Internal use for RPS
    public enum UMMUserMappingData
    {
        UserID,
        PanelName,
        UserNumber
    }

    /// <summary>
    /// CallRefresh takes a RefreshListEventArgs and EnableControls a plain EventArgs; neither
    /// returns a value.
    /// </summary>
    public delegate void CallRefresh(RefreshListEventArgs e);
    public delegate void EnableControls(EventArgs e);



    //ActiVision Time Window 
    public enum TimeWindowData
    {
        GUID, ID, Name, Description, StartTime, StopTime, Type, Status, DayOfWeek
    }

    //History
    public enum HistoryData
    {
        /// <summary>
        /// HistoryID is 1 and PanelName 12. As with the other implicitly numbered enums, adding a
        /// member anywhere but the end shifts the numbers after it.
        /// </summary>
        GUID, HistoryID, EventID, EventDate, EventTime, PanelGUID, PanelID, AccountNum, AreaNum, Details, CreateDate, EventName, PanelName
    }

    public enum ActivityData
    {
        GUID, AcitivityID, CreateDate, ID, Category, Group, Details, PanelName, AccountNum, PanelType
    }

    public enum EnterpriseData
    {
        EntID,Name,Description
    }
}
