using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace EvdaRio.Tests{
    // The serial printer is the stand-in cable of stubs/standins.sh: COM1, and the printer's end
    // COM1.printer, whose bytes are recorded in serial-printer.bin
    public class SerialTests{
        static string Printer = Path.Combine(FormDriver.Run, "COM1.printer");
        static string Record = Path.Combine(FormDriver.Run, "serial-printer.bin");

        // J4: open, send, close, and the receive handler reading the printer's reply
        [Fact]
        public void SerialPortOpensSendsReceivesAndCloses(){
            EvdaRio form = FormDriver.Open();
            Assert.Equal(Path.Combine(FormDriver.Run, "COM1"), form.Find<ComboBox>("cbComList").Text);
            form.WaitForPort(true);
            form.PressPortButton(false);
            form.PressPortButton(true);

            long before = new FileInfo(Record).Length;
            form.Send("AB\nC");
            FormDriver.WaitUntil(() => new FileInfo(Record).Length >= before + 5);
            Assert.Equal("AB\r\nC", Encoding.ASCII.GetString(File.ReadAllBytes(Record).Skip((int)before).ToArray()));

            using (FileStream printer = new FileStream(Printer, FileMode.Open, FileAccess.Write))
                printer.Write(new byte[] { 0x4F, 0x4B }, 0, 2);
            // Mono never raises DataReceived: call the handler as the port would
            FormDriver.WaitUntil(() => { form.Call("serialPort_GP_DataReceived", null, null); return form.Find<RichTextBox>("rtRev").Text == "OK"; });
            Assert.Equal("2", form.Find<Label>("lbReceNum").Text);

            form.PressPortButton(false);
            form.Close();
        }

        // A listed port that is not there: the red dot, after the message 打开串口…失败
        [Fact]
        public void MissingSerialPortLeavesRedDot(){
            string missing = Path.Combine(FormDriver.Run, "COM9");
            using (Microsoft.Win32.RegistryKey map = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"HARDWARE\DEVICEMAP\SERIALCOMM", true))
                map.SetValue(@"\Device\Serial9", missing);
            try{
                EvdaRio form = FormDriver.Open();
                form.WaitForPort(true);
                List<string> messages = new List<string>();
                Label state = form.Find<Label>("lbStateMsg");
                state.TextChanged += (s, e) => messages.Add(state.Text);
                ComboBox ports = form.Find<ComboBox>("cbComList");
                ports.SelectedIndex = Array.IndexOf((string[])ports.DataSource, missing);
                form.WaitForPort(false);
                Assert.Contains(messages, m => m.StartsWith("打开串口" + missing + "失败"));
                form.Close();
            }
            finally{
                using (Microsoft.Win32.RegistryKey map = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"HARDWARE\DEVICEMAP\SERIALCOMM", true))
                    map.DeleteValue(@"\Device\Serial9");
            }
        }
    }
}
