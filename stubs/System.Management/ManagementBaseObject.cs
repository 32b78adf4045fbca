// Part of the WMI stand-in (see ManagementObjectSearcher.cs): one serial port's properties.
using System.Collections.Generic;

namespace System.Management
{
    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementBaseObject(string deviceId, string caption)
        {
            properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "DeviceID", deviceId },
                { "Caption", caption }
            };
        }

        /// <summary>
        /// The value of a property (DeviceID or Caption); any other name throws.
        /// </summary>
        public object this[string propertyName] => properties[propertyName];
    }
}
