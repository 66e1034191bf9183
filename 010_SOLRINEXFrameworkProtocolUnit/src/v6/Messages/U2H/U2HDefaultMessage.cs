#region

using System;

using System.Globalization;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Utils.Time;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H
{
    /// <summary>
    /// Base for messages whose only payload is a timestamp; subclasses pass the command and length.
    /// </summary>
    public abstract class U2HDefaultMessage : BaseU2HMessage, ITimeStampMessage, ITimeStampModifierMessage
    {
        /// <summary>
        /// Timestamp bytes plus one extra byte, added to the base size in ConstantSize.
        /// </summary>
        private const int UNIT_U2H_DEFAULT_MESSAGE_SIZE = TimeStampField.SIZE +
                                                                    1;

        #region Constructors

        /// <summary>
        /// C'tor של המחלקה
        /// </summary>
        protected U2HDefaultMessage(uint uiUnitId, IBaseUnitCommand cmd, short length, DateTime timepstamp)
            : base(cmd, length, uiUnitId)
        {
            // The field is added after the base constructor, so subclasses that add fields place
            // them after the timestamp.
            AddField(new TimeStampField(timepstamp));
            FieldsToBuffer();
        }

        /// <summary>
        /// C'tor של המחלקה
        /// </summary>
        protected U2HDefaultMessage(IBaseUnitCommand cmd, byte[] msgBuffer)
            : base(cmd, msgBuffer)
        {
            AddField(new TimeStampField("TimeStamp"));
            BufferToFields();
        }

        #endregion

        #region Properties
        /// <summary>
        /// זמן דיווח
        /// </summary>
       public DateTime TimeStamp
        {
            get
            {
                return (DateTime)this["TimeStamp"].GetValue();
            }
            set
            {
                ((TimeStampField)this["TimeStamp"]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// מידע על תקפות חותמת הזמן
        /// </summary>
        public bool IsValidTimeStamp
        {
            get
            {
                return ((ITimeStampField)this["TimeStamp"]).IsValid;
            }
        }

        /// <summary>
        /// גדול ההודעה
        /// </summary>
        public override int ConstantSize
        {
            get
            {
                return base.ConstantSize + UNIT_U2H_DEFAULT_MESSAGE_SIZE;
            }
        }

        #endregion

        #region BaseMessage

        /// <summary>
        /// Reads object data from the XML representation.
        /// Must call ReadToElement method of the XmlReader to read up to the element of the message.
        /// </summary>
        /// <param name="reader">מהווה מקור קריאת האובייקט</param>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            // Every subclass uses the same element name, so XML alone cannot tell which message
            // type it holds.
            reader.ReadToElement("U2HDefault");
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts an object to its XML representation.
        /// </summary>
        /// <param name="writer">מהווה מקור כתיבת האובייקט</param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            // The fixed element name must match the one ReadXml looks for.
            writer.WriteStartElement("U2HDefault");
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        #endregion
    }
}
