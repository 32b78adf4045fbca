/*
 * Runs the serial line end to end. The constructor starts socat, which links a pseudo-terminal
 * under a /dev/ttyUSB name and runs the DisplayDevice program under mono as an OLED display whose
 * flash lives in a temporary file, then waits for the link to appear. Tests open ThreadSerialPort
 * on that name, feed received data to RVDL102ConfigCmd, and use Exchange to send one command and
 * wait for its decoded reply. Port discovery is steered through the WMI_SERIAL_PORTS environment
 * variable, which Dispose clears after stopping socat and deleting the flash file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using RVDL102Configurator.Communication;
using Xunit;

namespace RVDL102Configurator.Tests
{
    /// <summary>
    /// The serial line against the display stand-in, joined by socat to a pseudo-terminal linked
    /// under a temporary /dev/ttyUSB name
    /// </summary>
    public class SerialTests : IDisposable
    {
        private const string WmiPorts = "WMI_SERIAL_PORTS";
        /// <summary>
        /// The process id modulo 1000 gives a name from /dev/ttyUSB9000 to /dev/ttyUSB9999; for
        /// example, id 12345 gives /dev/ttyUSB9345.
        /// </summary>
        private readonly string port = "/dev/ttyUSB" + (9000 + Process.GetCurrentProcess().Id % 1000);
        private readonly string flash = Path.GetTempFileName();
        private readonly Process socat;

        public SerialTests()
        {
            // Resolved from the test binaries' folder, so the test build and the DisplayDevice
            // build must keep this relative layout.
            string device = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../stubs/DisplayDevice/bin/Debug/net48/DisplayDevice.exe"));
            socat = Process.Start(new ProcessStartInfo("socat", $"PTY,link={port},raw,echo=0 \"EXEC:mono {device} OLED {flash}\"") { UseShellExecute = false });
            // Polls every 50 ms until socat has created the link, since the port cannot be opened
            // by name before that.
            while (!File.Exists(port))
                Thread.Sleep(50);
        }

        public void Dispose()
        {
            // socat ends the stand-in and removes its link on SIGTERM
            Process.Start("kill", socat.Id.ToString()).WaitForExit();
            // Waiting for socat itself makes sure the link is gone before the next test in this
            // process builds the same port name.
            socat.WaitForExit();
            File.Delete(flash);
            // Clearing the variable keeps a port list set by one test from reaching the next.
            Environment.SetEnvironmentVariable(WmiPorts, null);
        }

        private static void Exchange(ThreadSerialPort line, RVDL102ConfigCmd cmd, CmdType type, short parameter)
        {
            using (ManualResetEventSlim decoded = new ManualResetEventSlim())
            {
                // The handler is replaced rather than added, so only this exchange's event is
                // signalled; the send must succeed and a reply must be decoded within 5 seconds.
                cmd.PacketDecoded = decoded.Set;
                cmd.cmdType = type;
                cmd.cmdParameter = parameter;
                Assert.True(line.Send(cmd.Serialize()));
                Assert.True(decoded.Wait(5000));
            }
        }

        [Fact]
        public void PingGivesTheDisplayTypeAndAWrittenSectorReadsBack()
        {
            ThreadSerialPort line = new ThreadSerialPort(port, 115200);
            RVDL102ConfigCmd cmd = new RVDL102ConfigCmd();
            line.DataReceivedHandle += cmd.IncomingData;
            line.Open();
            Assert.True(line.IsOpen());

            Exchange(line, cmd, CmdType.PING, 0);
            Assert.Equal(CmdStatus.COMMAND_OK, cmd.Status);
            Assert.Equal((byte)DeviceIdentification.Identification.OLED, cmd.Response[0]);

            // Fills the buffer with i*7 truncated to a byte and keeps a copy, writes it to sector
            // 1999, clears the buffer and reads the sector back; the copy can match only if the
            // display stored the sector.
            for (int i = 0; i < cmd.Data.Length; i++)
                cmd.Data[i] = (byte)(i * 7);
            byte[] sector = (byte[])cmd.Data.Clone();
            Exchange(line, cmd, CmdType.WriteFLASH, 1999);
            Assert.Equal(CmdStatus.COMMAND_OK, cmd.Status);
            Array.Clear(cmd.Data, 0, cmd.Data.Length);
            Exchange(line, cmd, CmdType.ReadFLASH, 1999);
            Assert.Equal(CmdStatus.COMMAND_OK, cmd.Status);
            Assert.Equal(sector, cmd.Data);

            line.Close();
            Assert.False(line.IsOpen());
            // A closed line refuses to send.
            Assert.False(line.Send(new byte[] { 0 }));
        }

        [Fact]
        public void TheDisplayPortIsTheOneDescribedByAPortIdAndWithoutOneNothingOpens()
        {
            string other = port + "1";
            File.Delete(other);
            // An empty file copied from /dev/null makes the other port name exist beside the
            // linked one.
            File.Copy("/dev/null", other);
            try
            {
                // Entries are path=description pairs separated by semicolons; the chosen port is
                // the one whose description names the port in parentheses, not the first one
                // listed.
                Environment.SetEnvironmentVariable(WmiPorts, $"{other}=USB Serial Port;{port}=Communication Device Class SFW example ({port})");
                Assert.Equal(port, DeviceAccessProvider.GetAvailableCOMPort());

                // With no display, Form1 opens "": the port stays closed and sends nothing
                Environment.SetEnvironmentVariable(WmiPorts, $"{other}=USB Serial Port;{port}=Standard Serial over Bluetooth");
                ThreadSerialPort line = new ThreadSerialPort(DeviceAccessProvider.GetAvailableCOMPort(), 115200);
                Assert.Equal("", line.Port);
                line.Open();
                Assert.False(line.IsOpen());
                Assert.False(line.Send(new byte[] { 0 }));
            }
            finally
            {
                File.Delete(other);
            }
        }
    }
}
