using System;
using System.Globalization;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using SOLRINEX.Framework.Utils.Time;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    /// <summary>
    /// Implements the SSNBias 2 message
    /// </summary>
    public class U2HSSNBiasMessage2 : BaseU2HMessage, IU2HSSNBiasMessage
    {
        /// <summary>
        /// Default Ctor for Serializer
        /// </summary>
        public U2HSSNBiasMessage2()
            : this(0, 0, 0, 0, FastDateTime.Now)
        {
        }

        /// <summary>
        /// Creates the message from given data
        /// </summary>
        /// <param name="uiUnitId"></param>
        /// <param name="shAvgXBias"></param>
        /// <param name="shAvgYBias"></param>
        /// <param name="shAvgZBias"></param>
        /// <param name="dtTimeStamp"></param>
        public U2HSSNBiasMessage2(uint uiUnitId, short shAvgXBias, short shAvgYBias, short shAvgZBias, DateTime dtTimeStamp)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
        {
            // Fields are added in wire order; the received-data constructor must add the same
            // fields in the same order, or BufferToFields reads each value at the wrong offset.
            AddField(new UnitMessageFieldShort(Fields.AvgXBias.Name, shAvgXBias));
            AddField(new UnitMessageFieldShort(Fields.AvgYBias.Name, shAvgYBias));
            AddField(new UnitMessageFieldShort(Fields.AvgZBias.Name, shAvgZBias));
            AddField(new TimeStampField(dtTimeStamp));
            // Copies the field values into the byte buffer, so the bytes match the values before
            // the message is used.
            FieldsToBuffer();
        }

        /// <summary>
        /// Creates the message from received data
        /// </summary>
        /// <param name="bytarSSNBiasMessage"></param>
        public U2HSSNBiasMessage2(byte[] bytarSSNBiasMessage)
            : base(COMMAND, bytarSSNBiasMessage, false)
        {
            // Fields are created without values and in the same order as the constructor above,
            // because BufferToFields fills them by position from the received bytes.
            AddField(new UnitMessageFieldShort(Fields.AvgXBias.Name));
            AddField(new UnitMessageFieldShort(Fields.AvgYBias.Name));
            AddField(new UnitMessageFieldShort(Fields.AvgZBias.Name));
            // The literal "TimeStamp" must match the key used by TimeStamp, IsValidTimeStamp,
            // ReadXml and WriteXml, since all of them look the field up by this string.
            AddField(new TimeStampField("TimeStamp"));
            BufferToFields();
        }

        /// <summary>
        /// Average x axis Bias in Configure Mode
        /// </summary>
        public short AvgXBias
        {
            get { return (short)this[Fields.AvgXBias.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldShort)this[Fields.AvgXBias.Name]).SetValue(value);
                // Every setter rewrites the buffer so the bytes never fall behind the field
                // values.
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Average y axis Bias in Configure Mode
        /// </summary>
        public short AvgYBias
        {
            get { return (short)this[Fields.AvgYBias.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldShort)this[Fields.AvgYBias.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Average z axis Bias in Configure Mode
        /// </summary>
        public short AvgZBias
        {
            get { return (short)this[Fields.AvgZBias.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldShort)this[Fields.AvgZBias.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Temperature data, not carried by this message
        /// </summary>
        public short TempData
        {
            // The interface asks for TempData, but this message carries no temperature field, so
            // reading it always throws.
            get { throw new NotSupportedException(); }
        }
        
        /// <summary>
        /// Gets/Sets the timestamp of the SSN bias message
        /// </summary>
        public DateTime TimeStamp
        {
            get { return (DateTime)this["TimeStamp"].GetValue(); }
            set
            {
                ((TimeStampField)this["TimeStamp"]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Returns whether the TimeStamp field inside the Unit message is valid
        /// </summary>
        public bool IsValidTimeStamp
        {
            // A received time stamp can be marked invalid; callers should check this before
            // trusting TimeStamp.
            get { return ((ITimeStampField)this["TimeStamp"]).IsValid; }
        }
        /// <summary>
        /// Constant size of a SSNBias 2 message
        /// </summary>
        public override int ConstantSize
        {
            // The header size from the base plus this message's own payload.
            get { return base.ConstantSize + UNIT_U2H_SSN_BIAS_MESSAGE_SIZE; }
        }

        /// <summary>
        /// Read message from XML content
        /// The message type and length are read from BaseMessage
        /// </summary>
        /// <param name="reader"></param>
        public override void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);

            // Moves to this message's own element, after the base has read the type and length.
            reader.ReadToElement(COMMAND.Name);

            // Each value goes through a private setter, which also rewrites the buffer. A missing
            // attribute or a value outside the short range throws.
            AvgXBias = Int16.Parse(reader.GetAttribute(Fields.AvgXBias.Name));
            AvgYBias = Int16.Parse(reader.GetAttribute(Fields.AvgYBias.Name));
            AvgZBias = Int16.Parse(reader.GetAttribute(Fields.AvgZBias.Name));
            // Parsed with the invariant culture, as WriteXml writes it, so it reads back on any machine.
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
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
            writer.WriteAttributeString(Fields.AvgXBias.Name, AvgXBias.ToString());
            writer.WriteAttributeString(Fields.AvgYBias.Name, AvgYBias.ToString());
            writer.WriteAttributeString(Fields.AvgZBias.Name, AvgZBias.ToString());
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.SSNBias2.Command;
        /// <summary>
        /// Worked example: with 2-byte shorts this is 2 + 2 + 2 + 6 + 1 = 13. The 6 is the time
        /// stamp bytes and the 1 is one extra byte; both are fixed numbers, so a change to the
        /// field layout must update them by hand.
        /// </summary>
        private static readonly int UNIT_U2H_SSN_BIAS_MESSAGE_SIZE = Fields.AvgXBias.Size +
                                                                      Fields.AvgYBias.Size +
                                                                      Fields.AvgZBias.Size +
                                                                      6 +
                                                                      1;
    }
}
