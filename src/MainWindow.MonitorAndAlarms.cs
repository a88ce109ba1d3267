/*
 * Handlers on the main window that send commands to the device and show its replies. Most calls
 * use UartCmdSend(0xFFFF, code, payload, length, ref myRSComStruct) and then read the reply from
 * myRSComStruct (RecDada, RecLength, Para) straight away, before any other send. A few handlers
 * send raw ESC-prefixed frames through the byte-array and string overloads instead. Every 32-bit
 * field is written and read most-significant byte first, by reversing the bytes BitConverter
 * gives. Each handler takes a positive return as a reply and otherwise shows a timeout message, in
 * English when LanguageFlag is 1 and in Chinese otherwise. Alarm history is read in pages of up to
 * 30 records, with a progress bar.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.ComponentModel;
using Util.Controls;
using System.Threading;
using Microsoft.Win32;              //用于查询
using System.Runtime.InteropServices;

namespace SolreZo
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Reads eight values in one 0x31 request and writes each one to its label. The reply is a
        /// run of 8-byte pairs: a 4-byte echoed address followed by a 4-byte float, both
        /// big-endian.
        /// </summary>
        private void button23_Click(object sender, RoutedEventArgs e)
        {


            // These are the eight addresses read in one 0x31 request. The reply is matched back by
            // the low 16 bits of each echoed address, so 0x06200090 is handled as case 0x90 below.
            uint[] addrar = {
                                0x06200090,
                                0x06200091,
                                0x06200092,
                                0x06200093,
                                0x06200094,
                                0x06200095,
                                0x06200096,
                                0x06200097,
                                
                            };

            try
            {

                byte[] send = new byte[1000];
                Int32 Rec_length;


                Int32 address_index = 0;
                float pram = 0;
                uint highaddress = 0;
                // highaddress starts at zero, so the shift and the addition at the loop leave
                // every address as listed.
                highaddress <<= 16;
                uint addres = 1;

                byte[] paratemp = new byte[4];

                // Builds a 32-byte payload of eight big-endian addresses. address_index ends at 32
                // and is passed as the payload length.
                foreach (uint addr in addrar)
                {
                    addres = addr + highaddress;

                    paratemp = BitConverter.GetBytes(addres);
                    // Each address goes out most-significant byte first, so the request is
                    // big-endian whatever the host order is. For example 0x06200090 is sent as 06
                    // 20 00 90.
                    send[address_index++] = paratemp[3];
                    send[address_index++] = paratemp[2];
                    send[address_index++] = paratemp[1];
                    send[address_index++] = paratemp[0];
                }

                // Command 0x31 carries the address list. A return of zero or less is taken as no
                // reply.
                Rec_length = myUARTCommPro.UartCmdSend(0xFFFF, 0x31, send, address_index, ref myRSComStruct);

                if (Rec_length > 0)
                {
                    // RecLength is divided by 4 and then by 2 to count the 8-byte address/value
                    // pairs. For example, RecLength 64 gives 8 pairs.
                    Rec_length = myRSComStruct.RecLength / 4 / 2;
                    uint OperatAddres = 0;
                    address_index = 0;
                    for (int i = 0; i < Rec_length; i++)
                    {
                        //取出操作地址
                        paratemp[3] = myRSComStruct.RecDada[8 * i + 0];
                        paratemp[2] = myRSComStruct.RecDada[8 * i + 1];
                        paratemp[1] = myRSComStruct.RecDada[8 * i + 2];
                        paratemp[0] = myRSComStruct.RecDada[8 * i + 3];

                        // The wire bytes are stored in reverse, so BitConverter reads the
                        // big-endian word correctly on a little-endian host.
                        OperatAddres = BitConverter.ToUInt32(paratemp, 0);

                        OperatAddres &= (0xffff);

                        // The value bytes are reversed in the same way before they are read as an
                        // IEEE single-precision float.
                        paratemp[3] = myRSComStruct.RecDada[8 * i + 4];
                        paratemp[2] = myRSComStruct.RecDada[8 * i + 5];
                        paratemp[1] = myRSComStruct.RecDada[8 * i + 6];
                        paratemp[0] = myRSComStruct.RecDada[8 * i + 7];

                        // An address that matches no case falls through the switch and is ignored.
                        switch (OperatAddres)
                        {
                            case 0x90:
                                pram = BitConverter.ToSingle(paratemp, 0);
                                // The first four readings are shown with one decimal place. The
                                // laser voltages and powers below are shown with three.
                                label41.Content = pram.ToString("F1");
                                break;
                            case 0x91:
                                pram = BitConverter.ToSingle(paratemp, 0);
                                label42.Content = pram.ToString("F1");
                                break;
                            case 0x92:
                                pram = BitConverter.ToSingle(paratemp, 0);
                                label43.Content = pram.ToString("F1");
                                break;
                            case 0x93:
                                pram = BitConverter.ToSingle(paratemp, 0);
                                label44.Content = pram.ToString("F1");
                                break;
                            case (0x94):
                                //laser voltage1
                                pram = BitConverter.ToSingle(paratemp, 0);
                                label_LaserV1.Content = pram.ToString("F3");
                                break;
                            case (0x95):
                                //laser voltage2
                                pram = BitConverter.ToSingle(paratemp, 0);
                                label_LaserV2.Content = pram.ToString("F3");
                                break;
                            case (0x96):
                                //laser power1
                                pram = BitConverter.ToSingle(paratemp, 0);
                                label_Power1.Content = pram.ToString("F3");
                                break;
                            case (0x97):
                                //laser power2
                                pram = BitConverter.ToSingle(paratemp, 0);
                                label_Power2.Content = pram.ToString("F3");
                                break;
                        }

                    }
                    // The success message is shown once after the loop, however many pairs the
                    // reply held.
                    if (1 == LanguageFlag)
                        MessageBox.Show("Read Succeed");
                    else
                        MessageBox.Show("读取成功");
                }
                else
                {
                    if (1 == LanguageFlag)
                        MessageBox.Show("Time Out");
                    else
                        MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
                    return;
                }

            }
            catch (Exception ex)
            {
                // An exception from building, sending or decoding is shown in full in a message
                // box.
                MessageBox.Show(ex.ToString());
            }

        }

        /// <summary>
        /// Sends 0x61 and then 0x62, neither with a payload. A modal message box sits between the
        /// two commands.
        /// </summary>
        private void button26_Click(object sender, RoutedEventArgs e)
        {
            byte[] send = new byte[1000];
            Int32 Rec_length;

            // A payload length of zero means only the command code goes out.
            Rec_length = myUARTCommPro.UartCmdSend(0xFFFF, 0x61, send, 0, ref myRSComStruct);

            if (Rec_length > 0)
            {
            }
            else
            {
                if (1 == LanguageFlag)
                    MessageBox.Show("Time Out");
                else
                    MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
                return;
            }

            // MessageBox.Show blocks until the user closes it, so 0x62 is not sent until the
            // dialog is dismissed.
            if (1 == LanguageFlag)
                MessageBox.Show("Emission is ON……");
            else
                MessageBox.Show("出光中……");
            // When 0x62 gets no reply, it is sent exactly once more, and the result of that retry
            // is not checked.
            Rec_length = myUARTCommPro.UartCmdSend(0xFFFF, 0x62, send, 0, ref myRSComStruct);

            if (Rec_length > 0)
            {
            }
            else
            {
                Rec_length = myUARTCommPro.UartCmdSend(0xFFFF, 0x62, send, 0, ref myRSComStruct);
            }
            return;
        }

        /// <summary>
        /// Sends a raw five-byte frame built from the bit-width selection in comboBox2. Any reply
        /// is reported as success.
        /// </summary>
        private void button27_Click(object sender, RoutedEventArgs e)
        {
            byte[] send = new byte[1000];
            string Rec = null;
            Int32 Rec_length;
            Int32 index = 0;

            // The frame is ESC (27), 'C', 'P', the bit-width index and CR (13), so index ends at
            // 5.
            send[index++] = 27;
            send[index++] = (byte)'C';
            send[index++] = (byte)'P';
            // When no item is selected, SelectedIndex is -1, and the unchecked cast sends it as
            // 0xFF.
            send[index++] = (byte)comboBox2.SelectedIndex;   //8or16_Bits
            send[index++] = 13;

            //发送
            Rec_length = myUARTCommPro.UartCmdSend(send, index, ref Rec, out Rec_length);
            //判断正确性
            if (Rec_length > 0)
            {
                // Rec_length is both the out argument and the return value of the call. The
                // assignment runs after the call, so the return value is what this check sees.
                if (1 == LanguageFlag)
                    MessageBox.Show("Setup succeed");
                else
                    MessageBox.Show("设置成功");
            }
            else
            {
                if (1 == LanguageFlag)
                    MessageBox.Show("Time Out");
                else
                    MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
            }
        }

        /// <summary>
        /// Checks the frequency typed in textBox5 and sends it in a nine-byte raw frame, together
        /// with the unit and bit-width selections.
        /// </summary>
        private void button28_Click(object sender, RoutedEventArgs e)
        {
            byte[] send = new byte[1000];
            string Rec = null;
            Int32 Rec_length;
            Int32 index = 0;

            // The frame is ESC, 'F', frequency high byte, frequency low byte, 0x44, unit index,
            // 'P', bit-width index and CR.
            send[index++] = 27;
            send[index++] = (byte)'F';

            float tmp = 0f;
            // float.TryParse uses the current culture. Unparsable or negative input shows a
            // message, and nothing is sent.
            if (!float.TryParse(textBox5.Text, out tmp) || tmp < 0)
            {
                if (1 == LanguageFlag)
                    MessageBox.Show("The input data format is incorrect");
                else
                    MessageBox.Show("输入数据格式不正确");
            }
            else
            {
                // The frame has two bytes for the frequency, so 65535 is the most it can carry.
                if (tmp > 65535)
                {
                    if (1 == LanguageFlag)
                        MessageBox.Show("The setting frequency can not excess 65535!");
                    else
                        MessageBox.Show("频率设定值不能大于65535！");
                    return;
                }
                else
                {
                    byte[] frodata = new byte[4];
                    // The cast truncates toward zero; a negative input was refused above.
                    uint frq = (uint)tmp;

                    // Only bytes 0 and 1 of the four are used. The check against 65535 above keeps
                    // the upper two bytes at zero.
                    frodata = BitConverter.GetBytes(frq);


                    // The frequency is sent as 16 bits, high byte first. For example 1000 (0x03E8)
                    // goes out as 03 E8.
                    send[index++] = frodata[1];
                    send[index++] = frodata[0];
                    // The constant 0x44 always follows the two frequency bytes.
                    send[index++] = 0x44;   //freq value  hex          
                    // The unit is sent as its combo-box index, so reordering the items in
                    // comboBox1 changes the byte that is sent.
                    send[index++] = (byte)comboBox1.SelectedIndex;   //freq_Unit
                    send[index++] = (byte)'P';
                    send[index++] = (byte)comboBox2.SelectedIndex;   //8or16_Bits
                    send[index++] = 13;
                    //发送
                    Rec_length = myUARTCommPro.UartCmdSend(send, index, ref Rec, out Rec_length);
                    //判断正确性
                    if (Rec_length > 0)
                    {
                        if (1 == LanguageFlag)
                            MessageBox.Show("Setup succeed");
                        else
                            MessageBox.Show("设置成功");
                    }
                    else
                    {
                        if (1 == LanguageFlag)
                            MessageBox.Show("Time Out");
                        else
                            MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
                    }
                }

            }

        }
        /// <summary>
        /// Sends ESC 'O' CR, shows a modal notice, and then sends ESC 'S' CR. The second command is
        /// tried once more if it gets no reply.
        /// </summary>
        private void button29_Click(object sender, RoutedEventArgs e)
        {
            string Rec = null;
            Int32 Rec_length;

            // The C# \x escape takes up to four hex digits. "\x1bO\r" is still ESC, 'O', CR only
            // because 'O' is not a hex digit. A following letter from A to F would be taken into
            // the escape.
            Rec_length = myUARTCommPro.UartCmdSendString("\x1bO\r", ref Rec, out Rec_length);

            if (Rec_length > 0)
            {
            }
            else
            {
                if (1 == LanguageFlag)
                    MessageBox.Show("Time Out");
                else
                    MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
                return;
            }

            // The ESC 'S' command below waits until this modal box is closed.
            if (1 == LanguageFlag)
                MessageBox.Show("Emission is ON……");
            else
                MessageBox.Show("出光中……");

            // "\x1b" + "S\r" and "\x1bS\r" are the same three characters, ESC, 'S' and CR. The
            // retry result is not checked.
            Rec_length = myUARTCommPro.UartCmdSendString("\x1b" + "S\r", ref Rec, out Rec_length);

            if (Rec_length > 0)
            {
            }
            else
            {
                Rec_length = myUARTCommPro.UartCmdSendString("\x1bS\r", ref Rec, out Rec_length);
            }
            return;
        }
        /// <summary>
        /// Sends ESC 'S' CR once, and once more if there is no reply. No message is shown either
        /// way.
        /// </summary>
        private void button30_Click(object sender, RoutedEventArgs e)
        {
            string Rec = null;
            Int32 Rec_length;

            Rec_length = myUARTCommPro.UartCmdSendString("\x1b" + "S\r", ref Rec, out Rec_length);

            if (Rec_length > 0)
            {
            }
            else
            {
                Rec_length = myUARTCommPro.UartCmdSendString("\x1bS\r", ref Rec, out Rec_length);
            }
            return;
        }
        /// <summary>
        /// Matches DependencyObject.SetValue(DependencyProperty, object), so progressBar1.SetValue
        /// can be passed to Dispatcher.Invoke.
        /// </summary>
        delegate void UpdateProgressBarDelegate(DependencyProperty dp, object value);
        /// <summary>
        /// Reads the alarm history with command 0x71 in pages and appends each 8-byte record,
        /// formatted by DispRecord, to textBox22. Each request is a big-endian start index followed
        /// by a big-endian count. Each reply starts with the total record count (num) and the
        /// number of records in that reply (val), followed by val records of 8 bytes each.
        /// </summary>
        private void button_ReadAlarmRecord_Click(object sender, RoutedEventArgs e)
        {
            //定义委托
            UpdateProgressBarDelegate updatePbDelegate = new UpdateProgressBarDelegate(progressBar1.SetValue);

            //禁用按键，防止多线程重入
            button_ReadAlarmRecord.IsEnabled = false;
            // Both buttons stay disabled for the whole read. Every exit path below enables them
            // again, and any new return must do the same.
            button31.IsEnabled = false;
            //===========比特指令发送功能============
            byte[] send = new byte[1000];
            Int32 Rec_length;

            // The first request asks for one record starting at index 0. This finds out the total
            // count before the paged reads begin.
            uint starAddress = 0;
            uint num = 0;
            uint cmpNum;
            byte[] paratemp = new byte[4];

            int index = 0;

            paratemp = BitConverter.GetBytes(starAddress);
            send[index++] = paratemp[3];
            send[index++] = paratemp[2];
            send[index++] = paratemp[1];
            send[index++] = paratemp[0];

            starAddress = 1;
            paratemp = BitConverter.GetBytes(starAddress);
            send[index++] = paratemp[3];
            send[index++] = paratemp[2];
            send[index++] = paratemp[1];
            send[index++] = paratemp[0];

            // The payload is eight bytes: start 0, then count 1.
            Rec_length = myUARTCommPro.UartCmdSend(0xFFFF, 0x71, send, index, ref myRSComStruct);

            if (Rec_length > 0)
            {
            }
            else
            {
                if (1 == LanguageFlag)
                    MessageBox.Show("Time Out");
                else
                    MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");

                button_ReadAlarmRecord.IsEnabled = true;
                button31.IsEnabled = true;
                return;
            }

            // The total and the page count are read from the first eight reply bytes. The records
            // begin at offset 8.
            index = 0;
            paratemp[3] = myRSComStruct.RecDada[index++];
            paratemp[2] = myRSComStruct.RecDada[index++];
            paratemp[1] = myRSComStruct.RecDada[index++];
            paratemp[0] = myRSComStruct.RecDada[index++];

            // num is the total number of records the device reports, and it sets the progress bar
            // maximum.
            num = BitConverter.ToUInt32(paratemp, 0);

            paratemp[3] = myRSComStruct.RecDada[index++];
            paratemp[2] = myRSComStruct.RecDada[index++];
            paratemp[1] = myRSComStruct.RecDada[index++];
            paratemp[0] = myRSComStruct.RecDada[index++];

            uint val = BitConverter.ToUInt32(paratemp, 0);
            // cmpNum counts the records received so far and is also the start index of the next
            // request.
            cmpNum = val;

            // If the first reply holds no record, the history is taken to be empty, and the text
            // box is cleared with a notice.
            if (val == 0)
            {
                textBox22.Text = "";
                if (1 == LanguageFlag)
                    MessageBox.Show("NO alarm record");
                else
                    MessageBox.Show("无故障记录");
                button_ReadAlarmRecord.IsEnabled = true;
                button31.IsEnabled = true;
            }
            else
            {
                //设置最大值
                progressBar1.Maximum = num;
                // Old text is cleared before any record is appended.
                textBox22.Text = "";
                for (uint i = 0; i < val; i++)
                {
                    byte[] initArr = new byte[8];
                    // Each record is copied out of RecDada at a running offset that steps by 8.
                    // For example, records sit at offsets 8, 16 and so on.
                    Array.Copy(myRSComStruct.RecDada, index, initArr, 0, 8);
                    index += 8;
                    textBox22.Text += DispRecord(initArr);
                    // Invoking at Background priority from the UI thread lets the dispatcher
                    // handle higher-priority work such as rendering first. This lets the bar
                    // repaint while this loop keeps the UI thread busy.
                    this.Dispatcher.Invoke(updatePbDelegate, System.Windows.Threading.DispatcherPriority.Background, new object[] { ProgressBar.ValueProperty, Convert.ToDouble(cmpNum) });
                }
                //说明还有数据
                while ((num - cmpNum) != 0)
                {
                    // Pages are fetched until cmpNum reaches num. For example, with num 75 and one
                    // record already received, the requests are start 1 count 30, start 31 count
                    // 30, and start 61 count 14. cmpNum then goes 31, 61 and 75.
                    index = 0;
                    //取出存储序号再次传递
                    paratemp = BitConverter.GetBytes(cmpNum);
                    send[index++] = paratemp[3];
                    send[index++] = paratemp[2];
                    send[index++] = paratemp[1];
                    send[index++] = paratemp[0];

                    // Each page holds at most 30 records. GetBytes(30) uses the int overload,
                    // which still gives four bytes in the same order.
                    if ((num - cmpNum) > 30)
                        paratemp = BitConverter.GetBytes(30);
                    else
                        paratemp = BitConverter.GetBytes(num - cmpNum);



                    send[index++] = paratemp[3];
                    send[index++] = paratemp[2];
                    send[index++] = paratemp[1];
                    send[index++] = paratemp[0];

                    // The start and count are sent in the same eight-byte layout as the first
                    // request.
                    Rec_length = myUARTCommPro.UartCmdSend(0xFFFF, 0x71, send, index, ref myRSComStruct);

                    if (Rec_length > 0)
                    {
                    }
                    else
                    {
                        if (1 == LanguageFlag)
                            MessageBox.Show("Time Out");
                        else
                            MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");

                        button_ReadAlarmRecord.IsEnabled = true;
                        button31.IsEnabled = true;
                        return;
                    }

                    index = 0;
                    paratemp[3] = myRSComStruct.RecDada[index++];
                    paratemp[2] = myRSComStruct.RecDada[index++];
                    paratemp[1] = myRSComStruct.RecDada[index++];
                    paratemp[0] = myRSComStruct.RecDada[index++];

                    // num is read again from each reply, so a change in the device's total during
                    // the read changes the loop end.
                    num = BitConverter.ToUInt32(paratemp, 0);

                    paratemp[3] = myRSComStruct.RecDada[index++];
                    paratemp[2] = myRSComStruct.RecDada[index++];
                    paratemp[1] = myRSComStruct.RecDada[index++];
                    paratemp[0] = myRSComStruct.RecDada[index++];

                    val = BitConverter.ToUInt32(paratemp, 0);

                    for (uint i = 0; i < val; i++)
                    {
                        byte[] initArr = new byte[8];
                        Array.Copy(myRSComStruct.RecDada, index, initArr, 0, 8);
                        index += 8;
                        textBox22.Text += DispRecord(initArr);
                        // The bar shows the absolute record number, which is the page start plus
                        // the position within the page.
                        this.Dispatcher.Invoke(updatePbDelegate, System.Windows.Threading.DispatcherPriority.Background, new object[] { ProgressBar.ValueProperty, Convert.ToDouble(i + 1 + cmpNum) });
                    }

                    // cmpNum moves forward by the number of records actually returned, not by the
                    // number requested.
                    cmpNum += val;
                }
                //允许按键使能
                button_ReadAlarmRecord.IsEnabled = true;
                button31.IsEnabled = true;
            }
        }
        /// <summary>
        /// Formats one 8-byte record as a line of text. Bytes 0 to 3 are printed as "b0-b1 b2:b3".
        /// Bytes 4 to 7 form a big-endian 32-bit mask, and the name of each matching bit is
        /// appended.
        /// </summary>
        private string DispRecord(byte[] RecordPtr)
        {
            string DispStr = null;
            uint val = 0;
            // The table has 35 entries, but the loop below only reads indexes 0 to 31.
            string[] AlarmBit = new string[35]
            {"InterLock Alarm",
             "ACDC1 Alarm",
             "ACDC2 Alarm",
             "CurrentDriver Alarm",
             "LaserOut1 Alarm",
             "Laser Power1 Alarm",
             "Fiber Alarm",
             "Laser Power2 Alarm",
             "T1 Alarm",
             "T2 Alarm",
             "T3 Alarm",
             "T4 Alarm",
             "FFU1 Alarm",
             "FFU2 Alarm",
             
             "FFU3 Alarm",
             "FFU4 Alarm",
             
             "MCU Voltage Alarm",
             "System Timer Alarm",
             "LaserOn Key Alarm",
             "FFU5 Alarm",
             "Humidity Alarm",
             "ColdWater Flow low Alarm",
             "OutFiber Interlock Alarm",
             "SalveErr Alarm",
             "LaserInside Com Time out",
             "ObveviaFreeUseOnTime",
             "FFU4 Alarm",
             "FFU4 Alarm",
             "FFU4 Alarm",
             "FFU4 Alarm",
             "FFU4 Alarm",
             "FFU4 Alarm",
             "FFU4 Alarm",
             "FFU4 Alarm",
             "FFU4 Alarm"
            };
            // The mask is built by shifting in bytes 4 to 7, most significant byte first. For
            // example, 00 00 01 05 gives 0x105.
            val = RecordPtr[4];
            val <<= 8; val += RecordPtr[5];
            val <<= 8; val += RecordPtr[6];
            val <<= 8; val += RecordPtr[7];

            // DispStr starts as null, and concatenating null with a string gives that string.
            // Record bytes 3, 15, 14, 30 print as "AlarmTime:3-15 14:30  :   ".
            DispStr += "AlarmTime:";
            DispStr += RecordPtr[0].ToString() + "-";
            DispStr += RecordPtr[1].ToString() + " ";
            DispStr += RecordPtr[2].ToString() + ":";
            DispStr += RecordPtr[3].ToString() + "  :   ";

            // For each of the 32 bit positions where GetbitValue(val, i) is true, AlarmBit[i] is
            // appended with two spaces after it.
            for (int i = 0; i < 32; i++)
            {
                if (GetbitValue(val, i))
                {
                    DispStr += AlarmBit[i] + "  ";
                }
            }
            // Each record ends with ".\r\n", so records appended in a row each get their own line.
            DispStr += ".\r\n";
            return DispStr;
        }
        /// <summary>
        /// Sends 0x72 without a payload. On any reply it clears the displayed alarm text and
        /// reports success.
        /// </summary>
        private void button31_Click(object sender, RoutedEventArgs e)
        {
            //===========比特指令发送功能============
            byte[] send = new byte[1000];
            Int32 Rec_length;

            Rec_length = myUARTCommPro.UartCmdSend(0xFFFF, 0x72, send, 0, ref myRSComStruct);

            if (Rec_length > 0)
            {
                // The reply content is not checked, so any reply clears textBox22.
                textBox22.Text = "";
                if (1 == LanguageFlag)
                    MessageBox.Show("Clear succeed");
                else
                    MessageBox.Show("清除成功");
            }
            else
            {
                if (1 == LanguageFlag)
                    MessageBox.Show("Time Out");
                else
                    MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
            }
        }

        /// <summary>
        /// UartClose is called only while button3 is enabled. In every other state the window
        /// closes without that call.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (button3.IsEnabled)
            {
                myUARTCommPro.UartClose();
            }
        }

        /// <summary>
        /// Sends 0x73 without a payload. On any reply it clears textBox22 and reports success.
        /// </summary>
        private void buttonErrRST_Click(object sender, RoutedEventArgs e)
        {
            //===========比特指令发送功能============
            byte[] send = new byte[1000];
            Int32 Rec_length;

            Rec_length = myUARTCommPro.UartCmdSend(0xFFFF, 0x73, send, 0, ref myRSComStruct);

            if (Rec_length > 0)
            {
                textBox22.Text = "";
                if (1 == LanguageFlag)
                    MessageBox.Show("Reset succeed ");
                else
                    MessageBox.Show("复位成功");
            }
            else
            {
                if (1 == LanguageFlag)
                    MessageBox.Show("Time Out");
                else
                    MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
            }
        }

        /// <summary>
        /// Reads three addresses with command 0x31. Each 32-bit value is shown as four decimal
        /// octets, with the first wire byte in the first box.
        /// </summary>
        private void IPGET_Click(object sender, RoutedEventArgs e)
        {
            uint[] addrar = {
                                0x04200010,   //IP address
                                0x04200011,   //IP Mask
                                0x04200012      //IP GetWay
                            };

            try
            {
                byte[] send = new byte[1000];
                Int32 Rec_length;

                Int32 address_index = 0;
                uint addres = 1;
                uint highaddress = 0;
                highaddress <<= 16;
                byte[] paratemp = new byte[4];

                foreach (uint addr in addrar)
                {
                    addres = addr;
                    // highaddress is zero, so this addition leaves addres as listed.
                    if (addres == 0x0200010) addres += highaddress;
                    paratemp = BitConverter.GetBytes(addres);
                    send[address_index++] = paratemp[3];
                    send[address_index++] = paratemp[2];
                    send[address_index++] = paratemp[1];
                    send[address_index++] = paratemp[0];
                }

                // The payload is three big-endian addresses, 12 bytes in all.
                Rec_length = myUARTCommPro.UartCmdSend(0xFFFF, 0x31, send, address_index, ref myRSComStruct);

                if (Rec_length > 0)
                {
                    // The reply is decoded the same way as in button23_Click: 8-byte pairs keyed
                    // by the low 16 bits of the echoed address.
                    Rec_length = myRSComStruct.RecLength / 4 / 2;
                    uint OperatAddres = 0;

                    for (int i = 0; i < Rec_length; i++)
                    {
                        //取出操作地址
                        paratemp[3] = myRSComStruct.RecDada[8 * i + 0];
                        paratemp[2] = myRSComStruct.RecDada[8 * i + 1];
                        paratemp[1] = myRSComStruct.RecDada[8 * i + 2];
                        paratemp[0] = myRSComStruct.RecDada[8 * i + 3];


                        OperatAddres = BitConverter.ToUInt32(paratemp, 0);
                        OperatAddres &= (0xffff);

                        paratemp[3] = myRSComStruct.RecDada[8 * i + 4];
                        paratemp[2] = myRSComStruct.RecDada[8 * i + 5];
                        paratemp[1] = myRSComStruct.RecDada[8 * i + 6];
                        paratemp[0] = myRSComStruct.RecDada[8 * i + 7];
                        switch (OperatAddres)
                        {
                            // paratemp[3] holds the first value byte received. For example, a
                            // value sent as C0 A8 01 0A fills the boxes with 192, 168, 1 and 10.
                            case (0x10):
                                textBoxaddress1.Text = paratemp[3].ToString();
                                textBoxaddress2.Text = paratemp[2].ToString();
                                textBoxaddress3.Text = paratemp[1].ToString();
                                textBoxaddress4.Text = paratemp[0].ToString();
                                break;
                            case (0x11):
                                textBoxmask1.Text = paratemp[3].ToString();
                                textBoxmask2.Text = paratemp[2].ToString();
                                textBoxmask3.Text = paratemp[1].ToString();
                                textBoxmask4.Text = paratemp[0].ToString();
                                break;
                            case (0x12):
                                textBoxgateway1.Text = paratemp[3].ToString();
                                textBoxgateway2.Text = paratemp[2].ToString();
                                textBoxgateway3.Text = paratemp[1].ToString();
                                textBoxgateway4.Text = paratemp[0].ToString();
                                break;
                        }

                    }
                    if (1 == LanguageFlag)
                        MessageBox.Show("Read succeed");
                    else
                        MessageBox.Show("读取成功");
                }
                else
                {
                    if (1 == LanguageFlag)
                        MessageBox.Show("Time Out");
                    else
                        MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
                    return;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Writes three address/value pairs with command 0x32, in a 24-byte payload. Each value is
        /// packed from four octet text boxes.
        /// </summary>
        private void IPSET_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                byte[] send = new byte[1000];
                int index = 0;
                uint value = 1;
                uint tmp = 0;

                byte[] paratemp = new byte[4];
                // Each pair is sent as a 4-byte big-endian address followed by a 4-byte big-endian
                // value.
                value = 0x04200010;
                paratemp = BitConverter.GetBytes(value);
                send[index++] = paratemp[3];
                send[index++] = paratemp[2];
                send[index++] = paratemp[1];
                send[index++] = paratemp[0];
                value = 0;
                try
                {
                    // Each octet is parsed as one byte. Convert.ToByte throws on empty text, a
                    // negative value or one above 255, which the catch below reports.
                    tmp = Convert.ToByte(textBoxaddress1.Text);

                    // The octets are shifted in first to last. For example, 192, 168, 1, 10 gives
                    // 0xC0A8010A, which is sent as C0 A8 01 0A.
                    value = tmp;
                    tmp = Convert.ToByte(textBoxaddress2.Text);
                    value <<= 8; value += tmp;
                    tmp = Convert.ToByte(textBoxaddress3.Text);
                    value <<= 8; value += tmp;
                    tmp = Convert.ToByte(textBoxaddress4.Text);
                    value <<= 8; value += tmp;
                }
                catch (Exception ex)
                {
                    if (1 == LanguageFlag)
                        MessageBox.Show("The input data format is incorrect\r\n" + ex.ToString());
                    else
                        MessageBox.Show("输入数据格式不正确\r\n" + ex.ToString());
                    return;
                }
                // The first failed octet parse returns before anything is sent, so a partly filled
                // frame never goes out.
                paratemp = BitConverter.GetBytes(value);
                send[index++] = paratemp[3];
                send[index++] = paratemp[2];
                send[index++] = paratemp[1];
                send[index++] = paratemp[0];

                value = 0x04200011;
                paratemp = BitConverter.GetBytes(value);
                send[index++] = paratemp[3];
                send[index++] = paratemp[2];
                send[index++] = paratemp[1];
                send[index++] = paratemp[0];

                value = 0;
                try
                {
                    tmp = Convert.ToByte(textBoxmask1.Text);

                    value = tmp;
                    tmp = Convert.ToByte(textBoxmask2.Text);
                    value <<= 8; value += tmp;
                    tmp = Convert.ToByte(textBoxmask3.Text);
                    value <<= 8; value += tmp;
                    tmp = Convert.ToByte(textBoxmask4.Text);
                    value <<= 8; value += tmp;
                }
                catch (Exception ex)
                {
                    if (1 == LanguageFlag)
                        MessageBox.Show("The input data format is incorrect\r\n" + ex.ToString());
                    else
                        MessageBox.Show("输入数据格式不正确\r\n" + ex.ToString());
                    return;
                }
                paratemp = BitConverter.GetBytes(value);
                send[index++] = paratemp[3];
                send[index++] = paratemp[2];
                send[index++] = paratemp[1];
                send[index++] = paratemp[0];

                value = 0x04200012;

                paratemp = BitConverter.GetBytes(value);
                send[index++] = paratemp[3];
                send[index++] = paratemp[2];
                send[index++] = paratemp[1];
                send[index++] = paratemp[0];


                value = 0;
                try
                {
                    tmp = Convert.ToByte(textBoxgateway1.Text);

                    value = tmp;
                    tmp = Convert.ToByte(textBoxgateway2.Text);
                    value <<= 8; value += tmp;
                    tmp = Convert.ToByte(textBoxgateway3.Text);
                    value <<= 8; value += tmp;
                    tmp = Convert.ToByte(textBoxgateway4.Text);
                    value <<= 8; value += tmp;
                }
                catch (Exception ex)
                {
                    if (1 == LanguageFlag)
                        MessageBox.Show("The input data format is incorrect\r\n" + ex.ToString());
                    else
                        MessageBox.Show("输入数据格式不正确\r\n" + ex.ToString());
                    return;
                }
                paratemp = BitConverter.GetBytes(value);
                send[index++] = paratemp[3];
                send[index++] = paratemp[2];
                send[index++] = paratemp[1];
                send[index++] = paratemp[0];

                // index is 24 here, three pairs of eight bytes each.
                Int32 Rec_length = myUARTCommPro.UartCmdSend(0xFFFF, 0x32, send, index, ref myRSComStruct);

                if (Rec_length > 0)
                {
                    // A reply counts as success only when Para is 0xAA. Any other value is
                    // reported as having no permission to write.
                    if (myRSComStruct.Para == 0xAA)
                        if (1 == LanguageFlag)
                            MessageBox.Show("Set Succeed");
                        else
                            MessageBox.Show("下载成功");
                    else
                        if (1 == LanguageFlag)
                            MessageBox.Show("Please check password first");
                        else
                            MessageBox.Show("没有权限，无法下载");
                }
                else
                {
                    if (1 == LanguageFlag)
                        MessageBox.Show("Time Out");
                    else
                        MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Sends 0x74 without a payload. The first reply byte decides success (0xAA) or failure.
        /// </summary>
        private void button_FiberErrRst_Click(object sender, RoutedEventArgs e)
        {
            //===========比特指令发送功能============
            byte[] send = new byte[1000];
            Int32 Rec_length;

            Rec_length = myUARTCommPro.UartCmdSend(0xFFFF, 0x74, send, 0, ref myRSComStruct);

            if (Rec_length > 0)
            {
                // A reply that is not 0xAA still shows a failure message rather than a timeout.
                if (myRSComStruct.RecDada[0] == 0xaa)
                    if (1 == LanguageFlag)
                        MessageBox.Show("Clear succeed");
                    else
                        MessageBox.Show("清除成功");
                else
                    if (1 == LanguageFlag)
                        MessageBox.Show("Clear failed");
                    else
                        MessageBox.Show("清除失败");
            }
            else
            {
                if (1 == LanguageFlag)
                    MessageBox.Show("Time Out");
                else
                    MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
            }
        }

        /// <summary>
        /// Converts textBox15 with strToHexByte2 and sends eight bytes of the result with command
        /// 0x3C. The first reply byte reports success (0xAA), and the second is shown on failure.
        /// </summary>
        private void button_LOCK_Click(object sender, RoutedEventArgs e)
        {
            byte[] send = new byte[8];

            try
            {
                // This replaces the 8-byte array made above. Any exception from the conversion or
                // the send is caught at the end of the method.
                send = strToHexByte2(textBox15.Text);

                Int32 Rec_length = myUARTCommPro.UartCmdSend(0xFFFF, 0x3c, send, 8, ref myRSComStruct);

                if (Rec_length > 0)
                {
                    // On failure, RecDada[1] is added to the message. The Chinese text shows it as
                    // a count of times.
                    if (myRSComStruct.RecDada[0] == 0xaa)
                        if (1 == LanguageFlag)
                            MessageBox.Show("Time limit setting succeed");
                        else
                            MessageBox.Show("限时设定成功");
                    else
                        if (1 == LanguageFlag)
                            MessageBox.Show("Time limit setting failed, error" + myRSComStruct.RecDada[1].ToString());
                        else
                            MessageBox.Show("限时设定失败，错误" + myRSComStruct.RecDada[1].ToString() + "次");
                    return;
                }
                else
                {
                    if (1 == LanguageFlag)
                        MessageBox.Show("Time Out");
                    else
                        MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Sends 0x70 without a payload. The first reply byte, 0xAA, marks success.
        /// </summary>
        private void button_TimerClear_Click(object sender, RoutedEventArgs e)
        {
            byte[] send = new byte[8];

            try
            {

                // The contents of send are not transmitted, because the length passed is zero.
                Int32 Rec_length = myUARTCommPro.UartCmdSend(0xFFFF, 0x70, send, 0, ref myRSComStruct);

                if (Rec_length > 0)
                {
                    if (myRSComStruct.RecDada[0] == 0xaa)
                        if (1 == LanguageFlag)
                            MessageBox.Show("Clear succeed");
                        else
                            MessageBox.Show("清除成功");
                    else
                        if (1 == LanguageFlag)
                            MessageBox.Show("Clear failed");
                        else
                            MessageBox.Show("清除失败");
                    return;
                }
                else
                {
                    if (1 == LanguageFlag)
                        MessageBox.Show("Time Out");
                    else
                        MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Sends the two 32-bit values from textBox_PowerONTime and textBox_LaserONTime with
        /// command 0x69, in that order, each big-endian.
        /// </summary>
        private void button_SetPowerOntime(object sender, RoutedEventArgs e)
        {
            byte[] send = new byte[1000];
            Int32 Rec_length;

            byte[] paratemp = new byte[4];
            uint powerontime = 0;
            uint index = 0;

            try
            {
                // Convert.ToUInt32 throws on text that is not a number, on a negative value, or on
                // a value above 4294967295. The catch below shows the exception. For example, 3600
                // is sent as 00 00 0E 10.
                powerontime = Convert.ToUInt32(textBox_PowerONTime.Text);
                paratemp = BitConverter.GetBytes(powerontime);
                send[index++] = paratemp[3];
                send[index++] = paratemp[2];
                send[index++] = paratemp[1];
                send[index++] = paratemp[0];

                powerontime = Convert.ToUInt32(textBox_LaserONTime.Text);
                paratemp = BitConverter.GetBytes(powerontime);
                send[index++] = paratemp[3];
                send[index++] = paratemp[2];
                send[index++] = paratemp[1];
                send[index++] = paratemp[0];

                // The length is fixed at 8, the two values together.
                Rec_length = myUARTCommPro.UartCmdSend(0xFFFF, 0x69, send, 8, ref myRSComStruct);

                if (Rec_length > 0)
                {
                    // The reply content is not checked, so any reply is reported as success.
                    if (1 == LanguageFlag)
                        MessageBox.Show("Setup succeed");
                    else
                        MessageBox.Show("设置成功！");

                    return;
                }
                else
                {
                    if (1 == LanguageFlag)
                        MessageBox.Show("Time Out");
                    else
                        MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }
    }
}
