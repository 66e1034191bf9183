/*
 * Builds and parses the v6 unit-to-host calibration points message: a signed 16-bit data value, a
 * variable-length run of 3-D points and a timestamp after the base header. The points live in one
 * raw byte buffer field. CalibPointsToBuffer packs a jagged short array into it, and
 * BufferToCalibPoints unpacks it at six bytes per point. The byte-array constructor sizes that
 * buffer from whatever the received message holds beyond ConstantSize. Setters rebuild the message
 * bytes after each change, and the XML form carries the points as Base64.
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
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v6.Commands;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields;
using SOLRINEX.Framework.Utils.Time;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    public class U2HCalibPointsMessage : BaseU2HMessage, IU2HCalibPointsMessage
    {
        private static readonly Fields.FieldInfo CalibPointsField = Fields.CalibPoints;
        #region Static Fields

        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.CalibPoints.Command;

        /// <summary>
        /// The fixed payload is CalibData.Size, TimeStampField.SIZE and one more byte, and the
        /// points buffer comes on top of this.
        /// </summary>
        private static readonly int UNIT_U2H_CALIB_POINTS_MESSAGE_SIZE = CalibData.Size +
                                                                        TimeStampField.SIZE +
                                                                        1;

        /// <summary>
        /// Each point has three coordinates of two bytes each, so each point takes six bytes.
        /// </summary>
        private const int POINT_DIMENSIONS = 3;
        private const int SHORT_SIZE = 2;

        #endregion

        #region Constructors

        /// <summary>
        /// C'tor של המחלקה
        /// </summary>
        public U2HCalibPointsMessage() : this(0, 0, new short[0][], FastDateTime.Now) { }

        /// <summary>
        /// C'tor של המחלקה
        /// </summary>
        public U2HCalibPointsMessage(uint uiUnitId,
                                     short shData,
                                      short[][] calibPoints,
                                      DateTime dtTimeStamp)
            : base(COMMAND, (short)(UNIT_U2H_CALIB_POINTS_MESSAGE_SIZE + calibPoints.Length * POINT_DIMENSIONS * SHORT_SIZE), uiUnitId)
        {
            // The length passed to the base is the fixed size plus six bytes per point, cast to
            // short. For example, 4 points add 24 bytes, and the total must fit in a short.
            AddField(new UnitMessageFieldShort(CalibData.Name, shData));
            AddField(new UnitMessageFieldBuffer(CalibPointsField.Name, CalibPointsToBuffer(calibPoints)));
            AddField(new TimeStampField(dtTimeStamp));
            FieldsToBuffer();
        }

        /// <summary>
        /// C'tor של המחלקה
        /// </summary>
        public U2HCalibPointsMessage(byte[] bytarCalibPointsMessage)
            : base(COMMAND, bytarCalibPointsMessage)
        {
            AddField(new UnitMessageFieldShort(CalibData.Name));
            // The points buffer takes every byte left after the fixed parts: a message 12 bytes
            // longer than ConstantSize gives a 12-byte buffer, which is two points.
            AddField(new UnitMessageFieldBuffer(CalibPointsField.Name, bytarCalibPointsMessage.Length - ConstantSize));
            AddField(new TimeStampField("TimeStamp"));
            BufferToFields();
        }

        #endregion

        #region Properties

        public short Data
        {
            get
            {
                return (short)this[CalibData.Name].GetValue();
            }
            private set
            {
                ((UnitMessageFieldShort)this[CalibData.Name]).SetValue(value);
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
                return (DateTime)this["TimeStamp"].GetValue();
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


        public short[][] CalibPoints
        {
            get
            {
                // Decodes a fresh jagged array on every read, so changing the returned array does
                // not alter the message until it is assigned back through the setter.
                return BufferToCalibPoints((byte[]) this[CalibPointsField.Name].GetValue());
            }
            set
            {
                ((UnitMessageFieldBuffer)this[CalibPointsField.Name]).SetValue(CalibPointsToBuffer(value));
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// גדול ההודעה
        /// </summary>
        public override int ConstantSize
        {
            get
            {
                return base.ConstantSize + UNIT_U2H_CALIB_POINTS_MESSAGE_SIZE;
            }
        }

        #endregion

        #region BaseMessage

        private static byte[] CalibPointsToBuffer(short[][] calibPoints)
        {
            // Every inner array must have at least three entries. Only the first three are
            // written, and a shorter or null entry throws.
            var buffer = new byte[calibPoints.Length * POINT_DIMENSIONS * SHORT_SIZE];
            for (int point = 0; point < calibPoints.Length; point++)
            {
                for (int dim = 0; dim < POINT_DIMENSIONS; dim++)
                {
                    byte[] data = BitConverter.GetBytes(calibPoints[point][dim]);
                    // GetBytes gives host byte order and Reverse flips it, so on a little-endian
                    // host each value goes out most significant byte first. For example, point {1,
                    // -2, 3} becomes 00 01 FF FE 00 03.
                    Array.Reverse(data);
                    // The offset is (point*3 + dim)*2; for point 1, dim 2 that is (3+2)*2 = 10.
                    Array.Copy(data, 0, buffer, ((point * POINT_DIMENSIONS) + dim) * SHORT_SIZE, SHORT_SIZE);
                }
            }
            return buffer;
        }

        private static short[][] BufferToCalibPoints(byte[] buffer)
        {
            // Integer division drops any remainder: a 14-byte buffer yields two points and its
            // last two bytes are ignored, while an empty buffer gives an empty array.
            int pointsCount = buffer.Length / (POINT_DIMENSIONS * SHORT_SIZE);
            var calibPoints = new short[pointsCount][];
            for (int point = 0; point < calibPoints.Length; point++)
            {
                calibPoints[point] = new short[POINT_DIMENSIONS];
                for (int dim = 0; dim < POINT_DIMENSIONS; dim++)
                {
                    var data = new byte[SHORT_SIZE];
                    Array.Copy(buffer, ((point * POINT_DIMENSIONS) + dim) * SHORT_SIZE, data, 0, SHORT_SIZE);
                    // Undoes the reversal done in CalibPointsToBuffer, so packing and then
                    // unpacking on the same host returns the same values.
                    Array.Reverse(data);
                    short dimData = BitConverter.ToInt16(data, 0);
                    calibPoints[point][dim] = dimData;
                }
            }
            return calibPoints;
        }

        /// <summary>
        /// Reads object data from the XML representation.
        /// Must call ReadToElement method of the XmlReader to read up to the element of the message.
        /// </summary>
        /// <param name="reader">מהווה מקור קריאת האובייקט</param>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(Command.Name);

            // Data is read first, then the timestamp, then the points, and each assignment
            // rebuilds the message bytes. A missing or non-numeric attribute throws after the
            // earlier values have already been applied.
            Data = Int16.Parse(reader.GetAttribute(CalibData.Name));
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
            // The Base64 text is decoded to points and packed again by the setter, which drops any
            // bytes past the last whole point.
            CalibPoints = BufferToCalibPoints(Convert.FromBase64String(reader.GetAttribute(CalibPointsField.Name)));
        }

        /// <summary>
        /// Converts an object to its XML representation.
        /// </summary>
        /// <param name="writer">מהווה מקור כתיבת האובייקט</param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(Command.Name);
            writer.WriteAttributeString(CalibData.Name, Data.ToString());
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(CalibPointsField.Name, Convert.ToBase64String(CalibPointsToBuffer(CalibPoints)));
            writer.WriteEndElement();
        }

        #endregion
    }
}
