using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.H2U
{
    /// <summary>
    /// Can read/write a unit memory buffer directly. No built in boundary checks.
    /// If reaching for params, might as well use UnitParameters.
    /// HostToUnitWriteMessage constructor that writes Buffer to unsigned char *pucBuffer.
    /// Note that when CommitParams is true, the Unit will write the current parameters to flash, with the updated changes
    /// being set via the host to unit write commands. If this is true, reset command must also be set to true.
    /// </summary>
    public class H2UWriteMessage :
        BaseH2UMessage, IH2UWriteMessage
    {
        #region Definitions

        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.Write.Command;

        /// <summary>
        /// Fixed part of the write payload: unit id, start address, commit flag and a one-byte data
        /// length. The data bytes themselves are added on top of this per message.
        /// </summary>
        private static readonly int UNIT_H2U_WRITE_MESSAGE_SIZE =
                                                                Fields.UnitId.Size +
                                                                Fields.StartAddress.Size +
                                                                Fields.IsCommit.Size +
                                                                1; // Data Length

        #endregion Definitions

        #region Constructor

        /// <summary>
        /// Produces an empty write: address 0, no data and the commit flag clear.
        /// </summary>
        public H2UWriteMessage() : this(0)
        {
        }

        public H2UWriteMessage(uint uiUnitId = 0)
            : this(uiUnitId,
                   0,
                   0,
                   null,
                   false)
        {
        }

        /// <summary>
        /// Common constructor for cases when CommitParams is known and everything else is static.
        /// </summary>
        /// <param name="uiUnitId"></param>
        /// <param name="iStartAddress"></param>
        /// <param name="shMaxLength"></param>
        /// <param name="buffValue"></param>
        /// <param name="bReloadFromFlash"></param>
        public H2UWriteMessage(
            uint uiUnitId, int iStartAddress, short shMaxLength, byte[] buffValue, bool bReloadFromFlash
            ) : base(
                      COMMAND,
                      (short)(UNIT_H2U_WRITE_MESSAGE_SIZE + shMaxLength),
                      uiUnitId
                )
        {
            // Fields are added in wire order; FieldsToBuffer and BufferToFields walk them in this
            // sequence, so reordering these calls changes the binary layout.
            AddField(new UnitIdField(uiUnitId));

            AddField(new UnitMessageFieldInt(Fields.StartAddress.Name, iStartAddress));

            // The commit flag travels as a single byte, 1 for true and 0 for false.
            AddField(new UnitMessageFieldByte(Fields.IsCommit.Name, bReloadFromFlash ? (byte)1 : (byte)0));

            // The payload field takes whatever buffer is passed, and the size given to base comes
            // from shMaxLength, not from this buffer's length.
            AddField(new MessageFieldBuffer(Fields.WriteData.Name, buffValue, 0));

            // ...or we won't have a proper buffer to pass to base.base.
            FieldsToBuffer();
        }

        /// <summary>
        /// Constructor for receives.
        /// </summary>
        public H2UWriteMessage(byte[] bytarBuffer)
            : base(
                      COMMAND,
                      bytarBuffer,
                      0
                )
        {
            AddField(new UnitIdField());

            AddField(new UnitMessageFieldInt(Fields.StartAddress.Name));

            AddField(new UnitMessageFieldByte(Fields.IsCommit.Name));

            // Everything past the constant header counts as write data. For example, a 20-byte
            // buffer with a ConstantSize of 15 leaves 5 data bytes. A buffer shorter than
            // ConstantSize gives a negative size here.
            int iBufferSize = (short)(bytarBuffer.Length - (ConstantSize));

            AddField(new MessageFieldBuffer(Fields.WriteData.Name, iBufferSize));

            // Fields must all be registered before this call, because it fills them in the order
            // they were added.
            BufferToFields();

            // The base class was built without a unit id on receive, so the id is copied from the
            // decoded field.
            UnitId = (uint)this["UnitID"].GetValue();
        }

        #endregion Constructor

        #region Properties

        public int StartAddress
        {
            get { return (int)this[Fields.StartAddress.Name].GetValue(); }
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

        #endregion Properties

        #region Functions

        /// <summary>
        /// Adds this message's fixed fields to the header size from the base class; the receive
        /// constructor relies on this to work out the data length.
        /// </summary>
        public override int ConstantSize { get { return base.ConstantSize + UNIT_H2U_WRITE_MESSAGE_SIZE; } }

        #endregion Functions

        public override void ReadXml(System.Xml.XmlReader reader)
        {
            // Base header attributes come first, then this command's element, mirroring WriteXml.
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);

            UnitId = uint.Parse(reader.GetAttribute(Fields.UnitId.Name));
            ((UnitIdField)this["UnitID"]).SetValue(UnitId);
            // The StartAddress setter does not re-pack the buffer, but the setters that follow do,
            // so the buffer is current once this method returns.
            StartAddress = Int32.Parse(reader.GetAttribute(Fields.StartAddress.Name));
            CommitParams = Byte.Parse(reader.GetAttribute(Fields.IsCommit.Name));
            // The data is Base64 text, matching the encoding WriteXml uses.
            Data = Convert.FromBase64String(reader.GetAttribute(Fields.WriteData.Name));
        }

        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);

            writer.WriteAttributeString(Fields.UnitId.Name, UnitId.ToString());
            writer.WriteAttributeString(Fields.StartAddress.Name, StartAddress.ToString());
            writer.WriteAttributeString(Fields.IsCommit.Name, CommitParams.ToString());
            writer.WriteAttributeString(Fields.WriteData.Name, Convert.ToBase64String(Data));

            writer.WriteEndElement();
        }
    }
}
