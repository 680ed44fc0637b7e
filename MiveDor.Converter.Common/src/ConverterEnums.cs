/*
 * A nested enum of three severities, passed with each event log write.
 */
namespace MiveDor.Converter.Common
{
    public class ConverterEnums
    {
        public enum ErrLogType
        {
            Error = 0,
            Information = 1,
            Warning = 2
        }
    }
}
