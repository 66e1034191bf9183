using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Messages.U2H
{
    public class U2HCommand : BaseUnitCommand, IU2HCommand
    {
        #region Object Lifecycle

        /// <summary>
        /// Unit-to-host command definition; the direction is fixed to U2H and an acknowledgement is
        /// required unless stated otherwise.
        /// </summary>
        public U2HCommand(string sName, byte byCmdId, short shDataLength,short shBufferSize,bool bRequiresAck = true)
            : base(byCmdId, sName, MessageDirection.U2H, shDataLength, shBufferSize, bRequiresAck)
        { }

        /// <summary>
        /// Command of a given major version (the v5.7/v6 command tables); the extended id tells
        /// apart commands that share one command byte.
        /// </summary>
        public U2HCommand(MajorVersionType majorVersionType, string sName, byte byCmdId, short shDataLength,
            short shBufferSize, bool bRequiresAck, byte byExtendedId = 0)
            : base(majorVersionType, byCmdId, sName, MessageDirection.U2H, shDataLength, shBufferSize, bRequiresAck)
        {
            ExtendedId = byExtendedId;
        }
        #endregion //Object Lifecycle

    }

}
