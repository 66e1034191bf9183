#region Using Directives

using System;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Utils.Time;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    /// <summary>
    /// Message defintion
    /// 
    /// The U2HGetRTCMessage Class inherits from U2HDefaultMessage and implements IU2HGetRTCMessage .
    /// 
    /// The U2HGetRTCMessage class contains support to send the relevant data 
    /// embedded within the message buffer to the UDH.
    /// </summary>
    [XmlRoot("GetRTC")]
    public class U2HGetRTCMessage : U2HDefaultMessage, IU2HGetRTCMessage
    {
        #region Fields

        /// <summary>
        /// This message carries no payload fields of its own; the command, unit ID and timestamp
        /// all live in the default message base.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.GetRTC.Command;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="U2HGetRTCMessage"/> class.
        /// </summary>
        public U2HGetRTCMessage() : this(0, FastDateTime.Now)
        {
        }

        /// <summary>
        /// Constructor called by factory
        /// </summary>
        /// <param name="uiUnitId">The unit ID</param>
        /// <param name="timepstamp">Timestamp</param>
        public U2HGetRTCMessage(uint uiUnitId, DateTime timepstamp)
            : base(uiUnitId, COMMAND, COMMAND.DataLength, timepstamp)
        {
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="msgBuffer">MsgBuffer</param>
        public U2HGetRTCMessage(byte[] msgBuffer)
            : base(COMMAND, msgBuffer)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the read.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            // An empty element marks the message type; there are no attributes to read.
            reader.ReadToElement(COMMAND.Name);
        }

        /// <summary>
        /// Writes the write.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public override void WriteXml(XmlWriter writer)
        {
            // WriteXml emits the base header and then an empty element named after the command,
            // matching what ReadXml expects.
            base.WriteXml(writer);

            writer.WriteStartElement(COMMAND.Name);
            writer.WriteEndElement();
        }

        #endregion
    }
}
