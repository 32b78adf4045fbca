using System.Collections.Generic;
using System.Linq;

namespace RVDL102Configurator.RFID
{
    /// <summary>
    /// The card list, kept on the device in sectors 1000 and 1001: 256 places of 4 bytes
    /// </summary>
    public class RFIDStorage
    {
        public const int Capacity = 256;

        public List<RFIDRecord> Storage { get; } = new List<RFIDRecord>();

        /// <summary>
        /// The bytes of sectors 1000 and 1001: the cards in order, then empty places (FF)
        /// </summary>
        public byte[] Serialize()
        {
            byte[] buffer = Enumerable.Repeat((byte)0xFF, Capacity * RFIDRecord.Length).ToArray();
            for (int i = 0; i < Storage.Count && i < Capacity; i++)
                Storage[i].ToArray().CopyTo(buffer, i * RFIDRecord.Length);
            return buffer;
        }

        /// <summary>
        /// Replaces the cards with those in the bytes of sectors 1000 and 1001, passing over
        /// empty places
        /// </summary>
        public void Deserialize(byte[] buffer)
        {
            Storage.Clear();
            for (int offset = 0; offset + RFIDRecord.Length <= buffer.Length; offset += RFIDRecord.Length)
            {
                RFIDRecord record = new RFIDRecord(buffer, offset);
                if (!record.IsEmpty)
                    Storage.Add(record);
            }
        }
    }
}
