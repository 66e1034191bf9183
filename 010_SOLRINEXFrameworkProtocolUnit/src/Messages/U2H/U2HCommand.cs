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
        /// The form of the releases whose commands name their major version; commands that share
        /// an id are told apart by the extended id.
        /// </summary>
        public U2HCommand(MajorVersionType majorVersionType, string sName, byte byCmdId, short shDataLength,
            short shBufferSize, bool bRequiresAck, byte extendedId = 0)
            : base(majorVersionType, byCmdId, sName, MessageDirection.U2H, shDataLength, shBufferSize, bRequiresAck)
        {
            ExtendedId = extendedId;
        }
        #endregion //Object Lifecycle

    }

}
