using System.IO;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Wrapper;

namespace SOLRINEX.Framework.Protocol.Base.Interface
{
    /// <summary>
    /// 메시지 생성 팩토리 인터페이스.
    /// </summary>
    public interface IMessageFactory
    {
        /// <summary>
        /// Creates a message of the given message type.
        /// </summary>
        IBaseMessage GetMessage(int iMsgTypeId);

        /// <summary>
        /// 해당 메시지 타입의 메시지를 생성한 뒤 내부 데이터를 초기화하고 제공한다.
        /// </summary>
        /// <param name="buffer">Message buffer that will use to create and initialize the message .</param>
        IBaseMessage GetMessage(int iMsgTypeId, byte[] buffer);

        /// <summary>
        /// Return message type id from message type name(string).
        /// </summary>
        int GetMessageTypeId(string sMsgType);




        /// <summary>
        /// Returns max length of message buffer by it's message type.
        /// </summary>
        int GetMessageMaxSize(int iMsgTypeId);

        /// <summary>
        /// Returns message type name (string).
        /// </summary>
        string GetMessageTypeName(int iMsgTypeId);

        /// <summary>
        /// Deserialize message from stream
        /// </summary>
        IBaseMessage DeserializeMessage(int iMsgTypeId, Stream stream, MessageSerialazationType eSerializationType = MessageSerialazationType.Binary);

        /// <summary>
        /// Deserialize message from stream with header
        /// </summary>
        IBaseMessage DeserializeMessage(Stream stream);

        /// <summary>
        /// Wrapper that stores this factory's messages in MSMQ message bodies and reads them back.
        /// </summary>
        IMSMQMessageWrapper MSMQWrapper { get; }

        /// <summary>
        /// Reports which MessageFactoryType group this factory belongs to. The group values occupy
        /// bits 28 to 30, so compare them after masking with MessageFactoryType.MASK.
        /// </summary>
        MessageFactoryType FactoryType { get; }

    }
}
