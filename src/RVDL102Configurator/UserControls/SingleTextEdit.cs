using System;
using System.Windows.Forms;
using RVDL102Configurator.Parameters;
using RVDL102Configurator.Tabs;

namespace RVDL102Configurator.UserControls
{
    /// <summary>
    /// Edits the parameter's array as text, one character a value
    /// </summary>
    public class SingleTextEdit : ParameterEditControl
    {
        /// <summary>
        /// Stands for a 0 or a value with no character before the text's end; it gives no value
        /// </summary>
        private const char NoChar = '·';

        /// <summary>
        /// The text of count values from index, without the trailing zeros. Where Maximum is 127 a
        /// value is the character's code; elsewhere value k is the k-th allowed character.
        /// </summary>
        internal static string ToText(RVDL102Parameter parameter, int index, int count)
        {
            char[] text = new char[count];
            for (int i = 0; i < count; i++)
            {
                byte value = parameter[index + i];
                if (parameter.Maximum == 127)
                    text[i] = value != 0 && value <= 127 ? (char)value : NoChar;
                else
                    text[i] = value != 0 && value <= UserBitmaps.AllowedChars.Length ? UserBitmaps.AllowedChars[value - 1] : NoChar;
            }
            return new string(text).TrimEnd(NoChar);
        }

        /// <summary>
        /// The count values of a text: -1 (not written) for a character with no value, 0 past the
        /// text's end
        /// </summary>
        internal static int[] ToValues(RVDL102Parameter parameter, string text, int count)
        {
            int[] values = new int[count];
            for (int i = 0; i < count && i < text.Length; i++)
            {
                if (parameter.Maximum == 127)
                    values[i] = text[i] <= 127 ? text[i] : -1;
                else
                {
                    int k = Array.IndexOf(UserBitmaps.AllowedChars, text[i]);
                    values[i] = k < 0 ? -1 : k + 1;
                }
            }
            return values;
        }

        protected override void GenerateControls()
        {
            TextBox box = new TextBox();
            box.SetBounds(0, 0, Parameter.Length * 10 + 10, 20);
            box.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 10F);
            box.MaxLength = Parameter.Length;
            box.Text = ToText(Parameter, 0, Parameter.Length);
            box.TextChanged += (sender, e) => Write(0, ToValues(Parameter, box.Text, Parameter.Length));
            this.Controls.Add(box);
        }
    }
}
