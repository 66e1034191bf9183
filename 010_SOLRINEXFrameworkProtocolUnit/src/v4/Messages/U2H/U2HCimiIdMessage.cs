/*
 * Models a unit-to-host message whose only payload is a SIM identifier, held in a fixed
 * 15-character string field. When built from values, the string is placed in the field and encoded
 * with FieldsToBuffer. When built from received bytes, the field is declared at size 15 and filled
 * by BufferToFields. The SimId setter and ReadXml both go through the field and re-encode the
 * buffer afterwards.
 */
using System.Xml;
using System.Xml.Schema;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v4.Message;
using SOLRINEX.Framework.Protocol.Unit.v4.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages.U2H
{
    public class U2HCimiIdMessage : BaseU2HMessage, IU2HCimiIdMessage
    {
		#region Consts

		public static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.CimiId.Command;

		private const string SIM_ID_FIELD_NAME = "SimId";
        /// <summary>
        /// Fixed width of the identifier field; decoding passes it as both size arguments.
        /// </summary>
        private const short SIM_ID_FIELD_SIZE = 15;

		#endregion // Consts

		#region Constructors

		/// <summary>
		/// Defaults to unit 0 and an empty identifier.
		/// </summary>
		public U2HCimiIdMessage()
			: this(0, string.Empty)
		{
		}

        public U2HCimiIdMessage(uint uiUnitId, string simId)
			: base(uiUnitId, COMMAND, COMMAND.DataLength)
		{
            AddField(new UnitMessageFieldString(SIM_ID_FIELD_NAME, SIM_ID_FIELD_SIZE, simId));
			FieldsToBuffer();
		}

		public U2HCimiIdMessage(byte[] bytarDataMessage)
			: base(COMMAND, bytarDataMessage)
		{
            AddField(new UnitMessageFieldString(SIM_ID_FIELD_NAME, SIM_ID_FIELD_SIZE, SIM_ID_FIELD_SIZE));

			BufferToFields();
		}

		#endregion // Constructors

		#region IU2HCimiIdMessage Members

        public string SimId
        {
            get { return (string)this[SIM_ID_FIELD_NAME].GetValue(); }
            set
            {
                ((UnitMessageFieldString)this[SIM_ID_FIELD_NAME]).SetValue(value, false);
                FieldsToBuffer();
            }
        }

		#endregion // IU2HCimiIdMessage Members

		#region IXmlSerializable Members

		public override void ReadXml(XmlReader reader)
		{
			base.ReadXml(reader);

			reader.ReadToElement(Command.Name);

            // A missing attribute makes GetAttribute return null, which goes straight to the field
            // setter.
            SimId = reader.GetAttribute(SIM_ID_FIELD_NAME);
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);

			writer.WriteStartElement(Command.Name);
            writer.WriteAttributeString(SIM_ID_FIELD_NAME, SimId);
			writer.WriteEndElement();
		}

		#endregion // IXmlSerializable Members
	}
}
