/*
 * Base for v6 messages: it fixes the major version to v6 and keeps an envelope size for the
 * data-length check. A checksum field is appended lazily before packing or parsing. Subclasses
 * supply GetCheckSum. CalculateCheckSum stores the result in both the field and the last buffer
 * byte, and ValidateCheckSum compares it against the parsed field. VersionPrefix, DataLength and
 * CommandId read and write the header fields by name.
 */
#region Using

using System;
using SOLRINEX.Framework.Protocol.Base;
using SOLRINEX.Framework.Protocol.Base.Factory;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Message;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;


#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v6.Message
{
    public abstract class BaseDirectedMessage : BaseUnitMessage
    {
        #region Constructor

        /// <summary>
        /// The envelope size is the number of buffer bytes not counted by DataLength, and
        /// ValidateDataLength uses it.
        /// </summary>
        protected BaseDirectedMessage(IBaseUnitCommand cmd, int unitMsgEnvelopSize, uint uiUnitId = 0)
            : base(MajorVersionType.v6, cmd, uiUnitId)
        {
            UNIT_MESSAGE_ENVELOPE_SIZE = unitMsgEnvelopSize;
        }

        protected BaseDirectedMessage(IBaseUnitCommand cmd, int unitMsgEnvelopSize, byte[] msgBuffer)
            : base(MajorVersionType.v6, cmd, msgBuffer)
        {
            UNIT_MESSAGE_ENVELOPE_SIZE = unitMsgEnvelopSize;
        }
        #endregion

        #region Methods
        protected override void FieldsToBuffer()
        {
            // Added only when absent, so repeated packing never duplicates it. It follows every
            // field a subclass added before the first call.
            if (null == this["Checksum"])
                AddField(new ChecksumField());

            base.FieldsToBuffer();
        }

        protected override void BufferToFields()
        {
            if (null == this["Checksum"])
                AddField(new ChecksumField());

            base.BufferToFields();
        }

        /// <summary>
        /// Subclasses compute the checksum byte from the message contents.
        /// </summary>
        protected abstract byte GetCheckSum();

        private readonly int UNIT_MESSAGE_ENVELOPE_SIZE;

        protected override void CalculateCheckSum()
        {
            byte checkSum = GetCheckSum();
            ((ChecksumField)this["Checksum"]).SetValue(checkSum);
            // The checksum is also written straight into the final byte, so Buffer is correct
            // without another pack.
            Buffer[Buffer.Length - 1] = checkSum;
        }

        protected override bool ValidateCheckSum()
        {
            byte expectedCheckSum = GetCheckSum();
            var byteCheckSum = (byte)this["Checksum"].GetValue();
            return expectedCheckSum == byteCheckSum;
        }

        protected override bool ValidateDataLength()
        {
            var dataLength = (short)this["DataLength"].GetValue();
            // With a 30-byte buffer and an envelope of 10, DataLength must be 20.
            return Buffer.Length - UNIT_MESSAGE_ENVELOPE_SIZE == dataLength;
        }
        #endregion

        #region Properties
        #region Overriden

        public override byte MajorVersion
        {
            get { return 6; }
        }

        public override byte VersionIdentifier
        {
            get { return 83; }
        }

        public override string VersionPrefix
        {
            get { return (string)this["Header"].GetValue(); }
            protected set { ((HeaderField)this["Header"]).SetValue(value, false); }
        }

        public override short DataLength
        {
            get { return (short)this["DataLength"].GetValue(); }
            protected set { ((LengthField)this["DataLength"]).SetValue(value); }
        }

        public override byte CommandId
        {
            get { return (byte)this["Command"].GetValue(); }
            protected set { ((CommandField)this["Command"]).SetValue(value); }
        }

        #endregion
        #endregion

        #region Methods
        public override int GetHashCode()
        {
            // The hash is the checksum byte, so every hash falls in 0..255.
            return (byte)this["Checksum"].GetValue();
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Shortcut that fixes the major version to v6 for the shared lookup.
        /// </summary>
        public static int GetMessageTypeId(IBaseUnitCommand cmd)
        {
            return GetMessageTypeId(MajorVersionType.v6, cmd);
        }
        #endregion
    }
}
