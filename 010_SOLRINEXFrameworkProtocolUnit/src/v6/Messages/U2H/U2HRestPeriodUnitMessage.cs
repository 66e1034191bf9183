using System;
using System.Globalization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using LocationDataField = SOLRINEX.Framework.Protocol.Unit.v6.Message.Field.LocationDataField;
using ProtocolBase = SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using U2HMessages = SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2HMessages;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    /// <summary>
    /// Rest-period report sent from unit to host. Each property setter rewrites the raw buffer
    /// right away, so the fields and the buffer stay in step after every change.
    /// </summary>
    public class U2HRestPeriodUnitMessage : BaseU2HMessage, IU2HRestPeriodUnitMessage
    {
        #region Members

        /// <summary>
        /// Size of ALSmp in U2H mobile rest-period message
        /// </summary>
        private static readonly int UNIT_U2H_MOBILE_REST_PERIOD_MESSAGE_SIZE = 7 + 
            ProtocolBase.Fields.LocationData.Size + 
            ProtocolBase.Fields.PreviousUnitSessionSN.Size + 
            ProtocolBase.Fields.RestPeriodPolicyInMin.Size + 
            ProtocolBase.Fields.DriverRestPeriodInMin.Size + 
            ProtocolBase.Fields.SSN.Size;
        /// <summary>
        /// The U2H rest period message command
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = 
            U2HMessages.Messages.RestAlertPeriodMessage.Command;

        #endregion Members
         
        #region Properties

        /// <summary>
        /// Gets or sets the unit session serial number.
        /// </summary>
        /// <value>The unit session serial number.</value>
        public int UnitSessionSN
        {
            // Convert.ToInt32 widens the stored ushort, so the getter returns values from 0 to
            // 65535.
            get { return Convert.ToInt32(this[ProtocolBase.Fields.SSN.Name].GetValue()); }
            // The setter casts to ushort, so values outside 0 to 65535 wrap instead of throwing.
            // For example, 65536 is stored as 0.
            set
            {
                ((UnitMessageFieldUShort)
                    this[ProtocolBase.Fields.SSN.Name]).SetValue((ushort)value);
                // The buffer is rebuilt after every field change. A caller that reads the buffer
                // after setting a property therefore sees the new value.
                FieldsToBuffer();
            }
        }
        /// <summary>
        /// Gets or sets the time stamp.
        /// </summary>
        /// <value>The time stamp.</value>
        public DateTime TimeStamp
        {
            // The field is looked up by the literal name "TimeStamp", so that name must match what
            // the base class registers.
            get { return (DateTime)this["TimeStamp"].GetValue(); }
            set
            {
                ((TimeStampField)this["TimeStamp"]).SetValue(value);
                FieldsToBuffer();
            }
        }
        /// <summary>
        /// Gets  the location.
        /// </summary>
        /// <value>The location.</value>
        public ILocation LocationData
        {
            get
            {
                return (ILocation)this[ProtocolBase.Fields.LocationData.Name].GetValue();
            }
            // The setter is private, so the location changes only through code in this class, and
            // nothing here calls it.
            private set
            {
                ((LocationDataField)this[ProtocolBase.Fields.LocationData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }
        /// <summary>
        /// Gets or sets the unit session serial number.
        /// </summary>
        /// <value>The unit session serial number.</value>
        public int PreviousUnitSessionSN
        {
            get { return Convert.ToInt32(this[ProtocolBase.Fields.PreviousUnitSessionSN.Name].GetValue()); }
            set
            {
                ((UnitMessageFieldUShort)
                    this[ProtocolBase.Fields.PreviousUnitSessionSN.Name]).SetValue((ushort)value);
                FieldsToBuffer();
            }
        }
        /// <summary>
        /// The field is a UnitMessageFieldUShort; its value is read as a short.
        /// </summary>
        public short RestPeriodPolicyInMin
        {
            get { return (short)(ushort)this[ProtocolBase.Fields.RestPeriodPolicyInMin.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldUShort)
                    this[ProtocolBase.Fields.RestPeriodPolicyInMin.Name]).SetValue((ushort)value);
                FieldsToBuffer();
            }
        }
        /// <summary>
        /// Gets or sets the driver rest period in min.
        /// </summary>
        /// <value>The driver rest period in min.</value>
        public short DriverRestPeriodInMin
        {
            get { return (short)(ushort)this[ProtocolBase.Fields.DriverRestPeriodInMin.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldUShort)
                    this[ProtocolBase.Fields.DriverRestPeriodInMin.Name]).SetValue((ushort)value);
                FieldsToBuffer();
            }
        }
        /// <summary>
        /// Gets the message constant size.
        /// </summary>
        /// <value>The size of the const.</value>
        public override int ConstantSize
        {
            get
            {
                // The total size adds this message's payload size to the base header size.
                return base.ConstantSize + UNIT_U2H_MOBILE_REST_PERIOD_MESSAGE_SIZE;
            }
        }
        /// <summary>
        /// Gets a value indicating whether this instance is valid TimeStamp.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is valid TimeStamp; otherwise, <c>false</c>.
        /// </value>
        public bool IsValidTimeStamp
        {
            get { return ((ITimeStampField)this["TimeStamp"]).IsValid; }
        }

        #endregion Properties

        #region Ctor

        /// <summary>
        /// Builds an empty message with zero numbers and no location. The message factories use it
        /// before filling the message from XML.
        /// </summary>
        public U2HRestPeriodUnitMessage() 
            : this(0, 0, 0, 0, 0, null)
        {
        }

        /// <summary>
        /// Values are passed as ushort, and the size given to the base is cast to short.
        /// </summary>
        public U2HRestPeriodUnitMessage(uint uiUnitId, ushort unitSessionNumber, ushort previousSsn, ushort restPeriodPolicyInMin, ushort driverRestPeriodInMin, ILocation locationData)
            : base(COMMAND, (short)UNIT_U2H_MOBILE_REST_PERIOD_MESSAGE_SIZE, uiUnitId, false)
        {
            // Fields are registered in this order. The buffer-constructor adds them in the same
            // order so that both paths build the same field set.
            this.AddField(new UnitMessageFieldUShort(ProtocolBase.Fields.SSN.Name, unitSessionNumber));
            this.AddField(new UnitMessageFieldUShort(ProtocolBase.Fields.RestPeriodPolicyInMin.Name, restPeriodPolicyInMin));
            this.AddField(new UnitMessageFieldUShort(ProtocolBase.Fields.DriverRestPeriodInMin.Name, driverRestPeriodInMin));
            this.AddField(new UnitMessageFieldUShort(ProtocolBase.Fields.PreviousUnitSessionSN.Name, previousSsn));
            this.AddField(new LocationDataField(ProtocolBase.Fields.LocationData.Name, locationData));
            // The time stamp the size counts and the TimeStamp property reads; it starts unset.
            this.AddField(new TimeStampField());

            FieldsToBuffer();
        }

        /// <summary>
        /// Builds the message from a received raw buffer. The same fields are added in the same
        /// order and then filled from the bytes.
        /// </summary>
        public U2HRestPeriodUnitMessage(byte[] msgBuffer) : base(COMMAND, msgBuffer, false)
        {
            this.AddField(new UnitMessageFieldUShort(ProtocolBase.Fields.SSN.Name));
            this.AddField(new UnitMessageFieldUShort(ProtocolBase.Fields.RestPeriodPolicyInMin.Name));
            this.AddField(new UnitMessageFieldUShort(ProtocolBase.Fields.DriverRestPeriodInMin.Name));
            this.AddField(new UnitMessageFieldUShort(ProtocolBase.Fields.PreviousUnitSessionSN.Name));
            this.AddField(new LocationDataField(ProtocolBase.Fields.LocationData.Name));
            this.AddField(new TimeStampField());

            BufferToFields();
        } 

        #endregion Ctor

        #region XML Serialization

        /// <summary>
        /// Reads the XML.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public override void ReadXml(System.Xml.XmlReader reader)
        {
            // The base part must be read first so that the reader is positioned before this
            // message's element.
            base.ReadXml(reader);

            // Check if is IDs message to deserialize
            reader.ReadToElement(COMMAND.Name);

            // int.Parse throws if the attribute is missing or is not a number. The setter then
            // wraps any value outside the ushort range.
            this.UnitSessionSN = int.Parse(reader.GetAttribute(ProtocolBase.Fields.SSN.Name));
            this.PreviousUnitSessionSN = int.Parse
                (reader.GetAttribute(ProtocolBase.Fields.PreviousUnitSessionSN.Name));
            this.RestPeriodPolicyInMin = short.Parse
                (reader.GetAttribute(ProtocolBase.Fields.RestPeriodPolicyInMin.Name));
            this.DriverRestPeriodInMin = short.Parse
                (reader.GetAttribute(ProtocolBase.Fields.DriverRestPeriodInMin.Name));
            // Parsed with the invariant culture, as WriteXml writes it, so it reads back on any machine.
            this.TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Writes the XML.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);

            // Attributes are written under an element named after the command, which is the
            // element ReadXml searches for.
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(ProtocolBase.Fields.SSN.Name, this.UnitSessionSN.ToString());
            writer.WriteAttributeString(ProtocolBase.Fields.PreviousUnitSessionSN.Name, this.PreviousUnitSessionSN.ToString());
            writer.WriteAttributeString(ProtocolBase.Fields.RestPeriodPolicyInMin.Name, this.RestPeriodPolicyInMin.ToString());
            writer.WriteAttributeString(ProtocolBase.Fields.DriverRestPeriodInMin.Name, this.DriverRestPeriodInMin.ToString());
            writer.WriteAttributeString("TimeStamp", this.TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        #endregion XML Serialization
    }
}
