/*
 * Holds one rename rule: either a custom pattern with its replacement text, or one of three fixed
 * case changes. ToRegistryString stores a rule as one string, the string constructor reads it
 * back, and ToString gives a label for display.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using Dranovan.Utils;
using ID3;

namespace Dranovan.Fire
{
	public enum RegexType
	{
		Custom,
		Capitalize,
		UpperCase,
		LowerCase
	}


	public class RegexReplacement
	{
		private const string SEMICOLON = ";";
		private RegexType type;
		private string regex;
		private string replaceString;

		public RegexReplacement(RegexType type)
		{
			this.type = type;
			regex = string.Empty;
			replaceString = string.Empty;
		}
		public RegexReplacement(string regex, string replaceString)
		{
			this.type = RegexType.Custom;
			this.regex = regex;
			this.replaceString = replaceString;
		}
		/// <summary>
		/// Parses the form "length;regex" followed by the replacement; for "3;a.bX" the prefix 3
		/// takes "a.b" as the regex and the remaining "X" as the replacement.
		/// </summary>
		public RegexReplacement(string registryValue)
		{
			type = RegexType.Custom;
			regex = string.Empty;
			replaceString = string.Empty;
			if (registryValue != null)
			{
				int pos = registryValue.IndexOf(SEMICOLON);
				if (pos > 0)
				{
					int length = registryValue.Length;
					try
					{
						// A non-numeric prefix or an out-of-range length throws or fails the
						// bounds check, and both strings stay empty.
						int regexLength = int.Parse(registryValue.Substring(0, pos));
						int regexStart = pos + 1;
						int regexEnd = regexStart + regexLength;
						if (regexStart < length && regexEnd <= length)
						{
							regex = registryValue.Substring(regexStart, regexLength);
							replaceString = registryValue.Substring(regexEnd, length - regexEnd);
						}
					}
					catch {}
				}
			}
		}

		public RegexType Type
		{
			get { return type; }
		}
		public string Regex
		{
			get { return regex; }
			set { regex = value; }
		}
		public string Replace
		{
			get { return replaceString; }
			set { replaceString = value; }
		}

		public override string ToString()
		{
			switch (type)
			{
				case RegexType.Capitalize:
					return "Capitalize";
				case RegexType.UpperCase:
					return "Uppercase";
				case RegexType.LowerCase:
					return "Lowercase";
				default:
					string s = "'" + regex + "'";
					if (Replace != null)
						s += " -> '" + Replace + "'";
					return s;
			}
		}

		/// <summary>
		/// The length prefix lets the regex itself contain semicolons. The type is not written, so
		/// reading the string back always yields a Custom rule.
		/// </summary>
		public string ToRegistryString()
		{
			string s = regex.Length + SEMICOLON + regex;
			if (replaceString != null)
				s += replaceString;
			return s;
		}
	}
}
