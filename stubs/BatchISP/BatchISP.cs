// Stand-in for BatchISP, the microcontroller vendor's command-line programmer (a Windows program
// that can't be had here), taking the command line the Firmware tab builds from FlashDescription:
//   -device <name> -hardware <link> -operation <operations...>
// It checks the arguments and the Intel HEX file named after LOADBUFFER (record format, checksums,
// end-of-file record), runs the operations on memories it keeps only while it runs, and prints
// what it programs. No device is touched. Exit code 0 on success, 1 on bad arguments or a missing
// or broken file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace BatchISP
{
    internal static class Program
    {
        private static readonly Dictionary<string, SortedDictionary<uint, byte>> memories = new Dictionary<string, SortedDictionary<uint, byte>>
        {
            { "FLASH", new SortedDictionary<uint, byte>() },
            { "USER", new SortedDictionary<uint, byte>() },
        };
        private static SortedDictionary<uint, byte> buffer = new SortedDictionary<uint, byte>();
        private static string memory = "FLASH";
        // null: the whole buffer (or memory)
        private static uint[] range;

        private static int Main(string[] args)
        {
            try
            {
                Run(args);
                Console.WriteLine("Done.");
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Error: " + ex.Message);
                return 1;
            }
        }

        private static void Run(string[] args)
        {
            if (args.Length < 5 || !Is(args[0], "-device") || !Is(args[2], "-hardware") || !Is(args[4], "-operation"))
                throw new FormatException("usage: BatchISP -device <name> -hardware <link> -operation <operations>");
            Console.WriteLine("Device: " + args[1] + ", hardware: " + args[3]);
            int i = 5;
            Func<string> next = () =>
            {
                if (i >= args.Length)
                    throw new FormatException("operation " + args[i - 1] + " lacks its argument");
                return args[i++];
            };
            while (i < args.Length)
            {
                string operation = next().ToUpperInvariant();
                switch (operation)
                {
                    case "ERASE":
                        if (!Is(next(), "F"))
                            throw new FormatException("ERASE takes F");
                        memories["FLASH"].Clear();
                        Console.WriteLine("Erase flash");
                        break;
                    case "MEMORY":
                        memory = next().ToUpperInvariant();
                        if (!memories.ContainsKey(memory))
                            throw new FormatException("unknown memory " + memory);
                        range = null;
                        Console.WriteLine("Memory " + memory);
                        break;
                    case "ADDRANGE":
                        range = new uint[] { Number(next()), Number(next()) };
                        if (range[0] > range[1])
                            throw new FormatException("ADDRANGE runs backwards");
                        break;
                    case "FILLBUFFER":
                        uint word = Number(next());
                        if (range == null)
                            throw new FormatException("FILLBUFFER needs ADDRANGE");
                        buffer = new SortedDictionary<uint, byte>();
                        for (uint a = range[0]; a <= range[1]; a++)
                            buffer[a] = (byte)(word >> (int)(24 - 8 * (a - range[0]) % 32));
                        Console.WriteLine("Fill buffer with 0x" + word.ToString("X8") + ": " + Ranges(buffer));
                        break;
                    case "LOADBUFFER":
                        string file = next();
                        buffer = LoadHex(file);
                        range = null;
                        Console.WriteLine("Load buffer from " + file + ": " + Ranges(buffer));
                        break;
                    case "BLANKCHECK":
                        if (InRange(memories[memory]).Any())
                            throw new FormatException("memory " + memory + " is not blank");
                        Console.WriteLine("Blank check " + memory + ": blank");
                        break;
                    case "PROGRAM":
                        foreach (KeyValuePair<uint, byte> b in InRange(buffer).ToList())
                            memories[memory][b.Key] = b.Value;
                        Console.WriteLine("Program " + memory + ": " + Ranges(InRange(buffer)));
                        break;
                    case "VERIFY":
                        foreach (KeyValuePair<uint, byte> b in InRange(buffer))
                        {
                            if (!memories[memory].TryGetValue(b.Key, out byte stored) || stored != b.Value)
                                throw new FormatException("verify of " + memory + " failed at 0x" + b.Key.ToString("X8"));
                        }
                        Console.WriteLine("Verify " + memory + ": " + Ranges(InRange(buffer)));
                        break;
                    case "START":
                        string reset = next().ToUpperInvariant();
                        if (reset != "RESET" && reset != "NORESET")
                            throw new FormatException("START takes RESET or NORESET");
                        Console.WriteLine("Start application at 0x" + Number(next()).ToString("X") + (reset == "RESET" ? " with reset" : ""));
                        break;
                    default:
                        throw new FormatException("unknown operation " + operation);
                }
            }
        }

        private static bool Is(string arg, string word)
        {
            return String.Equals(arg, word, StringComparison.OrdinalIgnoreCase);
        }

        private static uint Number(string text)
        {
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return UInt32.Parse(text.Substring(2), NumberStyles.HexNumber);
            return UInt32.Parse(text);
        }

        private static IEnumerable<KeyValuePair<uint, byte>> InRange(SortedDictionary<uint, byte> bytes)
        {
            return bytes.Where(b => range == null || (b.Key >= range[0] && b.Key <= range[1]));
        }

        /// <summary>
        /// The contiguous address ranges the bytes cover and the byte count
        /// </summary>
        private static string Ranges(IEnumerable<KeyValuePair<uint, byte>> bytes)
        {
            List<string> ranges = new List<string>();
            uint start = 0, last = 0;
            int count = 0;
            foreach (uint a in bytes.Select(b => b.Key))
            {
                if (count++ > 0 && a == last + 1)
                {
                    last = a;
                    continue;
                }
                if (count > 1)
                    ranges.Add("0x" + start.ToString("X8") + "-0x" + last.ToString("X8"));
                start = last = a;
            }
            if (count > 0)
                ranges.Add("0x" + start.ToString("X8") + "-0x" + last.ToString("X8"));
            return String.Join(", ", ranges) + " (" + count + " bytes)";
        }

        /// <summary>
        /// Reads an Intel HEX file: data, extended segment and linear address, start address and
        /// end-of-file records, each checked against its length and checksum.
        /// </summary>
        private static SortedDictionary<uint, byte> LoadHex(string file)
        {
            SortedDictionary<uint, byte> data = new SortedDictionary<uint, byte>();
            uint baseAddress = 0;
            string[] lines = File.ReadAllLines(file);
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n].Trim();
                string where = file + " line " + (n + 1) + ": ";
                if (line.Length < 11 || line[0] != ':' || line.Length % 2 == 0)
                    throw new FormatException(where + "not an Intel HEX record");
                byte[] record = new byte[(line.Length - 1) / 2];
                for (int k = 0; k < record.Length; k++)
                    record[k] = Byte.Parse(line.Substring(1 + 2 * k, 2), NumberStyles.HexNumber);
                if (record.Length != record[0] + 5)
                    throw new FormatException(where + "length does not match its byte count");
                if (record.Sum(b => b) % 256 != 0)
                    throw new FormatException(where + "checksum error");
                uint value = record.Length == 7 ? (uint)(record[4] << 8 | record[5]) : 0;
                switch (record[3])
                {
                    case 0:
                        for (int k = 0; k < record[0]; k++)
                            data[baseAddress + (uint)(record[1] << 8 | record[2]) + (uint)k] = record[4 + k];
                        break;
                    case 1:
                        return data;
                    case 2:
                        baseAddress = value << 4;
                        break;
                    case 4:
                        baseAddress = value << 16;
                        break;
                    case 3:
                    case 5:
                        break;
                    default:
                        throw new FormatException(where + "unknown record type " + record[3]);
                }
            }
            throw new FormatException(file + ": no end-of-file record");
        }
    }
}
