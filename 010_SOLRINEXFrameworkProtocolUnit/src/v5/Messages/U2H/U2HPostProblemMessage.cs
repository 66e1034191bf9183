using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Message.Field;
using SOLRINEX.Framework.Protocol.Unit.v5.Commands;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Message.Field;
using static SOLRINEX.Framework.Protocol.Unit.v5.Message.Fields;
using SOLRINEX.Framework.Protocol.Base.Serialization;
using System.Xml;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H
{
    /// <summary>
    /// This class represents a PostProblem message.<br />
    /// Its purpose is to provide a mechanism to create, interpret and cast a message easily, without
    /// having to take care of the message fields construction and fields access.
    /// </summary>
    public class U2HPostProblemMessage : BaseU2HMessage, IU2HPostProblemMessage
    {
        #region Members
        private static readonly IBaseUnitCommand COMMAND = U2HMessages.Messages.PostProblem.Command;
        /// <summary>
        /// Payload size is the one results byte plus a padding byte; ConstantSize adds this to the
        /// base header size, so changing the field layout means changing this count too.
        /// </summary>
        private static readonly int UNIT_U2H_POST_PROBLEM_MESSAGE_SIZE = ProblemResults.Size + 1; // +1: Alignment byte
        #endregion Members

        #region Init
        /// <summary>
        /// Creates a Post Problem message that has incomplete buffer.
        /// Use FieldsToBuffer() for preparing buffer.
        /// </summary>
        public U2HPostProblemMessage() : this(0, 0)
        {}

        /// <summary>
        /// Creates a Post Problem message.
        /// </summary>
        /// <param name="uiUnitId">The unit ID of the respective post problem.</param>
        /// <param name="byteResults">Report binary.</param>
        public U2HPostProblemMessage(uint uiUnitId, byte byteResults)
            : base(COMMAND, COMMAND.DataLength, uiUnitId, false)
        {
            // The field is registered under ProblemResults.Name, which Result and both XML methods
            // use as the lookup key, so the same name must be kept everywhere.
            AddField(new UnitMessageFieldByte(ProblemResults.Name, byteResults));
            FieldsToBuffer();
        }

        /// <summary>
        /// Creates a Post Problem from a raw buffer, received from SIGFOX server (after decoding).
        /// </summary>
        /// <param name="bytarPostProblemMessage">Post Problem message buffer</param>
        public U2HPostProblemMessage(byte[] bytarPostProblemMessage)
            : base(COMMAND, bytarPostProblemMessage, false)
        {
            AddField(new UnitMessageFieldByte(ProblemResults.Name));
            // The field must be added before BufferToFields, because parsing only fills fields
            // that are already registered.
            BufferToFields();
        }
        #endregion Init

        #region Public Accessors
        /// <summary>
        /// Gets the result from the message.
        /// Result MUST be a byte with the following bit assignment:
        /// * 0 - TreeCS
        /// * 1 - Parameters
        /// * 2 - FirstTimePowerUp
        /// * 3 - Installation
        /// * 4:7 - Battery value (determines the current power level of the unit - values are 0-15).
        /// </summary>
        public byte Result
        {
            // Bit layout of this byte: bits 0-3 are separate diagnostic flags and bits 4-7 hold
            // the battery level, so a result of 0x53 gives battery 5 with TreeCS and Parameters
            // set.
            get { return (byte)this[ProblemResults.Name].GetValue(); }
            // Every change rebuilds the buffer so the binary form never drifts from the field
            // value; the setter is private and only XML reading uses it.
            private set { ((UnitMessageFieldByte)this[ProblemResults.Name]).SetValue(value); FieldsToBuffer(); }
        }

        /// <summary>
        /// Gets the TreeCS diagnostics.
        /// </summary>
        public bool TreeCS { get { return (Result & 1) == 1; } }

        /// <summary>
        /// Gets the Parameters diagnostics.
        /// </summary>
        public bool Parameters { get { return (Result & 2) == 2; } }

        /// <summary>
        /// Gets the FirstTimePowerUp diagnostics.
        /// </summary>
        public bool FirstTimePowerUp { get { return (Result & 4) == 4; } }

        /// <summary>
        /// Gets the Installation diagnostics.
        /// </summary>
        public bool Installation { get { return (Result & 8) == 8; } }

        /// <summary>
        /// Gets the Battery power.
        /// Range is 0-15.
        /// </summary>
        public byte BatteryPower { get { return (byte)(Result >> 4); } }
        public override int ConstantSize
        {
            get { return (base.ConstantSize + UNIT_U2H_POST_PROBLEM_MESSAGE_SIZE); }
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(COMMAND.Name);
            // byte.Parse throws if the attribute is missing or lies outside 0-255, so a bad XML
            // document stops here and never yields a partial message.
            Result = byte.Parse(reader.GetAttribute(ProblemResults.Name));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteStartElement(COMMAND.Name);
            writer.WriteAttributeString(ProblemResults.Name, Result.ToString());
            writer.WriteEndElement();
        }
        #endregion
    }
}
