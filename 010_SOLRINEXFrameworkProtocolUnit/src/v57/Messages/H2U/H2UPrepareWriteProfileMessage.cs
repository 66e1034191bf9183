using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.H2U
{
    /// <summary>
    /// Profile preparation is a write of four bytes to a fixed address, built on the write message
    /// layout.
    /// </summary>
    public class H2UPrepareWriteProfileMessage : H2UWriteMessage, IH2UPrepareWriteProfileMessage
    {
        /// <summary>
        /// Every profile preparation targets this fixed address.
        /// </summary>
        public const int WriteAddress = 0x00007FFC;
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.PrepareProfileWrite.Command;
        private const int ProfileVersionStartIndex = 0;//index from the buffer array where the profile version is saved (first index)
        private const int TreeCSIndex = 2;             //index from the buffer array where the Tree CS value is saved
        private const int OverrideIndex = 3;           //index from the buffer array where the Override isEnable value is saved

        public H2UPrepareWriteProfileMessage() : this(0, 0, 0x00, false) { }

        /// <summary>
        /// Data length is fixed at 4 to match the buffer built by GetDataBuffer; the commit flag is
        /// always false.
        /// </summary>
        public H2UPrepareWriteProfileMessage(uint uiUnitId, ushort profileVersion, byte treeCS, bool overrideExisting) : 
            base(uiUnitId, WriteAddress, 4, GetDataBuffer(profileVersion, treeCS, overrideExisting), false, COMMAND) { }

        public H2UPrepareWriteProfileMessage(byte[] buffer) : base(buffer, COMMAND) { }

        public ushort ProfileVersion
        {
            get
            {
                byte[] buffer = new byte[2];
                Array.Copy(Data, ProfileVersionStartIndex, buffer, 0, buffer.Length);
                // The version is stored most significant byte first, so it is reversed before
                // BitConverter reads it on a little-endian host; 0x0102 arrives as bytes 01 02.
                Array.Reverse(buffer);
                return BitConverter.ToUInt16(buffer, 0);
            }
        }

        public byte TreeCS
        {
            get { return Data[TreeCSIndex]; }
        }

        public bool Override
        {
            // Any byte other than 1 reads as false.
            get { return Data[OverrideIndex] == 1; }
        }

        //generates the buffer for the data field, the buffer contains 4 bytes, first two bytes for the profile version.
        //third byte for tree CS and the fourth to determine if we want to override the current profiling stored in the MCU.
        private static byte[] GetDataBuffer(ushort profileVersion, byte treeCS, bool overrideExisting)
        {
            byte[] buffer = new byte[4];

            byte[] param = BitConverter.GetBytes(profileVersion);
            // Reversal puts the version in most-significant-first order, matching the
            // ProfileVersion getter; this assumes a little-endian host.
            Array.Reverse(param);
            Array.Copy(param, 0, buffer, 0, param.Length);//profile version

            buffer[2] = treeCS;//Tree CS

            buffer[3] = overrideExisting ? (byte) 1 : (byte) 0;//Should we override the current profile stored in the MCU.

            return buffer;
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            // The profile attributes are written only for display; reading skips to the element
            // but restores nothing from it, since the data block already holds the values.
            reader.ReadToElement("PrepareWriteProfile");
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement("PrepareWriteProfile");
            writer.WriteAttributeString("ProfileVersion", ProfileVersion.ToString());
            writer.WriteAttributeString("TreeCS", TreeCS.ToString());
            writer.WriteAttributeString("OverrideExisting", Override.ToString());
            writer.WriteEndElement();
        }
    }
}
