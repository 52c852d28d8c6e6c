/*
 * Closing the device list empties it and hides both the list box and its close button.
 */
using System.Windows.Forms;
using LibUsbDotNet;
using LibUsbDotNet.Main;
using System.Speech;
using System.Speech.Synthesis;

namespace datalogger
{
    public partial class main_form : Form
    {
        private void button_close_Click(object sender, System.EventArgs e)
        {
            listBox_device.Items.Clear();
            listBox_device.Visible = false;
            button_close.Visible = false;
        }
	}
}
