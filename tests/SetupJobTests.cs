// Tests of the setup jobs (connect, register this PC, converters, websites, errors) through the program's
// form on the SQL Server stand-in; each makes the database SkylineConverter and drops it at its end.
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
    public class SetupJobTests : IDisposable
    {
        static readonly string Db = "Data Source=" + TestEnvironment.SqlInstance + ";Initial Catalog=SkylineConverter;Persist Security Info=True;User ID=Skyline;Password=Skyline";
        static readonly string Admin = Db.Replace("User ID=Skyline;Password=Skyline", "User ID=sa;Password=" + TestEnvironment.SqlPassword);
        readonly EntitiesModel db = new EntitiesModel(Db);

        public SetupJobTests()
        {
            TestEnvironment.EnterWithoutSkylineConverter();
            Assert.Equal(DbOperation.Success, Create());
        }

        public void Dispose()
        {
            db.Dispose();
            SqlConnection.ClearAllPools();
            Assert.True(DatabaseHelper.DeleteSkylineConverterDatabase(Admin, out string error), error);
        }

        static DbOperation Create() => new FrmDbUpdate(TestEnvironment.SqlInstance, "sa", TestEnvironment.SqlPassword).CreateDatabase(out _);

        /// <summary>The six tables as the connect's snapshot upgrade makes them (the snapshot is not next to the test runner, so the form's own upgrade does not run), with the statuses.</summary>
        void MakeTables(bool statuses = true)
        {
            RedgateHelper.UpdateDbFromSnapShot(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SkylineConverter.snp"), TestEnvironment.SqlInstance, "SkylineConverter", "Skyline", "Skyline", "", out _);
            if (statuses) Assert.True(DatabaseHelper.CheckStatuses(db, out _));
        }

        static void Sql(string sql)
        {
            using (var c = new SqlConnection(Admin))
            using (var cmd = new SqlCommand(sql, c)) { c.Open(); cmd.ExecuteNonQuery(); }
        }

        T Save<T>(T entity) { DatabaseHelper.SaveObjectToDb(db, entity); return entity; }

        PdfConverter Converter(string name, int priority) => Save(new PdfConverter { Name = name, Path = "in", Priority = priority, StatusId = DatabaseHelper.GetStatusId("Ready", db) });

        SkylineInstance Website(string name) => Save(new SkylineInstance { SkylineName = name, SkylineUrl = "127.0.0.1:1", UploadFolder = "u", DocumentsFolder = "d", ErrorsFolder = "e", UploadedDriverFolder = "v" });

        /// <summary>Presses Connect with these credentials and waits for the outcome on the status label.</summary>
        static string Connect(FormDriver ui, string user = "Skyline", string password = "Skyline")
        {
            ui.Get<RadTextBoxControl>("UxDatabase").Text = TestEnvironment.SqlInstance;
            ui.Get<RadTextBox>("UxUsername").Text = user;
            ui.Get<RadTextBox>("UxPassword").Text = password;
            ui.Click("UxButtonSQLtest_Click");
            RadLabel label = ui.Get<RadLabel>("UxLabelConnected");
            ui.WaitFor(() => label.Text.EndsWith("onnected") && !ui.Get<System.ComponentModel.BackgroundWorker>("bw").IsBusy);
            return label.Text;
        }

        /// <summary>Clicks a cell of the row as the user would.</summary>
        static void ClickRow(RadGridView grid, int row)
        {
            grid.CurrentCell = grid.Rows[row].Cells[0];
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, row) });
        }

        static string Cell(RadGridView grid, int row, string column) => Convert.ToString(grid.Rows[row].Cells[column].Value);

        [Fact]
        public void ConnectSeedsTheStatusesOnceSavesTheSettingsAndLoadsTheGrids()
        {
            ConfigHelper.Save("SQLpassword", "kept");
            MakeTables(statuses: false);
            var driver = FormDriver.Run(ui =>
            {
                FormConverter.DatabaseCreated = false;
                // A failed login is taken for a missing database: the create dialog is offered (and cancelled).
                Assert.Equal("Not Connected", Connect(ui, "sa", "wrong"));
                Assert.Equal("kept", ConfigHelper.GetString("SQLpassword"));
                Sql("DROP TABLE [ConversionHistory]");

                Assert.Equal("Connected", Connect(ui));
                Assert.Equal("Skyline", ConfigHelper.GetString("SQLpassword"));
                Assert.Equal(8, db.Status.Count());
                Save(new Job { Guid = Guid.NewGuid(), Filename = "f.doc", FileExtn = ".doc", OriginalFilename = "report.doc", StatusId = DatabaseHelper.GetStatusId("Ready", db), SubmittedDate = DateTime.Now });
                Converter("other", 3);
                Website("site");

                Assert.Equal("Connected", Connect(ui));
                Assert.Equal(8, db.Status.Count());
                Assert.Equal("other", Cell(ui.Get<RadGridView>("radGridPdfConverter"), 0, "Name"));
                Assert.Equal(1, ui.Get<RadListControl>("UxListInstances").Items.Count);
                Assert.Equal("site", ui.Get<RadTextBox>("UxTextBoxInstanceName").Text);
                RadGridView jobs = ui.Get<RadGridView>("radGridViewJobs");
                ui.WaitFor(() => jobs.Rows.Count > 0);
                Assert.Equal("report.doc", Cell(jobs, 0, "DocumentName"));
            });
            Assert.StartsWith("Create the SkylineConverter database: ", Assert.Single(driver.Messages));
            // No snapshot next to the program: no comparison ran, the table stays missing.
            Assert.Throws<SqlException>(() => Sql("SELECT COUNT(*) FROM [ConversionHistory]"));
        }

        [Fact]
        public void AddsThisPcThenEditsAndDeletesItWithItsErrorsAndHistory()
        {
            MakeTables();
            Guid other = Converter("other", 10).PdfConverterId;
            string pc = Environment.MachineName;
            var driver = FormDriver.Run(ui =>
            {
                Assert.Equal("Connected", Connect(ui));
                ui.Get<RadSpinEditor>("UxSpinPriority").Value = 10;
                ui.Click("UxButtonAddConverter_Click");
                ui.Get<RadSpinEditor>("UxSpinPriority").Value = 11;
                ui.Click("UxButtonAddConverter_Click");
                Assert.Equal("Configured as a PDF Converter", ui.Get<RadLabel>("UxLabelAreadyAdded").Text);
                ui.Click("UxButtonAddConverter_Click");
                using (var check = new EntitiesModel(Db))
                {
                    PdfConverter added = check.PdfConverters.Single(c => c.Name == pc);
                    Assert.True(added.Online && !added.Busy && added.StatusId == DatabaseHelper.GetStatusId("Ready", check) && added.Priority == 11);
                }

                RadGridView grid = ui.Get<RadGridView>("radGridPdfConverter");
                ClickRow(grid, Enumerable.Range(0, grid.Rows.Count).First(r => Cell(grid, r, "Name") == pc));
                Assert.Equal(pc, ui.Get<RadTextBox>("UxTextBoxPdfConverter").Text);
                ui.Get<RadSpinEditor>("UxSpinConverterPriority").Value = 10;
                ui.Click("UxButtonUpdate_Click");
                ui.Get<RadSpinEditor>("UxSpinConverterPriority").Value = 12;
                ui.Get<RadCheckBox>("UxCheckBoxOnline").Checked = false;
                ui.Get<RadCheckBox>("UxCheckBoxBusy").Checked = true;
                ui.Click("UxButtonUpdate_Click");
                Guid id;
                using (var check = new EntitiesModel(Db))
                {
                    PdfConverter edited = check.PdfConverters.Single(c => c.Name == pc);
                    Assert.True(!edited.Online && edited.Busy && edited.Priority == 12);
                    id = edited.PdfConverterId;
                }

                Guid ready = DatabaseHelper.GetStatusId("Ready", db), site = Website("site").SkylineInstanceId;
                DatabaseHelper.AddError(db, new Error { Error1 = "mine", Function = "F", Date = DateTime.Now, PdfConverterId = id });
                DatabaseHelper.AddError(db, new Error { Error1 = "theirs", Function = "F", Date = DateTime.Now, PdfConverterId = other });
                Save(new ConversionHistory { ConversionHistoryId = Guid.NewGuid(), DocumentId = "d", OriginalFilename = "a.doc", SkylineInstanceId = site, PdfConverterId = id, StatusId = ready, StartTime = DateTime.Now, EndTime = DateTime.Now });
                ui.Answers.Enqueue(DialogResult.Yes);
                ui.Click("UxButtonDeleteConverter_Click");
                using (var check = new EntitiesModel(Db))
                {
                    Assert.Equal("other", check.PdfConverters.Single().Name);
                    Assert.Equal("theirs", check.Errors.Single().Error1);
                    Assert.Empty(check.ConversionHistories);
                }
            });
            Assert.Collection(driver.Messages,
                m => Assert.Contains("Priority 10 is already allocated to another PDF Converter", m),
                m => Assert.Contains("The PC has been added to the PDF Converters.", m),
                // Mono has no Windows services: Continue reports the DCStart restart and goes on.
                m => Assert.Contains("Service DCStart not found", m),
                m => Assert.Contains("This PC has already been added to the Converters table", m),
                m => Assert.Contains("Please select a unique Priority level for this PDF Converter", m),
                m => Assert.Contains("Are you sure that you want to remove this PDF converter " + pc + "?", m));
        }
    }
}
