/*
 * Builds a fixed-size About dialog centred on its parent, with a version label and an OK button
 * that closes it. The label and button are public, so a subclass can replace their text.
 */
using System.Drawing;
using System.Windows.Forms;
namespace datalogger
{
    public class about : Form
    {
        public Label label_text = new Label();
        public Button button_ok = new Button();

        public about()
        {
            Text = "About";
            ClientSize = new Size(300, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            label_text.SetBounds(12, 12, 276, 50);
            label_text.Text = "Calnoto\r\nSS Software V3.10";
            button_ok.SetBounds(110, 70, 80, 28);
            button_ok.Text = "OK";
            button_ok.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { label_text, button_ok });
        }
    }
}
