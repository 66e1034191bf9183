/*
 * Holds a one-byte install status that a unit sends when installation starts. Both constructors
 * create the single status field. The value constructor encodes it with FieldsToBuffer, and the
 * byte-array constructor decodes it with BufferToFields. ReadXml and WriteXml carry the status as
 * one attribute of the command's element.
 */
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Commands;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H {
    public class U2HStartInstallationMessage : BaseU2HMessage, IU2HStartInstallationMessage {
        #region Constants

        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.StartInstallation.Command;
        /// <summary>
        /// Payload size beyond the base message: the status byte plus the additional-info field,
        /// which ConstantSize adds to base.ConstantSize.
        /// </summary>
        private static readonly int UNIT_U2H_START_INSTALL_MESSAGE_SIZE = Message.Fields.InstallStatus.Size + AdditionalInfoField.FieldSize; 

        #endregion

        /// <summary>
        /// Unit id 0 and status 0, for deserialization to overwrite.
        /// </summary>
        public U2HStartInstallationMessage() : this (0, 0) {
        }

        /// <summary>
        /// Adds the status field and encodes it at once, so the buffer matches the given status.
        /// </summary>
        public U2HStartInstallationMessage(uint uiUnitId, byte byStatus) : base(COMMAND, COMMAND.DataLength, uiUnitId) {
            AddField(new UnitMessageFieldByte(Message.Fields.InstallStatus.Name, byStatus));
            FieldsToBuffer();
        }

        /// <summary>
        /// Creates the status field empty and fills it from the received bytes.
        /// </summary>
        public U2HStartInstallationMessage(byte[] bytarStartInstallMessage) : base(COMMAND, bytarStartInstallMessage) {
            AddField(new UnitMessageFieldByte(Message.Fields.InstallStatus.Name));
            BufferToFields();
        }

        /// <summary>
        /// The private setter re-encodes the buffer after writing the field, and only ReadXml uses
        /// it.
        /// </summary>
        public byte Status {
            get { return  (byte)this[Message.Fields.InstallStatus.Name].GetValue(); }
            private set 
            {
                ((UnitMessageFieldByte)this[Message.Fields.InstallStatus.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public override int ConstantSize
        {
            get { return base.ConstantSize + UNIT_U2H_START_INSTALL_MESSAGE_SIZE; }
        }

        /// <summary>
        /// Base content first, then the command's element. byte.Parse throws on a missing
        /// attribute, and on a value outside 0 to 255, such as "256".
        /// </summary>
        public override void ReadXml(XmlReader reader) {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);

            Status = byte.Parse(reader.GetAttribute(Message.Fields.InstallStatus.Name));
        }

        public override void WriteXml(XmlWriter writer) {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);

            writer.WriteAttributeString(Message.Fields.InstallStatus.Name, Status.ToString());
            writer.WriteEndElement();
        }
    }
}
