/*
 * Reads the channels element as raw XML and turns each non-comment child into a channel
 * configuration object. DeserializeElement stores the node, and the first read of Channels builds
 * the list once under a lock and caches it.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Xml;

namespace Solrinex.Infrastructure.Logging.Sending.Config
{
    public class LogChannelsConfigurationElement : ConfigurationElement
    {
        private List<ILogChannelConfiguration> _channels;
        public XmlNode Node;
        private static readonly object Locker = new object();

        /// <summary>
        /// Bypasses the usual attribute mapping by loading the element's whole subtree into its own
        /// document, whose first child is the channels element itself.
        /// </summary>
        protected override void DeserializeElement(XmlReader reader, bool serializeCollectionKey)
        {
            var xmlConf = new XmlDocument();
            xmlConf.Load(reader.ReadSubtree());
            Node = xmlConf.FirstChild;
        }

        public List<ILogChannelConfiguration> Channels
        {
            get
            {
                if (_channels == null)
                    lock (Locker)
                        if (_channels == null)
                            SetSenders();

                return _channels;
            }
        }

        private void SetSenders()
        {
            // The list is filled locally and assigned only when complete, so another thread never
            // sees it half built through the unlocked first check.
            var channels = new List<ILogChannelConfiguration>();

            if (Node?.ChildNodes == null) { _channels = channels; return; }

            for (int i = 0; i < Node.ChildNodes.Count; i++)
            {
                var node = Node.ChildNodes[i];
                if (node.NodeType != XmlNodeType.Comment)
                {
                    // Each child needs a configType attribute that Type.GetType can resolve. Types
                    // outside this assembly and mscorlib need an assembly-qualified name.
                    var configTypeString = node.Attributes["configType"].Value;
                    var configType = System.Type.GetType(configTypeString);

                    if (configType == null)
                    {
                        throw new ConfigurationErrorsException("The type " + configTypeString + " was not found");
                    }

                    // The type must have a public constructor taking one XmlNode, as
                    // BaseLogChannelConfiguration provides.
                    var senderConfig = System.Activator.CreateInstance(configType, node) as ILogChannelConfiguration;
                    channels.Add(senderConfig);
                }
            }

            _channels = channels;
        }

    }
}
