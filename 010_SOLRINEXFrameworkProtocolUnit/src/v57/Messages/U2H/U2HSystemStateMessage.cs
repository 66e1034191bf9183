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
    /// Implements the System State Message
    /// </summary>
    public class U2HSystemStateMessage : BaseU2HMessage,IU2HSystemStateMessage
    {
        /// <summary>
        /// Default Ctor for Serializer
        /// </summary>
        public U2HSystemStateMessage()
            : this(0, 0)
        {
        }

        /// <summary>
        /// Creates the message from given data
        /// </summary>
        /// <param name="uiUnitId"></param>
        /// <param name="byteState"></param>
        public U2HSystemStateMessage(uint uiUnitId, byte byteState)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
        {
            // The only payload field; it must match the single field added by the received-data
            // constructor.
            AddField(new UnitMessageFieldByte(Fields.SystemState.Name, byteState));
            FieldsToBuffer();
        }

        /// <summary>
        /// Creates the message from received data
        /// </summary>
        /// <param name="bytarSystemStateMessage"></param>
        public U2HSystemStateMessage(byte[] bytarSystemStateMessage)
            : base(COMMAND, bytarSystemStateMessage, false)
        {
            AddField(new UnitMessageFieldByte(Fields.SystemState.Name));
            // Fills the empty field from the received bytes by position.
            BufferToFields();
        }

        /// <summary>
        /// Gets the system state
        /// </summary>
        public byte SystemState
        {
            get { return (byte)this[Fields.SystemState.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.SystemState.Name]).SetValue(value);
                // Rewrites the buffer so the bytes match the new state.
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
                // The base header size plus this message's payload size.
                return base.ConstantSize + UNIT_U2H_SYSTEM_STATE_MESSAGE_SIZE;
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

            // Throws if the attribute is missing or the value does not fit in a byte.
            SystemState = byte.Parse(reader.GetAttribute(Fields.SystemState.Name));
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
            writer.WriteAttributeString(Fields.SystemState.Name, SystemState.ToString());
            writer.WriteEndElement();
        }
        
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.SystemState.Command;
        /// <summary>
        /// Worked example: with a 1-byte state this is 1 + 1 = 2. The extra 1 is a fixed byte.
        /// </summary>
        private static readonly int UNIT_U2H_SYSTEM_STATE_MESSAGE_SIZE = Fields.SystemState.Size +
                                                                           1;
    }
}
