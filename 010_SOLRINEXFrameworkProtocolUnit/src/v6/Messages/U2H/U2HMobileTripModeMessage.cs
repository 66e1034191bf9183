using System;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;

using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Utils.Time;

using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    /// <summary>
    /// Message carrying a session number, trip id, trip mode type and timestamp. Field order is the
    /// buffer order.
    /// </summary>
    public class U2HMobileTripModeMessage : BaseU2HMessage, IU2HMobileTripModeMessage
    {
        #region members

        /// <summary>Command</summary>
        /// <seealso cref="IBaseUnitCommand"/>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.MobileTripModeType.Command;

        /// <summary>Unit U2H MobileTripModeType Message Size in bytes</summary>
        private static readonly int UNIT_U2H_MOBILE_TRIP_MODE_MESSAGE_SIZE = 7 + Fields.SSN.Size + Fields.TripId.Size + Fields.TripModeType.Size;
        #endregion members


        #region properties
        /// <summary>Gets and Sets the UnitSessionSN attribute of the message</summary>
        public int UnitSessionSN
        {
            get
            {
                return Convert.ToInt32(this[Fields.SSN.Name].GetValue());
            }

            // The cast to ushort truncates silently: 70000 becomes 4464.
            set
            {
                ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((ushort)value);
                FieldsToBuffer();
            }
        }
        /// <summary>Gets and Sets the TripId attribute of the message</summary>
        public long TripId
        {
            get
            {
                return Convert.ToInt64(this[Fields.TripId.Name].GetValue());
            }

            // A negative value wraps when cast to ulong. Reading a value above long.MaxValue back
            // through Convert.ToInt64 throws OverflowException.
            set
            {
                ((UnitMessageFieldULong)this[Fields.TripId.Name]).SetValue((ulong)value);
                FieldsToBuffer();
            }
        }

        /// <summary>Gets and Sets the TripModeType attribute of the message</summary>
        public byte TripModeType
        {
            get
            {
                return (byte)this[Fields.TripModeType.Name].GetValue();
            }

            // Private setter, so after construction the mode can only change through ReadXml.
            private set
            {
                ((UnitMessageFieldByte)this[Fields.TripModeType.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }


        /// <summary>Gets and Sets the TimeStamp Attribute of the message</summary>
        public DateTime TimeStamp
        {
            get
            {
                return (DateTime)this["TimeStamp"].GetValue();
            }

            set
            {
                ((TimeStampField)this["TimeStamp"]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>Gets the Message constant size. This includes the minimum size of variable size fields.</summary>
        public override int ConstantSize
        {
            // The base size plus this message's fields. This must stay in step with the fields
            // added in the constructors.
            get
            {
                return base.ConstantSize + UNIT_U2H_MOBILE_TRIP_MODE_MESSAGE_SIZE;
            }
        }

        /// <summary>Gets if the TimeStamp is valid</summary>
        public bool IsValidTimeStamp
        {
            // Validity is decided by the timestamp field itself, not by a MinValue/MaxValue check.
            get { return ((ITimeStampField)this["TimeStamp"]).IsValid; }
        }

        #endregion

        #region constructors


        /// <summary>U2HMobileTripModeMessage constructor</summary>
        public U2HMobileTripModeMessage() : this(0, 0, 0, 0, FastDateTime.Now)
        {
        }


        /// <summary>U2HMobileTripModeMessage constructor</summary>
        /// <param name="uiUnitId">Unit id</param>
        /// <param name="unitSessionNumber">Unit session number</param>
        /// <param name="tripId"> tripId</param>
        /// <param name="tripModeType"> TripModeType</param>
        /// <param name="dtTimeStamp">the time stamp the message has been sent by the unit </param>
        public U2HMobileTripModeMessage(uint uiUnitId, ushort unitSessionNumber, ulong tripId, byte tripModeType, DateTime dtTimeStamp)
           : base(COMMAND, (short)UNIT_U2H_MOBILE_TRIP_MODE_MESSAGE_SIZE, uiUnitId, false)
        {
            // The order here must match the buffer constructor. The timestamp must be last and be
            // named "TimeStamp" for the property lookups to work.
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldULong(Fields.TripId.Name, tripId));
            AddField(new UnitMessageFieldByte(Fields.TripModeType.Name, tripModeType));
            AddField(new TimeStampField(dtTimeStamp));
            FieldsToBuffer();
        }

        /// <summary>U2HMobileTripModeMessage constructor</summary>
        /// <param name="tripModeTypeMessage">Trip mode message buffer</param>
        public U2HMobileTripModeMessage(byte[] tripModeTypeMessage)
           : base(COMMAND, tripModeTypeMessage, false)
        {

            // Same field order as the value constructor, filled by BufferToFields after all fields
            // are added.
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            AddField(new UnitMessageFieldULong(Fields.TripId.Name));
            AddField(new UnitMessageFieldByte(Fields.TripModeType.Name));
            AddField(new TimeStampField("TimeStamp"));
            BufferToFields();
        }
        #endregion constructors

        #region access methodes


        /// <summary>Reads the message from XML</summary>
        /// <param name="reader">XML reader</param>
        /// <remarks>The support for TimeStamp is moved into the object instance</remarks>
        public override void ReadXml(XmlReader reader)
        {
            // read Base data
            base.ReadXml(reader);

            // read~set unit message
            reader.ReadToElement(COMMAND.Name);

            // A missing attribute makes Parse throw ArgumentNullException. A value out of range
            // for the type throws OverflowException.
            this.UnitSessionSN = int.Parse(reader.GetAttribute(Fields.SSN.Name));
            this.TripId = long.Parse(reader.GetAttribute(Fields.TripId.Name));
            this.TripModeType = byte.Parse(reader.GetAttribute(Fields.TripModeType.Name));
            // Parsed with the invariant culture, as WriteXml writes it, so it reads back on any machine.
            this.TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
        }

        /// <summary>Writes the message to XML</summary>
        /// <param name="writer">XML writer</param>
        /// <remarks>The support for TimeStamp is moved into the object instance</remarks>
        public override void WriteXml(XmlWriter writer)
        {
            // write Base data
            base.WriteXml(writer);

            // write unit message
            writer.WriteStartElement(COMMAND.Name);

            writer.WriteAttributeString(Fields.SSN.Name, this.UnitSessionSN.ToString());
            writer.WriteAttributeString(Fields.TripId.Name, this.TripId.ToString());
            writer.WriteAttributeString(Fields.TripModeType.Name, this.TripModeType.ToString());
            // The default ToString drops sub-second precision, so the timestamp loses its
            // milliseconds on a round trip.
            writer.WriteAttributeString("TimeStamp", this.TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        #endregion

    }
}
