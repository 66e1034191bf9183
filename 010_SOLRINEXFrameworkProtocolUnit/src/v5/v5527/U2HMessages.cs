/*
 * Adds eight U2H messages on top of the inherited factory: ECM data, no-seatbelt start and
 * ongoing, backing start and ongoing, ECM ignition, trip start and trip end. The constructor
 * registers each catalogue entry with AddCommand. The three factory overrides share one shape:
 * call the base override, and only if it returned null compare the command id or message type id
 * against these eight in turn. Because the base is asked first, every message handled by an
 * earlier level keeps its own constructor; when no level matches, the result is null.
 */
using File = SOLRINEX.Framework.Protocol.Unit.v5.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;

namespace SOLRINEX.Framework.Protocol.Unit.v5.v5527
{
    /// <summary>
    /// u2h message impl.
    ///     * no seelbet start
    ///     * no seelbet 
    ///     * backing start
    ///     * backing 
    ///     * ecm ignition
    ///     * trip start 
    ///		* trip end
    ///     * ecm data
    /// </summary>
    internal class U2HMessages : v5518.U2HMessages
    {
        // The catalogue singleton; a member wins over the namespace v5.Messages in name lookup.
        private static readonly v5.Messages.U2HMessages Messages = v5.Messages.U2HMessages.Messages;

        internal U2HMessages()
        {
            AddCommand(Messages.EcmData);
            AddCommand(Messages.NoSeatbeltStart);
            AddCommand(Messages.NoSeatbelt);
            AddCommand(Messages.BackingStart);
            AddCommand(Messages.Backing);
            AddCommand(Messages.EcmIgnition);
            AddCommand(Messages.TripStart);
            AddCommand(Messages.TripEnd);
        }

        public override IBaseMessage GetMessageByBuffer(byte[] buffer)
        {
            // Trace for an ECM data buffer: when the inherited chain returns null,
            // ExtractCommandId yields the EcmData id, the first branch constructs
            // U2HECMDataMessage from the whole buffer, and the remaining tests are skipped.
            IBaseMessage ret = base.GetMessageByBuffer(buffer);
            if (ret == null)
            {
                byte iCommandId = ExtractCommandId(buffer);

                // Comparisons run top to bottom and stop at the first equal id, so if two entries
                // here shared an id, the earlier branch would win.
                if (iCommandId == Messages.EcmData.Command.Id)
                {
                    ret = new File.U2HECMDataMessage(buffer);
                }
                else if (iCommandId == Messages.NoSeatbeltStart.Command.Id)
                {
                    ret = new File.U2HNoSeatbeltStartMessage(buffer);
                }
                else if (iCommandId == Messages.NoSeatbelt.Command.Id)
                {
                    ret = new File.U2HNoSeatbeltMessage(buffer);
                }
                else if (iCommandId == Messages.BackingStart.Command.Id)
                {
                    ret = new File.U2HBackingStartMessage(buffer);
                }
                else if (iCommandId == Messages.Backing.Command.Id)
                {
                    ret = new File.U2HBackingMessage(buffer);
                }
                else if (iCommandId == Messages.EcmIgnition.Command.Id)
                {
                    ret = new File.U2HECMIgnitionMessage(buffer);
                }
                else if (iCommandId == Messages.TripStart.Command.Id)
                {
                    ret = new File.U2HTripStartMessage(buffer);
                }
                else if (iCommandId == Messages.TripEnd.Command.Id)
                {
                    ret = new File.U2HTripEndMessage(buffer);
                }
            }
            return ret;
        }

        public override IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams)
        {
            // The same msgParams array goes to the base first, so a command of an earlier level
            // consumes it with that level's layout and the casts below never run.
            IBaseMessage ret = base.GetMessageByCommandName(sCommandName, uiUnitId, msgParams);
            if (ret == null)
            {
                byte iCommandId = GetCommandId(sCommandName, uiUnitId);

                if (iCommandId == Messages.EcmData.Command.Id)
                {
                    // Layout is ushort, string, ILocation. The ILocation cast accepts null or any
                    // implementing object, while a null in a value-type slot throws
                    // NullReferenceException on unboxing.
                    ret = new File.U2HECMDataMessage(uiUnitId, (ushort) msgParams[0], (string) msgParams[1], (ILocation) msgParams[2]);
                }
                else if (iCommandId == Messages.NoSeatbeltStart.Command.Id)
                {//u2h.no.seatbelt.start <UnitId> <EventLevelId> <SpeedThreshold> <Gpsutc> <Latitude> <Longitude>
                    // Only three elements are read, a byte, a ushort and an ILocation; the unit id
                    // is passed separately.
                    ret = new File.U2HNoSeatbeltStartMessage(uiUnitId, (byte) msgParams[0], (ushort) msgParams[1], (ILocation) msgParams[2]);
                }
                else if (iCommandId == Messages.NoSeatbelt.Command.Id)
                {//u2h.no.seatbelt  <UnitId> <EventLevelId> <SpeedThreshold> <Gpsutc> <Lat> <Lon> <Durationms> <LocationArrayCount> <LocationArrayOfstruct@from4tol00> <LocationArrayOfstruct@from4to100>
                    // Five elements are read: a byte, a ushort and three ILocation values. Extra
                    // elements are ignored, and missing ones throw IndexOutOfRangeException.
                    ret = new File.U2HNoSeatbeltMessage(uiUnitId, (byte) msgParams[0], (ushort) msgParams[1], 
                                                                (ILocation) msgParams[2], (ILocation) msgParams[3], (ILocation) msgParams[4]);
                }
                else if (iCommandId == Messages.BackingStart.Command.Id)
                {
                    // Layout is a byte, two ushorts and an ILocation.
                    ret = new File.U2HBackingStartMessage(uiUnitId, (byte) msgParams[0], (ushort) msgParams[1], (ushort) msgParams[2], (ILocation) msgParams[3]);
                }
                else if (iCommandId == Messages.Backing.Command.Id)
                {
                    // Layout is a byte, two ushorts, then three ILocation values.
                    ret = new File.U2HBackingMessage(uiUnitId, (byte) msgParams[0], (ushort) msgParams[1], (ushort) msgParams[2],  (ILocation) msgParams[3], (ILocation) msgParams[4], (ILocation) msgParams[5]);
                }
                else if (iCommandId == Messages.EcmIgnition.Command.Id)
                {
                    // In this branch the first constructor argument comes from msgParams[0] as a
                    // uint, and uiUnitId serves only the command id lookup; seven elements are
                    // read.
                    ret = new File.U2HECMIgnitionMessage((uint) msgParams[0], (byte) msgParams[1], (ushort) msgParams[2], (byte) msgParams[3], (uint) msgParams[4], (string) msgParams[5], (ILocation) msgParams[6]);
                }
                else if (iCommandId == Messages.TripStart.Command.Id)
                {
                    // Five elements are read: uint, byte, ushort, string and ILocation, again with
                    // the leading value taken from msgParams.
                    ret = new File.U2HTripStartMessage((uint) msgParams[0], (byte) msgParams[1], (ushort) msgParams[2], (string) msgParams[3], (ILocation)msgParams[4]);
                }
                else if (iCommandId == Messages.TripEnd.Command.Id)
                {
                        //u2h.trip.end <UnitId> <IgnitionKeyOff> <Latitude> <Longitude> <Altitude> <Heading> <Speed> <TripOdometer> <SpeedingSeconds> <SpeedAvg>
                    // <SpeedMax> <TimeMovingSeconds> <TimeSeconds> <TimeStationarySeconds> <IntensityDecelerationCount> <IntensityAccelerationCount> <IntensityTurnCount> <IntensityBumpCount> 
                    //<IntensityCurrentLevel> <AccelerationLevelCount> <DecelerationLevelCount> <TurnLevelCount> <BumpLevelCount> <ExcessiveIdlingStartTime> <Count@Affects> <Struct@From56To1000>
                    ret = new File.U2HTripEndMessage((uint) msgParams[0], (byte) msgParams[1], (ushort) msgParams[2], (ushort) msgParams[3], 
                                                    (short) msgParams[4], (ushort) msgParams[5], (ushort) msgParams[6], (uint) msgParams[7],
                                                    (ushort) msgParams[8], (ushort) msgParams[9], (ushort) msgParams[10], (ushort) msgParams[11],
                                                    (string)msgParams[12], (ILocation) msgParams[13], (ILocation) msgParams[14]);
                }
            }
            // Null here means no level of the chain produced a message for this name.
            return ret;
        }

        public override IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId)
        {
            // Every branch below uses a parameterless constructor, so neither a buffer nor
            // parameters are involved on this path.
            IBaseMessage ret = base.GetMessageByMsgTypeId(iMsgTypeId);
            if (ret == null )
            {
                if (iMsgTypeId == Messages.EcmData.MessageTypeId)
                {
                    ret = new File.U2HECMDataMessage();
                }
                else if (iMsgTypeId == Messages.NoSeatbeltStart.MessageTypeId)
                {
                    ret = new File.U2HNoSeatbeltStartMessage();
                }
                else if (iMsgTypeId == Messages.NoSeatbelt.MessageTypeId)
                {
                    ret = new File.U2HNoSeatbeltMessage();
                }
                else if (iMsgTypeId == Messages.BackingStart.MessageTypeId)
                {
                    ret = new File.U2HBackingStartMessage();
                }
                else if (iMsgTypeId == Messages.Backing.MessageTypeId)
                {
                    ret = new File.U2HBackingMessage();
                }
                else if (iMsgTypeId == Messages.EcmIgnition.MessageTypeId)
                {
                    ret = new File.U2HECMIgnitionMessage();
                }
                else if (iMsgTypeId == Messages.TripStart.MessageTypeId)
                {
                    ret = new File.U2HTripStartMessage();
                }
                else if (iMsgTypeId == Messages.TripEnd.MessageTypeId)
                {
                    ret = new File.U2HTripEndMessage();
                }
            }
            return ret;
        }


    }
}
