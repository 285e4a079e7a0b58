/*
 * A single hidden native window listens for system broadcasts and raises IconTitleFontChanged or
 * ThemeChanged from WndProc, passing every message on to default handling.
 */
using System;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Talterex.WinForms.Common
{
	public class GlobalEventManager : NativeWindow
	{
		private static GlobalEventManager instance = new GlobalEventManager();
		public static GlobalEventManager Instance
		{
			get { return instance; }
		}

	// Construction
		public GlobalEventManager()
		{
			// The static initializer runs this while instance is still null, so that first call
			// succeeds and any later construction throws.
			if (instance != null) 
			{
				throw new Exception("An instance of the class has already been created");
			}

			CreateParams cp = new CreateParams();
			cp.Caption = "Talterex Event Manager";
			cp.Style = 0;
			cp.ExStyle = 0x100000;
			CreateHandle(cp);
		}

	// Operations
		protected override void WndProc(ref Message m)
		{
			// 0x001A is WM_SETTINGCHANGE, and the wParam selects which setting changed.
			if ((m.Msg == 0x001A) && (m.WParam.ToInt32() == 0x22)) 
			{
				OnIconTitleFontChanged();
			}

			if ((m.Msg == 0x031A)) // WM_THEMECHANGED
			{
				OnThemeChanged();
			}
			// This runs after the events are raised, so default handling still happens.
			base.WndProc(ref m);
		} 

		protected void OnIconTitleFontChanged()
		{
			if (this.IconTitleFontChanged != null) 
			{
				this.IconTitleFontChanged(this, EventArgs.Empty);
			}
		}

		protected void OnThemeChanged()
		{
			if (this.ThemeChanged != null) 
			{
				this.ThemeChanged(this, EventArgs.Empty);
			}
		}

		public event EventHandler IconTitleFontChanged;
		public event EventHandler ThemeChanged;
	}
}
