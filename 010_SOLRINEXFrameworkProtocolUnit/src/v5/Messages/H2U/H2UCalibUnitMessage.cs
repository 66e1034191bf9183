/*
 * Host-to-unit message with no fields beyond the common envelope, tied to the CalibUnit table
 * entry, which gives id 0x0A and data length 1.
 */
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U
{
    /// <summary>
    /// 	<para>v5 CalibUnit message.</para>
    /// </summary>
    public class H2UCalibUnitMessage : BaseH2UMessage, IH2UCalibUnitMessage
    {

        /// <summary>
        /// Read from the shared table so that id and data length match the H2UMessages entry.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.CalibUnit.Command;

        #region Overrides

        /// <summary>
        /// Passing true serializes at once, so the buffer and checksum are ready on return.
        /// </summary>
        public H2UCalibUnitMessage(uint uiUnitId = 0) : base(COMMAND, COMMAND.DataLength, uiUnitId, true)
        {

        }

        /// <summary>
        /// Parses the given buffer in the constructor; the unit id stays 0.
        /// </summary>
        public H2UCalibUnitMessage(byte[] msgBuffer) : base(COMMAND, msgBuffer, 0, true)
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

            // The empty element follows the closed root element, and ReadXml moves to it by the
            // command name.
            writer.WriteStartElement(COMMAND.Name); // Message Type
            writer.WriteEndElement(); // Message Type
        }

        #endregion
    }
}
