/*
 * Carries one message's server, credentials, addresses, subject and body from SendMessage to the
 * background worker.
 */
namespace MiveDor.Converter.Common {
    public class EmailSettings {
        public string ServerAddress;

        public string Username;

        public string Password;

        public string To;

        public string From;

        public string Subject;

        public string Message;
    }
}
