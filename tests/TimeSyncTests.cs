using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TimeUtility;
using Xunit;

public class TimeSyncTests
{
	[Fact]
	public void SynchronizeReportsTheServersAnswerAndSetsTheTime()
	{
		Ui.Run(() =>
		{
			TimeSync sync = new TimeSync();
			// Reading Handle creates the control's window handle before Synchronize is called.
			IntPtr handle = sync.Handle;
			sync.ServerName = "127.0.0.1";
			string log = Path.Combine(Environment.GetEnvironmentVariable("TIMETRAVELER_KERNEL32"), "systemtime.log");
			File.Delete(log);
			DateTime before = DateTime.UtcNow;
			sync.Synchronize();
			// LastSuccess stays at zero ticks until a reply has been handled.
			Ui.Until(() => sync.LastSuccess.Ticks != 0, 15);
			Ui.Pump(0.5);
			Assert.Contains("Stratum: SecondaryReference", Ui.Field<TextBox>(sync, "MsgBox").Text);
			Assert.Contains("Round Trip Delay", Ui.Field<TextBox>(sync, "MsgBox").Text);
			Assert.Contains("Last successful synchronization at", sync.StatusText);
			// The second space-separated field of the log's last line is the time that was set. It
			// is parsed as UTC and must fall within two seconds of the test's run.
			string set = File.ReadAllLines(log).Last().Split(' ')[1];
			DateTime recorded = DateTime.Parse(set, null, System.Globalization.DateTimeStyles.AdjustToUniversal);
			Assert.InRange(recorded, before.AddSeconds(-2), DateTime.UtcNow.AddSeconds(2));
		});
	}

	[Fact]
	public void SilentServerIsReportedAsAFailedAttempt()
	{
		Ui.Run(() =>
		{
			TimeSync sync = new TimeSync();
			IntPtr handle = sync.Handle;
			sync.ServerName = "127.0.0.2";
			sync.Synchronize();
			Ui.Until(() => sync.StatusText.StartsWith("Last synchronization attempt failed"), 15);
			Assert.Contains("ERROR", Ui.Field<TextBox>(sync, "MsgBox").Text);
		});
	}

	[Fact]
	public void NextSyncIsTheLastAttemptPlusTheInterval()
	{
		Ui.Run(() =>
		{
			TimeSync sync = new TimeSync();
			sync.LastAttempt = new DateTime(2026, 1, 1, 10, 0, 0);
			sync.Interval = 300;
			// 10:00 plus an Interval of 300 gives 10:05, so Interval counts seconds.
			Assert.Equal(new DateTime(2026, 1, 1, 10, 5, 0), sync.NextSync);
			sync.Automatic = true;
			Assert.Contains("Automatic synchronization is enabled", sync.StatusText);
			// The next attempt is shown as a 12-hour time with seconds and AM or PM.
			Assert.Contains("Next attempt at: 10:05:00 AM", sync.StatusText);

			TimeSync fresh = new TimeSync();       // before any attempt the next one stays at the start
			DateTime start = fresh.NextSync;
			fresh.Interval = 600;
			Assert.Equal(start, fresh.NextSync);
		});
	}
}
