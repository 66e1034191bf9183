/*
 * Models the unit-to-host RegisterUnitIMEI message, which carries a firmware version, a fixed-size
 * IMEI hash, the IMSI and serial number as fixed-width strings, and a timestamp. The value
 * constructor validates its inputs, pads the strings, adds the five fields and serializes them
 * with FieldsToBuffer. The buffer constructor declares the same five fields in the same order with
 * fixed sizes and fills them with BufferToFields, so both paths expose matching fields. Every
 * private setter rewrites the buffer after changing its field, which keeps buffer and fields in
 * step while ReadXml assigns values.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Commands;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using System;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using System.Xml;
using System.Globalization;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    public class U2HRegisterUnitIMEIMessage : BaseU2HMessage, IU2HRegisterUnitIMEIMessage
    {
        #region Members
        /// <summary>
        /// The command's fixed DataLength is passed to the base as the message length, because
        /// every field here has a fixed size and no variable-length data is added.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.RegisterUnitIMEI.Command;       
        #endregion Members

        #region Init

        /// <summary>
        /// Creates a U2HRegisterUnitIMEIMessage message that has incomplete buffer. 
        /// Use FieldsToBuffer() for preparing buffer.
        /// </summary>
        public U2HRegisterUnitIMEIMessage()
            : this(0, 0, new byte[IMEIHashCode.Size], string.Empty, string.Empty, DateTime.Now)
        { }

        /// <summary>
        /// Creates a U2H RegisterUnitIMEI message.
        /// </summary>
        /// <param name="uiUnitId">The unit ID that supplied the respective message.</param>
        /// <param name="iFwVersion">The unit's firmware version</param>
        /// <param name="byIMEIHash">The unit's IMEI hash.</param>
        /// <param name="sUnitIMSI">The unit's IMSI.</param>
        /// <param name="sUnitSN">The unit's serial number.</param>
        /// <param name="dtTimeStamp">The message's time stamp.</param>
        public U2HRegisterUnitIMEIMessage(uint uiUnitId, int iFwVersion, byte[] byIMEIHash, string sUnitIMSI, string sUnitSN, DateTime dtTimeStamp)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
        {
            #region Validation
            // The null check has to come before the Length check below, which would otherwise fail
            // with a NullReferenceException instead of the protocol exception.
            if (byIMEIHash == null)
            { // Should never happen...
                throw new SOLRINEXProtocolException("Message creation fail, IMEI hash code is a mandatory parameter.");
            }
            // The hash must be exactly IMEIHashCode.Size bytes, while the two strings below only
            // have an upper limit and are padded afterwards.
            if (byIMEIHash.Length != IMEIHashCode.Size)
            {
                throw new SOLRINEXProtocolException(string.Format("Message creation fail, IMEI hash code must be {0} bytes long.", IMEIHashCode.Size));
            }
            // Strings that are too long are rejected, never truncated; the strings get no null
            // check, so a null IMSI or serial number throws when its Length is read.
            if (sUnitIMSI.Length > v5.Message.Fields.UnitIMSI.Size)
            {
                throw new SOLRINEXProtocolException(string.Format("Message creation fail, IMSI value can not exceed {0} characters.", v5.Message.Fields.UnitIMSI.Size));
            }
            if (sUnitSN.Length > v5.Message.Fields.UnitSN.Size)
            {
                throw new SOLRINEXProtocolException(string.Format("Message creation fail, Unit serial number can not exceed {0} characters.", v5.Message.Fields.UnitSN.Size));
            }
            #endregion
            #region SetValue customization
            // PadRight adds trailing spaces up to the field size, so a 10-character IMSI in a
            // 15-character field becomes those 10 characters followed by 5 spaces, and the string
            // field always gets exactly Size characters.
            sUnitIMSI = sUnitIMSI.PadRight((int)v5.Message.Fields.UnitIMSI.Size);
            sUnitSN = sUnitSN.PadRight((int)v5.Message.Fields.UnitSN.Size);
            #endregion
            AddField(new UnitMessageFieldInt(v5.Message.Fields.FirmwareVersion.Name, iFwVersion));
            AddField(new UnitMessageFieldBuffer(IMEIHashCode.Name, byIMEIHash));
            AddField(new UnitMessageFieldString(v5.Message.Fields.UnitIMSI.Name, v5.Message.Fields.UnitIMSI.Size, sUnitIMSI));
            AddField(new UnitMessageFieldString(v5.Message.Fields.UnitSN.Name, v5.Message.Fields.UnitSN.Size, sUnitSN));
            // The TimeStampField made from a DateTime is keyed as "TimeStamp", which the
            // accessors, the buffer constructor and the XML attribute all rely on.
            AddField(new TimeStampField(dtTimeStamp));
            FieldsToBuffer();
        }
        /// <summary>
        /// Creates a U2H RegisterUnitIMEI message from a raw buffer, received from SIGFOX server (after decoding).
        /// </summary>
        /// <param name="buffMessage">The raw buffer.</param>
        public U2HRegisterUnitIMEIMessage(byte[] buffMessage)
            : base(COMMAND, buffMessage, false)
        {
            AddField(new UnitMessageFieldInt(v5.Message.Fields.FirmwareVersion.Name));
            // Unlike the value constructor, every size comes from the field definitions, so the
            // buffer is read with the same fixed layout regardless of its content.
            AddField(new UnitMessageFieldBuffer(IMEIHashCode.Name, (int)IMEIHashCode.Size));
            AddField(new UnitMessageFieldString(v5.Message.Fields.UnitIMSI.Name, v5.Message.Fields.UnitIMSI.Size, v5.Message.Fields.UnitIMSI.Size));
            AddField(new UnitMessageFieldString(v5.Message.Fields.UnitSN.Name, v5.Message.Fields.UnitSN.Size, v5.Message.Fields.UnitSN.Size));
            // The literal name must match the "TimeStamp" key used by the TimeStamp and
            // IsValidTimeStamp accessors.
            AddField(new TimeStampField("TimeStamp"));
            BufferToFields();
        }

        #endregion Init

        #region Public Accessors

        /// <summary>
        /// Gets or sets the time stamp of this message.
        /// </summary>
        public DateTime TimeStamp
        {
            get { return (DateTime)this["TimeStamp"].GetValue(); }
            set { ((TimeStampField)this["TimeStamp"]).SetValue(value); FieldsToBuffer(); }
        }

        /// <summary>
        /// Indicates if the message time stamp is valid.
        /// </summary>
        public bool IsValidTimeStamp { get { return ((ITimeStampField)this["TimeStamp"]).IsValid; } }

        /// <summary>
        /// Gets the unit's IMEI hash value.
        /// </summary>
        public byte[] IMEIHash
        {
            get { return (byte[])this[IMEIHashCode.Name].GetValue(); }
            private set { ((UnitMessageFieldBuffer)this[IMEIHashCode.Name]).SetValue(value); FieldsToBuffer(); }
        }
        /// <summary>
        /// Gets the unit's IMSI.
        /// </summary>
        public string UnitIMSI
        {
            get { return this[v5.Message.Fields.UnitIMSI.Name].GetValue() as string; }
            private set { ((UnitMessageFieldString)this[v5.Message.Fields.UnitIMSI.Name]).SetValue(value, false); FieldsToBuffer(); }
        }
        /// <summary>
        /// Gets the unit's serial number.
        /// </summary>
        public string UnitSN
        {
            get { return this[v5.Message.Fields.UnitSN.Name].GetValue() as string; }
            private set { ((UnitMessageFieldString)this[v5.Message.Fields.UnitSN.Name]).SetValue(value, false); FieldsToBuffer(); }
        }

        /// <summary>
        /// Gets the unit's firmware version.
        /// </summary>
        public int FirmwareVersion
        {
            get { return (int)this[v5.Message.Fields.FirmwareVersion.Name].GetValue(); }
            private set { ((UnitMessageFieldInt)this[v5.Message.Fields.FirmwareVersion.Name]).SetValue(value); FieldsToBuffer(); }
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // Each assignment goes through a private setter that calls FieldsToBuffer, so the
            // buffer is rebuilt after every attribute. A missing attribute makes int.Parse throw
            // ArgumentNullException.
            FirmwareVersion = int.Parse(reader.GetAttribute(v5.Message.Fields.FirmwareVersion.Name));
            // Base64 reverses the encoding WriteXml uses for the raw hash bytes.
            IMEIHash = Convert.FromBase64String(reader.GetAttribute(IMEIHashCode.Name));
            // The setters do not pad, so the strings are stored exactly as they appear in the XML.
            UnitIMSI = reader.GetAttribute(v5.Message.Fields.UnitIMSI.Name);
            UnitSN = reader.GetAttribute(v5.Message.Fields.UnitSN.Name);
            string sTimeStamp = reader.GetAttribute("TimeStamp");
            DateTime dtTimeStamp;
            // The round-trip "o" pattern that WriteXml emits is tried first with RoundtripKind, so
            // the DateTimeKind and offset survive. Any other text falls back to DateTime.Parse
            // under the current culture, which throws FormatException if that also fails, or
            // ArgumentNullException if the attribute is missing.
            if (!DateTime.TryParseExact(sTimeStamp, "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out dtTimeStamp))
            {
                dtTimeStamp = DateTime.Parse(sTimeStamp);
            }
            TimeStamp = dtTimeStamp;
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(v5.Message.Fields.FirmwareVersion.Name, FirmwareVersion.ToString());
            // Binary data cannot go into an attribute as it is, so the hash is written as Base64
            // text.
            writer.WriteAttributeString(IMEIHashCode.Name, Convert.ToBase64String(IMEIHash));
            writer.WriteAttributeString(v5.Message.Fields.UnitIMSI.Name, UnitIMSI);
            writer.WriteAttributeString(v5.Message.Fields.UnitSN.Name, UnitSN);
            // The "o" format with the invariant culture produces ISO 8601 text that the
            // TryParseExact call in ReadXml matches exactly, whatever the local culture.
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString("o", CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        #endregion
    }
}
