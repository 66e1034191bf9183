namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages.U2H
{
    #region usings

    using System;
    using System.Xml;

    using Base.Interface.Message.Field;
    using Base.Serialization;
    using Commands;
    using Message;
    using static SOLRINEX.Framework.Protocol.Unit.v57.Message.Fields;

    using Utils.Time;

    using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
    using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;

    using JetBrains.Annotations;

    #endregion

    /// <summary>
    ///  This message is send from Unit to Server to indicate ModemOverTemp
    /// </summary>
    public class U2HModemOverTempMessage : U2HAbstractDataMessage, IU2HModemOverTempMessage
    {
        #region Fields

        /// <summary>
        /// The COMMAND for this message 
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.ModemOverTemp.Command;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///  Create a  U2HModemOverTempMessages
        /// </summary>
        public U2HModemOverTempMessage()
            : this(0, 0, FastDateTime.Now)
        {
        }

        /// <summary>
        /// Create a U2HModemOverTempMessages
        /// </summary>
        /// <param name="uiUnitId"> The unit id </param>
        /// <param name="bytTemp"> The temperature </param>
        /// <param name="dtTimeStamp"> The time stamp </param>
        public U2HModemOverTempMessage(
            uint uiUnitId,
            byte bytTemp,
            DateTime dtTimeStamp)
            : base(COMMAND, uiUnitId, bytTemp, dtTimeStamp)
        {
        }

        /// <summary>
        /// This constructor is used when reading data from the transport layer.
        /// 
        /// Create a U2HModemOverTempMessages
        /// </summary>
        /// <param name="bytarModemOverTempMessage"> The data </param>
        public U2HModemOverTempMessage([NotNull] byte[] bytarModemOverTempMessage)
            : base(COMMAND, bytarModemOverTempMessage)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Get the temperature
        /// </summary>
        public byte Temperature
        {
            get
            {
                // The temperature is stored in the single data byte kept by
                // U2HAbstractDataMessage, so its range is 0 to 255.
                return this.Data;
            }

            private set
            {
                // Writes through the base Data property; the buffer is updated there or not at
                // all, since no FieldsToBuffer call is made here.
                this.Data = value;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// This object read the xml
        /// </summary>
        /// <param name="reader"> The reader. </param>
        public override void ReadXml(XmlReader reader)
        {
            // After the base element, the command-named element carries the temperature as an
            // attribute, mirroring WriteXml.
            base.ReadXml(reader);

            reader.ReadToElement(COMMAND.Name);

            // byte.Parse throws when the attribute is missing or falls outside 0 to 255.
            this.Temperature = byte.Parse(
                reader.GetAttribute(Fields.Temperature.Name));
        }

        /// <summary>
        /// This object write the xml
        /// </summary>
        /// <param name="writer"> XmlWriter to write it to </param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            // The element and attribute names here must match the ones ReadXml looks up.
            writer.WriteStartElement(COMMAND.Name);

            writer.WriteAttributeString(
                Fields.Temperature.Name,
                this.Temperature.ToString());

            writer.WriteEndElement();
        }

        #endregion
    }
}
