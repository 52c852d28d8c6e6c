/*
 * Partial main form code that applies the chosen interface language, filters and tidies numeric
 * input, and enables or disables the configuration controls. Each language handler saves a code to
 * lang.bin and calls set_worldwide, which sets worldwide_index and then fills every label, menu,
 * tooltip and combo box from the matching *_jm text arrays. The no-change checkbox gates editing
 * of almost the whole form, and other checkbox handlers refine that state. With scanner mode on, a
 * complete nine-character serial typed into the barcode box triggers the same write as the write
 * button. Device access runs through usb_class and timer_hardware, and connection checks run only
 * while the serial-number option is on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace datalogger
{
    public partial class main_form : Form
    {
        /// <summary>
        /// Maps the language code to worldwide_index ("cn" 0, "en" 1, "fr" 2, "ru" 3, anything else
        /// falls back to 1). Every *_jm array is read at that index, so each must hold at least
        /// four entries. Every combo box is cleared and rebuilt, so calling this also resets their
        /// shown values to the defaults set here, such as minutes for delay units and days for the
        /// log cycle.
        /// </summary>
        public void set_worldwide(string yuyan)          //put the English and Russian and Frech words into every tool and label box.
        {
            if (yuyan == "cn")
            {
                worldwide_index = 0;
            }
            else if (yuyan == "en")
            {
                worldwide_index = 1;
            }
            else if (yuyan == "fr")
            {
                worldwide_index = 2;
            }
            else if (yuyan == "ru")
            {
                worldwide_index = 3;
            }
            else
            {
                worldwide_index = 1;
            }
            // Russian text gets a smaller 8.5 pt font on the two start labels. French leaves those
            // fonts as they already are, and all other codes restore 9 pt.
            if (yuyan == "ru")
            {
                label_start_type.Font = new Font(label_start_type.Font.Name, 8.5F);
                label_start_mode.Font = new Font(label_start_mode.Font.Name, 8.5F);
            }
            else if (yuyan == "fr")
            {

            }
            else
            {
                label_start_type.Font = new Font(label_start_type.Font.Name, 9F);
                label_start_mode.Font = new Font(label_start_mode.Font.Name, 9F);
            }
            // The title is version_str plus the device entry that usb.TS_HidHandle_index selects
            // in usb.TS_deviceEn.
            Text = version_str + " " + usb.TS_deviceEn[usb.TS_HidHandle_index];  //设定标题（outerlayer Title）的显示
            


            //设备信息：
            label_device_info.Text = label_device_info_jm[worldwide_index];
            label_sn.Text = label_sn_jm[worldwide_index];
            label_temp_type.Text = label_temp_type_jm[worldwide_index];
            //启动类型：
            label_start_type.Text = label_start_type_jm[worldwide_index];
            // Clearing before adding keeps each rebuilt list to one copy of the items. Otherwise
            // repeated language switches would pile up entries in several languages.
            comboBox_start_mode.Items.Clear();
            comboBox_start_mode.Items.Add(manual_jm[worldwide_index]);      //THe thing inside the combobox that you clicked. Manual, delay, temperature.
            comboBox_start_mode.Text = manual_jm[worldwide_index];
            label_start_mode.Text = label_start_mode_jm[worldwide_index]; 
            comboBox_start_type.Items.Clear();      //chonlai :refreash THe inside things in the comboBox_start_type 
            comboBox_start_type.Items.Add(delay_jm[worldwide_index]);
            comboBox_start_type.Text = delay_jm[worldwide_index];
            label_start_delay.Text = label_start_delay_jm[worldwide_index];


            comboBox_start_delay_unit.Items.Clear();      
            comboBox_start_delay_unit.Items.Add(min_jm[worldwide_index]);   //set the detail content in the complobox.
            comboBox_start_delay_unit.Items.Add(hour_jm[worldwide_index]);
            comboBox_start_delay_unit.Items.Add(day_jm[worldwide_index]);
            comboBox_start_delay_unit.Text = min_jm[worldwide_index];
            label_start_time.Text = label_start_time_jm[worldwide_index];
            //---------------------temoerature

            label_time_out.Text = label_time_out_jm[worldwide_index];
            // Check boxes carry no caption because the label beside each one holds the text.
            checkBox_time_out.Text = "";
            comboBox_temp_start.Items.Clear();
            comboBox_temp_start.Items.Add(temp_start_below_jm[worldwide_index]);
            comboBox_temp_start.Items.Add(temp_start_between_jm[worldwide_index]);
            comboBox_temp_start.Items.Add(temp_start_above_jm[worldwide_index]);
            comboBox_temp_start.Text = temp_start_below_jm[worldwide_index];
            //------------------------times
            label_time_zone.Text = label_time_zone_jm[worldwide_index];
            label_log_interval.Text = label_log_interval_jm[worldwide_index];
            comboBox_interval_unit.Items.Clear();
            comboBox_interval_unit.Items.Add(min_jm[worldwide_index]);
            comboBox_interval_unit.Items.Add(hour_jm[worldwide_index]);
            comboBox_interval_unit.Text = min_jm[worldwide_index];        //the default is MIN, 
            label_log_cycle.Text = label_log_cycle_jm[worldwide_index];



            comboBox_cycle_unit.Items.Clear();
            comboBox_cycle_unit.Items.Add(min_jm[worldwide_index]);   
            comboBox_cycle_unit.Items.Add(hour_jm[worldwide_index]);
            comboBox_cycle_unit.Items.Add(day_jm[worldwide_index]);
            comboBox_cycle_unit.Text = day_jm[worldwide_index];
            label_points1.Text = label_points1_jm[worldwide_index];
            label_trip_info.Text = label_trip_info_jm[worldwide_index];
            label_trip_max_char_nums.Text = label_trip_max_char_nums_jm[worldwide_index];
            //---------------------------------
            label_temp_alarm1.Text = label_temp_alarm1_jm[worldwide_index];
            checkBox_alarm_enable1.Text = "";
            //-------------------
            label_temp_alarm_type1.Text = label_temp_alarm_type_jm[worldwide_index];
            label_temp_alarm_delay1.Text = label_temp_alarm_delay_jm[worldwide_index];
            comboBox_alarm_type1.Items.Clear();
            comboBox_alarm_type1.Items.Add(single_jm[worldwide_index]);
            comboBox_alarm_type1.Items.Add(cumulation_jm[worldwide_index]);
            comboBox_alarm_type1.Text = single_jm[worldwide_index];
            comboBox_alarm_delay_unit1.Items.Clear();
            comboBox_alarm_delay_unit1.Items.Add(min_jm[worldwide_index]);
            comboBox_alarm_delay_unit1.Items.Add(hour_jm[worldwide_index]);
            comboBox_alarm_delay_unit1.Items.Add(day_jm[worldwide_index]);
            comboBox_alarm_delay_unit1.Text = min_jm[worldwide_index];
            //---------------------
            label_temp_alarm2.Text = label_temp_alarm2_jm[worldwide_index];
            checkBox_alarm_enable2.Text = "";
            //-------------------
            label_temp_alarm_type2.Text = label_temp_alarm_type_jm[worldwide_index];
            label_temp_alarm_delay2.Text = label_temp_alarm_delay_jm[worldwide_index];
            comboBox_alarm_type2.Items.Clear();
            comboBox_alarm_type2.Items.Add(single_jm[worldwide_index]);
            comboBox_alarm_type2.Items.Add(cumulation_jm[worldwide_index]);
            comboBox_alarm_type2.Text = single_jm[worldwide_index];
            comboBox_alarm_delay_unit2.Items.Clear();
            comboBox_alarm_delay_unit2.Items.Add(min_jm[worldwide_index]);
            comboBox_alarm_delay_unit2.Items.Add(hour_jm[worldwide_index]);
            comboBox_alarm_delay_unit2.Items.Add(day_jm[worldwide_index]);
            comboBox_alarm_delay_unit2.Text = min_jm[worldwide_index];
            //-------------------------
            label_temp_alarm3.Text = label_temp_alarm3_jm[worldwide_index];
            checkBox_alarm_enable3.Text = "";
            //-------------------
            label_temp_alarm_type3.Text = label_temp_alarm_type_jm[worldwide_index];
            label_temp_alarm_delay3.Text = label_temp_alarm_delay_jm[worldwide_index];
            comboBox_alarm_type3.Items.Clear();
            comboBox_alarm_type3.Items.Add(single_jm[worldwide_index]);
            comboBox_alarm_type3.Items.Add(cumulation_jm[worldwide_index]);
            comboBox_alarm_type3.Text = single_jm[worldwide_index];
            comboBox_alarm_delay_unit3.Items.Clear();
            comboBox_alarm_delay_unit3.Items.Add(min_jm[worldwide_index]);
            comboBox_alarm_delay_unit3.Items.Add(hour_jm[worldwide_index]);
            comboBox_alarm_delay_unit3.Items.Add(day_jm[worldwide_index]);
            comboBox_alarm_delay_unit3.Text = min_jm[worldwide_index];
            //--------------------------
            label_humidity_alarm.Text = label_humidity_alarm_jm[worldwide_index];
            checkBox_alarm_enable_hum.Text = "";
            //--------------
            label_hum_alarm_type.Text = label_hum_alarm_type_jm[worldwide_index];
            comboBox_alarm_type_hum.Items.Clear();
            comboBox_alarm_type_hum.Items.Add(single_jm[worldwide_index]);
            comboBox_alarm_type_hum.Items.Add(cumulation_jm[worldwide_index]);
            comboBox_alarm_type_hum.Text = single_jm[worldwide_index];
            // The humidity delay label reuses the temperature alarm delay text, not its own array.
            label_hum_alarm_delay.Text = label_temp_alarm_delay_jm[worldwide_index];
            comboBox_alarm_delay_unit_hum.Items.Clear();
            comboBox_alarm_delay_unit_hum.Items.Add(min_jm[worldwide_index]);
            comboBox_alarm_delay_unit_hum.Items.Add(hour_jm[worldwide_index]);
            comboBox_alarm_delay_unit_hum.Items.Add(day_jm[worldwide_index]);
            comboBox_alarm_delay_unit_hum.Text = min_jm[worldwide_index];
            label_hum_alarm_low.Text = label_hum_alarm_low_jm[worldwide_index];
            label_hum_alarm_high.Text = label_hum_alarm_high_jm[worldwide_index];
            //------------------- 
            label_device_status.Text = label_device_status_jm[worldwide_index];
            label_hard_check.Text = label_hard_check_jm[worldwide_index];
            label_device_connect.Text = label_device_connect_jm[worldwide_index];
            label_features.Text = label_features_jm[worldwide_index];
            label_manual_stop.Text = label_manual_stop_jm[worldwide_index];
            checkBox_manual_stop_enable.Text = "";
            label_restart.Text = label_restart_jm[worldwide_index];
            checkBox_restart_enable.Text = "";
            label_auto_config.Text = label_auto_config_jm[worldwide_index];
            label_usbNoStop.Text = label_usbNoStop_jm[worldwide_index];
            checkBox_auto_config.Text = "";
            label_open_detect.Text = label_open_detect_jm[worldwide_index];
            label_operate.Text = label_operate_jm[worldwide_index];
            button_write.Text = button_write_jm[worldwide_index];

            button_getDeviceConfigMsg.Text = button_read_jm[worldwide_index];

            // The item count and selection are read before clearing, so the report-language choice
            // survives the rebuild. For example, two items with index 1 selected are rebuilt as
            // two items with index 1 selected again.
            int item_count = comboBox_reportLan.Items.Count;
            int selected_index = comboBox_reportLan.SelectedIndex;
            comboBox_reportLan.Items.Clear();
            comboBox_reportLan.Items.Add(lan_en_jm[worldwide_index]);
            // The French report entry is added back only when the list had more than one item
            // before, so a single-entry list stays single.
            if (item_count > 1) comboBox_reportLan.Items.Add(lan_fr_jm[worldwide_index]);
            try
            {
                // Restoring an index past the new item count throws, and the catch then falls back
                // to the first entry. An index of -1 is accepted and simply leaves nothing
                // selected.
                comboBox_reportLan.SelectedIndex = selected_index;
            }
            catch (Exception)
            {
                comboBox_reportLan.SelectedIndex = 0;
            }

            label_password.Text = label_password_jm[worldwide_index];
            label_lan.Text = label_reportLan_jm[worldwide_index];
            toolTip.SetToolTip(pictureBox_temp_start_shuoming, top_temp_start_jm[worldwide_index]);
            toolTip.SetToolTip(pictureBox_device_info_shuoming, "");
            toolTip.SetToolTip(pictureBox_device_status_shuoming, "");
            toolTip.SetToolTip(pictureBox_features_shuoming, tip_forbid_manual_jm[worldwide_index] + Environment.NewLine + tip_auto_config_jm[worldwide_index] + Environment.NewLine + tip_restart_jm[worldwide_index]);
            toolTip.SetToolTip(pictureBox_device_status_shuoming, tip_connect_jm[worldwide_index]);
            //覆盖之前的信息
            //menu
            languagesToolStripMenuItem.Text = tool_lan_jm[worldwide_index];                    //1.Language.
            helpToolStripMenuItem.Text = tool_help_jm[worldwide_index];                        //2.Help.
            deviceToolStripMenuItem.Text = tool_device_jm[worldwide_index];                    //3.Info Device
            DataToolStripMenuItem.Text = tool_data_jm[worldwide_index];                        //4.Details Data
            // The About item keeps the same English caption in every language.
            aboutZallaVanToolStripMenuItem.Text = "About Zallavan";

            // Clears any pending notice text so that a message in the old language does not stay
            // on screen.
            label_new_notice.Text = "";
            notice_device_msg = "";
        }
        //----------------------------------menu------------------------------
        private void 中文ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The relative path is resolved against the current working directory, so the file
            // lands wherever the process was started from. The Chinese choice also allows IME
            // input in textBox_message, but only on hardware version 2.
            System.IO.File.WriteAllText(@"lang.bin", "cn");
            set_worldwide("cn");
            //是否允许输入中文
            if (HW_version == 2) { textBox_message.ImeMode = ImeMode.On; } else { textBox_message.ImeMode = ImeMode.Disable; }
        }
        private void englishToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // English, French and Russian all turn IME off for the message box, which undoes the
            // Chinese setting.
            System.IO.File.WriteAllText(@"lang.bin", "en");
            set_worldwide("en");
            textBox_message.ImeMode = ImeMode.Disable;
        }
        private void frenchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.IO.File.WriteAllText(@"lang.bin", "fr");
            set_worldwide("fr");
            textBox_message.ImeMode = ImeMode.Disable;
        }

        private void russionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.IO.File.WriteAllText(@"lang.bin", "ru");
            set_worldwide("ru");
            textBox_message.ImeMode = ImeMode.Disable;
        }


        private void aboutZallaVanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Any language but Chinese (index 0) gets the English About dialog.
            if (worldwide_index != 0)
            {
                about_dialog.ShowDialog();
            }
            else
            {
                about_cn_dialog.ShowDialog();
            }
        }


        /// <summary>
        /// The barcode box and serial label follow this checkbox only while editing is unlocked.
        /// Turning the option on also connects to the device and starts timer_hardware, and
        /// checkBox_fac_f is kept equal to this checkbox in both directions.
        /// </summary>
        private void checkBox_serial_number_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_no_change.Checked == false)
            {
                textBox_barcode.Enabled = checkBox_serial_number.Checked;   //this is used to initialize the functions for the new select
                label_sn.Enabled = checkBox_serial_number.Checked;
            }
            if (checkBox_serial_number.Checked == true)
            {
                usb_class.usb_connect();         //connect to the device attached to the computer
                timer_hardware.Enabled = true;
            }
            checkBox_fac_f.Checked = checkBox_serial_number.Checked;
        }

        private void roundButtonhardware_check_status_Click(object sender, EventArgs e)
        {
            // A hardware check runs only when TS_zy is false, the serial option is on and
            // usb_class holds a non-zero handle. Otherwise the click does nothing.
            if ((TS_zy == false) && (checkBox_serial_number.Checked))
            {
                if (usb_class.HidHandle == 0) return;
                hardware_check();
            }
        }

        private void roundButton_device_connect_status_Click(object sender, EventArgs e)
        {
            // Reconnects and restarts the hardware timer whenever TS_zy is false, whether or not
            // the serial option is on.
            if (TS_zy == false)
            {
                usb_class.usb_connect(); 
                timer_hardware.Enabled = true;
            }
        }

        /// <summary>
        /// Keys are rejected by default and let through only when they pass the filter: digits
        /// (char.IsNumber also accepts other Unicode numerals), backspace (code 8) and '-'. A '-'
        /// is accepted at any caret position.
        /// </summary>
        private void textBox_device_temp_low_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
            if (char.IsNumber(e.KeyChar) || (e.KeyChar == 8) || (e.KeyChar == '.') || (e.KeyChar == '-'))
            {
                if (e.KeyChar == '.')
                {
                    // A dot is allowed only when the text has none yet and the caret is not at
                    // position 0. So "25" becomes "25.", but a dot typed first, or a second dot,
                    // is dropped.
                    if (textBox_device_temp_low.Text.IndexOf(".") == -1 && textBox_device_temp_low.SelectionStart > 0)
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    e.Handled = false;
                }

            }
        }

        private void textBox_device_temp_low_Leave(object sender, EventArgs e)
        {
            try
            {
                // On leaving, the value is parsed with the current culture and rewritten with one
                // decimal. For example "25" becomes "25.0" and "-3.46" becomes "-3.5". Text that
                // does not parse, such as "" or "-", throws, and the catch leaves it unchanged.
                textBox_device_temp_low.Text = Convert.ToDouble(textBox_device_temp_low.Text).ToString("0.0");
            }
            catch (Exception) { }
        }

        private void textBox_device_temp_high_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
            // Uses the same filter as the low temperature box: digits, backspace, '-', and one dot
            // that is not at the start.
            if (char.IsNumber(e.KeyChar) || (e.KeyChar == 8) || (e.KeyChar == '.') || (e.KeyChar == '-'))
            {
                if (e.KeyChar == '.')
                {
                    if (textBox_device_temp_high.Text.IndexOf(".") == -1 && textBox_device_temp_high.SelectionStart > 0)
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    e.Handled = false;
                }

            }
        }

        private void textBox_device_temp_high_Leave(object sender, EventArgs e)
        {
            try
            {
                // Normalises to one decimal on leaving, for example "40" becomes "40.0". Text that
                // fails to parse is left as typed.
                textBox_device_temp_high.Text = Convert.ToDouble(textBox_device_temp_high.Text).ToString("0.0");
            }
            catch (Exception) { }
        }

        private void textBox_device_hum_low_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
            // Humidity limits do not accept '-', so only digits, backspace and a single
            // non-leading dot get through.
            if (char.IsNumber(e.KeyChar) || (e.KeyChar == 8) || (e.KeyChar == '.'))
            {
                if (e.KeyChar == '.')
                {
                    if (textBox_device_hum_low.Text.IndexOf(".") == -1 && textBox_device_hum_low.SelectionStart > 0)
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        private void textBox_device_hum_low_Leave(object sender, EventArgs e)
        {
            try
            {
                // Rewrites the value with one decimal, for example "80" becomes "80.0". The empty
                // catch keeps text that cannot be parsed.
                textBox_device_hum_low.Text = Convert.ToDouble(textBox_device_hum_low.Text).ToString("0.0");
               
            }
            catch (Exception) { }
        }

        private void textBox_device_hum_high_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
            // Uses the same filter as the low humidity box, with no minus sign allowed.
            if (char.IsNumber(e.KeyChar) || (e.KeyChar == 8) || (e.KeyChar == '.'))
            {
                if (e.KeyChar == '.')
                {
                    if (textBox_device_hum_high.Text.IndexOf(".") == -1 && textBox_device_hum_high.SelectionStart > 0)
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        private void textBox_device_hum_high_Leave(object sender, EventArgs e)
        {
            try
            {
                // One-decimal normalisation on leaving. Text that cannot be parsed stays as it is.
                textBox_device_hum_high.Text = Convert.ToDouble(textBox_device_hum_high.Text).ToString("0.0");
             
            }
            catch (Exception) { }
        }

        private void textBox_device_voltage_low_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
            // Voltage limits accept digits, backspace and one non-leading dot, but no minus sign.
            if (char.IsNumber(e.KeyChar) || (e.KeyChar == 8) || (e.KeyChar == '.'))
            {
                if (e.KeyChar == '.')
                {
                    if (textBox_device_voltage_low.Text.IndexOf(".") == -1 && textBox_device_voltage_low.SelectionStart > 0)
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        private void textBox_device_voltage_low_Leave(object sender, EventArgs e)
        {
            try
            {
                // Voltage is shown with two decimals, for example "3.3" becomes "3.30". Text that
                // cannot be parsed stays as it is.
                textBox_device_voltage_low.Text = Convert.ToDouble(textBox_device_voltage_low.Text).ToString("0.00");

            }
            catch (Exception) { }
        }

        private void textBox_device_voltage_high_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
            // Uses the same filter as the low voltage box.
            if (char.IsNumber(e.KeyChar) || (e.KeyChar == 8) || (e.KeyChar == '.'))
            {
                if (e.KeyChar == '.')
                {
                    if (textBox_device_voltage_high.Text.IndexOf(".") == -1 && textBox_device_voltage_high.SelectionStart > 0)
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        private void textBox_device_voltage_high_Leave(object sender, EventArgs e)
        {
            try
            {
                // Two-decimal normalisation on leaving, for example "4" becomes "4.00".
                textBox_device_voltage_high.Text = Convert.ToDouble(textBox_device_voltage_high.Text).ToString("0.00");

            }
            catch (Exception) { }
        }

        private void button_device_status_Click(object sender, EventArgs e)
        {
            // Unlike the status-button handler above, this one ignores TS_zy and depends only on
            // the serial option.
            if (checkBox_serial_number.Checked)
            {
                usb_class.usb_connect(); 
                timer_hardware.Enabled = true;
            }
        }

        private void checkBox_format_CheckedChanged(object sender, EventArgs e)
        {
            // While formatting is ticked, the write button shows a format caption: Chinese for
            // index 0 and English for every other language.
            if (checkBox_format.Checked == true)
            {
                if (worldwide_index != 0)
                {
                    button_write.Text = "Format";
                }
                else
                {
                    button_write.Text = "格式化";
                }
            }
            else
            {
                // When formatting is unticked, English gets the literal "Submit" instead of its
                // array entry. The other languages take button_write_jm.
                if (worldwide_index == 1)
                {
                    button_write.Text = "Submit";
                }
                else
                {
                    button_write.Text = button_write_jm[worldwide_index];
                }
            }
        }

 
        /// <summary>
        /// Locks or unlocks nearly every configuration control. Unlocking requires textBox_sercty
        /// to hold the expected code; otherwise the checkbox is forced back to checked.
        /// </summary>
        private void checkBox_no_change_CheckedChanged(object sender, EventArgs e)   // no change is checking or changing.
        {
            bool enable;

            if (checkBox_no_change.Checked == true)     //if it is checked, serial is not enabled.
            {
                label_sn.Enabled = false;
                textBox_barcode.Enabled = false;
                // Locking also wipes the entered code, so unlocking again later needs it typed
                // anew.
                textBox_sercty.Text = "";
            }
            else
            {
                // The expected code is open_sercty followed by today's day, month and the last two
                // digits of the four-digit year, with no leading zeros. Day 5 of month 3 therefore
                // contributes "53" before the year digits.
                string sercty = open_sercty + System.DateTime.Now.Day.ToString() + System.DateTime.Now.Month.ToString() + (System.DateTime.Now.Year.ToString()).Substring(2, 2);
                if (textBox_sercty.Text != sercty)
                {
                    // Setting Checked raises this handler again, and that run takes the locked
                    // branch and disables everything. The return then stops the outer run from
                    // applying the unlocked state.
                    checkBox_no_change.Checked = true;         // switch the no change to checked.
                    return;
                }

                // After a successful unlock, the serial label and barcode box follow the
                // serial-number option instead of being forced on.
                label_sn.Enabled = checkBox_serial_number.Checked;
                textBox_barcode.Enabled = checkBox_serial_number.Checked;
            }

            //every thing about the configration is with this checkBox_no_change: false
            label_temp_type.Enabled = !checkBox_no_change.Checked;
            radioButton_c.Enabled = !checkBox_no_change.Checked;
            radioButton_f.Enabled = !checkBox_no_change.Checked;
            label_start_type.Enabled = !checkBox_no_change.Checked;
            comboBox_start_mode.Enabled = !checkBox_no_change.Checked;
            label_start_mode.Enabled = !checkBox_no_change.Checked;
            comboBox_start_type.Enabled = !checkBox_no_change.Checked;
            label_start_delay.Enabled = !checkBox_no_change.Checked;
            comboBox_start_delay.Enabled = !checkBox_no_change.Checked;
            comboBox_start_delay_unit.Enabled = !checkBox_no_change.Checked;
            comboBox_temp_start.Enabled = !checkBox_no_change.Checked;
            comboBox_start_mode_temp_l.Enabled = !checkBox_no_change.Checked;
            comboBox_start_mode_temp_h.Enabled = !checkBox_no_change.Checked;
            label_time_out.Enabled = !checkBox_no_change.Checked;
            checkBox_time_out.Enabled = !checkBox_no_change.Checked;
            label_start_time.Enabled = !checkBox_no_change.Checked;
            dateTimePicker_t.Enabled = !checkBox_no_change.Checked;
            label_time_zone.Enabled = !checkBox_no_change.Checked;
            comboBox_time_zone.Enabled = !checkBox_no_change.Checked;
            label_utcx.Enabled = !checkBox_no_change.Checked;
            label_log_interval.Enabled = !checkBox_no_change.Checked;
            comboBox_interval.Enabled = !checkBox_no_change.Checked;
            comboBox_interval_unit.Enabled = !checkBox_no_change.Checked;
            label_log_cycle.Enabled = !checkBox_no_change.Checked;
            comboBox_cycle.Enabled = !checkBox_no_change.Checked;
            comboBox_cycle_unit.Enabled = !checkBox_no_change.Checked;
            label_points1.Enabled = !checkBox_no_change.Checked;
            label_points.Enabled = !checkBox_no_change.Checked;
            textBox_message.Enabled = !checkBox_no_change.Checked;
            checkBox_setLogo.Enabled = !checkBox_no_change.Checked;
            textBox_setLogo.Enabled = !checkBox_no_change.Checked;

            // Unlocking enables the three temperature alarm switches themselves. Each alarm's
            // detail controls are enabled only if its own switch is also ticked.
            if (checkBox_no_change.Checked)
            {
                checkBox_alarm_enable1.Enabled = false;
                checkBox_alarm_enable2.Enabled = false;
                checkBox_alarm_enable3.Enabled = false;
                enable = false;
            }
            else
            {
                checkBox_alarm_enable1.Enabled = true;
                checkBox_alarm_enable2.Enabled = true;
                checkBox_alarm_enable3.Enabled = true;
                enable = checkBox_alarm_enable1.Checked;
            }

            comboBox_alarm_type1.Enabled = enable;
            comboBox_alarm_delay1.Enabled = enable;
            comboBox_alarm_delay_unit1.Enabled = enable;
            label_alarm_temp_c_f1.Enabled = enable;
            comboBox_alarm_temp1.Enabled = enable;
            // Alarms 2 and 3 compute the same result in one expression: not locked and that alarm
            // ticked.
            enable = !checkBox_no_change.Checked && checkBox_alarm_enable2.Checked;
            comboBox_alarm_type2.Enabled = enable;
            comboBox_alarm_delay2.Enabled = enable;
            comboBox_alarm_delay_unit2.Enabled = enable;
            label_alarm_temp_c_f2.Enabled = enable;
            comboBox_alarm_temp2.Enabled = enable;
            enable = !checkBox_no_change.Checked && checkBox_alarm_enable3.Checked;
            comboBox_alarm_type3.Enabled = enable;
            comboBox_alarm_delay3.Enabled = enable;
            comboBox_alarm_delay_unit3.Enabled = enable;
            label_alarm_temp_c_f3.Enabled = enable;
            comboBox_alarm_temp3.Enabled = enable;
            // Recomputed for alarm 1 because enable was overwritten by alarm 3 just above. These
            // labels and the high-limit box belong to alarm 1.
            enable = !checkBox_no_change.Checked && checkBox_alarm_enable1.Checked;
            label_temp_alarm_type1.Enabled = enable;
            label_temp_alarm_delay1.Enabled = enable;
            label_temp_alarm_low.Enabled = enable;
            label_temp_alarm_high.Enabled = enable;
            label_alarm_high_c_f.Enabled = enable;
            comboBox_alarm_high.Enabled = enable;

            //temperature-humidity config
            if (checkBox_no_change.Checked)
            {
                checkBox_alarm_enable_hum.Enabled = false;
                enable = false;
            }
            else
            {
                try
                {
                    // The humidity alarm switch is enabled only when the barcode starts with
                    // HW_Temp_Hum_Serial_Head. A barcode shorter than two characters makes
                    // Substring throw, and the catch leaves the switch as it was. This branch
                    // never disables it.
                    if (textBox_barcode.Text.Substring(0, 2) == HW_Temp_Hum_Serial_Head)
                    {
                        checkBox_alarm_enable_hum.Enabled = true;
                    }

                }
                catch (Exception) { }


                // Humidity detail controls follow the switch's Checked state, even if the switch
                // itself was not enabled above.
                enable = checkBox_alarm_enable_hum.Checked;
            }

            comboBox_alarm_type_hum.Enabled = enable;
            comboBox_alarm_delay_hum.Enabled = enable;
            comboBox_alarm_delay_unit_hum.Enabled = enable;
            comboBox_alarm_high_hum.Enabled = enable;
            comboBox_alarm_low_hum.Enabled = enable;
            label_hum_alarm_type.Enabled = enable;
            label_hum_alarm_delay.Enabled = enable;
            label_hum_alarm_low.Enabled = enable;
            label_hum_alarm_high.Enabled = enable;
            label_alarm_high_c_f_hum.Enabled = enable;
            label_alarm_low_c_f_hum.Enabled = enable;

            // When unlocked, each feature checkbox is enabled, and each label is greyed or active
            // to match whether its own box is ticked. checkBox_open_detect keeps its Enabled state
            // here; only its label follows it.
            if (checkBox_no_change.Checked)
            {
                enable = false;
                label_manual_stop.Enabled = enable;
                checkBox_manual_stop_enable.Enabled = enable;
                label_restart.Enabled = enable;
                checkBox_restart_enable.Enabled = enable;
                label_auto_config.Enabled = enable;
                checkBox_auto_config.Enabled = enable;
                label_open_detect.Enabled = enable;
                label_usbNoStop.Enabled = enable;
                checkBox_usbNoStop.Enabled = enable;
            }
            else
            {
                checkBox_manual_stop_enable.Enabled = true;
                checkBox_restart_enable.Enabled = true;
                checkBox_auto_config.Enabled = true;
                checkBox_usbNoStop.Enabled = true;
                label_manual_stop.Enabled = checkBox_manual_stop_enable.Checked;
                label_restart.Enabled = checkBox_restart_enable.Checked;
                label_auto_config.Enabled = checkBox_auto_config.Checked;
                label_open_detect.Enabled = checkBox_open_detect.Checked;
                label_usbNoStop.Enabled = checkBox_usbNoStop.Checked;
            }
            label20.Enabled = !checkBox_no_change.Checked;
            // Locking also stops changes to the serial option and serial auto-increment, so the
            // barcode state set above stays fixed.
            checkBox_serial_number.Enabled = !checkBox_no_change.Checked;
            label3.Enabled = !checkBox_no_change.Checked;
            checkBox_serial_auto_add.Enabled = !checkBox_no_change.Checked;

            label9.Enabled = !checkBox_no_change.Checked;  
            label11.Enabled = !checkBox_no_change.Checked;
            textBox_device_temp_low.Enabled = !checkBox_no_change.Checked;
            textBox_device_temp_high.Enabled = !checkBox_no_change.Checked;
            label10.Enabled = !checkBox_no_change.Checked;
            label12.Enabled = !checkBox_no_change.Checked;
            textBox_device_hum_low.Enabled = !checkBox_no_change.Checked;
            textBox_device_hum_high.Enabled = !checkBox_no_change.Checked;
            textBox_device_voltage_low.Enabled = !checkBox_no_change.Checked;
            textBox_device_voltage_high.Enabled = !checkBox_no_change.Checked;


            label18.Enabled = !checkBox_no_change.Checked;
            label17.Enabled = !checkBox_no_change.Checked;
            label15.Enabled = !checkBox_no_change.Checked;
            label14.Enabled = !checkBox_no_change.Checked;
            label13.Enabled = !checkBox_no_change.Checked;

            checkBox_format.Enabled = !checkBox_no_change.Checked;
            checkBox_allow_config.Enabled = !checkBox_no_change.Checked;
            // The language, help and device menus are blocked while locked, so set_worldwide
            // cannot rebuild the combo boxes during that time.
            languagesToolStripMenuItem.Enabled = !checkBox_no_change.Checked;
            helpToolStripMenuItem.Enabled = !checkBox_no_change.Checked;
            deviceToolStripMenuItem.Enabled = !checkBox_no_change.Checked;


            label27.Enabled = !checkBox_no_change.Checked;
            label29.Enabled = !checkBox_no_change.Checked;
            checkBox_scan_code_gun.Enabled = !checkBox_no_change.Checked;
            // Runs last, so scanner mode with the serial option on re-enables the barcode box even
            // when the form is locked.
            if ((checkBox_serial_number.Checked) && (checkBox_scan_code_gun.Checked))
            {
                textBox_barcode.Enabled = true;
            }
        }

        private void checkBox_allow_config_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking enables writing directly. Unticking hands the write button's state to
            // hardware_check, but only while a device handle is open; with no handle the button
            // keeps its current state.
            if (checkBox_allow_config.Checked)
            {
                button_write.Enabled = true;
            }
            else if (usb_class.HidHandle != 0)
            {
                hardware_check();
            }
        }

        /// <summary>
        /// The three strings go into form fields rather than the dialog constructor, and they are
        /// assigned before ShowDialog so they are already in place when the modal dialog opens. The
        /// dialog is disposed as soon as it closes.
        /// </summary>
        public void msgbox_error_show(string error_str, string title_string, string button_str)     //标题,第三个参数是用来告知log点击了哪个（多选）的按钮
        {
            msgboxError msg_box = new msgboxError();
            msgbox_Error_str = error_str;
            msgbox_Error_title_str = title_string;
            msgbox_Error_button_str = button_str;
            msg_box.ShowDialog();
            msg_box.Dispose();
        }

        private void main_form_Shown(object sender, EventArgs e)
        {
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void comboBox_temp_start_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void howToUseToolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }


        //---------------scanner-gun setting------------

        private void checkBox_scan_code_gun_CheckedChanged(object sender, EventArgs e)
        {
            // Turning scanner mode on moves focus to the barcode box and empties it, ready for the
            // next scan.
            if (this.checkBox_scan_code_gun.Checked)
            {
                this.textBox_barcode.Focus();
                this.textBox_barcode.Text = "";
            }
        }

        private void textBox_barcode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Scanner keystrokes arrive in quick bursts. If the box is partly filled (not 0 and
            // not 9 characters) and more than 50 ms have passed since the last key, the partial
            // text is dropped and this key is swallowed. So slow manual typing keeps restarting,
            // while a scan completes.
            if ((checkBox_serial_number.Checked) && (checkBox_scan_code_gun.Checked))
            {
                DateTime now_time = DateTime.Now;
                if ((textBox_barcode.TextLength != 0) && (textBox_barcode.TextLength != 9))
                {
                    if (now_time.Subtract(textBox_barcode_time).TotalMilliseconds > 50)
                    {
                        textBox_barcode.Text = "";
                        e.Handled = true;
                    }
                }
                // The time is recorded for every key in scanner mode, including swallowed ones, so
                // the next gap is measured from this key.
                textBox_barcode_time = DateTime.Now;
            }
        }

        private void textBox_barcode_TextChanged(object sender, EventArgs e)
        {
            // scan_code_gun_flag guards against re-entry, because the Text assignments below raise
            // TextChanged again. Every path except the catch clears it at the end, and the catch
            // clears it before returning.
            if ((checkBox_serial_number.Checked) && (checkBox_scan_code_gun.Checked) && (scan_code_gun_flag == false))
            {
                scan_code_gun_flag = true;
                // Only a nine-character value is checked. It needs one of the listed two-character
                // prefixes and seven characters that parse as Int32, for example "CS0001234". A
                // wrong prefix clears the box, and a non-numeric tail leaves the text in place.
                if (textBox_barcode.Text.Length == 9)
                {
                    if ((textBox_barcode.Text.Substring(0, 2) == "CS") ||(textBox_barcode.Text.Substring(0, 2) == "C1") ||(textBox_barcode.Text.Substring(0, 2) == HW_Temp_Serial_Head) || (textBox_barcode.Text.Substring(0, 2) == "SS") || (textBox_barcode.Text.Substring(0, 2) == HW_Temp_Hum_Serial_Head) || (textBox_barcode.Text.Substring(0, 2) == "GS") || (textBox_barcode.Text.Substring(0, 2) == "ML"))
                    {
                        try
                        {
                            Convert.ToInt32(textBox_barcode.Text.Substring(2, 7));
                            textBox_barcode.BackColor = Color.White;
                            msgbox_int_select = true;
                            // Writes the configuration exactly as the write button does, with null
                            // sender and args. msgbox_int_select is set to true just before. The
                            // box is then refocused and cleared for the next serial.
                            button_write_Click(null, null);
                            System.Threading.Thread.Sleep(500);
                            textBox_barcode.Focus();
                            textBox_barcode.Text = "";
                        }
                        catch {
                            scan_code_gun_flag = false;
                            return;
                        }
                    }
                    else
                    {
                        textBox_barcode.Text = "";
                    }
                }
            }
            scan_code_gun_flag = false;
        }

        //=========================N2 CO2 setting===========================
        private void textBox_n2_adjust_KeyPress(object sender, KeyPressEventArgs e)
        {
            // With adjustment off, every key is rejected and the value is forced to "0". With it
            // on, the same filter as the temperature boxes applies, so '-' is allowed.
            e.Handled = true;
            if (checkBox_n2_adjust.Checked)
            {
                if (char.IsNumber(e.KeyChar) || (e.KeyChar == 8) || (e.KeyChar == '.') || (e.KeyChar == '-'))
                {
                    if (e.KeyChar == '.')
                    {
                        if (textBox_n2_adjust.Text.IndexOf(".") == -1 && textBox_n2_adjust.SelectionStart > 0)
                        {
                            e.Handled = false;
                        }
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            else
            {
                textBox_n2_adjust.Text = "0";
            }
        }

        private void textBox_n2_adjust_Leave(object sender, EventArgs e)
        {
            try
            {
                // One-decimal normalisation, for example "1" becomes "1.0". Text that does not
                // parse is left unchanged.
                textBox_n2_adjust.Text = Convert.ToDouble(textBox_n2_adjust.Text).ToString("0.0");
            }
            catch (Exception) { }
        }

        private void comboBox_alarm_low_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void DataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the detail data form modally, so the main form waits until it closes.
            detail_data_form.ShowDialog();
        }

   
        //make the 30s is flexible, not 30 as it always is. when you are choosing max unit.
        private void comboBox_interval_unit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The lock only applies when comboBox_testWakeup is at index 0. In that case choosing
            // the seconds unit fixes the interval at 30 and disables it, and any other unit makes
            // it editable again. The unit is matched by its displayed text in the current
            // language.
            if (comboBox_testWakeup.SelectedIndex == 0)
            {
                if (comboBox_interval_unit.Text == sec_jm[worldwide_index])
                {
                    comboBox_interval.Text = "30";
                    comboBox_interval.Enabled = false;
                }
                else
                {
                    comboBox_interval.Enabled = true;
                }
            }
        }

        private void languagesToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
    }
}
