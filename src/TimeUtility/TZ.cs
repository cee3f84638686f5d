/*
 * Keeps a Windows time zone record (base, standard and daylight biases in minutes, plus the yearly
 * transition rules) and converts between UTC and local time with it. SetYear turns the month,
 * week, weekday and time rules into concrete Start and End instants for a year and caches them.
 * IsDaylightSavingTime calls SetYear before each test, and both conversion methods build on that
 * test. A zone whose StdMonth is zero has no daylight saving, so only the base and standard biases
 * apply.
 */
using System;
using System.Windows.Forms;

namespace TimeUtility
{
	public class TZ
	{
		public String Display;
		public String DaylightName;
		public String StandardName;

		public Int32 Index;
		public String MapID;
		
		/// <summary>
		/// Minutes added to local time to reach UTC; for example, 300 puts local time five hours
		/// behind UTC.
		/// </summary>
		public Int32 Bias;
		
		public Int32 StandardBias;
		
		public UInt16 StdYear;
		public UInt16 StdMonth;
		public UInt16 StdDayOfWeek;
		public UInt16 StdWeek;
		public UInt16 StdHour;
		public UInt16 StdMinute;
		public UInt16 StdSecond;
		public UInt16 StdMillisecond;

		public Int32 DaylightBias;
		
		public UInt16 DltYear;
		public UInt16 DltMonth;
		public UInt16 DltDayOfWeek;
		public UInt16 DltWeek;
		public UInt16 DltHour;
		public UInt16 DltMinute;
		public UInt16 DltSecond;
		public UInt16 DltMillisecond;

		/// <summary>
		/// The -1 sentinel can never match a DateTime year, so the first SetYear call always
		/// computes Start and End.
		/// </summary>
		private Int32 ThisYear = -1;
		public DateTime Start;
		public DateTime End;
		/// <summary>
		/// True when daylight time starts and ends in the same calendar year; otherwise the
		/// daylight period wraps the year end.
		/// </summary>
		bool Northern;

		public TZ()
		{
			// With every numeric field left at zero, StdMonth is 0, so this zone never reports
			// daylight saving.
			Display = "";
			DaylightName = "";
			StandardName = "";

			Index = 0;
			MapID = "";
		}

		public TZ(TIME_ZONE_INFORMATION TimeZone)
		{
			Display = "";
			Index = 0;
			MapID = "";

			DaylightName = TimeZone.DaylightName;
			StandardName = TimeZone.StandardName;

			Bias = TimeZone.Bias;

			StandardBias = TimeZone.StandardBias;

			StdYear = TimeZone.StandardDate.wYear;
			StdMonth = TimeZone.StandardDate.wMonth;
			StdDayOfWeek = TimeZone.StandardDate.wDayOfWeek;
			// wDay is kept as a week number: SetYear reads 5 as the last such weekday of the month
			// and 1 to 4 as the nth.
			StdWeek = TimeZone.StandardDate.wDay;
			StdHour = TimeZone.StandardDate.wHour;
			StdMinute = TimeZone.StandardDate.wMinute;
			StdSecond = TimeZone.StandardDate.wSecond;
			StdMillisecond = TimeZone.StandardDate.wMilliseconds;

			DaylightBias = TimeZone.DaylightBias;

			DltYear = TimeZone.DaylightDate.wYear;
			DltMonth = TimeZone.DaylightDate.wMonth;
			DltDayOfWeek = TimeZone.DaylightDate.wDayOfWeek;
			DltWeek = TimeZone.DaylightDate.wDay;
			DltHour = TimeZone.DaylightDate.wHour;
			DltMinute = TimeZone.DaylightDate.wMinute;
			DltSecond = TimeZone.DaylightDate.wSecond;
			DltMillisecond = TimeZone.DaylightDate.wMilliseconds;
		}

		public override string ToString()
		{
			// Produces a newline-separated dump of every field, for display or debugging.
			string s = "Time Zone Information Structure";

			s += "\n Display= " + Display;
			s += "\n DaylightName= " + DaylightName;
			s += "\n StandardName= " + StandardName;
			s += "\n MapID= " + MapID;
			s += "\n StandardBias= " + StandardBias.ToString();
			s += "\n DaylightBias= " + DaylightBias.ToString();
			s += "\n Bias= " + Bias.ToString();

			s += "\n StdYear= " + StdYear.ToString();
			s += "\n StdMonth= " + StdMonth.ToString();
			s += "\n StdDayOfWeek= " + StdDayOfWeek.ToString();
			s += "\n StdWeek= " + StdWeek.ToString();
			s += "\n StdHour= " + StdHour.ToString();
			s += "\n StdMinute= " + StdMinute.ToString();
			s += "\n StdSecond= " + StdSecond.ToString();
			s += "\n StdMillisecond= " + StdMillisecond.ToString();

			s += "\n DltYear= " + DltYear.ToString();
			s += "\n DltMonth= " + DltMonth.ToString();
			s += "\n DltDayOfWeek= " + DltDayOfWeek.ToString();
			s += "\n DltWeek= " + DltWeek.ToString();
			s += "\n DltHour= " + DltHour.ToString();
			s += "\n DltMinute= " + DltMinute.ToString();
			s += "\n DltSecond= " + DltSecond.ToString();
			s += "\n DltMillisecond= " + DltMillisecond.ToString();

			return s;
		}

		void SetYear(Int32 Year)
		{
			// Skips recomputing when the same year was used last time; Start and End from that
			// call remain in use.
			if (ThisYear == Year)//最近使われた年
				return;
			if (StdMonth == 0)//サマータイムではない場合
				return;
			if (Year == 0)
				return;
			ThisYear = Year;

			Int32 DltThisYear = Year;
			if (StdYear != 0) //年毎に入力されているかどうか
			{
				Year = 0;
				ThisYear = StdYear;//サマータイムを終わらせる年
				DltThisYear = DltYear;//サマータイムを始める年
			}
			if (StdWeek == 5)//月の最後の曜日
			{
				// Last-weekday rule: if the month's last day is a Tuesday (2) and the rule asks
				// for Sunday (0), SubDay is (7+2-0)%7 = 2, so the transition is two days before
				// month end at the given time.
				Int32 LastDay = DateTime.DaysInMonth(ThisYear,StdMonth);
				End = new DateTime(ThisYear,StdMonth,LastDay);
				Int32 LastWeekday = (Int32)End.DayOfWeek;
				Int32 SubDay = (7 + LastWeekday - StdDayOfWeek) % 7;
				End += new TimeSpan(-SubDay,StdHour,StdMinute,StdSecond,StdMillisecond);
			}
			else //月のn番目の曜日
			{
				// Nth-weekday rule: if the 1st is a Wednesday (3) and the rule asks for Sunday
				// (0), FirstDay is (7+0-3)%7+1 = 5, and week 2 gives day 12.
				End = new DateTime(ThisYear,StdMonth,1);
				Int32 FirstWeekday = (Int32)End.DayOfWeek;
				Int32 FirstDay = (7 + StdDayOfWeek - FirstWeekday) % 7 + 1;
				Int32 LastDay = FirstDay + (StdWeek - 1) * 7;
				End += new TimeSpan(LastDay - 1,StdHour,StdMinute,StdSecond,StdMillisecond);
			}

			if (DltWeek == 5)//月の最後の曜日
			{
				Int32 LastDay = DateTime.DaysInMonth(DltThisYear,DltMonth);
				Start = new DateTime(DltThisYear,DltMonth,LastDay);
				Int32 LastWeekday = (Int32)Start.DayOfWeek;
				Int32 SubDay = (7 + LastWeekday - DltDayOfWeek) % 7;
				Start += new TimeSpan(-SubDay,DltHour,DltMinute,DltSecond,DltMillisecond);
			}
			else //月のn番目の曜日
			{
				Start = new DateTime(DltThisYear,DltMonth,1);
				Int32 FirstWeekday = (Int32)Start.DayOfWeek;
				Int32 FirstDay = (7 + DltDayOfWeek - FirstWeekday) % 7 + 1;
				Int32 LastDay = FirstDay + (DltWeek - 1) * 7;
				Start += new TimeSpan(LastDay - 1,DltHour,DltMinute,DltSecond,DltMillisecond);
			}
			// Start before End means daylight time lies inside the year; otherwise it runs from
			// Start to the next year's End.
			if (Start < End)
				Northern = true;
			else
				Northern = false;
		}

		public bool IsDaylightSavingTime(DateTime time)
		{
			SetYear(time.Year);
			if (StdMonth == 0)
				return false;
			else if (Northern)
			{
				// Northern case: daylight time is the closed span from Start to End.
				if (time < Start || time > End)
					return false;
				else
					return true;
			}
			else
			{
				// Wrapped case: daylight time is everything before End or after Start in the same
				// year.
				if (time < End || time > Start)
					return true;
				else
					return false;
			}
		}

		public DateTime ToLocalTime(DateTime UTCTime)
		{
			// Subtracting the base bias first gives a local standard-time guess that decides which
			// extra bias applies; with Bias 300, 12:00 UTC gives 07:00.
			DateTime ret = UTCTime - TimeSpan.FromMinutes(Bias);
			if (IsDaylightSavingTime(ret))
			{
				// With DaylightBias -60 the example becomes 08:00; if the shifted time falls back
				// out of daylight time near a transition, the daylight bias is undone and the
				// standard bias applied instead.
				ret -= TimeSpan.FromMinutes(DaylightBias);
				if (!IsDaylightSavingTime(ret))
					ret += TimeSpan.FromMinutes(DaylightBias) - TimeSpan.FromMinutes(StandardBias);
			}
			else
			{
				ret -= TimeSpan.FromMinutes(StandardBias);
			}
			return ret;
		}

		public DateTime ToUniversalTime(DateTime LocalTime)
		{
			DateTime ret = LocalTime + TimeSpan.FromMinutes(Bias);
			// The daylight test runs on the given local time, so for local 08:00 in daylight time,
			// Bias 300 and DaylightBias -60 give 12:00 UTC.
			if (IsDaylightSavingTime(LocalTime))
			{
				ret += TimeSpan.FromMinutes(DaylightBias);
			}
			else
			{
				ret += TimeSpan.FromMinutes(StandardBias);
			}
			return ret;
		}
	}
}
