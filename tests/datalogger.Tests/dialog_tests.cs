/*
 * Tests the form's modal dialogs: the start-configuration question with its no-remind option,
 * refusing that question, the data viewer fed from record.csv, and the language-dependent About
 * box. Each dialog is answered by a handler registered with answer<T> before the click that opens
 * it, because the click blocks until the dialog closes. Line counts of record.csv (a header plus
 * one row per configuration) show whether a write happened.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LibUsbDotNet;
using Xunit;

namespace datalogger.Tests
{
    public class dialog_tests : form_test
    {
        [Fact]
        public void yes_with_no_remind_configures_and_skips_the_next_question()
        {
            loggers("serial=SS1234567");
            start();
            connect();
            string question = null;
            answer<msgbox>(d =>
            {
                // The question text and the checkbox label are captured here to check their
                // wording after the click returns.
                question = d.label_text.Text + "|" + d.checkBox_select.Text;
                d.checkBox_select.Checked = true;
                d.button_yes.PerformClick();
            });
            get<Button>("button_write").PerformClick();
            Assert.StartsWith("To start a new configuration", question);
            Assert.EndsWith("|No remind", question);
            // Yes with No remind sets the static msgbox_int_select, which the base constructor
            // resets for every test.
            Assert.True(main_form.msgbox_int_select);
            Assert.Equal(2, File.ReadAllLines("record.csv").Length);

            bool asked = false;
            // This second handler must never fire: with the flag set, the write goes ahead without
            // asking, and record.csv reaches three lines.
            answer<msgbox>(d =>
            {
                asked = true;
                d.button_no.PerformClick();
            });
            get<Button>("button_write").PerformClick();
            Assert.False(asked);
            Assert.Equal(3, File.ReadAllLines("record.csv").Length);
        }

        [Fact]
        public void no_stops_the_configuration()
        {
            loggers("serial=SS5555555");
            start();
            connect();
            answer<msgbox>(d => d.button_no.PerformClick());
            get<Button>("button_write").PerformClick();
            Assert.False(main_form.msgbox_int_back);
            Assert.False(main_form.msgbox_int_select);
            // Only the header line is left in record.csv.
            Assert.Single(File.ReadAllLines("record.csv"));
            Assert.Equal((byte)0, stand_in_logger.stored("SS5555555").config[0]);
        }

        [Fact]
        public void data_menu_lists_record_csv()
        {
            // A header plus two data rows; the viewer is expected to take the header as its 2
            // columns and show 2 rows.
            File.WriteAllLines("record.csv", new[] { "Serial Number,Wake Up", "SS0000001,60", "SS0000002,10" });
            start();
            int columns = 0, rows = 0;
            string first = null;
            answer<detail_data>(d =>
            {
                columns = d.dataGridView_data.ColumnCount;
                rows = d.dataGridView_data.RowCount;
                first = (string)d.dataGridView_data.Rows[0].Cells[0].Value;
                d.Close();
            });
            get<ToolStripMenuItem>("DataToolStripMenuItem").PerformClick();
            Assert.Equal(2, columns);
            Assert.Equal(2, rows);
            Assert.Equal("SS0000001", first);
        }

        [Fact]
        public void about_opens_english_or_chinese_by_language()
        {
            start();
            string english = null, chinese = null;
            answer<about>(d =>
            {
                english = d.label_text.Text;
                d.button_ok.PerformClick();
            });
            get<ToolStripMenuItem>("aboutZallaVanToolStripMenuItem").PerformClick();
            // After switching the interface to Chinese, the same menu item is expected to open
            // about_cn instead of about.
            get<ToolStripMenuItem>("中文ToolStripMenuItem1").PerformClick();
            answer<about_cn>(d =>
            {
                chinese = d.label_text.Text;
                d.button_ok.PerformClick();
            });
            get<ToolStripMenuItem>("aboutZallaVanToolStripMenuItem").PerformClick();
            Assert.Contains("SS Software", english);
            Assert.Contains("软件", chinese);
        }
    }
}
