/*
 * Extension helpers for UserType: Format returns the member name for None, Internal and External
 * and throws a SOLRINEXProtocolException for any other value, and IsInternalUser is true only for
 * Internal.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Protobuf;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Activity
{
	public static class UserTypeExtension
	{
		public static string Format(this UserType userType)
		{
			switch (userType)
			{
				case UserType.None: return "None";
				case UserType.Internal: return "Internal";
				case UserType.External: return "External";
				default:
					throw new SOLRINEXProtocolException("UserType " + userType + " Is not supported");
			}
		}

		public static bool IsInternalUser(this UserType userType)
		{
			return userType == UserType.Internal;
		}
	}
}
