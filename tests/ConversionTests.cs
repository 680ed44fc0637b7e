// Tests of the conversion jobs through the program's form: documents submitted as the website's upload does,
// the website's External service (the stand-in's listener) in this process, the site's scheduler step run by
// the test. Each makes the database SkylineConverter with this PC and one website, and drops it at its end.
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using DebenuPDFLibraryDLL1115;
using MiveDor.Converter.Common;
using Skyline.Upgrade.Classes;
using Telerik.WinControls.UI;
using Xunit;
using Timer = System.Timers.Timer;

namespace MiveDor.Tests
{
    public class ConversionTests : IDisposable
    {
        static readonly string Server = "Data Source=" + TestEnvironment.SqlInstance + ";User ID=sa;Password=" + TestEnvironment.SqlPassword + ";";
        static readonly string Db = Server + "Initial Catalog=SkylineConverter;";
        static readonly string Web = Path.Combine(TestEnvironment.Folder, "conversions");
        readonly string log = Path.Combine(Web, "site.log"), docs = Path.Combine(Web, "docs"), upload = Path.Combine(Web, "upload");
        readonly EntitiesModel db;
        readonly HttpListener site;
        int resets;

        public ConversionTests()
        {
            TestEnvironment.EnterWithoutSkylineConverter();
            if (Directory.Exists(Web)) Directory.Delete(Web, true);
            Directory.CreateDirectory(docs);
            Directory.CreateDirectory(upload);
            using (var c = new SqlConnection(Server))
            using (var cmd = new SqlCommand("CREATE DATABASE [SkylineConverter]", c)) { c.Open(); cmd.ExecuteNonQuery(); }
            RedgateHelper.UpdateDbFromSnapShot(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SkylineConverter.snp"), TestEnvironment.SqlInstance, "SkylineConverter", "sa", TestEnvironment.SqlPassword, "", out _);
            db = new EntitiesModel(Db);
            Assert.True(DatabaseHelper.CheckStatuses(db, out _));
            DatabaseHelper.SaveObjectToDb(db, new PdfConverter { Name = Environment.MachineName, Path = @"C:\Skyline\ConverterIN", Priority = 1, StatusId = DatabaseHelper.GetStatusId("Ready", db) });
            DatabaseHelper.SaveObjectToDb(db, new SkylineInstance { SkylineName = "site", SkylineUrl = "127.0.0.1:8072", UploadFolder = upload, DocumentsFolder = docs, ErrorsFolder = Web, UploadedDriverFolder = Web, Online = true });
            site = SkylineSite.Site.Listen("127.0.0.1:8072", log);
        }

        public void Dispose()
        {
            site.Close();
            db.Dispose();
            SqlConnection.ClearAllPools();
            Assert.True(DatabaseHelper.DeleteSkylineConverterDatabase(Db, out string error), error);
        }

        /// <summary>Connects the form as the user does; this PC is registered, so the job timers start.</summary>
        static void Run(Action<FormDriver> test) => FormDriver.Run(ui =>
        {
            ui.Get<RadTextBoxControl>("UxDatabase").Text = TestEnvironment.SqlInstance;
            ui.Get<RadTextBox>("UxUsername").Text = "sa";
            ui.Get<RadTextBox>("UxPassword").Text = TestEnvironment.SqlPassword;
            ui.Click("UxButtonSQLtest_Click");
            ui.WaitFor(() => ui.Get<Timer>("_timer")?.Enabled == true);
            ui.Set("_totalConversions", 0);
            ui.Set("_totalErrors", 0);
            test(ui);
        });

        /// <summary>The website's upload of the file; gives the job's document Guid.</summary>
        Guid Submit(string file)
        {
            Assert.Equal(0, typeof(SkylineSite.Site).GetMethod("Upload", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { Db, "site", file }));
            return db.Jobs.Single(j => j.OriginalFilename == Path.GetFileName(file)).Guid;
        }

        /// <summary>An upload whose file never appears (deleted before the job timer's next tick).</summary>
        Guid SubmitMissing(FormDriver ui, string file)
        {
            ui.Get<Timer>("_timer").Stop();
            Guid guid = Submit(file);
            File.Delete(Path.Combine(upload, guid + Path.GetExtension(file)));
            ui.Get<Timer>("_timer").Start();
            return guid;
        }

        /// <summary>The statuses the website got for the document, in order.</summary>
        string[] Statuses(Guid guid)
        {
            using (var reader = new StreamReader(File.Open(log, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd().Split('\n').Select(l => l.Split(' ')).Where(w => w.Length > 3 && w[3] == guid.ToString()).Select(w => w[2]).ToArray();
        }

        string Reported(Guid guid, string status) => File.ReadAllLines(log).Single(l => l.Contains(" " + status + " " + guid)).Substring(20);

        PdfConverter Converter() => DatabaseHelper.GetNodeDetails(db, Environment.MachineName);

        /// <summary>What the site's PDF scheduler does each round: finished converters lose their jobs and are set to Ready.</summary>
        bool Schedule()
        {
            foreach (PdfConverter converter in DatabaseHelper.GetCompletedConverters(db).ToList())
            {
                DatabaseHelper.DeleteAllJobs(db, converter.PdfConverterId);
                Assert.True(DatabaseHelper.ConverterSetToReady(converter.PdfConverterId, db));
                resets++;
            }
            return true;
        }

        /// <summary>Waits, the scheduler running, until the document's last status came and the converter is Ready for the next; gives its statuses.</summary>
        string[] Finish(FormDriver ui, Guid guid, string last)
        {
            ui.WaitFor(() => Schedule() && Statuses(guid).LastOrDefault() == last && ui.Get<Timer>("_timer").Enabled
                && Converter().StatusId == DatabaseHelper.GetStatusId("Ready", db) && !db.Jobs.Any(), 60);
            return Statuses(guid);
        }

        string Copied(Guid guid, string name) => Path.Combine(docs, guid.ToString(), name);

        [Fact]
        public void OfficeDocumentsPdfsAndZipsAreConvertedCopiedAndReported()
        {
            File.WriteAllText(Path.Combine(Web, "letter.txt"), "Page one\fPage two\n");
            Process.Start(new ProcessStartInfo("soffice", "-env:UserInstallation=file://" + Path.Combine(Web, "profile") + " --headless --convert-to docx --outdir " + Web + " " + Path.Combine(Web, "letter.txt")) { UseShellExecute = false }).WaitForExit();
            string zip = Path.Combine(Web, "bundle.zip");
            File.WriteAllBytes(zip, new byte[] { 0x50, 0x4B, 5, 6 }.Concat(new byte[18]).ToArray()); // an empty ZIP
            Run(ui =>
            {
                // Locked licence: the PDF is made and copied, the preview fails, the job is reported "error".
                Guid docx = Submit(Path.Combine(Web, "letter.docx"));
                Assert.Equal(new[] { "pdf", "thumbnails", "error" }, Finish(ui, docx, "error"));
                Assert.True(File.Exists(Copied(docx, docx + ".pdf")));
                File.Copy(Copied(docx, docx + ".pdf"), Path.Combine(Web, "locked.pdf"));
                File.Copy(Copied(docx, docx + ".pdf"), Path.Combine(Web, "unlocked.pdf"));
                Guid pdf = Submit(Path.Combine(Web, "locked.pdf"));
                Assert.Equal(new[] { "thumbnails", "thumbnails", "error" }, Finish(ui, pdf, "error"));

                Guid zipped = Submit(zip);
                Assert.Equal(new[] { "complete" }, Finish(ui, zipped, "complete"));
                Assert.Equal($"complete {zipped} {new FileInfo(zip).Length} 0 .zip", Reported(zipped, "complete"));
                Assert.True(File.Exists(Copied(zipped, zipped + ".zip")));

                PDFLibrary.Unlocked = true;
                try
                {
                    Guid txt = Submit(Path.Combine(Web, "letter.txt"));
                    Assert.Equal(new[] { "pdf", "thumbnails", "complete" }, Finish(ui, txt, "complete"));
                    Assert.Equal($"complete {txt} {new FileInfo(Copied(txt, txt + ".pdf")).Length} 2 .txt", Reported(txt, "complete"));
                    Assert.True(File.Exists(Copied(txt, "00001.jpg")));
                    pdf = Submit(Path.Combine(Web, "unlocked.pdf"));
                    Assert.Equal(new[] { "thumbnails", "thumbnails", "complete" }, Finish(ui, pdf, "complete"));
                    Assert.True(File.Exists(Copied(pdf, "00001.jpg")));
                }
                finally { PDFLibrary.Unlocked = false; }

                Assert.Equal(5, resets);
                Assert.Equal(new[] { "Error", "Error", "Complete", "Complete", "Complete" },
                    db.ConversionHistories.OrderBy(h => h.StartTime).ToList().Select(h => db.Status.Single(s => s.StatusId == h.StatusId).Name));
                ui.WaitFor(() => ui.Get<RadTextBox>("UxTextBoxConversions").Text == "3" && ui.Get<RadTextBox>("UxTextBoxErrorCount").Text == "2");
            });
        }

        [Fact]
        public void MissingUploadWatchdogAndCloseReportTheJobAsError()
        {
            string file = Path.Combine(Web, "gone.zip");
            File.WriteAllText(file, "x");
            Run(ui =>
            {
                Guid gone = SubmitMissing(ui, file);
                RadGridView jobs = ui.Get<RadGridView>("radGridViewJobs");
                ui.WaitFor(() => jobs.Rows.Count == 1 && (string)jobs.Rows[0].Cells["DocumentName"].Value == "gone.zip");
                Assert.Equal(new[] { "error" }, Finish(ui, gone, "error"));
                Assert.Empty(db.ConversionHistories);
                ui.WaitFor(() => jobs.Rows.Count == 0);

                // Set offline with no job: the watchdog leaves it offline and reports nothing.
                PdfConverter converter = Converter();
                converter.Online = false;
                db.SaveChanges();
                DateTime ticks = DateTime.Now.AddSeconds(5);
                ui.WaitFor(() => DateTime.Now > ticks);
                Assert.False(Converter().Online);
                Assert.Single(Statuses(gone));
                converter.Online = true;
                db.SaveChanges();

                // While converting: the converter is set offline, then the job passes its timeout (the watchdog reports
                // each), then the window is closed (the converter is taken offline and the job reported).
                gone = SubmitMissing(ui, file);
                ui.WaitFor(() => Converter().StartTime != null);
                converter = Converter();
                converter.Online = false;
                db.SaveChanges();
                ui.WaitFor(() => Statuses(gone).Length == 1 && Converter().Online && Converter().StartTime == null);
                converter = Converter();
                converter.StartTime = DateTime.Now.AddHours(-1);
                db.SaveChanges();
                ui.WaitFor(() => Statuses(gone).Length == 2 && Converter().StartTime == null);
                ui.Get<Timer>("_timerWatchdog").Stop(); // it ends with the program, which ends with its window
                ui.Form.Close();
                Assert.Equal(3, Statuses(gone).Length);
                Assert.False(Converter().Online);
                // The conversion under way (its upload missing) ends before the test does.
                ui.WaitFor(() => Statuses(gone).Length == 4 && ui.Get<Timer>("_timer").Enabled);
                Assert.Equal(Enumerable.Repeat("error", 4), Statuses(gone));
            });
        }
    }
}
