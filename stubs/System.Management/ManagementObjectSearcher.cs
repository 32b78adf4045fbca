// Stand-in for WMI (System.Management), which Mono doesn't implement, compiled in its place where
// the OS isn't Windows: only the members SystemDevicesManagement calls. It answers
// "SELECT * FROM Win32_SerialPort" and "SELECT * FROM Win32_PnPEntity where Caption='…'" from the
// serial ports listed in the environment variable WMI_SERIAL_PORTS, read at each query:
// entries "port=description" separated by ';', e.g. "/dev/ttyUSB0=AT32UC3 display". Each port
// is a Win32_SerialPort (DeviceID the port, Caption the description) and a Win32_PnPEntity.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        public const string PortsVariable = "WMI_SERIAL_PORTS";

        private readonly string query;

        public ManagementObjectSearcher(string query)
        {
            this.query = query;
        }

        public List<ManagementBaseObject> Get()
        {
            List<ManagementBaseObject> found = new List<ManagementBaseObject>();
            string from = Regex.Match(query, @"\bFROM\s+(\w+)", RegexOptions.IgnoreCase).Groups[1].Value;
            if (!from.Equals("Win32_SerialPort", StringComparison.OrdinalIgnoreCase)
                && !from.Equals("Win32_PnPEntity", StringComparison.OrdinalIgnoreCase))
            {
                return found;
            }

            // A WQL string literal escapes a quote or a backslash with a backslash.
            Match caption = Regex.Match(query, @"\bCaption\s*=\s*'((?:[^'\\]|\\.)*)'", RegexOptions.IgnoreCase);
            string wanted = caption.Success ? Regex.Replace(caption.Groups[1].Value, @"\\(.)", "$1") : null;

            string ports = Environment.GetEnvironmentVariable(PortsVariable) ?? "";
            foreach (string entry in ports.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] pair = entry.Split(new[] { '=' }, 2);
                string description = pair.Length > 1 ? pair[1] : "";
                if (wanted == null || wanted == description)
                {
                    found.Add(new ManagementBaseObject(pair[0], description));
                }
            }
            return found;
        }

        public void Dispose()
        {
        }
    }
}
