using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v4.Message;
using SOLRINEX.Framework.Protocol.Unit.v4.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages.U2H
{
    /// <summary>
    /// Speed problem report: one short value as four hex characters.
    /// </summary>
    public class U2HSpeedProblemMessage : BaseU2HMessage, IU2HSpeedProblemMessage
    {
        public static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.SpeedProblem.Command;

        private const string DATA_FIELD_NAME = "Data";

        public U2HSpeedProblemMessage()
            : this(0, 0)
        {
        }

        public U2HSpeedProblemMessage(uint uiUnitId, short shData)
            : base(uiUnitId, COMMAND, COMMAND.DataLength)
        {
            AddField(new UnitMessageFieldShort(DATA_FIELD_NAME, shData));
            FieldsToBuffer();
        }

        public U2HSpeedProblemMessage(byte[] bytarMessage)
            : base(COMMAND, bytarMessage)
        {
            AddField(new UnitMessageFieldShort(DATA_FIELD_NAME));
            BufferToFields();
        }

        public short Data
        {
            get { return (short)this[DATA_FIELD_NAME].GetValue(); }
            private set
            {
                ((UnitMessageFieldShort)this[DATA_FIELD_NAME]).SetValue(value);
                FieldsToBuffer();
            }
        }

        #region IXmlSerializable Members

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(Command.Name);
            Data = short.Parse(reader.GetAttribute(DATA_FIELD_NAME));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(Command.Name);
            writer.WriteAttributeString(DATA_FIELD_NAME, Data.ToString());
            writer.WriteEndElement();
        }

        #endregion
    }
}
