namespace SolreZo
{
    using System;
    using System.IO.Ports;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Collections.Generic;
    using Microsoft.Win32;
    using System.Windows.Markup;
    using System.Xml;

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private UARTCommPro myUARTCommPro = new UARTCommPro(); //控制器主串口通信类
        private UARTCommPro LaserUARTCommPro = new UARTCommPro();
        private RSComStruct myRSComStruct = new RSComStruct(); //通信结构体
        private System.Windows.Threading.DispatcherTimer mytimer = null;
        List<System.Windows.Controls.Label> List_Vol_Label = new List<System.Windows.Controls.Label> { };
        List<System.Windows.Controls.Label> List_Cur_Label = new List<System.Windows.Controls.Label> { };
        List<System.Windows.Controls.Label> List_Sta_Label = new List<System.Windows.Controls.Label> { };
        private uint SysLaserTotalPower = 1000;//激光器的额定功率1000W
        private uint LanguageFlag = 0;//语言0是中文，1是英文
        
        public MainWindow()
        {
            InitializeComponent();

            //实时读取相关信息
            mytimer = new System.Windows.Threading.DispatcherTimer();
            mytimer.Tick += new EventHandler(mytimer_Tick);
            // Ticks every second on the UI thread; the handler is empty.
            mytimer.Interval = new TimeSpan(0, 0, 1); //1秒
            mytimer.Start();


        }


        /// <summary>
        /// 窗体加载的时候读串口操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            comboBoxSerialName.Items.Clear();
            string[] serialNames = SerialPort.GetPortNames();//获取当前有效串口
            foreach (string s in serialNames)
            {
                comboBoxSerialName.Items.Add(s);//填充进组合框
            }

            //初始化
            comboBoxSerialName.SelectedIndex = 0; //0为指向第一一个串口名
            button3.IsEnabled = false;
            button2.IsEnabled = true;



            if(LanguageFlag == 1)label1.Content = "Program is running";
            else label1.Content = "程序运行中";

            button7.IsEnabled = false;


            //读取配置文件
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // Without a resolver no external DTDs or entities are fetched while loading the file.
            doc.XmlResolver = null;
            try
            {
                // Any failure to load, including a file that exists but is malformed, falls
                // through to the catch, which overwrites Config.xml with defaults.
                doc.Load("Config.xml");
            }
            catch (Exception)
            {

                //创建文件格式

                XmlTextWriter writer = new XmlTextWriter("Config.xml", System.Text.Encoding.UTF8);//创建文件
                writer.Formatting = System.Xml.Formatting.Indented;
                writer.WriteStartDocument();
                writer.WriteStartElement("Config");

                writer.WriteStartElement("item");

                //写入一个开头

                writer.WriteAttributeString("id", "1");     //属性


                // The default SoftFunc value matches neither known code, so a freshly created file
                // hides all the advanced panels.
                writer.WriteElementString("SoftFunc", "1234");    //节点属性

                writer.WriteElementString("IP", "192.168.0.10");    //属性



                writer.WriteElementString("PASSWORD", "1234");


                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Close();


                // Reloaded so the parsing below runs on the file just written, the same as for an
                // existing one.
                doc.Load("Config.xml");



            }

            // Only the first item whose id is "1" is applied; the break after its children stops
            // the scan, so later items with the same id are ignored. A Config.xml without a Config
            // root makes SelectSingleNode return null and throws here, since this is outside the
            // try.
            XmlNodeList nl = doc.SelectSingleNode("Config").ChildNodes;
            foreach (XmlNode nd in nl)
            {
                // The cast assumes every child of Config is an element; a comment or text node in
                // the file throws InvalidCastException.
                XmlElement e1 = (XmlElement)nd;
                if (e1.GetAttribute("id") == "1")
                {
                    XmlNodeList subnl = e1.ChildNodes;
                    foreach (XmlNode subnd in subnl)
                    {
                        // Same cast rule for the children of the item: any non-element child
                        // throws.
                        XmlElement sube1 = (XmlElement)subnd;
                        switch (sube1.Name)
                        {
                            case "SoftFunc":

                                // "9527" shows every advanced tab, both group boxes and the
                                // version controls; "8801" hides the same set but leaves groupBox2
                                // as the layout left it; any other value hides all of them.
                                if (sube1.InnerText == "9527")
                                {

                                    tabItem7.Visibility = System.Windows.Visibility.Visible;
                                    tabItem4.Visibility = System.Windows.Visibility.Visible;
                                    tabItem5.Visibility = System.Windows.Visibility.Visible;
                                    groupBox3.Visibility = System.Windows.Visibility.Visible;
                                    groupBox2.Visibility = System.Windows.Visibility.Visible;
									
									button4.Visibility = System.Windows.Visibility.Visible;     //读取软件版本
									textBox1.Visibility = System.Windows.Visibility.Visible;  //软件版本显示
                                }
                                else if (sube1.InnerText == "8801")
                                {

                                    tabItem7.Visibility = System.Windows.Visibility.Hidden;
                                    tabItem4.Visibility = System.Windows.Visibility.Hidden;
                                    tabItem5.Visibility = System.Windows.Visibility.Hidden;

                                    groupBox3.Visibility =  System.Windows.Visibility.Hidden;
									
									button4.Visibility = System.Windows.Visibility.Hidden;     //读取软件版本
									textBox1.Visibility =System.Windows.Visibility.Hidden;  //软件版本显示
                                }
                                else
                                {

                                    tabItem7.Visibility = System.Windows.Visibility.Hidden;
                                    tabItem4.Visibility = System.Windows.Visibility.Hidden;
                                    tabItem5.Visibility = System.Windows.Visibility.Hidden;

                                    groupBox3.Visibility = System.Windows.Visibility.Hidden;
                                    groupBox2.Visibility = System.Windows.Visibility.Hidden;

                                    button4.Visibility =System.Windows.Visibility.Hidden; //读取软件版本
                                    textBox1.Visibility = System.Windows.Visibility.Hidden; //软件版本显示
                                }

                                break;
                            case "IP":
                                break;
                            case "TitleChinese":
                                // Only applied when the file has a TitleChinese element; the
                                // default file does not write one.
                                myWindow.Title = sube1.InnerText;
                                break;

                        }


                    }
                    break;
                }
            }




            // Items are the strings "0" to "100", so an item's index equals its value; index 50
            // below selects "50".
            for (int k = 0; k <= 100; k++)
            {

                comboBox1.Items.Add(k.ToString());
            }
            for (int k = 0; k <= 100; k++)
            {

                comboBox2.Items.Add(k.ToString());
            }

            comboBox1.SelectedIndex = 50;
            comboBox2.SelectedIndex = 0;


            textBox3.Text = "1122334455667788";//授权码
            textBox12.Text = "2000";//最大运行时间
            textBox13.Text = "0";//启动累积
            textBox14.Text = "0";//发射累积
            groupBox3.IsEnabled = false;
            textBox5.Text = "1000";

            groupBoxIP.IsEnabled = false;



        }
        /// <summary>
        /// Returns 0 on a badly formatted string; overflow or a non-convertible type is not caught
        /// and still throws.
        /// </summary>
        public float StrToFloat(object FloatString)
        {
            try
            {
                return Convert.ToSingle(FloatString);
            }
            catch (FormatException)
            {

                return 0;
            }
        }



        private void mytimer_Tick(object sender, EventArgs e)
        {

        }
        private void button1_Click(object sender, RoutedEventArgs e)
        {

            // Same refresh as at load; it closes an open port, as the buttons go back to the
            // closed state.
            myUARTCommPro.UartClose();
            comboBoxSerialName.Items.Clear();
            string[] serialNames = SerialPort.GetPortNames();//获取当前有效串口
            foreach (string s in serialNames)
            {

                comboBoxSerialName.Items.Add(s);//填充进组合框
            }
            //初始化
            comboBoxSerialName.SelectedIndex = 0; //0为指向第一一个串口名
            button3.IsEnabled = false;
            button2.IsEnabled = true;

        }

        /// <summary>
        /// The port is always opened at 9600 baud; on success only Close stays enabled, so the same
        /// port cannot be opened twice from here.
        /// </summary>
        private void button2_Click(object sender, RoutedEventArgs e)
        {

            string serialName = comboBoxSerialName.Text;//获取串口名称

            //判断
            if (serialName == string.Empty)
            {
                if(LanguageFlag == 1) System.Windows.MessageBox.Show("Not fount Serial Port");
                else System.Windows.MessageBox.Show("无串口");
            }
            else if (myUARTCommPro.UartOpen(serialName, 9600))
            {
                //串口打开成功
                button3.IsEnabled = true;
                button2.IsEnabled = false;

            }
            else
            {
                if(LanguageFlag == 1) System.Windows.MessageBox.Show("Serial Port Open Fail");
                else System.Windows.MessageBox.Show("串口打开失败");
            }

        }

        private void button3_Click(object sender, RoutedEventArgs e)
        {


            // The buttons are swapped back so the port can be reopened.
            myUARTCommPro.UartClose();
            button3.IsEnabled = false;
            button2.IsEnabled = true;



        }



        private void button4_Click(object sender, RoutedEventArgs e)//读取软件版本
        {
            try
            {
                Byte[] Res = new Byte[1000];
                int ret;

                // Sends command 0x34 with no payload (length 0); the reply is left in
                // myRSComStruct. Only a positive return counts as a reply; zero or less is
                // reported as a timeout.
                ret = myUARTCommPro.UartCmdSend(0xffff, 0x34, Res, 0, ref myRSComStruct);
                if (ret > 0)
                {


                    // Decodes only the first RecLength bytes of the received buffer as text in the
                    // system default code page.
                    textBox1.Text = Encoding.Default.GetString(myRSComStruct.RecDada, 0, myRSComStruct.RecLength);
                    if(LanguageFlag == 1) System.Windows.MessageBox.Show("Read firmware success");
                    else System.Windows.MessageBox.Show("读取软件版本信息成功");

                }
                else
                {
                    if(LanguageFlag == 1) System.Windows.MessageBox.Show("Time Out");
                    else System.Windows.MessageBox.Show("通讯超时，设备没有回应，请检查通讯接口是否插好或者设备是否上电，或者串口选择是否正确！");
                    return;



                }
            }
            catch (Exception ES)
            {
                System.Windows.MessageBox.Show(ES.ToString());
            }
        }



        //将接受到的字节数组转换为字符串
        private string BytesToString(byte[] byteCon, int length)
        {
            // Returns null, not an empty string, when length is 0.
            string retString = null;

            if (length == 0) return retString;
            // Each byte becomes two uppercase hex digits with no separator, e.g. {0x0A, 0xFF}
            // gives "0AFF".
            if (length == 1)
            {

                retString += byteCon[0].ToString("X2");

            }
            else
            {
                int i;
                for (i = 0; i < length - 1; i++)
                {

                    retString += byteCon[i].ToString("X2");

                }
                // After the loop i equals length - 1, so this appends the last byte.
                retString += byteCon[i].ToString("X2");
            }
            return retString;
        }





    }
}
