// The shortest host for MT30BCallForm, standing in for the company's main shell: an MDI main
// window, or, given an argument, a main window filled by a DockPanel.
using System;
using System.Windows.Forms;
using Obdalin.Controls;
using Obdalin.Forms;

static class Host
{
    [STAThread]
    static void Main(string[] args)
    {
        var mainWindow = new Form { Text = "MT30B host", Width = 1000, Height = 720, IsMdiContainer = args.Length == 0 };
        var panel = new DockPanel { Dock = DockStyle.Fill };
        if (args.Length == 0) mainWindow.Load += (s, e) => new MT30BCallForm().InstanceForm(mainWindow, "MT30B");
        else
        {
            mainWindow.Controls.Add(panel);
            mainWindow.Load += (s, e) => new MT30BCallForm().InstanceForm(panel, "MT30B");
        }
        Application.Run(mainWindow);
    }
}
