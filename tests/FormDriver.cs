using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvdaRio.Tests{
    // Opens the program's window as Main does and drives it through its controls.
    public static class FormDriver{
        public static readonly string Settings = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "UserSetting.txt";

        public static readonly string Run = Environment.GetEnvironmentVariable("EVDARIO_RUN");

        // A start with the settings file as the test left it; with no file unless keepSettings
        public static EvdaRio Open(bool keepSettings = false){
            if (!keepSettings) File.Delete(Settings);
            EvdaRio form = new EvdaRio();
            form.Show();
            Pump(200);
            return form;
        }

        public static T Find<T>(this Form form, string name) where T : Control{
            return (T)form.Controls.Find(name, true)[0];
        }

        public static void Press(this Form form, string name){
            form.Find<Button>(name).PerformClick();
            Pump(50);
        }

        public static void Pump(int ms){
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < ms){
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
        }

        public static void WaitUntil(Func<bool> done, int ms = 5000){
            Stopwatch watch = Stopwatch.StartNew();
            while (!done()){
                Assert.True(watch.ElapsedMilliseconds < ms, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
        }

        // The port is open when the state dot is green: the button then reads 关闭端口
        public static void WaitForPort(this Form form, bool open){
            Pump(100);
            WaitUntil(() => !(bool)form.Field("ConnetingState") && form.Find<Button>("btOpen_Close_Port").Text == (open ? "关闭端口" : "打开端口"));
        }

        // 打开端口 / 关闭端口, then the dot showing the port open or closed
        public static void PressPortButton(this Form form, bool open){
            form.Press("btOpen_Close_Port");
            form.WaitForPort(open);
        }

        // 网口 at 127.0.0.1, typed into the four IP boxes, and the printer's port
        public static void UseNetwork(this Form form, int port){
            form.Find<ComboBox>("cbPort").SelectedIndex = 3;
            string[] ip = { "127", "0", "0", "1" };
            for (int i = 0; i < 4; i++) form.Find<TextBox>("tbIPaddresss" + (i + 1)).Text = ip[i];
            form.Find<NumericUpDown>("numUD_NetPort").Value = port;
            Pump(50);
        }

        public static void Send(this Form form, string text){
            form.Find<RichTextBox>("rtSend").Text = text;
            form.Press("btSend");
        }

        // Raises a control's event as the user's action would (OnClick, OnKeyPress, OnDropDown)
        public static void Raise(Control control, string method, EventArgs e){
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
            Pump(50);
        }

        // Runs an action that opens a message box, closes the box and gives back its text
        public static string CloseMessageBox(Action action){
            string text = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) => {
                foreach (Form open in Application.OpenForms){
                    FieldInfo message = open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (message == null) continue;
                    text = (string)message.GetValue(open);
                    open.Close();
                    timer.Stop();
                    return;
                }
            };
            timer.Start();
            action();
            timer.Stop();
            return text;
        }

        public static object Call(this Form form, string name, params object[] args){
            return typeof(EvdaRio).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        public static object Field(this Form form, string name){
            return typeof(EvdaRio).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }
    }
}
