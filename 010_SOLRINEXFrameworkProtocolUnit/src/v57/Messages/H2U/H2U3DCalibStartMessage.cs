#region Using

using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.H2U;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Message.Field;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.H2U
{
    public class H2U3DCalibStartMessage : BaseH2UMessage, IH2U3DCalibStartMessage
    {
        #region Constants

        // Command size for constant size calculations
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.Calib3DStart.Command;

        #endregion

        #region C'tor

        /// <summary>
        /// A Constructor for putting all the field values for a message
        /// </summary>
        public H2U3DCalibStartMessage(uint uiUnitId = 0)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, true)
        {
            // No data
        }

        /// <summary>
        /// A Constructor for analysis of a buffer of bytes. after calling this C'tor the message fields will be available to the user
        /// </summary>
        /// <param name="msgBuffer">the buffer to parse</param>
        public H2U3DCalibStartMessage(byte[] msgBuffer) :
            base(COMMAND, msgBuffer, 0, true)
        {
        }

        #endregion

        #region Xml

        /// <summary>
        /// Expects the command's child element after the base element. It carries no attributes
        /// because this message has no data.
        /// </summary>
        public override void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
        }

        // must be the same as here:   ReadXml
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteEndElement();
        }

        #endregion
    }

    public class H2UAckMessage : BaseH2UMessage, IH2UAckMessage
    {
        #region Singleton

        /// <summary>
        /// The lazy creation is not guarded by a lock, so concurrent first calls may each create an
        /// instance.
        /// </summary>
        private static H2UAckMessage s_Instance;

        public static H2UAckMessage Instance
        {
            get { return s_Instance ?? (s_Instance = new H2UAckMessage()); }
        }

        #endregion

        #region Constants

        // Command size for constant size calculations
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.Ack.Command;

        #endregion

        #region Static Meta

        public static int GetMessageTypeId()
        {
            return H2UMessages.Messages.Ack.MessageTypeId;
        }

        public static string GetMessageTypeName()
        {
            return H2UMessages.Messages.Ack.MessageTypeName;
        }

        #endregion

        #region C'tor

        /// <summary>
        /// A Constructor for putting all the field values for a message
        /// </summary>
        public H2UAckMessage(uint uiUnitId = 0)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, true)
        {
            // No data
        }

        /// <summary>
        /// A Constructor for analysis of a buffer of bytes. after calling this C'tor the message fields will be available to the user
        /// </summary>
        /// <param name="msgBuffer">the buffer to parse</param>
        public H2UAckMessage(byte[] msgBuffer) :
            base(COMMAND, msgBuffer, 0, true)
        {
        }

        #endregion

        #region Xml

        public override void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
        }

        // must be the same as here:   ReadXml
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteEndElement();
        }

        #endregion
    }

    public class H2UBurnImageMessage : BaseH2UMessage, IH2UBurnImageMessage
    {
        #region Constants

        // Command size for constant size calculations
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.BurnImage.Command;

        #endregion

        #region C'tor

        /// <summary>
        /// A Constructor for putting all the field values for a message
        /// </summary>
        public H2UBurnImageMessage(uint uiUnitId = 0)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, true)
        {
            // No data
        }

        /// <summary>
        /// A Constructor for analysis of a buffer of bytes. after calling this C'tor the message fields will be available to the user
        /// </summary>
        /// <param name="msgBuffer">the buffer to parse</param>
        public H2UBurnImageMessage(byte[] msgBuffer) :
            base(COMMAND, msgBuffer, 0, true)
        {
        }

        #endregion

        #region Xml

        public override void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
        }

        // must be the same as here:   ReadXml
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteEndElement();
        }

        #endregion
    }

    public class H2UCalibUnitMessage : BaseH2UMessage, IH2UCalibUnitMessage
    {
        #region Constants

        // Command size for constant size calculations
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.CalibUnit.Command;

        #endregion

        #region C'tor

        /// <summary>
        /// A Constructor for putting all the field values for a message
        /// </summary>
        public H2UCalibUnitMessage(uint uiUnitId = 0)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, true)
        {
            // No data
        }

        /// <summary>
        /// A Constructor for analysis of a buffer of bytes. after calling this C'tor the message fields will be available to the user
        /// </summary>
        /// <param name="msgBuffer">the buffer to parse</param>
        public H2UCalibUnitMessage(byte[] msgBuffer) :
            base(COMMAND, msgBuffer, 0, true)
        {
        }

        #endregion

        #region Xml

        public override void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
        }

        // must be the same as here:   ReadXml
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteEndElement();
        }

        #endregion
    }

    public class H2UDisplayTestMessage : BaseH2UMessage, IH2UDisplayTestMessage
    {
        #region Constants

        // Command size for constant size calculations
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.DisplayTest.Command;

        #endregion

        #region Static Meta

        public static int GetMessageTypeId()
        {
            return H2UMessages.Messages.DisplayTest.MessageTypeId;
        }

        public static string GetMessageTypeName()
        {
            return H2UMessages.Messages.DisplayTest.MessageTypeName;
        }

        #endregion

        #region C'tor

        /// <summary>
        /// A Constructor for putting all the field values for a message (for readability)
        /// </summary>
        public H2UDisplayTestMessage()
            : this(0, 0) // no parameters
        {
            // Nothing to do ...
        }

        /// <summary>
        /// A Constructor for putting all the field values for a message
        /// </summary>
        public H2UDisplayTestMessage(uint uiUnitId, byte lightsTestByte)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
        {
            // The data byte must be added before FieldsToBuffer, so that it sits between the
            // command byte and the checksum.
            AddField(new UnitMessageFieldByte(Fields.LightsTestByte.Name, lightsTestByte));
            FieldsToBuffer();
        }

        /// <summary>
        /// A Constructor for analysis of a buffer of bytes. after calling this C'tor the message fields will be available to the user
        /// </summary>
        /// <param name="msgBuffer">the buffer to parse</param>
        public H2UDisplayTestMessage(byte[] msgBuffer) :
            base(COMMAND, msgBuffer, 0, false)
        {
            // The field is registered before BufferToFields so that parsing can fill it.
            AddField(new UnitMessageFieldByte(Fields.LightsTestByte.Name));
            BufferToFields();
        }

        #endregion

        public byte LightsTestByte
        {
            get { return (byte) base[Fields.LightsTestByte.Name].GetValue(); }
            set
            {
                ((UnitMessageFieldByte)base[Fields.LightsTestByte.Name]).SetValue(value);
                // The buffer is rebuilt so that the stored bytes and the checksum reflect the new
                // value.
                FieldsToBuffer();
            }
        }

        #region Xml

        public override void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // The property setter is used here, so reading XML also rebuilds the buffer and the
            // checksum.
            LightsTestByte = byte.Parse(reader.GetAttribute(Fields.LightsTestByte.Name));
        }

        // must be the same as here:   ReadXml
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.LightsTestByte.Name, LightsTestByte.ToString());
            writer.WriteEndElement();
        }

        #endregion
    }

    public class H2UEndFactoryMessage : BaseH2UMessage, IH2UEndFactoryMessage
    {
        #region Constants

        // Command size for constant size calculations
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.EndFactory.Command;

        #endregion

        #region C'tor

        /// <summary>
        /// A Constructor for putting all the field values for a message
        /// </summary>
        public H2UEndFactoryMessage(uint uiUnitId = 0)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, true)
        {
            // No data
        }

        /// <summary>
        /// A Constructor for analysis of a buffer of bytes. after calling this C'tor the message fields will be available to the user
        /// </summary>
        /// <param name="msgBuffer">the buffer to parse</param>
        public H2UEndFactoryMessage(byte[] msgBuffer) :
            base(COMMAND, msgBuffer, 0, true)
        {
        }

        #endregion

        #region Xml

        public override void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
        }

        // must be the same as here:   ReadXml
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteEndElement();
        }

        #endregion
    }

    public class H2UEraseFlashMessage : BaseH2UMessage, IH2UEraseFlashMessage
    {
        #region Constants

        // Command size for constant size calculations
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.EraseFlash.Command;

        /// <summary>
        /// One data byte for the sector number, plus one more byte. ConstantSize adds this on top
        /// of the H2U envelope.
        /// </summary>
        private static readonly int UNIT_H2U_ERASE_FLASH_MESSAGE_SIZE =
            Fields.SectorNumber.Size + 
            1;

        #endregion

        #region C'tor

        /// <summary>
        /// A Constructor for putting all the field values for a message
        /// </summary>
        public H2UEraseFlashMessage(uint uiUnitId = 0) :
            this(0, uiUnitId)
        {
        }

        /// <summary>
        /// A Constructor for putting all the field values for a message
        /// </summary>
        public H2UEraseFlashMessage(byte sectorNumber, uint uiUnitId = 0)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
        {
            // The sector field goes after the command field, so in the buffer it comes right
            // before the checksum.
            AddField(new Base.Message.Field.MessageFieldByte(Fields.SectorNumber.Name, sectorNumber));
            FieldsToBuffer();
        }

        /// <summary>
        /// A Constructor for analysis of a buffer of bytes. after calling this C'tor the message fields will be available to the user
        /// </summary>
        /// <param name="msgBuffer">the buffer to parse</param>
        public H2UEraseFlashMessage(byte[] msgBuffer) :
            base(COMMAND, msgBuffer, 0, false)
        {
            // It starts at 0 and is overwritten by BufferToFields.
            AddField(new Base.Message.Field.MessageFieldByte(Fields.SectorNumber.Name, 0));
            BufferToFields();
        }

        #endregion

        public byte SectorNumber
        {
            get { return (byte)base[Fields.SectorNumber.Name].GetValue(); }
            set
            {
                ((Base.Message.Field.MessageFieldByte)base[Fields.SectorNumber.Name]).SetValue(value);
                // The buffer is rebuilt so that the new sector number and the checksum reach the
                // buffer.
                FieldsToBuffer();
            }
        }

        public override int ConstantSize
        {
            get { return base.ConstantSize + UNIT_H2U_ERASE_FLASH_MESSAGE_SIZE; }
        }

        #region Xml

        public override void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            SectorNumber = byte.Parse(reader.GetAttribute(Fields.SectorNumber.Name));
        }

        // must be the same as here:   ReadXml
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.SectorNumber.Name, SectorNumber.ToString());
            writer.WriteEndElement();
        }

        #endregion
    }

    public class H2UFlashUnitMessage : BaseH2UMessage, IH2UFlashUnitMessage
    {
        #region Constants

        // Command size for constant size calculations
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.FlashUnit.Command;

        #endregion

        #region C'tor

        /// <summary>
        /// A Constructor for putting all the field values for a message
        /// </summary>
        public H2UFlashUnitMessage(uint uiUnitId = 0)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, true)
        {
            // No data
        }

        /// <summary>
        /// A Constructor for analysis of a buffer of bytes. after calling this C'tor the message fields will be available to the user
        /// </summary>
        /// <param name="msgBuffer">the buffer to parse</param>
        public H2UFlashUnitMessage(byte[] msgBuffer) :
            base(COMMAND, msgBuffer, 0, true)
        {
        }

        #endregion

        #region Xml

        public override void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
        }

        // must be the same as here:   ReadXml
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteEndElement();
        }

        #endregion
    }

    public class H2UNakMessage : BaseH2UMessage, IH2UNakMessage
    {
        #region Constants

        // Command size for constant size calculations
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.Nak.Command;

        #endregion

        #region C'tor

        /// <summary>
        /// A Constructor for putting all the field values for a message
        /// </summary>
        public H2UNakMessage(uint uiUnitId = 0)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, true)
        {
            // No data
        }

        /// <summary>
        /// A Constructor for analysis of a buffer of bytes. after calling this C'tor the message fields will be available to the user
        /// </summary>
        /// <param name="msgBuffer">the buffer to parse</param>
        public H2UNakMessage(byte[] msgBuffer) :
            base(COMMAND, msgBuffer, 0, true)
        {
        }

        #endregion

        #region Xml

        public override void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
        }

        // must be the same as here:   ReadXml
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteEndElement();
        }

        #endregion
    }

    public class H2UPrepare2RUPMessage : BaseH2UMessage, IH2UPrepare2RUPMessage
    {
        #region Constants

        // Command size for constant size calculations
        private static readonly IBaseUnitCommand COMMAND = H2UMessages.Messages.Prepare2RUP.Command;

        #endregion

        #region C'tor

        /// <summary>
        /// A Constructor for putting all the field values for a message
        /// </summary>
        public H2UPrepare2RUPMessage(uint uiUnitId = 0)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, true)
        {
            // No data
        }

        /// <summary>
        /// A Constructor for analysis of a buffer of bytes. after calling this C'tor the message fields will be available to the user
        /// </summary>
        /// <param name="msgBuffer">the buffer to parse</param>
        public H2UPrepare2RUPMessage(byte[] msgBuffer) :
            base(COMMAND, msgBuffer, 0, true)
        {
        }

        #endregion

        #region Xml

        public override void ReadXml(System.Xml.XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
        }

        // must be the same as here:   ReadXml
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteEndElement();
        }

        #endregion
    }
}
