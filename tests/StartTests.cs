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
            EvdaRio form = FormDriver.Open();
            ComboBox ports = form.Find<ComboBox>("cbPort");
            Assert.Equal(new object[] { "串口", "并口", "USB口", "网口", "驱动" }, ports.Items.Cast<object>().ToArray());
            Assert.Equal("串口", ports.Text);
            Assert.Equal(new[] { "10", "1", "2", "3" }, new[] { "tbIPaddresss1", "tbIPaddresss2", "tbIPaddresss3", "tbIPaddresss4" }.Select(n => form.Find<TextBox>(n).Text).ToArray());
            Assert.Equal("250", form.Find<TextBox>("tbSendPeriod").Text);
            Assert.Equal(7, form.Find<NumericUpDown>("nud_StopAfterNum").Value);
            Assert.Equal(30, form.Find<NumericUpDown>("nud_ShortConnect").Value);
            Assert.Equal("/tmp/a.bin;/tmp/b.bin;", form.Find<TextBox>("tbOpenFileName").Text);
            Assert.Equal(2, form.Find<ComboBox>("cbFlowCtrlList").SelectedIndex);
            Assert.NotEmpty((string[])form.Find<ComboBox>("cbComList").DataSource);
            form.Close();

            File.Delete(FormDriver.Settings);
            form = FormDriver.Open();
            Assert.True(File.Exists(FormDriver.Settings));
            form.Close();
        }
    }
}
