/*
 * Holds the v5 host-to-unit command table as readonly entries on a single instance exposed as
 * Messages, whose constructor is private. Each entry wraps an H2UCommand built from a name, an id
 * byte, a data length and usually a flag, and the message classes take their COMMAND from here.
 * Several of the last entries reuse a name or id of an earlier one, as noted at those entries.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v5.Commands;
using SOLRINEX.Framework.Protocol.Unit.v5.Message;

namespace SOLRINEX.Framework.Protocol.Unit.v5.Messages
{
    /// <summary>
    /// 	<para>v5 specific H2U messages.</para>
    /// </summary>
    public class H2UMessages
    {
        /// <summary>
        /// Marks this table's entries as host-to-unit.
        /// </summary>
        public readonly MessageDirection DIRECTION = MessageDirection.HOST_TO_UNIT;

        #region Command Ids

        /// <summary>
        /// Ack and Nak have data length 1 and pass false as the fourth argument, unlike most
        /// commands here.
        /// </summary>
        public readonly IUnitMessageInfo Ack = new UnitMessageInfo(new H2UCommand("Ack", 0x01, 1, false));
        public readonly IUnitMessageInfo Nak = new UnitMessageInfo(new H2UCommand("Nak", 0x02, 1, false));
        /// <summary>
        /// A data length of -1 stands in place of a fixed length here and for InitDownload, VSP,
        /// ReliableWrite and PrepareProfileWrite.
        /// </summary>
        public readonly IUnitMessageInfo Write = new UnitMessageInfo(new H2UCommand("Write", 0x03, -1, true));
        public readonly IUnitMessageInfo Read = new UnitMessageInfo(new H2UCommand("Read", 0x04, 7, true));
        public readonly IUnitMessageInfo SetRTC = new UnitMessageInfo(new H2UCommand("SetRTC", 0x05, 7, true));
        public readonly IUnitMessageInfo WtdReset = new UnitMessageInfo(new H2UCommand("WtdReset", 0x06, 1, true));
        public readonly IUnitMessageInfo ResetBuffer = new UnitMessageInfo(new H2UCommand("ResetBuffer", 0x07, 1, true));
        public readonly IUnitMessageInfo Calib3DStart = new UnitMessageInfo(new H2UCommand("Calib3DStart", 0x08, 1, true));
        public readonly IUnitMessageInfo CalibUnit = new UnitMessageInfo(new H2UCommand("CalibUnit", 0x0A, 1, true));
        /// <summary>
        /// One more than the field-less entries, matching the single sector byte that
        /// H2UEraseFlashMessage adds.
        /// </summary>
        public readonly IUnitMessageInfo EraseFlash = new UnitMessageInfo(new H2UCommand("EraseFlash", 0x0B, 2, true));
        public readonly IUnitMessageInfo TreeCS = new UnitMessageInfo(new H2UCommand("TreeCS", 0x0C, 1, true));
        public readonly IUnitMessageInfo FlashUnit = new UnitMessageInfo(new H2UCommand("FlashUnit", 0x0D, 1, true));
        /// <summary>
        /// Id written in decimal: 17 is 0x11, between FlashUnit's 0x0D and SetToFactory's 0x12.
        /// </summary>
        public readonly IUnitMessageInfo SvrStatus = new UnitMessageInfo(new H2UCommand("SvrStatus", 17, 2, true));
        public readonly IUnitMessageInfo SetToFactory = new UnitMessageInfo(new H2UCommand("SetToFactory", 0x12, 1, true));
        public readonly IUnitMessageInfo EndFactory = new UnitMessageInfo(new H2UCommand("EndFactory", 0x13, 1, true));
        public readonly IUnitMessageInfo Prepare2RUP = new UnitMessageInfo(new H2UCommand("Prepare2RUP", 0x14, 1, true));
        public readonly IUnitMessageInfo BurnImage = new UnitMessageInfo(new H2UCommand("BurnImage", 0x15, 1, true));

        /// <summary>
        /// Largest fixed data length in the table, with the fourth argument false.
        /// </summary>
        public readonly IUnitMessageInfo RegisterUnitIMEIAck =
            new UnitMessageInfo(new H2UCommand("RegisterUnitIMEIAck", 0x70, 25, false));

        public readonly IUnitMessageInfo InitDownload = new UnitMessageInfo(new H2UCommand("InitDownload", 0x80, -1, true));
        public readonly IUnitMessageInfo VSP = new UnitMessageInfo(new H2UCommand("VSP", 0x81, -1, true));

        // Entries the v5 releases use that the table lacked: DisplayTest, the reliable commands
        // and PrepareProfileWrite from v5.7's table; PanicButtonAck's id 0x82 is picked (README).
        public readonly IUnitMessageInfo DisplayTest = new UnitMessageInfo(new H2UCommand("DisplayTest", 0x16, 2, false));
        /// <summary>
        /// Id 0x82 follows InitDownload's 0x80 and VSP's 0x81.
        /// </summary>
        public readonly IUnitMessageInfo PanicButtonAck = new UnitMessageInfo(new H2UCommand("PanicButtonAck", 0x82, 1, false));
        /// <summary>
        /// The reliable entries use character ids and pass only three arguments, leaving the fourth
        /// to H2UCommand's default; they reuse the names of the plain entries, except that WdtReset
        /// is spelled differently from WtdReset.
        /// </summary>
        public readonly IUnitMessageInfo ReliableWrite = new UnitMessageInfo(new H2UCommand("Write", (byte)'S', -1));
        /// <summary>
        /// Fixed data length 5 for each of the four reliable single-purpose entries, against 1 for
        /// their plain counterparts.
        /// </summary>
        public readonly IUnitMessageInfo ReliableWdtReset = new UnitMessageInfo(new H2UCommand("WdtReset", (byte)'V', 5));
        public readonly IUnitMessageInfo ReliableResetBuffer = new UnitMessageInfo(new H2UCommand("ResetBuffer", (byte)'W', 5));
        public readonly IUnitMessageInfo ReliableCalib3DStart = new UnitMessageInfo(new H2UCommand("Calib3DStart", (byte)'X', 5));
        public readonly IUnitMessageInfo ReliableCalibUnit = new UnitMessageInfo(new H2UCommand("CalibUnit", (byte)'Z', 5));
        /// <summary>
        /// Shares id 0x03 with Write and differs from it by the extra fifth argument 0x01.
        /// </summary>
        public readonly IUnitMessageInfo PrepareProfileWrite = new UnitMessageInfo(new H2UCommand("PrepareProfileWrite", 0x03, -1, true, 0x01));

        #endregion

        private H2UMessages()
        {
            
        }

        /// <summary>
        /// Built once when the type is initialized; the message classes' static COMMAND fields and
        /// MajorVersionMessages read their entries from this instance.
        /// </summary>
        public static readonly H2UMessages Messages = new H2UMessages();
    }
}
