/*
 * Each member names a table column. Members that point at CConstants, Constants or FieldNames
 * share one string with other tables' readers, so changing that source renames the column for all
 * of them.
 */
namespace RAMV.RAMVTypeLib
{
	/// <summary>
	/// Column names read by the schedule, time-window, security, notes, dealer and RPS manager
	/// data classes; a column another holder names points there.
	/// </summary>
	public static class DBConstants
	{
		// PanelNotes (PanelGUID, NoteTypeID, NoteHeader, [Memo])
		public const string fnPanelGUID = CConstants.PANELGUID;
		/// <summary>
		/// A notes row pairs the panel GUID with a note type id, a header and a memo text.
		/// </summary>
		public const string fnNoteTypeID = "NoteTypeID";
		public const string fnNoteHeader = "NoteHeader";
		public const string fnMemo = "Memo";

		// Schedule (SkdId, Name, EntId, Description, MondayStartTime ... SundayEndTime, DayOfWeek, SingleSlot)
		public const string fnUser_EntID = FieldNames.FIELD_NAME_EnterpriseID;
		/// <summary>
		/// SkdId is the schedule key. Name and description reuse the shared CConstants names, as
		/// the time-window and dealer name columns below do.
		/// </summary>
		public const string fnScheduleEntry_ScheduleID = "SkdId";
		public const string fnScheduleEntry_Name = CConstants.NAME;
		public const string fnScheduleEntry_Description = CConstants.DESCRIPTION;
		/// <summary>
		/// Each weekday from Monday to Sunday has a start and an end column, fourteen members in
		/// the table's order.
		/// </summary>
		public const string fnScheduleEntry_MondayStartTime = "MondayStartTime";
		public const string fnScheduleEntry_MondayEndTime = "MondayEndTime";
		public const string fnScheduleEntry_TuesdayStartTime = "TuesdayStartTime";
		public const string fnScheduleEntry_TuesdayEndTime = "TuesdayEndTime";
		public const string fnScheduleEntry_WednesdayStartTime = "WednesdayStartTime";
		public const string fnScheduleEntry_WednesdayEndTime = "WednesdayEndTime";
		public const string fnScheduleEntry_ThursdayStartTime = "ThursdayStartTime";
		public const string fnScheduleEntry_ThursdayEndTime = "ThursdayEndTime";
		public const string fnScheduleEntry_FridayStartTime = "FridayStartTime";
		public const string fnScheduleEntry_FridayEndTime = "FridayEndTime";
		public const string fnScheduleEntry_SaturdayStartTime = "SaturdayStartTime";
		public const string fnScheduleEntry_SaturdayEndTime = "SaturdayEndTime";
		public const string fnScheduleEntry_SundayStartTime = "SundayStartTime";
		public const string fnScheduleEntry_SundayEndTime = "SundayEndTime";
		/// <summary>
		/// The member says DayOfWeekTimeSlotFlag, but the column it reads is SingleSlot.
		/// </summary>
		public const string fnScheduleEntry_DayOfWeek = "DayOfWeek";
		public const string fnScheduleEntry_DayOfWeekTimeSlotFlag = "SingleSlot";

		// TimeWindows ([GUID], Name, Description, StartTime, StopTime, Type, Status, DayOfWeek),
		// read through "GUID as KeyValue"
		public const string fnTimeWindow_ID = "KeyValue";
		/// <summary>
		/// Time-window name and description are the same CConstants strings the schedule uses.
		/// </summary>
		public const string fnTimeWindow_Name = CConstants.NAME;
		public const string fnTimeWindow_Desc = CConstants.DESCRIPTION;
		public const string fnTimeWindow_StartTime = "StartTime";
		/// <summary>
		/// The member says EndTime but reads the StopTime column.
		/// </summary>
		public const string fnTimeWindow_EndTime = "StopTime";
		public const string fnTimeWindow_Type = "Type";
		/// <summary>
		/// Status reads whatever Constants.COLUMN_STATUSCODE names, not a literal of its own.
		/// </summary>
		public const string fnTimeWindow_Status = Constants.COLUMN_STATUSCODE;

		// tSecurity (ID, SettingName, MinLevel)
		public const string fnSecurityTable_SecurityID = CConstants.ID;
		/// <summary>
		/// A security row gives a setting name and the minimum level for that setting.
		/// </summary>
		public const string fnSecurityTable_SecurityName = "SettingName";
		public const string fnSecurityTable_MinimumLevel = "MinLevel";

		// Dealer information (NET_GetRSCDealerInfo / NET_InsertUpdateRSCDealerInfo)
		public const string fnDealerTable_ID = CConstants.ID;
		/// <summary>
		/// Name, address, city, state and phone share CConstants names. Address2, Country,
		/// PostalCode, Email, Website, ContactName and LogoImage are literals here.
		/// </summary>
		public const string fnDealerTable_Name = CConstants.NAME;
		public const string fnDealerTable_Address = CConstants.ADDRESS;
		public const string fnDealerTable_Address2 = "Address2";
		public const string fnDealerTable_City = CConstants.CITY;
		public const string fnDealerTable_State = CConstants.STATE;
		public const string fnDealerTable_Country = "Country";
		public const string fnDealerTable_PostalCode = "PostalCode";
		public const string fnDealerTable_Phone = CConstants.PHONE;
		public const string fnDealerTable_Email = "Email";
		public const string fnDealerTable_WebSite = "Website";
		public const string fnDealerTable_ContactName = "ContactName";
		/// <summary>
		/// Points at fn_CustomerID further down. C# lets a const name a later const of the same
		/// class, so both read "CustomerID", and RalsaRa's ID_COUNTRYTABLE follows the same chain.
		/// </summary>
		public const string fnDealerTable_CustomerID = fn_CustomerID;
		public const string fnDealerTable_LogoImage = "LogoImage";

		// RPSManager
		public const string fn_RPSIdentifier = "RPSGUID";
		/// <summary>
		/// The RPS manager columns are all literals, each named exactly as the table column.
		/// </summary>
		public const string fn_ServicePortalOnboarded = "ServicePortalOnboarded";
		public const string fn_UseDeviceConnectionService = "UseDeviceConnectionService";
		public const string fn_AllowCBSAuthCloudPanelConnections = "AllowCBSAuthCloudPanelConnections";
		public const string fn_AllowRPSUploadPanelInfo = "AllowRPSUploadPanelInfo";
		/// <summary>
		/// The online service key column and the OSKMapped column beside it.
		/// </summary>
		public const string fn_OnlineServiceKey = "OnlineServiceKey";
		public const string fn_OSKMapped = "OSKMapped";
		public const string fn_CustomerID = "CustomerID";
		/// <summary>
		/// CustomerID here also names the dealer table's customer column through
		/// fnDealerTable_CustomerID.
		/// </summary>
		public const string fn_DealerID = "DealerID";
		public const string fn_ServicePortalURL = "ServicePortalURL";
		public const string fn_SSOMyProfilePageURL = "SSOMyProfilePageURL";

		// CustomTextDetails (CustomText1, CustomText2, CustomText3, CreatedDate): the columns are this name and 1 to 3
		public const string fn_CustomText1 = "CustomText";
	}
}
