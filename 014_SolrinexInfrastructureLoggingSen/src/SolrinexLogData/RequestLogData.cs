using System;

namespace Solrinex.Infrastructure.Logging.Sending.EL.SolrinexLogData
{
	/// <summary>
	/// Request data that marks whether the entry is a request, shown as "IsRequest: True" or
	/// "IsRequest: False".
	/// </summary>
	[Serializable]
	public class RequestLogData : SolrinexLogData
	{
		public bool IsRequest { get; set; }

		protected override string GetAdditionalLogData()
		{
			return string.Format("IsRequest: {0}", IsRequest);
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
