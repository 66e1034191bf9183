using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Commands;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using System;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using System.Xml;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    /// <summary>
    /// This class represents a Reset message.<br />
    /// Its purpose is to provide a mechanism to create, interpret and cast a message easily, without
    /// having to take care of the message fields construction and fields access.
    /// </summary>
    public class U2HResetMessage : U2HAbstractDataMessage, IU2HResetMessage
    {
        #region Members
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.Reset.Command;
        #endregion Members

        #region Init

        /// <summary>
        /// Creates a U2HReset message that has incomplete buffer. 
        /// Use FieldsToBuffer() for preparing buffer.
        /// </summary>
        public U2HResetMessage()
            : this(0, 0, DateTime.Now)
        { }

        /// <summary>
        /// Creates a U2HReset message.
        /// </summary>
        /// <param name="uiUnitId">The unit ID of the respective event.</param>
        /// <param name="bytResetCause">The reset cause.</param>
        /// <param name="dtTimeStamp">The reset's time-stamp.</param>
        public U2HResetMessage(uint uiUnitId, byte bytResetCause, DateTime dtTimeStamp)
            : base(COMMAND, uiUnitId, bytResetCause, dtTimeStamp)
        { }

        /// <summary>
        /// Creates a U2H Reset message from a raw buffer, received from SIGFOX server (after decoding).
        /// </summary>
        /// <param name="bytarResetMessage">The buffer from the server.</param>
        public U2HResetMessage(byte[] bytarResetMessage)
            : base(COMMAND, bytarResetMessage)
        { }

        #endregion Init

        #region Public Accessors
        
        /// <summary>
        /// Gets the reset cause.
        /// </summary>
        public byte ResetCause { get { return Data; } private set { Data = value; } }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // The attribute name is RootCause.Name, not a "ResetCause" name, and WriteXml must use
            // the same key. byte.Parse throws on a missing or out-of-range value.
            ResetCause = byte.Parse(reader.GetAttribute(RootCause.Name));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            // The cause is written as a decimal number, matching the byte.Parse in ReadXml.
            writer.WriteAttributeString(RootCause.Name, ResetCause.ToString());
            writer.WriteEndElement();
        }

        #endregion
    }
}
