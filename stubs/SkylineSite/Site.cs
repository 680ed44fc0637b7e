// Stand-in for the Skyline website (the host the converter serves): its External web service
// (External/External.asmx DocumentStatusChange), its PDF scheduler that resets finished converters,
// and its upload page that hands a document to a free converter. All database work goes through
// the Common library, as the website does.
//   SkylineSite.exe serve --db "<connection string>" --listen 127.0.0.1:8081 [--log FILE]
//   SkylineSite.exe upload <website name> <file> --db "<connection string>"
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using MiveDor.Converter.Common;

namespace SkylineSite
{
    public static class Site
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Tempuri = "http://tempuri.org/";
        static readonly object LogLock = new object();

        static int Main(string[] args)
        {
            var opts = new Dictionary<string, string>();
            var words = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i].StartsWith("--") && i + 1 < args.Length) opts[args[i].Substring(2)] = args[++i];
                else words.Add(args[i]);
            }
            opts.TryGetValue("db", out string db);
            opts.TryGetValue("log", out string log);
            if (words.Count == 1 && words[0] == "serve" && db != null && opts.ContainsKey("listen"))
            {
                Listen(opts["listen"], log);
                Scheduler(db, log);
                return 0;
            }
            if (words.Count == 3 && words[0] == "upload" && db != null)
                return Upload(db, words[1], words[2]);
            Console.Error.WriteLine("usage: SkylineSite serve --db CONN --listen 127.0.0.1:PORT [--log FILE] | upload WEBSITE FILE --db CONN");
            return 2;
        }

        static void Report(string line, string log)
        {
            line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + line;
            Console.WriteLine(line);
            if (log != null)
                lock (LogLock) File.AppendAllText(log, line + Environment.NewLine);
        }

        /// <summary>
        /// Serves External/External.asmx on the address (host:port) until the listener is closed;
        /// each DocumentStatusChange is reported as "status guid fileSize pageCount fileExtn".
        /// </summary>
        public static HttpListener Listen(string address, string log)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://" + address + "/External/");
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); }
                    catch (Exception) { return; }
                    XElement answer;
                    try
                    {
                        if (!ctx.Request.Url.AbsolutePath.Equals("/External/External.asmx", StringComparison.OrdinalIgnoreCase))
                            throw new InvalidOperationException("No service at " + ctx.Request.Url.AbsolutePath);
                        XElement call = XDocument.Load(ctx.Request.InputStream).Descendants(Tempuri + "DocumentStatusChange").Single();
                        Func<string, string> arg = name => (string)call.Element(Tempuri + name);
                        Report(arg("status") + " " + Guid.Parse(arg("guid")) + " " + int.Parse(arg("fileSize")) + " " + int.Parse(arg("pageCount")) + " " + arg("fileExtn"), log);
                        answer = new XElement(Tempuri + "DocumentStatusChangeResponse");
                    }
                    catch (Exception e)
                    {
                        Report("bad request: " + e.Message, log);
                        ctx.Response.StatusCode = 500;
                        answer = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", e.Message));
                    }
                    byte[] body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + new XElement(Soap + "Envelope",
                        new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", answer)).ToString(SaveOptions.DisableFormatting));
                    ctx.Response.ContentType = "text/xml; charset=utf-8";
                    ctx.Response.ContentLength64 = body.Length;
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        /// <summary>
        /// The PDF scheduler: every few seconds each converter that finished (Complete or Error)
        /// loses its jobs and is set back to Ready.
        /// </summary>
        static void Scheduler(string db, string log)
        {
            var context = new EntitiesModel(db);
            while (true)
            {
                try
                {
                    foreach (PdfConverter converter in DatabaseHelper.GetCompletedConverters(context).ToList())
                    {
                        DatabaseHelper.DeleteAllJobs(context, converter.PdfConverterId);
                        bool ready = DatabaseHelper.ConverterSetToReady(converter.PdfConverterId, context);
                        Report("scheduler: converter " + converter.Name + (ready ? " reset to Ready" : " not reset"), log);
                    }
                }
                catch (Exception e)
                {
                    Report("scheduler: " + e.Message, log);
                }
                Thread.Sleep(3000);
            }
        }

        /// <summary>
        /// What the website does when a user uploads a document: the document is stored in the
        /// website's upload folder as &lt;guid&gt;&lt;ext&gt; and a Ready job for a free converter is added.
        /// </summary>
        static int Upload(string db, string website, string file)
        {
            using (var context = new EntitiesModel(db))
            {
                AvailablePdfConverters available = DatabaseHelper.IsAnyPdfConverterAvailable(context);
                if (available.Count == 0 || available.AllOffline)
                {
                    Console.Error.WriteLine(available.ErrorMessage);
                    return 1;
                }
                PdfConverter converter = DatabaseHelper.GetFreeConverter(context);
                SkylineInstance instance = DatabaseHelper.GetSkylineDetailFromNodeName(context, website);
                if (converter == null || instance == null)
                {
                    Console.Error.WriteLine(converter == null ? "No PDF Converter is free" : "No website named " + website);
                    return 1;
                }
                Guid guid = Guid.NewGuid();
                string extension = Path.GetExtension(file);
                string filename = guid + extension;
                Directory.CreateDirectory(instance.UploadFolder);
                File.Copy(file, Path.Combine(instance.UploadFolder, filename));
                context.Add(new Job
                {
                    Guid = guid,
                    Filename = filename,
                    FileExtn = extension,
                    OriginalFilename = Path.GetFileName(file),
                    FileSize = (int)new FileInfo(file).Length,
                    StatusId = DatabaseHelper.GetStatusId("Ready", context),
                    SubmittedDate = DateTime.Now,
                    SkylineInstanceId = instance.SkylineInstanceId,
                    PdfConverterId = converter.PdfConverterId
                });
                context.SaveChanges();
                DatabaseHelper.SetNodeToBusy(context, converter);
                Console.WriteLine(guid + " " + filename + " -> " + converter.Name);
                return 0;
            }
        }
    }
}
