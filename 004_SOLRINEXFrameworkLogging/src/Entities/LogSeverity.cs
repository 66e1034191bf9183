/*
 * Ordered from most to least severe, so lower values rank higher.
 */
namespace SOLRINEX.Framework.Logging.Entities
{
    public enum LogSeverity
    {
        Security,
        Critical,
        Error,
        Warning,
        Info,
        Verbose
    }
}
