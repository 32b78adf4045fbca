using System.Drawing;
using System.Drawing.Drawing2D;
using RVDL102Configurator.ImageContainers;

namespace RVDL102Configurator.Graphic
{
    /// <summary>
    /// Class to generate each individual char bitmap image for the char set
    /// </summary>
    public class CharsetBitmapGenerator
    {
        /// <summary>
        /// Generate the list of character images from the passed character list
        /// </summary>
        public static void GenerateChars(PictureList container, float Height, int sizeX, int sizeY,
            System.Drawing.FontFamily fontType, char[] charsToDraw)
        {
            Graphics graphics;
            System.Drawing.FontStyle style = FontStyle.Bold;

            // The first style the family supports wins, checked as Bold, Italic, Regular,
            // Strikeout; if none match, style stays Bold and the Font constructor may throw.
            if (fontType.IsStyleAvailable(FontStyle.Bold) == true)
            {
                style = FontStyle.Bold;
            }
            else if (fontType.IsStyleAvailable(FontStyle.Italic) == true)
            {
                style = FontStyle.Italic;
            }
            else if (fontType.IsStyleAvailable(FontStyle.Regular) == true)
            {
                style = FontStyle.Regular;
            }
            else if (fontType.IsStyleAvailable(FontStyle.Strikeout) == true)
            {
                style = FontStyle.Strikeout;
            }

            Font f = new Font(fontType, Height, style);

            SolidBrush brush = new SolidBrush(System.Drawing.Color.Black);

            // Clear out the current list of images
            container.Clear();

            Bitmap b;
            System.Drawing.SizeF l;

            // Generate our individual char images
            foreach(char charToDraw in charsToDraw)
            {
                b = new System.Drawing.Bitmap(sizeX, sizeY);

                graphics = System.Drawing.Graphics.FromImage(b);

                // Set anti-alias WAY off!
                graphics.Clear(System.Drawing.Color.White);
                graphics.SmoothingMode = SmoothingMode.None;

                // Draw the char to the specified location that is centered
                l = graphics.MeasureString(charToDraw.ToString(), f);
                // Offsets are (bitmap - measured text) / 2, e.g. a 16x24 cell and a 10x20 glyph
                // give (3, 2); a glyph larger than the cell gives a negative offset and is
                // clipped.
                graphics.DrawString(charToDraw.ToString(), f, brush, (b.Width - l.Width) / 2, (b.Height - l.Height) / 2);

                // Add the character to the displayed character map items... Box for the character
                b.Tag = charToDraw.ToString();
                graphics.Dispose();

                // Each bitmap's Tag holds its character, so images stay matched to characters
                // after being added in charsToDraw order; a duplicate character gives a second
                // image.
                container.Add(b);
            }
            f.Dispose();
            brush.Dispose();
        }

        /// <summary>
        /// Generate a single character image from the characters passed 
        /// </summary>
        public static System.Drawing.Image GenerateChar(System.Drawing.FontFamily fontType, float Height, System.Drawing.Size size, char charToDraw, Point charPosition, bool useCharPosition, float scaleFactor)
        {
            Graphics graphics;
            System.Drawing.FontStyle style = FontStyle.Bold;

            if (fontType.IsStyleAvailable(FontStyle.Bold) == true)
            {
                style = FontStyle.Bold;
            }
            else if (fontType.IsStyleAvailable(FontStyle.Italic) == true)
            {
                style = FontStyle.Italic;
            }
            else if (fontType.IsStyleAvailable(FontStyle.Regular) == true)
            {
                style = FontStyle.Regular;
            }
            else if (fontType.IsStyleAvailable(FontStyle.Strikeout) == true)
            {
                style = FontStyle.Strikeout;
            }

            Font f = new Font(fontType, Height, style);
            SolidBrush brush = new SolidBrush(System.Drawing.Color.Black);

            Bitmap b = new System.Drawing.Bitmap(size.Width, size.Height);

            graphics = System.Drawing.Graphics.FromImage(b);

            // Set anti-alias WAY off!
            graphics.Clear(System.Drawing.Color.White);
            graphics.SmoothingMode = SmoothingMode.None;

            // Draw the char either at the given position or centered
            SizeF l = graphics.MeasureString(charToDraw.ToString(), f);
            // The measured size is only used for centring; the positioned path ignores it and is
            // never scaled by it.
            if (useCharPosition == true)
            {
                // Append applies the vertical scale after any earlier transform, so charPosition
                // is scaled too: Y 10 with scaleFactor 1.5 draws at 15, while X is unchanged.
                graphics.ScaleTransform(1, scaleFactor, MatrixOrder.Append);
                graphics.DrawString(charToDraw.ToString(), f, brush, charPosition);
            }
            else
            {
                graphics.DrawString(charToDraw.ToString(), f, brush, (b.Width - l.Width) / 2, (b.Height - l.Height) / 2);
            }

            // Tag the image with the character it shows
            b.Tag = charToDraw.ToString();

            // The caller owns the returned bitmap and its Tag.
            brush.Dispose();
            graphics.Dispose();
            f.Dispose();

            return b;
        }
    }
}
