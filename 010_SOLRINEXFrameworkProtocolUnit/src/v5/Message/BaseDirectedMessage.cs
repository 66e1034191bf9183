/*
 * Base for v5 messages: fixes the major version at 5 and the version identifier at the byte of the
 * character S, and maps version prefix, data length and command id onto the named fields Header,
 * DataLength and Command. Subclasses supply the checksum algorithm through GetCheckSum and the
 * envelope size through the constructor. This class uses them to write the checksum into the last
 * buffer byte, to compare it with the stored Checksum field, and to check that the buffer length
 * minus the envelope equals the declared data length. The Checksum field is appended the first
 * time the message is serialized in either direction, so it follows every field a subclass added
 * earlier.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Message;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message
{
    /// <summary>
    /// <para>v5 specific message.</para>
    /// </summary>
    public abstract class BaseDirectedMessage : BaseUnitMessage
    {
        /// <summary>
        /// Count of buffer bytes that are not data; set once in each constructor and read only by
        /// ValidateDataLength.
        /// </summary>
        private readonly int UNIT_MESSAGE_ENVELOPE_SIZE;

        #region Public Properties

        public override byte MajorVersion
        {
            get
            {
                return 5;
            }
        }

        public override byte VersionIdentifier
        {
            get
            {
                return (byte) 'S';
            }
        }

        /// <summary>
        /// Each property reads and writes through the field found by name, so that field must
        /// already have been added; the indexer result is cast without a null check.
        /// </summary>
        public override string VersionPrefix
        {
            get
            {
                return (string) this["Header"].GetValue();
            }
            protected set
            {
                ((HeaderField) this["Header"]).SetValue(value, false);
            }
        }

        public override short DataLength
        {
            get
            {
                return (short) this["DataLength"].GetValue();
            }
            protected set
            {
                ((LengthField)this["DataLength"]).SetValue(value);
            }
        }

        public override byte CommandId
        {
            get
            {
                return (byte) this["Command"].GetValue();
            }
            protected set
            {
                ((CommandField)this["Command"]).SetValue(value);
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Uses only the stored checksum byte, so the hash lies between 0 and 255 and messages with
        /// equal checksums share a hash; the Checksum field must exist, which holds after the first
        /// FieldsToBuffer or BufferToFields call.
        /// </summary>
        public override int GetHashCode()
        {
            // The best hash value we can computer for a message is it's end-2 bytes (checksum)
            return (byte) this["Checksum"].GetValue();
        }

        #endregion

        #region CheckSum Handling

        /// <summary>
        /// Subclasses compute the value from the current Buffer; both CalculateCheckSum and
        /// ValidateCheckSum depend on it.
        /// </summary>
        protected abstract byte GetCheckSum();

        protected override void FieldsToBuffer()
        {
            // The null check means the checksum field is added once, after any fields the
            // constructors already added, and later calls reuse it.
            if (this["Checksum"] == null)
            {
                AddField(new ChecksumField());
            }
            base.FieldsToBuffer();
        }

        protected override void BufferToFields()
        {
            // Same one-time add on the parse path, so a message built from a buffer has the
            // checksum field before the base reads fields out of it.
            if (this["Checksum"] == null)
            {
                AddField(new ChecksumField());
            }

            base.BufferToFields();
        }

        protected override void CalculateCheckSum()
        {
            // The value goes into both the field and the final buffer byte so the two agree
            // without another serialization pass; the last byte is treated as the checksum slot.
            byte checkSumValue = GetCheckSum();

            ((ChecksumField)this["Checksum"]).SetValue(checkSumValue);
            Buffer[Buffer.Length - 1] = checkSumValue;
        }

        protected override bool ValidateCheckSum()
        {
            // Recomputes from the buffer and compares with the Checksum field, so the field must
            // already have been filled from that buffer.
            byte calculatedCheckSum = GetCheckSum();
            var storedCheckSum = (byte) this["Checksum"].GetValue();

            return calculatedCheckSum == storedCheckSum;
        }

        protected override bool ValidateDataLength()
        {
            var dataLength = (short) this["DataLength"].GetValue();
            // Example with the host-to-unit envelope of 6: a 7-byte buffer passes only when
            // DataLength holds 1, and an 8-byte buffer only when it holds 2.
            return Buffer.Length - UNIT_MESSAGE_ENVELOPE_SIZE == dataLength;
        }

        #endregion

        protected BaseDirectedMessage(IBaseUnitCommand cmd, int unitMsgEnvelopSize, uint uiUnitId = 0)
            : base(MajorVersionType.V5, cmd, uiUnitId)
        {
            UNIT_MESSAGE_ENVELOPE_SIZE = unitMsgEnvelopSize;
        }

        protected BaseDirectedMessage(IBaseUnitCommand cmd, int unitMsgEnvelopSize, byte[] msgBuffer)
            : base(MajorVersionType.V5, cmd, msgBuffer)
        {
            UNIT_MESSAGE_ENVELOPE_SIZE = unitMsgEnvelopSize;
        }

        /// <summary>
        /// Hides the base statics and fixes the version at V5, so callers pass only the command.
        /// </summary>
        public new static int GetMessageTypeId(IBaseUnitCommand cmd)
        {
            return BaseUnitMessage.GetMessageTypeId(MajorVersionType.V5, cmd);
        }

        public new static string GetMessageTypeName(IBaseUnitCommand cmd)
        {
            return BaseUnitMessage.GetMessageTypeName(MajorVersionType.V5, cmd);
        }
    }
}
