using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;

namespace MiveDor.Converter.Common
{
    ///<summary>
    ///   Deals with all SQL work for database access.
    ///</summary>
    public class DatabaseHelper
    {
        /// <summary>
        /// Plain holder for one error row's display values: an optional date, the detail text, the
        /// converter name, the website URL and the name of the function that logged it.
        /// </summary>
        public class Errors
        {
            public DateTime? ErrorDate;
            public string ErrorDetail;
            public string PdfConverter;
            public string Url;
            public string ErrorFunction;

        }
        #region Methods used by multiple services

        /// <summary>
        /// Existence query on an exact name match. Unlike GetNodeDetails, neither side is
        /// lower-cased, so any case folding is left to the database comparison.
        /// </summary>
        public static bool IsPdfConverterConfigured(EntitiesModel dbContext, string name)
        {
            // for sync operations
            return dbContext.PdfConverters.Where(p => p.Name == name).Any();
        }

        /// <summary>
        /// GetFreeConverter orders by Priority descending. If two converters share a priority,
        /// which one it picks among them is not defined by that query, so this check lets callers
        /// avoid storing a duplicate.
        /// </summary>
        public static bool DoesPdfConverterPriorityExist(EntitiesModel dbContext, int priority)
        {
            // for sync operations
            return dbContext.PdfConverters.Where(p => p.Priority == priority).Any();
        }

         public static bool StatusTableExist(EntitiesModel dbContext)
        {
            try
            {
               // Counts every Status row. The method returns false both when the query throws (for
               // example, when the table is missing) and when the table exists but holds no rows.
               return (dbContext.Status.Select(s => s).Count() != 0);
            }
            catch (Exception)
            {
                // Any exception is treated as a missing table and written to the log rather than
                // passed on to the caller.
                ErrorLog("Status table does not exist", "StatusTableExist");
            }
            return false;
        }

        // Sets the current date and time to the StartTime of the current converter
        public static bool SetConverterStartTime(EntitiesModel context, Guid pdfConverterId)
        {
            try
            {
                // FirstOrDefault yields null when no converter has this id, which the next check
                // turns into a logged false result.
                PdfConverter node = (from c in context.PdfConverters where c.PdfConverterId == pdfConverterId select c).FirstOrDefault();
                
                if (node == null)
                {
                    ErrorLog("No PDF converter found for PdfConverterId " + pdfConverterId, "SetConverterStartTime");
                    return false;
                }
                // Local time is used here. GetStalledConverter measures elapsed time against
                // DateTime.Now, so both must stay in the same clock for the comparison to hold.
                node.StartTime = DateTime.Now; 
 
                // The tracked entity was changed in memory, and nothing reaches the database until
                // SaveChanges runs.
                context.SaveChanges();
                return true;

            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "SetConverterStartTime");
                return false;
            }
        }

        /// <summary>
        /// Returns null in two cases: when the converter exists with no StartTime (idle) and when
        /// no converter matches the id. Callers cannot tell these apart.
        /// </summary>
        public static DateTime? GetConverterStartTime(EntitiesModel dbContext, Guid pdfConverterId)
        {
            return (from p in dbContext.PdfConverters where p.PdfConverterId == pdfConverterId 
                    select p.StartTime).FirstOrDefault();  
        }

        public static bool IsConverterOnline(EntitiesModel dbContext, Guid pdfConverterId)
        {
            // FirstOrDefault over a bool yields false when no row matches, so an unknown id reads
            // as offline.
            return (from p in dbContext.PdfConverters where p.PdfConverterId == pdfConverterId 
                    select p.Online).FirstOrDefault();  
        }

        // Called from pdfConverter after receiving a file - set status to Ready
        public static bool SetJobToReady(EntitiesModel dbContext, Job job)
        {
            try
            {
                // The status is found by its display name. If no "Ready" row exists,
                // FirstOrDefault gives Guid.Empty and the job is stored with that id.
                // CheckStatuses seeds this name.
                Guid status = (from s in dbContext.Status where s.Name == "Ready" select s.StatusId).FirstOrDefault();

                // Only job.JobId is taken from the argument. The row is fetched again so that the
                // change is made on an entity tracked by this context.
                Job j = (from jobs in dbContext.Jobs where jobs.JobId == job.JobId
                         select jobs).FirstOrDefault();
                if (j != null)
                {
                    j.StatusId = status;
                    dbContext.SaveChanges();
                    return true;
                }
                // False means no job with that JobId is stored; no status change is made.
                return false;
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "SetJobToReady");
                return false;
            }
        }
        #endregion

        #region Methods called by the Wcf Service

        public static Guid GetAssignedPdfConverter(EntitiesModel dbContext, Guid jobId)
        {
            try
            {
                // Matches on the job's Guid column, not JobId. Returns Guid.Empty when no job
                // matches (the Guid default from FirstOrDefault) and also after a logged
                // exception.
                return (from j in dbContext.Jobs where j.Guid == jobId  select j.PdfConverterId).FirstOrDefault();
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "GetAssignedPdfConverter");
            }
            return Guid.Empty;
        }

        public static bool IsJobAssigned(EntitiesModel context, Guid jobId)
        {
            try
            {
                // True when any job carries this value in its Guid column.
                return (from j in context.Jobs where j.Guid == jobId select j).FirstOrDefault() != null;
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "IsJobAssigned");
                return false;
            }
        }

        public static bool IsJobFilenameAssigned(EntitiesModel context, string filename)
        {
            try
            {
                // Exact filename match. Any matching job, whatever its status or converter, counts
                // as assigned.
                if ( context.Jobs.Where(job => job.Filename == filename).Any())
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "IsJobFilenameAssigned");
                return false;
            }
        }

        public static Job GetJob(EntitiesModel context, Guid pdfConverterId)
        {
            try
            {
                // No ordering is applied, so if a converter has several jobs, which one comes back
                // is up to the database.
                Job j = context.Jobs
                       .Where(job => job.PdfConverterId == pdfConverterId)
                       .FirstOrDefault();

                if (j != null)
                    return j;
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "GetJob");
            }
            // Callers receive a placeholder Job whose JobId is Guid.Empty instead of null, both
            // when nothing matches and after an exception. Test JobId, not the reference.
            return new Job { JobId = Guid.Empty };
        }

        public static IQueryable<Job> GetAllJobs(EntitiesModel context, Guid pdfConverterId)
        {
            try
            {
                // The query is returned unexecuted; it runs, and can fail, only when the caller
                // enumerates it.
                return from job in context.Jobs
                       where job.PdfConverterId == pdfConverterId
                       select job;
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "GetAllJobs");
            }
            return null;
        }

        // Return all converters with a status of Complete or Error
        public static IQueryable<PdfConverter> GetCompletedConverters(EntitiesModel dbContext)
        {
            try
            {
                // get list of status id's which are either Complete or Error
                IQueryable<Guid> status = (from s in dbContext.Status
                                           where
                                               s.Name == "Complete" ||
                                               s.Name == "Error"
                                           select s.StatusId);

                // Picks converters that finished, with status Complete or Error, that are idle and
                // online and whose StartTime was cleared. SetConverterToComplete and
                // SetConverterToError leave a converter in exactly this state. Exceptions return
                // null without logging.
                return (from p in dbContext.PdfConverters
                        where status.Contains(p.StatusId) && p.Busy == false &&
                              p.Online && p.StartTime == null
                        select p);
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// // Get all jobs submitted more that 'seconds' seconds ago
        /// </summary>
        public static List<Job> GetStalledJobs(EntitiesModel context, int seconds) 
        {
            try
            {
                // The cutoff is measured back from now. For example, seconds = 300 at 10:05:00
                // gives 10:00:00, and only jobs submitted strictly before 10:00:00 are returned.
                DateTime timeout = DateTime.Now.AddSeconds(-seconds);
                IQueryable<Job> stalledJobs = context.Jobs
                                    .Where(job => job.SubmittedDate < timeout);
                // When no job is stalled, null is returned rather than an empty list. Any() and
                // ToList() each run a query.
                if (stalledJobs.Any())
                {
                    return stalledJobs.ToList();
                }
                return null;
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "GetStalledJobs");
                return null;
            }
        }

        // If seconds is provided, find a converter that has been running since 'seconds' elapsed
        public static PdfConverter GetStalledConverter(EntitiesModel dbContext, int seconds)
        {
            try
            {
                // Only converters both online and busy can count as stalled. Idle or offline rows
                // are never returned.
                IQueryable<PdfConverter> converter = (from p in dbContext.PdfConverters
                                                      where p.Online &&  p.Busy 
                                                      select p);

                if (converter.Any())
                {
                    foreach (PdfConverter con in converter)
                    {
                        // For example, seconds = 600 at 12:00 gives a compareTime of 11:50. A
                        // converter started at 11:45 is returned, one started at 11:55 is not, and
                        // a busy converter with no StartTime is skipped.
                        DateTime compareTime = DateTime.Now.AddSeconds(-seconds);
                        if (con.StartTime.HasValue)
                        {
                            DateTime time = con.StartTime.Value;
                            if (compareTime > time)
                            {
                                // The first converter past the limit in enumeration order is
                                // returned; the rest are not examined.
                                return con; // the running time is greater than the 'seconds' passed in
                            }
                        }
                    }

                }
                return null; // not running too long
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "GetStalledConverter");
                return null;
            }
        }


        // =========================================================================
        // When a job is received from skyline this method is called from the service
        // to see if there is a pdfconverter available to take the pdf
        // =========================================================================
        public static AvailablePdfConverters IsAnyPdfConverterAvailable(EntitiesModel dbContext)
        {
            // This method has no try/catch, so database exceptions reach the calling service.
            AvailablePdfConverters converters = new AvailablePdfConverters();
            IQueryable<PdfConverter> reader =
                from p in dbContext.PdfConverters
                select p;

            // With no converter rows at all, the result carries Count 0 and a message saying none
            // are installed.
            if (!reader.Any())
            {
                converters.Count = 0;
                converters.ErrorMessage = "There are no installed PDF Converters";
                return converters;
            }
            // Count always holds the total configured, online or not. It is reused by both
            // branches below.
            int count = reader.Count();
            string message = "Number of configured PDF Converters: " + count + Environment.NewLine;
            reader = dbContext.PdfConverters
                .Where(p => p.Online);

            if (reader.Count() > 0)
            {
                converters.AllOffline = false;
                // For example, with 3 converters configured and 2 online, Count is 3, Online is 2
                // and ErrorMessage is "Number of configured PDF Converters: 3" followed by a
                // newline.
                converters.Count = count;
                converters.Online = reader.Count();
                converters.ErrorMessage = message;
                return converters;
            }
            // No pdfConverter available, list all 
            foreach (PdfConverter pdfConverter in dbContext.PdfConverters)
            {
                // A status name lookup runs per converter. If the StatusId has no matching Status
                // row, the name is null and appears as nothing in the message.
                string status = (from s in dbContext.Status where s.StatusId == pdfConverter.StatusId select s.Name).FirstOrDefault();
                message += "PDF Converter on PC " + pdfConverter.Name + " is offline, ";
                message += pdfConverter.Busy ? "busy" : "not busy";
                // Concatenating a null StartTime yields an empty string, so a converter with no
                // start time shows nothing after "running since".
                message += ", it's status is " + status + " and it has been running since " + pdfConverter.StartTime;
                message += Environment.NewLine + Environment.NewLine;
            }
            converters.ErrorMessage = message;
            converters.Count = count;
            converters.AllOffline = true;
            return converters;
        }
        #endregion
        #region Methods called from the UI

        // This Method does not filter by PdfConverterId
        public static List<Job> GetJobs(EntitiesModel context)
        {
            try
            {
                // No filter or ordering is applied. Null, not an empty list, is returned when the
                // table has no jobs.
                IQueryable<Job> jobs = context.Jobs.Select(job => job);
                if (jobs.Any())
                {
                    return jobs.ToList();
                }
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "GetJobs");
            }
            return null;
        }

        public static IQueryable<ConversionHistory> GetHistory(EntitiesModel dbContext, DateTime fromDate, string converterName)
        {
            try
            {
                // The join is inner, so history rows whose converter no longer exists are dropped.
                // fromDate is inclusive, and rows come oldest first.
                var query = from ch in dbContext.ConversionHistories
                            join p in dbContext.PdfConverters on ch.PdfConverterId equals p.PdfConverterId
                            where ch.StartTime >= fromDate && p.Name == converterName
                            orderby ch.StartTime
                            select ch;
                return query;
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "GetHistory");
                return null;
            }
        }


        /// <summary>
        /// Deletes every error dated on or before the given date; the boundary is inclusive and it
        /// is an upper bound, not a start date.
        /// </summary>
        public static bool ClearErrorTable(EntitiesModel dbContext, DateTime fromDate)
        {
            try
            {
                IQueryable<Error> results =  dbContext.Errors.Where(e => e.Date <= fromDate);

                dbContext.Delete(results);

                dbContext.SaveChanges();
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "ClearErrorTable");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes every job for every converter. The out message is empty on success and holds the
        /// exception text on failure.
        /// </summary>
        public static bool ClearJobsTable(EntitiesModel dbContext, out  string errorMessage)
        {
            try
            {
                IQueryable<Job> jobs = dbContext.Jobs.Select(j => j);
                // When the table is already empty, the delete and save are skipped and the call
                // still succeeds.
                if (jobs.Any())
                {
                    dbContext.Delete(jobs);
                    dbContext.SaveChanges();
                }
                errorMessage = string.Empty;
                return true;
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return false;
            }
        }

        // Clears any stalled pdfconverters on starting up the SkylineConverter
        public static bool ClearPdfConvertersStartTime(EntitiesModel dbContext, out string errorMessage)
        {
            // Clearing StartTime makes converters eligible again for GetFreeConverter and
            // GetCompletedConverters, and hides them from GetStalledConverter, which skips rows
            // without a start time.
            try
            {
                IQueryable<PdfConverter> converters = dbContext.PdfConverters.Select(p => p);
                if (converters.Any())
                {
                    foreach (PdfConverter converter in converters)
                    {
                        // Only StartTime is reset. Busy, Online and StatusId keep their stored
                        // values.
                        converter.StartTime = null;
                    }
                    dbContext.SaveChanges();
                }

            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return false;
            }
            errorMessage = string.Empty;
            return true;
        }

        // Get the list of PDF converters and populate the listview 
        public static IQueryable<object> GetPdfConverters(EntitiesModel dbContext)
        {
            try
            {
                // The inner join on Status leaves out any converter whose StatusId has no matching
                // Status row.
                var query = from p in dbContext.PdfConverters
                            join s in dbContext.Status on p.StatusId equals s.StatusId 
                            
                        select new
                        {
                            Name = p.Name , 
                            Priority = p.Priority ,
                            Busy = p.Busy , 
                            Online = p.Online,
                            Status = s.Name };
                return query;
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "GetPdfConverters");
                return null;
            }
        }

        public static List<string> GetPdfConverterNames(EntitiesModel dbContext)
        {
            try
            {
                // Names are sorted ascending and materialised here, so the query runs before
                // returning.
                return  (from n in dbContext.PdfConverters.OrderBy(n => n.Name)
                            select n.Name).ToList();
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "GetPdfConverterNames");
                return null;
            }
        }

        public static List<SkylineWebsite> GetSkylineInstances(EntitiesModel dbContext)
        {
            try
            {
                // Column names are remapped, for example SkylineName to Name, SkylineUrl to URL
                // and UploadedDriverFolder to DriverFolder. Code reading SkylineWebsite depends on
                // this mapping.
                return (from s in dbContext.SkylineInstances
                        select new SkylineWebsite()
                        {
                            SkylineInstanceId = s.SkylineInstanceId,
                            Name = s.SkylineName,
                            URL = s.SkylineUrl,
                            UploadFolder = s.UploadFolder,
                            DocumentsFolder = s.DocumentsFolder,
                            ErrorsFolder = s.ErrorsFolder,
                            DriverFolder = s.UploadedDriverFolder,
                            Online = s.Online
                        }).ToList();
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "GetSkylineInstances");
                return null;
            }
        }

        // Get the jobs with their status and website for the jobs grid, oldest first
        public static IQueryable<object> GetJobDetails(EntitiesModel dbContext)
        {
            try
            {
                // Both joins are left joins (into plus DefaultIfEmpty), so a job is still listed
                // when its status or website row is missing, with Status or SkylineUrl set to
                // null.
                var query = from j in dbContext.Jobs
                            join s in dbContext.Status on j.StatusId equals s.StatusId into js
                            from s in js.DefaultIfEmpty()
                            join w in dbContext.SkylineInstances on j.SkylineInstanceId equals w.SkylineInstanceId into jw
                            from w in jw.DefaultIfEmpty()
                            orderby j.SubmittedDate
                            select new
                            {
                                DocumentName = j.OriginalFilename,
                                JobGuid = j.Guid,
                                FileSize = j.FileSize,
                                Status = s == null ? null : s.Name,
                                SubmittedDate = j.SubmittedDate,
                                SkylineUrl = w == null ? null : w.SkylineUrl
                            };
                return query;
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "GetJobDetails");
                return null;
            }
        }

        public static IQueryable<object> GetErrors(EntitiesModel dbContext, DateTime fromDate)
        {
            // A null converter name means no converter filter: errors from every converter, and
            // those tied to none, are included.
            return GetErrors(dbContext, fromDate, null);
        }

        // Errors dated from fromDate on, newest first, for one converter or (null) for all;
        // errors with no converter or website are still listed
        public static IQueryable<object> GetErrors(EntitiesModel dbContext, DateTime fromDate, string converterName)
        {
            try
            {
                // The left joins keep errors with no converter or website. The null checks in the
                // projection turn those into null column values.
                var query = from err in dbContext.Errors
                            join p in dbContext.PdfConverters on err.PdfConverterId equals p.PdfConverterId into ep
                            from p in ep.DefaultIfEmpty()
                            join s in dbContext.SkylineInstances on err.SkylineInstanceId equals s.SkylineInstanceId into es
                            from s in es.DefaultIfEmpty()
                            where err.Date >= fromDate && (converterName == null || (p != null && p.Name == converterName))
                            orderby err.Date descending
                            select new
                            {
                                Error_Date = err.Date,
                                Error_Detail = err.Error1,
                                PDF_Converter = p == null ? null : p.Name,
                                URL = s == null ? null : s.SkylineUrl,
                                Error_Function = err.Function
                            };
                return query;
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "GetErrors");
                return null;
            }
        }

        #endregion
        #region Methods called from the pdf converter service

        // Called once only when the Pdfconverter starts 
        public static bool InitialiseConverter(EntitiesModel dbContext, Guid pdfConverterId)
        {
            try
            {
                // Falls back to Guid.Empty if no "Ready" status exists, like the other name
                // lookups in this class.
                Guid ready = (from s in dbContext.Status where s.Name == "Ready" select s.StatusId).FirstOrDefault();

                PdfConverter node =(from p in dbContext.PdfConverters
                       where p.PdfConverterId == pdfConverterId
                       select p).FirstOrDefault();
                if (node != null)
                {
                    // Resets the row to a fresh idle state: not busy, online, Ready, no start time
                    // and ServiceStartCount 0. That matches every filter in GetFreeConverter, so
                    // the converter can be chosen right after this save.
                    node.Busy = false;
                    node.Online = true;
                    node.StatusId = ready;  
                    node.StartTime = null;   
                    node.ServiceStartCount = 0;
                    dbContext.SaveChanges();
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "InitialiseConverter"); 
            }
            return false;
        }

        // Called from the pdfconverter only when the service stops
        public static bool SetConverterOffline(EntitiesModel context, Guid pdfConverterId)
        {
            try
            {
                // Only the Online flag is changed. Busy, status and StartTime keep their values,
                // so the row still shows what it was doing when it went offline.
                PdfConverter node = context.PdfConverters
                       .Where(pdfConverter => pdfConverter.PdfConverterId == pdfConverterId)
                       .FirstOrDefault();
                if (node != null)
                {
                    node.Online = false;
                    context.SaveChanges();
                    return true;
                }
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "SetConverterOffline");
            }
            return false;
        }

        /// <summary>
        /// This method has no try/catch, so exceptions reach the caller. SaveChanges runs even when
        /// no instance matched, which then saves nothing from this method.
        /// </summary>
        public static void SetInstanceOffline(EntitiesModel dbContext, string name)
        {
            SkylineInstance instance = dbContext.SkylineInstances
                .Where(si => si.SkylineName == name)
                .FirstOrDefault();
            if (instance != null)
            {
                instance.Online = false;
            }

            dbContext.SaveChanges();

        }

        public static void SetNodeToBusy(EntitiesModel context, PdfConverter node)
        {
            try
            { 
                // First() throws when no row matches. That exception is caught and logged, and the
                // caller gets no signal.
                PdfConverter converter = context.PdfConverters
                       .Where(pdfConverter => pdfConverter.PdfConverterId == node.PdfConverterId)
                       .First();
                // Only Busy is set. StartTime is recorded separately by SetConverterStartTime, and
                // GetStalledConverter needs both to flag a converter.
                converter.Busy = true;
                context.SaveChanges();
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "SetNodeToBusy");
            }
        }

        #endregion


        /// <summary>
        /// Note the argument order (id first, then context), unlike most methods here. Exceptions
        /// return false without being logged.
        /// </summary>
        public static bool SetConverterToComplete(Guid pdfConverterId, EntitiesModel dbContext)
        {
            try
            {
                Guid statusId = (from s in dbContext.Status where s.Name == "Complete" select s.StatusId).FirstOrDefault();
                 
                PdfConverter converter = (from p in dbContext.PdfConverters
                                      where p.PdfConverterId == pdfConverterId
                                      select p).FirstOrDefault();
                if (converter != null)
                {
                    // Clearing StartTime and Busy while keeping the converter online puts it in
                    // the exact state that GetCompletedConverters selects.
                    converter.StartTime = null;  
                    converter.StatusId = statusId;
                    converter.Busy = false;
                    converter.Online = true;
                    dbContext.SaveChanges();
                    return true;
                }


            }
            catch (Exception)
            {
                return false; 
            }
            return false;


        }


        /// <summary>
        /// Mirrors SetConverterToComplete but stores the "Error" status. GetCompletedConverters
        /// picks the converter up the same way.
        /// </summary>
        public static bool SetConverterToError(Guid pdfConverterId, EntitiesModel dbContext)
        {
            try
            {
                Guid errorStatusId = (from s in dbContext.Status where s.Name == "Error" select s.StatusId).FirstOrDefault();

                PdfConverter converter = (from p in dbContext.PdfConverters
                                          where p.PdfConverterId == pdfConverterId
                                          select p).FirstOrDefault();
                if (converter != null)
                {
                    converter.StartTime = null;  
                    converter.StatusId = errorStatusId;
                    converter.Busy = false;
                    converter.Online = true;
                    dbContext.SaveChanges();
                    return true;
                }

            }
            catch (Exception)
            {
                return false;
            }
            return false;
             
        }

        // Checks for erroneous entried - SHOULD NEVER HAPPEN
        public static bool ConverterHasJob(Guid pdfConverterId, EntitiesModel dbContext)
        {
            // No try/catch here. True when any job row references this converter.
            return (dbContext.Jobs.Where(j => j.PdfConverterId == pdfConverterId).Any()); 
        }

        public static bool ConverterSetToReady(Guid pdfConverterId, EntitiesModel dbContext)
        {
            // The Ready id is looked up before the job check because the final comparison uses it
            // in both branches.
            Guid readyStatusId = (from s in dbContext.Status where s.Name == "Ready" select s.StatusId).FirstOrDefault();
 
            // The converter is moved to Ready only when it has no jobs. With a job still assigned,
            // nothing is written.
            if (!dbContext.Jobs.Where(j => j.PdfConverterId == pdfConverterId).Any())
            {
                PdfConverter converter = (from p in dbContext.PdfConverters
                                          where p.PdfConverterId == pdfConverterId
                                          select p).FirstOrDefault();
                if (converter != null)
                {
                    converter.StatusId = readyStatusId;
                    dbContext.SaveChanges();
                    return true;
                }
            }
            // The result reports the stored state, not whether this call changed it. For example,
            // a converter holding a job but already Ready returns true, and one holding a job in
            // Complete returns false.
            return ((from p in dbContext.PdfConverters
                     where p.PdfConverterId == pdfConverterId
                     select p.StatusId).FirstOrDefault() == readyStatusId);
        }

        // Deletes all jobs assigned to the converter
        public static bool DeleteAllJobs(EntitiesModel context, Guid pdfConverterId)
        {
            try
            {
                // Removes every job assigned to this converter. When it has none, the call still
                // returns true.
                IQueryable<Job> result = context.Jobs.Where(j => j.PdfConverterId == pdfConverterId);
                context.Delete(result);
                context.SaveChanges();
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "DeleteAllJobs");
                return false;
            }
            return true;
        }

        public static bool DeleteJob(EntitiesModel dbContext, Guid jobId)
        {
            try
            {
                // Matches on JobId, not the Guid column used by IsJobDeleted and IsJobAssigned.
                Job job = dbContext.Jobs.
                    Where(j => j.JobId == jobId).
                    FirstOrDefault();
                // A missing job is not an error: the method still returns true.
                if (job != null)
                {
                    dbContext.Delete(job);
                    dbContext.SaveChanges();

                }
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "DeleteJob");
                return false;
            }
            return true;
        }

        public static bool IsJobDeleted(EntitiesModel context, Guid jobId)
        {
            try
            {
                // Polls the Guid column until the job disappears. Thread.Sleep blocks the calling
                // thread for the whole wait.
                IQueryable<Job> jobs = context.Jobs.Where(job => job.Guid == jobId);
                int attempts = 0;
                while (jobs.Any())
                {
                    attempts++;
                    Thread.Sleep(1000);
                    // attempts is raised before each one-second sleep and tested after it. False
                    // is therefore returned after the eleventh sleep, about 11 seconds, if the row
                    // is still present.
                    if (attempts > 10)
                    {
                        ErrorLog("The deleted job ID " + jobId + " was still in the database after 10 seconds", "IsJobDeleted"); 
                        return false;
                    }
                    jobs = context.Jobs.Where(job => job.Guid == jobId);
                }
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "IsJobDeleted");
                return false;
            }
            return true;
        }

        // Updates the status of the converter and the current job
        public static bool UpdatePdfConverterStatus(EntitiesModel context, PdfConverter node)
        {
            try
            {
                // The five state fields are copied from the caller's object onto the tracked row,
                // so the caller's values overwrite whatever is stored.
                PdfConverter converter = context.PdfConverters
                       .Where(pdfConverter => pdfConverter.PdfConverterId == node.PdfConverterId)
                       .FirstOrDefault();
                if (converter != null)
                {
                    converter.StatusId = node.StatusId;
                    converter.Online = node.Online;
                    converter.Busy = node.Busy;
                    converter.StartTime = node.StartTime;
                    converter.ServiceStartCount = node.ServiceStartCount;
                    context.SaveChanges();
                }
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "UpdatePdfConverterStatus"); 
                return false;
            }
            // This second step copies the converter's StatusId onto its first job, so the job
            // shows the same stage. It is saved separately, and a failure here returns false after
            // the converter change has already been saved.
            try
            {
                Job job = context.Jobs
                    .Where(j => j.PdfConverterId == node.PdfConverterId)
                    .FirstOrDefault();

                if (job != null)
                {
                    job.StatusId = node.StatusId;
                }
                context.SaveChanges();
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error 2: " + e.Message, "UpdatePdfConverterStatus");
                return false;
            }
            return true;
        }

        public static void AddError(EntitiesModel dbContext, Error error)
        {
            try
            {
                // Adding and saving happen together. A failure is written to the log file only, so
                // the error row may be lost without notice to the caller.
                dbContext.Add(error); 
                dbContext.SaveChanges();
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "AddError"); 
            }
        }

        public static SkylineInstance GetSkylinInstanceFromJob(EntitiesModel context, Job job)
        {
            // The new empty instance is returned only when the query throws. When no row matches,
            // FirstOrDefault replaces it with null.
            SkylineInstance skylineInstance = new SkylineInstance();

            try
            {
                skylineInstance = context.SkylineInstances
                    .Where(s => s.SkylineInstanceId == job.SkylineInstanceId).FirstOrDefault();
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "GetSkylinInstanceFromJob"); 
            }
            return skylineInstance;
        }

        public static SkylineInstance GetFirstSkylinInstance(EntitiesModel context)
        {
            SkylineInstance skylineInstance = new SkylineInstance();

            try
            {
                // No ordering is applied, so which record comes first when several exist is up to
                // the database. An empty table gives null, and an exception gives an empty new
                // instance.
                skylineInstance = context.SkylineInstances
                    .Select(s => s)
                    .FirstOrDefault();

                // return first record if multiple exist
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "GetFirstSkylinInstance"); 
            }
            return skylineInstance;
        }

        public static SkylineInstance GetSkylineDetailFromNodeName(EntitiesModel context, string name)
        {
            try
            {
                // First() throws when no instance has this name. That exception is logged and
                // turned into null.
                return context.SkylineInstances
                    .Where(skylineInstance => skylineInstance.SkylineName == name)
                    .First();  
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "GetSkylineDetailFromNodeName"); 
                return null;
            }
        }

        // Get the node specific section for the client
        public static PdfConverter GetNodeDetails(EntitiesModel context, string name)
        {
            PdfConverter pdfConverter = new PdfConverter();
            try
            {
                // Both sides are lower-cased, so the name match ignores case. As with the methods
                // above, no match yields null, and only an exception leaves the new empty object.
                pdfConverter = context.PdfConverters
                    .Where(p => p.Name.ToLower() == name.ToLower())
                    .FirstOrDefault();
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "GetNodeDetails"); 
            }
            return pdfConverter;
        }

        public static void SaveObjectToDb(EntitiesModel context, object obj)
        {
            try
            {
                // Adds any entity type the context accepts. Failures are logged and not reported
                // to the caller.
                context.Add(obj);
                context.SaveChanges();
            }
            catch(Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "SaveObjectToDb"); 
            }
        }

        public static bool RemoveJob(EntitiesModel dbContext, Guid jobId)
        {
            try
            {
                // FirstOrDefault gives null when no job matches, and that null is passed straight
                // to Delete. The outcome depends on the context's handling and ends up either as
                // true or as a logged false.
                Job job = dbContext.Jobs
                                .Where(j => j.JobId == jobId)
                                .FirstOrDefault();
                dbContext.Delete(job);
                dbContext.SaveChanges();
                return true;
                }
                
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "RemoveJob"); 
            }
            return false;
        }

        // From the SkylineData service gets the skyline instance detail
        public static List<SkylineInstance> GetSkylineInstanceDetails(EntitiesModel context)
        {
            try
            {
                // Returns the full entity rows, unlike GetSkylineInstances, which projects them
                // into SkylineWebsite.
                return (from s in context.SkylineInstances
                                               select s).ToList(); 

            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "GetSkylineInstanceDetails"); 
            }
            return null;
        }


        public static PdfConverter GetFreeConverter(EntitiesModel dbContext)
        {
            try
            {
                // Guid.Empty is used if "Ready" is missing, in which case only converters stored
                // with an empty StatusId can match.
                Guid ready = (from s in dbContext.Status where s.Name == "Ready" select s.StatusId).FirstOrDefault();

                // A converter is free only when it is not busy, is online, is at Ready and has no
                // start time. The highest Priority wins; for example, free converters with
                // priorities 1, 5 and 3 give the one with 5. Null comes back when none qualify.
                PdfConverter converter =
                (from p in dbContext.PdfConverters
                where !p.Busy
                        && p.Online
                        && p.StatusId == ready
                        && p.StartTime == null     
                 
                 orderby p.Priority descending

                 select p).FirstOrDefault();
                return converter;
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "GetFreeConverter");
            }
    
            return null;
        }
        #region Initialisation Methods
        public static bool IsServerConnected(string connectionString, out string error)
        {
            // The connection is opened only as a reachability test and disposed by the using
            // block. It is built outside the try and only SqlException is caught, so other
            // exception types reach the caller.
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                try
                {
                    con.Open();
                    error = string.Empty;
                    return true;
                }
                catch (SqlException e)
                {
                    error = e.Message;
                    return false;
                }
            }
        }

        public static bool CheckStatuses(EntitiesModel dbContext, out string errorMessage)
        {
            // The status names other methods look up by string ("Ready", "Complete", "Error") must
            // be among these. Renaming one here breaks those lookups.
            List<string> statusList = new List<string>
                {
                    "Ready",
                    "Moving File to node",
                    "Creating Pdf",
                    "Creating Thumbnails",
                    "Resizing Thumbnails",
                    "Moving files to Skyline",
                    "Complete",
                    "Error"
                };
            try
            {
                foreach (string statusName in statusList)
                {
                    // One query per name. Existing rows are never changed, and only missing names
                    // are queued for insert.
                    IQueryable<Status> result = dbContext.Status.Where(s => s.Name == statusName);
                    if (result.FirstOrDefault() == null)
                    {
                        var status = new Status { Name = statusName };
                        dbContext.Add(status);
                    }
                }
                // All queued inserts are saved by this single call after the loop. If every name
                // already exists, it saves nothing.
                dbContext.SaveChanges();
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "CheckStatuses");
                errorMessage = e.Message;
                return false;
            }
            errorMessage = string.Empty;
            return true;
        }

        public static Guid GetStatusId(string statusName, EntitiesModel dbContext)
        {
            try
            {
                // Guid.Empty is returned both when the name is unknown and after a logged
                // exception.
                return (from s in dbContext.Status where s.Name == statusName select s.StatusId).FirstOrDefault();
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error: " + e.Message, "GetStatusId");
            }
            return Guid.Empty;
        }

        private static bool CanLogin(string sqlConnection)
        {
            try
            {
                // Reads every UserName from the [User] table and discards the values. The result
                // only shows that the connection's login could open and run the query.
                // CommandTimeout is in seconds.
                using (SqlConnection conn = new SqlConnection(sqlConnection))
                {
                    SqlCommand cmd = conn.CreateCommand();
                    cmd.CommandText = "SELECT UserName FROM [User]";
                    cmd.CommandTimeout = 999;

                    conn.Open();
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            reader.GetString(0);
                        }
                    }
                    conn.Close();
                }
                return true;
            }
            catch (SqlException)
            {
                // Only SqlException maps to false; other exception types propagate.
                return false;
            }
        }

        public static DbOperation NonQuery(string connection, string sql)
        {
            try
            {
                // The connection is opened per call and disposed by the using block.
                using (SqlConnection conn = new SqlConnection(connection))
                {
                    SqlCommand cmd = conn.CreateCommand();
                    cmd.CommandText = sql;
                    cmd.CommandTimeout = 999;

                    conn.Open();
                    cmd.ExecuteNonQuery();
                    return DbOperation.Success;
                }
            }
            catch (Exception)
            {
                // Every exception, whatever its cause (syntax, timeout, permissions), is reported
                // as PermissionIssue.
                return DbOperation.PermissionIssue;
            }

        }

        public static DbOperation CheckDatabaseExists(SqlConnection tmpConn, string databaseName)
        {
            try
            {
                string sqlCreateDbQuery = "SELECT database_id FROM sys.databases WHERE Name = @databaseName";
                // The using block disposes the caller's connection, so that SqlConnection cannot
                // be reused after this call.
                using (tmpConn)
                {
                    using (SqlCommand sqlCmd = new SqlCommand(sqlCreateDbQuery, tmpConn))
                    {
                        // The name is sent as a parameter. A null name is sent as DBNull, which
                        // matches no row.
                        sqlCmd.Parameters.AddWithValue("@databaseName", (object)databaseName ?? DBNull.Value);
                        tmpConn.Open();
                        // ExecuteScalar returns null when no database has the name, so databaseId
                        // stays 0 and the result is DatabaseNotExists. Exceptions map to the same
                        // result after logging.
                        object resultObj = sqlCmd.ExecuteScalar();
                        int databaseId = 0;
                        if (resultObj != null)
                        {
                            Int32.TryParse(resultObj.ToString(), out databaseId);
                        }
                        tmpConn.Close();
                        return (databaseId > 0) ? DbOperation.Success : DbOperation.DatabaseNotExists;
                    }
                }
            }
            catch (Exception e)
            {
                ErrorLog("Unexpected error looking for database " + databaseName + " : " + e.Message, "CheckDatabaseExists");
                return DbOperation.DatabaseNotExists;
            }
        }

        public static DbOperation ExecuteBatchNonQuery(string sql, SqlConnection conn, out string errorMessage)
        {
            string sqlBatch = string.Empty;
            SqlCommand cmd = null;

            try
            {
                cmd = new SqlCommand(string.Empty, conn);
                // The connection is opened once for all batches. An open failure is reported as
                // LoginFailed before any SQL runs.
                conn.Open();
            }
            catch (SqlException e)
            {
                errorMessage = e.Message;
                return DbOperation.LoginFailed;
            }

            sql += "\nGO";   // make sure last batch is executed.
            try
            {
                // Splitting on both \n and \r with RemoveEmptyEntries handles CRLF text without
                // creating empty lines, but blank lines are also dropped from the batch text.
                foreach (string line in sql.Split(new[] { "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // Only a line that is exactly GO, ignoring case and surrounding spaces, ends a
                    // batch. For example, "CREATE TABLE A(x int)\nGO\nINSERT ..." plus the
                    // appended GO runs as two commands, while "GO 5" stays inside the batch.
                    if (line.ToUpperInvariant().Trim() == "GO")
                    {
                        // Consecutive GO lines produce empty batches, which are skipped instead of
                        // being sent.
                        if (!string.IsNullOrEmpty(sqlBatch))
                        {
                            cmd.CommandText = sqlBatch;
                            cmd.ExecuteNonQuery();
                        }
                        sqlBatch = string.Empty;
                    }
                    else
                    {
                        sqlBatch += line + "\n";
                    }
                }
            }
            catch (SqlException e)
            {
                // Batches run before the failing one stay applied. Only SqlException is caught
                // here; other exceptions still pass through the finally.
                errorMessage = e.Message;
                return DbOperation.Error;
            }
            finally
            {
                conn.Close();
            }
            errorMessage = string.Empty;
            return DbOperation.Success;
        }

        public static bool DeleteSkylineConverterDatabase(string connectionString, out string errorMessage)
        {
            SqlConnection myConn = new SqlConnection(connectionString);
            // The connection is opened outside the try, so connection failures propagate instead
            // of setting errorMessage.
            myConn.Open();
            try
            {
                // Switching to master first is needed because a database cannot be dropped while
                // this session is using it.
                SqlCommand cmd = new SqlCommand("USE master", myConn) { CommandType = System.Data.CommandType.Text };
                cmd.ExecuteNonQuery();

                // Single-user mode with ROLLBACK IMMEDIATE rolls back and disconnects other
                // sessions so the DROP is not blocked. The database name is fixed here, whatever
                // the connection string names.
                cmd = new SqlCommand("ALTER DATABASE [SkylineConverter] SET SINGLE_USER WITH ROLLBACK IMMEDIATE;", myConn) { CommandType = System.Data.CommandType.Text };
                cmd.ExecuteNonQuery();

                cmd = new SqlCommand("DROP DATABASE [SkylineConverter]", myConn) { CommandType = System.Data.CommandType.Text };
                cmd.ExecuteNonQuery();

                myConn.Close();
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                myConn.Close();
                return false;
            }
            errorMessage = string.Empty;
            return true;
        }

        #endregion


        private static void ErrorLog(string errorMessage, string function)
        {
            // Each logged line is the local timestamp, a tab, the function name and the message,
            // passed to DebugHelper with the file name DatabaseHelper.txt. Every logging catch in
            // this class goes through here.
            DebugHelper.LogMessage((DateTime.Now) + "\t" + function + ": " + errorMessage, "DatabaseHelper.txt");
        }
    }
}
