namespace RVDL102Configurator.UserControls
{
    /// <summary>
    /// Edits the symbol number of each station
    /// </summary>
    public class FloorArrayBitmapEdit : ParameterEditControl
    {
        protected override void GenerateControls()
        {
            for (int i = 0; i < Parameter.Length; i++)
            {
                AddLabel("Stanice " + (i + 1).ToString(), 0, i * 25);
                AddNumber(i, 80, i * 25);
            }
        }
    }
}
