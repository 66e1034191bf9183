/*
 * Represents the short end-of-installation report, whose only payload field is the install status
 * byte. The value constructor encodes it with FieldsToBuffer and the byte constructor decodes a
 * received buffer with BufferToFields. ReadXml and WriteXml carry the status as a single attribute
 * of the command element.
 */
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    public class U2HEndInstallationMessage : BaseU2HMessage,
                                             IU2HEndInstallationMessage
    {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.EndInstallation.Command;

        /// <summary>
        /// Used only by ConstantSize; the value constructor takes its data length from
        /// COMMAND.DataLength.
        /// </summary>
        private static readonly int UNIT_U2H_END_INSTALLATION_MESSAGE_SIZE = Fields.InstallStatus.Size + 1;

        #region Constructors

        public U2HEndInstallationMessage() : this(0, 0)
        {
        }

        public U2HEndInstallationMessage(uint uiUnitId, byte byteStatus) : base(COMMAND, COMMAND.DataLength, uiUnitId)
        {
            AddField(new UnitMessageFieldByte(Fields.InstallStatus.Name, byteStatus));

            FieldsToBuffer();
        }

        /// <summary>
        /// No length check is made before decoding.
        /// </summary>
        public U2HEndInstallationMessage(byte[] bytarEndInstallMessage) : base(COMMAND, bytarEndInstallMessage)
        {
            AddField(new UnitMessageFieldByte(Fields.InstallStatus.Name));

            BufferToFields();
        }

        #endregion Constructors

        #region Public Properties

        public byte Status
        {
            // The direct cast unboxes, so the field must hold a boxed byte or the cast throws
            // InvalidCastException.
            get { return (byte) this[Fields.InstallStatus.Name].GetValue(); }

            private set
            {
                ((UnitMessageFieldByte) this[Fields.InstallStatus.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public bool CalibrationButtonPressed
        {
            // The bit layout is the same as in the extended message: bit 0 is the calibration
            // button, bit 1 the satellite fix and bit 2 the server acknowledgement. E.g. a Status
            // of 0x03 gives true, true and false.
            get { return ((Status & 0x01) == 0x01); }
        }

        public bool FixedOnSatellite
        {
            get { return ((Status & 0x02) == 0x02); }
        }

        public bool AckFromServer
        {
            get { return ((Status & 0x04) == 0x04); }
        }

        public override int ConstantSize
        {
            get { return base.ConstantSize + UNIT_U2H_END_INSTALLATION_MESSAGE_SIZE; }
        }

        #endregion Public Properties

        #region IXmlSerializable Members

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(COMMAND.Name);
            // Assigning through the private setter re-encodes the buffer; a missing attribute
            // makes byte.Parse throw ArgumentNullException.
            Status = byte.Parse(reader.GetAttribute(Fields.InstallStatus.Name));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);

            writer.WriteAttributeString(Fields.InstallStatus.Name, Status.ToString());

            writer.WriteEndElement();
        }

        #endregion
    }
}
