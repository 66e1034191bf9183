/*
 * Carries the SSNBias2 unit-to-host message: an X and a Y bias value, with no timestamp. Values go
 * into fields and then into the buffer through FieldsToBuffer, or go from received bytes into
 * fields through BufferToFields. The private setters rewrite the buffer after each change.
 * WriteXml stores both values as attributes of an element named after the command, and ReadXml
 * reads them back through the setters.
 */
using System;
using SOLRINEX.Framework.Protocol.Unit.v4.Message;
using SOLRINEX.Framework.Protocol.Unit.v4.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using System.Xml;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages.U2H
{
    public class U2HSSNBiasMessage2 : BaseU2HMessage,
        IU2HSSNBiasMessage
    {
        #region Constants

        public static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.SSNBias2.Command;
        protected const string AVG_X_BIAS_FIELD_NAME = "AvgXBias",
            AVG_Y_BIAS_FIELD_NAME = "AvgYBias";

        #endregion
        #region Constructor Methods

        public U2HSSNBiasMessage2() : this(0, 0, 0)
        {

        }

        public U2HSSNBiasMessage2(uint uiUnitId, short shAvgXBias,
            short shAvgYBias)
            : base(uiUnitId, COMMAND, COMMAND.DataLength, false)
        {
            // Fields are added in wire order, X then Y, each four hex characters. FieldsToBuffer
            // comes after both are added so the buffer carries them.
            AddField(new UnitMessageFieldShort(AVG_X_BIAS_FIELD_NAME,
                                               shAvgXBias));
            AddField(new UnitMessageFieldShort(AVG_Y_BIAS_FIELD_NAME,
                                               shAvgYBias));
            FieldsToBuffer();
        }

        #endregion
        #region Constructor

        public U2HSSNBiasMessage2(byte[] bytarGraphDataMessage)
            : base(COMMAND, bytarGraphDataMessage, false)
        {
            // Default fields are registered first, in the same order as the other constructor, so
            // that BufferToFields has slots to fill from the received bytes.
            AddField(new UnitMessageFieldShort(AVG_X_BIAS_FIELD_NAME));
            AddField(new UnitMessageFieldShort(AVG_Y_BIAS_FIELD_NAME));
            BufferToFields();
        }

        #endregion

        #region Properties

        #region AvgXBias

        public short AvgXBias
        {
            get
            {
                return (short)this[AVG_X_BIAS_FIELD_NAME].GetValue();
            }
            private set
            {
                ((UnitMessageFieldShort)this[AVG_X_BIAS_FIELD_NAME]).SetValue(value);
                // Re-encodes the buffer so it stays in step with the field just changed.
                this.FieldsToBuffer();
            }
        }

        #endregion

        #region AvgYBias

        public short AvgYBias
        {
            get
            {
                return (short)this[AVG_Y_BIAS_FIELD_NAME].GetValue();
            }
            private set
            {
                ((UnitMessageFieldShort)this[AVG_Y_BIAS_FIELD_NAME]).SetValue(value);
                this.FieldsToBuffer();
            }
        }

        #endregion

        #region AvgZBias

        public short AvgZBias
        {
            get { throw new NotImplementedException(); }
        }

        #endregion

        #region TempData

        public short TempData
        {
            get { throw new NotImplementedException(); }
        }

        #endregion

        #endregion
        #region IXmlSerializable Members

        public override void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(Command.Name);
            // Setting the values through the properties also rewrites the buffer. short.Parse
            // throws on a missing or non-numeric attribute.
            AvgXBias = short.Parse(reader.GetAttribute(AVG_X_BIAS_FIELD_NAME));
            AvgYBias = short.Parse(reader.GetAttribute(AVG_Y_BIAS_FIELD_NAME));
        }

        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(Command.Name);
            // The values are written as decimal text, which ReadXml reads back with short.Parse.
            writer.WriteAttributeString(AVG_X_BIAS_FIELD_NAME, AvgXBias.ToString());
            writer.WriteAttributeString(AVG_Y_BIAS_FIELD_NAME, AvgYBias.ToString());
            writer.WriteEndElement();
        }

        #endregion
    }
}
