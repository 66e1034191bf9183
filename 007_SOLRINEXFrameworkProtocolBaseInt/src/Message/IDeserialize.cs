/*
 * Builds messages by type id, either empty or read from a stream.
 */
using System.IO;

namespace SOLRINEX.Framework.Protocol.Base.Interface.Message
{
    public interface IDeserialize
    {
        IBaseMessage Deserialize(int iMsgType, Stream stream);

        IBaseMessage GetMessage(int iMsgType);
    }

  
}
