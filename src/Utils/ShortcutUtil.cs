using System;
using System.IO;
using System.Text;

namespace Dranovan.Utils
{
	/// <summary>
	/// Creates, finds and deletes Windows shortcuts (.lnk files, in the MS-SHLLINK format).
	/// A folder the system lacks makes every call report that there is no shortcut.
	/// </summary>
	public class ShortcutUtil
	{
		private const string LNK = ".lnk";

		// LinkFlags
		private const int HAS_LINK_INFO = 0x02;
		private const int HAS_WORKING_DIR = 0x10;
		private const int HAS_ARGUMENTS = 0x20;
		private const int IS_UNICODE = 0x80;

		private const int HEADER_SIZE = 0x4C;
		private const int LINK_INFO_HEADER_SIZE = 0x24;	// with the Unicode offsets
		private const int VOLUME_ID_SIZE = 0x11;		// fixed part plus an empty label
		private const int VOLUME_ID_AND_LOCAL_BASE_PATH = 0x1;
		private const int DRIVE_FIXED = 3;
		private const int SW_SHOWNORMAL = 1;
		private const int FILE_ATTRIBUTE_NORMAL = 0x80;

		/// <summary>
		/// {00021401-0000-0000-C000-000000000046} as it is stored.
		/// </summary>
		private static readonly byte[] LINK_CLSID = new byte[] {
			0x01, 0x14, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00,
			0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46 };

		private ShortcutUtil()
		{
		}

		/// <summary>
		/// The Quick Launch folder in the user's application data. It may not exist.
		/// </summary>
		public static string QuickLaunch
		{
			get
			{
				string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				return Path.Combine(Path.Combine(Path.Combine(appData, "Microsoft"), "Internet Explorer"), "Quick Launch");
			}
		}

		#region Special folders

		public static bool Exists(Environment.SpecialFolder folder, string name)
		{
			return Exists(Environment.GetFolderPath(folder), name);
		}

		public static bool CreateShortcut(Environment.SpecialFolder folder, string name, string target, string[] args)
		{
			return CreateShortcut(Environment.GetFolderPath(folder), name, target, args);
		}

		public static void DeleteShortcut(Environment.SpecialFolder folder, string name)
		{
			DeleteShortcut(Environment.GetFolderPath(folder), name);
		}

		#endregion

		#region Folders

		/// <summary>
		/// True when NAME.lnk is in the folder.
		/// </summary>
		public static bool Exists(string folder, string name)
		{
			string file = ShortcutFile(folder, name);
			return file != null && File.Exists(file);
		}

		/// <summary>
		/// Writes NAME.lnk in the folder, pointing at target with the given arguments. The folder
		/// is not created. Returns true when the shortcut now exists.
		/// </summary>
		public static bool CreateShortcut(string folder, string name, string target, string[] args)
		{
			string file = ShortcutFile(folder, name);
			if (file == null)
			{
				return false;
			}
			byte[] bytes = BuildLink(Path.GetFullPath(target), args);
			using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write))
			{
				fs.Write(bytes, 0, bytes.Length);
			}
			return File.Exists(file);
		}

		/// <summary>
		/// Deletes NAME.lnk from the folder if it is there.
		/// </summary>
		public static void DeleteShortcut(string folder, string name)
		{
			string file = ShortcutFile(folder, name);
			if (file != null && File.Exists(file))
			{
				File.Delete(file);
			}
		}

		#endregion

		#region Helpers

		/// <summary>
		/// The path of NAME.lnk in the folder, or null when the folder is unknown or missing.
		/// </summary>
		private static string ShortcutFile(string folder, string name)
		{
			if (folder.Length == 0 || !Directory.Exists(folder))
			{
				return null;
			}
			return Path.Combine(folder, name + LNK);
		}

		/// <summary>
		/// The bytes of a shell link to target: header, LinkInfo (VolumeID and LocalBasePath, in
		/// ANSI and Unicode), Unicode StringData (working folder, arguments) and the terminal block.
		/// </summary>
		private static byte[] BuildLink(string target, string[] args)
		{
			string workingDir = Path.GetDirectoryName(target);
			StringBuilder sb = new StringBuilder();
			foreach (string a in args)
			{
				if (sb.Length > 0)
				{
					sb.Append(' ');
				}
				if (a.IndexOf(' ') >= 0)
				{
					sb.Append('"').Append(a).Append('"');
				}
				else
				{
					sb.Append(a);
				}
			}
			string arguments = sb.ToString();

			int flags = HAS_LINK_INFO | IS_UNICODE;
			if (workingDir.Length > 0)
			{
				flags |= HAS_WORKING_DIR;
			}
			if (arguments.Length > 0)
			{
				flags |= HAS_ARGUMENTS;
			}

			int attributes = FILE_ATTRIBUTE_NORMAL;
			int fileSize = 0;
			if (File.Exists(target))
			{
				attributes = (int)File.GetAttributes(target);
				fileSize = (int)new FileInfo(target).Length;
			}

			// the path is stored null terminated, in the system code page and in UTF-16
			byte[] ansiPath = Encoding.Default.GetBytes(target + "\0");
			byte[] unicodePath = Encoding.Unicode.GetBytes(target + "\0");
			int localBasePathOffset = LINK_INFO_HEADER_SIZE + VOLUME_ID_SIZE;
			int commonPathSuffixOffset = localBasePathOffset + ansiPath.Length;
			int localBasePathOffsetUnicode = commonPathSuffixOffset + 1;
			int commonPathSuffixOffsetUnicode = localBasePathOffsetUnicode + unicodePath.Length;
			int linkInfoSize = commonPathSuffixOffsetUnicode + 2;

			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);

			// ShellLinkHeader
			w.Write(HEADER_SIZE);
			w.Write(LINK_CLSID);
			w.Write(flags);
			w.Write(attributes);
			w.Write((long)0);		// CreationTime
			w.Write((long)0);		// AccessTime
			w.Write((long)0);		// WriteTime
			w.Write(fileSize);
			w.Write(0);				// IconIndex
			w.Write(SW_SHOWNORMAL);
			w.Write((short)0);		// HotKey
			w.Write((short)0);		// Reserved1
			w.Write(0);				// Reserved2
			w.Write(0);				// Reserved3

			// LinkInfo
			w.Write(linkInfoSize);
			w.Write(LINK_INFO_HEADER_SIZE);
			w.Write(VOLUME_ID_AND_LOCAL_BASE_PATH);
			w.Write(LINK_INFO_HEADER_SIZE);		// VolumeIDOffset
			w.Write(localBasePathOffset);
			w.Write(0);							// CommonNetworkRelativeLinkOffset
			w.Write(commonPathSuffixOffset);
			w.Write(localBasePathOffsetUnicode);
			w.Write(commonPathSuffixOffsetUnicode);
			// VolumeID
			w.Write(VOLUME_ID_SIZE);
			w.Write(DRIVE_FIXED);
			w.Write(0);							// DriveSerialNumber
			w.Write(0x10);						// VolumeLabelOffset
			w.Write((byte)0);					// empty VolumeLabel
			w.Write(ansiPath);					// LocalBasePath
			w.Write((byte)0);					// empty CommonPathSuffix
			w.Write(unicodePath);				// LocalBasePathUnicode
			w.Write((short)0);					// empty CommonPathSuffixUnicode

			// StringData: a count of characters, then the characters without a terminator
			if (workingDir.Length > 0)
			{
				w.Write((short)workingDir.Length);
				w.Write(Encoding.Unicode.GetBytes(workingDir));
			}
			if (arguments.Length > 0)
			{
				w.Write((short)arguments.Length);
				w.Write(Encoding.Unicode.GetBytes(arguments));
			}

			// TerminalBlock ends the ExtraData
			w.Write(0);
			w.Flush();
			return ms.ToArray();
		}

		#endregion
	}
}
