/*
 * App message that exposes its payload only as a raw byte array.
 */
using SOLRINEX.Framework.Protocol.App.Interface.Message;

namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.General
{
    public interface IAppRawMessage : IAppMessage
    {
        byte[] RawData { get; }
    }
}
