using System;

namespace Solrinex.Infrastructure.Logging.Sending.EL.SolrinexLog
{
	/// <summary>
	/// Older entry for service calls, adding the service, method and caller.
	/// </summary>
	[Serializable]
	public class WcfSolrinexLog : SolrinexLog
	{
		public string ServiceName { get; set; }

		public string ServiceMethod { get; set; }

		public string Caller { get; set; }

		/// <summary>
		///     Do not directly call this.
		///     Visible public for debugging only.
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0}, ServiceName: {1}, ServiceMethod: {2}, Caller: {3}",
				base.ToString(), ServiceName, ServiceMethod, Caller);
		}
	}
}
