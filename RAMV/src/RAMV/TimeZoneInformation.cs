using System;
using System.Runtime.InteropServices;

namespace RAMV
{
	/// <summary>
	/// This class encapsulates the TimeZone Information
	/// that has one property that retrieves the time zone information from the OS.
	/// Since this class consists of static members, you can call them directly from the class;
	/// there is no need to create class instance.
	/// </summary>
    public class TimeZoneInformation
    {
        #region Private Constructor

        /// <summary>
        /// Private constructor to make sure this class can not be instantiated, because all of its members are static.
        /// </summary>
        private TimeZoneInformation()
        {

        }

        #endregion


        #region Public Properties

        /// <summary>
        /// Returns the value reported by GetTimeZoneInformation for the current time zone.
        /// </summary>
        /// <returns>Returns a value of type uint.</returns>
        public static uint GetCurrentdaylightFromTZ
        {
            // Returns only the status code from GetTimeZoneInformation and discards the filled
            // structure. The Win32 API defines 0 as unknown, 1 as standard time, 2 as daylight
            // time and 0xFFFFFFFF as failure.
            get
            {
                // Starts at 0, which is also the API's "unknown" code, but it is always
                // overwritten by the call result.
                uint ret = 0;
                TIME_ZONE_INFORMATION tzInformation;
                // The out structure must match the native layout exactly: sequential order,
                // Unicode and 32-character names. Changing any field would corrupt the marshalled
                // data.
                ret = NativeMethods.GetTimeZoneInformation(out tzInformation);

                return ret;
            }
        }

        #endregion

		#region Native Methods Structure

		/// <summary>
		/// Private native methods which does p-invoke to call the dll functions of the operating system.
		/// </summary>
        private struct NativeMethods
        {
            #region Private Constants


            /// <summary>
            /// Sepecifies the file name of the Operating System dll to call its methods.
            /// </summary>
            private const string KERNEL32 = "kernel32.dll";

            #endregion

            #region Private Methods Calls to the API

            /// <summary>
            /// Declares an external function that can be called just like a local method.
            /// This function returns the current time zone from OS.
            /// </summary>
            /// <param name="lpTimeZoneInformation">A structure that contains the necessary parameters tp return a TimeZone.</param>
            /// <returns>Returns a value of type uint.</returns>
            [DllImport(KERNEL32)]
            public static extern uint GetTimeZoneInformation(out TIME_ZONE_INFORMATION lpTimeZoneInformation);

            #endregion
        }

        #endregion

        #region Private Structures

        /// <summary>
        /// A structure that contains the parameters to be passed to the API methods.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEMTIME
        {
            /// <summary>
            /// Specifies the Year.
            /// </summary>
            public ushort wYear;

            /// <summary>
            /// Specifies the Month.
            /// </summary>
            public ushort wMonth;

            /// <summary>
            /// Specifies the Day Of Week.
            /// </summary>
            public ushort wDayOfWeek;

            /// <summary>
            /// Specifies the Day.
            /// </summary>
            public ushort wDay;

            /// <summary>
            /// Specifies the Hour.
            /// </summary>
            public ushort wHour;

            /// <summary>
            /// Specifies the Minute.
            /// </summary>
            public ushort wMinute;

            /// <summary>
            /// Specifies the wSecond.
            /// </summary>
            public ushort wSecond;

            /// <summary>
            /// Specifies the wMilliseconds.
            /// </summary>
            public ushort wMilliseconds;
        }

        /// <summary>
        /// TIME_ZONE_INFORMATION structure contains time-zone information,
        /// date of switch between Daylight time and standard time and bias information.
        /// This structure is used by the GetTimeZoneInformation function.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct TIME_ZONE_INFORMATION
        {
            /// <summary>
            /// Specifies the Bias.
            /// </summary>
            [MarshalAs(UnmanagedType.I4)]
            public int Bias;

            /// <summary>
            /// Specifies the Standard Name.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public String StandardName;

            /// <summary>
            /// Specifies the Standard Date of conversion.
            /// </summary>
            public SYSTEMTIME StandardDate;

            /// <summary>
            /// Specifies the Standard Bias.
            /// </summary>
            [MarshalAs(UnmanagedType.I4)]
            public int StandardBias;

            /// <summary>
            /// Specifies the Daylight name.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public String DaylightName;

            /// <summary>
            /// Specifies the Daylight Date of conversion.
            /// </summary>
            public SYSTEMTIME DaylightDate;

            /// <summary>
            /// Specifies the Daylight Bias.
            /// </summary>
            [MarshalAs(UnmanagedType.I4)]
            public int DaylightBias;
        }

        /// <summary>
        /// Keeps all the time zone information that has the switch date
        /// (daylight saving time could be enabled in the same time zone), bias information, standard Bias, and 
        /// daylight Bias.
        /// </summary>
        private struct TZI
        {
            /// <summary>
            /// Specifies the Bias.
            /// </summary>
            public int bias;

            /// <summary>
            /// Specifies the StandardBias.
            /// </summary>
            public int standardBias;

            /// <summary>
            /// Specifies the DaylightBias.
            /// </summary>
            public int daylightBias;

            /// <summary>
            /// Specifies the StandardDate.
            /// </summary>
            public SYSTEMTIME standardDate;

            /// <summary>
            /// Specifies the DaylightDate.
            /// </summary>
            public SYSTEMTIME daylightDate;
        }

		#endregion
    }
}
