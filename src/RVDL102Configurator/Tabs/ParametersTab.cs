using System.Windows.Forms;

namespace RVDL102Configurator.Tabs
{
    public class ParametersTab : UserControl
    {
        public void SetParameterControlers()
        {
        }

        public override void Refresh()
        {
            base.Refresh();
        }
    }
}
