/*
 * Builds and parses the v6 unit-to-host configuration-changed message in the read-response shape:
 * an int start address, a variable-length data buffer and a UnixTimeStampField timestamp after the
 * base header. The value constructor sets the message length to the fixed payload plus the data
 * length. The byte-array constructor gives the data field every byte beyond ConstantSize and fills
 * all fields from the received bytes. Each setter rebuilds the message bytes, and the XML form
 * holds the data as Base64 next to the address and timestamp.
 */
#region

using System;

using System.Globalization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v6.Commands;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v6.Message.Fields;
using SOLRINEX.Framework.Utils.Time;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    public class U2HConfigurationChangedMessage : BaseU2HMessage, IU2HReadResponseMessage
    {
        private static readonly Fields.FieldInfo StartAddressField = Fields.StartAddress;
        #region Static Fields

        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.ConfigurationChanged.Command;

        /// <summary>
        /// The fixed payload is StartAddressField.Size, a literal 4 and one more byte, and the data
        /// buffer is added on top of this.
        /// </summary>
        private static readonly int UNIT_U2H_READ_RESPONSE_MESSAGE_SIZE = StartAddressField.Size +
                                                                           4 +
                                                                           1;
        #endregion

        #region Constructors

        /// <summary>
        /// C'tor של המחלקה
        /// </summary>
        public U2HConfigurationChangedMessage() : this(0, 0, new byte[0], FastDateTime.Now) { }

        /// <summary>
        /// C'tor של המחלקה
        /// </summary>
        public U2HConfigurationChangedMessage(uint uiUnitId,
                                     int iStartAddress,
                                      byte[] bytarData,
                                      DateTime dtTimeStamp)
            : base(COMMAND, (short)(UNIT_U2H_READ_RESPONSE_MESSAGE_SIZE + bytarData.Length), uiUnitId)
        {
            // The base length is this fixed size plus bytarData.Length, cast to short, so the
            // total must stay within a short; for example, 10 data bytes add 10.
            AddField(new UnitMessageFieldInt(StartAddressField.Name, iStartAddress));
            AddField(new UnitMessageFieldBuffer(ResponseData.Name, bytarData));
            // Uses UnixTimeStampField rather than TimeStampField. The TimeStamp setter casts to
            // the same type, so the two must change together.
            AddField(new UnixTimeStampField(dtTimeStamp));
            FieldsToBuffer();
        }

        /// <summary>
        /// C'tor של המחלקה
        /// </summary>
        public U2HConfigurationChangedMessage(byte[] bytarReadResponseMessage)
            : base(COMMAND, bytarReadResponseMessage)
        {
            AddField(new UnitMessageFieldInt(StartAddressField.Name));
            // Data gets the bytes left after the fixed parts: a message 5 bytes longer than
            // ConstantSize yields 5 bytes of Data, and no remainder gives empty data.
            AddField(new UnitMessageFieldBuffer(ResponseData.Name, bytarReadResponseMessage.Length - ConstantSize));
            AddField(new UnixTimeStampField("TimeStamp"));
            BufferToFields();
        }

        #endregion

        #region Properties

        public int StartAddress
        {
            get
            {
                return (int) this[StartAddressField.Name].GetValue();
            }
            // The setter is private, and in this class only ReadXml writes StartAddress and Data
            // after construction.
            private set
            {
                ((UnitMessageFieldInt)this[StartAddressField.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public byte[] Data
        {
            get
            {
                return (byte[]) this[ResponseData.Name].GetValue();
            }
            private set
            {
                ((UnitMessageFieldBuffer)this[ResponseData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Number of data bytes the unit reported.
        /// </summary>
        public byte DataCount
        {
            // The byte cast keeps only the low eight bits of the length, so 300 data bytes report
            // 44 and 256 report 0.
            get { return (byte)Data.Length; }
        }

        /// <summary>
        /// זמן דיווח
        /// </summary>
        public DateTime TimeStamp
        {
            get
            {
                return (DateTime) this["TimeStamp"].GetValue();
            }
            set
            {
                ((UnixTimeStampField)this["TimeStamp"]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// מידע על תקפות חותמת הזמן
        /// </summary>
        public bool IsValidTimeStamp
        {
            get
            {
                return ((ITimeStampField)this["TimeStamp"]).IsValid;
            }
        }

        /// <summary>
        /// גדול ההודעה
        /// </summary>
        public override int ConstantSize
        {
            get
            {
                return base.ConstantSize + UNIT_U2H_READ_RESPONSE_MESSAGE_SIZE;
            }
        }

        #endregion

        #region BaseMessage


        /// <summary>
        /// Reads object data from the XML representation.
        /// Must call ReadToElement method of the XmlReader to read up to the element of the message.
        /// </summary>
        /// <param name="reader">מהווה מקור קריאת האובייקט</param>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(Command.Name);

            // Data is set before StartAddress and TimeStamp, and each assignment rebuilds the
            // message bytes. A missing attribute makes the Base64 decode or the parse throw,
            // leaving the fields assigned before it already changed.
            Data = Convert.FromBase64String(reader.GetAttribute(ResponseData.Name));
            StartAddress = Int32.Parse(reader.GetAttribute(StartAddressField.Name));
            // Parsed with the invariant culture, matching the invariant ToString in WriteXml.
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts an object to its XML representation.
        /// </summary>
        /// <param name="writer">מהווה מקור כתיבת האובייקט</param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(Command.Name);
            // The attribute order here differs from the order ReadXml reads them in, which does no
            // harm because attributes are looked up by name.
            writer.WriteAttributeString(ResponseData.Name, Convert.ToBase64String(Data));
            writer.WriteAttributeString(StartAddressField.Name, StartAddress.ToString());
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        #endregion
    }
}
