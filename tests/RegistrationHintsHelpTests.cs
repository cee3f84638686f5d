/*
 * Drives a running MainForm through the Ui helpers to check registration, license and About
 * information, the hint window and where it resumes, help lookups, and how TransparentLabel
 * paints. Dialogs are answered by the Ui.Answer handler, which picks out a form by its type name
 * and queues button clicks with BeginInvoke so they run after the handler returns. Help requests
 * are checked by reading the log named by TIMETRAVELER_STUBS_LOG. Each UI test starts from
 * Ui.FreshRegistry so earlier runs leave no stored state behind.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TimeTraveler;
using TipsClass;
using TransparentControls;
using Xunit;

public class RegistrationHintsHelpTests
{
	[Fact]
	public void RegisterDialogAboutLicenseAndTheExpiryAfterAClockIsReleased()
	{
		Ui.FreshRegistry();
		Ui.Run(() =>
		{
			MainForm main = Ui.Start();
			// The clicks are queued in order: GetKeyBtn, then RegisterNowBtn with a key that must
			// fail, then RegisterLaterBtn to leave the dialog.
			Ui.Answer = form =>
			{
				if (form.GetType().Name != "RegCheck") return null;
				Ui.Field<TextBox>(form, "UserNameTxt").Text = "Jane Roe";
				Ui.Field<TextBox>(form, "RegKeyTxt").Text = "T0123456789";
				form.BeginInvoke((Action)(() =>
				{
					Ui.Click(form, "GetKeyBtn");
					Ui.Click(form, "RegisterNowBtn");
					Ui.Click(form, "RegisterLaterBtn");
				}));
				return DialogResult.None;
			};
			Ui.Menu(main, "mnRegister");
			Assert.Contains(Ui.Messages, m => m.StartsWith("TimeTraveler Registration Failed!"));
			Assert.False(main.registration.IsRegistered());
			// Ui.Until waits for the register help entry instead of checking the log once.
			Ui.Until(() => Ui.StandInLog("TIMETRAVELER_STUBS_LOG").Contains(@"TimeTraveler.chm::/web\register.htm"));

			Ui.Menu(main, "menuItem1");
			// The license text must mention the unregistered state and the expiry date in long
			// date form, as the current culture writes it.
			Assert.Contains(Ui.Messages, m => m.StartsWith("TimeTraveler License Information") && m.Contains("unregistered")
				&& m.Contains(new DateTime(2015, 1, 1).ToLongDateString()));
			Ui.Menu(main, "mnAbout");
			Assert.True(main.TheAboutBox.Visible);
			Assert.Contains("unregistered", Ui.Field<Label>(main.TheAboutBox, "StateLabel").Text);

			// After five seconds of pumping, the expiry warnings so far are counted. Two mouse-ups
			// on the clock must then add exactly one more, so the second release right after the
			// first shows none.
			Ui.Pump(5);
			int warnings = Ui.Messages.Count(m => m.Contains("has expired"));
			Ui.Mouse(main.CurrentClock, "Clock_MouseUp", main.CurrentClock, 0, 0);
			Ui.Mouse(main.CurrentClock, "Clock_MouseUp", main.CurrentClock, 0, 0);
			Assert.Equal(warnings + 1, Ui.Messages.Count(m => m.Contains("has expired")));
			main.Exit();
		});
	}

	[Fact]
	public void HintsShowAtStartGoOnAndKeepTheirNumberAndBox()
	{
		Ui.FreshRegistry();
		Ui.Run(() =>
		{
			MainForm main = Ui.Start();
			// Tips is read as a field. Closing the window sets it to null, and BtnShowHints makes
			// a new one that must resume at the second hint.
			TipForm tips = Ui.Field<TipForm>(main, "Tips");
			Ui.Until(() => tips.Visible);
			Label text = Ui.Field<Label>(tips, "TipLabel");
			string first = text.Text;
			Ui.Click(tips, "NextButton");
			Assert.NotEqual(first, text.Text);
			Assert.Equal(2, tips.TipNumber);
			string second = text.Text;
			Ui.Click(tips, "CloseButton");
			Assert.Null(Ui.Field<TipForm>(main, "Tips"));
			Ui.Click(main, "BtnShowHints");
			tips = Ui.Field<TipForm>(main, "Tips");
			Assert.Equal(second, Ui.Field<Label>(tips, "TipLabel").Text);
			// Unchecking the box in the tip window must also clear chkShowHint on the main form.
			// The second run then proves that both the choice and the tip number were stored.
			tips.chkTips.Checked = false;
			Assert.False(Ui.Field<CheckBox>(main, "chkShowHint").Checked);
			Ui.Click(tips, "CloseButton");
			main.Exit();
		});
		Ui.Run(() =>
		{
			MainForm main = Ui.Start();
			Ui.Pump(0.5);
			// With hints off, the Tips form exists after start but stays hidden.
			Assert.False(Ui.Field<TipForm>(main, "Tips").Visible);
			Ui.Click(main, "BtnShowHints");
			Assert.Equal(2, Ui.Field<TipForm>(main, "Tips").TipNumber);
			main.Exit();
		});
	}

	[Fact]
	public void HelpContentsAndIndexAskTheViewerForTheHelpFile()
	{
		Ui.FreshRegistry();
		Ui.Run(() =>
		{
			MainForm main = Ui.Start();
			// Log lines are counted before the two menu calls, so the wait needs both requests to
			// be logged.
			int before = Ui.StandInLog("TIMETRAVELER_STUBS_LOG").Split('\n').Length;
			Ui.Menu(main, "mnContents");
			Ui.Menu(main, "mnIndex");
			Ui.Until(() => Ui.StandInLog("TIMETRAVELER_STUBS_LOG").Split('\n').Length >= before + 2);
			Assert.Contains("TimeTraveler.chm", Ui.StandInLog("TIMETRAVELER_STUBS_LOG").Split('\n').Reverse().Skip(1).First());
			main.Exit();
		});
	}

	[Fact]
	public void TransparentLabelDrawsItsTextInItsForeColourAtItsPlace()
	{
		Ui.Run(() =>
		{
			// The label is drawn straight into a bitmap with Draw, without a window, so its pixels
			// can be inspected.
			TransparentLabel label = new TransparentLabel { Text = "XX", ForeColor = Color.Red, Location = new Point(20, 10), Font = new Font("Arial", 20) };
			using (Bitmap bitmap = new Bitmap(100, 60))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					g.Clear(Color.White);
					label.Draw(g);
				}
				// red reports whether any pixel in the half-open box x0..x1, y0..y1 is strongly
				// red, with R over 200 and G under 80. The white background has G 255, so it never
				// counts.
				Func<int, int, int, int, bool> red = (x0, y0, x1, y1) =>
					Enumerable.Range(x0, x1 - x0).Any(x => Enumerable.Range(y0, y1 - y0).Any(y => bitmap.GetPixel(x, y).R > 200 && bitmap.GetPixel(x, y).G < 80));
				// The text must appear inside a box that starts at Location (20,10). Nothing red
				// may lie left of x 20 or above y 10.
				Assert.True(red(20, 10, 60, 40));
				Assert.False(red(0, 0, 20, 60));
				Assert.False(red(0, 0, 100, 10));
			}
		});
	}
}
