using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace EvdaRio.Tests{
    public class NetworkTests{
        // J3: open, send, receive, close by the button and by the window, each with a read pending
        [Fact]
        public void NetworkPortOpensSendsReceivesAndCloses(){
            using (NetworkPrinter printer = new NetworkPrinter()){
                EvdaRio form = FormDriver.Open();
                form.UseNetwork(printer.Port);
                form.PressPortButton(true);
                form.Send("a\nb");
                Assert.Equal("a\r\nb", Encoding.ASCII.GetString(printer.WaitFor(4)));

                printer.Connections[0].GetStream().Write(new byte[] { 0x4F, 0x4B }, 0, 2);
                FormDriver.WaitUntil(() => form.Find<RichTextBox>("rtRev").Text == "OK");
                Assert.Equal("2", form.Find<Label>("lbReceNum").Text);

                // Mono let a pending read see a closed client as connected now and then: close it often
                BindingList<SocketLib.Model.MyTCPClient> clients = (BindingList<SocketLib.Model.MyTCPClient>)form.Field("lstClient");
                for (int i = 0; i < 15; i++){
                    form.PressPortButton(false);
                    Assert.Empty(clients);
                    form.PressPortButton(true);
                }
                form.Close();
                FormDriver.Pump(300);
                Assert.Empty(clients);
                Assert.Equal(16, printer.Connections.Count);
            }
        }

        // The printer closing first: the client leaves the list, and the port opens again
        [Fact]
        public void PeerClosingFirstEmptiesClientList(){
            using (NetworkPrinter printer = new NetworkPrinter()){
                EvdaRio form = FormDriver.Open();
                form.UseNetwork(printer.Port);
                form.PressPortButton(true);
                FormDriver.WaitUntil(() => printer.Connections.Count == 1);
                printer.Connections[0].Close();
                BindingList<SocketLib.Model.MyTCPClient> clients = (BindingList<SocketLib.Model.MyTCPClient>)form.Field("lstClient");
                FormDriver.WaitUntil(() => clients.Count == 0);

                FormDriver.Raise(form.Find<PictureBox>("pic2120State"), "OnClick", EventArgs.Empty);
                FormDriver.WaitUntil(() => clients.Count == 1);

                // the printer resetting the connection: the same, and the program goes on
                FormDriver.WaitUntil(() => printer.Connections.Count == 2);
                printer.Connections[1].Client.LingerState = new System.Net.Sockets.LingerOption(true, 0);
                printer.Connections[1].Client.Close();
                FormDriver.WaitUntil(() => clients.Count == 0);
                form.Close();
            }
        }

        // IP boxes: a letter shows 请输入数字 and clears that box; a full box moves to the next
        [Fact]
        public void IpBoxesTakeDigitsOnly(){
            EvdaRio form = FormDriver.Open();
            form.Find<ComboBox>("cbPort").SelectedIndex = 3;
            TextBox box = form.Find<TextBox>("tbIPaddresss2");
            string message = FormDriver.CloseMessageBox(() => box.Text = "1a");
            Assert.Equal("请输入数字", message);
            Assert.Equal("", box.Text);

            TextBox first = form.Find<TextBox>("tbIPaddresss1");
            first.Focus();
            first.Text = "127";
            FormDriver.Pump(50);
            FormDriver.Raise(first, "OnKeyPress", new KeyPressEventArgs('0'));
            Assert.True(box.Focused);
            form.Close();
        }
    }
}
