/*
 * Checks two pieces that need no device: the five-byte MSP2 packet built from a position and flag
 * bits, and the BatchISP command line that FlashTab builds for flashing firmware.
 */
using System.Diagnostics;
using System.IO;
using CRC_calc;
using RVDL102Configurator.Communication;
using RVDL102Configurator.Tabs;
using Xunit;

namespace RVDL102Configurator.Tests
{
    public class TestAndFirmwareTests
    {
        [Fact]
        public void Msp2PacketCarriesBothStateBytesAndResetGongsClearsOnlyGongAndCarCall()
        {
            MSP2 msp2 = new MSP2 { Position = 5 };
            msp2.SetFlag(MSP2.Flags.ArrowUp, true);
            msp2.SetFlag(MSP2.Flags.Gong, true);

            byte[] packet = msp2.GetPacket();
            // The packet is 0x01, position 5, two state bytes with ArrowUp as 0x01 and Gong as
            // 0x08, and a CRC-8 over the first four bytes.
            Assert.Equal(new byte[] { 0x01, 0x05, 0x01, 0x08, CALCCRC8.CalcCRC8(packet, 4) }, packet);

            msp2.SetFlag(MSP2.Flags.CarCallAck, true);
            msp2.SetFlag(MSP2.Flags.Overload, true);
            packet = msp2.GetPacket();
            // Overload sets 0x80 in the byte holding the position (0x05 becomes 0x85), and
            // CarCallAck adds 0x02 beside Gong (0x08 becomes 0x0A).
            Assert.Equal(new byte[] { 0x85, 0x01, 0x0A }, new[] { packet[1], packet[2], packet[3] });

            msp2.ResetGongs();
            packet = msp2.GetPacket();
            // After ResetGongs, Gong and Overload are gone while ArrowUp, CarCallAck and position
            // 5 remain: 0x85 returns to 0x05 and 0x0A drops to 0x02.
            Assert.Equal(new byte[] { 0x01, 0x05, 0x01, 0x02, CALCCRC8.CalcCRC8(packet, 4) }, packet);
            Assert.Equal(5, msp2.Position);
        }

        [Fact]
        public void FlasherStartInfoRunsBatchIspFromItsFolderWithTheFullOperation()
        {
            ProcessStartInfo start = FlashTab.GetFlasherStartInfo("/opt/batchisp", "/fw/display 2.hex");

            Assert.Equal(Path.Combine("/opt/batchisp", "BatchISP.exe"), start.FileName);
            // The arguments begin with a space, and the hex path is quoted so "display 2.hex"
            // stays one argument.
            Assert.Equal(" -device AT32UC3B -hardware usb -operation"
                + " erase f memory user addrange 0x1FC 0x1FF fillbuffer 0x929E23A1 program"
                + " program erase f memory flash blankcheck loadbuffer \"/fw/display 2.hex\""
                + " program verify start reset 0", start.Arguments);
        }
    }
}
