// Tests of the websites and errors tabs through the program's form on the SQL Server stand-in; each makes
// the database SkylineConverter and drops it at its end.
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MiveDor.Converter.App;
using MiveDor.Converter.App.Ui;
using MiveDor.Converter.Common;
using Skyline.Upgrade.Classes;
using Telerik.WinControls.UI;
using Xunit;

namespace MiveDor.Tests
{
    public class WebsiteErrorTests : IDisposable
    {
        static readonly string Db = "Data Source=" + TestEnvironment.SqlInstance + ";Initial Catalog=SkylineConverter;Persist Security Info=True;User ID=Skyline;Password=Skyline";
        readonly EntitiesModel db = new EntitiesModel(Db);

        public WebsiteErrorTests()
        {
            TestEnvironment.EnterWithoutSkylineConverter();
            Assert.Equal(DbOperation.Success, new FrmDbUpdate(TestEnvironment.SqlInstance, "sa", TestEnvironment.SqlPassword).CreateDatabase(out _));
            RedgateHelper.UpdateDbFromSnapShot(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SkylineConverter.snp"), TestEnvironment.SqlInstance, "SkylineConverter", "Skyline", "Skyline", "", out _);
            Assert.True(DatabaseHelper.CheckStatuses(db, out _));
        }

        public void Dispose()
        {
            db.Dispose();
            SqlConnection.ClearAllPools();
            Assert.True(DatabaseHelper.DeleteSkylineConverterDatabase(Db.Replace("User ID=Skyline;Password=Skyline", "User ID=sa;Password=" + TestEnvironment.SqlPassword), out string error), error);
        }

        T Save<T>(T entity) { DatabaseHelper.SaveObjectToDb(db, entity); return entity; }

        /// <summary>Connects the form (and so its shared database context) to the test database; no errors are logged to it.</summary>
        static void Connect(FormDriver ui)
        {
            ui.Get<RadTextBoxControl>("UxDatabase").Text = TestEnvironment.SqlInstance;
            ui.Get<RadTextBox>("UxUsername").Text = "Skyline";
            ui.Get<RadTextBox>("UxPassword").Text = "Skyline";
            ui.Click("UxButtonSQLtest_Click");
            ui.WaitFor(() => ui.Get<RadLabel>("UxLabelConnected").Text == "Connected" && !ui.Get<System.ComponentModel.BackgroundWorker>("bw").IsBusy);
            ui.Set("_node", null);
            ui.Set("_skylineInstance", null);
        }

        static T Fresh<T>(Func<EntitiesModel, T> read) { using (var d = new EntitiesModel(Db)) return read(d); }

        static void Fill(FormDriver ui, string name, string url, string documents)
        {
            ui.Get<RadTextBox>("UxTextBoxInstanceName").Text = name;
            ui.Get<RadTextBox>("UxTextBoxInstanceUrl").Text = url;
            ui.Get<RadTextBox>("UxTextBoxInstanceDocuments").Text = documents;
            foreach (string box in new[] { "Upload", "Errors", "Driver" }) ui.Get<RadTextBox>("UxTextBoxInstance" + box).Text = "web-" + box;
        }

        static void Select(RadListControl list, string name) =>
            list.SelectedIndex = Enumerable.Range(0, list.Items.Count).First(i => list.Items[i].Text == name);

        [Fact]
        public void WebsitesAreAddedOnlyWithWritableFoldersAndUniqueNamesThenUpdatedAndDeletedWithTheirRows()
        {
            foreach (string dir in new[] { "web-Upload", "web-Errors", "web-Driver", "web-docs", @"C:\Skyline\ConverterIN" }) Directory.CreateDirectory(dir);
            var driver = FormDriver.Run(ui =>
            {
                Connect(ui);
                var list = ui.Get<RadListControl>("UxListInstances");
                Fill(ui, "site", "127.0.0.1:1", "missing");
                ui.Click("UxButtonAddWebsite_Click");
                Assert.Equal(0, Fresh(d => d.SkylineInstances.Count()));
                Fill(ui, "site", "127.0.0.1:1", "web-docs");
                ui.Click("UxButtonAddWebsite_Click");
                ui.Click("UxButtonAddWebsite_Click");
                Fill(ui, "two", "127.0.0.1:2", "web-docs");
                ui.Click("UxButtonAddWebsite_Click");
                Assert.Equal(2, list.Items.Count);

                Select(list, "two");
                Select(list, "site");
                Assert.Equal("127.0.0.1:1", ui.Get<RadTextBox>("UxTextBoxInstanceUrl").Text);
                Assert.Equal("web-docs", ui.Get<RadTextBox>("UxTextBoxInstanceDocuments").Text);
                ui.Get<RadTextBox>("UxTextBoxInstanceUrl").Text = "127.0.0.1:3";
                ui.Click("UxButtonUpdateWebsite_Click");
                Assert.Equal("127.0.0.1:3", Fresh(d => d.SkylineInstances.Single(s => s.SkylineName == "site").SkylineUrl));

                Guid site = Fresh(d => d.SkylineInstances.Single(s => s.SkylineName == "site").SkylineInstanceId);
                Guid ready = DatabaseHelper.GetStatusId("Ready", db);
                Save(new Job { Guid = Guid.NewGuid(), Filename = "f.doc", FileExtn = ".doc", OriginalFilename = "f.doc", StatusId = ready, SubmittedDate = DateTime.Now, SkylineInstanceId = site });
                Save(new Error { Error1 = "e", Date = DateTime.Now, SkylineInstanceId = site });
                Save(new ConversionHistory { DocumentId = "1", OriginalFilename = "f.doc", SkylineInstanceId = site, StatusId = ready, StartTime = DateTime.Now, EndTime = DateTime.Now });
                Select(list, "site");
                ui.Click("UxButtonDeleteWebsite_Click");
                Assert.Equal(new[] { "two" }, Fresh(d => d.SkylineInstances.Select(s => s.SkylineName).ToList()));
                Assert.Equal(0, Fresh(d => d.Jobs.Count() + d.Errors.Count() + d.ConversionHistories.Count()));
                Assert.Equal("two", Assert.Single(Enumerable.Range(0, list.Items.Count).Select(i => list.Items[i].Text)));
            });
            Assert.Contains("The PDF Converter does not have Write access to this folder\n\nmissing", driver.Messages[0]);
            Assert.Contains("The website name already exists", driver.Messages[1]);
            Assert.StartsWith("Delete site", driver.Messages[2]);
            Assert.Equal(3, driver.Messages.Count);
        }

        [Fact]
        public void ErrorsAreListedForAllOrOneConverterShownExportedAndClearedBeforeADate()
        {
            Guid one = Save(new PdfConverter { Name = "one", Path = "in", Priority = 1, StatusId = DatabaseHelper.GetStatusId("Ready", db) }).PdfConverterId;
            Guid two = Save(new PdfConverter { Name = "two", Path = "in", Priority = 2, StatusId = DatabaseHelper.GetStatusId("Ready", db) }).PdfConverterId;
            Save(new Error { Error1 = "first, of one", Function = "F", Date = DateTime.Now, PdfConverterId = one });
            Save(new Error { Error1 = "second", Function = "G", Date = DateTime.Now, PdfConverterId = two });
            Save(new Error { Error1 = "old", Date = DateTime.Now.AddDays(-3), PdfConverterId = one });
            string csv = Path.Combine(@"C:\Skyline\Logfiles", "ExportedError.csv");
            File.Delete(csv);
            var driver = FormDriver.Run(ui =>
            {
                Connect(ui);
                var grid = ui.Get<RadGridView>("radGridErrors");
                var converters = ui.Get<RadDropDownList>("UxDropDownListConverters");
                ui.Get<RadDateTimePicker>("UxDateTimePicker").Value = DateTime.Now.AddDays(-1);
                converters.SelectedIndex = 0;
                ui.Click("UxButtonLoadErrors_Click");
                Assert.Equal(2, grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
                converters.SelectedIndex = converters.FindStringExact("one");
                ui.Click("UxButtonLoadErrors_Click");
                Assert.Equal(1, grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
                grid.CurrentCell = grid.Rows[0].Cells[0];
                typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, 0) });
                Assert.Equal("first, of one", ui.Get<RadTextBoxControl>("UxTextBoxErrorDetails").Text);
                ui.Click("UxButtonExport_Click");
                ui.Click("UxButtonClearErrors_Click");
            });
            Assert.Contains("\"first, of one\",one", File.ReadAllText(csv));
            Assert.StartsWith("Export Complete: Errors exported to C:\\Skyline\\Logfiles\\ExportedError.csv", driver.Messages[0]);
            Assert.Contains("Error Table cleared", driver.Messages[2]);
            Assert.Equal(new[] { "first, of one", "second" }, Fresh(d => d.Errors.Select(e => e.Error1).ToList()).OrderBy(e => e));
        }
    }
}
