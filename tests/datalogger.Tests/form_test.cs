using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace datalogger.Tests
{
    //每个测试: 一个临时工作目录, 一个越过时间限制后加载的 main_form
    public class form_test : IDisposable
    {
        /// <summary>
        /// A GUID-named folder per test instance, so record.csv, last.csv and logo files never
        /// carry over from one test to the next.
        /// </summary>
        protected readonly string dir = Path.Combine(Path.GetTempPath(), "datalogger_test_" + Guid.NewGuid().ToString("N"));
        protected main_form form;
        /// <summary>
        /// Kept so Dispose can stop handlers whose dialog never appeared.
        /// </summary>
        private readonly List<Timer> timers = new List<Timer>();
        private const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// The current directory, the DATALOGGER_LOGGERS variable and the statics below are
        /// process-wide, which is why the assembly attribute turns off parallel tests.
        /// </summary>
        public form_test()
        {
            Directory.CreateDirectory(dir);
            Directory.SetCurrentDirectory(dir);
            loggers();
            main_form.worldwide_index = 1;
            main_form.msgbox_int_select = false;
            main_form.msgbox_auto_config_select = false;
            main_form.TS_ok_nums = 0;
            main_form.TS_fail_nums = 0;
        }

        protected main_form start()
        {
            // A second start() call reuses the form already shown.
            form = form ?? new main_form();
            get<CheckBox>("checkBox_timecontrol").Checked = false;
            form.Show();
            // Both timers are disabled after Show, so hardware checks run only when a test calls
            // timer_hardware_Tick or connect().
            get<Timer>("timer_check").Enabled = false;
            get<Timer>("timer_hardware").Enabled = false;
            return form;
        }

        //设备连接按钮, 然后硬件检测计时器
        protected void connect()
        {
            get<Button>("roundButton_device_connect_status").PerformClick();
            call("timer_hardware_Tick", null, EventArgs.Empty);
        }

        //替身记录仪保存的配置
        protected static unsafe usb.hid_config stored_config(string serial)
        {
            // The serial's 192-byte array is pinned and reinterpreted as hid_config, and the
            // struct is copied out. The serial must have been seen by a device scan, or stored
            // returns null.
            fixed (byte* p = LibUsbDotNet.stand_in_logger.stored(serial).config)
            {
                return *(usb.hid_config*)p;
            }
        }

        protected T get<T>(string name)
        {
            // GetField gives null for a misspelled name, which then fails here with a
            // NullReferenceException.
            return (T)typeof(main_form).GetField(name, any).GetValue(form);
        }

        protected object call(string name, params object[] args)
        {
            return typeof(main_form).GetMethod(name, any).Invoke(form, args);
        }

        //写入替身记录仪的设置文件, 一行一台; 无参数 = 没有记录仪
        protected void loggers(params string[] lines)
        {
            string path = Path.Combine(dir, "loggers.txt");
            File.WriteAllLines(path, lines);
            // The variable is set again on every call, so the next device scan reads the file just
            // written.
            Environment.SetEnvironmentVariable("DATALOGGER_LOGGERS", path);
        }

        //下一个打开的 T 对话框由计时器处理
        protected void answer<T>(Action<T> act) where T : Form
        {
            // A WinForms timer ticks on the UI thread, also inside a modal dialog's message loop,
            // so it can act while the click that opened the dialog is still blocked.
            Timer t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is T && f.Visible)
                    {
                        // Stopped before act runs, so the handler fires once even if act takes
                        // long or opens another dialog.
                        t.Stop();
                        act((T)f);
                        return;
                    }
                }
            };
            timers.Add(t);
            t.Start();
        }

        public void Dispose()
        {
            timers.ForEach(t => t.Dispose());
            if (form != null)
            {
                form.Close();
                form.Dispose();
            }
        }
    }
}
