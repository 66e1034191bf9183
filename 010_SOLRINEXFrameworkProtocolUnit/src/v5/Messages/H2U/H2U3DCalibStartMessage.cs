/*
 * Host-to-unit message with no fields beyond the common envelope, tied to the Calib3DStart table
 * entry, which gives id 0x08 and data length 1.
 */
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U
{
    /// <summary>
    /// 	<para>v5 Calibration Start message.</para>
    /// </summary>
    public class H2U3DCalibStartMessage : BaseH2UMessage, IH2U3DCalibStartMessage
    {

        /// <summary>
        /// Taking the shared table entry keeps this class's id and data length in step with
        /// H2UMessages.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.Calib3DStart.Command;

        #region Overrides

        public H2U3DCalibStartMessage(uint uiUnitId = 0) : base(COMMAND, COMMAND.DataLength, uiUnitId, true)
        {

        }

        /// <summary>
        /// Parses the received buffer at once; the unit id stays 0.
        /// </summary>
        public H2U3DCalibStartMessage(byte[] msgBuffer) : base(COMMAND, msgBuffer, 0, true)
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

            // This empty element is written after the base root element has closed, and ReadXml
            // finds it by the command name.
            writer.WriteStartElement(COMMAND.Name); // Message Type
            writer.WriteEndElement(); // Message Type
        } 

        #endregion
    }
}
