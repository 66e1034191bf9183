using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Base.Serialization;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    /// <summary>
    /// U2H ReadyToFlash message.<br></br>
    /// This message is used by the unit to notify the server that it is ready to receive a package and start the process of firmware upgrading/rollback.<br></br>
    /// The message doesn't contains any other parameters.
    /// </summary>
    public class U2HReadyToFlashMessage : U2HDefaultMessage, IU2HReadyToFlashMessage
    {
        #region Members
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.ReadyToFlash.Command;
        #endregion Members

        #region Init

        /// <summary>
        /// Creates a U2H ReadyToFlash message.
        /// </summary>
        /// <param name="uiUnitId">The unit ID of the respective message.</param>
        /// <param name="timepstamp">The message time stamp</param>
        public U2HReadyToFlashMessage(uint uiUnitId, DateTime timepstamp)
            : base(uiUnitId, COMMAND, COMMAND.DataLength, timepstamp)
        { }

        /// <summary>
        /// Creates a U2H ReadyToFlash message.
        /// </summary>
        public U2HReadyToFlashMessage() : this(0, DateTime.Now)
        { }

        /// <summary>
        /// Creates a U2H ReadyToFlash message from a raw buffer, received from SIGFOX server (after decoding).
        /// </summary>
        /// <param name="msgBuffer">The raw buffer, after decoding was used (if applicable).</param>
        public U2HReadyToFlashMessage(byte[] msgBuffer)
            : base(COMMAND, msgBuffer)
        { }
        #endregion
        /// <summary>
        /// No attributes are read: the element only marks the command, and the base class reads the
        /// shared fields first.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            // An empty element is written so that ReadXml can find it by the command name.
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteEndElement();
        }
    }
}
