namespace RAMV
{
	public partial class CActivityList : CBaseList
	{
		/// <summary>
		/// The names the activity list reads its columns, SQL pieces, settings and resource ids
		/// through. Columns are those of the activity rows the database manager reads
		/// (TableType.Activity); the SQL pieces, settings keys and message texts are the ones the
		/// list's one-file copy (CActivityList.OtherCopy.cs) writes out; a resource id holds its own name.
		/// </summary>
		private static class AppResources
		{
			// Columns
			public const string ID = "KeyValue";
			public const string TimeStamp = "CreateDate";
			public const string TimeStampString = "CreateDateString";
			public const string User = "Category";
			public const string PanelName = "PanelName";
			public const string RPSSeriesText = "PanelType";
			public const string AccountNumber = "AccountNum";
			public const string AreaNumber = "Group";
			public const string Text = "Details";
			public const string Type = "CategoryID";

			// Resource ids of the columns and the list
			public const string eventDateTime = "eventDateTime";
			public const string TITLELPPanel = "TITLELPPanel";
			public const string TITLERPSSeries = "TITLERPSSeries";
			public const string TITLEAccount = "TITLEAccount";
			public const string Area = "Area";
			public const string Details = "Details";
			public const string ActivityLog = "ActivityLog";
			public const string UtilitiesMenuActivityLogReportDialogTitleIdKey = "UtilitiesMenuActivityLogReportDialogTitleIdKey";

			// Messages: ids and their default texts
			public const string ConfirmDeletionCaptionKey = "ConfirmDeletionCaptionKey";
			public const string ConfirmDeletionCaption = "RAMVu  -  Confirm";
			public const string ListDeleteOneRecordSingularMsgIDKey = "ListDeleteOneRecordSingularMsgIDKey";
			public const string ListDeleteOneRecordSingularMsgID = "This action will delete the selected record.";
			public const string ListDeleteAllRecordsMsgIDKey = "ListDeleteAllRecordsMsgIDKey";
			public const string ListDeleteAllRecordsMsgID = "This action will delete the entire view.";
			public const string ListDeleteMorethanOneRecordSingularMsgIDKey = "ListDeleteMorethanOneRecordSingularMsgIDKey";
			public const string ListDeleteMorethanOneRecordSingularMsgID = "This action will delete ";
			public const string ListDeleteMorethanOneRecordPluralMsgIDKey = "ListDeleteMorethanOneRecordPluralMsgIDKey";
			public const string ListDeleteMorethanOneRecordPluralMsgID = "selected records.";
			public const string ListDeleteOneRecordPluralMsgIDKey = "ListDeleteOneRecordPluralMsgIDKey";
			public const string ListDeleteOneRecordPluralMsgID = "Are you sure you want to proceed?";
			public const string NoRecordErrKey = "NoRecordErrKey";
			public const string NoRecordErr = "No Activity Record";

			// SQL pieces: a text value is written as ' value ', the date range as
			// (column >= 'start' AND column <= 'end').
			public const string DefaultString = "";
			public const string Filter = " WHERE ";
			public const string WhereCause = "(";
			public const string WhereAND = " AND ";
			public const string WhereOR = " OR ";
			public const string And = " AND ";
			public const string Like = " LIKE '";
			public const string Equal = " = '";
			public const string GreaterorEqual = " >= ";
			public const string LessorEqual = " <= ";
			public const string IsNull = " IS NULL";
			public const string LeftParenthese = "(";
			public const string RightParenthese = ")";
			public const string SingleQuote = "'";
			public const string DefaultWildCard = "'";
			public const string NakedSingleQuote = "";
			public const string Percent = "%";
			public const string DefaultPercentSign = "%";
			// Closes the sub-select the database manager opens for deleting the whole view.
			public const string ZeroAsKB = ")";
			public const string Mid = "/";
			public const string Blank = " ";
			public const string Colon = ":";

			// Settings
			public const string ENUSDateFormat = "MM/dd/yyyy HH:mm:ss";
			public const string CSCode = "CSCode";
			public const string StringClassType = "System.String";
			public const string ListPrintConfigKeyPath = "DefaultSettings";
			public const string ActivityList = "GetListDefaultPrintSettings";
			public const string userNameRegKeyKName = "ActivitiesListSettings";
			public const string UOMRegKeyName = "SOFTWARE\\DRAVEVIK-RAMVSecure";
			public const string UOMRegKeyValue = "InstallationType";
			public const string StatusLocked = "ThinClientSetup";
		}

		/// <summary>
		/// The value the filter dialog keeps for an event group that is not checked.
		/// </summary>
		private enum GroupsData
		{
			NONE = 0
		}
	}
}
