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
        /// Command of a given major version (the v5.7/v6 command tables).
        /// </summary>
        public H2UCommand(MajorVersionType majorVersionType, string sName, byte byCmdId, short shDataLength,
            short shBufferSize, bool bRequiresAck, byte byExtendedId = 0)
            : base(majorVersionType, byCmdId, sName, MessageDirection.H2U, shDataLength, shBufferSize, bRequiresAck)
        {
            ExtendedId = byExtendedId;
        }
        #endregion //Object Lifecycle

    }

}
