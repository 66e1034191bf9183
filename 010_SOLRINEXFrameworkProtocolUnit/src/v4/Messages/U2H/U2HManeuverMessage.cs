/*
 * Describes one driving maneuver reported by a unit: a code, two single-byte values named SSN and
 * MSN, signed peak X and Y values, an end speed and a timestamp. The value constructor adds these
 * seven fields in a fixed order and encodes them, and the byte constructor adds empty fields in
 * the same order and decodes them. Properties read through the field indexer and re-encode on
 * every set, widening or narrowing between the property type and the field type. Duration,
 * Strength, MaxZ and StartSpeed are not carried and throw. XML uses a fixed element named Mnv.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v4.Message;
using SOLRINEX.Framework.Protocol.Unit.v4.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages.U2H
{
    public class U2HManeuverMessage : BaseU2HMessage, IU2HManeuverMessage, IU2HManeuverMessageModifier
    {
        #region Consts

        public static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.Maneuver.Command;

        protected const string CODE_FIELD_NAME = "Code";
        protected const int CODE_FIELD_SIZE = 4;

        protected const string SSN_FIELD_NAME = "SSN";
        protected const string MSN_FIELD_NAME = "MSN";
        protected const string MAX_X_FIELD_NAME = "MaxX";
        protected const string MAX_Y_FIELD_NAME = "MaxY";
        protected const string END_SPEED_FIELD_NAME = "EndSpeed";

        #endregion // Consts

        #region Constructors

        public U2HManeuverMessage()
            : this(0, 0, 0, 0, 0, 0, 0, DateTime.Now)
        {
        }

        /// <summary>
        /// shMaxSpeed is stored in the EndSpeed field; byMaxX and byMaxY are signed bytes, so each
        /// lies in -128..127.
        /// </summary>
        public U2HManeuverMessage(uint uiUnitId, ushort ushCode, byte bySSN, byte byMSN, sbyte byMaxX, sbyte byMaxY, short shMaxSpeed, DateTime dtTimeStamp)
            : base(uiUnitId, COMMAND, COMMAND.DataLength)
        {
            AddField(new UnitMessageFieldUShort(CODE_FIELD_NAME, ushCode));
            AddField(new UnitMessageFieldByte(SSN_FIELD_NAME, bySSN));
            AddField(new UnitMessageFieldByte(MSN_FIELD_NAME, byMSN));
            // Speed and timestamp are added before MaxX and MaxY, unlike the parameter order. The
            // byte constructor repeats this exact sequence, so the two must change together.
            AddField(new UnitMessageFieldShort(END_SPEED_FIELD_NAME, shMaxSpeed));
            AddField(new TimeStampField(dtTimeStamp));
            AddField(new UnitMessageFieldSByte(MAX_X_FIELD_NAME, byMaxX));
            AddField(new UnitMessageFieldSByte(MAX_Y_FIELD_NAME, byMaxY));

            FieldsToBuffer();
        }

        public U2HManeuverMessage(byte[] bytarManeuverMessage)
            : base(COMMAND, bytarManeuverMessage)
        {
            AddField(new UnitMessageFieldUShort(CODE_FIELD_NAME));
            AddField(new UnitMessageFieldByte(SSN_FIELD_NAME));
            AddField(new UnitMessageFieldByte(MSN_FIELD_NAME));
            AddField(new UnitMessageFieldShort(END_SPEED_FIELD_NAME));
            AddField(new TimeStampField());
            AddField(new UnitMessageFieldSByte(MAX_X_FIELD_NAME));
            AddField(new UnitMessageFieldSByte(MAX_Y_FIELD_NAME));

            BufferToFields();
        }

        #endregion // Constructors

        #region IU2HManeuverMessage Members

        public ushort Code
        {
            get { return (ushort)this[CODE_FIELD_NAME].GetValue(); }
            set
            {
                ((UnitMessageFieldUShort)this[CODE_FIELD_NAME]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Exposed as ushort but stored in a byte field. The setter's cast keeps only the low 8
        /// bits in the default unchecked context, so 300 is stored and read back as 44.
        /// </summary>
        public ushort SSN
        {
            get { return (byte)this[SSN_FIELD_NAME].GetValue(); }
            set
            {
                ((UnitMessageFieldByte)this[SSN_FIELD_NAME]).SetValue((byte)value);
                FieldsToBuffer();
            }
        }

        public byte MSN
        {
            get { return (byte)this[MSN_FIELD_NAME].GetValue(); }
            set
            {
                ((UnitMessageFieldByte)this[MSN_FIELD_NAME]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Widened to short for callers but stored as sbyte; setting 200 keeps the low 8 bits and
        /// reads back as -56. MaxY behaves the same way.
        /// </summary>
        public short MaxX
        {
            get { return (sbyte)this[MAX_X_FIELD_NAME].GetValue(); }
            set
            {
                ((UnitMessageFieldSByte)this[MAX_X_FIELD_NAME]).SetValue((sbyte)value);
                FieldsToBuffer();
            }
        }

        public short MaxY
        {
            get { return (sbyte)this[MAX_Y_FIELD_NAME].GetValue(); }
            set
            {
                ((UnitMessageFieldSByte)this[MAX_Y_FIELD_NAME]).SetValue((sbyte)value);
                FieldsToBuffer();
            }
        }

        public short EndSpeed
        {
            get { return (short)this[END_SPEED_FIELD_NAME].GetValue(); }
            set
            {
                ((UnitMessageFieldShort)this[END_SPEED_FIELD_NAME]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public DateTime TimeStamp
        {
            get { return (DateTime)this[TIME_STAMP_FIELD_NAME].GetValue(); }
            set
            {
                ((TimeStampField)this[TIME_STAMP_FIELD_NAME]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public bool IsValidTimeStamp
        {
            get { return ((TimeStampField)this[TIME_STAMP_FIELD_NAME]).IsValid; }
        }

        /// <summary>
        /// Not carried by this message; this property and the next three throw
        /// NotSupportedException on both get and set.
        /// </summary>
        public short Duration
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public byte Strength
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public short MaxZ
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public short StartSpeed
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        #endregion // IU2HManeuverMessage Members

        #region IXmlSerializable Members

        public override void ReadXml(XmlReader reader)
        {
			base.ReadXml(reader);

			// The element name is the literal Mnv rather than Command.Name, and WriteXml uses the
			// same literal.
			reader.ReadToElement("Mnv");

            Code = UInt16.Parse(reader.GetAttribute(CODE_FIELD_NAME));
            // SSN parses as UInt16 and is then narrowed by its setter, so 300 in XML also becomes
            // 44. MaxX and MaxY parse as SByte and so throw on anything outside -128..127.
            SSN = UInt16.Parse(reader.GetAttribute(SSN_FIELD_NAME));
            MSN = Byte.Parse(reader.GetAttribute(MSN_FIELD_NAME));
            MaxX = SByte.Parse(reader.GetAttribute(MAX_X_FIELD_NAME));
            MaxY = SByte.Parse(reader.GetAttribute(MAX_Y_FIELD_NAME));
            EndSpeed = Int16.Parse(reader.GetAttribute(END_SPEED_FIELD_NAME));
            // Each assignment calls FieldsToBuffer through its setter, so one read re-encodes the
            // buffer seven times.
            TimeStamp = DateTime.Parse(reader.GetAttribute(TIME_STAMP_FIELD_NAME), CultureInfo.InvariantCulture);
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement("Mnv");
            writer.WriteAttributeString(CODE_FIELD_NAME, Code.ToString());
            writer.WriteAttributeString(SSN_FIELD_NAME, SSN.ToString());
            writer.WriteAttributeString(MSN_FIELD_NAME, MSN.ToString());
            writer.WriteAttributeString(MAX_X_FIELD_NAME, MaxX.ToString());
            writer.WriteAttributeString(MAX_Y_FIELD_NAME, MaxY.ToString());
            writer.WriteAttributeString(END_SPEED_FIELD_NAME, EndSpeed.ToString());
            // The timestamp uses the invariant culture's default format, which matches the
            // invariant parse in ReadXml.
            writer.WriteAttributeString(TIME_STAMP_FIELD_NAME, TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        #endregion // IXmlSerializable Members
    }
}
