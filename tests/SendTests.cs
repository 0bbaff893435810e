/*
 * Tests the form's send and receive panels against a NetworkPrinter on loopback. xUnit builds a
 * new instance for each test, so every test gets its own printer and a freshly opened form with no
 * settings file, set to the network port at the printer's port and left closed. Tests drive the
 * form's controls and compare the bytes the printer recorded, cumulated over all its connections,
 * often as hex strings. Dispose closes the form, then the printer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace EvdaRio.Tests{
    // The send and receive panels, through the network port to a printer of the test's own
    public class SendTests : IDisposable{
        readonly NetworkPrinter printer = new NetworkPrinter();
        /// <summary>
        /// Field initializers run before the constructor, so the form is already open when the
        /// constructor points it at the printer.
        /// </summary>
        readonly EvdaRio form = FormDriver.Open();

        public SendTests(){
            form.UseNetwork(printer.Port);
            form.WaitForPort(false);
        }

        public void Dispose(){
            form.Close();
            printer.Dispose();
        }

        void Reply(string text){
            FormDriver.WaitUntil(() => printer.Connections.Count > 0);
            // Answers on the newest connection; text.Length serves as the byte count because the
            // replies are ASCII, one byte per character.
            printer.Connections.Last().GetStream().Write(Encoding.ASCII.GetBytes(text), 0, text.Length);
        }

        static string Hex(byte[] bytes){
            // Gives uppercase byte pairs joined by dashes, e.g. { 0x1B, 0x40 } is "1B-40", so a
            // failed comparison shows the exact bytes.
            return BitConverter.ToString(bytes);
        }

        // J8: HEX with or without 0x, bad hex, the 已发送 count and 清零, Ctrl+Enter; a closed port is opened first
        [Fact]
        public void SendsHexCountsAndOpensClosedPort(){
            form.Find<RadioButton>("rbHex").Checked = true;
            // The port is still closed here; the send opens it, as the 关闭端口 text on the button
            // then shows.
            form.Send("0x1B, 0x40");
            Assert.Equal("1B-40", Hex(printer.WaitFor(2)));
            Assert.Equal("关闭端口", form.Find<Button>("btOpen_Close_Port").Text);
            form.Send("1b 40\n0A");
            // The printer's record is cumulative: 2 earlier bytes plus 1B 40 0A make 5.
            Assert.Equal("1B-40-1B-40-0A", Hex(printer.WaitFor(5)));

            form.Send("1G");
            Assert.Contains("FormatException", form.Find<Label>("lbStateMsg").Text);
            // The failed "1G" sends nothing, so the count stays at 2 + 3 = 5 bytes.
            Assert.Equal("5", form.Find<Label>("lbSendNum").Text);
            form.Press("btn_ClearSendNum");
            Assert.Equal("0", form.Find<Label>("lbSendNum").Text);

            RichTextBox send = form.Find<RichTextBox>("rtSend");
            send.Text = "0D";
            // Ctrl+Enter in the send box sends as the button does: one byte 0D, counted from the
            // cleared 0 to 1.
            FormDriver.Raise(send, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Return));
            Assert.Equal("1B-40-1B-40-0A-0D", Hex(printer.WaitFor(6)));
            Assert.Equal("1", form.Find<Label>("lbSendNum").Text);
        }

        // J9: Default, gb2312 and SHIFT-JIS each encode the text
        [Fact]
        public void EncodingChoiceAppliesToTextSends(){
            form.PressPortButton(true);
            List<byte> expected = new List<byte>();
            // Each choice appends its bytes to expected, which is compared with everything the
            // printer has received so far, in the same order.
            foreach (var choice in new[] { Tuple.Create("rb_GB2312", Encoding.GetEncoding("gb2312")), Tuple.Create("rb_shift_jis", Encoding.GetEncoding("shift_jis")), Tuple.Create("rb_Default", Encoding.Default) }){
                form.Find<RadioButton>(choice.Item1).Checked = true;
                form.Send("日本");
                expected.AddRange(choice.Item2.GetBytes("日本"));
                Assert.Equal(Hex(expected.ToArray()), Hex(printer.WaitFor(expected.Count)));
            }
        }

        // J10: switching 文本 / HEX converts the send box
        [Fact]
        public void TextHexSwitchConvertsSendBox(){
            RichTextBox send = form.Find<RichTextBox>("rtSend");
            send.Text = "AB";
            form.Find<RadioButton>("rbHex").Checked = true;
            // Text to HEX gives each byte as two hex digits and a space, "AB" becoming "41 42 ";
            // switching back decodes it.
            Assert.Equal("41 42 ", send.Text);
            form.Find<RadioButton>("rbString").Checked = true;
            Assert.Equal("AB", send.Text);
        }

        // J11: N copies with short-connect, each on a connection of its own, then the buttons come back
        [Fact]
        public void AutoSendStopsAfterCopiesClosingEachTime(){
            form.PressPortButton(true);
            form.Find<TextBox>("tbSendPeriod").Text = "50";
            form.Find<CheckBox>("cbx_StopAfterNum").Checked = true;
            form.Find<NumericUpDown>("nud_StopAfterNum").Value = 3;
            form.Find<CheckBox>("cbSendAuto").Checked = true;
            form.Send("c");
            // btSend stays disabled while the automatic send runs; once it is enabled, the pump
            // checks that no fourth copy follows.
            FormDriver.WaitUntil(() => form.Find<Button>("btSend").Enabled);
            FormDriver.Pump(200);
            Assert.Equal("ccc", Encoding.ASCII.GetString(printer.Received));
            // Three connections for three copies: with short-connect on, as the form starts, the
            // port closes after each copy and the next copy reopens it.
            Assert.Equal(3, printer.Connections.Count);
            Assert.Equal("打开端口", form.Find<Button>("btOpen_Close_Port").Text);
        }

        // J11: without a count it runs until unticked; an empty period sends nothing
        [Fact]
        public void AutoSendRunsUntilUntickedAndNeedsPeriod(){
            form.Find<TextBox>("tbSendPeriod").Text = "";
            CheckBox auto = form.Find<CheckBox>("cbSendAuto");
            // With no period the box cannot stay ticked: the message appears and the box is
            // unticked.
            Assert.Equal("请输入时间", FormDriver.CloseMessageBox(() => auto.Checked = true));
            Assert.False(auto.Checked);
            // unticking reopens the port
            form.WaitForPort(true);
            // Short-connect off, so the timer's copies keep their connection.
            form.Find<CheckBox>("cbx_ShortConnect").Checked = false;
            form.Find<TextBox>("tbSendPeriod").Text = "30";
            auto.Checked = true;
            form.Send("d");
            printer.WaitFor(3);
            // Unticking stops the timer at once and re-enables btSend; the 200 ms pump then shows
            // no copy arriving after sent was taken.
            auto.Checked = false;
            Assert.True(form.Find<Button>("btSend").Enabled);
            int sent = printer.WaitFor(3).Length;
            FormDriver.Pump(200);
            Assert.Equal(sent, printer.Received.Length);
            // the first copy closes the port; the timer's copies share one connection
            Assert.Equal(2, printer.Connections.Count);

            // Ticked while the period is still 30, then cleared, so the check happens when btSend
            // is pressed as well, and nothing is sent.
            auto.Checked = true;
            form.Find<TextBox>("tbSendPeriod").Text = "";
            Assert.Equal("请输入时间", FormDriver.CloseMessageBox(() => form.Press("btSend")));
            FormDriver.Pump(200);
            Assert.Equal(sent, printer.Received.Length);
        }

        // J12: each listed file N 份 times in list order, a missing one skipped; with 自动发送 it repeats
        [Fact]
        public void SendsListedFilesSkippingMissing(){
            string a = Path.GetTempFileName(), b = Path.GetTempFileName();
            File.WriteAllText(a, "A1");
            File.WriteAllText(b, "B22");
            try{
                // Paths are split at ';': the trailing ';' leaves an empty entry and the .missing
                // path names no file, so only a and b are sent.
                form.Find<TextBox>("tbOpenFileName").Text = a + ";" + a + ".missing;" + b + ";";
                form.Find<NumericUpDown>("numUpDown_Send").Value = 2;
                form.Press("btSendFile");
                // Two copies repeat the whole list in order, A1 B22 A1 B22, 2 × (2 + 3) = 10
                // bytes, not each file twice in turn.
                Assert.Equal("A1B22A1B22", Encoding.ASCII.GetString(printer.WaitFor(10)));

                form.Find<TextBox>("tbSendPeriod").Text = "50";
                form.Find<CheckBox>("cbx_StopAfterNum").Checked = true;
                form.Find<NumericUpDown>("nud_StopAfterNum").Value = 2;
                form.Find<NumericUpDown>("numUpDown_Send").Value = 1;
                form.Find<CheckBox>("cbSendAuto").Checked = true;
                // Automatic sending with stop after 2 and one copy per round sends the list twice
                // more, 20 bytes in all.
                form.Press("btSendFile");
                FormDriver.WaitUntil(() => form.Find<Button>("btSendFile").Enabled);
                FormDriver.Pump(200);
                Assert.Equal("A1B22A1B22A1B22A1B22", Encoding.ASCII.GetString(printer.Received));
            }
            finally{
                File.Delete(a);
                File.Delete(b);
            }
        }

        // J13: the count, HEX显示 both ways, 清除接收区 and 清除发送区, and the view past ReceMaxNun
        [Fact]
        public void ReceiveViewShowsHexClearsAndKeepsNewestPastLimit(){
            form.PressPortButton(true);
            RichTextBox view = form.Find<RichTextBox>("rtRev");
            Reply("AB");
            FormDriver.WaitUntil(() => view.Text == "AB");
            Assert.Equal("2", form.Find<Label>("lbReceNum").Text);
            CheckBox hex = form.Find<CheckBox>("cbShowHex");
            hex.Checked = true;
            // HEX display re-renders what was already received, and unticking restores the text.
            Assert.Equal("41 42 ", view.Text);
            hex.Checked = false;
            Assert.Equal("AB", view.Text);

            form.Press("btClnRevText");
            Assert.Equal("", view.Text);
            Assert.Equal("0", form.Find<Label>("lbReceNum").Text);
            form.Find<RichTextBox>("rtSend").Text = "x";
            form.Press("btClnSendText");
            Assert.Equal("", form.Find<RichTextBox>("rtSend").Text);

            // Sets the received count through reflection to 2 below 50,000,000; the count reaches
            // 50,000,000 after WX of the reply, and view and count then start over with YZ.
            typeof(EvdaRio).GetField("m_ReceNum", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(form, 50000000 - 2);
            Reply("WXYZ");
            FormDriver.WaitUntil(() => view.Text == "YZ");
            Assert.Equal("2", form.Find<Label>("lbReceNum").Text);
        }

        // J14: red with the hint, blue while connecting, green with 关闭端口; a click on the dot reconnects
        [Fact]
        public void StateDotFollowsPort(){
            PictureBox dot = form.Find<PictureBox>("pic2120State");
            Label state = form.Find<Label>("lbStateMsg");
            Func<Color> color = () => {
                // Samples the centre pixel of the dot as drawn, so the colour comes from the
                // rendering, not from a field.
                using (Bitmap bitmap = new Bitmap(dot.Width, dot.Height)){
                    dot.DrawToBitmap(bitmap, new Rectangle(0, 0, dot.Width, dot.Height));
                    return bitmap.GetPixel(dot.Width / 2, dot.Height / 2);
                }
            };
            Assert.Equal(Color.Red.ToArgb(), color().ToArgb());
            Assert.Equal("打印机已断开(点击红色圆点或按钮重新连接)", state.Text);

            List<string> messages = new List<string>();
            // Records every message as it is set, because the connecting message is replaced by
            // the success message before the wait ends.
            state.TextChanged += (s, e) => messages.Add(state.Text);
            FormDriver.Raise(dot, "OnClick", EventArgs.Empty);
            form.WaitForPort(true);
            Assert.Equal(Color.Green.ToArgb(), color().ToArgb());
            Assert.Contains("正在连接打印机.......", messages);
            Assert.Equal("连接打印机成功", state.Text);
        }

        // J15: the public send calls use their encoding
        [Fact]
        public void PublicSendCallsUseTheirEncoding(){
            form.PressPortButton(true);
            // Each call encodes with its own encoding; expected applies the same encodings in the
            // same order, with Korean text for ksc5601.
            form.SendData2Printer("中文");
            form.SendUTF8toPrinter("中文");
            form.SendGb2312toPrinter("中文");
            form.SendGb18030toPrinter("中文");
            form.SendBig5toPrinter("中文");
            form.SendKsc5601toPrinter("한글");
            byte[] expected = new[] { Encoding.Default, Encoding.UTF8, Encoding.GetEncoding("gb2312"), Encoding.GetEncoding("gb18030"), Encoding.GetEncoding("big5") }
                .SelectMany(e => e.GetBytes("中文")).Concat(Encoding.GetEncoding("ksc5601").GetBytes("한글")).ToArray();
            Assert.Equal(Hex(expected), Hex(printer.WaitFor(expected.Length)));
        }
    }
}
