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
    /// Reliable 3D calibration start; its only payload is the unit id.
    /// </summary>
    public class H2UReliable3DCalibStartMessage : BaseH2UMessage, IH2U3DCalibStartMessage
    {
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.ReliableCalib3DStart.Command;

        public H2UReliable3DCalibStartMessage(uint uiUnitId = 0)
            : this(COMMAND, uiUnitId)
        {
        }

        /// <summary>
        /// Built with the command of the table passed in: the v5 releases send this message with
        /// their own table's command (and so their own type id).
        /// </summary>
        public H2UReliable3DCalibStartMessage(IBaseUnitCommand cmd, uint uiUnitId)
            : base(cmd, cmd.DataLength, uiUnitId, false)
        {

            // The unit id is sent as a payload field in addition to the id passed to the base.
            AddField(new UnitIdField(uiUnitId));

            FieldsToBuffer();
        }

        public H2UReliable3DCalibStartMessage(byte[] msgBuffer)
            : this(COMMAND, msgBuffer)
        {
        }

        /// <summary>
        /// Read with the command of the table passed in, as the v5 releases build it.
        /// </summary>
        public H2UReliable3DCalibStartMessage(IBaseUnitCommand cmd, byte[] msgBuffer)
            : base(cmd, msgBuffer, 0, false)
        {
            AddField(new UnitIdField());
            BufferToFields();
            // The unit id is taken from the payload, overriding the zero passed to the base when
            // parsing.
            UnitId = (uint)this["UnitID"].GetValue();
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // UnitId is restored from the attribute after the base XML, so the element value wins.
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
