#region Using Directives

using System;
using System.Globalization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Commands;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using SOLRINEX.Framework.Utils.Time;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    /// <summary>
    /// Ignition message
    /// </summary>
    public class U2HIgnitionMessage : U2HGenericCommandMessage, IU2HIgnitionMessage, IU2HIgnitionMessageModifier
    {
        /// <summary>
        /// The element name comes from the Ignition structure type, while the payload layout
        /// follows the generic command base.
        /// </summary>
        private const U2HGenericCommandStructureType STRUCTURE_TYPE = U2HGenericCommandStructureType.Ignition;

        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.Ignition.Command;

        /// <summary>
        /// These field names are also the XML attribute names, except the timestamp, whose XML name
        /// differs in case.
        /// </summary>
        private const string IGNITION_STATUS_FIELD_NAME = "IgnitionStatus";
        private const string POWER_SAMPLE_FIELD_NAME = "PowerSample";
        private const string IGNITION_TIMESTAMP_FIELD_NAME = "IgnitionTimestamp";

        /// <summary>
        /// Constructor 
        /// </summary>
        public U2HIgnitionMessage()
            : this(0, 0, 0, 0, FastDateTime.Now, 0, 0, FastDateTime.Now)
        {
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="uiUnitId">Unit ID</param>
        /// <param name="byControlBit">8 bit control field</param>
        /// <param name="byMsgNumber">msg number</param>
        /// <param name="ushSessionNumber">session number</param>
        /// <param name="dtTimeStamp">time stamp</param>
        /// <param name="byIgnitionStatus">Ignition status</param>
        /// <param name="iPowerSample">Power Sample</param>
        /// <param name="dtIgnitionTimeStamp">Ignition Time Stamp</param>
        public U2HIgnitionMessage(uint uiUnitId, byte byControlBit, byte byMsgNumber, ushort ushSessionNumber,
                                  DateTime dtTimeStamp, byte byIgnitionStatus, int iPowerSample,
                                  DateTime dtIgnitionTimeStamp)
            : base(COMMAND, uiUnitId, byControlBit, byMsgNumber, ushSessionNumber, dtTimeStamp, STRUCTURE_TYPE)
        {
            // Wire order is status byte, 32-bit power sample, then timestamp; the byte-array
            // constructor must add them in the same order.
            AddField(new UnitMessageFieldByte(IGNITION_STATUS_FIELD_NAME, byIgnitionStatus));
            AddField(new UnitMessageFieldInt(POWER_SAMPLE_FIELD_NAME, iPowerSample));
            AddField(new TimeStampField(IGNITION_TIMESTAMP_FIELD_NAME, dtIgnitionTimeStamp));
            FieldsToBuffer();
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="bytarIgnitionMessage">The byte array</param>
        public U2HIgnitionMessage(byte[] bytarIgnitionMessage) : base(COMMAND, bytarIgnitionMessage)
        {
            // The empty fields set the layout that BufferToFields fills.
            AddField(new UnitMessageFieldByte(IGNITION_STATUS_FIELD_NAME));
            AddField(new UnitMessageFieldInt(POWER_SAMPLE_FIELD_NAME));
            AddField(new TimeStampField(IGNITION_TIMESTAMP_FIELD_NAME));
            BufferToFields();
        }

        /// <summary>
        /// Gets or sets the ignition status
        /// </summary>
        public byte IgnitionStatus
        {
            get
            {
                return (byte) this[IGNITION_STATUS_FIELD_NAME].GetValue();
            }

            // These setters are public, through the modifier interface, and each one repacks the
            // buffer.
            set
            {
                ((UnitMessageFieldByte) this[IGNITION_STATUS_FIELD_NAME]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets or sets the power sample
        /// </summary>
        public int PowerSample
        {
            get
            {
                return (int)this[POWER_SAMPLE_FIELD_NAME].GetValue();
            }

            set
            {
                ((UnitMessageFieldInt) this[POWER_SAMPLE_FIELD_NAME]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets or sets the Ignition TimeStamp
        /// </summary>
        public DateTime IgnitionTimeStamp
        {
            get
            {
                return (DateTime) this[IGNITION_TIMESTAMP_FIELD_NAME].GetValue();
            }

            set
            {
                ((ITimeStampField) this[IGNITION_TIMESTAMP_FIELD_NAME]).SetDate(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the message and its ignition time stamp are valid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                // The message is valid only if the base header is valid and the ignition timestamp
                // decodes to a valid value.
                return base.IsValid
                       && ((TimeStampField) this[IGNITION_TIMESTAMP_FIELD_NAME]).IsValid;
            }
        }

        /// <summary>
        /// Reads the message from xml.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(STRUCTURE_TYPE.ToString());
            PowerSample = int.Parse(reader.GetAttribute(POWER_SAMPLE_FIELD_NAME));
            // The XML name is "IgnitionTimeStamp", which is not the buffer field name;
            // the value is parsed with the invariant culture, as ToString in WriteXml writes it.
            IgnitionTimeStamp = DateTime.Parse(reader.GetAttribute("IgnitionTimeStamp"), CultureInfo.InvariantCulture);
            IgnitionStatus = byte.Parse(reader.GetAttribute(IGNITION_STATUS_FIELD_NAME));
        }

        /// <summary>
        /// Writes the message to xml.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(STRUCTURE_TYPE.ToString());

            writer.WriteAttributeString(POWER_SAMPLE_FIELD_NAME, PowerSample.ToString());
            // The literal must match the one in ReadXml.
            writer.WriteAttributeString("IgnitionTimeStamp", IgnitionTimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(IGNITION_STATUS_FIELD_NAME, IgnitionStatus.ToString());

            writer.WriteEndElement();
        }
    }
}
