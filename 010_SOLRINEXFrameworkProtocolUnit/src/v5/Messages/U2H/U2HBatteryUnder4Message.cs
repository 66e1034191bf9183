/*
 * Same shape as the BatteryUnder25 message, but typed by the BatteryUnder4 entry: envelope plus
 * timestamp only, with an empty XML element named after the command. The default constructor uses
 * unit id 0 and the local time.
 */
using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H {
    public class U2HBatteryUnder4Message : U2HDefaultMessage, IU2HBatteryUnder4Message {
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.BatteryUnder4.Command;

        public U2HBatteryUnder4Message()
                : this( 0, DateTime.Now ) {}

        /// <summary>
        /// The length comes from the BatteryUnder4 entry's DataLength, not from the caller.
        /// </summary>
        public U2HBatteryUnder4Message( uint uiUnitId, DateTime timepstamp )
                : base( uiUnitId, COMMAND, COMMAND.DataLength, timepstamp ) {}

        public U2HBatteryUnder4Message( byte[] msgBuffer )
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
