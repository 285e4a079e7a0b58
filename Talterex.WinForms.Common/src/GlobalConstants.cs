using System;

namespace Talterex.WinForms.Common
{
	#region GlobalConstants class

	/// <summary>
	/// GlobalConstants contains enumerations and constants used throughout
	/// Common namespace.
	/// </summary>
	public sealed class GlobalConstants
	{
		// Begin WinForms features license code

		internal static readonly Guid lid = new Guid("10A27A9D-97C0-45E4-8B37-A4D823002E67");

		// End WinForms features license code
		
		public const string ToolkitVersion = "2.0.2";
		/// <summary>
		/// Being const, these strings are compiled into every referencing assembly, which keeps the
		/// old value until it is rebuilt.
		/// </summary>
		public const string CommandBarsVersion = "0.9.5";
		public const string ControlsVersion = "2.0.2";
		public const string PropertyGridVersion = "0.9.1";
		public const string ReportControlVersion = "0.9.1";
		public const string ShortcutBarVersion = "2.0.2";
		public const string TaskPanelVersion = "2.0.2";
	}//GlobalConstants

	#endregion
}
