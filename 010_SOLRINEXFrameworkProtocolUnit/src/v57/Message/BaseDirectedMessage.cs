#region Usings

using System;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Factory;
using SOLRINEX.Framework.Protocol.Unit.Message;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v57.Message
{
    /// <summary>
    /// Base for version 5.7 unit messages whose frame ends in a one-byte checksum. Subclasses
    /// supply the envelope size, which is the part of the frame not counted in the DataLength
    /// field.
    /// </summary>
    public abstract class BaseDirectedMessage : BaseUnitMessage
    {
        #region Members

        /// <summary>
        /// The Unit Message envelope size in bytes
        /// (used to calculate data length, since there is a length field in Unit messages)
        /// </summary>
        private readonly int UNIT_MESSAGE_ENVELOPE_SIZE;

        #endregion

        #region Calculate Checksum

        /// <summary>
        /// Computes the checksum over the current Buffer. It must skip the last byte, because
        /// CalculateCheckSum writes the checksum there and ValidateCheckSum compares against the
        /// stored value.
        /// </summary>
        protected abstract byte GetCheckSum();

        #endregion

        #region C'tor

        /// <summary>
        /// A Constructor for putting all the field values for a message
        /// </summary>
        protected BaseDirectedMessage(
            IBaseUnitCommand cmd,
            int unitMsgEnvelopSize,
            uint uiUnitId = 0) :
            base(cmd.MajorVersionType, cmd, uiUnitId)
        {
            // The major version (type id and name) is the command's: V57 from v5.7's tables, V5 where
            // a v5 release sends one of these messages with a command of its own table.
            // Stored per instance because each subclass passes its own envelope size.
            // ValidateDataLength subtracts it from the buffer length.
            UNIT_MESSAGE_ENVELOPE_SIZE = unitMsgEnvelopSize;
        }

        /// <summary>
        /// A Constructor for analysis of a buffer of bytes. after calling this C'tor the message fields will be available to the user
        /// </summary>
        /// <param name="msgBuffer">the buffer to parse</param>
        protected BaseDirectedMessage(
            IBaseUnitCommand cmd,
            int unitMsgEnvelopSize,
            byte[] msgBuffer) :
            base(cmd.MajorVersionType, cmd, msgBuffer)
        {
            UNIT_MESSAGE_ENVELOPE_SIZE = unitMsgEnvelopSize;
        }

        #endregion

        #region Buffer

        /// <summary>
        /// This method buffers the msg fields and calculate the checksum if necessary
        /// </summary>
        protected override void FieldsToBuffer()
        {
            // The checksum field is added last, after every subclass field, so it maps onto the
            // final byte of the buffer. The null check keeps repeated calls (for example from
            // property setters) from adding a second checksum field.
            if (base["Checksum"] == null)
            {
                AddField(new ChecksumField());
            }

            base.FieldsToBuffer();
        }

        /// <summary>
        /// This method will fill the msg fields from the buffered bytes
        /// also validates crc.
        /// </summary>
        protected override void BufferToFields()
        {
            // Same rule as when building: the checksum field must be the last field added before
            // parsing. Otherwise the final byte is not read into it.
            if (base["Checksum"] == null)
            {
                AddField(new ChecksumField());
            }

            base.BufferToFields();
        }

        #endregion

        #region Checksum

        /// <summary>
        /// Both the field and the raw last byte are updated, so that the fields and the buffer
        /// agree after the checksum is computed.
        /// </summary>
        protected override void CalculateCheckSum()
        {
            byte checksum = GetCheckSum();

            // Fill the value in the checksum field
            ((ChecksumField)base["Checksum"]).SetValue(checksum);

            // Put the checksum in the last byte in the message
            Buffer[Buffer.Length - 1] = checksum;
        }

        /// <summary>
        /// Recomputes the checksum from the received bytes and compares it with the value parsed
        /// from the checksum field. Any single-bit change in the frame makes them differ.
        /// </summary>
        protected override bool ValidateCheckSum()
        {
            byte msgCheckSum = GetCheckSum();

            var msgCheckSumFromMsg = (byte)base["Checksum"].GetValue();

            return (msgCheckSum == msgCheckSumFromMsg);
        }

        #endregion

        #region ValidateDataLength

        /// <summary>
        /// DataLength must equal the buffer length minus the envelope size. For example, with an
        /// envelope of 6 and a 7-byte buffer, DataLength must be 1.
        /// </summary>
        protected override bool ValidateDataLength()
        {
            var calculatedLength = Buffer.Length - UNIT_MESSAGE_ENVELOPE_SIZE;
            var actualLength = (short)base["DataLength"].GetValue();
            return (calculatedLength == actualLength);

        }

        #endregion

        #region Properties

        public override byte MajorVersion
        {
            get { return 0x05; }
        }

        public override byte VersionIdentifier
        {
            get { return (byte)'S'; }
        }

        public override string VersionPrefix
        {
            get { return (string)base["Header"].GetValue(); }
            protected set { ((HeaderField)base["Header"]).SetValue(value, false); }
        }

        public override short DataLength
        {
            get { return (short)base["DataLength"].GetValue(); }
            protected set { ((LengthField)base["DataLength"]).SetValue(value); }
        }

        public override byte CommandId
        {
            get { return (byte)base["Command"].GetValue(); }
            protected set { ((CommandField)base["Command"]).SetValue(value); }
        }

        #endregion

        #region Meta

        /// <summary>
        /// The hash is only the checksum byte, so it has at most 256 values and different messages
        /// often collide. It changes whenever the buffer is rebuilt.
        /// </summary>
        public override int GetHashCode()
        {
            return (byte)base["Checksum"].GetValue();
        }

        public static int GetMessageTypeId(IBaseUnitCommand cmd)
        {
            return GetMessageTypeId(MajorVersionType.VersionV5p7, cmd);
        }

        #endregion
    }
}
