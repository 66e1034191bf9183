/*
 * Shared catalogue of unit-to-host message descriptions, each a UnitMessageInfo wrapping a
 * U2HCommand built from a name, two numbers and a flag. Message classes such as U2HAckMessage read
 * their command from the single Messages instance, for example Messages.Ack.Command. Entries are
 * not unique by number or name: Reset and Reset2 share the second argument 8. The two SSNBias
 * entries share both name and second argument 16. Callers pick a variant by field, not by looking
 * it up from those values.
 */
using SOLRINEX.Framework.Protocol.Unit.Interface.Commands;
using SOLRINEX.Framework.Protocol.Unit.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v4.Commands;
using SOLRINEX.Framework.Protocol.Unit.v4.Message;

namespace SOLRINEX.Framework.Protocol.Unit.v4.Messages
{
    /// <summary>
    /// Contains a strongly typed desciption of all valid U2H messages.
    /// </summary>
    public class U2HMessages
    {
        /// <summary>
        /// Created once when the type initializes; the private constructor makes this the only
        /// instance.
        /// </summary>
        public static readonly U2HMessages Messages = new U2HMessages();

        public readonly MessageDirection DIRECTION = MessageDirection.U2H;
        public readonly IUnitMessageInfo Ack = new UnitMessageInfo(new U2HCommand("Ack", 1, 2, false));
        public readonly IUnitMessageInfo Nak = new UnitMessageInfo(new U2HCommand("Nak", 2, 2, false));
        public readonly IUnitMessageInfo CalibAck = new UnitMessageInfo(new U2HCommand("CalibAck", 3, 20, true));
        /// <summary>
        /// ReadResponse and GPS are the only entries given -1 as the third argument.
        /// </summary>
        public readonly IUnitMessageInfo ReadResponse = new UnitMessageInfo(new U2HCommand("ReadResponse", 4, -1, false));
        public readonly IUnitMessageInfo KeepAlive = new UnitMessageInfo(new U2HCommand("KeepAlive", 5, 0, false));
        public readonly IUnitMessageInfo Dallas = new UnitMessageInfo(new U2HCommand("Dallas", 6, 28, true));
        public readonly IUnitMessageInfo Reconnect = new UnitMessageInfo(new U2HCommand("Reconnect", 7, 12, true));
        public readonly IUnitMessageInfo Reset = new UnitMessageInfo(new U2HCommand("Reset", 8, 14, true));
        /// <summary>
        /// Differs from Reset only in name and in the third argument, 12 instead of 14.
        /// </summary>
        public readonly IUnitMessageInfo Reset2 = new UnitMessageInfo(new U2HCommand("Reset2", 8, 12, true));
        public readonly IUnitMessageInfo Maneuver = new UnitMessageInfo(new U2HCommand("Maneuver", 9, 28, true));
        public readonly IUnitMessageInfo GPS = new UnitMessageInfo(new U2HCommand("GPS", 12, -1, false));
        public readonly IUnitMessageInfo ModemSWReset = new UnitMessageInfo(new U2HCommand("ModemSWReset", 13, 12, true));
        public readonly IUnitMessageInfo ModemHWReset = new UnitMessageInfo(new U2HCommand("ModemHWReset", 14, 12, true));
        public readonly IUnitMessageInfo TreeCS = new UnitMessageInfo(new U2HCommand("TreeCS", 15, 18, true));
        public readonly IUnitMessageInfo SSNBias = new UnitMessageInfo(new U2HCommand("SSNBias", 16, 20, true));
        /// <summary>
        /// Same name and same second argument as SSNBias above; only the third argument, 8 instead
        /// of 20, and the field name tell them apart.
        /// </summary>
        public readonly IUnitMessageInfo SSNBias2 = new UnitMessageInfo(new U2HCommand("SSNBias", 16, 8, true));
        public readonly IUnitMessageInfo AutoCalibDataReady = new UnitMessageInfo(new U2HCommand("AutoCalibDataReady", 150, 12, true));
        public readonly IUnitMessageInfo CimiId = new UnitMessageInfo(new U2HCommand("CimiId", 151, 15, false));
        public readonly IUnitMessageInfo SessionStatistics = new UnitMessageInfo(new U2HCommand("SessionStatistics", 152, 27, false));
        public readonly IUnitMessageInfo StartInstallation = new UnitMessageInfo(new U2HCommand("StartInstallation", 237, 2, true));
        public readonly IUnitMessageInfo EndInstallation = new UnitMessageInfo(new U2HCommand("EndInstallation", 238, 2, true));
        public readonly IUnitMessageInfo SpeedProblem = new UnitMessageInfo(new U2HCommand("SpeedProblem", 239, 4, true));

        /// <summary>
        /// Private, so no code outside this class can create a second catalogue.
        /// </summary>
        private U2HMessages()
        {
        }
    }
}
