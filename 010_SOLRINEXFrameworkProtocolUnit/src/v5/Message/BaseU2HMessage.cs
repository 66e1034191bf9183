/*
 * Builds and parses the envelope that every v5 unit-to-host message starts with: a header, a unit
 * id, a length and a command field, plus an XOR checksum over the buffer. Subclasses pass
 * isComplete false, add their own fields, and only then call FieldsToBuffer or BufferToFields, so
 * the conversion runs once the full field list exists. Property setters change a field and then
 * rebuild the buffer, which keeps the fields and the bytes in step.
 */
using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Message {
    public abstract class BaseU2HMessage : BaseDirectedMessage, IU2HMessage {
        public const int U2H_MESSAGE_ENVELOPE_SIZE = 10;

        /// <summary>
        /// XORs each byte from Buffer[0] up to, but not including, the last byte. Example: for the
        /// bytes 01 02 03 FF, 01^02 gives 03, then 03^03 gives 00, so the result is 0x00. A
        /// one-byte buffer returns that byte, because the loop does not run.
        /// </summary>
        protected override byte GetCheckSum() {
            int uiMsgEnd = Buffer.Length - 1;
            byte byteCalcCSUM = Buffer[0];
            for ( int i = 1; i < uiMsgEnd; i++ )
                byteCalcCSUM = (byte) ( byteCalcCSUM ^ Buffer[ i ] );
            return byteCalcCSUM;
        }

        /// <summary>
        /// Building constructor: the four envelope fields get their values here, and the command's
        /// Id goes into the CommandField. With isComplete true the buffer is written at once;
        /// subclasses that add fields pass false and write the buffer themselves.
        /// </summary>
        protected BaseU2HMessage( IBaseUnitCommand cmd, short dataLength, uint uiUnitId, bool isComplete = false )
                : base( cmd, U2H_MESSAGE_ENVELOPE_SIZE, uiUnitId ) {
            AddField( new HeaderField( "#DS" ) );;
            AddField( new UnitIdField( uiUnitId ) );
            AddField( new LengthField( dataLength ) );
            AddField( new CommandField( cmd.Id ) );

            if ( isComplete ) FieldsToBuffer();
        }

        /// <summary>
        /// Parsing constructor: the envelope fields start empty and get their values only when
        /// BufferToFields runs, either here when isComplete is true or in the subclass after it
        /// adds its own fields.
        /// </summary>
        protected BaseU2HMessage( IBaseUnitCommand cmd, byte[] msgBuffer, bool isComplete = false )
                : base( cmd, U2H_MESSAGE_ENVELOPE_SIZE, msgBuffer ) {
            AddField( new HeaderField() );
            AddField( new UnitIdField() );
            AddField( new LengthField() );
            AddField( new CommandField() );

            if ( isComplete ) BufferToFields();
        }

        /// <summary>
        /// Reads and writes the field by its name, UnitID; the setter rebuilds the buffer so the
        /// bytes match the new id.
        /// </summary>
        public override uint UnitId {
            get { return (uint) this[ "UnitID" ].GetValue(); }
            set {
                ( (UnitIdField) this[ "UnitID" ] ).SetValue( value );
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Adds the envelope size of 10 to the base size; subclasses add their own fixed sizes on
        /// top of this.
        /// </summary>
        public override int ConstantSize {
            get { return ( base.ConstantSize + U2H_MESSAGE_ENVELOPE_SIZE ); }
        }

        #region IXmlSerializable

        /// <summary>
        /// Reads back the attributes that WriteXml writes, except the message type pair. Byte.Parse
        /// limits Command to 0 through 255, and a missing attribute makes the matching Parse call
        /// throw. The UnitId setter rebuilds the buffer.
        /// </summary>
        public override void ReadXml( XmlReader reader ) {
            reader.ReadToElement( ROOT_ELEMENT_NAME );
            VersionPrefix = reader.GetAttribute( "Header" );
            CommandId = Byte.Parse( reader.GetAttribute( "Command" ) );
            DataLength = Int16.Parse( reader.GetAttribute( "DataLength" ) );
            UnitId = UInt32.Parse( reader.GetAttribute( "UnitID" ) );
        }

        /// <summary>
        /// Writes one element that holds the envelope as attributes and closes it before returning,
        /// so each subclass's element follows it as a sibling and is read back in the same order.
        /// </summary>
        public override void WriteXml( XmlWriter writer ) {
            writer.WriteStartElement( ROOT_ELEMENT_NAME );
            writer.WriteAttributeString( "Header", VersionPrefix );
            writer.WriteAttributeString( "Command", CommandId.ToString() );
            writer.WriteAttributeString( "DataLength", DataLength.ToString() );
            writer.WriteAttributeString( "UnitID", UnitId.ToString() );
            writer.WriteAttributeString( Fields.MessageTypeId.Name, MessageTypeId.ToString() );
            writer.WriteAttributeString( Fields.MessageType.Name, MessageType );
            writer.WriteEndElement();
        }

        #endregion
    }
}
