/*
 * Represents the unit's end-of-installation report: a single status byte whose low three bits flag
 * calibration, GPS and GPRS. Storage and encoding come from U2HAbstractDataMessage through its
 * Data member. This class only names the bits and maps the byte to an EndInstall XML element.
 */
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages.U2H
{
    public class U2HEndInstallationMessage : U2HAbstractDataMessage, IU2HEndInstallationMessage
    {
        #region Consts

        public static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.EndInstallation.Command;

        #endregion // Consts

        #region Constructors

        public U2HEndInstallationMessage()
            : this(0, 0)
        {
        }

        public U2HEndInstallationMessage(uint uiUnitId, byte byteStatus)
            : base(COMMAND, uiUnitId, byteStatus)
        {
        }

        public U2HEndInstallationMessage(byte[] bytarEndInstallMessage)
            : base(COMMAND, bytarEndInstallMessage)
        {
        }

        #endregion // Constructors

        #region IU2HEndInstallationMessage Members

        /// <summary>
        /// Status is the same byte as Data; its setter is private, so only ReadXml changes it after
        /// construction.
        /// </summary>
        public byte Status
        {
            get { return Data; }
            private set { Data = value; }
        }

        /// <summary>
        /// Bit 0. For example, Status 5 (binary 101) makes Calibration and GPRS true and GPS false.
        /// </summary>
        public bool Calibration { get { return (Status & 1) == 1; } }

        public bool GPS { get { return (Status & 2) == 2; } }

        public bool GPRS { get { return (Status & 4) == 4; } }

        #endregion // IU2HEndInstallationMessage Members

        #region Overrides of U2HAbstractDataMessage (and BaseMessage)

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement("EndInstall");

            // byte.Parse accepts only 0..255, so an out-of-range attribute throws instead of
            // wrapping.
            Status = byte.Parse(reader.GetAttribute("Status"));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement("EndInstall");

            writer.WriteAttributeString("Status", Status.ToString());

            writer.WriteEndElement();
        }

        #endregion
    }
}
