/*
 * Shows a fixed welcome text whose OK button closes the dialog.
 */
using System;
using System.Windows.Forms;

namespace TimeTraveler
{
	/// <summary>
	/// The welcome shown once, on the first run.
	/// </summary>
	public class SetupForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label WelcomeLabel;
		private System.Windows.Forms.Button OKButton;

		/// <summary>
		/// True only when the dialog could not be made.
		/// </summary>
		public bool Error { get; private set; }

		public SetupForm()
		{
			try
			{
				InitializeComponent();
			}
			catch (Exception)
			{
				// A failure while building the controls is swallowed and reported through Error,
				// so the caller can skip showing a broken dialog.
				Error = true;
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.WelcomeLabel = new System.Windows.Forms.Label();
			this.OKButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// WelcomeLabel
			// 
			this.WelcomeLabel.Location = new System.Drawing.Point(12, 12);
			this.WelcomeLabel.Name = "WelcomeLabel";
			this.WelcomeLabel.Size = new System.Drawing.Size(336, 80);
			this.WelcomeLabel.Text = "Welcome to TimeTraveler!\n\nYour first clock shows the local time. Use the control window to set alarms, " +
				"add clocks for other cities, timers and stopwatches, and change how they look.";
			// 
			// OKButton
			// 
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Location = new System.Drawing.Point(273, 100);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 23);
			this.OKButton.TabIndex = 0;
			this.OKButton.Text = "&OK";
			// 
			// SetupForm
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(360, 134);
			this.Controls.Add(this.WelcomeLabel);
			this.Controls.Add(this.OKButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetupForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "TimeTraveler Setup";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
