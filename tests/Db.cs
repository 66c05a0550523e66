/*
 * Base class for the database tests, which run one at a time because each test reloads and reads
 * the same database; Dispose disposes every form a test left open, and Run opens a new connection
 * per call and returns the first column of the first row.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obdalin.Forms.Tests
{
    /// <summary>Reloads sql/mes.sql before each test and reads the database for the checks.</summary>
    public abstract class DbTest : IDisposable
    {
        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
        }

        protected DbTest() => Run(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../sql/mes.sql")));

        protected static object Run(string sql)
        {
            using (var conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["mes"].ConnectionString))
            {
                conn.Open();
                return new NpgsqlCommand(sql, conn).ExecuteScalar();
            }
        }
    }
}
