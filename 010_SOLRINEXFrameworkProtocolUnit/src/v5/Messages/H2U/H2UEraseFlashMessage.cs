/*
 * Host-to-unit message that carries one sector number after the common envelope, tied to the
 * EraseFlash table entry with id 0x0B and data length 2. Its constructors pass false to the base,
 * so the sector field is added before the first serialization, which then appends the checksum
 * field after it. Setting SectorNumber rebuilds the buffer at once, and the XML form holds the
 * sector as an attribute of the command element.
 */
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U
{
    /// <summary>
    /// 	<para>v5 EraseFlash message.</para>
    /// </summary>
    public class H2UEraseFlashMessage : BaseH2UMessage, IH2UEraseFlashMessage
    {
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.EraseFlash.Command;
        /// <summary>
        /// Extra constant size for this message, the sector field size plus one, added to the base
        /// ConstantSize.
        /// </summary>
        private static readonly int UNIT_H2U_ERASE_FLASH_MESSAGE_SIZE = Fields.SectorNumber.Size + 1;

        #region Overrides

        /// <summary>
        /// The sector defaults to 0.
        /// </summary>
        public H2UEraseFlashMessage(uint uiUnitId = 0) : this(0, uiUnitId)
        {
        }

        public H2UEraseFlashMessage(byte sectorNumber, uint uiUnitId = 0)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
        {
            AddField(new MessageFieldByte(Fields.SectorNumber.Name, sectorNumber));
            // Serializing only now that the sector field exists keeps the checksum field after it.
            FieldsToBuffer();
        }

        public H2UEraseFlashMessage(byte[] msgBuffer)
            : base(COMMAND, msgBuffer, 0, false)
        {
            AddField(new MessageFieldByte(Fields.SectorNumber.Name));
            // One BufferToFields pass fills the envelope fields and the sector field together.
            BufferToFields();
        }

        #endregion

        #region Public Properties

        #region SectorNumber
        public byte SectorNumber
        {
            get
            {
                return (byte)this[Fields.SectorNumber.Name].GetValue();
            }

            set
            {
                ((MessageFieldByte)this[Fields.SectorNumber.Name]).SetValue(value);
                // Each assignment rewrites the buffer, so it reflects the new sector without a
                // separate call.
                FieldsToBuffer();
            }
        }
        #endregion

        #endregion

        #region Overrides

        public override int ConstantSize
        {
            get
            {
                return base.ConstantSize + UNIT_H2U_ERASE_FLASH_MESSAGE_SIZE;
            }
        }

        #endregion

        #region XML Serialization

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(COMMAND.Name);
            // Goes through the setter, so the buffer is rebuilt; throws if the attribute is
            // missing or not a byte value.
            SectorNumber = byte.Parse(reader.GetAttribute(Fields.SectorNumber.Name));

        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(COMMAND.Name); // Message Type
            writer.WriteAttributeString(Fields.SectorNumber.Name, SectorNumber.ToString());

            writer.WriteEndElement(); // Message Type
        }

        #endregion
    }
}
