// Stand-in for the printer maker's driver SDK (LoadPOSDll), a wrapper of a Windows DLL.
// It prints through the machine's spooler, CUPS: a document is collected between
// POS_StartDoc and POS_EndDoc and handed to `lp -d NAME -o raw` as one raw job.
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;

namespace EvdaRio{
    public class LoadPOSDll{
        private static string s_PrinterName;
        private static MemoryStream s_Document;
        private static int s_LastHandle;

        public IntPtr POS_IntPtr = IntPtr.Zero;

        //按名称打开已安装的打印机
        public bool OpenPrinter(string printerName){
            foreach (string name in PrinterSettings.InstalledPrinters){
                if (name != printerName) continue;
                s_PrinterName = printerName;
                POS_IntPtr = new IntPtr(++s_LastHandle);
                return true;
            }
            return false;
        }

        public bool ClosePrinterPort(){
            if (POS_IntPtr == IntPtr.Zero) return false;
            POS_IntPtr = IntPtr.Zero;
            s_PrinterName = null;
            s_Document = null;
            return true;
        }

        public static bool POS_StartDoc(){
            if (s_PrinterName == null) return false;
            s_Document = new MemoryStream();
            return true;
        }

        //文档外不写入，返回 False
        public static bool POS_WriteFile(IntPtr handle, byte[] data, uint length){
            if (s_Document == null || handle.ToInt64() != s_LastHandle) return false;
            s_Document.Write(data, 0, (int)length);
            return true;
        }

        //把文档作为一个 raw 任务交给 CUPS
        public static bool POS_EndDoc(){
            if (s_Document == null) return false;
            byte[] document = s_Document.ToArray();
            s_Document = null;
            ProcessStartInfo info = new ProcessStartInfo("lp", "-d \"" + s_PrinterName + "\" -o raw");
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            using (Process lp = Process.Start(info)){
                lp.StandardInput.BaseStream.Write(document, 0, document.Length);
                lp.StandardInput.Close();
                lp.StandardOutput.ReadToEnd();
                lp.WaitForExit();
                return lp.ExitCode == 0;
            }
        }
    }
}
