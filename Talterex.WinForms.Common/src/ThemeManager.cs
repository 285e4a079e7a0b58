/*
 * Holds one application-wide paint theme, starting at PaintTheme.System, and announces changes to
 * it. Both assigning Theme and a ThemeChanged raised by the shared GlobalEventManager lead to
 * OnThemeChanged. That method calls internal prioritized handlers before public ones, with a null
 * sender.
 */
using System;
using System.Runtime.CompilerServices;

namespace Talterex.WinForms.Common
{
	/// <summary>
	/// Static class for storing and supplying the theme of the UI.
	/// </summary>
	public sealed class ThemeManager
	{
		private static PaintTheme paintTheme;
		private static EventHandler themeChangedEventDelegate;
		private static EventHandler themeChangedPrioritizedEventDelegate;
		/// <summary>
		/// Static field initializers run before the static constructor, so this instance is ready
		/// when the constructor subscribes to it.
		/// </summary>
		private static readonly GlobalEventManager globalEventManager = GlobalEventManager.Instance;

		static ThemeManager()
		{
			paintTheme = PaintTheme.System;
			themeChangedEventDelegate = null;
			themeChangedPrioritizedEventDelegate = null;
			globalEventManager.ThemeChanged += new EventHandler(globalEventManager_ThemeChanged);
		}

		/// <summary>
		/// Controls the theme of the application globally.
		/// </summary>
		public static PaintTheme Theme
		{
			// The change notification is raised on every assignment, even when the new value
			// equals the old one.
			set
			{
				paintTheme = value;
				OnThemeChanged();
			}
			get
			{
				return paintTheme;
			}
		}

		/// <summary>
		/// Occurs when the theme is changed.
		/// </summary>
		public static event EventHandler ThemeChanged
		{
			// On a static accessor, Synchronized locks on the type, so concurrent subscribe and
			// unsubscribe calls cannot lose handlers.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				themeChangedEventDelegate += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				themeChangedEventDelegate -= value;
			}
		}

		/// <summary>
		/// Occurs when the theme is changed.
		/// </summary>
		internal static event EventHandler ThemeChangedPrioritized
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				themeChangedPrioritizedEventDelegate += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				themeChangedPrioritizedEventDelegate -= value;
			}
		}

		#region Private/Protected/Internal Methods
		static private void OnThemeChanged()
		{
			// Prioritized handlers run first, so internal listeners can update before public
			// subscribers react.
			if (themeChangedPrioritizedEventDelegate != null)
				themeChangedPrioritizedEventDelegate(null, EventArgs.Empty);
			if (themeChangedEventDelegate != null)
				themeChangedEventDelegate(null, EventArgs.Empty);
		}

		private static void globalEventManager_ThemeChanged(object sender, EventArgs e)
		{
			OnThemeChanged();
		}
		#endregion
	}
}
