using System;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v6.Commands;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    /// <summary>
    /// UnitMessage - XML Generic Unit To Host Graph Message Model
    /// 
    /// Implements XML Serialization for Unit Generic Graph Mode message object.<br/>
    /// <br/><b>historyMessage.Command</b> - INHERITED: Command data
    /// <br/><b>historyMessage.XData</b> - X Pos Data
    /// <br/><b>historyMessage.YData</b> -  Y Pos Data
    /// <br/><b>historyMessage.ZData</b> -  Z Pos Data    
    /// <br/><b>historyMessage.SpeedData</b> -  SpeedData   
    /// <br/><b>historyMessage.TempData</b> -  TempData    
    /// <br/> 
    /// <br/>
    /// <b>Instantiation over the wire:</b><br/>
    /// Position of field in binary message individually specified by each field.<br/>
    /// <br/>
    /// Underlying structure:
    /// UnitStringFieldEX = Second string is Variable Length, First string is Max Length i.e. 
    /// If Packet Length = 26 e.g. e260343fffa508005a2f0df65001 e2 e2 60343fff 000mmmmmm a50800 00 5a2f0df6 fffd fffe fffc 0001 0005
    /// 4 byte header + 0x2e  + 4 byte body header + variableString(12) - 4 bytes for length + 4 for time stamp
    /// command = var 0x2e, x = 0001, y = 0005 e100af041458fa5b
    /// units = var 000mmmmmm, speed = a508d50f, temp = 0000, timestamp = 5a2f0df6, x = fffd, y = fffe, z = fffc
    /// <br/>
    /// </summary>
    [CLSCompliant(false)]  // Used exclusively by XMLSerializer which is not CLS compliant.
    [ComVisible(false)]    // Used by Rules Engine to register message types - doesn't do well with XML stuff enabled
    public class U2HGraphDataMessage : BaseU2HMessage, IU2HGraphDataMessage
    {
        /// <summary>
        /// Every graph message is built and parsed against this one command, so the header fields
        /// come from the command table and not from the caller.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.GraphData.Command;
        /// <summary>
        /// The fixed body length is the five sample fields plus one extra byte marked as a soft
        /// pad. With five 2-byte shorts this is 5 * 2 + 1 = 11 bytes on top of the base size.
        /// </summary>
        private static readonly int UNIT_U2H_GRAPH_MODE_MESSAGE_SIZE = Fields.XData.Size + Fields.YData.Size + Fields.ZData.Size + Fields.SpeedData.Size + Fields.TempData.Size + sizeof(byte) /*soft pad*/;

        // ********************************************************************************************
        #region Construction

        /// <summary>
        /// Ctor - Create a message with default values.
        /// </summary>
        public U2HGraphDataMessage()
            : this(0, 0, 0, 0, 0, 0)
        { }

        /// <summary>
        /// Build message (ctor) for the GraphDataMessage and all fields
        /// </summary>
        /// <param name="uiUnitId">The unit Id</param>
        /// <param name="shXData">X-Axis Data</param>
        /// <param name="shYData">Y-Axis Data</param>
        /// <param name="shZData">Z-Axis Data</param>
        /// <param name="shSpeedData">Speed Data</param>
        /// <param name="shTempData">Temperature Data</param>
        public U2HGraphDataMessage(uint uiUnitId, short shXData, short shYData, short shZData,
                                   short shSpeedData, short shTempData)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
        {
            // The order of AddField sets the order of the fields in the body. It must stay X, Y,
            // Z, Speed, Temp so that outgoing buffers match the parse order of the incoming
            // constructor.
            AddField(new UnitMessageFieldShort(Fields.XData.Name, shXData));
            AddField(new UnitMessageFieldShort(Fields.YData.Name, shYData));
            AddField(new UnitMessageFieldShort(Fields.ZData.Name, shZData));
            AddField(new UnitMessageFieldShort(Fields.SpeedData.Name, shSpeedData));
            AddField(new UnitMessageFieldShort(Fields.TempData.Name, shTempData));

            // This writes the field values into the binary buffer so the message can be sent as
            // soon as it is built. Without it the buffer keeps only the header built by the base.
            FieldsToBuffer();
        }

        /// <summary>
        /// Ctor for incoming messages.
        /// </summary>
        /// <param name="bytarGraphDataMessage">Binary message</param>
        public U2HGraphDataMessage(byte[] bytarGraphDataMessage)
            : base(COMMAND, bytarGraphDataMessage, false)
        {
            // The fields are added empty and in the same order as the outgoing constructor.
            // BufferToFields then reads them from the received bytes in that order, so any reorder
            // here misreads every value.
            AddField(new UnitMessageFieldShort(Fields.XData.Name));
            AddField(new UnitMessageFieldShort(Fields.YData.Name));
            AddField(new UnitMessageFieldShort(Fields.ZData.Name));
            AddField(new UnitMessageFieldShort(Fields.SpeedData.Name));
            AddField(new UnitMessageFieldShort(Fields.TempData.Name));
            // This must come after all fields are added, because it fills only the fields that are
            // registered at the time of the call.
            BufferToFields();
        }

        #endregion

        // ********************************************************************************************
        #region Properties

        /// <summary>
        /// The X data is short signed value
        /// </summary>
        public short XData
        {
            // The field stores its value as an object, so the cast back to short depends on the
            // field being a UnitMessageFieldShort.
            get { return (short)this[Fields.XData.Name].GetValue(); }
            private set 
            { 
                ((UnitMessageFieldShort)this[Fields.XData.Name]).SetValue(value); 
                // Each setter rebuilds the whole buffer so the binary form never lags behind a
                // value loaded from XML.
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// The Y data is short signed value
        /// </summary>
        public short YData
        {
            get { return (short)this[Fields.YData.Name].GetValue(); }
            private set 
            { 
                ((UnitMessageFieldShort)this[Fields.YData.Name]).SetValue(value); 
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// The Z data is short signed value
        /// </summary>
        public short ZData
        {
            get { return (short)this[Fields.ZData.Name].GetValue(); }
            private set 
            { 
                ((UnitMessageFieldShort)this[Fields.ZData.Name]).SetValue(value); 
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// The Speed data is short signed value
        /// </summary>
        public short SpeedData
        {
            get { return (short)this[Fields.SpeedData.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldShort)this[Fields.SpeedData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// The Temp data is short signed value
        /// </summary>
        public short TempData
        {
            get { return (short)this[Fields.TempData.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldShort)this[Fields.TempData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }
    
        #endregion

        // ********************************************************************************************
        #region Overrides

        /// <summary>
        /// ConstantSize 
        /// </summary>
        public override int ConstantSize { get { return base.ConstantSize + UNIT_U2H_GRAPH_MODE_MESSAGE_SIZE; } }
    
        #endregion

        // ********************************************************************************************
        #region XML Serialization

        /// <summary>
        /// GraphDataMessage reader
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            // This moves past the base content to the element named after the command, where
            // WriteXml puts the sample attributes.
            reader.ReadToElement(COMMAND.Name);
            // short.Parse throws if an attribute is missing or out of the range -32768..32767, so
            // a partial XML element fails the whole read.
            XData = short.Parse(reader.GetAttribute(Fields.XData.Name));
            YData = short.Parse(reader.GetAttribute(Fields.YData.Name));
            ZData = short.Parse(reader.GetAttribute(Fields.ZData.Name));
            // Attributes are matched by name, so the Temp-before-Speed order here does not need to
            // follow the binary field order.
            TempData = short.Parse(reader.GetAttribute(Fields.TempData.Name));
            SpeedData = short.Parse(reader.GetAttribute(Fields.SpeedData.Name));
        }
        /// <summary>
        /// GraphDataMessage WriterXml.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            // The element name must match the name that ReadXml seeks with ReadToElement, or
            // loading cannot find the samples.
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.XData.Name, XData.ToString());
            writer.WriteAttributeString(Fields.YData.Name, YData.ToString());
            writer.WriteAttributeString(Fields.ZData.Name, ZData.ToString());
            writer.WriteAttributeString(Fields.TempData.Name, TempData.ToString());
            writer.WriteAttributeString(Fields.SpeedData.Name, SpeedData.ToString());
            writer.WriteEndElement();
        }
    
        #endregion
    }
}
