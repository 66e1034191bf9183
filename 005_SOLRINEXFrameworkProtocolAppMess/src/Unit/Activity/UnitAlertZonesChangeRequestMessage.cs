/*
 * Builds a unit change request that carries one integer, the alert zones task id, on top of the
 * fields the base change request defines. The value lives in a named int field. The field-based
 * constructor writes it into the buffer with FieldsToBuffer. The buffer constructor registers the
 * field with 0 and then fills it with BufferToFields. XML reading and writing handle the base
 * content first and then a child element holding the id as an attribute, so both sides must keep
 * that order.
 */
using System;
using System.Linq;
using System.Xml;
using SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Activity;
using SOLRINEX.Framework.Protocol.App.Message;
using SOLRINEX.Framework.Protocol.Base;
using SOLRINEX.Framework.Protocol.Base.Interface.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Message.Field;
using SOLRINEX.Framework.Protocol.Base.Serialization;

namespace SOLRINEX.Framework.Protocol.App.Messages.Unit.Activity
{
    public class UnitAlertZonesChangeRequestMessage : BaseUnitChangeRequestMessage, IUnitAlertZonesChangeRequestMessage
    {
        #region Public Members
        /// <summary>
        /// Sentinel used by the default constructor when no task id is given; ExpectedValue then
        /// reports "-1".
        /// </summary>
        public const int ALERT_ZONES_TASK_ID_NONE = -1;
        #endregion // Public Members


        #region Public Properties
        public int AlertZonesTaskId
        {
            // The getter unboxes to int, so it depends on the field having been registered as a
            // MessageFieldInt by one of the constructors.
            get { return (int)this[Fields.AlertZonesTaskId.Name].GetValue(); }
            private set { ((MessageFieldInt)this[Fields.AlertZonesTaskId.Name]).SetValue(value); }
        }
        #endregion // Public Properties

        #region IUnitAlertZonesChangeRequestMessage Members

        /// <summary>
        /// Gets the change type.
        /// </summary>
        public override ChangeRequestType ChangeType
        {
            get { return ChangeRequestType.ALERT_ZONES_TASK_ID; }
        }
        
        /// <summary>
        /// Gets the change expected value.
        /// </summary>
        public override string ExpectedValue
        {
            get
            {
                // The expected value is the decimal text of the task id, for example 42 gives
                // "42".
                return AlertZonesTaskId.ToString();
            }
        }

        #endregion // IUnitAlertZonesChangeRequestMessage Members

        #region Construction
        /// <summary>
        /// Default constructor
        /// </summary>
        public UnitAlertZonesChangeRequestMessage()
            : this(0, 0, 0, ALERT_ZONES_TASK_ID_NONE, UserType.Client)
        {
        }

        /// <summary>
        /// Initializes a new instance of the UnitAlertZonesChangeRequestMessage class.
        /// </summary>
        /// <param name="uiUnitId">The message unit id</param>
        /// <param name="iActivityId">The message activity id</param>
        /// <param name="iChangeId">The request change id</param>
        /// <param name="iAlertZonesTaskId">The request alert zones task id</param>
        /// <param name="userType">Type of user</param>
        public UnitAlertZonesChangeRequestMessage(uint uiUnitId, int iActivityId, int iChangeId, int iAlertZonesTaskId, UserType userType)
            : base(ActivityCategoryMessages.Messages.UnitAlertZonesTaskIdChangeRequest, uiUnitId, iActivityId, iChangeId, userType)                                   
        {
            // MessageAlertZonesTask
            AddField(new MessageFieldInt(Fields.AlertZonesTaskId, iAlertZonesTaskId));

            // Runs after AddField, so the buffer includes the task id next to the base fields.
            FieldsToBuffer();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="buffer">The message buffer</param>
        public UnitAlertZonesChangeRequestMessage(byte[] buffer)
            : base(ActivityCategoryMessages.Messages.UnitAlertZonesTaskIdChangeRequest, buffer)
        {
            // The field must exist before BufferToFields runs, or the parse has nowhere to put the
            // task id; the 0 is only a placeholder until then.
            AddField(new MessageFieldInt(Fields.AlertZonesTaskId, 0));

            BufferToFields();
        }
        #endregion // Construction
        
        #region Public Methods
        
        /// <summary>
        /// Reads values from the reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            reader.ReadToElement(ActivityCategoryMessages.Category.Name);
            int iAlertZonesTaskId;
            // TryParse returns false for a missing attribute or non-numeric text, and the task id
            // then keeps its current value instead of throwing.
            if (int.TryParse(reader.GetAttribute(Fields.AlertZonesTaskId.Name), out iAlertZonesTaskId))
            {
                AlertZonesTaskId = iAlertZonesTaskId;
            }
            // Re-syncs the buffer with whatever the XML set, whether or not the id changed.
            FieldsToBuffer();
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(ActivityCategoryMessages.Category.Name);
            writer.WriteAttributeString(Fields.AlertZonesTaskId.Name, AlertZonesTaskId.ToString());
            writer.WriteEndElement();
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}: {2}", base.ToString(), Fields.AlertZonesTaskId.Name, AlertZonesTaskId);
        }
        #endregion // Public Methods
    }
}
