namespace Solrinex.Infrastructure.Logging.Sending.EL.Enums
{
	/// <summary>
	/// Enterprise Library categories the channel writes to; Default is used when a log names none.
	/// </summary>
	public enum LogCategory
	{
		Default
	}
}
