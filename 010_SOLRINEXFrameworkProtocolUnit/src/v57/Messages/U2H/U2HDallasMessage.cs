/*
 * Builds, parses and checks a unit message carrying a fixed-size Dallas key buffer and a
 * timestamp. The value constructor rejects a key of the wrong length before it adds any field. The
 * byte constructor declares a key field of exactly DallasKey.Size bytes and fills it from the
 * buffer. The key is exposed both as raw bytes and as a 16-digit hex string, and IsValid combines
 * that string with a CRC8 check over the raw bytes.
 */
using System;
using System.Globalization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using System.Xml.Serialization;
using SOLRINEX.Framework.Utils;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Utils.Time;
namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    [Serializable,XmlRoot("UI2MU2HDallasMessage",Namespace="http://www.vendor.example/")] 
    public class U2HDallasMessage : BaseU2HMessage, IU2HDallasMessage
    {
        #region CONSTANTS
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.Dallas.Command;
        /// <summary>
        /// Fixed part of the length used by ConstantSize: the key size plus 6 plus 1. The message
        /// length passed to the base comes from the command's DataLength instead.
        /// </summary>
        private static readonly int UNIT_U2H_DALLA_MESSAGE_SIZE = Fields.DallasKey.Size + 6 + 1;
        #endregion // CONSTANTS

        #region CTORs

        /// <summary>
        /// The default uses an all-zero key of the right size, so it passes the constructor's
        /// length check.
        /// </summary>
        public U2HDallasMessage() : this(0, new byte[Fields.DallasKey.Size], FastDateTime.Now)
        { }

        public U2HDallasMessage(UInt32 uiUnitId, Byte[] bytarData, DateTime dtTimeStamp) : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
        {
            // Null data, or data of any length other than DallasKey.Size, throws a
            // SOLRINEXProtocolException whose text shows the bytes in hex, or nothing for null.
            if (bytarData == null || bytarData.Length != Fields.DallasKey.Size)
            {
                throw new SOLRINEXProtocolException(string.Format("Invalid Dallas Data {0} ", (bytarData == null) ? string.Empty : BitConverter.ToString(bytarData)), null);
            }
            AddField(new UnitMessageFieldBuffer(Fields.DallasKey.Name, bytarData));
            AddField(new TimeStampField(dtTimeStamp));
            FieldsToBuffer();
        }

        public U2HDallasMessage(Byte[] bytarDallasMessage)
            : base(COMMAND, bytarDallasMessage, false)
        {
            // Unlike variable-length messages, the key field has a fixed size and does not depend
            // on the received length.
            AddField(new UnitMessageFieldBuffer(Fields.DallasKey.Name, Convert.ToInt32(Fields.DallasKey.Size)));
            AddField(new TimeStampField("TimeStamp"));
            BufferToFields();
        }
        #endregion // CTORs


        #region Properties

        public String DallasData
        {
            // Reads the first 8 bytes as a UInt64 in host byte order and prints 16 uppercase hex
            // digits; on a little-endian host the last two digits are the first buffer byte.
            get { return BitConverter.ToUInt64(DallasBufferData, 0).ToString("X16"); }
        }

        /// <summary>
        /// Through the interface, callers get the raw bytes; the public property with the same name
        /// returns the hex string.
        /// </summary>
        byte[] IU2HDallasMessage.DallasData
        {
            get { return DallasBufferData; }
        }

        public Byte[] DallasBufferData
        {
            get { return (byte[])this[Fields.DallasKey.Name].GetValue(); }
            // Stores the value without the constructor's length check, then re-serializes so the
            // buffer matches.
            set
            {
                this[Fields.DallasKey.Name].SetValue(value);
                FieldsToBuffer();
            }
        }

        public DateTime TimeStamp
        {
            get { return (DateTime)this[Fields.TimeStampField.Name].GetValue(); }
            set
            {
                (this[Fields.TimeStampField.Name] as TimeStampField).SetValue(value);
                FieldsToBuffer();
            }
        }

        public bool IsValidTimeStamp
        {
            get { return (this[Fields.TimeStampField.Name] as SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field.ITimeStampField).IsValid; }
        }
        #endregion // Properties

        #region IXmlSerializable implementation
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(Command.Name);
            this.DallasBufferData = Convert.FromBase64String(reader.GetAttribute(Fields.DallasKey.Name));
            this.TimeStamp = DateTime.Parse(reader.GetAttribute(Fields.TimeStampField.Name), CultureInfo.InvariantCulture);
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(Command.Name);
            writer.WriteAttributeString(Fields.DallasKey.Name, Convert.ToBase64String(DallasBufferData));
            writer.WriteAttributeString(Fields.TimeStampField.Name, TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }
        #endregion // IXmlSerializable implementation

        public override int ConstantSize
        {
            get { return base.ConstantSize + UNIT_U2H_DALLA_MESSAGE_SIZE; }
        }

        public int UnitSessionSN
        {
            // Always 0 for this message.
            get { return 0; }
        }

        public override bool IsValid
        {
            get
            {
                // The hex string must end in 01 and the CRC8 over all key bytes must come to 0.
                // Because of &&, the CRC is not computed when the suffix check fails.
                return this.DallasData.EndsWith("01") && (CRC8.Compute(DallasBufferData) == 0);
            }
        }
    }
}
