/*
 * Builds the configuration block for a USB HID data logger from the settings form, and records the
 * same settings as one comma-separated text line. The single method first clears the shared
 * usb_class.s_hid_config buffer. It then gives up if any relevant input control has a red
 * background. Otherwise it turns each control's text into fixed-width fields of s_hid_config, logo
 * details in s_cusMsg and message bytes in Message_buf, appending a matching text field to
 * s_all.str at each step. Finally it writes that line to last.csv and returns 1; any validation
 * failure, parse exception, logo problem or write error returns 0 and may leave the shared buffers
 * partly filled.
 */
using System;
using System.Drawing;
using System.IO;

namespace datalogger
{
    partial class main_form
    {
        /// <summary>
        /// The int result is the only success signal. 1 means s_hid_config, s_cusMsg, Message_buf
        /// and s_all are all filled. 0 means the caller should not send anything. The method is
        /// unsafe because the time_zone and a_password fixed-size buffers inside s_hid_config are
        /// written through pinned pointers.
        /// </summary>
        private unsafe int main_config_message()
        {
            // Any exception thrown while parsing or copying control text ends in the catch below.
            // This covers Convert failures, Substring running past the end of a string and an
            // unparsable time zone. That catch shows the generic wrong-message box and returns 0
            // without writing last.csv.
            try
            {
                int i;
                // Zeroes the 192 bytes of buf before anything else. This runs even when a check
                // below returns 0, so a failed call still leaves the buffer cleared.
                for (int n = 0; n < 192; n++)
                {
                    usb_class.s_hid_config.buf[n] = 0;
                }

                //设备编码
                if (textBox_barcode.BackColor == Color.Red)
                {
                    // A red background marks a field that already failed its own check elsewhere
                    // on the form. Any such field aborts here with 0, and no message box is shown
                    // for it.
                    return 0;
                }
                //start config save
                if (comboBox_interval.BackColor == Color.Red)
                {
                    return 0;
                }
                // The recording-cycle field is checked unconditionally, like the interval above
                // it, because both are parsed later for every configuration.
                if (comboBox_cycle.BackColor == Color.Red)
                {
                    return 0;
                }
                // The start-temperature limits matter only for a temperature start, and the start
                // type is matched against both its English and Chinese text.
                if (comboBox_start_type.Text == "Temperature" || comboBox_start_type.Text == "温度")
                {
                    if (comboBox_start_mode_temp_l.BackColor == Color.Red)
                    {
                        return 0;
                    }

                    // The high start limit is checked only when the second temperature start
                    // option (index 1) is selected; otherwise only the low limit has to be valid.
                    if (comboBox_temp_start.SelectedIndex == 1)
                    {
                        if (comboBox_start_mode_temp_h.BackColor == Color.Red)
                        {
                            return 0;
                        }
                    }
                }
                // Each enabled alarm threshold is still reached in turn, because an else-if branch
                // is skipped only when its own condition is false. So any enabled alarm with a red
                // threshold returns 0.
                if (checkBox_alarm_enable1.Checked || checkBox_alarm_enable2.Checked || checkBox_alarm_enable3.Checked)
                {
                    if (checkBox_alarm_enable1.Checked && comboBox_alarm_temp1.BackColor == Color.Red)
                    {
                        return 0;
                    }
                    else if (checkBox_alarm_enable2.Checked && comboBox_alarm_temp2.BackColor == Color.Red)
                    {
                        return 0;
                    }
                    else if (checkBox_alarm_enable3.Checked && comboBox_alarm_temp3.BackColor == Color.Red)
                    {
                        return 0;
                    }
                }
                // Both humidity limits are checked only while the humidity alarm is enabled; a red
                // humidity box is ignored when that box is unchecked.
                if (checkBox_alarm_enable_hum.Checked == true)
                {
                    if (comboBox_alarm_high_hum.BackColor == Color.Red)
                    {
                        return 0;
                    }
                    else if (comboBox_alarm_low_hum.BackColor == Color.Red)
                    {
                        return 0;
                    }
                }
                // The message box is checked last among the inputs, after every numeric field has
                // passed.
                if (textBox_message.BackColor == Color.Red)
                {
                    return 0;
                }
                // From here on the settings are converted. s_all.str is rebuilt from empty, and
                // each step appends one or more comma-terminated fields in a fixed order, so the
                // column order of last.csv follows the order of the steps below.
                s_all.str = "";
                for (i = 0; i < 9; i++)
                {
                    // Copies the first nine barcode characters, one byte each, using the low byte
                    // of each UTF-16 char. A barcode shorter than nine characters makes Substring
                    // throw, and the catch returns 0.
                    usb_class.s_hid_config.device_id[i] = (byte)textBox_barcode.Text.Substring(i, 1)[0];
                }
                s_all.str += textBox_barcode.Text + ",";

                usb_class.s_hid_config.eto_msg[0] = (byte)'A';
                usb_class.s_hid_config.eto_msg[1] = (byte)'1';


                // wakeup_interval_sec is the device tick in seconds. It is 10 for the listed logo
                // strings of the selected device and 60 for any other logo, and the label shows
                // the same value. Every interval and start-delay multiple below is divided by this
                // tick, so it must be set first.
                if (usb.TS_deviceLogo[usb.TS_HidHandle_index] == "Evreno" || usb.TS_deviceLogo[usb.TS_HidHandle_index] == "IXDANIA")
                {
                    label_wakeup_sec.Text = "10";
                    usb_class.s_hid_config.wakeup_interval_sec = 10;
                }
                else if (usb.TS_deviceLogo[usb.TS_HidHandle_index] == "ZallaVan-ZALVIZA")
                {
                    label_wakeup_sec.Text = "10";
                    usb_class.s_hid_config.wakeup_interval_sec = 10;
                }
                else if (usb.TS_deviceLogo[usb.TS_HidHandle_index] == "Seldenix")
                {
                    label_wakeup_sec.Text = "10";
                    usb_class.s_hid_config.wakeup_interval_sec = 10;
                }
                else
                {
                    label_wakeup_sec.Text = "60";
                    usb_class.s_hid_config.wakeup_interval_sec = 60;
                }

                // A nonzero test-wakeup selection overrides the tick, but only while the first
                // interval-unit entry is selected. Its text must parse as an unsigned number, or
                // the catch returns 0.
                if (comboBox_testWakeup.SelectedIndex != 0 && comboBox_interval_unit.SelectedIndex == 0)
                {
                    label_wakeup_sec.Text = comboBox_testWakeup.Text;
                    usb_class.s_hid_config.wakeup_interval_sec = Convert.ToUInt32(comboBox_testWakeup.Text);
                }
                // The tick that was actually sent is logged, including when the test-wakeup
                // override changed it.
                s_all.str += label_wakeup_sec.Text + ",";

                // record_multi is the recording interval counted in ticks. For example, 5 minutes
                // with a 60 s tick gives 5*60/60 = 5, while 30 seconds with a 10 s tick gives 3.
                // Integer division truncates, so 15 seconds with a 10 s tick gives 1.
                if (comboBox_interval_unit.Text == sec_jm[worldwide_index])
                {
                    usb_class.s_hid_config.record_multi = (ushort)(Convert.ToUInt16(comboBox_interval.Text) / usb_class.s_hid_config.wakeup_interval_sec);
                }
                else if (comboBox_interval_unit.Text == min_jm[worldwide_index])
                {
                    usb_class.s_hid_config.record_multi = (ushort)(Convert.ToUInt16(comboBox_interval.Text) * 60 / usb_class.s_hid_config.wakeup_interval_sec);
                }
                else if (comboBox_interval_unit.Text == hour_jm[worldwide_index])
                {
                    usb_class.s_hid_config.record_multi = (ushort)(Convert.ToUInt16(comboBox_interval.Text) * 60 * 60 / usb_class.s_hid_config.wakeup_interval_sec);
                }
                else if (comboBox_interval_unit.Text == day_jm[worldwide_index])
                {
                    usb_class.s_hid_config.record_multi = (ushort)(Convert.ToUInt16(comboBox_interval.Text) * 60 * 60 * 24 / usb_class.s_hid_config.wakeup_interval_sec);
                }
                else
                {
                    // Any unit text not matched above is treated as minutes.
                    usb_class.s_hid_config.record_multi = (ushort)(Convert.ToUInt16(comboBox_interval.Text) * 60 / usb_class.s_hid_config.wakeup_interval_sec);
                }
                // The number and its unit text are logged together as one field, such as "5"
                // followed by the localized minute word.
                s_all.str += comboBox_interval.Text + comboBox_interval_unit.Text + ",";
                // record_cycle_sec is the whole recording span in seconds, and it has no seconds
                // option. For example, 30 days gives 30*86400 = 2,592,000. Unit text matching
                // nothing, including hours text that differs from hour_jm, is treated as days.
                if (comboBox_cycle_unit.Text == min_jm[worldwide_index])
                {

                    usb_class.s_hid_config.record_cycle_sec = Convert.ToUInt32(comboBox_cycle.Text) * 60;
                }
                else if (comboBox_cycle_unit.Text == hour_jm[worldwide_index])
                {
                    usb_class.s_hid_config.record_cycle_sec = Convert.ToUInt32(comboBox_cycle.Text) * 60 * 60;
                }
                else if (comboBox_cycle_unit.Text == day_jm[worldwide_index])
                {
                    usb_class.s_hid_config.record_cycle_sec = Convert.ToUInt32(comboBox_cycle.Text) * 60 * 60 * 24;
                }
                else
                {
                    usb_class.s_hid_config.record_cycle_sec = Convert.ToUInt32(comboBox_cycle.Text) * 60 * 60 * 24;
                }

                s_all.str += comboBox_cycle.Text + comboBox_cycle_unit.Text + ",";


                // start_delay_multi is the delay before recording, counted in ticks. For example,
                // 2 hours with a 60 s tick gives 7200/60 = 120. There is no seconds option, and
                // unmatched unit text is treated as minutes; the result is cut to 16 bits by the
                // ushort cast.
                if (comboBox_start_delay_unit.Text == min_jm[worldwide_index])
                {
                    usb_class.s_hid_config.start_delay_multi = (ushort)(Convert.ToUInt32(comboBox_start_delay.Text) * 60 / usb_class.s_hid_config.wakeup_interval_sec);
                }
                else if (comboBox_start_delay_unit.Text == hour_jm[worldwide_index])
                {
                    usb_class.s_hid_config.start_delay_multi = (ushort)(Convert.ToUInt32(comboBox_start_delay.Text) * 60 * 60 / usb_class.s_hid_config.wakeup_interval_sec);
                }
                else if (comboBox_start_delay_unit.Text == day_jm[worldwide_index])
                {

                    usb_class.s_hid_config.start_delay_multi = (ushort)(Convert.ToUInt32(comboBox_start_delay.Text) * 60 * 60 * 24 / usb_class.s_hid_config.wakeup_interval_sec);
                }
                else
                {
                    usb_class.s_hid_config.start_delay_multi = (ushort)(Convert.ToUInt32(comboBox_start_delay.Text) * 60 / usb_class.s_hid_config.wakeup_interval_sec);
                }
                s_all.str += comboBox_start_delay.Text + comboBox_start_delay_unit.Text + ",";

                // Pins the fixed-size time_zone buffer so it can be written byte by byte. "UTC" is
                // sent as two zero bytes.
                fixed (byte* p = usb_class.s_hid_config.time_zone)
                {
                    if (comboBox_time_zone.Text == "UTC")
                    {
                        p[0] = 0;
                        p[1] = 0;

                    }
                    else
                    {
                        // Other zone names have their text after the three-letter "UTC" prefix
                        // copied one byte per char. For example, "UTC+5:30" becomes the bytes of
                        // "+5:30".
                        for (i = 3; i < comboBox_time_zone.Text.Length; i++)
                        {
                            p[i - 3] = (byte)comboBox_time_zone.Text.Substring(i, 1)[0];
                        }
                        // After the loop i equals the text length, so this writes the terminating
                        // 0 right after the last copied character.
                        p[i - 3] = 0;
                    }

                }
                // The zone name is logged as shown in the box, in the same field position for
                // every zone.
                s_all.str += comboBox_time_zone.Text + ",";
                // The device clock is set to the current UTC time shifted by the chosen offset.
                // Offsets with minutes are listed explicitly as a number of minutes, for example
                // +5:30 = 330. Whole-hour offsets fall to default, where parsing text such as
                // "+5:30" as Int16 would throw.
                switch (comboBox_time_zone.Text)
                {
                    case "UTC":
                        {
                            // Every case stores the year as years since 2000 in one byte, and
                            // month through second as they are. The same time is logged, prefixed
                            // with an apostrophe, in the current culture's default format.
                            DateTime dtNow = DateTime.UtcNow;
                            s_all.str += "'" + dtNow.ToString() + ",";
                            usb_class.s_hid_config.s_time_set.year = (byte)(dtNow.Year - 2000);
                            usb_class.s_hid_config.s_time_set.month = (byte)dtNow.Month;
                            usb_class.s_hid_config.s_time_set.day = (byte)dtNow.Day;
                            usb_class.s_hid_config.s_time_set.hour = (byte)dtNow.Hour;
                            usb_class.s_hid_config.s_time_set.min = (byte)dtNow.Minute;
                            usb_class.s_hid_config.s_time_set.sec = (byte)dtNow.Second;
                        }
                        break;
                    case "UTC-9:30":
                        {
                            // -570 minutes is -(9*60 + 30), the -9:30 offset.
                            DateTime dtNow = DateTime.UtcNow.AddMinutes(-570);
                            s_all.str += "'" + dtNow.ToString() + ",";
                            usb_class.s_hid_config.s_time_set.year = (byte)(dtNow.Year - 2000);
                            usb_class.s_hid_config.s_time_set.month = (byte)dtNow.Month;
                            usb_class.s_hid_config.s_time_set.day = (byte)dtNow.Day;
                            usb_class.s_hid_config.s_time_set.hour = (byte)dtNow.Hour;
                            usb_class.s_hid_config.s_time_set.min = (byte)dtNow.Minute;
                            usb_class.s_hid_config.s_time_set.sec = (byte)dtNow.Second;
                        }
                        break;


                    case "UTC-3:30":
                        {
                            // Each explicit case converts its hours-and-minutes offset to minutes,
                            // here -(3*60 + 30) = -210.
                            DateTime dtNow = DateTime.UtcNow.AddMinutes(-210);
                            s_all.str += "'" + dtNow.ToString() + ",";
                            usb_class.s_hid_config.s_time_set.year = (byte)(dtNow.Year - 2000);
                            usb_class.s_hid_config.s_time_set.month = (byte)dtNow.Month;
                            usb_class.s_hid_config.s_time_set.day = (byte)dtNow.Day;
                            usb_class.s_hid_config.s_time_set.hour = (byte)dtNow.Hour;
                            usb_class.s_hid_config.s_time_set.min = (byte)dtNow.Minute;
                            usb_class.s_hid_config.s_time_set.sec = (byte)dtNow.Second;
                        }
                        break;

                    case "UTC+3:30":
                        {
                            DateTime dtNow = DateTime.UtcNow.AddMinutes(210);
                            s_all.str += "'" + dtNow.ToString() + ",";
                            usb_class.s_hid_config.s_time_set.year = (byte)(dtNow.Year - 2000);
                            usb_class.s_hid_config.s_time_set.month = (byte)dtNow.Month;
                            usb_class.s_hid_config.s_time_set.day = (byte)dtNow.Day;
                            usb_class.s_hid_config.s_time_set.hour = (byte)dtNow.Hour;
                            usb_class.s_hid_config.s_time_set.min = (byte)dtNow.Minute;
                            usb_class.s_hid_config.s_time_set.sec = (byte)dtNow.Second;
                        }
                        break;

                    case "UTC+4:30":
                        {
                            DateTime dtNow = DateTime.UtcNow.AddMinutes(270);
                            s_all.str += "'" + dtNow.ToString() + ",";
                            usb_class.s_hid_config.s_time_set.year = (byte)(dtNow.Year - 2000);
                            usb_class.s_hid_config.s_time_set.month = (byte)dtNow.Month;
                            usb_class.s_hid_config.s_time_set.day = (byte)dtNow.Day;
                            usb_class.s_hid_config.s_time_set.hour = (byte)dtNow.Hour;
                            usb_class.s_hid_config.s_time_set.min = (byte)dtNow.Minute;
                            usb_class.s_hid_config.s_time_set.sec = (byte)dtNow.Second;
                        }
                        break;

                    case "UTC+5:30":
                        {
                            // 330 minutes is 5*60 + 30.
                            DateTime dtNow = DateTime.UtcNow.AddMinutes(330);
                            s_all.str += "'" + dtNow.ToString() + ",";
                            usb_class.s_hid_config.s_time_set.year = (byte)(dtNow.Year - 2000);
                            usb_class.s_hid_config.s_time_set.month = (byte)dtNow.Month;
                            usb_class.s_hid_config.s_time_set.day = (byte)dtNow.Day;
                            usb_class.s_hid_config.s_time_set.hour = (byte)dtNow.Hour;
                            usb_class.s_hid_config.s_time_set.min = (byte)dtNow.Minute;
                            usb_class.s_hid_config.s_time_set.sec = (byte)dtNow.Second;
                        }
                        break;

                    case "UTC+5:45":
                        {
                            // 345 minutes is 5*60 + 45.
                            DateTime dtNow = DateTime.UtcNow.AddMinutes(345);
                            s_all.str += "'" + dtNow.ToString() + ",";
                            usb_class.s_hid_config.s_time_set.year = (byte)(dtNow.Year - 2000);
                            usb_class.s_hid_config.s_time_set.month = (byte)dtNow.Month;
                            usb_class.s_hid_config.s_time_set.day = (byte)dtNow.Day;
                            usb_class.s_hid_config.s_time_set.hour = (byte)dtNow.Hour;
                            usb_class.s_hid_config.s_time_set.min = (byte)dtNow.Minute;
                            usb_class.s_hid_config.s_time_set.sec = (byte)dtNow.Second;
                        }
                        break;

                    case "UTC+6:30":
                        {
                            DateTime dtNow = DateTime.UtcNow.AddMinutes(390);
                            s_all.str += "'" + dtNow.ToString() + ",";
                            usb_class.s_hid_config.s_time_set.year = (byte)(dtNow.Year - 2000);
                            usb_class.s_hid_config.s_time_set.month = (byte)dtNow.Month;
                            usb_class.s_hid_config.s_time_set.day = (byte)dtNow.Day;
                            usb_class.s_hid_config.s_time_set.hour = (byte)dtNow.Hour;
                            usb_class.s_hid_config.s_time_set.min = (byte)dtNow.Minute;
                            usb_class.s_hid_config.s_time_set.sec = (byte)dtNow.Second;
                        }
                        break;

                    case "UTC+8:45":
                        {
                            // 525 minutes is 8*60 + 45.
                            DateTime dtNow = DateTime.UtcNow.AddMinutes(525);
                            s_all.str += "'" + dtNow.ToString() + ",";
                            usb_class.s_hid_config.s_time_set.year = (byte)(dtNow.Year - 2000);
                            usb_class.s_hid_config.s_time_set.month = (byte)dtNow.Month;
                            usb_class.s_hid_config.s_time_set.day = (byte)dtNow.Day;
                            usb_class.s_hid_config.s_time_set.hour = (byte)dtNow.Hour;
                            usb_class.s_hid_config.s_time_set.min = (byte)dtNow.Minute;
                            usb_class.s_hid_config.s_time_set.sec = (byte)dtNow.Second;
                        }
                        break;

                    case "UTC+9:30":
                        {
                            DateTime dtNow = DateTime.UtcNow.AddMinutes(570);
                            s_all.str += "'" + dtNow.ToString() + ",";
                            usb_class.s_hid_config.s_time_set.year = (byte)(dtNow.Year - 2000);
                            usb_class.s_hid_config.s_time_set.month = (byte)dtNow.Month;
                            usb_class.s_hid_config.s_time_set.day = (byte)dtNow.Day;
                            usb_class.s_hid_config.s_time_set.hour = (byte)dtNow.Hour;
                            usb_class.s_hid_config.s_time_set.min = (byte)dtNow.Minute;
                            usb_class.s_hid_config.s_time_set.sec = (byte)dtNow.Second;
                        }
                        break;

                    case "UTC+10:30":
                        {
                            DateTime dtNow = DateTime.UtcNow.AddMinutes(630);
                            s_all.str += "'" + dtNow.ToString() + ",";
                            usb_class.s_hid_config.s_time_set.year = (byte)(dtNow.Year - 2000);
                            usb_class.s_hid_config.s_time_set.month = (byte)dtNow.Month;
                            usb_class.s_hid_config.s_time_set.day = (byte)dtNow.Day;
                            usb_class.s_hid_config.s_time_set.hour = (byte)dtNow.Hour;
                            usb_class.s_hid_config.s_time_set.min = (byte)dtNow.Minute;
                            usb_class.s_hid_config.s_time_set.sec = (byte)dtNow.Second;
                        }
                        break;

                    case "UTC+12:45":
                        {
                            // 765 minutes is 12*60 + 45.
                            DateTime dtNow = DateTime.UtcNow.AddMinutes(765);
                            s_all.str += "'" + dtNow.ToString() + ",";
                            usb_class.s_hid_config.s_time_set.year = (byte)(dtNow.Year - 2000);
                            usb_class.s_hid_config.s_time_set.month = (byte)dtNow.Month;
                            usb_class.s_hid_config.s_time_set.day = (byte)dtNow.Day;
                            usb_class.s_hid_config.s_time_set.hour = (byte)dtNow.Hour;
                            usb_class.s_hid_config.s_time_set.min = (byte)dtNow.Minute;
                            usb_class.s_hid_config.s_time_set.sec = (byte)dtNow.Second;
                        }
                        break;
                    default:
                        {
                            // Parses the text after "UTC" as a whole number of hours. "UTC+8"
                            // gives "+8", which is 8, and "UTC-5" gives -5. Any suffix that is not
                            // a plain integer throws, and the catch returns 0.
                            int value = Convert.ToInt16(comboBox_time_zone.Text.Substring(3, comboBox_time_zone.Text.Length - 3));
                            DateTime dtNow = DateTime.UtcNow.AddHours(value);
                            s_all.str += "'" + dtNow.ToString() + ",";
                            usb_class.s_hid_config.s_time_set.year = (byte)(dtNow.Year - 2000);
                            usb_class.s_hid_config.s_time_set.month = (byte)dtNow.Month;
                            usb_class.s_hid_config.s_time_set.day = (byte)dtNow.Day;
                            usb_class.s_hid_config.s_time_set.hour = (byte)dtNow.Hour;
                            usb_class.s_hid_config.s_time_set.min = (byte)dtNow.Minute;
                            usb_class.s_hid_config.s_time_set.sec = (byte)dtNow.Second;
                        }
                        break;
                }
                // 'E' is the default. It stays when the report-language text matches none of the
                // branches below that assign a value.
                usb_class.s_hid_config.lan = (byte)'E';

                // Each report-language text is compared against the localized string for the
                // current UI language (worldwide_index). The device gets a single letter, and the
                // log gets a two-letter code.
                if (comboBox_reportLan.Text == lan_en_jm[worldwide_index])
                {
                    usb_class.s_hid_config.lan = (byte)'E';
                    s_all.str += "EN,";
                }
                else if (comboBox_reportLan.Text == lan_cn_jm[worldwide_index])
                {
                    usb_class.s_hid_config.lan = (byte)'C';
                    s_all.str += "CN,";
                }
                else if (comboBox_reportLan.Text == lan_ru_jm[worldwide_index])
                {
                }
                else if (comboBox_reportLan.Text == lan_fr_jm[worldwide_index])
                {
                    usb_class.s_hid_config.lan = (byte)'F';
                    s_all.str += "FR,";
                }
                //开始方式
                if (comboBox_start_mode.Text == manual_jm[worldwide_index])
                {
                    usb_class.s_hid_config.start_type = (byte)'M';
                }
                else
                {
                    usb_class.s_hid_config.start_type = (byte)'M';
                }
                // The start mode is logged as the text shown in its box.
                s_all.str += comboBox_start_mode.Text + ",";

                // When this box is checked, manual_stop_disable becomes 1 and the log says
                // "Disable". Unchecked gives 0 and "Enable".
                if (checkBox_manual_stop_enable.Checked == true)
                {
                    usb_class.s_hid_config.manual_stop_disable = 1;
                    s_all.str += "Disable,";
                }
                else
                {
                    usb_class.s_hid_config.manual_stop_disable = 0;
                    s_all.str += "Enable,";
                }

                // bitSets is assigned as a whole, not OR-ed, so after this step it holds only bit
                // 0, taken from the stop-flash box.
                if (checkBox_stopFlash.Checked == true)
                {
                    usb_class.s_hid_config.bitSets = 0x01;
                }
                else
                {
                    usb_class.s_hid_config.bitSets = 0x00;
                }

                // usb_stop_disable works like manual_stop_disable: checked gives 1, and the log
                // field below says "Disable".
                if (checkBox_usbNoStop.Checked == true)
                {
                    usb_class.s_hid_config.usb_stop_disable = 1;
                }
                else
                {
                    usb_class.s_hid_config.usb_stop_disable = 0;
                }
                s_all.str += checkBox_usbNoStop.Checked ? "Disable," : "Enable,";

                // restart_enable follows its box directly: checked gives 1 and "Enable".
                if (checkBox_restart_enable.Checked == true)
                {
                    usb_class.s_hid_config.restart_enable = 1;
                    s_all.str += "Enable,";
                }
                else
                {
                    usb_class.s_hid_config.restart_enable = 0;
                    s_all.str += "Disable,";
                }
                // temp_type is 'C' for the Celsius radio button and 'F' in every other case.
                if (radioButton_c.Checked == true)
                {
                    usb_class.s_hid_config.temp_type = (byte)'C';
                    s_all.str += "C,";
                }
                else
                {
                    usb_class.s_hid_config.temp_type = (byte)'F';
                    s_all.str += " F,";
                }
                // All three alarm types start as 'N' so that any alarm whose box is unchecked is
                // sent as 'N'. Each enabled alarm then overwrites its own type.
                usb_class.s_hid_config.alarm1.alarm_type = (byte)'N';
                usb_class.s_hid_config.alarm2.alarm_type = (byte)'N';
                usb_class.s_hid_config.alarm3.alarm_type = (byte)'N';
                if (checkBox_alarm_enable1.Checked == true)
                {
                    // 'S' when the type text matches the localized single string; any other text
                    // gives 'C'.
                    if (comboBox_alarm_type1.Text == single_jm[worldwide_index])
                    {
                        usb_class.s_hid_config.alarm1.alarm_type = (byte)'S';
                    }
                    else
                    {
                        usb_class.s_hid_config.alarm1.alarm_type = (byte)'C';
                    }
                    s_all.str += comboBox_alarm_type1.Text + ",";
                    // The alarm delay is converted to seconds. For example, 5 minutes gives 300
                    // and 2 hours gives 7200; unmatched unit text is treated as minutes.
                    if (comboBox_alarm_delay_unit1.Text == sec_jm[worldwide_index])
                    {
                        usb_class.s_hid_config.alarm1.alarm_delay_sec = Convert.ToUInt32(comboBox_alarm_delay1.Text);
                    }
                    else if (comboBox_alarm_delay_unit1.Text == min_jm[worldwide_index])
                    {
                        usb_class.s_hid_config.alarm1.alarm_delay_sec = Convert.ToUInt32(comboBox_alarm_delay1.Text) * 60;
                    }
                    else if (comboBox_alarm_delay_unit1.Text == hour_jm[worldwide_index])
                    {
                        usb_class.s_hid_config.alarm1.alarm_delay_sec = Convert.ToUInt32(comboBox_alarm_delay1.Text) * 60 * 60;
                    }
                    else if (comboBox_alarm_delay_unit1.Text == day_jm[worldwide_index])
                    {
                        usb_class.s_hid_config.alarm1.alarm_delay_sec = Convert.ToUInt32(comboBox_alarm_delay1.Text) * 60 * 60 * 24;
                    }
                    else
                    {
                        usb_class.s_hid_config.alarm1.alarm_delay_sec = Convert.ToUInt32(comboBox_alarm_delay1.Text) * 60;
                    }
                    s_all.str += comboBox_alarm_delay1.Text + comboBox_alarm_delay_unit1.Text + ",";

                    // The comparison symbols are the full-width ＞ and ＜ characters. Any other text
                    // leaves alarm_mode unchanged.
                    switch (comboBox_low_high1.Text)
                    {
                        case "＞":
                            usb_class.s_hid_config.alarm1.alarm_mode = (byte)'H';
                            break;
                        case "＜":
                            usb_class.s_hid_config.alarm1.alarm_mode = (byte)'L';
                            break;
                    }
                    s_all.str += comboBox_low_high1.Text + ",";
                    // The threshold is sent in tenths of a degree as sign and magnitude. For
                    // example, -12.5 gives -125, sent as 125 | 0x8000 = 0x807D, and 23.4 gives
                    // 234. The (int) cast truncates toward zero, so -12.55 also gives -125.
                    int temp = (int)(10 * Convert.ToDouble(comboBox_alarm_temp1.Text));
                    if (temp < 0)
                    {
                        usb_class.s_hid_config.alarm1.alarm_temp = (ushort)(-temp);
                        usb_class.s_hid_config.alarm1.alarm_temp |= 0x8000;
                    }
                    else
                    {
                        usb_class.s_hid_config.alarm1.alarm_temp = (ushort)(temp);
                    }
                    s_all.str += comboBox_alarm_temp1.Text + ",";
                }
                else
                {
                    // A disabled alarm logs four NA columns, one for each field an enabled alarm
                    // writes: type, delay, comparison and threshold. This keeps later CSV columns
                    // in place.
                    usb_class.s_hid_config.alarm1.alarm_type = (byte)'N';
                    s_all.str += "NA,NA,NA,NA,";
                }


                // Alarm 2 uses the same encoding and the same four log columns as alarm 1, drawn
                // from its own controls.
                if (checkBox_alarm_enable2.Checked == true)
                {
                    if (comboBox_alarm_type2.Text == single_jm[worldwide_index])
                    {
                        usb_class.s_hid_config.alarm2.alarm_type = (byte)'S';
                    }
                    else
                    {
                        usb_class.s_hid_config.alarm2.alarm_type = (byte)'C';
                    }
                    s_all.str += comboBox_alarm_type2.Text + ",";
                    if (comboBox_alarm_delay_unit2.Text == sec_jm[worldwide_index])
                    {
                        usb_class.s_hid_config.alarm2.alarm_delay_sec = Convert.ToUInt32(comboBox_alarm_delay2.Text);
                    }
                    else if (comboBox_alarm_delay_unit2.Text == min_jm[worldwide_index])
                    {
                        usb_class.s_hid_config.alarm2.alarm_delay_sec = Convert.ToUInt32(comboBox_alarm_delay2.Text) * 60;
                    }
                    else if (comboBox_alarm_delay_unit2.Text == hour_jm[worldwide_index])
                    {
                        usb_class.s_hid_config.alarm2.alarm_delay_sec = Convert.ToUInt32(comboBox_alarm_delay2.Text) * 60 * 60;
                    }
                    else if (comboBox_alarm_delay_unit2.Text == day_jm[worldwide_index])
                    {
                        usb_class.s_hid_config.alarm2.alarm_delay_sec = Convert.ToUInt32(comboBox_alarm_delay2.Text) * 60 * 60 * 24;
                    }
                    else
                    {
                        usb_class.s_hid_config.alarm2.alarm_delay_sec = Convert.ToUInt32(comboBox_alarm_delay2.Text) * 60;
                    }

                    s_all.str += comboBox_alarm_delay2.Text + comboBox_alarm_delay_unit2.Text + ",";

                    switch (comboBox_low_high2.Text)
                    {
                        case "＞":
                            usb_class.s_hid_config.alarm2.alarm_mode = (byte)'H';
                            break;
                        case "＜":
                            usb_class.s_hid_config.alarm2.alarm_mode = (byte)'L';
                            break;

                    }
                    s_all.str += comboBox_low_high2.Text + ",";
                    // Same tenths-of-a-degree sign and magnitude encoding as alarm 1.
                    int temp = (int)(10 * Convert.ToDouble(comboBox_alarm_temp2.Text));
                    if (temp < 0)
                    {
                        usb_class.s_hid_config.alarm2.alarm_temp = (ushort)(-temp);
                        usb_class.s_hid_config.alarm2.alarm_temp |= 0x8000;
                    }
                    else
                    {
                        usb_class.s_hid_config.alarm2.alarm_temp = (ushort)(temp);
                    }
                    s_all.str += comboBox_alarm_temp2.Text + ",";
                }
                else
                {
                    usb_class.s_hid_config.alarm2.alarm_type = (byte)'N';
                    s_all.str += "NA,NA,NA,NA,";
                }
                // Alarm 3 repeats the same layout with its own controls.
                if (checkBox_alarm_enable3.Checked == true)
                {
                    if (comboBox_alarm_type3.Text == single_jm[worldwide_index])
                    {
                        usb_class.s_hid_config.alarm3.alarm_type = (byte)'S';
                    }
                    else
                    {
                        usb_class.s_hid_config.alarm3.alarm_type = (byte)'C';
                    }
                    s_all.str += comboBox_alarm_type3.Text + ",";
                    if (comboBox_alarm_delay_unit3.Text == sec_jm[worldwide_index])
                    {
                        usb_class.s_hid_config.alarm3.alarm_delay_sec = Convert.ToUInt32(comboBox_alarm_delay3.Text);
                    }
                    else if (comboBox_alarm_delay_unit3.Text == min_jm[worldwide_index])
                    {
                        usb_class.s_hid_config.alarm3.alarm_delay_sec = Convert.ToUInt32(comboBox_alarm_delay3.Text) * 60;
                    }
                    else if (comboBox_alarm_delay_unit3.Text == hour_jm[worldwide_index])
                    {
                        usb_class.s_hid_config.alarm3.alarm_delay_sec = Convert.ToUInt32(comboBox_alarm_delay3.Text) * 60 * 60;
                    }
                    else if (comboBox_alarm_delay_unit3.Text == day_jm[worldwide_index])
                    {
                        usb_class.s_hid_config.alarm3.alarm_delay_sec = Convert.ToUInt32(comboBox_alarm_delay3.Text) * 60 * 60 * 24;
                    }
                    else
                    {
                        usb_class.s_hid_config.alarm3.alarm_delay_sec = Convert.ToUInt32(comboBox_alarm_delay3.Text) * 60;
                    }
                    s_all.str += comboBox_alarm_delay3.Text + comboBox_alarm_delay_unit3.Text + ",";



                    switch (comboBox_low_high3.Text)
                    {
                        case "＞":
                            usb_class.s_hid_config.alarm3.alarm_mode = (byte)'H';
                            break;
                        case "＜":
                            usb_class.s_hid_config.alarm3.alarm_mode = (byte)'L';
                            break;

                    }
                    s_all.str += comboBox_low_high3.Text + ",";
                    // Same tenths-of-a-degree sign and magnitude encoding as alarm 1.
                    int temp = (int)(10 * Convert.ToDouble(comboBox_alarm_temp3.Text));
                    if (temp < 0)
                    {
                        usb_class.s_hid_config.alarm3.alarm_temp = (ushort)(-temp);
                        usb_class.s_hid_config.alarm3.alarm_temp |= 0x8000;
                    }
                    else
                    {
                        usb_class.s_hid_config.alarm3.alarm_temp = (ushort)(temp);
                    }
                    s_all.str += comboBox_alarm_temp3.Text + ",";
                }
                else
                {
                    usb_class.s_hid_config.alarm3.alarm_type = (byte)'N';
                    s_all.str += "NA,NA,NA,NA,";
                }
                // Only a password of 1 to 8 characters is sent, one byte per char into the pinned
                // a_password buffer, with password_len holding its length. An empty password, or
                // one longer than 8, is sent with length 0 and logged as NA.
                int length = textBox_password.Text.Length;
                if (length > 0 && length <= 8)
                {
                    usb_class.s_hid_config.password_len = (byte)length;
                    fixed (byte* p = usb_class.s_hid_config.a_password)
                    {
                        for (i = 0; i < length; i++)
                        {
                            p[i] = (byte)textBox_password.Text.Substring(i, 1)[0];
                        }
                    }
                    s_all.str += textBox_password.Text;
                }
                else
                {
                    usb_class.s_hid_config.password_len = 0;
                    s_all.str += "NA";
                }
                // The CSV separator sent to the device is fixed to a comma, and the log records
                // that choice.
                usb_class.s_hid_config.csv_symbol = (byte)',';
                s_all.str += ",CSV Symbol-comma,";
                // record_points is how many samples fit in the cycle. For example, 2,592,000 s /
                // (5 ticks * 60 s) = 8640. The result is capped at the selected device's maximum.
                // If record_multi came out 0 (an interval shorter than one tick), this integer
                // division throws and the catch returns 0.
                usb_class.s_hid_config.record_points = (ushort)(usb_class.s_hid_config.record_cycle_sec / (usb_class.s_hid_config.record_multi * usb_class.s_hid_config.wakeup_interval_sec));
                if (usb_class.s_hid_config.record_points > usb.TS_deviceMaxPoints[usb.TS_HidHandle_index])
                {
                    usb_class.s_hid_config.record_points = usb.TS_deviceMaxPoints[usb.TS_HidHandle_index];
                }
                // A logo is loaded only when its box is checked and a name is entered. The name
                // refers to a .jpg in the logo folder, relative to the current working directory.
                if ((checkBox_setLogo.Checked == true) && (textBox_setLogo.TextLength != 0))
                {
                    string JpgName = "logo\\\\" + textBox_setLogo.Text + ".jpg";
                    if (File.Exists(JpgName) == true)
                    {
                        // The whole file is read into logo_byte. The position is then reset to 0
                        // because Read left it at the end, and Image.FromStream must decode from
                        // the start. Only the image width and height are kept from the decoded
                        // image.
                        using (FileStream fs = new FileStream(JpgName, FileMode.Open))
                        {
                            //获取
                            s_cusMsg.logo_byte = new byte[fs.Length];
                            fs.Read(s_cusMsg.logo_byte, 0, s_cusMsg.logo_byte.Length);
                            fs.Position = 0;
                            using (Image img = Image.FromStream(fs, true))
                            {
                                s_cusMsg.logo_len = (uint)s_cusMsg.logo_byte.Length;
                                s_cusMsg.logo_width = (uint)img.Width;
                                s_cusMsg.logo_height = (uint)img.Height;
                            }
                            fs.Close();
                        }
                        // The size limit is 32*1024 = 32768 bytes. It is checked after loading, so
                        // s_cusMsg already holds the oversized data when 0 is returned.
                        if (s_cusMsg.logo_byte.Length > 32 * 1024)
                        {
                            msgbox_error_show(waring_message_wrong_str[worldwide_index], waring_str[worldwide_index], sure_str[worldwide_index]);
                            return 0;
                        }

                    }
                    else
                    {
                        // A checked box with a name but no matching file shows the not-found
                        // message and returns 0.
                        if (textBox_setLogo.TextLength != 0 && checkBox_setLogo.Checked == true)
                        {
                            msgbox_error_show(waring_logo_no_find_str[worldwide_index], waring_str[worldwide_index], sure_str[worldwide_index]);
                            return 0;
                        }

                    }
                }
                else
                {
                    // With no logo, all three logo sizes are 0, so the device receives zero length
                    // and dimensions.
                    s_cusMsg.logo_len = 0;
                    s_cusMsg.logo_width = 0;
                    s_cusMsg.logo_height = 0;
                    if (textBox_setLogo.TextLength != 0 && checkBox_setLogo.Checked == true)
                    {
                        msgbox_error_show(waring_logo_no_find_str[worldwide_index], waring_str[worldwide_index], sure_str[worldwide_index]);
                        return 0;
                    }
                }
                // The 32 KiB limit keeps logo_len within 16 bits before this ushort cast, since
                // 32768 is less than 65535.
                usb_class.s_hid_config.image_len = (ushort)s_cusMsg.logo_len;
                usb_class.s_hid_config.image_width = (ushort)s_cusMsg.logo_width;
                usb_class.s_hid_config.image_height = (ushort)s_cusMsg.logo_height;
                //set transmitting message
                byte[] message_bytes;
                // msg_csvLen stays 0 unless the French path below appends a UTF-8 copy of the
                // message.
                usb_class.s_hid_config.msg_csvLen = 0;
                
                // message_len is the write index into Message_buf, and it restarts at 0 for every
                // call.
                s_all.message_len = 0;
                // find becomes 1 only if a French message contains at least one byte of 128 or
                // above.
                int find = 0;

                // The language is worked out again exactly as above, giving the same lan value.
                // The CSV field was already added earlier.
                if (comboBox_reportLan.Text == lan_en_jm[worldwide_index])
                {
                    usb_class.s_hid_config.lan = (byte)'E';
                }
                else if (comboBox_reportLan.Text == lan_cn_jm[worldwide_index])
                {
                    usb_class.s_hid_config.lan = (byte)'C';
                }
                else if (comboBox_reportLan.Text == lan_ru_jm[worldwide_index])
                {

                }
                else if (comboBox_reportLan.Text == lan_fr_jm[worldwide_index])
                {
                    usb_class.s_hid_config.lan = (byte)'F';
                }
                // For French, the message is encoded in Windows-1252, and each byte of 128 or
                // above is written as a backslash plus three octal digits. For example, 'é' is
                // 0xE9 = 233, which is octal 351, and is written as the bytes '\', '3', '5', '1'.
                // Bytes below 128 are copied as they are.
                if (comboBox_reportLan.Text == lan_fr_jm[worldwide_index])
                {
                    var encoding = System.Text.Encoding.GetEncoding("Windows-1252");
                    message_bytes = encoding.GetBytes(textBox_message.Text);
                    for (i = 0; i < message_bytes.Length; i++)
                    {


                        if (message_bytes[i] >= 128)
                        {
                            find = 1;
                            Message_buf[s_all.message_len++] = 0x5c;
                            char[] ch = Convert.ToString(message_bytes[i], 8).ToCharArray();
                            // Any byte of 128 or above is at least octal 200, so it always has
                            // three digits. The two shorter branches pad with '0' (0x30) to keep
                            // the escape three digits wide.
                            if (ch.Length >= 3)
                            {
                                Message_buf[s_all.message_len++] = (byte)ch[0];
                                Message_buf[s_all.message_len++] = (byte)ch[1];
                                Message_buf[s_all.message_len++] = (byte)ch[2];
                            }
                            else if (ch.Length == 2)
                            {
                                Message_buf[s_all.message_len++] = 0x30;
                                Message_buf[s_all.message_len++] = (byte)ch[0];
                                Message_buf[s_all.message_len++] = (byte)ch[1];
                            }
                            else
                            {
                                Message_buf[s_all.message_len++] = 0x30;
                                Message_buf[s_all.message_len++] = 0x30;
                                Message_buf[s_all.message_len++] = (byte)ch[0];
                            }
                        }
                        else
                        {
                            Message_buf[s_all.message_len++] = message_bytes[i];
                        }
                    }
                    // msg_len counts the escaped bytes, so it can be larger than the Windows-1252
                    // byte count.
                    usb_class.s_hid_config.msg_len = s_all.message_len;
                    // When any byte was escaped, a UTF-8 copy of the same text is appended right
                    // after the escaped text in Message_buf. msg_csvLen holds that copy's length,
                    // so the buffer holds msg_len + msg_csvLen bytes in all.
                    if (find == 1)
                    {
                        encoding = System.Text.Encoding.UTF8;
                        message_bytes = encoding.GetBytes(textBox_message.Text);
                        for (i = 0; i < message_bytes.Length; i++)
                        {
                            Message_buf[s_all.message_len++] = message_bytes[i];
                        }
                        usb_class.s_hid_config.msg_csvLen = (ushort)message_bytes.Length;
                    }
                }
                else
                {
                    // Other languages use Encoding.Default with no escaping. Its code page depends
                    // on the runtime and system settings, and msg_len is the resulting byte count.
                    message_bytes = System.Text.Encoding.Default.GetBytes(textBox_message.Text);      //string.GetBytes是文本到字节数组之间的转换
                    for (i = 0; i < message_bytes.Length; i++)
                    {
                        Message_buf[s_all.message_len++] = message_bytes[i];
                    }
                    usb_class.s_hid_config.msg_len = (ushort)message_bytes.Length;
                }

                // Carriage returns and line feeds become spaces so that the message stays on the
                // single line written to last.csv.
                string str = textBox_message.Text;
                str = str.Replace("\r", " ");
                str = str.Replace("\n", " ");
                s_all.str += str + ",";

            }
            catch (Exception)
            {
                // Any exception from the conversion block ends here with the generic error box.
                // s_all.str is not written, and 0 is returned.
                msgbox_error_show(waring_message_wrong_str[worldwide_index], waring_str[worldwide_index], sure_str[worldwide_index]);
                return 0;
            }
            try
            {
                // last.csv is overwritten in the current working directory, only after every field
                // above has been filled without error.
                File.WriteAllText("last.csv", s_all.str);
            }         
            catch(Exception)
            {
                // A failed write still returns 0, even though s_hid_config, s_cusMsg and
                // Message_buf are complete at this point.
                msgbox_error_show(waring_csv_last_error_str[worldwide_index], waring_str[worldwide_index], sure_str[worldwide_index]);
                return 0;
            }
            // 1 is reached only after both the conversion and the CSV write have succeeded.
            return 1;
        }
    }
}
