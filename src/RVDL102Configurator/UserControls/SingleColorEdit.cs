using System;
using System.Drawing;
using System.Windows.Forms;

namespace RVDL102Configurator.UserControls
{
    /// <summary>
    /// Edits a colour number of the 16-colour palette with the colour shown beside it
    /// </summary>
    public class SingleColorEdit : ParameterEditControl
    {
        /// <summary>
        /// The standard 16 colours, 0 black to 15 white
        /// </summary>
        private static readonly Color[] Palette = {
            Color.Black, Color.Navy, Color.Green, Color.Teal, Color.Maroon, Color.Purple, Color.Olive, Color.Silver,
            Color.Gray, Color.Blue, Color.Lime, Color.Aqua, Color.Red, Color.Fuchsia, Color.Yellow, Color.White };

        protected override void GenerateControls()
        {
            for (int i = 0; i < Parameter.Length; i++)
            {
                NumericUpDown number = AddNumber(i, 0, i * 25);
                Panel swatch = new Panel();
                swatch.SetBounds(60, i * 25, 40, 20);
                swatch.BorderStyle = BorderStyle.FixedSingle;
                EventHandler show = (sender, e) => swatch.BackColor = number.Value < Palette.Length ? Palette[(int)number.Value] : BackColor;
                show(null, null);
                number.ValueChanged += show;
                this.Controls.Add(swatch);
            }
        }
    }
}
