/*
 * Represents the charger over-temperature message from a unit: a one-byte temperature and a
 * timestamp, with U2HAbstractDataMessage doing all field and buffer work. Temperature is only
 * another name for the base Data value. The XML methods add one element named after the command
 * that holds the temperature as an attribute.
 */
using System;
using static SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using System.Xml.Serialization;
using SOLRINEX.Framework.Utils.Time;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    [Serializable]
    [XmlRoot("UI2MU2HChargerOverTempMessage", Namespace="http://www.vendor.example/")] 
    public class U2HChargerOverTempMessage : U2HAbstractDataMessage, IU2HChargerOverTempMessage
    {
        #region CONSTANTS

        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.ChargerOverTemp.Command;

        #endregion // CONSTANTS

        #region CTORs

        /// <summary>
        /// Default instance with unit 0, temperature 0 and the current time; ReadXml fills it
        /// afterwards.
        /// </summary>
        public U2HChargerOverTempMessage()
            : this(0, 0, FastDateTime.Now)
        { }

        public U2HChargerOverTempMessage(UInt32 uiUnitId, Byte bytTemp, DateTime dtTimeStamp)
            : base(COMMAND, uiUnitId, bytTemp, dtTimeStamp)
        { }

        public U2HChargerOverTempMessage(Byte[] bytarChargerOverTempMessage)
            : base(COMMAND, bytarChargerOverTempMessage)
        { }

        #endregion // CTORs

        #region Properties

        public Byte Temperature
        {
            get { return Data; }
            // Private, so outside code sets the temperature only through a constructor, while
            // ReadXml writes it through here.
            private set { Data = value; }
        }
        #endregion // Properties

        #region IXmlSerializable implementation
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // Byte.Parse throws when the attribute is missing or its value lies outside 0 to 255.
            Temperature = Byte.Parse(reader.GetAttribute(Fields.Temperature.Name));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.Temperature.Name, Temperature.ToString());
            writer.WriteEndElement();
        }
        #endregion // IXmlSerializable implementation
    }
}
