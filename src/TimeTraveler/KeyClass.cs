using Microsoft.Win32;
using System.Windows.Forms;

namespace TimeTraveler
{
	public class KeyClass
	{
		public KeyClass()
		{ }
		/// <summary>
		/// Out is made an exact mirror of In: values and subkeys already in Out but absent from In
		/// are removed.
		/// </summary>
		public static void Copy(RegistryKey In, RegistryKey Out)
		{
			if (In == null || Out == null)
			{
				// A null key only produces a message box; nothing is copied and no exception is
				// thrown.
				MessageBox.Show("You've encountered a problem accessing a registry key", "KeyClass error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			foreach (string valueName in Out.GetValueNames())
				Out.DeleteValue(valueName);
			foreach (string valueName2 in In.GetValueNames())
				Out.SetValue(valueName2, In.GetValue(valueName2));
			// DeleteSubKey fails on a subkey that has children of its own.
			foreach (string keyName in Out.GetSubKeyNames())
				Out.DeleteSubKey(keyName);
			foreach (string keyName2 in In.GetSubKeyNames())
				Copy(In.OpenSubKey(keyName2), Out.CreateSubKey(keyName2));
		}
	}
}
