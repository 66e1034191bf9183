using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Central.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities
{
    /// <summary>
    /// <para>Description      : The marker interface for all entity messages.
    /// It is used to distinguish the entity messages from the other messages.
    /// </para>
    /// </summary>
    public interface IEntityMessage : ICentralMessage, IXmlSerializable
    {
        /// <summary>
        /// Gets the world unit id of the entity / entity data, if there is any.
        /// </summary>
        int RootOU { get; }
    }
}
