/*
 * Gives names to fixed integer positions for the fields of archived records, with one enum for
 * each record kind. It also defines structs that pair offsets and sizes with raw byte arrays to
 * describe a file descriptor, table-of-contents entries and per-panel blocks. Most enums number
 * their members one after another from zero, so a member cast to int gives that field's position.
 * NoteTypeID starts at 1, and the two ChangeImport result enums leave their values implicit. No
 * type here has behaviour; each only carries layout and data.
 */
namespace BRATEZA.Archive
{
  /// <summary>
  /// Has the same names and values as PanelAccountEnum, so both give the same int for each field,
  /// but changing an ordinal in one does not change the other.
  /// </summary>
  public enum Account : int
  {
    AccountID = 0,
    AreaNumber = 1,
  }

  public enum ActivityData : int
  {
    GUID = 0,
    AcitivityID = 1,
    CreateDate = 2,
    ID = 3,
    Category = 4,
    Group = 5,
    Details = 6,
    PanelName = 7,
    AccountNum = 8,
    PanelType = 9,
  }

  public enum Area : int
  {
    AreaNumber = 0,
    AreaEnabled = 1,
  }

  public enum CellularData : int
  {
    MEID = 0,
    CellNumber = 1,
    IPAddress = 2,
    Port = 3,
    UseVPN = 4,
    DataPlanID = 5,
    DataPlanName = 6,
    SimpleName = 7,
    DataPlanMax = 8,
    SMSMax = 9,
  }

  public enum DataLockData : int
  {
    ID = 0,
    Type = 1,
    Value = 2,
    Name = 3,
  }

  public enum EncryptionData : int
  {
    EncryptionID = 0,
    EncryptionName = 1,
    EncryptionValue = 2,
    KeySize = 3,
  }

  public enum EnterpriseData : int
  {
    EntID = 0,
    Name = 1,
    Description = 2,
  }

  public enum HistoryData : int
  {
    GUID = 0,
    HistoryID = 1,
    EventID = 2,
    EventDate = 3,
    EventTime = 4,
    PanelGUID = 5,
    PanelID = 6,
    AccountNum = 7,
    AreaNum = 8,
    Details = 9,
    CreateDate = 10,
    EventName = 11,
    PanelName = 12,
  }

  public enum Holiday : int
  {
    HolidayId = 0,
    Name = 1,
    Description = 2,
    Date = 3,
    Recursive = 4,
  }

  /// <summary>
  /// Values start at 1, not 0, so default(NoteTypeID) is 0 and matches no named member.
  /// </summary>
  public enum NoteTypeID : int
  {
    ZoneNote = 1,
    PanelNote = 2,
    SystemNote = 3,
  }

  public enum OperatorData : int
  {
    GUID = 0,
    OperatorID = 1,
    Name = 2,
    Description = 3,
    Address = 4,
    City = 5,
    State = 6,
    ZipCode = 7,
    UserName = 8,
    Password = 9,
    CreateDate = 10,
    LastModified = 11,
    Active = 12,
    Notes = 13,
    Phone = 14,
    AuthorityLevel = 15,
    BuiltIn = 16,
    CheckSum = 17,
    LangID = 18,
  }

  public enum PanelAccountEnum : int
  {
    AccountID = 0,
    AreaNumber = 1,
  }

  /// <summary>
  /// Matches PanelDataEnum member for member, with values 0 to 41. The only difference is EntId
  /// here against EntID there, so code that switches between the two must use the matching casing.
  /// </summary>
  public enum PanelData : int
  {
    PanelID = 0,
    PanelType = 1,
    Name = 2,
    Description = 3,
    Alias = 4,
    Address = 5,
    City = 6,
    State = 7,
    ZipCode = 8,
    Contact = 9,
    CreateDate = 10,
    LastModified = 11,
    Active = 12,
    LastCommunication = 13,
    VoicePhone = 14,
    Dataphone = 15,
    Template = 16,
    RomRevision = 17,
    PIFDataFile = 18,
    Locked = 19,
    ModemID = 20,
    TempPassCode = 21,
    Category = 22,
    AccountID = 23,
    LastReceive = 24,
    LastSend = 25,
    TwoFishKey = 26,
    EncryptionType = 27,
    UnattendedStatus = 28,
    ZoneOffset = 29,
    GUID = 30,
    EncryptionKeyID = 31,
    DataLockID = 32,
    EntId = 33,
    ConnectionType = 34,
    WorkListGUID = 35,
    PanelGUID = 36,
    TimeWindowGUID = 37,
    ProcessDate = 38,
    Priority = 39,
    ActionMask = 40,
    Status = 41,
  }

  public enum PanelDataEnum : int
  {
    PanelID = 0,
    PanelType = 1,
    Name = 2,
    Description = 3,
    Alias = 4,
    Address = 5,
    City = 6,
    State = 7,
    ZipCode = 8,
    Contact = 9,
    CreateDate = 10,
    LastModified = 11,
    Active = 12,
    LastCommunication = 13,
    VoicePhone = 14,
    Dataphone = 15,
    Template = 16,
    RomRevision = 17,
    PIFDataFile = 18,
    Locked = 19,
    ModemID = 20,
    TempPassCode = 21,
    Category = 22,
    AccountID = 23,
    LastReceive = 24,
    LastSend = 25,
    TwoFishKey = 26,
    EncryptionType = 27,
    UnattendedStatus = 28,
    ZoneOffset = 29,
    GUID = 30,
    EncryptionKeyID = 31,
    DataLockID = 32,
    EntID = 33,
    ConnectionType = 34,
    WorkListGUID = 35,
    PanelGUID = 36,
    TimeWindowGUID = 37,
    ProcessDate = 38,
    Priority = 39,
    ActionMask = 40,
    Status = 41,
  }

  public enum PanelNotes : int
  {
    NoteTypeID = 0,
    NoteHeader = 1,
    Memo = 2,
  }

  /// <summary>
  /// Has the same names and values as PanelNotes; the two are kept separately.
  /// </summary>
  public enum PanelNotesEnum : int
  {
    NoteTypeID = 0,
    NoteHeader = 1,
    Memo = 2,
  }

  public enum PifData : int
  {
    Length = 0,
    PifBinToHexData = 1,
  }

  /// <summary>
  /// Offset is a long while the table-of-contents offsets are int, so this position can go past
  /// int.MaxValue (2,147,483,647). Size stays an int.
  /// </summary>
  internal struct PifDataStruct
  {
    public long Offset;
    public int  Size;

  }

  // Incorporation of Dat file
  internal struct SFileDescriptor
  {
    /// <summary>
    /// A default instance has zero entries at offset 0.
    /// </summary>
    public int NumberOfTOCEntries;
    public int Offset;
  }

  /// <summary>
  /// Has the same layout as SPanelData. Copying either struct copies the GUID string reference and
  /// the size, but the copy shares the same byte array, so a write into byArray through one copy
  /// shows through the other.
  /// </summary>
  internal struct SPanelAccount
  {
    public string sGUID;
    public int SizeofPanelData;
    public byte[] byArray;
  }

  internal struct SPanelData
  {
    public string sGUID;
    public int SizeofPanelData;
    public byte[] byArray;
  }

  /// <summary>
  /// Holds its three parts by value, so assigning an SPanelInfo copies the nested structs while
  /// their byte arrays stay shared.
  /// </summary>
  internal struct SPanelInfo
  {
    public SPanelData PanelData;
    public PifDataStruct PifData;
    public SPanelNotes PanelNotes;
  }

  internal struct SPanelNotes
  {
    public int SizeofPanelData;
    public byte[] byArray;
  }

  /// <summary>
  /// In a default instance key is null and Offset and ItemNo are both 0, so those numbers alone
  /// cannot tell a zeroed entry from one for item 0 at offset 0.
  /// </summary>
  internal struct STOCEntry
  {
    public string key;
    public int Offset;
    public int ItemNo;
    public byte[] byArray;
  }

  /// <summary>
  /// In a default instance m_sVersionInfo and byArray are null.
  /// </summary>
  internal struct STOCTag
  {
    public string m_sVersionInfo;
    public byte[] byArray;
    public int Offset;
  }

  // End of Incorporation

  public enum Schedule : int
  {
    SkdId = 0,
    Name = 1,
    Description = 2,
    /// <summary>
    /// Each day takes a start and end pair. The start is 3 plus twice the day's index counted from
    /// Monday, and the end is the start plus 1. For example, Wednesday (index 2) gives 7 and 8, and
    /// Sunday (index 6) gives 15 and 16.
    /// </summary>
    MondayStartTime = 3,
    MondayEndTime = 4,
    TuesdayStartTime = 5,
    TuesdayEndTime = 6,
    WednesdayStartTime = 7,
    WednesdayEndTime = 8,
    ThursdayStartTime = 9,
    ThursdayEndTime = 10,
    FridayStartTime = 11,
    FridayEndTime = 12,
    SaturdayStartTime = 13,
    SaturdayEndTime = 14,
    SundayStartTime = 15,
    SundayEndTime = 16,
    DaysOfWeek = 17,
    SingleSlot = 18,
  }

  public enum SecurityData : int
  {
    SecurityID = 0,
    SecurityName = 1,
    MinimumLevel = 2,
  }

  public enum TimeWindowData : int
  {
    GUID = 0,
    ID = 1,
    Name = 2,
    Description = 3,
    StartTime = 4,
    StopTime = 5,
    Type = 6,
    Status = 7,
    DayOfWeek = 8,
  }

  public enum UOMPanelSettings : int
  {
    ActionMask = 0,
    PanelID = 1,
    ZoneOffset = 2,
  }

  public enum User : int
  {
    UserId = 0,
    Name = 1,
    Description = 2,
    PassCode = 3,
    AccessCardData = 4,
    CheckSum = 5,
  }

  public enum UserGroup : int
  {
    UserGrpId = 0,
    Name = 1,
    Description = 2,
    Authority = 3,
  }

  /// <summary>
  /// With no explicit values, Ok is 0, Skip 1, SkipAll 2 and Cancel 3, so the default value is Ok.
  /// ChangeImportEnterpriseNameResults below uses the same order and values.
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
}
