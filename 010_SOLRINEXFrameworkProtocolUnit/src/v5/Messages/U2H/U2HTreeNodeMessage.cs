/*
 * Defines a unit-to-host message carrying three values: TreeNode as a short, and MnvXEvent and
 * MnvYEvent as bytes. The value constructor fills the fields and serializes them. The buffer
 * constructor registers empty fields and decodes into them, and both constructors register the
 * same three fields in the same order. Each public setter re-serializes the whole buffer.
 * ConstantSize reports the base envelope plus the three field sizes and one type-ID byte. The XML
 * form stores all three values as attributes on one element named after the command.
 */
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using MessageFields = SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    public class U2HTreeNodeMessage : BaseU2HMessage, IU2HTreeNodeMessage
    {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.TreeNode.Command;
        /// <summary>
        /// This is the sum of the three field sizes plus one type-ID byte; ConstantSize adds it to
        /// the base envelope size.
        /// </summary>
        private static readonly int UNIT_U2H_TREENODE_MESSAGE_SIZE = MessageFields.TreeNode.Size + MessageFields.MnvXEvent.Size + MessageFields.MnvYEvent.Size + 1; // 1 - type ID

        /// <summary>
        /// A default instance has unit id 0 and all three values set to 0.
        /// </summary>
        public U2HTreeNodeMessage() : this(0, 0, 0, 0) {}

        public U2HTreeNodeMessage(uint uiUnitId, short treeNode, byte mnvXEvent, byte mnvYEvent) : base(COMMAND, COMMAND.DataLength, uiUnitId)
        {
            AddField(new UnitMessageFieldShort(MessageFields.TreeNode.Name, treeNode));
            AddField(new UnitMessageFieldByte(MessageFields.MnvXEvent.Name, mnvXEvent));
            AddField(new UnitMessageFieldByte(MessageFields.MnvYEvent.Name, mnvYEvent));
            // This single FieldsToBuffer call writes all three fields once, after they are all
            // registered.
            FieldsToBuffer();
        }

        public U2HTreeNodeMessage(byte[] bytarTreeNodeMessage) : base(COMMAND, bytarTreeNodeMessage)
        {
            AddField(new UnitMessageFieldShort(MessageFields.TreeNode.Name));
            AddField(new UnitMessageFieldByte(MessageFields.MnvXEvent.Name));
            AddField(new UnitMessageFieldByte(MessageFields.MnvYEvent.Name));
            // BufferToFields runs only after all three empty fields exist, so each decoded value
            // has a matching field.
            BufferToFields();
        }

        public short TreeNode
        {
            get { return (short)this[MessageFields.TreeNode.Name].GetValue(); }
            // Every setter calls FieldsToBuffer, so changing several properties rewrites the
            // buffer once per change.
            set { ((UnitMessageFieldShort)(this[MessageFields.TreeNode.Name])).SetValue(value); FieldsToBuffer(); }
        }

        public byte MnvXEvent
        {
            get { return (byte)this[MessageFields.MnvXEvent.Name].GetValue(); }
            set { ((UnitMessageFieldByte)(this[MessageFields.MnvXEvent.Name])).SetValue(value); FieldsToBuffer(); }
        }

        public byte MnvYEvent
        {
            get { return (byte)this[MessageFields.MnvYEvent.Name].GetValue(); }
            set { ((UnitMessageFieldByte)(this[MessageFields.MnvYEvent.Name])).SetValue(value); FieldsToBuffer(); }
        }

        /// <summary>
        /// Returns the constant message size - message envelope plus constants
        /// </summary>
        /// <returns>Constant message size</returns>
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

            // Moves the reader onto the element that WriteXml emits, so the attribute lookups
            // below read from it.
            reader.ReadToElement(COMMAND.Name);

            // Each assignment goes through a setter, so the buffer is rewritten three times here.
            // A missing attribute, or a value outside short or byte range, throws.
            TreeNode = short.Parse(reader.GetAttribute(MessageFields.TreeNode.Name));
            MnvXEvent = byte.Parse(reader.GetAttribute(MessageFields.MnvXEvent.Name));
            MnvYEvent = byte.Parse(reader.GetAttribute(MessageFields.MnvYEvent.Name));
        }
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(COMMAND.Name);
            // The values are written as decimal text, which matches the Parse calls in ReadXml.
            writer.WriteAttributeString(MessageFields.TreeNode.Name, TreeNode.ToString());
            writer.WriteAttributeString(MessageFields.MnvXEvent.Name, MnvXEvent.ToString());
            writer.WriteAttributeString(MessageFields.MnvYEvent.Name, MnvYEvent.ToString());
            writer.WriteEndElement();
        }
    }
}
