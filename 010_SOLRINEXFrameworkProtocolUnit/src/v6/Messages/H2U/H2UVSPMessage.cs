using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.ComponentAce;
using SOLRINEX.Framework.Protocol.Unit.EventTree;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.H2U
{
    #region H2UVSPMessage

    /// <summary>
    /// This class represents the H2U VSP message .<br />
    /// This message will be sent from the H2U upon VSP change requests, which are sent by the units to the H2U. 	
    /// Message Fields:
    /// - TargetUnitId
    /// - Version
    /// - CRC32
    /// - VSPData
    /// - UnitId		
    /// </summary>
    public class H2UVSPMessage : BaseH2UMessage, IH2UVSPMessage
    {
        #region ConstantSize

        /// <summary>	
        /// This value is used to define the size in bytes of the H2U VSP message.
        /// </summary>
        private static readonly int UNIT_H2U_VSP_MESSAGE_SIZE = Fields.TargetUnitId.Size +
                                                                Fields.VSPVersion.Size +
                                                                Fields.CRC32.Size +
                                                                1; //For VSP length


        #endregion

        /// <summary>
        /// This value is used to define the command of the H2U VSP message.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.VSP.Command; 
        
        #region Constructors / Init

        /// <summary>
        /// Default constructor, it will create new empty (format) H2U VSP message.	
        /// </summary>
        public H2UVSPMessage() : this(0, 0, String.Empty, false)
        {
        }

        /// <summary>	
        /// Constructor for H2U VSP message.				
        /// Construct a H2U VSP message from a given unit Id, VSP version, VSP DATA parameters.						
        /// </summary>
        /// <param name="uiUnitId">Unit Id.</param>
        /// <param name="usVSPVersion">VSP version.</param>
        /// <param name="sVspXml">VSP XML.</param>
        /// <param name="isNewXml">Whether the VSP XML is sent as UTF-8 text rather than as a parsed event tree.</param>
        public H2UVSPMessage(uint uiUnitId,
                             ushort usVSPVersion,
                             string sVspXml,
                             bool isNewXml)
            : base(COMMAND, (short)(UNIT_H2U_VSP_MESSAGE_SIZE + GetVspBufferSize(sVspXml, isNewXml)), uiUnitId, false)
        {

            //targetUnitId
            AddField(new UnitMessageFieldUInt(Fields.TargetUnitId.Name, uiUnitId));

            //VSP Version
            AddField(new UnitMessageFieldUShort(Fields.VSPVersion.Name, usVSPVersion));

            //Compress the VSP data
            byte[] zipedVspBuffer = CompressVsp(sVspXml, isNewXml);

            //VSP CRC
            int iVSPCRC = GetVspCRC(zipedVspBuffer);
            // The CRC is taken over the compressed bytes, not the original XML, so a receiver has
            // to check it before decompressing.
            AddField(new UnitMessageFieldInt(Fields.CRC32.Name, iVSPCRC));

            //VSP DATA
            AddField(new MessageFieldBuffer(Fields.VSPData.Name, zipedVspBuffer));

            // The base size was worked out by a separate compression call; both calls must give
            // the same length, or the declared size and the written buffer will disagree.
            FieldsToBuffer();
        }

        /// <summary>	
        /// Constructs a message from a given buffer which represent this message.						
        /// </summary>
        /// <param name="msgBuffer">Message buffer of this message.</param>
        public H2UVSPMessage(byte[] msgBuffer)
            : base(COMMAND, msgBuffer)
        {
            // The data part must be at least one byte long. A buffer whose length equals
            // ConstantSize is rejected.
            if (msgBuffer.Length <= ConstantSize)
            {
                throw new SOLRINEXProtocolException(String.Format("Buffer size [= {0}] must be larger than {1} bytes.", msgBuffer.Length, ConstantSize), msgBuffer);
            }

            AddField(new UnitMessageFieldUInt(Fields.TargetUnitId.Name, 0));
            AddField(new UnitMessageFieldUShort(Fields.VSPVersion.Name));
            AddField(new UnitMessageFieldInt(Fields.CRC32.Name));
            // Whatever lies past the fixed part is the compressed data. For example, a 60-byte
            // buffer with a ConstantSize of 20 gives 40 data bytes.
            short dataLength = (short)(msgBuffer.Length - ConstantSize);
            AddField(new MessageFieldBuffer(Fields.VSPData.Name, dataLength));

            // The fields are added in the same order as in the build constructor, and the
            // variable-length buffer comes last.
            BufferToFields();
        }

        #endregion
        #region Getters and Setters

        /// <summary>							
        /// Gets/sets the target unit id.							
        /// </summary>
        public uint TargetUnitId
        {
            get { return (uint)base[Fields.TargetUnitId.Name].GetValue(); }
            set
            {
                ((UnitMessageFieldUInt)base[Fields.TargetUnitId.Name]).SetValue(value);

                FieldsToBuffer();
            }
        }

        /// <summary>							
        /// Gets/sets the version.							
        /// </summary>
        public ushort Version
        {
            get { return (ushort)base[Fields.VSPVersion.Name].GetValue(); }
            set
            {
                ((UnitMessageFieldUShort)base[Fields.VSPVersion.Name]).SetValue(value);

                FieldsToBuffer();
            }
        }

        /// <summary>							
        /// Gets the CRC32.							
        /// </summary>
        public int CRC32
        {
            get { return (int)base[Fields.CRC32.Name].GetValue(); }
        }

        /// <summary>							
        /// Gets/sets the VSP data.							
        /// </summary>
        public byte[] Data
        {
            // Data holds the compressed bytes, not the XML.
            get { return (byte[])base[Fields.VSPData.Name].GetValue(); }
            private set
            {
                // The CRC32 and the data length follow the new data.
                ((MessageFieldBuffer)base[Fields.VSPData.Name]).SetValue(value);
                ((UnitMessageFieldInt)base[Fields.CRC32.Name]).SetValue(GetVspCRC(value));
                DataLength = (short)(UNIT_H2U_VSP_MESSAGE_SIZE + value.Length);
                FieldsToBuffer();
            }
        }
        #endregion
        #region BaseUnitMessage Interface Implementation

        /// <summary>						
        /// Gets the constant size of this message.						
        /// Note: This is the minimum size of this message, for variable size message,<br />
        /// the size is larger than the returned value.						
        /// </summary>
        public override int ConstantSize
        {
            get
            {
                return base.ConstantSize + UNIT_H2U_VSP_MESSAGE_SIZE;
            }
        }
        #endregion
        #region IXmlSerializable Interface Implementation

        /// <summary>								
        /// Reads an H2U VSP message from its XML representation.							
        /// </summary>
        /// <param name="reader">The XML reader.</param>
        public override void ReadXml(XmlReader reader)
        {
            // Unlike the WdtReset message, this does not call base.ReadXml first, so the base part
            // is neither read nor written for this message.
            reader.ReadToElement(COMMAND.Name);

            TargetUnitId = uint.Parse(reader.GetAttribute(Fields.TargetUnitId.Name));
            Version = ushort.Parse(reader.GetAttribute(Fields.VSPVersion.Name));
            Data = Convert.FromBase64String(reader.GetAttribute(Fields.VSPData.Name));
        }

        /// <summary>								
        /// Writes an H2U VSP message to an XML representation.							
        /// </summary>
        /// <param name="writer">The XML writer.</param>
        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(COMMAND.Name);

            writer.WriteAttributeString(Fields.TargetUnitId.Name, TargetUnitId.ToString());
            writer.WriteAttributeString(Fields.VSPVersion.Name, Version.ToString());
            // CRC32 is not written: ReadXml recomputes it from the data.
            writer.WriteAttributeString(Fields.VSPData.Name, Convert.ToBase64String(Data));

            writer.WriteEndElement();
        }

        #endregion

        #region Private Methods

        /// <summary>	
        /// Gets the size of the compressed VSP buffer.	
        /// </summary>
        /// <param name="sVspXml">VSP XML.</param>
        /// <param name="isNewXml">Whether the VSP XML is sent as UTF-8 text.</param>
        /// <returns>Size of the compressed buffer.</returns>
        private static int GetVspBufferSize(string sVspXml, bool isNewXml)
        {
            // This compresses the whole payload only to learn its length, so the constructor does
            // the compression twice.
            var buffer = CompressVsp(sVspXml, isNewXml);
            return buffer.Length;
        }

        /// <summary>	
        /// Compresses the VSP XML.	
        /// </summary>
        /// <param name="sVspXml">VSP XML.</param>
        /// <param name="isNewXml">Whether the VSP XML is sent as UTF-8 text.</param>
        /// <returns>Compressed buffer.</returns>
        private static byte[] CompressVsp(string sVspXml, bool isNewXml)
        {
            byte[] buffer;
            if (isNewXml)
            {
                // In text mode the XML is sent as UTF-8 bytes; otherwise it is first turned into
                // the event-tree array form.
                buffer = System.Text.Encoding.UTF8.GetBytes(sVspXml);
            }
            else
            {
                buffer = EventTreeValidator.ParseXMLToArray(sVspXml);
            }
            // Both forms are zlib-compressed in the same way, so the receiver has to know which
            // form was sent in order to read it after decompressing.
            return ZLib.Compress(buffer);
        }

        /// <summary>	
        /// Uncompresses the buffer.	
        /// </summary>
        /// <param name="buffer">Buffer to uncompression.</param>
        /// <returns>Uncompressed buffer.</returns>
        private static byte[] UncompressVsp(byte[] buffer)
        {
            return ZLib.Uncompress(buffer);
        }

        /// <summary>	
        /// Gets the CRC32 of the buffer.	
        /// </summary>
        /// <param name="buffer">Buffer to get the CRC32.</param>
        /// <returns>CRC of the buffer.</returns>
        private static int GetVspCRC(byte[] buffer)
        {
            return ZLib.CRC32(buffer);
        }

        #endregion
    }
    #endregion
}
