/*
 * Relabels the main window in English, applies feature visibility read from a local XML config,
 * and handles buttons that exchange commands with the laser controller over the serial link. The
 * text commands RUT/RDT and SUT/SDT go through UartCmdSendString, and the reply line ends in the
 * value as its last space-separated token. The binary commands 0x41 to 0x44 go through
 * UartCmdSend, which fills the shared myRSComStruct with reply bytes and a length that the
 * handlers then check. LanguageFlag, set to 1 by the English handler, chooses English or Chinese
 * message text in the binary-command handlers. Every serial handler treats a non-positive status
 * from its first command as a timeout and shows any exception in a message box.
 */
namespace SolreZo {
    using System;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;

    using System.IO.Ports;
    using System.Xml;

    public partial class MainWindow : Window {

        /// <summary>
        /// Runs when English is chosen. It overwrites the caption of each named control with fixed
        /// English text, then reads Config.xml to decide which tabs and group boxes stay visible
        /// and whether a custom title replaces the default one.
        /// </summary>
        private void English_Click(object sender, RoutedEventArgs e) {
            // The other handlers in this file compare against exactly 1 to choose English
            // messages; any other value makes them show the Chinese text.
            LanguageFlag = 1;
            label1.Content = "Program is running";

            // A TitleEnglish element in the config, read further down, can replace this title,
            // because the config is applied after the captions are set.
            myWindow.Title = "Single Module Laser Software V3.2 By Obvevia";

            groupBox1.Header = "Serial Port";
            button1.Content = "Get Port";
            button2.Content = "Open Port";
            button3.Content = "Close Port";

            tabItem1.Header = "SysInfo";
            tabItem2.Header = "Emission";
            tabItem3.Header = "Laser Status";
            tabItem6.Header = "Laser monitor";
            tabItem7.Header = "System Set";
            tabItem4.Header = "LaserPower Set";
            tabItem5.Header = "Protect Enable";
            TabErrrecord.Header = "Read AlarmRecord";

            button4.Content = "Read firmware info";
            label2.Content = "MCU ID";
            label4.Content = "Secret Key";
            button5.Content = "Read SN";
            label3.Content = "8bytes Password";
            button6.Content = "Check Password";
            button7.Content = "Set New Password";
            label22.Content = "Factory reset Password";
            button22.Content = "Factory reset";
            groupBox2.Header = "Timed Lock";
            label15.Content = "Locked Time";
            label16.Content = "Y";
            label17.Content = "M";
            label18.Content = "D";
            label20.Content = "Laser SN";
            label21.Content = "8bytes Lock Password";
            label19.Content = "Encrypted License";
            PowerOntimeLable.Content = "PowerOnTime(S）";
            EmissionTimeLable.Content = "EmissionTime(S)";
            button13.Content = "Set SN";
            button21.Content = "Read SN";
            button14.Content = "Set Password";
            button20.Content = "Read Locked Time";
            button9.Content = "Get License";
            button_LOCK.Content = "Set Lcoked Time";
            button_SetPowerOnTime.Content = "Set New PowerOn Time";
            button_useTimeClear.Content = "Clear Poweron Time";

            groupBox3.Header = "System Time Set";
            label8.Content = "Time";
            label9.Content = "Y";
            label10.Content = "M";
            label11.Content = "D";
            label12.Content = "H";
            label13.Content = "M";
            label14.Content = "S";

            button12.Content = "Get Computer Time";
            button10.Content = "Get Laser Time";
            button11.Content = "Set Laser Time";

            label5.Content = "Frequency";
            label6.Content = "Duty";
            label7.Content = "Power(%)";
            button8.Content = "Set";
            button26.Content = "Emission On";

            groupBox4.Header = "Front panel Status";
            groupBox5.Header = "Rear panel Status";
            groupBox7.Header = "Laser Alarm Status";
            groupBox8.Header = "Laser parameters";
            Lable_LaserKey.Content = "Laser Button";
            Lable_ONREM.Content = "ON/REM";
            Lable_ADDC1.Content = "ACDC1";
            Lable_ADDC2.Content = "ACDC2";
            Lable_AlarmLed.Content = "Alarm Led";
            CurrentDriver.Content = "CurrentDriver";
            Relay.Content = "Relay";
            FFU.Content = "For future Use";
            Lable_FFU2.Content = "For future Use";
            Lable_FFU3.Content = "For future Use";
            Lable_AD_232.Content = "AD/232";
            Lable_MOD.Content = "MOD";

            // These labels reuse controls named as spare slots, and two of them now carry real
            // captions while the rest stay as placeholders.
            Lable_FFU4.Content = "Obvevia License";
            Lable_FFU5.Content = "Fiber ERR";
            Lable_FFU6.Content = "For future Use";
            Lable_FFU7.Content = "For future Use";
            Lable_FFU8.Content = "For future Use";
            Lable_FFU9.Content = "For future Use";
            Lable_FFU10.Content = "For future Use";


            Lable_LaserPowerAlarm.Content = "LaserPowerAlarm";
            Lable_LaserFiberAlarm.Content = "LaserFiberAlarm";
            Lable_CurrentDriverAlarm.Content = "CurrentDriverAlarm";
            Lable_ACDC2Alarm.Content = "ACDC2Alarm";
            Lable_ACDC1Alarm.Content = "ACDC1Alarm";
            Lable_InterlockAlarm.Content = "InterlockAlarm";
            Label_WaterFlowAlarm.Content = "WaterFlowAlarm";
            Label_DewAlarm.Content = "DewAlarm";
            Label_LaserButtonAlarm.Content = "LaserButtonAlarm";
            Label_LaserLocked.Content = "LaserLocked";
            Label_MCUVoltageAlarm.Content = "MCUVoltageAlarm";
            Label_Temperature4Alarm.Content = "Temperature4Alarm";
            Label_Temperature3Alarm.Content = "Temperature3Alarm";
            Label_Temperature2Alarm.Content = "Temperature2Alarm";
            Label_Temperature1Alarm.Content = "Temperature1Alarm";
            buttonErrRST.Content = "Alarm Reset";

            button15.Content = "Get";
            Lable_MCUVoltage.Content = "MCUVoltage(V)";
            Label_MCUTemp.Content = "MCUTemperature(℃)";
            Label_EXT_AD.Content = "Ext.0-10V";
            Label_CurrentPower.Content = "Current Laser Power(%)";

            Label_InsideTemp.Content = "Inside Temperature(℃)";
            Label_InsideHum.Content = "Inside Humidity(%)";
            Label_LaserPowerONtime.Content = "Laser Power On Time";
            Label_LaserEmissionONtime.Content = "Emission ON Time";
            groupBox13.Header = "Parameters";
            Label_T1.Content = "Temperature1(℃)";
            Label_T2.Content = "Temperature2(℃)";
            Label_T3.Content = "Temperature3(℃)";
            Label_T4.Content = "Temperature4(℃)";
            Label_LaserFiberV.Content = "V1(V)";
            Label_LaserPowerV.Content = "V2(V)";
            button23.Content = "GET";

            groupBoxrrr.Header = "Parameters";
            label28.Content = "Laser Power(W)";
            label31.Content = "Max Power(%)";
            label36.Content = "Temperature High";
            label37.Content = "Temperature Low";
            labeltotalpowertime.Content = "Power On time";
            labeltotallasertime.Content = "Emission On time";
            labelHRTemHigh.Content = "Temperature HR";


            groupBoxsdd.Header = "Laser Power Calibration";
            button25.Content = "SET";
            button24.Content = "GET";

            label24.Content = "Laser Power Monitor K1";
            label25.Content = "Laser Power Monitor K2";
            label_CurK.Content = "Laser Power Reference1(%)";
            label_ADCurK.Content = "Laser Power Reference2(%)";
            label_LaserCheckVref1.Content = "Fiber Monitor Vref1";
            label_LaserchuguangK.Content = "Fiber Monitor Vref2";
            label_Cur100.Content = "100% DA(%)";
            label_Cur0.Content = "Bias Current(V)";

            button17.Content = "SET";
            button16.Content = "GET";

            groupBox6.Header = "Monitor Enable";

            groupBox11.Header = "Monitor Enable";
            Label_InterLockEn.Content = "InterLockEn";
            Label_ACDC1En.Content = "ACDC1En";
            Label_ACDC2En.Content = "ACDC2En";
            Label_Curdrv1En.Content = "CurDriverEn";
            Label_FiberEN.Content = "Laser En";
            Label_PowerEN.Content = "Laser Power En";
            Laber_FiberBreakEn.Content = "FiberBreakEn";
            Label_CurDriverHighNormal.Content = "CurDriverHighNormal";
            Laber_T1En.Content = "T1 En";
            Laber_T2En.Content = "T2 En";
            Laber_T3En.Content = "T3 En";
            Laber_T4En.Content = "T4 En";
            Laber_DewEn.Content = "Dew En";
            button_FiberErrRst.Content = "Reset Fiber Break Alarm";
            button19.Content = "SET";
            button18.Content = "GET";

            button_ReadAlarmRecord.Content = "Read Alarm Record";
            button31.Content = "Clear Alarm Record";
            labelwaterflowlow.Content = "Water Flow Low(L/min)";
            labelEXTADK.Content = "Ext AD K(0.8-1.2)";
            groupBox3_Copy.Header = "Slow Rise & Slow Fall";
            label23.Content = "RiseTime(ms)";
            label26.Content = "FallTime(ms)";
            button33.Content = "Get";
            button34.Content = "Set";
            Label_CurPersent.Content = "CurPersent";
            Label_CurTruePersent.Content = "TruePersent";
            Label_LaserPowerV1.Content = "LaserV";
            Label_LaserPowerP.Content = "LaserP";
            Laber_WaterFlowEn.Content = "Water Flow AlarmEn";
            Laber_EmissionSaveEn.Content = "EmiPara SaveEn";
            Laber_PowerSlowUp.Content = "Power Slow UP";
            Laber_InterLockAlarmEN.Content = "InterLock AlarmEn";
            Label_FiberOutInterLockAlarm.Content = "OutFiber Interlock";
            Thigh_OutFiber.Content = "OutFiber T High";
            Tlow_OutFiber.Content = "OutFiber T Low";
            Label_DewPoint.Content = "Dew Temperature";
            Label_LaserEmissionfreq.Content = "Emission Freq(HZ)";
            Label_LaserEmissionduty.Content = "Emission Duty";
            Label_LaserPoweW.Content = "Laser Power(W)";

            button7_Copy.Content = "Set to User Mode";
            button22_Copy.Content = "Get Dynamic Code";
            label22_Copy.Content = "Dynamic Code";
            label22_Copy1.Content = "Obvevia License";
            button22_Copy1.Content = "Check License";
            label22_Copy2.Content = "License Time";
            button22_Copy2.Content = "Get License Time";

            LicenseTime_Text.Content = "License Time";
            groupBox3_Copy1.Header = "Factory Mode";
            label29.Content = "Y";
            label30.Content = "M";
            label32.Content = "D";

            // The config is reloaded from disk on every switch to English, so edits made to the
            // file while the program runs take effect the next time English is chosen.
            XmlDocument xDoc = new XmlDocument();//建立与配置文件的连接  

            // Load throws if the file is missing or cannot be parsed; either case falls through to
            // the catch, which writes a default file.
            try {
                xDoc.Load("Config.xml");
            }
            catch (System.Exception) {
                // Creating the writer on this path replaces any existing Config.xml, so a
                // malformed file is overwritten. The default holds one item with id 1 and the
                // elements SoftFunc, IP and PASSWORD.
                XmlTextWriter xmlWrite = new XmlTextWriter("Config.xml", Encoding.UTF8);
                xmlWrite.Formatting = Formatting.Indented;
                xmlWrite.WriteStartDocument();
                xmlWrite.WriteStartElement("Config");
                xmlWrite.WriteStartElement("item");
                xmlWrite.WriteAttributeString("id", "1");
                xmlWrite.WriteElementString("SoftFunc", "1234");
                xmlWrite.WriteElementString("IP", "192.168.0.10");
                xmlWrite.WriteElementString("PASSWORD", "1234");
                xmlWrite.WriteEndElement();
                xmlWrite.WriteEndElement();
                xmlWrite.WriteEndDocument();
                xmlWrite.Close();
                // Reloading the file that was just written means the lookup below always runs on a
                // parsed document, whether it came from an existing file or from the default.
                xDoc.Load("Config.xml");
            }

            // SelectSingleNode looks for a root element named Config. Each child is then cast to
            // XmlElement, so the loop expects the root's children to be elements.
            XmlNodeList xNodelist = xDoc.SelectSingleNode("Config").ChildNodes;

            foreach (XmlNode xNode in xNodelist)
            {
                XmlElement xE = (XmlElement)xNode;

                // Only the first item whose id attribute is exactly "1" is applied, and the break
                // below stops the scan, so later items with the same id are ignored.
                if (xE.GetAttribute("id") == "1")
                {
                    XmlNodeList xsubNodelist = xE.ChildNodes;

                    foreach (XmlNode xsubNode in xsubNodelist)
                    {
                        XmlElement xsubE = (XmlElement)xsubNode;

                        // Sub-elements are matched by exact, case-sensitive name. Any element not
                        // named here, such as PASSWORD, is read past without effect.
                        if (xsubE.Name == "SoftFunc")
                        {
                            // The exact text "9527" shows the System Set, LaserPower Set and
                            // Protect Enable tabs together with the time-set and timed-lock group
                            // boxes. This is the only branch that makes them visible again after
                            // an earlier switch collapsed them.
                            if (xsubE.InnerText == "9527")
                            {
                                tabItem7.Visibility = System.Windows.Visibility.Visible;
                                tabItem4.Visibility = System.Windows.Visibility.Visible;
                                tabItem5.Visibility = System.Windows.Visibility.Visible;
                                groupBox3.Visibility = System.Windows.Visibility.Visible;
                                groupBox2.Visibility = System.Windows.Visibility.Visible;
                            }
                            else if (xsubE.InnerText == "8801")
                            {
                                // The value "8801" hides the same three tabs and the time-set box
                                // but leaves groupBox2 (Timed Lock) in whatever state it already
                                // had.
                                tabItem7.Visibility = System.Windows.Visibility.Collapsed;
                                tabItem4.Visibility = System.Windows.Visibility.Collapsed;
                                tabItem5.Visibility = System.Windows.Visibility.Collapsed;
                                groupBox3.Visibility = System.Windows.Visibility.Collapsed;
                            }
                            else
                            {
                                // Any other SoftFunc text hides all five. The default file written
                                // above stores a value that matches neither recognised string, so
                                // a freshly created config lands here.
                                tabItem7.Visibility = System.Windows.Visibility.Collapsed;
                                tabItem4.Visibility = System.Windows.Visibility.Collapsed;
                                tabItem5.Visibility = System.Windows.Visibility.Collapsed;
                                groupBox3.Visibility = System.Windows.Visibility.Collapsed;
                                groupBox2.Visibility = System.Windows.Visibility.Collapsed; 
                            }
                        }

                        else if (xsubE.Name == "IP")
                        {
                            if (xsubE.InnerText == "192.168.0.1")
                            {
                            }
                        }
                        else if (xsubE.Name == "TitleEnglish")
                        {
                            // This overrides the hard-coded English title set at the top of the
                            // method, because the config is applied after that line.
                            myWindow.Title = xsubE.InnerText;
                        }

                    }

                    // Leaves the outer loop once the id 1 item has been processed, so the first
                    // matching item wins.
                    break;
                }
            }
        }


        /// <summary>
        /// Reads the two slow rise/fall times from the device, one after the other. RUT fills
        /// textBox20 and RDT fills textBox23, and the second request is sent only after the first
        /// reply has been parsed.
        /// </summary>
        private void button33_Click(object sender, RoutedEventArgs e) {
            try {
                string Correctreply = null;

                // The command is the three letters followed by a carriage return. The reply text
                // comes back through Correctreply, and a positive status means a reply arrived.
                int ComStatu = myUARTCommPro.UartCmdSendString("RUT" + '\r', ref Correctreply, out ComStatu);

                if (ComStatu > 0) {
                    // A reply that does not echo the command name is shown to the user as-is and
                    // the handler stops. In that case textBox23 is not refreshed either.
                    if (Correctreply.IndexOf("RUT") < 0) {
                        MessageBox.Show(Correctreply);
                        return;
                    }

                    // Drops everything up to and including each space until none is left after
                    // position 0, keeping only the last token. For example, "RUT 150" becomes
                    // "150".
                    int iii = Correctreply.IndexOf(' ');
                    while (iii > 0) {
                        Correctreply = Correctreply.Remove(0, iii + 1);
                        iii = Correctreply.IndexOf(' ');
                    }

                    // Convert.ToSingle throws on text that is not a number, and the catch below
                    // then shows the exception. Round-tripping through float also normalises the
                    // text, so "150.0" is displayed as "150".
                    float data = Convert.ToSingle(Correctreply);
                    textBox20.Text = data.ToString();

                    // Correctreply is reused for the second command. If this request does not
                    // succeed, the method ends silently after textBox20 has already been updated.
                    ComStatu = myUARTCommPro.UartCmdSendString("RDT" + '\r', ref Correctreply, out ComStatu);
                    if (ComStatu > 0) {
                        if (Correctreply.IndexOf("RDT") < 0) {
                            MessageBox.Show(Correctreply);
                            return;
                        }

                        iii = Correctreply.IndexOf(' ');
                        while (iii > 0) {
                            Correctreply = Correctreply.Remove(0, iii + 1);
                            iii = Correctreply.IndexOf(' ');
                        }

                        // RDT is parsed the same way as RUT: the last space-separated token is
                        // converted to float and shown in textBox23.
                        data = Convert.ToSingle(Correctreply);
                        textBox23.Text = data.ToString();

                        MessageBox.Show("Get Success");
                    }
                }
                else   //time out
                {
                    // Only a failure of the first command reaches this branch, because the second
                    // command's status is checked inside the success path.
                    MessageBox.Show("Communication Timeout");
                    return;
                }
            }
            catch (System.Exception ex) {
                // Parsing errors and serial exceptions both end here, and the full exception text
                // is shown in the box.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Sends the two slow rise/fall times to the device in order, SUT with textBox20 and then
        /// SDT with textBox23. The value text is appended straight after the command name without
        /// any local check.
        /// </summary>
        private void button34_Click(object sender, RoutedEventArgs e) {
            try {
                string Correctreply = null;

                // The box text is sent unparsed, so whatever the user typed goes to the device,
                // and any rejection comes back as a reply that the check below displays.
                int ComStatu = myUARTCommPro.UartCmdSendString("SUT" + textBox20.Text + '\r', ref Correctreply, out ComStatu);

                if (ComStatu > 0) {
                    if (Correctreply.IndexOf("SUT") < 0) {
                        MessageBox.Show(Correctreply);
                        return;
                    }

                    // SDT is sent only after SUT's reply echoes its name. If SUT is refused, the
                    // fall time is never sent.
                    ComStatu = myUARTCommPro.UartCmdSendString("SDT" + textBox23.Text + '\r', ref Correctreply, out ComStatu);

                    if (ComStatu > 0) {
                        if (Correctreply.IndexOf("SDT") < 0) {
                            MessageBox.Show(Correctreply);
                            return;
                        }
                        MessageBox.Show("Get Success");
                    }
                }
                else   //time out
                {
                    MessageBox.Show("Communication Timeout");
                    return;
                }

            }
            catch (System.Exception ex) {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Sends command 0xffff/0x42 with a three-byte date payload of year offset, month and day
        /// taken from textBox24, textBox25 and textBox28, then reports the outcome from the first
        /// reply byte.
        /// </summary>
        private void settousermode_Click(object sender, RoutedEventArgs e) {
            try {
                Byte[] sendDataBuffer = new Byte[1000];
                int ComStatu;

                int i = 0;

                // The year is stored as its offset from 2000 in one byte. For example, "2025"
                // becomes 25. The cast keeps only the low eight bits of the difference.
                sendDataBuffer[i++] = (byte)(System.Convert.ToUInt32(textBox24.Text) - 2000);
                sendDataBuffer[i++] = System.Convert.ToByte(textBox25.Text);
                sendDataBuffer[i++] = System.Convert.ToByte(textBox28.Text);

                // i has reached 3 here, so only the three filled bytes of the 1000-byte buffer are
                // sent. The reply bytes and length are written into the shared myRSComStruct.
                ComStatu = myUARTCommPro.UartCmdSend(0xffff, 0x42, sendDataBuffer, i, ref myRSComStruct);

                if (ComStatu > 0) {
                    // A first reply byte of 0xaa counts as success. Any other value is reported as
                    // the device already being in the requested mode.
                    if (myRSComStruct.RecDada[0] == 0xaa) {
                        if (LanguageFlag == 1)
                            MessageBox.Show("Set Success");
                        else
                            MessageBox.Show("设置出厂模式成功");
                    }
                    else {
                        // The English and Chinese wordings for this outcome differ, but both are
                        // chosen by the same first-byte check above.
                        if (LanguageFlag == 1)
                            MessageBox.Show("It was User Mode");
                        else
                            MessageBox.Show("已经是出厂模式");
                    }

                }
                else   //time out
                {
                    // The Chinese timeout text asks the user to check the cable, the device power
                    // and the serial port choice; the English text just reports a timeout.
                    if (LanguageFlag == 1)
                        MessageBox.Show("Time Out");
                    else
                        MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
                    return;
                }
            }
            catch (System.Exception ex) {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Asks the device for a code with command 0x41 and shows it in Dynamiccode_Text. A reply
        /// counts as valid only when exactly ten bytes arrive.
        /// </summary>
        private void ReadDynamic_code_Click(object sender, RoutedEventArgs e) {
            try {
                Byte[] sendDataBuffer = new Byte[1000];
                int ComStatu;

                int i = 0;

                // Command 0x41 with an empty payload; only the reply carries data.
                ComStatu = myUARTCommPro.UartCmdSend(0xffff, 0x41, sendDataBuffer, i, ref myRSComStruct);

                if (ComStatu > 0) {
                    // Any reply length other than 10 is reported as a failed read, and the text
                    // box keeps its previous content.
                    if (myRSComStruct.RecLength == 10)
                    {


                        // BytesToString receives the received length together with the buffer, so
                        // only the ten reply bytes are turned into text.
                        Dynamiccode_Text.Text = BytesToString(myRSComStruct.RecDada, myRSComStruct.RecLength);
                        if (LanguageFlag == 1)
                            MessageBox.Show("Read Success");
                        else
                            MessageBox.Show("读取成功");
                    }
                    else {

                        if (LanguageFlag == 1)
                            MessageBox.Show("Get Fail");
                        else
                            MessageBox.Show("读取失败");

                    }
                }
                else   //time out
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("Time Out");
                    else
                        MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
                    return;
                }
            }
            catch (System.Exception ex) {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Sends the license text typed by the user with command 0x44 and reports the device's
        /// answer from the first reply byte.
        /// </summary>
        private void Setlicense_Click(object sender, RoutedEventArgs e) {
            Byte[] sendDataBuffer = new Byte[1000];
            int ComStatu;

            try {
                // strToHexByte2 replaces the preallocated buffer, so the payload length is
                // whatever that conversion returns. It runs inside the try, so an exception from
                // it is shown by the catch below.
                sendDataBuffer = strToHexByte2(textBox_LicenseCode.Text);

                // The whole converted array is sent, so its length is decided by the license text
                // rather than by a fixed size.
                ComStatu = myUARTCommPro.UartCmdSend(0xffff, 0x44, sendDataBuffer, sendDataBuffer.Length, ref myRSComStruct);

                if (ComStatu > 0) {

                    // 0xaa in the first reply byte means the license was accepted. On rejection
                    // the Chinese message also shows the second reply byte after the failure text,
                    // while the English message does not.
                    if (myRSComStruct.RecDada[0] == 0xaa)
                        if (LanguageFlag == 1)
                            MessageBox.Show("Set succeed");
                        else
                            MessageBox.Show("设置成功");
                    else if (LanguageFlag == 1)
                        MessageBox.Show("Set failed");
                    else
                        MessageBox.Show("设置失败,错误次数" + myRSComStruct.RecDada[1].ToString());
                    return;

                }
                else   //time out
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("Time Out");
                    else
                        MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
                    return;
                }
            }
            catch (System.Exception ex) {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Reads the license expiry with command 0x43 and writes it into the LicenseTime_Text label
        /// instead of a message box. A valid reply has exactly four bytes, and the first three are
        /// read as year offset, month and day.
        /// </summary>
        private void ReadLicenseTime_Click(object sender, RoutedEventArgs e) {
            try {
                Byte[] sendDataBuffer = new Byte[1000];
                int ComStatu;

                int i = 0;

                // No payload is sent (length 0); only the reply carries data.
                ComStatu = myUARTCommPro.UartCmdSend(0xffff, 0x43, sendDataBuffer, i, ref myRSComStruct);

                if (ComStatu > 0) {
                    // Any other reply length is reported as a failed read, and the label is left
                    // unchanged.
                    if (myRSComStruct.RecLength == 4)
                    {
                        // A reply whose year, month and day bytes are all zero is shown as
                        // unlimited use instead of a date. The fourth byte is not read.
                        if (myRSComStruct.RecDada[0] == 0 && myRSComStruct.RecDada[1] == 0
    & myRSComStruct.RecDada[2] == 0) {
                            if (LanguageFlag == 1) {
                                LicenseTime_Text.Content = "Free Use";
                            }
                            else {
                                LicenseTime_Text.Content = "永久有效，无限制";
                            }

                        }
                        else {


                            // The date is formed by putting "20" before the year byte as decimal
                            // text. For example, the bytes 25, 6, 30 show as "2025-6-30", and
                            // month and day get no zero padding.
                            if (LanguageFlag == 1) {
                                LicenseTime_Text.Content = "20" + myRSComStruct.RecDada[0].ToString() + "-" + myRSComStruct.RecDada[1].ToString()
                                    + "-" + myRSComStruct.RecDada[2].ToString();
                            }
                            else {
                                LicenseTime_Text.Content = "20" + myRSComStruct.RecDada[0].ToString() + "年" + myRSComStruct.RecDada[1].ToString()
                                    + "月" + myRSComStruct.RecDada[2].ToString() + "日";
                            }
                        }
                    }
                    else {

                        // A reply of the wrong length only shows a message, so the label keeps
                        // whatever it showed before.
                        if (LanguageFlag == 1)
                            MessageBox.Show("Get Fail");
                        else
                            MessageBox.Show("读取失败");

                    }
                }
                else   //time out
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("Time Out");
                    else
                        MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
                    return;
                }
            }
            catch (System.Exception ex) {
                MessageBox.Show(ex.ToString());
            }
        }
    }
}
