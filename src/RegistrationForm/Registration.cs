/*
 * Checks and stores a software registration. The expected code for a user name is a keyed Triple
 * DES MAC of its ASCII bytes, written as uppercase hex, cut to HashDigits characters and wrapped
 * in Prefix and Suffix. Initialize builds the RegCheck dialog, opens or creates the registry
 * subkey under HKEY_LOCAL_MACHINE through RegistryNode, and sets up the MAC with Master.
 * IsRegistered reads the stored pair and caches a positive result in AlreadyRegistered. Register
 * shows the dialog and writes the accepted pair back when it returns OK.
 */
namespace RegistrationForm
{
	using System;
	using System.IO;
	using System.Windows.Forms;

	public class Registration
	{

		// In this module/class, we systematically use a member 
		// variable with the same name as its argument passed
		// to a property. This is not normally done, but since
		// we are exposing the members as project properties
		// we wanted the names to be the same for clarity

		// The form is what the user sees to enter the data
		private RegCheck dialog;

		// The RegNode is the first part of this classes public
		// names. This RegNode is the Registration node in the 
		// Registry. By default and typically:
		// HKEY_LOCAL_MACHINE\Software\Dalnerix\...[Application Registry]
		// The default Registry is the second part of the public name.
		private Microsoft.Win32.RegistryKey RegNode;

		// After the IsRegistered or Register functions, indicates
		// that the User Name and Registration Code have been validated
		// and that the user is registered
		public bool AlreadyRegistered;

		// The registry node includes our Software\Dalnerix\... loctation.
		// It is exposed through the RegistryNode property, which also
		// opens the RegNode.
		private string registryNode;

		// This class becomes a DES encryption wrapper and we can abstract
		// the whole shebang if needed. We give the class in this module
		// no particular need to know otherwise what DES is.
		private System.Security.Cryptography.MACTripleDES MyDES;

		#region Public Members -- Where the project has its Properties
		// User Name -- Letters that the User must enter exactly as typed with their
		//              Registration Code to get registration.
		// Registration Code -- Letters and Numbers that result from encryption process
		// Prefix -- letters that the User sees at the beginning of their
		//           Registration Code.
		// Suffix -- letters that the User sees at the end of their Registration Code.
		// HashDigits -- number of Hex digits we embed with the Prefix and Suffix
		// the totality of their length follows this equation:
		// Registration Code length = Prefix length + HashDigits + Suffix length
		public string UserName;
		public string RegistrationCode;
		public string Prefix;
		public string Suffix;
		/// <summary>
		/// IsValid takes this many characters from the 16-character hex form of the 8-byte MAC, so
		/// a value above 16 or below 0 makes Substring throw.
		/// </summary>
		public int HashDigits;

		// You can change the name or location the Help file and Help Topic
		// By default it is the same directory as the app where all files are placed
		// The Help topic is the topic file displayed when running a Help Session
		// To display the Registration Help Topic by default
		public string HelpFilePath;
		public string HelpTopicFile;

		// The name of the application shown in the dialog and message boxes
		private string TheApp;
		
		// The Registry node is the second part of the public name for this
		// Registration class. (See private RegNode above)
		// This allows for a default sub key to HKEY_LOCAL_MACHINE
		public string RegistryNode
		{
			get
			{
				return registryNode;
			}
			set
			{
				registryNode = value;
				// CreateSubKey opens the key if it exists and creates it otherwise; the returned
				// writable key is what Register and IsRegistered read and write.
				RegNode = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(registryNode);
			}
		}

		#endregion   // Project Properties ^ Done Here

		// Sets the encryption Key, given as Hex Digits, for the 3xDES encryption process
		public void SetKey(string master)
		{
			// Master needs an even number of hex digits, 32 or 48, to give a 16- or 24-byte key.
			// Codes issued under the old key fail IsValid once the key changes.
			Master = master;
			// We persist using the string format
			// But Microsoft likes to use a Byte format so we convert
			// here only and care little about its actual format otherwise
			MyDES.Key = BytesFromHex(Master);
		}

		/// <summary>
		/// Field initializers run before the constructor body, so Master already holds its value
		/// when Initialize calls BytesFromHex.
		/// </summary>
		string Master = "0123456789ABCDEFFEDCBA987654321089ABCDEF01234567";

		// This is the barebones constructor.
		public Registration()
		{
			// Uses an empty prefix and suffix with 12 hash digits, so a valid code is exactly 12
			// uppercase hex characters.
			Initialize("the Application", "Software\\Dalnerix\\TheApplication", "", "", 12);
		}

		// This is the full featured constructor that has all of the features.
		// With it you can specify the Application by name, the Portion of the
		// Registry that this app will be placing values. You can also set
		// the Prefix and Suffix with any values you like and also specify
		// any number of characters you want the Hash to be. The more
		// characters, the longer the Registration Code.
		public Registration(string AppName, string registry, string prefix, string suffix, int digits)
		{
			Initialize(AppName, registry, prefix, suffix, digits);
		}

		// This constructor just gives you the Application Name for use in
		// the dialog and the registration process
		public Registration(string AppName)
		{
			Initialize(AppName, "Software\\Dalnerix\\TheApplication", "", "", 12);
		}

		// Since the constructors all can call something, why not this.
		private void Initialize(string AppName, string registry, string prefix, string suffix, int digits)
		{
			// The dialog must exist before its title, Instruction text and TheApp can be set just
			// below.
			dialog = new RegCheck(this);
			TheApp = AppName;
			dialog.Text = "Register " + TheApp;
			dialog.Instruction.Text = "To become a registered user of " + TheApp + ", " + 
				"please enter your User Name and Registration Code below. If you do not have" + 
				" a Registration Code, click here.";
			dialog.TheApp = TheApp;

			AlreadyRegistered = false;
			// Assigned through the property rather than the field so that RegNode gets opened
			// here.
			RegistryNode	= registry;
			
			MyDES = new System.Security.Cryptography.MACTripleDES();
			MyDES.Key = BytesFromHex(Master);
			Prefix = prefix;
			Suffix = suffix;
			HashDigits = digits;
			
			// Use defaults for the help file location to avoid hard coding
			HelpFilePath = "register.chm";
			HelpTopicFile = "register.htm";
		}

		// This is the primary method for this class. You just call this
		// with one caveat; you cannot call it from the constructor.
		// In this case, it is easier not to do it that way anyway
		public void Register()
		{
			// So we do not open more than once
			if (dialog.Visible == true)
			{
				return;
			}

			// You can call this method as often as you like 
			// but it only appears at most once
			if (IsRegistered())
			{
				// You may be already registered, but we can change it if you
				// like it
				DialogResult response = MessageBox.Show("This copy is already registered to:" +
					"\n\n" + UserName + "\n\nWould you like to register under a different name?",
					TheApp  + " Registration", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (response != DialogResult.Yes)
				{
					return;
				}
			}

			// ShowDialog blocks until the dialog closes. On OK, RegCheck has already copied the
			// validated pair into UserName and RegistrationCode, and the code is stored as typed,
			// spaces included.
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				RegNode.SetValue("UserName", UserName);
				RegNode.SetValue("RegistrationCode", RegistrationCode);
				MessageBox.Show("Thanks for registering your copy of " + TheApp + "!",
					TheApp + " Registration Succeeded!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				AlreadyRegistered = true;
			}
		}

		// This may be used by a User before they decide to go ahead and Register.
		public bool IsRegistered()
		{
			// If already determined, return it
			if (AlreadyRegistered)
				return true;
			// The default "" covers a missing value. A stored value that is not a string makes
			// this cast throw.
			UserName = (string) RegNode.GetValue("UserName", "");
			if (UserName == "")
			{
				// No name has been entered
				return false;
			}
			RegistrationCode = (string) RegNode.GetValue("RegistrationCode", "");
			if (RegistrationCode == "")
			{
				// No code has been entered
				return false;
			}
			// A false result is not cached, so every later call reads the registry again.
			if (IsValid(UserName, RegistrationCode))
			{
				AlreadyRegistered = true;
			}
			return AlreadyRegistered;
		}

		// This checks that the username and reg key are valid, and returns 
		// either true or false
		public bool IsValid(string UserName, string RegistrationCode)
		{
			// In the Initialize method, we set up the MyDES for the encryption
			// process including the correct key.
			// The User Name is encoded as ASCII before it is hashed.
			// In a UNICODE implementation, that may need to change.

			// Compute the hash of the given UserName with the specified key
			byte[] Hash = MyDES.ComputeHash(System.Text.Encoding.ASCII.GetBytes(UserName));
			// Format for the Registration Key as proposed by Microsoft Examples
			// It does not matter to me if you use this or not.
			string RegKey = Prefix + HexString(Hash).Substring(0, HashDigits) + Suffix;
			
			// We do NOT strip off white space for Names but we strip it
			// from the displayed Registration Code that the User sees. We do this
			// to reduce the number of mistakes because they find it easier
			// to enter the numbers and letters without the blank spaces
			string MyRegistrationCode = RegistrationCode.Replace(" ", "");
			return (MyRegistrationCode == RegKey);
		}

		// A couple of utilities: BytesFromHex and HexString as proposed by 
		// Microsoft Examples. Nothing to complain about here.

		// Converts byte array to a hexadecimal string removing the "-"s
		public static string HexString (byte[] input) {
			string returnVal = "";
			for (int i = 0 ; i < input.Length ; i++) {
				// "X2" gives two uppercase digits per byte, so {0x0A, 0xFF} becomes "0AFF".
				returnVal += input[i].ToString("X2");
			} 
			return returnVal;
		}

		// converts hexadecimal representation to a byte place and returns it
		public static byte[] BytesFromHex (string input) {
			StringReader sr = new StringReader(input);
			// Integer division drops the last character of an odd-length input.
			byte[] returnArray = new byte[input.Length/2];
			char[] hex = new char[2];

			for (int position = 0; position < (input.Length/2); position++) {
				sr.ReadBlock(hex, 0, 2);
				// For example, "0AFF" gives "0A" and then "FF", which become bytes 10 and 255. A
				// pair that is not hex makes Byte.Parse throw.
				string str = hex[0].ToString() + hex[1].ToString();
				returnArray[position] = Byte.Parse(str,  
					System.Globalization.NumberStyles.HexNumber);
			}
			return(returnArray);
		}

	} // This ends the Registration Class
}
