using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using MiveDor.Converter.Common;

namespace MiveDor.Converter.Common
{
    /// <summary>
    /// helper class for dealing with images
    /// </summary>
    public class ImageHelper
    {

        /// <summary>
        /// Returns 0 unless exactly one match is found; any failure also gives 0.
        /// </summary>
        public static int GetFileSize(Job job, SkylineInstance skylineInstance)
        {
            try
            {
                string[] files = Directory.GetFiles(Path.Combine(skylineInstance.DocumentsFolder, job.Guid.ToString()), job.Guid + ".pdf");
                if (files.Length == 1)
                {
                    FileInfo file = new FileInfo(files[0]);
                    return (int)file.Length;
                }
            }
            catch (Exception)
            {
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// resizes all images to the dimensions provided. Takes into consideration aspect ratio and only shortens one dimension.
        /// </summary>
        public static bool ResizeImages(int width, int height, ImageFormat format, string[] imageList, PdfConverter node, string exten)
        {
            try
            {
                if (imageList == null)
                {
                    imageList = Directory.GetFiles(node.Path, "*.jpg");
                }
                foreach (string image in imageList)
                {
                    // Image.FromFile keeps the file locked until Dispose, so the source can only
                    // be overwritten after img.Dispose below.
                    using Image img = Image.FromFile(image);

                    // Two 180-degree turns leave the pixels as they were.
                    img.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    img.RotateFlip(RotateFlipType.Rotate180FlipNone);

                    //determine aspect ratio of the image
                    int newWidth = width;
                    // Fits the width first; e.g. 2000x1000 into 800x600 gives 800x400, while
                    // 1000x2000 gives a height of 1600, so it falls back to 480x600.
                    int newHeight = img.Height * width / img.Width;
                    if (newHeight > height)
                    {
                        //resize with height instead
                        newWidth = img.Width * height / img.Height;
                        newHeight = height;
                    }

                    using Image resizeBMP = img.GetThumbnailImage(newWidth, newHeight, null, IntPtr.Zero);
                    img.Dispose();
                    //removing the path from the filename and storing it here so the path can be changed
                    string fileName = Path.GetFileName(image);
                    // The output name keeps only the page number, zero-padded to five digits, e.g.
                    // page 7 gives "00007".
                    string fileNumber = GenerateFileNumber(1000, GetFileNumber(fileName));
                    //setting up a filepath to save the images

                    string filepath = Path.Combine(node.Path, fileNumber + "." + exten);
                    //saving the image
                    resizeBMP.Save(filepath, format);
                    resizeBMP.Dispose();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        ///     resizes images according to the max width passed in.
        ///     If image is less than max width, it won't be modified.
        /// </summary>
        public static bool ResizeImages(ImageFormat format, string[] imageList, PdfConverter node, int maxWidth, string extn)
        {
            try
            {
                if (imageList == null)
                {
                    imageList = Directory.GetFiles(node.Path, "*.jpg");
                }
                foreach (string image in imageList)
                {
                    // These defaults are always replaced by one of the branches below.
                    int width = 80, height = 100;

                    using Image img = Image.FromFile(image);
                    // Height/width ratio taken before resizing; e.g. 1200x1800 with maxWidth 600
                    // becomes 600x900.
                    float ratio = (float)img.Height / img.Width;

                    img.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    img.RotateFlip(RotateFlipType.Rotate180FlipNone);

                    if (img.Width > maxWidth)
                    {
                        width = maxWidth;
                        height = (int)(width * ratio);
                    }
                    else
                    {
                        width = img.Width;
                        height = img.Height;
                    }

                    // Smaller images are still re-encoded at their own size, so every file is
                    // saved under the new numbered name.
                    using Image resizeBMP = img.GetThumbnailImage(width, height, null, IntPtr.Zero);

                    img.Dispose();
                    //removing the path from the filename and storing it here so the path can be changed
                    string fileName = Path.GetFileName(image);
                    string fileNumber = GenerateFileNumber(1000, GetFileNumber(fileName));
                    //setting up a filepath to save the images
                    string filepath = Path.Combine(node.Path, fileNumber + "." + extn);
                    //saving the image
                    resizeBMP.Save(filepath, format);
                    resizeBMP.Dispose();
                }
                return true;
            }
            catch (Exception)
            {
                // Any failure stops the remaining images; files already written stay.
                return false;
            }
        }
        protected static bool Abort()
        {
            return true;
        }



        /// <summary>
        /// Generates a file identifier
        /// </summary>
        private static string GenerateFileNumber(int maxpagecount, int pagenumber)
        {
            StringBuilder str = new StringBuilder();
            // Writes one more zero than the digit gap to maxpagecount; with 1000, page 12 becomes
            // "00012".
            for (int i = maxpagecount.ToString().Length - pagenumber.ToString().Length; i >= 0; i--)
            {
                str.Append("0");
            }
            str.Append(pagenumber.ToString());
            return str.ToString();
        }

        /// <summary>
        /// Strips off the page number portion from the file name
        /// </summary>
        private static int GetFileNumber(string filename)
        {
            // Names shorter than 36 characters, a Guid's length, count as page 1.
            if (filename.Length < 36)
                return 1;
            int extnLength = filename.IndexOf(".") - 36;
            // Takes the characters between the 36-character prefix and the first '.', e.g.
            // "<guid>15.jpg" gives 15; a name without a '.' or with non-digits there throws.
            return Int32.Parse(filename.Substring(36, extnLength));
        }

    }
}
