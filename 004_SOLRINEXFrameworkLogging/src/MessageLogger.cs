/*
 * Sends log records to a message queue named in app settings. The static constructor reads the
 * queue name, the severity ceiling and a sending switch once. SendLogMessage then checks each
 * record against these values before sending.
 */
using System.Configuration;
using System.Messaging;
using SOLRINEX.Framework.Logging.Entities;

namespace SOLRINEX.Framework.Logging
{
    public static class MessageLogger
    {
        private static readonly string logsQueueName;
        private static readonly bool enableLogsSending;
        private static readonly short maxSeverityToSend;

        private const short MaxSeverityToSendDefault = (short)LogSeverity.Error;

        static MessageLogger()
        {
            logsQueueName = ConfigurationManager.AppSettings["LogsQueueName"];

            short maxSeverityRead;
            // A missing or non-numeric value falls back to Error, so Security, Critical and Error
            // pass.
            if (short.TryParse(ConfigurationManager.AppSettings["MaxSeverityToSend"], out maxSeverityRead))
            {
                maxSeverityToSend = maxSeverityRead;
            }
            else
            {
                maxSeverityToSend = MaxSeverityToSendDefault;
            }

            bool enableLogsSendingRead;
            // A missing or unparseable value turns the switch off.
            if (bool.TryParse(ConfigurationManager.AppSettings["EnableLogsSending"], out enableLogsSendingRead))
            {
                enableLogsSending = enableLogsSendingRead;
            }
            else
            {
                enableLogsSending = false;
            }
        }

        public static void SendLogMessage(SolrinexLog log, bool isLoggerLog = false)
        {
            if (log == null)
                return;

            if (string.IsNullOrEmpty(logsQueueName))
                return;

            // Higher numbers are less severe: with a ceiling of 2, Warning (3) is dropped and
            // Critical (1) is sent.
            if ((short)log.Severity > maxSeverityToSend)
                return;

            // The switch gates only records flagged as the logger's own.
            if (isLoggerLog && !enableLogsSending)
                return;

            var messageQueue = new MessageQueue(logsQueueName);
            messageQueue.Send(log);
        }
    }
}
