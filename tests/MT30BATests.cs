/*
 * Drives the MT30BA sheet form on the script's data, where h1 is RK001 with lines d1 and d2, h2 is
 * RK002, and h3 (RK003) is confirmed. Tests press toolbar buttons by caption, then check both the
 * form's containers and the tables mesmt03h and mesmt03d1 through Run. Which container a button
 * acts on follows the focused control.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Obdalin.Controls;
using Obdalin.Framework;
using Xunit;
using static Obdalin.Forms.Tests.Ui;

namespace Obdalin.Forms.Tests
{
    public class MT30BATests : DbTest
    {
        static DataContainer Header(Form form) => Find<DataContainer>(form, "dataOD01H");
        static DataContainer Lines(Form form) => Find<DataContainer>(form, "dataOD01D1");
        static DataGridViews Grid(Form form) => Find<DataGridViews>(form, "grddata");

        static MT30BA OpenOnLines(string guid)
        {
            MT30BA form = Show(new MT30BA(guid));
            // With the grid focused, 新增, 修改, 保存 and 删除 work on the lines of the current sheet
            // instead of on the header.
            form.ActiveControl = Grid(form);
            return form;
        }

        /// <summary>新增 in the grid, then types the new line's material, warehouse and quantity.</summary>
        static DataGridViewRow AddLine(MT30BA form, string el_no, string mt_whno, decimal mt_qty)
        {
            Click(form, "新增");
            DataGridViewRow row = Grid(form).Rows[Grid(form).Rows.Count - 1];
            row.Cells["el_no"].Value = el_no;
            row.Cells["mt_whno"].Value = mt_whno;
            row.Cells["mt_qty"].Value = mt_qty;
            return row;
        }

        [Fact]
        public void OpensOnASheetAndTheLinesFollowTheHeader()
        {
            MT30BA form = Show(new MT30BA("h1"));
            Assert.Equal(new[] { "RK001", "2026/01/05", "ADMIN" }, new[] { "txhOD_SERNO", "txhRTD_CYMD", "txhCU_NO" }.Select(f => Text(form, f)));
            Assert.Equal(new[] { "E100", "E300" }, Column(Grid(form), "el_no"));

            // Without a guid the form starts on the first sheet, RK001, so 下笔 moves to RK002.
            MT30BA all = Show(new MT30BA());
            Click(all, "下笔");
            Assert.Equal("RK002", Text(all, "txhOD_SERNO"));
            // The lines grid is reloaded on each move: RK002 has the single line d3, and the last
            // sheet has only d4.
            Assert.Equal(new[] { "d3" }, Column(Grid(all), "guid"));
            Click(all, "末笔");
            Assert.Equal(new[] { "d4" }, Column(Grid(all), "guid"));
            Click(all, "上笔");
            Click(all, "首笔");
            Assert.Equal("RK001", Text(all, "txhOD_SERNO"));
            Assert.Equal(2, Lines(all).DataCount);
        }

        [Fact]
        public void AddsASheetOnlyWithItsNumber()
        {
            MT30BA form = Show(new MT30BA("h1"));
            Click(form, "新增");
            // A new sheet starts with today's date in txhRTD_CYMD and ADMIN in txhCU_NO.
            Assert.Equal(APTime.DateYmd, Text(form, "txhRTD_CYMD"));
            Assert.Equal("ADMIN", Text(form, "txhCU_NO"));
            // Saving with an empty sheet number shows this message and writes nothing, so the
            // table still has the script's four rows.
            Assert.Equal("作业单不能为空", Modal(() => Click(form, "保存")));
            Assert.Equal(4L, Run("select count(*) from mesmt03h"));

            Box(form, "txhOD_SERNO").Text = "RK010";
            Click(form, "保存");
            // The saved row gets a 36-character guid (the length of a hyphenated GUID string) and
            // ADMIN as rtd_cuser.
            Assert.Equal(36, Run("select guid from mesmt03h where mt_list='RK010' and rtd_cuser='ADMIN'").ToString().Length);
            // The container now holds four sheets, one more than after opening, since deleting h1
            // leaves two; it is back in Browse mode.
            Assert.Equal(4, Header(form).DataCount);
            Assert.Equal(TagEditMode.Browse, Header(form).DataEditMode);
        }

        [Fact]
        public void EditsASheetAndStampsItAgain()
        {
            // Old stamps are written first, so the assertion below can tell that the save rewrote
            // them.
            Run("update mesmt03h set rtd_cymd='2020/01/01', rtd_cuser='OLD', rtd_ymd='2020/01/01' where guid='h2'");
            MT30BA form = Show(new MT30BA("h2"));
            Click(form, "修改");
            Box(form, "txhOD_SERNO").Text = "RK002B";
            Click(form, "保存");
            // Both date columns become today's date and rtd_cuser becomes ADMIN, replacing the
            // 2020 values.
            Assert.Equal("RK002B|" + APTime.DateYmd + "|ADMIN|" + APTime.DateYmd,
                Run("select mt_list||'|'||rtd_cymd||'|'||rtd_cuser||'|'||rtd_ymd from mesmt03h where guid='h2'"));
        }

        [Fact]
        public void DeletesASheetWithItsLines()
        {
            MT30BA form = Show(new MT30BA("h1"));
            // Focus on a header field makes 删除 remove the whole sheet rather than a line.
            form.ActiveControl = Box(form, "txhOD_SERNO");
            Click(form, "删除");
            Assert.Equal(0L, Run("select count(*) from mesmt03h where guid='h1'"));
            // The sheet's lines are deleted with it, and the header container drops from three
            // sheets to two.
            Assert.Equal(0L, Run("select count(*) from mesmt03d1 where mt_list='RK001'"));
            Assert.Equal(2, Header(form).DataCount);
        }

        [Fact]
        public void CancelDropsTheChangeAndReloadsTheLines()
        {
            MT30BA form = Show(new MT30BA("h1"));
            Click(form, "修改");
            Box(form, "txhOD_SERNO").Text = "XX";
            // This line is inserted straight into the database during the edit, so a count of
            // three shows that 取消 re-reads the lines rather than only restoring the form.
            Run("insert into mesmt03d1 values ('d9', 'RK001', 'E900', 'W1', '', 1)");
            Click(form, "取消");
            Assert.Equal("RK001", Text(form, "txhOD_SERNO"));
            Assert.Equal(TagEditMode.Browse, Header(form).DataEditMode);
            Assert.Equal(3, Lines(form).DataCount);
            Assert.Equal(1L, Run("select count(*) from mesmt03h where mt_list='RK001'"));
        }

        [Fact]
        public void AddsAndEditsLines()
        {
            MT30BA form = OpenOnLines("h1");
            DataGridViews grid = Grid(form);
            // The new line takes the current sheet's number, RK001, without it being typed.
            Assert.Equal("RK001", AddLine(form, "E700", "W1", 5m).Cells["mt_list"].Value);
            Click(form, "保存");
            Assert.Equal(5m, Run("select mt_qty from mesmt03d1 where mt_list='RK001' and el_no='E700'"));
            // After the save the lines stay in Append mode with a fourth, blank row; saving that
            // row with no material is refused, and the table keeps three RK001 lines.
            Assert.Equal(TagEditMode.Append, Lines(form).DataEditMode);
            Assert.Equal(4, grid.Rows.Count);

            Assert.Equal("物料编码不能为空", Modal(() => Click(form, "保存")));
            Assert.Equal(3L, Run("select count(*) from mesmt03d1 where mt_list='RK001'"));
            Click(form, "取消");

            // Row 1 is line d2; 修改 on the focused grid edits it in place, and after the save the
            // mode stays Update.
            grid.CurrentCell = grid.Rows[1].Cells["mt_qty"];
            Click(form, "修改");
            grid.CurrentCell.Value = 6m;
            Click(form, "保存");
            Assert.Equal(6m, Run("select mt_qty from mesmt03d1 where guid='d2'"));
            Assert.Equal(TagEditMode.Update, Lines(form).DataEditMode);
        }

        [Fact]
        public void DeletesALine()
        {
            MT30BA form = OpenOnLines("h1");
            Grid(form).CurrentCell = Grid(form).Rows[1].Cells[0];
            Click(form, "删除");
            Assert.Equal(new[] { "d1" }, Column(Grid(form), "guid"));
            Assert.Equal(0L, Run("select count(*) from mesmt03d1 where guid='d2'"));
        }

        [Fact]
        public void AConfirmedSheetRefusesChanges()
        {
            MT30BA form = Show(new MT30BA("h3"));
            // On a confirmed sheet each of the four buttons is refused with the same message, and
            // the mode, the sheet and its line stay as they were.
            foreach (string button in new[] { "删除", "修改", "保存", "取消" })
                Assert.Equal("单据已经确认,无法修改", Modal(() => Click(form, button)));
            Assert.Equal(TagEditMode.Browse, Header(form).DataEditMode);
            Assert.Equal(1L, Run("select count(*) from mesmt03h where guid='h3'"));
            Assert.Equal(1L, Run("select count(*) from mesmt03d1 where mt_list='RK003'"));
        }

        [Fact]
        public void StorageAreaPickListHasRoomForTheQuantity()
        {
            MT30BA form = OpenOnLines("h1");
            DataGridViews grid = Grid(form);
            // E100 for 40 units in W1; the mt_area pick list offered for this row depends on its
            // quantity.
            DataGridViewRow row = AddLine(form, "E100", "W1", 40m);
            int area = grid.Columns["mt_area"].Index;
            grid.CurrentCell = row.Cells[area];
            string[] listed = null;
            // With no quantity both areas are offered, A01 and A02; OrderBy keeps the check
            // independent of list order.
            row.Cells["mt_qty"].Value = DBNull.Value;
            Modal(() => Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.F2)), pick => listed = Pick(pick, "A01"));
            Assert.Equal(new[] { "A01", "A02" }, listed.OrderBy(a => a));

            // At 40 only A02 is offered, so A01 has no room for 40.
            row.Cells["mt_qty"].Value = 40m;
            Modal(() => Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.F2)), pick => listed = Pick(pick, "A02"));
            Assert.Equal(new[] { "A02" }, listed);

            // At 29 A01 is offered again; the double-click targets row 2, the line just added
            // after d1 and d2, and that pick is what the save writes.
            row.Cells["mt_qty"].Value = 29m;
            grid.BeginEdit(false);
            Modal(() => Raise(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(area, 2)), pick => listed = Pick(pick, "A01"));
            Assert.Equal(new[] { "A01", "A02" }, listed.OrderBy(a => a));
            Click(form, "保存");
            Assert.Equal("A01", Run("select mt_area from mesmt03d1 where mt_list='RK001' and el_no='E100' and mt_qty=29"));
        }

        [Fact]
        public void CustomerPickListFillsTheField()
        {
            MT30BA form = Show(new MT30BA("h1"));
            Click(form, "修改");
            string[] listed = null;
            // In edit mode a double-click on the customer box lists K01 and K02, and the chosen
            // K02 lands in the field.
            Modal(() => Raise(Box(form, "txhCU_NO"), "OnDoubleClick", EventArgs.Empty), pick => listed = Pick(pick, "K02"));
            Assert.Equal(new[] { "K01", "K02" }, listed);
            Assert.Equal("K02", Text(form, "txhCU_NO"));
        }
    }
}
