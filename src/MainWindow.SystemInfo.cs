using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using Util.Controls;

using Microsoft.Win32;
using System.Data;
using System.Security.Cryptography;

namespace SolreZo
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Parses space-separated hex pairs such as "1A 2B" into {0x1A, 0x2B}. The split is on
        /// single spaces only, so two spaces in a row give an empty token and Convert.ToByte
        /// throws.
        /// </summary>
        private static byte[] strToHexByte(string HexString)
        {
            string[] spl;
            byte[] LED_Data = null;
            int l;

            // Empty input shows a prompt and returns null. Callers test for null and stop.
            if (HexString == "")
            {
                MessageBox.Show("Please input data");
                return LED_Data;
            }

            try
            {
                spl = HexString.Split(new Char[] { ' ' });

                LED_Data = new byte[spl.Length];
                for (l = 0; l < spl.Length; l++)
                {
                    LED_Data[l] = Convert.ToByte(spl[l], 16);
                }
                return LED_Data;
            }
            catch (System.Exception ex)
            {
                // A parse error returns null, not the partly filled array.
                MessageBox.Show(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Parses unseparated hex such as "1A2B" into {0x1A, 0x2B}. The length is halved with
        /// integer division, so an odd-length string drops its last character, e.g. "1A2" gives
        /// {0x1A}.
        /// </summary>
        private static byte[] strToHexByte2(string HexString)
        {
            byte[] LED_Data = null;

            if (HexString == "")
            {
                MessageBox.Show("Please input data");
                return LED_Data;
            }
            try
            {
                int l;
                // The byte count is fixed here, so callers check the resulting length, not the
                // text length.
                LED_Data = new byte[HexString.Length / 2];
                for (l = 0; l < LED_Data.Length; l++)
                {
                    LED_Data[l] = Convert.ToByte(HexString.Substring(l * 2, 2), 16);
                }
                return LED_Data;
            }
            catch (System.Exception ex)
            {
                // As in strToHexByte, a bad hex pair returns null, so callers send nothing.
                MessageBox.Show(ex.ToString());
                return null;
            }
        }

        //--------------------Send All Commands-------------------------------------         
        #region Communication

        private void button5_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                byte[] SendData = new byte[1000];
                int retValue;

                // Asks the device for its serial number with command 0x35 and no payload. SendData
                // is only a placeholder buffer.
                retValue = myUARTCommPro.UartCmdSend(0xFFFF, 0x35, SendData, 0, ref myRSComStruct);
                if (retValue > 0)
                {
                    // The reply holds the serial bytes followed by one trailing byte. That last
                    // byte is shown on its own in textBox4, so the serial is RecLength - 1 bytes
                    // long.
                    textBox2.Text = BytesToString(myRSComStruct.RecDada, myRSComStruct.RecLength - 1);
                    textBox4.Text = myRSComStruct.RecDada[myRSComStruct.RecLength - 1].ToString();

                    if (LanguageFlag == 1)
                        MessageBox.Show("Read MCU SN Success");
                    else
                        MessageBox.Show("读取序列号成功");
                    return;
                }
                else
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("Time Out");
                    else
                        MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
                    return;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void button6_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                byte[] SendData = new byte[1000];

                // textBox3 carries either a 2-byte dynamic code or an 8-byte serial password. The
                // payload length passed to UartCmdSend must match the parsed length.
                SendData = strToHexByte2(textBox3.Text);
                if (SendData == null)
                    return;
                // Any length other than 2 or 8 bytes is rejected before anything is sent.
                if (!(SendData.Length == 2 || SendData.Length == 8))
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("Please Input 8bytes SN");
                    else
                        MessageBox.Show("请输入16位序列号或者4位动态码");
                    return;
                }

                int retValue;
                if (SendData.Length == 2)
                {
                    retValue = myUARTCommPro.UartCmdSend(0xFFFF, 0x36, SendData, 0x02, ref myRSComStruct);
                }
                else
                {
                    retValue = myUARTCommPro.UartCmdSend(0xFFFF, 0x36, SendData, 0x08, ref myRSComStruct);
                }
                if (retValue > 0)
                {
                    // First reply byte 0xAA grants access and enables the write controls (button7,
                    // groupBox3, groupBoxIP). 0xCC means the device has locked after too many
                    // wrong passwords. Any other value revokes access.
                    if (myRSComStruct.RecDada[0] == 0xAA)
                    {
                        button7.IsEnabled = true;
                        groupBox3.IsEnabled = true;
                        groupBoxIP.IsEnabled = true;
                        if (LanguageFlag == 1)
                            MessageBox.Show("Verification successfully, you can modify parameter");
                        else
                            MessageBox.Show("验证通过");
                    }
                    else if (myRSComStruct.RecDada[0] == 0xCC)//锁定 
                    {
                        // Only button7 is disabled in the locked case. The group boxes keep
                        // whatever state they had before.
                        button7.IsEnabled = false;
                        if (LanguageFlag == 1)
                            MessageBox.Show("Password error exceed. Please contact Obvevia to unlock the product");
                        else
                        {
                            MessageBox.Show("密码错误次数过多，请联系Raycus技术人员解除锁定");
                        }
                    }
                    else
                    {
                        button7.IsEnabled = false;
                        groupBox3.IsEnabled = false;
                        groupBoxIP.IsEnabled = false;

                        if (LanguageFlag == 1)
                            MessageBox.Show("Verification failure");
                        else
                            MessageBox.Show("验证失败");
                    }
                    return;
                }
                else
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("Time Out");
                    else
                        MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
                    return;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void button7_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                byte[] SendData = new byte[1000];

                // Writes the serial from textBox3 with command 0x37. Unlike verification, only the
                // 8-byte form is accepted here.
                SendData = strToHexByte2(textBox3.Text);
                if (SendData == null)
                    return;
                if (!(SendData.Length == 8))
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("Please enter 8 bites SN");
                    else
                        MessageBox.Show("请输入8字节序列号");
                    return;
                }

                int retValue;
                retValue = myUARTCommPro.UartCmdSend(0xFFFF, 0x37, SendData, 0x08, ref myRSComStruct);
                if (retValue > 0)
                {
                    // Only 0xAA in the first reply byte counts as success.
                    if (myRSComStruct.RecDada[0] == 0xAA)
                        if (LanguageFlag == 1)
                            MessageBox.Show("Setup Succeed");
                        else
                            MessageBox.Show("设置成功");
                    else
                        if (LanguageFlag == 1)
                            MessageBox.Show("Setup Failed");
                        else
                            MessageBox.Show("设置失败");

                    return;
                }
                else
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("Time Out");
                    else
                        MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
                    return;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void button8_Click(object sender, RoutedEventArgs e)
        {
            byte[] SendData = new byte[1000];
            int retValue;
            System.Byte[] ByteArrayValue = new System.Byte[4];
            uint pos = 0;

            uint temp = 0;

            float ff = 0;
            try
            {
                if (!float.TryParse(textBox5.Text, out ff))
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("The input data format is incorrect");
                    else
                        MessageBox.Show("输入数据格式不正确");
                    return;
                }
                // BitConverter gives the platform's little-endian bytes. They are copied in
                // reverse, so each float goes out big-endian. For example 1.0f, held as 00 00 80
                // 3F, is sent as 3F 80 00 00.
                ByteArrayValue = BitConverter.GetBytes(ff);
                SendData[pos++] = ByteArrayValue[3];
                SendData[pos++] = ByteArrayValue[2];
                SendData[pos++] = ByteArrayValue[1];
                SendData[pos++] = ByteArrayValue[0];

                // Frequency is already packed before this check, but the return comes before
                // UartCmdSend, so a rejected value is never sent.
                if (ff > 100000)
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("The setting frequency can not excess 100000!");
                    else
                        MessageBox.Show("频率设定值不能大于100000！");
                    return;
                }

                // Duty is taken from the combo box's SelectedIndex, so the item index itself is
                // the percentage. With no selection the index is -1, Convert.ToUInt32 throws, and
                // the catch block reports it.
                temp = Convert.ToUInt32(comboBox1.SelectedIndex);

                ff = temp;
                ByteArrayValue = BitConverter.GetBytes(ff);
                SendData[pos++] = ByteArrayValue[3];
                SendData[pos++] = ByteArrayValue[2];
                SendData[pos++] = ByteArrayValue[1];
                SendData[pos++] = ByteArrayValue[0];
                if (temp > 100)
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("The setting duty cycle can not excess 100%! ");
                    else
                        MessageBox.Show("占空比设定值不能超过100%！");
                    return;
                }

                // Power is also the SelectedIndex of comboBox2, converted to float and sent the
                // same way.
                temp = Convert.ToUInt32(comboBox2.SelectedIndex);

                ff = temp;
                ByteArrayValue = BitConverter.GetBytes(ff);
                SendData[pos++] = ByteArrayValue[3];
                SendData[pos++] = ByteArrayValue[2];
                SendData[pos++] = ByteArrayValue[1];
                SendData[pos++] = ByteArrayValue[0];

                if (temp > 100)
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("The setting duty cycle can not excess 100%! ");
                    else
                        MessageBox.Show("功率设定值不能超过100%！");
                    return;
                }
                // The payload is 12 bytes: frequency, duty and power, each a 4-byte big-endian
                // float in that order. Any positive return is taken as success; the reply content
                // is not checked.
                retValue = myUARTCommPro.UartCmdSend(0xFFFF, 0x60, SendData, 12, ref myRSComStruct);
                if (retValue > 0)
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("Setup Succeed");
                    else
                        MessageBox.Show("设置成功！");
                    return;
                }
                else
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("Time Out");
                    else
                        MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
                    return;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Only fills the clock text boxes with the PC's local time. Nothing is sent until button11
        /// is pressed.
        /// </summary>
        private void button12_Click(object sender, RoutedEventArgs e)
        {
            textBox6.Text = System.DateTime.Now.Year.ToString();
            textBox7.Text = System.DateTime.Now.Month.ToString();
            textBox8.Text = System.DateTime.Now.Day.ToString();

            textBox9.Text = System.DateTime.Now.Hour.ToString();
            textBox10.Text = System.DateTime.Now.Minute.ToString();
            textBox11.Text = System.DateTime.Now.Second.ToString();
        }

        private void button10_Click(object sender, RoutedEventArgs e)
        {
            byte[] SendData = new byte[1000];
            int retValue;
            try
            {
                // Command 0x38 reads the device clock with no payload.
                retValue = myUARTCommPro.UartCmdSend(0xFFFF, 0x38, SendData, 0, ref myRSComStruct);
                if (retValue > 0)
                {
                    // The reply holds year-2000, month, day, hour, minute and second, one byte
                    // each. For example a first byte of 5 displays as 2005.
                    textBox6.Text = (myRSComStruct.RecDada[0] + 2000).ToString();
                    textBox7.Text = myRSComStruct.RecDada[1].ToString();
                    textBox8.Text = myRSComStruct.RecDada[2].ToString();

                    textBox9.Text = myRSComStruct.RecDada[3].ToString();
                    textBox10.Text = myRSComStruct.RecDada[4].ToString();
                    textBox11.Text = myRSComStruct.RecDada[5].ToString();

                    if (LanguageFlag == 1)
                        MessageBox.Show("Read Succeed");
                    else
                        MessageBox.Show("读取成功！");
                    return;
                }
                else
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("Time Out");
                    else
                        MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
                    return;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void button11_Click(object sender, RoutedEventArgs e)
        {
            byte[] SendData = new byte[1000];
            int retValue;
            uint pos = 0;

            try
            {
                // The year is sent as an offset from 2000 in one byte. For example 2005 goes out
                // as 5. Text below 2000 wraps in uint arithmetic before the byte cast, and
                // negative text throws in Convert.ToUInt32.
                SendData[pos++] = (byte)(Convert.ToUInt32(textBox6.Text) - 2000);
                // Convert.ToByte throws for anything outside 0..255 or for non-numeric text. The
                // catch block shows the exception and nothing is sent.
                SendData[pos++] = Convert.ToByte(textBox7.Text);
                SendData[pos++] = Convert.ToByte(textBox8.Text);

                SendData[pos++] = Convert.ToByte(textBox9.Text);
                SendData[pos++] = Convert.ToByte(textBox10.Text);
                SendData[pos++] = Convert.ToByte(textBox11.Text);

                // The 6 bytes go out in the same order that command 0x38 returns them.
                retValue = myUARTCommPro.UartCmdSend(0xFFFF, 0x39, SendData, 6, ref myRSComStruct);
                if (retValue > 0)
                {

                    if (myRSComStruct.RecDada[0] == 0xAA)
                        if (LanguageFlag == 1)
                            MessageBox.Show("Setup Succeed");
                        else
                            MessageBox.Show("设置成功");
                    else
                        if (LanguageFlag == 1)
                            MessageBox.Show("Setup Failed");
                        else
                            MessageBox.Show("设置失败");

                    return;
                }
                else
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("Time Out");
                    else
                        MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
                    return;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void button13_Click(object sender, RoutedEventArgs e)
        {
            byte[] SendData = new byte[1000];
            int retValue;
            byte[] ByteArrayValue = new byte[4];
            uint pos = 0;

            try
            {
                // The first 4 bytes of the 0x32 payload are this fixed value, sent big-endian. The
                // code entered in textBox16 follows as the second 4 bytes.
                uint machinecode = 69206031;//This is the defalut machine code.
                ByteArrayValue = BitConverter.GetBytes(machinecode);
                SendData[pos++] = ByteArrayValue[3];
                SendData[pos++] = ByteArrayValue[2];
                SendData[pos++] = ByteArrayValue[1];
                SendData[pos++] = ByteArrayValue[0];

                machinecode = 0;
                // Convert.ToUInt32 throws on text that is empty, negative or above uint range. The
                // catch block reports it before anything is sent.
                machinecode = Convert.ToUInt32(textBox16.Text);
                ByteArrayValue = BitConverter.GetBytes(machinecode);
                SendData[pos++] = ByteArrayValue[3];
                SendData[pos++] = ByteArrayValue[2];
                SendData[pos++] = ByteArrayValue[1];
                SendData[pos++] = ByteArrayValue[0];

                retValue = myUARTCommPro.UartCmdSend(0xFFFF, 0x32, SendData, 8, ref myRSComStruct);
                if (retValue > 0)
                {
                    // Para 0xAA means the session holds write permission. Any other value is
                    // reported as needing password verification, whatever RecDada holds.
                    if (myRSComStruct.Para == 0xAA)
                    {
                        // Within a permitted reply, 0x80 means the code was stored. Any other
                        // value is treated as "already set".
                        if (myRSComStruct.RecDada[0] == 0x80)
                            if (LanguageFlag == 1)
                                MessageBox.Show("Setup Succeed");
                            else
                                MessageBox.Show("设置成功");
                        else
                            if (LanguageFlag == 1)
                                MessageBox.Show("The machine code has been set up and cannot be set again");
                            else
                                MessageBox.Show("机器编码已经已经设置过，不能再次设置");
                    }
                    else
                    {
                        if (LanguageFlag == 1)
                            MessageBox.Show("No permissions, please check the password.");
                        else
                            MessageBox.Show("没有权限，需要校验密码");
                    }
                    return;
                }
                else
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("Time Out");
                    else
                        MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
                    return;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Builds an 8-byte licence plaintext and shows its encryption; nothing is sent to the
        /// device. Layout: machine code as 4 bytes big-endian, year-2000, month, day, and one zero
        /// pad byte.
        /// </summary>
        private void button9_Click(object sender, RoutedEventArgs e)
        {
            byte[] PlaintextData = new byte[8];
            byte[] ByteArrayValue;
            uint pos = 0;

            try
            {

                uint machinecode = 0;
                machinecode = Convert.ToUInt32(textBox16.Text);
                ByteArrayValue = BitConverter.GetBytes(machinecode);
                PlaintextData[pos++] = ByteArrayValue[3];
                PlaintextData[pos++] = ByteArrayValue[2];
                PlaintextData[pos++] = ByteArrayValue[1];
                PlaintextData[pos++] = ByteArrayValue[0];

                // Same year-offset rule as the clock: the text minus 2000, truncated to one byte.
                PlaintextData[pos++] = (byte)(Convert.ToUInt32(textBox12.Text) - 2000);
                PlaintextData[pos++] = Convert.ToByte(textBox13.Text);
                PlaintextData[pos++] = Convert.ToByte(textBox14.Text);

                // The pad byte keeps the plaintext at exactly 8 bytes.
                PlaintextData[pos++] = 0x00;


                //加密显示密文

                byte[] key = strToHexByte2(textBox17.Text);
                // The key is parsed from textBox17, the same field that button14 writes as the
                // terminal code. An empty field yields a null key after the prompt.
                textBox15.Text = EncryptUtils.myDesEncrypt(PlaintextData, key);

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }


        private void button14_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                byte[] SendData = new byte[1000];

                // The terminal code is 8 bytes of unseparated hex, e.g. 16 hex digits, sent with
                // command 0x3B.
                SendData = strToHexByte2(textBox17.Text);
                if (SendData == null)
                    return;
                if (!(SendData.Length == 8))
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("Please enter 8 bites terminal code.");
                    else
                        MessageBox.Show("请输入8字节终端代码");
                    return;
                }

                int retValue;
                retValue = myUARTCommPro.UartCmdSend(0xFFFF, 0x3B, SendData, 0x08, ref myRSComStruct);
                if (retValue > 0)
                {
                    if (myRSComStruct.RecDada[0] == 0xAA)
                        if (LanguageFlag == 1)
                            MessageBox.Show("Setup Succeed");
                        else
                            MessageBox.Show("设置成功");
                    else
                        if (LanguageFlag == 1)
                            MessageBox.Show("Setup Failed");
                        else
                            MessageBox.Show("设置失败");
                    return;
                }
                else
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("Time Out");
                    else
                        MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
                    return;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Reads a fixed list of device values in one 0x31 request and spreads the reply over the
        /// status controls.
        /// </summary>
        private void button15_Click(object sender, RoutedEventArgs e)
        {

            //表格中显示的数据
            uint[] Pdata ={0x04200081,
                           0x06200082,
                           0x06200083,
                           0x06200084,
                           0x04200085,
                           0x00200086,
                           0x06200090,
                           0x06200091,
                           0x06200092,
                           0x06200093,
                           0x06200099,
                           0x0620009A,
                           0x0620009B,
                           0x0420009C,
                           0x0420009D,
                           0x062000A1,
                           0x062000A2,
                           0x062000A3,
                           0x062000A4,
                           };      


            float Value = 0;
            try
            {
                byte[] SendData = new byte[1000];
                int retValue;
                int pos = 0;
                uint PCommand = 0x01;
                byte[] PCommand1 =new byte[4];
                uint ps = 0;
                uint nd;

                // Each id is written big-endian. pos ends as the total payload length passed to
                // UartCmdSend.
                foreach (uint PCommand_foreach in Pdata)
                {
                    PCommand = PCommand_foreach;
                    PCommand1 = BitConverter.GetBytes(PCommand);
                    SendData[pos++] = PCommand1[3];
                    SendData[pos++] = PCommand1[2];
                    SendData[pos++] = PCommand1[1];
                    SendData[pos++] = PCommand1[0];
                }

                retValue = myUARTCommPro.UartCmdSend(0xFFFF, 0x31, SendData, pos, ref myRSComStruct);
                if (retValue > 0)
                {
                    // The reply is a run of 8-byte records: a 4-byte id, then a 4-byte value, both
                    // big-endian. Integer division drops a trailing partial record.
                    nd = (uint)myRSComStruct.RecLength / 8;
                    pos = 0;
                    for (pos = 0; pos < nd; pos++)
                    {
                        PCommand1[3] = myRSComStruct.RecDada[8 * pos];
                        PCommand1[2] = myRSComStruct.RecDada[8 * pos + 1];
                        PCommand1[1] = myRSComStruct.RecDada[8 * pos + 2];
                        PCommand1[0] = myRSComStruct.RecDada[8 * pos + 3];

                        //注意PCommand的前两个字节是控制字（判断读数据的类型）后两个字符是地址
                        PCommand = BitConverter.ToUInt32(PCommand1, 0);
                        // Keeps only the 16-bit address, so the control word in the upper bytes
                        // plays no part in the match.
                        PCommand &= 65535;

                        // The value bytes are reversed back into little-endian order. PCommand1
                        // then holds either a uint or a float, depending on the address.
                        PCommand1[3] = myRSComStruct.RecDada[8 * pos + 4];
                        PCommand1[2] = myRSComStruct.RecDada[8 * pos + 5];
                        PCommand1[1] = myRSComStruct.RecDada[8 * pos + 6];
                        PCommand1[0] = myRSComStruct.RecDada[8 * pos + 7];

                        // Addresses with no case, such as 0x0090-0x0093, leave the UI unchanged.
                        // The cases for 0x009E-0x00A1 deliberately do nothing.
                        switch (PCommand)
                        {
                            case 0x0081:
                                ps = BitConverter.ToUInt32(PCommand1, 0);
                                // Bits 0-15 each drive one checkbox. Only the first bit also turns
                                // its box red, and the red background is never cleared when the
                                // bit goes low.
                                if ((ps & 0x1) == 0x01) { CheckBox_F_LaserOn.IsChecked = true; CheckBox_F_LaserOn.Background = Brushes.Red; }
                                else CheckBox_F_LaserOn.IsChecked = false;
                                if ((ps & 0x2) == 0x02)
                                { CheckBox_F_LaserIE.IsChecked = true; }
                                else
                                    CheckBox_F_LaserIE.IsChecked = false;
                                if ((ps & 0x4) == 0x04)
                                { CheckBox_F_IN3.IsChecked = true; }
                                else
                                    CheckBox_F_IN3.IsChecked = false;
                                if ((ps & 0x8) == 0x08)
                                { CheckBox_F_IN4.IsChecked = true; }
                                else
                                    CheckBox_F_IN4.IsChecked = false;
                                if ((ps & 0x10) == 0x10)
                                { CheckBox_F_Alarm.IsChecked = true; }
                                else
                                    CheckBox_F_Alarm.IsChecked = false;
                                if ((ps & 0x20) == 0x20)
                                { CheckBox_F_Power.IsChecked = true; }
                                else
                                    CheckBox_F_Power.IsChecked = false;
                                if ((ps & 0x40) == 0x40)
                                { CheckBox_F_Relay.IsChecked = true; }
                                else
                                    CheckBox_F_Relay.IsChecked = false;
                                if ((ps & 0x80) == 0x80)
                                { CheckBox_F_Out4.IsChecked = true; }
                                else
                                    CheckBox_F_Out4.IsChecked = false;
                                if ((ps & 0x100) == 0x100)
                                { checkBox3.IsChecked = true; }
                                else
                                    checkBox3.IsChecked = false;
                                if ((ps & 0x200) == 0x200)
                                { checkBox4.IsChecked = true; }
                                else
                                    checkBox4.IsChecked = false;
                                if ((ps & 0x400) == 0x400)
                                { checkBox5.IsChecked = true; }
                                else
                                    checkBox5.IsChecked = false;
                                if ((ps & 0x800) == 0x800)
                                { checkBox6.IsChecked = true; }
                                else
                                    checkBox6.IsChecked = false;
                                if ((ps & 0x1000) == 0x1000)
                                { checkBox7.IsChecked = true; }
                                else
                                    checkBox7.IsChecked = false;
                                if ((ps & 0x2000) == 0x2000)
                                { checkBox8.IsChecked = true; }
                                else
                                    checkBox8.IsChecked = false;
                                if ((ps & 0x4000) == 0x4000)
                                { checkBox9.IsChecked = true; }
                                else
                                    checkBox9.IsChecked = false;
                                if ((ps & 0x8000) == 0x8000)
                                { checkBox10.IsChecked = true; }
                                else
                                    checkBox10.IsChecked = false;

                                break;

                            case 0x0082:
                                Value = BitConverter.ToSingle(PCommand1, 0);
                                Lable_SysVol.Content = Value.ToString("F2");
                                break;


                            case 0x0083:
                                Value = BitConverter.ToSingle(PCommand1, 0);
                                Lable_MCUTemp.Content = Value.ToString("F2");
                                break;

                            case 0x0084:
                                Value = BitConverter.ToSingle(PCommand1, 0);
                                Lable_Cur_SetAD.Content = Value.ToString("F2");

                                break;

                            case 0x0085:
                                // Bits 0-7 map onto checkBox20 down to checkBox13, in reverse
                                // order.
                                ps = BitConverter.ToUInt32(PCommand1, 0);
                                if ((ps & 0x01) == 0x01)
                                { checkBox20.IsChecked = true; }
                                else
                                    checkBox20.IsChecked = false;
                                if ((ps & 0x02) == 0x02)
                                { checkBox19.IsChecked = true; }
                                else
                                    checkBox19.IsChecked = false;
                                if ((ps & 0x04) == 0x04)
                                { checkBox18.IsChecked = true; }
                                else
                                    checkBox18.IsChecked = false;
                                if ((ps & 0x08) == 0x08)
                                { checkBox17.IsChecked = true; }
                                else
                                    checkBox17.IsChecked = false;
                                if ((ps & 0x10) == 0x10)
                                { checkBox16.IsChecked = true; }
                                else
                                    checkBox16.IsChecked = false;
                                if ((ps & 0x20) == 0x20)
                                { checkBox15.IsChecked = true; }
                                else
                                    checkBox15.IsChecked = false;
                                if ((ps & 0x40) == 0x40)
                                { checkBox14.IsChecked = true; }
                                else
                                    checkBox14.IsChecked = false;
                                if ((ps & 0x80) == 0x80)
                                { checkBox13.IsChecked = true; }
                                else
                                    checkBox13.IsChecked = false;



                                // Higher bits are read through GetbitValue using the bit index.
                                // Bits 8-11 are the four temperature flags, bits 16-18 and 20-22
                                // are the other error flags, and bit 25 is also assigned here.
                                if (GetbitValue(ps, 16)) MCUVolErr.IsChecked = true; else MCUVolErr.IsChecked = false;
                                if (GetbitValue(ps, 17)) LicenseErr.IsChecked = true; else LicenseErr.IsChecked = false;
                                if (GetbitValue(ps, 18)) LaserOnKeyErr.IsChecked = true; else LaserOnKeyErr.IsChecked = false;


                                if (GetbitValue(ps, 20)) HumityErr.IsChecked = true; else HumityErr.IsChecked = false;
                                if (GetbitValue(ps, 8)) T1Err.IsChecked = true; else T1Err.IsChecked = false;
                                if (GetbitValue(ps, 9)) T2Err.IsChecked = true; else T2Err.IsChecked = false;
                                if (GetbitValue(ps, 10)) T3Err.IsChecked = true; else T3Err.IsChecked = false;
                                if (GetbitValue(ps, 11)) T4Err.IsChecked = true; else T4Err.IsChecked = false;
                                if (GetbitValue(ps, 21)) ColdWaterErr.IsChecked = true; else ColdWaterErr.IsChecked = false;
                                if (GetbitValue(ps, 22)) checkBoxOutFiberInterlockErr.IsChecked = true; else checkBoxOutFiberInterlockErr.IsChecked = false;
                                // This runs after the bit-7 assignment above, so checkBox13 ends
                                // up showing bit 25.
                                if (GetbitValue(ps, 25)) checkBox13.IsChecked = true; else checkBox13.IsChecked = false;

                                break;

                            case 0x0086:
                                // This address carries an integer, not a float, and is shown as
                                // raw counts.
                                ps = BitConverter.ToUInt32(PCommand1, 0);
                                Lable_CurrentPowerSet.Content = ps.ToString();
                                break;
                            case 0x0099:
                                Value = BitConverter.ToSingle(PCommand1, 0);
                                label_Temp2.Content = Value.ToString("F2");
                                break;

                            case 0x009A:
                                Value = BitConverter.ToSingle(PCommand1, 0);
                                label_Humidity.Content = Value.ToString("F2");
                                break;

                            case 0x009B:
                                Value = BitConverter.ToSingle(PCommand1, 0);
                                label_DewPoint.Content = Value.ToString("F2");
                                break;

                            case 0x009C:
                                // The two running-hour counters are unsigned integers and are
                                // displayed unscaled.
                                ps = BitConverter.ToUInt32(PCommand1, 0);
                                label_SumPowerTime.Content = ps.ToString();
                                break;

                            case 0x009D:
                                ps = BitConverter.ToUInt32(PCommand1, 0);
                                label_SumLaserTimer.Content = ps.ToString();
                                break;
                            case 0x00A2:
                                Value = BitConverter.ToSingle(PCommand1, 0);
                                label_Emissionfreq.Content = Value.ToString("F2");
                                break;
                            case 0x00A3:
                                Value = BitConverter.ToSingle(PCommand1, 0);
                                label_Emissionduty.Content = Value.ToString("F2");
                                break;
                            case 0x00A4:
                                Value = BitConverter.ToSingle(PCommand1, 0);
                                // Laser power is shown with no decimals. The other float readings
                                // use two.
                                label_LaserPoweW.Content = Value.ToString("F0");
                                break;
                            case 0x009E:
                                break;
                            case 0x009F:
                                break;
                            case 0x00A0:
                                break;
                            case 0x00A1:
                                break;
                        }

                    }
                    if (LanguageFlag == 1)
                        MessageBox.Show("Read Succeed");
                    else
                        MessageBox.Show("读取成功");
                    return;
                }
                else
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("Time Out");
                    else
                        MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
                    return;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        #endregion
    }

}
