using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using LibUsbDotNet;
using Xunit;

namespace datalogger.Tests
{
    /// <summary>
    /// unsafe is needed because device_id and time_zone are fixed-size buffers inside hid_config,
    /// read here through Encoding.GetString(byte*, int).
    /// </summary>
    public unsafe class device_tests : form_test
    {
        [Fact]
        public void connect_shows_hardware_check_or_not_connected()
        {
            start();
            // The base constructor wrote an empty loggers file, so this first scan finds no device
            // and the no-power picture is expected.
            call("timer_hardware_Tick", null, EventArgs.Empty);
            Assert.Equal("Notice: device not connected!", get<Label>("label_new_notice").Text);
            Assert.True(get<PictureBox>("pictureBox_no_power").Visible);

            loggers("serial=HT1234567 temp=-35 hum=455 vol=345");
            connect();
            Assert.Equal("HT1234567", get<TextBox>("textBox_barcode").Text);
            Assert.Equal("-03.5 ℃", get<Label>("label_temp_now").Text);
            Assert.True(get<PictureBox>("pictureBox_full_power").Visible);
            Assert.False(get<PictureBox>("pictureBox_no_power").Visible);
            Assert.Equal("Calnoto Temp(Multi-use)-( 780 days remaining )", form.Text);
            Assert.Equal(Color.FromArgb(0, 178, 45), get<Button>("roundButton_device_connect_status").BackColor);
            Assert.Equal("Notice: device state OK!", get<Label>("label_new_notice").Text);
            Assert.True(get<CheckBox>("checkBox_alarm_enable_hum").Enabled);
            Assert.Contains("H0455", get<Label>("label_hardware_status").Text);

            // Rewriting the loggers file and connecting again replaces the device. With vol=325
            // instead of 345, the middle battery picture is expected, and the humidity alarm
            // checkbox is expected to be disabled.
            loggers("serial=SS1234567 vol=325");
            connect();
            Assert.True(get<PictureBox>("pictureBox_middle_power").Visible);
            Assert.False(get<CheckBox>("checkBox_alarm_enable_hum").Enabled);
        }

        [Fact]
        public void submit_configures_logger_and_records_it()
        {
            loggers("serial=SS1234567 temp=-35");
            start();
            connect();
            main_form.msgbox_int_select = true;     //不再提示
            get<ComboBox>("comboBox_interval").Text = "5";
            get<ComboBox>("comboBox_cycle").Text = "10";
            get<CheckBox>("checkBox_alarm_enable1").Checked = true;
            get<ComboBox>("comboBox_alarm_temp1").Text = "-5.5";
            get<ComboBox>("comboBox_time_zone").Text = "UTC+5:30";
            get<TextBox>("textBox_message").Text = "Hello trip";
            get<CheckBox>("checkBox_serial_auto_add").Checked = true;
            get<Button>("button_write").PerformClick();

            usb.hid_config c = stored_config("SS1234567");
            Assert.Equal("SS1234567", Encoding.ASCII.GetString(c.device_id, 9));
            // Interval 5 is expected as a 60 s wake-up with record_multi 5, so one sample every
            // 300 s. A 10-day cycle is 864000 s, and 864000 / 300 = 2880 record points. The alarm
            // delay is the same 300 s.
            Assert.Equal(60u, c.wakeup_interval_sec);
            Assert.Equal(5, c.record_multi);
            Assert.Equal(10u * 86400, c.record_cycle_sec);
            Assert.Equal(2880, c.record_points);
            Assert.Equal((byte)'S', c.alarm1.alarm_type);
            Assert.Equal((byte)'H', c.alarm1.alarm_mode);
            Assert.Equal(300u, c.alarm1.alarm_delay_sec);
            Assert.Equal(0x8000 | 55, c.alarm1.alarm_temp);
            Assert.Equal((byte)'N', c.alarm2.alarm_type);
            // Only the offset part of "UTC+5:30" is kept, five bytes.
            Assert.Equal("+5:30", Encoding.ASCII.GetString(c.time_zone, 5));
            Assert.Equal(10, c.msg_len);
            Assert.Equal("Hello trip", Encoding.ASCII.GetString(stand_in_logger.stored("SS1234567").trip.ToArray()));

            string[] rows = File.ReadAllLines("record.csv");
            // A header line plus one row per configured logger, so one submit gives two lines.
            Assert.Equal(2, rows.Length);
            Assert.StartsWith("SS1234567,60,5Min,10Day,1Min,UTC+5:30,", rows[1]);
            Assert.Contains(",SS1234567,3.6,-3.5,10.0,35.0,", rows[1]);    //负温度按符号位解码
            Assert.Contains(",Hello trip,", File.ReadAllText("last.csv"));
            Assert.Equal("Notice: config successfully!", get<Label>("label_new_notice").Text);
            // With serial auto-add checked, the barcode is expected to advance by one after a
            // successful write.
            Assert.Equal("SS1234568", get<TextBox>("textBox_barcode").Text);
        }

        [Fact]
        public void submit_writes_the_chosen_logo()
        {
            loggers("serial=SS1234567");
            // A tiny 8x4 JPEG, saved under the name the form is expected to find for the logo name
            // "acme". Its exact bytes are kept to compare with what reaches the logger.
            using (Bitmap bmp = new Bitmap(8, 4))
            {
                bmp.Save("logo\\\\acme.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            byte[] jpg = File.ReadAllBytes("logo\\\\acme.jpg");
            start();
            connect();
            main_form.msgbox_int_select = true;
            get<CheckBox>("checkBox_setLogo").Checked = true;
            get<TextBox>("textBox_setLogo").Text = "acme";
            bool refused = false;
            // If the form refuses with msgboxError, the handler records it and presses OK so the
            // click can return instead of blocking the test.
            answer<msgboxError>(d =>
            {
                refused = true;
                d.button_ok.PerformClick();
            });
            get<Button>("button_write").PerformClick();
            Assert.False(refused);
            usb.hid_config c = stored_config("SS1234567");
            Assert.Equal(8, c.image_width);
            Assert.Equal(4, c.image_height);
            Assert.Equal(jpg, stand_in_logger.stored("SS1234567").logo.ToArray());
        }

        [Fact]
        public void get_config_reads_back_what_was_written()
        {
            loggers("serial=SS1234567");
            start();
            connect();
            main_form.msgbox_int_select = true;
            get<Button>("button_write").PerformClick();
            usb u = get<usb>("usb_class");
            // The read-back copy is cleared, so the comparison below cannot pass on values left
            // over from the write.
            u.s_back_hid_config = default(usb.hid_config);
            Assert.Equal(1, form.get_config());
            byte[] stored = stand_in_logger.stored("SS1234567").config;
            // 'A' is the first byte after an ordinary submit; the factory-mode test below expects
            // 'F'.
            Assert.Equal((byte)'A', stored[0]);
            for (int i = 0; i < 192; i++)
            {
                Assert.Equal(stored[i], u.s_back_hid_config.buf[i]);
                Assert.Equal(u.s_hid_config.buf[i], u.s_back_hid_config.buf[i]);
            }
        }

        [Fact]
        public void submit_refuses_low_battery_used_single_use_and_faulty_loggers()
        {
            // Four loggers; each of the first three fails a different check (low voltage, a used
            // single-use logger, a flash fault), and the last is healthy.
            loggers("serial=SS1111111 vol=310", "serial=SS2222222 single=1 used=1", "serial=SS3333333 flash=1", "serial=SS4444444");
            start();
            main_form.msgbox_int_select = true;
            connect();
            // The notice is expected to reflect SS1111111's vol=310 already at connect time.
            Assert.Equal("Warning: battery low, unable to config!", get<Label>("label_new_notice").Text);
            // device_config is called directly to configure every attached logger in one pass and
            // list each result in listBox_device.
            call("device_config");

            ListBox list = get<ListBox>("listBox_device");
            Assert.Equal(new object[] { "SS1111111,Fail,Low power", "SS2222222,Fail,Is used or Time out", "SS3333333,Fail,Hardware check error", "SS4444444,OK" },
                new System.Collections.ArrayList(list.Items).ToArray());
            Assert.True(list.Visible);
            Assert.Equal("CLOSE (Total:4,Fail:3)", get<Button>("button_close").Text);
            Assert.Equal((byte)0, stand_in_logger.stored("SS1111111").config[4]);
            Assert.Equal((byte)0, stand_in_logger.stored("SS2222222").config[4]);
            Assert.Equal((byte)'S', stand_in_logger.stored("SS4444444").config[4]);

            // Closing the list is expected to hide it and empty it.
            get<Button>("button_close").PerformClick();
            Assert.False(list.Visible);
            Assert.Empty(list.Items);

            // With only the used single-use logger attached, the write button is expected to be
            // disabled outright.
            loggers("serial=SS2222222 single=1 used=1");
            connect();
            Assert.False(get<Button>("button_write").Enabled);
        }

        [Fact]
        public void submit_without_logger_shows_error_dialog()
        {
            start();
            // A well-formed barcode but no logger, so the refusal comes from the device search and
            // appears as a msgboxError dialog.
            get<TextBox>("textBox_barcode").Text = "SS1234567";
            string text = null, title = null, button = null;
            answer<msgboxError>(d =>
            {
                text = d.label_text.Text;
                title = d.Text;
                button = d.button_ok.Text;
                d.button_ok.PerformClick();
            });
            get<Button>("button_write").PerformClick();
            Assert.Equal("No device found!", text);
            Assert.Equal("Warning", title);
            Assert.Equal("OK", button);
            Assert.Equal("无设备", get<Label>("label_device_type").Text);
        }

        [Fact]
        public void scanned_barcode_configures_at_once()
        {
            loggers("serial=SS1234567");
            start();
            // Factory mode is set before the tick, so the scan connects in that mode.
            get<CheckBox>("checkBox_serial_number").Checked = true;
            call("timer_hardware_Tick", null, EventArgs.Empty);
            // With the scan-gun box checked, setting the barcode text alone starts a
            // configuration. The scanned barcode is written as the device id, not the logger's own
            // serial.
            get<CheckBox>("checkBox_scan_code_gun").Checked = true;
            get<TextBox>("textBox_barcode").Text = "SS7654321";

            usb.hid_config c = stored_config("SS1234567");
            Assert.Equal("SS7654321", Encoding.ASCII.GetString(c.device_id, 9));
            Assert.Equal((byte)'F', stand_in_logger.stored("SS1234567").config[0]);     //工厂模式
            Assert.StartsWith("SS7654321,", File.ReadAllLines("record.csv")[1]);
            Assert.Equal("Notice: config successfully! --- SS7654321", get<Label>("label_new_notice").Text);
            Assert.Equal("", get<TextBox>("textBox_barcode").Text);

            get<TextBox>("textBox_barcode").Text = "XX7654321";     //不认识的开头: 清空, 不配置
            Assert.Equal("", get<TextBox>("textBox_barcode").Text);
            Assert.Equal(2, File.ReadAllLines("record.csv").Length);
        }

        [Fact]
        public void factory_self_test_checks_limits()
        {
            // The readings are tenths of a degree, tenths of a percent and hundredths of a volt,
            // so 250, 500 and 360 are expected as 25.0, 50.0 and 3.60.
            loggers("serial=HT1234567 temp=250 hum=500 vol=360");
            start();
            get<CheckBox>("checkBox_serial_number").Checked = true;
            call("timer_hardware_Tick", null, EventArgs.Empty);
            Assert.Equal("25.0 ℃", get<Label>("label_device_temp").Text);
            Assert.Equal("50.0 %", get<Label>("label_device_hum").Text);
            Assert.Equal("3.60 V", get<Label>("label_device_voltage").Text);
            Assert.Equal(Color.FromArgb(0, 0xB2, 0x2D), get<Button>("button_device_status").BackColor);
            Assert.True(get<Button>("button_write").Enabled);

            // Raising temp to 40.0 ℃ and vol to 3.90 V and setting the crystal flag is expected to
            // turn the temperature and voltage labels red, mark the crystal abnormal and disable
            // writing. hum stays 500 and is not checked.
            loggers("serial=HT1234567 temp=400 hum=500 vol=390 crystal=1");
            get<Button>("button_device_status").PerformClick();
            call("timer_hardware_Tick", null, EventArgs.Empty);
            Assert.Equal(Color.FromArgb(255, 3, 32), get<Label>("label_device_temp").BackColor);
            Assert.Equal(Color.FromArgb(255, 3, 32), get<Label>("label_device_voltage").BackColor);
            Assert.Equal("异常", get<Label>("label_device_crystal").Text);
            Assert.Equal(Color.FromArgb(0xFF, 0x03, 0x20), get<Button>("button_device_status").BackColor);
            Assert.False(get<Button>("button_write").Enabled);
        }

        [Fact]
        public void auto_config_asks_once_then_configures_on_connect()
        {
            loggers("serial=SS1234567");
            start();
            get<CheckBox>("checkBox_auto_config").Checked = true;
            // The handler is registered only after the box is checked, so the auto-config question
            // is expected on the connect below. It is answered yes with the no-remind box ticked.
            answer<msgbox>(d =>
            {
                d.checkBox_select.Checked = true;
                d.button_yes.PerformClick();
            });
            connect();
            Assert.True(main_form.msgbox_auto_config_select);
            // The logger is configured on connect alone, and record.csv grows to a header plus one
            // row.
            Assert.Equal((byte)'A', stand_in_logger.stored("SS1234567").config[0]);
            Assert.Equal(2, File.ReadAllLines("record.csv").Length);

            connect();      //不再提示, 直接配置
            Assert.Equal(3, File.ReadAllLines("record.csv").Length);
            // Unchecking auto-config clears the no-remind flag, so the question would be asked
            // again.
            get<CheckBox>("checkBox_auto_config").Checked = false;
            Assert.False(main_form.msgbox_auto_config_select);
        }

        [Fact]
        public void hot_plug_reconnects_and_closing_releases()
        {
            start();
            usb u = get<usb>("usb_class");
            Assert.Equal(0, u.HidHandle);
            loggers("serial=SS1234567");
            // The plug-in broadcast is simulated by invoking Form's protected WndProc through
            // reflection with WM_DEVICECHANGE and DBT_DEVICEARRIVAL.
            Message m = Message.Create(form.Handle, main_form.WM_DEVICECHANGE, (IntPtr)main_form.DBT_DEVICEARRIVAL, IntPtr.Zero);
            typeof(Form).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { m });
            Assert.NotEqual(0, u.HidHandle);
            // The static TS_HidHandle_nums is expected to go from 1 back to 0 together with the
            // handle when the form closes.
            Assert.Equal(1, usb.TS_HidHandle_nums);
            form.Close();
            Assert.Equal(0, u.HidHandle);
            Assert.Equal(0, usb.TS_HidHandle_nums);
        }
    }
}
