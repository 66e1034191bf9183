using System.Collections.Generic;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages
{
    /// <summary>
    /// One direction's message table of one release: builds messages from buffers, type ids or
    /// command names, and reads the envelope.
    /// </summary>
    public interface IDirectedMessages : IUnitCommands
    {
        MajorVersionType MajorVerType { get; }
        int MessageMaxSize { get; }

        /// <summary>The command of a command id or of the low 16 bits of a type id; null when unknown.</summary>
        IBaseUnitCommand this[int cmdId] { get; }
        /// <summary>The command of a name (any case); null when unknown.</summary>
        IBaseUnitCommand this[string cmdName] { get; }

        IBaseMessage GetMessageByBuffer(byte[] buffer);
        IBaseMessage GetMessageByBuffer(int iMsgTypeId, byte[] buffer);
        IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId);
        IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams);

        byte ExtractCommandId(byte[] buffer);
        short ExtractDataLength(byte[] buffer);
        short ExtractBufferLength(byte[] buffer);
    }

    public interface IU2HMessages : IDirectedMessages
    {
        IU2HCommand CommandById(byte cmdId);
        uint ExtractUnitId(byte[] buffer);
    }

    public interface IH2UMessages : IDirectedMessages
    {
        IUnitParameters UnitParameters { get; }
        IH2UCommand CommandById(byte byCommandId);
        IBaseMessage WriteMessageByParamName(uint uiUnitId, string sParamName, object value, bool bReloadFromFlash);
        IBaseMessage ReadMessageByParamName(uint uiUnitId, string sParamName);
        List<IBaseMessage> ReadAllParametersMessage(uint uiUnitId, int iMaxDataSizePerPacket);
        List<IBaseMessage> ReadProfileMessage(uint uiUnitId);
    }
}

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H
{
    public interface IU2HCommand : IBaseUnitCommand
    {
    }
}

namespace SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U
{
    public interface IH2UCommand : IBaseUnitCommand
    {
    }
}
