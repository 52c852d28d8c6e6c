/*
 * A yes/no dialog that reads its label and checkbox text from main_form statics and writes the
 * answer back to main_form statics instead of returning a DialogResult. YES sets
 * main_form.msgbox_int_back to true. NO only closes and writes nothing, so earlier flag values
 * stay as they were.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace datalogger
{
    public class msgbox : Form
    {
        public Label label_text = new Label();
        public CheckBox checkBox_select = new CheckBox();
        public Button button_yes = new Button();
        public Button button_no = new Button();

        public msgbox()
        {
            ClientSize = new Size(360, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            label_text.SetBounds(12, 12, 336, 60);
            checkBox_select.SetBounds(12, 80, 336, 20);
            button_yes.SetBounds(180, 110, 80, 28);
            button_no.SetBounds(268, 110, 80, 28);
            button_yes.Text = "YES";
            button_no.Text = "NO";
            button_yes.Click += button_yes_Click;
            button_no.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { label_text, checkBox_select, button_yes, button_no });
        }

        protected override void OnLoad(EventArgs e)
        {
            // The text is read at load rather than in the constructor, so the statics must hold
            // the wanted strings before the form is shown.
            label_text.Text = main_form.msgbox_str;
            checkBox_select.Text = main_form.msgbox_str_select;
            base.OnLoad(e);
        }

        private void button_yes_Click(object sender, EventArgs e)
        {
            main_form.msgbox_int_back = true;
            // A ticked checkbox sets one of two flags, chosen by main_form.auto_config_flag at the
            // moment YES is pressed. An unticked box changes neither flag.
            if (checkBox_select.Checked)
            {
                if (main_form.auto_config_flag)
                    main_form.msgbox_auto_config_select = true;
                else
                    main_form.msgbox_int_select = true;
            }
            Close();
        }
    }
}
