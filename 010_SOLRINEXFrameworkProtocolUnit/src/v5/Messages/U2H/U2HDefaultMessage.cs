/*
 * Base for unit-to-host messages whose only payload after the envelope is a timestamp. The
 * constructors let the base build or parse the envelope with isComplete false, add the TimeStamp
 * field, and then convert once: FieldsToBuffer when building from values, BufferToFields when
 * parsing a received buffer. Subclasses such as the battery messages only choose the command and
 * add their own XML element.
 */
using System;
using System.Globalization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H {
    public abstract class U2HDefaultMessage : BaseU2HMessage, ITimeStampMessage, ITimeStampModifierMessage {
        /// <summary>
        /// Fixed bytes that follow the envelope; ConstantSize adds this to the base size.
        /// </summary>
        private const int UNIT_U2H_DEFAULT_MESSAGE_SIZE = 7;

        /// <summary>
        /// The length comes from the caller; the battery messages pass their command's DataLength.
        /// </summary>
        protected U2HDefaultMessage( uint uiUnitId, IBaseUnitCommand cmd, short length, DateTime timepstamp )
                : base( cmd, length, uiUnitId, false ) {
            AddField( new TimeStampField( timepstamp ) );
            FieldsToBuffer();
        }

        /// <summary>
        /// The field is named TimeStamp here so the lookups by that name in the properties find it.
        /// </summary>
        protected U2HDefaultMessage( IBaseUnitCommand cmd, byte[] msgBuffer )
                : base( cmd, msgBuffer, false ) {
            AddField( new TimeStampField( "TimeStamp" ) );
            BufferToFields();
        }

        /// <summary>
        /// The setter writes the field and then rebuilds the buffer so the bytes carry the new
        /// time.
        /// </summary>
        public DateTime TimeStamp {
            get { return (DateTime) this[ "TimeStamp" ].GetValue(); }
            set {
                ( (TimeStampField) this[ "TimeStamp" ] ).SetValue( value );
                FieldsToBuffer();
            }
        }

        public bool IsValidTimeStamp {
            get { return ( (ITimeStampField) this[ "TimeStamp" ] ).IsValid; }
        }

        public override int ConstantSize {
            get { return base.ConstantSize + UNIT_U2H_DEFAULT_MESSAGE_SIZE; }
        }

        #region IXmlSerializable

        public override void ReadXml( XmlReader reader ) {
            base.ReadXml( reader );
            reader.ReadToElement( "U2HDefault" );
            // The same invariant-culture round trip as in the write below.
            TimeStamp = DateTime.Parse( reader.GetAttribute( "TimeStamp" ), CultureInfo.InvariantCulture );
        }

        /// <summary>
        /// Writes the U2HDefault element after the envelope element, which is the order in which
        /// ReadXml reads them back.
        /// </summary>
        public override void WriteXml( XmlWriter writer ) {
            base.WriteXml( writer );
            writer.WriteStartElement( "U2HDefault" );
            writer.WriteAttributeString( "TimeStamp", TimeStamp.ToString( CultureInfo.InvariantCulture ) );
            writer.WriteEndElement();
        }

        #endregion
    }
}
