/*
 * Wraps a GPS RMC text string of at most 43 characters sent from a unit; the payload length varies
 * with the text. When built from a string, the string's length becomes the data length and the
 * field is encoded with FieldsToBuffer. When built from bytes, the field length is the message
 * length minus the 15 bytes that carry no text, and BufferToFields then decodes it. ReadXml
 * restores the text through the private GPSRMC setter.
 */
using System.Xml;
using System.Xml.Schema;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v4.Message;
using SOLRINEX.Framework.Protocol.Unit.v4.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages.U2H
{
    public class U2HGPSMessage : BaseU2HMessage, IU2HGPSMessage
    {
        #region Consts

        protected const string GPSRMC_FIELD_NAME = "GPSRMC";
        protected const short GPSRMC_FIELD_MAX_SIZE = 43;
		/// <summary>
		/// Size of a message with no text, so a 58-byte message holds a 43-character string.
		/// </summary>
		protected const int COMMAND_LENGTH_NO_DATA = 15;
		public static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.GPS.Command;

        #endregion //Consts

        #region Constructors

        public U2HGPSMessage()
			: this(0, string.Empty)
		{
		}

        /// <summary>
        /// sGPSRMC.Length is read before the body runs, so a null string throws
        /// NullReferenceException.
        /// </summary>
        public U2HGPSMessage(uint uiUnitId, string sGPSRMC)
            : base(uiUnitId, COMMAND, (short)sGPSRMC.Length)
        {
            AddField(new UnitMessageFieldString(GPSRMC_FIELD_NAME, GPSRMC_FIELD_MAX_SIZE, sGPSRMC));
            FieldsToBuffer();
        }

        public U2HGPSMessage(byte[] bytarGPSMessage)
            : base(COMMAND, bytarGPSMessage)
        {
            AddField(new UnitMessageFieldString(GPSRMC_FIELD_NAME, (short)(bytarGPSMessage.Length - COMMAND_LENGTH_NO_DATA), GPSRMC_FIELD_MAX_SIZE));
            BufferToFields();
        }

        #endregion // Constructors

        #region IU2HGPSMessage Members

        /// <summary>
        /// The setter is private, so outside code supplies the text only through a constructor or
        /// ReadXml.
        /// </summary>
        public string GPSRMC
        {
            get { return (string)this[GPSRMC_FIELD_NAME].GetValue(); }
            private set
            {
                ((UnitMessageFieldString)this[GPSRMC_FIELD_NAME]).SetValue(value, false);
                FieldsToBuffer();
            }
        }
        #endregion // IU2HGPSMessage Members

        #region IXmlSerializable Members

        public override void ReadXml(XmlReader reader)
        {
			base.ReadXml(reader);
			reader.ReadToElement(Command.Name);

            GPSRMC = reader.GetAttribute(GPSRMC_FIELD_NAME);
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(Command.Name);
            writer.WriteAttributeString(GPSRMC_FIELD_NAME, GPSRMC);
            writer.WriteEndElement();
        }

        #endregion //IXmlSerializable Members
    }
}
