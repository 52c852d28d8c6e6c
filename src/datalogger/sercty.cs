/*
 * Declares a form with no members beyond those inherited from Form.
 */
using System.Windows.Forms;
namespace datalogger
{
    public class sercty : Form
    {
    }
}
