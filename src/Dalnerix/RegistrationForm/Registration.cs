/*
 * Gates use of the application on a per-user registration whose code is the first HashDigits
 * uppercase hex characters of a MACTripleDES hash of the user name, wrapped in Prefix and Suffix.
 * Initialize builds the dialog, opens the HKCU node named after the executable and keys the MAC
 * through SetKey. SetKey must run with the real 48-digit key before IsValid can accept anything.
 * IsRegistered reads the stored name and code, checks them with IsValid and caches success in
 * AlreadyRegistered, while Register shows the dialog and writes the fields back. Expiration
 * queries are passed on to an Expiration object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace Dalnerix.RegistrationForm
{
    public class Registration
    {
        /// <summary>
        /// Built once per instance in Initialize with a reference back to this object; Register
        /// reuses it and returns early while it is shown.
        /// </summary>
        private RegCheck dialog;
        /// <summary>
        /// Writable HKCU key opened by the RegistryNode setter, read by IsRegistered and written by
        /// Register. If opening fails it stays null, so IsRegistered reports an error and returns
        /// false.
        /// </summary>
        private RegistryKey RegNode;
        /// <summary>
        /// Cache of a successful check: once true, IsRegistered returns true without reading the
        /// registry.
        /// </summary>
        public bool AlreadyRegistered;

        private string registryNode;
        /// <summary>
        /// Does nothing when the machine key is absent or the user key already holds a UserName.
        /// Otherwise it copies whichever of RegistrationCode and UserName exist, and any exception
        /// is shown through RegistrationError instead of thrown.
        /// </summary>
        public static void FixOldRegistration()
        {
            // copy from local machine to current user, from the old node to the new one
            try
            {
                string SWnode = GetRegistryKeyName();
                RegistryKey OldNode = Registry.LocalMachine.OpenSubKey("Software\\" + SWnode);

                if (null == OldNode)
                {
                    return;
                }
                RegistryKey CurrentUserNode = Registry.CurrentUser.OpenSubKey("Software\\" + SWnode);
                if (CurrentUserNode != null && null != CurrentUserNode.GetValue("UserName"))
                {
                    return;
                }
                // CreateSubKey opens the key writable or creates it, while the OpenSubKey result
                // above is read-only.
                CurrentUserNode = Registry.CurrentUser.CreateSubKey("Software\\" + SWnode);
                object OldRegCode = OldNode.GetValue("RegistrationCode");
                if (null != OldRegCode)
                {
                    CurrentUserNode.SetValue("RegistrationCode", OldRegCode);
                }
                OldRegCode = OldNode.GetValue("UserName");
                if (null != OldRegCode)
                {
                    CurrentUserNode.SetValue("UserName", OldRegCode);
                }
            }
            catch (Exception error)
            {
                RegistrationError(error.Message);
            }
        }

        /// <summary>
        /// Shows the text in a modal box with a Stop icon; the catch blocks for general exceptions
        /// report through it.
        /// </summary>
        public static void RegistrationError(string text)
        {
            MessageBox.Show("Registration error in Expresso\n\n" + text, "Expresso Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
        }

        /// <summary>
        /// Setting the name also opens or creates HKCU\Software\&lt;name&gt; and replaces RegNode,
        /// so it moves where registration is read and stored.
        /// </summary>
        public string RegistryNode
        {
            get { return registryNode; }
            set {
                try {
                    registryNode = value;
                    RegNode = Registry.CurrentUser.CreateSubKey("Software\\" + registryNode);
                }
                catch (Exception error) {
                    RegistrationError(error.Message);
                }
            }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so Initialize's SetKey(Master) keys
        /// the MAC with this text; a 24-byte key takes 48 hex digits.
        /// </summary>
        private string Master = "PUT A 48 CHARACTER HEX STRING HERE";
        /// <summary>
        /// Stores master and converts it, two hex digits per byte, into the MACTripleDES key, so
        /// every code computed afterwards depends on it.
        /// </summary>
        public void SetKey(string master)
        {
            Master = master;
            try
            {
                MyDES.Key = BytesFromHex(Master);
            }
            catch (FormatException)
            {
                // A key that is not hex digits leaves the random key MACTripleDES was made with,
                // so no code validates and the copy stays unregistered.
            }
        }
        //********************************************************************
        public bool AllowRegistration = true; // set to TRUE to allow registration
        //********************************************************************

        private MACTripleDES MyDES;

        /// <summary>
        /// Expiration date handed to Expiration by the constructors that take none.
        /// </summary>
        private DateTime DefaultDate = new DateTime(2004, 04, 01);

        #region constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public Registration()
        {
            // Defaults are 12 hex digits, no prefix or suffix and 30 trial days.
            Initialize("the Application", "", "", 12, DefaultDate, 30);
        }

        public Registration(string AppName, string prefix, string suffix, int digits, DateTime ExpirationDate, int TrialDays)
        {
            Initialize(AppName, prefix, suffix, digits, ExpirationDate, TrialDays);
        }

        /// <summary>
        /// AllowRegistration is set before Initialize; when false, Register does nothing and
        /// IsRegistered returns false.
        /// </summary>
        public Registration(string AppName, string prefix, string suffix, int digits, DateTime ExpirationDate, int TrialDays, bool allowRegistration)
        {
            AllowRegistration = allowRegistration;
            Initialize(AppName, prefix, suffix, digits, ExpirationDate, TrialDays);
        }

        public Registration(string AppName)
        {
            Initialize(AppName, "", "", 12, DefaultDate, 30);
        }
        #endregion constructors

        /// <summary>
        /// Order matters here: MyDES must exist before SetKey assigns its Key, and RegistryNode is
        /// set before any registry read.
        /// </summary>
        private void Initialize(string AppName, string prefix, string suffix, int digits, DateTime ExpirationDate, int TrialDays)
        {
            dialog = new RegCheck(this);
            string filename = AppName;
            TheApp = AppName;
            dialog.Text = "Register " + filename;
            dialog.Instruction.Text = "To become a registered user of " + filename + ", please enter your User Name and Registration Code below. If you do not have a Registration Code, click here.";

            dialog.TheApp = filename;

            AlreadyRegistered = false;
            RegistryNode = GetRegistryKeyName();
            MyDES = new MACTripleDES();
            SetKey(Master);
            Prefix = prefix;
            Suffix = suffix;
            HashDigits = digits;
            expiration = new Expiration(this, AppName, ExpirationDate, TrialDays);

            FileInfo fi = new FileInfo(Application.ExecutablePath);
            HelpFilePath = fi.DirectoryName + "\\" + AppName + ".chm"; // the help file is in the same directory as the app.
            HelpTopicFile = @"web\register.htm";
        }

        /// <summary>
        /// Example: an executable named Clock.exe gives "Dalnerix\Clock", since the extension is
        /// cut from the file name.
        /// </summary>
        private static string GetRegistryKeyName()
        {
            FileInfo exe = new FileInfo(Application.ExecutablePath);
            string n = exe.Name;
            int pos = exe.Extension.Length;
            string fullname = n.Remove(n.Length - pos, pos);
            return "Dalnerix\\" + fullname;
        }

        /// <summary>
        /// Returns without a dialog when registration is disabled or the dialog is open, and after
        /// a valid registration it asks first and stops unless the answer is Yes. On OK it writes
        /// the UserName and RegistrationCode fields to RegNode and sets AlreadyRegistered without
        /// calling IsValid here.
        /// </summary>
        public void Register()
        {
            if (!AllowRegistration)
            {
                return;
            }
            if (dialog.Visible)
            {
                return; // gracefully handle multiple calls of Register.
            }
            if (IsRegistered() == true)
            {
                DialogResult result = MessageBox.Show("This copy is already registered to:\n\n" + UserName + "\n\nWould you like to register under a different name?", TheApp + " Registration", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result != DialogResult.Yes)
                {
                    return;
                }
            }

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                RegNode.SetValue("UserName", UserName);
                RegNode.SetValue("RegistrationCode", RegistrationCode);
                MessageBox.Show("Thanks for registering your copy of " + TheApp + "!",
                                TheApp + " Registration Succeeded!", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);


                AlreadyRegistered = true;
            }
        }

        /// <summary>
        /// Loads UserName and RegistrationCode from RegNode into the public fields even when they
        /// fail validation, returning false as soon as either is empty. A value stored with a
        /// non-string type makes the cast throw, which is reported and gives false.
        /// </summary>
        public bool IsRegistered()
        {
            try
            {
                if (!AllowRegistration)
                {
                    return false;
                }
                if (AlreadyRegistered)
                {
                    return true;
                }

                UserName = (string)RegNode.GetValue("UserName", "");
                if (UserName == "")
                {
                    return false;
                }

                RegistrationCode = (string)RegNode.GetValue("RegistrationCode", "");
                if (RegistrationCode == "")
                {
                    return false;
                }

                if (IsValid(UserName, RegistrationCode))
                {
                    AlreadyRegistered = true; // from now on this short-circuits the procedure
                }
                return AlreadyRegistered;
            }
            catch (Exception error)
            {
                RegistrationError(error.Message);
                return false;
            }
        }

        /// <summary>
        /// Compares exactly after removing spaces, so "AB CD" matches "ABCD" but lowercase hex does
        /// not, since HexString writes uppercase; Prefix and Suffix must be entered too.
        /// </summary>
        public bool IsValid(string UserName, string RegistrationCode)
        {
            string TestCode = ComputeCode(UserName);
            string test = RegistrationCode.Replace(" ", "");

            bool OK = (test == TestCode);
            return OK;
        }
        ///		Return a 12 or 24 character reg code
        public string ComputeCode(string UserName)
        {
            // MACTripleDES yields an 8-byte MAC, so HexString gives 16 characters; with HashDigits
            // 12 the code is Prefix, the first 12 of them, then Suffix. Encoding.ASCII turns each
            // non-ASCII character into '?'.
            byte[] b = MyDES.ComputeHash(Encoding.ASCII.GetBytes(UserName));

            string RegCode = Prefix + HexString(b).Substring(0, HashDigits) + Suffix;
            return RegCode;
        }

        /// <summary>
        /// Two uppercase digits per byte: {0x0A, 0xFF} gives "0AFF", and an empty array gives an
        /// empty string.
        /// </summary>
        public static string HexString(byte[] input) {
            string result = "";
            for (int i = 0; i < input.Length; i++)
                result = result + input[i].ToString("X2");
            return result;
        }

        /// <summary>
        /// Reads the text in pairs, one byte each: "0AFF" gives {0x0A, 0xFF}. A trailing odd
        /// character is ignored, and a non-hex pair makes byte.Parse throw FormatException, which
        /// SetKey catches.
        /// </summary>
        public static byte[] BytesFromHex(string input) {
            StringReader sr = new StringReader(input);
            byte[] data = new byte[input.Length / 2];
            char[] c = new char[2];
            for (int i = 0; i < input.Length / 2; i++) {
                sr.ReadBlock( c, 0, 2 ); // read two characters from string
                string s = c[0].ToString() + c[1].ToString();
                data[i] = byte.Parse(s, System.Globalization.NumberStyles.HexNumber);
            }
            return data;
        }

        #region Expiration

        #region Expiration_Variables
        private Expiration expiration;

        /// <summary>
        /// How many leading hex characters of the MAC a code keeps.
        /// </summary>
        public int HashDigits;

        public string UserName;
        public string RegistrationCode;

        /// <summary>
        /// Fixed text around the hex part of every code, which IsValid requires verbatim.
        /// </summary>
        public string Prefix;
        public string Suffix;

        public string HelpFilePath;
        public string HelpTopicFile;

        private string TheApp;
        #endregion Expiration_Variables

        /// <summary>
        /// Both expiration queries are answered by the Expiration object made in Initialize.
        /// </summary>
        public TimeSpan CheckExpiration()
        {
            return expiration.CheckExpiration();
        }

        public DateTime GetExpirationDate()
        {
            return expiration.GetExpirationDate();
        }
        #endregion Expiration
    }
}
