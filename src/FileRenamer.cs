using System;
using System.Text.RegularExpressions;

namespace Dranovan.Fire
{
	/// <summary>
	/// Applies one rule to a whole file name, extension included.
	/// </summary>
	public class FileRenamer
	{
		public static string ApplyRegex(RegexReplacement rule, string name)
		{
			switch (rule.Type)
			{
				case RegexType.Capitalize:
					return Capitalize(name);
				case RegexType.UpperCase:
					return name.ToUpper();
				case RegexType.LowerCase:
					return name.ToLower();
				default:
					try
					{
						return Regex.Replace(name, rule.Regex, rule.Replace);
					}
					catch (ArgumentException)
					{
						// a pattern that does not parse leaves the name as it is
						return name;
					}
			}
		}

		public static void ApplyRegexOnTag(RegexReplacement rule, RenameTag renameTag)
		{
			renameTag.Output = ApplyRegex(rule, renameTag.Output);
		}

		/// <summary>
		/// Each word starts with a capital letter and the rest of it is lower case, so
		/// "the BAND's song.mp3" gives "The Band's Song.Mp3".
		/// </summary>
		private static string Capitalize(string name)
		{
			char[] chars = name.ToLower().ToCharArray();
			bool wordStart = true;
			for (int i=0; i<chars.Length; i++)
			{
				if (Char.IsLetterOrDigit(chars[i]) || (chars[i] == '\'' && !wordStart))
				{
					if (wordStart)
					{
						chars[i] = Char.ToUpper(chars[i]);
					}
					wordStart = false;
				}
				else
				{
					wordStart = true;
				}
			}
			return new string(chars);
		}
	}
}
