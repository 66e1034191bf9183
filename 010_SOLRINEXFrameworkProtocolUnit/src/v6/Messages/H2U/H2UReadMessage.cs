/*
 * Host-to-unit request for a block of unit memory, given as a start address and a byte count after
 * the envelope. Outgoing construction goes through the three-argument constructor, which checks
 * the range against the latest major version's read window and then builds the bytes. The
 * parameter-based overload supplies the parameter's StartAddress and MaxByteCount. The buffer
 * constructor only parses and does no range check.
 */
using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Utils;


namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.H2U
{
    public class H2UReadMessage : BaseH2UMessage, IH2UReadMessage
    {
		private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.Read.Command;
		/// <summary>
		/// Payload bytes added to ConstantSize on top of the envelope.
		/// </summary>
		private static readonly int UNIT_H2U_READ_MESSAGE_SIZE = Fields.StartAddress.Size + Fields.ByteCount.Size + 1;



        #region Constructors
        /// <summary>
        /// Asks for address 0 and 0 bytes, and still goes through the range check, so it throws
        /// MemoryAccessException when 0 fails it.
        /// </summary>
        public H2UReadMessage(uint uiUnitId = 0)
            : this(uiUnitId, 0, 0)
        {
        }
        #endregion Constructors







        #region Fields
        public int StartAddress
        {
            get { return (int)this[Fields.StartAddress.Name].GetValue(); }
            // The cast relies on a constructor having added an int field under this name.
            private set { ((UnitMessageFieldInt)this[Fields.StartAddress.Name]).SetValue(value); }
        }

        public short ByteCount
        {
            get { return (short)this[Fields.ByteCount.Name].GetValue(); }
            private set { ((UnitMessageFieldShort)this[Fields.ByteCount.Name]).SetValue(value); }
        }
        #endregion Fields




        #region IH2UReadMessage
	    /// <summary>
	    /// Version 6 read requests carry no data format, so this always throws.
	    /// </summary>
	    public byte DataFormat { get { throw new NotSupportedException(); } }
	    #endregion IH2UReadMessage
	    #region BaseUnitMessage and BaseDirectedUnitMessage Implementation
        public override int ConstantSize
        {
            get { return base.ConstantSize + UNIT_H2U_READ_MESSAGE_SIZE; }
        }
        #endregion BaseUnitMessage and BaseDirectedUnitMessage Implementation




        #region Protected Functions
	    internal H2UReadMessage(uint uiUnitId, IUnitParameter readParam) :
	        this (uiUnitId, readParam.StartAddress, readParam.MaxByteCount)
	    {
	    }
        //This is used to request actual data
        public H2UReadMessage(uint uiUnitId, int iStartAddress, short iByteCount) : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
        {
            // The upper bound lets the whole block fit the window. With ReadAddressEnd 1000 and a
            // count of 16 the bound is 985, and a read from 985 ends at byte 1000.
            if (!(iStartAddress).Between(MajorVersionFactory.Latest.ReadAddressStart, (MajorVersionFactory.Latest.ReadAddressEnd - iByteCount + 1)))
                throw new MemoryAccessException(iStartAddress, iByteCount);

            AddField(new UnitMessageFieldInt(Fields.StartAddress.Name, iStartAddress));
            AddField(new UnitMessageFieldShort(Fields.ByteCount.Name, iByteCount));
            FieldsToBuffer();
        }


        /// <summary>
        /// Address and count are taken from the bytes as they are, without the window check.
        /// </summary>
        public H2UReadMessage(byte[] bytarReadBuffer) : base(COMMAND, bytarReadBuffer, 0, false)
        {
            AddField(new UnitMessageFieldInt(Fields.StartAddress.Name));
            AddField(new UnitMessageFieldShort(Fields.ByteCount.Name));

            BufferToFields();
        }
        #endregion Protected Functions




        #region IXmlSerializable Implementation
        /// <summary>
        /// The setters write into the field objects, and the byte buffer is then rebuilt from them.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // Unlike the constructor, values from XML are not range-checked.
            StartAddress = int.Parse(reader.GetAttribute(Fields.StartAddress.Name));
            ByteCount = short.Parse(reader.GetAttribute(Fields.ByteCount.Name));
            FieldsToBuffer();
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.StartAddress.Name, StartAddress.ToString());
            writer.WriteAttributeString(Fields.ByteCount.Name, ByteCount.ToString());
            writer.WriteEndElement();
        }
        #endregion IXmlSerializable Implementation
    }
}
