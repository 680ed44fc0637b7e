// Stand-in for the Neevia Document Converter COM server (docConverter): the calls the program makes.
// Office files become PDF through LibreOffice (soffice --headless --convert-to pdf, a private profile
// per run so runs do not clash), PDF pages become JPG through poppler's pdftoppm and pages are cut out
// with poppler's pdfseparate. Output goes to the output folder as <source name>.pdf, or as
// <source name><page>.jpg for each page (page1.pdf gives page11.jpg).
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace Neevia
{
    [ComImport, Guid("01DFEFEE-D2DA-4F55-AA57-746A3DFB3151"), CoClass(typeof(docConverterClass))]
    public interface docConverter
    {
        /// <summary>Seconds a conversion may run before it is stopped and fails; 0 means no limit.</summary>
        int timeOut { get; set; }
        void setParameter(string name, string value);
        void setParserParameter(string parser, string name, string value);
        int submitFileEx(string source, string outputFolder, string errorFolder, string options);
        int checkStatusEx(string source, string outputFolder, string errorFolder);
        void doSleep(int milliseconds);
        int extractPDFpages(string source, string destination, int firstPage, int lastPage);
    }

    public class docConverterClass : docConverter
    {
        private string _format = "PDF";
        private string _submitted;
        private Task<bool> _job;

        public int timeOut { get; set; }

        /// <summary>DocumentOutputFormat PDF or JPG picks the output; other parameters are accepted and have no effect.</summary>
        public void setParameter(string name, string value)
        {
            if (name == "DocumentOutputFormat") _format = value.ToUpperInvariant();
        }

        /// <summary>A ParserTimeout sets the same limit as timeOut (the last one set wins); others are accepted.</summary>
        public void setParserParameter(string parser, string name, string value)
        {
            if (name == "ParserTimeout") timeOut = int.Parse(value);
        }

        /// <summary>Starts the conversion in the background; 0 when accepted, 1 for a missing source or an unknown format.</summary>
        public int submitFileEx(string source, string outputFolder, string errorFolder, string options)
        {
            if (!File.Exists(source) || (_format != "PDF" && _format != "JPG")) return 1;
            string format = _format;
            int seconds = timeOut;
            _submitted = source;
            _job = Task.Run(() => Convert(format, Path.GetFullPath(source), Path.GetFullPath(outputFolder), errorFolder, seconds));
            return 0;
        }

        /// <summary>2 while converting, 0 when done, 1 when the conversion failed or nothing was submitted for that source.</summary>
        public int checkStatusEx(string source, string outputFolder, string errorFolder)
        {
            if (_job == null || source != _submitted) return 1;
            return !_job.IsCompleted ? 2 : _job.Result ? 0 : 1;
        }

        public void doSleep(int milliseconds)
        {
            Thread.Sleep(milliseconds);
        }

        /// <summary>Writes pages firstPage to lastPage of source to destination; 0 on success, else pdfseparate's exit code.</summary>
        public int extractPDFpages(string source, string destination, int firstPage, int lastPage)
        {
            return Run("pdfseparate", "-f " + firstPage + " -l " + lastPage + " " + Quote(source) + " " + Quote(destination), timeOut);
        }

        private static bool Convert(string format, string source, string outputFolder, string errorFolder, int seconds)
        {
            string name = Path.GetFileNameWithoutExtension(source);
            string temp = Path.Combine(Path.GetTempPath(), "neevia-" + Guid.NewGuid().ToString("N"));
            bool done = false;
            try
            {
                if (format == "PDF")
                {
                    done = Run("soffice", "-env:UserInstallation=file://" + temp + " --headless --convert-to pdf --outdir " + Quote(outputFolder) + " " + Quote(source), seconds) == 0
                        && File.Exists(Path.Combine(outputFolder, name + ".pdf"));
                }
                else
                {
                    // pdftoppm writes p-1.jpg (or p-01.jpg ...) into a folder of its own; each is renamed to <name><page>.jpg.
                    Directory.CreateDirectory(temp);
                    done = Run("pdftoppm", "-jpeg " + Quote(source) + " " + Quote(Path.Combine(temp, "p")), seconds) == 0;
                    foreach (string page in Directory.GetFiles(temp, "p-*.jpg"))
                    {
                        File.Copy(page, Path.Combine(outputFolder, name + int.Parse(Path.GetFileNameWithoutExtension(page).Substring(2)) + ".jpg"), true);
                    }
                }
                if (!done && !string.IsNullOrEmpty(errorFolder))
                {
                    File.Copy(source, Path.Combine(errorFolder, Path.GetFileName(source)), true);
                }
            }
            catch (Exception)
            {
                done = false;
            }
            finally
            {
                if (Directory.Exists(temp)) Directory.Delete(temp, true);
            }
            return done;
        }

        /// <summary>Runs a tool and gives its exit code, or -1 when it outlives the limit in seconds (0 = none) and is stopped.</summary>
        private static int Run(string tool, string arguments, int seconds)
        {
            var info = new ProcessStartInfo(tool, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process process = Process.Start(info))
            {
                process.OutputDataReceived += (s, e) => { };
                process.ErrorDataReceived += (s, e) => { };
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                if (!process.WaitForExit(seconds > 0 ? seconds * 1000 : -1))
                {
                    process.Kill();
                    return -1;
                }
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        private static string Quote(string path)
        {
            return "\"" + path + "\"";
        }
    }
}
