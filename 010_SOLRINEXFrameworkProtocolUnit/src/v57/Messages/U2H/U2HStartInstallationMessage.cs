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
    /// Implements the Start Installation Message
    /// </summary>
    public class U2HStartInstallationMessage : BaseU2HMessage, IU2HStartInstallationMessage
    {
        /// <summary>
        /// Default Ctor for Serializer
        /// </summary>
        public U2HStartInstallationMessage()
            : this(0,0)
        {
        }

        /// <summary>
        /// Creates the message from given data
        /// </summary>
        /// <param name="uiUnitId"></param>
        /// <param name="byStatus"></param>
        public U2HStartInstallationMessage(uint uiUnitId, byte byStatus)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
        {
            // The only payload field; the received-data constructor must add the same field.
            AddField(new UnitMessageFieldByte(Fields.InstallStatus.Name, byStatus));
            FieldsToBuffer();
        }

        /// <summary>
        /// Creates the message from received data
        /// </summary>
        /// <param name="bytarStartInstallMessage"></param>
        public U2HStartInstallationMessage(byte[] bytarStartInstallMessage)
            : base(COMMAND, bytarStartInstallMessage, false)
        {
            // Created empty; BufferToFields fills it from the received bytes.
            AddField(new UnitMessageFieldByte(Fields.InstallStatus.Name));
            BufferToFields();
        }

        /// <summary>
        /// Gets the installation status
        /// </summary>
        public byte Status
        {
            get { return (byte)this[Fields.InstallStatus.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.InstallStatus.Name]).SetValue(value);
                // Keeps the byte buffer in step with the field value.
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
                // The base header size plus this message's payload.
                return base.ConstantSize + UNIT_U2H_START_INSTALL_MESSAGE_SIZE;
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

            // byte.Parse throws if the attribute is missing or the value is outside 0 to 255.
            Status = byte.Parse(reader.GetAttribute(Fields.InstallStatus.Name));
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
            writer.WriteAttributeString(Fields.InstallStatus.Name, Status.ToString());
            writer.WriteEndElement();
        }

        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.StartInstallation.Command;
        /// <summary>
        /// Worked example: with a 1-byte status this is 1 + 1 = 2. The extra 1 is fixed and must be
        /// kept if the fields change.
        /// </summary>
        private static readonly int UNIT_U2H_START_INSTALL_MESSAGE_SIZE = Fields.InstallStatus.Size +
                                                                           1;
    }
}
