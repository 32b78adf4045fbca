/*
 * Finds a serial port whose system description contains one of the PORT_ID entries, opens it at
 * 115200 baud through a SerialCommAdapter and serves the ICommAdapter calls with it. The
 * constructor and Open both go through ResetSerialPort, which opens a port only when no adapter
 * exists or the current one reports closed. The receive handler is kept in a field so that each
 * adapter created later gets it, whatever order the handler and the connection are set in.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using LiftProtocol.CommAdapter;
using RVDL102Configurator.Common;

namespace RVDL102Configurator
{
    public class DeviceAccessProvider : RVDL102Configurator.Communication.ICommAdapter, IDisposable
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Substrings searched for in each port description; a port matches if its description
        /// contains any of them.
        /// </summary>
        private static string[] PORT_ID =
            {
                "AT32UC3",                       // Pro verzi prvního hardware
                "Communication Device Class SFW example"    // Pro verzi DL25
            };

        #region Variables

        /// <summary>
        /// Assigned just before the adapter is created, so it names the matched port even when
        /// opening that port then fails.
        /// </summary>
        private KeyValuePair<string, string> availableCommPort;
        private SerialCommAdapter serialComm;
        private RVDL102Configurator.Communication.DataReceivedHandler dataReceivedHandle;

        #endregion Variables

        #region Constructors

        public DeviceAccessProvider()
        {
            ResetSerialPort();
        }

        #endregion Constructors

        #region Methods

        private void ResetSerialPort()
        {
            // Stays true only when no listed port matches any PORT_ID; in that case the current
            // adapter is closed at the end.
            bool isDisconnected = true;
            KeyValuePair<string, string>[] CommPortDescription = SystemDevicesManagement.GetCommPortDescription();

            // With no ports listed the method returns here, before the closing step at the end.
            if (CommPortDescription.Length == 0)
            {
                return;
            }
            foreach (KeyValuePair<string, string> commPort in CommPortDescription)
            {
                foreach (var s in PORT_ID)
                {
                    if (commPort.Value.Contains(s))
                    {
                        isDisconnected = false;
                        // While the adapter reports open, later matching ports only clear
                        // isDisconnected and are not opened.
                        if ((serialComm == null) || (!serialComm.IsOpen()))
                        {
                            availableCommPort = commPort;
                            try
                            {
                                serialComm = new SerialCommAdapter(new SerialPort(availableCommPort.Key, 115200));
                                serialComm.DataReceivedHandle = dataReceivedHandle;
                                serialComm.Open();
                            }
                            catch
                            {
                                // If creating or opening throws, the next PORT_ID is tried on the
                                // same port; the new adapter stays in serialComm if its
                                // constructor had returned.
                                continue;
                            }
                            // Leaves only the PORT_ID loop; the outer loop goes on to the next
                            // port.
                            break;
                        }
                    }
                }
            }
            if (isDisconnected)
            {
                serialComm?.Close();
            }
        }

        /// <summary>
        /// Returns the port name (the key) of the first port whose description matches a PORT_ID,
        /// or an empty string; nothing is opened.
        /// </summary>
        public static string GetAvailableCOMPort()
        {
            KeyValuePair<string, string>[] CommPortDescription = SystemDevicesManagement.GetCommPortDescription();
            if (CommPortDescription.Length == 0)
            {
                return "";
            }
            foreach (KeyValuePair<string, string> commPort in CommPortDescription)
            {
                foreach (string s in PORT_ID)
                {
                    if (commPort.Value.Contains(s))
                    {
                        return commPort.Key;
                    }
                }
            }

            return "";
        }

        private static KeyValuePair<string, string> SetSerialPort(string portName)
        {
            KeyValuePair<string, string>[] CommPortDescription = SystemDevicesManagement.GetCommPortDescription();
            foreach (KeyValuePair<string, string> commPort in CommPortDescription)
            {
                if (commPort.Value.Contains(portName))
                {
                    return commPort;
                }
            }

            // No match yields the default pair, whose Key and Value are null.
            return new KeyValuePair<string, string>();
        }

        #endregion Methods

        #region Properties

        public KeyValuePair<string, string> AvailableCommPort => availableCommPort;

        #endregion Properties

        #region ICommAdapter

        public void Open()
        {
            if ((serialComm == null) || (!serialComm.IsOpen()))
            {
                ResetSerialPort();
            }
        }

        public bool Send(byte[] buffer)
        {
            bool result = true;
            // A missing adapter counts as a failed send; nothing is retried or reopened here.
            if (serialComm == null || !serialComm.Send(buffer))
            {
                Console.WriteLine("ERROR - unable to send {0} bytes", buffer.Length);
                result = false;
                Console.WriteLine("SERIAL PORT RESET!");
            }

            return result;
        }

        public bool IsOpen()
        {
            return serialComm != null && serialComm.IsOpen();
        }

        public RVDL102Configurator.Communication.DataReceivedHandler DataReceivedHandle
        {
            // The stored handler, which is the one attached to any adapter.
            get => dataReceivedHandle;
            // Storing the handler lets ResetSerialPort attach it to adapters created later; an
            // existing adapter gets it at once.
            set
            {
                if (serialComm != null)
                {
                    serialComm.DataReceivedHandle = value;
                }
                dataReceivedHandle = value;
            }
        }

        public void Close()
        {
            if (serialComm != null && serialComm.IsOpen())
            {
                serialComm.Close();
            }
        }

        #endregion ICommAdapter

        #region IDisposable

        public void Dispose()
        {
        }

        #endregion IDisposable
    }
}
