/*
 * Plain text logging contract with one method per level and one for exceptions.
 */
using System;

namespace Solrinex.Infrastructure.Logging.Sending
{
    public interface ILoggingLogger
    {
        void LogInfo(string msg);
        void LogException(Exception ex);
        void LogError(string msg);
        void LogDebug(string msg);
        void LogWarning(string msg);
    }
}
