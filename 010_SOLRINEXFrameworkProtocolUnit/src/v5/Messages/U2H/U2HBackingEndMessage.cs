/*
 * Models the unit-to-host backing-end report as a message of named fields (source, session number,
 * max speed, location and timestamp) kept by the base class and read through typed properties. The
 * value constructor adds the fields and serializes them with FieldsToBuffer. The byte-array
 * constructor adds empty fields in the same order and fills them with BufferToFields. Each private
 * setter rewrites the buffer, which is how ReadXml keeps bytes and fields in step. WriteXml emits
 * the base content, then a command-named element holding the scalar attributes and the nested
 * location, and ReadXml consumes them in that order.
 */
using System;
using System.Globalization;
using System.Linq;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using System.Xml.Serialization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages;
using SOLRINEX.Framework.Utils.Time;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using System.Diagnostics.Contracts;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    public class U2HBackingEndMessage : BaseU2HMessage, IU2HBackingEndMessage
    {
        #region Private Members

        /// <summary>
        /// Used both to build the base message and as the XML element name, so WriteXml and ReadXml
        /// meet at the same element.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.BackingEnd.Command;

        // COMMAND +  UNIT_SOURCE + SSN + MAX SPEED + LOCATION SIZE + TIMESTAMP(uint)
        protected static readonly int UNIT_U2H_BACKING_END_MESSAGE_SIZE = 1 + Fields.Source.Size + Fields.SSN.Size + Fields.MaxSpeed.Size +
                                                                              Fields.LocationData.Size +
                                                                              4; //this is the timestamp

        #endregion Private Members

        #region Properties

        #region Field Properties

        #region Source Field
        public Byte Source
        {
            // Unboxes the stored object, so this works only once the Source field exists under
            // Fields.Source.Name, which both constructors ensure.
            get { return (Byte)this[Fields.Source.Name].GetValue(); }

            private set
            {
                ((UnitMessageFieldByte)this[Fields.Source.Name]).SetValue(value);
                // Rebuilding the buffer after every assignment keeps the byte form current;
                // ReadXml thus re-serializes once per value it sets.
                FieldsToBuffer();
            }
        }



        #endregion Source Field

        #region MaxSpeed Field

        public UInt16 MaxSpeed
        {
            get { return (UInt16)this[Fields.MaxSpeed.Name].GetValue(); }

            private set
            {
                ((UnitMessageFieldUShort)this[Fields.MaxSpeed.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }
        #endregion MaxSpeed Field



        #region UnitSessionSN Field

        public Int32 UnitSessionSN
        {
            // The field holds an unsigned 16-bit value, and Convert.ToInt32 widens it to the Int32
            // the property exposes.
            get { return Convert.ToInt32(this[Fields.SSN.Name].GetValue()); }

            // Takes an Int32 but stores a ushort, so the value is narrowed by the cast; ReadXml
            // feeds this from Int32.Parse.
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((ushort)value);
                FieldsToBuffer();
            }
        }

        #endregion UnitSessionSN Field

        public ILocation Location
        {
            get { return (ILocation)this[Fields.LocationData.Name].GetValue(); }

            private set
            {
                ((LocationDataField)this[Fields.LocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        #endregion Field Properties

        public override bool IsValid
        {
            get
            {
                // Valid only when the base checks pass and the timestamp field also reports itself
                // valid.
                return base.IsValid && IsValidTimeStamp;
            }
        }

        public DateTime TimeStamp
        {
            get { return (DateTime)this[Fields.TimeStamp.Name].GetValue(); }

            // Unlike the other field setters this one is public, so a caller can restamp a built
            // message and get a rebuilt buffer.
            set
            {
                ((ITimeStampField)this[Fields.TimeStamp.Name]).SetDate(value);
                FieldsToBuffer();
            }
        }
        public bool IsValidTimeStamp
        {
            get
            {
                return ((ITimeStampField)this[Fields.TimeStamp.Name]).IsValid;
            }
        }


        #endregion Properties

        #region Constructors

        /// <summary>
        /// Creates a message
        /// </summary>
        public U2HBackingEndMessage()
            : this(0, (Byte)0, 0, 0, null, FastDateTime.Now)
        {
        }

        /// <summary>
        /// Creates a message
        /// </summary>
        public U2HBackingEndMessage(uint uiUnitId, Byte source, UInt16 unitSessionNumber, UInt16 maxSpeed, ILocation location, DateTime dtTimeStamp)
            : base(COMMAND, (short)UNIT_U2H_BACKING_END_MESSAGE_SIZE, uiUnitId)
        {
            // Add the source field
            AddField(new UnitMessageFieldByte(Fields.Source.Name, source));
            // Fields go in the order the size comment lists: source, session number, max speed,
            // location, timestamp.
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));

            // Add the MaxSpeed field
            AddField(new UnitMessageFieldUShort(Fields.MaxSpeed.Name, maxSpeed));

            // Add the location field
            AddField(new LocationDataField(Fields.LocationData.Name, location));

            AddField(new UnixTimeStampField(dtTimeStamp));
            // Serializes the just-added values so the buffer matches the fields from construction
            // on.
            FieldsToBuffer();

        } // constructor

        /// <summary>
        /// constructor that builds the message from a buffer coming from the unit
        /// </summary>
        public U2HBackingEndMessage(Byte[] BackingEndMessage)
            : base(COMMAND, BackingEndMessage)
        {
            // Add the source field
            AddField(new UnitMessageFieldByte(Fields.Source.Name));

            // Same order as the value constructor but with empty fields, so BufferToFields fills
            // each one from the received bytes.
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));

            // Add the MaxSpeed field
            AddField(new UnitMessageFieldUShort(Fields.MaxSpeed.Name));

            // Add the location field
            AddField(new LocationDataField(Fields.LocationData.Name));

            // Add the TimeStamp field
            AddField(new UnixTimeStampField(Fields.TimeStamp.Name));

            // Called last, once all five fields are in place, so each has a slot to receive its
            // part of the bytes.
            BufferToFields();
        } // constructor

        #endregion Constructors

        #region Methods

        #region ToXML

        public override void ReadXml(XmlReader reader)
        {
            Contract.Requires(reader != null);
            base.ReadXml(reader);
            // Positions the reader on the command-named element that WriteXml opened; the
            // attributes below are taken from it.
            reader.ReadToElement(COMMAND.Name);

            // If the attribute is absent GetAttribute returns null, and Byte.Parse then throws
            // ArgumentNullException; text beyond 0–255 throws OverflowException.
            Source = Byte.Parse(reader.GetAttribute(Fields.Source.Name));
            UnitSessionSN = Int32.Parse(reader.GetAttribute(Fields.SSN.Name));
            MaxSpeed = UInt16.Parse( reader.GetAttribute(Fields.MaxSpeed.Name));
            // Parsed with the invariant culture, as WriteXml writes it, so it reads back on any machine.
            TimeStamp = DateTime.Parse(reader.GetAttribute(Fields.TimeStamp.Name), CultureInfo.InvariantCulture);

            // Read after the attributes because WriteXml writes the location inside the command
            // element, following them.
            Location loc = new Location();

            loc.ReadXml(reader);
            Location = loc;
        }

        public override void WriteXml(XmlWriter writer)
        {
            Contract.Requires(writer != null);
            base.WriteXml(writer); //must ALWAYS call the base for any xml writing!!!

            // Attributes must come right after WriteStartElement and before the nested location,
            // since XmlWriter rejects attributes once child content is written.
            writer.WriteStartElement(COMMAND.Name);

            writer.WriteAttributeString(Fields.Source.Name, Source.ToString());
            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.MaxSpeed.Name, MaxSpeed.ToString());
            // The invariant culture here is what lets ReadXml's invariant parse accept this text
            // on any host.
            writer.WriteAttributeString(Fields.TimeStamp.Name, TimeStamp.ToString(CultureInfo.InvariantCulture));
            ((IXmlSerializable)Location).WriteXml(writer);

            writer.WriteEndElement();
        }

        #endregion ToXML

        #endregion Methods

    } //class U2HBackingEndMessage

} //namespace
