#region Using Directives

using System.Xml;
using System.Xml.Serialization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Factory;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v57.Commands;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    /// <summary>
    /// The U2H Factory Status Message Definition
    /// 
    /// The U2HFactoryStatusMessage Class Inherits from BaseU2HMessage.
    /// 
    /// The U2HFactoryStatusMessage class contains support required to send 
    /// the relevant data embedded within the message buffer to the UDH.
    /// 
    /// </summary>
    [XmlRoot("FactoryStatus")]
    public class U2HFactoryStatusMessage : BaseU2HMessage, IU2HFactoryStatusMessage
    {
        #region Member and Attributes

        /// <summary>
        /// Each message class takes its command descriptor, name and data length from the shared
        /// U2H message table, so the XML element name and the buffer layout both follow that entry.
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.FactoryStatus.Command;
        /// <summary>
        /// The payload after the common header is the factory status field plus one control byte;
        /// ConstantSize adds this to the base size to give the full fixed message length.
        /// </summary>
        private static readonly int UNIT_U2H_END_INSTALLATION_MESSAGE_SIZE = FactoryStatus.Size + 1
            /*
                * 1 get the control byte size
                */;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="U2HFactoryStatusMessage"/> class.
        /// </summary>
        public U2HFactoryStatusMessage() : this(0, 0)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="uiUnitId">The unit ID</param>
        /// <param name="shData">The factory status value</param>
        public U2HFactoryStatusMessage(uint uiUnitId, short shData) : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
        {
            // Adds the Factory Status field to the message buffer.
            AddField(new UnitMessageFieldShort(FactoryStatus.Name, shData));
            // The field list is packed into the byte buffer straight away, so a message built from
            // values already holds its wire bytes.
            FieldsToBuffer();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="bytarFactoryStatusMessage">The byte array</param>
        public U2HFactoryStatusMessage(byte[] bytarFactoryStatusMessage) :
            base(COMMAND, bytarFactoryStatusMessage, false)
        {
            // The field is added with no value only to fix its name and position; BufferToFields
            // then fills it from the received bytes, so it must be added first.
            AddField(new UnitMessageFieldShort(FactoryStatus.Name));
            BufferToFields();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        public short Status
        {
            // The field stores a boxed short, so the cast must stay short; any other cast throws
            // at run time.
            get
            {
                return (short) this[FactoryStatus.Name].GetValue();
            }


            // Every change to the field repacks the buffer, so the bytes never fall behind the
            // property value.
            private set
            {
                ((UnitMessageFieldShort) this[FactoryStatus.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the EEPROM status bit is set.
        /// </summary>
        public bool EEPROM
        {
            get
            {
                // Each flag below reads one bit of Status, from bit 0 (value 1) up to bit 8 (value
                // 256); a Status of 5 gives EEPROM and Dallas true and all other flags false.
                return (Status & 1) == 1;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the flash status bit is set.
        /// </summary>
        public bool Flash
        {
            get
            {
                return (Status & 2) == 2;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the Dallas status bit is set.
        /// </summary>
        public bool Dallas
        {
            get
            {
                return (Status & 4) == 4;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the accelerometer status bit is set.
        /// </summary>
        public bool Accelerometer
        {
            get
            {
                return (Status & 8) == 8;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the modem status bit is set.
        /// </summary>
        public bool Modem
        {
            get
            {
                return (Status & 16) == 16;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the GPS status bit is set.
        /// </summary>
        public bool GPS
        {
            get
            {
                return (Status & 32) == 32;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the button 1 status bit is set.
        /// </summary>
        public bool Button1
        {
            get
            {
                return (Status & 64) == 64;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the button 2 status bit is set.
        /// </summary>
        public bool Button2
        {
            get
            {
                return (Status & 128) == 128;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the button 3 status bit is set.
        /// </summary>
        public bool Button3
        {
            get
            {
                // Bit 8 lies beyond the low byte, so the full 16-bit status is needed to read
                // Button3.
                return (Status & 256) == 256;
            }
        }

        /// <summary>
        /// Gets the size of the messages in bytes
        /// </summary>
        public override int ConstantSize
        {
            get
            {
                // Fixed length is the base header plus the factory status field and its control
                // byte.
                return base.ConstantSize + UNIT_U2H_END_INSTALLATION_MESSAGE_SIZE;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the read.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public override void ReadXml(XmlReader reader)
        {
            // The base class reads the common header first; the FactoryStatus element must follow
            // it in the document.
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // short.Parse throws when the attribute is missing or out of range, so a malformed
            // document stops the read.
            Status = short.Parse(reader.GetAttribute(FactoryStatus.Name));
        }

        /// <summary>
        /// Writes the write.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public override void WriteXml(XmlWriter writer)
        {
            // The write order mirrors ReadXml: base header first, then one element named after the
            // command that holds the status attribute.
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(FactoryStatus.Name, Status.ToString());
            writer.WriteEndElement();
        }

        #endregion
    }
}
