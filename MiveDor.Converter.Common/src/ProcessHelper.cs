using System;
using System.Diagnostics;
using System.Management;
using System.Threading;

namespace MiveDor.Converter.Common
{
    /// <summary>
    /// Process lookups via WMI and kills of processes by name.
    /// </summary>
    public static class ProcessHelper
    {
        private static int processTimeout; //When to timeout killing

        public static string GetProcessOwner(int processId)
        {
            // processId is an int, so building the WQL query by concatenation keeps it numeric.
            string query = "Select * From Win32_Process Where ProcessID = " + processId;
            using ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
            using ManagementObjectCollection processList = searcher.Get();

            foreach (ManagementObject obj in processList)
            {
                string[] argList = new string[] { string.Empty, string.Empty };
                // GetOwner fills argList with user at index 0 and domain at index 1; 0 means
                // success.
                int returnVal = Convert.ToInt32(obj.InvokeMethod("GetOwner", argList));
                if (returnVal == 0)
                {
                    // return DOMAIN\user
                    return argList[1] + "\\" + argList[0];
                }
            }

            // Returned when no process matches or GetOwner fails for every match.
            return "NO OWNER";
        }

        public static bool KillProcessByName(string processName, int minutesRunning)
        {
            processTimeout = minutesRunning;
            foreach (Process p in Process.GetProcessesByName(processName))
            {
                // Only processes older than minutesRunning are killed; a StartTime this account may
                // not read counts as a failure, as a failed kill does.
                try
                {
                    if (p.StartTime.AddMinutes(minutesRunning) < DateTime.Now)
                    {
                        p.Kill();
                    }
                }
                catch (Exception err)
                {
                    //Could not read or kill process
                    return false;
                }
            }
            //No errors
            return true;
        }
        /// <summary>
        /// Kill processes without considering minutes running
        /// </summary>
        public static bool KillProcessByNameNow(string processName)
        {
            Process[] processes = Process.GetProcessesByName(processName);
            bool killed = false;
            foreach (Process process in processes)
            {
                // One that has exited meanwhile, or cannot be killed, is left to the recheck below.
                try
                {
                    process.Kill();
                    killed = true;
                }
                catch (Exception)
                {
                }
            }
            if (killed)
            {
                // Gives killed processes five seconds to exit before the recheck below.
                Thread.Sleep(5000);
            }
            // True only when no process with that name remains, including ones started meanwhile.
            if (Process.GetProcessesByName(processName).Length == 0)
            {
                return true;

            }

            return false;
        }

    } //End Class
}
