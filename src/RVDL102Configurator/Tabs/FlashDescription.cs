/*
 * Pieces of a command line for the flasher program named in flasherName; every option fragment
 * starts with a space, so plain concatenation joins them.
 */
namespace RVDL102Configurator.Tabs
{
    public static class FlashDescription
    {
        public static string flasherName = "BatchISP.exe";
        /// <summary>
        /// Also ends with a space, so a name such as BootLoaderDeviceName can follow directly.
        /// </summary>
        public static string device = " -device ";
        public static string hardware = " -hardware usb";
        public static string startOperationMode = " -operation";
        public static string setUserMemory = " erase f memory user addrange 0x1FC 0x1FF fillbuffer 0x929E23A1 program";
        // ReSharper disable once StringLiteralTypo
        public static string setFlashMemory = " program erase f memory flash blankcheck loadbuffer ";
        public static string verifyStartResetProgram = " program verify start reset 0";
        public static string BootLoaderDeviceName = "AT32UC3B";
    }
}
