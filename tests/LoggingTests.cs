/*
 * Tests three logging paths: a static framework logger whose output is read back through
 * TraceCapture, a message logger that posts to a private queue, and a sending logger that delivers
 * to channels named in App.config, including CaptureChannel. CaptureChannel stores each log it
 * receives in a static queue that is never cleared, so each test tags its messages with a fresh
 * GUID marker and filters by it. The remaining tests cover serialization: a data contract round
 * trip, JSON output for objects that fail to serialize, the convertor's flattening of context
 * fields, and the JSON text formatter.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Messaging;
using System.Runtime.Serialization;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Newtonsoft.Json.Linq;
using SOLRINEX.Framework.Logging;
using SOLRINEX.Framework.Logging.Entities;
using SOLRINEX.Framework.Logging.Entities.Data;
using FrameworkLogData = SOLRINEX.Framework.Logging.Entities.Data.SolrinexLogData;
using Solrinex.Infrastructure.Logging.Sending;
using Solrinex.Infrastructure.Logging.Sending.AppLogDetails;
using Solrinex.Infrastructure.Logging.Sending.Config;
using Solrinex.Infrastructure.Logging.Sending.Converters;
using Solrinex.Infrastructure.Logging.Sending.Entities.Data;
using Solrinex.Infrastructure.Logging.Sending.Entities.Logs;
using Solrinex.Infrastructure.Logging.Sending.EL.Formatters;
using Solrinex.Infrastructure.Logging.Sending.Interfaces;
using Xunit;
using FrameworkLogger = SOLRINEX.Framework.Logging.Logger;
using SendingLogger = Solrinex.Infrastructure.Logging.Sending.Logger;
using SendingSeverity = Solrinex.Infrastructure.Logging.Sending.Enums.LogSeverity;

namespace Solrinex.Tests
{
    /// <summary>Test channel named in App.config's solrinexLoggingConfiguration: keeps what it is sent.</summary>
    public class CaptureChannel : BaseLoggerChannel<ILogChannelConfiguration>
    {
        /// <summary>
        /// Static, so tests can read what was delivered without access to the instance the
        /// configuration creates; the queue is shared by all tests and never emptied.
        /// </summary>
        public static readonly ConcurrentQueue<ISolrinexLog> Sent = new ConcurrentQueue<ISolrinexLog>();

        public CaptureChannel(ILogChannelConfiguration config) : base(config)
        {
            _channelConfiguration = config;
        }

        /// <summary>
        /// Holds no resources, so stopping does nothing.
        /// </summary>
        public override void Stop()
        {
        }

        protected override void SendLogMessageInternal(ISolrinexLog log) => Sent.Enqueue(log);
    }

    /// <summary>
    /// Adds nothing to the base class, which reads settings from the XML node.
    /// </summary>
    public class CaptureChannelConfiguration : BaseLogChannelConfiguration
    {
        public CaptureChannelConfiguration(XmlNode node) : base(node)
        {
        }
    }

    public class FrameworkLoggerTests
    {
        [Fact]
        public void WritesEntriesThroughTheConfiguredListenerAndFormatter()
        {
            var marker = Guid.NewGuid().ToString("N");
            using (var trace = new TraceCapture())
            {
                FrameworkLogger.LogError("error " + marker);

                // Output has the form "[Category|Severity] message", and LogError writes under the
                // General category.
                Assert.Equal("[General|Error] error " + marker, trace.Find("error " + marker));
            }
        }

        [Fact]
        public void FiltersByTheCategorySourceLevel()
        {
            var marker = Guid.NewGuid().ToString("N");
            using (var trace = new TraceCapture())
            {
                // General lets Information through but not Verbose; an unknown category is disabled below Error.
                FrameworkLogger.LogDebug("debug " + marker);
                FrameworkLogger.LogInfoFormat("NoSuchCategory", "unknown {0}", marker);
                FrameworkLogger.LogInfo("info " + marker);

                // Entries are written synchronously, so once the last one is seen the others would be there too.
                Assert.NotNull(trace.Find("info " + marker));
                Assert.Null(trace.Find("debug " + marker, 0));
                Assert.Null(trace.Find("unknown " + marker, 0));
            }
        }

        [Fact]
        public void CriticalFormatTakesTheCategoryFirst()
        {
            var marker = Guid.NewGuid().ToString("N");
            using (var trace = new TraceCapture())
            {
                // The category comes first and the format string with its arguments after it, so
                // the entry shows Recovery instead of General.
                FrameworkLogger.LogCriticalFormat("Recovery", "critical {0}", marker);

                Assert.Equal("[Recovery|Critical] critical " + marker, trace.Find("critical " + marker));
            }
        }
    }

    public class MessageLoggerTests
    {
        private const string QueuePath = @".\private$\solrinex_tests_logs";

        /// <summary>
        /// The Info log must be held back by the configured maximum severity and the Error log
        /// sent; the logger's own log has no Data, so the Data != null filter leaves it out either
        /// way.
        /// </summary>
        [Fact]
        public void SendsLogsUpToTheMaximumSeverityToTheQueue()
        {
            var marker = Guid.NewGuid().ToString("N");
            // The formatter is given SolrinexLog, so Body deserializes to that type.
            using (var queue = new MessageQueue(QueuePath) { Formatter = new XmlMessageFormatter(new[] { typeof(SolrinexLog) }) })
            {
                MessageLogger.SendLogMessage(new SolrinexLog { Severity = LogSeverity.Info, Data = new FrameworkLogData { LogMessage = "info " + marker } });
                MessageLogger.SendLogMessage(new SolrinexLog { Severity = LogSeverity.Error, Data = new FrameworkLogData { LogMessage = "error " + marker } });
                MessageLogger.SendLogMessage(new SolrinexLog { Severity = LogSeverity.Error }, isLoggerLog: true);

                var received = new List<SolrinexLog>();
                try
                {
                    // Reads until a 2-second receive times out and throws, which ends the loop.
                    while (true)
                        received.Add((SolrinexLog)queue.Receive(TimeSpan.FromSeconds(2)).Body);
                }
                catch (MessageQueueException)
                {
                    // queue drained
                }

                // Keeps only this run's entries, because the queue may hold logs from other tests
                // or runs.
                var mine = received.Where(l => l.Data != null && l.Data.LogMessage.EndsWith(marker)).ToList();
                Assert.Single(mine);
                Assert.Equal(LogSeverity.Error, mine[0].Severity);
            }
        }
    }

    public class MessageLoggerDataTests
    {
        [Fact]
        public void ALogWithItsDataGoesThroughTheDataContractSerializer()
        {
            var log = new SolrinexLog { Severity = LogSeverity.Error, Data = new ExceptionLogData { LogMessage = "m", ExceptionName = "E", StackTrace = "st" } };
            // ExceptionLogData is listed as a known type, because Data is assigned an instance of
            // that subtype.
            var serializer = new DataContractSerializer(typeof(SolrinexLog), new[] { typeof(ExceptionLogData) });
            var stream = new MemoryStream();

            serializer.WriteObject(stream, log);
            stream.Position = 0;

            var data = Assert.IsType<ExceptionLogData>(((SolrinexLog)serializer.ReadObject(stream)).Data);
            // AdditionalData is built from the exception fields, so ExceptionName "E" and
            // StackTrace "st" give "ExceptionName: E, StackTrace: st".
            Assert.Equal("ExceptionName: E, StackTrace: st", data.AdditionalData);
        }
    }

    public class SendingLoggerTests
    {
        /// <summary>
        /// Of the four logs, only the tagged warning and the exception pass the channel filters in
        /// App.config, and they arrive in the order sent.
        /// </summary>
        [Fact]
        public void DeliversToConfiguredChannelsBySeverityAndTags()
        {
            var marker = Guid.NewGuid().ToString("N");
            var logger = new SendingLogger(new AppLogDetailsBase());

            logger.LogWarning("warning " + marker, new[] { "GPS" });
            logger.LogInfo("info " + marker, new[] { "gps" });
            logger.LogError("untagged " + marker);
            logger.LogException(new InvalidOperationException("boom " + marker), new[] { "billing" });

            var mine = CaptureChannel.Sent.Where(l => l.Data.Message.EndsWith(marker)).ToList();
            Assert.Equal(new[] { "warning " + marker, "boom " + marker }, mine.Select(l => l.Data.Message));
            // LogException records Critical severity and keeps the exception object itself.
            Assert.Equal(SendingSeverity.Critical, mine[1].Severity);
            Assert.IsType<InvalidOperationException>(mine[1].Data.Exception);
            Assert.Equal("SolrinexTests", mine[0].ApplicationName);
        }

        /// <summary>
        /// Next can point back to the same node, forming a loop, and Name always throws, so
        /// serializing a Node fails in two ways.
        /// </summary>
        private class Node
        {
            public Node Next { get; set; }
            public string Name => throw new InvalidOperationException("no name");
        }

        [Fact]
        public void ToJsonStringRecordsWhatFailsToSerializeInsteadOfFailing()
        {
            var loop = new Node();
            loop.Next = loop;
            // ToJsonString does not throw; it records the failures under
            // Utils.SerializationExceptionsFieldName.
            Assert.NotNull(JObject.Parse(loop.ToJsonString())[Utils.SerializationExceptionsFieldName]);

            // An array is wrapped in an object with a Data array, so the result still parses as a
            // JObject.
            var list = JObject.Parse(new[] { new Node() }.ToJsonString());
            Assert.IsType<JArray>(list["Data"]);
            Assert.NotNull(list[Utils.SerializationExceptionsFieldName]);
        }

        [Fact]
        public void ConvertorFlattensContextPropertiesAndRequestFields()
        {
            var log = new SolrinexLog<SolrinexLogWcfData>
            {
                Severity = SendingSeverity.Info,
                Tags = new[] { "a", "b" },
                Data = new SolrinexLogWcfData
                {
                    Message = "m",
                    Url = "http://localhost/svc",
                    ServiceName = "Units",
                    AdditionalProperties = new Dictionary<string, string> { { "context.ServiceName", "Explicit" }, { "context.Region", "EU" }, { "k", "v" } }
                }
            };

            // Keys prefixed "context." move into Context without the prefix and override the
            // ServiceName field, so "Explicit" wins over "Units". Other keys stay in Properties,
            // Url is copied into Context, Info becomes "Information" and the tags are joined with
            // commas.
            var formatted = new SolrinexLogToSolrinexFormattedLogConvertor().Convert(log);

            Assert.Equal("Information", formatted.LogLevel);
            Assert.Equal("a,b", formatted.Tags);
            Assert.Equal(new Dictionary<string, string> { { "k", "v" } }, formatted.Properties);
            Assert.Equal("EU", formatted.Context["Region"]);
            Assert.Equal("Explicit", formatted.Context["ServiceName"]);
            Assert.Equal("http://localhost/svc", formatted.Context["Url"]);
            Assert.Equal(Environment.MachineName, formatted.Environment["MachineName"]);
        }
    }

    public class ElChannelTests
    {
        [Fact]
        public void ElChannelWritesTheLogAsJsonThroughEnterpriseLibrary()
        {
            var marker = Guid.NewGuid().ToString("N");
            using (var trace = new TraceCapture())
            {
                // The web details' Ip must appear under Context, and the dictionary must appear
                // under Properties.
                new SendingLogger(new AppLogWebDetails { Ip = "127.0.0.1" }).LogError("el " + marker, new Dictionary<string, string> { { "k", "v" } });

                var json = JObject.Parse(trace.Find("el " + marker));
                Assert.Equal("el " + marker, (string)json["Message"]);
                Assert.Equal("Error", (string)json["LogLevel"]);
                Assert.Equal("127.0.0.1", (string)json["Context"]["Ip"]);
                Assert.Equal("v", (string)json["Properties"]["k"]);
                Assert.Equal("SolrinexTests", (string)json["ApplicationName"]);
            }
        }

        [Fact]
        public void JsonFormatterMapsAPlainEntryFieldByField()
        {
            // The Warning event type must map to LogLevel "Warning", and the extended property 5
            // must come out as the string "5".
            var entry = new LogEntry("plain", "Default", 0, 0, TraceEventType.Warning, "title", new Dictionary<string, object> { { "n", 5 } });

            var json = JObject.Parse(new JsonForElasticSearchTextFormatter().Format(entry));

            Assert.Equal("plain", (string)json["Message"]);
            Assert.Equal("Warning", (string)json["LogLevel"]);
            Assert.Equal("5", (string)json["Properties"]["n"]);
            Assert.Equal(Environment.MachineName, (string)json["Environment"]["MachineName"]);
        }
    }
}
