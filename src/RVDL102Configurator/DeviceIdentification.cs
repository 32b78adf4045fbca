/*
 * Holds the connected device's display type in one process-wide static field, LCD until set.
 */
namespace RVDL102Configurator
{
    public static class DeviceIdentification
    {
        public enum Identification
        {
            LCD,
            LedMatrix,
            OLED,
            LCD128x64
        }

        private static Identification deviceType = Identification.LCD; // Display based device, default

        #region Properties
        public static Identification DeviceType => deviceType;

        #endregion

        public static void SetDeviceType(int type)
        {
            // Unchecked cast: 0 to 3 give the four members, other ints stay as unnamed values.
            deviceType = (Identification)type;
        }
    }
}
