/*
 * Wraps a "PrepareWriteProfile" request as a write to the fixed address WriteAddress, with a
 * 4-byte payload. Bytes 0–1 hold ProfileVersion in big-endian order, byte 2 holds TreeCS and byte
 * 3 holds the override flag as 1 or 0. GetDataBuffer packs this layout for the value constructor.
 * The read-only properties decode it again from Data, which the base write message fills on either
 * constructor path.
 */
using System;
using System.Linq;
using System.Text;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U
{
    public class H2UPrepareWriteProfileMessage : H2UWriteMessage, IH2UPrepareWriteProfileMessage
    {
        public const int WriteAddress = 32764; //0x7FFC;
        private static readonly IBaseUnitCommand COMMAND = SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2UMessages.Messages.PrepareProfileWrite.Command;
        /// <summary>
        /// These offsets into the payload are shared by the packing in GetDataBuffer and by the
        /// decoding getters, so they must change together.
        /// </summary>
        private const int ProfileVersionStartIndex = 0;
        private const int TreeCSIndex = 2;
        private const int OverrideIndex = 3;

        public H2UPrepareWriteProfileMessage()
            : this(0, 0, 0, false)
        {
            
        }

        public H2UPrepareWriteProfileMessage(uint uiUnitId, ushort profileVersion, byte treeCS, bool overrideExisting)
            : base(uiUnitId, WriteAddress, 
                 4, GetDataBuffer(profileVersion, treeCS, overrideExisting), false, COMMAND)
        {
        }

        /// <summary>
        /// Data is parsed by the base class, and the getters below read from it.
        /// </summary>
        public H2UPrepareWriteProfileMessage(byte[] buffer)
            : base(buffer)
        {
        }

        public ushort ProfileVersion
        {
            get
            {
                byte[] version = new byte[2];


                // The two version bytes are copied out and reversed before BitConverter reads
                // them; on a little-endian host, Data {0x01, 0x02} gives 0x0102 = 258.
                Array.Copy(Data, ProfileVersionStartIndex, version, 0, version.Length);
                Array.Reverse(version);

                return BitConverter.ToUInt16(version, 0);
            }
        }

        public byte TreeCS
        {
            get
            {
                return Data[TreeCSIndex];
            }
        }

        public bool Override
        {
            get
            {
                // Only a stored value of exactly 1 reads as true; any other byte reads as false.
                return Data[OverrideIndex] == 1;
            }
        }

        private static byte[] GetDataBuffer(ushort profileVersion, byte treeCS, bool overrideExisting)
        {
            byte[] buffer = new byte[4]; 

            byte[] profileArray = BitConverter.GetBytes(profileVersion);
            // BitConverter yields host order, which is little-endian on common hosts, so 258
            // becomes {0x02, 0x01} and the reverse turns it into {0x01, 0x02}.
            Array.Reverse(profileArray);
            
            Array.Copy(profileArray, 0, buffer, 0, profileArray.Length);

            buffer[TreeCSIndex] = treeCS;
            buffer[OverrideIndex] = (byte)(overrideExisting ? 1 : 0);

            return buffer;

        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            // Positions the reader on the element that WriteXml emits after the base content.
            reader.ReadToElement("PrepareWriteProfile");
 
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement("PrepareWriteProfile");
            writer.WriteAttributeString("ProfileVersion", ProfileVersion.ToString());
            writer.WriteAttributeString("TreeCS", TreeCS.ToString());
            // bool.ToString produces "True" or "False".
            writer.WriteAttributeString("OverrideExisting", Override.ToString());
            writer.WriteEndElement();
        }
    }
}
