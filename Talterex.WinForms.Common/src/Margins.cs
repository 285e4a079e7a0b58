/*
 * Holds four independent integer margins. All four are set together by the constructor and can
 * then be changed one at a time. The attribute names MarginsConverter as the converter for the
 * type.
 */
using System.ComponentModel;
using Talterex.WinForms.Common.Design;

namespace Talterex.WinForms.Common
{
	/// <summary>
	/// Margins on the four sides of a rectangle.
	/// </summary>
	[TypeConverter(typeof(MarginsConverter))]
	public class Margins
	{
		/// <summary>
		/// No range check is made, so negative values are kept as given.
		/// </summary>
		public Margins(int left, int top, int right, int bottom)
		{
			LeftMargin = left;
			TopMargin = top;
			RightMargin = right;
			BottomMargin = bottom;
		}

		public int LeftMargin { get; set; }
		public int TopMargin { get; set; }
		public int RightMargin { get; set; }
		public int BottomMargin { get; set; }
	}
}
