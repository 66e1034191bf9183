using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;
using Fields = SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.H2U
{
    /// <summary>
    /// Reliable unit calibration request; the payload carries only the unit id.
    /// </summary>
    public class H2UReliableCalibUnitMessage : BaseH2UMessage, IH2UCalibUnitMessage
    {
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.ReliableCalibUnit.Command;

        public H2UReliableCalibUnitMessage(uint uiUnitId = 0)
            : this(COMMAND, uiUnitId)
        {
        }

        /// <summary>
        /// Built with the command of the table passed in: the v5 releases send this message with
        /// their own table's command (and so their own type id).
        /// </summary>
        public H2UReliableCalibUnitMessage(IBaseUnitCommand cmd, uint uiUnitId)
            : base(cmd, cmd.DataLength, uiUnitId, false)
        {

            // The unit id is placed in the payload as well as in the base message.
            AddField(new UnitIdField(uiUnitId));

            FieldsToBuffer();
        }

        public H2UReliableCalibUnitMessage(byte[] msgBuffer)
            : this(COMMAND, msgBuffer)
        {
        }

        /// <summary>
        /// Read with the command of the table passed in, as the v5 releases build it.
        /// </summary>
        public H2UReliableCalibUnitMessage(IBaseUnitCommand cmd, byte[] msgBuffer)
            : base(cmd, msgBuffer, 0, false)
        {
            AddField(new UnitIdField());
            BufferToFields();
            // After parsing, UnitId is set from the payload field, since the base was given no id.
            UnitId = (uint)this["UnitID"].GetValue();
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // The element's UnitId attribute overrides any value the base XML set.
            UnitId = uint.Parse(reader.GetAttribute(Fields.UnitId.Name));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.UnitId.Name, UnitId.ToString());
            writer.WriteEndElement();
        }
    }
}
