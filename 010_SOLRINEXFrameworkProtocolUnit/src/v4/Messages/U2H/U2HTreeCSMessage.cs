/*
 * Carries the TreeCS unit-to-host message: a byte value, a signed tree version and a timestamp,
 * kept as fields over the base message buffer. Building from values adds the fields and encodes
 * them with FieldsToBuffer, while building from received bytes adds default fields and decodes
 * into them with BufferToFields. The private setters and the public TimeStamp setter each rewrite
 * the buffer after changing a field, and the XML methods copy the three values to and from
 * attributes of an element named after the command.
 */
using System;
using System.Globalization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Unit.v4.Message;
using SOLRINEX.Framework.Protocol.Unit.v4.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages.U2H
{
    public class U2HTreeCSMessage : BaseU2HMessage,
        IU2HTreeCSMessage
    {
        #region Constructor Methods

        /// <summary>
        /// The timestamp defaults to the local time at construction.
        /// </summary>
        public U2HTreeCSMessage() : this(0, 0, 0, DateTime.Now)
        {

        }

        public U2HTreeCSMessage(uint uiUnitId, byte byTreeCS,
            short shTreeVersion, DateTime dtTimeStamp)
            : base(uiUnitId, COMMAND, COMMAND.DataLength, false)
        {
            // Wire order is TreeCS (two hex characters), TreeVersion (four), then the timestamp
            // (twelve); for example, a version of 300 is encoded as "012C".
            AddField(new UnitMessageFieldByte(TREE_CS_FIELD_NAME,
                                              byTreeCS));
            AddField(new UnitMessageFieldShort(TREE_VERSION_FIELD_NAME,
                                               shTreeVersion));
            AddField(new TimeStampField(dtTimeStamp));
            FieldsToBuffer();
        }

        #endregion
        #region Constructor

        public U2HTreeCSMessage(byte[] bytarTreeCSMessage)
            : base(COMMAND, bytarTreeCSMessage, false)
        {
            // Fields are added in the same order as the other constructor, so BufferToFields reads
            // each part of the received bytes into the right field.
            AddField(new UnitMessageFieldByte(TREE_CS_FIELD_NAME));
            AddField(new UnitMessageFieldShort(TREE_VERSION_FIELD_NAME));
            // The field name must be "TimeStamp", because the properties look up the field by that
            // key.
            AddField(new TimeStampField("TimeStamp"));
            BufferToFields();
        }

        #endregion

        #region Properties

        #region  TreeCS

        public static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.TreeCS.Command;

        protected const string TREE_CS_FIELD_NAME = "TreeCS";
        public byte TreeCS
        {
            get
            {
                return (byte)this[TREE_CS_FIELD_NAME].GetValue();
            }
            private set
            {
                ((UnitMessageFieldByte)this[TREE_CS_FIELD_NAME]).SetValue(value);
                // Re-encodes after the change so the buffer matches the fields.
                this.FieldsToBuffer();
            }
        }

        #endregion

        #region TreeVersion

        protected const string TREE_VERSION_FIELD_NAME = "TreeVersion";
        public short TreeVersion
        {
            get
            {
                return (short)this[TREE_VERSION_FIELD_NAME].GetValue();
            }
            private set
            {
                ((UnitMessageFieldShort)this[TREE_VERSION_FIELD_NAME]).SetValue(value);
                this.FieldsToBuffer();
            }
        }

        #endregion

        #region TimeStamp

        public DateTime TimeStamp
        {
            get
            {
                return (DateTime)base["TimeStamp"].GetValue();
            }
            set
            {
                ((TimeStampField)this["TimeStamp"]).SetValue(value);
                this.FieldsToBuffer();
            }
        }

        #endregion

        #region IsValidTimeStamp

        public bool IsValidTimeStamp
        {
            get
            {
                // Delegates to TimeStampField.IsValid, which is true only for the current or
                // previous year by the local clock.
                return ((ITimeStampField)this["TimeStamp"]).IsValid;
            }
        }
        #endregion
        #endregion
        #region IXmlSerializable Members

        public override void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(Command.Name);
            // Assigning through the private setters also refreshes the buffer. byte.Parse rejects
            // values above 255, and short.Parse rejects values outside the short range.
            TreeCS = byte.Parse(reader.GetAttribute(TREE_CS_FIELD_NAME));
            TreeVersion = short.Parse(reader.GetAttribute(TREE_VERSION_FIELD_NAME));
            // Parsed with the invariant culture, as WriteXml writes it, so it reads back on any machine.
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
        }

        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(Command.Name);
            // The values are written as decimal text, which byte.Parse and short.Parse in ReadXml
            // read back.
            writer.WriteAttributeString(TREE_CS_FIELD_NAME, TreeCS.ToString());
            writer.WriteAttributeString(TREE_VERSION_FIELD_NAME, TreeVersion.ToString());
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        #endregion
   }
}
