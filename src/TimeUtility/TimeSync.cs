/*
 * A Windows Forms dialog that queries a chosen SNTP server on demand and reports the outcome in
 * two read-only text boxes. Synchronize starts a background supervisor thread, and that thread
 * starts a worker which runs the NTPClient query and appends its result or error to the message
 * box. The supervisor waits about ten seconds, posts a timeout notice if the worker is still
 * running, then aborts both threads. Background threads reach controls only through the Safely*
 * helpers, which call Invoke. ReportStatus rebuilds the status box from LastAttempt, LastSuccess,
 * NextSync and the Automatic check box.
 */
using System; 
using System.Drawing; 
using System.Windows.Forms; 
using System.Threading;
using SNTP;

namespace TimeUtility
{
	/// <summary>
	/// Time Utility dialog module.
	/// </summary>
	public class TimeSync : Form
	{
		private ComboBox ServerBox;
		private Label label1;
		private TextBox MsgBox;
		private Button SyncBtn;
		private Button OKBtn;
		private TextBox StatusBox;
		private CheckBox AutoChk;
		private NumericUpDown IntervalBox;
		private Label label2;
		private System.Windows.Forms.Label label3;
		private Thread SyncThreadLoop;
		private Thread SyncThread;
		private System.ComponentModel.Container components;

		/// <summary>
		/// Shared by every status line: a 12-hour time with AM/PM, then a date with a two-digit
		/// year.
		/// </summary>
		private string StatusFormat = "hh:mm:ss tt on MM/dd/yy";

		/// <summary>
		/// Set to the current time at construction, then recomputed as LastAttempt plus Interval.
		/// In this form it is only displayed, by ReportStatus.
		/// </summary>
		public DateTime NextSync;


		/// <summary>
		/// Written by the worker thread. Until the first attempt it keeps the default value, whose
		/// Ticks are 0, and ReportStatus reads that as "never".
		/// </summary>
		public DateTime LastAttempt
		{
			get;
			set;
		}

		/// <summary>
		/// Changes only after a query succeeds, so a later failure leaves the previous success time
		/// in place.
		/// </summary>
		public DateTime LastSuccess
		{
			get;
			set;
		}

		/// <summary>
		/// Because += reads and then writes, each append makes two separate UI-thread round trips.
		/// </summary>
		public string StatusText
		{
			get
			{
				return SafelyGetTextBox(StatusBox);
			}
			set
			{
				SafelySetTextBox(StatusBox, value);
			}
		}

		public bool Automatic
		{
			get
			{
				return AutoChk.Checked;
			}
			set
			{
				AutoChk.Checked = value;
			}
		}

		public string ServerName
		{
			get
			{
				return SafelyGetComboBox(ServerBox);
			}
			set
			{
				SafelySetComboBox(ServerBox, value);
			}
		}

		public int Interval
		{
			get
			{
				// IntervalBox ranges from 3 to 1000000 seconds, so the cast to int cannot
				// overflow. The sync worker reads it through the UI thread.
				if (IntervalBox.InvokeRequired)
					return (int) Invoke(new Func<int>(() => Interval));
				return (int) IntervalBox.Value;
			}
			set
			{
				// NumericUpDown rejects values outside 3 to 1000000 with an exception.
				IntervalBox.Value = value;
			}
		}

		public TimeSync()
		{
			InitializeComponent();

			Automatic = false;

			// Called directly, since setting Automatic to its existing false value does not raise
			// CheckedChanged.
			ReportStatus();

			NextSync = DateTime.Now;
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.

		private void InitializeComponent()
		{
			this.ServerBox = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.MsgBox = new System.Windows.Forms.TextBox();
			this.SyncBtn = new System.Windows.Forms.Button();
			this.OKBtn = new System.Windows.Forms.Button();
			this.StatusBox = new System.Windows.Forms.TextBox();
			this.AutoChk = new System.Windows.Forms.CheckBox();
			this.IntervalBox = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.IntervalBox)).BeginInit();
			this.SuspendLayout();
			// 
			// ServerBox
			// 
			this.ServerBox.AllowDrop = true;
			this.ServerBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ServerBox.Items.AddRange(new object[] {
															"time.nist.gov",
															"time.windows.com",
															"utcnist.colorado.edu",
															"time-a.nist.gov",
															"time-b.nist.gov",
															"time-a.timefreq.bldrdoc.gov",
															"time-b.timefreq.bldrdoc.gov",
															"time-c.timefreq.bldrdoc.gov",
															"time-nw.nist.gov",
															"nist1.datum.com",
															"nist1.dc.glassey.com",
															"nist1.ny.glassey.com",
															"nist1.sj.glassey.com",
															"nist1.aol-ca.truetime.com",
															"nist1.aol-va.truetime.com"});
			this.ServerBox.Location = new System.Drawing.Point(8, 37);
			this.ServerBox.MaxDropDownItems = 15;
			this.ServerBox.Name = "ServerBox";
			this.ServerBox.Size = new System.Drawing.Size(329, 21);
			this.ServerBox.TabIndex = 0;
			this.ServerBox.Text = "time.nist.gov";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(7, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(108, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "Select a time server";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// MsgBox
			// 
			this.MsgBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.MsgBox.Location = new System.Drawing.Point(7, 165);
			this.MsgBox.Multiline = true;
			this.MsgBox.Name = "MsgBox";
			this.MsgBox.ReadOnly = true;
			this.MsgBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.MsgBox.Size = new System.Drawing.Size(329, 345);
			this.MsgBox.TabIndex = 2;
			// 
			// SyncBtn
			// 
			this.SyncBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.SyncBtn.Location = new System.Drawing.Point(127, 7);
			this.SyncBtn.Name = "SyncBtn";
			this.SyncBtn.Size = new System.Drawing.Size(114, 23);
			this.SyncBtn.TabIndex = 3;
			this.SyncBtn.Text = "&Synchronize Now";
			this.SyncBtn.Click += new System.EventHandler(this.SyncBtn_Click);
			// 
			// OKBtn
			// 
			this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.OKBtn.Location = new System.Drawing.Point(253, 7);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(75, 23);
			this.OKBtn.TabIndex = 4;
			this.OKBtn.Text = "&OK";
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			// 
			// StatusBox
			// 
			this.StatusBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.StatusBox.Location = new System.Drawing.Point(7, 100);
			this.StatusBox.Multiline = true;
			this.StatusBox.Name = "StatusBox";
			this.StatusBox.ReadOnly = true;
			this.StatusBox.Size = new System.Drawing.Size(328, 61);
			this.StatusBox.TabIndex = 5;
			// 
			// AutoChk
			// 
			this.AutoChk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.AutoChk.Location = new System.Drawing.Point(10, 68);
			this.AutoChk.Name = "AutoChk";
			this.AutoChk.Size = new System.Drawing.Size(83, 24);
			this.AutoChk.TabIndex = 6;
			this.AutoChk.Text = "Automatic";
			this.AutoChk.CheckedChanged += new System.EventHandler(this.AutoChk_CheckedChanged);
			// 
			// IntervalBox
			// 
			this.IntervalBox.Increment = new System.Decimal(new int[] {
																		  60,
																		  0,
																		  0,
																		  0});
			this.IntervalBox.Location = new System.Drawing.Point(203, 70);
			this.IntervalBox.Maximum = new System.Decimal(new int[] {
																		1000000,
																		0,
																		0,
																		0});
			this.IntervalBox.Minimum = new System.Decimal(new int[] {
																		3,
																		0,
																		0,
																		0});
			this.IntervalBox.Name = "IntervalBox";
			this.IntervalBox.Size = new System.Drawing.Size(75, 20);
			this.IntervalBox.TabIndex = 7;
			this.IntervalBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.IntervalBox.Value = new System.Decimal(new int[] {
																	  1000000,
																	  0,
																	  0,
																	  0});
			this.IntervalBox.TextChanged += new System.EventHandler(this.IntervalBox_ValueChanged);
			this.IntervalBox.ValueChanged += new System.EventHandler(this.IntervalBox_ValueChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(287, 70);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(52, 23);
			this.label2.TabIndex = 8;
			this.label2.Text = "Seconds";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(146, 69);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(49, 23);
			this.label3.TabIndex = 9;
			this.label3.Text = "Interval";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// TimeSync
			// 
			this.AcceptButton = this.SyncBtn;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(342, 514);
			this.ControlBox = false;
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.IntervalBox);
			this.Controls.Add(this.AutoChk);
			this.Controls.Add(this.StatusBox);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.SyncBtn);
			this.Controls.Add(this.MsgBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.ServerBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "TimeSync";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Network Time Synchronization";
			((System.ComponentModel.ISupportInitialize)(this.IntervalBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}


		private void SyncBtn_Click(object sender, System.EventArgs e)
		{
			Synchronize();
		}

		public void Synchronize()
		{
			// Only one supervisor may run at a time, so a click while one is alive is ignored.
			if (SyncThreadLoop != null && SyncThreadLoop.IsAlive)
				return;

			StatusText = DateTime.Now.ToString(StatusFormat);
			StatusText += "\r\nAttempting to connect to: " + ServerName;

			SyncThreadLoop = new Thread(new ThreadStart(SynchronizeLoop));
			SyncThreadLoop.IsBackground = true;
			SyncThreadLoop.Start();
		}


		delegate void SetTextBoxCall(TextBox box, string text);
		/// <summary>
		/// When called off the UI thread, this method invokes itself there synchronously. The
		/// second call sees InvokeRequired as false and assigns the text.
		/// </summary>
		private void SafelySetTextBox(TextBox box, string msg)
		{
			if (box.InvokeRequired)
			{
				SetTextBoxCall stbCall = SafelySetTextBox;
				Invoke(stbCall, new object[] { box, msg });
			}
			else
			{
				box.Text = msg;
			}
		}

		delegate void SetComboBoxCall(ComboBox box, string text);
		private void SafelySetComboBox(ComboBox box, string msg)
		{
			if (box.InvokeRequired)
			{
				SetComboBoxCall scbCall = SafelySetComboBox;
				Invoke(scbCall, new object[] { box, msg });
			}
			else
			{
				box.Text = msg;
			}
		}

		delegate string GetTextBoxCall(TextBox box);
		/// <summary>
		/// Same re-entry pattern as the setter, except Invoke returns the text, which is cast back
		/// to string.
		/// </summary>
		private string SafelyGetTextBox(TextBox box)
		{
			if (box.InvokeRequired)
			{
				GetTextBoxCall gtbCall = SafelyGetTextBox;
				return (string) Invoke(gtbCall, new object[] { box });
			}
			else
			{
				return box.Text;
			}
		}

		delegate string GetComboBoxCall(ComboBox box);
		private string SafelyGetComboBox(ComboBox box)
		{
			if (box.InvokeRequired)
			{
				GetComboBoxCall gcbCall = SafelyGetComboBox;
				return (string) Invoke(gcbCall, new object[] { box });
			}
			else
			{
				return box.Text;
			}
		}

		public void SynchronizeLoop()
		{
			// Read once, through the UI thread, so the message names the server that was in the
			// box at the start.
			string address = ServerName;
			string ResultLine = "Connecting to: " + address + "\r\n";
			ResultLine += "\r\nThanks to Jane Roe for use of her NTPClient Class.";
			ResultLine += "\r\nhttp://www.ntp-library.example\r\n";
			SafelySetTextBox(MsgBox, ResultLine);

			SyncThread = new Thread(new ThreadStart(SyncThreadProcess));
			SyncThread.IsBackground = true;
			SyncThread.Start();

			// Starting at 1 and stopping below 100 gives at most 99 sleeps of 100 ms, about 9.9
			// seconds before giving up.
			for (int abortCount = 1; SyncThread.IsAlive && abortCount < 100; abortCount++)
				Thread.Sleep(100);

			if (SyncThread.IsAlive)
			{
				ReportStatus();

				string timeoutMessage =
					"TimeTraveler was unable to connect to a remote\r\n" +
					"server for time synchronization. This can happen,\r\n" +
					"for example, if your computer is behind a corporate\r\n" +
					"firewall.\r\n" +
					"\r\n" +
					"If this problem persists, you may want to disable\r\n" +
					"automatic network time synchronization.\r\n" +
					"\r\n";

				SafelySetTextBox(MsgBox, DateTime.Now.ToString(StatusFormat) + "\r\n\r\n" + timeoutMessage);
			}

			// Ends the worker whether or not it finished. The supervisor then aborts its own
			// thread, which ends it with a ThreadAbortException.
			SyncThread.Abort();

			SyncThreadLoop.Abort();
		}

		private void SyncThreadProcess()
		{
			string address = ServerName;


			LastAttempt = DateTime.Now;

			// Computed before connecting, so the next time counts from the attempt, not from its
			// result. Interval marshals to the UI thread.
			NextSync = LastAttempt.AddSeconds(Interval);

			try
			{
				NTPClient time = new NTPClient(address);

				time.Connect(true);
				// Appends to whatever the supervisor already wrote, rather than replacing it.
				string ResultLine = SafelyGetTextBox(MsgBox) + "\r\n" + time.ToString();
				SafelySetTextBox(MsgBox, ResultLine);
				LastSuccess = DateTime.Now;
				ReportStatus();
			}
			catch (Exception ex)
			{
				string outMessage = SafelyGetTextBox(MsgBox) + "\r\n" + "ERROR: " + ex.Message;
				SafelySetTextBox(MsgBox, outMessage);
				ReportStatus();
			}
		}

		private void AutoChk_CheckedChanged(object sender, System.EventArgs e)
		{
			ReportStatus();
		}

		private void ReportStatus()
		{
			// A zero tick count marks a timestamp that has never been assigned.
			if (LastAttempt.Ticks == 0)
				StatusText = "TimeTraveler has never attempted to synchronize the system clock.";
			else
			{
				if (LastSuccess.Ticks == 0)
				{
					StatusText = "Last synchronization attempt failed at: " 
						+ LastAttempt.ToString(StatusFormat);
				}
				else
				{
					StatusText = "Last attempted synchronization at: " 
						+ LastAttempt.ToString(StatusFormat);
					StatusText += "\r\nLast successful synchronization at: " 
						+ LastSuccess.ToString(StatusFormat);
				}
			}

			if (Automatic)
				StatusText += "\r\nAutomatic synchronization is enabled.\r\nNext attempt at: " 
					+ NextSync.ToString(StatusFormat);
			else
				StatusText += "\r\nAutomatic synchronization is disabled.";
		}

		private void OKBtn_Click(object sender, System.EventArgs e)
		{
			// Hides rather than closes, so the timestamps and settings survive until the dialog is
			// shown again.
			Hide();
		}

		/// <summary>
		/// Handles both TextChanged and ValueChanged. Before any attempt, NextSync keeps the time
		/// set at construction.
		/// </summary>
		private void IntervalBox_ValueChanged(object sender, System.EventArgs e)
		{
			// For example, with an attempt at 10:00:00 and an interval of 120, NextSync becomes
			// 10:02:00.
			if (LastAttempt.Ticks != 0)
				NextSync = LastAttempt.AddSeconds(Interval);
			ReportStatus();
		}
	}
}
