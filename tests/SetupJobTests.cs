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
    /// <summary>
    /// Each test gets a fresh instance of this class. The constructor drops any leftover
    /// SkylineConverter database and creates a new empty one, and Dispose drops it again. The tests
    /// themselves drive FormConverter through FormDriver and then read the database directly.
    /// </summary>
    public class SetupJobTests : IDisposable
    {
        /// <summary>
        /// This is the application's own login on SkylineConverter. The EntitiesModel below reads
        /// through it, and Connect uses the same credentials by default.
        /// </summary>
        static readonly string Db = "Data Source=" + TestEnvironment.SqlInstance + ";Initial Catalog=SkylineConverter;Persist Security Info=True;User ID=Skyline;Password=Skyline";
        /// <summary>
        /// Admin only switches to the sa login if Db contains this exact credential text.
        /// String.Replace leaves the string unchanged when the text is absent, so any change to
        /// Db's credentials must be mirrored here.
        /// </summary>
        static readonly string Admin = Db.Replace("User ID=Skyline;Password=Skyline", "User ID=sa;Password=" + TestEnvironment.SqlPassword);
        /// <summary>
        /// This model is shared by a test and its helpers. It must be disposed before the database
        /// is dropped.
        /// </summary>
        readonly EntitiesModel db = new EntitiesModel(Db);

        public SetupJobTests()
        {
            // The folder is entered and any leftover database is dropped first, so that Create
            // starts from no SkylineConverter database.
            TestEnvironment.EnterWithoutSkylineConverter();
            Assert.Equal(DbOperation.Success, Create());
        }

        public void Dispose()
        {
            // Disposing the model and clearing the connection pools first means no pooled
            // connection still holds the database when it is dropped. The drop's error text
            // becomes the assertion message.
            db.Dispose();
            SqlConnection.ClearAllPools();
            Assert.True(DatabaseHelper.DeleteSkylineConverterDatabase(Admin, out string error), error);
        }

        /// <summary>
        /// This uses the form's own creation code logged in as sa. Its out message is discarded,
        /// and only the DbOperation result is checked.
        /// </summary>
        static DbOperation Create() => new FrmDbUpdate(TestEnvironment.SqlInstance, "sa", TestEnvironment.SqlPassword).CreateDatabase(out _);

        /// <summary>The six tables as the connect's snapshot upgrade makes them (the snapshot is not next to the test runner, so the form's own upgrade does not run), with the statuses.</summary>
        void MakeTables(bool statuses = true)
        {
            // The result and message of the snapshot upgrade are ignored. A failure only shows up
            // later, when the tables are used.
            RedgateHelper.UpdateDbFromSnapShot(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SkylineConverter.snp"), TestEnvironment.SqlInstance, "SkylineConverter", "Skyline", "Skyline", "", out _);
            // Pass statuses: false to leave the Status rows for the form's connect to seed.
            if (statuses) Assert.True(DatabaseHelper.CheckStatuses(db, out _));
        }

        /// <summary>
        /// Runs one statement as sa and discards any result. The tests use it to break or rebuild
        /// the schema behind the form's back.
        /// </summary>
        static void Sql(string sql)
        {
            using (var c = new SqlConnection(Admin))
            using (var cmd = new SqlCommand(sql, c)) { c.Open(); cmd.ExecuteNonQuery(); }
        }

        /// <summary>
        /// Returning the saved entity lets a caller chain straight to its generated id.
        /// </summary>
        T Save<T>(T entity) { DatabaseHelper.SaveObjectToDb(db, entity); return entity; }

        /// <summary>
        /// The caller chooses the priority because the tests exercise the form's rule that
        /// priorities are unique.
        /// </summary>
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
            // "onnected" matches both "Connected" and "Not Connected", so either outcome ends the
            // wait. The caller tells the two apart from the returned text. The worker must also be
            // idle so that the connect's loading has finished.
            ui.WaitFor(() => label.Text.EndsWith("onnected") && !ui.Get<System.ComponentModel.BackgroundWorker>("bw").IsBusy);
            return label.Text;
        }

        /// <summary>Clicks a cell of the row as the user would.</summary>
        static void ClickRow(RadGridView grid, int row)
        {
            grid.CurrentCell = grid.Rows[row].Cells[0];
            // Setting CurrentCell alone does not raise CellClick, so the protected
            // DataGridView.OnCellClick is invoked through reflection.
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, row) });
        }

        /// <summary>
        /// Convert.ToString turns a null cell into an empty string, so comparisons never throw.
        /// </summary>
        static string Cell(RadGridView grid, int row, string column) => Convert.ToString(grid.Rows[row].Cells[column].Value);

        [Fact]
        public void ConnectSeedsTheStatusesOnceSavesTheSettingsAndLoadsTheGrids()
        {
            // A known value is stored first so the test can show that a failed connect does not
            // overwrite the saved password.
            ConfigHelper.Save("SQLpassword", "kept");
            MakeTables(statuses: false);
            var driver = FormDriver.Run(ui =>
            {
                // The flag is static and therefore shared by every form in the process, so it is
                // reset before this test relies on it.
                FormConverter.DatabaseCreated = false;
                // A failed login is taken for a missing database: the create dialog is offered (and cancelled).
                Assert.Equal("Not Connected", Connect(ui, "sa", "wrong"));
                Assert.Equal("kept", ConfigHelper.GetString("SQLpassword"));
                // The table is dropped after the first connect. The check after the form closes
                // shows that the later connects did not recreate it.
                Sql("DROP TABLE [ConversionHistory]");

                Assert.Equal("Connected", Connect(ui));
                // Only a successful connect saves the password that was used.
                Assert.Equal("Skyline", ConfigHelper.GetString("SQLpassword"));
                // MakeTables ran with statuses: false, so all eight Status rows come from this
                // connect.
                Assert.Equal(8, db.Status.Count());
                Save(new Job { Guid = Guid.NewGuid(), Filename = "f.doc", FileExtn = ".doc", OriginalFilename = "report.doc", StatusId = DatabaseHelper.GetStatusId("Ready", db), SubmittedDate = DateTime.Now });
                Converter("other", 3);
                Website("site");

                Assert.Equal("Connected", Connect(ui));
                // A second connect on a database that already has its statuses still leaves eight
                // rows, so the seeding runs only once.
                Assert.Equal(8, db.Status.Count());
                Assert.Equal("other", Cell(ui.Get<RadGridView>("radGridPdfConverter"), 0, "Name"));
                Assert.Equal(1, ui.Get<RadListControl>("UxListInstances").Items.Count);
                Assert.Equal("site", ui.Get<RadTextBox>("UxTextBoxInstanceName").Text);
                RadGridView jobs = ui.Get<RadGridView>("radGridViewJobs");
                // The jobs grid fills after the connect returns, so the test waits for its first
                // row.
                ui.WaitFor(() => jobs.Rows.Count > 0);
                Assert.Equal("report.doc", Cell(jobs, 0, "DocumentName"));
            });
            // The whole run produced exactly one dialog, the create prompt that followed the
            // failed login.
            Assert.StartsWith("Create the SkylineConverter database: ", Assert.Single(driver.Messages));
            // No snapshot next to the program: no comparison ran, the table stays missing.
            Assert.Throws<SqlException>(() => Sql("SELECT COUNT(*) FROM [ConversionHistory]"));

            // An incompatible Status table whose database then cannot be deleted (it is gone meanwhile, and back with this
            // PC before the window closes): the connect stops there.
            Sql("DROP TABLE [Status]");
            // This Status table has a schema the form does not accept, and it holds one row.
            Sql("CREATE TABLE [Status] ([StatusId] int PRIMARY KEY, [Name] nvarchar(50))");
            Sql("INSERT INTO [Status] VALUES (1, 'Ready')");
            driver = FormDriver.Run(ui =>
            {
                // On the setup dialog the database is deleted behind the form, so the form's own
                // delete fails. On the resulting "Unable to delete" dialog, the database, its
                // tables and a row for this PC are rebuilt, and the form's _PdfConverterId points
                // at that row. This gives Dispose a database to drop.
                ui.OnDialog = f =>
                {
                    if (f.Text == "Skyline PDF Converter Setup") DatabaseHelper.DeleteSkylineConverterDatabase(Admin, out _);
                    if (!f.Text.StartsWith("Unable to delete")) return;
                    // Pooled connections to the deleted database are cleared so that Create does
                    // not reuse them.
                    SqlConnection.ClearAllPools();
                    Create();
                    MakeTables();
                    ui.Set("_PdfConverterId", Converter(Environment.MachineName, 1).PdfConverterId);
                };
                ui.Get<RadTextBox>("UxUsername").Text = "sa";
                ui.Get<RadTextBox>("UxPassword").Text = TestEnvironment.SqlPassword;
                ui.Click("UxButtonSQLtest_Click");
                // The test waits until two dialogs have been answered and the worker is idle.
                ui.WaitFor(() => ui.Messages.Count >= 2 && !ui.Get<System.ComponentModel.BackgroundWorker>("bw").IsBusy);
            });
            Assert.StartsWith("Unable to delete the database SkylineConverter", driver.Messages[1]);
            // The count shows the connect stopped after the failed delete and raised no further
            // dialogs.
            Assert.Equal(2, driver.Messages.Count);
        }

        [Fact]
        public void AddsThisPcThenEditsAndDeletesItWithItsErrorsAndHistory()
        {
            MakeTables();
            // The other converter holds priority 10, so the first add below clashes with it.
            Guid other = Converter("other", 10).PdfConverterId;
            string pc = Environment.MachineName;
            var driver = FormDriver.Run(ui =>
            {
                Assert.Equal("Connected", Connect(ui));
                ui.Get<RadSpinEditor>("UxSpinPriority").Value = 10;
                ui.Click("UxButtonAddConverter_Click");
                ui.Get<RadSpinEditor>("UxSpinPriority").Value = 11;
                // Priority 11 is free, so this add succeeds. It also shows the added message and
                // then the DCStart service message.
                ui.Click("UxButtonAddConverter_Click");
                Assert.Equal("Configured as a PDF Converter", ui.Get<RadLabel>("UxLabelAlreadyAdded").Text);
                // A third add for the same PC is refused with the "already added" message.
                ui.Click("UxButtonAddConverter_Click");
                // A separate model reads what the form wrote rather than entities cached in db.
                using (var check = new EntitiesModel(Db))
                {
                    PdfConverter added = check.PdfConverters.Single(c => c.Name == pc);
                    Assert.True(added.Online && !added.Busy && added.StatusId == DatabaseHelper.GetStatusId("Ready", check) && added.Priority == 11);
                }

                RadGridView grid = ui.Get<RadGridView>("radGridPdfConverter");
                // The row is found by name because the test does not fix the grid's order.
                ClickRow(grid, Enumerable.Range(0, grid.Rows.Count).First(r => Cell(grid, r, "Name") == pc));
                Assert.Equal(pc, ui.Get<RadTextBox>("UxTextBoxPdfConverter").Text);
                ui.Get<RadSpinEditor>("UxSpinConverterPriority").Value = 10;
                // Updating to priority 10 is refused because the other converter holds it.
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
                // Each converter gets one error. Only this PC's error, and its history row, must
                // go with it.
                DatabaseHelper.AddError(db, new Error { Error1 = "mine", Function = "F", Date = DateTime.Now, PdfConverterId = id });
                DatabaseHelper.AddError(db, new Error { Error1 = "theirs", Function = "F", Date = DateTime.Now, PdfConverterId = other });
                Save(new ConversionHistory { ConversionHistoryId = Guid.NewGuid(), DocumentId = "d", OriginalFilename = "a.doc", SkylineInstanceId = site, PdfConverterId = id, StatusId = ready, StartTime = DateTime.Now, EndTime = DateTime.Now });
                // The confirmation is answered Yes. Without an entry in Answers, CloseDialogs
                // answers OK.
                ui.Answers.Enqueue(DialogResult.Yes);
                ui.Click("UxButtonDeleteConverter_Click");
                using (var check = new EntitiesModel(Db))
                {
                    Assert.Equal("other", check.PdfConverters.Single().Name);
                    Assert.Equal("theirs", check.Errors.Single().Error1);
                    Assert.Empty(check.ConversionHistories);
                }
            });
            // Assert.Collection checks both the order and the exact count of the six dialogs.
            Assert.Collection(driver.Messages,
                m => Assert.Contains("Priority 10 is already allocated to another PDF Converter", m),
                m => Assert.Contains("The PC has been added to the PDF Converters.", m),
                // Mono has no Windows services: Continue reports the DCStart restart and goes on.
                m => Assert.Contains("Service DCStart not found", m),
                m => Assert.Contains("This PC has already been added to the Converters table", m),
                m => Assert.Contains("Please select a unique Priority level for this PDF Converter", m),
                m => Assert.Contains("Are you sure that you want to remove this PDF converter " + pc + "?", m));
        }

        /// <summary>
        /// A new model for each read returns the current rows and not cached entities.
        /// </summary>
        static T Fresh<T>(Func<EntitiesModel, T> read) { using (var d = new EntitiesModel(Db)) return read(d); }

        static void Fill(FormDriver ui, string name, string url, string documents)
        {
            ui.Get<RadTextBox>("UxTextBoxInstanceName").Text = name;
            ui.Get<RadTextBox>("UxTextBoxInstanceUrl").Text = url;
            ui.Get<RadTextBox>("UxTextBoxInstanceDocuments").Text = documents;
            // These three folder values match the directories created at the start of the website
            // test.
            foreach (string box in new[] { "Upload", "Errors", "Driver" }) ui.Get<RadTextBox>("UxTextBoxInstance" + box).Text = "web-" + box;
        }

        /// <summary>
        /// First throws if no item has this text. Changing SelectedIndex is what loads the item
        /// into the form.
        /// </summary>
        static void Select(RadListControl list, string name) =>
            list.SelectedIndex = Enumerable.Range(0, list.Items.Count).First(i => list.Items[i].Text == name);

        [Fact]
        public void WebsitesAreAddedOnlyWithWritableFoldersAndUniqueNamesThenUpdatedAndDeletedWithTheirRows()
        {
            MakeTables();
            // The folders are created up front so the form's write check accepts them. "missing"
            // is deliberately left out.
            foreach (string dir in new[] { "web-Upload", "web-Errors", "web-Driver", "web-docs", @"C:\Skyline\ConverterIN" }) Directory.CreateDirectory(dir);
            var driver = FormDriver.Run(ui =>
            {
                Connect(ui);
                // No errors are logged to the test database by what earlier tests left in the form.
                ui.Set("_node", null);
                ui.Set("_skylineInstance", null);
                var list = ui.Get<RadListControl>("UxListInstances");
                Fill(ui, "site", "127.0.0.1:1", "missing");
                ui.Click("UxButtonAddWebsite_Click");
                // The rejected folder left the table empty.
                Assert.Equal(0, Fresh(d => d.SkylineInstances.Count()));
                Fill(ui, "site", "127.0.0.1:1", "web-docs");
                ui.Click("UxButtonAddWebsite_Click");
                // Clicking again with the same name is refused with the duplicate-name message.
                ui.Click("UxButtonAddWebsite_Click");
                Fill(ui, "two", "127.0.0.1:2", "web-docs");
                ui.Click("UxButtonAddWebsite_Click");
                Assert.Equal(2, list.Items.Count);

                Select(list, "two");
                // Selecting another item first makes the switch back to "site" reload its fields.
                Select(list, "site");
                Assert.Equal("127.0.0.1:1", ui.Get<RadTextBox>("UxTextBoxInstanceUrl").Text);
                Assert.Equal("web-docs", ui.Get<RadTextBox>("UxTextBoxInstanceDocuments").Text);
                ui.Get<RadTextBox>("UxTextBoxInstanceUrl").Text = "127.0.0.1:3";
                ui.Click("UxButtonUpdateWebsite_Click");
                Assert.Equal("127.0.0.1:3", Fresh(d => d.SkylineInstances.Single(s => s.SkylineName == "site").SkylineUrl));

                Guid site = Fresh(d => d.SkylineInstances.Single(s => s.SkylineName == "site").SkylineInstanceId);
                Guid ready = DatabaseHelper.GetStatusId("Ready", db);
                // One job, one error and one history row point at "site". The delete below must
                // remove all three.
                Save(new Job { Guid = Guid.NewGuid(), Filename = "f.doc", FileExtn = ".doc", OriginalFilename = "f.doc", StatusId = ready, SubmittedDate = DateTime.Now, SkylineInstanceId = site });
                Save(new Error { Error1 = "e", Date = DateTime.Now, SkylineInstanceId = site });
                Save(new ConversionHistory { DocumentId = "1", OriginalFilename = "f.doc", SkylineInstanceId = site, StatusId = ready, StartTime = DateTime.Now, EndTime = DateTime.Now });
                Select(list, "site");
                ui.Click("UxButtonDeleteWebsite_Click");
                Assert.Equal(new[] { "two" }, Fresh(d => d.SkylineInstances.Select(s => s.SkylineName).ToList()));
                // The sum is zero only if every row that pointed at "site" was deleted.
                Assert.Equal(0, Fresh(d => d.Jobs.Count() + d.Errors.Count() + d.ConversionHistories.Count()));
                Assert.Equal("two", Assert.Single(Enumerable.Range(0, list.Items.Count).Select(i => list.Items[i].Text)));
            });
            Assert.Contains("The PDF Converter does not have Write access to this folder\n\nmissing", driver.Messages[0]);
            Assert.Contains("The website name already exists", driver.Messages[1]);
            Assert.StartsWith("Delete site", driver.Messages[2]);
            // Exactly three dialogs appeared: the write-access refusal, the duplicate name and the
            // delete confirmation.
            Assert.Equal(3, driver.Messages.Count);
        }

        [Fact]
        public void ErrorsAreListedForAllOrOneConverterShownExportedAndClearedBeforeADate()
        {
            MakeTables();
            // The two converters are added directly so that each error row can point at one of
            // them.
            Guid one = Save(new PdfConverter { Name = "one", Path = "in", Priority = 1, StatusId = DatabaseHelper.GetStatusId("Ready", db) }).PdfConverterId;
            Guid two = Save(new PdfConverter { Name = "two", Path = "in", Priority = 2, StatusId = DatabaseHelper.GetStatusId("Ready", db) }).PdfConverterId;
            Save(new Error { Error1 = "first, of one", Function = "F", Date = DateTime.Now, PdfConverterId = one });
            Save(new Error { Error1 = "second", Function = "G", Date = DateTime.Now, PdfConverterId = two });
            // This error is dated three days back, before the picker's date.
            Save(new Error { Error1 = "old", Date = DateTime.Now.AddDays(-3), PdfConverterId = one });
            string csv = Path.Combine(@"C:\Skyline\Logfiles", "ExportedError.csv");
            // The file is deleted first so that the content checked below comes from this run's
            // export.
            File.Delete(csv);
            var driver = FormDriver.Run(ui =>
            {
                Connect(ui);
                // No errors are logged to the test database by what earlier tests left in the form.
                ui.Set("_node", null);
                ui.Set("_skylineInstance", null);
                var grid = ui.Get<RadGridView>("radGridErrors");
                var converters = ui.Get<RadDropDownList>("UxDropDownListConverters");
                // The date is set to one day back. With SelectedIndex 0 both recent errors load
                // and the old one is left out.
                ui.Get<RadDateTimePicker>("UxDateTimePicker").Value = DateTime.Now.AddDays(-1);
                converters.SelectedIndex = 0;
                ui.Click("UxButtonLoadErrors_Click");
                Assert.Equal(2, grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
                // Choosing "one" narrows the list to its single recent error.
                converters.SelectedIndex = converters.FindStringExact("one");
                ui.Click("UxButtonLoadErrors_Click");
                Assert.Equal(1, grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
                grid.CurrentCell = grid.Rows[0].Cells[0];
                typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, 0) });
                Assert.Equal("first, of one", ui.Get<RadTextBoxControl>("UxTextBoxErrorDetails").Text);
                ui.Click("UxButtonExport_Click");
                ui.Click("UxButtonClearErrors_Click");
            });
            // The error text contains a comma, so the export wraps it in quotes, and the
            // converter's name follows.
            Assert.Contains("\"first, of one\",one", File.ReadAllText(csv));
            Assert.StartsWith("Export Complete: Errors exported to C:\\Skyline\\Logfiles\\ExportedError.csv", driver.Messages[0]);
            // The clear message is the third dialog.
            Assert.Contains("Error Table cleared", driver.Messages[2]);
            // The clear removed only the error dated before the picker, and the two recent ones
            // remain.
            Assert.Equal(new[] { "first, of one", "second" }, Fresh(d => d.Errors.Select(e => e.Error1).ToList()).OrderBy(e => e));
        }
    }
}
