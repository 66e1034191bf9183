using System;

namespace Solrinex.Infrastructure.Logging.Sending.EL.SolrinexLogData
{
	/// <summary>
	/// Base log data. AdditionalData is read-only and comes from the subtype's
	/// GetAdditionalLogData, empty by default.
	/// </summary>
	[Serializable]
	public class SolrinexLogData
	{
		public string LogMessage { get; set; }

		public string AdditionalData
		{
			get { return GetAdditionalLogData(); }
		}

		protected virtual string GetAdditionalLogData()
		{
			return string.Empty;
		}

		/// <summary>
		///     Do not directly call this.
		///     Visible public for debugging only.
		/// </summary>
		public override string ToString()
		{
			return string.Format("LogMessage: {0}", LogMessage);
		}
	}
}
