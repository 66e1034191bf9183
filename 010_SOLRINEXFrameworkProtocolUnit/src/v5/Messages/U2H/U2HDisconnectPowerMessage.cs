#region Using Directives

using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    /// <summary>
    /// Unit to Host Disconnect Power Message.
    /// </summary>
    /// <remarks>
    /// <para>Message is in <code>BaseUnitU2HMessage</code> class.</para>
    /// <para>See Message format from <code>IUnitU2HBaseMessage</code> class and <code>IUnitU2HDisconnectPowerMessage</code></para>
    /// <para>When creating this message the values are placed in the
    /// buffer.</para>
    /// <example>
    /// <code>
    /// public U2HDisconnectPowerMessage()
    /// public U2HDisconnectPowerMessage(uint uiUnitId, DateTime dtTimeStamp)
    /// public U2HDisconnectPowerMessage(byte[] bytarDisconnectPowerMessage)
    /// </code>
    /// </example>
    /// </remarks>
    public class U2HDisconnectPowerMessage : U2HDefaultMessage,
                                             IU2HDisconnectPowerMessage
    {
        #region Fields

        /// <summary>
        /// The command alone identifies this message. It carries no fields of its own beyond what
        /// U2HDefaultMessage supplies.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.DisconnectPower.Command;

        #endregion

        #region CTORs & dtor

        public U2HDisconnectPowerMessage()
            : this(0, DateTime.Now)
        {
        }


        /// <summary>
        /// All content, including the time stamp, is handled by U2HDefaultMessage.
        /// </summary>
        public U2HDisconnectPowerMessage(uint uiUnitId, DateTime timepstamp) : base(uiUnitId, COMMAND, COMMAND.DataLength, timepstamp)
        {
        }

        /// <summary>
        /// CTOR
        /// </summary>
        /// <param name="msgBuffer"></param>
        public U2HDisconnectPowerMessage(byte[] msgBuffer)
            : base(COMMAND, msgBuffer)
        {
        }

        #endregion

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            // Only moves the reader to this message's element. There are no attributes to read.
            reader.ReadToElement(COMMAND.Name);
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            // Writes an empty element so that ReadXml finds the command element it expects.
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteEndElement();
        }
    }
}
