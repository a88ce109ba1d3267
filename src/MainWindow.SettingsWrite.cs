/*
 * Collects device settings from the window's text boxes, packs them into one byte buffer, and
 * sends it over the serial link in a single command. Each setting becomes an eight-byte record: a
 * four-byte key followed by a four-byte value, both written most significant byte first. Integer
 * fields are parsed with Convert and float fields with float.TryParse. The first field that fails
 * to parse shows a message in the language chosen by LanguageFlag and ends the handler before
 * anything is sent. After the send, the returned status and the Para byte of myRSComStruct decide
 * which result message appears.
 */
using System;
using System.Windows;
using Util.Comm.Protocol.ModBus;
using Util.Comm;
using System.Windows.Controls;
using Util.Controls;

namespace SolreZo
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window
	{
		/// <summary>
		/// Click handler that writes 43 key/value records into bData in a fixed order and passes
		/// them to myUARTCommPro.UartCmdSend. The records sit in the buffer in the order of the
		/// blocks below, not sorted by key, so moving a block changes the bytes on the wire. A new
		/// record must write its key and then its value, four bytes each, so that icount stays a
		/// multiple of eight.
		/// </summary>
		private void button25_Click(object sender, RoutedEventArgs e)
		{
			byte[] bData = null;
			// status holds the return value of UartCmdSend; only its sign is tested after the
			// send.
			int status = 0;
			// icount is the write position in bData. Once every record is written, it is also the
			// byte count handed to the send call.
			int icount = 0;
			uint ulvar = 1;
			byte[] barray = new byte[4];
			// fBuffer is reused for every float field, and each TryParse overwrites it, so no
			// value carries over from one box to the next.
			float fBuffer = 0.0f;
			try
			{
				// The buffer holds 1000 bytes, and the 43 records use 43 × 8 = 344 of them. The
				// rest stays zero, and only the first icount bytes are counted in the length
				// passed on.
				bData = new byte[1000];
				icount = 0;
				ulvar = 1;
				barray = new byte[4];
				fBuffer = 0.0f;

				// First record: a constant key, followed by the value from textBox19 as an
				// unsigned 32-bit integer.
				ulvar = 0x4200000;
				// BitConverter.GetBytes returns the bytes in the machine's own order, which is
				// little-endian on common Windows hardware, so barray[3] is the most significant
				// byte. Copying indices 3, 2, 1, 0 therefore writes big-endian: for 0x4200000,
				// GetBytes gives 00 00 20 04 and the buffer receives 04 20 00 00.
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];
                try
                {
                    // Convert.ToUInt32 accepts whole numbers from 0 to 4294967295. Text such as
                    // "-1" raises OverflowException and "12a" raises FormatException, and both
                    // land in the catch below. For example, "300" becomes 0x0000012C and is sent
                    // as 00 00 01 2C.
                    ulvar = Convert.ToUInt32(textBox19.Text);
                }
                catch (Exception ex)
                {
                    // LanguageFlag equal to 1 selects the English text; any other value shows the
                    // Chinese text. The exception's full text is appended so the user sees why
                    // parsing failed.
                    if(LanguageFlag==1)
                        MessageBox.Show("The input data format is incorrect\r\n" + ex.ToString());
                    else
                        MessageBox.Show("输入数据格式不正确\r\n" + ex.ToString());
                    // Returning here discards the bytes already written. Because the send happens
                    // only at the end, one bad field means no record at all is passed to
                    // UartCmdSend.
                    return;
                }
                // These are the same GetBytes-and-reverse steps used for the key, so the value
                // also goes out most significant byte first.
                barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				// Second record: a constant key, followed by a value parsed as a single byte.
				ulvar = 0x200001;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];
                try
                {
                    // Convert.ToByte accepts 0 to 255, so a larger number such as "256" throws
                    // OverflowException and is reported like any other format error. The byte is
                    // widened into ulvar so the same GetBytes step can be used.
                    ulvar = Convert.ToByte(textBox21.Text);
                }
                catch (Exception ex)
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("The input data format is incorrect\r\n" + ex.ToString());
                    else
                        MessageBox.Show("输入数据格式不正确\r\n" + ex.ToString());
                    return;
                }
                barray = BitConverter.GetBytes(ulvar);
				// The value was parsed as one byte, so above 255 is refused; the upper three
				// bytes go out as zero.
				bData[icount++] = 0;
				bData[icount++] = 0;
				bData[icount++] = 0;
				// Only the low byte of the value is written after three zeros, so an input of "7"
				// appears as 00 00 00 07, the same layout a 32-bit 7 would have.
				bData[icount++] = barray[0];

				// Every record in this method whose key begins 0x0620 carries a float value; the
				// other keys carry integers.
				ulvar = 0x06200002;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				// float.TryParse uses the current culture's number format, so the decimal
				// separator the user must type depends on the Windows regional settings, and forms
				// such as "-2.5" or "1e3" are accepted. On failure only a short message is shown,
				// without exception text, and the handler returns without sending.
				if (!float.TryParse(textBox26.Text, out fBuffer))
				{
					if (LanguageFlag == 1)
						MessageBox.Show("The input data format is incorrect");
					else
						MessageBox.Show("输入数据格式不正确");
					return;
				}
				// For a float, GetBytes yields its IEEE 754 single-precision bits in machine
				// order. Reversed as for integers, 1.5 (bits 0x3FC00000) is written as 3F C0 00
				// 00.
				barray = BitConverter.GetBytes(fBuffer);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x06200003;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				// An empty or blank box also fails TryParse, so leaving textBox27 empty stops the
				// whole write, as it does for every float field.
				if (!float.TryParse(textBox27.Text, out fBuffer))
				{
					if (LanguageFlag == 1)
						MessageBox.Show("The input data format is incorrect");
					else
						MessageBox.Show("输入数据格式不正确");
					return;
				}
				barray = BitConverter.GetBytes(fBuffer);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				// Keys in this stretch are not ascending: 0x13, 0x1A and 0x1B come before 0x16 and
				// 0x17. The buffer keeps this order because each record is appended where it is
				// written.
				ulvar = 0x06200013;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				if (!float.TryParse(textHRTemHigh.Text, out fBuffer))
				{
					if (LanguageFlag == 1)
						MessageBox.Show("The input data format is incorrect");
					else
						MessageBox.Show("输入数据格式不正确");
					return;
				}
				barray = BitConverter.GetBytes(fBuffer);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x0620001A;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				// Text_Thigh_OutFiber and Text_Tlow_OutFiber are read as two independent floats;
				// nothing here checks how one relates to the other.
				if (!float.TryParse(Text_Thigh_OutFiber.Text, out fBuffer))
				{
					if (LanguageFlag == 1)
						MessageBox.Show("The input data format is incorrect");
					else
						MessageBox.Show("输入数据格式不正确");
					return;
				}
				barray = BitConverter.GetBytes(fBuffer);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x0620001B;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				if (!float.TryParse(Text_Tlow_OutFiber.Text, out fBuffer))
				{
					if (LanguageFlag == 1)
						MessageBox.Show("The input data format is incorrect");
					else
						MessageBox.Show("输入数据格式不正确");
					return;
				}
				barray = BitConverter.GetBytes(fBuffer);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x06200016;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				if (!float.TryParse(textwaterflowlow.Text, out fBuffer))
				{
					if (LanguageFlag == 1)
						MessageBox.Show("The input data format is incorrect");
					else
						MessageBox.Show("输入数据格式不正确");
					return;
				}
				barray = BitConverter.GetBytes(fBuffer);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x06200017;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				// textEXTADK is the last field of this float group; the next record switches back
				// to the one-byte integer layout.
				if (!float.TryParse(textEXTADK.Text, out fBuffer))
				{
					if (LanguageFlag == 1)
						MessageBox.Show("The input data format is incorrect");
					else
						MessageBox.Show("输入数据格式不正确");
					return;
				}
				barray = BitConverter.GetBytes(fBuffer);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];
				
				// This record's value does not come from the window. ulvar is set to the constant
				// 0 and written in the one-byte layout, so 00 00 00 00 follows the key.
				ulvar = 0x4200005;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];
                try
                {
                    ulvar = 0;
                }
                catch (Exception ex)
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("The input data format is incorrect\r\n" + ex.ToString());
                    else
                        MessageBox.Show("输入数据格式不正确\r\n" + ex.ToString());
                    return;
                }
                barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = 0;
				bData[icount++] = 0;
				bData[icount++] = 0;
				bData[icount++] = barray[0];

				// Eleven integer records follow, with keys 0x200100 through 0x20010A. Their values
				// come from textBoxP0, textBoxP10 and so on up to textBoxP100: the key's last byte
				// runs 0 to 10 while the box names step by ten.
				ulvar = 0x200100;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];
                try
                {
                    // Each box in this run must hold a whole number from 0 to 4294967295; a
                    // decimal point makes Convert.ToUInt32 throw FormatException and aborts the
                    // write.
                    ulvar = Convert.ToUInt32(textBoxP0.Text);
                }
                catch (Exception ex)
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("The input data format is incorrect\r\n" + ex.ToString());
                    else
                        MessageBox.Show("输入数据格式不正确\r\n" + ex.ToString());
                    return;
                }
                barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x200101;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];
                try
                {
                    ulvar = Convert.ToUInt32(textBoxP10.Text);
                }
                catch (Exception ex)
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("The input data format is incorrect\r\n" + ex.ToString());
                    else
                        MessageBox.Show("输入数据格式不正确\r\n" + ex.ToString());
                    return;
                }
                barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x200102;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];
                try
                {
                    ulvar = Convert.ToUInt32(textBoxP20.Text);
                }
                catch (Exception ex)
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("The input data format is incorrect\r\n" + ex.ToString());
                    else
                        MessageBox.Show("输入数据格式不正确\r\n" + ex.ToString());
                    return;
                }
                barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x200103;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];
                try
                {
                    ulvar = Convert.ToUInt32(textBoxP30.Text);
                }
                catch (Exception ex)
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("The input data format is incorrect\r\n" + ex.ToString());
                    else
                        MessageBox.Show("输入数据格式不正确\r\n" + ex.ToString());
                    return;
                }
                barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x200104;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];
                try
                {
                    ulvar = Convert.ToUInt32(textBoxP40.Text);
                }
                catch (Exception ex)
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("The input data format is incorrect\r\n" + ex.ToString());
                    else
                        MessageBox.Show("输入数据格式不正确\r\n" + ex.ToString());
                    return;
                }
                barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x200105;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];
                try
                {
                    ulvar = Convert.ToUInt32(textBoxP50.Text);
                }
                catch (Exception ex)
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("The input data format is incorrect\r\n" + ex.ToString());
                    else
                        MessageBox.Show("输入数据格式不正确\r\n" + ex.ToString());
                    return;
                }
                barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x200106;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];
                try
                {
                    ulvar = Convert.ToUInt32(textBoxP60.Text);
                }
                catch (Exception ex)
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("The input data format is incorrect\r\n" + ex.ToString());
                    else
                        MessageBox.Show("输入数据格式不正确\r\n" + ex.ToString());
                    return;
                }
                barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x200107;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];
                try
                {
                    ulvar = Convert.ToUInt32(textBoxP70.Text);
                }
                catch (Exception ex)
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("The input data format is incorrect\r\n" + ex.ToString());
                    else
                        MessageBox.Show("输入数据格式不正确\r\n" + ex.ToString());
                    return;
                }
                barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x200108;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];
                try
                {
                    ulvar = Convert.ToUInt32(textBoxP80.Text);
                }
                catch (Exception ex)
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("The input data format is incorrect\r\n" + ex.ToString());
                    else
                        MessageBox.Show("输入数据格式不正确\r\n" + ex.ToString());
                    return;
                }
                barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x200109;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];
                try
                {
                    ulvar = Convert.ToUInt32(textBoxP90.Text);
                }
                catch (Exception ex)
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("The input data format is incorrect\r\n" + ex.ToString());
                    else
                        MessageBox.Show("输入数据格式不正确\r\n" + ex.ToString());
                    return;
                }
                barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				// Last key of the integer run, 0x20010A (index 10), paired with textBoxP100.
				ulvar = 0x20010A;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];
                try
                {
                    ulvar = Convert.ToUInt32(textBoxP100.Text);
                }
                catch (Exception ex)
                {
                    if (LanguageFlag == 1)
                        MessageBox.Show("The input data format is incorrect\r\n" + ex.ToString());
                    else
                        MessageBox.Show("输入数据格式不正确\r\n" + ex.ToString());
                    return;
                }
                barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				// Eleven float records with keys 0x06200200 through 0x0620020A read textBoxV0 to
				// textBoxV100, matching the integer run above index for index.
				ulvar = 0x06200200;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				if (!float.TryParse(textBoxV0.Text, out fBuffer))
				{
					if (LanguageFlag == 1)
						MessageBox.Show("The input data format is incorrect");
					else
						MessageBox.Show("输入数据格式不正确");
					return;
				}
				barray = BitConverter.GetBytes(fBuffer);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x06200201;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				if (!float.TryParse(textBoxV10.Text, out fBuffer))
				{
					if (LanguageFlag == 1)
						MessageBox.Show("The input data format is incorrect\r\n");
					else
						MessageBox.Show("输入数据格式不正确\r\n");
					return;
				}
				barray = BitConverter.GetBytes(fBuffer);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x06200202;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				if (!float.TryParse(textBoxV20.Text, out fBuffer))
				{
					if (LanguageFlag == 1)
						MessageBox.Show("The input data format is incorrect");
					else
						MessageBox.Show("输入数据格式不正确");
					return;
				}
				barray = BitConverter.GetBytes(fBuffer);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x06200203;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				if (!float.TryParse(textBoxV30.Text, out fBuffer))
				{
					if (LanguageFlag == 1)
						MessageBox.Show("The input data format is incorrect");
					else
						MessageBox.Show("输入数据格式不正确");
					return;
				}
				barray = BitConverter.GetBytes(fBuffer);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x06200204;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				if (!float.TryParse(textBoxV40.Text, out fBuffer))
				{
					if (LanguageFlag == 1)
						MessageBox.Show("The input data format is incorrect");
					else
						MessageBox.Show("输入数据格式不正确");
					return;
				}
				barray = BitConverter.GetBytes(fBuffer);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x06200205;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				if (!float.TryParse(textBoxV50.Text, out fBuffer))
				{
					if (LanguageFlag == 1)
						MessageBox.Show("The input data format is incorrect");
					else
						MessageBox.Show("输入数据格式不正确");
					return;
				}
				barray = BitConverter.GetBytes(fBuffer);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x06200206;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				if (!float.TryParse(textBoxV60.Text, out fBuffer))
				{
					if (LanguageFlag == 1)
						MessageBox.Show("The input data format is incorrect");
					else
						MessageBox.Show("输入数据格式不正确");
					return;
				}
				barray = BitConverter.GetBytes(fBuffer);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x06200207;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				if (!float.TryParse(textBoxV70.Text, out fBuffer))
				{
					if (LanguageFlag == 1)
						MessageBox.Show("The input data format is incorrect");
					else
						MessageBox.Show("输入数据格式不正确");
					return;
				}
				barray = BitConverter.GetBytes(fBuffer);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x06200208;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				if (!float.TryParse(textBoxV80.Text, out fBuffer))
				{
					if (LanguageFlag == 1)
						MessageBox.Show("The input data format is incorrect");
					else
						MessageBox.Show("输入数据格式不正确");
					return;
				}
				barray = BitConverter.GetBytes(fBuffer);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x06200209;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				if (!float.TryParse(textBoxV90.Text, out fBuffer))
				{
					if (LanguageFlag == 1)
						MessageBox.Show("The input data format is incorrect");
					else
						MessageBox.Show("输入数据格式不正确");
					return;
				}
				barray = BitConverter.GetBytes(fBuffer);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x0620020A;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				if (!float.TryParse(textBoxV100.Text, out fBuffer))
				{
					if (LanguageFlag == 1)
						MessageBox.Show("The input data format is incorrect");
					else
						MessageBox.Show("输入数据格式不正确");
					return;
				}
				barray = BitConverter.GetBytes(fBuffer);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				// A third run of eleven float records, with keys 0x06200300 through 0x0620030A,
				// reads textBoxLP0 to textBoxLP100 in the same index pattern.
				ulvar = 0x06200300;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				if (!float.TryParse(textBoxLP0.Text, out fBuffer))
				{
					if (LanguageFlag == 1)
						MessageBox.Show("The input data format is incorrect");
					else
						MessageBox.Show("输入数据格式不正确");
					return;
				}
				barray = BitConverter.GetBytes(fBuffer);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x06200301;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				if (!float.TryParse(textBoxLP10.Text, out fBuffer))
				{
					if (LanguageFlag == 1)
						MessageBox.Show("The input data format is incorrect");
					else
						MessageBox.Show("输入数据格式不正确");
					return;
				}
				barray = BitConverter.GetBytes(fBuffer);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x06200302;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				if (!float.TryParse(textBoxLP20.Text, out fBuffer))
				{
					if (LanguageFlag == 1)
						MessageBox.Show("The input data format is incorrect");
					else
						MessageBox.Show("输入数据格式不正确");
					return;
				}
				barray = BitConverter.GetBytes(fBuffer);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x06200303;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				if (!float.TryParse(textBoxLP30.Text, out fBuffer))
				{
					if (LanguageFlag == 1)
						MessageBox.Show("The input data format is incorrect");
					else
						MessageBox.Show("输入数据格式不正确");
					return;
				}
				barray = BitConverter.GetBytes(fBuffer);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x06200304;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				if (!float.TryParse(textBoxLP40.Text, out fBuffer))
				{
					if (LanguageFlag == 1)
						MessageBox.Show("The input data format is incorrect");
					else
						MessageBox.Show("输入数据格式不正确");
					return;
				}
				barray = BitConverter.GetBytes(fBuffer);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x06200305;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				if (!float.TryParse(textBoxLP50.Text, out fBuffer))
				{
					if (LanguageFlag == 1)
						MessageBox.Show("The input data format is incorrect");
					else
						MessageBox.Show("输入数据格式不正确");
					return;
				}
				barray = BitConverter.GetBytes(fBuffer);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x06200306;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				if (!float.TryParse(textBoxLP60.Text, out fBuffer))
				{
					if (LanguageFlag == 1)
						MessageBox.Show("The input data format is incorrect");
					else
						MessageBox.Show("输入数据格式不正确");
					return;
				}
				barray = BitConverter.GetBytes(fBuffer);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x06200307;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				if (!float.TryParse(textBoxLP70.Text, out fBuffer))
				{
					if (LanguageFlag == 1)
						MessageBox.Show("The input data format is incorrect");
					else
						MessageBox.Show("输入数据格式不正确");
					return;
				}
				barray = BitConverter.GetBytes(fBuffer);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x06200308;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				if (!float.TryParse(textBoxLP80.Text, out fBuffer))
				{
					if (LanguageFlag == 1)
						MessageBox.Show("The input data format is incorrect");
					else
						MessageBox.Show("输入数据格式不正确");
					return;
				}
				barray = BitConverter.GetBytes(fBuffer);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x06200309;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				if (!float.TryParse(textBoxLP90.Text, out fBuffer))
				{
					if (LanguageFlag == 1)
						MessageBox.Show("The input data format is incorrect");
					else
						MessageBox.Show("输入数据格式不正确");
					return;
				}
				barray = BitConverter.GetBytes(fBuffer);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				ulvar = 0x0620030A;
				barray = BitConverter.GetBytes(ulvar);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				// This is the last field checked. If it parses, icount stands at 344 once its four
				// value bytes are written.
				if (!float.TryParse(textBoxLP100.Text, out fBuffer))
				{
					if (LanguageFlag == 1)
						MessageBox.Show("The input data format is incorrect");
					else
						MessageBox.Show("输入数据格式不正确");
					return;
				}
				barray = BitConverter.GetBytes(fBuffer);
				bData[icount++] = barray[3];
				bData[icount++] = barray[2];
				bData[icount++] = barray[1];
				bData[icount++] = barray[0];

				// The send receives the buffer, the count of bytes written and myRSComStruct by
				// reference; the constants 0xffff and 0x32 are passed as they stand. The reply is
				// read from myRSComStruct afterwards, so the struct must be the one this call
				// fills.
				status = myUARTCommPro.UartCmdSend(0xffff, 0x32, bData, icount, ref myRSComStruct);

				// A positive status is taken as a reply from the device; zero or a negative value
				// falls to the timeout branch.
				if (status > 0)
				{
					// Para equal to 0xaa is the only value reported as success.
					if (myRSComStruct.Para == 0xaa)
					{
						if (LanguageFlag == 1)
							MessageBox.Show("Succeed");
						else
							MessageBox.Show("下载成功");
					}
					else
					{
						// Any other Para in a reply is reported as a permission refusal, asking
						// the user to check the password first.
						if (LanguageFlag == 1)
							MessageBox.Show("Please check password firs");
						else
							MessageBox.Show("没有权限，无法下载");
					}
				}
				else
				{
					// Zero or negative status: the message says the device did not answer and asks
					// the user to check the cable, power and chosen serial port.
					if (LanguageFlag == 1)
						MessageBox.Show("Time Out");
					else
						MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
					return;
				}
			}
			catch (Exception ex)
			{
				// Any other exception inside the handler, including one raised by UartCmdSend, is
				// shown with its full text; nothing is retried, and the user must click again to
				// resend.
				MessageBox.Show(ex.ToString());
			}
		}
	}
}
