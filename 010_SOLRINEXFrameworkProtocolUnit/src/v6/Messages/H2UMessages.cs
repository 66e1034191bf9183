using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Commands;
using SOLRINEX.Framework.Protocol.Unit.v6.Message;

namespace SOLRINEX.Framework.Protocol.Unit.v6.Messages
{
    /// <summary>
    /// Handset to unit message definition class.
    /// </summary>
    public class H2UMessages
    {
        /// <summary>
        /// Acknowledge message.
        /// </summary>
        public readonly IUnitMessageInfo Ack = new UnitMessageInfo(new H2UCommand("Ack", 0x01, 1, false, 0));

        /// <summary>
        /// Not acknowledge message.
        /// </summary>
        public readonly IUnitMessageInfo Nak = new UnitMessageInfo(new H2UCommand("Nak", 0x02, 1, false, 0));

        /// <summary>
        /// Write message.
        /// </summary>
        public readonly IUnitMessageInfo Write = new UnitMessageInfo(new H2UCommand("Write", 0x53, -1, true, 0));

        /// <summary>
        /// Read message.
        /// </summary>
        public readonly IUnitMessageInfo Read = new UnitMessageInfo(new H2UCommand("Read", 0x04, 7, true, 0));

        /// <summary>
        /// Unit watchdog reset message.
        /// </summary>
        public readonly IUnitMessageInfo WdtReset = new UnitMessageInfo(new H2UCommand("WdtReset", 0x56, 5, true, 0));

        /// <summary>
        /// Unit reset buffer message.
        /// </summary>
        public readonly IUnitMessageInfo ResetBuffer = new UnitMessageInfo(new H2UCommand("ResetBuffer", 0x57, 5, true, 0));

        /// <summary>
        /// Unit calibration message.
        /// </summary>
        public readonly IUnitMessageInfo Calib3DStart = new UnitMessageInfo(new H2UCommand("Calib3DStart", 0x58, 5, true, 0));

        /// <summary>
        /// Unit calibrate message.
        /// </summary>
        public readonly IUnitMessageInfo CalibUnit = new UnitMessageInfo(new H2UCommand("CalibUnit", 0x5A, 5, true, 0));

        /// <summary>
        /// Unit IMEI registration acknowledge message.
        /// </summary>
        public readonly IUnitMessageInfo RegisterUnitIMEIAck = new UnitMessageInfo(new H2UCommand("RegisterUnitIMEIAck", 0x70, 25, false, 0));

        /// <summary>
        /// Unit LogDownloader init download message.
        /// </summary>
        public readonly IUnitMessageInfo InitDownload = new UnitMessageInfo(new H2UCommand("InitDownload", 0x80, -1, true, 0));

        /// <summary>
        /// Unit VSP message.
        /// </summary>
        public readonly IUnitMessageInfo VSP = new UnitMessageInfo(new H2UCommand("VSP", 0x81, -1, true, 0));

        /// <summary>
        /// Unit DownloadLogs message.
        /// </summary>
        public readonly IUnitMessageInfo DownloadLogs = new UnitMessageInfo(new H2UCommand("DownloadLogs", 0x82, 5, true, 0));

        /// <summary>
        /// Restart Installation application command.
        /// </summary>
        public readonly IUnitMessageInfo RestartInstallation = new UnitMessageInfo(new H2UCommand("RestartInstallation", 0x83, 5, true, 0));
        
        /// <summary>
        /// Upgrade display application command.
        /// </summary>
        public readonly IUnitMessageInfo UpgradeDisplay = new UnitMessageInfo(new H2UCommand("UpgradeDisplay", 0x84, 5, true, 0));


        #region Singleton

        /// <summary>
        /// No other instances are allowed for this class.
        /// Use this Singleton instance to create messages.
        /// </summary>
        public static readonly H2UMessages Messages = new H2UMessages();
        /// <summary>
        /// The constructor is private, so the only instance is Messages. The commands in this
        /// catalogue are instance fields, not static ones, so they can only be reached through
        /// Messages. For example, H2UInitDownloadMessage reads its command from
        /// H2UMessages.Messages.InitDownload.Command. Each entry gives the name, command ID and
        /// size, then a flag, then a trailing value. A size of -1 marks the Write, InitDownload and
        /// VSP commands, whose lengths depend on their content. The fixed sizes give each command's
        /// length as recorded here. For example, Read is 7 and the simple reset commands are 5.
        /// </summary>
        private H2UMessages()
        {

        }

        #endregion
    }
}
