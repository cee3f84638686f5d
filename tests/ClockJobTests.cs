/*
 * Runs the clock's jobs in real time. An alarm fires, snoozes and stops; a countdown alarms at
 * zero; and the lap button freezes a stopwatch's display while the count goes on. The tests also
 * check the digit buttons, the AM/PM and next-day rules for alarm triggers, and the counter
 * format. The tests wait on real seconds, so the times they set are only a few seconds ahead of
 * the city's Now.
 */
using System;
using System.Windows.Forms;
using TimeTraveler;
using Xunit;

public class ClockJobTests
{
	/// <summary>
	/// Only hours, minutes and seconds go in, as two-digit text, so days and fractions of a second
	/// are dropped.
	/// </summary>
	static void SetTime(MainForm main, TimeSpan time)
	{
		Ui.Field<TextBox>(main, "SetHour").Text = time.Hours.ToString("00");
		Ui.Field<TextBox>(main, "SetMinute").Text = time.Minutes.ToString("00");
		Ui.Field<TextBox>(main, "SetSecond").Text = time.Seconds.ToString("00");
	}

	[Fact]
	public void AlarmGoesOffSnoozesAndStops()
	{
		Ui.FreshRegistry();
		Ui.Run(() =>
		{
			MainForm main = Ui.Start();
			Clock clock = main.CurrentClock;
			Ui.Field<CheckBox>(main, "chkAMPM").Checked = false;
			// Two seconds ahead, with AM/PM off so the hour is read as 24-hour.
			SetTime(main, clock.city.Now.AddSeconds(2).TimeOfDay);
			Ui.Click(main, "AlarmButton");
			Assert.True(clock.AlarmOn && clock.AlarmIcon.Visible);
			// When the alarm fires, the date label reads Alarm!!!!, the sound plays and the snooze
			// window shows the clock's caption.
			Ui.Until(() => clock.DateLabel.Text == "Alarm!!!!");
			Assert.True(Ui.Player(main).Playing);
			Assert.True(clock.snooze.Visible);
			Assert.Equal(clock.Caption, clock.snooze.Caption.Text);

			// Snooze stops the sound, which plays again once SnoozeTime, 2 seconds here, has
			// passed.
			main.SnoozeTime = TimeSpan.FromSeconds(2);
			Ui.Click(clock.snooze, "SnoozeButton");
			Assert.False(Ui.Player(main).Playing);
			Assert.True(clock.Snoozing);
			Ui.Until(() => Ui.Player(main).Playing);
			Assert.Equal("Alarm!!!!", clock.DateLabel.Text);

			// Stop ends everything and moves the trigger to the next day, between 23 and 24 hours
			// from now.
			Ui.Click(clock.snooze, "StopAlarmButton");
			Assert.False(Ui.Player(main).Playing || clock.Alarming || clock.snooze.Visible);
			Assert.InRange(clock.Trigger - clock.city.Now, TimeSpan.FromHours(23), TimeSpan.FromHours(24));
			main.Exit();
		});
	}

	[Fact]
	public void TimerCountsDownAndAlarmsAtZero()
	{
		Ui.FreshRegistry();
		Ui.Run(() =>
		{
			MainForm main = Ui.Start();
			Clock clock = main.CurrentClock;
			Ui.Field<RadioButton>(main, "CountdownMode").Checked = true;
			Ui.Call(main, "Mode_Click", null, EventArgs.Empty);
			Assert.Equal(ClockState.TimerReady, clock.State);
			// Three seconds set gives a progress bar with a maximum of 3, one step per second.
			SetTime(main, TimeSpan.FromSeconds(3));
			ProgressBar progress = Ui.Field<ProgressBar>(clock, "progressBar1");
			Assert.Equal(3, progress.Maximum);
			Ui.Click(clock, "StartButton");
			Ui.Until(() => progress.Value < 3);
			Ui.Until(() => clock.State == ClockState.TimerAlarming);
			Assert.True(Ui.Player(main).Playing);
			// StopSoundButton on the main form ends the alarm and makes the timer ready again.
			Ui.Click(main, "StopSoundButton");
			Assert.Equal(ClockState.TimerReady, clock.State);
			Assert.False(Ui.Player(main).Playing);
			main.Exit();
		});
	}

	[Fact]
	public void StopwatchFreezeHoldsTheDisplayWhileTheTimeGoesOn()
	{
		Ui.FreshRegistry();
		Ui.Run(() =>
		{
			MainForm main = Ui.Start();
			Clock clock = main.CurrentClock;
			Ui.Field<RadioButton>(main, "StopWatchMode").Checked = true;
			Ui.Call(main, "Mode_Click", null, EventArgs.Empty);
			Ui.Click(clock, "StartButton");
			Ui.Pump(1.2);
			// The first Lap holds the display near 1.2 seconds while the count goes on. The second
			// Lap releases it, so after about 2.7 seconds in all the text must pass 00:00:02.3.
			// The ordinal comparison works because the text has a fixed width.
			Ui.Click(clock, "LapButton");
			string frozen = clock.TimeLabel.Text;
			Ui.Pump(1.2);
			Assert.Equal(frozen, clock.TimeLabel.Text);
			Ui.Click(clock, "LapButton");
			Ui.Pump(0.3);
			Assert.True(string.CompareOrdinal(clock.TimeLabel.Text, "00:00:02.3") > 0, clock.TimeLabel.Text);
			// Start again stops the stopwatch and returns it to ready.
			Ui.Click(clock, "StartButton");
			Assert.Equal(ClockState.StopwatchReady, clock.State);
			main.Exit();
		});
	}

	[Fact]
	public void AlarmRulesDigitsTriggerAndCounterFormat()
	{
		Ui.FreshRegistry();
		Ui.Run(() =>
		{
			MainForm main = Ui.Start();
			Clock clock = main.CurrentClock;
			TextBox hour = Ui.Field<TextBox>(main, "SetHour"), minute = Ui.Field<TextBox>(main, "SetMinute");
			// Each button changes one digit and wraps within its range. The minute's ones digit
			// goes from 9 to 0 (59 to 50) and its tens digit from 0 to 5 (05 to 55). Tens up on
			// hour 19 gives 00, since 29 is no hour; ones down on 20 gives 23. Text that is not a
			// number becomes 00.
			minute.Text = "59"; Ui.Click(main, "UpMinute"); Assert.Equal("50", minute.Text);
			minute.Text = "05"; Ui.Click(main, "DownMinute10"); Assert.Equal("55", minute.Text);
			hour.Text = "19"; Ui.Click(main, "UpHour10"); Assert.Equal("00", hour.Text);
			hour.Text = "20"; Ui.Click(main, "DownHour"); Assert.Equal("23", hour.Text);
			hour.Text = "ab"; Assert.Equal("00", hour.Text);

			// AM/PM: a time that passed within the last 12 hours moves to the other half.
			Ui.Field<CheckBox>(main, "chkAMPM").Checked = true;
			TimeSpan past = clock.city.Now.AddMinutes(-1).TimeOfDay, future = clock.city.Now.AddMinutes(1).TimeOfDay;
			SetTime(main, past);
			Ui.Click(main, "AlarmButton");
			// For example, a minute ago at 03:10 becomes 15:10, while a minute ahead stays as set.
			Assert.Equal(new TimeSpan(past.Hours + 12, past.Minutes, past.Seconds), clock.AlarmTime);
			SetTime(main, future);
			Ui.Click(main, "AlarmButton");
			Assert.Equal(new TimeSpan(future.Hours, future.Minutes, future.Seconds), clock.AlarmTime);

			clock.AlarmTime = clock.city.Now.AddHours(-1).TimeOfDay;
			// An alarm an hour past gives a trigger 22.9 to 23 hours ahead, the next day's
			// occurrence.
			clock.AdvanceTrigger();
			Assert.InRange(clock.Trigger - clock.city.Now, TimeSpan.FromHours(22.9), TimeSpan.FromHours(23));
			// A passed alarm time moves to the city's next day, also where its date is not the local one.
			foreach (string name in new[] { "Kiritimati", "Niue" })
			{
				// Kiritimati is UTC+14 and Niue UTC-11, so their calendar date often differs from
				// the local one; a minute past must still give a trigger just under 24 hours
				// ahead.
				clock.city = main.CityList.FindCity(name);
				clock.AlarmTime = clock.city.Now.AddMinutes(-1).TimeOfDay;
				clock.SetTrigger();
				Assert.InRange(clock.Trigger - clock.city.Now, TimeSpan.FromHours(23.9), TimeSpan.FromHours(24));
			}

			// Tenths are truncated, not rounded: 3.456 seconds shows as 03.4.
			Assert.Equal("01:02:03.4", Ui.Call(clock, "CounterFormat", new TimeSpan(0, 1, 2, 3, 456)));
			SetTime(main, TimeSpan.Zero);
			// A zero snooze time is refused with a message.
			Ui.Click(main, "SetSnoozeBtn");
			Assert.Contains(Ui.Messages, m => m.Contains("Snooze time must be greater than zero"));
			main.Exit();
		});
	}
}
