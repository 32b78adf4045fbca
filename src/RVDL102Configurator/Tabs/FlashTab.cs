using System.Windows.Forms;

namespace RVDL102Configurator.Tabs
{
    public class FlashTab : UserControl
    {
        public string FlashFilePath { get; set; }

        public string FlashImageFile { get; set; }

        public static bool CheckOrGetNewFilePath(ref string path, string question, string title, string filter)
        {
            return false;
        }
    }
}
