namespace RVDL102Configurator
{
    /// <summary>
    /// Role of a command frame
    /// </summary>
    public enum CmdRole
    {
        Request,
        Response
    }

    /// <summary>
    /// Command byte of a host frame (byte 0). No value is 0x01, the lead byte of an MSP2 display
    /// packet sent on the same line.
    /// </summary>
    public enum CmdType : byte
    {
        PING = 0x50,
        ReadFLASH = 0x52,
        WriteFLASH = 0x57,
        Reboot = 0x42
    }

    /// <summary>
    /// Status of a finished exchange
    /// </summary>
    public enum CmdStatus
    {
        COMMAND_OK,
        ERROR
    }

    /// <summary>
    /// First byte of a device frame. None of them is an upper-case hex digit or a bracket of the
    /// RFID card report, so a report never opens a frame.
    /// </summary>
    public static class ResponseType
    {
        public const byte ACK = 0x06;
        public const byte ERROR = 0x15;
        public const byte REQUEST = 0x05;
        public const byte RESPONSE = 0x02;
        public const byte DATA = 0x03;
    }

    /// <summary>
    /// RFID card report the display sends unasked when a card is held to its reader:
    /// START, the card's 4 bytes as 8 upper-case hex digits, END.
    /// </summary>
    public static class CardReport
    {
        public const byte START = (byte)'<';
        public const byte END = (byte)'>';
    }

    public delegate void DataCompletedDelegate();

    public delegate void IncommingByteDataDelegate(byte data);

    public delegate void TimeoutOccuredDelegate();

    /// <summary>
    /// A frame that is built into and taken from a byte stream
    /// </summary>
    public interface ISerializable
    {
        byte[] Serialize();

        int Deserialize(byte[] InputStream);
    }
}
