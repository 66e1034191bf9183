/*
 * Host-to-unit server status message carrying one driver status byte. The value constructor
 * encodes it with FieldsToBuffer and the buffer constructor decodes it with BufferToFields. The
 * private DriverStatus setter, used only by ReadXml, re-encodes after each change. The class is
 * internal, so only this assembly builds it directly.
 */
using System.Xml;

using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.H2U
{
    class H2USvrStatusMessage : BaseH2UMessage, IH2USvrStatusMessage
    {
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.SvrStatus.Command;
        /// <summary>
        /// The driver status size plus one byte, added to the base constant size; the value
        /// constructor sizes itself from COMMAND.DataLength, not from this.
        /// </summary>
        private static readonly int UNIT_H2U_SVR_STATUS_MESSAGE_SIZE = Fields.DriverStatus.Size + 1;

        /// <summary>
        /// Defaults to unit id 0 and driver status 0.
        /// </summary>
        public H2USvrStatusMessage()
            : this(0, 0)
        {

        }

        public H2USvrStatusMessage(uint uiUnitId, byte byDriverStatus)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
        {
            AddField(new UnitMessageFieldByte(Fields.DriverStatus.Name, byDriverStatus));

            FieldsToBuffer();
        }


        public H2USvrStatusMessage(byte[] msgBuffer)
            : base(COMMAND, msgBuffer, 0, false)
        {
            AddField(new UnitMessageFieldByte(Fields.DriverStatus.Name));

            BufferToFields();
        }

        public byte DriverStatus
        {
            get { return (byte)this[Fields.DriverStatus.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.DriverStatus.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public override int ConstantSize
        {
            get { return base.ConstantSize + UNIT_H2U_SVR_STATUS_MESSAGE_SIZE; }
        }

        #region IXmlSerializable Members

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // byte.Parse throws on a missing attribute or a value outside 0 to 255, before the
            // setter re-encodes.
            DriverStatus = byte.Parse(reader.GetAttribute(Fields.DriverStatus.Name));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            // Written as decimal text, the form that byte.Parse reads back.
            writer.WriteAttributeString(Fields.DriverStatus.Name, DriverStatus.ToString());
            writer.WriteEndElement();
        }

        #endregion
    }
}
