namespace RVDL102Configurator.UserControls
{
    /// <summary>
    /// Edits the parameter's value as a number
    /// </summary>
    public class SingleValueEdit : ParameterEditControl
    {
        protected override void GenerateControls()
        {
            for (int i = 0; i < Parameter.Length; i++)
                AddNumber(i, 0, i * 25);
        }
    }
}
