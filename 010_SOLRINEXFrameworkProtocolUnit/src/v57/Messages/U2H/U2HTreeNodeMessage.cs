using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    /// <summary>
    /// Implements the Tree Node Message
    /// </summary>
    public class U2HTreeNodeMessage : BaseU2HMessage, IU2HTreeNodeMessage
    {
        /// <summary>
        /// Default Ctor for Serializer
        /// </summary>
        public U2HTreeNodeMessage()
            : this(0, 0, 0,0)
        {
        }

        /// <summary>
        /// Creates the message from given data
        /// </summary>
        /// <param name="uiUnitId"></param>
        /// <param name="treeNode"></param>
        /// <param name="mnvXEvent"></param>
        /// <param name="mnvYEvent"></param>
        public U2HTreeNodeMessage(uint uiUnitId, short treeNode, byte mnvXEvent, byte mnvYEvent)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
        {
            // Wire order is short, then X byte, then Y byte; the received-data constructor adds
            // them in the same order.
            AddField(new UnitMessageFieldShort(Fields.TreeNode.Name, treeNode));
            AddField(new UnitMessageFieldByte(Fields.MnvXEvent.Name, mnvXEvent));
            AddField(new UnitMessageFieldByte(Fields.MnvYEvent.Name, mnvYEvent));
            FieldsToBuffer();
        }

        /// <summary>
        /// Creates the message from received data
        /// </summary>
        /// <param name="bytarTreeNodeMessage"></param>
        public U2HTreeNodeMessage(byte[] bytarTreeNodeMessage)
            : base(COMMAND, bytarTreeNodeMessage, false)
        {
            // Empty fields in the same order as above, so BufferToFields reads each value at the
            // right offset.
            AddField(new UnitMessageFieldShort(Fields.TreeNode.Name));
            AddField(new UnitMessageFieldByte(Fields.MnvXEvent.Name));
            AddField(new UnitMessageFieldByte(Fields.MnvYEvent.Name));

            BufferToFields();
        }

        /// <summary>
        /// Gets/Sets the tree node
        /// </summary>
        public short TreeNode
        {
            get { return (short)this[Fields.TreeNode.Name].GetValue(); }
            set
            {
                ((UnitMessageFieldShort)this[Fields.TreeNode.Name]).SetValue(value);
                // Each public setter rewrites the whole buffer, so setting all three values
                // encodes it three times.
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets/Sets the X axis maneuver event
        /// </summary>
        public byte MnvXEvent
        {
            get { return (byte)this[Fields.MnvXEvent.Name].GetValue(); }
            set
            {
                ((UnitMessageFieldByte)this[Fields.MnvXEvent.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets/Sets the Y axis maneuver event
        /// </summary>
        public byte MnvYEvent
        {
            get { return (byte)this[Fields.MnvYEvent.Name].GetValue(); }
            set
            {
                ((UnitMessageFieldByte)this[Fields.MnvYEvent.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Constant size, returns the size of the constant fields inside the message
        /// </summary>
        public override int ConstantSize
        {
            get
            {
                // The base header size plus the tree node payload.
                return base.ConstantSize + UNIT_U2H_TREENODE_MESSAGE_SIZE;
            }
        }

        /// <summary>
        /// Read message from XML content
        /// The message type and length are read from BaseMessage
        /// </summary>
        /// <param name="reader"></param>
        public override void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(COMMAND.Name);

            // The order here does not matter for the bytes, because each setter rewrites the whole
            // buffer. A missing attribute or an out-of-range value throws.
            TreeNode = System.Int16.Parse(reader.GetAttribute(Fields.TreeNode.Name));
            MnvXEvent = byte.Parse(reader.GetAttribute(Fields.MnvXEvent.Name));
            MnvYEvent = byte.Parse(reader.GetAttribute(Fields.MnvYEvent.Name));
        }

        /// <summary>
        /// Write message to XML content
        /// The message type and length are written from BaseMessage
        /// </summary>
        /// <param name="writer"></param>
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.TreeNode.Name, TreeNode.ToString());
            writer.WriteAttributeString(Fields.MnvXEvent.Name, MnvXEvent.ToString());
            writer.WriteAttributeString(Fields.MnvYEvent.Name, MnvYEvent.ToString());
            writer.WriteEndElement();
        }

        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.TreeNode.Command;
        /// <summary>
        /// Worked example: a 2-byte short and two 1-byte fields give 2 + 1 + 1 + 1 = 5. The extra 1
        /// is a fixed byte.
        /// </summary>
        private static readonly int UNIT_U2H_TREENODE_MESSAGE_SIZE = Fields.TreeNode.Size +
                                                                     Fields.MnvXEvent.Size +
                                                                     Fields.MnvYEvent.Size +
                                                                     1;
    }
}
