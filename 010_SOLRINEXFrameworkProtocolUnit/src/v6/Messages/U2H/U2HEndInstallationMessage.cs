/*
 * Represents the v6 unit-to-host message that ends an installation. It derives from the base
 * message directly, so it has no control, sequence or checksum header of its own, only one
 * install-status byte after the base fields. Three read-only flags decode bits of that byte, and
 * the constant size adds the status field to the base size. XML reading goes through the private
 * Status setter, which re-serializes.
 */
#region Includes

using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    public class U2HEndInstallationMessage : BaseU2HMessage, IU2HEndInstallationMessage
    {

        #region Constants

        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.EndInstallation.Command;
        
        private static readonly int UNIT_U2H_END_INSTALLATION_MESSAGE_SIZE =
            Fields.InstallStatus.Size + 1;

        /// <summary>
        /// Bit masks tested against Status. For example, Status 5 (binary 101) makes
        /// CalibrationButtonPressed and AckFromServer true and FixedOnSatellite false.
        /// </summary>
        private const int END_INSTALLATION_MASK_CALIBRATION_BUTTON = 1;
        private const int END_INSTALLATION_MASK_IS_FIXED_ON_SAT = 2;
        private const int END_INSTALLATION_MASK_IS_ACK_FROM_SERVER = 4;

        #endregion

        #region C'Tor

        public U2HEndInstallationMessage() : this(0,0) { }

        public U2HEndInstallationMessage
        (
            uint uiUnitId,
            byte byteStatus
        ) :
            base(COMMAND, COMMAND.DataLength, uiUnitId, false)
        {
            AddField(new UnitMessageFieldByte(Fields.InstallStatus.Name, byteStatus));
            // Serializes the status field into the message buffer right after it is added.
            FieldsToBuffer();
        }

        public U2HEndInstallationMessage
            (
            byte[] bytarEndInstallMessage
            ) :
            base(COMMAND, bytarEndInstallMessage, false)
        {
            AddField(new UnitMessageFieldByte(Fields.InstallStatus.Name));
            // Parses the received bytes into the base fields and the status field.
            BufferToFields();  
        }
        #endregion

        #region Properties
        public byte Status
        {
            get { return (byte)this[Fields.InstallStatus.Name].GetValue(); }
            private set { ((UnitMessageFieldByte)this[Fields.InstallStatus.Name]).SetValue(value); FieldsToBuffer(); }
        }

        /// <summary>
        /// Each flag is true only when its own bit is set, and the other bits of Status are
        /// ignored.
        /// </summary>
        public bool CalibrationButtonPressed { get { return (Status & END_INSTALLATION_MASK_CALIBRATION_BUTTON) == END_INSTALLATION_MASK_CALIBRATION_BUTTON; } }
        public bool FixedOnSatellite { get { return (Status & END_INSTALLATION_MASK_IS_FIXED_ON_SAT) == END_INSTALLATION_MASK_IS_FIXED_ON_SAT; } }
        public bool AckFromServer { get { return (Status & END_INSTALLATION_MASK_IS_ACK_FROM_SERVER) == END_INSTALLATION_MASK_IS_ACK_FROM_SERVER; } }

        public override int ConstantSize
        {
            get
            {
                return base.ConstantSize + UNIT_U2H_END_INSTALLATION_MESSAGE_SIZE;
            }
        }


        #endregion

        #region IXmlSerializable
        public override void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);
            // The status attribute sits on a child element named after the command, matching what
            // WriteXml writes.
            reader.ReadToElement(COMMAND.Name);
            Status = byte.Parse(reader.GetAttribute(Fields.InstallStatus.Name));
        }
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.InstallStatus.Name, Status.ToString());
            writer.WriteEndElement();
        }
        #endregion
    }

}
