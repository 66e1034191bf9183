/*
 * Represents the unit's modem software reset notice, whose only data is a timestamp.
 * U2HDefaultMessage handles the field and the buffer, and this class adds the XML form of the
 * timestamp.
 */
using System;
using System.Globalization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages.U2H
{
    /// <summary>
    /// Modem software reset notice carrying only a timestamp (as the hardware reset notice).
    /// </summary>
    public class U2HModemSWResetMessage : U2HDefaultMessage
    {
        public static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.ModemSWReset.Command;

        /// <summary>
        /// Uses unit id 0 and the current local time; ReadXml can replace the timestamp afterwards.
        /// </summary>
        public U2HModemSWResetMessage()
            : this(0, DateTime.Now)
        {
        }

        public U2HModemSWResetMessage(uint uiUnitId, DateTime dtTimeStamp)
            : base(uiUnitId, COMMAND, COMMAND.DataLength, dtTimeStamp)
        {
        }

        public U2HModemSWResetMessage(byte[] bytarMessage)
            : base(COMMAND, bytarMessage)
        {
        }

        #region IXmlSerializable Members

        /// <summary>
        /// Reads the base content first, moves to the element named after the command and then
        /// parses the timestamp attribute with the invariant culture, which matches the format
        /// WriteXml writes.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(Command.Name);
            TimeStamp = DateTime.Parse(reader.GetAttribute(TIME_STAMP_FIELD_NAME), CultureInfo.InvariantCulture);
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(Command.Name);
            // The invariant culture keeps the text readable by ReadXml whatever the machine's
            // locale is.
            writer.WriteAttributeString(TIME_STAMP_FIELD_NAME, TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        #endregion
    }
}
