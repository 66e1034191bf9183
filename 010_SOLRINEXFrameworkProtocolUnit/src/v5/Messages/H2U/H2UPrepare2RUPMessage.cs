using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using System.Xml;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U
{
    /// <summary>
    /// Message telling a unit to prepare for a remote upgrade; it has no fields of its own beyond
    /// the base.
    /// </summary>
    public class H2UPrepare2RUPMessage : BaseH2UMessage, IH2UPrepare2RUPMessage
    {
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.Prepare2RUP.Command;

        #region Constructor(s)

        /// <summary>
        /// Creates and empty message
        /// </summary>
        public H2UPrepare2RUPMessage(uint uiUnitId=0)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, true)
        { }

        /// <summary>
        /// Creates and empty message, then fills it using the given buffer
        /// </summary>
        public H2UPrepare2RUPMessage(byte[] msgBuffer)
            : base(COMMAND, msgBuffer, 0, true)
        { }

        #endregion

        #region Xml Serialization

        /// <summary>
        /// Generates an object from its XML representation.
        /// </summary>
        /// <param name="reader">The System.Xml.XmlReader stream from which the object is deserialized.</param>
        public override void ReadXml(XmlReader reader)
        {
            // Only an empty element named after the command is read or written, because the
            // message carries no fields of its own.
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
        }

        /// <summary>
        /// Converts an object into its XML representation.
        /// </summary>
        /// <param name="writer">The System.Xml.XmlWriter stream to which the object is serialized. </param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteEndElement();
        }

        #endregion
    }
}
