using System;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Commands;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Utils.Time;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    /// <summary>
    /// U2H RFID message of the v5 releases (5.3.4.9 on): the v5 generic command header (4-byte
    /// unit id) with v5's command, then the RFID structure as v5.7 lays it out.
    /// </summary>
    public class U2HRFIDMessage : U2HGenericCommandMessage, IU2HRFIDMessage
    {
        /// <summary>
        /// The structure type also names the XML element that carries this message's own
        /// attributes, in both ReadXml and WriteXml.
        /// </summary>
        private const U2HGenericCommandStructureType STRUCTURE_TYPE = U2HGenericCommandStructureType.RFID;
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.RFID.Command;

        private const string AUTO_ASSOCIATE_FLAG_FIELD_NAME = "AutoAssociate";
        private const string KEY_TYPE_FIELD_NAME = "KeyType";
        private const string KEY_CODE_FIELD_NAME = "KeyCode";
        private const string BATTERY_LEVEL_FIELD_NAME = "BatteryLevel";
        private const string DEBUG_INFO_FIELD_NAME = "DebugInfo";

        /// <summary>
        /// The building constructor always writes key type 1. The parsing constructor keeps
        /// whatever key type the buffer holds.
        /// </summary>
        private const byte KEY_TYPE = 1;
        private const int KEY_CODE_FIELD_SIZE = 8;

        public U2HRFIDMessage()
            : this(0, 0, 0, 0, FastDateTime.Now, 0, null, 0, 0)
        { }

        public U2HRFIDMessage(uint uiUnitId, byte byControlBit, byte byMsgNumber, ushort ushSessionNumber, DateTime dtTimeStamp, byte byAutoAssociate, byte[] keyCode, byte byBatteryLevel, byte byDebugInfo)
            : base(COMMAND, uiUnitId, byControlBit, byMsgNumber, ushSessionNumber, dtTimeStamp, STRUCTURE_TYPE)
        {
            // The order of these fields sets the wire layout. It must match the order in the
            // parsing constructor, or fields are read from the wrong offsets.
            AddField(new UnitMessageFieldByte(AUTO_ASSOCIATE_FLAG_FIELD_NAME, byAutoAssociate));
            AddField(new UnitMessageFieldByte(KEY_TYPE_FIELD_NAME, KEY_TYPE));
            AddField(new UnitMessageFieldBuffer(KEY_CODE_FIELD_NAME, keyCode));
            AddField(new UnitMessageFieldByte(BATTERY_LEVEL_FIELD_NAME, byBatteryLevel));
            AddField(new UnitMessageFieldByte(DEBUG_INFO_FIELD_NAME, byDebugInfo));

            FieldsToBuffer();
        }

        public U2HRFIDMessage(byte[] bytarRFIDMessage)
            : base(COMMAND, bytarRFIDMessage)
        {
            // Same order as the building constructor; the key code is a fixed 8-byte block.
            AddField(new UnitMessageFieldByte(AUTO_ASSOCIATE_FLAG_FIELD_NAME));
            AddField(new UnitMessageFieldByte(KEY_TYPE_FIELD_NAME));
            AddField(new UnitMessageFieldBuffer(KEY_CODE_FIELD_NAME, KEY_CODE_FIELD_SIZE));
            AddField(new UnitMessageFieldByte(BATTERY_LEVEL_FIELD_NAME));
            AddField(new UnitMessageFieldByte(DEBUG_INFO_FIELD_NAME));

            BufferToFields();
        }

        /// <summary>
        /// Gets or sets the key buffer.
        /// </summary>
        public byte[] KeyBuffer
        {
            get { return (byte[]) (this[KEY_CODE_FIELD_NAME].GetValue()); }
            // Every setter rebuilds the buffer after changing a field, so the raw bytes never lag
            // behind the field values.
            set { ((UnitMessageFieldBuffer) (this[KEY_CODE_FIELD_NAME])).SetValue(value); FieldsToBuffer(); }
        }

        /// <summary>
        /// Gets the key code. (16 HEX digits)
        /// </summary>
        public string KeyCode
        {
            // BitConverter reads the 8 bytes in machine byte order. On a little-endian host, bytes
            // 01 00 00 00 00 00 00 00 give "0000000000000001". It throws if fewer than 8 bytes are
            // present.
            get { return BitConverter.ToUInt64(KeyBuffer, 0).ToString("X16"); }
        }

        byte[] IU2HDriverKeyMessage.KeyCode
        {
            get { return KeyBuffer; }
        }

        /// <summary>
        /// Gets <see cref="byte"/> value indicating the key type.
        /// </summary>
        public byte KeyType
        {
            get { return (byte) (this[KEY_TYPE_FIELD_NAME].GetValue()); }
            set { ((UnitMessageFieldByte)(this[KEY_TYPE_FIELD_NAME])).SetValue(value); FieldsToBuffer(); }
        }

        /// <summary>
        /// Gets the auto associate flag.
        /// </summary>
        public byte AutoAssociate
        {
            get { return (byte)(this[AUTO_ASSOCIATE_FLAG_FIELD_NAME].GetValue()); }
            set { ((UnitMessageFieldByte)(this[AUTO_ASSOCIATE_FLAG_FIELD_NAME])).SetValue(value); FieldsToBuffer(); }
        }

        /// <summary>
        /// Gets or sets the battery level.
        /// </summary>
        public byte BatteryLevel
        {
            get { return (byte)(this[BATTERY_LEVEL_FIELD_NAME].GetValue()); }
            set { ((UnitMessageFieldByte)(this[BATTERY_LEVEL_FIELD_NAME])).SetValue(value); FieldsToBuffer(); }
        }

        /// <summary>
        /// Gets or sets the debug info field.
        /// </summary>
        public byte DebugInfo
        {
            get { return (byte)(this[DEBUG_INFO_FIELD_NAME].GetValue()); }
            set { ((UnitMessageFieldByte)(this[DEBUG_INFO_FIELD_NAME])).SetValue(value); FieldsToBuffer(); }
        }

        public override void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);
            // The reader moves to the element named after the structure type, which is the element
            // WriteXml opens.
            reader.ReadToElement(STRUCTURE_TYPE.ToString());
            // Each assignment goes through a property setter, so the buffer is rebuilt once per
            // attribute.
            AutoAssociate = byte.Parse(reader.GetAttribute(AUTO_ASSOCIATE_FLAG_FIELD_NAME));
            // The key code travels in XML as the Base64 form of the raw bytes, not as the hex
            // KeyCode string.
            KeyBuffer = Convert.FromBase64String(reader.GetAttribute(KEY_CODE_FIELD_NAME));
            KeyType = byte.Parse(reader.GetAttribute(KEY_TYPE_FIELD_NAME));
            BatteryLevel = byte.Parse(reader.GetAttribute(BATTERY_LEVEL_FIELD_NAME));
            DebugInfo = byte.Parse(reader.GetAttribute(DEBUG_INFO_FIELD_NAME));
        }

        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(STRUCTURE_TYPE.ToString());
            writer.WriteAttributeString(AUTO_ASSOCIATE_FLAG_FIELD_NAME, AutoAssociate.ToString());
            // Base64 keeps the exact bytes of the key buffer, so ReadXml restores the same buffer.
            writer.WriteAttributeString(KEY_CODE_FIELD_NAME, Convert.ToBase64String(KeyBuffer));
            writer.WriteAttributeString(KEY_TYPE_FIELD_NAME, KeyType.ToString());
            writer.WriteAttributeString(BATTERY_LEVEL_FIELD_NAME, BatteryLevel.ToString());
            writer.WriteAttributeString(DEBUG_INFO_FIELD_NAME, DebugInfo.ToString());
            
            writer.WriteEndElement();
        }
    }
}
