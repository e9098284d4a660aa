namespace RAMV.RAMVTypeLib
{
	/// <summary>
	/// Column names read by the user, user-group, output-module, unlock, version and web-service
	/// data classes; a column another holder names points there.
	/// </summary>
	public static class CDBData
	{
		public const string GUID = CConstants.GUID;
		public const string NAME_COLUMN = CConstants.NAME;
		public const string DESC_COLUMN = CConstants.DESCRIPTION;
		public const string CHECKSUM_COLUMN = CConstants.CHECKSUM;
		public const string PORT_COLUMN = CConstants.PORT;
		public const string ENTID = FieldNames.FIELD_NAME_EnterpriseID;

		// Users (UserId, Name, EntId, Description, PassCode, AccessCardData, CheckSum)
		public const string USER_ID_COLUMN = "UserId";
		public const string PASSCODE_COLUMN = "PassCode";
		public const string ACCESS_CARD_DATA = "AccessCardData";

		// UserGroup (UserGrpId, Name, Description, Authority, EntId)
		public const string USERGROUP_ID = "UserGrpId";
		public const string AUTHORITY = "Authority";

		// UOM_PnlSettings ([GUID], ActionMask, PanelID, ZoneOffset)
		public const string ACTION_MASK = "ActionMask";
		public const string PANEL_ID = Constants.COLUMN_PANELID;
		public const string UOM_ZONE_OFFSET = "ZoneOffset";

		// UnlockPanel (PanelGUID, OperatorGUID, Response, Date)
		public const string PANEL_GUID = CConstants.PANELGUID;
		public const string NVR_REACHABLE = FieldNames.FIELD_NAME_OPERATOR_ID;
		public const string RESPONSE = "Response";

		// tblVersion
		public const string VERSION = FieldNames.FIELD_NAME_VERSION;

		// WebServices (ID, URL, ...)
		public const string WEBSERVICE_ID = CConstants.ID;
		public const string EMAIL_COLUMN = CConstants.URL;
		public const string WSURL_COLUMN = "DefaultURL";
	}
}
