using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Dranovan.Utils
{
	/// <summary>
	/// The look of the grip drawn in the middle of a CollapsibleSplitter.
	/// </summary>
	public enum VisualStyles
	{
		Mozilla
	}

	/// <summary>
	/// A splitter with a grip in its middle. Clicking the grip, or calling ToggleSplitter, hides
	/// or shows ControlToHide, optionally animated.
	/// </summary>
	public class CollapsibleSplitter : System.Windows.Forms.Splitter
	{
		private const int GRIP_LENGTH = 100;
		private const int ARROW_SIZE = 3;

		private Control controlToHide = null;
		private bool useAnimations = false;
		private int animationDelay = 20;
		private int animationStep = 20;
		private bool expandParentForm = false;
		private Border3DStyle borderStyle3D = Border3DStyle.Flat;
		private VisualStyles visualStyle = VisualStyles.Mozilla;

		private bool gripPressed = false;

		public CollapsibleSplitter()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
				ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
			Width = 8;
		}

		#region Properties

		/// <summary>
		/// The control that is hidden and shown by the splitter.
		/// </summary>
		public Control ControlToHide
		{
			get { return controlToHide; }
			set
			{
				controlToHide = value;
				Invalidate();
			}
		}

		public bool UseAnimations
		{
			get { return useAnimations; }
			set { useAnimations = value; }
		}

		/// <summary>
		/// Milliseconds between two animation steps.
		/// </summary>
		public int AnimationDelay
		{
			get { return animationDelay; }
			set { animationDelay = value; }
		}

		/// <summary>
		/// Pixels the control grows or shrinks in one animation step.
		/// </summary>
		public int AnimationStep
		{
			get { return animationStep; }
			set { animationStep = value; }
		}

		/// <summary>
		/// When true the parent form grows and shrinks by the size of the control as it is shown
		/// and hidden.
		/// </summary>
		public bool ExpandParentForm
		{
			get { return expandParentForm; }
			set { expandParentForm = value; }
		}

		public Border3DStyle BorderStyle3D
		{
			get { return borderStyle3D; }
			set
			{
				borderStyle3D = value;
				Invalidate();
			}
		}

		public VisualStyles VisualStyle
		{
			get { return visualStyle; }
			set
			{
				visualStyle = value;
				Invalidate();
			}
		}

		#endregion

		/// <summary>
		/// Hides ControlToHide when it is visible, otherwise shows it again. Returns once the
		/// control has its new visibility.
		/// </summary>
		public void ToggleSplitter()
		{
			if (controlToHide.Visible)
			{
				Collapse();
			}
			else
			{
				Expand();
			}
			Invalidate();
		}

		#region Overrides

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && GripBounds.Contains(e.X, e.Y))
			{
				gripPressed = true;
				return;
			}
			if (IsCollapsed)
			{
				return;
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (gripPressed)
			{
				gripPressed = false;
				if (GripBounds.Contains(e.X, e.Y))
				{
					ToggleSplitter();
				}
				return;
			}
			// Mono's Splitter resizes its target on mouse up even when no split was started.
			if (IsCollapsed)
			{
				return;
			}
			base.OnMouseUp(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (GripBounds.Contains(e.X, e.Y))
			{
				Cursor = Cursors.Hand;
			}
			else if (IsCollapsed)
			{
				Cursor = Cursors.Default;
			}
			else
			{
				Cursor = IsHorizontal ? Cursors.HSplit : Cursors.VSplit;
			}
			base.OnMouseMove(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle rect = ClientRectangle;

			SolidBrush back = new SolidBrush(BackColor);
			g.FillRectangle(back, rect);
			back.Dispose();

			if (IsHorizontal)
			{
				ControlPaint.DrawBorder3D(g, rect, borderStyle3D, Border3DSide.Top | Border3DSide.Bottom);
			}
			else
			{
				ControlPaint.DrawBorder3D(g, rect, borderStyle3D, Border3DSide.Left | Border3DSide.Right);
			}

			DrawMozillaGrip(g, GripBounds);
		}

		#endregion

		#region Collapsing

		private void Collapse()
		{
			int saved = TargetSize;
			if (useAnimations)
			{
				for (int size = saved - animationStep; size > 0; size -= animationStep)
				{
					ShowStep(size);
				}
			}
			controlToHide.Visible = false;
			TargetSize = saved;
			if (expandParentForm)
			{
				ResizeParentForm(-saved);
			}
		}

		private void Expand()
		{
			int saved = TargetSize;
			if (expandParentForm)
			{
				ResizeParentForm(saved);
			}
			if (useAnimations)
			{
				TargetSize = 0;
				controlToHide.Visible = true;
				for (int size = animationStep; size < saved; size += animationStep)
				{
					ShowStep(size);
				}
				TargetSize = saved;
			}
			else
			{
				controlToHide.Visible = true;
			}
		}

		/// <summary>
		/// Sets an intermediate size, repaints at once and waits AnimationDelay.
		/// </summary>
		private void ShowStep(int size)
		{
			TargetSize = size;
			if (Parent != null)
			{
				Parent.Refresh();
			}
			Thread.Sleep(animationDelay);
		}

		private void ResizeParentForm(int delta)
		{
			Form form = FindForm();
			if (form == null)
			{
				return;
			}
			if (IsHorizontal)
			{
				form.Height += delta;
			}
			else
			{
				form.Width += delta;
			}
		}

		/// <summary>
		/// The size of ControlToHide across the splitter: its height for a top or bottom docked
		/// splitter, otherwise its width.
		/// </summary>
		private int TargetSize
		{
			get { return IsHorizontal ? controlToHide.Height : controlToHide.Width; }
			set
			{
				if (IsHorizontal)
				{
					controlToHide.Height = value;
				}
				else
				{
					controlToHide.Width = value;
				}
			}
		}

		private bool IsHorizontal
		{
			get { return Dock == DockStyle.Top || Dock == DockStyle.Bottom; }
		}

		private bool IsCollapsed
		{
			get { return controlToHide != null && !controlToHide.Visible; }
		}

		#endregion

		#region Painting

		/// <summary>
		/// The middle part of the splitter that toggles it when clicked.
		/// </summary>
		private Rectangle GripBounds
		{
			get
			{
				Rectangle rect = ClientRectangle;
				if (IsHorizontal)
				{
					int length = Math.Min(GRIP_LENGTH, rect.Width);
					return new Rectangle(rect.X + (rect.Width - length) / 2, rect.Y, length, rect.Height);
				}
				else
				{
					int length = Math.Min(GRIP_LENGTH, rect.Height);
					return new Rectangle(rect.X, rect.Y + (rect.Height - length) / 2, rect.Width, length);
				}
			}
		}

		/// <summary>
		/// Shrinks a grip rectangle across the splitter only, by the given amount on each side.
		/// </summary>
		private Rectangle Narrow(Rectangle rect, int amount)
		{
			if (IsHorizontal)
			{
				rect.Inflate(0, -amount);
			}
			else
			{
				rect.Inflate(-amount, 0);
			}
			return rect;
		}

		private void DrawMozillaGrip(Graphics g, Rectangle grip)
		{
			Rectangle raised = Narrow(grip, 1);
			SolidBrush brush = new SolidBrush(ControlPaint.Light(BackColor));
			g.FillRectangle(brush, raised);
			brush.Dispose();
			ControlPaint.DrawBorder3D(g, raised, Border3DStyle.RaisedInner);
			DrawDots(g, grip, 1, 3);
			DrawArrows(g, grip);
		}

		/// <summary>
		/// Draws a row of small dots along the middle of the grip, leaving room for the arrows at
		/// both ends.
		/// </summary>
		private void DrawDots(Graphics g, Rectangle grip, int dotSize, int spacing)
		{
			int start = 4 * ARROW_SIZE;
			int length = (IsHorizontal ? grip.Width : grip.Height) - 2 * start;
			for (int i = 0; i < length; i += spacing)
			{
				Point p = DotPoint(grip, start + i, dotSize);
				g.FillRectangle(SystemBrushes.ControlDark, p.X, p.Y, dotSize, dotSize);
			}
		}

		/// <summary>
		/// The top left corner of a dot of the given size that lies in the middle of the grip's
		/// width, at the given distance along it.
		/// </summary>
		private Point DotPoint(Rectangle grip, int along, int dotSize)
		{
			if (IsHorizontal)
			{
				return new Point(grip.X + along, grip.Y + (grip.Height - dotSize) / 2);
			}
			return new Point(grip.X + (grip.Width - dotSize) / 2, grip.Y + along);
		}

		/// <summary>
		/// Draws a small arrow at each end of the grip, pointing the way the control will move
		/// when the grip is clicked.
		/// </summary>
		private void DrawArrows(Graphics g, Rectangle grip)
		{
			int length = IsHorizontal ? grip.Width : grip.Height;
			DrawArrow(g, DotPoint(grip, 2 * ARROW_SIZE, 0));
			DrawArrow(g, DotPoint(grip, length - 2 * ARROW_SIZE, 0));
		}

		private void DrawArrow(Graphics g, Point centre)
		{
			DockStyle direction = Dock;
			if (IsCollapsed)
			{
				direction = Opposite(direction);
			}

			int a = ARROW_SIZE;
			Point[] points;
			switch (direction)
			{
				case DockStyle.Top:
					points = new Point[] { new Point(centre.X - a, centre.Y + 1), new Point(centre.X + a, centre.Y + 1), new Point(centre.X, centre.Y + 1 - a) };
					break;
				case DockStyle.Bottom:
					points = new Point[] { new Point(centre.X - a, centre.Y - 1), new Point(centre.X + a, centre.Y - 1), new Point(centre.X, centre.Y - 1 + a) };
					break;
				case DockStyle.Right:
					points = new Point[] { new Point(centre.X - 1, centre.Y - a), new Point(centre.X - 1, centre.Y + a), new Point(centre.X - 1 + a, centre.Y) };
					break;
				default:
					points = new Point[] { new Point(centre.X + 1, centre.Y - a), new Point(centre.X + 1, centre.Y + a), new Point(centre.X + 1 - a, centre.Y) };
					break;
			}
			g.FillPolygon(SystemBrushes.ControlDarkDark, points);
		}

		private DockStyle Opposite(DockStyle dock)
		{
			switch (dock)
			{
				case DockStyle.Top:
					return DockStyle.Bottom;
				case DockStyle.Bottom:
					return DockStyle.Top;
				case DockStyle.Right:
					return DockStyle.Left;
				default:
					return DockStyle.Right;
			}
		}

		#endregion
	}
}
