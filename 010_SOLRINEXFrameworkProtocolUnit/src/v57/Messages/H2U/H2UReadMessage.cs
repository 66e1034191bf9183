/*
 * Builds and parses the host-to-unit read request, whose payload is an int start address and a
 * short byte count. The building constructors check the range, add both fields and serialize them.
 * The buffer constructor declares the same fields and decodes them. The XML methods round-trip
 * both values as decimal attributes.
 */
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.Interface.Parameters;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;
using SOLRINEX.Framework.Utils;
using Fields = SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;
// ReSharper disable NotAccessedField.Local
// ReSharper disable UnusedMember.Local
namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.H2U
{
    public class H2UReadMessage : BaseH2UMessage, IH2UReadMessage
    {
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.Read.Command;
        /// <summary>
        /// Payload size beyond the base message: both field sizes plus one extra byte. ConstantSize
        /// adds this to the base size.
        /// </summary>
        private static readonly int UNIT_H2U_READ_MESSAGE_SIZE = Fields.StartAddress.Size + Fields.ByteCount.Size + 1;

        public H2UReadMessage(uint uiUnitId = 0) : this(uiUnitId, 0, 0) { }

        internal H2UReadMessage(uint uiUnitId, IUnitParameter readParam) :
            this(uiUnitId, readParam.StartAddress, readParam.MaxByteCount) { }

        public H2UReadMessage(uint uiUnitId, int iStartAddress, short iByteCount)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
        {

            // A zero address with a zero count skips validation, so the parameterless constructor
            // can never throw here.
            if (iStartAddress != 0 || iByteCount != 0)
            {
                // The start must fall in one of three windows: the minor version's read range, the
                // internal read range, or 0x7000 up to 0x10000. Each upper bound is the window end
                // minus the count plus one, so a longer read must start lower. For example, with
                // the last window and a count of 16, the bound is 0x10000 - 16 + 1 = 0xFFF1.
                if (!iStartAddress.Between(((IMinorVersion)MajorVersionFactory.Latest).ReadAddressStart, (((IMinorVersion)MajorVersionFactory.Latest).ReadAddressEnd - iByteCount) + 1) &&
                    !iStartAddress.Between(MajorVersionFactory.Latest.InternalReadAddressStart, (MajorVersionFactory.Latest.InternalReadAddressEnd - iByteCount) + 1) &&
                    !iStartAddress.Between(0x7000, (0x10000 - iByteCount) + 1))
                {
                    throw new MemoryAccessException(iStartAddress, iByteCount, null);
                }
            }

            // StartAddress is added before ByteCount, the same order the buffer constructor
            // declares them in.
            AddField(new UnitMessageFieldInt(Fields.StartAddress.Name, iStartAddress));
            AddField(new UnitMessageFieldShort(Fields.ByteCount.Name, iByteCount));

            FieldsToBuffer();
        }

        public H2UReadMessage(byte[] bytarReadBuffer)
            : base(COMMAND, bytarReadBuffer, 0, false)
        {

            // These fields start empty and get their values only when BufferToFields decodes the
            // received bytes.
            AddField(new UnitMessageFieldInt(Fields.StartAddress.Name));
            AddField(new UnitMessageFieldShort(Fields.ByteCount.Name));
            BufferToFields();
        }

        public int StartAddress
        {
            get
            {
                return (int)this[Fields.StartAddress.Name].GetValue();
            }
            // The private setters change only the field, not the serialized buffer, so
            // FieldsToBuffer must run afterwards, as ReadXml does.
            private set
            {
                var fieldInt = (UnitMessageFieldInt)this[Fields.StartAddress.Name];
                fieldInt.SetValue(value);
            }
        }

        public short ByteCount
        {
            get
            {
                return (short)this[Fields.ByteCount.Name].GetValue();
            }
            private set
            {
                var fieldShort = (UnitMessageFieldShort)this[Fields.ByteCount.Name];
                fieldShort.SetValue(value);
            }
        }

        public override int ConstantSize { get { return base.ConstantSize + UNIT_H2U_READ_MESSAGE_SIZE; } }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // int.Parse and short.Parse throw if the attribute is missing or not a number in
            // range.
            StartAddress = int.Parse(reader.GetAttribute(Fields.StartAddress.Name));
            ByteCount = short.Parse(reader.GetAttribute(Fields.ByteCount.Name));
            // This call is needed because the setters above leave the buffer unchanged.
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
    }
}
