using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace RVDL102Configurator.Graphic
{
    /// <summary>
    /// Turns a picture into the bytes the display shows, one bit a pixel
    /// </summary>
    public static class BitmapConverter
    {
        /// <summary>
        /// Gives width * height / 8 bytes; a dark pixel is a set bit, a transparent one is light.
        /// </summary>
        public static byte[] ToByteArray(Image image)
        {
            int width = image.Width;
            int height = image.Height;
            int[] pixels = new int[width * height];
            using (Bitmap bitmap = new Bitmap(image))
            {
                BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
                bitmap.UnlockBits(data);
            }

            // Bit order: the rows go in pages of 8 from the top; each page has one byte per
            // column from the left, and bit 0 of that byte is the page's top row.
            byte[] bytes = new byte[width * height / 8];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    Color pixel = Color.FromArgb(pixels[y * width + x]);
                    if (pixel.A >= 128 && pixel.GetBrightness() < 0.5f)
                    {
                        bytes[(y / 8) * width + x] |= (byte)(1 << (y % 8));
                    }
                }
            }
            return bytes;
        }
    }
}
