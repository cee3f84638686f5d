/*
 * An always-on-top alarm window tied to one clock. Trigger shows it at the position the main form
 * remembers. Both buttons update the clock's alarm flags, icon and tooltip, then Done stores the
 * position and hides the window for reuse.
 */
using System;
using System.Windows.Forms;

namespace TimeTraveler
{
	/// <summary>
	/// Shown when a clock's alarm goes off: Snooze silences it and makes the clock alarm again
	/// after the main form's SnoozeTime; Stop ends the alarm and re-arms it for the next day.
	/// </summary>
	public class SnoozeForm : System.Windows.Forms.Form
	{
		private MainForm Main;
		private Clock clock;
		public System.Windows.Forms.Label Caption;
		private System.Windows.Forms.Button SnoozeButton;
		private System.Windows.Forms.Button StopAlarmButton;

		public SnoozeForm(MainForm main, Clock clock)
		{
			InitializeComponent();
			MainForm.KeepClientHeight(this);
			Main = main;
			this.clock = clock;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.Caption = new System.Windows.Forms.Label();
			this.SnoozeButton = new System.Windows.Forms.Button();
			this.StopAlarmButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// Caption
			// 
			this.Caption.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.Caption.Location = new System.Drawing.Point(8, 8);
			this.Caption.Name = "Caption";
			this.Caption.Size = new System.Drawing.Size(224, 24);
			this.Caption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// SnoozeButton
			// 
			this.SnoozeButton.Location = new System.Drawing.Point(8, 40);
			this.SnoozeButton.Name = "SnoozeButton";
			this.SnoozeButton.Size = new System.Drawing.Size(108, 28);
			this.SnoozeButton.TabIndex = 0;
			this.SnoozeButton.Text = "&Snooze";
			this.SnoozeButton.Click += new System.EventHandler(this.SnoozeButton_Click);
			// 
			// StopAlarmButton
			// 
			this.StopAlarmButton.Location = new System.Drawing.Point(124, 40);
			this.StopAlarmButton.Name = "StopAlarmButton";
			this.StopAlarmButton.Size = new System.Drawing.Size(108, 28);
			this.StopAlarmButton.TabIndex = 1;
			this.StopAlarmButton.Text = "S&top";
			this.StopAlarmButton.Click += new System.EventHandler(this.StopAlarmButton_Click);
			// 
			// SnoozeForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(240, 76);
			this.ControlBox = false;
			this.Controls.Add(this.Caption);
			this.Controls.Add(this.SnoozeButton);
			this.Controls.Add(this.StopAlarmButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "SnoozeForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "TimeTraveler Alarm";
			this.TopMost = true;
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Shows the window at the main form's SnoozeLocation.
		/// </summary>
		public void Trigger()
		{
			System.Drawing.Point location = Main.SnoozeLocation;
			// An empty point means no position has been saved yet, so the designer's centered
			// start is kept.
			if (!location.IsEmpty)
			{
				StartPosition = FormStartPosition.Manual;
				Location = location;
			}
			Show();
			BringToFront();
		}

		private void Done()
		{
			// The position is stored only while the window is shown, so a hidden form never
			// overwrites it.
			if (Visible)
				Main.SnoozeLocation = Location;
			Hide();
		}

		private void SnoozeButton_Click(object sender, EventArgs e)
		{
			Main.KillSound();
			clock.Alarming = false;
			clock.Snoozing = true;
			// The next alarm is measured from the clock city's current time, not the local clock.
			clock.Trigger = clock.city.Now + Main.SnoozeTime;
			clock.AlarmIcon.Text = "6";     // Wingdings hourglass
			clock.Tip1.SetToolTip(clock.AlarmIcon, "Snoozing: click to clear the alarm condition");
			Done();
		}

		public void StopAlarmButton_Click(object sender, EventArgs e)
		{
			clock.AdvanceTrigger();
			Main.KillAlarm();
			clock.Alarming = false;
			clock.Snoozing = false;
			clock.AlarmIcon.Text = "%";
			clock.Tip1.SetToolTip(clock.AlarmIcon, "Click to disable the alarm");
			Done();
		}
	}
}
