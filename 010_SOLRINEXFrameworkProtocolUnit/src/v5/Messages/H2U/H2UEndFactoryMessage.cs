/*
 * Host-to-unit message with no fields beyond the common envelope, tied to the EndFactory table
 * entry, which gives id 0x13 and data length 1.
 */
using System.Xml;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U
{
    /// <summary>
    /// 	<para>v5 H2UEndFactory message.</para>
    /// </summary>
    public class H2UEndFactoryMessage : BaseH2UMessage, IH2UEndFactoryMessage
    {

        /// <summary>
        /// Taken from the shared table entry, keeping this class's id and data length equal to the
        /// H2UMessages values.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.EndFactory.Command;

        #region Overrides

        /// <summary>
        /// Passing true builds the buffer, checksum byte included, inside the constructor.
        /// </summary>
        public H2UEndFactoryMessage(uint uiUnitId = 0)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, true)
        {

        }

        /// <summary>
        /// Fields are read from the buffer immediately; the unit id is 0.
        /// </summary>
        public H2UEndFactoryMessage(byte[] msgBuffer)
            : base(COMMAND, msgBuffer, 0, true)
        {
        }

        #endregion

        #region XML Serialization

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(COMMAND.Name);
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            // Written after the base root element has closed; ReadXml finds this element by the
            // command name.
            writer.WriteStartElement(COMMAND.Name); // Message Type
            writer.WriteEndElement(); // Message Type
        }

        #endregion
    }
}
