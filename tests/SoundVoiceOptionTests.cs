/*
 * Exercises the sound list and player, spoken time announcements, shortcut check boxes, the tray
 * menu, and the taskbar and mouse-hook options on a running MainForm. Speech is observed as wav
 * files in the folder named by TIMETRAVELER_SPEECH, help requests through the log named by
 * TIMETRAVELER_STUBS_LOG, and shortcuts through the link files written at the usual Windows
 * folders. Several tests run MainForm twice on the same registry to prove that options are stored
 * on exit and read on the next start. The PATH change in the no-voice test is undone in finally,
 * so later tests see the original value.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TimeTraveler;
using Xunit;

public class SoundVoiceOptionTests
{
	/// <summary>
	/// Lists the wav files now in the speech folder. Tests delete them first, so any new file marks
	/// new speech.
	/// </summary>
	static string[] Spoken()
	{
		return Directory.GetFiles(Environment.GetEnvironmentVariable("TIMETRAVELER_SPEECH"), "*.wav");
	}

	[Fact]
	public void SoundListPlaysLoopsAddsAndDeletesAndKeepsAddedFiles()
	{
		Ui.FreshRegistry();
		string added = Path.Combine(Path.GetTempPath(), "added.wav");
		// The added sound is a copy of the system chimes.wav placed in the temp folder, so it has
		// its own path to be stored.
		File.Copy(Path.Combine(Environment.GetEnvironmentVariable("SystemRoot"), "Media", "chimes.wav"), added, true);
		Ui.Run(() =>
		{
			MainForm main = Ui.Start();
			ComboBox sounds = Ui.Field<ComboBox>(main, "SoundList");
			string[] names = sounds.Items.Cast<FileInfo>().Select(f => f.Name).ToArray();
			Assert.Contains("Silence.wav", names);
			Assert.Contains("chimes.wav", names);

			// Message boxes are left alone. Any other form is taken as the sound file dialog: its
			// name box is filled, and its open button is clicked once the handler returns.
			Ui.Answer = form =>
			{
				if (form.GetType().Name.Contains("MessageBox")) return null;
				OpenFileDialog dialog = Ui.Field<OpenFileDialog>(main, "oflSound");    // Mono's file dialog
				Ui.Field<ComboBox>(dialog, "fileNameComboBox").Text = added;
				form.BeginInvoke((Action)(() => Ui.Field<Button>(dialog, "openSaveButton").PerformClick()));
				return DialogResult.None;
			};
			Ui.Click(main, "btnAddSound");
			Assert.Equal("added.wav", sounds.Text);

			// With chkShowPlayer on, the player window is shown while playing and hidden again on
			// stop.
			Ui.Field<CheckBox>(main, "chkShowPlayer").Checked = true;
			Ui.Click(main, "SoundButton");
			Assert.True(Ui.Player(main).Playing);
			Assert.True(Ui.Player(main).Visible);
			Ui.Pump(1.5);
			Assert.True(Ui.Player(main).Playing);      // Continuous Loop is on
			Ui.Click(main, "StopSoundButton");
			Assert.False(Ui.Player(main).Playing);
			Assert.False(Ui.Player(main).Visible);
			// With looping off the sound plays only once, so the wait must end within three
			// seconds.
			Ui.Field<CheckBox>(main, "chkLoop").Checked = false;
			Ui.Click(main, "SoundButton");
			Ui.Until(() => !Ui.Player(main).Playing, 3);   // one play of the one-second sound

			TrackBar volume = Ui.Field<TrackBar>(main, "trackBar1");
			// A track bar value of 100 maps to about -2303 on axMPlayer. GetVolume maps it back to
			// 99 or 100, so the round trip may lose one step.
			volume.Value = 100;
			// Setting Value does not raise Scroll, which comes only from user input, so the
			// handler is called directly.
			Ui.Call(main, "trackBar1_Scroll", null, EventArgs.Empty);
			Assert.InRange(Ui.Player(main).axMPlayer.Volume, -2303, -2302);
			Assert.InRange(Ui.Player(main).GetVolume(), 99, 100);
			// After SaveData, the SoundFiles key must hold exactly one value: the added file's
			// full path.
			main.SaveData();
			Assert.Equal(new[] { added }, Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Dalnerix\TimeTraveler\SoundFiles")
				.GetValueNames().Select(n => (string)Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Dalnerix\TimeTraveler\SoundFiles").GetValue(n)));

			// Index 0 must be the added file, since deleting it has to remove added.wav from the
			// list.
			sounds.SelectedIndex = 0;
			Ui.Click(main, "btnDeleteSound");
			Assert.DoesNotContain("added.wav", sounds.Items.Cast<FileInfo>().Select(f => f.Name));

			sounds.SelectedIndex = -1;      // no sound selected: the voice still speaks, no sound plays
			Ui.Click(main, "SoundButton");
			Assert.False(Ui.Player(main).Playing);
			// With the voice on, StopSoundButton must be enabled even though no sound is selected.
			Ui.Field<CheckBox>(main, "chkUseVoice").Checked = true;
			Ui.Click(main, "SoundButton");
			Assert.True(Ui.Field<Button>(main, "StopSoundButton").Enabled);
			Ui.Click(main, "StopSoundButton");
			main.Exit();
		});
	}

	[Fact]
	public void VoicesSpeakTheTimeForTestAlarmAndTheChosenMinutes()
	{
		Ui.FreshRegistry();
		Ui.Run(() =>
		{
			MainForm main = Ui.Start();
			ListBox voices = Ui.Field<ListBox>(main, "lstVoices");
			Assert.Contains(voices.Items.Cast<string>(), v => v.StartsWith("English"));
			// Old speech files are removed so the wait sees only output from btnVoice, which must
			// write a wav of over 1000 bytes.
			foreach (string file in Spoken()) File.Delete(file);
			Ui.Click(main, "btnVoice");
			Ui.Until(() => Spoken().Any(f => new FileInfo(f).Length > 1000));

			foreach (string file in Spoken()) File.Delete(file);
			main.chkUseVoice.Checked = true;
			Ui.Click(main, "SoundButton");
			// At least two files within ten seconds show that the announcement repeats while the
			// sound runs. Stopping must then clear Looping.
			Ui.Until(() => Spoken().Length >= 2, 10);    // spoken again every few seconds
			Ui.Click(main, "StopSoundButton");
			Assert.False(main.Looping);

			// rdMinute sets the clock's SpkInterval to 1. The time is then spoken at the next
			// whole minute, so the wait allows 65 seconds.
			Ui.Field<RadioButton>(main, "rdMinute").Checked = true;
			Assert.Equal(1, main.CurrentClock.SpkInterval);
			foreach (string file in Spoken()) File.Delete(file);
			Ui.Until(() => Spoken().Length > 0, 65);     // at the next whole minute
			main.Exit();
		});
	}

	[Fact]
	public void WithoutVoicesTheVoiceFeaturesAreOffAndTestVoiceOpensHelp()
	{
		Ui.FreshRegistry();
		string path = Environment.GetEnvironmentVariable("PATH");
		// With PATH pointing only at a missing folder, start-up finds no voices. The announce
		// group is renamed, chkUseVoice is disabled, and btnVoice opens voicedownload.htm instead.
		Environment.SetEnvironmentVariable("PATH", "/nonexistent");
		try
		{
			Ui.Run(() =>
			{
				MainForm main = Ui.Start();
				Assert.Equal("Voice Features are not Available", Ui.Field<GroupBox>(main, "grpAnnounce").Text);
				Assert.False(main.chkUseVoice.Enabled);
				Ui.Click(main, "btnVoice");
				Ui.Until(() => Ui.StandInLog("TIMETRAVELER_STUBS_LOG").Contains("voicedownload.htm"));
				main.Exit();
			});
		}
		finally
		{
			Environment.SetEnvironmentVariable("PATH", path);
		}
	}

	[Fact]
	public void ShortcutsAreMadeRemovedAndShownAfterARestart()
	{
		Ui.FreshRegistry();
		// Shortcuts are named after the executable plus .lnk. They are checked in the desktop,
		// Startup and Quick Launch folders, in the same order as boxes.
		string name = Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".lnk";
		string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
		string[] links = {
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), name),
			Path.Combine(appData, "Microsoft/Windows/Start Menu/Programs/Startup", name),
			Path.Combine(appData, "Microsoft/Internet Explorer/Quick Launch", name) };
		string[] boxes = { "chkDesktopLink", "chkRunOnStartup", "chkQuickLaunch" };
		Ui.Run(() =>
		{
			MainForm main = Ui.Start();
			foreach (string box in boxes)
				Ui.Field<CheckBox>(main, box).Checked = true;
			foreach (string link in links)
				Assert.Contains("Target=" + Application.ExecutablePath, File.ReadAllText(link));
			main.Exit();
		});
		Ui.Run(() =>
		{
			MainForm main = Ui.Start();
			foreach (string box in boxes)
			{
				Assert.True(Ui.Field<CheckBox>(main, box).Checked);
				Ui.Field<CheckBox>(main, box).Checked = false;
				Assert.True(Ui.Field<CheckBox>(main, box).Enabled);
			}
			Assert.DoesNotContain(links, File.Exists);
			main.Exit();
		});
	}

	[Fact]
	public void TrayMenuHideControlsDoubleClickTaskbarHookAndHideOnStart()
	{
		Ui.FreshRegistry();
		Ui.Run(() =>
		{
			MainForm main = Ui.Start();
			// Each hide or show step carries a message, so a failure names the step.
			Ui.Click(main, "BtnHide");
			Assert.False(main.Visible, "hide");
			Ui.Menu(main, "mnIconShow");
			Assert.True(main.Visible, "tray show");
			// Double-clicking a clock toggles the main window between hidden and shown.
			Ui.Call(main.CurrentClock, "Clock_DoubleClick", null, EventArgs.Empty);
			Assert.False(main.Visible, "double-click hide");
			Ui.Call(main.CurrentClock, "Clock_DoubleClick", null, EventArgs.Empty);
			Assert.True(main.Visible, "double-click show");
			Ui.Menu(main, "mnIconNewTimer");
			Assert.Equal(2, main.Clocks.Count);
			Ui.Menu(main, "mnIconDelete");
			Assert.Single(main.Clocks);
			Ui.Menu(main, "mnTimeSync2");
			Assert.True(Ui.Field<TimeUtility.TimeSync>(main, "SyncForm").Visible);
			Ui.Menu(main, "mnIconAbout");
			Assert.True(main.TheAboutBox.Visible);

			Ui.Field<CheckBox>(main, "chkShowInTaskBar").Checked = true;
			Assert.True(main.ShowInTaskbar);
			// With the global hook off, a real mouse drag by xdotool from (650,650) to (1000,800)
			// crosses the clock placed at (700,700) and must not select it.
			Ui.Field<CheckBox>(main, "chkUseGlobalMouseHook").Checked = false;
			Ui.Menu(main, "mnNewClock");
			Clock first = (Clock)main.Clocks[0];
			first.Location = new Point(700, 700);
			// Clocks are deselected first, so Selected can only become true through the drag.
			main.SaveAndDeselectAllClocks();
			Process drag = Process.Start("xdotool", "mousemove 650 650 mousedown 1 sleep 0.3 mousemove 1000 800 sleep 0.3 mouseup 1");
			Ui.Until(() => drag.HasExited);
			// Pumping after the drag lets queued mouse messages reach the form before Selected is
			// read.
			Ui.Pump(0.5);
			Assert.False(first.Selected, "hook off");

			Ui.Field<CheckBox>(main, "chkHideOnStart").Checked = true;
			main.Exit();
		});
		Ui.Run(() =>
		{
			// MainForm is made and shown directly rather than through Ui.Start. The test waits for
			// the clock to appear before checking that the form hid itself.
			TimeTraveler.MainForm main = new TimeTraveler.MainForm();
			main.Show();
			Ui.Until(() => main.CurrentClock != null && main.CurrentClock.Visible);
			Ui.Pump(0.5);
			Assert.False(main.Visible, "hidden on start");
			Ui.Menu(main, "mnIconShow");
			Assert.True(main.Visible);
			main.Exit();
		});
	}
}
