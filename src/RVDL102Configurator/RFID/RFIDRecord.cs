using System.Collections.Generic;

namespace RVDL102Configurator.RFID
{
    public class RFIDRecord
    {
        public static void Serialize(string fileName, List<RFIDRecord> storage)
        {
        }

        public static void Deserialize(string fileName, List<RFIDRecord> storage)
        {
        }
    }

    public class RFIDStorage
    {
        public List<RFIDRecord> Storage { get; } = new List<RFIDRecord>();

        public byte[] Serialize()
        {
            return new byte[1024];
        }

        public void Deserialize(byte[] buffer)
        {
        }
    }

    public class RFIDDecoder
    {
        public void AddByte(byte data)
        {
        }
    }
}
