using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dranovan.Utils
{
	/// <summary>
	/// A button drawn with one image per state: normal, hover, pressed, disabled and focused.
	/// Without images it behaves as a normal button.
	/// </summary>
	public class ImageButton : System.Windows.Forms.Button
	{
		/// <summary>
		/// How the image is placed inside the margins.
		/// </summary>
		public enum Alignment
		{
			Middle,
			StretchImageToFit
		}

		private const int NORMAL = 0;
		private const int HOVER = 1;
		private const int PRESSED = 2;
		private const int DISABLED = 3;
		private const int FOCUSED = 4;

		private Bitmap[] images = null;
		private Alignment alignment = Alignment.Middle;
		private int leftMargin = 0;
		private int topMargin = 0;
		private int rightMargin = 0;
		private int bottomMargin = 0;
		private bool mouseOver = false;
		private bool mouseDown = false;

		public ImageButton()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

		/// <summary>
		/// Sets the five state images (normal, hover, pressed, disabled, focused), placed with no
		/// margins.
		/// </summary>
		public void SetImage(Bitmap[] images, Alignment alignment)
		{
			SetImage(images, alignment, 0, 0, 0, 0);
		}

		/// <summary>
		/// Sets the five state images (normal, hover, pressed, disabled, focused) and the margins
		/// kept free around them. The button is switched to a style in which it paints itself.
		/// </summary>
		public void SetImage(Bitmap[] images, Alignment alignment, int leftMargin, int topMargin, int rightMargin, int bottomMargin)
		{
			this.images = images;
			this.alignment = alignment;
			this.leftMargin = leftMargin;
			this.topMargin = topMargin;
			this.rightMargin = rightMargin;
			this.bottomMargin = bottomMargin;

			// A System button is drawn by Windows and never reaches OnPaint.
			FlatStyle = FlatStyle.Standard;
			BackColor = Color.Transparent;
			Invalidate();
		}

		#region Overrides

		protected override void OnPaint(PaintEventArgs e)
		{
			if (images == null)
			{
				base.OnPaint(e);
				return;
			}

			base.OnPaintBackground(e);

			Image image = images[CurrentState()];
			Rectangle area = new Rectangle(leftMargin, topMargin,
				ClientSize.Width - leftMargin - rightMargin,
				ClientSize.Height - topMargin - bottomMargin);
			if (alignment == Alignment.StretchImageToFit)
			{
				e.Graphics.DrawImage(image, area);
			}
			else
			{
				int x = area.X + (area.Width - image.Width) / 2;
				int y = area.Y + (area.Height - image.Height) / 2;
				e.Graphics.DrawImage(image, x, y, image.Width, image.Height);
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			mouseOver = true;
			Invalidate();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			mouseOver = false;
			Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			bool over = ClientRectangle.Contains(e.X, e.Y);
			if (over != mouseOver)
			{
				mouseOver = over;
				Invalidate();
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				mouseDown = true;
				Invalidate();
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				mouseDown = false;
				Invalidate();
			}
			base.OnMouseUp(e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			Invalidate();
			base.OnEnabledChanged(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			Invalidate();
			base.OnGotFocus(e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			Invalidate();
			base.OnLostFocus(e);
		}

		/// <summary>
		/// A button that is hidden under the mouse (for example by its own click) must not come
		/// back showing the hover image.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			mouseOver = false;
			mouseDown = false;
			base.OnVisibleChanged(e);
		}

		#endregion

		private int CurrentState()
		{
			if (!Enabled)
			{
				return DISABLED;
			}
			if (mouseDown && mouseOver)
			{
				return PRESSED;
			}
			if (mouseOver)
			{
				return HOVER;
			}
			if (Focused)
			{
				return FOCUSED;
			}
			return NORMAL;
		}
	}
}
