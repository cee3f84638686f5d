/*
 * Loads the hint lines once, at construction, from an embedded text resource and shows them one at
 * a time by a 1-based number. The static TipLocation carries the window position across instances:
 * OnLoad applies it, and OnMove and OnClosing update it. chkTips is public so the caller can read
 * the startup preference.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TipsClass
{
	/// <summary>
	/// The hints window: shows one of the tips that ship with the program, and the next one on
	/// request, wrapping to the first.
	/// </summary>
	public class TipForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Where the window was last; applied when it is shown, kept when it moves or closes.
		/// </summary>
		public static Point TipLocation;

		public System.Windows.Forms.CheckBox chkTips;
		private System.Windows.Forms.Label TipLabel;
		private System.Windows.Forms.Label TitleLabel;
		private System.Windows.Forms.Button NextButton;
		private System.Windows.Forms.Button CloseButton;

		private string[] Tips;
		/// <summary>
		/// Starts at 1 even before ShowTip runs; after that, ShowTip keeps it within 1 to
		/// Tips.Length.
		/// </summary>
		private int tipNumber = 1;

		/// <summary>
		/// The tip last shown, counted from 1.
		/// </summary>
		public int TipNumber
		{
			get { return tipNumber; }
		}

		public TipForm()
		{
			InitializeComponent();
			using (Stream stream = typeof(TipForm).Assembly.GetManifestResourceStream("TipsClass.Tips.txt"))
			using (StreamReader reader = new StreamReader(stream))
			{
				// Splitting on both CR and LF and removing empty entries makes each nonblank line
				// one tip, whatever the line endings.
				Tips = reader.ReadToEnd().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.TitleLabel = new System.Windows.Forms.Label();
			this.TipLabel = new System.Windows.Forms.Label();
			this.chkTips = new System.Windows.Forms.CheckBox();
			this.NextButton = new System.Windows.Forms.Button();
			this.CloseButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// TitleLabel
			// 
			this.TitleLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.TitleLabel.Location = new System.Drawing.Point(12, 9);
			this.TitleLabel.Name = "TitleLabel";
			this.TitleLabel.Size = new System.Drawing.Size(360, 24);
			this.TitleLabel.Text = "Did you know...";
			// 
			// TipLabel
			// 
			this.TipLabel.BackColor = System.Drawing.SystemColors.Window;
			this.TipLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.TipLabel.Location = new System.Drawing.Point(12, 38);
			this.TipLabel.Name = "TipLabel";
			this.TipLabel.Padding = new System.Windows.Forms.Padding(6);
			this.TipLabel.Size = new System.Drawing.Size(360, 110);
			// 
			// chkTips
			// 
			this.chkTips.Location = new System.Drawing.Point(12, 158);
			this.chkTips.Name = "chkTips";
			this.chkTips.Size = new System.Drawing.Size(170, 24);
			this.chkTips.TabIndex = 2;
			this.chkTips.Text = "&Show hints on startup";
			// 
			// NextButton
			// 
			this.NextButton.Location = new System.Drawing.Point(200, 158);
			this.NextButton.Name = "NextButton";
			this.NextButton.Size = new System.Drawing.Size(80, 24);
			this.NextButton.TabIndex = 0;
			this.NextButton.Text = "&Next Hint";
			this.NextButton.Click += new System.EventHandler(this.NextButton_Click);
			// 
			// CloseButton
			// 
			this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CloseButton.Location = new System.Drawing.Point(292, 158);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(80, 24);
			this.CloseButton.TabIndex = 1;
			this.CloseButton.Text = "&Close";
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// TipForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.CloseButton;
			this.ClientSize = new System.Drawing.Size(384, 194);
			this.Controls.Add(this.TitleLabel);
			this.Controls.Add(this.TipLabel);
			this.Controls.Add(this.chkTips);
			this.Controls.Add(this.NextButton);
			this.Controls.Add(this.CloseButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "TipForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Hints";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Shows tip number tipNumber, counted from 1; a number past the last wraps to the first.
		/// </summary>
		public void ShowTip(int tipNumber)
		{
			// Any out-of-range number, including 0 or a negative, resets to 1. With 10 tips, Next
			// from tip 10 asks for 11 and shows tip 1.
			if (tipNumber < 1 || tipNumber > Tips.Length)
				tipNumber = 1;
			this.tipNumber = tipNumber;
			TipLabel.Text = Tips[tipNumber - 1];
		}

		private void NextButton_Click(object sender, EventArgs e)
		{
			ShowTip(tipNumber + 1);
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		protected override void OnLoad(EventArgs e)
		{
			// An empty point means no saved position, so the centered start is kept.
			if (!TipLocation.IsEmpty)
			{
				StartPosition = FormStartPosition.Manual;
				Location = TipLocation;
			}
			base.OnLoad(e);
		}

		protected override void OnMove(EventArgs e)
		{
			base.OnMove(e);
			// Ignores moves made before the window is visible, such as its first placement.
			if (Visible)
				TipLocation = Location;
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			TipLocation = Location;
			base.OnClosing(e);
		}
	}
}
