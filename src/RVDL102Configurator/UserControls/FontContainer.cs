/*
 * Wraps a Font, exposing it read-only and naming it through ToString.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace RVDL102Configurator.UserControls
{
    class FontContainer
    {
        private Font font;
        public Font StoredFont
        {
            get
            {
                return font;
            }
        }

        /// <summary>
        /// Stores the font as passed; a null font makes ToString throw NullReferenceException.
        /// </summary>
        public FontContainer(Font newFont)
        {
            font = newFont;
        }

        // What gets shown on the combo box control
        public override string ToString()
        {
            return font.Name;
        }
    }
}
