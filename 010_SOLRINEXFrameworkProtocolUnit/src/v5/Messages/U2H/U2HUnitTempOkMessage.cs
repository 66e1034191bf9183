/*
 * Reports that a unit's temperature is back within range, as a single temperature byte with a
 * timestamp. It has the same shape as the over-temperature message, and the command it passes to
 * U2HAbstractDataMessage, which handles fields and encoding, is the only thing that tells the two
 * apart. XML carries the byte as the Temperature attribute of the command's element.
 */
using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Commands;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H {
    public class U2HUnitTempOkMessage : U2HAbstractDataMessage, IU2HUnitTempOkMessage {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.UnitTempOk.Command;

        public U2HUnitTempOkMessage() : this(0, 0, DateTime.Now) {
        }

        /// <summary>
        /// Passes the temperature byte and timestamp to the base class, which builds the fields and
        /// the buffer.
        /// </summary>
        public U2HUnitTempOkMessage(uint uiUnitId, byte bytTemp, DateTime dtTimeStamp) : 
            base(COMMAND, uiUnitId, bytTemp, dtTimeStamp) {
        }

        public U2HUnitTempOkMessage(byte[] bytarUnitTempOkMessage) : base(COMMAND, bytarUnitTempOkMessage) {
        }

        /// <summary>
        /// Alias for the base Data byte, limited to 0 to 255. The private setter exists for
        /// ReadXml.
        /// </summary>
        public byte Temperature
        {
            get { return Data; }
            private set { Data = value; }
        }

        /// <summary>
        /// Base content first, then the command's element, as WriteXml writes them. byte.Parse
        /// throws if the attribute is missing or out of range.
        /// </summary>
        public override void ReadXml(XmlReader reader) {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);

            Temperature = byte.Parse(reader.GetAttribute(Message.Fields.Temperature.Name));
        }

        public override void WriteXml(XmlWriter writer) {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);

            writer.WriteAttributeString(Message.Fields.Temperature.Name, Temperature.ToString());
            writer.WriteEndElement();
        }
    }
}
