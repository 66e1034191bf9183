/*
 * Builds and parses a generic-command message whose payload is an auto-associate byte, a key type
 * byte and a key code buffer, placed after the header fields of U2HGenericCommandMessage. The
 * value constructor adds the three payload fields after the header and serializes once. The byte
 * constructor first forces the raw input to the command's fixed size, then parses it into the same
 * fields. Every property setter writes its field and re-serializes, so the byte buffer and header
 * checksum follow each change. XML adds one child element with the three values as attributes, and
 * the key code is written in Base64.
 */
using System;
using System.Xml;

using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Commands;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    public class U2HDriverKeyMessage : U2HGenericCommandMessage, IU2HDriverKeyMessage
    {
        #region Constants
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.DriverKey.Command;
        private const U2HGenericCommandStructureType STRUCTURE_TYPE = U2HGenericCommandStructureType.DriverKey;
        /// <summary>
        /// FixDriverKeyBuffer copies these two bytes at DataLengthOffset whenever the input has to
        /// be resized; read high byte first, they give 25.
        /// </summary>
        private static readonly byte[] DataLengthBuffer = new byte[] { 0, 25 };
        private const int DataLengthOffset = 7;
        #endregion

        #region Constructors

        #region Empty Ctor
        public U2HDriverKeyMessage()
            : this(0, // Unit Id
                    0, // Control Bit
                    0, // Message Number
                    0, // Session Number
                    DateTime.Now, // Date Time
                    0, // Auto Associate
                    0, // Key Type
                    null)
        {
        }
        #endregion

        public U2HDriverKeyMessage(uint uiUnitId, byte byControlBit, byte byMsgNumber, ushort ushSessionNumber, DateTime dtTimeStamp,
                                    byte byAutoAssociate, byte byKeyType, byte[] keyCode)
            : base(COMMAND, uiUnitId, byControlBit, byMsgNumber, ushSessionNumber, dtTimeStamp, STRUCTURE_TYPE)
        {
            // Payload fields are added after the six header fields from the base constructor, in
            // the same order as in the bytes constructor.
            AddField(new UnitMessageFieldByte(DriverKeyAutoAssociate.Name, byAutoAssociate));
            AddField(new UnitMessageFieldByte(DriverKeyType.Name, byKeyType));
            AddField(new Unit.Message.Field.UnitMessageFieldBuffer(DriverKey, keyCode));

            // Runs only after all payload fields exist, so the header checksum and the buffer
            // cover the whole message.
            FieldsToBuffer();
        }

        #region bytes Ctor

        /// <summary>
        /// FixDriverKeyBuffer runs inside the base constructor call, so when the sizes differ the
        /// base parses the resized copy rather than the caller's array.
        /// </summary>
        public U2HDriverKeyMessage(byte[] bytarDriverKeyMessage)
            : base(COMMAND, FixDriverKeyBuffer(bytarDriverKeyMessage))
        {
            AddField(new UnitMessageFieldByte(DriverKeyAutoAssociate.Name));
            AddField(new UnitMessageFieldByte(DriverKeyType.Name));
            AddField(new SOLRINEX.Framework.Protocol.Unit.Message.Field.UnitMessageFieldBuffer(DriverKey, (byte[])null));

            BufferToFields();
        }

        /// <summary>
        /// Returns the caller's array unchanged when it already has COMMAND.BufferSize bytes.
        /// Otherwise it builds a new array of that size, copies the input in, writes
        /// DataLengthBuffer at bytes 7 and 8, and stores the XOR of every byte but the last in the
        /// last byte. A null input throws at the Length check.
        /// </summary>
        private static byte[] FixDriverKeyBuffer(byte[] driverKeyBuffer)
        {
            if (driverKeyBuffer.Length == COMMAND.BufferSize)
                return driverKeyBuffer;

            byte[] buffer = new byte[COMMAND.BufferSize];
            // Copies at most buffer.Length bytes; a shorter input leaves the remaining bytes zero.
            Array.Copy(driverKeyBuffer, 0, buffer, 0, Math.Min(driverKeyBuffer.Length, buffer.Length));

            Array.Copy(DataLengthBuffer, 0, buffer, DataLengthOffset, DataLengthBuffer.Length);

            // Example: if the resized buffer starts 0x01, 0x02, 0x03 and its other bytes are zero
            // apart from bytes 7 and 8 (0 and 25), the last byte becomes 0x01^0x02^0x03^0x19 =
            // 0x19.
            byte checksum = buffer[0];
            for (int i = 1; i < buffer.Length - 1; i++)
                checksum ^= buffer[i];

            buffer[COMMAND.BufferSize - 1] = checksum;

            return buffer;
        }

        #endregion
        #endregion

        #region Properties
        public byte[] KeyCode
        {
            get { return (byte[])this[DriverKey.Name].GetValue(); }
            set
            {
                ((SOLRINEX.Framework.Protocol.Unit.Message.Field.UnitMessageFieldBuffer)this[DriverKey.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public byte KeyType
        {
            get { return (byte)this[DriverKeyType.Name].GetValue(); }
            set
            {
                ((UnitMessageFieldByte)this[DriverKeyType.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public byte AutoAssociate
        {
            get { return (byte)this[DriverKeyAutoAssociate.Name].GetValue(); }
            set
            {
                ((UnitMessageFieldByte)this[DriverKeyAutoAssociate.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        #endregion

        #region IXmlSerializable Members

        /// <summary>
        /// The base reads the header element first, then this moves to the DriverKey element. Each
        /// of the three setters re-serializes, and attributes are fetched by name, so their order
        /// here need not match WriteXml.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(U2HGenericCommandStructureType.DriverKey.ToString());

            AutoAssociate = byte.Parse(reader.GetAttribute(DriverKeyAutoAssociate.Name));
            KeyCode = Convert.FromBase64String(reader.GetAttribute(DriverKey.Name));
            KeyType = byte.Parse(reader.GetAttribute(DriverKeyType.Name));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(U2HGenericCommandStructureType.DriverKey.ToString());

            writer.WriteAttributeString(DriverKeyAutoAssociate.Name, AutoAssociate.ToString());
            writer.WriteAttributeString(DriverKey.Name, Convert.ToBase64String(KeyCode));
            writer.WriteAttributeString(DriverKeyType.Name, KeyType.ToString());

            writer.WriteEndElement();

        }

        #endregion
    }

}
