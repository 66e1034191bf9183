/*
 * Builds a unit cancel-task message, either from a task id and unit id or from a byte buffer, and
 * passes the cancel-task message code to the task message base in both cases.
 */
using System;
using System.Xml.Serialization;

using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Tasks;
using SOLRINEX.Framework.Protocol.App.Message;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Tasks
{
    public class CancelTaskMessage : BaseTaskMessage, ICancelTaskMessage
	{
		#region constructors

        public CancelTaskMessage()
            : this(new Guid(), 0)
		{
		}

        /// <summary>
        /// The task type is fixed to Unknown and the last base argument to zero, whatever the
        /// caller passes.
        /// </summary>
        public CancelTaskMessage(Guid taskId, int uiUnitId)
            : base(UnitTasksCategoryMessages.Messages.CancleTask, taskId, TaskType.Unknown, uiUnitId, 0)
		{
			// Runs after the base constructor, so the values passed to it are already in place.
			FieldsToBuffer();
        }

		public CancelTaskMessage(byte[] byarrBuffer)
            : base(UnitTasksCategoryMessages.Messages.CancleTask, byarrBuffer)
		{
			BufferToFields();
		}

		#endregion
	}
}
