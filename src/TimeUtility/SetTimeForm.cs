/*
 * Lets the user pick a row in cityList and applies that city's time zone to the system. The caller
 * fills CityList and sets CityListForm. Row indices go straight to CityListForm.GetCity, so the
 * rows must be in the same order as that form's cities.
 */
using System;
using System.Windows.Forms;
using TimeTraveler;

namespace TimeUtility
{
	/// <summary>
	/// "Set the Local Time": sets the system's time zone to the chosen city's.
	/// </summary>
	public class SetTimeForm : System.Windows.Forms.Form
	{
		private MainForm Main;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListView cityList;
		private System.Windows.Forms.ColumnHeader CityColumn;
		private System.Windows.Forms.ColumnHeader ZoneColumn;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Button CancelBtn;

		public CityForm CityListForm { get; set; }

		public ListView CityList
		{
			get { return cityList; }
		}

		public SetTimeForm(MainForm main)
		{
			InitializeComponent();
			Main = main;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.cityList = new System.Windows.Forms.ListView();
			this.CityColumn = new System.Windows.Forms.ColumnHeader();
			this.ZoneColumn = new System.Windows.Forms.ColumnHeader();
			this.OKButton = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(400, 18);
			this.label1.Text = "Choose the city whose time zone this computer should use:";
			// 
			// cityList
			// 
			this.cityList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cityList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.CityColumn, this.ZoneColumn });
			this.cityList.FullRowSelect = true;
			this.cityList.HideSelection = false;
			this.cityList.Location = new System.Drawing.Point(8, 28);
			this.cityList.MultiSelect = false;
			this.cityList.Name = "cityList";
			this.cityList.Size = new System.Drawing.Size(424, 300);
			this.cityList.TabIndex = 0;
			this.cityList.View = System.Windows.Forms.View.Details;
			this.cityList.DoubleClick += new System.EventHandler(this.OKButton_Click);
			this.CityColumn.Text = "City";
			this.CityColumn.Width = 140;
			this.ZoneColumn.Text = "Time Zone";
			this.ZoneColumn.Width = 260;
			// 
			// OKButton
			// 
			this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OKButton.Location = new System.Drawing.Point(276, 336);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 23);
			this.OKButton.TabIndex = 1;
			this.OKButton.Text = "&OK";
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(357, 336);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 23);
			this.CancelBtn.TabIndex = 2;
			this.CancelBtn.Text = "&Cancel";
			// 
			// SetTimeForm
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(440, 368);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cityList);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.CancelBtn);
			this.Name = "SetTimeForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Set the Local Time";
			this.ResumeLayout(false);
		}
		#endregion

		private void OKButton_Click(object sender, EventArgs e)
		{
			// With nothing selected, OK and double-click do nothing.
			if (cityList.SelectedIndices.Count == 0)
				return;
			City city = CityListForm.GetCity(cityList.SelectedIndices[0]);
			if (!TimeClass.SetTimeZoneInformation(city.TimeZone))
			{
				MessageBox.Show("The time zone of " + city.Name + " could not be set.\n\nChanging the time zone needs administrator rights.",
					"TimeTraveler Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// On failure the dialog stays open, so another city can be tried.
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
