/*
 * Represents a unit-to-host start-installation message that carries a single status byte. The
 * value constructor adds the field and encodes it with FieldsToBuffer. The byte-array constructor
 * adds the field empty and decodes with BufferToFields. The private Status setter re-encodes the
 * buffer and is used only by ReadXml, which reads the element that WriteXml writes.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    using System.Xml;
    using SOLRINEX.Framework.Protocol.Base.Message;
    using SOLRINEX.Framework.Protocol.Base.Serialization;
    using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
    using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
    using SOLRINEX.Framework.Protocol.Unit.v6.Message;
    using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
    using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;

    public class U2HStartInstallationMessage : BaseU2HMessage, IU2HStartInstallationMessage
    {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.StartInstallation.Command;
        /// <summary>
        /// Payload bytes beyond the base message: the status field size plus the fixed constant 1.
        /// </summary>
        private static readonly int UNIT_U2H_START_INSTALL_MESSAGE_SIZE = Fields.InstallStatus.Size + 1;

        /// <summary>
        /// Default: unit 0, status 0.
        /// </summary>
        public U2HStartInstallationMessage() : this(0u, (byte)0)
        {
        }

        public U2HStartInstallationMessage(uint uiUnitId, byte byStatus) : base(COMMAND, COMMAND.DataLength, uiUnitId)
        {
            AddField(new UnitMessageFieldByte(Fields.InstallStatus.Name, byStatus));
            FieldsToBuffer();
        }

        public U2HStartInstallationMessage(byte[] bytarStartInstallMessage) : base(COMMAND, bytarStartInstallMessage)
        {
            AddField(new UnitMessageFieldByte(Fields.InstallStatus.Name));
            // Fills the status field from the received bytes after it has been registered.
            BufferToFields();
        }


        public byte Status
        {
            get
            {
                return (byte)this[Fields.InstallStatus.Name].GetValue();
            }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.InstallStatus.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public override int ConstantSize
        {
            get
            {
                return base.ConstantSize + UNIT_U2H_START_INSTALL_MESSAGE_SIZE;
            }
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // byte.Parse throws on a missing attribute (null) or on a value above 255 such as 256,
            // and Status is then left unchanged.
            Status = byte.Parse(reader.GetAttribute(Fields.InstallStatus.Name));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.InstallStatus.Name, Status.ToString());
            writer.WriteEndElement();
        }
    }
}
