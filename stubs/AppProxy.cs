// Stand-in for the company's application server of this module (Obdalin.Applib.APMT30, not to be
// had): each call runs on the PostgreSQL database that the setting "mes" names. SqlWhere from the
// forms goes in as given; every value the stand-in adds is a parameter.
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using Npgsql;
using Obdalin.ClientLibrary;
using Obdalin.Framework;

namespace Obdalin.Applib.APMT30
{
    public class AppProxy
    {
        /// <summary>A command on a new open connection, with its parameters (name, value, name, value ...).</summary>
        static NpgsqlCommand Command(string sql, object[] args)
        {
            var conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["mes"].ConnectionString);
            conn.Open();
            var cmd = new NpgsqlCommand(sql, conn);
            for (int i = 0; i < args.Length; i += 2) cmd.Parameters.AddWithValue((string)args[i], args[i + 1] ?? DBNull.Value);
            return cmd;
        }

        /// <summary>Runs a query with its parameters.</summary>
        public static DataTable Query(string sql, string tableName = "Table", params object[] args)
        {
            using (NpgsqlCommand cmd = Command(sql, args))
            using (cmd.Connection)
            {
                var table = new DataTable(tableName);
                new NpgsqlDataAdapter(cmd).Fill(table);
                return table;
            }
        }

        static int Execute(string sql, params object[] args)
        {
            using (NpgsqlCommand cmd = Command(sql, args))
            using (cmd.Connection)
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Runs one call; a failure comes back as an unsuccessful reply carrying its message.</summary>
        static ParamList Reply(string key, Func<object> call)
        {
            var reply = new ParamList();
            try { reply[key] = call(); }
            catch (Exception ex) { reply.ErrorText = ex.Message; }
            return reply;
        }

        static ExchTable Rows(string table, string where, params object[] args)
            => new ExchTable(Query("select * from " + table + " where " + where + " order by mt_list, guid", table, args));

        /// <summary>Inserts a row without a guid under a new guid, else updates it by guid; replies the saved row.</summary>
        static ExchTable SaveRow(string table, ExchTable sent, Action<DataRow, bool> stamp)
        {
            DataRow row = sent.DataTable.Rows[0];
            var columns = Query("select * from " + table + " where false").Columns.Cast<DataColumn>()
                .Select(c => c.ColumnName).Where(sent.DataTable.Columns.Contains).ToList();
            bool insert = row["guid"] == DBNull.Value || row["guid"].ToString() == "";
            if (insert) row["guid"] = Guid.NewGuid().ToString();
            stamp(row, insert);
            var args = columns.SelectMany(c => new[] { "@" + c, row[c] }).ToArray();
            Execute(insert
                ? "insert into " + table + " (" + string.Join(",", columns) + ") values (" + string.Join(",", columns.Select(c => "@" + c)) + ")"
                : "update " + table + " set " + string.Join(",", columns.Select(c => c + "=@" + c)) + " where guid=@guid", args);
            return Rows(table, "guid=@guid", "@guid", row["guid"]);
        }

        static string User => ConfigurationManager.AppSettings["User"] ?? "ADMIN";

        public ParamList GetBrow(ParamList send) => Reply("DataBrow", () => Rows("mesmt03h", (string)send["SqlWhere"]));
        public ParamList GetGuid(ParamList send) => Reply("mesmt03h", () => Rows("mesmt03h", "guid=@guid", "@guid", send["guid"]));
        public ParamList GetDataH(ParamList send) => Reply("mesmt03h", () => Rows("mesmt03h", (string)send["SqlWhere"]));

        public ParamList SaveDataH(ParamList send) => Reply("mesmt03h", () => SaveRow("mesmt03h", (ExchTable)send["mesmt03h"], (row, insert) =>
        {
            if (insert) { row["mt_code"] = "入库"; row["rtd_sure"] = "N"; }
            row["rtd_ymd"] = APTime.DateYmd;
        }));

        public ParamList DeleteH(ParamList send) => Reply("DeleteH", () => Execute(
            "delete from mesmt03d1 where mt_list in (select mt_list from mesmt03h where guid=@guid); delete from mesmt03h where guid=@guid",
            "@guid", send["guid"]));

        public ParamList GetDataD1(ParamList send) => Reply("mesmt03d1", () => Rows("mesmt03d1", "mt_list=@key", "@key", send["MainKey"]));
        public ParamList SaveDataD1(ParamList send) => Reply("mesmt03d1", () => SaveRow("mesmt03d1", (ExchTable)send["mesmt03d1"], (row, insert) => { }));
        public ParamList DeleteD1(ParamList send) => Reply("DeleteD1", () => Execute("delete from mesmt03d1 where guid=@guid", "@guid", send["guid"]));

        public ParamList SureSt_list(ParamList send) => Reply("result", () =>
            Execute("update mesmt03h set rtd_sure='Y', rtd_luser=@user where mt_list=@list", "@user", User, "@list", send["mt_list"]) > 0);

        public ParamList DoSure_ShipFlg(ParamList send) => Reply("DoSure_ShipFlg", () =>
            Execute("update mesmt03h set od_shipflg=@flg where mt_list=@list", "@flg", send["od_shipflg"], "@list", send["od_serno"]) > 0);

        public ParamList getUser(ParamList send) => Reply("User", () => User);
    }
}
