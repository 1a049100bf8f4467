using System;
using Microsoft.Win32;

namespace Dranovan.Utils
{
	/// <summary>
	/// String values kept under HKEY_CURRENT_USER\Software\folder.
	/// </summary>
	public class RegistryUtil
	{
		private const string SOFTWARE = "Software\\";

		/// <summary>
		/// The value's text, or null when the key or the value is missing.
		/// </summary>
		public static string GetUserSoftwareValue(string folder, string name)
		{
			RegistryKey key = Registry.CurrentUser.OpenSubKey(SOFTWARE + folder);
			if (key == null)
			{
				return null;
			}
			object value = key.GetValue(name);
			key.Close();
			return (value == null) ? null : value.ToString();
		}

		/// <summary>
		/// The data of every value in the key, or null when there is no key. Names such as "Regex #2"
		/// and "Regex #10" come in the order of their numbers: shorter names first, then by text.
		/// </summary>
		public static string[] GetUserSoftwareValues(string folder)
		{
			RegistryKey key = Registry.CurrentUser.OpenSubKey(SOFTWARE + folder);
			if (key == null)
			{
				return null;
			}
			string[] names = key.GetValueNames();
			Array.Sort(names, delegate(string a, string b) { return (a.Length != b.Length) ? a.Length - b.Length : string.CompareOrdinal(a, b); });
			string[] values = new string[names.Length];
			for (int i=0; i<names.Length; i++)
			{
				values[i] = key.GetValue(names[i]).ToString();
			}
			key.Close();
			return values;
		}

		public static void SetUserSoftwareValue(string folder, string name, string data)
		{
			RegistryKey key = Registry.CurrentUser.CreateSubKey(SOFTWARE + folder);
			key.SetValue(name, data);
			key.Close();
		}

		/// <summary>
		/// Removes the key with all its values, if there is one.
		/// </summary>
		public static void DeleteUserSoftwareFolder(string folder)
		{
			Registry.CurrentUser.DeleteSubKeyTree(SOFTWARE + folder, false);
		}

		/// <summary>
		/// Removes the value that holds this data, whatever its name.
		/// </summary>
		public static void DeleteUserSoftwareValue(string folder, string data)
		{
			RegistryKey key = Registry.CurrentUser.OpenSubKey(SOFTWARE + folder, true);
			if (key == null)
			{
				return;
			}
			foreach (string name in key.GetValueNames())
			{
				if (data == key.GetValue(name).ToString())
				{
					key.DeleteValue(name);
				}
			}
			key.Close();
		}
	}
}
