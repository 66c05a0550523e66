/*
 * Calls the MT30BClient singleton directly, without forms, to check its loads, saves, deletes and
 * confirmation flags against the tables. NewRow builds the input for a save: an empty copy of a
 * loaded table's columns holding one new row, with only the named columns set.
 */
using System.Data;
using System.Linq;
using Obdalin.Framework;
using Xunit;

namespace Obdalin.Forms.Tests
{
    public class MT30BClientTests : DbTest
    {
        static MT30BClient Client => MT30BClient.Instance;

        static string[] Lists(ExchTable table) => table.DataTable.Rows.Cast<DataRow>().Select(r => r["mt_list"].ToString()).ToArray();

        static ExchTable NewRow(ExchTable schema, params object[] values)
        {
            DataTable table = schema.DataTable.Clone();
            DataRow row = table.NewRow();
            // values alternate column name and value; for example, ("mt_list", "RK009",
            // "rtd_cuser", "ADMIN") sets two columns.
            for (int i = 0; i < values.Length; i += 2) row[(string)values[i]] = values[i + 1];
            table.Rows.Add(row);
            return new ExchTable(table);
        }

        [Fact]
        public void BrowseGuidAndHeaderLoads()
        {
            // GetBrow and GetDataH take a where clause, and here both return the three 入库 sheets.
            Assert.Equal(new[] { "RK001", "RK002", "RK003" }, Lists(Client.GetBrow("", TagDBMoveMethod.First, "mt_code='入库' ")));
            Assert.Equal(new[] { "RK002" }, Lists(Client.GetGuid("h2")));
            Assert.Equal(new[] { "RK001", "RK002", "RK003" }, Lists(Client.GetDataH("", TagDBMoveMethod.First, " mt_code='入库'")));
        }

        [Fact]
        public void HeaderSavedNewThenChangedThenDeletedWithItsLines()
        {
            // Saving a new header fills in a guid, mt_code 入库, rtd_sure N and today's rtd_ymd.
            ExchTable saved = Client.SaveDataH(NewRow(Client.GetGuid("h1"), "mt_list", "RK009", "rtd_cuser", "ADMIN"));
            DataRow row = saved.DataTable.Rows[0];
            string guid = row["guid"].ToString();
            Assert.NotEqual("", guid);
            Assert.Equal("入库", row["mt_code"]);
            Assert.Equal("N", row["rtd_sure"]);
            Assert.Equal(APTime.DateYmd, row["rtd_ymd"]);

            row["rtd_cuser"] = "LI";
            // Saving the returned table again updates that row, so the count stays at one.
            Client.SaveDataH(saved);
            Assert.Equal("LI", Run("select rtd_cuser from mesmt03h where mt_list='RK009'"));
            Assert.Equal(1L, Run("select count(*) from mesmt03h where mt_list='RK009'"));

            // A line for RK009 is added so that the delete can be seen removing the lines with the
            // header.
            Client.SaveDataD1(NewRow(Client.GetDataD1("RK001"), "mt_list", "RK009", "el_no", "E100"));
            Assert.True(Client.DeleteH(guid));
            Assert.Equal(0L, Run("select count(*) from mesmt03h where mt_list='RK009'"));
            Assert.Equal(0L, Run("select count(*) from mesmt03d1 where mt_list='RK009'"));
        }

        [Fact]
        public void LinesLoadedSavedAndDeleted()
        {
            ExchTable lines = Client.GetDataD1("RK001");
            Assert.Equal(new[] { "d1", "d2" }, lines.DataTable.Rows.Cast<DataRow>().Select(r => r["guid"].ToString()).OrderBy(g => g));

            ExchTable saved = Client.SaveDataD1(NewRow(lines, "mt_list", "RK001", "el_no", "E500", "mt_qty", 7m));
            string guid = saved.DataTable.Rows[0]["guid"].ToString();
            // The saved row is changed and saved again, and 9 is written to the same guid.
            saved.DataTable.Rows[0]["mt_qty"] = 9m;
            Client.SaveDataD1(saved);
            Assert.Equal(9m, Run("select mt_qty from mesmt03d1 where guid='" + guid + "'"));

            Assert.True(Client.DeleteD1(guid));
            Assert.Equal(2, Client.GetDataD1("RK001").DataTable.Rows.Count);
        }

        [Fact]
        public void SheetConfirmedAndShipFlagSet()
        {
            Assert.True(Client.SureSt_list("RK001", "0"));
            Assert.Equal("Y", Run("select rtd_sure from mesmt03h where mt_list='RK001'"));
            // Confirming writes Y, and the current user (ADMIN) as rtd_luser; an unknown sheet
            // number returns false.
            Assert.Equal(Client.getUser(), Run("select rtd_luser from mesmt03h where mt_list='RK001'"));
            Assert.Equal("ADMIN", Client.getUser());
            Assert.False(Client.SureSt_list("NONE", "0"));

            Assert.True(Client.DoSure_ShipFlg("RK002", "Y"));
            Assert.Equal("Y", Run("select od_shipflg from mesmt03h where mt_list='RK002'"));
        }

        [Fact]
        public void RefusedWhereShowsTheServerMessageAndReturnsNull()
        {
            ExchTable table = null;
            // A bad where clause puts up the server's message in a modal box, and GetBrow returns
            // null instead of throwing.
            string message = Ui.Modal(() => table = Client.GetBrow("", TagDBMoveMethod.First, "no_such_column=1"));
            Assert.Null(table);
            Assert.Contains("no_such_column", message);
        }
    }
}
