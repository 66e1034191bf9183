/*
 * Builds and parses the host-to-unit write request: an int start address, a one-byte commit flag
 * and a variable-length data block. The building constructor sizes the message from the fixed part
 * plus the given maximum length, adds the three fields and serializes them. The buffer constructor
 * works out the data length from the received buffer's size. The protected constructors let
 * subclasses send this same layout under another command.
 */
using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;
using Fields = SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.H2U
{
    public class H2UWriteMessage : BaseH2UMessage, IH2UWriteMessage
    {
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.Write.Command;
        /// <summary>
        /// Fixed payload part: the address and commit sizes plus one extra byte. The data block is
        /// added on top of this.
        /// </summary>
        private static readonly int UNIT_H2U_WRITE_MESSAGE_SIZE = Fields.StartAddress.Size + IsCommit.Size + 1;

        public H2UWriteMessage() : this(0) { }

        /// <summary>
        /// Empty message: address zero, null data, declared data length zero and commit byte 0.
        /// </summary>
        public H2UWriteMessage(uint uiUnitId = 0) : this(uiUnitId, 0, 0, null, false) { }

        public H2UWriteMessage(uint uiUnitId, int iStartAddress, short shMaxLength, byte[] buffValue, bool bReloadFromFlash)
            : this(uiUnitId, iStartAddress, shMaxLength, buffValue, bReloadFromFlash, COMMAND) { }

        /// <summary>
        /// The declared data length is the fixed size plus shMaxLength, not the length of
        /// buffValue. For example, a 4-byte payload passed with shMaxLength 4 gives
        /// UNIT_H2U_WRITE_MESSAGE_SIZE + 4.
        /// </summary>
        protected H2UWriteMessage(uint uiUnitId, int iStartAddress, short shMaxLength, byte[] buffValue, bool bReloadFromFlash, IBaseUnitCommand command)
            : base(command, (short)(UNIT_H2U_WRITE_MESSAGE_SIZE + shMaxLength), uiUnitId, false)
        {

            AddField(new UnitMessageFieldInt(Fields.StartAddress.Name, iStartAddress));
            // bReloadFromFlash is stored as the commit byte: 1 for true, 0 for false.
            AddField(new UnitMessageFieldByte(IsCommit.Name, (bReloadFromFlash ? (byte)1 : (byte)0)));
            AddField(new MessageFieldBuffer(WriteData.Name, buffValue, 0));

            FieldsToBuffer();
        }

        public H2UWriteMessage(byte[] bytarBuffer)
            : this(bytarBuffer, COMMAND) { }

        protected H2UWriteMessage(byte[] bytarBuffer, IBaseUnitCommand command)
            : base(command, bytarBuffer, 0, false)
        {

            AddField(new UnitMessageFieldInt(Fields.StartAddress.Name));
            AddField(new UnitMessageFieldByte(IsCommit.Name));
            // Every byte past the fixed size is data; for example, with ConstantSize 20 and a
            // 24-byte buffer, the data field gets 4 bytes. The field must be sized this way before
            // BufferToFields runs.
            var iDataToReadLength = (short)(bytarBuffer.Length - ConstantSize);
            AddField(new MessageFieldBuffer(WriteData.Name, iDataToReadLength));
            BufferToFields();
            // ReSharper disable once UnusedVariable
            var iStartAddress = (int)this[Fields.StartAddress.Name].GetValue();
        }

        public int StartAddress
        {
            get
            {
                return (int)this[Fields.StartAddress.Name].GetValue();
            }
            // Unlike the other two setters, this one does not reserialize. ReadXml relies on the
            // setters called after it to rebuild the buffer.
            private set
            {
                var fieldInt = (UnitMessageFieldInt)this[Fields.StartAddress.Name];
                fieldInt.SetValue(value);
            }
        }

        public byte CommitParams
        {
            get
            {
                return (byte)this[IsCommit.Name].GetValue();
            }
            // Each change rewrites the serialized buffer immediately.
            private set
            {
                var fieldInt = (UnitMessageFieldByte)this[IsCommit.Name];
                fieldInt.SetValue(value);
                FieldsToBuffer();
            }
        }

        public byte[] Data
        {
            get
            {
                return (byte[])this[WriteData.Name].GetValue();
            }
            private set
            {
                this[WriteData.Name].SetValue(value);
                FieldsToBuffer();
            }
        }

        public override int ConstantSize { get { return base.ConstantSize + UNIT_H2U_WRITE_MESSAGE_SIZE; } }

        /// <summary>
        /// The element name comes from the static Write command, even when a subclass was built
        /// with a different command.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            StartAddress = int.Parse(reader.GetAttribute(Fields.StartAddress.Name));
            CommitParams = byte.Parse(reader.GetAttribute(Fields.IsCommit.Name));
            // The data arrives Base64-encoded. Setting it last rebuilds the buffer with all three
            // new values.
            Data = Convert.FromBase64String(reader.GetAttribute(Fields.WriteData.Name));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.StartAddress.Name, StartAddress.ToString());
            writer.WriteAttributeString(Fields.IsCommit.Name, CommitParams.ToString());
            writer.WriteAttributeString(Fields.WriteData.Name, Convert.ToBase64String(Data));
            writer.WriteEndElement();
        }
    }
}
