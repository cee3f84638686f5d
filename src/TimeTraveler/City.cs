/*
 * Models a named place by its time zone data. Now and Today convert the current UTC time through
 * the stored TZ. ToString builds a multi-line text of the zone's standard offset and its daylight
 * saving rules. A City is built from a bare standard bias, from a full TZ record, or empty; the
 * empty one is marked custom.
 */
using System;
using System.Windows.Forms;
using System.Media;
using System.Security.Principal;
using System.Drawing.Drawing2D;
using Dalnerix.SaveAndRestore;

using GlobalHooks;
using IWshRuntimeLibrary;
using Microsoft.Win32;
using System.Xml.Serialization;
using TransparentControls;

namespace TimeTraveler
{
	public class City
    {
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public bool Custom = false;
        public DateTime Now
        {
            get { return timeZone.ToLocalTime(DateTime.UtcNow); }
        }
        public DateTime Today
        {
            get { return timeZone.ToLocalTime(DateTime.UtcNow).Date; }
        }
        private TimeUtility.TZ timeZone;
        public TimeUtility.TZ TimeZone
        {
            get { return timeZone; }
            set { timeZone = value; }
        }
        /// <summary>
        /// Only StandardBias is set; every other field of the new TZ keeps its default.
        /// </summary>
        public City(string aName, int aBias)
        {
            timeZone = new TimeUtility.TZ();
            timeZone.StandardBias = aBias;
            name = aName;
        }
        public City(string aName, TimeUtility.TZ zone, bool Custom)
        {
            timeZone = zone;
            name = aName;
            this.Custom = Custom;
        }
        /// <summary>
        /// timeZone stays null here, so Now, Today and ToString throw NullReferenceException until
        /// TimeZone is assigned.
        /// </summary>
        public City()
        {
            Custom = true;
        }
        public override string ToString()
        {
            // The TZ fields index these arrays directly. Index 0 pads Months so that month 1 is
            // January, and week 5 reads as "Last". For example, DltWeek 2, DltDayOfWeek 0 and
            // DltMonth 3 give "Second Sunday of March".
            string[] DaysOfWeek = new string[]{ "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" };
            string[] Weeks = new string[]{ "Zeroth", "First", "Second", "Third", "Fourth", "Last" };
            string[] Months = new string[]{ "Zerouary", "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };
            // Bias is negated to get the offset from GMT: a Bias of 300 gives TimeSpan -05:00:00.
            string res = "City: " + name + "\nStandard Time is GMT " + new TimeSpan(0, -timeZone.Bias, 0).ToString() + "\nTime Zone: " + timeZone.Display;
            // A StdMonth of 0 is shown as no daylight saving. Otherwise a StdYear of 0 is shown as
            // a yearly rule by week and weekday, and any other year as a one-off change.
            if (timeZone.StdMonth == 0)
                res += "\n\nNo daylight savings time";
            else if (timeZone.StdYear == 0)
            {
                res += "\n\n" + timeZone.DaylightName + " begins on the " + Weeks[timeZone.DltWeek] + " " + DaysOfWeek[timeZone.DltDayOfWeek] + " of " + Months[timeZone.DltMonth] + " at " + new TimeSpan(timeZone.DltHour, timeZone.DltMinute, timeZone.DltSecond).ToString();
                res += "\n" + timeZone.StandardName + " begins on the " + Weeks[timeZone.StdWeek] + " " + DaysOfWeek[timeZone.StdDayOfWeek] + " of " + Months[timeZone.StdMonth] + " at " + new TimeSpan(timeZone.StdHour, timeZone.StdMinute, timeZone.StdSecond).ToString();
            }
            else
                res += "\nNot a standard time zone, the time zone changes in a specific year: " + timeZone.StdYear.ToString();
            return res;
        }
    }
}
