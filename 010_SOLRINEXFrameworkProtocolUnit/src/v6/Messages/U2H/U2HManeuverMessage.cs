/*
 * Converts a detected maneuver between the unit's binary payload, typed read-only properties and
 * XML attributes. The protected constructors only add the fields in wire order; the public
 * constructors then call FieldsToBuffer or BufferToFields, so a report that extends this one can
 * append its fields before the buffer is built or parsed. Properties fetch each value back from
 * its field by name. ReadXml positions on the command's element, fills the fields through the
 * virtual ReadXmlFields and rebuilds the buffer; WriteXml mirrors it through WriteXmlFields, and
 * ConstantSize adds this report's fixed length to the base's.
 */
using System;
using System.Globalization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Utils.Time;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    /// <summary>
    /// A driving maneuver the unit detected: satellite code and strength, sensor and module serial numbers, peak accelerations, start and end speed and duration.
    /// The payload is the fields below in this order, big-endian, then a 6-byte timestamp.
    /// </summary>
    public class U2HManeuverMessage : BaseU2HMessage, IU2HManeuverMessage
    {
        /// <summary>
        /// Command of this exact message type; the protected constructors take the command as a
        /// parameter instead, so an extending report sends its own command and data length.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.Maneuver.Command;

        /// <summary>
        /// Fixed payload length of this report alone. If each size matches its field's type, with
        /// 2-byte ushort and short fields, 1-byte byte fields and the 6-byte timestamp, the sum is
        /// 2+1+2+1+6×2+6 = 24, plus the constant 1, giving 25.
        /// </summary>
        private static readonly int MESSAGE_SIZE = Fields.Code.Size + Fields.Strength.Size + Fields.SSN.Size + Fields.MSN.Size + Fields.MaxX.Size + Fields.MaxY.Size + Fields.MaxZ.Size + Fields.StartSpeed.Size + Fields.EndSpeed.Size + Fields.Duration.Size + TimeStampField.SIZE + 1;

        /// <summary>
        /// Builds an all-zero report for unit 0 stamped with FastDateTime.Now; it goes through the
        /// public value constructor, so the buffer is built.
        /// </summary>
        public U2HManeuverMessage()
            : this(0u, (ushort)0, (byte)0, (ushort)0, (byte)0, (short)0, (short)0, (short)0, (short)0, (short)0, (short)0, FastDateTime.Now)
        {
        }

        public U2HManeuverMessage(uint uiUnitId, ushort code, byte strength, ushort sSN, byte mSN, short maxX, short maxY, short maxZ, short startSpeed, short endSpeed, short duration, DateTime dtTimeStamp)
            : this(COMMAND, uiUnitId, code, strength, sSN, mSN, maxX, maxY, maxZ, startSpeed, endSpeed, duration, dtTimeStamp)
        {
            // Runs only here, after every field exists; extending reports skip this constructor
            // and call FieldsToBuffer themselves once their own fields are added.
            FieldsToBuffer();
        }

        /// <summary>
        /// Parses a received message; the fields are added in the same order, then filled.
        /// </summary>
        public U2HManeuverMessage(byte[] buffer)
            : this(COMMAND, buffer)
        {
            // Parsed only here, once every field exists; an extending report adds its fields first
            // and then parses the buffer itself.
            BufferToFields();
        }

        /// <summary>
        /// Adds the maneuver fields under the given command; a report that extends the maneuver
        /// adds its own fields after these, then builds the buffer.
        /// </summary>
        protected U2HManeuverMessage(IBaseUnitCommand cmd, uint uiUnitId, ushort code, byte strength, ushort sSN, byte mSN, short maxX, short maxY, short maxZ, short startSpeed, short endSpeed, short duration, DateTime dtTimeStamp)
            : base(cmd, cmd.DataLength, uiUnitId)
        {
            // AddField order is the wire order and must match the empty fields added for parsing
            // at the same positions; swapping two entries there would shift every value after
            // them.
            AddField(new UnitMessageFieldUShort(Fields.Code.Name, code));
            AddField(new UnitMessageFieldByte(Fields.Strength.Name, strength));
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, sSN));
            AddField(new UnitMessageFieldByte(Fields.MSN.Name, mSN));
            AddField(new UnitMessageFieldShort(Fields.MaxX.Name, maxX));
            AddField(new UnitMessageFieldShort(Fields.MaxY.Name, maxY));
            AddField(new UnitMessageFieldShort(Fields.MaxZ.Name, maxZ));
            AddField(new UnitMessageFieldShort(Fields.StartSpeed.Name, startSpeed));
            AddField(new UnitMessageFieldShort(Fields.EndSpeed.Name, endSpeed));
            AddField(new UnitMessageFieldShort(Fields.Duration.Name, duration));
            // The timestamp comes after the ten maneuver fields, so an extending report's fields
            // follow the timestamp rather than precede it.
            AddField(new TimeStampField(dtTimeStamp));
        }

        /// <summary>
        /// Adds the maneuver fields, empty, under the given command; a report that extends the
        /// maneuver adds its own fields after these, then parses the buffer.
        /// </summary>
        protected U2HManeuverMessage(IBaseUnitCommand cmd, byte[] buffer)
            : base(cmd, buffer)
        {
            AddField(new UnitMessageFieldUShort(Fields.Code.Name));
            AddField(new UnitMessageFieldByte(Fields.Strength.Name));
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            AddField(new UnitMessageFieldByte(Fields.MSN.Name));
            AddField(new UnitMessageFieldShort(Fields.MaxX.Name));
            AddField(new UnitMessageFieldShort(Fields.MaxY.Name));
            AddField(new UnitMessageFieldShort(Fields.MaxZ.Name));
            AddField(new UnitMessageFieldShort(Fields.StartSpeed.Name));
            AddField(new UnitMessageFieldShort(Fields.EndSpeed.Name));
            AddField(new UnitMessageFieldShort(Fields.Duration.Name));
            AddField(new TimeStampField());
        }

        public ushort Code
        {
            // GetValue returns an object that is unboxed here; the cast must name the exact type
            // the field holds, so UnitMessageFieldUShort needs (ushort), or an
            // InvalidCastException follows.
            get { return (ushort)this[Fields.Code.Name].GetValue(); }
        }

        public byte Strength
        {
            get { return (byte)this[Fields.Strength.Name].GetValue(); }
        }

        public ushort SSN
        {
            get { return (ushort)this[Fields.SSN.Name].GetValue(); }
        }

        public byte MSN
        {
            get { return (byte)this[Fields.MSN.Name].GetValue(); }
        }

        public short MaxX
        {
            get { return (short)this[Fields.MaxX.Name].GetValue(); }
        }

        public short MaxY
        {
            get { return (short)this[Fields.MaxY.Name].GetValue(); }
        }

        public short MaxZ
        {
            get { return (short)this[Fields.MaxZ.Name].GetValue(); }
        }

        public short StartSpeed
        {
            get { return (short)this[Fields.StartSpeed.Name].GetValue(); }
        }

        public short EndSpeed
        {
            get { return (short)this[Fields.EndSpeed.Name].GetValue(); }
        }

        public short Duration
        {
            get { return (short)this[Fields.Duration.Name].GetValue(); }
        }

        public DateTime TimeStamp
        {
            // Returns the stored time even when IsValidTimeStamp is false; callers check that flag
            // themselves.
            get { return (DateTime)this[TimeStampField.NAME].GetValue(); }
        }

        public bool IsValidTimeStamp
        {
            get { return ((ITimeStampField)this[TimeStampField.NAME]).IsValid; }
        }

        public override int ConstantSize
        {
            // Each level adds its own MESSAGE_SIZE, so a subclass's ConstantSize is the base
            // message's size plus every report size in the chain.
            get { return base.ConstantSize + MESSAGE_SIZE; }
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            // Both ReadXml and WriteXml use Command.Name, so the element read is the one written;
            // ReadXmlFields then reads attributes from it before any child elements.
            reader.ReadToElement(Command.Name);
            // A missing attribute yields null and Parse throws ArgumentNullException; a value out
            // of range, such as Strength 300, throws OverflowException.
            ReadXmlFields(reader);
            // Rebuilds the buffer from the values just read, so the binary form matches the XML.
            FieldsToBuffer();
        }

        /// <summary>
        /// Reads the fields from the command's element; a report that extends the maneuver reads
        /// its own after these.
        /// </summary>
        protected virtual void ReadXmlFields(XmlReader reader)
        {
            ((UnitMessageFieldUShort)this[Fields.Code.Name]).SetValue(ushort.Parse(reader.GetAttribute(Fields.Code.Name)));
            ((UnitMessageFieldByte)this[Fields.Strength.Name]).SetValue(byte.Parse(reader.GetAttribute(Fields.Strength.Name)));
            ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue(ushort.Parse(reader.GetAttribute(Fields.SSN.Name)));
            ((UnitMessageFieldByte)this[Fields.MSN.Name]).SetValue(byte.Parse(reader.GetAttribute(Fields.MSN.Name)));
            ((UnitMessageFieldShort)this[Fields.MaxX.Name]).SetValue(short.Parse(reader.GetAttribute(Fields.MaxX.Name)));
            ((UnitMessageFieldShort)this[Fields.MaxY.Name]).SetValue(short.Parse(reader.GetAttribute(Fields.MaxY.Name)));
            ((UnitMessageFieldShort)this[Fields.MaxZ.Name]).SetValue(short.Parse(reader.GetAttribute(Fields.MaxZ.Name)));
            ((UnitMessageFieldShort)this[Fields.StartSpeed.Name]).SetValue(short.Parse(reader.GetAttribute(Fields.StartSpeed.Name)));
            ((UnitMessageFieldShort)this[Fields.EndSpeed.Name]).SetValue(short.Parse(reader.GetAttribute(Fields.EndSpeed.Name)));
            ((UnitMessageFieldShort)this[Fields.Duration.Name]).SetValue(short.Parse(reader.GetAttribute(Fields.Duration.Name)));
            ((TimeStampField)this[TimeStampField.NAME]).SetValue(DateTime.Parse(reader.GetAttribute(TimeStampField.NAME), CultureInfo.InvariantCulture));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(Command.Name);
            // Attributes must all be written before any child element, so an extending report
            // writes its attributes in WriteXmlFields before adding elements.
            WriteXmlFields(writer);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the fields into the command's element; a report that extends the maneuver writes
        /// its own after these.
        /// </summary>
        protected virtual void WriteXmlFields(XmlWriter writer)
        {
            writer.WriteAttributeString(Fields.Code.Name, Code.ToString());
            writer.WriteAttributeString(Fields.Strength.Name, Strength.ToString());
            writer.WriteAttributeString(Fields.SSN.Name, SSN.ToString());
            writer.WriteAttributeString(Fields.MSN.Name, MSN.ToString());
            writer.WriteAttributeString(Fields.MaxX.Name, MaxX.ToString());
            writer.WriteAttributeString(Fields.MaxY.Name, MaxY.ToString());
            writer.WriteAttributeString(Fields.MaxZ.Name, MaxZ.ToString());
            writer.WriteAttributeString(Fields.StartSpeed.Name, StartSpeed.ToString());
            writer.WriteAttributeString(Fields.EndSpeed.Name, EndSpeed.ToString());
            writer.WriteAttributeString(Fields.Duration.Name, Duration.ToString());
            // Written in the round-trip "o" format, which ReadXmlFields parses back with the
            // invariant culture.
            writer.WriteAttributeString(TimeStampField.NAME, TimeStamp.ToString("o"));
        }
    }
}
