/*
 * Pairs a file with the name it is to be renamed to and the list view row that shows it. Input is
 * always the file's current name, while Output is the pending name, which can be set freely or
 * reset to Input.
 */
using System.IO;
using System.Windows.Forms;

using Dranovan.Utils;
using ID3;

namespace Dranovan.Fire
{
	public class RenameTag
	{
		private FileInfo file;
		private string outputFilename;
		private ListViewItem item;

		public RenameTag(FileInfo file, string outputFilename, ListViewItem item)
		{
			this.file = file;
			this.outputFilename = outputFilename;
			this.item = item;
		}

		public FileInfo File
		{
			get { return file; }
		}
		public string FullName
		{
			get { return file.FullName; }
		}
		public string Input
		{
			get { return file.Name; }
		}
		public string Output
		{
			get { return outputFilename; }
			set { outputFilename = value; }
		}
		public ListViewItem Item
		{
			get { return item; }
		}

		//Sets the Output just equal to the Input
		public void ResetOutput()
		{
			outputFilename = Input;
		}
	}
}
