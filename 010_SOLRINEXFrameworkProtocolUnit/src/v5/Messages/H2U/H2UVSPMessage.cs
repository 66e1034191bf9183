/*
 * Represents a host-to-unit message carrying an XML document that is converted to a byte array and
 * ZLib-compressed, together with a target unit id, a version and a CRC32 of the compressed bytes.
 * Building from values parses and compresses the XML, takes the CRC over the result and sizes the
 * data length to fit. Building from a buffer gives the variable-length data field every byte past
 * the constant size. The Data accessor returns uncompressed bytes, and its setter recompresses
 * them, refreshes the CRC and data length, and then rebuilds the buffer. XML carries the
 * uncompressed data as Base64.
 */
#region Using Directives

using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Message.Field;

using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.EventTree;
using SOLRINEX.Framework.Protocol.Unit.v5.ComponentAce;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;

using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using Fields = SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U
{
    public class H2UVSPMessage : BaseH2UMessage, IH2UVSPMessage
    {
        #region Constructors

        /// <summary>
        /// The fixed payload part: target unit id, version and CRC sizes plus one extra byte. The
        /// compressed data length is added on top of this.
        /// </summary>
        private static readonly int UNIT_H2U_VSP_MESSAGE_SIZE = Fields.TargetUnitId.Size + VSPVersion.Size + Fields.CRC32.Size + 1;

        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.VSP.Command;

        public H2UVSPMessage()
            : this(0, 0, string.Empty)
        {
        }

        /// <summary>
        /// The base data length is needed before any field exists, so GetVspBufferSize compresses
        /// the XML once for its length, and the body compresses it again for the bytes.
        /// </summary>
        public H2UVSPMessage(uint uiUnitId, ushort usVSPVersion, string sVspXml)
            : base(COMMAND, (short)(UNIT_H2U_VSP_MESSAGE_SIZE + GetVspBufferSize(sVspXml)), uiUnitId)
        {
            AddField(new UnitMessageFieldUInt(Fields.TargetUnitId.Name, uiUnitId));
            AddField(new UnitMessageFieldUShort(VSPVersion.Name, usVSPVersion));

            // The CRC is computed over the compressed bytes, not over the array parsed from the
            // XML.
            byte[] vspData = CompressVsp(sVspXml);
            Int32 iCRC = GetVspCRC(vspData);
            AddField(new UnitMessageFieldInt(Fields.CRC32.Name, iCRC));
            AddField(new MessageFieldBuffer(VSPData.Name, vspData));

            FieldsToBuffer();
        }

        // Create a Read message from buffer
        public H2UVSPMessage(byte[] msgBuffer)
            : base(COMMAND, msgBuffer)
        {
            // At least one data byte must follow the fixed part, so a buffer exactly ConstantSize
            // long is rejected as well.
            if (msgBuffer.Length <= ConstantSize)
                throw new SOLRINEXProtocolException(string.Format("Buffer size [= {0}] must be larger than {1} bytes.",
                                                             msgBuffer.Length, ConstantSize), msgBuffer);

            // Fields are added in the same order as in the value constructor, so both paths
            // describe the same layout.
            AddField(new UnitMessageFieldUInt(Fields.TargetUnitId.Name));
            AddField(new UnitMessageFieldUShort(VSPVersion.Name));
            AddField(new UnitMessageFieldInt(Fields.CRC32.Name));
            // Everything after the fixed part is compressed data; for example, a 60-byte buffer
            // with a ConstantSize of 40 gives a 20-byte data field.
            short iVspDataLength = (short)(msgBuffer.Length - ConstantSize);
            AddField(new MessageFieldBuffer(VSPData.Name, iVspDataLength));
            BufferToFields();
        }


        private static int GetVspBufferSize(string sVspXml)
        {
            byte[] vspData = CompressVsp(sVspXml);
            return vspData.Length;
        }

        /// <summary>
        /// Parses the XML into a byte array with EventTreeValidator and then ZLib-compresses it.
        /// </summary>
        private static byte[] CompressVsp(string sVspXml)
        {
            byte[] vspData = EventTreeValidator.ParseXMLToArray(sVspXml);
            return ZLib.Compress(vspData);
        }

        private static byte[] UncompressVsp(byte[] buffer)
        {
            return ZLib.Uncompress(buffer);
        }

        private static int GetVspCRC(byte[] buffer)
        {
            return ZLib.CRC32(buffer);
        }

        #endregion

        #region Accessors

        public uint TargetUnitId
        {
            get { return (uint)this[Fields.TargetUnitId.Name].GetValue(); }
            set
            {
                ((UnitMessageFieldUInt)this[Fields.TargetUnitId.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public UInt16 Version
        {
            get { return (ushort)this[VSPVersion.Name].GetValue(); }
            set
            {
                ((UnitMessageFieldUShort)this[VSPVersion.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Read-only; it changes only through the Data setter, which recomputes it.
        /// </summary>
        public Int32 CRC32
        {
            get { return (Int32)this[Fields.CRC32.Name].GetValue(); }
        }


        public byte[] Data
        {
            get
            {
                byte[] buffer = (byte[])this[VSPData.Name].GetValue();
                // Decompresses on every read, so callers get the original bytes and never the
                // stored compressed form.
                return UncompressVsp(buffer);
            }
            private set
            {
                // The field keeps the compressed form, with its CRC and the data length to match.
                byte[] vspData = ZLib.Compress(value);
                ((MessageFieldBuffer)this[VSPData.Name]).SetValue(vspData);
                ((UnitMessageFieldInt)this[Fields.CRC32.Name]).SetValue(GetVspCRC(vspData));
                // Keeps the declared length in step with the new compressed size before the buffer
                // is rebuilt.
                DataLength = (short)(UNIT_H2U_VSP_MESSAGE_SIZE + vspData.Length);
                FieldsToBuffer();
            }
        }

        public override int ConstantSize
        {
            get { return base.ConstantSize + UNIT_H2U_VSP_MESSAGE_SIZE; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Goes through the setters, and each one rebuilds the buffer; Data comes last and also
        /// refreshes the CRC and the length.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            reader.ReadToElement(COMMAND.Name);
            TargetUnitId = uint.Parse(reader.GetAttribute(Fields.TargetUnitId.Name));
            Version = ushort.Parse(reader.GetAttribute(VSPVersion.Name));
            // The Base64 holds uncompressed bytes, and the Data setter compresses them again
            // before storing them.
            Data = Convert.FromBase64String(reader.GetAttribute(VSPData.Name));
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.TargetUnitId.Name, TargetUnitId.ToString());
            writer.WriteAttributeString(VSPVersion.Name, Version.ToString());
            // Data here is the decompressed output of the getter, which is what ReadXml expects to
            // find.
            writer.WriteAttributeString(VSPData.Name, Convert.ToBase64String(Data));
            writer.WriteEndElement();
        }

        #endregion
    }
}
