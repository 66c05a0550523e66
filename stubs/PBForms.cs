// Stand-in for the company's report viewer Obdalin.ClientPBForms (a renderer, not rebuilt): a window
// titled with the report file, showing the table's rows.
using System.Data;
using System.Windows.Forms;

namespace Obdalin.ClientPBForms
{
    public static class PBForms
    {
        public static void RptViewTest(string rptFile, DataTable table)
        {
            var viewer = new Form { Text = rptFile, Size = new System.Drawing.Size(700, 400) };
            viewer.Controls.Add(new DataGridView { Dock = DockStyle.Fill, DataSource = table, ReadOnly = true, AllowUserToAddRows = false });
            viewer.Show();
        }
    }
}
