/*
 * Adds two designer properties to menu items: an index into a shared ImageList, and a switch that
 * hooks the item's MeasureItem and DrawItem events to this component. Both settings live in
 * hashtables keyed by the MenuItem, so one extender serves any number of items. MeasureItem and
 * DrawItem use the same font and spacing, and top-level bar items skip the image column and the
 * shortcut in both.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dranovan.Utils
{
	/// <summary>
	/// Gives menu items an image from an ImageList. Items with ExtEnable set are measured and
	/// drawn by this extender, so they must be OwnerDraw.
	/// </summary>
	[ProvideProperty("ImageIndex", typeof(MenuItem))]
	[ProvideProperty("ExtEnable", typeof(MenuItem))]
	public class MenuExtender : System.ComponentModel.Component, System.ComponentModel.IExtenderProvider
	{
		/// <summary>
		/// These pixel sizes are shared by both passes, and the width MeasureItem reports has to
		/// cover what DrawItem lays out with them.
		/// </summary>
		private const int IMAGE_COLUMN = 22;
		private const int GAP = 6;
		private const int RIGHT_MARGIN = 16;
		private const int SEPARATOR_HEIGHT = 8;
		private const int MIN_HEIGHT = 20;

		/// <summary>
		/// An item with no entry has no image and reads back as -1. The second table uses only
		/// whether a key is present.
		/// </summary>
		private Hashtable imageIndexes = new Hashtable();
		private Hashtable extEnables = new Hashtable();
		private ImageList imageList = null;
		private Font font = null;
		private bool systemFont = true;

		public MenuExtender()
		{
		}

		public MenuExtender(IContainer container)
		{
			container.Add(this);
		}

		#region Properties

		public ImageList ImageList
		{
			get { return imageList; }
			set { imageList = value; }
		}

		/// <summary>
		/// The font of the drawn items when SystemFont is false. Null means the default font.
		/// </summary>
		public Font Font
		{
			get { return font; }
			set { font = value; }
		}

		/// <summary>
		/// When true the items are drawn in the system menu font.
		/// </summary>
		public bool SystemFont
		{
			get { return systemFont; }
			set { systemFont = value; }
		}

		#endregion

		#region IExtenderProvider

		public bool CanExtend(object extendee)
		{
			return extendee is MenuItem;
		}

		/// <summary>
		/// The index of the item's image in ImageList, or -1 for none.
		/// </summary>
		public int GetImageIndex(MenuItem item)
		{
			object index = imageIndexes[item];
			if (index == null)
			{
				return -1;
			}
			return (int)index;
		}

		public void SetImageIndex(MenuItem item, int index)
		{
			imageIndexes[item] = index;
		}

		public bool GetExtEnable(MenuItem item)
		{
			return extEnables[item] != null;
		}

		/// <summary>
		/// Hooks or unhooks the item's MeasureItem and DrawItem events.
		/// </summary>
		public void SetExtEnable(MenuItem item, bool enabled)
		{
			// Returning when nothing changes keeps a handler from being attached twice, which
			// would run it twice per event.
			if (enabled == GetExtEnable(item))
			{
				return;
			}
			if (enabled)
			{
				item.MeasureItem += new MeasureItemEventHandler(MenuItem_MeasureItem);
				item.DrawItem += new DrawItemEventHandler(MenuItem_DrawItem);
				extEnables[item] = true;
			}
			else
			{
				item.MeasureItem -= new MeasureItemEventHandler(MenuItem_MeasureItem);
				item.DrawItem -= new DrawItemEventHandler(MenuItem_DrawItem);
				extEnables.Remove(item);
			}
		}

		#endregion

		#region Measuring and drawing

		private void MenuItem_MeasureItem(object sender, MeasureItemEventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			if (item.Text == "-")
			{
				// Separators get a fixed short height, and their width is only the image column,
				// so they never widen the menu.
				e.ItemHeight = SEPARATOR_HEIGHT;
				e.ItemWidth = IMAGE_COLUMN;
				return;
			}

			Font menuFont = MenuFont;
			StringFormat format = CreateFormat();
			// Measuring with the StringFormat that drawing also uses keeps '&' mnemonics out of
			// the width. Ceiling turns, for example, 40.3 into 41 so the text is not clipped.
			int width = (int)Math.Ceiling(e.Graphics.MeasureString(item.Text, menuFont, PointF.Empty, format).Width);
			if (IsTopLevel(item))
			{
				width += GAP;
			}
			else
			{
				// A submenu item whose text is 41 wide gets 41 + 22 + 6 + 6 + 16 = 91, and a
				// shortcut 30 wide adds 36 more. A top-level item with the same text would be 47.
				width += IMAGE_COLUMN + GAP + GAP + RIGHT_MARGIN;
				string shortcut = ShortcutText(item);
				if (shortcut.Length > 0)
				{
					width += (int)Math.Ceiling(e.Graphics.MeasureString(shortcut, menuFont, PointF.Empty, format).Width) + GAP;
				}
			}
			format.Dispose();

			e.ItemWidth = width;
			// With a 13-pixel font this is max(19, 20) = 20.
			e.ItemHeight = Math.Max(menuFont.Height + 6, MIN_HEIGHT);
		}

		private void MenuItem_DrawItem(object sender, DrawItemEventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			Graphics g = e.Graphics;
			Rectangle bounds = e.Bounds;
			bool selected = (e.State & DrawItemState.Selected) != 0;
			bool topLevel = IsTopLevel(item);

			SolidBrush back = new SolidBrush(selected ? SystemColors.Highlight : SystemColors.Menu);
			g.FillRectangle(back, bounds);
			back.Dispose();

			if (item.Text == "-")
			{
				int y = bounds.Top + bounds.Height / 2;
				g.DrawLine(SystemPens.ControlDark, bounds.Left + IMAGE_COLUMN, y, bounds.Right - 1, y);
				g.DrawLine(SystemPens.ControlLightLight, bounds.Left + IMAGE_COLUMN, y + 1, bounds.Right - 1, y + 1);
				return;
			}

			// A disabled item stays gray even while highlighted, because that test comes before
			// the selected one.
			Color textColor = SystemColors.MenuText;
			if (!item.Enabled)
			{
				textColor = SystemColors.GrayText;
			}
			else if (selected)
			{
				textColor = SystemColors.HighlightText;
			}

			// Top-level text starts 3 pixels in, while submenu text starts at 22 + 6 = 28, to the
			// right of the image column.
			int textLeft = bounds.Left + GAP / 2;
			if (!topLevel)
			{
				DrawImageColumn(g, item, bounds, selected, textColor);
				textLeft = bounds.Left + IMAGE_COLUMN + GAP;
			}

			Font menuFont = MenuFont;
			StringFormat format = CreateFormat();
			SolidBrush textBrush = new SolidBrush(textColor);
			Rectangle textRect = new Rectangle(textLeft, bounds.Top, bounds.Right - textLeft, bounds.Height);
			g.DrawString(item.Text, menuFont, textBrush, textRect, format);

			string shortcut = ShortcutText(item);
			if (!topLevel && shortcut.Length > 0)
			{
				// Alignment changes only after the item text is drawn, so the text stays at the
				// near side and the shortcut is pushed to the far end, RIGHT_MARGIN short of the
				// edge.
				format.Alignment = StringAlignment.Far;
				Rectangle shortcutRect = new Rectangle(textLeft, bounds.Top, bounds.Right - RIGHT_MARGIN - textLeft, bounds.Height);
				g.DrawString(shortcut, menuFont, textBrush, shortcutRect, format);
			}
			textBrush.Dispose();
			format.Dispose();
		}

		/// <summary>
		/// Draws the item's image, or its check mark when it is checked and has no image. A
		/// checked item with an image gets a frame around the image.
		/// </summary>
		private void DrawImageColumn(Graphics g, MenuItem item, Rectangle bounds, bool selected, Color foreColor)
		{
			int index = GetImageIndex(item);
			if (imageList != null && index >= 0 && index < imageList.Images.Count)
			{
				Size size = imageList.ImageSize;
				int x = bounds.Left + (IMAGE_COLUMN - size.Width) / 2;
				int y = bounds.Top + (bounds.Height - size.Height) / 2;
				if (item.Enabled)
				{
					imageList.Draw(g, x, y, index);
				}
				else
				{
					ControlPaint.DrawImageDisabled(g, imageList.Images[index], x, y, selected ? SystemColors.Highlight : SystemColors.Menu);
				}
				if (item.Checked)
				{
					// The frame leaves a one-pixel gap around the image on every side.
					g.DrawRectangle(SystemPens.ControlDark, x - 2, y - 2, size.Width + 3, size.Height + 3);
				}
			}
			else if (item.Checked)
			{
				int glyph = Math.Min(16, bounds.Height);
				Rectangle rect = new Rectangle(bounds.Left + (IMAGE_COLUMN - glyph) / 2, bounds.Top + (bounds.Height - glyph) / 2, glyph, glyph);
				ControlPaint.DrawMenuGlyph(g, rect, MenuGlyph.Checkmark, foreColor, selected ? SystemColors.Highlight : SystemColors.Menu);
			}
		}

		/// <summary>
		/// The shortcut as shown to the right of the text, e.g. "Ctrl+P", or an empty string.
		/// </summary>
		private string ShortcutText(MenuItem item)
		{
			if (!item.ShowShortcut || item.Shortcut == Shortcut.None)
			{
				return String.Empty;
			}
			// Shortcut values are Keys combinations, so the Keys converter can spell them out with
			// modifier names.
			return TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)item.Shortcut);
		}

		private StringFormat CreateFormat()
		{
			StringFormat format = new StringFormat();
			// Show renders '&' mnemonics as underlined letters instead of drawing the ampersand,
			// and NoWrap keeps each item on one line.
			format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
			format.LineAlignment = StringAlignment.Center;
			format.FormatFlags = StringFormatFlags.NoWrap;
			return format;
		}

		private bool IsTopLevel(MenuItem item)
		{
			// Only items sitting directly on a MainMenu bar count as top level; items of context
			// menus and submenus do not.
			return item.Parent is MainMenu;
		}

		private Font MenuFont
		{
			get
			{
				// SystemFont takes priority. Font is used only when SystemFont is false and Font
				// is set; otherwise Control.DefaultFont is used.
				if (systemFont)
				{
					return SystemInformation.MenuFont;
				}
				if (font != null)
				{
					return font;
				}
				return Control.DefaultFont;
			}
		}

		#endregion
	}
}
