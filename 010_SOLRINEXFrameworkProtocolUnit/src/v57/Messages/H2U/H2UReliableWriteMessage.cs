/*
 * Builds and parses the host-to-unit reliable write message, whose body holds a unit id, a start
 * address, a one-byte commit flag and a data buffer of variable length. The value constructors add
 * the four fields and call FieldsToBuffer to encode them. The buffer constructors add the same
 * fields in the same order, size the data field from what is left after ConstantSize, and call
 * BufferToFields to decode them. The private setters used by ReadXml re-encode through
 * FieldsToBuffer, and WriteXml and ReadXml round-trip the same four values as attributes.
 */
using System;
using System.Xml;

using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.H2U
{
    public class H2UReliableWriteMessage : BaseH2UMessage, IH2UWriteMessage
    {
        /// <summary>
        /// The fixed part of the body is the sizes of the unit id, start address and commit fields
        /// plus one byte; the value constructor adds the data length to it, and ConstantSize adds
        /// it to the base constant size.
        /// </summary>
        private static readonly int UNIT_H2U_WRITE_MESSAGE_SIZE = Fields.UnitId.Size + Fields.StartAddress.Size +
                                                                  Fields.IsCommit.Size + 1;
        /// <summary>
        /// This is the default command, and the XML methods always name their element after it,
        /// even on an instance built with another table's command.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.ReliableWrite.Command;

        public H2UReliableWriteMessage(uint uiUnitId = 0)
            : this(COMMAND, uiUnitId)
        {

        }

        /// <summary>
        /// Built with the command of the table passed in: the v5 releases send this message with
        /// their own table's command (and so their own type id).
        /// </summary>
        public H2UReliableWriteMessage(IBaseUnitCommand cmd, uint uiUnitId)
            : this(cmd, uiUnitId, 0, 0, null, false)
        {
        }

        public H2UReliableWriteMessage(uint uiUnitId, int iStartAddress, short shMaxLength, byte[] buffValue, bool bReloadFromFlash)
            : this(COMMAND, uiUnitId, iStartAddress, shMaxLength, buffValue, bReloadFromFlash)
        {
        }

        /// <summary>
        /// The length passed to the base is the fixed part plus shMaxLength, so a 4-byte write
        /// gives UNIT_H2U_WRITE_MESSAGE_SIZE + 4; the bool becomes commit byte 1 for true and 0 for
        /// false.
        /// </summary>
        public H2UReliableWriteMessage(IBaseUnitCommand cmd, uint uiUnitId, int iStartAddress, short shMaxLength, byte[] buffValue, bool bReloadFromFlash)
            : base(cmd, (short)(UNIT_H2U_WRITE_MESSAGE_SIZE + shMaxLength), uiUnitId, false)
        {
            AddField(new UnitIdField(uiUnitId));
            AddField(new UnitMessageFieldInt(Fields.StartAddress.Name, iStartAddress));
            AddField(new UnitMessageFieldByte(Fields.IsCommit.Name, (bReloadFromFlash ? (byte)1 : (byte)0)));
            AddField(new MessageFieldBuffer(Fields.WriteData.Name, buffValue));

            // Encoding runs once, after all four fields exist.
            FieldsToBuffer();
        }

        public H2UReliableWriteMessage(byte[] bytarBuffer)
            : this(COMMAND, bytarBuffer)
        {
        }

        /// <summary>
        /// Read with the command of the table passed in, as the v5 releases build it.
        /// </summary>
        public H2UReliableWriteMessage(IBaseUnitCommand cmd, byte[] bytarBuffer)
            : base(cmd, bytarBuffer, 0, false)
        {
            AddField(new UnitIdField());
            AddField(new UnitMessageFieldInt(Fields.StartAddress.Name));
            AddField(new UnitMessageFieldByte(Fields.IsCommit.Name));

            // The data field takes whatever follows the constant part, so a buffer ConstantSize +
            // 6 bytes long yields a 6-byte data field; ConstantSize is virtual, so a subclass
            // override changes this split.
            var shLength = (short)(bytarBuffer.Length - ConstantSize);

            AddField(new MessageFieldBuffer(Fields.WriteData.Name, shLength));

            BufferToFields();
            // Copies the decoded unit id into the UnitId property so that it matches the field
            // read from the buffer.
            UnitId = (uint)this["UnitID"].GetValue();
        }

        public int StartAddress
        {
            get { return (int)this[Fields.StartAddress.Name].GetValue(); }
            // Unlike the other two setters this one does not call FieldsToBuffer; in ReadXml the
            // later CommitParams and Data setters re-encode, so StartAddress must stay set before
            // them.
            private set { ((UnitMessageFieldInt)this[Fields.StartAddress.Name]).SetValue(value); }
        }

        public byte CommitParams
        {
            get { return (byte)this[Fields.IsCommit.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.IsCommit.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public byte[] Data
        {
            get { return (byte[])this[Fields.WriteData.Name].GetValue(); }
            private set
            {
                this[Fields.WriteData.Name].SetValue(value);
                FieldsToBuffer();
            }
        }

        public override int ConstantSize
        {
            get { return base.ConstantSize + UNIT_H2U_WRITE_MESSAGE_SIZE; }
        }

        #region IXmlSerializable Members

        public override void ReadXml(XmlReader reader)
        {
            // Does not call base.ReadXml; a missing attribute makes the Parse calls or
            // FromBase64String throw.
            reader.ReadToElement(COMMAND.Name);
            UnitId = uint.Parse(reader.GetAttribute(Fields.UnitId.Name));
            StartAddress = int.Parse(reader.GetAttribute(Fields.StartAddress.Name));
            CommitParams = byte.Parse(reader.GetAttribute(Fields.IsCommit.Name));
            Data = Convert.FromBase64String(reader.GetAttribute(Fields.WriteData.Name));
        }

        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.UnitId.Name, UnitId.ToString());
            writer.WriteAttributeString(Fields.StartAddress.Name, StartAddress.ToString());
            writer.WriteAttributeString(Fields.IsCommit.Name, CommitParams.ToString());
            writer.WriteAttributeString(Fields.WriteData.Name, Convert.ToBase64String(Data));
            writer.WriteEndElement();
        }

        #endregion

    }
}
