/*
 * Drives the sample MainForm the way a user would. Private controls are read by reflection, pane
 * buttons are clicked by calling the bar's mouse handlers at each button's centre, and menu items
 * are fired with PerformClick. Each test then checks the selected pane, the log, the theme, the
 * layout or the dialogs. Every test shows a new form and disposes of it.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ShorcutBar;
using Talterex.WinForms.Common;
using Talterex.WinForms.Common.Dialogs;
using Talterex.WinForms.Controls.ShortcutBarBase;
using Xunit;

namespace Talterex.Tests
{
	/// <summary>
	/// The ShortcutBar sample's jobs, through its MainForm as Main creates it.
	/// </summary>
	public class SampleTests
	{
		static MainForm Start()
		{
			// The form is shown because a WinForms control reports Visible as false while its
			// parent is hidden, and the tests check SelectedPane.Visible.
			MainForm form = new MainForm();
			form.Show();
			return form;
		}

		static ShortcutBar Bar(MainForm form)
		{
			return TestSupport.Field<ShortcutBar>(form, "shortcutBar");
		}

		static MenuItem Menu(MainForm form, string menu, string item)
		{
			// Menu items are matched by their exact text, including the & accelerator mark. Single
			// throws if a name is missing or appears twice.
			return form.Menu.MenuItems.Cast<MenuItem>().Single(m => m.Text == menu)
				.MenuItems.Cast<MenuItem>().Single(m => m.Text == item);
		}

		static ShortcutBar.ButtonItem Button(ShortcutBar bar, string pane)
		{
			// The expand button has no Pane, so it is skipped when buttons are matched by pane
			// text.
			return bar.Buttons.Single(b => b.Pane != null && b.Pane.Text == pane);
		}

		static string LastLog(MainForm form)
		{
			// The newest log line is the last item in the form's list box.
			ListBox log = TestSupport.Field<ListBox>(form, "listBox1");
			return (string)log.Items[log.Items.Count - 1];
		}

		[Fact]
		public void StartShowsTheBarWithMailSelectedAndItsTreesFilled()
		{
			using (MainForm form = Start())
			{
				ShortcutBar bar = Bar(form);
				Assert.Equal(DockStyle.Left, bar.Dock);
				Assert.Equal(new[] { "Mail", "Calendar", "Contacts", "Tasks", "Notes", "Folder List", "Shortcuts", "Journal" },
					bar.Panes.Cast<ShortcutBarPane>().Select(p => p.Text).ToArray());
				Assert.All(bar.Panes.Cast<ShortcutBarPane>(), p => Assert.NotNull(p.LargeImage));
				Assert.Equal("Mail", bar.SelectedPane.Text);
				Assert.True(bar.SelectedPane.Visible);

				TreeView favorites = TestSupport.Field<TreeView>(form, "treeViewFavoriteFolders");
				TreeView allMail = TestSupport.Field<TreeView>(form, "treeViewAllMail");
				// The mail tree's image list holds 12 images, its first root node has six children
				// and its second root node starts expanded.
				Assert.Equal(12, allMail.ImageList.Images.Count);
				Assert.Equal(new[] { "Inbox", "Sent Items" }, favorites.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
				Assert.Equal(6, allMail.Nodes[0].Nodes.Count);
				Assert.True(allMail.Nodes[1].IsExpanded);
			}
		}

		[Fact]
		public void ClickingAPaneButtonShowsThePaneAndLogsIt()
		{
			using (MainForm form = Start())
			{
				ShortcutBar bar = Bar(form);
				TestSupport.Click(bar, TestSupport.Center(Button(bar, "Calendar").Bounds));
				Assert.Equal("Calendar", bar.SelectedPane.Text);
				Assert.True(bar.SelectedPane.Visible);
				// Selecting another pane hides the one that was shown before.
				Assert.False(bar.Panes[0].Visible);
				Assert.Equal("Calendar selected", LastLog(form));

				TestSupport.Click(bar, TestSupport.Center(Button(bar, "Mail").Bounds));
				Assert.Equal("Mail selected", LastLog(form));
			}
		}

		[Fact]
		public void AThemeMenuItemSetsTheThemeAndIsTheOnlyOneChecked()
		{
			using (MainForm form = Start())
			{
				try
				{
					string[] items = { "Office 2000", "Office XP", "Office 2003", "Office 2007" };
					PaintTheme[] themes = { PaintTheme.PaintRuntimeThemeOffice2000, PaintTheme.PaintRuntimeThemeOfficeXP,
						PaintTheme.PaintRuntimeThemeOffice2003, PaintTheme.PaintRuntimeThemeOffice2007 };
					for (int i = 0; i < items.Length; i++)
					{
						// Each theme item sets the global theme and the bar follows it. Checking
						// one item leaves it as the only checked item starting with Office in the
						// same menu.
						Menu(form, "&Options", items[i]).PerformClick();
						Assert.Equal(themes[i], ThemeManager.Theme);
						Assert.Equal(themes[i], Bar(form).PaintLook);
						Assert.Equal(new[] { items[i] }, Menu(form, "&Options", items[i]).Parent.MenuItems.Cast<MenuItem>()
							.Where(m => m.Checked && m.Text.StartsWith("Office")).Select(m => m.Text).ToArray());
					}
				}
				finally
				{
					ThemeManager.Theme = PaintTheme.System;
				}
			}
		}

		[Fact]
		public void ClientPaneMenuHidesAndShowsTheClientPane()
		{
			using (MainForm form = Start())
			{
				ShortcutBar bar = Bar(form);
				// The Client Pane item toggles: the first click hides the client area and the
				// selected pane, and the second click shows them again.
				Menu(form, "&Options", "&Client Pane").PerformClick();
				Assert.False(bar.ClientPaneVisible);
				Assert.False(bar.SelectedPane.Visible);
				Menu(form, "&Options", "&Client Pane").PerformClick();
				Assert.True(bar.SelectedPane.Visible);
			}
		}

		[Fact]
		public void ShowExpandButtonMenuHidesAndShowsTheExpandButton()
		{
			using (MainForm form = Start())
			{
				ShortcutBar bar = Bar(form);
				MenuItem item = Menu(form, "&Options", "Show Expand Button");
				// After the first click the item is unchecked and every button on the bar has a
				// pane, so the expand button is gone.
				item.PerformClick();
				Assert.False(item.Checked);
				Assert.DoesNotContain(bar.Buttons, b => b.Pane == null);
				item.PerformClick();
				Assert.Contains(bar.Buttons, b => b.Pane == null);
			}
		}

		[Fact]
		public void ShowItemOnTopMovesTheSelectedButtonFirst()
		{
			using (MainForm form = Start())
			{
				ShortcutBar bar = Bar(form);
				TestSupport.Click(bar, TestSupport.Center(Button(bar, "Journal").Bounds));
				// With Journal selected, Show Item On Top puts its button first among the pane
				// buttons and makes it a large button.
				Menu(form, "&Options", "Show Item On Top").PerformClick();
				Assert.Equal("Journal", bar.Buttons.First(b => b.Pane != null).Pane.Text);
				Assert.True(Button(bar, "Journal").Large);
			}
		}

		[Fact]
		public void AllowFreeResizeLetsTheGripperPassTheMinimumSize()
		{
			using (MainForm form = Start())
			{
				ShortcutBar bar = Bar(form);
				// Shrinks the form so the client area is 160 pixels high. At that height a drag up
				// by one button height does not add a line, but after Allow Free Resize the same
				// drag adds one and the client area ends below 150 pixels.
				form.Height -= bar.ClientBounds.Height - 160;
				TestSupport.DragGripper(bar, -ShortcutBar.ButtonHeight);
				Assert.Equal(1, bar.ExpandedLines);

				Menu(form, "&Options", "Allow Free Resize").PerformClick();
				TestSupport.DragGripper(bar, -ShortcutBar.ButtonHeight);
				Assert.Equal(2, bar.ExpandedLines);
				Assert.True(bar.ClientBounds.Height < 150);
			}
		}

		[Fact]
		public void TheBarShowsHotAndPressedButtonsAndResizesByGripperAndExpandMenu()
		{
			using (MainForm form = Start())
			{
				ShortcutBar bar = Bar(form);
				Point calendar = TestSupport.Center(Button(bar, "Calendar").Bounds);
				// Moving over a button makes it the private hotItem, and pressing makes it
				// pressedItem. Both fields are read by reflection.
				TestSupport.Mouse(bar, "OnMouseMove", calendar);
				Assert.Same(Button(bar, "Calendar").Pane, TestSupport.Field<ShortcutBar.ButtonItem>(bar, "hotItem").Pane);
				TestSupport.Mouse(bar, "OnMouseDown", calendar);
				Assert.Same(Button(bar, "Calendar").Pane, TestSupport.Field<ShortcutBar.ButtonItem>(bar, "pressedItem").Pane);
				TestSupport.Mouse(bar, "OnMouseUp", calendar);

				// Dragging the gripper up one button height adds a second large line, and Calendar
				// becomes large. Dragging down by the same amount takes the line away again.
				TestSupport.DragGripper(bar, -ShortcutBar.ButtonHeight);
				Assert.Equal(2, bar.ExpandedLines);
				Assert.True(Button(bar, "Calendar").Large);
				TestSupport.DragGripper(bar, ShortcutBar.ButtonHeight);
				Assert.Equal(1, bar.ExpandedLines);

				// Menu items 0 and 1 of the expand menu are Show More Buttons and Show Fewer
				// Buttons, and each changes ExpandedLines by one.
				bar.CreateExpandMenu().MenuItems[0].PerformClick();
				Assert.Equal(2, bar.ExpandedLines);
				bar.CreateExpandMenu().MenuItems[1].PerformClick();
				Assert.Equal(1, bar.ExpandedLines);
			}
		}

		[Fact]
		public void TheCalendarStaysCentredWhenTheBarIsResized()
		{
			using (MainForm form = Start())
			{
				ShortcutBar bar = Bar(form);
				TestSupport.Click(bar, TestSupport.Center(Button(bar, "Calendar").Bounds));
				bar.Width += 60;
				MonthCalendar calendar = TestSupport.Field<MonthCalendar>(form, "monthCalendar");
				// After the bar is widened the month calendar is centred again, with its left edge
				// at half the spare width, using integer division.
				Assert.Equal((bar.Width - calendar.Width) / 2, calendar.Left);
			}
		}

		[Fact]
		public void AboutDescribesTheShortcutBarAssemblyAndItsEvaluation()
		{
			using (MainForm form = Start())
			{
				string text = null;
				// The WhenShown timer fires while the About dialog is open, before PerformClick
				// returns, and collects the texts of the dialog's controls in order.
				TestSupport.WhenShown<AboutDialog>(dialog => text = string.Join("|", dialog.Controls.Cast<Control>().Select(c => c.Text)));
				Menu(form, "&Help", "&About").PerformClick();
				Assert.Equal("Talterex ShortcutBar|Version 2.0.2.0|Copyright © Talterex|License: Evaluation|OK", text);
			}
		}

		[Fact]
		public void ExitClosesTheWindow()
		{
			// There is no using block here, because Exit must dispose of the form itself.
			MainForm form = Start();
			Menu(form, "&File", "&Exit").PerformClick();
			Assert.True(form.IsDisposed);
		}
	}
}
