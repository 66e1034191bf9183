/*
 * Serves as the base for entity messages that carry one integer field, RootOU, on top of
 * BaseCentralMessage. The buffer constructors register the field but do not call BufferToFields.
 * Derived classes do the parse after adding their own fields, as VehicleDataMessage does. RootOU
 * is used as the routing key, the subscription id, the name suffix and the attribute of the Entity
 * XML element.
 */
#region Using Directives

using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities;
using SOLRINEX.Framework.Protocol.Central.Message;
using SOLRINEX.Framework.Protocol.Central.Message.Field;

#endregion

namespace SOLRINEX.Framework.Protocol.Central.Messages.Entities
{
    public class EntityMessage : BaseCentralMessage, IEntityMessage
    {
        private const string XmlCategory = "Entity";
        private const string XmlRootOU = "RootOU";

        protected EntityMessage(string sName, int MsgTypeId) : this(sName, MsgTypeId, 0)
        {
        }

        protected EntityMessage(string sName, int MsgTypeId, int rootOu) : base(sName, MsgTypeId)
        {
            AddField(new MessageFieldInt(Fields.RootOU.Name, rootOu));
        }

        /// <summary>
        /// The rootOu given here is only the field's starting value, because nothing in this class
        /// parses the buffer.
        /// </summary>
        protected EntityMessage(string sName, int MsgTypeId, byte[] bytarMsgBuffer, int rootOu)
            : base(sName, MsgTypeId, bytarMsgBuffer)
        {
            AddField(new MessageFieldInt(Fields.RootOU.Name, rootOu));
        }

        protected EntityMessage(string sName, int MsgTypeId, byte[] bytarMsgBuffer)
            : this(sName, MsgTypeId, bytarMsgBuffer, 0)
        {
        }

        public int RootOU
        {
            get { return (int) this[Fields.RootOU.Name].GetValue(); }
            set { ((MessageFieldInt) this[Fields.RootOU.Name]).SetValue(value); }
        }

        public override int ConstantSize
        {
            get { return base.ConstantSize + Fields.RootOU.Size; }
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            // The base content is read first, and then the reader moves to the Entity element; a
            // missing or non-numeric RootOU attribute makes int.Parse throw.
            reader.ReadToElement(XmlCategory);

            RootOU = int.Parse(reader.GetAttribute(XmlRootOU));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(XmlCategory);
            writer.WriteAttributeString(XmlRootOU, RootOU.ToString());
            writer.WriteEndElement();
        }

        public override uint RoutingKey
        {
            // A negative RootOU is reinterpreted as unsigned, so in an unchecked context -2 gives
            // 4294967294.
            get { return (uint) RootOU; }
        }

        public override int GetSubscriptionId()
        {
            return RootOU;
        }

        public override string GetNameExtension()
        {
            return base.GetNameExtension() + "RootOU=" + RootOU + "/";
        }
    }
}
