namespace Talterex.WinForms.Common
{
	/// <summary>
	/// The look that ThemeManager.Theme gives the Talterex controls.
	/// </summary>
	public enum PaintTheme
	{
		System,
		PaintRuntimeThemeNative,
		PaintRuntimeThemeDefault,
		PaintRuntimeThemeOffice2000,
		PaintRuntimeThemeOfficeXP,
		PaintRuntimeThemeOffice2003,
		PaintRuntimeThemeOffice2007
	}
}
