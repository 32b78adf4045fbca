using System.Windows.Forms;
using RVDL102Configurator.Communication;

namespace RVDL102Configurator.Tabs
{
    public class TestTab : UserControl
    {
        public ICommAdapter serialCommAdapter { get; set; }

        public void DisableSimulation()
        {
        }
    }
}
