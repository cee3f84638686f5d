/*
 * A form that shows one instant in two cities' time zones, with each city chosen from its own list
 * and the time set in its own picker. Changing either picker converts its value to UTC through its
 * city's zone, then to local time in the other city's zone. Changing a city keeps the instant and
 * rewrites only that side's picker. Both lists and the name lookup come from the MainForm's
 * CityList. The constructor fills the lists, Load fixes both cities, and each time the form
 * becomes visible it jumps to the current time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace TimeTraveler
{
	/// <summary>
	/// Converts a date and time between the time zones of two cities.
	/// </summary>
	public class Converter : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DateTimePicker dtPickFirst;
		private System.Windows.Forms.GroupBox grpFirst;
		private System.Windows.Forms.GroupBox grpSecond;
		private System.Windows.Forms.DateTimePicker dtPickSecond;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private MainForm main;
		public System.Windows.Forms.ListView lstFirst;
		public System.Windows.Forms.ListView lstSecond;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private City FirstCity;
		private City SecondCity;
		private System.Windows.Forms.Label FirstLabel;
		private System.Windows.Forms.Label SecondLabel;
		private System.Windows.Forms.Button btnReset1;
		private System.Windows.Forms.Button btnReset2;
		private System.Windows.Forms.Label StartLabel;
		private System.Windows.Forms.Label EndLabel;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label EndLabel2;
		private System.Windows.Forms.Label StartLabel2;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.Label label7;
		public System.Windows.Forms.TextBox txtSearchFirst;
		private Label label8;
		public TextBox txtSearchSecond;
		private Button btnCurrentTime;
		private SplitContainer splitContainer1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Converter(MainForm Main)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// When no city list exists, the constructor warns and returns with both lists left
			// empty.
			main = Main;
			if(main.CityList == null)
			{
				MessageBox.Show("The list of cities does not yet exist!", "TimeTraveler Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// The handle value is never used; reading the property is what creates the native
			// control.
			IntPtr handle = lstFirst.Handle;	// Mono keeps a list's selection only once it has a handle
			handle = lstSecond.Handle;
			main.CityList.RefreshCities(lstFirst);
			main.CityList.RefreshCities(lstSecond);
			// Row 0 must exist, so RefreshCities has to have added at least one city to each list.
			lstFirst.Items[0].Selected = true;
			lstSecond.Items[0].Selected = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Converter));
			this.dtPickFirst = new System.Windows.Forms.DateTimePicker();
			this.grpFirst = new System.Windows.Forms.GroupBox();
			this.btnCurrentTime = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.txtSearchFirst = new System.Windows.Forms.TextBox();
			this.EndLabel = new System.Windows.Forms.Label();
			this.StartLabel = new System.Windows.Forms.Label();
			this.btnReset1 = new System.Windows.Forms.Button();
			this.FirstLabel = new System.Windows.Forms.Label();
			this.lstFirst = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.grpSecond = new System.Windows.Forms.GroupBox();
			this.btnExit = new System.Windows.Forms.Button();
			this.EndLabel2 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.StartLabel2 = new System.Windows.Forms.Label();
			this.txtSearchSecond = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.SecondLabel = new System.Windows.Forms.Label();
			this.lstSecond = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.dtPickSecond = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.btnReset2 = new System.Windows.Forms.Button();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.grpFirst.SuspendLayout();
			this.grpSecond.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dtPickFirst
			// 
			this.dtPickFirst.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dtPickFirst.CustomFormat = "ddd MMM dd, yyyy hh:mm tt";
			this.dtPickFirst.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dtPickFirst.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtPickFirst.Location = new System.Drawing.Point(3, 278);
			this.dtPickFirst.Name = "dtPickFirst";
			this.dtPickFirst.ShowUpDown = true;
			this.dtPickFirst.Size = new System.Drawing.Size(269, 29);
			this.dtPickFirst.TabIndex = 0;
			this.dtPickFirst.ValueChanged += new System.EventHandler(this.FirstTimeChanged);
			// 
			// grpFirst
			// 
			this.grpFirst.Controls.Add(this.btnCurrentTime);
			this.grpFirst.Controls.Add(this.label6);
			this.grpFirst.Controls.Add(this.label7);
			this.grpFirst.Controls.Add(this.label5);
			this.grpFirst.Controls.Add(this.txtSearchFirst);
			this.grpFirst.Controls.Add(this.EndLabel);
			this.grpFirst.Controls.Add(this.StartLabel);
			this.grpFirst.Controls.Add(this.btnReset1);
			this.grpFirst.Controls.Add(this.FirstLabel);
			this.grpFirst.Controls.Add(this.lstFirst);
			this.grpFirst.Controls.Add(this.label1);
			this.grpFirst.Controls.Add(this.dtPickFirst);
			this.grpFirst.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpFirst.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpFirst.Location = new System.Drawing.Point(0, 0);
			this.grpFirst.Name = "grpFirst";
			this.grpFirst.Size = new System.Drawing.Size(351, 659);
			this.grpFirst.TabIndex = 5;
			this.grpFirst.TabStop = false;
			this.grpFirst.Text = "First Time Zone";
			// 
			// btnCurrentTime
			// 
			this.btnCurrentTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCurrentTime.Location = new System.Drawing.Point(274, 257);
			this.btnCurrentTime.Name = "btnCurrentTime";
			this.btnCurrentTime.Size = new System.Drawing.Size(70, 23);
			this.btnCurrentTime.TabIndex = 14;
			this.btnCurrentTime.Text = "&Current Time";
			this.btnCurrentTime.Click += new System.EventHandler(this.btnCurrentTime_Click);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(18, 211);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(59, 23);
			this.label6.TabIndex = 13;
			this.label6.Text = "End:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label7
			// 
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(6, 636);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(41, 13);
			this.label7.TabIndex = 13;
			this.label7.Text = "Search";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(18, 186);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(59, 23);
			this.label5.TabIndex = 12;
			this.label5.Text = "Start:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtSearchFirst
			// 
			this.txtSearchFirst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.txtSearchFirst.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.txtSearchFirst.Location = new System.Drawing.Point(53, 633);
			this.txtSearchFirst.Name = "txtSearchFirst";
			this.txtSearchFirst.Size = new System.Drawing.Size(164, 20);
			this.txtSearchFirst.TabIndex = 12;
			this.txtSearchFirst.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
			// 
			// EndLabel
			// 
			this.EndLabel.Location = new System.Drawing.Point(76, 211);
			this.EndLabel.Name = "EndLabel";
			this.EndLabel.Size = new System.Drawing.Size(247, 23);
			this.EndLabel.TabIndex = 11;
			this.EndLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// StartLabel
			// 
			this.StartLabel.Location = new System.Drawing.Point(76, 186);
			this.StartLabel.Name = "StartLabel";
			this.StartLabel.Size = new System.Drawing.Size(243, 23);
			this.StartLabel.TabIndex = 10;
			this.StartLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnReset1
			// 
			this.btnReset1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnReset1.Location = new System.Drawing.Point(274, 280);
			this.btnReset1.Name = "btnReset1";
			this.btnReset1.Size = new System.Drawing.Size(70, 23);
			this.btnReset1.TabIndex = 9;
			this.btnReset1.Text = "&Noon";
			this.btnReset1.Click += new System.EventHandler(this.btnReset1_Click);
			// 
			// FirstLabel
			// 
			this.FirstLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FirstLabel.Location = new System.Drawing.Point(18, 22);
			this.FirstLabel.Name = "FirstLabel";
			this.FirstLabel.Size = new System.Drawing.Size(297, 133);
			this.FirstLabel.TabIndex = 8;
			this.FirstLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lstFirst
			// 
			this.lstFirst.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lstFirst.AutoArrange = false;
			this.lstFirst.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
			this.lstFirst.FullRowSelect = true;
			this.lstFirst.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lstFirst.HideSelection = false;
			this.lstFirst.Location = new System.Drawing.Point(3, 313);
			this.lstFirst.MultiSelect = false;
			this.lstFirst.Name = "lstFirst";
			this.lstFirst.Size = new System.Drawing.Size(342, 314);
			this.lstFirst.TabIndex = 7;
			this.lstFirst.UseCompatibleStateImageBehavior = false;
			this.lstFirst.View = System.Windows.Forms.View.Details;
			this.lstFirst.SelectedIndexChanged += new System.EventHandler(this.FirstCityChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "City";
			this.columnHeader1.Width = 120;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Time Zone";
			this.columnHeader2.Width = 217;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 262);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(182, 12);
			this.label1.TabIndex = 6;
			this.label1.Text = "Select time and date";
			// 
			// grpSecond
			// 
			this.grpSecond.Controls.Add(this.btnExit);
			this.grpSecond.Controls.Add(this.EndLabel2);
			this.grpSecond.Controls.Add(this.label8);
			this.grpSecond.Controls.Add(this.StartLabel2);
			this.grpSecond.Controls.Add(this.txtSearchSecond);
			this.grpSecond.Controls.Add(this.label3);
			this.grpSecond.Controls.Add(this.label4);
			this.grpSecond.Controls.Add(this.SecondLabel);
			this.grpSecond.Controls.Add(this.lstSecond);
			this.grpSecond.Controls.Add(this.dtPickSecond);
			this.grpSecond.Controls.Add(this.label2);
			this.grpSecond.Controls.Add(this.btnReset2);
			this.grpSecond.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpSecond.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpSecond.Location = new System.Drawing.Point(0, 0);
			this.grpSecond.Name = "grpSecond";
			this.grpSecond.Size = new System.Drawing.Size(349, 659);
			this.grpSecond.TabIndex = 6;
			this.grpSecond.TabStop = false;
			this.grpSecond.Text = "Second Time Zone";
			// 
			// btnExit
			// 
			this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnExit.Location = new System.Drawing.Point(268, 629);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(75, 23);
			this.btnExit.TabIndex = 7;
			this.btnExit.Text = "&OK";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// EndLabel2
			// 
			this.EndLabel2.Location = new System.Drawing.Point(66, 211);
			this.EndLabel2.Name = "EndLabel2";
			this.EndLabel2.Size = new System.Drawing.Size(247, 23);
			this.EndLabel2.TabIndex = 17;
			this.EndLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label8
			// 
			this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(6, 634);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(41, 13);
			this.label8.TabIndex = 15;
			this.label8.Text = "Search";
			// 
			// StartLabel2
			// 
			this.StartLabel2.Location = new System.Drawing.Point(66, 186);
			this.StartLabel2.Name = "StartLabel2";
			this.StartLabel2.Size = new System.Drawing.Size(243, 23);
			this.StartLabel2.TabIndex = 16;
			this.StartLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtSearchSecond
			// 
			this.txtSearchSecond.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.txtSearchSecond.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.txtSearchSecond.Location = new System.Drawing.Point(53, 631);
			this.txtSearchSecond.Name = "txtSearchSecond";
			this.txtSearchSecond.Size = new System.Drawing.Size(164, 20);
			this.txtSearchSecond.TabIndex = 14;
			this.txtSearchSecond.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(5, 211);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(59, 23);
			this.label3.TabIndex = 15;
			this.label3.Text = "End:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(5, 186);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(59, 23);
			this.label4.TabIndex = 14;
			this.label4.Text = "Start:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// SecondLabel
			// 
			this.SecondLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SecondLabel.Location = new System.Drawing.Point(25, 22);
			this.SecondLabel.Name = "SecondLabel";
			this.SecondLabel.Size = new System.Drawing.Size(297, 133);
			this.SecondLabel.TabIndex = 9;
			this.SecondLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lstSecond
			// 
			this.lstSecond.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lstSecond.AutoArrange = false;
			this.lstSecond.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
			this.lstSecond.FullRowSelect = true;
			this.lstSecond.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lstSecond.HideSelection = false;
			this.lstSecond.Location = new System.Drawing.Point(3, 313);
			this.lstSecond.MultiSelect = false;
			this.lstSecond.Name = "lstSecond";
			this.lstSecond.Size = new System.Drawing.Size(346, 314);
			this.lstSecond.TabIndex = 8;
			this.lstSecond.UseCompatibleStateImageBehavior = false;
			this.lstSecond.View = System.Windows.Forms.View.Details;
			this.lstSecond.SelectedIndexChanged += new System.EventHandler(this.SecondCityChanged);
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "City";
			this.columnHeader3.Width = 120;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Time Zone";
			this.columnHeader4.Width = 217;
			// 
			// dtPickSecond
			// 
			this.dtPickSecond.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dtPickSecond.CustomFormat = "ddd MMM dd, yyyy hh:mm tt";
			this.dtPickSecond.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dtPickSecond.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtPickSecond.Location = new System.Drawing.Point(3, 278);
			this.dtPickSecond.Name = "dtPickSecond";
			this.dtPickSecond.ShowUpDown = true;
			this.dtPickSecond.Size = new System.Drawing.Size(269, 29);
			this.dtPickSecond.TabIndex = 0;
			this.dtPickSecond.ValueChanged += new System.EventHandler(this.SecondTimeChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(3, 262);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(182, 12);
			this.label2.TabIndex = 7;
			this.label2.Text = "Select time and date";
			// 
			// btnReset2
			// 
			this.btnReset2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnReset2.Location = new System.Drawing.Point(274, 280);
			this.btnReset2.Name = "btnReset2";
			this.btnReset2.Size = new System.Drawing.Size(70, 23);
			this.btnReset2.TabIndex = 10;
			this.btnReset2.Text = "&Noon";
			this.btnReset2.Click += new System.EventHandler(this.btnReset2_Click);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.IsSplitterFixed = true;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.grpFirst);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.grpSecond);
			this.splitContainer1.Size = new System.Drawing.Size(704, 659);
			this.splitContainer1.SplitterDistance = 351;
			this.splitContainer1.TabIndex = 16;
			// 
			// Converter
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(704, 659);
			this.ControlBox = false;
			this.Controls.Add(this.splitContainer1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(720, 480);
			this.Name = "Converter";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Time Converter";
			this.Load += new System.EventHandler(this.Converter_Load);
			this.VisibleChanged += new System.EventHandler(this.Converter_VisibleChanged);
			this.grpFirst.ResumeLayout(false);
			this.grpFirst.PerformLayout();
			this.grpSecond.ResumeLayout(false);
			this.grpSecond.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Get gives the selected city's Name, or "" when nothing is selected; set goes through
		/// SelectCity, so a name that is not in CityNames leaves the selection as it is.
		/// </summary>
		public string FirstCityKey
		{
			get
			{
				return GetCityKey(lstFirst);
			}
			set
			{
				SelectCity(lstFirst, value);
			}
		}

		public string SecondCityKey
		{
			get
			{
				return GetCityKey(lstSecond);
			}
			set
			{
				SelectCity(lstSecond, value);
			}
		}

		/// <summary>
		/// Keeps the shown instant across a city change. For example, 12:00 in a UTC+1 city is
		/// 11:00 UTC, so a new city at UTC-5 shows 06:00. The count check is needed because a
		/// ListView also raises this event when its old selection is cleared.
		/// </summary>
		private void FirstCityChanged(object sender, System.EventArgs e)
		{
			if(lstFirst.SelectedIndices.Count > 0)
			{
				DateTime utc;
				if(FirstCity != null)
				  utc = FirstCity.TimeZone.ToUniversalTime(dtPickFirst.Value);
				else
				  utc = DateTime.UtcNow;
				
                FirstCity = main.CityList.GetCity(lstFirst.SelectedIndices[0]);
				// The picker still holds the old city's local time here; the label is refreshed
				// again through FirstTimeChanged when the new value differs.
				UpdateFirstLabel();
				// Setting Value raises ValueChanged, which sends the same instant on to the second
				// picker.
				dtPickFirst.Value = FirstCity.TimeZone.ToLocalTime(utc);
			}

		}

		/// <summary>
		/// Same as FirstCityChanged, for the second list and picker.
		/// </summary>
		private void SecondCityChanged(object sender, System.EventArgs e)
		{
			if(lstSecond.SelectedIndices.Count > 0)
			{
				DateTime utc;
				if(SecondCity != null)
				  utc = SecondCity.TimeZone.ToUniversalTime(dtPickSecond.Value);
                else
				  utc = DateTime.UtcNow;

                SecondCity = main.CityList.GetCity(lstSecond.SelectedIndices[0]);
				UpdateSecondLabel();
				dtPickSecond.Value = SecondCity.TimeZone.ToLocalTime(utc);
			}
		}

		/// <summary>
		/// Joins three parts with blank lines: whether daylight time applies at the picker's value,
		/// the matching zone name, and the zone's Display text.
		/// </summary>
		private void UpdateFirstLabel()
		{
			string newLabel = "Daylight savings time is ";
			if(FirstCity.TimeZone.IsDaylightSavingTime(dtPickFirst.Value))
			{
				newLabel += "in effect!";
				newLabel += "\n\n" + FirstCity.TimeZone.DaylightName;
			}
			else
			{
				newLabel += "not in effect!";
				newLabel += "\n\n" + FirstCity.TimeZone.StandardName;
			}

			newLabel += "\n\n" + FirstCity.TimeZone.Display.ToString();
			FirstLabel.Text = newLabel;
			// A StdMonth of zero is read as a zone with no daylight rule, so no Start or End dates
			// are shown.
			if(FirstCity.TimeZone.StdMonth == 0)
			{
				StartLabel.Text = "No daylight time in this zone";
				EndLabel.Text = "No daylight time in this zone";
			}
			else
			{
				StartLabel.Text = FirstCity.TimeZone.Start.ToString("F");
				EndLabel.Text = FirstCity.TimeZone.End.ToString("F");
			}
		}

		/// <summary>
		/// Same as UpdateFirstLabel, for the second city's labels.
		/// </summary>
		private void UpdateSecondLabel()
		{
			string newLabel = "Daylight savings time is ";
			if(SecondCity.TimeZone.IsDaylightSavingTime(dtPickSecond.Value))
			{
				newLabel += "in effect!";
				newLabel += "\n\n" + SecondCity.TimeZone.DaylightName;
			}
			else
			{
				newLabel += "not in effect!";
				newLabel += "\n\n" + SecondCity.TimeZone.StandardName;
			}
			
			newLabel += "\n\n" + SecondCity.TimeZone.Display.ToString();

			SecondLabel.Text = newLabel;
			if(SecondCity.TimeZone.StdMonth == 0)
			{
				StartLabel2.Text = "No daylight time in this zone";
				EndLabel2.Text = "No daylight time in this zone";
			}
			else
			{
				StartLabel2.Text = SecondCity.TimeZone.Start.ToString("F");
				EndLabel2.Text = SecondCity.TimeZone.End.ToString("F");
			}
		}

		/// <summary>
		/// Both search boxes suggest the same CityNames keys that SelectCity looks up.
		/// </summary>
		private void Converter_Load(object sender, System.EventArgs e)
		{
			txtSearchFirst.AutoCompleteCustomSource.Clear();
			txtSearchSecond.AutoCompleteCustomSource.Clear();

			foreach(string name in main.CityList.CityNames.Keys)
			{
				txtSearchFirst.AutoCompleteCustomSource.Add(name);
				txtSearchSecond.AutoCompleteCustomSource.Add(name);
			}
			txtSearchFirst.AutoCompleteSource = AutoCompleteSource.CustomSource;
			txtSearchSecond.AutoCompleteSource = AutoCompleteSource.CustomSource;

			// Setting the cities first makes the handlers below convert from each city's own zone,
			// so the pickers keep their values instead of switching to UtcNow.
			FirstCity = main.CityList.GetCity(lstFirst.SelectedIndices[0]);
			SecondCity = main.CityList.GetCity(lstSecond.SelectedIndices[0]);

			// The handlers ignore sender and args, so null is fine here.
			FirstCityChanged(null, null);
			SecondCityChanged(null, null);
		}

		/// <summary>
		/// The second picker's ValueChanged converts back to this picker, and the round trip
		/// normally gives the same value, which ends the chain. Any exception is swallowed, so a
		/// failed conversion leaves the other picker unchanged.
		/// </summary>
		private void FirstTimeChanged(object sender, System.EventArgs e)
		{
			try
            {
				// Change the time in the second city so it matches the first city
				DateTime utc = FirstCity.TimeZone.ToUniversalTime(dtPickFirst.Value);
				dtPickSecond.Value = SecondCity.TimeZone.ToLocalTime(utc);

				UpdateFirstLabel();
			}
			catch{}
		}

		private void SecondTimeChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Change the time in the first city so it matches the second city
				DateTime utc = SecondCity.TimeZone.ToUniversalTime(dtPickSecond.Value);
				dtPickFirst.Value = FirstCity.TimeZone.ToLocalTime(utc);

				UpdateSecondLabel();
			}
			catch{}
		}

		/// <summary>
		/// Both search boxes share this handler; the sender decides which list is searched.
		/// </summary>
		private void txtSearch_TextChanged(object sender, System.EventArgs e)
		{
			TextBox txt = (TextBox)sender;
            ListView list;
			if(txt == txtSearchFirst)
				list = lstFirst;
			else
				list = lstSecond;

			SelectCity(list, txt.Text);
		}

		/// <summary>
		/// Lookup uses the lowercased text. The index stored in CityNames is used directly as a row
		/// index, so it must match the row order that RefreshCities produced.
		/// </summary>
		private void SelectCity(ListView list, string key)
		{
			string k = key.ToLower();
			if(main.CityList.CityNames.ContainsKey(k))
			{
				int index = main.CityList.CityNames[k];
				list.Items[index].Selected = true;
				list.EnsureVisible(index);
			}
		}

		private string GetCityKey(ListView list)
		{
			// Get the city associated with the selected city zone
			if(list.SelectedIndices.Count > 0)
			{
				City city = main.CityList.GetCity(list.SelectedIndices[0]);
				return city.Name;
			}
			return "";
		}

		/// <summary>
		/// The explicit call also covers the case where the picker already showed noon, when no
		/// ValueChanged event would fire.
		/// </summary>
		private void btnReset1_Click(object sender, System.EventArgs e)
		{
			// Set the date to today, but set the time to 12:00 PM
			dtPickFirst.Value = DateTime.Today.AddHours(12.0);
			FirstTimeChanged(null,null);
		}

		private void btnReset2_Click(object sender, System.EventArgs e)
		{
			// Set the date to today, but set the time to 12:00 PM
			dtPickSecond.Value = DateTime.Today.AddHours(12.0);
			SecondTimeChanged(null,null);
		}

		private void btnCurrentTime_Click(object sender, System.EventArgs e)
		{
			SetToCurrentTime();
		}

		/// <summary>
		/// Setting the first picker raises its ValueChanged, which updates the second picker and
		/// the first label; the second label is refreshed here.
		/// </summary>
		private void SetToCurrentTime()
		{
			// Conver the current UTC time to the first city zone
			DateTime utc = DateTime.UtcNow;
			dtPickFirst.Value = FirstCity.TimeZone.ToLocalTime(utc);

			// Refresh the second city label too
			UpdateSecondLabel();
		}

		/// <summary>
		/// Hides the form instead of closing it, so it and its selections stay for the next
		/// showing. With ControlBox off, this button is the way out.
		/// </summary>
		private void btnExit_Click(object sender, System.EventArgs e)
		{
			this.Visible = false;
		}

		///<summary>
		///Set the current time only when the window is visible!
		///</summary>
		private void Converter_VisibleChanged(object sender, System.EventArgs e)
		{
			// Goto the current time when the window is visible
			if(this.Visible == true)
			{
				// Clears the search boxes so the next visit starts without old search text.
				txtSearchFirst.Text = "";
				txtSearchSecond.Text = "";
				SetToCurrentTime();

				if(lstFirst.SelectedIndices.Count > 0)
					lstFirst.EnsureVisible(lstFirst.SelectedIndices[0]);
				if(lstSecond.SelectedIndices.Count > 0)
					lstSecond.EnsureVisible(lstSecond.SelectedIndices[0]);
                // Gives keyboard focus to the second city list.
                lstSecond.Select();
			}
		}
    }
}
