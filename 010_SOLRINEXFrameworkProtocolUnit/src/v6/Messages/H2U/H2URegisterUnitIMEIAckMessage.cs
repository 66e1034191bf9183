using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages.H2U
{
    #region H2URegisterUnitIMEIAckMessage
    /// <summary>
    /// This class represents the H2U RegisterUnitImeiAck message .<br />
    /// This message will be sent from the H2U upon unit IMEI registration acknowledgment requests,<br />
    /// which are sent by the units to the H2U.	
    /// Message Fields:
    /// - TargetUnitId
    /// - IMEIHashCode
    /// - UnitId	
    /// </summary>
    public class H2URegisterUnitIMEIAckMessage : BaseH2UMessage, IH2URegisterUnitIMEIAckMessage
    {
        #region Private Fields, Properties & Methods


        /// <summary>	
        /// This value is used to define the size in bytes of the H2U RegisterUnitImeiAck message.
        /// </summary>
        private static readonly int UNIT_H2U_REGISTER_UNIT_IMEI_ACK_MESSAGE_SIZE = Fields.TargetUnitId.Size +
                                                                                    Fields.AssignedUnitId.Size +
                                                                                    Fields.IMEIHashCode.Size +
                                                                                    1; //For IMEI length

        /// <summary>
        /// This value is used to define the command of the H2U RegisterUnitImeiAck message.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.RegisterUnitIMEIAck.Command;

        /// <summary>	
        /// This are indexes of APIs name and value which are declared in the XML file.
        /// </summary>
        private const int FIELD_VALUE_TARGET_UNITID = 0;

        #endregion

        #region Public APIs

        #region Constructors

        /// <summary>
        /// Default constructor, it will create new empty (format) H2U RegisterUnitImeiAck message.	
        /// </summary>
        public H2URegisterUnitIMEIAckMessage()
            : this(new byte[Fields.IMEIHashCode.Size], 0)
        {
        }

        /// <summary>	
        /// Constructor for H2U RegisterUnitImeiAck message.				
        /// Construct a H2U RegisterUnitImeiAck message from a given unit Id and IMEI hash code parameters.						
        /// </summary>
        /// <param name="buffIMEIHashCode">The IMEI hash code as a byte buffer.
        /// The length of <paramref name="buffIMEIHashCode"/> MUST match the IMEI hash code field size. 
        /// </param>
        /// <param name="iAssignedUnitId">Assigned unit Id.</param>
        /// <exception cref="SOLRINEXProtocolException">
        /// Thrown if IMEI hash code is null, or its length differs from the IMEI hash code field size.
        /// </exception>
        public H2URegisterUnitIMEIAckMessage(byte[] buffIMEIHashCode, int iAssignedUnitId)
            : base(COMMAND, (short)UNIT_H2U_REGISTER_UNIT_IMEI_ACK_MESSAGE_SIZE)
        {
            // Both checks run before any field is added, so a bad hash never leaves a half-built
            // message behind.
            if (buffIMEIHashCode == null)
            {
                throw new SOLRINEXProtocolException("Message creation fail, IMEI hash code is a mandatory parameter.");
            }
            // A hash of the wrong length would change the serialized size away from the fixed size
            // passed to the base constructor.
            if (buffIMEIHashCode.Length != Fields.IMEIHashCode.Size)
            {
                throw new SOLRINEXProtocolException(String.Format("Message creation fail, IMEI hash code must be {0} bytes long.", Fields.IMEIHashCode.Size));
            }

            // TargetUnitId always starts at 0 here; a caller that needs a specific target must set
            // the TargetUnitId property after construction.
            base.AddField(new UnitMessageFieldUInt(Fields.TargetUnitId.Name, 0));
            base.AddField(new UnitMessageFieldBuffer(Fields.IMEIHashCode.Name, buffIMEIHashCode));
            base.AddField(new UnitMessageFieldInt(Fields.AssignedUnitId.Name, iAssignedUnitId));

            // The three fields have to be added before this call, because serialization writes the
            // field list in the order it was built.
            FieldsToBuffer();
        }

        /// <summary>	
        /// Constructor for H2U RegisterUnitImeiAck message.				
        /// Constructs a message from a given buffer which represent this message.						
        /// </summary>
        /// <param name="msgBuffer">Message buffer of this message.</param>
        public H2URegisterUnitIMEIAckMessage(byte[] msgBuffer)
            : base(COMMAND, msgBuffer)
        {
            // The fields must be registered in the same order as in the other constructor, or
            // BufferToFields would read the bytes into the wrong fields.
            base.AddField(new UnitMessageFieldUInt(Fields.TargetUnitId.Name, 0));
            // The buffer field is preallocated to the hash size, so BufferToFields always reads
            // exactly that many bytes for the hash.
            base.AddField(new UnitMessageFieldBuffer(Fields.IMEIHashCode.Name, (int)Fields.IMEIHashCode.Size));
            base.AddField(new UnitMessageFieldInt(Fields.AssignedUnitId.Name));

            // Parsing runs only after every field exists; if it ran earlier, the values would have
            // no field to land in.
            BufferToFields();
        }

        #endregion
        #region Getters and Setters

        /// <summary>					
        /// Gets/sets the target unit Id.						
        /// </summary>
        public uint TargetUnitId
        {
            get { return (uint)base[Fields.TargetUnitId.Name].GetValue(); }
            set
            {
                ((UnitMessageFieldUInt)base[Fields.TargetUnitId.Name]).SetValue(value);
                // Each setter writes the buffer again, so the raw bytes never fall out of step
                // with the field values.
                FieldsToBuffer();
            }
        }

        /// <summary>							
        /// Gets/sets the IMEI hash code.							
        /// </summary>
        public byte[] IMEIHashCode
        {
            get
            {
                // The array comes back as the field returns it, with no copy made here.
                var buffer = (byte[])base[Fields.IMEIHashCode.Name].GetValue();

                return buffer;
            }
            set
            {
                ((UnitMessageFieldBuffer)base[Fields.IMEIHashCode.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>							
        /// Gets/sets the assigned unit Id.							
        /// </summary>
        public int AssignedUnitId
        {
            get { return (int)base[Fields.AssignedUnitId.Name].GetValue(); }
            set
            {
                ((UnitMessageFieldInt)base[Fields.AssignedUnitId.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        #endregion
        #region BaseUnitMessage Interface Implementation

        /// <summary>						
        /// Gets the constant size of this message.						
        /// Note: This is the minimum size of this message, for variable size message,<br />
        /// the size is larger than the returned value.						
        /// </summary>
        public override int ConstantSize
        {
            get
            {
                return base.ConstantSize + UNIT_H2U_REGISTER_UNIT_IMEI_ACK_MESSAGE_SIZE;
            }
        }
        #endregion
        #region IXmlSerializable Interface Implementation

        /// <summary>								
        /// Reads an H2U RegisterUnitImeiAck message from its XML representation.							
        /// </summary>
        /// <param name="reader">The XML reader.</param>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            // The base reads its own part first, and this then moves on to the command element
            // that holds the attributes.
            reader.ReadToElement(COMMAND.Name);

            TargetUnitId = uint.Parse(reader.GetAttribute(Fields.TargetUnitId.Name));
            AssignedUnitId = int.Parse(reader.GetAttribute(Fields.AssignedUnitId.Name));
            // The hash is read from Base64 text; if its length is wrong, that goes straight to the
            // field setter, with no check against the size rule the constructor enforces.
            IMEIHashCode = Convert.FromBase64String(reader.GetAttribute(Fields.IMEIHashCode.Name));
        }

        /// <summary>								
        /// Writes an H2U RegisterUnitImeiAck message to an XML representation.							
        /// </summary>
        /// <param name="writer">The XML writer.</param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);

            // The attribute names match the ones ReadXml looks for, so any rename must be made in
            // both methods.
            writer.WriteAttributeString(Fields.TargetUnitId.Name, TargetUnitId.ToString());
            writer.WriteAttributeString(Fields.AssignedUnitId.Name, AssignedUnitId.ToString());
            writer.WriteAttributeString(Fields.IMEIHashCode.Name, Convert.ToBase64String(IMEIHashCode));

            writer.WriteEndElement();
        }

        #endregion

        #endregion

        /// <summary>
        /// The shared interface reads the target unit id as int (v5's type).
        /// </summary>
        int IH2URegisterUnitIMEIAckMessage.TargetUnitId
        {
            get { return (int)TargetUnitId; }
        }
    }
    #endregion
}
