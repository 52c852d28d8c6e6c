using System.Drawing;
using System.Windows.Forms;
namespace datalogger
{
    public class about_cn : Form
    {
        public Label label_text = new Label();
        public Button button_ok = new Button();

        public about_cn()
        {
            Text = "关于";
            ClientSize = new Size(300, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            label_text.SetBounds(12, 12, 276, 50);
            label_text.Text = "Calnoto\r\nSS 软件 V3.10";
            button_ok.SetBounds(110, 70, 80, 28);
            button_ok.Text = "确定";
            button_ok.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { label_text, button_ok });
        }
    }
}
