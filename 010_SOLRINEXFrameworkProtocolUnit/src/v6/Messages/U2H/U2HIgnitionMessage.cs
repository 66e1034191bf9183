/*
 * Models the unit-to-host ignition message: a status byte, an int power sample and an ignition
 * timestamp, carried after the generic command header that the base class builds. The outgoing
 * constructor registers the three fields with values and calls FieldsToBuffer to produce the
 * binary form. The incoming constructor registers empty fields and calls BufferToFields to fill
 * them from the bytes. Every property setter writes its field and then re-runs FieldsToBuffer, so
 * the buffer stays in step with the values. ReadXml and WriteXml map the same three values to
 * attributes of one element named after the structure type.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v6.Commands;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Utils.Time;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    /// <summary>
    /// Data message for Ignition command (type).<br/> 
    /// </summary>
    [CLSCompliant(false)]  // Used exclusively by XMLSerializer which is not CLS compliant.
    [ComVisible(false)]    // Used by Rules Engine to register message types - doesn't do well with XML stuff enabled
    public class U2HIgnitionMessage : U2HGenericCommandMessage, IU2HIgnitionMessage
    {
        /// <summary>
        /// Passed to the base constructor and, through ToString, used as the XML element name in
        /// both ReadXml and WriteXml.
        /// </summary>
        private const U2HGenericCommandStructureType STRUCTURE_TYPE = U2HGenericCommandStructureType.Ignition;
        /// <summary>
        /// These names are the keys the properties use to look fields up through the indexer, so
        /// each must match the name given to AddField.
        /// </summary>
        private const string IGNITION_STATUS_FIELD_NAME = "IgnitionStatus";
        private const string POWER_SAMPLE_FIELD_NAME = "PowerSample";
        private const string IGNITION_TIMESTAMP_FIELD_NAME = "IgnitionTimestamp";

        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.Ignition.Command;

        // ********************************************************************************************
        #region Construction - Deserialization

        /// <summary>
        /// Ctor needed for Deserialization - Shouldn't be called directly by anyone else
        /// </summary>
        public U2HIgnitionMessage()
            : this(0, 0, 0, 0, FastDateTime.Now, 0, 0, FastDateTime.Now)
        { }

        #endregion

        // ********************************************************************************************
        #region Construction

        /// <summary>
        /// Ctor for Unit To Host Ignition message
        /// </summary>
        public U2HIgnitionMessage(uint uiUnitId, byte byControlBit, byte byMsgNumber,
                                  ushort ushSessionNumber, DateTime dtTimeStamp,
                                  byte byIgnitionStatus,int iPowerSample, DateTime dtIgnitionTimeStamp)
            : base(COMMAND, uiUnitId, byControlBit, byMsgNumber,
                   ushSessionNumber, dtTimeStamp, STRUCTURE_TYPE)
        {
            // Added after the fields the base constructor registers; the incoming constructor adds
            // the same three in the same order.
            AddField(new UnitMessageFieldByte(IGNITION_STATUS_FIELD_NAME, byIgnitionStatus));
            AddField(new UnitMessageFieldInt(POWER_SAMPLE_FIELD_NAME, iPowerSample));
            AddField(new TimeStampField(IGNITION_TIMESTAMP_FIELD_NAME, dtIgnitionTimeStamp));
            // Without this call the binary buffer would not hold the values just passed in.
            FieldsToBuffer();
        }

        /// <summary>
        /// Ctor for incoming Ignition messages
        /// </summary>
        public U2HIgnitionMessage(byte[] bytarIgnitionMessage)
            : base(COMMAND, bytarIgnitionMessage)
        {
            AddField(new UnitMessageFieldByte(IGNITION_STATUS_FIELD_NAME));
            AddField(new UnitMessageFieldInt(POWER_SAMPLE_FIELD_NAME));
            AddField(new TimeStampField(IGNITION_TIMESTAMP_FIELD_NAME));
            // Fills the fields just registered from the received bytes, so the getters return the
            // received values.
            BufferToFields();
        }

        #endregion

        // ********************************************************************************************
        #region Properties

        ///<summary>
        ///Ignition State
        ///</summary>
        public byte IgnitionStatus
        {
            get { return (byte)this[IGNITION_STATUS_FIELD_NAME].GetValue(); }
            // The cast assumes the field under this name is a UnitMessageFieldByte, as both
            // constructors register it.
            set { ((UnitMessageFieldByte)this[IGNITION_STATUS_FIELD_NAME]).SetValue(value); FieldsToBuffer(); }
        }

        /// <summary>
        /// The Power Sample that was taken during Transition
        /// </summary>
        public int PowerSample
        {
            get { return (int)this[POWER_SAMPLE_FIELD_NAME].GetValue(); }
            set { ((UnitMessageFieldInt)this[POWER_SAMPLE_FIELD_NAME]).SetValue(value); FieldsToBuffer(); }
        }
        /// <summary>
        /// The TimeStamp of last transition
        /// </summary>
        public DateTime IgnitionTimeStamp
        {
            get { return (DateTime)this[IGNITION_TIMESTAMP_FIELD_NAME].GetValue(); }
            // The timestamp field is written through ITimeStampField.SetDate rather than a
            // SetValue call.
            set {((ITimeStampField)this[IGNITION_TIMESTAMP_FIELD_NAME]).SetDate(value); FieldsToBuffer();}
        }
        #endregion


        // ********************************************************************************************    
        #region XML Serialization

        /// <summary>
        /// IgnitionMessage XML Reader
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            // Moves to the element WriteXml writes, named after the structure type (Ignition); the
            // attributes below are read from it.
            reader.ReadToElement(STRUCTURE_TYPE.ToString());
            // GetAttribute looks attributes up by name, so their order here need not match
            // WriteXml; a missing attribute yields null, which Parse rejects with an exception.
            PowerSample = Int32.Parse(reader.GetAttribute(POWER_SAMPLE_FIELD_NAME));
            // The attribute name is a literal, not IGNITION_TIMESTAMP_FIELD_NAME, so it must match
            // the literal used in WriteXml.
            IgnitionTimeStamp = DateTime.Parse(reader.GetAttribute("IgnitionTimeStamp"), CultureInfo.InvariantCulture);
            // Byte.Parse throws on a value outside 0 to 255, such as 300.
            IgnitionStatus = Byte.Parse(reader.GetAttribute(IGNITION_STATUS_FIELD_NAME));
        }

        /// <summary>
        /// IgnitionMessage XML Writer
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(STRUCTURE_TYPE.ToString());
            writer.WriteAttributeString(POWER_SAMPLE_FIELD_NAME, PowerSample.ToString());
            // Written and read back with the invariant culture, so the value reads back on any
            // machine.
            writer.WriteAttributeString("IgnitionTimeStamp", IgnitionTimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(IGNITION_STATUS_FIELD_NAME, IgnitionStatus.ToString());
            // Closes the structure-type element opened above, after all three attributes are
            // written.
            writer.WriteEndElement();
        }

        #endregion
    }
}
