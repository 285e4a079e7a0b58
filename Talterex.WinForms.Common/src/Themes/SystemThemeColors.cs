/*
 * Exposes theme colors as static properties. Each read passes its color id and the shared static
 * controlClass to ThemeCoreAPI.GetXPThemeSysColor, and nothing is cached. Setting ControlClass
 * changes the class used by every later read in the process. Creating an instance subscribes it to
 * ThemeManager.ThemeChangedPrioritized, whose handler here does nothing.
 */
using System;
using System.Drawing;
using Talterex.WinForms.Common;
using Talterex.WinForms.Common.Themes;
using Talterex.WinForms.Common.SystemThemeSupport;

namespace Talterex.WinForms.Common.Themes
{
	/// <summary>
	/// Static wraper class for dealing with the Window XP theme colors.
	/// </summary>
	public class SystemThemeColors
	{
		//Register staic changed event
		public SystemThemeColors()
		{
			// The event is static, so each new instance adds one more subscription and stays
			// referenced by the event.
			ThemeManager.ThemeChangedPrioritized += new EventHandler(ThemeManager_ThemeChangedPrioritized);
		}

		/// <summary>
		/// This is shared by all callers and stays ControlClass.Window until ControlClass is set.
		/// </summary>
		static private ControlClass controlClass = ControlClass.Window;

		#region Helpers
		/// <summary>
		/// Get the reguested XP color library
		/// </summary>
		/// <param name="systemColor">Color id</param>
		/// <returns>Non-empty colorref on sucess</returns>
		protected static Color GetThemeSysColor(ThemeSysColors systemColor)
		{
			// Each call queries ThemeCoreAPI again, and nothing is stored here between reads.
			return ThemeCoreAPI.GetXPThemeSysColor(controlClass, systemColor);
		}
		#endregion
		
		/// <summary>
		/// Control class, associated with each colors color values will be returned.
		/// Window control class (ControlClass.Window) is default.
		/// </summary>
		static public ControlClass ControlClass
		{
			get
			{
				return controlClass;	
			}
			set
			{
				// No check is made here: any value is stored and used by all later color reads,
				// including reads on other threads.
				controlClass = value;
			}
		}
		
		/// <summary>
		/// ActiveBorder through WindowText are thin wrappers, each mapping one property to the
		/// ThemeSysColors member of the same name under the current controlClass.
		/// </summary>
		static public Color ActiveBorder  
		{
			get	{ return GetThemeSysColor(ThemeSysColors.ACTIVEBORDER);	}
		}
		static public Color ActiveCaption 
		{
			get	{ return GetThemeSysColor(ThemeSysColors.ACTIVECAPTION);}
		}
		static public Color AppWorkspace  
		{
			get	{ return GetThemeSysColor(ThemeSysColors.APPWORKSPACE); }
		}
		static public Color Background    
		{
			get	{ return GetThemeSysColor(ThemeSysColors.BACKGROUND);	}
		}
		static public Color BtnFace       
		{
			get	{ return GetThemeSysColor(ThemeSysColors.BTNFACE);	}
		}
		static public Color BtnHighlight  
		{
			get	{ return GetThemeSysColor(ThemeSysColors.BTNHIGHLIGHT);	}
		}
		static public Color BtnShadow     
		{
			get	{ return GetThemeSysColor(ThemeSysColors.BTNSHADOW);	}
		}
		static public Color BtnText       
		{
			get	{ return GetThemeSysColor(ThemeSysColors.BTNTEXT);	}
		}
		static public Color ButtonAlternateFace
		{
			get { return GetThemeSysColor(ThemeSysColors.BUTTONALTERNATEFACE); }
		}
		static public Color CaptionText   
		{
			get	{ return GetThemeSysColor(ThemeSysColors.CAPTIONTEXT);	}
		}
		static public Color DkShadow3D    
		{
			get	{ return GetThemeSysColor(ThemeSysColors.DKSHADOW3D);	}
		}
		/// <summary>
		/// The gradient caption colors are read the same way as the plain caption colors; no
		/// gradient is computed here.
		/// </summary>
		static public Color GradientActiveCaption   
		{
			get	{ return GetThemeSysColor(ThemeSysColors.GRADIENTACTIVECAPTION);	}
		}

		static public Color GradientInactiveCaption   
		{
			get	{ return GetThemeSysColor(ThemeSysColors.GRADIENTINACTIVECAPTION);	}
		}

		static public Color GrayText      
		{
			get	{ return GetThemeSysColor(ThemeSysColors.GRAYTEXT);	}
		}
		static public Color Highlight     
		{
			get	{ return GetThemeSysColor(ThemeSysColors.HIGHLIGHT);	}
		}
		static public Color HighlightText 
		{
			get	{ return GetThemeSysColor(ThemeSysColors.HIGHLIGHTTEXT);}
		}
		static public Color Hottracking   
		{
			get	{ return GetThemeSysColor(ThemeSysColors.HOTTRACKING);}
		}
		static public Color InactiveBorder
		{
			get	{ return GetThemeSysColor(ThemeSysColors.INACTIVEBORDER);}
		}
		static public Color InactiveCaption      
		{
			get	{ return GetThemeSysColor(ThemeSysColors.INACTIVECAPTION);}
		}
		static public Color InactiveCaptionText  
		{
			get	{ return GetThemeSysColor(ThemeSysColors.INACTIVECAPTIONTEXT);}
		}
		static public Color InfoBk        
		{
			get	{ return GetThemeSysColor(ThemeSysColors.INFOBK);	}
		}
		static public Color InfoText      
		{
			get	{ return GetThemeSysColor(ThemeSysColors.INFOTEXT);	}
		}
		static public Color Light3D       
		{
			get	{ return GetThemeSysColor(ThemeSysColors.LIGHT3D);	}
		}
		static public Color Menu          
		{
			get	{ return GetThemeSysColor(ThemeSysColors.MENU);	}
		}
		static public Color MenuBar          
		{
			get	{ return GetThemeSysColor(ThemeSysColors.MENUBAR);}
		}
		static public Color MenuHighlight 
		{
			// This reads the MENUHILIGHT member, spelled as the enum declares it.
			get	{ return GetThemeSysColor(ThemeSysColors.MENUHILIGHT);}
		}
		static public Color MenuText      
		{
			get	{ return GetThemeSysColor(ThemeSysColors.MENUTEXT);	}
		}
		static public Color ScrollBar     
		{
			get	{ return GetThemeSysColor(ThemeSysColors.SCROLLBAR);	}
		}
		static public Color Window        
		{
			get	{ return GetThemeSysColor(ThemeSysColors.WINDOW);	}
		}
		static public Color WindowFrame   
		{
			get	{ return GetThemeSysColor(ThemeSysColors.WINDOWFRAME);}
		}
		static public Color WindowText    
		{
			get	{ return GetThemeSysColor(ThemeSysColors.WINDOWTEXT);	}
		}

		/// <summary>
		/// The body is empty, so receiving the event changes nothing here. The color properties
		/// need no reset because they hold no stored values.
		/// </summary>
		private void ThemeManager_ThemeChangedPrioritized(object sender, EventArgs e)
		{
		}
	}
}
