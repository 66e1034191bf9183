/*
 * Builds and parses a host-to-unit read request carrying a start address and a byte count. The
 * value constructors set both fields and serialize them with FieldsToBuffer. The buffer
 * constructor parses them with BufferToFields, then rejects ranges outside the latest version's
 * readable window. ReadXml and WriteXml round-trip both fields as attributes of an element named
 * after the command.
 */
using System;
using System.Xml;

using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U
{
    public class H2UReadMessage : BaseH2UMessage, IH2UReadMessage
    {
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.Read.Command;
        /// <summary>
        /// Payload size added to ConstantSize: the two field sizes plus one more byte.
        /// </summary>
        private static readonly int UNIT_H2U_READ_MESSAGE_SIZE = Fields.StartAddress.Size +
                                                                 Fields.ByteCount.Size +
                                                                 1;
        #region Constructor(s)
        /// <summary>
        /// Empty request with address and count of zero; only the buffer constructor checks the
        /// range.
        /// </summary>
        public H2UReadMessage(uint uiUnitId = 0)
            : this(uiUnitId, 0, 0)
        { }

        /// <summary>
        /// A null readParam throws NullReferenceException before any field is added.
        /// </summary>
        internal H2UReadMessage(uint uiUnitId, IUnitParameter readParam)
            : this(uiUnitId, readParam.StartAddress, readParam.MaxByteCount)
        { }

        public H2UReadMessage(uint uiUnitId, int iStartAddress, Int16 iByteCount) 
            : base(COMMAND, COMMAND.DataLength, uiUnitId)
        {
            AddField(new UnitMessageFieldInt(Fields.StartAddress.Name, iStartAddress));
            AddField(new UnitMessageFieldShort(Fields.ByteCount.Name, iByteCount));
            FieldsToBuffer();
        }

        public H2UReadMessage(byte[] bytarReadBuffer)
            : base(COMMAND, bytarReadBuffer)
        {
            // Same fields in the same order as the value constructor, created empty so
            // BufferToFields fills them from the received bytes.
            AddField(new UnitMessageFieldInt(Fields.StartAddress.Name));
            AddField(new UnitMessageFieldShort(Fields.ByteCount.Name));
            BufferToFields();

            // GetValue returns an object, so these unboxing casts must match the field types
            // exactly.
            int iStartAddress = (int)this[Fields.StartAddress.Name].GetValue();
            Int16 iByteCount = (Int16)this[Fields.ByteCount.Name].GetValue();

            // Start and end must both lie in the window; the sum is in int, so start 0x100 with
            // count 16 is checked as end 0x110 against ReadAddressEnd.
            if((iStartAddress < MajorVersionFactory.Latest.ReadAddressStart) ||
               (iStartAddress + iByteCount > MajorVersionFactory.Latest.ReadAddressEnd))
                throw new MemoryAccessException(iStartAddress, iByteCount, bytarReadBuffer);
        }
        #endregion

        #region Properties

        public int StartAddress
        {
            get { return (int)this[Fields.StartAddress.Name].GetValue(); }
            // Private setters skip FieldsToBuffer, so ReadXml rebuilds the buffer once after
            // setting both.
            private set { ((UnitMessageFieldInt)this[Fields.StartAddress.Name]).SetValue(value); }
        }

        public Int16 ByteCount
        {
            get { return (Int16)this[Fields.ByteCount.Name].GetValue(); }
            private set { ((UnitMessageFieldShort)this[Fields.ByteCount.Name]).SetValue(value); }
        }

        public override int ConstantSize
        {
            get { return base.ConstantSize + UNIT_H2U_READ_MESSAGE_SIZE; }
        }
        #endregion

        #region Xml Serialization

        /// <summary>
        /// Generates an object from its XML representation.
        /// </summary>
        /// <param name="reader">The System.Xml.XmlReader stream from which the object is deserialized.</param>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // A missing attribute makes int.Parse throw ArgumentNullException and a malformed one
            // FormatException, leaving any earlier field already changed.
            StartAddress = int.Parse(reader.GetAttribute(Fields.StartAddress.Name));
            ByteCount = Int16.Parse(reader.GetAttribute(Fields.ByteCount.Name));
            FieldsToBuffer();
        }

        /// <summary>
        /// Converts an object into its XML representation.
        /// </summary>
        /// <param name="writer">The System.Xml.XmlWriter stream to which the object is serialized. </param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.StartAddress.Name, this.StartAddress.ToString());
            writer.WriteAttributeString(Fields.ByteCount.Name, this.ByteCount.ToString());
            writer.WriteEndElement();
        }

        #endregion Xml Serialization
    }
}
