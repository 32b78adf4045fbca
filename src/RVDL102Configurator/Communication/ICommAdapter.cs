namespace RVDL102Configurator.Communication
{
    /// <summary>
    /// Takes the bytes received on a line
    /// </summary>
    public delegate void DataReceivedHandler(byte[] buffer);

    /// <summary>
    /// A line to the device: opened, written to, and handing what it receives to DataReceivedHandle
    /// </summary>
    public interface ICommAdapter
    {
        void Open();

        bool Send(byte[] buffer);

        bool IsOpen();

        DataReceivedHandler DataReceivedHandle { get; set; }

        void Close();
    }
}
