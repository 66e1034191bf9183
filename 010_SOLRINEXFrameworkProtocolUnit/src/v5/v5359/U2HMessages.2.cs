/*
 * Empty BaseU2HMessages subclass naming the 5359 message set.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v5.v5359
{
	internal class U2HMessages : BaseU2HMessages
	{
		internal U2HMessages()
		{
		}
	}
}
