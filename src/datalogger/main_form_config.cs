/*
 * Sets up and runs the configuration screen of the logger program. On load it fills the delay,
 * interval, cycle, alarm and humidity drop-downs with their allowed values and sets defaults. It
 * also creates the record.csv header if the file is missing, connects over USB and starts the
 * hardware timer. Event handlers then keep the screen consistent while the user edits: they
 * convert the temperature fields between Celsius and Fahrenheit, enable only the controls the
 * chosen start type and alarm switches use, filter keystrokes, and cap the trip message at 120
 * bytes. Writing a configuration first runs hex_file_check, which compares the CRC-32 of the
 * single .hex file with the decimal value stored in eto.bin; only on a match does it call
 * device_config, and the shared flag TS_zy stays true for that span.
 */
using System;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace datalogger
{
    public partial class main_form : Form
    {
#region main_form
        /// <summary>
        /// Runs once when the form loads. The drop-down item lists it builds are the ones the unit
        /// handlers below later clear and rebuild. Defaults written here as text ("Manual",
        /// "Delay", "Min", "Single") set the state the start-type and alarm handlers react to.
        /// </summary>
        private void main_form_Load(object sender, EventArgs e)
        {
            version_str = "SS Software V3.10";
            comboBox_time_zone.Text = "UTC+8";
            comboBox_reportLan.SelectedIndex = 0;
            version_str = "Calnoto";
            comboBox_time_zone.Text = "UTC+2";
            label_usbNoStop.Visible = false;
            checkBox_usbNoStop.Visible = false;

            //版本
            label_logo.Visible = false;
            textBox_setLogo.Visible = false;
            checkBox_setLogo.Visible = false;
            // Ticking checkBox_tsConfig here is what TS_enable copies near the end of this method.
            checkBox_tsConfig.Checked = true;

            //无换气功能
            ZWToolStripMenuItem1.Visible = false;

            //无俄文
            russionToolStripMenuItem.Visible = false;

            // The window title is taken from version_str and copied into title_str further down.
            Text = version_str;
            int i;


            //有断电问题，导致自动启动出问题，限时
            if (checkBox_timecontrol.Checked == true)
            {
                // Reached only when the time-control box is ticked. The block fires only when both
                // the year test and the month test pass, then shows a message and asks the
                // application to exit. Application.Exit returns to the caller, so the rest of this
                // method still runs.
                DateTime dt = System.DateTime.Now;
                if ((dt.Year >= 2025) && (dt.Month > 10))
                {
                    System.Windows.Forms.MessageBox.Show("error-2025-10");
                    System.Windows.Forms.Application.Exit();
                }
            }
            // Resets the message length counter and gives Message_buf a new 255-byte buffer, so
            // any earlier content is dropped.
            s_all.message_len = 0;
            Message_buf = new byte[255];
            //工作方式控件
            comboBox_start_mode.Text = "Manual";
            comboBox_start_type.Text = "Delay";
            // Start-delay choices run 0 to 99; with the "Min" unit set below, the default is a
            // one-minute delay.
            for (i = 0; i < 100; i++)
            {
                comboBox_start_delay.Items.Add(i.ToString());
            }
            comboBox_start_delay.Text = "1";
            comboBox_start_delay_unit.Text = "Min";
            // Seeds the start-time picker with the current local time as a string, which the
            // picker parses back using the current culture.
            dateTimePicker_t.Text = System.DateTime.Now.ToLongTimeString();

            // Interval choices start at 1, so a zero interval is not offered; cycle choices below
            // run 1 to 200.
            for (i = 1; i < 100; i++)
            {
                comboBox_interval.Items.Add(i.ToString());
            }
            comboBox_interval.Text = "1";
            comboBox_interval_unit.Text = "Min";
            for (i = 1; i < 201; i++)
            {
                comboBox_cycle.Items.Add(i.ToString());
            }
            comboBox_cycle.Text = "1";
            comboBox_cycle_unit.Text = "Day";
            //报警控件
            comboBox_alarm_type1.Text = "Single";
            comboBox_alarm_type2.Text = "Single";
            comboBox_alarm_type3.Text = "Single";
            // All three alarm delay lists get the same 0 to 99 range, and each defaults to 5
            // minutes.
            for (i = 0; i < 100; i++)
            {
                comboBox_alarm_delay1.Items.Add(i.ToString());
                comboBox_alarm_delay2.Items.Add(i.ToString());
                comboBox_alarm_delay3.Items.Add(i.ToString());
            }
            comboBox_alarm_delay1.Text = "5";
            comboBox_alarm_delay2.Text = "5";
            comboBox_alarm_delay3.Text = "5";
            comboBox_alarm_delay_unit1.Text = "Min";
            comboBox_alarm_delay_unit2.Text = "Min";
            comboBox_alarm_delay_unit3.Text = "Min";
            // The temperature lists are filled in whole Celsius degrees from HW_min_temp_level_C
            // to HW_max_temp_level_C inclusive. The unit handlers replace these items with the
            // Fahrenheit range when Fahrenheit is chosen.
            for (i = HW_min_temp_level_C; i <= HW_max_temp_level_C; i++)
            {
                comboBox_alarm_high.Items.Add(i.ToString());
            }
            for (i = HW_min_temp_level_C; i <= HW_max_temp_level_C; i++)
            {
                comboBox_alarm_temp1.Items.Add(i.ToString());
                comboBox_alarm_temp2.Items.Add(i.ToString());
                comboBox_alarm_temp3.Items.Add(i.ToString());
            }
            comboBox_alarm_type_hum.Text = "Single";
            for (i = 0; i < 100; i++)
            {
                comboBox_alarm_delay_hum.Items.Add(i.ToString());
            }
            comboBox_alarm_delay_hum.Text = "5";
            comboBox_alarm_delay_unit_hum.Text = "Min";
            // Humidity thresholds offer 1 to 99; the key filters further down still let the user
            // type a decimal value.
            for (i = 1; i < 100; i++)
            {
                comboBox_alarm_high_hum.Items.Add(i.ToString());
            }
            for (i = 1; i < 100; i++)
            {
                comboBox_alarm_low_hum.Items.Add(i.ToString());
            }
            label_hardware_status.Text = "";
            // The two start-temperature lists are filled only here, in Celsius. The unit handlers
            // convert their text but do not rebuild these item lists.
            for (i = HW_min_temp_level_C; i <= HW_max_temp_level_C; i++)
            {
                comboBox_start_mode_temp_l.Items.Add(i.ToString());
            }
            for (i = HW_min_temp_level_C; i <= HW_max_temp_level_C; i++)
            {
                comboBox_start_mode_temp_h.Items.Add(i.ToString());
            }
            comboBox_temp_start.SelectedIndex = 0;
            // The header row is written only when record.csv does not exist in the working
            // directory, so an existing file keeps its rows and never gets a second header.
            if (File.Exists("record.csv") == false)
            {
                sw = File.AppendText("record.csv");
                sw.WriteLine("Serial Number,Wake Up,Record Interval,Record Cycle,Start Delay,TimeZone,Time,Language,Start Type,Manual Stop,USB Stop,Restart,Temp Unit,Alarm1 Type,Alarm1 Delay,Alarm1 HL,Alarm1 Temp.,Alarm2 Type,Alarm2 Delay,Alarm2 HL,Alarm2 Temp.,Alarm3 Type,Alarm3 Delay,Alarm3 HL,Alarm3 Temp.,Trip Info.,Device Type,Hardware Check,Serial Number,Vol,Temp. Now,Low,High,Back");
                sw.Close();
            }

            // Any exception from set_worldwide("en") is swallowed so that loading continues.
            try
            {
                set_worldwide("en");
            }
            catch(Exception)
            {

            }
            // Of the three power pictures, only the no-power one starts visible.
            pictureBox_full_power.Visible = false;
            pictureBox_middle_power.Visible = false;
            pictureBox_no_power.Visible = true;
            title_str = Text;
            // Each label's enabled state is copied from its check box, so the labels match the
            // defaults before any CheckedChanged event runs.
            label_usbNoStop.Enabled = checkBox_usbNoStop.Checked;
            label_manual_stop.Enabled = checkBox_manual_stop_enable.Checked;
            label_restart.Enabled = checkBox_restart_enable.Checked;
            label_auto_config.Enabled = checkBox_auto_config.Checked;
            label_open_detect.Enabled = checkBox_open_detect.Checked;
            label_open_detect.Visible = false;
            checkBox_open_detect.Visible = false;
            // The USB connection is attempted before the hardware timer is enabled, so timer ticks
            // start only after usb_connect has returned.
            usb_class.usb_connect();
            timer_hardware.Enabled = true;

            // TS_enable simply mirrors checkBox_tsConfig, which this method ticked above.
            if(checkBox_tsConfig.Checked)
            {
                TS_enable = true;
            }
            else
            {
                TS_enable = false;
            }
            // Only slot 0 of the usb tables is set here.
            usb.TS_deviceMaxPoints[0] = 16000;
            usb.TS_deviceDeviceType[0] = "SS";

            comboBox_testWakeup.SelectedIndex = 0;
        }

        /// <summary>
        /// Disposes usb_class when the window closes, pairing with the usb_connect call made during
        /// load.
        /// </summary>
        private void main_form_FormClosed(object sender, FormClosedEventArgs e)
        {
            usb_class.Dispose();
        }
        #endregion
#region config

        private void radioButton_c_CheckedChanged(object sender, EventArgs e)
        {
            label_alarm_high_c_f.Text = radioButton_c.Text;
            label_alarm_temp_c_f1.Text = radioButton_c.Text;
            label_alarm_temp_c_f2.Text = radioButton_c.Text;
            label_alarm_temp_c_f3.Text = radioButton_c.Text;
            double tempcf;
            int i;
            if (radioButton_c.Checked == true)
            {
                // Fahrenheit to Celsius, shown with one decimal: 98.6 gives (98.6 - 32) * 5 / 9 =
                // 37.0, and 32 gives 0.0.
                tempcf = (Convert.ToDouble(comboBox_alarm_high.Text) - 32) * 5.0 / 9.0;
                comboBox_alarm_high.Text = tempcf.ToString("0.0");
                tempcf = (Convert.ToDouble(comboBox_alarm_temp1.Text) - 32) * 5.0 / 9.0;
                comboBox_alarm_temp1.Text = tempcf.ToString("0.0");
                tempcf = (Convert.ToDouble(comboBox_alarm_temp2.Text) - 32) * 5.0 / 9.0;
                comboBox_alarm_temp2.Text = tempcf.ToString("0.0");
                tempcf = (Convert.ToDouble(comboBox_alarm_temp3.Text) - 32) * 5.0 / 9.0;
                comboBox_alarm_temp3.Text = tempcf.ToString("0.0");
                // The start-temperature bounds are converted too, but their item lists stay as
                // load filled them.
                tempcf = (Convert.ToDouble(comboBox_start_mode_temp_l.Text) - 32) * 5.0 / 9.0;
                comboBox_start_mode_temp_l.Text = tempcf.ToString("0.0");
                tempcf = (Convert.ToDouble(comboBox_start_mode_temp_h.Text) - 32) * 5.0 / 9.0;
                comboBox_start_mode_temp_h.Text = tempcf.ToString("0.0");
            }
            // The four alarm values are saved before the lists are cleared and written back after
            // the rebuild. Writing them back with plain ToString drops the one-decimal format, so
            // "37.0" comes back as "37".
            double tempcf1 = Convert.ToDouble(comboBox_alarm_temp1.Text);
            double tempcf2 = Convert.ToDouble(comboBox_alarm_temp2.Text);
            double tempcf3 = Convert.ToDouble(comboBox_alarm_temp3.Text);
            double tempcfhigh = Convert.ToDouble(comboBox_alarm_high.Text);
            comboBox_alarm_temp1.Items.Clear();
            comboBox_alarm_temp2.Items.Clear();
            comboBox_alarm_temp3.Items.Clear();
            comboBox_alarm_high.Items.Clear();
            // Both branches restore the same saved values; they differ only in whether the Celsius
            // or the Fahrenheit hardware bounds fill the lists.
            if (radioButton_c.Checked == true)
            {
                for (i = HW_min_temp_level_C; i <= HW_max_temp_level_C; i++)
                {
                    comboBox_alarm_temp1.Items.Add(i.ToString());
                    comboBox_alarm_temp2.Items.Add(i.ToString());
                    comboBox_alarm_temp3.Items.Add(i.ToString());
                    comboBox_alarm_high.Items.Add(i.ToString());
                }
                comboBox_alarm_temp1.Text = tempcf1.ToString();
                comboBox_alarm_temp2.Text = tempcf2.ToString();
                comboBox_alarm_temp3.Text = tempcf3.ToString();
                comboBox_alarm_high.Text = tempcfhigh.ToString();
            }
            else
            {
                for (i = HW_min_temp_level_F; i <= HW_max_temp_level_F; i++)
                {
                    comboBox_alarm_temp1.Items.Add(i.ToString());
                    comboBox_alarm_temp2.Items.Add(i.ToString());
                    comboBox_alarm_temp3.Items.Add(i.ToString());
                    comboBox_alarm_high.Items.Add(i.ToString());
                }
                comboBox_alarm_temp1.Text = tempcf1.ToString();
                comboBox_alarm_temp2.Text = tempcf2.ToString();
                comboBox_alarm_temp3.Text = tempcf3.ToString();
                comboBox_alarm_high.Text = tempcfhigh.ToString();
            }
        }

        private void radioButton_c_Click(object sender, EventArgs e)
        {

        }

        private void radioButton_f_CheckedChanged(object sender, EventArgs e)
        {
            label_alarm_high_c_f.Text = radioButton_f.Text;
            label_alarm_temp_c_f1.Text = radioButton_f.Text;
            label_alarm_temp_c_f2.Text = radioButton_f.Text;
            label_alarm_temp_c_f3.Text = radioButton_f.Text;
            double tempcf;
            int i;
            if (radioButton_f.Checked == true)
            {
                // Celsius to Fahrenheit, shown with one decimal: 37 gives 37 * 9 / 5 + 32 = 98.6,
                // and -20 gives -4.0.
                tempcf = Convert.ToDouble(comboBox_alarm_high.Text) * 9 / 5 + 32;
                comboBox_alarm_high.Text = tempcf.ToString("0.0");
                tempcf = Convert.ToDouble(comboBox_alarm_temp1.Text) * 9 / 5 + 32;
                comboBox_alarm_temp1.Text = tempcf.ToString("0.0");
                tempcf = Convert.ToDouble(comboBox_alarm_temp2.Text) * 9 / 5 + 32;
                comboBox_alarm_temp2.Text = tempcf.ToString("0.0");
                tempcf = Convert.ToDouble(comboBox_alarm_temp3.Text) * 9 / 5 + 32;
                comboBox_alarm_temp3.Text = tempcf.ToString("0.0");
                tempcf = Convert.ToDouble(comboBox_start_mode_temp_l.Text) * 9 / 5 + 32;
                comboBox_start_mode_temp_l.Text = tempcf.ToString("0.0");
                tempcf = Convert.ToDouble(comboBox_start_mode_temp_h.Text) * 9 / 5 + 32;
                comboBox_start_mode_temp_h.Text = tempcf.ToString("0.0");
            }
            double tempcf1 = Convert.ToDouble(comboBox_alarm_temp1.Text);
            double tempcf2 = Convert.ToDouble(comboBox_alarm_temp2.Text);
            double tempcf3 = Convert.ToDouble(comboBox_alarm_temp3.Text);
            double tempcfhigh = Convert.ToDouble(comboBox_alarm_high.Text);
            comboBox_alarm_temp1.Items.Clear();
            comboBox_alarm_temp2.Items.Clear();
            comboBox_alarm_temp3.Items.Clear();
            comboBox_alarm_high.Items.Clear();
            // The range choice tests radioButton_c, not radioButton_f, so both unit handlers
            // choose the same list for the same button state whichever of them fires.
            if (radioButton_c.Checked == true)
            {
                for (i = HW_min_temp_level_C; i <= HW_max_temp_level_C; i++)
                {
                    comboBox_alarm_temp1.Items.Add(i.ToString());
                    comboBox_alarm_temp2.Items.Add(i.ToString());
                    comboBox_alarm_temp3.Items.Add(i.ToString());
                    comboBox_alarm_high.Items.Add(i.ToString());
                }
                comboBox_alarm_temp1.Text = tempcf1.ToString();
                comboBox_alarm_temp2.Text = tempcf2.ToString();
                comboBox_alarm_temp3.Text = tempcf3.ToString();
                comboBox_alarm_high.Text = tempcfhigh.ToString();
            }
            else
            {
                for (i = HW_min_temp_level_F; i <= HW_max_temp_level_F; i++)
                {
                    comboBox_alarm_temp1.Items.Add(i.ToString());
                    comboBox_alarm_temp2.Items.Add(i.ToString());
                    comboBox_alarm_temp3.Items.Add(i.ToString());
                    comboBox_alarm_high.Items.Add(i.ToString());
                }
                comboBox_alarm_temp1.Text = tempcf1.ToString();
                comboBox_alarm_temp2.Text = tempcf2.ToString();
                comboBox_alarm_temp3.Text = tempcf3.ToString();
                comboBox_alarm_high.Text = tempcfhigh.ToString();
            }
        }

        private void radioButton_f_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Accepts either the English or the Chinese text of each start type, so the comparison
        /// works in both UI languages. Text that matches none of the three leaves every control as
        /// it was.
        /// </summary>
        private void comboBox_start_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Delay start: the delay box and its unit are live, and the start-time picker is off.
            if ((comboBox_start_type.Text == "Delay") || (comboBox_start_type.Text == "延时"))
            {
                pictureBox_temp_start.Visible = false;
                panel2.Visible = false;
                comboBox_start_delay.Enabled = true;
                label_start_delay.Enabled = true;
                comboBox_start_delay_unit.Enabled = true;
                dateTimePicker_t.Enabled = false;
                label_start_time.Enabled = false;
            }
            else if ((comboBox_start_type.Text == "Timing") || (comboBox_start_type.Text == "定时"))
            {
                pictureBox_temp_start.Visible = false;
                panel2.Visible = false;
                comboBox_start_delay.Enabled = false;
                label_start_delay.Enabled = false;
                comboBox_start_delay_unit.Enabled = false;
                dateTimePicker_t.Enabled = true;
                label_start_time.Enabled = true;
            }
            else if ((comboBox_start_type.Text == "Temperature") || (comboBox_start_type.Text == "温度"))
            {
                // Temperature start shows the temperature panel. In this mode the delay controls
                // act as a timeout and are enabled only when checkBox_time_out is ticked.
                pictureBox_temp_start.Visible = true;
                panel2.Visible = true;
                dateTimePicker_t.Enabled = false;
                label_start_time.Enabled = false;
                if (checkBox_time_out.Checked == false)
                {
                    comboBox_start_delay.Enabled = false;
                    label_start_delay.Enabled = false;
                    comboBox_start_delay_unit.Enabled = false;
                    label_time_out.Enabled = false;
                }
                else
                {
                    comboBox_start_delay.Enabled = true;
                    label_start_delay.Enabled = true;
                    comboBox_start_delay_unit.Enabled = true;
                    label_time_out.Enabled = true;
                }
            }
        }

        private void checkBox_time_out_CheckedChanged(object sender, EventArgs e)
        {
            // Only applies while the start type is Temperature; in Delay or Timing mode the delay
            // controls belong to the start type handler and are left alone.
            if ((comboBox_start_type.Text == "Temperature") || (comboBox_start_type.Text == "温度"))
            {
                comboBox_start_delay.Enabled = checkBox_time_out.Checked;
                comboBox_start_delay_unit.Enabled = checkBox_time_out.Checked;
                label_time_out.Enabled = checkBox_time_out.Checked;
                label_start_delay.Enabled = checkBox_time_out.Checked;
            }
        }

        /// <summary>
        /// Rejects every key by default and lets through only digits, backspace (code 8), minus,
        /// and a decimal point. The point is allowed only if the text has none yet and the caret is
        /// not at position 0, so ".5" cannot be typed but "0.5" can. The test reads
        /// comboBox_start_mode_temp_l whichever control raised the event. Minus is not limited by
        /// position or count.
        /// </summary>
        private void comboBox_start_mode_temp_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
            if (Char.IsNumber(e.KeyChar) || (e.KeyChar == 8) || e.KeyChar == '.' || e.KeyChar == '-')
            {
                if (e.KeyChar == '.')
                {
                    if ((comboBox_start_mode_temp_l.Text.IndexOf(".") == -1) && (comboBox_start_mode_temp_l.SelectionStart > 0))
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

        /// <summary>
        /// Normalises the low start temperature to one decimal when focus leaves, e.g. "5" becomes
        /// "5.0". Text that does not parse throws inside the try, the exception is swallowed, and
        /// the text is left unchanged.
        /// </summary>
        private void comboBox_start_mode_temp_Leave(object sender, EventArgs e)
        {
            try
            {
                comboBox_start_mode_temp_l.Text = Convert.ToDouble(comboBox_start_mode_temp_l.Text).ToString("0.0");
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Same filter as the low bound, applied to comboBox_start_mode_temp_h.
        /// </summary>
        private void comboBox_start_mode_temp_h_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
            if (Char.IsNumber(e.KeyChar) || (e.KeyChar == 8) || e.KeyChar == '.' || e.KeyChar == '-')
            {
                if (e.KeyChar == '.')
                {
                    if ((comboBox_start_mode_temp_h.Text.IndexOf(".") == -1) && (comboBox_start_mode_temp_h.SelectionStart > 0))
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

        /// <summary>
        /// Reformats the high bound to one decimal on leaving; unparsable text is left as typed.
        /// </summary>
        private void comboBox_start_mode_temp_h_Leave(object sender, EventArgs e)
        {
            try
            {
                comboBox_start_mode_temp_h.Text = Convert.ToDouble(comboBox_start_mode_temp_h.Text).ToString("0.0");
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Allows only digits and backspace. A digit is refused once the text already holds three
        /// or more characters, so "999" is the longest value that can be typed. Backspace is always
        /// allowed.
        /// </summary>
        private void comboBox_start_delay_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsNumber(e.KeyChar) || (e.KeyChar == 8))
            {
                if ((e.KeyChar != 8) && (comboBox_start_delay.Text.Length > 2))
                {
                    e.Handled = true;
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same three-digit cap as the start delay, so intervals above 999 cannot be typed.
        /// </summary>
        private void comboBox_interval_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsNumber(e.KeyChar) || (e.KeyChar == 8))
            {
                if ((e.KeyChar != 8) && (comboBox_interval.Text.Length > 2))
                {
                    e.Handled = true;
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Digits and backspace only, with no length cap, unlike the delay and interval boxes.
        /// </summary>
        private void comboBox_cycle_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsNumber(e.KeyChar) || (e.KeyChar == 8))
            {
            }
            else
            {
                e.Handled = true;
            }
        }

        private void comboBox_alarm_delay1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsNumber(e.KeyChar) || (e.KeyChar == 8))
            {
            }
            else
            {
                e.Handled = true;
            }
        }

        private void comboBox_alarm_delay2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsNumber(e.KeyChar) || (e.KeyChar == 8))
            {
            }
            else
            {
                e.Handled = true;
            }
        }

        private void comboBox_alarm_delay3_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsNumber(e.KeyChar) || (e.KeyChar == 8))
            {
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Temperature key filter for the high alarm: digits, backspace, minus, and one decimal
        /// point that cannot be the first character.
        /// </summary>
        private void comboBox_alarm_high_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
            if (Char.IsNumber(e.KeyChar) || (e.KeyChar == 8) || e.KeyChar == '.' || e.KeyChar == '-')
            {
                if (e.KeyChar == '.')
                {
                    if ((comboBox_alarm_high.Text.IndexOf(".") == -1) && (comboBox_alarm_high.SelectionStart > 0))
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

        /// <summary>
        /// Reformats the high alarm to one decimal on leaving; parse failures are ignored.
        /// </summary>
        private void comboBox_alarm_high_Leave(object sender, EventArgs e)
        {
            try
            {
                comboBox_alarm_high.Text = Convert.ToDouble(comboBox_alarm_high.Text).ToString("0.0");
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Same temperature key filter as the high alarm, applied to alarm 1.
        /// </summary>
        private void comboBox_alarm_temp1_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
            if (Char.IsNumber(e.KeyChar) || (e.KeyChar == 8) || e.KeyChar == '.' || e.KeyChar == '-')
            {
                if (e.KeyChar == '.')
                {
                    if ((comboBox_alarm_temp1.Text.IndexOf(".") == -1) && (comboBox_alarm_temp1.SelectionStart > 0))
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

        private void comboBox_alarm_temp1_Leave(object sender, EventArgs e)
        {
            try
            {
                comboBox_alarm_temp1.Text = Convert.ToDouble(comboBox_alarm_temp1.Text).ToString("0.0");
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Same temperature key filter, for alarm 2.
        /// </summary>
        private void comboBox_alarm_temp2_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
            if (Char.IsNumber(e.KeyChar) || (e.KeyChar == 8) || e.KeyChar == '.' || e.KeyChar == '-')
            {
                if (e.KeyChar == '.')
                {
                    if ((comboBox_alarm_temp2.Text.IndexOf(".") == -1) && (comboBox_alarm_temp2.SelectionStart > 0))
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

        private void comboBox_alarm_temp2_Leave(object sender, EventArgs e)
        {
            try
            {
                comboBox_alarm_temp2.Text = Convert.ToDouble(comboBox_alarm_temp2.Text).ToString("0.0");
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Same temperature key filter, for alarm 3.
        /// </summary>
        private void comboBox_alarm_temp3_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
            if (Char.IsNumber(e.KeyChar) || (e.KeyChar == 8) || e.KeyChar == '.' || e.KeyChar == '-')
            {
                if (e.KeyChar == '.')
                {
                    if ((comboBox_alarm_temp3.Text.IndexOf(".") == -1) && (comboBox_alarm_temp3.SelectionStart > 0))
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

        private void comboBox_alarm_temp3_Leave(object sender, EventArgs e)
        {
            try
            {
                comboBox_alarm_temp3.Text = Convert.ToDouble(comboBox_alarm_temp3.Text).ToString("0.0");
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Digits and backspace only for the humidity alarm delay, with no length cap.
        /// </summary>
        private void comboBox_alarm_delay_hum_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsNumber(e.KeyChar) || (e.KeyChar == 8))
            {
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Humidity filter: like the temperature filters, but without minus, so negative values
        /// cannot be typed.
        /// </summary>
        private void comboBox_alarm_high_hum_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
            if (Char.IsNumber(e.KeyChar) || (e.KeyChar == 8) || e.KeyChar == '.')
            {
                if (e.KeyChar == '.')
                {
                    if ((comboBox_alarm_high_hum.Text.IndexOf(".") == -1) && (comboBox_alarm_high_hum.SelectionStart > 0))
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

        /// <summary>
        /// Reformats the humidity high limit to one decimal on leaving, e.g. "80" becomes "80.0";
        /// unparsable text is kept.
        /// </summary>
        private void comboBox_alarm_high_hum_Leave(object sender, EventArgs e)
        {
            try
            {
                comboBox_alarm_high_hum.Text = Convert.ToDouble(comboBox_alarm_high_hum.Text).ToString("0.0");
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Same humidity filter as the high limit, applied to the low limit.
        /// </summary>
        private void comboBox_alarm_low_hum_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
            if (Char.IsNumber(e.KeyChar) || (e.KeyChar == 8) || e.KeyChar == '.')
            {
                if (e.KeyChar == '.')
                {
                    if ((comboBox_alarm_low_hum.Text.IndexOf(".") == -1) && (comboBox_alarm_low_hum.SelectionStart > 0))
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

        private void comboBox_alarm_low_hum_Leave(object sender, EventArgs e)
        {
            try
            {
                comboBox_alarm_low_hum.Text = Convert.ToDouble(comboBox_alarm_low_hum.Text).ToString("0.0");
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// While checkBox_no_change is ticked, this returns at once and leaves the alarm 1 controls
        /// in their current enabled state. Otherwise every alarm 1 control and label follows
        /// checkBox_alarm_enable1.
        /// </summary>
        private void checkBox_alarm_enable_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_no_change.Checked == true)
            {
                return;
            }
            comboBox_alarm_type1.Enabled = checkBox_alarm_enable1.Checked;
            comboBox_alarm_delay1.Enabled = checkBox_alarm_enable1.Checked;
            comboBox_alarm_delay_unit1.Enabled = checkBox_alarm_enable1.Checked;
            comboBox_low_high1.Enabled = checkBox_alarm_enable1.Checked;
            comboBox_alarm_temp1.Enabled = checkBox_alarm_enable1.Checked;
            label_temp_alarm_type1.Enabled = checkBox_alarm_enable1.Checked;
            label_temp_alarm_delay1.Enabled = checkBox_alarm_enable1.Checked;
            label_alarm_temp_c_f1.Enabled = checkBox_alarm_enable1.Checked;
        }

        /// <summary>
        /// Same as the alarm 1 handler, for the alarm 2 controls, with the same checkBox_no_change
        /// early return.
        /// </summary>
        private void checkBox_alarm_enable2_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_no_change.Checked == true)
            {
                return;
            }
            comboBox_alarm_type2.Enabled = checkBox_alarm_enable2.Checked;
            comboBox_alarm_delay2.Enabled = checkBox_alarm_enable2.Checked;
            comboBox_alarm_delay_unit2.Enabled = checkBox_alarm_enable2.Checked;
            comboBox_low_high2.Enabled = checkBox_alarm_enable2.Checked;
            comboBox_alarm_temp2.Enabled = checkBox_alarm_enable2.Checked;
            label_temp_alarm_type2.Enabled = checkBox_alarm_enable2.Checked;
            label_temp_alarm_delay2.Enabled = checkBox_alarm_enable2.Checked;
            label_alarm_temp_c_f2.Enabled = checkBox_alarm_enable2.Checked;
        }

        /// <summary>
        /// Same as the alarm 1 handler, for the alarm 3 controls.
        /// </summary>
        private void checkBox_alarm_enable3_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_no_change.Checked == true)
            {
                return;
            }
            comboBox_alarm_type3.Enabled = checkBox_alarm_enable3.Checked;
            comboBox_alarm_delay3.Enabled = checkBox_alarm_enable3.Checked;
            comboBox_alarm_delay_unit3.Enabled = checkBox_alarm_enable3.Checked;
            comboBox_low_high3.Enabled = checkBox_alarm_enable3.Checked;
            comboBox_alarm_temp3.Enabled = checkBox_alarm_enable3.Checked;
            label_temp_alarm_type3.Enabled = checkBox_alarm_enable3.Checked;
            label_temp_alarm_delay3.Enabled = checkBox_alarm_enable3.Checked;
            label_alarm_temp_c_f3.Enabled = checkBox_alarm_enable3.Checked;
        }

        /// <summary>
        /// The humidity controls are live only when the humidity check box is both enabled and
        /// ticked. A disabled box turns them off even if it still shows a tick. Unlike the
        /// temperature alarms, this handler has no checkBox_no_change test.
        /// </summary>
        private void checkBox_alarm_enable_hum_CheckedChanged(object sender, EventArgs e)
        {
            bool enabled;
            if (checkBox_alarm_enable_hum.Enabled == false)
            {
                enabled = false;
            }
            else
            {
                enabled = checkBox_alarm_enable_hum.Checked;
            }
            comboBox_alarm_type_hum.Enabled = enabled;
            comboBox_alarm_delay_hum.Enabled = enabled;
            comboBox_alarm_delay_unit_hum.Enabled = enabled;
            comboBox_alarm_high_hum.Enabled = enabled;
            comboBox_alarm_low_hum.Enabled = enabled;
            label_hum_alarm_type.Enabled = enabled;
            label_hum_alarm_delay.Enabled = enabled;
            label_hum_alarm_low.Enabled = enabled;
            label_hum_alarm_high.Enabled = enabled;
            label_alarm_high_c_f_hum.Enabled = enabled;
            label_alarm_low_c_f_hum.Enabled = enabled;
        }

        /// <summary>
        /// Counts the message in bytes of the system default code page rather than in characters.
        /// When the text reaches 120 characters it is cut back to the first 120 bytes. The
        /// remaining count is 120 minus the byte count, e.g. 100 bytes leaves 20.
        /// </summary>
        private void textBox_message_TextChanged(object sender, EventArgs e)
        {
            if (textBox_message.Text.Length >= 120)
            {
                textBox_message.Text = Encoding.Default.GetString(Encoding.Default.GetBytes(textBox_message.Text), 0 , 120);
            }
            label_message_len.Text = (120 - Encoding.Default.GetBytes(textBox_message.Text).Length).ToString();
            string temp;
            if (worldwide == "en")
                temp = "120 characters maximum, currently characters remaining: ";
            else
                temp = "最大120个英文字符,当前剩余字符数为: ";
            // The prefix language follows the worldwide setting; any value other than "en" gets
            // the Chinese text.
            label_trip_max_char_nums.Text = temp + label_message_len.Text;
        }

        /// <summary>
        /// Once the message holds 120 or more bytes, every key except backspace is refused, and the
        /// text is cut back to its first 120 bytes.
        /// </summary>
        private void textBox_message_KeyPress(object sender, KeyPressEventArgs e)
        {
            if(Encoding.Default.GetBytes(textBox_message.Text).Length >= 120)
            {
                e.Handled = true;
                if (e.KeyChar == 8)
                {
                    e.Handled = false;
                }
                textBox_message.Text = Encoding.Default.GetString(Encoding.Default.GetBytes(textBox_message.Text), 0, 120);
            }

            // GetLineFromCharIndex at the end of the text gives the index of the last line, so
            // adding 1 gives the line count. On the fourth line Enter is refused, which caps typed
            // messages at four lines. Text that already has more than four lines, for example
            // after a paste, turns the box red instead of being cut.
            int lineNum = textBox_message.GetLineFromCharIndex(textBox_message.Text.Length) + 1;
            if(lineNum == 4)
            {
                if((e.KeyChar == '\n') || (e.KeyChar == '\r'))
                {
                    e.Handled = true;
                }
            }
            else if(lineNum > 4)
            {
               textBox_message.BackColor = Color.Red;
            }
        }
        /// <summary>
        /// Standard reflected CRC-32: the register starts at all ones, each byte is XORed into the
        /// low bits, eight shift steps per byte apply the polynomial 0xEDB88320 whenever the low
        /// bit is 1, and the result is inverted at the end. The ASCII bytes "123456789" give
        /// 0xCBF43926, and an empty array gives 0.
        /// </summary>
        public static uint CalculateCRC32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            uint polynomial = 0xEDB88320;

            foreach (byte b in data)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                {
                    if ((crc & 1) != 0)
                        crc = (crc >> 1) ^ polynomial;
                    else
                        crc >>= 1;
                }
            }
            return ~crc;
        }
        /// <summary>
        /// Returns a status code instead of throwing: 0 when the check is off or the CRC matches, 1
        /// when eto.bin is missing, 2 when the hex folder is missing or holds no .hex file, 3 when
        /// it holds more than one, 4 when the CRC differs, and 5 after any exception. Every
        /// exception is shown in a message box before 5 is returned.
        /// </summary>
        public int hex_file_check()
        {
            try
            {
                // With checkBox_hex unticked no file is read, and 0 lets the write go ahead.
                if (checkBox_hex.Checked == true)
                {
                    string path = "file\\\\eto.bin";
                    string saved_crc;
                    string crc_str;
                    byte[] saved_bytes;
                    byte[] hex_bytes;
                    if (File.Exists(path) == true)
                    {
                        FileStream fs = new FileStream(path, FileMode.Open);
                        saved_bytes = new byte[fs.Length];
                        fs.Read(saved_bytes, 0, (int)fs.Length);
                        fs.Close();
                        // The whole of eto.bin is read as text and becomes the expected CRC
                        // string. The string comparison below is exact, so the file must hold only
                        // the decimal digits, with no spaces or newline.
                        saved_crc = Encoding.Default.GetString(saved_bytes);
                    }
                    else
                    {
                        return 1;
                    }
                    //hex file check
                    path = "hex\\\\";
                    if (Directory.Exists(path) == true)
                    {
                        // The search includes subfolders, and it must find exactly one .hex file
                        // anywhere under hex.
                        string[] hex_files = Directory.GetFiles(path, "*.hex", SearchOption.AllDirectories);
                        if (hex_files.Length == 1)
                        {
                            FileStream hf = new FileStream(hex_files[0], FileMode.Open, FileAccess.Read);
                            hex_bytes = new byte[hf.Length];
                            hf.Read(hex_bytes, 0, (int)hf.Length);
                            hf.Close();
                            uint crc = CalculateCRC32(hex_bytes);
                            // The CRC is turned into a decimal string before the comparison, e.g.
                            // 0xCBF43926 becomes "3421780262", which is the form eto.bin must
                            // hold.
                            crc_str = crc.ToString();
                            // label_crc shows the computed value even when it does not match, so
                            // the user can see what eto.bin would need.
                            label_crc.Text = crc_str;
                            if (crc_str == saved_crc)
                            {
                                return 0;
                            }
                            else
                            {
                                return 4;
                            }
                        }
                        else if (hex_files.Length == 0)
                        {
                            return 2;
                        }
                        else
                        {
                            return 3;
                        }
                    }
                    else
                    {
                        return 2;
                    }
                }
                else
                {
                    return 0;
                }

            }
            catch (System.Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.ToString());
                return 5;
            }
        }
        /// <summary>
        /// TS_zy is true for the whole write attempt and is set back to false on every exit path.
        /// Each failure code shows its own message and returns without configuring the device.
        /// </summary>
        private void button_write_Click(object sender, EventArgs e)
        {
            TS_zy = true;
            int hexCheckState;   // 0: OK , 1:NO.BIN, 2:NO.HEX,  3:MORE.HEX, 4:CHECK.ERR, 5:TRY.ERR
            hexCheckState = hex_file_check();
            if (hexCheckState != 0)
            {
                TS_zy = false;
                switch (hexCheckState)
                {
                    case 1:
                        //no .bin
                        System.Windows.Forms.MessageBox.Show("no eto.bin file!");
                        return;
                    case 2:
                        //no .hex
                        System.Windows.Forms.MessageBox.Show("no hex path!");
                        return;
                    case 3:
                        //more .hex
                        System.Windows.Forms.MessageBox.Show("more hex file in hex path!");
                        return;
                    case 4:
                        //wrong .hex
                        System.Windows.Forms.MessageBox.Show("check error!");
                        return;
                    case 5:
                        //wrong other error
                        System.Windows.Forms.MessageBox.Show("try catch error!");
                        return;
                    default:
                        System.Windows.Forms.MessageBox.Show("unknow!");
                        return;
                }
            }
            else
            {
                // The button is disabled while device_config runs and re-enabled afterwards. Focus
                // goes back to it so another write can follow from the keyboard.
                button_write.Enabled = false;
                device_config();
                button_write.Enabled = true;
                button_write.Focus();
            }
            TS_zy = false;
        }
        #endregion
        /// <summary>
        /// Speaks the text through the default audio device, but only while checkBox_sound is
        /// ticked. Speak is synchronous, so the caller waits until the speech finishes. A new
        /// synthesizer is created for each call and disposed when the using block ends.
        /// </summary>
        public void sound(string str)
        {
            if (checkBox_sound.Checked)
            {
                using (System.Speech.Synthesis.SpeechSynthesizer synthesizer = new System.Speech.Synthesis.SpeechSynthesizer())
                {
                    synthesizer.SetOutputToDefaultAudioDevice();
                    synthesizer.Speak(str);
                }
            }
        }
    }
}
