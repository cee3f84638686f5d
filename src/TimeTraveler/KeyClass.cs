/*
 * Copies one registry key onto another recursively. Copy first clears the destination's values and
 * subkeys, then copies each value with its kind and its unexpanded text. It then recurses into
 * each subkey and disposes each key it opens.
 */
using Microsoft.Win32;
using System.Windows.Forms;

namespace TimeTraveler
{
	public class KeyClass
	{
		public KeyClass()
		{ }
		public static void Copy(RegistryKey In, RegistryKey Out)
		{
			// A null key shows an error and returns with Out unchanged.
			if (In == null || Out == null)
			{
				MessageBox.Show("You've encountered a problem accessing a registry key", "KeyClass error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			foreach (string valueName in Out.GetValueNames())
				Out.DeleteValue(valueName);
			foreach (string valueName2 in In.GetValueNames())
				Out.SetValue(valueName2, In.GetValue(valueName2, null, RegistryValueOptions.DoNotExpandEnvironmentNames), In.GetValueKind(valueName2));
			foreach (string keyName in Out.GetSubKeyNames())
				Out.DeleteSubKeyTree(keyName);
			foreach (string keyName2 in In.GetSubKeyNames())
				using (RegistryKey from = In.OpenSubKey(keyName2), to = Out.CreateSubKey(keyName2))
					Copy(from, to);
		}
	}
}
