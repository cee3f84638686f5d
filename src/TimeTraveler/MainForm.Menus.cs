/*
 * Event handlers of the main form that send menu, checkbox and mouse actions to the selected clock
 * (CurrentClock) or to the Clocks collection. Style menu items toggle a clock flag and mirror it
 * into the matching options checkbox. Copy and paste move a Style through ClipboardStyle. The
 * Window menu is rebuilt each time it opens, so an item's position after mnSeparate maps back to a
 * clock's index. With the global mouse hook on, a press and release anywhere form a rectangle,
 * every clock overlapping it is selected, and timer2 is paused while the drag is in progress.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Collections.Generic; 
using System.Threading;
using System.Resources;
using System.Diagnostics;
using SpeechLib;
using TipsClass;

namespace TimeTraveler
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// The sender is cast to ToolStripMenuItem; an item matching none of the three branches
        /// changes nothing and only runs the popup refresh.
        /// </summary>
        private void mnStyle_Click(object sender, System.EventArgs e)
        {
            ToolStripMenuItem menu = (ToolStripMenuItem)sender;

            if (menu == mnTransparent)
            {
                CurrentClock.Transparent = !CurrentClock.Transparent;
                chkTransparent.Checked = CurrentClock.Transparent;
            }
            else if (menu == mnTranslucent)
            {
                // The checkbox means "translucent", so it shows the inverse of IsOpaque.
                CurrentClock.IsOpaque = !CurrentClock.IsOpaque;
                chkOpacity.Checked = !CurrentClock.IsOpaque;
            }
            else if (menu == mnOnTop)
            {
                CurrentClock.OnTop = !CurrentClock.OnTop;
                chkAlwaysOnTop.Checked = CurrentClock.OnTop;
            }

            // Calls the Styles popup handler after the toggle, so it sees the new values.
            mnStyles_Popup(sender, e);
        }

        private void chkShowRemaining_CheckedChanged(object sender, System.EventArgs e)
        {
            CurrentClock.ShowRemaining = chkShowRemaining.Checked;
            // SetSize runs after the flag is set so it works with the new value.
            CurrentClock.SetSize();
        }


        private void mnCopy_Click(object sender, System.EventArgs e)
        {
            // Stores a Style built from the current clock's style; mnEdit_Popup enables Paste once
            // this is set.
            ClipboardStyle = new Style(CurrentClock.GetStyle());
        }

        private void mnPaste_Click(object sender, System.EventArgs e)
        {
            // The target clock keeps its own city name, caption and location, so pasting does not
            // move or rename it.
            Style style = new Style(ClipboardStyle);

            style.CityName = CurrentClock.city.Name;
            style.Caption = CurrentClock.Caption;
            style.Location = CurrentClock.Location;

            CurrentClock.SetStyle(style);
        }
        
        private void mnEdit_Popup(object sender, System.EventArgs e)
        {
            // Paste stays disabled until Copy has been used at least once.
            mnPaste.Enabled = (ClipboardStyle == null) ? false : true;
        }

        private void btnDeleteSound_Click(object sender, System.EventArgs e)
        {
            // With nothing selected the index is -1 and nothing happens.
            int i = SoundList.SelectedIndex;
            if (i < 0) return;

            SoundList.Items.RemoveAt(i);
            // Example: deleting item 3 selects item 2. Deleting item 0 selects the new first item
            // if any are left; otherwise nothing is selected.
            if (i > 0)
            {
                SoundList.SelectedIndex = i - 1;
            }
            else if (SoundList.Items.Count > 0)
            {
                SoundList.SelectedIndex = 0;
            }
        }
        
        private void Mode_Click(object sender, System.EventArgs e)
        {
            ClockMode mode;
		
            if (AlarmClockMode.Checked == true)
            {
                mode = ClockMode.AlarmClock;
            }
            else if (CountdownMode.Checked == true)
            {
                mode = ClockMode.CountDown;
            }
            else if (StopWatchMode.Checked == true)
            {
                mode = ClockMode.StopWatch;
            }	
            else
            {
                // When no mode button is checked, the clock falls back to alarm clock mode.
                mode = ClockMode.AlarmClock;
            }
		
            CurrentClock.SetMode(mode);

            // The caption is read after SetMode so the label reflects the new mode.
            SetCityLabel(CurrentClock.Caption);
        }

        private void mnWindow_Popup(object sender, System.EventArgs e)
        {
            // Clears every item after mnSeparate, working from the end so earlier indices stay
            // valid, then adds one item per clock in Clocks order.
            int MaxIndex = mnWindow.DropDownItems.Count - 1;
            int separatorindex = mnWindow.DropDownItems.IndexOf(mnSeparate);

            for (int i = MaxIndex; i > separatorindex; i --)
            {
                mnWindow.DropDownItems.RemoveAt(i);
            }
            int number = 1;
            ToolStripMenuItem menu;
            foreach(Clock clock in Clocks)
            {
                menu = new ToolStripMenuItem();
                // The number, starting at 1, gets an ampersand so it acts as the item's keyboard
                // shortcut.
                menu.Text = "&" + number.ToString() + ": " + clock.Caption;

                if (clock.Mode == ClockMode.AlarmClock)
                    menu.Text += " [Alarm Clock]";
                else if (clock.Mode == ClockMode.CountDown)
                    menu.Text += " [Timer]";
                else if (clock.Mode == ClockMode.StopWatch)
                    menu.Text += " [Stopwatch]";

                menu.Click += new EventHandler(mnWindowItem_Click);
                // The check mark shows which clocks are currently selected.
                menu.Checked = clock.Selected;
                mnWindow.DropDownItems.Add(menu);
                number++;
            }
        }

        private void mnWindowItem_Click(object sender, System.EventArgs e)
        {
            ToolStripMenuItem menu = (ToolStripMenuItem) sender;
            int index1 = mnWindow.DropDownItems.IndexOf(menu);
            int index2 = mnWindow.DropDownItems.IndexOf(mnSeparate);
            // Example: separator at index 4 and clicked item at index 6 gives 6 - 4 - 1 = 1, the
            // second clock. This holds only while Clocks keeps the order it had when the menu was
            // built.
            Clock clock = (Clock) Clocks[index1 - index2 - 1];
            SelectClock(clock);
            this.Focus();
        }
        
        private void MainForm_Activated(object sender, System.EventArgs e)
        {
            if (CurrentClock != null)
            {
                // Reactivating the form marks only the current clock as selected; deactivating
                // clears the flag on every clock.
                CurrentClock.Selected = true;
            }
        }

        private void MainForm_Deactivate(object sender, System.EventArgs e)
        {
            foreach (Clock clock in Clocks)
            {
                clock.Selected = false;
            }
        }

        private void mnTimeFont_Popup(object sender, System.EventArgs e)
        {
            // The shadow menu items take their check marks from the options checkboxes each time
            // the menu opens; clicking one toggles the checkbox instead of the menu item.
            mnTimeShadow.Checked = chkDropTime.Checked;
        }

        private void mnDateFont_Popup(object sender, System.EventArgs e)
        {
            mnDateShadow.Checked = chkDropDate.Checked;
        }

        private void mnTimeShadow_Click(object sender, System.EventArgs e)
        {
            chkDropTime.Checked = !chkDropTime.Checked;
        }

        private void mnDateShadow_Click(object sender, System.EventArgs e)
        {
            chkDropDate.Checked = !chkDropDate.Checked;
        }

        private void mnClone_Click(object sender, System.EventArgs e)
        {
            Clock clock = NewClock(CurrentClock.GetStyle());
            // The clone is offset 10 pixels right and 10 down from the position NewClock gives it.
            clock.Location = new Point(clock.Location.X + 10, clock.Location.Y + 10);
        }

        private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Exit always runs on closing; the event's Cancel flag is never set here.
            Exit();
        }

        private void menuItem1_Click(object sender, System.EventArgs e)
        {
			// Reuses the About box's license button handler, passing null sender and arguments.
			TheAboutBox.LicenseBtn_Click(null, null);
        }

        private void BtnShowHints_Click(object sender, System.EventArgs e)
        {
            // Opens the hints only when no tips window is showing, so repeated clicks do not open a
            // second one.
            if (Tips == null || !Tips.Visible)
            {
                ShowHints();
            }
        }

        private void SetLocalTime_Click(object sender, System.EventArgs e)
        {
            // The dialog gets the form's city list, is shown modally, and is disposed once it
            // closes.
            TimeUtility.SetTimeForm SetTimeForm = new TimeUtility.SetTimeForm(this);

            SetTimeForm.CityListForm = this.CityList;
            CityList.RefreshCities(SetTimeForm.CityList);

            SetTimeForm.ShowDialog();
            SetTimeForm.Dispose();
        }
        
        private void mnTimeSync_Click(object sender, System.EventArgs e)
        {
            SyncForm.Show();
        }

        private void mnRegister_Click(object sender, System.EventArgs e)
        {
            registration.Register();
        }

        private void MainForm_VisibleChanged(object sender, System.EventArgs e)
        {
            // Data is saved only when the form is being hidden and SaveDataOnHide is set.
            if (this.Visible == false && SaveDataOnHide == true)
            {
                SaveData();
            }
        }

        private void globalEventProvider1_MouseDown(object sender, MouseEventArgs e)
        {
            // Records the press point and stops timer2 until the matching release.
            Start = new System.Drawing.Point(e.X, e.Y);
            MouseDragging = true;
            timer2.Stop();
        }


        private void globalEventProvider1_MouseUp(object sender, MouseEventArgs e)
        {
            // A release with no recorded press is ignored and leaves timer2 as it is.
            if (!MouseDragging) return;

            MouseDragging = false;
            End = new System.Drawing.Point(e.X, e.Y);

            // A click without movement changes no selection.
            if (Start.X != End.X || Start.Y != End.Y)
            {
                // The size is End minus Start, so dragging up or to the left gives a negative
                // width or height, which is passed to Overlap.Overlapped unchanged.
                Rectangle uRectangle = new Rectangle(Start, new Size(End.X - Start.X, End.Y - Start.Y));
                Rectangle r;
                List<Clock> ClocksInRegion = new List<Clock>();
                foreach (Clock clock in Clocks)
                {
                    r = new Rectangle(clock.Location, clock.Size);
                    if (Overlap.Overlapped(uRectangle, r))
                    {
                        ClocksInRegion.Add(clock);
                    }
                }
                // The list can be empty when no clock overlaps the dragged area.
                SelectClock(ClocksInRegion);
            }

            // timer2 restarts after every release that follows a recorded press, whether or not
            // the mouse moved.
            timer2.Start();
        }

        private void chkUseGlobalMouseHook_CheckedChanged(object sender, EventArgs e)
        {
            // Removing new delegate instances works because delegates compare equal when they
            // share the same target and method.
            if (chkUseGlobalMouseHook.Checked)
            {
                globalEventProvider1.MouseDown += new System.Windows.Forms.MouseEventHandler(globalEventProvider1_MouseDown);
                globalEventProvider1.MouseUp += new System.Windows.Forms.MouseEventHandler(globalEventProvider1_MouseUp);
            }
            else
            {
                globalEventProvider1.MouseDown -= new System.Windows.Forms.MouseEventHandler(globalEventProvider1_MouseDown);
                globalEventProvider1.MouseUp -= new System.Windows.Forms.MouseEventHandler(globalEventProvider1_MouseUp);
            }
            
        }
    }
}
