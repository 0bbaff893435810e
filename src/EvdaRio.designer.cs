namespace EvdaRio
{
    partial class EvdaRio
    {
        /// <summary>
        /// 设计器所需的变量。
        /// </summary>
        public System.Windows.Forms.ComboBox cbPort;
        private System.Windows.Forms.Label lbStateMsg;
        private System.Windows.Forms.PictureBox pic2120State;
        private System.IO.Ports.SerialPort serialPort_GP;
        private System.Windows.Forms.GroupBox gbIPaddress;
        private System.Windows.Forms.TextBox tbIPaddresss4;
        private System.Windows.Forms.TextBox tbIPaddresss3;
        private System.Windows.Forms.TextBox tbIPaddresss2;
        private System.Windows.Forms.TextBox tbIPaddresss1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        #region 串口
        private System.Windows.Forms.GroupBox gbUartSet;
        public System.Windows.Forms.ComboBox cbBaudRateList;
        private System.Windows.Forms.Label lbBaudRateList;
        private System.Windows.Forms.Label lbComList;
        private System.Windows.Forms.ComboBox cbComList;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btClnRevText;
        private System.Windows.Forms.RichTextBox rtRev;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button btClnSendText;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbSendPeriod;
        private System.Windows.Forms.CheckBox cbSendAuto;
        private System.Windows.Forms.Button btSend;
        private System.Windows.Forms.RichTextBox rtSend;
        private System.Windows.Forms.RadioButton rbString;
        private System.Windows.Forms.RadioButton rbHex;
        private System.Windows.Forms.CheckBox cbShowHex;
        #endregion

        private System.Windows.Forms.Label lbReceNum;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numUD_NetPort;
        private System.Windows.Forms.Button btOpen_Close_Port;
        private System.Windows.Forms.Timer timerSendAuto;
        private System.Windows.Forms.Button btSendFile;
        private System.Windows.Forms.ComboBox cbFlowCtrlList;
        private System.Windows.Forms.ComboBox cbDataBitsList;
        private System.Windows.Forms.Label lbFlowCtrlList;
        private System.Windows.Forms.Label lbDataBitsList;
        private System.Windows.Forms.ComboBox cbParityList;
        private System.Windows.Forms.ComboBox cbStopBitsList;
        private System.Windows.Forms.Label lbParityList;
        private System.Windows.Forms.Label lbStopBitsList;
        private System.Windows.Forms.GroupBox gbPortSelect;
        private System.Windows.Forms.Button btOpenFile;
        private System.Windows.Forms.TextBox tbOpenFileName;
        private System.Windows.Forms.NumericUpDown numUpDown_Send;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rb_GB2312;
        private System.Windows.Forms.RadioButton rb_shift_jis;
        private System.Windows.Forms.RadioButton rb_Default;
        private System.Windows.Forms.Button btn_ReadUsb;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbSendNum;
        private System.Windows.Forms.Button btn_ClearSendNum;
        private System.Windows.Forms.CheckBox cbx_ShortConnect;
        private System.Windows.Forms.Timer timerSendFile;
        private System.Windows.Forms.NumericUpDown nud_StopAfterNum;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox cbx_StopAfterNum;
        private System.Windows.Forms.NumericUpDown nud_ShortConnect;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox CBB_DriverName;
    }
}
