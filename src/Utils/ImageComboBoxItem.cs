using System;

namespace Dranovan.FormUtils
{
	/// <summary>
	/// An entry of an ImageComboBox: a text and the index of its image in the combo box's
	/// ImageList.
	/// </summary>
	public class ImageComboBoxItem
	{
		private string text;
		private int imageIndex;

		/// <summary>
		/// An item that shows only an image.
		/// </summary>
		public ImageComboBoxItem(int imageIndex) : this(String.Empty, imageIndex)
		{
		}

		public ImageComboBoxItem(string text, int imageIndex)
		{
			this.text = text;
			this.imageIndex = imageIndex;
		}

		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		public int ImageIndex
		{
			get { return imageIndex; }
			set { imageIndex = value; }
		}

		/// <summary>
		/// The text of the item, which is also the combo box's Text when it is selected.
		/// </summary>
		public override string ToString()
		{
			if (text == null)
			{
				return String.Empty;
			}
			return text;
		}
	}
}
