using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v4.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;


namespace SOLRINEX.Framework.Protocol.Unit.v4.Message
{
    /// <summary>
    /// Base for unit-to-host messages, with a 15-byte envelope made of header, unit id, command and
    /// length; derived classes add their data fields after it.
    /// </summary>
    public abstract class BaseU2HMessage : BaseDirectedMessage, IU2HMessage
    {
        private const int U2H_MESSAGE_ENVELOPE_SIZE = 15;

        /// <summary>
        /// Provided to construct constructed buffer
        /// </summary>
        /// <param name="uiUnitId">The unit id</param>
        /// <param name="cmd">Command of message</param>
        /// <param name="length">Data portion length</param>
        protected BaseU2HMessage(UInt32 uiUnitId, IBaseUnitCommand cmd, short length, bool isComplete = false)
            : base(cmd, U2H_MESSAGE_ENVELOPE_SIZE, uiUnitId)
        {
            // The order of these fields is the wire layout that GetCheckSum assumes: header, then
            // unit id, then command at offset 9 and length at offset 11, each as two ASCII hex
            // characters.
            AddField(new HeaderField("#DU"));
            AddField(new UnitIdField(uiUnitId));
            AddField(new CommandField(cmd.Id));
            // The length is cast to byte, so lengths above 255 wrap and negative catalogue lengths
            // such as -1 become 255.
            AddField(new LengthField((byte)length));

            // Derived classes leave isComplete false, add their own fields and then call
            // FieldsToBuffer themselves, so the buffer is built only once.
            if (isComplete)
            {
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Provided to reconstruct message fields from buffer
        /// </summary>
        /// <param name="cmd">Command of message</param>
        /// <param name="msgBuffer">Full/Complete buffer</param>
        protected BaseU2HMessage(IBaseUnitCommand cmd, byte[] msgBuffer, bool isComplete = false)
            : base(cmd, U2H_MESSAGE_ENVELOPE_SIZE, msgBuffer)
        {
            AddField(new HeaderField());
            AddField(new UnitIdField());
            AddField(new CommandField());
            AddField(new LengthField());

            if (isComplete)
            {
                BufferToFields();
            }
        }

        public override UInt32 UnitId
        {
            get { return (UInt32)this["UnitID"].GetValue(); }
            set
            {
                ((UnitIdField)this["UnitID"]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// XOR of byte 0 and the raw bytes 1 to 8, then the command and length decoded from their
        /// two ASCII hex characters (for example "0C" gives 0x0C), then the data bytes from offset
        /// 13 up to the last two bytes, which are excluded.
        /// </summary>
        protected override byte GetCheckSum()
        {
            byte checkSum = Buffer[0];

            //Unit Id 
            for (int i = 1; i < (1 + 4 + 4); i++)
            {
                checkSum ^= Buffer[i];
            }

            //Command
            checkSum ^= Convert.ToByte(System.Text.Encoding.ASCII.GetString(Buffer, 9, 2), 16);

            //Length
            checkSum ^= Convert.ToByte(System.Text.Encoding.ASCII.GetString(Buffer, 11, 2), 16);

            // The final two bytes are left out of the sum; the loop assumes Buffer is at least 15
            // bytes long.
            for (int i = 13; i < Buffer.Length - 2; i++)
            {
                checkSum ^= Buffer[i];
            }
            return checkSum;
        }

        /// <summary>
        /// Validates the checksum against the checksum
        /// </summary>
        /// <returns>A boolean value representing whether this checksum validates</returns>
        protected override bool ValidateCheckSum()
        {
            byte bytExpectedCheckSum = (byte)this["Checksum"].GetValue();

            // A received checksum of zero skips validation entirely, so any message carrying 0 is
            // accepted without a check.
            if (bytExpectedCheckSum == 0)
            {
                return true; //0 is the bypass value for the checksum.  Always pass checksum if 0!
            }

            byte checkSum = GetCheckSum();

            return (checkSum == bytExpectedCheckSum);
        }

        #region IXmlSerializable Members

        /// <summary>
        /// Meant to be overridden by subclasses.
        /// This method should read the parameters
        /// from a xml stream produced by WriteXML.
        /// 
        /// Precondition:  
        /// 
        /// 	XMLReader is at the Element the derived class will read.
        /// 
        /// Postcondition: 
        /// 
        /// 	XMLReader is at the next element that is not a descendent 
        /// 	of the class that is being deserialized.
        /// 
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            // Base attributes are read first; derived ReadXml methods depend on this before they
            // move on to their own child element.
            reader.ReadToElement(ROOT_ELEMENT_NAME);
            VersionPrefix = reader.GetAttribute("Header");
            CommandId = byte.Parse(reader.GetAttribute("CmdId"));
            DataLength = byte.Parse(reader.GetAttribute("DataLength"));
            // Setting UnitId through its property rebuilds the buffer from the fields.
            UnitId = uint.Parse(reader.GetAttribute("UnitId"));
        }

        /// <summary>
        /// Meant to be overridden by subclasses.
        /// The method should take in values from
        /// its member variables and write its parameters
        /// out to an xml stream as attributes.
        /// 
        /// Precondition:  
        /// 
        /// 	XMLWriter is at the Element the derived class will read.
        /// 
        /// Postcondition: 
        /// 
        /// 	XMLWriter is at the next element that is not a descendent 
        /// 	of the class that is being deserialized.
        /// 
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(ROOT_ELEMENT_NAME);

            writer.WriteAttributeString("Header", VersionPrefix);
            writer.WriteAttributeString("CmdId", CommandId.ToString());
            writer.WriteAttributeString("DataLength", DataLength.ToString());
            writer.WriteAttributeString("UnitId", UnitId.ToString());
            // MessageTypeId and MessageType are written but never read back by ReadXml.
            writer.WriteAttributeString("MessageTypeId", MessageTypeId.ToString());
            writer.WriteAttributeString("MessageType", MessageType);

            writer.WriteEndElement();
        }
        #endregion
    }
}
