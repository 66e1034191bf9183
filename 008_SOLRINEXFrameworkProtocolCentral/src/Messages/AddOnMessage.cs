/*
 * Serves as the base for add-on messages that carry two integer fields, AddOn and OU, on top of
 * BaseCentralMessage. Each constructor registers both fields, and the buffer constructor then
 * parses their values from the bytes. These two values drive the XML form, the routing key (OU),
 * the subscription id (AddOn) and the name suffix.
 */
#region Using Directives

using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Central.Message;
using SOLRINEX.Framework.Protocol.Central.Message.Field;

#endregion

namespace SOLRINEX.Framework.Protocol.Central.Messages
{
    public class AddOnMessage : BaseCentralMessage
    {
        private const string XmlCategory = "Entity";
        private const string XmlAddOn = "AddOn";
        private const string XmlOU = "OU";

        protected AddOnMessage(string sName, int MsgTypeId) : this(sName, MsgTypeId, 0, 0)
        {
        }

        protected AddOnMessage(string sName, int MsgTypeId, int addOn, int ou) : base(
            sName, MsgTypeId)
        {
            AddField(new MessageFieldInt(Fields.AddOn.Name, addOn));
            AddField(new MessageFieldInt(Fields.Ou.Name, ou));
        }

        /// <summary>
        /// Both fields are registered without a value before BufferToFields runs, so the parse
        /// works on the complete field set.
        /// </summary>
        protected AddOnMessage(string sName, int MsgTypeId, byte[] bytarMsgBuffer)
            : base(sName, MsgTypeId, bytarMsgBuffer)
        {
            AddField(new MessageFieldInt(Fields.AddOn.Name));
            AddField(new MessageFieldInt(Fields.Ou.Name));

            BufferToFields();
        }

        public int AddOn
        {
            get { return (int) this[Fields.AddOn.Name].GetValue(); }
            set { ((MessageFieldInt) this[Fields.AddOn.Name]).SetValue(value); }
        }

        public int OU
        {
            get { return (int) this[Fields.Ou.Name].GetValue(); }
            set { ((MessageFieldInt) this[Fields.Ou.Name]).SetValue(value); }
        }

        public override int ConstantSize
        {
            get { return base.ConstantSize + Fields.AddOn.Size + Fields.Ou.Size; }
        }

        /// <summary>
        /// The base part is read first, and then the reader moves to the Entity element; int.Parse
        /// throws if an attribute is missing or not numeric.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(XmlCategory);

            AddOn = int.Parse(reader.GetAttribute(XmlAddOn));

            OU = int.Parse(reader.GetAttribute(XmlOU));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            // After the base content this writes, for example, <Entity AddOn="5" OU="12" />, which
            // is the shape ReadXml expects.
            writer.WriteStartElement(XmlCategory);
            writer.WriteAttributeString(XmlAddOn, AddOn.ToString());
            writer.WriteAttributeString(XmlOU, OU.ToString());
            writer.WriteEndElement();
        }

        public override uint RoutingKey
        {
            // OU is reinterpreted as unsigned, so in an unchecked context an OU of -1 gives
            // 4294967295.
            get { return (uint) OU; }
        }

        public override int GetSubscriptionId()
        {
            return AddOn;
        }

        public override string GetNameExtension()
        {
            // With AddOn 5, this appends "AddOn=5/" to the base extension.
            return base.GetNameExtension() + "AddOn=" + AddOn + "/";
        }
    }
}
