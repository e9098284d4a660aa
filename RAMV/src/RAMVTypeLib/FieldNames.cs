namespace RAMV.RAMVTypeLib
{
	/// <summary>
	/// Column names read by the history, holiday, link, enterprise, firmware, data-lock and
	/// reporting-destination data classes; a column another holder names points there.
	/// </summary>
	public static class FieldNames
	{
		public const string FIELD_NAME_NAME = CConstants.NAME;
		public const string FIELD_NAME_DESCRIPTION = CConstants.DESCRIPTION;
		public const string FIELD_NAME_VALUE = CConstants.VALUE;
		public const string FIELD_NAME_CREATE_DATE = CConstants.CREATEDATE;
		public const string FIELD_NAME_DETAILS = Constants.COLUMN_DETAILS;

		// History (GUID, PanelGUID, EventID, EventDate, EventTime, EventName, AccountNum, AreaNum, ...)
		public const string FIELD_NAME_HISTORY_ID = CConstants.GUID;
		public const string FIELD_NAME_PANEL_ID = CConstants.PANELGUID;
		public const string FIELD_NAME_EVENT_ID = "EventID";
		public const string FIELD_NAME_EVENT_DATE = "EventDate";
		public const string FIELD_NAME_EVENT_TIME = "EventTime";
		public const string FIELD_NAME_EVENT_NAME = "EventName";
		public const string FIELD_NAME_ACCOUNT_NUM = Constants.COLUMN_CUSTNUM;
		public const string FIELD_NAME_AREA_NUM = "AreaNum";
		public const string FIELD_NAME_PANEL_NAME = Constants.COLUMN_PANELNAME;
		public const string FIELD_NAME_PANEL_TYPE = Constants.COLUMN_PANELTYPE;
		public const string FIELD_NAME_PANEL_TYPE_ID = CConstants.PANELTYPEID;

		// Enterprise (EntId, Name, Description), Holiday (HolidayId, EntId, Name, Description,
		// HolidayDate, Recursive)
		public const string FIELD_NAME_EnterpriseID = "EntId";
		public const string FIELD_NAME_HOLIDAY_ID = "HolidayId";
		public const string FIELD_NAME_DATE = "HolidayDate";
		public const string FIELD_NAME_YEARLY_RECURSION = "Recursive";

		// OperatorLinks ([GUID], OperatorGUID, [Key], [Caption]), LockPanel (PanelGUID, OperatorGUID)
		public const string FIELD_NAME_OPERATOR_ID = "OperatorGUID";
		public const string FIELD_NAME_KEY = "Key";
		public const string FIELD_NAME_CAPTION = "Caption";

		// DAT (GUID, Data), DefaultDAT (PIFDATAFILE, PanelTypeID, Data), LocalFirmwares (GUID,
		// FileName, GroupId, Version, Description, data) joined with Module_Details (Module_ID)
		public const string FIELD_NAME_DATADB = Constants.COLUMN_PANELDATA;
		public const string FIELD_NAME_PIF_FILENAME = CConstants.PIFDATAFILE;
		public const string FIELD_NAME_FILENAME = "FileName";
		public const string FIELD_NAME_VERSION = "Version";
		public const string FIELD_NAME_MODULE_ID = "Module_ID";

		// tblDataLock (ID, Type, Value, Name), tblEncryptionKey (ID, Name, Value, KeySize)
		public const string FIELD_NAME_DATALOCK_ID = CConstants.ID;
		public const string FIELD_NAME_DATALOCK_TYPE = Constants.COLUMN_PARAMVALUE;
		public const string FIELD_NAME_KEYSIZE = Constants.COLUMN_KEYSIZE;

		// ReportingDestinationInstruction
		public const string FIELD_NAME_INSTRUCTION_ID = "InstructionSetId";
		public const string FIELD_NAME_NEW_IP_FIND = "SourceNetworkAddress";
		public const string FIELD_NAME_NEW_IP_PORT_FIND = "SourcePortNUmber";
		public const string FIELD_NAME_NEW_SUPERVISION_ID_FIND = "SourceSupervisionID";
		public const string FIELD_NAME_NEW_SUPERVISION_ID_FIND_ENABLED = "SourceSupervisionIDEnabled";
		public const string FIELD_NAME_NEW_IP_REPLACE = "NetworkAddressToReplace";
		public const string FIELD_NAME_NEW_IP_PORT_REPLACE = "PortNumberToReplace";
		public const string FIELD_NAME_NEW_SUPERVISION_ID_REPLACE = "SupervisionIDToReplace";
		public const string FIELD_NAME_NEW_SUPERVISION_ID_REPLACE_ENABLED = "SupervisionIDToReplaceEnabled";
		public const string FIELD_NAME_AESKEYSIZE_REPLACE = "AESKeySizeToReplace";
		public const string FIELD_NAME_AESKEYSIZE_REPLACE_ENABLED = "AESKeySizeEnabled";
		public const string FIELD_NAME_NEW_AES_KEY_REPLACE = "AESKeyToReplace";
		public const string FIELD_NAME_INSTRUCTION_ACTIVE_STATUS = "InstructionActiveStatus";
	}
}
