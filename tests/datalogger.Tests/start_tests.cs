/*
 * xUnit tests that drive the logger's main_form through form_test helpers: get<T> fetches a
 * control by name, call invokes a handler by name, and start() brings the form up. Each test
 * checks the form's visible state after that. Handlers that the tests change a property to trigger
 * (Checked, TextBox.Text) run through WinForms events, while the others, such as timer_check_Tick,
 * are called directly. The tests also read record.csv and lang.bin from the working directory and
 * the static main_form.worldwide_index, so they share state outside the form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace datalogger.Tests
{
    public class start_tests : form_test
    {
        [Fact]
        public void load_fills_lists_writes_header_and_sets_english()
        {
            // The form is built before start() so that a constructor default can be checked before
            // loading changes anything.
            form = new main_form();
            Assert.True(get<CheckBox>("checkBox_timecontrol").Checked);     //时间限制保持开启
            start();
            // These item counts pin the fixed option lists built during load; changing a range or
            // step in the form breaks them.
            Assert.Equal(99, get<ComboBox>("comboBox_interval").Items.Count);
            Assert.Equal(200, get<ComboBox>("comboBox_cycle").Items.Count);
            Assert.Equal(131, get<ComboBox>("comboBox_alarm_temp1").Items.Count);
            Assert.StartsWith("Serial Number,Wake Up,Record Interval", File.ReadAllText("record.csv"));
            Assert.Equal("S/N:", get<Label>("label_sn").Text);
            Assert.Equal("Submit", get<Button>("button_write").Text);
            Assert.Equal("UTC+2", get<ComboBox>("comboBox_time_zone").Text);
        }

        [Fact]
        public void french_menu_relabels_and_writes_lang_bin()
        {
            start();
            get<ToolStripMenuItem>("frenchToolStripMenuItem").PerformClick();
            // worldwide_index is static, so French stays selected for anything that later reads it
            // in the same process.
            Assert.Equal(2, main_form.worldwide_index);
            Assert.Equal("N° de Série :", get<Label>("label_sn").Text);
            Assert.Equal("Configurer", get<Button>("button_write").Text);
            Assert.Equal("Langues", get<ToolStripMenuItem>("languagesToolStripMenuItem").Text);
            Assert.Equal("fr", File.ReadAllText("lang.bin"));
        }

        [Fact]
        public void fahrenheit_converts_alarm_and_start_temperatures()
        {
            start();
            // Setting Checked raises CheckedChanged, so the conversion runs without calling a
            // handler.
            get<RadioButton>("radioButton_f").Checked = true;
            // 8 °C converts as 8 × 9/5 + 32 = 46.4 °F, and 2 °C converts to 35.6 °F.
            Assert.Equal("46.4", get<ComboBox>("comboBox_alarm_temp1").Text);
            Assert.Equal("35.6", get<ComboBox>("comboBox_alarm_temp2").Text);
            Assert.Equal("35.6", get<ComboBox>("comboBox_start_mode_temp_l").Text);
            Assert.Equal("℉", get<Label>("label_alarm_temp_c_f1").Text);
            Assert.Equal(235, get<ComboBox>("comboBox_alarm_temp1").Items.Count);
            Assert.Equal("46.4", get<ComboBox>("comboBox_alarm_high").Text);
            get<RadioButton>("radioButton_c").Checked = true;
            // Converting back gives "8", not "8.0", so the Celsius text has no trailing decimal.
            Assert.Equal("8", get<ComboBox>("comboBox_alarm_temp1").Text);
            Assert.Equal("8", get<ComboBox>("comboBox_alarm_high").Text);
            Assert.Equal(131, get<ComboBox>("comboBox_alarm_high").Items.Count);
        }

        [Fact]
        public void parameter_check_marks_barcode_and_cycle_and_counts_points()
        {
            start();
            TextBox barcode = get<TextBox>("textBox_barcode");
            ComboBox interval = get<ComboBox>("comboBox_interval"), cycle = get<ComboBox>("comboBox_cycle");
            barcode.Text = "SS123456";
            // The tick is invoked directly with a null sender, so validation runs at once instead
            // of waiting for the timer.
            call("timer_check_Tick", null, EventArgs.Empty);
            // Eight characters fail the barcode check, and the nine-character value below passes.
            Assert.Equal(Color.Red, barcode.BackColor);
            Assert.Equal("Warning: barcode must in 9 digits!", get<Label>("label_new_notice").Text);

            barcode.Text = "SS1234567";
            interval.Text = "2";
            get<ComboBox>("comboBox_interval_unit").Text = "Hour";
            get<ComboBox>("comboBox_cycle_unit").Text = "Hour";
            // A 2-hour interval against an hour-based cycle marks both combos red.
            call("timer_check_Tick", null, EventArgs.Empty);
            Assert.Equal(Color.White, barcode.BackColor);
            Assert.Equal(Color.Red, cycle.BackColor);
            Assert.Equal(Color.Red, interval.BackColor);

            get<ComboBox>("comboBox_interval_unit").Text = "Min";
            get<ComboBox>("comboBox_cycle_unit").Text = "Day";
            call("timer_check_Tick", null, EventArgs.Empty);
            Assert.Equal(Color.White, cycle.BackColor);
            // 720 is 1440 one-day minutes divided by the 2-minute interval.
            Assert.Equal("720", get<Label>("label_points").Text);

            //报警温度清空后标红, 重新填写后恢复
            ComboBox alarm = get<ComboBox>("comboBox_alarm_temp2");
            get<CheckBox>("checkBox_alarm_enable2").Checked = true;
            alarm.Text = "";
            call("timer_check_Tick", null, EventArgs.Empty);
            Assert.Equal(Color.Red, alarm.BackColor);
            alarm.Text = "5";
            call("timer_check_Tick", null, EventArgs.Empty);
            Assert.Equal(Color.White, alarm.BackColor);
        }

        [Fact]
        public void start_type_time_out_and_alarm_enables_govern_their_fields()
        {
            start();
            ComboBox type = get<ComboBox>("comboBox_start_type"), delay = get<ComboBox>("comboBox_start_delay");
            type.Text = "Timing";
            // Setting Text alone is not relied on to raise SelectedIndexChanged, so the handler is
            // called directly.
            call("comboBox_start_type_SelectedIndexChanged", null, EventArgs.Empty);
            Assert.True(get<DateTimePicker>("dateTimePicker_t").Enabled);
            Assert.False(delay.Enabled);
            type.Text = "Temperature";
            call("comboBox_start_type_SelectedIndexChanged", null, EventArgs.Empty);
            Assert.True(get<Panel>("panel2").Visible);
            Assert.False(get<DateTimePicker>("dateTimePicker_t").Enabled);
            Assert.False(delay.Enabled);
            // In Temperature mode the delay combo stays disabled until the time-out box is
            // checked.
            get<CheckBox>("checkBox_time_out").Checked = true;
            Assert.True(delay.Enabled);

            get<CheckBox>("checkBox_alarm_enable2").Checked = true;
            Assert.True(get<ComboBox>("comboBox_alarm_temp2").Enabled);
            get<CheckBox>("checkBox_alarm_enable2").Checked = false;
            Assert.False(get<ComboBox>("comboBox_alarm_temp2").Enabled);
            get<CheckBox>("checkBox_alarm_enable_hum").Checked = true;
            Assert.True(get<ComboBox>("comboBox_alarm_high_hum").Enabled);
            // Changing Enabled does not raise CheckedChanged, so the handler is run by hand. It
            // disables the humidity combo even while the box is still checked, so it tests Enabled
            // as well as Checked.
            get<CheckBox>("checkBox_alarm_enable_hum").Enabled = false;
            call("checkBox_alarm_enable_hum_CheckedChanged", null, EventArgs.Empty);
            Assert.False(get<ComboBox>("comboBox_alarm_high_hum").Enabled);
        }

        [Fact]
        public void key_filters_and_trip_info_counter()
        {
            start();
            KeyPressEventArgs letter = new KeyPressEventArgs('a'), digit = new KeyPressEventArgs('5'), dot = new KeyPressEventArgs('.');
            call("comboBox_interval_KeyPress", null, letter);
            call("comboBox_interval_KeyPress", null, digit);
            // Handled set to true means the key is rejected, so letters are blocked and digits
            // pass.
            Assert.True(letter.Handled);
            Assert.False(digit.Handled);
            get<ComboBox>("comboBox_alarm_temp1").Text = "8.5";
            call("comboBox_alarm_temp1_KeyPress", null, dot);
            // The text already holds a decimal point, so a second one is refused.
            Assert.True(dot.Handled);     //只能有一个小数点

            get<TextBox>("textBox_message").Text = "Hello";
            // Setting Text raises TextChanged, and 5 characters leave 115, which means a limit of
            // 120.
            Assert.Equal("115", get<Label>("label_message_len").Text);
            Assert.EndsWith("remaining: 115", get<Label>("label_trip_max_char_nums").Text);
        }
    }
}
