/*
 * Adds three task fields to a unit's task messages, on top of the unit fields, and exposes them as
 * typed properties. The value constructor fills the fields from its arguments. The buffer
 * constructor only declares them with their sizes and leaves the subclass to read the buffer. Each
 * property setter writes its field and then rebuilds the buffer with FieldsToBuffer, so the buffer
 * follows every change. ReadXml and WriteXml handle the Task element after the base class's
 * elements, in the same order.
 */
using System;
using System.Xml;

using SOLRINEX.Framework.Protocol.App.Interface.Message;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Tasks;
using SOLRINEX.Framework.Protocol.App.Messages.Unit;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;

namespace SOLRINEX.Framework.Protocol.App.Message
{
    /// <summary>
    /// Base for task messages of one unit: the task id, the task type and the number of packets
    /// completed follow the unit fields. Like the other bases it only adds the fields; the
    /// subclass builds or reads the buffer.
    /// </summary>
    public abstract class BaseTaskMessage : BaseUnitMessage, IBaseTaskMessage
    {
        #region Constants
        private const string XML_ELEMENT_NAME = "Task";

        private const string TASK_ID = "TaskId";
        private const string TASK_TYPE = "TaskType";
        private const string PACKETS_COMPLETED = "PacketsCompleted";

        /// <summary>
        /// The 16-byte task id, the 16-bit task type and the 16-bit packet count.
        /// </summary>
        private const int APP_TASK_MESSAGE_SIZE = 20;
        /// <summary>
        /// Guid.ToByteArray always yields 16 bytes, so the id field is sized to match.
        /// </summary>
        private const int TASK_ID_SIZE = 16;
        #endregion // Constants

        #region Constructors
        /// <summary>
        /// In the default unchecked context, a negative unit id becomes a large uint when cast; for
        /// example, -1 becomes 4294967295.
        /// </summary>
        protected BaseTaskMessage(IAppMessageInfo msgInfo, Guid taskId, TaskType eTaskType, int iUnitId, short shPacketsCompleted)
            : base(msgInfo, DateTime.UtcNow, DateTime.UtcNow, (uint)iUnitId)
        {
            // The fields are added in the order task id, task type, packets completed. The buffer
            // constructor adds them in the same order, so both paths lay out the same fields.
            AddField(new MessageFieldBuffer(TASK_ID, taskId.ToByteArray()));
            AddField(new MessageFieldShort(TASK_TYPE, (short)eTaskType));
            AddField(new MessageFieldShort(PACKETS_COMPLETED, shPacketsCompleted));
        }

        protected BaseTaskMessage(IAppMessageInfo msgInfo, byte[] byarrBuffer)
            : base(msgInfo, byarrBuffer)
        {
            AddField(new MessageFieldBuffer(TASK_ID, TASK_ID_SIZE));
            AddField(new MessageFieldShort(TASK_TYPE));
            AddField(new MessageFieldShort(PACKETS_COMPLETED));
        }
        #endregion // Constructors

        #region IBaseTaskMessage
        public Guid TaskId
        {
            // Each read builds a new Guid from the 16 stored bytes.
            get { return new Guid((byte[])this[TASK_ID].GetValue()); }
            set
            {
                ((MessageFieldBuffer)this[TASK_ID]).SetValue(value.ToByteArray());
                FieldsToBuffer();
            }
        }

        public TaskType TaskType
        {
            // The boxed field value is first unboxed as a short and then converted to TaskType.
            get { return (TaskType)(short)this[TASK_TYPE].GetValue(); }
            set
            {
                ((MessageFieldShort)this[TASK_TYPE]).SetValue((short)value);
                FieldsToBuffer();
            }
        }

        public short PacketsCompleted
        {
            get { return (short)this[PACKETS_COMPLETED].GetValue(); }
            set
            {
                ((MessageFieldShort)this[PACKETS_COMPLETED]).SetValue(value);
                FieldsToBuffer();
            }
        }

        public override int ConstantSize
        {
            get
            {
                // 16 bytes of task id plus 2 for the task type plus 2 for packets completed gives
                // 20 bytes on top of the unit message size.
                return base.ConstantSize + APP_TASK_MESSAGE_SIZE;
            }
        }
        #endregion // IBaseTaskMessage

        #region IXmlSerializable
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);

            reader.ReadToElement(XML_ELEMENT_NAME);
            // Each setter rebuilds the buffer, so reading this element rebuilds it three times. A
            // missing attribute makes the Guid constructor or short.Parse throw.
            TaskId = new Guid(reader.GetAttribute(TASK_ID));
            TaskType = (TaskType)reader.ReadAttributeAsEnum(TASK_TYPE, typeof(TaskType));
            PacketsCompleted = short.Parse(reader.GetAttribute(PACKETS_COMPLETED));
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(XML_ELEMENT_NAME);
            writer.WriteAttributeString(TASK_ID, TaskId.ToString());
            writer.WriteAttributeEnum(TASK_TYPE, TaskType);
            writer.WriteAttributeString(PACKETS_COMPLETED, PacketsCompleted.ToString());
            writer.WriteEndElement();
        }
        #endregion // IXmlSerializable

        #region Object Override
        public override string ToString()
        {
            return string.Format("{0}, TaskId:{1}, TaskType:{2}, PacketsCompleted:{3}", base.ToString(), TaskId, TaskType, PacketsCompleted);
        }
        #endregion // Object Override
    }
}
