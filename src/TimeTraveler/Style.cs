/*
 * Holds one clock's display and alarm settings as public fields and moves them between a live
 * Clock, another Style and persistent storage. SaveData copies the fields into a ClockSettings
 * object, turning colors and fonts into stored form through Savior, then writes it either to a
 * registry key under the current user or to an XML file. ReadData runs the same mapping backwards
 * into a new Style. An empty or null directory name selects the registry, which needs ClockNode
 * set first.
 */
using System;
using System.Drawing;
using System.IO;
using Dalnerix.SaveAndRestore;
using Microsoft.Win32;

namespace TimeTraveler
{
	/// <summary>
	/// Clockのスタイル情報
	/// </summary>
	public class Style
	{
		/// <summary>
		/// Static, so every Style shares it; it names the subkey under HKEY_CURRENT_USER that holds
		/// one subkey per clock, and CreateSubKey throws if it is null.
		/// </summary>
		static public string ClockNode { get; set; }

		public bool AlarmOn;
		public bool AMPM;
		public bool ShowRemaining;
		public bool OnTop;
		public bool Transparent;
		public bool IsOpaque;
		public bool DateShadow;
		public bool TimeShadow;

		public ClockMode Mode;
		public Point Location;

		public int OpacityValue;
		public int DateShadowOffset;
		public int TimeShadowOffset;

		public Color BackColor;
		public Color ForeColor;
		public Color DateColor;
		public Font DateFont;
		public Font TimeFont;
		public String CityName;

		public string DateFormat;
		public string TimeFormat;
		public string Caption;
		public TimeSpan AlarmTime;
		/// <summary>
		/// Only its hours, minutes and seconds are persisted, so any whole days are dropped on
		/// save.
		/// </summary>
		public TimeSpan CountdownTime;
		public int VoiceInterval;

		//--------------------------------------------------
		//
		//	インスタンスの初期化
		//
		//--------------------------------------------------
		public Style()
		{
		}

		/// <summary>
		/// Style構造体をClockで初期化する
		/// </summary>
		/// <param name="clock">to construct Style from</param>
		public Style(Clock clock)
		{
			// Each field is read from the clock's current properties; clock.city must be non-null
			// because its Name is read, and the shadow flags and offsets come from the date and
			// time labels.
			AlarmOn = clock.AlarmOn;
			AMPM = clock.AMPM;
			ShowRemaining = clock.ShowRemaining;
			OnTop = clock.OnTop;
			Transparent = clock.Transparent;
			IsOpaque = clock.IsOpaque;
			Mode = clock.Mode;
			Location = clock.Location;
			OpacityValue = clock.OpacityValue;
			BackColor = clock.TheBackColor;
			ForeColor = clock.TheTimeColor;
			DateColor = clock.TheDateColor;
			DateFont = clock.DateFont;
			TimeFont = clock.TimeFont;
			CityName = clock.city.Name;
			DateFormat = clock.DateFormat;
			TimeFormat = clock.TimeFormat;
			Caption = clock.Caption;
			AlarmTime = clock.AlarmTime;
			CountdownTime = clock.CountdownTime;
			VoiceInterval = clock.SpkInterval;
			DateShadow = clock.DateLabel.DropShadow;
			TimeShadow = clock.TimeLabel.DropShadow;
			DateShadowOffset = clock.DateLabel.Offset;
			TimeShadowOffset = clock.TimeLabel.Offset;
		}

		/// <summary>
		/// Style構造体を他のStyleで初期化する
		/// </summary>
		/// <param name="style">to construct Style from</param>
		public Style(Style style)
		{
			// Value fields are copied, but the two Font fields end up referring to the same Font
			// objects as the source style.
			AlarmOn = style.AlarmOn;
			AMPM = style.AMPM;
			ShowRemaining = style.ShowRemaining;
			OnTop = style.OnTop;
			Transparent = style.Transparent;
			IsOpaque = style.IsOpaque;
			Mode = style.Mode;
			Location = style.Location;
			OpacityValue = style.OpacityValue;
			BackColor = style.BackColor;
			ForeColor = style.ForeColor;
			DateColor = style.DateColor;
			DateFont = style.DateFont;
			TimeFont = style.TimeFont;
			CityName = style.CityName;
			DateFormat = style.DateFormat;
			TimeFormat = style.TimeFormat;
			Caption = style.Caption;
			AlarmTime = style.AlarmTime;
			CountdownTime = style.CountdownTime;
			VoiceInterval = style.VoiceInterval;
			DateShadow = style.DateShadow;
			TimeShadow = style.TimeShadow;
			DateShadowOffset = style.DateShadowOffset;
			TimeShadowOffset = style.TimeShadowOffset;
		}

		//--------------------------------------------------
		//
		//	ファイルへの読み書き
		//	設定をレジストリまたはファイルへの読み書き
		//
		//--------------------------------------------------

		// レジストリへの書き出し
		public void SaveData(string ClockName)
		{
			// The empty directory routes the call to the registry branch.
			SaveData("", ClockName);
		}

		public void SaveData(string DirectoryName, string ClockName)
		{
			// ClockSettings is the flat form Savior can write; every field set here is read back
			// in ReadData.
			ClockSettings option = new ClockSettings();
			option.Mode = Mode;
			option.Location = Location;
			option.AlarmOn = AlarmOn;
			option.AMPM = AMPM;
			option.ShowRemaining = ShowRemaining;
			option.IsOpaque = IsOpaque;
			option.Transparent = Transparent;
			option.OpacityValue = OpacityValue;
			option.OnTop = OnTop;
			option.TimeShadow = TimeShadow;
			option.TimeShadowOffset = TimeShadowOffset;
			option.DateShadow = DateShadow;
			option.DateShadowOffset = DateShadowOffset;
			// Colors and fonts go through Savior's encoders so they can be stored; ReadData must
			// use the matching decoders.
			option.BackColor = Savior.EncodeColor(BackColor);
			option.ForeColor = Savior.EncodeColor(ForeColor);
			option.DateColor = Savior.EncodeColor(DateColor);
			option.DateFont = Savior.EncodeFont(DateFont);
			option.TimeFont = Savior.EncodeFont(TimeFont);
			option.CityName = CityName;
			option.DateFormat = DateFormat;
			option.TimeFormat = TimeFormat;
			option.Caption = Caption;
			// TimeSpan.ToString gives the hh:mm:ss form, for example 07:30:00.
			option.AlarmTime = AlarmTime.ToString();
			// Each part is padded to at least two digits: a countdown of 1:05:03 is stored as
			// "01", "05" and "03", and SetCountdownTime rebuilds it from these strings.
			option.Hour = CountdownTime.Hours.ToString("00");
			option.Minute = CountdownTime.Minutes.ToString("00");
			option.Second = CountdownTime.Seconds.ToString("00");
			option.VoiceInterval = VoiceInterval;
			
			// レジストリの場合
			if (string.IsNullOrEmpty(DirectoryName))
			{
				// CreateSubKey opens the key or creates it if absent, so saving a new clock name
				// needs no prior setup.
				RegistryKey o_key = Registry.CurrentUser.CreateSubKey(ClockNode);
				RegistryKey key = o_key.CreateSubKey(ClockName);
				Savior.Save(option, key);
				Savior.Save(option, key);
				key.Close();
				o_key.Close();
				return;
			}
			// ファイルの場合
			else
			{
				// CreateDirectory also creates any missing parent folders.
				if (!Directory.Exists(DirectoryName))
					Directory.CreateDirectory(DirectoryName);

				// The file is named after the clock with an .xml extension, so each clock gets its
				// own file in the folder.
				string path = Path.Combine(DirectoryName, ClockName + ".xml");
				Savior.SaveToXMLFile(option, path);
			}
		}

		// レジストリからの読み込み
		public static Style ReadData(string ClockName)
		{
			return ReadData("", ClockName);
		}

		// レジストリまたはファイルからの読み込み
		public static Style ReadData(String DirectoryName, String ClockName)
		{
			// Any field not filled in below keeps its default: false, zero, null, or
			// ClockMode.AlarmClock.
			Style ret = new Style();

			ClockSettings option = new ClockSettings();
			
			// レジストリの場合
			if (string.IsNullOrEmpty(DirectoryName))
			{
				// Because CreateSubKey creates missing keys, reading a clock name that was never
				// saved leaves an empty key behind.
				RegistryKey o_key = Registry.CurrentUser.CreateSubKey(ClockNode);
				RegistryKey key = o_key.CreateSubKey(ClockName);

				Savior.Read(option, key);
				key.Close();
				o_key.Close();
			}
			// ファイルの場合
			else
			{
				string path = Path.Combine(DirectoryName, ClockName);
				if (!File.Exists(path))
				{
					// A missing file is not an error: the caller gets a Style holding only default
					// values, with null fonts and strings.
					return ret;
				}
				else
				{
					option = (ClockSettings)Savior.ReadFromXMLFile(option, path);
				}
	
			}

			
			ret.Mode = option.Mode;
			ret.Location = option.Location;
			ret.AlarmOn = option.AlarmOn;
			ret.AMPM = option.AMPM;
			ret.ShowRemaining = option.ShowRemaining;
			ret.Transparent = option.Transparent;
			ret.OnTop = option.OnTop;
			ret.IsOpaque = option.IsOpaque;
			ret.OpacityValue = option.OpacityValue;
			ret.DateShadow = option.DateShadow;
			ret.DateShadowOffset = option.DateShadowOffset;
			ret.TimeShadow = option.TimeShadow;
			ret.TimeShadowOffset = option.TimeShadowOffset;
			// Each decoder here mirrors an encoder used in SaveData.
			ret.BackColor  = Savior.DecodeColor(option.BackColor);
			ret.ForeColor = Savior.DecodeColor(option.ForeColor);
			ret.DateColor = Savior.DecodeColor(option.DateColor);
			ret.TimeFont = Savior.DecodeFont(option.TimeFont);
			ret.DateFont = Savior.DecodeFont(option.DateFont);
			ret.CityName = option.CityName;
			ret.DateFormat = option.DateFormat;
			ret.TimeFormat = option.TimeFormat;
			ret.Caption = option.Caption;
			ret.AlarmTime = Savior.DecodeTimeSpan(option.AlarmTime);

			string hour = option.Hour;
			string minute = option.Minute;
			string second = option.Second;
			// The three stored strings go back through int.Parse, so each must hold a valid
			// integer.
			ret.SetCountdownTime(hour, minute, second);

			ret.VoiceInterval = option.VoiceInterval;

			return ret;
		}

		public void SetCountdownTime(string Hour, string Minute, string Second)
		{
			// int.Parse throws on null or non-numeric text; out-of-range parts carry over, so
			// "00", "90", "00" gives 1:30:00.
			CountdownTime = new TimeSpan(int.Parse(Hour), int.Parse(Minute), int.Parse(Second));
		}
	}
}
