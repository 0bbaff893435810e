// Stand-in for the printer maker's USB/parallel device library (libUsbContorl), which exists
// only for Windows. Here a printer is a device file: the folder named by the environment
// variable EVDARIO_PRINTERS holds USB0, USB1, ... (the USB printers, in name order) and LPTn
// (the parallel port LPTn). On Linux, link them to /dev/usb/lp0, /dev/lp0, ...
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace libUsbContorl{
    public class UsbOperation{
        private List<string> m_UsbFiles = new List<string>();
        private FileStream m_Port;
        // 已读或已写到的位置，之后的数据是打印机发回的
        private long m_ReadPos;

        public int USBPortCount{
            get { return m_UsbFiles.Count; }
        }

        private static string PrinterFolder(){
            return Environment.GetEnvironmentVariable("EVDARIO_PRINTERS") ?? "";
        }

        //查找 USB 打印机
        public void FindUSBPrinter(){
            m_UsbFiles.Clear();
            if (!Directory.Exists(PrinterFolder())) return;
            foreach (string file in Directory.GetFiles(PrinterFolder()))
                if (Regex.IsMatch(Path.GetFileName(file), @"^USB\d+$")) m_UsbFiles.Add(file);
            m_UsbFiles.Sort(StringComparer.Ordinal);
        }

        private bool Link(string file){
            Close();
            try{
                m_Port = new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
                m_ReadPos = m_Port.CanSeek ? m_Port.Length : 0;
                return true;
            }
            catch{
                return false;
            }
        }

        private void Write(byte[] data, int length){
            if (m_Port == null) return;
            if (m_Port.CanSeek) m_Port.Seek(0, SeekOrigin.End);
            m_Port.Write(data, 0, length);
            m_Port.Flush();
            if (m_Port.CanSeek) m_ReadPos = m_Port.Position;
        }

        private void Close(){
            if (m_Port != null) m_Port.Close();
            m_Port = null;
        }

        public bool LinkUSB(int index){
            if (index < 0 || index >= m_UsbFiles.Count) return false;
            return Link(m_UsbFiles[index]);
        }

        public void SendData2USB(byte[] data, int length){
            Write(data, length);
        }

        //读取打印机在已读、已写之后加入的数据，没有数据时为空
        public void ReadDataFmUSB(ref byte[] data){
            data = new byte[0];
            if (m_Port == null) return;
            if (m_Port.CanSeek){
                m_Port.Position = m_ReadPos;
                data = new byte[m_Port.Length - m_ReadPos];
            }
            else data = new byte[4096];
            int count = m_Port.Read(data, 0, data.Length);
            m_ReadPos += count;
            Array.Resize(ref data, count);
        }

        public void CloseUSBPort(){
            Close();
        }

        public bool LinkLPT(string port){
            return Link(Path.Combine(PrinterFolder(), port));
        }

        public void SendData2LPT(string port, byte[] data){
            Write(data, data.Length);
        }

        public void CloseLptPort(){
            Close();
        }
    }
}
