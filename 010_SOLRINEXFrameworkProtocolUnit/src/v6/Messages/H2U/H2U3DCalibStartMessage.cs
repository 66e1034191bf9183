/*
 * Host-to-unit message that starts 3D calibration on one unit; its only payload is a unit id field
 * after the envelope. Both constructors pass isComplete false so bytes are built or parsed only
 * after the UnitIdField exists. In XML the unit id appears twice: on the base root element and on
 * the command element.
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
    public class H2U3DCalibStartMessage : BaseH2UMessage, IH2U3DCalibStartMessage
	{
		private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.Calib3DStart.Command;

		public H2U3DCalibStartMessage(uint uiUnitId = 0) : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
		{
            AddField(new UnitIdField(uiUnitId));
            FieldsToBuffer();
        }

		public H2U3DCalibStartMessage(byte[] msgBuffer) : base(COMMAND, msgBuffer, 0, false)
		{
            AddField(new UnitIdField());
            BufferToFields();

            // Replaces the 0 given to the base constructor with the id parsed from the bytes.
            UnitId = (uint)this["UnitID"].GetValue();
        }

        #region IXmlSerializable Implementation
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // This overwrites the id the base just read from the root element.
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
