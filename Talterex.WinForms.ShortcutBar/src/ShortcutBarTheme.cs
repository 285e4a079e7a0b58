namespace Talterex.WinForms.Controls.ShortcutBarBase
{
	/// <summary>
	/// The look of a ShortcutBar; UseCurrentTheme follows ThemeManager.Theme.
	/// </summary>
	public enum ShortcutBarTheme
	{
		ShortcutBarThemeUseCurrentTheme,
		ShortcutBarThemeOffice2000,
		ShortcutBarThemeOfficeXP,
		ShortcutBarThemeOffice2003,
		ShortcutBarThemeOffice2007
	}
}
