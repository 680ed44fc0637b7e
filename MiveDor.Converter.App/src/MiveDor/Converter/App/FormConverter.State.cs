/*
 * Keeps the static state that all FormConverter instances share: on/off flags, a job record type,
 * counters, a result string and one database context, all set up when the class is first used.
 */
using System;
using MiveDor.Converter.Common;
using System.Web;
using System.Web.Services;
using System.Windows.Forms;


namespace MiveDor.Converter.App
{
    public partial class FormConverter : Form
    {
        /// <summary>
        /// The three flags start as true and are static, so a change made through any form instance
        /// is seen by every other one.
        /// </summary>
        private static bool _debugMode = true;
        private static bool _pdfConverterServiceRunning = true;
        private static bool _emailErrors = true;
        
        /// <summary>
        /// Plain record of public fields for one job, with no logic of its own; callers set and
        /// read each field directly.
        /// </summary>
        public class JobDetails
        {
            public string Username;
            public string DocumentName;
            public Guid JobGuid;
            public int FileSize;
            public int StatusId;
            public int SkylineInstanceId;
            public DateTime SubmittedDate;
            public string SkylineUrl;
        }

        private static Guid _lastDocumentId = Guid.Empty;

        private static bool _shutdown = false;
        public static bool DatabaseCreated = false;
        private static Job _job = new Job();
        private static PdfConverter _node = new PdfConverter();
        private static SkylineInstance _skylineInstance = new SkylineInstance();
        private static int _convertingCount = 0;
        private static string _result = String.Empty;

        /// <summary>
        /// Created once when the class loads and shared through this static field, not made per
        /// form or per call.
        /// </summary>
        private static EntitiesModel dbContext = new EntitiesModel();



    }
}
