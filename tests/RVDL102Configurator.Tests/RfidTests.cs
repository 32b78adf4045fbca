/*
 * Exercises the RFID side of the configurator: saving user RFID parameters and card lists to one
 * file and reading them back, packing cards into a 1024-byte storage image, pulling card reports
 * out of the received byte stream beside command replies, and the RFID tab's ticks and editors.
 * The tests change shared static state, namely the UserRFIDParameters array and the device type.
 * The class therefore records the device type when it is constructed, and Dispose, which xUnit
 * runs after each test, resets every parameter to its default and restores that type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using CRC_calc;
using RVDL102Configurator.Parameters;
using RVDL102Configurator.RFID;
using RVDL102Configurator.Tabs;
using RVDL102Configurator.UserControls;
using Xunit;

namespace RVDL102Configurator.Tests
{
    public class RfidTests : IDisposable
    {
        /// <summary>
        /// Read at construction, before the test body changes it, so Dispose can put the original
        /// device type back.
        /// </summary>
        private readonly DeviceIdentification.Identification type = DeviceIdentification.DeviceType;

        public void Dispose()
        {
            UserRFIDParameters.UserRFIDParameters_.ToList().ForEach(p => p.ToDefault());
            DeviceIdentification.SetDeviceType((int)type);
        }

        /// <summary>
        /// Fails the test at once if RFIDRecord.TryParse rejects the number, so the tests can build
        /// cards inline.
        /// </summary>
        private static RFIDRecord Card(string number)
        {
            RFIDRecord card;
            Assert.True(RFIDRecord.TryParse(number, out card));
            return card;
        }

        [Fact]
        public void RfidFileHoldsTheParametersThenTheCardsAndNoOtherTypes()
        {
            RVDL102Parameter[] parameters = UserRFIDParameters.UserRFIDParameters_;
            List<RFIDRecord> cards = new List<RFIDRecord> { Card("0A1B2C3D"), Card("c0ffee01") };
            string file = Path.GetTempFileName();
            try
            {
                // One byte of parameter 0 is set through the indexer and parameter 14 through
                // Value, so both kinds of access are checked after the round trip.
                parameters[0][2] = 0x5A;
                parameters[14].Value = 2;
                // The parameters and then the cards go into the same file, and the reads below
                // follow the same order.
                DeviceParameter<byte>.Serialize(file, parameters);
                RFIDRecord.Serialize(file, cards);
                // Resetting to defaults before reading means the asserts below pass only if
                // Deserialize restored the values from the file.
                parameters.ToList().ForEach(p => p.ToDefault());

                // The list starts with one unrelated card, and the exact two-card result shows
                // that Deserialize replaces the contents rather than appending.
                List<RFIDRecord> read = new List<RFIDRecord> { Card("11111111") };
                DeviceParameter<byte>.Deserialize(file, parameters);
                RFIDRecord.Deserialize(file, read);
                Assert.Equal(0x5A, parameters[0][2]);
                Assert.Equal(2, parameters[14].Value);
                // The lower-case "c0ffee01" comes back as "C0FFEE01", so ToString writes
                // upper-case hex whatever case TryParse was given.
                Assert.Equal(new[] { "0A1B2C3D", "C0FFEE01" }, read.Select(c => c.ToString()));

                // No file name (the setting before any file was chosen) leaves the cards
                RFIDRecord.Serialize("", cards);
                RFIDRecord.Deserialize("", read);
                Assert.Equal(2, read.Count);

                // An object of another type is not created: the reading stops there
                using (FileStream stream = new FileStream(file, FileMode.Create))
                    new BinaryFormatter().Serialize(stream, new Hashtable());
                // Serialize adds after the Hashtable already in the file, just as it added after
                // the parameters earlier, so the first object Deserialize meets is not a card
                // list.
                RFIDRecord.Serialize(file, cards);
                RFIDRecord.Deserialize(file, read);
                // The list is still cleared even though no cards are read back.
                Assert.Empty(read);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void StorageKeepsTheCardsInThePlacesOfSectors1000And1001()
        {
            RFIDStorage storage = new RFIDStorage();
            storage.Storage.AddRange(new[] { Card("0A1B2C3D"), Card("C0FFEE01") });
            byte[] bytes = storage.Serialize();
            // 1024 bytes give 256 four-byte places; two cards fill the first eight bytes in the
            // order of their hex digits, and the other 254 places stay 0xFF.
            Assert.Equal(1024, bytes.Length);
            Assert.Equal(new byte[] { 0x0A, 0x1B, 0x2C, 0x3D, 0xC0, 0xFF, 0xEE, 0x01 }, bytes.Take(8));
            Assert.All(bytes.Skip(8), b => Assert.Equal(0xFF, b));

            // Empty places are passed over wherever they are; a card with some FF bytes is a card
            bytes[0] = bytes[1] = bytes[2] = bytes[3] = 0xFF;
            // Byte 1020 starts the last place, so setting it to 0 turns FF FF FF FF into the card
            // 00FFFFFF, while place 0, now all FF, is skipped.
            bytes[1020] = 0;
            storage.Deserialize(bytes);
            Assert.Equal(new[] { "C0FFEE01", "00FFFFFF" }, storage.Storage.Select(c => c.ToString()));
        }

        [Fact]
        public void DecoderTakesCardReportsFromTheLineAndLeavesTheRepliesToTheCommand()
        {
            RVDL102ConfigCmd cmd = new RVDL102ConfigCmd();
            RFIDDecoder decoder = new RFIDDecoder();
            List<string> cards = new List<string>();
            int decoded = 0;
            decoder.CardReported = card => cards.Add(card.ToString());
            cmd.PacketDecoded += () => decoded++;
            cmd.IncommingByte = decoder.AddByte;
            // A reply packet holds the RESPONSE type, the two bytes 2 and 0, and then a CRC-8 over
            // the first three bytes in the last place.
            byte[] reply = { ResponseType.RESPONSE, 2, 0, 0 };
            reply[3] = CALCCRC8.CalcCRC8(reply, 3);

            cmd.Serialize();
            // Only the first eight-digit report counts here: "<12>" is too short, "<0A1B2C3D0>" is
            // too long, and the lower-case repeat of the first card is not reported again; the
            // reply bytes that follow are left to the command.
            cmd.IncomingData(Encoding.ASCII.GetBytes("<12><0A1B2C3D><0a1b2c3d><0A1B2C3D0>").Concat(reply).ToArray());
            // The unfinished "<FFFF" is dropped, and the report split across two reads still
            // yields only C0FFEE01.
            cmd.IncomingData(Encoding.ASCII.GetBytes("<FFFF<C0FF"));
            cmd.IncomingData(Encoding.ASCII.GetBytes("EE01>"));
            cmd.Stop();

            Assert.Equal(new[] { "0A1B2C3D", "C0FFEE01" }, cards);
            // Exactly one packet is decoded, the reply, and Response keeps the two bytes between
            // its type and its CRC.
            Assert.Equal(1, decoded);
            Assert.Equal(CmdStatus.COMMAND_OK, cmd.Status);
            Assert.Equal(new byte[] { 2, 0 }, cmd.Response);
        }

        [Fact]
        public void RfidTabFollowsTheDisplayTypeWithItsTicksAndEditors()
        {
            DeviceIdentification.SetDeviceType((int)DeviceIdentification.Identification.LCD);
            RFIDTab tab = new RFIDTab();
            CheckedListBox list = tab.Controls.OfType<ParametersTab>().Single().Controls.OfType<CheckedListBox>().Single();
            // On an LCD display, unticking item 3 disables the matching controller.
            list.SetItemChecked(3, false);
            Assert.False(UserRFIDParameters.GetDeviceParameterControlers()[3].Enabled);

            DeviceIdentification.SetDeviceType((int)DeviceIdentification.Identification.OLED);
            // After switching to OLED and refreshing, every controller is enabled again, including
            // the one unticked above.
            tab.Refresh();
            List<RVDL102ParameterControler> controlers = UserRFIDParameters.GetDeviceParameterControlers();
            Assert.All(controlers, c => Assert.True(c.Enabled));

            // P30, a MASTER card, edited as a card number
            list.SelectedIndex = 0;
            CardNumberEdit editor = (CardNumberEdit)controlers[0].EditControler;
            Assert.True(tab.Contains(editor));
            TextBox box = editor.Controls.OfType<TextBox>().Single();
            Assert.Equal("FFFFFFFF", box.Text);
            // Seven digits are not taken, so byte 0 keeps the 0xFF of the FFFFFFFF default; eight
            // digits are stored as four bytes in the order typed.
            box.Text = "1234567";
            Assert.Equal(255, controlers[0].Parameter[0]);
            box.Text = "12345678";
            Assert.Equal(new byte[] { 0x12, 0x34, 0x56, 0x78 }, controlers[0].Parameter.GetArray());
        }
    }
}
