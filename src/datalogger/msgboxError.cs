/*
 * An error dialog whose message, title and button caption all come from main_form static strings
 * read at load. They must be set before the form is shown, and OK only closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace datalogger
{
    public class msgboxError : Form
    {
        public Label label_text = new Label();
        public Button button_ok = new Button();

        public msgboxError()
        {
            ClientSize = new Size(360, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            label_text.SetBounds(12, 12, 336, 70);
            button_ok.SetBounds(140, 90, 80, 28);
            button_ok.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { label_text, button_ok });
        }

        protected override void OnLoad(EventArgs e)
        {
            label_text.Text = main_form.msgbox_Error_str;
            Text = main_form.msgbox_Error_title_str;
            button_ok.Text = main_form.msgbox_Error_button_str;
            base.OnLoad(e);
        }
    }
}
