/*
 * Returns the size in bytes of the job's PDF, named by its Guid, in the node's folder.
 */
using System;
using System.IO;
using MiveDor.Converter.Common;

namespace MiveDor.Converter.Common
{
    public class FileHelper
    {
        public static int GetFileSize(Job job, PdfConverter node)
        {
            try
            {
                FileInfo file = new FileInfo(Path.Combine(node.Path, job.Guid + ".pdf"));
                // A missing file or one over int.MaxValue bytes throws here, and the catch turns
                // that into 0.
                return Convert.ToInt32(file.Length);
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}
