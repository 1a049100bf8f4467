using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace Dranovan.Fire
{
	/// <summary>
	/// This class allows for browsing the folder hierarchy in either
	/// direction (forwards or backwards.)
	/// </summary>
	public class FolderTraversal
	{
		/// <summary>
		/// Index of the drive root in hierarchy; PopulateHierarchy always puts the root first and
		/// the chosen folder last.
		/// </summary>
		private const int ROOT = 0;
		private DirectoryInfo directory;
		private ArrayList hierarchy;
		private int level;
		
		/// <summary>
		/// Creates a new FolderTraversal instance.
		/// </summary>
		public FolderTraversal(DirectoryInfo directory) 
		{
			this.directory = directory;
			hierarchy = new ArrayList();
			level = 0;

			PopulateHierarchy();
		}

		/// <summary>
		/// Walks from the current directory up to the root folder capturing
		/// all folders in between.
		/// </summary>
		private void PopulateHierarchy()
		{
			// A null or missing folder leaves hierarchy empty, so Next returns null and HasNext is
			// false.
			if (directory != null && directory.Exists) {
				DirectoryInfo tempDirectoryInfo = directory;
				hierarchy.Clear();
				hierarchy.Add(tempDirectoryInfo);

				tempDirectoryInfo = tempDirectoryInfo.Parent;
				while (tempDirectoryInfo != null) {
					// Inserting at the front keeps the order root-first, e.g. C:\Music\Rock
					// becomes [C:\, C:\Music, C:\Music\Rock].
					hierarchy.Insert(0, tempDirectoryInfo);
					tempDirectoryInfo = tempDirectoryInfo.Parent;
				}
			}
		}

		/// <summary>
		/// Represents the root directory.
		/// </summary>
		public DirectoryInfo Root
		{
			get
			{
				// Reading Root has a side effect: it restarts the traversal.
				level = ROOT;
		
				// This increments the level by one so that
				// all the next/previous calls maintain the
				// correct level in the traversal hierarchy.
				return Next;
			}
		}

		/// <summary>
		/// Represents the next directory in the traversal (sibling, child).
		/// </summary>
		public DirectoryInfo Next
		{
			get
			{
				DirectoryInfo tempDirectoryInfo = null;
				// Past the last level Next returns null and leaves level unchanged.
				if (level < hierarchy.Count) {
					tempDirectoryInfo = (DirectoryInfo)hierarchy[level];
					level += 1;
				}

				return tempDirectoryInfo;
			}
		}

		public bool HasNext
		{
			get
			{
				return (level < hierarchy.Count);
			}
		}
	}
}
