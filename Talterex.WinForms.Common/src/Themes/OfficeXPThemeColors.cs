/*
 * Derives a set of Office XP style drawing colors from the current SystemColors and serves them
 * through static read-only properties backed by one shared instance. The first property read
 * creates that instance, whose constructor subscribes to ThemeManager.ThemeChangedPrioritized and
 * calls UpdateColors once. Each later raise of that event reruns UpdateColors, which rewrites the
 * cached fields in place so that later reads see the new values. UpdateColors must compute some
 * fields before others, because later colors are mixed from earlier ones.
 */
using System;
using System.Drawing;

namespace Talterex.WinForms.Common.Themes
{
	/// <summary>
	/// OfficeXPThemeColors is a singleton class that derives the Office XP
	/// style colors from the current system colors. Whenever the theme
	/// changes the colors are recalculated, so that this class provides the
	/// correct colors to the Office XP renderer and it can paint appropriately.
	/// </summary>
	public sealed class OfficeXPThemeColors
	{
		#region Match Style Color Definitions
		/// <summary>
		/// Cached results of UpdateColors; they keep their values between theme change events
		/// rather than being recomputed on each read.
		/// </summary>
		private Color background, gripperOutline,
			foreground, grayText;

		// Command Bars
		private Color popupBarBackground, popupBarFrame, popupBarGripperBackground,
			popupBarExpandedGripperBackground;

		// Tab Style
		private Color tabHeaderForeground, tabHeaderBackground;

		// Selected Item
		private Color selectedItemBackground, selectedItemForeground, selectedItemFrame;

		// Pressed Item
		private Color pressedItemBackground, pressedItemForeground, pressedItemFrame;

		// Hot Tracked Item
		private Color hottrackedItemBackground, hottrackedItemForeground, hottrackedItemFrame;

		// Checked Item
		private Color checkedItemBackground;

		// Tearoff
		private Color tearOffForeground;

		// Tool Window
		private Color toolWindowBorderDark;
		#endregion

		/// <summary>
		/// Shared instance, stored only by the property getters and never by the constructor
		/// itself.
		/// </summary>
		private static OfficeXPThemeColors instance = null;

		public OfficeXPThemeColors()
		{
			// The guard can only fire once a getter has stored an instance; from then on it
			// rejects any further construction and the extra event subscription that would come
			// with it.
			if(instance != null)
			{
				throw new ApplicationException("OfficeXPThemeColors class should not be explicitly instantiated.");
			}

			// Every raise of ThemeChangedPrioritized recomputes all fields through the handler at
			// the end of the class.
			ThemeManager.ThemeChangedPrioritized += new EventHandler(ThemeManager_ThemeChangedPrioritized);

			// Fills every field immediately, so the first getter read returns computed colors
			// rather than default Color.Empty values.
			UpdateColors();
		}

		public static OfficeXPThemeColors Instance
		{
			get
			{
				// The first read of Instance, or of any static color property, constructs and
				// stores the object.
				if(instance == null)
					instance = new OfficeXPThemeColors();

				return instance;
			}
		}

		#region Custom "Match Style" Properties
		// These properties are required to construct the colors of
		// some UI elements that don't have a corresponding system color.
		public static Color PopupBarFrame
		{
			get
			{
				// Goes through Instance, which performs the same lazy creation that the other
				// getters repeat inline.
				return OfficeXPThemeColors.Instance.popupBarFrame;
			}
		}

		public static Color GrayText
		{
			get
			{
				// Repeats the lazy-creation check inline instead of calling Instance, with the
				// same effect.
				if (instance == null)
					instance = new OfficeXPThemeColors();
				
				return instance.grayText;
			}
		}
		#endregion

		#region Basic Color Definitions
		public static Color Background
		{
			get
			{
				if (instance == null)
					instance = new OfficeXPThemeColors();

				return instance.background;
			}
		}

		public static Color Foreground
		{
			get
			{
				if (instance == null)
					instance = new OfficeXPThemeColors();
				
				return instance.foreground;
			}
		}

		public static Color TabHeaderForeground
		{
			get
			{
				if (instance == null)
					instance = new OfficeXPThemeColors();
				
				return instance.tabHeaderForeground;
			}
		}

		public static Color TabHeaderBackground
		{
			get
			{
				if (instance == null)
					instance = new OfficeXPThemeColors();
				
				return instance.tabHeaderBackground;
			}
		}

		public static Color SelectedItemBackground
		{
			get
			{
				if (instance == null)
					instance = new OfficeXPThemeColors();
				
				return instance.selectedItemBackground;
			}
		}

		public static Color SelectedItemForeground
		{
			get
			{
				if (instance == null)
					instance = new OfficeXPThemeColors();
				
				return instance.selectedItemForeground;
			}
		}

		public static Color SelectedItemFrame
		{
			get
			{
				if (instance == null)
					instance = new OfficeXPThemeColors();
				
				return instance.selectedItemFrame;
			}
		}

		public static Color PressedItemBackground
		{
			get
			{
				if (instance == null)
					instance = new OfficeXPThemeColors();
				
				return instance.pressedItemBackground;
			}
		}

		public static Color PressedItemForeground
		{
			get
			{
				if (instance == null)
					instance = new OfficeXPThemeColors();
				
				return instance.pressedItemForeground;
			}
		}

		public static Color PressedItemFrame
		{
			get
			{
				if (instance == null)
					instance = new OfficeXPThemeColors();

				return instance.pressedItemFrame;
			}
		}

		public static Color HottrackedItemBackground
		{
			get
			{
				if (instance == null)
					instance = new OfficeXPThemeColors();
				
				return instance.hottrackedItemBackground;
			}
		}

		public static Color HottrackedItemForeground
		{
			get
			{
				if (instance == null)
					instance = new OfficeXPThemeColors();
				
				return instance.hottrackedItemForeground;
			}
		}

		public static Color HottrackedItemFrame
		{
			get
			{
				if (instance == null)
					instance = new OfficeXPThemeColors();
				
				return instance.hottrackedItemFrame;
			}
		}
		
		public static Color CheckedItemBackground
		{
			get
			{
				if (instance == null)
					instance = new OfficeXPThemeColors();
				
				return instance.checkedItemBackground;
			}
		}

		public static Color TearOffForeground
		{
			get
			{
				if (instance == null)
					instance = new OfficeXPThemeColors();
				
				return instance.tearOffForeground;
			}
		}

		public static Color ToolWindowBorderDark
		{
			get
			{
				if (instance == null)
					instance = new OfficeXPThemeColors();
				
				return instance.toolWindowBorderDark;
			}
		}
		#endregion
		
		/// <summary>
		/// Returns the value cached by the most recent UpdateColors run, like every other color
		/// getter.
		/// </summary>
		public static Color PopupBarBackground
		{
			get
			{
				if (instance == null)
					instance = new OfficeXPThemeColors();
				
				return instance.popupBarBackground;
			}
		}

		public static Color PopupBarGripperBackground
		{
			get
			{
				if (instance == null)
					instance = new OfficeXPThemeColors();
				
				return instance.popupBarGripperBackground;
			}
		}

		public static Color PopupBarExpandedGripperBackground
		{
			get
			{
				if (instance == null)
					instance = new OfficeXPThemeColors();
				
				return instance.popupBarExpandedGripperBackground;
			}
		}

		/// <summary>
		/// Create the colors based on the active color theme.
		/// </summary>
		private void UpdateColors()
		{
			// background is computed first because the pressed, hot-tracked and gripper colors
			// below are mixed against it. If LongColor returns true for Control against this
			// result with 35.0, AdjustColor's result replaces it.
			this.background = ColorManager.LightColor(SystemColors.Window, SystemColors.Control, 165);

			if(ColorManager.LongColor(SystemColors.Control, this.background, true, 35.0))
				this.background = ColorManager.AdjustColor(SystemColors.Control, this.background, 35.0);

			this.foreground = SystemColors.ControlText;

			this.popupBarBackground = ColorManager.LightColor(SystemColors.Control, SystemColors.Window, 143);

			this.popupBarExpandedGripperBackground = ColorManager.LightColor(SystemColors.Control, SystemColors.ControlDarkDark, 90);

			// Takes the final background value; a later rerun refreshes it because this line runs
			// again on each update.
			this.popupBarGripperBackground = this.background;

			this.tabHeaderForeground = ColorManager.LightColor(SystemColors.ControlDarkDark, SystemColors.ControlDarkDark, 27);

			this.pressedItemBackground = ColorManager.LightColor(SystemColors.Highlight, SystemColors.Window, 50);
			// MixOfficeColor receives the target by ref and may overwrite it. Here it combines
			// background with the highlight-based value, so background must already be final.
			ColorManager.MixOfficeColor(ref this.pressedItemBackground, this.background, this.pressedItemBackground, 30);

			this.pressedItemForeground = SystemColors.HighlightText;
			// Uses the mixed pressedItemBackground from the step before, so these two statements
			// must stay in this order.
			ColorManager.MixOfficeColor(ref this.pressedItemForeground, this.pressedItemBackground, pressedItemForeground, 180);

			this.popupBarFrame = ColorManager.LightColor(SystemColors.ControlText, SystemColors.ControlDark, 20);

			this.pressedItemFrame = SystemColors.Highlight;

			// Color is a value type, so the selected and pressed backgrounds hold equal but
			// independent values. This line must follow the pressedItemBackground mix above.
			this.selectedItemBackground = this.pressedItemBackground;

			this.selectedItemFrame = SystemColors.Highlight;
			// Mixes against pressedItemBackground, which at this point equals
			// selectedItemBackground.
			ColorManager.MixOfficeColor(ref this.selectedItemFrame, this.pressedItemBackground, this.selectedItemFrame, 100);

			this.hottrackedItemBackground = ColorManager.LightColor(SystemColors.Highlight, SystemColors.Window, 30);
			ColorManager.MixOfficeColor(ref this.hottrackedItemBackground, this.background, this.hottrackedItemBackground, 50);

			this.hottrackedItemFrame = SystemColors.Highlight;
			// Passes SystemColors.Highlight directly; it equals the field's value at this point.
			ColorManager.MixOfficeColor(ref this.hottrackedItemFrame, this.background, SystemColors.Highlight, 100);

			this.hottrackedItemForeground = SystemColors.MenuText;
			// Uses the already mixed hottrackedItemBackground, so it must run after the mix above.
			ColorManager.MixOfficeColor(ref this.hottrackedItemForeground, this.hottrackedItemBackground, this.hottrackedItemForeground, 180);

			this.gripperOutline = ColorManager.LightColor(SystemColors.ControlDark, SystemColors.Window, 75);
			ColorManager.MixOfficeColor(ref this.gripperOutline, this.background, this.gripperOutline, 85);

			this.checkedItemBackground = ColorManager.LightColor(SystemColors.Window, SystemColors.ControlDark, 67);

			this.grayText = SystemColors.GrayText;

			this.selectedItemForeground = this.foreground;

			this.tearOffForeground = ColorManager.LightColor(SystemColors.ControlLightLight, SystemColors.ControlDarkDark, 231);

			this.toolWindowBorderDark = ColorManager.LightColor(SystemColors.ControlDarkDark, SystemColors.ControlDarkDark, 56);

			// Set theme specific color.
			Color baseColor = SystemColors.Control;
				
			// Scales Control's channels by a common factor, so their ratios are kept while the
			// brightest channel rises by up to 35, capped at 255. Example: Control (212, 208, 200)
			// gives maxVal 212 and newMax 247, and with integer division the result is (247, 242,
			// 233).
			int red = baseColor.R;
			int green = baseColor.G;
			int blue = baseColor.B;

			int maxVal = Math.Max(Math.Max(red, green), blue);

			// A pure black Control would divide by zero in the scaling, so it gets a fixed dark
			// gray instead.
			if (maxVal == 0)
			{
				this.tabHeaderBackground = Color.FromArgb(35, 35, 35);
			}
			else
			{
				// Each channel is at most maxVal and newMax is at most 255, so no result can
				// exceed 255. For example, a maxVal of 240 yields newMax 255.
				int newMax = Math.Min(35, 255 - maxVal) + maxVal;
				this.tabHeaderBackground = Color.FromArgb(red * newMax / maxVal,
															green * newMax / maxVal,
															blue * newMax / maxVal);
			}
		}

		private void ThemeManager_ThemeChangedPrioritized(object sender, EventArgs e)
		{
			// Recomputes all fields in place on the existing instance. Color values that callers
			// read earlier are copies, so they keep the old colors until read again.
			UpdateColors();
		}
	}
}
