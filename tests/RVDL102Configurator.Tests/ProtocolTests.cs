/*
 * Tests the command framing: CRC8, the frames Serialize builds, how IncomingData decodes replies,
 * command timeouts, and reading a parameter from a sector image. Serialize starts an exchange, and
 * InProgress stays true until a good reply, an error reply or a timeout ends it. Each of these
 * raises PacketDecoded, and Stop ends the exchange without raising it. Replies may arrive split
 * over several IncomingData calls.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CRC_calc;
using RVDL102Configurator;
using RVDL102Configurator.Parameters;
using Xunit;

namespace RVDL102Configurator.Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void Crc8StaticAndPerByteFormsAgreeAndLeaveTheDataAsItWas()
        {
            // 1000 is 0x03E8, sent high byte first.
            byte[] frame = { (byte)CmdType.ReadFLASH, 0x03, 0xE8 };
            CALCCRC8 calc = new CALCCRC8();
            foreach (byte b in frame)
                calc.Vstup = b;

            byte crc = CALCCRC8.CalcCRC8(frame, 3);

            Assert.Equal(calc.CRC, crc);
            Assert.NotEqual(0, crc);
            // The static form must leave its input as it was.
            Assert.Equal(new byte[] { (byte)CmdType.ReadFLASH, 0x03, 0xE8 }, frame);
        }

        [Fact]
        public void SerializeBuildsHeaderAndWriteFlashFrame()
        {
            RVDL102ConfigCmd cmd = new RVDL102ConfigCmd { cmdType = CmdType.ReadFLASH, cmdParameter = 1001 };
            byte[] header = cmd.Serialize();
            // Stop ends the exchange started by Serialize, so no timeout fires afterwards.
            cmd.Stop();

            // 1001 is 0x03E9. The fourth byte is the CRC8 of the first three.
            Assert.Equal(new byte[] { (byte)CmdType.ReadFLASH, 0x03, 0xE9, CALCCRC8.CalcCRC8(header, 3) }, header);

            cmd.cmdType = CmdType.WriteFLASH;
            cmd.Data[0] = 0xAA;
            cmd.Data[511] = 0x55;
            byte[] write = cmd.Serialize();
            cmd.Stop();

            // 4 header bytes + 512 data bytes + 1 CRC byte = 517. The data sits at 4..515 and its
            // CRC at 516.
            Assert.Equal(517, write.Length);
            Assert.Equal(0xAA, write[4]);
            Assert.Equal(0x55, write[515]);
            Assert.Equal(CALCCRC8.CalcCRC8(cmd.Data, 512), write[516]);
        }

        /// <summary>
        /// Builds a 4-byte reply whose last byte is the CRC8 of the first three.
        /// </summary>
        private static byte[] Reply(byte type, byte r0, byte r1)
        {
            byte[] reply = { type, r0, r1, 0 };
            reply[3] = CALCCRC8.CalcCRC8(reply, 3);
            return reply;
        }

        [Fact]
        public void IncomingDataDecodesGoodBadAndErrorReplies()
        {
            RVDL102ConfigCmd cmd = new RVDL102ConfigCmd();
            int decoded = 0;
            cmd.PacketDecoded += () => decoded++;

            // Bytes before a frame start are dropped; a good reply ends the exchange
            cmd.Serialize();
            cmd.IncomingData(new byte[] { 0x7F, ResponseType.ACK });
            cmd.IncomingData(Reply(ResponseType.RESPONSE, 2, 7));
            Assert.Equal(1, decoded);
            Assert.Equal(CmdStatus.COMMAND_OK, cmd.Status);
            // Response holds the reply's two middle bytes.
            Assert.Equal(new byte[] { 2, 7 }, cmd.Response);
            Assert.False(cmd.InProgress());

            // A bad CRC is dropped without PacketDecoded, and the exchange still waits
            cmd.Serialize();
            byte[] bad = Reply(ResponseType.RESPONSE, 1, 1);
            // All the CRC bits are flipped so the check fails.
            bad[3] ^= 0xFF;
            cmd.IncomingData(bad);
            Assert.Equal(1, decoded);
            Assert.True(cmd.InProgress());
            // The waiting exchange is ended so it can't time out during the next steps.
            cmd.Stop();

            // A good reply whose last response byte and CRC8 read FF 00 is no error
            byte[] good = Enumerable.Range(0, 256).Select(r0 => Reply(ResponseType.RESPONSE, (byte)r0, 0xFF)).First(r => r[3] == 0x00);
            cmd.Serialize();
            cmd.IncomingData(good);
            Assert.Equal(2, decoded);
            Assert.Equal(CmdStatus.COMMAND_OK, cmd.Status);
            Assert.Equal(new byte[] { good[1], 0xFF }, cmd.Response);

            // The error bytes give ERROR and keep the previous response
            cmd.Serialize();
            cmd.IncomingData(Reply(ResponseType.ERROR, 0xFF, 0x00));
            Assert.Equal(3, decoded);
            Assert.Equal(CmdStatus.ERROR, cmd.Status);
            // An error reply leaves Response from the previous good reply.
            Assert.Equal(new byte[] { good[1], 0xFF }, cmd.Response);
        }

        [Fact]
        public void ReadFlashReplyFillsDataAfterHeaderAndSector()
        {
            RVDL102ConfigCmd cmd = new RVDL102ConfigCmd { cmdType = CmdType.ReadFLASH, cmdParameter = 5 };
            int decoded = 0;
            cmd.PacketDecoded += () => decoded++;
            cmd.Serialize();

            byte[] sector = new byte[512];
            for (int i = 0; i < sector.Length; i++)
                sector[i] = (byte)i;
            // A header with a bad CRC is dropped, so the reply after it is read whole
            byte[] bad = Reply(ResponseType.DATA, 0, 5);
            bad[3] ^= 0xFF;
            cmd.IncomingData(bad);
            // A DATA header alone doesn't complete the read; it waits for the sector and its CRC.
            cmd.IncomingData(Reply(ResponseType.DATA, 0, 5));
            Assert.Equal(0, decoded);
            cmd.IncomingData(sector);
            // The sector and its CRC arrive in separate calls, so decoding carries over from one
            // call to the next.
            cmd.IncomingData(new[] { CALCCRC8.CalcCRC8((byte[])sector.Clone(), 512) });

            Assert.Equal(1, decoded);
            Assert.Equal(CmdStatus.COMMAND_OK, cmd.Status);
            Assert.Equal(sector, cmd.Data);

            // An error reply ends the read at once
            cmd.Serialize();
            // An error reply in place of the DATA header ends the read.
            cmd.IncomingData(Reply(ResponseType.ERROR, 0xFF, 0x00));
            Assert.Equal(2, decoded);
            Assert.Equal(CmdStatus.ERROR, cmd.Status);
            Assert.False(cmd.InProgress());
        }

        [Fact]
        public void EachCommandGetsItsOwnTimeout()
        {
            RVDL102ConfigCmd cmd = new RVDL102ConfigCmd();
            List<CmdStatus> decoded = new List<CmdStatus>();
            // As in Form1, the handler of the first reply sends the next command
            cmd.PacketDecoded += () =>
            {
                lock (decoded)
                    decoded.Add(cmd.Status);
                // Only the first reply sends a new command, so the second command gets no reply.
                if (decoded.Count == 1)
                    cmd.Serialize();
            };

            cmd.Serialize();
            cmd.IncomingData(Reply(ResponseType.RESPONSE, 0, 0));
            Thread.Sleep(2500);
            // Within 2.5 s the unanswered command times out and reports ERROR through
            // PacketDecoded.
            Assert.Equal(new List<CmdStatus> { CmdStatus.COMMAND_OK, CmdStatus.ERROR }, decoded);

            // A command sent while one still waits after a bad reply has the whole 1.5 s
            cmd.Serialize();
            byte[] bad = Reply(ResponseType.RESPONSE, 1, 1);
            bad[3] ^= 0xFF;
            cmd.IncomingData(bad);
            Thread.Sleep(1000);
            // This command is sent 1.0 s into the first one's wait. At the check 0.9 s later, the
            // first command's 1.5 s have passed but no timeout may have fired.
            cmd.Serialize();
            Thread.Sleep(900);
            Assert.Equal(2, decoded.Count);
            cmd.IncomingData(Reply(ResponseType.RESPONSE, 0, 0));
            Assert.Equal(CmdStatus.COMMAND_OK, decoded.Last());
            cmd.Stop();
        }

        [Fact]
        public void GetFromArrayTakesInRangeBytesAndDefaultsOthers()
        {
            // The assertions below bear out 3 values, limits 2..10, default 5 and offset 100.
            RVDL102ArrayDefinedParameter p = new RVDL102ArrayDefinedParameter("PX", "test", 3, 2, 10, 5, 100);
            byte[] image = new byte[512];
            image[100] = 2;
            image[101] = 11;
            image[102] = 10;

            p.GetFromArray(image);

            // 2 and 10 lie on the limits and are kept; 11 is above 10 and becomes the default 5.
            Assert.Equal(new byte[] { 2, 5, 10 }, p.GetArray());

            // An image too short for the parameter leaves its values unchanged
            p.GetFromArray(new byte[102]);
            Assert.Equal(new byte[] { 2, 5, 10 }, p.GetArray());
        }
    }
}
