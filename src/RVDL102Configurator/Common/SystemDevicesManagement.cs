/*
 * Answers device questions through WMI queries and the framework's serial port names. Each query
 * result is copied into a list before its searcher is disposed.
 */
using System;
using System.Linq;
using System.IO.Ports;
using System.Collections.Generic;
using System.Management;

namespace RVDL102Configurator.Common
{
    public class SystemDevicesManagement
    {
        static List<ManagementBaseObject> ProcessSafeWMIQuery(string query)
        {
            // Disposed also when Get throws; the exception reaches the caller.
            using (ManagementObjectSearcher mos = new ManagementObjectSearcher(query))
                return mos.Get().Cast<ManagementBaseObject>().ToList();
        }
        public static bool DeviceExists(string deviceToFind)
        {
            // A backslash is doubled and each single quote gets a backslash before it, so the
            // caption stays inside the quoted WQL literal; for example, it's becomes it\'s.
            string escaped = deviceToFind == null ? null : deviceToFind.Replace("\\", "\\\\").Replace("'", "\\'");
            string query = String.Format("SELECT * FROM Win32_PnPEntity where Caption='{0}'", escaped);
            return ProcessSafeWMIQuery(query).Count > 0;
        }
        public static KeyValuePair<string, string>[] GetCommPortDescription()
        {
            string query = "SELECT * FROM WIN32_SerialPort";
            var connectedPorts = ProcessSafeWMIQuery(query);
            string[] existingPorts = GetCommPort();

            // Inner join on name equals DeviceID: a name such as COM3 from GetPortNames with no
            // matching WMI port is dropped, and so is a WMI port that is not in that list.
            List<KeyValuePair<string, string>> matchingItems = 
                (from n in existingPorts
                join p in connectedPorts on n equals p["DeviceID"].ToString()
                select new KeyValuePair<string, string>(n, p["Caption"].ToString()))
                .ToList();

            return matchingItems.ToArray();
        }
        public static string[] GetCommPort()
        {
            return SerialPort.GetPortNames();
        }
    }
}
