/*
 * Represents an internal host-to-unit message that carries one byte field, the driver status.
 * Constructing from values adds the field and serializes it into the buffer. Constructing from
 * bytes adds an empty field with the same name and fills it from the buffer. The private setter
 * rebuilds the buffer after each change, and ReadXml relies on that to keep the buffer current.
 * The XML form is the base content followed by a command-named element that holds the status as a
 * decimal attribute.
 */
#region Using Directives

using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;

using SOLRINEX.Framework.Protocol.Unit.v5.Message;

using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using Fields = SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U
{
    internal class H2USvrStatusMessage : BaseH2UMessage, IH2USvrStatusMessage
    {
        #region Constructors

        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.SvrStatus.Command;
        /// <summary>
        /// The driver status field size plus one extra byte; ConstantSize adds this to the base
        /// size.
        /// </summary>
        private static readonly int UNIT_H2U_SVR_STATUS_MESSAGE_SIZE = Fields.DriverStatus.Size + 1;

        /// <summary>
        /// Defaults to unit 0 with a status of 0.
        /// </summary>
        public H2USvrStatusMessage()
            : this(0, 0)
        {
        }

        public H2USvrStatusMessage(uint uiUnitId, byte byDriverStatus)
            : base(COMMAND, COMMAND.DataLength, uiUnitId)
        {
            AddField(new UnitMessageFieldByte(Fields.DriverStatus.Name, byDriverStatus));
            FieldsToBuffer();
        }

        // Create a Read message from buffer
        public H2USvrStatusMessage(byte[] msgBuffer)
            : base(COMMAND, msgBuffer)
        {
            // Registered without a value so that BufferToFields can fill it; its name is the key
            // the accessor uses.
            AddField(new UnitMessageFieldByte(Fields.DriverStatus.Name));
            BufferToFields();
        }

        #endregion

        #region Accessors

        public byte DriverStatus
        {
            get { return (byte)this[Fields.DriverStatus.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldByte)this[Fields.DriverStatus.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }


        /// <summary>
        /// Constant part of the message, without dynamic part
        /// </summary>
        public override int ConstantSize
        {
            get { return base.ConstantSize + UNIT_H2U_SVR_STATUS_MESSAGE_SIZE; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads base content first, matching the order WriteXml writes it.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // byte.Parse throws if the attribute is missing or out of byte range, for example
            // "300".
            DriverStatus = byte.Parse(reader.GetAttribute(Fields.DriverStatus.Name));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            // Written as a plain decimal, which byte.Parse in ReadXml reads back.
            writer.WriteAttributeString(Fields.DriverStatus.Name, DriverStatus.ToString());
            writer.WriteEndElement();
        }

        #endregion
    }
}
