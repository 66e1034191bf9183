using System;
using System.Xml;

using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Serialization;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.H2U
{
    /// <summary>
    /// Host reply to a unit's IMEI registration, carrying the IMEI hash and the unit id assigned to
    /// that unit.
    /// </summary>
    public class H2URegisterUnitIMEIAckMessage : BaseH2UMessage, IH2URegisterUnitIMEIAckMessage
    {
        #region Constructor(s)
        /// <summary>
        /// Target unit id written into every message this class builds.
        /// </summary>
        private const int FIELD_VALUE_TARGET_UNITID = 0;

        /// <summary>
        /// Fixed payload size: the target id, assigned id and hash fields plus one extra byte.
        /// </summary>
        private static readonly int UNIT_H2U_REGISTER_UNIT_IMEI_ACK_MESSAGE_SIZE = Fields.TargetUnitId.Size +
                                                                                    Fields.AssignedUnitId.Size +
                                                                                    Fields.IMEIHashCode.Size +
                                                                                    1;

        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.RegisterUnitIMEIAck.Command;

        /// <summary>
        /// Creates an empty messages
        /// </summary>
        public H2URegisterUnitIMEIAckMessage()
            :this(new byte[Fields.IMEIHashCode.Size], 0)
        { }

        /// <summary>
        /// Creates a new message and fills it with the parameters value
        /// </summary>
        /// <param name="buffIMEIHashCode">IMEI hash code, Fields.IMEIHashCode.Size bytes long</param>
        public H2URegisterUnitIMEIAckMessage(byte[] buffIMEIHashCode, int iAssignedUnitId)
            : base(COMMAND, (short)UNIT_H2U_REGISTER_UNIT_IMEI_ACK_MESSAGE_SIZE)
        {
            // The hash must be exactly the field size, because the message has a fixed layout.
            if (buffIMEIHashCode == null)
                throw new SOLRINEXProtocolException("Message creation fail, IMEI hash code is a mandatory parameter.");
            if (buffIMEIHashCode.Length != Fields.IMEIHashCode.Size)
                throw new SOLRINEXProtocolException(string.Format("Message creation fail, IMEI hash code must be {0} bytes long.", Fields.IMEIHashCode.Size) );

            // Wire order is target id, hash, assigned id; this differs from the size sum and from
            // the XML attribute order, and the parsing constructor must follow the same order.
            AddField(new UnitMessageFieldInt(Fields.TargetUnitId.Name, FIELD_VALUE_TARGET_UNITID));

            AddField(new UnitMessageFieldBuffer(Fields.IMEIHashCode.Name, buffIMEIHashCode));

            AddField(new UnitMessageFieldInt(Fields.AssignedUnitId.Name, iAssignedUnitId));

            FieldsToBuffer();
        }

        /// <summary>
        /// Creates a new message and fills it with the buffer value
        /// </summary>
        /// <param name="msgBuffer">Msg buffer</param>
        public H2URegisterUnitIMEIAckMessage(byte[] msgBuffer)
            :base(COMMAND, msgBuffer)
        {
            AddField(new UnitMessageFieldInt(Fields.TargetUnitId.Name));

            // The hash is read as exactly the field size, matching the length check used when
            // building.
            AddField(new UnitMessageFieldBuffer(Fields.IMEIHashCode.Name, (int)Fields.IMEIHashCode.Size));

            AddField(new UnitMessageFieldInt(Fields.AssignedUnitId.Name));

            BufferToFields();
        }
        #endregion

        #region Properties implementations

        /// <summary>
        /// Gets or Sets the target unit id
        /// </summary>
        public int TargetUnitId 
        {
            get { return (int)this[Fields.TargetUnitId.Name].GetValue(); }
            set 
            { 
                ((UnitMessageFieldInt)this[Fields.TargetUnitId.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets or Sets the IMEI hash code
        /// </summary>
        public byte[] IMEIHashCode
        {
            // Returns the field value as it stands, without a length check.
            get
            {
                byte[] byarValue = (byte[])this[Fields.IMEIHashCode.Name].GetValue();
                return byarValue;
            }
            // The setter does not check length the way the constructor does.
            set
            {
                ((UnitMessageFieldBuffer)this[Fields.IMEIHashCode.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets or Sets the unit id assigned to the unit
        /// </summary>
        public int AssignedUnitId
        {
            get { return (int)this[Fields.AssignedUnitId.Name].GetValue(); }
            set 
            { 
                ((UnitMessageFieldInt)this[Fields.AssignedUnitId.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        #endregion

        #region Members implementations

        public override int ConstantSize { get { return base.ConstantSize + UNIT_H2U_REGISTER_UNIT_IMEI_ACK_MESSAGE_SIZE; } }

        #endregion Members implementations

        #region Xml Serialization

        /// <summary>
        /// Generates an object from its XML representation.
        /// </summary>
        /// <param name="reader">The System.Xml.XmlReader stream from which the object is deserialized.</param>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);

            TargetUnitId = int.Parse(reader.GetAttribute(Fields.TargetUnitId.Name));
            AssignedUnitId = int.Parse(reader.GetAttribute(Fields.AssignedUnitId.Name));
            // The hash is stored in XML as Base64, and a badly formed value throws when decoded.
            IMEIHashCode = Convert.FromBase64String(reader.GetAttribute(Fields.IMEIHashCode.Name));
        }

        /// <summary>
        /// Converts an object into its XML representation.
        /// </summary>
        /// <param name="writer">The System.Xml.XmlWriter stream to which the object is serialized. </param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.TargetUnitId.Name, this.TargetUnitId.ToString());
            writer.WriteAttributeString(Fields.AssignedUnitId.Name, this.AssignedUnitId.ToString());
            writer.WriteAttributeString(Fields.IMEIHashCode.Name, Convert.ToBase64String(this.IMEIHashCode));
            writer.WriteEndElement();
        }

        #endregion
    }
}
