/*
 * Keeps one shared table of 122 Color values, indexed by the ColorTags enum, and fills it from one
 * of four hard-coded palettes chosen by the static ThemeVariation setting. The table lives on a
 * single lazily created object: Instance and each static colour getter build it on first read, and
 * its constructor attaches to ThemeManager.ThemeChangedPrioritized and loads the current palette
 * before the object is stored. UpdateColors maps the variation to a loader method, which writes
 * the slots in place and resets the static marginPoint. It runs from the constructor, from the
 * ThemeVariation setter once the object exists, and from the ThemeManager event, so setting
 * ThemeVariation before any colour is read only stores the choice for the first read to apply.
 */
using System;
using System.Drawing;

namespace Talterex.WinForms.Common.Themes
{
	/// <summary>
	/// Implements a singleton that contains color resources for Office 2007 themes.
	/// Requirement:	This class must be loaded using ThemeManager class. 
	/// </summary>
	public sealed class Office2007ThemeColors
	{
		#region Private variables

		/// <summary>
		/// Names the slots of colorArray. Members take implicit values from 0 upward in declaration
		/// order, so RegularButtonTopGradientBegin is 0, ToolbarFace is 109 and WorkspaceClientTop
		/// is 121. Every getter and loader casts a tag to int to index the array, so moving a
		/// member moves its slot for all of them at once; a new colour has to be declared above
		/// LastDummyColor to get a slot.
		/// </summary>
		internal enum ColorTags : uint
		{
			/// <summary>
			/// The first sixteen members form four groups of four, one per button state: regular (0
			/// to 3), hot (4 to 7), selected (8 to 11) and hot-selected (12 to 15). Inside each
			/// group the order is top begin, top end, bottom begin, bottom end, which the loaders
			/// mark side, top, side, top.
			/// </summary>
			RegularButtonTopGradientBegin,
			RegularButtonTopGradientEnd,
			RegularButtonBottomGradientBegin,
			RegularButtonBottomGradientEnd,
			/// <summary>
			/// Hot group, indices 4 to 7. All four loaders write identical values into this group
			/// and into the selected and hot-selected groups below, so switching ThemeVariation
			/// leaves indices 4 to 15 unchanged.
			/// </summary>
			HotButtonTopGradientBegin,
			HotButtonTopGradientEnd,
			HotButtonBottomGradientBegin,
			HotButtonBottomGradientEnd,
			SelectedButtonTopGradientBegin,
			SelectedButtonTopGradientEnd,
			SelectedButtonBottomGradientBegin,
			SelectedButtonBottomGradientEnd,
			HotSelectedButtonTopGradientBegin,
			HotSelectedButtonTopGradientEnd,
			HotSelectedButtonBottomGradientBegin,
			HotSelectedButtonBottomGradientEnd,
			/// <summary>
			/// From index 16 onward the members follow alphabetical order, so a slot's index comes
			/// from its name's position in that sequence, not from the control it colours;
			/// StatusBarFaceBottomDark, for example, is index 100.
			/// </summary>
			ActiveCaptionDark,
			ActiveCaptionLight,
			ActiveCaptionText,
			AppWorkspace,
			AutoHideFaceDark,
			AutoHideFaceLight,
			BarFrameBorder,
			/// <summary>
			/// BorderActive0 to BorderActive3 occupy indices 23 to 26 and BorderInactive0 to
			/// BorderInactive3 indices 27 to 30. Each loader gives every numbered slot its own
			/// literal and nothing here derives one from another, so changing a border colour means
			/// editing each loader that should show it.
			/// </summary>
			BorderActive0,
			BorderActive1,
			BorderActive2,
			BorderActive3,
			BorderInactive0,
			BorderInactive1,
			BorderInactive2,
			BorderInactive3,
			ButtonFace,
			CaptionDark,
			CaptionLight,
			CaptionText,
			CaptionTextActive,
			CaptionTextActiveTitle,
			CaptionTextInActive,
			ControlDisabledIcon,
			ControlDisabledIconDark,
			ControlDisabledIconLight,
			ControlEditBorder,
			ControlEditNormal,
			ControlGalleryBorder,
			ControlGalleryNormal,
			ControlGallerySelected,
			ControlHighlightPopupedDark,
			ControlHighlightPopupedLight,
			ControlHighlightText,
			ControlLabel,
			ControlToolbarExpandDark,
			ControlToolbarExpandLight,
			DarkShadow,
			DockBarFace,
			EdgeHighLightColor,
			FloatingBarBorder,
			FloatingBarGripper,
			FloatingBarGripperText,
			GroupCaptionText,
			GroupClientText,
			HeaderFaceDark,
			HeaderFaceLight,
			HighlightChecked,
			HighlightCheckedBorder,
			HighlightCheckedDark,
			HighlightCheckedLight,
			HighlightPressed,
			HighlightPressedBorder,
			HighlightPressedDark,
			HighlightPressedLight,
			HighlightSelected,
			HighlightSelectedBorder,
			HighlightSelectedDark,
			HighlightSelectedLight,
			ItemCaption,
			ItemCaptionShadow,
			ItemCaptionText,
			ItemCaptionTop,
			LightShadow,
			MenuBarText,
			MenuPopupBorder,
			MenuPopupExpandedGripperDark,
			MenuPopupExpandedGripperLight,
			MenuPopupTearOffGripper,
			MenuPopupText,
			MinimizedFrameEdgeHighLight,
			MinimizedFrameEdgeShadow,
			NormalCaptionDark,
			NormalCaptionLight,
			NormalCaptionText,
			NormalText,
			RecentFileListBackground,
			RecentFileListEdgeHighLight,
			RecentFileListEdgeShadow,
			RibbonFace,
			RibbonText,
			SelectedText,
			Splitter,
			SplitterDark,
			SplitterLight,
			StatusBarFaceBottomDark,
			StatusBarFaceBottomLight,
			StatusBarFaceTopDark,
			StatusBarFaceTopLight,
			StatusBarShadow,
			StatusBarText,
			TabFrameBorder,
			TabNormalText,
			TabSelectedText,
			ToolbarFace,
			ToolbarFaceDark,
			ToolbarFaceLight,
			ToolbarFaceShadow,
			ToolbarGripper,
			ToolbarSeparator,
			TooltipBorder,
			TooltipDark,
			TooltipLight,
			WindowFrame,
			WorkspaceClientBottom,
			WorkspaceClientMiddle,
			WorkspaceClientTop,
			/// <summary>
			/// Not a colour: its implicit value, 122, equals the number of members above it, and
			/// colorArray is created with that length, giving indices 0 to 121. It has no getter,
			/// and indexing colorArray with it would throw IndexOutOfRangeException, so it has to
			/// remain the last member.
			/// </summary>
			LastDummyColor
		}

		/// <summary>
		/// Selects which loader UpdateColors runs. Members take values 0 to 4 in order; Aqua,
		/// Black, Blue and Silver each have a loader of their own, while Default has none and is
		/// handled by the switch's default branch.
		/// </summary>
		public enum Office2007ThemeVariation
		{
			/// <summary>
			/// Value 0, so it is both default(Office2007ThemeVariation) and the starting value of
			/// themeVariation; until ThemeVariation is assigned, the first colour read goes through
			/// the switch's default branch.
			/// </summary>
			Default,
			Aqua,
			Black,
			Blue,
			Silver
		};

		// margin size around objects
		private static float marginPoint = 0.4f;

		// default theme color
		private static Office2007ThemeVariation themeVariation = Office2007ThemeVariation.Default;

		// singleton instance
		private static Office2007ThemeColors instance = null;

		/// <summary>
		/// Backing store for every colour getter, one Color per ColorTags slot. Before a loader
		/// runs each entry is default(Color), which is Color.Empty; the constructor calls
		/// UpdateColors before returning, so the object the getters store already holds a palette.
		/// Unlike the other fields it belongs to an object, and the getters read only the array of
		/// the object held in instance.
		/// </summary>
		private Color[] colorArray = new Color[(int) ColorTags.LastDummyColor];
		#endregion

		/// <summary>
		/// The guard tests only the static instance field, and Instance and the getters assign that
		/// field only after this constructor returns. The first construction therefore passes, and
		/// once a shared object is stored any further new call throws. The event hookup and the
		/// first palette load both run before the object is stored.
		/// </summary>
		public Office2007ThemeColors()
		{
			if (instance != null)
			{
				// Signals a second construction; code that needs the colours goes through Instance
				// or the static getters, which reuse the stored object.
				throw new ApplicationException("Office2007ThemeColors class should not be explicitly instantiated.");
			}

			// Attaches to ThemeManager's static event, so each time ThemeManager raises
			// ThemeChangedPrioritized this object reloads the palette for the current
			// themeVariation. The static event keeps a reference to this object for as long as the
			// handler stays attached.
			ThemeManager.ThemeChangedPrioritized += new EventHandler(ThemeManager_ThemeChangedPrioritized);

			// Loads the palette named by themeVariation as it stands now, which is how a value
			// stored through the ThemeVariation setter while instance was still null gets applied.
			// Without this call every slot would stay Color.Empty until ThemeManager raised its
			// event or ThemeVariation was assigned.
			UpdateColors();
		}

		#region Properties

		/// <summary>
		/// Exposes the static marginPoint without touching instance, so reading it builds nothing
		/// and runs no loader; before any palette load it returns the field initializer's 0.4f.
		/// Each loader writes 0.4f again, so with these loaders the value stays 0.4f for every
		/// variation.
		/// </summary>
		public static float MarginPoint
		{
			get
			{
				return marginPoint;
			}
		}

		/// <summary>
		/// ThemeColors class should follow singleton pattern
		/// </summary>
		public static Office2007ThemeColors Instance
		{
			// Builds the shared object on the first call and returns that same object afterwards.
			// Because the constructor runs UpdateColors, the first caller receives an object whose
			// colorArray already holds the palette for the current ThemeVariation.
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance;
			}
		}

		public static Office2007ThemeVariation ThemeVariation
		{
			get { return themeVariation; }
			set
			{
				// Stored before anything else because UpdateColors takes no argument and reads
				// this static field, so the new value must be in place when it runs.
				themeVariation = value;

				// With no shared object yet, only the value is kept and the constructor applies it
				// on the first colour read. Example: assigning Silver first and then reading
				// ToolbarFace creates the object, runs SetSilverThemeColors and returns (219, 218,
				// 228).
				if (instance != null)
				{
					// Reloads in place even when the new value equals the old one, and raises no
					// event of its own. Color is a struct, so values a caller read before the
					// switch keep the old palette's colours; only later reads see the new ones.
					instance.UpdateColors();
				}
			}
		}

		/// <summary>
		/// Every colour property below follows this pattern: create the shared object on first use,
		/// then return the slot named by the property. This slot and the next three are written
		/// by every loader with its own palette's values.
		/// </summary>
		public static Color RegularButtonTopGradientBegin
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				// Index 0. With Blue loaded this returns (227, 239, 255), the same value Blue
				// stores for CaptionLight; with Silver it returns (244, 246, 247).
				return instance.colorArray[(int) ColorTags.RegularButtonTopGradientBegin];
			}
		}

		/// <summary>
		/// Written by every loader, like RegularButtonTopGradientBegin.
		/// </summary>
		public static Color RegularButtonTopGradientEnd
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				// Index 1. Blue stores (196, 221, 255) here, while Aqua and Black both store (224,
				// 226, 229).
				return instance.colorArray[(int) ColorTags.RegularButtonTopGradientEnd];
			}
		}

		/// <summary>
		/// Written by every loader, like RegularButtonTopGradientBegin.
		/// </summary>
		public static Color RegularButtonBottomGradientBegin
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.RegularButtonBottomGradientBegin];
			}
		}

		/// <summary>
		/// Written by every loader, like RegularButtonTopGradientBegin.
		/// </summary>
		public static Color RegularButtonBottomGradientEnd
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				// Index 3. Under Blue this equals StatusBarFaceBottomDark, (192, 219, 255).
				return instance.colorArray[(int) ColorTags.RegularButtonBottomGradientEnd];
			}
		}

		public static Color HotButtonTopGradientBegin
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				// Returns (255, 254, 225) under every variation, because all four loaders write
				// that value to index 4.
				return instance.colorArray[(int) ColorTags.HotButtonTopGradientBegin];
			}
		}

		public static Color HotButtonTopGradientEnd
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.HotButtonTopGradientEnd];
			}
		}

		public static Color HotButtonBottomGradientBegin
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.HotButtonBottomGradientBegin];
			}
		}

		public static Color HotButtonBottomGradientEnd
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.HotButtonBottomGradientEnd];
			}
		}

		public static Color SelectedButtonTopGradientBegin
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				// Index 8, (255, 217, 170) under every variation. The bottom-begin slot of this
				// group, (255, 171, 63), is also the value Blue, Black and Silver give
				// HighlightPressed.
				return instance.colorArray[(int) ColorTags.SelectedButtonTopGradientBegin];
			}
		}

		public static Color SelectedButtonTopGradientEnd
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.SelectedButtonTopGradientEnd];
			}
		}

		public static Color SelectedButtonBottomGradientBegin
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.SelectedButtonBottomGradientBegin];
			}
		}

		public static Color SelectedButtonBottomGradientEnd
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.SelectedButtonBottomGradientEnd];
			}
		}

		public static Color HotSelectedButtonTopGradientBegin
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				// Index 12, (255, 189, 105) under every variation; Blue, Black and Silver store
				// the same value in HighlightChecked and HighlightSelectedBorder.
				return instance.colorArray[(int) ColorTags.HotSelectedButtonTopGradientBegin];
			}
		}

		public static Color HotSelectedButtonTopGradientEnd
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.HotSelectedButtonTopGradientEnd];
			}
		}

		public static Color HotSelectedButtonBottomGradientBegin
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.HotSelectedButtonBottomGradientBegin];
			}
		}

		public static Color HotSelectedButtonBottomGradientEnd
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.HotSelectedButtonBottomGradientEnd];
			}
		}

		public static Color ActiveCaptionDark
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				// Blue, Black and Silver store (255, 166, 76) here; Aqua stores (173, 187, 217),
				// the value it also gives HighlightSelectedDark.
				return instance.colorArray[(int) ColorTags.ActiveCaptionDark];
			}
		}

		public static Color ActiveCaptionLight
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.ActiveCaptionLight];
			}
		}

		public static Color ActiveCaptionText
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				// Blue stores (8, 55, 114), shared with its CaptionText, ItemCaptionText and
				// NormalCaptionText; Aqua stores (0, 0, 0), and Black and Silver store (55, 60,
				// 67).
				return instance.colorArray[(int) ColorTags.ActiveCaptionText];
			}
		}

		public static Color AppWorkspace
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				// Aqua stores the same value here as in WorkspaceClientTop, (176, 183, 201), and
				// Black stores (70, 70, 70).
				return instance.colorArray[(int) ColorTags.AppWorkspace];
			}
		}

		public static Color AutoHideFaceDark
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				// Blue and Black store equal values in AutoHideFaceDark and AutoHideFaceLight, so
				// both getters return the same colour under those palettes; Aqua and Silver store
				// two different values.
				return instance.colorArray[(int) ColorTags.AutoHideFaceDark];
			}
		}

		public static Color AutoHideFaceLight
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.AutoHideFaceLight];
			}
		}

		public static Color BarFrameBorder
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.BarFrameBorder];
			}
		}

		public static Color BorderActive0
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				// Index 23. Black fills the four active border slots with equal-channel greys 47,
				// 77, 102 and 64, while Silver stores (222, 221, 222) in both BorderActive1 and
				// BorderActive3.
				return instance.colorArray[(int) ColorTags.BorderActive0];
			}
		}

		public static Color BorderActive1
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.BorderActive1];
			}
		}

		public static Color BorderActive2
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.BorderActive2];
			}
		}

		public static Color BorderActive3
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.BorderActive3];
			}
		}

		public static Color BorderInactive0
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.BorderInactive0];
			}
		}

		public static Color BorderInactive1
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.BorderInactive1];
			}
		}

		public static Color BorderInactive2
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.BorderInactive2];
			}
		}

		public static Color BorderInactive3
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.BorderInactive3];
			}
		}

		public static Color ButtonFace
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				// Blue stores (191, 219, 255), the same as its DockBarFace, RibbonFace and
				// ToolbarFace; Black stores (118, 128, 142), the same as its ToolbarFace and
				// MenuPopupTearOffGripper.
				return instance.colorArray[(int) ColorTags.ButtonFace];
			}
		}

		public static Color CaptionDark
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				// Silver stores (218, 223, 230) here, the value that also fills its
				// AutoHideFaceDark, HeaderFaceDark, NormalCaptionDark and
				// RegularButtonBottomGradientBegin slots.
				return instance.colorArray[(int) ColorTags.CaptionDark];
			}
		}

		public static Color CaptionLight
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.CaptionLight];
			}
		}

		public static Color CaptionText
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.CaptionText];
			}
		}

		public static Color CaptionTextActive
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.CaptionTextActive];
			}
		}

		public static Color CaptionTextActiveTitle
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.CaptionTextActiveTitle];
			}
		}

		public static Color CaptionTextInActive
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.CaptionTextInActive];
			}
		}

		public static Color ControlDisabledIcon
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				// Blue stores (101, 147, 207), shared with its BarFrameBorder, ItemCaptionTop,
				// MenuPopupBorder and WindowFrame; Aqua and Silver both store (168, 167, 190).
				return instance.colorArray[(int) ColorTags.ControlDisabledIcon];
			}
		}

		public static Color ControlDisabledIconDark
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.ControlDisabledIconDark];
			}
		}

		public static Color ControlDisabledIconLight
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.ControlDisabledIconLight];
			}
		}

		public static Color ControlEditBorder
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.ControlEditBorder];
			}
		}

		public static Color ControlEditNormal
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.ControlEditNormal];
			}
		}

		public static Color ControlGalleryBorder
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.ControlGalleryBorder];
			}
		}

		public static Color ControlGalleryNormal
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.ControlGalleryNormal];
			}
		}

		public static Color ControlGallerySelected
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.ControlGallerySelected];
			}
		}

		public static Color ControlHighlightPopupedDark
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.ControlHighlightPopupedDark];
			}
		}

		public static Color ControlHighlightPopupedLight
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.ControlHighlightPopupedLight];
			}
		}

		public static Color ControlHighlightText
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.ControlHighlightText];
			}
		}

		public static Color ControlLabel
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.ControlLabel];
			}
		}

		public static Color ControlToolbarExpandDark
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.ControlToolbarExpandDark];
			}
		}

		public static Color ControlToolbarExpandLight
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.ControlToolbarExpandLight];
			}
		}

		public static Color DarkShadow
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.DarkShadow];
			}
		}

		public static Color DockBarFace
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.DockBarFace];
			}
		}

		public static Color EdgeHighLightColor
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				// Every loader writes (255, 255, 255) here. A value built by FromArgb is not a
				// named colour, so comparing it with Color.White by == or Equals yields false even
				// though ToArgb returns the same number; compare ToArgb results when only the
				// channels matter.
				return instance.colorArray[(int) ColorTags.EdgeHighLightColor];
			}
		}

		public static Color FloatingBarBorder
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				// Blue, Aqua and Silver store the same value here as in FloatingBarGripper; Black
				// stores (55, 60, 67) here and (76, 83, 92) for the gripper.
				return instance.colorArray[(int) ColorTags.FloatingBarBorder];
			}
		}

		public static Color FloatingBarGripper
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.FloatingBarGripper];
			}
		}

		public static Color FloatingBarGripperText
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.FloatingBarGripperText];
			}
		}

		public static Color GroupCaptionText
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.GroupCaptionText];
			}
		}

		public static Color GroupClientText
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.GroupClientText];
			}
		}

		public static Color HeaderFaceDark
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.HeaderFaceDark];
			}
		}

		public static Color HeaderFaceLight
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.HeaderFaceLight];
			}
		}

		public static Color HighlightChecked
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				// Index 62. Blue, Black and Silver load one shared set of twelve values into the
				// HighlightChecked, HighlightPressed and HighlightSelected slots, indices 62 to
				// 73; Aqua loads a set of its own.
				return instance.colorArray[(int) ColorTags.HighlightChecked];
			}
		}

		public static Color HighlightCheckedBorder
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.HighlightCheckedBorder];
			}
		}

		public static Color HighlightCheckedDark
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.HighlightCheckedDark];
			}
		}

		public static Color HighlightCheckedLight
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.HighlightCheckedLight];
			}
		}

		public static Color HighlightPressed
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.HighlightPressed];
			}
		}

		public static Color HighlightPressedBorder
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.HighlightPressedBorder];
			}
		}

		public static Color HighlightPressedDark
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.HighlightPressedDark];
			}
		}

		public static Color HighlightPressedLight
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.HighlightPressedLight];
			}
		}

		public static Color HighlightSelected
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.HighlightSelected];
			}
		}

		public static Color HighlightSelectedBorder
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				// Under Blue, Black and Silver this returns (255, 189, 105), the same as
				// HighlightChecked; Aqua uses (143, 153, 181) for all three Highlight border
				// slots.
				return instance.colorArray[(int) ColorTags.HighlightSelectedBorder];
			}
		}

		public static Color HighlightSelectedDark
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.HighlightSelectedDark];
			}
		}

		public static Color HighlightSelectedLight
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.HighlightSelectedLight];
			}
		}

		public static Color ItemCaption
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				// Silver stores (213, 219, 231) here, the same as its RegularButtonTopGradientEnd;
				// Blue stores (214, 232, 255).
				return instance.colorArray[(int) ColorTags.ItemCaption];
			}
		}

		public static Color ItemCaptionShadow
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.ItemCaptionShadow];
			}
		}

		public static Color ItemCaptionText
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.ItemCaptionText];
			}
		}

		public static Color ItemCaptionTop
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.ItemCaptionTop];
			}
		}

		public static Color LightShadow
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.LightShadow];
			}
		}

		public static Color MenuBarText
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				// Black stores (255, 255, 255) here, as it does for RibbonText, StatusBarText and
				// TabNormalText; the other three loaders store (0, 0, 0).
				return instance.colorArray[(int) ColorTags.MenuBarText];
			}
		}

		public static Color MenuPopupBorder
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.MenuPopupBorder];
			}
		}

		public static Color MenuPopupExpandedGripperDark
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.MenuPopupExpandedGripperDark];
			}
		}

		public static Color MenuPopupExpandedGripperLight
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.MenuPopupExpandedGripperLight];
			}
		}

		public static Color MenuPopupTearOffGripper
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.MenuPopupTearOffGripper];
			}
		}

		public static Color MenuPopupText
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.MenuPopupText];
			}
		}

		public static Color MinimizedFrameEdgeHighLight
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.MinimizedFrameEdgeHighLight];
			}
		}

		public static Color MinimizedFrameEdgeShadow
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.MinimizedFrameEdgeShadow];
			}
		}

		public static Color NormalCaptionDark
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.NormalCaptionDark];
			}
		}

		public static Color NormalCaptionLight
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.NormalCaptionLight];
			}
		}

		public static Color NormalCaptionText
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.NormalCaptionText];
			}
		}

		public static Color NormalText
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.NormalText];
			}
		}

		public static Color RecentFileListBackground
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				// Blue, Aqua and Black share one RecentFileList set: (233, 234, 238), (245, 245,
				// 245) and (216, 216, 216) for background, edge highlight and edge shadow. Silver
				// loads three values of its own.
				return instance.colorArray[(int) ColorTags.RecentFileListBackground];
			}
		}

		public static Color RecentFileListEdgeHighLight
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.RecentFileListEdgeHighLight];
			}
		}

		public static Color RecentFileListEdgeShadow
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.RecentFileListEdgeShadow];
			}
		}

		public static Color RibbonFace
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.RibbonFace];
			}
		}

		public static Color RibbonText
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.RibbonText];
			}
		}

		public static Color SelectedText
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.SelectedText];
			}
		}

		public static Color Splitter
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				// Aqua writes (243, 243, 247) to Splitter, SplitterDark and SplitterLight alike,
				// so all three getters agree under that palette; Silver gives Splitter and
				// SplitterLight the same (207, 211, 220).
				return instance.colorArray[(int) ColorTags.Splitter];
			}
		}

		public static Color SplitterDark
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.SplitterDark];
			}
		}

		public static Color SplitterLight
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.SplitterLight];
			}
		}

		public static Color StatusBarFaceBottomDark
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				// Index 100, first of four status-bar face slots stored bottom dark, bottom light,
				// top dark, top light. Under Black these are (53, 58, 65), (35, 38, 42), (57, 62,
				// 70) and (76, 83, 92).
				return instance.colorArray[(int) ColorTags.StatusBarFaceBottomDark];
			}
		}

		public static Color StatusBarFaceBottomLight
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.StatusBarFaceBottomLight];
			}
		}

		public static Color StatusBarFaceTopDark
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.StatusBarFaceTopDark];
			}
		}

		public static Color StatusBarFaceTopLight
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.StatusBarFaceTopLight];
			}
		}

		public static Color StatusBarShadow
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.StatusBarShadow];
			}
		}

		public static Color StatusBarText
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.StatusBarText];
			}
		}

		public static Color TabFrameBorder
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				// Aqua, Black and Silver each store their own WindowFrame value here as well; Blue
				// stores (59, 97, 156), which differs from its WindowFrame.
				return instance.colorArray[(int) ColorTags.TabFrameBorder];
			}
		}

		public static Color TabNormalText
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.TabNormalText];
			}
		}

		public static Color TabSelectedText
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				// Black is the only loader that gives TabNormalText and TabSelectedText different
				// values, (255, 255, 255) and (0, 0, 0); Blue, Aqua and Silver each store one
				// value in both.
				return instance.colorArray[(int) ColorTags.TabSelectedText];
			}
		}

		public static Color ToolbarFace
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				// Index 109. Aqua and Silver load identical values into ToolbarFace through
				// ToolbarSeparator, indices 109 to 114, so these six getters do not change when
				// switching between those two palettes.
				return instance.colorArray[(int) ColorTags.ToolbarFace];
			}
		}

		public static Color ToolbarFaceDark
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.ToolbarFaceDark];
			}
		}

		public static Color ToolbarFaceLight
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.ToolbarFaceLight];
			}
		}

		public static Color ToolbarFaceShadow
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.ToolbarFaceShadow];
			}
		}

		public static Color ToolbarGripper
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.ToolbarGripper];
			}
		}

		public static Color ToolbarSeparator
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.ToolbarSeparator];
			}
		}

		public static Color TooltipBorder
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				// Returns (118, 118, 118) under every variation.
				return instance.colorArray[(int) ColorTags.TooltipBorder];
			}
		}

		public static Color TooltipDark
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				// Blue stores (201, 217, 239); Aqua, Black and Silver all store (228, 228, 240).
				// TooltipLight is (255, 255, 255) in all four.
				return instance.colorArray[(int) ColorTags.TooltipDark];
			}
		}

		public static Color TooltipLight
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.TooltipLight];
			}
		}

		public static Color WindowFrame
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.WindowFrame];
			}
		}

		public static Color WorkspaceClientBottom
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				// The three WorkspaceClient slots are stored bottom, middle, top. Black's run (10,
				// 10, 10), (56, 56, 56), (71, 71, 71), rising from bottom to top; in Blue the
				// middle slot, (86, 126, 177), has the lowest channels of the three.
				return instance.colorArray[(int) ColorTags.WorkspaceClientBottom];
			}
		}

		public static Color WorkspaceClientMiddle
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.WorkspaceClientMiddle];
			}
		}

		public static Color WorkspaceClientTop
		{
			get
			{
				if (instance == null)
				{
					instance = new Office2007ThemeColors();
				}
				return instance.colorArray[(int) ColorTags.WorkspaceClientTop];
			}
		}
		#endregion

		#region intialization code
		/// <summary>
		/// Loads the Blue palette. It also resets the shared static marginPoint to 0.4f. Every
		/// FromArgb call here uses the three-argument form, so alpha is always 255. For example,
		/// FromArgb(227, 239, 255) gives ARGB 0xFFE3EFFF.
		/// </summary>
		private void SetBlueThemeColors()
		{
			// non color related parameters
			marginPoint = 0.4f;

			// side
			this.colorArray[(int) ColorTags.RegularButtonTopGradientBegin] = Color.FromArgb(227, 239, 255);
			// top
			this.colorArray[(int) ColorTags.RegularButtonTopGradientEnd] = Color.FromArgb(196, 221, 255);
			// side
			this.colorArray[(int) ColorTags.RegularButtonBottomGradientBegin] = Color.FromArgb(173, 209, 255);
			// top
			this.colorArray[(int) ColorTags.RegularButtonBottomGradientEnd] = Color.FromArgb(192, 219, 255);

			// side
			this.colorArray[(int) ColorTags.HotButtonTopGradientBegin] = Color.FromArgb(255, 254, 225);

			// top
			this.colorArray[(int) ColorTags.HotButtonTopGradientEnd] = Color.FromArgb(255, 232, 167);

			// side
			this.colorArray[(int) ColorTags.HotButtonBottomGradientBegin] = Color.FromArgb(255, 215, 103);

			// top
			this.colorArray[(int) ColorTags.HotButtonBottomGradientEnd] = Color.FromArgb(254, 229, 155);

			// side
			this.colorArray[(int) ColorTags.SelectedButtonTopGradientBegin] = Color.FromArgb(255, 217, 170);

			// top
			this.colorArray[(int) ColorTags.SelectedButtonTopGradientEnd] = Color.FromArgb(255, 187, 110);

			// side
			this.colorArray[(int) ColorTags.SelectedButtonBottomGradientBegin] = Color.FromArgb(255, 171, 63);

			// top
			this.colorArray[(int) ColorTags.SelectedButtonBottomGradientEnd] = Color.FromArgb(254, 225, 122);

			// side
			this.colorArray[(int) ColorTags.HotSelectedButtonTopGradientBegin] = Color.FromArgb(255, 189, 105);

			// top
			this.colorArray[(int) ColorTags.HotSelectedButtonTopGradientEnd] = Color.FromArgb(255, 172, 66);

			// side
			this.colorArray[(int) ColorTags.HotSelectedButtonBottomGradientBegin] = Color.FromArgb(251, 140, 60);

			// top
			this.colorArray[(int) ColorTags.HotSelectedButtonBottomGradientEnd] = Color.FromArgb(254, 183, 100);

			// Formerly 55,130,213
			this.colorArray[(int) ColorTags.ActiveCaptionDark] = Color.FromArgb(255, 166, 76);

			// Formerly 160,190,245
			this.colorArray[(int) ColorTags.ActiveCaptionLight] = Color.FromArgb(255, 231, 162);

			// Same (8, 55, 114) as CaptionText, ItemCaptionText and NormalCaptionText below; each
			// slot holds its own copy, so editing one does not change the others.
			this.colorArray[(int) ColorTags.ActiveCaptionText] = Color.FromArgb(8, 55, 114);

			// Formerly 85, 120, 170
			this.colorArray[(int) ColorTags.AppWorkspace] = Color.FromArgb(164, 195, 235);

			// AutoHideFaceDark and AutoHideFaceLight get the same value, which Blue also stores in
			// SplitterLight.
			this.colorArray[(int) ColorTags.AutoHideFaceDark] = Color.FromArgb(190, 218, 254);

			this.colorArray[(int) ColorTags.AutoHideFaceLight] = Color.FromArgb(190, 218, 254);

			this.colorArray[(int) ColorTags.BarFrameBorder] = Color.FromArgb(101, 147, 207);

			// The three-argument FromArgb checks each channel and throws ArgumentException for any
			// value outside 0 to 255, so a channel such as 256 fails when the palette loads,
			// inside the constructor or the ThemeVariation setter.
			this.colorArray[(int) ColorTags.BorderActive0] = Color.FromArgb(59, 90, 130);
			this.colorArray[(int) ColorTags.BorderActive1] = Color.FromArgb(177, 198, 225);
			this.colorArray[(int) ColorTags.BorderActive2] = Color.FromArgb(194, 217, 247);
			this.colorArray[(int) ColorTags.BorderActive3] = Color.FromArgb(176, 203, 239);
			this.colorArray[(int) ColorTags.BorderInactive0] = Color.FromArgb(192, 198, 206);
			this.colorArray[(int) ColorTags.BorderInactive1] = Color.FromArgb(204, 214, 226);
			this.colorArray[(int) ColorTags.BorderInactive2] = Color.FromArgb(212, 222, 236);
			this.colorArray[(int) ColorTags.BorderInactive3] = Color.FromArgb(204, 216, 232);

			// Shared with DockBarFace, RibbonFace and ToolbarFace further down.
			this.colorArray[(int) ColorTags.ButtonFace] = Color.FromArgb(191, 219, 255);

			// Formerly 55,130,213
			this.colorArray[(int) ColorTags.CaptionDark] = Color.FromArgb(175, 210, 255);

			// Formerly 160,190,245
			this.colorArray[(int) ColorTags.CaptionLight] = Color.FromArgb(227, 239, 255);

			this.colorArray[(int) ColorTags.CaptionText] = Color.FromArgb(8, 55, 114);

			this.colorArray[(int) ColorTags.CaptionTextActive] = Color.FromArgb(105, 112, 121);

			// Formerly 150,105,35
			this.colorArray[(int) ColorTags.CaptionTextActiveTitle] = Color.FromArgb(62, 106, 170);

			// Formerly 115,80,45
			this.colorArray[(int) ColorTags.CaptionTextInActive] = Color.FromArgb(160, 160, 160);

			// (101, 147, 207) recurs in BarFrameBorder above and in ItemCaptionTop,
			// MenuPopupBorder and WindowFrame below.
			this.colorArray[(int) ColorTags.ControlDisabledIcon] = Color.FromArgb(101, 147, 207);

			this.colorArray[(int) ColorTags.ControlDisabledIconDark] = Color.FromArgb(92, 114, 150);

			this.colorArray[(int) ColorTags.ControlDisabledIconLight] = Color.FromArgb(236, 244, 255);

			this.colorArray[(int) ColorTags.ControlEditBorder] = Color.FromArgb(171, 193, 222);

			this.colorArray[(int) ColorTags.ControlEditNormal] = Color.FromArgb(234, 242, 251);

			this.colorArray[(int) ColorTags.ControlGalleryBorder] = Color.FromArgb(185, 208, 237);

			this.colorArray[(int) ColorTags.ControlGalleryNormal] = Color.FromArgb(212, 230, 248);

			this.colorArray[(int) ColorTags.ControlGallerySelected] = Color.FromArgb(236, 243, 251);

			this.colorArray[(int) ColorTags.ControlHighlightPopupedDark] = Color.FromArgb(153, 191, 240);

			this.colorArray[(int) ColorTags.ControlHighlightPopupedLight] = Color.FromArgb(227, 239, 255);

			this.colorArray[(int) ColorTags.ControlHighlightText] = Color.FromArgb(0, 21, 110);

			this.colorArray[(int) ColorTags.ControlLabel] = Color.FromArgb(221, 231, 238);

			this.colorArray[(int) ColorTags.ControlToolbarExpandDark] = Color.FromArgb(116, 161, 220);

			this.colorArray[(int) ColorTags.ControlToolbarExpandLight] = Color.FromArgb(215, 232, 255);

			// Channels are decimal; for example (0, 53, 154) becomes ARGB 0xFF00359A, since 53 is
			// 0x35 and 154 is 0x9A.
			this.colorArray[(int) ColorTags.DarkShadow] = Color.FromArgb(0, 53, 154);
			this.colorArray[(int) ColorTags.DockBarFace] = Color.FromArgb(191, 219, 255);
			this.colorArray[(int) ColorTags.EdgeHighLightColor] = Color.FromArgb(255, 255, 255);

			// Border and gripper share (55, 100, 160), and FloatingBarGripperText is (255, 255,
			// 255).
			this.colorArray[(int) ColorTags.FloatingBarBorder] = Color.FromArgb(55, 100, 160);

			this.colorArray[(int) ColorTags.FloatingBarGripper] = Color.FromArgb(55, 100, 160);

			this.colorArray[(int) ColorTags.FloatingBarGripperText] = Color.FromArgb(255, 255, 255);

			this.colorArray[(int) ColorTags.GroupCaptionText] = Color.FromArgb(62, 106, 170);

			this.colorArray[(int) ColorTags.GroupClientText] = Color.FromArgb(21, 66, 139);

			this.colorArray[(int) ColorTags.HeaderFaceDark] = Color.FromArgb(252, 253, 254);

			this.colorArray[(int) ColorTags.HeaderFaceLight] = Color.FromArgb(196, 218, 250);

			// From here to HighlightSelectedLight, Blue writes the same twelve values as Black and
			// Silver.
			this.colorArray[(int) ColorTags.HighlightChecked] = Color.FromArgb(255, 189, 105);

			this.colorArray[(int) ColorTags.HighlightCheckedBorder] = Color.FromArgb(255, 171, 63);

			this.colorArray[(int) ColorTags.HighlightCheckedDark] = Color.FromArgb(255, 171, 63);

			this.colorArray[(int) ColorTags.HighlightCheckedLight] = Color.FromArgb(255, 207, 146);

			this.colorArray[(int) ColorTags.HighlightPressed] = Color.FromArgb(255, 171, 63);

			this.colorArray[(int) ColorTags.HighlightPressedBorder] = Color.FromArgb(251, 140, 60);

			this.colorArray[(int) ColorTags.HighlightPressedDark] = Color.FromArgb(255, 184, 94);

			this.colorArray[(int) ColorTags.HighlightPressedLight] = Color.FromArgb(252, 151, 61);

			// Equals ActiveCaptionLight above, (255, 231, 162).
			this.colorArray[(int) ColorTags.HighlightSelected] = Color.FromArgb(255, 231, 162);

			this.colorArray[(int) ColorTags.HighlightSelectedBorder] = Color.FromArgb(255, 189, 105);

			this.colorArray[(int) ColorTags.HighlightSelectedDark] = Color.FromArgb(255, 219, 117);

			this.colorArray[(int) ColorTags.HighlightSelectedLight] = Color.FromArgb(255, 245, 204);

			this.colorArray[(int) ColorTags.ItemCaption] = Color.FromArgb(214, 232, 255);

			// Equals RegularButtonBottomGradientBegin and StatusBarFaceBottomLight, (173, 209,
			// 255).
			this.colorArray[(int) ColorTags.ItemCaptionShadow] = Color.FromArgb(173, 209, 255);

			this.colorArray[(int) ColorTags.ItemCaptionText] = Color.FromArgb(8, 55, 114);

			this.colorArray[(int) ColorTags.ItemCaptionTop] = Color.FromArgb(101, 147, 207);

			this.colorArray[(int) ColorTags.LightShadow] = Color.FromArgb(117, 166, 241);

			// Opaque (0, 0, 0) with alpha 255, built by FromArgb rather than taken from the named
			// Color.Black.
			this.colorArray[(int) ColorTags.MenuBarText] = Color.FromArgb(0, 0, 0);

			this.colorArray[(int) ColorTags.MenuPopupBorder] = Color.FromArgb(101, 147, 207);

			this.colorArray[(int) ColorTags.MenuPopupExpandedGripperDark] = Color.FromArgb(121, 161, 220);

			this.colorArray[(int) ColorTags.MenuPopupExpandedGripperLight] = Color.FromArgb(203, 221, 246);

			this.colorArray[(int) ColorTags.MenuPopupTearOffGripper] = Color.FromArgb(169, 199, 240);

			// Same (0, 21, 110) as ControlHighlightText.
			this.colorArray[(int) ColorTags.MenuPopupText] = Color.FromArgb(0, 21, 110);

			this.colorArray[(int) ColorTags.MinimizedFrameEdgeHighLight] = Color.FromArgb(213, 226, 243);

			// Formerly 175, 215, 255
			this.colorArray[(int) ColorTags.MinimizedFrameEdgeShadow] = Color.FromArgb(155, 187, 227);

			// Formerly 55,130,213
			this.colorArray[(int) ColorTags.NormalCaptionDark] = Color.FromArgb(175, 210, 255);

			// Formerly 160,190,245
			this.colorArray[(int) ColorTags.NormalCaptionLight] = Color.FromArgb(227, 239, 255);

			this.colorArray[(int) ColorTags.NormalCaptionText] = Color.FromArgb(8, 55, 114);

			this.colorArray[(int) ColorTags.NormalText] = Color.FromArgb(32, 77, 137);

			// The Aqua and Black loaders write this same set of three RecentFileList values.
			this.colorArray[(int) ColorTags.RecentFileListBackground] = Color.FromArgb(233, 234, 238);

			this.colorArray[(int) ColorTags.RecentFileListEdgeHighLight] = Color.FromArgb(245, 245, 245);

			this.colorArray[(int) ColorTags.RecentFileListEdgeShadow] = Color.FromArgb(216, 216, 216);

			this.colorArray[(int) ColorTags.RibbonFace] = Color.FromArgb(191, 219, 255);

			this.colorArray[(int) ColorTags.RibbonText] = Color.FromArgb(21, 66, 139);

			this.colorArray[(int) ColorTags.SelectedText] = Color.FromArgb(0, 0, 0);

			this.colorArray[(int) ColorTags.Splitter] = Color.FromArgb(216, 231, 252);

			this.colorArray[(int) ColorTags.SplitterDark] = Color.FromArgb(100, 143, 203);

			this.colorArray[(int) ColorTags.SplitterLight] = Color.FromArgb(190, 218, 254);

			// Equals RegularButtonBottomGradientEnd, (192, 219, 255).
			this.colorArray[(int) ColorTags.StatusBarFaceBottomDark] = Color.FromArgb(192, 219, 255);

			this.colorArray[(int) ColorTags.StatusBarFaceBottomLight] = Color.FromArgb(173, 209, 255);

			this.colorArray[(int) ColorTags.StatusBarFaceTopDark] = Color.FromArgb(198, 222, 255);

			this.colorArray[(int) ColorTags.StatusBarFaceTopLight] = Color.FromArgb(227, 239, 255);

			// Blue stores (255, 255, 255) for StatusBarShadow; Aqua stores (119, 130, 153), and
			// Black and Silver store (97, 106, 118).
			this.colorArray[(int) ColorTags.StatusBarShadow] = Color.FromArgb(255, 255, 255);

			this.colorArray[(int) ColorTags.StatusBarText] = Color.FromArgb(9, 32, 97);

			this.colorArray[(int) ColorTags.TabFrameBorder] = Color.FromArgb(59, 97, 156);

			// TabNormalText and TabSelectedText share (21, 66, 139) with GroupClientText and
			// RibbonText.
			this.colorArray[(int) ColorTags.TabNormalText] = Color.FromArgb(21, 66, 139);

			this.colorArray[(int) ColorTags.TabSelectedText] = Color.FromArgb(21, 66, 139);

			this.colorArray[(int) ColorTags.ToolbarFace] = Color.FromArgb(191, 219, 255);

			this.colorArray[(int) ColorTags.ToolbarFaceDark] = Color.FromArgb(177, 211, 255);

			this.colorArray[(int) ColorTags.ToolbarFaceLight] = Color.FromArgb(227, 239, 255);

			// ToolbarFaceShadow and ToolbarGripper both take (111, 157, 217).
			this.colorArray[(int) ColorTags.ToolbarFaceShadow] = Color.FromArgb(111, 157, 217);

			this.colorArray[(int) ColorTags.ToolbarGripper] = Color.FromArgb(111, 157, 217);

			this.colorArray[(int) ColorTags.ToolbarSeparator] = Color.FromArgb(154, 198, 255);

			this.colorArray[(int) ColorTags.TooltipBorder] = Color.FromArgb(118, 118, 118);

			// This TooltipDark value appears only in Blue; the other three loaders store (228,
			// 228, 240).
			this.colorArray[(int) ColorTags.TooltipDark] = Color.FromArgb(201, 217, 239);

			this.colorArray[(int) ColorTags.TooltipLight] = Color.FromArgb(255, 255, 255);

			this.colorArray[(int) ColorTags.WindowFrame] = Color.FromArgb(101, 147, 207);

			this.colorArray[(int) ColorTags.WorkspaceClientBottom] = Color.FromArgb(101, 145, 205);

			this.colorArray[(int) ColorTags.WorkspaceClientMiddle] = Color.FromArgb(86, 126, 177);

			// Last assignment: WorkspaceClientTop is index 121, the highest slot colorArray has.
			this.colorArray[(int) ColorTags.WorkspaceClientTop] = Color.FromArgb(136, 170, 214);
		}

		/// <summary>
		/// Loads the Aqua palette and resets marginPoint to 0.4f.
		/// </summary>
		private void SetAquaThemeColors()
		{
			// non color related parameters
			marginPoint = 0.4f;

			// The regular button takes this palette's CaptionLight, ItemCaption, CaptionDark and
			// ItemCaptionShadow colours.
			// side
			this.colorArray[(int) ColorTags.RegularButtonTopGradientBegin] = Color.FromArgb(240, 241, 242);

			// top
			this.colorArray[(int) ColorTags.RegularButtonTopGradientEnd] = Color.FromArgb(224, 226, 229);

			// side
			this.colorArray[(int) ColorTags.RegularButtonBottomGradientBegin] = Color.FromArgb(189, 194, 200);

			// top
			this.colorArray[(int) ColorTags.RegularButtonBottomGradientEnd] = Color.FromArgb(199, 203, 209);

			// side
			this.colorArray[(int) ColorTags.HotButtonTopGradientBegin] = Color.FromArgb(255, 254, 225);

			// top
			this.colorArray[(int) ColorTags.HotButtonTopGradientEnd] = Color.FromArgb(255, 232, 167);

			// side
			this.colorArray[(int) ColorTags.HotButtonBottomGradientBegin] = Color.FromArgb(255, 215, 103);

			// top
			this.colorArray[(int) ColorTags.HotButtonBottomGradientEnd] = Color.FromArgb(254, 229, 155);

			// side
			this.colorArray[(int) ColorTags.SelectedButtonTopGradientBegin] = Color.FromArgb(255, 217, 170);

			// top
			this.colorArray[(int) ColorTags.SelectedButtonTopGradientEnd] = Color.FromArgb(255, 187, 110);

			// side
			this.colorArray[(int) ColorTags.SelectedButtonBottomGradientBegin] = Color.FromArgb(255, 171, 63);

			// top
			this.colorArray[(int) ColorTags.SelectedButtonBottomGradientEnd] = Color.FromArgb(254, 225, 122);

			// side
			this.colorArray[(int) ColorTags.HotSelectedButtonTopGradientBegin] = Color.FromArgb(255, 189, 105);

			// top
			this.colorArray[(int) ColorTags.HotSelectedButtonTopGradientEnd] = Color.FromArgb(255, 172, 66);

			// side
			this.colorArray[(int) ColorTags.HotSelectedButtonBottomGradientBegin] = Color.FromArgb(251, 140, 60);

			// top
			this.colorArray[(int) ColorTags.HotSelectedButtonBottomGradientEnd] = Color.FromArgb(254, 183, 100);

			// Formerly 185,185,215
			this.colorArray[(int) ColorTags.ActiveCaptionDark] = Color.FromArgb(173, 187, 217);

			// Formerly 225,225,245
			this.colorArray[(int) ColorTags.ActiveCaptionLight] = Color.FromArgb(228, 232, 239);

			// (0, 0, 0), matching NormalCaptionText and MenuBarText in this palette.
			this.colorArray[(int) ColorTags.ActiveCaptionText] = Color.FromArgb(0, 0, 0);

			this.colorArray[(int) ColorTags.AppWorkspace] = Color.FromArgb(176, 183, 201);

			// AutoHideFaceDark (215, 215, 229) reappears in DockBarFace, HeaderFaceDark and
			// NormalCaptionDark; AutoHideFaceLight (243, 243, 247) in HeaderFaceLight,
			// NormalCaptionLight and all three Splitter slots.
			this.colorArray[(int) ColorTags.AutoHideFaceDark] = Color.FromArgb(215, 215, 229);

			this.colorArray[(int) ColorTags.AutoHideFaceLight] = Color.FromArgb(243, 243, 247);

			this.colorArray[(int) ColorTags.BarFrameBorder] = Color.FromArgb(76, 83, 92);

			// Aqua and Silver share BorderActive1 and BorderActive2, (222, 221, 222) and (187,
			// 186, 186), but not BorderActive0 or BorderActive3.
			this.colorArray[(int) ColorTags.BorderActive0] = Color.FromArgb(88, 99, 116);

			this.colorArray[(int) ColorTags.BorderActive1] = Color.FromArgb(222, 221, 222);

			this.colorArray[(int) ColorTags.BorderActive2] = Color.FromArgb(187, 186, 186);

			this.colorArray[(int) ColorTags.BorderActive3] = Color.FromArgb(199, 198, 198);

			this.colorArray[(int) ColorTags.BorderInactive0] = Color.FromArgb(180, 185, 192);

			this.colorArray[(int) ColorTags.BorderInactive1] = Color.FromArgb(240, 240, 240);
			this.colorArray[(int) ColorTags.BorderInactive2] = Color.FromArgb(224, 224, 224);
			this.colorArray[(int) ColorTags.BorderInactive3] = Color.FromArgb(230, 229, 229);
			// Same (219, 218, 228) as MenuPopupTearOffGripper and ToolbarFace later in this
			// method.
			this.colorArray[(int) ColorTags.ButtonFace] = Color.FromArgb(219, 218, 228);

			// formerly 120,130,140
			this.colorArray[(int) ColorTags.CaptionDark] = Color.FromArgb(189, 194, 200);

			// Formerly 195,205,215
			this.colorArray[(int) ColorTags.CaptionLight] = Color.FromArgb(240, 241, 242);

			// Formerly 75,85,100
			this.colorArray[(int) ColorTags.CaptionText] = Color.FromArgb(55, 60, 67);

			// Formerly 100,100,100
			this.colorArray[(int) ColorTags.CaptionTextActive] = Color.FromArgb(69, 69, 69);

			// Formerly 200,200,200
			this.colorArray[(int) ColorTags.CaptionTextActiveTitle] = Color.FromArgb(123, 123, 123);

			// Formerly 160,160,160
			this.colorArray[(int) ColorTags.CaptionTextInActive] = Color.FromArgb(163, 163, 163);

			// Silver stores this same ControlDisabledIcon value and the same
			// ControlDisabledIconLight, (247, 245, 249).
			this.colorArray[(int) ColorTags.ControlDisabledIcon] = Color.FromArgb(168, 167, 190);

			this.colorArray[(int) ColorTags.ControlDisabledIconDark] = Color.FromArgb(123, 122, 154);

			this.colorArray[(int) ColorTags.ControlDisabledIconLight] = Color.FromArgb(247, 245, 249);

			this.colorArray[(int) ColorTags.ControlEditBorder] = Color.FromArgb(177, 187, 198);

			this.colorArray[(int) ColorTags.ControlEditNormal] = Color.FromArgb(231, 234, 241);

			this.colorArray[(int) ColorTags.ControlGalleryBorder] = Color.FromArgb(186, 194, 211);

			this.colorArray[(int) ColorTags.ControlGalleryNormal] = Color.FromArgb(196, 203, 218);

			this.colorArray[(int) ColorTags.ControlGallerySelected] = Color.FromArgb(192, 202, 222);

			this.colorArray[(int) ColorTags.ControlHighlightPopupedDark] = Color.FromArgb(186, 185, 205);

			this.colorArray[(int) ColorTags.ControlHighlightPopupedLight] = Color.FromArgb(232, 233, 241);

			// (0, 21, 110) is shared with GroupClientText and MenuPopupText in this palette.
			this.colorArray[(int) ColorTags.ControlHighlightText] = Color.FromArgb(0, 21, 110);

			// Formerly 120,130,140
			this.colorArray[(int) ColorTags.ControlLabel] = Color.FromArgb(236, 236, 236);

			// Formerly 160,170,180
			this.colorArray[(int) ColorTags.ControlToolbarExpandDark] = Color.FromArgb(118, 116, 146);

			// Formerly 220,226,235
			this.colorArray[(int) ColorTags.ControlToolbarExpandLight] = Color.FromArgb(179, 178, 200);

			// DarkShadow (124, 124, 148) is also written to LightShadow, MenuPopupBorder,
			// TabFrameBorder, ToolbarFaceShadow and WindowFrame.
			this.colorArray[(int) ColorTags.DarkShadow] = Color.FromArgb(124, 124, 148);

			this.colorArray[(int) ColorTags.DockBarFace] = Color.FromArgb(215, 215, 229);

			this.colorArray[(int) ColorTags.EdgeHighLightColor] = Color.FromArgb(255, 255, 255);

			this.colorArray[(int) ColorTags.FloatingBarBorder] = Color.FromArgb(122, 121, 153);

			this.colorArray[(int) ColorTags.FloatingBarGripper] = Color.FromArgb(122, 121, 153);

			this.colorArray[(int) ColorTags.FloatingBarGripperText] = Color.FromArgb(255, 255, 255);

			// GroupCaptionText is (255, 255, 255) in Aqua and Black; Blue stores (62, 106, 170)
			// and Silver (83, 84, 89).
			this.colorArray[(int) ColorTags.GroupCaptionText] = Color.FromArgb(255, 255, 255);

			this.colorArray[(int) ColorTags.GroupClientText] = Color.FromArgb(0, 21, 110);

			this.colorArray[(int) ColorTags.HeaderFaceDark] = Color.FromArgb(215, 215, 229);

			this.colorArray[(int) ColorTags.HeaderFaceLight] = Color.FromArgb(243, 243, 247);

			// Aqua's Highlight block, indices 62 to 73, is its own; the other three loaders share
			// a different set.
			this.colorArray[(int) ColorTags.HighlightChecked] = Color.FromArgb(173, 187, 214);

			this.colorArray[(int) ColorTags.HighlightCheckedBorder] = Color.FromArgb(143, 153, 181);

			this.colorArray[(int) ColorTags.HighlightCheckedDark] = Color.FromArgb(141, 162, 207);

			this.colorArray[(int) ColorTags.HighlightCheckedLight] = Color.FromArgb(179, 192, 215);

			// HighlightPressed and HighlightPressedDark both get (154, 169, 203).
			this.colorArray[(int) ColorTags.HighlightPressed] = Color.FromArgb(154, 169, 203);

			// The Checked, Pressed and Selected border slots all take (143, 153, 181).
			this.colorArray[(int) ColorTags.HighlightPressedBorder] = Color.FromArgb(143, 153, 181);

			this.colorArray[(int) ColorTags.HighlightPressedDark] = Color.FromArgb(154, 169, 203);

			this.colorArray[(int) ColorTags.HighlightPressedLight] = Color.FromArgb(193, 203, 224);

			this.colorArray[(int) ColorTags.HighlightSelected] = Color.FromArgb(209, 219, 237);

			this.colorArray[(int) ColorTags.HighlightSelectedBorder] = Color.FromArgb(143, 153, 181);

			this.colorArray[(int) ColorTags.HighlightSelectedDark] = Color.FromArgb(173, 187, 217);

			this.colorArray[(int) ColorTags.HighlightSelectedLight] = Color.FromArgb(228, 232, 239);

			// Formerly 125,195,250
			this.colorArray[(int) ColorTags.ItemCaption] = Color.FromArgb(224, 226, 229);

			// Formerly 50,175,245
			this.colorArray[(int) ColorTags.ItemCaptionShadow] = Color.FromArgb(199, 203, 209);

			// Formerly 0,0,100
			this.colorArray[(int) ColorTags.ItemCaptionText] = Color.FromArgb(55, 60, 67);

			// Formerly 220, 250, 255
			this.colorArray[(int) ColorTags.ItemCaptionTop] = Color.FromArgb(167, 173, 182);

			// LightShadow equals DarkShadow here, (124, 124, 148).
			this.colorArray[(int) ColorTags.LightShadow] = Color.FromArgb(124, 124, 148);

			this.colorArray[(int) ColorTags.MenuBarText] = Color.FromArgb(0, 0, 0);

			this.colorArray[(int) ColorTags.MenuPopupBorder] = Color.FromArgb(124, 124, 148);

			this.colorArray[(int) ColorTags.MenuPopupExpandedGripperDark] = Color.FromArgb(128, 126, 158);

			this.colorArray[(int) ColorTags.MenuPopupExpandedGripperLight] = Color.FromArgb(215, 215, 226);

			this.colorArray[(int) ColorTags.MenuPopupTearOffGripper] = Color.FromArgb(219, 218, 228);

			this.colorArray[(int) ColorTags.MenuPopupText] = Color.FromArgb(0, 21, 110);

			this.colorArray[(int) ColorTags.MinimizedFrameEdgeHighLight] = Color.FromArgb(220, 225, 235);

			this.colorArray[(int) ColorTags.MinimizedFrameEdgeShadow] = Color.FromArgb(144, 157, 166);

			// Formerly 193,213,255
			this.colorArray[(int) ColorTags.NormalCaptionDark] = Color.FromArgb(215, 215, 229);

			// Formerly 226,243,255 237,237,237
			this.colorArray[(int) ColorTags.NormalCaptionLight] = Color.FromArgb(243, 243, 247);

			this.colorArray[(int) ColorTags.NormalCaptionText] = Color.FromArgb(0, 0, 0);

			this.colorArray[(int) ColorTags.NormalText] = Color.FromArgb(55, 60, 67);

			this.colorArray[(int) ColorTags.RecentFileListBackground] = Color.FromArgb(233, 234, 238);

			this.colorArray[(int) ColorTags.RecentFileListEdgeHighLight] = Color.FromArgb(245, 245, 245);

			this.colorArray[(int) ColorTags.RecentFileListEdgeShadow] = Color.FromArgb(216, 216, 216);

			this.colorArray[(int) ColorTags.RibbonFace] = Color.FromArgb(210, 210, 210);

			// RibbonText (9, 32, 97) is shared with StatusBarText, TabNormalText and
			// TabSelectedText.
			this.colorArray[(int) ColorTags.RibbonText] = Color.FromArgb(9, 32, 97);

			this.colorArray[(int) ColorTags.SelectedText] = Color.FromArgb(0, 0, 0);

			// Formerly 194,215,251
			this.colorArray[(int) ColorTags.Splitter] = Color.FromArgb(243, 243, 247);

			// Formerly 113,135,205
			this.colorArray[(int) ColorTags.SplitterDark] = Color.FromArgb(243, 243, 247);

			// Formerly 196,225,255
			this.colorArray[(int) ColorTags.SplitterLight] = Color.FromArgb(243, 243, 247);

			// StatusBarFaceBottomDark equals BorderInactive0, (180, 185, 192).
			this.colorArray[(int) ColorTags.StatusBarFaceBottomDark] = Color.FromArgb(180, 185, 192);

			this.colorArray[(int) ColorTags.StatusBarFaceBottomLight] = Color.FromArgb(192, 200, 219);

			this.colorArray[(int) ColorTags.StatusBarFaceTopDark] = Color.FromArgb(205, 211, 226);

			this.colorArray[(int) ColorTags.StatusBarFaceTopLight] = Color.FromArgb(216, 223, 235);

			this.colorArray[(int) ColorTags.StatusBarShadow] = Color.FromArgb(119, 130, 153);

			this.colorArray[(int) ColorTags.StatusBarText] = Color.FromArgb(9, 32, 97);

			this.colorArray[(int) ColorTags.TabFrameBorder] = Color.FromArgb(124, 124, 148);

			this.colorArray[(int) ColorTags.TabNormalText] = Color.FromArgb(9, 32, 97);

			this.colorArray[(int) ColorTags.TabSelectedText] = Color.FromArgb(9, 32, 97);

			this.colorArray[(int) ColorTags.ToolbarFace] = Color.FromArgb(219, 218, 228);

			this.colorArray[(int) ColorTags.ToolbarFaceDark] = Color.FromArgb(153, 151, 181);

			this.colorArray[(int) ColorTags.ToolbarFaceLight] = Color.FromArgb(243, 244, 250);

			this.colorArray[(int) ColorTags.ToolbarFaceShadow] = Color.FromArgb(124, 124, 148);

			this.colorArray[(int) ColorTags.ToolbarGripper] = Color.FromArgb(84, 84, 117);

			this.colorArray[(int) ColorTags.ToolbarSeparator] = Color.FromArgb(110, 109, 143);

			// Aqua, Black and Silver write identical values to the three Tooltip slots.
			this.colorArray[(int) ColorTags.TooltipBorder] = Color.FromArgb(118, 118, 118);

			this.colorArray[(int) ColorTags.TooltipDark] = Color.FromArgb(228, 228, 240);

			this.colorArray[(int) ColorTags.TooltipLight] = Color.FromArgb(255, 255, 255);

			this.colorArray[(int) ColorTags.WindowFrame] = Color.FromArgb(124, 124, 148);

			// Bottom (137, 147, 170) and middle (113, 125, 152), with the top slot equal to
			// AppWorkspace, (176, 183, 201).
			this.colorArray[(int) ColorTags.WorkspaceClientBottom] = Color.FromArgb(137, 147, 170);

			this.colorArray[(int) ColorTags.WorkspaceClientMiddle] = Color.FromArgb(113, 125, 152);

			this.colorArray[(int) ColorTags.WorkspaceClientTop] = Color.FromArgb(176, 183, 201);
		}

		/// <summary>
		/// Loads the Black palette, which UpdateColors also runs for Default and for unnamed
		/// variation values. It resets marginPoint to 0.4f.
		/// </summary>
		private void SetBlackThemeColors()
		{
			// non color related parameters
			marginPoint = 0.4f;

			// The regular button takes this palette's CaptionLight, ItemCaption, CaptionDark and
			// ItemCaptionShadow colours.
			this.colorArray[(int) ColorTags.RegularButtonTopGradientBegin] = Color.FromArgb(240, 241, 242); // side

			// These regular-button values match Aqua's exactly, and Black's CaptionLight,
			// ItemCaption, CaptionDark and ItemCaptionShadow also equal Aqua's.
			this.colorArray[(int) ColorTags.RegularButtonTopGradientEnd] = Color.FromArgb(224, 226, 229); // top

			this.colorArray[(int) ColorTags.RegularButtonBottomGradientBegin] = Color.FromArgb(189, 194, 200); // side

			this.colorArray[(int) ColorTags.RegularButtonBottomGradientEnd] = Color.FromArgb(199, 203, 209); // top

			this.colorArray[(int) ColorTags.HotButtonTopGradientBegin] = Color.FromArgb(255, 254, 225); // side

			this.colorArray[(int) ColorTags.HotButtonTopGradientEnd] = Color.FromArgb(255, 232, 167); // top

			this.colorArray[(int) ColorTags.HotButtonBottomGradientBegin] = Color.FromArgb(255, 215, 103); // side

			this.colorArray[(int) ColorTags.HotButtonBottomGradientEnd] = Color.FromArgb(254, 229, 155); // top

			this.colorArray[(int) ColorTags.SelectedButtonTopGradientBegin] = Color.FromArgb(255, 217, 170); // side

			this.colorArray[(int) ColorTags.SelectedButtonTopGradientEnd] = Color.FromArgb(255, 187, 110); // top

			this.colorArray[(int) ColorTags.SelectedButtonBottomGradientBegin] = Color.FromArgb(255, 171, 63); // side

			this.colorArray[(int) ColorTags.SelectedButtonBottomGradientEnd] = Color.FromArgb(254, 225, 122); // top

			this.colorArray[(int) ColorTags.HotSelectedButtonTopGradientBegin] = Color.FromArgb(255, 189, 105); // side

			this.colorArray[(int) ColorTags.HotSelectedButtonTopGradientEnd] = Color.FromArgb(255, 172, 66); // top

			this.colorArray[(int) ColorTags.HotSelectedButtonBottomGradientBegin] = Color.FromArgb(251, 140, 60); // side

			this.colorArray[(int) ColorTags.HotSelectedButtonBottomGradientEnd] = Color.FromArgb(254, 183, 100); // top

			this.colorArray[(int) ColorTags.ActiveCaptionDark] = Color.FromArgb(255, 166, 76); // Formerly 141,177,203

			this.colorArray[(int) ColorTags.ActiveCaptionLight] = Color.FromArgb(255, 231, 162); // Formerly 196,218,250

			// (55, 60, 67) also fills CaptionText, ItemCaptionText, NormalCaptionText, NormalText,
			// FloatingBarBorder and ToolbarGripper.
			this.colorArray[(int) ColorTags.ActiveCaptionText] = Color.FromArgb(55, 60, 67);

			// (70, 70, 70), ARGB 0xFF464646, is also used for ControlHighlightText and
			// GroupClientText.
			this.colorArray[(int) ColorTags.AppWorkspace] = Color.FromArgb(70, 70, 70);

			// Both AutoHide slots equal CaptionDark, HeaderFaceDark, NormalCaptionDark and
			// RegularButtonBottomGradientBegin, (189, 194, 200).
			this.colorArray[(int) ColorTags.AutoHideFaceDark] = Color.FromArgb(189, 194, 200);

			this.colorArray[(int) ColorTags.AutoHideFaceLight] = Color.FromArgb(189, 194, 200);

			this.colorArray[(int) ColorTags.BarFrameBorder] = Color.FromArgb(76, 83, 92);

			// Active border slots get equal-channel greys; the inactive ones below, 146, 159, 171
			// and 153, are greys with higher channels.
			this.colorArray[(int) ColorTags.BorderActive0] = Color.FromArgb(47, 47, 47);

			this.colorArray[(int) ColorTags.BorderActive1] = Color.FromArgb(77, 77, 77);

			this.colorArray[(int) ColorTags.BorderActive2] = Color.FromArgb(102, 102, 102);

			this.colorArray[(int) ColorTags.BorderActive3] = Color.FromArgb(64, 64, 64);

			this.colorArray[(int) ColorTags.BorderInactive0] = Color.FromArgb(146, 146, 146);

			this.colorArray[(int) ColorTags.BorderInactive1] = Color.FromArgb(159, 159, 159);

			this.colorArray[(int) ColorTags.BorderInactive2] = Color.FromArgb(171, 171, 171);

			this.colorArray[(int) ColorTags.BorderInactive3] = Color.FromArgb(153, 153, 153);

			// Formerly 120,130,140
			this.colorArray[(int) ColorTags.ButtonFace] = Color.FromArgb(118, 128, 142);

			// Formerly 120,130,140
			this.colorArray[(int) ColorTags.CaptionDark] = Color.FromArgb(189, 194, 200);

			// Formerly 195,205,215
			this.colorArray[(int) ColorTags.CaptionLight] = Color.FromArgb(240, 241, 242);

			// Formerly 75,85,100
			this.colorArray[(int) ColorTags.CaptionText] = Color.FromArgb(55, 60, 67);

			// Formerly 100,100,100
			this.colorArray[(int) ColorTags.CaptionTextActive] = Color.FromArgb(255, 255, 255);

			// Formerly 200,200,200
			this.colorArray[(int) ColorTags.CaptionTextActiveTitle] = Color.FromArgb(174, 209, 255);

			// Formerly 160,160,160
			this.colorArray[(int) ColorTags.CaptionTextInActive] = Color.FromArgb(182, 182, 182);

			// (145, 153, 164) recurs in ControlHighlightPopupedLight, LightShadow,
			// MenuPopupBorder, MenuPopupExpandedGripperLight and ToolbarSeparator.
			this.colorArray[(int) ColorTags.ControlDisabledIcon] = Color.FromArgb(145, 153, 164);

			this.colorArray[(int) ColorTags.ControlDisabledIconDark] = Color.FromArgb(119, 129, 143);

			this.colorArray[(int) ColorTags.ControlDisabledIconLight] = Color.FromArgb(232, 234, 236);

			this.colorArray[(int) ColorTags.ControlEditBorder] = Color.FromArgb(137, 137, 137);

			this.colorArray[(int) ColorTags.ControlEditNormal] = Color.FromArgb(232, 232, 232);

			this.colorArray[(int) ColorTags.ControlGalleryBorder] = Color.FromArgb(172, 172, 172);

			this.colorArray[(int) ColorTags.ControlGalleryNormal] = Color.FromArgb(218, 226, 226);

			this.colorArray[(int) ColorTags.ControlGallerySelected] = Color.FromArgb(247, 247, 247);

			// ControlHighlightPopupedDark and MenuPopupExpandedGripperDark share (108, 117, 128).
			this.colorArray[(int) ColorTags.ControlHighlightPopupedDark] = Color.FromArgb(108, 117, 128);

			this.colorArray[(int) ColorTags.ControlHighlightPopupedLight] = Color.FromArgb(145, 153, 164);

			this.colorArray[(int) ColorTags.ControlHighlightText] = Color.FromArgb(70, 70, 70);

			// Formerly 120,130,140
			this.colorArray[(int) ColorTags.ControlLabel] = Color.FromArgb(235, 235, 235);

			// Formerly 160,170,180
			this.colorArray[(int) ColorTags.ControlToolbarExpandDark] = Color.FromArgb(76, 83, 92);

			// Formerly 220,226,235
			this.colorArray[(int) ColorTags.ControlToolbarExpandLight] = Color.FromArgb(178, 183, 191);

			// (76, 83, 92) is also written to BarFrameBorder, ControlToolbarExpandDark,
			// FloatingBarGripper, StatusBarFaceTopLight, TabFrameBorder, ToolbarFaceShadow and
			// WindowFrame.
			this.colorArray[(int) ColorTags.DarkShadow] = Color.FromArgb(76, 83, 92);

			// DockBarFace and RibbonFace share (83, 83, 83).
			this.colorArray[(int) ColorTags.DockBarFace] = Color.FromArgb(83, 83, 83);

			this.colorArray[(int) ColorTags.EdgeHighLightColor] = Color.FromArgb(255, 255, 255);

			this.colorArray[(int) ColorTags.FloatingBarBorder] = Color.FromArgb(55, 60, 67);

			this.colorArray[(int) ColorTags.FloatingBarGripper] = Color.FromArgb(76, 83, 92);

			this.colorArray[(int) ColorTags.FloatingBarGripperText] = Color.FromArgb(255, 255, 255);

			this.colorArray[(int) ColorTags.GroupCaptionText] = Color.FromArgb(255, 255, 255);

			this.colorArray[(int) ColorTags.GroupClientText] = Color.FromArgb(70, 70, 70);

			this.colorArray[(int) ColorTags.HeaderFaceDark] = Color.FromArgb(189, 194, 200);

			this.colorArray[(int) ColorTags.HeaderFaceLight] = Color.FromArgb(240, 241, 242);

			this.colorArray[(int) ColorTags.HighlightChecked] = Color.FromArgb(255, 189, 105);

			this.colorArray[(int) ColorTags.HighlightCheckedBorder] = Color.FromArgb(255, 171, 63);

			this.colorArray[(int) ColorTags.HighlightCheckedDark] = Color.FromArgb(255, 171, 63);

			this.colorArray[(int) ColorTags.HighlightCheckedLight] = Color.FromArgb(255, 207, 146);

			this.colorArray[(int) ColorTags.HighlightPressed] = Color.FromArgb(255, 171, 63);

			this.colorArray[(int) ColorTags.HighlightPressedBorder] = Color.FromArgb(251, 140, 60);

			this.colorArray[(int) ColorTags.HighlightPressedDark] = Color.FromArgb(255, 184, 94);

			this.colorArray[(int) ColorTags.HighlightPressedLight] = Color.FromArgb(252, 151, 61);

			this.colorArray[(int) ColorTags.HighlightSelected] = Color.FromArgb(255, 231, 162);

			this.colorArray[(int) ColorTags.HighlightSelectedBorder] = Color.FromArgb(255, 189, 105);

			this.colorArray[(int) ColorTags.HighlightSelectedDark] = Color.FromArgb(255, 219, 117);

			this.colorArray[(int) ColorTags.HighlightSelectedLight] = Color.FromArgb(255, 245, 204);

			// Formerly 125,195,250
			this.colorArray[(int) ColorTags.ItemCaption] = Color.FromArgb(224, 226, 229);

			// Formerly 50,175,245
			this.colorArray[(int) ColorTags.ItemCaptionShadow] = Color.FromArgb(199, 203, 209);

			// Formerly 0,0,100
			this.colorArray[(int) ColorTags.ItemCaptionText] = Color.FromArgb(55, 60, 67);

			// Formerly 220, 250, 255
			this.colorArray[(int) ColorTags.ItemCaptionTop] = Color.FromArgb(167, 173, 182);

			this.colorArray[(int) ColorTags.LightShadow] = Color.FromArgb(145, 153, 164);

			// MenuBarText is (255, 255, 255) here, while MenuPopupText below is (0, 0, 0).
			this.colorArray[(int) ColorTags.MenuBarText] = Color.FromArgb(255, 255, 255);

			this.colorArray[(int) ColorTags.MenuPopupBorder] = Color.FromArgb(145, 153, 164);

			this.colorArray[(int) ColorTags.MenuPopupExpandedGripperDark] = Color.FromArgb(108, 117, 128);

			this.colorArray[(int) ColorTags.MenuPopupExpandedGripperLight] = Color.FromArgb(145, 153, 164);

			this.colorArray[(int) ColorTags.MenuPopupTearOffGripper] = Color.FromArgb(118, 128, 142);

			this.colorArray[(int) ColorTags.MenuPopupText] = Color.FromArgb(0, 0, 0);

			this.colorArray[(int) ColorTags.MinimizedFrameEdgeHighLight] = Color.FromArgb(98, 98, 98);

			// Formerly 175, 215, 255
			this.colorArray[(int) ColorTags.MinimizedFrameEdgeShadow] = Color.FromArgb(79, 79, 79);

			// Formerly 193,213,255
			this.colorArray[(int) ColorTags.NormalCaptionDark] = Color.FromArgb(189, 194, 200);

			// Formerly 226,243,255 237,237,237
			this.colorArray[(int) ColorTags.NormalCaptionLight] = Color.FromArgb(240, 241, 242);

			this.colorArray[(int) ColorTags.NormalCaptionText] = Color.FromArgb(55, 60, 67);

			this.colorArray[(int) ColorTags.NormalText] = Color.FromArgb(55, 60, 67);

			this.colorArray[(int) ColorTags.RecentFileListBackground] = Color.FromArgb(233, 234, 238);

			this.colorArray[(int) ColorTags.RecentFileListEdgeHighLight] = Color.FromArgb(245, 245, 245);

			this.colorArray[(int) ColorTags.RecentFileListEdgeShadow] = Color.FromArgb(216, 216, 216);

			// Formerly 210,210,210
			this.colorArray[(int) ColorTags.RibbonFace] = Color.FromArgb(83, 83, 83);

			this.colorArray[(int) ColorTags.RibbonText] = Color.FromArgb(255, 255, 255);

			this.colorArray[(int) ColorTags.SelectedText] = Color.FromArgb(0, 0, 0);

			// Formerly 194,215,251
			this.colorArray[(int) ColorTags.Splitter] = Color.FromArgb(79, 79, 79);

			// Formerly 113,135,205
			this.colorArray[(int) ColorTags.SplitterDark] = Color.FromArgb(15, 15, 15);

			// Formerly 196,225,255
			this.colorArray[(int) ColorTags.SplitterLight] = Color.FromArgb(82, 82, 82);

			this.colorArray[(int) ColorTags.StatusBarFaceBottomDark] = Color.FromArgb(53, 58, 65);

			this.colorArray[(int) ColorTags.StatusBarFaceBottomLight] = Color.FromArgb(35, 38, 42);

			this.colorArray[(int) ColorTags.StatusBarFaceTopDark] = Color.FromArgb(57, 62, 70);

			this.colorArray[(int) ColorTags.StatusBarFaceTopLight] = Color.FromArgb(76, 83, 92);

			this.colorArray[(int) ColorTags.StatusBarShadow] = Color.FromArgb(97, 106, 118);

			this.colorArray[(int) ColorTags.StatusBarText] = Color.FromArgb(255, 255, 255);

			this.colorArray[(int) ColorTags.TabFrameBorder] = Color.FromArgb(76, 83, 92);

			this.colorArray[(int) ColorTags.TabNormalText] = Color.FromArgb(255, 255, 255);

			this.colorArray[(int) ColorTags.TabSelectedText] = Color.FromArgb(0, 0, 0);

			this.colorArray[(int) ColorTags.ToolbarFace] = Color.FromArgb(118, 128, 142);

			this.colorArray[(int) ColorTags.ToolbarFaceDark] = Color.FromArgb(148, 156, 166);

			this.colorArray[(int) ColorTags.ToolbarFaceLight] = Color.FromArgb(205, 208, 213);

			this.colorArray[(int) ColorTags.ToolbarFaceShadow] = Color.FromArgb(76, 83, 92);

			this.colorArray[(int) ColorTags.ToolbarGripper] = Color.FromArgb(55, 60, 67);

			this.colorArray[(int) ColorTags.ToolbarSeparator] = Color.FromArgb(145, 153, 164);

			this.colorArray[(int) ColorTags.TooltipBorder] = Color.FromArgb(118, 118, 118);

			this.colorArray[(int) ColorTags.TooltipDark] = Color.FromArgb(228, 228, 240);

			this.colorArray[(int) ColorTags.TooltipLight] = Color.FromArgb(255, 255, 255);

			this.colorArray[(int) ColorTags.WindowFrame] = Color.FromArgb(76, 83, 92);

			this.colorArray[(int) ColorTags.WorkspaceClientBottom] = Color.FromArgb(10, 10, 10);

			this.colorArray[(int) ColorTags.WorkspaceClientMiddle] = Color.FromArgb(56, 56, 56);

			this.colorArray[(int) ColorTags.WorkspaceClientTop] = Color.FromArgb(71, 71, 71);
		}

		/// <summary>
		/// Loads the Silver palette and resets marginPoint to 0.4f.
		/// </summary>
		private void SetSilverThemeColors()
		{
			// non color related parameters
			marginPoint = 0.4f;

			// The regular button takes this palette's CaptionLight, ItemCaption, CaptionDark and
			// ItemCaptionShadow colours.
			this.colorArray[(int) ColorTags.RegularButtonTopGradientBegin] = Color.FromArgb(244, 246, 247); // side

			this.colorArray[(int) ColorTags.RegularButtonTopGradientEnd] = Color.FromArgb(213, 219, 231); // top

			this.colorArray[(int) ColorTags.RegularButtonBottomGradientBegin] = Color.FromArgb(218, 223, 230); // side

			this.colorArray[(int) ColorTags.RegularButtonBottomGradientEnd] = Color.FromArgb(197, 199, 199); // top

			this.colorArray[(int) ColorTags.HotButtonTopGradientBegin] = Color.FromArgb(255, 254, 225); // side

			this.colorArray[(int) ColorTags.HotButtonTopGradientEnd] = Color.FromArgb(255, 232, 167); // top

			this.colorArray[(int) ColorTags.HotButtonBottomGradientBegin] = Color.FromArgb(255, 215, 103); // side

			this.colorArray[(int) ColorTags.HotButtonBottomGradientEnd] = Color.FromArgb(254, 229, 155); // top

			this.colorArray[(int) ColorTags.SelectedButtonTopGradientBegin] = Color.FromArgb(255, 217, 170); // side

			this.colorArray[(int) ColorTags.SelectedButtonTopGradientEnd] = Color.FromArgb(255, 187, 110); // top

			this.colorArray[(int) ColorTags.SelectedButtonBottomGradientBegin] = Color.FromArgb(255, 171, 63); // side

			this.colorArray[(int) ColorTags.SelectedButtonBottomGradientEnd] = Color.FromArgb(254, 225, 122); // top

			this.colorArray[(int) ColorTags.HotSelectedButtonTopGradientBegin] = Color.FromArgb(255, 189, 105); // side

			this.colorArray[(int) ColorTags.HotSelectedButtonTopGradientEnd] = Color.FromArgb(255, 172, 66); // top

			this.colorArray[(int) ColorTags.HotSelectedButtonBottomGradientBegin] = Color.FromArgb(251, 140, 60); // side

			this.colorArray[(int) ColorTags.HotSelectedButtonBottomGradientEnd] = Color.FromArgb(254, 183, 100); // top

			this.colorArray[(int) ColorTags.ActiveCaptionDark] = Color.FromArgb(255, 166, 76); // Formerly 141,177,203

			this.colorArray[(int) ColorTags.ActiveCaptionLight] = Color.FromArgb(255, 231, 162); // Formerly 196,218,250

			this.colorArray[(int) ColorTags.ActiveCaptionText] = Color.FromArgb(55, 60, 67);

			this.colorArray[(int) ColorTags.AppWorkspace] = Color.FromArgb(170, 174, 181);

			this.colorArray[(int) ColorTags.AutoHideFaceDark] = Color.FromArgb(218, 223, 230);

			this.colorArray[(int) ColorTags.AutoHideFaceLight] = Color.FromArgb(246, 247, 248);

			this.colorArray[(int) ColorTags.BarFrameBorder] = Color.FromArgb(111, 112, 116);

			// BorderActive0 (114, 120, 128) is Silver's own; BorderActive2 (187, 186, 186) matches
			// Aqua's.
			this.colorArray[(int) ColorTags.BorderActive0] = Color.FromArgb(114, 120, 128);

			this.colorArray[(int) ColorTags.BorderActive1] = Color.FromArgb(222, 221, 222);

			this.colorArray[(int) ColorTags.BorderActive2] = Color.FromArgb(187, 186, 186);

			this.colorArray[(int) ColorTags.BorderActive3] = Color.FromArgb(222, 221, 222);

			this.colorArray[(int) ColorTags.BorderInactive0] = Color.FromArgb(180, 185, 192);

			this.colorArray[(int) ColorTags.BorderInactive1] = Color.FromArgb(240, 240, 240);

			this.colorArray[(int) ColorTags.BorderInactive2] = Color.FromArgb(224, 244, 244);

			this.colorArray[(int) ColorTags.BorderInactive3] = Color.FromArgb(230, 229, 229);

			// ButtonFace equals ToolbarFace, (219, 218, 228), but unlike Aqua not
			// MenuPopupTearOffGripper, which Silver gives Blue's value.
			this.colorArray[(int) ColorTags.ButtonFace] = Color.FromArgb(219, 218, 228);

			// Formerly 120,130,140
			this.colorArray[(int) ColorTags.CaptionDark] = Color.FromArgb(218, 223, 230);

			// Formerly 195,205,215
			this.colorArray[(int) ColorTags.CaptionLight] = Color.FromArgb(244, 246, 247);

			// Formerly 75,85,100
			this.colorArray[(int) ColorTags.CaptionText] = Color.FromArgb(21, 66, 139);

			// Formerly 100,100,100
			this.colorArray[(int) ColorTags.CaptionTextActive] = Color.FromArgb(92, 98, 106);

			// Formerly 200,200,200
			this.colorArray[(int) ColorTags.CaptionTextActiveTitle] = Color.FromArgb(85, 110, 170);

			// Formerly 160,160,160
			this.colorArray[(int) ColorTags.CaptionTextInActive] = Color.FromArgb(138, 138, 138);

			// ControlDisabledIcon and ControlDisabledIconLight match Aqua's;
			// ControlDisabledIconDark (122, 121, 153) equals Silver's FloatingBarBorder and
			// FloatingBarGripper.
			this.colorArray[(int) ColorTags.ControlDisabledIcon] = Color.FromArgb(168, 167, 190);

			this.colorArray[(int) ColorTags.ControlDisabledIconDark] = Color.FromArgb(122, 121, 153);

			this.colorArray[(int) ColorTags.ControlDisabledIconLight] = Color.FromArgb(247, 245, 249);

			// ControlEditBorder and ControlGalleryBorder share (169, 177, 184), and
			// ControlEditNormal and ControlGalleryNormal share (232, 234, 236).
			this.colorArray[(int) ColorTags.ControlEditBorder] = Color.FromArgb(169, 177, 184);

			this.colorArray[(int) ColorTags.ControlEditNormal] = Color.FromArgb(232, 234, 236);

			this.colorArray[(int) ColorTags.ControlGalleryBorder] = Color.FromArgb(169, 177, 184);

			this.colorArray[(int) ColorTags.ControlGalleryNormal] = Color.FromArgb(232, 234, 236);

			this.colorArray[(int) ColorTags.ControlGallerySelected] = Color.FromArgb(240, 241, 242);

			this.colorArray[(int) ColorTags.ControlHighlightPopupedDark] = Color.FromArgb(186, 185, 205);

			this.colorArray[(int) ColorTags.ControlHighlightPopupedLight] = Color.FromArgb(232, 233, 241);

			// (76, 83, 92) is also Silver's GroupClientText, MenuPopupText, NormalText,
			// RibbonText, TabNormalText and TabSelectedText.
			this.colorArray[(int) ColorTags.ControlHighlightText] = Color.FromArgb(76, 83, 92);

			// Formerly 120,130,140
			this.colorArray[(int) ColorTags.ControlLabel] = Color.FromArgb(235, 235, 235);

			// Formerly 160,170,180
			this.colorArray[(int) ColorTags.ControlToolbarExpandDark] = Color.FromArgb(118, 116, 146);

			// Formerly 220,226,235
			this.colorArray[(int) ColorTags.ControlToolbarExpandLight] = Color.FromArgb(179, 178, 200);

			// DarkShadow (111, 112, 116), ARGB 0xFF6F7074, recurs in BarFrameBorder,
			// ItemCaptionTop, TabFrameBorder and WindowFrame.
			this.colorArray[(int) ColorTags.DarkShadow] = Color.FromArgb(111, 112, 116);

			// DockBarFace takes Aqua's value, (215, 215, 229), not Silver's AutoHideFaceDark.
			this.colorArray[(int) ColorTags.DockBarFace] = Color.FromArgb(215, 215, 229);

			this.colorArray[(int) ColorTags.EdgeHighLightColor] = Color.FromArgb(255, 255, 255);

			this.colorArray[(int) ColorTags.FloatingBarBorder] = Color.FromArgb(122, 121, 153);

			this.colorArray[(int) ColorTags.FloatingBarGripper] = Color.FromArgb(122, 121, 153);

			this.colorArray[(int) ColorTags.FloatingBarGripperText] = Color.FromArgb(255, 255, 255);

			this.colorArray[(int) ColorTags.GroupCaptionText] = Color.FromArgb(83, 84, 89);

			this.colorArray[(int) ColorTags.GroupClientText] = Color.FromArgb(76, 83, 92);

			// The HeaderFace pair equals the AutoHideFace pair, (218, 223, 230) and (246, 247,
			// 248).
			this.colorArray[(int) ColorTags.HeaderFaceDark] = Color.FromArgb(218, 223, 230);

			this.colorArray[(int) ColorTags.HeaderFaceLight] = Color.FromArgb(246, 247, 248);

			this.colorArray[(int) ColorTags.HighlightChecked] = Color.FromArgb(255, 189, 105);

			this.colorArray[(int) ColorTags.HighlightCheckedBorder] = Color.FromArgb(255, 171, 63);

			this.colorArray[(int) ColorTags.HighlightCheckedDark] = Color.FromArgb(255, 171, 63);

			this.colorArray[(int) ColorTags.HighlightCheckedLight] = Color.FromArgb(255, 207, 146);

			this.colorArray[(int) ColorTags.HighlightPressed] = Color.FromArgb(255, 171, 63);

			this.colorArray[(int) ColorTags.HighlightPressedBorder] = Color.FromArgb(251, 140, 60);

			this.colorArray[(int) ColorTags.HighlightPressedDark] = Color.FromArgb(255, 184, 94);

			this.colorArray[(int) ColorTags.HighlightPressedLight] = Color.FromArgb(252, 151, 61);

			this.colorArray[(int) ColorTags.HighlightSelected] = Color.FromArgb(255, 231, 162);

			this.colorArray[(int) ColorTags.HighlightSelectedBorder] = Color.FromArgb(255, 189, 105);

			this.colorArray[(int) ColorTags.HighlightSelectedDark] = Color.FromArgb(255, 219, 117);

			this.colorArray[(int) ColorTags.HighlightSelectedLight] = Color.FromArgb(255, 245, 204);

			// Formerly 125,195,250
			this.colorArray[(int) ColorTags.ItemCaption] = Color.FromArgb(213, 219, 231);

			// Formerly 50,175,245
			this.colorArray[(int) ColorTags.ItemCaptionShadow] = Color.FromArgb(197, 199, 199);

			// Formerly 0,0,100
			this.colorArray[(int) ColorTags.ItemCaptionText] = Color.FromArgb(21, 66, 139);

			// Formerly 220, 250, 255
			this.colorArray[(int) ColorTags.ItemCaptionTop] = Color.FromArgb(111, 112, 116);

			// LightShadow and the three MenuPopup gripper values below are Blue's values, while
			// MenuPopupBorder between them is Aqua's (124, 124, 148).
			this.colorArray[(int) ColorTags.LightShadow] = Color.FromArgb(117, 166, 241);

			this.colorArray[(int) ColorTags.MenuBarText] = Color.FromArgb(0, 0, 0);

			this.colorArray[(int) ColorTags.MenuPopupBorder] = Color.FromArgb(124, 124, 148);

			this.colorArray[(int) ColorTags.MenuPopupExpandedGripperDark] = Color.FromArgb(121, 161, 220);

			this.colorArray[(int) ColorTags.MenuPopupExpandedGripperLight] = Color.FromArgb(203, 221, 246);

			this.colorArray[(int) ColorTags.MenuPopupTearOffGripper] = Color.FromArgb(169, 199, 240);

			this.colorArray[(int) ColorTags.MenuPopupText] = Color.FromArgb(76, 83, 92);

			this.colorArray[(int) ColorTags.MinimizedFrameEdgeHighLight] = Color.FromArgb(220, 225, 235);

			this.colorArray[(int) ColorTags.MinimizedFrameEdgeShadow] = Color.FromArgb(128, 128, 128);

			// Formerly 193,213,255
			this.colorArray[(int) ColorTags.NormalCaptionDark] = Color.FromArgb(218, 223, 230);

			// Formerly 226,243,255 237,237,237
			this.colorArray[(int) ColorTags.NormalCaptionLight] = Color.FromArgb(246, 247, 248);

			this.colorArray[(int) ColorTags.NormalCaptionText] = Color.FromArgb(21, 66, 139);

			// NormalText
			this.colorArray[(int) ColorTags.NormalText] = Color.FromArgb(76, 83, 92);

			this.colorArray[(int) ColorTags.RecentFileListBackground] = Color.FromArgb(241, 242, 245);

			this.colorArray[(int) ColorTags.RecentFileListEdgeHighLight] = Color.FromArgb(249, 251, 253);

			this.colorArray[(int) ColorTags.RecentFileListEdgeShadow] = Color.FromArgb(210, 214, 219);

			// Formerly 191,200,225
			this.colorArray[(int) ColorTags.RibbonFace] = Color.FromArgb(208, 212, 221);

			this.colorArray[(int) ColorTags.RibbonText] = Color.FromArgb(76, 83, 92);

			this.colorArray[(int) ColorTags.SelectedText] = Color.FromArgb(0, 0, 0);

			// Splitter equals SplitterLight; SplitterDark (155, 159, 166) equals
			// WorkspaceClientBottom.
			this.colorArray[(int) ColorTags.Splitter] = Color.FromArgb(207, 211, 220);

			this.colorArray[(int) ColorTags.SplitterDark] = Color.FromArgb(155, 159, 166);

			this.colorArray[(int) ColorTags.SplitterLight] = Color.FromArgb(207, 211, 220);

			this.colorArray[(int) ColorTags.StatusBarFaceBottomDark] = Color.FromArgb(211, 215, 225);

			this.colorArray[(int) ColorTags.StatusBarFaceBottomLight] = Color.FromArgb(197, 199, 209);

			this.colorArray[(int) ColorTags.StatusBarFaceTopDark] = Color.FromArgb(215, 219, 229);

			this.colorArray[(int) ColorTags.StatusBarFaceTopLight] = Color.FromArgb(235, 238, 250);

			this.colorArray[(int) ColorTags.StatusBarShadow] = Color.FromArgb(97, 106, 118);

			this.colorArray[(int) ColorTags.StatusBarText] = Color.FromArgb(35, 38, 42);

			this.colorArray[(int) ColorTags.TabFrameBorder] = Color.FromArgb(111, 112, 116);

			this.colorArray[(int) ColorTags.TabNormalText] = Color.FromArgb(76, 83, 92);

			this.colorArray[(int) ColorTags.TabSelectedText] = Color.FromArgb(76, 83, 92);

			this.colorArray[(int) ColorTags.ToolbarFace] = Color.FromArgb(219, 218, 228);

			this.colorArray[(int) ColorTags.ToolbarFaceDark] = Color.FromArgb(153, 151, 181);

			this.colorArray[(int) ColorTags.ToolbarFaceLight] = Color.FromArgb(243, 244, 250);

			this.colorArray[(int) ColorTags.ToolbarFaceShadow] = Color.FromArgb(124, 124, 148);

			this.colorArray[(int) ColorTags.ToolbarGripper] = Color.FromArgb(84, 84, 117);

			this.colorArray[(int) ColorTags.ToolbarSeparator] = Color.FromArgb(110, 109, 143);

			this.colorArray[(int) ColorTags.TooltipBorder] = Color.FromArgb(118, 118, 118);

			this.colorArray[(int) ColorTags.TooltipDark] = Color.FromArgb(228, 228, 240);

			this.colorArray[(int) ColorTags.TooltipLight] = Color.FromArgb(255, 255, 255);

			this.colorArray[(int) ColorTags.WindowFrame] = Color.FromArgb(111, 112, 116);

			// WorkspaceClient channels rise from bottom to top, with first channels 155, 184 and
			// 204.
			this.colorArray[(int) ColorTags.WorkspaceClientBottom] = Color.FromArgb(155, 159, 166);

			this.colorArray[(int) ColorTags.WorkspaceClientMiddle] = Color.FromArgb(184, 187, 195);

			this.colorArray[(int) ColorTags.WorkspaceClientTop] = Color.FromArgb(204, 207, 216);
		}

		private void SetSystemThemeColors()
		{
		}

		/// <summary>
		/// Reads the static themeVariation at call time and runs the matching loader against this
		/// object's colorArray, writing slots in place. The constructor, the ThemeVariation setter
		/// and the ThemeManager handler all reach the loaders only through here.
		/// </summary>
		private void UpdateColors()
		{
			// Each named case runs one loader and breaks, so exactly one palette is written per
			// call.
			switch (themeVariation)
			{
				case Office2007ThemeVariation.Aqua:
					SetAquaThemeColors();
					break;
				case Office2007ThemeVariation.Black:
					SetBlackThemeColors();
					break;
				case Office2007ThemeVariation.Blue:
					SetBlueThemeColors();
					break;
				case Office2007ThemeVariation.Silver:
					SetSilverThemeColors();
					break;
				// Reached by Default (0) and by any value outside 0 to 4, for example
				// (Office2007ThemeVariation)7, because a C# enum accepts casts of unnamed numbers.
				default:
					SetBlackThemeColors();
					break;
			}
		}
		#endregion

		#region Eventhandling
		/// <summary>
		/// Ignores sender and e: the event carries no variation, so each raise reloads whatever
		/// themeVariation holds, which is the same palette again unless ThemeVariation changed
		/// since the last load.
		/// </summary>
		private void ThemeManager_ThemeChangedPrioritized(object sender, EventArgs e)
		{
			UpdateColors();
		}
		#endregion
	}
}
