/*
 * Defines enums, structs and a callback delegate shared across RAMV. They cover lists, tabs,
 * toolbar items, panel and sync settings, bit flags for unattended actions, and layouts that match
 * Win32 types for native calls. Members without explicit values number from 0 in declaration
 * order, so reordering them shifts their integer values.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace RAMV
{
	public enum AccountType : int
	{
		SystemAccount,
		ThisAccount
	}

	public enum ActionEvent : int
	{
		/// <summary>
		/// Starting at 1 means 0, the default of any ActionEvent field, matches no member.
		/// </summary>
		Ok_Clicked = 1,
		Cancel_Clicked,
		Form_Closed
	}

	public delegate int BrowseCB(IntPtr hWnd, int uMsg, int lParam, int lpData);

	/// <summary>
	/// Matches the Win32 CERT_NAME_BLOB layout: cbData counts the bytes that pbData points to in
	/// unmanaged memory.
	/// </summary>
	public struct CERT_NAME_BLOB
	{
		public int cbData;
		public IntPtr pbData;
	}

	/// <summary>
	/// Matches the Win32 CRYPT_KEY_PROV_INFO field order, which sequential layout carries over to
	/// native memory; both names marshal as UTF-16 strings.
	/// </summary>
	public struct CRYPT_KEY_PROV_INFO
	{
		[MarshalAs(UnmanagedType.LPWStr)]
		public string pwszContainerName;

		[MarshalAs(UnmanagedType.LPWStr)]
		public string pwszProvName;

		public uint dwProvType;
		public uint dwFlags;
		public uint cProvParam;
		public IntPtr rgProvParam;
		public uint dwKeySpec;
	}

	public enum DayType : int
	{
		EveryDay,
		DayOfWeek
	}

	public enum DeleteItems : int
	{
		All = 1,
		SelectedItems
	}

	public enum EncryptOptions : int
	{
		Auto = 0,
		Disabled,
		Enabled
	}

	public enum FilterStatus : int
	{
		FilterOff = 1,
		FilterOn
	}

	public enum HistoryRetrieval : int
	{
		NoEvents,
		AllEvents,
		CurrentEvents,
	}

	public enum ItemsSelected : int
	{
		NoItemsSelected = 0,
		OneItemSelected,
		MultiItemsSelected
	}

	/// <summary>
	/// Runs from English at 0 to Norwegian at 15 by position.
	/// </summary>
	public enum LanguageIndex : int
	{
		English,
		Spanish,
		Swedish,
		French,
		German,
		Italian,
		Greek,
		Russian,
		Polish,
		Portuguese,
		Czech,
		Danish,
		Hungarian,
		Dutch,
		Turkish,
		Norwegian,
	}

	public enum Lists : int
	{
		PanelAccountList = 0,
		HistoryList,
		OperatorList,
		TemplateAccountList,
		ActivityList,
		TimeWindowList,
		/// <summary>
		/// NoList is 6, one past the last real list.
		/// </summary>
		NoList
	}

	public enum PanelConfiguration : int
	{
		ViperLegacy,
		MagicPanel,
		EasySeries
	}

	public enum PanelSync : int
	{
		NoUpdate,
		SendData,
		ReceiveData
	}

	public struct SLogonDetails
	{
		public string sName;
		public string sDomain;
		public string sPassword;
	}

	/// <summary>
	/// Holds one flag per SearchItemsDialogResult member, in the same order.
	/// </summary>
	public struct SearchItemsDialogOperation
	{
		public bool Cancel;
		public bool View;
		public bool Open;
		public bool Report;
	}

	public enum SearchItemsDialogResult : int
	{
		Cancel = 0,
		View,
		Open,
		Report,
	}

	public enum ServiceType : int
	{
		SERVICE_BOOT_START = 15728640,
		/// <summary>
		/// Values 1 to 4 are the Win32 service start-type constants.
		/// </summary>
		SERVICE_SYSTEM_START = 1,
		SERVICE_AUTO_START = 2,
		SERVICE_DEMAND_START = 3,
		SERVICE_DISABLED = 4,
	}

	public enum Status : int
	{
		Disabled,
		Enabled
	}

	public enum TabList : int
	{
		New,
		Existing,
		Template,
		/// <summary>
		/// None is 255, set well apart from New 0, Existing 1 and Template 2.
		/// </summary>
		None = 255
	}

	/// <summary>
	/// Values 1 to 3 match the Win32 TOKEN_ELEVATION_TYPE constants.
	/// </summary>
	/// <summary>
	/// The Win32 TOKEN_INFORMATION_CLASS value that CMain asks GetTokenInformation for.
	/// </summary>
	public enum TokenInformationClass : int
	{
		TokenElevationType = 18
	}

	public enum TokenElevationType : int
	{
		TokenElevationTypeDefault = 1,
		TokenElevationTypeFull,
		TokenElevationTypeLimited
	}

	public enum ToolBarItems
	{
		/// <summary>
		/// Members up to and including ExportSelection take 0 to 13 by position.
		/// </summary>
		New,
		View,
		Delete,
		Locate,
		Open,
		Filter,
		Compare,
		DeleteView,
		PanelNoteReport,
		AccountNoteReport,
		HistoryExport,
		EnterpriseSolution,
		Edit,
		ExportSelection,
        /// <summary>
        /// Values from here are explicit: Cloud is 18, apart from ExportSelection's 13; RAPBuilder is
        /// 14 and the next two run to 16, then 99 and 17.
        /// </summary>
        Cloud = 18,
        RAPBuilder = 14,
        AccountAssistant,
        SaveTemplate,
        CIAMStatus = 99,
        ManageBoschSecurityManager = 17,
        /// <summary>
        /// Both names hold 17, so a switch cannot have a case for each, and converting 17 to text
        /// yields only one of the two names.
        /// </summary>
        ManageIxdalinSecurityManager = ManageBoschSecurityManager,
		
	}

	public enum UpgradeMode : int
	{
		Manual,
		Automatic,
		SemiAutomatic
	}

	public enum eAccountHeader
	{
		Panel,
		Template,
	}

	public enum eCellularDataPlan
	{
		Low_Data_Plan,
		Medium_Data_Plan,
		High_Data_Plan,
		Suspend_Plan,
	}

	public enum eSearchInItems
	{
		AccountID = 0,
		StartTime,
		EndTime,
		Status,
		Type,
	}

	/// <summary>
	/// Each member is a separate bit, so actions combine with bitwise OR: uaSetDateTime |
	/// uaSyncSend gives 0x21, and (value &amp; uaSyncSend) != 0 tests for one action.
	/// </summary>
	public enum eUnattendedActions
	{
		uaSetDateTime = 0x0001,
		uaGetCurrentHistory = 0x0002,
		uaSetRAMPointer = 0x0004,
		uaGetAllHistory = 0x0008,
		uaSyncReceive = 0x0010,
		uaSyncSend = 0x0020,
		uaMasterArm = 0x0040,
		uaPerimeterArm = 0x0080,
		uaSetNonResettableWarning = 0x0100,
		uaSetKeypadResettableWarning = 0x0200,
		uaSyncAutomaticUpdate = 0x0400,
		uaClearSystemErrors = 0x0800,
		uaSendAll = 0x1000,
	}

	public enum eUnattendedStatus
	{
		usNotApplicable = 0,
		usEnabled = 1,
		usDisabled = 2,
		usCellular = 3,
		usCellular1 = 4
	}
}
