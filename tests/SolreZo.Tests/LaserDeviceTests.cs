using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace SolreZo.Tests
{
    /// <summary>
    /// The program's serial class against the laser stand-in, which each test starts on the far
    /// end of its own socat pair.
    /// </summary>
    public sealed class LaserDeviceTests : IDisposable
    {
        private const string Password = "1122334455667788";
        private readonly VirtualSerialPair pair = new VirtualSerialPair();
        private readonly Process device;
        private readonly UARTCommPro comm = new UARTCommPro();

        public LaserDeviceTests()
        {
            string program = Path.Combine(AppContext.BaseDirectory, "LaserDevice.dll");
            device = Process.Start(new ProcessStartInfo("dotnet", $"{program} {pair.PortB} {Password} 3")
            {
                RedirectStandardOutput = true
            });
            // Blocks until the device prints its first line, so the port is not opened before it
            // is ready.
            device.StandardOutput.ReadLine();
            Assert.True(comm.UartOpen(pair.PortA, 9600));
        }

        public void Dispose()
        {
            comm.UartClose();
            // Stopped before the pair is disposed, since both port ends disappear once socat
            // exits.
            device.Kill();
            device.WaitForExit();
            pair.Dispose();
        }

        [Fact]
        public void VerifiedWrite_IsReadBack()
        {
            RSComStruct reply = new RSComStruct();
            byte[] record = { 0x04, 0x20, 0x00, 0x9C, 0x00, 0x00, 0x12, 0x34 };

            // The sixteen hex digits of the password go out as their eight raw bytes.
            Assert.True(comm.UartCmdSend(0xFFFF, 0x36, Convert.FromHexString(Password), 8, ref reply) > 0);
            Assert.True(comm.UartCmdSend(0xFFFF, 0x32, record, 8, ref reply) > 0);
            Assert.True(comm.UartCmdSend(0xFFFF, 0x31, record, 4, ref reply) > 0);

            // Only the first eight bytes are compared because the reply buffer can be longer than
            // the record.
            Assert.Equal(0xAA, reply.Para);
            Assert.Equal(8, reply.RecLength);
            Assert.Equal(record, reply.RecDada[..8]);
        }

        [Fact]
        public void RiseTime_SetThenRead()
        {
            string text = null;

            // Text commands must end in a carriage return.
            Assert.True(comm.UartCmdSendString("SUT150\r", ref text, out int length) > 0);
            Assert.True(comm.UartCmdSendString("RUT\r", ref text, out length) > 0);

            Assert.Equal("RUT 150", text);
        }
    }
}
