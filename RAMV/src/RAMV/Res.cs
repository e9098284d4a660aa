using RAMV.GlobalSettings;

namespace RAMV
{
	/// <summary>
	/// The resource ids the main window's list, report and security-manager handlers name (RAMV.Res.*). A resource
	/// id and its default text hold their own names (the texts are missing); the list captions are the ids the
	/// list combo is filled with (ResourceConstants), so a caption picked there is found again here.
	/// </summary>
	public static class Res
	{
		public static class RCaptions
		{
			public const string RCPanelListCaption = ResourceConstants.STRING1900;
			public const string RCPanelListCaptionDef = ResourceConstants.STRING191;
			public const string RCHistoryListCaption = ResourceConstants.STRING2113;
			public const string RCHistoryListCaptionDef = ResourceConstants.STRING211;
			public const string RCOperatorListCaption = ResourceConstants.STRING2062;
			public const string RCOperatorListCaptionDef = ResourceConstants.STRING192;
			public const string RCTemplateListCaption = ResourceConstants.STRING2395;
			public const string RCTemplateListCaptionDef = ResourceConstants.STRING240;
			public const string RCActivityListCaption = ResourceConstants.STRING1591;
			public const string RCActivityListCaptionDef = ResourceConstants.STRING151;
			public const string RCWindowsList = ResourceConstants.STRING1972;
			public const string RCWindowsListDef = ResourceConstants.STRING1973;
		}

		public static class RFilters
		{
			public const string RFilterAllEntries = "RFilterAllEntries";
		}

		public static class RLog
		{
			public const string propertyText = "propertyText";
		}

		public static class RSettings
		{
			public const string MODULE_NAME = "MODULE_NAME";
		}

		public static class RMenus
		{
			public const string RMVIView = "RMVIView";
			public const string RMVIViewDef = "RMVIViewDef";
			public const string RMVIOpen = "RMVIOpen";
			public const string RMVIOpenDef = "RMVIOpenDef";
		}

		public static class RMessageBoxes
		{
			public const string RMBLoggedInOperator = "RMBLoggedInOperator";
			public const string RMBLoggedInOperatorDef = "RMBLoggedInOperatorDef";
			public const string RMBNetworkConnectionFailed = "RMBNetworkConnectionFailed";
			public const string RMBNetworkConnectionFailedDef = "RMBNetworkConnectionFailedDef";
			public const string RMBNoPanelDataAvail = "RMBNoPanelDataAvail";
			public const string RMBNoPanelDataAvailDef = "RMBNoPanelDataAvailDef";
			public const string RMBNonManagedPanel = "RMBNonManagedPanel";
			public const string RMBNonManagedPanelDef = "RMBNonManagedPanelDef";
			public const string RMBRPS1191 = "RMBRPS1191";
			public const string RMBRPS1191Def = "RMBRPS1191Def";
			public const string RMBSecurityMgrURLNull = "RMBSecurityMgrURLNull";
			public const string RMBSecurityMgrURLNullDef = "RMBSecurityMgrURLNullDef";
			public const string RMBSystemNoteEmpty = "RMBSystemNoteEmpty";
			public const string RMBSystemNoteEmptyDef = "RMBSystemNoteEmptyDef";
		}

		/// <summary>The reports' font setting, kept under the program's registry key.</summary>
		public static class RStrings
		{
			public const string RHNullString = "";
			public const string RSSpace = " ";
			public const string RSRoundBracketOpen = "(";
			public const string RHRAMV162 = CGlobalSettings.REGISTRY_ROOT;
			public const string RPANRPSFontWatch = "RPSFontWatch";
			public const string RPSTRUE = "TRUE";
			public const string VALUE_FALSE = "FALSE";
		}
	}
}
