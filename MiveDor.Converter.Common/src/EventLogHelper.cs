/*
 * Translates a converter log level into a Windows event entry type and writes one entry to the
 * Application event log, formatted as the source, a dash and the message, with event ID 101.
 */
using System;
using System.Diagnostics;
using static MiveDor.Converter.Common.ConverterEnums;

namespace MiveDor.Converter.Common
{
    public class EventLogHelper
    {
        public static void WriteEventLog(string error, string source, ErrLogType errorType)
        {
            // Error is the fallback for any ErrLogType value the switch does not match.
            EventLogEntryType entryType = EventLogEntryType.Error;
            switch (errorType)
            {
                case ErrLogType.Error:
                    entryType = EventLogEntryType.Error;
                    break;
                case ErrLogType.Information:
                    entryType = EventLogEntryType.Information;
                    break;
                case ErrLogType.Warning:
                    entryType = EventLogEntryType.Warning;
                    break;
            }

            using (EventLog eventLog = new EventLog("Application"))
            {
                eventLog.Source = "Skyline PDF Converter";
                eventLog.WriteEntry((source + " - " + error), entryType, 101);
            }
        }
    }
}
