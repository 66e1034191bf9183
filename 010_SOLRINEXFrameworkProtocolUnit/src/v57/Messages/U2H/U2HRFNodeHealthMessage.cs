/*
 * Represents a unit's RF node health report, made of a session sequence number, a variable-length
 * health string and location data. The value-based constructor sizes the message from the string
 * length and packs the fields. The byte-based constructor treats every byte beyond the fixed part
 * as the string and unpacks the fields. Private setters repack the buffer after each change and
 * are used by ReadXml. The XML places the health string under the attribute named by the EcmData
 * field, in both reading and writing.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    /// <summary>
    /// U2H RF node health data message.
    /// </summary>
    public class U2HRFNodeHealthMessage : BaseU2HMessage, IU2HRFNodeHealthMessage
    {
        #region Fields

        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.RfNodeHealth.Command;

        /// <summary>
        /// U2H Messages size - without the RF node health string
        /// </summary>
        protected static readonly int UNIT_U2H_ECM_RF_DATA_MESSAGE_SIZE = 1 +
                                                                                        Unit.v57.Message.Fields.SSN.Size +
                                                                                        Unit.v57.Message.Fields.LocationData.Size;

        #endregion // Fields

        #region Cnstructors

        public U2HRFNodeHealthMessage()
            : this(0, 0, string.Empty, null)
        { }

        public U2HRFNodeHealthMessage(uint uiUnitId, ushort unitSessionNumber, string RFNodeHealth, ILocation location)
            : base(COMMAND, (short)(UNIT_U2H_ECM_RF_DATA_MESSAGE_SIZE + RFNodeHealth.Length), uiUnitId, false)
        {
            AddField(new UnitMessageFieldUShort(Unit.v57.Message.Fields.SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldString(Unit.v57.Message.Fields.RFNodeHealth.Name, (short)RFNodeHealth.Length, RFNodeHealth));
            AddField(new LocationDataField(Unit.v57.Message.Fields.LocationData.Name, location));

            FieldsToBuffer();
        }

        public U2HRFNodeHealthMessage(byte[] RFNodeHealthMessage)
            : base(COMMAND, RFNodeHealthMessage, false)
        {
            // Checked after the base constructor, against the overridden ConstantSize. A buffer of
            // exactly the fixed size fails, so at least one string byte is required.
            if (RFNodeHealthMessage.Length <= ConstantSize) throw new SOLRINEXProtocolException("Buffer length is to short", RFNodeHealthMessage);

            AddField(new UnitMessageFieldUShort(Unit.v57.Message.Fields.SSN.Name));
            // The string field takes all remaining bytes. For example, with a ConstantSize of 40
            // and a 47-byte buffer, the health string is 7 bytes.
            AddField(new UnitMessageFieldString(Unit.v57.Message.Fields.RFNodeHealth.Name, (short)(RFNodeHealthMessage.Length - ConstantSize), (short)(RFNodeHealthMessage.Length - ConstantSize)));
            AddField(new LocationDataField(Unit.v57.Message.Fields.LocationData.Name));

            BufferToFields();
        }
        
        #endregion // Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the RF node health string.
        /// </summary>
        public string RFNodeHealth
        {
            get { return (string) (this[Unit.v57.Message.Fields.RFNodeHealth.Name].GetValue()); }
            private set { ((UnitMessageFieldString) (this[Unit.v57.Message.Fields.RFNodeHealth.Name])).SetValue(value, false); FieldsToBuffer(); }
        }
        /// <summary>
        /// Gets or sets the unit session sequence number.
        /// </summary>
        public int UnitSessionSN
        {
            get { return Convert.ToInt32(this[Unit.v57.Message.Fields.SSN.Name].GetValue()); }
            // Narrowing to ushort means values above 65535 wrap when unchecked, for example 65537
            // becomes 1.
            private set { ((UnitMessageFieldUShort) (this[Unit.v57.Message.Fields.SSN.Name])).SetValue((ushort) value); FieldsToBuffer(); }
        }
        /// <summary>
        /// Gets or sets <see cref="ILocation"/> field.
        /// </summary>
        public ILocation Location
        {
            get { return (ILocation) (this[Unit.v57.Message.Fields.LocationData.Name].GetValue()); }
            private set { ((LocationDataField) (this[Unit.v57.Message.Fields.LocationData.Name])).SetValue(value); FieldsToBuffer(); }
        }

        /// <summary>
        /// Gets the messag constant size.
        /// </summary>
        public override int ConstantSize { get { return base.ConstantSize + UNIT_U2H_ECM_RF_DATA_MESSAGE_SIZE; } }

        /// <summary>
        /// Gets a <see cref="bool"/> indicating the message validity.
        /// </summary>
        public override bool IsValid { get { return base.IsValid && IsValidTimeStamp; } }

        /// <summary>
        /// Gets or sets <see cref="DateTime"/> Timestamp.
        /// </summary>
        public DateTime TimeStamp { get { return Location.Timestamp; } set { var location = Location; location.Timestamp = value; Location = location; } }

        /// <summary>
        /// Gets a <see cref="bool"/> indicating the timestamp validity.
        /// </summary>
        public bool IsValidTimeStamp { get { return Location.IsValidTimestamp; } }

        #endregion // Properties

        #region IXMLSerializable Methods

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            UnitSessionSN = int.Parse(reader.GetAttribute(Unit.v57.Message.Fields.SSN.Name));
            // The attribute name comes from the EcmData field, the same name WriteXml writes, so
            // the two stay compatible.
            RFNodeHealth = reader.GetAttribute(Unit.v57.Message.Fields.EcmData.Name);
            reader.ReadToElement(Unit.v57.Message.Fields.LocationData.Name);
            // The nested location element is read into a new location, which is then stored
            // through the repacking setter.
            var tloc = new Message.Field.Location();
            tloc.ReadXml(reader);
            Location = tloc;
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Unit.v57.Message.Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Unit.v57.Message.Fields.EcmData.Name, RFNodeHealth);
            writer.WriteStartElement(Unit.v57.Message.Fields.LocationData.Name);
            ((IXmlSerializable) Location).WriteXml(writer);
            writer.WriteEndElement();
            // Closes the command element after the nested location element closes.
            writer.WriteEndElement();
        }

        #endregion // IXMLSerializable Methods
    }
}
