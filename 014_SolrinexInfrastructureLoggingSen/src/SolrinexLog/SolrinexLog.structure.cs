namespace Solrinex.Infrastructure.Logging.Sending.EL.SolrinexLog
{
	public enum LogSeverity
	{
		/// <summary>
		/// Declaration order sets the numeric values, so reordering changes any stored or compared
		/// numbers.
		/// </summary>
		Security, // Critical error in the system and the data integrity is or was compromised
		Critical, // Critical error in the system
		Error, // All unexpected errors go here
		Warning, // Signals a warning / handled exception
		Info, // All business critical data
		Verbose // Constant flow, for debug purposes only
	}
}
