/*
 * Reports that a unit is over temperature, as a single temperature byte with a timestamp. All
 * field handling sits in U2HAbstractDataMessage. This class exposes the byte as Temperature and
 * writes it to XML under the Temperature field name inside the command's element.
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
    public class U2HUnitOverTempMessage : U2HAbstractDataMessage, IU2HUnitOverTempMessage {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.UnitOverTemp.Command;

        public U2HUnitOverTempMessage() : this(0, 0, DateTime.Now) {
        }

        /// <summary>
        /// Passes the temperature byte and timestamp to the base class, which builds the fields and
        /// the buffer.
        /// </summary>
        public U2HUnitOverTempMessage(uint uiUnitId, byte bytTemp, DateTime dtTimeStamp) : 
            base(COMMAND, uiUnitId, bytTemp, dtTimeStamp) {
        }

        public U2HUnitOverTempMessage(byte[] bytarUnitOverTempMessage) : base(COMMAND, bytarUnitOverTempMessage) {
        }

        /// <summary>
        /// Alias for the base Data byte, so the value is limited to 0 to 255. The private setter is
        /// used only by ReadXml.
        /// </summary>
        public byte Temperature {
            get { return Data; }
            private set { Data = value; }
        }

        /// <summary>
        /// Reads the base content, then the command's element. byte.Parse throws on a missing
        /// attribute or a value above 255.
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
