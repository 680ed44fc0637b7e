/*
 * Starts a listener for the website's service on a local port that writes to a temporary log,
 * sends one document status change through the External web-service client, and checks that the
 * log ends with the values that were sent.
 */
using System;
using System.IO;
using MiveDor.Converter.App.WebService;
using Xunit;

namespace MiveDor.Tests
{
    public class SiteTests
    {
        // The form's web-service client reports a document state to the website's External service.
        [Fact]
        public void DocumentStatusChangeReachesTheWebsite()
        {
            string log = Path.GetTempFileName();
            // The URL given to the client below must use the same host and port as this listener.
            var listener = SkylineSite.Site.Listen("127.0.0.1:8062", log);
            try
            {
                Guid guid = Guid.NewGuid();
                new External { Url = "http://127.0.0.1:8062/External/External.asmx" }.DocumentStatusChange(guid, 1234, 5, ".docx", "complete");
                // Trim drops trailing whitespace from the log. The expected tail is the state
                // followed by the guid, the two numbers and the extension, each separated by one
                // space.
                Assert.EndsWith(" complete " + guid + " 1234 5 .docx", File.ReadAllText(log).Trim());
            }
            finally
            {
                // Closing the listener frees the port for later runs, and deleting the log removes
                // the temporary file even when the assertion fails.
                listener.Close();
                File.Delete(log);
            }
        }
    }
}
