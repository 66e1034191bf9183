/*
 * Binds an app message to one unit through a read-only 32-bit id; most unit contracts here build
 * on it.
 */
using System;
using SOLRINEX.Framework.Protocol.App.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit
{
    public interface IUnitMessage : IAppMessage
    {
        UInt32 UnitId { get; }
    }
}
