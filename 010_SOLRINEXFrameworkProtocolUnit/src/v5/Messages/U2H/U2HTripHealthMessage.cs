/*
 * Carries a unit-to-host trip health report made of a session number, a text payload of variable
 * length and a Unix timestamp. Both constructors register the three fields in the same order: SSN,
 * payload, then timestamp. The parameter constructor then serializes the fields into the buffer,
 * while the buffer constructor parses the buffer into them. The payload length is derived from the
 * declared message length, or when parsing from the buffer length minus ConstantSize. Each
 * property setter rewrites the buffer after changing its field.
 */
using System.Xml;
using System;
using System.Globalization;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using Fields = SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    public class U2HTripHealthMessage : BaseU2HMessage, IU2HTripHealthMessage
    {
        #region Members

        /// <summary>
        /// Default constructor.
        /// </summary>
        public U2HTripHealthMessage()
            : this(0, 0, string.Empty, Utils.Time.FastDateTime.Now)
        {
        }

        /// <summary>
        /// Constructor with parameters.
        /// </summary>
        public U2HTripHealthMessage(uint uiUnitId, ushort unitSessionNumber, string TripHealthData, DateTime dtTimeStamp)
            : base(COMMAND, (short)(UNIT_U2H_Trip_Health_MESSAGE_SIZE + TripHealthData.Length), uiUnitId, false)
        {
            // The declared length passed to the base is the fixed part plus the payload length, so
            // a 10-character payload gives 4 + Fields.SSN.Size + 1 + 10.
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name, unitSessionNumber));
            AddField(new UnitMessageFieldString(Fields.TripHealthData.Name, (short)TripHealthData.Length, TripHealthData));
            AddField(new UnixTimeStampField(dtTimeStamp));

            FieldsToBuffer();
        }

        /// <summary>
        /// Constructor builds message from buffer.
        /// </summary>
        /// <param name="TripHealthMessage"></param>
        public U2HTripHealthMessage(byte[] TripHealthMessage)
            : base(COMMAND, TripHealthMessage, false)
        {
            AddField(new UnitMessageFieldUShort(Fields.SSN.Name));
            // Whatever the buffer holds beyond ConstantSize is taken as the payload, so that
            // remaining byte count is passed as both length arguments.
            AddField(new UnitMessageFieldString(Fields.TripHealthData.Name, (short)(TripHealthMessage.Length - ConstantSize), (short)(TripHealthMessage.Length - ConstantSize)));
            // Keyed by the literal "TimeStamp", the same key the TimeStamp and IsValidTimeStamp
            // properties look up.
            AddField(new UnixTimeStampField("TimeStamp"));

            BufferToFields();
        }
        #endregion


        #region Properties
        static readonly private IBaseUnitCommand COMMAND = U2HMessages.Messages.TripHealth.Command;
        /// <summary>
        /// Fixed bytes this message adds on top of the base header, used both for the declared
        /// length and for ConstantSize.
        /// </summary>
        readonly static private int UNIT_U2H_Trip_Health_MESSAGE_SIZE = 4 + Fields.SSN.Size + 1;

        public string TripHealthData
        {
            get => (string)this[Fields.TripHealthData.Name].GetValue();

            // Private and used only by ReadXml; the buffer is rebuilt after the change so it stays
            // in step with the fields.
            private set
            {
                ((UnitMessageFieldString)this[Fields.TripHealthData.Name]).SetValue(value, false);
                FieldsToBuffer();
            }
        }

        public int UnitSessionSN
        {
            get
            {
                // Widens the stored ushort session number to int.
                return Convert.ToInt32(this[Fields.SSN.Name].GetValue());
            }

            // A value above 65535 loses its high bits in the ushort cast under the default
            // unchecked context, so 70000 is stored as 4464.
            private set
            {
                ((UnitMessageFieldUShort)this[Fields.SSN.Name]).SetValue((ushort)value);
                FieldsToBuffer();
            }
        }

        public DateTime TimeStamp
        {
            get
            {
                return (DateTime)this["TimeStamp"].GetValue();
            }

            set
            {
                ((UnixTimeStampField)this["TimeStamp"]).SetValue(value);
                FieldsToBuffer();
            }
        }


        public bool IsValidTimeStamp
        {
            get { return ((ITimeStampField)this["TimeStamp"]).IsValid; }
        }

        /// <summary>
        /// Override base constant size.
        /// </summary>
        public override int ConstantSize
        {
            // The buffer constructor subtracts this sum from the buffer length to size the
            // payload.
            get { return base.ConstantSize + UNIT_U2H_Trip_Health_MESSAGE_SIZE; }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Read XML
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // Each setter rebuilds the buffer, so it is written three times here. A missing SSN
            // attribute converts to 0, while a missing TimeStamp makes DateTime.Parse throw.
            UnitSessionSN = Convert.ToInt32(reader.GetAttribute(Fields.SSN.Name));
            TripHealthData = reader.GetAttribute(Fields.TripHealthData.Name);
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Write XML
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(Fields.TripHealthData.Name, TripHealthData);
            // Written with the invariant culture and read back with DateTime.Parse under the same
            // culture. Attribute order does not matter because ReadXml looks attributes up by name.
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(Fields.SSN.Name, UnitSessionSN.ToString());
            writer.WriteEndElement();
        }

        #endregion
    }
}
