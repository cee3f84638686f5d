/*
 * Builds and manages the city list that the clocks draw from. On construction it reads the
 * registry time zone table and the local zone into Zones, sorts them by bias, and indexes them in
 * ZoneKeys by keys parsed from each display string. It then fills Cities with the Local entry, the
 * saved custom cities, and city names split out of each zone's display text. Add, edit and delete
 * change Cities, then redraw this list and the converter's two lists and rebuild the name lookup
 * and autocomplete sources, because every list row index must equal its Cities index. Selecting a
 * row pushes that city into the main form's current clock, and Cancel restores the selection and
 * caption captured when the form became visible.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using Dalnerix.SaveAndRestore;
using TimeUtility;

namespace TimeTraveler
{
	public class CityForm : System.Windows.Forms.Form
	{
      /// <summary>
      /// Settings node name used by Savior.Read and Savior.Save and opened under HKEY_CURRENT_USER
      /// in GetCities; it must be set before the form is constructed, since the constructor reads
      /// it.
      /// </summary>
      public static string CityNode
      {
         get;
         set;
      }

		private System.Windows.Forms.ColumnHeader colCity;
		private System.Windows.Forms.ColumnHeader colZone;
		private System.Windows.Forms.Button DeleteButton;
		private System.Windows.Forms.Button EditButton;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button AddButton;
		private System.Windows.Forms.ListView lstCities;

		/// <summary>
		/// City entries in display order: the Local city at index 0, then custom cities, then
		/// system cities from ParseCities. Index 0 stays Local because the Local city is not
		/// custom, so it can be neither edited nor deleted, and new cities go in at index 1.
		/// </summary>
		private ArrayList Cities;
		private EditCity edit;
		/// <summary>
		/// TZ entries sorted by bias, with the local zone at index 0; the edit dialog's zone list
		/// is filled in this order, so a list index is also a Zones index.
		/// </summary>
		private System.Array Zones;
		private MainForm main;
		private System.Windows.Forms.Button btnNewClock;
		private System.Windows.Forms.Label lbCityInfo;

		/// <summary>
		/// Maps a parsed key to a Zones index: the long key "offset place" and the short key, which
		/// is the offset alone or "UTC". When several zones produce the same key, the first zone in
		/// sorted order keeps it.
		/// </summary>
		private System.Collections.Hashtable ZoneKeys = new System.Collections.Hashtable();

		/// <summary>
		/// Parallel lists of custom city names and their zone display strings; entry i of one
		/// belongs with entry i of the other.
		/// </summary>
		private List<string> CustomCityNames;
		private List<string> CustomTimeZones;

		/// <summary>
		/// For "(GMT-05:00) Eastern Time (US &amp; Canada)" this gives Offset "-05:00" and Place
		/// "Eastern"; for "(UTC) Dublin, London" it gives an empty Offset and Place "Dublin".
		/// </summary>
		private static Regex ParseTimeZone = new Regex(
				@"^"				// Starting at the beginning
				+ @"\("				// match the opening brace
				+ @"(?:GMT|UTC)" // grab UTC or GMT (but don't save it)
				+ @"(?:"			// IF the next section matches
				+ @"(?<Offset>"	// Save the GMT- time zone offset
				+ @"(?:\+|-)" 		// + or - sign
				+ @"\d{2}:"			// two digits for hours
				+ @"\d{2}"			// two digits for minutes
				+ @")?"				// end the GMT- match, and indicate that it may not match
				+ @")"				// end the optional GMT match
				+ @"\)"				// match to the closing bracket
				+ @" "				// match the space in front of the place name
				+ @"(?<Place>"		// and capture the place name
				+ @"\b.+?\b"		// up to the end of its first word
				+ @")",				// before stopping and ignoring the rest
		RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.CultureInvariant);

		Label label1;
		TextBox txtSearch;

		/// <summary>
		/// Caption and row saved when the form is shown, so that Cancel can put them back.
		/// </summary>
		private string SaveDisplayCaption = "";

		private int SaveSelectedIndex;

		Button btnCancel;
		private System.ComponentModel.Container components;
		/// <summary>
		/// Lower-cased city name mapped to the Cities index of the first city with that name.
		/// </summary>
		public Dictionary<string, int> CityNames;

		#region InitializeComponent

		public CityForm(MainForm Main)
		{
			InitializeComponent();
			// Mono keeps a list's single selection only once it has a handle. The handler waits for
			// the clocks, since the handle raises it as the list is filled.
			lstCities.SelectedIndexChanged -= new System.EventHandler(this.lstCities_SelectedIndexChanged);
			IntPtr handle = lstCities.Handle;
			// ReadData runs before main is assigned, so nothing it calls may reach main; this is
			// also why the selection handler, which uses main, stays detached until main is set.
			ReadData();
			main = Main;
			lstCities.SelectedIndexChanged += new System.EventHandler(this.lstCities_SelectedIndexChanged);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Designer layout. The "Zero" and "One" rows are placeholders that RefreshCities clears.
		/// The group order (Custom first, Built In second) is what RefreshCities relies on. Escape
		/// runs btnCancel, while OK only hides the form.
		/// </summary>
		private void InitializeComponent()
		{
			this.lstCities = new System.Windows.Forms.ListView();
			this.colCity = new System.Windows.Forms.ColumnHeader();
			this.colZone = new System.Windows.Forms.ColumnHeader();
			this.DeleteButton = new System.Windows.Forms.Button();
			this.EditButton = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.AddButton = new System.Windows.Forms.Button();
			this.btnNewClock = new System.Windows.Forms.Button();
			this.lbCityInfo = new System.Windows.Forms.Label();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstCities
			// 
			this.lstCities.CausesValidation = false;
			this.lstCities.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colCity,
			this.colZone});
			this.lstCities.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.lstCities.FullRowSelect = true;
			System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Custom Cities", System.Windows.Forms.HorizontalAlignment.Left);
			System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("System Cities (read only)", System.Windows.Forms.HorizontalAlignment.Left);
			listViewGroup1.Header = "Custom Cities";
			listViewGroup1.Name = "Custom";
			listViewGroup2.Header = "System Cities (read only)";
			listViewGroup2.Name = "Built In";
			this.lstCities.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
			listViewGroup1,
			listViewGroup2});
			this.lstCities.HideSelection = false;
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("Zero");
			System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("One");
			listViewItem1.Group = listViewGroup1;
			listViewItem2.Group = listViewGroup2;
			this.lstCities.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
			listViewItem1,
			listViewItem2});
			this.lstCities.Location = new System.Drawing.Point(9, 38);
			this.lstCities.MultiSelect = false;
			this.lstCities.Name = "lstCities";
			this.lstCities.Size = new System.Drawing.Size(313, 323);
			this.lstCities.TabIndex = 0;
			this.lstCities.UseCompatibleStateImageBehavior = false;
			this.lstCities.View = System.Windows.Forms.View.Details;
			this.lstCities.SelectedIndexChanged += new System.EventHandler(this.lstCities_SelectedIndexChanged);
			this.lstCities.DoubleClick += new EventHandler(lstCities_DoubleClick);
			// 
			// colCity
			// 
			this.colCity.Text = "City";
			this.colCity.Width = 120;
			// 
			// colZone
			// 
			this.colZone.Text = "Time Zone";
			this.colZone.Width = 400;
			// 
			// DeleteButton
			// 
			this.DeleteButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.DeleteButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.DeleteButton.Location = new System.Drawing.Point(340, 81);
			this.DeleteButton.Name = "DeleteButton";
			this.DeleteButton.Size = new System.Drawing.Size(75, 23);
			this.DeleteButton.TabIndex = 2;
			this.DeleteButton.Text = "&Delete";
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			// 
			// EditButton
			// 
			this.EditButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.EditButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.EditButton.Location = new System.Drawing.Point(340, 48);
			this.EditButton.Name = "EditButton";
			this.EditButton.Size = new System.Drawing.Size(75, 23);
			this.EditButton.TabIndex = 3;
			this.EditButton.Text = "&Edit City";
			this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
			// 
			// btnOK
			// 
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnOK.DialogResult = DialogResult.Cancel;
			this.btnOK.Location = new System.Drawing.Point(340, 210);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.ExitButton_Click);
			// 
			// AddButton
			// 
			this.AddButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.AddButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.AddButton.Location = new System.Drawing.Point(340, 15);
			this.AddButton.Name = "AddButton";
			this.AddButton.Size = new System.Drawing.Size(75, 23);
			this.AddButton.TabIndex = 5;
			this.AddButton.Text = "&Add City";
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			// 
			// btnNewClock
			// 
			this.btnNewClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnNewClock.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnNewClock.Location = new System.Drawing.Point(340, 114);
			this.btnNewClock.Name = "btnNewClock";
			this.btnNewClock.Size = new System.Drawing.Size(75, 23);
			this.btnNewClock.TabIndex = 8;
			this.btnNewClock.Text = "&New Clock";
			this.btnNewClock.Click += new System.EventHandler(this.btnNewClock_Click);
			// 
			// lbCityInfo
			// 
			this.lbCityInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbCityInfo.Name = "lbCityInfo";
			this.lbCityInfo.Text = "City and Time Zone Information";
			this.lbCityInfo.Font = new System.Drawing.Font("Microsoft Sans Serif"
			                                               , 9.75F, FontStyle.Bold, GraphicsUnit.Point, byte.MinValue);
			this.lbCityInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.lbCityInfo.Location = new System.Drawing.Point(12, 372);
			this.lbCityInfo.Size = new System.Drawing.Size(406, 128);
			this.lbCityInfo.TabIndex = 9;
			// 
			// txtSearch
			// 
			this.txtSearch.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.txtSearch.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.txtSearch.Location = new System.Drawing.Point(56, 12);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(266, 20);
			this.txtSearch.TabIndex = 10;
			this.txtSearch.TextChanged += new EventHandler(txtSearch_TextChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 13);
			this.label1.TabIndex = 11;
			this.label1.Text = "Search";
			// 
			// btnCancel
			// 
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Anchor = AnchorStyles.Top |  AnchorStyles.Right;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(340, 239);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 12;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.VisibleChanged += new EventHandler(btnCancel_VisibleChanged);
			this.btnCancel.Click += new EventHandler(btnCancel_Click);
			// 
			// CityForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(427, 531);
			this.CancelButton = btnCancel;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtSearch);
			this.Controls.Add(this.btnNewClock);
			this.Controls.Add(this.AddButton);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.EditButton);
			this.Controls.Add(this.DeleteButton);
			this.Controls.Add(this.lstCities);
			this.Controls.Add(this.lbCityInfo);
			this.ControlBox = false;
			this.Name = "CityForm";
			this.MinimumSize = new Size(443, 547);
			this.StartPosition = FormStartPosition.Manual;
			this.ShowInTaskbar = false;
			this.Text = "Select Cities";
			this.VisibleChanged += new EventHandler(CityForm_VisibleChanged);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		
		#endregion

		/// <summary>
		/// Order matters: GetCities looks cities up in Zones and ZoneKeys and reads the custom
		/// lists, so those must be filled first, and the name lookup and autocomplete are built
		/// from the finished Cities.
		/// </summary>
		private void ReadData() {

			// these need to be first
			GetTimeZoneData();
			edit = new EditCity();

			CitySettings settings = new CitySettings();
			Savior.Read(settings, CityNode);

			Savior.SetLocation(this, settings.Location);
			Savior.SetSize(this, settings.Size);

			Savior.SetLocation(edit, settings.EditLocation);
			Savior.SetSize(edit, settings.EditSize);

			CustomCityNames = new List<string>();
			CustomTimeZones= new List<string>();
			CustomCityNames.AddRange(settings.CityNames);
			CustomTimeZones.AddRange(settings.TimeZones);

			GetCities();

			RebuildCityNamesDictionary();
			RebuildSearchIndex(txtSearch);
			txtSearch.AutoCompleteSource = AutoCompleteSource.CustomSource;
		}

		/// <summary>
		/// Adds every city name, duplicates included, so the text box can suggest any name in the
		/// list.
		/// </summary>
		void RebuildSearchIndex(TextBox search) {
			AutoCompleteStringCollection col = search.AutoCompleteCustomSource;
			col.Clear();
			for (int i = 0; i < Cities.Count; i++) {
				City city = (City)Cities[i];
				col.Add(city.Name);
			}
		}

		/// <summary>
		/// Only the first city with a given lower-case name gets an entry, so searching for a
		/// duplicated name selects the earliest row.
		/// </summary>
		void RebuildCityNamesDictionary() {
			CityNames = new Dictionary<string, int>();
			for (int i = 0; i < Cities.Count; i++) {
				City city = (City)Cities[i];
				try {
					if (!CityNames.ContainsKey(city.Name.ToLower())) {
						CityNames.Add(city.Name.ToLower(), i);
                   }
               }
               catch (Exception ex) {
                  MessageBox.Show(ex.Message);
               }
			}
		}

		/// <summary>
		/// Saves only custom cities, each with its zone display string; on the next start GetCities
		/// maps that string back to a zone through ZoneKeys.
		/// </summary>
		public void SaveData() {
			CitySettings settings = new CitySettings();
			settings.Location = this.Location;
			settings.EditLocation = edit.Location;
			settings.Size = this.Size;
			settings.EditSize = edit.Size;

			CustomCityNames = new List<string>();
			CustomTimeZones = new List<string>();

			foreach (City city in Cities) {
				if (city.Custom) {
					CustomCityNames.Add(city.Name);
					CustomTimeZones.Add(city.TimeZone.Display);
				}
			}

			settings.CityNames = CustomCityNames.ToArray();
			settings.TimeZones = CustomTimeZones.ToArray();

			Savior.Save(settings, CityNode);
		}

		/// <summary>
		/// Rereads the local zone into Zones slot 0, points the Local city at it, then redraws all
		/// three lists. This relies on Cities[0] being the Local city.
		/// </summary>
		public void UpdateLocalCity(){
			TZ Local = this.GetLocalZone();
			this.Zones.SetValue(Local, 0);
			((City)this.Cities[0]).TimeZone = (TZ)Zones.GetValue(0);
			RefreshCities(this.lstCities);
			RefreshCities(main.TimeConverter.lstFirst);
			RefreshCities(main.TimeConverter.lstSecond);
		}

		/// <summary>
		/// If anything in the custom loop throws, the remaining custom cities are skipped, but the
		/// system cities from ParseCities are still added.
		/// </summary>
		private void GetCities(){
			this.Cities = new ArrayList();
			City city = new City();
			city.Name = "Local";
			city.Custom = false;
			city.TimeZone = (TZ) Zones.GetValue(0);
			this.Cities.Add(city);

			try{
				// Creates the settings node under the current user if it is missing.
				RegistryKey NewKey = Registry.CurrentUser.CreateSubKey(CityNode);
				NewKey.GetSubKeyNames();
				NewKey.Close();

				for(int i=0;i< this.CustomCityNames.Count; i++){
					// CustomTimeZones string items
					string n =CustomTimeZones[i];
					string m = CustomCityNames[i];
					   city = new City();
					   city.Name = m;
					// try to find n in the table of possible keys
						ParseTimeZone.Match(n);
						string longKey, shortKey;

						string foundKey = "";

						// For "(GMT-05:00) Eastern Time" the long key is "-05:00 Eastern" and the
						// short key is "-05:00". Falling back to the short key picks the first
						// sorted zone with that offset, which may be a different zone.
						longKey = GetLongKey(n);
						shortKey = GetShortKey(n);

						if(ZoneKeys.Contains(longKey))
							foundKey = longKey;
						else if(ZoneKeys.Contains(shortKey))
							foundKey = shortKey;

					if(foundKey != ""){
						int TZKey =(int)ZoneKeys[foundKey];
						city.TimeZone = (TZ)Zones.GetValue(TZKey);
					
						Cities.Add(city);
					}
					else if(n == "Local System Time") {
						// The local zone's display is never a key in ZoneKeys; it is slot 0.
						city.TimeZone = (TZ)Zones.GetValue(0);
						Cities.Add(city);
					}
					else {
						// The city is dropped from Cities here, so the next SaveData does not
						// write it.
						MessageBox.Show("The time zone for "+m+" was not found"
						                , "TimeTraveler Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
					}
				}

			}
			catch  {
				MessageBox.Show("Could not find the list of cities."
				                , "TimeTraveler Error"
				                , MessageBoxButtons.OK
				                , MessageBoxIcon.Error);
			}	

			ParseCities();
			RefreshCities(lstCities);
		}

		/// <summary>
		/// Builds keys in the same way as GetTimeZoneData, so lookups match. "(UTC) Dublin" gives "
		/// Dublin" with a leading space, and a string that does not match, such as "Local System
		/// Time", is returned unchanged.
		/// </summary>
		public static string GetLongKey(string ZoneName) {
			Match key = ParseTimeZone.Match(ZoneName);
			if(key.Success)
				return key.Groups["Offset"].Value + " " + key.Groups["Place"].Value;
			else
				return ZoneName;
		}
		/// <summary>
		/// Creates a shortened key
		/// - the offset of a display name such as (GMT-05:00) New York, or UTC when it has none
		/// - a name that does not match is its own key
		/// </summary>
		private string GetShortKey(string ZoneName){
			string key;

			Match m = ParseTimeZone.Match(ZoneName);
			if(m.Success){
					key = m.Groups["Offset"].Value;
					if(key == "")
						key = "UTC";
			} 
			else {
				key = ZoneName;
			}
			return key;
		}

		/// <summary>
		/// Splits the text after the first ')' of each zone's display on commas and semicolons into
		/// non-custom cities. For "(UTC) Dublin, Edinburgh, London", n is 5 and the pieces are
		/// "Dublin", "Edinburgh" and "London". The last piece has no separator and ends the loop. A
		/// trailing separator leaves an empty remainder, which also ends it. A display with at most
		/// one character after ')' yields no cities.
		/// </summary>
		private void ParseCities(){
			string name;
			char[] trimarray = new char[]{' '};
			char[] commaarray = new char[]{',', ';'};
			string temp;
			int n;
			City city;
			foreach(TZ zone in Zones){
				temp = zone.Display;
				if (temp != "Local System Time") {
					n = temp.IndexOf(')');
					if(n + 2 < temp.Length) {
						while (true) {
							temp = temp.Substring(n + 1);
							temp = temp.TrimStart(trimarray);
							if (temp.Length == 0)
								break;
							n = temp.IndexOfAny(commaarray);
							if (n == -1) {
								name = temp;
								city = new City(name, zone, false);
								this.Cities.Add(city);
								break;
							}
							name = temp.Substring(0, n);
							city = new City(name, zone, false);
							this.Cities.Add(city);
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads the machine's current zone from the registry into a TZ whose Display is "Local
		/// System Time"; other methods use that text to recognise the local zone. On any failure it
		/// shows the error and returns null.
		/// </summary>
		public TZ GetLocalZone(){
			try{
				RegistryKey ZoneKey = Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Control\TimeZoneInformation");

				// first build the daylight zone components
				byte[] b = (byte[])ZoneKey.GetValue("DaylightStart");
				MemoryStream ms = new MemoryStream();
				ms.Write(b, 0, b.Length);
				ms.Position = 0;
				BinaryReader br = new BinaryReader(ms);
				TZ TempZone= new TZ();

				#region Vistas
				// DaylightStart is a SYSTEMTIME: year, month, day of week, week, hour, minute,
				// second, millisecond. Keep both branches in step with the StandardStart reads below.
				if(Environment.OSVersion.Platform == PlatformID.Win32NT)
				{
				TempZone.DltYear = br.ReadUInt16();
				TempZone.DltMonth = br.ReadUInt16();
				TempZone.DltDayOfWeek = br.ReadUInt16();
				TempZone.DltWeek = br.ReadUInt16();
				TempZone.DltHour = br.ReadUInt16();
				TempZone.DltMinute = br.ReadUInt16();
				TempZone.DltSecond = br.ReadUInt16();
				TempZone.DltMillisecond = br.ReadUInt16();
			}
			else
				{
				TempZone.DltYear = br.ReadUInt16();
				TempZone.DltMonth = br.ReadUInt16();
				TempZone.DltDayOfWeek = br.ReadUInt16();
				TempZone.DltWeek = br.ReadUInt16();
				TempZone.DltHour = br.ReadUInt16();
				TempZone.DltMinute = br.ReadUInt16();

				TempZone.DltSecond = br.ReadUInt16();
				TempZone.DltMillisecond = br.ReadUInt16();
			}
               #endregion
				// then the Standard Zone
				b = (byte[])ZoneKey.GetValue("StandardStart");
				// Reuses the stream by rewinding it before writing StandardStart and again before
				// reading, so the reads start at the new bytes.
				ms.Position = 0;
				ms.Write(b, 0 ,b.Length);
				ms.Position = 0;
				br = new BinaryReader(ms);

				#region Vistas
				if(Environment.OSVersion.Platform == PlatformID.Win32NT)
				{
				TempZone.StdYear = br.ReadUInt16();
				TempZone.StdMonth = br.ReadUInt16();
				TempZone.StdDayOfWeek = br.ReadUInt16();
				TempZone.StdWeek = br.ReadUInt16();
				TempZone.StdHour = br.ReadUInt16();
				TempZone.StdMinute = br.ReadUInt16();
				TempZone.StdSecond = br.ReadUInt16();
				TempZone.StdMillisecond = br.ReadUInt16();
			}
			else{
				TempZone.StdYear = br.ReadUInt16();
				TempZone.StdMonth = br.ReadUInt16();
				TempZone.StdDayOfWeek = br.ReadUInt16();
				TempZone.StdWeek = br.ReadUInt16();
				TempZone.StdHour = br.ReadUInt16();
				TempZone.StdMinute = br.ReadUInt16();

				TempZone.StdSecond = br.ReadUInt16();
				TempZone.StdMillisecond = br.ReadUInt16();
			}
				#endregion

                // Get the remainder of the items
				if(Environment.OSVersion.Platform == PlatformID.Win32NT){
					// On NT the three bias values are read as integers; the other branch decodes
					// them from 4-byte little-endian buffers.
					TempZone.Bias = (int)ZoneKey.GetValue("Bias");
					TempZone.StandardBias = (int)ZoneKey.GetValue("StandardBias");
					TempZone.DaylightBias = (int)ZoneKey.GetValue("DaylightBias");
				}
				else {
					// if the native platform is win9x, then the bias values are
					// stored as 4-byte buffers
					b = (byte[])ZoneKey.GetValue("Bias");
					TempZone.Bias = BitConverter.ToInt32(b, 0);
					b = (byte[])ZoneKey.GetValue("StandardBias");
					TempZone.StandardBias = BitConverter.ToInt32(b, 0);
					b = (byte[])ZoneKey.GetValue("DaylightBias");
					TempZone.DaylightBias = BitConverter.ToInt32(b, 0);
				}
				TempZone.Display = "Local System Time";
				TempZone.DaylightName = (string)ZoneKey.GetValue("DaylightName");
				TempZone.StandardName = (string)ZoneKey.GetValue("StandardName");
				// Names that refer to a resource in tzres.dll rather than holding readable text
				// are replaced with fixed labels.
				if(TempZone.DaylightName.Contains("tzres.dll"))
					TempZone.DaylightName = "Local System Daylight Time";
				if(TempZone.StandardName.Contains("tzres.dll"))
					TempZone.StandardName= "Local System Standard Time";
				ZoneKey.Close();

				return TempZone;

			}
			catch(Exception e){
				MessageBox.Show("Unable to obtain time zone information"+e.Message+"\n" + e.ToString() 
				                , "TimeTraveler Error"
				   , MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
		}

		/// <summary>
		/// Fills Zones from the registry zone table, with one extra slot for the local zone, then
		/// sorts it and builds ZoneKeys. A failure anywhere shows one message, leaving Zones and
		/// ZoneKeys as far as they got.
		/// </summary>
		private void GetTimeZoneData(){
			try {
				RegistryKey TimeZones;
				if(System.Environment.OSVersion.Platform == PlatformID.Win32NT) {
					TimeZones = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Time Zones");
				} else {
					TimeZones = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Time Zones");
				}
				string[] zones = TimeZones.GetSubKeyNames();

				this.Zones = Array.CreateInstance(typeof(TZ), zones.Length + 1);
				TZ Temp;
				
				Temp = this.GetLocalZone();

				this.Zones.SetValue(Temp, 0);

				int i = 1;
				foreach(string Zone in zones) {
					RegistryKey ZoneKey = TimeZones.OpenSubKey(Zone);
					// The TZI value holds three 32-bit biases followed by the standard-date and
					// daylight-date SYSTEMTIME blocks, read here in that order.
					byte[] b = (byte[])ZoneKey.GetValue("TZI");
					
					MemoryStream ms = new MemoryStream();
					ms.Write(b, 0, b.Length);
					ms.Position = 0;
					BinaryReader br = new BinaryReader(ms);
					Temp = new TZ();
					Temp.Bias = br.ReadInt32();
					Temp.StandardBias = br.ReadInt32();
					Temp.DaylightBias = br.ReadInt32();
					Temp.StdYear = br.ReadUInt16();
					Temp.StdMonth = br.ReadUInt16();
					Temp.StdDayOfWeek = br.ReadUInt16();
					Temp.StdWeek = br.ReadUInt16();
					Temp.StdHour = br.ReadUInt16();
					Temp.StdMinute = br.ReadUInt16();
					Temp.StdSecond = br.ReadUInt16();
					Temp.StdMillisecond = br.ReadUInt16();
					Temp.DltYear = br.ReadUInt16();
					Temp.DltMonth = br.ReadUInt16();
					Temp.DltDayOfWeek = br.ReadUInt16();
					Temp.DltWeek = br.ReadUInt16();
					Temp.DltHour = br.ReadUInt16();
					Temp.DltMinute = br.ReadUInt16();
					Temp.DltSecond = br.ReadUInt16();
					Temp.DltMillisecond = br.ReadUInt16();
					Temp.StandardName = (string)ZoneKey.GetValue("Std");
					Temp.Display = (string)ZoneKey.GetValue("Display");
					Temp.DaylightName = (string)ZoneKey.GetValue("Dlt");
					this.Zones.SetValue(Temp, i);
					ZoneKey.Close();
					i ++;
				}
				TimeZones.Close();

				// SORT the Zones array
				System.Array Biases = Array.CreateInstance(typeof(int), this.Zones.Length);
				
				// Gives the local zone a sort key below the real biases, so it lands at index 0 as
				// long as every registry bias is greater than -6000.
				Biases.SetValue(-6000, 0);
				for (i = 1; i < Zones.Length; i++) {
					TZ Z = (TZ)Zones.GetValue(i);
					Biases.SetValue(Z.Bias, i);
				}
				// Sorts Zones in step with the keys in Biases.
				Array.Sort(Biases, Zones);
				i = 0;

				// Keys are built after sorting, so each stored i is a position in the sorted
				// Zones. The local zone's display does not match the pattern, so it gets no key.
				foreach(TZ Zone in Zones) {
					#region Time Zone Keys
					Match m;
					m = ParseTimeZone.Match(Zone.Display);
					if (m.Success) {
						string strkey = m.Groups["Offset"].Value + " " + m.Groups["Place"].Value;
						string strkey2 = m.Groups["Offset"].Value;
						if (strkey2 == "")
							strkey2 = "UTC";
						if (!ZoneKeys.ContainsKey(strkey))
							ZoneKeys.Add(strkey, i);
						if (!ZoneKeys.ContainsKey(strkey2))
							ZoneKeys.Add(strkey2, i);
					}
					#endregion

					ListViewItem Item = new ListViewItem(Zone.StandardName,0);

					Item.SubItems.Add(Zone.Display);
					Item.SubItems.Add(Zone.DaylightName);
					Item.SubItems.Add(Zone.Bias.ToString());
					Item.SubItems.Add(Zone.StandardBias.ToString());
					Item.SubItems.Add(Zone.DaylightBias.ToString());
					Item.SubItems.Add(Zone.StdMonth.ToString());
					Item.SubItems.Add(Zone.StdDayOfWeek.ToString());
					Item.SubItems.Add(Zone.StdWeek.ToString());
					Item.SubItems.Add(Zone.StdHour.ToString());
					Item.SubItems.Add(Zone.StdMinute.ToString());
					Item.SubItems.Add(Zone.DltMonth.ToString());
					Item.SubItems.Add(Zone.DltDayOfWeek.ToString());
					Item.SubItems.Add(Zone.DltWeek.ToString());
					Item.SubItems.Add(Zone.DltHour.ToString());
					Item.SubItems.Add(Zone.DltMinute.ToString());
					i++;
				}
			} catch {
				MessageBox.Show("Unable to obtain time zone information"
				                , "TimeTraveler Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

      /// <summary>
      /// Rebuilds the list in Cities order so row i is Cities[i], grouping rows only in lists that
      /// have exactly two groups. It then selects the first row (Local), which needs Cities to hold
      /// at least that entry.
      /// </summary>
      public void RefreshCities(ListView lst)  {
			lst.Items.Clear();
			foreach(City city in Cities) {
				ListViewItem Item = new ListViewItem(city.Name,0);
            Item.SubItems.Add(city.TimeZone.Display);
					 if (lst.Groups.Count == 2) {
						 if (city.Custom)
							 Item.Group = lst.Groups[0];
						 else
							 Item.Group = lst.Groups[1];
					 }
					lst.Items.Add(Item);
				}
			lst.Items[0].Selected = true;
        }

		public City GetCity(int Index) {
			return (City) Cities[Index];
		}

		/// <summary>
		/// Exact, case-sensitive match; returns the first matching city, or null if none matches.
		/// </summary>
		public City FindCity(string name) {
			foreach(City city in Cities) {
				if(city.Name == name) {
					return city;
				}
			}
			return null;
		}

		/// <summary>
		/// Selects and focuses the matching row, relying on row index equal to Cities index;
		/// returns -1 if there is no match.
		/// </summary>
		public int SelectCity(string name) {
			for(int i=0; i<Cities.Count; i++) {
				City city = (City)Cities[i];
				if(city.Name == name) {
					this.lstCities.Items[i].Selected = true;
					lstCities.Items[i].Focused = true;
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Hides instead of closing, so the form and its state can be shown again; unlike Cancel,
		/// it keeps the current selection.
		/// </summary>
		private void ExitButton_Click(object sender, System.EventArgs e) {
			Hide();
		}

		/// <summary>
		/// With nothing selected it falls back to Local at index 0, which is not custom, so it
		/// returns without opening the dialog.
		/// </summary>
		private void EditButton_Click(object sender, System.EventArgs e){

			int CityIndex;

			if(lstCities.SelectedIndices.Count == 0) {
				CityIndex = 0;
				lstCities.Items[0].Selected = true;
			} else {
				CityIndex = lstCities.SelectedIndices[0];
			}

			City city = (City)(Cities[CityIndex]);
			if(!city.Custom) return;

			string Zone = GetLongKey(city.TimeZone.Display);

			int ZoneIndex = 0;
			// A city whose key is not in ZoneKeys starts the dialog on index 0, the local zone.
			if(ZoneKeys.Contains(Zone)) ZoneIndex = (int)ZoneKeys[Zone];

			ListBox zones = edit.lstZones;

			zones.Items.Clear();
			foreach(TZ zone in Zones){
				zones.Items.Add(zone.Display);
			}
			zones.SelectedIndex = ZoneIndex;

			edit.bxCity.Text = city.Name;
			edit.Text = "Edit the City: " + city.Name;
			if(edit.ShowDialog() == DialogResult.OK){
				city.Name = edit.bxCity.Text;
				// The dialog list was filled in Zones order, so its selected index reads straight
				// back into Zones.
				city.TimeZone = (TZ)Zones.GetValue(zones.SelectedIndex);
				Cities[CityIndex] = city;

				RefreshCities(lstCities);
				RefreshCities(main.TimeConverter.lstFirst);
				RefreshCities(main.TimeConverter.lstSecond);
				RebuildCityNamesDictionary();
				RebuildSearchIndex(txtSearch);
				RebuildSearchIndex(main.TimeConverter.txtSearchFirst);
				RebuildSearchIndex(main.TimeConverter.txtSearchSecond);
			}
		}

		private void DeleteButton_Click(object sender, System.EventArgs e){
			if(lstCities.SelectedIndices.Count < 1) return;
			int CityIndex = this.lstCities.SelectedIndices[0];
			City city = (City)(Cities[CityIndex]);
			if(!city.Custom) {
				MessageBox.Show("This City is known to the system and cannot be deleted\n" +
				                "You may only delete Cities that you have defined"
				                , "TimeTraveler Warning!"
				                , MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			// Removing a row shifts every later index, so every index-based view below is rebuilt.
			Cities.RemoveAt(CityIndex);
			RefreshCities(lstCities);
			RefreshCities(main.TimeConverter.lstFirst);
			RefreshCities(main.TimeConverter.lstSecond);
			RebuildCityNamesDictionary();
			RebuildSearchIndex(txtSearch);
			RebuildSearchIndex(main.TimeConverter.txtSearchFirst);
			RebuildSearchIndex(main.TimeConverter.txtSearchSecond);
		}

		private void AddButton_Click(object sender, System.EventArgs e){
			City city;
			ListBox zones = edit.lstZones;
			int ZoneIndex;


			zones.Items.Clear();
			foreach(TZ zone in Zones){
				zones.Items.Add(zone.Display);
			}

			if(Cities.Count > 0) {
				// the time zone that is selected in the city list
				// (may be the local time zone)
				int CityIndex;
				if(lstCities.SelectedIndices.Count == 0) {
					CityIndex = 0;
					lstCities.Items[0].Selected = true;
				} else {
					CityIndex = lstCities.SelectedIndices[0];
				}
				
				city =(City) Cities[CityIndex];
				// the ZoneKey is a parsed version of the time zone display long version
				string Zone = GetLongKey(city.TimeZone.Display);
				// The local zone's display does not match the pattern, so GetLongKey returns it
				// unchanged and it maps to slot 0.
				if(Zone == "Local System Time") {
					ZoneIndex = 0;
				} else if(!ZoneKeys.ContainsKey(Zone)) {
					StringBuilder sb = new StringBuilder();
					sb.AppendLine("There must be an error in TimeTraveler's code" );
					sb.AppendLine("The time zone: [" + Zone + "] does not exist in the table");
					sb.AppendLine();
					sb.AppendLine(city.ToString());
					sb.AppendLine();
					sb.AppendLine("-- Some Examples --");
					int count = 0;
					foreach(string entry in ZoneKeys.Keys) {
						sb.AppendLine(entry);
						// Appends before the check, so at most eleven keys are listed (counts 0
						// through 10).
						if(count++ == 10) break;
						}
					MessageBox.Show(sb.ToString(),"Time Zone not found");

					ZoneIndex = 0;
				} else {
					ZoneIndex = (int)ZoneKeys[Zone];
				} 
			} else {
				ZoneIndex = 0;
			}
			// a new city record that we'll create after the user finishes 
			// editing it in the dialog box
          city = new City();
          zones.SelectedIndex = ZoneIndex;
          edit.bxCity.Text = "";
          edit.Text = "Add a New City to the List";
        if (edit.ShowDialog() == DialogResult.OK) {
           city.Name = edit.bxCity.Text;
           city.TimeZone = (TZ)Zones.GetValue(zones.SelectedIndex);
           // Inserting at 1 puts the new city right after Local, at the top of the custom rows, so
           // row 1 is selected after the redraw.
           Cities.Insert(1, city);

           RefreshCities(lstCities);
           lstCities.Items[1].Selected = true;
           RefreshCities(main.TimeConverter.lstFirst);
           RefreshCities(main.TimeConverter.lstSecond);
           RebuildCityNamesDictionary();
           RebuildSearchIndex(txtSearch);
           RebuildSearchIndex(main.TimeConverter.txtSearchFirst);
           RebuildSearchIndex(main.TimeConverter.txtSearchSecond);
        }
      }
	
		/// <summary>
		/// Edit and Delete are enabled only for custom cities. The selected city becomes the main
		/// form's current clock city and caption.
		/// </summary>
		private void lstCities_SelectedIndexChanged(object sender, System.EventArgs e){
			if(lstCities.SelectedIndices.Count < 1) return;
			int CityIndex = this.lstCities.SelectedIndices[0];
			City city = (City)(Cities[CityIndex]);
			DeleteButton.Enabled = city.Custom;
			EditButton.Enabled = city.Custom;
			lbCityInfo.Text = city.ToString();
			this.main.CurrentClock.city = city;
			main.CurrentClock.Caption = city.Name;
			main.DisplayCaption = city.Name;
			main.CurrentClock.SetSize();
         main.SetCityLabel(city.Name);
		}

		/// <summary>
		/// Opens an extra clock for the selected city and hands it to the main form.
		/// </summary>
		private void btnNewClock_Click(object sender, System.EventArgs e) {
			if(lstCities.SelectedIndices.Count < 1) return;
			int CityIndex = lstCities.SelectedIndices[0];
			City city = (City)(Cities[CityIndex]);
			Clock dock = new Clock(main);
			dock.ReadData("0");
			dock.Visible = true;

			dock.city = city;
			dock.Caption  = city.Name;
			main.AddClock (dock);
			main.SelectClock (main.CurrentClock);
		}

		/// <summary>
		/// Acts only when the whole text equals a city name, ignoring case; for example "london"
		/// selects London, while "lon" does nothing. The stored Cities index doubles as the row
		/// index.
		/// </summary>
		private void txtSearch_TextChanged(object sender, EventArgs e) {
			string searchString = txtSearch.Text.ToLower();
			if(CityNames.ContainsKey(searchString)) {
				int cityIndex = CityNames[searchString];
				lstCities.Items[cityIndex].Selected = true;
				lstCities.EnsureVisible(cityIndex);
			}
		}

		/// <summary>
		/// This button's visibility follows the form's, so this captures the row and caption each
		/// time the form is shown.
		/// </summary>
		void btnCancel_VisibleChanged(object sender, EventArgs e) {
			if(this.Visible == true && lstCities.SelectedIndices.Count > 0) {
				SaveSelectedIndex = lstCities.SelectedIndices[0];
				SaveDisplayCaption = main.DisplayCaption;
			}
		}
		void btnCancel_Click(object sender, EventArgs e) {
			Cancel();
		}

		/// <summary>
		/// Checks the saved index against the current row count, since a delete may have shortened
		/// the list. Reselecting raises the selection handler, which sets the caption to the city
		/// name, so the saved caption must be written after it.
		/// </summary>
		void Cancel() {
			if(SaveSelectedIndex >= 0 && lstCities.Items.Count > SaveSelectedIndex) {
				lstCities.Items[SaveSelectedIndex].Selected = true;
				main.DisplayCaption = SaveDisplayCaption;
				main.CurrentClock.Caption = SaveDisplayCaption;
			}
			Hide();
		}

		/// <summary>
		/// Clears the search text each time the form is shown or hidden.
		/// </summary>
		void CityForm_VisibleChanged(object sender, EventArgs e) {
			txtSearch.Text = "";
		}

		/// <summary>
		/// Like OK, a double-click hides the form and keeps the chosen city.
		/// </summary>
		void lstCities_DoubleClick(object sender, EventArgs e) {
			Hide();
		}
	}

}
