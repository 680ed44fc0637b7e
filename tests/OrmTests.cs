// Tests of the rules DatabaseHelper's jobs rest on, run through an EntitiesModel (the ORM stand-in)
// over a fresh database on the SQL Server stand-in (TestEnvironment: port from SQLSTUB_PORT, default 14330).
using System;
using System.Data.SqlClient;
using System.Linq;
using System.IO;
using MiveDor.Converter.Common;
using MiveDor.Tests;
using Skyline.Upgrade.Classes;
using Xunit;

/// <summary>
/// xUnit builds a new instance for each test and disposes it afterwards, so every test runs against
/// its own database named with a GUID, created in the constructor and dropped in Dispose.
/// </summary>
public class OrmTests : IDisposable
{
    /// <summary>
    /// The user comes from SQLSTUB_USER when that is set and is sa otherwise; Server names no
    /// database, so it can create and drop them.
    /// </summary>
    static readonly string User = Environment.GetEnvironmentVariable("SQLSTUB_USER") ?? "sa";
    static readonly string Server = "Data Source=" + TestEnvironment.SqlInstance + ";User ID=" + User + ";Password=" + TestEnvironment.SqlPassword + ";";
    readonly string name = "OrmTests" + Guid.NewGuid().ToString("N");
    readonly string conn;
    readonly EntitiesModel db;
    /// <summary>
    /// The ids of the Ready and Complete statuses, read once after CheckStatuses has created the
    /// status rows.
    /// </summary>
    readonly Guid ready, complete;

    public OrmTests()
    {
        TestEnvironment.Enter();
        conn = Server + "Initial Catalog=" + name + ";";
        Run(Server, "CREATE DATABASE [" + name + "]");
        // The six tables, as the program's connect makes them: the schema upgrade from the snapshot.
        RedgateHelper.UpdateDbFromSnapShot(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SkylineConverter.snp"), TestEnvironment.SqlInstance, name, User, TestEnvironment.SqlPassword, "", out int step);
        // The upgrade must report 0 through its out value before any test goes on.
        Assert.Equal(0, step);
        db = new EntitiesModel(conn);
        Assert.True(DatabaseHelper.CheckStatuses(db, out string error), error);
        ready = DatabaseHelper.GetStatusId("Ready", db);
        complete = DatabaseHelper.GetStatusId("Complete", db);
    }

    /// <summary>
    /// The model is disposed and pooled connections are cleared first, since SQL Server will not
    /// drop a database that still has open connections.
    /// </summary>
    public void Dispose()
    {
        db.Dispose();
        SqlConnection.ClearAllPools();
        Run(Server, "DROP DATABASE [" + name + "]");
    }

    /// <summary>
    /// Each statement gets its own connection, which is closed when the using blocks end.
    /// </summary>
    static void Run(string connection, string sql)
    {
        using (var c = new SqlConnection(connection))
        using (var cmd = new SqlCommand(sql, c))
        {
            c.Open();
            cmd.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// By default the converter is online, not busy, Ready and without a start time, so each test
    /// changes just the one property it needs.
    /// </summary>
    PdfConverter Converter(string name, int priority, bool online = true, bool busy = false, Guid? status = null, DateTime? start = null)
    {
        var p = new PdfConverter { Name = name, Path = "in", Priority = priority, Online = online, Busy = busy, StatusId = status ?? ready, StartTime = start };
        DatabaseHelper.SaveObjectToDb(db, p);
        return p;
    }

    Job AddJob(PdfConverter p, DateTime submitted)
    {
        var j = new Job { Guid = Guid.NewGuid(), Filename = "f.doc", FileExtn = ".doc", OriginalFilename = "o.doc", StatusId = ready, PdfConverterId = p.PdfConverterId, SubmittedDate = submitted };
        DatabaseHelper.SaveObjectToDb(db, j);
        return j;
    }

    /// <summary>
    /// CheckStatuses runs again here after the constructor's run; a separate model still reads
    /// eight distinct, non-empty ids and the same Ready id, so the second call added no rows.
    /// </summary>
    [Fact]
    public void StatusesGetNewDistinctKeysOnceOnly()
    {
        Assert.True(DatabaseHelper.CheckStatuses(db, out _));
        using (var other = new EntitiesModel(conn))
        {
            Guid[] ids = other.Status.Select(s => s.StatusId).ToArray();
            Assert.Equal(8, ids.Distinct().Count());
            Assert.DoesNotContain(Guid.Empty, ids);
            Assert.Equal(ready, other.Status.Single(s => s.Name == "Ready").StatusId);
        }
    }

    [Fact]
    public void GetFreeConverterTakesHighestPriorityFreeReadyConverter()
    {
        // With no converters the lookup returns null rather than throwing.
        Assert.Null(DatabaseHelper.GetFreeConverter(db));
        // Each of the first four fails one rule: busy, offline, Complete status or a start time
        // set; of the two left, priority 5 beats priority 1 although priority 1 was saved first.
        Converter("busy", 9, busy: true);
        Converter("offline", 8, online: false);
        Converter("complete", 7, status: complete);
        Converter("started", 6, start: DateTime.Now);
        Converter("low", 1);
        Converter("high", 5);
        Assert.Equal("high", DatabaseHelper.GetFreeConverter(new EntitiesModel(conn)).Name);
    }

    [Fact]
    public void OneTrackedInstancePerKeyRefreshedUnlessChanged()
    {
        PdfConverter node = Converter("node", 1);
        using (var other = new EntitiesModel(conn))
        {
            // The lookup by "NODE" returns the very object saved as "node", so the name match
            // ignores case and the model keeps one instance per row.
            Assert.Same(node, DatabaseHelper.GetNodeDetails(db, "NODE"));
            Assert.True(DatabaseHelper.SetConverterStartTime(db, node.PdfConverterId));
            Assert.NotNull(node.StartTime);
            // The change made through the other model shows on the tracked node once db reads the
            // row again.
            DatabaseHelper.SetConverterOffline(other, node.PdfConverterId);
            Assert.False(DatabaseHelper.IsConverterOnline(db, node.PdfConverterId));
            Assert.False(node.Online);
            node.Priority = 3;
            Assert.True(DatabaseHelper.InitialiseConverter(other, node.PdfConverterId));
            // After the local Priority change the reread returns the same instance but leaves
            // Online false, so an instance with unsaved changes is not refreshed.
            Assert.Same(node, DatabaseHelper.GetNodeDetails(db, "node"));
            Assert.False(node.Online);
            db.SaveChanges();
            // The fresh read shows Priority 3 from this save next to Online true and no start time
            // from InitialiseConverter, so saving wrote only the changed column.
            PdfConverter saved = DatabaseHelper.GetNodeDetails(new EntitiesModel(conn), "node");
            Assert.Equal(3, saved.Priority);
            Assert.True(saved.Online);
            Assert.Null(saved.StartTime);
        }
    }

    [Fact]
    public void StalledJobsAreNullNotEmpty()
    {
        PdfConverter p = Converter("p", 1);
        // An empty result comes back as null, not as an empty list; with 60 as the argument, a job
        // submitted now is not stalled but one submitted five minutes ago is.
        Assert.Null(DatabaseHelper.GetStalledJobs(db, 60));
        AddJob(p, DateTime.Now);
        Assert.Null(DatabaseHelper.GetStalledJobs(db, 60));
        Job old = AddJob(p, DateTime.Now.AddMinutes(-5));
        Assert.Equal(old.JobId, Assert.Single(DatabaseHelper.GetStalledJobs(db, 60)).JobId);
    }

    [Fact]
    public void ConverterSetToReadyOnlyWhenItHoldsNoJobs()
    {
        PdfConverter p = Converter("p", 1, status: complete);
        AddJob(p, DateTime.Now);
        Assert.Equal("p", DatabaseHelper.GetCompletedConverters(db).Single().Name);
        // A Complete converter that still holds a job cannot be set to Ready.
        Assert.False(DatabaseHelper.ConverterSetToReady(p.PdfConverterId, db));
        Assert.True(DatabaseHelper.DeleteAllJobs(db, p.PdfConverterId));
        // Once the jobs are deleted, GetJobs also returns null for no rows.
        Assert.Null(DatabaseHelper.GetJobs(new EntitiesModel(conn)));
        Assert.True(DatabaseHelper.ConverterSetToReady(p.PdfConverterId, db));
        Assert.Empty(DatabaseHelper.GetCompletedConverters(new EntitiesModel(conn)));
    }

    [Fact]
    public void ErrorsAndJobDetailsKeepRowsWithoutConverterOrWebsite()
    {
        PdfConverter p = Converter("p", 1);
        var site = new SkylineInstance { SkylineName = "site", SkylineUrl = "127.0.0.1:8081", UploadFolder = "u", DocumentsFolder = "d", ErrorsFolder = "e", UploadedDriverFolder = "v" };
        DatabaseHelper.SaveObjectToDb(db, site);
        DatabaseHelper.AddError(db, new Error { Error1 = "lonely", Function = "F", Date = DateTime.Now });
        DatabaseHelper.AddError(db, new Error { Error1 = "mine", Function = "G", Date = DateTime.Now, PdfConverterId = p.PdfConverterId, SkylineInstanceId = site.SkylineInstanceId });
        // An error from two days ago falls outside the list from DateTime.Today, while errors with
        // no converter or website are still listed, their URL null.
        DatabaseHelper.AddError(db, new Error { Error1 = "old", Date = DateTime.Now.AddDays(-2) });
        var all = DatabaseHelper.GetErrors(db, DateTime.Today).ToList();
        Assert.Equal(new[] { "lonely", "mine" }, all.Select(e => Col(e, "Error_Detail")).OrderBy(e => e));
        Assert.Null(Col(all.Single(e => Col(e, "Error_Detail") == "lonely"), "URL"));
        // Filtering by converter name "p" leaves only the error linked to that converter.
        object mine = Assert.Single(DatabaseHelper.GetErrors(db, DateTime.Today, "p"));
        Assert.Equal(new[] { "mine", "p", "127.0.0.1:8081", "G" }, new[] { "Error_Detail", "PDF_Converter", "URL", "Error_Function" }.Select(c => Col(mine, c)));
        Job j = AddJob(p, DateTime.Now);
        j.SkylineInstanceId = site.SkylineInstanceId;
        db.SaveChanges();
        object job = Assert.Single(DatabaseHelper.GetJobDetails(new EntitiesModel(conn)));
        Assert.Equal(new[] { "Ready", "127.0.0.1:8081" }, new[] { "Status", "SkylineUrl" }.Select(c => Col(job, c)));
    }

    /// <summary>
    /// Reads a column of a result row by property name through reflection; the cast makes every
    /// compared column a string.
    /// </summary>
    static string Col(object row, string column) => (string)row.GetType().GetProperty(column).GetValue(row);
}
