/*
 * Log categories, each pinned to an explicit integer value.
 */
namespace Solrinex.Infrastructure.Logging.Sending
{
    public enum LogCategory
    {
        General = 0,
        Backend = 1,
        Application = 2,
        Database = 3
    }
}
