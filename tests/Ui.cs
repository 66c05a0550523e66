using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Obdalin.Forms.Tests
{
    /// <summary>Drives the forms as a user would: toolbar buttons, fields, and the modal windows they open.</summary>
    static class Ui
    {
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
