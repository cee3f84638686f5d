/*
 * Checks the first start on an empty registry: the setup, expiry and register messages, one Local
 * clock showing the current time, and that Exit saves clocks under Style.ClockNode. It also checks
 * that a clock released after Exit raises no further expiry message.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using TimeTraveler;
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstStartShowsOneLocalClockAfterTheExpiryDialogsAndExitSaves()
	{
		Ui.FreshRegistry();
		Ui.Run(() =>
		{
			MainForm main = Ui.Start();
			Assert.Contains(Ui.Messages, m => m.StartsWith("TimeTraveler Setup"));
			Assert.Contains(Ui.Messages, m => m.Contains("has expired"));
			Assert.Contains(Ui.Messages, m => m.StartsWith("Register TimeTraveler"));
			Assert.Contains(Ui.Messages, m => m.Contains("All the clocks are missing"));
			Assert.Single(main.Clocks);
			Clock clock = (Clock)main.Clocks[0];
			Assert.Equal("Local", clock.city.Name);
			Ui.Pump(1.5);
			DateTime now = clock.city.Now;
			// The label may lag by up to a second, so either now or one second earlier, formatted
			// with TimeFormat, is accepted.
			Assert.Contains(clock.TimeLabel.Text, new[] { now, now.AddSeconds(-1) }.Select(t => t.ToString(clock.TimeFormat)));
			main.Exit();
			Ui.Pump(4);     // the expiry message is due again, but the clock released after Exit shows none
			Ui.Mouse(clock, "Clock_MouseUp", clock, 0, 0);
			// Only the single expiry message from start-up may exist.
			Assert.Single(Ui.Messages, m => m.Contains("has expired"));
			// Exit must have written a subkey other than Default for the clock.
			Assert.Contains(Registry.CurrentUser.OpenSubKey(Style.ClockNode).GetSubKeyNames(), n => n != "Default");
		});
	}
}
