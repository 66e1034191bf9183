/*
 * Builds, parses and XML-serializes a unit-to-host message that reports a beacon's battery level.
 * Both constructors declare the same fields in the same order: short code buffer, battery byte,
 * reserved buffer and timestamp. The builder fills them and calls FieldsToBuffer, while the parser
 * leaves them empty and calls BufferToFields. Each setter rewrites the buffer after changing its
 * field, and IsValid adds a timestamp check to the base check.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;

using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
	public class U2HBeaconBatteryLevelMessage : BaseU2HMessage, IU2HBeaconBatteryLevelMessageModifier
	{
		#region Constants
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.BeaconBatteryLevel.Command;
		/// <summary>
		/// The size is fixed, so every instance declares the same length whatever values are
		/// passed.
		/// </summary>
		protected static readonly int UNIT_U2H_BEACON_BATTERY_LEVEL_MESSAGE_SIZE = 1 +
																				  Fields.BeaconShortCode.Size +
																				  Fields.BatteryLevel.Size +
																				  Fields.Reserved.Size +
																				  6;
		#endregion // Constants


		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H.U2HBeaconBatteryLevelMessage"/> class.
		/// </summary>
		public U2HBeaconBatteryLevelMessage() 
			: this(0, 
				new byte[Fields.BeaconShortCode.Size],
                0,
                DateTime.MinValue)
		{
		}
        #endregion // Constructors


        #region Public Methods

        /// <summary>
        /// Generate U2HBeaconBatteryLevelMessage message.
        /// </summary>
        /// <param name="uiUnitId">Unit RF ID</param>
        /// <param name="beaconShortCode">Beacon Short Code</param>
        /// <param name="batteryLevel">The battery level.</param>
        /// <param name="timeStamp">Time stamp according to receiving U3 GPS</param>
        public U2HBeaconBatteryLevelMessage(uint uiUnitId, byte[] beaconShortCode, byte batteryLevel, DateTime timeStamp)
			: base
            (
                COMMAND,
                (short)UNIT_U2H_BEACON_BATTERY_LEVEL_MESSAGE_SIZE,
                uiUnitId,
                false
            )
        {

            #region Fields

			// The short code is stored as given; the default constructor passes a zero-filled
			// array of BeaconShortCode.Size bytes.
			AddField(new UnitMessageFieldBuffer(Fields.BeaconShortCode, beaconShortCode));
			AddField(new UnitMessageFieldByte(SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.BatteryLevel.Name, batteryLevel));
			// Reserved carries no content when the message is built, and WriteXml also writes it
			// as an empty attribute.
			AddField(new UnitMessageFieldBuffer(Fields.Reserved, null));
            // The default constructor passes DateTime.MinValue here, so such an instance fails
            // IsValidTimeStamp, and therefore IsValid, until a real time is set.
            AddField(new TimeStampField(timeStamp));

            #endregion

			FieldsToBuffer();
    	}

        /// <summary>
        /// Initializes a new instance of the <see cref="SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H.U2HBeaconBatteryLevelMessage"/> class.
        /// </summary>
        /// <param name="beaconBatteryLevelMessage">return this message.</param>
        public U2HBeaconBatteryLevelMessage(byte[] beaconBatteryLevelMessage)
            : base
                (
                    COMMAND,
                    beaconBatteryLevelMessage,
                    false
                )
        {
            #region Fields

            // Empty fields in the builder's order, filled from the received bytes by
            // BufferToFields.
            AddField(new UnitMessageFieldBuffer(Fields.BeaconShortCode, null));
            AddField(new UnitMessageFieldByte(SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.BatteryLevel.Name));
            AddField(new UnitMessageFieldBuffer(Fields.Reserved, null));
            // The field is named "TimeStamp", the key that the TimeStamp property and the XML
            // attribute use.
            AddField(new TimeStampField("TimeStamp"));

            #endregion

            BufferToFields();
        }

        #endregion


		#region Interface and Message Fields
		/// <summary>
		/// The setter replaces the raw short code and rewrites the buffer; ReadXml calls it with
		/// the Base64-decoded attribute.
		/// </summary>
		public byte[] BeaconShortCodeBuffer
		{
			get
			{
				 return (byte[])this[Fields.BeaconShortCode.Name].GetValue();
			}
			set
			{
				 ((UnitMessageFieldBuffer)this[Fields.BeaconShortCode.Name]).SetValue(value);
				 FieldsToBuffer();
			}
		}
        public string BeaconShortCode
        {
            get
            {
                // Decodes with the platform's default encoding, so a zero-filled default code
                // gives NUL characters rather than an empty string.
                return System.Text.Encoding.Default.GetString(this.BeaconShortCodeBuffer);
            }
        }

        public byte BatteryLevel
		{
			get
			{
				return (byte)this[Fields.BatteryLevel.Name].GetValue();
			}
			set
			{
				((UnitMessageFieldByte)this[Fields.BatteryLevel.Name]).SetValue(value);
				FieldsToBuffer();
			}
		}
        #endregion // Interface and Message Fields


        #region IMessage Implementation

        /// <summary>
        /// return 'false' if the base message,
        /// or the <see cref="TimeStamp"/> is not valid;
        /// <b>true</b> otherwise.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return (base.IsValid && IsValidTimeStamp);
            }
        }
        #endregion // IMessage Implementation

        public DateTime TimeStamp
        {
            get
            {
                return (DateTime)this["TimeStamp"].GetValue();
            }
            set
            {
                ((ITimeStampField)this["TimeStamp"]).SetDate(value);
                FieldsToBuffer();
            }
        }

        public bool IsValidTimeStamp
        {
            // MinValue and MaxValue both count as unset, so a default-constructed instance reports
            // false.
            get { return (!DateTime.Equals(DateTime.MinValue, TimeStamp) && !DateTime.Equals(DateTime.MaxValue, TimeStamp)); }
        }

        #region Implementation of IXmlSerializable

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            // Attributes are read from the command element in the order WriteXml writes them, and
            // each setter rewrites the buffer as it goes.
            reader.ReadToElement(U2HBeaconBatteryLevelMessage.COMMAND.Name);
            // The short code is decoded from Base64, matching the encoding WriteXml uses.
            this.BeaconShortCodeBuffer = System.Convert.FromBase64String(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.BeaconShortCode.Name));
            this.BatteryLevel = byte.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.BatteryLevel.Name));
            string reserved = reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields.Reserved.Name);
            // Parsed with the invariant culture, as WriteXml writes it, so it reads back on any machine.
            DateTime h_timeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
            this.TimeStamp = h_timeStamp;
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(COMMAND.Name);
            // Base64 keeps arbitrary short-code bytes intact inside an attribute value.
            writer.WriteAttributeString(Fields.BeaconShortCode.Name, System.Convert.ToBase64String(this.BeaconShortCodeBuffer));
            writer.WriteAttributeString(Fields.BatteryLevel.Name, this.BatteryLevel.ToString());
            writer.WriteAttributeString(Fields.Reserved.Name, string.Empty);
            // Written with the invariant culture, which is how ReadXml parses it back.
            writer.WriteAttributeString("TimeStamp", this.TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        #endregion
    }
}
