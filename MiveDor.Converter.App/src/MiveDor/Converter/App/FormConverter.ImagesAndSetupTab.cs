/*
 * Runs the image stage of a conversion job and backs the setup tab's buttons and converter grid.
 * The job methods work in the node's local folder _node.Path, where the job's PDF is named after
 * _job.Guid. They publish results into a subfolder of _skylineInstance.DocumentsFolder named after
 * the same Guid, which they expect to exist already. Rendering uses the Neevia docConverter: its
 * integer results are checked, 0 is treated as success, and a status of 2 is polled until it
 * changes. Failures go through ErrorLog, which writes a text log, adds an Error row once a
 * database connection is set, and can email, while DebugLog shows progress on screen only in debug
 * mode.
 */
using System;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Web.Services.Protocols;
using Telerik.WinControls.UI;
using Neevia;
using MiveDor.Converter.Common;
using System.Linq;

namespace MiveDor.Converter.App
{
    public partial class FormConverter : Form
    {
        /// <summary>
        /// Builds page-one previews for a job whose PDF may still be arriving. It waits for the
        /// PDF, extracts page 1 into page1.pdf, renders that to JPG in the node folder, runs two
        /// resize passes and copies the 00001 images into the job's documents folder. It returns
        /// false on any converter failure or timeout. A failed attribute change, copy or cleanup is
        /// only logged, and the method still returns true.
        /// </summary>
        public bool CreateSinglePageForFullThumbnail()
        {
            try
            {
                int trys = 0;
                string pathLocalPdf = Path.Combine(_node.Path, _job.Guid + ".pdf");

                DebugLog(DateTime.Now + " Checking that the PDF file exists: " + pathLocalPdf);

                // Polls every 500 ms, and trys reaches 21 after 21 sleeps, so the method gives up
                // after about 10.5 seconds.
                while (File.Exists(pathLocalPdf) == false)
                {
                    Thread.Sleep(500);
                    trys++;

                    if (trys > 20)
                    {
                        ErrorLog("Unable to find the PDF after 10 seconds", "CreateSinglePageForFullThumnail");

                        return false;
                    }
                }

                try
                {
                    // Resets attributes such as read-only before the converter opens the file; a
                    // failure here is logged and the method carries on.
                    File.SetAttributes(pathLocalPdf, FileAttributes.Normal);
                }
                catch (Exception ex)
                {
                    // Frame 0 of the exception's trace is where it was thrown; GetFileLineNumber
                    // gives 0 when no debug symbols are available, so the logged line can read 0.
                    int lineNumber = new StackTrace(ex, true).GetFrame(0).GetFileLineNumber();
                    ErrorLog("Unexpected error at line " + lineNumber + " setting file attributes: " + ex.Message, "CreateSinglePageForFullThumnail");
                }

                DebugLog(DateTime.Now + " Extracting 1st page from: " + pathLocalPdf);

                // Fixed temporary name shared by every run in this node folder; it is deleted near
                // the end of the method.
                string tempPdf = Path.Combine(_node.Path, "page1.pdf");

                //extract the Page 1
                var dc1pdf = new docConverter();

                // Extracting from page 1 to page 1 gives a one-page PDF; a non-zero result is
                // logged together with the converter id, the instance id and the code.
                int result = dc1pdf.extractPDFpages(pathLocalPdf, tempPdf, 1, 1);

                if (result != 0)
                {
                    ErrorLog("Error extracting the 1st page " + _node.PdfConverterId + "-" + _skylineInstance.SkylineInstanceId + "-" + result, "CreateSinglePageForFullThumnail");

                    dc1pdf = null;

                    return false;
                }

                // The same converter object is reconfigured to render page1.pdf as JPG, with every
                // page auto-rotated.
                dc1pdf.setParameter("DocumentOutputFormat", "JPG");
                dc1pdf.setParameter("PDFAutoRotatePage", "All");

                DebugLog(DateTime.Now + " Generating 1st page preview");

                // A zero from submission only lets the method go on to the polling loop, where
                // checkStatusEx reports the outcome.
                result = dc1pdf.submitFileEx(tempPdf, _node.Path, "", "");

                if (result != 0)
                {
                    ErrorLog("Error Generating the 1st page preview " + _node.PdfConverterId + "-" + _skylineInstance.SkylineInstanceId + "-" + result, "CreateSinglePageForFullThumnail");

                    dc1pdf = null;

                    return false;
                }

                // Seeding result with 2 makes the loop run at least once. Polling continues while
                // checkStatusEx returns 2, with 1 s between polls, and fails once trys passes 60,
                // about a minute. Any other value ends the loop and the method moves on to
                // resizing.
                result = 2;
                trys = 0;

                while (result == 2)
                {
                    result = dc1pdf.checkStatusEx(tempPdf, _node.Path, "");

                    dc1pdf.doSleep(1000);

                    trys++;

                    if (trys > 60)
                    {
                        ErrorLog("Timeout error generating the 1st page preview", "CreateSinglePageForFullThumnail");

                        dc1pdf = null;

                        return false;
                    }
                }

                dc1pdf = null;

                //Create the Thumbnail
                ImageHelper.ResizeImages(System.Drawing.Imaging.ImageFormat.Jpeg, null, _node, 450 , "jpeg");
                ImageHelper.ResizeImages(System.Drawing.Imaging.ImageFormat.Jpeg, null, _node, 80, "jpg");

                // Waiting here ends with a break rather than a failure, because the copy step
                // checks each file before copying it.
                while (File.Exists(Path.Combine(_node.Path, "00001.jpg")) == false)
                {
                    Thread.Sleep(500);
                    trys++;

                    if (trys > 10) break; //Don't error as this may not exist
                }

                //Put the thumnail on the number 1 document folder
                try
                {
                    // Each image is copied only if it exists. File.Copy without overwrite throws
                    // when the target already exists, which skips the remaining copy, gets logged,
                    // and still leads to a true result.
                    if (File.Exists(Path.Combine(_node.Path, "00001.jpg")))
                        File.Copy(Path.Combine(_node.Path, "00001.jpg"), Path.Combine(_skylineInstance.DocumentsFolder, _job.Guid.ToString(), "00001.jpg"));

                    if (File.Exists(Path.Combine(_node.Path, "00001.jpeg")))
                        File.Copy(Path.Combine(_node.Path, "00001.jpeg"), Path.Combine(_skylineInstance.DocumentsFolder, _job.Guid.ToString(), "00001.jpeg"));
                }
                catch (Exception ex)
                {
                    int lineNumber = new StackTrace(ex, true).GetFrame(0).GetFileLineNumber();
                    ErrorLog("Unexpected error at line " + lineNumber + ": " + ex.Message, "CreateSinglePageForFullThumnail");
                }

                try
                {
                    // Removes the temporary single-page PDF and a page11.jpg render. File.Delete
                    // does not throw for a missing file, so only locked or inaccessible files end
                    // up logged.
                    File.Delete(Path.Combine(_node.Path, "page1.pdf"));
                    File.Delete(Path.Combine(_node.Path, "page11.jpg"));
                }
                catch (Exception ex)
                {
                    int lineNumber = new StackTrace(ex, true).GetFrame(0).GetFileLineNumber();
                    ErrorLog("Unexpected error at line " + lineNumber + " deleting file: " + ex.Message, "CreateSinglePageForFullThumnail");
                }

                return true;
            }
            catch (Exception ex)
            {
                int lineNumber = new StackTrace(ex, true).GetFrame(0).GetFileLineNumber();
                ErrorLog("Unexpected Error at line " + lineNumber + ": " + ex.Message, "CreateSinglePageForFullThumnail");

                return false;
            }
        }

        /// <summary>
        /// Second image stage, run on the pages CreateImages rendered into the node folder. It sets
        /// the node status to Resizing Thumbnails, runs two resize passes, then moves every
        /// remaining file except the job's own files and the two thumbnails into the job's
        /// documents folder.
        /// </summary>
        public bool ResizeImages()
        {
            try
            {
                // The status id is looked up by the text 'Resizing Thumbnails' and set on the node
                // before UpdatePdfConverterStatus writes it out.
                var statusId = DatabaseHelper.GetStatusId("Resizing Thumbnails", dbContext);

                _node.StatusId = statusId;
                DatabaseHelper.UpdatePdfConverterStatus(dbContext, _node);

                FileInfo fi = new FileInfo(Path.Combine(_node.Path, _job.Guid + ".pdf"));

                Convert.ToInt32(fi.Length);

                // Width and height pairs 450/600 and 80/100 are passed with the jpeg and jpg
                // extensions respectively.
                ImageHelper.ResizeImages(450, 600, System.Drawing.Imaging.ImageFormat.Jpeg, null, _node, "jpeg");
                ImageHelper.ResizeImages(80, 100, System.Drawing.Imaging.ImageFormat.Jpeg, null, _node, "jpg");

                // Get a reference to each file in that directory.
                DirectoryInfo di = new DirectoryInfo(_node.Path);

                foreach (FileInfo nextFile in di.GetFiles())
                {
                    // Files whose names start with the job Guid stay, as do 00001.jpg and
                    // 00001.jpeg in any letter case. For example, abc.pdf and 00001.JPG stay while
                    // 00002.jpg moves. File.Move throws if the target exists, which ends the loop
                    // and returns false with the rest left in place.
                    if (!(nextFile.Name.StartsWith(_job.Guid.ToString())) && nextFile.Name.ToLower() != "00001.jpg" && nextFile.Name.ToLower() != "00001.jpeg")
                    {
                        File.Move(nextFile.FullName, Path.Combine(_skylineInstance.DocumentsFolder, _job.Guid.ToString(), nextFile.Name));
                    }
                }
            }
            catch (Exception ex)
            {
                int lineNumber = new StackTrace(ex, true).GetFrame(0).GetFileLineNumber();
                ErrorLog("Unexpected Error at line " + lineNumber + ": " + ex.Message, "ResizeImages");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Publishes the job PDF to the documents folder if it is not there yet, then renders the
        /// local PDF to JPG files in the node folder. ResizeImages then works on those files.
        /// </summary>
        public bool CreateImages()
        {
            try
            {
                // Skipping the copy when the target exists avoids File.Copy throwing on an
                // existing file, so a rerun of the same job still reaches the render step.
                if (File.Exists(Path.Combine(_skylineInstance.DocumentsFolder, _job.Guid.ToString(), _job.Guid + ".pdf")) == false)
                    File.Copy(Path.Combine(_node.Path, _job.Guid + ".pdf"), Path.Combine(_skylineInstance.DocumentsFolder, _job.Guid.ToString(), _job.Guid + ".pdf"));
            }
            catch (Exception ex)
            {
                int lineNumber = new StackTrace(ex, true).GetFrame(0).GetFileLineNumber();
                ErrorLog("Unexpected Error at line " + lineNumber + ": " + ex.Message, "CreateImages 1");

                return false;
            }

            try
            {
                var dc1 = new docConverter();

                // The same 1800 value is used for the converter timeout and for both parser
                // timeouts below.
                dc1.timeOut = 1800;

                dc1.setParameter("DocumentOutputFormat", "JPG");
                dc1.setParserParameter("IMAGE/OCR", "ParserTimeout", "1800");
                dc1.setParserParameter("PSPDF", "ParserTimeout", "1800");
                dc1.setParameter("PDFAutoRotatePage", "All");

                // And now launch the submission process:  
                int result = dc1.submitFileEx(Path.Combine(_node.Path, _job.Guid + ".pdf"), _node.Path, "", "");

                // A rejected submission returns false without an ErrorLog entry, unlike the
                // exception paths.
                if (result != 0)
                {
                    return false;
                }

                // Polling continues once per second for as long as checkStatusEx returns 2; after
                // that, only a final 0 counts as success.
                result = 2;

                while (result == 2)
                {
                    result = dc1.checkStatusEx(Path.Combine(_node.Path, _job.Guid + ".pdf"), _node.Path, "");

                    dc1.doSleep(1000);
                };

                return result == 0;
            }
            catch (Exception ex)
            {
                int lineNumber = new StackTrace(ex, true).GetFrame(0).GetFileLineNumber();
                ErrorLog("Unexpected Error at line " + lineNumber + ": " + ex.Message, "CreateImages 2");

                return false;
            }
        }

        /// <summary>
        /// Runs the document-to-PDF path in order: notify the upload page, set the node status to
        /// Creating Pdf, CreatePdf, CreateSinglePagePdf, then CopyFilesToServer. sectionNum records
        /// the last step reached, so each error message names that step.
        /// </summary>
        private bool ConvertDocumentToPdf()
        {
            int sectionNum = 0;

            try
            {
                sectionNum = 1;

                DebugLog("Changing customer status on upload page to 'Creating PDF'");
                // This runs before any local work, so the upload page's status changes even if the
                // conversion then fails.
                _proxy.DocumentStatusChange(_job.Guid, 0, 0, _job.FileExtn, "pdf");

                sectionNum = 2;

                DebugLog("Changing PDF Converter status to 'Creating PDF'");

                var statusId = DatabaseHelper.GetStatusId("Creating Pdf", dbContext);

                _node.StatusId = statusId;
                DatabaseHelper.UpdatePdfConverterStatus(dbContext, _node);

                sectionNum = 3;

                try
                {
                    if (!CreatePdf()) return false;
                }
                catch (Exception ex)
                {
                    ErrorLog("Unexpected Error in section " + sectionNum + ": " + ex.Message, "ConvertDocumentToPdf");
                    return false;
                }

                sectionNum = 4;

                try
                {
                    // If page one cannot be extracted, the files are still copied up so the PDF
                    // reaches the documents folder, but the method still reports failure.
                    if (!CreateSinglePagePdf())
                    {
                        ErrorLog("Could not extract the first PDF page of document " + _job.Guid, "ConvertDocumentToPdf");

                        CopyFilesToServer();

                        return false;
                    }
                }
                catch (Exception ex)
                {
                    ErrorLog("Unexpected Error in section " + sectionNum + ": " + ex.Message, "ConvertDocumentToPdf");

                    return false;
                }

                sectionNum = 5;
                DebugLog("Copying the files to the server");

                return CopyFilesToServer();
            }
            catch (Exception ex)
            {
                ErrorLog("Unexpected Error in section " + sectionNum + ": " + ex.Message, "ConvertDocumentToPdf");
                return false;
            }
        }

        /// <summary>
        /// Copies the job's main file to the documents folder: the PDF if it exists, otherwise a
        /// zip with the same Guid name, and fails when neither exists. It then copies the small
        /// 00001.jpg thumbnail unless one is already on the server. A missing local thumbnail is
        /// not treated as an error.
        /// </summary>
        private bool CopyFilesToServer()
        {
            int sectionNum = 0;

            try
            {
                sectionNum = 1;
                string fileName = Path.Combine(_node.Path, _job.Guid + ".pdf");

                DebugLog("Looking for PDF: " + fileName);

                string serverFile;

                if (File.Exists(fileName))
                {
                    serverFile = Path.Combine(_skylineInstance.DocumentsFolder, _job.Guid.ToString(), _job.Guid + ".pdf");
                    DebugLog("Copying PDF file to the server: " + serverFile);
                }
                else
                {
              
                    //Possibly a ZIP
                    DebugLog("PDF not found: " + fileName);

                    fileName = Path.Combine(_node.Path, _job.Guid + ".zip");

                    DebugLog("Looking for ZIP: " + fileName);

                    if (File.Exists(fileName))
                    {
                        serverFile = Path.Combine(_skylineInstance.DocumentsFolder, _job.Guid.ToString(), _job.Guid + ".zip");
                        DebugLog("Copying ZIP file to the server: " + serverFile);
                    }
                    else
                    {
                        ErrorLog("Unable to find local filename: " + fileName, "CopyFilesToServer");
                        return false;
                    }
                }

                sectionNum = 2;
                DebugLog("Local filename: " + fileName);

                try
                {
                    // An existing server copy is kept and counted as success, so repeated calls go
                    // straight on to the thumbnail step.
                    if (!File.Exists(serverFile))
                    {
                        DebugLog("Copying " + fileName + " to " + serverFile);

                        File.Copy(fileName, serverFile);
                    }
                    else
                    {
                        DebugLog("CopyFilesToServer - PDF already on the server");
                    }
                }
                catch (Exception ex)
                {
                    ErrorLog("Unexpected error in section " + sectionNum + " copying File " + fileName + " To " + serverFile + ": " + ex.Message, "CopyFilesToServer");
                    return false;
                }

                sectionNum = 3;
                fileName = Path.Combine(_node.Path, "00001.jpg");

                DebugLog("Thumbnail image name: " + fileName);

                serverFile = Path.Combine(_skylineInstance.DocumentsFolder, _job.Guid.ToString(), "00001.jpg");

                DebugLog("Copying small jpg thumbnail to the server: " + serverFile);

                //If the Thumbnail already exists, don't copy it over again
                if (File.Exists(serverFile))
                {
                    DebugLog("!! Thumbnail already on the server");
                    return true;
                }

                sectionNum = 4;

                try
                {
                    if (File.Exists(fileName))
                        File.Copy(fileName, serverFile);
                }
                catch (Exception ex)
                {
                    ErrorLog("Unexpected Error in section " + sectionNum + ": " + ex.Message, "CopyFilesToServer 2");

                    return false;
                }
            }
            catch (Exception ex)
            {
                ErrorLog("Unexpected Error in section " + sectionNum + ": " + ex.Message, "ConvertDocumentToPdf");

                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends one message per address in _emailTo through EmailHelper. It first checks the
        /// company name, SMTP address and sender, and each missing setting only writes a debug
        /// line. An exception from one address leaves the loop, so later addresses are not tried.
        /// </summary>
        private void SendEmail(string subject, string message)
        {
            // A company name equal to the exact text '* Not Set *' turns email off.
            if (_companyName == "* Not Set *")
            {
                DebugLog("! SendEmail: Cannot send email. '_companyName == * Not Set *'");
                return;
            }

            subject = "Skyline PDF Converter at: " + _companyName + " - " + subject;

            if (string.IsNullOrEmpty(_smtpAddress))
            {
                DebugLog("! SendEmail: Cannot send email. _smtpAddress is empty");
                return;
            }

            if (string.IsNullOrEmpty(_emailFrom))
            {
                DebugLog("! SendEmail: Cannot send email. _emailFrom is empty");
                return;
            }

            try
            {
                foreach (string thisAddress in _emailTo)
                {
                    EmailHelper.SendMessage(_smtpAddress, _smtpUsername, _smtpPassword, thisAddress, _emailFrom, subject, message);
                }
            }
            catch (Exception ex)
            {
                // ErrorLog can call back into SendEmail, so reporting this failure through it
                // could loop; DebugLog keeps the failure out of that cycle.
                DebugLog("!! SendMail: " + ex.Message);
            }
        }

        /// <summary>
        /// Reports an error on each channel available at the time. It always writes to
        /// ConverterService.txt with a '!!' prefix. Once a connection string exists and a node and
        /// instance are known, it also stores an Error row, and it emails when _emailErrors is set.
        /// </summary>
        private void ErrorLog(string errorMessage, string function)
        {
            DebugHelper.LogMessage("!! " + function + ": " + errorMessage, "ConverterService.txt");

            //If the "_connectionString" string has not been filled yet, then do not check the database
            if (_connectionString == null) return;

            //If we know the Converter PC and Database, then add the error to the database
            if (_node != null && _skylineInstance != null)
            {
                // A new EntitiesModel is opened for each error instead of using dbContext, and it
                // is disposed right after AddError.
                var error = new Common.Error()
                {
                    PdfConverterId = _node.PdfConverterId,
                    Function = function,
                    SkylineInstanceId = _skylineInstance.SkylineInstanceId,
                    Error1 = errorMessage,
                    Date = DateTime.Now
                };

                using (EntitiesModel context = new EntitiesModel(_connectionString))
                {
                    DatabaseHelper.AddError(context, error);
                }
            }

            // This is reached only after the connection-string check, so errors raised before a
            // database connection is set are never emailed.
            if (_emailErrors)
            {
                SendEmail("Skyline PDF Converter at: " + _pcName, " Error in function " + function + ". Error message: " + errorMessage);
            }
        }

        /// <summary>
        /// Does nothing unless _debugMode is on. Invoke runs the list-box update on the form's UI
        /// thread and scrolls to the newest line; it throws if the window handle does not exist
        /// yet, and the catch absorbs that. The message is still written to ConverterService.txt
        /// either way.
        /// </summary>
        private void DebugLog(string message)
        {
            if (_debugMode)
            {
                try
                {
                    this.Invoke(new MethodInvoker(
                        delegate
                        {
                            UxListBoxLog.Items.Add(DateTime.Now + "\t" + message);
                            UxListBoxLog.TopIndex = UxListBoxLog.Items.Count - 1;
                        }));
                }
                catch (Exception)
                {
                    //Front-end debugging causes more problems than it's worth
                }

                DebugHelper.LogMessage(message, "ConverterService.txt");
            }
        }

        /// <summary>
        /// Checks write and delete rights by writing test.txt into the folder and then deleting it.
        /// Either failure can show a message box, logs through ErrorLog and returns false. A
        /// missing folder fails at the write step, and an existing test.txt is overwritten and then
        /// removed.
        /// </summary>
        private bool TestDir(string path, bool showMessage)
        {
            string fileTest = Path.Combine(path, "test.txt");

            try
            {
                File.WriteAllText(fileTest , "File access test");
            }
            catch (Exception)
            {
                if (showMessage) MessageBox.Show("The PDF Converter does not have Write access to this folder\n\n" + path, "Access Permissions", MessageBoxButtons.OK, MessageBoxIcon.Error);

                ErrorLog("The PDF Converter does not have Write access to this folder: " + path , "TestDir");

                return false;
            }

            try
            {
                File.Delete(fileTest); //Delete the test file
            }
            catch (Exception)
            {
                if (showMessage) MessageBox.Show("The PDF Converter does not have Delete access to this folder\n\n" + path, "Access Permissions", MessageBoxButtons.OK, MessageBoxIcon.Error);

                ErrorLog("The PDF Converter does not have Delete access to this folder: "+  path, "TestDir");

                return false;
            }

            return true;
        }

        private void UxToggleDebug_ToggleStateChanged_1(object sender, StateChangedEventArgs args)
        {
        }

        /// <summary>
        /// Sends a test email on a BackgroundWorker and disables the button until the completion
        /// handler enables it again. The five SMTP fields are packed as server, username, password,
        /// to, from, and _bw_SendTestEmail reads them by that position.
        /// </summary>
        private void UxButtonTest_Click_1(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(UxCompanyName.Text))
            {
                MessageBox.Show("Please enter a Company Name");
                return;
            }

            UxButtonTest.Enabled = false;

            BackgroundWorker bw = new BackgroundWorker();

            bw.DoWork += new DoWorkEventHandler(_bw_SendTestEmail);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_bw_SendTestEmailCompleted);
            bw.RunWorkerAsync(new[] { UxSMTPserver.Text, UxSMTPusername.Text, UxSMTPpassword.Text, UxSMTPto.Text, UxSMTPfrom.Text });
        }

        private void _bw_SendTestEmail(object sender, DoWorkEventArgs e)
        {
            string[] smtp = (string[])e.Argument;
            // The To field can hold several addresses split on ';'; for example, 'a;b' sends two
            // mails. _result is overwritten for each address, so only the last outcome is shown.
            foreach (var to in smtp[3].Split(';'))
            {
                _result = EmailHelper.SendMessageNow(smtp[0], smtp[1], smtp[2], to, smtp[4], "Test email form Skyline PDF Converter on PC " + _pcName, "The Skyline PDF Converter email settings have been configured correctly");
            }
        }

        /// <summary>
        /// The worker is started from a UI event, so this handler runs on the UI thread and can
        /// touch controls directly. If DoWork threw, _result keeps whatever value it held before.
        /// </summary>
        private void _bw_SendTestEmailCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            UxButtonTest.Enabled = true;
            MessageBox.Show(_result);
        }

        private void UxButtonSQLtest_Click(object sender, EventArgs e)
        {
            ConnectToDatabase();
        }

        /// <summary>
        /// Disables the services, converters and websites groups and shows an orange
        /// 'Connecting...' label. It builds a SQL Server connection string for the SkylineConverter
        /// catalog from the entered credentials and hands it to the form's worker bw.
        /// _connectionString is set before any connection succeeds, so ErrorLog starts writing to
        /// the database from this point on.
        /// </summary>
        private void ConnectToDatabase()
        {
            groupBoxServices.Enabled = false;
            groupBoxConverters.Enabled = false;
            groupBoxWebsites.Enabled = false;

            UxLabelConnected.BackColor = Color.DarkOrange;
            UxLabelConnected.ForeColor = Color.White;

            _instance = UxDatabase.Text;
            _username = UxUsername.Text;
            _password = UxPassword.Text;

            DebugLog("Trying to connect to the database " + _instance);

            var connectionBuilder = new SqlConnectionStringBuilder { DataSource = _instance, InitialCatalog = "SkylineConverter", PersistSecurityInfo = true, UserID = _username, Password = _password };
            _connectionString = connectionBuilder.ConnectionString;

            UxLabelConnected.Text = "Connecting...";

            // A BackgroundWorker allows only one run at a time, so calling this again while bw is
            // still busy makes RunWorkerAsync throw.
            bw.RunWorkerAsync(_connectionString);
        }

        /// <summary>
        /// Opens the debug folder through the shell after TestDir confirms write and delete access;
        /// a folder that does not exist already fails inside TestDir.
        /// </summary>
        private void UxButtonDebugDir_Click_1(object sender, EventArgs e)
        {
            string dir = UxTextBoxDebugDir.Text.Trim();

            if (!TestDir(dir, true)) return;

            if (Directory.Exists(dir))
            {
                Process.Start(dir);
            }
        }

        /// <summary>
        /// Saves the email settings through ConfigHelper and requires a company name whenever an
        /// SMTP server is entered. The username and password keys are spelled 'Stmp...', so they
        /// must be read back under those same names.
        /// </summary>
        private void UxButtonSave_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(UxSMTPserver.Text) && string.IsNullOrEmpty(UxCompanyName.Text))
            {
                MessageBox.Show("Please enter your company name");
                return;
            }

            ConfigHelper.Save("SmtpAddress", UxSMTPserver.Text);
            ConfigHelper.Save("StmpUsername", UxSMTPusername.Text);
            ConfigHelper.Save("StmpPassword", UxSMTPpassword.Text);
            ConfigHelper.Save("EmailTo", UxSMTPto.Text);
            ConfigHelper.Save("EmailFrom", UxSMTPfrom.Text);
            ConfigHelper.Save("CompanyName", UxCompanyName.Text);
            ConfigHelper.Save("EmailErrors", UxCheckBoxEmailErrors.Checked.ToString());

            MessageBox.Show("The email settings have been saved");
        }

        /// <summary>
        /// Registers this PC in the PdfConverters table once. It refuses when the PC name is
        /// already present or the chosen priority is taken, and otherwise adds a Ready, offline,
        /// not busy row with the path C:\Skyline\ConverterIN. The catch also covers errors from
        /// Continue.
        /// </summary>
        private void UxButtonAddConverter_Click(object sender, EventArgs e)
        {
            using (EntitiesModel context = new EntitiesModel(_connectionString))
            {
                if (DatabaseHelper.IsPdfConverterConfigured(context, _pcName))
                {
                    MessageBox.Show("This PC has already been added to the Converters table", "Already Configured", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    return;
                }

                int priority = (int)UxSpinPriority.Value;

                if (DatabaseHelper.DoesPdfConverterPriorityExist(context, priority))
                {
                    MessageBox.Show("Priority " + priority + " is already allocated to another PDF Converter.\n\nPlease select a unique Priority level for this PDF Converter", "Configuration Error", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    return;
                }

                var statusId = DatabaseHelper.GetStatusId("Ready", context);

                try
                {
                    context.Add(new Common.PdfConverter() { Name = _pcName, Path = "C:\\Skyline\\ConverterIN", Priority = priority, Busy = false, StatusId = statusId, Online = false, ServiceStartCount = 0 });
                    context.SaveChanges();

                    UxButtonAddConverter.Visible = false;
                    UxSpinPriority.Visible = false;
                    UxLabelPriority.Visible = false;
                    UxLabelAlreadyAdded.BackColor = Color.DarkOrange;
                    UxLabelAlreadyAdded.ForeColor = Color.White;

                    UxLabelAlreadyAdded.Visible = true;
                    UxLabelAlreadyAdded.Text = "Loading. Please wait...";
                    // Refresh repaints the label now, before the modal message box and Continue
                    // run on this same thread.
                    UxLabelAlreadyAdded.Refresh();

                    MessageBox.Show("The PC has been added to the PDF Converters.");

                    Continue();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error adding this PC to the database\n\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void radGridPdfConverter_CellClick(object sender, GridViewCellEventArgs e)
        {
            // Header and group rows carry no converter data, so clicks on them are ignored.
            if (e.Row.GetType() == typeof(GridViewTableHeaderRowInfo)) return;
            if (e.Row.GetType() == typeof(GridViewGroupRowInfo)) return;

            UpdatePanelInfo(radGridPdfConverter.CurrentRow);
        }

        /// <summary>
        /// Fills the edit panel from a grid row and enables its controls; a null row or the grid's
        /// new-row placeholder disables them instead. Missing cell values fall back to empty text,
        /// a priority of 0 and unchecked boxes.
        /// </summary>
        private void UpdatePanelInfo(GridViewRowInfo currentRow)
        {
            if (currentRow != null && !(currentRow is GridViewNewRowInfo))
            {
                UxTextBoxPdfConverter.Text = GetSafeString(currentRow.Cells["Name"].Value);
                UxSpinConverterPriority.Value = (decimal)GetSafeValue(currentRow.Cells["Priority"].Value); //Note: this fails if the converter phantom row is selected
                UxCheckBoxOnline.Checked = GetSafeBool(currentRow.Cells["Online"].Value);
                UxCheckBoxBusy.Checked = GetSafeBool(currentRow.Cells["Busy"].Value);

                UxButtonUpdate.Enabled = true;
                UxTextBoxPdfConverter.Enabled = true;
                UxSpinConverterPriority.Enabled = true;
                UxCheckBoxOnline.Enabled = true;
                UxCheckBoxBusy.Enabled = true;
                UxButtonDeleteConverter.Enabled = true;

                return;
            }

            UxButtonUpdate.Enabled = false;
            UxTextBoxPdfConverter.Enabled = false;
            UxSpinConverterPriority.Enabled = false;
            UxCheckBoxOnline.Enabled = false;
            UxCheckBoxBusy.Enabled = false;
            UxButtonDeleteConverter.Enabled = false;
        }

        /// <summary>
        /// Null becomes false. Convert.ToBoolean throws on values it cannot convert, such as the
        /// string 'yes' or DBNull.Value, which is not null here.
        /// </summary>
        private bool GetSafeBool(Object value)
        {
            if (value == null) return false;

            return Convert.ToBoolean(value);
        }

        private string GetSafeString(Object value)
        {
            if (value == null) return string.Empty;

            return value.ToString();
        }

        /// <summary>
        /// Null becomes 0. Convert.ToInt32 rounds doubles to the nearest even value (2.5 gives 2)
        /// and throws for values outside the int range.
        /// </summary>
        private int GetSafeValue(Object value)
        {
            if (value == null) return 0;

            return Convert.ToInt32(value);
        }

        /// <summary>
        /// Saves the panel's priority, online and busy values to the converter row with the panel's
        /// name, then reloads both tables. Priority must be unique among the other converters. For
        /// example, if A holds 2, giving B priority 2 is rejected, but saving A with 2 again is
        /// allowed.
        /// </summary>
        private void UxButtonUpdate_Click(object sender, EventArgs e)
        {
            int converterPriority = (int)UxSpinConverterPriority.Value;
            string converterName = UxTextBoxPdfConverter.Text;

            if (dbContext.PdfConverters.Where(c => c.Priority == converterPriority && c.Name != converterName).Any())
            {
                MessageBox.Show("Please select a unique Priority level for this PDF Converter", "Configuration Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            
            // The row is matched by name; if no row has that name, nothing is saved and no message
            // is shown.
            var currentRow = dbContext.PdfConverters.Where(c => c.Name == UxTextBoxPdfConverter.Text).FirstOrDefault();

            if (currentRow != null)
            {
                currentRow.Priority = (int)UxSpinConverterPriority.Value;
                currentRow.Online = UxCheckBoxOnline.Checked;
                currentRow.Busy = UxCheckBoxBusy.Checked;

                dbContext.SaveChanges();

                LoadConverterTable();
                LoadWebsiteTable();

                DebugLog("PDF Converter ready");
                DebugLog("*");
                DebugLog("");
            }
        }

        private void UxButtonRestart_Click(object sender, EventArgs e)
        {
            // Application.DoEvents lets the status text paint before the blocking work that
            // follows on the UI thread.
            UxTextBoxDCStartStatus.Text = "Restarting Office apps...";
            Application.DoEvents();

            string sresult;

            // If the Office programs cannot be closed, the reason is shown and the whole
            // application exits instead of restarting the service.
            if (!KillOfficeProgramsNow(out sresult))
            {
                MessageBox.Show("Unable to close running Office programs\n\n" + sresult + " \n\n Unable to continue", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return;
            }

            {
                UxTextBoxDCStartStatus.Text = "Restarting DCStart...";
                Application.DoEvents();

                //Check Neevia's DcStart service is started, or restart it
                string message = string.Empty;

                // A failed restart of the DCStart service is logged and shown, but the form keeps
                // running.
                if (!RestartNeeviaService("UxButtonRestart_Click", out message))
                {
                    ErrorLog("!!! Error resetting the Neevia Service: " + message, "UxButtonRestart_Click");

                    MessageBox.Show("Error trying to restart the service DCStart: " + message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
