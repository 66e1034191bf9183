#region Using Directives

using System;

using System.Globalization;
using System.Resources;
using System.Xml;
using SOLRINEX.Framework.Protocol.Base.Interface.Exceptions;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using Fields = SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;

#endregion

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    /// <summary>
    /// Unit to Host Dallas Message.
    /// </summary>
    /// <remarks>
    /// <para>Message is sent by Unit when receives Dallas key.</para>
    /// <para>Message is in <code>BaseUnitU2HMessage</code> class.</para>
    /// <para>See Message format from <code>IUnitU2HBaseMessage</code> class and <code>IUnitU2HDallasMessage</code></para>
    /// <para>When creating this message the values are placed in the
    /// buffer.</para>
    /// <example>
    /// <code>
    /// public U2HDallasMessage()
    /// public U2HDallasMessage(uint uiUnitId, byte[] bytarData, DateTime dtTimeStamp)
    /// public U2HDallasMessage(byte[] bytarDallasMessage)
    /// </code>
    /// </example>
    /// </remarks>
    public class U2HDallasMessage : BaseU2HMessage,
                                    IU2HDallasMessage
    {
        #region Fields

        /// <summary>
        /// Unit to Host Dallas Command
        /// </summary>
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.Dallas.Command;


        /// <summary>
        /// The binary size of the <code>IUnitU2HDallasMessage</code>
        /// </summary>
        // Dallas Data, TimeStamp (6) and TimeStamp Validity (1)
        private static readonly int UNIT_U2H_DALLA_MESSAGE_SIZE = Fields.DallasKey.Size + 6 +
                                                                  1;

        #endregion

        #region CTORs & dtor

        /// <summary>
        /// Default CTOR
        /// </summary>
        public U2HDallasMessage()
            : this(0, new byte[Fields.DallasKey.Size], DateTime.Now)
        {
        }

        /// <summary>
        /// CTOR
        /// </summary>
        /// <param name="uiUnitId">Unit ID.</param>
        /// <param name="bytarData">The array of Dallas constant ID.</param>
        /// <param name="dtTimeStamp">Time the message was created.</param>
        public U2HDallasMessage(uint uiUnitId, byte[] bytarData, DateTime dtTimeStamp)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
        {
            // The key must be exactly DallasKey.Size bytes. A wrong length would shift the time
            // stamp within the fixed-size buffer, so it is rejected before any field is added.
            if ((bytarData == null) || (bytarData.Length != Fields.DallasKey.Size))
            {
                // The message shows the rejected bytes as hex. If the data is null, that part is
                // empty.
                throw new SOLRINEXProtocolException(
                    string.Format("Invalid Dallas Data {0} ",
                                  bytarData == null ? string.Empty : BitConverter.ToString(bytarData)),
                    null);
            }

            // The key comes before the time stamp on the wire, the same order as in the byte-array
            // constructor.
            AddField(new UnitMessageFieldBuffer(Fields.DallasKey.Name, bytarData));
            AddField(new TimeStampField(dtTimeStamp));
            FieldsToBuffer();
        }

        /// <summary>
        /// CTOR
        /// </summary>
        /// <param name="bytarDallasMessage">Will parse the message and pull out the data values.</param>
        public U2HDallasMessage(byte[] bytarDallasMessage)
            : base(COMMAND, bytarDallasMessage, false)
        {
            // The key length is fixed by DallasKey.Size here, not taken from the buffer length.
            AddField(new UnitMessageFieldBuffer(Fields.DallasKey.Name, (int) Fields.DallasKey.Size));
            AddField(new TimeStampField("TimeStamp"));
            BufferToFields();
        }

        #endregion

        #region IU2HDallasMessage Members

        /// <summary>
        /// Gets or Sets DallasData
        /// </summary>
        public byte[] DallasData
        {
            get { return (byte[]) this[Fields.DallasKey.Name].GetValue(); }
            set
            {
                // Unlike the constructor, this setter does not check the key length.
                this[Fields.DallasKey.Name].SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets or sets the time stamp.
        /// </summary>
        /// <value>The time stamp.</value>
        public DateTime TimeStamp
        {
            get { return (DateTime) this["TimeStamp"].GetValue(); }
            set
            {
                ((TimeStampField) this["TimeStamp"]).SetValue(value);
                FieldsToBuffer();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the time stamp data is valid.
        /// </summary>
        /// <value><c>true</c> if time stamp is Valid; otherwise, <c>false</c>.</value>
        public bool IsValidTimeStamp
        {
            get { return ((ITimeStampField) this["TimeStamp"]).IsValid; }
        }

        #endregion

        /// <summary>
        /// Gets the total size of the buffer.
        /// </summary>
        /// <value>The total size of the buffer.</value>
        public override int ConstantSize
        {
            // The payload size adds the key, six time-stamp bytes and one validity byte to the
            // base size.
            get { return base.ConstantSize + UNIT_U2H_DALLA_MESSAGE_SIZE; }
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(Command.Name);
            // The key is stored in XML as base64 and decoded straight into the field, so a base64
            // value of the wrong length is not checked here.
            DallasData = Convert.FromBase64String(reader.GetAttribute(Fields.DallasKey.Name));
            TimeStamp = DateTime.Parse(reader.GetAttribute("TimeStamp"), CultureInfo.InvariantCulture);
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(Command.Name);
            writer.WriteAttributeString(Fields.DallasKey.Name, Convert.ToBase64String(DallasData));
            writer.WriteAttributeString("TimeStamp", TimeStamp.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }
    }
}
