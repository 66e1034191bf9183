/*
 * Builds and parses a unit-to-host message that carries a start address, a block of parameter
 * bytes and a timestamp, and round-trips it through XML. One constructor builds the message from
 * values and writes the fields to the buffer. Another takes a full received message, sizes the
 * data field from the bytes left after the fixed part, and reads the fields from the buffer. Every
 * setter rewrites the buffer right away, so the buffer and the field values stay in step.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;

using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using Fields = SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using SOLRINEX.Framework.Utils.Time;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    public class U2HConfigurationChangedMessage : BaseU2HMessage, IU2HReadResponseMessage
    {
        #region Static Members

        private static readonly Interface.Commands.IBaseUnitCommand COMMAND = Messages.U2HMessages.Messages.ConfigurationChanged.Command;

        /// <summary>
        /// These are the fixed bytes after the base part: the start address field plus 4 + 1 more.
        /// The data field's length is added on top of this when sizing the message.
        /// </summary>
        private static readonly int UNIT_U2H_READ_RESPONSE_MESSAGE_SIZE =
            Fields.StartAddress.Size +
            4 + 1;

        #endregion

        /// <summary>
        /// Default cTor
        /// </summary>
        public U2HConfigurationChangedMessage()
            : this(0, 0, new byte[0], FastDateTime.Now)
        {
            // Intentionally left empty
        }

        /// <summary>
        /// cTor
        /// </summary>
        /// <param name="uiUnitId">Unit ID that will be included in the message header</param>
        /// <param name="iStartAddress">The unit start address</param>
        /// <param name="bytarData">The parameters data</param>
        /// <param name="dtTimeStamp">A unit time stamp</param>
        public U2HConfigurationChangedMessage(uint uiUnitId, int iStartAddress, byte[] bytarData, DateTime dtTimeStamp)
            : base(COMMAND, (short)(UNIT_U2H_READ_RESPONSE_MESSAGE_SIZE + bytarData.Length), uiUnitId, false)
        {
            // Both constructors add the three fields in the same order: start address, data,
            // timestamp.
            AddField(new UnitMessageFieldInt(Fields.StartAddress.Name, iStartAddress));
            AddField(new UnitMessageFieldBuffer(Fields.ResponseData.Name, bytarData));
            AddField(new UnixTimeStampField(dtTimeStamp));

            FieldsToBuffer();
        }

        /// <summary>
        /// cTor
        /// </summary>
        /// <param name="bytarReadResponseMessage">a full unit message in byte array format</param>
        public U2HConfigurationChangedMessage(byte[] bytarReadResponseMessage)
            : base(COMMAND, bytarReadResponseMessage, false)
        {
            AddField(new UnitMessageFieldInt(Fields.StartAddress.Name));
            // The data field takes every byte past ConstantSize; for example, a 40-byte message
            // with a ConstantSize of 30 gives a 10-byte data field.
            AddField(new UnitMessageFieldBuffer(Fields.ResponseData.Name, bytarReadResponseMessage.Length - ConstantSize));
            AddField(new UnixTimeStampField("TimeStamp"));

            // Runs only after all three fields exist, so each one can be filled from the received
            // bytes.
            BufferToFields();
        }

        /// <summary>
        /// Return the message's start address
        /// </summary>
        public int StartAddress
        {
            get { return (int)this[Fields.StartAddress.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldInt)this[Fields.StartAddress.Name]).SetValue(value);
                // Rewrites the buffer so the serialized message reflects the new value.
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Return the reading data
        /// </summary>
        public Byte[] Data
        {
            get { return (Byte[])this[Fields.ResponseData.Name].GetValue(); }
            private set
            {
                ((UnitMessageFieldBuffer)this[Fields.ResponseData.Name]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Not supported for this message; callers that want the number of data bytes must use
        /// Data.Length.
        /// </summary>
        public byte DataCount { get { throw new NotSupportedException(); } }

        /// <summary>
        /// Return the message time stamp
        /// </summary>
        public DateTime TimeStamp
        {
            get { return (DateTime)this["TimeStamp"].GetValue(); }
            set
            {
                ((UnixTimeStampField)this["TimeStamp"]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        ///  Return whether or not the message time stamp is valid.
        /// </summary>
        public bool IsValidTimeStamp
        {
            // Asks the timestamp field itself whether its value is valid; nothing here compares
            // the time against another value.
            get { return ((ITimeStampField)this["TimeStamp"]).IsValid; }
        }

        /// <summary>
        /// The constant size of the message
        /// </summary>
        public override int ConstantSize
        {
            // Base constant size plus the fixed part of this message; every byte beyond it is
            // data.
            get { return base.ConstantSize + UNIT_U2H_READ_RESPONSE_MESSAGE_SIZE; }
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            // Moves to the element named after the command, where WriteXml put the attributes.
            reader.ReadToElement(Command.Name);

            // A missing attribute gives null, which makes FromBase64String and Int32.Parse throw.
            // Each assignment goes through a setter and rebuilds the buffer.
            Data = Convert.FromBase64String(reader.GetAttribute(Fields.ResponseData.Name));
            StartAddress = Int32.Parse(reader.GetAttribute(Fields.StartAddress.Name));
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            // Writes the data as Base64, then the start address and timestamp, all as attributes
            // of one element named after the command.
            writer.WriteStartElement(Command.Name);
            writer.WriteAttributeString(Fields.ResponseData.Name, Convert.ToBase64String(Data));
            writer.WriteAttributeString(Fields.StartAddress.Name, StartAddress.ToString());
            // Written with the invariant culture, which is how ReadXml parses it back.
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }
    }
}
