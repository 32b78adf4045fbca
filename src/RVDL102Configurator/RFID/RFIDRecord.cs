using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using RVDL102Configurator.Parameters;

namespace RVDL102Configurator.RFID
{
    /// <summary>
    /// One card number: 4 bytes, shown as 8 upper-case hex digits in byte order, as the display
    /// reports it. FF FF FF FF is an empty place.
    /// </summary>
    [Serializable]
    public class RFIDRecord
    {
        static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public const int Length = 4;

        private readonly byte[] number = new byte[Length];

        /// <summary>
        /// Takes the 4 bytes from offset on
        /// </summary>
        public RFIDRecord(byte[] bytes, int offset = 0)
        {
            Array.Copy(bytes, offset, number, 0, Length);
        }

        public bool IsEmpty
        {
            get
            {
                return number.All(b => b == 0xFF);
            }
        }

        public byte[] ToArray()
        {
            return (byte[])number.Clone();
        }

        public override string ToString()
        {
            return BitConverter.ToString(number).Replace("-", "");
        }

        /// <summary>
        /// Reads a card number from exactly 8 hex digits
        /// </summary>
        public static bool TryParse(string text, out RFIDRecord record)
        {
            uint value;
            record = null;
            if (text.Length != 2 * Length || !uint.TryParse(text, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value))
                return false;
            record = new RFIDRecord(new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value });
            return true;
        }

        #region serialization
        /// <summary>
        /// Appends the cards to the file, after the RFID parameters that DeviceParameter.Serialize
        /// wrote there. Errors are only logged.
        /// </summary>
        public static void Serialize(string fileName, List<RFIDRecord> storage)
        {
            try
            {
                using (Stream stream = new FileStream(fileName, FileMode.Append, FileAccess.Write, FileShare.None))
                {
                    IFormatter formatter = new BinaryFormatter();
                    foreach (RFIDRecord record in storage)
                        formatter.Serialize(stream, record);
                }
            }
            catch (Exception ex)
            {
                log.Error("RFIDRecord - method Serialize", ex);
            }
        }

        /// <summary>
        /// Replaces the cards with those of the file, passing over the RFID parameters before
        /// them. A file that can't be opened leaves the cards as they are; a read error keeps the
        /// cards read before it. Errors are only logged.
        /// </summary>
        public static void Deserialize(string fileName, List<RFIDRecord> storage)
        {
            List<RFIDRecord> records = new List<RFIDRecord>();
            Stream stream = null;
            try
            {
                IFormatter formatter = new BinaryFormatter();
                formatter.Binder = new RecordBinder();
                stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None);
                while (stream.Position < stream.Length)
                {
                    RFIDRecord record = formatter.Deserialize(stream) as RFIDRecord;
                    if (record != null)
                        records.Add(record);
                }
            }
            catch (Exception ex)
            {
                log.Error("RFIDRecord - method Deserialize", ex);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    storage.Clear();
                    storage.AddRange(records);
                }
            }
        }

        /// <summary>
        /// Allows only cards, parameters and arrays of plain values to be read from an RFID file
        /// </summary>
        private sealed class RecordBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                Type element = type;
                while (element != null && element.IsArray)
                    element = element.GetElementType();

                if (type == typeof(RFIDRecord) || typeof(DeviceParameter<byte>).IsAssignableFrom(type) || (element != null && element.IsPrimitive))
                    return type;
                throw new SerializationException("Type not allowed in RFID file: " + typeName);
            }
        }
        #endregion serialization
    }
}
