/*
 * Builds the task message that asks a unit to read all its parameters, either from field values,
 * which are then encoded into the buffer, or from a received buffer, which is then decoded into
 * fields.
 */
using System.Xml.Serialization;
using SOLRINEX.Framework.Logging.Interface;
using SOLRINEX.Framework.Protocol.App.Interface;
using SOLRINEX.Framework.Protocol.App.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Site;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Tasks;
using SOLRINEX.Framework.Protocol.Base;
using SOLRINEX.Framework.Protocol.Base.Definitions.Messages;
using SOLRINEX.Framework.Protocol.Base.Interface.Message;
using SOLRINEX.Framework.Protocol.Base.Interface.Protocol;
using SOLRINEX.Framework.Protocol.Base.Message;
using SOLRINEX.Framework.Protocol.Base.Tasks;
using SOLRINEX.Framework.Protocol.App.Messages.Site;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Tasks
{
    public class ReadAllParametersTaskMessage : BaseTaskMessage, IReadAllParametersTaskMessage
    {
        #region Constructors

        /// <summary>
        /// Chains to the main constructor with unit 0, task 0, zero counters and a firmware version
        /// of -1.
        /// </summary>
        public ReadAllParametersTaskMessage()
            : this(0, 0, 0, 0, 0, -1)
        {
        }

        public ReadAllParametersTaskMessage(int uiUnitId, int taskId, int txCounter = 0, short packetsCompleted = 0, short lastPacketSent = 0, int unitFWVersion = -1)
            : base(UnitTasksCategoryMessages.Messages.ParamReadAll, taskId, TaskType.UnitParamReadAll, uiUnitId, txCounter, packetsCompleted, lastPacketSent, unitFWVersion)
        {
            // Encoding runs after the base constructor has stored the fields, so the buffer
            // reflects the arguments passed in.
            FieldsToBuffer();
        }

        public ReadAllParametersTaskMessage(byte[] byarrBuffer)
            : base(UnitTasksCategoryMessages.Messages.ParamReadAll, byarrBuffer)
        {
            // Fields are read back only after the base has taken the buffer under the ParamReadAll
            // message id.
            BufferToFields();
        }
        #endregion
    }
}
