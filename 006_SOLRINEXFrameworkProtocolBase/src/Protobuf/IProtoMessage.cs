using System.Xml.Serialization;
using JetBrains.Annotations;
using ProtoBuf;

namespace SOLRINEX.Framework.Protocol.Base.Protobuf
{
    /// <summary>
    /// Marker for every proto message type, whatever its self type.
    /// </summary>
    public interface IProtoMessage
    {
    }

    /// <summary>
    /// Methods all types must have for later serialization support (Self Type)
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IProtoMessage<T> : IProtoMessage where T : IProtoMessage<T>
    {
        /// <summary>
        /// A property that provides a unique key for routing strategies used to determine
        /// which queue or process handles a message.
        /// </summary>
        int RoutingKey { get; }

        /// <summary>
        /// Whether or not a message instance is a valid message for transmission/processing.
        /// </summary>
        bool IsValid { get; }
    }
}
