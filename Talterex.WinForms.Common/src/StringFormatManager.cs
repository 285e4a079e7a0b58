using System.Drawing;

namespace Talterex.WinForms.Common
{
	/// <summary>
	/// Represents a class to hold string formatting.
	/// </summary>
	public class StringFormatManager
	{
		/// <summary>
		/// One instance is shared by every subclass; callers get clones, so the shared instance is
		/// never handed out.
		/// </summary>
		protected static StringFormat format;

		/// <summary>
		/// Protected default constructor
		/// </summary>
		protected StringFormatManager() {}

		/// <summary>
		/// Initializes the format
		/// </summary>
		protected static void Initialize()
		{
			// Initialize changes the instance returned by StringFormat.GenericTypographic in
			// place.
			format = StringFormat.GenericTypographic;
			format.Alignment = StringAlignment.Near;
			// Assigning FormatFlags replaces all of the typographic flags with NoClip alone.
			format.FormatFlags = StringFormatFlags.NoClip;
			format.LineAlignment = StringAlignment.Center;
			format.Trimming = StringTrimming.EllipsisCharacter;
		}
		
		/// <summary>
		/// Gets the default string format
		/// </summary>
		/// <returns>a copy of the default format</returns>
		public static StringFormat GetDefaultStringFormat() 
		{
			if (format == null)
				Initialize();
			// A clone is returned so that a caller's changes never reach the shared default.
			return (StringFormat)format.Clone();
		}

		/// <summary>
		/// Sets string alignment
		/// </summary>
		/// <param name="format">string format reference</param>
		/// <param name="contentAlignment">content alignment to use</param>
		public static void SetContentAlignment(ref StringFormat format, ContentAlignment contentAlignment)
		{
			SetContentAlignment(ref format, contentAlignment, false);
		}

		/// <summary>
		/// Sets the content alignment to a given string format
		/// </summary>
		/// <param name="format">string format reference</param>
		/// <param name="contentAlignment">content alignment to use</param>
		/// <param name="rightToLeft">whether the horizontal alignment is mirrored</param>
		public static void SetContentAlignment(ref StringFormat format, ContentAlignment contentAlignment, bool rightToLeft)
		{
			// An alignment value that is not listed leaves format unchanged, apart from the
			// mirroring below.
			switch (contentAlignment)
			{
				case ContentAlignment.BottomCenter:
					format.Alignment = StringAlignment.Center;
					format.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.BottomLeft:
					format.Alignment = StringAlignment.Near;
					format.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.BottomRight:
					format.Alignment = StringAlignment.Far;
					format.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.MiddleCenter:
					format.Alignment = StringAlignment.Center;
					format.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.MiddleLeft:
					format.Alignment = StringAlignment.Near;
					format.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.MiddleRight:
					format.Alignment = StringAlignment.Far;
					format.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.TopCenter:
					format.Alignment = StringAlignment.Center;
					format.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.TopLeft:
					format.Alignment = StringAlignment.Near;
					format.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.TopRight:
					format.Alignment = StringAlignment.Far;
					format.LineAlignment = StringAlignment.Near;
					break;
			}
			// Only the horizontal axis is mirrored, and Center stays Center; for example, TopLeft
			// becomes Far with Near.
			if (rightToLeft)
			{
				if (format.Alignment == StringAlignment.Near)
					format.Alignment = StringAlignment.Far;
				else if (format.Alignment == StringAlignment.Far)
					format.Alignment = StringAlignment.Near;
			}
		}

	}
}
