/*
 * Checks that settings and clocks survive a restart, and that clock collections can be saved to,
 * read from and appended from folders. The first test changes clock and main form state in one
 * run, exits so the state is saved, and then checks every value after a second Ui.Start on the
 * same registry. Choose sets a Ui.Answer handler for the next collection dialog. It must be called
 * before each menu command that opens one, because each call replaces the handler.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TimeTraveler;
using TimeUtility;
using Xunit;

public class SettingsTests
{
	[Fact]
	public void TheSecondStartHasNoSetupAndKeepsSettingsAndClocks()
	{
		Ui.FreshRegistry();
		Ui.Run(() =>
		{
			MainForm main = Ui.Start();
			Clock clock = main.CurrentClock;
			clock.Caption = "Kitchen";
			clock.Location = new Point(321, 234);
			clock.TheTimeColor = Color.FromArgb(1, 2, 3);
			clock.SetMode(ClockMode.CountDown);
			clock.SetCountdownTime("01", "02", "03");
			clock.city = main.CityList.FindCity("Tokyo");
			Ui.Menu(main, "mnNewStopwatch");
			main.tabControl1.SelectedIndex = 2;
			main.SnoozeTime = TimeSpan.FromMinutes(3);
			Ui.Field<CheckBox>(main, "chkLoop").Checked = false;
			Ui.Field<TrackBar>(main, "trackBar1").Value = 321;
			ComboBox sounds = Ui.Field<ComboBox>(main, "SoundList");
			// SoundList holds FileInfo items, so the index is found by file name.
			sounds.SelectedIndex = sounds.Items.Cast<FileInfo>().ToList().FindIndex(f => f.Name == "chimes.wav");
			TimeSync sync = Ui.Field<TimeSync>(main, "SyncForm");
			sync.Interval = 1234;
			sync.Automatic = false;
			main.TimeConverter.SecondCityKey = "Tokyo";
			main.SnoozeLocation = new Point(40, 50);
			Ui.Click(main, "BtnHide");
			main.Exit();
		});
		Ui.Run(() =>
		{
			MainForm main = Ui.Start();
			// A second start must show neither the first-run setup message nor the missing-clocks
			// warning.
			Assert.DoesNotContain(Ui.Messages, m => m.StartsWith("TimeTraveler Setup") || m.Contains("All the clocks are missing"));
			// The two clocks are the edited one and the stopwatch added through the menu.
			Assert.Equal(2, main.Clocks.Count);
			Clock clock = main.Clocks.Cast<Clock>().First(c => c.Caption == "Kitchen");
			Assert.Equal(new Point(321, 234), clock.Location);
			// Colours are compared with ToArgb because Color.Equals also compares how a colour was
			// made, not only its value.
			Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), clock.TheTimeColor.ToArgb());
			Assert.Equal(ClockMode.CountDown, clock.Mode);
			Assert.Equal(new TimeSpan(1, 2, 3), clock.CountdownTime);
			Assert.Equal("Tokyo", clock.city.Name);
			Assert.Contains(main.Clocks.Cast<Clock>(), c => c.Mode == ClockMode.StopWatch);
			Assert.Equal(2, main.tabControl1.SelectedIndex);
			Assert.Equal(TimeSpan.FromMinutes(3), main.SnoozeTime);
			Assert.False(Ui.Field<CheckBox>(main, "chkLoop").Checked);
			Assert.Equal(321, Ui.Field<TrackBar>(main, "trackBar1").Value);
			Assert.Equal("chimes.wav", Ui.Field<ComboBox>(main, "SoundList").Text);
			TimeSync sync = Ui.Field<TimeSync>(main, "SyncForm");
			Assert.Equal(1234, sync.Interval);
			Assert.False(sync.Automatic);
			Assert.Equal("127.0.0.1", sync.ServerName);
			Assert.Equal("Tokyo", main.TimeConverter.SecondCityKey);
			Assert.Equal(new Point(40, 50), main.SnoozeLocation);
			main.Exit();
		});
	}

	/// <summary>Picks the collection named name in the collection dialog, or types it in Save mode.</summary>
	static void Choose(string name, Action before = null)
	{
		Ui.Answer = form =>
		{
			ClockCollectionForm browser = form as ClockCollectionForm;
			// A Save Clock Collection message box is answered Yes. The second save to Trip is
			// expected to raise it.
			if (browser == null) return form.Text == "Save Clock Collection" ? DialogResult.Yes : (DialogResult?)null;
			ListBox list = Ui.Field<ListBox>(browser, "lstCollections");
			// In Save mode the name is typed. Otherwise it is selected, and a name not in the list
			// gives index -1.
			if (browser.Mode == ClockCollectionForm.ReadSaveMode.Save)
				Ui.Field<TextBox>(browser, "txtName").Text = name;
			else
				list.SelectedIndex = list.Items.IndexOf(name);
			// before runs after the choice but before OK, so a test can change the disk between
			// picking a collection and reading it.
			if (before != null) before();
			browser.BeginInvoke((Action)(() => Ui.Click(browser, "OKButton")));
			return DialogResult.None;
		};
	}

	[Fact]
	public void CollectionsAreSavedReadAndAppended()
	{
		Ui.FreshRegistry();
		Ui.Run(() =>
		{
			MainForm main = Ui.Start();
			Ui.Menu(main, "mnNewTimer");
			// Collections live in a Clocks folder under the roaming company folder. It is deleted
			// first so the file counts start from nothing.
			string root = Path.Combine(Dalnerix.SaveAndRestore.Savior.GetFolderPath(Dalnerix.SaveAndRestore.Savior.SpecialFolder.roaming,
				Dalnerix.SaveAndRestore.Savior.SubFolder.company), "Clocks");
			if (Directory.Exists(root)) Directory.Delete(root, true);
			Choose("Trip");
			Ui.Menu(main, "mnSaveClocksAs");
			// There are two files for the two clocks: the starting alarm clock and the new timer,
			// which counts down.
			Assert.Equal(2, Directory.GetFiles(Path.Combine(root, "Trip")).Length);
			Choose("Trip");
			Ui.Menu(main, "mnSaveClocksAs");
			// Saving under a name that already exists brings up the Save Clock Collection message.
			Assert.Contains(Ui.Messages, m => m.StartsWith("Save Clock Collection"));

			Ui.Menu(main, "mnNewStopwatch");
			Choose("Trip");
			// Reading replaces the three clocks with the two saved ones. Appending then adds them
			// again, giving four.
			Ui.Menu(main, "mnReadClocks");
			Assert.Equal(2, main.Clocks.Count);
			Assert.Equal(new[] { ClockMode.AlarmClock, ClockMode.CountDown }, main.Clocks.Cast<Clock>().Select(c => c.Mode).OrderBy(m => m).ToArray());
			Choose("Trip");
			Ui.Menu(main, "mnAppendClocks");
			Assert.Equal(4, main.Clocks.Count);

			// The folder is removed after Trip is chosen, so the read finds no clocks, warns, and
			// keeps the four clocks it had.
			Choose("Trip", () => Directory.Delete(Path.Combine(root, "Trip"), true));
			Ui.Menu(main, "mnReadClocks");
			Assert.Contains(Ui.Messages, m => m.Contains("There were no clocks"));
			Assert.Equal(4, main.Clocks.Count);
			main.Exit();
		});
	}
}
