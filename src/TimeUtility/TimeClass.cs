using System;
using System.Runtime.InteropServices;

namespace TimeUtility
{
    class TimeClass
    {
        #region Static methods to set system time

        /// <summary>
        /// システム時刻変更
        /// </summary>
        /// <param name="lpSystemTime">変更する時刻</param>
        /// <returns>結果（false: 失敗 true: 成功）</returns>
        [DllImport("kernel32.dll")]
        static extern bool SetSystemTime(ref SYSTEMTIME lpSystemTime);

        /// <summary>
        /// システム時刻変更
        /// </summary>
        /// <param name="time">変更する時刻</param>
        /// <returns>結果（false: 失敗 true: 成功）</returns>
        public static bool SetSystemTime(DateTime time)
        {
            // 時刻を設定する (SetSystemTime takes UTC; a local time is converted first)
            time = time.ToUniversalTime();
            SYSTEMTIME S = new SYSTEMTIME((ushort)time.Year, (ushort)time.Month, (ushort)time.DayOfWeek,
                                           (ushort)time.Day, (ushort)time.Hour, (ushort)time.Minute,
                                           (ushort)time.Second, (ushort)time.Millisecond);

            // Returns false when the call fails, for example without the privilege to change the
            // system time.
            return SetSystemTime(ref S);
        }
        #endregion

        #region Static methods to set time zone information

        /// <summary>
        /// 時間帯情報取得
        /// </summary>
        /// <param name="tz">時間帯情報格納クラス</param>
        /// <returns></returns>
        [DllImport("kernel32.dll")]
        static extern UInt64 GetTimeZoneInformation([Out] TIME_ZONE_INFORMATION tz);

        /// <summary>
        /// 時間帯情報取得
        /// </summary>
        /// <returns>時間帯情報</returns>
        public static TZ GetTimeZoneInformation()
        {
            // ローカルの時間帯について取得
            TIME_ZONE_INFORMATION tzi= new TIME_ZONE_INFORMATION();
            // The native return value tells which of the standard or daylight settings is in
            // effect; it is not used here.
            GetTimeZoneInformation(tzi);

            return new TZ(tzi);
        }

        /// <summary>
        /// 時間帯情報設定
        /// </summary>
        /// <param name="tz">設定したい時間帯情報</param>
        /// <returns></returns>
        [DllImport("kernel32.dll")]
        static extern bool SetTimeZoneInformation([In] TIME_ZONE_INFORMATION tz);

        /// <summary>
        /// 時間帯情報設定
        /// </summary>
        /// <param name="tz">設定したい時間帯情報</param>
        /// <returns>結果（false: 失敗 true: 成功）</returns>
        public static bool SetTimeZoneInformation(TZ tz)
        {
            TIME_ZONE_INFORMATION tzi = new TIME_ZONE_INFORMATION(tz);
            // Changing the time zone needs administrator rights; the native call returns false
            // otherwise.
            return SetTimeZoneInformation(tzi);
        }

        #endregion


        #region GetLastError
        [DllImport("kernel32.dll")]
        static extern UInt64 GetLastError();
        #endregion
    }
}
