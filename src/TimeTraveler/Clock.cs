/*
 * Runs one borderless desktop clock window that works in one of three modes chosen by Mode: a city
 * clock with an optional daily alarm, a countdown timer with a progress bar, or a stopwatch whose
 * display can be frozen. Every setting passes through a Style object. SetStyle applies one field
 * by field and then runs SetMode, SetColors, SetFonts, SetTrigger and a single SetSize, and
 * GetStyle builds one back for saving, copying and cloning. Alarm-clock text is refreshed when
 * UpDate is called, while the timer and stopwatch are driven by timer1 and the state machine in
 * SetState and the three button handlers. Dragging, resizing and arrow-key moves act on every
 * selected clock in Main.Clocks and are limited by static screen bounds that SetClockBounds
 * computes. The time, date and AM/PM text are SimpleLabel objects painted in OnPaint rather than
 * child controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using SpeechLib;

namespace TimeTraveler
{
	public class Clock : System.Windows.Forms.Form
	{
        /// <summary>
        /// A real Label added to Controls in Setup, unlike the three SimpleLabel fields, which are
        /// only painted in OnPaint. Its visibility doubles as the saved alarm state in
        /// Border_MouseDown.
        /// </summary>
        public Label AlarmIcon;
        private SimpleLabel PMLabel;
        public SimpleLabel DateLabel;
        public SimpleLabel TimeLabel;
		private System.ComponentModel.IContainer components;  // Required designer variable.

        /// <summary>
        /// Shared by every clock. Each Setup copies it into Index and then increments it, so the
        /// first clock built gets Index 0 and the next gets 1. Nothing in this class decrements it,
        /// so an index is not handed out twice in one run.
        /// </summary>
        private static int Count = 0;
		private int Index;

		/// <summary>
		/// When true, UpDate shows PMLabel with "AM" or "PM" from the city's hour. Border_MouseDown
		/// clears it for the length of a resize and parks the value in IsPMOn.
		/// </summary>
		public bool AMPM;

        /// <summary>
        /// With the alarm on, UpDate and SetSize replace the date line with the time left until
        /// Trigger.
        /// </summary>
        public bool ShowRemaining;

        /// <summary>
        /// Drag is set by a press on the clock body and BorderDrag by a press on a border handle.
        /// Clock_MouseMove and Border_MouseMove each act only while their own flag is set.
        /// </summary>
        private bool Drag;
        private bool BorderDrag;
        /// <summary>
        /// Mouse position at the press, in the client coordinates of the control that was pressed.
        /// </summary>
        private Point StartDrag;
        private Point StartLoc;
        private Size StartSize;
        /// <summary>
        /// Unrounded size during a border resize, so repeated per-move scaling does not pile up
        /// integer truncation.
        /// </summary>
        private SizeF FloatSize;


        private MainForm Main;

        public Color TheBackColor;
        public Color TheTimeColor;
        public Color TheDateColor;
        public ClockMode Mode;
        public ClockState State;
        private bool IsTransparent;
        private bool AlwaysOnTop;

        private bool Running;
        private bool Lap;

        public Font DateFont;
        public Font TimeFont;
        /// <summary>
        /// A percentage mapped to Form.Opacity, so 75 gives 0.75. When IsOpaque is already true,
        /// any value gives 1.0, so IsOpaque must be assigned first, as SetStyle does.
        /// </summary>
        private int opacityValue; public int OpacityValue { get { return opacityValue; } set { opacityValue = value; if (IsOpaque) { Opacity = 1.0; } else { Opacity = opacityValue / 100.0; } } }

        public bool IsOpaque;
        /// <summary>
        /// Holds AMPM while a border resize has it switched off. Border_MouseUp restores it only in
        /// alarm-clock mode.
        /// </summary>
        public bool IsPMOn;
        /// <summary>
        /// Setting it re-layers every clock in two passes: first TopMost is cleared on each clock
        /// not flagged always-on-top, then it is set again on each flagged one, so the flagged
        /// clocks end up above the rest. Main must already be assigned.
        /// </summary>
        public bool OnTop { get { return AlwaysOnTop; } set { AlwaysOnTop = value; TopMost = AlwaysOnTop; foreach (Clock Ck in Main.Clocks) { if (!Ck.AlwaysOnTop) { Ck.TopMost = false; } } foreach (Clock Ck in Main.Clocks) { if (Ck.AlwaysOnTop) { Ck.TopMost = true; } } } }

        public bool Transparent { get { return IsTransparent; } set { IsTransparent = value; SetTransparent(IsTransparent); } }
        /// <summary>
        /// True when the clock's rectangle shares no area with the union of all screens, as judged
        /// by Overlap.Overlapped. SetClockBounds must have filled AllScreenBounds first.
        /// </summary>
        public bool OutsideBounds { get { return !Overlap.Overlapped(AllScreenBounds, new Rectangle(Location, Size)); } }

        /// <summary>
        /// SAPI's asynchronous flag, so Speak in UpDate returns at once instead of holding the UI
        /// thread while the sentence is spoken.
        /// </summary>
        private static SpeechVoiceSpeakFlags SpFlags = SpeechVoiceSpeakFlags.SVSFlagsAsync;

        /// <summary>
        /// DateTime format strings used by UpDate and SetSize. An empty DateFormat means no date
        /// line, and SetSize turns an empty TimeFormat into "t".
        /// </summary>
        public string DateFormat;
        public string TimeFormat;
        public string Caption;
        /// <summary>
        /// Thin docked labels that mark selection. They are also the drag handles for resizing
        /// through the Border_* handlers.
        /// </summary>
        private Label SelectedBottom;
        private Label SelectedTop;
        private Label SelectedLeft;
        private Label SelectedRight;
        private bool selected;
        /// <summary>
        /// Shows or hides all four border labels along with the flag, so the selection mark and the
        /// resize handles appear and vanish together.
        /// </summary>
        public bool Selected { get { return selected; } set { selected = value; SelectedTop.Visible = selected; SelectedBottom.Visible = selected; SelectedLeft.Visible = selected; SelectedRight.Visible = selected; } }

        public City city;

        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button StartButton;

        /// <summary>
        /// The stopwatch and countdown keep time as DateTime.UtcNow minus StartTime. On resume
        /// StartTime is moved back by ElapsedTime, so the paused interval is left out.
        /// </summary>
        TimeSpan ElapsedTime;
        TimeSpan RemainingTime;

        public TimeSpan CountdownTime;
        public TimeSpan AlarmTime;
        DateTime StartTime;

        private bool alarmOn;
        /// <summary>
        /// The property also shows or hides AlarmIcon. Writing the alarmOn field directly, as
        /// Border_MouseDown does, leaves the icon alone.
        /// </summary>
        public bool AlarmOn { get { return alarmOn; } set { alarmOn = value; AlarmIcon.Visible = value; } }

        /// <summary>
        /// The next instant, in the city's time, at which UpDate fires or ends the alarm. It is set
        /// by SetTrigger, AdvanceTrigger and the first alarm crossing in UpDate.
        /// </summary>
        public DateTime Trigger;

        /// <summary>
        /// Minutes between spoken announcements. 0 turns speaking off and also avoids a modulo by
        /// zero in UpDate.
        /// </summary>
        public int SpkInterval = 0;

        public SnoozeForm snooze;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button PauseButton;
        private System.Windows.Forms.Button LapButton;
        public System.Windows.Forms.ToolTip Tip1;
        /// <summary>
        /// Alarming marks that the alarm has fired and is sounding. Snoozing decides which question
        /// AlarmIcon_Click asks.
        /// </summary>
        public bool Alarming = false;
        public bool Snoozing = false;

        /// <summary>
        /// Filled by SetClockBounds. The Min/Max values are the screen union widened by 25 pixels
        /// on every side and are used only to limit mouse drags.
        /// </summary>
        private static Rectangle AllScreenBounds;
        private static int MaxX;
        private static int MaxY;
        private static int MinX;
        private static int MinY;

        private ContextMenu Menu1;
		private MenuItem mnShow;
		private MenuItem mnDelete;
		private MenuItem mnSetDefault;
		private MenuItem mnClone;
		private MenuItem mnNew;
		private MenuItem mnExit;
		private MenuItem mnNewTimer;
		private MenuItem mnNewClock;
		private MenuItem mnNewStopwatch;
		private MenuItem menuItem1;
		private MenuItem menuItem2;
		private MenuItem menuItem3;
		private MenuItem mnOnTop;
		private MenuItem mnTransparent;
		private MenuItem mnPaste;
		private MenuItem mnCopy;
		private MenuItem menuItem4;
		private MenuItem mnAbout;
		private MenuItem mnArrangeHorizontally;
		private MenuItem mnArrangeVertically;
		private MenuItem mnBringClocksHome;
		private MenuItem menuItem5;
		private MenuItem mnReadOrAppend;
		private MenuItem mnSaveAs;
        private MenuItem menuItem6;
        /// <summary>
        /// Holds the Graphics of the current paint event. It is valid only during OnPaint.
        /// </summary>
        private Graphics BufferGraphics;
		/// <summary>
		/// Builds a clock without a Style. It takes the first entry of the city list and uses that
		/// city's name as the caption.
		/// </summary>
		public Clock(MainForm main)
		{
			InitializeComponent();
            Main = main;
            Setup();
            city = Main.CityList.GetCity(0);
            Caption = city.Name;
		}
		/// <summary>
		/// Builds a clock and applies the whole Style through SetStyle, which also sets the mode,
		/// colours, fonts, alarm trigger and size.
		/// </summary>
		public Clock(Style style, MainForm main)
		{
			InitializeComponent();
            Main = main;
            Setup();
            SetStyle(style);
		}
        /// <summary>
        /// Creates the painted labels and the alarm icon with starting fonts and positions, which
        /// SetSize and SetStyle later replace. It must run after InitializeComponent, because it
        /// uses Tip1, and after Main is set, because the SnoozeForm takes Main.
        /// </summary>
        void Setup()
        {
            AlarmIcon = new System.Windows.Forms.Label();
            PMLabel = new SimpleLabel(this);
            DateLabel = new SimpleLabel(this);
            TimeLabel = new SimpleLabel(this);
            // 
            // PMLabel -- PM marker
            // 
            this.PMLabel.BackColor = System.Drawing.SystemColors.Desktop;
            // Starting font only. SetSize replaces it with one a third the size of TimeFont.
            this.PMLabel.Font = new System.Drawing.Font("Arial", 9.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.PMLabel.ForeColor = System.Drawing.Color.Red;
            this.PMLabel.Location = new System.Drawing.Point(235, 10);
            this.PMLabel.Size = new System.Drawing.Size(23, 14);
            this.PMLabel.Text = "PM";
            this.PMLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            //
            // AlarmIcon
            //
            this.SuspendLayout();
            this.AlarmIcon.BackColor = System.Drawing.SystemColors.Desktop;
            // The icon is a single glyph drawn in a symbol font with the symbol character set.
            // SetSize later resizes it to a third of TimeFont.
            this.AlarmIcon.Font = new System.Drawing.Font("Wingdings", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(2)));
            this.AlarmIcon.ForeColor = System.Drawing.Color.Red;
            this.AlarmIcon.Location = new System.Drawing.Point(237, 31);
            this.AlarmIcon.Size = new System.Drawing.Size(16, 14);
            this.AlarmIcon.Text = "%";
            // 
            // this.AlarmIcon.Click
            // 
            this.AlarmIcon.Click += new System.EventHandler(this.AlarmIcon_Click);
            this.AlarmIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Tip1.SetToolTip(this.AlarmIcon, "Click to disable the alarm");
            this.Controls.Add(this.AlarmIcon);
            this.ResumeLayout(false);
            // 
            // DateLabel
            // 
            this.DateLabel.BackColor = System.Drawing.SystemColors.Desktop;
            this.DateLabel.Font = new System.Drawing.Font("Times New Roman", 12.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.DateLabel.ForeColor = System.Drawing.Color.Red;
            this.DateLabel.Location = new System.Drawing.Point(7, 55);
            this.DateLabel.Size = new System.Drawing.Size(280, 24);
            // Placeholder text. It is overwritten on the first UpDate or SetSize.
            this.DateLabel.Text = "January 25, 2002";
            this.DateLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // TimeLabel
            // 
            this.TimeLabel.BackColor = System.Drawing.SystemColors.Desktop;
            this.TimeLabel.Font = new System.Drawing.Font("Arial", 36.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.TimeLabel.ForeColor = System.Drawing.Color.Red;
            this.TimeLabel.Location = new System.Drawing.Point(9, 11);
            this.TimeLabel.Size = new System.Drawing.Size(216, 40);
            this.TimeLabel.Text = "23:59:59";
            this.TimeLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // Clock
            // 
            this.Visible = false;
            // Each clock's Index is its save key in SaveData, so it has to be unique within a run.
            Index = Count;
            Count++;
            // One snooze window per clock. UpDate fills in its caption and calls Trigger on it
            // when the alarm fires.
            snooze = new SnoozeForm(Main, this);
        }
		/// <summary>
		/// Disposes the designer container, which owns Tip1 and timer1, before the base form is
		/// disposed.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Moves Trigger to the next AlarmTime that is no more than a day ahead. Example with
        /// AlarmTime 07:00: at 23:00 Trigger becomes tomorrow 07:00, 8 hours away, and stays. At
        /// 06:00 tomorrow 07:00 is 25 hours away, so it is pulled back to today 07:00.
        /// </summary>
        public void AdvanceTrigger()
        {
            Trigger = city.Today + TimeSpan.FromDays(1) + this.AlarmTime;
            TimeSpan Delta = Trigger - city.Now;
            if (Delta.Ticks > TimeSpan.FromDays(1).Ticks)
            {
                Trigger -= TimeSpan.FromDays(1);
            }
        }

        /// <summary>
        /// Refreshes the alarm-clock display and checks the alarm from the city's current time. In
        /// the timer and stopwatch modes it returns at once, because timer1_Tick owns the display
        /// there.
        /// </summary>
        public void UpDate()
        {
            if (Mode != ClockMode.AlarmClock) { return; }
            DateTime now = this.city.Now;
            TimeLabel.Text = InsertCaption(now.ToString(TimeFormat));
            if (AMPM)
            {
                if (now.Hour >= 12)
                {
                    PMLabel.Text = "PM";
                }
                else
                {
                    PMLabel.Text = "AM";
                }
                PMLabel.Visible = true;
            }
            else
            {
                PMLabel.Visible = false;
            }
            // This check keeps an empty format meaning "no date". DateTime.ToString("") would fall
            // back to the general date-and-time pattern instead.
            if (DateFormat == "")
            {
                DateLabel.Text = "";
            }
            else
            {
                DateLabel.Text = InsertCaption(now.ToString(DateFormat));
            }

            if (alarmOn)
            {
                // Delta is the time left until Trigger and goes to zero or below once Trigger has
                // passed.
                TimeSpan Delta = Trigger - now;
                if (ShowRemaining)
                {
                    // Adding the time left to the city's midnight lets a time-of-day format print
                    // it. For example, 1 h 5 min 3 s left prints "1:05:03".
                    DateLabel.Text = (city.Today + Delta).ToString("H:mm:ss");
                }
                // A crossing means one of two things. If the alarm is already sounding, this
                // crossing is the end of the sounding period: the trigger moves to the next day,
                // the sound stops and the icon tooltip is reset. Otherwise the alarm starts.
                if (Delta.Ticks <= 0)
                {
                    if (Alarming)
                    {
                        AdvanceTrigger();
                        Alarming = false;
                        Main.KillAlarm();
                        AlarmIcon.Text = "%";
                        this.Tip1.SetToolTip(AlarmIcon, "Click to disable the alarm");
                    }
                    else
                    {
                        DateLabel.Text = "Alarm!!!!";
                        this.Alarming = true;
                        // Starting the alarm moves Trigger to AlarmTime plus Main.DeltaTime. The
                        // next crossing is then the one that stops the alarm through the branch
                        // above.
                        Trigger = city.Today + AlarmTime + Main.DeltaTime;
                        Main.PlayAlarm();
                        snooze.Caption.Text = Caption;
                        snooze.Trigger();
                    }
                }
            }
            // Forces OnPaint to run, since the painted labels are not controls and do not redraw
            // themselves.
            this.Invalidate();

            // Speaks on whole multiples of SpkInterval minutes, at second 0 only. With 15 it
            // speaks at :00, :15, :30 and :45, and only if UpDate runs during that second.
            if (SpkInterval != 0 && now.Minute % SpkInterval == 0 && now.Second == 0 && !Main.VoiceDisabled) { Main.Voice.Speak(Caption + " time is " + now.ToShortTimeString(), SpFlags); }
        }

		/// <summary>
		/// Drives the countdown and the stopwatch. Time is worked out from UtcNow minus StartTime
		/// on each tick, so the tick rate affects only how often the display changes, not its
		/// accuracy.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
            this.Invalidate();
            if (this.Mode == ClockMode.CountDown)
            {
                if (Running)
                {
                    ElapsedTime = DateTime.UtcNow - StartTime;
                    RemainingTime = CountdownTime - ElapsedTime;
                    // On reaching zero the state becomes TimerAlarming. That clears Running, so
                    // later ticks skip this block and the alarm is started once.
                    if (RemainingTime.Ticks <= 0)
                    {
                        SetState(ClockState.TimerAlarming);
                        Main.PlayAlarm();
                    }
                    try
                    {
                        // The bar counts whole seconds left. A negative remaining time falls below
                        // the bar's minimum and throws, and the empty catch then skips the label
                        // update for that tick as well.
                        progressBar1.Value = (int)(RemainingTime.Ticks / TimeSpan.TicksPerSecond);
                        TimeLabel.Text = CounterFormat(RemainingTime);
                    }
                    catch { }
                }
            }
            else if (this.Mode == ClockMode.StopWatch)
            {
                // While the display is frozen the tick leaves the label as it is. StartTime is not
                // touched, so the time keeps running and shows again when the freeze is lifted.
                if (Lap) { return; }
                if (Running)
                {
                    ElapsedTime = DateTime.UtcNow - StartTime;
                }
                // When not running, this shows the last computed ElapsedTime, which SetMode sets
                // to zero.
                TimeLabel.Text = CounterFormat(ElapsedTime);
            }
		}

        /// <summary>
        /// Formats hours, minutes and seconds as two digits each, plus tenths of a second. For
        /// example, 1 h 2 min 3.456 s gives "01:02:03.4".
        /// </summary>
        private string CounterFormat(TimeSpan time)
        {
            string s;
            s = time.Hours.ToString("00") + ":" + time.Minutes.ToString("00") + ":" + time.Seconds.ToString("00") + "." + (time.Milliseconds / 100).ToString("0");
            return s;
        }

        /// <summary>
        /// Sets one button's caption (where &amp; marks the access key), its tooltip, and whether
        /// it is enabled and shown. Any unlisted Btn value falls back to StartButton.
        /// </summary>
        private void SetButton(Btn type, BtnState state, string text, string tip)
        {
            Button b;
            switch (type)
            {
                case Btn.Start:
                    b = this.StartButton;
                    break;
                case Btn.Pause:
                    b = this.PauseButton;
                    break;
                case Btn.Lap:
                    b = this.LapButton;
                    break;
                default:
                    b = this.StartButton;
                    break;
            }
            b.Text = text;
            this.Tip1.SetToolTip(b, tip);
            switch (state)
            {
                case BtnState.Enabled:
                    b.Enabled = true;
                    b.Visible = true;
                    break;
                case BtnState.Disabled:
                    b.Enabled = false;
                    b.Visible = true;
                    break;
                case BtnState.Invisible:
                    b.Enabled = false;
                    b.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// The only place that sets button captions, tooltips and the Running and Lap flags for
        /// each state. Running is true in the paused states too, because pausing is done by
        /// stopping timer1, not by clearing the flag.
        /// </summary>
        public void SetState(ClockState state)
        {
            this.State = state;
            switch (this.State)
            {
                case (ClockState.AlarmClock):
                    SetButton(Btn.Start, BtnState.Invisible, "", "");
                    SetButton(Btn.Pause, BtnState.Invisible, "", "");
                    SetButton(Btn.Lap, BtnState.Invisible, "", "");
                    break;
                case (ClockState.TimerReady):
                    SetButton(Btn.Start, BtnState.Enabled, "&Start", "Start the Timer");
                    SetButton(Btn.Pause, BtnState.Disabled, "Pa&use", "");
                    SetButton(Btn.Lap, BtnState.Invisible, "", "");
                    // Returning to Ready puts the time left back to the full countdown, refills
                    // the bar and enables Start only for a non-zero countdown.
                    RemainingTime = CountdownTime;
                    this.ProgressReset();
                    if (this.CountdownTime.Ticks == 0)
                    {
                        StartButton.Enabled = false;
                    }
                    else
                    {
                        StartButton.Enabled = true;
                    }
                    Running = false;
                    break;
                case (ClockState.TimerRunning):
                    SetButton(Btn.Start, BtnState.Enabled, "&Stop", "Stop the Timer");
                    SetButton(Btn.Pause, BtnState.Enabled, "Pa&use", "Temporarily Halt the Timer");
                    SetButton(Btn.Lap, BtnState.Invisible, "", "");
                    Running = true;
                    break;
                case (ClockState.TimerPaused):
                    SetButton(Btn.Start, BtnState.Enabled, "&Stop", "Stop the Timer");
                    SetButton(Btn.Pause, BtnState.Enabled, "R&un", "Resume Operation of the Timer");
                    SetButton(Btn.Lap, BtnState.Invisible, "", "");
                    Running = true;
                    break;
                case (ClockState.TimerAlarming):
                    SetButton(Btn.Start, BtnState.Enabled, "&Stop", "Stop the Alarm");
                    SetButton(Btn.Pause, BtnState.Disabled, "Pa&use", "");
                    SetButton(Btn.Lap, BtnState.Invisible, "", "");
                    Running = false;
                    break;
                // Ready clears Lap so a frozen display from the last run does not carry over. The
                // freeze button stays disabled until the stopwatch is started.
                case (ClockState.StopwatchReady):
                    SetButton(Btn.Start, BtnState.Enabled, "&Start", "Start the Stopwatch");
                    SetButton(Btn.Pause, BtnState.Disabled, "Pa&use", "Temporarily Halt the Stopwatch");
                    SetButton(Btn.Lap, BtnState.Disabled, "Fr&eeze", "Freeze the Display, but Keep the Time Running");
                    Running = false;
                    Lap = false;
                    break;
                case (ClockState.StopwatchRunning):
                    SetButton(Btn.Start, BtnState.Enabled, "&Stop", "Stop the Stopwatch");
                    SetButton(Btn.Pause, BtnState.Enabled, "Pa&use", "Temporarily Halt the Stopwatch");
                    SetButton(Btn.Lap, BtnState.Enabled, "Fr&eeze", "Freeze the Display, but Keep the Time Running");
                    Running = true;
                    Lap = false;
                    break;
                case (ClockState.StopwatchPaused):
                    SetButton(Btn.Start, BtnState.Enabled, "&Stop", "Stop the Stopwatch");
                    SetButton(Btn.Pause, BtnState.Enabled, "R&un", "Resume Operation of the Stopwatch");
                    SetButton(Btn.Lap, BtnState.Enabled, "Fr&eeze", "Freeze the Display, but Keep the Time Running");
                    Running = true;
                    Lap = false;
                    break;
                case (ClockState.StopwatchLapRunning):
                    SetButton(Btn.Start, BtnState.Enabled, "&Stop", "Stop the Stopwatch");
                    SetButton(Btn.Pause, BtnState.Enabled, "Pa&use", "Temporarily Suspend the Stopwatch");
                    SetButton(Btn.Lap, BtnState.Enabled, "R&esume", "Remove the Freeze and Show the Elapsed Time");
                    Running = true;
                    Lap = true;
                    break;
                case (ClockState.StopwatchLapPaused):
                    SetButton(Btn.Start, BtnState.Enabled, "&Stop", "Stop the Stopwatch");
                    SetButton(Btn.Pause, BtnState.Enabled, "R&un", "Resume Operation of the Stopwatch");
                    SetButton(Btn.Lap, BtnState.Enabled, "R&esume", "Remove the Freeze and Show the Elapsed Time");
                    Running = true;
                    Lap = true;
                    break;
            }
        }

        /// <summary>
        /// Start in a Ready state records StartTime and starts timer1. In every other state the
        /// same button acts as Stop and returns to the mode's Ready state. Any alarm sound is
        /// stopped first in all cases.
        /// </summary>
        private void StartButton_Click(object sender, System.EventArgs e)
        {
            Main.KillSound();
            switch(State)
            {
                case (ClockState.TimerReady):
                    StartTime = DateTime.UtcNow;
                    timer1.Start();
                    SetState(ClockState.TimerRunning);
                    // This runs after the state has become TimerRunning, so ProgressReset only
                    // resets the label and fills the bar. It skips the Start-button check, which
                    // applies only in TimerReady.
                    ProgressReset();
                    break;
                case (ClockState.StopwatchReady):
                    StartTime = DateTime.UtcNow;
                    timer1.Start();
                    SetState(ClockState.StopwatchRunning);
                    break;
                default:
                    if (ClockMode.CountDown == Mode)
                    {
                        SetState(ClockState.TimerReady);
                    }
                    else
                    {
                        SetState(ClockState.StopwatchReady);
                    }
                    break;
            }
        }

		/// <summary>
		/// Pausing stops timer1 and stores the elapsed time. Resuming restarts timer1 and moves
		/// StartTime back by that amount. Example: started 10:00:00 and paused 10:00:30, so 30 s
		/// are stored; resumed 10:05:00, StartTime becomes 10:04:30, and the next tick counts from
		/// 30 s.
		/// </summary>
		private void PauseButton_Click(object sender, System.EventArgs e)
		{
            Main.KillSound();
            switch (State)
            {
                case (ClockState.TimerRunning):
                    timer1.Stop();
                    ElapsedTime = DateTime.UtcNow - StartTime;
                    SetState(ClockState.TimerPaused);
                    break;
                case (ClockState.TimerPaused):
                    timer1.Start();
                    StartTime = DateTime.UtcNow - ElapsedTime;
                    // A countdown of zero cannot run, so resuming drops back to Ready.
                    if (this.CountdownTime.Ticks == 0)
                    {
                        SetState(ClockState.TimerReady);
                    }
                    else
                    {
                        SetState(ClockState.TimerRunning); 
                    }
                    break;
                case (ClockState.StopwatchRunning):
                    timer1.Stop();
                    ElapsedTime = DateTime.UtcNow - StartTime;
                    SetState(ClockState.StopwatchPaused);
                    break;
                case (ClockState.StopwatchPaused):
                    timer1.Start();
                    StartTime = DateTime.UtcNow - ElapsedTime;
                    SetState(ClockState.StopwatchRunning);
                    break;
                case (ClockState.StopwatchLapRunning):
                    timer1.Stop();
                    ElapsedTime = DateTime.UtcNow - StartTime;
                    SetState(ClockState.StopwatchLapPaused);
                    break;
                case (ClockState.StopwatchLapPaused):
                    timer1.Start();
                    StartTime = DateTime.UtcNow - ElapsedTime;
                    SetState(ClockState.StopwatchLapRunning);
                    break;
                // SetState disables or hides Pause in every other state, so this branch is reached
                // only when the state and the buttons disagree.
                default:
                    System.Windows.Forms.MessageBox.Show("Internal Error", "Time Traveler Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    break;
            }
		}

        /// <summary>
        /// Switches between the frozen and live display, keeping the running or paused half of the
        /// state. Timing values are not touched.
        /// </summary>
        private void LapButton_Click(object sender, System.EventArgs e)
        {
            Main.KillSound();
            switch (State)
            {
                case (ClockState.StopwatchRunning):
                    SetState(ClockState.StopwatchLapRunning);
                    break;
                case (ClockState.StopwatchPaused):
                    SetState(ClockState.StopwatchLapPaused);
                    break;
                case (ClockState.StopwatchLapRunning):
                    SetState(ClockState.StopwatchRunning);
                    break;
                case (ClockState.StopwatchLapPaused):
                    SetState(ClockState.StopwatchPaused);
                    break;
                default:
                    System.Windows.Forms.MessageBox.Show("Internal Error", "Time Traveler Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    break;
            }
        }

		/// <summary>
		/// Shows the full countdown in TimeSpan's default text, for example "00:05:00", and sets
		/// both the bar's maximum and its value to the whole seconds of it, so 1 min 30 s gives 90.
		/// Any failure is shown in a message box.
		/// </summary>
		public void ProgressReset()
		{
			if ( this.Mode == ClockMode.CountDown )
			{
                this.TimeLabel.Text = this.CountdownTime.ToString();
                if (this.State == ClockState.TimerReady)
                {
                    if (this.CountdownTime.Ticks <= 0)
                    {
                        StartButton.Enabled = false;
                    }
                    else
                    {
                        StartButton.Enabled = true;
                    }
                }
            }
            try { 
			    this.progressBar1.Maximum = (int)(this.CountdownTime.Ticks/TimeSpan.TicksPerSecond);
			    this.progressBar1.Value = (int)(this.CountdownTime.Ticks/TimeSpan.TicksPerSecond);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.ToString(), "Time Traveler Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

		/// <summary>
		/// Starts a possible drag and updates the selection. A Ctrl-click on a clock that is
		/// already selected only deselects it. Otherwise Main.SelectClock is told to add to the
		/// selection when Ctrl is held or this clock is already part of it, so pressing one clock
		/// of a group keeps the group for a joint drag.
		/// </summary>
		private void Clock_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
            Main.MouseDragging = false;
            Drag = true;
            StartDrag = new Point(e.X, e.Y);
            StartLoc = this.Location;

            if (Selected && ControlKeyDown) { Selected = false; return; }
            Main.SelectClock(this, ControlKeyDown || Selected); 
            // timer2 stays stopped for the length of the drag. Clock_MouseUp starts it again.
            Main.timer2.Stop();
		}

		private void Clock_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ( Drag )
			{
				// The mouse position is relative to the clock, and the clock moves with each step,
				// so the offset from the original press point is the movement since the last
				// event. It is applied as a step and limited so the selection cannot leave the
				// padded screen area.
				Point Delta = LimitedDelta(new Point(e.X - StartDrag.X, e.Y - StartDrag.Y));
                MoveAllClocks(Delta);
			}
		}

        /// <summary>
        /// Shrinks a move so the bounding box of all selected clocks stays inside the Min/Max
        /// limits. Example: box left edge at 10, MinX -25 and a requested X of -50 would reach -40,
        /// so X becomes -35.
        /// </summary>
        private Point LimitedDelta(Point Delta)
        {
            Rectangle BBox = BoundingBox();
            Point Returned = new Point(Delta.X, Delta.Y);
            if (BBox.Top + Delta.Y < MinY) { Returned.Y = MinY - BBox.Top; }
            if (BBox.Bottom + Delta.Y > MaxY) { Returned.Y = MaxY - BBox.Bottom; }
            if (BBox.Left + Delta.X < MinX) { Returned.X = MinX - BBox.Left; }
            if (BBox.Right + Delta.X > MaxX) { Returned.X = MaxX - BBox.Right; }
            return Returned;
        }

        /// <summary>
        /// Returns the smallest rectangle holding every selected clock. With none selected it is
        /// the empty rectangle at 0,0.
        /// </summary>
        private Rectangle BoundingBox()
        {
            int Right = 0;
            int Left = 0;
            int Bottom = 0;
            int Top = 0;
            bool first = true;
            foreach (Clock ck in Main.Clocks)
            {
                if (ck.Selected)
                {
                    if (first)
                    {
                        Right = ck.Right;
                        Left = ck.Left;
                        Bottom = ck.Bottom;
                        Top = ck.Top;
                        first = false;
                    }
                    else
                    {
                        if (ck.Left < Left) { Left = ck.Left; }
                        if (ck.Right > Right) { Right = ck.Right; }
                        if (ck.Top < Top) { Top = ck.Top; }
                        if (ck.Bottom > Bottom) { Bottom = ck.Bottom; }
                    }
                }
            }
            return new Rectangle(Left, Top, Right - Left, Bottom - Top);
        }

        /// <summary>
        /// Moves every selected clock in Main.Clocks by the same offset. This clock moves only if
        /// it is selected itself.
        /// </summary>
        private void MoveAllClocks(Point Delta)
        {
            foreach (Clock ck in Main.Clocks)
            {
                if (ck.Selected)
                {
                    ck.Location = new Point(ck.Location.X + Delta.X, ck.Location.Y + Delta.Y);
                }
            }
        }

        /// <summary>
        /// Ends a move and starts timer2 again.
        /// </summary>
        private void Clock_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Drag = false;
            Main.timer2.Start();
            if (Main.Exiting) return;   // under Mono a clock's menu Exit comes before this MouseUp
            Main.registration.CheckExpiration();
		}

        /// <summary>
        /// Starts a resize from one of the four border handles. It records the start size, keeps
        /// the alarm and AM/PM settings, and hides the icon and all painted text so nothing is
        /// redrawn while the window changes size.
        /// </summary>
        private void Border_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            BorderDrag = true;
            StartDrag = new Point(e.X, e.Y);
            StartSize = this.Size;
            FloatSize = new SizeF(Size.Width, Size.Height);
            Main.timer2.Stop();
            // save my alarm state and turn it off while resizing
            alarmOn = AlarmIcon.Visible;
            IsPMOn = AMPM;
            AlarmIcon.Visible = false;
            PMLabel.Visible = false;
            AMPM = false;
            // lose some overhead by not having to redraw
            TimeLabel.Visible = false;
            DateLabel.Visible = false;
        }

        /// <summary>
        /// Each move scales the window by the mouse offset from the handle as a share of the
        /// current size, keeping the aspect ratio. Example: 200 px wide, right handle dragged 20 px
        /// gives 1.1, so 220 px wide and 10% taller. For the left and top handles the scale is
        /// inverted and the window is also moved by the offset, so the opposite edge stays put.
        /// </summary>
        private void Border_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if ( BorderDrag )
            {
                float DeltaScale;
                Label DragHandle = (Label)sender;
                Point NewLoc = this.Location;
                SizeF NewSize;
                if (DragHandle == SelectedRight)
                {
                    DeltaScale = 1 + (float)e.X / Size.Width;
                }
                else if (DragHandle == SelectedBottom)
                {
                    DeltaScale = 1 + (float)e.Y / Size.Height;
                }
                else if (DragHandle == SelectedLeft)
                {
                    DeltaScale = 1 - (float)e.X / Size.Width;
                    NewLoc = new Point(Location.X + e.X, this.Location.Y);
                }
                else if (DragHandle == SelectedTop)
                {
                    DeltaScale = 1 - (float)e.Y / Size.Height;
                    NewLoc = new Point(Location.X, this.Location.Y + e.Y);
                }
                else { return; }

                NewSize = new SizeF(FloatSize.Width * DeltaScale, FloatSize.Height * DeltaScale);
                // Rejects a step that would make the clock wider than 80% of the combined screens
                // or narrower than 25 px, leaving size and location as they were.
                if (NewSize.Width > AllScreenBounds.Width*.8 || NewSize.Width < 25) { return; }
                Size = new Size((int)NewSize.Width, (int)NewSize.Height);
                FloatSize = NewSize;
                Location = NewLoc;
            }
        }

        /// <summary>
        /// Scales both fonts by the total width change of the resize and lays the clock out again
        /// through SetFonts. Example: 200 px to 300 px makes a 36 pt time font 54 pt. The date,
        /// icon and AM/PM come back only in alarm-clock mode, because the other modes keep them
        /// hidden.
        /// </summary>
        private void Border_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            BorderDrag = false;
            float Scale = FloatSize.Width / StartSize.Width;
            float newsizeDate = DateFont.Size * Scale;
            float newsizeTime = TimeFont.Size * Scale;
            DateFont = new Font(DateFont.FontFamily, newsizeDate, DateFont.Style);
            TimeFont = new Font(TimeFont.FontFamily, newsizeTime, TimeFont.Style);
            SetFonts();
            TimeLabel.Visible = true;
            if (Mode == ClockMode.AlarmClock)
            {
                DateLabel.Visible = true;
                AlarmIcon.Visible = alarmOn;
                AMPM = IsPMOn;
            }
            Main.timer2.Start();

             
        }

        /// <summary>
        /// When true, SetSize does nothing. SetStyle uses this so the many settings it changes
        /// cause one layout at the end instead of one per change.
        /// </summary>
        public bool SkipSetSize = false;
        /// <summary>
        /// Sizes the window and places its parts for the current mode and fonts. It measures with
        /// fixed sample text so the size does not change from second to second, then puts the real
        /// text back.
        /// </summary>
        public void SetSize()
        {
            if (SkipSetSize) { return; }
            int w;
            int h;
            string TimeText = TimeLabel.Text;
            string DateText = DateLabel.Text;
            if ( Mode == ClockMode.CountDown )
            {
                // "00:00:00.0" is the text CounterFormat produces, so its width is what the
                // counter needs. The window is as wide as the larger of that width and the button
                // row plus three border widths.
                TimeLabel.Text = "00:00:00.0";
                int TimeWidth = TimeLabel.PreferredWidth;
                int TimeHeight = TimeLabel.PreferredHeight;
                int border = this.StartButton.Location.X;
                int width2 = this.LapButton.Location.X + this.LapButton.Width + 3 * border;
                if ( TimeWidth < width2 ) { w = width2; } else { w = TimeWidth; }
                h = TimeHeight + this.progressBar1.Height + this.StartButton.Height + 3 * border;
                this.Size = new System.Drawing.Size(w, h);
                this.TimeLabel.Size = new System.Drawing.Size(TimeWidth, TimeHeight);
                TimeLabel.Text = TimeText;
            }
            else if (Mode == ClockMode.StopWatch)
            {
                TimeLabel.Text = "00:00:00.0";
                int TimeWidth = TimeLabel.PreferredWidth;
                int TimeHeight = TimeLabel.PreferredHeight;
                int border = this.StartButton.Location.X;
                int width2 = this.LapButton.Location.X + this.LapButton.Width + 3 * border;
                if (TimeWidth < width2) { w = width2; } else { w = TimeWidth; }
                h = TimeHeight + this.StartButton.Height + 3 * border;
                this.Size = new System.Drawing.Size(w, h);
                this.TimeLabel.Size = new System.Drawing.Size(TimeWidth, TimeHeight);
                TimeLabel.Text = TimeText;
            }
            else if ( Mode == ClockMode.AlarmClock )
            {
                // The AM/PM text and the alarm glyph are sized to a third of the time font and
                // follow its shadow settings.
                this.PMLabel.Font = new Font(TimeFont.Name, TimeFont.Size / 3, TimeFont.Style);
                AlarmIcon.Font = new Font(AlarmIcon.Font.Name, TimeFont.Size / 3, AlarmIcon.Font.Style);
                PMLabel.Offset = TimeLabel.Offset;
                PMLabel.DropShadow = TimeLabel.DropShadow;
                // A fixed instant is used for measuring, so the layout depends only on the formats
                // and fonts and not on the current time.
                DateTime now = new DateTime(2002, 9, 25, 22, 36, 59);
                try
                {
                    if (TimeFormat == "") { TimeFormat = "t"; }
                    TimeLabel.Text = InsertCaption(now.ToString(TimeFormat));
                }
                catch 
                {
                    string oldFormat = TimeFormat;
                    TimeFormat = "t";
                    TimeLabel.Text = InsertCaption(now.ToString(TimeFormat));
                    MessageBox.Show("Bad Time Format [" + oldFormat + "]", "Time Traveler Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                TimeLabel.Size = new System.Drawing.Size(TimeLabel.PreferredWidth, TimeLabel.PreferredHeight);
                PMLabel.Size = new System.Drawing.Size(PMLabel.PreferredWidth, PMLabel.PreferredHeight);
                AlarmIcon.Size = new System.Drawing.Size(AlarmIcon.PreferredWidth, AlarmIcon.PreferredHeight);
                try 
                {
                    if (ShowRemaining && this.alarmOn)
                    {
                        DateLabel.Text = now.ToString("H:mm:ss");
                    }
                    else
                    {
                        DateLabel.Text = InsertCaption(now.ToString(DateFormat)); 
                    }
                }
                catch 
                {
                    DateLabel.Text = "";
                    string oldFormat = DateFormat;
                    DateFormat = "";
                    MessageBox.Show("Bad Date Format [" + oldFormat + "]", "Time Traveler Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                int DateHeight;
                int DateWidth;
                // With no date line the date takes no height, and its width counts only the two
                // side borders.
                if (DateFormat == "") { DateHeight = 0; DateWidth = 2 * SelectedRight.Width; }
                else { DateHeight = DateLabel.PreferredHeight; DateWidth = DateLabel.PreferredWidth + 2 * SelectedRight.Width; }
                DateLabel.Size = new System.Drawing.Size(DateWidth, DateHeight);

                int TimeHeight = TimeLabel.PreferredHeight;

                // The AM/PM marker sits a ninth of the time height below the top border and is
                // pulled left by a sixth of it to overlap the end of the time text. The whole
                // height is then cut by a tenth, and the date moves up by the same amount.
                // Example: time 54 px, date 20 px, borders 2 px gives h = 78, vShift -7, final
                // height 71.
                int PMTop = this.SelectedTop.Height + TimeHeight / 9;
                int PMOverlap = -(TimeHeight / 6);
                h = TimeHeight + DateHeight + (2 * SelectedTop.Height);

                int vShift = -(h / 10);
                h = h + vShift;

                int TotalWidth = TimeLabel.PreferredWidth + PMLabel.Width + PMOverlap + 2 * SelectedRight.Width;
                int difference = (TotalWidth - DateWidth) / 2;
                int TimeLeft, DateLeft;
                // Centres the narrower line. Example: total 200 and date 160 gives difference 20,
                // so the date starts at 22 and the time at 2. If the date is wider, difference is
                // negative and the time is moved right instead.
                if (TotalWidth > DateWidth) { w = TotalWidth; TimeLeft = SelectedLeft.Width; DateLeft = difference + SelectedLeft.Width; }
                else { w = DateWidth; TimeLeft = SelectedLeft.Width - difference; DateLeft = SelectedLeft.Width; }


                this.Size = new System.Drawing.Size(w, h);
                TimeLabel.Text = TimeText;
                DateLabel.Text = DateText;

                TimeLabel.Location = new System.Drawing.Point(TimeLeft, this.SelectedTop.Height);
                DateLabel.Location = new System.Drawing.Point(DateLeft, this.SelectedTop.Height + this.TimeLabel.Height + vShift);

                PMLabel.Location = new System.Drawing.Point(TimeLeft + TimeLabel.Width + PMOverlap, PMTop);
                AlarmIcon.Location = new System.Drawing.Point(TimeLeft + TimeLabel.Width, PMLabel.Height + PMTop);

            }
            // The offsets 10, 5 and 25 match the designer layout: in the 278×138 client the
            // buttons sit at 138-10-23 = 105 and the bar is 278-25 = 253 wide.
            if (Mode != ClockMode.AlarmClock && MainForm.OnMono)
            {   // Mono does not move hidden anchored controls as the clock resizes: put them where the designer's anchors do
                foreach (Control button in new Control[] { StartButton, PauseButton, LapButton }) { button.Top = ClientSize.Height - 10 - button.Height; }
                progressBar1.SetBounds(11, StartButton.Top - 5 - progressBar1.Height, ClientSize.Width - 25, progressBar1.Height);
            }
            this.Invalidate();
        }
    
		/// <summary>
		/// Builds the designer parts: the four 2 px docked border handles wired to the Border_*
		/// resize handlers, the progress bar wired to the clock's own drag handlers so dragging on
		/// it moves the clock, the three buttons, timer1 and the context menu. All three New items
		/// share mnNewClock_Click, which tells them apart by sender.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.SelectedBottom = new System.Windows.Forms.Label();
            this.SelectedTop = new System.Windows.Forms.Label();
            this.SelectedLeft = new System.Windows.Forms.Label();
            this.SelectedRight = new System.Windows.Forms.Label();
            this.Tip1 = new System.Windows.Forms.ToolTip(this.components);
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.StartButton = new System.Windows.Forms.Button();
            this.PauseButton = new System.Windows.Forms.Button();
            this.LapButton = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.Menu1 = new System.Windows.Forms.ContextMenu();
            this.mnShow = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.mnNew = new System.Windows.Forms.MenuItem();
            this.mnNewTimer = new System.Windows.Forms.MenuItem();
            this.mnNewClock = new System.Windows.Forms.MenuItem();
            this.mnNewStopwatch = new System.Windows.Forms.MenuItem();
            this.mnReadOrAppend = new System.Windows.Forms.MenuItem();
            this.mnSaveAs = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mnArrangeHorizontally = new System.Windows.Forms.MenuItem();
            this.mnArrangeVertically = new System.Windows.Forms.MenuItem();
            this.mnBringClocksHome = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.mnClone = new System.Windows.Forms.MenuItem();
            this.mnSetDefault = new System.Windows.Forms.MenuItem();
            this.mnTransparent = new System.Windows.Forms.MenuItem();
            this.mnOnTop = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.mnCopy = new System.Windows.Forms.MenuItem();
            this.mnPaste = new System.Windows.Forms.MenuItem();
            this.mnDelete = new System.Windows.Forms.MenuItem();
            this.mnExit = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.mnAbout = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // SelectedBottom
            // 
            this.SelectedBottom.BackColor = System.Drawing.SystemColors.Control;
            this.SelectedBottom.Cursor = System.Windows.Forms.Cursors.SizeNS;
            this.SelectedBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.SelectedBottom.Location = new System.Drawing.Point(0, 136);
            this.SelectedBottom.Name = "SelectedBottom";
            this.SelectedBottom.Size = new System.Drawing.Size(278, 2);
            this.SelectedBottom.TabIndex = 27;
            this.Tip1.SetToolTip(this.SelectedBottom, "Drag to resize display");
            this.SelectedBottom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Border_MouseDown);
            this.SelectedBottom.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Border_MouseMove);
            this.SelectedBottom.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Border_MouseUp);
            // 
            // SelectedTop
            // 
            this.SelectedTop.BackColor = System.Drawing.SystemColors.Control;
            this.SelectedTop.Cursor = System.Windows.Forms.Cursors.SizeNS;
            this.SelectedTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.SelectedTop.Location = new System.Drawing.Point(0, 0);
            this.SelectedTop.Name = "SelectedTop";
            this.SelectedTop.Size = new System.Drawing.Size(278, 2);
            this.SelectedTop.TabIndex = 5;
            this.Tip1.SetToolTip(this.SelectedTop, "Drag to resize display");
            this.SelectedTop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Border_MouseDown);
            this.SelectedTop.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Border_MouseMove);
            this.SelectedTop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Border_MouseUp);
            // 
            // SelectedLeft
            // 
            this.SelectedLeft.BackColor = System.Drawing.SystemColors.Control;
            this.SelectedLeft.Cursor = System.Windows.Forms.Cursors.SizeWE;
            this.SelectedLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.SelectedLeft.Location = new System.Drawing.Point(0, 2);
            this.SelectedLeft.Name = "SelectedLeft";
            this.SelectedLeft.Size = new System.Drawing.Size(2, 134);
            this.SelectedLeft.TabIndex = 4;
            this.Tip1.SetToolTip(this.SelectedLeft, "Drag to resize display");
            this.SelectedLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Border_MouseDown);
            this.SelectedLeft.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Border_MouseMove);
            this.SelectedLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Border_MouseUp);
            // 
            // SelectedRight
            // 
            this.SelectedRight.BackColor = System.Drawing.SystemColors.Control;
            this.SelectedRight.Cursor = System.Windows.Forms.Cursors.SizeWE;
            this.SelectedRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.SelectedRight.Location = new System.Drawing.Point(276, 2);
            this.SelectedRight.Name = "SelectedRight";
            this.SelectedRight.Size = new System.Drawing.Size(2, 134);
            this.SelectedRight.TabIndex = 30;
            this.Tip1.SetToolTip(this.SelectedRight, "Drag to resize display");
            this.SelectedRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Border_MouseDown);
            this.SelectedRight.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Border_MouseMove);
            this.SelectedRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Border_MouseUp);
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(11, 84);
            this.progressBar1.Maximum = 1;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(253, 16);
            this.progressBar1.Step = 60;
            this.progressBar1.TabIndex = 3;
            this.Tip1.SetToolTip(this.progressBar1, "Time remaining");
            this.progressBar1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Clock_MouseDown);
            this.progressBar1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Clock_MouseMove);
            this.progressBar1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Clock_MouseUp);
            // 
            // StartButton
            // 
            this.StartButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.StartButton.BackColor = System.Drawing.SystemColors.Control;
            this.StartButton.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.StartButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.StartButton.Location = new System.Drawing.Point(10, 105);
            this.StartButton.Name = "StartButton";
            this.StartButton.Size = new System.Drawing.Size(60, 23);
            this.StartButton.TabIndex = 0;
            this.StartButton.Text = "&Start";
            this.Tip1.SetToolTip(this.StartButton, "Start the timer");
            this.StartButton.UseVisualStyleBackColor = false;
            this.StartButton.Click += new System.EventHandler(this.StartButton_Click);
            // 
            // PauseButton
            // 
            this.PauseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PauseButton.BackColor = System.Drawing.SystemColors.Control;
            this.PauseButton.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.PauseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.PauseButton.Location = new System.Drawing.Point(73, 105);
            this.PauseButton.Name = "PauseButton";
            this.PauseButton.Size = new System.Drawing.Size(60, 23);
            this.PauseButton.TabIndex = 1;
            this.PauseButton.Text = "&Pause";
            this.Tip1.SetToolTip(this.PauseButton, "Stop the timer");
            this.PauseButton.UseVisualStyleBackColor = false;
            this.PauseButton.Click += new System.EventHandler(this.PauseButton_Click);
            // 
            // LapButton
            // 
            this.LapButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LapButton.BackColor = System.Drawing.SystemColors.Control;
            this.LapButton.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.LapButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.LapButton.Location = new System.Drawing.Point(136, 105);
            this.LapButton.Name = "LapButton";
            this.LapButton.Size = new System.Drawing.Size(60, 23);
            this.LapButton.TabIndex = 2;
            this.LapButton.Text = "&Lap";
            this.Tip1.SetToolTip(this.LapButton, "Stop the timer");
            this.LapButton.UseVisualStyleBackColor = false;
            this.LapButton.Click += new System.EventHandler(this.LapButton_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Menu1
            // 
            this.Menu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnShow,
            this.menuItem6,
            this.mnNew,
            this.mnReadOrAppend,
            this.mnSaveAs,
            this.menuItem2,
            this.mnArrangeHorizontally,
            this.mnArrangeVertically,
            this.mnBringClocksHome,
            this.menuItem5,
            this.mnClone,
            this.mnSetDefault,
            this.mnTransparent,
            this.mnOnTop,
            this.menuItem1,
            this.menuItem3,
            this.mnCopy,
            this.mnPaste,
            this.mnDelete,
            this.mnExit,
            this.menuItem4,
            this.mnAbout});
            this.Menu1.Popup += new System.EventHandler(this.Menu1_Popup);
            // 
            // mnShow
            // 
            this.mnShow.Index = 0;
            this.mnShow.Text = "&Show Controls ...";
            this.mnShow.Click += new System.EventHandler(this.mnShow_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 1;
            this.menuItem6.Text = "-";
            // 
            // mnNew
            // 
            this.mnNew.Index = 2;
            this.mnNew.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnNewTimer,
            this.mnNewClock,
            this.mnNewStopwatch});
            this.mnNew.Text = "&New Clock";
            // 
            // mnNewTimer
            // 
            this.mnNewTimer.Index = 0;
            this.mnNewTimer.Text = "&Timer";
            this.mnNewTimer.Click += new System.EventHandler(this.mnNewClock_Click);
            // 
            // mnNewClock
            // 
            this.mnNewClock.Index = 1;
            this.mnNewClock.Text = "&Clock";
            this.mnNewClock.Click += new System.EventHandler(this.mnNewClock_Click);
            // 
            // mnNewStopwatch
            // 
            this.mnNewStopwatch.Index = 2;
            this.mnNewStopwatch.Text = "&Stopwatch";
            this.mnNewStopwatch.Click += new System.EventHandler(this.mnNewClock_Click);
            // 
            // mnReadOrAppend
            // 
            this.mnReadOrAppend.Index = 3;
            this.mnReadOrAppend.Text = "&Read or Append Clocks ...";
            this.mnReadOrAppend.Click += new System.EventHandler(this.mnReadOrAppend_Click);
            // 
            // mnSaveAs
            // 
            this.mnSaveAs.Index = 4;
            this.mnSaveAs.Text = "Save Clocks &As ...";
            this.mnSaveAs.Click += new System.EventHandler(this.mnSaveAs_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 5;
            this.menuItem2.Text = "-";
            // 
            // mnArrangeHorizontally
            // 
            this.mnArrangeHorizontally.Index = 6;
            this.mnArrangeHorizontally.Text = "Arrange &Horizontally";
            this.mnArrangeHorizontally.Click += new System.EventHandler(this.mnArrangeHorizontally_Click);
            // 
            // mnArrangeVertically
            // 
            this.mnArrangeVertically.Index = 7;
            this.mnArrangeVertically.Text = "Arrange &Vertically";
            this.mnArrangeVertically.Click += new System.EventHandler(this.mnArrangeVertically_Click);
            // 
            // mnBringClocksHome
            // 
            this.mnBringClocksHome.Index = 8;
            this.mnBringClocksHome.Text = "&Bring Lost Clocks Home";
            this.mnBringClocksHome.Click += new System.EventHandler(this.mnBringClocksHome_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 9;
            this.menuItem5.Text = "-";
            // 
            // mnClone
            // 
            this.mnClone.Index = 10;
            this.mnClone.Text = "D&uplicate This Clock";
            this.mnClone.Click += new System.EventHandler(this.mnClone_Click);
            // 
            // mnSetDefault
            // 
            this.mnSetDefault.Index = 11;
            this.mnSetDefault.Text = "&Set as Default Clock";
            this.mnSetDefault.Click += new System.EventHandler(this.mnSetDefault_Click);
            // 
            // mnTransparent
            // 
            this.mnTransparent.Index = 12;
            this.mnTransparent.Text = "&Transparent";
            this.mnTransparent.Click += new System.EventHandler(this.mnTransparent_Click);
            // 
            // mnOnTop
            // 
            this.mnOnTop.Index = 13;
            this.mnOnTop.Text = "&Always On Top";
            this.mnOnTop.Click += new System.EventHandler(this.mnOnTop_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 14;
            this.menuItem1.Text = "&Change City ...";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 15;
            this.menuItem3.Text = "-";
            // 
            // mnCopy
            // 
            this.mnCopy.Index = 16;
            this.mnCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            this.mnCopy.Text = "&Copy Clock Style";
            this.mnCopy.Click += new System.EventHandler(this.mnCopy_Click);
            // 
            // mnPaste
            // 
            this.mnPaste.Index = 17;
            this.mnPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            this.mnPaste.Text = "&Paste Clock Style";
            this.mnPaste.Click += new System.EventHandler(this.mnPaste_Click);
            // 
            // mnDelete
            // 
            this.mnDelete.Index = 18;
            this.mnDelete.Shortcut = System.Windows.Forms.Shortcut.Del;
            this.mnDelete.Text = "&Delete This Clock";
            this.mnDelete.Click += new System.EventHandler(this.mnDelete_Click);
            // 
            // mnExit
            // 
            this.mnExit.Index = 19;
            this.mnExit.Text = "&Exit TimeTraveler";
            this.mnExit.Click += new System.EventHandler(this.mnExit_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 20;
            this.menuItem4.Text = "-";
            // 
            // mnAbout
            // 
            this.mnAbout.Index = 21;
            this.mnAbout.Text = "&About TimeTraveler ...";
            this.mnAbout.Click += new System.EventHandler(this.mnAbout_Click);
            // 
            // Clock
            // 
            this.BackColor = System.Drawing.SystemColors.Desktop;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(278, 138);
            this.ContextMenu = this.Menu1;
            this.Controls.Add(this.LapButton);
            this.Controls.Add(this.PauseButton);
            this.Controls.Add(this.StartButton);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.SelectedRight);
            this.Controls.Add(this.SelectedLeft);
            this.Controls.Add(this.SelectedTop);
            this.Controls.Add(this.SelectedBottom);
            this.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "Clock";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tip1.SetToolTip(this, "Click to drag, double click for options");
            this.TransparencyKey = System.Drawing.SystemColors.Desktop;
            this.Load += new System.EventHandler(this.Clock_Load);
            this.DoubleClick += new System.EventHandler(this.Clock_DoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Clock_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Clock_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Clock_MouseUp);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// A double-click toggles the main window through Main.SelectAndToggleHide and brings it to
        /// the front.
        /// </summary>
        private void Clock_DoubleClick(object sender, EventArgs e)
        {
            Main.SelectAndToggleHide(this);
            Main.BringToFront();
        }


        /// <summary>
        /// Making the background colour the transparency key turns every background pixel
        /// see-through, so only text and controls in other colours show. The key has to be set
        /// again whenever BackColor changes, which is why SetColors calls this.
        /// </summary>
        public void SetTransparent(bool transparent)
        {
            if (transparent)
            {
                IsTransparent = true;
                this.TransparencyKey = this.BackColor;
            }
            else
            {
                IsTransparent = false;
                this.TransparencyKey = Color.Empty;
            }
        }

        /// <summary>
        /// Applies the three style colours to the form and every label: the time colour also goes
        /// to the AM/PM text and the alarm glyph. It then reapplies transparency for the new
        /// background.
        /// </summary>
        public void SetColors()
        {
            this.BackColor = this.TheBackColor;
            this.TimeLabel.BackColor = this.TheBackColor;
            DateLabel.BackColor = this.TheBackColor;
            PMLabel.BackColor = this.TheBackColor;
            AlarmIcon.BackColor = this.TheBackColor;
            AlarmIcon.ForeColor = this.TheTimeColor;
            DateLabel.ForeColor = this.TheDateColor;
            PMLabel.ForeColor = this.TheTimeColor;
            TimeLabel.ForeColor = this.TheTimeColor;
            SetTransparent(IsTransparent);
        }

        /// <summary>
        /// Hands the style fonts to the painted labels and lays the clock out again, unless
        /// SkipSetSize is set.
        /// </summary>
        public void SetFonts()
        {
            this.TimeLabel.Font = this.TimeFont;
            this.DateLabel.Font = this.DateFont;
            SetSize();
        }

        public void SaveData() { SaveData(""); }
        /// <summary>
        /// Saves this clock's current Style under its Index, in the named collection or under "" by
        /// default.
        /// </summary>
        public void SaveData(string ClockCollection) { this.GetStyle().SaveData(ClockCollection, this.Index.ToString()); }

        /// <summary>
        /// Loads a Style by name through Style.ReadData and applies all of it with SetStyle.
        /// </summary>
        public void ReadData(string Name) { this.SetStyle(Style.ReadData(Name)); }
        public void ReadData(string ClockCollection, string ClockName) { this.SetStyle(Style.ReadData(ClockCollection, ClockName)); }

        /// <summary>
        /// Replaces each backslash-c pair in already formatted text with Caption.
        /// </summary>
        string InsertCaption(string text) { return text.Replace(@"\c", Caption); }

        /// <summary>
        /// Builds the countdown from three numeric strings. int.Parse throws on text that is not a
        /// number. Example: "1", "30", "0" gives 1:30:00 and a bar maximum of 5400.
        /// </summary>
        public void SetCountdownTime(string Hour, string Minute, string Second)
        {
            CountdownTime = new TimeSpan(int.Parse(Hour), int.Parse(Minute), int.Parse(Second));
            RemainingTime = CountdownTime;
            ProgressReset();
        }

        /// <summary>
        /// Lays out the current mode again through SetMode(mode) and then sets that mode's starting
        /// state once more.
        /// </summary>
        public void SetMode()
        {
            SetMode(this.Mode);
            switch (this.Mode)
            {
                case (ClockMode.AlarmClock):
                    SetState(ClockState.AlarmClock);
                    break;
                case (ClockMode.CountDown):
                    SetState(ClockState.TimerReady);
                    break;
                case (ClockMode.StopWatch):
                    SetState(ClockState.StopwatchReady);
                    break;
            }
        }

        /// <summary>
        /// Applies every field of a Style. AlarmOn is set before Mode because SetMode reads alarmOn
        /// for the icon, and IsOpaque before OpacityValue because the opacity setter reads it. An
        /// unknown city falls back to the first city in the list, and the fallback name is written
        /// back into the given style.
        /// </summary>
        public void SetStyle(Style style)
        {
            SkipSetSize = true;
            this.AlarmOn = style.AlarmOn;
            this.AMPM = style.AMPM;
            this.ShowRemaining = style.ShowRemaining;
            this.OnTop = style.OnTop;
            this.Transparent = style.Transparent;
            this.IsOpaque = style.IsOpaque;
            this.Mode = style.Mode;
            this.Location = style.Location;
            this.OpacityValue = style.OpacityValue;
            this.TheBackColor = style.BackColor;
            this.TheTimeColor = style.ForeColor;
            this.TheDateColor = style.DateColor;
            this.DateFont = style.DateFont;
            this.TimeFont = style.TimeFont;
            this.DateLabel.DropShadow = style.DateShadow;
            this.DateLabel.Offset = style.DateShadowOffset;
            this.TimeLabel.DropShadow = style.TimeShadow;
            this.TimeLabel.Offset = style.TimeShadowOffset;
            City NewCity = this.Main.CityList.FindCity(style.CityName);
            if (NewCity != null) { this.city = NewCity; }
            else
            {
                MessageBox.Show("Couldn't find the city named " + style.CityName + ".\nUsing the Local System Time", "Time Traveler Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.city = this.Main.CityList.GetCity(0);
                style.CityName = this.city.Name;
            }
            this.DateFormat = style.DateFormat;
            this.TimeFormat = style.TimeFormat;
            this.Caption = style.Caption;
            this.AlarmTime = style.AlarmTime;
            this.CountdownTime = style.CountdownTime;
            this.SpkInterval = style.VoiceInterval;

            // All four calls need the fields set above: SetTrigger needs city and AlarmTime, and
            // SetMode and SetFonts skip layout until SkipSetSize is cleared for the one SetSize
            // that follows.
            SetMode();
            SetColors();
            SetFonts();
            SetTrigger();
            SkipSetSize = false;
            SetSize();
        }

        /// <summary>
        /// Builds a Style from the current settings, the mirror of SetStyle, including the city's
        /// name and the label shadow settings. The fonts are passed as references to the same Font
        /// objects.
        /// </summary>
        public Style GetStyle()
        {
            Style style = new Style();
            style.AlarmOn = this.AlarmOn;
            style.AMPM = this.AMPM;
            style.ShowRemaining = this.ShowRemaining;
            style.OnTop = this.OnTop;
            style.Transparent = this.Transparent;
            style.IsOpaque = this.IsOpaque;
            style.Mode = this.Mode;
            style.Location = this.Location;
            style.OpacityValue = this.OpacityValue;
            style.BackColor = this.TheBackColor;
            style.ForeColor = this.TheTimeColor;
            style.DateColor = this.TheDateColor;
            style.DateFont = this.DateFont;
            style.TimeFont = this.TimeFont;
            style.CityName = this.city.Name;
            style.DateFormat = this.DateFormat;
            style.TimeFormat = this.TimeFormat;
            style.Caption = this.Caption;
            style.AlarmTime = this.AlarmTime;
            style.CountdownTime = this.CountdownTime;
            style.VoiceInterval = this.SpkInterval;
            style.DateShadow = this.DateLabel.DropShadow;
            style.DateShadowOffset = this.DateLabel.Offset;
            style.TimeShadow = this.TimeLabel.DropShadow;
            style.TimeShadowOffset = this.TimeLabel.Offset;
            return style;
        }

        /// <summary>
        /// Switches mode and resets the run: Running off, elapsed time zero, the mode's Ready
        /// state, the right parts shown or hidden, and a new layout. In countdown mode the label
        /// shows the full countdown time.
        /// </summary>
        public void SetMode(ClockMode mode)
        {
            Running = false;
            this.Mode = mode;
            ElapsedTime = TimeSpan.Zero;
            if (this.Mode == ClockMode.CountDown)
            {
                SetState(ClockState.TimerReady);
                this.DateLabel.Visible = false;
                this.PMLabel.Visible = false;
                AlarmIcon.Visible = false;
                this.progressBar1.Visible = true;
                RemainingTime = CountdownTime;
                string countdowntime = RemainingTime.ToString();
                TimeLabel.Text = countdowntime;
            }
            else if (this.Mode == ClockMode.AlarmClock)
            {
                SetState(ClockState.AlarmClock);
                this.PMLabel.Visible = false;
                AlarmIcon.Visible = alarmOn;
                this.progressBar1.Visible = false;
                this.DateLabel.Visible = true;
            }
            else if (this.Mode == ClockMode.StopWatch)
            {
                SetState(ClockState.StopwatchReady);
                this.DateLabel.Visible = false;
                this.PMLabel.Visible = false;
                AlarmIcon.Visible = false;
                this.progressBar1.Visible = false;
                TimeLabel.Text = "00:00:00.00";
            }
            SetSize();
        }

        /// <summary>
        /// Sets Trigger to AlarmTime today, or tomorrow if that moment has already passed in the
        /// city. Example with 07:00: at 08:00 it becomes tomorrow 07:00, and at exactly 07:00 it
        /// stays today, so the next UpDate fires.
        /// </summary>
        public void SetTrigger()
        {
            Trigger = city.Today + AlarmTime;
            if ((city.Now - Trigger).Ticks > 0) { Trigger = Trigger.Add(TimeSpan.FromDays(1)); }
        }

        /// <summary>
        /// KeyPreview is on, so the clock sees keys first. Ctrl plus an arrow moves the selection 1
        /// px and a plain arrow moves it 5 px. Page Up/Down and Home/End push the selection's
        /// bounding box to the edge of the screen union. Delete removes the selected clocks and Tab
        /// selects the next one. These moves are not limited by LimitedDelta.
        /// </summary>
        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            const int Right = (int)Keys.Right;
            const int Down = (int)Keys.Down;
            const int Left = (int)Keys.Left;
            const int Up = (int)Keys.Up;
            const int PageDown = (int)Keys.PageDown;
            const int PageUp = (int)Keys.PageUp;
            const int Home = (int)Keys.Home;
            const int End = (int)Keys.End;
            const int Delete = (int)Keys.Delete;
            const int ArrowOffset = 5;
            const int Tab = (int)Keys.Tab;
            // These locals hide the padded static limits, so the edge jumps use the real screen
            // edges without the 25 px margin.
            int MinX = AllScreenBounds.Left;
            int MinY = AllScreenBounds.Top;
            int MaxX = AllScreenBounds.Right;
            int MaxY = AllScreenBounds.Bottom;
            e.Handled = true;
            if (e.Control)
            {
                switch (e.KeyValue)
                {
                    case (Right):
                        MoveAllClocks(new Point(1, 0));
                        break;
                    case (Down):
                        MoveAllClocks(new Point(0, 1));
                        break;
                    case (Left):
                        MoveAllClocks(new Point(-1, 0));
                        break;
                    case (Up):
                        MoveAllClocks(new Point(0, -1));
                        break;
                    default:
                        // Marking the key unhandled lets keys with no meaning here go on to normal
                        // processing.
                        e.Handled = false;
                        break;
                }
            }
            else
            {
                Rectangle BBox = BoundingBox();
                switch (e.KeyValue)
                {
                    case (Right):
                        MoveAllClocks(new Point(ArrowOffset, 0));
                        break;
                    case (Down):
                        MoveAllClocks(new Point(0, ArrowOffset));
                        break;
                    case (Left):
                        MoveAllClocks(new Point(-ArrowOffset, 0));
                        break;
                    case (Up):
                        MoveAllClocks(new Point(0, -ArrowOffset));
                        break;
                    case (PageUp):
                        MoveAllClocks(new Point(0, MinY - BBox.Top));
                        break;
                    case (PageDown):
                        MoveAllClocks(new Point(0, MaxY - BBox.Bottom));
                        break;
                    case (Home):
                        MoveAllClocks(new Point(MinX - BBox.Left, 0));
                        break;
                    case (End):
                        MoveAllClocks(new Point(MaxX - BBox.Right, 0));
                        break;
                    case (Delete):
                        Main.DeleteSelectedClocks();
                        break;
                    case (Tab):
                        Main.SelectNextClock();
                        break;
                    default:
                        e.Handled = false;
                        break;
                }
            }
            base.OnKeyDown(e);
            // Restarting timer2 delays its next tick until a full interval after the last key.
            Main.timer2.Stop();
            Main.timer2.Start();
		}

        /// <summary>
        /// Updates the menu just before it opens: the Show/Hide caption follows the main window,
        /// the two check marks follow this clock, and Paste is enabled only once a style has been
        /// copied.
        /// </summary>
        private void Menu1_Popup(object sender, System.EventArgs e)
		{
			if ( Main.Visible)
			{
				mnShow.Text = "&Hide Controls";
			}
			else
			{
				mnShow.Text = "&Show Controls";
			}

			mnTransparent.Checked = Transparent;
			mnOnTop.Checked = OnTop;

			mnPaste.Enabled = this.Main.ClipboardStyle != null;
		}

		private void mnSetDefault_Click(object sender, System.EventArgs e)
		{
            Main.btnDefault_Click(sender, e);
		}

		private void mnShow_Click(object sender, System.EventArgs e)
		{
            // Calls the popup handler again so the Show/Hide caption matches the new visibility.
            Main.Visible = !Main.Visible;
            Menu1_Popup(sender, e);
		}

		private void mnDelete_Click(object sender, System.EventArgs e)
		{
		    Main.DeleteSelectedClocks();
		}

		private void mnClone_Click(object sender, System.EventArgs e)
		{
			// The duplicate takes every setting of this clock, including its location.
			Main.NewClock(this.GetStyle());
		}

		/// <summary>
		/// Makes a new clock from a copy of the default style, placed at this clock's location,
		/// with the mode chosen by which New item was clicked.
		/// </summary>
		private void mnNewClock_Click(object sender, System.EventArgs e)
		{
            MenuItem Sender = (MenuItem)sender;
            Style style = new Style(Main.DefaultStyle); style.Location = Location;
            if (Sender == mnNewStopwatch) { style.Mode = ClockMode.StopWatch; }
            else if (Sender == mnNewTimer) { style.Mode = ClockMode.CountDown; }
            else if (Sender == mnNewClock) { style.Mode = ClockMode.AlarmClock; }
            Main.NewClock(style);
		}

		private void mnExit_Click(object sender, System.EventArgs e)
		{
	        Main.BtnExit_Click(sender, e);
		}

        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            Main.btnEditCities_Click(sender, e);
        }

		private void mnTransparent_Click(object sender, System.EventArgs e)
		{
			Transparent = !Transparent;
		}

		private void mnOnTop_Click(object sender, System.EventArgs e)
		{
            OnTop = !OnTop;
            // Keeps the main window's checkbox in step with the menu toggle.
            Main.chkAlwaysOnTop.Checked = OnTop;
        }

        private void mnCopy_Click(object sender, EventArgs e)
        {
            // The clipboard holds a new Style built from this one, so later changes to this clock
            // do not alter what will be pasted.
            Main.ClipboardStyle = new Style(this.GetStyle());
        }
        
		/// <summary>
		/// Pastes every setting except city, caption and location, which this clock keeps, by
		/// filling those three fields from the clock before calling SetStyle.
		/// </summary>
		private void mnPaste_Click(object sender, System.EventArgs e)
		{
			Style ClipboardStyle = new Style(this.Main.ClipboardStyle); 
            ClipboardStyle.CityName = this.city.Name;
            ClipboardStyle.Caption = this.Caption;
            ClipboardStyle.Location = this.Location;
			this.SetStyle(ClipboardStyle);
		}

        /// <summary>
        /// While snoozing, a confirmed click ends the alarm just as the end of an alarm in UpDate
        /// does: the trigger moves to the next day and the sound stops. Otherwise a confirmed click
        /// turns the alarm off and clears the main window's checkbox.
        /// </summary>
        private void AlarmIcon_Click(object sender, System.EventArgs e)
        {
            if (Snoozing)
            {
                if (MessageBox.Show("Would you like to clear the alarm condition?", "Time Traveler Alarm Clock", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    AdvanceTrigger();
                    Alarming = false;
                    Main.KillAlarm();
                    AlarmIcon.Text = "%";
                    this.Tip1.SetToolTip(AlarmIcon, "Click to disable the alarm");
                }
            }
            else
            {
                if (MessageBox.Show("Would you like to disable the alarm?", "Time Traveler Alarm Clock", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    AlarmOn = false;
                    Main.chkAlarmOn.Checked = false;
                }
            }

        }

        /// <summary>
        /// Paints the three SimpleLabels with anti-aliased text on top of the form background. The
        /// alarm icon and the buttons are child controls and draw themselves. DoubleBuffered is set
        /// in InitializeComponent.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Buffer Code
            BufferGraphics = e.Graphics;
            BufferGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            TimeLabel.Draw(BufferGraphics);
            DateLabel.Draw(BufferGraphics);
            PMLabel.Draw(BufferGraphics);
        }

        /// <summary>
        /// Reads the Ctrl state at the moment of the call from the static ModifierKeys, not from a
        /// particular event.
        /// </summary>
        private bool ControlKeyDown
        {
            get
            {
                return (ModifierKeys & Keys.Control) != 0;
            }
        }

        /// <summary>
        /// Takes the union of all screens. Because the limits start at zero, the point 0,0 is
        /// always inside. Example: screens (0,0,1920,1080) and (-1280,0,1280,1024) give
        /// (-1280,0,3200,1080), MinX -1305 and MaxX 1945. It must run before any drag or
        /// OutsideBounds check, since those read these statics.
        /// </summary>
        public static void SetClockBounds()
        {
            int Top = 0;
            int Bottom = 0;
            int Left = 0;
            int Right = 0;
            foreach (Screen s in System.Windows.Forms.Screen.AllScreens)
            {
                if (s.Bounds.Top < Top) { Top = s.Bounds.Top; }
                if (s.Bounds.Bottom > Bottom) { Bottom = s.Bounds.Bottom; }
                if (s.Bounds.Left < Left) { Left = s.Bounds.Left; }
                if (s.Bounds.Right > Right) { Right = s.Bounds.Right; }
            }
            AllScreenBounds = new Rectangle(Left, Top, Right - Left, Bottom - Top);
            const int Enough = 25;
            MaxX = AllScreenBounds.Right + Enough;
            MaxY = AllScreenBounds.Bottom + Enough;
            MinX = AllScreenBounds.Left- Enough;
            MinY = AllScreenBounds.Top - Enough;

        }


        private void Clock_Activated(object sender, System.EventArgs e)
        {
        }


        public bool SkipActivateDeactivate = false;
        /// <summary>
        /// Clears the selection when focus leaves, unless Ctrl is held or at least two clocks are
        /// selected and focus has moved to another clock. This lets multi-selection and group
        /// dragging survive focus changes between clocks.
        /// </summary>
        private void Clock_LostFocus(object sender, EventArgs e)
        {
            bool FocusInside = false;
            foreach (Clock Ck in Main.Clocks)
            {
                if (Ck.Focused && Ck != this)
                {
                    FocusInside = true;
                    break;
                }
            }
            bool criterion = ControlKeyDown || (Main.SelectedClocksCount >= 2 && FocusInside);
            if (!criterion) { Main.SaveAndDeselectAllClocks(); }
        }

	
		private void Clock_Deactivate(object sender, System.EventArgs e)
		{
		}

        private void Clock_Load(object sender, System.EventArgs e)
        {
            // The focus-loss handler is attached only when the form loads.
            this.LostFocus += new EventHandler(Clock_LostFocus);
        }

        /// <summary>
        /// The combined bounds of all screens without the 25 px margin.
        /// </summary>
        public static Rectangle ScreenBounds { get { return AllScreenBounds; } }


        private void mnAbout_Click(object sender, System.EventArgs e)
		{
			Main.TheAboutBox.Show();
		}

        private void mnArrangeHorizontally_Click(object sender, System.EventArgs e)
        {
            this.Main.ArrangeHorizontally(false);
        }

        private void mnArrangeVertically_Click(object sender, System.EventArgs e)
        {
            this.Main.ArrangeVertically();
        }

        private void mnBringClocksHome_Click(object sender, System.EventArgs e)
        {
            this.Main.BringClocksHome();
        }

        /// <summary>
        /// Opens the clock-collection dialog in Append mode.
        /// </summary>
        private void mnReadOrAppend_Click(object sender, System.EventArgs e)
        {
            this.Main.ReadAppendClocks(ClockCollectionForm.ReadSaveMode.Append);
        }

        private void mnSaveAs_Click(object sender, System.EventArgs e)
        {
            this.Main.SaveClocksAs();
        }

    }
}
