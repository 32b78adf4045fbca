// Replacement for the LiftProtocol library, which can't be had: only the members
// DeviceAccessProvider calls.
using System.IO.Ports;
using RVDL102Configurator.Communication;

namespace LiftProtocol.CommAdapter
{
    public class SerialCommAdapter
    {
        public SerialCommAdapter(SerialPort port)
        {
        }

        public DataReceivedHandler DataReceivedHandle { get; set; }

        public void Open()
        {
        }

        public bool Send(byte[] buffer)
        {
            return false;
        }

        public bool IsOpen()
        {
            return false;
        }

        public void Close()
        {
        }
    }
}
