/*
 * Host-to-unit message asking one unit to calibrate, carrying only a unit id after the envelope.
 * Each constructor adds the UnitIdField before converting, which is why the base gets isComplete
 * false. XML writes the unit id on the root element and again on the command element.
 */
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;


namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.H2U
{
    public class H2UCalibUnitMessage : BaseH2UMessage, IH2UCalibUnitMessage
	{
		private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.CalibUnit.Command;

		public H2UCalibUnitMessage(uint uiUnitId = 0) : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
        {
            AddField(new UnitIdField(uiUnitId));
            FieldsToBuffer();
        }

		public H2UCalibUnitMessage(byte[] msgBuffer) : base(COMMAND, msgBuffer, 0, false)
        {
            AddField(new UnitIdField());
            BufferToFields();

            // The base constructor was given 0; the real id comes from the parsed field.
            UnitId = (uint)this["UnitID"].GetValue();
        }

        #region IXmlSerializable Implementation
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // This value replaces the one the base read from the root element.
            UnitId = uint.Parse(reader.GetAttribute(Fields.UnitId.Name));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.UnitId.Name, UnitId.ToString());
            writer.WriteEndElement();
        }
        #endregion IXmlSerializable Implementation
    }
}
