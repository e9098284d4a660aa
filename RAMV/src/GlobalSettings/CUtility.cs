using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace RAMV.GlobalSettings
{
	/// <summary>
	/// Helpers the parts share: date formats, time-window schedules, new GUIDs and fonts.
	/// </summary>
	public class CUtility
	{
		// A time window's Type: 0 runs every day, 1 only on the days its DayOfWeek bits name.
		private const int WINDOW_TYPE_SELECTED_DAYS = 1;

		private const string UNICODE_FONT_NAME = "Arial Unicode MS";

		// Pieces the lists join their texts with.
		public const string DOT = ".";
		public const string C_SPACE = " ";
		public const string TAB = "\t";
		public const string NEW_LINE = "\r\n";

		private CUtility()
		{
		}

		/// <summary>
		/// A new GUID in the form the tables keep ({XXXXXXXX-XXXX-...}, 38 characters).
		/// </summary>
		public static string GetGUID()
		{
			return Guid.NewGuid().ToString("B").ToUpper();
		}

		/// <summary>
		/// The machine's date-and-time pattern (short date, long time).
		/// </summary>
		public static string GetPCDateTimeFormat()
		{
			DateTimeFormatInfo oFormat = CultureInfo.CurrentCulture.DateTimeFormat;
			return oFormat.ShortDatePattern + " " + oFormat.LongTimePattern;
		}

		/// <summary>
		/// The machine's time pattern without seconds.
		/// </summary>
		public static string GetTimeFormatWithoutSec()
		{
			return CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
		}

		/// <summary>
		/// The machine's short date and time patterns, without seconds.
		/// </summary>
		public static string GetDateTimeFormatWithoutSec()
		{
			return CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + GetTimeFormatWithoutSec();
		}

		/// <summary>
		/// As GetDateTimeFormatWithoutSec, with the year and its separator taken out of the date ("M/d/yyyy" gives "M/d").
		/// </summary>
		public static string GetDateTimeFormatWithoutYearAndSec()
		{
			string sDate = System.Text.RegularExpressions.Regex.Replace(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, "^y+[^dM]*|[^dM]*y+", "");
			return sDate + " " + GetTimeFormatWithoutSec();
		}

		/// <summary>
		/// The date written in the given pattern whatever the machine's culture; an unset date
		/// (DateTime.MinValue) gives an empty string.
		/// </summary>
		public static string ValidateDateTime(DateTime dtValue, string sFormat)
		{
			if (dtValue == DateTime.MinValue)
				return string.Empty;
			return dtValue.ToString(sFormat, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Reads a date written in the given pattern; text in another form is read as the machine's
		/// culture writes dates. False (and DateTime.MinValue) when neither reads it.
		/// </summary>
		public static bool ConvertCustomToPCFormat(string sDateTime, string sFormat, out DateTime dtResult)
		{
			if (DateTime.TryParseExact(sDateTime, sFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out dtResult))
				return true;
			return DateTime.TryParse(sDateTime, CultureInfo.CurrentCulture, DateTimeStyles.None, out dtResult);
		}

		/// <summary>
		/// Today's start and stop time of a time window; a window whose stop is not after its start
		/// ends the next day.
		/// </summary>
		public static void CalculateStartStop(DateTime dtNow, TimeSpan tsStart, TimeSpan tsStop, ref DateTime dtStart, ref DateTime dtStop)
		{
			dtStart = dtNow.Date + tsStart;
			dtStop = dtNow.Date + tsStop;
			if (dtStop <= dtStart)
				dtStop = dtStop.AddDays(1);
		}

		/// <summary>
		/// The first day after dtFrom, at dtFrom's time of day, on which the window runs: the next
		/// day for an every-day window; for a selected-days window the next day whose bit is set in
		/// bDayOfWeek (0x01 Sunday, 0x02 Saturday, 0x04 Monday ... 0x40 Friday, as the time-window
		/// dialog packs them). A selected-days window with no day set runs the next day.
		/// </summary>
		public static void CalculateNextProcessDate(int iType, DateTime dtFrom, byte bDayOfWeek, ref DateTime dtNext)
		{
			dtNext = dtFrom.AddDays(1);
			if (iType != WINDOW_TYPE_SELECTED_DAYS || bDayOfWeek == 0)
				return;
			for (int iDay = 1; iDay <= 7; iDay++)
			{
				DateTime dtDay = dtFrom.AddDays(iDay);
				if ((bDayOfWeek & DayBit(dtDay.DayOfWeek)) != 0)
				{
					dtNext = dtDay;
					return;
				}
			}
		}

		private static int DayBit(DayOfWeek eDay)
		{
			switch (eDay)
			{
				case DayOfWeek.Sunday: return 0x01;
				case DayOfWeek.Saturday: return 0x02;
				default: return 0x04 << ((int)eDay - (int)DayOfWeek.Monday);
			}
		}

		/// <summary>
		/// Gives the controls and all controls inside them a font that shows every language's
		/// characters, at their own size and style.
		/// </summary>
		public static void SetUniCodeFont(Control.ControlCollection oControls)
		{
			foreach (Control oControl in oControls)
			{
				oControl.Font = new Font(UNICODE_FONT_NAME, oControl.Font.Size, oControl.Font.Style);
				SetUniCodeFont(oControl.Controls);
			}
		}

		/// <summary>
		/// The text with each of the given characters taken out.
		/// </summary>
		public static string ReplaceCharacters(char[] acSpecial, string sText)
		{
			System.Text.StringBuilder oResult = new System.Text.StringBuilder();
			foreach (char c in sText)
			{
				if (Array.IndexOf(acSpecial, c) < 0)
					oResult.Append(c);
			}
			return oResult.ToString();
		}

		/// <summary>
		/// True for an IP address or a host name; an empty text names no host and passes.
		/// </summary>
		public static bool IsValidHost(string sHost)
		{
			return string.IsNullOrEmpty(sHost) || Uri.CheckHostName(sHost.Trim()) != UriHostNameType.Unknown;
		}

		/// <summary>
		/// True when the text is a whole number from nMin to nMax.
		/// </summary>
		public static bool IsNumberWithinRange(string sNumber, int nMin, int nMax)
		{
			int nValue;
			return int.TryParse(sNumber, out nValue) && nValue >= nMin && nValue <= nMax;
		}

		/// <summary>
		/// Typographic quotes and dashes (as pasted from other programs) become their plain forms.
		/// </summary>
		public static string ConvertSpecialChars(string sText)
		{
			return sText.Replace('\u2018', '\'').Replace('\u2019', '\'').Replace('\u201C', '"').Replace('\u201D', '"')
				.Replace('\u2013', '-').Replace('\u2014', '-');
		}
	

		/// <summary>The settings' server and login, with no database named.</summary>
		private static string ServerConnectString()
		{
			return CGlobalSettings.GetServerDBConnectString(
				CGlobalSettings.GetFolderValue(FolderType.SQLServerName), string.Empty, CGlobalSettings.GetFolderValue(FolderType.UserName),
				new RAMV.Encryption.CCrypt().DecryptString(CGlobalSettings.GetFolderValue(FolderType.Password)),
				CGlobalSettings.GetFolderValue(FolderType.AuthenticationMode));
		}

		/// <summary>
		/// True when the SQL Server the settings name answers with the settings' login (the database itself need not
		/// exist yet). The start asks this before it looks for the database.
		/// </summary>
		public static bool CheckSQLSettings()
		{
			try
			{
				using (SqlConnection oConnection = new SqlConnection(ServerConnectString()))
				{
					oConnection.Open();
					return true;
				}
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// True when the server holds the database the settings name.
		/// </summary>
		public static bool CheckDBExists()
		{
			try
			{
				using (SqlConnection oConnection = new SqlConnection(ServerConnectString()))
				using (SqlCommand oCommand = new SqlCommand("SELECT DB_ID(@name)", oConnection))
				{
					oCommand.Parameters.AddWithValue("@name", CGlobalSettings.GetFolderValue(FolderType.DatabaseName));
					oConnection.Open();
					object oID = oCommand.ExecuteScalar();
					return oID != null && oID != DBNull.Value;
				}
			}
			catch (Exception)
			{
				return false;
			}
		}

		private static object ScalarOnDatabase(string sSQL, params object[] aoValues)
		{
			using (SqlConnection oConnection = new SqlConnection(CGlobalSettings.GetServerDBConnectString()))
			using (SqlCommand oCommand = new SqlCommand(sSQL, oConnection))
			{
				for (int i = 0; i < aoValues.Length; i++)
					oCommand.Parameters.AddWithValue("@p" + i, aoValues[i]);
				oConnection.Open();
				return oCommand.ExecuteScalar();
			}
		}

		/// <summary>
		/// Whether the panel's lock stands in the operator's way (LockPanel): held by another operator, or held by
		/// this operator while another operator's unlock request (UnlockPanel) waits for its answer. The lock is
		/// the operator's wherever it was taken, so the machine makes no difference.
		/// </summary>
		public static bool IsPanelLocked(string sPanelGUID, string sOperatorGUID, string sMachineName)
		{
			int iOthers = Convert.ToInt32(ScalarOnDatabase("SELECT COUNT(*) FROM LockPanel WHERE PanelGUID = @p0 AND OperatorGUID <> @p1", sPanelGUID, sOperatorGUID));
			if (iOthers > 0)
				return true;
			int iMine = Convert.ToInt32(ScalarOnDatabase("SELECT COUNT(*) FROM LockPanel WHERE PanelGUID = @p0 AND OperatorGUID = @p1", sPanelGUID, sOperatorGUID));
			return iMine > 0 && Convert.ToInt32(ScalarOnDatabase("SELECT COUNT(*) FROM UnlockPanel WHERE PanelGUID = @p0 AND OperatorGUID <> @p1", sPanelGUID, sOperatorGUID)) > 0;
		}

		/// <summary>
		/// Whether an unlock request for the panel went unanswered: it waits longer than the minute an
		/// administrator waits for the holder's answer, so the holder no longer polls for it.
		/// </summary>
		public static bool IsUnlockFalse(string sPanelGUID)
		{
			return Convert.ToInt32(ScalarOnDatabase("SELECT COUNT(*) FROM UnlockPanel WHERE PanelGUID = @p0 AND [Date] < @p1", sPanelGUID, DateTime.Now.AddMinutes(-1))) > 0;
		}
	}
}
