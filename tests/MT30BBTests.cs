/*
 * Checks the MT30BB list of receipt sheets, which opens on RK001 to RK003, against the database. A
 * click ticks an open sheet's CheckBool and a second click unticks it, while the confirmed RK003
 * does not tick. The 其他/M1 menu confirms the ticked sheets, and the 查询/Q1 window filters by a date
 * range. 编辑, 查看 and a double-click each open an MT30BA on the current row.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Obdalin.Controls;
using Xunit;
using static Obdalin.Forms.Tests.Ui;

namespace Obdalin.Forms.Tests
{
    public class MT30BBTests : DbTest
    {
        static DataContainer List(Form form) => Find<DataContainer>(form, "dataBrow");
        static DataGridViews Grid(Form form) => Find<DataGridViews>(form, "grdData");

        static void ClickRow(Form form, int row)
        {
            Grid(form).CurrentCell = Grid(form).Rows[row].Cells[0];
            // Setting CurrentCell raises no Click, so OnClick is called as a mouse click would.
            Raise(Grid(form), "OnClick", EventArgs.Empty);
        }

        [Fact]
        public void StartsListingTheReceiptSheets()
        {
            Assert.Equal(new[] { "RK001", "RK002", "RK003" }, Column(Grid(Show(new MT30BB())), "mt_list"));
        }

        [Fact]
        public void AClickTicksAnOpenSheetAndUnticksIt()
        {
            MT30BB form = Show(new MT30BB());
            ClickRow(form, 0);
            Assert.Equal(new[] { "1", "0", "0" }, Column(Grid(form), "CheckBool"));
            ClickRow(form, 0);
            ClickRow(form, 2);
            Assert.Equal(new[] { "0", "0", "0" }, Column(Grid(form), "CheckBool"));
        }

        [Fact]
        public void ConfirmsTheTickedSheets()
        {
            MT30BB form = Show(new MT30BB());
            // With nothing ticked, M1 shows no message and confirms nothing; the one sheet the
            // script already marks Y is still the only one.
            Assert.Null(Modal(() => Menu(form, "其他", "M1")));
            Assert.Equal(1L, Run("select count(*) from mesmt03h where rtd_sure='Y'"));

            ClickRow(form, 0);
            ClickRow(form, 1);
            Assert.Equal("处理完毕......", Modal(() => Menu(form, "其他", "M1")));
            // Both ticked sheets become Y with ADMIN in rtd_luser.
            Assert.Equal("Y|ADMIN", Run("select string_agg(distinct rtd_sure||'|'||rtd_luser, ',') from mesmt03h where mt_list in ('RK001','RK002')"));
            Assert.Equal(new[] { "ADMIN", "ADMIN", "ADMIN" }, Column(Grid(form), "rtd_luser"));
        }

        [Fact]
        public void HistoryQueryListsTheSheetsInTheRange()
        {
            MT30BB form = Show(new MT30BB());
            Modal(() => Menu(form, "查询", "Q1"), query =>
            {
                Find<DateTimePicker>(query, "dtp_sdate").Value = new DateTime(2026, 2, 1);
                Find<DateTimePicker>(query, "dtp_edate").Value = new DateTime(2026, 3, 15);
                Find<Button>(query, "button1").PerformClick();
            });
            Assert.Equal(new[] { "RK002", "RK003" }, Column(Grid(form), "mt_list"));

            // RK003's date is moved out of the range; closing the query window without its button
            // still reloads the list with the range picked before, leaving only RK002.
            Run("update mesmt03h set rtd_ymd='2026/01/01' where mt_list='RK003'");
            Modal(() => Menu(form, "查询", "Q1"), query => query.Close());
            Assert.Equal(new[] { "RK002" }, Column(Grid(form), "mt_list"));
        }

        [Fact]
        public void EditLookAndDoubleClickOpenTheSheet()
        {
            MT30BB form = Show(new MT30BB());
            Grid(form).CurrentCell = Grid(form).Rows[1].Cells[0];
            Click(form, "编辑");
            Click(form, "查看");
            Raise(Grid(form), "OnDoubleClick", EventArgs.Empty);
            MT30BA[] opened = Application.OpenForms.OfType<MT30BA>().ToArray();
            // Three windows, one per action, each on RK002 with its single line.
            Assert.Equal(3, opened.Length);
            foreach (MT30BA sheet in opened)
            {
                Assert.Equal("RK002", Text(sheet, "txhOD_SERNO"));
                Assert.Equal(1, Find<DataContainer>(sheet, "dataOD01D1").DataCount);
            }
        }
    }
}
