using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Dranovan.Utils
{
	public class ImageUtil
	{
		/// <summary>
		/// A new bitmap that fits the size. With keepAspect the picture keeps its proportions, so
		/// one side may come out smaller than the size.
		/// </summary>
		public static Bitmap ScaleImage(Bitmap bitmap, Size size, bool keepAspect)
		{
			int width = size.Width;
			int height = size.Height;
			if (keepAspect)
			{
				double scale = Math.Min((double)size.Width/bitmap.Width, (double)size.Height/bitmap.Height);
				width = (int)(bitmap.Width*scale);
				height = (int)(bitmap.Height*scale);
			}
			Bitmap scaled = new Bitmap(Math.Max(width, 1), Math.Max(height, 1));
			using (Graphics g = Graphics.FromImage(scaled))
			{
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g.DrawImage(bitmap, 0, 0, scaled.Width, scaled.Height);
			}
			return scaled;
		}
	}
}
