/*
 * Turns ActivityChangeStatus values into display strings and sorts them into finished and
 * unfinished states. Format spells out each listed status and throws a SOLRINEXProtocolException
 * for anything else, such as an undefined number cast to the enum.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Activity
{
	public static class ActivityChangeStatusExtension
	{
		public static string Format(this ActivityChangeStatus activityChangeStatus)
		{
			switch (activityChangeStatus)
			{
				case ActivityChangeStatus.Canceled: return "Canceled";
				case ActivityChangeStatus.Completed: return "Completed";
				case ActivityChangeStatus.Duplicate: return "Duplicate";
				case ActivityChangeStatus.Faulted: return "Faulted";
				case ActivityChangeStatus.InProgress: return "InProgress";
				case ActivityChangeStatus.None: return "None";
				case ActivityChangeStatus.Overridden: return "Overridden";
				default:
					throw new SOLRINEXProtocolException("ActivityChangeStatus " + activityChangeStatus + " Is not supported");
			}
		}

		/// <summary>
		/// True for every value except None and InProgress, so Canceled, Faulted, Duplicate and
		/// Overridden count as finished just as Completed does.
		/// </summary>
		public static bool IsCompleteStateStatus(this ActivityChangeStatus activityChangeStatus)
		{
			return
				activityChangeStatus != ActivityChangeStatus.None &&
				activityChangeStatus != ActivityChangeStatus.InProgress;
		}
	}
}
