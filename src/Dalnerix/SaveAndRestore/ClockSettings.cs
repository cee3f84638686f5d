/*
 * Serializable record of a clock window's saved options with their defaults: placement, topmost
 * and opacity, shadows, colors, fonts, caption, formats, alarm and mode. The constructor stamps it
 * as Versions.V2 on the base class.
 */
using System;
using System.Drawing;

namespace Dalnerix.SaveAndRestore {
    [Serializable]
    public class ClockSettings : SettingsBase {
        public ClockSettings()
            : base() {
            // Runs after the base constructor, so V2 replaces any version that constructor
            // assigned.
            base.Version = Versions.V2;
        }

        public bool AlarmOn = false;
        public bool ShowRemaining = false;
        public bool Transparent = false;
        public int VoiceInterval = 0; // no longer used

        public Point Location = new Point(150, 100);

        public bool AMPM = true;
        public bool OnTop = true;
        public bool IsOpaque = true;
        public int OpacityValue = 75;
        public bool DateShadow = true;
        public int DateShadowOffset = 30;
        public bool TimeShadow = true;
        public int TimeShadowOffset = 30;

        /// <summary>
        /// Colors are kept as names rather than Color values.
        /// </summary>
        public string BackColor = "Desktop";
        public string ForeColor = "Yellow";
        public string DateColor = "Lime";

        /// <summary>
        /// Each font is kept as family, size and style text, e.g. Arial, 30, Bold.
        /// </summary>
        public string[] TimeFont = { "Arial", "30", "Bold" };
        public string[] DateFont = { "Arial", "10", "Bold" };

        public string CityName = "Local";
        public string Caption = "Local";
        public string DateFormat = "D";
        public string TimeFormat = "hh:mm:ss";

        public string AlarmTime = "08:00:00";

        public TimeTraveler.ClockMode Mode;

        // 'str' vars to translate for int()  ->Save()
        //         and int() to strs for ->Restore()
        public string Hour = "00";
        public string Minute = "01";
        public string Second = "00";
    }
}
