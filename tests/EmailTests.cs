// The e-mail jobs, each seen in what the SMTP stand-in (Python's DebuggingServer on 127.0.0.1:25, started by
// test.sh) printed to smtp.log in the test folder.
using System;
using System.Collections;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using MiveDor.Converter.Common;
using Skyline.Upgrade.Classes;
using Telerik.WinControls.UI;
using Xunit;

namespace MiveDor.Tests
{
    public class EmailTests
    {
        /// <summary>
        /// The log is read whole on each call and never cleared, so checks search it with Contains
        /// for text that only the calling test could have sent.
        /// </summary>
        static string SmtpLog() => File.ReadAllText(Path.Combine(TestEnvironment.Folder, "smtp.log"));

        /// <summary>
        /// The GUID in N format has 32 hex digits and no hyphens, so each address is unique and a
        /// To line found in the shared log can only belong to the test that made it.
        /// </summary>
        static string Address() => "ops" + Guid.NewGuid().ToString("N") + "@example.com";

        /// <summary>
        /// One form run saves twice, first with an empty company name and then with one; a second
        /// run checks that start-up loads every saved value into the form's private fields.
        /// </summary>
        [Fact]
        public void SaveNeedsACompanyNameWithAServerAndStartReadsTheSettingsBack()
        {
            // The recipients are kept as one string joined with ';', and start-up is expected to
            // split it back into an array of the same addresses.
            string to = Address() + ";" + Address();
            var driver = FormDriver.Run(ui =>
            {
                ui.Get<RadTextBox>("UxSMTPserver").Text = "127.0.0.1";
                ui.Get<RadTextBox>("UxSMTPusername").Text = "mailer";
                ui.Get<RadTextBox>("UxSMTPpassword").Text = "secret";
                ui.Get<RadTextBox>("UxSMTPto").Text = to;
                ui.Get<RadTextBox>("UxSMTPfrom").Text = "converter@example.com";
                ui.Get<RadCheckBox>("UxCheckBoxEmailErrors").Checked = true;
                ui.Get<RadTextBox>("UxCompanyName").Text = "";
                ui.Click("UxButtonSave_Click");
                // With no company name the save must be refused, so the stored EmailTo must not
                // yet equal the new list.
                Assert.NotEqual(to, ConfigHelper.GetString("EmailTo"));
                ui.Get<RadTextBox>("UxCompanyName").Text = "Acme";
                ui.Click("UxButtonSave_Click");
            });
            // driver.Messages keeps the message boxes in the order shown: index 0 comes from the
            // refused save and index 1 from the accepted one.
            Assert.Contains("Please enter your company name", driver.Messages[0]);
            Assert.Contains("The email settings have been saved", driver.Messages[1]);
            FormDriver.Run(ui =>
            {
                // Select passes each name to ui.Get<string> in turn, so the expected values pair
                // up with the field names by position.
                Assert.Equal(new[] { "127.0.0.1", "mailer", "secret", "converter@example.com", "Acme" },
                    new[] { "_smtpAddress", "_smtpUsername", "_smtpPassword", "_emailFrom", "_companyName" }.Select(ui.Get<string>));
                Assert.Equal(to.Split(';'), ui.Get<string[]>("_emailTo"));
                Assert.True(ui.Get<bool>("_emailErrors"));
            });
            // EmailErrors is written back to False so that forms started by later tests do not
            // mail error alerts.
            ConfigHelper.Save("EmailErrors", "False");
        }

        /// <summary>
        /// One form run tries two recipient strings: a list of two valid addresses, then "nobody",
        /// which has no domain; each click must add exactly one message box.
        /// </summary>
        [Fact]
        public void TestSendsOneMessageToEachAddressAndShowsTheResult()
        {
            string first = Address(), second = Address();
            var driver = FormDriver.Run(ui =>
            {
                ui.Get<RadTextBox>("UxSMTPserver").Text = "127.0.0.1";
                ui.Get<RadTextBox>("UxSMTPusername").Text = "";
                ui.Get<RadTextBox>("UxSMTPfrom").Text = "converter@example.com";
                ui.Get<RadTextBox>("UxCompanyName").Text = "Acme";
                foreach (string to in new[] { first + ";" + second, "nobody" })
                {
                    // The count taken before the click lets WaitFor wait for this click's own
                    // message before the next recipient string is typed in.
                    int shown = ui.Messages.Count;
                    ui.Get<RadTextBox>("UxSMTPto").Text = to;
                    ui.Click("UxButtonTest_Click_1");
                    ui.WaitFor(() => ui.Messages.Count > shown);
                }
            });
            // The report for the list names the second address, and the log checks below show that
            // each address received a message with its own To line.
            Assert.Contains("Message sent to " + second, driver.Messages[0]);
            Assert.Contains("Invalid recipient email address: nobody", driver.Messages[1]);
            // The SMTP server prints every line of the message as a Python bytes literal, which is
            // why each expected line is wrapped in b'...'.
            Assert.Contains("b'To: " + first + "'", SmtpLog());
            Assert.Contains("b'To: " + second + "'", SmtpLog());
        }

        // With "Email errors" on, a conversion that fails (the website's documents folder cannot take the
        // document's folder) and taking the converter offline when the window closes each mail an alert.
        [Fact]
        public void AConversionErrorAndTakingTheConverterOfflineAreMailed()
        {
            TestEnvironment.EnterWithoutSkylineConverter();
            // The connection string names no database, so it can run CREATE DATABASE at server
            // level; Initial Catalog is appended later to reach the new database.
            string to = Address(), admin = "Data Source=" + TestEnvironment.SqlInstance + ";User ID=sa;Password=" + TestEnvironment.SqlPassword + ";";
            // Each entry is split on '=' into key and value, which works only because no value
            // here contains '='; "StmpUsername=" gives an empty value.
            foreach (var setting in new[] { "SmtpAddress=127.0.0.1", "StmpUsername=", "EmailTo=" + to, "EmailFrom=converter@example.com", "CompanyName=Acme", "EmailErrors=True" })
                ConfigHelper.Save(setting.Split('=')[0], setting.Split('=')[1]);
            Assert.Equal(DbOperation.Success, DatabaseHelper.NonQuery(admin, "CREATE DATABASE [SkylineConverter]"));
            // The listener's address is the one stored as the website's SkylineUrl below; it is
            // closed in the finally block.
            var site = SkylineSite.Site.Listen("127.0.0.1:14439", null);
            try
            {
                RedgateHelper.UpdateDbFromSnapShot(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SkylineConverter.snp"), TestEnvironment.SqlInstance, "SkylineConverter", "sa", TestEnvironment.SqlPassword, "", out _);
                var job = new Job { Guid = Guid.NewGuid(), FileExtn = ".txt", OriginalFilename = "a.txt", SubmittedDate = DateTime.Now };
                job.Filename = job.Guid + ".txt";
                Directory.CreateDirectory("mailsite");
                File.WriteAllText(Path.Combine("mailsite", job.Filename), "text");
                // A plain file takes the path of the website's documents folder, so creating the
                // job's folder beneath it must fail and raise the alert the form later mails.
                File.WriteAllText("mailsite-documents", "a file where the documents folder should be");
                // Inside this block only the node and the website are saved, and their generated
                // ids are copied into the job; the job itself is saved inside the form run once
                // the timers are stopped, so no timer tick can pick it up first.
                using (var db = new EntitiesModel(admin + "Initial Catalog=SkylineConverter;"))
                {
                    Assert.True(DatabaseHelper.CheckStatuses(db, out string error), error);
                    Guid ready = DatabaseHelper.GetStatusId("Ready", db);
                    // The node is named after this machine, which is why the machine name appears
                    // in the alert subject checked below.
                    var node = new PdfConverter { Name = Environment.MachineName, Path = @"C:\Skyline\MailIn", Priority = 1, Online = true, StatusId = ready };
                    var website = new SkylineInstance { SkylineName = "mailsite", SkylineUrl = "127.0.0.1:14439", UploadFolder = "mailsite", DocumentsFolder = "mailsite-documents", ErrorsFolder = "mailsite", UploadedDriverFolder = "mailsite", Online = true };
                    DatabaseHelper.SaveObjectToDb(db, node);
                    DatabaseHelper.SaveObjectToDb(db, website);
                    job.StatusId = ready;
                    job.PdfConverterId = node.PdfConverterId;
                    job.SkylineInstanceId = website.SkylineInstanceId;
                }
                FormDriver.Run(ui =>
                {
                    ui.Get<RadTextBoxControl>("UxDatabase").Text = TestEnvironment.SqlInstance;
                    ui.Get<RadTextBox>("UxUsername").Text = "sa";
                    ui.Get<RadTextBox>("UxPassword").Text = TestEnvironment.SqlPassword;
                    // The form connects through the SQL test button, and nothing touches its
                    // timers until the label reads Connected.
                    ui.Click("UxButtonSQLtest_Click");
                    ui.WaitFor(() => ui.Get<RadLabel>("UxLabelConnected").Text == "Connected");
                    // The job timer's tick is run here, on the form's thread, so the conversion ends before the close.
                    ui.Get<System.Timers.Timer>("_timerWatchdog").Stop();
                    ui.Get<System.Timers.Timer>("_timer").Stop();
                    DatabaseHelper.SaveObjectToDb(new EntitiesModel(admin + "Initial Catalog=SkylineConverter;"), job);
                    ui.Click("TimerTick");
                    // The job timer is stopped again after the tick so that it stays stopped even
                    // if the handler started it.
                    ui.Get<System.Timers.Timer>("_timer").Stop();
                    // Waiting for the error text, the documents path joined with the job's GUID,
                    // in the log puts the error mail before the offline mail sent on close.
                    ui.WaitFor(() => SmtpLog().Contains("Unable to create document folder: " + Path.Combine("mailsite-documents", job.Guid.ToString())));
                    ui.Form.Close();
                });
                string mail = SmtpLog();
                // The error alert's subject carries both the company name and the machine name,
                // while the offline alert's subject, right after its To line, carries only the
                // company name.
                Assert.Contains("b'Subject: Skyline PDF Converter at: Acme - Skyline PDF Converter at: " + Environment.MachineName + "'", mail);
                Assert.Contains("b'To: " + to + "'\nb'Subject: Skyline PDF Converter at: Acme'", mail);
                Assert.Contains("Skyline PDF converter has been taken offline", mail);
            }
            finally
            {
                site.Close();
                ConfigHelper.Save("EmailErrors", "False");
                // Pooled connections to the converter database are closed so they do not stay open
                // after the test.
                SqlConnection.ClearAllPools();
            }
        }

        /// <summary>
        /// The helper is called directly, without the form, with a one-item list of paths to
        /// attach.
        /// </summary>
        [Fact]
        public void SendMessageWithAttachmentDeliversTheFile()
        {
            string file = Path.Combine(TestEnvironment.Folder, "attachment.txt"), text = "attached " + Guid.NewGuid().ToString("N");
            File.WriteAllText(file, text);
            string result = EmailHelper.SendMessageWithAttachment("127.0.0.1", "ops@example.com", "converter@example.com", "Files", "See the file", new ArrayList { file });
            // Opening with FileShare.None throws while any other handle to the file is open, so
            // this line proves the send released the attachment.
            File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose(); // the attachment is let go
            File.Delete(file);
            Assert.StartsWith("Message sent to ops@example.com", result);
            // The log shows the attachment header line, an empty line, then the file's base64;
            // "attached " plus 32 hex digits is 41 bytes, which encodes to 56 characters and so
            // fits on one line.
            Assert.Contains("filename=attachment.txt'\nb''\nb'" + Convert.ToBase64String(Encoding.UTF8.GetBytes(text)) + "'", SmtpLog());
        }
    }
}
