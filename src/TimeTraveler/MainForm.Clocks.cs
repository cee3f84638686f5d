/*
 * Builds and runs the main control window for a set of desktop clocks, and keeps each clock's
 * settings in the registry or in a folder. Load creates the helper forms and reads the clocks and
 * settings while the form is hidden at zero opacity. Shown then runs AfterLoad once, which reveals
 * the form and starts the per-second tick that updates every clock and can trigger time
 * synchronization. Selecting a clock copies its settings into the panel's controls; the alarm
 * handlers write edits back to CurrentClock, and the timer handlers do so through SetTimer. Alarm
 * playback (sound file or spoken time on a worker thread) is always stopped first through
 * KillSound, and Exit saves everything once before the application quits.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GlobalHooks;
using Microsoft.Win32;
using System.Diagnostics;
using System.Threading;
using SpeechLib;
using Dalnerix.RegistrationForm;
using Dalnerix.SaveAndRestore;
using System.Net.NetworkInformation;
using System.IO;
using TipsClass;
using TimeUtility;
using System.Collections.Generic;

namespace TimeTraveler
{
	public partial  class MainForm : Form
    {
        /// <summary>
        /// Starts at DateTime.MinValue so that any real time compares as later than it.
        /// </summary>
        DateTime LastWarning = DateTime.MinValue;	// initial value is in the past
        /// <summary>
        /// When true, AfterLoad opens the hints window at startup.
        /// </summary>
        bool HintsBox = true;

        /// <summary>
        /// Writable clock-collection folder: a "Clocks" folder under the roaming company folder,
        /// set in MainForm_Load.
        /// </summary>
        private string ClockCollectionRoot { get; set; }
        /// <summary>
        /// Read-only counterpart of ClockCollectionRoot, a "Clocks" folder under the local company
        /// folder.
        /// </summary>
        private string ReadOnlyClockCollectionRoot { get; set; }
        const string Master = "REGISTRATION_KEY_PLACEHOLDER";
        /// <summary>
        /// Collects the form's state in SaveData and is written with Savior.Save under
        /// TimeTravelerNode.
        /// </summary>
        ApplicationSettings settings = new ApplicationSettings();
        /// <summary>
        /// Registry path under HKEY_CURRENT_USER; the clock, city and sound-file keys are built
        /// below it.
        /// </summary>
        string TimeTravelerNode = @"Software\Dalnerix\TimeTraveler";
        /// <summary>
        /// Hint shown first by ShowHints; updated from the tip window when it closes, and saved by
        /// SaveData.
        /// </summary>
        int TipNumber = 1;
        
        public MainForm()
        {
            // Visual styles are enabled before InitializeComponent, so the controls it creates are
            // drawn with them.
            Application.EnableVisualStyles();
            Application.DoEvents();
            InitializeComponent();
            // On Mono this records the designed client height now, before the form gets a handle;
            // it does nothing on Windows.
            KeepClientHeight(this);
            chkShowPlayer.BringToFront();   // Mono stretches the Alarm Sound group over it
            // The handler is a static SystemEvents subscription, raised when the system clock is
            // changed.
            SystemEvents.TimeChanged += new EventHandler(TimeChanged);  // catch Windows time changes
        }

        /// <summary>Whether this runs under Mono, whose Windows Forms differ from Windows' here and there.</summary>
        internal static readonly bool OnMono = Type.GetType("Mono.Runtime") != null;

        /// <summary>
        /// Mono leaves the caption out of the first size of a form without a control box; once the
        /// form has a handle, its designed client height comes back, unless a size was set since.
        /// </summary>
        internal static void KeepClientHeight(Form form)
        {
            // Windows keeps the designed client size by itself, so no Load handler is needed
            // there.
            if (!OnMono) return;
            // Both values are captured before the handle exists; Height is compared on Load to see
            // whether anything resized the form in between.
            int clientHeight = form.ClientSize.Height, height = form.Height;
            // If Height still equals the captured value, no one set a size since, so the designed
            // client height is restored. If it changed, the new size is kept.
            form.Load += delegate { if (form.Height == height) form.ClientSize = new Size(form.ClientSize.Width, clientHeight); };
        }

        // Exit is called from SleepWatcher.OnSleep, so it cannot require thread synchronization
        internal bool Exiting;   // Mono's Application.Exit, unlike Windows', raises Closing again, which calls Exit

        /// <summary>
        /// Stops sound, saves all data and quits. The Exiting flag makes a second call return at
        /// once, so data is saved only once even if Closing runs again.
        /// </summary>
        public void Exit()
        {
            if (Exiting) return;
            Exiting = true;
            // The tray icon is hidden first so it does not linger in the notification area after
            // the process ends.
            notifyIcon1.Visible = false;
            KillSound();
            SaveData();
            Application.Exit();
        }

        /// <summary>
        /// Handler for the first instance's startup event; it does nothing.
        /// </summary>
        public void StartFirst(object sender, Microsoft.VisualBasic.ApplicationServices.StartupEventArgs e)
        {
        }

        /// <summary>
        /// Runs when another instance is launched: instead of a second window, this one is restored
        /// from minimized, shown and brought to the front.
        /// </summary>
        public void StartNext(object sender, Microsoft.VisualBasic.ApplicationServices.StartupNextInstanceEventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            Visible = true;
            this.Focus();
            this.BringToFront();
        }

        /// <summary>
        /// Per-tick driver: every clock redraws its time, then the timer is re-aimed at the next
        /// whole second.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            foreach (Clock clock in Clocks)
            {
                clock.UpDate();
            }
            DateTime now = DateTime.Now;
            // Re-aims the next tick at the next whole second. For example, at 12:00:00.250 the
            // interval becomes 750 ms, so drift does not accumulate from tick to tick.
            timer1.Interval = 1000 - now.Millisecond;   // asynchronous timers may slip
            // Automatic synchronization runs on the first tick after SyncForm.NextSync has passed.
            if (SyncForm.Automatic && now > SyncForm.NextSync)
            {
                SyncForm.Synchronize();
            }
        }

        /// <summary>
        /// Runs while the form is still hidden. The order matters: the clock registry node and the
        /// screen bounds are set before GetClocks, and the sound list and voices come after
        /// ReadData.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // The form is hidden and both timers are stopped, so no tick or deselect runs against
            // half-built state; AfterLoad starts timer1 again.
            Visible = false;    // form is visible during initialization
            timer1.Stop();
            timer2.Stop();

            FileInfo fileInfo = new FileInfo(Application.ExecutablePath);
            ExecutableFilePath = fileInfo.FullName;
            // The help file is expected beside the executable.
            HelpFilePath = fileInfo.DirectoryName + @"\" + "TimeTraveler.chm";

            // Two clock-collection roots are built: a writable one under the roaming folder and a
            // read-only one under the local folder. Both are passed to the collection browser.
            ClockCollectionRoot = Savior.GetFolderPath(Savior.SpecialFolder.roaming, Savior.SubFolder.company);
            ClockCollectionRoot = Path.Combine(ClockCollectionRoot, "Clocks");
            ReadOnlyClockCollectionRoot = Savior.GetFolderPath(Savior.SpecialFolder.local, Savior.SubFolder.company);
            ReadOnlyClockCollectionRoot = Path.Combine(ReadOnlyClockCollectionRoot, "Clocks");
            CollectionBrowser = new ClockCollectionForm();
            CollectionBrowser.RootFolder = ClockCollectionRoot;
            CollectionBrowser.ReadOnlyRootFolder = ReadOnlyClockCollectionRoot;

            // SetupFirstTime runs before any settings or clocks are read.
            SetupFirstTime();

            // Instantiate the registration routines
            registration = new Registration("TimeTraveler", "T", "", 11 /*version*/, new DateTime(2015, 1, 1), 60);
            // The key is given to registration before CheckExpiration runs below.
            registration.SetKey(Master);
            registration.HelpFilePath = HelpFilePath;
            registration.HelpTopicFile = @"web\register.htm";

            // Create instances of all the sub-forms before reading the data
            TheAboutBox = new AboutBox(this);
            TheAboutBox.ControlBox = false;
            KeepClientHeight(TheAboutBox);

            registration.CheckExpiration();

            player = new SoundPlayer(this);
            KeepClientHeight(player);
            // The player's volume is clamped into the trackbar's range, because TrackBar.Value
            // throws ArgumentOutOfRangeException outside Minimum..Maximum. For example, with a
            // range of 0..100, a volume of 120 sets the slider to 100.
            int vol = player.GetVolume();
            if (vol > trackBar1.Maximum)
            {
                trackBar1.Value = trackBar1.Maximum;
            }
            else if (vol < trackBar1.Minimum)
            {
                trackBar1.Value = trackBar1.Minimum;
            }
            else
            {
                trackBar1.Value = vol;
            }

            colorPicker = new ColorPicker(this);
            colorPicker.ControlBox = false;
            KeepClientHeight(colorPicker);

            // CityNode is static, so it is set before the CityForm is constructed.
            CityForm.CityNode = TimeTravelerNode + @"\Cities";
            CityList = new CityForm(this);
            KeepClientHeight(CityList);

            TimeConverter = new Converter(this);
            KeepClientHeight(TimeConverter);

            // Create the initial default clock

            Style.ClockNode = TimeTravelerNode + @"\Clocks";

            // Clock bounds are taken from the current display before clocks are read. The
            // DisplaySettingsChanged handler repeats this when the screen layout changes.
            Clock.SetClockBounds();
            GetClocks();

            SystemEvents.DisplaySettingsChanged += new EventHandler(SystemEvents_DisplaySettingsChanged);
            SyncForm = new TimeSync();
            KeepClientHeight(SyncForm);

            // Read the Sound files List
            ReadData();

            // Configure the voice capabilities
            chkUseVoice_CheckedChanged(null, null);
            GetSoundFiles();
            // HiddenPage is removed from the tab control at startup, so it is never shown to the
            // user.
            tabControl1.TabPages.Remove(HiddenPage);
            GetVoices();
            // The player is set to the trackbar value, which may have been changed by ReadData
            // after the clamp above.
            player.SetVolume(trackBar1.Value);

            // Zero opacity keeps the window from flashing when Windows shows it after Load;
            // AfterLoad sets it back to full.
            Opacity = 0;    //  final opacity is set in AfterLoad()
        }

        /// <summary>
        /// Guards MainForm_Shown, so AfterLoad runs only once.
        /// </summary>
        bool ShownAlready;  // Mono raises Shown again when AfterLoad shows the hidden form

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Later Shown events are ignored, so AfterLoad does not run a second time.
            if (ShownAlready) return;
            ShownAlready = true;
            AfterLoad();
            // AfterLoad selects the first clock; here it is deselected again, so no clock stays
            // highlighted after startup.
            if (Clocks.Count > 0)
            {
                ((Clock)Clocks[0]).Selected = false;
            }
        }

        /// <summary>
        /// Recomputes the allowed clock area when monitors or resolution change.
        /// </summary>
        private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            Clock.SetClockBounds();
        }

        /// <summary>
        /// Finishes startup after the form is first shown: restores opacity, decides visibility,
        /// opens the hints, and starts the clock tick.
        /// </summary>
        private void AfterLoad()
        {
            Visible = false;
            Opacity = 100.0;    // we're hidden, so fix the opacity to tradeoff clocks appearing/disappearing
            // Until this point, hiding the form does not save data, so the hiding done during
            // startup cannot overwrite stored settings with half-loaded state.
            SaveDataOnHide = true;  // make sure we don't save till now!
            // With Hide On Start checked, the form stays hidden and the clocks appear alone.
            if (!chkHideOnStart.Checked)
            {
                Visible = true;
            }
            if (HintsBox)
            {
                ShowHints();
            }
            // timer2 is the delay before clocks selected while the form is hidden get saved and
            // deselected. SelectClock starts it, and timer2_Tick does the work.
            timer2.Interval = 5000;	// 5 seconds to set up multiple clocks before deselecting
            timer1.Start();
            // Calling the tick handler directly updates every clock at once, instead of waiting
            // for the first timer tick.
            timer1_Tick(null, null);
            foreach (Clock clock in Clocks)
            {
                clock.Visible = true;
                clock.SetSize();
                clock.Selected = false;
            }
            // Selecting the first clock loads its settings into the panel.
            SelectClock((Clock)Clocks[0]);
        }

        /// <summary>
        /// Shared handler for all twelve up/down buttons of the hour, minute and second boxes. The
        /// sender picks the box and the step (±1 or ±10).
        /// </summary>
        private void UpHour_Click(object sender, EventArgs e)
        {
            int i;
            // The limit is 59 for minutes and seconds, and 23 when an hour button was pressed.
            int max = 59;           // minutes & seconds maximum value
            int adj = 1;
            TextBox tb;

            Button btn = (Button)sender;
            tb = SetHour;
            // The box is chosen by the button's row: hour, minute or second.
            if (btn == UpHour || btn == UpHour10 || btn == DownHour || btn == DownHour10)
            {
                max = 23;   // hours max is 23
                tb = SetHour;
            }
            else if (btn == UpMinute || btn == UpMinute10 || btn == DownMinute || btn == DownMinute10)
            {
                tb = SetMinute;
            }
            else if (btn == UpSecond || btn == UpSecond10 || btn == DownSecond || btn == DownSecond10)
            {
                tb = SetSecond;
            }
            // The step is chosen by the button's kind: up or down, by 1 or by 10.
            if (btn == UpHour || btn == UpMinute || btn == UpSecond)
            {
                adj = 1;
            }
            else if (btn == DownHour || btn == DownMinute || btn == DownSecond)
            {
                adj = -1;
            }
            else if (btn == UpHour10 || btn == UpMinute10 || btn == UpSecond10)
            {
                adj = 10;
            }
            else if (btn == DownHour10 || btn == DownMinute10 || btn == DownSecond10)
            {
                adj = -10;
            }

            // The value is split into tens and ones digits, and each digit wraps on its own with
            // no carry between them. For example, minute 55 plus 10 makes tens 6, which is over 5,
            // so it wraps to 0 and gives 05.
            i = int.Parse(tb.Text);             // get the value
            int ten = i / 10;                   // 10's digit
            int one = i - ten * 10;             // 1's digit
            if (adj == 1)
            {
                one++;
            }
            else if (adj == -1)
            {
                one--;
            }
            else if (adj == 10)
            {
                ten++;
            }
            else if (adj == -10)
            {
                ten--;
            }
            // When the tens digit goes below 0 it wraps to the highest tens digit, which is 5 for
            // minutes and seconds and 2 for hours.
            if (ten == -1)
            {
                ten = max / 10;
            }
            if (ten > max / 10)
            {
                ten = 0;
            }
            // When an hour's ones digit drops below 0 and the tens digit is 2, it wraps to 3,
            // which keeps the hour in 20..23.
            if (one == -1)
            {
                if (max != 23 || ten < 2)
                {
                    one = 9;
                }
                else
                {
                    one = 3;
                }
            }
            else
            {
                if (one == 10)
                {
                    one = 0;
                }
            }
            i = one + 10 * ten;     // reassemble from digits
            // Anything still above the limit wraps to 0. For example, hour 23 plus 1 gives ones 4,
            // so 24 becomes 00.
            if (i > max)
            {
                i = 0;  // if too big, set to zero
            }
            else if (i < 0)
            {
                i = max;  // if negative, set to max
            }
            tb.Text = i.ToString();
            // Values are kept two digits wide, so a 5 is shown as 05.
            if (tb.Text.Length == 1)
            {
                tb.Text = "0" + tb.Text;
            }

            // The new value goes straight into the current clock's countdown.
            SetTimer();
        }

        /// <summary>
        /// Copies the three boxes into CurrentClock's countdown time and restarts its progress.
        /// Every edit to those boxes ends here.
        /// </summary>
        private void SetTimer()
        {
            CurrentClock.SetCountdownTime(SetHour.Text, SetMinute.Text, SetSecond.Text);
            CurrentClock.ProgressReset();
        }

        /// <summary>
        /// Opens the hints window at TipNumber. The show-hints button stays disabled until the
        /// window closes.
        /// </summary>
        private void ShowHints()
        {
            Cursor = Cursors.WaitCursor;
            Tips = new TipForm();
            Tips.Text = "TimeTraveler Hints";
            Tips.Closing += new CancelEventHandler(TipForm_Closing);
            // The handler is attached before Checked is set, so setting it to true also updates
            // chkShowHint.
            Tips.chkTips.CheckedChanged += new EventHandler(TipsCheckedChanged);
            Tips.chkTips.Checked = true;
            Tips.Visible = true;
            Tips.ShowTip(TipNumber);
            BtnShowHints.Enabled = false;
            Tips.BringToFront();
            Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// On close, the tip position and the show-hints choice are copied back, and Tips is
        /// cleared to mark the window as gone.
        /// </summary>
        private void TipForm_Closing(object sender, CancelEventArgs e)
        {
            // Tips is already null if Closing is raised again, so the copy-back runs only once.
            if (Tips == null) return;   // Mono's Application.Exit raises Closing twice
            TipNumber = Tips.TipNumber;
            chkShowHint.Checked = Tips.chkTips.Checked;
            Tips = null;
            BtnShowHints.Enabled = true;
        }

        private void TipsCheckedChanged(object sender, EventArgs e)
        {
            // Keeps the main form's show-hints box in step with the one in the tip window.
            chkShowHint.Checked = Tips.chkTips.Checked;
        }

        /// <summary>
        /// Fires once, five seconds after SelectClock ran while the form was hidden. It saves and
        /// deselects the clocks then, if the form is still hidden.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Stop();
            if (!this.Visible)
            {
                SaveAndDeselectAllClocks();
            }
        }

        private void SaveClocks()
        {
            // The empty string stands for the registry, as opposed to a collection folder.
            SaveClocks("");
        }

        private void SaveClocks(string ClockCollection)
        {
            // If no clock collection is specified. the clocks node is deleted. Otherwise, 
            // the directory indicated by the clock collection is removed before adding the clocks.

            if (ClockCollection == "")
            {
                // For the registry, the whole clocks key is deleted and the default style is
                // written again, so clocks removed since the last save do not come back.
                Registry.CurrentUser.DeleteSubKeyTree(Style.ClockNode);
                DefaultStyle.SaveData("Default");
            }
            else
            {
                // For a folder, the folder is deleted with its contents first, so the saved
                // collection holds exactly the current clocks.
                DirectoryInfo directoryInfo = new DirectoryInfo(ClockCollection);
                if (directoryInfo.Exists)
                {
                    try
                    {
                        directoryInfo.Delete(true);
                    }
                    catch
                    {
                        MessageBox.Show("Unable to save the clock collection." +
                            "\n\nThe location may be read only or access may be unauthorized" +
                            "\n\n" + ClockCollection, "Save Clocks Terminated", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // If the folder cannot be deleted, nothing is saved, so a partly replaced
                        // collection is not left behind.
                        return;
                    }
                }
            }

            // Each clock writes itself to the registry, or to a file in the folder when one is
            // given.
            foreach (Clock clock in Clocks)
            {
                clock.SaveData(ClockCollection);
            }
        }

        /// <summary>
        /// Loads one clock per file in the folder. With Append false, the clocks that were open
        /// before are hidden and dropped, but only if at least one new clock was read.
        /// </summary>
        private void GetClocks(string ClockCollection, bool Append)
        {
            // If no clock collection is specified. an error will occur

            if (ClockCollection == null || ClockCollection == "")
            {
                MessageBox.Show("Null clock collection", "TimeTraveler Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DirectoryInfo directoryInfo = new DirectoryInfo(ClockCollection);
            if (!directoryInfo.Exists)
            {
                NoClocks(ClockCollection);
                return;
            }
            FileInfo[] fileInfo;
            fileInfo = directoryInfo.GetFiles();
            // Clocks below this index were already open before this call; the new ones are added
            // after them.
            int FirstNewClock = Clocks.Count;
            Clock clock;
            foreach (FileInfo fileCounter in fileInfo)
            {
                clock = new Clock(this);
                Clocks.Add(clock);
                clock.ReadData(directoryInfo.FullName, Path.GetFileName(fileCounter.FullName));
                clock.Visible = true;
                clock.Selected = false;
            }
            if (!Append)
            {
                if (Clocks.Count > FirstNewClock)
                {
                    // The old clocks are removed from the highest index down, so the indices still
                    // to be removed stay valid. For example, with 3 old clocks it removes index 2,
                    // then 1, then 0.
                    for (int i = FirstNewClock - 1; i >= 0; i--)
                    {
                        clock = Clocks[i] as Clock;
                        clock.Visible = false;
                        Clocks.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Reports a collection folder that does not exist.
        /// </summary>
        private void NoClocks(string ClockCollection)
        {
            MessageBox.Show("There were no clocks in the specified directory!\n\n" + ClockCollection, "Reading a collection of clocks",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Rebuilds Clocks from the subkeys of the registry clock node. If only the default entry
        /// or nothing exists, one clock is built from the default settings.
        /// </summary>
        private void GetClocks()
        {
            Clocks = new ArrayList();
            // CreateSubKey opens the node, creating it if it is missing, so GetSubKeyNames always
            // has a key to read.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(Style.ClockNode);
            string[] clocks = key.GetSubKeyNames();
            key.Close();
            Clock clock;
            // The comparison is lowercased so that "Default" matches on both Windows and Mono.
            if (clocks.Length == 0 || (clocks.Length == 1 && clocks[0].ToLower() == "default"))    // Mono's registry lowercases key names
            {
                MessageBox.Show("All the clocks are missing!\nA default clock will be used", "TimeTraveler Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                clock = new Clock(this);
                Clocks.Add(clock);
                clock.ReadData("Default");
            }
            foreach (string cityKey in clocks)
            {
                // The default entry holds the default style, not a clock, so it is skipped here.
                if (cityKey.ToLower() == "default") continue;   // don't duplicate the default clock
                clock = new Clock(this);
                Clocks.Add(clock);
                clock.ReadData(cityKey);
            }
            DefaultStyle = Style.ReadData("Default");
        }

        /// <summary>
        /// Number of clocks that are currently selected, computed on each read.
        /// </summary>
        public int SelectedClocksCount
        {
            get
            {
                int count = 0;
                foreach (Clock clock in Clocks)
                {
                    if (clock.Selected)
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        /// <summary>
        /// Fills the voice list from the speech engine and selects the saved voice. Any exception
        /// turns all voice features off.
        /// </summary>
        void GetVoices()
        {
            try
            {
                Voice = new SpVoice();
                Voices = Voice.GetVoices("", "");
                foreach (SpObjectToken talker in Voices)
                {
                    lstVoices.Items.Add(talker.GetDescription(0));
                }
                // A saved voice index outside the installed list falls back to the first voice.
                // For example, index 3 with two voices installed becomes 0.
                if (VoiceNumber >= Voices.Count || VoiceNumber < 0)
                {
                    VoiceNumber = 0;
                }
                lstVoices.SelectedIndex = VoiceNumber;
                Voice.Voice = Voices.Item(VoiceNumber);
                VoiceDisabled = false;
            }
            catch
            {
                DisableVoice();
            }
        }

        /// <summary>
        /// Turns the voice controls off and relabels them, so the user is told to install voices.
        /// </summary>
        void DisableVoice()
        {
            Voice = null;
            lstVoices.Enabled = false;
            chkUseVoice.Checked = false;
            chkUseVoice.Enabled = false;
            VoiceDisabled = true;
            grpAnnounce.Text = "Voice Features are not Available";
            TestVoiceLbl.Text = "Install Voices";
        }

        /// <summary>
        /// Mono on Linux has no System folder; there the Windows folder is the one SystemRoot names.
        /// </summary>
        static string SystemFolder
        {
            // On Windows this is the System folder. When it comes back empty, it is SystemRoot
            // joined with system32, or "/system32" if SystemRoot is not set.
            get
            {
                string system = Environment.GetFolderPath(Environment.SpecialFolder.System);
                return system != "" ? system : Path.Combine(Environment.GetEnvironmentVariable("SystemRoot") ?? "/", "system32");
            }
        }

        /// <summary>
        /// Writes the user-added sound files to the registry as File1, File2 and so on. Files from
        /// the Windows Media folder and the program's Sounds folder are left out, because
        /// GetSoundFiles lists those folders again on each start.
        /// </summary>
        void SaveSoundFiles()
        {
            // Save the Sound List, but not the Windows NT sounds or the TimeTraveler sounds
            RegistryKey timeTravelerKey = Registry.CurrentUser.CreateSubKey(TimeTravelerNode);
            timeTravelerKey.DeleteSubKey("SoundFiles");
            RegistryKey sub = timeTravelerKey.CreateSubKey("SoundFiles");
            FileInfo exe = new FileInfo(ExecutableFilePath);
            DirectoryInfo soundsDir = new DirectoryInfo(Path.Combine(exe.DirectoryName, "Sounds"));  // the separator this system uses
            DirectoryInfo sysDir = new DirectoryInfo(SystemFolder);
            // The Media folder is taken as a sibling of the system folder, under the Windows
            // folder.
            string mediaPath = Path.Combine(sysDir.Parent.FullName, "Media");
            string soundsPath = soundsDir.FullName;
            int i = 1;
            foreach (FileInfo file in SoundList.Items)
            {
                if ((file.DirectoryName != mediaPath) && (file.DirectoryName != soundsPath))
                {
                    sub.SetValue("File" + i.ToString(), file.FullName);
                    // Numbering counts only the stored files, so the value names stay consecutive.
                    // For example, a list of user file, media file, user file is saved as File1
                    // and File2.
                    i++;
                }
            }
            sub.Close();
            timeTravelerKey.Close();
        }

        /// <summary>
        /// Builds the sound list: first the stored user files, then every file in the Windows Media
        /// folder and in the program's Sounds folder. It then selects the file whose name matches
        /// SoundFileName.
        /// </summary>
        void GetSoundFiles()
        {
            try
            {
                RegistryKey sub = Registry.CurrentUser.CreateSubKey(TimeTravelerNode + @"\SoundFiles");
                string[] names = sub.GetValueNames();
                foreach (string name in names)
                {
                    if (name.StartsWith("File"))
                    {
                        string fileName = (string)sub.GetValue(name, "");
                        FileInfo fi = new FileInfo(fileName);
                        // Stored files that no longer exist are dropped, so they are left out the
                        // next time SaveSoundFiles runs.
                        if (fi.Exists)
                        {
                            SoundList.Items.Add(fi);
                        }
                    }
                }

                DirectoryInfo sysDir = new DirectoryInfo(SystemFolder);
                string mediaPath = sysDir.Parent.FullName + @"\Media";
                DirectoryInfo mediaDir = new DirectoryInfo(mediaPath);
                FileInfo exe = new FileInfo(ExecutableFilePath);
                DirectoryInfo soundsDir = new DirectoryInfo(exe.DirectoryName + @"\Sounds");
                FileInfo[] files;
                files = mediaDir.GetFiles("*.*");
                SoundList.Items.AddRange(files);
                files = soundsDir.GetFiles("*.*");
                SoundList.Items.AddRange(files);
                // With no saved name, the first entry is selected.
                if (SoundFileName=="")
                {
                    SoundList.SelectedIndex = 0;
                }
                else
                {
                    // Entries are matched by file name without the folder. If several files share
                    // that name, the last one wins; if none matches, the selection is left as it
                    // is.
                    for (int i=0; i< SoundList.Items.Count; i++)
                    {
                        FileInfo tempFile = (FileInfo)SoundList.Items[i];
                        if (tempFile.Name == SoundFileName)
                        {
                            SoundList.SelectedIndex = i;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error Getting the List of Sound Files\n" + ex.Message, "TimeTraveler Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shared handler for the three clear buttons: it sets the chosen box to 00 and updates the
        /// countdown.
        /// </summary>
        private void ClrHour_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            TextBox tb = SetHour;
            if (btn == ClrHour)
            {
                tb = SetHour;
            }
            else if (btn == ClrMinute)
            {
                tb = SetMinute;
            }
            else if (btn == ClrSecond)
            {
                tb = SetSecond;
            }
            tb.Text = "00";
            SetTimer();
        }

        /// <summary>
        /// Validates a box whose range is 0..59, using the sender so it can serve any such box.
        /// Text that is not a number or is out of range is replaced with 00.
        /// </summary>
        private void SetSecond_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            try
            {
                int sec = int.Parse(tb.Text);
                if (sec < 0 || sec > 59)
                {
                    // Setting Text raises TextChanged again, which then finds 00 valid and calls
                    // SetTimer.
                    tb.Text = "00";
                }
            }
            catch
            {
                tb.Text = "00";
            }
            SetTimer();
        }

        /// <summary>
        /// Validates the hour box the same way, with a range of 0..23.
        /// </summary>
        private void SetHour_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            try
            {
                int hr = int.Parse(tb.Text);
                if (hr < 0 || hr > 23)
                {
                    tb.Text = "00";
                }
            }
            catch
            {
                tb.Text = "00";
            }
            SetTimer();
        }

        /// <summary>
        /// Worker thread for voice alarms: it speaks the current clock's local time and waits 3
        /// seconds. It repeats while Loop is checked and Looping is set, then disables the stop
        /// button.
        /// </summary>
        private void VoiceThreadProc()
        {
            // The async flag makes Speak return at once; the 3-second sleep spaces the repeats.
            SpeechVoiceSpeakFlags flags = SpeechVoiceSpeakFlags.SVSFlagsAsync;
            Looping = true;
            do
            {
                try
                {
                    Voice.Speak(CurrentClock.city.Now.ToShortTimeString(), flags);
                    Thread.Sleep(3000);
                }
                catch (ThreadAbortException)
                {
                    throw;  // KillSound stopped the voice; that is no problem with the voice
                }
                catch (Exception ex)
                {
                    MessageBox.Show("There is a problem with this voice. Try selecting a different voice, if available.\n\nIn Windows 7, Microsoft Anna seems to be the only voice that works!\n\n"
                        + ex.Message, "TimeTraveler Text-to-Speech Engine", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Any other speech error is shown once, and the loop ends.
                    break;
                }
            } while (chkLoop.Checked && Looping);
            SafelyDisableStopButton();		// indicate done!
        }

        void DisableStopButton()
        {
            StopSoundButton.Enabled = false;
        }

        delegate void DisableCall();

        /// <summary>
        /// Disables the stop button from any thread. On the voice worker, the change is sent to the
        /// UI thread with Invoke, because controls may only be changed on the thread that created
        /// them.
        /// </summary>
        void SafelyDisableStopButton()
        {
            if (StopSoundButton.InvokeRequired)
            {
                DisableCall del = new DisableCall(DisableStopButton);
                Invoke(del);
            }
            else
            {
                StopSoundButton.Enabled = false;
            }
        }

        /// <summary>
        /// Test button: it turns the alarm sound on, so PlayAlarm does not return early, then plays
        /// it.
        /// </summary>
        private void SoundButton_Click(object sender, EventArgs e)
        {
            chkSoundOn.Checked = true;
            PlayAlarm();
        }

        /// <summary>
        /// Stops everything that is playing: the player, its window and the voice thread. Clearing
        /// Looping ends the voice loop after its current pass, and Abort ends it at once.
        /// </summary>
        public void KillSound()
        {
            StopSoundButton.Enabled = false;
            player.Stop();
            player.Visible = false;
            Looping = false;

            if (sndThread != null)
            {
                sndThread.Abort();
            }
        }

        /// <summary>
        /// Plays the selected alarm. Anything already playing is stopped first, and nothing plays
        /// while sound is off.
        /// </summary>
        public void PlayAlarm()
        {
            KillSound();
            if (!chkSoundOn.Checked) return;
            FileInfo fi = (FileInfo)SoundList.SelectedItem;
            string fileName = (fi == null) ? null : fi.FullName;
            // In voice mode the time is spoken on a new thread. This happens even when no sound
            // file is selected.
            if (chkUseVoice.Checked)
            {
                StopSoundButton.Enabled = true;
                sndThread = new Thread(new ThreadStart(VoiceThreadProc));
                sndThread.Start();
                return;
            }
            if (fileName == null) return;   // no sound file is selected

            // The player window is shown only when Show Player is checked; playback itself does
            // not depend on it.
            if (chkShowPlayer.Checked)
            {
                player.Visible = true;
            }
            StopSoundButton.Enabled = true;
            try
            {
                // Loop makes the player repeat the file until it is stopped.
                player.Play(fileName, chkLoop.Checked);
            }
            catch (Exception xcp)
            {
                MessageBox.Show("Problem attempting to play a sound.\n\n" + xcp.ToString(), "TimeTraveler Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Exit button calls this "synchronized Exit"
        public void BtnExit_Click(object sender, EventArgs e)
        {
            Exit();
        }

        // Stop Sound button - can wait until the sound plays out, but if alarming, stop that also
        private void StopSoundButton_Click(object sender, EventArgs e)
        {
            KillSound();
            if (CurrentClock.State == ClockState.TimerAlarming)
            {
                CurrentClock.SetState(ClockState.TimerReady);
            }
        }

        /// <summary>
        /// Selects the clock and toggles the panel. When the panel is hidden, the selected clocks
        /// are saved and deselected.
        /// </summary>
        public void SelectAndToggleHide(Clock clock)
        {
            SelectClock(clock);
            WindowState = FormWindowState.Normal;
            Visible = !Visible;
            if (!Visible)
            {
                SaveAndDeselectAllClocks();
            }
        }

        private void BtnHide_Click(object sender, EventArgs e)
        {
            // Hiding the panel saves and deselects the selected clocks.
            Visible = false;
            SaveAndDeselectAllClocks();
        }

        /// <summary>
        /// Moves the selection to the next clock, wrapping from the last to the first. IndexOf
        /// gives -1 when CurrentClock is not in the list, so the first clock is chosen then.
        /// </summary>
        public void SelectNextClock()
        {
            int index = Clocks.IndexOf(CurrentClock) + 1;
            if (index >= Clocks.Count)
            {
                index = 0;
            }
            Clock clock = (Clock)Clocks[index];
            SelectClock(clock);
        }

        /// <summary>
        /// Only the clocks still selected are saved, each to its own stored settings, before being
        /// deselected.
        /// </summary>
        public void SaveAndDeselectAllClocks()
        {
            foreach (Clock clock in Clocks)
            {
                if (clock.Selected)
                {
                    clock.Selected = false;
                    clock.SaveData();
                }
            }
        }

        public void SelectClock(Clock clock)
        {
            SelectClock(clock, false);
        }

        /// <summary>
        /// The first clock in the list is selected alone and loads the panel; the others are only
        /// marked as selected.
        /// </summary>
        public void SelectClock(List<Clock> ClocksToSelect)
        {
            bool first = true;
            foreach(Clock clock in ClocksToSelect)
            {
                if (first)
                {
                    SelectClock(clock);
                    first = false;
                }
                else
                {
                    clock.Selected = true;
                }
            }
        }

        /// <summary>
        /// Makes the clock current and copies its settings into every panel control. With
        /// MultiSelect false, the other clocks are saved and deselected first. A null clock just
        /// clears the selection.
        /// </summary>
        public void SelectClock(Clock clock, bool MultiSelect)
        {
            if (!this.Visible)
            {
                // While the panel is hidden, selections are saved and deselected when the five
                // seconds of timer2 run out.
                timer2.Start();		// indicates that we are doing multiple selections
            }
            if (!MultiSelect)
            {
                SaveAndDeselectAllClocks();
            }
            if (clock == null) return;

            CurrentClock = clock;
            // SkipSetSize holds back resizing while many properties are copied. It is cleared at
            // the end, and SetSize is called once.
            clock.SkipSetSize = true;

            chkTransparent.Checked = clock.Transparent;

            // Setting the always-on-top box raises no activate or deactivate handling for this
            // clock.
            clock.SkipActivateDeactivate = true;
            chkAlwaysOnTop.Checked = clock.OnTop;
            clock.SkipActivateDeactivate = false;	// but still get the first activate

            // The clock is marked selected before its settings are loaded into the controls.
            CurrentClock.Selected = true;	// order matters
            chkAlarmOn.Checked = clock.AlarmOn;
            chkAMPM.Checked = clock.AMPM;
            chkShowRemaining.Checked = clock.ShowRemaining;
            this.DateFont = clock.DateFont;
            this.TimeFont = clock.TimeFont;
            TimeDropOffset.Value = clock.TimeLabel.Offset;
            DateDropOffset.Value = clock.DateLabel.Offset;
            chkDropTime.Checked = clock.TimeLabel.DropShadow;
            chkDropDate.Checked = clock.DateLabel.DropShadow;
            bool isOpaque = clock.IsOpaque;
            OpacityBox.Value = clock.OpacityValue;
            // Setting OpacityBox changes IsOpaque as a side effect, so the value read before it is
            // put back.
            clock.IsOpaque = isOpaque;	// because setting opacity resets opaque value
            chkOpacity.Checked = !clock.IsOpaque;
            txtTimeFormat.Text = clock.TimeFormat;
            txtDateFormat.Text = clock.DateFormat;
            txtCaption.Text = clock.Caption;
            SetCityLabel(clock.Caption);
            // The countdown is shown as two-digit hours, minutes and seconds; any whole days in
            // the TimeSpan are not shown.
            TimeSpan ts = clock.CountdownTime;
            int i;
            i = ts.Hours;
            SetHour.Text = i.ToString("00");
            i = ts.Minutes;
            SetMinute.Text = i.ToString("00");
            i = ts.Seconds;
            SetSecond.Text = i.ToString("00");
            SetAlarmLabel();
            if (clock.Mode == ClockMode.AlarmClock)
            {
                AlarmClockMode.Checked = true;
            }
            else
            {
                AlarmClockMode.Checked = false;
            }
            if (clock.Mode == ClockMode.CountDown)
            {
                CountdownMode.Checked = true;
            }
            else
            {
                CountdownMode.Checked = false;
            }
            if (clock.Mode == ClockMode.StopWatch)
            {
                StopWatchMode.Checked = true;
            }
            else
            {
                StopWatchMode.Checked = false;
            }
            // All interval buttons are cleared, then the one for SpkInterval is set. A value other
            // than 0, 1, 5, 10, 15 or 60 leaves none checked.
            rdHour.Checked = false;
            rdQuarterHour.Checked = false;
            rd10Minute.Checked = false;
            rd5Minute.Checked = false;
            rdMinute.Checked = false;
            rdNever.Checked = false;
            i = CurrentClock.SpkInterval;
            switch (i)
            {
                case 0:
                    rdNever.Checked = true;
                    break;
                case 1:
                    rdMinute.Checked = true;
                    break;
                case 5:
                    rd5Minute.Checked = true;
                    break;
                case 10:
                    rd10Minute.Checked = true;
                    break;
                case 15:
                    rdQuarterHour.Checked = true;
                    break;
                case 60:
                    rdHour.Checked = true;
                    break;
                default:
                    break;
            }

            // An open color picker is switched to the new clock's colors.
            if (colorPicker.Visible)
            {
                colorPicker.TheTimeColor = CurrentClock.TheTimeColor;
                colorPicker.TheBackColor = CurrentClock.TheBackColor;
                colorPicker.TheDateColor = CurrentClock.TheDateColor;
                colorPicker.SetChipAndClockColors();
            }

            // Activate is called directly, and only then is the clock resized with its final
            // settings.
            clock.Activate();	// need this until we subclass WndProc
            clock.SkipSetSize = false;
            clock.SetSize();
        }

        /// <summary>
        /// Changing the 12/24-hour setting refreshes the alarm label and stores the setting on the
        /// clock.
        /// </summary>
        private void chkAMPM_CheckedChanged(object sender, EventArgs e)
        {
            SetAlarmLabel();
            CurrentClock.AMPM = chkAMPM.Checked;
        }

        // Set Alarm Button - set hour, minute, second, turn alarm on for this city
        private void AlarmButton_Click(object sender, EventArgs e)
        {
            // The boxes hold a 24-hour time. In 12-hour mode, a time that is earlier today by less
            // than 12 hours is moved 12 hours later. For example, at 15:00 an entry of 05:00
            // becomes 17:00.
            TimeSpan ts = new TimeSpan(int.Parse(SetHour.Text), int.Parse(SetMinute.Text), int.Parse(SetSecond.Text));
            CurrentClock.AlarmTime = ts;
            if (chkAMPM.Checked)
            {
                DateTime now = CurrentClock.city.Now;
                TimeSpan test = (now - CurrentClock.city.Today) - ts;	// time of day in ts
                if (test.Ticks >= 0 && test.Hours < 12)
                {
                    CurrentClock.AlarmTime = ts.Add(TimeSpan.FromHours(12.0));
                }
            }
            chkAlarmOn.Checked = true;
            CurrentClock.AlarmOn = true;
            SetAlarmLabel();
            // SetTrigger is called after AlarmTime is final, including the 12-hour shift.
            CurrentClock.SetTrigger();
        }

        /// <summary>
        /// Shows the alarm as H:mm:ss in 24-hour mode or h:mm:ssAM/PM in 12-hour mode; for example,
        /// 17:05:00 becomes 5:05:00PM. The AM/PM button then offers the other half of the day.
        /// </summary>
        private void SetAlarmLabel()
        {
            TimeSpan ts = CurrentClock.AlarmTime;
            if (!chkAMPM.Checked)
            {
                AlarmLabel.Text = (DateTime.Today + ts).ToString("H:mm:ss");
            }
            else
            {
                AlarmLabel.Text = (DateTime.Today + ts).ToString("h:mm:sstt");
            }
            int i = ts.Hours;
            if (i >= 12)
            {
                // The ampersand makes the next letter the button's keyboard shortcut.
                PMButton.Text = "&AM";
            }
            else
            {
                PMButton.Text = "&PM";
            }
        }

        /// <summary>
        /// Takes the snooze time from the minute and second boxes. A zero value is rejected, and
        /// the old snooze time is kept.
        /// </summary>
        private void SetSnoozeBtn_Click(object sender, EventArgs e)
        {
            TimeSpan original = SnoozeTime;
            SnoozeTime = new TimeSpan(0, int.Parse(SetMinute.Text), int.Parse(SetSecond.Text));
            if (SnoozeTime.Ticks == 0)
            {
                MessageBox.Show("Snooze time must be greater than zero!", "TimeTraveler Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                SnoozeTime = original;
            }
            else
            {
                SetSnoozeLabel();
            }
        }

        private void SetSnoozeLabel()
        {
            // Only minutes and seconds are shown, so any hours entered are ignored and reported.
            SnoozeLabel.Text = (DateTime.Today + SnoozeTime).ToString("mm:ss");
            if (int.Parse(SetHour.Text) > 0)
            {
                MessageBox.Show("Hours ignored.\nSnooze time must be less than one hour.", "TimeTraveler Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Moves the alarm 12 hours later or earlier, based on the label the button shows, then
        /// resets the trigger.
        /// </summary>
        private void PMButton_Click(object sender, EventArgs e)
        {
            TimeSpan now = CurrentClock.AlarmTime;
            if (PMButton.Text == "&PM")
            {
                CurrentClock.AlarmTime = now.Add(TimeSpan.FromHours(12.0));
                PMButton.Text = "&AM";
            }
            else
            {
                CurrentClock.AlarmTime = now.Subtract(TimeSpan.FromHours(12.0));
                PMButton.Text = "&PM";
            }
            SetAlarmLabel();
            CurrentClock.SetTrigger();
        }

        private void EditButton_Click(object sender, EventArgs e)
        {
            // Starts the external time-zone editor through the shell.
            Process.Start("tzedit.exe");
        }

        // Save configuration of MainForm, ColorPicker, Clocks, and transient lists
        public void SaveData()
        {
            // Clocks and sound files go to their own registry keys first; the remaining form state
            // is then gathered into settings.
            SaveClocks();
            SaveSoundFiles();
            settings.TabPage = tabControl1.SelectedIndex;
            settings.Location = this.Location;
            settings.SnoozeLocation = SnoozeLocation;
            settings.ColorPickerLocation = colorPicker.Location;
            settings.CityListLocation = CityList.Location;
            settings.TimeConverterLocation = TimeConverter.Location;
            settings.AboutBoxLocation = TheAboutBox.Location;
            settings.PlayerLocation = player.Location;
            settings.TipLocation = TipForm.TipLocation;
            settings.SyncLocation = SyncForm.Location;
            settings.CityListSize = CityList.Size;
            // The TimeSpans are stored as text.
            settings.SnoozeTime = SnoozeTime.ToString();
            settings.DeltaTime = DeltaTime.ToString();
            settings.ShowInTaskbar = chkShowInTaskBar.Checked;
            settings.HideOnStart = chkHideOnStart.Checked;
            settings.NotifyIcon = chkNotifyIcon.Checked;
            settings.UseGlobalMouseHook = chkUseGlobalMouseHook.Checked;
            settings.UseVoice = chkUseVoice.Checked;
            settings.ShowPlayer = chkShowPlayer.Checked;
            settings.UseAlarmSound = chkSoundOn.Checked;
            settings.ContinuousLoop = chkLoop.Checked;
            settings.SoundFileName = SoundList.Text;
            settings.VoiceNumber = lstVoices.SelectedIndex;	// global
            settings.Volume = trackBar1.Value;
            settings.ShowHints = chkShowHint.Checked;
            settings.TipNumber = TipNumber;
            // The city list saves itself separately from the settings object.
            CityList.SaveData();
            settings.ServerName = SyncForm.ServerName;
            settings.TimeSyncInterval = SyncForm.Interval;
            settings.TimeSyncAuto = SyncForm.Automatic;
            settings.LastSuccess = SyncForm.LastSuccess;
            settings.LastAttempt = SyncForm.LastAttempt;
            settings.FirstCityKey = TimeConverter.FirstCityKey;
            settings.SecondCityKey = TimeConverter.SecondCityKey;
            // All collected values are written in one call under the program's registry node.
            Savior.Save(settings, TimeTravelerNode);
        }
    }
}
