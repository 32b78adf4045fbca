namespace RVDL102Configurator.UserControls
{
    /// <summary>
    /// Edits a sequence of picture numbers (0: none, k: picture k-1 of BitmapConnector), each
    /// with the picture it picks beside it
    /// </summary>
    public class SingleBitmapValueEdit : ParameterEditControl
    {
        /// <summary>
        /// How many numbers share a row, their pictures side by side
        /// </summary>
        protected int PicturesInRow = 1;

        protected override void GenerateControls()
        {
            for (int i = 0; i < Parameter.Length; i++)
            {
                int top = i / PicturesInRow * 70, column = i % PicturesInRow;
                AddPicture(AddNumber(i, column * 55, top), 1, -1, PicturesInRow * 55 + column * 64, top);
            }
        }
    }
}
