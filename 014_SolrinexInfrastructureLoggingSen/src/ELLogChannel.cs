/*
 * Log channel that wraps each log in an ElLogWrapper and hands it to an IELLogger. The writer can
 * be injected, or it defaults to ELLogger.
 */
using Solrinex.Infrastructure.Logging.Sending.Config;

namespace Solrinex.Infrastructure.Logging.Sending.EL
{
	public class ELLogChannel : BaseLoggerChannel<ILogChannelConfiguration>
	{
		private readonly IELLogger _elLogger;

		/// <summary>
		/// The default wiring creates an ELLogger, whose first use loads the Enterprise Library
		/// writer.
		/// </summary>
		public ELLogChannel(ILogChannelConfiguration senderConfig)
			: this(senderConfig, new ELLogger())
		{
		}

		public ELLogChannel(ILogChannelConfiguration senderConfig, IELLogger elLogger)
			: base(senderConfig)
		{
			_elLogger = elLogger;
		}

		public override void UpdateConfiguration(ILogChannelConfiguration senderConfig)
		{
			base.UpdateConfiguration(senderConfig);
			_channelConfiguration = senderConfig;
		}

		/// <summary>
		/// Stopping disables the current configuration object in place and then reapplies it
		/// through UpdateConfiguration, rather than replacing it.
		/// </summary>
		public override void Stop()
		{
			_channelConfiguration.IsEnabled = false;
			UpdateConfiguration(_channelConfiguration);
		}

		protected override void SendLogMessageInternal(Interfaces.ISolrinexLog log)
		{
			_elLogger.SendLogMessage(new SolrinexLog.ElLogWrapper(log));
		}
	}
}
