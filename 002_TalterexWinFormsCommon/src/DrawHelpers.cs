namespace Talterex.WinForms.Common
{
	/// <summary>
	/// Painting helpers shared by the Talterex controls.
	/// </summary>
	public sealed class DrawHelpers
	{
		private DrawHelpers() {}
	}
}
