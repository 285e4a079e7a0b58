using System;
using System.Drawing;
using System.Windows.Forms;
using Talterex.WinForms.Common;

namespace Talterex.WinForms.Controls.ShortcutBarBase
{
	/// <summary>
	/// A header strip inside a pane, docked at the top, that shows its Text in the look of the
	/// bar that holds it.
	/// </summary>
	public class ShortcutBarCaption : Control
	{
		public ShortcutBarCaption()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			Dock = DockStyle.Top;
		}

		protected override Size DefaultSize
		{
			get { return new Size(150, 19); }
		}

		/// <summary>
		/// The look of the bar that holds the caption, or of ThemeManager.Theme outside a bar.
		/// </summary>
		internal PaintTheme PaintLook
		{
			get
			{
				for (Control parent = Parent; parent != null; parent = parent.Parent)
				{
					ShortcutBar bar = parent as ShortcutBar;
					if (bar != null)
						return bar.PaintLook;
				}
				return DrawHelpers.GetPaintLook(ThemeManager.Theme);
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			Invalidate();
			base.OnTextChanged(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			DrawHelpers.DrawCaption(e.Graphics, ClientRectangle, Text, Font, PaintLook);
			base.OnPaint(e);
		}
	}
}
