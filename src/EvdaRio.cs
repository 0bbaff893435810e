/*
 * Drives a receipt-printer test console over one of five links: serial, parallel, USB, TCP or an
 * installed printer driver. The cbPort choice sets PortType, and every open, close and send call
 * then dispatches on it. Connecting runs on a background thread through PrintPortLink, and each
 * PortState change repaints the coloured status dot. Received bytes from the serial event, the TCP
 * read loop or the USB read button all go through RevAppend, which keeps a capped history in
 * ReceData_Save and updates rtRev. Port settings are loaded from UserSetting.txt at startup and
 * written back when the form closes, and two timers repeat text or file sends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SocketLib.Lib;
using SocketLib.Model;
using libUsbContorl;

namespace EvdaRio{
    public partial class EvdaRio : System.Windows.Forms.Form{
        #region 全部常量定义
        /// <summary>
        /// Port-type codes held in PortType and compared in every dispatch; PORTDRIVE sends through
        /// an installed printer driver by way of LoadPOSDll.
        /// </summary>
        public const uint PORTUART = 101;
        public const uint PORTSOCKET = 102;
        public const uint PORTUSB = 103;
        public const uint PORTDRIVE = 104;
        public const uint PORTLPT = 105;
        #endregion

        #region 全局变量定义
        /// <summary>
        /// Driver-mode helper; OpenPrinter, POS_IntPtr and ClosePrinterPort are the only instance
        /// members used, the rest are static calls on LoadPOSDll.
        /// </summary>
        private LoadPOSDll PosPrint = new LoadPOSDll();
        public uint PrinterMod_Current = 0;
        public uint PrinterMod_Last = 0;
        public uint PrinterMod_Series = 0;
        /// <summary>
        /// Handle copied from PosPrint.POS_IntPtr after a successful OpenPrinter and passed to
        /// POS_WriteFile for every driver-mode send.
        /// </summary>
        private IntPtr Gp_IntPtr;
        /// <summary>
        /// One of the PORT* codes, set only in cbPort_SelectedIndexChanged; it is 0 until Load
        /// selects the first cbPort entry, and a 0 falls into the LPT default branch of
        /// PrintPortLink.
        /// </summary>
        public uint PortType;
        //端口状态
        protected bool b_portstate = false;
        //正在连接端口
        private bool ConnetingState = false;
        //端口状态  bool型
        private bool PortState
        {
            get
            {
                return b_portstate;
            }
            // Every assignment has side effects: in USB mode the read button is shown only while
            // connected, then the status dot is repainted so its colour and texts follow the new
            // value.
            set
            {
                b_portstate = value;
                if (PortType == PORTUSB)
                {
                    // The setter is reached from the PrintPortLink worker thread, so the
                    // visibility change is marshalled onto the button's UI thread.
                    btn_ReadUsb.Invoke((MethodInvoker)(() => { btn_ReadUsb.Visible = b_portstate; }));
                }
                // Repainting runs pic2120State_Paint, which reads PortState again to pick the dot
                // colour and the button caption.
                picRefreshAppend();
            }
        }
        #endregion

        #region 驱动
        //驱动变量
        private string m_CurrentDriverName = "";

        /// <summary>
        /// Input-method (imm32) entry points used by OnActivated to read the IME state and send a
        /// simulated hot key.
        /// </summary>
        [DllImport("imm32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr ImmGetContext(IntPtr hwnd);
        [DllImport("imm32.dll", CharSet = CharSet.Auto)]
        public static extern Boolean ImmReleaseContext(IntPtr hwnd, IntPtr himc);
        [DllImport("imm32.dll", CharSet = CharSet.Auto)]
        public static extern Boolean ImmSetOpenStatus(IntPtr himc, Boolean b);
        [DllImport("imm32.dll", CharSet = CharSet.Auto)]
        public static extern Boolean ImmGetOpenStatus(IntPtr himc);
        //获取具体输入法设置
        //定义转换模式
        private const int IME_CMODE_FULLSHAPE = 0x00000008;
        //一个枚举类型
        private const int IME_CHOTKEY_SHAPE_TOGGLE = (0x11);
        [DllImport("imm32.dll", CharSet = CharSet.Auto)]
        public static extern bool ImmGetConversionStatus(IntPtr himc, ref Int32 lpdw, ref Int32 lpdw2);

        [DllImport("imm32.dll", CharSet = CharSet.Auto)]
        public static extern Int32 ImmSimulateHotKey(IntPtr hwnd, Int32 lngHotkey);
        /// <summary>
        /// Each time the form is activated, an open IME in full-width mode is switched back to
        /// half-width. For example a conversion mode of 0x9 has bit 0x8 set, so the shape-toggle
        /// hot key 0x11 is simulated once.
        /// </summary>
        protected override void OnActivated(EventArgs e){
            base.OnActivated(e);
            IntPtr imc = ImmGetContext(this.Handle);
            if (ImmGetOpenStatus(imc)){
                int iMode = 0;
                int iSentence = 0;
                bool bSuccess = ImmGetConversionStatus(imc, ref iMode, ref iSentence);
                if (bSuccess){
                    if ((iMode & IME_CMODE_FULLSHAPE) > 0)
                        ImmSimulateHotKey(this.Handle, IME_CHOTKEY_SHAPE_TOGGLE);
                }
            }
            // The context from ImmGetContext is released on every path, including when the IME is
            // closed or the status query fails.
            ImmReleaseContext(this.Handle, imc);
        }
        #endregion
        #region 串口
        //串口变量
        private int m_CurrentBaudRate; //当前波特率
        private string m_CurrentLptPort = ""; //当前并口
        private int m_CurrentUSBPort = 0; //当前USB端口
        private string m_CurrentUartPort = "";//当前串口
        private Handshake m_CurrentHandshake = Handshake.None;
        private Parity m_CurrentParity = Parity.None;
        private StopBits m_CurrentStopBits = StopBits.One;
        private int m_CurrentDataBits = 8;
        /// <summary>
        /// Besides setting RtsEnable on the port, this flag makes UartSendData write only while the
        /// CTS line is held.
        /// </summary>
        private bool m_SerialRtsEnable = true; //RTS 使能
        private bool m_SerialDtrEnable = true;//DTR 使能
        //初始化当前串口
        public void SerialPort_Set(){
            // Only when no port object exists yet; the handlers are attached here so a newly
            // created port reports to the same receive and error methods.
            if (serialPort_GP == null){
                serialPort_GP = new SerialPort();
                serialPort_GP.Handshake = m_CurrentHandshake;
                serialPort_GP.RtsEnable = m_SerialRtsEnable;
                serialPort_GP.DtrEnable = m_SerialDtrEnable;
                serialPort_GP.ReceivedBytesThreshold = 1;
                serialPort_GP.ErrorReceived += new SerialErrorReceivedEventHandler(serialPort_GP_ErrorReceived);
                serialPort_GP.DataReceived += new SerialDataReceivedEventHandler(serialPort_GP_DataReceived);
            }
            // SerialPort rejects a PortName change while open, so the port is closed before the
            // settings are applied.
            if (serialPort_GP.IsOpen) serialPort_GP.Close();
            try{
                serialPort_GP.Handshake = m_CurrentHandshake;
                serialPort_GP.RtsEnable = m_SerialRtsEnable;
                serialPort_GP.DtrEnable = m_SerialDtrEnable;
                serialPort_GP.PortName = m_CurrentUartPort;
                serialPort_GP.BaudRate = m_CurrentBaudRate;
                serialPort_GP.Parity = m_CurrentParity;
                serialPort_GP.DataBits = m_CurrentDataBits;
                serialPort_GP.StopBits = m_CurrentStopBits;
                // The 500000-byte read buffer matches the array serialPort_GP_DataReceived
                // allocates, so one Read can drain it; reads time out after 100 ms and writes
                // after 10 s.
                serialPort_GP.ReadBufferSize = 500000;
                serialPort_GP.WriteBufferSize = 2048;
                serialPort_GP.ReadTimeout = 100;
                serialPort_GP.WriteTimeout = 10000;
                if (!serialPort_GP.IsOpen)serialPort_GP.Open();

            }catch (Exception e){
                // lbMsgAppend marshals to the UI thread because this can run on the PrintPortLink
                // worker.
                lbMsgAppend("打开串口" + m_CurrentUartPort + "失败:" + e.Message);
            }
        }
        //#7# 添加串口控件
        //获取串口下拉框中的数据  用#region 进行折叠
        private string[] GetRautBitsList(){
            // Fifteen baud rates; index 6 is "9600", the entry Load selects before ReadSettings
            // applies any saved value.
            return new string[] { "110", "300", "600", "1200", "2400", "4800", "9600"
, "14400", "19200", "38400", "56000", "57600", "115200", "128000", "256000" };
        }
        private string[] GetParityList(){
            // Enum names feed the combo so cbParityList_TextChanged can turn the chosen text back
            // into a Parity with Enum.Parse.
            return Enum.GetNames(typeof(Parity));
        }
        private string[] GetDataBitsList(){
            // Data-bit choices parsed back with int.Parse in cbDataBitsList_TextChanged.
            return new string[] { "8", "7", "6", "5", "4" };
        }
        /// <summary>
        /// Enum.GetNames gives None, One, Two, OnePointFive in value order; reversed the list
        /// becomes OnePointFive, Two, One, None, so index 2, which Load selects, is "One".
        /// </summary>
        private string[] GetStopBitsList(){
            string[] StopBitsTemp = Enum.GetNames(typeof(StopBits));
            Array.Reverse(StopBitsTemp, 0, StopBitsTemp.Length);
            return StopBitsTemp;
        }

        //串口数据接收事件
        private void serialPort_GP_ErrorReceived(object sender, SerialErrorReceivedEventArgs e){
        }
        /// <summary>
        /// Runs on the serial port's own event thread. It reads in a loop until BytesToRead is 0,
        /// each Read taking up to 500000 bytes, and hands each chunk with its count to RevAppend,
        /// which marshals the display update.
        /// </summary>
        private void serialPort_GP_DataReceived(object sender, SerialDataReceivedEventArgs e){
            // A new buffer per event, so a chunk being displayed is never overwritten by the next
            // read.
            byte[] ReceData = new byte[500000];
            int revnum = 0;
            while (serialPort_GP.BytesToRead > 0){
                revnum = serialPort_GP.Read(ReceData, 0, ReceData.Length);
                RevAppend(ReceData, revnum);
            }
        }
        #endregion
        #region 端口选择
        //#4# 进行COM口相关初始化
        private void cbComList_DropDown(object sender, System.EventArgs e){
            // The port list is re-read each time the drop-down opens, so newly attached ports
            // appear.
            UpDatacbComList();
        }
        /// <summary>
        /// The combo box is rebound only when the port list changed in length or in any entry.
        /// Rebinding changes the selection, which fires SelectedIndexChanged and starts a reconnect.
        /// </summary>
        private void UpDatacbComList(){
            // DataSource is null before the first binding; the empty array stands in so the length
            // comparison below works.
            string[] OldComList = (string[])cbComList.DataSource;
            if (OldComList == null) OldComList = new string[0];
            // For serial ports the list is rebound only if the count changed or some entry differs
            // at the same position. Old {COM1, COM3} against new {COM1, COM4} rebinds at index 1;
            // the same names in another order also count as a change.
            if (PortType == PORTUART){
                string[] NewComList = GetComList();
                //刷新串口名
                if (NewComList != null){
                    if (OldComList.Length == NewComList.Length){
                        for (int ii = 0; ii < OldComList.Length; ii++){
                            //如果端口名称不一样，自动刷新下拉框 
                            if (NewComList[ii] != OldComList[ii]){
                                cbComList.DataSource = NewComList;
                                break;
                            }
                        }
                    }
                    else cbComList.DataSource = NewComList;
                }
                else{
                    // A missing SERIALCOMM registry key gives null, which clears the list.
                    cbComList.DataSource = new String[0];
                }
            }
            else if (PortType == PORTLPT){
                string[] NewComList = GetLptList();
                if (NewComList != null){
                    if (OldComList.Length == NewComList.Length){
                        for (int ii = 0; ii < OldComList.Length; ii++){
                            //如果端口名称不一样，自动刷新下拉框 
                            if (NewComList[ii] != OldComList[ii]){
                                cbComList.DataSource = NewComList;
                                break;
                            }
                        }
                    }
                    else cbComList.DataSource = NewComList;
                }
                else{
                    cbComList.DataSource = new String[0];
                }
            }
            else if (PortType == PORTUSB){
                // USB always rebinds; the names are "USB0" to "USBn-1", and the position of the
                // chosen name is the index cbComList_TextChanged stores in m_CurrentUSBPort.
                NewUsb.FindUSBPrinter();
                string[] NewComList = new string[NewUsb.USBPortCount];
                for (int ii = 0; ii < NewUsb.USBPortCount; ii++) NewComList[ii] = "USB" + ii;
                if (NewComList != null) cbComList.DataSource = NewComList;
            }
            // Socket mode leaves the combo untouched; in every other mode an empty list also
            // blanks the combo text.
            if (PortType == PORTSOCKET) { }
            else{
                OldComList = (string[])cbComList.DataSource;
                if (OldComList == null || OldComList.Length == 0) cbComList.Text = "";
            }
        }

        #region 端口选择

        /// <summary>
        /// Wired to SelectedIndexChanged. It stores the selection in the field for the current
        /// PortType and starts a background reconnect, and -1 (no entry, as after binding an empty
        /// list) does nothing.
        /// </summary>
        private void cbComList_TextChanged(object sender, System.EventArgs e){
            if (cbComList.SelectedIndex == -1) return;
            if (PortType == PORTUART){
                try{
                    m_CurrentUartPort = cbComList.Text.Trim();
                    // Setting PortName on an open port throws, which the empty catch absorbs;
                    // SerialPort_Set closes the port and applies m_CurrentUartPort again during
                    // the reconnect.
                    serialPort_GP.PortName = m_CurrentUartPort;
                }
                catch { };
            }
            else if (PortType == PORTLPT){
                m_CurrentLptPort = cbComList.Text.Trim();
            }
            else if (PortType == PORTUSB){
                // USB devices are addressed by list position, matching the "USB" + index names
                // built in UpDatacbComList.
                m_CurrentUSBPort = cbComList.SelectedIndex;
            }
            try{
                // The connect itself runs on a background thread, so only a failure to start that
                // thread reaches this catch.
                PrintPortLink_Theard();
            }
            catch (Exception ex){
                lbStateMsg.Text = "打开端口失败:" + ex.Message;
            }
        }
        //波特率改变
        private void cbBaudRateList_TextChanged(object sender, System.EventArgs e){
            // Wired to SelectedIndexChanged. The text always comes from GetRautBitsList or a saved
            // value, and the new rate goes both into the cache and straight onto the port.
            if (cbBaudRateList.Text != ""){
                m_CurrentBaudRate = int.Parse(cbBaudRateList.Text);
                serialPort_GP.BaudRate = m_CurrentBaudRate;
            }
        }
        //数据位改变
        private void cbDataBitsList_TextChanged(object sender, System.EventArgs e){
            // Updates the cache used by the next SerialPort_Set and the live port.
            if (cbDataBitsList.Text != ""){
                m_CurrentDataBits = int.Parse(cbDataBitsList.Text);
                serialPort_GP.DataBits = m_CurrentDataBits;
            }
        }
        //停止位改变
        private void cbStopBitsList_TextChanged(object sender, System.EventArgs e){
            if (cbStopBitsList.Text != ""){
                // The names come from Enum.GetNames and SaveSettings stores ToString names, so
                // both round-trip through Enum.Parse.
                m_CurrentStopBits = (StopBits)Enum.Parse(typeof(StopBits), cbStopBitsList.Text);
                serialPort_GP.StopBits = m_CurrentStopBits;
            }
        }
        //校验位改变
        private void cbParityList_TextChanged(object sender, System.EventArgs e){
            if (cbParityList.Text != ""){
                // Same round trip as the stop bits: the combo and the settings file both hold
                // Parity enum names.
                m_CurrentParity = (Parity)Enum.Parse(typeof(Parity), cbParityList.Text);
                serialPort_GP.Parity = m_CurrentParity;
            }
        }
        //流控制改变
        private void cbFlowCtrlList_TextChanged(object sender, System.EventArgs e){
            if (cbFlowCtrlList.Text != ""){
                // The item order None, software, hardware, both maps index 0 to 3 onto Handshake
                // None, XOnXOff, RequestToSend and RequestToSendXOnXOff; SaveSettings stores this
                // same integer.
                m_CurrentHandshake = (Handshake)cbFlowCtrlList.SelectedIndex;
                serialPort_GP.Handshake = m_CurrentHandshake;
            }
        }
        #endregion
        #endregion
        #region 并口
        /// <summary>
        /// Helper used for all parallel-port calls: LinkLPT, SendData2LPT and CloseLptPort.
        /// </summary>
        libUsbContorl.UsbOperation NewLpt = new libUsbContorl.UsbOperation();
        #endregion
        #region 网口
        //定义的地址变量类型
        public string IpAddressHost = "";
        /// <summary>
        /// Open TCP connections. SocketOpen clears the list before adding, so it holds at most one
        /// client; TCPCallBack removes a closed client through BeginInvoke so that the list is
        /// changed only on the UI thread.
        /// </summary>
        BindingList<MyTCPClient> lstClient = new BindingList<MyTCPClient>();
        /// <summary>
        /// Cap of 50,000,000 bytes on the receive history; ReceData_Save is allocated at this full
        /// size when the form is built.
        /// </summary>
        private const uint ReceMaxNun = 50000000;
        /// <summary>
        /// Default matches the designer value of numUD_NetPort, whose handler keeps the two in
        /// step.
        /// </summary>
        private int NetPort = 9100;
        #endregion
        #region 全部设置常量定义
        //#5# 打印机输出相关全局变量
        private int m_ReceNum = 0;//接收的全部数据量
        private byte[] ReceData_Save = new byte[ReceMaxNun];
        #endregion 全部设置常量定义
        #region Load
        public EvdaRio(){
            InitializeComponent();
        }
        /// <summary>
        /// The order matters: the combos are filled first so that ReadSettings can select saved
        /// values by text, and selecting cbPort index 0 last switches to serial mode and binds the
        /// COM list, which can start the first connect.
        /// </summary>
        private void EvdaRio_Load(object sender, System.EventArgs e){
            cbBaudRateList.DataSource = GetRautBitsList();
            cbParityList.DataSource = GetParityList();
            cbDataBitsList.DataSource = GetDataBitsList();
            cbStopBitsList.DataSource = GetStopBitsList();
            cbStopBitsList.SelectedIndex = 2;
            cbBaudRateList.SelectedIndex = 6;
            ReadSettings();
            // Fires cbPort_SelectedIndexChanged with PortType still 0, so StartPrinter is skipped
            // there and the connect comes from the COM list binding.
            cbPort.SelectedIndex = 0;
            // The TCP read loop raises DataReceived through BeginInvoke only when a handler is
            // attached, so received data is not displayed until this subscription exists.
            DataReceived += new NetEvent.DataReceivedHandler(Configer_DataReceived);
            // SocketSend raises this event, and SendData behind it writes to the clients; without
            // the subscription socket sends return false.
            EventDataSend += new NetEvent.DataSendHandler(DataSender_EventDataSend);
        }
        #endregion
        #region Close
        //10. 重载窗体关闭事件
        //重载窗体的关闭事件，关闭打开的USB和LPT端口
        private void EvdaRio_FormClosed(object sender, FormClosedEventArgs e){
            SaveSettings();
            if (serialPort_GP.IsOpen) serialPort_GP.Close();
            if (PortType == PORTLPT){
                NewLpt.CloseLptPort();
            }
            else if (PortType == PORTUSB){
                NewUsb.CloseUSBPort();
            }
            else if (PortType == PORTDRIVE){
            }
            else if (PortType == PORTSOCKET){
                SocketClose();
            }
        }
        #endregion
        #region 测试数据生成功能函数
        #region 图片处理
        /// <summary>
        /// Builds a palette by creating a 1x1 indexed bitmap and reading its Palette: 2 colours
        /// give 1bpp, 3 to 16 give 4bpp, and more give 8bpp. A 1x1 bitmap is used because
        /// ColorPalette has no public constructor.
        /// </summary>
        protected System.Drawing.Imaging.ColorPalette GetColorPalette(uint nColors){
            System.Drawing.Imaging.PixelFormat PixelFormatTmp = System.Drawing.Imaging.PixelFormat.Format1bppIndexed;
            if (nColors > 2) PixelFormatTmp = System.Drawing.Imaging.PixelFormat.Format4bppIndexed;
            if (nColors > 16) PixelFormatTmp = System.Drawing.Imaging.PixelFormat.Format8bppIndexed;

            System.Drawing.Imaging.ColorPalette SystemColorPaletteTmp;
            Bitmap BitmapTmp;
            BitmapTmp = new System.Drawing.Bitmap(1, 1, PixelFormatTmp);
            SystemColorPaletteTmp = BitmapTmp.Palette;
            BitmapTmp.Dispose();
            return SystemColorPaletteTmp;
        }
        /// <summary>
        /// Writes a grayscale copy of image to filename: nColors is clamped to 2..256, a palette of
        /// evenly spaced grays is built, and each pixel's luminance is mapped to the nearest
        /// palette index. The result is saved with ImageFormat.Bmp.
        /// </summary>
        protected unsafe void SaveGIFWithNewColorTable(Image image, string filename, uint nColors, bool fTransparent){
            if (nColors > 256) nColors = 256;
            if (nColors < 2) nColors = 2;
            int w = image.Width;
            int h = image.Height;
            Bitmap quantized_image = new Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
            System.Drawing.Imaging.ColorPalette newPalette = GetColorPalette(nColors);
            uint i;
            for (i = 0; i < nColors; i++){
                uint alpha = 255;
                // Even spacing from black to white: with nColors = 4 the entries are 0, 85, 170
                // and 255.
                uint intensity = i * 255 / (nColors - 1);
                // With fTransparent set, entry 0 (black) gets alpha 0.
                if (i == 0 & fTransparent) alpha = 0;
                newPalette.Entries[i] = Color.FromArgb((int)alpha, (int)intensity, (int)intensity, (int)intensity);
            }
            quantized_image.Palette = newPalette;

            // Copy the original image into newImageColor          
            Bitmap newImageColor = new Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            // Drawing into a 32bpp ARGB copy lets GetPixel read any source format.
            Graphics g = Graphics.FromImage(newImageColor);
            g.PageUnit = GraphicsUnit.Pixel;
            g.DrawImage(image, 0, 0, w, h);
            g.Dispose();

            Rectangle rect = new Rectangle(0, 0, w, h);

            // Lock the quantized _image bits into system memory           
            System.Drawing.Imaging.BitmapData data_dest =
                quantized_image.LockBits(rect, System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
            byte* dest_bits;
            // A negative Stride means the rows run bottom-up in memory, so the pointer is moved
            // Stride*(h-1) from Scan0 and rows are then addressed with the absolute stride.
            if (data_dest.Stride > 0)
                dest_bits = (byte*)data_dest.Scan0.ToPointer();
            else
                dest_bits = (byte*)data_dest.Scan0.ToPointer() + data_dest.Stride * (h - 1);



            // Scan the byte array one pixel at a time, calculate the grayscale value,         
            // and put into the byte array that corresponds to the new quantized _image .            
            uint remainder = (uint)Math.Abs(data_dest.Stride);
            for (uint y = 0; y < h; y++){
                for (uint x = 0; x < w; x++){
                    Color pixel;
                    byte* pdest = dest_bits + y * remainder + x;
                    pixel = newImageColor.GetPixel((int)x, (int)y); // set 0 = black, 255=white                    
                    // Standard luminance weights; the next line scales 0..255 to 0..nColors-1 and
                    // rounds. With nColors = 4 a luminance of 200 gives 200*3/255 + 0.5 = 2.85,
                    // stored as index 2.
                    double dtmpt = (pixel.R * 0.299 + pixel.G * 0.587 + pixel.B * 0.114);
                    *pdest = (byte)(dtmpt * (nColors - 1) / 255 + 0.5);
                }
            }
            // The bits must be unlocked before Save can read the bitmap.
            quantized_image.UnlockBits(data_dest);
            // Save the 8 bit quantized pixel image to a file
            quantized_image.Save(filename, System.Drawing.Imaging.ImageFormat.Bmp);
            newImageColor.Dispose();
            // Release memory
            quantized_image.Dispose();
        }
        #endregion
        #region 数据转换
        //说   明：将Hex字符串转换到字节数组
        //参   数：Hex字符串
        //返回值 : 字节数组 
        public byte[] HexStrToByte(string[] str){
            byte[] Temp;
            List<string> strl = new List<string>();
            foreach (string str1 in str){
                if (str1.Length % 2 == 0){
                    for (int i = 0; i < str1.Length; i += 2) strl.Add(str1.Substring(i, 2));
                }
                else{
                    int i = 0;
                    for (; i < str1.Length - 1; i += 2) strl.Add(str1.Substring(i, 2));
                    strl.Add(str1.Substring(i, 1));
                }
            }
            Temp = new byte[strl.Count];
            try{
                for (int i = 0; i < strl.Count; i++)
                    Temp[i] = Convert.ToByte(strl[i], 16);
                return Temp;
            }
            catch (Exception Ex){
                lbStateMsg.Text = Ex.ToString();
                return new byte[0];
            }
        }
        //字符串转16进制
        public string StringToHexStr(string str){
            // Encodes with Encoding.Default and writes each byte as two upper-case hex digits plus
            // a space: "AB" becomes "41 42 ".
            string Hexstr = "";
            byte[] mybyte = Encoding.Default.GetBytes(str);
            foreach (byte byte1 in mybyte) Hexstr += byte1.ToString("X").PadLeft(2, '0') + " ";
            return Hexstr;
        }
        //16进制转string
        public string HexStrToString(string[] str){
            // Inverse of StringToHexStr through the same Encoding.Default, used when switching the
            // send box back to text.
            string Hexstr = "";
            byte[] mybyte = HexStrToByte(str);
            Hexstr = DefaultByteToString(mybyte);
            return Hexstr;
        }
        //Stream-byte[]
        public byte[] StreamToBytes(System.IO.Stream stream){
            // Reads once for the full stream.Length and then rewinds to the start, so the stream
            // must be seekable and report its length.
            byte[] bytes = new byte[stream.Length];
            stream.Read(bytes, 0, bytes.Length);
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            return bytes;
        }
        //byte[]-Stream
        public Stream BytesToStream(byte[] bytes){
            Stream stream = new MemoryStream(bytes);
            return stream;
        }
        //解码AAscii
        public static string ASCIIByteToString(byte[] characters){
            ASCIIEncoding objEncoding = new ASCIIEncoding();
            string constructedString = objEncoding.GetString(characters);
            return (constructedString);
        }
        //解码Unicode
        public static string UnicodeByteToString(byte[] characters){
            UnicodeEncoding objEncoding = new UnicodeEncoding();
            string constructedString = objEncoding.GetString(characters);
            return (constructedString);
        }
        //解码Default
        public static string DefaultByteToString(byte[] characters){
            string constructedString = Encoding.Default.GetString(characters);
            return (constructedString);
        }
        //字节数组填充
        public static void memset(byte[] buf, byte val, int size){
            for (int i = 0; i < size; i++) buf[i] = val;
        }
        //获取注册表串口名称
        private string[] GetComList(){
            Microsoft.Win32.RegistryKey keyCom = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"HARDWARE\DEVICEMAP\SERIALCOMM");
            if (keyCom == null) return null;
            string[] sSubKeys = keyCom.GetValueNames();
            string[] names = new string[sSubKeys.Length];
            for (int i = 0; i < sSubKeys.Length; i++)
                names[i] = keyCom.GetValue(sSubKeys[i], "COMM-1").ToString();
            keyCom.Close();
            return names;
        }
        //获取注册表并口名称
        private string[] GetLptList(){
            Microsoft.Win32.RegistryKey keyCom = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"HARDWARE\DEVICEMAP\PARALLEL PORTS");
            if (keyCom == null) return null;
            string[] sSubKeys = keyCom.GetValueNames();
            string[] names = new string[sSubKeys.Length];
            for (int i = 0; i < sSubKeys.Length; i++)
                names[i] = keyCom.GetValue(sSubKeys[i], "LPTL-1").ToString().Substring(12, 4);
            keyCom.Close();
            return names;
        }
        #endregion
        #endregion
        #region 端口设置和默认参数相关
        //保存历史记录
        public void SaveSettings(){
            string IpAddress_save = IpAddressHost;
            string Baudrate = this.m_CurrentBaudRate.ToString();
            string DataBits = m_CurrentDataBits.ToString();
            string Parity = m_CurrentParity.ToString();
            string StopBits = m_CurrentStopBits.ToString();
            string Handshake = ((int)m_CurrentHandshake).ToString();
            string AutoTimerNum = tbSendPeriod.Text;
            string StopAfterNumStr = nud_StopAfterNum.Value.ToString();    //保存“自动发送后停止”的状态
            string ShortConnectNumStr = nud_ShortConnect.Value.ToString();    //保存“短链接时间”状态
            string OpenFileAddress = tbOpenFileName.Text;
            string Address = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            // Creating and closing the file first makes sure it exists and is empty before
            // CreateText writes it again.
            FileStream fs1 = File.Create(Address + "UserSetting.txt"); fs1.Close();
            StreamWriter sw = File.CreateText(Address + "UserSetting.txt");
            sw.WriteLine("<IpAddress_Start>" + IpAddress_save + "<IpAddress_End>");
            sw.WriteLine("<Baudrate_Start>" + Baudrate + "<Baudrate_End>");
            sw.WriteLine("<DataBits_Start>" + DataBits + "<DataBits_End>");
            sw.WriteLine("<Parity_Start>" + Parity + "<Parity_End>");
            sw.WriteLine("<StopBits_Start>" + StopBits + "<StopBits_End>");
            sw.WriteLine("<Handshake_Start>" + Handshake + "<Handshake_End>");
            sw.WriteLine("<AutoTimerNum_Start>" + AutoTimerNum + "<AutoTimerNum_End>");
            sw.WriteLine("<StopAfterNum_Start>" + StopAfterNumStr + "<StopAfterNum_End>");
            sw.WriteLine("<ShortConnectNum_Start>" + ShortConnectNumStr + "<ShortConnectNum_End>");
            sw.WriteLine("<OpenFile_Start>" + OpenFileAddress + "<OpenFile_End>");
            sw.Close();
        }
        //初始化参数
        public void ReadSettings(){
            string Address = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string IpAddress_save = "192.168.123.250";//初始化IpAddress
            string Baudrate = "9600"; //初始化波特率
            string DataBits = "8"; //初始化数据位
            string Parity = "None";//初始化奇偶校验位
            string StopBits = "One";  //初始化停止位
            string Handshake = ""; //初始化流控制
            string AutoTimerNum = "100";//初始化自动发送间隔时间
            string StopAfterNum = "0"; //“自动发送后停止”的状态初始化
            string ShortConnectNum = "0"; //“短链接时间”状态初始化
            string OpenFileAddress = "文件名";//初始化OpenFile
            string CurrentPath = Address + "UserSetting.txt";
            FileStream fs1 = new FileStream(CurrentPath, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read); fs1.Close();

            //读取文件的方法
            StreamReader sr = new StreamReader(CurrentPath);
            string list = sr.ReadToEnd();
            if (list != "")
            {
                string[] tempstr = new string[0];
                // Splitting on the start and end markers of one key gives three parts when both
                // are present: "<Baudrate_Start>9600<Baudrate_End>" yields [before, "9600",
                // after], so part 1 is the value. A missing marker gives one part and the default
                // stays.
                tempstr = list.Split(new string[] { "<IpAddress_Start>", "<IpAddress_End>" }, StringSplitOptions.None);
                if (tempstr.Length > 2) IpAddress_save = tempstr[1];
                tempstr = list.Split(new string[] { "<Baudrate_Start>", "<Baudrate_End>" }, StringSplitOptions.None);
                if (tempstr.Length > 2) Baudrate = tempstr[1];
                tempstr = list.Split(new string[] { "<DataBits_Start>", "<DataBits_End>" }, StringSplitOptions.None);
                if (tempstr.Length > 2) DataBits = tempstr[1];
                tempstr = list.Split(new string[] { "<Parity_Start>", "<Parity_End>" }, StringSplitOptions.None);
                if (tempstr.Length > 2) Parity = tempstr[1];
                tempstr = list.Split(new string[] { "<StopBits_Start>", "<StopBits_End>" }, StringSplitOptions.None);
                if (tempstr.Length > 2) StopBits = tempstr[1];
                tempstr = list.Split(new string[] { "<Handshake_Start>", "<Handshake_End>" }, StringSplitOptions.None);
                if (tempstr.Length > 2) Handshake = tempstr[1];
                tempstr = list.Split(new string[] { "<AutoTimerNum_Start>", "<AutoTimerNum_End>" }, StringSplitOptions.None);
                if (tempstr.Length > 2) AutoTimerNum = tempstr[1];
                tempstr = list.Split(new string[] { "<StopAfterNum_Start>", "<StopAfterNum_End>" }, StringSplitOptions.None);
                if (tempstr.Length > 2) StopAfterNum = tempstr[1];
                tempstr = list.Split(new string[] { "<ShortConnectNum_Start>", "<ShortConnectNum_End>" }, StringSplitOptions.None);
                if (tempstr.Length > 2) ShortConnectNum = tempstr[1];
                tempstr = list.Split(new string[] { "<OpenFile_Start>", "<OpenFile_End>" }, StringSplitOptions.None);
                if (tempstr.Length > 2) OpenFileAddress = tempstr[1];
            }
            sr.Close();
            // An empty saved address falls back to a different default than the one used when the
            // file has no address marker.
            if (IpAddress_save == "" || IpAddress_save == null) IpAddress_save = "192.168.123.100";
            IpAddressHost = IpAddress_save;
            // The address must have at least four dot-separated parts, one for each of the four
            // boxes, or the indexing below throws.
            string[] str = IpAddress_save.Split('.');
            tbIPaddresss1.Text = str[0];
            tbIPaddresss2.Text = str[1];
            tbIPaddresss3.Text = str[2];
            tbIPaddresss4.Text = str[3];
            if (Baudrate == "" || Baudrate == null) Baudrate = "9600";
            // Setting each combo's text fires its change handler, which parses the value into
            // m_Current* and onto serialPort_GP.
            cbBaudRateList.Text = Baudrate;
            if (DataBits == "" || DataBits == null) DataBits = "8";
            cbDataBitsList.Text = DataBits;
            if (Parity == "" || Parity == null) Parity = "None";
            cbParityList.Text = Parity;
            if (StopBits == "" || StopBits == null) StopBits = "One";
            cbStopBitsList.Text = StopBits;
            if (Handshake == "" || Handshake == null) Handshake = "0";
            // The saved Handshake integer is used directly as the flow-control list index.
            cbFlowCtrlList.SelectedIndex = int.Parse(Handshake);
            if (AutoTimerNum == "" || AutoTimerNum == null) AutoTimerNum = "0";
            tbSendPeriod.Text = AutoTimerNum;
            if (StopAfterNum == "" || StopAfterNum == null) StopAfterNum = "0";
            nud_StopAfterNum.Value = decimal.Parse(StopAfterNum);
            if (ShortConnectNum == "" || ShortConnectNum == null) ShortConnectNum = "0";
            nud_ShortConnect.Value = decimal.Parse(ShortConnectNum);
            if (OpenFileAddress == "" || OpenFileAddress == null) OpenFileAddress = "文件名";
            this.tbOpenFileName.Text = OpenFileAddress;
        }
        #endregion
        #region stream
        //打开端口
        public void StartPrinter(){
            if (PortType == PORTUSB){
                PortState = NewUsb.LinkUSB(m_CurrentUSBPort);
            }
            else if (PortType == PORTUART){
                try{
                    SerialPort_Set();
                    PortState = serialPort_GP.IsOpen;
                }
                catch{
                }
            }
            else if (PortType == PORTDRIVE){
                PortState = PosPrint.OpenPrinter(m_CurrentDriverName);
                if (PortState){
                    Gp_IntPtr = PosPrint.POS_IntPtr;
                    PortState = LoadPOSDll.POS_StartDoc();
                }
            }
            else if (PortType == PORTSOCKET){
                PortState = SocketOpen(IpAddressHost, NetPort);
            }
            else if (PortType == PORTLPT){
                PortState = NewLpt.LinkLPT(m_CurrentLptPort);
            }
        }
        /// <summary>
        /// Closes whatever StartPrinter opened for the current PortType and sets PortState; in
        /// driver mode PortState goes false only if ClosePrinterPort reports success.
        /// </summary>
        public void EndPrinter(){
            if (PortType == PORTUSB){
                NewUsb.CloseUSBPort(); PortState = false;
            }
            else if (PortType == PORTUART){
                if (serialPort_GP.IsOpen) serialPort_GP.Close();
                // After Close, PortState mirrors IsOpen instead of being forced to false.
                PortState = serialPort_GP.IsOpen;
            }
            else if (PortType == PORTDRIVE){
                //关闭打印
                LoadPOSDll.POS_EndDoc();
                if (PosPrint.ClosePrinterPort())
                    PortState = false;
            }
            else if (PortType == PORTSOCKET){
                SocketClose();
                PortState = false;
            }
            else if (PortType == PORTLPT){
                NewLpt.CloseLptPort();
                PortState = false;
            }
        }
        /// <summary>
        /// Sends the raw bytes over the link chosen by PortType, without checking PortState; the
        /// results of the underlying send calls are not returned to the caller.
        /// </summary>
        public void SendData2Printer(byte[] str){
            if (PortType == PORTUSB)
                NewUsb.SendData2USB(str, str.Length);
            else if (PortType == PORTUART)
                UartSendData(str, str.Length);
            else if (PortType == PORTDRIVE){
                LoadPOSDll.POS_WriteFile(Gp_IntPtr, str, (uint)str.Length);
            }
            else if (PortType == PORTSOCKET)
                SocketSend(str);
            else if (PortType == PORTLPT)
                NewLpt.SendData2LPT(m_CurrentLptPort, str);
        }
        /// <summary>
        /// The string overloads differ only in the encoding used for the bytes, Default or a code
        /// page looked up by name, and all of them end in the byte overload above.
        /// </summary>
        public void SendData2Printer(string str){
            byte[] DataBuffer = Encoding.Default.GetBytes(str);
            SendData2Printer(DataBuffer);
        }
        public void SendUTF8toPrinter(string str){
            byte[] DataBuffer = Encoding.UTF8.GetBytes(str);
            SendData2Printer(DataBuffer);
        }
        public void SendGb2312toPrinter(string str){
            byte[] DataBuffer = Encoding.GetEncoding("gb2312").GetBytes(str);
            SendData2Printer(DataBuffer);
        }
        public void SendGb18030toPrinter(string str){
            byte[] DataBuffer = Encoding.GetEncoding("gb18030").GetBytes(str);
            SendData2Printer(DataBuffer);
        }
        public void SendBig5toPrinter(string str){
            byte[] DataBuffer = Encoding.GetEncoding("big5").GetBytes(str);
            SendData2Printer(DataBuffer);
        }
        public void SendKsc5601toPrinter(string str){
            byte[] DataBuffer = Encoding.GetEncoding("ksc5601").GetBytes(str);
            SendData2Printer(DataBuffer);
        }
        /// <summary>
        /// Background connect started by PrintPortLink_Theard. ConnetingState makes the dot blue
        /// while each case closes any earlier connection and links again, and the last repaint
        /// shows green or red from PortState. The default branch covers LPT and any other PortType
        /// value.
        /// </summary>
        public void PrintPortLink(){
            ConnetingState = true;
            picRefreshAppend();
            switch (PortType){
                case PORTDRIVE: {
                        if (PosPrint.OpenPrinter(m_CurrentDriverName)){
                            PortState = true;
                            Gp_IntPtr = PosPrint.POS_IntPtr;
                            // Driver mode is only probed here: the handle is kept but the port is
                            // closed again, and StartPrinter reopens it with a document before
                            // sending.
                            PosPrint.ClosePrinterPort();
                        }
                        else PortState = false;
                        break;
                    }
                case PORTSOCKET: {
                        SocketClose();
                        PortState = SocketOpen(IpAddressHost, NetPort);
                        break;
                    }
                case PORTUART: {
                        SerialPort_Set();
                        // PortState follows IsOpen, since SerialPort_Set reports an open failure
                        // itself instead of throwing.
                        if (serialPort_GP == null) PortState = false;
                        else if (serialPort_GP.IsOpen) PortState = true;
                        else PortState = false;
                        break;
                    }
                case PORTUSB: {
                        NewUsb.CloseUSBPort();
                        if (NewUsb.LinkUSB(m_CurrentUSBPort)) PortState = true;
                        else PortState = false;
                        break;
                    }
                default: {
                        NewLpt.CloseLptPort();
                        if (NewLpt.LinkLPT(m_CurrentLptPort)) PortState = true;
                        else PortState = false;
                        break;
                    }

            }
            ConnetingState = false;
            picRefreshAppend();
        }
        /// <summary>
        /// Each call starts a new background thread, which does not keep the process alive after
        /// the form closes.
        /// </summary>
        public void PrintPortLink_Theard(){
            Thread portlinkThread = new Thread(new ThreadStart(PrintPortLink));
            portlinkThread.IsBackground = true;
            portlinkThread.Start();
        }
        #endregion
        #region UART
        //UART通讯
        private void UartSendData(byte[] buf, int SendLength){
            if (m_SerialRtsEnable){
                if (serialPort_GP.CtsHolding) serialPort_GP.Write(buf, 0, SendLength);
            }
            else serialPort_GP.Write(buf, 0, SendLength);
            while (serialPort_GP.BytesToWrite != 0) ; //判断是否发送完成
        }
        #endregion
        #region Socket
        // 用以异步发送Socket数据的委托事件
        private event NetEvent.DataSendHandler EventDataSend;
        // 用以通知外界有Socket数据接收到的事件
        public event NetEvent.DataReceivedHandler DataReceived;
        /// <summary>
        /// Handler for EventDataSend; it returns SendData's result.
        /// </summary>
        private bool DataSender_EventDataSend(byte[] data){
            if (SendData(data))
            {
                return true;
            }
            else
                return false;
        }
        // 当监听发现该Socket接收到新的数据时抛出的事件
        private void Configer_DataReceived(object sender, byte[] data){
            RevAppend(data, data.Length);
        }

        //创建成功时为True
        public bool SocketOpen(String hostname, int port){
            MyTCPClient myClient = new MyTCPClient();
            //删除连接列表中的所有键
            if (lstClient.Count > 0) ClearSelf();
            try{
                myClient.NetWork = new TcpClient();
                myClient.NetWork.Connect(hostname, port);
                myClient.SetName();
                myClient.NetWork.GetStream().BeginRead(myClient.buffer, 0, myClient.buffer.Length, new AsyncCallback(TCPCallBack), myClient);
                lstClient.Add(myClient);
                return true;
            }
            catch{
                myClient.DisConnect();
                return false;
            }
        }
        #region 1物理数据传输函数
        /// <summary>
        /// Async read loop for one TCP client. A zero-length read or a reset means the peer closed
        /// the connection: the client is disconnected and removed. Any other length re-arms
        /// BeginRead on the same shared buffer.
        /// </summary>
        private void TCPCallBack(System.IAsyncResult ar){
            MyTCPClient myClient = (MyTCPClient)ar.AsyncState;
            // When the socket is no longer connected the callback ends without arming another
            // read, which stops this client's loop.
            if (myClient.NetWork.Connected){
                NetworkStream ns = myClient.NetWork.GetStream();
                //读取接受数据 对方重置连接时按断开处理
                byte[] buffer = new byte[0];
                // The array is sized to the byte count from EndRead; an IOException leaves it at
                // length 0, which the code below treats as a closed connection.
                try { buffer = new byte[ns.EndRead(ar)]; }
                catch (IOException) { }
                // The bytes are copied out of the shared client buffer before BeginRead is armed
                // again, since the next read reuses myClient.buffer.
                Array.Copy(myClient.buffer, buffer, buffer.Length);
                if (buffer.Length != 0){
                    if (DataReceived != null){
                        // DataReceived is queued to the UI thread, so RevAppend takes the blocks
                        // one at a time and in the order they arrived.
                        this.BeginInvoke(DataReceived, (string)myClient.Name, buffer);
                    }
                    // Re-arming with the same callback and state keeps one read pending per
                    // client.
                    ns.BeginRead(myClient.buffer, 0, myClient.buffer.Length, new System.AsyncCallback(TCPCallBack), myClient);
                }
                else//如果接受数据长度为0，表示断开连接
                {
                    // The client is disconnected first, then removed from the list on the UI
                    // thread.
                    myClient.DisConnect();
                    // removed on the UI thread, where SendData and ClearSelf walk the list
                    this.BeginInvoke((MethodInvoker)(() => { lstClient.Remove(myClient); }));
                }
            }
        }
        // 关闭由该端口建立的所有的Socket连接
        public void SocketClose(){
            ClearSelf();
        }
        //发送数据
        private bool SocketSend(byte[] data){
            if (lstClient.Count > 0 && EventDataSend != null) {
                EventDataSend(data);
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Writes synchronously to each client in list order and stops at the first stream that
        /// throws, returning false without writing to the clients after it; an empty list also
        /// gives false.
        /// </summary>
        private bool SendData(byte[] data){
            if (lstClient.Count > 0){
                for (int i = 0; i < lstClient.Count; i++){
                    MyTCPClient client = lstClient[i];
                    try{
                        client.NetWork.GetStream().Write(data, 0, data.Length);
                    }
                    catch{
                        return false;
                    }
                }
                return true;
            }
            else{
                return false;
            }
        }
        //全部删除
        private void ClearSelf(){
            foreach (MyTCPClient Sender in lstClient){
                Sender.DisConnect();
            }
            //删除连接列表中的所有键
            lstClient.Clear();
        }
        #endregion
        #endregion
        #region 端口选择函数
        //#2# 模式选择
        private void tbIPaddresss_TextChanged(object sender, System.EventArgs e){
            Control[] ts = new Control[] { tbIPaddresss1, tbIPaddresss2, tbIPaddresss3, tbIPaddresss4 };
            string[] Strings = new string[] { tbIPaddresss1.Text, tbIPaddresss2.Text, tbIPaddresss3.Text, tbIPaddresss4.Text };
            for (int ii = 0; ii < 4; ii++){
                for (int jj = 0; jj < Strings[ii].Length; jj++){
                    if (Strings[ii][jj] > '9' || Strings[ii][jj] < '0'){
                        MessageBox.Show("请输入数字");
                        (ts[ii]).Text = "";
                        break;
                    }
                }
            }
            //获取当前IP
            if (tbIPaddresss1.Text != "" && tbIPaddresss2.Text != "" && tbIPaddresss3.Text != "" && tbIPaddresss4.Text != ""){
                string IpadressTemp = "";
                IpadressTemp = tbIPaddresss1.Text + "." + tbIPaddresss2.Text + "." + tbIPaddresss3.Text + "." + tbIPaddresss4.Text;
                IPAddress Tempaddresss;
                if (IPAddress.TryParse(IpadressTemp, out Tempaddresss)) IpAddressHost = IpadressTemp;
            }
        }
        /// <summary>
        /// Keys other than '0' to '9' (48 to 57) and backspace (8) are dropped. KeyPress runs
        /// before the key is applied, so the jump to the next box comes on the key pressed after a
        /// box already holds three digits.
        /// </summary>
        private void tbIPaddresss_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e){
            //文本框内只允许输入数字
            if ((e.KeyChar > 57 || e.KeyChar < 48) && e.KeyChar != 8) { e.Handled = true; }
            //实现自动跳转
            if ((tbIPaddresss1.Text.Length == 3) && tbIPaddresss1.Focused){
                tbIPaddresss2.Focus();
                tbIPaddresss2.SelectAll();
            }
            else if ((tbIPaddresss2.Text.Length == 3) && tbIPaddresss2.Focused){
                tbIPaddresss3.Focus();
                tbIPaddresss3.SelectAll();
            }
            else if ((tbIPaddresss3.Text.Length == 3) && tbIPaddresss3.Focused){
                tbIPaddresss4.Focus();
                tbIPaddresss4.SelectAll();
            }
        }
        /// <summary>
        /// The port number is read from the control each time it changes; the designer caps it at
        /// 65535.
        /// </summary>
        private void numUD_NetPort_ValueChanged(object sender, System.EventArgs e){
            NetPort = (int)numUD_NetPort.Value;
        }
        /// <summary>
        /// Swaps the positions of the two controls through a saved copy of the first location.
        /// </summary>
        private void ChangeControlLocation(Control gb1, Control gb2){
            Point gb1P = gb1.Location;
            gb1.Location = gb2.Location;
            gb2.Location = gb1P;
        }
        /// <summary>
        /// Runs on the UI thread from Refresh. It picks the dot colour from ConnetingState and then
        /// PortState (blue while connecting, green connected, red disconnected) and sets the
        /// open/close button caption and status text to match. When lbStateMsgChange is false, one
        /// success message is skipped and the flag goes back to true.
        /// </summary>
        private void pic2120State_Paint(object sender, PaintEventArgs e){
            Graphics g = e.Graphics;
            System.Drawing.Brush brPortState;
            if (ConnetingState) { 
                brPortState = Brushes.Blue; 
                lbStateMsg.Text = "正在连接打印机.......";
            }
            else {
                if (PortState){
                    brPortState = Brushes.Green;
                    btOpen_Close_Port.Text = "关闭端口";
                    if (lbStateMsgChange) lbStateMsg.Text = "连接打印机成功";
                    else lbStateMsgChange = true;
                }
                else {
                    brPortState = Brushes.Red;
                    btOpen_Close_Port.Text = "打开端口";
                    lbStateMsg.Text = "打印机已断开(点击红色圆点或按钮重新连接)";
                }
            }
            // Fills the clip rectangle, which after a full Refresh is the whole control.
            g.FillEllipse(brPortState, e.ClipRectangle);
        }
        /// <summary>
        /// Clicking the dot starts the same background reconnect as choosing a port.
        /// </summary>
        private void pic2120State_Click(object sender, System.EventArgs e){
            PrintPortLink_Theard();
        }
        bool lbStateMsgChange = true;
        //参数设定
        //委托 lbMsg文字添加 lbStateMsg
        private void lbMsgAppend(string str){
            if (lbStateMsg.InvokeRequired) {
                try{
                    lbStateMsg.Invoke((MethodInvoker)(() => { lbStateMsg.Text = str; }));
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.ToString());
                }
            }
            else lbStateMsg.Text = str;
        }
        /// <summary>
        /// Invoke is synchronous, so the dot has been repainted by the time this returns, even from
        /// the PrintPortLink worker thread.
        /// </summary>
        private void picRefreshAppend(){
            if (pic2120State.InvokeRequired) {
                try{
                    pic2120State.Invoke((MethodInvoker)(() => { pic2120State.Refresh(); }));
                }
                catch (Exception e){
                    lbMsgAppend(e.ToString());
                }
            }
            else pic2120State.Refresh();
        }
        #endregion
        #region 打印数据保存
        /// <summary>
        /// Saves received bytes and appends them to the receive box. Text mode decodes with gb2312,
        /// and hex mode writes each byte as two digits plus a space. TCP blocks and USB reads come
        /// on the UI thread; the serial receive event calls this from its own thread, so control
        /// updates are marshalled through Invoke.
        /// </summary>
        private void RevAppend(byte[] ReceData, int DataLength){
            string Show_str = "";
            bool ReceOut = false;
            int revnum1 = DataLength;//当前接收数据长度
            // Count before this block; it is the offset at which the block is appended.
            int m_ReceNum1 = m_ReceNum;//上一次接收数据长度
            m_ReceNum += revnum1;
            // Past the cap, only the part of the block beyond the limit is kept and earlier
            // history is discarded. With 49,999,990 stored and a 30-byte block, the total
            // 50,000,020 leaves tempnunm = 20, the block's last 20 bytes go to positions 0..19,
            // and m_ReceNum becomes 20.
            if (m_ReceNum > ReceMaxNun){//接收超出缓冲量上限 
                ReceOut = true;
                int tempnunm = m_ReceNum;
                while (tempnunm > ReceMaxNun) tempnunm -= (int)ReceMaxNun;
                // Copies the newest tempnunm bytes, the part of the incoming block past the
                // limit, counting back from its end: index ii takes
                // ReceData[revnum1 - (tempnunm - 1 - ii) - 1].
                for (int ii = tempnunm - 1; ii >= 0; ii--) ReceData_Save[ii] = ReceData[revnum1 - (tempnunm - 1 - ii) - 1];
                m_ReceNum = tempnunm;
            }
            else{
                // Both branches append the block at offset m_ReceNum1, which is 0 for the first
                // block or after the receive area is cleared.
                if (m_ReceNum1 == 0){
                    for (int ii = 0; ii < revnum1; ii++) ReceData_Save[ii] = ReceData[ii];
                }
                else{
                    for (int ii = 0; ii < revnum1; ii++) ReceData_Save[m_ReceNum1 + ii] = ReceData[ii];
                }
            }
            // After an overflow the whole display is rebuilt from the saved buffer; otherwise only
            // the new block is appended. In hex mode the bytes 0x1B 0x40 show as "1B 40 ".
            if (ReceOut){
                if (cbShowHex.Checked == false)
                    Show_str = Encoding.GetEncoding("gb2312").GetString(ReceData_Save, 0, m_ReceNum);
                else{
                    for (int k = 0; k < m_ReceNum; k++)
                        Show_str = Show_str + ReceData_Save[k].ToString("X").PadLeft(2, '0') + " ";
                }
                // True when called from the serial event thread; Invoke waits, so the text and
                // count are applied before the next chunk is read.
                if (rtRev.InvokeRequired){
                    this.Invoke((MethodInvoker)(() => {
                        rtRev.Text = Show_str;
                        // A start past the end is clamped to the end of the text, so ScrollToCaret
                        // shows the newest data.
                        rtRev.SelectionStart = int.MaxValue;
                        rtRev.SelectionLength = 1;
                        rtRev.ScrollToCaret();
                        lbReceNum.Text = m_ReceNum.ToString();
                    }));
                }
                else{
                    rtRev.Text = Show_str;
                    rtRev.SelectionStart = int.MaxValue;
                    rtRev.SelectionLength = 1;
                    rtRev.ScrollToCaret();
                    lbReceNum.Text = m_ReceNum.ToString();
                }

            }
            else{
                if (cbShowHex.Checked == false)
                    Show_str = Encoding.GetEncoding("gb2312").GetString(ReceData, 0, revnum1);
                else{
                    for (int k = 0; k < revnum1; k++)
                        Show_str = Show_str + ReceData[k].ToString("X").PadLeft(2, '0') + " ";
                }
                if (rtRev.InvokeRequired){
                    this.Invoke((MethodInvoker)(() => {
                        rtRev.AppendText(Show_str);
                        rtRev.SelectionStart = int.MaxValue;
                        rtRev.SelectionLength = 1;
                        rtRev.ScrollToCaret();

                        lbReceNum.Text = m_ReceNum.ToString();
                    }));
                }
                else{
                    rtRev.AppendText(Show_str);
                    rtRev.SelectionStart = int.MaxValue;
                    rtRev.SelectionLength = 1;
                    rtRev.ScrollToCaret();
                    lbReceNum.Text = m_ReceNum.ToString();
                }
            }
        }
        #endregion
        #region 打印机数据发送

        //cbPort index change 选择端口
        private void cbPort_SelectedIndexChanged(object sender, System.EventArgs e){
            //复位端口
            uint LastPortType = PortType;
            // Closing goes through EndPrinter before PortType changes, because EndPrinter
            // dispatches on the type being left. Index 0 is serial, 1 parallel, 2 USB, 3 network
            // and anything else the driver, in the designer's item order.
            if (PortState) EndPrinter();
            //串口改动
            if (cbPort.SelectedIndex == 0){
                gbUartSet.Visible = true;
                gbIPaddress.Visible = false;
                cbBaudRateList.Visible = true;
                lbBaudRateList.Visible = true;
                cbFlowCtrlList.Visible = true;
                cbDataBitsList.Visible = true;
                lbFlowCtrlList.Visible = true;
                lbDataBitsList.Visible = true;
                cbParityList.Visible = true;
                cbStopBitsList.Visible = true;
                lbParityList.Visible = true;
                lbStopBitsList.Visible = true;
                CBB_DriverName.Visible = false;
                // In serial mode the settings group is placed on the form itself; parallel and USB
                // mode move it into gbPortSelect at a smaller size.
                this.Controls.Add(gbUartSet);
                gbUartSet.Text = "串口参数";
                gbUartSet.Location = new Point(425, 2);
                gbUartSet.Size = new Size(320, 90);
                PortType = PORTUART;
            }
            //并口
            else if (cbPort.SelectedIndex == 1){
                //初始化并口       
                gbUartSet.Visible = true;
                gbIPaddress.Visible = false;
                // The parallel list is bound directly, and m_CurrentLptPort takes the first bound
                // entry's text.
                cbComList.DataSource = GetLptList();
                m_CurrentLptPort = cbComList.Text;
                cbBaudRateList.Visible = false;
                lbBaudRateList.Visible = false;
                cbFlowCtrlList.Visible = false;
                cbDataBitsList.Visible = false;
                lbFlowCtrlList.Visible = false;
                lbDataBitsList.Visible = false;
                cbParityList.Visible = false;
                cbStopBitsList.Visible = false;
                lbParityList.Visible = false;
                lbStopBitsList.Visible = false;
                CBB_DriverName.Visible = false;
                gbPortSelect.Controls.Add(gbUartSet);
                gbUartSet.Text = "选择并行端口";
                gbUartSet.Location = new Point(90, 45);
                gbUartSet.Size = new Size(135, 42);
                PortType = PORTLPT;

            }
            else if (cbPort.SelectedIndex == 2){
                //初始化USB       
                gbUartSet.Visible = true;
                gbIPaddress.Visible = false;
                cbBaudRateList.Visible = false;
                lbBaudRateList.Visible = false;
                cbFlowCtrlList.Visible = false;
                cbDataBitsList.Visible = false;
                lbFlowCtrlList.Visible = false;
                lbDataBitsList.Visible = false;
                cbParityList.Visible = false;
                cbStopBitsList.Visible = false;
                lbParityList.Visible = false;
                lbStopBitsList.Visible = false;
                CBB_DriverName.Visible = false;
                gbPortSelect.Controls.Add(gbUartSet);
                gbUartSet.Text = "选择可连接的USB端口";
                gbUartSet.Location = new Point(90, 45);
                gbUartSet.Size = new Size(135, 42);
                PortType = PORTUSB;
            }
            //Socket
            else if (cbPort.SelectedIndex == 3){
                gbIPaddress.Visible = true;
                gbUartSet.Visible = false;
                CBB_DriverName.Visible = false;
                PortType = PORTSOCKET;
            }
            else{
                gbIPaddress.Visible = false;
                gbUartSet.Visible = false;
                CBB_DriverName.Visible = true;
                CBB_DriverName.Location = new Point(100, 60);
                // The list of installed printers is rebuilt and the system default printer is
                // selected by name, which sets m_CurrentDriverName through
                // CBB_DriverName_SelectedIndexChanged; a default not in the list gives index -1
                // and no selection.
                CBB_DriverName.Items.Clear();
                System.Drawing.Printing.PrintDocument document = new System.Drawing.Printing.PrintDocument();
                string Defult = document.PrinterSettings.PrinterName;
                foreach (string name in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                    CBB_DriverName.Items.Add(name);
                CBB_DriverName.SelectedIndex = CBB_DriverName.Items.IndexOf(Defult);
                PortType = PORTDRIVE;
            }
            // A port is opened here only when PortType did not change; after a change, the
            // rebinding in UpDatacbComList can fire cbComList_TextChanged, which connects in
            // serial and USB mode.
            if (LastPortType == PortType) StartPrinter();
            UpDatacbComList();
        }
        /// <summary>
        /// Toggles on PortState, so the button caption set in the paint handler matches what a
        /// click will do.
        /// </summary>
        private void btOpen_Close_Port_Click(object sender, System.EventArgs e){
            if (PortState) EndPrinter();
            else StartPrinter();
        }
        //返回显示模式改变事件
        private void cbShowHex_CheckedChanged(object sender, System.EventArgs e){
            string Show_str = "";
            if (cbShowHex.Checked == false)
                Show_str = Encoding.GetEncoding("gb2312").GetString(ReceData_Save, 0, m_ReceNum);
            else{
                for (int k = 0; k < m_ReceNum; k++)
                    Show_str = Show_str + ReceData_Save[k].ToString("X").PadLeft(2, '0') + " ";
            }
            if (rtRev.InvokeRequired){
                this.Invoke((MethodInvoker)(() => {
                    rtRev.Text = Show_str;
                    rtRev.SelectionStart = int.MaxValue;
                    rtRev.SelectionLength = 1;
                    rtRev.ScrollToCaret();
                    lbReceNum.Text = m_ReceNum.ToString();
                }));
            }
            else{
                rtRev.Text = Show_str;
                rtRev.SelectionStart = int.MaxValue;
                rtRev.SelectionLength = 1;
                rtRev.ScrollToCaret();
                lbReceNum.Text = m_ReceNum.ToString();
            }
        }
        //发送数据
        private void btSend_Click(object sender, EventArgs e){
            btSend.Enabled = false;
            btSendFile.Enabled = false;
            if (!cbSendAuto.Checked){
                //未打开端口自动打开端口
                if (!PortState) StartPrinter();
                Senddata_Test();
                btSend.Enabled = true;
                btSendFile.Enabled = true;
            }
            else{
                if (tbSendPeriod.Text == ""){
                    MessageBox.Show("请输入时间");
                    btSend.Enabled = true;
                    btSendFile.Enabled = true;
                }
                else if (!timerSendAuto.Enabled) {
                    if (cbx_StopAfterNum.Checked){
                        // With a stop-after count, each send uses one unit, and a count already at
                        // 0 sends nothing and re-enables the buttons.
                        if (nud_StopAfterNum.Value > 0) nud_StopAfterNum.Value -= 1;
                        else{
                            btSend.Enabled = true;
                            btSendFile.Enabled = true;
                            return;
                        }
                    }

                    if (!PortState) StartPrinter();
                    Senddata_Test();

                    //短连接
                    //断开连接                     
                    //延时猴重新连接
                    int tempCount = (int)nud_ShortConnect.Value;
                    Thread.Sleep(tempCount);
                    EndPrinter();

                    timerSendAuto.Enabled = true;
                    // The period text must parse as an integer number of milliseconds.
                    timerSendAuto.Interval = (int.Parse(tbSendPeriod.Text));
                    timerSendAuto.Start();
                }
            }
            // In driver mode the port is closed after each click, which ends the document
            // StartPrinter began.
            if (PortType == PORTDRIVE){
                EndPrinter();
            }
        }

        //15 添加快捷键功能
        //#15#添加快捷键 ctrl+return 发送数据
        private void rtSend_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e){
            // Ctrl+Enter in the send box takes the same path as clicking the send button.
            if ((e.Modifiers == Keys.Control) && (e.KeyCode == Keys.Return)){
                btSend.PerformClick(); 
                e.Handled = true;
            }
        }
        //测试数据生产
        private void Senddata_Test(){
            List<Byte> bytelist = new List<Byte>();
            byte[] DataBuffer;
            string str = "";
            str = rtSend.Text;
            if (!rbHex.Checked){
                DataBuffer = new byte[str.Length];
                //编码转化 文本、Default、gb2312、SHIFT-JIS 与 HEX 同组，选中哪个就用哪个编码
                DataBuffer = (rb_GB2312.Checked ? Encoding.GetEncoding("gb2312") : rb_shift_jis.Checked ? Encoding.GetEncoding("shift_jis") : System.Text.Encoding.Default).GetBytes(str);
                foreach (byte temp in DataBuffer){
                    if (temp == 10){
                        bytelist.Add(13);
                    }
                    bytelist.Add(temp);
                }
                DataBuffer = new byte[bytelist.Count];
                for (int xx = 0;xx < bytelist.Count;xx++)
                    DataBuffer[xx] = bytelist[xx];
            }
            else{
                string[] ReceiveStr1 = str.ToUpper().Split(new string[] { ", 0X", " 0X", "0X", " ", ",", "\n", "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                DataBuffer = HexStrToByte(ReceiveStr1);
            }
            SendData2Printer(DataBuffer);
            // The property setter also refreshes the sent-bytes label.
            m_SendNum += (uint)DataBuffer.Length;
        }

        /// <summary>
        /// The timer is stopped for the whole tick, so sending and the short-connect sleep never
        /// overlap the next tick. With a stop-after count of 3, the button's first send leaves 2
        /// and two ticks send more, leaving 0; the next tick ends the run, so 3 copies go out in
        /// all.
        /// </summary>
        private void timerSendAuto_Tick(object sender, System.EventArgs e){
            try{
                timerSendAuto.Stop();
                if (cbx_StopAfterNum.Checked){
                    if (nud_StopAfterNum.Value > 0){
                        nud_StopAfterNum.Value -= 1;
                        // In short-connect mode the previous round closed the port, so it is
                        // reopened here before sending.
                        if (!PortState) StartPrinter();
                        Senddata_Test();

                        //短连接
                        if (cbx_ShortConnect.Checked){
                            //断开连接                     
                            if (PortState){
                                //延时猴重新连接
                                int tempCount = (int)nud_ShortConnect.Value;
                                // Sleeps nud_ShortConnect ms on the UI thread, then closes the
                                // port so each round uses a fresh connection.
                                Thread.Sleep(tempCount);
                                EndPrinter();
                            }
                        }
                        timerSendAuto.Start();

                    }
                    else{
                        timerSendAuto.Enabled = false;
                        btSend.Enabled = true;
                        btSendFile.Enabled = true;
                    }
                }
                else{
                    if (!PortState) StartPrinter();
                    Senddata_Test();

                    //短连接
                    if (cbx_ShortConnect.Checked){
                        //断开连接                     
                        if (PortState){
                            //延时猴重新连接
                            int tempCount = (int)nud_ShortConnect.Value;
                            Thread.Sleep(tempCount);
                            EndPrinter();
                        }
                    }
                    timerSendAuto.Start();
                }
            }
            catch (Exception ee){
                // Any failure ends auto mode; unchecking cbSendAuto also runs its handler, which
                // stops both timers and reopens the port.
                cbSendAuto.Checked = false;
                timerSendAuto.Stop();
                timerSendAuto.Enabled = false;
                btSend.Enabled = true;
                btSendFile.Enabled = true;
                lbStateMsg.Text = ee.ToString() + "\r\n自动发送已停止";
            }
            try{
                // The interval is reloaded after every tick, so an edited period applies from the
                // next round, and unparsable text is replaced by the current interval.
                timerSendAuto.Interval = (int.Parse(tbSendPeriod.Text));
            }
            catch {
                tbSendPeriod.Text = timerSendAuto.Interval.ToString();            
            }
        }

        //不连续端口模式下会自动打开关闭端口
        private void timerSendFile_Tick(object sender, System.EventArgs e){
            // Same round structure as timerSendAuto_Tick, with each round sending the selected
            // files through SendFileFunction.
            try{
                timerSendFile.Stop();
                if (cbx_StopAfterNum.Checked){
                    if (nud_StopAfterNum.Value > 0){
                        nud_StopAfterNum.Value -= 1;
                        //还没有打开端口 
                        if (!PortState) StartPrinter();
                        SendFileFunction();

                        //短连接
                        if (cbx_ShortConnect.Checked){
                            //断开连接                     
                            if (PortState){
                                //延时猴重新连接
                                int tempCount = (int)nud_ShortConnect.Value;
                                Thread.Sleep(tempCount);
                                EndPrinter();
                            }
                        }
                        timerSendFile.Start();

                    }
                    else{
                        timerSendFile.Enabled = false;
                        btSend.Enabled = true;
                        btSendFile.Enabled = true;
                    }
                }
                else{
                    if (!PortState) StartPrinter();
                    SendFileFunction();

                    //短连接
                    if (cbx_ShortConnect.Checked){
                        //断开连接                     
                        if (PortState){
                            //延时猴重新连接
                            int tempCount = (int)nud_ShortConnect.Value;
                            Thread.Sleep(tempCount);
                            EndPrinter();
                        }
                    }
                    timerSendFile.Start();
                }
            }
            catch (Exception ee){
                cbSendAuto.Checked = false;
                timerSendFile.Stop();
                timerSendFile.Enabled = false;
                btSend.Enabled = true;
                btSendFile.Enabled = true;
                lbStateMsg.Text = ee.ToString() + "\r\n自动发送已停止";
            }
            try{
                // Same period reload and fallback as the text timer.
                timerSendFile.Interval = (int.Parse(tbSendPeriod.Text));
            }
            catch{
                tbSendPeriod.Text = timerSendFile.Interval.ToString();
            }
        }

        //16 添加自动发送功能
        private void cbSendAuto_CheckedChanged(object sender, System.EventArgs e){
            // Unchecking stops both timers, re-enables the buttons and, outside driver mode,
            // reopens the port that a short-connect round may have left closed.
            if (!cbSendAuto.Checked){
                if (timerSendAuto == null && timerSendFile == null) return;
                timerSendFile.Stop();
                timerSendFile.Enabled = false;
                timerSendAuto.Stop();
                timerSendAuto.Enabled = false;
                btSend.Enabled = true;
                btSendFile.Enabled = true;
                //关闭自动发送后重新打开端口
                if (!PortState && !(PortType == PORTDRIVE)) StartPrinter();
            }
            //初次开启自动发送
            else if (!timerSendAuto.Enabled){
                // Checking with an empty period unchecks the box again, which re-enters this
                // handler in the unchecked branch.
                if (tbSendPeriod.Text == ""){
                    cbSendAuto.Checked = false;
                    MessageBox.Show("请输入时间");
                }
            }
        }
        //十六进制改变文本<->Hex
        private void rbHex_CheckedChanged(object sender, System.EventArgs e){
            // Fires both when rbHex becomes checked and when it is cleared by the text button,
            // converting the box contents each way: "AB" becomes "41 42 " and back.
            string str = "";
            str = rtSend.Text;
            if (rbHex.Checked){
                rtSend.Text = StringToHexStr(str);
            }
            else{
                string[] ReceiveStr1 = str.ToUpper().Split(new string[] { ", 0X", " 0X", "0X", " ", ",", "\n", "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                byte[] x = HexStrToByte(ReceiveStr1);
                str = "";
                str = DefaultByteToString(x);
                rtSend.Text = str;
            }
        }
        //清除发送区
        private void btClnSendText_Click(object sender, System.EventArgs e){
            rtSend.Clear();
        }
        //清除接收区
        private void btClnRevText_Click(object sender, System.EventArgs e){
            // Resetting the count makes the next RevAppend write from offset 0; the old bytes stay
            // in the buffer but lie beyond m_ReceNum.
            m_ReceNum = 0;
            lbReceNum.Text = "0";
            rtRev.Clear();
        }
        //打开文件
        private void btOpenFile_Click(object sender, EventArgs e){
            // Each chosen path is followed by ';', the separator SendFileFunction splits on; the
            // empty entry after the last ';' fails File.Exists and is skipped.
            OpenFileDialog OpenFiles = new OpenFileDialog();
            OpenFiles.Filter = "ALL files(*.*)|*.*|文本文件(*.txt)|*.txt";
            OpenFiles.Multiselect = true;//可以多选
            DialogResult result = DialogResult.None;
            result = OpenFiles.ShowDialog();
            if (result == DialogResult.OK){
                tbOpenFileName.Clear();
                String[] fileNames = OpenFiles.FileNames;
                for (int i = 0;i < fileNames.Length;i++){
                    tbOpenFileName.Text += fileNames[i] + ";";
                }
            }
            OpenFiles.Dispose();
        }
        //17 添加打开文件，发送文件功能
        //发送文件
        private void btSendFile_Click(object sender, EventArgs e){
            // Mirrors btSend_Click, with SendFileFunction as the payload and timerSendFile
            // repeating it.
            btSend.Enabled = false;
            btSendFile.Enabled = false;
            if (!cbSendAuto.Checked){
                if (!PortState) StartPrinter();
                SendFileFunction();
                btSend.Enabled = true;
                btSendFile.Enabled = true;
            }
            else{
                if (tbSendPeriod.Text == ""){
                    MessageBox.Show("请输入时间");
                    btSend.Enabled = true;
                    btSendFile.Enabled = true;
                }
                else if (!timerSendAuto.Enabled){
                    if (cbx_StopAfterNum.Checked){
                        if (nud_StopAfterNum.Value > 0) nud_StopAfterNum.Value -= 1;
                        else{
                            btSend.Enabled = true;
                            btSendFile.Enabled = true;
                            return;
                        }
                    }
                    if (!PortState) StartPrinter();
                    SendFileFunction();

                    //短连接
                    //断开连接                     
                    //延时猴重新连接
                    int tempCount = (int)nud_ShortConnect.Value;
                    Thread.Sleep(tempCount);
                    EndPrinter();

                    timerSendFile.Enabled = true;
                    timerSendFile.Interval = int.Parse(tbSendPeriod.Text);
                    timerSendFile.Start();
                }
            }
            if (PortType == PORTDRIVE){
                EndPrinter();
            }
        }
        //发送文件代码
        private void SendFileFunction(){
            int sendcnt = (int)numUpDown_Send.Value;
            for (int ii = 0;ii < sendcnt;ii++){                
                //选择文件
                string[] filename = tbOpenFileName.Text.Split(';');
                foreach (string fullDirFile in filename){
                    //如果路径指向文件不存在 则直接去检索下一个路径
                    if (!System.IO.File.Exists(fullDirFile)) continue;
                    System.IO.StreamReader sr = new System.IO.StreamReader(fullDirFile);
                    {
                        if (sr == null) continue;
                        //#17#读取 gif文件  转化为byte数组  TIFF   JPEG  PNG  bmp发送文件
                        byte[] GifBuffer = StreamToBytes(sr.BaseStream);
                        sr.Close();
                        SendData2Printer(GifBuffer);
                        m_SendNum += (uint)GifBuffer.Length;
                    }
                }
            }
        }

        /// <summary>
        /// For each existing file, sends the 16-byte header with its last four bytes replaced by
        /// the file length from BitConverter, then 64 bytes starting 72 bytes before the file's
        /// end, then the whole file. A 1000-byte file sends bytes 928 to 991 as the middle block,
        /// and a file shorter than 72 bytes makes Array.Copy throw.
        /// </summary>
        private void UpdateFirmwareFunction()
        {
            byte[] TempBytes = new byte[] { 0x1F, 0x1B, 0x1F, 0x1F, 0x1B, 0x1F, 0x1F, 0x1B, 0x1F, 0x02, 0x03, 0x04, 0x00, 0x00, 0x00, 0x00 };
            byte[] Temp64Bytes = new byte[64];
            string[] filename = tbOpenFileName.Text.Split(';');
            foreach (string fullDirFile in filename)
            {
                //如果路径指向文件不存在 则直接去检索下一个路径
                if (!System.IO.File.Exists(fullDirFile)) continue;
                System.IO.StreamReader sr = new System.IO.StreamReader(fullDirFile);
                {
                    if (sr == null) continue;
                    //#17#读取 gif文件  转化为byte数组  TIFF   JPEG  PNG  bmp发送文件
                    byte[] GifBuffer = StreamToBytes(sr.BaseStream);
                    // The header array is reused, so each file overwrites only the length field.
                    Array.Copy(BitConverter.GetBytes(GifBuffer.Length), 0, TempBytes, TempBytes.Length - 4, 4);
                    Array.Copy(GifBuffer, GifBuffer.Length - 72, Temp64Bytes, 0, 64);
                    sr.Close();
                    SendData2Printer(TempBytes);
                    SendData2Printer(Temp64Bytes);
                    SendData2Printer(GifBuffer);
                   
                }
            }
        }

        private void btn_ClearSendNum_Click(object sender, EventArgs e)
        {
            // Goes through the property, so the label shows 0 too.
            m_SendNum = 0;
        }

        private uint m_sendnum = 0;
        /// <summary>
        /// Every assignment, including each +=, updates lbSendNum from whatever thread made it.
        /// </summary>
        private uint m_SendNum
        {
            get { return m_sendnum; }
            set
            {
                m_sendnum = value;
                lbSendNum_Even(m_sendnum);
            }
        }

        /// <summary>
        /// Marshals the label update when the count changes off the UI thread.
        /// </summary>
        private void lbSendNum_Even(uint SenddataNum) {
            if (lbSendNum.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => { lbSendNum.Text = SenddataNum.ToString(); }));
            }
            else
            {
                lbSendNum.Text = SenddataNum.ToString();
            }
        }

        /// <summary>
        /// Switching the input language to Japanese sets the send box's IME to Katakana; other
        /// languages leave it unchanged.
        /// </summary>
        private void EvdaRio_InputLanguageChanged(object sender, InputLanguageChangedEventArgs e)
        {
            if (e.InputLanguage.Culture.TwoLetterISOLanguageName.Equals("ja"))
            {//检测到日文输入法时，把输入模式设置成KATAKANA
                rtSend.ImeMode = System.Windows.Forms.ImeMode.Katakana;
            }
        }

        #endregion
        /// <summary>
        /// Helper used for all USB calls: FindUSBPrinter, LinkUSB, SendData2USB, ReadDataFmUSB and
        /// CloseUSBPort.
        /// </summary>
        UsbOperation NewUsb = new UsbOperation();
        /// <summary>
        /// ReadDataFmUSB fills the array by reference, and its length decides how much RevAppend
        /// stores and shows.
        /// </summary>
        private void btn_ReadUsb_Click(object sender, EventArgs e)
        {
            byte[] bytes = new byte[0];
            NewUsb.ReadDataFmUSB(ref bytes);
            RevAppend(bytes, bytes.Length);
        }
        #region 驱动相关
        private void CBB_DriverName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // PrintPortLink and StartPrinter open the driver by this name.
            m_CurrentDriverName = CBB_DriverName.Text;
        }
        private void CBB_DriverName_DropDown(object sender, EventArgs e)
        {
            // Each time the list opens it is rebuilt, and the selection moves back to the system
            // default printer.
            CBB_DriverName.Items.Clear();
            System.Drawing.Printing.PrintDocument document = new System.Drawing.Printing.PrintDocument();
            string Defult = document.PrinterSettings.PrinterName;
            foreach (string name in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                CBB_DriverName.Items.Add(name);
            CBB_DriverName.SelectedIndex = CBB_DriverName.Items.IndexOf(Defult);
        }
        #endregion

        /// <summary>
        /// The USB and LPT helpers are closed on every Dispose call, before components are disposed
        /// and whatever the disposing flag.
        /// </summary>
        protected override void Dispose(bool disposing){
            NewUsb.CloseUSBPort();
            NewLpt.CloseLptPort();
            if (disposing && (components != null)){
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
