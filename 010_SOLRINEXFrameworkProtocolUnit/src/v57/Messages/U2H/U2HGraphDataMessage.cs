#region Using Directives

using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    /// <summary>
    /// The U2HGraphDataMessage Class Inherits from BaseU2HMessage and implements 
    /// the IU2HGraphDataMessage.
    /// 
    /// The U2HGraphDataMessage class contains support required to send the relevant data 
    /// embedded within the message buffer to the UDH.
    /// </summary>
    [XmlRoot("GraphData")]
    public class U2HGraphDataMessage : BaseU2HMessage, IU2HGraphDataMessage
    {
        #region Member and Attributes

        /// <summary>
        /// Every graph payload field is a 16-bit short, and the sizes below add up their byte
        /// widths.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.GraphData.Command;

        /// <summary>
        /// The payload is the X, Y, Z, speed and temperature fields plus one control byte; with
        /// each field two bytes wide that would be 5 × 2 + 1 = 11 bytes on top of the base size.
        /// </summary>
        private static readonly int UNIT_U2H_GRAPH_MODE_MESSAGE_SIZE = SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.XData.Size
            + SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.YData.Size
            + SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.ZData.Size
            + SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.SpeedData.Size
            + SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.TempData.Size
            + 1
            /*
             * 1 get the control byte size
             */;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="U2HGraphDataMessage"/> class.
        /// </summary>
        public U2HGraphDataMessage() : this(0, 0, 0, 0, 0, 0)
        {
        }

        /// <summary>
        /// Constructor called by GraphData Factory
        /// </summary>
        /// <param name="uiUnitId">The unit ID</param>
        /// <param name="shXData">The X data value</param>
        /// <param name="shYData">The Y data value</param>
        /// <param name="shZData">The Z data value</param>
        /// <param name="shSpeedData">The speed data value</param>
        /// <param name="shTempData">The Temperature data value</param>
        public U2HGraphDataMessage(uint uiUnitId, short shXData, short shYData, short shZData, short shSpeedData,
                                   short shTempData) : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
        {
            // Adds the graph data fields to the message buffer.
            AddField(new UnitMessageFieldShort(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.XData.Name, shXData));
            // The buffer order is X, Y, Z, speed, temperature; the byte-array constructor must add
            // the fields in this same order.
            AddField(new UnitMessageFieldShort(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.YData.Name, shYData));
            AddField(new UnitMessageFieldShort(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.ZData.Name, shZData));
            AddField(new UnitMessageFieldShort(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.SpeedData.Name, shSpeedData));
            AddField(new UnitMessageFieldShort(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.TempData.Name, shTempData));
            FieldsToBuffer();
        }

        /// <summary>
        /// Constructor called by factory
        /// </summary>
        /// <param name="bytarGraphDataMessage">The byte array</param>
        public U2HGraphDataMessage(byte[] bytarGraphDataMessage) : base(COMMAND, bytarGraphDataMessage, false)
        {
            // The fields are added empty only to set the layout in wire order, and BufferToFields
            // then fills them.
            AddField(new UnitMessageFieldShort(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.XData.Name));
            AddField(new UnitMessageFieldShort(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.YData.Name));
            AddField(new UnitMessageFieldShort(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.ZData.Name));
            AddField(new UnitMessageFieldShort(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.SpeedData.Name));
            AddField(new UnitMessageFieldShort(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.TempData.Name));
            BufferToFields();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the X data.
        /// </summary>
        public short XData
        {
            // Each getter casts the boxed field value to short; a field of any other type would
            // throw here.
            get
            {
                return (short) this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.XData.Name].GetValue();
            }

            // Each private setter repacks the whole buffer, so setting the five values during
            // ReadXml repacks it five times.
            private set
            {
                ((UnitMessageFieldShort) this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.XData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets or sets the Y data.
        /// </summary>
        public short YData
        {
            get
            {
                return (short) this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.YData.Name].GetValue();
            }

            private set
            {
                ((UnitMessageFieldShort) this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.YData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets or sets the Z data.
        /// </summary>
        public short ZData
        {
            get
            {
                return (short) this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.ZData.Name].GetValue();
            }

            private set
            {
                ((UnitMessageFieldShort) this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.ZData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets or sets the speed data.
        /// </summary>
        public short SpeedData
        {
            get
            {
                return (short) this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.SpeedData.Name].GetValue();
            }

            private set
            {
                ((UnitMessageFieldShort) this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.SpeedData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets or sets the temp data.
        /// </summary>
        public short TempData
        {
            get
            {
                return (short) this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.TempData.Name].GetValue();
            }

            private set
            {
                ((UnitMessageFieldShort) this[SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.TempData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets the size of the messages in bytes.
        /// </summary>
        public override int ConstantSize
        {
            get
            {
                // Fixed length is the base header plus the five graph fields and the control byte.
                return base.ConstantSize + UNIT_U2H_GRAPH_MODE_MESSAGE_SIZE;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the read.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            // The attributes are looked up by name, so their order in ReadXml and WriteXml need
            // not match the buffer order.
            reader.ReadToElement(COMMAND.Name);

            // short.Parse throws on a missing attribute, so all five attributes must be present.
            XData = short.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.XData.Name));
            YData = short.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.YData.Name));
            ZData = short.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.ZData.Name));
            TempData = short.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.TempData.Name));
            SpeedData = short.Parse(reader.GetAttribute(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.SpeedData.Name));
        }

        /// <summary>
        /// Writes the write.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(COMMAND.Name);

            writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.XData.Name, XData.ToString());
            writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.YData.Name, YData.ToString());
            writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.ZData.Name, ZData.ToString());
            writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.TempData.Name,
                                        TempData.ToString());
            writer.WriteAttributeString(SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields.SpeedData.Name,
                                        SpeedData.ToString());

            writer.WriteEndElement();
        }

        #endregion
    }
}
