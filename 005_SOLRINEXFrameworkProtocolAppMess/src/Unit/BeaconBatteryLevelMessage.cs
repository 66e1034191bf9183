/*
 * Carries a battery level reading tagged with a beacon short code as a unit-session message. Both
 * constructors register the BatteryLevel int field and the BeaconShortCode string field in the
 * same order. One then encodes the given values with FieldsToBuffer; the other decodes a received
 * byte array with BufferToFields. ReadXml and WriteXml round-trip the same two values as
 * attributes of one element named after the BeaconBattery message type.
 */
namespace SOLRINEX.Framework.Protocol.App.Messages.Unit
{
    using System;
    using System.Xml;
    using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit;
    using SOLRINEX.Framework.Protocol.App.Message;
    using SOLRINEX.Framework.Protocol.App.Message.Field;
    using SOLRINEX.Framework.Protocol.Base.Interface.Message;
    using SOLRINEX.Framework.Protocol.Base.Message.Field;
    using SOLRINEX.Framework.Protocol.Base.Serialization;

    public class BeaconBatteryLevelMessage : BaseUnitSessionMessage, IBeaconBatteryLevelMessage
    {
        #region Constructors and Destructors

        /// <summary>
        /// Defaults are unit id 0, firmware version -1, battery level 0 and an empty short code.
        /// Trip id and session number are always 0 in this class, since the full constructor passes
        /// 0, 0 to the base.
        /// </summary>
        public BeaconBatteryLevelMessage()
            : this(DateTime.Now, DateTime.Now, 0, -1, 0, string.Empty)
        {
        }

        public BeaconBatteryLevelMessage(DateTime dtMsgTime, DateTime dtRcvTime, uint uiUnitId, int unitFWVer, int batteryLevel, string beaconShortCode)
            : base(UnitCategoryMessages.Messages.BeaconBattery, dtMsgTime, dtRcvTime, uiUnitId, unitFWVer, 0, 0)
        {
            AddField(new MessageFieldInt(Fields.BatteryLevel, batteryLevel));
            AddField(new MessageFieldString(Fields.BeaconShortCode, beaconShortCode, true));

            FieldsToBuffer();
        }

        public BeaconBatteryLevelMessage(byte[] byarrBuffer)
            : base(UnitCategoryMessages.Messages.BeaconBattery, byarrBuffer)
        {
            // Both fields are added with placeholder values before BufferToFields runs, in the
            // same order as in the other constructor, so decoding has a field to fill for each
            // value.
            AddField(new MessageFieldInt(Fields.BatteryLevel, 0));
            AddField(new MessageFieldString(Fields.BeaconShortCode));

            BufferToFields();
        }

        #endregion

        #region IBeaconBatteryLevelMessage Members

        public int BatteryLevel
        {
            get
            {
                return (int)this[Fields.BatteryLevel.Name].GetValue();
            }

            // The setter is private, so after construction only ReadXml changes the value.
            private set
            {
                ((MessageFieldInt)this[Fields.BatteryLevel.Name]).SetValue(value);
            }
        }

        public string BeaconShortCode
        {
            get
            {
                return (string)this[Fields.BeaconShortCode.Name].GetValue();
            }

            private set
            {
                ((MessageFieldString)this[Fields.BeaconShortCode.Name]).SetValue(value, false);
            }
        }

        #endregion

        #region Public Methods and Operators

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(UnitCategoryMessages.Messages.BeaconBattery.Name);

            // int.Parse throws if the attribute is missing, because GetAttribute then returns
            // null, or if it is not an integer: "85" gives 85, but "85%" throws FormatException.
            BatteryLevel = int.Parse(reader.GetAttribute(Fields.BatteryLevel.Name));
            BeaconShortCode = reader.GetAttribute(Fields.BeaconShortCode.Name);

            FieldsToBuffer();
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(UnitCategoryMessages.Messages.BeaconBattery.Name);

            writer.WriteAttributeString(Fields.BatteryLevel.Name, BatteryLevel.ToString());
            writer.WriteAttributeString(Fields.BeaconShortCode.Name, BeaconShortCode);

            writer.WriteEndElement();
        }

        #endregion
    }
}
