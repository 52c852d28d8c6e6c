/*
 * Tests the settings lock and its date-based password, a refused submit with sound turned on, and
 * the firmware check that compares a CRC32 kept in eto.bin with the single file in the hex folder.
 * Like the other test classes, it works through the form_test helpers and a throwaway working
 * directory.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace datalogger.Tests
{
    public class other_tests : form_test
    {
        [Fact]
        public void lock_disables_fields_and_unlocks_only_with_password()
        {
            start();
            CheckBox locked = get<CheckBox>("checkBox_no_change");
            ComboBox interval = get<ComboBox>("comboBox_interval");
            // Locking is expected to disable the settings fields and the language menu.
            locked.Checked = true;
            Assert.False(interval.Enabled);
            Assert.False(get<ToolStripMenuItem>("languagesToolStripMenuItem").Enabled);

            get<TextBox>("textBox_sercty").Text = "wrong";
            // A wrong password makes the checkbox spring back to checked and leaves the fields
            // disabled.
            locked.Checked = false;
            Assert.True(locked.Checked);
            Assert.False(interval.Enabled);
            get<TextBox>("textBox_sercty").Text = "838489A";   //程序里没有万能密码
            locked.Checked = false;
            Assert.True(locked.Checked);

            DateTime now = DateTime.Now;
            // The accepted password is day, month and the last two digits of the year, with no
            // zero padding, so its length varies from 4 to 6 characters.
            get<TextBox>("textBox_sercty").Text = now.Day.ToString() + now.Month.ToString() + now.Year.ToString().Substring(2, 2);
            locked.Checked = false;
            Assert.False(locked.Checked);
            Assert.True(interval.Enabled);
        }

        [Fact]
        public void sound_on_refused_submit_returns_normally()
        {
            start();
            get<CheckBox>("checkBox_sound").Checked = true;
            // A seven-character barcode, shorter than the nine-character serials used elsewhere;
            // after timer_check_Tick the submit is expected to be refused, with the barcode shown
            // red.
            get<TextBox>("textBox_barcode").Text = "SS12345";
            call("timer_check_Tick", null, EventArgs.Empty);
            get<Button>("button_write").PerformClick();
            Assert.Equal(Color.Red, get<TextBox>("textBox_barcode").BackColor);
            // Nothing is recorded: record.csv keeps only its header and last.csv is never created,
            // while the write button stays usable.
            Assert.Single(File.ReadAllLines("record.csv"));
            Assert.False(File.Exists("last.csv"));
            Assert.True(get<Button>("button_write").Enabled);
        }

        [Fact]
        public void firmware_file_check()
        {
            start();
            get<CheckBox>("checkBox_hex").Checked = true;
            Assert.Equal(1, form.hex_file_check());     //没有 eto.bin
            // The failed check is expected to show a message box; this timer finds it by its type
            // name, MessageBoxForm, and closes it so the click can return.
            using (Timer t = new Timer { Interval = 50 })
            {
                t.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        if (f.GetType().Name == "MessageBoxForm") { t.Stop(); f.Close(); return; }
                    }
                };
                t.Start();
                get<Button>("button_write").PerformClick();     //提示之后仍能连接
            }
            loggers("serial=SS1234567");
            get<Button>("roundButton_device_connect_status").PerformClick();
            Assert.NotEqual(0, get<usb>("usb_class").HidHandle);
            byte[] hex = { 1, 2, 3 };
            // eto.bin holds the expected CRC32 of the hex file as decimal text.
            string crc = main_form.CalculateCRC32(hex).ToString();
            File.WriteAllText("file\\\\eto.bin", crc);
            Assert.Equal(2, form.hex_file_check());     //没有 hex 目录
            Directory.CreateDirectory("hex\\\\");
            File.WriteAllBytes(Path.Combine("hex\\\\", "a.hex"), hex);
            // 0 when the single hex file matches, with label_crc showing the value. Then 4 once
            // its bytes differ, and 3 when a second hex file is present.
            Assert.Equal(0, form.hex_file_check());
            Assert.Equal(crc, get<Label>("label_crc").Text);
            File.WriteAllBytes(Path.Combine("hex\\\\", "a.hex"), new byte[] { 1, 2 });
            Assert.Equal(4, form.hex_file_check());
            File.WriteAllBytes(Path.Combine("hex\\\\", "b.hex"), hex);
            Assert.Equal(3, form.hex_file_check());
            // 0xCBF43926 is the standard CRC-32 check value for "123456789", which ties
            // CalculateCRC32 to that algorithm.
            Assert.Equal(0xCBF43926u, main_form.CalculateCRC32(System.Text.Encoding.ASCII.GetBytes("123456789")));
        }
    }
}
