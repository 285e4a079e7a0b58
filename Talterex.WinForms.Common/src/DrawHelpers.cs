using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Talterex.WinForms.Common.Themes;

namespace Talterex.WinForms.Common
{
	/// <summary>
	/// Painting helpers shared by the Talterex controls.
	/// </summary>
	public sealed class DrawHelpers
	{
		private DrawHelpers() {}

		/// <summary>
		/// Gets the look that a theme paints in: System, the native and the default theme paint
		/// like Office 2000.
		/// </summary>
		public static PaintTheme GetPaintLook(PaintTheme theme)
		{
			switch (theme)
			{
				case PaintTheme.PaintRuntimeThemeOfficeXP:
				case PaintTheme.PaintRuntimeThemeOffice2003:
				case PaintTheme.PaintRuntimeThemeOffice2007:
					return theme;
				default:
					return PaintTheme.PaintRuntimeThemeOffice2000;
			}
		}

		/// <summary>
		/// Fills a rectangle with a vertical gradient; an empty rectangle paints nothing.
		/// </summary>
		public static void FillGradient(Graphics g, Rectangle rect, Color top, Color bottom)
		{
			if (rect.Width <= 0 || rect.Height <= 0)
				return;
			using (LinearGradientBrush brush = new LinearGradientBrush(rect, top, bottom, LinearGradientMode.Vertical))
			{
				g.FillRectangle(brush, rect);
			}
		}

		/// <summary>
		/// Draws text left aligned and vertically centred, with an ellipsis where it is cut.
		/// </summary>
		public static void DrawText(Graphics g, Rectangle rect, string text, Font font, Color color)
		{
			using (StringFormat format = StringFormatManager.GetDefaultStringFormat())
			using (Brush brush = new SolidBrush(color))
			{
				format.FormatFlags |= StringFormatFlags.NoWrap;
				g.DrawString(text, font, brush, rect, format);
			}
		}

		/// <summary>
		/// Draws a caption strip with its text in the given look.
		/// </summary>
		public static void DrawCaption(Graphics g, Rectangle rect, string text, Font font, PaintTheme look)
		{
			Color textColor, line;
			switch (look)
			{
				case PaintTheme.PaintRuntimeThemeOfficeXP:
					using (Brush brush = new SolidBrush(OfficeXPThemeColors.PopupBarExpandedGripperBackground))
						g.FillRectangle(brush, rect);
					textColor = OfficeXPThemeColors.Foreground;
					line = OfficeXPThemeColors.ToolWindowBorderDark;
					break;
				case PaintTheme.PaintRuntimeThemeOffice2003:
					FillGradient(g, rect, ColorManager.LightColor(SystemColors.Window, SystemColors.Highlight, 70),
						ColorManager.LightColor(SystemColors.Window, SystemColors.Highlight, 40));
					textColor = SystemColors.ControlText;
					line = SystemColors.Highlight;
					break;
				case PaintTheme.PaintRuntimeThemeOffice2007:
					FillGradient(g, rect, Office2007ThemeColors.HeaderFaceLight, Office2007ThemeColors.HeaderFaceDark);
					textColor = Office2007ThemeColors.CaptionText;
					line = Office2007ThemeColors.BarFrameBorder;
					break;
				default:
					g.FillRectangle(SystemBrushes.Control, rect);
					ControlPaint.DrawBorder3D(g, rect, Border3DStyle.RaisedInner);
					textColor = SystemColors.ControlText;
					line = Color.Empty;
					break;
			}
			if (!line.IsEmpty)
			{
				using (Pen pen = new Pen(line))
					g.DrawLine(pen, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
			}
			DrawText(g, Rectangle.Inflate(rect, -4, 0), text, font, textColor);
		}
	}
}
