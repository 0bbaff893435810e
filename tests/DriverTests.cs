/*
 * Tests the printer-driver port end to end. A CUPS queue is added whose socket backend points at a
 * NetworkPrinter, and the form picks that queue. The bytes reaching the socket show one connection
 * per send, with each "\n" sent as "\r\n". The queue is deleted again in finally, even when an
 * assertion fails.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace EvdaRio.Tests{
    public class DriverTests{
        /// <summary>
        /// Runs a command and returns its standard output; standard error is redirected but not
        /// read, and the exit code is ignored.
        /// </summary>
        static string Cups(string command, string arguments){
            ProcessStartInfo info = new ProcessStartInfo(command, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process process = Process.Start(info)){
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        // J7: installed printers listed with the default chosen; each send is one raw job
        [Fact]
        public void DriverPrintsOneJobPerSend(){
            using (NetworkPrinter printer = new NetworkPrinter()){
                Cups("lpadmin", "-p EvdaRioTest -E -v socket://127.0.0.1:" + printer.Port);
                try{
                    EvdaRio form = FormDriver.Open();
                    // Index 4 of the port list is the port whose CBB_DriverName box lists the
                    // installed printers.
                    form.Find<ComboBox>("cbPort").SelectedIndex = 4;
                    ComboBox printers = form.Find<ComboBox>("CBB_DriverName");
                    Assert.Contains("EvdaRioTest", printers.Items.Cast<string>());
                    // lpstat -d puts the default queue after its last colon, e.g. "system default
                    // destination: Office" gives "Office", which the box must show before any
                    // choice.
                    Assert.Equal(Cups("lpstat", "-d").Split(':').Last().Trim(), printers.Text);

                    printers.SelectedItem = "EvdaRioTest";
                    form.Send("job\n");
                    form.Press("btSend");
                    // Two sends of "job\n" arrive as 2 × 5 = 10 bytes on two connections, so each
                    // send became a job of its own.
                    FormDriver.WaitUntil(() => printer.Connections.Count == 2 && printer.Received.Length == 10, 20000);
                    // After the jobs the port reads closed, so it is opened by its button before
                    // the third send.
                    form.WaitForPort(false);
                    form.PressPortButton(true);
                    form.Press("btSend");
                    FormDriver.WaitUntil(() => printer.Connections.Count == 3 && printer.Received.Length == 15, 20000);
                    Assert.Equal("job\r\njob\r\njob\r\n", Encoding.ASCII.GetString(printer.Received));

                    // a printer that is no longer installed
                    Cups("lpadmin", "-x EvdaRioTest");
                    // Closes the port after its queue has been removed, then closes the form.
                    form.PressPortButton(false);
                    form.Close();
                }
                finally{
                    // Repeats the removal so a failed assertion still deletes the queue; when it
                    // already ran above, this call's failure goes unnoticed because Cups ignores
                    // the exit code.
                    Cups("lpadmin", "-x EvdaRioTest");
                }
            }
        }
    }
}
