/*
 * Wraps an arbitrary byte payload as the single field "RawData" of the Raw message in the General
 * category, and keeps that field and the message buffer in step. Built from values, it adds the
 * field and then packs the fields into the buffer. Built from a received buffer, it sizes the
 * field from the bytes left after ConstantSize and then unpacks them. The XML form carries the
 * payload as a Base64 attribute.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.App.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.General;
using SOLRINEX.Framework.Protocol.App.Message;
using SOLRINEX.Framework.Protocol.App.Messages.General;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Message;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;

namespace SOLRINEX.Framework.Protocol.App.Messages.General
{
    public class AppRawMessage : BaseAppMessage, IAppRawMessage
    {
        public AppRawMessage() : this(DateTime.UtcNow, DateTime.UtcNow, null)
        {
        }

        public AppRawMessage(DateTime dtMsgTime, DateTime dtRcvTime, byte[] rawData)
            : base(GeneralCategoryMessages.Messages.Raw, dtMsgTime, dtRcvTime)
        {
            AddField(new MessageFieldBuffer(@"RawData", rawData, 0));

            // Packs the new field into the buffer, so the buffer holds the payload as soon as
            // construction ends.
            FieldsToBuffer();
        }

        public AppRawMessage(byte[] byarrBuffer) : base(GeneralCategoryMessages.Messages.Raw, byarrBuffer)
        {
            // The payload is whatever follows ConstantSize: with a 40-byte buffer and a
            // ConstantSize of 24, RawData gets 16 bytes.
            var iBufferSize = byarrBuffer.Length - ConstantSize;
            AddField(new MessageFieldBuffer(@"RawData", iBufferSize));

            BufferToFields();
        }

        public byte[] RawData
        {
            get { return (byte[]) this[@"RawData"].GetValue(); }
            private set
            {
                (this[@"RawData"] as MessageFieldBuffer).SetValue(value);
            }
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(GeneralCategoryMessages.Messages.Raw.Name);
            RawData = Convert.FromBase64String(reader.GetAttribute(@"RawData"));

            // The payload came from XML rather than from the buffer, so the buffer is rebuilt from
            // the fields to match it.
            FieldsToBuffer();
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(GeneralCategoryMessages.Messages.Raw.Name);

            // Base64 keeps arbitrary bytes valid as XML attribute text.
            writer.WriteAttributeString(@"RawData", Convert.ToBase64String(RawData));

            writer.WriteEndElement();
        }
    }
}
