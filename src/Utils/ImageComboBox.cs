using System;
using System.Drawing;
using System.Windows.Forms;
using Dranovan.FormUtils;

namespace Dranovan.Utils
{
	/// <summary>
	/// A drop down list that draws an image from ImageList in front of each ImageComboBoxItem.
	/// </summary>
	public class ImageComboBox : System.Windows.Forms.ComboBox
	{
		private ImageList imageList = null;

		public ImageComboBox()
		{
			DrawMode = DrawMode.OwnerDrawFixed;
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		/// <summary>
		/// The images the items' ImageIndex values refer to. Items are made at least as tall as
		/// the images.
		/// </summary>
		public ImageList ImageList
		{
			get { return imageList; }
			set
			{
				imageList = value;
				if (imageList != null && ItemHeight < imageList.ImageSize.Height)
				{
					ItemHeight = imageList.ImageSize.Height;
				}
				Invalidate();
			}
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0)
			{
				object item = Items[e.Index];
				Rectangle bounds = e.Bounds;
				int textLeft = bounds.Left + 1;

				ImageComboBoxItem imageItem = item as ImageComboBoxItem;
				if (imageItem != null && imageList != null &&
					imageItem.ImageIndex >= 0 && imageItem.ImageIndex < imageList.Images.Count)
				{
					Size size = imageList.ImageSize;
					imageList.Draw(e.Graphics, textLeft, bounds.Top + (bounds.Height - size.Height) / 2, imageItem.ImageIndex);
					textLeft += size.Width + 3;
				}

				StringFormat format = new StringFormat();
				format.LineAlignment = StringAlignment.Center;
				format.FormatFlags = StringFormatFlags.NoWrap;
				format.Trimming = StringTrimming.EllipsisPath;
				SolidBrush brush = new SolidBrush(e.ForeColor);
				Rectangle textRect = new Rectangle(textLeft, bounds.Top, bounds.Right - textLeft, bounds.Height);
				e.Graphics.DrawString(item.ToString(), e.Font, brush, textRect, format);
				brush.Dispose();
				format.Dispose();
			}
			e.DrawFocusRectangle();
			base.OnDrawItem(e);
		}
	}
}
