// Stand-in for the Debenu Quick PDF Library 11.15 DLL and its wrapper: the rest of the partial class
// PDFLibrary, only the members the library's code calls, doing the work with poppler (pdfinfo for the
// page count and the page size in points, pdftoppm for rendering pages to JPEG).
// The native DLL cannot be had, so poppler's tools take its place: the constructor takes the DLL path the
// program gives (Common.DllPath, next to the exe) but does not open it; `dll` is set when pdfinfo and
// pdftoppm are found on the PATH. Without them `dll` stays null, LibraryLoaded() is false and every call
// answers 0, as the library does when its DLL cannot be loaded.
// The licence check stays in force: UnlockKey refuses every key and while locked every call answers 0.
// Only a test unlocks it, through the internal Unlocked flag (visible to the tests only).
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace DebenuPDFLibraryDLL1115
{
    public partial class PDFLibrary
    {
        /// <summary>Set by a test only; no key sets it.</summary>
        internal static bool Unlocked;

        private static int _lastID;
        private readonly Poppler dll;
        private readonly int instanceID;
        private string _file;
        private int _documentID, _pageCount, _page;

        public PDFLibrary(string dllPath)
        {
            if (Poppler.Found())
            {
                dll = new Poppler();
                instanceID = Interlocked.Increment(ref _lastID);
            }
        }

        private bool Ready => dll != null && Unlocked;

        public bool LibraryLoaded()
        {
            return dll != null;
        }

        /// <summary>Refuses every key: answers 0 and stays locked.</summary>
        public int UnlockKey(string licenseKey)
        {
            return 0;
        }

        /// <summary>Makes the file the selected document with page 1 selected; answers its document ID, or 0.</summary>
        public int LoadFromFile(string fileName, string password)
        {
            if (!Ready) return 0;
            Match pages = Regex.Match(dll.Run("pdfinfo", Quote(fileName)) ?? "", @"^Pages:\s+(\d+)", RegexOptions.Multiline);
            if (!pages.Success) return 0;
            _file = fileName;
            _pageCount = int.Parse(pages.Groups[1].Value);
            _page = 1;
            return _documentID = Interlocked.Increment(ref _lastID);
        }

        public int PageCount()
        {
            return Ready && _file != null ? _pageCount : 0;
        }

        public int RemoveDocument(int documentID)
        {
            if (!Ready || _file == null || documentID != _documentID) return 0;
            _file = null;
            return 1;
        }

        /// <summary>The origin only moves drawing coordinates; page sizes do not depend on it.</summary>
        public int SetOrigin(int origin)
        {
            return Ready && _file != null ? 1 : 0;
        }

        public int SelectPage(int pageNumber)
        {
            if (!Ready || _file == null || pageNumber < 1 || pageNumber > _pageCount) return 0;
            _page = pageNumber;
            return 1;
        }

        /// <summary>Width of the selected page in points.</summary>
        public double PageWidth()
        {
            return PageSize(1);
        }

        /// <summary>Height of the selected page in points.</summary>
        public double PageHeight()
        {
            return PageSize(2);
        }

        /// <summary>
        /// Renders pages first to last of the selected document at dpi; format 1 is JPEG (the only one
        /// the program asks for). Each page is saved with its number before the extension, e.g.
        /// "0000.jpg" gives "00001.jpg". Answers 1 when every page was written, else 0.
        /// </summary>
        public int RenderDocumentToFile(int dpi, int firstPage, int lastPage, int format, string fileName)
        {
            if (!Ready || _file == null || format != 1) return 0;
            for (int page = firstPage; page <= lastPage; page++)
            {
                string target = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName) + page + Path.GetExtension(fileName));
                string root = Path.ChangeExtension(target, null);
                if (dll.Run("pdftoppm", "-jpeg -r " + dpi + " -f " + page + " -l " + page + " -singlefile " + Quote(_file) + " " + Quote(root)) == null) return 0;
                if (root + ".jpg" != target)
                {
                    File.Delete(target);
                    File.Move(root + ".jpg", target);
                }
            }
            return 1;
        }

        private double PageSize(int group)
        {
            if (!Ready || _file == null) return 0;
            string info = dll.Run("pdfinfo", "-f " + _page + " -l " + _page + " " + Quote(_file)) ?? "";
            Match size = Regex.Match(info, @"^Page\s+\d+ size:\s+([\d.]+) x ([\d.]+)", RegexOptions.Multiline);
            return size.Success ? double.Parse(size.Groups[group].Value, CultureInfo.InvariantCulture) : 0;
        }

        private static string Quote(string path)
        {
            return "\"" + path + "\"";
        }
    }

    /// <summary>What stands in for the native DLL: poppler's command-line tools.</summary>
    internal sealed class Poppler
    {
        internal static bool Found()
        {
            string[] folders = (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator);
            return new[] { "pdfinfo", "pdftoppm" }.All(tool => folders.Any(folder => File.Exists(Path.Combine(folder, tool))));
        }

        /// <summary>Poppler has no such setting; the level is accepted once unlocked.</summary>
        internal int DebenuPDFLibraryUseUnsafeContentStreams(int instanceID, int safetyLevel)
        {
            return PDFLibrary.Unlocked ? 1 : 0;
        }

        /// <summary>Runs a tool and gives its output, or null when it fails.</summary>
        internal string Run(string tool, string arguments)
        {
            var info = new ProcessStartInfo(tool, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.StandardError.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode == 0 ? output : null;
            }
        }
    }
}
