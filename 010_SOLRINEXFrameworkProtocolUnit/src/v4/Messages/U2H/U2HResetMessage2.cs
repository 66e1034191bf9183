/*
 * Represents the unit's shorter reset notice, whose only data is a timestamp. U2HDefaultMessage
 * handles the field and the buffer, and this class adds the XML form of the timestamp.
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
    /// Unit reset notice of the shorter layout (Reset2, 12 characters): a timestamp without the reset cause.
    /// </summary>
    public class U2HResetMessage2 : U2HDefaultMessage
    {
        public static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.Reset2.Command;

        /// <summary>
        /// Uses unit id 0 and the current local time; ReadXml can replace the timestamp afterwards.
        /// </summary>
        public U2HResetMessage2()
            : this(0, DateTime.Now)
        {
        }

        public U2HResetMessage2(uint uiUnitId, DateTime dtTimeStamp)
            : base(uiUnitId, COMMAND, COMMAND.DataLength, dtTimeStamp)
        {
        }

        public U2HResetMessage2(byte[] bytarMessage)
            : base(COMMAND, bytarMessage)
        {
        }

        #region IXmlSerializable Members

        /// <summary>
        /// Reads the base content, moves to the element named after the command and parses the
        /// timestamp with the invariant culture used by WriteXml.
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
            // The invariant culture keeps the written text parseable by ReadXml on any locale.
            writer.WriteAttributeString(TIME_STAMP_FIELD_NAME, TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        #endregion
    }
}
