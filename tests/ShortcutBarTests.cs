/*
 * Tests the ShortcutBar control built in code without a form. They cover how ExpandedLines,
 * ShowActiveItemOnTop, ShowExpandButton and the bar's width decide whether a pane gets a large
 * button, a small button or an entry in the expand menu, and how a pane's minimum size limits the
 * gripper unless AllowFreeResize is set. They also cover the layout left when the caption or
 * client pane is hidden, painting for each theme, and the evaluation license kept in the registry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Talterex.WinForms.Common;
using Talterex.WinForms.Common.Dialogs;
using Talterex.WinForms.Common.Licensing;
using Talterex.WinForms.Controls.ShortcutBarBase;
using Xunit;

namespace Talterex.Tests
{
	public class ShortcutBarTests
	{
		static ShortcutBar NewBar(int panes, Size size)
		{
			ShortcutBar bar = new ShortcutBar();
			bar.Size = size;
			for (int i = 0; i < panes; i++)
				bar.Panes.AddRange(new[] { new ShortcutBarPane { Text = "Pane" + i } });
			bar.SelectedPane = bar.Panes[0];
			return bar;
		}

		static string[] Names(ShortcutBar bar, bool large)
		{
			// Returns the pane names of the large or small buttons in button order, skipping the
			// expand button, which has no pane.
			return bar.Buttons.Where(b => b.Pane != null && b.Large == large).Select(b => b.Pane.Text).ToArray();
		}

		[Fact]
		public void ExpandedLinesAndShowActiveItemOnTopDecideTheLargeAndSmallButtons()
		{
			using (ShortcutBar bar = NewBar(4, new Size(200, 400)))
			{
				// With two lines the first two panes get large buttons and the rest small ones,
				// and the small row begins exactly where the last large button ends.
				bar.ExpandedLines = 2;
				Assert.Equal(new[] { "Pane0", "Pane1" }, Names(bar, true));
				Assert.Equal(new[] { "Pane2", "Pane3" }, Names(bar, false));
				Assert.Equal(bar.Buttons.First(b => !b.Large).Bounds.Top, bar.Buttons.Last(b => b.Large).Bounds.Bottom);

				// With the last pane selected, ShowActiveItemOnTop moves it to the first line and
				// shifts the others down one place: Pane3 and Pane0 are large, Pane1 and Pane2
				// small.
				bar.SelectedPane = bar.Panes[3];
				bar.ShowActiveItemOnTop = true;
				Assert.Equal(new[] { "Pane3", "Pane0" }, Names(bar, true));
				Assert.Equal(new[] { "Pane1", "Pane2" }, Names(bar, false));
			}
		}

		[Fact]
		public void PanesThatDoNotFitTheBottomRowAreInTheExpandMenu()
		{
			// The width fits the expand button and two small buttons, plus 2 and 10 pixels, which
			// is not enough for a third small button.
			using (ShortcutBar bar = NewBar(5, new Size(2 + ShortcutBar.ExpandButtonWidth + 2 * ShortcutBar.SmallButtonWidth + 10, 400)))
			{
				bar.ExpandedLines = 1;
				// With one line Pane0 is large, Pane1 and Pane2 fit in the small row, and Pane3
				// and Pane4 follow the menu's two fixed items.
				Assert.Equal(new[] { "Pane1", "Pane2" }, Names(bar, false));
				ContextMenu menu = bar.CreateExpandMenu();
				Assert.Equal(new[] { "Show More Buttons", "Show Fewer Buttons", "Pane3", "Pane4" },
					menu.MenuItems.Cast<MenuItem>().Select(item => item.Text).ToArray());

				int changes = 0;
				bar.SelectedPaneChanged += delegate { changes++; };
				// Picking a pane from the menu selects it and raises SelectedPaneChanged exactly
				// once.
				menu.MenuItems[2].PerformClick();
				Assert.Same(bar.Panes[3], bar.SelectedPane);
				Assert.Equal(1, changes);

				// Without the expand button its space takes a third small button.
				bar.ShowExpandButton = false;
				Assert.DoesNotContain(bar.Buttons, b => b.Pane == null);
				Assert.Equal(3, Names(bar, false).Length);
			}
		}

		[Fact]
		public void TheGripperIsHeldByTheMinimumSizeUnlessAllowFreeResize()
		{
			using (ShortcutBar bar = NewBar(8, new Size(200, 400)))
			{
				// A minimum height of 150 on Pane0 stops a long drag up: the client area ends less
				// than one button height above 150, and Show More Buttons is disabled.
				bar.Panes[0].MinimumSize = new Size(0, 150);
				TestSupport.DragGripper(bar, -10 * ShortcutBar.ButtonHeight);
				Assert.InRange(bar.ClientBounds.Height, 150, 150 + ShortcutBar.ButtonHeight - 1);
				Assert.False(bar.CreateExpandMenu().MenuItems[0].Enabled);

				int held = bar.ExpandedLines;
				// With AllowFreeResize the same minimum no longer holds: one more line is added,
				// the client area can drop below 150, and the pane's container still ends at the
				// gripper's top.
				bar.AllowFreeResize = true;
				TestSupport.DragGripper(bar, -ShortcutBar.ButtonHeight);
				Assert.Equal(held + 1, bar.ExpandedLines);
				TestSupport.DragGripper(bar, -10 * ShortcutBar.ButtonHeight);
				Assert.InRange(bar.ClientBounds.Height, 0, 149);
				Assert.Equal(bar.GripperBounds.Top, bar.Panes[0].Parent.Bounds.Bottom);

				// Dragging far down removes every line, so Show Fewer Buttons is disabled.
				TestSupport.DragGripper(bar, 20 * ShortcutBar.ButtonHeight);
				Assert.Equal(0, bar.ExpandedLines);
				Assert.False(bar.CreateExpandMenu().MenuItems[1].Enabled);
			}
		}

		[Fact]
		public void WithoutClientPaneOrCaptionTheirPartsAreLeftOut()
		{
			using (ShortcutBar bar = NewBar(3, new Size(200, 400)))
			{
				bar.ExpandedLines = 1;
				Assert.True(bar.HeaderBounds.Height > 0);
				// Hiding the selected pane's caption empties the header, and the client area then
				// starts at y = 1.
				bar.Panes[0].CaptionVisible = false;
				Assert.Equal(Rectangle.Empty, bar.HeaderBounds);
				Assert.Equal(1, bar.ClientBounds.Top);

				// Hiding the client pane empties the client and gripper bounds and hides the pane.
				// The large line and the small row fill the bottom, so in the 400-pixel bar the
				// large button's top is 399 minus two button heights.
				bar.ClientPaneVisible = false;
				Assert.Equal(Rectangle.Empty, bar.ClientBounds);
				Assert.Equal(Rectangle.Empty, bar.GripperBounds);
				Assert.False(bar.Panes[0].Visible);
				Assert.Equal(399 - 2 * ShortcutBar.ButtonHeight, bar.Buttons.Single(b => b.Large).Bounds.Top);
			}
		}

		/// <summary>
		/// Paints the bar into a bitmap by calling the protected OnPaint, then samples a pixel just
		/// inside the header.
		/// </summary>
		static Color HeaderColour(ShortcutBar bar)
		{
			using (Bitmap bitmap = new Bitmap(bar.Width, bar.Height))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					typeof(Control).GetMethod("OnPaint", BindingFlags.Instance | BindingFlags.NonPublic)
						.Invoke(bar, new object[] { new PaintEventArgs(g, bar.ClientRectangle) });
				}
				return bitmap.GetPixel(bar.HeaderBounds.X + 2, bar.HeaderBounds.Y + 3);
			}
		}

		[Fact]
		public void TheBarPaintsInTheLookOfThemeManagerOrOfItsOwnTheme()
		{
			using (ShortcutBar bar = NewBar(2, new Size(200, 400)))
			{
				ShortcutBarCaption caption = new ShortcutBarCaption();
				bar.Panes[0].Controls.Add(caption);
				try
				{
					HashSet<Color> colours = new HashSet<Color>();
					// The four themes give four different header colours, and both the bar and a
					// caption placed in its pane take their look from ThemeManager.
					foreach (PaintTheme theme in new[] { PaintTheme.System, PaintTheme.PaintRuntimeThemeOfficeXP, PaintTheme.PaintRuntimeThemeOffice2003, PaintTheme.PaintRuntimeThemeOffice2007 })
					{
						ThemeManager.Theme = theme;
						Assert.Equal(DrawHelpers.GetPaintLook(theme), bar.PaintLook);
						Assert.Equal(bar.PaintLook, caption.PaintLook);
						colours.Add(HeaderColour(bar));
					}
					Assert.Equal(4, colours.Count);

					// The Native theme gives the bar the PaintRuntimeThemeOffice2000 look. Setting
					// the bar's own Theme overrides ThemeManager for the bar and for its caption.
					ThemeManager.Theme = PaintTheme.PaintRuntimeThemeNative;
					Assert.Equal(PaintTheme.PaintRuntimeThemeOffice2000, bar.PaintLook);
					bar.Theme = ShortcutBarTheme.ShortcutBarThemeOffice2007;
					Assert.Equal(PaintTheme.PaintRuntimeThemeOffice2007, caption.PaintLook);
				}
				finally
				{
					ThemeManager.Theme = PaintTheme.System;
				}
			}
		}

		static RegistryKey TrialKey()
		{
			// CreateSubKey opens the trial key for writing and creates it if it does not exist.
			return Registry.ClassesRoot.CreateSubKey(@"LICENSES\10A27A9D-97C0-45E4-8B37-A4D823002E67");
		}

		[Fact]
		public void TheFirstUseStartsTheEvaluation()
		{
			using (new ShortcutBar())
			{
				// Creating a control records Evaluation in the provider's license table. The
				// first-use value, a tick count stored as a string under the type's upper-case
				// GUID, must fall within the last 30 days.
				Assert.Equal("Evaluation", EncryptedFileLicenseProvider.licenseInfo[typeof(ShortcutBar).ToString()]);
				using (RegistryKey key = TrialKey())
				{
					long firstUse = long.Parse((string)key.GetValue(typeof(ShortcutBar).GUID.ToString().ToUpper()));
					Assert.InRange(firstUse, DateTime.Now.AddDays(-30).Ticks, DateTime.Now.Ticks);
				}
			}
		}

		[Fact]
		public void AnExpiredTrialShowsTheExpireDialogAndRefusesTheControl()
		{
			string name = typeof(ShortcutBar).GUID.ToString().ToUpper();
			object firstUse;
			using (new ShortcutBar())
			using (RegistryKey key = TrialKey())
			{
				firstUse = key.GetValue(name);
				// Moves the first use 31 days back, past the 30-day window checked above, so the
				// next construction finds the trial over.
				key.SetValue(name, DateTime.Now.AddDays(-31).Ticks.ToString());
			}
			try
			{
				string text = null;
				TestSupport.WhenShown<ExpireDlg>(dialog => text = dialog.Controls[0].Text);
				// Construction shows ExpireDlg, whose first control holds the message, then throws
				// LicenseException and leaves no entry for the type in the license table.
				Assert.Throws<LicenseException>(() => new ShortcutBar());
				Assert.Contains("Your evaluation period expired", text);
				Assert.False(EncryptedFileLicenseProvider.licenseInfo.ContainsKey(typeof(ShortcutBar).ToString()));
			}
			finally
			{
				// The saved first-use value is written back, so later tests still find a running
				// trial.
				using (RegistryKey key = TrialKey())
					key.SetValue(name, firstUse);
			}
		}
	}
}
