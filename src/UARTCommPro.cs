using System;
using System.IO.Ports;
using System.Text;

namespace SolreZo
{
    /// <summary>
    /// 通信结构体：一帧应答的参数、数据长度和数据
    /// </summary>
    public struct RSComStruct
    {
        public byte Para;
        public int RecLength;
        public byte[] RecDada;
    }

    /// <summary>
    /// 控制器串口通信类. A request frame is 7E, address hi, address lo, command, length hi,
    /// length lo, data, sum; a reply frame is 7E, address hi, address lo, command, para, length hi,
    /// length lo, data, sum. The sum is the low byte of the sum of every byte between the 7E and
    /// the sum. Text commands are sent as they are and answered with a line ending in CR.
    /// </summary>
    public class UARTCommPro
    {
        // SerialPort defaults to 8 data bits, no parity and one stop bit.
        private SerialPort port = new SerialPort();

        /// <summary>
        /// Opens the port with a 1000 ms read time-out; false when it can't be opened.
        /// </summary>
        public bool UartOpen(string portName, int baudRate)
        {
            try
            {
                port.PortName = portName;
                port.BaudRate = baudRate;
                port.ReadTimeout = 1000;
                port.Open();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void UartClose()
        {
            if (port.IsOpen)
                port.Close();
        }

        /// <summary>
        /// Sends one command frame and waits for the reply to the same command. Returns the reply
        /// frame's byte count, or 0 on a time-out, a wrong sum, another command or a closed port.
        /// </summary>
        public int UartCmdSend(ushort address, byte command, byte[] data, int length, ref RSComStruct reply)
        {
            byte[] frame = new byte[length + 7];
            frame[0] = 0x7E;
            frame[1] = (byte)(address >> 8);
            frame[2] = (byte)address;
            frame[3] = command;
            frame[4] = (byte)(length >> 8);
            frame[5] = (byte)length;
            Array.Copy(data, 0, frame, 6, length);
            frame[length + 6] = CheckSum(frame, 1, length + 6);

            try
            {
                port.DiscardInBuffer();
                port.Write(frame, 0, frame.Length);

                byte[] head = new byte[7];
                ReadBytes(head, head.Length);
                int recLength = (head[5] << 8) + head[6];
                byte[] body = new byte[recLength + 1];
                ReadBytes(body, body.Length);

                byte sum = (byte)(CheckSum(head, 1, head.Length) + CheckSum(body, 0, recLength));
                if (head[0] != 0x7E || head[3] != command || body[recLength] != sum)
                    return 0;

                reply.Para = head[4];
                reply.RecLength = recLength;
                reply.RecDada = new byte[Math.Max(1000, recLength)];
                Array.Copy(body, reply.RecDada, recLength);
                return head.Length + body.Length;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Sends the bytes as they are and reads the reply up to a CR. Returns the reply's length
        /// without the CR, 0 on a time-out or a closed port.
        /// </summary>
        public int UartCmdSend(byte[] data, int length, ref string reply, out int replyLength)
        {
            replyLength = 0;
            try
            {
                port.DiscardInBuffer();
                port.Write(data, 0, length);
                reply = port.ReadTo("\r");
                replyLength = reply.Length;
            }
            catch (Exception)
            {
            }
            return replyLength;
        }

        public int UartCmdSendString(string command, ref string reply, out int replyLength)
        {
            byte[] data = Encoding.ASCII.GetBytes(command);
            return UartCmdSend(data, data.Length, ref reply, out replyLength);
        }

        /// <summary>
        /// Low byte of the sum of buffer[start] to buffer[end - 1].
        /// </summary>
        private static byte CheckSum(byte[] buffer, int start, int end)
        {
            int sum = 0;
            for (int i = start; i < end; i++)
                sum += buffer[i];
            return (byte)sum;
        }

        private void ReadBytes(byte[] buffer, int count)
        {
            int got = 0;
            while (got < count)
                got += port.Read(buffer, got, count - got);
        }
    }
}
