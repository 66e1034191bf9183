/*
 * Seam through which ELLogChannel sends wrapped logs to a replaceable writer.
 */
using Solrinex.Infrastructure.Logging.Sending.EL.SolrinexLog;

namespace Solrinex.Infrastructure.Logging.Sending.EL
{
	public interface IELLogger
	{
		void SendLogMessage(ElLogWrapper solrinexLog);
	}
}
