using System.Windows.Forms;

namespace RVDL102Configurator.Tabs
{
    public class UserBitmapsTab : UserControl
    {
        public bool SetBitmapControlers()
        {
            return UserBitmaps.GetBitmapParameterControlers() != null;
        }
    }
}
