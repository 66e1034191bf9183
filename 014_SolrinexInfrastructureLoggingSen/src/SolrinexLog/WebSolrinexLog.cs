/*
 * Old-style log for web requests, adding user, client address, URL and application name to the
 * base fields.
 */
using System;

namespace Solrinex.Infrastructure.Logging.Sending.EL.SolrinexLog
{
	[Serializable]
	public class WebSolrinexLog : SolrinexLog
	{
		public int UserId { get; set; }

		public string UserName { get; set; }

		public string IP { get; set; }

		public string RequestUrl { get; set; }

		public string ApplicationName { get; set; }

		/// <summary>
		///     Do not directly call this.
		///     Visible public for debugging only.
		/// </summary>
		public override string ToString()
		{
			// Appends these fields after the base class text.
			return string.Format("{0}, UserId: {1}, UserName: {2}, Ip: {3}, RequestUrl: {4}, ApplicationName: {5}",
				base.ToString(), UserId, UserName, IP, RequestUrl, ApplicationName);
		}
	}
}
