/*
 * Wraps the start-installation unit-to-host message, whose only payload is a status byte held as
 * the base data message's Data value. Three flag properties each test one bit of that byte, and
 * the XML methods store the byte as a decimal Status attribute.
 */
#region Using

using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages.U2H
{
    public class U2HStartInstallationMessage : U2HAbstractDataMessage,
        IU2HStartInstallationMessage
    {
        #region Constructor Methods

        public U2HStartInstallationMessage() : this(0, 0)
        {

        }

        public U2HStartInstallationMessage(uint uiUnitId, byte byStatus) : base(COMMAND, uiUnitId, byStatus)
        {

        }

        public U2HStartInstallationMessage(byte[] bytarStartInstallMessage) : base(COMMAND, bytarStartInstallMessage)
        {
            
        }

        #endregion


        #region Properties

        public byte Status
        {
            get { return Data; }
            private set { Data = value; }
        }


        public bool Calibration
        {
            // Bit 0 gives Calibration, bit 1 gives GPS and bit 2 gives GPRS. For example, status 5
            // (binary 101) sets Calibration and GPRS but not GPS.
            get { return (Status & 0x01) == 0x01; }
        }


        public bool GPS
        {
            get { return (Status & 0x02) == 0x02; }
        }


        public bool GPRS
        {
            get { return (Status & 0x04) == 0x04; }
        }

        #endregion


        #region IXmlSerializable Members

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement("StartInstall");
            // Parses the decimal text written by WriteXml; a value above 255 throws an
            // OverflowException.
            Status = byte.Parse(reader.GetAttribute("Status"));
        }


        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement("StartInstall");
            writer.WriteAttributeString("Status", Status.ToString());
            writer.WriteEndElement();
        }


        #endregion
        #region Constants

        public static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.StartInstallation.Command;
        #endregion
    }
}
