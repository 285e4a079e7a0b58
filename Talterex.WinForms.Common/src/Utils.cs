using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices.ComTypes;
using Talterex.WinForms.Common;

namespace Talterex.WinForms.Common
{
    /// <summary>
    /// Utility methods for layout, drawing and Win32 interop.
    /// </summary>
    public class Utils
    {
        /// <summary>
        /// Adjusts how a rectangle is calculated if we are in right-to-left mode.
        /// It can also optionally not adjust the rectangle.
        /// </summary>
        /// <param name="baseRectangle">Base rectangle</param>
        /// <param name="farSide">The rightmost edge.</param>
        /// <param name="rightToLeft">Adjust for right-to-left?</param>
        /// <returns></returns>
        public static Rectangle AdjustRightToLeftRectangle(Rectangle baseRectangle, int farSide, bool rightToLeft)
        {
            if (!rightToLeft) {
                return baseRectangle; 
            }
            // Mirrors the rectangle about the far side. For example, with farSide 200 and X=10,
            // width 30 (Right 40), the new X is 160. The size and vertical position are unchanged.
            return new Rectangle(farSide - baseRectangle.Right,baseRectangle.Top,baseRectangle.Width,baseRectangle.Height); 
        }

        /// <summary>
        /// Place the controls one after the other.
        /// </summary>
        /// <param name="primaryControl">The primary control in the z-order</param>
        /// <param name="shadowControl">The control that is next in the z-order (ie, just placed below).</param>
        public static void PlaceControlAfterAnother(Control primaryControl, Control shadowControl)
        {
            // Passing primaryControl as the insert-after window puts shadowControl directly below
            // it in the z-order. The flags keep position, size and activation as they are.
            Win32API.SetWindowPos(shadowControl.Handle, primaryControl.Handle, 
                0,0,0,0,
                Win32API.SWP_NOMOVE | Win32API.SWP_NOSIZE | Win32API.SWP_NOACTIVATE
                ); 
        }

        /// <summary>
        /// Moves (and if needed shrinks) a rectangle so that it lies within the bounds.
        /// </summary>
        /// <param name="bounds">Bounding rectangle.</param>
        /// <param name="rectangleToFit">Rectangle to be fitted.</param>
        /// <returns>The fitted rectangle.</returns>
        public static Rectangle FitRectangle(Rectangle bounds, Rectangle rectangleToFit)
        {
            // Truncating first keeps the rectangle no larger than the bounds. The right and bottom
            // corrections then cannot push the left or top edge back outside. For example, bounds
            // 0..100 and a rectangle at X=80 with width 50 moves to X=50.
            TruncateRectangle(ref bounds, ref rectangleToFit);
            if (rectangleToFit.X < bounds.X) {
                rectangleToFit.X = bounds.X;
            }
            if (rectangleToFit.Y < bounds.Y) {
                rectangleToFit.Y = bounds.Y;
            }
            // This runs after the left check, so an oversized rectangle would end aligned to the
            // right edge. The truncation above prevents that case.
            if (rectangleToFit.Right > bounds.Right) {
                rectangleToFit.X = bounds.Right - rectangleToFit.Width;
            }
            if (rectangleToFit.Bottom > bounds.Bottom) {
                rectangleToFit.Y = bounds.Bottom - rectangleToFit.Height;
            }
            return rectangleToFit;
        }

        /// <summary>
        /// Shrinks a rectangle so that it is no wider or taller than the bounds.
        /// </summary>
        /// <param name="bounds">Bounding rectangle.</param>
        /// <param name="rectangleToFit">Rectangle that is changed as a result of this call.</param>
        public static void TruncateRectangle(ref Rectangle bounds, ref Rectangle rectangleToFit)
        {
            // Only the size is clamped. Position is left to the caller, and the bounds are passed
            // by ref but never changed.
            if (rectangleToFit.Height > bounds.Height) {
                rectangleToFit.Height = bounds.Height;
            }
            if (rectangleToFit.Width > bounds.Width) {
                rectangleToFit.Width = bounds.Width;
            }
        }

        /// <summary>
        /// Translates a key message into the character it produces with the
        /// current keyboard layout and keyboard state.
        /// </summary>
        /// <param name="m">Message from which the character is extraced.</param>
        /// <returns>The character, or '\0' if the key does not produce exactly one character.</returns>
        public static char MsgToChar(Message m) {

            uint vsc = (uint) m.WParam.ToInt32(); 
            // Map type 0 turns the virtual-key code from WParam into the scan code that
            // ToUnicodeEx also expects.
            uint scanCode = Win32API.MapVirtualKey(vsc,0); 
            StringBuilder sb = new StringBuilder();
            byte[] state = new byte[256];
            // The full 256-byte key state supplies Shift, Ctrl and similar keys, so the translated
            // character follows the modifiers held at this moment.
            Win32API.GetKeyboardState(state);         

            // get current layout      
            IntPtr keyLayout = Win32API.GetKeyboardLayout(0); 
            
            // The buffer passed holds up to 5 characters. A return of 1 means exactly one
            // character was written. Zero, negative (dead key) and multi-character results all map
            // to '\0' below.
            int errorFlag = Win32API.ToUnicodeEx(
                vsc,scanCode,
                state,
                sb,
                5,0,keyLayout
                ); 

            if (errorFlag == 1) {
                return sb[0]; 
            }
            return '\0'; 
        }

        /// <summary>
        /// Pad the specified rectangle by padding specified radius.
        /// </summary>
        /// <param name="rectangle">Rectangle to be padded.</param>
        /// <param name="padding">Amount of padding</param>
        public static void ApplyFlowPadding(ref Rectangle rectangle, Margins padding)
        {
            // Grows the size by the combined margins, but X and Y stay put, so all growth goes to
            // the right and bottom. Left 2 and right 3 add 5 to the width.
            rectangle.Width += padding.LeftMargin + padding.RightMargin;
            rectangle.Height += padding.TopMargin + padding.BottomMargin; 
        }

        /// <summary>
        /// Pads the left side of a rectangle.
        /// </summary>
        /// <param name="rectangle">Rectangle to be padded.</param>
        /// <param name="padAmount">Amount to pad.</param>
        public static void PadLeftSide(ref Rectangle rectangle, int padAmount)
        {
            // The right edge stays fixed: X=10, width 50, pad 5 gives X=15, width 45. Negative
            // amounts widen the rectangle to the left.
            rectangle.X += padAmount;
            rectangle.Width -= padAmount; 
        }

        /// <summary>
        /// Adds a margin to a rectangle.
        /// </summary>
        /// <param name="rect">Rectangle that is changed as a result of this call.</param>
        /// <param name="margins">Margins object, containing 4 entries, one for each side.</param>
        public static void InflateRect(ref Rectangle rect, Margins margins)
        {
            InflateRect(ref rect,margins.LeftMargin,margins.TopMargin,margins.RightMargin,margins.BottomMargin);
        }

        /// <summary>
        /// Adds a margin to a rectangle.
        /// </summary>        
        /// <param name="rect">Rectangle that is changed as a result of this call.</param>
        /// <param name="leftMargin">Margin to add to left side.</param>
        /// <param name="topMargin">Margin to add to top.</param>
        /// <param name="rightMargin">Margin to add to right side.</param>
        /// <param name="bottomMargin">Margin to add to bottom.</param>		
        public static void InflateRect(ref Rectangle rect, int leftMargin,int topMargin,int rightMargin,int bottomMargin) 
        {
            // Each margin moves its own edge outward. For example, (10,10)-(50,50) with margins
            // 1,2,3,4 becomes (9,8)-(53,54). Negative margins move edges inward, which is how
            // DeflateRect works.
            rect = Rectangle.FromLTRB(rect.Left-leftMargin,
                rect.Top-topMargin,rect.Right+rightMargin,rect.Bottom+bottomMargin);
        }

        /// <summary>
        /// Reverses the margin action fo the other InflateRect 
        /// </summary>
        /// <param name="rect">Rectangle that is changed as a result of this call.</param>
        /// <param name="margins">Margins object, containing 4 entries, one for each side.</param>
        public static void DeflateRect(ref Rectangle rect, Margins margins)
        {
            InflateRect(ref rect,-margins.LeftMargin,-margins.TopMargin,-margins.RightMargin,-margins.BottomMargin);			
        }

        /// <summary>
        /// Reverses the margin action fo the other InflateRect 
        /// </summary>
        /// <param name="rect">Rectangle that is changed as a result of this call.</param>
        /// <param name="leftMargin">Margin to subtract from left side.</param>
        /// <param name="topMargin">Margin to subtract from top.</param>
        /// <param name="rightMargin">Margin to subtract from right side.</param>
        /// <param name="bottomMargin">Margin to subtract from bottom.</param>		
        public static void DeflateRect(ref Rectangle rect, int leftMargin,int topMargin,int rightMargin,int bottomMargin) 
        {
            InflateRect(ref rect,-leftMargin,-topMargin,-rightMargin,-bottomMargin);
        }

        /// <summary>
        /// Centers a point.
        /// </summary>
        /// <param name="rect">Rect being analyzed.</param>        
        public static Point CenterPoint(Rectangle rect) 
        {
            // Integer division rounds toward zero, so a width of 5 puts the center 2 pixels from
            // the left.
            return new Point(rect.Left + rect.Width/2,rect.Top + rect.Height/2);
        }
      
        /// <summary>
        /// Retrieves the title font object, or null, or the menu font, in that order,
        /// for an owner draw menu item.
        /// </summary>
        /// <returns>Font object or null.</returns>
        public static Font GetItemIconTitleFont() 
        {            
            // Only a non-null font is ever returned from the cache. If FromLogFont threw, null was
            // stored and the lookup runs again on the next call.
            if (itemIconTitleFont != null) {
                return itemIconTitleFont; 
            }

            Win32API.LOGFONT lf = new Win32API.LOGFONT(); 
            // The face name begins as 32 spaces before the system fills in the structure.
            lf.lfFaceName = new String(' ',32);
            Font font = null; 
            // If the system query fails, the menu font is used instead. If the query succeeds but
            // the font cannot be built, the result is null, not the menu font.
            if (Utils.GetItemIconTitleLogFont(ref lf)) {
                try {
                    font = Font.FromLogFont(lf);
                }
                catch (ArgumentException ) {
                }
            }
            else
            {
                font = SystemInformation.MenuFont; 
            }

            itemIconTitleFont = font; 
            return font; 
        }
        private static Font itemIconTitleFont = null; 


        /// <summary>
        /// Gets the log font for the menu icon title.
        /// </summary>
        /// <param name="lf">Log font structure (will be filled in during the call).</param>
        /// <returns>True of the logfont was retrieved from the OS via P/Invoke.</returns>
        public static bool GetItemIconTitleLogFont(ref Win32API.LOGFONT lf) 
        {
            // The structure size goes in uiParam so the system knows how many bytes it may write
            // into lf.
            return Win32API.SystemParametersInfo(Win32API.SPI.SPI_GETICONTITLELOGFONT,(uint)Marshal.SizeOf(lf),ref lf ,0);                
        }

        /// <summary>
        /// Inverts the bitmap color very slow, by way of the Bitmap.GetPixel and
        /// Bitmap.SetPixel functions.
        /// </summary>
        /// <remarks>
        /// Must be an 32bpp argb image (else it quietly bails out).
        /// </remarks>
        /// <param name="bmp">Bitmap to be inverted.</param>
        public static void InvertBitmapColorSlow(Bitmap bmp) 
        {			
            if (bmp == null) { 
                return;
            }
            // Other pixel formats are left unchanged without any error. Alpha is kept as it was
            // here, unlike InvertBitmapColor.
            if (bmp.PixelFormat != PixelFormat.Format32bppArgb) {
                return; // too lazy to do any other things.
            }
			
            for (int i=0;i<bmp.Width;i++)
                for (int j=0;j<bmp.Height;j++) {			
                    Color pixel = bmp.GetPixel(i, j);
                    // Each channel becomes 255 minus itself, so 0x10 becomes 0xEF. Alpha is
                    // carried over.
                    Color c = Color.FromArgb(pixel.A, 0xFF- pixel.R, 0xFF - pixel.G, 0xFF - pixel.B);
                    bmp.SetPixel(i, j, c);
                }
        }

        /// <summary>
        /// Inverts the bitmap color using a slightly faster technique then InvertBitmapColorSlow --
        /// it lets us directly access the pixel bits in memory and manipulate them, one full dword at a time.
        /// </summary>
        /// <remarks>
        /// The bits are always accessed as 32bpp ARGB.
        /// It does not have to be any kind of alpha image.
        /// </remarks>
        /// <param name="bmp">Bitmap to be inverted.</param>
        public static void InvertBitmapColor(Bitmap bmp) 
        {
            int width = bmp.Width;
            int height = bmp.Height;
            Rectangle rect = new Rectangle(0,0,width,height);
            // LockBits asks for 32bpp ARGB whatever the stored format is, so every pixel can be
            // read as one int.
            BitmapData bmpData =
                bmp.LockBits(rect, ImageLockMode.ReadWrite,
                PixelFormat.Format32bppArgb);
            // Stride is in bytes and includes any row padding. Dividing by the size of an int
            // gives the row length in pixels, which is how startPixel steps from one row to the
            // next. Only the first width entries of each row are changed.
            int stride =  bmpData.Stride / Marshal.SizeOf(typeof(int));
            int current; 
            int startPixel = 0;
            
            // The whole locked area, padding included, is copied out, edited in managed memory,
            // then copied back before UnlockBits. Copying back after unlocking would write to
            // memory the bitmap no longer exposes.
            int[] rgbValues = new int[height*stride];
            Marshal.Copy(bmpData.Scan0, rgbValues, 0, rgbValues.Length);
            
            int returnColor = -1; // white in hex, or at least it might be white.         
            for (int j=0;j<height;j++) {
                current=startPixel;
                for (int i=0;i<width;i++) {
                    int color = rgbValues[current];
                    // returnColor is -1, every bit set (0xFFFFFFFF). Subtracting only the low 24
                    // color bits inverts R, G and B and leaves the top byte at 0xFF, so the result
                    // is always opaque whatever the source alpha was. For example, 0x80102030
                    // becomes 0xFFEFDFCF.
                    int convColor = returnColor - (color & 0xFFFFFF);
                    rgbValues[current] = convColor;
                    current++;
                }						
                startPixel += stride;
            }
            Marshal.Copy(rgbValues, 0, bmpData.Scan0, rgbValues.Length);
            bmp.UnlockBits(bmpData);
        }

        /// <summary>
        /// Checks whether a string is null or empty.
        /// </summary>
        /// <param name="src">Source string.</param>
        /// <returns>True if the string is null or empty.</returns>
        public static bool IsNullOrEmpty(string src) 
        {
            return (src == null || src.Length == 0);
        }

        /// <summary>
        /// Make the entire form transparent.
        /// Technique based on http://www.codeproject.com/cs/miscctrl/CsTransparentForm.asp
        /// </summary>
        /// <param name="control">Control (generally a Form.)</param>
        /// <param name="alphaBitmap">32bpp alpha bitmap.</param>
        /// <param name="sourceConstantAlpha">Source constant alpha (0 for fun times).</param>
        public static void MakeFormTransparent(Control control, Bitmap alphaBitmap, byte sourceConstantAlpha) 
        {
            IntPtr desk = Win32API.GetWindowDC(IntPtr.Zero);
            IntPtr sourceDC = Win32API.CreateCompatibleDC(desk);

            IntPtr oldBMP = IntPtr.Zero;
            IntPtr bmp = IntPtr.Zero;
            try {
                // GetHbitmap creates a separate GDI bitmap that must be deleted in the finally
                // block. Black fills the areas with no color.
                bmp = alphaBitmap.GetHbitmap(Color.Black);                
                // The previous bitmap is kept so it can be selected back in before deletion.
                // Deleting a bitmap still selected into a DC fails.
                oldBMP = Win32API.SelectObject(sourceDC,bmp);

                Size size = alphaBitmap.Size;
                Point location = control.Location;
                Point source = Point.Empty;
                Win32API.BLENDFUNCTION blend = new Win32API.BLENDFUNCTION(); 
                blend.BlendOp = Win32API.AC_SRC_OVER;
                blend.BlendFlags = 0;
                blend.AlphaFormat = Win32API.AC_SRC_ALPHA;
                // This value scales the whole window on top of the per-pixel alpha. 255 shows the
                // bitmap as it is and 0 makes the window fully invisible.
                blend.SourceConstantAlpha = sourceConstantAlpha; 
                // UpdateLayeredWindow only works on a window with the layered extended style.
                // control.Location is used as the screen position, which matches only for a
                // top-level window.
                Win32API.UpdateLayeredWindow(
                    control.Handle,desk,
                    ref location, ref size, sourceDC, ref source, 0,
                    ref blend,               
                    Win32API.ULW_ALPHA
                    );
            }
            finally {
                // Cleanup runs even if drawing threw. The bitmap is only unselected and deleted if
                // GetHbitmap succeeded.
                Win32API.ReleaseDC(IntPtr.Zero, desk);
                if (bmp != IntPtr.Zero) {
                    Win32API.SelectObject(sourceDC, oldBMP);
                    Win32API.DeleteObject(bmp);
                }
                Win32API.DeleteDC(sourceDC);
            }   
        }
        /// <summary>
        /// Calculates text and image rectangles based on the specified bounds, TextImageRelation, RightToLeft, Image, and Text.
        /// This function may need to be modified if more systematic support of RightToLeft is introduced.
        /// </summary>
        /// <param name="g">Graphics context.</param>
        /// <param name="rect">Control rectangle.</param>
        /// <param name="rightToLeft">Right to left text?</param>
        /// <param name="textImageRelation">Text/image relatio.</param>
        /// <param name="imageAlignment">How image is aligned on image side.</param>
        /// <param name="imagePadding">padding applied to the image</param>
        /// <param name="image">Image being drawn.</param>
        /// <param name="textPadding">Padding around text.</param>
        /// <param name="text">Text being drawn.</param>
        /// <param name="font">Font being used.</param>
        /// <param name="imagePosition">The image position</param>
        /// <param name="imageRect">Image rectangle.</param>
        /// <param name="textRect">Text rectangle.</param>
        public static void CalculateTextImageLayout(Graphics g, Rectangle rect, RightToLeft rightToLeft, 
            TextImageRelation textImageRelation, ContentAlignment imageAlignment, 
            Size imagePadding, Image image, Size textPadding, string text, Font font,
            out System.Drawing.Point imagePosition, out Rectangle imageRect, out Rectangle textRect) 
        {
            imagePosition = new Point();
            textRect = new Rectangle();
            imageRect = new Rectangle();

            // image is read here with no null check, so a null image throws.
            int imageWidth = image.Width;
            int imageHeight = image.Height;
            // Image padding applies on both sides, so it is doubled: an image 16 wide with padding
            // 2 takes 20.
            int imagePaddingWidth = imagePadding.Width * 2;
            int imagePaddingHeight = imagePadding.Height * 2;

            // In right-to-left mode, before and after are swapped first. The cases below then
            // always lay out left to right.
            TextImageRelation newTextImageRelation = CalculateTextImageRelation(textImageRelation, rightToLeft);

            switch (newTextImageRelation) {
                case TextImageRelation.Overlay:
                    imageRect = rect;
                    textRect = rect;
                    break;
                case TextImageRelation.ImageAboveText:
                    // everything is along the row.. easy		            
                    imageRect = Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right,
                        rect.Top	+ imagePaddingHeight + imageHeight);
                    SizeF sizeText = g.MeasureString(text, font, rect.Width - textPadding.Width*2);

                    // If the text fits below the image, it starts at the image bottom. Otherwise
                    // it is pinned so its bottom is textPadding above rect.Bottom, overlapping the
                    // image. For example, with rect height 100, image area 60, padding 4 and text
                    // 50 high, 36 is not more than 50, so the text starts at 100-4-50=46.
                    int sizeLeftOnTextSide = rect.Height - imageRect.Height - textPadding.Height;
                    int textTop = (sizeLeftOnTextSide > (int)sizeText.Height) ?
                        (int)imageRect.Bottom :
                        (rect.Bottom - textPadding.Height) - (int)sizeText.Height;

                    textRect = Rectangle.FromLTRB(rect.Left, textTop, rect.Right, rect.Bottom);
                    break;
                case TextImageRelation.ImageBeforeText:
                    // everything is along the row... easy		            
                    imageRect = Rectangle.FromLTRB(rect.Left, rect.Top, 
                        rect.Left + imagePaddingWidth + imageWidth, rect.Bottom);
                    SizeF sizeText2 = g.MeasureString(text, font, rect.Right - imageRect.Right - textPadding.Width);

                    // This is the horizontal form of the same rule: the text starts right after
                    // the image when it fits, otherwise it is pushed left so it ends textPadding
                    // before rect.Right.
                    int sizeLeftOnTextSide2 = rect.Width - imageRect.Width - textPadding.Width;
                    int textLeft = (sizeLeftOnTextSide2 > (int)sizeText2.Width) ?
                        (int)imageRect.Right :
                        (rect.Right - textPadding.Width) - (int)sizeText2.Width;
            
                    textRect = Rectangle.FromLTRB(textLeft , rect.Top, rect.Right, rect.Bottom);
                    break;
                case TextImageRelation.TextAboveImage:
                    // everything is along the row.. easy		            
                    imageRect = Rectangle.FromLTRB(rect.Left, rect.Bottom - imagePaddingHeight - imageHeight,
                        rect.Right, rect.Bottom);

                    SizeF sizeText3 = g.MeasureString(text, font, rect.Width - textPadding.Width*2);

                    // If the text fits above the image, it ends at the image top. Otherwise its
                    // bottom is set at rect.Top plus padding plus text height, running into the
                    // image area.
                    int sizeLeftOnTextSide3 = rect.Height - imageRect.Height - textPadding.Height;
                    int textBottom = (sizeLeftOnTextSide3 > (int)sizeText3.Height) ?
                        imageRect.Top :
                        rect.Top + textPadding.Height+ (int)sizeText3.Height;

                    textRect = Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right, textBottom );
                    break;
                case TextImageRelation.TextBeforeImage:
                    // everything is along the row... easy		            
                    imageRect = Rectangle.FromLTRB(rect.Right - imagePaddingWidth - imageWidth,
                        rect.Top, rect.Right, rect.Bottom);
                    SizeF sizeText4 = g.MeasureString(text, font, imageRect.Left - rect.Left - textPadding.Width);

                    // If the text fits, it ends where the image begins. Otherwise it runs to
                    // textPadding short of rect.Right, over the image.
                    int sizeLeftOnTextSide4 = rect.Width - imageRect.Width - textPadding.Width;
                    int textRight = (sizeLeftOnTextSide4 > (int)sizeText4.Width) ?
                        imageRect.Left :
                        rect.Right - textPadding.Width; 

                    textRect = Rectangle.FromLTRB(rect.Left , rect.Top, textRight, rect.Bottom);
                    break;
            }

            imagePosition = Utils.CalculateFigurePosition (
                imageRect,
                rightToLeft, 
                imageAlignment,
                imagePadding,
                 image.Size
            );
        }
        /// <summary>
        /// Calculates text and image rectangles based on the specified bounds, RightToLeft, Image, and Text.
        /// </summary>
        /// <param name="g">Graphics context.</param>
        /// <param name="rect">Control rectangle.</param>
        /// <param name="rightToLeft">Right to left text?</param>
        /// <param name="imageAlignment">How image is aligned on image side.</param>
        /// <param name="imagePadding">padding applied to the image</param>
        /// <param name="image">Image being drawn.</param>
        /// <param name="textPadding">Padding around text.</param>
        /// <param name="text">Text being drawn.</param>
        /// <param name="font">Font being used.</param>
        /// <param name="imagePosition">The image position</param>
        /// <param name="textRect">Text rectangle.</param>
        public static void CalculateTextImageLayout(Graphics g, Rectangle rect, RightToLeft rightToLeft, 
            ContentAlignment imageAlignment, 
            Size imagePadding, Image image, Size textPadding, string text, Font font,
            out System.Drawing.Point imagePosition, out Rectangle textRect) 
        {
            // we don't care about these
            imagePosition = new Point();
            textRect = new Rectangle();

            // The text gets the whole rectangle, and the image is positioned within that same
            // rectangle.
            textRect = rect;

            imagePosition = Utils.CalculateFigurePosition (
                rect,
                rightToLeft, 
                imageAlignment,
                imagePadding,
                 image.Size
                );
        }

        /// <summary>
        /// Calculates a point for a figure given the rectangle, right to left, alignment, padding, and size.
        /// </summary>
        /// <param name="rect">Rect to calculate.</param>
        /// <param name="rightToLeft">Right to left.</param>
        /// <param name="alignment">Alignment</param>
        /// <param name="padding">Size of padding</param>
        /// <param name="size">Size of image/figure.</param>
        /// <returns>Top left corner of this figure.</returns>
        public static Point CalculateFigurePosition(Rectangle rect, RightToLeft rightToLeft,
            ContentAlignment alignment, Size padding, Size size)
        {
            Point imagePosition = new Point();
            // Alignment is mirrored for right-to-left first, so Left cases below already mean the
            // far side when needed.
            ContentAlignment newAlignment  = CalculateContentAlignment(alignment, rightToLeft);
            // Any alignment not listed leaves the position at (0,0).
            switch (newAlignment) {
                case ContentAlignment.MiddleLeft:
                    imagePosition.X = rect.Left + padding.Width; 
                    // The centered axis ignores padding: for rect height 30 and image 16, Y is
                    // Top+7.
                    imagePosition.Y = rect.Top + (rect.Height - size.Height)/2;
                    break; 

                case ContentAlignment.TopLeft:
                    imagePosition.X = rect.Left + padding.Width; 
                    imagePosition.Y = rect.Top + padding.Height;
                    break; 

                case ContentAlignment.BottomLeft:
                    imagePosition.X = rect.Left + padding.Width; 
                    imagePosition.Y = rect.Bottom - size.Height - padding.Height;
                    break; 

                case ContentAlignment.MiddleRight:
                    imagePosition.X = rect.Right - size.Width - padding.Width; 
                    imagePosition.Y = rect.Top + (rect.Height - size.Height)/2;
                    break; 

                case ContentAlignment.TopRight:
                    imagePosition.X = rect.Right - size.Width - padding.Width; 
                    imagePosition.Y = rect.Top + padding.Height;
                    break; 

                case ContentAlignment.BottomRight:
                    imagePosition.X = rect.Right - size.Width - padding.Width; 
                    imagePosition.Y = rect.Bottom - size.Height - padding.Height;
                    break; 

                case ContentAlignment.MiddleCenter:
                    imagePosition.X = rect.Left + (rect.Width - size.Width)/2; 
                    imagePosition.Y = rect.Top + (rect.Height - size.Height)/2;
                    break; 

                case ContentAlignment.TopCenter:
                    imagePosition.X = rect.Left + (rect.Width - size.Width)/2; 
                    imagePosition.Y = rect.Top + padding.Height;
                    break; 

                case ContentAlignment.BottomCenter:
                    imagePosition.X = rect.Left + (rect.Width - size.Width)/2; 
                    imagePosition.Y = rect.Bottom - size.Height - padding.Height;
                    break; 
            }

            return imagePosition;
        }


        /// <summary>
        /// Calculates the TextImageRelation under right to left layout conditions.
        /// </summary>
        /// <param name="textImageRelation">Initial TextImageRelation, left-to-right.</param>
        /// <param name="rightToLeft">Right to left?</param>
        /// <returns></returns>
        private static TextImageRelation  CalculateTextImageRelation(TextImageRelation textImageRelation, RightToLeft rightToLeft) {
            TextImageRelation newTextImageRelation = textImageRelation;
            // Only the horizontal relations swap. Overlay and the vertical ones stay the same.
            // RightToLeft.Inherit matches no case, so it is treated as left to right.
            switch (rightToLeft) {
                case RightToLeft.Yes:
                    switch (textImageRelation) {
                        case TextImageRelation.Overlay:
                        case TextImageRelation.ImageAboveText:
                        case TextImageRelation.TextAboveImage:
                            break;
                        case TextImageRelation.ImageBeforeText:
                            newTextImageRelation = TextImageRelation.TextBeforeImage;
                            break;
                        case TextImageRelation.TextBeforeImage:
                            newTextImageRelation = TextImageRelation.ImageBeforeText;
                            break;
                    }
                    break;
                case RightToLeft.No:
                    break;			
            }

            return newTextImageRelation;
        }

        /// <summary>
        /// Calculates the content alignment under right to left layout conditions.
        /// </summary>
        /// <param name="contentAlignment">Initial ContentAlignment, left-to-right.</param>
        /// <param name="rightToLeft">Right to left?</param>
        /// <returns></returns>
        private static ContentAlignment CalculateContentAlignment(ContentAlignment contentAlignment, RightToLeft rightToLeft) {
            ContentAlignment newContentAlignment = contentAlignment;
            switch (rightToLeft) {
                case RightToLeft.Yes:
                    // Only Left and Right swap. The Center alignments and RightToLeft.Inherit pass
                    // through unchanged.
                    switch (contentAlignment) {
                        case ContentAlignment.TopLeft:
                            newContentAlignment = ContentAlignment.TopRight;
                            break;				
                        case ContentAlignment.TopRight:
                            newContentAlignment = ContentAlignment.TopLeft;
                            break;

                        case ContentAlignment.MiddleLeft:
                            newContentAlignment = ContentAlignment.MiddleRight;
                            break;
						
                        case ContentAlignment.MiddleRight:
                            newContentAlignment = ContentAlignment.MiddleLeft;
                            break;

                        case ContentAlignment.BottomLeft:
                            newContentAlignment = ContentAlignment.BottomRight; 
                            break; 

                        case ContentAlignment.BottomRight:
                            newContentAlignment = ContentAlignment.BottomLeft;
                            break; 
                    }
                    break;
            }

            return newContentAlignment;
        }
    }
}
