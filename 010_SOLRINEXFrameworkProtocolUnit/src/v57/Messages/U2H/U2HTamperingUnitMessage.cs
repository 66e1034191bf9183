using System;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Utils.Time;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    /// <summary>
    /// Implements the Tampering Unit Message
    /// </summary>
    public class U2HTamperingUnitMessage : U2HAbstractDataMessage,IU2HTamperingUnitMessage
    {
        /// <summary>
        /// Default Ctor for Serializer
        /// </summary>
        public U2HTamperingUnitMessage()
            : this(0, 0,FastDateTime.Now)
        {
        }

        /// <summary>
        /// Creates the message from given data
        /// </summary>
        /// <param name="uiUnitId"></param>
        /// <param name="byteData"></param>
        /// <param name="dtTimeStamp"></param>
        public U2HTamperingUnitMessage(uint uiUnitId, byte byteData,DateTime dtTimeStamp)
            : base(COMMAND, uiUnitId, byteData,dtTimeStamp)
        {
        }

        /// <summary>
        /// Creates the message from received data
        /// </summary>
        /// <param name="bytarTamperingUnitMessage"></param>
        public U2HTamperingUnitMessage(byte[] bytarTamperingUnitMessage)
            : base(COMMAND, bytarTamperingUnitMessage)
        {
        }

        /// <summary>
        /// Gets the state of Unit Tampering
        /// </summary>
        public byte TamperingState
        {
            // The tampering state is the single data byte kept by U2HAbstractDataMessage; the base
            // class owns its layout and size.
            get { return Data; }
            private set
            {
                // Writing goes through the base Data property, so any buffer update is left to the
                // base class.
                Data = value;
            }
        }

        /// <summary>
        /// Read message from XML content
        /// The message type and length are read from BaseMessage
        /// </summary>
        /// <param name="reader"></param>
        public override void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);

            // The base reads its part first; this then moves to this message's own element.
            reader.ReadToElement(COMMAND.Name);

            // The attribute name comes from Fields.TamperingState, and WriteXml uses the same
            // name, so the two stay in step.
            TamperingState = byte.Parse(reader.GetAttribute(Fields.TamperingState.Name));
        }

        /// <summary>
        /// Write message to XML content
        /// The message type and length are written from BaseMessage
        /// </summary>
        /// <param name="writer"></param>
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.TamperingState.Name, TamperingState.ToString());
            writer.WriteEndElement();
        }

        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.TamperingUnit.Command;
    }
}
