namespace EvdaRio
{
    partial class EvdaRio
    {
        /// <summary>
        /// 设计器所需的变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EvdaRio));
            this.cbPort = new System.Windows.Forms.ComboBox();
            this.lbStateMsg = new System.Windows.Forms.Label();
            this.pic2120State = new System.Windows.Forms.PictureBox();
            this.serialPort_GP = new System.IO.Ports.SerialPort(this.components);
            this.gbIPaddress = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numUD_NetPort = new System.Windows.Forms.NumericUpDown();
            this.tbIPaddresss4 = new System.Windows.Forms.TextBox();
            this.tbIPaddresss3 = new System.Windows.Forms.TextBox();
            this.tbIPaddresss2 = new System.Windows.Forms.TextBox();
            this.tbIPaddresss1 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.gbUartSet = new System.Windows.Forms.GroupBox();
            this.cbFlowCtrlList = new System.Windows.Forms.ComboBox();
            this.cbDataBitsList = new System.Windows.Forms.ComboBox();
            this.lbFlowCtrlList = new System.Windows.Forms.Label();
            this.lbDataBitsList = new System.Windows.Forms.Label();
            this.cbParityList = new System.Windows.Forms.ComboBox();
            this.cbStopBitsList = new System.Windows.Forms.ComboBox();
            this.lbParityList = new System.Windows.Forms.Label();
            this.lbStopBitsList = new System.Windows.Forms.Label();
            this.cbBaudRateList = new System.Windows.Forms.ComboBox();
            this.lbBaudRateList = new System.Windows.Forms.Label();
            this.lbComList = new System.Windows.Forms.Label();
            this.cbComList = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btn_ReadUsb = new System.Windows.Forms.Button();
            this.lbReceNum = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbShowHex = new System.Windows.Forms.CheckBox();
            this.btClnRevText = new System.Windows.Forms.Button();
            this.rtRev = new System.Windows.Forms.RichTextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.nud_ShortConnect = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.nud_StopAfterNum = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.cbx_StopAfterNum = new System.Windows.Forms.CheckBox();
            this.cbx_ShortConnect = new System.Windows.Forms.CheckBox();
            this.btn_ClearSendNum = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.lbSendNum = new System.Windows.Forms.Label();
            this.rb_GB2312 = new System.Windows.Forms.RadioButton();
            this.rb_shift_jis = new System.Windows.Forms.RadioButton();
            this.rb_Default = new System.Windows.Forms.RadioButton();
            this.btClnSendText = new System.Windows.Forms.Button();
            this.numUpDown_Send = new System.Windows.Forms.NumericUpDown();
            this.btOpenFile = new System.Windows.Forms.Button();
            this.tbOpenFileName = new System.Windows.Forms.TextBox();
            this.btSendFile = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.tbSendPeriod = new System.Windows.Forms.TextBox();
            this.cbSendAuto = new System.Windows.Forms.CheckBox();
            this.btSend = new System.Windows.Forms.Button();
            this.rtSend = new System.Windows.Forms.RichTextBox();
            this.rbString = new System.Windows.Forms.RadioButton();
            this.rbHex = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.btOpen_Close_Port = new System.Windows.Forms.Button();

            this.timerSendAuto = new System.Windows.Forms.Timer(this.components);
            this.gbIPaddress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUD_NetPort)).BeginInit();
            this.gbUartSet.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_ShortConnect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_StopAfterNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDown_Send)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic2120State)).BeginInit();
            this.gbPortSelect = new System.Windows.Forms.GroupBox();
            this.CBB_DriverName = new System.Windows.Forms.ComboBox();
            this.timerSendFile = new System.Windows.Forms.Timer(this.components);
            this.gbPortSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbPort
            // 
            this.cbPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPort.FormattingEnabled = true;
            this.cbPort.Items.AddRange(new object[] {
            "串口",
            "并口",
            "USB口",
            "网口",
            "驱动"});
            this.cbPort.Location = new System.Drawing.Point(9, 60);
            this.cbPort.Name = "cbPort";
            this.cbPort.Size = new System.Drawing.Size(76, 20);
            this.cbPort.TabIndex = 2;
            this.cbPort.SelectedIndexChanged += new System.EventHandler(this.cbPort_SelectedIndexChanged);

            // 
            // lbStateMsg
            // 
            this.lbStateMsg.AutoSize = true;
            this.lbStateMsg.Location = new System.Drawing.Point(110, 25);
            this.lbStateMsg.Name = "lbStateMsg";
            this.lbStateMsg.Size = new System.Drawing.Size(35, 12);
            this.lbStateMsg.TabIndex = 9;
            this.lbStateMsg.Text = "Ready";

            // 
            // pic2120State
            // 
            this.pic2120State.Location = new System.Drawing.Point(90, 23);
            this.pic2120State.Name = "pic2120State";
            this.pic2120State.Size = new System.Drawing.Size(18, 16);
            this.pic2120State.TabIndex = 8;
            this.pic2120State.TabStop = false;
            this.pic2120State.Click += new System.EventHandler(this.pic2120State_Click);
            this.pic2120State.Paint += new System.Windows.Forms.PaintEventHandler(this.pic2120State_Paint);
            // 
            // gbPortSelect
            // 
            this.gbPortSelect.Controls.Add(this.CBB_DriverName);
            this.gbPortSelect.Controls.Add(this.cbPort);
            this.gbPortSelect.Controls.Add(this.btOpen_Close_Port);
            this.gbPortSelect.Controls.Add(this.pic2120State);
            this.gbPortSelect.Controls.Add(this.lbStateMsg);
            this.gbPortSelect.Controls.Add(this.gbIPaddress);
            this.gbPortSelect.Location = new System.Drawing.Point(15, 2);
            this.gbPortSelect.Name = "gbPortSelect";
            this.gbPortSelect.Size = new System.Drawing.Size(404, 90);
            this.gbPortSelect.TabIndex = 30;
            this.gbPortSelect.TabStop = false;
            this.gbPortSelect.Text = "通信接口：";
            // 
            // serialPort_GP
            // 
            this.serialPort_GP.ErrorReceived += new System.IO.Ports.SerialErrorReceivedEventHandler(this.serialPort_GP_ErrorReceived);
            this.serialPort_GP.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort_GP_DataReceived);


            // 
            // gbIPaddress
            // 
            this.gbIPaddress.Controls.Add(this.label2);
            this.gbIPaddress.Controls.Add(this.numUD_NetPort);
            this.gbIPaddress.Controls.Add(this.tbIPaddresss4);
            this.gbIPaddress.Controls.Add(this.tbIPaddresss3);
            this.gbIPaddress.Controls.Add(this.tbIPaddresss2);
            this.gbIPaddress.Controls.Add(this.tbIPaddresss1);
            this.gbIPaddress.Controls.Add(this.label8);
            this.gbIPaddress.Controls.Add(this.label9);
            this.gbIPaddress.Controls.Add(this.label10);
            this.gbIPaddress.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gbIPaddress.Location = new System.Drawing.Point(90, 45);
            this.gbIPaddress.Name = "gbIPaddress";
            this.gbIPaddress.Size = new System.Drawing.Size(300, 42);
            this.gbIPaddress.TabIndex = 26;
            this.gbIPaddress.TabStop = false;
            this.gbIPaddress.Text = "IP地址";
            this.gbIPaddress.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(186, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 12);
            this.label2.TabIndex = 26;
            this.label2.Text = "端口:";
            // 
            // numUD_NetPort
            // 
            this.numUD_NetPort.Location = new System.Drawing.Point(225, 17);
            this.numUD_NetPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numUD_NetPort.Name = "numUD_NetPort";
            this.numUD_NetPort.Size = new System.Drawing.Size(66, 21);
            this.numUD_NetPort.TabIndex = 25;
            this.numUD_NetPort.Value = new decimal(new int[] {
            9100,
            0,
            0,
            0});
            this.numUD_NetPort.ValueChanged += new System.EventHandler(this.numUD_NetPort_ValueChanged);
            // 
            // tbIPaddresss4
            // 
            this.tbIPaddresss4.Location = new System.Drawing.Point(134, 16);
            this.tbIPaddresss4.MaxLength = 3;
            this.tbIPaddresss4.Name = "tbIPaddresss4";
            this.tbIPaddresss4.Size = new System.Drawing.Size(33, 21);
            this.tbIPaddresss4.TabIndex = 22;
            this.tbIPaddresss4.Text = "100";
            this.tbIPaddresss4.TextChanged += new System.EventHandler(this.tbIPaddresss_TextChanged);
            this.tbIPaddresss4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbIPaddresss_KeyPress);
            // 
            // tbIPaddresss3
            // 
            this.tbIPaddresss3.Location = new System.Drawing.Point(94, 16);
            this.tbIPaddresss3.MaxLength = 3;
            this.tbIPaddresss3.Name = "tbIPaddresss3";
            this.tbIPaddresss3.Size = new System.Drawing.Size(33, 21);
            this.tbIPaddresss3.TabIndex = 21;
            this.tbIPaddresss3.Text = "2";
            this.tbIPaddresss3.TextChanged += new System.EventHandler(this.tbIPaddresss_TextChanged);
            this.tbIPaddresss3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbIPaddresss_KeyPress);
            // 
            // tbIPaddresss2
            // 
            this.tbIPaddresss2.Location = new System.Drawing.Point(54, 16);
            this.tbIPaddresss2.MaxLength = 3;
            this.tbIPaddresss2.Name = "tbIPaddresss2";
            this.tbIPaddresss2.Size = new System.Drawing.Size(33, 21);
            this.tbIPaddresss2.TabIndex = 20;
            this.tbIPaddresss2.Text = "168";
            this.tbIPaddresss2.TextChanged += new System.EventHandler(this.tbIPaddresss_TextChanged);
            this.tbIPaddresss2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbIPaddresss_KeyPress);
            // 
            // tbIPaddresss1
            // 
            this.tbIPaddresss1.Location = new System.Drawing.Point(14, 16);
            this.tbIPaddresss1.MaxLength = 3;
            this.tbIPaddresss1.Name = "tbIPaddresss1";
            this.tbIPaddresss1.Size = new System.Drawing.Size(33, 21);
            this.tbIPaddresss1.TabIndex = 19;
            this.tbIPaddresss1.Text = "192";
            this.tbIPaddresss1.TextChanged += new System.EventHandler(this.tbIPaddresss_TextChanged);
            this.tbIPaddresss1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbIPaddresss_KeyPress);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.Location = new System.Drawing.Point(44, 21);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 16);
            this.label8.TabIndex = 15;
            this.label8.Text = ".";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.Location = new System.Drawing.Point(84, 21);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(17, 16);
            this.label9.TabIndex = 23;
            this.label9.Text = ".";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.Location = new System.Drawing.Point(124, 21);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(17, 16);
            this.label10.TabIndex = 24;
            this.label10.Text = ".";
            // 
            // gbUartSet
            // 
            this.gbUartSet.Controls.Add(this.cbFlowCtrlList);
            this.gbUartSet.Controls.Add(this.cbDataBitsList);
            this.gbUartSet.Controls.Add(this.lbFlowCtrlList);
            this.gbUartSet.Controls.Add(this.lbDataBitsList);
            this.gbUartSet.Controls.Add(this.cbParityList);
            this.gbUartSet.Controls.Add(this.cbStopBitsList);
            this.gbUartSet.Controls.Add(this.lbParityList);
            this.gbUartSet.Controls.Add(this.lbStopBitsList);
            this.gbUartSet.Controls.Add(this.cbBaudRateList);
            this.gbUartSet.Controls.Add(this.lbBaudRateList);
            this.gbUartSet.Controls.Add(this.lbComList);
            this.gbUartSet.Controls.Add(this.cbComList);
            this.gbUartSet.Location = new System.Drawing.Point(425, 2);
            this.gbUartSet.Name = "gbUartSet";
            this.gbUartSet.Size = new System.Drawing.Size(280, 90);
            this.gbUartSet.TabIndex = 25;
            this.gbUartSet.TabStop = false;
            this.gbUartSet.Text = "串口参数";
            this.gbUartSet.Visible = false;
            // 
            // cbFlowCtrlList
            // 
            this.cbFlowCtrlList.FormattingEnabled = true;
            this.cbFlowCtrlList.Items.AddRange(new object[] {
            "无",
            "软件流",
            "硬件流",
            "硬件&软件流"});
            this.cbFlowCtrlList.Location = new System.Drawing.Point(184, 60);
            this.cbFlowCtrlList.Name = "cbFlowCtrlList";
            this.cbFlowCtrlList.Size = new System.Drawing.Size(84, 20);
            this.cbFlowCtrlList.TabIndex = 24;
            this.cbFlowCtrlList.Text = "None";
            this.cbFlowCtrlList.TextChanged += new System.EventHandler(this.cbFlowCtrlList_TextChanged);
            // 
            // cbDataBitsList
            // 
            this.cbDataBitsList.FormattingEnabled = true;
            this.cbDataBitsList.Location = new System.Drawing.Point(58, 37);
            this.cbDataBitsList.Name = "cbDataBitsList";
            this.cbDataBitsList.Size = new System.Drawing.Size(69, 20);
            this.cbDataBitsList.TabIndex = 19;
            this.cbDataBitsList.TextChanged += new System.EventHandler(this.cbDataBitsList_TextChanged);
            // 
            // lbFlowCtrlList
            // 
            this.lbFlowCtrlList.AutoSize = true;
            this.lbFlowCtrlList.Location = new System.Drawing.Point(137, 63);
            this.lbFlowCtrlList.Name = "lbFlowCtrlList";
            this.lbFlowCtrlList.Size = new System.Drawing.Size(47, 12);
            this.lbFlowCtrlList.TabIndex = 25;
            this.lbFlowCtrlList.Text = "流控制:";
            // 
            // lbDataBitsList
            // 
            this.lbDataBitsList.AutoSize = true;
            this.lbDataBitsList.Location = new System.Drawing.Point(8, 41);
            this.lbDataBitsList.Name = "lbDataBitsList";
            this.lbDataBitsList.Size = new System.Drawing.Size(47, 12);
            this.lbDataBitsList.TabIndex = 22;
            this.lbDataBitsList.Text = "数据位:";
            // 
            // cbParityList
            // 
            this.cbParityList.FormattingEnabled = true;
            this.cbParityList.Location = new System.Drawing.Point(58, 60);
            this.cbParityList.Name = "cbParityList";
            this.cbParityList.Size = new System.Drawing.Size(69, 20);
            this.cbParityList.TabIndex = 18;
            this.cbParityList.TextChanged += new System.EventHandler(this.cbParityList_TextChanged);
            // 
            // cbStopBitsList
            // 
            this.cbStopBitsList.FormattingEnabled = true;
            this.cbStopBitsList.Location = new System.Drawing.Point(184, 37);
            this.cbStopBitsList.Name = "cbStopBitsList";
            this.cbStopBitsList.Size = new System.Drawing.Size(84, 20);
            this.cbStopBitsList.TabIndex = 20;
            this.cbStopBitsList.TextChanged += new System.EventHandler(this.cbStopBitsList_TextChanged);
            // 
            // lbParityList
            // 
            this.lbParityList.AutoSize = true;
            this.lbParityList.Location = new System.Drawing.Point(8, 63);
            this.lbParityList.Name = "lbParityList";
            this.lbParityList.Size = new System.Drawing.Size(47, 12);
            this.lbParityList.TabIndex = 21;
            this.lbParityList.Text = "校验位:";
            // 
            // lbStopBitsList
            // 
            this.lbStopBitsList.AutoSize = true;
            this.lbStopBitsList.Location = new System.Drawing.Point(137, 41);
            this.lbStopBitsList.Name = "lbStopBitsList";
            this.lbStopBitsList.Size = new System.Drawing.Size(47, 12);
            this.lbStopBitsList.TabIndex = 23;
            this.lbStopBitsList.Text = "停止位:";
            // 
            // cbBaudRateList
            // 
            this.cbBaudRateList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaudRateList.FormattingEnabled = true;
            this.cbBaudRateList.Location = new System.Drawing.Point(184, 14);
            this.cbBaudRateList.Name = "cbBaudRateList";
            this.cbBaudRateList.Size = new System.Drawing.Size(84, 20);
            this.cbBaudRateList.TabIndex = 16;
            this.cbBaudRateList.SelectedIndexChanged += new System.EventHandler(this.cbBaudRateList_TextChanged);
            // 
            // lbBaudRateList
            // 
            this.lbBaudRateList.AutoSize = true;
            this.lbBaudRateList.Location = new System.Drawing.Point(137, 19);
            this.lbBaudRateList.Name = "lbBaudRateList";
            this.lbBaudRateList.Size = new System.Drawing.Size(47, 12);
            this.lbBaudRateList.TabIndex = 17;
            this.lbBaudRateList.Text = "波特率:";
            // 
            // lbComList
            // 
            this.lbComList.AutoSize = true;
            this.lbComList.Location = new System.Drawing.Point(20, 19);
            this.lbComList.Name = "lbComList";
            this.lbComList.Size = new System.Drawing.Size(35, 12);
            this.lbComList.TabIndex = 15;
            this.lbComList.Text = "端口:";
            // 
            // cbComList
            // 
            this.cbComList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbComList.FormattingEnabled = true;
            this.cbComList.Location = new System.Drawing.Point(58, 14);
            this.cbComList.Name = "cbComList";
            this.cbComList.Size = new System.Drawing.Size(69, 20);
            this.cbComList.TabIndex = 14;
            this.cbComList.DropDown += new System.EventHandler(this.cbComList_DropDown);
            this.cbComList.SelectedIndexChanged += new System.EventHandler(this.cbComList_TextChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.btn_ReadUsb);
            this.groupBox3.Controls.Add(this.lbReceNum);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.cbShowHex);
            this.groupBox3.Controls.Add(this.btClnRevText);
            this.groupBox3.Controls.Add(this.rtRev);
            this.groupBox3.Location = new System.Drawing.Point(15, 94);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(697, 289);
            this.groupBox3.TabIndex = 27;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "接收数据";
            // 
            // btn_ReadUsb
            // 
            this.btn_ReadUsb.Location = new System.Drawing.Point(385, 263);
            this.btn_ReadUsb.Name = "btn_ReadUsb";
            this.btn_ReadUsb.Size = new System.Drawing.Size(80, 23);
            this.btn_ReadUsb.TabIndex = 33;
            this.btn_ReadUsb.Text = "读取USB数据";
            this.btn_ReadUsb.UseVisualStyleBackColor = true;
            this.btn_ReadUsb.Click += new System.EventHandler(this.btn_ReadUsb_Click);
            // 
            // lbReceNum
            // 
            this.lbReceNum.AutoSize = true;
            this.lbReceNum.Location = new System.Drawing.Point(202, 268);
            this.lbReceNum.Name = "lbReceNum";
            this.lbReceNum.Size = new System.Drawing.Size(11, 12);
            this.lbReceNum.TabIndex = 32;
            this.lbReceNum.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(127, 268);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 12);
            this.label1.TabIndex = 31;
            this.label1.Text = "接收字节数:";
            // 
            // cbShowHex
            // 
            this.cbShowHex.AutoSize = true;
            this.cbShowHex.Location = new System.Drawing.Point(4, 266);
            this.cbShowHex.Name = "cbShowHex";
            this.cbShowHex.Size = new System.Drawing.Size(66, 16);
            this.cbShowHex.TabIndex = 30;
            this.cbShowHex.Text = "HEX显示";
            this.cbShowHex.UseVisualStyleBackColor = true;
            this.cbShowHex.CheckedChanged += new System.EventHandler(this.cbShowHex_CheckedChanged);
            // 
            // btClnRevText
            // 
            this.btClnRevText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btClnRevText.ForeColor = System.Drawing.Color.Blue;
            this.btClnRevText.Location = new System.Drawing.Point(614, 263);
            this.btClnRevText.Name = "btClnRevText";
            this.btClnRevText.Size = new System.Drawing.Size(75, 23);
            this.btClnRevText.TabIndex = 29;
            this.btClnRevText.Text = "清除接收区";
            this.btClnRevText.UseVisualStyleBackColor = true;
            this.btClnRevText.Click += new System.EventHandler(this.btClnRevText_Click);
            // 
            // rtRev
            // 
            this.rtRev.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtRev.Location = new System.Drawing.Point(6, 20);
            this.rtRev.Name = "rtRev";
            this.rtRev.ReadOnly = true;
            this.rtRev.Size = new System.Drawing.Size(685, 237);
            this.rtRev.TabIndex = 14;
            this.rtRev.Text = "";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.nud_ShortConnect);
            this.groupBox5.Controls.Add(this.label7);
            this.groupBox5.Controls.Add(this.nud_StopAfterNum);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.cbx_StopAfterNum);
            this.groupBox5.Controls.Add(this.cbx_ShortConnect);
            this.groupBox5.Controls.Add(this.btn_ClearSendNum);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this.lbSendNum);
            this.groupBox5.Controls.Add(this.rb_GB2312);
            this.groupBox5.Controls.Add(this.rb_shift_jis);
            this.groupBox5.Controls.Add(this.rb_Default);
            this.groupBox5.Controls.Add(this.btClnSendText);
            this.groupBox5.Controls.Add(this.numUpDown_Send);
            this.groupBox5.Controls.Add(this.btOpenFile);
            this.groupBox5.Controls.Add(this.tbOpenFileName);
            this.groupBox5.Controls.Add(this.btSendFile);
            this.groupBox5.Controls.Add(this.label3);
            this.groupBox5.Controls.Add(this.tbSendPeriod);
            this.groupBox5.Controls.Add(this.cbSendAuto);
            this.groupBox5.Controls.Add(this.btSend);
            this.groupBox5.Controls.Add(this.rtSend);
            this.groupBox5.Controls.Add(this.rbString);
            this.groupBox5.Controls.Add(this.rbHex);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Location = new System.Drawing.Point(15, 389);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(697, 240);
            this.groupBox5.TabIndex = 28;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = " 发送调试";
            // 
            // nud_ShortConnect
            // 
            this.nud_ShortConnect.Font = new System.Drawing.Font("宋体", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nud_ShortConnect.Location = new System.Drawing.Point(209, 165);
            this.nud_ShortConnect.Maximum = new decimal(new int[] {
            50000000,
            0,
            0,
            0});
            this.nud_ShortConnect.Name = "nud_ShortConnect";
            this.nud_ShortConnect.Size = new System.Drawing.Size(73, 20);
            this.nud_ShortConnect.TabIndex = 45;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(282, 168);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(17, 12);
            this.label7.TabIndex = 44;
            this.label7.Text = "ms";
            // 
            // nud_StopAfterNum
            // 

            this.nud_StopAfterNum.Font = new System.Drawing.Font("宋体", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nud_StopAfterNum.Location = new System.Drawing.Point(140, 188);
            this.nud_StopAfterNum.Maximum = new decimal(new int[] {
            50000000,
            0,
            0,
            0});
            this.nud_StopAfterNum.Name = "nud_StopAfterNum";
            this.nud_StopAfterNum.Size = new System.Drawing.Size(73, 20);
            this.nud_StopAfterNum.TabIndex = 41;
            this.nud_StopAfterNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(214, 193);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(49, 11);
            this.label6.TabIndex = 42;
            this.label6.Text = "份后停止";

            // 
            // cbx_StopAfterNum
            // 
            this.cbx_StopAfterNum.AutoSize = true;
            this.cbx_StopAfterNum.Location = new System.Drawing.Point(126, 191);
            this.cbx_StopAfterNum.Name = "cbx_StopAfterNum";
            this.cbx_StopAfterNum.Size = new System.Drawing.Size(15, 14);
            this.cbx_StopAfterNum.TabIndex = 40;
            this.cbx_StopAfterNum.UseVisualStyleBackColor = true;
            // 
            // cbx_ShortConnect
            // 
            this.cbx_ShortConnect.AutoSize = true;
            this.cbx_ShortConnect.Checked = true;
            this.cbx_ShortConnect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbx_ShortConnect.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbx_ShortConnect.Location = new System.Drawing.Point(126, 166);
            this.cbx_ShortConnect.Name = "cbx_ShortConnect";
            this.cbx_ShortConnect.Size = new System.Drawing.Size(84, 16);
            this.cbx_ShortConnect.TabIndex = 39;
            this.cbx_ShortConnect.Text = "短连接模式";
            this.cbx_ShortConnect.UseVisualStyleBackColor = true;
            // 
            // btn_ClearSendNum
            // 
            this.btn_ClearSendNum.Location = new System.Drawing.Point(358, 185);
            this.btn_ClearSendNum.Name = "btn_ClearSendNum";
            this.btn_ClearSendNum.Size = new System.Drawing.Size(37, 23);
            this.btn_ClearSendNum.TabIndex = 38;
            this.btn_ClearSendNum.Text = "清零";
            this.btn_ClearSendNum.UseVisualStyleBackColor = true;
            this.btn_ClearSendNum.Click += new System.EventHandler(this.btn_ClearSendNum_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(395, 190);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 12);
            this.label5.TabIndex = 37;
            this.label5.Text = "已发送:";
            // 
            // lbSendNum
            // 
            this.lbSendNum.AutoSize = true;
            this.lbSendNum.Location = new System.Drawing.Point(442, 190);
            this.lbSendNum.Name = "lbSendNum";
            this.lbSendNum.Size = new System.Drawing.Size(11, 12);
            this.lbSendNum.TabIndex = 36;
            this.lbSendNum.Text = "0";
            // 
            // rb_GB2312
            // 
            this.rb_GB2312.AutoSize = true;
            this.rb_GB2312.Location = new System.Drawing.Point(435, 141);
            this.rb_GB2312.Name = "rb_GB2312";
            this.rb_GB2312.Size = new System.Drawing.Size(59, 16);
            this.rb_GB2312.TabIndex = 35;
            this.rb_GB2312.TabStop = true;
            this.rb_GB2312.Text = "gb2312";
            this.rb_GB2312.UseVisualStyleBackColor = true;
            // 
            // rb_shift_jis
            // 
            this.rb_shift_jis.AutoSize = true;
            this.rb_shift_jis.Location = new System.Drawing.Point(505, 141);
            this.rb_shift_jis.Name = "rb_shift_jis";
            this.rb_shift_jis.Size = new System.Drawing.Size(77, 16);
            this.rb_shift_jis.TabIndex = 34;
            this.rb_shift_jis.TabStop = true;
            this.rb_shift_jis.Text = "SHIFT-JIS";
            this.rb_shift_jis.UseVisualStyleBackColor = true;
            // 
            // rb_Default
            // 
            this.rb_Default.AutoSize = true;
            this.rb_Default.Location = new System.Drawing.Point(368, 141);
            this.rb_Default.Name = "rb_Default";
            this.rb_Default.Size = new System.Drawing.Size(65, 16);
            this.rb_Default.TabIndex = 33;
            this.rb_Default.TabStop = true;
            this.rb_Default.Text = "Default";
            this.rb_Default.UseVisualStyleBackColor = true;
            // 
            // btClnSendText
            // 
            this.btClnSendText.ForeColor = System.Drawing.Color.Blue;
            this.btClnSendText.Location = new System.Drawing.Point(616, 138);
            this.btClnSendText.Name = "btClnSendText";
            this.btClnSendText.Size = new System.Drawing.Size(75, 23);
            this.btClnSendText.TabIndex = 27;
            this.btClnSendText.Text = "清除发送区";
            this.btClnSendText.UseVisualStyleBackColor = true;
            this.btClnSendText.Click += new System.EventHandler(this.btClnSendText_Click);


            // 
            // numUpDown_Send
            // 
            this.numUpDown_Send.Location = new System.Drawing.Point(433, 214);
            this.numUpDown_Send.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numUpDown_Send.Name = "numUpDown_Send";
            this.numUpDown_Send.Size = new System.Drawing.Size(51, 21);
            this.numUpDown_Send.TabIndex = 31;
            this.numUpDown_Send.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // btOpenFile
            // 
            this.btOpenFile.Location = new System.Drawing.Point(6, 213);
            this.btOpenFile.Name = "btOpenFile";
            this.btOpenFile.Size = new System.Drawing.Size(75, 23);
            this.btOpenFile.TabIndex = 30;
            this.btOpenFile.Text = "打开文件";
            this.btOpenFile.UseVisualStyleBackColor = true;
            this.btOpenFile.Click += new System.EventHandler(this.btOpenFile_Click);
            // 
            // tbOpenFileName
            // 
            this.tbOpenFileName.Location = new System.Drawing.Point(81, 214);
            this.tbOpenFileName.Name = "tbOpenFileName";
            this.tbOpenFileName.Size = new System.Drawing.Size(274, 21);
            this.tbOpenFileName.TabIndex = 29;
            this.tbOpenFileName.Text = "文件名";
            // 
            // btSendFile
            // 
            this.btSendFile.Location = new System.Drawing.Point(358, 213);
            this.btSendFile.Name = "btSendFile";
            this.btSendFile.Size = new System.Drawing.Size(75, 23);
            this.btSendFile.TabIndex = 28;
            this.btSendFile.Text = "发送文件";
            this.btSendFile.UseVisualStyleBackColor = true;
            this.btSendFile.Click += new System.EventHandler(this.btSendFile_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(269, 143);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 26;
            this.label3.Text = "ms";
            // 
            // tbSendPeriod
            // 
            this.tbSendPeriod.Location = new System.Drawing.Point(193, 139);
            this.tbSendPeriod.MaxLength = 12;
            this.tbSendPeriod.Name = "tbSendPeriod";
            this.tbSendPeriod.Size = new System.Drawing.Size(74, 21);
            this.tbSendPeriod.TabIndex = 25;
            // 
            // cbSendAuto
            // 
            this.cbSendAuto.AutoSize = true;
            this.cbSendAuto.Location = new System.Drawing.Point(126, 141);
            this.cbSendAuto.Name = "cbSendAuto";
            this.cbSendAuto.Size = new System.Drawing.Size(72, 16);
            this.cbSendAuto.TabIndex = 24;
            this.cbSendAuto.Text = "自动发送";
            this.cbSendAuto.UseVisualStyleBackColor = true;
            this.cbSendAuto.CheckedChanged += new System.EventHandler(this.cbSendAuto_CheckedChanged);
            // 
            // btSend
            // 
            this.btSend.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btSend.ForeColor = System.Drawing.Color.Red;
            this.btSend.Location = new System.Drawing.Point(47, 139);
            this.btSend.Name = "btSend";
            this.btSend.Size = new System.Drawing.Size(77, 69);
            this.btSend.TabIndex = 21;
            this.btSend.Text = "发送数据";
            this.btSend.UseVisualStyleBackColor = true;
            this.btSend.Click += new System.EventHandler(this.btSend_Click);
            // 
            // rtSend
            // 
            this.rtSend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtSend.DetectUrls = false;
            this.rtSend.EnableAutoDragDrop = true;
            this.rtSend.Location = new System.Drawing.Point(5, 16);
            this.rtSend.Name = "rtSend";
            this.rtSend.Size = new System.Drawing.Size(686, 119);
            this.rtSend.TabIndex = 0;
            this.rtSend.Text = "";
            this.rtSend.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rtSend_KeyDown);
            // 
            // rbString
            // 
            this.rbString.AutoSize = true;
            this.rbString.Checked = true;
            this.rbString.Location = new System.Drawing.Point(4, 169);
            this.rbString.Name = "rbString";
            this.rbString.Size = new System.Drawing.Size(47, 16);
            this.rbString.TabIndex = 22;
            this.rbString.TabStop = true;
            this.rbString.Text = "文本";
            this.rbString.UseVisualStyleBackColor = true;
            // 
            // rbHex
            // 
            this.rbHex.AutoSize = true;
            this.rbHex.Location = new System.Drawing.Point(4, 149);
            this.rbHex.Name = "rbHex";
            this.rbHex.Size = new System.Drawing.Size(41, 16);
            this.rbHex.TabIndex = 23;
            this.rbHex.Text = "HEX";
            this.rbHex.UseVisualStyleBackColor = true;
            this.rbHex.CheckedChanged += new System.EventHandler(this.rbHex_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(483, 218);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 32;
            this.label4.Text = "份";
            // 
            // btOpen_Close_Port
            // 
            this.btOpen_Close_Port.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btOpen_Close_Port.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.btOpen_Close_Port.Location = new System.Drawing.Point(6, 19);
            this.btOpen_Close_Port.Name = "btOpen_Close_Port";
            this.btOpen_Close_Port.Size = new System.Drawing.Size(79, 33);
            this.btOpen_Close_Port.TabIndex = 29;
            this.btOpen_Close_Port.Text = "打开端口";
            this.btOpen_Close_Port.UseVisualStyleBackColor = true;
            this.btOpen_Close_Port.Click += new System.EventHandler(this.btOpen_Close_Port_Click);

            // 
            // timerSendAuto
            // 
            this.timerSendAuto.Tick += new System.EventHandler(this.timerSendAuto_Tick);
            // 
            // CBB_DriverName
            // 
            this.CBB_DriverName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBB_DriverName.Font = new System.Drawing.Font("宋体", 9F);
            this.CBB_DriverName.FormattingEnabled = true;
            this.CBB_DriverName.Location = new System.Drawing.Point(209, 28);
            this.CBB_DriverName.Name = "CBB_DriverName";
            this.CBB_DriverName.Size = new System.Drawing.Size(179, 20);
            this.CBB_DriverName.TabIndex = 31;
            this.CBB_DriverName.Visible = false;
            this.CBB_DriverName.DropDown += new System.EventHandler(this.CBB_DriverName_DropDown);
            this.CBB_DriverName.SelectedIndexChanged += new System.EventHandler(this.CBB_DriverName_SelectedIndexChanged);
            // 
            // timerSendFile
            // 
            this.timerSendFile.Tick += new System.EventHandler(this.timerSendFile_Tick);
            // 
            // EvdaRio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(709, 629);
            this.Controls.Add(this.gbPortSelect);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.gbUartSet);
            this.Controls.Add(this.groupBox3);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EvdaRio";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AllPostSTool V2.0";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EvdaRio_FormClosed);
            this.Load += new System.EventHandler(this.EvdaRio_Load);
            this.InputLanguageChanged += new System.Windows.Forms.InputLanguageChangedEventHandler(this.EvdaRio_InputLanguageChanged);

            this.gbIPaddress.ResumeLayout(false);
            this.gbIPaddress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUD_NetPort)).EndInit();
            this.gbUartSet.ResumeLayout(false);
            this.gbUartSet.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_ShortConnect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_StopAfterNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDown_Send)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic2120State)).EndInit();
            this.gbPortSelect.ResumeLayout(false);
            this.gbPortSelect.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion


    }
}
