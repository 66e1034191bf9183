#region Using Directives

using System;

using System.Globalization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using Fields = SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    /// <summary>
    /// Unit to Host Calibration Points Message
    /// </summary>
    /// <remarks>
    /// <para>Message is in <code>BaseUnitU2HMessage</code> class.</para>
    /// <para>See Message format from <code>IUnitU2HBaseMessage</code> class and <code>IUnitU2HCalibPointsMessage</code></para>
    /// <para>When creating this message the values are placed in the
    /// buffer.</para>
    /// <example>
    /// <code>
    /// public U2HCalibPointsMessage()
    /// public U2HCalibPointsMessage(uint uiUnitId, short shData, short[][] calibPoints, DateTime dtTimeStamp)
    /// public U2HCalibPointsMessage(byte[] bytarCalibMessage)
    /// </code>
    /// </example>
    /// </remarks>
    public class U2HCalibPointsMessage : BaseU2HMessage,
                                         IU2HCalibPointsMessage
    {
        #region Fields

        /// <summary>
        /// Unit to Host Calibration Points Command
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.CalibPoints.Command;

        /// <summary>
        /// The binary size of the <code>IUnitU2HCalibMessage</code>
        /// </summary>
        // Calibration Data, TimeStamp (6) and TimeStamp Validity (1)
        private static readonly int UNIT_U2H_CALIB_POINTS_MESSAGE_SIZE = Fields.CalibData.Size +
                                                                         6 +
                                                                         1;

        /// <summary>
        /// Each calibration point is stored as three shorts.
        /// </summary>
        private const int POINT_DIMENSIONS = 3;
        /// <summary>
        /// Bytes per short on the wire.
        /// </summary>
        private const int SHORT_SIZE = 2;

        #endregion

        #region CTORs & dtor

        /// <summary>
        /// Default
        /// </summary>
        public U2HCalibPointsMessage()
            : this(0, 0, new short[0][], DateTime.Now)
        {
        }

        /// <summary>
        /// Full CTOR
        /// </summary>
        /// <param name="uiUnitId"></param>
        /// <param name="shData"></param>
        /// <param name="dtTimeStamp"></param>
        public U2HCalibPointsMessage(uint uiUnitId, short shData, short[][] calibPoints, DateTime dtTimeStamp)
            : base(COMMAND, (short) (UNIT_U2H_CALIB_POINTS_MESSAGE_SIZE + (calibPoints.Length * POINT_DIMENSIONS * SHORT_SIZE)), uiUnitId, false) 
        {
            // The base length above grows with the point count. For example, 4 points add 4 * 3 *
            // 2 = 24 bytes to the fixed payload.
            AddField(new UnitMessageFieldShort(Fields.CalibData.Name, shData));
            // The points sit between CalibData and the time stamp, so this order must match the
            // byte-array constructor.
            AddField(new UnitMessageFieldBuffer(Fields.CalibPoints.Name, CalibPointsToBuffer(calibPoints)));
            AddField(new TimeStampField(dtTimeStamp));
            FieldsToBuffer();
        }

        /// <summary>
        /// Byte Array CTOR
        /// </summary>
        /// <param name="bytarCalibPointsMessage"></param>
        public U2HCalibPointsMessage(byte[] bytarCalibPointsMessage)
            : base(COMMAND, bytarCalibPointsMessage, false)
        {
            AddField(new UnitMessageFieldShort(Fields.CalibData.Name));
            // The points field takes whatever bytes remain after the fixed part. ConstantSize must
            // therefore count only fixed-size content for this length to be right.
            AddField(new UnitMessageFieldBuffer(Fields.CalibPoints.Name, bytarCalibPointsMessage.Length - ConstantSize));
            AddField(new TimeStampField("TimeStamp"));
            BufferToFields();
        }

        #endregion

        #region IU2HCalibPointsMessage Members

        /// <summary>
        /// Gets or Sets Data
        /// </summary>
        public short Data
        {
            get { return (short) this[Fields.CalibData.Name].GetValue(); }
            // The setter is private so that only ReadXml can assign Data.
            private set
            {
                ((UnitMessageFieldShort) this[Fields.CalibData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets or sets the time stamp.
        /// </summary>
        /// <value>The time stamp.</value>
        public DateTime TimeStamp
        {
            get { return (DateTime) this["TimeStamp"].GetValue(); }
            set
            {
                ((TimeStampField) this["TimeStamp"]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the time stamp data is valid.
        /// </summary>
        /// <value><c>true</c> if time stamp is Valid; otherwise, <c>false</c>.</value>
        public bool IsValidTimeStamp
        {
            get { return ((ITimeStampField) this["TimeStamp"]).IsValid; }
        }

        /// <summary>
        /// Gets or sets the calib points.
        /// </summary>
        /// <value>The calib points.</value>
        public short[][] CalibPoints
        {
            // Each read decodes a fresh array from the buffer. Changing that array does not change
            // the message; assign CalibPoints instead.
            get { return BufferToCalibPoints((byte[]) this[Fields.CalibPoints.Name].GetValue()); }
            set
            {
                ((UnitMessageFieldBuffer) this[Fields.CalibPoints.Name]).SetValue(CalibPointsToBuffer(value));
                FieldsToBuffer();
            }
        }

        #endregion

        public override int ConstantSize
        {
            get { return base.ConstantSize + UNIT_U2H_CALIB_POINTS_MESSAGE_SIZE; }
        }

        /// <summary>
        /// Each short is written big-endian: BitConverter gives the machine's byte order, which is
        /// reversed here. This assumes a little-endian host. Each inner array needs at least three
        /// entries, and entries past the third are ignored.
        /// </summary>
        private static byte[] CalibPointsToBuffer(short[][] calibPoints)
        {
            byte[] calibPointsBuffer = new byte[calibPoints.Length * POINT_DIMENSIONS * SHORT_SIZE];

            for (int pointIndex = 0; pointIndex < calibPoints.Length; ++pointIndex)
            {
                for (int axisIndex = 0; axisIndex < POINT_DIMENSIONS; ++axisIndex)
                {
                    byte[] shortData = BitConverter.GetBytes(calibPoints[pointIndex][axisIndex]);
                    Array.Reverse(shortData);

                    // Copy the calibration point axis buffer data to the buffer
                    Array.Copy(shortData, 0, calibPointsBuffer, (pointIndex * POINT_DIMENSIONS * SHORT_SIZE) + (axisIndex * SHORT_SIZE), SHORT_SIZE);
                }
            }

            return calibPointsBuffer;
        }

        /// <summary>
        /// Trailing bytes that do not make up a whole point are dropped. For example, 13 bytes give
        /// 13/2/3 = 2 points, and only 12 bytes are read.
        /// </summary>
        private static short[][] BufferToCalibPoints(byte[] buffer)
        {
            int pointsLength = buffer.Length/2/POINT_DIMENSIONS;

            short[][] i_shData = new short[pointsLength][];
            for (int i = 0; i < i_shData.Length; ++i)
            {
                i_shData[i] = new short[POINT_DIMENSIONS];
                for (int j = 0; j < POINT_DIMENSIONS; ++j)
                {
                    byte[] bytarData = new byte[SHORT_SIZE];
                    // taking 1 short out of the Buffer
                    Array.Copy(buffer, (i*POINT_DIMENSIONS + j)*SHORT_SIZE, bytarData, 0, SHORT_SIZE);
                    // Converts the big-endian wire bytes back to host order, the reverse of
                    // CalibPointsToBuffer.
                    Array.Reverse(bytarData);
                    short shData = BitConverter.ToInt16(bytarData, 0);
                    i_shData[i][j] = shData;
                }
            }
            return i_shData;
        }


        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(Command.Name);
            Data = Int16.Parse(reader.GetAttribute(Fields.CalibData.Name));
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
            // The XML form of the points is the same big-endian byte layout, encoded as base64.
            CalibPoints = BufferToCalibPoints(Convert.FromBase64String(reader.GetAttribute(Fields.CalibPoints.Name)));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(Command.Name);
            writer.WriteAttributeString(Fields.CalibData.Name, Data.ToString());
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(Fields.CalibPoints.Name,Convert.ToBase64String(CalibPointsToBuffer(CalibPoints)));
            writer.WriteEndElement();
        }
    }
}
