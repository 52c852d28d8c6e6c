/*
 * Reuses the About dialog layout, only swapping the title, label and button text to Chinese.
 */
namespace datalogger
{
    public class about_cn : about
    {
        public about_cn()
        {
            Text = "关于";
            label_text.Text = "Calnoto\r\nSS 软件 V3.10";
            button_ok.Text = "确定";
        }
    }
}
