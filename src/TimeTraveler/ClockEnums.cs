/*
 * Enumerations for a clock's three operating modes, its finer states within each mode, and button
 * visibility; Btn pins Start, Pause and Lap to 0, 1 and 2.
 */
using System.Windows.Forms;
using TimeUtility;
using Dalnerix.SaveAndRestore;
using System.Media;

namespace TimeTraveler
{
	public enum ClockMode
	{
		AlarmClock = 0,
		CountDown,
		StopWatch
	}

	public enum ClockState
	{
		AlarmClock = 0,
		TimerReady,
		TimerRunning,
		TimerPaused,
		TimerAlarming,
		StopwatchReady,
		StopwatchRunning,
		StopwatchPaused,
		StopwatchLapRunning,
		StopwatchLapPaused,
		StopwatchAlarming
	}

	public enum BtnState
	{
		Enabled = 0,
		Disabled,
		Invisible
	}

	public enum Btn
	{
		Start = 0,
		Pause = 1,
		Lap = 2
	}
}
