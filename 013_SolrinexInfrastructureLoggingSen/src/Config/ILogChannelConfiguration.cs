/*
 * Settings exposed by each log channel: name, type, enabled switch, maximum severity to send and a
 * tags filter string.
 */
using Solrinex.Infrastructure.Logging.Sending.Enums;

namespace Solrinex.Infrastructure.Logging.Sending.Config
{
    public interface ILogChannelConfiguration
    {
        string Name { get; set; }
        string Type { get; set; }
        bool IsEnabled { get; set; }
        LogSeverity MaxSeverityToSend { get; set; }
        string TagsFilter { get; set; } 
    }
}
