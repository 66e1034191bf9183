using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Commands;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    /// <summary>
    /// A U2H Graph Data message
    /// </summary>
    public class U2HGraphDataMessage : BaseU2HMessage, IU2HGraphDataMessage
    {
        #region Members.

        /// <summary>
        /// The message command
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.GraphData.Command;

        /// <summary>
        /// The unit u2 h graph mode message size.
        /// </summary>
        private static readonly int UNIT_U2H_GRAPH_MODE_MESSAGE_SIZE = SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.XData.Size
                                                                       + SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.YData.Size
                                                                       + SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.ZData.Size
                                                                       + SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.SpeedData.Size
                                                                       + SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.TempData.Size
                                                                       + 1;

        #endregion

        #region C'tor(s).

        /// <summary>
        /// Default ctor
        /// </summary>
        public U2HGraphDataMessage()
            : this(0, 0, 0 , 0 , 0 ,  0)
        {
            // Nothing to do here
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="uiUnitId">Unit id</param>
        /// <param name="shXData">the X data</param>
        /// <param name="shYData">the Y Data</param>
        /// <param name="shZData">the Z Data</param>
        /// <param name="shSpeedData">the Speed Data</param>
        /// <param name="shTempData">the Temp Data</param>
        public U2HGraphDataMessage(uint uiUnitId, short shXData, short shYData, short shZData, short shSpeedData, short shTempData)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
        {
            // Add Fields
            AddField(new UnitMessageFieldShort(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.XData.Name, shXData));
            // Fields are packed in the order they are added: X, Y, Z, Speed, Temp. This order must
            // match the buffer constructor below, or decoded values land in the wrong properties.
            AddField(new UnitMessageFieldShort(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.YData.Name, shYData));
            AddField(new UnitMessageFieldShort(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.ZData.Name, shZData));
            AddField(new UnitMessageFieldShort(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.SpeedData.Name, shSpeedData));
            AddField(new UnitMessageFieldShort(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.TempData.Name, shTempData));

            // Set fields to buffer
            FieldsToBuffer();
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="bytarGraphDataMessage">The message buffer</param>
        public U2HGraphDataMessage(byte[] bytarGraphDataMessage)
            : base(COMMAND, bytarGraphDataMessage, false)
        {
            // Add fields
            AddField(new UnitMessageFieldShort(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.XData.Name));
            // This must keep the same field order as the value constructor, because BufferToFields
            // reads the fields back in the order they were added.
            AddField(new UnitMessageFieldShort(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.YData.Name));
            AddField(new UnitMessageFieldShort(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.ZData.Name));
            AddField(new UnitMessageFieldShort(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.SpeedData.Name));
            AddField(new UnitMessageFieldShort(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.TempData.Name));

            // Set buffer to fields
            BufferToFields();
        }

        #endregion

        #region Properties.


        /// <summary>
        /// A  access to the X data
        /// </summary>
        public short XData
        {
            // Every accessor casts the stored value to short, so each field has to stay a
            // UnitMessageFieldShort.
            get { return (short) this[SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.XData.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldShort)this[SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.XData.Name]).SetValue(value);

                // Set fields to buffer
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// A  access to the Y data
        /// </summary>
        public short YData
        {
            // Like the other data setters, this one is private and used only by ReadXml. Each call
            // repacks the whole buffer.
            get { return (short)this[SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.YData.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldShort)this[SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.YData.Name]).SetValue(value);

                // Set fields to buffer
                FieldsToBuffer();
            }
        }
        /// <summary>
        /// A  access to the Z data
        /// </summary>
        public short ZData
        {
            // ReadXml repacks the buffer once per assignment, so deserialising one message packs
            // it five times.
            get { return (short)this[SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.ZData.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldShort)this[SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.ZData.Name]).SetValue(value);

                // Set fields to buffer
                FieldsToBuffer();
            }
        }
        /// <summary>
        /// A  access to the Speed data
        /// </summary>
        public short SpeedData
        {
            // SpeedData is a signed short like the other readings, so its range is -32768 to
            // 32767.
            get { return (short)this[SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.SpeedData.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldShort)this[SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.SpeedData.Name]).SetValue(value);

                // Set fields to buffer
                FieldsToBuffer();
            }
        }
        /// <summary>
        /// A  access to the Temp data
        /// </summary>
        public short TempData
        {
            // TempData is assigned before SpeedData in ReadXml. The order does not matter, because
            // each setter repacks every field.
            get { return (short)this[SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.TempData.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldShort)this[SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.TempData.Name]).SetValue(value);

                // Set fields to buffer
                FieldsToBuffer();
            }
        }

        #endregion

        #region Overrides.

        /// <summary>
        /// Gets the header + footer size
        /// </summary>
        public override int ConstantSize
        {
            // The added size is the five field sizes plus one extra byte. If the field sizes are 2
            // each, that gives 2 * 5 + 1 = 11.
            get { return base.ConstantSize + UNIT_U2H_GRAPH_MODE_MESSAGE_SIZE; }
        }

        #endregion

        #region IXmlSerializable Operations.

        /// <summary>
        /// IXmlSerializable Operations
        /// </summary>
        /// <param name="reader">The xml

        /// <see cref="System.Xml.XmlReader" />
        /// </param>
        public override void ReadXml(System.Xml.XmlReader reader)
        {
            // Call to base.
            base.ReadXml(reader);

            // Read till we get to our command
            reader.ReadToElement(COMMAND.Name);

            // Get the data
            XData = short.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.XData.Name));
            // short.Parse throws if an attribute is missing or out of range, so XML from another
            // writer must supply all five values.
            YData = short.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.YData.Name));
            ZData = short.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.ZData.Name));
            TempData = short.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.TempData.Name));
            SpeedData = short.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.SpeedData.Name));
        }

        /// <summary>
        /// IXmlSerializable Operations
        /// </summary>
        /// <param name="writer">The xml

        /// <see cref="System.Xml.XmlWriter" />
        /// </param>
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            // Call to base
            base.WriteXml(writer);

            // Write the command header
            writer.WriteStartElement(COMMAND.Name);

            // Write element data
            writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.XData.Name, XData.ToString());
            // The XML writes Temp before Speed, unlike the binary order. Since attributes are read
            // by name, the order in the XML does not matter.
            writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.YData.Name, YData.ToString());
            writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.ZData.Name, ZData.ToString());
            writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.TempData.Name, TempData.ToString());
            writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields.SpeedData.Name, SpeedData.ToString());

            // End the command header
            writer.WriteEndElement();
        }

        #endregion
    }
}
