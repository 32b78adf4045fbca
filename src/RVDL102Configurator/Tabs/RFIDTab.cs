using System.Windows.Forms;
using RVDL102Configurator.RFID;

namespace RVDL102Configurator.Tabs
{
    public class RFIDTab : UserControl
    {
        public RFIDStorage Storage { get; } = new RFIDStorage();

        public byte[] StorageBuffer { get; } = new byte[1024];

        public RFIDDecoder Decoder { get; } = new RFIDDecoder();
    }
}
