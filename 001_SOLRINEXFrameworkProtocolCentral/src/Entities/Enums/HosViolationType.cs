using System.Runtime.Serialization;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums
{
    /// <summary>
    /// Values start at 1; All is for filtering and is not a real violation kind.
    /// </summary>
    [DataContract]
    public enum HosViolationType
    {
        /// <summary>
        /// exceptional circumstances (7 days cycle, 60 hr, else qualifying for 14 hr)
        /// i.e - driver exceeding 14 hr in the day.
        /// </summary>
        [EnumMember] DrivingWindow = 1,


        /// <summary>
        /// driven for more than 11 hours, since last rest break OR
        /// exceptional circumstances (7 days cycle, 60 hr, else qualifying for 14 hr)
        /// i.e - driver exceeding 14 hr in the day.
        /// </summary>
        [EnumMember] DrivingLimit,


        /// <summary>
        /// does not have enough rest time
        /// </summary>
        [EnumMember] RestBreak,


        /// <summary>
        /// off duty more than XX hours in a X day period
        /// i.e  - driver has accumulated driving time (70 hr) in the last 7 days cycle
        /// </summary>
        [EnumMember] DutyCycleLimits,


        /// <summary>
        /// used for filtering All violation types.
        /// </summary>
        [EnumMember] All
    }
}
