/*
 * Builds one labelled one-character text box per station; as the user types, each box writes its
 * converted character to that station's index.
 */
using System.Windows.Forms;

namespace RVDL102Configurator.UserControls
{
    /// <summary>
    /// Edits the symbol of each station as one character
    /// </summary>
    public class FloorArrayTextEdit : ParameterEditControl
    {
        protected override void GenerateControls()
        {
            for (int i = 0; i < Parameter.Length; i++)
            {
                // Copied on each pass, so each handler writes the index of its own station.
                int index = i;
                AddLabel("Stanice " + (i + 1).ToString(), 0, i * 25);
                TextBox box = new TextBox();
                box.SetBounds(80, i * 25, 25, 20);
                box.MaxLength = 1;
                box.Text = SingleTextEdit.ToText(Parameter, i, 1);
                box.TextChanged += (sender, e) => Write(index, SingleTextEdit.ToValues(Parameter, box.Text, 1));
                this.Controls.Add(box);
            }
        }
    }
}
