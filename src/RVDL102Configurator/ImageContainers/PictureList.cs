using System.Collections.Generic;
using System.Drawing;

namespace RVDL102Configurator.ImageContainers
{
    /// <summary>
    /// The pictures CharsetBitmapGenerator draws, in the order of the characters
    /// </summary>
    public class PictureList : List<Image>
    {
    }
}
