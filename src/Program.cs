/*
 * Enables visual styles and runs an MT30BB form as the application's main window.
 */
using System;
using System.Windows.Forms;

namespace Obdalin.Forms
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MT30BB());
        }
    }
}
