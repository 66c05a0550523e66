using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Obdalin.Controls;

namespace Obdalin.Forms.Tests
{
    /// <summary>Drives the forms as a user would: toolbar buttons, fields, and the modal windows they open.</summary>
    static class Ui
    {
        public static T Show<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        public static void Click(Control form, string caption)
            => Find<FunButtons>(form, "funButtons1").Items.Cast<ToolStripItem>().Single(i => i.Text == caption).PerformClick();

        public static void Menu(Control form, string caption, string key)
            => ((ToolStripDropDownButton)Find<FunButtons>(form, "funButtons1").Items.Cast<ToolStripItem>().Single(i => i.Text == caption)).DropDownItems[key].PerformClick();

        public static TextBox Box(Control form, string field) => Find<InputTextBox>(form, field).Controls.OfType<TextBox>().Single();

        public static string Text(Control form, string field) => Box(form, field).Text;

        public static string[] Column(DataGridView grid, string column)
            => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value.ToString()).ToArray();

        /// <summary>Raises a control's protected event method, as the mouse or keyboard would.</summary>
        public static void Raise(Control control, string method, EventArgs e)
            => control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });

        /// <summary>In a pick window: returns the first column of its rows and chooses the row whose first column is choice.</summary>
        public static string[] Pick(Form pick, string choice)
        {
            DataGridView grid = pick.Controls.OfType<DataGridView>().Single();
            string[] rows = Column(grid, grid.Columns[0].Name);
            grid.CurrentCell = grid.Rows[Array.IndexOf(rows, choice)].Cells[0];
            ((Button)pick.AcceptButton).PerformClick();
            return rows;
        }

        /// <summary>Runs the action; the first modal window it opens is handed to answer (a message box is
        /// closed) and its message text, if any, is returned.</summary>
        public static string Modal(Action action, Action<Form> answer = null)
        {
            string text = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (modal == null) return;
                timer.Stop();
                text = modal.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(modal) as string;
                if (answer != null) answer(modal);
                else modal.Close();
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); }
            return text;
        }
    }
}
