/*
 * Represents a unit-to-host tree-node message, made of a signed 16-bit tree node value and two
 * event bytes for X and Y. The value constructor adds the three fields and encodes them with
 * FieldsToBuffer. The byte-array constructor adds the same fields empty, in the same order, and
 * decodes them with BufferToFields. Unlike the other messages here, all three setters are public,
 * and each one re-encodes the buffer at once. ReadXml and WriteXml carry the values as attributes
 * of one element named after the command.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    using System.Xml;
    using SOLRINEX.Framework.Protocol.Base.Message;
    using SOLRINEX.Framework.Protocol.Base.Serialization;
    using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
    using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
    using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
    using SOLRINEX.Framework.Protocol.Unit.v6.Message;
    using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
    using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;

    public class U2HTreeNodeMessage : BaseU2HMessage, IU2HTreeNodeMessage
    {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.TreeNode.Command;
        /// <summary>
        /// Payload bytes added by ConstantSize: one short field size and two byte field sizes, plus
        /// the fixed constant 1.
        /// </summary>
        private static readonly int UNIT_U2H_TREENODE_MESSAGE_SIZE = Fields.TreeNode.Size + Fields.MnvXEvent.Size + Fields.MnvYEvent.Size + 1;

        public U2HTreeNodeMessage() : this(0u, (short)0, (byte)0, (byte)0)
        {
        }

        /// <summary>
        /// Default constructor chains here with unit 0, node 0 and both events 0.
        /// </summary>
        public U2HTreeNodeMessage(uint uiUnitId, short treeNode, byte mnvXEvent, byte mnvYEvent) : base(COMMAND, COMMAND.DataLength, uiUnitId)
        {
            AddField(new UnitMessageFieldShort(Fields.TreeNode.Name, treeNode));
            AddField(new UnitMessageFieldByte(Fields.MnvXEvent.Name, mnvXEvent));
            AddField(new UnitMessageFieldByte(Fields.MnvYEvent.Name, mnvYEvent));

            FieldsToBuffer();
        }

        public U2HTreeNodeMessage(byte[] bytarTreeNodeMessage) : base(COMMAND, bytarTreeNodeMessage)
        {
            AddField(new UnitMessageFieldShort(Fields.TreeNode.Name));
            AddField(new UnitMessageFieldByte(Fields.MnvXEvent.Name));
            AddField(new UnitMessageFieldByte(Fields.MnvYEvent.Name));
            BufferToFields();
        }

        public short TreeNode
        {
            get { return (short)this[Fields.TreeNode.Name].GetValue(); }
            // Public setter: each call rewrites the whole buffer, so setting all three properties
            // encodes it three times.
            set
            {
                ((UnitMessageFieldShort)this[Fields.TreeNode.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public byte MnvXEvent
        {
            get { return (byte)this[Fields.MnvXEvent.Name].GetValue(); }
            set
            {
                ((UnitMessageFieldByte)this[Fields.MnvXEvent.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public byte MnvYEvent
        {
            get { return (byte)this[Fields.MnvYEvent.Name].GetValue(); }
            set
            {
                ((UnitMessageFieldByte)this[Fields.MnvYEvent.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public override int ConstantSize
        {
            get
            {
                return base.ConstantSize + UNIT_U2H_TREENODE_MESSAGE_SIZE;
            }
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // Parses in the order written. A missing or out-of-range attribute throws before the
            // later fields are set, so the earlier ones keep their new values.
            TreeNode = short.Parse(reader.GetAttribute(Fields.TreeNode.Name));
            MnvXEvent = byte.Parse(reader.GetAttribute(Fields.MnvXEvent.Name));
            MnvYEvent = byte.Parse(reader.GetAttribute(Fields.MnvYEvent.Name));
        }

        /// <summary>
        /// Writes after the base part, in the layout that ReadXml expects.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.TreeNode.Name, TreeNode.ToString());
            writer.WriteAttributeString(Fields.MnvXEvent.Name, MnvXEvent.ToString());
            writer.WriteAttributeString(Fields.MnvYEvent.Name, MnvYEvent.ToString());
            writer.WriteEndElement();
        }
    }
}
