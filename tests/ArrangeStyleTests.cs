/*
 * Drives the TimeTraveler main form and its clocks through whole scenarios. These cover creating,
 * duplicating, switching and deleting clocks; moving and resizing them with keys, drags and
 * borders; lining them up in rows and columns; selecting them by dragging a rectangle on the
 * desktop; and fonts, colours, shadows, style copying and formats. Each test builds its own
 * MainForm with Ui.Start inside Ui.Run and ends with main.Exit, so no clocks carry over between
 * tests. Private handlers, fields and menu items are named as strings, so renaming one in
 * MainForm, Clock or ColorPicker breaks the test that names it.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TimeTraveler;
using Xunit;

public class ArrangeStyleTests
{
	/// <summary>
	/// Takes a fresh typed snapshot of main.Clocks on every call, so it reflects clocks added or
	/// deleted since the last call, keeps list order for indexing, and allows LINQ sorting.
	/// </summary>
	static Clock[] Clocks(MainForm main)
	{
		return main.Clocks.Cast<Clock>().ToArray();
	}

	/// <summary>
	/// OnKeyDown is protected, so it is named as a string; the bare KeyEventArgs carries no Shift,
	/// Ctrl or Alt.
	/// </summary>
	static void Key(Clock clock, Keys key)
	{
		Ui.Call(clock, "OnKeyDown", new KeyEventArgs(key));
	}

	[Fact]
	public void NewDuplicateDefaultWindowMenuTabAndDelete()
	{
		Ui.FreshRegistry();
		Ui.Run(() =>
		{
			MainForm main = Ui.Start();
			Clock first = main.CurrentClock;
			// The timer made after mnDefault is expected to carry the HH:mm format that was set on
			// the first clock beforehand.
			first.TimeFormat = "HH:mm";
			Ui.Menu(main, "mnDefault");
			Ui.Menu(main, "mnNewTimer");
			Assert.Equal(ClockMode.CountDown, main.CurrentClock.Mode);
			Assert.Equal("HH:mm", main.CurrentClock.TimeFormat);
			// This one is chosen from the current clock's menu, not the main form's.
			Ui.Menu(main.CurrentClock, "mnNewStopwatch");
			Assert.Equal(ClockMode.StopWatch, main.CurrentClock.Mode);
			Ui.Menu(main, "mnIconNewClock");
			Ui.Menu(main, "mnDuplicate");
			// Five clocks: the first, the timer, the stopwatch, the icon menu's new clock and its
			// duplicate, which is expected in AlarmClock mode like the clock it copies.
			Assert.Equal(5, main.Clocks.Count);
			Assert.Equal(ClockMode.AlarmClock, main.CurrentClock.Mode);

			Ui.Call(main, "mnWindow_Popup", null, EventArgs.Empty);
			ToolStripMenuItem window = Ui.Field<ToolStripMenuItem>(main, "mnWindow");
			// After mnWindow_Popup, the clocks are listed after mnSeparate: offset 1 is the first
			// clock and offset 2 the second, shown with an access-key number, its city and its
			// mode in brackets.
			ToolStripItem second = window.DropDownItems[window.DropDownItems.IndexOf(Ui.Field<ToolStripSeparator>(main, "mnSeparate")) + 2];
			Assert.Equal("&2: Local [Timer]", second.Text);
			second.PerformClick();
			// Clicking that item makes clock 1 (zero-based, the timer) current, and Tab then moves
			// on to clock 2 in list order.
			Assert.Same(Clocks(main)[1], main.CurrentClock);
			Key(main.CurrentClock, Keys.Tab);
			Assert.Same(Clocks(main)[2], main.CurrentClock);

			foreach (Clock clock in Clocks(main))
				clock.Selected = true;
			// With every clock selected, one delete leaves a single clock rather than none; a
			// second delete is refused with a message and still leaves one.
			main.DeleteSelectedClocks();
			Assert.Single(main.Clocks);
			main.DeleteSelectedClocks();
			Assert.Single(main.Clocks);
			Assert.Contains(Ui.Messages, m => m.Contains("Cannot delete the last clock"));
			main.Exit();
		});
	}

	[Fact]
	public void KeysDragAndBorderMoveAndResizeWithinLimits()
	{
		Ui.FreshRegistry();
		Ui.Run(() =>
		{
			MainForm main = Ui.Start();
			Clock clock = main.CurrentClock;
			clock.Location = new Point(300, 300);
			clock.Selected = true;
			// Right moves a selected clock by 5 pixels, from x 300 to 305.
			Key(clock, Keys.Right);
			Assert.Equal(new Point(305, 300), clock.Location);
			// Home and PageDown are expected to snap the clock to the left and bottom edges of
			// Clock.ScreenBounds.
			Key(clock, Keys.Home);
			Assert.Equal(Clock.ScreenBounds.Left, clock.Left);
			Key(clock, Keys.PageDown);
			Assert.Equal(Clock.ScreenBounds.Bottom, clock.Bottom);

			clock.Location = new Point(300, 300);
			// The drag starts at (10,10) and moves to (60,30), so the clock shifts by (50,20),
			// from (300,300) to (350,320).
			Ui.Mouse(clock, "Clock_MouseDown", clock, 10, 10);
			Ui.Mouse(clock, "Clock_MouseMove", clock, 60, 30);
			Assert.Equal(new Point(350, 320), clock.Location);
			// A move far to the right is clamped: the right edge may pass the screen's right edge
			// by 25 pixels and no further.
			Ui.Mouse(clock, "Clock_MouseMove", clock, 5000, 10);
			Assert.Equal(Clock.ScreenBounds.Right + 25, clock.Right);
			Ui.Mouse(clock, "Clock_MouseUp", clock, 0, 0);

			Label right = Ui.Field<Label>(clock, "SelectedRight");
			int width = clock.Width;
			float size = clock.TimeFont.Size;
			// Dragging the SelectedRight border by half the width must widen the clock by more
			// than 30 percent and grow the time font likewise, so resizing scales the font, not
			// just the frame.
			Ui.Mouse(clock, "Border_MouseDown", right, 0, 0);
			Ui.Mouse(clock, "Border_MouseMove", right, width / 2, 0);
			Ui.Mouse(clock, "Border_MouseUp", right, width / 2, 0);
			Assert.True(clock.Width > width * 1.3, clock.Width + " " + width);
			Assert.True(clock.TimeFont.Size > size * 1.3);
			main.Exit();
		});
	}

	[Fact]
	public void ArrangeLinesClocksUpAndOverlapsThemWhenTheyDoNotFit()
	{
		Ui.FreshRegistry();
		Ui.Run(() =>
		{
			MainForm main = Ui.Start();
			// Two more clocks give three.
			for (int i = 0; i < 2; i++)
				Ui.Menu(main, "mnNewClock");
			Clock[] clocks = Clocks(main);
			clocks[0].Location = new Point(400, 200);
			clocks[1].Location = new Point(100, 500);
			clocks[2].Location = new Point(700, 50);
			main.SaveAndDeselectAllClocks();
			// The row is ordered by left edge (100, 400, 700 gives clocks 1, 0, 2), anchored at
			// the leftmost clock's position (100,500), with the clocks touching.
			main.ArrangeHorizontally(false);
			Assert.Equal(new Point(100, 500), clocks[1].Location);
			Assert.Equal(new Point(100 + clocks[1].Width, 500), clocks[0].Location);
			Assert.Equal(new Point(100 + clocks[1].Width + clocks[0].Width, 500), clocks[2].Location);
			clocks[0].Location = new Point(400, 200);
			clocks[1].Location = new Point(100, 500);
			clocks[2].Location = new Point(700, 50);
			// The column is ordered by top edge (50, 200, 500), so clocks[2] stays at (700,50) and
			// clocks[0] sits directly below it.
			main.ArrangeVertically();
			Assert.Equal(new Point(700, 50), clocks[2].Location);
			Assert.Equal(new Point(700, 50 + clocks[2].Height), clocks[0].Location);

			// Adds clocks of equal width until their total width exceeds the screen width, so a
			// touching row can no longer fit.
			while (main.Clocks.Count * clocks[0].Width <= Clock.ScreenBounds.Width)
				Ui.Menu(main, "mnNewClock");
			main.SaveAndDeselectAllClocks();
			main.ArrangeHorizontally(false);
			Clock[] all = Clocks(main).OrderBy(c => c.Left).ToArray();
			// A row that cannot fit is spread from x 0 over the full width with one equal gap,
			// which is negative here, so the clocks overlap. For example, on a 1920-wide screen
			// with ten 200-wide clocks the gap is (1920-2000)/9, which integer division makes -8,
			// so the second clock starts at 192.
			int gap = (Clock.ScreenBounds.Width - all.Sum(c => c.Width)) / (all.Length - 1);
			Assert.Equal(0, all[0].Left);
			Assert.Equal(all[0].Width + gap, all[1].Left);

			all[1].Location = new Point(5000, 5000);
			// A clock far off screen is expected back inside the bounds and horizontally centred
			// at (bounds width - clock width)/2.
			main.BringClocksHome();
			Assert.False(all[1].OutsideBounds);
			Assert.Equal((Clock.ScreenBounds.Width - all[1].Width) / 2, all[1].Left);
			main.Exit();
		});
	}

	[Fact]
	public void DraggingARectangleOnTheDesktopSelectsTheClocksItCovers()
	{
		Ui.FreshRegistry();
		Ui.Run(() =>
		{
			MainForm main = Ui.Start();
			Ui.Menu(main, "mnNewClock");
			Clock[] clocks = Clocks(main);
			clocks[0].Location = new Point(700, 700);
			clocks[1].Location = new Point(100, 700);
			main.SaveAndDeselectAllClocks();
			// The real pointer is dragged from (650,650) to (800,800) with button 1, with sleeps
			// between the press, the move and the release. Only the clock at (700,700) lies inside
			// that rectangle; the one at (100,700) does not.
			Process drag = Process.Start("xdotool", "mousemove 650 650 mousedown 1 sleep 0.3 mousemove 800 800 sleep 0.3 mouseup 1");
			Ui.Until(() => drag.HasExited);
			Ui.Pump(0.5);
			Assert.True(clocks[0].Selected);
			Assert.False(clocks[1].Selected);
			main.Exit();
		});
	}

	[Fact]
	public void FontsColoursShadowsAndStyleCopy()
	{
		Ui.FreshRegistry();
		Ui.Run(() =>
		{
			MainForm main = Ui.Start();
			Clock clock = main.CurrentClock;
			float size = clock.TimeFont.Size;
			// mnTimeBigger scales the time font by 1.25 and btnTimeSmaller by 0.8, so one of each
			// returns the original size, compared to three decimals to allow for rounding.
			Ui.Menu(main, "mnTimeBigger");
			Assert.Equal(size * 1.25f, clock.TimeFont.Size, 3);
			Ui.Click(main, "btnTimeSmaller");
			Assert.Equal(size, clock.TimeFont.Size, 3);
			// Clicks while another 0.8 step would keep the size at 2 points or more. For example,
			// at 2.4 the next step would give 1.92, so the loop stops there, and the extra click
			// must leave 2.4 unchanged.
			while (clock.DateFont.Size * 0.8f >= 2)
				Ui.Click(main, "btnDateSmaller");
			float smallest = clock.DateFont.Size;
			Ui.Click(main, "btnDateSmaller");
			Assert.Equal(smallest, clock.DateFont.Size);

			// The font dialog: Apply changes the clock, Cancel puts the old font back.
			Ui.Answer = form =>
			{
				FontDialog dialog = Ui.Field<FontDialog>(main, "fontDialog");
				dialog.Font = new Font("Arial", 40f);
				Ui.Call(main, "fontDialog_Apply", null, EventArgs.Empty);
				Assert.Equal(40f, clock.TimeFont.Size);
				return DialogResult.Cancel;
			};
			// Cancelling after Apply is expected to restore the size from before the dialog.
			Ui.Menu(main, "mnSetTimeFont");
			Assert.Equal(size, clock.TimeFont.Size, 3);

			// The colour picker sets the clock's colours.
			Ui.Click(main, "ColorButton");
			ColorPicker picker = Ui.Field<ColorPicker>(main, "colorPicker");
			Assert.True(picker.Visible);
			picker.TheTimeColor = Color.Red;
			// The clock's colour is checked only after SetChipAndClockColors, not after the
			// picker's property alone is set.
			picker.SetChipAndClockColors();
			Assert.Equal(Color.Red, clock.TheTimeColor);

			// Unchecking chkDropTime turns the shadow off; setting an offset then turns it back on
			// with that offset.
			Ui.Field<CheckBox>(main, "chkDropTime").Checked = false;
			Assert.False(clock.TimeLabel.DropShadow);
			Ui.Field<NumericUpDown>(main, "TimeDropOffset").Value = 50;
			Assert.True(clock.TimeLabel.DropShadow);
			Assert.Equal(50, clock.TimeLabel.Offset);
			Ui.Menu(main, "mnTransparent");
			Assert.True(clock.Transparent);
			// OpacityBox is a percentage: 60 is expected as Opacity 0.6.
			Ui.Field<NumericUpDown>(main, "OpacityBox").Value = 60;
			Assert.Equal(0.6, clock.Opacity, 2);
			Ui.Menu(main, "mnOnTop");
			// mnOnTop is expected to flip the ClockSettings default.
			Assert.Equal(!new Dalnerix.SaveAndRestore.ClockSettings().OnTop, clock.OnTop);

			// Copy and Paste carry the style, such as colour and transparency, to another clock
			// but leave its caption and location alone.
			Ui.Menu(main, "mnCopy");
			Ui.Menu(main, "mnNewClock");
			Clock other = main.CurrentClock;
			other.Caption = "Other";
			Point place = other.Location;
			Ui.Menu(main, "mnPaste");
			Assert.Equal(Color.Red, other.TheTimeColor);
			Assert.True(other.Transparent);
			Assert.Equal("Other", other.Caption);
			Assert.Equal(place, other.Location);

			// A background colour picked in the colour picker ends transparency.
			Ui.Field<RadioButton>(picker, "rdBackColor").Checked = true;
			// The sender's Name picks the colour. ARGB values are compared because a named Color
			// and one built from values are not Equal in System.Drawing.
			Ui.Call(picker, "ColorButton_Click", new Button { Name = "Maroon" }, EventArgs.Empty);
			Assert.False(other.Transparent);
			Assert.False(Ui.Field<CheckBox>(main, "chkTransparent").Checked);
			Assert.Equal(Color.Maroon.ToArgb(), other.TheBackColor.ToArgb());
			main.Exit();
		});
	}

	[Fact]
	public void FormatsCaptionAndBadFormatFallback()
	{
		Ui.FreshRegistry();
		Ui.Run(() =>
		{
			MainForm main = Ui.Start();
			Clock clock = main.CurrentClock;
			ListView times = Ui.Field<ListView>(main, "lstTimeFormat");
			// Selecting the list item tagged "1" is expected to tick chkAMPM.
			ListViewItem ampm = times.Items.Cast<ListViewItem>().First(i => (string)i.Tag == "1");
			ampm.Selected = true;
			Assert.True(Ui.Field<CheckBox>(main, "chkAMPM").Checked);
			Ui.Field<TextBox>(main, "txtTimeFormat").Text = "HH:mm";
			// The verbatim string passes two backslashes, and \\c is expected to be replaced by
			// the caption, so the date reads "Home " followed by the year.
			Ui.Field<TextBox>(main, "txtDateFormat").Text = @"\\c yyyy";
			Ui.Field<TextBox>(main, "txtCaption").Text = "Home";
			Ui.Click(main, "btnApplyFormats");
			Assert.Equal("Home " + clock.city.Now.Year, clock.DateLabel.Text);
			Assert.Equal(clock.city.Now.ToString("HH:mm"), clock.TimeLabel.Text);

			// A lone % throws in DateTime formatting; the clock is expected to fall back to "t"
			// and report the bad format.
			Ui.Field<TextBox>(main, "txtTimeFormat").Text = "%";
			Ui.Click(main, "btnApplyFormats");
			Assert.Equal("t", clock.TimeFormat);
			Assert.Contains(Ui.Messages, m => m.Contains("Bad Time Format [%]"));
			main.Exit();
		});
	}
}
