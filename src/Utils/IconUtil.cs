using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Dranovan.Utils
{
	/// <summary>
	/// The two icon sizes the shell keeps for a type of file.
	/// </summary>
	public enum IconSize
	{
		Small,
		Large
	}

	/// <summary>
	/// Gets the icons the shell shows for types of file.
	/// </summary>
	public class IconUtil
	{
		#region Win32

		private const uint SHGFI_ICON = 0x100;
		private const uint SHGFI_LARGEICON = 0x0;
		private const uint SHGFI_SMALLICON = 0x1;
		private const uint SHGFI_USEFILEATTRIBUTES = 0x10;
		private const uint FILE_ATTRIBUTE_NORMAL = 0x80;

		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
		private struct SHFILEINFO
		{
			public IntPtr hIcon;
			public int iIcon;
			public uint dwAttributes;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
			public string szDisplayName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=80)]
			public string szTypeName;
		}

		[DllImport("shell32.dll", CharSet=CharSet.Auto)]
		private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

		[DllImport("user32.dll")]
		private static extern bool DestroyIcon(IntPtr hIcon);

		#endregion

		private IconUtil()
		{
		}

		/// <summary>
		/// Returns the shell's icon for files with the given extension, such as ".mp3", or null
		/// when there is none or there is no shell, as under Mono on Linux.
		/// </summary>
		public static Icon IconFromExtension(string extension, IconSize size)
		{
			uint flags = SHGFI_ICON | SHGFI_USEFILEATTRIBUTES;
			flags |= (size == IconSize.Small) ? SHGFI_SMALLICON : SHGFI_LARGEICON;
			try
			{
				SHFILEINFO info = new SHFILEINFO();
				// The file need not exist: with SHGFI_USEFILEATTRIBUTES only its name is used.
				SHGetFileInfo("file" + extension, FILE_ATTRIBUTE_NORMAL, ref info, (uint)Marshal.SizeOf(info), flags);
				if (info.hIcon == IntPtr.Zero)
				{
					return null;
				}
				// The clone owns its own copy, so the shell's handle can be freed at once.
				Icon icon = (Icon)Icon.FromHandle(info.hIcon).Clone();
				DestroyIcon(info.hIcon);
				return icon;
			}
			catch (Exception)
			{
				// no shell32 or user32, as under Mono
				return null;
			}
		}
	}
}
