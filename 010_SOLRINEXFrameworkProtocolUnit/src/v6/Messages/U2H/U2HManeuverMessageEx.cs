using System;
using System.Xml;
using System.Xml.Serialization;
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
    /// A driving maneuver (7.0.1.2): the maneuver report (U2HManeuverMessage, time stamp included)
    /// followed by the event confidence and the landmark id. No file gives its layout: the fields
    /// follow the 7.0.1.2 release's constructor arguments in order, sized by v6 Fields, big-endian.
    /// </summary>
    public class U2HManeuverMessageEx : U2HManeuverMessage
    {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.ManeuverEx.Command;

        private static readonly int MESSAGE_SIZE = Fields.EventConfidence.Size + Fields.LandmarkId.Size;

        public U2HManeuverMessageEx()
            : this(0u, (ushort)0, (byte)0, (ushort)0, (byte)0, (short)0, (short)0, (short)0, (short)0, (short)0, (short)0, FastDateTime.Now, null, null)
        {
        }

        /// <summary>
        /// Values left null are written as 0 (an empty location for a location).
        /// </summary>
        public U2HManeuverMessageEx(uint uiUnitId, ushort code, byte strength, ushort sSN, byte mSN, short maxX, short maxY, short maxZ, short startSpeed, short endSpeed, short duration, DateTime dtTimeStamp, short? eventConfidence, int? landmarkId)
            : this(COMMAND, uiUnitId, code, strength, sSN, mSN, maxX, maxY, maxZ, startSpeed, endSpeed, duration, dtTimeStamp, eventConfidence, landmarkId)
        {
            FieldsToBuffer();
        }

        /// <summary>
        /// Parses a received message; the fields are added in the same order, then filled.
        /// </summary>
        public U2HManeuverMessageEx(byte[] buffer)
            : this(COMMAND, buffer)
        {
            BufferToFields();
        }

        /// <summary>
        /// Adds the maneuver and extended fields under the given command; a report that extends
        /// this one adds its own fields after these, then builds the buffer.
        /// </summary>
        protected U2HManeuverMessageEx(IBaseUnitCommand cmd, uint uiUnitId, ushort code, byte strength, ushort sSN, byte mSN, short maxX, short maxY, short maxZ, short startSpeed, short endSpeed, short duration, DateTime dtTimeStamp, short? eventConfidence, int? landmarkId)
            : base(cmd, uiUnitId, code, strength, sSN, mSN, maxX, maxY, maxZ, startSpeed, endSpeed, duration, dtTimeStamp)
        {
            AddField(new UnitMessageFieldShort(Fields.EventConfidence.Name, eventConfidence ?? 0));
            AddField(new UnitMessageFieldInt(Fields.LandmarkId.Name, landmarkId ?? 0));
        }

        /// <summary>
        /// Adds the maneuver and extended fields, empty, under the given command; a report that
        /// extends this one adds its own fields after these, then parses the buffer.
        /// </summary>
        protected U2HManeuverMessageEx(IBaseUnitCommand cmd, byte[] buffer)
            : base(cmd, buffer)
        {
            AddField(new UnitMessageFieldShort(Fields.EventConfidence.Name));
            AddField(new UnitMessageFieldInt(Fields.LandmarkId.Name));
        }

        public short EventConfidence
        {
            get { return (short)this[Fields.EventConfidence.Name].GetValue(); }
        }

        public int LandmarkId
        {
            get { return (int)this[Fields.LandmarkId.Name].GetValue(); }
        }

        public override int ConstantSize
        {
            get { return base.ConstantSize + MESSAGE_SIZE; }
        }

        protected override void ReadXmlFields(XmlReader reader)
        {
            base.ReadXmlFields(reader);

            ((UnitMessageFieldShort)this[Fields.EventConfidence.Name]).SetValue(short.Parse(reader.GetAttribute(Fields.EventConfidence.Name)));
            ((UnitMessageFieldInt)this[Fields.LandmarkId.Name]).SetValue(int.Parse(reader.GetAttribute(Fields.LandmarkId.Name)));
        }

        protected override void WriteXmlFields(XmlWriter writer)
        {
            base.WriteXmlFields(writer);

            writer.WriteAttributeString(Fields.EventConfidence.Name, EventConfidence.ToString());
            writer.WriteAttributeString(Fields.LandmarkId.Name, LandmarkId.ToString());
        }
    }
}
