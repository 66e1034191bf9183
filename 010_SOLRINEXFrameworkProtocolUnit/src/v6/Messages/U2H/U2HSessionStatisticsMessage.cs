/*
 * Builds and parses a unit's session statistics report: nine numeric fields and a time stamp, kept
 * as named fields that the base class converts to and from the buffer. Each constructor adds the
 * fields in payload order and then calls FieldsToBuffer or BufferToFields. The getters read the
 * fields back by name. ReadXml and WriteXml map every field to an attribute of one element named
 * after the command.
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
    /// Driving statistics of one unit session: acceleration variance and extremes, time shares, sample rate and speeds.
    /// The payload is the fields below in this order, big-endian, then a 6-byte timestamp.
    /// </summary>
    public class U2HSessionStatisticsMessage : BaseU2HMessage
    {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.SessionStatistics.Command;

        /// <summary>
        /// The sum of the nine numeric field sizes, the time stamp's SIZE and one extra byte. A
        /// field added to the constructors must be added here too, or ConstantSize will not count
        /// it.
        /// </summary>
        private static readonly int MESSAGE_SIZE = Fields.SSN.Size + Fields.VarAccX.Size + Fields.XNegAcc.Size + Fields.PercentTimeInEcoSpeed.Size + Fields.PercentTimeInXNegAcc.Size + Fields.AccSampleRate.Size + Fields.AvgSpeed.Size + Fields.VarSpeed.Size + Fields.MaxSpeed.Size + TimeStampField.SIZE + 1;

        /// <summary>
        /// Creates a default instance with every numeric field zero and the stamp from
        /// FastDateTime.Now. The casts give each zero the type of its parameter.
        /// </summary>
        public U2HSessionStatisticsMessage()
            : this(0u, (ushort)0, (ushort)0, (short)0, (ushort)0, (ushort)0, (uint)0, (ushort)0, (ushort)0, (ushort)0, FastDateTime.Now)
        {
        }

        public U2HSessionStatisticsMessage(uint uiUnitId, ushort sSN, ushort varAccX, short xNegAcc, ushort percentTimeInEcoSpeed, ushort percentTimeInXNegAcc, uint accSampleRate, ushort avgSpeed, ushort varSpeed, ushort maxSpeed, DateTime dtTimeStamp)
            : base(COMMAND, COMMAND.DataLength, uiUnitId)
        {
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, sSN));
            AddField(new UnitMessageFieldUShort(Fields.VarAccX.Name, varAccX));
            // XNegAcc is the only signed field. Its field class, getter cast, short.Parse in
            // ReadXml and the Int16 in IU2HTripEndMessage all use short.
            AddField(new UnitMessageFieldShort(Fields.XNegAcc.Name, xNegAcc));
            AddField(new UnitMessageFieldUShort(Fields.PercentTimeInEcoSpeed.Name, percentTimeInEcoSpeed));
            AddField(new UnitMessageFieldUShort(Fields.PercentTimeInXNegAcc.Name, percentTimeInXNegAcc));
            // AccSampleRate is the one uint field. Its type must stay the same in both
            // constructors, the getter cast and uint.Parse.
            AddField(new UnitMessageFieldUInt(Fields.AccSampleRate.Name, accSampleRate));
            AddField(new UnitMessageFieldUShort(Fields.AvgSpeed.Name, avgSpeed));
            AddField(new UnitMessageFieldUShort(Fields.VarSpeed.Name, varSpeed));
            AddField(new UnitMessageFieldUShort(Fields.MaxSpeed.Name, maxSpeed));
            AddField(new TimeStampField(dtTimeStamp));

            FieldsToBuffer();
        }

        /// <summary>
        /// Parses a received message; the fields are added in the same order, then filled.
        /// </summary>
        public U2HSessionStatisticsMessage(byte[] buffer)
            : base(COMMAND, buffer)
        {
            // Changing a field type here but not in the value constructor would make a message
            // built by one constructor misread by the other.
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            AddField(new UnitMessageFieldUShort(Fields.VarAccX.Name));
            AddField(new UnitMessageFieldShort(Fields.XNegAcc.Name));
            AddField(new UnitMessageFieldUShort(Fields.PercentTimeInEcoSpeed.Name));
            AddField(new UnitMessageFieldUShort(Fields.PercentTimeInXNegAcc.Name));
            AddField(new UnitMessageFieldUInt(Fields.AccSampleRate.Name));
            AddField(new UnitMessageFieldUShort(Fields.AvgSpeed.Name));
            AddField(new UnitMessageFieldUShort(Fields.VarSpeed.Name));
            AddField(new UnitMessageFieldUShort(Fields.MaxSpeed.Name));
            AddField(new TimeStampField());

            BufferToFields();
        }

        /// <summary>
        /// SSN is a ushort field, so it ranges from 0 to 65535. That is narrower than the int
        /// UnitSessionSN of the U2H interfaces.
        /// </summary>
        public ushort SSN
        {
            get { return (ushort)this[Fields.SSN.Name].GetValue(); }
        }

        public ushort VarAccX
        {
            get { return (ushort)this[Fields.VarAccX.Name].GetValue(); }
        }

        public short XNegAcc
        {
            get { return (short)this[Fields.XNegAcc.Name].GetValue(); }
        }

        public ushort PercentTimeInEcoSpeed
        {
            get { return (ushort)this[Fields.PercentTimeInEcoSpeed.Name].GetValue(); }
        }

        public ushort PercentTimeInXNegAcc
        {
            get { return (ushort)this[Fields.PercentTimeInXNegAcc.Name].GetValue(); }
        }

        public uint AccSampleRate
        {
            get { return (uint)this[Fields.AccSampleRate.Name].GetValue(); }
        }

        public ushort AvgSpeed
        {
            get { return (ushort)this[Fields.AvgSpeed.Name].GetValue(); }
        }

        public ushort VarSpeed
        {
            get { return (ushort)this[Fields.VarSpeed.Name].GetValue(); }
        }

        public ushort MaxSpeed
        {
            get { return (ushort)this[Fields.MaxSpeed.Name].GetValue(); }
        }

        public DateTime TimeStamp
        {
            get { return (DateTime)this[TimeStampField.NAME].GetValue(); }
        }

        public bool IsValidTimeStamp
        {
            get { return ((ITimeStampField)this[TimeStampField.NAME]).IsValid; }
        }

        public override int ConstantSize
        {
            get { return base.ConstantSize + MESSAGE_SIZE; }
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            // Attributes are read by field name after the base element. Each Parse throws on a
            // missing attribute or an out-of-range value; for example,
            // PercentTimeInEcoSpeed="70000" overflows ushort. The fields set before the throw keep
            // their new values.
            reader.ReadToElement(COMMAND.Name);
            ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue(ushort.Parse(reader.GetAttribute(Fields.SSN.Name)));
            ((UnitMessageFieldUShort)this[Fields.VarAccX.Name]).SetValue(ushort.Parse(reader.GetAttribute(Fields.VarAccX.Name)));
            ((UnitMessageFieldShort)this[Fields.XNegAcc.Name]).SetValue(short.Parse(reader.GetAttribute(Fields.XNegAcc.Name)));
            ((UnitMessageFieldUShort)this[Fields.PercentTimeInEcoSpeed.Name]).SetValue(ushort.Parse(reader.GetAttribute(Fields.PercentTimeInEcoSpeed.Name)));
            ((UnitMessageFieldUShort)this[Fields.PercentTimeInXNegAcc.Name]).SetValue(ushort.Parse(reader.GetAttribute(Fields.PercentTimeInXNegAcc.Name)));
            ((UnitMessageFieldUInt)this[Fields.AccSampleRate.Name]).SetValue(uint.Parse(reader.GetAttribute(Fields.AccSampleRate.Name)));
            ((UnitMessageFieldUShort)this[Fields.AvgSpeed.Name]).SetValue(ushort.Parse(reader.GetAttribute(Fields.AvgSpeed.Name)));
            ((UnitMessageFieldUShort)this[Fields.VarSpeed.Name]).SetValue(ushort.Parse(reader.GetAttribute(Fields.VarSpeed.Name)));
            ((UnitMessageFieldUShort)this[Fields.MaxSpeed.Name]).SetValue(ushort.Parse(reader.GetAttribute(Fields.MaxSpeed.Name)));
            ((TimeStampField)this[TimeStampField.NAME]).SetValue(DateTime.Parse(reader.GetAttribute(TimeStampField.NAME), CultureInfo.InvariantCulture));
            // FieldsToBuffer runs only after every attribute has parsed. If a parse throws above,
            // the buffer stays as it was even though some fields have already changed.
            FieldsToBuffer();
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(COMMAND.Name);
            // The attribute names are the same field names ReadXml looks up, so renaming a field
            // changes the XML form for both reading and writing.
            writer.WriteAttributeString(Fields.SSN.Name, SSN.ToString());
            writer.WriteAttributeString(Fields.VarAccX.Name, VarAccX.ToString());
            writer.WriteAttributeString(Fields.XNegAcc.Name, XNegAcc.ToString());
            writer.WriteAttributeString(Fields.PercentTimeInEcoSpeed.Name, PercentTimeInEcoSpeed.ToString());
            writer.WriteAttributeString(Fields.PercentTimeInXNegAcc.Name, PercentTimeInXNegAcc.ToString());
            writer.WriteAttributeString(Fields.AccSampleRate.Name, AccSampleRate.ToString());
            writer.WriteAttributeString(Fields.AvgSpeed.Name, AvgSpeed.ToString());
            writer.WriteAttributeString(Fields.VarSpeed.Name, VarSpeed.ToString());
            writer.WriteAttributeString(Fields.MaxSpeed.Name, MaxSpeed.ToString());
            // The "o" format keeps full tick precision and the Kind marker of TimeStamp.
            writer.WriteAttributeString(TimeStampField.NAME, TimeStamp.ToString("o"));
            writer.WriteEndElement();
        }
    }
}
