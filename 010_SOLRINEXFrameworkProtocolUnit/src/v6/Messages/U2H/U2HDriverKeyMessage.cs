/*
 * Represents the v6 unit-to-host message that reports a driver key, built on the generic command
 * header. Its three payload fields are added after the header fields in this order, which sets
 * their wire order: an auto-associate byte, a key-type byte and the raw key bytes. The message is
 * either serialized from values with FieldsToBuffer or parsed from a received buffer with
 * BufferToFields. Every property setter re-serializes, so the header checksum follows each change,
 * and XML reading goes through the same setters.
 */
#region Includes


using System;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v6.Commands;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Utils.Time;
#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    public class U2HDriverKeyMessage : U2HGenericCommandMessage, IU2HDriverKeyMessage, IU2HDriverKeyMessageModifier
    {

        #region Constants

        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.DriverKey.Command;

        private const U2HGenericCommandStructureType STRUCTURE_TYPE = U2HGenericCommandStructureType.DriverKey;

        #endregion

        #region C'Tor

        /// <summary>
        /// Builds an empty message with zero header values, the current time from FastDateTime and
        /// a null key buffer.
        /// </summary>
        public U2HDriverKeyMessage()
            : this(0, 0, 0, 0, FastDateTime.Now, 0, 0, null)
        {
        }

        public U2HDriverKeyMessage
        (
            uint uiUnitId,
            byte byControlBit,
            byte byMsgNumber,
            ushort ushSessionNumber,
            DateTime dtTimeStamp,
            byte byAutoAssociate,
            byte byKeyType,
            byte[] keyCode
        ) :
            base(COMMAND, uiUnitId, byControlBit, byMsgNumber, ushSessionNumber, dtTimeStamp, STRUCTURE_TYPE)
        {
            AddField(new UnitMessageFieldByte(Fields.DriverKeyAutoAssociate.Name, byAutoAssociate));
            AddField(new UnitMessageFieldByte(Fields.DriverKeyType.Name, byKeyType));
            AddField(new UnitMessageFieldBuffer(Fields.DriverKey, keyCode));
            // The generic base constructor only adds header fields, so serializing here, after the
            // payload fields exist, computes the header checksum and fills the buffer.
            FieldsToBuffer();
        }


        public U2HDriverKeyMessage(
            byte[] bytarDriverKeyMessage
        ) :
            base(COMMAND, bytarDriverKeyMessage)
        {
            AddField(new UnitMessageFieldByte(Fields.DriverKeyAutoAssociate.Name));
            AddField(new UnitMessageFieldByte(Fields.DriverKeyType.Name));
            AddField(new UnitMessageFieldBuffer(Fields.DriverKey, null));
            // Parses the received bytes into the header fields and the three payload fields, in
            // their AddField order.
            BufferToFields();
        }

        #endregion

        #region Properties
        public byte[] KeyBuffer
        {
            get { return (byte[])this[Fields.DriverKey.Name].GetValue(); }
            set { ((UnitMessageFieldBuffer)this[Fields.DriverKey.Name]).SetValue(value); FieldsToBuffer(); }
        }
        /// <summary>
        /// Reads the first eight key bytes as one 64-bit number in host byte order, so the key
        /// buffer must hold at least eight bytes or BitConverter throws. For example, bytes 01 00
        /// 00 00 00 00 00 00 on a little-endian host give "0000000000000001" for an iButton key and
        /// "1" for any other type.
        /// </summary>
        public string KeyCode
        {
            get
            {
                switch ((U2HDriverKeyTypes)KeyType)
                {
                    case U2HDriverKeyTypes.iButton1:
                    case U2HDriverKeyTypes.iButton2:
                        // HEX
                        return BitConverter.ToUInt64(KeyBuffer, 0).ToString("X16");

                    default:
                        // Decimal
                        return BitConverter.ToInt64(KeyBuffer, 0).ToString();
                }
            }
        }
        
        public byte KeyType
        {
            get { return (byte)this[Fields.DriverKeyType.Name].GetValue(); }
           set { ((UnitMessageFieldByte)this[Fields.DriverKeyType.Name]).SetValue(value); FieldsToBuffer(); }
        }
        public byte AutoAssociate
        {
            get { return (byte)this[Fields.DriverKeyAutoAssociate.Name].GetValue(); }
            set { ((UnitMessageFieldByte)this[Fields.DriverKeyAutoAssociate.Name]).SetValue(value); FieldsToBuffer(); }
        }
        #endregion

        #region IXmlSerializable
        public override void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);

            // The payload attributes sit on a child element named after the DriverKey structure
            // type, as WriteXml writes them. Attributes are looked up by name, so their order in
            // the XML does not matter.
            reader.ReadToElement(U2HGenericCommandStructureType.DriverKey.ToString());
            
            AutoAssociate = Byte.Parse(reader.GetAttribute(Fields.DriverKeyAutoAssociate.Name));
            KeyBuffer = Convert.FromBase64String(reader.GetAttribute(Fields.DriverKey.Name));
            KeyType = Byte.Parse(reader.GetAttribute(Fields.DriverKeyType.Name));
        }

        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(U2HGenericCommandStructureType.DriverKey.ToString());

            writer.WriteAttributeString(Fields.DriverKeyAutoAssociate.Name, AutoAssociate.ToString());
            writer.WriteAttributeString(Fields.DriverKey.Name, Convert.ToBase64String(KeyBuffer));
            writer.WriteAttributeString(Fields.DriverKeyType.Name, KeyType.ToString());
            writer.WriteEndElement();
        }
        #endregion



        /// <summary>
        /// The shared interface carries the raw key bytes; v6's KeyCode is their text form.
        /// </summary>
        byte[] IU2HDriverKeyMessage.KeyCode
        {
            get { return KeyBuffer; }
        }

        byte[] IU2HDriverKeyMessageModifier.KeyCode
        {
            set { KeyBuffer = value; }
        }
    }
}
