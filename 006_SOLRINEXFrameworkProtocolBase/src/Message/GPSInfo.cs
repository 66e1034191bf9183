/*
 * GPSInfo holds a GPS fix together with a sampling sequence number (SN) and a time, and most of
 * its properties simply forward to the wrapped GPS. Buffer writes the binary record: the GPS bytes
 * followed by the SN. The byte-array constructor reads that record back. Time is not part of the
 * record, so the binary form loses it. ReadXml and WriteXml carry all three (the fix values, SN
 * and Time) as attributes of one element. ReadXml replaces the fix, SN and Time as a whole rather
 * than editing them in place.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Utils;

namespace SOLRINEX.Framework.Protocol.Base.Message
{
    /// <summary>
    /// A GPS fix (003 GPS, 17 bytes) plus its sampling sequence number: a 19-byte record, the SN
    /// in the last two bytes (little-endian). The time of the fix travels beside the record.
    /// </summary>
    public class GPSInfo : IGPSInfo
    {
        #region Constants

        /// <summary>
        /// This is GPS's own length plus two bytes for the SN; with the 17 GPS bytes that gives 19.
        /// </summary>
        private const int BUFFER_LENGTH = GPS.BUFFER_LENGTH + sizeof(ushort);

        /// <summary>
        /// ReadXml and WriteXml share these names, so renaming one makes XML that was already
        /// written unreadable.
        /// </summary>
        private const string XML_ELEMENT_NAME = "GPSInfo";
        private const string XML_ATTR_SN = "SN";
        private const string XML_ATTR_SPEED = "Speed";
        private const string XML_ATTR_HEADING = "Heading";
        private const string XML_ATTR_LATITUDE = "Latitude";
        private const string XML_ATTR_LONGITUDE = "Longitude";
        private const string XML_ATTR_STATUS = "Status";
        private const string XML_ATTR_ERROR = "Error";
        private const string XML_ATTR_TIME = "Time";

        #endregion

        #region Fields

        /// <summary>
        /// All the fix properties read from this object, and ReadXml swaps it for a new one.
        /// </summary>
        private GPS m_GPS;

        #endregion

        #region Constructors

        /// <summary>
        /// Empty, not valid fix.
        /// </summary>
        public GPSInfo()
            : this(new GPS(), DateTime.MinValue)
        {
        }

        /// <summary>
        /// From the 19-byte record (GPS then SN).
        /// </summary>
        public GPSInfo(byte[] byarrBuffer)
        {
            // Only the GPS part is copied, so the GPS constructor gets exactly its own length.
            byte[] byarrGPS = new byte[GPS.BUFFER_LENGTH];
            Array.Copy(byarrBuffer, byarrGPS, GPS.BUFFER_LENGTH);
            m_GPS = new GPS(byarrGPS);
            // This needs two bytes after the GPS part, so a buffer shorter than BUFFER_LENGTH
            // throws here or in the copy above; the byte order matches what Buffer writes through
            // BitConverter.
            SN = BitConverter.ToUInt16(byarrBuffer, GPS.BUFFER_LENGTH);
            // The record holds no time, so Time starts at DateTime.MinValue.
            Time = DateTime.MinValue;
        }

        public GPSInfo(string sRMC, ushort usSN)
            : this(new GPS(sRMC), DateTime.MinValue)
        {
            // The SN is set after the chained constructor, which leaves it at 0.
            SN = usSN;
        }

        public GPSInfo(GPS gps, DateTime dtTime)
        {
            m_GPS = gps;
            Time = dtTime;
        }

        /// <param name="usSpeed">Speed in hundredths of km/h.</param>
        /// <param name="usHeading">Heading in hundredths of a degree.</param>
        /// <param name="iLatitude">Latitude in millionths of a degree.</param>
        /// <param name="iLongitude">Longitude in millionths of a degree.</param>
        public GPSInfo(ushort usSpeed, ushort usHeading, int iLatitude, int iLongitude, GPSStatus eStatus, GPSError eError, DateTime dtTime)
            : this(new GPS(usSpeed, usHeading, iLatitude, iLongitude, (char) eStatus, eError), dtTime)
        {
        }

        #endregion

        #region IGPSInfo Members

        public ushort SN { get; private set; }

        public ushort Speed
        {
            get { return m_GPS.Speed; }
        }

        public float SpeedKmHr
        {
            get { return m_GPS.SpeedKmHr; }
        }

        public ushort Heading
        {
            get { return m_GPS.Heading; }
        }

        public float HeadingDecDeg
        {
            get { return m_GPS.HeadingDecDeg; }
        }

        public int Latitude
        {
            get { return m_GPS.Latitude; }
        }

        public float LatitudeDecimalDeg
        {
            get { return m_GPS.LatitudeDecimalDeg; }
        }

        public int Longitude
        {
            get { return m_GPS.Longitude; }
        }

        public float LongitudeDecimalDeg
        {
            get { return m_GPS.LongitudeDecimalDeg; }
        }

        public string RMC
        {
            get { return m_GPS.RMC; }
        }

        public bool IsValid
        {
            get { return m_GPS.IsValid; }
        }

        /// <summary>
        /// The 19-byte record: the 17 GPS bytes, then the SN.
        /// </summary>
        public byte[] Buffer
        {
            get
            {
                // A new array is built on every read, so callers can change it without touching
                // this object.
                byte[] byarrBuffer = new byte[BUFFER_LENGTH];
                Array.Copy(m_GPS.Buffer, byarrBuffer, GPS.BUFFER_LENGTH);
                // The SN goes into the last two bytes, at offset GPS.BUFFER_LENGTH, where the
                // byte-array constructor reads it from.
                Array.Copy(BitConverter.GetBytes(SN), 0, byarrBuffer, GPS.BUFFER_LENGTH, sizeof(ushort));
                return byarrBuffer;
            }
        }

        public DateTime Time { get; private set; }

        #endregion

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads the element written by WriteXml, found from the reader's position on.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            // All of the attributes below are taken from this element; a missing attribute makes
            // Parse throw ArgumentNullException, and a malformed one throws FormatException.
            reader.ReadToElement(XML_ELEMENT_NAME);
            SN = ushort.Parse(reader.GetAttribute(XML_ATTR_SN));
            // Status comes back as a byte and is converted to char, and Error comes back as a
            // short; these mirror how WriteXml stores them.
            m_GPS = new GPS(ushort.Parse(reader.GetAttribute(XML_ATTR_SPEED)),
                            ushort.Parse(reader.GetAttribute(XML_ATTR_HEADING)),
                            int.Parse(reader.GetAttribute(XML_ATTR_LATITUDE)),
                            int.Parse(reader.GetAttribute(XML_ATTR_LONGITUDE)),
                            (char) byte.Parse(reader.GetAttribute(XML_ATTR_STATUS)),
                            (GPSError) short.Parse(reader.GetAttribute(XML_ATTR_ERROR)));
            Time = reader.ReadAttributeAsDate(XML_ATTR_TIME);
        }

        /// <summary>
        /// Writes one element holding the raw values and the time as attributes.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(XML_ELEMENT_NAME);
            writer.WriteAttributeString(XML_ATTR_SN, SN.ToString());
            writer.WriteAttributeString(XML_ATTR_SPEED, Speed.ToString());
            writer.WriteAttributeString(XML_ATTR_HEADING, Heading.ToString());
            writer.WriteAttributeString(XML_ATTR_LATITUDE, Latitude.ToString());
            writer.WriteAttributeString(XML_ATTR_LONGITUDE, Longitude.ToString());
            // The char status is written as its numeric byte value so that ReadXml can read it
            // with byte.Parse.
            writer.WriteAttributeString(XML_ATTR_STATUS, ((byte) m_GPS.Status).ToString());
            writer.WriteAttributeString(XML_ATTR_ERROR, ((short) m_GPS.Error).ToString());
            writer.WriteAttributeDate(XML_ATTR_TIME, Time);
            writer.WriteEndElement();
        }

        #endregion

        public override string ToString()
        {
            // The "o" round-trip format keeps the full precision of Time and its Kind.
            return string.Format("SN={0}, RMC={1}, Time={2:o}", SN, RMC, Time);
        }
    }
}
