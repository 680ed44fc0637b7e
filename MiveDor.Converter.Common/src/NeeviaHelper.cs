/*
 * Starts, stops and restarts a Windows service by name on background threads, reports a service's
 * state as a text label, and empties a temp folder tree beside a given path. Each public control
 * method builds a BackgroundWorker whose DoWork handler makes the blocking ServiceController calls
 * and stores "true" or "false" in e.Result. The matching completed handler turns that string into
 * a log line. The public methods return as soon as the worker is queued, so callers get no result
 * or handle and see the outcome only in the log. All logging goes through DebugHelper to
 * NeeviaHelper.txt.
 */
using System;
using System.Linq;
using System.ServiceProcess;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;

namespace MiveDor.Converter.Common
{
    public class NeeviaHelper
    {
        //RESTART SERVICE
        public static void RestartService(string serviceName)
        {
            // The worker lives only in this call, and RunWorkerAsync hands the service name to
            // DoWork as e.Argument.
            BackgroundWorker _bw = new BackgroundWorker();
            _bw.DoWork += new DoWorkEventHandler(_bw_DoWork);
            _bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_bw_RunWorkerCompleted);
            _bw.RunWorkerAsync(serviceName);
        }
        //STOP SERVICE
        public static void StopService(string servicename)
        {
            BackgroundWorker _bw = new BackgroundWorker();
            _bw.DoWork += new DoWorkEventHandler(_bwStop_DoWork);
            _bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_bw_StopCompleted);
            //RUN
            _bw.RunWorkerAsync(servicename);
        }
        //START SERVICE
        public static void StartService(string servicename)
        {
            BackgroundWorker _bw = new BackgroundWorker();
            _bw.DoWork += new DoWorkEventHandler(_bwStart_DoWork);
            _bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_bwStart_RunWorkerCompleted);
            _bw.RunWorkerAsync(servicename);            
        }

        // HANDLE START EVENTS
        private static void _bwStart_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // DoWork sets e.Result to a string in both its try and catch branches, so a plain text
            // comparison with "true" decides the message.
            DebugLog((e.Result.ToString() == "true") ? "Service started" : "!! Unable to start service");
            // An empty entry separates one start attempt from the next in the log.
            DebugLog("");
        }
        private static void _bwStart_DoWork(object sender, DoWorkEventArgs e)
        {
            string servicename = (string)e.Argument;
            
            using ServiceController _neeviaSc = new ServiceController(servicename);

            try
            {
                DebugLog("Starting service: " + servicename);
                // Start throws if the service is already running or does not exist; the catch
                // turns either case into "false".
                _neeviaSc.Start();
                DebugLog("Waiting for service to start: " + servicename);
                // No timeout is passed, so the worker thread blocks until the service reports
                // Running.
                _neeviaSc.WaitForStatus(ServiceControllerStatus.Running);
                e.Result = "true";
            }
            catch (Exception err)
            {
                ErrorLog("Error starting service " + servicename + ": " + err.Message, "_bwStart_DoWork");
                e.Result = "false";
            }
        }

        private static void _bwStop_DoWork(object sender, DoWorkEventArgs e)
        {
            string servicename = (string)e.Argument;
            using ServiceController _neeviaSc = new ServiceController(servicename);

            try
            {
                // Stop throws on a service that is already stopped, so that case skips the call
                // and still counts as success.
                if (_neeviaSc.Status != ServiceControllerStatus.Stopped)
                {
                    DebugLog("Stopping service: " + servicename);
                    _neeviaSc.Stop();
                    DebugLog("Waiting for service to stop: " + servicename);
                    _neeviaSc.WaitForStatus(ServiceControllerStatus.Stopped);
                    e.Result = "true";
                }
                else
                {
                    // Already stopped
                    e.Result = "true";
                }
            }
            catch (Exception err)
            {
                ErrorLog("Error stopping service " + servicename + ": " + err.Message, "_bwStop_DoWork");
                e.Result = "false";
            }
        }

        private static void _bw_StopCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DebugLog((e.Result.ToString() == "true") ? "Service stopped" : "!! Unable to stop service");
        }

        ///RESTART
        private static void _bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DebugLog((e.Result.ToString() == "true") ? "Service restarted" : "!! Unable to restart service");
        }

        private static void _bw_DoWork(object sender, DoWorkEventArgs e)
        {
            string servicename = (string)e.Argument;
            
            using ServiceController _neeviaSc = new ServiceController(servicename);

            try
            {
                // Status is read once here. A service in any state other than Stopped is stopped
                // and waited on before the start, with no time limit on either wait.
                if (_neeviaSc.Status != ServiceControllerStatus.Stopped) //Neevia is not stopped
                {
                    DebugLog("Stopping service: " + servicename);
                    _neeviaSc.Stop();
                    DebugLog("Waiting for service to stop: " + servicename);
                    _neeviaSc.WaitForStatus(ServiceControllerStatus.Stopped);
                }
                DebugLog("Starting service: " + servicename);
                _neeviaSc.Start();
                DebugLog("Waiting for service to start: " + servicename);
                _neeviaSc.WaitForStatus(ServiceControllerStatus.Running);
                e.Result = "true";
            }
            catch (Exception err)
            {
                ErrorLog("Error restarting service " + servicename + ": " + err.Message, "_bw_DoWork");
                e.Result = "false";
            }
        }

        public static string GetServiceStatus(string serviceName)
        {
            // Reading Status on a name with no installed service throws, which the catch reports
            // as "Service not found".
            try
            {
                using ServiceController _sc = new ServiceController(serviceName);

                switch (_sc.Status)
                {
                    case ServiceControllerStatus.Running:
                        return "Running";
                    case ServiceControllerStatus.Stopped:
                        return "Stopped";
                    case ServiceControllerStatus.Paused:
                        return "Paused";
                    case ServiceControllerStatus.StopPending:
                        return "Stopping";
                    case ServiceControllerStatus.StartPending:
                        return "Starting";
                    // Covers the pending states not named above, such as PausePending and
                    // ContinuePending.
                    default:
                        return "Status Changing";
                }
            }
            catch (Exception err)
            {
                ErrorLog("Unexpected error: " + err.Message, "GetServiceStatus");
                return "Service not found";
            }           
            
        }

        public static bool ClearNeeviaFolders(string neeviaPath)
        {
            DebugLog("Clearing any document in: " + neeviaPath);
            // The path must contain "DEF_FOLDERS", because -1 from LastIndexOf makes Substring
            // throw outside any try. For example, "C:\Neevia\DEF_FOLDERS\In" gives a base of
            // "C:\Neevia\" and a temp path of "C:\Neevia\temp".
            int _pos = neeviaPath.LastIndexOf("DEF_FOLDERS");
            string _neeviaBasePath = neeviaPath.Substring(0, _pos);
            string _neeviaTempPath = Path.Combine(_neeviaBasePath, "temp");
            //If Neevia is there but temp is missing, there is nothing to clear
            if (Directory.Exists(_neeviaBasePath) && !Directory.Exists(_neeviaTempPath))
            {
                return true;                
            }

            try
            {
                DebugLog("Deleting Neevia temp files from: " + _neeviaTempPath);
                // This first pass deletes files across the whole tree. A file that cannot be
                // deleted, such as a read-only or locked one, stops the pass and returns false.
                foreach (string _file in Directory.GetFiles(_neeviaTempPath, "*", SearchOption.AllDirectories))
                {
                    DebugLog("Deleting file: " + _file);
                    File.Delete(_file);                    
                }
            }
            catch (Exception err)
            {
                ErrorLog("ClearNeevaFolders error deleting files: " + err.Message, "ClearNeevaFolders");
                return false;
            }

            DebugLog("Deleting empty directories from: " + _neeviaTempPath);
            try
            {
                // The temp folder itself is removed as well, not only its subfolders, so a later
                // call finds temp missing and returns true early.
                DeleteDirectory(_neeviaTempPath, true);
            }


            catch (Exception err)
            {
                ErrorLog("Unexpected error deleting folders: " + err.Message, "ClearNeevaFolders");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Works depth first: it clears subfolders, then removes files in this folder, then deletes
        /// the folder. Directory.Delete needs the folder to be empty at that point, so with
        /// recursive false any remaining subfolder makes it throw.
        /// </summary>
        static void DeleteDirectory(string path, bool recursive)
        {
            if (recursive)
            {
                foreach (var subDir in Directory.GetDirectories(path))
                {
                    DeleteDirectory(subDir, recursive);
                }
            }

            foreach (var file in Directory.GetFiles(path))
            {
                var attributes = File.GetAttributes(file);
                if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    // The ReadOnly bit is known to be set here, so XOR clears it and keeps the
                    // other attributes. File.Delete would refuse a read-only file.
                    File.SetAttributes(file, attributes ^ FileAttributes.ReadOnly);
                }
                File.Delete(file);
            }

            Directory.Delete(path);
        }

        private static void ErrorLog(string errorMessage, string function)
        {
            // Each entry is a timestamp, a tab, the function name and a "!!" marker, which makes
            // failures stand out from DebugLog lines in the same file.
            DebugHelper.LogMessage(DateTime.Now + "\t" + function + ": !! " + errorMessage, "NeeviaHelper.txt");
        }

        private static void DebugLog(string message)
        {
            DebugHelper.LogMessage(DateTime.Now + "\t" + message, "NeeviaHelper.txt");
        }
        
    } //End Class

}
