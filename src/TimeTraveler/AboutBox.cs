/*
 * Shows the build's assembly version and a license line taken from the main form's registration
 * object. The dialog is hidden rather than closed, so one instance is reused.
 */
using System;
using System.Windows.Forms;

namespace TimeTraveler
{
	/// <summary>
	/// The program's name, version and registration state.
	/// </summary>
	public class AboutBox : System.Windows.Forms.Form
	{
		private MainForm Main;
		private System.Windows.Forms.Label NameLabel;
		private System.Windows.Forms.Label VersionLabel;
		private System.Windows.Forms.Label StateLabel;
		private System.Windows.Forms.Button LicenseBtn;
		private System.Windows.Forms.Button OKButton;

		public AboutBox(MainForm main)
		{
			InitializeComponent();
			Main = main;
			VersionLabel.Text = "Version " + typeof(AboutBox).Assembly.GetName().Version;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.NameLabel = new System.Windows.Forms.Label();
			this.VersionLabel = new System.Windows.Forms.Label();
			this.StateLabel = new System.Windows.Forms.Label();
			this.LicenseBtn = new System.Windows.Forms.Button();
			this.OKButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// NameLabel
			// 
			this.NameLabel.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
			this.NameLabel.Location = new System.Drawing.Point(12, 12);
			this.NameLabel.Name = "NameLabel";
			this.NameLabel.Size = new System.Drawing.Size(296, 26);
			this.NameLabel.Text = "TimeTraveler";
			// 
			// VersionLabel
			// 
			this.VersionLabel.Location = new System.Drawing.Point(12, 42);
			this.VersionLabel.Name = "VersionLabel";
			this.VersionLabel.Size = new System.Drawing.Size(296, 18);
			// 
			// StateLabel
			// 
			this.StateLabel.Location = new System.Drawing.Point(12, 64);
			this.StateLabel.Name = "StateLabel";
			this.StateLabel.Size = new System.Drawing.Size(296, 36);
			// 
			// LicenseBtn
			// 
			this.LicenseBtn.Location = new System.Drawing.Point(12, 108);
			this.LicenseBtn.Name = "LicenseBtn";
			this.LicenseBtn.Size = new System.Drawing.Size(120, 23);
			this.LicenseBtn.TabIndex = 1;
			this.LicenseBtn.Text = "&License Information";
			this.LicenseBtn.Click += new System.EventHandler(this.LicenseBtn_Click);
			// 
			// OKButton
			// 
			this.OKButton.Location = new System.Drawing.Point(233, 108);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 23);
			this.OKButton.TabIndex = 0;
			this.OKButton.Text = "&OK";
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// AboutBox
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(320, 142);
			this.Controls.Add(this.NameLabel);
			this.Controls.Add(this.VersionLabel);
			this.Controls.Add(this.StateLabel);
			this.Controls.Add(this.LicenseBtn);
			this.Controls.Add(this.OKButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About TimeTraveler";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Registered to whom, or unregistered with the expiration date.
		/// </summary>
		private string LicenseState()
		{
			if (Main.registration.IsRegistered())
				return "This copy is registered to: " + Main.registration.UserName;
			return "This copy is unregistered.\nIt expires on " + Main.registration.GetExpirationDate().ToLongDateString() + ".";
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// Refreshed on each show, not once at construction, so a registration made while the
			// box was hidden appears.
			if (Visible)
				StateLabel.Text = LicenseState();
		}

		public void LicenseBtn_Click(object sender, EventArgs e)
		{
			MessageBox.Show(LicenseState(), "TimeTraveler License Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void OKButton_Click(object sender, EventArgs e)
		{
			// Hiding keeps the instance and its controls for the next show.
			Hide();
		}
	}
}
