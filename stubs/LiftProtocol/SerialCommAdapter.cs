// Replacement for the LiftProtocol library, which can't be had: the serial adapter
// DeviceAccessProvider opens. It is the project's ThreadSerialPort on the port name and baud rate
// of the SerialPort it is given.
using System.IO.Ports;
using RVDL102Configurator.Communication;

namespace LiftProtocol.CommAdapter
{
    public class SerialCommAdapter : ThreadSerialPort
    {
        public SerialCommAdapter(SerialPort port)
            : base(port.PortName, port.BaudRate)
        {
        }
    }
}
