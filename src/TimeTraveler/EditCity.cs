/*
 * Holds only layout. The caller fills the public lstZones and bxCity and reads them back after OK
 * or Cancel closes the dialog through the buttons' DialogResult.
 */
using System;
using System.Windows.Forms;

namespace TimeTraveler
{
	/// <summary>
	/// The dialog CityForm uses to add or edit a custom city: its name and its time zone.
	/// </summary>
	public class EditCity : System.Windows.Forms.Form
	{
		public System.Windows.Forms.TextBox bxCity;
		public System.Windows.Forms.ListBox lstZones;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Button CancelBtn;

		public EditCity()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.bxCity = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lstZones = new System.Windows.Forms.ListBox();
			this.OKButton = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 20);
			this.label1.Text = "City &Name:";
			// 
			// bxCity
			// 
			this.bxCity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.bxCity.Location = new System.Drawing.Point(80, 9);
			this.bxCity.Name = "bxCity";
			this.bxCity.Size = new System.Drawing.Size(392, 20);
			this.bxCity.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 38);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 20);
			this.label2.Text = "&Time Zone:";
			// 
			// lstZones
			// 
			this.lstZones.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lstZones.HorizontalScrollbar = true;
			this.lstZones.Location = new System.Drawing.Point(8, 60);
			this.lstZones.Name = "lstZones";
			this.lstZones.Size = new System.Drawing.Size(464, 264);
			this.lstZones.TabIndex = 1;
			// 
			// OKButton
			// 
			this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Location = new System.Drawing.Point(316, 334);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 23);
			this.OKButton.TabIndex = 2;
			this.OKButton.Text = "&OK";
			// 
			// CancelBtn
			// 
			this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(397, 334);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 23);
			this.CancelBtn.TabIndex = 3;
			this.CancelBtn.Text = "&Cancel";
			// 
			// EditCity
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(480, 366);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.bxCity);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lstZones);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.CancelBtn);
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.Name = "EditCity";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit City";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
