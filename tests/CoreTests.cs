/*
 * Tests the parts that need no MainForm. These cover daylight rules and conversions on TZ objects
 * built field by field; Savior's saving of settings objects to the registry and to XML, with its
 * colour, font and time-span encoders; rectangle overlap and containment; and KeyClass's copy of a
 * registry tree. The registry tests write under Software\TimeTravelerTests in the current user's
 * hive and delete their keys first where leftovers would change the result.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using Dalnerix.SaveAndRestore;
using Microsoft.Win32;
using TimeTraveler;
using TimeUtility;
using Xunit;

public class TimeZoneRuleTests
{
	/// <summary>
	/// Every TZ made here gets the same DaylightBias of -60; only the bias and the month, week and
	/// hour of each change vary.
	/// </summary>
	static TZ Zone(int bias, ushort stdMonth, ushort stdWeek, ushort stdHour, ushort dltMonth, ushort dltWeek, ushort dltHour)
	{
		return new TZ { Bias = bias, DaylightBias = -60, StdMonth = stdMonth, StdWeek = stdWeek, StdHour = stdHour, DltMonth = dltMonth, DltWeek = dltWeek, DltHour = dltHour };
	}

	[Fact]
	public void NorthernNthWeekRuleConvertsAcrossTheChange()
	{
		TZ eastern = Zone(300, 11, 1, 2, 3, 2, 2);  // second Sunday of March to first Sunday of November
		// Expected numbers: bias 300 puts 12:00 UTC at 07:00 in January and, with the -60 daylight
		// bias, at 08:00 in July. On 8 March the change is at 02:00, so 01:30 is still standard
		// (06:30 UTC) and 03:30 is daylight (07:30 UTC).
		Assert.False(eastern.IsDaylightSavingTime(new DateTime(2026, 3, 8, 1, 59, 0)));
		Assert.True(eastern.IsDaylightSavingTime(new DateTime(2026, 3, 8, 2, 1, 0)));
		Assert.True(eastern.IsDaylightSavingTime(new DateTime(2026, 10, 31, 12, 0, 0)));
		Assert.False(eastern.IsDaylightSavingTime(new DateTime(2026, 11, 1, 2, 1, 0)));
		Assert.Equal(new DateTime(2026, 7, 1, 8, 0, 0), eastern.ToLocalTime(new DateTime(2026, 7, 1, 12, 0, 0)));
		Assert.Equal(new DateTime(2026, 1, 15, 7, 0, 0), eastern.ToLocalTime(new DateTime(2026, 1, 15, 12, 0, 0)));
		Assert.Equal(new DateTime(2026, 3, 8, 6, 30, 0), eastern.ToUniversalTime(new DateTime(2026, 3, 8, 1, 30, 0)));
		Assert.Equal(new DateTime(2026, 3, 8, 7, 30, 0), eastern.ToUniversalTime(new DateTime(2026, 3, 8, 3, 30, 0)));
	}

	[Fact]
	public void LastWeekRuleFindsTheLastSunday()
	{
		TZ central = Zone(-60, 10, 5, 3, 3, 5, 2);
		// Week 5 is expected as the last Sunday: 29 March and 25 October 2026, at the rule's hours
		// 02:00 and 03:00.
		Assert.True(central.IsDaylightSavingTime(new DateTime(2026, 6, 1)));
		Assert.Equal(new DateTime(2026, 3, 29, 2, 0, 0), central.Start);
		Assert.Equal(new DateTime(2026, 10, 25, 3, 0, 0), central.End);
	}

	[Fact]
	public void SouthernRuleWrapsTheNewYear()
	{
		TZ sydney = Zone(-600, 4, 1, 3, 10, 1, 2);
		// Daylight runs from October into April, so January and December are in it and June is
		// not; 00:00 UTC in January with -600 and -60 is expected as 11:00.
		Assert.True(sydney.IsDaylightSavingTime(new DateTime(2026, 1, 15)));
		Assert.False(sydney.IsDaylightSavingTime(new DateTime(2026, 6, 15)));
		Assert.True(sydney.IsDaylightSavingTime(new DateTime(2026, 12, 15)));
		Assert.Equal(new DateTime(2026, 1, 15, 11, 0, 0), sydney.ToLocalTime(new DateTime(2026, 1, 15, 0, 0, 0)));
	}

	[Fact]
	public void ZoneWithoutDaylightTimeUsesItsBiasAlone()
	{
		TZ tokyo = new TZ { Bias = -540 };
		// With no months set there is no daylight time: July gets only the nine hours from -540.
		Assert.False(tokyo.IsDaylightSavingTime(new DateTime(2026, 7, 1)));
		Assert.Equal(new DateTime(2026, 7, 1, 9, 0, 0), tokyo.ToLocalTime(new DateTime(2026, 7, 1)));
		Assert.Equal(new DateTime(2026, 7, 1), tokyo.ToUniversalTime(new DateTime(2026, 7, 1, 9, 0, 0)));
	}
}

public class SaviorTests
{
	/// <summary>
	/// Compares every public field of expected with actual by reflection. Arrays are compared
	/// element by element, and DateTimes as sortable text to the whole second, so fractions lost in
	/// saving do not fail the test. Properties are not compared.
	/// </summary>
	static void AssertSameFields(object expected, object actual)
	{
		foreach (FieldInfo field in expected.GetType().GetFields())
		{
			object a = field.GetValue(expected), b = field.GetValue(actual);
			if (a is string[])
				Assert.Equal((string[])a, (string[])b);
			else if (a is DateTime)
				Assert.Equal(((DateTime)a).ToString("s"), ((DateTime)b).ToString("s"));
			else
				Assert.Equal(a, b);
		}
	}

	/// <summary>
	/// Fields of several kinds are set (bool, int, a Point with negative X, a string array, an enum
	/// and strings), so saving and reading each kind is checked.
	/// </summary>
	static ClockSettings ChangedClock()
	{
		return new ClockSettings
		{
			AlarmOn = true, OpacityValue = 40, Location = new Point(-20, 300), AMPM = false, BackColor = "Navy",
			TimeFont = new[] { "Courier New", "22.5", "Bold, Italic" }, Caption = "Home", AlarmTime = "07:30:00",
			Mode = ClockMode.StopWatch, Hour = "01", Minute = "02", Second = "03"
		};
	}

	[Fact]
	public void SettingsRoundTripThroughTheRegistry()
	{
		RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\TimeTravelerTests\Clock");
		ClockSettings clock = ChangedClock();
		// Save and Read take an open key here; the application settings below are saved and read
		// by path string instead.
		Savior.Save(clock, key);
		ClockSettings read = new ClockSettings();
		Savior.Read(read, key);
		AssertSameFields(clock, read);

		ApplicationSettings app = new ApplicationSettings
		{
			ShowInTaskbar = true, TabPage = 2, CityListSize = new Size(400, 600), SnoozeTime = "00:05:00",
			ServerName = "127.0.0.1", LastSuccess = new DateTime(2026, 5, 6, 7, 8, 9), TimeSyncAuto = false
		};
		Savior.Save(app, @"Software\TimeTravelerTests\App");
		ApplicationSettings readApp = new ApplicationSettings();
		Savior.Read(readApp, @"Software\TimeTravelerTests\App");
		AssertSameFields(app, readApp);
	}

	[Fact]
	public void AbsentValuesKeepTheDefaults()
	{
		// The false argument means no error if the key is missing. Read then finds nothing, and
		// fields keep their initial values: an empty CityNames and Volume 500.
		Registry.CurrentUser.DeleteSubKeyTree(@"Software\TimeTravelerTests\Empty", false);
		CitySettings settings = new CitySettings();
		Savior.Read(settings, @"Software\TimeTravelerTests\Empty");
		Assert.Empty(settings.CityNames);
		ApplicationSettings app = new ApplicationSettings();
		Savior.Read(app, @"Software\TimeTravelerTests\Empty");
		Assert.Equal(500, app.Volume);
	}

	[Fact]
	public void SettingsRoundTripThroughAnXmlFile()
	{
		string path = Path.Combine(Path.GetTempPath(), "tt-clock-test.xml");
		ClockSettings clock = ChangedClock();
		Savior.SaveToXMLFile(clock, path);
		AssertSameFields(clock, (ClockSettings)Savior.ReadFromXMLFile(new ClockSettings(), path));
	}

	[Fact]
	public void ColoursAndFontsRoundTrip()
	{
		// Named colours encode as their name; a colour with alpha 200 comes back with the same
		// ARGB value. The ClockSettings default BackColor is expected to decode to
		// SystemColors.Desktop, fonts keep size and style, and a TimeSpan is read from its own
		// ToString form.
		Assert.Equal("Yellow", Savior.EncodeColor(Color.Yellow));
		Assert.Equal(SystemColors.Desktop, Savior.DecodeColor(new ClockSettings().BackColor));
		Color odd = Color.FromArgb(200, 10, 20, 30);
		Assert.Equal(odd.ToArgb(), Savior.DecodeColor(Savior.EncodeColor(odd)).ToArgb());
		Font font = Savior.DecodeFont(Savior.EncodeFont(new Font("Arial", 12.5f, FontStyle.Bold | FontStyle.Italic)));
		Assert.Equal(12.5f, font.Size);
		Assert.Equal(FontStyle.Bold | FontStyle.Italic, font.Style);
		Assert.Equal(new TimeSpan(1, 2, 3), Savior.DecodeTimeSpan(new TimeSpan(1, 2, 3).ToString()));
	}
}

public class OverlapAndKeyTests
{
	[Fact]
	public void OverlapCountsCrossingAndInsideButNotTouching()
	{
		Rectangle a = new Rectangle(0, 0, 10, 10);
		Assert.True(Overlap.Overlapped(a, new Rectangle(5, 5, 10, 10)));
		Assert.True(Overlap.Overlapped(a, new Rectangle(2, 2, 3, 3)));
		// This one starts at x 10, where a ends, so the two only touch and do not overlap.
		Assert.False(Overlap.Overlapped(a, new Rectangle(10, 0, 10, 10)));
		Assert.True(Overlap.Overlapped(new Rectangle(0, 0, 5, 5), a));      // inside, sharing two edges
		// A negative width and height, as a drag up and to the left gives, must still be treated
		// as the same area.
		Assert.True(Overlap.Overlapped(new Rectangle(12, 12, -8, -8), a));   // dragged up and left
		// Enclosed(outer, inner) is true only when the second rectangle lies inside the first.
		Assert.True(Overlap.Enclosed(a, new Rectangle(2, 2, 3, 3)));
		Assert.False(Overlap.Enclosed(new Rectangle(2, 2, 3, 3), a));
	}

	[Fact]
	public void KeyCopyMirrorsATree()
	{
		Registry.CurrentUser.DeleteSubKeyTree(@"Software\TimeTravelerTests\Keys", false);
		RegistryKey source = Registry.CurrentUser.CreateSubKey(@"Software\TimeTravelerTests\Keys\In");
		source.SetValue("Name", "value");
		source.SetValue("Path", "%HOME%", RegistryValueKind.ExpandString);
		source.SetValue("Big", 5L, RegistryValueKind.QWord);
		source.CreateSubKey(@"Child\Grandchild").SetValue("Deep", 7);
		RegistryKey target = Registry.CurrentUser.CreateSubKey(@"Software\TimeTravelerTests\Keys\Out");
		// The target starts with a value and subkeys the source lacks; Copy must make it mirror
		// the source, so Stale and Old must be gone afterwards.
		target.SetValue("Stale", "x");
		target.CreateSubKey(@"Old\Older");
		KeyClass.Copy(source, target);
		Assert.Equal(new[] { "Big", "Name", "Path" }, target.GetValueNames().OrderBy(n => n));
		Assert.Equal(RegistryValueKind.ExpandString, target.GetValueKind("Path"));
		// DoNotExpandEnvironmentNames proves the copy kept %HOME% as written rather than expanding
		// it.
		Assert.Equal("%HOME%", target.GetValue("Path", null, RegistryValueOptions.DoNotExpandEnvironmentNames));
		Assert.Equal(RegistryValueKind.QWord, target.GetValueKind("Big"));
		// Registry key names are compared case-insensitively, so they are lowercased before
		// comparing.
		Assert.Equal(new[] { "child" }, target.GetSubKeyNames().Select(n => n.ToLower()));
		Assert.Equal(7, target.OpenSubKey(@"Child\Grandchild").GetValue("Deep"));
	}
}
