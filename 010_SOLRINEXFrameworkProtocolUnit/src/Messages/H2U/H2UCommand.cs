using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Message;

namespace SOLRINEX.Framework.Protocol.Unit.Messages.H2U
{
    /// <summary>
    /// Host-to-unit command definition; the direction is fixed to H2U and acknowledgement must be
    /// chosen by the caller.
    /// </summary>
    public class H2UCommand : BaseUnitCommand, IH2UCommand
    {
        #region Object Lifecycle

        public H2UCommand(string sName, byte byCmdId, short shDataLength,
            short shBufferSize, bool bRequiresAck)
            : base(byCmdId, sName, MessageDirection.H2U, shDataLength, shBufferSize, bRequiresAck)
        { }

        /// <summary>
        /// The form of the releases whose commands name their major version; commands that share
        /// an id are told apart by the extended id.
        /// </summary>
        public H2UCommand(MajorVersionType majorVersionType, string sName, byte byCmdId, short shDataLength,
            short shBufferSize, bool bRequiresAck, byte extendedId = 0)
            : base(majorVersionType, byCmdId, sName, MessageDirection.H2U, shDataLength, shBufferSize, bRequiresAck)
        {
            ExtendedId = extendedId;
        }
        #endregion //Object Lifecycle

    }

}
