/*
 * Builds and parses the RF node health upstream message, whose payload is a session number, a
 * health text of any length and a location record. Its layout and flow follow the RF diagnostics
 * message. The text length comes from the string when encoding, and from the bytes beyond
 * ConstantSize when decoding. Private setters re-encode the buffer after each change. In XML the
 * text is kept under the EcmData field name, while the binary field list uses the RFNodeHealth
 * name.
 */
using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using System.Xml.Serialization;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    public class U2HRFNodeHealthMessage : BaseU2HMessage, IU2HRFNodeHealthMessage
    {
        /// <summary>
        /// Shared command descriptor, used for the base constructor and as the XML element name.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.RfNodeHealth.Command;

        /// <summary>
        /// Fixed payload size: one byte plus session number and location sizes; the health text is
        /// added on top in the encoding constructor.
        /// </summary>
        protected static readonly int UNIT_U2H_ECM_RF_DATA_MESSAGE_SIZE = 1 +
                                            SSN.Size +
                                            LocationData.Size; //Variable size

        /// <summary>
        /// Delegates with zero ids, an empty text and a null location.
        /// </summary>
        public U2HRFNodeHealthMessage()
            : this(0, 0, string.Empty, null)
        {

        }

        /// <summary>
        /// The declared length is the fixed size plus the text's character count; e.g. a
        /// 20-character text adds 20. A null RFNodeHealth throws when its Length is read.
        /// </summary>
        public U2HRFNodeHealthMessage(uint uiUnitId, ushort unitSessionNumber, string RFNodeHealth, ILocation location)
            : base(COMMAND, (short)(UNIT_U2H_ECM_RF_DATA_MESSAGE_SIZE+RFNodeHealth.Length), uiUnitId, false)
        {
            AddField(new UnitMessageFieldUShort(SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldString(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.RFNodeHealth.Name,
                                                (short)RFNodeHealth.Length,
                                                RFNodeHealth));
            AddField(new LocationDataField(LocationData.Name, location));

            // Encodes once all fields are present.
            FieldsToBuffer();
        }

        public U2HRFNodeHealthMessage(byte[] RFNodeHealthMessage)
            : base(COMMAND, RFNodeHealthMessage, false)
        {
            // A buffer no longer than ConstantSize leaves no bytes for the health text, so it is
            // rejected before any field is added.
            if (RFNodeHealthMessage.Length <= ConstantSize)
            {
                throw new SOLRINEXProtocolException("Buffer length is to short", RFNodeHealthMessage);
            }

            AddField(new UnitMessageFieldUShort(SSN.Name));

            //we extract the string to whatever length is remaining in the message
            AddField(new UnitMessageFieldString(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.RFNodeHealth.Name,
                                                (short)(RFNodeHealthMessage.Length - ConstantSize),
                                                (short)(RFNodeHealthMessage.Length - ConstantSize)));
            // Added after the text field, matching the encoding order.
            AddField(new LocationDataField(LocationData.Name));

            // Decodes all three fields from the supplied bytes.
            BufferToFields();
        }
        
        public string RFNodeHealth
        {
            get { return (string)this[SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.RFNodeHealth.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldString)this[SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.RFNodeHealth.Name]).SetValue(value, false);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Stored as ushort and exposed as int; values outside 0..65535 wrap in the setter's cast.
        /// </summary>
        public int UnitSessionSN
        {
            get { return Convert.ToInt32(this[SSN.Name].GetValue()); }
            private set
            {
                ((UnitMessageFieldUShort)this[SSN.Name]).SetValue((ushort)value);
                FieldsToBuffer();
            }
        }

        public ILocation Location
        {
            get { return (ILocation)this[LocationData.Name].GetValue(); }
            private set
            {
                ((LocationDataField)this[LocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Base size plus the fixed payload; the text is not counted, which lets the decoding
        /// constructor get the text length by subtraction.
        /// </summary>
        public override int ConstantSize
        {
            get
            {
                return base.ConstantSize + UNIT_U2H_ECM_RF_DATA_MESSAGE_SIZE;
            }
        }

        /// <summary>
        /// Valid only when the base checks pass and the location timestamp is valid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return base.IsValid 
                        && IsValidTimeStamp;
            }
        }

        /// <summary>
        /// The timestamp has no field of its own; it is taken from the location record.
        /// </summary>
        public DateTime TimeStamp
        {
            get
            {
                return Location.Timestamp;
            }

            set
            {
                // The location is a decoded copy, so it is changed and written back, which
                // rebuilds the buffer.
                var location = Location;
                location.Timestamp = value;
                Location = location;
            }
        }


        public bool IsValidTimeStamp
        {
            get
            {
                return Location.IsValidTimestamp;
            }
        }

        /// <summary>
        /// Reads the session attribute, takes the health text from the attribute named by
        /// EcmData.Name, then reads the nested location element. Each value passes through a setter
        /// that re-encodes the buffer.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);

            UnitSessionSN = Int32.Parse(reader.GetAttribute(SSN.Name));
            RFNodeHealth = reader.GetAttribute(EcmData.Name);

            reader.ReadToElement(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.LocationData.Name);
            Location newLoc = new Location();
            newLoc.ReadXml(reader);
            Location = newLoc;
        }

        /// <summary>
        /// Writes the same attribute names ReadXml expects, including EcmData.Name for the health
        /// text, plus a nested location element.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(EcmData.Name, RFNodeHealth);

            writer.WriteStartElement(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.LocationData.Name);
            ((IXmlSerializable)Location).WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }
    }
}
