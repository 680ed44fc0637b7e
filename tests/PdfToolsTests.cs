/*
 * Builds small PDFs by hand or converts a text file with the Neevia docConverter inside a fresh
 * folder per test, then checks what the program's helpers read or produce from them: page counts,
 * page sizes, file sizes and the pixel sizes of rendered and resized JPGs. The Debenu-based calls
 * in Common and Render report nothing useful until PDFLibrary.Unlocked is set, so one test checks
 * both states and puts the flag back in a finally. ImageHelper.ResizeImages works on whatever
 * images lie in the node's folder, so each test's folder holds only its own files.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using DebenuPDFLibraryDLL1115;
using MiveDor.Converter.Common;
using Neevia;
using Xunit;

namespace MiveDor.Tests
{
    public class PdfToolsTests
    {
        // A folder named as the program names its folders (one name with backslashes under Linux).
        private readonly PdfConverter _node = new PdfConverter { Path = @"C:\Skyline\PdfTools" + Guid.NewGuid().ToString("N") };
        /// <summary>
        /// Only the GUID is set, because the helpers under test build every file name from it, such
        /// as &lt;guid&gt;.pdf in the node's folder.
        /// </summary>
        private readonly Job _job = new Job { Guid = Guid.NewGuid() };

        public PdfToolsTests()
        {
            TestEnvironment.Enter();
            Directory.CreateDirectory(_node.Path);
        }

        /// <summary>Writes a PDF with one blank page per width and height pair, in points.</summary>
        private static string MakePdf(string path, params int[] sizes)
        {
            // Object 1 is the catalog and object 2 the page tree, so page objects are numbered
            // from 3; sizes holds width and height pairs, so 200, 300, 400, 500 gives Kids [3 0 R
            // 4 0 R] and Count 2.
            var objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", Enumerable.Range(3, sizes.Length / 2).Select(i => i + " 0 R")) + "] /Count " + sizes.Length / 2 + " >>" };
            for (int i = 0; i < sizes.Length; i += 2)
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + sizes[i] + " " + sizes[i + 1] + "] >>");
            var pdf = new StringBuilder("%PDF-1.4\n");
            // The cross-reference table has one entry per object plus entry 0, the head of the
            // free list, which the count here and /Size in the trailer both include.
            var xref = new StringBuilder("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
            for (int i = 0; i < objects.Count; i++)
            {
                // The offset is taken before the object is appended, so it points at the object's
                // first byte; this equals a byte offset only because every character written is
                // ASCII.
                xref.Append(pdf.Length.ToString("D10") + " 00000 n \n");
                pdf.Append(i + 1 + " 0 obj\n" + objects[i] + "\nendobj\n");
            }
            // pdf.Length is read while the argument string is built, before Append adds the table,
            // so startxref holds the offset where the xref table begins.
            pdf.Append(xref + "trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + pdf.Length + "\n%%EOF\n");
            File.WriteAllText(path, pdf.ToString());
            return path;
        }

        /// <summary>
        /// Polls the converter while the status it reports is 2, pausing through doSleep between
        /// checks, and returns the first other status; the tests expect 0 there.
        /// </summary>
        private static int Wait(docConverter converter, string source, string folder)
        {
            int status;
            while ((status = converter.checkStatusEx(source, folder, "")) == 2) converter.doSleep(200);
            return status;
        }

        /// <summary>
        /// The using block disposes the image, so the file is not left open when a later resize
        /// rewrites or renames it.
        /// </summary>
        private static Size SizeOf(string image)
        {
            using (Image img = Image.FromFile(image)) return img.Size;
        }

        [Fact]
        public void PdfInfoAndPreviewAreRefusedWhileLockedAndRealOnceATestUnlocks()
        {
            string pdf = MakePdf(Path.Combine(_node.Path, _job.Guid + ".pdf"), 200, 300, 400, 500);
            // While the library is locked the helpers answer with zeros and false instead of the
            // page data.
            Assert.Equal(0, Common.GetPdfPageCount(pdf));
            Assert.Equal(new[] { 0, 0 }, Common.GetPageSize(pdf));
            Assert.False(new Render().RenderPdfToImages(pdf, _node.Path, 1));
            try
            {
                PDFLibrary.Unlocked = true;
                Assert.Equal(2, Common.GetPdfPageCount(pdf));
                Assert.Equal(new[] { 200, 300 }, Common.GetPageSize(pdf));
                // CreateSinglePagePreview: page 1 rendered at 72 dpi to 00001.jpg, then shrunk to 80 wide.
                Assert.True(new Render().RenderPdfToImages(pdf, _node.Path, 1, 72));
                // At 72 dpi one PDF point becomes one pixel, so the 200 by 300 point first page
                // renders as a 200 by 300 image.
                Assert.Equal(new Size(200, 300), SizeOf(Path.Combine(_node.Path, "00001.jpg")));
                Assert.True(ImageHelper.ResizeImages(ImageFormat.Jpeg, null, _node, 80, "jpg"));
                // Resizing to 80 wide keeps the aspect ratio: 300 × 80 / 200 gives a height of
                // 120.
                Assert.Equal(new Size(80, 120), SizeOf(Path.Combine(_node.Path, "00001.jpg")));
            }
            finally
            {
                // Resetting the flag here means other tests still find the library locked even
                // when an assertion above fails.
                PDFLibrary.Unlocked = false;
            }
        }

        [Fact]
        public void FileSizesAreReadFromTheJobsPdf()
        {
            File.WriteAllBytes(Path.Combine(_node.Path, _job.Guid + ".pdf"), new byte[1234]);
            // FileHelper reads <guid>.pdf in the node's folder, while ImageHelper below reads
            // <guid>.pdf inside a <guid> subfolder of the website's documents folder.
            Assert.Equal(1234, FileHelper.GetFileSize(_job, _node));

            var site = new SkylineInstance { DocumentsFolder = _node.Path };
            string folder = Path.Combine(site.DocumentsFolder, _job.Guid.ToString());
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, _job.Guid + ".pdf"), new byte[77]);
            Assert.Equal(77, ImageHelper.GetFileSize(_job, site));
        }

        [Fact]
        public void ConverterTurnsATextFileIntoAPdfAndItsFirstPageIntoAThumbnail()
        {
            // CreatePdf, then CreateSinglePageForFullThumbnail: page 1 cut out, made a JPG, resized to 450 wide.
            string source = Path.Combine(_node.Path, _job.Guid + ".txt");
            File.WriteAllText(source, string.Join("\n", Enumerable.Range(1, 120).Select(i => "Line " + i)));
            var converter = new docConverter();
            converter.setParameter("DocumentOutputFormat", "PDF");
            // The PDF is written into the node's folder under the source's base name, which is why
            // the expected name is <guid>.pdf.
            Assert.Equal(0, converter.submitFileEx(source, _node.Path, "", _node.Path));
            Assert.Equal(0, Wait(converter, source, _node.Path));
            string pdf = Path.Combine(_node.Path, _job.Guid + ".pdf");
            Assert.StartsWith("%PDF", File.ReadAllText(pdf));

            string page1 = Path.Combine(_node.Path, "page1.pdf");
            Assert.Equal(0, converter.extractPDFpages(pdf, page1, 1, 1));
            converter.setParameter("DocumentOutputFormat", "JPG");
            Assert.Equal(0, converter.submitFileEx(page1, _node.Path, "", ""));
            Assert.Equal(0, Wait(converter, page1, _node.Path));
            // The JPG takes the source's base name plus the page number, so page 1 of page1.pdf
            // becomes page11.jpg, and it must be the only JPG in the folder.
            Assert.Equal(new[] { "page11.jpg" }, Directory.GetFiles(_node.Path, "*.jpg").Select(Path.GetFileName));
            Assert.True(ImageHelper.ResizeImages(ImageFormat.Jpeg, null, _node, 450, "jpeg"));
            // ResizeImages renames the output in numbered form, so the single image comes back as
            // 00001.jpeg, 450 pixels wide.
            Assert.Equal(450, SizeOf(Path.Combine(_node.Path, "00001.jpeg")).Width);
        }

        [Fact]
        public void EveryPageBecomesAJpgNumberedAndFittedIntoTheThumbnailBox()
        {
            // CreateImages, then ResizeImages(): <guid><page>.jpg become 00001.jpg, 00002.jpg within 80x100.
            string pdf = MakePdf(Path.Combine(_node.Path, _job.Guid + ".pdf"), 200, 400, 400, 200);
            var converter = new docConverter();
            converter.setParameter("DocumentOutputFormat", "JPG");
            Assert.Equal(0, converter.submitFileEx(pdf, _node.Path, "", ""));
            Assert.Equal(0, Wait(converter, pdf, _node.Path));
            Assert.True(ImageHelper.ResizeImages(80, 100, ImageFormat.Jpeg, null, _node, "jpg"));
            // Each page is fitted by its tighter side: the 200 by 400 page scales by min(80/200,
            // 100/400) = 0.25 to 50 by 100, and the 400 by 200 page by min(0.4, 0.5) scaled to
            // width 80 gives 80 by 40.
            Assert.Equal(new Size(50, 100), SizeOf(Path.Combine(_node.Path, "00001.jpg")));
            Assert.Equal(new Size(80, 40), SizeOf(Path.Combine(_node.Path, "00002.jpg")));
            // A .jpg file that holds text is enough to make the next resize of the folder report
            // failure.
            File.WriteAllText(Path.Combine(_node.Path, _job.Guid + "3.jpg"), "not an image");
            Assert.False(ImageHelper.ResizeImages(80, 100, ImageFormat.Jpeg, null, _node, "jpg"));
        }
    }
}
