/*
 * Builds and parses the RF network diagnostics upstream message, whose payload is a session
 * number, a diagnostic text of any length and a location record. Both constructors add the three
 * fields in the same order (session number, text, location). The text length has no field of its
 * own. When encoding it comes from the string, and when decoding it is whatever the buffer holds
 * beyond ConstantSize. Each private setter updates its field and then calls FieldsToBuffer, so
 * values set by ReadXml also end up in the encoded bytes.
 */
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using System;
using System.Xml.Serialization;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    public class U2HRFNetDiagnosticsMessage : BaseU2HMessage, IU2HRFNetDiagnosticsMessage
    {
        /// <summary>
        /// One command descriptor is shared by all instances; it goes to the base constructor, and
        /// its Name is the XML element name.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.RfNetDiagnostics.Command;

        /// <summary>
        /// Size of the fixed part of the payload: one byte plus the session number and location
        /// sizes. The text is not included, so the declared length is this value plus the text
        /// length.
        /// </summary>
        protected static readonly int UNIT_U2H_RF_DATA_MESSAGE_SIZE = 1 +
                                            SSN.Size +
                                            LocationData.Size; //Variable size

        /// <summary>
        /// Delegates to the encoding constructor with zero ids, an empty text and a null location.
        /// </summary>
        public U2HRFNetDiagnosticsMessage()
            : this(0, 0, string.Empty, null)
        {

        }

        /// <summary>
        /// Encoding constructor: the declared length is the fixed size plus the character count, so
        /// a 12-character text gives UNIT_U2H_RF_DATA_MESSAGE_SIZE + 12, cast to short.
        /// RFNetDiagStr.Length is read before any field exists, so a null string throws.
        /// </summary>
        public U2HRFNetDiagnosticsMessage(uint uiUnitId, ushort unitSessionNumber, string RFNetDiagStr, ILocation location)
            : base(COMMAND, (short)(UNIT_U2H_RF_DATA_MESSAGE_SIZE + RFNetDiagStr.Length), uiUnitId, false)
        {
            AddField(new UnitMessageFieldUShort(SSN.Name, unitSessionNumber));
            // The string field's size is set to the text's character count.
            AddField(new UnitMessageFieldString(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.RFNetDiag.Name,
                                                (short)RFNetDiagStr.Length,
                                                RFNetDiagStr));
            AddField(new LocationDataField(LocationData.Name, location));

            // Encodes only after all three fields are added.
            FieldsToBuffer();
        }

        public U2HRFNetDiagnosticsMessage(byte[] RFNetDiagMessage)
            : base(COMMAND, RFNetDiagMessage, false)
        {
            // ConstantSize covers the base part and the fixed fields, so a buffer of equal or
            // smaller length would leave zero or negative bytes for the text.
            if (RFNetDiagMessage.Length <= ConstantSize)
            {
                throw new SOLRINEXProtocolException("Buffer length is to short", RFNetDiagMessage);
            }

            AddField(new UnitMessageFieldUShort(SSN.Name));

            //we extract the string to whatever length is remaining in the message
            AddField(new UnitMessageFieldString(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.RFNetDiag.Name,
                                                (short)(RFNetDiagMessage.Length - ConstantSize),
                                                (short)(RFNetDiagMessage.Length - ConstantSize)));
            // Added last, in the same order as the encoding constructor.
            AddField(new LocationDataField(LocationData.Name));

            // Fills the three fields from the received bytes.
            BufferToFields();
        }
        
        public string RFNetDiag
        {
            get { return (string)this[SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.RFNetDiag.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldString)this[SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.RFNetDiag.Name]).SetValue(value, false);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Stored as an unsigned 16-bit field and exposed as int; the setter casts back to ushort,
        /// so 65536 would be stored as 0.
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
        /// Excludes the text, which is why the decoding constructor subtracts this value from the
        /// buffer length to get the text length.
        /// </summary>
        public override int ConstantSize
        {
            get
            {
                return base.ConstantSize + UNIT_U2H_RF_DATA_MESSAGE_SIZE;
            }
        }

        /// <summary>
        /// The base checks must pass and the location's timestamp must be valid.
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
        /// The timestamp is read from inside the location record; the message has no separate
        /// timestamp field.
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
        /// Moves to the command element, reads the session and text attributes, then reads the
        /// nested location element. Each assignment goes through a setter that re-encodes the
        /// buffer. Int32.Parse throws if the session attribute is missing or not numeric.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);

            UnitSessionSN = Int32.Parse(reader.GetAttribute(SSN.Name));
            RFNetDiag = reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.RFNetDiag.Name);

            reader.ReadToElement(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.LocationData.Name);
            Location newLoc = new Location();
            newLoc.ReadXml(reader);
            Location = newLoc;
        }

        /// <summary>
        /// Mirrors ReadXml: one command element with session and text attributes and a nested
        /// location element.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.RFNetDiag.Name, RFNetDiag);

            writer.WriteStartElement(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.LocationData.Name);
            ((IXmlSerializable)Location).WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }
    }
}
