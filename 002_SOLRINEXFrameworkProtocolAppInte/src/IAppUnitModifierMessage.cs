/*
 * Gives holders of this interface a write-only unit id: they can assign it but cannot read it
 * back.
 */
using System;
using SOLRINEX.Framework.Protocol.App.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit
{
    public interface IAppUnitModifierMessage : IAppMessage
    {
         UInt32 UnitId { set; }
    }
}
