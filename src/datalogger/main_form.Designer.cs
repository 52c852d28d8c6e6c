using System.Drawing;
using System.Windows.Forms;

namespace datalogger
{
    partial class main_form
    {
        private System.ComponentModel.IContainer components = new System.ComponentModel.Container();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void place(Control parent, Control c, string text, int x, int y, int w, int h = 21)
        {
            c.Text = text;
            c.Location = new Point(x, y);
            c.Size = new Size(w, h);
            parent.Controls.Add(c);
        }

        private void InitializeComponent()
        {
            toolTip = new ToolTip(components);
            timer_check = new Timer(components);
            timer_hardware = new Timer(components);
            SuspendLayout();
            //菜单
            languagesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { 中文ToolStripMenuItem1, englishToolStripMenuItem1, frenchToolStripMenuItem, russionToolStripMenuItem });
            helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { howToUseToolStripMenuItem1, aboutZallaVanToolStripMenuItem });
            deviceToolStripMenuItem.DropDownItems.Add(ZWToolStripMenuItem1);
            menuStrip1.Items.AddRange(new ToolStripItem[] { languagesToolStripMenuItem, helpToolStripMenuItem, deviceToolStripMenuItem, DataToolStripMenuItem });
            languagesToolStripMenuItem.Text = "Languages";
            中文ToolStripMenuItem1.Text = "中文";
            englishToolStripMenuItem1.Text = "English";
            frenchToolStripMenuItem.Text = "French";
            russionToolStripMenuItem.Text = "Russian";
            helpToolStripMenuItem.Text = "Help";
            howToUseToolStripMenuItem1.Text = "How to use";
            aboutZallaVanToolStripMenuItem.Text = "About";
            deviceToolStripMenuItem.Text = "Device";
            ZWToolStripMenuItem1.Text = "ZW";
            DataToolStripMenuItem.Text = "Data";
            Controls.Add(menuStrip1);
            MainMenuStrip = menuStrip1;

            //设备信息
            place(this, label_device_info, "DEVICE INFORMATION", 10, 30, 280);
            place(this, pictureBox_device_info_shuoming, "", 310, 30, 16, 16);
            place(this, label_sn, "S/N:", 10, 54, 105);
            place(this, textBox_barcode, "", 120, 54, 120);
            place(this, label_temp_type, "Temp. Type:", 10, 78, 105);
            place(this, radioButton_c, "℃", 120, 78, 55);
            place(this, radioButton_f, "℉", 180, 78, 55);
            radioButton_c.Checked = true;
            place(this, label_device_type, "", 10, 102, 320);
            //启动
            place(this, label_start_type, "Start Type:", 10, 130, 105);
            place(this, comboBox_start_type, "", 120, 130, 120);
            comboBox_start_type.Items.AddRange(new object[] { "Delay", "Timing", "Temperature" });
            place(this, label_start_mode, "Start Mode:", 10, 154, 105);
            place(this, comboBox_start_mode, "", 120, 154, 120);
            place(this, label_start_delay, "Start Delay:", 10, 178, 105);
            place(this, comboBox_start_delay, "", 120, 178, 60);
            place(this, comboBox_start_delay_unit, "", 185, 178, 70);
            place(this, label_start_time, "Timing:", 10, 202, 105);
            place(this, dateTimePicker_t, "", 120, 202, 150);
            dateTimePicker_t.Format = DateTimePickerFormat.Custom;
            dateTimePicker_t.CustomFormat = "HH:mm:ss";
            place(this, label_utc, "", 275, 202, 55);
            place(this, panel2, "", 10, 226, 320, 48);
            panel2.Visible = false;
            place(panel2, pictureBox_temp_start, "", 0, 2, 16, 16);
            place(panel2, comboBox_temp_start, "", 20, 0, 170);
            comboBox_temp_start.Items.AddRange(new object[] { "start below temp", "start between temp", "start above temp" });
            place(panel2, pictureBox_temp_start_shuoming, "", 195, 2, 16, 16);
            place(panel2, comboBox_start_mode_temp_l, "2", 0, 24, 60);
            place(panel2, label_temp_start, "~", 65, 24, 15);
            place(panel2, comboBox_start_mode_temp_h, "8", 85, 24, 60);
            place(panel2, label_time_out, "Time Out:", 150, 24, 80);
            place(panel2, checkBox_time_out, "", 235, 24, 20);
            //时间
            place(this, label_time_zone, "Time Zone:", 10, 280, 105);
            place(this, comboBox_time_zone, "", 120, 280, 90);
            comboBox_time_zone.Items.AddRange(new object[] { "UTC-12", "UTC-11", "UTC-10", "UTC-9:30", "UTC-9", "UTC-8", "UTC-7", "UTC-6", "UTC-5", "UTC-4", "UTC-3:30", "UTC-3", "UTC-2", "UTC-1", "UTC",
                "UTC+1", "UTC+2", "UTC+3", "UTC+3:30", "UTC+4", "UTC+4:30", "UTC+5", "UTC+5:30", "UTC+5:45", "UTC+6", "UTC+6:30", "UTC+7", "UTC+8", "UTC+8:45", "UTC+9", "UTC+9:30",
                "UTC+10", "UTC+10:30", "UTC+11", "UTC+12", "UTC+12:45", "UTC+13", "UTC+14" });
            place(this, label_utcx, "", 215, 280, 125);
            place(this, label_log_interval, "Log Interval:", 10, 304, 105);
            place(this, comboBox_interval, "", 120, 304, 60);
            place(this, comboBox_interval_unit, "", 185, 304, 70);
            place(this, label_log_cycle, "Log Cycle:", 10, 328, 105);
            place(this, comboBox_cycle, "", 120, 328, 60);
            place(this, comboBox_cycle_unit, "", 185, 328, 70);
            place(this, label_points1, "Points:", 10, 352, 105);
            place(this, label_points, "", 120, 352, 60);
            place(this, label_wakeup_sec, "60", 185, 352, 40);
            place(this, comboBox_testWakeup, "", 230, 352, 90);
            comboBox_testWakeup.Items.AddRange(new object[] { "Default", "1", "2", "5", "10", "30", "60" });
            //追溯信息
            place(this, label_trip_info, "TRIP INFORMATION", 10, 382, 280);
            place(this, textBox_message, "", 10, 406, 320, 70);
            textBox_message.Multiline = true;
            place(this, label_trip_max_char_nums, "", 10, 480, 285, 32);
            place(this, label_message_len, "120", 295, 480, 35);

            //温度报警
            place(this, label_temp_alarm1, "TEMP ALARM1", 340, 30, 150);
            place(this, checkBox_alarm_enable1, "", 500, 30, 20);
            place(this, label_temp_alarm_type1, "Alarm type:", 340, 54, 105);
            place(this, comboBox_alarm_type1, "", 450, 54, 100);
            place(this, label_temp_alarm_delay1, "Alarm Delay:", 340, 78, 105);
            place(this, comboBox_alarm_delay1, "", 450, 78, 50);
            place(this, comboBox_alarm_delay_unit1, "", 505, 78, 70);
            place(this, label_temp_alarm_low, "Parameter:", 340, 102, 105);
            place(this, comboBox_low_high1, "＞", 450, 102, 45);
            place(this, comboBox_alarm_temp1, "8", 500, 102, 60);
            place(this, label_alarm_temp_c_f1, "℃", 565, 102, 30);
            place(this, label_temp_alarm_high, "Alarm High:", 340, 126, 105);
            place(this, comboBox_alarm_high, "8", 500, 126, 60);
            place(this, label_alarm_high_c_f, "℃", 565, 126, 30);
            place(this, label_temp_alarm2, "TEMP ALARM2", 340, 156, 150);
            place(this, checkBox_alarm_enable2, "", 500, 156, 20);
            place(this, label_temp_alarm_type2, "Alarm type:", 340, 180, 105);
            place(this, comboBox_alarm_type2, "", 450, 180, 100);
            place(this, label_temp_alarm_delay2, "Alarm Delay:", 340, 204, 105);
            place(this, comboBox_alarm_delay2, "", 450, 204, 50);
            place(this, comboBox_alarm_delay_unit2, "", 505, 204, 70);
            place(this, comboBox_low_high2, "＜", 450, 228, 45);
            place(this, comboBox_alarm_temp2, "2", 500, 228, 60);
            place(this, label_alarm_temp_c_f2, "℃", 565, 228, 30);
            place(this, label_temp_alarm3, "TEMP ALARM3", 340, 258, 150);
            place(this, checkBox_alarm_enable3, "", 500, 258, 20);
            place(this, label_temp_alarm_type3, "Alarm type:", 340, 282, 105);
            place(this, comboBox_alarm_type3, "", 450, 282, 100);
            place(this, label_temp_alarm_delay3, "Alarm Delay:", 340, 306, 105);
            place(this, comboBox_alarm_delay3, "", 450, 306, 50);
            place(this, comboBox_alarm_delay_unit3, "", 505, 306, 70);
            place(this, comboBox_low_high3, "＞", 450, 330, 45);
            place(this, comboBox_alarm_temp3, "25", 500, 330, 60);
            place(this, label_alarm_temp_c_f3, "℃", 565, 330, 30);
            foreach (ComboBox low_high in new ComboBox[] { comboBox_low_high1, comboBox_low_high2, comboBox_low_high3 })
            {
                low_high.Items.AddRange(new object[] { "＞", "＜" });
            }
            //湿度报警
            place(this, label_humidity_alarm, "HUMIDITY ALARM", 340, 360, 150);
            place(this, checkBox_alarm_enable_hum, "", 500, 360, 20);
            place(this, label_hum_alarm_type, "Alarm type:", 340, 384, 105);
            place(this, comboBox_alarm_type_hum, "", 450, 384, 100);
            place(this, label_hum_alarm_delay, "Alarm Delay:", 340, 408, 105);
            place(this, comboBox_alarm_delay_hum, "", 450, 408, 50);
            place(this, comboBox_alarm_delay_unit_hum, "", 505, 408, 70);
            place(this, label_hum_alarm_low, "Alarm Low:", 340, 432, 105);
            place(this, comboBox_alarm_low_hum, "20", 450, 432, 60);
            place(this, label_alarm_low_c_f_hum, "%", 515, 432, 30);
            place(this, label_hum_alarm_high, "Alarm High:", 340, 456, 105);
            place(this, comboBox_alarm_high_hum, "80", 450, 456, 60);
            place(this, label_alarm_high_c_f_hum, "%", 515, 456, 30);
            //多台设备
            place(this, listBox_device, "", 340, 486, 320, 108);
            place(this, button_close, "CLOSE", 340, 596, 320, 25);
            listBox_device.Visible = false;
            button_close.Visible = false;

            //设备状态
            place(this, label_device_status, "DEVICE STATUS", 670, 30, 280);
            place(this, pictureBox_device_status_shuoming, "", 960, 30, 16, 16);
            place(this, label_device_connect, "Device Connect:", 670, 54, 120);
            place(this, roundButton_device_connect_status, "", 795, 54, 22, 22);
            place(this, button_device_connect_status, "", 822, 54, 22, 22);
            place(this, label_hard_check, "Hardware Check:", 670, 78, 120);
            place(this, roundButtonhardware_check_status, "", 795, 78, 22, 22);
            place(this, button_hardware_check_status, "", 822, 78, 22, 22);
            place(this, label_temp_now, "", 670, 102, 100);
            place(this, pictureBox_full_power, "", 780, 102, 32, 16);
            place(this, pictureBox_middle_power, "", 780, 102, 32, 16);
            place(this, pictureBox_no_power, "", 780, 102, 32, 16);
            place(this, label_hardware_status, "", 670, 126, 310);
            place(this, label_notice, "", 670, 150, 310);
            //其他功能
            place(this, label_features, "OTHER FUNCTIONS", 670, 180, 280);
            place(this, pictureBox_features_shuoming, "", 960, 180, 16, 16);
            place(this, label_manual_stop, "Forbid Manual Stop:", 670, 204, 200);
            place(this, checkBox_manual_stop_enable, "", 880, 204, 20);
            place(this, label_restart, "Restart:", 670, 228, 200);
            place(this, checkBox_restart_enable, "", 880, 228, 20);
            place(this, label_auto_config, "Auto Config:", 670, 252, 200);
            place(this, checkBox_auto_config, "", 880, 252, 20);
            place(this, label_usbNoStop, "USB NO STOP:", 670, 276, 200);
            place(this, checkBox_usbNoStop, "", 880, 276, 20);
            place(this, label_open_detect, "Open Detect:", 670, 300, 200);
            place(this, checkBox_open_detect, "", 880, 300, 20);
            place(this, label_password, "Password:", 670, 324, 105);
            place(this, textBox_password, "", 780, 324, 100);
            place(this, label_lan, "Report Lan:", 670, 348, 105);
            place(this, comboBox_reportLan, "", 780, 348, 100);
            comboBox_reportLan.Items.Add("English");
            place(this, label_logo, "Logo:", 670, 372, 105);
            place(this, checkBox_setLogo, "", 780, 372, 20);
            place(this, textBox_setLogo, "", 805, 372, 100);
            place(this, checkBox_sound, "Sound", 670, 396, 105);
            place(this, checkBox_stopFlash, "Stop Flash", 780, 396, 105);
            place(this, label_AllData, "All Data:", 670, 420, 105);
            place(this, button_allreport, "Report", 780, 420, 100);
            place(this, label_partData, "Part Data:", 670, 444, 105);
            place(this, button_orireport, "Report", 780, 444, 100);
            //操作
            place(this, label_operate, "OPERATE", 670, 474, 280);
            place(this, button_write, "Submit", 670, 498, 150, 30);
            place(this, button_getDeviceConfigMsg, "Read", 830, 498, 150, 30);
            place(this, label_new_notice, "", 670, 532, 310, 60);

            //工厂/测试
            place(this, checkBox_no_change, "Lock", 10, 640, 70);
            place(this, textBox_sercty, "", 85, 640, 80);
            place(this, label20, "S/N Test:", 170, 640, 70);
            place(this, checkBox_serial_number, "", 245, 640, 20);
            place(this, label3, "Auto Add:", 270, 640, 70);
            place(this, checkBox_serial_auto_add, "", 345, 640, 20);
            place(this, label27, "Scan Gun:", 370, 640, 70);
            place(this, checkBox_scan_code_gun, "", 445, 640, 20);
            place(this, checkBox_format, "Format", 470, 640, 80);
            place(this, checkBox_allow_config, "Allow Config", 555, 640, 100);
            place(this, checkBox_fac_f, "Factory", 660, 640, 80);
            place(this, checkBox_hex, "Hex", 745, 640, 60);
            place(this, label_crc, "", 810, 640, 100);
            place(this, label9, "Temp Low:", 10, 664, 70);
            place(this, textBox_device_temp_low, "10.0", 85, 664, 50);
            place(this, label11, "High:", 140, 664, 40);
            place(this, textBox_device_temp_high, "35.0", 185, 664, 50);
            place(this, label10, "Hum Low:", 240, 664, 70);
            place(this, textBox_device_hum_low, "10.0", 315, 664, 50);
            place(this, label12, "High:", 370, 664, 40);
            place(this, textBox_device_hum_high, "90.0", 415, 664, 50);
            place(this, label13, "Vol Low:", 470, 664, 60);
            place(this, textBox_device_voltage_low, "3.00", 535, 664, 50);
            place(this, label14, "High:", 590, 664, 40);
            place(this, textBox_device_voltage_high, "3.80", 635, 664, 50);
            place(this, label15, "Firmware:", 690, 664, 70);
            place(this, textBox_mcu_software, "134", 765, 664, 50);
            place(this, label17, "Temp:", 10, 688, 40);
            place(this, label_device_temp, "", 55, 688, 70);
            place(this, label18, "Hum:", 130, 688, 40);
            place(this, label_device_hum, "", 175, 688, 70);
            place(this, label_device_voltage, "", 250, 688, 70);
            place(this, label_device_time, "", 325, 688, 140);
            place(this, label_device_crystal, "", 470, 688, 50);
            place(this, label_device_flash, "", 525, 688, 50);
            place(this, label_device_light, "", 580, 688, 50);
            place(this, button_device_status, "Check", 635, 686, 80, 25);
            place(this, checkBox_n2_adjust, "N2 Adjust", 10, 712, 90);
            place(this, textBox_n2_adjust, "0", 105, 712, 50);
            place(this, checkBox_pc, "PC", 160, 712, 50);
            place(this, checkBox_tsConfig, "Batch", 215, 712, 70);
            place(this, checkBox_timecontrol, "Time Control", 290, 712, 110);
            checkBox_timecontrol.Checked = true;
            place(this, label29, "", 405, 712, 10);

            //事件
            radioButton_c.CheckedChanged += radioButton_c_CheckedChanged;
            radioButton_c.Click += radioButton_c_Click;
            radioButton_f.CheckedChanged += radioButton_f_CheckedChanged;
            radioButton_f.Click += radioButton_f_Click;
            comboBox_start_type.SelectedIndexChanged += comboBox_start_type_SelectedIndexChanged;
            checkBox_time_out.CheckedChanged += checkBox_time_out_CheckedChanged;
            comboBox_start_mode_temp_l.KeyPress += comboBox_start_mode_temp_KeyPress;
            comboBox_start_mode_temp_l.Leave += comboBox_start_mode_temp_Leave;
            comboBox_start_mode_temp_h.KeyPress += comboBox_start_mode_temp_h_KeyPress;
            comboBox_start_mode_temp_h.Leave += comboBox_start_mode_temp_h_Leave;
            comboBox_start_delay.KeyPress += comboBox_start_delay_KeyPress;
            comboBox_interval.KeyPress += comboBox_interval_KeyPress;
            comboBox_interval_unit.SelectedIndexChanged += comboBox_interval_unit_SelectedIndexChanged;
            comboBox_cycle.KeyPress += comboBox_cycle_KeyPress;
            comboBox_temp_start.SelectedIndexChanged += comboBox_temp_start_SelectedIndexChanged;
            comboBox_alarm_delay1.KeyPress += comboBox_alarm_delay1_KeyPress;
            comboBox_alarm_delay2.KeyPress += comboBox_alarm_delay2_KeyPress;
            comboBox_alarm_delay3.KeyPress += comboBox_alarm_delay3_KeyPress;
            comboBox_alarm_high.KeyPress += comboBox_alarm_high_KeyPress;
            comboBox_alarm_high.Leave += comboBox_alarm_high_Leave;
            comboBox_alarm_temp1.KeyPress += comboBox_alarm_temp1_KeyPress;
            comboBox_alarm_temp1.Leave += comboBox_alarm_temp1_Leave;
            comboBox_alarm_temp2.KeyPress += comboBox_alarm_temp2_KeyPress;
            comboBox_alarm_temp2.Leave += comboBox_alarm_temp2_Leave;
            comboBox_alarm_temp3.KeyPress += comboBox_alarm_temp3_KeyPress;
            comboBox_alarm_temp3.Leave += comboBox_alarm_temp3_Leave;
            comboBox_alarm_delay_hum.KeyPress += comboBox_alarm_delay_hum_KeyPress;
            comboBox_alarm_high_hum.KeyPress += comboBox_alarm_high_hum_KeyPress;
            comboBox_alarm_high_hum.Leave += comboBox_alarm_high_hum_Leave;
            comboBox_alarm_low_hum.KeyPress += comboBox_alarm_low_hum_KeyPress;
            comboBox_alarm_low_hum.Leave += comboBox_alarm_low_hum_Leave;
            checkBox_alarm_enable1.CheckedChanged += checkBox_alarm_enable_CheckedChanged;
            checkBox_alarm_enable2.CheckedChanged += checkBox_alarm_enable2_CheckedChanged;
            checkBox_alarm_enable3.CheckedChanged += checkBox_alarm_enable3_CheckedChanged;
            checkBox_alarm_enable_hum.CheckedChanged += checkBox_alarm_enable_hum_CheckedChanged;
            textBox_message.TextChanged += textBox_message_TextChanged;
            textBox_message.KeyPress += textBox_message_KeyPress;
            textBox_barcode.KeyPress += textBox_barcode_KeyPress;
            textBox_barcode.TextChanged += textBox_barcode_TextChanged;
            textBox_device_temp_low.KeyPress += textBox_device_temp_low_KeyPress;
            textBox_device_temp_low.Leave += textBox_device_temp_low_Leave;
            textBox_device_temp_high.KeyPress += textBox_device_temp_high_KeyPress;
            textBox_device_temp_high.Leave += textBox_device_temp_high_Leave;
            textBox_device_hum_low.KeyPress += textBox_device_hum_low_KeyPress;
            textBox_device_hum_low.Leave += textBox_device_hum_low_Leave;
            textBox_device_hum_high.KeyPress += textBox_device_hum_high_KeyPress;
            textBox_device_hum_high.Leave += textBox_device_hum_high_Leave;
            textBox_device_voltage_low.KeyPress += textBox_device_voltage_low_KeyPress;
            textBox_device_voltage_low.Leave += textBox_device_voltage_low_Leave;
            textBox_device_voltage_high.KeyPress += textBox_device_voltage_high_KeyPress;
            textBox_device_voltage_high.Leave += textBox_device_voltage_high_Leave;
            textBox_n2_adjust.KeyPress += textBox_n2_adjust_KeyPress;
            textBox_n2_adjust.Leave += textBox_n2_adjust_Leave;
            checkBox_serial_number.CheckedChanged += checkBox_serial_number_CheckedChanged;
            checkBox_no_change.CheckedChanged += checkBox_no_change_CheckedChanged;
            checkBox_allow_config.CheckedChanged += checkBox_allow_config_CheckedChanged;
            checkBox_format.CheckedChanged += checkBox_format_CheckedChanged;
            checkBox_scan_code_gun.CheckedChanged += checkBox_scan_code_gun_CheckedChanged;
            checkBox_manual_stop_enable.CheckedChanged += checkBox_manual_stop_enable_CheckedChanged;
            checkBox_restart_enable.CheckedChanged += checkBox_restart_enable_CheckedChanged;
            checkBox_auto_config.CheckedChanged += checkBox_auto_config_CheckedChanged;
            checkBox_open_detect.CheckedChanged += checkBox_open_detect_CheckedChanged;
            roundButton_device_connect_status.Click += roundButton_device_connect_status_Click;
            roundButtonhardware_check_status.Click += roundButtonhardware_check_status_Click;
            button_device_status.Click += button_device_status_Click;
            button_write.Click += button_write_Click;
            button_getDeviceConfigMsg.Click += button_read_Click;
            button_close.Click += button_close_Click;
            menuStrip1.ItemClicked += menuStrip1_ItemClicked;
            languagesToolStripMenuItem.Click += languagesToolStripMenuItem_Click;
            中文ToolStripMenuItem1.Click += 中文ToolStripMenuItem1_Click;
            englishToolStripMenuItem1.Click += englishToolStripMenuItem1_Click;
            frenchToolStripMenuItem.Click += frenchToolStripMenuItem_Click;
            russionToolStripMenuItem.Click += russionToolStripMenuItem_Click;
            howToUseToolStripMenuItem1.Click += howToUseToolStripMenuItem1_Click;
            aboutZallaVanToolStripMenuItem.Click += aboutZallaVanToolStripMenuItem_Click;
            DataToolStripMenuItem.Click += DataToolStripMenuItem_Click;
            timer_check.Interval = 500;
            timer_check.Tick += timer_check_Tick;
            timer_check.Enabled = true;
            timer_hardware.Interval = 1000;
            timer_hardware.Tick += timer_hardware_Tick;
            Load += main_form_Load;
            Shown += main_form_Shown;
            FormClosed += main_form_FormClosed;

            ClientSize = new Size(990, 740);
            Text = "main_form";
            ResumeLayout(false);
            PerformLayout();
        }

        private MenuStrip menuStrip1 = new MenuStrip();
        private ToolStripMenuItem languagesToolStripMenuItem = new ToolStripMenuItem(), 中文ToolStripMenuItem1 = new ToolStripMenuItem(), englishToolStripMenuItem1 = new ToolStripMenuItem(),
            frenchToolStripMenuItem = new ToolStripMenuItem(), russionToolStripMenuItem = new ToolStripMenuItem(), helpToolStripMenuItem = new ToolStripMenuItem(),
            howToUseToolStripMenuItem1 = new ToolStripMenuItem(), aboutZallaVanToolStripMenuItem = new ToolStripMenuItem(), deviceToolStripMenuItem = new ToolStripMenuItem(),
            ZWToolStripMenuItem1 = new ToolStripMenuItem(), DataToolStripMenuItem = new ToolStripMenuItem();
        private Label label3 = new Label(), label9 = new Label(), label10 = new Label(), label11 = new Label(), label12 = new Label(), label13 = new Label(), label14 = new Label(),
            label15 = new Label(), label17 = new Label(), label18 = new Label(), label20 = new Label(), label27 = new Label(), label29 = new Label(),
            label_AllData = new Label(), label_alarm_high_c_f = new Label(), label_alarm_high_c_f_hum = new Label(), label_alarm_low_c_f_hum = new Label(),
            label_alarm_temp_c_f1 = new Label(), label_alarm_temp_c_f2 = new Label(), label_alarm_temp_c_f3 = new Label(), label_auto_config = new Label(),
            label_crc = new Label(), label_device_connect = new Label(), label_device_crystal = new Label(), label_device_flash = new Label(), label_device_hum = new Label(),
            label_device_info = new Label(), label_device_light = new Label(), label_device_status = new Label(), label_device_temp = new Label(), label_device_time = new Label(),
            label_device_type = new Label(), label_device_voltage = new Label(), label_features = new Label(), label_hard_check = new Label(), label_hardware_status = new Label(),
            label_hum_alarm_delay = new Label(), label_hum_alarm_high = new Label(), label_hum_alarm_low = new Label(), label_hum_alarm_type = new Label(),
            label_humidity_alarm = new Label(), label_lan = new Label(), label_log_cycle = new Label(), label_log_interval = new Label(), label_logo = new Label(),
            label_manual_stop = new Label(), label_message_len = new Label(), label_new_notice = new Label(), label_notice = new Label(), label_open_detect = new Label(),
            label_operate = new Label(), label_partData = new Label(), label_password = new Label(), label_points = new Label(), label_points1 = new Label(),
            label_restart = new Label(), label_sn = new Label(), label_start_delay = new Label(), label_start_mode = new Label(), label_start_time = new Label(),
            label_start_type = new Label(), label_temp_alarm1 = new Label(), label_temp_alarm2 = new Label(), label_temp_alarm3 = new Label(),
            label_temp_alarm_delay1 = new Label(), label_temp_alarm_delay2 = new Label(), label_temp_alarm_delay3 = new Label(), label_temp_alarm_high = new Label(),
            label_temp_alarm_low = new Label(), label_temp_alarm_type1 = new Label(), label_temp_alarm_type2 = new Label(), label_temp_alarm_type3 = new Label(),
            label_temp_now = new Label(), label_temp_start = new Label(), label_temp_type = new Label(), label_time_out = new Label(), label_time_zone = new Label(),
            label_trip_info = new Label(), label_trip_max_char_nums = new Label(), label_usbNoStop = new Label(), label_utc = new Label(), label_utcx = new Label(),
            label_wakeup_sec = new Label();
        private CheckBox checkBox_alarm_enable1 = new CheckBox(), checkBox_alarm_enable2 = new CheckBox(), checkBox_alarm_enable3 = new CheckBox(),
            checkBox_alarm_enable_hum = new CheckBox(), checkBox_allow_config = new CheckBox(), checkBox_auto_config = new CheckBox(), checkBox_fac_f = new CheckBox(),
            checkBox_format = new CheckBox(), checkBox_hex = new CheckBox(), checkBox_manual_stop_enable = new CheckBox(), checkBox_n2_adjust = new CheckBox(),
            checkBox_no_change = new CheckBox(), checkBox_open_detect = new CheckBox(), checkBox_pc = new CheckBox(), checkBox_restart_enable = new CheckBox(),
            checkBox_scan_code_gun = new CheckBox(), checkBox_serial_auto_add = new CheckBox(), checkBox_serial_number = new CheckBox(), checkBox_setLogo = new CheckBox(),
            checkBox_sound = new CheckBox(), checkBox_stopFlash = new CheckBox(), checkBox_time_out = new CheckBox(), checkBox_timecontrol = new CheckBox(),
            checkBox_tsConfig = new CheckBox(), checkBox_usbNoStop = new CheckBox();
        private ComboBox comboBox_alarm_delay1 = new ComboBox(), comboBox_alarm_delay2 = new ComboBox(), comboBox_alarm_delay3 = new ComboBox(),
            comboBox_alarm_delay_hum = new ComboBox(), comboBox_alarm_delay_unit1 = new ComboBox(), comboBox_alarm_delay_unit2 = new ComboBox(),
            comboBox_alarm_delay_unit3 = new ComboBox(), comboBox_alarm_delay_unit_hum = new ComboBox(), comboBox_alarm_high = new ComboBox(),
            comboBox_alarm_high_hum = new ComboBox(), comboBox_alarm_low_hum = new ComboBox(), comboBox_alarm_temp1 = new ComboBox(), comboBox_alarm_temp2 = new ComboBox(),
            comboBox_alarm_temp3 = new ComboBox(), comboBox_alarm_type1 = new ComboBox(), comboBox_alarm_type2 = new ComboBox(), comboBox_alarm_type3 = new ComboBox(),
            comboBox_alarm_type_hum = new ComboBox(), comboBox_cycle = new ComboBox(), comboBox_cycle_unit = new ComboBox(), comboBox_interval = new ComboBox(),
            comboBox_interval_unit = new ComboBox(), comboBox_low_high1 = new ComboBox(), comboBox_low_high2 = new ComboBox(), comboBox_low_high3 = new ComboBox(),
            comboBox_reportLan = new ComboBox(), comboBox_start_delay = new ComboBox(), comboBox_start_delay_unit = new ComboBox(), comboBox_start_mode = new ComboBox(),
            comboBox_start_mode_temp_h = new ComboBox(), comboBox_start_mode_temp_l = new ComboBox(), comboBox_start_type = new ComboBox(),
            comboBox_temp_start = new ComboBox(), comboBox_testWakeup = new ComboBox(), comboBox_time_zone = new ComboBox();
        private TextBox textBox_barcode = new TextBox(), textBox_device_hum_high = new TextBox(), textBox_device_hum_low = new TextBox(),
            textBox_device_temp_high = new TextBox(), textBox_device_temp_low = new TextBox(), textBox_device_voltage_high = new TextBox(),
            textBox_device_voltage_low = new TextBox(), textBox_mcu_software = new TextBox(), textBox_message = new TextBox(), textBox_n2_adjust = new TextBox(),
            textBox_password = new TextBox(), textBox_sercty = new TextBox(), textBox_setLogo = new TextBox();
        private Button button_allreport = new Button(), button_close = new Button(), button_device_connect_status = new Button(), button_device_status = new Button(),
            button_getDeviceConfigMsg = new Button(), button_hardware_check_status = new Button(), button_orireport = new Button(), button_write = new Button(),
            roundButton_device_connect_status = new Button(), roundButtonhardware_check_status = new Button();
        private PictureBox pictureBox_device_info_shuoming = new PictureBox(), pictureBox_device_status_shuoming = new PictureBox(),
            pictureBox_features_shuoming = new PictureBox(), pictureBox_full_power = new PictureBox(), pictureBox_middle_power = new PictureBox(),
            pictureBox_no_power = new PictureBox(), pictureBox_temp_start = new PictureBox(), pictureBox_temp_start_shuoming = new PictureBox();
        private RadioButton radioButton_c = new RadioButton(), radioButton_f = new RadioButton();
        private Panel panel2 = new Panel();
        private ListBox listBox_device = new ListBox();
        private DateTimePicker dateTimePicker_t = new DateTimePicker();
        private ToolTip toolTip;
        private Timer timer_check, timer_hardware;
    }
}
