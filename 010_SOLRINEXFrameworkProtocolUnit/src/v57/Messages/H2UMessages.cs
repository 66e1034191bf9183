using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v57.Commands;
using SOLRINEX.Framework.Protocol.Unit.v57.Message;

namespace SOLRINEX.Framework.Protocol.Unit.v57.Messages
{
    /// <summary>
    /// Ack and Nak A new security level byte has been added to Ack and Nak to enable adding payload to the security level reply message 
    /// of the payload of the read this message is written in response to (i.e. Reliable message).
    /// Syntax: Ack/Nak(0x01/0x02) (MajorType (0x05))(SecIdentifier (0x03)), indicating that normally Ack/Nak messages don’t need any 
    /// security level, and if they do then they are sent as Ack/Nak (i.e. without payload)
    /// </summary>
    public class H2UMessages
    {
        /// <summary>
        /// Declared before the command fields, but static field initialisation completes before
        /// this instance constructor runs its field initialisers, so the instance fields are set by
        /// then.
        /// </summary>
        public static readonly H2UMessages Messages = new H2UMessages();

        #region Commands

        /// <summary>
        /// Ack and Nak are built with no acknowledgement required, so an acknowledgement is never
        /// itself acknowledged.
        /// </summary>
        public readonly IUnitMessageInfo Ack = new UnitMessageInfo(new H2UCommand("Ack", 0x01, 1, false));
        public readonly IUnitMessageInfo Nak = new UnitMessageInfo(new H2UCommand("Nak", 0x02, 1, false));
        /// <summary>
        /// A data length of -1 makes the buffer size -1, so the size must come from each message's
        /// own data length field.
        /// </summary>
        public readonly IUnitMessageInfo Write = new UnitMessageInfo(new H2UCommand("Write", 0x03, -1));
        public readonly IUnitMessageInfo Read = new UnitMessageInfo(new H2UCommand("Read", 0x04, 7));
        public readonly IUnitMessageInfo SetRTC = new UnitMessageInfo(new H2UCommand("SetRTC", 0x05, 7));
        public readonly IUnitMessageInfo WdtReset = new UnitMessageInfo(new H2UCommand("WdtReset", 0x06, 1));
        public readonly IUnitMessageInfo ResetBuffer = new UnitMessageInfo(new H2UCommand("ResetBuffer", 0x07, 1));
        public readonly IUnitMessageInfo Calib3DStart = new UnitMessageInfo(new H2UCommand("Calib3DStart", 0x08, 1));
        public readonly IUnitMessageInfo CalibUnit = new UnitMessageInfo(new H2UCommand("CalibUnit", 0x0A, 1));
        public readonly IUnitMessageInfo EraseFlash = new UnitMessageInfo(new H2UCommand("EraseFlash", 0x0B, 2));
        public readonly IUnitMessageInfo TreeCS = new UnitMessageInfo(new H2UCommand("TreeCS", 0x0C, 1));
        public readonly IUnitMessageInfo FlashUnit = new UnitMessageInfo(new H2UCommand("FlashUnit", 0x0D, 1));
        public readonly IUnitMessageInfo SvrStatus = new UnitMessageInfo(new H2UCommand("SvrStatus", 0x11, 2));
        public readonly IUnitMessageInfo SetToFactory = new UnitMessageInfo(new H2UCommand("SetToFactory", 0x12, 1));
        public readonly IUnitMessageInfo EndFactory = new UnitMessageInfo(new H2UCommand("EndFactory", 0x13, 1));
        public readonly IUnitMessageInfo Prepare2RUP = new UnitMessageInfo(new H2UCommand("Prepare2RUP", 0x14, 1));
        public readonly IUnitMessageInfo BurnImage = new UnitMessageInfo(new H2UCommand("BurnImage", 0x15, 1));
        /// <summary>
        /// DisplayTest is the only other command here built with no acknowledgement required.
        /// </summary>
        public readonly IUnitMessageInfo DisplayTest = new UnitMessageInfo(new H2UCommand("DisplayTest", 0x16, 2, false));
        // Reliable messages
        public readonly IUnitMessageInfo ReliableWrite = new UnitMessageInfo(new H2UCommand("Write", (byte)'S', -1));
        /// <summary>
        /// The reliable variants use ASCII letters as command ids and carry five data bytes where
        /// the plain variants carry one.
        /// </summary>
        public readonly IUnitMessageInfo ReliableWdtReset = new UnitMessageInfo(new H2UCommand("WdtReset", (byte)'V', 5));
        public readonly IUnitMessageInfo ReliableResetBuffer = new UnitMessageInfo(new H2UCommand("ResetBuffer", (byte)'W', 5));
        public readonly IUnitMessageInfo ReliableCalib3DStart = new UnitMessageInfo(new H2UCommand("Calib3DStart", (byte)'X', 5));
        public readonly IUnitMessageInfo ReliableCalibUnit = new UnitMessageInfo(new H2UCommand("CalibUnit", (byte)'Z', 5));

        /// <summary>
        /// Shares command byte 0x03 with Write and is told apart only by extended id 0x01, so a
        /// lookup by command byte alone cannot separate the two.
        /// </summary>
        public readonly IUnitMessageInfo PrepareProfileWrite = new UnitMessageInfo(new H2UCommand("PrepareProfileWrite", 0x03, -1, true, 0x01));
        // Writes to the drivers' and landmarks' DB headers, told apart like PrepareProfileWrite;
        // no file gives their extended ids, so they are picked (README).
        public readonly IUnitMessageInfo PrepareDriverKeyDBWrite = new UnitMessageInfo(new H2UCommand("PrepareDriverKeyDBWrite", 0x03, -1, true, 0x02));
        public readonly IUnitMessageInfo PrepareLandmarkAlertDBWrite = new UnitMessageInfo(new H2UCommand("PrepareLandmarkAlertDBWrite", 0x03, -1, true, 0x03));
        
        #endregion

        private H2UMessages()
        {
        }
    }
}
