/*
 * Builds the task message that asks a unit for its profile version, either from field values
 * encoded into the buffer or from a received buffer decoded into fields.
 */
using System.Xml.Serialization;
using SOLRINEX.Framework.Logging.Interface;
using SOLRINEX.Framework.Protocol.App.Interface;
using SOLRINEX.Framework.Protocol.App.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Site;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Tasks;
using SOLRINEX.Framework.Protocol.App.Messages.Site;
using SOLRINEX.Framework.Protocol.Base;
using SOLRINEX.Framework.Protocol.Base.Definitions.Messages;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Protocol;
using SOLRINEX.Framework.Protocol.Base.Message;
using SOLRINEX.Framework.Protocol.Base.Tasks;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Tasks
{
    public class ReadUnitProfileTaskMessage : BaseTaskMessage, IReadUnitProfileTaskMessage
    {
        #region Constructors

        /// <summary>
        /// Chains to the main constructor with unit 0, task 0, zero counters and a firmware version
        /// of -1.
        /// </summary>
        public ReadUnitProfileTaskMessage()
            : this(0, 0, 0, 0, 0, -1)
        {
        }

        public ReadUnitProfileTaskMessage(int uiUnitId, int taskId, int txCounter = 0, short packetsCompleted = 0, short lastPacketSent = 0, int unitFWVersion = -1)
            : base(UnitTasksCategoryMessages.Messages.ProfileVersion, taskId, TaskType.UnitProfileVersion, uiUnitId, txCounter, packetsCompleted, lastPacketSent, unitFWVersion)
        {
            // Encoding runs after the base constructor has stored the ProfileVersion id and task
            // type, so the buffer reflects these arguments.
            FieldsToBuffer();
        }

        public ReadUnitProfileTaskMessage(byte[] byarrBuffer)
            : base(UnitTasksCategoryMessages.Messages.ProfileVersion, byarrBuffer)
        {
            // Fields are read back only after the base has taken the buffer under the
            // ProfileVersion message id.
            BufferToFields();
        }
        #endregion
    }
}
