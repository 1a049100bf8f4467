using System;
using System.IO;
using System.Windows.Forms;

namespace Dranovan.Fire
{
	/// <summary>
	/// The Tag of each folder node: the folder, its icons, and its subfolders and files once they
	/// have been read. Both stay null until read, so a node reads the disk only when it is first
	/// expanded or selected.
	/// </summary>
	public class DirectoryTag
	{
		private DirectoryInfo directory;
		private int imageIndex;
		private int selectedImageIndex;
		private DirectoryInfo[] subDirectories;
		private ListViewItem[] listViewItems;
		private int longestName;

		public DirectoryTag(DirectoryInfo directory, int imageIndex)
			: this(directory, imageIndex, imageIndex)
		{
		}

		public DirectoryTag(DirectoryInfo directory, int imageIndex, int selectedImageIndex)
		{
			this.directory = directory;
			this.imageIndex = imageIndex;
			this.selectedImageIndex = selectedImageIndex;
		}

		/// <summary>
		/// Keeps subfolders that the caller has already read.
		/// </summary>
		public DirectoryTag(DirectoryInfo directory, int imageIndex, DirectoryInfo[] subDirectories)
			: this(directory, imageIndex, imageIndex)
		{
			this.subDirectories = subDirectories;
		}

		public DirectoryInfo Directory
		{
			get { return directory; }
		}
		public int ImageIndex
		{
			get { return imageIndex; }
		}
		public int SelectedImageIndex
		{
			get { return selectedImageIndex; }
		}
		public DirectoryInfo[] SubDirectories
		{
			get { return subDirectories; }
		}
		public ListViewItem[] ListViewItems
		{
			get { return listViewItems; }
		}
		/// <summary>
		/// The length of the longest file name read by RefreshFiles.
		/// </summary>
		public int LongestName
		{
			get { return longestName; }
		}

		public void RefreshSubDirectories()
		{
			subDirectories = directory.GetDirectories();
		}

		/// <summary>
		/// One item per file, its text the file's name and its Tag the FileInfo.
		/// </summary>
		public void RefreshFiles()
		{
			FileInfo[] files = directory.GetFiles();
			listViewItems = new ListViewItem[files.Length];
			longestName = 0;
			for (int i=0; i<files.Length; i++)
			{
				listViewItems[i] = new ListViewItem(files[i].Name);
				listViewItems[i].Tag = files[i];
				longestName = Math.Max(longestName, files[i].Name.Length);
			}
		}

		/// <summary>
		/// Drops what was read, so the next use reads the disk again, and refreshes Directory so
		/// that its Exists tells whether the folder is still there.
		/// </summary>
		public void RefreshAll()
		{
			directory.Refresh();
			subDirectories = null;
			listViewItems = null;
			longestName = 0;
		}
	}
}
