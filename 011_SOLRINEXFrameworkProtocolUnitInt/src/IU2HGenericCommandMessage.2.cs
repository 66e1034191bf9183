/*
 * Base for the command messages here: each derived interface gets a 16-bit SSN and a
 * U2HCommandTypes value on top of IU2HMessage.
 */
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HGenericCommandMessage : IU2HMessage
    {
        ushort SSN { get; }
        /// <summary>
        /// The enum is byte-backed, so a cast byte outside the six named codes, 0x80 to 0x85, still
        /// fits and the type does not reject it.
        /// </summary>
        U2HCommandTypes CommandType { get; }
    }
}
