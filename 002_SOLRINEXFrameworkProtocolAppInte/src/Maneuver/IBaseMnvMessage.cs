/*
 * Shared manoeuvre header: a session message with SSN, a code and Strength, which is a signed byte
 * from -128 to 127.
 */
using System;
using SOLRINEX.Framework.Protocol.App.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Maneuver
{
    public interface IBaseMnvMessage : IBaseUnitSessionMessage
    {
        /// <summary>
        /// Manoeuvre Serial Number
        /// </summary>
        UInt16 SSN { get; }

        UInt16 Code { get; }

        SByte Strength { get; }
    }
}
