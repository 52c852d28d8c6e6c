using System.Windows.Forms;
using LibUsbDotNet;
using LibUsbDotNet.Main;
using Ini;
using xlsUtil;
using wendu_form;
using System.Speech;
using System.Speech.Synthesis;

namespace datalogger
{
    public partial class main_form : Form
    {
	}
}
