/*
 * Checks how the form starts and how its settings persist, using a settings file next to the
 * executable that FormDriver names. J1 writes that file by hand and checks that each tagged value
 * lands on the form. It then checks that a missing file is created when the form opens. It also
 * checks that an empty serial device map leaves the port list blank. J2 lets closing the form
 * write the file, then reopens the form and checks every field and the live serial port against
 * what was typed.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EvdaRio.Tests{
    public class StartTests{
        // J1: the window, its port types and the settings beside the exe
        [Fact]
        public void StartShowsPortTypesAndSettings(){
            File.WriteAllText(FormDriver.Settings, "<IpAddress_Start>10.1.2.3<IpAddress_End>\r\n<Handshake_Start>2<Handshake_End>\r\n"
                + "<AutoTimerNum_Start>250<AutoTimerNum_End>\r\n<StopAfterNum_Start>7<StopAfterNum_End>\r\n"
                + "<ShortConnectNum_Start>30<ShortConnectNum_End>\r\n<OpenFile_Start>/tmp/a.bin;/tmp/b.bin;<OpenFile_End>\r\n");
            EvdaRio form = FormDriver.Open(true);
            ComboBox ports = form.Find<ComboBox>("cbPort");
            Assert.Equal(new object[] { "串口", "并口", "USB口", "网口", "驱动" }, ports.Items.Cast<object>().ToArray());
            Assert.Equal("串口", ports.Text);
            Assert.Equal(new[] { "10", "1", "2", "3" }, new[] { "tbIPaddresss1", "tbIPaddresss2", "tbIPaddresss3", "tbIPaddresss4" }.Select(n => form.Find<TextBox>(n).Text).ToArray());
            Assert.Equal("250", form.Find<TextBox>("tbSendPeriod").Text);
            Assert.Equal(7, form.Find<NumericUpDown>("nud_StopAfterNum").Value);
            Assert.Equal(30, form.Find<NumericUpDown>("nud_ShortConnect").Value);
            Assert.Equal("/tmp/a.bin;/tmp/b.bin;", form.Find<TextBox>("tbOpenFileName").Text);
            Assert.Equal(2, form.Find<ComboBox>("cbFlowCtrlList").SelectedIndex);
            // The port list is bound through DataSource, so the check reads the bound array, not
            // the Items collection.
            Assert.NotEmpty((string[])form.Find<ComboBox>("cbComList").DataSource);
            form.Close();

            // With no settings file beside the executable, opening the form must write a new one.
            File.Delete(FormDriver.Settings);
            form = FormDriver.Open();
            Assert.True(File.Exists(FormDriver.Settings));
            form.Close();

            // a device map with no serial port: the start shows an empty list
            string com1;
            // The Serial0 value is removed from the machine's serial device map. Its old text is
            // kept in com1 so the finally block can put it back, even when the assertion fails.
            using (Microsoft.Win32.RegistryKey map = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"HARDWARE\DEVICEMAP\SERIALCOMM", true)){
                com1 = (string)map.GetValue(@"\Device\Serial0");
                map.DeleteValue(@"\Device\Serial0");
            }
            try{
                form = FormDriver.Open();
                Assert.Equal("", form.Find<ComboBox>("cbComList").Text);
                form.Close();
            }
            finally{
                using (Microsoft.Win32.RegistryKey map = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"HARDWARE\DEVICEMAP\SERIALCOMM", true))
                    map.SetValue(@"\Device\Serial0", com1);
            }
        }
    
        // J2: what closing writes comes back on the next start, the serial settings included
        [Fact]
        public void SettingsWrittenOnCloseComeBack(){
            EvdaRio form = FormDriver.Open();
            form.WaitForPort(true);
            string[] ip = { "tbIPaddresss1", "tbIPaddresss2", "tbIPaddresss3", "tbIPaddresss4" };
            // The four boxes get 11, 12, 13 and 14, which is (i + 11) for i from 0 to 3.
            for (int i = 0; i < 4; i++) form.Find<TextBox>(ip[i]).Text = (i + 11).ToString();
            form.Find<ComboBox>("cbBaudRateList").Text = "115200";
            form.Find<ComboBox>("cbDataBitsList").Text = "7";
            form.Find<ComboBox>("cbParityList").Text = "Even";
            form.Find<ComboBox>("cbStopBitsList").Text = "Two";
            // The flow-control selection is set by index, while the other lists are set by text.
            form.Find<ComboBox>("cbFlowCtrlList").SelectedIndex = 1;
            form.Find<TextBox>("tbSendPeriod").Text = "321";
            form.Find<NumericUpDown>("nud_StopAfterNum").Value = 4;
            form.Find<NumericUpDown>("nud_ShortConnect").Value = 55;
            form.Find<TextBox>("tbOpenFileName").Text = "/tmp/x.bin;";
            form.Close();

            form = FormDriver.Open(true);
            Assert.Equal(new[] { "11", "12", "13", "14" }, ip.Select(n => form.Find<TextBox>(n).Text).ToArray());
            Assert.Equal(new[] { "115200", "7", "Even", "Two" }, new[] { "cbBaudRateList", "cbDataBitsList", "cbParityList", "cbStopBitsList" }.Select(n => form.Find<ComboBox>(n).Text).ToArray());
            Assert.Equal(1, form.Find<ComboBox>("cbFlowCtrlList").SelectedIndex);
            Assert.Equal("321", form.Find<TextBox>("tbSendPeriod").Text);
            Assert.Equal(4, form.Find<NumericUpDown>("nud_StopAfterNum").Value);
            Assert.Equal(55, form.Find<NumericUpDown>("nud_ShortConnect").Value);
            Assert.Equal("/tmp/x.bin;", form.Find<TextBox>("tbOpenFileName").Text);
            // The port must be open before serialPort_GP is read, so the check covers the settings
            // applied to the real port and not only the text in the lists.
            form.WaitForPort(true);
            System.IO.Ports.SerialPort port = (System.IO.Ports.SerialPort)form.Field("serialPort_GP");
            Assert.Equal(new object[] { 115200, 7, System.IO.Ports.Parity.Even, System.IO.Ports.StopBits.Two }, new object[] { port.BaudRate, port.DataBits, port.Parity, port.StopBits });
            form.Close();
        }
    }
}
