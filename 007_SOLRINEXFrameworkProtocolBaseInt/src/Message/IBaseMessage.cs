/*
 * Contract for a protocol message: its raw buffer, fields reached by position or name, type,
 * priority, time and routing metadata, and serialization to a stream. Through its base interfaces
 * it also takes XML serialization, a settable MessageIndex and subscription text and id.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;

namespace SOLRINEX.Framework.Protocol.Base.Interface.Message
{
    public interface IBaseMessage : IXmlSerializable, IBulkMemberMessage, ISubscribelMessage
    {
        string Name { get; }
        byte[] Buffer { get; }
        int Count { get; }

        IMessageField this[int iIndex] { get; }
        IMessageField this[string sName] { get; }


        MsgPriority Priority { get; }

        DateTime MessageTime { get; set; }

        int MessageTypeId { get; }

        string MessageType { get; }

        Int64 LookupId { get; set; }

        void Serialize(MessageSerialazationType eBodyFmt, Stream stream);
        void Serialize(Stream stream);



        bool IsValid { get; }

        UInt32 RoutingKey { get; set; }

        int ConstantSize { get; }


        string GetNameExtension();
    }
}
