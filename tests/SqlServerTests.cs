// Tests of DatabaseHelper's own SqlClient calls (database check, GO scripts, plain commands, the
// SkylineConverter drop, logins) against the SQL Server stand-in (port from SQLSTUB_PORT, default 14330).
using System;
using System.Data.SqlClient;
using MiveDor.Converter.Common;
using Xunit;

namespace MiveDor.Tests
{
    /// <summary>
    /// Each test uses a unique name for its database or login, so runs do not collide.
    /// SkylineConverter is the exception, because the drop helper only handles that name.
    /// </summary>
    public class SqlServerTests
    {
        /// <summary>
        /// The user name is kept on its own so that the login-failure message can be checked
        /// against it.
        /// </summary>
        static readonly string User = Environment.GetEnvironmentVariable("SQLSTUB_USER") ?? "sa";
        static readonly string Admin = Login(User, Environment.GetEnvironmentVariable("SQLSTUB_PASSWORD") ?? "sa");
        /// <summary>
        /// Appending a Guid in "N" format gives a name of letters and digits only, so it can go
        /// inside brackets without escaping.
        /// </summary>
        readonly string name = "SqlServerTests" + Guid.NewGuid().ToString("N");

        public SqlServerTests()
        {
            TestEnvironment.Enter();
        }

        static string Login(string user, string password)
        {
            // Login builds a server-level connection string without a catalog. Callers append
            // "Initial Catalog=...;" after its trailing semicolon.
            return "Data Source=127.0.0.1," + (Environment.GetEnvironmentVariable("SQLSTUB_PORT") ?? "14330") + ";User ID=" + user + ";Password=" + password + ";";
        }

        static object Scalar(string connection, string sql)
        {
            using (var c = new SqlConnection(connection))
            {
                c.Open();
                // The connection is disposed when the block exits, after the scalar has been read.
                return new SqlCommand(sql, c).ExecuteScalar();
            }
        }

        [Fact]
        public void DatabaseIsFoundOnlyAfterCreateAndAScriptStopsAtItsFailingBatch()
        {
            string db = Admin + "Initial Catalog=" + name + ";";
            // Before creation, the check reports DatabaseNotExists even through a server-level
            // connection.
            Assert.Equal(DbOperation.DatabaseNotExists, DatabaseHelper.CheckDatabaseExists(new SqlConnection(Admin), name));
            Assert.Equal(DbOperation.Success, DatabaseHelper.NonQuery(Admin, "CREATE DATABASE [" + name + "]"));
            Assert.Equal(DbOperation.Success, DatabaseHelper.CheckDatabaseExists(new SqlConnection(db), name));

            // The script has four batches split by GO lines, with mixed case and line endings. The
            // first two succeed, the third fails on the missing table, and the fourth never runs.
            var result = DatabaseHelper.ExecuteBatchNonQuery("CREATE TABLE [T] ([Id] int PRIMARY KEY)\r\nGO\r\nINSERT INTO [T] VALUES (1)\n go\nINSERT INTO [Missing] VALUES (2)\nGO\nINSERT INTO [T] VALUES (3)", new SqlConnection(db), out string error);
            Assert.Equal(DbOperation.Error, result);
            Assert.Contains("Missing", error);
            // ExecuteScalar returns COUNT(*) as a boxed int, which Assert.Equal compares with 1.
            Assert.Equal(1, Scalar(db, "SELECT COUNT(*) FROM [T] WHERE [Id] = 1"));
            Assert.Equal(0, Scalar(db, "SELECT COUNT(*) FROM [T] WHERE [Id] = 3"));
            // A duplicate primary key insert comes back from NonQuery as PermissionIssue.
            Assert.Equal(DbOperation.PermissionIssue, DatabaseHelper.NonQuery(db, "INSERT INTO [T] VALUES (1)"));

            // Pooled connections still hold the test database, so the pools are cleared before the
            // drop.
            SqlConnection.ClearAllPools();
            Assert.Equal(DbOperation.Success, DatabaseHelper.NonQuery(Admin, "DROP DATABASE [" + name + "]"));
            Assert.Equal(DbOperation.DatabaseNotExists, DatabaseHelper.CheckDatabaseExists(new SqlConnection(Admin), name));
        }

        [Fact]
        public void SkylineConverterIsDroppedWhileAnotherConnectionStillUsesIt()
        {
            string sky = Admin + "Initial Catalog=SkylineConverter;";
            // The database is created only if it is absent, so the test works whatever an earlier
            // test left behind.
            if (DatabaseHelper.CheckDatabaseExists(new SqlConnection(Admin), "SkylineConverter") != DbOperation.Success)
                Assert.Equal(DbOperation.Success, DatabaseHelper.NonQuery(Admin, "CREATE DATABASE [SkylineConverter]"));
            using (var held = new SqlConnection(sky))
            {
                held.Open();
                // The drop succeeds even though another open connection still uses the database.
                Assert.True(DatabaseHelper.DeleteSkylineConverterDatabase(sky, out string error), error);
            }
            Assert.Equal(DbOperation.DatabaseNotExists, DatabaseHelper.CheckDatabaseExists(new SqlConnection(Admin), "SkylineConverter"));
            // A second drop fails, and its error text names the database.
            Assert.False(DatabaseHelper.DeleteSkylineConverterDatabase(Admin, out string again));
            Assert.Contains("SkylineConverter", again);
        }

        [Fact]
        public void OnlyTheRightPasswordConnects()
        {
            Assert.Equal(DbOperation.Success, DatabaseHelper.NonQuery(Admin, "CREATE LOGIN [" + name + "] WITH PASSWORD = N'Right1'"));
            Assert.True(DatabaseHelper.IsServerConnected(Login(name, "Right1"), out string error), error);
            Assert.False(DatabaseHelper.IsServerConnected(Login(User, "Wrong1"), out error));
            // Only the first line of the error is compared, since more text may follow it.
            Assert.Equal("Login failed for user '" + User + "'.", error.Split('\n')[0]);
            // ExecuteBatchNonQuery reports a rejected login as LoginFailed rather than as a
            // general error.
            Assert.Equal(DbOperation.LoginFailed, DatabaseHelper.ExecuteBatchNonQuery("SELECT 1", new SqlConnection(Login(User, "Wrong1")), out error));
            Assert.Equal(DbOperation.Success, DatabaseHelper.NonQuery(Admin, "DROP LOGIN [" + name + "]"));
        }
    }
}
