/*
 * Host-to-unit message with no fields beyond the common envelope, tied to the BurnImage table
 * entry, which gives id 0x15 and data length 1.
 */
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U
{
    /// <summary>
    /// 	<para>v5 H2UBurnImage message.</para>
    /// </summary>
    public class H2UBurnImageMessage : BaseH2UMessage, IH2UBurnImageMessage
    {

        /// <summary>
        /// Id and data length come from the shared table entry, so the two cannot drift apart.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.BurnImage.Command;

        #region Overrides

        /// <summary>
        /// Passing true builds the full buffer, checksum included, before the constructor returns.
        /// </summary>
        public H2UBurnImageMessage(uint uiUnitId = 0)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, true)
        {

        }

        /// <summary>
        /// Parses the received buffer at once, with the unit id left at 0.
        /// </summary>
        public H2UBurnImageMessage(byte[] msgBuffer)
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

            // Written after the base root element closes, as a sibling that ReadXml locates by the
            // command name.
            writer.WriteStartElement(COMMAND.Name); // Message Type
            writer.WriteEndElement(); // Message Type
        }

        #endregion
    }
}
