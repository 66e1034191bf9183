/*
 * Holds one shared pair of version 6 message catalogs, one for host-to-unit and one for
 * unit-to-host; the private constructor permits no other instance.
 */
using SOLRINEX.Framework.Protocol.Unit.v6.Messages;


namespace SOLRINEX.Framework.Protocol.Unit.v6
{
	public class MajorVersionMessages
	{
		public readonly H2UMessages H2U = H2UMessages.Messages;
		public readonly U2HMessages U2H = U2HMessages.Messages;


		public static readonly MajorVersionMessages Messages = new MajorVersionMessages();

	    private MajorVersionMessages() { }
	}
}
