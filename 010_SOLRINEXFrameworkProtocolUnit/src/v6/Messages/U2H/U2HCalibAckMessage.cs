/*
 * Builds and parses the v6 unit-to-host calibration acknowledgement, which carries three unsigned
 * 16-bit bias values and a timestamp after the base message header. One constructor fills the
 * fields from values and serializes them with FieldsToBuffer. The other declares the same fields
 * empty and fills them from received bytes with BufferToFields. Every property setter writes its
 * field and then rebuilds the buffer, so the fields and the bytes stay in step after any change.
 * ReadXml and WriteXml map the same four values to attributes of an element named after the
 * command, and the explicit interface members expose the biases as signed shorts.
 */
#region

using System;
using System.Globalization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v6.Commands;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields;
using SOLRINEX.Framework.Utils.Time;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    /// <summary>
    /// מחלקה המייצגת הודעת CalibAck מותאמת גרסת 6
    /// </summary>
    public class U2HCalibAckMessage : BaseU2HMessage, IU2HCalibAckMessage, IU2HCalibAckMessageModifier
    {
        /// <summary>
        /// Field descriptors come from the shared v6 Fields table. Their Name is the key for
        /// looking up the message field and also the XML attribute name, and their Size feeds the
        /// fixed message size.
        /// </summary>
        private static readonly Fields.FieldInfo XBiasField = Fields.XBias;
        private static readonly Fields.FieldInfo YBiasField = Fields.YBias;
        private static readonly Fields.FieldInfo ZBiasField = Fields.ZBias;
        #region Static Fields

        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.CalibAck.Command;

        /// <summary>
        /// These are the payload bytes after the base header: the three bias sizes,
        /// TimeStampField.SIZE and one more byte. ConstantSize adds this to base.ConstantSize.
        /// </summary>
        public static readonly int UNIT_U2H_CALIB_ACK_MESSAGE_SIZE = XBiasField.Size +
                                                                               YBiasField.Size +
                                                                               ZBiasField.Size +
                                                                               TimeStampField.SIZE +
                                                                               1;
        #endregion

        #region Constructors
        /// <summary>
        /// C'tor של המחלקה
        /// </summary>
        public U2HCalibAckMessage() : this(0, 0, 0, 0, FastDateTime.Now) { }

        /// <summary>
        /// C'tor של המחלקה
        /// </summary>
        public U2HCalibAckMessage(uint uiUnitId,
                                     ushort shXBias,
                                      ushort shYBias,
                                      ushort shZBias ,
                                      DateTime dtTimeStamp)
            : base(COMMAND, COMMAND.DataLength, uiUnitId)
        {
            // Fields are added in the order X, Y, Z, timestamp, and the byte-array constructor
            // adds them in the same order, so both constructors describe one layout.
            AddField(new UnitMessageFieldUShort(XBiasField.Name, shXBias));
            AddField(new UnitMessageFieldUShort(YBiasField.Name, shYBias));
            AddField(new UnitMessageFieldUShort(ZBiasField.Name, shZBias));
            AddField(new TimeStampField(dtTimeStamp));
            // Serializes the freshly set values so the message bytes are valid straight after
            // construction.
            FieldsToBuffer();
        }

        /// <summary>
        /// C'tor של המחלקה
        /// </summary>
        public U2HCalibAckMessage(byte[] bytarCalibAckMessage)
            : base(COMMAND, bytarCalibAckMessage)
        {
            // Fields start without values, and BufferToFields below fills them from the received
            // bytes, so they must be declared first.
            AddField(new UnitMessageFieldUShort(XBiasField.Name));
            AddField(new UnitMessageFieldUShort(YBiasField.Name));
            AddField(new UnitMessageFieldUShort(ZBiasField.Name));
            AddField(new TimeStampField("TimeStamp"));
            BufferToFields();
        }

        #endregion

        #region Properties


        public ushort XBias
        {
            get
            {
                return (ushort) this[XBiasField.Name].GetValue();
            }
            set
            {
                ((UnitMessageFieldUShort)this[XBiasField.Name]).SetValue(value);
                // Rebuilds the bytes after every single change, so setting all three biases
                // serializes three times.
                FieldsToBuffer();
            }
        }
        public ushort YBias
        {
            get
            {
                return (ushort)this[YBiasField.Name].GetValue();
            }
            set
            {
                ((UnitMessageFieldUShort)this[YBiasField.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }
        public ushort ZBias
        {
            get
            {
                return (ushort)this[ZBiasField.Name].GetValue();
            }
            set
            {
                ((UnitMessageFieldUShort)this[ZBiasField.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// זמן דיווח
        /// </summary>
        public DateTime TimeStamp
        {
            get
            {
                return (DateTime) this["TimeStamp"].GetValue();
            }
            set
            {
                ((TimeStampField)this["TimeStamp"]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// מידע על תקפות חותמת הזמן
        /// </summary>
        public bool IsValidTimeStamp
        {
            get
            {
                return ((ITimeStampField)this["TimeStamp"]).IsValid;
            }
        }

        /// <summary>
        /// גדול ההודעה
        /// </summary>
        public override int ConstantSize
        {
            get
            {
                // This message has no variable-length part, so its size is fixed.
                return base.ConstantSize + UNIT_U2H_CALIB_ACK_MESSAGE_SIZE;
            }
        }

        #endregion

        #region BaseMessage

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);

            // GetAttribute returns null for a missing attribute, and UInt16.Parse then throws;
            // non-numeric text or values outside 0..65535 also throw. In each case the fields
            // assigned before the failing one have already changed.
            XBias = UInt16.Parse(reader.GetAttribute(XBiasField.Name));
            YBias = UInt16.Parse(reader.GetAttribute(YBiasField.Name)); 
            ZBias = UInt16.Parse(reader.GetAttribute(ZBiasField.Name));
            // Parsed with invariant round-trip rules, matching the format used in WriteXml, so the
            // XML round-trips between machines regardless of culture.
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            // Each bias is written as its plain unsigned decimal value, which UInt16.Parse in
            // ReadXml reads back.
            writer.WriteAttributeString(XBiasField.Name, XBias.ToString());
            writer.WriteAttributeString(YBiasField.Name, YBias.ToString());
            writer.WriteAttributeString(ZBiasField.Name, ZBias.ToString());
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString("o", CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        #endregion

        /// <summary>
        /// The shared interface reads the biases as short (v5's type); the bits are the same.
        /// </summary>
        short IU2HCalibAckMessage.XBias { get { return (short)XBias; } }
        /// <summary>
        /// Casting ushort to short keeps the 16 bits, so values above 32767 turn negative: 65535
        /// reads as -1 and 40000 as -25536.
        /// </summary>
        short IU2HCalibAckMessage.YBias { get { return (short)YBias; } }
        short IU2HCalibAckMessage.ZBias { get { return (short)ZBias; } }
    }
}
