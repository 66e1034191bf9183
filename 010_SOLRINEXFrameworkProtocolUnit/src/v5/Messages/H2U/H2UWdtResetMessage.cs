using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.EventTree;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.ComponentAce;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U
{
    #region H2UWdtResetMessage
    /// <summary>
    /// This class represents the H2U WdtReset message .<br />
    /// This message will be sent from the H2U upon WDT reset requests, which are sent by the units to the H2U. 	
    /// Message Fields:
    /// - UnitId	
    /// </summary>
    public class H2UWdtResetMessage : BaseH2UMessage, IH2UWdtResetMessage
    {
        #region Private Fields, Properties & Methods

        /// <summary>
        /// This value is used to define the command of the H2U WdtReset message.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.WdtReset.Command;

        #endregion

        #region Public APIs

        #region Constructors

        /// <summary>
        /// Default constructor, it will create new empty (format) H2U WdtReset message.	
        /// </summary>
        public H2UWdtResetMessage(uint uiUnitId = 0)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, true)
        {
        }

        /// <summary>	
        /// Constructor for H2U WdtReset message.				
        /// Constructs a message from a given buffer which represent this message.						
        /// </summary>
        /// <param name="msgBuffer">Message buffer of this message.</param>
        public H2UWdtResetMessage(byte[] msgBuffer)
            : base(COMMAND, msgBuffer, 0, true)
        {
        }

        #endregion
        #region IXmlSerializable Interface Implementation

        /// <summary>								
        /// Reads an H2U WdtReset message from its XML representation.							
        /// </summary>
        /// <param name="reader">The XML reader.</param>
        public override void ReadXml(XmlReader reader)
        {
            // The order here must match WriteXml: the base part first, then the empty command
            // element.
            base.ReadXml(reader);

            reader.ReadToElement(COMMAND.Name);
        }

        /// <summary>								
        /// Writes an H2U WdtReset message to an XML representation.							
        /// </summary>
        /// <param name="writer">The XML writer.</param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            // The element carries no attributes; it only marks the command, since this message has
            // no fields of its own.
            writer.WriteStartElement(COMMAND.Name);

            writer.WriteEndElement();
        }

        #endregion

        #endregion
    }
    #endregion
}
