/*
 * Host-to-unit request that prepares a landmark alert database write by sending a 4-byte record to
 * the constant WriteAddress via H2UWriteMessage. Bytes 0 and 1 hold the database version high byte
 * first, byte 2 holds the checksum and byte 3 the override flag. The parameter constructor packs
 * this record with GetDataBuffer, and a received buffer is parsed by the base. The properties read
 * the values back from Data at the same offsets. WriteXml writes the decoded values as attributes
 * of a literal element, and ReadXml just moves the reader to that element.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using System.Xml;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.H2U
{
    /// <summary>
    /// Represents a HostToUnit->PrepareWriteLandmarkAlertDB Message.
    /// </summary>
    public class H2UPrepareWriteLandmarkAlertDBMessage : H2UWriteMessage, IH2UPrepareWriteLandmarkAlertDBMessage
    {
        #region Members

        /// <summary>
        /// Fixed target address passed to the base for every instance of this request.
        /// </summary>
        public const int WriteAddress = 458748;
        private const int DBVersionIndex = 0;
        private const int DBChecksumIndex = 2;
        private const int OverrideIndex = 3;
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.PrepareLandmarkAlertDBWrite.Command;
        private const int MessageBufferSize = 4;

        #endregion

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public H2UPrepareWriteLandmarkAlertDBMessage()
            : this(0, 0, 0, true)
        {
        }

        /// <summary>
        /// This constructor builds the message fields from given parameters.
        /// </summary>
        public H2UPrepareWriteLandmarkAlertDBMessage(uint uiUnitId, ushort dbVersion, byte dbChecksum, bool overrideCurrentDB)
            : base(uiUnitId, WriteAddress, MessageBufferSize, GetDataBuffer(dbVersion, dbChecksum, overrideCurrentDB), false, COMMAND)
        {
        }

        /// <summary>
        /// This constructor builds the message fields from a given buffer.
        /// </summary>
        public H2UPrepareWriteLandmarkAlertDBMessage(byte[] buffer)
            : base(buffer)
        {
            
        }

        #endregion

        #region Properties

        public ushort DBVersion
        {
            get
            {
                byte[] buffer = new byte[2];
                Array.Copy(Data, DBVersionIndex, buffer, 0, buffer.Length);
                // Reversing turns the stored high-byte-first pair into BitConverter's order on a
                // little-endian host, so 0x00 0x05 gives version 5.
                Array.Reverse(buffer);
                return BitConverter.ToUInt16(buffer, 0);
            }
        }

        public byte DBChecksum
        {
            get { return Data[DBChecksumIndex]; }
        }

        public bool OverrideCurrentDB
        {
            // Only the exact value 1 is read as true.
            get { return Data[OverrideIndex] == 1; }
        }

        #endregion

        #region Private Methods

        private static byte[] GetDataBuffer(ushort dbVersion, byte dbChecksum, bool overrideCurrentDB)
        {
            byte[] dataBuffer = new byte[MessageBufferSize];
            byte[] versionBuffer = BitConverter.GetBytes(dbVersion);
            // Same layout the getters decode. For example, version 5, checksum 0x10 and override
            // false pack to 0x00 0x05 0x10 0x00.
            Array.Reverse(versionBuffer);
            Array.Copy(versionBuffer, 0, dataBuffer, DBVersionIndex, versionBuffer.Length);
            dataBuffer[DBChecksumIndex] = dbChecksum;
            dataBuffer[OverrideIndex] = (byte)(overrideCurrentDB ? 1 : 0);
            return dataBuffer;
        }

        #endregion
        #region Overrides

        /// <summary>
        /// Read XML
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            // Must name the same literal element that WriteXml writes.
            reader.ReadToElement("PrepareWriteLandmarkAlertDB");
        }

        /// <summary>
        /// Write XML
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement("PrepareWriteLandmarkAlertDB");
            writer.WriteAttributeString("DBVersion", DBVersion.ToString());
            writer.WriteAttributeString("DBChecksum", DBChecksum.ToString());
            // Written as "True" or "False" by bool.ToString.
            writer.WriteAttributeString("OverrideCurrentDB", OverrideCurrentDB.ToString());
            writer.WriteEndElement();
        }

        #endregion
    }


}
