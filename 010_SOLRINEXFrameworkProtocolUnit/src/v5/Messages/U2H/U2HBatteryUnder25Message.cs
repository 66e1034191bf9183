/*
 * Unit-to-host message that carries only the envelope and a timestamp, typed by the BatteryUnder25
 * entry in U2HMessages. Its XML adds an empty element named after the command, which ReadXml only
 * steps past. The default constructor uses unit id 0 and the current local time.
 */
using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H {
    public class U2HBatteryUnder25Message : U2HDefaultMessage, IU2HBatteryUnder25Message {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.BatteryUnder25.Command;

        public U2HBatteryUnder25Message()
                : this( 0, DateTime.Now ) {}

        /// <summary>
        /// The length field gets COMMAND.DataLength, so the table entry decides it.
        /// </summary>
        public U2HBatteryUnder25Message( uint uiUnitId, DateTime timepstamp )
                : base( uiUnitId, COMMAND, COMMAND.DataLength, timepstamp ) {}

        public U2HBatteryUnder25Message( byte[] msgBuffer )
                : base( COMMAND, msgBuffer ) {}

        #region IXmlSerializable

        public override void ReadXml( XmlReader reader ) {
            base.ReadXml( reader );
            reader.ReadToElement( COMMAND.Name );
        }

        public override void WriteXml( XmlWriter writer ) {
            base.WriteXml( writer );
            writer.WriteStartElement( COMMAND.Name );
            writer.WriteEndElement();
        }

        #endregion
    }
}
