/*
 * Provides the shared base for over-speed-limit manoeuvre messages, which add a session number, a
 * speed limit and a highway flag to the unit-session layout. Its constructors only register these
 * fields and do not convert between fields and buffer. Derived classes supply the message info and
 * the location. Code and Strength are derived values that take no space in the buffer.
 */
using System;
using SOLRINEX.Framework.Protocol.App.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.GPSs;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Maneuver;
using static SOLRINEX.Framework.Protocol.App.Message.Fields;
using SOLRINEX.Framework.Protocol.App.Messages.Unit.GPSs;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using MessageFields = SOLRINEX.Framework.Protocol.App.Message.Fields;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Maneuver
{
    public abstract class MnvOverSpeedLimitMessage : BaseUnitSessionMessage, IMnvOverSpeedLimitMessage
    {
        #region Constants
        private const int HighWaySpeedEventCode = 26;
        private const int CitySpeedEventCode = 27;
        private const int YellowStrength = 2;

        /// <summary>
        /// Sum of the three added fields' declared sizes, added to the base size by ConstantSize.
        /// </summary>
        private static readonly int APP_MNV_OVER_SPEED_LIMIT_MESSAGE_SIZE = UnitSessionSN.Size + MessageFields.SpeedLimit.Size + MessageFields.IsHighway.Size;
        #endregion Constants

        /// <summary>
        /// Passes null message info, so derived classes normally use the other constructors.
        /// </summary>
        protected MnvOverSpeedLimitMessage() : this(null, DateTime.UtcNow, DateTime.UtcNow, 0, long.MinValue, 0, 0, false)
        {
        }

        protected MnvOverSpeedLimitMessage(IAppMessageInfo msgInfo,
            DateTime dtMsgTime, DateTime dtRcvTime, uint uiUnitId, long lTripId,
            ushort ushSSN, ushort speedLimit, bool isHighway)
            : base(msgInfo, dtMsgTime, dtRcvTime, uiUnitId, lTripId)
        {
            // Registered in the same order as in the buffer constructor: session number, speed
            // limit, highway flag.
            AddField(new MessageFieldUShort(UnitSessionSN.Name, ushSSN));
            AddField(new MessageFieldUShort(MessageFields.SpeedLimit.Name, speedLimit));
            AddField(new MessageFieldBool(MessageFields.IsHighway.Name, isHighway));
        }

        protected MnvOverSpeedLimitMessage(IAppMessageInfo msgInfo, byte[] byarrBuffer) : base(msgInfo, byarrBuffer)
        {
            AddField(new MessageFieldUShort(UnitSessionSN.Name));
            AddField(new MessageFieldUShort(MessageFields.SpeedLimit.Name));
            AddField(new MessageFieldBool(MessageFields.IsHighway.Name));
        }

        public ushort SpeedLimit
        {
            get
            {
                return (ushort)this[MessageFields.SpeedLimit.Name].GetValue();
            }
            private set
            {
                ((MessageFieldUShort)this[MessageFields.SpeedLimit.Name]).SetValue(value);
                // Each private setter rebuilds the buffer right after changing its field.
                FieldsToBuffer();
            }
        }

        public bool IsHighway
        {
            get
            {
                return (bool)this[MessageFields.IsHighway.Name].GetValue();
            }
            private set
            {
                ((MessageFieldBool)this[MessageFields.IsHighway.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public ushort SSN
        {
            get
            {
                return (ushort)this[UnitSessionSN.Name].GetValue();
            }
            private set
            {
                ((MessageFieldUShort)this[UnitSessionSN.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// The session number is this message's own UnitSessionSN field (SSN).
        /// </summary>
        protected override bool HasOwnSessionSN
        {
            get { return true; }
        }

        public ushort Code
        {
            get
            {
                // Example: IsHighway true gives HighWaySpeedEventCode (26), false gives
                // CitySpeedEventCode (27).
                return (ushort)(IsHighway ? HighWaySpeedEventCode : CitySpeedEventCode);
            }
        }

        public sbyte Strength
        {
            get
            {
                // Constant for every instance, whatever the speed or road type.
                return YellowStrength;
            }
        }

        /// <summary>
        /// Left to derived classes, which decide how the location is stored.
        /// </summary>
        public abstract IGPSInfo Location { get;
            protected set;
        }

        public override int ConstantSize
        {
            get
            {
                return base.ConstantSize + APP_MNV_OVER_SPEED_LIMIT_MESSAGE_SIZE;
            }
        }

        #region IXmlSerializable Members
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            // Reads the child element written by WriteXml; its attributes are parsed through the
            // setters, each of which rebuilds the buffer.
            reader.ReadToElement("OverSpeedLimit");
            SSN = ushort.Parse(reader.GetAttribute(UnitSessionSN.Name));
            // bool.Parse accepts the "True" and "False" text that WriteXml produces through
            // bool.ToString.
            IsHighway = bool.Parse(reader.GetAttribute(MessageFields.IsHighway.Name));
            SpeedLimit = ushort.Parse(reader.GetAttribute(MessageFields.SpeedLimit.Name));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement("OverSpeedLimit");
            writer.WriteAttributeString(UnitSessionSN.Name, SSN.ToString());
            writer.WriteAttributeString(SOLRINEX.Framework.Protocol.App.Message.Fields.IsHighway.Name, IsHighway.ToString());
            writer.WriteAttributeString(MessageFields.SpeedLimit.Name, SpeedLimit.ToString());
            writer.WriteEndElement();
        }
        #endregion IXmlSerializable Members
    }
}
