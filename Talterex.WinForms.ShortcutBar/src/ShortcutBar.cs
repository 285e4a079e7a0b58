/*
 * Draws an Outlook-style bar and lets the user choose which of its panes fills the client area.
 * Reposition turns the pane list, the selection and the options into ButtonItem rectangles,
 * overflow panes and header, client and gripper bounds. OnPaint and the mouse handlers read only
 * these results. Clicks, gripper drags and the expand menu change SelectedPane or ExpandedLines,
 * and each of those setters calls Reposition again. Between BeginInit and EndInit, layout is held
 * back. Theme changes, whether made on the bar or globally through ThemeManager, repaint the bar
 * and every control inside it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Talterex.WinForms.Common;
using Talterex.WinForms.Common.Licensing;
using Talterex.WinForms.Common.Themes;

namespace Talterex.WinForms.Controls.ShortcutBarBase
{
	/// <summary>
	/// An Outlook style bar. From top to bottom, inside a one-pixel frame: the header with the
	/// selected pane's Text, the client area that shows the selected pane, the gripper, the large
	/// buttons and the bottom row of small buttons with the expand button.
	/// </summary>
	[LicenseProvider(typeof(EncryptedFileLicenseProvider))]
	public class ShortcutBar : Control, ISupportInitialize
	{
		/// <summary>
		/// Large buttons and the bottom row are 32 px high, small buttons are 24 px wide, the
		/// expand button is 18 px wide and the gripper is 7 px high.
		/// </summary>
		internal const int ButtonHeight = 32;
		internal const int SmallButtonWidth = 24;
		internal const int ExpandButtonWidth = 18;
		internal const int GripperHeight = 7;

		/// <summary>
		/// A button of the bar: a pane's large or small button, or the expand button (no pane).
		/// </summary>
		internal sealed class ButtonItem
		{
			/// <summary>
			/// A null Pane marks the expand button. Reposition gives each pane at most one button,
			/// so a pane identifies its button for hot and pressed tracking.
			/// </summary>
			public readonly ShortcutBarPane Pane;
			public readonly Rectangle Bounds;
			public readonly bool Large;

			public ButtonItem(ShortcutBarPane pane, Rectangle bounds, bool large)
			{
				Pane = pane;
				Bounds = bounds;
				Large = large;
			}
		}

		private License license;
		/// <summary>
		/// Reposition sets this control's bounds to ClientBounds and places the selected pane at
		/// its origin, so pane coordinates are relative to it.
		/// </summary>
		internal readonly Control ClientArea = new Control();
		private readonly ShortcutBarPaneCollection panes;
		private ShortcutBarPane selectedPane;
		private ShortcutBarTheme theme = ShortcutBarTheme.ShortcutBarThemeUseCurrentTheme;
		/// <summary>
		/// Stored unclamped; Reposition limits it to between 0 and the pane count only when it lays
		/// out. For example, 5 with 3 panes gives 3 large buttons.
		/// </summary>
		private int expandedLines;
		private int baseReferencedFontSize = 11;
		private bool clientPaneVisible = true;
		private bool showExpandButton = true;
		private bool showActiveItemOnTop;
		private bool allowFreeResize;
		/// <summary>
		/// While true, Reposition returns at once; EndInit clears it and lays out once.
		/// </summary>
		private bool initializing;

		/// <summary>
		/// Built on demand by HeaderFont and disposed and cleared when BaseReferencedFontSize
		/// changes or the bar is disposed.
		/// </summary>
		private Font headerFont;
		/// <summary>
		/// Reposition sets these bounds and leaves them Rectangle.Empty for parts that are hidden,
		/// which OnPaint tests.
		/// </summary>
		internal Rectangle HeaderBounds { get; private set; }
		internal Rectangle ClientBounds { get; private set; }
		internal Rectangle GripperBounds { get; private set; }
		/// <summary>
		/// Holds the large buttons from top to bottom, then the expand button, then the small
		/// buttons from left to right; HitTest returns the first one that contains a point.
		/// </summary>
		internal readonly List<ButtonItem> Buttons = new List<ButtonItem>();
		/// <summary>
		/// Panes that got neither a large nor a small button, in display order; the expand menu
		/// lists them.
		/// </summary>
		internal readonly List<ShortcutBarPane> OverflowPanes = new List<ShortcutBarPane>();

		/// <summary>
		/// hotItem is the button under the pointer and pressedItem the button where the left button
		/// went down; either may be null.
		/// </summary>
		private ButtonItem hotItem, pressedItem;
		private bool dragging;
		private int dragStartY, dragStartLines;
		/// <summary>
		/// Kept so the previous menu can be disposed when a new one is built or when the bar is
		/// disposed.
		/// </summary>
		private ContextMenu expandMenu;

		public ShortcutBar()
		{
			// LicenseManager.Validate throws a LicenseException when no licence can be granted, so
			// construction stops here.
			license = LicenseManager.Validate(typeof(ShortcutBar), this);
			panes = new ShortcutBarPaneCollection(this);
			Controls.Add(ClientArea);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			// The static event holds a reference to this bar until Dispose removes the handler.
			ThemeManager.ThemeChanged += new EventHandler(ThemeManager_ThemeChanged);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// A new delegate of the same method and target compares equal, so this removes the
				// handler added in the constructor.
				ThemeManager.ThemeChanged -= new EventHandler(ThemeManager_ThemeChanged);
				if (license != null)
				{
					license.Dispose();
					license = null;
				}
				if (headerFont != null)
					headerFont.Dispose();
				if (expandMenu != null)
					expandMenu.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Properties
		/// <summary>
		/// The panes in the order of their buttons.
		/// </summary>
		public ShortcutBarPaneCollection Panes
		{
			get { return panes; }
		}

		/// <summary>
		/// The pane that fills the client area; every change raises SelectedPaneChanged.
		/// </summary>
		public ShortcutBarPane SelectedPane
		{
			get { return selectedPane; }
			set
			{
				// Assigning the current pane again neither lays out nor raises the event.
				if (value == selectedPane)
					return;
				selectedPane = value;
				Reposition();
				OnSelectedPaneChanged(EventArgs.Empty);
			}
		}

		public ShortcutBarTheme Theme
		{
			get { return theme; }
			set
			{
				theme = value;
				// Only repaints: the theme changes colours, not sizes. InvalidateAll also reaches
				// the captions inside the panes.
				InvalidateAll(this);
			}
		}

		/// <summary>
		/// How many panes are shown as large buttons.
		/// </summary>
		public int ExpandedLines
		{
			get { return expandedLines; }
			set
			{
				// No limit is applied here; the mouse and the expand menu check CanShowLines
				// before they set this.
				expandedLines = value;
				Reposition();
			}
		}

		/// <summary>
		/// The point size of the bold font in which the header shows the selected pane's Text.
		/// </summary>
		public int BaseReferencedFontSize
		{
			get { return baseReferencedFontSize; }
			set
			{
				// The cached font is dropped so that HeaderFont rebuilds it at the new size, and
				// Reposition runs because the header height follows the font height.
				baseReferencedFontSize = value;
				if (headerFont != null)
					headerFont.Dispose();
				headerFont = null;
				Reposition();
			}
		}

		public bool ClientPaneVisible
		{
			get { return clientPaneVisible; }
			set
			{
				clientPaneVisible = value;
				Reposition();
			}
		}

		public bool ShowExpandButton
		{
			get { return showExpandButton; }
			set
			{
				showExpandButton = value;
				Reposition();
			}
		}

		/// <summary>
		/// Whether the selected pane's button comes first among the buttons.
		/// </summary>
		public bool ShowActiveItemOnTop
		{
			get { return showActiveItemOnTop; }
			set
			{
				showActiveItemOnTop = value;
				Reposition();
			}
		}

		/// <summary>
		/// Whether the gripper may make the client area lower than the selected pane's MinimumSize.
		/// </summary>
		public bool AllowFreeResize
		{
			get { return allowFreeResize; }
			// No layout is needed, since only CanShowLines reads this flag when the line count
			// grows.
			set { allowFreeResize = value; }
		}

		/// <summary>
		/// The look the bar paints in, with UseCurrentTheme resolved through ThemeManager.Theme.
		/// </summary>
		internal PaintTheme PaintLook
		{
			get
			{
				// Any value other than the four fixed looks, including UseCurrentTheme, falls to
				// the global theme; GetPaintLook maps System, native and default to Office 2000.
				switch (theme)
				{
					case ShortcutBarTheme.ShortcutBarThemeOffice2000:
						return PaintTheme.PaintRuntimeThemeOffice2000;
					case ShortcutBarTheme.ShortcutBarThemeOfficeXP:
						return PaintTheme.PaintRuntimeThemeOfficeXP;
					case ShortcutBarTheme.ShortcutBarThemeOffice2003:
						return PaintTheme.PaintRuntimeThemeOffice2003;
					case ShortcutBarTheme.ShortcutBarThemeOffice2007:
						return PaintTheme.PaintRuntimeThemeOffice2007;
					default:
						return DrawHelpers.GetPaintLook(ThemeManager.Theme);
				}
			}
		}

		private Font HeaderFont
		{
			get
			{
				if (headerFont == null)
					headerFont = new Font(Font.FontFamily, baseReferencedFontSize, FontStyle.Bold);
				return headerFont;
			}
		}

		private int HeaderHeight
		{
			// The header is the bold font's height plus 6 px (a 16 px font gives 22), or 0 when
			// nothing is selected or the pane hides its caption.
			get { return (selectedPane != null && selectedPane.CaptionVisible) ? HeaderFont.Height + 6 : 0; }
		}
		#endregion

		public event EventHandler SelectedPaneChanged;

		protected virtual void OnSelectedPaneChanged(EventArgs e)
		{
			if (SelectedPaneChanged != null)
				SelectedPaneChanged(this, e);
		}

		#region ISupportInitialize
		public void BeginInit()
		{
			initializing = true;
		}

		public void EndInit()
		{
			initializing = false;
			// One layout covers all the property changes made since BeginInit.
			Reposition();
		}
		#endregion

		#region Layout
		/// <summary>
		/// Lays out the header, client area, gripper and buttons again and repaints.
		/// </summary>
		public void Reposition()
		{
			// Also returns while panes is still null, that is, before the constructor has created
			// the collection.
			if (initializing || panes == null)
				return;

			Buttons.Clear();
			OverflowPanes.Clear();
			// Hidden parts must read as Empty, because OnPaint and OnMouseDown test them.
			HeaderBounds = ClientBounds = GripperBounds = Rectangle.Empty;
			// Stays one pixel inside each edge, leaving room for the border that OnPaint draws
			// last.
			Rectangle frame = Rectangle.Inflate(ClientRectangle, -1, -1);

			List<ShortcutBarPane> order = new List<ShortcutBarPane>();
			foreach (ShortcutBarPane pane in panes)
				order.Add(pane);
			// Remove returns false when there is no selection or the selected pane is not in the
			// collection, and then the order is left as it is.
			if (showActiveItemOnTop && order.Remove(selectedPane))
				order.Insert(0, selectedPane);

			// For example, with 300 px client height (frame bottom 299) and 3 large buttons:
			// bottomTop = 299 - 32 = 267 and largeTop = 267 - 96 = 171.
			int large = Math.Max(0, Math.Min(expandedLines, order.Count));
			int bottomTop = frame.Bottom - ButtonHeight;
			int largeTop = bottomTop - large * ButtonHeight;
			for (int i = 0; i < large; i++)
				Buttons.Add(new ButtonItem(order[i], new Rectangle(frame.X, largeTop + i * ButtonHeight, frame.Width, ButtonHeight), true));

			int right = frame.Right;
			if (showExpandButton)
			{
				right -= ExpandButtonWidth;
				Buttons.Add(new ButtonItem(null, new Rectangle(right, bottomTop, ExpandButtonWidth, ButtonHeight), false));
			}
			// Small buttons fill the width left of the expand button, up to the panes still
			// without a button. For example, with 200 px width, right = 199 - 18 = 181 and (181 -
			// 1) / 24 = 7 slots; with 12 panes and 3 large buttons, 7 are small and 2 overflow.
			int small = Math.Min(Math.Max(0, (right - frame.X) / SmallButtonWidth), order.Count - large);
			// The small buttons are aligned to the right against the expand button, so spare width
			// stays at the left.
			int left = right - small * SmallButtonWidth;
			for (int i = 0; i < small; i++)
				Buttons.Add(new ButtonItem(order[large + i], new Rectangle(left + i * SmallButtonWidth, bottomTop, SmallButtonWidth, ButtonHeight), false));
			OverflowPanes.AddRange(order.GetRange(large + small, order.Count - large - small));

			// When the client pane is hidden, the header, client area and gripper all stay Empty,
			// so no gripper drag can start.
			if (clientPaneVisible)
			{
				GripperBounds = new Rectangle(frame.X, largeTop - GripperHeight, frame.Width, GripperHeight);
				if (HeaderHeight > 0)
					HeaderBounds = new Rectangle(frame.X, frame.Y, frame.Width, HeaderHeight);
				int top = frame.Y + HeaderHeight;
				// The height cannot go below 0. In the example above, with a 22 px header: top =
				// 23, the gripper is at 164 and the client height is 141.
				ClientBounds = new Rectangle(frame.X, top, frame.Width, Math.Max(0, GripperBounds.Y - top));
			}
			// A pane that its MinimumSize keeps taller than the client area is cut there.
			ClientArea.Bounds = ClientBounds;
			foreach (ShortcutBarPane pane in panes)
			{
				// Every pane but the selected one is hidden, and all of them are hidden when the
				// client pane is off.
				bool show = clientPaneVisible && pane == selectedPane;
				if (show)
					pane.Bounds = new Rectangle(Point.Empty, ClientBounds.Size);
				pane.Visible = show;
			}
			Invalidate();
		}

		/// <summary>
		/// Whether the given number of large buttons is allowed: never below 0 nor above the pane
		/// count, and more buttons may not make the client area lower than the selected pane's
		/// MinimumSize unless AllowFreeResize.
		/// </summary>
		private bool CanShowLines(int lines)
		{
			if (lines < 0 || lines > panes.Count)
				return false;
			if (lines <= expandedLines)
				return true;
			int minimum = (allowFreeResize || selectedPane == null) ? 0 : selectedPane.MinimumSize.Height;
			int clientHeight = ClientSize.Height - 2 - HeaderHeight - GripperHeight - (lines + 1) * ButtonHeight;
			return clientHeight >= minimum;
		}

		protected override void OnResize(EventArgs e)
		{
			// The layout is redone before the base raises Resize, so handlers see the new bounds.
			Reposition();
			base.OnResize(e);
		}
		#endregion

		#region Mouse
		private ButtonItem HitTest(Point point)
		{
			foreach (ButtonItem item in Buttons)
			{
				if (item.Bounds.Contains(point))
					return item;
			}
			return null;
		}

		private static bool SameButton(ButtonItem a, ButtonItem b)
		{
			// Two expand buttons (both with a null pane) count as the same button; null never
			// matches anything.
			return a != null && b != null && a.Pane == b.Pane;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// The gripper wins over the buttons. Capture keeps mouse events coming while the
				// pointer is dragged outside the bar.
				if (GripperBounds.Contains(e.Location))
				{
					dragging = true;
					dragStartY = e.Y;
					dragStartLines = expandedLines;
					Capture = true;
				}
				else
				{
					// Null when the press is not on a button, and then the release cannot click
					// anything.
					pressedItem = HitTest(e.Location);
					Invalidate();
				}
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (dragging)
			{
				// One large-button height up shows one more button, one down one fewer, as far
				// as the limits allow.
				int lines = dragStartLines + (dragStartY - e.Y) / ButtonHeight;
				// Division truncates toward zero. From 2 lines, dragging up 70 px asks for 2 + 2 =
				// 4 and dragging down 40 px asks for 2 - 1 = 1. The loop moves one line at a time
				// so that each step is checked, and it stops at the first step CanShowLines
				// refuses.
				int step = Math.Sign(lines - expandedLines);
				while (lines != expandedLines && CanShowLines(expandedLines + step))
					ExpandedLines = expandedLines + step;
			}
			else
			{
				ButtonItem item = HitTest(e.Location);
				// Repaints only when the hovered button changes, not on every move.
				if (!SameButton(item, hotItem))
				{
					hotItem = item;
					Invalidate();
				}
				Cursor = GripperBounds.Contains(e.Location) ? Cursors.SizeNS : Cursors.Default;
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			ButtonItem item = HitTest(e.Location);
			// A click needs the left button to be released over the button it went down on, and it
			// must not end a gripper drag.
			bool clicked = e.Button == MouseButtons.Left && !dragging && SameButton(item, pressedItem);
			// The press, drag and capture state is cleared on any button release, clicked or not.
			pressedItem = null;
			dragging = false;
			Capture = false;
			Invalidate();
			if (clicked)
			{
				if (item.Pane != null)
				{
					SelectedPane = item.Pane;
				}
				else
				{
					if (expandMenu != null)
						expandMenu.Dispose();
					expandMenu = CreateExpandMenu();
					// The menu opens at the expand button's top right corner.
					expandMenu.Show(this, new Point(item.Bounds.Right, item.Bounds.Top));
				}
			}
			base.OnMouseUp(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			hotItem = null;
			Invalidate();
			base.OnMouseLeave(e);
		}

		/// <summary>
		/// The expand button's menu: Show More Buttons, Show Fewer Buttons, then the panes that
		/// did not fit; choosing a pane selects it.
		/// </summary>
		internal ContextMenu CreateExpandMenu()
		{
			ContextMenu menu = new ContextMenu();
			// The handlers read expandedLines when they run; Enabled reflects the limits at the
			// time the menu is built.
			MenuItem more = menu.MenuItems.Add("Show More Buttons", (sender, e) => ExpandedLines = expandedLines + 1);
			more.Enabled = CanShowLines(expandedLines + 1);
			MenuItem fewer = menu.MenuItems.Add("Show Fewer Buttons", (sender, e) => ExpandedLines = expandedLines - 1);
			fewer.Enabled = CanShowLines(expandedLines - 1);
			foreach (ShortcutBarPane pane in OverflowPanes)
			{
				// Each menu handler captures its own pane through this local.
				ShortcutBarPane target = pane;
				menu.MenuItems.Add(pane.Text, (sender, e) => SelectedPane = target);
			}
			return menu;
		}
		#endregion

		#region Painting
		private void ThemeManager_ThemeChanged(object sender, EventArgs e)
		{
			InvalidateAll(this);
		}

		/// <summary>
		/// Repaints a control and all the controls inside it, so the captions in the panes
		/// take the new look too.
		/// </summary>
		private static void InvalidateAll(Control control)
		{
			control.Invalidate();
			foreach (Control child in control.Controls)
				InvalidateAll(child);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// The look is resolved once, so the whole paint uses the same theme.
			PaintTheme look = PaintLook;
			Rectangle bounds = ClientRectangle;
			Color frameColor;
			switch (look)
			{
				case PaintTheme.PaintRuntimeThemeOfficeXP:
					using (Brush brush = new SolidBrush(OfficeXPThemeColors.Background))
						g.FillRectangle(brush, bounds);
					frameColor = OfficeXPThemeColors.PopupBarFrame;
					break;
				case PaintTheme.PaintRuntimeThemeOffice2003:
					DrawHelpers.FillGradient(g, bounds, ColorManager.LightColor(SystemColors.Window, SystemColors.Control, 50), SystemColors.Control);
					frameColor = SystemColors.ControlDark;
					break;
				case PaintTheme.PaintRuntimeThemeOffice2007:
					DrawHelpers.FillGradient(g, bounds, Office2007ThemeColors.ToolbarFaceLight, Office2007ThemeColors.ToolbarFaceDark);
					frameColor = Office2007ThemeColors.BarFrameBorder;
					break;
				default:
					g.FillRectangle(SystemBrushes.Control, bounds);
					frameColor = SystemColors.ControlDark;
					break;
			}

			// A non-empty header implies the last layout had a selected pane with a visible
			// caption.
			if (!HeaderBounds.IsEmpty)
				DrawHelpers.DrawCaption(g, HeaderBounds, selectedPane.Text, HeaderFont, look);
			if (!GripperBounds.IsEmpty)
				DrawGripper(g, look);
			Rectangle frame = Rectangle.Inflate(bounds, -1, -1);
			// A plain face is painted across the whole bottom row first, so the area left of the
			// small buttons matches them.
			DrawButtonFace(g, new Rectangle(frame.X, frame.Bottom - ButtonHeight, frame.Width, ButtonHeight), look, frameColor, false, false, false);
			foreach (ButtonItem item in Buttons)
				DrawButton(g, item, look, frameColor);

			// The border is drawn last, over the edges of the faces.
			using (Pen pen = new Pen(frameColor))
				g.DrawRectangle(pen, 0, 0, bounds.Width - 1, bounds.Height - 1);
			base.OnPaint(e);
		}

		private void DrawGripper(Graphics g, PaintTheme look)
		{
			Rectangle rect = GripperBounds;
			// The 2003 look and the default look keep these dot colours.
			Color dots = SystemColors.ControlDark;
			switch (look)
			{
				case PaintTheme.PaintRuntimeThemeOfficeXP:
					using (Brush brush = new SolidBrush(OfficeXPThemeColors.PopupBarGripperBackground))
						g.FillRectangle(brush, rect);
					dots = OfficeXPThemeColors.ToolWindowBorderDark;
					break;
				case PaintTheme.PaintRuntimeThemeOffice2003:
					DrawHelpers.FillGradient(g, rect, ColorManager.LightColor(SystemColors.Window, SystemColors.Highlight, 70),
						ColorManager.LightColor(SystemColors.Window, SystemColors.Highlight, 40));
					break;
				case PaintTheme.PaintRuntimeThemeOffice2007:
					DrawHelpers.FillGradient(g, rect, Office2007ThemeColors.CaptionLight, Office2007ThemeColors.CaptionDark);
					dots = Office2007ThemeColors.ToolbarFaceShadow;
					break;
				default:
					g.FillRectangle(SystemBrushes.Control, rect);
					ControlPaint.DrawBorder3D(g, rect, Border3DStyle.RaisedInner);
					break;
			}
			using (Brush brush = new SolidBrush(dots))
			{
				// Nine 2 px dots, 4 px apart, span from 16 px left to 16 px right of the gripper's
				// centre.
				for (int i = -4; i <= 4; i++)
					g.FillRectangle(brush, rect.X + rect.Width / 2 + i * 4, rect.Y + rect.Height / 2 - 1, 2, 2);
			}
		}

		private void DrawButton(Graphics g, ButtonItem item, PaintTheme look, Color frameColor)
		{
			bool hot = SameButton(item, hotItem);
			Rectangle rect = item.Bounds;
			// The pressed face shows only while the pointer is still over the pressed button.
			Color textColor = DrawButtonFace(g, rect, look, frameColor, hot, hot && SameButton(item, pressedItem),
				item.Pane != null && item.Pane == selectedPane);

			if (item.Pane == null)
			{
				// The expand button shows a small arrow that points down.
				int x = rect.X + rect.Width / 2, y = rect.Y + rect.Height / 2;
				// The triangle is 8 px wide and 4 px high, centred on the button.
				using (Brush brush = new SolidBrush(textColor))
					g.FillPolygon(brush, new Point[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 2) });
			}
			else if (item.Large)
			{
				Image image = item.Pane.LargeImage;
				int textLeft = rect.X + 8;
				if (image != null)
				{
					// The image is drawn square at its own height, capped at the button height
					// minus 8 (24 px); the text starts 6 px after it.
					int size = Math.Min(image.Height, rect.Height - 8);
					g.DrawImage(image, new Rectangle(textLeft, rect.Y + (rect.Height - size) / 2, size, size));
					textLeft += size + 6;
				}
				// A bold font is made for each large button on each paint and disposed right away.
				using (Font font = new Font(Font, FontStyle.Bold))
					DrawHelpers.DrawText(g, new Rectangle(textLeft, rect.Y, rect.Right - textLeft, rect.Height), item.Pane.Text, font, textColor);
			}
			else if (item.Pane.SmallImage != null)
			{
				Image image = item.Pane.SmallImage;
				// The small image uses the same 24 px cap and is centred both ways.
				int size = Math.Min(image.Height, rect.Height - 8);
				g.DrawImage(image, new Rectangle(rect.X + (rect.Width - size) / 2, rect.Y + (rect.Height - size) / 2, size, size));
			}
		}

		/// <summary>
		/// Paints a button's background in the given state and returns the colour of its text.
		/// </summary>
		private static Color DrawButtonFace(Graphics g, Rectangle rect, PaintTheme look, Color frameColor, bool hot, bool pressed, bool selected)
		{
			// The Office 2003 look and the default look keep this text colour.
			Color textColor = SystemColors.ControlText;
			switch (look)
			{
				case PaintTheme.PaintRuntimeThemeOfficeXP:
				{
					// Pressed takes precedence over hot, and hot over selected.
					Color back = pressed ? OfficeXPThemeColors.PressedItemBackground :
						hot ? OfficeXPThemeColors.HottrackedItemBackground :
						selected ? OfficeXPThemeColors.SelectedItemBackground : OfficeXPThemeColors.Background;
					using (Brush brush = new SolidBrush(back))
						g.FillRectangle(brush, rect);
					if (pressed || hot || selected)
					{
						Color frame = pressed ? OfficeXPThemeColors.PressedItemFrame :
							hot ? OfficeXPThemeColors.HottrackedItemFrame : OfficeXPThemeColors.SelectedItemFrame;
						using (Pen pen = new Pen(frame))
							g.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
					}
					textColor = pressed ? OfficeXPThemeColors.PressedItemForeground :
						hot ? OfficeXPThemeColors.HottrackedItemForeground :
						selected ? OfficeXPThemeColors.SelectedItemForeground : OfficeXPThemeColors.Foreground;
					break;
				}
				case PaintTheme.PaintRuntimeThemeOffice2003:
				{
					// Mixes of the window and highlight colours mark the states.
					int light = pressed ? 45 : hot ? 85 : 65, dark = pressed ? 65 : hot ? 65 : 45;
					if (pressed || hot || selected)
						DrawHelpers.FillGradient(g, rect, ColorManager.LightColor(SystemColors.Window, SystemColors.Highlight, light),
							ColorManager.LightColor(SystemColors.Window, SystemColors.Highlight, dark));
					else
						DrawHelpers.FillGradient(g, rect, ColorManager.LightColor(SystemColors.Window, SystemColors.Control, 50),
							ColorManager.LightColor(SystemColors.Control, SystemColors.ControlDark, 70));
					using (Pen pen = new Pen(frameColor))
						g.DrawLine(pen, rect.X, rect.Y, rect.Right - 1, rect.Y);
					break;
				}
				case PaintTheme.PaintRuntimeThemeOffice2007:
				{
					ShortcutButtonColorsOffice2007 colors = GetButtonColorsOffice2007(hot, pressed, selected);
					// The face splits at marginPoint times the height: the top gradient fills the
					// part above the split and the bottom gradient the rest.
					int split = rect.Y + (int)(rect.Height * colors.marginPoint);
					DrawHelpers.FillGradient(g, new Rectangle(rect.X, rect.Y, rect.Width, split - rect.Y), colors.TopGradientBegin, colors.TopGradientEnd);
					DrawHelpers.FillGradient(g, new Rectangle(rect.X, split, rect.Width, rect.Bottom - split), colors.BottomGradientBegin, colors.BottomGradientEnd);
					using (Pen pen = new Pen(colors.Frame))
						g.DrawLine(pen, rect.X, rect.Y, rect.Right - 1, rect.Y);
					textColor = colors.TextColor;
					break;
				}
				default:
					// Selected buttons get a lighter fill; pressed or selected buttons get a
					// sunken edge, and hot ones a raised edge.
					if (selected)
					{
						using (Brush brush = new SolidBrush(ColorManager.LightColor(SystemColors.ControlLightLight, SystemColors.Control, 50)))
							g.FillRectangle(brush, rect);
					}
					if (pressed || selected)
						ControlPaint.DrawBorder3D(g, rect, Border3DStyle.SunkenOuter);
					else if (hot)
						ControlPaint.DrawBorder3D(g, rect, Border3DStyle.RaisedInner);
					break;
			}

			return textColor;
		}

		/// <summary>
		/// The Office 2007 palette of a button state: pressed and hot selected buttons share the
		/// hot selected gradients.
		/// </summary>
		private static ShortcutButtonColorsOffice2007 GetButtonColorsOffice2007(bool hot, bool pressed, bool selected)
		{
			// A pressed button uses the hot-selected palette whether or not it is selected.
			if (pressed || (hot && selected))
				return NewButtonColorsOffice2007(Office2007ThemeColors.HotSelectedButtonTopGradientBegin, Office2007ThemeColors.HotSelectedButtonTopGradientEnd,
					Office2007ThemeColors.HotSelectedButtonBottomGradientBegin, Office2007ThemeColors.HotSelectedButtonBottomGradientEnd);
			if (hot)
				return NewButtonColorsOffice2007(Office2007ThemeColors.HotButtonTopGradientBegin, Office2007ThemeColors.HotButtonTopGradientEnd,
					Office2007ThemeColors.HotButtonBottomGradientBegin, Office2007ThemeColors.HotButtonBottomGradientEnd);
			if (selected)
				return NewButtonColorsOffice2007(Office2007ThemeColors.SelectedButtonTopGradientBegin, Office2007ThemeColors.SelectedButtonTopGradientEnd,
					Office2007ThemeColors.SelectedButtonBottomGradientBegin, Office2007ThemeColors.SelectedButtonBottomGradientEnd);
			return NewButtonColorsOffice2007(Office2007ThemeColors.RegularButtonTopGradientBegin, Office2007ThemeColors.RegularButtonTopGradientEnd,
				Office2007ThemeColors.RegularButtonBottomGradientBegin, Office2007ThemeColors.RegularButtonBottomGradientEnd);
		}

		private static ShortcutButtonColorsOffice2007 NewButtonColorsOffice2007(Color topBegin, Color topEnd, Color bottomBegin, Color bottomEnd)
		{
			ShortcutButtonColorsOffice2007 colors = new ShortcutButtonColorsOffice2007();
			colors.TopGradientBegin = topBegin;
			colors.TopGradientEnd = topEnd;
			colors.BottomGradientBegin = bottomBegin;
			colors.BottomGradientEnd = bottomEnd;
			// Text colour, frame colour and split point are the same in every state; only the
			// gradients differ.
			colors.TextColor = Office2007ThemeColors.NormalText;
			colors.Frame = Office2007ThemeColors.BarFrameBorder;
			colors.marginPoint = Office2007ThemeColors.MarginPoint;
			return colors;
		}
		#endregion
	}
}
