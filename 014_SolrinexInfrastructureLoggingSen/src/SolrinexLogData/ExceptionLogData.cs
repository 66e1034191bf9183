using System;

namespace Solrinex.Infrastructure.Logging.Sending.EL.SolrinexLogData
{
	/// <summary>
	/// Exception data. The name and stack trace are appended after the message when the entry is
	/// rendered.
	/// </summary>
	[Serializable]
	public class ExceptionLogData : SolrinexLogData
	{
		public string ExceptionName { get; set; }

		public string StackTrace { get; set; }

		protected override string GetAdditionalLogData()
		{
			return string.Format("ExceptionName: {0}, StackTrace: {1}", ExceptionName, StackTrace);
		}

		/// <summary>
		///     Do not directly call this.
		///     Visible public for debugging only.
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0}, {1}", base.ToString(), GetAdditionalLogData());
		}
	}
}
