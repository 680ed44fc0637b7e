// Tests of the schema upgrade from the snapshot file (RedgateHelper over the RedGate stand-in) on a
// fresh database of the SQL Server stand-in (port from SQLSTUB_PORT, default 14330).
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using MiveDor.Converter.App.Classes;
using Skyline.Upgrade.Classes;
using Xunit;

/// <summary>
/// Each instance creates its own empty database and an older copy of the snapshot, and Dispose
/// removes both; xUnit builds a new instance for every test.
/// </summary>
public class UpgradeTests : IDisposable
{
    static readonly string Server = "127.0.0.1," + (Environment.GetEnvironmentVariable("SQLSTUB_PORT") ?? "14330");
    static readonly string User = Environment.GetEnvironmentVariable("SQLSTUB_USER") ?? "sa";
    static readonly string Password = Environment.GetEnvironmentVariable("SQLSTUB_PASSWORD") ?? "sa";
    static readonly string Snapshot = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SkylineConverter.snp");
    /// <summary>
    /// The "N" format gives 32 hex digits without dashes, so every instance gets its own database
    /// name.
    /// </summary>
    readonly string name = "UpgradeTests" + Guid.NewGuid().ToString("N");
    readonly string older;

    public UpgradeTests()
    {
        Run(null, "CREATE DATABASE [" + name + "]");
        // An earlier release's snapshot: PdfConverter without ServiceStartCount.
        var doc = XDocument.Load(Snapshot);
        // Single throws unless exactly one ServiceStartCount column exists, so a changed snapshot
        // fails here instead of giving a wrong baseline.
        doc.Descendants("Column").Single(c => (string)c.Attribute("Name") == "ServiceStartCount").Remove();
        older = Path.Combine(Path.GetTempPath(), name + ".snp");
        doc.Save(older);
    }

    public void Dispose()
    {
        // Connections that Run returned to the pool can keep the database in use, which would make
        // the DROP fail.
        SqlConnection.ClearAllPools();
        Run(null, "DROP DATABASE [" + name + "]");
        File.Delete(older);
    }

    static object Run(string database, string sql)
    {
        // When database is null, no Initial Catalog is set, so CREATE and DROP DATABASE run
        // outside the test database.
        using (var c = new SqlConnection("Data Source=" + Server + ";User ID=" + User + ";Password=" + Password + (database == null ? "" : ";Initial Catalog=" + database)))
        using (var cmd = new SqlCommand(sql, c))
        {
            c.Open();
            return cmd.ExecuteScalar();
        }
    }

    int Upgrade(string snapshot)
    {
        int updates = RedgateHelper.UpdateDbFromSnapShot(snapshot, Server, name, User, Password, "", out int errNum);
        Assert.Equal(0, errNum);
        return updates;
    }

    [Fact]
    public void SnapshotCreatesTheTablesThenAddsAMissingColumnThenFindsNothingToDo()
    {
        // On the empty database the older snapshot yields six updates, matching the six table
        // names in SkylineDiff.
        Assert.Equal(6, Upgrade(older));
        Assert.Equal(new[] { "ConversionHistory", "Error", "Job", "PdfConverter", "SkylineInstance", "Status" }, Global.SkylineDiff.Select(d => d.TableName).OrderBy(n => n));
        // The row leaves out ServiceStartCount, so the next upgrade must add that column to a
        // table that already holds data.
        Run(name, "INSERT INTO [PdfConverter] ([PdfConverterId], [Name], [Path], [Priority], [Busy], [Online], [StatusId]) VALUES ('" + Guid.NewGuid() + "', 'pc', 'in', 1, 0, 0, '" + Guid.NewGuid() + "')");

        // Only the removed column differs, so PdfConverter alone is Red and its existing row reads
        // 0 in the new column.
        Assert.Equal(1, Upgrade(Snapshot));
        Assert.Equal(new[] { "PdfConverter" }, Global.SkylineDiff.Where(d => d.Colour == Color.Red).Select(d => d.TableName));
        Assert.Equal(0, Run(name, "SELECT [ServiceStartCount] FROM [PdfConverter]"));

        Assert.Equal(0, Upgrade(Snapshot));
        Assert.Equal(6, Global.SkylineDiff.Count(d => d.Colour == Color.Black));
    }
}
