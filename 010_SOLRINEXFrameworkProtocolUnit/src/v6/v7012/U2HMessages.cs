/*
 * Extends the v7011 U2H message set with ManeuverEx and MnvLandmarkSpeed. Each of the three
 * factory methods first checks for these two messages, by command id taken from a buffer or a
 * name, or by message type id, and builds the matching class. Anything else falls through to the
 * v7011 methods.
 */
using System;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.Interface.Messages.U2H;
using SOLRINEX.Framework.Protocol.Unit.v6.Message.Field;

namespace SOLRINEX.Framework.Protocol.Unit.v6.v7012 {

    internal class U2HMessages : v7011.U2HMessages {
        /// <summary>
        /// Shared command and message type definitions whose ids drive every comparison below.
        /// </summary>
        private static readonly SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2HMessages Messages = SOLRINEX.Framework.Protocol.Unit.v6.Messages.U2HMessages.Messages;


        /// <summary>
        /// Runs after the v7011 constructor, so these two commands are registered in addition to
        /// the ones it adds.
        /// </summary>
        internal U2HMessages() {
            AddCommand(Messages.ManeuverEx);
            AddCommand(Messages.MnvLandmarkSpeed);
        }

        /// <summary>
        /// The command id is read from the buffer, and only these two ids are handled here.
        /// </summary>
        public override IBaseMessage GetMessageByBuffer(byte[] buffer) {
            byte cmdId = ExtractCommandId(buffer);

            if (cmdId == Messages.MnvLandmarkSpeed.Command.Id) {
                return new U2HMnvLandmarkSpeedMessage(buffer);
            } else if (cmdId == Messages.ManeuverEx.Command.Id) {
                return new U2HManeuverMessageEx(buffer);
            }

            return base.GetMessageByBuffer(buffer);
        }

        /// <summary>
        /// msgParams is positional. Indexes 0 to 10 are required and unboxed with exact casts, so a
        /// boxed int where ushort, byte or Int16 is expected throws InvalidCastException, and fewer
        /// than 11 values throws IndexOutOfRangeException. ManeuverEx reads an optional index 11.
        /// MnvLandmarkSpeed reads optional indexes 11 to 16, so passing 13 values supplies 11 and
        /// 12 and leaves 13 to 16 null.
        /// </summary>
        public override IBaseMessage GetMessageByCommandName(string sCommandName, uint uiUnitId, params object[] msgParams) {
            byte cmdId = GetCommandId(sCommandName, uiUnitId);

            IBaseMessage msg;

            if (cmdId == Messages.ManeuverEx.Command.Id) {
                msg = new U2HManeuverMessageEx(uiUnitId, (ushort)msgParams[0], (byte)msgParams[1],
                                             (ushort)msgParams[2], (byte)msgParams[3], (Int16)msgParams[4], (Int16)msgParams[5], (Int16)msgParams[6], (Int16)msgParams[7],
                                             (Int16)msgParams[8], (Int16)msgParams[9], (DateTime)msgParams[10],
                                             msgParams.Length > 11 ? (Int16?)msgParams[11] : null,
                                             null);
            }
            else if (cmdId == Messages.MnvLandmarkSpeed.Command.Id) {
                msg = new U2HMnvLandmarkSpeedMessage(uiUnitId, (ushort)msgParams[0], (byte)msgParams[1],
                                                     (ushort)msgParams[2], (byte)msgParams[3], (Int16)msgParams[4], (Int16)msgParams[5], (Int16)msgParams[6], (Int16)msgParams[7],
                                                     (Int16)msgParams[8], (Int16)msgParams[9], (DateTime)msgParams[10],
                                                     msgParams.Length > 11 ? (Int16?)msgParams[11] : null,
                                                     msgParams.Length > 12 ? (Int32?)msgParams[12] : null,
                                                     msgParams.Length > 13 ? (byte?)msgParams[13] : null,
                                                     msgParams.Length > 14 ? (ILocation)msgParams[14] : null,
                                                     msgParams.Length > 15 ? (ILocation)msgParams[15] : null,
                                                     msgParams.Length > 16 ? (ILocation)msgParams[16] : null);
                                             
            }
            else {
                msg = null;
            }

            // Only the unmatched branch leaves msg null, so the base lookup runs just for commands
            // other than these two.
            return msg ?? base.GetMessageByCommandName(sCommandName, uiUnitId, msgParams);
        }

        /// <summary>
        /// Returns an empty instance of the matching message type and leaves any other type id to
        /// the base.
        /// </summary>
        public override IBaseMessage GetMessageByMsgTypeId(int iMsgTypeId) {

            IBaseMessage msg;

            if(iMsgTypeId == Messages.ManeuverEx.MessageTypeId) {
                msg = new U2HManeuverMessageEx();
            } else if(iMsgTypeId == Messages.MnvLandmarkSpeed.MessageTypeId) {
                msg = new U2HMnvLandmarkSpeedMessage();
            } else {
                msg = null;
            }

            return msg ?? base.GetMessageByMsgTypeId(iMsgTypeId);
        }
    }
}
