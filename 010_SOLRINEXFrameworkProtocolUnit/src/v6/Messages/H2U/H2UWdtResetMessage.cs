/*
 * Builds and parses the WdtReset command's message, whose only payload field is the unit id. The
 * send constructor puts the id into the base header and into a UnitIdField, then packs the buffer
 * with FieldsToBuffer. The receive constructor registers an empty UnitIdField, fills it with
 * BufferToFields and copies it into UnitId. The XML methods let the base class go first, then read
 * or write one element named after the command, with the id as its attribute.
 */
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.H2U
{
    /// <summary>
    /// HostToUnitWDTResetMessage wrapper with standard UnitIDCopy header
    /// </summary>
    public class H2UWdtResetMessage :
        BaseH2UMessage, IH2UWdtResetMessage
    {
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.WdtReset.Command;

        public H2UWdtResetMessage(uint uiUnitId = 0)
            : base(
                      COMMAND,
                      COMMAND.DataLength,
                      uiUnitId
                )
        {
            AddField(new UnitIdField(uiUnitId));

            FieldsToBuffer();
        }

        /// <summary>
        /// Constructor for receives.
        /// </summary>
        /// <param name="msgBuffer"></param>
        public H2UWdtResetMessage(byte[] msgBuffer)
            : base(
                      COMMAND,
                      msgBuffer,
                      0
                )
        {
            AddField(new UnitIdField());

            BufferToFields();

            // BufferToFields fills only the field, so UnitId has to be copied from it; the key
            // "UnitID" must match the name UnitIdField registers under.
            UnitId = (uint)this["UnitID"].GetValue();
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(COMMAND.Name);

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
