/*
 * Contract for one log output: a named channel that sends entries, accepts updated configuration
 * and can be stopped.
 */
using Solrinex.Infrastructure.Logging.Sending.Config;
using Solrinex.Infrastructure.Logging.Sending.Interfaces;

namespace Solrinex.Infrastructure.Logging.Sending
{
    public interface ILogChannel
    {
        string Name { get; }
        void SendLogMessage(ISolrinexLog logIfs);
        void UpdateConfiguration(ILogChannelConfiguration senderConfig);
        void Stop();
    }
}
