/*
 * Plain data holder with two counts, an all-offline flag and an error message.
 */
namespace MiveDor.Converter.Common {
    public class AvailablePdfConverters {
        public int Count;

        public int Online;

        public bool AllOffline;

        public string ErrorMessage;
    }
}
