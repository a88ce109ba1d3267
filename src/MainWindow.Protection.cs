/*
 * Button handlers read and write a device's protection settings over the serial link through
 * myUARTCommPro.UartCmdSend, which puts the reply into the shared myRSComStruct. Read handlers
 * send command 0x31 with a list of 4-byte big-endian parameter ids. They split the reply into
 * 8-byte id/value records and route each record by the low 16 bits of its id into text boxes or
 * check boxes. Write handlers send command 0x32 with id/value pairs built from those same
 * controls, and treat a reply Para of 0xAA as accepted. Reading with button16 also sets
 * SysLaserTotalPower, which the textBox20 handlers divide by, and messages appear in English when
 * LanguageFlag is 1 and in Chinese otherwise.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Util;
using System.Data;

namespace SolreZo
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑A
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Reads eight protection parameters in one request and shows them in the protection
        /// controls. The read also updates SysLaserTotalPower, which other handlers in this window
        /// depend on.
        /// </summary>
        private void button16_Click(object sender, RoutedEventArgs e)
        {
            // Request ids, sent in this order. The reply is matched by the low 16 bits of each
            // returned id, not by position. For example, 2097159 is 0x200007, so its low 16 bits
            // are 7, the first case in the switch below.
            uint[] ParaList = new uint[]{2097159,2097160,2097161,2097162,2097163,2097164,2097165,2097166};
            try
            {
                // Fixed 1000-byte buffer. Only the first index bytes are sent, so eight ids use 32
                // bytes.
                byte[] Command = new byte[1000];
                int rtn;
                int index = 0;
                float SF;
                uint Data = 0;
                byte[] Datatemp = new byte[4];
                // Data is zero, so shifting it by 16 and adding it to each id leaves the id
                // unchanged.
                Data = 0;
                Data = Data << 16;
                uint temp = 1;
                byte[] tmp = new byte[4];
                foreach (uint Para in ParaList)
                {
                    temp = Para + Data;
                    // BitConverter gives the bytes in machine order. On a little-endian machine
                    // tmp[3] is the most significant byte, so copying 3,2,1,0 writes each id
                    // big-endian.
                    tmp = System.BitConverter.GetBytes(temp);
                    Command[index++] = tmp[3];
                    Command[index++] = tmp[2];
                    Command[index++] = tmp[1];
                    Command[index++] = tmp[0];
                }
               
                // Destination 0xffff with command 0x31 is the read form used in this file. A
                // positive return is treated as a reply that has already been placed in
                // myRSComStruct.
                rtn = myUARTCommPro.UartCmdSend(0xffff, 0x31, Command, index, ref myRSComStruct);
                if (rtn > 0)
                {
                    // The reply is a run of 8-byte records: a 4-byte id, then a 4-byte value.
                    // Integer division drops any trailing partial record; for example, RecLength
                    // 20 gives 2 records and the last 4 bytes are ignored.
                    int Count = myRSComStruct.RecLength / 8;
                    //加载参数初始化
                    uint tempPara = 0;
                    int tempData = 0;
                    for (index = 0; index < Count; index++)
                    {
                        // Rebuilds the big-endian id into Datatemp in machine order so
                        // BitConverter can read it. Datatemp is reused for the value bytes right
                        // after.
                        Datatemp[3] = myRSComStruct.RecDada[index * 8 ];
                        Datatemp[2] = myRSComStruct.RecDada[index * 8 + 1];
                        Datatemp[1] = myRSComStruct.RecDada[index * 8 + 2];
                        Datatemp[0] = myRSComStruct.RecDada[index * 8 + 3];
                        tempPara = System.BitConverter.ToUInt32(Datatemp, 0);
                        // Only the low 16 bits pick the case, so any upper bits the device returns
                        // in the id do not matter.
                        tempPara = tempPara & 0xffff;

                        // Value bytes are loaded but not converted yet. Each case converts them
                        // itself, and ids with no case are skipped.
                        Datatemp[3] = myRSComStruct.RecDada[index * 8 + 4];
                        Datatemp[2] = myRSComStruct.RecDada[index * 8 + 5];
                        Datatemp[1] = myRSComStruct.RecDada[index * 8 + 6];
                        Datatemp[0] = myRSComStruct.RecDada[index * 8 + 7];
                        // Ids 7 to 14 go to one control each. Cases 11, 12 and 14 scale the raw
                        // value, case 13 shows it unscaled, and the rest show the plain integer.
                        switch (tempPara)
                        {
                            //7：系统激光功率上限值
                            case 7:
                                tempData = System.BitConverter.ToInt32(Datatemp, 0);
                                // This stored value is the divisor used by the textBox20 handlers,
                                // so they depend on a successful read here first.
                                SysLaserTotalPower = (uint)tempData;
                                textBox_MCP41020_Chanel1.Text = tempData.ToString();
                                break;
                            case 8:
                                tempData = System.BitConverter.ToInt32(Datatemp, 0);
                                textBox_MCP41020_Chanel2.Text = tempData.ToString();
                                break;
                            case 9:
                                tempData = System.BitConverter.ToInt32(Datatemp, 0);
                                text_PowerCheckVref1.Text = tempData.ToString();
                                break;
                            case 10:
                                tempData = System.BitConverter.ToInt32(Datatemp, 0);
                                text_PowerCheckVref2.Text = tempData.ToString();
                                break;
                            case 11:
                                tempData = System.BitConverter.ToInt32(Datatemp, 0);
                                SF = tempData;
                                // Maps the raw 0..255 device value onto 0..5 and shows it with two
                                // decimals. For example, raw 128 gives 128*5/255 = 2.5098, shown
                                // as "2.51". button17 applies the inverse before writing.
                                SF = SF * 5 / 255;
                                text_LaserCheckVref1.Text = SF.ToString("F2");
                                break;
                            case 12:
                                tempData = System.BitConverter.ToInt32(Datatemp, 0);
                                SF = tempData;
                                SF = SF * 5 / 255;
                                text_LaserCheckVref2.Text = SF.ToString("F2");
                                break;
                            case 13:
                                tempData = System.BitConverter.ToInt32(Datatemp, 0);
                                SF = tempData;
                                // Shown as the raw integer formatted with two decimals, so 12
                                // appears as "12.00". button17 writes it back truncated rather
                                // than rounded.
                                text_LaserCur.Text = SF.ToString("F2");
                                break;
                            case 14:
                                tempData = System.BitConverter.ToInt32(Datatemp, 0);
                                SF = tempData;
                                // Same scheme as ids 11 and 12 but with a 3.5 full scale. For
                                // example, raw 128 gives 128*3.5/255 = 1.757, shown as "1.76".
                                SF = SF * 3.5f / 255;
                                text_BIASCur.Text = SF.ToString("F2");
                                break;
                            default:
                                break;
                        }
                    }
                    // Reached after every record is processed, even when none of them matched a
                    // case.
                    if (LanguageFlag == 1)
                        MessageBox.Show("Read Succeed");
                    else
                        MessageBox.Show("读取成功");
                }
                else
                {
                    // A non-positive return from UartCmdSend is reported as a timeout, and no
                    // control is changed.
                    if (LanguageFlag == 1)
                        MessageBox.Show("Time Out");
                    else
                        MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
                    return;
                }
            }
            catch (System.Exception ex)
            {
                // Any exception, such as an index past the end of RecDada, ends the read at that
                // point. Controls filled before the error keep their new values.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Writes the same eight protection parameters that button16 reads. It builds one command
        /// of eight 8-byte id/value pairs (64 bytes) and stops before sending if any field fails to
        /// parse.
        /// </summary>
        private void button17_Click(object sender, RoutedEventArgs e)
        {
            //按钮下载保护参数
            byte[] Command = new byte[1000];
            int rtn;
            float SF;
            int index=0;
            uint Data = 0;
            byte[] Datatemp = new byte[4];
            Data = 0;
            Data = Data << 16;
            uint temp = 1;
            try
            {
                // Each pair starts with the big-endian id, the same ids button16 requests. Data is
                // zero, so the sum is the id itself.
                temp = 2097159 + Data;
                Datatemp = System.BitConverter.GetBytes(temp);
                Command[index++] = Datatemp[3];
                Command[index++] = Datatemp[2];
                Command[index++] = Datatemp[1];
                Command[index++] = Datatemp[0];
                try
                {
                    // Convert.ToUInt32 throws on text that is not a non-negative integer or that
                    // is too large for a uint. The inner catch reports the error and returns
                    // before anything is sent.
                    temp = Convert.ToUInt32(textBox_MCP41020_Chanel1.Text);
                }
                catch (System.Exception ex1)
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("The input data format is incorrect." + ex1.ToString());
                    else
                        MessageBox.Show("输入数据格式不正确\r\n" + ex1.ToString());
                    return;
                }

                // The value is sent as three zero bytes followed by only the lowest byte of the
                // entered number, so the device receives 0..255. For example, 300 goes out as 44.
                Datatemp = System.BitConverter.GetBytes(temp);
                Command[index++] = 0;
                Command[index++] = 0;
                Command[index++] = 0;
                Command[index++] = Datatemp[0];

                temp = 2097160 + Data;
                Datatemp = System.BitConverter.GetBytes(temp);
                Command[index++] = Datatemp[3];
                Command[index++] = Datatemp[2];
                Command[index++] = Datatemp[1];
                Command[index++] = Datatemp[0];
                try
                {
                    temp = Convert.ToUInt32(textBox_MCP41020_Chanel2.Text);
                }
                catch (System.Exception ex1)
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("The input data format is incorrect\r\n" + ex1.ToString());
                    else
                        MessageBox.Show("输入数据格式不正确\r\n" + ex1.ToString());
                    return;
                }
                Datatemp = System.BitConverter.GetBytes(temp);
                Command[index++] = 0;
                Command[index++] = 0;
                Command[index++] = 0;
                Command[index++] = Datatemp[0];

                temp = 2097161 + Data;
                Datatemp = System.BitConverter.GetBytes(temp);
                Command[index++] = Datatemp[3];
                Command[index++] = Datatemp[2];
                Command[index++] = Datatemp[1];
                Command[index++] = Datatemp[0];
                try
                {
                    temp = Convert.ToUInt32(text_PowerCheckVref1.Text);
                }
                catch (System.Exception ex1)
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("The input data format is incorrect\r\n" + ex1.ToString());
                    else
                        MessageBox.Show("输入数据格式不正确\r\n" + ex1.ToString());
                    return;
                }
                Datatemp = System.BitConverter.GetBytes(temp);
                Command[index++] = 0;
                Command[index++] = 0;
                Command[index++] = 0;
                Command[index++] = Datatemp[0];

                temp = 2097162 + Data;
                Datatemp = System.BitConverter.GetBytes(temp);
                Command[index++] = Datatemp[3];
                Command[index++] = Datatemp[2];
                Command[index++] = Datatemp[1];
                Command[index++] = Datatemp[0];
                try
                {
                    temp = Convert.ToUInt32(text_PowerCheckVref2.Text);
                }
                catch (System.Exception ex1)
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("The input data format is incorrect\r\n" + ex1.ToString());
                    else
                        MessageBox.Show("输入数据格式不正确\r\n" + ex1.ToString());
                    return;
                }
                Datatemp = System.BitConverter.GetBytes(temp);
                Command[index++] = 0;
                Command[index++] = 0;
                Command[index++] = 0;
                Command[index++] = Datatemp[0];

                temp = 2097163 + Data;
                Datatemp = System.BitConverter.GetBytes(temp);
                Command[index++] = Datatemp[3];
                Command[index++] = Datatemp[2];
                Command[index++] = Datatemp[1];
                Command[index++] = Datatemp[0];
                // float.TryParse uses the current culture's number format. On failure the handler
                // shows a message and returns, so a partly built command is never sent.
                if (!float.TryParse(text_LaserCheckVref1.Text,out SF))
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("The input data format is incorrect");
                    else
                        MessageBox.Show("输入数据格式不正确");
                    return;
                }
                // Inverse of the display scaling in button16, with +0.5 to round to nearest. For
                // example, 2.5 gives 127.5, which rounds to 128, and 128 reads back as "2.51".
                SF = SF * 255 / 5;
                temp = (uint)(SF+0.5);
                Datatemp = System.BitConverter.GetBytes(temp);
                Command[index++] = 0;
                Command[index++] = 0;
                Command[index++] = 0;
                Command[index++] = Datatemp[0];

                temp = 2097164 + Data;
                Datatemp = System.BitConverter.GetBytes(temp);
                Command[index++] = Datatemp[3];
                Command[index++] = Datatemp[2];
                Command[index++] = Datatemp[1];
                Command[index++] = Datatemp[0];
                if (!float.TryParse(text_LaserCheckVref2.Text, out SF))
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("The input data format is incorrect");
                    else
                        MessageBox.Show("输入数据格式不正确");
                    return;
                }
                SF = SF * 255 / 5;
                temp = (uint)(SF + 0.5);
                Datatemp = System.BitConverter.GetBytes(temp);
                Command[index++] = 0;
                Command[index++] = 0;
                Command[index++] = 0;
                Command[index++] = Datatemp[0];

                temp = 2097165 + Data;
                Datatemp = System.BitConverter.GetBytes(temp);
                Command[index++] = Datatemp[3];
                Command[index++] = Datatemp[2];
                Command[index++] = Datatemp[1];
                Command[index++] = Datatemp[0];
                if (!float.TryParse(text_LaserCur.Text, out SF))
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("The input data format is incorrect");
                    else
                        MessageBox.Show("输入数据格式不正确");
                    return;
                }
                // Plain cast truncates toward zero with no scaling, so 12.7 is sent as 12. This
                // matches button16 showing id 13 unscaled.
                temp =(uint)SF;
                Datatemp = System.BitConverter.GetBytes(temp);
                Command[index++] = 0;
                Command[index++] = 0;
                Command[index++] = 0;
                Command[index++] = Datatemp[0];

                temp = 2097166 + Data;
                Datatemp = System.BitConverter.GetBytes(temp);
                Command[index++] = Datatemp[3];
                Command[index++] = Datatemp[2];
                Command[index++] = Datatemp[1];
                Command[index++] = Datatemp[0];
                if (!float.TryParse(text_BIASCur.Text, out SF))
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("The input data format is incorrect");
                    else
                        MessageBox.Show("输入数据格式不正确");
                    return;
                }
                // Rounded inverse of the 3.5 full-scale display. For example, 1.75 gives 127.5,
                // which rounds to 128.
                SF = SF * 255 / 3.5f;
                temp = (uint)(SF + 0.5);
                Datatemp = System.BitConverter.GetBytes(temp);
                Command[index++] = 0;
                Command[index++] = 0;
                Command[index++] = 0;
                Command[index++] = Datatemp[0];
                // Command 0x32 is the write form. index is 64 here, the length of the eight pairs.
                rtn = myUARTCommPro.UartCmdSend(0xffff, 0x32, Command, index, ref myRSComStruct);
                if (rtn > 0)
                {
                    // A reply Para of 0xAA means the device accepted the write. Any other value is
                    // reported as a permission refusal, even though a reply was received.
                    if (myRSComStruct.Para == 0xAA)
                        if (LanguageFlag == 1)
                            MessageBox.Show("Succeed");
                        else
                            MessageBox.Show("下载成功");
                    else
                        if (LanguageFlag == 1)
                            MessageBox.Show("No permission to download");
                        else
                            MessageBox.Show("没有权限，无法下载");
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
                // Catches failures outside the per-field parsing, such as errors raised inside
                // UartCmdSend.
                MessageBox.Show(ex.ToString());
            }
        }

        private void comboBox2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Sets comboBox2's index from PWMValue as a percentage of SysLaserTotalPower, truncated to
        /// a whole number. The same steps also run on lost mouse capture and on Enter below.
        /// </summary>
        private void textBox20_TouchLeave(object sender, TouchEventArgs e)
        {
            float PWMValue=0;
            try
            {
            }
            catch (System.Exception ex1)
            {
                if (LanguageFlag == 1)
                    MessageBox.Show("The input data format is incorrect\r\n" + ex1.ToString());
                else
                    MessageBox.Show("输入数据格式不正确\r\n" + ex1.ToString());
                return;
            }
            // SysLaserTotalPower comes from the last button16 read. For example, 50 of 200 gives
            // 25, which becomes SelectedIndex 25.
            PWMValue = (PWMValue*100/SysLaserTotalPower);
            uint temp = (uint)PWMValue; 
            comboBox2.SelectedIndex=(int)temp;
        }

        /// <summary>
        /// Same steps as the touch-leave handler, triggered when the text box loses mouse capture.
        /// </summary>
        private void textBox20_LostMouseCapture(object sender, MouseEventArgs e)
        {
            float PWMValue=0;
            try
            {
            }
            catch (System.Exception ex1)
            {
                if (LanguageFlag == 1)
                    MessageBox.Show("The input data format is incorrect\r\n" + ex1.ToString());
                else
                    MessageBox.Show("输入数据格式不正确\r\n" + ex1.ToString());
                return;
            }
            PWMValue = (PWMValue * 100 / SysLaserTotalPower);
            uint temp = (uint)PWMValue;
            comboBox2.SelectedIndex = (int)temp;
        }

        /// <summary>
        /// Same steps as the touch-leave handler, but only when Enter is pressed. Other keys do
        /// nothing.
        /// </summary>
        private void textBox20_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                float PWMValue=0;
                try
                {
                }
                catch (System.Exception ex1)
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("The input data format is incorrect\r\n" + ex1.ToString());
                    else
                        MessageBox.Show("输入数据格式不正确\r\n" + ex1.ToString());
                    return;
                }
                PWMValue = (PWMValue * 100 / SysLaserTotalPower);
                uint temp = (uint)PWMValue;
                comboBox2.SelectedIndex = (int)temp;
             }
        }



        /// <summary>
        /// Reads the safety-check enable word and shows each of its bits 0 to 16 in its own check
        /// box. button19 writes the same bit layout, so the two must stay in sync.
        /// </summary>
        private void button18_Click(object sender, RoutedEventArgs e)
        {
            // One request id. The reply record with low 16 bits equal to 6 is handled below.
            uint[] ParaList = new uint[]{ 69206022};
            try
            {
                byte[] Command = new byte[1000];
                int rtn;
                int index = 0;
                uint Para = 0;
                uint Data = 0;
                byte[] tmp = new byte[4];
                Data = 0;
                Data = Data << 16;
                Para = 1;
                foreach (UInt32 temp in ParaList)
                {
                    Para = temp;
                    // Only an id equal to 2097168 would get Data added. Data is zero, so every id
                    // is sent unchanged.
                    if (Para == 2097168)
                        Para = Para + Data;
                    tmp = System.BitConverter.GetBytes(Para);
                    Command[index++] = tmp[3];
                    Command[index++] = tmp[2];
                    Command[index++] = tmp[1];
                    Command[index++] = tmp[0];
                }

                rtn = myUARTCommPro.UartCmdSend(0xffff, 0x31, Command, index, ref myRSComStruct);
                if (rtn > 0)
                {
                    // Same 8-byte record layout as button16: a big-endian id, then a big-endian
                    // value.
                    int Count = myRSComStruct.RecLength / 8;
                    
                    uint tempPara = 0;
                    UInt32 tempData = 0;
                    for (int j = 0; j < Count; j++)
                    {
                        tmp[3] = myRSComStruct.RecDada[j * 8 ];
                        tmp[2] = myRSComStruct.RecDada[j * 8 + 1];
                        tmp[1] = myRSComStruct.RecDada[j * 8 + 2];
                        tmp[0] = myRSComStruct.RecDada[j * 8 + 3];
                        tempPara = System.BitConverter.ToUInt32(tmp, 0);
                        // Only the low 16 bits of the returned id decide the case.
                        tempPara = tempPara & 0xffff;
                        tmp[3] = myRSComStruct.RecDada[j * 8 + 4];
                        tmp[2] = myRSComStruct.RecDada[j * 8 + 5];
                        tmp[1] = myRSComStruct.RecDada[j * 8 + 6];
                        tmp[0] = myRSComStruct.RecDada[j * 8 + 7];
                        switch (tempPara)
                        {
                            //6：安全检测参数配置
                            case 6:
                                // Treated as unsigned so all 32 bits can be tested as flags. Each
                                // check box is set to true or false, so no box keeps a value from
                                // an earlier read.
                                tempData = System.BitConverter.ToUInt32(tmp, 0);
                                if ((tempData & 0x00000001) == 0x00000001)  
                                    checkBox_InterLockCheckEn.IsChecked = true;
                                else
                                    checkBox_InterLockCheckEn.IsChecked = false;
                                if ((tempData & 0x00000002) == 0x00000002)    
                                    checkBox_ACDC1CheckEn.IsChecked = true;
                                else
                                    checkBox_ACDC1CheckEn.IsChecked = false;
                                if ((tempData & 0x00000004) == 0x00000004)     
                                    checkBox_ACDC2CheckEn.IsChecked = true;
                                else
                                    checkBox_ACDC2CheckEn.IsChecked = false;
                                if ((tempData & 0x00000008) == 0x00000008)    
                                    checkBox_CurDriverCheckEn.IsChecked = true;
                                else
                                    checkBox_CurDriverCheckEn.IsChecked = false;
                                if ((tempData & 0x00000010) == 0x00000010)    
                                    checkBox_LaserCheckEn.IsChecked = true;
                                else
                                    checkBox_LaserCheckEn.IsChecked = false;
                                if ((tempData & 0x00000020) == 0x00000020)    
                                    checkBox_LaserPowerrCheckEn.IsChecked = true;
                                else
                                    checkBox_LaserPowerrCheckEn.IsChecked = false;
                                // From bit 6 on, GetbitValue is used in place of an explicit mask.
                                // GetbitValue(tempData, 6) gives the same result as testing
                                // 0x00000040.
                                if (GetbitValue(tempData,6))    
                                    checkBox_LaserFiberErrCheckEn.IsChecked = true;
                                else
                                    checkBox_LaserFiberErrCheckEn.IsChecked = false;
                                if (GetbitValue(tempData, 7))     
                                    checkBox_CurDrvOKType.IsChecked = true;
                                else
                                    checkBox_CurDrvOKType.IsChecked = false;
                                if (GetbitValue(tempData, 8))    
                                    checkBox12.IsChecked = true;
                                else
                                    checkBox12.IsChecked = false;

                                if (GetbitValue(tempData, 9))    
                                    checkBox21.IsChecked = true;
                                else
                                    checkBox21.IsChecked = false;
                                if (GetbitValue(tempData, 10))    
                                    checkBox22.IsChecked = true;
                                else
                                    checkBox22.IsChecked = false;
                                if (GetbitValue(tempData, 11))     
                                    checkBox23.IsChecked = true;
                                else
                                    checkBox23.IsChecked = false;
                                if (GetbitValue(tempData, 12))     
                                    HumCheckEN.IsChecked = true;
                                else
                                    HumCheckEN.IsChecked = false;
                                if (GetbitValue(tempData, 13))    
                                    WaterFlowCheckEN.IsChecked = true;
                                else
                                    WaterFlowCheckEN.IsChecked = false;
                                if (GetbitValue(tempData, 14))    
                                    EmissionParaSavedModeEN.IsChecked = true;
                                else
                                    EmissionParaSavedModeEN.IsChecked = false;
                                if (GetbitValue(tempData, 15))    
                                    PowerSlowUpModeEN.IsChecked = true;
                                else
                                    PowerSlowUpModeEN.IsChecked = false;
                                // Bit 16 is the highest flag read. Bits 17 to 31 of the value are
                                // ignored.
                                if (GetbitValue(tempData, 16))     
                                    checkBox_InterLockAlarmEN.IsChecked = true;
                                else
                                    checkBox_InterLockAlarmEN.IsChecked = false; 
                                break;
                            default:
                                break;
                        }
                    }
                    if (LanguageFlag == 1)
                        MessageBox.Show("Read Succeed");
                    else
                        MessageBox.Show("读取成功");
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
        /// Writes the safety-check enable word built from the same check boxes button18 fills, as
        /// one id/value pair of 8 bytes.
        /// </summary>
        private void button19_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                byte[] Command = new byte[1000];
                int rtn;
                int index = 0;
                uint Data = 1;
                byte[] Datatemp = new byte[4];
                // Same id that button18 requests, sent big-endian.
                Data = 69206022;
                Datatemp = System.BitConverter.GetBytes(Data);
                Command[index++] = Datatemp[3];
                Command[index++] = Datatemp[2];
                Command[index++] = Datatemp[1];
                Command[index++] = Datatemp[0];

                // Starts from zero so unchecked boxes leave their bits clear. IsChecked is a
                // nullable bool, so an indeterminate (null) box counts as unchecked.
                Data = 0;
                if (checkBox_InterLockCheckEn.IsChecked==true)
                    Data |= 0x00000001;
                if (checkBox_ACDC1CheckEn.IsChecked == true)
                    Data |= 0x00000002;
                if (checkBox_ACDC2CheckEn.IsChecked == true)
                    Data |= 0x00000004;
                if (checkBox_CurDriverCheckEn.IsChecked == true)
                    Data |= 0x00000008;
                if (checkBox_LaserCheckEn.IsChecked == true)
                    Data |= 0x00000010;
                if (checkBox_LaserPowerrCheckEn.IsChecked == true)
                    Data |= 0x00000020;
                if (checkBox_LaserFiberErrCheckEn.IsChecked == true)
                    Data |= 0x00000040;
                if (checkBox_CurDrvOKType.IsChecked == true)
                    Data |= 0x00000080;
                if (checkBox12.IsChecked == true)
                    Data |= 0x00000100;
                if (checkBox21.IsChecked == true)
                    Data |= 0x00000200;
                if (checkBox22.IsChecked == true)
                    Data |= 0x00000400;
                if (checkBox23.IsChecked == true)
                    Data |= 0x00000800;
                if (HumCheckEN.IsChecked == true)
                    Data |= 0x00001000;
                if (WaterFlowCheckEN.IsChecked == true)
                    Data |= 0x00002000;
                if (EmissionParaSavedModeEN.IsChecked == true)
                    Data |= 0x00004000;
                if (PowerSlowUpModeEN.IsChecked == true)
                    Data |= 0x00008000;
                if (checkBox_InterLockAlarmEN.IsChecked == true)
                    Data |= 0x00010000;
                // Sent big-endian like the id. For example, with only the first two boxes checked
                // the value is 0x3, sent as 00 00 00 03.
                Datatemp = System.BitConverter.GetBytes(Data);
                Command[index++] = Datatemp[3];
                Command[index++] = Datatemp[2];
                Command[index++] = Datatemp[1];
                Command[index++] = Datatemp[0];

                rtn = myUARTCommPro.UartCmdSend(0xffff, 0x32, Command, index, ref myRSComStruct);
                if (rtn > 0)
                {
                    // A reply Para of 0xAA means the device accepted the write. Anything else is
                    // reported as a refusal.
                    if (myRSComStruct.Para == 0xAA)
                        if (LanguageFlag == 1)
                            MessageBox.Show("Succeed");
                        else
                            MessageBox.Show("下载成功");
                    else
                        if (LanguageFlag == 1)
                            MessageBox.Show("No permission to download.");
                        else
                            MessageBox.Show("没有权限，无法下载");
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
        /// Sends command 0x3d with no payload (length 0) and shows the first four reply bytes.
        /// </summary>
        private void button20_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                byte[] Command = new byte[1000];
                int rtn;

                rtn = myUARTCommPro.UartCmdSend(0xffff, 0x3d, Command, 0, ref myRSComStruct);
                if (rtn > 0)
                {
                    // Byte 0 is shown with 2000 added, so 5 appears as 2005. Bytes 1 and 2 are
                    // shown as they are.
                    textBox12.Text = (2000 + myRSComStruct.RecDada[0]).ToString();
                    textBox13.Text = myRSComStruct.RecDada[1].ToString();
                    textBox14.Text = myRSComStruct.RecDada[2].ToString();
                    // Byte 3 is the count included in the success message. Each reply byte is read
                    // without checking RecLength, so a short reply ends in the outer catch.
                    if (LanguageFlag == 1)
                        MessageBox.Show("Read succeed，numbers of error locking ：" + myRSComStruct.RecDada[3].ToString());
                    else
                        MessageBox.Show("读取成功，锁定错误次数：" + myRSComStruct.RecDada[3].ToString() + "次");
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
        /// Reads one parameter and shows it in textBox16. The flow is the same as button16, with a
        /// single id.
        /// </summary>
        private void button21_Click(object sender, RoutedEventArgs e)
        {
            uint[] ParaList = new uint[] {69206031 };
            try
            {
                byte[] Command = new byte[1000];
                int rtn;
                int index = 0;
                uint Para = 0;
                byte[] tmp = new byte[4];
                Para = 1;
                foreach (UInt32 temp in ParaList)
                {
                    Para = temp;
                    tmp = System.BitConverter.GetBytes(Para);
                    Command[index++] = tmp[3];
                    Command[index++] = tmp[2];
                    Command[index++] = tmp[1];
                    Command[index++] = tmp[0];
                }

                rtn = myUARTCommPro.UartCmdSend(0xffff, 0x31, Command, index, ref myRSComStruct);
                if (rtn > 0)
                {
                    int Count = myRSComStruct.RecLength / 8;
                    
                    uint tempPara = 0;
                    int tempData = 0;
                    for (int j = 0; j < Count; j++)
                    {
                        tmp[3] = myRSComStruct.RecDada[j * 8 ];
                        tmp[2] = myRSComStruct.RecDada[j * 8 + 1];
                        tmp[1] = myRSComStruct.RecDada[j * 8 + 2];
                        tmp[0] = myRSComStruct.RecDada[j * 8 + 3];
                        tempPara = System.BitConverter.ToUInt32(tmp, 0);
                        // The record whose id has low 16 bits of 15 is the one shown. Other
                        // records are skipped.
                        tempPara = tempPara & 0xffff;
                        tmp[3] = myRSComStruct.RecDada[j * 8 + 4];
                        tmp[2] = myRSComStruct.RecDada[j * 8 + 5];
                        tmp[1] = myRSComStruct.RecDada[j * 8 + 6];
                        tmp[0] = myRSComStruct.RecDada[j * 8 + 7];
                        switch (tempPara)
                        {
                            case 15:
                                // Converted as a signed 32-bit integer, so a value with the top
                                // bit set is shown as negative.
                                tempData = System.BitConverter.ToInt32(tmp, 0);
                                textBox16.Text = tempData.ToString();
                                break;
                            default:
                                break;
                        }
                    }
                    if (LanguageFlag == 1)
                        MessageBox.Show("Read Succeed");
                    else
                        MessageBox.Show("读取成功");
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
        /// Sends command 0x3e whose payload is the bytes that strToHexByte2 returns for textBox18's
        /// text. The payload length is that array's length.
        /// </summary>
        private void button22_Click(object sender, RoutedEventArgs e)
        {
            byte[] Command = new byte[1000];
            int rtn;
            try
            {
                // Replaces the preallocated buffer. Any exception thrown by the conversion is
                // handled by the outer catch, and nothing is sent.
                Command = strToHexByte2(textBox18.Text);

                rtn = myUARTCommPro.UartCmdSend(0xffff, 0x3e, Command, Command.Length, ref myRSComStruct);
                if (rtn > 0)
                {
                    // Unlike the write handlers, success is read from the first reply data byte
                    // (0xaa), not from myRSComStruct.Para.
                    if (myRSComStruct.RecDada[0] == 0xaa)
                        if (LanguageFlag == 1)
                            MessageBox.Show("Initializtion succeed");
                        else
                            MessageBox.Show("初始化成功");
                    else if (LanguageFlag == 1)
                        MessageBox.Show("Initializtion failed");
                    else
                        MessageBox.Show("初始化失败");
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
        /// Returns whether bit index (0 is least significant) of input is set. Indexes of 32 or
        /// more return false.
        /// </summary>
        private bool GetbitValue(uint input, int index)
        { 
             if(index>=32) return false;
             // Shifting left by 31-index moves the chosen bit to bit 31 and discards the bits
             // above it. The right shift by 31 then leaves only that bit. For example, index 6
             // with input 0x40: 0x40 << 25 gives 0x80000000, and >> 31 gives 1.
             uint input1 = (input << (31-index));
                input1 = (input1 >> 31);
            if (input1 != 0) return true;

            return false;
        }
    }
}
