namespace RVDL102Configurator.Communication
{
    public class ThreadSerialPort : ICommAdapter
    {
        public ThreadSerialPort(string portName, int baudRate)
        {
            Port = portName;
        }

        public string Port { get; private set; }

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
