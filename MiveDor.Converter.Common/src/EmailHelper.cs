/*
 * Sends mail over SMTP in three ways. SendMessage is fire-and-forget on a BackgroundWorker,
 * SendMessageNow blocks the caller, and SendMessageWithAttachment adds file attachments. Every
 * path first checks the recipient against ValidateEmailAddress and returns a readable status
 * string instead of throwing. SendEmail does the actual sending for both the blocking and the
 * worker paths. Its failure strings start with "! ", while the attachment path returns the bare
 * exception message.
 */
namespace MiveDor.Converter.Common
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Net.Mail;
    using System.Text.RegularExpressions;

    public class EmailHelper
    {
        #region Worker Thread
        /// <summary>
        /// Holds the status string of whichever background send finished last. All workers share
        /// it, so one send's result overwrites another's, and SendMessage itself never returns it.
        /// </summary>
        private static string _emailResult;

        public static void SendMessage(string serverAddress, string username, string password, string sendTo, string sendFrom,
                                       string sendSubject, string sendMessage)
        {
            // A new worker is created for each call, so several sends can run at once on pool
            // threads.
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += _bw_DoWork;
            bw.RunWorkerCompleted += _bw_RunWorkerCompleted;

            EmailSettings p = new EmailSettings
            {
                ServerAddress = serverAddress,
                Username = username,
                Password = password,
                To = sendTo,
                From = sendFrom,
                Subject = sendSubject,
                Message = sendMessage
            };

            // Returns at once; success or failure of this send shows up only in _emailResult.
            bw.RunWorkerAsync(p);
        }

        private static void _bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // _bw_DoWork catches its own exceptions and always assigns Result, so Result is a
            // string here when the work completes.
            _emailResult = e.Result.ToString();
        }

        /// <summary>
        /// Sends an e-mail immediately, blocking current thread until completed.
        /// </summary>
        /// <param name="serverAddress">Email Server Address.</param>
        /// <param name="sendTo">Recipient.</param>
        /// <param name="sendFrom">Sender.</param>
        /// <param name="sendSubject">Message subject.</param>
        /// <param name="sendMessage">Message body.</param>
        /// <returns>Results depending on email success or failure.</returns>
        public static string SendMessageNow(string serverAddress, string username, string password, string sendTo, string sendFrom, string sendSubject, string sendMessage)
        {
            return SendEmail(serverAddress, username, password, sendTo, sendFrom, sendSubject, sendMessage);
        }

        private static void _bw_DoWork(object sender, DoWorkEventArgs e)
        {
            EmailSettings p = (EmailSettings)e.Argument;
            string result;

            try
            {
                result = SendEmail(p.ServerAddress, p.Username, p.Password, p.To, p.From, p.Subject, p.Message);
            }
            catch (Exception ex)
            {
                // Failures are turned into a status string, so the completed handler still
                // receives a result instead of an error.
                result = "! EmailHelper error sending email: " + ex.Message;
            }

            e.Result = result;
        }
        #endregion



        /// <summary>
        /// Sends no credentials (Mono has no default logon credentials: setting
        /// UseDefaultCredentials throws there); every attachment entry must be a file path string.
        /// </summary>
        public static string SendMessageWithAttachment(string emailServer, string sendTo, string sendFrom, string sendSubject, string sendMessage, ArrayList attachments)
        {
            try
            {
                if (! ValidateEmailAddress(sendTo))
                {
                    return "Invalid recipient email address: " + sendTo;
                }

                using MailMessage email = new MailMessage(sendFrom, sendTo, sendSubject, sendMessage);
                // Mono's MailMessage.Dispose leaves the attachments' files open; the collection closes them.
                using AttachmentCollection files = email.Attachments;
                // Each entry is cast to string. A non-string entry, or a null list, throws inside
                // the try, and the exception message is returned as the status.
                foreach (object o in attachments)
                {
                    string path = (string)o;
                    // Every file is attached as application/octet-stream, whatever its real type.
                    Attachment data = new Attachment(path, "application/octet-stream");
                    email.Attachments.Add(data);
                }

                using SmtpClient server = new SmtpClient(emailServer);
                server.Send(email);

                return "Message sent to " + sendTo + " at " + DateTime.Now + ".";
            }
            catch (Exception ex)
            {
                // Unlike SendEmail, failures here carry no "! " prefix, so callers cannot tell
                // them apart from success by that marker.
                return ex.Message;
            }
        }

        public static bool ValidateEmailAddress(string emailAddress)
        {
            try
            {
                Regex emailFormat = new Regex(@"^\s*[\w.+-]+@[\w-]+(\.[\w-]+)*\.[a-zA-Z]{2,}\s*$");

                // A null address makes IsMatch throw ArgumentNullException, which the catch below
                // rethrows. Inside SendEmail it is then caught and returned as an error string.
                if (emailFormat.IsMatch(emailAddress))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private static string SendEmail(string serverAddress, string username, string password, string sendTo, string sendFrom, string sendSubject, string sendMessage)
        {
            try
            {
                if (!ValidateEmailAddress(sendTo))
                {
                    return "Invalid recipient email address: " + sendTo;
                }

                using MailMessage email = new MailMessage(sendFrom, sendTo, sendSubject, sendMessage);
                using SmtpClient emailClient = new SmtpClient(serverAddress);

                // Explicit credentials are used only when both username and password are
                // non-empty; otherwise none are sent (Mono has no default logon credentials).
                if (!String.IsNullOrEmpty(username) && !String.IsNullOrEmpty(password))
                {
                    emailClient.Credentials = new System.Net.NetworkCredential(username, password);
                }
                emailClient.Send(email);
                return "Message sent to " + sendTo + " at " + DateTime.Now + ".";
            }
            catch (Exception ex)
            {
                return "! EmailHelper error SendEmail: " + ex.Message;
            }
        }
    }
}
