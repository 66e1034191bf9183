/*
 * Adds a one-byte data field and a timestamp field after the unit-to-host envelope, for messages
 * whose payload is a single byte plus a time. Both constructors first let the base set up the
 * envelope with isComplete false, then add the data field and the timestamp in that order, and
 * only then run a single conversion: FieldsToBuffer when building, BufferToFields when parsing.
 * The setters change a field and then rebuild the buffer.
 */
using System;
using System.Globalization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H {
    public abstract class U2HAbstractDataMessage : BaseU2HMessage, ITimeStampMessage, ITimeStampModifierMessage {
        /// <summary>
        /// Computed once when the type is initialized, from the data field's size plus fixed terms;
        /// ConstantSize adds it to the envelope size.
        /// </summary>
        private static readonly int UNIT_U2H_ABSTRACT_DATA_MESSAGE_SIZE =
                Fields.Data.Size + 6 + 1;

        /// <summary>
        /// The command's DataLength, not a value from the caller, fills the envelope's length
        /// field.
        /// </summary>
        protected U2HAbstractDataMessage( IBaseUnitCommand cmd, uint uiUnitId, byte byteData, DateTime dtTimeStamp )
                : base( cmd, cmd.DataLength, uiUnitId, false ) {
            AddField( new UnitMessageFieldByte( Fields.Data.Name, byteData ) );
            AddField( new TimeStampField( dtTimeStamp ) );

            FieldsToBuffer();
        }

        /// <summary>
        /// The names given to the fields here must match the names the properties use, because
        /// every value is looked up by name.
        /// </summary>
        protected U2HAbstractDataMessage( IBaseUnitCommand cmd, byte[] bytarDataMessage )
                : base( cmd, bytarDataMessage, false ) {
            AddField( new UnitMessageFieldByte( Fields.Data.Name ) );
            AddField( new TimeStampField( "TimeStamp" ) );

            BufferToFields();
        }

        /// <summary>
        /// The setter is protected, so only subclasses change the byte; U2HAckMessage exposes it
        /// under the name AckCommand.
        /// </summary>
        public byte Data {
            get { return (byte) this[ Fields.Data.Name ].GetValue(); }
            protected set {
                ( (UnitMessageFieldByte) this[ Fields.Data.Name ] ).SetValue( value );
                FieldsToBuffer();
            }
        }

        public DateTime TimeStamp {
            get { return (DateTime) this[ "TimeStamp" ].GetValue(); }
            set {
                ( (TimeStampField) this[ "TimeStamp" ] ).SetValue( value );
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Passes through the IsValid flag of the timestamp field; no check on the value is made
        /// here.
        /// </summary>
        public bool IsValidTimeStamp {
            get { return ( (ITimeStampField) this[ "TimeStamp" ] ).IsValid; }
        }

        public override int ConstantSize {
            get { return base.ConstantSize + UNIT_U2H_ABSTRACT_DATA_MESSAGE_SIZE; }
        }

        #region IXmlSerializable

        /// <summary>
        /// Calls the base first, because in WriteXml's output the envelope element comes before the
        /// U2HDataMessage element.
        /// </summary>
        public override void ReadXml( XmlReader reader ) {
            base.ReadXml( reader );
            reader.ReadToElement( "U2HDataMessage" );
            // DateTime.Parse uses the invariant culture and round-trip kind, matching the "o" format
            // in WriteXml, so the value reads back the same under any culture.
            TimeStamp = DateTime.Parse( reader.GetAttribute( "TimeStamp" ), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind );
        }

        public override void WriteXml( XmlWriter writer ) {
            base.WriteXml( writer );
            writer.WriteStartElement( "U2HDataMessage" );
            // Written in the invariant round-trip form, paired with the DateTime.Parse in ReadXml.
            writer.WriteAttributeString( "TimeStamp", TimeStamp.ToString( "o", CultureInfo.InvariantCulture ) );
            writer.WriteEndElement();
        }

        #endregion
    }
}
