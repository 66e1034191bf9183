using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Message
{
    /// <summary>
    /// A unit protocol message, from or to one unit.
    /// </summary>
    public interface IBaseUnitMessage : IBaseMessage
    {
        uint UnitId { get; }
    }

    /// <summary>
    /// A unit message whose unit id can be changed.
    /// </summary>
    public interface IBaseUnitModifierMessage : IBaseUnitMessage
    {
        new uint UnitId { get; set; }
    }

    /// <summary>
    /// A message that carries the unit's time stamp.
    /// </summary>
    public interface ITimeStampMessage
    {
        DateTime TimeStamp { get; }
        bool IsValidTimeStamp { get; }
    }

    public interface ITimeStampModifierMessage : ITimeStampMessage
    {
        new DateTime TimeStamp { get; set; }
    }
}
