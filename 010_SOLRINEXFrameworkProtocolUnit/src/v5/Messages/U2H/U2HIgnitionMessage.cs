using System;
using System.Globalization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Commands;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    /// <summary>
    /// Unit to Host Ignition message
    /// </summary>
    public class U2HIgnitionMessage : U2HGenericCommandMessage, IU2HIgnitionMessage
    {
        /// <summary>
        /// The message command
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.Ignition.Command;

        /// <summary>
        /// The structure type
        /// </summary>
        private const U2HGenericCommandStructureType STRUCTURE_TYPE = U2HGenericCommandStructureType.Ignition;

        /// <summary>
        /// The ignition status field name
        /// </summary>
        private const string IGNITION_STATUS_FIELD_NAME = "IgnitionStatus";

        /// <summary>
        /// The power sample field name
        /// </summary>
        private const string POWER_SAMPLE_FIELD_NAME = "PowerSample";

        /// <summary>
        /// The ignition time stamp field name
        /// </summary>
        private const string IGNITION_TIMESTAMP_FIELD_NAME = "IgnitionTimestamp";

        #region C'tor(s).

        /// <summary>
        /// Default ctor
        /// </summary>
        public U2HIgnitionMessage()
            : this(0, 0, 0, 0, DateTime.Now, 0, 0, DateTime.Now)
        {
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="uiUnitId">Unit id</param>
        /// <param name="byControlBit">The control byte</param>
        /// <param name="byMsgNumber">The message number</param>
        /// <param name="ushSessionNumber">The session number/unit time in seconds.</param>
        /// <param name="dtTimeStamp">The time stamp.</param>
        /// <param name="byIgnitionStatus">The ignition status.</param>
        /// <param name="iPowerSample">The power sample.</param>
        /// <param name="dtIgnitionTimeStamp">The ignition time stamp.</param>
        public U2HIgnitionMessage(uint uiUnitId
                                , byte byControlBit
                                , byte byMsgNumber
                                , ushort ushSessionNumber
                                , DateTime dtTimeStamp
                                , byte byIgnitionStatus
                                , int iPowerSample
                                , DateTime dtIgnitionTimeStamp)
            : base(COMMAND, uiUnitId, byControlBit, byMsgNumber, ushSessionNumber, dtTimeStamp, STRUCTURE_TYPE)
        {
            // Add fields
            AddField(new UnitMessageFieldByte(IGNITION_STATUS_FIELD_NAME, byIgnitionStatus));
            // These fields come after the generic command fields that the base class adds, and
            // they are packed in this order: status, power sample, then ignition time stamp.
            AddField(new UnitMessageFieldInt(POWER_SAMPLE_FIELD_NAME, iPowerSample));
            AddField(new TimeStampField(IGNITION_TIMESTAMP_FIELD_NAME, dtIgnitionTimeStamp));

            // Set fields to buffer
            FieldsToBuffer();
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="bytarIgnitionMessage">The message buffer</param>
        public U2HIgnitionMessage(byte[] bytarIgnitionMessage)
            : base(COMMAND, bytarIgnitionMessage)
        {
            // These must be added in the same order as the value constructor, because
            // BufferToFields decodes them in the order they were added.
            AddField(new UnitMessageFieldByte(IGNITION_STATUS_FIELD_NAME));
            AddField(new UnitMessageFieldInt(POWER_SAMPLE_FIELD_NAME));
            AddField(new TimeStampField(IGNITION_TIMESTAMP_FIELD_NAME));

            // Set buffer to fields
            BufferToFields();
        }

        #endregion

        #region Properties.

        /// <summary>
        /// The ignition status
        /// </summary>
        public byte IgnitionStatus
        {
            // The casts rely on each name being registered with the field type added in the
            // constructors: byte, int and TimeStampField.
            get { return (byte)this[IGNITION_STATUS_FIELD_NAME].GetValue(); }
            set
            {
                ((UnitMessageFieldByte)this[IGNITION_STATUS_FIELD_NAME]).SetValue(value);

                // Set fields to buffer
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// The power voltage sample that was taken when the ignition status changed
        /// </summary>
        public int PowerSample
        {
            // Each setter repacks the buffer, so setting several properties repacks it once per
            // property.
            get { return (int)this[POWER_SAMPLE_FIELD_NAME].GetValue(); }
            set
            {
                ((UnitMessageFieldInt)this[POWER_SAMPLE_FIELD_NAME]).SetValue(value);

                // Set fields to buffer
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// The ignition time stamp
        /// </summary>
        public DateTime IgnitionTimeStamp
        {
            // The stored field name is "IgnitionTimestamp", but the XML attribute is
            // "IgnitionTimeStamp". The two names are separate and are not interchangeable.
            get { return (DateTime)this[IGNITION_TIMESTAMP_FIELD_NAME].GetValue(); }
            set
            {
                ((TimeStampField)this[IGNITION_TIMESTAMP_FIELD_NAME]).SetValue(value);

                // Set fields to buffer
                FieldsToBuffer();
            }
        }

        #endregion

        #region IXmlSerializable Operations.

        /// <summary>
        /// IXmlSerializable Operations
        /// </summary>
        /// <param name="reader">
        /// The xml
        /// 
        /// <see cref="System.Xml.XmlReader"/></param>
        public override void ReadXml(System.Xml.XmlReader reader)
        {
            // Call to base
            base.ReadXml(reader);

            // Read till we get to our command
            reader.ReadToElement(STRUCTURE_TYPE.ToString());

            // Read the fields
            PowerSample = int.Parse(reader.GetAttribute(POWER_SAMPLE_FIELD_NAME));
            // The attribute is looked up by the literal "IgnitionTimeStamp", which has to match
            // the name written in WriteXml. The value is parsed with the invariant culture.
            IgnitionTimeStamp = DateTime.Parse(reader.GetAttribute("IgnitionTimeStamp"), CultureInfo.InvariantCulture);
            IgnitionStatus = byte.Parse(reader.GetAttribute(IGNITION_STATUS_FIELD_NAME));
        }

        /// <summary>
        /// IXmlSerializable Operations
        /// </summary>
        /// <param name="writer">
        /// The xml
        /// 
        /// <see cref="System.Xml.XmlWriter"/></param>
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            // The base writes the generic command part first. This method then adds an element
            // named after the structure type, which is the element ReadXml searches for.
            base.WriteXml(writer);

            // Write the command header
            writer.WriteStartElement(STRUCTURE_TYPE.ToString());

            // Write the data
            writer.WriteAttributeString(POWER_SAMPLE_FIELD_NAME, PowerSample.ToString());
            // ToString drops fractions of a second and uses the invariant culture, so only the
            // whole-second value survives a round trip.
            writer.WriteAttributeString("IgnitionTimeStamp", IgnitionTimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(IGNITION_STATUS_FIELD_NAME, IgnitionStatus.ToString());

            // End the command header
            writer.WriteEndElement();
        }

        #endregion
    }
}
