using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Message;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v4.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Message
{
    /// <summary>
    /// <para>v4 specific message.</para>
    /// v4 frames are ASCII text: the command, the length and the checksum are two hex characters
    /// each, and the checksum is the last two characters of the buffer.
    /// </summary>
    public abstract class BaseDirectedMessage : BaseUnitMessage
    {
        /// <summary>
        /// Number of buffer characters outside the counted data, set by each directed subclass;
        /// ValidateDataLength subtracts it from the buffer length.
        /// </summary>
        private readonly int UNIT_MESSAGE_ENVELOPE_SIZE;

        #region Public Properties

        public override byte MajorVersion
        {
            get { return 4; }
        }

        public override byte VersionIdentifier
        {
            get
            {
                // The version identifier is the ASCII code of 'U', the last letter of "#DU".
                return (byte)'U';
            }
        }

        public override string VersionPrefix
        {
            get { return (string)this["Header"].GetValue(); }
            protected set { ((HeaderField)this["Header"]).SetValue(value, false); }
        }

        public override short DataLength
        {
            get { return (byte)this["DataLength"].GetValue(); }
            protected set { ((LengthField)this["DataLength"]).SetValue((byte)value); }
        }

        public override byte CommandId
        {
            get { return (byte)this["Command"].GetValue(); }
            protected set { ((CommandField)this["Command"]).SetValue(value); }
        }

        #endregion

        #region CheckSum Handling

        protected abstract byte GetCheckSum();

        protected override void FieldsToBuffer()
        {
            // The checksum field is appended here so it always comes after every field the
            // subclass has added.
            if (this["Checksum"] == null)
            {
                AddField(new ChecksumField());
            }
            base.FieldsToBuffer();
        }

        protected override void BufferToFields()
        {
            if (this["Checksum"] == null)
            {
                AddField(new ChecksumField());
            }
            base.BufferToFields();
        }

        /// <summary>
        /// The field and the last two buffer characters are both updated so the two always hold
        /// the same checksum.
        /// </summary>
        protected override void CalculateCheckSum()
        {
            ChecksumField field = (ChecksumField)this["Checksum"];
            field.SetValue(GetCheckSum());
            byte[] bytarCheckSum = field.ToBuffer();
            Array.Copy(bytarCheckSum, 0, Buffer, Buffer.Length - bytarCheckSum.Length, bytarCheckSum.Length);
        }

        protected override bool ValidateCheckSum()
        {
            return GetCheckSum() == (byte)this["Checksum"].GetValue();
        }

        protected override bool ValidateDataLength()
        {
            return Buffer.Length - UNIT_MESSAGE_ENVELOPE_SIZE == DataLength;
        }

        #endregion

        protected BaseDirectedMessage(IBaseUnitCommand cmd, int unitMsgEnvelopSize, uint uiUnitId = 0)
            : base(MajorVersionType.V4, cmd, uiUnitId)
        {
            UNIT_MESSAGE_ENVELOPE_SIZE = unitMsgEnvelopSize;
        }

        protected BaseDirectedMessage(IBaseUnitCommand cmd, int unitMsgEnvelopSize, byte[] msgBuffer)
            : base(MajorVersionType.V4, cmd, msgBuffer)
        {
            UNIT_MESSAGE_ENVELOPE_SIZE = unitMsgEnvelopSize;
        }
    }
}
