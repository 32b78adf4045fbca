namespace RVDL102Configurator.UserControls
{
    /// <summary>
    /// Edits the picture numbers of the 128x64 display's status symbols: the screen is two 64x64
    /// pictures side by side, so the values go in pairs with their pictures joined.
    /// </summary>
    public class TwoBitmapValueEdit : SingleBitmapValueEdit
    {
        public TwoBitmapValueEdit()
        {
            PicturesInRow = 2;
        }
    }
}
