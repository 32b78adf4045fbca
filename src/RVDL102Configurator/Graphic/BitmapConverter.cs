using System.Drawing;

namespace RVDL102Configurator.Graphic
{
    public static class BitmapConverter
    {
        public static byte[] ToByteArray(Image image)
        {
            return new byte[0];
        }
    }
}
