/*
 * Builds a sample window that puts a ShortcutBar with eight panes beside a client panel holding
 * two list boxes. InitializeComponent creates the layout and the menu. The Load handler then fills
 * the tree views with nodes whose icons are cut from an embedded strip image. Options menu items
 * either switch the global ThemeManager theme or toggle one bar property. After each theme switch,
 * EnableThemeMenuItems works out which theme item to check by comparing enum names as strings, and
 * every pane change is logged to the upper list box.
 */
using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Talterex.WinForms.Common;
using Talterex.WinForms.Common.Dialogs;
using Talterex.WinForms.Controls.ShortcutBarBase;

namespace ShorcutBar
{
	/// <summary>
	/// Main window of the sample; it also holds the static Main entry point.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Docked left; its Theme stays on use-current-theme, so the theme handlers restyle it only
		/// through the global ThemeManager.
		/// </summary>
		private Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBar shortcutBar;
		private Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarPane shortcutBarPaneMail;
		private Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarPane shortcutBarPaneCalendar;
		private Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarPane shortcutBarPaneContacts;
		private System.Windows.Forms.MenuItem menuItemFile;
		private System.Windows.Forms.MenuItem menuItemTheme;
		private System.Windows.Forms.MenuItem menuItemHelp;
		private System.Windows.Forms.MenuItem menuItemExit;
		private System.Windows.Forms.MenuItem menuItemOffice2000;
		private System.Windows.Forms.MenuItem menuItemOfficeXP;
		private System.Windows.Forms.MenuItem menuItemOffice2003;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItemClientPane;
		private System.Windows.Forms.TreeView treeViewFavoriteFolders;
		private System.Windows.Forms.TreeView treeViewAllMail;
		private Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarCaption captionFavoriteFolders;
		private Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarCaption captionAllMail;
		private Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarCaption captionMyCalendars;
		private Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarCaption captionContacts;
		private Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarCaption captionCurrentView;
		private System.Windows.Forms.TreeView treeViewContacts;
		private Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarPane shortcutBarTasks;
		private Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarPane shortcutBarNotes;
		private Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarPane shortcutBarFolderList;
		private Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarPane shortcutBarPaneShortcuts;
		private Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarPane shortcutBarPaneJournal;
		private System.Windows.Forms.MainMenu mainMenu;
		private Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarCaption captionAllFolders;
		private Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarCaption captionNotesView;
		private System.Windows.Forms.TreeView treeViewNotes;
		private Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarCaption captionNotes;
		private System.Windows.Forms.TreeView treeViewTasks;
		private Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarCaption captionTasks;
		private System.Windows.Forms.Panel panelTopMargin;
		private System.Windows.Forms.Panel panelLeftMargin;
		private System.Windows.Forms.Panel panelBottomMargin;
		private System.Windows.Forms.Panel panelRightMargin;
		private System.Windows.Forms.Splitter splitter;
		private System.Windows.Forms.MenuItem menuItemShowExpandButton;
		private System.Windows.Forms.MenuItem menuItemShowItemOnTop;
		private System.Windows.Forms.MenuItem menuItemAllowFreeResize;
		private System.Windows.Forms.MenuItem menuItemOffice2007;
		/// <summary>
		/// Fills the space right of the splitter; listBox1 is docked on top, splitter1 under it,
		/// and listBox2 takes the rest.
		/// </summary>
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Log of pane selections, appended by shortcutBar_SelectedPaneChanged.
		/// </summary>
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.ListBox listBox2;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.MenuItem aboutMenuItem;
		private Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarCaption shortcutBarCaption1;
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// Horizontal position is recomputed by panel2_Resize.
		/// </summary>
		private System.Windows.Forms.MonthCalendar monthCalendar;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// EnableThemeMenuItems must run after InitializeComponent because it reads
		/// shortcutBar.Theme and writes the menu items created there; it overrides the designer's
		/// Checked flag on Office 2003 with the state derived from the actual theme.
		/// </summary>
		public MainForm()
		{
			InitializeComponent();
			EnableThemeMenuItems();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows.Forms Designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemFile = new System.Windows.Forms.MenuItem();
			this.menuItemExit = new System.Windows.Forms.MenuItem();
			this.menuItemTheme = new System.Windows.Forms.MenuItem();
			this.menuItemOffice2000 = new System.Windows.Forms.MenuItem();
			this.menuItemOfficeXP = new System.Windows.Forms.MenuItem();
			this.menuItemOffice2003 = new System.Windows.Forms.MenuItem();
			this.menuItemOffice2007 = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItemClientPane = new System.Windows.Forms.MenuItem();
			this.menuItemShowExpandButton = new System.Windows.Forms.MenuItem();
			this.menuItemShowItemOnTop = new System.Windows.Forms.MenuItem();
			this.menuItemAllowFreeResize = new System.Windows.Forms.MenuItem();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.aboutMenuItem = new System.Windows.Forms.MenuItem();
			this.splitter = new System.Windows.Forms.Splitter();
			this.panelRightMargin = new System.Windows.Forms.Panel();
			this.panelBottomMargin = new System.Windows.Forms.Panel();
			this.panelLeftMargin = new System.Windows.Forms.Panel();
			this.panelTopMargin = new System.Windows.Forms.Panel();
			this.shortcutBar = new Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBar();
			this.shortcutBarPaneMail = new Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarPane();
			this.treeViewAllMail = new System.Windows.Forms.TreeView();
			this.captionAllMail = new Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarCaption();
			this.treeViewFavoriteFolders = new System.Windows.Forms.TreeView();
			this.captionFavoriteFolders = new Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarCaption();
			this.shortcutBarPaneCalendar = new Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarPane();
			this.captionMyCalendars = new Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarCaption();
			this.panel2 = new System.Windows.Forms.Panel();
			this.monthCalendar = new System.Windows.Forms.MonthCalendar();
			this.shortcutBarCaption1 = new Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarCaption();
			this.shortcutBarPaneContacts = new Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarPane();
			this.captionCurrentView = new Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarCaption();
			this.treeViewContacts = new System.Windows.Forms.TreeView();
			this.captionContacts = new Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarCaption();
			this.shortcutBarTasks = new Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarPane();
			this.treeViewTasks = new System.Windows.Forms.TreeView();
			this.captionTasks = new Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarCaption();
			this.shortcutBarNotes = new Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarPane();
			this.captionNotesView = new Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarCaption();
			this.treeViewNotes = new System.Windows.Forms.TreeView();
			this.captionNotes = new Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarCaption();
			this.shortcutBarFolderList = new Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarPane();
			this.captionAllFolders = new Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarCaption();
			this.shortcutBarPaneShortcuts = new Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarPane();
			this.shortcutBarPaneJournal = new Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarPane();
			this.panel1 = new System.Windows.Forms.Panel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.listBox2 = new System.Windows.Forms.ListBox();
			this.listBox1 = new System.Windows.Forms.ListBox();
			((System.ComponentModel.ISupportInitialize)(this.shortcutBar)).BeginInit();
			this.shortcutBar.SuspendLayout();
			this.shortcutBarPaneMail.SuspendLayout();
			this.shortcutBarPaneCalendar.SuspendLayout();
			this.panel2.SuspendLayout();
			this.shortcutBarPaneContacts.SuspendLayout();
			this.shortcutBarTasks.SuspendLayout();
			this.shortcutBarNotes.SuspendLayout();
			this.shortcutBarFolderList.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuItemFile,
																					 this.menuItemTheme,
																					 this.menuItemHelp});
			// 
			// menuItemFile
			// 
			this.menuItemFile.Index = 0;
			this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemExit});
			this.menuItemFile.Text = "&File";
			// 
			// menuItemExit
			// 
			this.menuItemExit.Index = 0;
			this.menuItemExit.Text = "&Exit";
			this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
			// 
			// menuItemTheme
			// 
			this.menuItemTheme.Index = 1;
			this.menuItemTheme.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.menuItemOffice2000,
																						  this.menuItemOfficeXP,
																						  this.menuItemOffice2003,
																						  this.menuItemOffice2007,
																						  this.menuItem1,
																						  this.menuItemClientPane,
																						  this.menuItemShowExpandButton,
																						  this.menuItemShowItemOnTop,
																						  this.menuItemAllowFreeResize});
			this.menuItemTheme.Text = "&Options";
			// 
			// menuItemOffice2000
			// 
			this.menuItemOffice2000.Index = 0;
			this.menuItemOffice2000.Text = "Office 2000";
			this.menuItemOffice2000.Click += new System.EventHandler(this.menuItemOffice2000_Click);
			// 
			// menuItemOfficeXP
			// 
			this.menuItemOfficeXP.Index = 1;
			this.menuItemOfficeXP.Text = "Office XP";
			this.menuItemOfficeXP.Click += new System.EventHandler(this.menuItemOfficeXP_Click);
			// 
			// menuItemOffice2003
			// 
			this.menuItemOffice2003.Checked = true;
			this.menuItemOffice2003.Index = 2;
			this.menuItemOffice2003.Text = "Office 2003";
			this.menuItemOffice2003.Click += new System.EventHandler(this.menuItemOffice2003_Click);
			// 
			// menuItemOffice2007
			// 
			this.menuItemOffice2007.Index = 3;
			this.menuItemOffice2007.Text = "Office 2007";
			this.menuItemOffice2007.Click += new System.EventHandler(this.menuItemOffice2007_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 4;
			this.menuItem1.Text = "-";
			// 
			// menuItemClientPane
			// 
			this.menuItemClientPane.Checked = true;
			this.menuItemClientPane.Index = 5;
			this.menuItemClientPane.Text = "&Client Pane";
			this.menuItemClientPane.Click += new System.EventHandler(this.menuItemClientPane_Click);
			// 
			// menuItemShowExpandButton
			// 
			this.menuItemShowExpandButton.Checked = true;
			this.menuItemShowExpandButton.Index = 6;
			this.menuItemShowExpandButton.Text = "Show Expand Button";
			this.menuItemShowExpandButton.Click += new System.EventHandler(this.menuItemShowExpandButton_Click);
			// 
			// menuItemShowItemOnTop
			// 
			this.menuItemShowItemOnTop.Index = 7;
			this.menuItemShowItemOnTop.Text = "Show Item On Top";
			this.menuItemShowItemOnTop.Click += new System.EventHandler(this.menuItemShowItemOnTop_Click);
			// 
			// menuItemAllowFreeResize
			// 
			this.menuItemAllowFreeResize.Index = 8;
			this.menuItemAllowFreeResize.Text = "Allow Free Resize";
			this.menuItemAllowFreeResize.Click += new System.EventHandler(this.menuItemAllowFreeResize_Click);
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.Index = 2;
			this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.aboutMenuItem});
			this.menuItemHelp.Text = "&Help";
			// 
			// aboutMenuItem
			// 
			this.aboutMenuItem.Index = 0;
			this.aboutMenuItem.Text = "&About";
			this.aboutMenuItem.Click += new System.EventHandler(this.aboutMenuItem_Click);
			// 
			// splitter
			// 
			this.splitter.Location = new System.Drawing.Point(235, 3);
			this.splitter.Name = "splitter";
			this.splitter.Size = new System.Drawing.Size(4, 471);
			this.splitter.TabIndex = 7;
			this.splitter.TabStop = false;
			// 
			// panelRightMargin
			// 
			this.panelRightMargin.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelRightMargin.Location = new System.Drawing.Point(693, 3);
			this.panelRightMargin.Name = "panelRightMargin";
			this.panelRightMargin.Size = new System.Drawing.Size(3, 471);
			this.panelRightMargin.TabIndex = 6;
			// 
			// panelBottomMargin
			// 
			this.panelBottomMargin.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottomMargin.Location = new System.Drawing.Point(3, 474);
			this.panelBottomMargin.Name = "panelBottomMargin";
			this.panelBottomMargin.Size = new System.Drawing.Size(693, 3);
			this.panelBottomMargin.TabIndex = 5;
			// 
			// panelLeftMargin
			// 
			this.panelLeftMargin.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeftMargin.Location = new System.Drawing.Point(0, 3);
			this.panelLeftMargin.Name = "panelLeftMargin";
			this.panelLeftMargin.Size = new System.Drawing.Size(3, 474);
			this.panelLeftMargin.TabIndex = 4;
			// 
			// panelTopMargin
			// 
			this.panelTopMargin.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTopMargin.Name = "panelTopMargin";
			this.panelTopMargin.Size = new System.Drawing.Size(696, 3);
			this.panelTopMargin.TabIndex = 3;
			// 
			// shortcutBar
			// 
			this.shortcutBar.BaseReferencedFontSize = 11;
			this.shortcutBar.Dock = System.Windows.Forms.DockStyle.Left;
			this.shortcutBar.ExpandedLines = 1;
			this.shortcutBar.Location = new System.Drawing.Point(3, 3);
			this.shortcutBar.Name = "shortcutBar";
			this.shortcutBar.Panes.AddRange(new Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarPane[] {
																												 this.shortcutBarPaneMail,
																												 this.shortcutBarPaneCalendar,
																												 this.shortcutBarPaneContacts,
																												 this.shortcutBarTasks,
																												 this.shortcutBarNotes,
																												 this.shortcutBarFolderList,
																												 this.shortcutBarPaneShortcuts,
																												 this.shortcutBarPaneJournal});
			this.shortcutBar.SelectedPane = this.shortcutBarPaneMail;
			this.shortcutBar.Size = new System.Drawing.Size(232, 471);
			this.shortcutBar.TabIndex = 0;
			this.shortcutBar.Theme = Talterex.WinForms.Controls.ShortcutBarBase.ShortcutBarTheme.ShortcutBarThemeUseCurrentTheme;
			this.shortcutBar.SelectedPaneChanged += new System.EventHandler(this.shortcutBar_SelectedPaneChanged);
			// 
			// shortcutBarPaneMail
			// 
			this.shortcutBarPaneMail.Controls.AddRange(new System.Windows.Forms.Control[] {
																							  this.treeViewAllMail,
																							  this.captionAllMail,
																							  this.treeViewFavoriteFolders,
																							  this.captionFavoriteFolders});
			this.shortcutBarPaneMail.LargeImage = ((System.Drawing.Image)(resources.GetObject("shortcutBarPaneMail.LargeImage")));
			this.shortcutBarPaneMail.MinimumSize = new System.Drawing.Size(0, 150);
			this.shortcutBarPaneMail.Name = "shortcutBarPaneMail";
			this.shortcutBarPaneMail.SmallImage = ((System.Drawing.Image)(resources.GetObject("shortcutBarPaneMail.SmallImage")));
			this.shortcutBarPaneMail.Text = "Mail";
			// 
			// treeViewAllMail
			// 
			this.treeViewAllMail.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treeViewAllMail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewAllMail.ImageIndex = -1;
			this.treeViewAllMail.Location = new System.Drawing.Point(0, 110);
			this.treeViewAllMail.Name = "treeViewAllMail";
			this.treeViewAllMail.SelectedImageIndex = -1;
			this.treeViewAllMail.ShowLines = false;
			this.treeViewAllMail.Size = new System.Drawing.Size(230, 264);
			this.treeViewAllMail.TabIndex = 6;
			// 
			// captionAllMail
			// 
			this.captionAllMail.Location = new System.Drawing.Point(0, 91);
			this.captionAllMail.Name = "captionAllMail";
			this.captionAllMail.Size = new System.Drawing.Size(230, 19);
			this.captionAllMail.TabIndex = 5;
			this.captionAllMail.Text = "All Mail Folders";
			// 
			// treeViewFavoriteFolders
			// 
			this.treeViewFavoriteFolders.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treeViewFavoriteFolders.Dock = System.Windows.Forms.DockStyle.Top;
			this.treeViewFavoriteFolders.ImageIndex = -1;
			this.treeViewFavoriteFolders.Location = new System.Drawing.Point(0, 19);
			this.treeViewFavoriteFolders.Name = "treeViewFavoriteFolders";
			this.treeViewFavoriteFolders.SelectedImageIndex = -1;
			this.treeViewFavoriteFolders.ShowLines = false;
			this.treeViewFavoriteFolders.Size = new System.Drawing.Size(230, 72);
			this.treeViewFavoriteFolders.TabIndex = 4;
			// 
			// captionFavoriteFolders
			// 
			this.captionFavoriteFolders.Name = "captionFavoriteFolders";
			this.captionFavoriteFolders.Size = new System.Drawing.Size(230, 19);
			this.captionFavoriteFolders.TabIndex = 3;
			this.captionFavoriteFolders.Text = "Favorite Folders";
			// 
			// shortcutBarPaneCalendar
			// 
			this.shortcutBarPaneCalendar.Controls.AddRange(new System.Windows.Forms.Control[] {
																								  this.captionMyCalendars,
																								  this.panel2,
																								  this.shortcutBarCaption1});
			this.shortcutBarPaneCalendar.LargeImage = ((System.Drawing.Image)(resources.GetObject("shortcutBarPaneCalendar.LargeImage")));
			this.shortcutBarPaneCalendar.Name = "shortcutBarPaneCalendar";
			this.shortcutBarPaneCalendar.SmallImage = ((System.Drawing.Image)(resources.GetObject("shortcutBarPaneCalendar.SmallImage")));
			this.shortcutBarPaneCalendar.Text = "Calendar";
			// 
			// captionMyCalendars
			// 
			this.captionMyCalendars.Location = new System.Drawing.Point(0, 176);
			this.captionMyCalendars.Name = "captionMyCalendars";
			this.captionMyCalendars.Size = new System.Drawing.Size(150, 19);
			this.captionMyCalendars.TabIndex = 4;
			this.captionMyCalendars.Text = "My Calendars";
			// 
			// panel2
			// 
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.monthCalendar});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 19);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(150, 157);
			this.panel2.TabIndex = 6;
			this.panel2.Resize += new System.EventHandler(this.panel2_Resize);
			// 
			// monthCalendar
			// 
			this.monthCalendar.Location = new System.Drawing.Point(26, 0);
			this.monthCalendar.Name = "monthCalendar";
			this.monthCalendar.TabIndex = 1;
			// 
			// shortcutBarCaption1
			// 
			this.shortcutBarCaption1.Name = "shortcutBarCaption1";
			this.shortcutBarCaption1.Size = new System.Drawing.Size(150, 19);
			this.shortcutBarCaption1.TabIndex = 5;
			this.shortcutBarCaption1.Text = "Calendar";
			// 
			// shortcutBarPaneContacts
			// 
			this.shortcutBarPaneContacts.Controls.AddRange(new System.Windows.Forms.Control[] {
																								  this.captionCurrentView,
																								  this.treeViewContacts,
																								  this.captionContacts});
			this.shortcutBarPaneContacts.LargeImage = ((System.Drawing.Image)(resources.GetObject("shortcutBarPaneContacts.LargeImage")));
			this.shortcutBarPaneContacts.Name = "shortcutBarPaneContacts";
			this.shortcutBarPaneContacts.SmallImage = ((System.Drawing.Image)(resources.GetObject("shortcutBarPaneContacts.SmallImage")));
			this.shortcutBarPaneContacts.Text = "Contacts";
			// 
			// captionCurrentView
			// 
			this.captionCurrentView.Location = new System.Drawing.Point(0, 72);
			this.captionCurrentView.Name = "captionCurrentView";
			this.captionCurrentView.Size = new System.Drawing.Size(150, 19);
			this.captionCurrentView.TabIndex = 7;
			this.captionCurrentView.Text = "Current View";
			// 
			// treeViewContacts
			// 
			this.treeViewContacts.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treeViewContacts.Dock = System.Windows.Forms.DockStyle.Top;
			this.treeViewContacts.ImageIndex = -1;
			this.treeViewContacts.Location = new System.Drawing.Point(0, 19);
			this.treeViewContacts.Name = "treeViewContacts";
			this.treeViewContacts.SelectedImageIndex = -1;
			this.treeViewContacts.ShowLines = false;
			this.treeViewContacts.Size = new System.Drawing.Size(150, 53);
			this.treeViewContacts.TabIndex = 6;
			// 
			// captionContacts
			// 
			this.captionContacts.Name = "captionContacts";
			this.captionContacts.Size = new System.Drawing.Size(150, 19);
			this.captionContacts.TabIndex = 5;
			this.captionContacts.Text = "My Contacts";
			// 
			// shortcutBarTasks
			// 
			this.shortcutBarTasks.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.treeViewTasks,
																						   this.captionTasks});
			this.shortcutBarTasks.LargeImage = ((System.Drawing.Image)(resources.GetObject("shortcutBarTasks.LargeImage")));
			this.shortcutBarTasks.Name = "shortcutBarTasks";
			this.shortcutBarTasks.SmallImage = ((System.Drawing.Image)(resources.GetObject("shortcutBarTasks.SmallImage")));
			this.shortcutBarTasks.Text = "Tasks";
			// 
			// treeViewTasks
			// 
			this.treeViewTasks.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treeViewTasks.Dock = System.Windows.Forms.DockStyle.Top;
			this.treeViewTasks.ImageIndex = -1;
			this.treeViewTasks.Location = new System.Drawing.Point(0, 19);
			this.treeViewTasks.Name = "treeViewTasks";
			this.treeViewTasks.SelectedImageIndex = -1;
			this.treeViewTasks.ShowLines = false;
			this.treeViewTasks.Size = new System.Drawing.Size(150, 37);
			this.treeViewTasks.TabIndex = 11;
			// 
			// captionTasks
			// 
			this.captionTasks.Name = "captionTasks";
			this.captionTasks.Size = new System.Drawing.Size(150, 19);
			this.captionTasks.TabIndex = 10;
			this.captionTasks.Text = "My Tasks";
			// 
			// shortcutBarNotes
			// 
			this.shortcutBarNotes.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.captionNotesView,
																						   this.treeViewNotes,
																						   this.captionNotes});
			this.shortcutBarNotes.LargeImage = ((System.Drawing.Image)(resources.GetObject("shortcutBarNotes.LargeImage")));
			this.shortcutBarNotes.Name = "shortcutBarNotes";
			this.shortcutBarNotes.SmallImage = ((System.Drawing.Image)(resources.GetObject("shortcutBarNotes.SmallImage")));
			this.shortcutBarNotes.Text = "Notes";
			// 
			// captionNotesView
			// 
			this.captionNotesView.Location = new System.Drawing.Point(0, 56);
			this.captionNotesView.Name = "captionNotesView";
			this.captionNotesView.Size = new System.Drawing.Size(150, 19);
			this.captionNotesView.TabIndex = 10;
			this.captionNotesView.Text = "Current View";
			// 
			// treeViewNotes
			// 
			this.treeViewNotes.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treeViewNotes.Dock = System.Windows.Forms.DockStyle.Top;
			this.treeViewNotes.ImageIndex = -1;
			this.treeViewNotes.Location = new System.Drawing.Point(0, 19);
			this.treeViewNotes.Name = "treeViewNotes";
			this.treeViewNotes.SelectedImageIndex = -1;
			this.treeViewNotes.ShowLines = false;
			this.treeViewNotes.Size = new System.Drawing.Size(150, 37);
			this.treeViewNotes.TabIndex = 9;
			// 
			// captionNotes
			// 
			this.captionNotes.Name = "captionNotes";
			this.captionNotes.Size = new System.Drawing.Size(150, 19);
			this.captionNotes.TabIndex = 8;
			this.captionNotes.Text = "My Notes";
			// 
			// shortcutBarFolderList
			// 
			this.shortcutBarFolderList.Controls.AddRange(new System.Windows.Forms.Control[] {
																								this.captionAllFolders});
			this.shortcutBarFolderList.LargeImage = ((System.Drawing.Image)(resources.GetObject("shortcutBarFolderList.LargeImage")));
			this.shortcutBarFolderList.Name = "shortcutBarFolderList";
			this.shortcutBarFolderList.SmallImage = ((System.Drawing.Image)(resources.GetObject("shortcutBarFolderList.SmallImage")));
			this.shortcutBarFolderList.Text = "Folder List";
			// 
			// captionAllFolders
			// 
			this.captionAllFolders.Name = "captionAllFolders";
			this.captionAllFolders.Size = new System.Drawing.Size(150, 19);
			this.captionAllFolders.TabIndex = 6;
			this.captionAllFolders.Text = "All Folders";
			// 
			// shortcutBarPaneShortcuts
			// 
			this.shortcutBarPaneShortcuts.CaptionVisible = false;
			this.shortcutBarPaneShortcuts.LargeImage = ((System.Drawing.Image)(resources.GetObject("shortcutBarPaneShortcuts.LargeImage")));
			this.shortcutBarPaneShortcuts.Name = "shortcutBarPaneShortcuts";
			this.shortcutBarPaneShortcuts.SmallImage = ((System.Drawing.Image)(resources.GetObject("shortcutBarPaneShortcuts.SmallImage")));
			this.shortcutBarPaneShortcuts.Text = "Shortcuts";
			// 
			// shortcutBarPaneJournal
			// 
			this.shortcutBarPaneJournal.CaptionVisible = false;
			this.shortcutBarPaneJournal.LargeImage = ((System.Drawing.Image)(resources.GetObject("shortcutBarPaneJournal.LargeImage")));
			this.shortcutBarPaneJournal.Name = "shortcutBarPaneJournal";
			this.shortcutBarPaneJournal.SmallImage = ((System.Drawing.Image)(resources.GetObject("shortcutBarPaneJournal.SmallImage")));
			this.shortcutBarPaneJournal.Text = "Journal";
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.splitter1,
																				 this.listBox2,
																				 this.listBox1});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(239, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(454, 471);
			this.panel1.TabIndex = 8;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Location = new System.Drawing.Point(0, 199);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(454, 3);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			// 
			// listBox2
			// 
			this.listBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBox2.Location = new System.Drawing.Point(0, 199);
			this.listBox2.Name = "listBox2";
			this.listBox2.Size = new System.Drawing.Size(454, 264);
			this.listBox2.TabIndex = 1;
			// 
			// listBox1
			// 
			this.listBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(454, 199);
			this.listBox1.TabIndex = 0;
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(696, 477);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel1,
																		  this.splitter,
																		  this.shortcutBar,
																		  this.panelRightMargin,
																		  this.panelBottomMargin,
																		  this.panelLeftMargin,
																		  this.panelTopMargin});
			this.Menu = this.mainMenu;
			this.Name = "MainForm";
			this.Text = "Talterex.ShortcutBar Sample";
			this.Load += new System.EventHandler(this.MainForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.shortcutBar)).EndInit();
			this.shortcutBar.ResumeLayout(false);
			this.shortcutBarPaneMail.ResumeLayout(false);
			this.shortcutBarPaneCalendar.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.shortcutBarPaneContacts.ResumeLayout(false);
			this.shortcutBarTasks.ResumeLayout(false);
			this.shortcutBarNotes.ResumeLayout(false);
			this.shortcutBarFolderList.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Runs the message loop until this form closes.
			Application.Run(new MainForm());
		}

		private void MainForm_Load(object sender, System.EventArgs e)
		{
			//////////////////////////////////////////////////////////////////////
			// Create image list and fill it in from embedded resource stream...
			//
			ImageList images = new ImageList();
			// Lime pixels in the strip are drawn transparent.
			images.TransparentColor = Color.Lime;
			// The name must match the embedded resource exactly; if it does not, the stream is
			// null and constructing the Bitmap fails, so the load handler stops here.
			Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("ShortcutBar.FolderIcons.gif");
			Image bitmap = new Bitmap(stream);
			// AddStrip cuts the bitmap into tiles as wide as the list's ImageSize (16 pixels by
			// default); the largest index used below is 11, so the strip needs at least 12 tiles,
			// 192 pixels at that width.
			images.Images.AddStrip(bitmap);

			treeViewFavoriteFolders.ImageList = images;
			// Each TreeNode takes the same index for its normal and selected image, so an icon
			// does not change when its node is selected.
			treeViewFavoriteFolders.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
							  new System.Windows.Forms.TreeNode("Inbox", 4, 4),
							  new System.Windows.Forms.TreeNode("Sent Items", 1, 1)
							});

			// The same ImageList instance is shared by every tree view filled here.
			treeViewAllMail.ImageList = images;
			treeViewAllMail.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																												   new System.Windows.Forms.TreeNode("Personal Folders", 0, 0, new System.Windows.Forms.TreeNode[] {
																																																						 new System.Windows.Forms.TreeNode("Deleted Items", 7, 7),
																																																						 new System.Windows.Forms.TreeNode("Drafts", 6, 6),
																																																						 new System.Windows.Forms.TreeNode("Inbox", 4, 4),
																																																						 new System.Windows.Forms.TreeNode("Junk E-mail", 4, 4),
																																																						 new System.Windows.Forms.TreeNode("Outbox", 11, 11),
																																																						 new System.Windows.Forms.TreeNode("Sent Items", 1, 1)}),
																												   new System.Windows.Forms.TreeNode("Sent Items", 2, 2, new System.Windows.Forms.TreeNode[] {
																																																				 new System.Windows.Forms.TreeNode("For Follow Up", 2, 2),
																																																				 new System.Windows.Forms.TreeNode("Large Mail", 2, 2),
																																																				 new System.Windows.Forms.TreeNode("Unread Mail", 2, 2)})});
			// Nodes[0] and Nodes[1] are the two roots just added; expanding them shows their
			// children at startup.
			treeViewAllMail.Nodes[0].Expand();
			treeViewAllMail.Nodes[1].Expand();

			treeViewContacts.ImageList = images;
			// Contacts, tasks and notes each get one node with icon index 10.
			treeViewContacts.Nodes.Add(new TreeNode("Contacts", 10, 10));
			treeViewTasks.ImageList = images;
			treeViewTasks.Nodes.Add(new TreeNode("My Tasks", 10, 10));
			treeViewNotes.ImageList = images;
			treeViewNotes.Nodes.Add(new TreeNode("My Notes", 10, 10));
		}

		/// <summary>
		/// Adds one line per selection change, for example "Calendar selected".
		/// </summary>
		private void shortcutBar_SelectedPaneChanged(object sender, System.EventArgs e)
		{
			listBox1.Items.Add(shortcutBar.SelectedPane.Text + " selected");
			// Count - 1 is the index of the line just added (after three changes, Count is 3 and
			// the index is 2); selecting it keeps the newest entry in view.
			listBox1.SelectedIndex = listBox1.Items.Count - 1;
		}

		/// <summary>
		/// Resolves the effective theme to a ShortcutBarTheme name and checks the matching menu
		/// item.
		/// </summary>
		protected void EnableThemeMenuItems()
		{
			string theme = shortcutBar.Theme.ToString();
			// Only when the bar follows the global theme is the ThemeManager value consulted; an
			// explicit bar theme is compared as is.
			if (theme == ShortcutBarTheme.ShortcutBarThemeUseCurrentTheme.ToString())
			{
				theme = ThemeManager.Theme.ToString();
				// Native and default themes have no menu item of their own, so they are shown as
				// Office 2000.
				if ((theme == PaintTheme.PaintRuntimeThemeNative.ToString()) ||
					(theme == PaintTheme.PaintRuntimeThemeDefault.ToString()))
				{
					theme = ShortcutBarTheme.ShortcutBarThemeOffice2000.ToString();
				}
				// PaintRuntimeThemeOffice2003 becomes ShortcutBarThemeOffice2003, so the names
				// below can match.
				theme = theme.Replace("PaintRuntimeTheme", "ShortcutBarTheme");
			}

			// At most one name can match, so at most one item is checked; a name that matches none
			// leaves all four unchecked.
			menuItemOffice2000.Checked = (theme == ShortcutBarTheme.ShortcutBarThemeOffice2000.ToString());
			menuItemOfficeXP.Checked = (theme == ShortcutBarTheme.ShortcutBarThemeOfficeXP.ToString());
			menuItemOffice2003.Checked = (theme == ShortcutBarTheme.ShortcutBarThemeOffice2003.ToString());
			menuItemOffice2007.Checked = (theme == ShortcutBarTheme.ShortcutBarThemeOffice2007.ToString());
		}

		/// <summary>
		/// Every theme handler takes the same two steps, setting the global theme and then
		/// recomputing the checks; without the second, the old item stays checked.
		/// </summary>
		private void menuItemOffice2000_Click(object sender, System.EventArgs e)
		{
			// Setting the global ThemeManager theme also affects other Talterex controls; the bar
			// follows it because its Theme stays on "use current theme".
			ThemeManager.Theme = PaintTheme.PaintRuntimeThemeOffice2000;
			EnableThemeMenuItems();
		}

		private void menuItemOfficeXP_Click(object sender, System.EventArgs e)
		{
			ThemeManager.Theme = PaintTheme.PaintRuntimeThemeOfficeXP;
			EnableThemeMenuItems();
		}

		private void menuItemOffice2003_Click(object sender, System.EventArgs e)
		{
			ThemeManager.Theme = PaintTheme.PaintRuntimeThemeOffice2003;
			EnableThemeMenuItems();
		}

		private void menuItemExit_Click(object sender, System.EventArgs e)
		{
			// Closing the main form ends Application.Run and so the program.
			Close();
		}

		/// <summary>
		/// Here the menu check is the source of truth and is pushed to the bar, while the other
		/// toggles read the bar and copy its value to the menu.
		/// </summary>
		private void menuItemClientPane_Click(object sender, System.EventArgs e)
		{
			menuItemClientPane.Checked = !menuItemClientPane.Checked;
			shortcutBar.ClientPaneVisible = menuItemClientPane.Checked;
		}

		private void menuItemShowExpandButton_Click(object sender, System.EventArgs e)
		{
			shortcutBar.ShowExpandButton = !shortcutBar.ShowExpandButton;
			menuItemShowExpandButton.Checked = shortcutBar.ShowExpandButton;
			// Reposition re-lays out the bar so the toggled button setting shows at once.
			shortcutBar.Reposition();
		}

		private void menuItemShowItemOnTop_Click(object sender, System.EventArgs e)
		{
			shortcutBar.ShowActiveItemOnTop = !shortcutBar.ShowActiveItemOnTop;
			menuItemShowItemOnTop.Checked = shortcutBar.ShowActiveItemOnTop;
			// Same re-layout as for the expand button, this time for the active-item setting.
			shortcutBar.Reposition();
		}

		private void menuItemAllowFreeResize_Click(object sender, System.EventArgs e)
		{
			// Unlike the two toggles above, this one does not call Reposition.
			shortcutBar.AllowFreeResize = !shortcutBar.AllowFreeResize;
			menuItemAllowFreeResize.Checked = shortcutBar.AllowFreeResize;
		}

		private void menuItemOffice2007_Click(object sender, System.EventArgs e)
		{
			ThemeManager.Theme = PaintTheme.PaintRuntimeThemeOffice2007;
			EnableThemeMenuItems();
		}

		private void aboutMenuItem_Click(object sender, System.EventArgs e)
		{
			AboutDialog aboutDlg = new AboutDialog();
			// Points the dialog at the assembly that defines ShortcutBar, so it describes the
			// control library rather than this sample.
			aboutDlg.ReferencedAssembly = Assembly.GetAssembly(typeof(ShortcutBar));
			aboutDlg.ShowDialog();	
		}

		private void panel2_Resize(object sender, System.EventArgs e)
		{
			// Centers the calendar against the bar's width, not the panel's: a 232-pixel bar and a
			// 180-pixel calendar give Left 26; if the bar is narrower than the calendar, Left goes
			// negative and the calendar is clipped on the left.
			this.monthCalendar.Left = (this.shortcutBar.Width - this.monthCalendar.Width) / 2;		
		}

	}
}
