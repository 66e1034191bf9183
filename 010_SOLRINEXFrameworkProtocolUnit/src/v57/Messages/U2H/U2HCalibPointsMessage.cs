/*
 * Builds and parses the calibration-points message a unit sends: a 16-bit data value, a
 * variable-length list of three-coordinate points and a timestamp. One constructor takes values
 * and serializes them into the message bytes. The other takes received bytes, declares the same
 * three fields and fills them from the buffer. The points field holds raw bytes, so the static
 * helpers convert between Int16[][] and that buffer in both directions. Every setter writes its
 * field and then calls FieldsToBuffer to keep the byte image in step, and the XML methods
 * round-trip the same three values as attributes.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using System.Xml.Serialization;
using static SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Utils.Time;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    [Serializable]
    [XmlRoot("UI2MU2HCalibPointsMessage", Namespace = "http://www.vendor.example/")]
    public class U2HCalibPointsMessage : BaseU2HMessage, IU2HCalibPointsMessage
    {
        #region CONSTANTS
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.CalibPoints.Command;
        /// <summary>
        /// Fixed part of the length on top of the points: the CalibData field size plus 6 plus 1.
        /// The building constructor adds the point bytes to it. ConstantSize adds it to the base
        /// constant size, which lets the parsing constructor work out how many bytes belong to the
        /// points.
        /// </summary>
        private static readonly int UNIT_U2H_CALIB_POINTS_MESSAGE_SIZE = Fields.CalibData.Size + 6 + 1;
        /// <summary>
        /// Each point is three Int16 coordinates of two bytes each, so one point takes 6 bytes in
        /// the buffer.
        /// </summary>
        private const int POINT_DIMENSIONS = 3;
        private const int SHORT_SIZE = 2;
        #endregion // CONSTANTS

        #region CTORs
        /// <summary>
        /// Default instance with unit 0, data 0, no points and the current time; it gives XML
        /// deserialization an object for ReadXml to fill.
        /// </summary>
        public U2HCalibPointsMessage()
            : this(0, 0, new Int16[0][], FastDateTime.Now)
        { }

        /// <summary>
        /// The length passed to the base grows with the point count: for 2 points it is the fixed
        /// size plus 2 × 3 × 2 = 12 bytes. Every inner array needs at least three entries or
        /// CalibPointsToBuffer throws, and any entries past the third are dropped.
        /// </summary>
        public U2HCalibPointsMessage(UInt32 uiUnitId, Int16 shData, Int16[][] calibPoints, DateTime dtTimeStamp)
            : base(COMMAND, (Int16)(UNIT_U2H_CALIB_POINTS_MESSAGE_SIZE + calibPoints.Length * POINT_DIMENSIONS * SHORT_SIZE), uiUnitId, false)
        {
            AddField(new UnitMessageFieldShort(Fields.CalibData.Name, shData));
            AddField(new UnitMessageFieldBuffer(Fields.CalibPoints.Name, CalibPointsToBuffer(calibPoints)));
            AddField(new TimeStampField(dtTimeStamp));
            // Serializes the field values into the message bytes, and only after all three fields
            // have been added.
            FieldsToBuffer();
        }

        public U2HCalibPointsMessage(byte[] bytarCalibPointsMessage)
            : base(COMMAND, bytarCalibPointsMessage, false)
        {
            AddField(new UnitMessageFieldShort(Fields.CalibData.Name));
            // The points field takes whatever remains after the constant part, so a 30-byte
            // remainder reads back as five points through CalibPoints.
            AddField(new UnitMessageFieldBuffer(Fields.CalibPoints.Name, bytarCalibPointsMessage.Length - ConstantSize));
            AddField(new TimeStampField("TimeStamp"));
            // Fills the fields from the received bytes, so it has to come after all three AddField
            // calls.
            BufferToFields();
        }
        #endregion // CTORs

        #region Properties

        public Int16 Data
        {
            get { return (Int16)this[Fields.CalibData.Name].GetValue(); }
            // Private, so only ReadXml sets it after construction; re-serializing keeps the byte
            // buffer matching the field.
            private set
            {
                (this[Fields.CalibData.Name] as UnitMessageFieldShort).SetValue(value);
                FieldsToBuffer();
            }
        }

        public DateTime TimeStamp
        {
            get { return (DateTime)this[Fields.TimeStampField.Name].GetValue(); }
            set
            {
                (this[Fields.TimeStampField.Name] as TimeStampField).SetValue(value);
                FieldsToBuffer();
            }
        }

        public bool IsValidTimeStamp
        {
            get { return (this[Fields.TimeStampField.Name] as SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field.ITimeStampField).IsValid; }
        }

        public Int16[][] CalibPoints
        {
            // Decodes the stored bytes on each read and returns new arrays, so editing them leaves
            // the message unchanged until they are assigned back.
            get { return BufferToCalibPoints((byte[])this[Fields.CalibPoints.Name].GetValue()); }
            set
            {
                (this[Fields.CalibPoints.Name] as UnitMessageFieldBuffer).SetValue(CalibPointsToBuffer(value));
                FieldsToBuffer();
            }
        }

        public override int ConstantSize
        {
            get { return base.ConstantSize + UNIT_U2H_CALIB_POINTS_MESSAGE_SIZE; }
        }
        #endregion // Properties

        #region Private Static
        /// <summary>
        /// Packs the points in order, three coordinates each, with each coordinate's BitConverter
        /// bytes reversed; on a little-endian host that puts the high byte first. Point 1,
        /// coordinate 2 lands at offset (1 × 3 + 2) × 2 = 10, and the value 0x0102 is written as 01
        /// 02 there.
        /// </summary>
        private static byte[] CalibPointsToBuffer(Int16[][] calibPoints)
        {
            var buffer = new byte[calibPoints.Length * POINT_DIMENSIONS * SHORT_SIZE];
            for (int cpIndex = 0; cpIndex < calibPoints.Length; cpIndex++)
            {
                for (int coordIndex = 0; coordIndex < POINT_DIMENSIONS; coordIndex++)
                {
                    byte[] cord = BitConverter.GetBytes(calibPoints[cpIndex][coordIndex]);
                    Array.Reverse(cord);
                    Array.Copy(cord, 0, buffer, (cpIndex * POINT_DIMENSIONS + coordIndex) * SHORT_SIZE, 2);
                }

            }
            return buffer;
        }

        /// <summary>
        /// Inverse of CalibPointsToBuffer. The point count is the byte length divided by 6 with the
        /// remainder dropped, so a 14-byte buffer gives two points and its last two bytes are
        /// ignored. Each byte pair is reversed back before BitConverter reads it.
        /// </summary>
        private static Int16[][] BufferToCalibPoints(byte[] buffer)
        {
            // Length == Number of calibration points
            var calibPoints = new Int16[buffer.Length / (SHORT_SIZE * POINT_DIMENSIONS)][];
            for (int cpIndex = 0; cpIndex < calibPoints.Length; cpIndex++)
            {
                calibPoints[cpIndex] = new Int16[POINT_DIMENSIONS];
                for (int coordIndex = 0; coordIndex < POINT_DIMENSIONS; coordIndex++)
                {
                    byte[] cord = new byte[2];
                    Array.Copy(buffer, (cpIndex * POINT_DIMENSIONS + coordIndex) * SHORT_SIZE, cord, 0, 2);
                    Array.Reverse(cord);
                    Int16 num = BitConverter.ToInt16(cord, 0);
                    calibPoints[cpIndex][coordIndex] = num;
                }
            }
            return calibPoints;
        }

        #endregion // Private Static

        #region IXmlSerializable implementation
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(Command.Name);
            // Each setter here re-serializes the whole message. The points attribute is base64 of
            // the packed bytes, which are decoded to points and re-packed by the CalibPoints
            // setter.
            this.Data = Int16.Parse(reader.GetAttribute(Fields.CalibData.Name));
            this.TimeStamp = DateTime.Parse(reader.GetAttribute(Fields.TimeStampField.Name), CultureInfo.InvariantCulture);
            CalibPoints = U2HCalibPointsMessage.BufferToCalibPoints(Convert.FromBase64String(reader.GetAttribute(Fields.CalibPoints.Name)));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(Command.Name);
            writer.WriteAttributeString(Fields.CalibData.Name, Data.ToString());
            // Written with the invariant culture, which is how ReadXml parses it back.
            writer.WriteAttributeString(Fields.TimeStampField.Name, TimeStamp.ToString(CultureInfo.InvariantCulture));
            // Re-packs the decoded points instead of copying the raw field, which gives the same
            // bytes for any buffer whose length is a multiple of 6.
            writer.WriteAttributeString(Fields.CalibPoints.Name, Convert.ToBase64String(CalibPointsToBuffer(this.CalibPoints)));
            writer.WriteEndElement();
        }
        #endregion // IXmlSerializable implementation
    }
}
