/*
 * Reads page information from PDF files through a native PDF library whose file location is held
 * in the shared static DllPath. DllDirectory may be called first to point that path at another
 * folder. Each query then builds its own PDFLibrary from DllPath, unlocks it if it loaded, loads
 * the file, reads values and removes the document again.
 */
using System;
using System.IO;
using DebenuPDFLibraryDLL1115;

namespace MiveDor.Converter.Common
{
    public class Common
    {
        /// <summary>
        /// Defaults to the DLL in the application's startup folder. It is changed only by
        /// DllDirectory and is read each time a query constructs its library.
        /// </summary>
        public static string DllPath = Path.Combine(System.Windows.Forms.Application.StartupPath, "DebenuPDFLibraryDLL1115.dll");
        public const string UnlockKey = "YOUR_UNLOCK_KEY";

        /// <summary>
        /// To define the path for dll
        /// </summary>
        /// <param name="path"></param>
        public static void DllDirectory(string path)
        {
            // Keeps the DLL file name and swaps only the folder, so D:\libs gives
            // D:\libs\DebenuPDFLibraryDLL1115.dll.
            DllPath = Path.Combine(path, Path.GetFileName(DllPath));
        }


        /// <summary>
        /// To return the PDF Page Count
        /// </summary>
        /// <param name="pdfPath">PDF File Path</param>
        /// <returns></returns>
        public static int GetPdfPageCount(string pdfPath)
        {
            int count = 0;
            PDFLibrary objPDFLibrary = new PDFLibrary(DllPath);
            if (objPDFLibrary.LibraryLoaded())
            {
                objPDFLibrary.UnlockKey(UnlockKey);
            }
            // Any exception while loading or reading leaves count at 0, so callers get 0 for a
            // file that cannot be read.
            try
            {
                int Document1ID = objPDFLibrary.LoadFromFile(pdfPath, "");
                count = objPDFLibrary.PageCount();                
                objPDFLibrary.RemoveDocument(Document1ID);
            }
            catch (Exception)
            {
            }
            return count;
        }

        /// <summary>
        /// To return the Height and Width of the PDF
        /// </summary>
        /// <param name="pdfPath">PDF File Path</param>
        /// <returns></returns>
        public static int[] GetPageSize(string pdfPath)
        {
            int[] pageSize = new int[2];
            PDFLibrary objPDFLibrary = new PDFLibrary(DllPath);
            if (objPDFLibrary.LibraryLoaded())
            {
                objPDFLibrary.UnlockKey(UnlockKey);
            }
            try
            {
                int Document1ID = objPDFLibrary.LoadFromFile(pdfPath, "");
                objPDFLibrary.SetOrigin(1);
                objPDFLibrary.SelectPage(1);
                // Only page 1 is measured, and the cast truncates, so 595.5 becomes 595. Width
                // goes to index 0 and height to index 1, and both stay 0 if anything throws.
                pageSize[0] = (int)objPDFLibrary.PageWidth();
                pageSize[1] = (int)objPDFLibrary.PageHeight();
                objPDFLibrary.RemoveDocument(Document1ID);
            }
            catch (Exception)
            {
            }
            return pageSize;
        }

    }
}
