using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    /// <summary>
    /// A U2H GetRTC message
    /// </summary>
    public class U2HGetRTCMessage : U2HDefaultMessage, IU2HGetRTCMessage
    {
        #region Members.

        /// <summary>
        /// The message command
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.GetRTC.Command;

        #endregion

        #region C'tor(s).

        /// <summary>
        /// Default ctor
        /// </summary>
        public U2HGetRTCMessage()
            : this(0, DateTime.Now)
        {
            // Nothing to do here
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="uiUnitId">Unit id</param>
        /// <param name="timepstamp">Time stamp</param>
        public U2HGetRTCMessage(uint uiUnitId, DateTime timepstamp)
            : base(uiUnitId, COMMAND, COMMAND.DataLength, timepstamp)
        {
            // Nothing to do here
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="msgBuffer">The message buffer</param>
        public U2HGetRTCMessage(byte[] msgBuffer)
            : base(COMMAND, msgBuffer)
        {
            // Nothing to do here
        }

        #endregion

        #region IXmlSerializable Operations.

        /// <summary>
        /// IXmlSerializable Operations
        /// </summary>
        /// <param name="reader">The xml

        /// <see cref="System.Xml.XmlReader" />
        /// </param>
        public override void ReadXml(System.Xml.XmlReader reader)
        {
            // Call to base.
            base.ReadXml(reader);

            // Read till we get to our command
            reader.ReadToElement(COMMAND.Name);
        }

        /// <summary>
        /// IXmlSerializable Operations
        /// </summary>
        /// <param name="writer">The xml

        /// <see cref="System.Xml.XmlWriter" />
        /// </param>
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            // Call to base
            base.WriteXml(writer);

            // Write the command header
            writer.WriteStartElement(COMMAND.Name);

            // End the command header
            writer.WriteEndElement();
        }

        #endregion
    }
}
