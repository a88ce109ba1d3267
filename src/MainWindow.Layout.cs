/*
 * Builds the main window's whole control tree in code and wires its event handlers.
 * InitializeComponent creates a root Grid and fills it, in order, with a serial-port group, a tab
 * control of eight tabs, a progress bar and three more controls. Each control is made with `new`,
 * appended to its parent panel through Place, and stored in an internal field so other parts of
 * the class can reach it. Host turns a GroupBox or TabItem into a Canvas container. AddTab appends
 * to tabControl1, so tabControl1 must be created before the first tab.
 */
using System.Windows;
using System.Windows.Controls;
using Util.Controls;

namespace SolreZo
{
    public partial class MainWindow : Window
    {
        #region 界面控件
        /// <summary>
        /// Set to this at the start of InitializeComponent, so it refers to the window itself.
        /// </summary>
        internal MainWindow myWindow;

        /// <summary>
        /// groupBox3_Copy holds the license controls and groupBox3_Copy1 the three text boxes with
        /// the settousermode_Click button on the first tab.
        /// </summary>
        internal GroupBox groupBox1, groupBox3_Copy1, groupBox3, groupBox2, groupBoxIP, groupBox3_Copy, groupBox14,
            groupBox4, groupBox5, groupBox8, groupBox7, groupBox13, groupBoxrrr, groupBoxsdd, groupBox6, groupBox11,
            groupBox_other;

        internal ComboBox comboBoxSerialName, comboBox1, comboBox2;

        internal TabControl tabControl1;
        /// <summary>
        /// Tabs are added in this same order, so their indexes in tabControl1.Items run from 0 for
        /// tabItem1 to 7 for TabErrrecord. For example, tabItem6 is at index 3 and tabItem4 at
        /// index 5.
        /// </summary>
        internal TabItem tabItem1, tabItem2, tabItem3, tabItem6, tabItem7, tabItem4, tabItem5, TabErrrecord;

        /// <summary>
        /// These canvases are the contents of the third, fourth, fifth and eighth tabs and are kept
        /// as fields, while the other panels are local to InitializeComponent.
        /// </summary>
        internal Canvas canvas1, canvas2, canvasshezhi, canvas3;
        /// <summary>
        /// grid1, grid4 and grid3 are the contents of groupBox8, groupBox13 and groupBoxrrr, and
        /// grid2 is the content of tabItem4.
        /// </summary>
        internal Grid grid1, grid4, grid3, grid2;
        internal ProgressBar progressBar1;

        internal Button button1, button2, button3, button7_Copy, button4, button5, button6, button7, button12, button10,
            button11, button9, button_LOCK, button_SetPowerOnTime, button_useTimeClear, button13, button14, button20,
            button21, button22, IPGET, IPSET, button33, button34, button22_Copy, button22_Copy1, button22_Copy2,
            button8, button26, button27, button28, button29, button30, button15, buttonErrRST, button23, button24,
            button25, button16, button17, button18, button19, button_FiberErrRst, button_ReadAlarmRecord, button31,
            button3_Copy;

        /// <summary>
        /// The P, V and LP groups are three runs of eleven boxes, with suffixes 0 to 100 in steps
        /// of 10, all placed in the canvas inside groupBoxsdd.
        /// </summary>
        internal TextBox textBox24, textBox25, textBox28, textBox1, textBox2, textBox3, textBox4, textBox6, textBox7,
            textBox8, textBox9, textBox10, textBox11, textBox12, textBox13, textBox14, textBox15, textBox_PowerONTime,
            textBox_LaserONTime, textBox16, textBox17, textBox18, textBoxaddress1, textBoxaddress2, textBoxaddress3,
            textBoxaddress4, textBoxmask1, textBoxmask2, textBoxmask3, textBoxmask4, textBoxgateway1, textBoxgateway2,
            textBoxgateway3, textBoxgateway4, textBox20, textBox23, Dynamiccode_Text, textBox_LicenseCode, textBox5,
            textBox19, textBox21, textBox26, textBox27, textBoxtotalpowertime, textBolasertime, textHRTemHigh,
            textwaterflowlow, textEXTADK, Text_Thigh_OutFiber, Text_Tlow_OutFiber,
            textBoxP0, textBoxP10, textBoxP20, textBoxP30, textBoxP40, textBoxP50, textBoxP60, textBoxP70, textBoxP80,
            textBoxP90, textBoxP100,
            textBoxV0, textBoxV10, textBoxV20, textBoxV30, textBoxV40, textBoxV50, textBoxV60, textBoxV70, textBoxV80,
            textBoxV90, textBoxV100,
            textBoxLP0, textBoxLP10, textBoxLP20, textBoxLP30, textBoxLP40, textBoxLP50, textBoxLP60, textBoxLP70,
            textBoxLP80, textBoxLP90, textBoxLP100,
            textBox_MCP41020_Chanel1, textBox_MCP41020_Chanel2, text_PowerCheckVref1, text_PowerCheckVref2,
            text_LaserCheckVref1, text_LaserCheckVref2, text_LaserCur, text_BIASCur, textBox22;

        internal Label label29, label30, label32, label2, label3, label4, label8, label9, label10, label11, label12,
            label13, label14, label15, label16, label17, label18, label19, PowerOntimeLable, EmissionTimeLable,
            label20, label21, label22, label23, label26, label22_Copy, label22_Copy1, label22_Copy2, LicenseTime_Text,
            label5, label6, label7,
            Lable_LaserKey, Lable_ONREM, Lable_ADDC1, Lable_ADDC2, Lable_AlarmLed, CurrentDriver, Relay, FFU,
            Lable_LaserEN, Lable_FFU2, Lable_FFU3, Lable_AD_232, Lable_MOD,
            Lable_MCUVoltage, Lable_SysVol, Label_MCUTemp, Lable_MCUTemp, Label_EXT_AD, Lable_Cur_SetAD,
            Label_CurrentPower, Lable_CurrentPowerSet, Label_InsideTemp, label_Temp2, Label_InsideHum, label_Humidity,
            Label_LaserPowerONtime, label_SumPowerTime, Label_LaserEmissionONtime, label_SumLaserTimer,
            Label_LaserEmissionfreq, label_Emissionfreq, Label_LaserEmissionduty, label_Emissionduty,
            Label_LaserPoweW, label_LaserPoweW, Label_DewPoint, label_DewPoint,
            Lable_FFU4, Lable_FFU5, Lable_LaserPowerAlarm, Lable_LaserFiberAlarm, Lable_CurrentDriverAlarm,
            Lable_ACDC2Alarm, Lable_ACDC1Alarm, Lable_InterlockAlarm,
            Label_FiberOutInterLockAlarm, Label_WaterFlowAlarm, Label_DewAlarm, Lable_FFU6, Label_LaserButtonAlarm,
            Label_LaserLocked, Label_MCUVoltageAlarm,
            Lable_FFU10, Lable_FFU9, Lable_FFU8, Lable_FFU7, Label_Temperature4Alarm, Label_Temperature3Alarm,
            Label_Temperature2Alarm, Label_Temperature1Alarm,
            Label_T1, label41, Label_T2, label42, Label_T3, label43, Label_T4, label44, Label_LaserFiberV,
            label_LaserV1, Label_LaserPowerV, label_LaserV2, label_Power1, label_Power2,
            label28, label31, label36, label37, labeltotalpowertime, labeltotallasertime, labelHRTemHigh,
            labelwaterflowlow, labelEXTADK, Thigh_OutFiber, Tlow_OutFiber,
            Label_CurPersent, Label_CurTruePersent, Label_LaserPowerV1, Label_LaserPowerP,
            label24, label25, label_CurK, label_ADCurK, label_LaserCheckVref1, label_LaserchuguangK, label_Cur100,
            label_Cur0,
            Label_InterLockEn, Label_ACDC1En, Label_ACDC2En, Label_Curdrv1En, Label_FiberEN, Label_PowerEN,
            Laber_FiberBreakEn, Label_CurDriverHighNormal,
            Laber_T1En, Laber_T2En, Laber_T3En, Laber_T4En, Laber_DewEn, Laber_WaterFlowEn, Laber_EmissionSaveEn,
            Laber_PowerSlowUp, Laber_InterLockAlarmEN, label1;

        /// <summary>
        /// These are the Util.Controls type, used in the status and alarm groups of the third tab;
        /// checkBox3 to checkBox10 are of this type, while checkBox12 and checkBox21 to checkBox23
        /// below are plain CheckBox.
        /// </summary>
        internal BulletCheckBox CheckBox_F_LaserOn, CheckBox_F_LaserIE, CheckBox_F_IN3, CheckBox_F_IN4,
            CheckBox_F_Alarm, CheckBox_F_Power, CheckBox_F_Relay, CheckBox_F_Out4,
            checkBox3, checkBox4, checkBox5, checkBox6, checkBox7, checkBox8, checkBox9, checkBox10,
            checkBox13, checkBox14, checkBox15, checkBox16, checkBox17, checkBox18, checkBox19, checkBox20,
            checkBoxFFU1, checkBoxOutFiberInterlockErr, ColdWaterErr, HumityErr, checkBoxFFU5, LaserOnKeyErr,
            LicenseErr, MCUVolErr,
            checkBoxFFU16, checkBoxFFU15, checkBoxFFU14, checkBoxFFU13, T4Err, T3Err, T2Err, T1Err;

        internal CheckBox checkBox_InterLockCheckEn, checkBox_ACDC1CheckEn, checkBox_ACDC2CheckEn,
            checkBox_CurDriverCheckEn, checkBox_LaserCheckEn, checkBox_LaserPowerrCheckEn,
            checkBox_LaserFiberErrCheckEn, checkBox_CurDrvOKType,
            checkBox12, checkBox21, checkBox22, checkBox23, HumCheckEN, WaterFlowCheckEN, EmissionParaSavedModeEN,
            PowerSlowUpModeEN, checkBox_InterLockAlarmEN;
        #endregion 界面控件

        #region 界面布局
        /// <summary>
        /// Adds the element to the panel and hands back the same instance typed as T, so one
        /// expression both parents a control and assigns its field. Children are appended, so the
        /// order of calls sets their order in the panel. WPF throws if the element already has a
        /// parent.
        /// </summary>
        private static T Place<T>(Panel parent, T element) where T : UIElement
        {
            parent.Children.Add(element);
            return element;
        }

        /// <summary>
        /// Replaces any existing Content of owner. Calling this twice on the same owner would
        /// discard the first canvas and everything placed in it.
        /// </summary>
        private static Canvas Host(ContentControl owner)
        {
            Canvas panel = new Canvas();
            owner.Content = panel;
            return panel;
        }

        /// <summary>
        /// Reads tabControl1, so it throws a NullReferenceException if called before tabControl1 is
        /// assigned.
        /// </summary>
        private TabItem AddTab()
        {
            TabItem tab = new TabItem();
            tabControl1.Items.Add(tab);
            return tab;
        }

        /// <summary>
        /// Loaded and Closing are subscribed before any control exists, and root becomes Content
        /// before it is filled. tabControl1 is placed on root ahead of the first AddTab call, which
        /// that method requires.
        /// </summary>
        private void InitializeComponent()
        {
            myWindow = this;
            myWindow.Loaded += Window_Loaded;
            myWindow.Closing += Window_Closing;

            Grid root = new Grid();
            Content = root;

            // 串口
            groupBox1 = Place(root, new GroupBox());
            Canvas serialPanel = Host(groupBox1);
            comboBoxSerialName = Place(serialPanel, new ComboBox());
            button1 = Place(serialPanel, new Button());
            button1.Click += button1_Click;
            button2 = Place(serialPanel, new Button());
            button2.Click += button2_Click;
            button3 = Place(serialPanel, new Button());
            button3.Click += button3_Click;

            tabControl1 = Place(root, new TabControl());

            // 第1页
            tabItem1 = AddTab();
            Canvas tab1Panel = Host(tabItem1);

            groupBox3_Copy1 = Place(tab1Panel, new GroupBox());
            Canvas userModePanel = Host(groupBox3_Copy1);
            textBox24 = Place(userModePanel, new TextBox());
            label29 = Place(userModePanel, new Label());
            textBox25 = Place(userModePanel, new TextBox());
            label30 = Place(userModePanel, new Label());
            textBox28 = Place(userModePanel, new TextBox());
            label32 = Place(userModePanel, new Label());
            button7_Copy = Place(userModePanel, new Button());
            button7_Copy.Click += settousermode_Click;

            button4 = Place(tab1Panel, new Button());
            button4.Click += button4_Click;
            textBox1 = Place(tab1Panel, new TextBox());
            label2 = Place(tab1Panel, new Label());
            button5 = Place(tab1Panel, new Button());
            button5.Click += button5_Click;
            textBox2 = Place(tab1Panel, new TextBox());
            label3 = Place(tab1Panel, new Label());
            textBox3 = Place(tab1Panel, new TextBox());
            button6 = Place(tab1Panel, new Button());
            button6.Click += button6_Click;
            button7 = Place(tab1Panel, new Button());
            button7.Click += button7_Click;
            label4 = Place(tab1Panel, new Label());
            textBox4 = Place(tab1Panel, new TextBox());

            groupBox3 = Place(tab1Panel, new GroupBox());
            Canvas group3Panel = Host(groupBox3);
            label8 = Place(group3Panel, new Label());
            textBox6 = Place(group3Panel, new TextBox());
            label9 = Place(group3Panel, new Label());
            textBox7 = Place(group3Panel, new TextBox());
            label10 = Place(group3Panel, new Label());
            textBox8 = Place(group3Panel, new TextBox());
            label11 = Place(group3Panel, new Label());
            textBox9 = Place(group3Panel, new TextBox());
            label12 = Place(group3Panel, new Label());
            textBox10 = Place(group3Panel, new TextBox());
            label13 = Place(group3Panel, new Label());
            textBox11 = Place(group3Panel, new TextBox());
            label14 = Place(group3Panel, new Label());
            button12 = Place(group3Panel, new Button());
            button12.Click += button12_Click;
            button10 = Place(group3Panel, new Button());
            button10.Click += button10_Click;
            button11 = Place(group3Panel, new Button());
            button11.Click += button11_Click;

            groupBox2 = Place(tab1Panel, new GroupBox());
            Canvas group2Panel = Host(groupBox2);
            label15 = Place(group2Panel, new Label());
            textBox12 = Place(group2Panel, new TextBox());
            label16 = Place(group2Panel, new Label());
            textBox13 = Place(group2Panel, new TextBox());
            label17 = Place(group2Panel, new Label());
            textBox14 = Place(group2Panel, new TextBox());
            label18 = Place(group2Panel, new Label());
            button9 = Place(group2Panel, new Button());
            button9.Click += button9_Click;
            button_LOCK = Place(group2Panel, new Button());
            button_LOCK.Click += button_LOCK_Click;
            button_SetPowerOnTime = Place(group2Panel, new Button());
            button_SetPowerOnTime.Click += button_SetPowerOntime;
            button_useTimeClear = Place(group2Panel, new Button());
            button_useTimeClear.Click += button_TimerClear_Click;
            textBox15 = Place(group2Panel, new TextBox());
            textBox_PowerONTime = Place(group2Panel, new TextBox());
            textBox_LaserONTime = Place(group2Panel, new TextBox());
            label19 = Place(group2Panel, new Label());
            PowerOntimeLable = Place(group2Panel, new Label());
            EmissionTimeLable = Place(group2Panel, new Label());
            textBox16 = Place(group2Panel, new TextBox());
            label20 = Place(group2Panel, new Label());
            textBox17 = Place(group2Panel, new TextBox());
            button13 = Place(group2Panel, new Button());
            button13.Click += button13_Click;
            label21 = Place(group2Panel, new Label());
            button14 = Place(group2Panel, new Button());
            button14.Click += button14_Click;
            button20 = Place(group2Panel, new Button());
            button20.Click += button20_Click;
            button21 = Place(group2Panel, new Button());
            button21.Click += button21_Click;
            label22 = Place(group2Panel, new Label());
            textBox18 = Place(group2Panel, new TextBox());
            button22 = Place(group2Panel, new Button());
            button22.Click += button22_Click;

            groupBoxIP = Place(tab1Panel, new GroupBox());
            Canvas ipPanel = Host(groupBoxIP);
            IPGET = Place(ipPanel, new Button());
            IPGET.Click += IPGET_Click;
            IPSET = Place(ipPanel, new Button());
            IPSET.Click += IPSET_Click;
            textBoxaddress1 = Place(ipPanel, new TextBox());
            textBoxaddress2 = Place(ipPanel, new TextBox());
            textBoxaddress3 = Place(ipPanel, new TextBox());
            textBoxaddress4 = Place(ipPanel, new TextBox());
            textBoxmask1 = Place(ipPanel, new TextBox());
            textBoxmask2 = Place(ipPanel, new TextBox());
            textBoxmask3 = Place(ipPanel, new TextBox());
            textBoxmask4 = Place(ipPanel, new TextBox());
            textBoxgateway1 = Place(ipPanel, new TextBox());
            textBoxgateway2 = Place(ipPanel, new TextBox());
            textBoxgateway3 = Place(ipPanel, new TextBox());
            textBoxgateway4 = Place(ipPanel, new TextBox());

            groupBox3_Copy = Place(tab1Panel, new GroupBox());
            Canvas licensePanel = Host(groupBox3_Copy);
            label23 = Place(licensePanel, new Label());
            textBox20 = Place(licensePanel, new TextBox());
            label26 = Place(licensePanel, new Label());
            textBox23 = Place(licensePanel, new TextBox());
            button33 = Place(licensePanel, new Button());
            button33.Click += button33_Click;
            button34 = Place(licensePanel, new Button());
            button34.Click += button34_Click;
            Dynamiccode_Text = Place(licensePanel, new TextBox());
            label22_Copy = Place(licensePanel, new Label());
            button22_Copy = Place(licensePanel, new Button());
            button22_Copy.Click += ReadDynamic_code_Click;
            label22_Copy1 = Place(licensePanel, new Label());
            textBox_LicenseCode = Place(licensePanel, new TextBox());
            button22_Copy1 = Place(licensePanel, new Button());
            button22_Copy1.Click += Setlicense_Click;
            label22_Copy2 = Place(licensePanel, new Label());
            LicenseTime_Text = Place(licensePanel, new Label());
            button22_Copy2 = Place(licensePanel, new Button());
            button22_Copy2.Click += ReadLicenseTime_Click;

            // 第2页
            tabItem2 = AddTab();
            Canvas tab2Panel = Host(tabItem2);
            label5 = Place(tab2Panel, new Label());
            textBox5 = Place(tab2Panel, new TextBox());
            label6 = Place(tab2Panel, new Label());
            comboBox1 = Place(tab2Panel, new ComboBox());
            button8 = Place(tab2Panel, new Button());
            button8.Click += button8_Click;
            label7 = Place(tab2Panel, new Label());
            comboBox2 = Place(tab2Panel, new ComboBox());
            comboBox2.SelectionChanged += comboBox2_SelectionChanged;
            button26 = Place(tab2Panel, new Button());
            button26.Click += button26_Click;
            groupBox14 = Place(tab2Panel, new GroupBox());
            Canvas group14Panel = Host(groupBox14);
            button27 = Place(group14Panel, new Button());
            button27.Click += button27_Click;
            button28 = Place(group14Panel, new Button());
            button28.Click += button28_Click;
            button29 = Place(group14Panel, new Button());
            button29.Click += button29_Click;
            button30 = Place(group14Panel, new Button());
            button30.Click += button30_Click;

            // 第3页：状态与报警
            tabItem3 = AddTab();
            canvas1 = new Canvas();
            tabItem3.Content = canvas1;
            button15 = Place(canvas1, new Button());
            button15.Click += button15_Click;
            buttonErrRST = Place(canvas1, new Button());
            buttonErrRST.Click += buttonErrRST_Click;

            groupBox4 = Place(canvas1, new GroupBox());
            Canvas group4Panel = Host(groupBox4);
            Lable_LaserKey = Place(group4Panel, new Label());
            Lable_ONREM = Place(group4Panel, new Label());
            Lable_ADDC1 = Place(group4Panel, new Label());
            Lable_ADDC2 = Place(group4Panel, new Label());
            Lable_AlarmLed = Place(group4Panel, new Label());
            CurrentDriver = Place(group4Panel, new Label());
            Relay = Place(group4Panel, new Label());
            FFU = Place(group4Panel, new Label());
            CheckBox_F_LaserOn = Place(group4Panel, new BulletCheckBox());
            CheckBox_F_LaserIE = Place(group4Panel, new BulletCheckBox());
            CheckBox_F_IN3 = Place(group4Panel, new BulletCheckBox());
            CheckBox_F_IN4 = Place(group4Panel, new BulletCheckBox());
            CheckBox_F_Alarm = Place(group4Panel, new BulletCheckBox());
            CheckBox_F_Power = Place(group4Panel, new BulletCheckBox());
            CheckBox_F_Relay = Place(group4Panel, new BulletCheckBox());
            CheckBox_F_Out4 = Place(group4Panel, new BulletCheckBox());

            groupBox5 = Place(canvas1, new GroupBox());
            Canvas group5Panel = Host(groupBox5);
            Lable_LaserEN = Place(group5Panel, new Label());
            Lable_FFU2 = Place(group5Panel, new Label());
            Lable_FFU3 = Place(group5Panel, new Label());
            Lable_AD_232 = Place(group5Panel, new Label());
            Lable_MOD = Place(group5Panel, new Label());
            checkBox3 = Place(group5Panel, new BulletCheckBox());
            checkBox4 = Place(group5Panel, new BulletCheckBox());
            checkBox5 = Place(group5Panel, new BulletCheckBox());
            checkBox6 = Place(group5Panel, new BulletCheckBox());
            checkBox7 = Place(group5Panel, new BulletCheckBox());
            checkBox8 = Place(group5Panel, new BulletCheckBox());
            checkBox9 = Place(group5Panel, new BulletCheckBox());
            checkBox10 = Place(group5Panel, new BulletCheckBox());

            groupBox8 = Place(canvas1, new GroupBox());
            grid1 = new Grid();
            groupBox8.Content = grid1;
            Lable_MCUVoltage = Place(grid1, new Label());
            Lable_SysVol = Place(grid1, new Label());
            Label_MCUTemp = Place(grid1, new Label());
            Lable_MCUTemp = Place(grid1, new Label());
            Label_EXT_AD = Place(grid1, new Label());
            Lable_Cur_SetAD = Place(grid1, new Label());
            Label_CurrentPower = Place(grid1, new Label());
            Lable_CurrentPowerSet = Place(grid1, new Label());
            Label_InsideTemp = Place(grid1, new Label());
            label_Temp2 = Place(grid1, new Label());
            Label_InsideHum = Place(grid1, new Label());
            label_Humidity = Place(grid1, new Label());
            Label_LaserPowerONtime = Place(grid1, new Label());
            label_SumPowerTime = Place(grid1, new Label());
            Label_LaserEmissionONtime = Place(grid1, new Label());
            label_SumLaserTimer = Place(grid1, new Label());
            Label_LaserEmissionfreq = Place(grid1, new Label());
            label_Emissionfreq = Place(grid1, new Label());
            Label_LaserEmissionduty = Place(grid1, new Label());
            label_Emissionduty = Place(grid1, new Label());
            Label_LaserPoweW = Place(grid1, new Label());
            label_LaserPoweW = Place(grid1, new Label());
            Label_DewPoint = Place(grid1, new Label());
            label_DewPoint = Place(grid1, new Label());

            groupBox7 = Place(canvas1, new GroupBox());
            Canvas group7Panel = Host(groupBox7);
            Lable_FFU4 = Place(group7Panel, new Label());
            Lable_FFU5 = Place(group7Panel, new Label());
            Lable_LaserPowerAlarm = Place(group7Panel, new Label());
            Lable_LaserFiberAlarm = Place(group7Panel, new Label());
            Lable_CurrentDriverAlarm = Place(group7Panel, new Label());
            Lable_ACDC2Alarm = Place(group7Panel, new Label());
            Lable_ACDC1Alarm = Place(group7Panel, new Label());
            Lable_InterlockAlarm = Place(group7Panel, new Label());
            checkBox13 = Place(group7Panel, new BulletCheckBox());
            checkBox14 = Place(group7Panel, new BulletCheckBox());
            checkBox15 = Place(group7Panel, new BulletCheckBox());
            checkBox16 = Place(group7Panel, new BulletCheckBox());
            checkBox17 = Place(group7Panel, new BulletCheckBox());
            checkBox18 = Place(group7Panel, new BulletCheckBox());
            checkBox19 = Place(group7Panel, new BulletCheckBox());
            checkBox20 = Place(group7Panel, new BulletCheckBox());
            Label_FiberOutInterLockAlarm = Place(group7Panel, new Label());
            Label_WaterFlowAlarm = Place(group7Panel, new Label());
            Label_DewAlarm = Place(group7Panel, new Label());
            Lable_FFU6 = Place(group7Panel, new Label());
            Label_LaserButtonAlarm = Place(group7Panel, new Label());
            Label_LaserLocked = Place(group7Panel, new Label());
            Label_MCUVoltageAlarm = Place(group7Panel, new Label());
            checkBoxFFU1 = Place(group7Panel, new BulletCheckBox());
            checkBoxOutFiberInterlockErr = Place(group7Panel, new BulletCheckBox());
            ColdWaterErr = Place(group7Panel, new BulletCheckBox());
            HumityErr = Place(group7Panel, new BulletCheckBox());
            checkBoxFFU5 = Place(group7Panel, new BulletCheckBox());
            LaserOnKeyErr = Place(group7Panel, new BulletCheckBox());
            LicenseErr = Place(group7Panel, new BulletCheckBox());
            MCUVolErr = Place(group7Panel, new BulletCheckBox());
            Lable_FFU10 = Place(group7Panel, new Label());
            Lable_FFU9 = Place(group7Panel, new Label());
            Lable_FFU8 = Place(group7Panel, new Label());
            Lable_FFU7 = Place(group7Panel, new Label());
            Label_Temperature4Alarm = Place(group7Panel, new Label());
            Label_Temperature3Alarm = Place(group7Panel, new Label());
            Label_Temperature2Alarm = Place(group7Panel, new Label());
            Label_Temperature1Alarm = Place(group7Panel, new Label());
            checkBoxFFU16 = Place(group7Panel, new BulletCheckBox());
            checkBoxFFU15 = Place(group7Panel, new BulletCheckBox());
            checkBoxFFU14 = Place(group7Panel, new BulletCheckBox());
            checkBoxFFU13 = Place(group7Panel, new BulletCheckBox());
            T4Err = Place(group7Panel, new BulletCheckBox());
            T3Err = Place(group7Panel, new BulletCheckBox());
            T2Err = Place(group7Panel, new BulletCheckBox());
            T1Err = Place(group7Panel, new BulletCheckBox());

            // 第4页：温度与功率检测
            tabItem6 = AddTab();
            canvas2 = new Canvas();
            tabItem6.Content = canvas2;
            button23 = Place(canvas2, new Button());
            button23.Click += button23_Click;
            groupBox13 = Place(canvas2, new GroupBox());
            grid4 = new Grid();
            groupBox13.Content = grid4;
            Label_T1 = Place(grid4, new Label());
            label41 = Place(grid4, new Label());
            Label_T2 = Place(grid4, new Label());
            label42 = Place(grid4, new Label());
            Label_T3 = Place(grid4, new Label());
            label43 = Place(grid4, new Label());
            Label_T4 = Place(grid4, new Label());
            label44 = Place(grid4, new Label());
            Label_LaserFiberV = Place(grid4, new Label());
            label_LaserV1 = Place(grid4, new Label());
            Label_LaserPowerV = Place(grid4, new Label());
            label_LaserV2 = Place(grid4, new Label());
            label_Power1 = Place(grid4, new Label());
            label_Power2 = Place(grid4, new Label());

            // 第5页：参数设置
            tabItem7 = AddTab();
            canvasshezhi = new Canvas();
            tabItem7.Content = canvasshezhi;
            groupBoxrrr = Place(canvasshezhi, new GroupBox());
            grid3 = new Grid();
            groupBoxrrr.Content = grid3;
            label28 = Place(grid3, new Label());
            textBox19 = Place(grid3, new TextBox());
            label31 = Place(grid3, new Label());
            textBox21 = Place(grid3, new TextBox());
            label36 = Place(grid3, new Label());
            textBox26 = Place(grid3, new TextBox());
            label37 = Place(grid3, new Label());
            textBox27 = Place(grid3, new TextBox());
            labeltotalpowertime = Place(grid3, new Label());
            textBoxtotalpowertime = Place(grid3, new TextBox());
            labeltotallasertime = Place(grid3, new Label());
            textBolasertime = Place(grid3, new TextBox());
            labelHRTemHigh = Place(grid3, new Label());
            textHRTemHigh = Place(grid3, new TextBox());
            labelwaterflowlow = Place(grid3, new Label());
            labelEXTADK = Place(grid3, new Label());
            textwaterflowlow = Place(grid3, new TextBox());
            textEXTADK = Place(grid3, new TextBox());
            Thigh_OutFiber = Place(grid3, new Label());
            Text_Thigh_OutFiber = Place(grid3, new TextBox());
            Tlow_OutFiber = Place(grid3, new Label());
            Text_Tlow_OutFiber = Place(grid3, new TextBox());

            groupBoxsdd = Place(canvasshezhi, new GroupBox());
            Canvas curvePanel = Host(groupBoxsdd);
            Label_CurPersent = Place(curvePanel, new Label());
            Label_CurTruePersent = Place(curvePanel, new Label());
            textBoxP0 = Place(curvePanel, new TextBox());
            textBoxP10 = Place(curvePanel, new TextBox());
            textBoxP20 = Place(curvePanel, new TextBox());
            textBoxP30 = Place(curvePanel, new TextBox());
            textBoxP40 = Place(curvePanel, new TextBox());
            textBoxP50 = Place(curvePanel, new TextBox());
            textBoxP60 = Place(curvePanel, new TextBox());
            textBoxP70 = Place(curvePanel, new TextBox());
            textBoxP80 = Place(curvePanel, new TextBox());
            textBoxP90 = Place(curvePanel, new TextBox());
            textBoxP100 = Place(curvePanel, new TextBox());
            Label_LaserPowerV1 = Place(curvePanel, new Label());
            textBoxV0 = Place(curvePanel, new TextBox());
            textBoxV10 = Place(curvePanel, new TextBox());
            textBoxV20 = Place(curvePanel, new TextBox());
            textBoxV30 = Place(curvePanel, new TextBox());
            textBoxV40 = Place(curvePanel, new TextBox());
            textBoxV50 = Place(curvePanel, new TextBox());
            textBoxV60 = Place(curvePanel, new TextBox());
            textBoxV70 = Place(curvePanel, new TextBox());
            textBoxV80 = Place(curvePanel, new TextBox());
            textBoxV90 = Place(curvePanel, new TextBox());
            textBoxV100 = Place(curvePanel, new TextBox());
            Label_LaserPowerP = Place(curvePanel, new Label());
            textBoxLP0 = Place(curvePanel, new TextBox());
            textBoxLP10 = Place(curvePanel, new TextBox());
            textBoxLP20 = Place(curvePanel, new TextBox());
            textBoxLP30 = Place(curvePanel, new TextBox());
            textBoxLP40 = Place(curvePanel, new TextBox());
            textBoxLP50 = Place(curvePanel, new TextBox());
            textBoxLP60 = Place(curvePanel, new TextBox());
            textBoxLP70 = Place(curvePanel, new TextBox());
            textBoxLP80 = Place(curvePanel, new TextBox());
            textBoxLP90 = Place(curvePanel, new TextBox());
            textBoxLP100 = Place(curvePanel, new TextBox());
            button24 = Place(canvasshezhi, new Button());
            button24.Click += button24_Click;
            button25 = Place(canvasshezhi, new Button());
            button25.Click += button25_Click;

            // 第6页：校准
            tabItem4 = AddTab();
            grid2 = new Grid();
            tabItem4.Content = grid2;
            button16 = Place(grid2, new Button());
            button16.Click += button16_Click;
            button17 = Place(grid2, new Button());
            button17.Click += button17_Click;
            label24 = Place(grid2, new Label());
            textBox_MCP41020_Chanel1 = Place(grid2, new TextBox());
            label25 = Place(grid2, new Label());
            textBox_MCP41020_Chanel2 = Place(grid2, new TextBox());
            label_CurK = Place(grid2, new Label());
            text_PowerCheckVref1 = Place(grid2, new TextBox());
            label_ADCurK = Place(grid2, new Label());
            text_PowerCheckVref2 = Place(grid2, new TextBox());
            label_LaserCheckVref1 = Place(grid2, new Label());
            text_LaserCheckVref1 = Place(grid2, new TextBox());
            label_LaserchuguangK = Place(grid2, new Label());
            text_LaserCheckVref2 = Place(grid2, new TextBox());
            label_Cur100 = Place(grid2, new Label());
            text_LaserCur = Place(grid2, new TextBox());
            label_Cur0 = Place(grid2, new Label());
            text_BIASCur = Place(grid2, new TextBox());

            // 第7页：使能配置
            tabItem5 = AddTab();
            Canvas tab5Panel = Host(tabItem5);
            groupBox6 = Place(tab5Panel, new GroupBox());
            Canvas faultEnPanel = Host(groupBox6);
            Label_InterLockEn = Place(faultEnPanel, new Label());
            checkBox_InterLockCheckEn = Place(faultEnPanel, new CheckBox());
            Label_ACDC1En = Place(faultEnPanel, new Label());
            checkBox_ACDC1CheckEn = Place(faultEnPanel, new CheckBox());
            Label_ACDC2En = Place(faultEnPanel, new Label());
            checkBox_ACDC2CheckEn = Place(faultEnPanel, new CheckBox());
            Label_Curdrv1En = Place(faultEnPanel, new Label());
            checkBox_CurDriverCheckEn = Place(faultEnPanel, new CheckBox());
            Label_FiberEN = Place(faultEnPanel, new Label());
            checkBox_LaserCheckEn = Place(faultEnPanel, new CheckBox());
            Label_PowerEN = Place(faultEnPanel, new Label());
            checkBox_LaserPowerrCheckEn = Place(faultEnPanel, new CheckBox());
            Laber_FiberBreakEn = Place(faultEnPanel, new Label());
            checkBox_LaserFiberErrCheckEn = Place(faultEnPanel, new CheckBox());
            Label_CurDriverHighNormal = Place(faultEnPanel, new Label());
            checkBox_CurDrvOKType = Place(faultEnPanel, new CheckBox());
            button18 = Place(faultEnPanel, new Button());
            button18.Click += button18_Click;
            button19 = Place(faultEnPanel, new Button());
            button19.Click += button19_Click;
            button_FiberErrRst = Place(faultEnPanel, new Button());
            button_FiberErrRst.Click += button_FiberErrRst_Click;

            groupBox11 = Place(tab5Panel, new GroupBox());
            Canvas statusEnPanel = Host(groupBox11);
            Laber_T1En = Place(statusEnPanel, new Label());
            Laber_T2En = Place(statusEnPanel, new Label());
            Laber_T3En = Place(statusEnPanel, new Label());
            Laber_T4En = Place(statusEnPanel, new Label());
            Laber_DewEn = Place(statusEnPanel, new Label());
            Laber_WaterFlowEn = Place(statusEnPanel, new Label());
            Laber_EmissionSaveEn = Place(statusEnPanel, new Label());
            Laber_PowerSlowUp = Place(statusEnPanel, new Label());
            checkBox12 = Place(statusEnPanel, new CheckBox());
            checkBox21 = Place(statusEnPanel, new CheckBox());
            checkBox22 = Place(statusEnPanel, new CheckBox());
            checkBox23 = Place(statusEnPanel, new CheckBox());
            HumCheckEN = Place(statusEnPanel, new CheckBox());
            WaterFlowCheckEN = Place(statusEnPanel, new CheckBox());
            EmissionParaSavedModeEN = Place(statusEnPanel, new CheckBox());
            PowerSlowUpModeEN = Place(statusEnPanel, new CheckBox());

            groupBox_other = Place(tab5Panel, new GroupBox());
            Canvas otherPanel = Host(groupBox_other);
            Laber_InterLockAlarmEN = Place(otherPanel, new Label());
            checkBox_InterLockAlarmEN = Place(otherPanel, new CheckBox());

            // 第8页：报警记录
            TabErrrecord = AddTab();
            canvas3 = new Canvas();
            TabErrrecord.Content = canvas3;
            button_ReadAlarmRecord = Place(canvas3, new Button());
            button_ReadAlarmRecord.Click += button_ReadAlarmRecord_Click;
            textBox22 = Place(canvas3, new TextBox());

            progressBar1 = Place(root, new ProgressBar());
            button31 = Place(root, new Button());
            button31.Click += button31_Click;
            label1 = Place(root, new Label());
            button3_Copy = Place(root, new Button());
            button3_Copy.Click += English_Click;
        }
        #endregion 界面布局
    }
}
