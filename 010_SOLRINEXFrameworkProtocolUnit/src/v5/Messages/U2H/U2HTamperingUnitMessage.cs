/*
 * Reports a unit's tampering state as a single data byte with a timestamp. Field layout, encoding
 * and decoding are left to U2HAbstractDataMessage, which receives the command, unit id, byte and
 * timestamp. This class only renames the byte as TamperingState and writes it to XML under the
 * TamperingState field name.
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
    public class U2HTamperingUnitMessage : U2HAbstractDataMessage, IU2HTamperingUnitMessage {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.TamperingUnit.Command;

        public U2HTamperingUnitMessage() : this(0, 0, DateTime.Now) {
        }

        /// <summary>
        /// Hands the byte and timestamp to the base class, which owns the fields and the buffer.
        /// </summary>
        public U2HTamperingUnitMessage(uint uiUnitId, byte byteData, DateTime dtTimeStamp) : base(COMMAND, uiUnitId, byteData, dtTimeStamp) {
        }

        public U2HTamperingUnitMessage(byte[] bytarTamperingUnitMessage) : base(COMMAND, bytarTamperingUnitMessage) {
        }

        /// <summary>
        /// Alias for the base Data byte. The private setter, used only by ReadXml, goes through
        /// Data, so the base class decides how the buffer is updated.
        /// </summary>
        public byte TamperingState {
            get { return Data; }
            private set { Data = value; }
        }

        /// <summary>
        /// After the base content, reads the byte from the command's element. byte.Parse throws if
        /// the attribute is missing or outside 0 to 255.
        /// </summary>
        public override void ReadXml(XmlReader reader) {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);

            TamperingState = byte.Parse(reader.GetAttribute(Message.Fields.TamperingState.Name));
        }

        public override void WriteXml(XmlWriter writer) {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);

            writer.WriteAttributeString(Message.Fields.TamperingState.Name, TamperingState.ToString());
            writer.WriteEndElement();
        }
    }
}
