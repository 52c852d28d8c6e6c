/*
 * Reads the connected logger's status over USB and turns it into form state. hardware_check asks
 * write_data_to_device for a reply and reads the fields in usb_class.s_hid_read. From them it sets
 * the device names, the probe temperature ranges, the alarm and start-mode choices, the battery
 * icons, a compact status code in label_hardware_status, the expiry countdown in the window title
 * and whether button_write is enabled. When checkBox_serial_number is checked, the same pass also
 * runs as a production test: it paints each item's label red and clears HW_device_check_ok on
 * failure. WndProc handles device plug and unplug messages by calling usb_class.usb_connect and
 * enabling timer_hardware.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace datalogger
{
    public partial class main_form : Form
    {

        /// <summary>
        /// Returns 0 when the device gives no usable reply, or when in serial-number mode its
        /// firmware version differs from textBox_mcu_software. Otherwise it returns 1 if any of the
        /// crystal, flash, temperature or humidity flags is set, else 2. It reads and writes many
        /// WinForms controls, so it must run on the form's thread. The unsafe context is needed for
        /// the fixed pointers that copy serial bytes and decode the temperature.
        /// </summary>
        public unsafe int hardware_check()
        {
            // First holds the result of write_data_to_device, where 0 means failure, and is later
            // reused as the return code.
            int i = 0;
            // Keeps the first serial-number byte for the humidity-probe test further down; it
            // stays 0 in serial-number mode.
            byte serial_buf = 0;
            // The 65-byte buffer is passed to write_data_to_device; this method does not read it
            // back, since every field checked below comes from usb_class.s_hid_read.
            byte[] read_cfgreg = new byte[65];
            // Set to 1 once a reply is accepted; together with i it decides whether the rest of
            // the method runs.
            ushort read_ok = 0;

            /* 0615 */
            temp_vol_tmp = "";


            /* 序列号检测 */
            if (checkBox_serial_number.Checked) {
                /* 读取设备序列号 */
                i = write_data_to_device(16, read_cfgreg, 50, 0x00, 19);
                // In serial-number mode a single attempt is made and marked accepted; the later
                // check on i still rejects a call that returned 0.
                read_ok = 1;
            }

            else { /* 非序列号检测 */                
                // Up to three attempts with a one-second pause after each unaccepted one, so the
                // calling thread can block for about three seconds when the device never answers
                // properly.
                for (int retry = 0; retry < 3; retry++) {
                    i = write_data_to_device(16, read_cfgreg, 50, 0x00, 19);
                    if (i != 0) {
                        // A reply only counts when the first serial-number byte is non-zero, so an
                        // answer with an empty serial number is retried.
                        if (usb_class.s_hid_read.serial_number[0] != 0x00) {
                            read_ok = 1;
                            break;
                        }
                    }
                    Thread.Sleep(1000);
                }
            }

            
            // Stops with 0 before any control or device field is touched, apart from temp_vol_tmp
            // having been cleared above.
            if (i == 0 || read_ok == 0) {
                return 0;
            }

            // Starts as passed. Only the serial-number-mode checks below (crystal, flash,
            // temperature, humidity and voltage) can clear it, and in that mode it decides
            // button_write at the end.
            HW_device_check_ok = 1;


            // Pins the serial-number array so the raw pointer stays valid while the bytes are
            // read.
            fixed (byte* sp = &usb_class.s_hid_read.serial_number[0]) {
                /* 序列号检测 */
                if (!checkBox_serial_number.Checked) {
                    // The first byte is kept for the humidity-probe test later on.
                    serial_buf = *(sp);
                    textBox_barcode.Text = "";
                    for (int i1 = 0; i1 < 9; i1++) {
                        // Each of the first nine serial bytes is cast straight to a char and
                        // appended, so the array must hold at least nine bytes.
                        textBox_barcode.Text = textBox_barcode.Text + (char)sp[i1];
                    }

                    // Copies the nine barcode characters back into s_hid_config.device_id,
                    // truncating each char to a byte. The box was just filled from the serial
                    // number, so device_id receives those same nine bytes. device_id must also
                    // hold at least nine.
                    fixed (byte* DeviceIdp = &usb_class.s_hid_config.device_id[0]) {
                        for (int i1 = 0; i1 < 9; i1++) {
                            /* 如果有传入新条形码则重新赋值条形码 */
                            DeviceIdp[i1] = (byte)textBox_barcode.Text[i1];

                        }
                    }
                }

            }


            /* 上下定制项 */
            if (usb_class.s_hid_read.isTiny == 1) {
                // Only when isTiny is 1 are the USB no-stop option and the password fields shown
                // and enabled.
                label_usbNoStop.Visible = true;
                checkBox_usbNoStop.Visible = true;
                textBox_password.Enabled = true;
                label_password.Enabled = true;

                /* 1.3.4 报表语言支持标志 */
                if (usb_class.s_hid_read.mcu_soft_version >= 134) {
                    // The previous choice is saved first because Items.Clear drops the selection.
                    int backup_reportLan = comboBox_reportLan.SelectedIndex;

                    comboBox_reportLan.Enabled = true;
                    comboBox_reportLan.Items.Clear();
                    comboBox_reportLan.Items.Add(lan_en_jm[worldwide_index]);
                    comboBox_reportLan.Items.Add(lan_fr_jm[worldwide_index]);

                    // The rebuilt list has two entries, so an index above 1 falls back to 0; 0, 1
                    // and -1 (no selection) are restored as they were.
                    if (backup_reportLan > 1) {
                        comboBox_reportLan.SelectedIndex = 0;
                    }
                    else {
                        comboBox_reportLan.SelectedIndex = backup_reportLan;
                    }

                }
                else {
                    // Firmware below 134 gets a locked box at index 0, using whatever items it
                    // already holds.
                    comboBox_reportLan.Enabled = false;
                    comboBox_reportLan.SelectedIndex = 0;
                }
            }
            else {

                // Other devices get the language box locked at index 0 and the tiny-only controls
                // hidden. The no-stop flag and the password are also cleared, so values entered
                // for a previous device do not carry over.
                comboBox_reportLan.Enabled = false;
                comboBox_reportLan.SelectedIndex = 0;

                label_usbNoStop.Visible = false;
                checkBox_usbNoStop.Visible = false;
                label_AllData.Visible = false;
                button_allreport.Visible = false;
                label_partData.Visible = false;
                button_orireport.Visible = false;
                checkBox_usbNoStop.Checked = false;
                textBox_password.Text = "";
                textBox_password.Enabled = false;
                label_password.Enabled = false;
            }


            /* 不同类型温探进行区分 */
            if (usb_class.s_hid_read.rtd_type == 50) {

                // Picks the English and Chinese display names for the current handle from its
                // single-use flag; these strings later go into the window title.
                if (usb.TS_deviceSingleUse[usb.TS_HidHandle_index] == 0) {
                    usb.TS_deviceEn[usb.TS_HidHandle_index] = "Temp(Multi-use External,VS50)";
                    usb.TS_deviceCn[usb.TS_HidHandle_index] = "温度(多次性使用,外置探头,VS50)";
                }
                else {
                    usb.TS_deviceEn[usb.TS_HidHandle_index] = "Temp(Single-use External,VS50)";
                    usb.TS_deviceCn[usb.TS_HidHandle_index] = "温度(单次性使用,外置探头,VS50)";
                }
                // Each probe type fixes a °C range and the matching °F range, F = C × 9/5 + 32, so
                // 80 °C gives 176 °F and −50 °C gives −58 °F. Any other rtd_type leaves the names
                // and the HW_*_level fields as they were.
                HW_device_type_sub = "VS50";

                HW_max_temp_level_C = 80;
                HW_min_temp_level_C = -50;

                HW_max_temp_level_F = 176;
                HW_min_temp_level_F = -58;
            }
            else if (usb_class.s_hid_read.rtd_type == 100) {

                if (usb.TS_deviceSingleUse[usb.TS_HidHandle_index] == 0) {
                    usb.TS_deviceEn[usb.TS_HidHandle_index] = "Temp(Multi-use External,VS100)";
                    usb.TS_deviceCn[usb.TS_HidHandle_index] = "温度(多次性使用,外置探头,VS100)";
                }
                else {
                    usb.TS_deviceEn[usb.TS_HidHandle_index] = "Temp(Single-use External,VS100)";
                    usb.TS_deviceCn[usb.TS_HidHandle_index] = "温度(单次性使用,外置探头,VS100)";
                }

                HW_device_type_sub = "VS100";

                HW_max_temp_level_C = 80;
                HW_min_temp_level_C = -100;

                HW_max_temp_level_F = 176;
                // −100 °C converts to −148 °F.
                HW_min_temp_level_F = -148;
            }
            else if (usb_class.s_hid_read.rtd_type == 200) {

                if (usb.TS_deviceSingleUse[usb.TS_HidHandle_index] == 0) {
                    usb.TS_deviceEn[usb.TS_HidHandle_index] = "Temp(Multi-use External,VS200)";
                    usb.TS_deviceCn[usb.TS_HidHandle_index] = "温度(多次性使用,外置探头,VS200)";
                }
                else {
                    usb.TS_deviceEn[usb.TS_HidHandle_index] = "Temp(Single-use External,VS200)";
                    usb.TS_deviceCn[usb.TS_HidHandle_index] = "温度(单次性使用,外置探头,VS200)";
                }

                HW_device_type_sub = "VS200";

                HW_max_temp_level_C = 80;
                HW_min_temp_level_C = -200;

                HW_max_temp_level_F = 176;
                // −200 °C converts to −328 °F.
                HW_min_temp_level_F = -328;
            }

            /* 更新到配置界面,启动模式/报警阈值点选框 */
            {

                double Start_Low = Convert.ToDouble(comboBox_start_mode_temp_l.Text);
                double Start_high = Convert.ToDouble(comboBox_start_mode_temp_h.Text);

                comboBox_start_mode_temp_l.Items.Clear();
                comboBox_start_mode_temp_h.Items.Clear();

                // The unit radio button picks the range, and each list holds every whole degree
                // from min to max. For example, VS50 in °C gets 131 entries, from −50 to 80.
                if (radioButton_c.Checked) {
                    /* 更新启动模式温度点可选项 */
                    for (int i1 = HW_min_temp_level_C; i1 <= HW_max_temp_level_C; i1++) {
                        comboBox_start_mode_temp_l.Items.Add(i1.ToString());
                        comboBox_start_mode_temp_h.Items.Add(i1.ToString());
                    }

                    // A captured start-mode value is written back only if it lies inside the new
                    // range.
                    if (Start_Low >= HW_min_temp_level_C && Start_Low <= HW_max_temp_level_C) {
                        comboBox_start_mode_temp_l.Text = Start_Low.ToString();
                    }
                    if (Start_high >= HW_min_temp_level_C && Start_high <= HW_max_temp_level_C) {
                        comboBox_start_mode_temp_h.Text = Start_high.ToString();
                    }
                }
                else {
                    for (int i1 = HW_min_temp_level_F; i1 <= HW_max_temp_level_F; i1++) {
                        comboBox_start_mode_temp_l.Items.Add(i1.ToString());
                        comboBox_start_mode_temp_h.Items.Add(i1.ToString());
                    }

                    if (Start_Low >= HW_min_temp_level_F && Start_Low <= HW_max_temp_level_F) {
                        comboBox_start_mode_temp_l.Text = Start_Low.ToString();
                    }
                    if (Start_high >= HW_min_temp_level_F && Start_high <= HW_max_temp_level_F) {
                        comboBox_start_mode_temp_h.Text = Start_high.ToString();
                    }
                }


                /* 更新报警阈值点可选 */
                Start_Low = Convert.ToDouble(comboBox_alarm_temp1.Text);
                Start_high = Convert.ToDouble(comboBox_alarm_high.Text);

                comboBox_alarm_temp1.Items.Clear();
                comboBox_alarm_high.Items.Clear();

                if (radioButton_c.Checked) {
                    /* 更新报警阈值温度点可选项 */
                    for (int i1 = HW_min_temp_level_C; i1 <= HW_max_temp_level_C; i1++) {
                        comboBox_alarm_temp1.Items.Add(i1.ToString());
                        comboBox_alarm_high.Items.Add(i1.ToString());
                    }

                    // Unlike the start-mode values, the alarm values are written back even when
                    // they fall outside the new range.
                    comboBox_alarm_temp1.Text = Start_Low.ToString();
                    comboBox_alarm_high.Text = Start_high.ToString();
                }
                else {
                    for (int i1 = HW_min_temp_level_F; i1 <= HW_max_temp_level_F; i1++) {
                        comboBox_alarm_temp1.Items.Add(i1.ToString());
                        comboBox_alarm_high.Items.Add(i1.ToString());
                    }

                    comboBox_alarm_temp1.Text = Start_Low.ToString();
                    comboBox_alarm_high.Text = Start_high.ToString();
                }



                // Each check appends a short code to label_hardware_status. The crystal's C0 or C1
                // is assigned rather than appended, which resets the text left by an earlier run.
                if (usb_class.s_hid_read.crystal == 1) {
                    crystal_error_status = true;
                    label_hardware_status.Text = "C1";

                    if (checkBox_serial_number.Checked) {
                            /* 实时时钟 */
                            label_device_crystal.Text = "异常";
                            label_device_crystal.BackColor = Color.FromArgb(255, 0x03, 0x20);
                            // A crystal fault fails the production test; in normal mode it only
                            // sets crystal_error_status.
                            HW_device_check_ok = 0;
                    }
                }
                else {

                    crystal_error_status = false;
                    label_hardware_status.Text = "C0";

                    if (checkBox_serial_number.Checked) {
                            /* 实时时钟 */
                            label_device_crystal.Text = "正常";
                            label_device_crystal.BackColor = System.Drawing.Color.White;
                    }

                }

                // A light-sensor fault is shown and coded L1. Unlike crystal and flash, it never
                // clears HW_device_check_ok, and it does not affect the final status colour.
                if (usb_class.s_hid_read.light_state == 1) {
                    light_error_status = true;
                    label_hardware_status.Text += "L1";

                    if (checkBox_serial_number.Checked) {
                            /* 光敏传感器 */
                            label_device_light.Text = usb_class.s_hid_read.light_data.ToString();
                            label_device_light.BackColor = Color.FromArgb(255, 0x03, 0x20);
                    }
                }
                else {
                    light_error_status = false;
                    label_hardware_status.Text += "L0";
                    if (checkBox_serial_number.Checked) {
                        /* 光敏传感器 */
                        label_device_light.Text = usb_class.s_hid_read.light_data.ToString();
                        label_device_light.BackColor = Color.White;
                    }
                }

                // The device clock is shown with the century prefix "20" and zero-padded two-digit
                // fields.
                if (checkBox_serial_number.Checked) {
                    /* 实时时钟 */
                    label_device_time.Text = "20" + usb_class.s_hid_read.s_rtc.year.ToString("00") + "-" + usb_class.s_hid_read.s_rtc.month.ToString("00") +
                                                    "-" + usb_class.s_hid_read.s_rtc.day.ToString("00") + " " + usb_class.s_hid_read.s_rtc.hour.ToString("00") +
                                                    ":" + usb_class.s_hid_read.s_rtc.min.ToString("00") + ":" + usb_class.s_hid_read.s_rtc.sec.ToString("00");

                    /* 检查时间 */
                    if (usb_class.s_hid_read.s_rtc.year > 99
                        || usb_class.s_hid_read.s_rtc.month > 12
                        || usb_class.s_hid_read.s_rtc.day > 31
                        || usb_class.s_hid_read.s_rtc.hour > 23
                        || usb_class.s_hid_read.s_rtc.min > 59
                        || usb_class.s_hid_read.s_rtc.sec > 59) {
                        // Only upper limits are compared, and a bad clock colours the label
                        // without failing the test.
                        label_device_time.BackColor = Color.FromArgb(255, 0x03, 0x20);
                    }
                    else {
                        label_device_time.BackColor = System.Drawing.Color.White;
                    }
                }

                // Flash is handled like the crystal: F1 sets flash_error_status and, in
                // serial-number mode, fails the test.
                if (usb_class.s_hid_read.flash == 1) {
                    flash_error_status = true;
                    label_hardware_status.Text += "F1";

                    if (checkBox_serial_number.Checked) {
                            /* flash */
                            label_device_flash.Text = "异常";
                            label_device_flash.BackColor = Color.FromArgb(255, 0x03, 0x20);
                            HW_device_check_ok = 0;
                    }
                }
                else {
                    flash_error_status = false;
                    label_hardware_status.Text += "F0";


                    if (checkBox_serial_number.Checked) {
                            /* flash */
                            label_device_flash.Text = "正常";
                            label_device_flash.BackColor = System.Drawing.Color.White;
                    }
                }


                int temp_tmp;
                // The raw temperature is sign-and-magnitude in tenths of a degree: bit 15 is the
                // sign and the low 15 bits are the size. For example, 0x80FA gives −250, shown as
                // −25.0 ℃, while 0x00FA gives 25.0 ℃.
                fixed (int* tmpp = &usb_class.s_hid_read.temp)
                {
                    /* 温度 */
                    if (((*tmpp) & 0x8000) != 0)
                    {
                        temp_tmp = -((*tmpp) & 0x7fff);
                    }
                    else
                    {
                        temp_tmp = *tmpp;
                    }

                    /* 0803 温度显示 */
                    label_temp_now.Text = (temp_tmp / 10.0f).ToString("00.0") + " ℃";



                    if (checkBox_serial_number.Checked)
                    {
                        // The production limits typed in °C are scaled by 10 and truncated to
                        // match the raw value. The bounds are exclusive, so a reading exactly at a
                        // limit fails. For example, limits 20 and 30 become 200 and 300, and a
                        // reading of 215 passes.
                        label_device_temp.Text = (temp_tmp / 10.0f).ToString("00.0") + " ℃";
                        int low = (int)(Convert.ToDouble(textBox_device_temp_low.Text) * 10);
                        int high = (int)(Convert.ToDouble(textBox_device_temp_high.Text) * 10);

                        if (temp_tmp > low && temp_tmp < high)
                        {
                            label_device_temp.BackColor = System.Drawing.Color.White;
                        }
                        else
                        {
                            label_device_temp.BackColor = Color.FromArgb(255, 0x03, 0x20);
                            HW_device_check_ok = 0;
                        }
                    }

                    // The temperature status depends on the probe type. VS50 fails outside
                    // HW_low/high_temp_config_line or on a non-zero rtd_error_code. VS100 and
                    // VS200 fail only on rtd_error_code. All other devices are judged only by the
                    // config lines.
                    if (usb_class.s_hid_read.rtd_type == 50 || usb_class.s_hid_read.rtd_type == 100 || usb_class.s_hid_read.rtd_type == 200)
                    {
                        if (usb_class.s_hid_read.rtd_type == 50)
                        {
                            if (temp_tmp > HW_high_temp_config_line
                                || temp_tmp < HW_low_temp_config_line)
                            {
                                temp_error_status = true;
                                // The code appends the raw field, not the decoded value, so −25.0
                                // ℃ appears as T133018.
                                label_hardware_status.Text += "T1" + usb_class.s_hid_read.temp.ToString();
                            }
                            else {
                                if (usb_class.s_hid_read.rtd_error_code != 0) {
                                    temp_error_status = true;
                                    label_hardware_status.Text += "T1RTD" + usb_class.s_hid_read.temp.ToString();
                                }
                                else {
                                    temp_error_status = false;
                                    label_hardware_status.Text += "T0" + usb_class.s_hid_read.temp.ToString();
                                }
                            }
                        }
                        else {
                            if (usb_class.s_hid_read.rtd_error_code == 0) {
                                temp_error_status = false;
                                label_hardware_status.Text += "T0" + usb_class.s_hid_read.temp.ToString();
                            }
                            else {
                                temp_error_status = true;
                                // For VS100 and VS200 a failure appends rtd_error_code instead of
                                // the temperature.
                                label_hardware_status.Text += "T1" + usb_class.s_hid_read.rtd_error_code.ToString();
                            }
                        }
                    }
                    else {
                        if (temp_tmp > HW_high_temp_config_line
                            || temp_tmp < HW_low_temp_config_line)
                        {
                            temp_error_status = true;
                            label_hardware_status.Text += "T1" + usb_class.s_hid_read.temp.ToString();
                        }
                        else
                        {
                            temp_error_status = false;
                            label_hardware_status.Text += "T0" + usb_class.s_hid_read.temp.ToString();
                        }
                    }
                }


                /* 1.3.7 VS20B多湿度探头判断逻辑 */
                if (checkBox_serial_number.Checked)
                {
                    // In serial-number mode, humidity never sets hum_error_status; its range is
                    // checked against the production limits in the self-test block below.
                    if (HW_hum_enable == 1) {
                        hum_error_status = false;
                        label_hardware_status.Text += "H0" + usb_class.s_hid_read.hum.ToString();
                    }
                    else {
                        hum_error_status = false;
                    }
                }
                else if ((serial_buf == 0x48) 
                    && (usb.TS_deviceDeviceType[usb.TS_HidHandle_index] == HW_Temp_Hum_Serial_Head) ) {
                    // Outside serial-number mode, humidity is judged only when the first serial
                    // byte is 0x48 and the handle's device type equals HW_Temp_Hum_Serial_Head. A
                    // value from 0 to HW_high_hum_config_line inclusive passes.
                    hum_error_status = false;
                    /* 湿度 */
                    if (usb_class.s_hid_read.hum > HW_high_hum_config_line
                        || usb_class.s_hid_read.hum < 0)
                    {
                        hum_error_status = true;
                        label_hardware_status.Text += "H1" + usb_class.s_hid_read.hum.ToString();
                    }
                    else {
                        hum_error_status = false;
                        label_hardware_status.Text += "H0" + usb_class.s_hid_read.hum.ToString();
                    }
                }
                else {
                    // Any other device adds no humidity code at all.
                    hum_error_status = false;
                }


                /* 设备自检 */
                if (checkBox_serial_number.Checked)
                {
                    // Humidity is in tenths of a percent, so 455 shows as 45.5 %. It is checked
                    // against the scaled, exclusive production limits in the same way as the
                    // temperature.
                    if (HW_hum_enable == 1)
                    {
                        /* 湿度 */
                        label_device_hum.Text = (usb_class.s_hid_read.hum / 10.0f).ToString("00.0") + " %";
                        int low = (int)(Convert.ToDouble(textBox_device_hum_low.Text) * 10);
                        int high = (int)(Convert.ToDouble(textBox_device_hum_high.Text) * 10);

                        if (usb_class.s_hid_read.hum > low && usb_class.s_hid_read.hum < high)
                        {
                            label_device_hum.BackColor = System.Drawing.Color.White;
                        }
                        else
                        {
                            label_device_hum.BackColor = Color.FromArgb(255, 0x03, 0x20);
                            HW_device_check_ok = 0;
                        }
                    }
                    else {
                        // Devices without humidity show NULL and pass this item.
                        label_device_hum.Text = "NULL";
                        label_device_hum.BackColor = System.Drawing.Color.White;
                    }
                }


                /* 电池电压 */
                battery_vol = usb_class.s_hid_read.vol;

                /* 0602 记录电压温度数据 */
                temp_vol_tmp = Convert.ToString(usb_class.s_hid_read.vol / 100.0) + "," + Convert.ToString(temp_tmp / 10.0) + 
                                                "," + textBox_device_temp_low.Text + "," + textBox_device_temp_high.Text + ",";


                // Voltage is in hundredths of a volt, so 325 shows as 3.25 V and the limits are
                // scaled by 100. The extra low < high test fails the item when the limits are
                // entered the wrong way round. The temp_vol_tmp line just above would then read,
                // for example, "3.25,21.5," followed by the two temperature-limit texts, each
                // followed by a comma.
                if (checkBox_serial_number.Checked)
                {
                    label_device_voltage.Text = (battery_vol / 100.0f).ToString("0.00") + " V";

                    int low = (int)(Convert.ToDouble(textBox_device_voltage_low.Text) * 100);
                    int high = (int)(Convert.ToDouble(textBox_device_voltage_high.Text) * 100);

                    if (battery_vol > low && battery_vol < high && low < high)
                    {
                        label_device_voltage.BackColor = System.Drawing.Color.White;
                    }
                    else
                    {
                        label_device_voltage.BackColor = Color.FromArgb(255, 0x03, 0x20);
                        HW_device_check_ok = 0;
                    }
                }
                
                // Per-battery thresholds in hundredths of a volt: vol_low decides the V1 code and
                // battery_low, while vol_warn and vol_high pick the battery icon.
                UInt16 vol_low;/* 电池低电压下限 */
                UInt16 vol_warn;/* 电池警告低电压下限 */
                UInt16 vol_high;/* 电池高电压下限 */
                UInt16 vol_invalid;/* 电池失效电压下限 */

                // The battery type is matched by exact string, so any unlisted value, including
                // null, uses the single ER14250H values.
                if (usb.TS_deviceBatType[usb.TS_HidHandle_index] == "ER14250H")
                {
                    vol_low = 320;
                    vol_warn = 330;
                    vol_high = 320;
                    vol_invalid = 300;
                }
                else if (usb.TS_deviceBatType[usb.TS_HidHandle_index] == "CR2032")
                {
                    vol_low = 280;
                    vol_warn = 280;
                    vol_high = 270;
                    vol_invalid = 230;
                }
                else if (usb.TS_deviceBatType[usb.TS_HidHandle_index] == "LR03")
                {
                    vol_low = 120;
                    vol_warn = 145;
                    vol_high = 135;
                    vol_invalid = 120;
                }
                else if (usb.TS_deviceBatType[usb.TS_HidHandle_index] == "2*ER14250H")
                {
                    vol_low = 640;
                    vol_warn = 660;
                    vol_high = 640;
                    vol_invalid = 600;
                }
                else
                {
                    /* 默认类型 --- ER14250/ER34615-一节锂亚硫酰氯电池 */
                    vol_low = 320;
                    vol_warn = 330;
                    vol_high = 320;
                    vol_invalid = 300;
                }

                // A reading strictly below vol_low sets the low-battery code. For example, for
                // CR2032 a reading of 279 gives V1279 and 280 gives V0280.
                if (usb_class.s_hid_read.vol < vol_low)
                {
                    vol_error_status = true;
                    battery_low = true;
                    label_hardware_status.Text += "V1" + usb_class.s_hid_read.vol.ToString();
                }
                else
                {
                    vol_error_status = false;
                    battery_low = false;
                    label_hardware_status.Text += "V0" + usb_class.s_hid_read.vol.ToString();
                }

                // Above vol_warn shows the full icon, above vol_high the middle one, and anything
                // else the empty one. Both remaining branches show the same icon, so vol_invalid
                // does not change the display. For example, ER14250H at 325 shows middle and at
                // 335 shows full.
                if (usb_class.s_hid_read.vol > vol_warn)
                {
                    pictureBox_full_power.Visible = true;
                    pictureBox_middle_power.Visible = false;
                    pictureBox_no_power.Visible = false;
                }
                else if (usb_class.s_hid_read.vol > vol_high)
                {
                    pictureBox_full_power.Visible = false;
                    pictureBox_middle_power.Visible = true;
                    pictureBox_no_power.Visible = false;
                }
                else if (usb_class.s_hid_read.vol > vol_invalid)
                {
                    pictureBox_full_power.Visible = false;
                    pictureBox_middle_power.Visible = false;
                    pictureBox_no_power.Visible = true;
                }
                else
                {
                    pictureBox_full_power.Visible = false;
                    pictureBox_middle_power.Visible = false;
                    pictureBox_no_power.Visible = true;
                }

                /* 0731 记录硬件版本 */
                if (usb_class.s_hid_read.version != 2) {
                    // Only a reported version of exactly 2 is stored as 0x02; every other value
                    // becomes 0.
                    HW_version = 0x00;
                }
                else {
                    HW_version = 0x02;
                }
                // worldwide_index 0 is the Chinese interface, as the title code below shows. Only
                // in that case, and with hardware version 2, is IME input turned on for the
                // message box.
                if ((worldwide_index == 0) && (HW_version == 0x02))
                {
                    /* 中文界面且硬件版本为2.0时开启备注输入法 */
                    textBox_message.ImeMode = ImeMode.On;                    
                    
                }
                else
                {
                    /* 关闭输入法 */
                    textBox_message.ImeMode = ImeMode.Disable;                 
                }

                /* 0602 强制获取最新固件,配合配置工具,防止漏配置 */
                {
                    // In serial-number mode the firmware version must equal the number in
                    // textBox_mcu_software. A mismatch shows a message and returns 0, which leaves
                    // the title and button_write as earlier calls set them. Convert.ToByte throws
                    // for text outside 0 to 255.
                    byte head_ver_buf = usb_class.s_hid_read.mcu_soft_version;
                    if (checkBox_serial_number.Checked && (head_ver_buf != System.Convert.ToByte(textBox_mcu_software.Text))) {
                        MessageBox.Show("软件版本错误,请联系软件提供者.");
                        return 0;
                    }
                }

                /* 错误码 */
                label_hardware_status.Text += "E" + usb_class.s_hid_read.error.ToString();
                /* 生产日期附加 + 电池类型附加 */
                label_hardware_status.Text += "FD" + usb_class.s_hid_read.factory_year.ToString() + "#" + usb_class.s_hid_read.factory_month.ToString() + "#" + usb_class.s_hid_read.factory_day.ToString() 
                                              + "BM"+ usb_class.s_hid_read.battery_model.ToString();
                /* PDF生成情况 */
                label_hardware_status.Text += "PF" + usb_class.s_hid_read.pdf_is_ok.ToString();
                /* 设备标记 */
                label_hardware_status.Text += usb.TS_deviceDeviceType[usb.TS_HidHandle_index] + usb.TS_deviceSingleUse[usb.TS_HidHandle_index].ToString();
                /* 硬件版本号 */
                label_hardware_status.Text += "VER" + usb_class.s_hid_read.version.ToString();

                /* 解析单次性使用设备的过期日期 */
                /* 0711 计算出厂后剩余可使用的天数 */
                if (HW_device_fac_date_enable)
                {


                    // Remaining days are HW_validity_period minus the whole days since the
                    // device's factory date. Both times are cut to whole minutes before the
                    // difference is divided by 86400. For example, 40 days after the factory date
                    // with a period of 365 leaves 325, and any age at or past the period gives 0.
                    try
                    {

                        // The year (18 to 99) and upper bounds on month and day are tested first.
                        // A date that ParseExact still rejects, such as month 0 or a 31st in a
                        // short month, lands in the empty catch and leaves HW_can_used_time_len at
                        // its previous value.
                        if (usb_class.s_hid_read.factory_year >= 18 
                            && usb_class.s_hid_read.factory_year < 100
                            && usb_class.s_hid_read.factory_month <= 12
                            && usb_class.s_hid_read.factory_day <= 31)
                        {
                            /* 控制标签: 显示UTC时间 */
                            label_utcx.Text = System.DateTime.UtcNow.ToString();

                            /* 使用批次时间 */
                            String temp_data = "20" + usb_class.s_hid_read.factory_year.ToString("00") + usb_class.s_hid_read.factory_month.ToString("00") + usb_class.s_hid_read.factory_day.ToString("00");
                            String DateFormt = "yyyyMMdd";
                            DateTime StartTime = DateTime.ParseExact(temp_data, DateFormt, System.Globalization.CultureInfo.InvariantCulture);
                            // When the factory date is still ahead of the current UTC time, the
                            // days until that date are added to the full period.
                            if (System.DateTime.UtcNow.Ticks <= StartTime.Ticks) {
                                HW_can_used_time_len = (UInt32)(((Int64)HW_validity_period) + ((Int64)(StartTime.Ticks / 10000000 / 60 * 60) - System.DateTime.UtcNow.Ticks / 10000000 / 60 * 60) / 86400);
                            }
                            else {
                                HW_can_used_time_len = (UInt32)(System.DateTime.UtcNow.Ticks / 10000000 / 60 * 60 - StartTime.Ticks / 10000000 / 60 * 60) / 86400;

                                if (HW_validity_period > HW_can_used_time_len)
                                {
                                    HW_can_used_time_len = (UInt32)(HW_validity_period - HW_can_used_time_len);
                                }
                                else
                                {
                                    HW_can_used_time_len = 0;
                                }
                            }
                        }
                        else
                        {
                            // Factory-date fields outside the tested ranges count as expired.
                            HW_can_used_time_len = 0;
                        }
                    }
                    catch (Exception ex) { }

                    // The title shows the device name and remaining days in English when
                    // worldwide_index is 1, otherwise in Chinese.
                    if (worldwide_index == 1)
                    {
                        this.Text = version_str + " " + usb.TS_deviceEn[usb.TS_HidHandle_index] + "-( " + HW_can_used_time_len.ToString() + HW_single_can_usb_days[worldwide_index] + " )";
                    }
                    else
                    {
                        this.Text = version_str + " " + usb.TS_deviceCn[usb.TS_HidHandle_index] + "-( " + HW_can_used_time_len.ToString() + HW_single_can_usb_days[worldwide_index] + " )";
                    }
                }
                else {
                    // Without factory-date checking the count is set to 1, so the single-use test
                    // below cannot fail on zero days.
                    HW_can_used_time_len = 1;
                    if (worldwide_index == 1)
                    {
                        this.Text = version_str + " " + usb.TS_deviceEn[usb.TS_HidHandle_index];
                    }
                    else
                    {
                        this.Text = version_str + " " + usb.TS_deviceCn[usb.TS_HidHandle_index];
                    }
                }

                // Enabled here first. The single-use and expiry checks, then the serial-number
                // result, then checkBox_allow_config may change it in that order, with each later
                // step overriding the earlier ones.
                button_write.Enabled = true;

                /* 一次性使用设备的相关判定条件 */
                if (usb.TS_deviceSingleUse[usb.TS_HidHandle_index] == 1) {
                    // A single-use device is blocked once its PDF flag is 1 or no days remain;
                    // otherwise a green notice says it may be used.
                    if ((usb_class.s_hid_read.pdf_is_ok == 1) || (HW_can_used_time_len == 0)) {
                        /* 不是记录卡,并且PDF报告已经生成,则是已经工作过 */
                        /* 或者超过单次性使用设备的保留时间 */
                        notice_device_set(Color.Red, waring_device_connect_str[worldwide_index] + HW_suggest_use_time_len_single_can_not_use_str[worldwide_index] + HW_single_str[worldwide_index]);
                        button_write.Enabled = false;
                    }
                    else {
                        /* 记录卡 */
                        notice_device_set(Color.Lime, waring_device_connect_str[worldwide_index] + HW_suggest_use_time_len_single_can_use_str[worldwide_index] + HW_single_str[worldwide_index]);
                    }
                }
                else {
                    /* VS20 */
                    if (HW_device_fac_date_enable) {
                        // Reusable devices are blocked only for expiry, and only when factory-date
                        // checking is on.
                        if (HW_can_used_time_len == 0) {
                            notice_device_set(Color.Red, waring_device_connect_str[worldwide_index] + HW_suggest_use_time_len_single_can_not_use_str[worldwide_index] + HW_single_str[worldwide_index]);
                            button_write.Enabled = false;
                        }
                    }
                }

                /* 设备时间附加 */
                label_hardware_status.Text += "D20" + usb_class.s_hid_read.s_rtc.year.ToString() + '-' + usb_class.s_hid_read.s_rtc.month.ToString() + '-' + usb_class.s_hid_read.s_rtc.day.ToString() + " "
                                              + usb_class.s_hid_read.s_rtc.hour.ToString() + ':' + usb_class.s_hid_read.s_rtc.min.ToString() + ':' + usb_class.s_hid_read.s_rtc.sec.ToString();

                // The finished status string becomes the tooltip of the round status button.
                toolTip.SetToolTip(roundButtonhardware_check_status, label_hardware_status.Text);

                /* 检查硬件自检情况,复检(自动配置用)标记 */
                i = 2;/* 还在自检中 */
                // The fault colour and return code 1 come only from the crystal, flash,
                // temperature and humidity flags; light and battery status do not affect them. i
                // was set to 2 just before, meaning no fault.
                if (crystal_error_status || flash_error_status || temp_error_status || hum_error_status) {
                    button_hardware_check_status.BackColor = Color.FromArgb(0xFF, 0x03, 0x20);
                    roundButtonhardware_check_status.BackColor = Color.FromArgb(0xFF, 0x03, 0x20);
                    i = 1;/* 自检完毕,标志硬件差 */
                }
                else {
                    button_hardware_check_status.BackColor = Color.FromArgb(0x00, 0xB2, 0x2D);
                    roundButtonhardware_check_status.BackColor = Color.FromArgb(0x00, 0xB2, 0x2D);
                }

                /* 信息提示 */
                label_notice.Text = "20" + usb_class.s_hid_read.s_rtc.year.ToString() + '-' + usb_class.s_hid_read.s_rtc.month.ToString() + '-' + usb_class.s_hid_read.s_rtc.day.ToString() + " "
                                              + usb_class.s_hid_read.s_rtc.hour.ToString() + ':' + usb_class.s_hid_read.s_rtc.min.ToString() + ':' + usb_class.s_hid_read.s_rtc.sec.ToString();

                // In serial-number mode the production test alone decides button_write, overriding
                // the single-use and expiry checks.
                if (checkBox_serial_number.Checked)
                {
                    if (HW_device_check_ok == 1)
                    {
                        button_device_status.BackColor = Color.FromArgb(0x00, 0xB2, 0x2D);
                        button_write.Enabled = true;
                    }
                    else
                    {
                        button_device_status.BackColor = Color.FromArgb(0xFF, 0x03, 0x20);
                        button_write.Enabled = false;
                    }
                }

                /* 允许配置时强制启用写入 */
                if (checkBox_allow_config.Checked)
                {
                    // A checked checkBox_allow_config overrides every earlier decision on
                    // button_write.
                    button_write.Enabled = true;
                }
            }

            // Only 1 or 2 can be returned here; every 0 return happens earlier.
            return i;
        }

        /// <summary>
        /// On a device arrival or a completed removal, calls usb_class.usb_connect and enables
        /// timer_hardware, unless TS_zy is set. Device-change messages are ignored only when both
        /// the serial-number and the scan-code-gun boxes are checked.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                /* 处理热插拔消息 */
                case WM_DEVICECHANGE: {
                        /* 当使用扎带追溯时,踢除这些嘈杂的设备 */
                        if (!checkBox_serial_number.Checked || !checkBox_scan_code_gun.Checked) {
                            if (m.WParam.ToInt32() == DBT_DEVICEARRIVAL) {
                                if (!TS_zy) {
                                    usb_class.usb_connect();
                                    timer_hardware.Enabled = true;
                                }

                            } else if (m.WParam.ToInt32() == DBT_DEVICEREMOVECOMPLETE) {
                                if (!TS_zy) {
                                    usb_class.usb_connect();
                                    timer_hardware.Enabled = true;

                                }

                            }
                        }
                        

                        break;
                    }
            }
            // Every message, handled device changes included, still goes to the base form so its
            // default processing runs.
            base.WndProc(ref m);
        }

    }
}
