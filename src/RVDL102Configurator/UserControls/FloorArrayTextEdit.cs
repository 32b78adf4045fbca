using System.Windows.Forms;

namespace RVDL102Configurator.UserControls
{
    public class FloorArrayTextEdit : UserControl
    {
    }
}
