/*
 * Shows a modal dialog that collects a user name and registration code, has the owning
 * Registration object check them, and closes with OK only when the check passes. The Registration
 * object comes in through the constructor, and its public fields are read and written directly.
 * Register Now first copies the typed values into its UserName and RegistrationCode and then asks
 * it to validate them. On failure the earlier values are put back only when AlreadyRegistered is
 * set, and an error box names the application from TheApp. Register Later closes with Cancel, and
 * the help button opens the help file and topic that Registration holds.
 */
namespace Dalnerix.RegistrationForm
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Resources;

	public class RegCheck : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button GetKeyBtn;
		private System.Windows.Forms.Button RegisterNowBtn;
		private System.Windows.Forms.Button RegisterLaterBtn;
		private System.Windows.Forms.TextBox UserNameTxt;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Public so the owning Registration can replace the instruction text with one that names
		/// the application.
		/// </summary>
		public System.Windows.Forms.Label Instruction;
		private System.Windows.Forms.TextBox RegKeyTxt;

		// We want a form that applies to many applications. This 
		// string is used fill in the name of the application in
		// the message box shown when the registration code is not valid.
		public string TheApp;

		// We need a reference to our class object set in the constructor
		// so we can access its method to determine the validity of the
		// registration code when Register Now is chosen.
		private Registration Reg;
		
		// Required designer variable.
		private System.ComponentModel.Container components = null;

		// This constructor allows the form to build access to our
		// registration class that does all of the work.
		public RegCheck(Registration reg)
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			// RegisterNow_Click and GetKeyBtn_Click dereference Reg, so a null argument would only
			// fail when one of those buttons is clicked.
			Reg = reg;
		}

		// Clean up any resources being used.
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
			ResourceManager resources = new ResourceManager(typeof(RegCheck));
			this.UserNameTxt = new System.Windows.Forms.TextBox();
			this.RegKeyTxt = new System.Windows.Forms.TextBox();
			this.GetKeyBtn = new System.Windows.Forms.Button();
			this.RegisterNowBtn = new System.Windows.Forms.Button();
			this.RegisterLaterBtn = new System.Windows.Forms.Button();
			this.Instruction = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// UserNameTxt
			// 
			this.UserNameTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.UserNameTxt.Location = new System.Drawing.Point(135, 24);
			this.UserNameTxt.Name = "UserNameTxt";
			this.UserNameTxt.Size = new System.Drawing.Size(248, 23);
			this.UserNameTxt.TabIndex = 0;
			this.UserNameTxt.Text = "Enter exactly, case sensitive";
			// 
			// RegKeyTxt
			// 
			this.RegKeyTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.RegKeyTxt.Location = new System.Drawing.Point(135, 60);
			this.RegKeyTxt.Name = "RegKeyTxt";
			this.RegKeyTxt.Size = new System.Drawing.Size(248, 23);
			this.RegKeyTxt.TabIndex = 1;
			this.RegKeyTxt.Text = "";
			// 
			// GetKeyBtn
			// 
			this.GetKeyBtn.Location = new System.Drawing.Point(156, 64);
			this.GetKeyBtn.Name = "GetKeyBtn";
			this.GetKeyBtn.Size = new System.Drawing.Size(114, 23);
			this.GetKeyBtn.TabIndex = 7;
			this.GetKeyBtn.Text = "&How to Register?";
			this.GetKeyBtn.Click += new System.EventHandler(this.GetKeyBtn_Click);
			// 
			// RegisterNowBtn
			// 
			this.RegisterNowBtn.Location = new System.Drawing.Point(107, 206);
			this.RegisterNowBtn.Name = "RegisterNowBtn";
			this.RegisterNowBtn.Size = new System.Drawing.Size(99, 23);
			this.RegisterNowBtn.TabIndex = 8;
			this.RegisterNowBtn.Text = "Register &Now";
			this.RegisterNowBtn.Click += new System.EventHandler(this.RegisterNow_Click);
			// 
			// RegisterLaterBtn
			// 
			this.RegisterLaterBtn.Location = new System.Drawing.Point(220, 206);
			this.RegisterLaterBtn.Name = "RegisterLaterBtn";
			this.RegisterLaterBtn.Size = new System.Drawing.Size(99, 23);
			this.RegisterLaterBtn.TabIndex = 9;
			this.RegisterLaterBtn.Text = "Register &Later";
			this.RegisterLaterBtn.Click += new System.EventHandler(this.RegisterLaterBtn_Click);
			// 
			// Instruction
			// 
			this.Instruction.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Instruction.Location = new System.Drawing.Point(6, 12);
			this.Instruction.Name = "Instruction";
			this.Instruction.Size = new System.Drawing.Size(415, 51);
			this.Instruction.TabIndex = 10;
			this.Instruction.Text = "To become a registered user, please enter your  User Name and Registration Code " +
				"below. If you do not have a Registration Code, click here.";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.label2,
																					this.label1,
																					this.UserNameTxt,
																					this.RegKeyTxt});
			this.groupBox1.Location = new System.Drawing.Point(8, 96);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(410, 100);
			this.groupBox1.TabIndex = 12;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Enter your registration code:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(32, 59);
			this.label2.Name = "label2";
			this.label2.TabIndex = 1;
			this.label2.Text = "Registration Code:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(32, 23);
			this.label1.Name = "label1";
			this.label1.TabIndex = 0;
			this.label1.Text = "User Name:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// RegCheck
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(427, 238);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox1,
																		  this.Instruction,
																		  this.RegisterLaterBtn,
																		  this.RegisterNowBtn,
																		  this.GetKeyBtn});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "RegCheck";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Register";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void RegisterNow_Click(object sender, System.EventArgs e)
		{
			// We need to save the current User Name and Registration Code in
			// case this fails. After failing, we will reset them to the original.
			// By doing this, we are assured that we never have a User Name and
			// Registration Code that fail the test. This is important when the
			// user is already registered and we do not register the User again.
			// By making the UserName_2 and RegistrationCode_2 same as before,
			// they can click Register Now again to make sure they did it correctly.
			string UserName_2 = Reg.UserName;
			// The old values are captured before the text boxes overwrite Reg's fields, because
			// the validity check reads those fields.
			string RegistrationCode_2 = Reg.RegistrationCode;
			
			// Update the User Name and Registration Code with new information.
			// Then call IsValid with those new names.
			Reg.UserName = UserNameTxt.Text;
			// When validation fails and nothing was registered before, these typed values stay in
			// Reg's fields.
			Reg.RegistrationCode = RegKeyTxt.Text;

			// Test validity of registration with the new information
			if (Reg.IsValid(Reg.UserName, Reg.RegistrationCode))
			{
				// Got it correct, we are registered, but leave this screen
				// This will let the Register class record and acknowledge
				DialogResult = DialogResult.OK;
				// The caller, Registration.Register, sees OK from ShowDialog and writes the values
				// just stored in Reg to the registry.
				Close();
			}
			else
			{
				// Did not get it right. Sorry.
				string NewMsg = "The Registration Code is not valid for this User Name!";
				NewMsg = NewMsg + "\n\nBe careful to enter the exact User Name and Registration Code";
				NewMsg = NewMsg + "\ntaking care to use capital and lower case letters as appropriate.";
				
				// If the User is still registered because the typed
				// User Name and Registration Code are not valid, reset the 
				// new variables to the original
				if (Reg.AlreadyRegistered)
				{
					// Putting the old pair back keeps Reg's fields on a pair that already passed,
					// so "Still registered to" shows the previous name.
					Reg.UserName = UserName_2;
					Reg.RegistrationCode = RegistrationCode_2;
					NewMsg = NewMsg + "\n\nStill registered to: " + Reg.UserName;
					MessageBox.Show(NewMsg,
						TheApp + " Registration Not Changed",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					// Tell 'em when nothing is regsitered
					MessageBox.Show(NewMsg,
						TheApp + " Registration Failed!",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void RegisterLaterBtn_Click(object sender, System.EventArgs e)
		{
			// Cancel makes the OK test in Registration.Register fail, so nothing is written to the
			// registry.
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void GetKeyBtn_Click(object sender, System.EventArgs e)
		{
			// With the defaults set in Registration.Initialize, this opens register.chm at the
			// register.htm topic.
			Help.ShowHelp(this, Reg.HelpFilePath, Reg.HelpTopicFile);
		}
	}
}
