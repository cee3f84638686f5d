/*
 * Covers the city list, the time converter, time synchronisation and time-zone handling. The tests
 * choose, search, add, edit and delete cities; keep custom cities across a save; convert one
 * instant between two cities in and out of daylight time; retry synchronisation after the
 * interval; set the local zone; and react to a zone change with a message and a restart. Positions
 * in main.CityList matter throughout: Local is row 0 and new cities go in at row 1.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TimeTraveler;
using TimeUtility;
using Xunit;

public class CityTimeTests
{
	/// <summary>
	/// Precondition: the name must be in the list. The loop has no bound, so an absent name only
	/// ends when GetCity fails.
	/// </summary>
	static int Index(CityForm cities, string name)
	{
		for (int i = 0; ; i++)
			if (cities.GetCity(i).Name == name)
				return i;
	}

	[Fact]
	public void ChooseSearchCancelAddEditDeleteAndNewClock()
	{
		Ui.FreshRegistry();
		Ui.Run(() =>
		{
			MainForm main = Ui.Start();
			CityForm cities = main.CityList;
			ListView list = Ui.Field<ListView>(cities, "lstCities");
			main.CurrentClock.city = cities.FindCity("Amsterdam");     // a clock kept on another city
			// With the clock on Amsterdam, opening the editor lists Local first and selects
			// Amsterdam's row without changing the clock's city.
			main.btnEditCities_Click(null, EventArgs.Empty);
			Assert.Equal("Local", list.Items[0].Text);
			Assert.Equal(new[] { Index(cities, "Amsterdam") }, list.SelectedIndices.Cast<int>());
			Assert.Equal("Amsterdam", main.CurrentClock.city.Name);

			// Typing a search changes the clock's city and caption at once; Cancel is expected to
			// restore Amsterdam in both.
			Ui.Field<TextBox>(cities, "txtSearch").Text = "Tokyo";
			Assert.Equal("Tokyo", main.CurrentClock.city.Name);
			Assert.Equal("Tokyo", main.CurrentClock.Caption);
			Assert.Contains("City: Tokyo", Ui.Field<Label>(cities, "lbCityInfo").Text);
			Ui.Call(cities, "btnCancel_Click", null, EventArgs.Empty);
			Assert.Equal("Amsterdam", main.CurrentClock.city.Name);
			Assert.Equal("Amsterdam", main.CurrentClock.Caption);

			main.btnEditCities_Click(null, EventArgs.Empty);
			list.Items[Index(cities, "Tokyo")].Selected = true;
			Ui.Answer = form =>
			{
				EditCity edit = form as EditCity;
				if (edit == null) return null;
				// The dialog's title tells Add from Edit: Add gets Springfield, Edit gets
				// Shelbyville.
				edit.bxCity.Text = edit.Text.StartsWith("Add") ? "Springfield" : "Shelbyville";
				return DialogResult.OK;
			};
			// A city added while Tokyo is selected goes in at row 1, just after Local. It is
			// marked Custom and takes Tokyo's zone.
			Ui.Click(cities, "AddButton");
			Assert.Equal("Springfield", cities.GetCity(1).Name);
			Assert.True(cities.GetCity(1).Custom);
			Assert.Equal(cities.GetCity(Index(cities, "Tokyo")).TimeZone.Display, cities.GetCity(1).TimeZone.Display);
			list.Items[1].Selected = true;
			Ui.Click(cities, "EditButton");
			Assert.Equal("Shelbyville", cities.GetCity(1).Name);
			list.Items[0].Selected = true;
			// The search ignores case: "shelbyville" finds the renamed row 1 and selects it.
			Ui.Field<TextBox>(cities, "txtSearch").Text = "shelbyville";     // the new name is found
			Assert.Equal(new[] { 1 }, list.SelectedIndices.Cast<int>());

			list.SelectedIndices.Clear();      // nothing selected: Delete and New Clock do nothing
			Ui.Click(cities, "DeleteButton");
			Ui.Click(cities, "btnNewClock");
			// Still one clock, because btnNewClock with nothing selected adds none.
			Assert.Single(main.Clocks);

			list.Items[Index(cities, "Amsterdam")].Selected = true;
			// Amsterdam is refused with a message and stays, unlike the custom city deleted below.
			Ui.Click(cities, "DeleteButton");
			Assert.Contains(Ui.Messages, m => m.Contains("cannot be deleted"));
			Assert.Equal("Amsterdam", cities.FindCity("Amsterdam").Name);

			list.Items[1].Selected = true;
			Ui.Click(cities, "btnNewClock");
			Assert.Equal(2, main.Clocks.Count);
			Assert.Equal("Shelbyville", ((Clock)main.Clocks[1]).city.Name);
			// Deleting the custom city after a clock was made on it removes it, so FindCity then
			// gives null.
			Ui.Click(cities, "DeleteButton");
			Assert.Null(cities.FindCity("Shelbyville"));
			main.Exit();
		});
	}

	[Fact]
	public void CustomCitiesAreKeptAndZoneKeysParseDisplayNames()
	{
		Ui.FreshRegistry();
		Ui.Run(() =>
		{
			MainForm main = Ui.Start();
			CityForm cities = main.CityList;
			// GetLongKey drops "(GMT" and ")", keeps the offset, and cuts the names at the first
			// comma. With no offset, the result starts with a space; a string without that prefix
			// comes back whole.
			Assert.Equal("+01:00 Amsterdam", CityForm.GetLongKey("(GMT+01:00) Amsterdam, Berlin, Rome"));
			Assert.Equal(" London", CityForm.GetLongKey("(GMT) London"));
			Assert.Equal("Local System Time", CityForm.GetLongKey("Local System Time"));
			TZ tokyo = cities.FindCity("Tokyo").TimeZone;
			Assert.Equal(-540, tokyo.Bias);
			Assert.Contains("Rome", cities.FindCity("Rome").TimeZone.Display);
			// Rome and Berlin are expected to share one zone instance, not two equal ones.
			Assert.Same(cities.FindCity("Rome").TimeZone, cities.FindCity("Berlin").TimeZone);

			// Both cities go straight into the private Cities list at position 1, so Hometown ends
			// up at row 1 and Gotham at row 2. A new CityForm reads them back in that order after
			// SaveData.
			Ui.Field<System.Collections.ArrayList>(cities, "Cities").Insert(1, new City { Name = "Gotham", TimeZone = tokyo });
			Ui.Field<System.Collections.ArrayList>(cities, "Cities").Insert(1, new City { Name = "Hometown", TimeZone = cities.GetCity(0).TimeZone });
			cities.SaveData();
			CityForm again = new CityForm(main);
			Assert.Equal("Hometown", again.GetCity(1).Name);      // a city on the local zone is kept
			Assert.Equal("Local System Time", again.GetCity(1).TimeZone.Display);
			Assert.Equal("Gotham", again.GetCity(2).Name);
			Assert.True(again.GetCity(2).Custom);
			Assert.Equal(tokyo.Display, again.GetCity(2).TimeZone.Display);
			main.Exit();
		});
	}

	[Fact]
	public void ConverterShowsOneInstantInTwoCitiesAcrossDaylightTime()
	{
		Ui.FreshRegistry();
		Ui.Run(() =>
		{
			MainForm main = Ui.Start();
			Converter converter = main.TimeConverter;
			Ui.Click(main, "btnConvert");
			// 12:00 in New York on 1 July is expected as 01:00 the next day in Tokyo, 13 hours on,
			// while New York is on daylight time.
			converter.FirstCityKey = "New York";
			converter.SecondCityKey = "Tokyo";
			DateTimePicker first = Ui.Field<DateTimePicker>(converter, "dtPickFirst"), second = Ui.Field<DateTimePicker>(converter, "dtPickSecond");
			first.Value = new DateTime(2026, 7, 1, 12, 0, 0);
			Assert.Equal(new DateTime(2026, 7, 2, 1, 0, 0), second.Value);
			Assert.Contains("in effect!", Ui.Field<Label>(converter, "FirstLabel").Text);
			// In January the gap is 14 hours, so 12:00 becomes 02:00, and StartLabel shows the
			// coming daylight start, 8 March at 02:00, in long format.
			first.Value = new DateTime(2026, 1, 15, 12, 0, 0);
			Assert.Equal(new DateTime(2026, 1, 16, 2, 0, 0), second.Value);
			Assert.Contains("not in effect!", Ui.Field<Label>(converter, "FirstLabel").Text);
			Assert.Equal(new DateTime(2026, 3, 8, 2, 0, 0).ToString("F"), Ui.Field<Label>(converter, "StartLabel").Text);
			// Setting the second picker converts back the other way.
			second.Value = new DateTime(2026, 7, 2, 1, 0, 0);
			Assert.Equal(new DateTime(2026, 7, 1, 12, 0, 0), first.Value);

			Ui.Click(converter, "btnReset1");
			Assert.Equal(DateTime.Today.AddHours(12), first.Value);
			// The current time must fall within two seconds before New York's Now, which is read
			// after the click.
			Ui.Click(converter, "btnCurrentTime");
			Assert.InRange(first.Value, main.CityList.FindCity("New York").Now.AddSeconds(-2), main.CityList.FindCity("New York").Now);
			// Searching the second city ignores case and sets SecondCityKey to the city's stored
			// name.
			converter.txtSearchSecond.Text = "amsterdam";
			Assert.Equal("Amsterdam", converter.SecondCityKey);
			main.Exit();
		});
	}

	[Fact]
	public void TheMainTimerSynchronizesAgainWhenTheIntervalHasPassed()
	{
		Ui.FreshRegistry();
		Ui.Run(() =>
		{
			MainForm main = Ui.Start();
			TimeSync sync = Ui.Field<TimeSync>(main, "SyncForm");
			Assert.Equal("127.0.0.1", sync.ServerName);
			Ui.Menu(main, "mnTimeSync");
			Assert.True(sync.Visible);
			Ui.Until(() => sync.LastSuccess.Ticks != 0, 15);
			// The time of the first attempt is kept, then the interval is lowered to 3; a newer
			// attempt must follow.
			DateTime first = sync.LastAttempt;
			sync.Interval = 3;
			Ui.Until(() => sync.LastAttempt > first, 15);
			Ui.Click(sync, "OKBtn");
			Assert.False(sync.Visible);
			main.Exit();
		});
	}

	[Fact]
	public void SetTheLocalTimeZoneAndStartTheZoneEditor()
	{
		Ui.FreshRegistry();
		Ui.Run(() =>
		{
			MainForm main = Ui.Start();
			Ui.Answer = form =>
			{
				SetTimeForm set = form as SetTimeForm;
				if (set == null) return null;
				set.CityList.Items[Index(main.CityList, "Tokyo")].Selected = true;
				// The OK click is posted with BeginInvoke, so it runs from the form's message loop
				// after this answer returns.
				set.BeginInvoke((Action)(() => Ui.Click(set, "OKButton")));
				return DialogResult.None;
			};
			Ui.Menu(main, "mnSetLocalTime");
			// Choosing Tokyo is expected to pass bias -540 to SetTimeZoneInformation, as written
			// to timezone.log.
			Assert.Contains("SetTimeZoneInformation Bias=-540", Ui.StandInLog("TIMETRAVELER_KERNEL32", "timezone.log"));

			Ui.Click(main, "EditButton");
			Ui.Until(() => Ui.StandInLog("TIMETRAVELER_STUBS_LOG").Contains("tzedit.exe"));
			main.Exit();
		});
	}

	[Fact]
	public void AZoneChangeSavesSaysSoAndRestartsWithM()
	{
		Ui.FreshRegistry();
		// recorder is a shell script that writes the arguments it receives into the restarted
		// file; chmod makes it runnable.
		string restarted = Path.GetTempFileName(), recorder = restarted + ".sh";
		File.WriteAllText(recorder, "#!/bin/sh\necho \"$@\" > " + restarted + "\n");
		Process.Start("chmod", "+x " + recorder).WaitForExit();
		Ui.Run(() =>
		{
			MainForm main = Ui.Start();
			// Without a zone change, TimeChanged must show no message.
			main.TimeChanged();
			Assert.DoesNotContain(Ui.Messages, m => m.StartsWith("TimeTraveler Detected"));

			// Mono raises no TimeChanged here and keeps its registry in memory: the time-zone tool runs
			// in this process with another TZ, then the handler is called as the event would.
			System.Reflection.MethodInfo tool = System.Reflection.Assembly.LoadFrom(Path.Combine(
				Path.GetDirectoryName(typeof(CityTimeTests).Assembly.Location), "../../../../stubs/TimeZoneKeys/bin/Debug/net48/TimeZoneKeys.exe")).EntryPoint;
			// The old TZ is kept for the finally block, and ClearCachedData drops .NET's cached
			// local zone so that the new TZ is read.
			string zone = Environment.GetEnvironmentVariable("TZ");
			Environment.SetEnvironmentVariable("TZ", "Asia/Tokyo");
			TimeZoneInfo.ClearCachedData();
			tool.Invoke(null, null);
			// ExecutableFilePath is private, so reflection points it at the recorder, and the
			// restart runs the script.
			typeof(MainForm).GetField("ExecutableFilePath", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(main, recorder);
			try
			{
				// The handler is expected to report JST and start the program again with /m.
				main.TimeChanged();
				Assert.Contains(Ui.Messages, m => m.StartsWith("TimeTraveler Detected a Time Zone Change") && m.Contains("New Zone: JST"));
				Ui.Until(() => File.ReadAllText(restarted).Trim() == "/m");
			}
			finally
			{
				// Runs whether or not the asserts passed. A null zone removes TZ again, and the
				// tool runs once more under the restored zone.
				Environment.SetEnvironmentVariable("TZ", zone);
				TimeZoneInfo.ClearCachedData();
				tool.Invoke(null, null);
			}
		});
	}
}
