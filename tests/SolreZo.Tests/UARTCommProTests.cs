using System.IO.Ports;
using System.Threading.Tasks;
using Xunit;

namespace SolreZo.Tests
{
    public class UARTCommProTests
    {
        [Fact]
        public void MissingOrClosedPort_OpenFailsAndSendGivesZero()
        {
            UARTCommPro comm = new UARTCommPro();
            RSComStruct reply = new RSComStruct();
            string text = null;

            // A path that does not exist makes the open fail. Later sends on the unopened port
            // must give 0 rather than throw.
            Assert.False(comm.UartOpen("/tmp/no-such-serial-port", 9600));
            Assert.Equal(0, comm.UartCmdSend(0xFFFF, 0x34, new byte[1000], 0, ref reply));
            Assert.Equal(0, comm.UartCmdSendString("RUT\r", ref text, out int length));
        }

        [Fact]
        public void NoAnswer_GivesZeroAfterTheTimeOut()
        {
            using (VirtualSerialPair pair = new VirtualSerialPair())
            {
                UARTCommPro comm = new UARTCommPro();
                RSComStruct reply = new RSComStruct();
                Assert.True(comm.UartOpen(pair.PortA, 9600));

                // Nothing listens on PortB, so the send gives 0 once its time-out passes.
                Assert.Equal(0, comm.UartCmdSend(0xFFFF, 0x34, new byte[1000], 0, ref reply));
                comm.UartClose();
            }
        }

        [Fact]
        public async Task RequestFrame_IsExact_AndAWrongSumOrAnotherCommandGivesZero()
        {
            using (VirtualSerialPair pair = new VirtualSerialPair())
            using (SerialPort device = new SerialPort(pair.PortB, 9600))
            {
                UARTCommPro comm = new UARTCommPro();
                Assert.True(comm.UartOpen(pair.PortA, 9600));
                // Makes a missing request fail the test instead of hanging it.
                device.ReadTimeout = 2000;
                device.Open();

                // The last byte is the low byte of the sum after 0x7E: FF+FF+36+00+02+11+22 =
                // 0x269, giving 0x69.
                byte[] expected = { 0x7E, 0xFF, 0xFF, 0x36, 0x00, 0x02, 0x11, 0x22, 0x69 };
                // reply: 7E, address, command, para, length, data AA; the right sum would be 0x89
                byte[] wrongSum = { 0x7E, 0xFF, 0xFF, 0x36, 0xAA, 0x00, 0x01, 0xAA, 0x83 };
                // Its sum is right (0x38A gives 0x8A), so only the command mismatch can cause the
                // 0.
                byte[] otherCommand = { 0x7E, 0xFF, 0xFF, 0x37, 0xAA, 0x00, 0x01, 0xAA, 0x8A };
                foreach (byte[] answer in new[] { wrongSum, otherCommand })
                {
                    RSComStruct reply = new RSComStruct();
                    // Runs off this thread because the send blocks for the reply that the loop
                    // below writes.
                    Task<int> sent = Task.Run(() => comm.UartCmdSend(0xFFFF, 0x36, new byte[] { 0x11, 0x22 }, 2, ref reply));
                    byte[] request = new byte[expected.Length];
                    // Read can return fewer bytes than asked, so it loops until the whole frame is
                    // in.
                    for (int got = 0; got < request.Length; )
                        got += device.Read(request, got, request.Length - got);
                    device.Write(answer, 0, answer.Length);

                    Assert.Equal(expected, request);
                    Assert.Equal(0, await sent);
                }
                comm.UartClose();
            }
        }
    }
}
