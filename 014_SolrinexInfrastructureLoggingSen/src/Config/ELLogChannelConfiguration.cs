/*
 * Log channel settings for the Enterprise Library channel, adding nothing to the base settings,
 * whether built empty or read from XML.
 */
using System.Xml;
using Solrinex.Infrastructure.Logging.Sending.Config;

namespace Solrinex.Infrastructure.Logging.Sending.EL.Config
{
	public class ELLogChannelConfiguration : BaseLogChannelConfiguration
	{
		public ELLogChannelConfiguration()
		{
		}

		public ELLogChannelConfiguration(XmlNode configNode) : base(configNode)
		{
		}
	}
}
