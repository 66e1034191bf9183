/*
 * Represents the unit's reset notice: a timestamp field followed by a one-byte reset cause. Both
 * constructors append these fields in the same order, so parsing matches the layout that building
 * produces. Each property setter serializes the whole buffer again after changing its field, which
 * keeps the buffer and the checksum in step. ReadXml sets TimeStamp first and ResetCause second,
 * so the buffer is rebuilt twice.
 */
using System;
using System.Globalization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v4.Message;
using SOLRINEX.Framework.Protocol.Unit.v4.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages.U2H
{
    /// <summary>
    /// Unit reset notice (14 characters): a timestamp followed by the reset cause as two hex
    /// characters.
    /// </summary>
    public class U2HResetMessage : BaseU2HMessage, IU2HResetMessage
    {
        public static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.Reset.Command;

        private const string RESET_CAUSE_FIELD_NAME = "ResetCause";

        /// <summary>
        /// Uses unit id 0, the current local time and cause 0.
        /// </summary>
        public U2HResetMessage()
            : this(0, DateTime.Now, 0)
        {
        }

        /// <summary>
        /// The declared length comes from the Reset entry of the U2H table.
        /// </summary>
        public U2HResetMessage(uint uiUnitId, DateTime dtTimeStamp, byte byResetCause)
            : base(uiUnitId, COMMAND, COMMAND.DataLength)
        {
            AddField(new TimeStampField(dtTimeStamp));
            AddField(new UnitMessageFieldByte(RESET_CAUSE_FIELD_NAME, byResetCause));
            FieldsToBuffer();
        }

        public U2HResetMessage(byte[] bytarResetMessage)
            : base(COMMAND, bytarResetMessage)
        {
            // The empty fields follow the build constructor's order, and BufferToFields fills them
            // from the positions that this order implies.
            AddField(new TimeStampField());
            AddField(new UnitMessageFieldByte(RESET_CAUSE_FIELD_NAME));
            BufferToFields();
        }

        public DateTime TimeStamp
        {
            get { return (DateTime)this[TIME_STAMP_FIELD_NAME].GetValue(); }
            set
            {
                ((TimeStampField)this[TIME_STAMP_FIELD_NAME]).SetValue(value);
                // Serializing again updates the buffer and recomputes the checksum for the new
                // timestamp.
                FieldsToBuffer();
            }
        }

        public byte ResetCause
        {
            get { return (byte)this[RESET_CAUSE_FIELD_NAME].GetValue(); }
            // The setter is private, so after construction only ReadXml changes the cause.
            private set
            {
                ((UnitMessageFieldByte)this[RESET_CAUSE_FIELD_NAME]).SetValue(value);
                FieldsToBuffer();
            }
        }

        #region IXmlSerializable Members

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(Command.Name);
            TimeStamp = DateTime.Parse(reader.GetAttribute(TIME_STAMP_FIELD_NAME), CultureInfo.InvariantCulture);
            // byte.Parse reads the decimal text that WriteXml writes; a missing value or one above
            // 255 throws.
            ResetCause = byte.Parse(reader.GetAttribute(RESET_CAUSE_FIELD_NAME));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(Command.Name);
            writer.WriteAttributeString(TIME_STAMP_FIELD_NAME, TimeStamp.ToString(CultureInfo.InvariantCulture));
            // The cause is written as a decimal number, not as the two hex characters of the
            // frame.
            writer.WriteAttributeString(RESET_CAUSE_FIELD_NAME, ResetCause.ToString());
            writer.WriteEndElement();
        }

        #endregion
    }
}
