/*
 * Works out when an unregistered copy's trial ends, using an install date kept under the current
 * user's registry, and warns the user as that date nears. The constructors call SetDate, which
 * gets the install date from GetEncryptedDate. On the first run that method writes the install
 * date and a code; on later runs it accepts the stored date only when the registration's IsValid
 * pairs it with that code. Any rejected or unreadable state comes back as DateTime.MinValue, which
 * SetDate turns into an expiration date in the past. After construction, CheckExpiration picks how
 * often to warn, and ShowExpiration spaces the messages out using LastWarning and then opens
 * registration.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Dalnerix.RegistrationForm
{
	public class Expiration
	{
		Registration registration;
		DateTime ExpirationDate;
		/// <summary>
		/// Upper bound on every computed expiration date; SetDate also uses it directly for
		/// registered copies and for a trial length of zero or less.
		/// </summary>
		DateTime AbsoluteDate = new DateTime(2007, 6, 1);
		/// <summary>
		/// MinValue means the first ShowExpiration call gets past any interval.
		/// </summary>
		DateTime LastWarning = System.DateTime.MinValue;
		

		/// <summary>
		/// FirstFlag and SecondFlag each let their branch in CheckExpiration show one message per
		/// instance.
		/// </summary>
		bool FirstFlag = true;
		bool SecondFlag = true;

		public string ApplicationName = "Dalnerix Application";

		public Expiration()
		{
			SetDate(30);
		}

		public Expiration(Registration theRegistration)
		{
			registration = theRegistration;
			SetDate(30);
		}

		public Expiration(Registration theRegistration, string applicationName, DateTime absoluteDate, int TrialDays)
		{
			registration = theRegistration;
			ApplicationName = applicationName;
			AbsoluteDate = absoluteDate;
			SetDate(TrialDays);
		}


		/// <summary>
		/// Example: an install date of March 1 with 30 trial days gives March 31, unless
		/// AbsoluteDate is earlier, in which case AbsoluteDate wins.
		/// </summary>
		void SetDate(int TrialDays)
		{
			DateTime BadDate = DateTime.MinValue;

			if (registration.IsRegistered())
			{
				ExpirationDate = AbsoluteDate;
				return;
			}

			if (TrialDays <= 0)
			{
				ExpirationDate = AbsoluteDate;
				return;
			}

			DateTime install = this.GetEncryptedDate();
			if (install == BadDate)
			{
				// A rejected install date makes the trial already one day over, so CheckExpiration
				// sees a negative span.
				ExpirationDate = DateTime.Now.AddDays(-1);
			}
			else
			{
				ExpirationDate = install.AddDays(TrialDays);		
			}

			if (AbsoluteDate.Ticks < ExpirationDate.Ticks)
			{
				ExpirationDate = AbsoluteDate;
			}

		}

		/// <summary>
		/// Returns the stored install date, the current time on a first run, or MinValue whenever
		/// the stored state is missing, inconsistent or unreadable.
		/// </summary>
		DateTime GetEncryptedDate()
		{
			DateTime BadDate = DateTime.MinValue;

			try
			{
				string node = registration.RegistryNode;
				string now = System.DateTime.Now.ToString();

				// CreateSubKey opens the node or creates it, so LastRunDate can be written even on
				// a first run.
				RegistryKey NodeKey = Registry.CurrentUser.CreateSubKey("Software\\" + node);

				// The second key's path comes from MakeName, so its lookup depends on the node
				// name.
				string SectionName = MakeName(node);

				RegistryKey SectionKey = Registry.CurrentUser.OpenSubKey(SectionName);
				DateTime LastRunDate;
				try
				{
					// If the value is missing or is not a parseable string, the cast or parse
					// throws and LastRunDate becomes MinValue, which passes the future check
					// below.
					LastRunDate = DateTime.Parse((string)NodeKey.GetValue("LastRunDate", new DateTime(2002, 1, 1)));
				}
				catch
				{
					LastRunDate = BadDate;
				}

				// A stored last run more than one day ahead of the current clock is rejected here,
				// before LastRunDate is overwritten.
				if (LastRunDate.Ticks > DateTime.Now.AddDays(1).Ticks)
				{
					System.Windows.Forms.MessageBox.Show("The last run date is in the future.\n", 
						"Expresso Registration Error Message", 
						System.Windows.Forms.MessageBoxButtons.OK, 
						System.Windows.Forms.MessageBoxIcon.Warning);
					return BadDate;
				}

				NodeKey.SetValue("LastRunDate", now);
				string install = (string)NodeKey.GetValue("InstallDate", "");

				// First run: neither the second key nor InstallDate exists, so both are created
				// and the code is computed from the same timestamp string.
				if (SectionKey == null && install == "")
				{
					// none at all!  Must be a first time run
					SectionKey = Registry.CurrentUser.CreateSubKey(SectionName);
					NodeKey.SetValue("InstallDate", now);
					NodeKey.SetValue("LastRunDate", now);
					SectionKey.SetValue("Code", registration.ComputeCode(now));

					return System.DateTime.Now;
				}
				else if (SectionKey == null)
				{
			
					// An InstallDate without its matching key is treated as invalid.
					return BadDate;
				}


				// make sure the install date and the code go together
				string acode = (string)SectionKey.GetValue("Code");
				if (install == "" || acode == null)
				{
					return BadDate;
				}

				// Passes only when the stored code matches the install string, as ComputeCode
				// produced it on the first run.
				if (registration.IsValid(install, acode))
				{
					return System.DateTime.Parse(install);
				}
				else
				{
					return BadDate;
				}
			}
			catch (System.Exception exc)
			{
				// Any registry or parse exception is reported and treated as having no valid date.
				Registration.RegistrationError(exc.Message);
				return BadDate;
			}

		}


		/// <summary>
		/// Example: "Abc\Def" becomes "abc\def", then each segment is reversed and capitalised,
		/// giving "Software\Cba\Fed".
		/// </summary>
		public static string  MakeName(string  OldName)
		{
			OldName = OldName.ToLower();
			string[] symbols = OldName.Split('\\');

			string NewName = "Software";
			foreach(string s in symbols)
			{
				char[] all = s.ToCharArray();
				int len = all.Length;

				// revert string
				for(int i = 0; i < len/2; i ++)
				{
					char temp = all[i];
					all[i] = all[len-i-1];
					all[len-i-1] = temp;
				}

				// upper case the first character
				string TempStr = new string(all[0], 1);
				TempStr = TempStr.ToUpper();
				all[0] = TempStr.ToCharArray()[0];

				NewName = NewName + "\\" + new string(all);
			}
			return NewName;
		}


		/// <summary>
		/// Returns TimeSpan.MaxValue for registered copies; otherwise returns the time left and may
		/// show a warning.
		/// </summary>
		public TimeSpan  CheckExpiration()
		{
			if (registration.IsRegistered())
				return TimeSpan.MaxValue;

			TimeSpan ts = ExpirationDate - System.DateTime.Now;

			// More than 29 days left: no message.
			if (ts > TimeSpan.FromDays(29))
				return ts;

			if (ts < TimeSpan.Zero)
			{
				// Expired: warns again at most once every 5 seconds.
				ShowExpiration(ts, TimeSpan.FromSeconds(5));
			}
			else if (ts < TimeSpan.FromDays(7))
			{
				// Under 7 days left: warns at most once an hour.
				ShowExpiration(ts, TimeSpan.FromHours(1));
			}
			else if (ts < TimeSpan.FromDays(14) &&  SecondFlag)
			{
				// The 7–14 day band warns once here; a later call in the same band then reaches
				// the FirstFlag branch.
				ShowExpiration(ts, TimeSpan.Zero);
				SecondFlag = false;
			}
			else if (FirstFlag)
			{
				// Covers 7 to 29 days once per instance, unless the branch above was taken on that
				// call.
				ShowExpiration(ts, TimeSpan.Zero);
				FirstFlag = false;
			}
			return ts;
		}

		void ShowExpiration(TimeSpan time, TimeSpan interval)
		{
			// An interval of zero always passes, because no time since LastWarning is negative.
			TimeSpan pass = System.DateTime.Now - LastWarning;
			if (pass < interval)
				return;

			LastWarning = System.DateTime.Now;

			// Positive time shows the days and hours left; zero or negative shows the expired
			// text. Both paths then call Register.
			if (time.Ticks > 0)
			{
				MessageBox.Show("This copy of " + ApplicationName + " will soon\nexpire. Please register your copy or check\nthe web site for more information!" +
					"\n\nRemaining time is: " + time.Days.ToString() + " days, " + time.Hours.ToString() + " hours.",
					ApplicationName + " Expiration Message",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				this.registration.Register();
			}
			else
			{
				MessageBox.Show("This  copy of " + ApplicationName + " has expired.\nPlease register your copy or check\nthe web site for more information!",
					ApplicationName + " Expiration Message",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				this.registration.Register();
			}
		}


		public DateTime GetExpirationDate()
		{
			return ExpirationDate;
		}
	}
}
