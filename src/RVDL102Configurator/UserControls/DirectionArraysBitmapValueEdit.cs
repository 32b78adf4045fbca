namespace RVDL102Configurator.UserControls
{
    /// <summary>
    /// Edits the arrow type; type t shows the arrows slot's pictures 2t (up) and 2t+1 (down)
    /// </summary>
    public class DirectionArraysBitmapValueEdit : ParameterEditControl
    {
        protected override void GenerateControls()
        {
            for (int i = 0; i < Parameter.Length; i++)
            {
                System.Windows.Forms.NumericUpDown number = AddNumber(i, 0, i * 70);
                AddPicture(number, 2, 0, 55, i * 70);
                AddPicture(number, 2, 1, 119, i * 70);
            }
        }
    }
}
