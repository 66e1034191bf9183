/*
 * Holds a maneuver threshold (enter speed, exit speed and duration) packed into one 8-byte array,
 * which is the only state. Every property reads and writes its own slice of that array, so
 * equality and hashing work on the raw bytes. Speed getters pass the stored value through
 * SpeedUtils, while speed setters store the value unchanged. XML reading and writing go through
 * the same properties, inside a ThresholdInfo element.
 */
namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Maneuver
{
    using System;
    using System.Linq;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using Base.Serialization;
    using Interface.Messages.Unit.Maneuver;
    using Utils;

    public class MnvThreshold : IMnvThreshold, IXmlSerializable
    {
        #region Constructors

        public MnvThreshold()
            : this(0, 0, 0)
        {}

        /// <summary>
        /// Each setter copies its value's bytes into the 8-byte buffer that the field initializer
        /// already created.
        /// </summary>
        public MnvThreshold(short ushEnterSpeed, short ushExitSpeed, int iDurationMSec)
        {
            ThresholdEnterSpeed = ushEnterSpeed;
            ThresholdExitSpeed = ushExitSpeed;
            ThresholdDuration = iDurationMSec;
        }

        /// <summary>
        /// Keeps the caller's array itself rather than a copy, so later changes to either one show
        /// in both; it must be exactly 8 bytes.
        /// </summary>
        public MnvThreshold(byte[] byarrBuffer)
        {
            Buffer = byarrBuffer;
        }

        #endregion

        #region Implementation of IMnvThreshold

        public short ThresholdEnterSpeed
        {
            get 
            { 
                // Reads the two raw bytes in machine byte order, then converts them with
                // ConvertToVVVVvvSpeed.
                return SpeedUtils.ConvertToVVVVvvSpeed(BitConverter.ToInt16(Buffer, FIELD_OFFSET_ENTER_SPEED)); 
            }
            // Stores the value as given, with no speed conversion, so reading it back returns the
            // converted form rather than the raw value.
            set { Array.Copy(BitConverter.GetBytes(value), 0, Buffer, FIELD_OFFSET_ENTER_SPEED, BitConverter.GetBytes(value).Length); }
        }

        public short ThresholdExitSpeed
        {
            get 
            { 
                return SpeedUtils.ConvertToVVVVvvSpeed(BitConverter.ToInt16(Buffer, FIELD_OFFSET_EXIT_SPEED));
            }
            set { Array.Copy(BitConverter.GetBytes(value), 0, Buffer, FIELD_OFFSET_EXIT_SPEED, BitConverter.GetBytes(value).Length); }
        }

        public int ThresholdDuration
        {
            // Duration is stored and returned without conversion.
            get { return BitConverter.ToInt32(Buffer, FIELD_OFFSET_DURATION); }
            set { Array.Copy(BitConverter.GetBytes(value), 0, Buffer, FIELD_OFFSET_DURATION, BitConverter.GetBytes(value).Length); }
        }

        public byte[] Buffer { 
            get { return m_Buffer; }
            protected set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                // Compares against the current buffer's length, which is 8 from the field
                // initializer, so only another 8-byte array is accepted.
                if (value.Length != Buffer.Length)
                    throw new ArgumentOutOfRangeException("value", string.Format("Buffer length must be: {0} bytes.", Buffer.Length));
                m_Buffer = value;
            }
        }

        /// <summary>
        /// Layout is 2 bytes of enter speed, 2 of exit speed and 4 of duration, which fills all 8
        /// bytes.
        /// </summary>
        private const int FIELD_OFFSET_ENTER_SPEED = 0;
        private const int FIELD_OFFSET_EXIT_SPEED = 2;
        private const int FIELD_OFFSET_DURATION = 4;

        /// <summary>
        /// The initializer runs before any constructor body, so the length check in the Buffer
        /// setter has an array to compare against.
        /// </summary>
        private byte[] m_Buffer = new byte[8];

        #endregion

        public override string ToString()
        {
            return string.Format("EnterSpeed:{0}, ExitSpeed:{1}, Duration:{2}", ThresholdEnterSpeed, ThresholdExitSpeed, ThresholdDuration);
        }

        public override bool Equals(object obj)
        {
            var otherObj = obj as MnvThreshold;
            if (otherObj == null) return false;

            // Any two instances with identical bytes are equal, whatever their speeds read as
            // after conversion.
            var areEqual = Buffer.SequenceEqual(otherObj.Buffer);
            return areEqual;
        }

        public override int GetHashCode()
        {
            // Hash is computed from the raw bytes, matching the content comparison in Equals.
            unchecked
            {
                int hash = 17;
                foreach (var b in Buffer)
                    hash = hash * 31 + b;
                return hash;
            }
        }

        #region Implementation of IXmlSerializable

        public XmlSchema GetSchema()
        {
            return (null);
        }
        public void ReadXml(XmlReader reader)
        {
            reader.ReadToElement("ThresholdInfo");
            // Attribute values are converted with ConvertToKmHrSpeed before storing. A missing
            // attribute makes Parse throw.
            ThresholdEnterSpeed = SpeedUtils.ConvertToKmHrSpeed(Int16.Parse(reader.GetAttribute("EnterSpeed")));
            ThresholdExitSpeed = SpeedUtils.ConvertToKmHrSpeed(Int16.Parse(reader.GetAttribute("ExitSpeed")));
            ThresholdDuration = Int32.Parse(reader.GetAttribute("Duration"));
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("ThresholdInfo");

            // Writes the converted getter values, not the raw stored bytes.
            writer.WriteAttributeString("EnterSpeed", ThresholdEnterSpeed.ToString());
            writer.WriteAttributeString("ExitSpeed", ThresholdExitSpeed.ToString());
            writer.WriteAttributeString("Duration", ThresholdDuration.ToString());

            writer.WriteEndElement();
        }

        #endregion
    }
}
