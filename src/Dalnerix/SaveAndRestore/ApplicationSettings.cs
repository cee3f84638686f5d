/*
 * Holds the application's saved preferences as public fields with their defaults and is marked
 * Serializable so the whole object can be written and read back in one piece. Window positions
 * start at the origin, and the constructor records the settings version on each new instance.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;

namespace Dalnerix.SaveAndRestore
{
	[Serializable()]
	public class ApplicationSettings : SettingsBase
    {
	 	/// <summary>
	 	/// These four flags have no initializer, so they start as false.
	 	/// </summary>
	 	public bool ShowInTaskbar, HideOnStart,	UseVoice, ShowPlayer;
		public Point Location = new Point(0,0);		// form locatioon
		public int TabPage = 4;

		public Point ColorPickerLocation = new Point(0,0);
		public Point CityListLocation = new Point(0,0);
		public Point TimeConverterLocation = new Point(0,0);
		public Point AboutBoxLocation = new Point(0, 0);
		public Point PlayerLocation = new Point(0, 0);
		public Point SnoozeLocation = new Point(0, 0);
		public Point TipLocation = new Point(0, 0);
        public Point SyncLocation = new Point(0, 0);

		/// <summary>
		/// Width 355 and height 500.
		/// </summary>
		public Size CityListSize = new Size(355, 500);
		/// <summary>
		/// Snooze and delta times are stored as TimeSpan text (10 minutes, 1 hour) and must be
		/// parsed before use.
		/// </summary>
		public string SnoozeTime = "0:10:00", DeltaTime = "1:00";
		public int VoiceNumber;
		public bool NotifyIcon = true;
		public bool UseGlobalMouseHook = true;
		public bool UseAlarmSound = true;
		public bool ContinuousLoop = true;
		public string SoundFileName = "";
		public int Volume = 500;
		public bool ShowHints = true;
		public int TipNumber = 1;

		// time synchronization variables
		public string ServerName = "time.nist.gov";
		public int TimeSyncInterval = 3600;
		public bool TimeSyncAuto = true;

		/// <summary>
		/// new DateTime() is DateTime.MinValue, so before any sync both timestamps hold that
		/// minimum date.
		/// </summary>
		public DateTime LastSuccess = new DateTime();
		public DateTime LastAttempt = new DateTime();

		// city sync variables
		public string FirstCityKey = "";
		public string SecondCityKey = "";
		public ApplicationSettings()
        {
            // Sets the Version member inherited from SettingsBase to this class's settings
            // version.
            Version = SettingsBase.Versions.Version4825_2007_03_13;
        }
	}
}
