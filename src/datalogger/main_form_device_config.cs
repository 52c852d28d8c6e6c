/*
 * Configures one or more connected data-logging devices over USB HID and keeps a CSV record of
 * each successful setup. device_config first checks that record.csv can be opened for appending,
 * validates the on-screen settings and connects. It then loops over every reported handle:
 * hardware check, flash erase, optional logo and message, and finally a 192-byte configuration
 * block copied from usb_class.s_hid_config.buf. config_utcx_time_update refreshes the time fields
 * in s_hid_config just before that copy. When TS_enable is set, most failures are logged in
 * listBox_device and the loop moves on; otherwise the first failure returns. get_config reads a
 * 192-byte block back into s_back_hid_config.buf.
 */
using System;
using System.Drawing;
using System.Runtime;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.IO;
using System.Media;
using System.Speech.Synthesis;


namespace datalogger
{
    public partial class main_form : Form
    {
        /// <summary>
        /// Runs the whole configuration pass for every device handle. A "continue" moves on to the
        /// next handle. A "return" abandons the remaining handles and also skips the
        /// TS_ok_nums/TS_fail_nums update and the CLOSE button refresh at the end.
        /// </summary>
        public unsafe void device_config()
        {
            // Zero-filled buffer that goes with command 16 below. Only its first 50 bytes are
            // passed as the length, even though it holds 65.
            byte[] format_array = new byte[65];
            try
            {
                // Appending an empty string creates the file if needed and leaves its content
                // unchanged. The call throws if another program holds the file open, which lets
                // the catch below stop the run before any device is touched.
                File.AppendAllText("record.csv", "", Encoding.Default);
            }
            catch
            {
                // Messages are looked up by worldwide_index in parallel string arrays, so every
                // *_str array must have an entry at that index.
                this.msgbox_error_show(this.waring_csv_error_str[main_form.worldwide_index], this.waring_str[main_form.worldwide_index], this.sure_str[main_form.worldwide_index]);
                this.sound("注意:CSV文件被打开了!");
                return;
            }
            this.label_new_notice.Text = "";
            // A zero result means the on-screen configuration is invalid and nothing is sent. The
            // same check runs again after the flash erase, and its nonzero result is later written
            // into the CSV row.
            int result = this.main_config_message();
            if (result == 0)
            {
                this.sound("注意:配置信息错误!");
            }
            else
            {
                // A zero result means no device was found. Otherwise the loop below walks
                // usb.a_TS_HidHandle from 0 to usb.TS_HidHandle_nums - 1.
                result = this.usb_class.usb_connect();
                if (result == 0)
                {
                    this.label_device_type.Text = "无设备";
                    this.msgbox_error_show(this.waring_device_null_str[main_form.worldwide_index], this.waring_str[main_form.worldwide_index], this.sure_str[main_form.worldwide_index]);
                    this.sound("注意:未检测到设备!");
                }
                else
                {
                    // Counts only devices whose final configuration write succeeded. After the
                    // loop, every other handle is added to the failure total.
                    int ok_count = 0;
                    this.button_close_Click(null, null);
                    // Each pass sets both usb_class.HidHandle and usb.TS_HidHandle_index. The
                    // write calls go to HidHandle, while the per-device arrays (TS_deviceCn,
                    // TS_deviceDeviceType, TS_deviceSingleUse, TS_deviceEn) are indexed by
                    // TS_HidHandle_index, so the two must stay in step.
                    for (int i = 0; i < usb.TS_HidHandle_nums; i++)
                    {
                        this.usb_class.HidHandle = usb.a_TS_HidHandle[i];
                        usb.TS_HidHandle_index = i;
                        // A zero handle counts as no device. In TS mode the entry is logged, and
                        // the rest of this iteration sits in the else branch, so the loop simply
                        // moves on.
                        if (this.usb_class.HidHandle == 0)
                        {
                            this.label_device_type.Text = "无设备";
                            this.msgbox_error_show(this.waring_single_use_str[main_form.worldwide_index], this.notice_str[main_form.worldwide_index], this.sure_str[main_form.worldwide_index]);
                            this.sound("注意:未检测到设备!");
                            if (!main_form.TS_enable)
                            {
                                return;
                            }
                            this.listBox_device.Items.Add("No Device,Error,No handle");
                        }
                        else
                        {
                            // Green status indicator for a handle that opened.
                            this.roundButton_device_connect_status.BackColor = Color.FromArgb(0, 178, 45);
                            this.label_device_type.Text = usb.TS_deviceCn[usb.TS_HidHandle_index];
                            // The humidity alarm can only be enabled for the device type equal to
                            // HW_Temp_Hum_Serial_Head. For any other type the box is also
                            // unchecked, so a setting left over from a previous device is not
                            // carried over.
                            if (usb.TS_deviceDeviceType[usb.TS_HidHandle_index] == main_form.HW_Temp_Hum_Serial_Head)
                            {
                                this.checkBox_alarm_enable_hum.Enabled = true;
                            }
                            else
                            {
                                this.checkBox_alarm_enable_hum.Enabled = false;
                                this.checkBox_alarm_enable_hum.Checked = false;
                            }
                            // Rebuilds the barcode as the device type followed by the seven
                            // characters at positions 2 to 8 of the current text. For example,
                            // "XX0000123" keeps "0000123". The text must be at least nine
                            // characters long, or Substring throws.
                            this.textBox_barcode.Text = usb.TS_deviceDeviceType[usb.TS_HidHandle_index] + this.textBox_barcode.Text.Substring(2, 7);
                            // The confirmation dialog is skipped when either static flag
                            // msgbox_int_select or msgbox_auto_config_select is set. The dialog
                            // exchanges data through static fields: msgbox_str and
                            // msgbox_str_select go in, and msgbox_int_back comes out.
                            if (!main_form.msgbox_int_select && !main_form.msgbox_auto_config_select)
                            {
                                msgbox msgbox = new msgbox();
                                main_form.auto_config_flag = false;
                                if (this.checkBox_format.Checked)
                                {
                                    // Format-only mode warns that all data on the device will be
                                    // lost. This text is fixed and does not depend on
                                    // worldwide_index.
                                    main_form.msgbox_str = "点击确认之后，设备之前的数据将全部丢失!是否继续?";
                                    main_form.msgbox_str_select = "不再显示.";
                                }
                                else
                                {
                                    main_form.msgbox_str = this.Notice_device_format_flash_str[main_form.worldwide_index];
                                    main_form.msgbox_str_select = this.Notice_device_format_flash_select_str[main_form.worldwide_index];
                                }
                                // Reset before ShowDialog, so the run counts as cancelled unless
                                // the dialog sets it back to true.
                                main_form.msgbox_int_back = false;
                                msgbox.ShowDialog();
                                msgbox.Dispose();
                                if (!main_form.msgbox_int_back)
                                {
                                    // On cancel the whole run returns at this point, for this
                                    // handle and every remaining one.
                                    this.button_close_Click(null, null);
                                    return;
                                }
                            }
                            // In TS mode with more than one handle, the result list and close
                            // button are made visible once. The Visible check stops this from
                            // repeating on later handles.
                            if (main_form.TS_enable && usb.TS_HidHandle_nums > 1 && !this.button_close.Visible)
                            {
                                this.listBox_device.Visible = true;
                                this.button_close.Visible = true;
                            }
                            // result is inspected only after HW_device_check_ok. A zero there
                            // takes priority over whatever hardware_check returned. Below, result
                            // 0 is treated as a read error, 1 as a failed check, and any other
                            // value as a pass.
                            result = this.hardware_check();
                            if (main_form.HW_device_check_ok == 0)
                            {
                                this.msgbox_error_show(this.waring_device_check_str[main_form.worldwide_index], this.notice_str[main_form.worldwide_index], this.sure_str[main_form.worldwide_index]);
                                this.sound("警告:硬件校验获取失败!");
                                if (!main_form.TS_enable)
                                {
                                    return;
                                }
                                this.listBox_device.Items.Add(this.textBox_barcode.Text + ",Fail,Hardware check error");
                            }
                            else
                            {
                                // The single-use and expiry checks are bypassed when either the
                                // serial-number box or the allow-config box is checked.
                                if (!this.checkBox_serial_number.Checked && !this.checkBox_allow_config.Checked)
                                {
                                    // A device marked single-use (value 1) is refused if pdf_is_ok
                                    // reads 1 or no usable time remains (HW_can_used_time_len is
                                    // 0). In TS mode the handle is logged and skipped; otherwise
                                    // the run stops.
                                    if ((int)usb.TS_deviceSingleUse[usb.TS_HidHandle_index] == 1 && (this.usb_class.s_hid_read.pdf_is_ok == 1 || this.HW_can_used_time_len == 0u))
                                    {
                                        this.notice_device_set(Color.Red, this.waring_device_connect_str[main_form.worldwide_index] + this.HW_suggest_use_time_len_single_can_not_use_str[main_form.worldwide_index] + this.HW_single_str[main_form.worldwide_index]);
                                        if (main_form.TS_enable)
                                        {
                                            this.listBox_device.Items.Add(this.textBox_barcode.Text + ",Fail,Is used or Time out");
                                            continue;
                                        }
                                        return;
                                    }
                                    else if (main_form.HW_device_fac_date_enable && this.HW_can_used_time_len == 0u)
                                    {
                                        // A device that is not single-use is still refused when
                                        // factory-date checking is on and its usable time has run
                                        // out.
                                        this.notice_device_set(Color.Red, this.waring_device_connect_str[main_form.worldwide_index] + this.HW_suggest_use_time_len_single_can_not_use_str[main_form.worldwide_index] + this.HW_single_str[main_form.worldwide_index]);
                                        if (main_form.TS_enable)
                                        {
                                            this.listBox_device.Items.Add(this.textBox_barcode.Text + ",Fail,Time out");
                                            continue;
                                        }
                                        return;
                                    }
                                }
                                // Results 0 and 1 log a failure in TS mode, but there is no
                                // continue. The rest of the work sits in the final else, so
                                // control still reaches the end of the iteration.
                                if (result == 0)
                                {
                                    this.notice_device_set(Color.Red, this.waring_device_get_device_msg_str[main_form.worldwide_index]);
                                    if (!main_form.TS_enable)
                                    {
                                        return;
                                    }
                                    this.listBox_device.Items.Add(this.textBox_barcode.Text + ",Fail,Hardware check read error");
                                }
                                else if (result == 1)
                                {
                                    this.notice_device_set(Color.Red, this.waring_device_check_str[main_form.worldwide_index]);
                                    this.sound("错误:硬件校验失败");
                                    if (!main_form.TS_enable)
                                    {
                                        return;
                                    }
                                    this.listBox_device.Items.Add(this.textBox_barcode.Text + ",Fail,Hardware check error");
                                }
                                else
                                {
                                    // Low battery blocks configuration unless allow-config is
                                    // checked. When it is allowed, the run continues without
                                    // showing the green "device OK" notice.
                                    if (this.battery_low)
                                    {
                                        if (!this.checkBox_allow_config.Checked)
                                        {
                                            this.notice_device_set(Color.Red, this.waring_device_check_battery_low_str[main_form.worldwide_index]);
                                            this.sound("警告:电量低!");
                                            if (!main_form.TS_enable)
                                            {
                                                return;
                                            }
                                            this.listBox_device.Items.Add(this.textBox_barcode.Text + ",Fail,Low power");
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        this.notice_device_set(Color.Lime, this.ok_device_state_str[main_form.worldwide_index]);
                                    }
                                    // expand_id is 0 for the erase and the configuration write,
                                    // and 1 for the logo and message writes.
                                    byte expand_id = 0;
                                    this.notice_device_set(Color.Black, this.notice_device_flash_erasing_str[main_form.worldwide_index]);
                                    // Lets the form repaint the "erasing" notice before the
                                    // blocking write call.
                                    Application.DoEvents();
                                    // Command 16 with the 50-byte zero-filled buffer erases the
                                    // device flash. A result of 0 is treated as failure.
                                    result = this.write_data_to_device(16, format_array, 50, 0, expand_id);
                                    if (result == 0)
                                    {
                                        this.sound("注意:格式化失败!");
                                        if (!main_form.TS_enable)
                                        {
                                            return;
                                        }
                                        this.listBox_device.Items.Add(this.textBox_barcode.Text + ",Fail,Flash format error");
                                    }
                                    else
                                    {
                                        this.notice_device_set(Color.Black, this.notice_device_flash_erase_ok_str[main_form.worldwide_index]);
                                        // Format-only mode ends the work for this device after the
                                        // erase. Outside TS mode it returns right away.
                                        if (this.checkBox_format.Checked)
                                        {
                                            if (!main_form.TS_enable)
                                            {
                                                return;
                                            }
                                            this.listBox_device.Items.Add(this.textBox_barcode.Text + ",OK,Only format device");
                                        }
                                        else
                                        {
                                            // Settings are validated again after the erase. A
                                            // failure here returns even in TS mode, so the
                                            // remaining handles are not processed.
                                            result = this.main_config_message();
                                            if (result == 0)
                                            {
                                                if (main_form.TS_enable)
                                                {
                                                    this.listBox_device.Items.Add(this.textBox_barcode.Text + ",Fail,Config message Error");
                                                }
                                                this.sound("注意:配置信息错误!");
                                                return;
                                            }
                                            else
                                            {
                                                // Builds the CSV row in s_all.str: English device
                                                // name, hardware status, barcode, then temp_vol_tmp
                                                // followed by the validation result. temp_vol_tmp is
                                                // cleared so its value is not reused for the next
                                                // device.
                                                this.s_all.str += usb.TS_deviceEn[usb.TS_HidHandle_index] + "," + this.label_hardware_status.Text + ",";
                                                this.s_all.str += this.textBox_barcode.Text + "," + this.temp_vol_tmp + result.ToString() + ",";
                                                this.temp_vol_tmp = "";
                                                expand_id = 1;
                                                // The logo is written with command 18 only when the
                                                // box is checked and logo_len is nonzero. logo_len
                                                // is cast to ushort for the length.
                                                if (this.checkBox_setLogo.Checked && this.s_cusMsg.logo_len != 0)
                                                {
                                                    this.notice_device_set(Color.Black, this.a_lan_notice_logoWriting[main_form.worldwide_index]);
                                                    result = this.write_data_to_device(18, this.s_cusMsg.logo_byte, (ushort)this.s_cusMsg.logo_len, 0, expand_id);
                                                    if (result == 0)
                                                    {
                                                        this.msgbox_error_show(this.logo_write_fail_str[main_form.worldwide_index], this.waring_str[main_form.worldwide_index], this.sure_str[main_form.worldwide_index]);
                                                        this.sound("注意:商标写入失败!");
                                                        if (!main_form.TS_enable)
                                                        {
                                                            return;
                                                        }
                                                        this.listBox_device.Items.Add(this.textBox_barcode.Text + ",Fail,Logo write error");
                                                        continue;
                                                    }
                                                    else
                                                    {
                                                        // Logo text and length are added to the CSV row only
                                                        // after a successful write.
                                                        this.s_all.str += "Logo:" + this.textBox_setLogo.Text + ",Len:" + this.s_cusMsg.logo_len.ToString();
                                                    }
                                                }
                                                // The message is sent with command 6 only when the
                                                // message box has text. The byte count comes from
                                                // s_all.message_len, not from the text length.
                                                if (this.textBox_message.Text.Length != 0)
                                                {
                                                    expand_id = 1;
                                                    // Any length above 255 aborts the whole run, even in
                                                    // TS mode, because every device would get the same
                                                    // message.
                                                    if (this.s_all.message_len > 255)
                                                    {
                                                        if (main_form.TS_enable)
                                                        {
                                                            this.listBox_device.Items.Add(this.textBox_barcode.Text + ",Fail,Trip information too long");
                                                        }
                                                        this.msgbox_error_show(this.waring_device_msg_too_long_str[main_form.worldwide_index], this.waring_str[main_form.worldwide_index], this.sure_str[main_form.worldwide_index]);
                                                        this.sound("注意:用户信息过长!");
                                                        return;
                                                    }
                                                    result = this.write_data_to_device(6, this.Message_buf, this.s_all.message_len, 0, expand_id);
                                                    if (result == 0)
                                                    {
                                                        this.sound("注意:用户信息写入失败!");
                                                        if (!main_form.TS_enable)
                                                        {
                                                            return;
                                                        }
                                                        this.listBox_device.Items.Add(this.textBox_barcode.Text + ",Fail,Trip information write error");
                                                        continue;
                                                    }
                                                }
                                                // Must run immediately before the copy below so the
                                                // device receives the current time.
                                                this.config_utcx_time_update();
                                                byte[] config_buf = new byte[192];
                                                // Pins the fixed-size s_hid_config.buf and copies
                                                // 192 bytes into a managed array, since
                                                // write_data_to_device takes a byte[]. The buffer
                                                // must be at least 192 bytes long.
                                                fixed (byte* ptr = this.usb_class.s_hid_config.buf)
                                                {
                                                    for (int j = 0; j < 192; j++)
                                                    {
                                                        config_buf[j] = ptr[j];
                                                    }
                                                }
                                                // The 'F' marker goes only into the copy's first
                                                // byte, so s_hid_config.buf itself is unchanged for
                                                // the next device.
                                                if (this.checkBox_fac_f.Checked)
                                                {
                                                    config_buf[0] = (byte)'F';
                                                }
                                                expand_id = 0;
                                                // Command 1 writes the full 192-byte configuration.
                                                // Only this step's success counts the device as OK.
                                                result = this.write_data_to_device(1, config_buf, (ushort)config_buf.Length, 0, expand_id);
                                                if (result == 0)
                                                {
                                                    this.sound("警告:配置失败!");
                                                    if (!main_form.TS_enable)
                                                    {
                                                        return;
                                                    }
                                                    this.listBox_device.Items.Add(this.textBox_barcode.Text + ",Fail,Config write error");
                                                }
                                                else
                                                {
                                                    this.listBox_device.Items.Add(this.textBox_barcode.Text + ",OK");
                                                    ok_count++;
                                                    try
                                                    {
                                                        // If the CSV append fails, an error is shown, but
                                                        // the device stays counted as OK because it is
                                                        // already configured.
                                                        File.AppendAllText("record.csv", this.s_all.str + "\r\n", Encoding.Default);
                                                    }
                                                    catch
                                                    {
                                                        this.msgbox_error_show(this.waring_csv_error_str[main_form.worldwide_index], this.waring_str[main_form.worldwide_index], this.sure_str[main_form.worldwide_index]);
                                                    }
                                                    // The barcode is shown in the success notice only
                                                    // when both serial-number mode and scan-gun mode are
                                                    // on.
                                                    if (this.checkBox_serial_number.Checked && this.checkBox_scan_code_gun.Checked)
                                                    {
                                                        this.notice_device_set(Color.Lime, this.ok_device_config_str[main_form.worldwide_index] + " --- " + this.textBox_barcode.Text);
                                                    }
                                                    else
                                                    {
                                                        this.notice_device_set(Color.Lime, this.ok_device_config_str[main_form.worldwide_index]);
                                                    }
                                                    if (this.checkBox_serial_auto_add.Checked)
                                                    {
                                                        // Adds one to the seven digits after the
                                                        // two-character prefix and pads back to seven
                                                        // digits. For example, "XX0000123" becomes
                                                        // "XX0000124". Non-digit characters throw
                                                        // FormatException. 9999999 becomes "10000000", which
                                                        // makes the text one character longer.
                                                        int next_serial = Convert.ToInt32(this.textBox_barcode.Text.Substring(2, 7)) + 1;
                                                        this.textBox_barcode.Text = this.textBox_barcode.Text.Substring(0, 2) + next_serial.ToString("0000000");
                                                    }
                                                    this.sound("通过");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Totals are static and build up across runs. Every handle that did not reach
                    // a successful configuration write, zero handles included, adds to the failure
                    // count.
                    main_form.TS_ok_nums += ok_count;
                    main_form.TS_fail_nums += usb.TS_HidHandle_nums - ok_count;
                    if (main_form.TS_fail_nums == 0)
                    {
                        this.button_close.BackColor = Color.Green;
                    }
                    else
                    {
                        this.button_close.BackColor = Color.Red;
                    }
                    // The button caption shows the running total and the number of failures, for
                    // example "CLOSE (Total:5,Fail:1)".
                    this.button_close.Text = "CLOSE (Total:" + (main_form.TS_ok_nums + main_form.TS_fail_nums).ToString() + ",Fail:" + main_form.TS_fail_nums.ToString() + ")";
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Turns the time-zone text into a current local time by offsetting UtcNow, then stores
        /// that time in s_hid_config.s_time_set. Zones with half-hour or 45-minute offsets are
        /// listed explicitly in minutes, and all others are parsed as whole hours.
        /// </summary>
        public void config_utcx_time_update()
        {
            DateTime dateTime;
            switch (this.comboBox_time_zone.Text)
            {
                case "UTC":
                    {
                        dateTime = DateTime.UtcNow;
                        break;
                    }
                case "UTC-9:30":
                    {
                        // Minute offset for 9 hours 30 minutes: 9 × 60 + 30 = 570, made negative
                        // for the minus zone.
                        dateTime = DateTime.UtcNow.AddMinutes(-570);
                        break;
                    }
                case "UTC-3:30":
                    {
                        dateTime = DateTime.UtcNow.AddMinutes(-210);
                        break;
                    }
                case "UTC+3:30":
                    {
                        dateTime = DateTime.UtcNow.AddMinutes(210);
                        break;
                    }
                case "UTC+4:30":
                    {
                        dateTime = DateTime.UtcNow.AddMinutes(270);
                        break;
                    }
                case "UTC+5:30":
                    {
                        dateTime = DateTime.UtcNow.AddMinutes(330);
                        break;
                    }
                case "UTC+5:45":
                    {
                        dateTime = DateTime.UtcNow.AddMinutes(345);
                        break;
                    }
                case "UTC+6:30":
                    {
                        dateTime = DateTime.UtcNow.AddMinutes(390);
                        break;
                    }
                case "UTC+8:45":
                    {
                        dateTime = DateTime.UtcNow.AddMinutes(525);
                        break;
                    }
                case "UTC+9:30":
                    {
                        dateTime = DateTime.UtcNow.AddMinutes(570);
                        break;
                    }
                case "UTC+10:30":
                    {
                        dateTime = DateTime.UtcNow.AddMinutes(630);
                        break;
                    }
                case "UTC+12:45":
                    {
                        dateTime = DateTime.UtcNow.AddMinutes(765);
                        break;
                    }
                default:
                    {
                        // Expects "UTC" followed by a signed whole number of hours. For example,
                        // "UTC+8" gives Substring "+8", which becomes 8 and AddHours(8). Any other
                        // text throws FormatException. Plain "UTC" never gets here because it has
                        // its own case.
                        int hours = Convert.ToInt16(this.comboBox_time_zone.Text.Substring(3, this.comboBox_time_zone.Text.Length - 3));
                        dateTime = DateTime.UtcNow.AddHours(hours);
                        break;
                    }
            }
            // The year is stored as an offset from 2000 in one byte, so only years from 2000 to
            // 2255 fit without wrapping.
            this.usb_class.s_hid_config.s_time_set.year = (byte)(dateTime.Year - 2000);
            this.usb_class.s_hid_config.s_time_set.month = (byte)dateTime.Month;
            this.usb_class.s_hid_config.s_time_set.day = (byte)dateTime.Day;
            this.usb_class.s_hid_config.s_time_set.hour = (byte)dateTime.Hour;
            this.usb_class.s_hid_config.s_time_set.min = (byte)dateTime.Minute;
            this.usb_class.s_hid_config.s_time_set.sec = (byte)dateTime.Second;
        }

        /// <summary>
        /// Reads the device's 192-byte configuration back into usb_class.s_back_hid_config.buf. It
        /// sends command 2 and then reads four 65-byte reports. Each report provides the bytes from
        /// index 13 onward: 50 + 50 + 50 + 42 = 192. It returns 1 on success. On any failed step it
        /// shows an error and returns 0, and any earlier blocks already copied stay in the buffer.
        /// </summary>
        public unsafe int get_config()
        {
            byte[] send_buf = new byte[65];
            byte[] read_buf = new byte[65];
            uint num = 0;
            // The length argument 192 matches the total number of bytes gathered from the four
            // reads below.
            bool ok = this.usb_class.usb_write_cmd(2, 0, 0, 192, send_buf, ref num);
            int result;
            if (!ok)
            {
                this.msgbox_error_show(this.waring_device_error_read_config_data_str[main_form.worldwide_index], this.error_str[main_form.worldwide_index], this.sure_str[main_form.worldwide_index]);
                result = 0;
            }
            else
            {
                ok = this.usb_class.usb_read_data(read_buf, 65, ref num, 2000);
                if (!ok)
                {
                    this.msgbox_error_show(this.waring_device_error_read_config_data_str[main_form.worldwide_index], this.error_str[main_form.worldwide_index], this.sure_str[main_form.worldwide_index]);
                    result = 0;
                }
                else
                {
                    fixed (byte* ptr = this.usb_class.s_back_hid_config.buf)
                    {
                        for (int i = 0; i < 50; i++)
                        {
                            // The first report fills buffer bytes 0 to 49 from report bytes 13 to
                            // 62. Bytes 0 to 12 of each report are not copied.
                            ptr[i] = read_buf[i + 13];
                        }
                    }
                    ok = this.usb_class.usb_read_data(read_buf, 65, ref num, 2000);
                    if (!ok)
                    {
                        this.msgbox_error_show(this.waring_device_error_read_config_data_str[main_form.worldwide_index], this.error_str[main_form.worldwide_index], this.sure_str[main_form.worldwide_index]);
                        result = 0;
                    }
                    else
                    {
                        fixed (byte* ptr = this.usb_class.s_back_hid_config.buf)
                        {
                            for (int i = 0; i < 50; i++)
                            {
                                // The second report fills buffer bytes 50 to 99.
                                ptr[i + 50] = read_buf[i + 13];
                            }
                        }
                        ok = this.usb_class.usb_read_data(read_buf, 65, ref num, 2000);
                        if (!ok)
                        {
                            this.msgbox_error_show(this.waring_device_error_read_config_data_str[main_form.worldwide_index], this.error_str[main_form.worldwide_index], this.sure_str[main_form.worldwide_index]);
                            result = 0;
                        }
                        else
                        {
                            fixed (byte* ptr = this.usb_class.s_back_hid_config.buf)
                            {
                                for (int i = 0; i < 50; i++)
                                {
                                    // The third report fills buffer bytes 100 to 149.
                                    ptr[i + 50 + 50] = read_buf[i + 13];
                                }
                            }
                            ok = this.usb_class.usb_read_data(read_buf, 65, ref num, 2000);
                            if (!ok)
                            {
                                this.msgbox_error_show(this.waring_device_error_read_config_data_str[main_form.worldwide_index], this.error_str[main_form.worldwide_index], this.sure_str[main_form.worldwide_index]);
                                result = 0;
                            }
                            else
                            {
                                fixed (byte* ptr = this.usb_class.s_back_hid_config.buf)
                                {
                                    for (int i = 0; i < 42; i++)
                                    {
                                        // The last report provides only 42 bytes, filling 150 to
                                        // 191 and completing the 192-byte block.
                                        ptr[i + 50 + 50 + 50] = read_buf[i + 13];
                                    }
                                }
                                result = 1;
                            }
                        }
                    }
                }
            }
            return result;
        }
    }
}
