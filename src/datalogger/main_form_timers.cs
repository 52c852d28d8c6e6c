/*
 * Two timer handlers drive this configuration form. One re-checks every recording, alarm and note
 * field on each tick. The other reads the connected device's state and updates the status widgets
 * and the window title. Validation paints each bad field red and shows a warning through
 * notice_set. When nothing failed, it restores the last device message that notice_device_set
 * saved in notice_device_color and notice_device_msg. Both handlers swallow every exception, so a
 * failed parse silently ends the current pass, and the next tick tries again.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace datalogger
{
    public partial class main_form : Form
    {
        /// <summary>
        /// Re-checks the whole form on every tick rather than on each edit. stop_flag is never
        /// returned; it only decides, near the end, whether the saved device notice replaces the
        /// warnings shown during this pass. Fields are also corrected in place (truncated or
        /// clamped), so a bad value can be red on one tick and white on the next once the
        /// correction has been applied.
        /// </summary>
        private void timer_check_Tick(object sender, EventArgs e)//参数检查
        {
            int i, j;
            bool stop_flag = false;
            // Both hold durations in seconds after unit conversion, as uint.
            uint time_cycle, time_interval;
            // Number of records the chosen interval and cycle give; shown in label_points.
            uint count = 0;
            // Point capacity of the currently selected device, read from the usb tables by
            // TS_HidHandle_index; the computed point count is compared against it.
            uint max_upload = usb.TS_deviceMaxPoints[usb.TS_HidHandle_index];
            // Shared scratch values: they first hold the start temperature bounds and are later
            // reused for the humidity alarm bounds.
            double double_h = 0, double_l = 0;
            try
            {
                // The UTC label is shown only while a start date and time can be picked, and it
                // echoes the chosen zone.
                label_utc.Visible = dateTimePicker_t.Enabled;
                label_utc.Text = comboBox_time_zone.Text;
                // The barcode must be exactly 9 characters; any other length, shorter or longer,
                // is flagged.
                if (textBox_barcode.Text.Length != 9)
                {
                    textBox_barcode.BackColor = System.Drawing.Color.Red;
                    stop_flag = true;
                    notice_set(System.Drawing.Color.Red, waring_barcode_len_str[worldwide_index]);
                }
                else
                {
                    textBox_barcode.BackColor = System.Drawing.Color.White;
                }
                // Longer text is cut to 9 after the length check above. A 10-character entry is
                // red on this tick and white on the next one.
                if (textBox_barcode.Text.Length > 9)
                {
                    textBox_barcode.Text = textBox_barcode.Text.Substring(0, 9);
                    // Moves the caret to the end so typing continues after the truncated text
                    // instead of jumping to the start.
                    textBox_barcode.Select(textBox_barcode.Text.Length, 0);
                }
                //记录条件参数
                if ((comboBox_start_type.Text == "Temperature")||(comboBox_start_type.Text=="温度"))
                {
                        // The start mode index selects which bound fields are visible: 0 shows
                        // only the low field, 2 only the high field, and 1 shows both plus the
                        // label between them. Both fields are still validated below whatever their
                        // visibility.
                        if (comboBox_temp_start.SelectedIndex == 0)
                        {
                            comboBox_start_mode_temp_l.Visible = true;
                            comboBox_start_mode_temp_h.Visible = false;
                            label_temp_start.Visible = false;
                        }
                        else if (comboBox_temp_start.SelectedIndex == 2)
                        {
                            comboBox_start_mode_temp_l.Visible = false;
                            comboBox_start_mode_temp_h.Visible = true;
                            label_temp_start.Visible = false;
                        }
                        else if (comboBox_temp_start.SelectedIndex == 1)
                        {
                            comboBox_start_mode_temp_l.Visible = true;
                            comboBox_start_mode_temp_h.Visible = true;
                            label_temp_start.Visible = true;
                        }
                        //温度下限检查
                        if (comboBox_start_mode_temp_l.Text == "")
                        {
                            comboBox_start_mode_temp_l.BackColor = System.Drawing.Color.Red;
                            notice_set(System.Drawing.Color.Red, waring_start_mode_temp_null_str[worldwide_index]);
                            stop_flag = true;
                        }
                        else
                        {
                            double_l = Convert.ToDouble(comboBox_start_mode_temp_l.Text);
                            if (radioButton_c.Checked)
                            {
                                // Out-of-range values are clamped according to the selected scale.
                                // A value under the minimum becomes the minimum. A value over the
                                // maximum becomes maximum minus 1, which leaves room for a high
                                // bound above it. For example, with a maximum of 70, an entry of
                                // 80 becomes 69.
                                if (double_l < HW_min_temp_level_C)
                                {
                                    comboBox_start_mode_temp_l.Text = HW_min_temp_level_C.ToString();
                                    comboBox_start_mode_temp_l.Select(comboBox_start_mode_temp_l.Text.Length, 0);
                                }
                                else if (double_l > HW_max_temp_level_C)
                                {
                                    comboBox_start_mode_temp_l.Text = (HW_max_temp_level_C - 1).ToString();
                                    comboBox_start_mode_temp_l.Select(comboBox_start_mode_temp_l.Text.Length, 0);
                                }
                            }
                            else
                            {
                                if (double_l < HW_min_temp_level_F)
                                {
                                    comboBox_start_mode_temp_l.Text = HW_min_temp_level_F.ToString();
                                    comboBox_start_mode_temp_l.Select(comboBox_start_mode_temp_l.Text.Length, 0);
                                }
                                else if (double_l > HW_max_temp_level_F)
                                {
                                    comboBox_start_mode_temp_l.Text = (HW_max_temp_level_F - 1).ToString();
                                    comboBox_start_mode_temp_l.Select(comboBox_start_mode_temp_l.Text.Length, 0);
                                }
                            }
                            // Parsed again so that the later low/high comparison sees the clamped
                            // value rather than the typed one.
                            double_l = Convert.ToDouble(comboBox_start_mode_temp_l.Text);
                        }
                        //温度上限检查
                        if (comboBox_start_mode_temp_h.Text == "")
                        {
                            comboBox_start_mode_temp_h.BackColor = System.Drawing.Color.Red;
                            notice_set(System.Drawing.Color.Red, waring_start_mode_temp_null_str[worldwide_index]);
                            stop_flag = true;
                        }
                        else
                        {
                            double_h = Convert.ToDouble(comboBox_start_mode_temp_h.Text);
                            if (radioButton_c.Checked)
                            {
                                // The clamping mirrors the low bound. A value under the minimum
                                // becomes minimum plus 1 and an over-range value becomes the
                                // maximum, so a clamped low and high never meet at the same edge.
                                if (double_h < HW_min_temp_level_C)
                                {
                                    comboBox_start_mode_temp_h.Text = (HW_min_temp_level_C + 1).ToString();
                                    comboBox_start_mode_temp_h.Select(comboBox_start_mode_temp_h.Text.Length, 0);
                                }
                                else if (double_h > HW_max_temp_level_C)
                                {
                                    comboBox_start_mode_temp_h.Text = HW_max_temp_level_C.ToString();
                                    comboBox_start_mode_temp_h.Select(comboBox_start_mode_temp_h.Text.Length, 0);
                                }
                            }
                            else
                            {
                                if (double_h < HW_min_temp_level_F)
                                {
                                    comboBox_start_mode_temp_h.Text = (HW_min_temp_level_F + 1).ToString();
                                    comboBox_start_mode_temp_h.Select(comboBox_start_mode_temp_h.Text.Length, 0);
                                }
                                else if (double_h > HW_max_temp_level_F)
                                {
                                    comboBox_start_mode_temp_h.Text = HW_max_temp_level_F.ToString();
                                    comboBox_start_mode_temp_h.Select(comboBox_start_mode_temp_h.Text.Length, 0);
                                }
                            }
                            double_h = Convert.ToDouble(comboBox_start_mode_temp_h.Text);
                        }
                        // The ordering rule applies only in the two-bound mode (index 1). Low
                        // greater than high is flagged, and equal bounds are accepted. The
                        // single-bound modes just reset both fields to white.
                        if (comboBox_temp_start.SelectedIndex == 1)
                        {
                            if (double_l > double_h)
                            {
                                comboBox_start_mode_temp_h.BackColor = System.Drawing.Color.Red;
                                notice_set(System.Drawing.Color.Red, waring_start_mode_temp_high_low__str[worldwide_index]);
                                stop_flag = true;
                            }
                            else
                            {
                                comboBox_start_mode_temp_h.BackColor = System.Drawing.Color.White;
                            }
                        }
                        else
                        {
                            comboBox_start_mode_temp_h.BackColor = System.Drawing.Color.White;
                            comboBox_start_mode_temp_l.BackColor = System.Drawing.Color.White;
                        }
                }
                if (comboBox_start_delay.Text == "" )
                {
                    comboBox_start_delay.BackColor = System.Drawing.Color.Red;
                    notice_set(System.Drawing.Color.Red, waring_start_delay_null_str[worldwide_index]);
                    stop_flag = true;
                }
                else
                {
                    comboBox_start_delay.BackColor = System.Drawing.Color.White;
                }
                // With the day unit the delay is capped at 30 before the 2-character cut below.
                // For example, "45" days becomes "30", while "45" in another unit stays "45".
                if ((comboBox_start_delay_unit.Text == day_jm[worldwide_index]) && (comboBox_start_delay.Text != "") && (Convert.ToUInt32(comboBox_start_delay.Text)) > 30)
                {
                    comboBox_start_delay.Text = "30";
                }
                // The delay keeps at most two characters in any unit. For example, "123" becomes
                // "12" unless the day cap above has already turned it into "30".
                if (comboBox_start_delay.Text.Length > 2)
                {
                    comboBox_start_delay.Text = comboBox_start_delay.Text.Substring(0, 2);
                    comboBox_start_delay.Select(comboBox_start_delay.Text.Length, 0);
                }
                if (dateTimePicker_t.Enabled == true)
                {
                    // The parsed value is discarded. Its only effect is that an unparsable picker
                    // text throws and skips every later check on this tick.
                    DateTime.Parse(dateTimePicker_t.Text);
                    // Replaces the last two characters of the picker text with the current second,
                    // keeping the chosen start time's seconds in step with the clock.
                    dateTimePicker_t.Text = dateTimePicker_t.Text.Substring(0, dateTimePicker_t.Text.Length - 2) + DateTime.Now.Second.ToString("00");
                }
                // Shows the current time in the selected zone, in dd/MM/yyyy HH:mm:ss form. Zones
                // with a half-hour or quarter-hour offset are listed as explicit minute offsets.
                // For example, "UTC+5:45" adds 5*60+45 = 345 minutes to UtcNow.
                switch (comboBox_time_zone.Text)
                {
                    case "UTC":
                        label_utcx.Text = DateTime.UtcNow.ToString("dd/MM/yyyy HH:mm:ss");
                        break;
                    case "UTC-9:30":
                        label_utcx.Text = DateTime.UtcNow.AddMinutes(-60 * 9 - 30).ToString("dd/MM/yyyy HH:mm:ss");
                        break;
                    case "UTC-3:30":
                        label_utcx.Text = DateTime.UtcNow.AddMinutes(-60 * 3 - 30).ToString("dd/MM/yyyy HH:mm:ss");
                        break;
                    case "UTC+3:30":
                        label_utcx.Text = DateTime.UtcNow.AddMinutes(60 * 3 + 30).ToString("dd/MM/yyyy HH:mm:ss");
                        break;
                    case "UTC+4:30":
                        label_utcx.Text = DateTime.UtcNow.AddMinutes(60 * 4 + 30).ToString("dd/MM/yyyy HH:mm:ss");
                        break;
                    case "UTC+5:30":
                        label_utcx.Text = DateTime.UtcNow.AddMinutes(60 * 5 + 30).ToString("dd/MM/yyyy HH:mm:ss");
                        break;
                    case "UTC+5:45":
                        label_utcx.Text = DateTime.UtcNow.AddMinutes(60 * 5 + 45).ToString("dd/MM/yyyy HH:mm:ss");
                        break;
                    case "UTC+6:30":
                        label_utcx.Text = DateTime.UtcNow.AddMinutes(60 * 6 + 30).ToString("dd/MM/yyyy HH:mm:ss");
                        break;
                    case "UTC+8:45":
                        label_utcx.Text = DateTime.UtcNow.AddMinutes(60 * 8 + 45).ToString("dd/MM/yyyy HH:mm:ss");
                        break;
                    case "UTC+9:30":
                        label_utcx.Text = DateTime.UtcNow.AddMinutes(60 * 9 + 30).ToString("dd/MM/yyyy HH:mm:ss");
                        break;
                    case "UTC+10:30":
                        label_utcx.Text = DateTime.UtcNow.AddMinutes(60 * 10 + 30).ToString("dd/MM/yyyy HH:mm:ss");
                        break;
                    case "UTC+12:45":
                        label_utcx.Text = DateTime.UtcNow.AddMinutes(60 * 12 + 45).ToString("dd/MM/yyyy HH:mm:ss");
                        break;
                    default:
                        {
                            // Whole-hour zones are parsed from the text after the three-letter
                            // prefix. For example, "UTC+8" gives "+8", which is 8 hours, and
                            // "UTC-5" gives -5. Text that isn't "UTC" followed by a signed whole
                            // number throws and ends this tick.
                            int hours = Convert.ToInt16(comboBox_time_zone.Text.Substring(3, comboBox_time_zone.Text.Length - 3));
                            label_utcx.Text = DateTime.UtcNow.AddHours(hours).ToString("dd/MM/yyyy HH:mm:ss");
                        }
                        break;
                }
                if (comboBox_interval.Text == "")
                {
                    comboBox_interval.BackColor = System.Drawing.Color.Red;
                    notice_set(System.Drawing.Color.Red,waring_record_interval_null_str[worldwide_index]);
                    stop_flag = true;
                }
                if (comboBox_cycle.Text == "")
                {
                    comboBox_cycle.BackColor = System.Drawing.Color.Red;
                    notice_set(System.Drawing.Color.Red, waring_record_cycle_null_str[worldwide_index]);
                    stop_flag = true;
                }
                // The interval is limited to two characters, so its largest value is 99 in the
                // chosen unit.
                if (comboBox_interval.Text.Length > 2)
                {
                    comboBox_interval.Text = comboBox_interval.Text.Substring(0, 2);
                    comboBox_interval.Select(comboBox_interval.Text.Length, 0);
                }
                // The cycle is limited to three characters whichever unit is selected, so its
                // largest value is 999 units.
                if (comboBox_cycle_unit.Text == day_jm[worldwide_index])
                {
                    if (comboBox_cycle.Text.Length > 3)
                    {
                        comboBox_cycle.Text = comboBox_cycle.Text.Substring(0, 3);
                        comboBox_cycle.Select(comboBox_cycle.Text.Length, 0);
                    }
                }
                else
                {
                    if (comboBox_cycle.Text.Length > 3)
                    {
                        comboBox_cycle.Text = comboBox_cycle.Text.Substring(0, 3);
                        comboBox_cycle.Select(comboBox_cycle.Text.Length, 0);
                    }
                }
                // Both fields must be non-empty before anything is converted. Every unit is turned
                // into seconds so that interval and cycle can be divided.
                if ((comboBox_interval.Text != "") && (comboBox_cycle.Text != ""))
                {
                    time_interval = Convert.ToUInt32(comboBox_interval.Text);
                    // Seconds are used as typed, minutes are multiplied by 60 and hours by 3600.
                    // An unrecognised unit leaves the typed number as seconds.
                    if (comboBox_interval_unit.Text == sec_jm[worldwide_index])
                    {
                        time_interval = Convert.ToUInt32(comboBox_interval.Text);
                    }
                    else if (comboBox_interval_unit.Text == min_jm[worldwide_index])
                    {
                        time_interval = Convert.ToUInt32(comboBox_interval.Text) * 60;
                    }
                    else if (comboBox_interval_unit.Text == hour_jm[worldwide_index])
                    {
                        time_interval = Convert.ToUInt32(comboBox_interval.Text) * 3600;
                    }
                    // The cycle has no seconds branch. A unit that is not minutes, hours or days
                    // leaves the typed number unscaled. Days use 86400, so 999 days is 86,313,600
                    // seconds, well inside uint.
                    time_cycle = Convert.ToUInt32(comboBox_cycle.Text);
                    if (comboBox_cycle_unit.Text == min_jm[worldwide_index])
                    {
                        time_cycle = Convert.ToUInt32(comboBox_cycle.Text) * 60;
                    }
                    else if (comboBox_cycle_unit.Text == hour_jm[worldwide_index])
                    {
                        time_cycle = Convert.ToUInt32(comboBox_cycle.Text) * 3600;
                    }
                    else if (comboBox_cycle_unit.Text == day_jm[worldwide_index])
                    {
                        time_cycle = Convert.ToUInt32(comboBox_cycle.Text) * 3600 * 24;
                    }
                    // A zero interval or cycle is flagged and the point count shows "--". The zero
                    // check comes before any division, so time_interval is never divided by when
                    // it is 0.
                    if ((time_interval == 0)||(time_cycle == 0))
                    {
                        if (time_interval == 0)
                        {
                            comboBox_interval.BackColor = System.Drawing.Color.Red;
                            notice_set(System.Drawing.Color.Red, waring_record_interval_zero_str[worldwide_index]);
                            stop_flag = true;

                            label_points.ForeColor = System.Drawing.Color.Red;
                            label_points.Text = "--";
                        }
                        if (time_cycle == 0)
                        {
                            comboBox_cycle.BackColor = System.Drawing.Color.Red;
                            notice_set(System.Drawing.Color.Red,waring_record_cycle_zero_str[worldwide_index]);
                            stop_flag = true;
                            label_points.ForeColor = System.Drawing.Color.Red;
                            label_points.Text = "--";
                        }
                    }
                    else if (time_cycle < time_interval)
                    {
                        comboBox_interval.BackColor = System.Drawing.Color.Red;
                        comboBox_cycle.BackColor = System.Drawing.Color.Red;
                        count = time_cycle / time_interval;
                        label_points.ForeColor = System.Drawing.Color.Red;
                        label_points.Text = count.ToString();
                        stop_flag = true;                    
                        notice_set(System.Drawing.Color.Red, waring_interval_more_then_cycle_str[worldwide_index]);
                    }
                    else if ((time_cycle / time_interval) > max_upload)
                    {
                        comboBox_interval.BackColor = System.Drawing.Color.Red;
                        comboBox_cycle.BackColor = System.Drawing.Color.Red;
                        stop_flag = true;
                        count = time_cycle / time_interval;
                        label_points.Text = count.ToString();
                        label_points.ForeColor = System.Drawing.Color.Red;
                        if (usb_class.HidHandle == 0)
                        {
                            notice_set(System.Drawing.Color.Red,waring_more_then_max_points_str[worldwide_index]+waring_more_then_max_points_str2[worldwide_index]);
                        }
                        else
                        {
                            notice_set(System.Drawing.Color.Red,waring_more_then_max_points_str1[worldwide_index]+max_upload.ToString()+waring_more_then_max_points_str2[worldwide_index]);
                        }

                    }
                    else
                    {
                        // Valid timing: both fields turn white and the point count is shown in
                        // black.
                        comboBox_interval.BackColor = System.Drawing.Color.White;
                        comboBox_cycle.BackColor = System.Drawing.Color.White;
                        count = time_cycle / time_interval;
                        label_points.ForeColor = System.Drawing.Color.Black;
                        label_points.Text = count.ToString();
                    }
                }
                //报警参数检查
                if (checkBox_alarm_enable1.Checked == true)//检查报警1
                {
                    if (comboBox_alarm_delay1.Text == "")
                    {
                        comboBox_alarm_delay1.BackColor = System.Drawing.Color.Red;
                        notice_set(System.Drawing.Color.Red, waring_alarm_delay_null_str[worldwide_index]);
                        stop_flag = true;
                    }
                    else
                    {
                        comboBox_alarm_delay1.BackColor = System.Drawing.Color.White;
                    }
                    // The length cut runs after the empty check, so a 5-character delay is
                    // accepted as white on this tick and truncated now.
                    if (comboBox_alarm_delay1.Text.Length > 4)
                    {
                        comboBox_alarm_delay1.Text = comboBox_alarm_delay1.Text.Substring(0, 4);
                        comboBox_alarm_delay1.Select(comboBox_alarm_delay1.Text.Length, 0);
                    }
                    if (comboBox_alarm_temp1.Text=="")
                    {
                        comboBox_alarm_temp1.BackColor = System.Drawing.Color.Red;
                        notice_set(System.Drawing.Color.Red, waring_alarm_null_str[worldwide_index]);
                        stop_flag = true;
                    }
                    else
                    {
                        comboBox_alarm_temp1.BackColor = System.Drawing.Color.White;
                     
                    }
                }                
                if (checkBox_alarm_enable2.Checked == true)//检查报警2
                {
                    if (comboBox_alarm_delay2.Text == "")
                    {
                        comboBox_alarm_delay2.BackColor = System.Drawing.Color.Red;
                        notice_set(System.Drawing.Color.Red, waring_alarm_delay_null_str[worldwide_index]);
                        stop_flag = true;
                    }
                    else
                    {
                        comboBox_alarm_delay2.BackColor = System.Drawing.Color.White;
                    }
                    if (comboBox_alarm_delay2.Text.Length > 4)
                    {
                        comboBox_alarm_delay2.Text = comboBox_alarm_delay2.Text.Substring(0, 4);
                        comboBox_alarm_delay2.Select(comboBox_alarm_delay2.Text.Length, 0);
                    }              
                    if (comboBox_alarm_temp2.Text=="")
                    {
                        comboBox_alarm_temp2.BackColor = System.Drawing.Color.Red;
                        notice_set(System.Drawing.Color.Red, waring_alarm_null_str[worldwide_index]);
                        stop_flag = true;
                    }
                    else
                    {
                        comboBox_alarm_temp2.BackColor = System.Drawing.Color.White;                      
                    }
                }
                if (checkBox_alarm_enable3.Checked == true)//检查报警3
                {
                    if (comboBox_alarm_delay3.Text == "")
                    {
                        comboBox_alarm_delay3.BackColor = System.Drawing.Color.Red;
                        notice_set(System.Drawing.Color.Red, waring_alarm_delay_null_str[worldwide_index]);
                        stop_flag = true;
                    }
                    else
                    {
                        comboBox_alarm_delay3.BackColor = System.Drawing.Color.White;
                    }
                    if (comboBox_alarm_delay3.Text.Length > 4)
                    {
                        comboBox_alarm_delay3.Text = comboBox_alarm_delay3.Text.Substring(0, 4);
                        comboBox_alarm_delay3.Select(comboBox_alarm_delay3.Text.Length, 0);
                    }
                    if (comboBox_alarm_temp3.Text=="")
                    {
                        comboBox_alarm_temp3.BackColor = System.Drawing.Color.Red;
                        notice_set(System.Drawing.Color.Red, waring_alarm_null_str[worldwide_index]);
                        stop_flag = true;
                    }
                    else
                    {
                        comboBox_alarm_temp3.BackColor = System.Drawing.Color.White;

                    }
                }
                // Re-run with null arguments so that the controls depending on the alarm
                // checkboxes follow their current state on every tick.
                checkBox_alarm_enable_CheckedChanged(null, null);
                // When the hardware has no humidity, the humidity alarm checkbox is disabled,
                // unless the serial-number panel is checked. Otherwise both humidity alarm limits
                // are required.
                if (HW_hum_enable == 0)
                {
                    if (checkBox_serial_number.Checked == false)
                    {
                        checkBox_alarm_enable_hum.Enabled = false;
                        checkBox_alarm_enable_hum_CheckedChanged(null, null);
                    }
                }
                else
                {
                    if (comboBox_alarm_high_hum.Text == "")
                    {
                        comboBox_alarm_high_hum.BackColor = System.Drawing.Color.Red;
                        notice_set(System.Drawing.Color.Red, waring_hum_alarm_high_null_str[worldwide_index]);
                        stop_flag = true;
                    }
                    else
                    {
                        comboBox_alarm_high_hum.BackColor = System.Drawing.Color.White;
                    }
                    if (comboBox_alarm_low_hum.Text == "")
                    {
                        comboBox_alarm_low_hum.BackColor = System.Drawing.Color.Red;
                        notice_set(System.Drawing.Color.Red, waring_hum_alarm_low_null_str[worldwide_index]);
                        stop_flag = true;
                    }
                    else
                    {
                        comboBox_alarm_low_hum.BackColor = System.Drawing.Color.White;
                    }
                    // The humidity limits are clamped to 0..100 in the text. The low limit must be
                    // strictly below the high one, so equal limits are flagged as well.
                    if ((comboBox_alarm_high_hum.Text != "") && (comboBox_alarm_low_hum.Text != ""))
                    {
                        double_h = Convert.ToDouble(comboBox_alarm_high_hum.Text);
                        double_l = Convert.ToDouble(comboBox_alarm_low_hum.Text);
                        if (double_h < 0)
                        {
                            comboBox_alarm_high_hum.Text = "0";
                            comboBox_alarm_high_hum.Select(comboBox_alarm_high_hum.Text.Length, 0);
                        }
                        else if (double_h > 100)
                        {
                            comboBox_alarm_high_hum.Text = "100";
                            comboBox_alarm_high_hum.Select(comboBox_alarm_high_hum.Text.Length, 0);
                        }
                        if (double_l < 0)
                        {
                            comboBox_alarm_low_hum.Text = "0";
                            comboBox_alarm_low_hum.Select(comboBox_alarm_low_hum.Text.Length, 0);
                        }
                        else if (double_l > 100)
                        {
                            comboBox_alarm_low_hum.Text = "100";
                            comboBox_alarm_low_hum.Select(comboBox_alarm_low_hum.Text.Length, 0);
                        }
                        if (double_l >= double_h)
                        {
                            comboBox_alarm_high_hum.BackColor = System.Drawing.Color.Red;
                            comboBox_alarm_low_hum.BackColor = System.Drawing.Color.Red;
                            notice_set(System.Drawing.Color.Red, waring_hum_alarm_low_more_then_high_str[worldwide_index]);
                            stop_flag = true;
                        }
                        else
                        {
                            comboBox_alarm_high_hum.BackColor = System.Drawing.Color.White;
                            comboBox_alarm_low_hum.BackColor = System.Drawing.Color.White;
                        }
                    }
                }
                // Refreshes the controls tied to the humidity alarm checkbox, whose Enabled state
                // may just have changed above.
                checkBox_alarm_enable_hum_CheckedChanged(null, null);
                //备注检查
                i = (textBox_message.GetLineFromCharIndex(textBox_message.Text.Length))+1;
                if(i>4)
                {
                    textBox_message.BackColor=System.Drawing.Color.Red;
                     notice_set(System.Drawing.Color.Red, waring_message_line_more_then_4_str[worldwide_index]);
                 
                     stop_flag = true;
                }
                else
                {
                    textBox_message.BackColor = System.Drawing.Color.White;
                }
                char[] charStr;
                charStr = textBox_message.Text.ToCharArray();
                // Each character in the CJK Unified Ideographs range 0x4E00–0x9FCB is rejected,
                // but only while a device is open. This applies to interface index 1 or to
                // hardware other than version 2. Every matching character repeats the same notice.
                for (i = 0; i < charStr.Length; i++)
                {
                    if (worldwide_index == 1 || HW_version != 2)
                    {
                        if (charStr[i] >= 0x4E00 && charStr[i] <= 0x9FCB) //汉字检查
                        {
                            if (usb_class.HidHandle != 0)
                            {
                                textBox_message.BackColor = System.Drawing.Color.Red;
                                notice_set(System.Drawing.Color.Red,waring_chinese_is_not_allow_str[worldwide_index]);                        
                                stop_flag = true;
                            }
                        }
                    }
                }
                // With no failures on this pass, the warning line returns to the last device
                // status saved by notice_device_set. Clearing the last bad field therefore
                // restores the connection or hardware message.
                if (stop_flag == false)
                {
                      notice_device_set(notice_device_color, notice_device_msg);                   
                }
                // Device limit pairs are compared as scaled integers: temperature and humidity at
                // tenths, voltage at hundredths. Fractions beyond that are truncated, so 25.34 and
                // 25.39 both become 253 and are flagged as not ascending.
                if (checkBox_serial_number.Checked == true)
                {
                    i = (int)(Convert.ToDouble(textBox_device_temp_low.Text) * 10);
                    j = (int)(Convert.ToDouble(textBox_device_temp_high.Text) * 10);
                    // These pairs only change colours. They run after the stop_flag decision and
                    // never touch the notice line.
                    if (i >= j)
                    {
                        textBox_device_temp_low.BackColor = System.Drawing.Color.Red;
                        textBox_device_temp_high.BackColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        textBox_device_temp_low.BackColor = System.Drawing.Color.White;
                        textBox_device_temp_high.BackColor = System.Drawing.Color.White;
                    }

                    i = (int)(Convert.ToDouble(textBox_device_hum_low.Text) * 10);
                    j = (int)(Convert.ToDouble(textBox_device_hum_high.Text) * 10);
                    if (i >= j)
                    {
                        textBox_device_hum_low.BackColor = System.Drawing.Color.Red;
                        textBox_device_hum_high.BackColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        textBox_device_hum_low.BackColor = System.Drawing.Color.White;
                        textBox_device_hum_high.BackColor = System.Drawing.Color.White;
                    }

                    i = (int)(Convert.ToDouble(textBox_device_voltage_low.Text) * 100);
                    j = (int)(Convert.ToDouble(textBox_device_voltage_high.Text) * 100);
                    if (i >= j)
                    {
                        textBox_device_voltage_low.BackColor = System.Drawing.Color.Red;
                        textBox_device_voltage_high.BackColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        textBox_device_voltage_low.BackColor = System.Drawing.Color.White;
                        textBox_device_voltage_high.BackColor = System.Drawing.Color.White;
                    }
                    
                }
              
            }
            catch (Exception)
            {

            }
        }
          /// <summary>
          /// Refreshes the device panel from the connection state: open-detect visibility, the
          /// humidity alarm option, the hardware check result, optional automatic writing and the
          /// window title.
          /// </summary>
          private void timer_hardware_Tick(object sender, EventArgs e)
        {          
            try
            {
                // The timer stops itself at once, so the handler runs once per enabling. Nothing
                // in this method turns it back on, including on the early returns.
                timer_hardware.Enabled=false;
                if (usb_class.HidHandle != 0)//检测硬件状态
                {
                    // Only devices of type "LS" offer open detection. Any other type hides the
                    // option and unchecks it so that it cannot stay set.
                    if (usb.TS_deviceDeviceType[usb.TS_HidHandle_index] == "LS")
                    {
                        label_open_detect.Visible = true;
                        checkBox_open_detect.Visible = true;
                    }
                    else
                    {
                        label_open_detect.Visible = false;
                        checkBox_open_detect.Visible = false;
                        checkBox_open_detect.Checked = false;
                    }
                    button_device_connect_status.BackColor = Color.FromArgb(0, 178, 45);
                    roundButton_device_connect_status.BackColor = Color.FromArgb(0, 178, 45);
                    notice_device_set(System.Drawing.Color.Lime, waring_device_connect_str[worldwide_index]);
                    // The humidity alarm can be enabled only for devices whose type equals
                    // HW_Temp_Hum_Serial_Head. For other types it is disabled and unchecked.
                    if (usb.TS_deviceDeviceType[usb.TS_HidHandle_index] == HW_Temp_Hum_Serial_Head)
                    {
                        checkBox_alarm_enable_hum.Enabled = true;
                    }else{
                        checkBox_alarm_enable_hum.Enabled = false;
                        checkBox_alarm_enable_hum.Checked = false;
                    }
                    // Result 0 means the device information could not be read. The handler returns
                    // before auto-configuration and before the title update.
                    int hard_res=hardware_check();
                    if(hard_res==0)
                    {   
                        notice_device_set(System.Drawing.Color.Red,waring_device_get_device_msg_str[worldwide_index]);
                        return;
                    }
                    // Result 1 is a failed hardware check. Its warning is always shown, and the
                    // rest of the handler runs only when allow_config is checked.
                    if (hard_res==1)//硬件检查结果不正常，并且不允许设置
                    {
                        notice_device_set(System.Drawing.Color.Red, waring_device_check_str[worldwide_index]);
                        if (checkBox_allow_config.Checked == false) //允许编程显示
                        {                           
                           return;
                        }                        
                    }
                    else if(battery_low==true)
                    {
                        if (checkBox_allow_config.Checked == false) //允许编程显示
                        {
                            notice_device_set(System.Drawing.Color.Red, waring_device_check_battery_low_str[worldwide_index]);
                            return;
                        }
                    }
                    else
                    {
                        notice_device_set(System.Drawing.Color.Lime, ok_device_state_str[worldwide_index]);        
                    }

                    // Automatic configuration needs the auto checkbox and an enabled write button.
                    // Unless msgbox_auto_config_select is already true, the user is first asked
                    // through the modal msgbox.
                    if (checkBox_auto_config.Checked == true)
                    {
                        if (button_write.Enabled == true)
                        {
                            if (msgbox_auto_config_select == false)
                            {
                                // auto_config_flag stays true only while the dialog is open.
                                // msgbox_str and msgbox_str_select carry the texts the dialog
                                // displays.
                                auto_config_flag = true;
                                msgbox msgbox_frm = new msgbox();
                                msgbox_str = Notice_device_auto_config_format_flash_str[worldwide_index];
                                msgbox_str_select = Notice_device_format_flash_select_str[worldwide_index];
                                // The answer flag is cleared before showing the dialog and read
                                // after it closes. Only a true value leads to the write.
                                msgbox_int_back = false;
                                msgbox_frm.ShowDialog();
                                msgbox_frm.Dispose();
                                auto_config_flag = false;
                                if (msgbox_int_back == true)
                                {
                                    button_write_Click(null, null);
                                }
                            }
                            else
                            {
                                // When msgbox_auto_config_select is true, the write runs with no
                                // confirmation.
                                button_write_Click(null, null);
                            }
                        }
                    }
                    label_device_type.Text = usb.TS_deviceCn[usb.TS_HidHandle_index];
                    // Interface index 1 takes the device name from the TS_deviceEn table and other
                    // indices from TS_deviceCn. With HW_device_fac_date_enable set, the title also
                    // shows HW_can_used_time_len followed by the localized days suffix.
                    if (HW_device_fac_date_enable == true)
                    {
                        if (worldwide_index == 1)
                        {
                            this.Text = version_str + " " + usb.TS_deviceEn[usb.TS_HidHandle_index] + "-( " + HW_can_used_time_len.ToString() + HW_single_can_usb_days[worldwide_index] + " )";
                        }
                        else
                        {
                            this.Text = version_str + " " + usb.TS_deviceCn[usb.TS_HidHandle_index] + "-( " + HW_can_used_time_len.ToString() + HW_single_can_usb_days[worldwide_index] + " )";
                        }
                    }else
                    {   
                        if (worldwide_index == 1)
                        {
                            this.Text = version_str + " " + usb.TS_deviceEn[usb.TS_HidHandle_index];
                        }
                        else
                        {
                            this.Text = version_str + " " + usb.TS_deviceCn[usb.TS_HidHandle_index];
                        }
                        
                    }
                    // Lets the form repaint the updated widgets before the handler returns.
                    System.Windows.Forms.Application.DoEvents();
                }
                else
                {
                    // With no device open, every indicator goes back to its idle colour, the
                    // empty-battery picture is shown and the title reverts to title_str. The saved
                    // device notice becomes the not-connected warning.
                    label_device_type.Text = "无设备";
                    this.Text = title_str;
                    button_device_connect_status.BackColor = Color.White;
                    button_hardware_check_status.BackColor = Color.White;
                    roundButtonhardware_check_status.BackColor = Color.Gainsboro;
                    roundButton_device_connect_status.BackColor = Color.Gainsboro;
                    button_device_status.BackColor = Color.Gainsboro;
                    pictureBox_full_power.Visible = false;
                    pictureBox_middle_power.Visible = false;
                    pictureBox_no_power.Visible = true;
                    label_hardware_status.Text = "";
                    notice_device_set(System.Drawing.Color.Red, waring_device_no_connect_str[worldwide_index]);                    
                    toolTip.SetToolTip(roundButtonhardware_check_status, "");
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            catch (Exception)
            {

            }
        }

         /// <summary>
         /// Shows a transient warning on the shared notice label. A Color.Red argument is replaced
         /// by the form's own red shade. Unlike notice_device_set, nothing is saved, so the next
         /// restore at the end of timer_check_Tick overwrites it.
         /// </summary>
         void notice_set(Color color_fp, string str_fp)
        {
            if (color_fp == Color.Red)
            {
                color_fp = Color.FromArgb(255, 3, 32);
            }
            label_new_notice.ForeColor = color_fp;
            label_new_notice.Text = str_fp;
            System.Windows.Forms.Application.DoEvents();
        }
         /// <summary>
         /// Shows a device status message and saves its colour and text, which timer_check_Tick
         /// puts back once validation passes. Red and Lime are mapped to the form's shades, and the
         /// green matches the connection indicators.
         /// </summary>
         void notice_device_set(Color color_fp, string str_fp)
         {
             if (color_fp == Color.Red)
             {
                 color_fp = Color.FromArgb(255, 3, 32);
             }
             else if (color_fp == Color.Lime)
             {
                 color_fp = Color.FromArgb(0, 178, 45);
             }
             label_new_notice.ForeColor = color_fp;
             label_new_notice.Text = str_fp;
             notice_device_color = color_fp;
             notice_device_msg = str_fp;
             System.Windows.Forms.Application.DoEvents();
         }
        private void button_get_config_Click(object sender, EventArgs e)
        {
        }

        private void button_save_config_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// With no device open, nothing happens. Otherwise the hardware check is rerun and its
        /// result code is ignored, unlike in timer_hardware_Tick.
        /// </summary>
        private void radioButton_temp_Click(object sender, EventArgs e)
        {
            if (usb_class.HidHandle == 0)
                return;
            hardware_check();
        }

        private void radioButton_hum_Click(object sender, EventArgs e)
        {
            if (usb_class.HidHandle == 0)
                return;
            hardware_check();
        }

        private void button_read_Click(object sender, EventArgs e)
        {
            if (usb_class.HidHandle == 0)
                return;
            hardware_check();
        }

        private void checkBox_manual_stop_enable_CheckedChanged(object sender, EventArgs e)
        {
            label_manual_stop.Enabled = checkBox_manual_stop_enable.Checked;
        }

        private void checkBox_restart_enable_CheckedChanged(object sender, EventArgs e)
        {
            label_restart.Enabled = checkBox_restart_enable.Checked;
        }
        /// <summary>
        /// Unchecking auto-configuration clears the stored choice. When it is checked again,
        /// timer_hardware_Tick asks for confirmation before the next automatic write.
        /// </summary>
        private void checkBox_auto_config_CheckedChanged(object sender, EventArgs e)
        {
            label_auto_config.Enabled = checkBox_auto_config.Checked;
            if(checkBox_auto_config.Checked == false)
                msgbox_auto_config_select = false;
        }
        private void checkBox_open_detect_CheckedChanged(object sender, EventArgs e)
        {
            label_open_detect.Enabled = checkBox_open_detect.Checked;
        }
    }
}
