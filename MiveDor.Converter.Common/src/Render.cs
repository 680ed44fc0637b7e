/*
 * Renders the first pages of a PDF to JPEG output using the Debenu PDF library. The library is
 * loaded from Common.DllPath, unlocked, handed the document, and asked to render pages 1 through
 * numberOfPages at the given DPI. It reports success only when the render call returns 1.
 */
using System;
using DebenuPDFLibraryDLL1115;
using System.IO;

namespace MiveDor.Converter.Common
{
    public class Render
    {

        //Renders the PDF to an image with the specified number of pages
        public bool RenderPdfToImages(string inputPath, string outputPath, int numberOfPages, int imageDpi = 72)
        {
            var _pDFLibrary = new DebenuPDFLibraryDLL1115.PDFLibrary(Common.DllPath);
            // UnlockKey is only tried when the DLL actually loaded. Loading and rendering still go
            // ahead either way.
            if (_pDFLibrary.LibraryLoaded())
            {
                _pDFLibrary.UnlockKey("YOUR_LICENSE_KEY");               
            }
            
            int _documentId = _pDFLibrary.LoadFromFile(inputPath, "");
            var _result = 0;
            string _outputFileName = Path.Combine(outputPath, "0000.jpg");

            try
            {
                // The start page is fixed at 1, so numberOfPages is also the last page rendered.
                // An exception here returns false before RemoveDocument runs.
                _result = _pDFLibrary.RenderDocumentToFile(imageDpi, 1, numberOfPages, 1, _outputFileName);
            }
            catch (Exception err)
            {                 
                return false;             
            }
            
            // The loaded document is removed from the library instance before returning.
            _pDFLibrary.RemoveDocument(_documentId);

            return (_result == 1); 
        }        

    } //End Class
}
