/*
 * Checks that the process runs with administrator rights, loads the converter settings from
 * configuration into static fields and the matching controls, and wires a BackgroundWorker that
 * checks whether the SkylineConverter database exists on the configured SQL instance. Control runs
 * from the Load handler to Start, then from the worker's DoWork on a pool thread to its completion
 * handler on the UI thread. The completion handler creates the database when it is missing,
 * re-creates it when the Status table cannot be read, and applies a snapshot upgrade when one is
 * found. It then saves the SQL settings, builds the timers and calls Continue. Closing the form
 * always calls TakeOffline.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Microsoft.Win32;
using Telerik.WinControls.UI;
using MiveDor.Converter.Common;
using MiveDor.Converter.App.Classes;
using MiveDor.Converter.App.Ui;
using Skyline.Upgrade.Classes;

namespace MiveDor.Converter.App
{
	public partial class FormConverter : Form
	{
        /// <summary>
        /// SMTP and e-mail settings are read once in Start and also copied into the SMTP text
        /// boxes. They are static, so every instance of the form shares one copy for the life of
        /// the process.
        /// </summary>
        private static string _smtpAddress;
        private static string _smtpUsername;
        private static string _smtpPassword;
        private static string _emailFrom;
        private static string[] _emailTo;
        private static string _pcName;
        private static string _connectionString;
        private static string _companyName;
        private static int _officeTimeout;
        private static string _dcStartServiceStatus;
        private static bool _dcStartServiceRunning;
        private static string _pdfConverterServiceStatus;
        private static int _totalConversions;
        private static int _totalErrors;
        /// <summary>
        /// Filled from the "SQLinstance" setting in the Load handler. It is passed to FrmDbUpdate
        /// and to the snapshot upgrade, and it is written back to configuration only after the
        /// database checks succeed.
        /// </summary>
        public static string _instance;
        private static string _username;
        private static string _password;
        private static Guid _PdfConverterId;
        private static bool _StartTimeLogged;
        private MiveDor.Converter.App.WebService.External _proxy;
        /// <summary>
        /// Created in the connection completion handler with TimerTick as its Elapsed handler.
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, not on the UI thread.
        /// </summary>
        private System.Timers.Timer _timer;
        /// <summary>
        /// Uses a fixed 2000 ms interval set in the completion handler, and TimerWatchdog handles
        /// its Elapsed event.
        /// </summary>
        private System.Timers.Timer _timerWatchdog;
        private int _officeRestartCounter;
        private DateTime _startTime;
        private string _neeviaInFolder;
        private string _neeviaErrorFolder;
        private static int _neeviaTimeout;
        private static BackgroundWorker _bwKillOffice;
        private List<SkylineWebsite> _skylineWebsites;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private GroupBox groupBox2;
        private RadButton UxButtonSQLtest;
        private RadLabel radLabel16;
        private RadLabel radLabel15;
        private RadTextBox UxPassword;
        private RadTextBox UxUsername;
        private RadLabel radLabel11;
        private RadTextBoxControl UxDatabase;
        private TabPage tabPage2;
        private RadButton UxButtonNeeviaIn;
        private RadButton UxButtonConverterIn;
        private RadButton UxButtonDebugDir;
        private RadButton UxButtonNeeviaErr;
        private RadLabel radLabel10;
        private RadTextBox UxTextBoxNeeviaErrorDir;
        private RadLabel UxLabelNeeviaIn;
        private RadTextBox UxTextBoxNeeviaInDir;
        private RadLabel UxLabelConverterIn;
        private RadTextBox UxTextBoxConverterInDir;
        private RadLabel radLabel8;
        private RadTextBox UxTextBoxDebugDir;
        private ListBox UxListBoxLog;
        private RadLabel UxLabelConnected;
        private GroupBox groupBoxConverters;
        private RadGridView radGridPdfConverter;
        private RadButton UxButtonAddConverter;
        private RadLabel UxLabelPriority;
        private RadTextBox UxTextBoxPcName;
        private RadLabel UxLabelPcName;
        private RadSpinEditor UxSpinPriority;
        private GroupBox groupBox1;
        private RadButton UxButtonSave;
        private RadLabel radLabel12;
        private RadTextBox UxCompanyName;
        private RadLabel radLabel13;
        private RadTextBox radTextBox2;
        private RadButton UxButtonTest;
        private RadLabel radLabel6;
        private RadTextBox UxSMTPto;
        private RadLabel radLabel7;
        private RadTextBox radTextBox8;
        private RadLabel radLabel4;
        private RadLabel radLabel2;
        private RadTextBox UxSMTPfrom;
        private RadLabel radLabel5;
        private RadTextBox radTextBox6;
        private RadTextBox UxSMTPpassword;
        private RadLabel radLabel1;
        private RadTextBox UxSMTPusername;
        private RadLabel radLabel3;
        private RadLabel UxLabelSMTP;
        private RadTextBox UxSMTPserver;
        private RadLabel radLabel20;
        private RadLabel radLabel22;
        private RadLabel radLabel21;
        private RadLabel radLabel24;
        private RadCheckBox UxCheckBoxOnline;
        private RadSpinEditor UxSpinConverterPriority;
        private RadButton UxButtonUpdate;
        private RadTextBox UxTextBoxPdfConverter;
        private GroupBox groupBoxServices;
        private RadButton UxButtonSaveTimeout;
        private RadTextBox UxTextBoxNeeviaTimeout;
        private RadLabel radLabel9;
        private RadTextBox UxTextBoxDCStartStatus;
        private RadLabel radLabel23;
        private RadButton UxButtonRestart;
        private GroupBox groupBoxWebsites;
        private RadButton UxButtonAddWebsite;
        private RadButton UxButtonUpdateWebsite;
        private RadTextBox UxTextBoxInstanceErrors;
        private RadTextBox UxTextBoxInstanceDriver;
        private RadLabel radLabel30;
        private RadLabel radLabel29;
        private RadTextBox UxTextBoxInstanceDocuments;
        private RadLabel radLabel28;
        private RadTextBox UxTextBoxInstanceUpload;
        private RadTextBox UxTextBoxInstanceUrl;
        private RadLabel radLabel27;
        private RadLabel radLabel26;
        private RadTextBox UxTextBoxInstanceName;
        private RadLabel radLabel25;
        private RadButton UxButtonDeleteConverter;
        private RadLabel radLabel18;
        private RadGridView radGridViewJobs;
        private RadButton radButton7;
        private RadButton radButton6;
        private RadButton radButton5;
        private RadButton radButton4;
        private RadButton UxButtonTestURL;
        private RadListControl UxListInstances;
        private TabPage tabPage3;
        private RadButton UxButtonLoadErrors;
        private RadGridView radGridErrors;
        private RadButton UxButtonClose;
        private RadButton UxButtonClearErrors;
        private RadDateTimePicker UxDateTimePicker;
        private Label UxLabelFromDate;
        private RadButton radButtonRefresh;
        private RadLabel UxLabelOnline;
        private RadCheckBox UxCheckBoxWebsiteOnline;
        private RadButton UxButtonDeleteWebsite;
        private RadCheckBox UxCheckBoxEmailErrors;
        private RadTextBox UxTextBoxOfficeTimeout;
        private RadLabel radLabel31;
        private RadDropDownList UxDropDownListConverters;
        private Label UxLabelConverters;
        private RadTextBox UxTextBoxPdfConverterStatus;
        private RadLabel radLabel32;
        private RadLabel UxLabelAlreadyAdded;
        private RadButton UxButtonStop;
        private RadTextBox UxTextBoxErrorCount;
        private RadLabel radLabel33;
        private RadTextBox UxTextBoxConversions;
        private RadLabel radLabel34;
        private RadButton UxButtonExport;
        private System.Windows.Forms.Timer _timerRefresh;
        private Label UxLabelVersion;
        private RadCheckBox UxCheckBoxBusy;
        private RadLabel radLabel14;
        private RadTextBoxControl UxTextBoxErrorDetails;
        private RadCheckBox UxCheckBoxWait;
        private RadButton UxButtonResetErrors;
        private RadCheckBox UxCheckBoxDebug;
        /// <summary>
        /// Its handlers are attached in Start. DoWork runs on a pool thread, and RunWorkerCompleted
        /// is raised back on the UI thread when the worker is started from it, so the completion
        /// handler can update controls directly.
        /// </summary>
        private BackgroundWorker bw = new BackgroundWorker();

		public FormConverter()
		{
			InitializeComponent();
			// Hooking FormClosing here means TakeOffline runs however the form is closed.
			FormClosing += FormConverter_FormClosing;
		}

        private void FormConverter_FormClosing(object sender, FormClosingEventArgs e)
        {
            TakeOffline();
        }

        private void FormConverter_Load(object sender, EventArgs e)
        {

            #region Validate user elevated status
            // Validate the the user is local admin AND UAC is OFF 
            bool hasAdministrativeRight = false;
            // Stays empty if GetCurrent throws, so the error message would then show the user as
            // ''.
            string currentUserName = String.Empty;
            string extendedErrorMessage = string.Empty;
            try
            {
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                currentUserName = identity.Name;

                var principal = new WindowsPrincipal(identity);
                // The process token is checked for membership in the built-in Administrators role.
                // The message below blames UAC because a non-elevated token does not report that
                // membership.
                hasAdministrativeRight = principal.IsInRole(WindowsBuiltInRole.Administrator);

            }
            catch (UnauthorizedAccessException ex)
            {
                // Both catch blocks treat any failure of the identity check as "not an
                // administrator" and keep the exception text for the message.
                hasAdministrativeRight = false;
                extendedErrorMessage = ex.Message;
            }
            catch (Exception ex)
            {
                hasAdministrativeRight = false;
                extendedErrorMessage = ex.Message;
            }
            if (!hasAdministrativeRight)
            {
                // Showing the message is wrapped so that a failure to display it cannot stop the
                // process from exiting.
                try
                {
                    MessageBox.Show("Unable to start the PDF Converter Setup program. The user '" + currentUserName + "' is not a Local Administrator, or UAC is turned ON\n\n" + extendedErrorMessage);
                }
                catch (Exception) { }
                // Environment.Exit ends the process at once with code 0, so none of the remaining
                // Load code runs.
                Environment.Exit(0);
            }

            #endregion

            // The SQL credentials are loaded before anything else because the later database
            // checks and FrmDbUpdate depend on them.
            _instance = ConfigHelper.GetString("SQLinstance");
            _username = ConfigHelper.GetString("SQLusername");
            _password = ConfigHelper.GetString("SQLpassword");

            UxDatabase.Text = _instance;
            UxUsername.Text = _username;
            UxPassword.Text = _password;
            UxDateTimePicker.Value = DateTime.Now;
            // Capping MaxDate at the current time means the date picker cannot be moved into the
            // future.
            UxDateTimePicker.MaxDate = DateTime.Now;

            UxLabelVersion.Text = "Version " + Application.ProductVersion;

            // If the DebugMode key is missing, debugging defaults to on.
            _debugMode = ConfigHelper.GetBoolean("DebugMode") ?? true;
            if (!_debugMode)
            {
                UxListBoxLog.Items.Add("Debug Mode is OFF");
                UxCheckBoxDebug.CheckState = CheckState.Unchecked;
            }
            else
            {
                UxCheckBoxDebug.CheckState = CheckState.Checked;
            }
            // This is the same folder that the snapshot upgrade later uses for its log file.
            UxTextBoxDebugDir.Text = @"C:\Skyline\Logfiles";

            // If the log file cannot be created, the problem goes to the Windows event log and
            // debug mode is switched off before Start writes its banner.
            if (!DebugHelper.CreateLogFile("ConverterService.txt"))
            {
                EventLogHelper.WriteEventLog("Unable to create the Logfile directory. Debugging is turned off", "Skyline PDF Converter", ConverterEnums.ErrLogType.Error);
                _debugMode = false;
            }



            Start();
        }



        /// <summary>
        /// Writes a start banner, reads the remaining settings into statics and controls, and
        /// attaches the database-check handlers. Any exception in the block is logged with its line
        /// number, optionally e-mailed, and followed by TakeOffline.
        /// </summary>
        private void Start()
        {

            DebugLog("");
            DebugLog("");
            DebugLog("");
            DebugLog("=========================================================");
            DebugLog("Skyline PDF Converter started " + DateTime.Now.ToString());
            DebugLog("=========================================================");
            DebugLog("");

            try
            {
                _smtpAddress = ConfigHelper.GetString("SmtpAddress");
                UxSMTPserver.Text = _smtpAddress;

                _smtpUsername = ConfigHelper.GetString("StmpUsername");
                UxSMTPusername.Text = _smtpUsername;

                _smtpPassword = ConfigHelper.GetString("StmpPassword");
                UxSMTPpassword.Text = _smtpPassword;

                _emailFrom = ConfigHelper.GetString("EmailFrom");
                UxSMTPfrom.Text = _emailFrom;

                _emailTo = GetEmailList();

                _companyName = ConfigHelper.GetString("CompanyName");
                UxCompanyName.Text = _companyName;
                // The text box receives the raw value before the substitution, so an empty name
                // shows as blank in the form but as "* Not Set *" in the log.
                if (string.IsNullOrEmpty(_companyName)) { _companyName = "* Not Set *"; }
                DebugLog("Company name: " + _companyName);

                // This flag also decides whether the catch block below sends a failure e-mail.
                _emailErrors = ConfigHelper.GetBoolean("EmailErrors") ?? false;
                UxCheckBoxEmailErrors.Checked = _emailErrors;

                // The default is 15 minutes when the key is missing. A smaller value such as 10 is
                // raised to 15 and saved back, so later starts read 15. Larger values are kept as
                // they are.
                _officeTimeout = ConfigHelper.GetInt("OfficeTimeout") ?? 15; // Minmimum value is 15 minutes
                if (_officeTimeout < 15)
                {
                    DebugLog("OfficeTimeout vas set to " + _officeTimeout + " minutes. Reset to 15 minutes");
                    _officeTimeout = 15;
                    ConfigHelper.Save("OfficeTimeout", "15");
                }
                UxTextBoxOfficeTimeout.Text = _officeTimeout.ToString();

                // The default is 7 when the key is missing. Unlike OfficeTimeout, a smaller value
                // such as 3 is raised to 7 only in memory and is not saved, so the clamp repeats
                // on every start.
                _neeviaTimeout = ConfigHelper.GetInt("NeeviaTimeOut") ?? 7;
                DebugLog("Neevia Timout = " + _neeviaTimeout);
                if (_neeviaTimeout < 7)
                {
                    _neeviaTimeout = 7;
                    DebugLog("Neevia Timeout set to default value 7 minutes");
                }
                UxTextBoxNeeviaTimeout.Text = _neeviaTimeout.ToString();


                // Get the path where Neevia was installed
                DebugLog("Looking for Neevia Path in the registry");
                GetNeeviaPath();

                _pcName = System.Environment.MachineName;
                DebugLog("PC Name: " + _pcName);
                UxTextBoxPcName.Text = _pcName;

                // The worker must be run with the connection string as its argument;
                // bw_ConnectToSql reads it from e.Argument.
                bw.DoWork += bw_ConnectToSql;
                // Every call to Start attaches another pair of handlers to the same worker.
                // Running Start twice would therefore run each handler twice per job.
                bw.RunWorkerCompleted += bw_ConnectToSQLCompleted;


            }

            catch (Exception ex)
            {
                // A StackTrace built from the exception with file info gives the frame where it
                // was thrown. GetFileLineNumber returns 0 when no symbol information is available.
                int line = new StackTrace(ex, true).GetFrame(0).GetFileLineNumber();
                ErrorLog("Unexpected Error at line " + line + ": " + ex.Message, "Start");
                ErrorLog( "Unable to start the PDF Converter service on PC name " + _pcName, "Start()");
                if (_emailErrors) SendEmail("PDF Converter Status Error", "Unable to start the PDF Converter service on PC name " + _pcName + "\r\n" + ex.Message);
                // Whichever setting failed to load, the converter is taken offline rather than
                // left half-configured.
                TakeOffline();
            }
        }




        /// <summary>
        /// Runs on the worker thread and only checks that the database exists. Any exception thrown
        /// here is captured by the worker and is rethrown when the completion handler reads
        /// e.Result.
        /// </summary>
        void bw_ConnectToSql(object sender, DoWorkEventArgs e)
        {
            string connectionString = e.Argument.ToString();
            SqlConnection conn = new SqlConnection(connectionString);
            // The builder is used only for the log line. The password is replaced with asterisks
            // there, while the real connection still uses the original string.
            var logBuilder = new SqlConnectionStringBuilder(connectionString);
            if (!string.IsNullOrEmpty(logBuilder.Password)) logBuilder.Password = "*****";
            DebugLog("Looking for database SkylineConverter using: '" + logBuilder.ConnectionString + "'");
            // The completion handler branches on DatabaseNotExists and Error and carries on for
            // any other value.
            DbOperation result = DatabaseHelper.CheckDatabaseExists(conn, "SkylineConverter");
            e.Result = result;
        }

        /// <summary>
        /// Handles the result of the existence check on the UI thread. It may create, re-create or
        /// upgrade the database, then enables the configuration groups, saves the SQL settings,
        /// builds the timers and hands over to Continue.
        /// </summary>
        void bw_ConnectToSQLCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DbOperation result = (DbOperation) e.Result;
            // When the database is missing, FrmDbUpdate runs modally and the DatabaseCreated flag
            // decides the message. In both cases the handler returns with the label showing "Not
            // Connected" and no timers are created.
            if (result == DbOperation.DatabaseNotExists)
            {
                ErrorLog("The database does not exist", "bw_ConnectToSQLCompleted");

                using (FrmDbUpdate frm = new FrmDbUpdate(_instance, _username, _password))
                {
                    frm.ShowDialog();
                }
                if (DatabaseCreated)
                {
                    System.Windows.Forms.MessageBox.Show("SkylineConverter database created OK", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // After a successful create, the boxes are pre-filled with the credentials
                    // that the new database is expected to use.
                    UxUsername.Text = "Skyline";
                    UxPassword.Text = "Skyline";
                }
                UxLabelConnected.Text = "Not Connected";
                UxLabelConnected.BackColor = Color.DarkOrange;
            
                UxLabelConnected.ForeColor = Color.White;
                return;
            }
            else if (result == DbOperation.Error)
            {
                System.Windows.Forms.MessageBox.Show("Unable to connect to the SQL server instance: " + _instance, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLog("Unable to connect to the SQL server instance: " + _instance + "\n\n", "bw_ConnectToSQLCompleted");
                UxLabelConnected.Text = "Not connected";
                UxLabelConnected.BackColor = Color.DarkOrange;
                UxLabelConnected.ForeColor = Color.White;
                // The test button is re-enabled so the user can correct the instance or
                // credentials and try again.
                UxButtonSQLtest.Enabled = true;
                return;
            }

            // Pending window messages are processed so the form repaints before the synchronous
            // database work that follows.
            Application.DoEvents();
            DebugLog("Database SkylineConverter found OK");




            // Check the Status table exists
            DebugLog("Looking for the Status table in the database");
            // The entity context is built from the static _connectionString, not from the string
            // passed to the worker.
            dbContext = new EntitiesModel(_connectionString);
            if (DatabaseHelper.StatusTableExist(dbContext)) // If it exists, check its structure
            {
                DebugLog("Found the Status table in the database. Checking its version");
                try
                {
                    // FirstOrDefault returns Guid.Empty when the table has no rows. If reading
                    // StatusId as a Guid fails, control goes to the catch block, which treats the
                    // schema as incompatible.
                    Guid id = dbContext.Status.Select(s => s.StatusId).FirstOrDefault();

                    if (id == Guid.Empty) // Can't read anything
                    {
                        string msg = string.Empty;
                        // An empty table is filled with the statuses. If that fails, the program
                        // exits whichever button is pressed, because both choices lead to
                        // Environment.Exit.
                        if (!DatabaseHelper.CheckStatuses(dbContext, out msg)) // The table is empty, so add the statuses
                        {
                            ErrorLog("Error adding the statuses to the Status table: " + msg, "bw_ConnectToSQLCompleted");
                            MessageBox.Show("Error adding the statuses to the Status table. Unable to continue.\n\n " + msg, "Critial Error", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                            Environment.Exit(0);
                        }
                    }
                    // This line is logged both when rows already existed and after the statuses
                    // were added successfully.
                    DebugLog("The primary key in the Status table is a Guid. Table version OK");
                }
                catch (Exception ex)
                {
                    ErrorLog("Error trying to read the Status table: " + ex.Message, "bw_ConnectToSQLCompleted");
                    
                        // Any exception while reading the Status table leads here. Cancel ends the
                        // process, and OK deletes and re-creates the database.
                        if (
                            MessageBox.Show("The existing SkylineConverter database is no longer compatible with this version of Skyline PDF Converter. It will be re-created", "Skyline PDF Converter Setup", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel
                           ) Environment.Exit(0);

                        // The helper has already shown and logged the failure. Application.Exit
                        // closes the forms only after this handler returns, which is why the
                        // return follows it.
                        if (!DeleteSkylineConverterDatabase(_connectionString)) { Application.Exit(); return; }
                        DebugLog("SkylineConverter database deleted OK. Re-creating it");

                        using (FrmDbUpdate frm = new FrmDbUpdate(_instance, _username, _password))
                        {
                            frm.ShowDialog();
                        }
                        // Re-creation uses the same dialog and flag as the missing-database path.
                        // If it fails, the program stops.
                        if (!DatabaseCreated)
                        {
                            ErrorLog("Critical Error. Unable to re-create the SkylineConverter database", "bw_ConnectToSQLCompleted");
                            MessageBox.Show("Unable to re-create the SkylineConverter database", "Critical Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Environment.Exit(0);
                        }

                    
                }
            }
            else ErrorLog(@"Did not find the Status table in the database", "bw_ConnectToSQLCompleted");

            // Upgrade the onsite databaase if needed...
            var dbUpgradeFile = Path.Combine(Application.StartupPath, "SkylineConverter.snp");
            string tempLogFile = @"C:\Skyline\Logfiles\ConverterService.txt";
            // Both counters stay 0 when there is no snapshot file, so the upgrade report is
            // skipped.
            int error = 0;
            int table = 0;
            if (File.Exists(dbUpgradeFile))
            {
                DebugLog("Checking the SkylineConverter database");
                // A positive return value triggers the report below, and any error code comes back
                // through the out parameter.
                table = RedgateHelper.UpdateDbFromSnapShot(dbUpgradeFile, _instance, "SkylineConverter", _username, _password, tempLogFile, out error);
            }

            if (table > 0)
            {
                string res = "Updated the following tables in the SkylineConverter database: \n\n";
                // Only entries in Global.SkylineDiff whose colour is Red are listed as upgraded
                // tables.
                foreach (var dif in Global.SkylineDiff)
                {
                    if (dif.Colour == Color.Red)
                    {
                        res += dif.TableName + "\n";
                        DebugLog("!! Upgraded table -> " + dif.TableName);
                    }
                }
                // When the error code is non-zero, the list of tables is not shown and only the
                // error number is reported and logged.
                if (error == 0)
                {
                    MessageBox.Show(res, @"Update", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Error number " + error + " when trying to update the SkylineConverter database", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ErrorLog("Error number " + error + " when trying to update the SkylineConverter database", "bw_ConnectToSQLCompleted");
                }
            }





            // The test button is disabled once a connection has succeeded, so the checks cannot be
            // started again from it.
            UxButtonSQLtest.Enabled = false;


            

            DebugLog("Connected to SQL Instance: " + _instance);
                
            // The services, converters and websites groups become usable only after the database
            // checks above have passed.
            groupBoxServices.Enabled = true;
            groupBoxConverters.Enabled = true;
            groupBoxWebsites.Enabled = true;

            // The SQL settings are persisted only at this point, so values that failed to connect
            // are never saved.
            ConfigHelper.Save("SQLinstance", _instance);
            ConfigHelper.Save("SQLusername", _username);
            ConfigHelper.Save("SQLpassword", _password);
                
            DebugLog("Setting up the timers");
            _timer = new System.Timers.Timer();
            _timer.Elapsed += TimerTick;
            // The setting is in seconds with a default of 2. Results below 1000 ms or above 30000
            // ms fall back to 2000 ms; for example, 45 gives 45000, which becomes 2000.
            _timer.Interval = (ConfigHelper.GetInt("TimerInterval") ?? 2) * 1000;
            if (_timer.Interval < 1000) _timer.Interval = 2000; // 2 seconds
            if (_timer.Interval > 30000) _timer.Interval = 2000;

            DebugLog("Timer interval in milliseconds: " + _timer.Interval);

            // The watchdog interval is fixed and is not read from configuration.
            _timerWatchdog = new System.Timers.Timer();
            _timerWatchdog.Elapsed += TimerWatchdog;
            _timerWatchdog.Interval = 2000;

            // Both timers are only constructed here and are not started at this point.
            Continue();
            
        }
        #region Database connection

        #region Delete Database
        /// <summary>
        /// Delete the SkylineConerter database on the connected/configured SQL Instance
        /// </summary>
        private bool DeleteSkylineConverterDatabase(string connectionString)
        {
            // Holds the helper's error text, which is shown to the user and written to the log
            // when deletion fails.
            string res = string.Empty;
            // Returns false after showing and logging the failure. The caller then exits the
            // application instead of trying to re-create the database.
            if (!DatabaseHelper.DeleteSkylineConverterDatabase(connectionString, out res))
            {
                MessageBox.Show("The existing database SkylineConverter needs to be deleted and re-created but an error was encountered. Unable to continue.\n\n" + res, @"Unable to delete the database SkylineConverter", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLog("The existing database SkylineConverter needs to be deleted and re-created but an error was encountered. Unable to continue: " + res, "DeleteSkylineConverterDatabase");
                return false;
            }

            return true;
        }
        #endregion
        #endregion
    }
}
