using System;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field
{
    /// <summary>
    /// A time stamp field of a unit message.
    /// </summary>
    public interface ITimeStampField
    {
        bool IsValid { get; }
        void SetDate(DateTime dt);
    }
}
