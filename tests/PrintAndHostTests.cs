/*
 * Checks printing and hosting of the MT30B forms. Printing writes the current sheet to
 * MESMT30P1.xml and its lines to MESMT30P1D.xml in D:\TEMP, then opens a viewer titled with the
 * report path; ReadBack loads those files. MT30BCallForm.InstanceForm opens the list under the
 * host it is given, an MDI container or a DockPanel, and sheets opened from the list follow it
 * there.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Obdalin.Controls;
using Xunit;
using static Obdalin.Forms.Tests.Ui;

namespace Obdalin.Forms.Tests
{
    public class PrintAndHostTests : DbTest
    {
        const string Folder = "D:\\TEMP";

        static DataTable ReadBack(string file)
        {
            var table = new DataTable();
            using (Stream xml = File.OpenRead(Path.Combine(Folder, file))) table.ReadXml(xml);
            return table;
        }

        /// <summary>
        /// SingleOrDefault gives null when no viewer is open; each loop turn disposes its viewer,
        /// so the next turn finds only one.
        /// </summary>
        static Form Viewer() => Application.OpenForms.Cast<Form>().SingleOrDefault(f => f.Text.EndsWith("\\Rpt\\MESMT30P1.rpt"));

        [Fact]
        public void PrintAndItsMenuWriteTheSheetAndShowTheReport()
        {
            MT30BA form = Show(new MT30BA("h1"));
            foreach (System.Action print in new System.Action[] { () => Click(form, "打印"), () => Menu(form, "其他", "M1") })
            {
                // The folder is removed first, so the files read back can only come from this
                // print.
                if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
                print();
                Assert.Equal("RK001", ReadBack("MESMT30P1.xml").Rows.Cast<DataRow>().Single()["mt_list"]);
                Assert.Equal(2, ReadBack("MESMT30P1D.xml").Rows.Count);
                Form viewer = Viewer();
                Assert.Equal("RK001", Column(viewer.Controls.OfType<DataGridView>().Single(), "mt_list").Single());
                viewer.Dispose();
            }
        }

        [Fact]
        public void NoHeaderRowsPrintNothing()
        {
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
            Click(Show(new MT30BA("none")), "打印");
            // With no header row for "none", the folder is never created and no viewer opens.
            Assert.False(Directory.Exists(Folder));
            Assert.Null(Viewer());
        }

        [Fact]
        public void TheHostOpensTheListAndItsSheetsAsMdiChildren()
        {
            Form mainWindow = Show(new Form { IsMdiContainer = true });
            new MT30BCallForm().InstanceForm(mainWindow, "MT30B");
            Click(mainWindow.MdiChildren.OfType<MT30BB>().Single(), "编辑");
            Assert.Equal("RK001", Text(mainWindow.MdiChildren.OfType<MT30BA>().Single(), "txhOD_SERNO"));
        }

        [Fact]
        public void TheHostDocksTheListAndItsSheetsInItsPanel()
        {
            var panel = new DockPanel();
            Form mainWindow = new Form();
            mainWindow.Controls.Add(panel);
            Show(mainWindow);
            new MT30BCallForm().InstanceForm(panel, "MT30B");
            Click(panel.Controls.OfType<MT30BB>().Single(), "编辑");
            // The sheet opened by 编辑 is at index 0, before the list.
            Assert.IsType<MT30BA>(panel.Controls[0]);
            Assert.Equal(2, panel.Controls.Count);
        }
    }
}
