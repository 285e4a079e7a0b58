/*
 * Groups public, mutable color fields for top and bottom gradients, text and frame, plus one float
 * margin value.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Talterex.WinForms.Common.Themes
{
    public class ShortcutButtonColorsOffice2007
    {
        public Color TopGradientBegin, TopGradientEnd;
        public Color BottomGradientBegin, BottomGradientEnd;
        public Color TextColor;
        public Color Frame;
        public float marginPoint;
    }
}
