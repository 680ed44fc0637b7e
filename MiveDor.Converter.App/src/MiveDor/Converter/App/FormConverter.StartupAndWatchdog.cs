/*
 * Brings this PC's PDF converter node online at startup and keeps it healthy afterwards. Continue
 * reads the node row through the shared dbContext, prepares its input folder, kills Office
 * processes, restarts DCStart through RestartNeeviaService, clears the Neevia and conversion
 * folders, loads the grids and calls SetToReady before it starts the timers. Each watchdog tick
 * checks the current job for a timeout or an offline node, and in either case calls
 * RestartConverterAndSetToError. That method reports the document as an error, kills Office
 * processes and resets the node. Stuck Office processes are swept on a BackgroundWorker guarded by
 * a one-shot timer, while SetToReady and SetToComplete write the node status, wipe its jobs and
 * end the process when _shutdown is set.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using MiveDor.Converter.Common;
using MiveDor.Converter.App.WebService;
using Microsoft.Win32;
using System.Net.Mail;
using System.Drawing;
using Telerik.WinControls.UI;
using Timer = System.Timers.Timer;

/// <summary>
/// The main application form
/// </summary>
/// 
namespace MiveDor.Converter.App
{
    public partial class FormConverter : Form
    {
        /// <summary>
        /// Runs the startup sequence once the database is reachable. The timers start last, so
        /// watchdog and main ticks only begin after the node has been cleaned up and marked Ready.
        /// </summary>
        private void Continue()
        {

            // Connect
            DebugLog("Connected to the database. Adding the statuses if not already present");

            string error = string.Empty;
            // The status rows are a precondition for everything below. If they cannot be checked,
            // the user is told and the process exits with code 0, so nothing later runs.
            if (!DatabaseHelper.CheckStatuses(dbContext, out error))
            {
                ErrorLog(@"Error checking the Status values in the SkylineConverter database: " + error, "Continue");
                MessageBox.Show(@"Error checking the Status values in the SkylineConverter database" + "\n\n" + error, 
                    "Error", MessageBoxButtons.OK, 
                    MessageBoxIcon.Error);
                System.Environment.Exit(0);
            }

            DebugLog(@"Looking for the PDF Converter settings for PC " + _pcName);

            try
            {
                // A null result means this PC has no row in the converters table, and control goes
                // to the else branch. _node is kept as a field because its changes are saved
                // through dbContext further down.
                if ((_node = DatabaseHelper.GetNodeDetails(dbContext, _pcName)) != null)
                {
                    // It is, so start the listener
                    DebugLog("This PC '" + _pcName + "' is already added to the Converters table");
                    _PdfConverterId = _node.PdfConverterId;
                    DebugLog(@"PDF Converter ID: " + _PdfConverterId);

                    // Only an empty stored path is replaced by the default input folder; a null
                    // path is not replaced here.
                    if (_node.Path == string.Empty)
                    {
                        _node.Path = @"C:\Skyline\ConverterIn";
                    }
                    UxTextBoxConverterInDir.Text =_node.Path;

                    // Failing to create a missing input folder is fatal. The error is logged and
                    // the process exits without showing a message box.
                    if (!Directory.Exists(_node.Path))
                    {
                        try
                        {
                            Directory.CreateDirectory(_node.Path);
                        }
                        catch (Exception)
                        {
                            ErrorLog(@"Unable to create the directory " + _node.Path, "Fatal Error");
                            System.Environment.Exit(0);
                        }
                    }

                    // A false result from TestDir ends the process, so the converter never reaches
                    // the service and job steps without passing this check.
                    if (!TestDir(_node.Path, true))
                    {
                        ErrorLog(@"Unable to start the PDF Converter because it does not have full access to " + _node.Path, "Fatal Error");
                        System.Environment.Exit(0);
                    }
                    
                    // Delete all the files in the RadControl upload cache
                    string tempUploadPath = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "RadUploadTemp");
                    // Only files directly inside the upload cache are deleted and subfolders are
                    // left. The first file that cannot be deleted stops the loop, so the remaining
                    // files stay until the next start.
                    if (Directory.Exists(tempUploadPath))
                    {
                        DebugLog("Cleaning up temp upload directory " + tempUploadPath);
                        DirectoryInfo dir = new DirectoryInfo(tempUploadPath);
                        try
                        {
                            foreach (FileInfo file in dir.GetFiles())
                            {
                                file.Delete();
                            }
                        }
                        catch (Exception)
                        {
                            ErrorLog(@"Error trying to delete a file from " + tempUploadPath, "Continue");
                        }
                    }

                    // Make sure no copies of Office applications are running
                    DebugLog("Closing all copies of Office programs");
                    string iError;
                    // Failing to kill Office processes is reported but not fatal, so startup
                    // continues even if a process survived.
                    if (!KillOfficeProgramsNow(out iError))
                    {
                        MessageBox.Show(
                            @"Unable to shut down all copies of Office programs " + "\n\n" + iError,
                            "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ErrorLog("Unable to close all copies of Office programs: " + iError, "Continue");
                    }

                    // Check if the Neevia and Converter services are running
                    UxLabelConnected.Text = "Restarting service DCStart...";
                    // DoEvents lets the label repaint before the restart blocks the UI thread,
                    // which can poll the service for several minutes.
                    Application.DoEvents();

                    DebugLog("Restarting the Neevia service DCStart");
                    string errorMessage = string.Empty;
                    // RestartNeeviaService stops DCStart, clears the Neevia and conversion folders
                    // and starts DCStart again. A failure is shown and logged, but startup still
                    // continues.
                    if (!RestartNeeviaService("Continue", out errorMessage))
                    {
                        MessageBox.Show(
                                @"Error trying to reset the Neevia Converter." + "\n\n" + errorMessage,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ErrorLog("Unable to restart the DCStart service: " + errorMessage, "Continue");
                    }


                    // These status strings go through IsServiceRunning, so any value other than
                    // "Service not found" or "Stopped" counts as running.
                    _dcStartServiceStatus = NeeviaHelper.GetServiceStatus(@"DCStart");
                    DebugLog(@"DCStart service status: " + _dcStartServiceStatus);
                    UxTextBoxDCStartStatus.Text = _dcStartServiceStatus;

                    _pdfConverterServiceStatus = NeeviaHelper.GetServiceStatus(@"Skyline PDF Converter");
                    DebugLog(@"DCStart service status: " + _pdfConverterServiceStatus);

                    // If the service is found running it is stopped here. The Stop button's
                    // enabled state still reflects the status read before the stop call.
                    _pdfConverterServiceRunning = IsServiceRunning(_pdfConverterServiceStatus);
                    if (_pdfConverterServiceRunning)
                    {
                        UxButtonRestart.Enabled = true;
                        DebugLog(@"Stopping Service 'Skyline PDF Converter'");
                        NeeviaHelper.StopService(@"Skyline PDF Converter");
                    }

                    UxTextBoxPdfConverterStatus.Text = _pdfConverterServiceStatus;
                    UxButtonStop.Enabled = _pdfConverterServiceRunning;

                    // Clear the Neevia In folder
                    if(Directory.Exists(_neeviaInFolder))
                        ClearFolder(_neeviaInFolder);

                    // Clear the converison directory
                    if (!ClearConversionFolder())
                    {
                        // A conversion folder that cannot be cleared is fatal. The process exits
                        // before the node is counted, saved or set Ready.
                        ErrorLog(@"!!! Unable to clear the PDF Convertsion folder", "Continue");
                        System.Environment.Exit(0);
                    }

                    // Increment the service restart counter that is usefel for debugging purposes
                    _node.ServiceStartCount++;

                    // Writes the incremented ServiceStartCount through the shared dbContext; this
                    // is the only save in this method.
                    dbContext.SaveChanges();
                    
                    // All good so go ot this point.....
                    UxLabelConnected.Text = "Connected";
                    UxLabelConnected.BackColor = Color.DarkGreen;
                    UxLabelConnected.ForeColor = Color.White;
                    UxButtonSQLtest.Enabled = true;
                    // Hides the priority and add-converter controls, because this branch only runs
                    // for a PC that already has a converter row.
                    UxSpinPriority.Visible = false;
                    UxLabelPriority.Visible = false;
                    UxButtonAddConverter.Visible = false;

                    UxLabelAlreadyAdded.BackColor = Color.DarkGreen;
                    UxLabelAlreadyAdded.ForeColor = Color.White;
                    UxLabelAlreadyAdded.Text = "Configured as a PDF Converter";
                    UxLabelAlreadyAdded.Visible = true;

                    

                    DebugLog(@"Skyline PDF converter service started " + DateTime.Now + @" on PC '" + _pcName + "'");

                    // Email is sent only when _emailErrors is set; the same flag gates every
                    // SendEmail call in this file.
                    if (_emailErrors)
                    {
                        SendEmail(@"Skyline PDF converter started", @"Skyline PDF converter service started " + DateTime.Now + @" on PC '" + _pcName + "'");
                    }

                    // Load the PDF Converter data grids
                    LoadConverterTable();
                    // LoadConverterTable clears the instances list, then LoadWebsiteTable refills
                    // it and selects its first entry, so the two must run in this order.
                    LoadWebsiteTable();

                    //Sweep the pdf Converters folder at startup and set the skyline database status accordingly
                    if (!SetToReady())
                    {
                        // SetToReady deletes this node's jobs and marks it Ready and Online. If
                        // that fails, the process exits before any timer starts.
                        ErrorLog(@"Unable to set the PDF Converter to Ready", "SetToReady");
                        System.Environment.Exit(0);
                    }
                    // The else branch starts only _timerRefresh, so an unregistered PC never runs
                    // the watchdog or _timer.
                    _timerRefresh.Start();
                    _timerWatchdog.Start();
                    _timer.Start();
                }
                else
                {
                    // For an unregistered PC the form still connects and shows the grids, and the
                    // add-converter controls stay visible. No folders, services or jobs are
                    // touched.
                    DebugLog("This PC is not added to the Converters table");
                    UxLabelConnected.Text = "Connected";
                    UxLabelConnected.BackColor = Color.DarkGreen;
                    UxLabelConnected.ForeColor = Color.White;
                    UxButtonSQLtest.Enabled = true;

                    // Load the PDF Converter data grids
                    LoadConverterTable();
                    LoadWebsiteTable();
                    

                    DebugLog("PDF Converter ready");
                    DebugLog("*");
                    DebugLog("");
                    
                     _timerRefresh.Start();
                }
            }
            catch (Exception ex)
            {
                // GetFrame(0) is the frame where the exception was thrown. Its line number is 0
                // when no debug symbols are available.
                int l = new StackTrace(ex, true).GetFrame(0).GetFileLineNumber();
                ErrorLog("Unexpected Error at line " + l + ": " + ex.Message, @"Continue()");

                ErrorLog("Unable to start the PDF Converter service on PC name " + _pcName, @"Continue()");
                if (_emailErrors)
                {
                    SendEmail(@"PDF Converter Status Error", @"Unable to start the PDF Converter service on PC name " + _pcName + System.Environment.NewLine + ex.Message);
                }
                // Any unexpected startup exception takes the node offline instead of ending the
                // process, so the form stays open.
                TakeOffline();
            }
        }
        
        /// <summary>
        /// Timer tick that runs the periodic Office sweep and checks the current job for a timeout
        /// or for the node being taken offline. A System.Timers.Timer raises this on a thread-pool
        /// thread unless a SynchronizingObject is set.
        /// </summary>
        private void TimerWatchdog(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Counts ticks; the sweep runs on the 901st tick and the count restarts. With a
            // one-second interval that would be about every fifteen minutes.
            _officeRestartCounter++;
            if (_officeRestartCounter > 900)
            {
                _officeRestartCounter = 0;
                DebugLog("*** Watchdog timer looking for stuck Office programs at " + DateTime.Now);
                KillStuckOfficePrograms(_officeTimeout);
            }

            // See if there is a job allocated
            DateTime? startTime = null;
            string error = string.Empty;
            
            // Each tick creates and disposes its own context instead of using the shared
            // dbContext. This context is already closed when the offline branch below runs.
            using (EntitiesModel context = new EntitiesModel(_connectionString))
            {
                DateTime? timeout;
                // A null start time means no job is allocated to this node, and it also resets the
                // once-per-job logging flag.
                startTime = DatabaseHelper.GetConverterStartTime(context, _PdfConverterId);
                if (startTime != null)
                {
                    // The deadline is the job start plus _neeviaTimeout plus three minutes of
                    // grace. For example, a job started at 10:00 with _neeviaTimeout of 10 times
                    // out after 10:13.
                    timeout = startTime.Value.AddMinutes(_neeviaTimeout + 3);
                    // _StartTimeLogged limits the start and timeout log line to once per job
                    // rather than once per tick.
                    if (!_StartTimeLogged)
                    {
                        DebugLog("*** Watchdog timer - Job start time: " + startTime + ". Timeout time: " + timeout);
                        _StartTimeLogged = true;
                    }

                    //  Timer watchdog - timed out while converting the document
                    if (DateTime.Now > timeout)
                    {
                        // _job and _skylineInstance are read to build the message, so they must be
                        // set whenever the database holds a start time for this node.
                        error = @"The PDF Converter has timed out at while converting document '" + _job.Filename + "'. The job started at " + startTime + " on PC '" + _pcName + "' at URL " + _skylineInstance.SkylineUrl + ". The timeout value was: " + timeout;
                        DebugLog("*** " + error);
                        ErrorLog(error, @"TimerWatchdog");
                        DebugLog("*** Sending error email");
                        
                        if (_emailErrors)
                        {
                            SendEmail(@"PDF Converter timeout", error);
                        }

                        RestartConverterAndSetToError();
                        // Returns at once so the offline check below is skipped after a timeout
                        // reset.
                        return;
                    }
                }
                else
                {
                    _StartTimeLogged = false;
                }
                
                // The offline handling below runs only while a job is under way (a start time was
                // found) and the converter is not online.
                if (startTime == null || DatabaseHelper.IsConverterOnline(context, _PdfConverterId)) return;                
            }
            //  Timer watchdog - off line while converting the document
            DebugLog("*** The Watchdog timer kicked in because the Converter was set offline.");
            // Reached only when a job start time exists and IsConverterOnline returned false.
            error = @"The PDF Converter was taken offline while converting document '" + _job.Filename + "' on PC '" + _pcName + "' at URL " + _skylineInstance.SkylineUrl;
            ErrorLog(error, @"TimerWatchdog");
            if (_emailErrors)
            {
                SendEmail(@"PDF Converter offline", error);
            }
            DebugLog("*** Setting document to Error and restating the PDF Converter ");
            RestartConverterAndSetToError();
        }

        /// <summary>
        /// Recovers from a failed or abandoned job in four steps: report the document as an error,
        /// kill every Office process, delete the job, and reset the node through SetToReady. Each
        /// step runs even if an earlier one fails.
        /// </summary>
        private void RestartConverterAndSetToError()
        {
            // Oh dear!  The PDF Converter was taken offline while converting the document so set the document to Error
            // and turn the the PDF Converter back on
            
            // Set the document to error and forget the fact that the user uploaded it. This is just a conversion error after all.
            try
            {
                // Reports status "error" with 0 as the second argument and the current page count.
                // A web-service failure is only logged, so the local cleanup still runs.
                _proxy.DocumentStatusChange(_job.Guid, 0, GetPageCount(), _job.FileExtn, "error");
            }
            catch (Exception)
            {
                ErrorLog("Unable to set the document to Error", "RestartConverterAndSetToError");
            }

            // Kill all the Office programs
            DebugLog("Killing all running instances of Office programs");
            string error;
            if (!KillOfficeProgramsNow(out error))
            {
                ErrorLog("!!! Unable to kill Office programs: " + error, "RestartConverterAndSetToError");
            }

            // Delete the job to avoid the document being converted a second time
            DebugLog("Deleting the job and resetting the PDF Converter");
            // DeleteJobAndResetConverter runs before SetToReady, which again deletes all of this
            // node's jobs and re-initialises its row.
            DeleteJobAndResetConverter();

            // Set the status of the PDF Converter to Ready and to Online
            DebugLog("Setting the PDF Converter status to Ready and putting it back online");
            // The result of SetToReady is ignored here, and SetToReady ends the process if
            // _shutdown is set.
            SetToReady();
            
        }

        /// <summary>
        /// Kills running the Office processes
        /// </summary>
        /// <returns></returns>
        private bool KillOfficeProgramsNow(out string error)
        {
            // Kills every process named winword, powerpnt, excel, mspub and soffice.bin, in that
            // order; GetProcessesByName takes names without the .exe extension. The first failure
            // logs, sets error and returns false, leaving the later program groups untouched.
            try
            {
                foreach (var process in Process.GetProcessesByName(@"winword"))
                {
                    // Kill does not wait for the process to exit, so a process may still be
                    // closing when this method returns.
                    process.Kill();
                }
            }
            catch (Exception ex)
            {
                ErrorLog("Unable to kill Word: " + ex.Message, "KillOfficeProgramsNow");
                error = "Unable to kill Word: " + ex.Message;
                return false;
            }

            try
            {
                foreach (var process in Process.GetProcessesByName(@"powerpnt"))
                {
                    process.Kill();
                }
            }
            catch (Exception ex)
            {
                ErrorLog("Unable to kill PowerPoint: " + ex.Message, "KillOfficeProgramsNow");
                error = "Unable to kill PowerPoint: " + ex.Message;
                return false;
            }

            try
            {
                foreach (var process in Process.GetProcessesByName(@"excel"))
                {
                    process.Kill();
                }
            }
            catch (Exception ex)
            {
                ErrorLog("Unable to kill Excel: " + ex.Message, "KillOfficeProgramsNow");
                error = "Unable to kill Excel: " + ex.Message;
                return false;
            }

            try
            {
                foreach (Process process in Process.GetProcessesByName(@"mspub"))
                {
                    process.Kill();
                }
            }
            catch (Exception ex)
            {
                ErrorLog("Unable to kill Publisher: " + ex.Message, "KillOfficeProgramsNow");
                error = "Unable to kill Publisher: " + ex.Message;
                return false;
            }

            try
            {
                foreach (Process process in Process.GetProcessesByName(@"soffice.bin"))
                {
                    process.Kill();
                }
            }
            catch (Exception ex)
            {
                ErrorLog("Unable to kill OpenOffice: " + ex.Message, "KillOfficeProgramsNow");
                error = "Unable to kill OpenOffice: " + ex.Message;
                return false;
            }

            // On success error is always an empty string, never null.
            error = string.Empty;

            return true;
        }
        
        /// <summary>
        /// Starts an asynchronous sweep for Office processes, passing timeout to the worker. A
        /// one-shot timer requests cancellation if the worker is still busy when it fires.
        /// </summary>
        private void KillStuckOfficePrograms(int timeout)
        {
            // Create a time event to watch the background process
            Timer backgroundWatcher = new Timer();
            backgroundWatcher.Elapsed += new System.Timers.ElapsedEventHandler(backgroundWatcher_Elapsed);
            // The interval is in milliseconds, so the watcher fires once after 10 seconds;
            // AutoReset false stops it from repeating.
            backgroundWatcher.Interval = 10000;
            backgroundWatcher.AutoReset = false;
            backgroundWatcher.Start();

            DebugLog("Looking for Office applications that have been running for more than " + timeout.ToString() + " minutes");

            // _bwKillOffice is replaced on each call, so backgroundWatcher_Elapsed checks
            // whichever worker was started last.
            _bwKillOffice = new BackgroundWorker { WorkerSupportsCancellation = true };
            _bwKillOffice.DoWork += new DoWorkEventHandler(_bwKillOffice_DoWork);
            _bwKillOffice.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_bwKillOffice_RunWorkerCompleted);
            _bwKillOffice.RunWorkerAsync(timeout);
        }

        void backgroundWatcher_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // CancelAsync only sets CancellationPending on the worker; it does not stop DoWork
            // from running.
            if (_bwKillOffice.IsBusy)
            {
                ErrorLog("KillStuckOfficePrograms has not responded for 10 minutes. Killing the process", "backgroundWatcher_Elapsed");
                _bwKillOffice.CancelAsync();
            }
        }

        void _bwKillOffice_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An empty result is logged as success. Any other text, including an exception message
            // from DoWork, is logged as an error.
            string result = e.Result.ToString();
            if (string.IsNullOrEmpty(result))
            {
                DebugLog("No errors trying to shut down stalled Office porgrams");
            }
            else
            {
                ErrorLog("Error trying to shut down Office porgrams: " + result, "_bwKillOffice_RunWorkerCompleted");
            }
        }

        

        /// <summary>
        /// Runs on a worker thread. It reads the timeout from the argument and passes each Office
        /// program name in turn to ProcessHelper.KillProcessByName.
        /// </summary>
        void _bwKillOffice_DoWork(object sender, DoWorkEventArgs e)
        {
            // The default of 15 is kept when the argument cannot be converted; the conversion
            // error is only logged.
            int timeout = 15;
            // Result starts as the integer 0 and becomes an empty string once any
            // KillProcessByName call returns true. An exception replaces it with the message and
            // skips the remaining names.
            e.Result = 0;
            try
            {
                timeout = Convert.ToInt32(e.Argument.ToString());
            }
            catch (Exception ex)
            {
                DebugLog("!! Unexpected error in KillStuckOfficePrograms: " + ex.Message);
            }
            try
            {
                if (ProcessHelper.KillProcessByName(@"winword", timeout))
                {
                    e.Result = string.Empty;
                }
                
                if (ProcessHelper.KillProcessByName(@"powerpnt", timeout))
                {
                    e.Result = string.Empty;
                }
                
                if (ProcessHelper.KillProcessByName(@"excel", timeout))
                {
                    e.Result = string.Empty;
                }
                
                if (ProcessHelper.KillProcessByName(@"mspub", timeout))
                {
                    e.Result = string.Empty;
                }
                
                if (ProcessHelper.KillProcessByName(@"soffice.bin", timeout))
                {
                    e.Result = string.Empty;
                }
            }
            catch (Exception ex)
            {
                DebugLog("!! Error trying to kill stucks Office programs: " + ex.Message);
                e.Result = ex.Message;
            }
        }

        /// <summary>
        /// Load the Converter datatable
        /// </summary>
        private void LoadConverterTable()
        {
            // Load the data table
            DebugLog(@"Loading tables");
            // Clearing the data source first leaves the grid empty when no converters are found,
            // because the method returns before binding.
            radGridPdfConverter.DataSource = null;
            DebugLog("Looking for configured PDF Converters in the database and loading the PDF Converter table");

            
            var converters = DatabaseHelper.GetPdfConverters(dbContext);
            if (!converters.Any())
            {
                DebugLog("No PDF Converters found");
                return;
            }

            DebugLog("PDF Converters found: " + converters.Count().ToString());
            
            // The formatting below looks up columns by name, so it depends on the property names
            // of the objects GetPdfConverters returns.
            radGridPdfConverter.DataSource = converters;

            // Format the columns
            radGridPdfConverter.Columns["Name"].BestFit();
            radGridPdfConverter.Columns["Priority"].Width = 50;
            radGridPdfConverter.Columns["Busy"].Width = 50;
            radGridPdfConverter.Columns["Online"].Width = 50;
            radGridPdfConverter.Columns["Status"].Width = 100;
            radGridPdfConverter.EnableHotTracking = true;
            radGridPdfConverter.SelectionMode = GridViewSelectionMode.FullRowSelect;

            // Clear the Skyoine instances list
            UxListInstances.Items.Clear();
        }

        /// <summary>
        /// Fills the Skyline instance list and the converter filter drop-down. "All Converters" is
        /// added to the drop-down before the names, so the SelectedIndex of 0 set at the end picks
        /// it when the list started empty.
        /// </summary>
        private void LoadWebsiteTable()
        {
            DebugLog("Looking for configured Skyline websites in the database");
            // Load teh Skyline Websites liust
            _skylineWebsites = DatabaseHelper.GetSkylineInstances(dbContext);
            // The first instance is selected only when at least one exists, which keeps Items[0]
            // from being read on an empty list.
            if (_skylineWebsites.Any())
            {
                DebugLog("Skyline websites found: " + _skylineWebsites.Count().ToString());
                UxListInstances.Items.Clear();
                foreach (SkylineWebsite skylineWebsite in _skylineWebsites)
                {
                    RadListDataItem instance = new RadListDataItem(skylineWebsite.Name);
                    UxListInstances.Items.Add(instance);
                }
                UxListInstances.Items[0].Selected = true;
            }

            // Load in PDF Converter names
            RadListDataItem name = new RadListDataItem();
            name.Text = "All Converters";
            UxDropDownListConverters.Items.Add(name);

            DebugLog("Looking for configured PDF Converter names in the database");
            // Names are appended after the existing items without clearing the drop-down first.
            foreach (string s in DatabaseHelper.GetPdfConverterNames(dbContext))
            {
                RadListDataItem name1 = new RadListDataItem();
                name1.Text = s;
                UxDropDownListConverters.Items.Add(name1);
            }
            
            UxDropDownListConverters.SelectedIndex = 0;
        }

        /// <summary>
        /// Refreshes service statuses, counters and the jobs grid. Any exception is swallowed, so a
        /// failed refresh leaves the previous values on screen.
        /// </summary>
        private void RefreshData()
        {
            try
            {
                Application.DoEvents();

                UxTextBoxDCStartStatus.Text = NeeviaHelper.GetServiceStatus(@"DCStart");
                _dcStartServiceStatus = NeeviaHelper.GetServiceStatus(@"Skyline PDF Converter");
                _pdfConverterServiceRunning = IsServiceRunning(_dcStartServiceStatus);
                UxButtonStop.Enabled = _pdfConverterServiceRunning;

                UxTextBoxConversions.Text = _totalConversions.ToString();
                UxTextBoxPdfConverterStatus.Text = _dcStartServiceStatus;
                UxTextBoxErrorCount.Text = _totalErrors.ToString();

                // The jobs grid is re-bound from the shared dbContext on every refresh.
                var jobs = DatabaseHelper.GetJobDetails(dbContext);
                radGridViewJobs.DataSource = jobs;

            }
            catch (Exception)
            {
            }
        }
        
        private bool IsServiceRunning(string statusName)
        {
            // "Service not found" and "Stopped" give false; every other string, including
            // "Running" and any unlisted status, gives true.
            switch (statusName)
            {
                case "Service not found":
                    return false;
                case "Stopped":
                    return false;
                case "Running":
                    return true;
                default:
                    return true;
            }
        }

        private string[] GetEmailList()
        {
            // Returns null when EmailTo is missing or empty, otherwise the string split on
            // semicolons. A trailing semicolon leaves an empty last entry: "x;y;" gives three
            // items.
            string[] emailList = null;
            string toAddress = ConfigHelper.GetString("EmailTo");
            if (string.IsNullOrEmpty(toAddress)) return null;
            // The text box shows the raw configured string, not the split list.
            UxSMTPto.Text = toAddress;
            try
            {
                emailList = toAddress.Split(';');
            }
            catch (Exception ex)
            {
                int l = new StackTrace(ex, true).GetFrame(0).GetFileLineNumber();
                ErrorLog("Unexpected Error at line " + l + ": " + ex.Message, @"GetEmailList");
            }
            return emailList;
        }

        private void GetNeeviaPath()
        {
            // Reads the Neevia install path from HKLM and derives its IN and ERROR folders. A
            // missing key, value or folder ends the process, so when this returns both folders
            // existed at the time of the check.
            UxTextBoxNeeviaInDir.Text = "Not Found";
            UxTextBoxNeeviaErrorDir.Text = "Not Found";
            // Find the neevia install dir
            try
            {
                using RegistryKey reg = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Neevia.Com\docConverterPro");
                if (reg != null)
                {
                    // For a PATH value of D:\Neevia the IN folder is D:\Neevia\DEF_FOLDERS\IN. A
                    // missing PATH value makes ToString throw, which lands in the catch and also
                    // exits.
                    _neeviaInFolder = Path.Combine(reg.GetValue(@"PATH").ToString(), @"DEF_FOLDERS\IN");
                    DebugLog("neevia IN Folder= " + _neeviaInFolder);
                    if (!Directory.Exists(_neeviaInFolder))
                    {
                        ErrorLog("Unable to find the Neevia In Folder: " + _neeviaInFolder, "Fatal error: GetNeeviaPath");
                        System.Environment.Exit(0);
                    }
                    UxTextBoxNeeviaInDir.Text = _neeviaInFolder;

                    _neeviaErrorFolder = Path.Combine(reg.GetValue(@"PATH").ToString(), @"DEF_FOLDERS\ERROR");
                    if (!Directory.Exists(_neeviaErrorFolder))
                    {
                        ErrorLog("Unable to find the Neevia Error Folder: " + _neeviaErrorFolder, "Fatal error: GetNeeviaPath");
                        System.Environment.Exit(0);
                    }
                    DebugLog("neevia Error Folder= " + _neeviaErrorFolder);
                    UxTextBoxNeeviaErrorDir.Text = _neeviaErrorFolder;
                }
                else
                {
                    // A missing key shows a message box before exiting, while the missing-folder
                    // cases above only log.
                    MessageBox.Show("The Neevia Document Converter needs to be installed before the PDF Converter is run.", @"Neevia Document Converter", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    System.Environment.Exit(0);
                }
            }
            catch (Exception ex)
            {
                int l = new StackTrace(ex, true).GetFrame(0).GetFileLineNumber();

                ErrorLog("Unexpected Error at line " + l + ": " + ex.Message, "Fatal Error: GetNeeviaPath");
                System.Environment.Exit(0);
            }
        }

        private bool RestartNeeviaService(string callingProcedure, out string error)
        {
            // section records how far the method got, so the catch can report the stage that
            // threw: 1 before the first status read, 2 after it, and 3 while stopping the service.
            int section = 0;
            DebugLog("RestartNeeviaService called by " + callingProcedure);
            // Check if the Neevia service and Converter service are running
            section = 1;
            Application.DoEvents();

            try
            {
                string dcStatus = NeeviaHelper.GetServiceStatus(@"DCStart");
                // A missing service fails at once, before any folder is touched.
                if (dcStatus == "Service not found")
                {
                    ErrorLog("!!! Service DCStart not found", "RestartNeeviaService");
                    error = "Service DCStart not found";
                    return false;
                }
                
                section = 2;
                _dcStartServiceRunning = IsServiceRunning(dcStatus);

                int waiting = 0;
                if (_dcStartServiceRunning)
                {
                    section = 3;
                    DebugLog(@"Stopping service DCStart");
                    NeeviaHelper.StopService(@"DCStart");
                    // dcStatus has not been re-read since StopService, so this still reads as
                    // running and the loop below always polls at least once.
                    _dcStartServiceRunning = IsServiceRunning(dcStatus);
                    while (_dcStartServiceRunning)
                    {
                        Thread.Sleep(1000);
                        waiting++;
                        dcStatus = NeeviaHelper.GetServiceStatus(@"DCStart");
                        _dcStartServiceRunning = IsServiceRunning(dcStatus);
                        // Polls once a second and gives up after the 31st poll, about 31 seconds.
                        // A service that will not stop is only logged, and the restart carries on.
                        if (waiting > 30) break;
                        DebugLog(waiting + @" Waiting for the service DCStart to stop...");
                    }
                    if (_dcStartServiceRunning)
                    {
                        ErrorLog(@"!!! Unable to stop Service DCStart after 30 seconds", "RestartNeeviaService");
                    }
                }
               
                int i = 0;
                // Tries up to 11 times, one second apart, then makes one more call that decides
                // whether to log. Neevia folders that stay uncleared are not fatal.
                while (!NeeviaHelper.ClearNeeviaFolders(_neeviaInFolder))
                {
                    i++;
                    DebugLog("Attempting to clear the Neevia folders. Retry: " + i.ToString());
                    Thread.Sleep(1000);
                    if (i > 10) break;
                }
                if (!NeeviaHelper.ClearNeeviaFolders(_neeviaInFolder))
                {
                    ErrorLog("!!! Unable to clear Neevia folders", "RestartNeeviaService");
                }
                
                DebugLog("Clearing conversion folder");
                // Unlike the Neevia folders, an uncleared conversion folder fails the restart and
                // returns before DCStart is started again.
                if (!ClearConversionFolder())
                {
                    ErrorLog("!!! Unable to clear the conversions folder", "RestartNeeviaService");
                    error = "Unable to clear the conversions folder";
                    return false;
                }

                DebugLog(@"Starting service DCStart");
                NeeviaHelper.StartService(@"DCStart");

                dcStatus = NeeviaHelper.GetServiceStatus(@"DCStart");
                _dcStartServiceRunning = IsServiceRunning(dcStatus);

                waiting = 0;
                // Polls once a second for up to 181 polls, about three minutes, before reporting
                // that the service did not start.
                while (!_dcStartServiceRunning)
                {
                    Thread.Sleep(1000);
                    waiting++;
                    dcStatus = NeeviaHelper.GetServiceStatus(@"DCStart");
                    _dcStartServiceRunning = IsServiceRunning(dcStatus);
                    if (waiting > 180) break;
                    DebugLog(waiting + @" Waiting for the service DCStart to start...");
                }
                if (!_dcStartServiceRunning)
                {
                    ErrorLog(@"!!! Unable to start Service DCStart after 3 minutes", "RestartNeeviaService");
                    error = "Unable to start Service DCStart after 3 minutes";
                    return false;
                }
            }
            catch (Exception ex)
            {
                ErrorLog("Unexpected Error in section " + section + ": " + ex.Message, @"RestartNeeviaService");
                error = ex.Message;
                return false;
            }
            error = string.Empty;
            return true;
        }
        
        /// <summary>
        /// Set the database conversion status to 'Ready' so that Skyline pofrtal can start using it
        /// </summary>
        private bool SetToReady()
        {
            bool success = true;
            
            // A pending shutdown takes the node offline and exits here, so no caller continues
            // once shutdown is requested.
            if (_shutdown)
            {
                DebugLog("Shutdown requested");
                TakeOffline();
                System.Environment.Exit(0);
            }

            DebugLog("SetToReady - Deleting all the jobs allocalted to this PDF Converter");
            // A failed job deletion is logged but does not change the return value; only
            // InitialiseConverter decides success.
            if (DatabaseHelper.DeleteAllJobs(dbContext, _PdfConverterId))
            {
                DebugLog("All jobs deleted OK");
            }
            else
            {
                ErrorLog("Error deleting all jobs allocated to this PDF Converter ID: " + _PdfConverterId, "SetToComplete");
            }

            DebugLog("Setting the converter Ready, Online and not Busy. Clearing the Start Time and Service Start count");
            if (DatabaseHelper.InitialiseConverter(dbContext, _PdfConverterId))
            {   
                DebugLog("PDF Converter ready");
                DebugLog("*");
                DebugLog("");
            }
            else
            {
                ErrorLog("Unable to set the converter online", "SetToReady");
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Sets the status of the PDF Converter to 'Complete'
        /// </summary>
        private void SetToComplete()
        {
            // The same shutdown check as in SetToReady: take the node offline and exit before any
            // status is written.
            if (_shutdown)
            {
                DebugLog("Shutdown requested");
                TakeOffline();
                System.Environment.Exit(0);
            }

            DebugLog("Setting the converter status to Complete, not busy, online and clearing Start Time");

            bool quit = false;

            // A failure to mark the node Complete is only logged. The wait below still runs,
            // polling for another component to set the node back to Ready.
            if (DatabaseHelper.SetConverterToComplete(_PdfConverterId, dbContext))
            {
                DebugLog(@"PDF Converter set to status Complete");
            }
            else
            {
                ErrorLog("!!! Unable to set the PDF Converter status to Complete", "SetToComplete");
            }

            // Wait for the timer event in the Skyline scheduler to reset the status to Ready
            // Waiting loop
            int secs = 0;
            // Polls once a second. After the 60th failed check an alert is emailed, the node is
            // taken offline and the loop exits, so the wait lasts about 60 seconds at most.
            while (!DatabaseHelper.ConverterSetToReady(_PdfConverterId, dbContext))
            {

                secs++;
                DebugLog(secs + " Waiting for the PDF Scheduler to set the status to Ready");
                Thread.Sleep(1000);
                if (secs > 59)
                {
                    ErrorLog("The PDF Scheduler has not responded within 60 seconds", "SetToComplete");
                    if (_emailErrors)
                    {
                        SendEmail(@"Critical error on the Skyline website " + _skylineInstance.SkylineUrl, 
                            @"The PDF Scheduler Service has not reset the status of the PDF Converter on '" + _pcName + "' after 60 seconds. The PDF Scheduler service may have stopped. The Upload function will no longer work on the Skyline website " + _skylineInstance.SkylineUrl + " until this problem is cleared");
                    }
                    TakeOffline();
                    quit = true;
                    break;
                }
            }

            // Delete all jobs with this converter id
            DebugLog("SetToComplete - Deleting all the jobs allocalted to this PDF Converter"); 
            // Jobs are deleted whether or not the wait succeeded.
            if (DatabaseHelper.DeleteAllJobs(dbContext, _PdfConverterId))
            {
                DebugLog("All jobs deleted OK");
            }
            else
            {
                ErrorLog(@"Error deleting all jobs allocated to this PDF Converter ID: " + _PdfConverterId, "SetToComplete");
            }
            
            // quit only changes what is logged; the node has already been taken offline when it is
            // true.
            if (!quit)
            {
                DebugLog(@"PDF Converter status set to Ready and Online");
                DebugLog(@"*");
                DebugLog(@"");
            }
            else
            {
                ErrorLog(@"!!! The PDF Converter has been taken offline", "SetToComplete");
            }
        }

    }
}
