/*
 * Lets the user choose the background, time-text and date-text colors of the main form's current
 * clock. BuildForm fills the window with a grid of buttons for the non-system known colors, sorted
 * by a weighted hue, brightness and saturation key. It also puts the system color names into an
 * owner-drawn list. Picks from the grid, the list or the More Colors dialog update one of the
 * three public color fields, chosen by the radio buttons. SetChipAndClockColors then refreshes the
 * preview labels and pushes the colors to Main.CurrentClock. Showing the form snapshots the
 * clock's colors, and hiding it with DialogResult Cancel restores them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TimeTraveler
{
	public class ColorPicker : Form
   {
		private Button[] ColorButtons;
		private Label ColorChip;
		private System.ComponentModel.IContainer components;
		private Label SampleName;
		private Label SampleChip;
		private ListBox SystemColorList;
		private Label label1;
		private GroupBox groupBox1;
		private RadioButton rdTimeColor;
		private RadioButton rdBackColor;
      public Color TheBackColor;
      public Color TheTimeColor;
      public Color TheDateColor;
      /// <summary>
      /// Word-boundary set searched by InsertSpaces.
      /// </summary>
      private char[] Capitals = { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O',
                              'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z' };
		/// <summary>
		/// Set when a background color is picked and cleared by SetChipAndClockColors; while true,
		/// SetClockColors turns off the clock's transparency.
		/// </summary>
		public bool BackgroundChanged;
		private MainForm Main;
		private RadioButton rdDateColor;
		private Label TheDateLabel;
		private ToolTip Tip1;
		private Button btnOK;
		private Button btnCancel;
		private Label lbBackChip;
		private Label lbDateChip;
		private Label lbTimeChip;
      private ColorDialog colorDialog;
      private Button btnMore;
      /// <summary>
      /// Snapshot of the clock's colors taken each time the form becomes visible; RestoreColors
      /// copies them back on Cancel.
      /// </summary>
      private Color SaveBackColor;
      private Color SaveTimeColor;
      private Color SaveDateColor;

      public ColorPicker(MainForm main)
      {
			// Must run before BuildForm, which uses Tip1, SystemColorList and the preview labels
			// created here.
			InitializeComponent();
         Main = main;
         BuildForm();
      }

      protected override void Dispose( bool disposing )
      {
         if ( disposing && components != null )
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorPicker));
			this.ColorChip = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SampleName = new System.Windows.Forms.Label();
			this.SampleChip = new System.Windows.Forms.Label();
			this.SystemColorList = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lbBackChip = new System.Windows.Forms.Label();
			this.lbDateChip = new System.Windows.Forms.Label();
			this.lbTimeChip = new System.Windows.Forms.Label();
			this.rdDateColor = new System.Windows.Forms.RadioButton();
			this.rdBackColor = new System.Windows.Forms.RadioButton();
			this.rdTimeColor = new System.Windows.Forms.RadioButton();
			this.TheDateLabel = new System.Windows.Forms.Label();
			this.Tip1 = new System.Windows.Forms.ToolTip(this.components);
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnMore = new System.Windows.Forms.Button();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ColorChip
			// 
			this.ColorChip.BackColor = System.Drawing.Color.Blue;
			this.ColorChip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.ColorChip.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ColorChip.ForeColor = System.Drawing.Color.White;
			this.ColorChip.Location = new System.Drawing.Point(298, 286);
			this.ColorChip.Name = "ColorChip";
			this.ColorChip.Size = new System.Drawing.Size(146, 68);
			this.ColorChip.TabIndex = 0;
			this.ColorChip.Text = "12:34:56";
			this.ColorChip.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnOK.Location = new System.Drawing.Point(291, 366);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "&OK";
			this.Tip1.SetToolTip(this.btnOK, "Cancel Color Changes");
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// SampleName
			// 
			this.SampleName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SampleName.Location = new System.Drawing.Point(217, 240);
			this.SampleName.Name = "SampleName";
			this.SampleName.Size = new System.Drawing.Size(219, 30);
			this.SampleName.TabIndex = 3;
			this.SampleName.Text = "DarkCyan";
			this.SampleName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SampleChip
			// 
			this.SampleChip.BackColor = System.Drawing.Color.Blue;
			this.SampleChip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.SampleChip.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.SampleChip.Location = new System.Drawing.Point(178, 239);
			this.SampleChip.Name = "SampleChip";
			this.SampleChip.Size = new System.Drawing.Size(30, 30);
			this.SampleChip.TabIndex = 4;
			// 
			// SystemColorList
			// 
			this.SystemColorList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.SystemColorList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SystemColorList.Location = new System.Drawing.Point(9, 232);
			this.SystemColorList.Name = "SystemColorList";
			this.SystemColorList.Size = new System.Drawing.Size(148, 160);
			this.SystemColorList.TabIndex = 5;
			this.SystemColorList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.SystemColorList_DrawItem);
			this.SystemColorList.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.SystemColorList_MeasureItem);
			this.SystemColorList.SelectedIndexChanged += new System.EventHandler(this.SystemColorList_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(9, 206);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(146, 23);
			this.label1.TabIndex = 6;
			this.label1.Text = "System Colors";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Tip1.SetToolTip(this.label1, "The system\'s color scheme defines these color names");
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lbBackChip);
			this.groupBox1.Controls.Add(this.lbDateChip);
			this.groupBox1.Controls.Add(this.lbTimeChip);
			this.groupBox1.Controls.Add(this.rdDateColor);
			this.groupBox1.Controls.Add(this.rdBackColor);
			this.groupBox1.Controls.Add(this.rdTimeColor);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(163, 280);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(122, 106);
			this.groupBox1.TabIndex = 7;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Set Color";
			this.Tip1.SetToolTip(this.groupBox1, "Select Item for Which to Change the Color");
			// 
			// lbBackChip
			// 
			this.lbBackChip.BackColor = System.Drawing.Color.Blue;
			this.lbBackChip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbBackChip.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbBackChip.Location = new System.Drawing.Point(100, 78);
			this.lbBackChip.Name = "lbBackChip";
			this.lbBackChip.Size = new System.Drawing.Size(14, 13);
			this.lbBackChip.TabIndex = 13;
			// 
			// lbDateChip
			// 
			this.lbDateChip.BackColor = System.Drawing.Color.Blue;
			this.lbDateChip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbDateChip.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbDateChip.Location = new System.Drawing.Point(100, 52);
			this.lbDateChip.Name = "lbDateChip";
			this.lbDateChip.Size = new System.Drawing.Size(14, 13);
			this.lbDateChip.TabIndex = 12;
			// 
			// lbTimeChip
			// 
			this.lbTimeChip.BackColor = System.Drawing.Color.Blue;
			this.lbTimeChip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbTimeChip.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbTimeChip.Location = new System.Drawing.Point(100, 26);
			this.lbTimeChip.Name = "lbTimeChip";
			this.lbTimeChip.Size = new System.Drawing.Size(14, 13);
			this.lbTimeChip.TabIndex = 11;
			// 
			// rdDateColor
			// 
			this.rdDateColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rdDateColor.Location = new System.Drawing.Point(6, 48);
			this.rdDateColor.Name = "rdDateColor";
			this.rdDateColor.Size = new System.Drawing.Size(92, 24);
			this.rdDateColor.TabIndex = 2;
			this.rdDateColor.Text = "Date";
			this.rdDateColor.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
			// 
			// rdBackColor
			// 
			this.rdBackColor.Checked = true;
			this.rdBackColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rdBackColor.Location = new System.Drawing.Point(6, 74);
			this.rdBackColor.Name = "rdBackColor";
			this.rdBackColor.Size = new System.Drawing.Size(91, 24);
			this.rdBackColor.TabIndex = 1;
			this.rdBackColor.TabStop = true;
			this.rdBackColor.Text = "Background";
			this.rdBackColor.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
			// 
			// rdTimeColor
			// 
			this.rdTimeColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rdTimeColor.Location = new System.Drawing.Point(6, 22);
			this.rdTimeColor.Name = "rdTimeColor";
			this.rdTimeColor.Size = new System.Drawing.Size(92, 24);
			this.rdTimeColor.TabIndex = 0;
			this.rdTimeColor.Text = "Time";
			this.rdTimeColor.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
			// 
			// TheDateLabel
			// 
			this.TheDateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TheDateLabel.Location = new System.Drawing.Point(307, 324);
			this.TheDateLabel.Name = "TheDateLabel";
			this.TheDateLabel.Size = new System.Drawing.Size(129, 20);
			this.TheDateLabel.TabIndex = 9;
			this.TheDateLabel.Text = "February 27, 2002";
			this.TheDateLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// Tip1
			// 
			this.Tip1.AutomaticDelay = 100;
			this.Tip1.AutoPopDelay = 10000;
			this.Tip1.InitialDelay = 100;
			this.Tip1.ReshowDelay = 20;
			this.Tip1.ShowAlways = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCancel.Location = new System.Drawing.Point(372, 366);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "&Cancel";
			this.Tip1.SetToolTip(this.btnCancel, "Select A Color");
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnMore
			// 
			this.btnMore.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnMore.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnMore.Location = new System.Drawing.Point(161, 206);
			this.btnMore.Name = "btnMore";
			this.btnMore.Size = new System.Drawing.Size(75, 23);
			this.btnMore.TabIndex = 11;
			this.btnMore.Text = "&More Colors";
			this.Tip1.SetToolTip(this.btnMore, "Select A Color");
			this.btnMore.Click += new System.EventHandler(this.btnMore_Click);
			// 
			// colorDialog
			// 
			this.colorDialog.AnyColor = true;
			this.colorDialog.FullOpen = true;
			// 
			// ColorPicker
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(451, 397);
			this.Controls.Add(this.btnMore);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.TheDateLabel);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.SystemColorList);
			this.Controls.Add(this.SampleChip);
			this.Controls.Add(this.SampleName);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.ColorChip);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(400, 400);
			this.Name = "ColorPicker";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Select the Display Colors";
			this.VisibleChanged += new System.EventHandler(this.ColorPicker_VisibleChanged);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

      private void BuildForm()
      {
         ColorChip.BackColor = TheBackColor;
         ColorChip.ForeColor = TheTimeColor;
         TheDateLabel.BackColor = TheBackColor;
         TheDateLabel.ForeColor = TheDateColor;

         
         // Order array by weighted hue, brightness and saturation
         int i;
         Array Kcolors = Enum.GetValues( typeof( KnownColor ) );   
         // Parallel array of sort keys, one per known color, used to reorder Kcolors in step.
         Array sortcolors = Array.CreateInstance( typeof( float ), Kcolors.Length );
         
         // Add weighted hue, brightness and saturation to each array element
         for( i = 0; i < Kcolors.Length; i++ )
         {
            Color color = Color.FromKnownColor((KnownColor)Kcolors.GetValue(i));
            // Amplify hue as human eye is more sensitive, saturation, then brightness
            float number = 4*color.GetHue()+2*color.GetBrightness()+color.GetSaturation();
            // Negated so the ascending Array.Sort below lists the highest keys first.
            sortcolors.SetValue( -number, i );
         }

         // Sort by the weighted value
         Array.Sort( sortcolors, Kcolors );

         // Starts at -1 so the first increment gives index 0.
         int col = -1, row;
         // Sized for every known color; slots past the last grid button stay null, because system
         // colors and Transparent get no button.
         ColorButtons = new Button[ Kcolors.Length ];

         // cycle thru all colors, skip "system" colors and "transparent"
         foreach ( KnownColor kc in Kcolors )
         {
            Color TheColor = Color.FromKnownColor(kc);
            if ( TheColor.IsSystemColor )
               {
               SystemColorList.Items.Add( Color.FromKnownColor( kc ).Name );
               }
            else if ( Color.FromKnownColor( kc ).Name != "Transparent" )
            {
               col++;
               row = col / 8;
               // Eight buttons go down each column; "row" drives x and "column" drives y, so col
               // 10 gives row 1, column 2 and location (28, 52).
               int column = col - 8 * row;
               ColorButtons[ col ] = new Button();
               ColorButtons[ col ].BackColor = Color.FromKnownColor( kc );
               ColorButtons[ col ].Location = new Point( 4 + 24 * row, 4 + 24 * column );
               // The color name is stored as the button name so ColorButton_Click can rebuild the
               // color with Color.FromName.
               ColorButtons[ col ].Name = Color.FromKnownColor( kc ).Name;
               Tip1.SetToolTip( ColorButtons[ col ], InsertSpaces( ( Color.FromKnownColor( kc ) ).Name ) );
               ColorButtons[ col ].Size = new Size( 20, 20 );
               ColorButtons[ col ].TabIndex = col;
               ColorButtons[ col ].Click += new EventHandler( ColorButton_Click );
               this.Controls.AddRange( new Control[] { ColorButtons[ col ] } );
            
            }
         }

      }

      // This event hanlder is called when a color chip is selected
      private void ColorButton_Click(object sender, EventArgs e)
      {
         Button btn = (Button)sender;
         Color TheColor = Color.FromName(btn.Name);
         string TheName = InsertSpaces(btn.Name);
         SampleName.Text = TheName;
         SampleChip.BackColor = TheColor;
         SetTheColor(Color.FromName(btn.Name));
			SetChipAndClockColors();
      }

      // Set one of the three display colors to the selected color
      private void SetTheColor(Color TheColor)
      {
         // Background and time are checked explicitly; any other state sets the date color.
         if (rdBackColor.Checked)
         {
            TheBackColor = TheColor;   
            BackgroundChanged = true;
         }
         else if (rdTimeColor.Checked)
         {
            TheTimeColor = TheColor;
         }
         else
         {
            TheDateColor = TheColor;
         }
      }

      // Determine complement color
      private Color Complement(Color color)
      {
         // Picks black text on bright colors and white on dark ones, so the list item name stays
         // readable.
         if (color.GetBrightness() > .5)
         {
            return Color.Black;
         }
         return Color.White;
      }

      // Add a space to the color name before each capital letter after the first
      private string InsertSpaces(string text)
      {
         if (text.Length <= 1)
         {
            return text;
         }
         // The search starts at index 1, so a leading capital never gets a space.
         int count = 1;
         int location = 0;

         do
         {
            location= text.IndexOfAny(Capitals, count);
            if (location != -1)
            {
               text = text.Insert(location, " ");
            }
            // Skips the inserted space and the capital after it. For "DarkSlateBlue", spaces go in
            // at 4 and 10, giving "Dark Slate Blue".
            count = location + 2;

            if (count >= text.Length)
            {
               return text;
            }
         } while (location != -1);
         return text;
      }


      private void SystemColorList_DrawItem(object sender, DrawItemEventArgs e)
      {
         e.DrawBackground();
			// Items are color-name strings, so the name is also used as the drawn label.
			string TheColor = (string)SystemColorList.Items[e.Index];
			Color color = Color.FromName(TheColor);
			SolidBrush brush = new SolidBrush(color);
			SolidBrush complement = new SolidBrush(Complement(color));


			e.Graphics.FillRectangle(brush, e.Bounds);
			e.Graphics.DrawRectangle( SystemPens.WindowText, e.Bounds );
         e.Graphics.DrawString(TheColor, this.Font, complement, e.Bounds);
			e.DrawFocusRectangle();
			brush.Dispose();
			complement.Dispose();

      }

      private void SystemColorList_MeasureItem(object sender, MeasureItemEventArgs e)
      {
         // Each item is the height of one "X" in the form font plus 6 pixels of padding.
         SizeF size = e.Graphics.MeasureString("X", this.Font);
         size.Height += 6;
         e.ItemHeight = (int)size.Height;
      }

		private void SystemColorList_SelectedIndexChanged(object sender, EventArgs e)
		{
			int Index = SystemColorList.SelectedIndex;
			string TheColor = (string) SystemColorList.Items[ Index ];
			Color color = Color.FromName(TheColor);
         string TheName = InsertSpaces(TheColor);
         SampleName.Text = TheName;
         SampleChip.BackColor = color;
         SetTheColor(color);
			SetChipAndClockColors();

		}

      /// <summary>
      /// Shows the stored color of whichever target is checked in the sample chip. The sender and e
      /// arguments are unused, so VisibleChanged calls this with nulls.
      /// </summary>
      private void Radio_CheckedChanged(object sender, EventArgs e)
      {
         if (rdTimeColor.Checked)
         {
            SampleName.Text = TheTimeColor.Name;
            SampleChip.BackColor = TheTimeColor;
         }
         else if (rdBackColor.Checked)
         {
            SampleName.Text = TheBackColor.Name;
            SampleChip.BackColor = TheBackColor;      
         }
         else if (rdDateColor.Checked)
         {
            SampleName.Text = TheDateColor.Name;
            SampleChip.BackColor = TheDateColor;            
         }
      }

		/// <summary>
		/// The single refresh point after any color change: preview labels first, then the clock.
		/// </summary>
		public void SetChipAndClockColors()
		{
		 ColorChip.BackColor = TheBackColor;
		 ColorChip.ForeColor = TheTimeColor;
		 TheDateLabel.BackColor = TheBackColor;
		 TheDateLabel.ForeColor = TheDateColor;
		 lbBackChip.BackColor = TheBackColor;
		 lbDateChip.BackColor = TheDateColor;
		 lbTimeChip.BackColor = TheTimeColor;
		 SetClockColors();
		 // Cleared after each use, so only a background colour the user picks ends transparency.
		 BackgroundChanged = false;
		}

		private void ColorPicker_VisibleChanged(object sender, EventArgs e)
		{
		 Radio_CheckedChanged( null, null );
		 if ( Visible )
		 {
			// Taken from the clock before SetChipAndClockColors pushes the form's fields, so
			// Cancel can return to the pre-dialog state.
			SaveColors();
			SetChipAndClockColors();
		 }
		 else
		 {
			// Restore clock colors if not OK clicked
			if (this.DialogResult == DialogResult.Cancel)
			{
			 // OK leaves DialogResult as OK, so the clock keeps the new colors.
			 RestoreColors();
			}
		 }                        
		}

		private void RestoreColors()
		{
		 TheBackColor = SaveBackColor;
		 TheTimeColor = SaveTimeColor;
		 TheDateColor = SaveDateColor;
			SetChipAndClockColors();
		}
		private void SaveColors()
		{
		 SaveBackColor = Main.CurrentClock.TheBackColor;
		 SaveTimeColor = Main.CurrentClock.TheTimeColor;
		 SaveDateColor = Main.CurrentClock.TheDateColor;
		}

		private void SetClockColors()
		{
		 // Do not allow background and time text to be the same color
		 if (TheBackColor.ToArgb() == TheTimeColor.ToArgb())
		 {
			// Values are compared as ARGB, so equal colors with different names still match. The
			// return skips all three assignments, so the clock keeps its old colors while this
			// form's fields and previews show the new ones.
			MessageBox.Show("The time text and background\nmay not be the same color!",
			 "Time Traveler Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return;
		 }
		 Main.CurrentClock.TheTimeColor = TheTimeColor;
		 Main.CurrentClock.TheBackColor = TheBackColor;
		 Main.CurrentClock.TheDateColor = TheDateColor;

		 // If background changed to a color, use the color
		 if (BackgroundChanged)
		 {
			// Unchecks the main form's checkbox and clears the clock's own flag, so a chosen
			// background color replaces transparency.
			Main.chkTransparent.Checked = false;
			Main.CurrentClock.Transparent = false;                
		 }

		 // Colors are applied first, then the clock is redrawn.
		 Main.CurrentClock.SetColors();
		 Main.CurrentClock.UpDate();   
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
		 // Hiding raises VisibleChanged, which decides whether to restore colors from
		 // DialogResult.
		 Hide();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
		 Hide();
		}

		private void btnMore_Click(object sender, EventArgs e)
		{
		 Color TheColor;

		 if (rdTimeColor.Checked)
		 {
			TheColor = TheTimeColor;
		 }
		 else if (rdDateColor.Checked)
		 {
			TheColor = TheDateColor;
		 }
		 else
		 {
			TheColor = TheBackColor;
		 }
		 // Seeds the dialog with the checked target's current color.
		 colorDialog.Color = TheColor;

		 if (colorDialog.ShowDialog() == DialogResult.OK)
		 {
			TheColor = colorDialog.Color;
			if (rdTimeColor.Checked)
			{
			 TheTimeColor = TheColor;
			}
			else if (rdDateColor.Checked)
			{
			 TheDateColor = TheColor;
			}
			else
			{
			 TheBackColor = TheColor;
			 // Only a background pick sets the flag, as in SetTheColor.
			 BackgroundChanged = true;
			}
			// Update the clocks using selected color scheme
			SetChipAndClockColors();
			SampleChip.BackColor = TheColor;
			// For a dialog color that matches no known name, Color.Name is a hexadecimal ARGB
			// string.
			SampleName.Text = TheColor.Name;
		 }
		}
	 }
	}
