/*
 * Event handlers and helpers for the main control window, which tie its checkboxes, buttons and
 * menus to the clock windows in Clocks and mostly act on CurrentClock. ReadData copies the loaded
 * settings into the controls and forms, and it raises the Skip flag so that handlers fired by
 * those assignments do not rewrite shortcuts or stop sounds. Other handlers push each control
 * change straight into CurrentClock, then call SetSize or SetFonts so the clock window takes its
 * new size. The remaining methods create, delete, arrange and load clocks in the shared Clocks
 * list. TimeChanged restarts the program when the local time zone no longer matches the zone of
 * city 0.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.Diagnostics; // process
using System.Threading; // Thread.Sleep
using System.Media; // SoundPlayer
using System.IO;
using System.Text.RegularExpressions; // regex
using System.Collections.Generic; // list

using GlobalHooks;
using SpeechLib;
using TipsClass;
using Dalnerix.SaveAndRestore;

namespace TimeTraveler {
public partial class MainForm : System.Windows.Forms.Form
{
    /// <summary>
    /// Setup runs only when the Initialized value under TimeTravelerNode is missing or is not 1.
    /// The method writes 1 before it shows SetupForm, so the dialog appears at most once even if it
    /// is closed early. The dialog is skipped when SetupForm reports Error.
    /// </summary>
    private void SetupFirstTime() {

        Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(TimeTravelerNode);
        string Initialized = "Initialized";
        // The null checks come first, so a missing key or a missing value never reaches the int
        // cast.
        if (key == null || key.GetValue(Initialized) == null || ((int) key.GetValue(Initialized)) != 1) {
            key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(TimeTravelerNode);
            key.SetValue(Initialized, 1);
            Microsoft.Win32.RegistryKey subkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(TimeTravelerNode);
            key.Close();
            subkey.Close();
        } else {
            key.Close();
            return;
        }
           
        SetupForm mySetupForm = new SetupForm();
        if (!mySetupForm.Error) {
            mySetupForm.ShowDialog(this);
        }

    }
    

    /// <summary>
    /// Savior.Read fills settings from TimeTravelerNode, and the fields are then copied into window
    /// positions, timers, checkboxes, the sync form and the converter. The three shortcut
    /// checkboxes are set from the shortcuts that exist on disk, not from settings.
    /// </summary>
    public void ReadData()
    {
        Savior.Read(settings, TimeTravelerNode);
        tabControl1.SelectedIndex = settings.TabPage;

        Savior.SetLocation(this, settings.Location);
        Savior.SetLocation(colorPicker, settings.ColorPickerLocation);
        Savior.SetLocation(CityList, settings.CityListLocation);
        Savior.SetLocation(TimeConverter, settings.TimeConverterLocation);
        Savior.SetLocation(TheAboutBox, settings.AboutBoxLocation);
        Savior.SetLocation(player, settings.PlayerLocation);
        Savior.SetLocation(SyncForm, settings.SyncLocation);
        SnoozeLocation = settings.SnoozeLocation;
        TipForm.TipLocation = settings.TipLocation;

        Savior.SetSize(CityList, settings.CityListSize);

        // TimeSpan.Parse needs a text such as "00:05:00" and throws FormatException on a malformed
        // value. SetSnoozeLabel runs right after it, so the label shows the value just loaded.
        SnoozeTime = TimeSpan.Parse(settings.SnoozeTime);
        SetSnoozeLabel();
        DeltaTime = TimeSpan.Parse(settings.DeltaTime);

        chkShowInTaskBar.Checked = settings.ShowInTaskbar;
        chkHideOnStart.Checked = settings.HideOnStart;
        chkNotifyIcon.Checked = settings.NotifyIcon;
        chkUseGlobalMouseHook.Checked = settings.UseGlobalMouseHook;

        // While Skip is true, chkLoop_CheckedChanged and the three shortcut handlers return at
        // once. Without it, setting Checked here would create or delete desktop, startup and Quick
        // Launch links, or stop a playing sound, during loading.
        Skip = true;

        chkUseVoice.Checked = settings.UseVoice;
        chkShowPlayer.Checked = settings.ShowPlayer;
        chkSoundOn.Checked = settings.UseAlarmSound;
        chkLoop.Checked = settings.ContinuousLoop;
        SoundFileName = settings.SoundFileName;
        VoiceNumber = settings.VoiceNumber;
        trackBar1.Value = settings.Volume;

        HintsBox = settings.ShowHints;
        chkShowHint.Checked = HintsBox;
        TipNumber = settings.TipNumber;

        SyncForm.ServerName = settings.ServerName;
        SyncForm.Interval = settings.TimeSyncInterval;
        SyncForm.Automatic = settings.TimeSyncAuto;
        SyncForm.LastAttempt = settings.LastAttempt;
        SyncForm.LastSuccess = settings.LastSuccess;

        TimeConverter.FirstCityKey = settings.FirstCityKey;
        TimeConverter.SecondCityKey = settings.SecondCityKey;
        
        chkRunOnStartup.Checked = LinkClass.StartupLinkExists(ExecutableFilePath);
        chkDesktopLink.Checked = LinkClass.LinkExists(System.Environment.SpecialFolder.DesktopDirectory, "", ExecutableFilePath);
        chkQuickLaunch.Checked = LinkClass.QuickLaunchLinkExists(ExecutableFilePath);

        // Skip is cleared only after every guarded checkbox has been set, so later user clicks
        // take effect again.
        Skip = false;

    }

    private void mnReadClocks_Click(object sender, System.EventArgs e)
    {
        ReadAppendClocks(ClockCollectionForm.ReadSaveMode.Read);
    }

    private void mnAppendClocks_Click(object sender, System.EventArgs e)
    {
        ReadAppendClocks(ClockCollectionForm.ReadSaveMode.Append);
    }

    /// <summary>
    /// The same browser dialog serves both Read and Append. GetClocks is told to keep the existing
    /// clocks only in Append mode. Each loaded clock then gets UpDate, so that running timers
    /// account for the time between saving and reading.
    /// </summary>
    public void ReadAppendClocks(ClockCollectionForm.ReadSaveMode Mode)
    {
        CollectionBrowser.Mode = Mode;
        if (CollectionBrowser.ShowDialog() == DialogResult.OK)
        {
            bool Append = CollectionBrowser.Mode == ClockCollectionForm.ReadSaveMode.Append;
            GetClocks(CollectionBrowser.FolderPath, Append);
            foreach (Clock cl in Clocks) {  // make present/future clocks reflect the time difference between save and read
                cl.UpDate();
            }
        }
    }

    private void mnSaveClocksAs_Click(object sender, System.EventArgs e)
    {
        SaveClocksAs();
    }

    /// <summary>
    /// If the chosen folder name already exists under ClockCollectionRoot, the user is asked about
    /// overwriting. No opens the browser again, Cancel leaves without saving, and Yes ends the loop
    /// and overwrites. Only the last part of the chosen path is kept, so the collection is always
    /// saved directly under ClockCollectionRoot.
    /// </summary>
    public void SaveClocksAs()
    {
        CollectionBrowser.Mode = ClockCollectionForm.ReadSaveMode.Save;
        DialogResult Result;
        string FolderName;
        do
        {
            if (CollectionBrowser.ShowDialog() != DialogResult.OK) { return; }
            FolderName = Path.GetFileName(CollectionBrowser.FolderPath);
            // A new folder name breaks out before Result is read, so the while test only runs
            // after the message box has set Result.
            if (!Directory.Exists(Path.Combine(ClockCollectionRoot, FolderName))) { break; }
            Result = MessageBox.Show("Do you want to overwrite the clock collection?\n\n" + FolderName, "Save Clock Collection", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (Result == DialogResult.Cancel) { return; }
        } while (Result == DialogResult.No);
        SaveClocks(Path.Combine(ClockCollectionRoot, FolderName));
    }

    private void chkTransparent_CheckedChanged(object sender, System.EventArgs e)
    {
        CurrentClock.SetTransparent(chkTransparent.Checked);
    }

    private void chkAlwaysOnTop_CheckedChanged(object sender, System.EventArgs e)
    {
        CurrentClock.OnTop = chkAlwaysOnTop.Checked;
    }

    /// <summary>
    /// A checked box means translucent, so IsOpaque is its inverse. The current spin value is
    /// applied as well, so the clock uses the number shown in the box.
    /// </summary>
    private void chkOpacity_CheckedChanged(object sender, System.EventArgs e)
    {
        CurrentClock.IsOpaque = !chkOpacity.Checked;
        CurrentClock.OpacityValue = (int) OpacityBox.Value;
    }

    /// <summary>
    /// A value of 100 clears the translucent box, and any other value checks it. Changing Checked
    /// here can fire chkOpacity_CheckedChanged, which applies IsOpaque and the same value again.
    /// </summary>
    private void OpacityBox_ValueChanged(object sender, System.EventArgs e)
    {
        if (OpacityBox.Value == 100)
        {
            chkOpacity.Checked = false;
            CurrentClock.OpacityValue = 100;
        }
        else
        {
            chkOpacity.Checked = true;
            CurrentClock.OpacityValue = (int) OpacityBox.Value;
        }
    }

    private void chkDropTime_CheckedChanged(object sender, System.EventArgs e)
    {
        if (CurrentClock == null) { return; }
        CurrentClock.TimeLabel.DropShadow = chkDropTime.Checked;
        CurrentClock.TimeLabel.Offset = (int) TimeDropOffset.Value;
        CurrentClock.SetSize();
    }

    /// <summary>
    /// Changing the offset always turns the time shadow on. Checking chkDropTime can fire its own
    /// handler first, and that handler sets the same offset again. SetSize follows because the
    /// shadow offset changes the label size.
    /// </summary>
    private void TimeDropOffset_ValueChanged(object sender, System.EventArgs e)
    {
        if (CurrentClock == null) { return; }
        chkDropTime.Checked = true;
        CurrentClock.TimeLabel.DropShadow = true;
        CurrentClock.TimeLabel.Offset = (int) TimeDropOffset.Value;
        CurrentClock.SetSize();
    }

    private void chkDropDate_CheckedChanged(object sender, System.EventArgs e)
    {
        if (CurrentClock == null) { return; }
        CurrentClock.DateLabel.DropShadow = chkDropDate.Checked;
        CurrentClock.DateLabel.Offset = (int) DateDropOffset.Value;
        CurrentClock.SetSize();
    }

    /// <summary>
    /// Works like TimeDropOffset_ValueChanged, but for the date label.
    /// </summary>
    private void DateDropOffset_ValueChanged(object sender, System.EventArgs e)
    {
        if (CurrentClock == null) { return; }
        chkDropDate.Checked = true;
        CurrentClock.DateLabel.DropShadow = true;
        CurrentClock.DateLabel.Offset = (int) DateDropOffset.Value;
        CurrentClock.SetSize();
    }

    /// <summary>
    /// The picker is loaded with the three colors of the current clock before it is shown, so it
    /// opens on the colors the clock already has.
    /// </summary>
    private void ColorButton_Click(object sender, System.EventArgs e)
    {
        colorPicker.TheTimeColor = CurrentClock.TheTimeColor;
        colorPicker.TheBackColor = CurrentClock.TheBackColor;
        colorPicker.TheDateColor = CurrentClock.TheDateColor;
        colorPicker.Visible = true;
    }

    /// <summary>
    /// Stops the sound and clears both the snoozing and the alarming flags on CurrentClock only.
    /// Other clocks are left as they are.
    /// </summary>
    public void KillAlarm() {
        KillSound();
        CurrentClock.Snoozing = false;
        CurrentClock.Alarming = false;
    }

    /// <summary>
    /// Any toggle first silences a running alarm. If a snooze window is open, its stop button
    /// handler is run so that the window closes too.
    /// </summary>
    private void chkAlarmOn_CheckedChanged(object sender, System.EventArgs e)
    {
        KillAlarm();
        CurrentClock.AlarmOn = chkAlarmOn.Checked;
        if (CurrentClock.snooze != null) { CurrentClock.snooze.StopAlarmButton_Click(null, null); }
        CurrentClock.SetSize();
    }

    /// <summary>
    /// When no voice is available, the voice download help page opens instead. Otherwise the short
    /// time of the current clock's city is spoken asynchronously. Errors from the speech engine are
    /// shown in a message box and not passed on.
    /// </summary>
    private void btnVoice_Click(object sender, System.EventArgs e)
    {
        if (VoiceDisabled) {
            Help.ShowHelp(this, HelpFilePath, @"web\voicedownload.htm");
            return;
        }
        try {
            SpeechVoiceSpeakFlags Flags = SpeechVoiceSpeakFlags.SVSFlagsAsync;
            Voice.Speak(CurrentClock.city.Now.ToShortTimeString(), Flags);
        } catch (Exception ex) {
            MessageBox.Show("There is a problem with this voice. Try selecting a different voice, if available.\n\nIn Windows 7, Microsoft Anna seems to be the only voice that works!\n\n" + ex.Message, "TimeTraveler Text-to-Speech Engine", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }
    
    /// <summary>
    /// Spoken time replaces the alarm sound, so the sound picker is disabled while voice is on.
    /// </summary>
    private void chkUseVoice_CheckedChanged(object sender, System.EventArgs e)
    {
        if (chkUseVoice.Checked)
        {
            SoundLabel.Enabled = false;
            SoundList.Enabled = false;
        }
        else
        {
            SoundLabel.Enabled = true;
            SoundList.Enabled = true;
        }
    }

    private void lstVoices_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        // The list index is used directly as the index into Voices, so the list must stay in the
        // same order as Voices.
        Voice.Voice = Voices.Item(lstVoices.SelectedIndex);
    }

    /// <summary>
    /// The chosen file is put at the top of SoundList and selected, so it becomes the active sound
    /// right away.
    /// </summary>
    private void btnAddSound_Click(object sender, System.EventArgs e)
    {
        if (oflSound.ShowDialog() == DialogResult.OK)
        {
            FileInfo f = new FileInfo(oflSound.FileName);
            SoundList.Items.Insert(0, f); 
            SoundList.SelectedIndex = 0;
        }
    }

    /// <summary>
    /// A false return from LinkClass means the shortcut could not be updated, so the checkbox is
    /// disabled for the rest of the session. The two handlers below follow the same rule.
    /// </summary>
    private void chkRunOnStartup_CheckedChanged(object sender, System.EventArgs e)
    {
        if (Skip) { return; }
        if (!LinkClass.UpdateStartupLink(ExecutableFilePath, chkRunOnStartup.Checked))
        {
            chkRunOnStartup.Enabled = false;
        }
    }

    private void chkDesktopLink_CheckedChanged(object sender, System.EventArgs e)
    {
        if (Skip) { return; }
        if (!LinkClass.UpdateShellLink(System.Environment.SpecialFolder.DesktopDirectory, "", ExecutableFilePath, chkDesktopLink.Checked))
        {
            chkDesktopLink.Enabled = false;
        }    
    }

    private void chkQuickLaunch_CheckedChanged(object sender, System.EventArgs e)
    {
        if (Skip) { return; }
        if (!LinkClass.UpdateQuickLaunchLink(ExecutableFilePath, chkQuickLaunch.Checked))
        {
            chkQuickLaunch.Enabled = false;
        }

    }

    public void btnEditCities_Click(object sender, System.EventArgs e)
    {
        CityList.SelectCity(CurrentClock.city.Name);
        CityList.Show();
    }

    private void btnConvert_Click(object sender, System.EventArgs e)
    {
        TimeConverter.Visible = true;
    }

    /// <summary>
    /// SettingDate tells fontDialog_Apply which font to change while the dialog is open. Apply can
    /// change the font before the user closes the dialog, so a cancel puts back the original font
    /// f. A font error also puts back f.
    /// </summary>
    private void btnDateFont_Click(object sender, System.EventArgs e)
    {
        Font f = CurrentClock.DateFont;
        Color c = CurrentClock.TheDateColor;
        SettingDate = true;
        fontDialog.Font = f;
        fontDialog.Color = c;
        try
        {
            if (fontDialog.ShowDialog() == DialogResult.OK) 
            {
                CurrentClock.DateFont = fontDialog.Font;
                CurrentClock.SetFonts();
            }
            else
            {
                CurrentClock.DateFont = f;
                CurrentClock.SetFonts();
            }
        }
        catch
        {
            MessageBox.Show("Font Error\nFor example: non true-type fonts are not supported", "TimeTraveler Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            CurrentClock.DateFont = f;
            CurrentClock.SetFonts();
        }
    }

    /// <summary>
    /// Same as btnDateFont_Click, but for the time font. SettingDate is false, so Apply changes the
    /// time font.
    /// </summary>
    private void btnTimeFont_Click(object sender, System.EventArgs e)
    {
        Font f = CurrentClock.TimeFont;
        Color c = CurrentClock.TheTimeColor;
        SettingDate = false;
        fontDialog.Font = f;
        fontDialog.Color = c;
        try
        {
            if (fontDialog.ShowDialog() == DialogResult.OK) 
            { 
                CurrentClock.TimeFont = fontDialog.Font;
                CurrentClock.SetFonts();
            }
            else
            {
                CurrentClock.TimeFont = f;
                CurrentClock.SetFonts();
            }
        }
        catch
        {
            MessageBox.Show("Font Error\nFor example: non true-type fonts are not supported", "TimeTraveler Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            CurrentClock.TimeFont = f;
            CurrentClock.SetFonts();
        }
    }

    /// <summary>
    /// Runs while the font dialog is open and previews the chosen font on the date or time label,
    /// as set by SettingDate.
    /// </summary>
    private void fontDialog_Apply(object sender, System.EventArgs e)
    {
        try
        {
            if (SettingDate) { CurrentClock.DateFont = fontDialog.Font; } else { CurrentClock.TimeFont = fontDialog.Font; }
            CurrentClock.SetFonts();
        }
        catch
        {
            MessageBox.Show("Font Error\nFor example: non true-type fonts are not supported", "TimeTraveler Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
    }

    /// <summary>
    /// The font shrinks to 0.8 times its size and is put back if the clock becomes narrower than 25
    /// pixels or the new size falls below 2 points. For example, 10pt becomes 8pt, but 2.4pt would
    /// become 1.92pt and is put back.
    /// </summary>
    private void btnDateSmaller_Click(object sender, System.EventArgs e)
    {
        Font f = CurrentClock.DateFont;
        CurrentClock.DateFont = new Font(f.FontFamily, f.Size * 0.8F, f.Style);
        CurrentClock.SetFonts();
        if ((CurrentClock.Width < 25) || (f.Size * 0.8F < 2)) 
        { 
            CurrentClock.DateFont = f;
            CurrentClock.SetFonts();
        }
    }

    private void btnTimeSmaller_Click(object sender, System.EventArgs e)
    {
        Font f = CurrentClock.TimeFont;
        CurrentClock.TimeFont = new Font(f.FontFamily, f.Size * 0.8F, f.Style);
        CurrentClock.SetFonts();
        if ((CurrentClock.Width < 25) || (f.Size * 0.8F < 2)) 
        { 
            CurrentClock.TimeFont = f;
            CurrentClock.SetFonts();
        }
    }

    /// <summary>
    /// The font grows to 1.25 times its size and is put back if the clock becomes wider than 80% of
    /// the screen holding this form. For example, on a screen 1920 pixels wide, any width above
    /// 1536 is undone.
    /// </summary>
    private void btnDateBigger_Click(object sender, System.EventArgs e)
    {
        Font f = CurrentClock.DateFont;
        CurrentClock.DateFont = new Font(f.FontFamily, f.Size * 1.25F, f.Style);
        CurrentClock.SetFonts();
        if (CurrentClock.Width > 0.8 * Screen.GetBounds(this).Width) 
        { 
            CurrentClock.DateFont = f;
            CurrentClock.SetFonts();
        }
    }

    private void btnTimeBigger_Click(object sender, System.EventArgs e)
    {
        Font f = CurrentClock.TimeFont;
        CurrentClock.TimeFont = new Font(f.FontFamily, f.Size * 1.25F, f.Style);
        CurrentClock.SetFonts();
        if (CurrentClock.Width > 0.8 * Screen.GetBounds(this).Width) 
        { 
            CurrentClock.TimeFont = f;
            CurrentClock.SetFonts();
        }
    }

    /// <summary>
    /// The format texts and the caption are applied first, then the size and displayed time are
    /// recomputed. AMPM and ShowRemaining are assigned last.
    /// </summary>
    private void btnApplyFormats_Click(object sender, System.EventArgs e)
    {
        CurrentClock.TimeFormat = txtTimeFormat.Text;
        CurrentClock.DateFormat = txtDateFormat.Text;
        CurrentClock.Caption = txtCaption.Text;
        SetCityLabel(CurrentClock.Caption);
        CurrentClock.SetSize();
        CurrentClock.UpDate();
        CurrentClock.AMPM = chkAMPM.Checked;
        CurrentClock.ShowRemaining = chkShowRemaining.Checked;
    }

    public string DisplayCaption {
        set {
            txtCaption.Text = value; 
        }
        get {
            return txtCaption.Text; 
        }
    }

    /// <summary>
    /// The caption goes to CityLabel, while CtyLabel and ZoneLabel always show the real city and
    /// zone. ModeLabel is left unchanged for a mode other than the three handled.
    /// </summary>
    public void SetCityLabel(string text)
    {
        CityLabel.Text = text;
        CtyLabel.Text = CurrentClock.city.Name;
        ZoneLabel.Text = CurrentClock.city.TimeZone.Display;
        if (CurrentClock.Mode == ClockMode.AlarmClock)
        {
            ModeLabel.Text = "Alarm Clock";
        }
        else if (CurrentClock.Mode == ClockMode.CountDown)
        {
            ModeLabel.Text = "Timer";
        }
        else if (CurrentClock.Mode == ClockMode.StopWatch)
        {
            ModeLabel.Text = "Stopwatch";
        }
    }

    private void lstTimeFormat_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (lstTimeFormat.SelectedItems.Count > 0)
        {  // only called when list is not empty 
            txtTimeFormat.Text = lstTimeFormat.SelectedItems[0].SubItems[1].Text;
            // A Tag of "1" checks the AM/PM box. Any other tag, including none, clears it.
            if ((string) lstTimeFormat.SelectedItems[0].Tag == @"1")
            {
                chkAMPM.Checked = true;
            }
            else
            {
                chkAMPM.Checked = false;
            }
        }
    }

    private void lstDateFormat_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (lstDateFormat.SelectedItems.Count > 0)
        {
            txtDateFormat.Text = lstDateFormat.SelectedItems[0].SubItems[1].Text;
        }
    }

    private void btnVertical_Click(object sender, System.EventArgs e)
    {
        ArrangeVertically();
    }

    /// <summary>
    /// Stacks clocks in one column in their current top-to-bottom order, starting at the position
    /// of the highest clock. When more than one clock is selected, only the selected clocks are
    /// moved; otherwise every clock is.
    /// </summary>
    public void ArrangeVertically() {

        Rectangle ScreenBounds = Clock.ScreenBounds;
        int ScreenWidth = ScreenBounds.Width;
        int ScreenHeight = ScreenBounds.Height;

        List<Clock> List = new List<Clock>();
        bool MultipleSelected = (SelectedClocksCount > 1);

        foreach (Clock cl in Clocks) {
            if (cl.Selected || !MultipleSelected) {
                List.Add(cl);
            }
        }

        // Despite its name, AverageWidth ends up holding the largest clock width. The column is
        // pushed left only as far as this width needs.
        int AverageWidth = 0;
        int TotalHeight = 0;
        foreach (Clock cl in List) {
            int Width = cl.Width;
            if (Width > AverageWidth) { AverageWidth = Width; }
            TotalHeight += cl.Height;
        }

        Array TopPositions = Array.CreateInstance(typeof(int), List.Count);
        Array NewPositions = Array.CreateInstance(typeof(int), List.Count);
        for (int i = 0; i < List.Count; i++) {
            Clock cl = List[i];
            TopPositions.SetValue(cl.Top, i);
            NewPositions.SetValue(i, i);
        }

        // Sorts the list indexes by each clock's Top value. For example, Tops {300, 50, 120} turn
        // NewPositions into {1, 2, 0}, so clock 1 is placed first.
        Array.Sort(TopPositions, NewPositions);

        Clock BestClock = List[(int) NewPositions.GetValue(0)];

        int x = BestClock.Location.X;
        int y = BestClock.Location.Y;

        if (x + AverageWidth > ScreenWidth) { x = ScreenWidth - AverageWidth; }
        // If the column is taller than the screen, y turns negative. It is then spread as a
        // negative gap between clocks, so they overlap. For example, a screen 800 pixels high with
        // 5 clocks totalling 1000 gives y = -200, a gap of -50 and y = 0, so the column fills
        // exactly 800 pixels.
        if (y + TotalHeight > ScreenHeight) { y = ScreenHeight - TotalHeight; }
        int gap = 0; if (y < 0 && List.Count > 1) { gap = y / (List.Count - 1); y = 0; }

        foreach (int i in NewPositions) {
            Clock cl = List[i];
            cl.Location = new Point(x, y);
            y = y + cl.Size.Height + gap;
        }
    }

    private void mnBringClocksHome_Click(object sender, System.EventArgs e)
    {
        BringClocksHome();
    }

    /// <summary>
    /// Only clocks whose OutsideBounds is true are selected, and they are lined up in a centered
    /// row. Since Center is true, ArrangeHorizontally moves just those clocks, even when only one
    /// is selected.
    /// </summary>
    public void BringClocksHome()
    {
        SaveAndDeselectAllClocks();
        foreach (Clock cl in Clocks)
        {
            if (cl.OutsideBounds) cl.Selected = true;
        }
        if (SelectedClocksCount > 0) ArrangeHorizontally(true);
    }


    private void mnIconBringClocksHome_Click(object sender, System.EventArgs e)
    {
        BringClocksHome();
    }

    private void btnHorizontal_Click(object sender, System.EventArgs e)
    {
        ArrangeHorizontally(false);
    }

    /// <summary>
    /// Works like ArrangeVertically, but builds a row ordered by each clock's Left. With Center
    /// true, only selected clocks are moved and the row is placed in the middle of the screen
    /// instead of at the leftmost clock. AverageHeight holds the tallest height.
    /// </summary>
    public void ArrangeHorizontally(bool Center)
    {
        Rectangle ScreenBounds = Clock.ScreenBounds;
        int ScreenWidth = ScreenBounds.Width;
        int ScreenHeight = ScreenBounds.Height;

        List<Clock> List = new List<Clock>();
        bool MultipleSelected = (SelectedClocksCount > 1) ? true : Center;

        foreach (Clock cl in Clocks) {
            if (cl.Selected || !MultipleSelected) {
                List.Add(cl);
            }
        }

        int AverageHeight = 0;
        int TotalWidth = 0;
        foreach (Clock cl in List) {
            int Height = cl.Height;
            if (Height > AverageHeight) { AverageHeight = Height; }
            TotalWidth += cl.Width;
        }

        Array TopPositions = Array.CreateInstance(typeof(int), List.Count);
        Array NewPositions = Array.CreateInstance(typeof(int), List.Count);
        for (int i = 0; i < List.Count; i++) {
            Clock cl = List[i];
            TopPositions.SetValue(cl.Left, i);
            NewPositions.SetValue(i, i);
        }

        Array.Sort(TopPositions, NewPositions);

        Clock BestClock = List[(int) NewPositions.GetValue(0)];

        int x, y;
        if (!Center) {
            x = BestClock.Location.X;
            y = BestClock.Location.Y;
        } else {
            x = (ScreenWidth - TotalWidth) / 2; // but now things can be off-screen
            y = (ScreenHeight - AverageHeight) / 2;
        }

        if (y + AverageHeight > ScreenHeight) { y = ScreenHeight - AverageHeight; }
        // For example, a screen 1000 pixels wide with 3 clocks totalling 1200 gives a centered x
        // of -100. The clamp then sets x to -200, and that becomes a gap of -100 with x = 0, so
        // the row spans 1000 pixels.
        if (x + TotalWidth > ScreenWidth) { x = ScreenWidth - TotalWidth; }

        int gap = 0; if (x < 0 && List.Count > 1) { gap = x / (List.Count - 1); x = 0; }

        foreach (int i in NewPositions) {
            Clock cl = List[i];
            cl.Location = new Point(x, y);
            x = x + cl.Size.Width + gap;
        }
    }

    /// <summary>
    /// Removes and disposes selected clocks but always keeps at least one: the loop stops once a
    /// single clock is left, even if it is selected. The index only moves forward when a clock is
    /// kept, because Remove shifts the next clock into slot i. Afterwards the first remaining clock
    /// becomes current and selected.
    /// </summary>
    public void DeleteSelectedClocks()
    {
        if (Clocks.Count <= 1)
        {
            MessageBox.Show("Cannot delete the last clock!", "TimeTraveler Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }
        int i = 0;
        while (i < Clocks.Count && Clocks.Count > 1) 
        {
            Clock Clock = (Clock) Clocks[i];
            if (Clock.Selected)
            {
                Clocks.Remove(Clock);
                Clock.Dispose();
            }
            else
            {
                i++;
            }
        }
        CurrentClock = (Clock) Clocks[0];
        CurrentClock.Selected = true;
        CurrentClock.BringToFront();
    }

    public void btnDeleteClock_Click(object sender, System.EventArgs e)
    {
        DeleteSelectedClocks();
    }

    public void AddClock(Clock clock) 
    {
        Clocks.Add(clock);
    }

    /// <summary>
    /// Every change fires this handler for both the button being cleared and the one being set.
    /// Returning on the cleared one means each choice is handled once. The minute count goes into
    /// SpkInterval, and Never gives 0.
    /// </summary>
    private void rd_CheckedChanged(object sender, System.EventArgs e)
    {
        RadioButton rButton = (RadioButton) sender;
        if (!rButton.Checked) return;
        int Mins = 0;
        if (rdHour.Checked) Mins = 60;
        else if (rdQuarterHour.Checked) Mins = 15;
        else if (rd10Minute.Checked) Mins = 10;
        else if (rd5Minute.Checked) Mins = 5;
        else if (rdMinute.Checked) Mins = 1;
        else if (rdNever.Checked) Mins = 0;
        CurrentClock.SpkInterval = Mins;
    }

    private void mnAbout_Click(object sender, System.EventArgs e)
    {
        TheAboutBox.Show();
    }

    /// <summary>
    /// The new clock is added to Clocks and placed down and to the right of style.Location by an
    /// eighth of its width and a quarter of its height. For example, a clock 200x80 is offset by
    /// (25, 20). timer1_Tick runs once before the clock is shown.
    /// </summary>
    public Clock NewClock(Style style) {
        Clock NewClock = new Clock(style, this);
        Clocks.Add(NewClock);
        NewClock.Location = style.Location + new Size(NewClock.Width / 8, NewClock.Height / 4);
        timer1_Tick(null, null);
        NewClock.Visible = true;
        SelectClock(NewClock); 
        NewClock.SetSize();
        return NewClock;
    }

    private void btnNewClock_Click(object sender, System.EventArgs e)
    {
        // DefaultStyle is copied, so moving the copy to the current clock's location leaves the
        // default unchanged.
        Style style = new Style(DefaultStyle);
        style.Location = CurrentClock.Location;
        NewClock(style);
    }

    private void mnNewClock_Click(object sender, System.EventArgs e)
    {
        ToolStripMenuItem mnButton = (ToolStripMenuItem) sender;
        Style Style = new Style(DefaultStyle);
        Style.Location = CurrentClock.Location;
        // Both the main menu and the notify icon menu items lead here. An unknown sender keeps the
        // mode from DefaultStyle.
        if ((mnButton == mnNewStopwatch) || (mnButton == mnIconNewStopwatch))
        {
            Style.Mode = ClockMode.StopWatch;
        }
        else if ((mnButton == mnNewTimer) || (mnButton == mnIconNewTimer))
        {
            Style.Mode = ClockMode.CountDown;
        }
        else if ((mnButton == mnNewClock) || (mnButton == mnIconNewClock))
        {
            Style.Mode = ClockMode.AlarmClock;
        }
        NewClock(Style);
    }

    private void mnModeClock_Click(object sender, System.EventArgs e)
    {
        ToolStripMenuItem mnButton = (ToolStripMenuItem) sender;
        mnButton.Checked = true;
        if (mnButton == mnModeTimer)
        {
            CurrentClock.SetMode(ClockMode.CountDown);
            CountdownMode.Checked = true;
        }
        else if (mnButton == mnModeClock)
        {
            CurrentClock.SetMode(ClockMode.AlarmClock);
            AlarmClockMode.Checked = true;
        }
        else if (mnButton == mnModeStopwatch)
        {
            CurrentClock.SetMode(ClockMode.StopWatch);
            StopWatchMode.Checked = true;
        }
        // mnMode_Click clears all three check marks and then sets the one for the mode the clock
        // actually has.
        mnMode_Click(null, null);
    }

    private void mnHelp_Click(object sender, System.EventArgs e)
    {
        ToolStripMenuItem mnButton = (ToolStripMenuItem) sender;
        // Under Mono the help file opens without a navigator, and the Contents and Index choices
        // are not used.
        if (OnMono) { Help.ShowHelp(this, HelpFilePath); return; }   // Mono's help has no contents or index view
        if (mnButton == mnContents) Help.ShowHelp(this, HelpFilePath, HelpNavigator.TableOfContents);
        else if (mnButton == mnIndex) Help.ShowHelp(this, HelpFilePath, HelpNavigator.Index);
    }

    private void chkShowInTaskBar_CheckedChanged(object sender, System.EventArgs e)
    {
        ShowInTaskbar = chkShowInTaskBar.Checked;
    }

    private void chkShowHint_CheckedChanged(object sender, System.EventArgs e)
    {
        HintsBox = chkShowHint.Checked;
        if (Tips != null) {
            Tips.chkTips.Checked = chkShowHint.Checked;
        }
    }

    private void chkNotifyIcon_CheckedChanged(object sender, System.EventArgs e)
    {
        notifyIcon1.Visible = chkNotifyIcon.Checked;
    }

    private void trackBar1_Scroll(object sender, System.EventArgs e)
    {
        player.SetVolume(trackBar1.Value);
    }

    /// <summary>
    /// Reads the volume back from the player, so the slider follows volume changes made in the
    /// player.
    /// </summary>
    public void SetVolume() {
        trackBar1.Value = player.GetVolume();
    }

    /// <summary>
    /// The player window is shown only while a sound is playing, whatever the checkbox says.
    /// </summary>
    private void chkShowPlayer_CheckedChanged(object sender, System.EventArgs e)
    {
        if (player.Playing) { player.Visible = chkShowPlayer.Checked; } else { player.Visible = false; }
    }

    /// <summary>
    /// Clearing the loop stops the current sound. A timer that is sounding its alarm is returned to
    /// TimerReady.
    /// </summary>
    private void chkLoop_CheckedChanged(object sender, System.EventArgs e)
    {
        if (Skip) { return; }
        if (!chkLoop.Checked) { KillSound(); }
        if (CurrentClock.State == ClockState.TimerAlarming)
        {
            CurrentClock.SetState(ClockState.TimerReady);
        }
    }
    
    private void TimeChanged(object sender, System.EventArgs e)
    {
        TimeChanged();
    }


    /// <summary>
    /// Compares the standard name of the local zone with the zone of city 0. On a mismatch the
    /// settings are saved, the clocks are hidden, a new instance is started with "/m", and this
    /// instance exits once the new one is idle. RestartingAlready stops later time change events
    /// from starting the restart again.
    /// </summary>
    public void TimeChanged() {
        if (RestartingAlready) { return; }
        

        string NewZoneName = CityList.GetLocalZone().StandardName;
        string OldZoneZeroName = CityList.GetCity(0).TimeZone.StandardName;
        if (OldZoneZeroName != NewZoneName)
        {
            RestartingAlready = true;
            notifyIcon1.Visible = false;
            KillSound();
            SaveData();
            foreach (Clock cl in Clocks)
            {
                cl.Visible = false;
            }
            MessageBox.Show("TimeTraveler will now readjust the time zone.\nPlease be patient.\n\nOld Zone: " + OldZoneZeroName + "\nNew Zone: " + NewZoneName, "TimeTraveler Detected a Time Zone Change", MessageBoxButtons.OK, MessageBoxIcon.Information);
            {
                Process p = Process.Start(ExecutableFilePath, "/m");
                p.WaitForInputIdle();
                Application.Exit();
            }
        }
    }

    public void btnDefault_Click(object sender, System.EventArgs e)
    {
        // The current clock's style becomes the template that btnNewClock_Click and
        // mnNewClock_Click copy.
        DefaultStyle = CurrentClock.GetStyle();
    }

    private void IconMenu_Popup(object sender, System.EventArgs e)
    {

        if (this.Visible)
        {
            mnIconShow.Text = "&Hide TimeTraveler Controls";
        }
        else
        {
            mnIconShow.Text = "&Open TimeTraveler Controls";
        }
    }

    private void mnIconShow_Click(object sender, System.EventArgs e)
    {
        // The menu text is refreshed right after the toggle so it matches the new visibility.
        this.Visible = !this.Visible;
        IconMenu_Popup(sender, e);
    }

    private void mnMode_Click(object sender, System.EventArgs e)
    {
        mnModeTimer.Checked = false;
        mnModeClock.Checked = false;
        mnModeStopwatch.Checked = false;
        if (CurrentClock.Mode == ClockMode.AlarmClock)
        {
            mnModeClock.Checked = true;
        }
        else if (CurrentClock.Mode == ClockMode.CountDown)
        {
            mnModeTimer.Checked = true;
        }
        else if (CurrentClock.Mode == ClockMode.StopWatch)
        {
            mnModeStopwatch.Checked = true;
        }
        SetCityLabel(CurrentClock.Caption);
    }

    /// <summary>
    /// Sets the check marks from the current clock each time the menu opens, so they follow changes
    /// made elsewhere.
    /// </summary>
    private void mnStyles_Popup(object sender, System.EventArgs e)
    {
        mnTransparent.Checked = CurrentClock.Transparent;
        mnTranslucent.Checked = !CurrentClock.IsOpaque;
        mnOnTop.Checked = CurrentClock.OnTop;
    }	
}
}
