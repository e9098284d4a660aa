using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using RAMV.GlobalSettings;
using RAMV.RAMVTypeLib;

namespace RAMV.DataStorage
{
	/// <summary>
	/// One panel account (or template): its Panel row, its panel type's source and name, its work
	/// list entry and its account notes, as the database manager's account query joins them. Every
	/// tracked setter marks the record dirty only when the value actually changes.
	/// </summary>
	public partial class CAccountData : IData
	{
		/// <summary>The note type of the system note (PanelNotes.NoteTypeID), as the notes tables are filtered by it.</summary>
		public const string BKEY_WHERECLAUSE_ARRIVALCOD = "1";

		private string m_sGUID;
		private string m_sName;
		private string m_sPifDataFile;
		private string m_sDescription;
		private DateTime m_dtCreateDate;
		private DateTime m_dtLastModified;
		private DateTime m_dtLastSend;
		private DateTime m_dtLastRecieve;
		private DateTime m_dtLastCommunication;
		private string m_sCategory;
		private string m_sAddress;
		private short m_iPanelType;
		private string m_sType;
		private short m_iPanelSource;
		private string m_sContact;
		private string m_sDataPhone;
		private string m_sVoicePhone;
		private string m_sAccountID;
		private string m_sTempPassCode;
		private string m_sTwoFishKey;
		private string m_sRomRevision;
		private int m_iUnattendedStatus;
		private int m_iEncryptionType;
		private int m_iEncryptionKey;
		private int m_iZoneOffset;
		private int m_iDatalock;
		private int m_iEntID;
		private bool m_bIsRemoteUserSupport;
		private string m_sTemplate;
		private int m_iLocked;
		private int m_iConnectionType;
		private string m_sPanelNotes;

		private string m_sWorkListGUID;
		private string m_sTimeWindowAssignment;
		private DateTime m_dtWorkListProcessDate;
		private int m_iWorkListPriority;
		private int m_iPanelSyncOption;
		private int m_iWorkListStatus;
		private string m_sVPNID;
		private string m_sUnattendedOverCloudStatus;

		private bool m_bDirty;

		/// <summary>
		/// Private so that instances come only from Create(); every string starts empty and every
		/// date unset (DateTime.MinValue), which the database manager writes as null.
		/// </summary>
		private CAccountData()
		{
			m_sGUID = CConstants.EMPTYSTRING;
			m_sName = CConstants.EMPTYSTRING;
			m_sPifDataFile = CConstants.EMPTYSTRING;
			m_sDescription = CConstants.EMPTYSTRING;
			m_dtCreateDate = DateTime.Now;
			m_dtLastModified = DateTime.Now;
			m_sCategory = CConstants.EMPTYSTRING;
			m_sAddress = CConstants.EMPTYSTRING;
			m_sType = CConstants.EMPTYSTRING;
			m_sContact = CConstants.EMPTYSTRING;
			m_sDataPhone = CConstants.EMPTYSTRING;
			m_sVoicePhone = CConstants.EMPTYSTRING;
			m_sAccountID = CConstants.EMPTYSTRING;
			m_sTempPassCode = CConstants.EMPTYSTRING;
			m_sTwoFishKey = CConstants.EMPTYSTRING;
			m_sRomRevision = CConstants.EMPTYSTRING;
			m_sTemplate = CConstants.EMPTYSTRING;
			m_sPanelNotes = CConstants.EMPTYSTRING;
			m_sWorkListGUID = CConstants.EMPTYSTRING;
			m_sTimeWindowAssignment = CConstants.EMPTYSTRING;
			m_sVPNID = CConstants.EMPTYSTRING;
			m_sUnattendedOverCloudStatus = CConstants.EMPTYSTRING;
			SourceFwVersion = CConstants.EMPTYSTRING;
			TargetFwVersion = CConstants.EMPTYSTRING;
			PanelProductID = CConstants.EMPTYSTRING;
			OrigName = CConstants.EMPTYSTRING;
			PanelDestination = CConstants.EMPTYSTRING;
			CellularData = new List<CCellularData>();
			AccountPanelMappingData = AccountPanelMapping.Create();
		}

		public static CAccountData Create()
		{
			return new CAccountData();
		}

		/// <summary>
		/// The RPS passcode and port the account's panel is reached with, as "passcode,port". The
		/// panel types whose TempPassCode keeps "ip,port,timeout" give that port; the passcode is
		/// not kept in the account's row (it stands in the panel's own data), so it is empty.
		/// </summary>
		public static string GetRPSPasscodeAndPortNumberDetails(string sGUID, int iPanelType)
		{
			CAccountData oAccount = (CAccountData)RAMV.DataBaseManager.CDatabaseManager.GetInstance().GetRecord(RAMV.DataBaseManager.DataType.Account, sGUID);
			string[] sConnection = oAccount.TempPassCode.Split(',');
			string sPort = string.Empty;
			if (Array.IndexOf(new int[] { 69, 70, 71, 72, 73, 74, 75, 77, 78, 82, 83 }, iPanelType) >= 0 && sConnection.Length > 1)
				sPort = sConnection[1].Trim();
			return string.Empty + "," + sPort;
		}

		/// <summary>
		/// A copy of the account with its own cellular list, so the copy can be edited and dropped.
		/// </summary>
		public CAccountData Clone()
		{
			CAccountData oCopy = (CAccountData)MemberwiseClone();
			oCopy.CellularData = new List<CCellularData>(CellularData);
			return oCopy;
		}

		/// <summary>
		/// Any column whose value is DBNull keeps its constructor default. The Panel columns and the
		/// joined PanelSource, Type, work list and Memo columns must exist in the row's table; the
		/// work list's VPN and cloud columns are read only when the table has them.
		/// </summary>
		public void LoadData(DataRow oDataRow)
		{
			if (oDataRow[CConstants.GUID] != DBNull.Value)
				m_sGUID = oDataRow[CConstants.GUID].ToString();
			if (oDataRow[CConstants.NAME] != DBNull.Value)
				m_sName = oDataRow[CConstants.NAME].ToString();
			OrigName = m_sName;
			if (oDataRow[CConstants.PIFDATAFILE] != DBNull.Value)
				m_sPifDataFile = oDataRow[CConstants.PIFDATAFILE].ToString();
			if (oDataRow[CConstants.DESCRIPTION] != DBNull.Value)
				m_sDescription = oDataRow[CConstants.DESCRIPTION].ToString();
			if (oDataRow[CConstants.CREATEDATE] != DBNull.Value)
				m_dtCreateDate = (DateTime)oDataRow[CConstants.CREATEDATE];
			if (oDataRow[CConstants.LASTMODIFIED] != DBNull.Value)
				m_dtLastModified = (DateTime)oDataRow[CConstants.LASTMODIFIED];
			if (oDataRow[CConstants.LASTSEND] != DBNull.Value)
				m_dtLastSend = (DateTime)oDataRow[CConstants.LASTSEND];
			if (oDataRow[CConstants.LASTRECEIVE] != DBNull.Value)
				m_dtLastRecieve = (DateTime)oDataRow[CConstants.LASTRECEIVE];
			if (oDataRow[CConstants.LASTCOMMUNICATION] != DBNull.Value)
				m_dtLastCommunication = (DateTime)oDataRow[CConstants.LASTCOMMUNICATION];
			if (oDataRow[Constants.COLUMN_CATEGORY] != DBNull.Value)
				m_sCategory = oDataRow[Constants.COLUMN_CATEGORY].ToString();
			if (oDataRow[CConstants.ADDRESS] != DBNull.Value)
				m_sAddress = oDataRow[CConstants.ADDRESS].ToString();
			if (oDataRow[Constants.COLUMN_PANELTYPE] != DBNull.Value)
				m_iPanelType = short.Parse(oDataRow[Constants.COLUMN_PANELTYPE].ToString());
			if (oDataRow[CConstants.PANELTYPENAME_ALIAS] != DBNull.Value)
				m_sType = oDataRow[CConstants.PANELTYPENAME_ALIAS].ToString();
			if (oDataRow[CConstants.PANELSOURCE] != DBNull.Value)
				m_iPanelSource = short.Parse(oDataRow[CConstants.PANELSOURCE].ToString());
			if (oDataRow[CConstants.CONTACT] != DBNull.Value)
				m_sContact = oDataRow[CConstants.CONTACT].ToString();
			if (oDataRow[CConstants.DATAPHONE] != DBNull.Value)
				m_sDataPhone = oDataRow[CConstants.DATAPHONE].ToString();
			if (oDataRow[CConstants.VOICEPHONE] != DBNull.Value)
				m_sVoicePhone = oDataRow[CConstants.VOICEPHONE].ToString();
			if (oDataRow[CConstants.ACCOUNTID] != DBNull.Value)
				m_sAccountID = oDataRow[CConstants.ACCOUNTID].ToString();
			if (oDataRow[CConstants.TEMPPASSCODE] != DBNull.Value)
				m_sTempPassCode = oDataRow[CConstants.TEMPPASSCODE].ToString();
			if (oDataRow[CConstants.TWOFISHKEY] != DBNull.Value)
				m_sTwoFishKey = oDataRow[CConstants.TWOFISHKEY].ToString();
			if (oDataRow[CConstants.ROMREVISION] != DBNull.Value)
				m_sRomRevision = oDataRow[CConstants.ROMREVISION].ToString();
			if (oDataRow[CConstants.UNATTENDEDSTATUS] != DBNull.Value)
				m_iUnattendedStatus = Int32.Parse(oDataRow[CConstants.UNATTENDEDSTATUS].ToString());
			if (oDataRow[CConstants.ENCRYPTIONTYPE] != DBNull.Value)
				m_iEncryptionType = Int32.Parse(oDataRow[CConstants.ENCRYPTIONTYPE].ToString());
			if (oDataRow[CConstants.ENCRYPTIONKEYID] != DBNull.Value)
				m_iEncryptionKey = Int32.Parse(oDataRow[CConstants.ENCRYPTIONKEYID].ToString());
			if (oDataRow[CConstants.ZONEOFFSET] != DBNull.Value)
				m_iZoneOffset = Int32.Parse(oDataRow[CConstants.ZONEOFFSET].ToString());
			if (oDataRow[CConstants.DATALOCKID] != DBNull.Value)
				m_iDatalock = Int32.Parse(oDataRow[CConstants.DATALOCKID].ToString());
			if (oDataRow[FieldNames.FIELD_NAME_EnterpriseID] != DBNull.Value)
				m_iEntID = Int32.Parse(oDataRow[FieldNames.FIELD_NAME_EnterpriseID].ToString());
			if (oDataRow[CConstants.ISREMOTEUSERSUPPORTED] != DBNull.Value)
				m_bIsRemoteUserSupport = Convert.ToBoolean(oDataRow[CConstants.ISREMOTEUSERSUPPORTED]);
			if (oDataRow[DBConstants.fnMemo] != DBNull.Value)
				m_sPanelNotes = oDataRow[DBConstants.fnMemo].ToString();

			if (oDataRow[CConstants.WORKLISTGUID] != DBNull.Value)
				m_sWorkListGUID = oDataRow[CConstants.WORKLISTGUID].ToString();
			if (oDataRow[CConstants.TIMEWINDOWGUID] != DBNull.Value)
				m_sTimeWindowAssignment = oDataRow[CConstants.TIMEWINDOWGUID].ToString();
			if (oDataRow[CConstants.PROCESSDATE] != DBNull.Value)
				m_dtWorkListProcessDate = (DateTime)oDataRow[CConstants.PROCESSDATE];
			if (oDataRow[CConstants.PRIORITY] != DBNull.Value)
				m_iWorkListPriority = Int32.Parse(oDataRow[CConstants.PRIORITY].ToString());
			if (oDataRow[CDBData.ACTION_MASK] != DBNull.Value)
				m_iPanelSyncOption = Int32.Parse(oDataRow[CDBData.ACTION_MASK].ToString());
			if (oDataRow[Constants.COLUMN_STATUSCODE] != DBNull.Value)
				m_iWorkListStatus = Int32.Parse(oDataRow[Constants.COLUMN_STATUSCODE].ToString());

			DataColumnCollection oColumns = oDataRow.Table.Columns;
			if (oColumns.Contains(CConstants.VPNID) && oDataRow[CConstants.VPNID] != DBNull.Value)
				m_sVPNID = oDataRow[CConstants.VPNID].ToString();
			if (oColumns.Contains(CConstants.TEMPLATE) && oDataRow[CConstants.TEMPLATE] != DBNull.Value)
				m_sTemplate = oDataRow[CConstants.TEMPLATE].ToString();
			if (oColumns.Contains(CConstants.LOCKED) && oDataRow[CConstants.LOCKED] != DBNull.Value)
				m_iLocked = Convert.ToInt32(oDataRow[CConstants.LOCKED]);
			if (oColumns.Contains(CConstants.CONNECTIONTYPE) && oDataRow[CConstants.CONNECTIONTYPE] != DBNull.Value)
				m_iConnectionType = Int32.Parse(oDataRow[CConstants.CONNECTIONTYPE].ToString());
			if (oColumns.Contains(DESTINATIONPATH) && oDataRow[DESTINATIONPATH] != DBNull.Value)
				PanelDestination = oDataRow[DESTINATIONPATH].ToString();
		}

		#region Panel

		public string GUID
		{
			get { return m_sGUID; }
			set { if (m_sGUID != value) { m_bDirty = true; m_sGUID = value; } }
		}

		/// <summary>An account the database holds (it has its GUID); a new one has none until it is saved.</summary>
		public bool IsValid
		{
			get { return !string.IsNullOrEmpty(m_sGUID); }
		}

		public string Name
		{
			get { return m_sName; }
			set { if (m_sName != value) { m_bDirty = true; m_dtLastModified = DateTime.Now; m_sName = value; } }
		}

		public string PifDataFile
		{
			get { return m_sPifDataFile; }
			set { if (m_sPifDataFile != value) { m_bDirty = true; m_dtLastModified = DateTime.Now; m_sPifDataFile = value; } }
		}

		public string Description
		{
			get { return m_sDescription; }
			set { if (m_sDescription != value) { m_bDirty = true; m_dtLastModified = DateTime.Now; m_sDescription = value; } }
		}

		public DateTime CreateDate
		{
			get { return m_dtCreateDate; }
			set { if (m_dtCreateDate != value) { m_bDirty = true; m_dtCreateDate = value; } }
		}

		public DateTime LastModified
		{
			get { return m_dtLastModified; }
			set { if (m_dtLastModified != value) { m_bDirty = true; m_dtLastModified = value; } }
		}

		public DateTime LastSend
		{
			get { return m_dtLastSend; }
			set { if (m_dtLastSend != value) { m_bDirty = true; m_dtLastSend = value; } }
		}

		public DateTime LastRecieve
		{
			get { return m_dtLastRecieve; }
			set { if (m_dtLastRecieve != value) { m_bDirty = true; m_dtLastRecieve = value; } }
		}

		public DateTime LastCommunication
		{
			get { return m_dtLastCommunication; }
			set { if (m_dtLastCommunication != value) { m_bDirty = true; m_dtLastCommunication = value; } }
		}

		/// <summary>"U" for a panel account, "T" for a template.</summary>
		public string Category
		{
			get { return m_sCategory; }
			set { if (m_sCategory != value) { m_bDirty = true; m_sCategory = value; } }
		}

		public string Address
		{
			get { return m_sAddress; }
			set { if (m_sAddress != value) { m_bDirty = true; m_dtLastModified = DateTime.Now; m_sAddress = value; } }
		}

		public short PanelType
		{
			get { return m_iPanelType; }
			set { if (m_iPanelType != value) { m_bDirty = true; m_dtLastModified = DateTime.Now; m_iPanelType = value; } }
		}

		/// <summary>The panel type's name.</summary>
		public string Type
		{
			get { return m_sType; }
			set { if (m_sType != value) { m_bDirty = true; m_sType = value; } }
		}

		/// <summary>Which reporter opens the panel type (the panel type's PanelSource).</summary>
		public short PanelSource
		{
			get { return m_iPanelSource; }
			set { if (m_iPanelSource != value) { m_bDirty = true; m_iPanelSource = value; } }
		}

		public string Contact
		{
			get { return m_sContact; }
			set { if (m_sContact != value) { m_bDirty = true; m_dtLastModified = DateTime.Now; m_sContact = value; } }
		}

		public string DataPhone
		{
			get { return m_sDataPhone; }
			set { if (m_sDataPhone != value) { m_bDirty = true; m_dtLastModified = DateTime.Now; m_sDataPhone = value; } }
		}

		public string VoicePhone
		{
			get { return m_sVoicePhone; }
			set { if (m_sVoicePhone != value) { m_bDirty = true; m_dtLastModified = DateTime.Now; m_sVoicePhone = value; } }
		}

		public string AccountID
		{
			get { return m_sAccountID; }
			set { if (m_sAccountID != value) { m_bDirty = true; m_dtLastModified = DateTime.Now; m_sAccountID = value; } }
		}

		/// <summary>The panel's network address, port and time-out, "address,port,timeout".</summary>
		public string TempPassCode
		{
			get { return m_sTempPassCode; }
			set { if (m_sTempPassCode != value) { m_bDirty = true; m_dtLastModified = DateTime.Now; m_sTempPassCode = value; } }
		}

		public string TwoFishKey
		{
			get { return m_sTwoFishKey; }
			set { if (m_sTwoFishKey != value) { m_bDirty = true; m_sTwoFishKey = value; } }
		}

		public string RomRevision
		{
			get { return m_sRomRevision; }
			set { if (m_sRomRevision != value) { m_bDirty = true; m_dtLastModified = DateTime.Now; m_sRomRevision = value; } }
		}

		public int UnattendedStatus
		{
			get { return m_iUnattendedStatus; }
			set { if (m_iUnattendedStatus != value) { m_bDirty = true; m_iUnattendedStatus = value; } }
		}

		public int EncryptionType
		{
			get { return m_iEncryptionType; }
			set { if (m_iEncryptionType != value) { m_bDirty = true; m_dtLastModified = DateTime.Now; m_iEncryptionType = value; } }
		}

		/// <summary>The ID of the encryption key (EncryptionKeyID).</summary>
		public int EncryptionKey
		{
			get { return m_iEncryptionKey; }
			set { if (m_iEncryptionKey != value) { m_bDirty = true; m_dtLastModified = DateTime.Now; m_iEncryptionKey = value; } }
		}

		public int ZoneOffset
		{
			get { return m_iZoneOffset; }
			set { if (m_iZoneOffset != value) { m_bDirty = true; m_iZoneOffset = value; } }
		}

		/// <summary>The ID of the data lock (DataLockID).</summary>
		public int Datalock
		{
			get { return m_iDatalock; }
			set { if (m_iDatalock != value) { m_bDirty = true; m_dtLastModified = DateTime.Now; m_iDatalock = value; } }
		}

		public int EntID
		{
			get { return m_iEntID; }
			set { if (m_iEntID != value) { m_bDirty = true; m_iEntID = value; } }
		}

		public bool IsRemoteUserSupport
		{
			get { return m_bIsRemoteUserSupport; }
			set { if (m_bIsRemoteUserSupport != value) { m_bDirty = true; m_bIsRemoteUserSupport = value; } }
		}

		/// <summary>The GUID of the template the account was made from.</summary>
		public string Template
		{
			get { return m_sTemplate; }
			set { if (m_sTemplate != value) { m_bDirty = true; m_sTemplate = value; } }
		}

		public int Locked
		{
			get { return m_iLocked; }
			set { if (m_iLocked != value) { m_bDirty = true; m_iLocked = value; } }
		}

		public int ConnectionType
		{
			get { return m_iConnectionType; }
			set { if (m_iConnectionType != value) { m_bDirty = true; m_iConnectionType = value; } }
		}

		/// <summary>The account notes (the PanelNotes memo).</summary>
		public string PanelNotes
		{
			get { return m_sPanelNotes; }
			set { if (m_sPanelNotes != value) { m_bDirty = true; m_sPanelNotes = value; } }
		}

		#endregion

		#region Work list

		public string WorkListGUID
		{
			get { return m_sWorkListGUID; }
			set { if (m_sWorkListGUID != value) { m_bDirty = true; m_sWorkListGUID = value; } }
		}

		/// <summary>The GUID of the time window the work list entry runs in.</summary>
		public string TimeWindowAssignment
		{
			get { return m_sTimeWindowAssignment; }
			set { if (m_sTimeWindowAssignment != value) { m_bDirty = true; m_sTimeWindowAssignment = value; } }
		}

		public DateTime WorkListProcessDate
		{
			get { return m_dtWorkListProcessDate; }
			set { if (m_dtWorkListProcessDate != value) { m_bDirty = true; m_dtWorkListProcessDate = value; } }
		}

		public int WorkListPriority
		{
			get { return m_iWorkListPriority; }
			set { if (m_iWorkListPriority != value) { m_bDirty = true; m_iWorkListPriority = value; } }
		}

		/// <summary>What the work list entry synchronises (the work list's ActionMask).</summary>
		public int PanelSyncOption
		{
			get { return m_iPanelSyncOption; }
			set { if (m_iPanelSyncOption != value) { m_bDirty = true; m_iPanelSyncOption = value; } }
		}

		public int WorkListStatus
		{
			get { return m_iWorkListStatus; }
			set { if (m_iWorkListStatus != value) { m_bDirty = true; m_iWorkListStatus = value; } }
		}

		public string VPNID
		{
			get { return m_sVPNID; }
			set { if (m_sVPNID != value) { m_bDirty = true; m_sVPNID = value; } }
		}

		/// <summary>"1" while the work list runs unattended over the cloud, "0" or empty otherwise.</summary>
		public string UnattendedOverCloudStatus
		{
			get { return m_sUnattendedOverCloudStatus; }
			set { if (m_sUnattendedOverCloudStatus != value) { m_bDirty = true; m_sUnattendedOverCloudStatus = value; } }
		}

		#endregion

		/// <summary>The name the account had when it was loaded, to tell a rename.</summary>
		public string OrigName { get; private set; }

		/// <summary>The Panel column the cloud registration takes the panel's destination from.</summary>
		private const string DESTINATIONPATH = "Destinationpath1";

		/// <summary>The panel's destination (Destinationpath1) as the cloud registration sends it.</summary>
		public string PanelDestination { get; private set; }

		#region Set by the views

		public bool IsCellularSupport { get; set; }
		public bool IsCloudBasedSupport { get; set; }
		public List<CCellularData> CellularData { get; set; }
		public AccountPanelMapping AccountPanelMappingData { get; set; }
		public int PanelCloudID { get; set; }
		public string PanelProductID { get; set; }
		public int lUOMActionMask { get; set; }
		public int lUOMZoneOffset { get; set; }
		public string SourceFwVersion { get; set; }
		public string TargetFwVersion { get; set; }
		public int FwUpdateOverUnattendedStatus { get; set; }
		public bool IsFwUpdateOverUnattendedConfigured { get; set; }
		/// <summary>The address part of TempPassCode; setting it rewrites TempPassCode.</summary>
		public string IPAddress
		{
			get { return GetPassCodePart(0); }
			set { SetPassCodePart(0, value); }
		}

		/// <summary>The port part of TempPassCode; setting it rewrites TempPassCode.</summary>
		public string PanelPort
		{
			get { return GetPassCodePart(1); }
			set { SetPassCodePart(1, value); }
		}

		/// <summary>The time-out part of TempPassCode; setting it rewrites TempPassCode.</summary>
		public string TimeOut
		{
			get { return GetPassCodePart(2); }
			set { SetPassCodePart(2, value); }
		}

		public int CharTimeOut { get; set; }
		public int Ack1 { get; set; }
		public int Ack2 { get; set; }
		public bool AutoSyncEnable { get; set; }
		public int CellularCount { get; set; }
		public int Country { get; set; }
		public int CountryCode { get; set; }
		public int FirstLanguage { get; set; }
		public int SecondLanguage { get; set; }
		public int FirstLanguageCustomText { get; set; }
		public int SecondLanguageCustomText { get; set; }
		public double HoursUTC { get; set; }
		public int MinsUTC { get; set; }
		public bool IsDaylightSaving { get; set; }
		public bool UpdateDaylightSaving { get; set; }
		public int iDayLightSavingTime { get; set; }
		public bool IsMicrEmmissionsLmt { get; set; }
		public bool IsRemotePasswordNew { get; set; }
		public string PCIHPassword { get; set; }
		public string SerialNumber { get; set; }
		public int WSNSystem { get; set; }

		#endregion

		#region Panel-type settings

		// The settings the panel view keeps for some panel families (the EZ panels' country, wireless system,
		// acknowledgements and character time-out; the time zone, daylight saving and languages of the GV4,
		// US1B and US1A panels) stand in one PanelTypeInfo row per account; each family reads and writes it.
		public void GetEzInfo(string sGUID) { LoadPanelTypeInfo(sGUID); }
		public void GetEzInfo_Net(string sGUID) { LoadPanelTypeInfo(sGUID); }
		public void GetGV4Step4Info(string sGUID) { LoadPanelTypeInfo(sGUID); }
		public void GetUS1BInfo(string sGUID) { LoadPanelTypeInfo(sGUID); }
		public void GetUS1B_V2Info(string sGUID) { LoadPanelTypeInfo(sGUID); }
		public void GetUS1AInfo(string sGUID) { LoadPanelTypeInfo(sGUID); }
		public void UpdateEzInfo(string sGUID) { SavePanelTypeInfo(sGUID); }
		public void UpdateEzInfo_Net(string sGUID) { SavePanelTypeInfo(sGUID); }
		public void UpdateGV4Step4Info(string sGUID) { SavePanelTypeInfo(sGUID); }
		public void UpdateUS1BInfo(string sGUID, ref DataTable dtPanels) { SavePanelTypeInfo(sGUID); }
		public void UpdateUS1B_V2Info(string sGUID, ref DataTable dtPanels) { SavePanelTypeInfo(sGUID); }
		public void UpdateUS1AInfo(string sGUID, ref DataTable dtPanels) { SavePanelTypeInfo(sGUID); }

		/// <summary>
		/// The automatic call-in an EZ account is given by the unattended settings: the day of the week, the
		/// hour and minute, the frequency and the day of the month (EZAutomaticCallIn, one row an account).
		/// </summary>
		public static void EZ_UpdateAutomaticCallIn(int iDayOfWeek, int iHour, int iMinute, int iFrequency, int iDayOfMonth, string sPanelName)
		{
			using (SqlConnection oConnection = new SqlConnection(CGlobalSettings.GetServerDBConnectString()))
			{
				oConnection.Open();
				SqlCommand oCommand = new SqlCommand("DELETE FROM EZAutomaticCallIn WHERE PanelName = @Name; "
					+ "INSERT INTO EZAutomaticCallIn (PanelName, DayOfWeek, CallInHour, CallInMinute, Frequency, DayOfMonth) "
					+ "VALUES (@Name, @DayOfWeek, @Hour, @Minute, @Frequency, @DayOfMonth)", oConnection);
				oCommand.Parameters.AddWithValue("@Name", sPanelName);
				oCommand.Parameters.AddWithValue("@DayOfWeek", iDayOfWeek);
				oCommand.Parameters.AddWithValue("@Hour", iHour);
				oCommand.Parameters.AddWithValue("@Minute", iMinute);
				oCommand.Parameters.AddWithValue("@Frequency", iFrequency);
				oCommand.Parameters.AddWithValue("@DayOfMonth", iDayOfMonth);
				oCommand.ExecuteNonQuery();
			}
		}

		/// <summary>An account without a row keeps the values it has.</summary>
		private void LoadPanelTypeInfo(string sGUID)
		{
			using (SqlConnection oConnection = new SqlConnection(CGlobalSettings.GetServerDBConnectString()))
			{
				oConnection.Open();
				SqlCommand oCommand = new SqlCommand("SELECT * FROM PanelTypeInfo WHERE PanelGUID = @GUID", oConnection);
				oCommand.Parameters.AddWithValue("@GUID", sGUID);
				using (SqlDataReader oReader = oCommand.ExecuteReader())
				{
					if (!oReader.Read())
						return;
					CountryCode = Convert.ToInt32(oReader["CountryCode"]);
					WSNSystem = Convert.ToInt32(oReader["WSNSystem"]);
					AutoSyncEnable = Convert.ToBoolean(oReader["AutoSyncEnable"]);
					Ack1 = Convert.ToInt32(oReader["Ack1"]);
					Ack2 = Convert.ToInt32(oReader["Ack2"]);
					CharTimeOut = Convert.ToInt32(oReader["CharTimeOut"]);
					HoursUTC = Convert.ToInt32(oReader["HoursUTC"]);
					MinsUTC = Convert.ToInt32(oReader["MinsUTC"]);
					IsDaylightSaving = Convert.ToBoolean(oReader["IsDaylightSaving"]);
					iDayLightSavingTime = Convert.ToInt32(oReader["DayLightSavingTime"]);
					FirstLanguage = Convert.ToInt32(oReader["FirstLanguage"]);
					SecondLanguage = Convert.ToInt32(oReader["SecondLanguage"]);
				}
			}
		}

		private void SavePanelTypeInfo(string sGUID)
		{
			using (SqlConnection oConnection = new SqlConnection(CGlobalSettings.GetServerDBConnectString()))
			{
				oConnection.Open();
				SqlCommand oCommand = new SqlCommand("DELETE FROM PanelTypeInfo WHERE PanelGUID = @GUID; "
					+ "INSERT INTO PanelTypeInfo (PanelGUID, CountryCode, WSNSystem, AutoSyncEnable, Ack1, Ack2, CharTimeOut, HoursUTC, MinsUTC, "
					+ "IsDaylightSaving, DayLightSavingTime, FirstLanguage, SecondLanguage) VALUES (@GUID, @CountryCode, @WSNSystem, "
					+ "@AutoSyncEnable, @Ack1, @Ack2, @CharTimeOut, @HoursUTC, @MinsUTC, @IsDaylightSaving, @DayLightSavingTime, "
					+ "@FirstLanguage, @SecondLanguage)", oConnection);
				oCommand.Parameters.AddWithValue("@GUID", sGUID);
				oCommand.Parameters.AddWithValue("@CountryCode", CountryCode);
				oCommand.Parameters.AddWithValue("@WSNSystem", WSNSystem);
				oCommand.Parameters.AddWithValue("@AutoSyncEnable", AutoSyncEnable);
				oCommand.Parameters.AddWithValue("@Ack1", Ack1);
				oCommand.Parameters.AddWithValue("@Ack2", Ack2);
				oCommand.Parameters.AddWithValue("@CharTimeOut", CharTimeOut);
				oCommand.Parameters.AddWithValue("@HoursUTC", Convert.ToInt32(HoursUTC));
				oCommand.Parameters.AddWithValue("@MinsUTC", MinsUTC);
				oCommand.Parameters.AddWithValue("@IsDaylightSaving", IsDaylightSaving);
				oCommand.Parameters.AddWithValue("@DayLightSavingTime", iDayLightSavingTime);
				oCommand.Parameters.AddWithValue("@FirstLanguage", FirstLanguage);
				oCommand.Parameters.AddWithValue("@SecondLanguage", SecondLanguage);
				oCommand.ExecuteNonQuery();
			}
		}

		#endregion

		public bool Dirty
		{
			get { return m_bDirty; }
			set { m_bDirty = value; }
		}

		/// <summary>
		/// The account ID of a panel moved to AES encryption: the account number, the empty field and
		/// the passcode stay; the parts after them (the keys of the former encryption) go.
		/// </summary>
		public void UpgradeAccountID(int nPanelType)
		{
			string[] sParts = m_sAccountID.Split(',');
			if (sParts.Length > 3)
				AccountID = string.Join(",", sParts, 0, 3);
		}

		/// <summary>
		/// The trimmed part of TempPassCode at the index (address 0, port 1, time-out 2); a part
		/// TempPassCode lacks reads as an empty string.
		/// </summary>
		private string GetPassCodePart(int iIndex)
		{
			string[] sParts = m_sTempPassCode.Split(',');
			return iIndex < sParts.Length ? sParts[iIndex].Trim() : CConstants.EMPTYSTRING;
		}

		private void SetPassCodePart(int iIndex, string sValue)
		{
			string[] sParts = new string[3];
			for (int i = 0; i < sParts.Length; i++)
				sParts[i] = GetPassCodePart(i);
			sParts[iIndex] = (sValue ?? CConstants.EMPTYSTRING).Trim();
			TempPassCode = string.Join(",", sParts);
		}
	}
}
