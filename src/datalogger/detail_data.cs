/*
 * Displays record.csv in a read-only grid that fills the window. The first line of the file gives
 * the column headers and each later line gives one row.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
namespace datalogger
{
    public class detail_data : Form
    {
        public DataGridView dataGridView_data = new DataGridView();

        public detail_data()
        {
            Text = "Data";
            ClientSize = new Size(800, 400);
            StartPosition = FormStartPosition.CenterParent;
            dataGridView_data.Dock = DockStyle.Fill;
            dataGridView_data.ReadOnly = true;
            dataGridView_data.AllowUserToAddRows = false;
            Controls.Add(dataGridView_data);
        }

        protected override void OnVisibleChanged(EventArgs e)     //每次ShowDialog都重新读取record.csv
        {
            base.OnVisibleChanged(e);
            // Hiding the form also raises this event, so returning here avoids reloading when the
            // dialog closes.
            if (!Visible)
                return;
            // Rows and columns are both cleared before the file check, so a missing file leaves an
            // empty grid rather than the previous data.
            dataGridView_data.Rows.Clear();
            dataGridView_data.Columns.Clear();
            if (!File.Exists("record.csv"))
                return;
            foreach (string line in File.ReadAllLines("record.csv", Encoding.Default))
            {
                string[] fields = line.Split(',');
                if (dataGridView_data.ColumnCount == 0)
                {
                    foreach (string s in fields)
                        dataGridView_data.Columns.Add("", s);
                    continue;
                }
                // A line with more fields than the header adds columns with blank headers. For
                // example, a 3-field header and a 5-field line add two columns. A shorter line
                // leaves its trailing cells empty.
                while (dataGridView_data.ColumnCount < fields.Length)
                    dataGridView_data.Columns.Add("", "");
                dataGridView_data.Rows.Add(fields);
            }
        }
    }
}
