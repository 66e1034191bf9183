/*
 * Converts a vehicle entity between three forms: the fixed binary record the vehicle messages
 * carry, an XML element whose attributes hold the members, and a copy of another IVehicleData. The
 * byte constructor and GetBytes walk the same offsets in the same order, so a field added or
 * resized must change both walks and Size together. ReadString and WriteString share the text slot
 * rule: writing never passes the slot end, and reading stops at the first zero or at the slot end.
 * ReadXml and WriteXml use the same attribute-name constants, so each reads what the other writes.
 */
#region Using Directives

using System;
using System.Text;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities;

#endregion

namespace SOLRINEX.Framework.Protocol.Central.Messages.Entities
{
    /// <summary>
    /// Vehicle entity data, packed into a fixed 227-byte record for the vehicle messages:
    /// ID (4) | OU (4) | Name (190) | Vin (20) | Active (1) | UnitId (4) | DefaultDriverId (4).
    /// Numbers are little-endian; the strings are UTF-8, cut to their size and padded with zeros.
    /// </summary>
    [Serializable]
    public class VehicleData : IVehicleData
    {
        #region Constants

        /// <summary>
        /// Size of the packed record.
        /// </summary>
        public const int Size = 227;

        /// <summary>
        /// The slots add up to Size: 4 + 4 + 190 + 20 + 1 + 4 + 4 = 227, so changing either text
        /// size must change Size too.
        /// </summary>
        private const int NameSize = 190;
        private const int VinSize = 20;

        /// <summary>
        /// ReadXml and WriteXml both use these names; renaming one makes ReadXml miss attributes
        /// written under the old name.
        /// </summary>
        private const string XmlID = "ID";
        private const string XmlOU = "OU";
        private const string XmlName = "Name";
        private const string XmlVin = "Vin";
        private const string XmlActive = "Active";
        private const string XmlUnitId = "UnitId";
        private const string XmlDefaultDriverId = "DefaultDriverId";

        #endregion

        #region Constructors

        public VehicleData()
        {
            // Empty rather than null, so a new record packs and writes as empty text.
            Name = "";
            Vin = "";
        }

        /// <summary>
        /// Unpacks a record made by GetBytes; a shorter buffer throws ArgumentException.
        /// </summary>
        public VehicleData(byte[] buffer)
        {
            // A longer buffer is accepted: only its first Size bytes are read.
            if (buffer == null || buffer.Length < Size)
                throw new ArgumentException(string.Format("Vehicle data must be {0} bytes long.", Size), "buffer");

            // The offsets, traced: ID at 0, OU at 4, Name at 8, Vin at 198, Active at 218, UnitId
            // at 219 and DefaultDriverId at 223, ending at 227.
            int iPos = 0;
            ID = BitConverter.ToInt32(buffer, iPos);
            iPos += 4;
            OU = BitConverter.ToInt32(buffer, iPos);
            iPos += 4;
            Name = ReadString(buffer, iPos, NameSize);
            iPos += NameSize;
            Vin = ReadString(buffer, iPos, VinSize);
            iPos += VinSize;
            // Any nonzero byte reads as true, while GetBytes writes only 0 or 1.
            Active = buffer[iPos] != 0;
            iPos += 1;
            UnitId = BitConverter.ToInt32(buffer, iPos);
            iPos += 4;
            DefaultDriverId = BitConverter.ToInt32(buffer, iPos);
        }

        /// <summary>
        /// A null data throws NullReferenceException on the first member read.
        /// </summary>
        public VehicleData(IVehicleData data)
        {
            ID = data.ID;
            OU = data.OU;
            Name = data.Name;
            Vin = data.Vin;
            Active = data.Active;
            UnitId = data.UnitId;
            DefaultDriverId = data.DefaultDriverId;
        }

        #endregion

        #region IVehicleData

        public int ID { get; set; }
        public int OU { get; set; }
        public string Name { get; set; }
        public string Vin { get; set; }
        public bool Active { get; set; }
        public int UnitId { get; set; }
        public int DefaultDriverId { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Packs the record into exactly Size bytes.
        /// </summary>
        public byte[] GetBytes()
        {
            // The new array starts zero-filled, so the unused bytes of each text slot are the
            // zeros ReadString stops at.
            byte[] buffer = new byte[Size];
            int iPos = 0;

            // BitConverter.GetBytes of an int is 4 bytes, so each copy fills its slot exactly.
            Array.Copy(BitConverter.GetBytes(ID), 0, buffer, iPos, 4);
            iPos += 4;
            Array.Copy(BitConverter.GetBytes(OU), 0, buffer, iPos, 4);
            iPos += 4;
            WriteString(buffer, iPos, NameSize, Name);
            iPos += NameSize;
            WriteString(buffer, iPos, VinSize, Vin);
            iPos += VinSize;
            buffer[iPos] = (byte)(Active ? 1 : 0);
            iPos += 1;
            Array.Copy(BitConverter.GetBytes(UnitId), 0, buffer, iPos, 4);
            iPos += 4;
            Array.Copy(BitConverter.GetBytes(DefaultDriverId), 0, buffer, iPos, 4);

            return buffer;
        }

        /// <summary>
        /// Reads the record from the attributes of the next element named sElement.
        /// </summary>
        public void ReadXml(XmlReader reader, string sElement)
        {
            reader.ReadToElement(sElement);

            // int.Parse and bool.Parse throw when an attribute is missing or malformed; only Name
            // and Vin fall back to empty text.
            ID = int.Parse(reader.GetAttribute(XmlID));
            OU = int.Parse(reader.GetAttribute(XmlOU));
            Name = reader.GetAttribute(XmlName) ?? "";
            Vin = reader.GetAttribute(XmlVin) ?? "";
            // bool.Parse ignores case, so it reads back the "True" or "False" that WriteXml
            // writes.
            Active = bool.Parse(reader.GetAttribute(XmlActive));
            UnitId = int.Parse(reader.GetAttribute(XmlUnitId));
            DefaultDriverId = int.Parse(reader.GetAttribute(XmlDefaultDriverId));
        }

        /// <summary>
        /// Writes the record as one element named sElement carrying each member as an attribute.
        /// </summary>
        public void WriteXml(XmlWriter writer, string sElement)
        {
            writer.WriteStartElement(sElement);
            writer.WriteAttributeString(XmlID, ID.ToString());
            writer.WriteAttributeString(XmlOU, OU.ToString());
            writer.WriteAttributeString(XmlName, Name ?? "");
            writer.WriteAttributeString(XmlVin, Vin ?? "");
            writer.WriteAttributeString(XmlActive, Active.ToString());
            writer.WriteAttributeString(XmlUnitId, UnitId.ToString());
            writer.WriteAttributeString(XmlDefaultDriverId, DefaultDriverId.ToString());
            writer.WriteEndElement();
        }

        private static string ReadString(byte[] buffer, int iPos, int iSize)
        {
            // Stops at the first zero but never past iSize, so text that fills its whole slot has
            // no zero after it and is read whole; for example, "ABC" followed by zeros gives a
            // length of 3.
            int iLength = 0;
            while (iLength < iSize && buffer[iPos + iLength] != 0)
            {
                iLength++;
            }
            return Encoding.UTF8.GetString(buffer, iPos, iLength);
        }

        /// <summary>
        /// Writes the text in UTF-8, dropping whole characters from its end until it fits.
        /// </summary>
        private static void WriteString(byte[] buffer, int iPos, int iSize, string sValue)
        {
            string sText = sValue ?? "";
            byte[] bytes = Encoding.UTF8.GetBytes(sText);
            // Re-encoding after each dropped character keeps multi-byte UTF-8 sequences whole; for
            // example, a Name of 100 two-byte characters is 200 bytes, and dropping 5 characters
            // leaves 95 characters, which is 190 bytes.
            while (bytes.Length > iSize)
            {
                sText = sText.Substring(0, sText.Length - 1);
                bytes = Encoding.UTF8.GetBytes(sText);
            }
            // Only the text bytes are copied, and the rest of the slot stays zero from GetBytes.
            Array.Copy(bytes, 0, buffer, iPos, bytes.Length);
        }

        #endregion
    }
}
