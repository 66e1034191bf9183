#region Using Directives

using System;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    /// <summary>
    /// Unit to Host Charger Temp Ok Message message.
    /// </summary>
    /// <remarks>
    /// <para>The Unit will send an Charger Temp Ok message when it detects
    /// that the over temperature detecting is OK now.</para>
    /// <para>Message is in <code>BaseUnitU2HMessage</code> class.</para>
    /// <para>See Message format from <code>IUnitU2HBaseMessage</code> class and <code>IUnitU2HChargerTempOkMessage</code></para>
    /// <para>When creating this message the values are placed in the
    /// buffer.</para>
    /// <example>
    /// <code>
    /// public U2HChargerTempOkMessage()
    /// public U2HChargerTempOkMessage(uint uiUnitId, byte bytTemp, DateTime dtTimeStamp)
    /// public U2HChargerTempOkMessage(byte[] bytarChargerTempOkMessage)
    /// </code>
    /// </example>    
    /// </remarks>
    public class U2HChargerTempOkMessage : U2HAbstractDataMessage,
                                             IU2HChargerTempOkMessage
    {
        #region Fields

        /// <summary>
        /// Unit to Host Charger Temp Ok Command
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.ChargerTempOk.Command;

        #endregion

        /// <summary>
        /// Default CTOR
        /// </summary>
        public U2HChargerTempOkMessage()
            : this(0, 0, DateTime.Now)
        {
        }

        /// <summary>
        /// Full CTOR
        /// </summary>
        /// <param name="uiUnitId">Unit id number</param>
        /// <param name="bytTemp">Temperature</param>
        /// <param name="dtTimeStamp">Time the message was created</param>
        public U2HChargerTempOkMessage(uint uiUnitId, byte bytTemp, DateTime dtTimeStamp)
            : base(COMMAND, uiUnitId, bytTemp, dtTimeStamp)
        {
        }

        /// <summary>
        /// Byte Array CTOR
        /// </summary>
        /// <param name="bytarChargerTempOkMessage">Will parse the message and pull out the data values.</param>
        public U2HChargerTempOkMessage(byte[] bytarChargerTempOkMessage)
            : base(COMMAND, bytarChargerTempOkMessage)
        {
        }

        #region Public Properties

        /// <summary>
        /// Gets or Sets the temperature
        /// </summary>
        public byte Temperature
        {
            // The temperature is the single data byte kept by U2HAbstractDataMessage.
            get { return Data; }
            // The setter is private so that only ReadXml can assign the temperature.
            private set { Data = value; }
        }

        #endregion // Public Properties

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // byte.Parse throws on values outside 0 to 255 or on a missing attribute.
            Temperature = byte.Parse(reader.GetAttribute(Message.Fields.Temperature.Name));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            // The attribute name must match the one ReadXml reads.
            writer.WriteAttributeString(Message.Fields.Temperature.Name, Temperature.ToString());
            writer.WriteEndElement();
        }
    }
}
