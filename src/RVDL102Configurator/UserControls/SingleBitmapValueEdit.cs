using System.Windows.Forms;

namespace RVDL102Configurator.UserControls
{
    public class SingleBitmapValueEdit : UserControl
    {
    }
}
