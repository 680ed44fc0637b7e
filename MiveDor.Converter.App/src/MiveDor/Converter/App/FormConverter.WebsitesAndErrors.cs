/*
 * Handles user actions for the PDF converter maintenance form: deleting converters, editing
 * website records, opening configured folders, loading, exporting and clearing error rows, saving
 * timeouts, and closing or stopping the service. Website edits follow one pattern: selecting a
 * list entry copies the stored record into the text boxes and disables Add/Update; any key or
 * checkbox change re-enables them; Add or Update then checks every folder through TestDir before
 * writing through dbContext. Deletions queue dependent rows first and commit them with a single
 * SaveChanges call. The refresh timer, the _shutdown flag and the debug flag are shared with code
 * outside these handlers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography;
using MiveDor.Converter.Common;
using Microsoft.Win32;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Export;
using Label = Telerik.WinControls.UI.RadLabel;




namespace MiveDor.Converter.App {
    public partial class FormConverter : Form {

        /// <summary>
        /// Looks up the converter by the exact name in the text box. If it is found and the user
        /// confirms, its error rows, its conversion history rows and the converter itself are
        /// queued for deletion and committed by one SaveChanges call. Answering No returns before
        /// the refresh timer is touched. When no converter matches, only the table reload and
        /// control reset below run.
        /// </summary>
        void UxButtonDeleteConverter_Click(object sender, EventArgs e) {
            var converter = dbContext.PdfConverters.Where(c => c.Name == UxTextBoxPdfConverter.Text).FirstOrDefault();
            if (converter != null) {
                 
               if ( MessageBox.Show("Are you sure that you want to remove this PDF converter " +  UxTextBoxPdfConverter.Text + "?", "Delete PDF Converter", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                   return;
                }
                // The refresh timer stays stopped from here until the end of the method. It is
                // restarted there even when the commit fails.
                _timerRefresh.Stop();
               // Dependent error and history rows are queued before the converter row they
               // reference. All of these deletions stay pending until SaveChanges.
               var errors = dbContext.Errors.Where(err => err.PdfConverterId == converter.PdfConverterId);
               dbContext.Delete(errors);

               var conversions = dbContext.ConversionHistories.Where(h => h.PdfConverterId == converter.PdfConverterId);
               dbContext.Delete(conversions);

               dbContext.Delete(converter);
               try {
                   dbContext.SaveChanges();
               }
               catch (Exception ex) {
                   DebugLog("!! Unexpected error in Delete PDF Converter: " + ex.Message);
                   // A failed commit discards every pending deletion, so the converter and its
                   // related rows are kept together.
                   dbContext.ClearChanges();
                   MessageBox.Show(ex.GetBaseException().Message);
               }
               
            }
            
            // Reloads the converter table and resets the add controls. The add button and priority
            // spinner are shown again and the already-added label is hidden, whatever the outcome
            // above.
            LoadConverterTable();
            UxButtonAddConverter.Visible = true;
            UxLabelPriority.Visible = true;
            UxSpinPriority.Visible = true;
            UxLabelAlreadyAdded.Visible = false;
            
            _timerRefresh.Start();
		}

        void UxButtonConverterIn_Click_1(object sender, EventArgs e) {
            string tempStr = UxTextBoxConverterInDir.Text.Trim();
            // "Not Configured" is placeholder text, not a path, so clicking does nothing in that
            // case.
            if (tempStr == "Not Configured") return;
            // The folder is opened in the shell only when TestDir returns true and the directory
            // exists afterwards.
            if (!TestDir(tempStr, true)) {
                return;
            }
            if (Directory.Exists(tempStr)) {
                Process.Start(tempStr);
            }
        }
        void UxButtonNeeviaIn_Click_1(object sender, EventArgs e) {
            string tempStr = UxTextBoxNeeviaInDir.Text.Trim();
            if (!TestDir(tempStr, true)) {
                return;
            }
            if (Directory.Exists(tempStr)) {
                Process.Start(tempStr);
            }
        }
        void UxButtonNeeviaErr_Click_1(object sender, EventArgs e) {
            string tempStr = UxTextBoxNeeviaErrorDir.Text.Trim();
            if (!TestDir(tempStr, true)) {
                return;
            }
            if (Directory.Exists(tempStr)) {
                Process.Start(tempStr);
            }
        }
        /// <summary>
        /// Copies the selected website's stored record into the edit boxes and enables Delete. A
        /// null selection, or a name with no matching record, leaves the boxes as they are. Add and
        /// Update are disabled in every case, because the boxes now match the database until the
        /// user edits them again.
        /// </summary>
        void UxListInstances_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e) {
            RadListDataItem item = UxListInstances.SelectedItem;
            if (item == null) {
                WebsiteButtonsEnabled(false);
                return;
            };
            string selectedName = item.Text;
            var webRec = dbContext.SkylineInstances.Where(w => w.SkylineName == selectedName).FirstOrDefault();
            if (webRec != null) {
                UxTextBoxInstanceName.Text = selectedName;
                UxTextBoxInstanceUrl.Text = webRec.SkylineUrl;
                UxTextBoxInstanceUpload.Text = webRec.UploadFolder;
                UxTextBoxInstanceDocuments.Text = webRec.DocumentsFolder;
                UxTextBoxInstanceErrors.Text = webRec.ErrorsFolder;
                UxTextBoxInstanceDriver.Text = webRec.UploadedDriverFolder;
                UxCheckBoxWebsiteOnline.Checked = webRec.Online;
                UxButtonDeleteWebsite.Enabled = true;
            };
            WebsiteButtonsEnabled(false);
        }


        /// <summary>
        /// Each key press or checkbox change in the website fields re-enables Add and Update. This
        /// pairs with the disabling done after a selection, an add or an update.
        /// </summary>
        void UxTextBoxInstanceName_KeyUp(object sender, KeyEventArgs e) {
            WebsiteButtonsEnabled(true);
        }

        void WebsiteButtonsEnabled(bool state) {
            UxButtonAddWebsite.Enabled = state;
            UxButtonUpdateWebsite.Enabled = state;

        }
        /// <summary>
        /// Refuses to add when the trimmed name is already used by a website in the freshly
        /// reloaded _skylineWebsites list. Otherwise it checks the documents, upload, driver and
        /// errors folders and then the fixed ConverterIN folder, in that order. The first folder
        /// for which TestDir returns false stops the add with nothing written.
        /// </summary>
        void UxButtonAddWebsite_Click(object sender, EventArgs e) {
           

            //Make sure that the Skyline website name does not already exist
            string currentWebsite = UxTextBoxInstanceName.Text.Trim();
            _skylineWebsites = DatabaseHelper.GetSkylineInstances(dbContext);
            var webSites = from s in _skylineWebsites
                           where s.Name == currentWebsite
                           select s.Name;
            // The query yields matching names, so any non-empty first result means a duplicate. An
            // empty name never counts as a duplicate here, because IsNullOrEmpty treats it as no
            // match.
            if (!string.IsNullOrEmpty(webSites.FirstOrDefault())) {
                MessageBox.Show("The website name already exists");
                return;

            }

            
            string x = UxTextBoxInstanceDocuments.Text.Trim();
            if (!TestDir(x, true)) return;

            x = UxTextBoxInstanceUpload.Text.Trim();
            if (!TestDir(x, true)) return;

            x = UxTextBoxInstanceDriver.Text.Trim();
            if (!TestDir(x, true)) return;

            x = UxTextBoxInstanceErrors.Text.Trim();
            if (!TestDir(x, true)) return;

            x = @"C:\Skyline\ConverterIN";
            if (!TestDir(x, true)) return;

            // Every field is trimmed before storing, so the record matches what the Leave handlers
            // leave in the boxes.
            SkylineInstance newSkylineWebsite = new SkylineInstance();

            newSkylineWebsite.SkylineName = UxTextBoxInstanceName.Text.Trim();
            newSkylineWebsite.SkylineUrl = UxTextBoxInstanceUrl.Text.Trim();
            newSkylineWebsite.DocumentsFolder =UxTextBoxInstanceDocuments.Text.Trim();
            newSkylineWebsite.UploadFolder = UxTextBoxInstanceUpload.Text.Trim();
            newSkylineWebsite.UploadedDriverFolder = UxTextBoxInstanceDriver.Text.Trim();
            newSkylineWebsite.ErrorsFolder = UxTextBoxInstanceErrors.Text.Trim();
            newSkylineWebsite.Online = UxCheckBoxWebsiteOnline.Checked;
            
            dbContext.Add(newSkylineWebsite);
            dbContext.SaveChanges();

            // Add and Update are disabled again because the boxes now match the saved record. The
            // list is reloaded so the new entry appears.
            WebsiteButtonsEnabled(false);
            LoadWebsiteTable();

        }



        void UxButtonTestURL_Click(object sender, EventArgs e) {
            string siteURL = "";
            try {

                siteURL = UxTextBoxInstanceUrl.Text;
                if (siteURL.StartsWith("http://")) {
                    siteURL = siteURL.Substring(7);
                }
                if (siteURL.StartsWith("https://")) {
                    siteURL = siteURL.Substring(8);
                }

               
                // Each pass removes everything from the last slash onward, so the loop ends once
                // no slash remains.
                while (siteURL.Contains("/")) {

                    siteURL = siteURL.Remove(siteURL.LastIndexOf("/"));

                };
                // The Uri constructor throws on a malformed host, which sends control to the catch
                // before the browser is started.
                Uri target = new Uri("http://" + siteURL);
                Process.Start("http://" + siteURL);
                // The box is rewritten with the stripped host only after the browser launch
                // succeeds. Any exception leaves the original text in place.
                UxTextBoxInstanceUrl.Text = siteURL;
            }
            catch (Exception) {
                MessageBox.Show("Incorrectly formatted URL");
                
            };
        }

        void UxTextBoxInstanceUrl_KeyUp(object sender, KeyEventArgs e) {
            WebsiteButtonsEnabled(true);
        }

        void UxTextBoxInstanceUpload_KeyUp(object sender, KeyEventArgs e) {
            WebsiteButtonsEnabled(true);
        }

        void UxTextBoxInstanceDocuments_KeyUp(object sender, KeyEventArgs e) {
            WebsiteButtonsEnabled(true);
        }

        void UxTextBoxInstanceErrors_KeyUp(object sender, KeyEventArgs e) {
            WebsiteButtonsEnabled(true);
        }

        void UxTextBoxInstanceDriver_KeyUp(object sender, KeyEventArgs e) {
            WebsiteButtonsEnabled(true);
        }
        /// <summary>
        /// Runs the same five folder checks as Add before changing anything. The record is located
        /// by the name currently in the name box, so the name assignment below writes back the
        /// value that was used to find it. When no record matches, the user is told and nothing is
        /// saved.
        /// </summary>
        void UxButtonUpdateWebsite_Click(object sender, EventArgs e) {


            //Test all folders
            string x = UxTextBoxInstanceDocuments.Text.Trim();
            if (!TestDir(x, true)) return;

            x = UxTextBoxInstanceUpload.Text.Trim();
            if (!TestDir(x, true)) return;

            x = UxTextBoxInstanceDriver.Text.Trim();
            if (!TestDir(x, true)) return;

            x = UxTextBoxInstanceErrors.Text.Trim();
            if (!TestDir(x, true)) return;

            x = @"C:\Skyline\ConverterIN";
            if (!TestDir(x, true)) return;

            // Add and Update are disabled as soon as the folder checks pass, even if the record
            // lookup then fails.
            WebsiteButtonsEnabled(false);
            SkylineInstance website = dbContext.SkylineInstances.Where(
                s => s.SkylineName == UxTextBoxInstanceName.Text.Trim())
                .FirstOrDefault();
            
            
            if (website != null) {
                website.SkylineName = UxTextBoxInstanceName.Text.Trim();
                website.SkylineUrl = UxTextBoxInstanceUrl.Text.Trim();
                website.UploadFolder = UxTextBoxInstanceUpload.Text.Trim();
                website.DocumentsFolder = UxTextBoxInstanceDocuments.Text.Trim();
                website.ErrorsFolder = UxTextBoxInstanceErrors.Text.Trim();
                website.UploadedDriverFolder = UxTextBoxInstanceDriver.Text.Trim();
                website.Online = UxCheckBoxWebsiteOnline.Checked;
                
                dbContext.SaveChanges();
            }
            else {
                MessageBox.Show("Unable to find a database entry for the website " + UxTextBoxInstanceName.Text);
            }
         
        }

        /// <summary>
        /// Loads error rows from midnight of the picked date. "All Converters" queries every
        /// converter, and any other dropdown text is passed as a converter name filter.
        /// </summary>
        void UxButtonLoadErrors_Click(object sender, EventArgs e) {


            // Rebuilds the picked date as "<short date> 00:00:00" so the time-of-day part of the
            // picker is dropped before querying.
            DateTime date = Convert.ToDateTime(UxDateTimePicker.Value.ToShortDateString() + " 00:00:00");
            IQueryable<object> errorsFound = null;

            if (UxDropDownListConverters.Text == "All Converters") {
                errorsFound = DatabaseHelper.GetErrors(dbContext, date);
            }
            else {
                string pdfConverter = UxDropDownListConverters.Text; 
                errorsFound = DatabaseHelper.GetErrors(dbContext, date, pdfConverter);
            }
            
            
            // The query is bound directly as the grid's data source.
            radGridErrors.DataSource = errorsFound;

            // Column widths are set only when at least one row came back. The named columns are
            // those the query projects.
            if ((errorsFound != null) && (errorsFound.Any())) {
                radGridErrors.Columns["Error_Date"].Width = 120;
                radGridErrors.Columns["Error_Detail"].Width = 300;
                radGridErrors.Columns["PDF_Converter"].Width = 100;
                radGridErrors.Columns["URL"].Width = 100;
                radGridErrors.Columns["Error_Function"].Width = 100;
            }


        }

        /// <summary>
        /// After the user confirms with OK, asks DatabaseHelper to delete error rows before the
        /// picked date and its time. It reports the boolean result in a message box.
        /// </summary>
        void UxButtonClearErrors_Click(object sender, EventArgs e) {
            DateTime date = UxDateTimePicker.Value;

            DialogResult ans = MessageBox.Show("Delete all records from the Error table before " + date.ToLongDateString(),
                "Delete Records", MessageBoxButtons.OKCancel);
            if (ans != DialogResult.OK) return;

            MessageBox.Show(DatabaseHelper.ClearErrorTable(dbContext, date) ? "Error Table cleared" : "Unable to clear the Error Table");
         
        }

        /// <summary>
        /// Opens the upload folder; the three handlers below do the same for the documents, errors
        /// and driver folders. The directory must already exist, and TestDir must return true. A
        /// failing shell launch is reported instead of thrown. The box then receives the trimmed
        /// path.
        /// </summary>
        void radButton4_Click(object sender, EventArgs e) {
            var tempStr = UxTextBoxInstanceUpload.Text.Trim();
            if (!Directory.Exists(tempStr)) {
                MessageBox.Show("Unable to open this directory");
                return;
            };
            if (!TestDir(tempStr, true)) {
                return;
            }
            try {

                Process.Start(tempStr);
            }
            catch (Exception) {
                MessageBox.Show("Error trying to open this directory");
            }
            UxTextBoxInstanceUpload.Text = tempStr;

        }

        void radButton5_Click(object sender, EventArgs e) {
            var tempStr = UxTextBoxInstanceDocuments.Text.Trim();
            if (!Directory.Exists(tempStr)) {
                MessageBox.Show("Unable to open this directory");
                return;
            };
            if (!TestDir(tempStr, true)) {
                return;
            }
            try {

                Process.Start(tempStr);
            }
            catch (Exception) {
                MessageBox.Show("Error trying to open this directory");
            }
            UxTextBoxInstanceDocuments.Text = tempStr;

        }

        void radButton6_Click(object sender, EventArgs e) {
            var tempStr =UxTextBoxInstanceErrors.Text.Trim();
            if (!Directory.Exists(tempStr)) {
                MessageBox.Show("Unable to open this directory");
                return;
            };
            if (!TestDir(tempStr, true)) {
                return;
            }
            try {

                Process.Start(tempStr);
            }
            catch (Exception) {
                MessageBox.Show("Error trying to open this directory");
            }
            UxTextBoxInstanceErrors.Text = tempStr;

        }

        void radButton7_Click(object sender, EventArgs e) {
            var tempStr = UxTextBoxInstanceDriver.Text.Trim();
            if (!Directory.Exists(tempStr)) {
                MessageBox.Show("Unable to open this directory");
                return;
            };
            if (!TestDir(tempStr, true)) {
                return;
            }
            try {

                Process.Start(tempStr);
            }
            catch (Exception) {
                MessageBox.Show("Error trying to open this directory");
            }
            UxTextBoxInstanceDriver.Text = tempStr;

        }
        /// <summary>
        /// Reloads both tables and writes the same three ready lines to the debug log that a
        /// website deletion writes.
        /// </summary>
        void radButtonRefresh_Click(object sender, EventArgs e) {
            LoadConverterTable();
            LoadWebsiteTable();
            DebugLog("PDF Converter ready");
            DebugLog("*");
            DebugLog("");
        }
        /// <summary>
        /// Parses both timeout boxes as whole minutes. Text that is empty or not a number stops the
        /// save with a message. Values below the recommended minimum, 7 for the document converter
        /// and 15 for Office, need an explicit OK; Cancel is the default button. Example: "5"
        /// passes parsing, triggers the first warning, and Cancel returns with nothing stored.
        /// </summary>
        void UxButtonSaveTimeout_Click(object sender, EventArgs e) {
            int neeviaTimeout = 0;
            int officeTimeout = 0;

            //Check the Neevia timeoutvalue
            try {
                neeviaTimeout = Convert.ToInt32(UxTextBoxNeeviaTimeout.Text);
            }
            catch (Exception) {
                MessageBox.Show("The Document Converter Timeout has not been set");
                return;
            }
            if (neeviaTimeout < 7) {
                if (MessageBox.Show("The minimum recommended value for the Document Converter Timeout is 7 minutes. " + 
                    "Are you sure that you want to set a lower timeout?", "Setting value not recommended",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                {
                    return;
                }
            }

            //Check the office timeoutvalue
            try {
                officeTimeout = Convert.ToInt32(UxTextBoxOfficeTimeout.Text);
            }
            catch (Exception) {
                MessageBox.Show("The Office Applications Timeout has not been set");
                return;
            }
            if (officeTimeout < 15) {
                if (MessageBox.Show("The minimum recommended value for the Office Applications Timeout is 15 minutes. " +
                    "Are you sure that you want to set a lower timeout?", "Setting value not recommended",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Cancel) {
                    return;
                }
            }
            
            //Store the values
            _officeTimeout = officeTimeout;
            _neeviaTimeout = neeviaTimeout;
            ConfigHelper.Save("NeeviaTimeOut", neeviaTimeout.ToString());
            ConfigHelper.Save("OfficeTimeout", officeTimeout.ToString());  
         
         
        }
        /// <summary>
        /// Unchecked Wait ends the process immediately with exit code 0. Checked Wait only sets
        /// _shutdown and changes the checkbox caption, leaving the form running.
        /// </summary>
        void UxButtonClose_Click(object sender, EventArgs e) {

            if (UxCheckBoxWait.Checked == false) {
                Environment.Exit(0);
            }

            // This should wait for processing to complete before closing

            _shutdown = UxCheckBoxWait.Checked;
            UxCheckBoxWait.Text = "Waiting for the current PDF conversion to complete...";
      
            

        }
        /// <summary>
        /// Deletes the selected website after an OK confirmation. Its conversion history, errors
        /// and jobs are queued before the website row, and one SaveChanges commits them all. Any
        /// exception shows the innermost message. The website list is reloaded at the end in every
        /// case, including when the name has no record.
        /// </summary>
        void UxButtonDeleteWebsite_Click(object sender, EventArgs e) {
            var websiteName = UxListInstances.SelectedItem.Text;
            if (MessageBox.Show("Are you sure that you want to remove this website from the PDF Converter?",
                "Delete " + websiteName, MessageBoxButtons.OKCancel) == DialogResult.Cancel) {
                return;
            };
            var website = dbContext.SkylineInstances.Where(w => w.SkylineName == websiteName)
                .FirstOrDefault();

            if (website != null) {
                var conversions = dbContext.ConversionHistories.Where(h => h.SkylineInstanceId == website.SkylineInstanceId);
                var errors = dbContext.Errors.Where(err => err.SkylineInstanceId == website.SkylineInstanceId);
                var jobs = dbContext.Jobs.Where(j => j.SkylineInstanceId == website.SkylineInstanceId);

                try {
                    dbContext.Delete(conversions);
                    dbContext.Delete(errors);
                    dbContext.Delete(jobs);
                    dbContext.Delete(website);
                    dbContext.SaveChanges();
                    LoadWebsiteTable();
                    LoadConverterTable();
                    DebugLog("PDF Converter ready");
                    DebugLog("*");
                    DebugLog("");
                }
                catch (Exception ex) {
                    MessageBox.Show(ex.GetBaseException().Message);
                }

            }


            LoadWebsiteTable();
        }

        void UxCheckBoxWebsiteOnline_MouseUp(object sender, MouseEventArgs e) {
            WebsiteButtonsEnabled(true);
        }

        void radLabel31_Click(object sender, EventArgs e) {

        }

        /// <summary>
        /// Each Leave handler trims its box, so the stored values and the folder checks see the
        /// same text the user sees.
        /// </summary>
        void UxTextBoxInstanceUpload_Leave(object sender, EventArgs e) {
            UxTextBoxInstanceUpload.Text = UxTextBoxInstanceUpload.Text.Trim();
        }

        void UxTextBoxInstanceUrl_Leave(object sender, EventArgs e) {
            UxTextBoxInstanceUrl.Text = UxTextBoxInstanceUrl.Text.Trim();
        }

        void UxTextBoxInstanceDocuments_Leave(object sender, EventArgs e) {
            UxTextBoxInstanceDocuments.Text = UxTextBoxInstanceDocuments.Text.Trim();
        }

        void UxTextBoxInstanceErrors_Leave(object sender, EventArgs e) {
            UxTextBoxInstanceErrors.Text = UxTextBoxInstanceErrors.Text.Trim();
        }

        void UxTextBoxInstanceDriver_Leave(object sender, EventArgs e) {
            UxTextBoxInstanceDriver.Text = UxTextBoxInstanceDriver.Text.Trim();
        }

        void UxSMTPpassword_TextChanged(object sender, EventArgs e) {

        }
           

        void radGridErrors_Click(object sender, EventArgs e) {

        }

        /// <summary>
        /// Sets the status text to "..." and disables the Stop button before asking NeeviaHelper to
        /// stop the Windows service named "Skyline PDF Converter".
        /// </summary>
        void UxButtonStop_Click(object sender, EventArgs e) {
            UxTextBoxPdfConverterStatus.Text = "...";
            UxButtonStop.Enabled = false;
            NeeviaHelper.StopService("Skyline PDF Converter");

        }

        /// <summary>
        /// Exports every row of the error grid, including hidden rows, hidden columns and
        /// summaries, to CSV. The target is C:\Skyline\Logfiles joined with the base name
        /// ExportedError, with the export extension set to csv. The confirmation names the .csv
        /// path.
        /// </summary>
        void UxButtonExport_Click(object sender, EventArgs e) {

            ExportToCSV export= new ExportToCSV(radGridErrors);
            export.HiddenColumnOption = Telerik.WinControls.UI.Export.HiddenOption.ExportAlways;
            export.HiddenRowOption = Telerik.WinControls.UI.Export.HiddenOption.ExportAlways;
            export.SummariesExportOption = Telerik.WinControls.UI.Export.SummariesOption.ExportAll;
            SaveFileDialog desDiag = new SaveFileDialog();
            export.FileExtension = "csv";
            string path = "C:\\Skyline\\Logfiles";
            string fileName ="ExportedError";
            export.RunExport(Path.Combine(path, fileName));
            MessageBox.Show("Errors exported to C:\\Skyline\\Logfiles\\ExportedError.csv", "Export Complete", MessageBoxButtons.OK, MessageBoxIcon.Information); 
        }

        /// <summary>
        /// Each timer tick calls RefreshData. The converter delete handler stops and restarts this
        /// timer around its work.
        /// </summary>
        void _timerRefresh_Tick_1(object sender, EventArgs e) {
            RefreshData();
        }

        /// <summary>
        /// Header and group rows are skipped. For any other row, the details box shows the grid's
        /// current row rather than the clicked cell's row.
        /// </summary>
        void radGridErrors_CellClick(object sender, GridViewCellEventArgs e) {
            if (e.Row.GetType() == typeof(GridViewTableHeaderRowInfo) ||  e.Row.GetType() == typeof(GridViewGroupRowInfo) ) { return; };
            UpdateErrorDetail(radGridErrors.CurrentRow);
        }

        /// <summary>
        /// Fills the details box from the current row's Error_Detail cell through GetSafeString. A
        /// null row or the grid's new-row placeholder leaves the box unchanged.
        /// </summary>
        void UpdateErrorDetail(GridViewRowInfo currentRow) {
            if (currentRow != null && !(currentRow is GridViewNewRowInfo)) {
                UxTextBoxErrorDetails.Text = GetSafeString(currentRow.Cells["Error_Detail"].Value);
            }
        }

        /// <summary>
        /// Keeps _shutdown in step with the Wait checkbox, so unchecking it after Close clears the
        /// pending shutdown request.
        /// </summary>
        void UxCheckBoxWait_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            _shutdown = UxCheckBoxWait.Checked;
        }

 

        void UxTextBoxInstanceUrl_MouseUp(object sender, MouseEventArgs e) {

        }

        void UxTextBoxInstanceName_Enter(object sender, EventArgs e) {
            UxTextBoxInstanceName.SelectAll();
        }

        void groupBox2_Enter(object sender, EventArgs e) {

        }

        /// <summary>
        /// Zeroes both in-memory counters and their display boxes, then logs the reset.
        /// </summary>
        void UxButtonResetErrors_Click(object sender, EventArgs e)
        {
            _totalErrors = 0;
            _totalConversions = 0;
            UxTextBoxErrorCount.Text = "0";
            UxTextBoxConversions.Text = "0";
            DebugLog("Counters reset");
        }

        /// <summary>
        /// Saves the debug setting as the string "true" or "false" under the DebugMode key and
        /// updates the checkbox caption. When turning on, _debugMode is set before the log line is
        /// written. When turning off, the log line is written first and the flag is cleared last,
        /// so the flag is true while either message is logged.
        /// </summary>
        void UxCheckBoxDebug_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            if (UxCheckBoxDebug.CheckState == CheckState.Checked) {
                UxCheckBoxDebug.Text = "Debug Mode ON";
                _debugMode = true;
                ConfigHelper.Save("DebugMode", "true");
                DebugLog("Debug Mode turned on");
            }
            else {
                UxCheckBoxDebug.Text = "Debug Mode OFF";
                ConfigHelper.Save("DebugMode", "false");
                DebugLog("Debug Mode turned off");
                _debugMode = false;
            }
        }
    }
}
