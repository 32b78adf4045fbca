using System;
using System.IO.Ports;
using System.Threading;

namespace RVDL102Configurator.Communication
{
    /// <summary>
    /// A serial line read by its own thread, which hands each received chunk to DataReceivedHandle.
    /// A port that can't be opened leaves IsOpen false.
    /// </summary>
    public class ThreadSerialPort : ICommAdapter
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// How long a read waits before the thread looks whether the port is to be closed
        /// </summary>
        private const int ReadTimeout = 100;

        private readonly int baudRate;
        private SerialPort serialPort;
        private volatile bool running;

        public ThreadSerialPort(string portName, int baudRate)
        {
            Port = portName;
            this.baudRate = baudRate;
        }

        public string Port { get; private set; }

        public DataReceivedHandler DataReceivedHandle { get; set; }

        public void Open()
        {
            if (running)
            {
                return;
            }
            try
            {
                serialPort = new SerialPort(Port, baudRate) { ReadTimeout = ReadTimeout };
                serialPort.Open();
            }
            catch (Exception e)
            {
                log.Warn("Port " + Port + " can't be opened: " + e.Message);
                return;
            }
            running = true;
            new Thread(ReadLine) { IsBackground = true, Name = "Serial " + Port }.Start(serialPort);
        }

        /// <summary>
        /// The reading thread. It closes the port itself when Close asks it to, so a read is never
        /// cut off by a close from another thread.
        /// </summary>
        private void ReadLine(object port)
        {
            SerialPort line = (SerialPort)port;
            byte[] buffer = new byte[line.ReadBufferSize];
            try
            {
                while (running)
                {
                    int count;
                    try
                    {
                        count = line.Read(buffer, 0, buffer.Length);
                    }
                    catch (TimeoutException)
                    {
                        continue;
                    }
                    byte[] chunk = new byte[count];
                    Array.Copy(buffer, chunk, count);
                    DataReceivedHandle?.Invoke(chunk);
                }
            }
            catch (Exception e)
            {
                log.Warn("Port " + Port + " read failed: " + e.Message);
                running = false;
            }
            finally
            {
                line.Close();
            }
        }

        public bool Send(byte[] buffer)
        {
            if (!running)
            {
                return false;
            }
            try
            {
                serialPort.Write(buffer, 0, buffer.Length);
                return true;
            }
            catch (Exception e)
            {
                log.Warn("Port " + Port + " write failed: " + e.Message);
                return false;
            }
        }

        public bool IsOpen()
        {
            return running;
        }

        /// <summary>
        /// Stops the reading thread, which closes the port within ReadTimeout. It doesn't wait for
        /// the thread, as the thread may itself be waiting for the caller (a reply handler run on
        /// the UI thread that closes the port).
        /// </summary>
        public void Close()
        {
            running = false;
        }
    }
}
