/*
 * Common base for channel settings, read from the attributes of one channel's XML node.
 */
using Solrinex.Infrastructure.Logging.Sending.Enums;
using System.Xml;

namespace Solrinex.Infrastructure.Logging.Sending.Config
{
    public abstract class BaseLogChannelConfiguration : ILogChannelConfiguration
    {
        public virtual string Name { get; set; }
        public virtual string Type { get; set; }
        public virtual bool IsEnabled { get; set; }
        public virtual LogSeverity MaxSeverityToSend { get; set; }
        public virtual string TagsFilter { get; set; }

        public BaseLogChannelConfiguration()
        {

        }

        /// <summary>
        /// The name and type attributes are required and throw when absent. isEnabled defaults to
        /// false and maxSeverity to Debug, and a value that fails to parse throws.
        /// </summary>
        public BaseLogChannelConfiguration(XmlNode configNode)
        {
            Name = configNode.Attributes["name"].Value;
            Type = configNode.Attributes["type"].Value;
            IsEnabled = configNode.Attributes["isEnabled"] != null ? bool.Parse(configNode.Attributes["isEnabled"].Value) : false;
            // maxSeverity must name a LogSeverity member, matched case-sensitively, for example
            // "Warning".
            MaxSeverityToSend = configNode.Attributes["maxSeverity"] != null ? (LogSeverity)System.Enum.Parse(typeof(LogSeverity), configNode.Attributes["maxSeverity"].Value) : LogSeverity.Debug;
            TagsFilter = configNode.Attributes["tagsFilter"]?.Value;
        }
    }
}
