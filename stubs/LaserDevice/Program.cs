// Stand-in for the laser controller, a device that can't be had here: it is not a rebuild of the
// controller, only a plain peer that answers the program's frames so that its buttons get replies.
// It keeps its state in memory for the run and computes every answer from that state and the
// request. Licence and timed-lock codes are always refused.
//   dotnet run --project stubs/LaserDevice -- <port> <password as 16 hex digits> <alarm-records>
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace SolreZo.LaserDevice
{
    public static class Program
    {
        private static SerialPort port;
        private static byte[] password;
        private static byte[] terminalCode = new byte[8];
        private static byte[] dynamicCode = new byte[0];
        private static byte[] userModeDate;
        private static readonly byte[] serial = RandomNumberGenerator.GetBytes(9);
        // Values are kept by the id's low 16 bits, as the window matches them.
        private static readonly Dictionary<uint, uint> values = new Dictionary<uint, uint>();
        private static readonly List<byte[]> records = new List<byte[]>();
        private static bool verified;
        private static int failures;
        private static int refusals;
        private static TimeSpan clockOffset;
        private static string rise = "0";
        private static string fall = "0";

        public static void Main(string[] args)
        {
            password = Convert.FromHexString(args[1]);
            DateTime now = DateTime.Now;
            for (int i = 0; i < int.Parse(args[2]); i++)
            {
                records.Add(new byte[] { (byte)now.Month, (byte)now.Day, (byte)now.Hour, (byte)now.Minute }
                    .Concat(Word(1u << (i % 32))).ToArray());
            }

            port = new SerialPort(args[0], 9600, Parity.None, 8, StopBits.One);
            port.Open();
            Console.WriteLine("LaserDevice answering on " + args[0]);
            while (true)
            {
                int first = port.ReadByte();
                if (first == 0x7E)
                    AnswerFrame();
                else if (first == 0x1B)
                    AnswerEscape();
                else
                    AnswerLine((char)first + port.ReadTo("\r"));
            }
        }

        /// <summary>
        /// Request: 7E, address, command, length, data, sum. Reply: 7E, address, command, para,
        /// length, data, sum. A request with a wrong sum gets no reply.
        /// </summary>
        private static void AnswerFrame()
        {
            byte[] head = Read(5);
            byte[] data = Read((head[3] << 8) + head[4]);
            if (Read(1)[0] != (byte)(head.Sum(b => b) + data.Sum(b => b)))
                return;

            byte[] answer = Answer(head[2], data);
            List<byte> reply = new List<byte> { 0x7E, head[0], head[1], head[2], (byte)(verified ? 0xAA : 0x00),
                (byte)(answer.Length >> 8), (byte)answer.Length };
            reply.AddRange(answer);
            reply.Add((byte)reply.Skip(1).Sum(b => b));
            port.Write(reply.ToArray(), 0, reply.Count);
        }

        private static byte[] Answer(byte command, byte[] data)
        {
            switch (command)
            {
                case 0x31:
                    List<byte> read = new List<byte>();
                    for (int i = 0; i + 4 <= data.Length; i += 4)
                    {
                        read.AddRange(data.Skip(i).Take(4));
                        read.AddRange(Word(Value(ToWord(data, i))));
                    }
                    return read.ToArray();
                case 0x32:
                    if (!verified)
                        return new byte[] { 0x00 };
                    for (int i = 0; i + 8 <= data.Length; i += 8)
                        values[ToWord(data, i) & 0xFFFF] = ToWord(data, i + 4);
                    return new byte[] { 0x80 };
                case 0x34:
                    return Encoding.ASCII.GetBytes("LaserDevice stand-in");
                case 0x35:
                    return serial;
                case 0x36:
                    if ((data.Length == 8 && data.SequenceEqual(password))
                        || (data.Length == 2 && dynamicCode.Length == 10 && data.SequenceEqual(dynamicCode.Take(2))))
                    {
                        verified = true;
                        return new byte[] { 0xAA };
                    }
                    failures++;
                    return new byte[] { (byte)(failures >= 5 ? 0xCC : 0x00) };
                case 0x37:
                    if (verified)
                        password = data;
                    return Done(verified);
                case 0x38:
                    DateTime clock = DateTime.Now + clockOffset;
                    return new byte[] { (byte)(clock.Year - 2000), (byte)clock.Month, (byte)clock.Day,
                        (byte)clock.Hour, (byte)clock.Minute, (byte)clock.Second };
                case 0x39:
                    try
                    {
                        clockOffset = new DateTime(2000 + data[0], data[1], data[2], data[3], data[4], data[5]) - DateTime.Now;
                        return Done(true);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        return Done(false);
                    }
                case 0x3B:
                    if (verified)
                        terminalCode = data;
                    return Done(verified);
                case 0x3C:
                case 0x44:
                    refusals++;
                    return new byte[] { 0x00, (byte)refusals };
                case 0x3D:
                    return new byte[] { 0, 0, 0, (byte)refusals };
                case 0x3E:
                    bool initialise = data.SequenceEqual(password);
                    if (initialise)
                        values.Clear();
                    return Done(initialise);
                case 0x41:
                    dynamicCode = RandomNumberGenerator.GetBytes(10);
                    return dynamicCode;
                case 0x42:
                    bool first = userModeDate == null;
                    if (first)
                        userModeDate = data.Take(3).ToArray();
                    return Done(first);
                case 0x43:
                    return (userModeDate ?? new byte[3]).Append((byte)0).ToArray();
                case 0x60:
                    values[0xA2] = ToWord(data, 0);
                    values[0xA3] = ToWord(data, 4);
                    values[0xA4] = ToWord(data, 8);
                    return Done(true);
                case 0x61:
                    values[0x81] = Value(0x81) | 1;
                    return Done(true);
                case 0x62:
                    values[0x81] = Value(0x81) & ~1u;
                    return Done(true);
                case 0x69:
                    values[0x9C] = ToWord(data, 0);
                    values[0x9D] = ToWord(data, 4);
                    return Done(true);
                case 0x70:
                    values[0x9C] = 0;
                    values[0x9D] = 0;
                    return Done(true);
                case 0x71:
                    int start = (int)Math.Min(ToWord(data, 0), (uint)records.Count);
                    int count = (int)Math.Min(ToWord(data, 4), (uint)(records.Count - start));
                    return Word((uint)records.Count).Concat(Word((uint)count))
                        .Concat(records.Skip(start).Take(count).SelectMany(r => r)).ToArray();
                case 0x72:
                    records.Clear();
                    return Done(true);
                case 0x73:
                    values[0x85] = 0;
                    return Done(true);
                case 0x74:
                    values[0x85] = Value(0x85) & ~0x40u;
                    return Done(true);
                default:
                    return new byte[0];
            }
        }

        /// <summary>
        /// ESC frames have fixed lengths: ESC 'C' 5 bytes, ESC 'F' 9, the others 3.
        /// </summary>
        private static void AnswerEscape()
        {
            byte kind = Read(1)[0];
            Read(kind == 'C' ? 3 : kind == 'F' ? 7 : 1);
            if (kind == 'O')
                values[0x81] = Value(0x81) | 1;
            if (kind == 'S')
                values[0x81] = Value(0x81) & ~1u;
            port.Write((char)kind + " OK\r");
        }

        private static void AnswerLine(string line)
        {
            if (line == "RUT")
                port.Write("RUT " + rise + "\r");
            else if (line == "RDT")
                port.Write("RDT " + fall + "\r");
            else if (line.StartsWith("SUT"))
            {
                rise = line.Substring(3);
                port.Write("SUT " + rise + "\r");
            }
            else if (line.StartsWith("SDT"))
            {
                fall = line.Substring(3);
                port.Write("SDT " + fall + "\r");
            }
        }

        private static byte[] Read(int count)
        {
            byte[] buffer = new byte[count];
            for (int got = 0; got < count; )
                got += port.Read(buffer, got, count - got);
            return buffer;
        }

        private static byte[] Done(bool ok)
        {
            return new byte[] { (byte)(ok ? 0xAA : 0x00) };
        }

        private static uint Value(uint id)
        {
            return values.TryGetValue(id & 0xFFFF, out uint value) ? value : 0;
        }

        private static uint ToWord(byte[] data, int index)
        {
            return (uint)(data[index] << 24 | data[index + 1] << 16 | data[index + 2] << 8 | data[index + 3]);
        }

        private static byte[] Word(uint value)
        {
            return new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }
    }
}
