/*
 * Builds a unit change request whose only added value is the driver keys task id, kept in a named
 * int field beside the base change request fields. There are two ways in. Values go through
 * AddField and then FieldsToBuffer, while a received buffer goes through registering the field
 * with 0 and then BufferToFields. XML is read and written as the base content followed by a
 * category child element with the id as an attribute, and the two directions must stay aligned.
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
    public class UnitDriverKeysChangeRequestMessage : BaseUnitChangeRequestMessage, IUnitDriverKeysChangeRequestMessage
    {
        #region Public Members
        /// <summary>
        /// Placeholder id the default constructor uses when no task is set; it shows up as "-1" in
        /// ExpectedValue and XML.
        /// </summary>
        public const int DRIVER_KEYS_TASK_ID_NONE = -1;
        #endregion // Public Members


        #region Public Properties
        public int DriverKeysTaskId
        {
            // Unboxing to int only works because both constructors register this field as a
            // MessageFieldInt.
            get { return (int)this[Fields.DriverKeysTaskId.Name].GetValue(); }
            private set { ((MessageFieldInt)this[Fields.DriverKeysTaskId.Name]).SetValue(value); }
        }
        #endregion // Public Properties

        #region IUnitDriverKeysChangeRequestMessage Members

        /// <summary>
        /// Gets the change type.
        /// </summary>
        public override ChangeRequestType ChangeType
        {
            get { return ChangeRequestType.DRIVER_KEYS_TASK_ID; }
        }
        
        /// <summary>
        /// Gets the change expected value.
        /// </summary>
        public override string ExpectedValue
        {
            get
            {
                // The id rendered as decimal text, so a task id of 7 is expected as "7".
                return DriverKeysTaskId.ToString();
            }
        }

        #endregion // IUnitDriverKeysChangeRequestMessage Members

        #region Construction
        /// <summary>
        /// Default constructor
        /// </summary>
        public UnitDriverKeysChangeRequestMessage()
            : this(0, 0, 0, DRIVER_KEYS_TASK_ID_NONE, UserType.Client)
        {
        }

        /// <summary>
        /// Initializes a new instance of the UnitDriverKeysChangeRequestMessage class.
        /// </summary>
        /// <param name="uiUnitId">The message unit id</param>
        /// <param name="iActivityId">The message activity id</param>
        /// <param name="iChangeId">The request change id</param>
        /// <param name="iDriverKeysTaskId">The request driver keys task id</param>
        /// <param name="userType">Type of user</param>
        public UnitDriverKeysChangeRequestMessage(uint uiUnitId, int iActivityId, int iChangeId, int iDriverKeysTaskId, UserType userType)
            : base(ActivityCategoryMessages.Messages.UnitDriverKeysTaskIdChangeRequest, uiUnitId, iActivityId, iChangeId, userType)                                   
        {
            // MessageDriverKeysTask
            AddField(new MessageFieldInt(Fields.DriverKeysTaskId, iDriverKeysTaskId));

            // Serializes once the extra field is registered, so the buffer carries the task id
            // after the base fields.
            FieldsToBuffer();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="buffer">The message buffer</param>
        public UnitDriverKeysChangeRequestMessage(byte[] buffer)
            : base(ActivityCategoryMessages.Messages.UnitDriverKeysTaskIdChangeRequest, buffer)
        {
            // Registered before BufferToFields so the parse has a field to fill; the 0 is
            // overwritten by the buffer contents.
            AddField(new MessageFieldInt(Fields.DriverKeysTaskId, 0));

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
            int iDriverKeysTaskId;
            // An absent or non-numeric attribute makes TryParse fail, leaving the current task id
            // untouched rather than raising an error.
            if (int.TryParse(reader.GetAttribute(Fields.DriverKeysTaskId.Name), out iDriverKeysTaskId))
            {
                DriverKeysTaskId = iDriverKeysTaskId;
            }
            // Rebuilds the buffer so it matches the field values after reading XML.
            FieldsToBuffer();
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteStartElement(ActivityCategoryMessages.Category.Name);
            writer.WriteAttributeString(Fields.DriverKeysTaskId.Name, DriverKeysTaskId.ToString());
            writer.WriteEndElement();
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}: {2}", base.ToString(), Fields.DriverKeysTaskId.Name, DriverKeysTaskId);
        }
        #endregion // Public Methods
    }
}
