/*
 * Reads a block of device parameters over a serial command and shows them in the window's text
 * boxes. The click handler builds a request of big-endian 32-bit addresses: a fixed list of 15,
 * then three runs of 11 consecutive addresses. It sends the request through
 * myUARTCommPro.UartCmdSend with command 0x31 and target 0xFFFF. On a positive return it walks the
 * reply in myRSComStruct as 8-byte address/value records, and the low 16 bits of each address
 * select which text box gets the decoded integer or float. LanguageFlag picks English or Chinese
 * message text, and SysLaserTotalPower is the only field it sets.
 */
namespace SolreZo {
    using System;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.IO.Ports;
    
    
    public partial class MainWindow : System.Windows.Window {

        /// <summary>
        /// Each text box is written as soon as its record is decoded. An address missing from the
        /// reply therefore leaves that box with whatever text it already had.
        /// </summary>
        private void button24_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Only the low 16 bits of each entry are matched when the reply is parsed. For
            // example, 0x620001A masks to 0x001A = 26, which is handled by case 26, and 0x420009E
            // masks to 158. The 15 entries take 60 bytes of the request.
            UInt32[] rtb_reg = {       //Read Total param addresses ;
	                       0x4200000,0x200001,0x6200002,0x6200003,0x4200004,0x6200013,0x6200014,0x6200015,0x6200016,
                           0x6200017,0x620001A,0x620001B,0x200005,0x420009E,0x420009F};
            try
            {
                // The request uses 15*4 + 3*11*4 = 60 + 132 = 192 bytes, well inside the 1000-byte
                // buffer. i ends as that byte count and is passed as the length to send.
                byte[] Output = new byte[1000];
                int tempnum;
                int i = 0;
                UInt32 word = 1;
                // This 4-byte buffer is reused later for decoding. During parsing it holds first a
                // record's address and then its value.
                byte[] bytes = new byte[4];

                foreach( UInt32 item in rtb_reg)
                {
                    word = item;
                    // BitConverter.GetBytes returns the machine's byte order. On a little-endian
                    // machine bytes[3] is the most significant byte, so copying 3..0 writes the
                    // word big-endian. For example, 0x6200013 goes out as 06 20 00 13.
                    bytes = BitConverter.GetBytes(word);              
                    Output[i++] = bytes[3];
                    Output[i++] = bytes[2];
                    Output[i++] = bytes[1];
                    Output[i++] = bytes[0];   
                }

                //read  address 
                for (UInt32 readCnt = 0; readCnt < 11; readCnt++)
                {
                    // This produces 0x200100 through 0x20010A. Masked to 16 bits these are
                    // 256..266, which match cases 256 to 266 below.
                    word = 0x200100 + readCnt;
                    bytes = BitConverter.GetBytes(word);
                    Output[i++] = bytes[3];
                    Output[i++] = bytes[2];
                    Output[i++] = bytes[1];
                    Output[i++] = bytes[0];
                }

                for (UInt32 readCnt = 0; readCnt < 11; readCnt++)
                {
                    // This produces 0x6200200 through 0x620020A. Their low 16 bits are 512..522,
                    // matching cases 512 to 522.
                    word = 0x6200200 + readCnt;
                    bytes = BitConverter.GetBytes(word);
                    Output[i++] = bytes[3];
                    Output[i++] = bytes[2];
                    Output[i++] = bytes[1];
                    Output[i++] = bytes[0];
                }
                //read  address
                for (UInt32 readCnt = 0; readCnt < 11; readCnt++)
                {
                    // This produces 0x6200300 through 0x620030A. Their low 16 bits are 768..778,
                    // matching cases 768 to 778.
                    word = 0x6200300 + readCnt;
                    bytes = BitConverter.GetBytes(word);
                    Output[i++] = bytes[3];
                    Output[i++] = bytes[2];
                    Output[i++] = bytes[1];
                    Output[i++] = bytes[0];
                }

                //解析接收到的数据
                tempnum = myUARTCommPro.UartCmdSend(0xFFFF, 0x31, Output, i, ref myRSComStruct);
                // A positive return from UartCmdSend is taken as a reply, with the received bytes
                // and their count left in myRSComStruct, which was passed by ref. Zero or negative
                // goes to the timeout branch.
                if (tempnum > 0)
                {
                    int cnt;
                    UInt32 tempaddress;
                    float tempdec;
                    // Each record is 8 bytes: a 4-byte big-endian address followed by a 4-byte
                    // big-endian value. Integer division drops any trailing partial record, so a
                    // RecLength of 196 gives 24 records and ignores the last 4 bytes.
                    cnt = myRSComStruct.RecLength / 8;
                    int inttemp;
                    tempaddress = 0;
                    tempdec = 0;
                    // i is reused here as the record index, now that the request length is no
                    // longer needed.
                    i = 0;
                    for (; i < cnt; i++)
                    {

                        // The four address bytes are stored in reverse into bytes. On a
                        // little-endian machine, ToUInt32 then rebuilds the same value the device
                        // sent.
                        bytes[3] = myRSComStruct.RecDada[8 * i];
                        bytes[2] = myRSComStruct.RecDada[8 * i + 1];
                        bytes[1] = myRSComStruct.RecDada[8 * i + 2];
                        bytes[0] = myRSComStruct.RecDada[8 * i + 3];

                        tempaddress = BitConverter.ToUInt32(bytes, 0);
                        // Masking keeps only the low 16 bits, so 0x6200013 becomes 19. Addresses
                        // that differ only in their upper bits would land in the same case.
                        tempaddress = tempaddress & 0xffff;

                        // The value bytes overwrite the address bytes in the same buffer. This is
                        // only safe because the address has already been turned into tempaddress.
                        bytes[3] = myRSComStruct.RecDada[8 * i + 4];
                        bytes[2] = myRSComStruct.RecDada[8 * i + 5];
                        bytes[1] = myRSComStruct.RecDada[8 * i + 6];
                        bytes[0] = myRSComStruct.RecDada[8 * i + 7];

                         // There is no default branch, so any unmatched address is skipped
                         // silently. Requested addresses 5, 20 and 21 have no case here, so their
                         // values are read but not displayed.
                         switch (tempaddress)// case 
                        {  
		                    case 0: //SysLaserTotalPower;
                               
                                // The value is read as a signed Int32 and then cast to UInt32 for
                                // the field. A received -1 would therefore be stored as 4294967295
                                // while the text box shows -1.
                                inttemp = BitConverter.ToInt32(bytes, 0);
                                this.SysLaserTotalPower = (UInt32)inttemp;
                                textBox19.Text = inttemp.ToString();
                                
                                break;
		                    case 1: //SysLaserModelName;	 		   
                                // Only the decoded integer is displayed here; nothing is stored in
                                // a field.
                                inttemp = BitConverter.ToInt32(bytes, 0);
                                textBox21.Text = inttemp.ToString();
                                
                                break;
		                    case 2: //CurrentLaserPower;	
			                    // "F1" rounds to one decimal place, so 23.456 is shown as 23.5.
			                    // The decimal separator follows the current culture.
			                    tempdec = BitConverter.ToSingle(bytes, 0);
                                textBox26.Text = tempdec.ToString("F1");
                                
                                break;
		                    case 3: //CurrentLaserTemperature;	
			                    tempdec = BitConverter.ToSingle(bytes, 0);
			                    textBox27.Text = tempdec.ToString("F1");
                                
                                break;
		                    case 4: //CurrentLaserVoltage;	     
                                // Address 4 matches, but its value is neither decoded nor
                                // displayed.
                                break;
		                    case 19: //HighReflective Mirror Temperature;
                                
                                tempdec = BitConverter.ToSingle(bytes, 0);
                                textHRTemHigh.Text = tempdec.ToString("F1");
                                
                                break;
                            case 22: //水流量设置
                                
                                // "F3" keeps three decimal places, so 1.23456 is shown as 1.235.
                                tempdec = BitConverter.ToSingle(bytes, 0);
                                textwaterflowlow.Text = tempdec.ToString("F3");
                                
                                break;
                            case 23: //外部AD K值     
                                tempdec = BitConverter.ToSingle(bytes, 0);
                                textEXTADK.Text = tempdec.ToString("F3");
                                
                                break;   
                            case 26: //出光端高温设定     
                                tempdec = BitConverter.ToSingle(bytes, 0);
                                Text_Thigh_OutFiber.Text = tempdec.ToString("F1");
                                
                                break;   
                            case 27: //出光端低温设定     
                                tempdec = BitConverter.ToSingle(bytes, 0);
                                Text_Tlow_OutFiber.Text = tempdec.ToString("F1");
                                
                                break;   
                            case 158: //累计开光功能时间	     
                                // The four bytes are read as a signed integer and displayed in
                                // decimal.
                                inttemp = BitConverter.ToInt32(bytes, 0);
                                textBoxtotalpowertime.Text = inttemp.ToString();
                                
                                break;
                            case 159: //累计激光运行时间	     
                                inttemp = BitConverter.ToInt32(bytes, 0);
                                textBolasertime.Text = inttemp.ToString();
                                
                                break;     
                            
                            case 256://Power[0]
                                // These eleven integer cases each write the decoded Int32 into its
                                // own text box. None of them stores the value in a field.
                                inttemp = BitConverter.ToInt32(bytes, 0);
                                textBoxP0.Text = inttemp.ToString();
                                break;
                            case 257://Power[10]                                       
                                inttemp = BitConverter.ToInt32(bytes, 0);
                                textBoxP10.Text = inttemp.ToString();
                                break;			
                            case 258://P[20]                                         
                                inttemp = BitConverter.ToInt32(bytes, 0);
                                textBoxP20.Text = inttemp.ToString();
                                break;
                            case 259://P[30]	                                     
                                inttemp = BitConverter.ToInt32(bytes, 0);
                                textBoxP30.Text = inttemp.ToString();
                                break;
                            case 260://P[40]                                    
                                inttemp = BitConverter.ToInt32(bytes, 0);
                                textBoxP40.Text = inttemp.ToString();
                                break;
                            case 261://P[50]                                     
                                inttemp = BitConverter.ToInt32(bytes, 0);
                                textBoxP50.Text = inttemp.ToString();
                                break;
                            case 262://P[60]                                    
                                inttemp = BitConverter.ToInt32(bytes, 0);
                                textBoxP60.Text = inttemp.ToString();
                                break;
                            case 263://P[70]	                                    
                                inttemp = BitConverter.ToInt32(bytes, 0);
                                textBoxP70.Text = inttemp.ToString();
                                break;
                            case 264://P[80]	                                    
                                inttemp = BitConverter.ToInt32(bytes, 0);
                                textBoxP80.Text = inttemp.ToString();
                                break;
                            case 265://P[90]	                                   
                                inttemp = BitConverter.ToInt32(bytes, 0);
                                textBoxP90.Text = inttemp.ToString();
                                break;
                            case 266://P[100]	                                   
                                inttemp = BitConverter.ToInt32(bytes, 0);
                                textBoxP100.Text = inttemp.ToString();
                                break;
                            case 512://AD_Val[0]
                                // ToString() without a format gives the shortest round-trip text
                                // for the float, so the number of digits shown varies by value.
                                // The "F1"/"F3" cases above use a fixed width instead.
                                tempdec = BitConverter.ToSingle(bytes, 0);
			                    textBoxV0.Text = tempdec.ToString();
                                break;
                            case 513://AD_Val[10]                                       
			                    tempdec = BitConverter.ToSingle(bytes, 0);
			                    textBoxV10.Text = tempdec.ToString();
                                break;			
                            case 514://AD_Val[20]                                         
			                    tempdec = BitConverter.ToSingle(bytes, 0);
			                    textBoxV20.Text = tempdec.ToString();
			                    break;
                            case 515://AD_Val[30]	                                     
			                    tempdec = BitConverter.ToSingle(bytes, 0);
			                    textBoxV30.Text = tempdec.ToString();
                                break;
                            case 516://AD_Val[40]                                    
			                    tempdec = BitConverter.ToSingle(bytes, 0);
			                    textBoxV40.Text = tempdec.ToString();             
                                break;
                            case 517://AD_Val[50]                                     
			                    tempdec = BitConverter.ToSingle(bytes, 0);
			                    textBoxV50.Text = tempdec.ToString();                   
                                break;
                            case 518://AD_Val[60]                                    
			                    tempdec = BitConverter.ToSingle(bytes, 0);
			                    textBoxV60.Text = tempdec.ToString();                  
                                break;
                            case 519://AD_Val[70]	                                    
			                    tempdec = BitConverter.ToSingle(bytes, 0);
			                    textBoxV70.Text = tempdec.ToString();                 
                                break;
                            case 520://AD_Val[80]	                                    
			                    tempdec = BitConverter.ToSingle(bytes, 0);
			                    textBoxV80.Text = tempdec.ToString();                 
                                break;
                            case 521://AD_Val[90]	                                   
			                    tempdec = BitConverter.ToSingle(bytes, 0);
			                    textBoxV90.Text = tempdec.ToString();                   
                                break;
                            case 522://AD_Val[100]	                                   
			                    tempdec = BitConverter.ToSingle(bytes, 0);
			                    textBoxV100.Text = tempdec.ToString();                   
                                break;
                            case 768://LP[0]
                                 // These eleven float cases use the same unformatted display as
                                 // cases 512 to 522.
                                 tempdec = BitConverter.ToSingle(bytes, 0);
			                    textBoxLP0.Text = tempdec.ToString();    
                                     break;
                            case 769://LP[10]                                       
			                    tempdec = BitConverter.ToSingle(bytes, 0);
			                    textBoxLP10.Text = tempdec.ToString(); 
                                    break;			
                            case 770://LP[20]                                         
			                    tempdec = BitConverter.ToSingle(bytes, 0);
			                    textBoxLP20.Text = tempdec.ToString(); 
			                    break;
                            case 771://LP[30]	                                     
			                    tempdec = BitConverter.ToSingle(bytes, 0);
			                    textBoxLP30.Text = tempdec.ToString(); 
                                    break;
                            case 772://LP[40]                                    
			                    tempdec = BitConverter.ToSingle(bytes, 0);
			                    textBoxLP40.Text = tempdec.ToString(); 
                                    break;
                            case 773://LP[50]                                     
			                    tempdec = BitConverter.ToSingle(bytes, 0);
			                    textBoxLP50.Text = tempdec.ToString(); 
                                    break;
                            case 774://LP[60]                                    

			                    tempdec = BitConverter.ToSingle(bytes, 0);
			                    textBoxLP60.Text = tempdec.ToString(); 
                                    break;
                            case 775://LP[70]	                                    
			                    tempdec = BitConverter.ToSingle(bytes, 0);
			                    textBoxLP70.Text = tempdec.ToString(); 
                                    break;
                            case 776://LP[80]	                                    

			                    tempdec = BitConverter.ToSingle(bytes, 0);
			                    textBoxLP80.Text = tempdec.ToString(); 
                                    break;
                            case 777://LP[90]	                                   
			                    tempdec = BitConverter.ToSingle(bytes, 0);
			                    textBoxLP90.Text = tempdec.ToString(); 
                                    break;
                            case 778://LP[100]	                                   
			                    tempdec = BitConverter.ToSingle(bytes, 0);
			                    textBoxLP100.Text = tempdec.ToString(); 
                                     break;                       
                                  
                        }//switch (tempaddress)// case
                        
                    }//for (; i < cnt; i++)
                    // The success message appears after the loop even when no record matched, or
                    // when RecLength was under 8 and no record was parsed.
                    if (LanguageFlag == 1)
                        MessageBox.Show("Read succeed");
                    else
                        MessageBox.Show("读取成功");
                }
                else
                {
                    // A non-positive return from UartCmdSend leads here. No text box is changed on
                    // this path.
                    if (LanguageFlag == 1)
                        MessageBox.Show("Time Out");
                    else
                        MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
                    return;
                }

            }
            catch (Exception ex) 
            {
                // Any exception raised by building the request, the send, decoding or updating the
                // UI ends here, and its full text is shown. Text boxes already updated before the
                // failure keep their new values.
                MessageBox.Show(ex.ToString());
            }
        }
    }
}
