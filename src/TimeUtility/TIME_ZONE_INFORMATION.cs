/*
 * Managed mirror of the Win32 TIME_ZONE_INFORMATION block, laid out field by field so TimeClass
 * can pass it to GetTimeZoneInformation and SetTimeZoneInformation. Being a class, it is marshaled
 * by reference without ref.
 */
using System.Runtime.InteropServices;

namespace TimeUtility
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class TIME_ZONE_INFORMATION
    {
        public int Bias;

        /// <summary>
        /// Names are inline buffers of 32 UTF-16 characters, matching the Unicode charset of the
        /// layout.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string StandardName;

        public SYSTEMTIME StandardDate;

        public int StandardBias;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string DaylightName;

        public SYSTEMTIME DaylightDate;

        public int DaylightBias;

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="tz">時間帯情報</param>
        public TIME_ZONE_INFORMATION(TZ tz)
        {
            // 時間帯情報を保持
            this.Bias = tz.Bias;
            this.StandardName = tz.StandardName;
            // The week value goes into the SYSTEMTIME slot that TimeClass fills with the day of
            // the month.
            this.StandardDate = new SYSTEMTIME(tz.StdYear, tz.StdMonth, tz.StdDayOfWeek, tz.StdWeek,
                                               tz.StdHour, tz.StdMinute, tz.StdSecond, tz.StdMillisecond);
            this.StandardBias = tz.StandardBias;
            this.DaylightName = tz.DaylightName;
            this.DaylightDate = new SYSTEMTIME(tz.DltYear, tz.DltMonth, tz.DltDayOfWeek, tz.DltWeek,
                                               tz.DltHour, tz.DltMinute, tz.DltSecond, tz.DltMillisecond);
            this.DaylightBias = tz.DaylightBias;
        }

        /// <summary>
        /// Empty instance for GetTimeZoneInformation to fill.
        /// </summary>
        public TIME_ZONE_INFORMATION() { }
    }
}
