/*
 * Appends timestamped lines to log files in one fixed directory, with every public entry point
 * serialised on a single static lock. CreateLogFile makes the directory when it is missing and
 * writes a three-line header to a new file; if the file already exists it runs the size check
 * instead. Each LogMessage call runs CheckLogfileSize first, which recreates a missing file and
 * rotates one that has grown past 2 MiB into a ".old" sibling, replacing any earlier one. Write
 * failures go to EventLogHelper rather than being thrown to the caller.
 */
namespace MiveDor.Converter.Common
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Net.Sockets;
    using System.Text;

    public class DebugHelper
    {
        private static readonly object syncObject = new object();
        private static string _errorlogPath = string.Empty;

        /// <summary>
        /// Create an empty logfile
        /// </summary>
        /// <param name="filename">The full path to where the file should be created</param>
        /// <returns>True if the file was sucessfully created, False otherwise</returns>
        public static bool CreateLogFile(string filename)
        {
            // CheckLogfileSize can call back into CreateLogFile while LogMessage already holds
            // this lock; C# locks are re-entrant on the same thread, so this nesting does not
            // deadlock.
            lock (syncObject)
            {
                DirectoryInfo di = new DirectoryInfo("C:\\Skyline\\Logfiles");
                if (!di.Exists)
                {
                    try
                    {
                        di.Create();
                    }
                    catch (Exception)
                    {
                        // A directory that cannot be created is reported as false, and no file is
                        // attempted.
                        return false;
                    }
                }

                string diPath = di.FullName;
                // The file always lands under the fixed directory, whatever the caller passes as a
                // name.
                FileInfo log = new FileInfo(diPath + Path.DirectorySeparatorChar + filename);

                if (!log.Exists)
                {
                    try
                    {
                        // The file is known to be missing here, so OpenOrCreate creates it.
                        // Returning true on this path skips the size check, which keeps
                        // CheckLogfileSize and CreateLogFile from calling each other in a loop.
                        using (FileStream fs = new FileStream(log.FullName, FileMode.OpenOrCreate, FileAccess.Write))
                        {
                            using (StreamWriter fsW = new StreamWriter(fs, Encoding.UTF8))
                            {
                                fsW.WriteLine(DateTime.Now.ToString() + "\t**************************");
                                fsW.WriteLine(DateTime.Now.ToString() + "\tSkyline Debug file created");
                                fsW.WriteLine(DateTime.Now.ToString() + "\t**************************");
                                fsW.Flush();
                            }
                        }
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
                else
                {
                    // An existing file is never truncated; it is only rotated if it is already too
                    // large.
                    CheckLogfileSize(filename);
                }
            }

            return true;
        }

        private static void CheckLogfileSize(string filename)
        {
            string logfile = Path.Combine("C:\\Skyline\\Logfiles", filename);
            // Only the extension is replaced. For example, "convert.log" rotates to "convert.old",
            // so "convert.txt" in the same directory would share that backup.
            string filenameWithoutExtension = Path.GetFileNameWithoutExtension(logfile) + ".old";
            string oldFilename = Path.Combine("C:\\Skyline\\Logfiles", filenameWithoutExtension);

            // Recreating here means the file exists before its length is read below; a file that
            // cannot be created has nothing to check.
            if (!File.Exists(logfile))
            {
                if (!CreateLogFile(filename)) return;
            }

            var currentFile = new FileInfo(logfile);
            var oldFile = new FileInfo(oldFilename);

            // The threshold is 2 × 1024 × 1024 = 2,097,152 bytes and must be strictly exceeded. A
            // file of exactly that size is kept.
            if (currentFile.Length > 2 * 1024 * 1024)
            {
                try
                {
                    // Overwrite existing .Old file
                    if (oldFile.Exists)
                    {
                        oldFile.Delete();
                    }

                    // The copy is made before the delete, so the old content survives if the
                    // delete fails. Errors are swallowed, and in that case both files remain and
                    // rotation is tried again on the next message.
                    File.Copy(logfile, oldFilename);

                    // After deletion no header is rewritten. The next FileMode.Append open creates
                    // an empty file and the message becomes its first line.
                    currentFile.Delete();
                }
                catch (Exception)
                {
                }
            }
        }

        public static void LogMessage(string message, string filename)
        {
            lock (syncObject)
            {
                string logfile = Path.Combine("C:\\Skyline\\Logfiles", filename);
                CheckLogfileSize(filename);

                try
                {
                    // Append creates the file when rotation has just removed it, so a write after
                    // rotation does not fail for a missing file.
                    using (FileStream fs = new FileStream(logfile, FileMode.Append, FileAccess.Write))
                    {
                        using (StreamWriter fsW = new StreamWriter(fs, Encoding.UTF8))
                        {
                            try
                            {
                                fsW.WriteLine(DateTime.Now.ToString() + "\t" + message);
                            }
                            catch (Exception ex)
                            {
                                // If the line cannot be written, both the error and the original
                                // message text are sent to the event log, so the message is not
                                // lost.
                                EventLogHelper.WriteEventLog("Unexpected error " + ex.Message, "LogMessage", ConverterEnums.ErrLogType.Error);
                                EventLogHelper.WriteEventLog(message, "LogMessage", ConverterEnums.ErrLogType.Information);
                            }

                            fsW.Flush();
                        }
                    }
                }
                catch (Exception ex)
                {
                    EventLogHelper.WriteEventLog("Unexpected error " + ex.Message, "LogMessage", ConverterEnums.ErrLogType.Error);
                }
            }
        }

        /// <summary>
        /// Behaves the same as the two-argument overload, except that the caller's source names the
        /// error entries. The echoed message still uses "LogMessage" as its source.
        /// </summary>
        public static void LogMessage(string message, string filename, string source)
        {
            lock (syncObject)
            {
                string logfile = Path.Combine("C:\\Skyline\\Logfiles", filename);
                CheckLogfileSize(filename);

                try
                {
                    using (FileStream fs = new FileStream(logfile, FileMode.Append, FileAccess.Write))
                    {
                        using (StreamWriter fsW = new StreamWriter(fs, Encoding.UTF8))
                        {
                            try
                            {
                                fsW.WriteLine(DateTime.Now.ToString() + "\t" + message);
                            }
                            catch (Exception ex)
                            {
                                EventLogHelper.WriteEventLog("Unexpected error " + ex.Message, source, ConverterEnums.ErrLogType.Error);
                                EventLogHelper.WriteEventLog(message, "LogMessage", ConverterEnums.ErrLogType.Information);
                            }

                            fsW.Flush();
                        }
                    }
                }
                catch (Exception ex)
                {
                    EventLogHelper.WriteEventLog("Unexpected error " + ex.Message, source, ConverterEnums.ErrLogType.Error);
                }
            }
        }

    }
}
