using System.Windows.Forms;

namespace RVDL102Configurator.UserControls
{
    /// <summary>
    /// Edits the parameter's value by its name in the controller's Enumeration (index = value)
    /// </summary>
    public class SingleEnumEdit : ParameterEditControl
    {
        protected override void GenerateControls()
        {
            for (int i = 0; i < Parameter.Length; i++)
            {
                int index = i;
                ComboBox box = new ComboBox();
                box.DropDownStyle = ComboBoxStyle.DropDownList;
                box.SetBounds(0, i * 25, 200, 21);
                box.Items.AddRange(parameterControler.Enumeration);
                // A value with no name shows as no choice.
                box.SelectedIndex = Parameter[i] < box.Items.Count ? Parameter[i] : -1;
                box.SelectedIndexChanged += (sender, e) => Write(index, box.SelectedIndex);
                this.Controls.Add(box);
            }
        }
    }
}
