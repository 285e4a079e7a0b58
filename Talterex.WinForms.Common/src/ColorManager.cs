using System;
using System.Drawing;
using System.Text;
using System.Runtime.InteropServices;

namespace Talterex.WinForms.Common
{
	/// <summary>
	/// Helper class to get the color for current theme
	/// </summary>
	public class ColorManager
	{
		[DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
		public static extern IntPtr GetCurrentThemeName(StringBuilder pszThemeFileNam, int dwMaxNameChars, StringBuilder pszColorBuff, int cchMaxColorChars, StringBuilder pszSizeBuff, int cchMaxSizeChars);

		/// <summary>
		/// Constructor
		/// </summary>
		public ColorManager()
		{

		}

		/// <summary>
		/// Refresh the colors
		/// </summary>
		public void RefreshColors()
		{
		}

		/// <summary>
		/// Calculate a lighter color
		/// </summary>
		/// <param name="clrLight">Lighter color</param>
		/// <param name="clrDark">Darker color</param>
		/// <param name="nDelta">Difference, Values previous 100 will be handled as percentages</param>
		/// <returns></returns>
		public static System.Drawing.Color LightColor(System.Drawing.Color clrLight, System.Drawing.Color clrDark, int nDelta)
		{
			// perform alpha blend
			int nMax = nDelta < 100 ? 100 : 1000;

			// nDelta is the weight of clrLight out of nMax; adding nMax / 2 rounds to nearest.
			// Example: nDelta 50, R 200 and 100 gives (5000 + 50 + 10000) / 100 = 150.
			int r = (clrDark.R * (nMax - nDelta) + (nMax / 2) + clrLight.R * nDelta) / nMax;
			int g = (clrDark.G * (nMax - nDelta) + (nMax / 2) + clrLight.G * nDelta) / nMax;
			int b = (clrDark.B * (nMax - nDelta) + (nMax / 2) + clrLight.B * nDelta) / nMax;

			// Alpha is always 255. A negative nDelta, or one above nMax, can push a channel
			// outside 0..255, and FromArgb then throws.
			return Color.FromArgb(r, g, b);
		}

		/// <summary>
		/// Tests if the color distance is too small to dodge 2 colors.
		/// </summary>
		/// <param name="clrMain"></param>
		/// <param name="clrSub"></param>
		/// <param name="bCalcLength"></param>
		/// <param name="fDistance"></param>
		/// <returns></returns>
		public static bool LongColor(System.Drawing.Color clrMain, System.Drawing.Color clrSub, bool bCalcLength, double fDistance)
		{
			// Calculate scaled distance
			if (bCalcLength)
			{
				// With bCalcLength set, the threshold grows for darker clrMain, from twice
				// fDistance at black down to fDistance at length 220 or more.
				fDistance = ColorManager.ColorWidth(ColorManager.Length(clrMain, System.Drawing.Color.Black), fDistance);
			}

			// ColorDelta is a squared distance, so the threshold is squared too; this returns true
			// when the colours are already farther apart than fDistance.
			return ((fDistance * fDistance) < ColorManager.ColorDelta(clrMain, clrSub));
		}

		/// <summary>
		/// This is a hack function that ensures that a color is dark enough
		/// for a radial dodge between it and a supplied color
		/// </summary>
		/// <param name="nLength"></param>
		/// <param name="nWidth"></param>
		/// <returns></returns>
		public static double ColorWidth(double nLength, double nWidth)
		{
			if (nLength > 220)
			{
				// Clamping at 220 keeps the factor at or above 1.0, so the width never drops below
				// nWidth.
				nLength = 220;
			}

			// Example: a length of 110 gives (2 - 0.5) * nWidth = 1.5 * nWidth.
			return (2.00 - (nLength / 220)) * nWidth;
		}

		/// <summary>
		/// Find the distance between two points in RGB space.
		/// </summary>
		/// <param name="clrA"></param>
		/// <param name="clrB"></param>
		/// <returns></returns>
		public static double ColorDelta(System.Drawing.Color clrA, System.Drawing.Color clrB)
		{
			// This is squared and not rooted; compare it only against squared distances.
			return (Math.Pow(GetRDelta(clrA) - GetRDelta(clrB), 2) + Math.Pow(GetGDelta(clrA) - GetGDelta(clrB), 2) + Math.Pow(GetBDelta(clrA) - GetBDelta(clrB), 2));
		}

		/// <summary>
		/// Length between two colors, used as a parameter to ColorWidth
		/// </summary>
		/// <param name="clrA"></param>
		/// <param name="clrB"></param>
		/// <returns></returns>
		public static double Length(System.Drawing.Color clrA, System.Drawing.Color clrB)
		{
			// Same sum as ColorDelta but rooted. With the channel weights, black to white is about
			// sqrt(195² + 390² + 65²), roughly 441, which is where the 442 in MixColor comes from.
			return Math.Sqrt(Math.Pow(GetRDelta(clrA) - GetRDelta(clrB), 2) + Math.Pow(GetGDelta(clrA) - GetGDelta(clrB), 2) + Math.Pow(GetBDelta(clrA) - GetBDelta(clrB), 2));
		}

		/// <summary>
		/// Computes a blend between two colors, using a radial dodge (the grayscale value is used to
		///    control the rolloff of the color mix). fDistance is between 0.0 and 1.0 and is the distance
		///    from clrMain to clrSub in perceptual space. This function is very sensitive to boundary
		///    conditions and will return an exact copy of clrMain if fDistance approaches 0.0, or an exact
		///    copy of clrSub if it approaches 1.0.
		/// </summary>
		/// <param name="clrMain"></param>
		/// <param name="clrSub"></param>
		/// <param name="fDistance"></param>
		/// <returns></returns>
		public static System.Drawing.Color MixColor(System.Drawing.Color clrMain, System.Drawing.Color clrSub, double fDistance)
		{
			// Perform a radial dodge on the mix value
			double fLength = ColorManager.Length(clrMain, System.Drawing.Color.Black);
			double fWidth = ColorManager.ColorWidth(fLength, fDistance);

			bool bInvert = true;
			// When clrSub is brighter, the result is kept only if clrMain sits near the top of the
			// space; otherwise it must be well away from black. Failing either test flips both
			// colours before solving.
			if (ColorManager.Length(clrSub, System.Drawing.Color.Black) > fLength)
			{
				if (fLength > (442 - fWidth))
				{
					bInvert = false;
				}
			}
			else
			{
				if (fLength > fWidth)
				{
					bInvert = false;
				}
			}

			// I would've like to have factored these out but alas my partial derivative
			//    math is too weak to normalize along 3 axes simultaneously
			double r2 = ColorManager.GetRDelta(clrSub);
			double g2 = ColorManager.GetGDelta(clrSub);
			double b2 = ColorManager.GetBDelta(clrSub);
			double r1 = ColorManager.GetRDelta(clrMain);
			double g1 = ColorManager.GetGDelta(clrMain);
			double b1 = ColorManager.GetBDelta(clrMain);

			// Invert cases that are too dark
			if (bInvert)
			{
				// Each channel is reflected against its weighted maximum (255 times the weight) so
				// the dark end becomes the bright end.
				r2 = 195 - r2;
				g2 = 390 - g2;
				b2 = 65 - b2;

				r1 = 195 - r1;
				g1 = 390 - g1;
				b1 = 65 - b1;
			}

			// Compute perpendicular distance to 2-1 line (mix vector)
			double mixLength = System.Math.Max(0.001, System.Math.Sqrt(Math.Pow(r2, 2) + Math.Pow(g2, 2) + Math.Pow(b2, 2)));
			// The projection of point 1 onto the vector to point 2; mixProjection is the parameter
			// of the foot of the perpendicular.
			double mixDot = r1 * r2 + g1 * g2 + b1 * b2;
			double mixProjection = mixDot / Math.Pow(mixLength, 2);

			double rx = mixProjection * r2 - r1;
			double gx = mixProjection * g2 - g1;
			double bx = mixProjection * b2 - b1;
			// If the perpendicular offset is bigger than fWidth, the argument is negative and dist
			// becomes NaN. That NaN flows on to the int casts below.
			double dist = Math.Sqrt(Math.Pow(fWidth, 2) - (Math.Pow(rx, 2) + Math.Pow(gx, 2) + Math.Pow(bx, 2)));

			// Compute mixed point
			double mixPoint = mixDot / mixLength - dist;

			// Compute final point
			rx = mixPoint * r2 / mixLength;
			gx = mixPoint * g2 / mixLength;
			bx = mixPoint * b2 / mixLength;

			// Invert result back
			if (bInvert)
			{
				rx = 195 - rx;
				gx = 390 - gx;
				bx = 65 - bx;
			}

			// Normalize result
			rx = Normalize(rx, 195);
			gx = Normalize(gx, 390);
			bx = Normalize(bx, 65);

			// Convert to RGB
			return Color.FromArgb(
				(int)Normalize(0.5 + rx * 1.3076923076923077, 255),
				(int)Normalize(0.5 + gx * 0.6538461538461539, 255),
				(int)Normalize(0.5 + bx * 3.923076923076923, 255));
		}

		/// <summary>
		/// Normalize a value
		/// </summary>
		/// <param name="a"></param>
		/// <param name="max"></param>
		/// <returns></returns>
		public static double Normalize(double a, double max)
		{
			if (a < 0.0) return 0.0;
			return (a > max) ? max : a;
		}

		/// <summary>
		/// Computes a "mix" between color clrMain and color clrSub. It's entirely based on the
		///    perceptual space computations done in the image editing segment of GDI+.
		/// </summary>
		/// <param name="clrMix"></param>
		/// <param name="clrMain"></param>
		/// <param name="clrSub"></param>
		/// <param name="nDistance"></param>
		public static void MixOfficeColor(ref System.Drawing.Color clrMix, System.Drawing.Color clrMain, System.Drawing.Color clrSub, int nDistance)
		{
			// if we don't have a light color, create one
			if (!ColorManager.LongColor(clrMain, clrSub, true, nDistance))
			{
				// clrMix is only written when the colours are too close; otherwise the caller's
				// value is kept.
				clrMix = ColorManager.MixColor(clrMain, clrSub, nDistance);
			}
		}

		/// <summary>
		/// Computes the best color match between two colors, returning an ARGB struct
		/// </summary>
		/// <param name="clrMain"></param>
		/// <param name="clrSub"></param>
		/// <param name="fDistance"></param>
		/// <returns></returns>
		public static System.Drawing.Color AdjustColor(System.Drawing.Color clrMain, System.Drawing.Color clrSub, double fDistance)
		{
			double fCurDistance = Math.Sqrt(Math.Pow(GetRDelta(clrMain) - GetRDelta(clrSub), 2) + Math.Pow(GetGDelta(clrMain) - GetGDelta(clrSub), 2) + Math.Pow(GetBDelta(clrMain) - GetBDelta(clrSub), 2));
			// If clrMain equals clrSub, fCurDistance is 0 and the ratio is NaN or infinite.
			// Otherwise clrMain is moved toward clrSub along their line by the scaled width.
			double fRatio = (fCurDistance - ColorWidth(Length(Color.Black, clrMain), fDistance)) / fCurDistance;

			double r = fRatio * (GetRDelta(clrMain) - GetRDelta(clrSub)) + GetRDelta(clrSub);
			double g = fRatio * (GetGDelta(clrMain) - GetGDelta(clrSub)) + GetGDelta(clrSub);
			double b = fRatio * (GetBDelta(clrMain) - GetBDelta(clrSub)) + GetBDelta(clrSub);

			// normalize the result
			r = Normalize(r, 195);
			g = Normalize(g, 390);
			b = Normalize(b, 65);

			// Convert to RGB
			return Color.FromArgb(
				(int)Normalize(((0.5 + r * 1.3076923076923077)), 255),
				(int)Normalize(((0.5 + g * 0.6538461538461539)), 255),
				(int)Normalize(((0.5 + b * 3.923076923076923)), 255));
		}

		/// <summary>
		/// Converts a 8bit R color into a delta value, used by the Color Width function.
		/// </summary>
		/// <param name="clr"></param>
		/// <returns></returns>
		public static double GetRDelta(System.Drawing.Color clr)
		{
			// The channel weights sum to 2.55, so a grey of value v weighs about 2.55 times v. The
			// R, G and B maxima are 195, 390 and 65.
			return clr.R * 0.7647058823529411;
		}

		/// <summary>
		/// Converts a 8bit G color into a delta value, used by the Color Width function.
		/// </summary>
		/// <param name="clr"></param>
		/// <returns></returns>
		public static double GetGDelta(System.Drawing.Color clr)
		{
			return clr.G * 1.5294117647058822;
		}

		/// <summary>
		/// Converts a 8bit B color into a delta value, used by the Color Width function.
		/// </summary>
		/// <param name="clr"></param>
		/// <returns></returns>
		public static double GetBDelta(System.Drawing.Color clr)
		{
			return clr.B * 0.2549019607843137;
		}
	}
}
