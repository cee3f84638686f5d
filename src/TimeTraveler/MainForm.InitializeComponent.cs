/*
 * Builds the control panel window (tray icon menu, tabbed clock settings, format lists, main menu
 * and two timers) and wires each control to its handler.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Media;
using System.Threading;
using SpeechLib;
using IWshRuntimeLibrary;
using GlobalHooks;

namespace TimeTraveler
{
	public partial class MainForm : System.Windows.Forms.Form
	{
        #region Windows Form Designer generated code

        /// <summary>
        /// All up/down arrow buttons share UpHour_Click and all Clear buttons share ClrHour_Click,
        /// so each handler serves several buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "09:59 - Leading Zero",
            "hh:mm"}, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
            "09:59:59 - Leading Zero",
            "hh:mm:ss"}, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {
            "9:59",
            "h:mm"}, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new string[] {
            "9:59:59",
            "h:mm:ss"}, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem(new string[] {
            "23:59 - 24 Hour",
            "H:mm"}, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem(new string[] {
            "23:59:59 - 24 Hour",
            "H:mm:ss"}, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem(new string[] {
            "London 12/23/02 9:59",
            "\\\\c MM/dd/yy h:mm"}, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem(new string[] {
            "Short Time Format",
            "t"}, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem(new string[] {
            "Long Time Format",
            "T"}, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem10 = new System.Windows.Forms.ListViewItem(new string[] {
            "Long Date, Short Time",
            "f"}, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem11 = new System.Windows.Forms.ListViewItem(new string[] {
            "Long Date, Long Time",
            "F"}, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem12 = new System.Windows.Forms.ListViewItem(new string[] {
            "Short Date, Short Time",
            "g"}, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem13 = new System.Windows.Forms.ListViewItem(new string[] {
            "Short Date, Long Time",
            "G"}, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem14 = new System.Windows.Forms.ListViewItem(new string[] {
            "Wednesday, September 25, 2002",
            "dddd, MMMM d, yyyy"}, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem15 = new System.Windows.Forms.ListViewItem(new string[] {
            "Wed, Sept 25, 2002",
            "ddd, MMM d, yyyy"}, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem16 = new System.Windows.Forms.ListViewItem(new string[] {
            "12/23/02",
            "MM/dd/yy"}, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem17 = new System.Windows.Forms.ListViewItem(new string[] {
            "12/23/2002",
            "MM/dd/yyyy"}, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem18 = new System.Windows.Forms.ListViewItem(new string[] {
            "Wed, September 25, 2002",
            "ddd, MMMM d, yyyy"}, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem19 = new System.Windows.Forms.ListViewItem(new string[] {
            "23/12/02",
            "dd/MM/yy"}, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem20 = new System.Windows.Forms.ListViewItem(new string[] {
            "London",
            "\\\\c"}, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem21 = new System.Windows.Forms.ListViewItem(new string[] {
            "London 12/23/02",
            "\\\\c MM/dd/yy"}, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem22 = new System.Windows.Forms.ListViewItem(new string[] {
            "Short Date Format",
            "d"}, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem23 = new System.Windows.Forms.ListViewItem(new string[] {
            "Long Date Format",
            "D"}, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem24 = new System.Windows.Forms.ListViewItem(new string[] {
            "BLANK",
            ""}, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.IconMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnIconShow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnIconNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnIconNewTimer = new System.Windows.Forms.ToolStripMenuItem();
            this.mnIconNewClock = new System.Windows.Forms.ToolStripMenuItem();
            this.mnIconNewStopwatch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnIconClone = new System.Windows.Forms.ToolStripMenuItem();
            this.mnIconSetDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.mnIconDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnIconBringClocksHome = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTimeSync2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnIconExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnIconAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.ClrSecond = new System.Windows.Forms.Button();
            this.SetHour = new System.Windows.Forms.TextBox();
            this.UpHour10 = new System.Windows.Forms.Button();
            this.SetPage = new System.Windows.Forms.TabPage();
            this.btnDefault = new System.Windows.Forms.Button();
            this.ZoneLabel = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.CtyLabel = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.btnEditCities = new System.Windows.Forms.Button();
            this.EditButton = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.SnoozeLabel = new System.Windows.Forms.Label();
            this.SetSnoozeBtn = new System.Windows.Forms.Button();
            this.chkAlarmOn = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.UpSecond = new System.Windows.Forms.Button();
            this.DownMinute10 = new System.Windows.Forms.Button();
            this.DownSecond = new System.Windows.Forms.Button();
            this.SetMinute = new System.Windows.Forms.TextBox();
            this.ClrHour = new System.Windows.Forms.Button();
            this.SetSecond = new System.Windows.Forms.TextBox();
            this.DownSecond10 = new System.Windows.Forms.Button();
            this.DownHour10 = new System.Windows.Forms.Button();
            this.UpHour = new System.Windows.Forms.Button();
            this.DownHour = new System.Windows.Forms.Button();
            this.UpMinute10 = new System.Windows.Forms.Button();
            this.ClrMinute = new System.Windows.Forms.Button();
            this.UpSecond10 = new System.Windows.Forms.Button();
            this.DownMinute = new System.Windows.Forms.Button();
            this.UpMinute = new System.Windows.Forms.Button();
            this.AlarmButton = new System.Windows.Forms.Button();
            this.AlarmLabel = new System.Windows.Forms.Label();
            this.PMButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.StopWatchMode = new System.Windows.Forms.RadioButton();
            this.AlarmClockMode = new System.Windows.Forms.RadioButton();
            this.CountdownMode = new System.Windows.Forms.RadioButton();
            this.chkAMPM = new System.Windows.Forms.CheckBox();
            this.StopSoundButton = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.FormatPage = new System.Windows.Forms.TabPage();
            this.label13 = new System.Windows.Forms.Label();
            this.txtCaption = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lstTimeFormat = new System.Windows.Forms.ListView();
            this.Example = new System.Windows.Forms.ColumnHeader();
            this.txtTimeFormat = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lstDateFormat = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.txtDateFormat = new System.Windows.Forms.TextBox();
            this.chkShowRemaining = new System.Windows.Forms.CheckBox();
            this.btnApplyFormats = new System.Windows.Forms.Button();
            this.StylePage = new System.Windows.Forms.TabPage();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.DateDropOffset = new System.Windows.Forms.NumericUpDown();
            this.TimeDropOffset = new System.Windows.Forms.NumericUpDown();
            this.chkDropDate = new System.Windows.Forms.CheckBox();
            this.chkDropTime = new System.Windows.Forms.CheckBox();
            this.label17 = new System.Windows.Forms.Label();
            this.btnDateSmaller = new System.Windows.Forms.Button();
            this.btnDateBigger = new System.Windows.Forms.Button();
            this.btnHorizontal = new System.Windows.Forms.Button();
            this.btnVertical = new System.Windows.Forms.Button();
            this.btnTimeSmaller = new System.Windows.Forms.Button();
            this.btnTimeBigger = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.btnTimeFont = new System.Windows.Forms.Button();
            this.btnDateFont = new System.Windows.Forms.Button();
            this.ColorButton = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.chkAlwaysOnTop = new System.Windows.Forms.CheckBox();
            this.OpacityBox = new System.Windows.Forms.NumericUpDown();
            this.chkOpacity = new System.Windows.Forms.CheckBox();
            this.chkTransparent = new System.Windows.Forms.CheckBox();
            this.SoundPage = new System.Windows.Forms.TabPage();
            this.label15 = new System.Windows.Forms.Label();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.label3 = new System.Windows.Forms.Label();
            this.lstVoices = new System.Windows.Forms.ListBox();
            this.TestVoiceLbl = new System.Windows.Forms.Label();
            this.btnVoice = new System.Windows.Forms.Button();
            this.chkUseVoice = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.chkLoop = new System.Windows.Forms.CheckBox();
            this.SoundList = new System.Windows.Forms.ComboBox();
            this.SoundButton = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkSoundOn = new System.Windows.Forms.CheckBox();
            this.SoundLabel = new System.Windows.Forms.Label();
            this.btnAddSound = new System.Windows.Forms.Button();
            this.btnDeleteSound = new System.Windows.Forms.Button();
            this.grpAnnounce = new System.Windows.Forms.GroupBox();
            this.rd5Minute = new System.Windows.Forms.RadioButton();
            this.rdNever = new System.Windows.Forms.RadioButton();
            this.rdMinute = new System.Windows.Forms.RadioButton();
            this.rdQuarterHour = new System.Windows.Forms.RadioButton();
            this.rdHour = new System.Windows.Forms.RadioButton();
            this.rd10Minute = new System.Windows.Forms.RadioButton();
            this.label11 = new System.Windows.Forms.Label();
            this.chkShowPlayer = new System.Windows.Forms.CheckBox();
            this.OptionsPage = new System.Windows.Forms.TabPage();
            this.BtnShowHints = new System.Windows.Forms.Button();
            this.chkShowHint = new System.Windows.Forms.CheckBox();
            this.chkQuickLaunch = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.chkDesktopLink = new System.Windows.Forms.CheckBox();
            this.chkRunOnStartup = new System.Windows.Forms.CheckBox();
            this.chkHideOnStart = new System.Windows.Forms.CheckBox();
            this.HiddenPage = new System.Windows.Forms.TabPage();
            this.chkUseGlobalMouseHook = new System.Windows.Forms.CheckBox();
            this.chkNotifyIcon = new System.Windows.Forms.CheckBox();
            this.chkShowInTaskBar = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.CityLabel = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.btnNewClock = new System.Windows.Forms.Button();
            this.BtnHide = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnDeleteClock = new System.Windows.Forms.Button();
            this.btnConvert = new System.Windows.Forms.Button();
            this.ModeLabel = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.oflSound = new System.Windows.Forms.OpenFileDialog();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.mainMenu1 = new System.Windows.Forms.MenuStrip();
            this.mnFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnNewTimer = new System.Windows.Forms.ToolStripMenuItem();
            this.mnNewClock = new System.Windows.Forms.ToolStripMenuItem();
            this.mnNewStopwatch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnReadClocks = new System.Windows.Forms.ToolStripMenuItem();
            this.mnAppendClocks = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSaveClocksAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnHide = new System.Windows.Forms.ToolStripMenuItem();
            this.mnExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnDuplicate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.mnDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mnMode = new System.Windows.Forms.ToolStripMenuItem();
            this.mnModeTimer = new System.Windows.Forms.ToolStripMenuItem();
            this.mnModeClock = new System.Windows.Forms.ToolStripMenuItem();
            this.mnModeStopwatch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnEditCities = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTimeConverter = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.mnSetLocalTime = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTimeSync = new System.Windows.Forms.ToolStripMenuItem();
            this.mnStyles = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTransparent = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTranslucent = new System.Windows.Forms.ToolStripMenuItem();
            this.mnOnTop = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem33 = new System.Windows.Forms.ToolStripSeparator();
            this.mnTimeFont = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSetTimeFont = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTimeBigger = new System.Windows.Forms.ToolStripMenuItem();
            this.mnTimeSmaller = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnTimeShadow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnDateFont = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSetDateFont = new System.Windows.Forms.ToolStripMenuItem();
            this.mnDateBigger = new System.Windows.Forms.ToolStripMenuItem();
            this.mnDateSmaller = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnDateShadow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSetColors = new System.Windows.Forms.ToolStripMenuItem();
            this.mnWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnVertical = new System.Windows.Forms.ToolStripMenuItem();
            this.mnHorizontal = new System.Windows.Forms.ToolStripMenuItem();
            this.mnBringClocksHome = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSeparate = new System.Windows.Forms.ToolStripSeparator();
            this.mnHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnContents = new System.Windows.Forms.ToolStripMenuItem();
            this.mnIndex = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnRegister = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.globalEventProvider1 = new GlobalHooks.GlobalEventProvider();
            this.IconMenu.SuspendLayout();
            this.SetPage.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.FormatPage.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.StylePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DateDropOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeDropOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OpacityBox)).BeginInit();
            this.SoundPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.grpAnnounce.SuspendLayout();
            this.OptionsPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.HiddenPage.SuspendLayout();
            this.mainMenu1.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.IconMenu;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "Time Traveler";
            this.notifyIcon1.Visible = true;
            // 
            // IconMenu
            // 
            this.IconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnIconShow,
            this.menuItem7,
            this.mnIconNew,
            this.mnIconClone,
            this.mnIconSetDefault,
            this.mnIconDelete,
            this.mnIconBringClocksHome,
            this.menuItem4,
            this.menuItem3,
            this.mnTimeSync2,
            this.mnIconExit,
            this.menuItem6,
            this.mnIconAbout});
            this.IconMenu.Name = "IconMenu";
            this.IconMenu.Size = new System.Drawing.Size(224, 242);
            this.IconMenu.Opened += new System.EventHandler(this.IconMenu_Popup);
            // 
            // mnIconShow
            // 
            this.mnIconShow.MergeIndex = 0;
            this.mnIconShow.Name = "mnIconShow";
            this.mnIconShow.Size = new System.Drawing.Size(223, 22);
            this.mnIconShow.Text = "&Open TimeTraveler Controls";
            this.mnIconShow.Click += new System.EventHandler(this.mnIconShow_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.MergeIndex = 1;
            this.menuItem7.Name = "menuItem7";
            this.menuItem7.Size = new System.Drawing.Size(220, 6);
            // 
            // mnIconNew
            // 
            this.mnIconNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnIconNewTimer,
            this.mnIconNewClock,
            this.mnIconNewStopwatch});
            this.mnIconNew.MergeIndex = 2;
            this.mnIconNew.Name = "mnIconNew";
            this.mnIconNew.Size = new System.Drawing.Size(223, 22);
            this.mnIconNew.Text = "&New Clock";
            // 
            // mnIconNewTimer
            // 
            this.mnIconNewTimer.MergeIndex = 0;
            this.mnIconNewTimer.Name = "mnIconNewTimer";
            this.mnIconNewTimer.Size = new System.Drawing.Size(130, 22);
            this.mnIconNewTimer.Text = "&Timer";
            this.mnIconNewTimer.Click += new System.EventHandler(this.mnNewClock_Click);
            // 
            // mnIconNewClock
            // 
            this.mnIconNewClock.MergeIndex = 1;
            this.mnIconNewClock.Name = "mnIconNewClock";
            this.mnIconNewClock.Size = new System.Drawing.Size(130, 22);
            this.mnIconNewClock.Text = "&Clock";
            this.mnIconNewClock.Click += new System.EventHandler(this.mnNewClock_Click);
            // 
            // mnIconNewStopwatch
            // 
            this.mnIconNewStopwatch.MergeIndex = 2;
            this.mnIconNewStopwatch.Name = "mnIconNewStopwatch";
            this.mnIconNewStopwatch.Size = new System.Drawing.Size(130, 22);
            this.mnIconNewStopwatch.Text = "&Stopwatch";
            this.mnIconNewStopwatch.Click += new System.EventHandler(this.mnNewClock_Click);
            // 
            // mnIconClone
            // 
            this.mnIconClone.MergeIndex = 3;
            this.mnIconClone.Name = "mnIconClone";
            this.mnIconClone.Size = new System.Drawing.Size(223, 22);
            this.mnIconClone.Text = "D&uplicate This Clock";
            this.mnIconClone.Click += new System.EventHandler(this.mnClone_Click);
            // 
            // mnIconSetDefault
            // 
            this.mnIconSetDefault.MergeIndex = 4;
            this.mnIconSetDefault.Name = "mnIconSetDefault";
            this.mnIconSetDefault.Size = new System.Drawing.Size(223, 22);
            this.mnIconSetDefault.Text = "&Set as Default Clock";
            this.mnIconSetDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // mnIconDelete
            // 
            this.mnIconDelete.MergeIndex = 5;
            this.mnIconDelete.Name = "mnIconDelete";
            this.mnIconDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.mnIconDelete.Size = new System.Drawing.Size(223, 22);
            this.mnIconDelete.Text = "&Delete This Clock";
            this.mnIconDelete.Click += new System.EventHandler(this.btnDeleteClock_Click);
            // 
            // mnIconBringClocksHome
            // 
            this.mnIconBringClocksHome.Name = "mnIconBringClocksHome";
            this.mnIconBringClocksHome.Size = new System.Drawing.Size(223, 22);
            this.mnIconBringClocksHome.Text = "&Bring Lost Clocks Home";
            this.mnIconBringClocksHome.Click += new System.EventHandler(this.mnIconBringClocksHome_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.MergeIndex = 6;
            this.menuItem4.Name = "menuItem4";
            this.menuItem4.Size = new System.Drawing.Size(220, 6);
            // 
            // menuItem3
            // 
            this.menuItem3.MergeIndex = 7;
            this.menuItem3.Name = "menuItem3";
            this.menuItem3.Size = new System.Drawing.Size(223, 22);
            this.menuItem3.Text = "&Set the Local Time ...";
            this.menuItem3.Click += new System.EventHandler(this.SetLocalTime_Click);
            // 
            // mnTimeSync2
            // 
            this.mnTimeSync2.MergeIndex = 8;
            this.mnTimeSync2.Name = "mnTimeSync2";
            this.mnTimeSync2.Size = new System.Drawing.Size(223, 22);
            this.mnTimeSync2.Text = "&Network Synchronization ...";
            this.mnTimeSync2.Click += new System.EventHandler(this.mnTimeSync_Click);
            // 
            // mnIconExit
            // 
            this.mnIconExit.MergeIndex = 9;
            this.mnIconExit.Name = "mnIconExit";
            this.mnIconExit.Size = new System.Drawing.Size(223, 22);
            this.mnIconExit.Text = "&Exit TimeTraveler";
            this.mnIconExit.Click += new System.EventHandler(this.BtnExit_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.MergeIndex = 10;
            this.menuItem6.Name = "menuItem6";
            this.menuItem6.Size = new System.Drawing.Size(220, 6);
            // 
            // mnIconAbout
            // 
            this.mnIconAbout.MergeIndex = 11;
            this.mnIconAbout.Name = "mnIconAbout";
            this.mnIconAbout.Size = new System.Drawing.Size(223, 22);
            this.mnIconAbout.Text = "&About TimeTraveler ...";
            this.mnIconAbout.Click += new System.EventHandler(this.mnAbout_Click);
            // 
            // ClrSecond
            // 
            this.ClrSecond.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ClrSecond.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ClrSecond.Location = new System.Drawing.Point(120, 97);
            this.ClrSecond.Name = "ClrSecond";
            this.ClrSecond.Size = new System.Drawing.Size(40, 24);
            this.ClrSecond.TabIndex = 15;
            this.ClrSecond.Text = "Clear";
            this.toolTip1.SetToolTip(this.ClrSecond, "Set seconds to zero");
            this.ClrSecond.Click += new System.EventHandler(this.ClrHour_Click);
            // 
            // SetHour
            // 
            this.SetHour.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SetHour.Font = new System.Drawing.Font("Arial", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SetHour.Location = new System.Drawing.Point(8, 32);
            this.SetHour.Name = "SetHour";
            this.SetHour.Size = new System.Drawing.Size(40, 41);
            this.SetHour.TabIndex = 4;
            this.SetHour.Text = "00";
            this.SetHour.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.SetHour.TextChanged += new System.EventHandler(this.SetHour_TextChanged);
            // 
            // UpHour10
            // 
            this.UpHour10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.UpHour10.Font = new System.Drawing.Font("Webdings", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.UpHour10.Location = new System.Drawing.Point(8, 8);
            this.UpHour10.Name = "UpHour10";
            this.UpHour10.Size = new System.Drawing.Size(20, 24);
            this.UpHour10.TabIndex = 5;
            this.UpHour10.Text = "5";
            this.toolTip1.SetToolTip(this.UpHour10, "+10 Hours");
            this.UpHour10.Click += new System.EventHandler(this.UpHour_Click);
            // 
            // SetPage
            // 
            this.SetPage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.SetPage.CausesValidation = false;
            this.SetPage.Controls.Add(this.btnDefault);
            this.SetPage.Controls.Add(this.ZoneLabel);
            this.SetPage.Controls.Add(this.label18);
            this.SetPage.Controls.Add(this.CtyLabel);
            this.SetPage.Controls.Add(this.label16);
            this.SetPage.Controls.Add(this.btnEditCities);
            this.SetPage.Controls.Add(this.EditButton);
            this.SetPage.Controls.Add(this.label10);
            this.SetPage.Controls.Add(this.label9);
            this.SetPage.Controls.Add(this.label8);
            this.SetPage.Controls.Add(this.SnoozeLabel);
            this.SetPage.Controls.Add(this.SetSnoozeBtn);
            this.SetPage.Controls.Add(this.chkAlarmOn);
            this.SetPage.Controls.Add(this.label1);
            this.SetPage.Controls.Add(this.label2);
            this.SetPage.Controls.Add(this.UpSecond);
            this.SetPage.Controls.Add(this.DownMinute10);
            this.SetPage.Controls.Add(this.DownSecond);
            this.SetPage.Controls.Add(this.SetMinute);
            this.SetPage.Controls.Add(this.ClrHour);
            this.SetPage.Controls.Add(this.SetSecond);
            this.SetPage.Controls.Add(this.UpHour10);
            this.SetPage.Controls.Add(this.DownSecond10);
            this.SetPage.Controls.Add(this.DownHour10);
            this.SetPage.Controls.Add(this.UpHour);
            this.SetPage.Controls.Add(this.DownHour);
            this.SetPage.Controls.Add(this.UpMinute10);
            this.SetPage.Controls.Add(this.ClrMinute);
            this.SetPage.Controls.Add(this.UpSecond10);
            this.SetPage.Controls.Add(this.DownMinute);
            this.SetPage.Controls.Add(this.SetHour);
            this.SetPage.Controls.Add(this.UpMinute);
            this.SetPage.Controls.Add(this.ClrSecond);
            this.SetPage.Controls.Add(this.AlarmButton);
            this.SetPage.Controls.Add(this.AlarmLabel);
            this.SetPage.Controls.Add(this.PMButton);
            this.SetPage.Controls.Add(this.groupBox1);
            this.SetPage.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.SetPage.Location = new System.Drawing.Point(4, 20);
            this.SetPage.Name = "SetPage";
            this.SetPage.Size = new System.Drawing.Size(447, 360);
            this.SetPage.TabIndex = 0;
            this.SetPage.Text = "Clock Settings";
            this.toolTip1.SetToolTip(this.SetPage, "Set alarm time, select city, and other options");
            // 
            // btnDefault
            // 
            this.btnDefault.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDefault.Location = new System.Drawing.Point(23, 309);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(166, 23);
            this.btnDefault.TabIndex = 31;
            this.btnDefault.Text = "Set Current Clock as &Default";
            this.toolTip1.SetToolTip(this.btnDefault, "Save the style of the current clock and use it for the default when new clocks ar" +
        "e created");
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // ZoneLabel
            // 
            this.ZoneLabel.BackColor = System.Drawing.SystemColors.Highlight;
            this.ZoneLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ZoneLabel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ZoneLabel.Location = new System.Drawing.Point(207, 215);
            this.ZoneLabel.Name = "ZoneLabel";
            this.ZoneLabel.Size = new System.Drawing.Size(170, 52);
            this.ZoneLabel.TabIndex = 30;
            this.ZoneLabel.Text = "The Zone";
            this.ZoneLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(131, 215);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(71, 23);
            this.label18.TabIndex = 29;
            this.label18.Text = "Time Zone:";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CtyLabel
            // 
            this.CtyLabel.BackColor = System.Drawing.SystemColors.Highlight;
            this.CtyLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CtyLabel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.CtyLabel.Location = new System.Drawing.Point(207, 190);
            this.CtyLabel.Name = "CtyLabel";
            this.CtyLabel.Size = new System.Drawing.Size(170, 23);
            this.CtyLabel.TabIndex = 28;
            this.CtyLabel.Text = "The City";
            this.CtyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(172, 190);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(29, 23);
            this.label16.TabIndex = 27;
            this.label16.Text = "City:";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnEditCities
            // 
            this.btnEditCities.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEditCities.Location = new System.Drawing.Point(221, 163);
            this.btnEditCities.Name = "btnEditCities";
            this.btnEditCities.Size = new System.Drawing.Size(130, 23);
            this.btnEditCities.TabIndex = 26;
            this.btnEditCities.Text = "Select a &City ...";
            this.toolTip1.SetToolTip(this.btnEditCities, "Select a city, or add a new city to the list");
            this.btnEditCities.Click += new System.EventHandler(this.btnEditCities_Click);
            // 
            // EditButton
            // 
            this.EditButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.EditButton.Location = new System.Drawing.Point(223, 272);
            this.EditButton.Name = "EditButton";
            this.EditButton.Size = new System.Drawing.Size(130, 23);
            this.EditButton.TabIndex = 32;
            this.EditButton.Text = "E&dit Time Zones ...";
            this.toolTip1.SetToolTip(this.EditButton, "Edit the list of time zones");
            this.EditButton.Visible = false;
            this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(65, 128);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(39, 13);
            this.label10.TabIndex = 7;
            this.label10.Text = "&Minute";
            this.label10.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(119, 128);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(44, 13);
            this.label9.TabIndex = 14;
            this.label9.Text = "&Second";
            this.label9.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(14, 128);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(30, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "&Hour";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // SnoozeLabel
            // 
            this.SnoozeLabel.BackColor = System.Drawing.SystemColors.Highlight;
            this.SnoozeLabel.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SnoozeLabel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.SnoozeLabel.Location = new System.Drawing.Point(172, 117);
            this.SnoozeLabel.Name = "SnoozeLabel";
            this.SnoozeLabel.Size = new System.Drawing.Size(101, 21);
            this.SnoozeLabel.TabIndex = 13;
            this.SnoozeLabel.Text = "10:00";
            this.SnoozeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SetSnoozeBtn
            // 
            this.SetSnoozeBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.SetSnoozeBtn.Location = new System.Drawing.Point(168, 88);
            this.SetSnoozeBtn.Name = "SetSnoozeBtn";
            this.SetSnoozeBtn.Size = new System.Drawing.Size(104, 23);
            this.SetSnoozeBtn.TabIndex = 24;
            this.SetSnoozeBtn.Text = "Set Snoo&ze Time";
            this.toolTip1.SetToolTip(this.SetSnoozeBtn, "Set the time to wait after pushing the snooze button");
            this.SetSnoozeBtn.Click += new System.EventHandler(this.SetSnoozeBtn_Click);
            // 
            // chkAlarmOn
            // 
            this.chkAlarmOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAlarmOn.Location = new System.Drawing.Point(168, 8);
            this.chkAlarmOn.Name = "chkAlarmOn";
            this.chkAlarmOn.Size = new System.Drawing.Size(104, 24);
            this.chkAlarmOn.TabIndex = 21;
            this.chkAlarmOn.Text = "Alarm &On";
            this.toolTip1.SetToolTip(this.chkAlarmOn, "Turn the alarm on for this clock");
            this.chkAlarmOn.CheckedChanged += new System.EventHandler(this.chkAlarmOn_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(48, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 41);
            this.label1.TabIndex = 9;
            this.label1.Text = ":";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Arial", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(104, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(16, 41);
            this.label2.TabIndex = 9;
            this.label2.Text = ":";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UpSecond
            // 
            this.UpSecond.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.UpSecond.Font = new System.Drawing.Font("Webdings", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.UpSecond.Location = new System.Drawing.Point(140, 8);
            this.UpSecond.Name = "UpSecond";
            this.UpSecond.Size = new System.Drawing.Size(20, 24);
            this.UpSecond.TabIndex = 20;
            this.UpSecond.Text = "5";
            this.toolTip1.SetToolTip(this.UpSecond, "+1 Second");
            this.UpSecond.Click += new System.EventHandler(this.UpHour_Click);
            // 
            // DownMinute10
            // 
            this.DownMinute10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.DownMinute10.Font = new System.Drawing.Font("Webdings", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.DownMinute10.Location = new System.Drawing.Point(64, 73);
            this.DownMinute10.Name = "DownMinute10";
            this.DownMinute10.Size = new System.Drawing.Size(20, 24);
            this.DownMinute10.TabIndex = 9;
            this.DownMinute10.Text = "6";
            this.toolTip1.SetToolTip(this.DownMinute10, "-10 Minutes");
            this.DownMinute10.Click += new System.EventHandler(this.UpHour_Click);
            // 
            // DownSecond
            // 
            this.DownSecond.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.DownSecond.Font = new System.Drawing.Font("Webdings", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.DownSecond.Location = new System.Drawing.Point(140, 73);
            this.DownSecond.Name = "DownSecond";
            this.DownSecond.Size = new System.Drawing.Size(20, 24);
            this.DownSecond.TabIndex = 17;
            this.DownSecond.Text = "6";
            this.toolTip1.SetToolTip(this.DownSecond, "-1 Second");
            this.DownSecond.Click += new System.EventHandler(this.UpHour_Click);
            // 
            // SetMinute
            // 
            this.SetMinute.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SetMinute.Font = new System.Drawing.Font("Arial", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SetMinute.Location = new System.Drawing.Point(64, 32);
            this.SetMinute.Name = "SetMinute";
            this.SetMinute.Size = new System.Drawing.Size(40, 41);
            this.SetMinute.TabIndex = 11;
            this.SetMinute.Text = "00";
            this.SetMinute.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.SetMinute.TextChanged += new System.EventHandler(this.SetSecond_TextChanged);
            // 
            // ClrHour
            // 
            this.ClrHour.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ClrHour.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ClrHour.Location = new System.Drawing.Point(8, 97);
            this.ClrHour.Name = "ClrHour";
            this.ClrHour.Size = new System.Drawing.Size(40, 24);
            this.ClrHour.TabIndex = 1;
            this.ClrHour.Text = "Clear";
            this.toolTip1.SetToolTip(this.ClrHour, "Set hours to zero");
            this.ClrHour.Click += new System.EventHandler(this.ClrHour_Click);
            // 
            // SetSecond
            // 
            this.SetSecond.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SetSecond.Font = new System.Drawing.Font("Arial", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SetSecond.Location = new System.Drawing.Point(120, 32);
            this.SetSecond.Name = "SetSecond";
            this.SetSecond.Size = new System.Drawing.Size(40, 41);
            this.SetSecond.TabIndex = 18;
            this.SetSecond.Text = "00";
            this.SetSecond.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.SetSecond.TextChanged += new System.EventHandler(this.SetSecond_TextChanged);
            // 
            // DownSecond10
            // 
            this.DownSecond10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.DownSecond10.Font = new System.Drawing.Font("Webdings", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.DownSecond10.Location = new System.Drawing.Point(120, 73);
            this.DownSecond10.Name = "DownSecond10";
            this.DownSecond10.Size = new System.Drawing.Size(20, 24);
            this.DownSecond10.TabIndex = 16;
            this.DownSecond10.Text = "6";
            this.toolTip1.SetToolTip(this.DownSecond10, "-10 Seconds");
            this.DownSecond10.Click += new System.EventHandler(this.UpHour_Click);
            // 
            // DownHour10
            // 
            this.DownHour10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.DownHour10.Font = new System.Drawing.Font("Webdings", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.DownHour10.Location = new System.Drawing.Point(8, 73);
            this.DownHour10.Name = "DownHour10";
            this.DownHour10.Size = new System.Drawing.Size(20, 24);
            this.DownHour10.TabIndex = 2;
            this.DownHour10.Text = "6";
            this.toolTip1.SetToolTip(this.DownHour10, "-10 Hours");
            this.DownHour10.Click += new System.EventHandler(this.UpHour_Click);
            // 
            // UpHour
            // 
            this.UpHour.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.UpHour.Font = new System.Drawing.Font("Webdings", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.UpHour.Location = new System.Drawing.Point(28, 8);
            this.UpHour.Name = "UpHour";
            this.UpHour.Size = new System.Drawing.Size(20, 24);
            this.UpHour.TabIndex = 6;
            this.UpHour.Text = "5";
            this.toolTip1.SetToolTip(this.UpHour, "+1 Hour");
            this.UpHour.Click += new System.EventHandler(this.UpHour_Click);
            // 
            // DownHour
            // 
            this.DownHour.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.DownHour.Font = new System.Drawing.Font("Webdings", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.DownHour.Location = new System.Drawing.Point(28, 73);
            this.DownHour.Name = "DownHour";
            this.DownHour.Size = new System.Drawing.Size(20, 24);
            this.DownHour.TabIndex = 3;
            this.DownHour.Text = "6";
            this.toolTip1.SetToolTip(this.DownHour, "-1 Hour");
            this.DownHour.Click += new System.EventHandler(this.UpHour_Click);
            // 
            // UpMinute10
            // 
            this.UpMinute10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.UpMinute10.Font = new System.Drawing.Font("Webdings", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.UpMinute10.Location = new System.Drawing.Point(64, 8);
            this.UpMinute10.Name = "UpMinute10";
            this.UpMinute10.Size = new System.Drawing.Size(20, 24);
            this.UpMinute10.TabIndex = 12;
            this.UpMinute10.Text = "5";
            this.toolTip1.SetToolTip(this.UpMinute10, "+10 Minutes");
            this.UpMinute10.Click += new System.EventHandler(this.UpHour_Click);
            // 
            // ClrMinute
            // 
            this.ClrMinute.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ClrMinute.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ClrMinute.Location = new System.Drawing.Point(64, 97);
            this.ClrMinute.Name = "ClrMinute";
            this.ClrMinute.Size = new System.Drawing.Size(40, 24);
            this.ClrMinute.TabIndex = 8;
            this.ClrMinute.Text = "Clear";
            this.toolTip1.SetToolTip(this.ClrMinute, "Set minutes to zero");
            this.ClrMinute.Click += new System.EventHandler(this.ClrHour_Click);
            // 
            // UpSecond10
            // 
            this.UpSecond10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.UpSecond10.Font = new System.Drawing.Font("Webdings", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.UpSecond10.Location = new System.Drawing.Point(120, 8);
            this.UpSecond10.Name = "UpSecond10";
            this.UpSecond10.Size = new System.Drawing.Size(20, 24);
            this.UpSecond10.TabIndex = 19;
            this.UpSecond10.Text = "5";
            this.toolTip1.SetToolTip(this.UpSecond10, "+10 Seconds");
            this.UpSecond10.Click += new System.EventHandler(this.UpHour_Click);
            // 
            // DownMinute
            // 
            this.DownMinute.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.DownMinute.Font = new System.Drawing.Font("Webdings", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.DownMinute.Location = new System.Drawing.Point(84, 73);
            this.DownMinute.Name = "DownMinute";
            this.DownMinute.Size = new System.Drawing.Size(20, 24);
            this.DownMinute.TabIndex = 10;
            this.DownMinute.Text = "6";
            this.toolTip1.SetToolTip(this.DownMinute, "-1 Minute");
            this.DownMinute.Click += new System.EventHandler(this.UpHour_Click);
            // 
            // UpMinute
            // 
            this.UpMinute.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.UpMinute.Font = new System.Drawing.Font("Webdings", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.UpMinute.Location = new System.Drawing.Point(84, 8);
            this.UpMinute.Name = "UpMinute";
            this.UpMinute.Size = new System.Drawing.Size(20, 24);
            this.UpMinute.TabIndex = 13;
            this.UpMinute.Text = "5";
            this.toolTip1.SetToolTip(this.UpMinute, "+1 Minute");
            this.UpMinute.Click += new System.EventHandler(this.UpHour_Click);
            // 
            // AlarmButton
            // 
            this.AlarmButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.AlarmButton.Location = new System.Drawing.Point(168, 32);
            this.AlarmButton.Name = "AlarmButton";
            this.AlarmButton.Size = new System.Drawing.Size(70, 23);
            this.AlarmButton.TabIndex = 22;
            this.AlarmButton.Text = "Set &Alarm";
            this.toolTip1.SetToolTip(this.AlarmButton, "Set the alarm time");
            this.AlarmButton.Click += new System.EventHandler(this.AlarmButton_Click);
            // 
            // AlarmLabel
            // 
            this.AlarmLabel.BackColor = System.Drawing.SystemColors.Highlight;
            this.AlarmLabel.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AlarmLabel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.AlarmLabel.Location = new System.Drawing.Point(170, 61);
            this.AlarmLabel.Name = "AlarmLabel";
            this.AlarmLabel.Size = new System.Drawing.Size(101, 21);
            this.AlarmLabel.TabIndex = 3;
            this.AlarmLabel.Text = "00:00";
            this.AlarmLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PMButton
            // 
            this.PMButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.PMButton.Location = new System.Drawing.Point(241, 32);
            this.PMButton.Name = "PMButton";
            this.PMButton.Size = new System.Drawing.Size(38, 23);
            this.PMButton.TabIndex = 23;
            this.PMButton.Text = "&PM";
            this.toolTip1.SetToolTip(this.PMButton, "Switch alarm time between AM and PM");
            this.PMButton.Click += new System.EventHandler(this.PMButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.CausesValidation = false;
            this.groupBox1.Controls.Add(this.StopWatchMode);
            this.groupBox1.Controls.Add(this.AlarmClockMode);
            this.groupBox1.Controls.Add(this.CountdownMode);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(16, 170);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(110, 104);
            this.groupBox1.TabIndex = 25;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "&Mode";
            // 
            // StopWatchMode
            // 
            this.StopWatchMode.CausesValidation = false;
            this.StopWatchMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.StopWatchMode.Location = new System.Drawing.Point(18, 71);
            this.StopWatchMode.Name = "StopWatchMode";
            this.StopWatchMode.Size = new System.Drawing.Size(83, 24);
            this.StopWatchMode.TabIndex = 2;
            this.StopWatchMode.Text = "&Stopwatch";
            this.toolTip1.SetToolTip(this.StopWatchMode, "Change to a stopwatch");
            this.StopWatchMode.Click += new System.EventHandler(this.Mode_Click);
            // 
            // AlarmClockMode
            // 
            this.AlarmClockMode.CausesValidation = false;
            this.AlarmClockMode.Checked = true;
            this.AlarmClockMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.AlarmClockMode.Location = new System.Drawing.Point(18, 45);
            this.AlarmClockMode.Name = "AlarmClockMode";
            this.AlarmClockMode.Size = new System.Drawing.Size(83, 24);
            this.AlarmClockMode.TabIndex = 1;
            this.AlarmClockMode.TabStop = true;
            this.AlarmClockMode.Text = "&Clock";
            this.toolTip1.SetToolTip(this.AlarmClockMode, "Change to an alarm clock");
            this.AlarmClockMode.Click += new System.EventHandler(this.Mode_Click);
            // 
            // CountdownMode
            // 
            this.CountdownMode.CausesValidation = false;
            this.CountdownMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CountdownMode.Location = new System.Drawing.Point(18, 19);
            this.CountdownMode.Name = "CountdownMode";
            this.CountdownMode.Size = new System.Drawing.Size(83, 24);
            this.CountdownMode.TabIndex = 0;
            this.CountdownMode.Text = "&Timer";
            this.toolTip1.SetToolTip(this.CountdownMode, "Change clock to a timer");
            this.CountdownMode.Click += new System.EventHandler(this.Mode_Click);
            // 
            // chkAMPM
            // 
            this.chkAMPM.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAMPM.Location = new System.Drawing.Point(7, 16);
            this.chkAMPM.Name = "chkAMPM";
            this.chkAMPM.Size = new System.Drawing.Size(194, 24);
            this.chkAMPM.TabIndex = 0;
            this.chkAMPM.Text = "Use AM/PM Indicator";
            this.toolTip1.SetToolTip(this.chkAMPM, "Display an AM/PM indicator on the clock");
            this.chkAMPM.CheckedChanged += new System.EventHandler(this.chkAMPM_CheckedChanged);
            // 
            // StopSoundButton
            // 
            this.StopSoundButton.Enabled = false;
            this.StopSoundButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.StopSoundButton.Font = new System.Drawing.Font("Webdings", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.StopSoundButton.Location = new System.Drawing.Point(244, 126);
            this.StopSoundButton.Name = "StopSoundButton";
            this.StopSoundButton.Size = new System.Drawing.Size(24, 24);
            this.StopSoundButton.TabIndex = 7;
            this.StopSoundButton.Text = "<";
            this.toolTip1.SetToolTip(this.StopSoundButton, "Stop playing the sound");
            this.StopSoundButton.Click += new System.EventHandler(this.StopSoundButton_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.SetPage);
            this.tabControl1.Controls.Add(this.FormatPage);
            this.tabControl1.Controls.Add(this.StylePage);
            this.tabControl1.Controls.Add(this.SoundPage);
            this.tabControl1.Controls.Add(this.OptionsPage);
            this.tabControl1.Controls.Add(this.HiddenPage);
            this.tabControl1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabControl1.Location = new System.Drawing.Point(0, 87);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Padding = new System.Drawing.Point(4, 2);
            this.tabControl1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.ShowToolTips = true;
            this.tabControl1.Size = new System.Drawing.Size(455, 384);
            this.tabControl1.TabIndex = 7;
            this.toolTip1.SetToolTip(this.tabControl1, "Select a tab to set options");
            // 
            // FormatPage
            // 
            this.FormatPage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.FormatPage.Controls.Add(this.label13);
            this.FormatPage.Controls.Add(this.txtCaption);
            this.FormatPage.Controls.Add(this.groupBox2);
            this.FormatPage.Controls.Add(this.groupBox3);
            this.FormatPage.Controls.Add(this.btnApplyFormats);
            this.FormatPage.Location = new System.Drawing.Point(4, 20);
            this.FormatPage.Name = "FormatPage";
            this.FormatPage.Size = new System.Drawing.Size(447, 360);
            this.FormatPage.TabIndex = 6;
            this.FormatPage.Text = "Display Format";
            this.toolTip1.SetToolTip(this.FormatPage, "Change format of date and time display");
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(132, 16);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(68, 13);
            this.label13.TabIndex = 1;
            this.label13.Text = "Clock &Name:";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.label13, "Set a new name for this clock, usually the name of the city is used");
            // 
            // txtCaption
            // 
            this.txtCaption.Location = new System.Drawing.Point(212, 12);
            this.txtCaption.Name = "txtCaption";
            this.txtCaption.Size = new System.Drawing.Size(222, 20);
            this.txtCaption.TabIndex = 2;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lstTimeFormat);
            this.groupBox2.Controls.Add(this.txtTimeFormat);
            this.groupBox2.Controls.Add(this.chkAMPM);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox2.Location = new System.Drawing.Point(5, 40);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(213, 313);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "&Time Format";
            this.toolTip1.SetToolTip(this.groupBox2, "Set the display format for the upper line of the clock text");
            // 
            // lstTimeFormat
            // 
            this.lstTimeFormat.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Example});
            listViewItem1.Tag = "1";
            listViewItem2.Tag = "1";
            listViewItem3.Tag = "1";
            listViewItem4.Tag = "1";
            listViewItem5.Tag = "0";
            listViewItem6.Tag = "0";
            listViewItem7.Tag = "1";
            listViewItem8.Tag = "0";
            listViewItem9.Tag = "0";
            listViewItem10.Tag = "0";
            listViewItem11.Tag = "0";
            listViewItem12.Tag = "0";
            listViewItem13.Tag = "0";
            this.lstTimeFormat.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6,
            listViewItem7,
            listViewItem8,
            listViewItem9,
            listViewItem10,
            listViewItem11,
            listViewItem12,
            listViewItem13});
            this.lstTimeFormat.Location = new System.Drawing.Point(6, 42);
            this.lstTimeFormat.MultiSelect = false;
            this.lstTimeFormat.Name = "lstTimeFormat";
            this.lstTimeFormat.Size = new System.Drawing.Size(203, 238);
            this.lstTimeFormat.TabIndex = 1;
            this.toolTip1.SetToolTip(this.lstTimeFormat, "Select a standard format");
            this.lstTimeFormat.UseCompatibleStateImageBehavior = false;
            this.lstTimeFormat.View = System.Windows.Forms.View.Details;
            this.lstTimeFormat.SelectedIndexChanged += new System.EventHandler(this.lstTimeFormat_SelectedIndexChanged);
            // 
            // Example
            // 
            this.Example.Text = "Example";
            this.Example.Width = 199;
            // 
            // txtTimeFormat
            // 
            this.txtTimeFormat.Location = new System.Drawing.Point(6, 288);
            this.txtTimeFormat.Name = "txtTimeFormat";
            this.txtTimeFormat.Size = new System.Drawing.Size(203, 20);
            this.txtTimeFormat.TabIndex = 2;
            this.toolTip1.SetToolTip(this.txtTimeFormat, "Enter a custom format");
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lstDateFormat);
            this.groupBox3.Controls.Add(this.txtDateFormat);
            this.groupBox3.Controls.Add(this.chkShowRemaining);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox3.Location = new System.Drawing.Point(226, 40);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(213, 312);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "&Date Format";
            this.toolTip1.SetToolTip(this.groupBox3, "Set the format for the lower line of the clock text");
            // 
            // lstDateFormat
            // 
            this.lstDateFormat.AllowColumnReorder = true;
            this.lstDateFormat.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lstDateFormat.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem14,
            listViewItem15,
            listViewItem16,
            listViewItem17,
            listViewItem18,
            listViewItem19,
            listViewItem20,
            listViewItem21,
            listViewItem22,
            listViewItem23,
            listViewItem24});
            this.lstDateFormat.Location = new System.Drawing.Point(5, 42);
            this.lstDateFormat.MultiSelect = false;
            this.lstDateFormat.Name = "lstDateFormat";
            this.lstDateFormat.Size = new System.Drawing.Size(203, 239);
            this.lstDateFormat.TabIndex = 1;
            this.toolTip1.SetToolTip(this.lstDateFormat, "Select a standard format");
            this.lstDateFormat.UseCompatibleStateImageBehavior = false;
            this.lstDateFormat.View = System.Windows.Forms.View.Details;
            this.lstDateFormat.SelectedIndexChanged += new System.EventHandler(this.lstDateFormat_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Example";
            this.columnHeader1.Width = 199;
            // 
            // txtDateFormat
            // 
            this.txtDateFormat.Location = new System.Drawing.Point(5, 287);
            this.txtDateFormat.Name = "txtDateFormat";
            this.txtDateFormat.Size = new System.Drawing.Size(203, 20);
            this.txtDateFormat.TabIndex = 2;
            this.toolTip1.SetToolTip(this.txtDateFormat, "Enter a custom format");
            // 
            // chkShowRemaining
            // 
            this.chkShowRemaining.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkShowRemaining.Location = new System.Drawing.Point(6, 17);
            this.chkShowRemaining.Name = "chkShowRemaining";
            this.chkShowRemaining.Size = new System.Drawing.Size(201, 24);
            this.chkShowRemaining.TabIndex = 0;
            this.chkShowRemaining.Text = "Show Time Remaining Until Alarm";
            this.toolTip1.SetToolTip(this.chkShowRemaining, "When the alarm is set, show a countdown until the alarm sounds");
            this.chkShowRemaining.CheckedChanged += new System.EventHandler(this.chkShowRemaining_CheckedChanged);
            // 
            // btnApplyFormats
            // 
            this.btnApplyFormats.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnApplyFormats.Location = new System.Drawing.Point(10, 12);
            this.btnApplyFormats.Name = "btnApplyFormats";
            this.btnApplyFormats.Size = new System.Drawing.Size(92, 23);
            this.btnApplyFormats.TabIndex = 0;
            this.btnApplyFormats.Text = "&Apply Changes";
            this.toolTip1.SetToolTip(this.btnApplyFormats, "Apply the changes to the current clock");
            this.btnApplyFormats.Click += new System.EventHandler(this.btnApplyFormats_Click);
            // 
            // StylePage
            // 
            this.StylePage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.StylePage.Controls.Add(this.label20);
            this.StylePage.Controls.Add(this.label19);
            this.StylePage.Controls.Add(this.DateDropOffset);
            this.StylePage.Controls.Add(this.TimeDropOffset);
            this.StylePage.Controls.Add(this.chkDropDate);
            this.StylePage.Controls.Add(this.chkDropTime);
            this.StylePage.Controls.Add(this.label17);
            this.StylePage.Controls.Add(this.btnDateSmaller);
            this.StylePage.Controls.Add(this.btnDateBigger);
            this.StylePage.Controls.Add(this.btnHorizontal);
            this.StylePage.Controls.Add(this.btnVertical);
            this.StylePage.Controls.Add(this.btnTimeSmaller);
            this.StylePage.Controls.Add(this.btnTimeBigger);
            this.StylePage.Controls.Add(this.label12);
            this.StylePage.Controls.Add(this.btnTimeFont);
            this.StylePage.Controls.Add(this.btnDateFont);
            this.StylePage.Controls.Add(this.ColorButton);
            this.StylePage.Controls.Add(this.label6);
            this.StylePage.Controls.Add(this.chkAlwaysOnTop);
            this.StylePage.Controls.Add(this.OpacityBox);
            this.StylePage.Controls.Add(this.chkOpacity);
            this.StylePage.Controls.Add(this.chkTransparent);
            this.StylePage.Location = new System.Drawing.Point(4, 20);
            this.StylePage.Name = "StylePage";
            this.StylePage.Size = new System.Drawing.Size(447, 360);
            this.StylePage.TabIndex = 4;
            this.StylePage.Text = "Style & Layout";
            this.toolTip1.SetToolTip(this.StylePage, "Set fonts, colors, etc.");
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(344, 129);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(43, 23);
            this.label20.TabIndex = 18;
            this.label20.Text = "Offset";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(344, 98);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(48, 23);
            this.label19.TabIndex = 11;
            this.label19.Text = "Offset";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DateDropOffset
            // 
            this.DateDropOffset.Location = new System.Drawing.Point(284, 132);
            this.DateDropOffset.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.DateDropOffset.Name = "DateDropOffset";
            this.DateDropOffset.Size = new System.Drawing.Size(56, 20);
            this.DateDropOffset.TabIndex = 17;
            this.DateDropOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.DateDropOffset, "Set the drop shadow offset");
            this.DateDropOffset.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.DateDropOffset.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.DateDropOffset.TextChanged += new System.EventHandler(this.DateDropOffset_ValueChanged);
            this.DateDropOffset.ValueChanged += new System.EventHandler(this.DateDropOffset_ValueChanged);
            // 
            // TimeDropOffset
            // 
            this.TimeDropOffset.Location = new System.Drawing.Point(284, 98);
            this.TimeDropOffset.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.TimeDropOffset.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.TimeDropOffset.Name = "TimeDropOffset";
            this.TimeDropOffset.Size = new System.Drawing.Size(56, 20);
            this.TimeDropOffset.TabIndex = 10;
            this.TimeDropOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.TimeDropOffset, "Set the drop shadow offset");
            this.TimeDropOffset.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.TimeDropOffset.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.TimeDropOffset.TextChanged += new System.EventHandler(this.TimeDropOffset_ValueChanged);
            this.TimeDropOffset.ValueChanged += new System.EventHandler(this.TimeDropOffset_ValueChanged);
            // 
            // chkDropDate
            // 
            this.chkDropDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDropDate.Location = new System.Drawing.Point(212, 130);
            this.chkDropDate.Name = "chkDropDate";
            this.chkDropDate.Size = new System.Drawing.Size(68, 24);
            this.chkDropDate.TabIndex = 16;
            this.chkDropDate.Text = "Shadow";
            this.toolTip1.SetToolTip(this.chkDropDate, "Turn on the drop shadow");
            this.chkDropDate.CheckedChanged += new System.EventHandler(this.chkDropDate_CheckedChanged);
            // 
            // chkDropTime
            // 
            this.chkDropTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDropTime.Location = new System.Drawing.Point(212, 97);
            this.chkDropTime.Name = "chkDropTime";
            this.chkDropTime.Size = new System.Drawing.Size(68, 24);
            this.chkDropTime.TabIndex = 9;
            this.chkDropTime.Text = "Shadow";
            this.toolTip1.SetToolTip(this.chkDropTime, "Turn on the drop shadow");
            this.chkDropTime.CheckedChanged += new System.EventHandler(this.chkDropTime_CheckedChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(153, 131);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(27, 13);
            this.label17.TabIndex = 15;
            this.label17.Text = "Size";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDateSmaller
            // 
            this.btnDateSmaller.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDateSmaller.Font = new System.Drawing.Font("Webdings", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnDateSmaller.Location = new System.Drawing.Point(129, 125);
            this.btnDateSmaller.Name = "btnDateSmaller";
            this.btnDateSmaller.Size = new System.Drawing.Size(20, 24);
            this.btnDateSmaller.TabIndex = 14;
            this.btnDateSmaller.Text = "6";
            this.toolTip1.SetToolTip(this.btnDateSmaller, "Decrease the size of the date font");
            this.btnDateSmaller.Click += new System.EventHandler(this.btnDateSmaller_Click);
            // 
            // btnDateBigger
            // 
            this.btnDateBigger.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDateBigger.Font = new System.Drawing.Font("Webdings", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnDateBigger.Location = new System.Drawing.Point(108, 125);
            this.btnDateBigger.Name = "btnDateBigger";
            this.btnDateBigger.Size = new System.Drawing.Size(20, 24);
            this.btnDateBigger.TabIndex = 13;
            this.btnDateBigger.Text = "5";
            this.toolTip1.SetToolTip(this.btnDateBigger, "Increase the size of the date font");
            this.btnDateBigger.Click += new System.EventHandler(this.btnDateBigger_Click);
            // 
            // btnHorizontal
            // 
            this.btnHorizontal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnHorizontal.Location = new System.Drawing.Point(8, 227);
            this.btnHorizontal.Name = "btnHorizontal";
            this.btnHorizontal.Size = new System.Drawing.Size(135, 23);
            this.btnHorizontal.TabIndex = 21;
            this.btnHorizontal.Text = "Arrange All &Horizontally";
            this.toolTip1.SetToolTip(this.btnHorizontal, "Put all the clocks in a horizontal line");
            this.btnHorizontal.Click += new System.EventHandler(this.btnHorizontal_Click);
            // 
            // btnVertical
            // 
            this.btnVertical.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnVertical.Location = new System.Drawing.Point(8, 193);
            this.btnVertical.Name = "btnVertical";
            this.btnVertical.Size = new System.Drawing.Size(135, 23);
            this.btnVertical.TabIndex = 20;
            this.btnVertical.Text = "Arrange All &Vertically";
            this.toolTip1.SetToolTip(this.btnVertical, "Put all the clocks in a vertical line");
            this.btnVertical.Click += new System.EventHandler(this.btnVertical_Click);
            // 
            // btnTimeSmaller
            // 
            this.btnTimeSmaller.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnTimeSmaller.Font = new System.Drawing.Font("Webdings", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnTimeSmaller.Location = new System.Drawing.Point(128, 91);
            this.btnTimeSmaller.Name = "btnTimeSmaller";
            this.btnTimeSmaller.Size = new System.Drawing.Size(20, 24);
            this.btnTimeSmaller.TabIndex = 7;
            this.btnTimeSmaller.Text = "6";
            this.toolTip1.SetToolTip(this.btnTimeSmaller, "Decrease the size of the time font");
            this.btnTimeSmaller.Click += new System.EventHandler(this.btnTimeSmaller_Click);
            // 
            // btnTimeBigger
            // 
            this.btnTimeBigger.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnTimeBigger.Font = new System.Drawing.Font("Webdings", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnTimeBigger.Location = new System.Drawing.Point(107, 91);
            this.btnTimeBigger.Name = "btnTimeBigger";
            this.btnTimeBigger.Size = new System.Drawing.Size(20, 24);
            this.btnTimeBigger.TabIndex = 6;
            this.btnTimeBigger.Text = "5";
            this.toolTip1.SetToolTip(this.btnTimeBigger, "Increase the size of the time font");
            this.btnTimeBigger.Click += new System.EventHandler(this.btnTimeBigger_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(153, 98);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(27, 13);
            this.label12.TabIndex = 8;
            this.label12.Text = "Size";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnTimeFont
            // 
            this.btnTimeFont.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnTimeFont.Location = new System.Drawing.Point(8, 91);
            this.btnTimeFont.Name = "btnTimeFont";
            this.btnTimeFont.Size = new System.Drawing.Size(92, 23);
            this.btnTimeFont.TabIndex = 5;
            this.btnTimeFont.Text = "Set &Time Font ...";
            this.toolTip1.SetToolTip(this.btnTimeFont, "Set the time font style and size");
            this.btnTimeFont.Click += new System.EventHandler(this.btnTimeFont_Click);
            // 
            // btnDateFont
            // 
            this.btnDateFont.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDateFont.Location = new System.Drawing.Point(8, 125);
            this.btnDateFont.Name = "btnDateFont";
            this.btnDateFont.Size = new System.Drawing.Size(92, 23);
            this.btnDateFont.TabIndex = 12;
            this.btnDateFont.Text = "Set &Date Font ...";
            this.btnDateFont.Click += new System.EventHandler(this.btnDateFont_Click);
            // 
            // ColorButton
            // 
            this.ColorButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ColorButton.Location = new System.Drawing.Point(8, 159);
            this.ColorButton.Name = "ColorButton";
            this.ColorButton.Size = new System.Drawing.Size(92, 23);
            this.ColorButton.TabIndex = 19;
            this.ColorButton.Text = "Set &Colors ...";
            this.toolTip1.SetToolTip(this.ColorButton, "Set date, time, and background colors");
            this.ColorButton.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(200, 32);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(24, 16);
            this.label6.TabIndex = 3;
            this.label6.Text = "%";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkAlwaysOnTop
            // 
            this.chkAlwaysOnTop.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAlwaysOnTop.Location = new System.Drawing.Point(8, 56);
            this.chkAlwaysOnTop.Name = "chkAlwaysOnTop";
            this.chkAlwaysOnTop.Size = new System.Drawing.Size(104, 24);
            this.chkAlwaysOnTop.TabIndex = 4;
            this.chkAlwaysOnTop.Text = "Always On Top";
            this.toolTip1.SetToolTip(this.chkAlwaysOnTop, "Put the clock on top of all other windows");
            this.chkAlwaysOnTop.CheckedChanged += new System.EventHandler(this.chkAlwaysOnTop_CheckedChanged);
            // 
            // OpacityBox
            // 
            this.OpacityBox.Location = new System.Drawing.Point(144, 32);
            this.OpacityBox.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.OpacityBox.Name = "OpacityBox";
            this.OpacityBox.Size = new System.Drawing.Size(56, 20);
            this.OpacityBox.TabIndex = 2;
            this.OpacityBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.OpacityBox, "Set the opacity in percent");
            this.OpacityBox.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.OpacityBox.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.OpacityBox.ValueChanged += new System.EventHandler(this.OpacityBox_ValueChanged);
            // 
            // chkOpacity
            // 
            this.chkOpacity.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkOpacity.Location = new System.Drawing.Point(8, 32);
            this.chkOpacity.Name = "chkOpacity";
            this.chkOpacity.Size = new System.Drawing.Size(136, 24);
            this.chkOpacity.TabIndex = 1;
            this.chkOpacity.Text = "Translucent Display";
            this.toolTip1.SetToolTip(this.chkOpacity, "Make a semi-transparent clock display");
            this.chkOpacity.CheckedChanged += new System.EventHandler(this.chkOpacity_CheckedChanged);
            // 
            // chkTransparent
            // 
            this.chkTransparent.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkTransparent.Location = new System.Drawing.Point(8, 8);
            this.chkTransparent.Name = "chkTransparent";
            this.chkTransparent.Size = new System.Drawing.Size(152, 24);
            this.chkTransparent.TabIndex = 0;
            this.chkTransparent.Text = "Transparent Background";
            this.toolTip1.SetToolTip(this.chkTransparent, "Make the clock\'s background transparent");
            this.chkTransparent.CheckedChanged += new System.EventHandler(this.chkTransparent_CheckedChanged);
            // 
            // SoundPage
            // 
            this.SoundPage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.SoundPage.Controls.Add(this.label15);
            this.SoundPage.Controls.Add(this.trackBar1);
            this.SoundPage.Controls.Add(this.label3);
            this.SoundPage.Controls.Add(this.lstVoices);
            this.SoundPage.Controls.Add(this.TestVoiceLbl);
            this.SoundPage.Controls.Add(this.btnVoice);
            this.SoundPage.Controls.Add(this.chkUseVoice);
            this.SoundPage.Controls.Add(this.label5);
            this.SoundPage.Controls.Add(this.label4);
            this.SoundPage.Controls.Add(this.chkLoop);
            this.SoundPage.Controls.Add(this.SoundList);
            this.SoundPage.Controls.Add(this.SoundButton);
            this.SoundPage.Controls.Add(this.StopSoundButton);
            this.SoundPage.Controls.Add(this.groupBox4);
            this.SoundPage.Controls.Add(this.grpAnnounce);
            this.SoundPage.Controls.Add(this.chkShowPlayer);
            this.SoundPage.Location = new System.Drawing.Point(4, 20);
            this.SoundPage.Name = "SoundPage";
            this.SoundPage.Size = new System.Drawing.Size(447, 360);
            this.SoundPage.TabIndex = 1;
            this.SoundPage.Text = "Sound and Voice";
            this.toolTip1.SetToolTip(this.SoundPage, "Set alarm sounds, etc.");
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(342, 95);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(44, 23);
            this.label15.TabIndex = 14;
            this.label15.Text = "&Volume";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // trackBar1
            // 
            this.trackBar1.Location = new System.Drawing.Point(348, 114);
            this.trackBar1.Maximum = 1000;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBar1.Size = new System.Drawing.Size(45, 159);
            this.trackBar1.TabIndex = 15;
            this.trackBar1.TickFrequency = 100;
            this.toolTip1.SetToolTip(this.trackBar1, "Adjust the volume of the alarm sound and voice");
            this.trackBar1.Value = 1000;
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(184, 232);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "&Select A Voice";
            // 
            // lstVoices
            // 
            this.lstVoices.Location = new System.Drawing.Point(182, 249);
            this.lstVoices.Name = "lstVoices";
            this.lstVoices.Size = new System.Drawing.Size(120, 82);
            this.lstVoices.TabIndex = 12;
            this.toolTip1.SetToolTip(this.lstVoices, "Select one of the synthetic voices");
            this.lstVoices.SelectedIndexChanged += new System.EventHandler(this.lstVoices_SelectedIndexChanged);
            // 
            // TestVoiceLbl
            // 
            this.TestVoiceLbl.Location = new System.Drawing.Point(212, 208);
            this.TestVoiceLbl.Name = "TestVoiceLbl";
            this.TestVoiceLbl.Size = new System.Drawing.Size(77, 15);
            this.TestVoiceLbl.TabIndex = 9;
            this.TestVoiceLbl.Text = "&Test Voice";
            // 
            // btnVoice
            // 
            this.btnVoice.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnVoice.Font = new System.Drawing.Font("Webdings", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnVoice.Location = new System.Drawing.Point(184, 203);
            this.btnVoice.Name = "btnVoice";
            this.btnVoice.Size = new System.Drawing.Size(24, 24);
            this.btnVoice.TabIndex = 10;
            this.btnVoice.Text = "4";
            this.toolTip1.SetToolTip(this.btnVoice, "Test the voice");
            this.btnVoice.Click += new System.EventHandler(this.btnVoice_Click);
            // 
            // chkUseVoice
            // 
            this.chkUseVoice.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkUseVoice.Location = new System.Drawing.Point(14, 99);
            this.chkUseVoice.Name = "chkUseVoice";
            this.chkUseVoice.Size = new System.Drawing.Size(140, 24);
            this.chkUseVoice.TabIndex = 2;
            this.chkUseVoice.Text = "Use &Voice for Alarm";
            this.toolTip1.SetToolTip(this.chkUseVoice, "The voice selected below will be used to announce the alarm");
            this.chkUseVoice.CheckedChanged += new System.EventHandler(this.chkUseVoice_CheckedChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(242, 109);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 16);
            this.label5.TabIndex = 6;
            this.label5.Text = "&Stop";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(200, 109);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 16);
            this.label4.TabIndex = 4;
            this.label4.Text = "&Play";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkLoop
            // 
            this.chkLoop.Checked = true;
            this.chkLoop.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLoop.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkLoop.Location = new System.Drawing.Point(14, 127);
            this.chkLoop.Name = "chkLoop";
            this.chkLoop.Size = new System.Drawing.Size(120, 24);
            this.chkLoop.TabIndex = 3;
            this.chkLoop.Text = "&Continuous Loop";
            this.toolTip1.SetToolTip(this.chkLoop, "Play the alarm sound repeatedly");
            this.chkLoop.CheckedChanged += new System.EventHandler(this.chkLoop_CheckedChanged);
            // 
            // SoundList
            // 
            this.SoundList.DisplayMember = "Name";
            this.SoundList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SoundList.DropDownWidth = 300;
            this.SoundList.Location = new System.Drawing.Point(16, 39);
            this.SoundList.MaxDropDownItems = 20;
            this.SoundList.Name = "SoundList";
            this.SoundList.Size = new System.Drawing.Size(289, 21);
            this.SoundList.TabIndex = 1;
            this.toolTip1.SetToolTip(this.SoundList, "Select a sound file");
            // 
            // SoundButton
            // 
            this.SoundButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.SoundButton.Font = new System.Drawing.Font("Webdings", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.SoundButton.Location = new System.Drawing.Point(200, 126);
            this.SoundButton.Name = "SoundButton";
            this.SoundButton.Size = new System.Drawing.Size(24, 24);
            this.SoundButton.TabIndex = 5;
            this.SoundButton.Text = "4";
            this.toolTip1.SetToolTip(this.SoundButton, "Test the sound");
            this.SoundButton.Click += new System.EventHandler(this.SoundButton_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.chkSoundOn);
            this.groupBox4.Controls.Add(this.SoundLabel);
            this.groupBox4.Controls.Add(this.btnAddSound);
            this.groupBox4.Controls.Add(this.btnDeleteSound);
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox4.Location = new System.Drawing.Point(7, 5);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(304, 161);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "&Alarm Sound";
            // 
            // chkSoundOn
            // 
            this.chkSoundOn.Checked = true;
            this.chkSoundOn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSoundOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSoundOn.Location = new System.Drawing.Point(8, 64);
            this.chkSoundOn.Name = "chkSoundOn";
            this.chkSoundOn.Size = new System.Drawing.Size(156, 24);
            this.chkSoundOn.TabIndex = 1;
            this.chkSoundOn.Text = "Turn &On Alarm Sound";
            this.toolTip1.SetToolTip(this.chkSoundOn, "If not checked, the alarm will be silent");
            // 
            // SoundLabel
            // 
            this.SoundLabel.Location = new System.Drawing.Point(191, 13);
            this.SoundLabel.Name = "SoundLabel";
            this.SoundLabel.Size = new System.Drawing.Size(100, 16);
            this.SoundLabel.TabIndex = 0;
            this.SoundLabel.Text = "Sound &File";
            this.SoundLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnAddSound
            // 
            this.btnAddSound.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddSound.Location = new System.Drawing.Point(195, 61);
            this.btnAddSound.Name = "btnAddSound";
            this.btnAddSound.Size = new System.Drawing.Size(48, 23);
            this.btnAddSound.TabIndex = 2;
            this.btnAddSound.Text = "&Add ...";
            this.toolTip1.SetToolTip(this.btnAddSound, "Add a new sound to the list");
            this.btnAddSound.Click += new System.EventHandler(this.btnAddSound_Click);
            // 
            // btnDeleteSound
            // 
            this.btnDeleteSound.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDeleteSound.Location = new System.Drawing.Point(248, 61);
            this.btnDeleteSound.Name = "btnDeleteSound";
            this.btnDeleteSound.Size = new System.Drawing.Size(48, 23);
            this.btnDeleteSound.TabIndex = 3;
            this.btnDeleteSound.Text = "&Delete";
            this.toolTip1.SetToolTip(this.btnDeleteSound, "Delete a sound that was manually added to the list");
            this.btnDeleteSound.Click += new System.EventHandler(this.btnDeleteSound_Click);
            // 
            // grpAnnounce
            // 
            this.grpAnnounce.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpAnnounce.Controls.Add(this.rd5Minute);
            this.grpAnnounce.Controls.Add(this.rdNever);
            this.grpAnnounce.Controls.Add(this.rdMinute);
            this.grpAnnounce.Controls.Add(this.rdQuarterHour);
            this.grpAnnounce.Controls.Add(this.rdHour);
            this.grpAnnounce.Controls.Add(this.rd10Minute);
            this.grpAnnounce.Controls.Add(this.label11);
            this.grpAnnounce.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpAnnounce.Location = new System.Drawing.Point(8, 174);
            this.grpAnnounce.Name = "grpAnnounce";
            this.grpAnnounce.Size = new System.Drawing.Size(304, 177);
            this.grpAnnounce.TabIndex = 8;
            this.grpAnnounce.TabStop = false;
            this.grpAnnounce.Text = "&Voice Features";
            // 
            // rd5Minute
            // 
            this.rd5Minute.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rd5Minute.Location = new System.Drawing.Point(25, 104);
            this.rd5Minute.Name = "rd5Minute";
            this.rd5Minute.Size = new System.Drawing.Size(104, 16);
            this.rd5Minute.TabIndex = 4;
            this.rd5Minute.Text = "5 &Minutes";
            this.toolTip1.SetToolTip(this.rd5Minute, "Announce time every 5 minutes");
            this.rd5Minute.CheckedChanged += new System.EventHandler(this.rd_CheckedChanged);
            // 
            // rdNever
            // 
            this.rdNever.Checked = true;
            this.rdNever.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdNever.Location = new System.Drawing.Point(25, 144);
            this.rdNever.Name = "rdNever";
            this.rdNever.Size = new System.Drawing.Size(104, 16);
            this.rdNever.TabIndex = 6;
            this.rdNever.TabStop = true;
            this.rdNever.Text = "&Never";
            this.toolTip1.SetToolTip(this.rdNever, "Don\'t use the synthesized voice to announce the time");
            this.rdNever.CheckedChanged += new System.EventHandler(this.rd_CheckedChanged);
            // 
            // rdMinute
            // 
            this.rdMinute.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdMinute.Location = new System.Drawing.Point(25, 124);
            this.rdMinute.Name = "rdMinute";
            this.rdMinute.Size = new System.Drawing.Size(104, 16);
            this.rdMinute.TabIndex = 5;
            this.rdMinute.Text = "1 &Minute";
            this.toolTip1.SetToolTip(this.rdMinute, "Announce time every 1 minutes");
            this.rdMinute.CheckedChanged += new System.EventHandler(this.rd_CheckedChanged);
            // 
            // rdQuarterHour
            // 
            this.rdQuarterHour.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdQuarterHour.Location = new System.Drawing.Point(25, 64);
            this.rdQuarterHour.Name = "rdQuarterHour";
            this.rdQuarterHour.Size = new System.Drawing.Size(104, 16);
            this.rdQuarterHour.TabIndex = 2;
            this.rdQuarterHour.Text = "15 &Minutes";
            this.toolTip1.SetToolTip(this.rdQuarterHour, "Announce time every 15 minutes");
            this.rdQuarterHour.CheckedChanged += new System.EventHandler(this.rd_CheckedChanged);
            // 
            // rdHour
            // 
            this.rdHour.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdHour.Location = new System.Drawing.Point(25, 44);
            this.rdHour.Name = "rdHour";
            this.rdHour.Size = new System.Drawing.Size(104, 16);
            this.rdHour.TabIndex = 1;
            this.rdHour.Text = "1 &Hour";
            this.toolTip1.SetToolTip(this.rdHour, "Announce time every hour");
            this.rdHour.CheckedChanged += new System.EventHandler(this.rd_CheckedChanged);
            // 
            // rd10Minute
            // 
            this.rd10Minute.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rd10Minute.Location = new System.Drawing.Point(25, 84);
            this.rd10Minute.Name = "rd10Minute";
            this.rd10Minute.Size = new System.Drawing.Size(104, 16);
            this.rd10Minute.TabIndex = 3;
            this.rd10Minute.Text = "10 &Minutes";
            this.toolTip1.SetToolTip(this.rd10Minute, "Announce time every 10 minutes");
            this.rd10Minute.CheckedChanged += new System.EventHandler(this.rd_CheckedChanged);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(13, 28);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(130, 23);
            this.label11.TabIndex = 0;
            this.label11.Text = "&Announce Time Every";
            this.toolTip1.SetToolTip(this.label11, "Announce the time at fixed intervals with a synthesized voice");
            // 
            // chkShowPlayer
            // 
            this.chkShowPlayer.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkShowPlayer.Location = new System.Drawing.Point(324, 34);
            this.chkShowPlayer.Name = "chkShowPlayer";
            this.chkShowPlayer.Size = new System.Drawing.Size(104, 53);
            this.chkShowPlayer.TabIndex = 13;
            this.chkShowPlayer.Text = "&Show Audio Controls When Alarm Plays";
            this.chkShowPlayer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.chkShowPlayer, "Check this to display a control box whenever the alarm sound is playing");
            this.chkShowPlayer.CheckedChanged += new System.EventHandler(this.chkShowPlayer_CheckedChanged);
            // 
            // OptionsPage
            // 
            this.OptionsPage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.OptionsPage.Controls.Add(this.BtnShowHints);
            this.OptionsPage.Controls.Add(this.chkShowHint);
            this.OptionsPage.Controls.Add(this.chkQuickLaunch);
            this.OptionsPage.Controls.Add(this.pictureBox1);
            this.OptionsPage.Controls.Add(this.chkDesktopLink);
            this.OptionsPage.Controls.Add(this.chkRunOnStartup);
            this.OptionsPage.Controls.Add(this.chkHideOnStart);
            this.OptionsPage.Location = new System.Drawing.Point(4, 20);
            this.OptionsPage.Name = "OptionsPage";
            this.OptionsPage.Size = new System.Drawing.Size(447, 360);
            this.OptionsPage.TabIndex = 7;
            this.OptionsPage.Text = "Options";
            this.toolTip1.SetToolTip(this.OptionsPage, "Create shortcuts, set other options");
            // 
            // BtnShowHints
            // 
            this.BtnShowHints.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnShowHints.Location = new System.Drawing.Point(240, 260);
            this.BtnShowHints.Name = "BtnShowHints";
            this.BtnShowHints.Size = new System.Drawing.Size(101, 23);
            this.BtnShowHints.TabIndex = 7;
            this.BtnShowHints.Text = "Show Hints &Now";
            this.toolTip1.SetToolTip(this.BtnShowHints, "Display TimeTraveler hints");
            this.BtnShowHints.Click += new System.EventHandler(this.BtnShowHints_Click);
            // 
            // chkShowHint
            // 
            this.chkShowHint.Checked = true;
            this.chkShowHint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowHint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkShowHint.Location = new System.Drawing.Point(99, 260);
            this.chkShowHint.Name = "chkShowHint";
            this.chkShowHint.Size = new System.Drawing.Size(145, 24);
            this.chkShowHint.TabIndex = 6;
            this.chkShowHint.Text = "Show &Hints on Startup";
            this.toolTip1.SetToolTip(this.chkShowHint, "Display TimeTraveler hints when the program starts");
            this.chkShowHint.CheckedChanged += new System.EventHandler(this.chkShowHint_CheckedChanged);
            // 
            // chkQuickLaunch
            // 
            this.chkQuickLaunch.Checked = true;
            this.chkQuickLaunch.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkQuickLaunch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkQuickLaunch.Location = new System.Drawing.Point(99, 230);
            this.chkQuickLaunch.Name = "chkQuickLaunch";
            this.chkQuickLaunch.Size = new System.Drawing.Size(261, 24);
            this.chkQuickLaunch.TabIndex = 5;
            this.chkQuickLaunch.Text = "Show &Quick Launch Icon";
            this.toolTip1.SetToolTip(this.chkQuickLaunch, "Put a shortcut in the QuickLaunch area of the taskbar");
            this.chkQuickLaunch.CheckedChanged += new System.EventHandler(this.chkQuickLaunch_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(23, 18);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(404, 104);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            // 
            // chkDesktopLink
            // 
            this.chkDesktopLink.Checked = true;
            this.chkDesktopLink.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDesktopLink.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDesktopLink.Location = new System.Drawing.Point(99, 200);
            this.chkDesktopLink.Name = "chkDesktopLink";
            this.chkDesktopLink.Size = new System.Drawing.Size(261, 24);
            this.chkDesktopLink.TabIndex = 3;
            this.chkDesktopLink.Text = "Put Shortcut on the &Desktop";
            this.toolTip1.SetToolTip(this.chkDesktopLink, "Place a TimeTraveler shortcut on the desktop");
            this.chkDesktopLink.CheckedChanged += new System.EventHandler(this.chkDesktopLink_CheckedChanged);
            // 
            // chkRunOnStartup
            // 
            this.chkRunOnStartup.Checked = true;
            this.chkRunOnStartup.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRunOnStartup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkRunOnStartup.Location = new System.Drawing.Point(99, 170);
            this.chkRunOnStartup.Name = "chkRunOnStartup";
            this.chkRunOnStartup.Size = new System.Drawing.Size(261, 24);
            this.chkRunOnStartup.TabIndex = 2;
            this.chkRunOnStartup.Text = "Start Automatically at &Login";
            this.toolTip1.SetToolTip(this.chkRunOnStartup, "Place a shortcut in the \"Start\" menu so TimeTraveler will start automatically");
            this.chkRunOnStartup.CheckedChanged += new System.EventHandler(this.chkRunOnStartup_CheckedChanged);
            // 
            // chkHideOnStart
            // 
            this.chkHideOnStart.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkHideOnStart.Location = new System.Drawing.Point(99, 140);
            this.chkHideOnStart.Name = "chkHideOnStart";
            this.chkHideOnStart.Size = new System.Drawing.Size(164, 24);
            this.chkHideOnStart.TabIndex = 0;
            this.chkHideOnStart.Text = "&Hide Controls on Startup";
            this.toolTip1.SetToolTip(this.chkHideOnStart, "Check this to prevent this control panel from being displayed when the program st" +
        "arts");
            // 
            // HiddenPage
            // 
            this.HiddenPage.BackColor = System.Drawing.SystemColors.Control;
            this.HiddenPage.Controls.Add(this.chkUseGlobalMouseHook);
            this.HiddenPage.Controls.Add(this.chkNotifyIcon);
            this.HiddenPage.Controls.Add(this.chkShowInTaskBar);
            this.HiddenPage.Controls.Add(this.label7);
            this.HiddenPage.Location = new System.Drawing.Point(4, 20);
            this.HiddenPage.Name = "HiddenPage";
            this.HiddenPage.Size = new System.Drawing.Size(447, 360);
            this.HiddenPage.TabIndex = 8;
            this.HiddenPage.Text = "Hidden";
            // 
            // chkUseGlobalMouseHook
            // 
            this.chkUseGlobalMouseHook.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkUseGlobalMouseHook.Location = new System.Drawing.Point(52, 127);
            this.chkUseGlobalMouseHook.Name = "chkUseGlobalMouseHook";
            this.chkUseGlobalMouseHook.Size = new System.Drawing.Size(339, 24);
            this.chkUseGlobalMouseHook.TabIndex = 15;
            this.chkUseGlobalMouseHook.Text = "Use Global Mouse Hook (select clocks by dragging a rectangle)";
            this.toolTip1.SetToolTip(this.chkUseGlobalMouseHook, "Show an icon in the task bar when the control panel is open");
            this.chkUseGlobalMouseHook.CheckedChanged += new System.EventHandler(this.chkUseGlobalMouseHook_CheckedChanged);
            // 
            // chkNotifyIcon
            // 
            this.chkNotifyIcon.Checked = true;
            this.chkNotifyIcon.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNotifyIcon.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkNotifyIcon.Location = new System.Drawing.Point(52, 67);
            this.chkNotifyIcon.Name = "chkNotifyIcon";
            this.chkNotifyIcon.Size = new System.Drawing.Size(261, 24);
            this.chkNotifyIcon.TabIndex = 14;
            this.chkNotifyIcon.Text = "Show &Icon in Status Area of Taskbar";
            this.toolTip1.SetToolTip(this.chkNotifyIcon, "Place an icon with a context menu in the status area");
            // 
            // chkShowInTaskBar
            // 
            this.chkShowInTaskBar.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkShowInTaskBar.Location = new System.Drawing.Point(52, 97);
            this.chkShowInTaskBar.Name = "chkShowInTaskBar";
            this.chkShowInTaskBar.Size = new System.Drawing.Size(196, 24);
            this.chkShowInTaskBar.TabIndex = 13;
            this.chkShowInTaskBar.Text = "Show in &Task Bar";
            this.toolTip1.SetToolTip(this.chkShowInTaskBar, "Show an icon in the task bar when the control panel is open");
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 31);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(439, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "This page is normally hidden. I use it for some options that I don\'t wish to expos" +
    "e to the user.";
            this.label7.Visible = false;
            // 
            // CityLabel
            // 
            this.CityLabel.BackColor = System.Drawing.SystemColors.Highlight;
            this.CityLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CityLabel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.CityLabel.Location = new System.Drawing.Point(90, 30);
            this.CityLabel.Name = "CityLabel";
            this.CityLabel.Size = new System.Drawing.Size(198, 23);
            this.CityLabel.TabIndex = 10;
            this.CityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.CityLabel, "Shows the name of the clock");
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(11, 35);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(68, 13);
            this.label14.TabIndex = 9;
            this.label14.Text = "Clock Name:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnNewClock
            // 
            this.btnNewClock.BackColor = System.Drawing.SystemColors.Control;
            this.btnNewClock.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnNewClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNewClock.Location = new System.Drawing.Point(5, 58);
            this.btnNewClock.Name = "btnNewClock";
            this.btnNewClock.Size = new System.Drawing.Size(96, 23);
            this.btnNewClock.TabIndex = 1;
            this.btnNewClock.Text = "&New Clock";
            this.toolTip1.SetToolTip(this.btnNewClock, "Create a new clock with the default style");
            this.btnNewClock.UseVisualStyleBackColor = false;
            this.btnNewClock.Click += new System.EventHandler(this.btnNewClock_Click);
            // 
            // BtnHide
            // 
            this.BtnHide.BackColor = System.Drawing.SystemColors.Control;
            this.BtnHide.Cursor = System.Windows.Forms.Cursors.Default;
            this.BtnHide.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnHide.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnHide.Location = new System.Drawing.Point(305, 58);
            this.BtnHide.Name = "BtnHide";
            this.BtnHide.Size = new System.Drawing.Size(96, 23);
            this.BtnHide.TabIndex = 0;
            this.BtnHide.Text = "&Hide Controls";
            this.toolTip1.SetToolTip(this.BtnHide, "Hide the control panel");
            this.BtnHide.UseVisualStyleBackColor = false;
            this.BtnHide.Click += new System.EventHandler(this.BtnHide_Click);
            // 
            // btnDeleteClock
            // 
            this.btnDeleteClock.BackColor = System.Drawing.SystemColors.Control;
            this.btnDeleteClock.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnDeleteClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDeleteClock.Location = new System.Drawing.Point(105, 58);
            this.btnDeleteClock.Name = "btnDeleteClock";
            this.btnDeleteClock.Size = new System.Drawing.Size(96, 23);
            this.btnDeleteClock.TabIndex = 2;
            this.btnDeleteClock.Text = "&Delete Clock";
            this.toolTip1.SetToolTip(this.btnDeleteClock, "Delete the current clock");
            this.btnDeleteClock.UseVisualStyleBackColor = false;
            this.btnDeleteClock.Click += new System.EventHandler(this.btnDeleteClock_Click);
            // 
            // btnConvert
            // 
            this.btnConvert.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnConvert.Location = new System.Drawing.Point(205, 58);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(96, 23);
            this.btnConvert.TabIndex = 3;
            this.btnConvert.Text = "&Time Converter";
            this.toolTip1.SetToolTip(this.btnConvert, "Convert time between different zones");
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            // 
            // ModeLabel
            // 
            this.ModeLabel.BackColor = System.Drawing.SystemColors.Highlight;
            this.ModeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ModeLabel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ModeLabel.Location = new System.Drawing.Point(293, 30);
            this.ModeLabel.Name = "ModeLabel";
            this.ModeLabel.Size = new System.Drawing.Size(89, 23);
            this.ModeLabel.TabIndex = 24;
            this.ModeLabel.Text = "Alarm Clock";
            this.ModeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.ModeLabel, "Shows the type of clock");
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // oflSound
            // 
            this.oflSound.RestoreDirectory = true;
            this.oflSound.Title = "Select a New Sound File";
            // 
            // fontDialog
            // 
            this.fontDialog.FontMustExist = true;
            this.fontDialog.ScriptsOnly = true;
            this.fontDialog.ShowApply = true;
            this.fontDialog.Apply += new System.EventHandler(this.fontDialog_Apply);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 5000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // mainMenu1
            // 
            this.mainMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnFile,
            this.mnEdit,
            this.mnSettings,
            this.mnStyles,
            this.mnWindow,
            this.mnHelp});
            this.mainMenu1.Location = new System.Drawing.Point(0, 0);
            this.mainMenu1.Name = "mainMenu1";
            this.mainMenu1.Size = new System.Drawing.Size(455, 24);
            this.mainMenu1.TabIndex = 25;
            // 
            // mnFile
            // 
            this.mnFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnNew,
            this.toolStripSeparator1,
            this.mnReadClocks,
            this.mnAppendClocks,
            this.mnSaveClocksAs,
            this.toolStripSeparator2,
            this.mnHide,
            this.mnExit});
            this.mnFile.MergeIndex = 0;
            this.mnFile.Name = "mnFile";
            this.mnFile.Size = new System.Drawing.Size(37, 20);
            this.mnFile.Text = "&File";
            // 
            // mnNew
            // 
            this.mnNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnNewTimer,
            this.mnNewClock,
            this.mnNewStopwatch});
            this.mnNew.MergeIndex = 0;
            this.mnNew.Name = "mnNew";
            this.mnNew.Size = new System.Drawing.Size(167, 22);
            this.mnNew.Text = "&New Clock";
            // 
            // mnNewTimer
            // 
            this.mnNewTimer.MergeIndex = 0;
            this.mnNewTimer.Name = "mnNewTimer";
            this.mnNewTimer.Size = new System.Drawing.Size(130, 22);
            this.mnNewTimer.Text = "&Timer";
            this.mnNewTimer.Click += new System.EventHandler(this.mnNewClock_Click);
            // 
            // mnNewClock
            // 
            this.mnNewClock.MergeIndex = 1;
            this.mnNewClock.Name = "mnNewClock";
            this.mnNewClock.Size = new System.Drawing.Size(130, 22);
            this.mnNewClock.Text = "&Clock";
            this.mnNewClock.Click += new System.EventHandler(this.mnNewClock_Click);
            // 
            // mnNewStopwatch
            // 
            this.mnNewStopwatch.MergeIndex = 2;
            this.mnNewStopwatch.Name = "mnNewStopwatch";
            this.mnNewStopwatch.Size = new System.Drawing.Size(130, 22);
            this.mnNewStopwatch.Text = "&Stopwatch";
            this.mnNewStopwatch.Click += new System.EventHandler(this.mnNewClock_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(164, 6);
            // 
            // mnReadClocks
            // 
            this.mnReadClocks.Name = "mnReadClocks";
            this.mnReadClocks.Size = new System.Drawing.Size(167, 22);
            this.mnReadClocks.Text = "&Read Clocks ...";
            this.mnReadClocks.Click += new System.EventHandler(this.mnReadClocks_Click);
            // 
            // mnAppendClocks
            // 
            this.mnAppendClocks.Name = "mnAppendClocks";
            this.mnAppendClocks.Size = new System.Drawing.Size(167, 22);
            this.mnAppendClocks.Text = "Append &Clocks";
            this.mnAppendClocks.Click += new System.EventHandler(this.mnAppendClocks_Click);
            // 
            // mnSaveClocksAs
            // 
            this.mnSaveClocksAs.Name = "mnSaveClocksAs";
            this.mnSaveClocksAs.Size = new System.Drawing.Size(167, 22);
            this.mnSaveClocksAs.Text = "Save Clocks &As ...";
            this.mnSaveClocksAs.Click += new System.EventHandler(this.mnSaveClocksAs_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(164, 6);
            // 
            // mnHide
            // 
            this.mnHide.MergeIndex = 1;
            this.mnHide.Name = "mnHide";
            this.mnHide.Size = new System.Drawing.Size(167, 22);
            this.mnHide.Text = "&Hide Controls";
            this.mnHide.Click += new System.EventHandler(this.BtnHide_Click);
            // 
            // mnExit
            // 
            this.mnExit.MergeIndex = 2;
            this.mnExit.Name = "mnExit";
            this.mnExit.Size = new System.Drawing.Size(167, 22);
            this.mnExit.Text = "E&xit Time Traveler";
            this.mnExit.Click += new System.EventHandler(this.BtnExit_Click);
            // 
            // mnEdit
            // 
            this.mnEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnCopy,
            this.mnPaste,
            this.mnDuplicate,
            this.mnDefault,
            this.mnDelete});
            this.mnEdit.MergeIndex = 1;
            this.mnEdit.Name = "mnEdit";
            this.mnEdit.Size = new System.Drawing.Size(39, 20);
            this.mnEdit.Text = "&Edit";
            this.mnEdit.DropDownOpening += new System.EventHandler(this.mnEdit_Popup);
            // 
            // mnCopy
            // 
            this.mnCopy.MergeIndex = 0;
            this.mnCopy.Name = "mnCopy";
            this.mnCopy.ShowShortcutKeys = false;
            this.mnCopy.Size = new System.Drawing.Size(182, 22);
            this.mnCopy.Text = "&Copy Clock Style";
            this.mnCopy.Click += new System.EventHandler(this.mnCopy_Click);
            // 
            // mnPaste
            // 
            this.mnPaste.MergeIndex = 1;
            this.mnPaste.Name = "mnPaste";
            this.mnPaste.ShowShortcutKeys = false;
            this.mnPaste.Size = new System.Drawing.Size(182, 22);
            this.mnPaste.Text = "&Paste Clock Style";
            this.mnPaste.Click += new System.EventHandler(this.mnPaste_Click);
            // 
            // mnDuplicate
            // 
            this.mnDuplicate.MergeIndex = 2;
            this.mnDuplicate.Name = "mnDuplicate";
            this.mnDuplicate.Size = new System.Drawing.Size(182, 22);
            this.mnDuplicate.Text = "D&uplicate This Clock";
            this.mnDuplicate.Click += new System.EventHandler(this.mnClone_Click);
            // 
            // mnDefault
            // 
            this.mnDefault.MergeIndex = 3;
            this.mnDefault.Name = "mnDefault";
            this.mnDefault.Size = new System.Drawing.Size(182, 22);
            this.mnDefault.Text = "&Set as Default Clock";
            this.mnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // mnDelete
            // 
            this.mnDelete.MergeIndex = 4;
            this.mnDelete.Name = "mnDelete";
            this.mnDelete.ShowShortcutKeys = false;
            this.mnDelete.Size = new System.Drawing.Size(182, 22);
            this.mnDelete.Text = "&Delete This Clock";
            this.mnDelete.Click += new System.EventHandler(this.btnDeleteClock_Click);
            // 
            // mnSettings
            // 
            this.mnSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnMode,
            this.mnEditCities,
            this.mnTimeConverter,
            this.menuItem9,
            this.mnSetLocalTime,
            this.mnTimeSync});
            this.mnSettings.MergeIndex = 2;
            this.mnSettings.Name = "mnSettings";
            this.mnSettings.Size = new System.Drawing.Size(61, 20);
            this.mnSettings.Text = "&Settings";
            // 
            // mnMode
            // 
            this.mnMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnModeTimer,
            this.mnModeClock,
            this.mnModeStopwatch});
            this.mnMode.MergeIndex = 0;
            this.mnMode.Name = "mnMode";
            this.mnMode.Size = new System.Drawing.Size(216, 22);
            this.mnMode.Text = "&Clock Type";
            this.mnMode.DropDownOpening += new System.EventHandler(this.mnMode_Click);
            // 
            // mnModeTimer
            // 
            this.mnModeTimer.MergeIndex = 0;
            this.mnModeTimer.Name = "mnModeTimer";
            this.mnModeTimer.Size = new System.Drawing.Size(130, 22);
            this.mnModeTimer.Text = "&Timer";
            this.mnModeTimer.Click += new System.EventHandler(this.mnModeClock_Click);
            // 
            // mnModeClock
            // 
            this.mnModeClock.Checked = true;
            this.mnModeClock.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnModeClock.MergeIndex = 1;
            this.mnModeClock.Name = "mnModeClock";
            this.mnModeClock.Size = new System.Drawing.Size(130, 22);
            this.mnModeClock.Text = "&Clock";
            this.mnModeClock.Click += new System.EventHandler(this.mnModeClock_Click);
            // 
            // mnModeStopwatch
            // 
            this.mnModeStopwatch.MergeIndex = 2;
            this.mnModeStopwatch.Name = "mnModeStopwatch";
            this.mnModeStopwatch.Size = new System.Drawing.Size(130, 22);
            this.mnModeStopwatch.Text = "&Stopwatch";
            this.mnModeStopwatch.Click += new System.EventHandler(this.mnModeClock_Click);
            // 
            // mnEditCities
            // 
            this.mnEditCities.MergeIndex = 1;
            this.mnEditCities.Name = "mnEditCities";
            this.mnEditCities.Size = new System.Drawing.Size(216, 22);
            this.mnEditCities.Text = "&Change City ...";
            this.mnEditCities.Click += new System.EventHandler(this.btnEditCities_Click);
            // 
            // mnTimeConverter
            // 
            this.mnTimeConverter.MergeIndex = 2;
            this.mnTimeConverter.Name = "mnTimeConverter";
            this.mnTimeConverter.Size = new System.Drawing.Size(216, 22);
            this.mnTimeConverter.Text = "&Time Converter ...";
            this.mnTimeConverter.Click += new System.EventHandler(this.btnConvert_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.MergeIndex = 3;
            this.menuItem9.Name = "menuItem9";
            this.menuItem9.Size = new System.Drawing.Size(213, 6);
            // 
            // mnSetLocalTime
            // 
            this.mnSetLocalTime.MergeIndex = 4;
            this.mnSetLocalTime.Name = "mnSetLocalTime";
            this.mnSetLocalTime.Size = new System.Drawing.Size(216, 22);
            this.mnSetLocalTime.Text = "&Set the Local Time ...";
            this.mnSetLocalTime.Click += new System.EventHandler(this.SetLocalTime_Click);
            // 
            // mnTimeSync
            // 
            this.mnTimeSync.MergeIndex = 5;
            this.mnTimeSync.Name = "mnTimeSync";
            this.mnTimeSync.Size = new System.Drawing.Size(216, 22);
            this.mnTimeSync.Text = "&Network Synchronizaton ...";
            this.mnTimeSync.Click += new System.EventHandler(this.mnTimeSync_Click);
            // 
            // mnStyles
            // 
            this.mnStyles.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnTransparent,
            this.mnTranslucent,
            this.mnOnTop,
            this.menuItem33,
            this.mnTimeFont,
            this.mnDateFont,
            this.mnSetColors});
            this.mnStyles.MergeIndex = 3;
            this.mnStyles.Name = "mnStyles";
            this.mnStyles.Size = new System.Drawing.Size(44, 20);
            this.mnStyles.Text = "St&yle";
            this.mnStyles.DropDownOpening += new System.EventHandler(this.mnStyles_Popup);
            // 
            // mnTransparent
            // 
            this.mnTransparent.MergeIndex = 0;
            this.mnTransparent.Name = "mnTransparent";
            this.mnTransparent.Size = new System.Drawing.Size(152, 22);
            this.mnTransparent.Text = "&Transparent";
            this.mnTransparent.Click += new System.EventHandler(this.mnStyle_Click);
            // 
            // mnTranslucent
            // 
            this.mnTranslucent.MergeIndex = 1;
            this.mnTranslucent.Name = "mnTranslucent";
            this.mnTranslucent.Size = new System.Drawing.Size(152, 22);
            this.mnTranslucent.Text = "Transl&ucent";
            this.mnTranslucent.Click += new System.EventHandler(this.mnStyle_Click);
            // 
            // mnOnTop
            // 
            this.mnOnTop.MergeIndex = 2;
            this.mnOnTop.Name = "mnOnTop";
            this.mnOnTop.Size = new System.Drawing.Size(152, 22);
            this.mnOnTop.Text = "&Always on Top";
            this.mnOnTop.Click += new System.EventHandler(this.mnStyle_Click);
            // 
            // menuItem33
            // 
            this.menuItem33.MergeIndex = 3;
            this.menuItem33.Name = "menuItem33";
            this.menuItem33.Size = new System.Drawing.Size(149, 6);
            // 
            // mnTimeFont
            // 
            this.mnTimeFont.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnSetTimeFont,
            this.mnTimeBigger,
            this.mnTimeSmaller,
            this.menuItem2,
            this.mnTimeShadow});
            this.mnTimeFont.MergeIndex = 4;
            this.mnTimeFont.Name = "mnTimeFont";
            this.mnTimeFont.Size = new System.Drawing.Size(152, 22);
            this.mnTimeFont.Text = "&Time Font";
            this.mnTimeFont.DropDownOpening += new System.EventHandler(this.mnTimeFont_Popup);
            // 
            // mnSetTimeFont
            // 
            this.mnSetTimeFont.MergeIndex = 0;
            this.mnSetTimeFont.Name = "mnSetTimeFont";
            this.mnSetTimeFont.Size = new System.Drawing.Size(156, 22);
            this.mnSetTimeFont.Text = "&Set Time Font...";
            this.mnSetTimeFont.Click += new System.EventHandler(this.btnTimeFont_Click);
            // 
            // mnTimeBigger
            // 
            this.mnTimeBigger.MergeIndex = 1;
            this.mnTimeBigger.Name = "mnTimeBigger";
            this.mnTimeBigger.Size = new System.Drawing.Size(156, 22);
            this.mnTimeBigger.Text = "&Increase Size";
            this.mnTimeBigger.Click += new System.EventHandler(this.btnTimeBigger_Click);
            // 
            // mnTimeSmaller
            // 
            this.mnTimeSmaller.MergeIndex = 2;
            this.mnTimeSmaller.Name = "mnTimeSmaller";
            this.mnTimeSmaller.Size = new System.Drawing.Size(156, 22);
            this.mnTimeSmaller.Text = "&Decrease Size";
            this.mnTimeSmaller.Click += new System.EventHandler(this.btnTimeSmaller_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.MergeIndex = 3;
            this.menuItem2.Name = "menuItem2";
            this.menuItem2.Size = new System.Drawing.Size(153, 6);
            // 
            // mnTimeShadow
            // 
            this.mnTimeShadow.MergeIndex = 4;
            this.mnTimeShadow.Name = "mnTimeShadow";
            this.mnTimeShadow.Size = new System.Drawing.Size(156, 22);
            this.mnTimeShadow.Text = "Shado&w";
            this.mnTimeShadow.Click += new System.EventHandler(this.mnTimeShadow_Click);
            // 
            // mnDateFont
            // 
            this.mnDateFont.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnSetDateFont,
            this.mnDateBigger,
            this.mnDateSmaller,
            this.menuItem8,
            this.mnDateShadow});
            this.mnDateFont.MergeIndex = 5;
            this.mnDateFont.Name = "mnDateFont";
            this.mnDateFont.Size = new System.Drawing.Size(152, 22);
            this.mnDateFont.Text = "&Date Font";
            this.mnDateFont.DropDownOpening += new System.EventHandler(this.mnDateFont_Popup);
            // 
            // mnSetDateFont
            // 
            this.mnSetDateFont.MergeIndex = 0;
            this.mnSetDateFont.Name = "mnSetDateFont";
            this.mnSetDateFont.Size = new System.Drawing.Size(153, 22);
            this.mnSetDateFont.Text = "&Set Date Font...";
            this.mnSetDateFont.Click += new System.EventHandler(this.btnDateFont_Click);
            // 
            // mnDateBigger
            // 
            this.mnDateBigger.MergeIndex = 1;
            this.mnDateBigger.Name = "mnDateBigger";
            this.mnDateBigger.Size = new System.Drawing.Size(153, 22);
            this.mnDateBigger.Text = "&Increase Size";
            this.mnDateBigger.Click += new System.EventHandler(this.btnDateBigger_Click);
            // 
            // mnDateSmaller
            // 
            this.mnDateSmaller.MergeIndex = 2;
            this.mnDateSmaller.Name = "mnDateSmaller";
            this.mnDateSmaller.Size = new System.Drawing.Size(153, 22);
            this.mnDateSmaller.Text = "&Decrease Size";
            this.mnDateSmaller.Click += new System.EventHandler(this.btnDateSmaller_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.MergeIndex = 3;
            this.menuItem8.Name = "menuItem8";
            this.menuItem8.Size = new System.Drawing.Size(150, 6);
            // 
            // mnDateShadow
            // 
            this.mnDateShadow.MergeIndex = 4;
            this.mnDateShadow.Name = "mnDateShadow";
            this.mnDateShadow.Size = new System.Drawing.Size(153, 22);
            this.mnDateShadow.Text = "Shado&w";
            this.mnDateShadow.Click += new System.EventHandler(this.mnDateShadow_Click);
            // 
            // mnSetColors
            // 
            this.mnSetColors.MergeIndex = 6;
            this.mnSetColors.Name = "mnSetColors";
            this.mnSetColors.Size = new System.Drawing.Size(152, 22);
            this.mnSetColors.Text = "Set &Colors...";
            this.mnSetColors.Click += new System.EventHandler(this.ColorButton_Click);
            // 
            // mnWindow
            // 
            this.mnWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnVertical,
            this.mnHorizontal,
            this.mnBringClocksHome,
            this.mnSeparate});
            this.mnWindow.MergeIndex = 4;
            this.mnWindow.Name = "mnWindow";
            this.mnWindow.Size = new System.Drawing.Size(63, 20);
            this.mnWindow.Text = "&Window";
            this.mnWindow.DropDownOpening += new System.EventHandler(this.mnWindow_Popup);
            // 
            // mnVertical
            // 
            this.mnVertical.MergeIndex = 0;
            this.mnVertical.Name = "mnVertical";
            this.mnVertical.Size = new System.Drawing.Size(201, 22);
            this.mnVertical.Text = "Arrange &Vertically";
            this.mnVertical.Click += new System.EventHandler(this.btnVertical_Click);
            // 
            // mnHorizontal
            // 
            this.mnHorizontal.MergeIndex = 1;
            this.mnHorizontal.Name = "mnHorizontal";
            this.mnHorizontal.Size = new System.Drawing.Size(201, 22);
            this.mnHorizontal.Text = "Arrange &Horizontally";
            this.mnHorizontal.Click += new System.EventHandler(this.btnHorizontal_Click);
            // 
            // mnBringClocksHome
            // 
            this.mnBringClocksHome.Name = "mnBringClocksHome";
            this.mnBringClocksHome.Size = new System.Drawing.Size(201, 22);
            this.mnBringClocksHome.Text = "&Bring Lost Clocks Home";
            this.mnBringClocksHome.Click += new System.EventHandler(this.mnBringClocksHome_Click);
            // 
            // mnSeparate
            // 
            this.mnSeparate.MergeIndex = 2;
            this.mnSeparate.Name = "mnSeparate";
            this.mnSeparate.Size = new System.Drawing.Size(198, 6);
            // 
            // mnHelp
            // 
            this.mnHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnContents,
            this.mnIndex,
            this.menuItem1,
            this.mnRegister,
            this.menuItem5,
            this.mnAbout});
            this.mnHelp.MergeIndex = 5;
            this.mnHelp.Name = "mnHelp";
            this.mnHelp.Size = new System.Drawing.Size(44, 20);
            this.mnHelp.Text = "&Help";
            // 
            // mnContents
            // 
            this.mnContents.MergeIndex = 0;
            this.mnContents.Name = "mnContents";
            this.mnContents.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.mnContents.Size = new System.Drawing.Size(191, 22);
            this.mnContents.Text = "&Contents ...";
            this.mnContents.Click += new System.EventHandler(this.mnHelp_Click);
            // 
            // mnIndex
            // 
            this.mnIndex.MergeIndex = 1;
            this.mnIndex.Name = "mnIndex";
            this.mnIndex.Size = new System.Drawing.Size(191, 22);
            this.mnIndex.Text = "&Index ...";
            this.mnIndex.Click += new System.EventHandler(this.mnHelp_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.MergeIndex = 2;
            this.menuItem1.Name = "menuItem1";
            this.menuItem1.Size = new System.Drawing.Size(191, 22);
            this.menuItem1.Text = "&License Information ...";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // mnRegister
            // 
            this.mnRegister.MergeIndex = 3;
            this.mnRegister.Name = "mnRegister";
            this.mnRegister.Size = new System.Drawing.Size(191, 22);
            this.mnRegister.Text = "&Register this copy ...";
            this.mnRegister.Click += new System.EventHandler(this.mnRegister_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.MergeIndex = 4;
            this.menuItem5.Name = "menuItem5";
            this.menuItem5.Size = new System.Drawing.Size(188, 6);
            // 
            // mnAbout
            // 
            this.mnAbout.MergeIndex = 5;
            this.mnAbout.Name = "mnAbout";
            this.mnAbout.Size = new System.Drawing.Size(191, 22);
            this.mnAbout.Text = "&About Time Traveler...";
            this.mnAbout.Click += new System.EventHandler(this.mnAbout_Click);
            // 
            // MainForm
            // 
            this.AcceptButton = this.BtnHide;
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(455, 471);
            this.ControlBox = false;
            this.Controls.Add(this.ModeLabel);
            this.Controls.Add(this.btnDeleteClock);
            this.Controls.Add(this.BtnHide);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnNewClock);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.CityLabel);
            this.Controls.Add(this.btnConvert);
            this.Controls.Add(this.mainMenu1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MainMenuStrip = this.mainMenu1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Time Traveler";
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
            this.Deactivate += new System.EventHandler(this.MainForm_Deactivate);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.VisibleChanged += new System.EventHandler(this.MainForm_VisibleChanged);
            this.DoubleClick += new System.EventHandler(this.BtnHide_Click);
            this.IconMenu.ResumeLayout(false);
            this.SetPage.ResumeLayout(false);
            this.SetPage.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.FormatPage.ResumeLayout(false);
            this.FormatPage.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.StylePage.ResumeLayout(false);
            this.StylePage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DateDropOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeDropOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OpacityBox)).EndInit();
            this.SoundPage.ResumeLayout(false);
            this.SoundPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.grpAnnounce.ResumeLayout(false);
            this.OptionsPage.ResumeLayout(false);
            this.OptionsPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.HiddenPage.ResumeLayout(false);
            this.HiddenPage.PerformLayout();
            this.mainMenu1.ResumeLayout(false);
            this.mainMenu1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
