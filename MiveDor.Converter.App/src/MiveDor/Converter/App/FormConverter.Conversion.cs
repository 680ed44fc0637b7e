/*
 * Drives one converter node's job cycle, from a timer tick through document conversion to status
 * reporting, plus the error and offline paths that recover the node. TimerTick picks up a job
 * assigned to `_PdfConverterId`, records a start time, resolves the owning Skyline instance,
 * clears the local folder and calls HandleConversion. HandleConversion moves the uploaded file
 * into `_node.Path` and dispatches on the file extension. A ".zip" goes to HandleZip, a ".pdf" to
 * HandlePdf and anything else to ConvertDocumentToPdf, and the result is reported through the
 * `_proxy` web service and written to a history table. The methods share instance state that
 * TimerTick sets before any of the others run: `_job`, `_skylineInstance`, `_node`, `_proxy`,
 * `_startTime` and `_lastDocumentId`. Failures call DeleteJobAndResetConverter or ResetConverter,
 * which kill Office processes, restart the Neevia service and empty the conversion folder.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Timers;
using System.Windows.Forms;
using System.Linq;
using MiveDor.Converter.Common;
using MiveDor.Converter.App.WebService;
using Neevia;

namespace MiveDor.Converter.App
{
    public partial class FormConverter : Form
    {
        /// <summary>
        /// Marks this converter as Error in the database, then blocks the calling thread until the
        /// scheduler reports it Ready again, taking the node offline if that never happens. In
        /// every case it then removes all jobs allocated to this converter.
        /// </summary>
        private void SetToError()
        {
            // Sets the Converter status to Error, busy = false, online = true and Start Time = Null
            DebugLog("Setting the converter status to Error, not busy, online and clearing Start Time");
            // Records whether the wait below gave up. The closing log message depends on it,
            // because the node is not Ready in that case.
            bool takenOfflineByScheduler = false;
            // A failure here is only logged. The wait for Ready still runs afterwards.
            if (DatabaseHelper.SetConverterToError(_PdfConverterId, dbContext))
            {
                DebugLog("PDF Converter set to status Error");
            }
            else
            {
                ErrorLog("!!! Unable to set the PDF Converter status to Error", "SetToError");
            }
            // Polls once a second. loopCount reaches 60 on the sixtieth failed check, so the node
            // is given about 60 seconds before the loop gives up.
            int loopCount = 0;
            // The loop exits only when ConverterSetToReady returns true or the 60-poll limit is
            // hit.
            while (!DatabaseHelper.ConverterSetToReady(_PdfConverterId, dbContext))
            {
                loopCount++;
                DebugLog(loopCount + " Waiting for the PDF Scheduler to set the status to Ready");
                System.Threading.Thread.Sleep(1000);
                // The test is "> 59" rather than "> 60", so the email and TakeOffline happen on
                // the 60th iteration, matching the 60 seconds named in the messages.
                if (loopCount > 59)
                {
                    ErrorLog("The PDF Scheduler has not responded within 60 seconds", "SetToError");
                    if (_emailErrors)
                    {
                        SendEmail("Critical error on the Skyline website " + _skylineInstance.SkylineUrl, "The PDF Scheduler Service has not reset the status of the PDF Converter on '" + _pcName + "' after 60 seconds. The PDF Scheduler service may have stopped. The Upload function will no longer work on the Skyline website " + _skylineInstance.SkylineUrl + " until this problem is cleared");
                    }
                    // TakeOffline can end the process through Environment.Exit, in which case the
                    // job deletion below never runs.
                    TakeOffline();
                    takenOfflineByScheduler = true;
                    break;
                }
            }
            // Runs both after a normal Ready and after a timeout that returned from TakeOffline,
            // so no jobs stay allocated to this converter ID.
            DebugLog("SetToError - Deleting all the jobs allocalted to this PDF Converter");
            if (DatabaseHelper.DeleteAllJobs(dbContext, _PdfConverterId))
            {
                DebugLog("All jobs deleted OK");
            }
            else
            {
                ErrorLog("Error deleting all jobs allocated to this PDF Converter ID: " + _PdfConverterId, "SetToError");
            }
            // Only a converter that the scheduler actually reset is reported as Ready and Online.
            // Otherwise the offline state is logged as an error.
            if (!takenOfflineByScheduler)
            {
                DebugLog("PDF Converter status set to Ready and Online");
                DebugLog("*");
                DebugLog("");
            }
            else
            {
                ErrorLog("!!! The PDF Converter has been taken offline", "SetToError");
            }
        }

        /// <summary>
        /// Takes the node out of service. It marks the converter offline, deletes and fails the
        /// current job if there is one, empties the conversion folder and emails a notice. The
        /// process exits instead if there is no connection string or the offline update fails.
        /// </summary>
        private void TakeOffline()
        {
            DebugLog("Taking the PDF Converter offline");

            // Without a connection string no database update is possible, so the process ends at
            // once with exit code 0.
            if (_connectionString == null)
            {
                Environment.Exit(0);
            }
            // If the database cannot record the offline state, the process ends rather than
            // continuing to look available to the scheduler.
            if (DatabaseHelper.SetConverterOffline(dbContext, _PdfConverterId))
            {
                DebugLog("PDF Converter set offline");
            }
            else
            {
                ErrorLog("!! Unable to set the PDF Converter offline. Shutting down", "TakeOffine");
                Environment.Exit(0);
            }

            DebugLog("Setting the document status to Error");
            // Only a job with a non-empty GUID is cleaned up. A null `_job` or an empty GUID skips
            // straight to clearing the folder.
            if (_job != null)
            {
                if (_job.Guid != Guid.Empty)
                {
                    DebugLog("Trying to remove my job ID " + _job.Guid);
                    if (!DatabaseHelper.DeleteJob(dbContext, _job.JobId))
                    {
                        ErrorLog("Unable to delete the job: " + _job.Guid, "TakeOffine");
                    }
                    else
                    {
                        DebugLog("Job Deleted OK. Setting the document status to Error");
                        // The site is told the document failed only after the job row was deleted.
                        // If the delete fails, the document status is left unchanged.
                        _proxy.DocumentStatusChange(_job.Guid, 0, 0, _job.FileExtn, "error");
                    }
                }
            }
            DebugLog("Clearing the PDF Convertion folders");
            // Exceptions from the folder clear are caught here, so they cannot stop the offline
            // email from being sent.
            try
            {
                if (ClearConversionFolder())
                {
                    DebugLog("Conversion Folder cleared OK");
                }
                else
                {
                    ErrorLog("Unable to clear the Conversion Folder", "TakeOffine");
                }
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected Error Clearing the PDF Convertion folders: " + e.Message, "TakeOffine");
            }

            DebugLog("!! Skyline PDF converter has been taken offline at " + DateTime.Now + "  on PC '" + _pcName + "'");
            // Goes through SendEmailNow, so nothing is sent unless error emailing is enabled and
            // recipients are configured.
            SendEmailNow("Skyline PDF converter has been taken offline at " + DateTime.Now + "  on PC '" + _pcName + "'");
        }

        /// <summary>
        /// Sends the message separately to each address in `_emailTo`, with the company name in the
        /// subject.
        /// </summary>
        private void SendEmailNow(string message)
        {
            // Either guard makes the method a silent no-op. A null recipient list is treated the
            // same as emailing being disabled.
            if (!_emailErrors)
                return;
            if (_emailTo == null)
                return;

            // One SendMessageNow call per recipient. An exception from one call is not caught
            // here, so any later recipients would be skipped.
            foreach (string emailadr in _emailTo)
            {
                EmailHelper.SendMessageNow(_smtpAddress, _smtpUsername, _smtpPassword, emailadr, _emailFrom, "Skyline PDF Converter at: " + _companyName, message);
            }
        }

        /// <summary>
        /// Ensures `_node.Path` exists and holds no top-level files. It returns true only when
        /// every file was deleted, and it creates the directory if it is missing.
        /// </summary>
        private bool ClearConversionFolder()
        {
            // Clears the PDF Converters conversion folder
            try
            {
                // This check sits in its own try so that a null `_node`, which throws when `Path`
                // is read, is logged and reported as false rather than reaching the general
                // handler below.
                if (_node.Path == null)
                {
                    DebugLog("_node.Path == null");
                    return false;
                }

            }
            catch (Exception ex)
            {
                // Reached when `_node` itself cannot be read, as opposed to the null Path case
                // above.
                DebugLog("!! _node.Path is not set. Error message: " + ex.Message);
                return false;
            }

            try
            {
                // A missing folder is created rather than treated as an error, so the first run on
                // a fresh PC still gets a usable conversion folder.
                if (!Directory.Exists(_node.Path))
                {
                    DebugLog("Directory not found: " + _node.Path);
                    DebugLog("Trying to create the directory " + _node.Path);
                    Directory.CreateDirectory(_node.Path);
                    if (!Directory.Exists(_node.Path))
                    {
                        ErrorLog("Error trying to create directory: " + _node.Path, "ClearConversionFolder");
                        return false;
                    }
                }

                //  list the files in the folder
                DirectoryInfo di = new DirectoryInfo(_node.Path);

                // GetFiles lists only files directly in the folder. Subfolders and their contents
                // are left in place.
                if (di.GetFiles().Any())
                {
                    DebugLog("Attempting to delete documents in " + _node.Path);
                }
                foreach (FileInfo fi in di.GetFiles())
                {
                    try
                    {
                        // delete the file
                        DebugLog("Deleting file: " + fi.FullName);
                        // Files are deleted one at a time in listing order. The first failure
                        // stops the loop, leaving the rest in place.
                        File.Delete(fi.FullName);
                    }
                    catch (Exception errmsg)
                    {
                        // GetFrame(0) is the frame that threw. GetFileLineNumber returns 0 when no
                        // debug symbols are available, so the logged line may read 0.
                        int intFirstFileLine = new StackTrace(errmsg, true).GetFrame(0).GetFileLineNumber();
                        ErrorLog("Unexpected Error at line " + intFirstFileLine + " deleting " + fi.FullName + " from " + _node.Path + ": " + errmsg.Message, "ClearConversionFolder");
                        // Returning false here tells callers such as HandleConversion that the
                        // folder may still hold files from this job.
                        return false;
                    }
                }
                // Also reached for a folder that was empty or newly created.
                return true;
            }
            catch (Exception e)
            {
                int intFirstFileLine = new StackTrace(e, true).GetFrame(0).GetFileLineNumber();
                ErrorLog("Unexpected Error at line " + intFirstFileLine + ": " + e.Message, "ClearConversionFolder");
            }
            return false;
        }

        /// <summary>
        /// Deletes the top-level files of folderPath and returns false on the first file that
        /// cannot be deleted. Unlike ClearConversionFolder, it does not create a missing folder. A
        /// missing folder makes GetFiles throw, and that is not caught here.
        /// </summary>
        private bool ClearFolder(string folderPath)
        {
            // Clears a folder
            DebugLog("Looking for documents in the folder " + folderPath);
            // Despite its name, this flag means at least one file was found. It only chooses the
            // log message.
            bool foundFolder = false;

            DirectoryInfo dir = new DirectoryInfo(folderPath);

            if (dir.GetFiles().Any())
            {
                DebugLog("Attempting to delete documents");
            }
            // The listing is taken again here, so a file added after the Any() check above is
            // still deleted.
            foreach (FileInfo fi in dir.GetFiles())
            {
                foundFolder = true;
                try
                {
                    // delete the file
                    DebugLog("Deleting file: " + fi.FullName);
                    File.Delete(fi.FullName);
                }
                catch (Exception errmsg)
                {
                    int intFirstFileLine = new StackTrace(errmsg, true).GetFrame(0).GetFileLineNumber();
                    ErrorLog("Unexpected Error at line " + intFirstFileLine + " deleting " + fi.FullName + " :" + errmsg.Message, "ClearFolder");
                    return false;
                }
            }
            // An empty folder is still a success. The flag only adds a log line.
            if (!foundFolder)
            {
                DebugLog("No files found in the folder " + folderPath);
            }
            // Reached only when every listed file was deleted.
            return true;
        }

        /// <summary>
        /// Timer handler and main loop of the converter. Each tick handles at most one job and
        /// restarts the timer when done, whether the job succeeded or failed.
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            // Stopping the timer first keeps another tick from starting a second job while this
            // one runs. That matters because CreatePdf pumps the message loop with DoEvents during
            // long conversions.
            _timer.Stop();
            // intStage records how far the tick got, so the catch below can say which step threw.
            int intStage = 0;

            // If the converter Windows service is running, this interactive app refuses to work
            // alongside it. It shows an error and exits, and the return skips the timer restart.
            if (_pdfConverterServiceRunning)
            {
                DebugLog("Skyline PDF Converter service is running. Please stop the service manually...");
                MessageBox.Show("Skyline PDF Converter service is running. Please stop the service manually...", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Application.Exit();
                return;
            }

            try
            {
                // find a Job that has been assigned to this PC to process
                intStage = 1;
                // Returns the job assigned to this converter or null. The result is kept in `_job`
                // because every later method reads it from there.
                _job = DatabaseHelper.GetJob(dbContext, _PdfConverterId);

                intStage = 2;
                if (_job != null)
                {
                    // A job with an empty JobId is treated like no job. The tick then ends and
                    // simply re-arms the timer.
                    if (_job.JobId != Guid.Empty)
                    {
                        DebugLog("Found JobID " + _job.JobId);

                        // A failure to record the start time is only logged. Conversion goes ahead
                        // anyway.
                        if (DatabaseHelper.SetConverterStartTime(dbContext, _PdfConverterId))
                        {
                            var startTime = DatabaseHelper.GetConverterStartTime(dbContext, _PdfConverterId);
                            if (startTime.HasValue)
                            {
                                DebugLog("PDF Converter Start Time set to " + startTime);
                            }
                            else
                            {
                                ErrorLog("PDF Converter Start Time not set", "TimerTick");
                            }
                        }
                        else
                        {
                            DebugLog("! Unable to set PDF Converter " + _PdfConverterId + " Start Time");
                        }

                        // `_skylineInstance` supplies the upload, documents and errors folders and
                        // the site URL used by every later step, so it must be set before
                        // HandleConversion.
                        intStage = 3;
                        // Return the details of the Skyline Customer Instance
                        _skylineInstance = DatabaseHelper.GetSkylinInstanceFromJob(dbContext, _job);

                        intStage = 4;
                        // A folder that could not be cleared is logged but does not stop the job.
                        // Leftover files may remain alongside the new one.
                        if (!ClearConversionFolder())
                        {
                            ErrorLog("Unable to clear the local PDF Converter folder", "TimerTick");
                        }

                        intStage = 5;
                        // set the start time
                        _startTime = DateTime.Now;

                        DebugLog("Calling the PDF Conversion");
                        // `_startTime` is set just before this call, so the history row's
                        // TotalTime covers the conversion and not the database lookups above.
                        intStage = 6;
                        // convert the file to PDF
                        HandleConversion();
                    }
                }
            }
            catch (Exception errmsg)
            {
                // Any exception in the tick is swallowed after logging. No status change is sent
                // for the job here; HandleConversion handles its own failures.
                ErrorLog("Unexpected Error at stage " + intStage + ": " + errmsg.Message, "TimerTick");
            }
            // Always reached, except on the service-running path above, so the converter keeps
            // polling after errors.
            _timer.Start();
        }

        /// <summary>
        /// Runs one job end to end. It validates ownership and duplicates, waits for and moves the
        /// uploaded file, converts it by extension, reports the result to the site, clears the
        /// folder and records history. Every failure path reports "error", deletes the job and
        /// calls SetToComplete, then returns.
        /// </summary>
        private void HandleConversion()
        {
            DebugLog("HandleConversion - Setting URL to http://" + _skylineInstance.SkylineUrl + "/External/External.asmx");
            // A new web-service proxy is built per job, because each job can belong to a different
            // Skyline instance with its own URL.
            _proxy = new External { Url = "http://" + _skylineInstance.SkylineUrl + "/External/External.asmx" };
            int loopCount = 0;

            // Up to the end of this try, any exception reports the document as failed and resets
            // the converter.
            try
            {
                // Stop if the GUID is no longer associated with this PDF Converter
                if (DatabaseHelper.GetAssignedPdfConverter(dbContext, _job.Guid) != _PdfConverterId)
                {
                    // The job was reassigned to another converter after this one picked it up. It
                    // is left alone and this node goes back to Ready without touching the file.
                    ErrorLog("The job ID: " + _job.Guid + " is no longer assigned to this PDF converter. Ignoring it", "HandleConversion");
                    SetToReady();
                    return;
                }

                // Check the last document Id
                if (_lastDocumentId != Guid.Empty && _job.Guid == _lastDocumentId)
                {
                    // Only the most recently finished document is remembered, so this catches an
                    // immediate repeat of the same GUID and nothing older.
                    DebugLog("The document ID " + _lastDocumentId + " has already been converted.");
                    SetToReady();
                    return;
                }

                // Wait for the source file to exist. Error and exit if the file still isn't there after 10 seconds
                string sLocalFilename = _job.Filename;
                // The uploaded file is looked for in the instance's upload folder under the job's
                // file name.
                string sSourceFilePath = Path.Combine(_skylineInstance.UploadFolder, sLocalFilename);
                DebugLog("HandleConversion - Looking for file: '" + sSourceFilePath + "'");
                // IsFileReady returns true only once the file exists, can be opened exclusively
                // and is non-empty, so a file still being written keeps the loop waiting.
                while (!IsFileReady(sSourceFilePath, loopCount))
                {
                    loopCount++;
                    System.Threading.Thread.Sleep(1000);
                    // loopCount passes 10 on the eleventh failed check, after about 11 one-second
                    // sleeps, at which point the document is failed.
                    if (loopCount > 10)
                    {
                        ErrorLog(string.Concat("Uploaded file was still not found after 10 seconds: ", sSourceFilePath), "HandleConversion");
                        ErrorLog("Setting the document status to Error", "HandleConversion");
                        _proxy.DocumentStatusChange(_job.Guid, 0, 0, _job.FileExtn, "error");
                        DeleteJobAndResetConverter();
                        SetToComplete();
                        return;
                    }
                }
                DebugLog("HandleConversion - Found source file after " + loopCount + " seconds : '" + sSourceFilePath + "'");

                // move the file to the temp directory (assuming the file exists)
                string destinationFile = Path.Combine(_node.Path, _job.Filename);
                // The destination keeps the job's file name but sits in this node's conversion
                // folder, which the converters read from.
                DebugLog("HandleConversion - Moving file '" + sSourceFilePath + "' to '" + destinationFile + "'");
                // Move, not copy: the upload folder no longer holds the file, so a repeat of this
                // job would not find its source.
                File.Move(sSourceFilePath, destinationFile);
                // The counter is reused for the second wait and must start from zero again.
                loopCount = 0;
                // Wait for the file to appear in the PDF conversion folder
                while (!File.Exists(destinationFile))
                {
                    loopCount++;
                    System.Threading.Thread.Sleep(1000);
                    // Allows about 31 seconds for the moved file to appear before the job is
                    // failed.
                    if (loopCount > 30)
                    {
                        ErrorLog(string.Concat("Unable to find destination file: ", destinationFile), "HandleConversion");
                        ErrorLog("Setting the document status to Error", "HandleConversion");
                        _proxy.DocumentStatusChange(_job.Guid, 0, 0, _job.FileExtn, "error");
                        DeleteJobAndResetConverter();
                        SetToComplete();
                        return;
                    }
                }
                DebugLog("HandleConversion - Found destination file after " + loopCount + " seconds : '" + destinationFile + "'");
            }
            catch (Exception errmsg)
            {
                // Also reached if the move throws, for example when a file of that name is already
                // in the conversion folder.
                int intFirstFileLine = new StackTrace(errmsg, true).GetFrame(0).GetFileLineNumber();
                ErrorLog("Unexpected Error at line " + intFirstFileLine + ": " + errmsg.Message, "HandleConversion");
                ErrorLog("Setting the document status to Error", "HandleConversion");
                _proxy.DocumentStatusChange(_job.Guid, 0, 0, _job.FileExtn, "error");
                DeleteJobAndResetConverter();
                SetToComplete();
                return;
            }

            // bRet carries the conversion result. It decides the reported status and the history
            // status below.
            bool bRet = false;

            // create a documents folder using the GUID and store the document there
            string strDocumentFolder = Path.Combine(_skylineInstance.DocumentsFolder, _job.Guid.ToString());
            DebugLog("HandleConversion - Creating document folder: " + strDocumentFolder);
            // The per-document output folder is named by the job GUID under the instance's
            // documents folder. Conversion does not start without it.
            if (!CreateDocumentFolder())
            {
                ErrorLog("Unable to create document folder: " + strDocumentFolder, "HandleConversion");
                ErrorLog("Setting the document status to Error", "HandleConversion");
                _proxy.DocumentStatusChange(_job.Guid, 0, 0, _job.FileExtn, "error");
                DeleteJobAndResetConverter();
                SetToComplete();
                return;
            }

            // Convert the document depending upon the file extension

            DebugLog("HandleConversion - File extention: " + _job.FileExtn);


            // The extension is compared in lower case, so ".PDF" and ".pdf" take the same branch.
            // Every extension other than .zip and .pdf goes to ConvertDocumentToPdf.
            switch (_job.FileExtn.ToLower())
            {
                
                case (".zip"):
                    bRet = HandleZip();
                    break;
                case (".pdf"):
                    DebugLog("HandleConversion - PDF Converter set to create thumbnail of first page only");
                    bRet = HandlePdf();
                    break;
                default:
                    bRet = ConvertDocumentToPdf();
                    break;
            }

            // On success, the size and page count come from the GUID-named output in the
            // conversion folder. They must be read before ClearConversionFolder below deletes it.
            if (bRet)
            {
                _proxy.DocumentStatusChange(_job.Guid, GetFileSize(), GetPageCount(), _job.FileExtn, "complete");
                DebugLog("HandleConversion - PDF Convertion completed OK");
                _totalConversions = _totalConversions + 1;
            }
            else
            {
                _totalErrors = _totalErrors + 1;
                _proxy.DocumentStatusChange(_job.Guid, 0, 0, _job.FileExtn, "error");
                DebugLog("Error converting document " + _job.Filename + " to PDF on PC " + _pcName + " at URL " + _skylineInstance.SkylineUrl);
                // A failed conversion resets Office and Neevia, but unlike the earlier failure
                // paths the job row is not deleted here.
                ResetConverter();
            }

            DebugLog("HandleConversion - Clearing the PDF Conversion folder");
            // The folder is emptied after the result is reported, whether the job succeeded or
            // not.
            if (ClearConversionFolder())
            {
                DebugLog("HandleConversion - PDF Conversion folder cleared OK");
            }
            else
            {
                ErrorLog("Unable to clear the PDF Conversion folder", "HandleConversion");
            }
            // Set even after a failed conversion, so a failed GUID is also skipped if it comes
            // straight back.
            _lastDocumentId = _job.Guid;

            // record convertion history for performance and analytics 
            DebugLog("Adding the job to the History table");
            // History is written through a fresh EntitiesModel on `_connectionString`, disposed
            // after the save, rather than the shared `dbContext`.
            using (EntitiesModel db = new EntitiesModel(_connectionString))
            {
                var errorId = DatabaseHelper.GetStatusId("Error", db);
                var completeId = DatabaseHelper.GetStatusId("Complete", db);

                var endTime = DateTime.Now;
                //calculate how long the job took
                var ts = endTime - _startTime;
                //add the details to ConversionHistory
                var history = new ConversionHistory();
                history.DocumentId = _job.Filename;
                history.OriginalFilename = _job.OriginalFilename;
                history.SkylineInstanceId = _skylineInstance.SkylineInstanceId;
                history.PdfConverterId = _node.PdfConverterId;
                // The status ID follows bRet, so a failed conversion is stored with the "Error"
                // status and a successful one with "Complete".
                history.StatusId = bRet ? completeId : errorId;
                history.StartTime = _startTime;
                history.EndTime = endTime;
                // Stored in seconds, including fractions. A job that started 90.5 seconds before
                // endTime records 90.5.
                history.TotalTime = ts.TotalSeconds;
                DatabaseHelper.SaveObjectToDb(db, history);
            }
            // Reached on both the success and the conversion-failure paths. The early failure
            // paths above call it themselves before returning.
            SetToComplete();
        }

        /// <summary>
        /// Recovers the conversion tools after a failed conversion. It kills Office processes,
        /// restarts the Neevia service and empties the conversion folder. Each step is attempted
        /// even if an earlier one fails.
        /// </summary>
        private void ResetConverter()
        {
            DebugLog("ResetConverter - Killing Office instances");
            string sErr;
            if (!KillOfficeProgramsNow(out sErr))
            {
                ErrorLog("!!! Error trying to shut down Office program in function ResetConverter: " + sErr, "ResetConverter");
            }
            DebugLog("ResetConverter - Stopping service DCStart, clearing the Neevia folders and restarting DCStart");
            string sRestartError = string.Empty;
            if (!RestartNeeviaService("HandleConversion", out sRestartError))
            {
                ErrorLog("!!! Error resetting the Neevia Service: " + sRestartError, "ResetConverter");
            }

            DebugLog("ResetConverter - Clearing Convertsion folder");
            ClearConversionFolder();
        }

        /// <summary>
        /// Same recovery steps as ResetConverter, but first deletes this job's database row so the
        /// job is not handed back to this converter. The log messages carry ResetConverter's names.
        /// </summary>
        private void DeleteJobAndResetConverter()
        {
            // The result of the delete is ignored. A failed delete does not stop the reset.
            DatabaseHelper.DeleteJob(dbContext, _job.JobId);
            DebugLog("ResetConverter - Killing Office instances");
            string sErr;
            if (!KillOfficeProgramsNow(out sErr))
            {
                ErrorLog("!!! Error trying to shut down Office program in function ResetConverter: " + sErr, "ResetConverter");
            }
            DebugLog("ResetConverter - Stopping service DCStart, clearing the Neevia folders and restarting DCStart");
            string sRestartError = string.Empty;
            if (!RestartNeeviaService("HandleConversion", out sRestartError))
            {
                ErrorLog("!!! Error resetting the Neevia Service: " + sRestartError, "ResetConverter");
            }

            DebugLog("ResetConverter - Clearing Convertsion folder");
            ClearConversionFolder();
        }

        /// <summary>
        /// Returns the size in bytes of the GUID-named .pdf or .zip output in the conversion
        /// folder, or 0 if neither exists or an error occurs.
        /// </summary>
        public int GetFileSize()
        {
            try
            {
                FileInfo fi = null;
                // The name is built from the job GUID, not from `_job.Filename`, so only output
                // named after the GUID is measured.
                if (File.Exists(Path.Combine(_node.Path, _job.Guid + ".pdf")))
                {
                    fi = new FileInfo(Path.Combine(_node.Path, _job.Guid + ".pdf"));
                }
                // Checked after the .pdf, so when both exist the .zip size is the one returned.
                if (File.Exists(Path.Combine(_node.Path, _job.Guid + ".zip")))
                {
                    fi = new FileInfo(Path.Combine(_node.Path, _job.Guid + ".zip"));
                }

                if (fi != null)
                {
                    // Convert.ToInt32 throws OverflowException for files larger than int.MaxValue
                    // bytes (about 2 GB). That lands in the catch, which returns 0.
                    return Convert.ToInt32(fi.Length);
                }

                DebugLog("! GetFileSize: Unable to get the file size of " + _node.Path + "\\" + _job.Guid);
                return 0;
            }
            catch (Exception errmsg)
            {
                int intFirstFileLine = new StackTrace(errmsg, true).GetFrame(0).GetFileLineNumber();
                ErrorLog("Unexpected Error at line " + intFirstFileLine + ": " + errmsg.Message, "GetFileSize");
                return 0;
            }
        }

        /// <summary>
        /// Polling helper for HandleConversion. count is used only in the log lines so the waits
        /// can be followed. It returns false for a missing file, a locked file or an empty file.
        /// </summary>
        public bool IsFileReady(String sFilename, int count)
        {
            // If the file can be opened for exclusive access it means that the file
            // is no longer locked by another process.

            String strFile = sFilename.Trim();
            if (!File.Exists(strFile))
            {
                DebugLog(count + " Waiting for file: " + strFile);
                return false;
            }

            DebugLog(count + " Checking if the file is locked: " + strFile);
            try
            {
                // FileShare.None fails while any other process still has the file open. The
                // exception is caught below and the file is reported as not ready.
                using (FileStream inputStream = File.Open(strFile, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    // A zero-length file counts as not ready, so a file that has been created but
                    // not yet written keeps the caller waiting.
                    if (inputStream.Length > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                DebugLog(count + " Error checking file: " + strFile);
                return false;
            }
        }

        /// <summary>
        /// For an uploaded PDF no conversion is done. It reports size and page count with the
        /// "thumbnails" status, marks the node as creating thumbnails, renders a first-page preview
        /// and copies the results to the server.
        /// </summary>
        private bool HandlePdf()
        {
            int intCounter = 0;

            // The user has uploaded a PDF file. All we want to do is to create a thumbnail of the first page
            int intFileSize = GetFileSize();
            // GetPageCount can return 0 when the GUID-named PDF is missing or -1 when reading it
            // throws. That value is sent to the site unchanged.
            int intPageCount = GetPageCount();
            intCounter = 1;
            try
            {
                // intCounter names the section that failed in the logs. Each section has its own
                // try so a failure returns false straight away.
                _proxy.DocumentStatusChange(_job.Guid,
                    intFileSize,
                    intPageCount,
                    _job.FileExtn,
                    "thumbnails");
            }
            catch (Exception errmsg)
            {
                ErrorLog("Unexpected Error in section " + intCounter + ": " + errmsg.Message, "HandlePdf");
                return false;
            }
            intCounter = 2;
            try
            {
                // The status is looked up by name on every call and written onto `_node` before
                // the node row is updated.
                Guid statusId = DatabaseHelper.GetStatusId("Creating Thumbnails", dbContext);
                _node.StatusId = statusId;
                DatabaseHelper.UpdatePdfConverterStatus(dbContext, _node);
            }
            catch (Exception errmsg)
            {
                ErrorLog("Unexpected Error in section " + intCounter + ": " + errmsg.Message, "HandlePdf");
                return false;
            }
            intCounter = 3;
            try
            {
                // CreateSinglePagePreview also sends a "thumbnails" change, with zero size and
                // page count, and sets the same node status.
                if (!CreateSinglePagePreview())
                {
                    return false;
                }
                intCounter = 4;
                // The result of the server copy becomes the result for the whole PDF job.
                return CopyFilesToServer();
            }
            catch (Exception errmsg)
            {
                ErrorLog("Unexpected Error in section " + intCounter + ": " + errmsg.Message, "HandlePdf");
            }
            return false;
        }

        /// <summary>
        /// Ensures the GUID-named folder exists under the instance's documents folder. It returns
        /// false only when creating it throws.
        /// </summary>
        private bool CreateDocumentFolder()
        {
            if (!Directory.Exists(Path.Combine(_skylineInstance.DocumentsFolder, _job.Guid.ToString())))
            {
                try
                {
                    Directory.CreateDirectory(Path.Combine(_skylineInstance.DocumentsFolder, _job.Guid.ToString()));
                }
                catch (Exception errmsg)
                {
                    int intFirstFileLine = new StackTrace(errmsg, true).GetFrame(0).GetFileLineNumber();
                    ErrorLog("Unexpected Error at line " + intFirstFileLine + ": " + errmsg.Message, "CreateDocumentFolder");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A ZIP is passed through unconverted. It only needs the document folder and the copy to
        /// the server.
        /// </summary>
        private bool HandleZip()
        {
            try
            {
                // Don't copy the file to the PDF temp folder here, it's already in there
                if (!CreateDocumentFolder())
                {
                    DebugLog("!! Error in HandleZip. Unable to create document folder");
                    return false;
                }
                // HandleConversion has already created this folder, so the check above normally
                // finds it and returns at once.
                return CopyFilesToServer();
            }
            catch (Exception errmsg)
            {
                int intFirstFileLine = new StackTrace(errmsg, true).GetFrame(0).GetFileLineNumber();
                ErrorLog("Unexpected Error at line " + intFirstFileLine + ": " + errmsg.Message, "HandleZip");
                return false;
            }
        }

        /// <summary>
        /// Pass-through to CreateSinglePagePreview with the same result.
        /// </summary>
        private bool CreateSinglePagePdf()
        {
            return CreateSinglePagePreview();
        }

        /// <summary>
        /// Converts the job's file in the conversion folder to PDF with the Neevia docConverter. It
        /// polls until the conversion finishes or `_neeviaTimeout` minutes pass, and on success
        /// deletes the source file so only output remains.
        /// </summary>
        public bool CreatePdf()
        {
            int intCounter = 0;

            try
            {
                // Sets up the Neevia Converter
                intCounter = 1;
                DebugLog("Setting up Neevia Converter");
                var converter = new docConverter();
                // `_neeviaTimeout` is in minutes. For example, 5 gives 300 seconds, which is used
                // both for the parser timeout and for the polling limit below.
                int i_NeeviaTimeout = _neeviaTimeout * 60;  // full timeout in seconds
                DebugLog("Neevia Timeout in seconds: " + i_NeeviaTimeout);
                // Sets the parser's own timeout to the same number of seconds as the polling loop
                // below.
                converter.setParserParameter("PSPDF", "ParserTimeout", i_NeeviaTimeout.ToString());
                intCounter = 2;
                // create a documents folder
                if (!Directory.Exists(Path.Combine(_skylineInstance.DocumentsFolder, _job.Guid.ToString())))
                {
                    var conDocumentFolder = Path.Combine(_skylineInstance.DocumentsFolder, _job.Guid.ToString());
                    DebugLog("! Creating document folder: " + conDocumentFolder);
                    Directory.CreateDirectory(conDocumentFolder);
                }
                intCounter = 3;
                // Set the output type to PDF
                converter.setParameter("DocumentOutputFormat", "PDF");
                intCounter = 4;
                var strSourceFilePath = Path.Combine(_node.Path, _job.Filename);

                DebugLog("Submitting document to Neevia PDF Converter: " + strSourceFilePath);

                // Set up the stopwatch
                Stopwatch sw = new Stopwatch();
                // Start the stopwatch
                sw.Start();
                // Submit the job to the DocConvert pipeline
				intCounter = 5;
                // The conversion folder is passed as both the thumbnail and output path, so the
                // output lands beside the source. A non-zero return means the job was not
                // accepted.
                var intRet = converter.submitFileEx(
                    strSourceFilePath,          // path to the source file
					_node.Path,					// path to thumbnail images
                    _skylineInstance.ErrorsFolder,      // path to errors folder
                    _node.Path);               // path to output folder
                intCounter = 6;
                // A rejected submission fails at once, without polling or any cleanup of the
                // source file.
                if (intRet != 0)
                {
                    ErrorLog("PDF Converter could not be initialised", "CreatePdf");
                    converter = null;
                    return false;
                }
                intCounter = 7;
                // Starting at 2 makes the loop run at least once. Within this method, 2 means
                // still running, 0 success and anything else failure.
                int i_Status = 2;
                int i_SleepCount = 0;
                // Pause until the conversion finishes, and give up after i_NeeviaTimeout seconds
                // The converter automatically defaults to 0 (retry forever), so we need to control the 
                // routine from here.

                DebugLog("Waiting for the PDF Conversion to complete: " + strSourceFilePath);
                // Each pass checks the status and sleeps about one second while it is still 2, so
                // i_SleepCount is roughly the elapsed seconds.
                while (i_Status == 2)
                {
                    i_Status = converter.checkStatusEx(
                        strSourceFilePath,          // path to the source file
						_node.Path,					// path to thumbnail images
                        _skylineInstance.ErrorsFolder);     // path to errors folder
                    // DoEvents keeps the form responsive during a long conversion. The timer was
                    // stopped in TimerTick, so no new tick can start a job here.
                    System.Windows.Forms.Application.DoEvents();
                    if (i_Status == 2)
                    {
                        converter.doSleep(1000);
                        i_SleepCount++;
                        // Every 60 sleeps the site gets a "waiting:N" status, e.g. "waiting:120"
                        // after two minutes, so it can tell the job is still alive.
                        if (i_SleepCount % 60 == 0)
                        {
                            DebugLog("Still waiting after " + i_SleepCount + " seconds");
                            _proxy.DocumentStatusChange(_job.Guid, 0, 0, _job.FileExtn, "waiting:" + i_SleepCount);
                        }
                    }
                    // With a 300-second limit the loop gives up on the 301st sleep. Forcing the
                    // status to 1 ends the loop and sends it down the failure branch.
                    if (i_SleepCount > i_NeeviaTimeout)
                    {
                        ErrorLog("PDF Conversion timed out", "CreatePdf");
                        i_Status = 1;
                        converter = null;

                    }
                }
                intCounter = 8;
                // Covers both a timeout and a failure the converter reported itself.
                if (i_Status == 1)
                {
                    converter = null;
                    return false;
                }
                intCounter = 9;
                // Any status other than 0 or 1 also ends in the else branch below and returns
                // false.
                if (i_Status == 0)
                {
                    // Stop the stopwatch
                    sw.Stop();
                    // Log the time taken to convert this document
                    TimeSpan convertTime = TimeSpan.FromMilliseconds(sw.ElapsedMilliseconds);
                    DebugLog("Time taken for PDF conversion: " + convertTime.ToString(@"hh\:mm\:ss\:fff"));
                    try
                    {
                        // The source is removed after success, so the conversion folder holds only
                        // output. A failed delete is logged but the conversion still counts as
                        // successful.
                        File.Delete(Path.Combine(_node.Path, _job.Filename));

                    }
                    catch (Exception errmsg)
                    {
                        int intFirstFileLine = new StackTrace(errmsg, true).GetFrame(0).GetFileLineNumber();
                        ErrorLog("Unexpected error at line " + intFirstFileLine + ": " + errmsg.Message, "CreatePdf");
                    }
                }
                else
                {
                    converter = null;
                    return false;
                }
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected Error in section " + intCounter + ": " + e.Message, "CreatePdf");
                return false;
            }
            return true;
        }


        /// <summary>
        /// Reads the page count of the GUID-named PDF in the conversion folder. It returns 0 when
        /// the file is missing and -1 when reading it throws.
        /// </summary>
        public int GetPageCount()
        {
            // Get the page count of the PDF file
            var file =  Path.Combine(_node.Path, _job.Guid + ".pdf"); // * Get the page count of the GUID, not the original file!
            // The 0 result for a missing file is used for ZIP jobs, which have no GUID-named PDF.
            if (!File.Exists(file))
                return 0;
            // -1 is left in place only when GetPdfPageCount throws, which tells a read failure
            // apart from a missing file.
            int iPageCount=-1;
            try
            {
                iPageCount = Common.Common.GetPdfPageCount(file);
            }
            catch (Exception errmsg)
            {
                int intFirstFileLine = new StackTrace(errmsg, true).GetFrame(0).GetFileLineNumber();
                ErrorLog("Unexpected Error at line " + intFirstFileLine + ": " + errmsg.Message, "GetPageCount");
            }
            return iPageCount;
        }


        /// <summary>
        /// Builds the first-page JPG preview of the GUID-named PDF. It validates the job, reports
        /// thumbnail status, waits for the PDF, renders page 1 at 72 dpi, resizes it, and confirms
        /// "00001.jpg" exists in the conversion folder.
        /// </summary>
        public bool CreateSinglePagePreview()
        {
            // Render the first page of the PDF named by the job GUID to a JPG preview image

            int intCounter = 0;

            string outPath;

            try
            {
                intCounter = 1;

                // All three guards run before any status is sent, so an incomplete job never
                // reaches the site as "thumbnails".
                if (_job == null)
                {
                    ErrorLog("Unable to extract the first page from the PDF: _job == null", "CreateSinglePagePreview");
                    return false;

                }
                if (_job.Guid == Guid.Empty)
                {
                    ErrorLog("Unable to extract the first page from the PDF: the job GUID is empty", "_job.FileExtn");
                    return false;

                }
                if (string.IsNullOrWhiteSpace(_job.FileExtn))
                {
                    ErrorLog("Unable to extract the first page from the PDF: the job filename is empty", "_job.FileExtn");
                    return false;

                }

                intCounter = 2;
                // Sent with zero size and page count, because the preview step does not measure
                // the file.
                _proxy.DocumentStatusChange(_job.Guid, 0, 0, _job.FileExtn, "thumbnails");

                intCounter = 3;
                // Sets the same node status HandlePdf sets, so this step works the same when
                // called without HandlePdf.
                Guid statusId = DatabaseHelper.GetStatusId("Creating Thumbnails", dbContext);
                _node.StatusId = statusId;
                DatabaseHelper.UpdatePdfConverterStatus(dbContext, _node);

                intCounter = 4;
                string fileName = _job.Guid + ".pdf";
                string sPdfFilePath = Path.Combine(_node.Path, fileName);

                var sc = 0;
                // Polls every 500 ms. sc passes 100 on the 101st failed check, so the PDF gets
                // about 50 seconds to appear.
                while (!File.Exists(sPdfFilePath))
                {
                    // Wait for up to 50 seconds before erroring
                    System.Threading.Thread.Sleep(500);
                    sc++;
                    if (sc > 100)
                    {
                        ErrorLog("Unable to find file " + sPdfFilePath + " in section " + intCounter, "CreateSinglePagePreview");
                        return false;
                    }
                }
                intCounter = 5;
                // change file and folder permissions
                try
                {
                    // Clearing attributes such as read-only before rendering. A failure here ends
                    // the preview with false.
                    File.SetAttributes(sPdfFilePath, FileAttributes.Normal);
                }
                catch(Exception ex)
                {
                    ErrorLog("Unexpected Error setting file attributes in section " + intCounter + ": " + ex.Message, "CreateSinglePagePreview");
                    return false;
                }
                intCounter = 6;
                try
                {
                    // Renders only page 1, at 72 dpi, into the conversion folder. A false return
                    // fails the preview.
                    if (!new Render().RenderPdfToImages(sPdfFilePath, _node.Path, 1, 72))
                    {
                        ErrorLog("Error creating preview image for file " + sPdfFilePath, "CreateSinglePagePreview");
                        return false;
                    }
                }
                catch (Exception errmsg)
                {
                    ErrorLog("Unexpected Error setting file attributes in section " + intCounter + ": " + errmsg.Message, "CreateSinglePagePreview");

                }

                intCounter = 8;

                try
                {
                    // Reworks the rendered images in `_node` as JPEG with the value 80 and the
                    // "jpg" extension. A false return or an exception fails the preview.
                    if (!ImageHelper.ResizeImages(ImageFormat.Jpeg, null, _node, 80, "jpg"))
                    {
                        ErrorLog("Error resizing preview image for file " + sPdfFilePath + " in section " + intCounter, "CreateSinglePagePreview");
                        return false;
                    }
                }
                catch(Exception ex)
                {
                    ErrorLog("Unexpected Error setting file attributes in section " + intCounter + ": " + ex.Message, "CreateSinglePagePreview");
                    return false;
                }

                intCounter = 9;
                // Check that the file has been saved
                sc = 0;
                // The preview is expected under this fixed name, so only a first page written as
                // "00001.jpg" satisfies the check.
                outPath = Path.Combine(_node.Path, "00001.jpg");
                while (!File.Exists(outPath))
                {
                    // Wait for up to 5 seconds before erroring
                    System.Threading.Thread.Sleep(500);
                    sc++;
                    // About 5.5 seconds of 500 ms polls. The method returns true only once the
                    // preview file is seen.
                    if (sc > 10)
                    {
                        ErrorLog("Unable to find preview file " + outPath + " in section " + intCounter, "CreateSinglePagePreview");
                        return false;
                    }
                }
                return true;
            }
            catch (Exception errmsg)
            {
                ErrorLog("Unexpected Error in section " + intCounter + ": " + errmsg.Message, "CreateSinglePagePreview");
                return false;
            }
        }
    }
}
