/*
 * Represents a unit-to-host tampering report whose single data byte and timestamp are stored by
 * U2HAbstractDataMessage. This class only supplies the command and exposes the byte as
 * TamperingState. It adds no fields and has no ConstantSize override, so its size and buffer
 * handling come from the base.
 */
namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    using System;
    using System.Xml;
    using System.Xml.Serialization;

    using SOLRINEX.Framework.Protocol.Base.Message;
    using SOLRINEX.Framework.Protocol.Base.Serialization;
    using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
    using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
    using SOLRINEX.Framework.Protocol.Unit.v6.Message;
    using SOLRINEX.Framework.Utils.Time;

    public class U2HTamperingUnitMessage : U2HAbstractDataMessage, IU2HTamperingUnitMessage
    {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.TamperingUnit.Command;

        public U2HTamperingUnitMessage()
            : this(0u, (byte)0, FastDateTime.Now)
        {
        }

        public U2HTamperingUnitMessage(uint uiUnitId, byte byteData, DateTime dtTimeStamp) 
            : base(COMMAND, uiUnitId, byteData, dtTimeStamp)
        {
        }

        public U2HTamperingUnitMessage(byte[] bytarTamperingUnitMessage)
            : base(COMMAND, bytarTamperingUnitMessage)
        {
        }

        /// <summary>
        /// Alias for the base Data byte; the private setter is used only by ReadXml.
        /// </summary>
        public byte TamperingState
        {
            get
            {
                return Data;
            }
            private set
            {
                Data = value;
            }
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // byte.Parse throws for a missing attribute or for a value above 255.
            TamperingState = byte.Parse(reader.GetAttribute(Fields.TamperingState.Name));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.TamperingState.Name, TamperingState.ToString());
            writer.WriteEndElement();
        }
    }
}
