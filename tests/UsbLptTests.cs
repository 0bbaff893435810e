/*
 * Runs the USB and parallel ports against plain files in a fresh temporary folder, which
 * EVDARIO_PRINTERS points to for the life of each test instance. Each test picks a port type,
 * waits for the connection, sends text and checks the bytes that land in the matching file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace EvdaRio.Tests{
    // USB and parallel printers are files in a folder of the test's own (EVDARIO_PRINTERS)
    public class UsbLptTests : IDisposable{
        readonly string folder = Path.Combine(Path.GetTempPath(), "evdario-printers-" + Guid.NewGuid());
        /// <summary>
        /// The earlier value is kept so Dispose can restore it. A null value means the variable was
        /// unset, and setting null removes it again.
        /// </summary>
        readonly string before = Environment.GetEnvironmentVariable("EVDARIO_PRINTERS");

        public UsbLptTests(){
            Directory.CreateDirectory(folder);
            foreach (string name in new[] { "USB0", "USB1", "USB2", "LPT1" }) File.WriteAllText(Path.Combine(folder, name), "");
            Environment.SetEnvironmentVariable("EVDARIO_PRINTERS", folder);
        }

        public void Dispose(){
            Environment.SetEnvironmentVariable("EVDARIO_PRINTERS", before);
            Directory.Delete(folder, true);
        }

        // J5: LPT1 from the registry, 打开端口, the bytes in LPT1's file
        [Fact]
        public void ParallelPortOpensAndSends(){
            EvdaRio form = FormDriver.Open();
            form.Find<ComboBox>("cbPort").SelectedIndex = 1;
            Assert.Equal(new[] { "LPT1" }, (string[])form.Find<ComboBox>("cbComList").DataSource);
            // Waits until the form has finished its automatic connect. If that left the port open,
            // the port is closed first, so the press at 114 opens it.
            FormDriver.WaitUntil(() => !(bool)form.Field("ConnetingState"));
            if (form.Find<Button>("btOpen_Close_Port").Text == "关闭端口") form.PressPortButton(false);
            form.PressPortButton(true);
            form.Send("lpt\n");
            // The "\n" that was sent arrives as "\r\n" in the file.
            Assert.Equal("lpt\r\n", File.ReadAllText(Path.Combine(folder, "LPT1")));
            form.Close();
        }

        // J6: USB0..USB2 listed, choosing one connects, sends, reads what the printer added
        [Fact]
        public void UsbPortConnectsSendsAndReads(){
            EvdaRio form = FormDriver.Open();
            form.Find<ComboBox>("cbPort").SelectedIndex = 2;
            ComboBox ports = form.Find<ComboBox>("cbComList");
            Assert.Equal(new[] { "USB0", "USB1", "USB2" }, (string[])ports.DataSource);
            form.WaitForPort(true);
            // The list is dropped down before the selection changes. USB0 stays empty afterwards,
            // which shows the send went to USB1.
            FormDriver.Raise(ports, "OnDropDown", EventArgs.Empty);
            ports.SelectedIndex = 1;
            form.WaitForPort(true);
            Button read = form.Find<Button>("btn_ReadUsb");
            Assert.True(read.Visible);

            form.Send("usb");
            string usb1 = Path.Combine(folder, "USB1");
            Assert.Equal("usb", File.ReadAllText(usb1));
            Assert.Equal("", File.ReadAllText(Path.Combine(folder, "USB0")));
            File.AppendAllText(usb1, "REPLY");
            // The file now holds "usbREPLY", yet two reads leave only one "REPLY" in the receive
            // box. So a read returns just the bytes added after the write, and the second read
            // adds nothing.
            read.PerformClick();
            read.PerformClick();
            Assert.Equal("REPLY", form.Find<RichTextBox>("rtRev").Text);

            form.PressPortButton(false);
            Assert.False(read.Visible);
            form.Close();
        }
    }
}
