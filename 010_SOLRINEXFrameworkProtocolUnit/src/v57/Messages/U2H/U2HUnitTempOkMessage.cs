/*
 * Carries the same single temperature byte and timestamp as the over-temperature message, but
 * under the UnitTempOk command. Storage, binary layout and the timestamp all live in
 * U2HAbstractDataMessage; this class names the command, exposes Temperature and writes it as an
 * XML attribute.
 */
using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Utils.Time;
using Fields = SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    public class U2HUnitTempOkMessage : U2HAbstractDataMessage, IU2HUnitTempOkMessage
    {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.UnitTempOk.Command;

        public U2HUnitTempOkMessage()
            : this(0, 0, FastDateTime.Now)
        { }

        /// <summary>
        /// The temperature reading becomes the base class's data byte.
        /// </summary>
        public U2HUnitTempOkMessage(uint uiUnitId, byte bytTemp, DateTime dtTimeStamp)
            : base(COMMAND, uiUnitId, bytTemp, dtTimeStamp)
        { }

        public U2HUnitTempOkMessage(byte[] bytarUnitTempOkMessage)
            : base(COMMAND, bytarUnitTempOkMessage)
        {

        }

        /// <summary>
        /// Reads and writes the base Data byte directly. The setter is private, so only XML loading
        /// changes it.
        /// </summary>
        public byte Temperature
        {
            get { return Data; }
            private set { Data = value; }
        }

        #region Overrides of BaseMessage

        #region Implementation of IXmlSerializable

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // The base reads its part first, then the reader moves to the command element for the
            // attribute. A missing attribute or a value over 255 makes byte.Parse throw.
            Temperature = byte.Parse(reader.GetAttribute(Fields.Temperature.Name));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.Temperature.Name, Temperature.ToString());
            writer.WriteEndElement();
        }

        #endregion
        #endregion
    }
}
