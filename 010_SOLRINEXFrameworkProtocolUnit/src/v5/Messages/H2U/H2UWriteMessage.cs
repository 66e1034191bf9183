/*
 * Represents a host-to-unit write message: a start address, a one-byte commit flag and a
 * variable-length data block. The public value constructors chain into a protected one that also
 * takes the command, so a subclass can send the same layout under another command. The length
 * given to the base there comes from shMaxLength, not from buffValue's length. The buffer
 * constructor always uses this class's own command and sizes the data field from whatever follows
 * the constant size. XML carries the base content, the address and flag as decimals, and the data
 * as Base64.
 */
#region Using Directives

using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Message.Field;

using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;

using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using System.Linq;
using Fields = SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U
{
    public class H2UWriteMessage : BaseH2UMessage, IH2UWriteMessage
    {
        #region Construction

        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.Write.Command;

        /// <summary>
        /// Start address and commit flag sizes plus one extra byte; the value constructors add the
        /// write length to this.
        /// </summary>
        private static readonly int UNIT_H2U_WRITE_MESSAGE_SIZE = Fields.StartAddress.Size + IsCommit.Size + 1;

        public H2UWriteMessage() : this(0)
        {
        }

        /// <summary>
        /// Chains with address 0, length 0, null data and the commit flag off.
        /// </summary>
        public H2UWriteMessage(uint uiUnitId = 0)
            : this(uiUnitId, 0, 0, null, false)
        {
        }

        public H2UWriteMessage(uint uiUnitId, int iStartAddress, short shMaxLength, byte[] buffValue,
                               bool bReloadFromFlash)
            : this(uiUnitId, iStartAddress, shMaxLength, buffValue, bReloadFromFlash, COMMAND)
        {
        }

        /// <summary>
        /// Lets subclasses reuse the write layout under another command.
        /// </summary>
        protected H2UWriteMessage(uint uiUnitId, int iStartAddress, short shMaxLength, byte[] buffValue,
                                  bool bReloadFromFlash, IBaseUnitCommand command)
            : base(command, (short)(UNIT_H2U_WRITE_MESSAGE_SIZE + shMaxLength), uiUnitId)
        {
            AddField(new UnitMessageFieldInt(Fields.StartAddress.Name, iStartAddress));
            // The boolean is stored as a byte, 1 for true and 0 for false; CommitParams exposes
            // that raw byte.
            AddField(new UnitMessageFieldByte(IsCommit.Name, bReloadFromFlash ? (byte)1 : (byte)0));
            AddField(new MessageFieldBuffer(WriteData.Name, buffValue));
            FieldsToBuffer();
        }

        // Create a Read message from buffer
        public H2UWriteMessage(byte[] bytarBuffer) : base(COMMAND, bytarBuffer)
        {
            // Registered in the same order as the value constructor adds them.
            AddField(new UnitMessageFieldInt(Fields.StartAddress.Name));
            AddField(new UnitMessageFieldByte(IsCommit.Name));
            // The data length is whatever follows the fixed part; for example, a 30-byte buffer
            // with a ConstantSize of 25 gives 5 data bytes.
            short iStructLength = (short)(bytarBuffer.Length - ConstantSize);
            AddField(new MessageFieldBuffer(WriteData.Name, iStructLength));
            BufferToFields();
        }

        #endregion

        #region Accessors

        public int StartAddress
        {
            get { return (int)this[Fields.StartAddress.Name].GetValue(); }
            // Does not rebuild the buffer itself; ReadXml relies on the CommitParams and Data
            // setters, which run right after, to do that.
            private set { ((UnitMessageFieldInt)this[Fields.StartAddress.Name]).SetValue(value); }
        }

        /// <summary>
        /// The raw commit byte; the setter accepts any value from 0 to 255, not only 0 or 1.
        /// </summary>
        public byte CommitParams
        {
            get { return (byte)this[IsCommit.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)this[IsCommit.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public byte[] Data
        {
            get { return (byte[])this[WriteData.Name].GetValue(); }
            private set
            {
                // Goes through the base field interface rather than a cast, then rebuilds the
                // buffer.
                this[WriteData.Name].SetValue(value);
                FieldsToBuffer();
            }
        }

        public override int ConstantSize
        {
            get { return base.ConstantSize + UNIT_H2U_WRITE_MESSAGE_SIZE; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The setter order matters, because StartAddress alone leaves the buffer stale until
        /// CommitParams runs.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            StartAddress = int.Parse(reader.GetAttribute(Fields.StartAddress.Name));
            CommitParams = byte.Parse(reader.GetAttribute(IsCommit.Name));
            // Convert.FromBase64String throws on malformed text, and byte.Parse above throws on
            // values past 255.
            Data = Convert.FromBase64String(reader.GetAttribute(WriteData.Name));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.StartAddress.Name, StartAddress.ToString());
            writer.WriteAttributeString(IsCommit.Name, CommitParams.ToString());
            writer.WriteAttributeString(WriteData.Name, Convert.ToBase64String(Data));
            writer.WriteEndElement();
        }

        #endregion
    }
}
