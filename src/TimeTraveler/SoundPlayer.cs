/*
 * Plays sounds through a hidden form that hosts the Windows Media Player ActiveX control, and
 * reports the ends of playback back to MainForm. Play opens a file either once or looping forever.
 * SetVolume and GetVolume convert between a linear scale and the control's logarithmic volume.
 * When a single play reaches its end, or the control stops without Stop being called, the handlers
 * call Main.KillSound and may reset the current clock's alarm. AlreadyDone makes the state change
 * caused by Stop be ignored once, so that path does not run twice.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TimeTraveler
{
	public class SoundPlayer : System.Windows.Forms.Form
	{
		public AxMediaPlayer.AxMediaPlayer axMPlayer;
		/// <summary>
		/// Volume values are divided by this before the logarithm, and the result is multiplied by
		/// it again.
		/// </summary>
		private const double ScaleFactor = 1000.0;
		/// <summary>
		/// Adding e^-10 (about 0.0000454) before Math.Log makes a volume of 0 give Log(e^-10) =
		/// -10, scaled to -10000, instead of negative infinity.
		/// </summary>
		private static double Lowest = Math.Exp(-10);
		/// <summary>
		/// Set by Stop so the next PlayStateChange, the one that Stop causes, is skipped; cleared
		/// by Play and by that skipped event.
		/// </summary>
		private bool AlreadyDone = false;
		private MainForm Main;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public SoundPlayer(MainForm main)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			axMPlayer.AutoStart = true;
			Visible = false;
			Main = main;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TimeTraveler.SoundPlayer));
			this.axMPlayer = new AxMediaPlayer.AxMediaPlayer();
			((System.ComponentModel.ISupportInitialize)(this.axMPlayer)).BeginInit();
			this.SuspendLayout();
			// 
			// axMPlayer
			// 
			this.axMPlayer.Location = new System.Drawing.Point(11, 7);
			this.axMPlayer.Name = "axMPlayer";
			this.axMPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axMPlayer.OcxState")));
			this.axMPlayer.Size = new System.Drawing.Size(286, 44);
			this.axMPlayer.TabIndex = 0;
			this.axMPlayer.PlayStateChange += new AxMediaPlayer._MediaPlayerEvents_PlayStateChangeEventHandler(this.axMPlayer_PlayStateChange);
			this.axMPlayer.EndOfStream += new AxMediaPlayer._MediaPlayerEvents_EndOfStreamEventHandler(this.axMPlayer_EndOfStream);
			this.axMPlayer.Disconnect += new AxMediaPlayer._MediaPlayerEvents_DisconnectEventHandler(this.axMPlayer_Disconnect);
			// 
			// SoundPlayer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(312, 57);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.axMPlayer});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "SoundPlayer";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Time Traveler Audio";
			((System.ComponentModel.ISupportInitialize)(this.axMPlayer)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// True from Play until Stop or the end of a single play.
		/// </summary>
		public bool Playing { get; private set; }

		public void Play(string FileName, bool Loop)
		{
			// EndOfStream tests PlayCount to tell a looping play from a single one.
			if(Loop)
				axMPlayer.PlayCount = 0;		// loop forever
			else
				axMPlayer.PlayCount = 1;
			axMPlayer.Open(FileName);
			Playing = true;
			AlreadyDone = false;
		}

		public void Stop()
		{
			AlreadyDone = true;
			Playing = false;
			axMPlayer.Stop();
		}

		// scales volume logarithmically

		public void SetVolume(int volume)
		{
			// Example: 500 gives 1000 * Log(0.5000454), about -693; 1000 gives about 0.045,
			// truncated to 0.
			int AdjustedVol = (int)(ScaleFactor * Math.Log(Lowest + volume/ScaleFactor));
			axMPlayer.Volume = AdjustedVol;
			// Integer division: the speech volume is the player volume divided by ten, so 500
			// gives 50.
			if(Main.chkUseVoice.Enabled)
				Main.Voice.Volume = volume/10;
		}


		public int GetVolume()
		{
			double AdjustedVol = axMPlayer.Volume;
			// Inverts SetVolume: -693 gives Exp(-0.693) - 0.0000454, about 0.50002, returned as
			// 500; truncation can lose one step.
			double TrueVol = Math.Exp(AdjustedVol/ScaleFactor) - Lowest;
			return (int)(TrueVol * ScaleFactor);
		}







		private void axMPlayer_EndOfStream(object sender, AxMediaPlayer._MediaPlayerEvents_EndOfStreamEvent e)
		{
			if(axMPlayer.PlayCount != 0)				// stop on plays of things we don't care about 
				Main.KillSound();
		}

		private void axMPlayer_PlayStateChange(object sender, AxMediaPlayer._MediaPlayerEvents_PlayStateChangeEvent e)
		{
			if(AlreadyDone)   // other end is already taken care of
			{
				AlreadyDone = false;
				return;
			}

			// Reached for a stop that Stop did not start; the sound is killed, and a ringing timer
			// alarm is set back to ready.
			if(e.newState == (int)MediaPlayer.MPPlayStateConstants.mpStopped)  // stopped unilaterally
			{
				Main.KillSound();
				if(Main.CurrentClock.State ==  ClockState.TimerAlarming)			// shut off alarm
					Main.CurrentClock.SetState(ClockState.TimerReady);

			}
		}

		private void axMPlayer_Disconnect(object sender, AxMediaPlayer._MediaPlayerEvents_DisconnectEvent e)
		{
			MessageBox.Show("Media Player Disconnect!", "Time Traveler", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
	}
}
