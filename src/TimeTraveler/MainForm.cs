/*
 * Declares the main form's fields: the designer-built controls and the runtime state that the
 * form's logic reads and writes. The controls are six tab pages, a menu strip, a tray icon with
 * its context menu, two WinForms timers, and file and font dialogs. The runtime state is the clock
 * list and current clock, styles, speech and sound objects, helper forms, and mouse-drag points.
 * Both parts of the partial class share these fields. The Dispose override in the designer part
 * releases the `components` container only when `disposing` is true, then calls the base Dispose.
 * Most state fields have no initializer, so they hold null, false or zero until some code assigns
 * them.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Dalnerix;
using IWshRuntimeLibrary;
using Microsoft.VisualBasic;
using GlobalHooks;
using System.Threading;
using TipsClass;

namespace TimeTraveler 
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region Designer created stuff

        /// <summary>
        /// This region holds the form's controls and components. No modifier means private in C#.
        /// The few declared public (chkUseVoice, chkTransparent, chkAlarmOn, chkAlwaysOnTop,
        /// SetPage, tabControl1, timer2) can be read or changed by other types holding a MainForm
        /// reference, so renaming or retyping them affects those callers too.
        /// </summary>
        private System.Windows.Forms.Label ModeLabel;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// A NotifyIcon shows the form's icon in the Windows notification area. It can stay there
        /// while the form is hidden.
        /// </summary>
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip IconMenu;
        private System.Windows.Forms.ToolStripMenuItem mnIconShow;
        private System.Windows.Forms.ToolStripSeparator menuItem7;
        private System.Windows.Forms.ToolStripMenuItem mnIconNew;
        private System.Windows.Forms.ToolStripMenuItem mnIconNewTimer;
        private System.Windows.Forms.ToolStripMenuItem mnIconNewClock;
        private System.Windows.Forms.ToolStripMenuItem mnIconNewStopwatch;
        private System.Windows.Forms.ToolStripMenuItem mnIconClone;
        private System.Windows.Forms.ToolStripMenuItem mnIconSetDefault;
        private System.Windows.Forms.ToolStripMenuItem mnIconDelete;
        private System.Windows.Forms.ToolStripMenuItem mnIconBringClocksHome;
        private System.Windows.Forms.ToolStripSeparator menuItem4;
        private System.Windows.Forms.ToolStripMenuItem menuItem3;
        private System.Windows.Forms.ToolStripMenuItem mnTimeSync2;
        private System.Windows.Forms.ToolStripMenuItem mnIconExit;
        private System.Windows.Forms.ToolStripSeparator menuItem6;
        private System.Windows.Forms.ToolStripMenuItem mnIconAbout;
        private System.Windows.Forms.Button BtnShowHints;
        private System.Windows.Forms.CheckBox chkShowHint;
        private System.Windows.Forms.CheckBox chkQuickLaunch;
        private System.Windows.Forms.Button btnDeleteClock;
        private System.Windows.Forms.Button BtnHide;
        private System.Windows.Forms.Button btnNewClock;
        private System.Windows.Forms.Label CityLabel;
        private System.Windows.Forms.Button btnConvert;
        private System.Windows.Forms.CheckBox chkSoundOn;
        private System.Windows.Forms.CheckBox chkDesktopLink;
        private System.Windows.Forms.Button btnAddSound;
        private System.Windows.Forms.TabPage SoundPage;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox lstVoices;
        private System.Windows.Forms.Label TestVoiceLbl;
        private System.Windows.Forms.Button btnVoice;
        /// <summary>
        /// This checkbox is public, so its Checked state can be set from outside the form as well
        /// as by the user.
        /// </summary>
        public System.Windows.Forms.CheckBox chkUseVoice;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkLoop;
        private System.Windows.Forms.ComboBox SoundList;
        private System.Windows.Forms.Button SoundButton;
        private System.Windows.Forms.Button StopSoundButton;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label SoundLabel;
        private System.Windows.Forms.Button btnDeleteSound;
        private System.Windows.Forms.GroupBox grpAnnounce;
        private System.Windows.Forms.RadioButton rd5Minute;
        private System.Windows.Forms.RadioButton rdNever;
        private System.Windows.Forms.RadioButton rdMinute;
        private System.Windows.Forms.RadioButton rdQuarterHour;
        private System.Windows.Forms.RadioButton rdHour;
        private System.Windows.Forms.RadioButton rd10Minute;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox chkShowPlayer;
        /// <summary>
        /// NumericUpDown.Value is a decimal and is clamped to the control's Minimum and Maximum.
        /// Any code turning it into a form opacity must convert it to a double in the 0.0 to 1.0
        /// range.
        /// </summary>
        private System.Windows.Forms.NumericUpDown OpacityBox;
        private System.Windows.Forms.CheckBox chkOpacity;
        public System.Windows.Forms.CheckBox chkTransparent;
        private System.Windows.Forms.CheckBox chkRunOnStartup;
        private System.Windows.Forms.TabPage OptionsPage;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox chkHideOnStart;
        public System.Windows.Forms.CheckBox chkAlwaysOnTop;
        private System.Windows.Forms.Button btnDefault;

        private System.Windows.Forms.Button btnEditCities;
        private System.Windows.Forms.Button EditButton;
        private System.Windows.Forms.Button SetSnoozeBtn;
        public System.Windows.Forms.CheckBox chkAlarmOn;
        private System.Windows.Forms.Button UpSecond;
        private System.Windows.Forms.Button ClrHour;
        private System.Windows.Forms.Button DownMinute10;
        private System.Windows.Forms.Button DownSecond;
        private System.Windows.Forms.Button UpHour10;
        private System.Windows.Forms.Button DownSecond10;
        private System.Windows.Forms.Button DownHour10;
        private System.Windows.Forms.Button UpHour;
        private System.Windows.Forms.Button DownHour;
        private System.Windows.Forms.Button UpMinute10;
        private System.Windows.Forms.Button ClrMinute;
        private System.Windows.Forms.Button UpSecond10;
        private System.Windows.Forms.Button DownMinute;
        private System.Windows.Forms.Button UpMinute;
        private System.Windows.Forms.Button ClrSecond;
        private System.Windows.Forms.Button AlarmButton;
        public System.Windows.Forms.TabPage SetPage;
        private System.Windows.Forms.Label ZoneLabel;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label CtyLabel;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label SnoozeLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// SetMinute, SetSecond and SetHour are plain TextBoxes, so their contents are strings. Any
        /// numeric use needs parsing, and empty or non-numeric text has to be handled by the
        /// reader.
        /// </summary>
        private System.Windows.Forms.TextBox SetMinute;
        private System.Windows.Forms.TextBox SetSecond;
        private System.Windows.Forms.TextBox SetHour;
        private System.Windows.Forms.Label AlarmLabel;
        private System.Windows.Forms.Button PMButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton StopWatchMode;
        private System.Windows.Forms.RadioButton AlarmClockMode;
        private System.Windows.Forms.RadioButton CountdownMode;
        private System.Windows.Forms.TabPage StylePage;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.NumericUpDown DateDropOffset;
        private System.Windows.Forms.NumericUpDown TimeDropOffset;
        private System.Windows.Forms.CheckBox chkDropDate;
        private System.Windows.Forms.CheckBox chkDropTime;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button btnDateSmaller;
        private System.Windows.Forms.Button btnDateBigger;
        private System.Windows.Forms.Button btnHorizontal;
        private System.Windows.Forms.Button btnVertical;
        private System.Windows.Forms.Button btnTimeSmaller;
        private System.Windows.Forms.Button btnTimeBigger;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnTimeFont;
        private System.Windows.Forms.Button btnDateFont;
        private System.Windows.Forms.Button ColorButton;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnApplyFormats;
        private System.Windows.Forms.CheckBox chkShowRemaining;
        private System.Windows.Forms.CheckBox chkAMPM;
        private System.Windows.Forms.TabPage FormatPage;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtCaption;

        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// A ListView with a single ColumnHeader field. Each row it shows is a ListViewItem, whose
        /// first column is the item's Text.
        /// </summary>
        private System.Windows.Forms.ListView lstTimeFormat;
        private System.Windows.Forms.ColumnHeader Example;
        private System.Windows.Forms.TextBox txtTimeFormat;

        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ListView lstDateFormat;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.TextBox txtDateFormat;

        /// <summary>
        /// tabControl1 is public, so other types can switch or read its selected page directly.
        /// </summary>
        public System.Windows.Forms.TabControl tabControl1;
        /// <summary>
        /// A System.Windows.Forms.Timer raises Tick on the UI thread, so tick handlers may touch
        /// controls without Invoke. A long handler also blocks the UI while it runs. timer2 is
        /// public, so outside code can start or stop it.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// oflSound and fontDialog are modal dialogs. ShowDialog returns DialogResult.OK only when
        /// the user confirms, so results should be read only in that case.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog oflSound;
        private System.Windows.Forms.FontDialog fontDialog;
        public System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.ToolStripMenuItem mnNewTimer;
        private System.Windows.Forms.ToolStripMenuItem mnNewClock;
        private System.Windows.Forms.ToolStripMenuItem mnNewStopwatch;
        private System.Windows.Forms.ToolStripMenuItem mnNew;
        private System.Windows.Forms.ToolStripMenuItem mnFile;
        private System.Windows.Forms.ToolStripMenuItem mnHide;
        private System.Windows.Forms.ToolStripMenuItem mnExit;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.MenuStrip mainMenu1;
        private System.Windows.Forms.ToolStripMenuItem mnEdit;
        private System.Windows.Forms.ToolStripMenuItem mnCopy;
        private System.Windows.Forms.ToolStripMenuItem mnPaste;
        private System.Windows.Forms.ToolStripMenuItem mnDuplicate;
        private System.Windows.Forms.ToolStripMenuItem mnDefault;
        private System.Windows.Forms.ToolStripMenuItem mnDelete;
        private System.Windows.Forms.ToolStripMenuItem mnSettings;
        private System.Windows.Forms.ToolStripMenuItem mnMode;
        private System.Windows.Forms.ToolStripMenuItem mnModeTimer;
        private System.Windows.Forms.ToolStripMenuItem mnModeClock;
        private System.Windows.Forms.ToolStripMenuItem mnModeStopwatch;
        private System.Windows.Forms.ToolStripMenuItem mnEditCities;
        private System.Windows.Forms.ToolStripMenuItem mnTimeConverter;
        private System.Windows.Forms.ToolStripSeparator menuItem9;

        private System.Windows.Forms.ToolStripMenuItem mnSetLocalTime;
        private System.Windows.Forms.ToolStripMenuItem mnTimeSync;
        private System.Windows.Forms.ToolStripMenuItem mnStyles;
        private System.Windows.Forms.ToolStripMenuItem mnTransparent;
        private System.Windows.Forms.ToolStripMenuItem mnTranslucent;
        private System.Windows.Forms.ToolStripMenuItem mnOnTop;
        private System.Windows.Forms.ToolStripSeparator menuItem33;

        private System.Windows.Forms.ToolStripMenuItem mnTimeFont;
        private System.Windows.Forms.ToolStripMenuItem mnSetTimeFont;
        private System.Windows.Forms.ToolStripMenuItem mnTimeBigger;
        private System.Windows.Forms.ToolStripMenuItem mnTimeSmaller;
        private System.Windows.Forms.ToolStripSeparator menuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnTimeShadow;
        private System.Windows.Forms.ToolStripMenuItem mnDateFont;
        private System.Windows.Forms.ToolStripMenuItem mnSetDateFont;
        private System.Windows.Forms.ToolStripMenuItem mnDateBigger;
        private System.Windows.Forms.ToolStripMenuItem mnDateSmaller;
        private System.Windows.Forms.ToolStripSeparator menuItem8;
        private System.Windows.Forms.ToolStripMenuItem mnDateShadow;
        private System.Windows.Forms.ToolStripMenuItem mnSetColors;
        private System.Windows.Forms.ToolStripMenuItem mnWindow;
        private System.Windows.Forms.ToolStripMenuItem mnVertical;
        private System.Windows.Forms.ToolStripMenuItem mnHorizontal;
        private System.Windows.Forms.ToolStripMenuItem mnBringClocksHome;
        private System.Windows.Forms.ToolStripSeparator mnSeparate;
        private System.Windows.Forms.ToolStripMenuItem mnHelp;
        private System.Windows.Forms.ToolStripMenuItem mnContents;
        private System.Windows.Forms.ToolStripMenuItem mnIndex;
        private System.Windows.Forms.ToolStripMenuItem menuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnRegister;
        private System.Windows.Forms.ToolStripSeparator menuItem5;
        private System.Windows.Forms.ToolStripMenuItem mnAbout;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnReadClocks;
        private System.Windows.Forms.ToolStripMenuItem mnAppendClocks;
        private System.Windows.Forms.ToolStripMenuItem mnSaveClocksAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.TabPage HiddenPage;
        /// <summary>
        /// These checkboxes are declared next to the HiddenPage field; they are ordinary private
        /// controls like the others in this region.
        /// </summary>
        private System.Windows.Forms.CheckBox chkUseGlobalMouseHook;
        private System.Windows.Forms.CheckBox chkNotifyIcon;
        private System.Windows.Forms.CheckBox chkShowInTaskBar;
        private System.Windows.Forms.Label label7;

        /// <summary>
        /// An instance of GlobalEventProvider from the GlobalHooks namespace, declared with the
        /// other designer components.
        /// </summary>
        private GlobalHooks.GlobalEventProvider globalEventProvider1;

        #endregion

        private bool RestartingAlready; //True, if intentionally restarting
                                        // Prevents MouseKeyUp from being called twice

        private SoundPlayer player = null;  // a queue of annoncements (minutes etc)
        /// <summary>
        /// Declared as a Thread. Code running on a thread other than the UI thread must marshal any
        /// control access through Invoke or BeginInvoke, because WinForms controls may only be
        /// touched from the thread that created them.
        /// </summary>
        private System.Threading.Thread sndThread;

        /// <summary>
        /// DeltaTime starts as TimeSpan.Zero and Trigger as DateTime.MinValue, because neither has
        /// an initializer. Code comparing against Trigger before it is set compares against that
        /// minimum date.
        /// </summary>
        public System.TimeSpan DeltaTime;
        public System.DateTime Trigger;
        /// <summary>
        /// Looping starts false. SnoozeLocation starts at (0,0) and SnoozeTime at zero until
        /// assigned.
        /// </summary>
        public bool Looping;
        public Point SnoozeLocation;
        public System.TimeSpan SnoozeTime;
        /// <summary>
        /// A non-generic ArrayList that stays null until assigned, so it must be created before
        /// anything is added. Its elements are typed object. Reading one as a Clock needs a cast,
        /// and an element of another type fails only at that cast.
        /// </summary>
        public ArrayList Clocks;
        /// <summary>
        /// CurrentClock is null until assigned, so members reached through it need a clock selected
        /// first.
        /// </summary>
        public Clock CurrentClock;
        public Style DefaultStyle;
        public Style ClipboardStyle;

        /// <summary>
        /// Declared without a modifier, so it is private to MainForm and null until assigned.
        /// </summary>
        ColorPicker colorPicker;

        /// <summary>
        /// Voice is created by a field initializer. The speech object therefore exists as soon as a
        /// MainForm is constructed, before the constructor body runs, whatever VoiceDisabled says.
        /// </summary>
        public SpeechLib.SpVoice Voice = new SpeechLib.SpVoice();
        /// <summary>
        /// Voices starts null, and VoiceNumber starts at 0.
        /// </summary>
        private SpeechLib.ISpeechObjectTokens Voices;
        int VoiceNumber = 0;

        /// <summary>
        /// CityList and TimeConverter are public references to other forms, null until assigned.
        /// </summary>
        public CityForm CityList;
        public Converter TimeConverter;

        /// <summary>
        /// Both fonts start null. A Font holds a GDI handle, so replaced fonts need disposing to
        /// release it.
        /// </summary>
        Font DateFont;
        Font TimeFont;

        /// <summary>
        /// SettingDate starts false, while Skip below starts true. Logic that checks Skip sees true
        /// before anything changes it.
        /// </summary>
        private bool SettingDate = false;

        /// <summary>
        /// SoundFileName is null, not empty, until assigned.
        /// </summary>
        string SoundFileName;

        bool Skip = true;
        public AboutBox TheAboutBox;

        /// <summary>
        /// VoiceDisabled starts true. Speech-related paths that check it are off by default.
        /// </summary>
        public bool VoiceDisabled = true;
        /// <summary>
        /// Both path strings are null until assigned, so combining or opening them before then
        /// needs a null check.
        /// </summary>
        private string HelpFilePath;
        private string ExecutableFilePath;

        private TimeUtility.TimeSync SyncForm;
        /// <summary>
        /// registration is public and null until assigned, like the other helper-form references
        /// around it.
        /// </summary>
        public Dalnerix.RegistrationForm.Registration registration;
        private ClockCollectionForm CollectionBrowser;
        /// <summary>
        /// Unlike the neighbouring helper forms, Tips is created by its field initializer along
        /// with MainForm, so it already refers to an object when the constructor body starts.
        /// </summary>
        private TipsClass.TipForm Tips = new TipForm();
        /// <summary>
        /// SaveDataOnHide starts true.
        /// </summary>
        private bool SaveDataOnHide = true;

        /// <summary>
        /// Public and false by default, so other types can read or set the dragging state.
        /// </summary>
        public bool MouseDragging;    // We need an equivalent of MouseCaptured to capture mouse events outside the app
        /// <summary>
        /// Start and End are value-type Points. Both begin at (0,0), and assigning one copies its
        /// coordinates rather than sharing a reference.
        /// </summary>
        private Point Start; // When resizing we need to know where we start 
        private Point End;   // and where we end.
    }
}
